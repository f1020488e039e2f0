namespace Callemex.Common
{
    /// <summary>
    /// 数据库密码（Access，DBTYPE=3）：Factory 以 SetSqlPasswordASE 之名加载，SQL 与 ASE 共用 SetSqlPasswordSQL 的实现。
    /// </summary>
    public class SetSqlPasswordASE : SetSqlPasswordSQL
    {
    }
}
