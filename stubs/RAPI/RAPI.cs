// Stands in for the ActiveSync RAPI wrapper (Windows CE device) that DEV_RAPI's WinCE calls; only the members WinCE uses.
// Compiled into DEV_RAPI. It reaches the terminal stand-in (stubs/device, uEasyFileClient.dll), so the device's
// files are the same local folder. Failures throw, as RAPI does.
using System;
using System.Runtime.InteropServices;

namespace Callemex.CeCtrl
{
    public class RAPI : IDisposable
    {
        [DllImport("uEasyFileClient.dll")]
        private extern static IntPtr uEasyFileClient_USB_Start(ref int err);
        [DllImport("uEasyFileClient.dll")]
        private extern static int uEasyFileClient_ShutDown(IntPtr EasyFilehandle, int port);
        [DllImport("uEasyFileClient.dll")]
        private extern static int RequestLookupFileExt(IntPtr EasyFileHandle, string pPath);
        [DllImport("uEasyFileClient.dll")]
        private extern static int RequestDeleteFileExt(IntPtr EasyFileHandle, string pPath);
        [DllImport("uEasyFileClient.dll")]
        private extern static int RequestReceiveFileEx(IntPtr EasyFileHandle, string pSourceFileName, string pTargetFileName, ref int pPercent, int pData, ref int CancelFlag, int CopyFlag);
        [DllImport("uEasyFileClient.dll")]
        private extern static int RequestSendFileEx(IntPtr EasyFileHandle, string pSourceFileName, string pTargetFileName, ref int pPercent, int pData, ref int CancelFlag, int CopyFlag);

        private IntPtr m_handle = IntPtr.Zero;

        public bool Connected { get; private set; }

        public bool DevicePresent
        {
            get
            {
                if (Connected)
                    return true;
                int err = 0;
                uEasyFileClient_ShutDown(uEasyFileClient_USB_Start(ref err), 0);
                return err == 0;
            }
        }

        public void Connect()
        {
            int err = 0;
            m_handle = uEasyFileClient_USB_Start(ref err);
            if (err != 0)
                throw new Exception("连接设备失败!错误号为:" + err);
            Connected = true;
        }

        public void Disconnect()
        {
            uEasyFileClient_ShutDown(m_handle, 0);
            Connected = false;
        }

        public void Dispose()
        {
            if (Connected)
                Disconnect();
        }

        public void CopyFileToDevice(string LocalFileName, string RemoteFileName, bool Overwrite)
        {
            int percent = 0, cancel = 0;
            if (RequestSendFileEx(m_handle, LocalFileName, RemoteFileName, ref percent, 0, ref cancel, Overwrite ? 1 : 0) != 0)
                throw new Exception("复制文件到设备失败: " + RemoteFileName);
        }

        public void CopyFileFromDevice(string LocalFileName, string RemoteFileName, bool Overwrite)
        {
            int percent = 0, cancel = 0;
            if (RequestReceiveFileEx(m_handle, RemoteFileName, LocalFileName, ref percent, 0, ref cancel, Overwrite ? 1 : 0) != 0)
                throw new Exception("从设备复制文件失败: " + RemoteFileName);
        }

        public bool DeviceFileExists(string RemoteFileName)
        {
            return RequestLookupFileExt(m_handle, RemoteFileName) == 0;
        }

        public void DeleteDeviceFile(string RemoteFileName)
        {
            if (RequestDeleteFileExt(m_handle, RemoteFileName) != 0)
                throw new Exception("删除设备文件失败: " + RemoteFileName);
        }
    }
}
