using System.Collections.Generic;

namespace Callemex.Message
{
    /// <summary>
    /// 布局对象
    /// </summary>
    public class MsLayOut
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MsLayOut()
        { }

        /// <summary>
        /// 构造函数， 初始化属性值时，是需要使用的方法
        /// </sumary>
        /// <param name="LayoutRecId"></param>
        /// <param name="UserId"></param>
        /// <param name="OrganId"></param>
        /// <param name="CellCount"></param>
        /// <param name="OneCellWidth"></param>
        /// <param name="TwoCellWidth"></param>
        /// <param name="ThreeCellWidth"></param>
        /// <param name="RangeType"></param>
        /// <param name="Range"></param>
        /// <param name="DefSign"></param>
        /// <param name="SysSign"></param>
        /// <param name="OneSelPlate"></param>
        /// <param name="TwoSelPlate"></param>
        /// <param name="ThreeSelPlate"></param>
        public MsLayOut(string LayoutRecId, string UserId, string OrganId, string CellCount, string OneCellWidth, string TwoCellWidth
             , string ThreeCellWidth, string RangeType, string Range, string DefSign, string SysSign,
            List<MsPlate> OneSelPlate, List<MsPlate> TwoSelPlate, List<MsPlate> ThreeSelPlate)
        {
            // This constructor only copies the arguments into the fields. Strings are not
            // validated, and the list references are kept as given, so later changes the caller
            // makes to those lists show through this object.
            _layoutRecId = LayoutRecId;
            _userId = UserId;
            _organId = OrganId;
            _cellCount = CellCount;
            _oneCellWidth = OneCellWidth;
            _twoCellWidth = TwoCellWidth;
            _threeCellWidth = ThreeCellWidth;
            _rangeType = RangeType;
            _range = Range;
            _defSign = DefSign;
            _sysSign = SysSign;
            // The plate lists may be stored as null. Their getters do not replace null with an
            // empty list, so callers must check before they iterate.
            _lstOnePlate = OneSelPlate;
            _lstTwoPlate = TwoSelPlate;
            _lstThreePlate = ThreeSelPlate;
        }

