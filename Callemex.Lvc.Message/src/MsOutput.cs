/*
 * Holds one output record's header fields together with its detail rows, which are kept as
 * MsOutputRel items in msOutputRelList. Scalar values are strings stored as set, and almost every
 * getter turns null or empty into "", so callers get a non-null string. strFlag and the detail
 * list are the exceptions: both return exactly what was last assigned, so they can yield null.
 * Several numbered strN properties pair with strNName properties holding display names, and the
 * class never keeps a code and its name in step.
 */
using System.Collections.Generic;
using Callemex.Message;

namespace Callemex.Lvc.Message
{
    /// <summary>
	/// MsOutput:实体类
	/// (属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class MsOutput : MsLvcBase
	{
        /// <summary>
        /// All scalar backing fields start null. Because the getters supply the "" default, direct
        /// field reads inside the class can see null while property reads cannot.
        /// </summary>
        private string _outputRecId;
        private string _outputDeptId;
        private string _outputDeptName;
        private string _outputUserId;
        private string _outputUserName;
        private string _outputDt;
        private string _outputMemo;
        private string _outputCode;
        /// <summary>
        /// The numbered str fields have no meaning beyond their property summaries, and str140
        /// through str370 and str9990 through str9995 have none.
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
        private string _str340;
        private string _str350;
        private string _str360;
        private string _str370;
        private string _str9990;
        private string _str9991;
        private string _str9992;
        private string _str9993;
        private string _str9994;
        private string _str9995;
        /// <summary>
        /// The Name fields are independent strings. Setting str60 to a code leaves str60Name as it
        /// was, so a reader sees "" for the name until it is set as well.
        /// </summary>
        private string _str20Name;
        private string _str30Name;
        private string _str60Name;
        private string _str70Name;
        private string _str80Name;
        private string _str90Name;
        private string _str120Name;
        private string _outputJBUserName;
        private string _outputJBDeptName;
        private string _outputAddress;
        /// <summary>
        /// _strFlag is the only scalar field whose property passes null and empty through
        /// unchanged.
        /// </summary>
        private string _strFlag;
        /// <summary>
        /// The detail list is created together with the object, so a new instance has an empty list
        /// and rows can be added at once.
        /// </summary>
        private List<MsOutputRel> _msOutputRelList = new List<MsOutputRel>();


        /// <summary>
        /// The constructor does nothing, so the list initialiser is the only state set on creation.
        /// </summary>
        public MsOutput()
		{}
        #region Model
        /// <summary>
        /// 不需要传参数-本地信息
        /// </summary>
        public string outputRecId
        {
            set { _outputRecId = value; }
            // A null or empty id reads as "". Unlike MsInputRel.inputRecId, which falls back to
            // "0", there is no numeric default here.
            get { return !string.IsNullOrEmpty(_outputRecId) ? _outputRecId : ""; }
        }

        /// <summary>
        /// 经办人ID
        /// </summary>
        public string outputUserId
        {
            set { _outputUserId = value; }
            get { return !string.IsNullOrEmpty(_outputUserId) ? _outputUserId : ""; }
        }

        /// <summary>
        /// 经办人姓名
        /// </summary>
        public string outputUserName
        {
            set { _outputUserName = value; }
            get { return !string.IsNullOrEmpty(_outputUserName) ? _outputUserName : ""; }
        }

        /// <summary>
        /// 部门ID
        /// </summary>
        public string outputDeptId
        {
            set { _outputDeptId = value; }
            get { return !string.IsNullOrEmpty(_outputDeptId) ? _outputDeptId : ""; }
        }

        /// <summary>
        /// 部门名称
        /// </summary>
        public string outputDeptName
        {
            set { _outputDeptName = value; }
            get { return !string.IsNullOrEmpty(_outputDeptName) ? _outputDeptName : ""; }
        }

        /// <summary>
        /// 领用时间
        /// </summary>
        public string outputDt
        {
            set { _outputDt = value; }
            // The time is kept as text with no format or range check. An unset time reads as "",
            // and any other string is returned verbatim.
            get { return !string.IsNullOrEmpty(_outputDt) ? _outputDt : ""; }
        }

        /// <summary>
        /// 领用说明
        /// </summary>
        public string outputMemo
        {
            set { _outputMemo = value; }
            get { return !string.IsNullOrEmpty(_outputMemo) ? _outputMemo : ""; }
        }

        /// <summary>
        /// 领用单号
        /// </summary>
        public string outputCode
        {
            set { _outputCode = value; }
            // An unset code reads as "", so a caller cannot tell a record with no code yet from
            // one explicitly given an empty code.
            get { return !string.IsNullOrEmpty(_outputCode) ? _outputCode : ""; }
        }

        /// <summary>
        /// 不需要进数据库操作-显示状态
        /// </summary>
        public string strFlag
        {
            set { _strFlag = value; }
            // Unlike the other scalar getters, this one applies no fallback, because the
            // conditional yields _strFlag in both branches. An unset flag reads as null and an
            // explicit "" reads as "", so callers must check for null before calling string
            // methods on it.
            get { return _strFlag != null ? _strFlag : null; }
        }
        /// <summary>
        /// 物品管理经办人Id
        /// </summary>
        public string str10
        {
            set { _str10 = value; }
            // From here the "" fallback resumes, so str10 never returns null.
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
        }
        /// <summary>
        /// 物品管理部门Id
        /// </summary>
        public string str20
        {
            set { _str20 = value; }
            get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
        }
        /// <summary>
        /// 物品管理部门名称
        /// </summary>
        public string str30
        {
            set { _str30 = value; }
            get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
        }
        /// <summary>
        /// 入库单编号
        /// </summary>
        public string str40
        {
            set { _str40 = value; }
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
        }
        /// <summary>
        /// 仓库区域编码
        /// </summary>
        public string str50
        {
            // The area code is stored as given, with no lookup or validation.
            set { _str50 = value; }
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
        }
        /// <summary>
        /// 领用单类型
        /// </summary>
        public string str60
        {
            set { _str60 = value; }
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
        }
        
        /// <summary>
        /// 暂存库区编码
        /// </summary>
        public string str70
        {
            set { _str70 = value; }
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
        }
        /// <summary>
        /// 暂存库区名称
        /// </summary>
        public string str80
        {
            set { _str80 = value; }
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
        }
        /// <summary>
        /// 正常库区编码
        /// </summary>
        public string str90
        {
            // str90 and str100 hold separate area codes, and nothing in the class stops both from
            // holding the same value.
            set { _str90 = value; }
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
        }
        /// <summary>
        /// 异常库区编码
        /// </summary>
        public string str100
        {
            set { _str100 = value; }
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
        }
        /// <summary>
        /// 领用来自来自：1，使用部门，2资产管理部门领用
        /// </summary>
        public string str110
        {
            set { _str110 = value; }
            // The 1 and 2 values in the summary are not enforced. Any string is stored, and an
            // unset source reads as "", which matches neither.
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
        }
        /// <summary>
        /// 发料类型编码
        /// </summary>
        public string str120
        {
            set { _str120 = value; }
            // str120 and str120Name are described as a code and name pair, but each is set
            // independently and neither is filled from the other.
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
        }
        /// <summary>
        /// 发料类型名称
        /// </summary>
        public string str120Name
        {
            set { _str120Name = value; }
            get { return !string.IsNullOrEmpty(_str120Name) ? _str120Name : ""; }
        }
        /// <summary>
        /// 机构码
        /// </summary>
        public string str130
        {
            set { _str130 = value; }
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
        }
        /// <summary>
        /// str140 through str370 have no summary and follow the same pattern: stored raw, and read
        /// as "" when null or empty.
        /// </summary>
        public string str140
        {
            set { _str140 = value; }
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
        }
        public string str150
        {
            set { _str150 = value; }
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
        }
        public string str160
        {
            set { _str160 = value; }
            get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; }
        }
        public string str170
        {
            set { _str170 = value; }
            get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; }
        }
        public string str180
        {
            set { _str180 = value; }
            get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; }
        }
        public string str190
        {
            set { _str190 = value; }
            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
        }
        public string str200
        {
            set { _str200 = value; }
            get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }
        }
        public string str210
        {
            set { _str210 = value; }
            get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }
        }
        public string str220
        {
            set { _str220 = value; }
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
        }
        public string str230
        {
            set { _str230 = value; }
            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
        }
        public string str240
        {
            set { _str240 = value; }
            get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; }
        }
        public string str250
        {
            set { _str250 = value; }
            get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; }
        }
        public string str260
        {
            set { _str260 = value; }
            get { return !string.IsNullOrEmpty(_str260) ? _str260 : ""; }
        }
        public string str270
        {
            set { _str270 = value; }
            get { return !string.IsNullOrEmpty(_str270) ? _str270 : ""; }
        }
        public string str280
        {
            set { _str280 = value; }
            get { return !string.IsNullOrEmpty(_str280) ? _str280 : ""; }
        }
        public string str290
        {
            set { _str290 = value; }
            get { return !string.IsNullOrEmpty(_str290) ? _str290 : ""; }
        }
        public string str300
        {
            set { _str300 = value; }
            get { return !string.IsNullOrEmpty(_str300) ? _str300 : ""; }
        }
        public string str310
        {
            set { _str310 = value; }
            get { return !string.IsNullOrEmpty(_str310) ? _str310 : ""; }
        }
        public string str320
        {
            set { _str320 = value; }
            get { return !string.IsNullOrEmpty(_str320) ? _str320 : ""; }
        }
        public string str330
        {
            set { _str330 = value; }
            get { return !string.IsNullOrEmpty(_str330) ? _str330 : ""; }
        }
        public string str340
        {
            set { _str340 = value; }
            get { return !string.IsNullOrEmpty(_str340) ? _str340 : ""; }
        }
        public string str350
        {
            set { _str350 = value; }
            get { return !string.IsNullOrEmpty(_str350) ? _str350 : ""; }
        }
        public string str360
        {
            set { _str360 = value; }
            get { return !string.IsNullOrEmpty(_str360) ? _str360 : ""; }
        }
        public string str370
        {
            set { _str370 = value; }
            get { return !string.IsNullOrEmpty(_str370) ? _str370 : ""; }
        }
        /// <summary>
        /// str9990 to str9995 behave like the numbered fields, and nothing links them to each
        /// other.
        /// </summary>
        public string str9990
        {
            set { _str9990 = value; }
            get { return !string.IsNullOrEmpty(_str9990) ? _str9990 : ""; }
        }
        public string str9991
        {
            set { _str9991 = value; }
            get { return !string.IsNullOrEmpty(_str9991) ? _str9991 : ""; }
        }
        public string str9992
        {
            set { _str9992 = value; }
            get { return !string.IsNullOrEmpty(_str9992) ? _str9992 : ""; }
        }
        public string str9993
        {
            set { _str9993 = value; }
            get { return !string.IsNullOrEmpty(_str9993) ? _str9993 : ""; }
        }
        public string str9994
        {
            set { _str9994 = value; }
            get { return !string.IsNullOrEmpty(_str9994) ? _str9994 : ""; }
        }
        public string str9995
        {
            set { _str9995 = value; }
            get { return !string.IsNullOrEmpty(_str9995) ? _str9995 : ""; }
        }
        /// <summary>
        /// 物品管理部门名称
        /// </summary>
        public string str20Name
        {
            // str20Name is stored independently of str20 and of str30Name. An unset value reads as
            // "" no matter what the related properties hold.
            set { _str20Name = value; }
            get { return !string.IsNullOrEmpty(_str20Name) ? _str20Name : ""; }
        }
        /// <summary>
        /// 物品管理部门名称
        /// </summary>
        public string str30Name
        {
            set { _str30Name = value; }
            get { return !string.IsNullOrEmpty(_str30Name) ? _str30Name : ""; }
        }
        /// <summary>
        /// 领用类型名称
        /// </summary>
        public string str60Name
        {
            // The type name is not looked up from str60. It reads as "" until a caller assigns it.
            set { _str60Name = value; }
            get { return !string.IsNullOrEmpty(_str60Name) ? _str60Name : ""; }
        }
        /// <summary>
        /// 暂存区名称
        /// </summary>
        public string str70Name
        {
            set { _str70Name = value; }
            get { return !string.IsNullOrEmpty(_str70Name) ? _str70Name : ""; }
        }
        /// <summary>
        /// 库房区域名称
        /// </summary>
        public string str80Name
        {
            set { _str80Name = value; }
            get { return !string.IsNullOrEmpty(_str80Name) ? _str80Name : ""; }
        }
        /// <summary>
        /// 发料类型名称
        /// </summary>
        public string str90Name
        {
            // str90Name matches str90 by name only, with no connection in code, and str120Name is
            // a separate property with its own field.
            set { _str90Name = value; }
            get { return !string.IsNullOrEmpty(_str90Name) ? _str90Name : ""; }
        }
        
        /// <summary>
        /// 经办处室经办人姓名
        /// </summary>
        public string outputJBUserName
        {
            set { _outputJBUserName = value; }
            get { return !string.IsNullOrEmpty(_outputJBUserName) ? _outputJBUserName : ""; }
        }

        /// <summary>
        /// 经办部门名称
        /// </summary>
        public string outputJBDeptName
        {
            set { _outputJBDeptName = value; }
            get { return !string.IsNullOrEmpty(_outputJBDeptName) ? _outputJBDeptName : ""; }
        }

        /// <summary>
        /// 不需要进数据库操作-领用地点
        /// </summary>
        public string outputAddress
        {
            set { _outputAddress = value; }
            // The address is held like any other property, and an unset one reads as "".
            get { return !string.IsNullOrEmpty(_outputAddress) ? _outputAddress : ""; }
        }
        public List<MsOutputRel> msOutputRelList
        {
            // Assigning stores the caller's list reference, not a copy, so rows added to that list
            // afterwards appear here. Assigning null replaces the initial empty list.
            set { _msOutputRelList = value; }
            // The conditional returns the field in both branches, so this getter yields null after
            // a null assignment, and callers iterating it must allow for that.
            get { return _msOutputRelList != null ? _msOutputRelList : null; }
        }
        #endregion Model
    }
}
