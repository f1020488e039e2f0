namespace Callemex.Asm.Message
{
    /// <summary>
    /// 查询方式
    /// </summary>
    public enum ePageType
    {
        /// <summary>
        /// 草稿
        /// </summary>
        DRAFT = 0,
        /// <summary>
        /// 检验
        /// </summary>
        INS = 1
    }

    /// <summary>
    /// 到下一节点、退回
    /// </summary>
    public enum eFlowDirect
    {
        /// <summary>
        /// 到下一节点
        /// </summary>
        NORMAL = 0,
        /// <summary>
        /// 退回
        /// </summary>
        BACK = 1
    }
    /// <summary>
    /// 获取资产查询方式
    /// </summary>
    public enum eGetAstOper
    {
        /// <summary>
        /// 全部获取
        /// </summary>
        ALL = 0,
        /// <summary>
        /// 只获取master表
        /// </summary>
        TABLE = 1
    }
    /// <summary>
    /// 检查状态
    /// </summary>
    public enum eAstInsStatus
    {
        /// <summary>
        /// 未检查
        /// </summary>
         UNINSPECT = 0,
        /// <summary>
        /// 已检查
        /// </summary>
        INSPECTED = 1
    }
    /// <summary>
    /// The numeric values 0 and 1 pick the separator kind. They are not the separator characters
    /// themselves, so callers must map SPACE and COMMA to the actual character.
    /// </summary>
    public enum eSeparator
    {
        /// <summary>
        ///空格
        /// </summary>
        SPACE = 0,
        /// <summary>
        /// ,
        /// </summary>
        COMMA = 1
    }
}
