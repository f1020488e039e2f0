namespace Callemex.Common
{
    /// <summary>
    /// 应用注册（Access，DBTYPE=3）：Factory 以 RegisterASE 之名加载，SQL 与 ASE 共用 RegisterSQL 的实现。
    /// </summary>
    public class RegisterASE : RegisterSQL
    {
    }
}
