/*
 * Exposes the asset-scrapping operations as a thin layer over an IScrap implementation, which the
 * constructor loads by assembly file and class name through Factory.CreateObject. Most methods
 * pass their arguments on unchanged and return the processor's result. A few first reject a null
 * record or a null or empty id, answering with an MsResult whose resultNum is "-999", with null,
 * or with an empty string. The two list readers fill scrapUserName by resolving scrapUserId
 * through SysCommonInterface after the processor returns. After Release, every later call on the
 * same instance throws NullReferenceException.
 */
using System.Collections.Generic;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Interface;
using Callemex.Utils;
using System.Data;
namespace Callemex.Asm
{
    /// <summary>
    /// 资产报废BLL
    /// </summary>
    public class ScrapBLL
    {
        /// <summary>
        /// Processor that does the actual scrap work. It is set once in the constructor, cleared by
        /// Release, and dereferenced by every public method.
        /// </summary>
        private IScrap assetProcessor;
        public ScrapBLL()
        {
            string strReleative = "Callemex.Asm.dll";
            string strClassName = "Callemex.Asm.Scrap";
            // Creates the class named by strClassName from the assembly file strReleative as a
            // .NET DLL component and casts it to IScrap. An object that does not implement IScrap
            // makes this cast throw InvalidCastException.
            assetProcessor = (IScrap)Factory.CreateObject(strReleative, strClassName, ImportComponentType.DotNetDll, null);
        }

        public void Release()
        {
            // Only drops the reference; nothing else is released, and the instance cannot serve
            // calls afterwards.
            assetProcessor = null;
        }
        #region 报废管理
        /// <summary>
        /// 保存资产报废申请
        /// </summary>
        /// <param name="msScrap"></param>
        /// <returns></returns>
        public MsResult SaveScrapInfo(MsScrap msScrap, string operType)
        {
            // A null record never reaches the processor; the caller gets resultNum "-999" with a
            // missing-parameter message instead. operType is passed through without any check.
            MsResult msResult = new MsResult();
            if (null == msScrap)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            msResult = assetProcessor.SaveScrapInfo(msScrap, operType);
            return msResult;
        }
        /// <summary>
        /// 分页转储资产报废列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsScrap> GetScrapInfoList(MsQuery msQuery)
        {
            // After the processor returns, each record's scrapUserName is rebuilt from its
            // scrapUserId, so the displayed names come from SysCommonInterface. A null or empty
            // list is returned as is.
            List<MsScrap> ret = assetProcessor.GetScrapInfoList(msQuery);
            if (ret != null && ret.Count > 0)
            {
                int iTotal = ret.Count;
                for (int i = 0; i < iTotal; i++)
                {
                    MsScrap tmpObj = ret[i];
                    // Updates the record in place, so the list handed back is the same list object
                    // the processor returned, now with names filled.
                    tmpObj.scrapUserName = SysCommonInterface.GetNameStrByIdStr(tmpObj.scrapUserId, NameType.USER, "");
                }
            }
            return ret;
        }

        /// <summary>
        /// 获取资产报废对象
        /// </summary>
        /// <param name="scrapRecID"></param>
        /// <returns></returns>
        public MsScrap GetScrapInfoObj(string scrapRecID)
        {
            MsScrap ret = null;
            // A null or empty id short-circuits to null without calling the processor.
            if (string.IsNullOrEmpty(scrapRecID))
                return ret;
            ret = assetProcessor.GetScrapInfoObj(scrapRecID);
            return ret;
        }

        /// <summary>
        /// 获取资产报废单中的资产主键字符串
        /// </summary>
        /// <returns></returns>
        public string GetScrapAstIds(string scrapRecId)
        {
            string ret = "";
            // A null or empty id yields an empty string rather than null, so callers can
            // concatenate or split the result without a null test.
            if (string.IsNullOrEmpty(scrapRecId))
                return ret;
            ret = assetProcessor.GetScrapAstIds(scrapRecId);
            return ret;
        }

