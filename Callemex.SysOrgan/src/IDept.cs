using System.Collections.Generic;
using Callemex.Message;
using System.Data;

namespace Callemex.SysOrgan
{
    /// <summary>
    /// 部门接口
    /// </summary>
    public interface IDept
    {
        /// <summary>
        /// 获取部门层次码
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        string GetNodeLevelStruct(string deptId);

        /// <summary>
        /// 获取部门信息
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        MsDept GetDeptInfoById(string deptId);

        /// <summary>
        /// 获取机构树一级节点
        /// </summary>
        /// <param name="organId"></param>
        /// <returns></returns>
        List<MsDept> GetStairDeptByOrganId(string organId);

        /// <summary>
        /// 获取机构树一级节点
        /// </summary>
        /// <param name="organId"></param>
        /// <param name="menuId"></param>
        /// <returns></returns>
        List<MsDept> GetStairDeptByOrganId(string organId, string menuId);

        /// <summary>
        /// 获取机构第一级编码长度
        /// </summary>
        /// <param name="organId"></param>
        /// <returns></returns>
        string GetFirstLayCodeLength(string organId);

        /// <summary>
        /// 获取部门子部门
        /// </summary>
        /// <param name="sDeptId"></param>
        /// <returns></returns>
        List<MsDept> GetSubDepts(string sDeptId);

        /// <summary>
        /// 获取部门子部门
        /// </summary>
        /// <param name="sDeptId"></param>
        /// <param name="menuId"></param>
        /// <returns></returns>
        List<MsDept> GetSubDepts(string sDeptId, string menuId);

        /// <summary>
        /// 获取机构下所有部门为下拉列表准备
        /// </summary>
        /// <param name="organId"></param>
        /// <param name="deptId"></param>
        /// <returns></returns>
        List<MsDept> GetAllDeptForDDL(string organId, string deptId);

        /// <summary>
        /// 获取机构下所有部门为下拉列表准备
        /// </summary>
        /// <param name="organId"></param>
        /// <param name="deptId"></param>
        /// <param name="menuId"></param>
        /// <returns></returns>
        List<MsDept> GetAllDeptForDDL(string organId, string deptId, string menuId);

        /// <summary>
        /// 添加部门
        /// </summary>
        /// <param name="msDept"></param>
        /// <returns>操作信息，若为成功，resultNum中存储操作成功后部门Id</returns>
        MsResult AddNew(MsDept msDept);

        /// <summary>
        /// Updates a department; the result is reported in MsResult.
        /// </summary>
        MsResult Update(MsDept msDept);

        /// <summary>
        /// 根据部门ID删除部门
        /// </summary>
        /// <param name="sDeptId">部门id</param>
        /// <returns>操作信息</returns>
        MsResult Delete(string sDeptId);

        /// <summary>
        /// 检查部门下是否有子部门
        /// </summary>
        /// <param name="sDeptId">部门id</param>
        /// <returns>有子部门为true,无子部门为false</returns>
        string CheckIsHasChild(string sDeptId);

        /// <summary>
        /// 验证同机构下部门名称是否存在，用于添加部门前验证，或编辑部门名称时验证
        /// </summary>
        /// <param name="sDeptId">部门Id;为空为新增动作</param>
        /// <param name="sDeptName">部门名</param>
        /// <param name="sOrganId">机构id</param>
        /// <returns>若存在，返回true; 反之，返回false</returns>
        bool CheckDeptNameExist(string sDeptId, string sDeptName, string sOrganId);

        /// <summary>
        /// 验证同机构同级下部门名称是否存在，用于添加子部门前验证
        /// </summary>
        /// <param name="sUpDeptId">同级父部门Id</param>
        /// <param name="sDeptName">部门名</param>
        /// <param name="sOrganId">机构id</param>
        /// <returns>若存在，返回true; 反之，返回false</returns>
        bool CheckDeptNameExistInSameLevel(string sUpDeptId, string sDeptName, string sOrganId);
        /// <summary>
        /// 验证同机构同级下部门名称是否存在，用于添加子部门前验证
        /// </summary>
        /// <param name="sUpDeptId">同级父部门Id</param>
        /// <param name="deptId">部门Id</param>
        /// <param name="sDeptName">部门名</param>
        /// <param name="sOrganId">机构id</param>
        /// <returns>若存在，返回true; 反之，返回false</returns>
        bool CheckDeptNameExistInSameLevel(string sUpDeptId,string deptId, string sDeptName, string sOrganId);

        /// <summary>
        /// 获取部门列表信息
        /// </summary>
        /// <returns></returns>
        DataSet GetDeptInfo();

        /// <summary>
        /// 获取部门列表信息（中文表头）
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        DataSet GetDeptInfoChineseHeader(MsQuery msquery);

        /// <summary>
        /// 根据ID批量查询部门信息
        /// </summary>
        /// <param name="sDeptIds">1,2,3</param>
        /// <returns></returns>
        string GetDeptsXMLByIds(string sDeptIds);

        /// <summary>
        /// 查询子部门集合
        /// </summary>
        /// <param name="sDeptIds"></param>
        /// <returns></returns>
        string GetAllSubDept(string sDeptIds);

        /// <summary>
        /// 根据部门姓名模糊查询XML 和 下拉列表框使用
        /// </summary>
        /// <param name="queryName"></param>
        /// <param name="sMatchType">1左2右3中间</param>
        /// <returns></returns>
        string GetDeptXMLByName(string queryName, string sMatchType);

        /// <summary>
        /// 获取机构下可用所有部门
        /// </summary>
        /// <param name="sOrganId"></param>
        /// <param name="sFilterDeptId"></param>
        string GetAllDeptsByOrganId(string sOrganId, string sFilterDeptId);

        /// <summary>
        /// 获取机构下可用所有部门（带权限过滤）
        /// </summary>
        /// <param name="sOrganId"></param>
        /// <param name="sFilterDeptId"></param>
        /// <param name="pageUrl"></param>
        /// <returns></returns>
        string GetAllDeptsByOrganId(string sOrganId, string sFilterDeptId,string pageUrl);
    }
}
