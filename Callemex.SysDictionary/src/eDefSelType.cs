namespace Callemex.SysDictionary
{
    /// <summary>
    /// 默认值类型
    /// </summary>
    public enum eDefSelType
    {
        /// <summary>
        /// 不设置
        /// </summary>
        NOTHING = 0,
        /// <summary>
        /// 默认第一项
        /// </summary>
        DEFAULT = 1,
        /// <summary>
        /// 指定项
        /// </summary>
        POINTED = 2
    }
}
