/*
 * Holds a land-use record on top of MsAssetBase as a flat set of text slots: str10 to str330 in
 * steps of ten, six slots str9990 to str9995, and an isCheck value. Each property wraps a private
 * string and returns "" in place of null or empty. This lets a freshly created object be read in
 * full without null checks. The class links no slot to another and gives the numbers no meaning of
 * its own.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 土地使用类
    /// </summary>
    public class MsLandUse : MsAssetBase
    {
        /// <summary>
        /// Every field starts as null, and the fields themselves can hold null. The empty-string
        /// default comes only from the getters.
        /// </summary>
        private string _str10;

        private string _str20;

        private string _str30;

        private string _str40;

        private string _str50;

        private string _str60;

        private string _str70;

        private string _str80;

        private string _str90;

        private string _str100;

        private string _str110;

        private string _str120;

        private string _str130;

        private string _str140;

        private string _str150;

        private string _str160;

        private string _str170;

        private string _str180;

        private string _str190;

        private string _str200;

        private string _str210;

        private string _str220;

        private string _str230;

        private string _str240;

        private string _str250;

        private string _str260;

        private string _str270;

        private string _str280;

        private string _str290;

        private string _str300;

        private string _str310;

        private string _str320;

        private string _str330;

        /// <summary>
        /// The six 999x fields are declared after str330 and before isCheck. Declaration order has
        /// no effect, since each property reads only its own field.
        /// </summary>
        private string _str9990;

        private string _str9991;

        private string _str9992;

        private string _str9993;

        private string _str9994;

        private string _str9995;

        /// <summary>
        /// isCheck is a string, not a bool, so any flag meaning depends on the exact text stored;
        /// an unset value reads back as "".
        /// </summary>
        private string _isCheck;


        /// <summary>
        /// Property names are lower-case (str10), unlike MsCustomize's Str10, so anything that
        /// matches members by exact name must use this form.
        /// </summary>
        public string str10
        {
            // Worked case: after str10 = null the getter returns "". After str10 = " " it returns
            // " ", because IsNullOrEmpty does not treat whitespace as empty.
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
            set { _str10 = value; }
        }

        public string str20
        {
            get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }

        public string str30
        {
            get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { _str30 = value; }
        }

        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }

        public string str50
        {
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }

        public string str60
        {
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }

        public string str70
        {
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }

        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }

        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }

        /// <summary>
        /// Values are stored without trimming or length checks, so overlong or padded text is
        /// passed on as given.
        /// </summary>
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        public string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }

        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }

        public string str140
        {
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }

        public string str150
        {
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }

        public string str160
        {
            get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }

        /// <summary>
        /// str170 and the other middle slots behave the same way. A caller that needs null to mean
        /// "not provided" cannot get it back through these getters.
        /// </summary>
        public string str170
        {
            get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }

        public string str180
        {
            get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }

        public string str190
        {
            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }

        public string str200
        {
            get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }

        public string str210
        {
            get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { _str210 = value; }
        }

        public string str220
        {
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }

        public string str230
        {
            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { _str230 = value; }
        }

        public string str240
        {
            get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; }
            set { _str240 = value; }
        }

        public string str250
        {
            get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; }
            set { _str250 = value; }
        }

        public string str260
        {
            get { return !string.IsNullOrEmpty(_str260) ? _str260 : ""; }
            set { _str260 = value; }
        }

        public string str270
        {
            get { return !string.IsNullOrEmpty(_str270) ? _str270 : ""; }
            set { _str270 = value; }
        }

        public string str280
        {
            get { return !string.IsNullOrEmpty(_str280) ? _str280 : ""; }
            set { _str280 = value; }
        }

        public string str290
        {
            get { return !string.IsNullOrEmpty(_str290) ? _str290 : ""; }
            set { _str290 = value; }
        }

        public string str300
        {
            get { return !string.IsNullOrEmpty(_str300) ? _str300 : ""; }
            set { _str300 = value; }
        }

        public string str310
        {
            get { return !string.IsNullOrEmpty(_str310) ? _str310 : ""; }
            set { _str310 = value; }
        }

        /// <summary>
        /// str320 and str330 continue the ten-step run past str310, which is where MsCustomize's
        /// slots stop. The two classes share a numbering style but no code.
        /// </summary>
        public string str320
        {
            get { return !string.IsNullOrEmpty(_str320) ? _str320 : ""; }
            set { _str320 = value; }
        }

        public string str330
        {
            get { return !string.IsNullOrEmpty(_str330) ? _str330 : ""; }
            set { _str330 = value; }
        }

        /// <summary>
        /// str9990 starts a separate run of six consecutive slots. A loop over the ten-step names
        /// would not reach them, because of the gap after str330.
        /// </summary>
        public string str9990
        {
            get { return !string.IsNullOrEmpty(_str9990) ? _str9990 : ""; }
            set { _str9990 = value; }
        }
        public string str9991
        {
            get { return !string.IsNullOrEmpty(_str9991) ? _str9991 : ""; }
            set { _str9991 = value; }
        }
        public string str9992
        {
            get { return !string.IsNullOrEmpty(_str9992) ? _str9992 : ""; }
            set { _str9992 = value; }
        }
        public string str9993
        {
            get { return !string.IsNullOrEmpty(_str9993) ? _str9993 : ""; }
            set { _str9993 = value; }
        }
        public string str9994
        {
            get { return !string.IsNullOrEmpty(_str9994) ? _str9994 : ""; }
            set { _str9994 = value; }
        }
        public string str9995
        {
            get { return !string.IsNullOrEmpty(_str9995) ? _str9995 : ""; }
            set { _str9995 = value; }
        }
        /// <summary>
        /// A check for a specific isCheck value must also handle "" for the unset case.
        /// </summary>
        public string isCheck
        {
            get { return !string.IsNullOrEmpty(_isCheck) ? _isCheck : ""; }
            set { _isCheck = value; }
        }
    }
}
