/*
 * Decides whether departments may be deleted by looking in ASM_A1 for rows with ASM_A1_70 '0'
 * whose ASM_A1_100 or ASM_A1_160 is one of the given ids. It returns "-5" when such rows exist,
 * "5" when none do, and "-990" with the exception message if anything fails.
 */
using System;
using System.Data;
using System.Web;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.Asm
{
    /// <summary>
    /// 查询能够删除的部门的IDS
    /// </summary>
    public class CheckDept : IDeptMgt
    {

        public MsResult CheckDeleteDept(string deptIds)
        {
            MsResult result = new MsResult();
            try
            {
                string inList = BuildInList(deptIds);
                string sql = " SELECT * FROM ASM_A1 WHERE ASM_A1_70='0' AND (ASM_A1_100 IN (" + inList + ")";
                sql += " OR ASM_A1_160 IN (" + inList + "))";

                DataTable dataTable = DataAccessor.ExecuteDataSet(sql).Tables[0];
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    result.resultNum = "-5";
                    result.resultMsg = "请先删除此部门下资产！";
                }
                else
                {
                    result.resultNum = "5";
                    result.resultMsg = "可以删除！";

                }

            }
            catch (Exception innerExp)
            {

                result.resultNum = "-990";
                result.resultMsg = innerExp.Message;

            }

            return result;
        }

        /// <summary>
        /// 将逗号分隔的编号串转换为带引号的IN列表
        /// </summary>
        /// <param name="ids">编号串</param>
        /// <returns>IN列表</returns>
        private static string BuildInList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
                return string.Empty;
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                // Each id is trimmed of spaces and outer quotes, then any inner quotes are
                // doubled, so "a, 'b',c'd" becomes 'a','b','c''d'. Empty input yields "", giving
                // IN ().
                string id = parts[i].Trim().Trim('\'');
                parts[i] = "'" + id.Replace("'", "''") + "'";
            }
            return string.Join(",", parts);
        }
    }
}
