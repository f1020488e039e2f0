namespace Callemex.Asm
{
    /// <summary>
    /// 定制方案接口（SysCustomizeBLL 通过 Factory 加载 SysCustomizeSQL；尚无成员）
    /// </summary>
    public interface ISysCustomize
    {
    }
}