        /// <summary>
        /// 将资产设置成报废中状态
        /// </summary>
        /// <param name="keyIds">报废资产集合</param>
        /// <returns></returns>
        public MsResult SetScrapStatus(string assetIds)
        {
            // assetIds goes to the processor unchanged; this method does no empty check, unlike
            // SetScrapComplete and DeleteScrap.
            return assetProcessor.SetScrapStatus(assetIds);
        }
        /// <summary>
        /// 根据ID获取报废对象
        /// </summary>
        /// <param name="ScrapRecID"></param>
        /// <returns></returns>
        public List<MsScrap> GetScrapObject(MsQuery msquery)
        {
            // Only the first record is considered for a name lookup, and only when its
            // scrapUserName came back null or empty.
            List<MsScrap> objList = assetProcessor.GetScrapObject(msquery);

            // An empty list makes objList[0] throw. The empty catch swallows that, along with any
            // failure in the name lookup, so the list is returned without a name filled in.
            try
            {
                if (objList != null && string.IsNullOrEmpty(objList[0].scrapUserName))
                {
                    objList[0].scrapUserName = SysCommonInterface.GetNameStrByIdStr(objList[0].scrapUserId, NameType.USER, "");
                }
            }
            catch { }
            return objList;
        }
        /// <summary>
        /// 更新报废记录信息
        /// </summary>
        /// <param name="scrapId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public MsResult UpdateScrapStatus(string scrapId, string status)
        {
            return assetProcessor.UpdateScrapStatus(scrapId, status);
        }

        /// <summary>
        /// 更新报废审核信息
        /// </summary>
        /// <param name="scrapId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public MsResult UpdateAuditStatus(string flitRecId, string workFlowId)
        {
            return assetProcessor.UpdateAuditStatus(flitRecId, workFlowId);
        }

        /// <summary>
        ///  根据流程ID删除资产退货记录
        /// </summary>
        /// <param name="recId"></param>
        /// <returns></returns>
        public MsResult DeleteRetireByFlowId(string workFlowId)
        {
            return assetProcessor.DeleteRetireByFlowId(workFlowId);
        }
        /// <summary>
        /// 根据ID删除报废记录
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public MsResult DeleteById(string recordId)
        {
            return assetProcessor.DeleteById(recordId);
        }
        /// <summary>
        /// 根据主键资产ID，查询所有资产报废记录列表
        /// </summary>
        /// <returns></returns>
        public List<MsScrap> GetScrapListByAstId(string sAstId)
        {
            return assetProcessor.GetScrapListByAstId(sAstId);
        }

        /// <summary>
        /// 根据记录信息取报废单信息
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public MsScrap GetScrapById(string sId)
        {
            return assetProcessor.GetScrapById(sId);
        }
        #endregion

