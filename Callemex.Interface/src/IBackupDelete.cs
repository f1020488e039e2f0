namespace Callemex.Interface
{
    /// <summary>
    /// Purge contract for old data; the date arrives as a string, so implementations must parse it.
    /// </summary>
    public interface IBackupDelete
    {
        /// <summary>
        /// 根据时间删除部分数据
        /// </summary>
        /// <param name="dateTime">时间字符串</param>
        string DeleteTableInfo(string dateTime);
    }
}
