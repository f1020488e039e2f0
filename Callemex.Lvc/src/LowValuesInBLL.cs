/*
 * Wraps a low-value goods acceptance processor obtained at construction and forwards each request
 * to it: list SQL, validation, confirm, delete, print data and save. Each result is returned
 * unchanged. The processor is created by a factory from a DLL file and class name, then cast to
 * ILowValuesIn. Only SaveInput does any checking of its own before delegating.
 */
using System.Collections.Generic;
using Callemex.Lvc.Message;
using Callemex.Message;
using System.Data;
using Callemex.Utils;

namespace Callemex.Lvc
{
    public class LowValuesInBLL : BaseBLL
    {
        /// <summary>
        /// Set once by the constructor and cleared by Release; every public method dereferences it,
        /// so it must be non-null when they are called.
        /// </summary>
        private ILowValuesIn assetProcessor;

        public LowValuesInBLL()
        {
            string DllFile = "Callemex.Lvc.dll";
            string DllClass = "Callemex.Lvc.LowValuesIn";
            // The as cast yields null rather than throwing when the created object does not
            // implement ILowValuesIn, in which case later calls fail with a
            // NullReferenceException.
            assetProcessor = Utils.Factory.CreateObject(DllFile, DllClass, Utils.ImportComponentType.DotNetDll, null) as ILowValuesIn;
        }

        public void Release()
        {
            // After this, any other method on this instance throws, because nothing reassigns the
            // processor.
            assetProcessor = null;
        }
        /// <summary>
        /// 获取验收SQL
        /// </summary>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public string GetLowValuesInListSQL(string whereStr)
        {

            return assetProcessor.GetLowValuesInListSQL(whereStr);
        }
        /// <summary>
        /// 获取验收明细SQL
        /// </summary>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public string GetLowValuesInDetailListSQL(string whereStr)
        {
            return assetProcessor.GetLowValuesInDetailListSQL(whereStr);
        }
        /// <summary>
        /// 验收确认
        /// </summary>
        /// <param name="strInputIds"></param>
        /// <returns></returns>
        public MsResult ConfirmInput(string strInputIds)
        {
            return assetProcessor.ConfirmInput(strInputIds);
        }
        /// <summary>
        /// 验证验收是否未完成
        /// </summary>
        /// <param name="strInputIds"></param>
        /// <returns></returns>
        public string ValidateInputStatus(string strInputIds)
        {
            return assetProcessor.ValidateInputStatus(strInputIds);
        }
        /// <summary>
        /// 验证验收单是不是为空
        /// </summary>
        /// <param name="strInputIds"></param>
        /// <returns></returns>
        public string ValidateInputDetailIsNo(string strInputIds)
        {
            return assetProcessor.ValidateInputDetailIsNo(strInputIds);
        }
        /// <summary>
        /// 获取打印信息
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public DataSet GetInput(string ids)
        {
            return assetProcessor.GetInput(ids);
        }

        /// <summary>
        /// 验收删除
        /// </summary>
        /// <param name="strInputIds"></param>
        /// <returns></returns>
        public MsResult DeleteInput(string strInputIds)
        {
            return assetProcessor.DeleteInput(strInputIds);
        }

        /// <summary>
        /// 验收保存
        /// </summary>
        /// <param name="msInput"></param>
        /// <param name="type">save Confirm</param>
        /// <returns></returns>
        public MsResult SaveInput(MsInput msInput, string type)
        {
            MsResult msResult = new MsResult();
            // A null input is rejected here with result code -999 and a message, without reaching
            // the processor; any non-null input is passed through as is, along with the
            // save/confirm type.
            if (null == msInput)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            return assetProcessor.SaveInput(msInput, type);
        }
        /// <summary>
        /// 客户端验证物品是不是已有验收
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public MsInput GetLowValuesIn(string mid, ref List<MsLvc> list)
        {
            // The list is passed by reference, so the processor may replace the caller's list as
            // well as returning the acceptance.
            return assetProcessor.GetLowValuesIn(mid, ref list);
        }
        /// <summary>
        /// 验收单信息
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public DataSet GetLowValuesIn(string mid)
        {
            return assetProcessor.GetLowValuesIn(mid);
        }

    }
}
