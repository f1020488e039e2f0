/*
 * Holds one input record as flat string properties on top of MsLvcBase, plus a list of MsInputRel
 * entries. Each setter stores its value exactly as assigned, and the getter decides what a reader
 * sees. Most getters turn null or empty into "". inputFlag, str120Name and msInputRelList return
 * whatever is stored, null included. No property checks, parses or converts its value, so ids,
 * dates and codes all travel as text. Any property can be set or read at any time, in any order,
 * and a getter never writes back to its field.
 */
using System;
using System.Collections.Generic;

namespace Callemex.Lvc.Message
{
    /// <summary>
    /// No constructor is declared, so a new instance starts with every string field null and the
    /// relation list empty. Each property reads its fallback until it is assigned.
    /// </summary>
    public class MsInput : MsLvcBase
    {
        /// <summary>
        /// Backing fields for the header values. They start null, and in this class only the
        /// matching property setters change them.
        /// </summary>
        private string _inputFlag;
        private string _inputRecId;
        private string _inputDeptId;
        private string _inputDeptName;
        private string _inputUserId;
        private string _inputUserName;
        private string _inputDt;
        private string _inputMemo;
        private string _inputCode;
        private string _inputAddress;
        /// <summary>
        /// These fields are paired by name with str20, str30 and str60 to str90. Nothing in the
        /// class links a name field to its numbered field, so each one has to be set on its own.
        /// </summary>
        private string _str20Name;
        private string _str30Name;
        private string _str60Name;
        private string _str70Name;
        private string _str80Name;
        private string _str90Name;

        /// <summary>
        /// This getter applies no fallback. The conditional returns _inputFlag when it is non-null
        /// and null otherwise, so an unset flag reads as null, and "" comes back only if "" was
        /// assigned. Code that compares or concatenates this value must handle null.
        /// </summary>
        public string inputFlag
        {
            get
            {
                return _inputFlag != null ? _inputFlag : null;
            }
            set { _inputFlag = value; }
        }

        /// <summary>
        /// Reads back "" when the field is null or empty, so an unset name and one cleared with ""
        /// look the same. A value of " " is not empty under String.IsNullOrEmpty and is returned
        /// unchanged.
        /// </summary>
        public string str20Name
        {
            get { return !String.IsNullOrEmpty(_str20Name) ? _str20Name : ""; }
            set { _str20Name = value; }
        }

        public string str30Name
        {
            get { return !String.IsNullOrEmpty(_str30Name) ? _str30Name : ""; }
            set { _str30Name = value; }
        }

        public string str60Name
        {
            get { return !String.IsNullOrEmpty(_str60Name) ? _str60Name : ""; }
            set { _str60Name = value; }
        }

        public string str70Name
        {
            get { return !String.IsNullOrEmpty(_str70Name) ? _str70Name : ""; }
            set { _str70Name = value; }
        }

        public string str80Name
        {
            get { return !String.IsNullOrEmpty(_str80Name) ? _str80Name : ""; }
            set { _str80Name = value; }
        }

        public string str90Name
        {
            get { return !String.IsNullOrEmpty(_str90Name) ? _str90Name : ""; }
            set { _str90Name = value; }
        }

        /// <summary>
        /// Returns "" until a non-empty id is assigned. The fallback is substituted on each read
        /// rather than stored, so assigning null later makes the property read "" again.
        /// </summary>
        public string inputRecId
        {
            get { return !String.IsNullOrEmpty(_inputRecId) ? _inputRecId : ""; }
            set { _inputRecId = value; }
        }

        public string inputUserId
        {
            get { return !String.IsNullOrEmpty(_inputUserId) ? _inputUserId : ""; }
            set { _inputUserId = value; }
        }

        public string inputUserName
        {
            get { return !String.IsNullOrEmpty(_inputUserName) ? _inputUserName : ""; }
            set { _inputUserName = value; }
        }

        /// <summary>
        /// The department id and department name are separate fields. Setting one never fills in or
        /// changes the other.
        /// </summary>
        public string inputDeptId
        {
            get { return !String.IsNullOrEmpty(_inputDeptId) ? _inputDeptId : ""; }
            set { _inputDeptId = value; }
        }

