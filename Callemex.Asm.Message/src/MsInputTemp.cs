namespace Callemex.Asm.Message
{
    /// <summary>
    /// 导入模板（INP_A2）：与 Callemex.Message.MsTemplate 映射同一张表，沿用其成员
    /// </summary>
    public class MsInputTemp : Callemex.Message.MsTemplate
    {
    }
}
