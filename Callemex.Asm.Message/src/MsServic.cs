/*
 * Holds one service record, covering repair, calibration and customer details, costs, acceptance
 * and fault data, as string properties on top of the workflow fields of MsAssetBase, plus an
 * MsServicRel reference. Every string property applies the same rule: the getter returns "" when
 * the backing field is null or empty, and the setter stores the value unchanged. Inherited
 * mainAstId, currWfmStatus and tacheId still read as "0" when unset. No property converts,
 * validates or computes values, so numeric-looking fields and totals are whatever the caller
 * assigned.
 */
using Callemex.Message;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// Deriving from MsAssetBase gives each record the inherited workflow fields, whose fallback of
    /// "0" differs from the "" fallback used by every string property declared here.
    /// </summary>
    public class MsServic : MsAssetBase
    {
        /// <summary>
        /// SID
        /// </summary>
        private string _sID;
        /// <summary>
        /// Typical getter for this class: a null or empty field reads as "", so callers get a
        /// non-null string. A caller cannot tell whether the value was never set or was set to "".
        /// </summary>
        public string SID
        {
            get { return !string.IsNullOrEmpty(_sID) ? _sID : ""; }
            set { _sID = value; }
        }

        /// <summary>
        /// 录入人ID
        /// </summary>
        private string _enterID;
        /// <summary>
        /// EnterID and enterName are stored separately. Setting the ID does not resolve or update
        /// the name.
        /// </summary>
        public string EnterID
        {
            get { return !string.IsNullOrEmpty(_enterID) ? _enterID : ""; }
            set { _enterID = value; }
        }

        /// <summary>
        /// 录入人Name
        /// </summary>
        private string _enterName;
        public string enterName
        {
            get { return !string.IsNullOrEmpty(_enterName) ? _enterName : ""; }
            set { _enterName = value; }
        }

        /// <summary>
        /// 申请科室ID
        /// </summary>
        private string _enterDeptID;
        public string enterDeptID
        {
            get { return !string.IsNullOrEmpty(_enterDeptID) ? _enterDeptID : ""; }
            set { _enterDeptID = value; }
        }

        /// <summary>
        /// 申请科室
        /// </summary>
        private string _enterDeptName;
        public string enterDeptName
        {
            get { return !string.IsNullOrEmpty(_enterDeptName) ? _enterDeptName : ""; }
            set { _enterDeptName = value; }
        }

        /// <summary>
        /// 报修日期
        /// </summary>
        private string _enterTime;
        /// <summary>
        /// EnterTime and CompleteTime are strings with no parsing, so their order and format are
        /// not checked against each other.
        /// </summary>
        public string EnterTime
        {
            get { return !string.IsNullOrEmpty(_enterTime) ? _enterTime : ""; }
            set { _enterTime = value; }
        }

        /// <summary>
        /// 维修完成日期
        /// </summary>
        private string _completeTime;
        public string CompleteTime
        {
            get { return !string.IsNullOrEmpty(_completeTime) ? _completeTime : ""; }
            set { _completeTime = value; }
        }

        /// <summary>
        /// 校验周期
        /// </summary>
        private string _cycle;
        /// <summary>
        /// Cycle and Unit are independent strings. No unit is attached to or checked against the
        /// cycle value.
        /// </summary>
        public string Cycle
        {
            get { return !string.IsNullOrEmpty(_cycle) ? _cycle : ""; }
            set { _cycle = value; }
        }

        /// <summary>
        /// 校验单位
        /// </summary>
        private string _unit;
        public string Unit
        {
            get { return !string.IsNullOrEmpty(_unit) ? _unit : ""; }
            set { _unit = value; }
        }

       /// <summary>
        /// 客户人
        /// </summary>
        private string _person;
        public string Person
        {
            get { return !string.IsNullOrEmpty(_person) ? _person : ""; }
            set { _person = value; }
        }
        /// <summary>
        /// 客户电话
        /// </summary>
        private string _phone;
        /// <summary>
        /// The phone number is kept as entered, with no format check. Whitespace-only input is not
        /// empty and is returned as is.
        /// </summary>
        public string Phone
        {
            get { return !string.IsNullOrEmpty(_phone) ? _phone : ""; }
            set { _phone = value; }
        }
        /// <summary>
        /// 客户地址
        /// </summary>
        private string _address;
        public string Address
        {
            get { return !string.IsNullOrEmpty(_address) ? _address : ""; }
            set { _address = value; }
        }
        /// <summary>
        /// 经纬度
        /// </summary>
        private string _cord;
        /// <summary>
        /// The coordinate pair is a single string. Its layout is not split or validated here, so
        /// any parsing falls to the reader.
        /// </summary>
        public string Cord
        {
            get { return !string.IsNullOrEmpty(_cord) ? _cord : ""; }
            set { _cord = value; }
        }
         /// <summary>
        /// 检测项
        /// </summary>
        private string _testItem;
        public string TestItem
        {
            get { return !string.IsNullOrEmpty(_testItem) ? _testItem : ""; }
            set { _testItem = value; }
        }

        /// <summary>
        /// 签字意见
        /// </summary>
        private string _suggest;
        public string Suggest
        {
            get { return !string.IsNullOrEmpty(_suggest) ? _suggest : ""; }
            set { _suggest = value; }
        }

        /// <summary>
        /// 限检查技术或器材
        /// </summary>
        private string _limit;
        public string Limit
        {
            get { return !string.IsNullOrEmpty(_limit) ? _limit : ""; }
            set { _limit = value; }
        }
        /// <summary>
        /// 采购更换部件
        /// </summary>
        private string _part;
        public string Part
        {
            get { return !string.IsNullOrEmpty(_part) ? _part : ""; }
            set { _part = value; }
        }
        /// <summary>
        /// 费率
        /// </summary>
        private string _rate;
        /// <summary>
        /// Rate and Partscost are strings, so arithmetic on them needs parsing first. An unset
        /// value reads as "", which fails a numeric parse rather than counting as zero.
        /// </summary>
        public string Rate
        {
            get { return !string.IsNullOrEmpty(_rate) ? _rate : ""; }
            set { _rate = value; }
        }
        /// <summary>
        /// 备件费
        /// </summary>
        private string _partscost;
        public string Partscost
        {
            get { return !string.IsNullOrEmpty(_partscost) ? _partscost : ""; }
            set { _partscost = value; }
        }
        /// <summary>
        ///  合计
        /// </summary>
        private string _total;
        /// <summary>
        /// Total is stored as assigned and is not computed from Rate or Partscost in this class. If
        /// those change, Total keeps its old value until it is set again.
        /// </summary>
        public string Total
        {
            get { return !string.IsNullOrEmpty(_total) ? _total : ""; }
            set { _total = value; }
        }
        /// <summary>
        /// 收费标志
        /// </summary>
        private string _isCheck;
        /// <summary>
        /// isCheck is a string, not a bool. Any text is accepted, and an unset value reads as "".
        /// </summary>
        public string isCheck
        {
            get { return !string.IsNullOrEmpty(_isCheck) ? _isCheck : ""; }
            set { _isCheck = value; }
        }
        /// <summary>
        /// 当前工作流ID--冗余
        /// </summary>
        private string _currWfmId;
        /// <summary>
        /// currWfmId falls back to "", while the inherited currWfmStatus falls back to "0", so
        /// unset values differ between the two.
        /// </summary>
        public string currWfmId
        {
            get { return !string.IsNullOrEmpty(_currWfmId) ? _currWfmId : ""; }
            set { _currWfmId = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string _deamo;
        public string Deamo
        {
            get { return !string.IsNullOrEmpty(_deamo) ? _deamo : ""; }
            set { _deamo = value; }
        }
        /// <summary>
        /// 验收情况
        /// </summary>
        private string _string200;
        /// <summary>
        /// The string200 to string240 group holds acceptance and fault text. Each property is
        /// stored on its own, with no checks between them.
        /// </summary>
        public string string200
        {
            get { return !string.IsNullOrEmpty(_string200) ? _string200 : ""; }
            set { _string200 = value; }
        }
        /// <summary>
        /// 验收人
        /// </summary>
        private string _string210;
        public string string210
        {
            get { return !string.IsNullOrEmpty(_string210) ? _string210 : ""; }
            set { _string210 = value; }
        }
        /// <summary>
        /// 签字日期
        /// </summary>
        private string _string220;
        public string string220
        {
            get { return !string.IsNullOrEmpty(_string220) ? _string220 : ""; }
            set { _string220 = value; }
        }
        /// <summary>
        /// 维修人员
        /// </summary>
        private string _string230;
        public string string230
        {
            get { return !string.IsNullOrEmpty(_string230) ? _string230 : ""; }
            set { _string230 = value; }
        }
        /// <summary>
        /// 故障原因
        /// </summary>
        private string _string240;
        public string string240
        {
            get { return !string.IsNullOrEmpty(_string240) ? _string240 : ""; }
            set { _string240 = value; }
        }
        /// <summary>
        /// 处理方法
        /// </summary>
        private string _int250;
        /// <summary>
        /// int250 holds a string like every other property here. Despite the name, no integer
        /// conversion happens, and an unset value reads as "", not "0".
        /// </summary>
        public string int250
        {
            get { return !string.IsNullOrEmpty(_int250) ? _int250 : ""; }
            set { _int250 = value; }
        }
        /// <summary>
        /// 处理方法
        /// </summary>
        private string _int250Name;
        /// <summary>
        /// int250Name has its own field apart from int250. Assigning one does not fill in the
        /// other.
        /// </summary>
        public string int250Name
        {
            get { return !string.IsNullOrEmpty(_int250Name) ? _int250Name : ""; }
            set { _int250Name = value; }
        }
        /// <summary>
        /// 故障分类
        /// </summary>
        private string _int260;
        public string int260
        {
            get { return !string.IsNullOrEmpty(_int260) ? _int260 : ""; }
            set { _int260 = value; }
        }
        /// <summary>
        /// 故障状态
        /// </summary>
        private string _int270;
        public string int270
        {
            get { return !string.IsNullOrEmpty(_int270) ? _int270 : ""; }
            set { _int270 = value; }
        }
        /// <summary>
        /// 故障类型
        /// </summary>
        private string _int280;
        public string int280
        {
            get { return !string.IsNullOrEmpty(_int280) ? _int280 : ""; }
            set { _int280 = value; }
        }
        /// <summary>
        /// 工程师签名
        /// </summary>
        private string _int290;
        public string int290
        {
            get { return !string.IsNullOrEmpty(_int290) ? _int290 : ""; }
            set { _int290 = value; }
        }
        /// <summary>
        /// 备件状态
        /// </summary>
        private string _category300;
        /// <summary>
        /// category300 and categoryName300 are separate fields that share a summary. Each must be
        /// set on its own, or it reads as "".
        /// </summary>
        public string category300
        {
            get { return !string.IsNullOrEmpty(_category300) ? _category300 : ""; }
            set { _category300 = value; }
        }
        /// <summary>
        /// 备件状态
        /// </summary>
        private string _categoryName300;
        public string categoryName300
        {
            get { return !string.IsNullOrEmpty(_categoryName300) ? _categoryName300 : ""; }
            set { _categoryName300 = value; }
        }
        /// <summary>
        /// 批量生成ID
        /// </summary>
        private string _category310;
        /// <summary>
        /// category310 is a plain string. Nothing in this class generates or checks the value it
        /// carries.
        /// </summary>
        public string category310
        {
            get { return !string.IsNullOrEmpty(_category310) ? _category310 : ""; }
            set { _category310 = value; }
        }
        /// <summary>
        /// Backing field for categoryName310, which follows the same rule as the others: null or
        /// empty reads as "".
        /// </summary>
        private string _categoryName310;
        public string categoryName310
        {
            get { return !string.IsNullOrEmpty(_categoryName310) ? _categoryName310 : ""; }
            set { _categoryName310 = value; }
        }
        /// <summary>
        /// ServicRel(动态属性)
        /// </summary>
        private MsServicRel _servicRel;
        /// <summary>
        /// No fallback applies here. The getter hands back the stored MsServicRel reference, which
        /// stays null until assigned.
        /// </summary>
        public MsServicRel ServicRel
        {
            get { return _servicRel; }
            set { _servicRel = value; }
        }
    }
}
