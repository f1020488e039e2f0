/*
 * Passes depreciation queries, runs and check-data export to an IDepreciation implementation. The
 * constructor loads that implementation by reflection from Callemex.Asm.Depreciation in
 * Callemex.Asm.dll. Each method forwards its arguments unchanged.
 */
using System.Collections.Generic;
using Callemex.Asm.Message;
using Callemex.Message;
using System.Text;

namespace Callemex.Asm
{
    /// <summary>
    /// 折旧接口
    /// </summary>
    public class DepreciationBLL
    {

        private IDepreciation assetProcessor = null;

        public DepreciationBLL()
        {
            string assemblyPath = "Callemex.Asm.dll";
            string className = "Callemex.Asm.Depreciation";
            assetProcessor = (IDepreciation)Callemex.Utils.Factory.CreateObject(assemblyPath, className, Callemex.Utils.ImportComponentType.DotNetDll, null);

        }
        #region 释放资源
        /// <summary>
        /// Once the processor is cleared, any later call on this object throws
        /// NullReferenceException.
        /// </summary>
        public void Release()
        {
           
            assetProcessor = null;
        }
        #endregion

        /// <summary>
        /// 获取折旧详细信息
        /// </summary>
        /// <param name="depAstId"></param>
        /// <returns></returns>
        public List<MsDepreciation> GetAstDepInfo(string depAstId)
        {
            return assetProcessor.GetAstDepInfo(depAstId);
        }

       
        /// <summary>
        /// 计提折旧
        /// </summary>
        /// <param name="beginDate"></param>
        /// <returns></returns>
        public MsResult BeginDepreciation(string beginDate)
        {
            return assetProcessor.BeginDepreciation(beginDate);
        }


        /// <summary>
        /// 生成折旧核对数据
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="lstDep"></param>
        public void OutExcelCheckData(ref StringBuilder sb, List<MsDepreciation> lstDep)
        {
            // The builder is passed by reference, so the implementation can append to it or
            // replace the caller's builder.
            assetProcessor.OutExcelCheckData(ref sb, lstDep);
        }
    }
}
