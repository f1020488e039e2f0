namespace Callemex.Asm.Message
{
    /// <summary>
    /// 房产产权（ASM_H3，str10…str370）：编号字段与 msStockPwin 相同，沿用其成员
    /// </summary>
    public class MsHouseProperty : msStockPwin
    {
    }
}