        public string inputDeptName
        {
            get { return !String.IsNullOrEmpty(_inputDeptName) ? _inputDeptName : ""; }
            set { _inputDeptName = value; }
        }

        /// <summary>
        /// Kept as plain text with no parsing or format check. Whatever string is assigned comes
        /// back unchanged, and an unset value reads as "" rather than any default date.
        /// </summary>
        public string inputDt
        {
            get { return !String.IsNullOrEmpty(_inputDt) ? _inputDt : ""; }
            set { _inputDt = value; }
        }

        /// <summary>
        /// The memo passes through untouched apart from the null-or-empty fallback; no trimming or
        /// length limit is applied here.
        /// </summary>
        public string inputMemo
        {
            get { return !String.IsNullOrEmpty(_inputMemo) ? _inputMemo : ""; }
            set { _inputMemo = value; }
        }

        public string inputCode
        {
            get { return !String.IsNullOrEmpty(_inputCode) ? _inputCode : ""; }
            set { _inputCode = value; }
        }

        /// <summary>
        /// Same "" fallback as the other header properties. An address of only spaces is kept as
        /// is, because String.IsNullOrEmpty does not treat whitespace as empty.
        /// </summary>
        public string inputAddress
        {
            get { return !String.IsNullOrEmpty(_inputAddress) ? _inputAddress : ""; }
            set { _inputAddress = value; }
        }

        /// <summary>
        /// Starts as an empty list, so entries can be added to a fresh instance without a null
        /// check. It becomes null only if null is assigned through the setter.
        /// </summary>
        private List<MsInputRel> _msInputRelList = ( new List<MsInputRel>() );

        /// <summary>
        /// Returns the list reference itself, so adding or removing through this getter changes the
        /// object's own list. After null has been assigned, the getter returns null rather than a
        /// new list.
        /// </summary>
        public List<MsInputRel> msInputRelList
        {
            get { return _msInputRelList != null ? _msInputRelList : null; }
            set { _msInputRelList = value; }
        }

        /// <summary>
        /// From here on, each numbered field sits directly above its property. Every property from
        /// str10 through str370 returns "" for a null or empty field.
        /// </summary>
        private string _str10;
        public string str10
        {
            get { return !String.IsNullOrEmpty(_str10) ? _str10 : ""; }
            set { _str10 = value; }
        }

