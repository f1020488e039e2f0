/*
 * Gives pages one entry point for asset category trees and for a set of department,
 * dictionary-field and data-clearing operations, all backed by an IAstType object loaded from
 * Callemex.Asm.dll under the class name Callemex.Asm.AstType. Most methods pass their arguments to
 * astTypeProcessor unchanged. Lookups keyed by a parent or node ID return an empty value (empty
 * list, null or empty string) for a null or empty ID without calling the processor. The
 * header-aware lookups can add a first item built from a caller-given text and value. Release
 * clears the processor, and every forwarding call made after that throws NullReferenceException.
 */
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Data;
using System.Collections.Generic;

using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 功能摘要: 实现资产类型接口BLL的类
    /// 功能说明如下:
    ///     1.负责动态连接资产类型的实现类AstType，并创建IAstType接口
    /// </summary>
    public class AstTypeBLL : BaseBLL
    {
        #region 私有字段

        /// <summary>
        /// Assigned once in the constructor and set to null by Release; every method except the
        /// empty-ID shortcuts depends on it.
        /// </summary>
        private IAstType astTypeProcessor;

        #endregion

        #region 构造函数

        /// <summary>
        /// 负责动态连接dll并创建接口
        /// </summary>
        public AstTypeBLL ( )
		{
            //本dll的名称
            string dllName = "Callemex.Asm.dll";
            //连接本dll后需要调用的class的名称
            string nameSpace = "Callemex.Asm.AstType";

            // The cast throws InvalidCastException if the loaded object does not implement
            // IAstType.
            this.astTypeProcessor = (IAstType)Factory.CreateObject ( dllName, nameSpace );
		}

        #endregion
        
        /// <summary>
        /// 释放实体资源
        /// </summary>
		public void Release ( )
		{
            // Only drops the reference; later calls on this instance throw NullReferenceException.
            this.astTypeProcessor = null;
		}

        /// <summary>
        /// 获取所有的一级资产分类信息
        /// </summary>
        /// <returns></returns>
        public List<DictLib> GetBigAstTypes(bool bAllowHeader, string headText, string headValue)
        {
            // The header flag, text and value are forwarded, so whether a header item appears is
            // decided by processor, unlike GetAllAstType below.
            return this.astTypeProcessor.GetBigAstTypes(bAllowHeader, headText, headValue);
        }

        /// <summary>
        /// 获取给定父级下级资产分类
        /// </summary>
        /// <param name="upTypeId"></param>
        /// <returns></returns>
        public List<DictLib> GetSubAstTypes(string upTypeId, bool bAllowHeader, string headText, string headValue)
        {
            List<DictLib> typeTrees = new List<DictLib>();

            // A null or empty parent skips processor: with bAllowHeader true, headText "All" and
            // headValue "" the result is a one-item list holding that header; with bAllowHeader
            // false it is an empty list.
            if (string.IsNullOrEmpty(upTypeId))
            {
                if (bAllowHeader)
                {
                    typeTrees.Add(new DictLib(headText, headValue));
                }
                return typeTrees;
            }

            typeTrees = this.astTypeProcessor.GetSubAstTypes(upTypeId, bAllowHeader, headText, headValue);
            return typeTrees;
        }

        /// <summary>
        /// 获取给定父级下的所有资产分类信息
        /// </summary>
        /// <param name="upTypeId"></param>
        /// <returns></returns>
        public List<DictLib> GetAllSubAstTypes(string upTypeId, bool bAllowHeader, string headText, string headValue)
        {
            List<DictLib> typeTrees = new List<DictLib>();

            // Same shortcut as GetSubAstTypes: no parent gives only the optional header, or an
            // empty list.
            if (string.IsNullOrEmpty(upTypeId))
            {
                if (bAllowHeader)
                {
                    typeTrees.Add(new DictLib(headText, headValue));
                }
                return typeTrees;
            }

            // Unlike GetSubAstTypes, this asks processor for every level below the parent, not
            // just the direct children.
            typeTrees = this.astTypeProcessor.GetAllSubAstTypes(upTypeId, bAllowHeader, headText, headValue);
            return typeTrees;
        }

        /// <summary>
        /// 获取资产分类详细信息
        /// </summary>
        /// <param name="astTypeId"></param>
        /// <returns></returns>
        public MsAssetType GetAstTypeObject(string astTypeId, bool isUpdate)
        {
            MsAssetType msAstType = null;

            // A null or empty ID returns null without a processor call; isUpdate is forwarded
            // unchanged.
            if (string.IsNullOrEmpty(astTypeId)) return msAstType;

            msAstType = this.astTypeProcessor.GetAstTypeObject(astTypeId, isUpdate);
            return msAstType;
        }
        /// <summary>
        /// 获取最上级分类ID
        /// </summary>
        /// <returns></returns>
        public string GetStairAstType()
        {
            // Takes no argument; the top-level category ID comes entirely from processor.
            return this.astTypeProcessor.GetStairAstType();
        }
        /// <summary>
        /// 获取资产分类树状结构
        /// </summary>
        /// <returns>xml格式的数据</returns>
        public string GetSubAstTypesXML(string upAstTypeId)
        {
            string xml = "";

            // A null or empty parent returns an empty string instead of XML, so callers must
            // handle "" before parsing it.
            if (string.IsNullOrEmpty(upAstTypeId)) return xml;

            xml = this.astTypeProcessor.GetSubAstTypesXML(upAstTypeId);
            return xml;
        }

        /// <summary>
        /// 获取资产分类信息集合
        /// </summary>
        /// <param name="upAstTypeId">父ID</param>
        /// <param name="findName">名称关键字，为空时取所有数据</param>
        /// <returns></returns>
        public List<MsAssetType> GetSubAstTypesList(string upAstTypeId, string findName)
        {
            List<MsAssetType> msAstTypeList = new List<MsAssetType>();

            // A null or empty parent returns an empty list, never null; findName is forwarded as
            // is, including when empty.
            if (string.IsNullOrEmpty(upAstTypeId)) return msAstTypeList;

            msAstTypeList = this.astTypeProcessor.GetSubAstTypesList(upAstTypeId, findName);
            return msAstTypeList;
        }

        //删除类型
        public MsResult DeleteAstType(string astTypeId)
        {
            MsResult msResult = new MsResult();

            // A missing ID is refused with -999 before any delete is tried.
            if (string.IsNullOrEmpty(astTypeId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            msResult = this.astTypeProcessor.DeleteAstType(astTypeId);
            return msResult;
        }


        //获取分类选择
        public List<DictLib> GetAllAstType(string filterAstTypeId, bool bAllowHeader, string headerText, string headerValue)
        {
            // The header is added here rather than by processor: it is inserted at index 0 so it
            // leads the list. This relies on processor returning a list object, because Insert on
            // null would throw.
            List<DictLib> dictLibs = this.astTypeProcessor.GetAllAstType(filterAstTypeId);
            if (bAllowHeader)
            {
                DictLib dict = new DictLib(headerText, headerValue);
                dictLibs.Insert(0,dict);
            }
            return dictLibs;
        }

        //保存资产类型信息
        public MsResult SaveAstType(MsAssetType msAstType)
        {
            MsResult msResult = new MsResult();
            // A null category is refused with -999; processor decides whether to insert or update.
            if (null == msAstType)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            msResult = this.astTypeProcessor.SaveAstType(msAstType);
            return msResult;
        }

        /// <summary>
        /// 检验一个类型是否在资产登记中被使用过
        /// </summary>
        /// <param name="categoryId">类型Id</param>
        /// <returns>返回检验结果</returns>
        public MsResult ValidateIsHasAssetInThisCategory(string categoryId)
        {
            // Returns an MsResult, not a bool, so callers read the outcome from its fields.
            return this.astTypeProcessor.ValidateIsHasAssetInThisCategory(categoryId);
        }

        /// <summary>
        /// 获取当前记录到根结点的节点结构
        /// </summary>
        /// <param name="nodeId">子节点ID</param>
        /// <returns></returns>
        public string GetNodeLevelStruct(string nodeId)
        {
            string nodeLevelStruct = string.Empty;
            // A null or empty node ID returns an empty string without a processor call.
            if (string.IsNullOrEmpty(nodeId)) return nodeLevelStruct;
            
            nodeLevelStruct = this.astTypeProcessor.GetNodeLevelStruct(nodeId);
            return nodeLevelStruct;
        }

        /// <summary>
        /// 获取资产类型信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetTypeInfo()
        {
            // Returns the whole category data as a DataSet with no filter.
            return this.astTypeProcessor.GetTypeInfo();
        }
        /// <summary>
        /// 获取资产类型Excel信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetTypeInfoForExportExcel()
        {
            // Same source as GetTypeInfo but shaped for export, as decided by processor.
            return this.astTypeProcessor.GetTypeInfoForExportExcel();
        }

        /// <summary>
        /// Takes no argument; what counts as a record to delete is decided entirely by processor.
        /// </summary>
        public MsResult DeleteNullAsset()
        {
            return this.astTypeProcessor.DeleteNullAsset();
        }

        /// <summary>
        /// 检验资产类别名称是否在其同一层级中存在
        /// </summary>
        /// <param name="typeName">类别名称</param>
        /// <param name="upTypeId">父级类别ID</param>
        /// <returns>若名称已存在则返回成功失败消息；若未存在则返回true</returns>
        public bool CheckAstTypeNameExistInSameLevel(string typeName, string upTypeId)
        {
            // The boolean comes straight from processor; typeName and upTypeId are not checked
            // here.
            return this.astTypeProcessor.CheckAstTypeNameExistInSameLevel(typeName, upTypeId);
        }

        /// <summary>
        /// 根据名称获取某条类别信息
        /// </summary>
        /// <param name="categoryName">类别名称</param>
        /// <returns></returns>
        public DataSet GetCategoryTable(string categoryName)
        {
            // Lookup by name rather than ID, returned as a DataSet.
            return this.astTypeProcessor.GetCategoryTable(categoryName);
        }

        /// <summary>
        /// 替换List<MsAssetType>的方法
        /// </summary>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        public DataSet GetSubAllCategoryById(string categoryId, string queryText)
        {
            // Passes the filter text with the category ID; the overload below omits it.
            return this.astTypeProcessor.GetSubAllCategoryById(categoryId, queryText);
        }

        /// <summary>
        /// Overload without queryText, forwarded to the matching processor overload rather than
        /// passing an empty filter.
        /// </summary>
        public DataSet GetSubAllCategoryById(string categoryId)
        {
            return this.astTypeProcessor.GetSubAllCategoryById(categoryId);
        }

        /// <summary>
        /// 获取某类别下的类别Id标签
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="queryText"></param>
        /// <returns></returns>
        public string GetSubCategoryById(string categoryId, string queryText)
        {
            // Returns a string rather than rows, built by processor from the ID and filter text.
            return this.astTypeProcessor.GetSubCategoryById(categoryId, queryText);
        }

        /// <summary>
        /// 获取某地址下的地址Id标签
        /// </summary>
        /// <param name="addressId"></param>
        /// <param name="queryText"></param>
        /// <returns></returns>
        public string GetSubAddressById(string addressId, string queryText)
        {
            // Address counterpart of GetSubCategoryById, served by the same processor.
            return this.astTypeProcessor.GetSubAddressById(addressId, queryText);
        }

        /// <summary>
        /// 获取某表下所有信息
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public DataTable GetAllTableInfo(MsQuery msquery)
        {
            // Which table is read is carried inside msquery; nothing is checked here.
            return this.astTypeProcessor.GetAllTableInfo(msquery);
        }

        /// <summary>
        /// 获取表下所有数据的SQL语句
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public string GetAllTableInfoSQL(MsQuery msquery)
        {
            // Returns the query text for the same msquery instead of running it.
            return this.astTypeProcessor.GetAllTableInfoSQL(msquery);
        }

        /// <summary>
        /// 改变是否显示状态
        /// </summary>
        /// <param name="filedObj"></param>
        /// <returns></returns>
        public MsResult ModifayShowState(MsAssetDict filedObj)
        {
            // The whole field object is forwarded; which member holds the new visibility is
            // decided by processor.
            return this.astTypeProcessor.ModifayShowState(filedObj);
        }
        /// <summary>
        /// 获取指定对象
        /// </summary>
        /// <param name="dicId"></param>
        /// <returns></returns>
        public MsAssetDict GetFiledObj(string dicId)
        {
            // No empty-ID guard here, unlike the category lookups above.
            return this.astTypeProcessor.GetFiledObj(dicId);
        }
        /// <summary>
        /// Object form of UpdateDict; the overload below takes the ID and two values as separate
        /// strings.
        /// </summary>
        public MsResult UpdateDict(MsAssetDict filedObj)
        {
            return this.astTypeProcessor.UpdateDict(filedObj);
        }
        /// <summary>
        /// 更新上述方法
        /// </summary>
        /// <param name="id"></param>
        /// <param name="str40"></param>
        /// <param name="str140"></param>
        /// <returns></returns>
        public MsResult UpdateDict(string id, string str40, string str140)
        {
            // Three-string form: the record ID plus two values, passed unchanged.
            return this.astTypeProcessor.UpdateDict(id, str40, str140);
        }

        /// <summary>
        /// 清除账套迁移的数据
        /// </summary>
        /// <returns></returns>
        public bool ClearASM()
        {
            // Reports success as a bool rather than an MsResult.
            return this.astTypeProcessor.ClearASM();
             
        }

        /// <summary>
        /// 获取财务部门中文表头信息
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public DataSet GetFinanceDeptInfoChineseHeader(MsQuery msquery)
        {
            // Department data lives behind the same processor as categories; msquery is forwarded
            // unchanged.
            return this.astTypeProcessor.GetFinanceDeptInfoChineseHeader(msquery);
        }

        /// <summary>
        /// 根据部门Id获取部门某条记录
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        public MsDept GetFinanceDeptInfoById(string deptId)
        {
            // Returns a department object; deptId is not checked here.
            return this.astTypeProcessor.GetFinanceDeptInfoById(deptId);
        }

        /// <summary>
        /// 检验部门名称是否在同一层级中存在
        /// </summary>
        /// <param name="sDeptId">部门名称</param>
        /// <returns>若名称已存在则返回成功失败消息；若未存在则返回true</returns>
        public bool CheckDeptNameExistInSameLevel(string sDeptId, string sDeptName, string sOrganId)
        {
            // Takes the department's own ID as well as its name and organisation, so processor can
            // tell the record being edited from others on the same level.
            return this.astTypeProcessor.CheckDeptNameExistInSameLevel(sDeptId, sDeptName, sOrganId);
        }

        /// <summary>
        /// 新增部门信息
        /// </summary>
        /// <param name="msDept">部门实体</param>
        /// <returns>成功失败消息</returns>
        public MsResult AddNew(MsDept msDept)
        {
            // Insert path for departments; no null check on msDept in this layer.
            return this.astTypeProcessor.AddNew(msDept);
        }
        /// <summary>
        /// 更新部门信息
        /// </summary>
        /// <param name="msDept">部门实体</param>
        /// <returns>成功失败消息</returns>
        public MsResult Update(MsDept msDept)
        {
            // Update path for departments, separate from AddNew; the caller chooses which one to
            // call.
            return this.astTypeProcessor.Update(msDept);
        }

        /// <summary>
        /// 判断是否含有子部门
        /// </summary>
        /// <param name="sDeptId">部门Id</param>
        /// <returns>返回检验结果</returns>
        public string CheckIsHasChild(string sDeptId)
        {
            // Answers with a string, not a bool; its meaning is set by processor.
            return this.astTypeProcessor.CheckIsHasChild(sDeptId);
        }
        /// <summary>
        /// 删除部门
        /// </summary>
        /// <param name="sDeptId">部门Id，从前台传入</param>
        /// <returns>返回操作结果</returns>
        public MsResult Delete(string sDeptId)
        {
            // No check of sDeptId here; an empty ID reaches processor.
            return this.astTypeProcessor.Delete(sDeptId);
        }

        /// <summary>
        /// 获取某公司下所有部门
        /// </summary>
        /// <param name="organId"></param>
        /// <returns></returns>
        public List<MsDept> GetStairDeptByOrganId(string organId, string menuId)
        {
            // menuId is passed along with the organisation ID and is not used in this layer.
            return this.astTypeProcessor.GetStairDeptByOrganId(organId, menuId);
        }

        /// <summary>
        /// 获取某部门下子部门
        /// </summary>
        /// <param name="sDeptId">上级部门ID</param>
        /// <returns></returns>
        public List<MsDept> GetSubDepts(string sDeptId, string menuId)
        {
            // Direct children of one department, with menuId forwarded as in
            // GetStairDeptByOrganId.
            return this.astTypeProcessor.GetSubDepts(sDeptId, menuId);
        }

        /// <summary>
        /// 获取某条部门记录
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        public MsDept GetDeptInfoById(string deptId)
        {
            // Separate from GetFinanceDeptInfoById; each forwards to its own processor method.
            return this.astTypeProcessor.GetDeptInfoById(deptId);
        }

        /// <summary>
        /// 根据级数获取某条记录
        /// </summary>
        /// <param name="level"></param>
        /// <param name="isctrlUser"></param>
        /// <param name="categoryCode"></param>
        /// <param name="deptName"></param>
        /// <returns></returns>
        public List<MsDept> GetAllDeptInfoByLevel(string level, string isctrlUser, string categoryCode, string deptName, string pageUrl)
        {
            // Five-argument form; the overload below adds hidDeptId and forwards it to the
            // matching processor overload.
            return this.astTypeProcessor.GetAllDeptInfoByLevel(level, isctrlUser, categoryCode, deptName, pageUrl);
        }

        /// <summary>
        /// 根据级数获取某条记录
        /// </summary>
        /// <param name="level"></param>
        /// <param name="isctrlUser"></param>
        /// <param name="categoryCode"></param>
        /// <param name="deptName"></param>
        /// <returns></returns>
        public List<MsDept> GetAllDeptInfoByLevel(string level, string isctrlUser, string categoryCode, string deptName, string pageUrl, string hidDeptId)
        {
            // Same query as the overload above, with hidDeptId passed on as well.
            return this.astTypeProcessor.GetAllDeptInfoByLevel(level, isctrlUser, categoryCode, deptName, pageUrl, hidDeptId);
        }

        /// <summary>
        /// 查询部门的id,name
        /// </summary>
        /// <returns>返回部门id,name集合</returns>
        public List<MsDept> GetAllDeptInfo(string pageUrl)
        {
            // Only pageUrl is passed; there is no level or name filter.
            return this.astTypeProcessor.GetAllDeptInfo(pageUrl);
        }

        /// <summary>
        /// 根据ID获取子级某条记录
        /// </summary>
        /// <param name="id"></param>
        /// <param name="level"></param>
        /// <param name="deptName"></param>
        /// <returns></returns>
        public List<MsDept> GetFistSubDeptInfoByIDInLevel(string id, string level, string deptName, string pageUrl)
        {
            // Overload without hidDeptId; both forward to matching processor overloads.
            return this.astTypeProcessor.GetFistSubDeptInfoByIDInLevel(id, level, deptName, pageUrl);
        }

        /// <summary>
        /// 根据ID获取子级某条记录
        /// </summary>
        /// <param name="id"></param>
        /// <param name="level"></param>
        /// <param name="deptName"></param>
        /// <returns></returns>
        public List<MsDept> GetFistSubDeptInfoByIDInLevel(string id, string level, string deptName, string pageUrl, string hidDeptId)
        {
            // Adds hidDeptId to the overload above and passes it on unchanged.
            return this.astTypeProcessor.GetFistSubDeptInfoByIDInLevel(id, level, deptName, pageUrl, hidDeptId);
        }
    }
}
