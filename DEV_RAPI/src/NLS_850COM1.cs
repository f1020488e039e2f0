/*
 * Copies a file over the NlsRapi serial service on COM1 at 115200 baud, with no USB fallback.
 * CopyFileW opens the service through RapiInit, copies with the caller's overwrite flag, plays a
 * short tone on success and releases the service with RapiUnInit once the copy has been attempted.
 * Every failure is reported as an exception, and the method never returns false.
 */
using System;
using System.Runtime.InteropServices;
namespace DEV_RAPI
{
    public class NLS_850COM1
    {
        // 初始化连接服务
        // 参数一：COM口编号；波特率值；判断传输方式. 返回完成标志。

        [DllImport("NlsRapi.dll")]
        public static extern int NLS_RapiInit(int intComPort, int intRateHz, bool i);

        // 解除连接
        [DllImport("NlsRapi.dll")]
        public static extern void NLS_RapiUninit();

        //  COM1+服务  复制文件
        [DllImport("NlsRapi.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool NLS_CopyFileW(
            [MarshalAs(UnmanagedType.LPWStr), In] string file1, // 要传输的源文件路径，本机
            [MarshalAs(UnmanagedType.LPWStr), In]string file2, // 目标文件的路径，设备机       
            bool FallIfExist);// 如果目标文件已在，是否覆盖


        [DllImport("NlsRapi.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I4)]
        public static extern int NLS_Ring([MarshalAs(UnmanagedType.LPWStr), In] string strLpMusicChar);

        /// <summary>
        /// 初始化传输服务
        /// </summary>
        /// <param name="intComport"></param>
        /// <param name="intRateHz"></param>
        /// <returns></returns>

        public int RapiInit(int intComport, int intRateHz)
        {
            return NLS_RapiInit(intComport, intRateHz, true);
        }

        public void RapiUnInit()
        {
            NLS_RapiUninit();
        }
        
        public bool CopyFileW(string strLocalFilePath, string strNlsPath, bool FailIsExist)
        {
            int intComPort = 1;
            // NLS_RapiInit signals success with 1; any other value leads to the throw below
            // without a call to RapiUnInit.
            if (1 == RapiInit(intComPort, 115200))
            {
                if (NLS_CopyFileW(strLocalFilePath, strNlsPath, FailIsExist))
                {
                    // The tone's result is ignored, and this class's BeepSounds swallows
                    // exceptions, so a failed beep cannot fail the copy.
                    BeepSounds(@"|+5.4|");
                    RapiUnInit();
                    return true;
                }

                // Releases the serial service on the failure path too, before the exception is
                // thrown.
                RapiUnInit();
                throw new System.Exception("COM1通讯端口数据传输失败!");
            }
            else
            {
                throw new System.Exception("初始化COM1传输端口失败!");
            }
        }

        public bool BeepSounds(string strLpMusicChar)
        {
            bool bResult = false;
            try
            {
                NLS_Ring(strLpMusicChar);
                bResult = true;
            }
            catch (Exception err)
            {
                // The exception is discarded, so unlike COM1_USB.BeepSounds this version reports
                // failure only by returning false.
                err.Message.ToString();
            }
            return bResult;
        }
    }
}
