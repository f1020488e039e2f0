using System.Collections.Generic;
using Callemex.Lvc.Message;
using Callemex.Message;
using System.Data;
using Callemex.Utils;

namespace Callemex.Lvc
{
    /// <summary>
    /// Client facade over ILvcAst: each method forwards to the processor loaded at construction.
    /// </summary>
    public class LvcAstBLL
    {
        private ILvcAst processor;

        public LvcAstBLL()
        {
            string DllFile = "Callemex.Lvc.dll";
            string DllClass = "Callemex.Lvc.LvcAst";
            // Loads the class by name from the dll at run time; the "as" cast leaves processor
            // null if the object is not an ILvcAst, and then every call below throws
            // NullReferenceException.
            processor = Utils.Factory.CreateObject(DllFile, DllClass, Utils.ImportComponentType.DotNetDll, null) as ILvcAst;
        }


        /// <summary>
        /// 获取物品列表SQL
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetLvcAstListSQL(MsQuery msQuery)
        {
            return processor.GetLvcAstListSQL(msQuery);
        }
        /// <summary>
        /// 库存
        /// </summary>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public DataTable GetLvcAstStockList(string whereStr)
        {
            return processor.GetLvcAstStockList(whereStr);
        }
        /// <summary>
        /// 低耗仓库 添加接口 低耗可用量 
        /// </summary>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public string GetLvcAstStockListSQL(string whereStr)
        {
            return processor.GetLvcAstStockListSQL(whereStr);
        }

        /// <summary>
        /// 库存
        /// </summary>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public DataSet GetLvcAstStockCount(string whereStr)
        {
            return processor.GetLvcAstStockCount(whereStr);
        }

        /// <summary>
        /// 获取流水号
        /// </summary>
        /// <param name="tmpType">tmpType(申购单1A 调拨单2B 退库单3C 出库单4D 资产盘点单5E 入库单6F)+年月日6位</param>
        /// <returns></returns>
        public int GetMaxValueByDateTime(string tmpType)
        {
            return processor.GetMaxValueByDateTime(tmpType);
        }

        /// <summary>
        /// 保存物品（区分新增和修改）-错误返回MsResult对象的resultNum为“-999”其他返回保存的行数
        /// </summary>
        /// <param name="msAst"></param>
        /// <returns></returns>
        public MsResult SaveAsset(MsLvc msAst)
        {
            MsResult msResult = new MsResult();
            // A null item never reaches the processor; the caller gets resultNum "-999" with a
            // failure message instead.
            if (null == msAst)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            // On a non-null item the processor's result is returned as is, including its own error
            // codes.
            return processor.SaveAsset(msAst);
        }
        /// <summary>
        /// 获取资产信息对象
        /// </summary>
        /// <param name="assetId">资产编码</param>
        /// <param name="enOperType">操作类型</param>
        /// <returns></returns>
        public MsLvc GetAssetObject(string assetId, eGetAstOper enOperType)
        {
            return processor.GetAssetObject(assetId, enOperType);
        }

        /// <summary>
        /// 验证订单中的资产是否存在
        /// </summary>
        /// <param name="assetIds">资产编码串</param>
        /// <returns></returns>
        public string ValidateAssetOrder(string assetIds)
        {
            return processor.ValidateAssetOrder(assetIds);
        }

        /// <summary>
        /// 批量删除资产
        /// </summary>
        /// <param name="assetIds">资产编码串</param>
        /// <returns></returns>
        public bool DeleteAssets(string assetIds)
        {
            return processor.DeleteAssets(assetIds);
        }
        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="codeStr"></param>
        /// <param name="mid"></param>
        /// <returns></returns>
        public bool VerificationCode(string codeStr, string mid)
        {
            return processor.VerificationCode(codeStr, mid);
        }
        /// <summary>
        /// 低耗物品验收时的弹窗物品列表
        /// </summary>
        /// <param name="whereStr"></param>
        /// <param name="addressId"></param>
        /// <returns></returns>
        public List<MsLvc> GetLvcAstList(string whereStr, string addressId)
        {
            return processor.GetLvcAstList(whereStr, addressId);
        }
        /// <summary>
        /// 条码获取物品信息
        /// </summary>
        /// <param name="codeStr"></param>
        /// <param name="addressId"></param>
        /// <returns></returns>
        public MsLvc GetCodeLvc(string codeStr, string addressId)
        {
            return processor.GetCodeLvc(codeStr, addressId);
        }

        /// <summary>
        /// Passes address and assetId through unchanged.
        /// </summary>
        public DataSet GetStore(string address, string assetId)
        {
            return processor.GetStore(address, assetId);
        }
    }
}