        private string _str20;
        public string str20
        {
            get { return !String.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }

        private string _str30;
        public string str30
        {
            get { return !String.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { _str30 = value; }
        }

        private string _str40;
        public string str40
        {
            get { return !String.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }

        private string _str50;
        public string str50
        {
            get { return !String.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }

        private string _str60;
        public string str60
        {
            get { return !String.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }

        private string _str70;
        public string str70
        {
            get { return !String.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }

        private string _str80;
        public string str80
        {
            get { return !String.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }

        private string _str90;
        public string str90
        {
            get { return !String.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }

        /// <summary>
        /// Example: after str100 = null the getter returns "", after str100 = "" it also returns
        /// "", and after str100 = "A" it returns "A".
        /// </summary>
        private string _str100;
        public string str100
        {
            get { return !String.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        private string _str110;
        public string str110
        {
            get { return !String.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        private string _str120;
        public string str120
        {
            get { return !String.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }

        /// <summary>
        /// The only Name field placed among the numbered series.
        /// </summary>
        private string _str120Name;
        public string str120Name
        {
            // This getter has no empty-string fallback. A new instance reads str120 as "" but
            // str120Name as null.
            get { return _str120Name != null ? _str120Name : null; }
            set { _str120Name = value; }
        }

        private string _str130;
        public string str130
        {
            get { return !String.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }

        private string _str140;
        public string str140
        {
            get { return !String.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }

        private string _str150;
        public string str150
        {
            get { return !String.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }

        private string _str160;
        public string str160
        {
            get { return !String.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }

        private string _str170;
        public string str170
        {
            get { return !String.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }

        private string _str180;
        public string str180
        {
            get { return !String.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }

        private string _str190;
        public string str190
        {
            get { return !String.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }

        /// <summary>
        /// Like its neighbours, this property stores the reference it is given. Reading it back
        /// returns that same string whenever it is non-empty.
        /// </summary>
        private string _str200;
        public string str200
        {
            get { return !String.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }

        private string _str210;
        public string str210
        {
            get { return !String.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { _str210 = value; }
        }

        private string _str220;
        public string str220
        {
            get { return !String.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }

        private string _str230;
        public string str230
        {
            get { return !String.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { _str230 = value; }
        }

        private string _str240;
        public string str240
        {
            get { return !String.IsNullOrEmpty(_str240) ? _str240 : ""; }
            set { _str240 = value; }
        }

        private string _str250;
        public string str250
        {
            get { return !String.IsNullOrEmpty(_str250) ? _str250 : ""; }
            set { _str250 = value; }
        }

        private string _str260;
        public string str260
        {
            get { return !String.IsNullOrEmpty(_str260) ? _str260 : ""; }
            set { _str260 = value; }
        }

        private string _str270;
        public string str270
        {
            get { return !String.IsNullOrEmpty(_str270) ? _str270 : ""; }
            set { _str270 = value; }
        }

        private string _str280;
        public string str280
        {
            get { return !String.IsNullOrEmpty(_str280) ? _str280 : ""; }
            set { _str280 = value; }
        }

        private string _str290;
        public string str290
        {
            get { return !String.IsNullOrEmpty(_str290) ? _str290 : ""; }
            set { _str290 = value; }
        }

        private string _str300;
        public string str300
        {
            get { return !String.IsNullOrEmpty(_str300) ? _str300 : ""; }
            set { _str300 = value; }
        }

        private string _str310;
        public string str310
        {
            get { return !String.IsNullOrEmpty(_str310) ? _str310 : ""; }
            set { _str310 = value; }
        }

        private string _str320;
        public string str320
        {
            get { return !String.IsNullOrEmpty(_str320) ? _str320 : ""; }
            set { _str320 = value; }
        }

        private string _str330;
        public string str330
        {
            get { return !String.IsNullOrEmpty(_str330) ? _str330 : ""; }
            set { _str330 = value; }
        }

        private string _str340;
        public string str340
        {
            get { return !String.IsNullOrEmpty(_str340) ? _str340 : ""; }
            set { _str340 = value; }
        }

        private string _str350;
        public string str350
        {
            get { return !String.IsNullOrEmpty(_str350) ? _str350 : ""; }
            set { _str350 = value; }
        }

        /// <summary>
        /// str360 and str370 close the consecutive series that began at str10. The numbering then
        /// jumps to str9990.
        /// </summary>
        private string _str360;
        public string str360
        {
            get { return !String.IsNullOrEmpty(_str360) ? _str360 : ""; }
            set { _str360 = value; }
        }

        private string _str370;
        public string str370
        {
            get { return !String.IsNullOrEmpty(_str370) ? _str370 : ""; }
            set { _str370 = value; }
        }

        /// <summary>
        /// str9990 to str9995 form a separate series after str370, with the same fallback. For
        /// example, assigning either "" or null to str9993 makes it read "".
        /// </summary>
        private string _str9990;
        public string str9990
        {
            get { return !String.IsNullOrEmpty(_str9990) ? _str9990 : ""; }
            set { _str9990 = value; }
        }

        private string _str9991;
        public string str9991
        {
            get { return !String.IsNullOrEmpty(_str9991) ? _str9991 : ""; }
            set { _str9991 = value; }
        }

        private string _str9992;
        public string str9992
        {
            get { return !String.IsNullOrEmpty(_str9992) ? _str9992 : ""; }
            set { _str9992 = value; }
        }

        private string _str9993;
        public string str9993
        {
            get { return !String.IsNullOrEmpty(_str9993) ? _str9993 : ""; }
            set { _str9993 = value; }
        }

        private string _str9994;
        public string str9994
        {
            get { return !String.IsNullOrEmpty(_str9994) ? _str9994 : ""; }
            set { _str9994 = value; }
        }

        /// <summary>
        /// Last property of the class. Like the rest, it keeps the assigned value without trimming,
        /// so " x " reads back with its spaces.
        /// </summary>
        private string _str9995;
        public string str9995
        {
            get { return !String.IsNullOrEmpty(_str9995) ? _str9995 : ""; }
            set { _str9995 = value; }
        }
    }

    
}
