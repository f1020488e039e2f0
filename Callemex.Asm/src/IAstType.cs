/*
 * Contract that combines asset category and place reads with finance department upkeep. Category
 * lists come back as DictLib lists, and bAllowHeader, headText and headValue describe an optional
 * header entry. Tree data and id or name lookups come back as strings. The department part has
 * existence checks, add, update, delete, and reads by level or by parent.
 */
using Callemex.Asm.Message;
using Callemex.Message;
using System.Collections.Generic;
using System.Data;

namespace Callemex.Asm
{
    public interface IAstType
    {
        /// <summary>
        /// 获取大类
        /// </summary>
        List<DictLib> GetBigAstTypes(bool bAllowHeader, string headText, string headValue);


        /// <summary>
        /// GetSubAstTypes and GetAllSubAstTypes share the same signature and differ only in name.
        /// </summary>
        List<DictLib> GetSubAstTypes(string upTypeId, bool bAllowHeader, string headText, string headValue);


        List<DictLib> GetAllSubAstTypes(string upTypeId, bool bAllowHeader, string headText, string headValue);

        MsAssetType GetAstTypeObject(string astTypeId, bool isUpdate);

        string GetStairAstType();

        string GetSubAstTypesXML(string upAstTypeId);

        List<MsAssetType> GetSubAstTypesList(string upAstTypeId, string findName);

        MsResult DeleteAstType(string astTypeId);

        List<DictLib> GetAllAstType(string filterAstTypeIds);

        MsResult SaveAstType(Callemex.Asm.Message.MsAssetType msAstType);

        MsResult ValidateIsHasAssetInThisCategory(string categoryId);

        string GetNodeLevelStruct(string nodeId);

        /// <summary>
        /// The ById and ByCodes lookups come in category and place pairs with matching signatures.
        /// The two IdsByCodes methods take a parameter named codeSql rather than a list of codes.
        /// </summary>
        string GetCategoryNamesByIds(string idString);
        string GetPlaceNamesByIds(string idString);

        string GetCategoryNamesByCodes(string codeString);
        string GetPlaceNamesByCodes(string codeString);

        string GetCategoryIdsByCodes(string codeSql);
        string GetPlaceIdsByCodes(string codeSql);

        DataSet GetTypeInfo();
        DataSet GetTypeInfoForExportExcel();

        MsResult DeleteNullAsset();


        bool CheckAstTypeNameExistInSameLevel(string typeName, string upTypeId);

        DataSet GetCategoryTable(string categoryName);

        /// <summary>
        /// GetSubAllCategoryById has overloads with and without queryText. GetSubCategoryById and
        /// GetSubAddressById return strings instead of a DataSet.
        /// </summary>
        DataSet GetSubAllCategoryById(string categoryId);
        DataSet GetSubAllCategoryById(string categoryId, string queryText);
        string GetSubCategoryById(string categoryId, string queryText);
        string GetSubAddressById(string addressId, string queryText);

        DataTable GetAllTableInfo(MsQuery msquery);

        string GetAllTableInfoSQL(MsQuery msquery);

        MsResult ModifayShowState(Callemex.Asm.Message.MsAssetDict filedObj);
        MsAssetDict GetFiledObj(string dicId);
        MsResult UpdateDict(Callemex.Asm.Message.MsAssetDict filedObj);
        /// <summary>
        /// This UpdateDict overload takes an id and two plain strings instead of an MsAssetDict.
        /// </summary>
        Callemex.Message.MsResult UpdateDict(string id, string str40, string str140);
        bool ClearASM();


        DataSet GetFinanceDeptInfoChineseHeader(MsQuery msquery);
        MsDept GetFinanceDeptInfoById(string deptId);
        /// <summary>
        /// The name checks here and in CheckAstTypeNameExistInSameLevel return bool, while
        /// CheckIsHasChild returns a string.
        /// </summary>
        bool CheckDeptNameExistInSameLevel(string sUpDeptId, string sDeptName,
            string sOrganId);
        Callemex.Message.MsResult AddNew(Callemex.Message.MsDept msDept);
        Callemex.Message.MsResult Update(Callemex.Message.MsDept msDept);
        string CheckIsHasChild(string sDeptId);
        Callemex.Message.MsResult Delete(string sDeptId);
        List<MsDept> GetStairDeptByOrganId(string organId, string menuId);
        List<MsDept> GetSubDepts(string sDeptId, string menuId);
        MsDept GetDeptInfoById(string deptId);

        /// <summary>
        /// Each pair of overloads here and of GetFistSubDeptInfoByIDInLevel differs only by a
        /// trailing hidDeptId.
        /// </summary>
        List<MsDept> GetAllDeptInfoByLevel(string level, string isctrlUser,
            string categoryCode, string deptName, string pageUrl);

        List<MsDept> GetAllDeptInfoByLevel(string level, string isctrlUser,
            string categoryCode, string deptName, string pageUrl, string hidDeptId);

        List<MsDept> GetAllDeptInfo(string pageUrl);

        List<MsDept> GetFistSubDeptInfoByIDInLevel(string id, string level,
            string deptName, string pageUrl);

        List<MsDept> GetFistSubDeptInfoByIDInLevel(string id, string level, string deptName,
            string pageUrl, string hidDeptId);

    }
}
