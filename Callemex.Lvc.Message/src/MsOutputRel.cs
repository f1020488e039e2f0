/*
 * Holds one output relation row: asset ids, an output record id, a quantity, a long numbered
 * series of str fields and four Name fields, all as strings on top of MsLvcBase. assetIds,
 * outputRecId and outputQuantity fall back to "0" when null or empty, and every other property
 * falls back to "". Setters store values as given, so the fallback applies only on reads and never
 * changes a field. Nothing here checks that the quantity is numeric or that the ids point at any
 * record.
 */
using System;

namespace Callemex.Lvc.Message
{
    /// <summary>
    /// No constructor is declared, so every field of a new instance is null and each property reads
    /// its fallback until it is set.
    /// </summary>
    public class MsOutputRel : MsLvcBase
    {
        /// <summary>
        /// The first three fields back properties with a "0" fallback. Every field after them backs
        /// a property with a "" fallback.
        /// </summary>
        private String _assetIds;
        private String _outputRecId;
        private String _outputQuantity;
        /// <summary>
        /// The numbered series here starts at str05, one step below the str10 that MsInput begins
        /// with. It runs through str410, then str9990 to str9995.
        /// </summary>
        private String _str05;
        private String _str10;
        private String _str20;
        private String _str30;
        private String _str40;
        private String _str50;
        private String _str60;
        private String _str70;
        private String _str80;
        private String _str90;
        private String _str100;
        private String _str110;
        private String _str120;
        private String _str130;
        private String _str140;
        private String _str150;
        private String _str160;
        private String _str170;
        private String _str180;
        private String _str190;
        private String _str200;
        private String _str210;
        private String _str220;
        private String _str230;
        private String _str240;
        private String _str250;
        private String _str260;
        private String _str270;
        private String _str280;
        private String _str290;
        private String _str300;
        private String _str310;
        private String _str320;
        private String _str330;
        private String _str340;
        private String _str350;
        private String _str360;
        private String _str370;
        private String _str380;
        private String _str390;
        private String _str400;
        private String _str410;
        private String _str9990;
        private String _str9991;
        private String _str9992;
        private String _str9993;
        private String _str9994;
        private String _str9995;
        /// <summary>
        /// Name fields exist only for str50, str60, str90 and str100, which is a different set from
        /// the Name fields in MsInput.
        /// </summary>
        private String _str50Name;
        private String _str60Name;
        private String _str90Name;
        private String _str100Name;

        /// <summary>
        /// Held as one string. This class neither splits nor counts what it contains, and an unset
        /// value reads "0".
        /// </summary>
        public string assetIds
        {
            get { return !String.IsNullOrEmpty(_assetIds) ? _assetIds : "0"; }
            set { _assetIds = value; }
        }

        /// <summary>
        /// Example: a new instance reads outputRecId as "0". After assigning "15" it reads "15",
        /// and after assigning "" it reads "0" again.
        /// </summary>
        public string outputRecId
        {
            get { return !String.IsNullOrEmpty(_outputRecId) ? _outputRecId : "0"; }
            set { _outputRecId = value; }
        }


        /// <summary>
        /// A quantity kept as text with fallback "0", so unset rows parse to 0 when summed. Values
        /// such as "1.5" or "-2" are stored as given, since no range or format is checked.
        /// </summary>
        public string outputQuantity
        {
            get { return !String.IsNullOrEmpty(_outputQuantity) ? _outputQuantity : "0"; }
            set { _outputQuantity = value; }
        }

        /// <summary>
        /// First of the numbered properties. Like all of them, it maps null or empty to "" and
        /// otherwise returns the stored string.
        /// </summary>
        public string str05
        {
            get { return !String.IsNullOrEmpty(_str05) ? _str05 : ""; }
            set { _str05 = value; }
        }


        public string str10
        {
            get { return !String.IsNullOrEmpty(_str10) ? _str10 : ""; }
            set { _str10 = value; }
        }

