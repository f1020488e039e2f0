namespace Callemex.Asm.Message
{
    /// <summary>
    /// 车辆保险（ASM_J3，str10…str340、str50Name）：编号字段与 msStockPwin 相同，沿用其成员
    /// </summary>
    public class MsCarInsurance : msStockPwin
    {
    }
}
