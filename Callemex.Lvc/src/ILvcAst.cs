using System.Collections.Generic;

using Callemex.Lvc.Message;

using System.Data;
using Callemex.Message;

namespace Callemex.Lvc
{
    /// <summary>
    /// 低值易耗品接口类
    /// </summary>
    public interface ILvcAst
    {
        #region 物资台账 低值易耗品列表
        /// <summary>
        /// 获取低值易耗品列表SQL语句
        /// </summary>
        /// <param name="msQuery">查询消息类</param>
        /// <returns>SQL语句</returns>
        string GetLvcAstListSQL(MsQuery msQuery);
        /// <summary>
        /// 获取低值易耗品库存
        /// </summary>
        /// <param name="whereStr">过滤条件</param>
        /// <returns>库存列表数据集</returns>
        
        DataTable GetLvcAstStockList(string whereStr);
        /// <summary>
        /// 获取低值易耗品库存列表
        /// </summary>
        /// <param name="whereStr">过滤条件</param>
        /// <returns>库存列表SQL语句</returns>
        string GetLvcAstStockListSQL(string whereStr);
        /// <summary>
        /// 获取低值易耗品进销统计或进销存统计列表
        /// </summary>
        /// <param name="whereStr">过滤条件 </param>
        /// <returns>按照要求返回的数据集</returns>
        DataSet GetLvcAstStockCount(string whereStr);
        /// <summary>
        /// Returns an integer maximum for the given tmpType, keyed by date and time according to
        /// the method name. No documentation is given for what the value means or what is returned
        /// when nothing matches.
        /// </summary>
        int GetMaxValueByDateTime(string tmpType);
        #endregion

        #region 低值易耗品添加,修改,删除

        /// <summary>
        /// 保存低值易耗品信息
        /// </summary>
        /// <param name="msAst">低值易耗品信息消息类</param>
        /// <returns>成功标志</returns>
        MsResult SaveAsset(MsLvc msAst);
        /// <summary>
        /// 获取低值易耗品对象
        /// </summary>
        /// <param name="assetId">物资ID</param>
        /// <param name="enOperType">获取方式,根据ID或获取最新的ID</param>
        /// <returns>低值易耗品消息对象</returns>
        MsLvc GetAssetObject(string assetId, eGetAstOper enOperType);
        
        /// <summary>
        /// 验证主管编码确认状态
        /// </summary>
        /// <param name="assetIds">物资ID列表</param>
        /// <returns>未通过状态验证的主管编码信息,为空则状态验证通过;有数据则状态验证不通过,并且字字符串为提示信息</returns>
        string ValidateAssetOrder(string assetIds);
        /// <summary>
        /// 批量删除物资数据
        /// </summary>
        /// <param name="assetIds">物资ID,以逗号分隔</param>
        /// <returns>成功标志</returns>
        bool DeleteAssets(string assetIds);
        /// <summary>
        /// 验证该单位下是否有主管编码存在
        /// </summary>
        /// <param name="codeStr">主管编码</param>
        /// <param name="mid">单位物资编码</param>
        bool VerificationCode(string codeStr, string mid);

        #endregion


        /// <summary>
        /// 获取低值易耗品列表
        /// </summary>
        /// <param name="whereStr">过滤条件</param>
        /// <param name="addressId">语言环境</param>
        /// <returns>低值易耗品消息类列表</returns>
        List<MsLvc> GetLvcAstList(string whereStr, string addressId);
        /// <summary>
        /// 通过主管编码获取物资基础队形
        /// </summary>
        /// <param name="codeStr">主管编码</param>
        /// <param name="addressId">语言环境</param>
        /// <returns>物资基础队形</returns>
        MsLvc GetCodeLvc(string codeStr,string addressId);

        /// <summary>
        /// 低值易耗品期初库存录入 现存数量,可供使用数量,可供分配数量 盘点数量
        /// </summary>
        /// <param name="address">低值易耗品使用位置</param>
        /// <param name="assetId">低值易耗品ID</param>
        /// <returns>低值易耗品石存信息</returns>
        DataSet GetStore(string address, string assetId);
    }
}
