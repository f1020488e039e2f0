using System.Collections.Generic;
using Callemex.Utils;
using Callemex.Message;

namespace Callemex.Interface
{
    /// <summary>
    /// 描 述: 附件插件类
    /// </summary>
    public class AttachInterface
    {
        /// <summary>
        /// Each wrapper holds its own back-end instance; nothing is kept between calls here.
        /// </summary>
        private Callemex.Common.AttachBLL attachBLL = new Common.AttachBLL();

        /// <summary>
        /// 根据附件Id获取此附件对象（实体类）信息
        /// </summary>
        /// <param name="attachRecId">附件Id</param>
        /// <returns>附件对象</returns>
        public MsAttach GetAttachObject(string attachRecId)
        {
            return attachBLL.GetAttachObject(attachRecId);
        }

        /// <summary>
        /// 根据条件获取附件信息
        /// </summary>
        /// <param name="msQuery">实体对象（条件通过实体对象传入）</param>
        /// <returns>附件列表</returns>
        public List<MsAttach> GetAttaches(MsAttach msQuery)
        {
            return attachBLL.GetAttaches(msQuery);
        }

        /// <summary>
        /// 根据附件Id删除附件信息
        /// </summary>
        /// <param name="attachRecId">附件Id</param>
        /// <returns>返回更新是否成功记录</returns>
        public MsResult DeleteAttach(string attachRecId)
        {
            return attachBLL.DeleteAttach(attachRecId);
        }
    }
}
