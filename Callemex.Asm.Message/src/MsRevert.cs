/*
 * Holds string values and one MsRentRel reference, and extends MsAssetBase. Every string property
 * wraps a private field. Setters store the value as given, and getters return an empty string when
 * the field is null or empty, so string reads never yield null. msRentRel has no such fallback and
 * stays null until set. Pairs such as int130 and int130Name, or category180 and categoryName180,
 * are assigned independently.
 */
using Callemex.Message;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// No field has an initializer, so a new instance starts with every backing field null.
    /// </summary>
    public class MsRevert:MsAssetBase
    {
        private string _retRecId;
        private string _retUserId;
        private string _retUserName;
        private string _retDt;
        private string _retMemo;
        private string _retDeptId;
        private string _retDeptName;
        private string _retRecCode;
        private string _retState;
        private string _retStateName;
        /// <summary>
        /// _assetIds is one string. Nothing here splits, counts or validates its content.
        /// </summary>
        private string _assetIds;
        private string _currWfmId;
        private string _string80;
        private string _string90;
        private string _string100;
        private string _string110;
        private string _string120;
        private string _int130;
        private string _int130Name;
        private string _int140;
        private string _int140Name;
        private string _int150;
        private string _int160;
        private string _int170;
        private string _category180;
        private string _category190;
        private string _categoryName180;
        private string _categoryName190;
        private string _modifyUserId;
        private string _modifyUserName;
        private string _modifyDate;
        private string _isCheck;
        private string _str220;
        private string _str230;
        private string _str240;
        private string _str250;
        private string _str260;
        /// <summary>
        /// _msRentRel holds a reference with no default value.
        /// </summary>
        private MsRentRel _msRentRel;

        /// <summary>
        /// 归还主键
        /// </summary>
        public string retRecId
        {
            // An unset key reads as "". A test for a missing key should compare with "" or use
            // string.IsNullOrEmpty rather than check for null.
            get { return !string.IsNullOrEmpty(_retRecId) ? _retRecId : ""; }
            set { _retRecId = value; }
        }
        /// <summary>
        /// 申请人
        /// </summary>
        public string retUserId
        {
            get { return !string.IsNullOrEmpty(_retUserId) ? _retUserId : ""; }
            set { _retUserId = value; }
        }
        /// <summary>
        /// 申请人名称
        /// </summary>
        public string retUserName
        {
            get { return !string.IsNullOrEmpty(_retUserName) ? _retUserName : ""; }
            set { _retUserName = value; }
        }
        
        /// <summary>
        /// 归还部门id
        /// </summary>
        public string retDeptId
        {
            get { return !string.IsNullOrEmpty(_retDeptId) ? _retDeptId : ""; }
            set { _retDeptId = value; }
        }
        /// <summary>
        /// 归还部门名称
        /// </summary>
        public string retDeptName
        {
            get { return !string.IsNullOrEmpty(_retDeptName) ? _retDeptName : ""; }
            set { _retDeptName = value; }
        }
        /// <summary>
        /// 归还时间
        /// </summary>
        public string retDt
        {
            // retDt is text, and no date format is enforced.
            get { return !string.IsNullOrEmpty(_retDt) ? _retDt : ""; }
            set { _retDt = value; }
        }
        /// <summary>
        /// 归还状态code
        /// </summary>
        public string retState
        {
            // retState and retStateName are stored separately. Changing the code does not update
            // the name, so both must be set together.
            get { return !string.IsNullOrEmpty(_retState) ? _retState : ""; }
            set { _retState = value; }
        }
        /// <summary>
        /// 归还状态名称
        /// </summary>
        public string retStateName
        {
            get { return !string.IsNullOrEmpty(_retStateName) ? _retStateName : ""; }
            set { _retStateName = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string retMemo
        {
            get { return !string.IsNullOrEmpty(_retMemo) ? _retMemo : ""; }
            set { _retMemo = value; }
        }        
        public string retRecCode
        {
            get { return !string.IsNullOrEmpty(_retRecCode) ? _retRecCode : ""; }
            set { _retRecCode = value; }
        }
		
		/// <summary>
		/// assetIds returns the stored text unchanged when it is non-empty; the class never parses
		/// it.
		/// </summary>
		public string assetIds
        {
            get { return !string.IsNullOrEmpty(_assetIds) ? _assetIds : ""; }
            set { _assetIds = value; }
        }
		/// <summary>
		/// 当前流程，为一个字符串
		/// </summary>
		public string currWfmId
        {
            get { return !string.IsNullOrEmpty(_currWfmId) ? _currWfmId : ""; }
            set { _currWfmId = value; }
        }
		public string string80
        {
            get { return !string.IsNullOrEmpty(_string80) ? _string80 : ""; }
            set { _string80 = value; }
        }
		public string string90
        {
            get { return !string.IsNullOrEmpty(_string90) ? _string90 : ""; }
            set { _string90 = value; }
        }
		public string string100
        {
            get { return !string.IsNullOrEmpty(_string100) ? _string100 : ""; }
            set { _string100 = value; }
        }
		/// <summary>
		/// 归还流程编码
		/// </summary>
		public string string110
        {
            get { return !string.IsNullOrEmpty(_string110) ? _string110 : ""; }
            set { _string110 = value; }
        }
		/// <summary>
		/// 归还日期
		/// </summary>
		public string string120
        {
            get { return !string.IsNullOrEmpty(_string120) ? _string120 : ""; }
            set { _string120 = value; }
        }
		/// <summary>
		/// 归还编码
		/// </summary>
		public string int130
        {
            // int130 is a string despite its name. It reads as "" rather than 0 when unset and
            // accepts non-numeric text.
            get { return !string.IsNullOrEmpty(_int130) ? _int130 : ""; }
            set { _int130 = value; }
        }
        /// <summary>
        /// 归还编码
        /// </summary>
        public string int130Name
        {
            // int130Name shares its summary with int130 but is a separate value that must be set
            // on its own.
            get { return !string.IsNullOrEmpty(_int130Name) ? _int130Name : ""; }
            set { _int130Name = value; }
        }
		/// <summary>
		/// 归还人
		/// </summary>
		public string int140
        {
            get { return !string.IsNullOrEmpty(_int140) ? _int140 : ""; }
            set { _int140 = value; }
        }
        /// <summary>
        /// 归还人
        /// </summary>
        public string int140Name
        {
            // int140Name is likewise independent of int140; neither property reads the other's
            // field.
            get { return !string.IsNullOrEmpty(_int140Name) ? _int140Name : ""; }
            set { _int140Name = value; }
        }
		/// <summary>
		/// 归还人部门
		/// </summary>
		public string int150
        {
            get { return !string.IsNullOrEmpty(_int150) ? _int150 : ""; }
            set { _int150 = value; }
        }
		/// <summary>
		/// 收取人
		/// </summary>
		public string int160
        {
            get { return !string.IsNullOrEmpty(_int160) ? _int160 : ""; }
            set { _int160 = value; }
        }
		/// <summary>
		/// 收取人部门
		/// </summary>
		public string int170
        {
            get { return !string.IsNullOrEmpty(_int170) ? _int170 : ""; }
            set { _int170 = value; }
        }
		/// <summary>
		/// 收取地点id
		/// </summary>
		public string category180
        {
            // category180 and categoryName180 are not linked. Setting the id leaves the name
            // unchanged.
            get { return !string.IsNullOrEmpty(_category180) ? _category180 : ""; }
            set { _category180 = value; }
        }
        /// <summary>
        /// 收取地点name
        /// </summary>
        public string categoryName180
        {
            get { return !string.IsNullOrEmpty(_categoryName180) ? _categoryName180 : ""; }
            set { _categoryName180 = value; }
        }
		/// <summary>
		/// 最终归还地点id
		/// </summary>
		public string category190
        {
            // category190 and categoryName190 work the same way as the 180 pair and must each be
            // assigned.
            get { return !string.IsNullOrEmpty(_category190) ? _category190 : ""; }
            set { _category190 = value; }
        }
        /// <summary>
        /// 最终归还地点name
        /// </summary>
        public string categoryName190
        {
            get { return !string.IsNullOrEmpty(_categoryName190) ? _categoryName190 : ""; }
            set { _categoryName190 = value; }
        }

        public MsRentRel msRentRel
        {
            // The getter returns the stored reference, which is null until assigned. No object is
            // created on read.
            get { return _msRentRel; }
            set { _msRentRel = value; }
        }
        /// <summary>
        /// 修改人
        /// </summary>
        public string modifyUserId
        {
            get { return !string.IsNullOrEmpty(_modifyUserId) ? _modifyUserId : ""; }
            set { _modifyUserId = value; }
        }
        /// <summary>
        /// 修改人名称
        /// </summary>
        public string modifyUserName
        {
            get { return !string.IsNullOrEmpty(_modifyUserName) ? _modifyUserName : ""; }
            set { _modifyUserName = value; }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        public string modifyDate
        {
            get { return !string.IsNullOrEmpty(_modifyDate) ? _modifyDate : ""; }
            set { _modifyDate = value; }
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public string isCheck
        {
            // On a fresh instance isCheck reads as "", so comparing it with any non-empty value
            // fails until a caller sets it.
            get { return !string.IsNullOrEmpty(_isCheck) ? _isCheck : ""; }
            set { _isCheck = value; }
        }
        /// <summary>
        /// 流程id
        /// </summary>
        public string str220
        {
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }
    /// <summary>
    /// str230 through str260 keep the same fallback. Whitespace-only values are not treated as
    /// empty and come back unchanged.
    /// </summary>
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



    }
}
