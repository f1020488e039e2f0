/*
 * Moves files to and from a device over a USB pipe and a file client layered on it, both from
 * native libraries. OpenUSB builds the stack in order: pipe handle, opened pipe, file-client
 * handle on that pipe, then a server connection; CloseUSB takes it down in reverse. DownToDevice
 * and UpFromDevice each open the stack, run one transfer and close it again on their normal return
 * paths. The handles, the cancel flag and the progress value are static fields, so all instances
 * share one connection state.
 */
using System;
using System.Runtime.InteropServices;
namespace DEV_RAPI
{
   public class NLS_850USB
    {
        [DllImport("IEasyUSBPipe.dll")]
        public static extern int InitUSBPipe();
        [DllImport("IEasyUSBPipe.dll")]
        public static extern int UnInitUSBPipe(int PipeHandle);
        [DllImport("IEasyUSBPipe.dll")]
        public static extern int OpenUSBPipe(int PipeHandle);
        [DllImport("IEasyUSBPipe.dll")]
        public static extern int CloseUSBPipe(int PipeHandle);
        [DllImport("uEasyFileClient.dll")]
        public static extern int InitEasyFileClient(int PipeHandle);
        [DllImport("uEasyFileClient.dll")]
        public static extern int UnInitEasyFileClient(int EasyFileHandle);
        [DllImport("uEasyFileClient.dll")]
        public static extern int ConnectServer(int EasyFileHandle);
        [DllImport("uEasyFileClient.dll")]
        public static extern int CloseConnection(int EasyFileHandle);
        /// <summary>
        /// Pulls a file from the device to the PC; UpFromDevice treats a result of 0 as success.
        /// </summary>
        [DllImport("uEasyFileClient.dll")]
        public static extern int RequestReceiveFileEx(int EasyFileHandle, string pSourceFileName, string pTargetFileName, ref int pPercent, int pData, ref int CancelFlag, int CopyFlag);
        /// <summary>
        /// Pushes a file to the device; DownToDevice does not read this result and checks the
        /// outcome with RequestLookupFile instead.
        /// </summary>
        [DllImport("uEasyFileClient.dll")]
        public static extern int RequestSendFileEx(int EasyFileHandle, string pSourceFileName, string pTargetFileName, ref int pPercent, int pData, ref int CancelFlag, int CopyFlag);

        [DllImport("uEasyFileClient.dll")]
        public static extern int RequestDeleteFile(int EasyFileHandle, string pPath);
        [DllImport("uEasyFileClient.dll")]
        public static extern int RequestLookupFile(int EasyFileHandle, string pPath);
        /// <summary>
        /// 打开USB连接
        /// </summary>
        /// <returns></returns>
        public  void OpenUSB()
        {
            try
            {
                UsbPipeHandle = InitUSBPipe();
                OpenUSBPipe(UsbPipeHandle);
                EasyFileHandle = InitEasyFileClient(UsbPipeHandle);
                // Only ConnectServer's result is checked. A nonzero value throws with guidance for
                // the operator, while the handles created so far stay in the static fields for
                // CloseUSB.
                if (ConnectServer(EasyFileHandle) != 0)
                    throw new Exception("  连接到采集器端失败!\n" +
                        "  请确保:\n" +
                        "  ①采集器已经完成条码采集工作\n" +
                        "  ②采集器和PC端已经连接上\n" +
                        "  ③采集器端界面显示“uEasyFile Server已启动”");
            }
            catch (Exception ee)
            {
                throw (ee);
            }
        }
        /// <summary>
        /// 关闭USB连接.
        /// </summary>
        /// <returns></returns>
        public  void CloseUSB()
        {
            // Works in the reverse order of OpenUSB (connection, file client, then pipe) and uses
            // the handles that OpenUSB stored last.
            CloseConnection(EasyFileHandle);
            UnInitEasyFileClient(EasyFileHandle);
            CloseUSBPipe(UsbPipeHandle);
            UnInitUSBPipe(UsbPipeHandle);
        }
        /// <summary>
        /// 下载文件到设备
        /// </summary>
        /// <param name="strSourceFilePath"></param>
        /// <param name="strTargetFilePath"></param>
        /// <param name="IsReWrite"></param>
        /// <returns></returns>
        public bool DownToDevice(string strSourceFilePath, string strTargetFilePath, int IsReWrite)
        {
           


            OpenUSB();
            // Resets the shared cancel flag from its initial -1 to 0 before the transfer, which
            // receives it by reference.
            IsCancelFileTrans = 0;
            // Removes an existing target first, so the send does not meet a file that is already
            // on the device.
            if (RequestLookupFile(EasyFileHandle, strTargetFilePath) == 0)//先在设备上删除已有文件
                    RequestDeleteFile(EasyFileHandle, strTargetFilePath);
            try
            {

                int percent = 0;
                // Progress goes into a local variable here, so ProcPercent is not updated while a
                // file is sent to the device.
                RequestSendFileEx(EasyFileHandle, strSourceFilePath, strTargetFilePath, ref percent, 0, ref IsCancelFileTrans, IsReWrite);
            }
            catch (Exception ee)
            {

                // CloseUSB is not called on this path, and only the message of the original
                // exception is kept; the catch in COM1_USB.CopyFileW closes the link.
                throw new ExecutionEngineException(ee.Message);
            }
            // Success is judged by finding the target file afterwards.
            if (RequestLookupFile(EasyFileHandle, strTargetFilePath) == 0)
            {
                CloseUSB();
                return true;
            }
            CloseUSB();
            return false;
        }
        /// <summary>
        /// 从设备上得到文件
        /// </summary>
		/// <param name="strSourceFilePath"></param>
        /// <param name="strTargetFilePath"></param>
        /// <returns></returns>
        public bool UpFromDevice(string strSourceFilePath, string strTargetFilePath, int IsReWrite,bool IsDelSourceFile)
        {
            OpenUSB();
            // The receive below writes its progress by reference into the public static
            // ProcPercent.
            IsCancelFileTrans = 0;
			 //上传文件到本机
            if (0 == RequestReceiveFileEx(EasyFileHandle, strSourceFilePath, strTargetFilePath, ref ProcPercent, 0, ref IsCancelFileTrans, IsReWrite))
            {
                // The source on the device is deleted only after a successful receive and only
                // when IsDelSourceFile is true.
                if (IsDelSourceFile)
                    RequestDeleteFile(EasyFileHandle, strSourceFilePath); //是否需要删除服务器端的文件
                CloseUSB();
                return true;
                    
            }
            CloseUSB();
            return false;
        }

        //USB 管道句柄
        private static int UsbPipeHandle = -1;
        /// <summary>
        /// Both handles start at -1 and keep their last values after CloseUSB; only the next
        /// OpenUSB replaces them.
        /// </summary>
        private static int EasyFileHandle = -1;
        //读取进度值
        public static int ProcPercent = 0;
        //取消
        private static int IsCancelFileTrans = -1;

    }
}
