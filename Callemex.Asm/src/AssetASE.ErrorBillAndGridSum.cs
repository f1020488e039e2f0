/*
 * Looks up one business bill by its number and also totals grid rows, with both queries run
 * directly through DataAccessor. GetErrorBill picks one of six bill tables from billType and
 * aliases that table's columns to a common set. Each matching row then becomes an MsAsset whose
 * positional baseMeno fields hold the bill data. GetGirdSumAndCount wraps a caller-supplied query
 * as a subquery and sums its quantity and value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Callemex.Asm.Message;
using Callemex.Utils;
using Callemex.Interface;
using System.Data.OleDb;
using Callemex.Message;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;

namespace Callemex.Asm
{
    public partial class AssetASE : IAsset
    {
        SysCommonInterface sysCommonInterface = new SysCommonInterface();
        private static string excelValue = string.Empty;

        /// <summary>
        /// 查询异常资产数据(单据合法性验证)
        /// </summary>
        /// <param name="billNum"></param>
        /// <param name="billType"></param>
        /// <returns></returns>
        public List<MsAsset> GetErrorBill(string billNum, string billType) {
            // Stays empty when no row matches, while the method returns null for invalid input or
            // a failure, so callers can tell "not found" apart from "not checked".
            List<MsAsset> list = new List<MsAsset>();
            try
            {
                string sql = "";
                // billNum is concatenated unquoted into the SQL, so only digit strings go through:
                // "00123" is accepted, while "12a", an empty string or null returns null.
                if (billNum == null || !Regex.IsMatch(billNum, @"^\d+$")) {
                    return null;
                }
                // Every branch aliases its own columns to id, billNum, billTime, remark, billType
                // and typeName, so the single reading loop below works for any bill type.
                switch (billType)
                {
                    case ("apply"):
                        sql = " select asm_b2_10 as id, asm_b2_60 as billNum,asm_b2_40 as billTime,asm_b2_50 as remark, 'apply' as billType,'领用单' as typeName from ASM_B2 where asm_b2_60=" + billNum;
                        break;
                    case ("repair"):
                        sql = "select asm_b11_10 as id,asm_b11_100 as billNum,asm_b11_30 as billTime,asm_b11_50 as remark,'repair' as billType,'维修单' as typeName  from  ASM_B11 where asm_b11_100=" + billNum;
                        break;
                    case ("move"):
                        sql = "select asm_b4_10 as id,asm_b4_90 as billNum,asm_b4_60 as billTime,asm_b4_70 as remark,'move' as billType,'调拨单' as typeName from  ASM_B4 where asm_b4_90=" + billNum;
                        break;
                    case ("revert"):
                        sql = "select asm_b10_10 as id,asm_b10_60 as billNum,asm_b10_30 as billTime,asm_b10_40 as remark,'revert' as billType,'退库单' as typeName from  ASM_B10 where asm_b10_60=" + billNum;
                        break;
                    case ("borrow"):
                        sql = "select asm_b3_10 as id,asm_b3_90 as billNum,asm_b3_40 as billTime,asm_b3_60 as remark,'borrow' as billType,'借用单' as typeName from  ASM_B3 where asm_b3_90=" + billNum;
                        break;
                    case ("scrap"):
                        sql = "SELECT ASM_B5_10 AS id,ASM_B5_70 AS billNum,ASM_B5_40 AS billTime,ASM_B5_20 AS remark,'scrap' AS billType,'处置单' AS typeName FROM asm_b5 WHERE ASM_B5_70=" + billNum;
                        break;
                }
                // sql is still empty when billType matches none of the six cases, including a null
                // billType.
                if (string.IsNullOrEmpty(sql)) {
                    return null;
                }
                using (IDataReader reader = DataAccessor.ExecuteReader(sql))
                {
                    while (reader.Read())
                    {
                        // Callers read these positional fields, so the pairing of each baseMeno
                        // index with its column has to stay fixed.
                        MsAsset msAsset = new MsAsset();
                        msAsset.baseMeno10 = reader["id"].ToString();
                        msAsset.baseMeno1 = reader["billNum"].ToString();
                        msAsset.baseMeno2 = reader["typeName"].ToString();
                        msAsset.baseMeno3 = reader["billTime"].ToString();
                        msAsset.baseMeno4 = reader["remark"].ToString();
                        msAsset.baseMeno5 = reader["billType"].ToString();
                        list.Add(msAsset);
                    }
                }

            }
            catch (System.Exception)
            {

                // Any failure, including a database error, gives the same null as invalid input.
                return null;

            }
            return list;
        }
        public DataSet GetGirdSumAndCount(string baseSql) {
            // Returns one row with two unnamed columns, the total quantity and the total value.
            // For example, source rows with (2, 10.5) and (3, 4) give 5 and 2*10.5 + 3*4 = 33.
            string sql = string.Format("select sum(quantity),sum(quantity*assetOriWorth) from ({0})", baseSql);
            return DataAccessor.ExecuteDataSet(sql);
        }
    }
}
