/*
 * Reaches the handheld collector over the COM1 serial port in two ways. NlsPt850COM1u mirrors the
 * USB file client but opens its native session on port 1 at 115200 baud. It again opens and closes
 * a connection inside every public operation, around a shared handle field. NlsPt850COM1 instead
 * wraps a separate native library through static entry points: CopyFileW initialises the link,
 * copies one file, plays a confirmation tone and uninitialises, while the tone and delete helpers
 * run without opening a session themselves.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Data.OleDb;
using System.Runtime.InteropServices.ComTypes;

namespace Callemex.DEV_RAPI
{
        public class NlsPt850COM1u
        {
            /// <summary>
            /// Session handle set by OpenCOM1u and used by every request until CloseCOM1u; because
            /// it is shared across calls, operations on one instance must not overlap.
            /// </summary>
            private IntPtr m_intPtrHandle = new IntPtr(0);// 串口句炳
            private int m_intError = 0;// 错误代码
            private int IsCancelFileTrans = 0; //是否进行中断
            private int ProcPercent = 0;        //用于返回发送百分比

            [DllImport("uEasyFileClient.dll")]
            private extern static System.IntPtr uEasyFileClient_COM_Start(ref int err, int port, int Baudrate);
            [DllImport("uEasyFileClient.dll")]
            private extern static int uEasyFileClient_ShutDown(System.IntPtr EasyFilehandle, int port);
            [DllImport("uEasyFileClient.dll")]
            private extern static int RequestLookupFileExt(System.IntPtr EasyFileHandle, string pPath);
            [DllImport("uEasyFileClient.dll")]
            private extern static int RequestDeleteFileExt(System.IntPtr EasyFileHandle, string pPath);
            [DllImport("uEasyFileClient.dll")]
            private extern static int RequestReceiveFileEx(System.IntPtr EasyFileHandle, string pSourceFileName, string pTargetFileName, ref int pPercent, int pData, ref int CancelFlag, int CopyFlag);
            [DllImport("uEasyFileClient.dll")]
            private extern static int RequestSendFileEx(System.IntPtr EasyFileHandle, string pSourceFileName, string pTargetFileName, ref int pPercent, int pData, ref int CancelFlag, int CopyFlag);

            [DllImport("kernel32")]//返回0表示失败，非0为成功
            private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

            [DllImport("kernel32")]//返回取得字符串缓冲区的长度
            private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);

            public void OpenCOM1u()
            {
                try
                {
                    // Port 1 and 115200 baud are fixed here, and the same port number 1 is passed
                    // to every shutdown, so open and close address the same port.
                    m_intPtrHandle = uEasyFileClient_COM_Start(ref m_intError, 1, 115200);
                    if (m_intError != 0)
                    {
                        // Shuts the failed handle down before throwing, so callers never need to
                        // close after a failed open.
                        uEasyFileClient_ShutDown(m_intPtrHandle, 1);
                        throw new Exception("  连接到采集器端失败!错误号为:" + m_intError.ToString() + "\n  请确保:\n  ①采集器已经完成条码采集工作\n  ②采集器和PC端已经连接上(串口数据线)\n  ③采集器端界面显示“uEasyFile Server已启动”\n  ④采集器文件传输端口选择为COM1(u)");
                    }
                }
                catch (Exception ex)
                {
                    throw (ex);
                }
            }

            public void CloseCOM1u()
            {
                try
                {
                    // Unlike the USB close, this leaves m_intError as the last open set it;
                    // exceptions are swallowed so cleanup never throws.
                    uEasyFileClient_ShutDown(m_intPtrHandle, 1);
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
                    OpenCOM1u();
                    // A lookup returning 0 means the path exists on the device.
                    if (RequestLookupFileExt(m_intPtrHandle, strTargetFilePath.ToString()) == 0)
                    {
                        result = true;
                    }
                    CloseCOM1u();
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
                    // FileExist opens and closes its own session, so deleting an existing file
                    // uses two connections; the result is true whenever nothing threw, whether or
                    // not the file was there.
                    if (FileExist(strTargetFilePath) == true)
                    {
                        OpenCOM1u();
                        RequestDeleteFileExt(m_intPtrHandle, strTargetFilePath);
                        CloseCOM1u();
                    }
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
                    OpenCOM1u();
                    IsCancelFileTrans = 0;
                    int ProcPercent = 0;

                    // Removes any existing target first and then sends; IsReWrite goes straight
                    // through as the copy flag.
                    if (RequestLookupFileExt(m_intPtrHandle, strTargetFilePath) == 0) //File Exist
                    {
                        RequestDeleteFileExt(m_intPtrHandle, strTargetFilePath);
                    }
                    RequestSendFileEx(m_intPtrHandle, strSourceFilePath, strTargetFilePath, ref ProcPercent, 0, ref IsCancelFileTrans, IsReWrite);
                    // The send call's return code is not checked; success means the target is
                    // found after the transfer.
                    if (RequestLookupFileExt(m_intPtrHandle, strTargetFilePath) == 0) //File Exist
                    {
                        result = true;
                    }
                    CloseCOM1u();
                }
                catch (Exception ex)
                {
                    // Closes before rethrowing so an exception mid-operation does not leave the
                    // port held.
                    CloseCOM1u();
                    throw (ex);
                }
                return result;
            }

            public bool UpFromDevice(string strSourceFilePath, string strTargetFilePath, int IsReWrite, bool IsDelSourceFile)
            {
                bool result = false;
                try
                {
                    OpenCOM1u();
                    IsCancelFileTrans = 0;
                    int ProcPercent = 0;
                    // A receive result of 0 counts as success. Only then, and only when
                    // IsDelSourceFile is true, is the device copy deleted, so a failed receive
                    // never removes the source.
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
                    CloseCOM1u();
                }
                catch (Exception ex)
                {
                    CloseCOM1u();
                    throw (ex);
                }
                return result;
            }
        }

        /// <summary>
        /// Wraps a second native library through static entry points; the class holds no fields of
        /// its own.
        /// </summary>
        public class NlsPt850COM1
        {
            [DllImport("Rapi.dll")]
            public static extern int NLS_RapiInit(int intComPort, int intRateHz, bool i);
            [DllImport("Rapi.dll")]
            public static extern void NLS_RapiUninit();
            [return: MarshalAs(UnmanagedType.Bool)]
            [DllImport("Rapi.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
            public static extern bool NLS_CopyFileW([In][MarshalAs(UnmanagedType.LPWStr)] string file1, [In][MarshalAs(UnmanagedType.LPWStr)] string file2, bool FallIfExist);
            [DllImport("Rapi.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
            public static extern int NLS_Ring([In][MarshalAs(UnmanagedType.LPWStr)] string strLpMusicChar);
            [DllImport("Rapi.dll")]
            private static extern bool NLS_DeleteFile(string strFilePath);
            [DllImport("kernel32")]//返回0表示失败，非0为成功
            private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
            [DllImport("kernel32")]//返回取得字符串缓冲区的长度
            private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);

            /// <summary>
            /// Always passes true as the third native argument; CopyFileW treats a return of 1 as a
            /// successful initialisation.
            /// </summary>
            public int RapiInit(int intComport, int intRateHz)
            {
                return NLS_RapiInit(intComport, intRateHz, true);
            }

            public void RapiUnInit()
            {
                NLS_RapiUninit();
            }

            /// <summary>
            /// Opens COM1 at 115200, copies from the local path to the device path, and returns
            /// true only on success; FailIsExist is passed through as the native fail-if-exists
            /// flag. A failed copy uninitialises before throwing, while a failed init throws
            /// straight away without uninitialising.
            /// </summary>
            public bool CopyFileW(string strLocalFilePath, string strNlsPath, bool FailIsExist)
            {
                int intComport = 1;
                if (RapiInit(intComport, 115200) == 1)
                {
                    if (NLS_CopyFileW(strLocalFilePath, strNlsPath, FailIsExist) == true)
                    {
                        // The confirmation tone plays while the link is still initialised, before
                        // RapiUnInit.
                        BeepSounds("|+5.4|");
                        RapiUnInit();
                        return true;
                    }
                    else
                    {
                        RapiUnInit();
                        throw (new Exception("COM1通讯端口数据传输失败!"));
                    }
                }
                else
                {
                    throw (new Exception("初始化COM1传输端口失败!"));
                }
            }

            /// <summary>
            /// Uses the same hash as the USB class. For 25: 625 / 100 = 6, plus 5*5*5*1373 =
            /// 171625, giving 171631, which modulo 10000 is 1631.
            /// </summary>
            private int Encrypt(int n_intSerial)
            {
                int myhashid;
                myhashid = (n_intSerial * n_intSerial / 100 + n_intSerial % 10 * (n_intSerial % 10) * (n_intSerial % 10) * 1373) % 10000;
                return myhashid;
            }

            public bool BeepSounds(string strLpMusicChar)
            {
                // The native return value is discarded and any exception is swallowed, so the
                // result is false only when the tone call throws.
                bool result = false;
                try
                {
                    NLS_Ring(strLpMusicChar);
                    result = true;
                }
                catch (Exception ex)
                {
                    ex.Message.ToString();
                }
                return result;
            }

            public bool FileExist(string strFileName)
            {
                bool result = false;
                BeepSounds("|+5.4|");
                return result;
            }

            public bool DeleteFile(string strFileName)
            {
                // Returns the native delete result, or false if the call throws. The tone plays
                // either way, and no session is opened here, unlike CopyFileW.
                bool result = false;

                try
                {
                    result = NLS_DeleteFile(strFileName);
                }
                catch
                { }
                BeepSounds("|+5.4|");
                return result;
            }
        }
    }
