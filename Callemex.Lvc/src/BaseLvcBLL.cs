using Callemex.Utils;
using Callemex.Lvc.Message;
using System.Data;
using Callemex.Message;

namespace Callemex.Lvc
{
    /// <summary>
    /// Facade that forwards supplier, category, address and code-generation calls to an IBaseLvc
    /// implementation loaded at construction.
    /// </summary>
    public class BaseLvcBLL
    {
        private IBaseLvc processor;

        public BaseLvcBLL()
        {
            string dllName = "Callemex.Lvc.dll";
            string className = "Callemex.Lvc.BaseLvc";
            // The implementation is resolved by dll and class name through Factory. A failure or
            // wrong type surfaces here as an exception from the constructor or the cast.
            processor = (IBaseLvc)Factory.CreateObject(dllName, className, ImportComponentType.DotNetDll, null);
        }

        #region 供应商
        /// <summary>
        /// 供应商查询SQL
        /// </summary>
        public string GetAllGYSInfoSQL(MsQuery msquery)
        {
            return processor.GetAllGYSInfoSQL(msquery);
        }
         
        /// <summary>
        /// 查询供应商的信息
        /// </summary>
        public DataSet GetGYSinfo(string mid)
        {
            return processor.GetGYSinfo(mid);
        }

        /// <summary>
        /// 保存供应商信息
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public bool SaveGYS(MsLvcProvider ms, ref string mid)
        {
            return processor.SaveGYS(ms, ref mid);
        }

        /// <summary>
        /// 删除供应商信息
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public bool DelGYS(string mid)
        {
            return processor.DelGYS(mid);
        }
        /// <summary>
        /// 根据名字
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet GetGYSforName(string name)
        {
            return processor.GetGYSforName(name);  
        }
        #endregion

        #region  资产类别

        /// <summary>
        /// 根据父ID,标准结构ID 和 树形层级(-1为全部)获得子树结构
        /// </summary>
        /// <param name="parent">父ID</param>
        /// <param name="level">树形层级</param>
        /// <param name="where">条件</param>
        /// <returns></returns>
        public DataSet GetTreeData(string parent, int level, string where)
        {
            return processor.GetTreeData(parent, level, where);
        }

        /// <summary>
        /// 根据节点ID来一个节点的信息
        /// </summary>
        /// <param name="mid">节点ID</param>
        /// <returns></returns>
        public DataSet GetTreeNode(string mid)
        {
            return processor.GetTreeNode(mid);
        }

        /// <summary>
        /// 根据节点Code来一个节点的信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public DataSet GetTreeNodeCode(string code)
        {
            return processor.GetTreeNodeCode(code);
        }
        /// <summary>
        /// 保存资产类型
        /// </summary>
        /// <param name="msAstType"></param>
        /// <returns></returns>
        public bool SaveAstType(MsLvcCategory msAstType)
        {
            return processor.SaveAstType(msAstType);
        }

        /// <summary>
        /// 删除资产类型
        /// </summary>
        /// <param name="mid"></param>
        /// <returns>ID</returns>
        public string DelAstType(string mid)
        {
            return processor.DelAstType(mid);
        }

        #endregion

        #region 部门地址

        /// <summary>
        /// 根据父ID,标准结构ID 和 树形层级(-1为全部)获得子树结构
        /// </summary>
        /// <param name="parent">父ID</param>
        /// <param name="level">树形层级</param>
        /// <param name="where">条件</param>
        /// <returns></returns>
        public DataSet GetAddressTreeData(string parent, int level, string where)
        {
            return processor.GetAddressTreeData(parent, level, where);
        }

        /// <summary>
        /// 保存部门地址
        /// </summary>
        /// <param name="msAddr"></param>
        /// <returns></returns>
        public bool SaveAddress(MsLvcAddress msAddr)
        {
            return processor.SaveAddress(msAddr);
        }

        /// <summary>
        /// 删除部门地址
        /// </summary>
        /// <param name="mid"></param>
        /// <returns>ID</returns>
        public string DelAddress(string mid)
        {
            return processor.DelAddress(mid);
        }

        /// <summary>
        /// 根据节点ID来一个节点的信息
        /// </summary>
        /// <param name="mid">节点ID</param>
        /// <returns></returns>
        public DataSet GetTreeNodeAddress(string mid)
        {
            return processor.GetTreeNodeAddress(mid);
        }

        /// <summary>
        /// 根据节点Code来一个节点的信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public DataSet GetTreeNodeCodeAddress(string code)
        {
            return processor.GetTreeNodeCodeAddress(code);
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 生成编码
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataSet BuildBAS(string type)
        {
            return processor.BuildBAS(type);
        }

         #endregion

        /// <summary>
        /// 根据主键类型ID返回实体对象
        /// </summary>
        /// <param name="astTypeId"></param>
        /// <returns></returns>
        public MsLvcCategory GetAstTypeObject(string astTypeId, bool isUpdate)
        {
            MsLvcCategory msAstType = null;
            if (string.IsNullOrEmpty(astTypeId))
                return msAstType;
            else
            {
                msAstType = processor.GetAstTypeObject(astTypeId, isUpdate);
                return msAstType;
            }

        }

        //清空ASM
        public bool ClearASM() { return processor.ClearASM(); }

        //清空LVC
        public bool ClearLVC() { return processor.ClearLVC(); }
    }
}