        #region 资产报废处理
        /// <summary>
        /// 设置资产报废完成
        /// </summary>
        /// <param name="scrapRecId"></param>
        /// <returns></returns>
        public MsResult SetScrapComplete(string scrapRecId)
        {
            MsResult msResult = new MsResult();
            // An empty id returns the "-999" missing-parameter result without touching the
            // processor.
            if (string.IsNullOrEmpty(scrapRecId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            msResult = assetProcessor.SetScrapComplete(scrapRecId);
            return msResult;
        }

        /// <summary>
        /// 删除资产报废记录
        /// </summary>
        /// <param name="scrapRecId"></param>
        /// <returns></returns>
        public MsResult DeleteScrap(string scrapRecId)
        {
            MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(scrapRecId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            // Makes the same processor call as DeleteById. This wrapper adds the empty-id check
            // that DeleteById does not have.
            msResult = assetProcessor.DeleteById(scrapRecId);
            return msResult;
        }

        #endregion

        #region 客户端报废申请
        /// <summary>
        /// 客户端报废申请
        /// </summary>
        /// <param name="msScrap"></param>
        /// <param name="loginUserId"></param>
        /// <param name="loginDeptId"></param>
        /// <returns></returns>
        public List<string> NewWebScrap(MsScrap msScrap, string loginUserId, string loginDeptId)
        {
            // The processor's list of strings is returned as is; its meaning and layout are
            // defined by the processor.
            return assetProcessor.NewWebScrap(msScrap, loginUserId, loginDeptId);
        }
        #endregion

        #region HIS报废单号回写
        /// <summary>
        /// HIS调用资产报废申请，获取报废单号
        /// </summary>
        public EamMsResult EamNewWebScrap(EamMsScrap msScrap, string loginUserId, string loginDeptId)
        {

            return assetProcessor.EamNewWebScrap(msScrap, loginUserId, loginDeptId);
        }
        #endregion

        #region 资产报废工作流审批通过
        /// <summary>
        /// 校验报废状态
        /// </summary>
        /// <param name="scrapRecIds"></param>
        /// <returns></returns>
        public string ValidateScrapStatus(string scrapRecIds)
        {
            return assetProcessor.ValidateScrapStatus(scrapRecIds);
        }
        /// <summary>
        /// 根据报废ID查询对应的资产信息和资产价值
        /// </summary>
        /// <param name="scrapRecIds"></param>
        /// <returns></returns>
        public DataTable GetRelationInfoByScrapIds(string scrapIds)
        {
            // scrapIds is passed through as a single string; any splitting of several ids is done
            // by the processor.
            return assetProcessor.GetRelationInfoByScrapIds(scrapIds);
        }
        /// <summary>
        /// 报废处理
        /// </summary>
        /// <param name="dtRelation"></param>
        /// <returns></returns>
        public MsResult ConfirmScrap(DataTable dtRelation)
        {
            return assetProcessor.ConfirmScrap(dtRelation);
        }
        #endregion

        #region  报废打印

        /// <summary>
        /// 获取资产报废打印数据集
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public DataSet GetRetireDetail(MsQuery msQuery)
        {
            return assetProcessor.GetRetireDetail(msQuery);
        }

        /// <summary>
        /// 资产报废，报表的盛放数据
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetScrapReport(string recordId)
        {
            // The data set is returned only when it exists and holds at least one table.
            // Otherwise, or if the check throws, the caller gets null, so a null test is the only
            // check callers need.
            DataSet dsRslt = assetProcessor.GetScrapReport(recordId);
            try
            {
                if (dsRslt != null && dsRslt.Tables.Count != 0)
                {
                    return dsRslt;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取资产报废，报表的盛放数据
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetScrapReportForDesign()
        {
            // Applies the same null-or-no-tables rule as GetScrapReport, this time to the
            // design-time report data.
            DataSet dsRslt = assetProcessor.GetScrapReportForDesign();
            try
            {
                if (dsRslt != null && dsRslt.Tables.Count != 0)
                {
                    return dsRslt;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取资产报废详细（报废单中资产明细报表），报表的盛放数据
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetScrapDetailReport(string assetIds, string retireIds)
        {
            // Unlike GetScrapReport, the result is not checked, so a null or table-less set
            // reaches the caller unchanged.
            return assetProcessor.GetScrapDetailReport(assetIds, retireIds);
        }

        /// <summary>
        /// 获取资产报废详细（报废单中资产明细报表），报表的盛放数据
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetScrapDetailReportForDesign()
        {
            return assetProcessor.GetScrapDetailReportForDesign();
        }


        #endregion

        #region 资产报废单Excel导出
        /// <summary>
        /// 获取资产报废单信息
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public string GetScrapInfoListSQL(MsQuery msQuery)
        {
            // Returns the processor's SQL text as a string; no query is run here.
            return assetProcessor.GetScrapInfoListSQL(msQuery);
        }
        /// <summary>
        /// 获取资产报废单详细信息
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public string GetScrapDetailSQL(MsQuery msQuery)
        {
            return assetProcessor.GetScrapDetailSQL(msQuery);
        }
        #endregion

    }
}
