/*
 * Serializable holder of string values. Each property getter returns "" whenever its backing field
 * is null or empty, so readers never get null. Setters store the value unchanged. Several values
 * have a companion *Name property that is stored and defaulted independently.
 */
using System;

using Callemex.Utils;

namespace Callemex.Asm
{
    /// <summary>
    /// RFID 数据类
    /// </summary>
    [Serializable]
    public class MsRFID
    {
        #region 字段

        /// <summary>
        /// These fields are what serialization writes, so a value that was never set travels as
        /// null. The "" default applies only when a value is read through a property.
        /// </summary>
        private string _str10;
        private string _str20;
        private string _str30;
        private string _str30Name;
        private string _str40;
        private string _str40Name;
        private string _str50;
        private string _str60;
        private string _str60Name;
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

        #endregion


        #region 属性

        /// <summary>
        /// The getter maps both null and "" to "", so code reading str10 after construction or
        /// deserialization needs no null check.
        /// </summary>
        public string str10
        {
            // IsNullOrEmpty treats whitespace as content, so a value of " " is returned as it is
            // rather than replaced by "".
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
            // No trimming or validation is done here. Assigning null clears the field, and the
            // getter then reports "".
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

        /// <summary>
        /// str30Name has its own field. Setting str30 does not change it, and each falls back to ""
        /// on its own.
        /// </summary>
        public string str30Name
        {
            get { return !string.IsNullOrEmpty(_str30Name) ? _str30Name : ""; }
            set { _str30Name = value; }
        }


        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }

        /// <summary>
        /// str40Name follows the same rule as str30Name: it is stored separately from str40 and
        /// read with the same fallback.
        /// </summary>
        public string str40Name
        {
            get { return !string.IsNullOrEmpty(_str40Name) ? _str40Name : ""; }
            set { _str40Name = value; }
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

        /// <summary>
        /// str60Name works like the other *Name properties. Nothing links it to the value of str60.
        /// </summary>
        public string str60Name
        {
            get { return !string.IsNullOrEmpty(_str60Name) ? _str60Name : ""; }
            set { _str60Name = value; }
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

        /// <summary>
        /// str190 is the last property and follows the same rule: stored as assigned, read back as
        /// "" when null or empty.
        /// </summary>
        public string str190
        {
            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }

        #endregion
    }
}
