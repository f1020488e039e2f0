/*
 * Carries a set of custom field values as text, plus a list of MsCustomizeRel entries, on top of
 * MsAssetBase. Each StrNN property wraps a private string and reads back "" when that field is
 * null or empty. Some slots (30, 40, 70, 100, 130, 160, 170, 210, 230) have a companion StrNNName
 * property. The class only stores values: it does not pair a slot with its name, validate content
 * or fill the list, so callers must set every related property themselves.
 */
using System.Collections.Generic;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// 自定义字段表
    /// </summary>
    public class MsCustomize : MsAssetBase
    {
        /// <summary>
        /// Backing fields stay null until set. Only the properties below hide that, by substituting
        /// an empty string.
        /// </summary>
        private string _str10;

        private string _str20;

        private string _str30;

        private string _str30Name;

        private string _str40;

        private string _str40Name;

        private string _str50;

        private string _str60;

        private string _str70;

        private string _str70Name;

        private string _str80;

        private string _str90;

        private string _str100;

        private string _str100Name;

        private string _str110;

        private string _str120;

        private string _str130;

        private string _str130Name;

        private string _str140;

        private string _str150;

        private string _str160;

        private string _str160Name;

        private string _str170;

        private string _str170Name;

        private string _str180;

        private string _str190;

        private string _str200;

        private string _str210;

        private string _str210Name;

        private string _str220;

        private string _str230;

        private string _str230Name;

        private string _str240;

        private string _str250;

        private string _str260;

        private string _str270;

        private string _str280;

        private string _str290;

        private string _str300;

        private string _str310;

        /// <summary>
        /// The list is null until assigned; there is no empty-list default.
        /// </summary>
        private List<MsCustomizeRel> _customizeRel;


        /// <summary>
        /// Property names start with a capital S here, while MsLandUse uses lower-case str names
        /// for its slots, so code that looks up properties by exact name must use this casing.
        /// </summary>
        public string Str10
        {
            // string.IsNullOrEmpty does not trim, so a value made of spaces is returned unchanged,
            // while null and "" both read back as "". For example, setting Str10 to null and
            // reading it gives "", not null.
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
            set { _str10 = value; }
        }

        public string Str20
        {
            get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }

        public string Str30
        {
            get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { _str30 = value; }
        }

        /// <summary>
        /// Str30Name is independent of Str30: setting either one never updates the other.
        /// </summary>
        public string Str30Name
        {
            get { return !string.IsNullOrEmpty(_str30Name) ? _str30Name : ""; }
            set { _str30Name = value; }
        }


        public string Str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }

        public string Str40Name
        {
            get { return !string.IsNullOrEmpty(_str40Name) ? _str40Name : ""; }
            set { _str40Name = value; }
        }

        public string Str50
        {
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }

        public string Str60
        {
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }

        public string Str70
        {
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }

        public string Str70Name
        {
            get { return !string.IsNullOrEmpty(_str70Name) ? _str70Name : ""; }
            set { _str70Name = value; }
        }

        public string Str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }

        public string Str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }

        public string Str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        /// <summary>
        /// Str100Name works the same way. An empty Name slot does not mean its value slot is empty,
        /// since each is read on its own.
        /// </summary>
        public string Str100Name
        {
            get { return !string.IsNullOrEmpty(_str100Name) ? _str100Name : ""; }
            set { _str100Name = value; }
        }

        public string Str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        public string Str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }

        public string Str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }

        public string Str130Name
        {
            get { return !string.IsNullOrEmpty(_str130Name) ? _str130Name : ""; }
            set { _str130Name = value; }
        }

        public string Str140
        {
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }

        public string Str150
        {
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }

        public string Str160
        {
            get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }

        public string Str160Name
        {
            get { return !string.IsNullOrEmpty(_str160Name) ? _str160Name : ""; }
            set { _str160Name = value; }
        }

        public string Str170
        {
            get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }

        public string Str170Name
        {
            get { return !string.IsNullOrEmpty(_str170Name) ? _str170Name : ""; }
            set { _str170Name = value; }
        }

        public string Str180
        {
            get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }

        public string Str190
        {
            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }

        /// <summary>
        /// Str200 and its neighbours follow the same read-back rule. No slot carries a type, so
        /// numeric or date content is kept as plain text.
        /// </summary>
        public string Str200
        {
            get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }

        public string Str210
        {
            get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { _str210 = value; }
        }

        public string Str210Name
        {
            get { return !string.IsNullOrEmpty(_str210Name) ? _str210Name : ""; }
            set { _str210Name = value; }
        }

        /// <summary>
        /// From Str220 on, only Str230 has a Name companion; Str240 through Str310 are bare values.
        /// </summary>
        public string Str220
        {
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }

        public string Str230
        {
            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { _str230 = value; }
        }

        public string Str230Name
        {
            get { return !string.IsNullOrEmpty(_str230Name) ? _str230Name : ""; }
            set { _str230Name = value; }
        }

        public string Str240
        {
            get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; }
            set { _str240 = value; }
        }

        public string Str250
        {
            get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; }
            set { _str250 = value; }
        }

        public string Str260
        {
            get { return !string.IsNullOrEmpty(_str260) ? _str260 : ""; }
            set { _str260 = value; }
        }

        public string Str270
        {
            get { return !string.IsNullOrEmpty(_str270) ? _str270 : ""; }
            set { _str270 = value; }
        }

        public string Str280
        {
            get { return !string.IsNullOrEmpty(_str280) ? _str280 : ""; }
            set { _str280 = value; }
        }

        public string Str290
        {
            get { return !string.IsNullOrEmpty(_str290) ? _str290 : ""; }
            set { _str290 = value; }
        }

        public string Str300
        {
            get { return !string.IsNullOrEmpty(_str300) ? _str300 : ""; }
            set { _str300 = value; }
        }

        /// <summary>
        /// Str310 is the last text slot. Adding a slot means adding both a backing field and a
        /// property, because nothing is generated or indexed by number.
        /// </summary>
        public string Str310
        {
            get { return !string.IsNullOrEmpty(_str310) ? _str310 : ""; }
            set { _str310 = value; }
        }

        /// <summary>
        /// Unlike the string properties, CustomizeRel has no fallback: the getter returns null if
        /// nothing was assigned, so callers must check before iterating. The getter hands back the
        /// same List instance that was set, so adding to or removing from it changes what this
        /// object holds.
        /// </summary>
        public List<MsCustomizeRel> CustomizeRel
        {
            get { return _customizeRel; }
            set { _customizeRel = value; }
        }

    }

}
