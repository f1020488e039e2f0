/*
 * Forwards fixed-asset borrow and return operations to an IBorrow implementation. The constructor
 * loads the class Callemex.Asm.Borrow from Callemex.Asm.dll through Factory.CreateObject and casts
 * it to IBorrow. Every other method then calls that one instance held in assetProcessor. A few
 * methods check their input first: SaveBorrowInfo and SaveRetInfo return a -999 result for a null
 * argument, and the asset-id lookups return an empty string for a null or empty id without calling
 * the processor. All remaining methods pass arguments and results through unchanged. Release drops
 * the instance, so no forwarding method may be called after it.
 */
using System.Collections.Generic;
using System.Web;
using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Utils;

namespace Callemex.Asm
{
    public class BorrowBLL : BaseBLL
    {
        /// <summary>
        /// The single processor shared by all calls on this object; it is set in the constructor
        /// and cleared only by Release.
        /// </summary>
        IBorrow assetProcessor = null;
            
        public BorrowBLL()
        {
            string sDllName = "Callemex.Asm.dll";
            string sClassName = "Callemex.Asm.Borrow";
            // The object is created from a DLL and class name at run time; a result that does not
            // implement IBorrow makes this cast throw.
            assetProcessor = (IBorrow)Callemex.Utils.Factory.CreateObject(sDllName, sClassName, ImportComponentType.DotNetDll);
        }

        public void Release()
        {
            // After this, any forwarding method throws NullReferenceException, because none of
            // them checks the field.
            assetProcessor = null;
        }

