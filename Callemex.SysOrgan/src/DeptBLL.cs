/*
 * Gives callers a department-management API by forwarding every call to an IDept implementation
 * that is loaded by name at construction. No method adds logic of its own: arguments go through in
 * the same order and results come back unchanged, so behaviour, validation and error handling all
 * live in the loaded class. Overloads that take a menu ID or page URL forward to the matching
 * IDept overload. Because the target is chosen by DLL and class name strings, renaming or moving
 * that class breaks construction rather than compilation.
 */
using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using Callemex.Utils;
namespace Callemex.SysOrgan
{
    public class DeptBLL
    {
        /// <summary>
        /// Set once in the constructor and never reassigned; every public method dereferences it,
        /// so a DeptBLL is only usable if Factory.CreateObject returned an object castable to
        /// IDept.
        /// </summary>
        IDept processor;
        public DeptBLL()
        {
            //这是一个通用的方法dll文件名加上实现dll中的接口的类名
            string DllName = "Callemex.SysOrgan.dll";
            // The assembly file and full type name are matched as strings at run time; they must
            // name a type that implements IDept or the cast below throws InvalidCastException.
            string ClassName = "Callemex.SysOrgan.Dept";
            //ImportComponentType为类名是从dll动态加载则设为2,直接调用则设为1
            processor = (IDept)Factory.CreateObject(DllName, ClassName, ImportComponentType.DotNetDll);
        }

        /// <summary>
        /// 获得部门级次
        /// </summary>
        public string GetNodeLevelStruct(string deptId)
        {
            // Returns whatever string the implementation produces; no parsing or checking happens
            // here.
            return processor.GetNodeLevelStruct(deptId);
        }

        public MsDept GetDeptInfoById(string deptId)
        {
            return processor.GetDeptInfoById(deptId);
        }
        /// <summary>
        /// 返回机构的一级部门列表
        /// </summary>
        /// <param name="organId">机构ID</param>
        /// <returns>部门集合</returns>
        public List<MsDept> GetStairDeptByOrganId(string organId)
        {
            return processor.GetStairDeptByOrganId(organId);
        }

        /// <summary>
        /// 返回机构的一级部门列表,根据菜单控制可以查看的范围
        /// </summary>
        /// <param name="organId">机构ID</param>
        /// <param name="menuId">菜单ID</param>
        /// <returns>部门集合</returns>
        public List<MsDept> GetStairDeptByOrganId(string organId, string menuId)
        {
            return processor.GetStairDeptByOrganId(organId, menuId);
        }


        /// <summary>
        /// 返回某机构科室编码长度
        /// </summary>
        /// <param name="organId">机构ID</param>
        /// <returns>科室编码长度</returns>
        public string GetFirstLayCodeLength(string organId)
        {
            return processor.GetFirstLayCodeLength(organId);
        }
        /// <summary>
        /// 返回特定部门的所有下级部门信息
        /// </summary>
        /// <param name="sDeptId">部门ID</param>
        /// <returns>部门信息，使用集合返回</returns>
        public List<MsDept> GetSubDepts(string sDeptId)
        {
            return processor.GetSubDepts(sDeptId);
        }

        /// <summary>
        /// 返回特定部门的所有下级部门信息,根据菜单ID来控制访问范围
        /// </summary>
        /// <param name="sDeptId">部门ID</param>
        /// <param name="menuId">菜单ID</param>
        /// <returns>部门信息，使用集合返回</returns>
        public List<MsDept> GetSubDepts(string sDeptId, string menuId)
        {
            return processor.GetSubDepts(sDeptId, menuId);
        }
       
        /// <summary>
        /// 返回某机构给特定部门的所有下级部门信息
        /// </summary>
        /// <param name="organId">机构ID</param>
        /// <param name="deptId">部门ID</param>
        /// <returns>部门信息，使用列表返回</returns>
        public List<MsDept> GetAllDeptForDDL(string organId, string deptId)
        {
            return processor.GetAllDeptForDDL(organId, deptId);
        }

        /// <summary>
        /// 返回某机构给特定部门的所有下级部门信息,根据菜单ID来控制访问范围
        /// </summary>
        /// <param name="organId">机构ID</param>
        /// <param name="deptId">部门ID</param>
        /// <param name="menuId">菜单ID</param>
        /// <returns>部门信息，使用列表返回</returns>
        public List<MsDept> GetAllDeptForDDL(string organId, string deptId, string menuId)
        {
            return processor.GetAllDeptForDDL(organId, deptId, menuId);
        }

