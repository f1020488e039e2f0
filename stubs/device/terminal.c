/*
 * Stands in for the handheld barcode terminal (NLS PT850 running "uEasyFile Server") and its vendor DLLs, which
 * DEV_RAPI and Callemex.DEV_RAPI call: NlsRapi.dll and Rapi.dll (NLS_* over COM1), IEasyUSBPipe.dll (USB
 * pipe) and uEasyFileClient.dll (file client over the pipe, USB or COM). This one source is built as
 * bin/libNlsRapi.so, bin/libRapi.so, bin/libIEasyUSBPipe.so and bin/libuEasyFileClient.so; each holds all of the
 * functions and each DLL's callers use their own. DEV_RAPI's Callemex.CeCtrl.RAPI (Windows CE) goes through the
 * uEasyFileClient ones, so the ActiveSync rapi.dll (lower case) is never loaded and no librapi.so is built.
 *
 * The terminal's files live in a local folder: $CALLEMEX_TERMINAL_DIR, or else "terminal" beside this library
 * (<repo>/bin/terminal). The terminal counts as connected while that folder exists. A device path such as
 * "NLS:\data\a.txt" or "\data\a.txt" names <folder>/data/a.txt; backslashes in local paths become slashes.
 * Strings are Ansi (UTF-8 under Mono) except NLS_CopyFileW and NLS_Ring, which take UTF-16 (LPWStr); BOOL is int.
 * Results follow the callers: 0 = done for the uEasyFile functions, 1/TRUE = done for the NLS_* ones.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

#define FAILED (-1)
static int connected;   /* one terminal; the callers open, use and close one connection at a time */

static const char *root(void)
{
    static char buf[4096];
    const char *env = getenv("CALLEMEX_TERMINAL_DIR");
    Dl_info info;
    char *slash;
    if (env && *env) return env;
    if (!dladdr((void *)root, &info) || !info.dli_fname) return "terminal";
    snprintf(buf, sizeof buf - 9, "%s", info.dli_fname);
    slash = strrchr(buf, '/');
    strcpy(slash ? slash + 1 : buf, "terminal");
    return buf;
}

static int present(void)
{
    struct stat st;
    return stat(root(), &st) == 0 && S_ISDIR(st.st_mode);
}

static void slashes(char *p)
{
    for (; *p; p++)
        if (*p == '\\') *p = '/';
}

static int is_device(const char *p) { return strncasecmp(p, "NLS:", 4) == 0; }

static void device_path(const char *p, char *out, size_t n)
{
    if (is_device(p)) p += 4;
    while (*p == '\\' || *p == '/') p++;
    snprintf(out, n, "%s/%s", root(), p);
    slashes(out);
}

static void local_path(const char *p, char *out, size_t n)
{
    snprintf(out, n, "%s", p);
    slashes(out);
}

static int exists(const char *p)
{
    struct stat st;
    return stat(p, &st) == 0 && S_ISREG(st.st_mode);
}

/* Copies src to dst, making dst's folders; fails when dst exists and overwrite is 0. Returns 0 when done. */
static int copy(const char *src, const char *dst, int overwrite)
{
    char dir[4096], buf[65536], *s;
    FILE *in, *out;
    size_t n;
    if (!overwrite && exists(dst)) return FAILED;
    snprintf(dir, sizeof dir, "%s", dst);
    for (s = strchr(dir + 1, '/'); s; s = strchr(s + 1, '/'))
        *s = 0, mkdir(dir, 0777), *s = '/';
    if (!(in = fopen(src, "rb"))) return FAILED;
    if (!(out = fopen(dst, "wb"))) { fclose(in); return FAILED; }
    while ((n = fread(buf, 1, sizeof buf, in)) > 0) fwrite(buf, 1, n, out);
    fclose(in);
    return fclose(out) == 0 ? 0 : FAILED;
}

