using System.Collections.Generic;
using System.Data;

namespace Callemex.Lvc
{
    /// <summary>
    /// Validates imported Excel rows against the dictionary entries of the chosen import type; only
    /// rows that pass come back. The import steps then produce SQL lists for the caller to run
    /// rather than running it themselves.
    /// </summary>
    public interface IExcelImport
    {
        /// <summary>
        /// 验证EXCEL中数据
        /// </summary>
        /// <param name="objDT">需要验证的数据</param>
        /// <param name="msDicList">数据字典集合。对应导入类型的所有字典</param>
        /// <param name="fileName">验证文件的文件名</param>
        /// <returns>正确的数据行</returns>
        DataTable CheckExcelData(DataTable objDT, List<Callemex.Lvc.Message.MsLvcDict> msDicList, string fileName);
        
        /// <summary>
        /// 清除当前用户临时表中的数据
        /// </summary>
        /// <returns>需要清除的表名</returns>
        List<string> CleanTemporarilyField();
        
        /// <summary>
        /// 执行先ASM后LVC的数据导入
        /// </summary>
        /// <returns>组好的SQL执行语句。该SQL执行一段时间后会影响相应表的数据</returns>
        List<string> ExecuteSqlLanguage();

        /// <summary>
        /// 导入数据同步
        /// </summary>
        /// <returns>要同步的SQL语句</returns>
        List<string> DataSynchronization(string asmColumn, string tmpColumn, int maxInp);
    }
}
