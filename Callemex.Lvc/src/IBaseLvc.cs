using System.Data;

using Callemex.Message;

using Callemex.Lvc.Message;


namespace Callemex.Lvc
{
    /// <summary>
    /// 低值易耗品小助手模块接口类
    /// </summary>
    public interface IBaseLvc
    {
         #region 供应商
        /// <summary>
        /// 获取供应商列表SQL语句
        /// </summary>
        /// <param name="msquery">搜索条件</param>
        /// <returns></returns>
        string GetAllGYSInfoSQL(MsQuery msquery);
        /// <summary>
        /// 根据主键获取供应商详细
        /// </summary>
        /// <param name="mid">供应商主键</param>
        /// <returns></returns>
        DataSet GetGYSinfo(string mid);
        /// <summary>
        /// 保存供应商
        /// </summary>
        /// <param name="ms">供应商消息类</param>
        /// <param name="mid">供应商主键</param>
        /// <returns>保存的成功标志</returns>
        bool SaveGYS(MsLvcProvider ms, ref string mid);
        /// <summary>
        /// 批量删除供应商
        /// </summary>
        /// <param name="mid">主键集合，以‘,’分割</param>
        /// <returns></returns>
        bool DelGYS(string mid);
        /// <summary>
        /// 检查供应商中是否有重名
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        DataSet GetGYSforName(string name);
        #endregion
        #region 低值易耗品分类
        /// <summary>
        /// 获取nodeText
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="level"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        DataSet GetTreeData(string parent, int level, string where);
        /// <summary>
        /// 弹出框选择根据MID获取树的数据
        /// </summary>
        /// <param name="mid">MID</param>
        /// <returns>人员表DataSet</returns>
        DataSet GetTreeNode(string mid);
        /// <summary>
        /// 弹出框选择根据CODE获取树的数据
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>人员表DataSet</returns>
        DataSet GetTreeNodeCode(string code);
        /// <summary>
        /// 保存分类
        /// </summary>
        /// <param name="msAstType">分类MESSAGE</param>
        /// <returns>成功标志</returns>
        bool SaveAstType(MsLvcCategory msAstType);
        /// <summary>
        /// 批量删除分类
        /// </summary>
        /// <param name="mid">分类ID,CODE逗号分隔</param>
        /// <returns>成功标志</returns>
        string DelAstType(string mid);

        #endregion
        #region 使用位置

        /// <summary>
        /// 获取nodeText
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="level"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        DataSet GetAddressTreeData(string parent, int level, string where);
        /// <summary>
        /// 保存使用位置
        /// </summary>
        /// <param name="msAddr">分类MESSAGE</param>
        /// <returns>成功标志</returns>
        bool SaveAddress(MsLvcAddress msAddr);
        /// <summary>
        /// 批量删除使用位置
        /// </summary>
        /// <param name="mid">分类ID,CODE逗号分隔</param>
        /// <returns>成功标志</returns>
        string DelAddress(string mid);

        /// <summary>
        /// 弹出框选择根据MID获取树的数据
        /// </summary>
        /// <param name="mid">MID</param>
        /// <returns>人员表DataSet</returns>
        DataSet GetTreeNodeAddress(string mid);
        /// <summary>
        /// 弹出框选择根据CODE获取树的数据
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>人员表DataSet</returns>
        DataSet GetTreeNodeCodeAddress(string code);

        #endregion  

        /// <summary>
        /// 构造树基本数据,系统级别
        /// </summary>
        /// <param name="type">业务类型</param>
        /// <returns></returns>
        DataSet BuildBAS(string type);

        /// <summary>
        /// 根据ID获取低值易耗品分类消息对象
        /// 用于批量修改
        /// </summary>
        /// <param name="astTypeId">分类ID</param>
        /// <param name="isUpdate">是修改状态还是查询状态</param>
        /// <returns>分类消息对象</returns>
        MsLvcCategory GetAstTypeObject(string astTypeId, bool isUpdate);
        /// <summary>
        /// 清空ASM库中内容。
        /// </summary>
        /// <returns>指示清空是否成功</returns>
        bool ClearASM();
        /// <summary>
        /// 清空当前低值易耗品库里的内容,全部清空
        /// </summary>
        /// <returns></returns>
        bool ClearLVC();
    }
}
