namespace Callemex.Utils
{
    /// <summary>
    /// 脚本语言类型
    /// </summary>
    public enum ScriptLanguageType
    {
        /// <summary>
        /// C#脚本
        /// </summary>
        CSharpCode = 1,

        /// <summary>
        /// VB脚本
        /// </summary>
        VBCode = 2,

        /// <summary>
        /// JAVA脚本
        /// </summary>
        JavaScript = 3,

        /// <summary>
        /// VB脚本
        /// </summary>
        VBScript = 4
    }

    /// <summary>
    /// 脚本内容表达式类型
    /// </summary>
    public enum ScriptExpressionType
    {
        /// <summary>
        /// C#代码片段
        /// </summary>
        FormulaCode = 1,

        /// <summary>
        /// VB脚本表达式
        /// </summary>
        ScriptCode = 2,

        /// <summary>
        /// 表达式
        /// </summary>
        Expression = 3
    }
}