        /// <summary>
        /// 数据库中增加一个新的节点
        /// </summary>
        public MsResult AddNew(MsDept msDept)
        {
            // AddNew, Update and Delete pass the MsResult straight back, so callers must inspect
            // its result fields themselves; no exception handling wraps these calls here.
            return processor.AddNew(msDept);
        }

        /// <summary>
        /// 更新一个节点
        /// </summary>
        public MsResult Update(MsDept msDept)
        {
            return processor.Update(msDept);
        }

        /// <summary>
        /// 删除部门
        /// </summary>
        public MsResult Delete(string sDeptId)
        {
            return processor.Delete(sDeptId);
        }

        /// <summary>
        /// 检查部门是否可以删除
        /// </summary>
        public string CheckIsHasChild(string sDeptId)
        {
            // Returns the implementation's string answer uninterpreted; callers decide how to read
            // it.
            return processor.CheckIsHasChild(sDeptId);
        }

        /// <summary>
        /// 部门名称是否已经存在
        /// </summary>
        public bool CheckDeptNameExist(string sDeptId, string sDeptName, string sOrganId)
        {
            // Arguments go through in the order department ID, name, organ ID; the four-argument
            // same-level overload below puts the parent ID first.
            return processor.CheckDeptNameExist(sDeptId, sDeptName, sOrganId);
        }


        /// <summary>
        /// 部门名称在相同节点下是否已经存在
        /// </summary>
        public bool CheckDeptNameExistInSameLevel(string sDeptId, string sDeptName, string sOrganId)
        {
            return processor.CheckDeptNameExistInSameLevel(sDeptId, sDeptName, sOrganId);
        }

        /// <summary>
        /// 部门名称在相同节点下是否已经存在
        /// </summary>
        public bool CheckDeptNameExistInSameLevel(string sUpDeptId, string deptId, string sDeptName, string sOrganId)
        {
            // Argument order here is parent ID, department ID, name, organ ID, which differs from
            // the three-argument overload; swapping them compiles silently because all are
            // strings.
            return processor.CheckDeptNameExistInSameLevel(sUpDeptId, deptId, sDeptName, sOrganId);
        }


        /// <summary>
        /// 根据部门ID查找部门，使用XML返回
        /// </summary>
        public string GetDeptsXMLByIds(string sDeptIds)
        {
            // sDeptIds is handed over as given; any splitting or validation of the ID list happens
            // in the implementation.
            return processor.GetDeptsXMLByIds(sDeptIds);
        }

        /// <summary>
        /// 得到所有子部门的sql加in的条件
        /// </summary>
        public string GetAllSubDept(string sDeptIds)
        {
            // The returned string is passed through as built, so whatever callers splice into
            // their own SQL comes straight from the implementation.
            return processor.GetAllSubDept(sDeptIds);
        }

        /// <summary>
        /// 返回所有匹配查询条件的部门，以XML返回结果
        /// </summary>
        public string GetDeptXMLByName(string queryName, string sMatchType)
        {
            return processor.GetDeptXMLByName(queryName, sMatchType);
        }


        /// <summary>
        /// 返回某机构的所有部门信息
        /// </summary>
        /// <param name="sOrganId">机构ID</param>
        /// <param name="sFilterDeptId">过滤的部门ID</param>
        /// <returns>XML格式的部门信息</returns>
        public string GetAllDeptsByOrganId(string sOrganId, string sFilterDeptId)
        {
            return processor.GetAllDeptsByOrganId(sOrganId, sFilterDeptId);
        }
        /// <summary>
        /// 返回某机构的所有部门信息,根据菜单ID来控制访问范围
        /// </summary>
        /// <param name="sOrganId">机构ID</param>
        /// <param name="sFilterDeptId">过滤的部门ID</param>
        /// <param name="pageUrl">页面ID</param>
        /// <returns>XML格式的部门信息</returns>
        public string GetAllDeptsByOrganId(string sOrganId, string sFilterDeptId, string pageUrl)
        {
            // pageUrl is passed in the third position, where the other organ-level overloads take
            // a menu ID.
            return processor.GetAllDeptsByOrganId(sOrganId, sFilterDeptId, pageUrl);
        }

        public string GetSubDeptsXML(string sDeptId)
        {
            return "";
        }

        /// <summary>
        /// 导出部门权限对应表
        /// </summary>
        public DataSet GetDeptInfo()
        {
            // Both export methods return the implementation's DataSet directly; the Chinese-header
            // variant also forwards the MsQuery filter.
            return processor.GetDeptInfo();
        }
        /// <summary>
        /// 导出部门对应表（中文表头）
        /// </summary>
        public DataSet GetDeptInfoChineseHeader(MsQuery msquery)
        {
            return processor.GetDeptInfoChineseHeader(msquery);
        }
    }
}
