namespace DEV_RAPI
{
    /// <summary>
    /// Each call makes, connects and disposes its own RAPI object. False means no device was
    /// present.
    /// </summary>
    public class WinCE
    {

        public bool ToDevice(string strLocalFilePath, string strDeviceFilePath)
        {
            Callemex.CeCtrl.RAPI raPI = new Callemex.CeCtrl.RAPI();
            if (raPI.DevicePresent)
            {
                if (!raPI.Connected)
                    raPI.Connect(); 
                // True overwrites an existing target. Success is reported without checking the
                // copy.
                raPI.CopyFileToDevice(strLocalFilePath, strDeviceFilePath, true);
                if (raPI.Connected)
                    raPI.Disconnect();
                raPI.Dispose();
                return true;
            }
            else
            {
                return false;
            }
           
        }

        public bool FromDevice(string strLocalFilePath, string strDeviceFilePath)
        {
            Callemex.CeCtrl.RAPI raPI = new Callemex.CeCtrl.RAPI();
            if (raPI.DevicePresent)
            {
                if (!raPI.Connected)
                    raPI.Connect();
                raPI.CopyFileFromDevice(strLocalFilePath, strDeviceFilePath, true);
                if (raPI.Connected)
                    raPI.Disconnect();
                raPI.Dispose();
                return true;
            }
            else
            {
                return false;
            }
        }


        public bool delFileMc(string strDeviceFilePath) 
        {
            Callemex.CeCtrl.RAPI raPI = new Callemex.CeCtrl.RAPI();
            if (raPI.DevicePresent)
            {
                if (!raPI.Connected)
                    raPI.Connect();
                // A missing file is not an error, and the method still returns true.
                if (raPI.DeviceFileExists(strDeviceFilePath)) 
                {
                    raPI.DeleteDeviceFile(strDeviceFilePath);
                }
                if (raPI.Connected)
                    raPI.Disconnect();
                raPI.Dispose();
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool DeviecFileExist(string strDeviceFilePath)
        {
            Callemex.CeCtrl.RAPI raPI = new Callemex.CeCtrl.RAPI();
            if (raPI.DevicePresent)
            {
                if (!raPI.Connected)
                    raPI.Connect();
                bool bResult;
                // Read before disconnecting, because the check needs the live connection.
                bResult = raPI.DeviceFileExists(strDeviceFilePath);
                if (raPI.Connected)
                    raPI.Disconnect();
                raPI.Dispose();
                return bResult;
            }
            else
            {
                return false;
            }
        }
    }
}
