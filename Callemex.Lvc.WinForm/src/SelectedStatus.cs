namespace Callemex.Lvc.WinForm
{
    /// <summary>
    /// 选中状态
    /// </summary>
    public enum SelectedStatus
    {
        /// <summary>
        /// (勾选)
        /// </summary>
        Selected,
        /// <summary>
        /// (无勾选)
        /// </summary>
        NoSelected,
        /// <summary>
        /// (部分勾选)
        /// 只有当父节点下存在子节点时有效
        /// </summary>
        Indeterminate
    }
}
