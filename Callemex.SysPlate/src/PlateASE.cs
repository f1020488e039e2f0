namespace Callemex.SysPlate
{
    /// <summary>
    /// 首页板块（Access，DBTYPE=3）：Factory 以 PlateASE 之名加载，SQL 与 ASE 共用 PlateSQL 的实现。
    /// </summary>
    public class PlateASE : PlateSQL
    {
    }
}