        /// <summary>
        /// 单元格
        /// </summary>
        private string _layoutRecId;
        /// <summary>
        /// 单元格
        /// </summary>
        public string layoutRecId
        {
            get { return !string.IsNullOrEmpty(_layoutRecId) ? _layoutRecId : ""; }
            set { _layoutRecId = value; }
        }
        /// <summary>
        /// 用户账号
        /// </summary>
        private string _userId;
        /// <summary>
        /// 用户账号
        /// </summary>
        public string userId
        {
            get { return !string.IsNullOrEmpty(_userId) ? _userId : ""; }
            set { _userId = value; }
        }
        /// <summary>
        /// 组织ID
        /// </summary>
        private string _organId;
        /// <summary>
        /// 组织ID
        /// </summary>
        public string organId
        {
            get { return !string.IsNullOrEmpty(_organId) ? _organId : ""; }
            set { _organId = value; }
        }
        /// <summary>
        /// 布局格数
        /// </summary>
        private string _cellCount;
        /// <summary>
        /// 布局格数
        /// </summary>
        public string cellCount
        {
            // cellCount is the only getter in this class with a default other than "". An unset or
            // empty value reads as "1", so a layout always reports at least one cell even though
            // the field stores null.
            get { return !string.IsNullOrEmpty(_cellCount) ? _cellCount : "1"; }
            set { _cellCount = value; }
        }
        /// <summary>
        /// 第一格宽度
        /// </summary>
        private string _oneCellWidth;
        /// <summary>
        /// 第一格宽度
        /// </summary>
        public string oneCellWidth
        {
            get { return !string.IsNullOrEmpty(_oneCellWidth) ? _oneCellWidth : ""; }
            set { _oneCellWidth = value; }
        }
        /// <summary>
        /// 第二格宽度
        /// </summary>
        private string _twoCellWidth;
        /// <summary>
        /// 第二格宽度
        /// </summary>
        public string twoCellWidth
        {
            get { return !string.IsNullOrEmpty(_twoCellWidth) ? _twoCellWidth : ""; }
            set { _twoCellWidth = value; }
        }
        /// <summary>
        /// 第三格宽度
        /// </summary>
        private string _threeCellWidth;
        /// <summary>
        /// 第三格宽度
        /// </summary>
        public string threeCellWidth
        {
            get { return !string.IsNullOrEmpty(_threeCellWidth) ? _threeCellWidth : ""; }
            set { _threeCellWidth = value; }
        }
        /// <summary>
        /// 间隔类型
        /// </summary>
        private string _rangeType;
        /// <summary>
        /// 间隔类型
        /// </summary>
        public string rangeType
        {
            get { return !string.IsNullOrEmpty(_rangeType) ? _rangeType : ""; }
            set { _rangeType = value; }
        }
        /// <summary>
        /// 均格间隔,如果有多个，之间以;区分
        /// </summary>
        private string _range;
        /// <summary>
        /// 均格间隔,如果有多个，之间以;区分
        /// </summary>
        public string range
        {
            // range can hold several spacings joined by ';'. For example, "10;20" splits into two
            // values. An unset value reads "", and splitting "" gives one empty entry rather than
            // none.
            get { return !string.IsNullOrEmpty(_range) ? _range : ""; }
            set { _range = value; }
        }
        /// <summary>
        /// 是否系统预设，Y：系统预设，N：客户自身设定
        /// </summary>
        private string _defSign;
        /// <summary>
        /// 是否系统预设，Y：系统预设，N：客户自身设定
        /// </summary>
        public string defSign
        {
            // The Y and N meanings are not checked. Any string is accepted, and unset reads "",
            // which is neither Y nor N.
            get { return !string.IsNullOrEmpty(_defSign) ? _defSign : ""; }
            set { _defSign = value; }
        }
        /// <summary>
        /// 是否系统预设，Y：系统预设，N：客户自身设定
        /// </summary>
        private string _sysSign;
        /// <summary>
        /// 是否系统预设，Y：系统预设，N：客户自身设定
        /// </summary>
        public string sysSign
        {
            get { return !string.IsNullOrEmpty(_sysSign) ? _sysSign : ""; }
            set { _sysSign = value; }
        }
        /// <summary>
        /// 第一格占位符选择列表
        /// </summary>
        private List<MsPlate> _lstOnePlate;
        /// <summary>
        /// 第一格占位符选择列表
        /// </summary>
        public List<MsPlate> oneSelPlate
        {
            // This getter hands back the stored list reference, or null, unchanged. There is no ""
            // style fallback for list properties.
            get { return _lstOnePlate; }
            set { _lstOnePlate = value; }
        }
        /// <summary>
        /// 第二格占位符选择列表
        /// </summary>
        private List<MsPlate> _lstTwoPlate;
        /// <summary>
        /// 第二格占位符选择列表
        /// </summary>
        public List<MsPlate> twoSelPlate
        {
            get { return _lstTwoPlate; }
            set { _lstTwoPlate = value; }
        }
        /// <summary>
        /// 第三格占位符选择列表
        /// </summary>
        private List<MsPlate> _lstThreePlate;
        /// <summary>
        /// 第三格占位符选择列表
        /// </summary>
        public List<MsPlate> threeSelPlate
        {
            get { return _lstThreePlate; }
            set { _lstThreePlate = value; }
        }
        /// <summary>
        /// 备注一
        /// </summary>
        private string _str100;

        /// <summary>
        /// 备注一
        /// </summary>
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        /// <summary>
        /// 备注二
        /// </summary>
        private string _str110;

        /// <summary>
        /// 备注二
        /// </summary>
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        /// <summary>
        /// 备注三
        /// </summary>
        private string _str120;

        /// <summary>
        /// 备注三
        /// </summary>
        public string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }

        /// <summary>
        /// 备注四
        /// </summary>
        private string _str130;

        /// <summary>
        /// 备注四
        /// </summary>
        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }

        /// <summary>
        /// 备注五
        /// </summary>
        private string _str140;

        /// <summary>
        /// 备注五
        /// </summary>
        public string str140
        {
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }

    }
}
