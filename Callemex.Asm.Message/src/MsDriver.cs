
/*
 * Holds the string fields of one message on top of MsAssetBase: a run of properties from str10 to
 * str300, some paired with a Name property, each backed by its own private field. Every getter
 * returns "" when its field is null or empty, and every setter stores the value as given. No
 * property here ever reads as null, and no property changes another.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 司机档案
    /// </summary>
    public class MsDriver:MsAssetBase
    {
        /// <summary>
        /// None of the fields has an initializer, so all start null, and a fresh instance reads ""
        /// from every property until a setter runs.
        /// </summary>
        private string _str10;
        public  string str10
        {
            // After str10 = null or str10 = "", the getter yields "". After str10 = "a" it yields
            // "a", and after str10 = "\t" it yields "\t", because whitespace counts as non-empty.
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

        private string _str40;
        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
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

        /// <summary>
        /// Reading str65 never writes back to the field, so the stored value stays null after any
        /// number of reads until a setter runs.
        /// </summary>
        private string _str65;
        public string str65
        {
            get { return !string.IsNullOrEmpty(_str65) ? _str65 : ""; }
            set { _str65 = value; }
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

        /// <summary>
        /// str120Name is a separate field from str120. Assigning str120 = null leaves str120Name
        /// reading whatever it last held, so a caller updating one of the pair must set both if
        /// they are to agree.
        /// </summary>
        private string _str120Name;
        public string str120Name
        {
            get { return !string.IsNullOrEmpty(_str120Name) ? _str120Name : ""; }
            set { _str120Name = value; }
        }

        private string _str130;
        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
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

        /// <summary>
        /// From str160 to str200, each property is followed by a Name partner, and each partner is
        /// read and written through its own field.
        /// </summary>
        private string _str160;
        public string str160
        {
            get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }

        private string _str160Name;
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
        private string _str170Name;
        public string str170Name
        {
            get { return !string.IsNullOrEmpty(_str170Name) ? _str170Name : ""; }
            set { _str170Name = value; }
        }

        private string _str180;
        public string str180
        {
            get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }
        private string _str180Name;
        public string str180Name
        {
            get { return !string.IsNullOrEmpty(_str180Name) ? _str180Name : ""; }
            set { _str180Name = value; }
        }


        private string _str190;
        public string str190
        {
            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }

        private string _str190Name;
        public string str190Name
        {
            get { return !string.IsNullOrEmpty(_str190Name) ? _str190Name : ""; }
            set { _str190Name = value; }
        }

        private string _str200;
        public string str200
        {
            get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }

        private string _str200Name;
        public string str200Name
        {
            get { return !string.IsNullOrEmpty(_str200Name) ? _str200Name : ""; }
            set { _str200Name = value; }
        }
        /// <summary>
        /// str210 to str300 have no Name partners. Each is one string slot with the same null-to-""
        /// rule.
        /// </summary>
        private string _str210;
        public string str210
        {
            get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { _str210 = value; }
        }

        private string _str220;
        public string str220
        {
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }

        /// <summary>
        /// Comparing str230 with "" cannot tell an unset field from one set to null or "". Only the
        /// private field keeps that difference.
        /// </summary>
        private string _str230;
        public string str230
        {
            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { _str230 = value; }
        }

        private string _str240;
        public string str240
        {
            get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; }
            set { _str240 = value; }
        }

        /// <summary>
        /// A value such as "0" or " " counts as non-empty and passes through unchanged; only null
        /// and "" are replaced.
        /// </summary>
        private string _str250;

        public string str250
        {
            get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; }
            set { _str250 = value; }
        }
       

        /// <summary>
        /// Because reads never return null, str260 can be passed to string methods such as Trim or
        /// Split without a null check.
        /// </summary>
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
        /// <summary>
        /// Copying str300 into another instance through the properties stores "" there when the
        /// source field is null. Both then read "", so the visible value is unchanged.
        /// </summary>
        private string _str300;
        public string str300
        {
            get { return !string.IsNullOrEmpty(_str300) ? _str300 : ""; }
            set { _str300 = value; }
        }
   
    }
}
