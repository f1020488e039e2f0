/*
 * Serializable holder for five RFID relation strings whose getters turn a stored null into "", so
 * reading str10 to str50 never yields null even when nothing was assigned.
 */
using System;

namespace Callemex.Asm
{
    /// <summary>
    /// RFID 对应关系（RFID_R1_10…RFID_R1_50）
    /// </summary>
    [Serializable]
    public class MsRFIDRel
    {
        private string _str10, _str20, _str30, _str40, _str50;
        public string str10 { get { return _str10 ?? ""; } set { _str10 = value; } }
        public string str20 { get { return _str20 ?? ""; } set { _str20 = value; } }
        public string str30 { get { return _str30 ?? ""; } set { _str30 = value; } }
        public string str40 { get { return _str40 ?? ""; } set { _str40 = value; } }
        public string str50 { get { return _str50 ?? ""; } set { _str50 = value; } }
    }
}
