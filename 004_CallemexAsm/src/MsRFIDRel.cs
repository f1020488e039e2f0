using System;

namespace Callemex.Asm
{
    /// <summary>
    /// RFID 对应关系（RFID_R1_10…RFID_R1_50）
    /// </summary>
    [Serializable]
    public class MsRFIDRel
    {
        public string str10 { get; set; }
        public string str20 { get; set; }
        public string str30 { get; set; }
        public string str40 { get; set; }
        public string str50 { get; set; }
    }
}
