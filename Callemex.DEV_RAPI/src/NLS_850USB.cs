/*
 * Moves files between the PC and a handheld collector over USB through a native file-client
 * library, and checks for or deletes files on the device. Every public operation opens its own
 * connection with OpenUSB, issues one or more native requests on the handle stored in
 * m_intPtrHandle, and closes it again with CloseUSB. Calls therefore share that handle and the
 * error field, and must not overlap on one instance. Native lookup and receive calls report
 * success as 0, and a failed connection surfaces as an exception carrying the native error number.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Data.OleDb;

namespace Callemex.DEV_RAPI
{
    public class NLS_850USB
    {
        /// <summary>
        /// Connection handle returned by the start call; it is replaced on every OpenUSB and passed
        /// to every native request until CloseUSB.
        /// </summary>
        private IntPtr m_intPtrHandle = new IntPtr(0);// 串口句炳
        /// <summary>
        /// Filled by reference by the start call; a nonzero value means the connection failed.
        /// </summary>
        private int m_intError = 0;// 错误代码
        /// <summary>
        /// Passed by reference to the transfer calls as their cancel flag, and reset to 0 before
        /// each transfer.
        /// </summary>
        private int IsCancelFileTrans = 0; //是否进行中断
        private int ProcPercent = 0;        //用于返回发送百分比

        [System.Runtime.InteropServices.DllImport("uEasyFileClient.dll")]
        private extern static System.IntPtr uEasyFileClient_USB_Start(ref int err);
        [System.Runtime.InteropServices.DllImport("uEasyFileClient.dll")]
        private extern static int uEasyFileClient_ShutDown(System.IntPtr EasyFilehandle, int port);
        [System.Runtime.InteropServices.DllImport("uEasyFileClient.dll")]
        private extern static int RequestLookupFileExt(System.IntPtr EasyFileHandle, string pPath);
        [System.Runtime.InteropServices.DllImport("uEasyFileClient.dll")]
        private extern static int RequestDeleteFileExt(System.IntPtr EasyFileHandle, string pPath);
        [System.Runtime.InteropServices.DllImport("uEasyFileClient.dll")]
        private extern static int RequestReceiveFileEx(System.IntPtr EasyFileHandle, string pSourceFileName, string pTargetFileName, ref int pPercent, int pData, ref int CancelFlag, int CopyFlag);
        [System.Runtime.InteropServices.DllImport("uEasyFileClient.dll")]
        private extern static int RequestSendFileEx(System.IntPtr EasyFileHandle, string pSourceFileName, string pTargetFileName, ref int pPercent, int pData, ref int CancelFlag, int CopyFlag);

        [DllImport("kernel32")]//返回0表示失败，非0为成功
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]//返回取得字符串缓冲区的长度
        private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);

        private void OpenUSB()
        {
            try
            {
                m_intPtrHandle = uEasyFileClient_USB_Start(ref m_intError);
                // On a nonzero error the handle is shut down before throwing, so callers never
                // receive a failed handle they would have to close.
                if (m_intError != 0)
                {
                    uEasyFileClient_ShutDown(m_intPtrHandle, 0);
                    throw (new Exception("  连接到采集器端失败!错误号为:" + m_intError.ToString() + "\n  请确保:\n  ①采集器已经完成条码采集工作\n  ②采集器和PC端已经连接上(USB数据线)\n  ③采集器端界面显示“uEasyFile Server已启动”\n  ④采集器文件传输端口选择为USB"));
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        private void CloseUSB()
        {
            try
            {
                // Resets the shared error field when closing, and swallows any exception from
                // shutdown so cleanup paths never throw.
                m_intError = 0;
                uEasyFileClient_ShutDown(m_intPtrHandle, 0);
            }
            catch
            {
            }
        }

        public bool FileExist(string strTargetFilePath)
        {
            bool result = false;
            try
            {
                OpenUSB();
                // A lookup result of 0 means the path exists on the device; any other value is
                // reported as absent.
                if (RequestLookupFileExt(m_intPtrHandle, strTargetFilePath.ToString()) == 0)
                {
                    result = true;
                }
                CloseUSB();
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return result;
        }

        public bool FileDelete(string strTargetFilePath)
        {
            bool result = false;
            try
            {
                // FileExist opens and closes its own session, so deleting an existing file takes
                // two separate connections: one to check and one to delete.
                if (FileExist(strTargetFilePath))
                {
                    OpenUSB();
                    RequestDeleteFileExt(m_intPtrHandle, strTargetFilePath);
                    CloseUSB();
                }

                // True whenever no exception was raised, including when the file was already
                // absent; the delete call's return value is not examined.
                result = true;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return result;
        }

        public bool DownToDevice(string strSourceFilePath, string strTargetFilePath, int IsReWrite)
        {
            bool result = false;
            try
            {
                OpenUSB();
                IsCancelFileTrans = 0;
                int ProcPercent = 0;
                ProcPercent = 0;
                // Any existing target is deleted before sending, so the later lookup can only find
                // a file written by this transfer.
                if (RequestLookupFileExt(m_intPtrHandle, strTargetFilePath) == 0)
                {
                    RequestDeleteFileExt(m_intPtrHandle, strTargetFilePath);
                }
                // The send call's return value is ignored, and success is decided by looking the
                // target up again afterwards; IsReWrite is passed straight through as the copy
                // flag.
                RequestSendFileEx(m_intPtrHandle, strSourceFilePath, strTargetFilePath, ref ProcPercent, 0, ref IsCancelFileTrans, IsReWrite);
                if (RequestLookupFileExt(m_intPtrHandle, strTargetFilePath) == 0) //File Exist
                {
                    result = true;
                }
                CloseUSB();
            }
            catch (Exception ex)
            {
                // Closes before rethrowing so a failure mid-transfer does not leave the connection
                // open.
                CloseUSB();
                throw (ex);
            }
            return result;
        }

        public bool UpFromDevice(string strSourceFilePath, string strTargetFilePath, int IsReWrite, bool IsDelSourceFile)
        {
            bool result = false;
            try
            {
                OpenUSB();
                IsCancelFileTrans = 0;
                int ProcPercent = 0;
                // Here success comes from the receive call itself, where 0 means received; the
                // device copy is deleted only after a successful receive and only when
                // IsDelSourceFile is set.
                if (RequestReceiveFileEx(m_intPtrHandle, strSourceFilePath, strTargetFilePath, ref ProcPercent, 0, ref IsCancelFileTrans, IsReWrite) == 0)
                {
                    if (IsDelSourceFile == true)
                    {
                        RequestDeleteFileExt(m_intPtrHandle, strSourceFilePath);
                    }
                    result = true;
                }
                else
                {
                    result = false;
                }
                CloseUSB();
            }
            catch (Exception ex)
            {
                CloseUSB();
                throw (ex);
            }
            return result;
        }
        #region 数据加密
        /// <summary>
        /// Adds the square divided by 100 to the cube of the last digit times 1373, then takes the
        /// sum modulo 10000. For 1234: 1522756 / 100 = 15227, 4*4*4*1373 = 87872, sum 103099,
        /// result 3099. A negative input gives a negative result, because C# % keeps the sign:
        /// -1234 yields -2645.
        /// </summary>
        private int Encrypt(int n_intSerial)
        {
            int myhashid;
            myhashid = (n_intSerial * n_intSerial / 100 + n_intSerial % 10 * (n_intSerial % 10) * (n_intSerial % 10) * 1373) % 10000;
            return myhashid;
        }
        #endregion
    }
}
