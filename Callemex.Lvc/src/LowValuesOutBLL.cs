/*
 * A business-layer entry point for outbound low-value documents. The constructor loads an
 * ILowValuesOut implementation by type name from Callemex.Lvc.dll, and each method forwards its
 * arguments to it. Only SaveOutput has logic of its own: it rejects a null document before the
 * processor is reached. Release drops the processor, so it must be the last call made on an
 * instance.
 */
using System.Collections.Generic;
using System.Data;
using Callemex.Lvc.Message;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.Lvc
{
    public class LowValuesOutBLL : BaseBLL
    {
        /// <summary>
        /// Shared by all methods; after Release it is null, and any further call throws
        /// NullReferenceException.
        /// </summary>
        private ILowValuesOut assetProcessor;
        /// <summary>
        /// 构造函数
        /// </summary>
        public LowValuesOutBLL()
        {
            string dllPath = "Callemex.Lvc.dll";
            string type = "Callemex.Lvc.LowValuesOut";
            // Resolved at run time from the assembly and type name strings; the cast throws if the
            // created object does not implement ILowValuesOut.
            assetProcessor = (ILowValuesOut)Factory.CreateObject(dllPath, type, (ImportComponentType.DotNetDll));
        }

        /// <summary>
        /// 释放对象
        /// </summary>
        public void Release()
        {
            // Clears only this reference; nothing is disposed here.
            assetProcessor = null;
        }

        /// <summary>
        /// 得到低值品出库列表查询SQL
        /// </summary>
        /// <returns></returns>
        public string GetLowValuesOutListSQL(string whereStr)
        {
            return assetProcessor.GetLowValuesOutListSQL(whereStr);
        }

        /// <summary>
        /// 得到低值品出库列表查询SQL
        /// </summary>
        /// <returns></returns>
        public string GetLowValuesOutDetailListSQL(string whereStr)
        {
            return assetProcessor.GetLowValuesOutDetailListSQL(whereStr);
        }

        /// <summary>
        /// 得到低值品出库主表和从表的MsOutput对象，list
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public MsOutput GetLowValuesOut(string mid, ref List<MsLvc> list)
        {
            // Because list is passed by ref, the processor can replace the caller's list as well
            // as return the main MsOutput.
            return assetProcessor.GetLowValuesOut(mid, ref list);
        }

        /// <summary>
        /// 保存低值品出库
        /// </summary>
        /// <param name="msOutput"></param>
        /// <returns></returns>
        public MsResult SaveOutput(MsOutput msOutput,string type)
        {
            MsResult result = new MsResult();
            // A null document returns resultNum "-999" with a failure message and never reaches
            // the processor; type is not checked and is passed through as given.
            if (msOutput == null)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            else
            {
                return assetProcessor.SaveOutput(msOutput, type);
            }
        }
        /// <summary>
        /// 判断低值品出库单是否可以进行审核
        /// </summary>
        /// <param name="strOutputIds">低值品出库单ID字符串，如“'12345','678910'”</param>
        /// <returns>不合格出库单ID字符串，“112345,678910”</returns>
        public string ValidateOutputStatus(string strOutputIds)
        {
            // The IDs arrive already quoted and comma-separated, as the parameter doc shows, and
            // are forwarded unchanged.
            return assetProcessor.ValidateOutputStatus(strOutputIds);
        }

        /// <summary>
        /// 根据出库单ID取得出库单数据(主表)
        /// </summary>
        /// <param name="ids">出库单ID，如“‘111111’，‘222222’”</param>
        /// <returns></returns>
        public DataSet GetOutput(string ids)
        {
            return assetProcessor.GetOutput(ids);
        }

        /// <summary>
        /// 确认低值品出库
        /// </summary>
        /// <param name="strOutputIds">出库单ID字符串，如“‘111111’，‘222222’”</param>
        /// <returns></returns>
        public MsResult ConfirmOutnput(string strOutputIds)
        {
            return assetProcessor.ConfirmOutnput(strOutputIds);
        }

        /// <summary>
        /// 删除低值品出库单
        /// </summary>
        /// <param name="strOutputIds">出库单ID串，如“‘111111’，‘222222’”</param>
        /// <returns></returns>
        public MsResult DeleteOutput(string strOutputIds)
        {
            return assetProcessor.DeleteOutput(strOutputIds); 
        }

        /// <summary>
        /// 根据出库单ID，获取低值品出库单
        /// </summary>
        /// <param name="mid">出库单ID</param>
        /// <returns></returns>
        public DataSet GetLowValuesOut(string mid)
        {
            // This overload takes no list and returns a DataSet instead of an MsOutput.
            return assetProcessor.GetLowValuesOut(mid);
        }
    }
}
