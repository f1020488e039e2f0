using System.Collections.Generic;
using System.Text;
using Callemex.Message;
using System.Web;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 折旧管理接口
    /// </summary>
    public interface IDepreciation
    {
        /// <summary>
        /// 获取资产信息明细法折旧信息列表
        /// </summary>
        /// <returns></returns>
        List<MsDepreciation> GetAstDepInfo(string depAstId);

        /// <summary>
        /// 执行折旧操作
        /// </summary>
        /// <param name="beginDate"></param>
        /// <returns></returns>
        MsResult BeginDepreciation(string beginDate);

        /// <summary>
        /// 输出明细折旧检测到Excel文件
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="lstDep"></param>
        void OutExcelCheckData(ref StringBuilder sb, List<MsDepreciation> lstDep);
    }
}
