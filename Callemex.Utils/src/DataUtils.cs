/*
 * Computes the next integer key for a table with one scalar MAX query through DataAccessor.
 * Convert.ToInt32 accepts whichever numeric type the query returns.
 */
using System;

namespace Callemex.Utils
{
    /// <summary>
    /// 数据处理公共方法
    /// </summary>
    public class DataUtils
    {
        /// <summary>
        /// 取表中主键的下一个可用值：MAX(主键)+1，空表返回1。表名和字段名直接拼入，只能传固定名称
        /// </summary>
        public static int GetMaxId(string sTableName, string sPrimaryKey)
        {
            object maxId = DataAccessor.ExecuteScalar("SELECT MAX(" + sPrimaryKey + ") FROM " + sTableName);
            return (maxId == null || maxId == DBNull.Value ? 0 : Convert.ToInt32(maxId)) + 1;
        }
    }
}