/* UTF-16 (LPWStr) to UTF-8. */
static void utf8(const uint16_t *w, char *out, size_t n)
{
    size_t i = 0;
    for (; *w && i + 4 < n; w++) {
        uint32_t c = *w;
        if (c >= 0xD800 && c < 0xDC00 && w[1] >= 0xDC00 && w[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++w - 0xDC00);
        if (c < 0x80) out[i++] = c;
        else if (c < 0x800) out[i++] = 0xC0 | c >> 6, out[i++] = 0x80 | (c & 0x3F);
        else if (c < 0x10000) out[i++] = 0xE0 | c >> 12, out[i++] = 0x80 | (c >> 6 & 0x3F), out[i++] = 0x80 | (c & 0x3F);
        else out[i++] = 0xF0 | c >> 18, out[i++] = 0x80 | (c >> 12 & 0x3F), out[i++] = 0x80 | (c >> 6 & 0x3F), out[i++] = 0x80 | (c & 0x3F);
    }
    out[i] = 0;
}

/* ---- NlsRapi.dll / Rapi.dll: COM1 link ---- */

/* Returns 1 when the port opened, i.e. the terminal is there. */
int NLS_RapiInit(int port, int rate, int mode)
{
    connected = present();
    return connected ? 1 : 0;
}

void NLS_RapiUninit(void) { connected = 0; }

/* The side that starts with "NLS:" is the terminal's: "NLS:\a.txt" -> local uploads, local -> "NLS:\a.txt" downloads. */
int NLS_CopyFileW(const uint16_t *file1, const uint16_t *file2, int failIfExists)
{
    char a[4096], b[4096], src[4096], dst[4096];
    if (!connected || !file1 || !file2) return 0;
    utf8(file1, a, sizeof a), utf8(file2, b, sizeof b);
    if (is_device(a)) device_path(a, src, sizeof src), local_path(b, dst, sizeof dst);
    else local_path(a, src, sizeof src), device_path(b, dst, sizeof dst);
    return copy(src, dst, !failIfExists) == 0;
}

/* Plays the tune (e.g. "|+5.4|") on the terminal: here it is written to stderr. */
int NLS_Ring(const uint16_t *tune)
{
    char t[256];
    if (!present()) return 0;
    utf8(tune ? tune : (const uint16_t *)u"", t, sizeof t);
    fprintf(stderr, "terminal: beep %s\n", t);
    return 1;
}

int NLS_DeleteFile(const char *path)
{
    char p[4096];
    if (!present() || !path) return 0;
    device_path(path, p, sizeof p);
    return remove(p) == 0;
}

/* ---- IEasyUSBPipe.dll: the USB pipe (DEV_RAPI) ---- */

int InitUSBPipe(void) { return 1; }
int UnInitUSBPipe(int pipe) { return 0; }
int OpenUSBPipe(int pipe) { return present() ? 0 : FAILED; }
int CloseUSBPipe(int pipe) { return 0; }

/* ---- uEasyFileClient.dll: file client. DEV_RAPI passes int handles, Callemex.DEV_RAPI IntPtr; both are the small value 1. ---- */

int InitEasyFileClient(int pipe) { return 1; }
int UnInitEasyFileClient(int handle) { return 0; }

int ConnectServer(int handle)
{
    connected = present();
    return connected ? 0 : FAILED;
}

int CloseConnection(int handle)
{
    connected = 0;
    return 0;
}

static void *start(int *err)
{
    connected = present();
    *err = connected ? 0 : FAILED;
    return (void *)(intptr_t)(connected ? 1 : 0);
}

void *uEasyFileClient_USB_Start(int *err) { return start(err); }
void *uEasyFileClient_COM_Start(int *err, int port, int baudrate) { return start(err); }

int uEasyFileClient_ShutDown(void *handle, int port)
{
    connected = 0;
    return 0;
}

/* 0 when the file is on the terminal. */
static int lookup(const char *path)
{
    char p[4096];
    if (!connected || !path) return FAILED;
    device_path(path, p, sizeof p);
    return exists(p) ? 0 : 1;
}

static int delete(const char *path)
{
    char p[4096];
    if (!connected || !path) return FAILED;
    device_path(path, p, sizeof p);
    return remove(p) == 0 ? 0 : 1;
}

int RequestLookupFile(int handle, const char *path) { return lookup(path); }
int RequestDeleteFile(int handle, const char *path) { return delete(path); }
int RequestLookupFileExt(void *handle, const char *path) { return lookup(path); }
int RequestDeleteFileExt(void *handle, const char *path) { return delete(path); }

/* CopyFlag nonzero overwrites an existing target; a set cancel flag stops before the copy. */
static int transfer(const char *src, const char *dst, int to_device, int *percent, int *cancel, int copyflag)
{
    char s[4096], d[4096];
    int r;
    if (!connected || !src || !dst) return FAILED;
    if (cancel && *cancel) return FAILED;
    if (to_device) local_path(src, s, sizeof s), device_path(dst, d, sizeof d);
    else device_path(src, s, sizeof s), local_path(dst, d, sizeof d);
    r = copy(s, d, copyflag);
    if (r == 0 && percent) *percent = 100;
    return r;
}

int RequestSendFileEx(int handle, const char *src, const char *dst, int *percent, int data, int *cancel, int copyflag)
{
    return transfer(src, dst, 1, percent, cancel, copyflag);
}

int RequestReceiveFileEx(int handle, const char *src, const char *dst, int *percent, int data, int *cancel, int copyflag)
{
    return transfer(src, dst, 0, percent, cancel, copyflag);
}
