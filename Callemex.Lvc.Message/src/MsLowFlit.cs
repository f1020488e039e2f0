/*
 * Holds one record's header fields together with its detail rows, which are kept as MsLowFlitRel
 * items in msLowFlitRelList. All scalar values are strings stored exactly as set, and each getter
 * turns null or empty into "", so those properties never return null. The list property is the
 * exception: it starts as an empty list but returns whatever was last assigned, including null.
 * Nothing in the class reads one property from another, so no call order is needed.
 */
using System.Collections.Generic;
using Callemex.Message;

namespace Callemex.Lvc.Message
{
    /// <summary>
	/// MsLowFlit:实体类
	/// (属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class MsLowFlit:MsLvcBase
	{
        /// <summary>
        /// Backing fields stay null until set. The constructor assigns none of the scalar fields,
        /// so every scalar getter on a new instance returns "".
        /// </summary>
        private string _lowflitRecId;
        private string _lowuserId;
        private string _lowflitDeptId;
        private string _lowflitDeptName;
        private string _receiveUserId;
        private string _receiveUserName;
        /// <summary>
        /// The receiving department id and name are stored in separate fields, and setting one
        /// leaves the other as it was.
        /// </summary>
        private string _receiveDeptId;
        private string _receiveDepName;
        private string _flitDt;
        private string _flitShow;
        private string _currWfmId;
        private string _flitCord;
        private string _flitStauetCord;
        private string _flitStauetName;
        private string _string110;
        private string _string120;
        private string _string130;
        private string _string140;
        private string _string150;
        /// <summary>
        /// The int-named fields are still strings, and their getters fall back to "" rather than
        /// "0". An unset int160 therefore reads as "", and a caller converting it to a number has
        /// to handle that empty value.
        /// </summary>
        private string _int160;
        private string _int170;
        private string _int180;
        private string _int190;
        private string _int200;
        /// <summary>
        /// category210 and category220 hold codes whose display names live in categoryName210 and
        /// categoryName220. The class stores each pair separately and never keeps them in step.
        /// </summary>
        private string _category210;
        private string _category220;
        private string _categoryName210;
        private string _categoryName220;
        private string _str230;
        private string _str240;
        private string _str250;
        /// <summary>
        /// _queryText and _moveFlag are plain strings like the rest, and their properties apply the
        /// same "" fallback.
        /// </summary>
        private string _queryText;
        private string _moveFlag;
        /// <summary>
        /// The detail list is created at construction. A new instance therefore exposes an empty
        /// list rather than null, and rows can be added without first assigning one.
        /// </summary>
        List<MsLowFlitRel> _msLowFlitRelList = new List<MsLowFlitRel>();
        /// <summary>
        /// The empty constructor relies on the field initialisers above, so only the detail list
        /// gets a value.
        /// </summary>
        public MsLowFlit()
		{}
        #region Model
        /// <summary>
        /// 流转单主键
        /// </summary>
        public string lowflitRecId
        {
            set { _lowflitRecId = value; }
            // Every scalar getter in this class follows this shape. A null or empty backing value
            // reads as "", and anything else, including whitespace, is returned unchanged.
            get { return !string.IsNullOrEmpty(_lowflitRecId) ? _lowflitRecId : ""; }
        }

        /// <summary>
        /// 经办人ID
        /// </summary>
        public string lowuserId
        {
            set { _lowuserId = value; }
            get { return !string.IsNullOrEmpty(_lowuserId) ? _lowuserId : ""; }
        }

        /// <summary>
        /// 部门名称
        /// </summary>
        public string lowflitDeptName
        {
            set { _lowflitDeptName = value; }
            get { return !string.IsNullOrEmpty(_lowflitDeptName) ? _lowflitDeptName : ""; }
        }

        /// <summary>
        /// 部门ID
        /// </summary>
        public string lowflitDeptId
        {
            set { _lowflitDeptId = value; }
            get { return !string.IsNullOrEmpty(_lowflitDeptId) ? _lowflitDeptId : ""; }
        }

        /// <summary>
        /// 接收人ID
        /// </summary>
        public string receiveUserId
        {
            set { _receiveUserId = value; }
            get { return !string.IsNullOrEmpty(_receiveUserId) ? _receiveUserId : ""; }
        }

        /// <summary>
        /// 接收人名称
        /// </summary>
        public string receiveUserName
        {
            set { _receiveUserName = value; }
            get { return !string.IsNullOrEmpty(_receiveUserName) ? _receiveUserName : ""; }
        }

        /// <summary>
        /// 接收人部门ID
        /// </summary>
        public string receiveDeptId
        {
            set { _receiveDeptId = value; }
            get { return !string.IsNullOrEmpty(_receiveDeptId) ? _receiveDeptId : ""; }
        }

        /// <summary>
        /// 接收人部门名称
        /// </summary>
        public string receiveDepName
        {
            set { _receiveDepName = value; }
            get { return !string.IsNullOrEmpty(_receiveDepName) ? _receiveDepName : ""; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string flitDt
        {
            set { _flitDt = value; }
            // The creation time is kept as text with no format check, so whatever string the
            // caller sets is returned verbatim.
            get { return !string.IsNullOrEmpty(_flitDt) ? _flitDt : ""; }
        }

        /// <summary>
        /// 是否发布
        /// </summary>
        public string flitShow
        {
            set { _flitShow = value; }
            // The flag is not restricted to particular values. An unset flag reads as "", not as
            // any false-like value.
            get { return !string.IsNullOrEmpty(_flitShow) ? _flitShow : ""; }
        }

        /// <summary>
        /// 不需要传值-进行中的工作流id
        /// </summary>
        public string currWfmId
        {
            set { _currWfmId = value; }
            get { return !string.IsNullOrEmpty(_currWfmId) ? _currWfmId : ""; }
        }

        /// <summary>
        /// 不需要传值-流转单单号
        /// </summary>
        public string flitCord
        {
            set { _flitCord = value; }
            get { return !string.IsNullOrEmpty(_flitCord) ? _flitCord : ""; }
        }

        /// <summary>
        /// 不需要传值-流转单状态
        /// </summary>
        public string flitStauetCord
        {
            set { _flitStauetCord = value; }
            get { return !string.IsNullOrEmpty(_flitStauetCord) ? _flitStauetCord : ""; }
        }

        /// <summary>
        ///不需要传值-流转单状态值 
        /// </summary>
        public string flitStauetName
        {
            set { _flitStauetName = value; }
            get { return !string.IsNullOrEmpty(_flitStauetName) ? _flitStauetName : ""; }
        }
        /// <summary>
        /// 基本信息扩展字段110
        /// </summary>
        public string string110
        {
            set { _string110 = value; }
            get { return !string.IsNullOrEmpty(_string110) ? _string110 : ""; }
        }
        /// <summary>
        /// 基本信息扩展字段120
        /// </summary>
        public string string120
        {
            set { _string120 = value; }
            get { return !string.IsNullOrEmpty(_string120) ? _string120 : ""; }
        }
        /// <summary>
        /// 物品管理部门ID
        /// </summary>
        public string string130
        {
            set { _string130 = value; }
            get { return !string.IsNullOrEmpty(_string130) ? _string130 : ""; }
        }
        /// <summary>
        /// 物品管理部门名称
        /// </summary>
        public string string140
        {
            set { _string140 = value; }
            get { return !string.IsNullOrEmpty(_string140) ? _string140 : ""; }
        }
        /// <summary>
        /// 基本信息扩展字段150
        /// </summary>
        public string string150
        {
            set { _string150 = value; }
            get { return !string.IsNullOrEmpty(_string150) ? _string150 : ""; }
        }
        /// <summary>
        /// 基本信息扩展字段160
        /// </summary>
        public string int160
        {
            set { _int160 = value; }
            get { return !string.IsNullOrEmpty(_int160) ? _int160 : ""; }
        }
        /// <summary>
        /// 基本信息扩展字段170
        /// </summary>
        public string int170
        {
            set { _int170 = value; }
            get { return !string.IsNullOrEmpty(_int170) ? _int170 : ""; }
        }
        /// <summary>
        /// 基本信息扩展字段180
        /// </summary>
        public string int180
        {
            set { _int180 = value; }
            get { return !string.IsNullOrEmpty(_int180) ? _int180 : ""; }
        }
        /// <summary>
        /// 基本信息扩展字段190
        /// </summary>
        public string int190
        {
            set { _int190 = value; }
            get { return !string.IsNullOrEmpty(_int190) ? _int190 : ""; }
        }
        /// <summary>
        /// 基本信息扩展字段200
        /// </summary>
        public string int200
        {
            set { _int200 = value; }
            get { return !string.IsNullOrEmpty(_int200) ? _int200 : ""; }
        }
        /// <summary>
        /// 存储类型  201201-办公资料 201202-低值易耗品 201203-无形资产  201204-资产 201205-工程建设 201207-办公耗材 201208-印刷制服
        /// </summary>
        public string category210
        {
            set { _category210 = value; }
            // The codes listed in the summary are not checked. Any string is accepted, and an
            // unset category reads as "".
            get { return !string.IsNullOrEmpty(_category210) ? _category210 : ""; }
        }
        /// <summary>
        /// 库管类型  20120201-办公用品 20120202-低值易耗品 20120203-家具用具 20120204-电器 20120205-文济易耗品 20120206-环境卫生用品 20120207-汽车配件 20120208-资产变更
        /// </summary>
        public string category220
        {
            set { _category220 = value; }
            get { return !string.IsNullOrEmpty(_category220) ? _category220 : ""; }
        }
        /// <summary>
        /// 物品管理类型名称
        /// </summary>
        public string categoryName210
        {
            set { _categoryName210 = value; }
            get { return !string.IsNullOrEmpty(_categoryName210) ? _categoryName210 : ""; }
        }
        /// <summary>
        /// 库管类型名称
        /// </summary>
        public string categoryName220
        {
            set { _categoryName220 = value; }
            get { return !string.IsNullOrEmpty(_categoryName220) ? _categoryName220 : ""; }
        }
        /// <summary>
        /// 无意义参数
        /// </summary>
        public string str230
        {
            set { _str230 = value; }
            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
        }
        /// <summary>
        /// 物品管理格式化类型
        /// </summary>
        public string str240
        {
            set { _str240 = value; }
            get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; }
        }
        /// <summary>
        ///  物品管理格式化类型名称
        /// </summary>
        public string str250
        {
            set { _str250 = value; }
            get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; }
        }
        /// <summary>
        /// 不需要进数据库-用于更新过滤标记
        /// </summary>
        public string moveFlag
        {
            set { _moveFlag = value; }
            // The class treats this property exactly like the others: stored raw, and read as ""
            // when null or empty.
            get { return !string.IsNullOrEmpty(_moveFlag) ? _moveFlag : ""; }
        }
        /// <summary>
        /// 不需要传参数，只用做流转单页面跳入出入库界面是进行本地参数传递
        /// </summary>
        public string queryText
        {
            set { _queryText = value; }
            get { return !string.IsNullOrEmpty(_queryText) ? _queryText : ""; }
        }
        public List<MsLowFlitRel> msLowFlitRelList
        {
            // Assigning a list stores that reference rather than a copy, so later changes to the
            // caller's list show through this property. Assigning null replaces the initial empty
            // list.
            set { _msLowFlitRelList = value; }
            // The conditional returns the field unchanged in both branches. After a null
            // assignment this getter returns null, unlike the scalar getters, which never do.
            get { return _msLowFlitRelList != null ? _msLowFlitRelList : null; }
        }
        #endregion Model
    }
}
