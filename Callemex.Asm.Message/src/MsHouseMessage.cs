/*
 * Holds one record of numbered string slots on top of MsAssetBase, with no logic beyond storing
 * and returning values. Each slot is a private field wrapped by a public property with the same
 * name minus the underscore. Every getter replaces a null or empty field with "", so reads never
 * yield null, while setters store whatever they receive, null included. The slots run str10 to
 * str290 in steps of ten, then str9990 to str9995, followed by isCheck.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// Because each getter hides null behind "", the public surface gives no way to tell a slot
    /// that was never set from one set to an empty string.
    /// </summary>
    public class MsHouseMessage:MsAssetBase
    {
        private string _str10;
        /// <summary>
        /// A whitespace value such as " " is not empty to string.IsNullOrEmpty, so it is returned
        /// as is rather than turned into "".
        /// </summary>
        public string str10
        {
            get { return (string.IsNullOrEmpty(_str10)) ? "" : _str10; }
            set { _str10 = value; }
        }
        private string _str20;
        /// <summary>
        /// For example, after str20 = null the getter returns "", and after str20 = "A" it returns
        /// "A"; in the first case the field itself still holds null.
        /// </summary>
        public string str20
        {
            get { return (string.IsNullOrEmpty(_str20)) ? "" : _str20; }
            set { _str20 = value; }
        }
        private string _str30;
        /// <summary>
        /// No slot enforces a length or format; any string, including very long text, is stored and
        /// returned unchanged.
        /// </summary>
        public string str30
        {
            get { return (string.IsNullOrEmpty(_str30)) ? "" : _str30; }
            set { _str30 = value; }
        }
        private string _str40;
        public string str40
        {
            get { return (string.IsNullOrEmpty(_str40)) ? "" : _str40; }
            set { _str40 = value; }
        }
        private string _str50;
        public string str50
        {
            get { return (string.IsNullOrEmpty(_str50)) ? "" : _str50; }
            set { _str50 = value; }
        }
        private string _str60;
        public string str60
        {
            get { return (string.IsNullOrEmpty(_str60)) ? "" : _str60; }
            set { _str60 = value; }
        }
        private string _str70;
        public string str70
        {
            get { return (string.IsNullOrEmpty(_str70)) ? "" : _str70; }
            set { _str70 = value; }
        }
        private string _str80;
        public string str80
        {
            get { return (string.IsNullOrEmpty(_str80)) ? "" : _str80; }
            set { _str80 = value; }
        }
        private string _str90;
        public string str90
        {
            get { return (string.IsNullOrEmpty(_str90)) ? "" : _str90; }
            set { _str90 = value; }
        }

        /// <summary>
        /// From str100 onward the same numbering continues; each slot is independent, so setting
        /// one never changes another.
        /// </summary>
        private string _str100;
        public string str100
        {
            get { return (string.IsNullOrEmpty(_str100)) ? "" : _str100; }
            set { _str100 = value; }
        }
        private string _str110;
        public string str110
        {
            get { return (string.IsNullOrEmpty(_str110)) ? "" : _str110; }
            set { _str110 = value; }
        }
        private string _str120;
        public string str120
        {
            get { return (string.IsNullOrEmpty(_str120)) ? "" : _str120; }
            set { _str120 = value; }
        }

        private string _str130;
        public string str130
        {
            get { return (string.IsNullOrEmpty(_str130)) ? "" : _str130; }
            set { _str130 = value; }
        }

        private string _str140;
        public string str140
        {
            get { return (string.IsNullOrEmpty(_str140)) ? "" : _str140; }
            set { _str140 = value; }
        }

        private string _str150;
        public string str150
        {
            get { return (string.IsNullOrEmpty(_str150)) ? "" : _str150; }
            set { _str150 = value; }
        }

        private string _str160;
        /// <summary>
        /// Setters do no trimming, so a value like " x " comes back with its spaces.
        /// </summary>
        public string str160
        {
            get { return (string.IsNullOrEmpty(_str160)) ? "" : _str160; }
            set { _str160 = value; }
        }

        private string _str170;
        public string str170
        {
            get { return (string.IsNullOrEmpty(_str170)) ? "" : _str170; }
            set { _str170 = value; }
        }
        private string _str180;
        public string str180
        {
            get { return (string.IsNullOrEmpty(_str180)) ? "" : _str180; }
            set { _str180 = value; }
        }
        private string _str190;
        public string str190
        {
            get { return (string.IsNullOrEmpty(_str190)) ? "" : _str190; }
            set { _str190 = value; }
        }
        private string _str200;
        public string str200
        {
            get { return (string.IsNullOrEmpty(_str200)) ? "" : _str200; }
            set { _str200 = value; }
        }
        private string _str210;
        public string str210
        {
            get { return (string.IsNullOrEmpty(_str210)) ? "" : _str210; }
            set { _str210 = value; }
        }
        private string _str220;
        public string str220
        {
            get { return (string.IsNullOrEmpty(_str220)) ? "" : _str220; }
            set { _str220 = value; }
        }
        /// <summary>
        /// Adding a new slot means repeating the field-plus-property pattern so that it gets the
        /// same "" fallback on read.
        /// </summary>
        private string _str230;
        public string str230
        {
            get { return (string.IsNullOrEmpty(_str230)) ? "" : _str230; }
            set { _str230 = value; }
        }
        private string _str240;
        public string str240
        {
            get { return (string.IsNullOrEmpty(_str240)) ? "" : _str240; }
            set { _str240 = value; }
        }
        private string _str250;
        public string str250
        {
            get { return (string.IsNullOrEmpty(_str250)) ? "" : _str250; }
            set { _str250 = value; }
        }

        private string _str260;
        public string str260
        {
            get { return (string.IsNullOrEmpty(_str260)) ? "" : _str260; }
            set { _str260 = value; }
        }

        private string _str270;
        public string str270
        {
            get { return (string.IsNullOrEmpty(_str270)) ? "" : _str270; }
            set { _str270 = value; }
        }
        private string _str280;
        public string str280
        {
            get { return (string.IsNullOrEmpty(_str280)) ? "" : _str280; }
            set { _str280 = value; }
        }

        /// <summary>
        /// str290 is the last slot in the step-of-ten run before the str999x group.
        /// </summary>
        private string _str290;
        public string str290
        {
            get { return (string.IsNullOrEmpty(_str290)) ? "" : _str290; }
            set { _str290 = value; }
        }

        /// <summary>
        /// str9990 to str9995 break the step-of-ten numbering but behave exactly like the other
        /// slots.
        /// </summary>
        private string _str9990;
        public string str9990
        {
            get { return (string.IsNullOrEmpty(_str9990)) ? "" : _str9990; }
            set { _str9990 = value; }
        }
        private string _str9991;
        public string str9991
        {
            get { return (string.IsNullOrEmpty(_str9991)) ? "" : _str9991; }
            set { _str9991 = value; }
        }
        private string _str9992;
        public string str9992
        {
            get { return (string.IsNullOrEmpty(_str9992)) ? "" : _str9992; }
            set { _str9992 = value; }
        }
        private string _str9993;
        public string str9993
        {
            get { return (string.IsNullOrEmpty(_str9993)) ? "" : _str9993; }
            set { _str9993 = value; }
        }
        private string _str9994;
        public string str9994
        {
            get { return (string.IsNullOrEmpty(_str9994)) ? "" : _str9994; }
            set { _str9994 = value; }
        }
        private string _str9995;
        public string str9995
        {
            get { return (string.IsNullOrEmpty(_str9995)) ? "" : _str9995; }
            set { _str9995 = value; }
        }
        /// <summary>
        /// isCheck is a string, not a bool, so callers compare its text; an unset value reads as ""
        /// rather than false.
        /// </summary>
        private string _isCheck;
        public string isCheck
        {
            // Reading isCheck on a fresh instance gives "", since the field starts null.
            get { return (string.IsNullOrEmpty(_isCheck)) ? "" : _isCheck; }
            set { _isCheck = value; }
        }
    }
}
