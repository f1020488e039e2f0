namespace Callemex.SysPlate
{
    /// <summary>
    /// Numbering starts at 1, so 0 is not a member; members follow declaration order, and inserting
    /// one shifts later stored values.
    /// </summary>
    public enum eStyleCtrlType
    {
        /// <summary>
        /// 文本录入框
        /// </summary>
        TEXTINPUT = 1,

        /// <summary>
        /// 整数录入框
        /// </summary>
        INTEGET,

        /// <summary>
        /// 浮点数录入框
        /// </summary>
        FLOAT,

        /// <summary>
        /// 单项选择
        /// </summary>
        RADIO,

        /// <summary>
        /// 复选
        /// </summary>
        CHECKBOX,

        /// <summary>
        /// 弹出页面单选
        /// </summary>
        SINGLESEL
    }
}
