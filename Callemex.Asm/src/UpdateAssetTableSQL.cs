/*
 * Builds SQL UPDATE statements that change asset status fields in ASM_A1 and returns them as
 * string lists for the caller to execute; nothing here touches the database. Text values are
 * quoted after EscapeSql doubles their single quotes, and id values pass through ToIdList, which
 * throws ArgumentException for any part that is not an integer. Each method returns either an
 * empty list or a single statement. The overloads differ in how target rows are found: by
 * work-flow id through ASM_B6 and ASM_R6, by asset id, or by asset ids plus a change record or a
 * DataTable row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;


namespace Callemex.Asm
{
    /// <summary>
    /// 资产调配更改A1表资产状态的SQL语句和参数
    /// </summary>
    public class UpdateAssetTableSQL:IUpdateAssetTable

    {
        #region IUpdateAssetTable 成员

        /// <summary>
        /// 领用申请
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public List<string> UpdateSQLAssetInfoByChangeOrderFlowId(string workFlowId)
        {
            List<string> listStr = new List<string>();
            

            // A null or empty workFlowId yields an empty list, so the caller runs nothing.
            if (!string.IsNullOrEmpty(workFlowId))
            {
                // Moves ASM_A1_130 back into ASM_A1_120, clears ASM_A1_130, sets ASM_A1_370 to
                // '051000' and nulls ASM_A1_380 for every asset linked in ASM_R6 to the ASM_B6 row
                // whose ASM_B6_160 matches workFlowId.
                listStr.Add(
                    " Update ASM_A1 "+
                    "SET ASM_A1_370='051000',ASM_A1_380=NULL,ASM_A1_120=ASM_A1_130,ASM_A1_130=null WHERE ASM_A1_10 IN " +
                    "(SELECT ASM_R6_20 FROM ASM_R6 WHERE ASM_R6_10= " +
                    "(SELECT ASM_B6_10 FROM ASM_B6 WHERE ASM_B6_160='" + EscapeSql(workFlowId) + "')) ");

            }

            return listStr;
        }
       
        /// <summary>
        /// Applies the same SET list as the work-flow overload to the asset whose ASM_A1_10 equals
        /// assetId; null or empty input gives an empty list, and a non-integer id throws from
        /// ToIdList.
        /// </summary>
        public List<string> UpdateSQLAssetInfoByAssetId(string assetId)
        {
            List<string> listStr = new List<string>();

            if (!string.IsNullOrEmpty(assetId))
            {
                listStr.Add(" UPDATE ASM_A1 "+
                             "SET ASM_A1_370='051000',ASM_A1_380=NULL,ASM_A1_120=ASM_A1_130,"+
                             "ASM_A1_130=null where ASM_A1_10=" + ToIdList(assetId));

            }

            return listStr;
        }
        /// <summary>
        /// 放行功能，状态常改变
        /// </summary>
        /// <param name="msassetChange">放行功能的部分内容</param>
        /// <param name="assetId">资产id</param>
        /// <returns>插入A1的sql语句</returns>
        public List<string> UpdateSQLAssetInfoByAssetId(Message.MsAssetChange msassetChange, string assetId)
        {
            // Only isCheck "0", "1" or "2" yields a statement; any other value gives an empty
            // list, and a null isCheck throws NullReferenceException from Equals.
            List<string> sqlStr = new List<string>();
            StringBuilder sbSql = new StringBuilder();
            //有修改内容的部分
            if (msassetChange.isCheck.Equals("0") || msassetChange.isCheck.Equals("1"))
            {
                //报废
                if (msassetChange.str20.ToString().Trim() == "124003")
                {
                    // For str20 "124003", saves the current ASM_A1_120 in ASM_A1_130, sets
                    // ASM_A1_120 to '001016' and sets ASM_A1_370 and ASM_A1_380 to '051001' and
                    // '125001'; the other two branches emit the same statement without changing
                    // ASM_A1_120.
                    sbSql.Append("UPDATE ASM_A1 SET " +
                                 " ASM_A1_130=ASM_A1_120,ASM_A1_120='001016',ASM_A1_370='051001',ASM_A1_380='125001' " +
                                 " WHERE ASM_A1_10 IN (" + ToIdList(assetId) + ")");
                    sqlStr.Add(sbSql.ToString());
                    sbSql.Clear();
                }
                //维修
                else if (msassetChange.str20.ToString().Trim() == "124002")
                {
                    sbSql.Append("UPDATE ASM_A1 SET " +
                                 " ASM_A1_370='051001',ASM_A1_130=ASM_A1_120,ASM_A1_380='125001' " +
                                 " WHERE ASM_A1_10 IN (" + ToIdList(assetId) + ")");
                    sqlStr.Add(sbSql.ToString());
                    sbSql.Clear();
                }
                else
                {
                    sbSql.Append("UPDATE ASM_A1 SET " +
                                 " ASM_A1_370='051001',ASM_A1_130=ASM_A1_120,ASM_A1_380='125001' " +
                                 " WHERE ASM_A1_10 IN (" + ToIdList(assetId) + ")");
                    sqlStr.Add(sbSql.ToString());
                    sbSql.Clear();

                }
            }
            //没有修改内容的部门
            else if (msassetChange.isCheck.Equals("2"))
            {
                // Each fragment appended below ends with a comma, so the fixed
                // ASM_A1_370/ASM_A1_380 tail completes a valid SET list. For example isCheck "2",
                // str20 "124002", str30 "15", other fields empty and assetId "3,4" give SET
                // ASM_A1_120='001005',ASM_A1_180='004012',ASM_A1_130=null, ASM_A1_100='15',
                // ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10 IN (3,4).
                sbSql.Append("UPDATE ASM_A1 SET " );
                // Exactly one of the three str20 branches applies: "124003" restores ASM_A1_120
                // from ASM_A1_130, "124002" sets fixed codes, and any other value sets ASM_A1_120
                // to '001002'.
                if (msassetChange.str20.ToString().Trim() == "124003")
                {
                    sbSql.Append("ASM_A1_120=ASM_A1_130,ASM_A1_130=null,");
                }
                if (msassetChange.str20.ToString().Trim() == "124002")
                {
                    sbSql.Append("ASM_A1_120='001005',ASM_A1_180='004012',ASM_A1_130=null,");
                }
                if (msassetChange.str20.ToString().Trim() != "124003"
                    && msassetChange.str20.ToString().Trim() != "124002")
                {
                    sbSql.Append("ASM_A1_120='001002',");
                }
                // A null, empty or "0" value in str30, str50, str200, str210 or str220 leaves
                // ASM_A1_100, ASM_A1_110, ASM_A1_260, ASM_A1_580 or ASM_A1_160 respectively
                // unchanged.
                if (!string.IsNullOrEmpty(msassetChange.str30) && !msassetChange.str30.Equals("0"))
                {
                    sbSql.Append(" ASM_A1_100='" + EscapeSql(msassetChange.str30) + "', ");
                }
                if (!string.IsNullOrEmpty(msassetChange.str50) && !msassetChange.str50.Equals("0"))
                {
                    sbSql.Append(" ASM_A1_110='" + EscapeSql(msassetChange.str50) + "', ");
                }
                if (!string.IsNullOrEmpty(msassetChange.str200) && !msassetChange.str200.Equals("0"))
                {
                    sbSql.Append(" ASM_A1_260='" + EscapeSql(msassetChange.str200) + "', ");
                }
                if (!string.IsNullOrEmpty(msassetChange.str210) && !msassetChange.str210.Equals("0"))
                {
                    sbSql.Append(" ASM_A1_580='" + EscapeSql(msassetChange.str210) + "', ");
                }
                if (!string.IsNullOrEmpty(msassetChange.str220) && !msassetChange.str220.Equals("0"))
                {
                    sbSql.Append("ASM_A1_160='" + EscapeSql(msassetChange.str220) + "', ");
                }
                sbSql.Append(" ASM_A1_370='051000',ASM_A1_380=NULL " +
                                "  WHERE ASM_A1_10 IN (" + ToIdList(assetId) + ")");
                sqlStr.Add(sbSql.ToString());
                sbSql.Clear();
            }
            return sqlStr;
        }

        /// <summary>
        /// 资产调配放行功能修改状态调用A1表更改资产状态
        /// </summary>
        /// <param name="dtAssetChangeRel">资产调配的放行页面字段的值</param>
        /// <param name="i">行号</param>
        /// <returns>SQL语句集合</returns>
        public List<string> UpdateSQLAssetInfoByAssetId(DataTable dtAssetChangeRel,  int i)
        {
            // Follows the isCheck "2" path of the MsAssetChange overload for row i, reading
            // columns str20, receiveDeptId, receivePersonId, ASM_B6_200, ASM_B6_210 and
            // ASM_B6_220; an i outside the rows throws, and a DBNull cell becomes an empty string
            // through ToString and so counts as unset.
            List<string> sqlStr = new List<string>();
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append(" UPDATE ASM_A1 SET " +
                "  ");
            if (dtAssetChangeRel.Rows[i]["str20"].ToString().Trim() == "124003")
            {
                sbSql.Append("ASM_A1_120=ASM_A1_130,ASM_A1_130=null,");
            }
            if (dtAssetChangeRel.Rows[i]["str20"].ToString().Trim() == "124002")
            {
                sbSql.Append("ASM_A1_120='001005',ASM_A1_180='004012',ASM_A1_130=null,");
            }
            if (dtAssetChangeRel.Rows[i]["str20"].ToString().Trim() != "124003"
                && dtAssetChangeRel.Rows[i]["str20"].ToString().Trim() != "124002")
            {
                sbSql.Append("ASM_A1_120='001002',");
            }
            if (!string.IsNullOrEmpty(dtAssetChangeRel.Rows[i]["receiveDeptId"].ToString()) && !dtAssetChangeRel.Rows[i]["receiveDeptId"].ToString().Equals("0"))
            {
                sbSql.Append(" ASM_A1_100='" + EscapeSql(dtAssetChangeRel.Rows[i]["receiveDeptId"].ToString()) + "',");
            }
            if ( !string.IsNullOrEmpty(dtAssetChangeRel.Rows[i]["receivePersonId"].ToString()) && !dtAssetChangeRel.Rows[i]["receivePersonId"].ToString().Equals("0"))
            {
                sbSql.Append(" ASM_A1_110='" + EscapeSql(dtAssetChangeRel.Rows[i]["receivePersonId"].ToString()) + "', ");
            }
            if (!string.IsNullOrEmpty(dtAssetChangeRel.Rows[i]["ASM_B6_200"].ToString()) && !dtAssetChangeRel.Rows[i]["ASM_B6_200"].ToString().Equals("0"))
            {
                sbSql.Append(" ASM_A1_260='" + EscapeSql(dtAssetChangeRel.Rows[i]["ASM_B6_200"].ToString()) + "',");
            }
            if ( !string.IsNullOrEmpty(dtAssetChangeRel.Rows[i]["ASM_B6_210"].ToString()) && !dtAssetChangeRel.Rows[i]["ASM_B6_210"].ToString().Equals("0"))
            {
                sbSql.Append(" ASM_A1_580='" + EscapeSql(dtAssetChangeRel.Rows[i]["ASM_B6_210"].ToString()) + "', ");
            }
            if ( !string.IsNullOrEmpty(dtAssetChangeRel.Rows[i]["ASM_B6_220"].ToString()) && !dtAssetChangeRel.Rows[i]["ASM_B6_220"].ToString().Equals("0"))
            {
                sbSql.Append(" ASM_A1_160='" + EscapeSql(dtAssetChangeRel.Rows[i]["ASM_B6_220"].ToString()) + "',");
            }
            // The asset is matched with = on the assetsId column, so the row is expected to hold a
            // single id.
            sbSql.Append(" ASM_A1_370='051000',ASM_A1_380=NULL" +
                            " WHERE ASM_A1_10 =" + ToIdList(dtAssetChangeRel.Rows[i]["assetsId"].ToString()) + " ");
            sqlStr.Add(sbSql.ToString()) ;
            //清空记录过渡
            sbSql.Remove(0, sbSql.Length);
            return sqlStr;
        }

        #endregion

        /// <summary>
        /// Doubles each single quote so a value such as it's becomes it''s inside the quoted
        /// literal; a null value throws, which the callers avoid by checking IsNullOrEmpty or by
        /// using ToString.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Parses each comma-separated part as a long after trimming and rejoins them, so " 5, 06"
        /// becomes "5,6"; any empty or non-numeric part throws ArgumentException and a null ids
        /// throws NullReferenceException from Split.
        /// </summary>
        private static string ToIdList(string ids)
        {
            string[] parts = ids.Split(',');
            for (int k = 0; k < parts.Length; k++)
            {
                long id;
                if (!long.TryParse(parts[k].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                {
                    throw new ArgumentException("Invalid id list.", "ids");
                }
                parts[k] = id.ToString(CultureInfo.InvariantCulture);
            }
            return string.Join(",", parts);
        }
    }
}
