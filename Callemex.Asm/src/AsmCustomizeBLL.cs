/*
 * Wraps an IAsmCustomize object that the constructor creates once, and passes every public call to
 * it unchanged. Asset maximum values, type names, codes, the delete/publish check and the
 * formatted report therefore all come from that object. The class adds no checks, caching or
 * conversion of its own. Arguments and results, including OutAstsExcel's ref StringBuilder, pass
 * straight through.
 */
using System.Text;
using Callemex.Utils;
using Callemex.Message;
using System.Collections;

namespace Callemex.Asm
{
    public class AsmCustomizeBLL
    {
        /// <summary>
        /// Set only in the constructor and read by every method, so each instance holds its own
        /// processor.
        /// </summary>
        private IAsmCustomize processor;

        public AsmCustomizeBLL()
        {
            string dllName = "Callemex.Asm.dll";
            string className = "Callemex.Asm.AsmCustomize";

            // The object built from the assembly and class names is cast to IAsmCustomize. If it
            // is of another type, the cast throws InvalidCastException and construction fails.
            processor = (IAsmCustomize)(Factory.CreateObject(dllName, className, ImportComponentType.DotNetDll));
        }

        /// <summary>
        /// 最大资产数据
        /// </summary>
        /// <returns></returns>
        public int GetMaxValue()
        {
            return processor.GetMaxValue();
        }
        /// <summary>
        /// 按时间类型获取最大资产数据
        /// </summary>
        /// <param name="tmpType"></param>
        /// <returns></returns>
        public int GetMaxValueByDateTime(string tmpType)
        {
            return processor.GetMaxValueByDateTime(tmpType);
        }

        /// <summary>
        /// 根据资产类型编码获取资产类型名称
        /// </summary>
        /// <param name="assetType">资产分类编码</param>
        /// <returns></returns>
        public string GetAssetsTypeNameByCode(string assetType)
        {
            return processor.GetAssetsTypeNameByCode(assetType);
        }


        /// <summary>
        /// 根据资产分类编码获取该编码下最大位数
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public int GetMaxValueByTypeCode(string typeCode)
        {
            return processor.GetMaxValueByTypeCode(typeCode);
        }


        /// <summary>
        /// 资产格式化报告输出
        /// </summary>
        public void OutAstsExcel(ref StringBuilder sb, MsQuery assetQuery, string whereStr)
        {
            // sb is passed by ref, so whatever the processor appends to it, or any new builder it
            // assigns, is what the caller sees afterwards.
            processor.OutAstsExcel(ref sb, assetQuery, whereStr);
        }

        /// <summary>
        /// 根据资产ID获取资产编码
        /// </summary>
        /// <returns></returns>
        public string GetCodeById(string assetId)
        {
            return processor.GetCodeById(assetId);
        }
        /// <summary>
        /// 批量验证删除、发布资产前判断该资产是否能进行删除
        /// </summary>
        public string ValidateIsCanOperate(Hashtable htIds)
        {
            return processor.ValidateIsCanOperate(htIds);
        }

        /// <summary>
        /// 根据时间类型获取最大资产序列号
        /// </summary>
        /// <param name="tmpType"></param>
        /// <returns></returns>
        public int GetMaxValueByBaseString(string tmpType)
        {
            return processor.GetMaxValueByBaseString(tmpType);
        }
    }
}
