using System.Collections;
using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using Callemex.Asm.Message;
using System.Windows.Forms;
using System.Data.Odbc;
namespace Callemex.Asm
{
   public interface ITrans
    {
        /// <summary>
        /// 取得采购订单的列表对象
        /// </summary>
        /// <returns></returns>
        List<MsTrans> GetTransAstList();

       /// <summary>
       /// 取得用采购订单的列表对象
       /// </summary>
       /// <param name="msquery"></param>
       /// <returns></returns>
        List<MsTrans> GetTransAstList(MsQuery msquery);

        /// <summary>
        /// 取得接口订单list的sql
        /// </summary>
        /// <returns></returns>
        string GetTransAstListSQL();
        /// <summary>
        /// 取得接口订单list的sql
        /// </summary>
        /// <returns></returns>
        string GetTransAstListSQL(MsQuery msquery);


        /// <summary>
        /// 更新固定资产订单正确状态
        /// </summary>
        /// <param name="msTrans">接口订单对象</param>
        /// <returns></returns>
        MsResult UpdateTransState(MsTrans msTrans);

        /// <summary>
        /// 删除固定资产订单信息
        /// </summary>
        /// <param name="msTrans">接口订单对象</param>
        /// <returns></returns>
        MsResult DelTransInfo(MsTrans msTrans);

        /// <summary>
        /// 获取固定资产接口字典，如果为空获取全部
        /// </summary>
        /// <returns></returns>
        DataSet GetAstDicList();

        /// <summary>
        /// 获取固定资产接口字典，如果为空获取全部
        /// </summary>
        /// <returns></returns>
        DataSet GetAstDicList(MsQuery msquery);

        /// <summary>
        /// 把Excel转换为数据集
        /// </summary>
        /// <param name="sExcelPath"></param>
        /// <param name="sSheetName"></param>
        /// <returns></returns>
        DataSet GetExcelToDS(string sExcelPath, string sSheetName);

        /// <summary>
        /// 把Excel转换为数据集
        /// </summary>
        /// <param name="sExcelPath"></param>
        /// <param name="sSheetName"></param>
        /// <returns></returns>
        DataSet GetExcelToDS(string sExcelPath, string sSheetName, string fileType);


        /// <summary>
        /// 获取单个excel模板
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        DataSet GetTempToDS(string tempID);


        /// <summary>
        /// 修改模板
        /// </summary>
        /// <param name="msTemp">模板</param>
        /// <param name="msTempRelList">关系集合</param>
        /// <param name="_templateId">id</param>
        /// <returns>MsResult</returns>
        MsResult UpdateTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList, string _templateId);


        /// <summary>
        /// 检查模板
        /// </summary>
        /// <param name="msTemp"></param>
        /// <returns></returns>
        bool CheckTemplate(MsInputTemp msTemp);

        /// <summary>
        /// 保存模板
        /// </summary>
        /// <param name="msTemp"></param>
        /// <param name="msTempRelList"></param>
        /// <returns></returns>
        MsResult SaveTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList);


        /// <summary>
        /// 得到模板类型
        /// </summary>
        /// <param name="strCname"></param>
        /// <param name="strID"></param>
        /// <returns></returns>
         string GetCheckTempName(string strCname,string strID);

        /// <summary>
        /// 得到模板
        /// </summary>
        /// <returns></returns>
         List<DictLib> GetAllTempName();

        /// <summary>
        /// 获取模板
        /// </summary>
        /// <param name="tempType"></param>
        /// <returns></returns>
         List<DictLib> GetAllTempName(string tempType);



        /// <summary>
        /// 获取资产字典ID
        /// </summary>
        /// <returns></returns>
         int GetAssetMaxID();


        /// <summary>
        /// 得到所有资产类别简称和类别Code关系
        /// </summary>
        /// <returns></returns>
         Hashtable GetAssetType();

         /// <summary>
         /// 得到公司编码与名称的关系
         /// </summary>
         /// <returns></returns>
         Hashtable GetStockCode();


        /// <summary>
        /// 得到所有资产类别和类别Code关系
        /// </summary>
        /// <returns></returns>
         Hashtable GetAssetTypeXZ();

        /// <summary>
        /// 根据部门名称，得到部门CODE
        /// </summary>
        /// <param name="deptName"></param>
        /// <returns></returns>
         string GetDeptCodeByDeptName(string deptName);

        /// <summary>
        /// 根据类别名称得到类型Code
        /// </summary>
        /// <param name="assetTypeName"></param>
        /// <returns></returns>
         string GetAssetTypeCodeByAssetTypeName(string assetTypeName);


        /// <summary>
        /// 根据类别名称得到类型汉字所有首字母缩写
        /// </summary>
        /// <param name="assetTypeName"></param>
        /// <returns></returns>
         string GetAssetTypeCodeByLangZi(string assetTypeName);

        /// <summary>
        /// 根据前缀得到最大随机数
        /// </summary>
        /// <param name="beforePrefix"></param>
        /// <returns></returns>
         string GetMaxAssetCodeByBeforePrefix(string beforePrefix);

        /// <summary>
        /// 根据前缀截取得到最大随机数
        /// </summary>
        /// <param name="beforePrefix"></param>
        /// <returns></returns>
         string GetMaxAssetCodeByBeforePrefix(string beforePrefix, int beginIndex, int subLength);

        /// <summary>
        /// 得到资产Code表行数
        /// </summary>
        /// <param name="tmpType"></param>
        /// <returns></returns>
         int GetAssetTypeCount(string tmpType);

         /// <summary>
        /// 查询台帐订单状态
        /// </summary>
        /// <param name="orderIds"></param>
        /// <returns></returns>
        MsResult QueryOrderState(string orderIds);

        /// <summary>
        /// 删除台帐订单(包括订单关联附属设备)
        /// </summary>
        /// <param name="transIds"></param>
        /// <returns></returns>
        MsResult DeleteTransOrder(string transIds);

               
        #region "ITrans 成员"

        /// <summary>
        /// 获得模板检查的DataTable
        /// </summary>
        /// <returns></returns>
        DataTable GetCheckTempNameDataTable();
        #endregion

        #region ITrans 成员

        /// <summary>
        /// dataType and importId together choose which imported assets the SQL selects.
        /// </summary>
        string GetAssetListByFlagSQL(string dataType,string importId);

        #endregion

        #region ITrans 成员

        MsResult DeleteTemplateById(string templateId);

        #endregion


        #region ITrans 成员

        /// <summary>
        /// baseSql is whole SQL text. Only its sum and count are returned.
        /// </summary>
        DataSet GetGirdSumAndCount(string baseSql);
        #endregion
    }
}