        public string str20
        {
            get { return !String.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }

        public string str30
        {
            get { return !String.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { _str30 = value; }
        }

        public string str40
        {
            get { return !String.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }

        /// <summary>
        /// str50 and str50Name are independent fields. Assigning one leaves the other as it was.
        /// </summary>
        public string str50
        {
            get { return !String.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }

        public string str60
        {
            get { return !String.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }

        public string str70
        {
            get { return !String.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }

        public string str80
        {
            get { return !String.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }

        public string str90
        {
            get { return !String.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }

        /// <summary>
        /// Pairs by name with str100Name further down. The two are set separately, and clearing one
        /// does not clear the other.
        /// </summary>
        public string str100
        {
            get { return !String.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        public string str110
        {
            get { return !String.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        public string str120
        {
            get { return !String.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }

        public string str130
        {
            get { return !String.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }

        public string str140
        {
            get { return !String.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }

        public string str150
        {
            get { return !String.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }

        public string str160
        {
            get { return !String.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }

        public string str170
        {
            get { return !String.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }

        public string str180
        {
            get { return !String.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }

        public string str190
        {
            get { return !String.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }

        public string str200
        {
            get { return !String.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }

        public string str210
        {
            get { return !String.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { _str210 = value; }
        }

        public string str220
        {
            get { return !String.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }

        public string str230
        {
            get { return !String.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { _str230 = value; }
        }

        public string str240
        {
            get { return !String.IsNullOrEmpty(_str240) ? _str240 : ""; }
            set { _str240 = value; }
        }

        public string str250
        {
            get { return !String.IsNullOrEmpty(_str250) ? _str250 : ""; }
            set { _str250 = value; }
        }

        /// <summary>
        /// Example: str260 = null reads as "", and str260 = "0" reads as "0", because "0" is not
        /// empty.
        /// </summary>
        public string str260
        {
            get { return !String.IsNullOrEmpty(_str260) ? _str260 : ""; }
            set { _str260 = value; }
        }

        public string str270
        {
            get { return !String.IsNullOrEmpty(_str270) ? _str270 : ""; }
            set { _str270 = value; }
        }

        public string str280
        {
            get { return !String.IsNullOrEmpty(_str280) ? _str280 : ""; }
            set { _str280 = value; }
        }

        public string str290
        {
            get { return !String.IsNullOrEmpty(_str290) ? _str290 : ""; }
            set { _str290 = value; }
        }

        public string str300
        {
            get { return !String.IsNullOrEmpty(_str300) ? _str300 : ""; }
            set { _str300 = value; }
        }

        public string str310
        {
            get { return !String.IsNullOrEmpty(_str310) ? _str310 : ""; }
            set { _str310 = value; }
        }

        public string str320
        {
            get { return !String.IsNullOrEmpty(_str320) ? _str320 : ""; }
            set { _str320 = value; }
        }

        public string str330
        {
            get { return !String.IsNullOrEmpty(_str330) ? _str330 : ""; }
            set { _str330 = value; }
        }

        public string str340
        {
            get { return !String.IsNullOrEmpty(_str340) ? _str340 : ""; }
            set { _str340 = value; }
        }

        public string str350
        {
            get { return !String.IsNullOrEmpty(_str350) ? _str350 : ""; }
            set { _str350 = value; }
        }

        public string str360
        {
            get { return !String.IsNullOrEmpty(_str360) ? _str360 : ""; }
            set { _str360 = value; }
        }

        public string str370
        {
            get { return !String.IsNullOrEmpty(_str370) ? _str370 : ""; }
            set { _str370 = value; }
        }

        /// <summary>
        /// str380 through str410 have no counterpart in MsInput, whose series stops at str370.
        /// </summary>
        public string str380
        {
            get { return !String.IsNullOrEmpty(_str380) ? _str380 : ""; }
            set { _str380 = value; }
        }

        public string str390
        {
            get { return !String.IsNullOrEmpty(_str390) ? _str390 : ""; }
            set { _str390 = value; }
        }

        public string str400
        {
            get { return !String.IsNullOrEmpty(_str400) ? _str400 : ""; }
            set { _str400 = value; }
        }

        public string str410
        {
            get { return !String.IsNullOrEmpty(_str410) ? _str410 : ""; }
            set { _str410 = value; }
        }

        /// <summary>
        /// str9990 to str9995 follow the same "" fallback as the lower numbers. Only the gap after
        /// str410 sets them apart.
        /// </summary>
        public string str9990
        {
            get { return !String.IsNullOrEmpty(_str9990) ? _str9990 : ""; }
            set { _str9990 = value; }
        }

        public string str9991
        {
            get { return !String.IsNullOrEmpty(_str9991) ? _str9991 : ""; }
            set { _str9991 = value; }
        }

        public string str9992
        {
            get { return !String.IsNullOrEmpty(_str9992) ? _str9992 : ""; }
            set { _str9992 = value; }
        }

        public string str9993
        {
            get { return !String.IsNullOrEmpty(_str9993) ? _str9993 : ""; }
            set { _str9993 = value; }
        }

        public string str9994
        {
            get { return !String.IsNullOrEmpty(_str9994) ? _str9994 : ""; }
            set { _str9994 = value; }
        }

        /// <summary>
        /// Last of the 999x series; an unset value reads "".
        /// </summary>
        public string str9995
        {
            get { return !String.IsNullOrEmpty(_str9995) ? _str9995 : ""; }
            set { _str9995 = value; }
        }

        /// <summary>
        /// The Name properties use the "" fallback as well. This differs from MsInput's str120Name,
        /// which can return null.
        /// </summary>
        public string str50Name
        {
            get { return !String.IsNullOrEmpty(_str50Name) ? _str50Name : ""; }
            set { _str50Name = value; }
        }

        public string str60Name
        {
            get { return !String.IsNullOrEmpty(_str60Name) ? _str60Name : ""; }
            set { _str60Name = value; }
        }


        public string str90Name
        {
            get { return !String.IsNullOrEmpty(_str90Name) ? _str90Name : ""; }
            set { _str90Name = value; }
        }

        /// <summary>
        /// Last property of the class. Like every string property here, it returns the stored value
        /// untouched whenever it is non-empty.
        /// </summary>
        public string str100Name
        {
            get { return !String.IsNullOrEmpty(_str100Name) ? _str100Name : ""; }
            set { _str100Name = value; }
        }
    }
}
