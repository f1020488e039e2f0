/*
 * Wraps one asset processor, an IAsset obtained from Callemex.Utils.Factory in the constructor,
 * and most methods pass their arguments to it and return its result unchanged. Several write
 * methods return an MsResult with resultNum "-999" on null or empty input before the processor is
 * reached, and EamSaveAsset does the same with "-1". Category, address and supplier lookups go
 * instead to an AstTypeBLL, DepAddrBLL or SupplierBLL created for that call. Only the stock-file
 * and edit-file readers do real work here, parsing pipe-separated text lines into MsStock and
 * MsModifyAst objects. The processor field is shared by all forwarding calls, and after Release
 * any of them throws NullReferenceException.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产业务逻辑类
    /// </summary>
    public class AssetBLL : BaseBLL
    {
        /// <summary>
        /// Set once in the constructor and read by every forwarding method; Release sets it to
        /// null, so a call made on this instance after that dereferences null and throws.
        /// </summary>
        private IAsset assetProcessor;//IAsset对象

        /// <summary>
        /// 构造函数
        /// </summary>
        public AssetBLL()
        {
            string mmpAssemblyPath = "Callemex.Asm.dll";
            string mmpKindName = "Callemex.Asm.Asset";

            // Whatever Factory.CreateObject returns for this assembly file and type name is cast
            // to IAsset; an object of another type makes the cast throw InvalidCastException, so
            // no AssetBLL is constructed.
            this.assetProcessor = (IAsset)Callemex.Utils.Factory.CreateObject(mmpAssemblyPath, mmpKindName, ImportComponentType.DotNetDll, null);
        }
        /// <summary>
        /// 释放对象
        /// </summary>
        public void Release()
        {
            // Only drops the reference and calls nothing on the processor; any later call on this
            // instance, for example GetAssetList, dereferences null and throws.
            assetProcessor = null;
        }

        /// <summary>
        /// 资产查询方法
        /// </summary>
        /// <param name="msAstQuery">查询对象</param>
        /// <returns>资产信息列表</returns>
        public DataSet GetAssetList(MsQuery msAstQuery)
        {
            // Uses the processor's one-argument GetAssetList; the overloads taking operType are
            // reached through GetAssetListByType.
            return this.assetProcessor.GetAssetList( msAstQuery);
        }





        /// <summary>
        /// 资产查询方法
        /// </summary>
        /// <param name="msAstQuery">查询对象</param>
        /// <returns>资产信息列表</returns>
        public DataSet GetAssetListByType(string operType, MsQuery msAstQuery)
        {
            // Two-argument GetAssetList on the processor; GetAssetListAllByType uses this same
            // call after it has shortened the query's SQL.
            return this.assetProcessor.GetAssetList(operType, msAstQuery);
        }

        /// <summary>
        /// 获取所有满足条件的资产ID串
        /// </summary>
        /// <param name="msAstQuery">查询对象</param>
        /// <returns>资产ID串</returns>
        public string GetAllAssetId(string operType, MsQuery msAstQuery)
        {
            // Neither operType nor the query is checked here, so null values go to the processor
            // as given.
            return this.assetProcessor.GetAllAssetId(operType, msAstQuery);
        }

        /// <summary>
        /// 资产查询方法
        /// </summary>
        /// <param name="msQuery">查询对象</param>
        /// <returns>资产信息列表</returns>
        public DataSet GetAssetSum(string operType, MsQuery msQuery)
        {
            // Calls the processor's GetAssetSum rather than GetAssetList, even though the summary
            // matches the list methods.
            return this.assetProcessor.GetAssetSum(operType, msQuery);
        }
        /// <summary>
        /// 资产查询方法
        /// </summary>
        /// <param name="msAstQuery">查询对象</param>
        /// <returns>资产信息列表</returns>
        public DataSet GetAssetListByType(string operType, MsQuery msAstQuery, bool isRight)
        {
            // The isRight flag goes to the processor untouched; this class applies no filtering of
            // its own.
            return this.assetProcessor.GetAssetList(operType, msAstQuery, isRight);
        }

        /// <summary>
        /// 根据查询条件获取资产查询sql语句
        /// </summary>
        /// <param name="msQuery">查询对象</param>
        /// <returns>资产查询sql语句</returns>
        public string GetAssetListSQL(MsQuery msQuery)
        {
            // Only returns the SQL text built by the processor; nothing is run against the
            // database here.
            return this.assetProcessor.GetAssetListSQL(msQuery);
        }
        /// <summary>
        /// 获取动态字段信息
        /// </summary>
        /// <param name="fieldStr"></param>
        /// <param name="msAstQuery"></param>
        /// <returns></returns>
        public DataSet GetAssetDynamicFieldInfo(string fieldStr, MsQuery msAstQuery)
        {
            // fieldStr and the query are handed over unchanged.
            return this.assetProcessor.GetAssetDynamicFieldInfo(fieldStr, msAstQuery);
        }

        /// <summary>
        /// 获取自定义查询条件中用到的关系列表
        /// </summary>
        /// <returns></returns>
        public List<DictLib> GetClauseRelDicts()
        {
            // A new list is built on each call, always in this order: display "--" with an empty
            // value, then the two entries whose values are the SQL keywords AND and OR.
            List<DictLib> dicts = new List<DictLib>();
            DictLib dict = new DictLib("--", "");
            dicts.Add(dict);
            dict = new DictLib("并且", "AND");
            dicts.Add(dict);
            dict = new DictLib("或者", "OR");
            dicts.Add(dict);
            return dicts;
        }

        /// <summary>
        /// 获取大分类列表
        /// </summary>
        /// <param name="bAllowHeader"></param>
        /// <param name="headText"></param>
        /// <param name="headValue"></param>
        /// <returns></returns>
        public List<DictLib> GetBigAstTypeDicts( bool bAllowHeader, string headText, string headValue)
        {
            // This empty list is replaced by the one AstTypeBLL returns, so the header arguments
            // are handled entirely inside GetBigAstTypes.
            List<DictLib> dicts = new List<DictLib>();

            //获取用户管辖范围内的大资产分类
            AstTypeBLL typeMgr = new AstTypeBLL();
            dicts = typeMgr.GetBigAstTypes( bAllowHeader, headText, headValue);
            // Clearing the local is the only cleanup; no Release is called on AstTypeBLL, unlike
            // DepAddrBLL in GetDepAddressDicts.
            typeMgr = null;
            return dicts;
        }

        /// <summary>
        /// 获取小资产分类
        /// </summary>
        /// <param name="upAstType"></param>
        /// <param name="bAllowHeader"></param>
        /// <param name="headText"></param>
        /// <param name="headValue"></param>
        /// <returns></returns>
        public List<DictLib> GetSubAstTypeDicts(string upAstType, bool bAllowHeader, string headText, string headValue)
        {
            List<DictLib> dicts = new List<DictLib>();
            // With no parent category there is nothing to look up: the result holds only the
            // header entry when bAllowHeader is set, otherwise it is empty, and AstTypeBLL is
            // never created. For example, "" with bAllowHeader true and header ("--", "") yields
            // one item.
            if (string.IsNullOrEmpty(upAstType))
            {
                if (bAllowHeader)
                {
                    dicts.Add(new DictLib(headText, headValue));
                }
                return dicts;
            }
            //获取用户管辖范围内的小资产分类
            AstTypeBLL typeMgr = new AstTypeBLL();
            // For a non-empty parent the header flag and text go to AstTypeBLL.GetSubAstTypes,
            // which decides whether to add the header.
            dicts = typeMgr.GetSubAstTypes(upAstType, bAllowHeader, headText, headValue);
            typeMgr = null;
            return dicts;
        }
        /// <summary>
        /// 获取存放地点列表
        /// </summary>
        /// <param name="bAllowHeader"></param>
        /// <param name="headText"></param>
        /// <param name="headValue"></param>
        /// <returns></returns>

        public List<DictLib> GetDepAddressDicts(bool bAllowHeader, string headText, string headValue)
        {
            List<DictLib> dicts = new List<DictLib>();
            DepAddrBLL addrMgr = new DepAddrBLL();
            // The empty first argument is passed to GetAllAddress as is, and the list it returns
            // replaces the one created above.
            dicts = addrMgr.GetAllAddress("", bAllowHeader, headText, headValue);
            // Release runs before the return; the returned list is already held in dicts.
            addrMgr.Release();
            addrMgr = null;
            return dicts;
        }
        /// <summary>
        /// 删除出错单据
        /// </summary>
        /// <param name="billNum">单据号</param>
        /// <param name="billType">单据类型</param>
        /// <returns>操作结果</returns>
        public MsResult DelErrorBill(string billNum, string billType)
        {
            // Neither billNum nor billType is checked here; empty values go to the processor.
            return this.assetProcessor.DelErrorBill(billNum, billType);
        }
        /// <summary>
        /// 获取出错的盘点和调卡单
        /// </summary>
        /// <param name="billNum">单据号</param>
        /// <param name="billType">单据类型[sj-盘点;tk-调卡]</param>
        /// <returns>返回出错信息集合</returns>
        public List<MsAsset> GetErrorBill(string billNum, string billType)
        {
            // Returns the processor's list as is; no filtering on billType happens in this class.
            return this.assetProcessor.GetErrorBill(billNum, billType);
        }

        #region 资产管理
        /// <summary>
        /// 根据资产编号获取资产对象
        /// </summary>
        /// <param name="assetId">资产编号</param>
        /// <returns>资产对象</returns>
        public MsAsset GetAssetObject(string assetId, eGetAstOper enOperType)
        {
            MsAsset astObject = null;
            // A null or empty id returns null without reaching the processor, so callers must
            // handle null as well as whatever the processor returns for an unknown id.
            if (string.IsNullOrEmpty(assetId))
                return astObject;
            astObject = this.assetProcessor.GetAssetObject(assetId, enOperType);
            return astObject;
        }


        /// <summary>
        /// 根据查询条件获取资产对象列表
        /// </summary>
        /// <param name="msAstQuery">查询对象</param>
        /// <returns>资产对象列表</returns>
        public List<MsAsset> GetAssetObjList(MsQuery msAstQuery)
        {
            // The query object goes to the processor unchanged.
            return this.assetProcessor.GetAssetObjList(msAstQuery);
        }

       
        /// <summary>
        /// 保存资产业务对象
        /// </summary>
        /// <param name="msAst"></param>
        /// <param name="mainAstId">标识为新增还是修改</param>
        /// <returns>操作结果</returns>
        public MsResult SaveAsset(MsAsset msAst, string mainAstId)
        {
            MsResult result = new MsResult();
            // Null input never reaches the processor; the caller gets resultNum "-999" and a
            // missing-parameter message instead of an exception. The same guard and code are used
            // in SaveModifyBatchAsset, SaveTemp, DeleteAsset, SaveSignInfo, SaveExpandInfo and
            // DelAsset.
            if (null == msAst)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            // The processor's result replaces the MsResult created above, so that object is only
            // returned on the guard path.
            result = this.assetProcessor.Save(msAst, mainAstId);
            return result;
        }
        /// <summary>
        /// 保存批量修改资产业务对象
        /// </summary>
        /// <param name="msAst"></param>
        /// <param name="mainAstId">标识为新增还是修改</param>
        /// <returns>操作结果</returns>
        public MsResult SaveModifyBatchAsset(MsAsset msAst, string mainAstId)
        {
            MsResult result = new MsResult();
            // Same guard as SaveAsset; only msAst is checked, so a null or empty mainAstId still
            // reaches the processor.
            if (null == msAst)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            result = this.assetProcessor.SaveModifyBatchAsset(msAst, mainAstId);
            return result;
        }

        /// <summary>
        /// 保存资产业务临时对象
        /// </summary>
        /// <param name="msAst"></param>
        /// <returns>操作结果</returns>
        public MsResult SaveTemp(MsAsset msAst)
        {
            MsResult result = new MsResult();
            // Only null is rejected; an MsAsset whose fields are empty goes on to the processor's
            // SaveTemp.
            if (null == msAst)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            result = this.assetProcessor.SaveTemp(msAst);
            return result;
        }
        /// <summary>
        ///  删除资产
        /// </summary>
        /// <param name="assetId">资产编号</param>
        /// <returns>操作结果</returns>
        public MsResult DeleteAsset(string assetId)
        {
            MsResult result = new MsResult();
            // Empty counts as missing as well as null; DeleteAssets further down has no such
            // guard.
            if (string.IsNullOrEmpty(assetId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            result = this.assetProcessor.Delete(assetId);
            return result;
        }
        /// <summary>
        /// 获取资产子分类字典列表
        /// </summary>
        /// <param name="upTypeId">上一级资产分类编号</param>
        /// <param name="bAllowHeader">是否需要表头</param>
        /// <param name="headText">表头显示</param>
        /// <param name="headValue">表头内容</param>
        /// <returns>资产分类字典列表</returns>
        public List<DictLib> GetSubAstTypes(string upTypeId, bool bAllowHeader, string headText, string headValue)
        {
            List<DictLib> astTypeDicts = new List<DictLib>();
            // Unlike GetSubAstTypeDicts, an empty parent returns an empty list even when
            // bAllowHeader is true, so no header entry is added.
            if (string.IsNullOrEmpty(upTypeId))
                return astTypeDicts;
            AstTypeBLL astTypeBLL = new AstTypeBLL();
            astTypeDicts = astTypeBLL.GetSubAstTypes(upTypeId, bAllowHeader, headText, headValue);
            astTypeBLL = null;
            return astTypeDicts;
        }

        #endregion

        #region 供应商相关

        /// <summary>
        /// 根据供应商编号获取供应商对象
        /// </summary>
        /// <param name="supplierId">供应商编号</param>
        /// <returns>供应商对象</returns>
        public MsSupplier GetSupplierObject(string supplierId)
        {
            MsSupplier msSupplier = null;
            // An empty id returns null without creating a SupplierBLL.
            if (string.IsNullOrEmpty(supplierId))
                return msSupplier;
            SupplierBLL supplierMangr = new SupplierBLL();
            // The returned supplier object comes straight from SupplierBLL; this method adds no
            // checks of its own.
            msSupplier = supplierMangr.getSupplierObject(supplierId);
            supplierMangr = null; ;
            return msSupplier;
        }

        #endregion

        #region AstSign-签到信息
        /// <summary>
        /// 保存扩展资产关系（兼容扩展和优化2项----231900）
        /// </summary>
        /// <param name="mainAstId">父资产id</param>
        /// <param name="keyAstIds">子资产id</param>
        /// <returns></returns>
        public MsResult SaveSignInfo(string mainAstId, string keyAstIds)
        {
            MsResult result = new MsResult();
            // Both ids must be non-empty, and if either is missing "-999" is returned before the
            // processor is called. keyAstIds is passed as one string, so any splitting of several
            // ids inside it happens in the processor.
            if (string.IsNullOrEmpty(mainAstId) || string.IsNullOrEmpty(keyAstIds))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            result = this.assetProcessor.SaveSignInfo(mainAstId, keyAstIds);
            return result;
        }

        /// <summary>
        /// Same contract as SaveSignInfo: both arguments are required or "-999" comes back;
        /// otherwise the processor's SaveExpandInfo result is returned unchanged.
        /// </summary>
        public MsResult SaveExpandInfo(string mainAstId, string keyAstIds)
        {
            MsResult result = new MsResult();
            if (string.IsNullOrEmpty(mainAstId) || string.IsNullOrEmpty(keyAstIds))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            result = this.assetProcessor.SaveExpandInfo(mainAstId, keyAstIds);
            return result;
        }



        /// <summary>
        /// 获取符合条件的所有资产
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetAllAstIds(MsQuery msQuery)
        {
            // Takes only the query; GetAllAssetId above also passes an operType to a different
            // processor method.
            return this.assetProcessor.GetAllAstIds(msQuery);
        }
        /// <summary>
        /// 根据主资产编号查询已扩展（优化）资产
        /// </summary>
        /// <param name="mainAstId">主资产编号</param>
        /// <returns>扩展的资产信息集</returns>
        public DataSet GetExpSignAstsByMain(string mainAstId)
        {
            // There is no empty-id check, so an empty mainAstId reaches the processor.
            return this.assetProcessor.GetExpSignAstsByMain(mainAstId);
        }
        /// <summary>
        /// Answers false for a null or empty id without asking the processor, and otherwise returns
        /// the processor's answer.
        /// </summary>
        public bool IsHasImage(string assetId)
        {
            bool isHasImage = false;
            if(string.IsNullOrEmpty(assetId))
                return isHasImage;
            isHasImage = this.assetProcessor.IsHasImage(assetId);
            return isHasImage;
        }
        /// <summary>
        /// 获取已扩展或签到的资产编号串
        /// </summary>
        /// <returns></returns>
        public string GetExpSignAstIds()
        {
            // Takes no filter; the whole id string comes from the processor.
            return this.assetProcessor.GetExpSignAstIds();
        }
        #endregion


        /// <summary>
        /// 资产(导出)
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="msQuery"></param>
        /// <param name="operType"></param>
        public void OutAstsExcel(ref StringBuilder sb, MsQuery msQuery, string operType)
        {
            // Because sb is passed by ref, the processor can append to it or assign a new builder,
            // so callers should read sb after the call rather than keep an earlier reference.
            assetProcessor.OutAstsExcel(ref sb, msQuery, operType);
        }

       /// <summary>
       /// excel 导出
       /// </summary>
       /// <param name="sb"></param>
       /// <param name="dSet"></param>
        public void OutAstsExcel(ref StringBuilder sb, DataSet dSet)
        {
            // Same ref contract as above, but the rows come from a DataSet the caller already
            // holds, so no query object is involved.
            assetProcessor.OutAstsExcel(ref sb, dSet);
        }

        /// <summary>
        /// 更新资产的状态
        /// </summary>
        /// <param name="assetId">资产户条码</param>
        /// <param name="status">资产状态[在用]</param>
        /// <returns></returns>
        public MsResult UpdateAssetStatus(string assetId, string status)
        {
            // status is passed verbatim, and no check is made on either argument.
            return assetProcessor.UpdateAssetStatus(assetId, status);
        }
        /// <summary>
        /// 拆分资产方法
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public MsResult SplitAsset(string assetId)
        {
            return assetProcessor.SplitAsset(assetId);
        }
        /// <summary>
        /// 更新标签打印次数
        /// </summary>
        /// <param name="astIdArray">标签id</param>
        public void UpdatePrintCount(string astIdArray)
        {
            // Nothing is returned, so the caller cannot see here whether the count update
            // succeeded.
            assetProcessor.UpdatePrintCount(astIdArray);
        }
        /// <summary>
        /// 根据状态值查找审核信息列表
        /// </summary>
        /// <param name="auditStatus"></param>
        /// <returns></returns>
        public DataSet GetAuditInfoList(string auditStatus)
        {
            return assetProcessor.GetAuditInfoList(auditStatus);
        }
        /// <summary>
        /// 加载资产编辑界面表格列
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="viewCtlName"></param>
        /// <param name="isCheck"></param>
        public void LoadASPxGridViewColumns(ref ASPxGridView grid, string viewCtlName, bool isCheck)
        {
            // grid is passed by ref, and the processor sets up the columns on the control the
            // caller supplies.
            assetProcessor.LoadASPxGridViewColumns(ref grid, viewCtlName, isCheck);

        }
        /// <summary>
        /// 按指定字段加载资产编辑界面表格列
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="fieldString"></param>
        /// <param name="viewCtlName"></param>
        /// <param name="isCheck"></param>
        public void LoadASPxGridViewColumns(ref ASPxGridView grid, string fieldString, string viewCtlName, bool isCheck)
        {
            // Same as the overload above, but fieldString is also handed to the processor.
            assetProcessor.LoadASPxGridViewColumns(ref grid, fieldString, viewCtlName, isCheck);
        }
        /// <summary>
        /// 根据资产编号查询查看界面信息
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="assetId"></param>
        public void GetAssetViewInfo(ref StringBuilder sb, string assetId)
        {
            // The view content is written into sb by the processor; this method returns nothing
            // else.
            assetProcessor.GetAssetViewInfo(ref sb, assetId);
        }
        /// <summary>
        /// 根据资产编号获取打印字符串
        /// </summary>
        /// <param name="astIdArray"></param>
        /// <returns></returns>
        public string GetPrintString(string astIdArray)
        {
            // The id string is passed as one value, and the processor's print string is returned
            // unchanged.
            return assetProcessor.GetPrintString(astIdArray);
        }
        /// <summary>
        /// 删除资产
        /// </summary>
        /// <param name="assetIds">资产编号</param>
        /// <returns>操作结果</returns>
        public MsResult DeleteAssets(string assetIds)
        {           
            // No empty check here; DelAsset further down wraps this same processor call with the
            // "-999" guard.
            return assetProcessor.DeleteAssets(assetIds);
        } 
         /// <summary>
        /// 删除特征资产
        /// </summary>
        /// <param name="assetIds">资产编号</param>
        /// <returns>操作结果</returns>
        public MsResult DeleteSign(string assetIds)
        {           
            // The id string goes to the processor's DeleteSign unchecked.
            return assetProcessor.DeleteSign(assetIds);
        } 
        /// <summary>
        /// 判断该资产是否已扩展或已签到
        /// </summary>
        /// <param name="assetId">资产编号</param>
        /// <returns>操作结果</returns>
        public bool IsSignOrExpand(string assetId)
        {
            // Plain pass-through, with no empty-id shortcut like the one IsHasImage has.
            return assetProcessor.IsSignOrExpand(assetId);
        }
        /// <summary>
        /// 获取资产表单格式转换信息
        /// </summary>
        /// <returns></returns>
        public List<MsAssetDict> GetEditPageLabelInfo()
        {
            // Returns the processor's list for the edit page; GetViewPageLabelInfo gets the
            // view-page list from a separate processor method.
            return assetProcessor.GetEditPageLabelInfo();
        }
        /// <summary>
        /// 获取资产查看转换信息
        /// </summary>
        /// <returns></returns>
        public List<MsAssetDict> GetViewPageLabelInfo()
        {
            return assetProcessor.GetViewPageLabelInfo();
        }
        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="msAst">资产对象</param>
        /// <param name="assetIds">资产Id，多个用,分开</param>
        /// <returns></returns>
        public MsResult BatchEditAssetById(MsAsset msAst,string assetIds)
        {
            // Both the template asset and the comma-separated ids reach the processor unchecked;
            // BatchEditTempAssetById does the same for temporary assets.
            return assetProcessor.BatchEditAssetById(msAst,assetIds);
        }
        /// <summary>
        /// 获取资产卡片打印信息
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="assetId"></param>
        public void GetPrintCardViewInfo(ref StringBuilder sb, string assetId)
        {
            // Output is written into sb the same way as GetAssetViewInfo, but through the
            // processor's print-card method.
            assetProcessor.GetPrintCardViewInfo(ref sb, assetId);
        }

        /// <summary>
        /// Forwards the query to the processor's GetNoCountAssetList and returns its DataSet
        /// unchanged.
        /// </summary>
        public DataSet GetNoCountAssetList(MsQuery msAstQuery)
        {
             return assetProcessor.GetNoCountAssetList(msAstQuery);
        }
        /// <summary>
        /// 获取资产的操作履历信息
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public DataSet GetAssetHistoryInfo(string assetId)
        {
            // The id goes unchecked to the processor, and the history rows come back as a DataSet.
            return assetProcessor.GetAssetHistoryInfo(assetId);
        }
        /// <summary>
        /// 是否包含特征和扩展
        /// </summary>
        /// <param name="assetIds"></param>
        /// <returns></returns>
        public string ValidateIsContainExpandOrSignature(string assetIds)
        {
            // The processor's string is returned as is; this method does not turn it into a yes or
            // no answer.
            return assetProcessor.ValidateIsContainExpandOrSignature(assetIds);
        }

        /// <summary>
        /// 更新标签是否已加载打印控件
        /// </summary>
        public MsResult UpdateIsPrintLable(string assetId, string isPrint)
        {
            // isPrint is a string flag and is passed through without conversion.
            return assetProcessor.UpdateIsPrintLable(assetId, isPrint);
        }

        /// <summary>
        /// 获取所有满足条件的资产的实际数量
        /// </summary>
        /// <param name="msAstQuery">查询对象</param>
        /// <returns>资产数量</returns>
        public string GetRealAssetCounts(string operType, MsQuery msAstQuery)
        {
            // The count comes back as a string; GetAssetCountByType returns an int from a
            // different processor method.
            return this.assetProcessor.GetRealAssetCounts(operType, msAstQuery);
        }

        /// <summary>
        /// 冻结资产
        /// </summary>
        /// <param name="assetIds">资产编号</param>
        /// <param name="isFrozen">true-冻结；fase-解冻</param>
        /// <returns></returns>
        public MsResult FrozenAssetForStock(string assetIds, bool isFrozen) 
        {
            // The id string and the flag are passed together; one call handles both freezing and
            // unfreezing.
            return this.assetProcessor.FrozenAssetForStock(assetIds, isFrozen);
        }

        /// <summary>
        /// Takes no arguments and returns the processor's result as is.
        /// </summary>
        public MsResult isAllFrozen()
        {
            return this.assetProcessor.isAllFrozen();
        }
        /// <summary>
        /// 获取数量
        /// </summary>
        /// <param name="operType"></param>
        /// <param name="msAstQuery"></param>
        /// <returns></returns>
        public int GetAssetCountByType(string operType, MsQuery msAstQuery)
        {
            // Calls GetAssetCount, not GetRealAssetCounts, and returns its int directly.
            return assetProcessor.GetAssetCount(operType, msAstQuery);
        }

        /// <summary>
        /// 分页全部取值
        /// </summary>
        /// <param name="operType"></param>
        /// <param name="msAstQuery"></param>
        /// <returns></returns>
        public DataSet GetAssetListAllByType(string operType, MsQuery msAstQuery) 
        {
            // baseMeno10 must hold SQL containing the exact text "where rownum", and everything
            // from there on is cut off, which drops the row limit. For example, "select * from t
            // where rownum <= 50" becomes "select * from t ". The match is case-sensitive, so
            // without that text IndexOf gives -1 and Remove throws ArgumentOutOfRangeException,
            // while a null baseMeno10 throws NullReferenceException.
            string sql_stockAssetAll = msAstQuery.baseMeno10;
            sql_stockAssetAll = sql_stockAssetAll.Remove(sql_stockAssetAll.IndexOf("where rownum"));
            // The shortened SQL is written back into the caller's MsQuery, so passing that object
            // in again would fail, because the search text is no longer there.
            msAstQuery.baseMeno10 = sql_stockAssetAll;

            // Same processor call as GetAssetListByType, now running on the shortened SQL.
            return this.assetProcessor.GetAssetList(operType, msAstQuery);
        }



        /// <summary>
        /// 获取盘点信息
        /// </summary>
        /// <param name="checkFileName"></param>
        /// <returns></returns>
        public MsStock getCheckFileData(string checkFileName, string stockRecId)
        {
            // The file is read with the system default encoding, and the Close call near the end
            // is the only place the reader is released.
            System.IO.StreamReader reader = new System.IO.StreamReader(checkFileName, System.Text.Encoding.Default);
            string sLine = string.Empty;
            string[] checkDatas;

            MsStock msStock = new MsStock();
            msStock.recId = stockRecId;
            List<MsStockRel> lstStockRel = new List<MsStockRel>();
            List<MsStockRel> lstStockRelNo = new List<MsStockRel>();
            MsStockRel msStockRel;
            // Peek returns -1 at the end of the stream, which ends the loop; each pass consumes
            // one line.
            while (reader.Peek() > 0)//do while循环，一直到文件尾
            {
                sLine = reader.ReadLine();
                //资产编号|日期|时间|数量
                checkDatas = sLine.Split('|');
                // Lines with fewer than four fields are skipped silently, and fields after the
                // fourth are ignored.
                if (checkDatas.Length < 4)
                    continue;
                msStockRel = new MsStockRel();
                msStockRel.assetCode = checkDatas[0];
                // Date and time are joined with a single space; for example "A1|D|T|5" gives
                // assetCode "A1" and stockDt "D T".
                msStockRel.stockDt = checkDatas[1] + " " + checkDatas[2];
                // This overload never reads the quantity field, so every accepted line counts as
                // "1.00", and the 5 in the example above is dropped.
                msStockRel.stockCount = "1.00";
                lstStockRel.Add(msStockRel);
            }
            // Entries keep file order, and a repeated asset code produces separate entries rather
            // than a summed count.
            msStock.stockRel = lstStockRel;
            reader.Close();

            msStockRel = null;
            lstStockRel = null;
            lstStockRelNo = null;

            return msStock;
        }

        /// <summary>
        /// 获取盘点信息
        /// </summary>
        /// <param name="checkFileName"></param>
        /// <returns></returns>
        public MsStock getCheckFileData(string checkFileName, string stockRecId, string typeConfig)
        {
            // Parsing matches the two-argument overload; typeConfig changes only how stockCount is
            // filled.
            System.IO.StreamReader reader = new System.IO.StreamReader(checkFileName, System.Text.Encoding.Default);
            string sLine = string.Empty;
            string[] checkDatas;

            MsStock msStock = new MsStock();
            msStock.recId = stockRecId;
            List<MsStockRel> lstStockRel = new List<MsStockRel>();
            List<MsStockRel> lstStockRelNo = new List<MsStockRel>();
            MsStockRel msStockRel;

            while (reader.Peek() > 0)//do while循环，一直到文件尾
            {
                sLine = reader.ReadLine();
                //资产编号|日期|时间|数量
                checkDatas = sLine.Split('|');
                if (checkDatas.Length < 4)
                    continue;
                msStockRel = new MsStockRel();
                msStockRel.assetCode = checkDatas[0];
                msStockRel.stockDt = checkDatas[1] + " " + checkDatas[2];

                // Comparison is exact and case-sensitive; a null typeConfig throws
                // NullReferenceException here.
                if (typeConfig.Equals("MC50")) //数量可以修改
                {

                    // MC50 takes the fourth field as the count and falls back to "0" when it is
                    // empty. For example, "A1|D|T|" splits into four fields with the last one
                    // empty and gives "0", while "A1|D|T|3" gives "3".
                    msStockRel.stockCount = string.IsNullOrEmpty(checkDatas[3]) ? "0" : checkDatas[3];
                }
                else if (typeConfig.Equals("PT850"))
                {
                    // PT850 behaves like the two-argument overload and fixes the count at "1.00".
                    msStockRel.stockCount = "1.00";

                }
                else
                {
                }

                // For any other typeConfig, stockCount is not assigned in this loop, yet the entry
                // is still added with whatever value MsStockRel holds by default.
                lstStockRel.Add(msStockRel);
            }
            msStock.stockRel = lstStockRel;
            reader.Close();

            msStockRel = null;
            lstStockRel = null;
            lstStockRelNo = null;

            return msStock;
        }

        /// <summary>
        /// 获取资产修改信息
        /// </summary>
        /// <param name="editFileName"></param>
        /// <returns></returns>
        public List<MsModifyAst> getEditFileData(string editFileName)
        {
            // The list starts empty, so an empty file or one with only a header line returns no
            // entries.
            List<MsModifyAst> list = new List<MsModifyAst>();

            System.IO.StreamReader reader = new System.IO.StreamReader(editFileName, System.Text.Encoding.Default);
            int iCount = 0;
            string sLine = string.Empty;
            while (reader.Peek() > 0)//do while循环，一直到文件尾
            { 
                // The first line read is discarded as a header, and iCount exists only to tell
                // that line apart from the rest.
                if (iCount == 0)
                {
                    sLine = reader.ReadLine();
                    iCount++;
                }
                else
                {
                    sLine = reader.ReadLine();
                    //資產編碼|資產條碼|資產名稱|使用部門|使用人|原值|狀態|購置日期|
                    string[] splitString = sLine.Split('|');
                    // Only lines that split into exactly eight fields are used. For example,
                    // "a|b|c|d|e|f|g|h" is taken, while the same line ending with an extra '|'
                    // splits into nine fields and is skipped.
                    if (splitString.Length == 8)
                    {
                        MsModifyAst msModifyAst = new MsModifyAst();
                        // Fields are mapped by position: 0 code, 1 name, 2 department name, 3
                        // login name, 4 user name, 5 original worth, 6 status text, 7 purchase
                        // date. All stay raw strings with no trimming or checks.
                        msModifyAst.assetCode = splitString[0]; 
                        msModifyAst.assetName = splitString[1];
                        msModifyAst.useDeptName = splitString[2];
                        msModifyAst.userLoginName = splitString[3];
                        msModifyAst.useUserName = splitString[4];
                        msModifyAst.assetOriWorth = splitString[5];
                        msModifyAst.statusDesc = splitString[6];
                        msModifyAst.purDt = splitString[7];
                        list.Add(msModifyAst);

                        msModifyAst = null;
                    }

                }

            }
            // As in getCheckFileData, this Close is the only place the reader is released.
            reader.Close();

            return list;
        }

        /// <summary>
        /// 获取Excel导出的信息
        /// </summary>
        /// <returns></returns>
        public string GetExcelClause()
        {
            // Returns the processor's string unchanged.
            return assetProcessor.GetExcelClause();
        }

        /// <summary>
        /// 资产盘点按条件查询
        /// </summary>
        /// <param name="strwhere"></param>
        /// <returns></returns>
        public string GetAssetIdByWhere(string strwhere)
        {
            // strwhere is passed to the processor as given.
            return assetProcessor.GetAssetIdByWhere(strwhere);
        }

        #region 资产同义词维护

        /// <summary>
        /// 获取资产字段字典
        /// </summary>
        /// <returns></returns>
        public List<DictLib> GetAssetFieldDict()
        {
            // The field dictionary is built by the processor; no header entry is added here.
            return assetProcessor.GetAssetFieldDict();
        }

        /// <summary>
        /// 按ID串获取资产同义词
        /// </summary>
        /// <returns></returns>
        public string GetAssetFieldStr(string fieldIds)
        {
            // fieldIds is passed as one string, and whatever the processor returns comes back
            // unchanged.
            return assetProcessor.GetAssetFieldStr(fieldIds);
        }

        /// <summary>
        /// 按ID串获取字段名称
        /// </summary>
        /// <returns></returns>
        public string GetFieldNameById(string fieldIds)
        {
            // Same id-string input as GetAssetFieldStr, but a different processor method produces
            // the result.
            return assetProcessor.GetFieldNameById(fieldIds);
        }


        #endregion
        /// <summary>
        /// 按资产Id查询详细信息，返回结果集
        /// </summary>
        /// <param name="assetIds"></param>
        /// <returns></returns>
        public DataSet GetAssetDeptUserById(string assetIds)
        {
            // The id string is passed unchecked, and the rows come back as a DataSet.
            return assetProcessor.GetAssetDeptUserById(assetIds);
        }
        /// <summary>
        /// 获取资产帐套期间
        /// </summary>
        /// <returns></returns>
        public string GetCurrentAccountDate()
        {
            // The period is returned as a string, with no parsing done here.
            return assetProcessor.GetCurrentAccountDate();
        }
        /// <summary>
        /// 设置资产帐套期间
        /// </summary>
        /// <param name="accountDate"></param>
        /// <returns></returns>
        public MsResult SaveAccountDate(string accountDate)
        {
            // accountDate is not format-checked before it reaches the processor.
            return assetProcessor.SaveAccountDate(accountDate);
        }

        /// <summary>
        /// 获取验收查询列表
        /// </summary>
        /// <param name="msAstQuery"></param>
        /// <returns></returns>
        public DataSet GetAssetListForAaccept(MsQuery msAstQuery)
        {
            // The query goes unchanged to the processor's acceptance list method.
            return assetProcessor.GetAssetListForAaccept(msAstQuery);
        }
        /// <summary>
        /// 获取入库的临时资产
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="enOperType"></param>
        /// <returns></returns>
        public MsAsset GetTempAssetObject(string assetId, eGetAstOper enOperType)
        {
            // Unlike GetAssetObject, there is no empty-id shortcut, so an empty assetId reaches
            // the processor.
            return this.assetProcessor.GetTempAssetObject(assetId, enOperType);
        }

        /// <summary>
        /// 入库单信息
        /// </summary>
        /// <param name="msQuery">查询辅助类</param>
        /// <param name="isMustFlow">是否必须经过流程(入库修改后需要经过流程，验收入 库直接入资产)</param>
        /// <returns></returns>
        public List<MsInStorage> GetInStoreInfoList(MsQuery msQuery, bool isMustFlow)
        {
            // isMustFlow is passed through; this class does not choose a path from it.
            return this.assetProcessor.GetInStoreInfoList(msQuery, isMustFlow);
        }
        /// <summary>
        /// 验证入库单单据状态是否已初始化
        /// </summary>
        /// <param name="inStoreIds"></param>
        /// <returns></returns>
        public string ValidateInStoreStatus(string inStoreIds, bool isDelete)
        {
            // isDelete goes to the processor, and the string it returns is handed back as is.
            return assetProcessor.ValidateInStoreStatus(inStoreIds, isDelete);
        }

        /// <summary>
        /// 按入库单获取对应带有临时资产编号的List
        /// </summary>
        /// <param name="inStoreIds"></param>
        /// <param name="tableName"></param> 
        /// <returns></returns>
        public DataTable GetNewAssetInfoByInStoreIds(string inStoreIds, string tableName)
        {
            // tableName is passed as given with the id string.
            return this.assetProcessor.GetNewAssetInfoByInStoreIds(inStoreIds, tableName);
        }
        /// <summary>
        /// 确认入库
        /// </summary>
        /// <param name="inStoreIds"></param>
        /// <returns></returns>
        public MsResult ConfirmInStore(string inStoreIds)
        {
            // The id string is not checked before confirmation.
            return assetProcessor.ConfirmInStore(inStoreIds);
        }
        /// <summary>
        /// 删除入库单
        /// </summary>
        /// <param name="inStoreId"></param>
        /// <returns></returns>
        public MsResult DeleteInStoreById(string inStoreId)
        {
            // Calls the processor's DeleteInStoreById, while DeleteInStore further down calls a
            // different processor method.
            return assetProcessor.DeleteInStoreById(inStoreId);
        }
        /// <summary>
        /// 获取入库单对象
        /// </summary>
        /// <returns></returns>
        public MsInStorage GetMsInStoreObj(MsQuery msquery)
        {
            // Returns the processor's object for the query without checking it.
            return assetProcessor.GetMsInStoreObj(msquery);
        }

        /// <summary>
        /// 对应订单拆分后 1对1删除
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public MsResult DeleteTempAsset(string assetId)
        {
            // The id is forwarded unchecked; SplitTempAsset is the matching split call.
            return this.assetProcessor.DeleteTempAsset(assetId);
        }


        /// <summary>
        /// 对应订单拆分后 1对1拆分
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public MsResult SplitTempAsset(string assetId)
        {
            // The id reaches the processor's SplitTempAsset unchanged.
            return this.assetProcessor.SplitTempAsset(assetId);
        }

        /// <summary>
        /// 保存订单的入库信息
        /// </summary>
        /// <param name="msinStore"></param>
        /// <returns></returns>
        public MsResult SaveInStoreObj(MsInStorage msinStore)
        {
            // The whole MsInStorage object is saved by the processor, with no null check here.
            return this.assetProcessor.SaveInStoreObj(msinStore);

        }
        /// <summary>
        /// 更新入库单状态
        /// </summary>
        /// <param name="isStoreId"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public MsResult UpdateInStoreStatus(string isStoreId, string state)
        {
            // The state string is passed verbatim.
            return this.assetProcessor.UpdateInStoreStatus(isStoreId, state);
        }
        /// <summary>
        /// 删除入库单
        /// </summary>
        /// <param name="inStoreId"></param>
        /// <returns></returns>
        public MsResult DeleteInStore(string inStoreId)
        {
            // Calls the processor's DeleteInStore, not the DeleteInStoreById used above.
            return this.assetProcessor.DeleteInStore(inStoreId);
        }

        /// <summary>
        /// 保存资产入库的信息
        /// </summary>
        /// <param name="msAst"></param>
        /// <returns></returns>
        public MsResult SaveBillInStoreAsset(MsAsset msAst)
        {
            // Unlike SaveAsset, a null msAst is not caught here.
            return this.assetProcessor.SaveBillInStoreAsset(msAst);
        }

        /// <summary>
        /// 批量修改临时资产
        /// </summary>
        /// <param name="msAst"></param>
        /// <param name="assetIds">资产Id，多个用,分开</param>
        /// <returns>操作结果</returns>
        public MsResult BatchEditTempAssetById(MsAsset msAst, string assetIds)
        {
            // Same shape as BatchEditAssetById, but it uses the processor's temporary-asset
            // method.
            return assetProcessor.BatchEditTempAssetById(msAst, assetIds);
        }

        /// <summary>
        /// 按流程Id删除入库单
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteInStoreByFlowId(string workFlowId)
        {
            // Deletes by workflow id rather than by in-store id.
            return assetProcessor.DeleteInStoreByFlowId(workFlowId);
        }
        //更新入库单对应的流程Id
        public MsResult UpdateInStoreWorkflowId(string instoreId, string workFlowId)
        {
            // Both ids are passed to the processor unchecked.
            return assetProcessor.UpdateInStoreWorkflowId(instoreId, workFlowId);
        }
        /// <summary>
        /// 获取选择资产的所有资产信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetAssetAstList(MsQuery msQuery)
        {
            // The query goes to the processor, and its DataSet is returned.
            return assetProcessor.GetAssetAstList(msQuery);
        }

        /// <summary>
        /// 获取最大部门层级
        /// </summary>
        /// <returns></returns>

        public int GetMaxDeptLevel()
        {
            // The level is an int computed by the processor.
            return assetProcessor.GetMaxDeptLevel();
        }
        /// <summary>
        /// 获取生成饼图数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetDeptDataTable(string level)
        {
            // level is a string here, while GetMaxDeptLevel returns an int; this class does no
            // conversion between them.
            return assetProcessor.GetDeptDataTable(level);
        }
        /// <summary>
        /// 获取合计数据
        /// </summary>
        /// <param name="dTable"></param>
        /// <returns></returns>
        public List<string> GetDeptTotal(DataTable dTable)
        {
            // The table goes to the processor, and its list of strings is returned.
            return assetProcessor.GetDeptTotal(dTable);
        }
        /// <summary>
        /// 获取插入图表数据
        /// </summary>
        /// <param name="dTable"></param>
        /// <param name="lstAllCountAndWorth"></param>
        /// <returns></returns>
        public DataTable GetAllDeptData(DataTable dTable, List<string> lstAllCountAndWorth)
        {
            // Takes a list of the same type that GetDeptTotal returns; this class does not call
            // the two together itself.
            return assetProcessor.GetAllDeptData(dTable, lstAllCountAndWorth);
        }   

        /// <summary>
        /// 获取资产分类最大层级
        /// </summary>
        /// <returns></returns>
        public int GetMaxCategoryGrade()
        {
            // The maximum grade is computed by the processor.
            return assetProcessor.GetMaxCategoryGrade();
        }
        /// <summary>
        /// 获取查询表格数据
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataTable GetAssetDataTable(MsQuery msQuery)
        {
            // The query goes to the processor, and its DataTable is returned.
            return assetProcessor.GetAssetDataTable(msQuery);
        }
        /// <summary>
        /// 获取合计数据
        /// </summary>
        /// <param name="dTable"></param>
        /// <returns></returns>
        public List<string> GetTotal(DataTable dTable)
        {
            // Category counterpart of GetDeptTotal, using a separate processor method.
            return assetProcessor.GetTotal(dTable);
        }
        /// <summary>
        /// 获取插入图表数据
        /// </summary>
        /// <param name="dTable"></param>
        /// <param name="lstAllCountAndWorth"></param>
        /// <returns></returns>
        public DataTable GetAllData(DataTable dTable, List<string> lstAllCountAndWorth)
        {
            // Category counterpart of GetAllDeptData, taking the same kind of list.
            return assetProcessor.GetAllData(dTable, lstAllCountAndWorth);
        }

        /// <summary>
        /// 按照日期生成资产编号
        /// </summary>
        /// <returns></returns>
        public string CreatAssetCodeByDate()
        {
            // The code is generated by the processor; no uniqueness check is made here.
            return assetProcessor.CreatAssetCodeByDate();
        }

        /// <summary>
        /// 按固资分类代码
        /// </summary>
        /// <param name="categoryId">分类编号</param>
        /// <returns></returns>
        public string CreatAssetCodeByCategoryCode(string categoryId)
        {
            // categoryId is passed unchecked.
            return assetProcessor.CreatAssetCodeByCategoryCode(categoryId);
        }
        /// <summary>
        /// 获取分类编码前缀编号
        /// </summary>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        public string CreatAssetCodeByCategoryName(string categoryName)
        {
            // Takes a category name instead of an id and returns the processor's string.
            return assetProcessor.CreatAssetCodeByCategoryName(categoryName);
        }

        /// <summary>
        /// 获取扩展或优化资产编号(27200)
        /// </summary>
        /// <param name="mainAstId">资产编号</param>
        /// <returns></returns>
        public string CreatSignAssetCode(string mainAstId)
        {
            // mainAstId is passed unchecked, and the new code comes from the processor.
            return this.assetProcessor.CreatSignAssetCode(mainAstId);
        }

        /// <summary>
        /// 资产条码生成规则
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public string GetAssetSQL(string assetId)
        {
            // Returns the processor's GetAssetSQL string for the id.
            return assetProcessor.GetAssetSQL(assetId);
        }
        /// <summary>
        /// 导入保存接口
        /// </summary>
        /// <param name="msAst"></param>
        /// <param name="mainAstId"></param>
        /// <returns></returns>
        public EamMsResult EamSaveAsset(List<EamMsAsset> msAst, string mainAstId)
        {
            EamMsResult result = new EamMsResult();
            // Only a null list is rejected, with "-1" set through EamMsResult's ResultNum and
            // ResultMsg rather than "-999"; an empty list still goes to the processor.
            if (null == msAst)
            {
                result.ResultNum = "-1";
                result.ResultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            result = this.assetProcessor.EamSaveAsset(msAst, mainAstId);
            return result;
        }


        /// <summary>
        ///编辑标签时判断是否已经打印
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="isPrint"></param>
        /// <returns></returns>
        public MsResult UpdateIsWriteLable(string assetId, string isPrint)
        {
            // Both strings are passed through, and the result comes from the processor.
            return assetProcessor.UpdateIsWriteLable(assetId, isPrint);
        }
        /// <summary>
        /// 删除资产
        /// </summary>
        /// <param name="assetId">资产编号</param>
        /// <returns>操作结果</returns>
        public MsResult DelAsset(string assetId)
        {
            MsResult result = new MsResult();
            // This is the guarded form of DeleteAssets: a null or empty id returns "-999", and
            // otherwise the same processor call runs and its result replaces the one built above.
            if (string.IsNullOrEmpty(assetId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            result = assetProcessor.DeleteAssets(assetId);
            return result;
        }

        /// <summary>
        ///获合计条数和合计总额
        /// </summary>
        /// <param name="baseSql"></param>
        /// <returns></returns>
        public DataSet GetGirdSumAndCount(string baseSql)
        {
            // baseSql is passed to the processor as given.
            return assetProcessor.GetGirdSumAndCount(baseSql);
        }
    }
}
