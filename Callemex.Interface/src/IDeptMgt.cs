using Callemex.Message;

namespace Callemex.Interface
{
    /// <summary>
    /// Implementations decide whether the listed departments may be deleted before deletion
    /// proceeds.
    /// </summary>
    public interface IDeptMgt
    {
        /// <summary>
        /// 删除部门操作验证
        /// </summary>
        /// <param name="deptIds">部门ID集合，字符串用,分隔</param>
        MsResult CheckDeleteDept(string deptIds);
    }
}
