/*
 * Contract for attachment storage that AttachBLL loads through its factory and delegates to.
 */
using System.Collections.Generic;
using Callemex.Message;

namespace Callemex.Common
{
    public interface IAttach
    {
        MsResult SaveAttachData(MsAttach msAttach);
        List<MsAttach> GetAttaches(MsAttach msQuery);
        MsAttach GetAttachObject(string attachRecId);
        MsResult DeleteAttach(string attachRecId);
    }
}
