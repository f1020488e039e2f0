/*
 * Holds one record of the 3.33.29 survey message as a flat set of string properties, str10 to
 * str350 in steps of ten plus several Name properties and ischeck, together with one nested
 * MsRCarDispose object. Each string property wraps its own private field, and its getter turns
 * null or empty into "", so a fresh instance reads "" everywhere even though every field starts
 * out null. Setters store values unchanged. The nested msrcardispose reference has no such default
 * and reads null until something assigns it.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 3.33.29 调查
    /// </summary>
    public class MsCarDispose : MsAssetBase
    {
        /// <summary>
        /// Backing field for str10. It stays null until the setter runs and keeps null if null is
        /// assigned, because only the getter substitutes "".
        /// </summary>
        private string _str10;
        /// <summary>
        /// Reads "" for both null and "" because string.IsNullOrEmpty covers both cases. A
        /// whitespace value such as " " is neither, so it comes back as " " and is not trimmed.
        /// </summary>
        public string str10
        {
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
            set { _str10 = value; }
        }
        private string _str20;
        public string str20
        {
            get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }
        private string _str30;
        public string str30
        {
            get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { _str30 = value; }
        }
        /// <summary>
        /// str30Name has storage separate from str30. Setting one never changes the other, and each
        /// falls back to "" on its own.
        /// </summary>
        private string _str30Name;
        public string str30Name
        {
            get { return !string.IsNullOrEmpty(_str30Name) ? _str30Name : ""; }
            set { _str30Name = value; }
        }
        private string _str40;
        /// <summary>
        /// Like every string property here, the getter returns the stored string itself when it is
        /// non-empty, so "A1" set is "A1" read, with no case change or padding.
        /// </summary>
        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }
        /// <summary>
        /// Independent of str40. Assigning str40 = "X" leaves str40Name reading "" until it is set
        /// separately.
        /// </summary>
        private string _str40Name;
        public string str40Name
        {
            get { return !string.IsNullOrEmpty(_str40Name) ? _str40Name : ""; }
            set { _str40Name = value; }
        }
        private string _str50;
        public string str50
        {
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }
        private string _str60;
        public string str60
        {
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }
        private string _str70;
        public string str70
        {
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }
        private string _str80;
        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }
        private string _str90;
        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }
        private string _str100;
        /// <summary>
        /// After obj.str100 = null, obj.str100 reads "". Through the property, a caller cannot tell
        /// a value that was never set from one cleared with null or with "".
        /// </summary>
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }
        private string _str110;
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }
        private string _str120;
        public string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }
        private string _str130;
        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }
        private string _str130Name;
        /// <summary>
        /// Same fallback rule as the other Name properties: null or "" stored here reads back as
        /// "".
        /// </summary>
        public string str130Name
        {
            get { return !string.IsNullOrEmpty(_str130Name) ? _str130Name : ""; }
            set { _str130Name = value; }
        }
        private string _str140;
        public string str140
        {
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }
        private string _str140Name;
        public string str140Name
        {
            get { return !string.IsNullOrEmpty(_str140Name) ? _str140Name : ""; }
            set { _str140Name = value; }
        }
        private string _str150;
        public string str150
        {
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }
        private string _str160;
        public string str160
        {
            get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }
        private string _str160Name;
        /// <summary>
        /// Paired with str160 by name only. No code here copies or checks one against the other.
        /// </summary>
        public string str160Name
        {
            get { return !string.IsNullOrEmpty(_str160Name) ? _str160Name : ""; }
            set { _str160Name = value; }
        }
        private string _str170;
        public string str170
        {
            get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }
        private string _str180;
        public string str180
        {
            get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }
        private string _str190;
        public string str190
        {
            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }
        private string _str200;
        public string str200
        {
            get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }
        private string _str210;
        public string str210
        {
            get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { _str210 = value; }
        }
        private string _str210Name;
        /// <summary>
        /// Setting this to null after it held a value makes it read "" again. The previous text is
        /// not kept anywhere.
        /// </summary>
        public string str210Name
        {
            get { return !string.IsNullOrEmpty(_str210Name) ? _str210Name : ""; }
            set { _str210Name = value; }
        }
        private string _str220;
        public string str220
        {
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }
        private string _str220Name;
        public string str220Name
        {
            get { return !string.IsNullOrEmpty(_str220Name) ? _str220Name : ""; }
            set { _str220Name = value; }
        }
        private string _str230;
        public string str230
        {
            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { _str230 = value; }
        }
        private string _str230Name;
        public string str230Name
        {
            get { return !string.IsNullOrEmpty(_str230Name) ? _str230Name : ""; }
            set { _str230Name = value; }
        }
        private string _str240;
        /// <summary>
        /// Code that reads _str240 directly inside this class would see null where the property
        /// shows "". Only the property applies the fallback.
        /// </summary>
        public string str240
        {
            get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; }
            set { _str240 = value; }
        }
        private string _str240Name;
        public string str240Name
        {
            get { return !string.IsNullOrEmpty(_str240Name) ? _str240Name : ""; }
            set { _str240Name = value; }
        }
        private string _str250;
        public string str250
        {
            get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; }
            set { _str250 = value; }
        }
        private string _str250Name;
        public string str250Name
        {
            get { return !string.IsNullOrEmpty(_str250Name) ? _str250Name : ""; }
            set { _str250Name = value; }
        }
        private string _str260;
        public string str260
        {
            get { return !string.IsNullOrEmpty(_str260) ? _str260 : ""; }
            set { _str260 = value; }
        }
        private string _str270;
        public string str270
        {
            get { return !string.IsNullOrEmpty(_str270) ? _str270 : ""; }
            set { _str270 = value; }
        }
        private string _str280;
        public string str280
        {
            get { return !string.IsNullOrEmpty(_str280) ? _str280 : ""; }
            set { _str280 = value; }
        }
        private string _str290;
        public string str290
        {
            get { return !string.IsNullOrEmpty(_str290) ? _str290 : ""; }
            set { _str290 = value; }
        }
        private string _str300;
        /// <summary>
        /// Part of the run from str260 to str350 that has no Name partner. Each is plain string
        /// storage with the "" fallback.
        /// </summary>
        public string str300
        {
            get { return !string.IsNullOrEmpty(_str300) ? _str300 : ""; }
            set { _str300 = value; }
        }
        private string _str310;
        public string str310
        {
            get { return !string.IsNullOrEmpty(_str310) ? _str310 : ""; }
            set { _str310 = value; }
        }
        private string _str320;
        public string str320
        {
            get { return !string.IsNullOrEmpty(_str320) ? _str320 : ""; }
            set { _str320 = value; }
        }
        private string _str330;
        public string str330
        {
            get { return !string.IsNullOrEmpty(_str330) ? _str330 : ""; }
            set { _str330 = value; }
        }
        private string _str340;
        public string str340
        {
            get { return !string.IsNullOrEmpty(_str340) ? _str340 : ""; }
            set { _str340 = value; }
        }
        private string _str350;
        /// <summary>
        /// Last of the numbered string properties, following the same null-to-"" rule as the rest.
        /// </summary>
        public string str350
        {
            get { return !string.IsNullOrEmpty(_str350) ? _str350 : ""; }
            set { _str350 = value; }
        }
        /// <summary>
        /// Stored as text, not as a bool. Any string is accepted, and null or empty reads as "", so
        /// a test on this value has to compare strings.
        /// </summary>
        private string _ischeck;
        /// <summary>
        /// A record created without setting ischeck reads "" here, the same result as one
        /// explicitly set to "".
        /// </summary>
        public string ischeck
        {
            get { return !string.IsNullOrEmpty(_ischeck) ? _ischeck : ""; }
            set { _ischeck = value; }
        }
        /// <summary>
        /// Unlike the string fields, this reference gets no fallback. The getter returns null until
        /// an MsRCarDispose is assigned, so callers must check it before reading its str10 or other
        /// properties.
        /// </summary>
        private MsRCarDispose _msrcardispose;
        /// <summary>
        /// Returns the stored object itself. Because MsRCarDispose is a class, changing a property
        /// on the returned object changes what this record holds, and one object assigned to
        /// several records is shared by all of them.
        /// </summary>
        public MsRCarDispose msrcardispose
        {
            get { return _msrcardispose; }
            set { _msrcardispose = value; }
        }
    }
}
