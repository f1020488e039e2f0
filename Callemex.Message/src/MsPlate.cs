/*
 * Holds one page part's settings as strings: id, title, logo, style and data-source XML, effect,
 * description, organ id, cell index, order number, and the design-time str fields. The
 * ten-argument constructor fills the backing fields and then builds a MsDataSource from the
 * data-source XML, while the parameterless constructor leaves DataSource null. Setting
 * dataSourceXML afterwards does not rebuild DataSource, so the two stay unrelated unless the
 * caller also assigns DataSource.
 */
namespace Callemex.Message
{
    /// <summary>
    /// MsPlate 的类说明
    /// 六大部分组成的Web部件元素
    /// </summary>
    public class MsPlate
    {
        #region 各个属性信息
        /// <summary>
        /// Every string property in this class keeps its value as a raw string and maps null or
        /// empty to an empty string on read; nothing validates or converts it.
        /// </summary>
        private string _plateId;
        /// <summary>
        /// 获取 plateId
        /// </summary>
        public string plateId
        {
            get { return !string.IsNullOrEmpty(_plateId) ? _plateId : ""; }
            set { _plateId = value; }
        }
	    
        private string _plateTitle;
        /// <summary>
        /// 获取 title
        /// </summary>
        public string plateTitle
        {
            get { return !string.IsNullOrEmpty(_plateTitle) ? _plateTitle : ""; }
            set { _plateTitle = value; }
        }

        private string _plateLogo;
        /// <summary>
        /// 获取 logo
        /// </summary>
        public string logo
        {
            get { return !string.IsNullOrEmpty(_plateLogo) ? _plateLogo : ""; }
            set { _plateLogo = value; }
        }

        private string _styleXML;
        /// <summary>
        /// 获取 styleXML
        /// </summary>
        public string styleXML
        {
            get { return !string.IsNullOrEmpty(_styleXML) ? _styleXML : ""; }
            // styleXML is stored as text and never parsed in this class, unlike the data-source
            // XML the constructor hands to MsDataSource.
            set { _styleXML = value; }
        }

        private string _dataSourceXML;
        /// <summary>
        /// 获取 dataSourceXML
        /// </summary>
        public string dataSourceXML
        {
            get { return !string.IsNullOrEmpty(_dataSourceXML) ? _dataSourceXML : ""; }
            set { _dataSourceXML = value; }
        }

        private string _effect;
        /// <summary>
        /// 获取 effect
        /// </summary>
        public string effect
        {
            get { return !string.IsNullOrEmpty(_effect) ? _effect : ""; }
            set { _effect = value; }
        }

        private string _desc;
        /// <summary>
        /// 获取 desc
        /// </summary>
        public string desc
        {
            get { return !string.IsNullOrEmpty(_desc) ? _desc : ""; }
            set { _desc = value; }
        }
	    
        private string _organId;
        /// <summary>
        /// 获取 organId
        /// </summary>
        public string organId
        {
            get { return !string.IsNullOrEmpty(_organId) ? _organId : ""; }
            set { _organId = value; }
        }
	    
        private string _cellIndex;
        /// <summary>
        /// 获取 cellIndex
        /// </summary>
        public string cellIndex
        {
            // Kept as text; any numeric meaning of the cell index or the order number is left to
            // callers, which must parse it themselves.
            get { return !string.IsNullOrEmpty(_cellIndex) ? _cellIndex : ""; }
            set { _cellIndex = value; }
        }
	    
        private string _order;
        /// <summary>
        /// 获取 orderNo
        /// </summary>
        public string orderNo
        {
            // orderNo reads and writes _order, the field the constructor fills from its OrderNo
            // argument.
            get { return !string.IsNullOrEmpty(_order) ? _order : ""; }
            set { _order = value; }
        }

        private MsDataSource _msDataSource;
        /// <summary>
        /// 获取 DataSource
        /// </summary>
        public MsDataSource DataSource
        {
            // Returns the field unchanged, so it is null after the parameterless constructor until
            // a caller assigns it.
            get { return _msDataSource != null ? _msDataSource : null; }
            set { _msDataSource = value; }
        }
        #region 设计使用,不保存,的样式区域领域
        private string _str90;
        /// <summary>
        /// 设计时用到的页上部件区域数 
        /// </summary>
        public string str90
        {
            // These str fields are ordinary settable strings; no code in this class fills them
            // from styleXML or from any other property.
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }

        private string _str100;
        /// <summary>
        /// 设计时用到的页上部件区域数对应的先关样式里的CSS样式类型
        /// </summary>
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        private string _str110;
        /// <summary>
        /// /设计时用到的页上部件区域数对应的先关样式里的名称
        /// </summary>
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        private string _str120;
        /// <summary>
        /// 设计时用到的 覆盖样式里的标题样式数据集合
        /// </summary>
        public string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }

        private string _str130;
        /// <summary>
        /// 设计时用到的 覆盖样式里的内容样式数据集合
        /// </summary>
        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }
        #endregion
        #endregion

        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public MsPlate(){}

        /// <summary>
        /// 带参数的构造函数(网站设计时，复杂数据使用)
        /// </summary>
        /// <param name="PlateId"></param>
        /// <param name="Title"></param>
        /// <param name="Logo"></param>
        /// <param name="StyleXML"></param>
        /// <param name="DataSourceXML"></param>
        /// <param name="Effect"></param>
        /// <param name="Desc"></param>
        /// <param name="OrganId"></param>
        /// <param name="CellIndex"></param>
        /// <param name="OrderNo"></param>
        public MsPlate(string PlateId, string Title, string Logo, string StyleXML, string DataSourceXML, string Effect, string Desc, string OrganId, string CellIndex, string OrderNo)
	    {
            // Arguments go straight into the backing fields, bypassing the property setters. Null
            // arguments are stored as null and later read back as empty strings by the getters.
            this._plateId = PlateId;
            this._plateTitle = Title;
            this._plateLogo = Logo;
            this._styleXML = StyleXML;
            this._dataSourceXML = DataSourceXML;
            this._effect = Effect;
            this._desc = Desc;
            this._organId = OrganId;
            this._cellIndex = CellIndex;
            this._order = OrderNo;
            //解析数据源信息
            this._msDataSource = new MsDataSource(this._dataSourceXML);
	    }
        #endregion
    }
}
