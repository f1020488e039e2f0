using System;
using System.Data;
using System.Collections.Generic;

using Callemex.Message;
using Callemex.Utils;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产异动业务类（暨物资基础信息维护业务类）
    /// 【流程步骤】1.编辑异动信息 2.提交 3.确认 4.审计
    /// </summary>
    public class MoveBLL : BaseBLL
    {
        private IMove assetProcessor = null;

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public MoveBLL()
        {
            string asmFileName = "Callemex.Asm.dll";
            string className = "Callemex.Asm.Move";

            // The object comes from Callemex.Asm.dll by its type name, so renaming the class or
            // moving the assembly breaks this at run time, not at compile time.
            assetProcessor = (IMove)Factory.CreateObject(asmFileName, className, ImportComponentType.DotNetDll, null);
        }

        #endregion

        /// <summary>
        /// 释放类
        /// </summary>
        public void Release()
        {
            // After Release, any call on this object throws NullReferenceException, because
            // assetProcessor is used without a check.
            assetProcessor = null;
        }

        #region 公共方法

        #region 资产异动信息

        /// <summary>
        /// 保存资产异动信息
        /// </summary>
        /// <param name="msFlit">资产异动信息实体类</param>
        /// <param name="operType">操作类型</param>
        /// <returns>返回结果类</returns>
        public MsResult SaveFlitInfo(MsMove msFlit, string operType)
        {
            MsResult msResult = new MsResult();

            // Only a null entity is rejected here, and operType is passed on without any check.
            if (null == msFlit)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                
                return msResult; 
            }

            msResult = assetProcessor.SaveFlitInfo(msFlit, operType);

            return msResult; 
        }

        /// <summary>
        /// 根据查询语句获得资产异动信息列表（归档查询专用）
        /// </summary>
        /// <param name="msQuery">查询语句类</param>
        /// <returns>资产异动列表</returns>
        public List<MsMove> GetFlitInfoList(MsQuery msQuery)
        {
            return assetProcessor.GetFlitInfoList(msQuery);
        }

        /// <summary>
        /// 根据查询语句获得资产异动信息列表（维护函数专用）
        /// </summary>
        /// <param name="msQuery">查询语句类</param>
        /// <returns>资产异动列表</returns>
        public List<MsMove> GetFlitInfoListForEdit(MsQuery msQuery)
        {
            return assetProcessor.GetFlitInfoListForEdit(msQuery);
        }

        /// <summary>
        /// 根据查询语句获得资产异动信息列表（不分页专用）
        /// </summary>
        /// <param name="msQuery">查询语句类</param>
        /// <returns>资产异动列表</returns>
        public List<MsMove> GetNoCountMsFlitList(MsQuery msQuery)
        {
            return assetProcessor.GetNoCountMsFlitList(msQuery);
        }

        /// <summary>
        /// 根据异动Id获取异动记录中资产的资产Id串
        /// </summary>
        /// <param name="flitRecId">异动Id串</param>
        /// <returns>1001,1002,1003</returns>
        public string GetFlitAstIds(string flitRecId)
        {
            string strAstIds = "";

            // A null or empty id string returns "" without calling the processor.
            if (string.IsNullOrEmpty(flitRecId))
                return strAstIds;

            strAstIds = assetProcessor.GetFlitAssetIds(flitRecId);

            return strAstIds;
        }

        /// <summary>
        /// 获得资产相关的异动信息列表（资产卡片查询专用）
        /// </summary>
        /// <param name="mainAstId">资产Id</param>
        /// <returns>资产异动列表</returns>
        public List<MsMove> GetAstFlitInfo(string mainAstId)
        {
            return assetProcessor.GetAstFlitInfo(mainAstId);
        }

        #endregion

        #region 流程状态相关

        /// <summary>
        /// 更新异动记录的状态
        /// </summary>
        /// <param name="moveId">异动Id串</param>
        /// <param name="status">迁移状态</param>
        /// <returns>返回结果类</returns>
        public MsResult UpdateMoveStatus(string moveId, string status)
        {
            return assetProcessor.UpdateMoveStatus(moveId, status);
        }

        /// <summary>
        /// 资产记录表和与关联流程ID
        /// </summary>
        /// <param name="flitRecId">异动Id串</param>
        /// <param name="workFlowId">流程Id</param>
        /// <returns>返回结果类</returns>
        public MsResult UpdateAuditStatus(string flitRecId, string workFlowId)
        {
            return assetProcessor.UpdateAuditStatus(flitRecId, workFlowId);
        }

        /// <summary>
        /// 删除异动记录（根据流程Id）
        /// </summary>
        /// <param name="workFlowId">流程Id</param>
        /// <returns>返回结果类</returns>
        public MsResult DeleteMoveByFlowId(string workFlowId)
        {
            return assetProcessor.DeleteMoveByFlowId(workFlowId);
        }

        /// <summary>
        /// 删除异动记录（根据异动Id）
        /// </summary>
        /// <param name="recordId">异动Id</param>
        /// <returns>返回结果类</returns>
        public MsResult DeleteById(string recordId)
        {
            return assetProcessor.DeleteById(recordId);
        }

        #endregion

        #region 资产确认相关

        /// <summary>
        /// 根据异动Id串获得数据集
        /// </summary>
        /// <param name="flitIds">根据异动Id串</param>
        /// <returns>异动数据集</returns>
        public DataTable GetRelationInfoByFlitIds(string flitIds)
        {
            return assetProcessor.GetRelationInfoByFlitIds(flitIds);
        }

        /// <summary>
        /// 确认资产
        /// </summary>
        /// <param name="dtFlitRelation">异动资产关系表</param>
        /// <returns></returns>
        public MsResult ConfirmFlit(DataTable dtFlitRelation)
        {
            return assetProcessor.ConfirmFlit(dtFlitRelation);
        }

        /// <summary>
        /// 根据审核流程Id确认异动记录是否已经完结（独立用户检索数据方法）
        /// </summary>
        /// <param name="flitId">流程Id</param>
        /// <returns>1 完结；其他 不通过</returns>
        public string ValidateFlitStatus(string flitId)
        {
            return assetProcessor.ValidateFlitStatus(flitId);
        }
        #endregion

        /// <summary>
        /// 根据异动类型，从资产记录表、资产调试历史表或资产累计折旧表当中获得数据表
        /// 集（调拨和重估增益允许多选）
        /// </summary>
        /// <returns>资产列表</returns>
        public DataSet GetAssetInfobeforMove(string operType, MsQuery msAstQuery)
        {
            // operType selects the source table inside the processor, so it must be a value that
            // the processor recognises.
            return assetProcessor.GetAssetInfobeforMove(operType, msAstQuery);
        }

        #region 资产异动WEB前台独立检索专用
        /// <summary>
        /// 独立用户检索数据方法(前台单据界面)
        /// </summary>
        /// <param name="msFlit">资产异动信息实体类</param>
        /// <param name="loginUserId">登录的用户Id</param>
        /// <returns>作备好的ID的list</returns>
        public List<string> NewWebFlit(MsMove msFlit, string loginUserId)
        {
            return assetProcessor.NewWebFlit(msFlit, loginUserId);
        }

        /// <summary>
        /// EAM接口调用的独立用户检索数据方法(前台单据界面)
        /// </summary>
        /// <param name="msFlit">资产异动信息实体类</param>
        /// <param name="loginUserId">登录的用户Id</param>
        /// <returns>作备好的ID的list</returns>
        public EamMsResult EamNewWebFlit(EamMsMove msFlit, string loginUserId)
        {
            return assetProcessor.EamNewWebFlit(msFlit, loginUserId);
        }

        #endregion

        #region 资产异动报表

        /// <summary>
        /// 资产异动明细列表
        /// </summary>
        /// <param name="msQuery">查询语句类</param>
        /// <returns>报表标准结构数据集</returns>
        public DataSet GetFlitDetail(MsQuery msQuery)
        {
            return assetProcessor.GetFlitDetail(msQuery);
        }

        /// <summary>
        /// 资产异动打印
        /// </summary>
        /// <param name="recordId">操作记录ID</param>
        /// <returns>报表标准结构数据集</returns>
        public DataSet GetMoveReport(string recordId)
        {
            return assetProcessor.GetMoveReport(recordId);
        }

        /// <summary>
        /// 异动打印-模板设计
        /// </summary>
        /// <returns>报表标准结构数据集</returns>
        public DataSet GetMoveReportForDesign()
        {
            return assetProcessor.GetMoveReportForDesign();
        }

        /// <summary>
        /// 获得异动结果编辑列表
        /// </summary>
        /// <param name="assetIds">资产Id串</param>
        /// <param name="moveIds">异动Id串</param>
        /// <returns>报表集</returns>
        [Obsolete("请使用GetMoveReport（新算法单据打印）")]
        public DataSet GetMoveDetailReport(string assetIds, string moveIds)
        {
            return assetProcessor.GetMoveDetailReport(assetIds, moveIds);
        }

        /// <summary>
        /// 获得异动结果编辑列表-模板设计
        /// </summary>
        /// <returns>报表集</returns>
        public DataSet GetMoveDetailReportForDesign()
        {
            return assetProcessor.GetMoveDetailReportForDesign();
        }

        /// <summary>
        /// 获得资产异动列表
        /// </summary>
        /// <param name="msQuery">查询语句类</param>
        /// <returns>异动SQL</returns>
        public string GetMoveDetailSQL(MsQuery msQuery)
        {
            // Returns SQL text for the caller to run, not data.
            return assetProcessor.GetMoveDetailSQL(msQuery);
        }

        #endregion

        #region 报表需用调用接口
        /// <summary>
        ///  获得资产异动数据
        /// </summary>
        /// <param name="msquery">查询语句类</param>
        /// <returns>资产异动信息实体类list</returns>
        public List<MsMove> GetMoveObject(MsQuery msquery)
        {
            return assetProcessor.GetMoveObject(msquery);
        }
        /// <summary>
        /// 获得资产异信息呢数据接口
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetMoveInfoListSQL(MsQuery msQuery)
        {
            return assetProcessor.GetMoveInfoListSQL(msQuery);
        }
        #endregion
        #endregion
    }
}
