using System.Data;

using Callemex.Lvc.Message;
using Callemex.Message;

namespace Callemex.Lvc
{
    /// <summary>
    /// Stock receipt service. The list methods return SQL text rather than data, so the caller runs
    /// it. Confirmation and deletion take a string of receipt keys, and the two Validate methods
    /// return a message string that describes the receipts that failed the check.
    /// </summary>
    public interface ILowValuesIn
    {

        /// <summary>
        /// 获取入库单列表SQL语句
        /// </summary>
        /// <param name="whereStr">查询条件</param>
        /// <returns>SQL语句</returns>
        string GetLowValuesInListSQL(string whereStr);
        /// <summary>
        /// 查询入库单详细列表
        /// </summary>
        /// <param name="whereStr">条件字符串</param>
        /// <returns>查询SQL语句</returns>
        string GetLowValuesInDetailListSQL(string whereStr);

        /// <summary>
        /// 确认入库操作
        /// </summary>
        /// <param name="strInputIds">入库ID,正式</param>
        /// <returns>成功标志</returns>
        MsResult ConfirmInput(string strInputIds);

        /// <summary>
        /// 验证入库单状态
        /// </summary>
        /// <param name="strInputIds">入库单主键</param>
        /// <returns>返回验证不通过字符串</returns>
        string ValidateInputStatus(string strInputIds);
        /// <summary>
        /// 验证入库单的入库数量是否为0 
        /// </summary>
        /// <param name="strInputIds">入库单主键</param>
        /// <returns>返回验证不通过字符串</returns>
        string ValidateInputDetailIsNo(string strInputIds);

        /// <summary>
        /// 根据主键查询入库单
        /// </summary>
        /// <param name="ids">入库单主键</param>
        /// <returns>数据集</returns>
        DataSet GetInput(string ids);

        /// <summary>
        /// 批量删除入库单
        /// </summary>
        /// <param name="strInputIds">入库单主键</param>
        /// <returns>成功标志</returns>
        MsResult DeleteInput(string strInputIds);
        /// <summary>
        /// 保存低值易耗品入库单
        /// </summary>
        /// <param name="msInput">入库单消息类</param>
        /// <returns>成功标志</returns>
        MsResult SaveInput(MsInput msInput, string type);
        /// <summary>
        /// 获取低值易耗品入库单对象
        /// </summary>
        /// <param name="mid">低值易耗品ID,出库单ID</param>
        /// <returns>低值易耗品消息对象,参数返回低值易耗品信息列表</returns>
        MsInput GetLowValuesIn(string mid, ref System.Collections.Generic.List<Callemex.Lvc.Message.MsLvc> list);

        /// <summary>
        /// 获取低值易耗品入库单对象
        /// </summary>
        /// <param name="mid">低值易耗品ID,出库单ID</param>
        /// <returns>低值易耗品消息对象,参数返回低值易耗品信息列表</returns>
        DataSet GetLowValuesIn(string mid);
    }
}
