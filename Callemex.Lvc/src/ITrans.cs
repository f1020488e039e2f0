using System.Collections.Generic;

using System.Data;
using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Lvc.Message;

namespace Callemex.Lvc
{
    /// <summary>
    /// 台账导入小助手模块接口类
    /// </summary>
    public interface ITrans
    {
        #region 创建导入模板
        /// <summary>
        /// 更新一个模板
        /// </summary>
        /// <param name="msTemp">模板主表内容</param>
        /// <param name="msTempRelList">模板关系表内容</param>
        /// <param name="_templateId">模板ID</param>
        /// <returns>成功标志</returns>
        MsResult UpdateTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList, string _templateId);
        /// <summary>
        /// 保存一个模板
        /// </summary>
        /// <param name="msTemp">模板主表内容</param>
        /// <param name="msTempRelList">模板关系表内容</param>
        /// <returns>成功标志</returns>
        MsResult SaveTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList);
        /// <summary>
        /// 根据TemplateID删除模板数据，可删除模板
        /// </summary>
        /// <param name="templateId">模板ID</param>
        /// <returns>成功标志</returns>
        MsResult DeleteTemplateById(string templateId);
        /// <summary>
        /// 验证模板名称是否可用
        /// </summary>
        /// <param name="msTemp">模板主表内容</param>
        /// <returns>真则可用，否则不可用</returns>
        bool CheckTemplate(MsInputTemp msTemp);
        #endregion

        #region 台账维护 台账查询
        /// <summary>
        /// 台账查询
        /// </summary>
        /// <returns></returns>
        string GetTransAstListSQL();

        #endregion

        #region 导入维护 外部台账导入
        /// <summary>
        /// 程序的入口，导入数据
        /// 将数据写道临时表中，
        /// 进行ID的匹配，
        /// 进行工号对名称的匹配，
        /// 查看LVC_ASSET_CATEGORY的最大编码，
        /// 供自动编码使用
        /// </summary>
        /// <returns>写入的条数</returns>
        string WriteToServerTmp(MsLvcTrans mstrans, DataTable objDT, List<Callemex.Lvc.Message.MsLvcDict> msDictList, string increaseFlag);
        /// <summary>
        /// 得到低值易耗品信息表的最大的ID
        /// </summary>
        /// <returns>低值易耗品信息表的最大的ID</returns>
        int GetAssetMaxID();

        /// <summary>
        /// 获取台账信息用于检查名称是否重复
        /// </summary>
        /// <returns></returns>
        DataTable GetCheckTempNameDataTable();
        /// <summary>
        /// Returns the ledger dictionary list used to map imported columns.
        /// </summary>
        DataSet GetAstDicList();
        /// <summary>
        /// Returns SQL text rather than rows, filtered by a data type and an import id.
        /// </summary>
        string GetAssetListByFlagSQL(string dataType, string importId);
        /// <summary>
        /// Looks up whether a template name is already used. The id parameter is passed alongside
        /// the name, so a record can be checked against names other than its own.
        /// </summary>
        string GetCheckTempName(string strCname, string strID);

        /// <summary>
        /// Reads one named sheet of an Excel file into a DataSet. fileType is passed separately
        /// from the path.
        /// </summary>
        DataSet GetExcelToDS(string sExcelPath, string sSheetName, string fileType);
        /// <summary>
        /// 根据台账信息用于检查名称是否重复
        /// </summary>
        /// <returns></returns>
        List<DictLib> GetAllTempName();

        /// <summary>
        /// Overload of GetAllTempName that limits the template names to one template type.
        /// </summary>
        List<DictLib> GetAllTempName(string tempType);

        #region 删除交易操作

        /// <summary>
        /// 删除导入交易
        /// </summary>
        /// <param name="msTrans">交易信息</param>
        /// <returns>成功标识</returns>
        MsResult DelTransInfo(MsTrans msTrans);
        /// <summary>
        /// 批量修改交易状态
        /// 正式-->未确认
        /// </summary>
        /// <param name="msTrans">交易信息</param>
        /// <returns>成功标识</returns>
        MsResult UpdateTransState(MsTrans msTrans);
        /// <summary>
        /// 验证交易状态,只有为正式才可以删除
        /// </summary>
        /// <param name="orderIds">订单ID</param>
        /// <returns>验证结果</returns>
        MsResult QueryOrderState(string orderIds);
        /// <summary>
        /// 批量删除导入的台账信息及交易信息
        /// </summary>
        /// <param name="transIds">交易ID,多个以逗号分隔</param>
        /// <returns>操作实体类</returns>
        MsResult DeleteTransOrder(string transIds);

        #endregion
        #endregion

    }
}
