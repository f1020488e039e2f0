using System.Collections.Generic;
using System.Data;

using Callemex.Lvc.Message;
using Callemex.Message;

namespace Callemex.Lvc
{
    /// <summary>
    /// Stock issue service, built like the receipt service: list methods return SQL text, and batch
    /// operations take a string of issue keys. ValidateOutputStatus returns a message string that
    /// describes the issues that failed the check. The confirm method is named ConfirmOutnput and
    /// callers must use that spelling.
    /// </summary>
    public interface ILowValuesOut
    {
        #region 获取低值易耗品出库单
        /// <summary>
        /// 获取出库单列表SQL语句
        /// </summary>
        /// <param name="whereStr">查询条件</param>
        /// <returns>SQL语句</returns>
        string GetLowValuesOutListSQL(string whereStr);
        /// <summary>
        /// 查获取出库单详细列表SQL语句
        /// </summary>
        /// <param name="whereStr">条件字符串</param>
        /// <returns>查询SQL语句</returns>
        string GetLowValuesOutDetailListSQL(string whereStr);

        /// <summary>
        /// 获取低值易耗品出库单对象
        /// </summary>
        /// <param name="mid">低值易耗品ID,出库单ID</param>
        /// <returns>低值易耗品消息对象,参数返回低值易耗品信息列表</returns>
        MsOutput GetLowValuesOut(string mid, ref System.Collections.Generic.List<Callemex.Lvc.Message.MsLvc> list);

        /// <summary>
        /// 获取低值易耗品出库单对象
        /// </summary>
        /// <param name="mid">低值易耗品ID,出库单ID</param>
        /// <returns>低值易耗品消息对象,参数返回低值易耗品信息列表</returns>
        DataSet GetLowValuesOut(string mid);

        #endregion
        #region 保存低值易耗品出库单
        /// <summary>
        /// 保存低值易耗品出库单
        /// </summary>
        /// <param name="msOutput">出库单消息类</param>
        /// <returns>成功标志</returns>
        MsResult SaveOutput(MsOutput msOutput, string type);
        #endregion

        #region 验证低值易耗品出库状态
        /// <summary>
        /// 验证低值易耗品出库状态
        /// </summary>
        /// <param name="strOutputIds">出库单主键</param>
        /// <returns>返回验证不通过字符串</returns>
        string ValidateOutputStatus(string strOutputIds);

        #endregion
        #region 出库确认
        /// <summary>
        /// 根据主键查询出库单
        /// </summary>
        /// <param name="ids">出库单主键</param>
        /// <returns>数据集</returns>
        DataSet GetOutput(string ids);
        /// <summary>
        /// 确认出库操作
        /// </summary>
        /// <param name="strOutputIds">出库ID,正式</param>
        /// <returns>成功标志</returns>
        MsResult ConfirmOutnput(string strOutputIds);
        #endregion
        #region 删除低值易耗品出库单
        /// <summary>
        /// 批量删除出库单
        /// </summary>
        /// <param name="strOutputIds">出库单主键</param>
        /// <returns>成功标志</returns>
        MsResult DeleteOutput(string strOutputIds);
        #endregion
    }
}
