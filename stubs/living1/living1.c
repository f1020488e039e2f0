/*
 * Stands in for living1.dll, the "Living" USB licence dongle SDK that Callemex.CommonCrypt's CryptLockLiving calls (LIV_* functions).
 * Built as bin/libliving1.so. No dongle is attached to this machine, so every function answers 2, the SDK's
 * "no matching device" (GetMessageByNum: 未找到符合条件的设备): LIV_open opens nothing and the licence check
 * stays in force. Nothing here reads, writes or makes a key.
 */
#define NO_DEVICE 2

int LIV_open(int vendor, int index, int *handle) { return NO_DEVICE; }
int LIV_close(int handle) { return NO_DEVICE; }
int LIV_passwd(int handle, int type, unsigned char *passwd) { return NO_DEVICE; }
int LIV_read(int handle, int block, unsigned char *buffer) { return NO_DEVICE; }
int LIV_write(int handle, int block, unsigned char *buffer) { return NO_DEVICE; }
int LIV_get_hardware_info(int handle, unsigned char *buffer) { return NO_DEVICE; }
