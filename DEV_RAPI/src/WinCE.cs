/*
 * Copies files between this machine and a Windows CE device, deletes device files and checks
 * whether they exist, all through the Callemex.CeCtrl RAPI wrapper. Each method follows the same
 * sequence: check for a device, connect only if not yet connected, run one operation, disconnect
 * only if still connected, then dispose. No fields hold state between calls, so the methods can be
 * called in any order.
 */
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
            Callemex.CeCtrl.RAPI rapi = new Callemex.CeCtrl.RAPI();
            if (rapi.DevicePresent)
            {
                if (!rapi.Connected)
                    rapi.Connect(); 
                // True overwrites an existing target. Success is reported without checking the
                // copy.
                rapi.CopyFileToDevice(strLocalFilePath, strDeviceFilePath, true);
                // Disconnect runs only on a live connection, and Dispose then releases the object
                // whether or not Disconnect ran.
                if (rapi.Connected)
                    rapi.Disconnect();
                rapi.Dispose();
                return true;
            }
            else
            {
                return false;
            }
           
        }

        /// <summary>
        /// Takes the same argument order as ToDevice, with the local path first, and passes both
        /// paths through in that order with the same true flag.
        /// </summary>
        public bool FromDevice(string strLocalFilePath, string strDeviceFilePath)
        {
            Callemex.CeCtrl.RAPI rapi = new Callemex.CeCtrl.RAPI();
            if (rapi.DevicePresent)
            {
                if (!rapi.Connected)
                    rapi.Connect();
                rapi.CopyFileFromDevice(strLocalFilePath, strDeviceFilePath, true);
                if (rapi.Connected)
                    rapi.Disconnect();
                rapi.Dispose();
                return true;
            }
            else
            {
                return false;
            }
        }


        public bool delFileMc(string strDeviceFilePath) 
        {
            Callemex.CeCtrl.RAPI rapi = new Callemex.CeCtrl.RAPI();
            if (rapi.DevicePresent)
            {
                if (!rapi.Connected)
                    rapi.Connect();
                // A missing file is not an error, and the method still returns true.
                if (rapi.DeviceFileExists(strDeviceFilePath)) 
                {
                    rapi.DeleteDeviceFile(strDeviceFilePath);
                }
                if (rapi.Connected)
                    rapi.Disconnect();
                rapi.Dispose();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false both when the file is missing and when no device is present, so callers
        /// cannot tell those two cases apart.
        /// </summary>
        public bool DeviecFileExist(string strDeviceFilePath)
        {
            Callemex.CeCtrl.RAPI rapi = new Callemex.CeCtrl.RAPI();
            if (rapi.DevicePresent)
            {
                if (!rapi.Connected)
                    rapi.Connect();
                bool bResult;
                // Read before disconnecting, because the check needs the live connection.
                bResult = rapi.DeviceFileExists(strDeviceFilePath);
                if (rapi.Connected)
                    rapi.Disconnect();
                rapi.Dispose();
                return bResult;
            }
            else
            {
                return false;
            }
        }
    }
}
