/*
 * Copies a file between the PC and a device, first over the NlsRapi serial service on COM1 at
 * 115200 baud and, if that fails, over the USB file client in NLS_850USB. CopyFileW chooses the
 * direction from the first five characters of strLocalFilePath: a "NLS:\" prefix means a transfer
 * from the device, and anything else means a transfer to it. Each serial attempt sits between
 * NLS_RapiInit and NLS_RapiUninit, and a successful serial copy sounds a tone through BeepSounds.
 * When the USB path throws, the USB link is closed and one generic exception is raised.
 */
using System;
using System.Runtime.InteropServices;
namespace DEV_RAPI
{
    public class COM1_USB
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
            // Substring throws ArgumentOutOfRangeException for a path shorter than five
            // characters, before any transfer is tried.
            string strPrefix = strLocalFilePath.Substring(0, 5); //前5位 分别判断使用什么方式传输 com1或者usb
            bool bResult = false;

            //  判断是下载还是上传文件
            if (strPrefix.CompareTo("NLS:\\") == 0) // 判断是否是上传文件，首个字符请为NLS:\\
            {
                // 先尝试 使用Com口传输
                if (1 == NLS_RapiInit(1, 115200, true))
                {
                    // The serial copy gets both paths unchanged, with the "NLS:\" prefix still on,
                    // and false for the overwrite flag.
                    bResult = NLS_CopyFileW(strLocalFilePath, strNlsPath, false);
                    if (bResult)
                    {
                        BeepSounds(@"|+5.4|+6.4|+7.4|"); //发布提示音
                        bResult = true;
                    }
                    // Uninit runs whether or not the copy succeeded, so the serial service is
                    // released before the USB fallback starts.
                    NLS_RapiUninit();
                }

                // Reached when NLS_RapiInit did not return 1 or when the serial copy returned
                // false.
                if (!bResult)  //没用引用COM1通讯端口传输成功
                {
                    //尝试使用USB传输
                    NLS_850USB NLSUSB = new NLS_850USB();
                    try
                    {

                        // Strips the five-character prefix for the USB client, e.g.
                        // "NLS:\data.txt" becomes "data.txt".
                        string strDevicePath = strLocalFilePath.Substring(5);
                        // A false result here is returned as it is; only exceptions, such as a
                        // failed ConnectServer inside OpenUSB, reach the catch.
                        bResult = NLSUSB.UpFromDevice(strDevicePath, strNlsPath, 1, false);
                    }
                    catch
                    {
                        // Closes the handles that OpenUSB may have left open, then replaces the
                        // exception with a generic message, so the original details are not passed
                        // on.
                        NLSUSB.CloseUSB();
                        throw new System.Exception("COM1或USB接口没有连接上!");
                    }
                }
            }
            else  // 下载文件
            {
                if (1 == NLS_RapiInit(1, 115200, true))
                {
                    bResult = NLS_CopyFileW(strLocalFilePath, strNlsPath, false);
                    if (bResult)
                    {
                        BeepSounds(@"|+5.4|+6.4|+7.4|"); //发布提示音
                        bResult = true;
                    }
                    NLS_RapiUninit();
                }
                if (!bResult)  //没用引用COM1通讯端口传输成功
                {
                    //尝试使用USB传输
                    NLS_850USB NLSUSB = new NLS_850USB();
                    try
                    {

                        // In this direction the prefix is removed from the device-side path
                        // strNlsPath, not from the local path.
                        string strDevicePath = strNlsPath.Substring(5);
                        bResult = NLSUSB.DownToDevice(strLocalFilePath, strDevicePath, 1);
                    }
                    catch
                    {
                        NLSUSB.CloseUSB();
                        throw new System.Exception("COM1或USB接口没有连接上!");
                    }
                }
            }
            return bResult;
        }

        public bool BeepSounds(string strLpMusicChar)
        {
            bool bResult = false;
            try
            {
                // The int returned by NLS_Ring is not checked; the method returns true whenever
                // the call does not throw, and exceptions go on to the caller.
                NLS_Ring(strLpMusicChar);
                bResult = true;
            }
            catch (Exception err)
            {
                throw err;
            }
            return bResult;
        }
    }
}
