using Callemex.Message;

namespace Callemex.Interface
{
    /// <summary>
    /// 人员操作接口
    /// </summary>
    public interface IUserMgt
    {
       /// <summary>
        /// 人员基础资料删除验证
       /// </summary>
       /// <param name="userIds">人员ID集合，字符串用,分隔</param>
        MsResult CheckDeleteUser(string userIds);
    }
}
