namespace Callemex.Lvc.Message
{
    /// <summary>
    /// 流转方向
    /// </summary>
    public enum eFlowDirect
    {
        /// <summary>
        /// 正向流转
        /// </summary>
        NORMAL = 0,

        /// <summary>
        /// 反向流转
        /// </summary>
        BACK = 1
    }
    /// <summary>
    /// 用来获取层级树
    /// </summary>
    public enum eGetAstOper
    {
        /// <summary>
        /// 所有
        /// </summary>
        ALL = 0,

        /// <summary>
        /// 列表
        /// </summary>
        TABLE = 1
    }
    /// <summary>
    /// The numeric values are explicit, so casts to and from int yield exactly 0 and 1. Reordering
    /// members keeps these numbers, but changing them does not.
    /// </summary>
    public enum eSeparator
    {
        /// <summary>
        /// 空格
        /// </summary>
        SPACE = 0,

        /// <summary>
        /// 逗号
        /// </summary>
        COMMA = 1
    }
    /// <summary>
    /// 单据类型
    /// </summary>
    public enum ePageType
    {
        /// <summary>
        /// 草稿单
        /// </summary>
        DRAFT = 0,

        /// <summary>
        /// 入库单
        /// </summary>
        INS = 1
    }

    /// <summary>
    /// An unset field of this type is 0, which means UNINSPECT. Default-initialised records
    /// therefore read as not yet inspected.
    /// </summary>
    public enum eAstInsStatus
    {
        UNINSPECT = 0,

        INSPECTED = 1
    }
}
