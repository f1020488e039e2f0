using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// Excel批量导入接口
    /// </summary>
   public interface IExcelImport
    {
        /// <summary>
        /// 校验Excel数据
        /// </summary>
        /// <param name="objDT">输入数据Excel</param>
        /// <param name="msDicList">字典表数据</param>
        /// <returns>校验后的Datatable</returns>
        DataTable CheckExcelData(DataTable objDT, List<MsAssetDict> msDicList,string fileName);
        /// <summary>
        /// 执行SQL语句清空临时表资产分类列
        /// </summary>
        /// <returns></returns>
        List<string> CleanTemporarilyField();

        /// <summary>
        /// 数据整理
        /// </summary>
        /// <returns></returns>
        List<string> ExecuteSqlLanguage();

        /// <summary>
        /// 数据同步
        /// </summary>
        /// <param name="asmColumn">资产列</param>
        /// <param name="tmpColumn">临时列</param>
        /// <returns></returns>
        List<string> DataSynchronization(string asmColumn,string tmpColumn,int maxInp);
        /// <summary>
        /// 数据实际录入
        /// </summary>
        /// <param name="objDT">输入数据Excel</param>
        /// <param name="msDictList">字典表数据</param>
        /// <param name="msquery">查询条件</param>
        /// <returns></returns>
        MsResult WriteToServerTmp(DataTable objDT, List<MsAssetDict> msDictList, MsQuery msquery);
        /// <summary>
        /// 资产信息修改时，结果页面显示
        /// </summary>
        /// <param name="objDT">输入数据Excel</param>
        /// <param name="msDicList">字典表数据</param>
        /// <param name="increaseFlag">资产增加方式</param>
        /// <returns>校验后的Datatable</returns>
        DataTable CheckExcelData(DataTable objDT, List<MsAssetDict> msDicList, string fileName,string increaseFlag);
        /// <summary>
        /// 向树结构内填充数据
        /// </summary>
        /// <param name="objDT">输入数据Excel</param>
        /// <param name="msDictList">字典表数据</param>
        /// <param name="increaseFlag">资产增加方式</param>
        /// <returns></returns>
        MsResult WriteToServerTmp(MsTrans mstrans, DataTable objDT, List<MsAssetDict> msDictList, string increaseFlag);
        /// <summary>
        /// 根据数据导入批次号获取数据集
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        DataSet GetAssetListByFlag(MsQuery msquery);
        /// <summary>
        /// 删除临时表与正式表的资产信息
        /// </summary>
        /// <param name="msTrans"></param>
        /// <returns></returns>
        MsResult DelTransInfo(MsTrans msTrans,string operatetype);
    }
}
