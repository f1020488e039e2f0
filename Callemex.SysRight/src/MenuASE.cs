namespace Callemex.SysRight
{
    /// <summary>
    /// 菜单（Access，DBTYPE=3）：Factory 以 MenuASE 之名加载，SQL 与 ASE 共用 MenuSQL 的实现。
    /// </summary>
    public class MenuASE : MenuSQL
    {
    }
}