        /// <summary>
        /// 保存固定资产借用信息
        /// </summary>
        /// <param name="msBor"></param>
        /// <returns></returns>
        public MsResult SaveBorrowInfo(MsBorrow msBor)
        {
            MsResult msResult = new MsResult();
            // A null request is rejected here with result code -999 and a message, and the
            // processor is never called.
            if (null == msBor)
            {
                //操作结果提示: -999操作失败
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            // The processor's result replaces the empty MsResult created above.
            msResult = assetProcessor.SaveBorrowInfo(msBor);

            return msResult;
        }

        /// <summary>
        /// 获取资产借用列表信息
        /// </summary>
        /// <param name="msQuery">查询参数</param>
        /// <param name="pageSign">是否分页</param>
        /// <returns></returns>
        public System.Data.DataSet GetBorrowInfoList(MsQuery msQuery, string pageSign)
        {
            // Forwarded as is; pageSign is passed through without checking.
            return assetProcessor.GetBorrowInfoList(msQuery,pageSign);
        }

        /// <summary>
        /// 获取借用记录对应的借用资产编码
        /// </summary>
        /// <param name="borRecId">借用记录编码</param>
        /// <param name="borFlag">1:查正常的借用记录中的资产编码,2:查已完结的借用记录中的资产编码,3:查正常记录中的资产编码</param>
        /// <param name="isAll">获取全部</param>
        /// <returns></returns>
        public string GetBorAstIds(string borRecId, string borFlag, bool isAll)
        {
            string strAstIds = "";
            // A null or empty record id yields "" at once. borFlag and isAll are not checked and
            // reach the processor unchanged.
            if (string.IsNullOrEmpty(borRecId)) return strAstIds;

            strAstIds = assetProcessor.GetBorAstIds(borRecId,borFlag,isAll);

            return strAstIds;
        }

        /// <summary>
        /// 保存固定资产归还信息
        /// </summary>
        /// <param name="msRet">归还参数</param>
        /// <returns></returns>
        public MsResult SaveRetInfo(MsRet msRet)
        {
            MsResult msResult = new MsResult();

            // Same guard as SaveBorrowInfo: a null argument gives -999 without a processor call.
            if (null == msRet)
            {
                //操作结果提示:-999操作失败
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            msResult = assetProcessor.SaveRetInfo(msRet);

            return msResult;
        }

        /// <summary>
        /// 获取已归还借用记录列表信息
        /// </summary>
        /// <param name="borRecId"></param>
        /// <returns></returns>
        public List<MsRet> GetRetInfoList(string borRecId)
        {
            // There is no guard here, so a null or empty borRecId reaches the processor.
            return assetProcessor.GetRetInfoList(borRecId);
        }

        /// <summary>
        /// 获取已归还记录对应的归还资产编码
        /// </summary>
        /// <param name="retRecId">归还记录编码</param>
        /// <returns></returns>
        public string GetRetAstIds(string retRecId)
        {
            string strRetAstIds = "";
            // A null or empty return record id gives "" without calling the processor.
            if (string.IsNullOrEmpty(retRecId)) return strRetAstIds;

            strRetAstIds = assetProcessor.GetRetAstIds(retRecId);
            return strRetAstIds;
        }

        /// <summary>
        /// 获取主资产的借用情况(主资产和其附件的借用情况)
        /// </summary>
        /// <param name="mainAstId"></param>
        /// <returns></returns>
        public System.Data.DataSet GetAstBorInfo(string mainAstId)
        {
            return assetProcessor.GetAstBorInfo(mainAstId);
        }

        /// <summary>
        /// 根据归还记录编码获取关联的资产编码
        /// </summary>
        /// <param name="revertRecId">归还记录编码</param>
        /// <returns></returns>
        public string GetRevertAstIds(string revertRecId)
        {
            string strAstIds = "";
            // Same empty-id guard as GetRetAstIds; otherwise the processor's string is returned
            // unchanged.
            if (string.IsNullOrEmpty(revertRecId)) return strAstIds;
            strAstIds = assetProcessor.GetRevertAstIds(revertRecId);
            return strAstIds;
        }

        /// <summary>
        /// This and the pass-through methods that follow do no checks of their own. Null arguments
        /// reach the processor, and any exceptions it raises come straight back to the caller.
        /// </summary>
        public MsResult UpdateBorrowStatus(string borrowId, string status)
        {
            return assetProcessor.UpdateBorrowStatus(borrowId, status);
        }

        public MsResult UpdateAuditStatus(string borrowId,string workFlowId)
        {
            return assetProcessor.UpdateAuditStatus(borrowId, workFlowId);
        }

        public MsResult DeleteBorrowByFlowId(string workFlowId)
        {
            return assetProcessor.DeleteBorrowByFlowId(workFlowId);
        }

        public MsResult DeleteById(string recordId)
        {
            return assetProcessor.DeleteById(recordId);
        }

        public MsBorrow GetBorrowInfoById(string borrowId)
        {
            return assetProcessor.GetBorrowInfoById(borrowId);
        }

        public System.Data.DataTable GetRelationInfoByBorrowIds(string borRecId)
        {
            return assetProcessor.GetRelationInfoByBorrowIds(borRecId);
        }

        public MsBorrow GetBorrowInfoByBorRecId(string borRecId)
        {
            return assetProcessor.GetBorrowInfoByBorRecId(borRecId);
        }

        public MsResult ConfirmBorrow(System.Data.DataTable dtBorRelation)
        {
            return assetProcessor.ConfirmBorrow(dtBorRelation);
        }
        /// <summary>
        /// 发起借用流程前验证借用状态
        /// </summary>
        /// <param name="borRecIds">借用记录主键，多个用英文分隔符“,”隔开</param>
        /// <returns>借用状态不正确的借用记录主键,多个用英文分隔符“,”隔开></returns>
        public string ValidateBorrowStatus(string borRecIds)
        {
            // Takes and returns comma-separated key lists, and the string is handed over
            // untouched.
            return assetProcessor.ValidateBorrowStatus(borRecIds);
        }

        public System.Data.DataSet GetBorrowDetail(MsQuery msQuery)
        {
            return assetProcessor.GetBorrowDetail(msQuery);
        }
        /// <summary>
        /// The Eam methods below mirror this one and NewWebBorRet, but they take and return
        /// EamMsBorrow, EamMsRet and EamMsResult types.
        /// </summary>
        public List<string> NewWebBorrow(MsBorrow MsBorrow, string loginUserId, string loginDeptId)
        {
           return assetProcessor.NewWebBorrow(MsBorrow, loginUserId, loginDeptId);
        }
        public List<string> NewWebBorRet(MsRet msRet, string loginUserId, string loginDeptId,string assetId)
        {
            return assetProcessor.NewWebBorRet(msRet, loginUserId, loginDeptId,assetId);
        }
        public EamMsResult EamNewWebBorrow(EamMsBorrow MsBorrow, string loginUserId, string loginDeptId)
        {
            return assetProcessor.EamNewWebBorrow(MsBorrow, loginUserId, loginDeptId);
        }
        public EamMsResult EamNewWebBorRet(EamMsRet msRet, string loginUserId, string loginDeptId, string assetId)
        {
            return assetProcessor.EamNewWebBorRet(msRet, loginUserId, loginDeptId, assetId);
        }

        public List<MsBorrow> GetBorrowObject(MsQuery msquery)
        {
            return assetProcessor.GetBorrowObject(msquery);
        }

        /// <summary>
        /// 获取借用列表的SQL语句
        /// </summary>
        /// <param name="msQuery">查询对象</param>
        /// <param name="pageSign">分页</param>
        /// <returns>借用列表的SQL语句</returns>
        public string GetBorrowInfoListSQL(MsQuery msQuery, string pageSign)
        {
            // The SQL getters return only the statement text the processor builds; this class runs
            // nothing itself.
            return assetProcessor.GetBorrowInfoListSQL(msQuery, pageSign); 
        }

        /// <summary>
        /// 获取借用详细列表的SQL语句
        /// </summary>
        /// <param name="msQuery">条件查询对象</param>
        /// <returns>借用详细列表的SQL语句</returns>
        public string GetBorrowDetailSQL(MsQuery msQuery)
        {
            return assetProcessor.GetBorrowDetailSQL(msQuery);
        }

        public string GetBorrowRetDetailSQL(MsQuery msQuery)
        {
            return assetProcessor.GetBorrowRetDetailSQL(msQuery);
        }

        public System.Data.DataSet GetAstBorrowInfo(string assetId)
        {
            return assetProcessor.GetAstBorrowInfo(assetId);
        }

        public string GetRetInfoListSQL(string borRecId)
        {
            return assetProcessor.GetRetInfoListSQL(borRecId); 
        }

        public System.Data.DataSet GetBorrowReport(string recordId)
        {
            return assetProcessor.GetBorrowReport(recordId);
        }

        /// <summary>
        /// The ForDesign report getters take no argument, unlike their record-based counterparts
        /// beside them.
        /// </summary>
        public System.Data.DataSet GetBorrowReportForDesign()
        {
            return assetProcessor.GetBorrowReportForDesign();
        }

        public System.Data.DataSet GetBorrowRetReport(string borrowId)
        {
            return assetProcessor.GetBorrowRetReport(borrowId);
        }

        public System.Data.DataSet GetBorrowRetReportForDesign()
        {
            return assetProcessor.GetBorrowRetReportForDesign();
        }

        public System.Data.DataSet GetBorrowDetailReport(string assetIds, string borrowIds)
        {
            return assetProcessor.GetBorrowDetailReport(assetIds, borrowIds);
        }

        public System.Data.DataSet GetBorrowDetailReportForDesign()
        {
            return assetProcessor.GetBorrowDetailReportForDesign();
        }
    }
}
