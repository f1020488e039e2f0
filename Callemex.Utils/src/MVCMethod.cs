namespace Callemex.Utils
{
    #region ***************** 数据类型定义 ************************
    #region **** 排序方式 ****
    /// <summary>
    /// 排序方式
    /// </summary>
    public enum SortOrder
    {
        /// <summary>
        /// 升序
        /// </summary>
        Asc = 1,

        /// <summary>
        /// 降序
        /// </summary>
        Desc = 2
    }
    #endregion

    #region **** 排序类型 ****
    /// <summary>
    /// 排序类型(Hash表排序使用）
    /// </summary>
    public enum SortType
    {
        /// <summary>
        /// 数字
        /// </summary>
        NUMBER = 1,

        /// <summary>
        /// 字符串
        /// </summary>
        STRING = 2,

        /// <summary>
        /// ASCII码
        /// </summary>
        ASCII = 3
    }
    #endregion

    #endregion
}
