/*
 * Runs asset depreciation through hand-built SQL strings passed to DataAccessor, and renders
 * depreciation rows as an HTML table for an Excel export. BeginDepreciation picks eligible assets
 * from asm_a1 and works out a straight-line yearly charge for each. For every asset it queues two
 * statements: an update of asm_a1, then an insert-or-update of asm_f1. The whole list then goes to
 * one ExecuteNonQuery call. GetAstDepInfo reads asm_f1 back, joined to asm_a1 and lookup tables,
 * into MsDepreciation objects, and OutExcelCheckData writes those objects out as table rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Message;
using System.Data;
using System.Web;

namespace Callemex.Asm
{
    /// <summary>
    /// Holds no fields, so each call builds its own StringBuilder and shares nothing with other
    /// calls.
    /// </summary>
    public class DepreciationSQL:IDepreciation
    {
        #region 基本操作
        /// <summary>
        /// A null or empty depAstId drops the id filter and returns every qualifying asset. It uses
        /// the same asm_a1_70=0 and asm_a1_120!='001005' filter as BeginDepreciation, and returns
        /// an empty list when nothing matches.
        /// </summary>
        public List<MsDepreciation> GetAstDepInfo(string depAstId)
        {
            List<MsDepreciation> lstAstDepInfo = new List<MsDepreciation>();
            StringBuilder sbSql = new StringBuilder();
            // asm_f1_80 is aliased num and later read as the previous accumulated amount, while
            // asm_f1_90 holds the latest single charge.
            sbSql.Append(" select ASM_F1_10,ASM_F1_20,ASM_F1_30,ASM_F1_90,ASM_F1_80 as num, ");
            sbSql.Append(" asm_a1_50,asm_a1_20,A.sys_a2_20 as DeptName,B.dic_a5_40 as savePalce,asm_a1_560 as memo,asm_a1_830 from asm_f1 f ");
            sbSql.Append(" inner join asm_a1 on asm_a1_10=f.asm_f1_10 ");
            // Left joins keep assets that have no matching department or location; those columns
            // come back as DBNull, and ToString turns them into empty strings.
            sbSql.Append(" left  join sys_a2 A on A.sys_a2_10=asm_a1_100");
            sbSql.Append(" left  join dic_a5 B on B.dic_a5_10=asm_a1_260");
            // The always-true "1=1" lets every optional condition that follows begin with "and".
            sbSql.Append(" where 1=1");
            if (!string.IsNullOrEmpty(depAstId))
            {
                sbSql.Append(" and asm_f1_10='").Append(EscapeSql(depAstId)).Append("'");
            }

            sbSql.Append(" and asm_a1_70=0 and asm_a1_120!='001005' ");
            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (dr.Read())
                {
                    MsDepreciation msDep = new MsDepreciation();

                    msDep.depAstId = dr["asm_f1_10"].ToString();
                    msDep.depOriginalWorth = dr["asm_f1_20"].ToString();
                    msDep.depStartUsedDate = dr["asm_f1_30"].ToString();
                    msDep.depPreviousPiledepreciation = dr["num"].ToString();
                    msDep.depCurrentMonthdepreciation = dr["asm_f1_90"].ToString();

                    // OutExcelCheckData prints the baseMeno3 to baseMeno7 slots in its code, name,
                    // department, location and memo columns, so remapping them here changes that
                    // sheet.
                    msDep.baseMeno3 = dr["asm_a1_20"].ToString();
                    msDep.baseMeno4 = dr["asm_a1_50"].ToString();
                    msDep.baseMeno5 = dr["DeptName"].ToString();
                    msDep.baseMeno6 = dr["savePalce"].ToString();
                    msDep.baseMeno7 = dr["memo"].ToString();
                    msDep.baseMeno8 = dr["asm_a1_830"].ToString();
                    lstAstDepInfo.Add(msDep);
                    msDep = null;
                }
            }
            sbSql = null;
            return lstAstDepInfo;
        }
        /// <summary>
        /// Returns resultNum "1" on success, "-1" when ExecuteNonQuery reports 0 or fewer rows,
        /// "-2" when no asset qualifies, and "-990" with the exception text for any thrown error.
        /// That includes a missing HttpContext or a session value that is not a LoginUser.
        /// </summary>
        public MsResult BeginDepreciation(string beginDate)
        {
            MsResult mr = new MsResult();
            try
            {
                List<string> lstSql = new List<string>();
                StringBuilder sbSql = new StringBuilder();
                string sysCurDate = DateLib.GetSysCurDateTime(FormatType.second);
                LoginUser login = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                string safeBeginDate = EscapeSql(beginDate);
                // Picks active assets whose year difference from the start date to beginDate lies
                // from 0 up to, but not including, the life in asm_a1_500. Because the upper bound
                // is exclusive, an asset can be charged in at most life distinct years.
                string sqlAsset = "select * from asm_a1 where asm_a1_70=0 and asm_a1_120!='001005' and datediff(year,asm_a1_470,'" + safeBeginDate + "')>=0 and datediff(year,asm_a1_470,'" + safeBeginDate + "')<cast(asm_a1_500 as int) and (asm_a1_500!='' and asm_a1_500 is not null) and (asm_a1_470!='' and asm_a1_470 is not null)";
                // Assumes the query yields at least one table. Only Tables[0] is read.
                DataSet ds = DataAccessor.ExecuteDataSet(sqlAsset);
                string msg = string.Empty;
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        //本期折旧金额,已计提折旧总额，账面原值，净残值
                        float yearDepreciationMoney, hasDepMoney, assetMoney, liquitation;
                        //使用年限
                        int assetUsedYear;
                        // Empty or DBNull columns become "0", or "5" for the life. The life can
                        // never be zero or negative here, because the query needs a year
                        // difference that is both >=0 and below the life.
                        yearDepreciationMoney = Convert.ToSingle(ds.Tables[0].Rows[i]["asm_a1_830"].ToString() != "" ? ds.Tables[0].Rows[i]["asm_a1_830"].ToString() : "0");
                        hasDepMoney = Convert.ToSingle(ds.Tables[0].Rows[i]["asm_a1_840"].ToString() != "" ? ds.Tables[0].Rows[i]["asm_a1_840"].ToString() : "0");
                        liquitation = Convert.ToSingle(ds.Tables[0].Rows[i]["asm_a1_850"].ToString() != "" ? ds.Tables[0].Rows[i]["asm_a1_850"].ToString() : "0");
                        assetUsedYear = Convert.ToInt32(ds.Tables[0].Rows[i]["asm_a1_500"].ToString() != "" ? ds.Tables[0].Rows[i]["asm_a1_500"].ToString() : "5");
                        assetMoney = Convert.ToSingle(ds.Tables[0].Rows[i]["asm_a1_270"].ToString() != "" ? ds.Tables[0].Rows[i]["asm_a1_270"].ToString() : "0");
                        // Worked example: original value 10000, life 5, already charged 4000. This
                        // gives depMoney "2000.00" and remainingMoney 10000-(2000+4000) =
                        // "4000.00". The amounts are single-precision floats, so values beyond
                        // about seven significant digits lose precision before they are formatted.
                        string depMoney = (assetMoney / assetUsedYear).ToString("f2");

                        string remainingMoney = (assetMoney - (assetMoney / assetUsedYear + hasDepMoney)).ToString("f2");
                        string hasMoney = (hasDepMoney + assetMoney / assetUsedYear).ToString("f2");

                        // Clearing the builder before each statement keeps every list entry a
                        // standalone SQL command.
                        sbSql.Remove(0, sbSql.ToString().Length);
                        // isnull lets the first charge start from 0. asm_a1_830 is overwritten
                        // with the remaining value, ASM_A1_850 gets the month number of beginDate,
                        // and ASM_A1_860 is incremented.
                        sbSql.Append("  update asm_a1 set ASM_A1_840=isnull(ASM_A1_840,0)+" + depMoney + " ");
                        sbSql.Append(" ,asm_a1_830=" + remainingMoney + ",");
                        sbSql.Append("  ASM_A1_850=month('" + safeBeginDate + "'),ASM_A1_860=ASM_A1_860+1 where ");
                        sbSql.Append("  asm_a1_10=").Append(ds.Tables[0].Rows[i]["asm_a1_10"].ToString());
                        lstSql.Add(sbSql.ToString());
                        //本固资折旧信息入到表中
                        sbSql.Remove(0, sbSql.ToString().Length);
                        // The if-not-exists/else block inserts the asset's first asm_f1 row. On
                        // later runs it adds depMoney to asm_f1_80 and replaces asm_f1_90, so each
                        // asset keeps a single asm_f1 row.
                        sbSql.Append(" if not exists( select * from asm_f1 where asm_f1_10='" + EscapeSql(ds.Tables[0].Rows[i]["asm_a1_10"].ToString()) + "') ");
                        sbSql.Append(" begin ");
                        sbSql.Append(" insert into asm_f1 (asm_f1_10,asm_f1_20,asm_f1_30,asm_f1_40,asm_f1_50,");
                        sbSql.Append(" asm_f1_60,asm_f1_70,asm_f1_80,asm_f1_90,asm_f1_100,asm_f1_110,asm_f1_120,");
                        sbSql.Append(" asm_f1_130,asm_f1_140,asm_f1_150) values (");
                        // The values line up with the 15 listed columns: id, original value, start
                        // date, 0, 0, life, '0', then depMoney for both asm_f1_80 and asm_f1_90,
                        // then 0, current time and four zeros. On insert, accumulated and current
                        // charge are therefore equal.
                        sbSql.Append(ds.Tables[0].Rows[i]["asm_a1_10"].ToString()).Append(",");
                        sbSql.Append("'").Append(assetMoney).Append("',");
                        sbSql.Append("'").Append(EscapeSql(ds.Tables[0].Rows[i]["asm_a1_470"].ToString())).Append("',");
                        sbSql.Append("0,0,'").Append(EscapeSql(ds.Tables[0].Rows[i]["asm_a1_500"].ToString())).Append("',");
                        sbSql.Append("'0',").Append(depMoney).Append(",");
                        sbSql.Append("").Append(depMoney).Append(",0,");
                        sbSql.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("',");
                        sbSql.Append("0,0,0,0) end ");
                        sbSql.Append(" else begin ");
                        sbSql.Append(" update asm_f1 set asm_f1_80=asm_f1_80+").Append(depMoney).Append(",asm_f1_90=").Append(depMoney).Append(" where asm_f1_10=").Append(ds.Tables[0].Rows[i]["asm_a1_10"].ToString()).Append(" end ");
                        lstSql.Add(sbSql.ToString());
                        sbSql.Remove(0, sbSql.ToString().Length);
                    }
                }
                else
                {
                    msg = "error";
                }
                // msg is set only when no asset qualified, so an empty statement list is never
                // executed.
                if (string.IsNullOrEmpty(msg))
                {
                    // The whole list is passed in one call, and any positive total counts as
                    // success.
                    int result = DataAccessor.ExecuteNonQuery(lstSql);
                    if (result > 0)
                    {
                        mr.resultNum = "1";
                        mr.resultMsg = "折旧完成！";
                    }
                    else
                    {
                        mr.resultNum = "-1";
                        mr.resultMsg = "折旧失败,请核对数据后再重新提折旧！";
                    }
                }
                else
                {
                    mr.resultNum = "-2";
                    mr.resultMsg = "折旧失败,请核对数据是否已经折旧完了,再重新提折旧！";
                }
            }
            catch (Exception ex)
            {
                mr.resultNum = "-990";
                mr.resultMsg = ex.Message;
            }
            return mr;
        }
        /// <summary>
        /// excel折旧检查数据
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="lstDep"></param>
        public void OutExcelCheckData(ref StringBuilder sb, List<MsDepreciation> lstDep)
        {
            // Appends only the body and table but closes </html>. The html opening, and any
            // definition of the xl25 class and x: namespace, must already be in sb. Passing sb by
            // ref is not needed, since the method only appends to it.
            sb.Append(" <body link=blue vlink=purple>");
            sb.Append(" <table x:str border=0 cellpadding=0 cellspacing=0 width=780 style='border-collapse:collapse;table-layout:fixed;width:780pt'>\n");
            sb.Append("<tr height=19 style='height:14.25pt'>");
            // Eight header cells; each data row below writes its eight cells in the same order, so
            // both must change together.
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "资产编号" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "资产名称" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "使用部门" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "存放地点" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "资产原值" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "入账日期" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "本次折旧金额" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "备注" + "</td>");
            sb.Append("</tr>\n");
            // A null lstDep throws here, while an empty list yields a table with just the header
            // row.
            for (int i = 0; i < lstDep.Count; i++)
            {
                sb.Append("<tr height=19 style='height:14.25pt'>");
                // HtmlEncode keeps characters such as <, > or & in asset data from breaking the
                // table markup.
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + HttpUtility.HtmlEncode(lstDep[i].baseMeno3) + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + HttpUtility.HtmlEncode(lstDep[i].baseMeno4) + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + HttpUtility.HtmlEncode(lstDep[i].baseMeno5) + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + HttpUtility.HtmlEncode(lstDep[i].baseMeno6) + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + HttpUtility.HtmlEncode(lstDep[i].depOriginalWorth) + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + HttpUtility.HtmlEncode(lstDep[i].depStartUsedDate) + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + HttpUtility.HtmlEncode(lstDep[i].depCurrentMonthdepreciation) + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + HttpUtility.HtmlEncode(lstDep[i].baseMeno7) + "</td>");
                sb.Append("</tr>\n");
            }
            sb.Append("</table>");
            sb.Append("</body>");
            sb.Append("</html>\n");
        }
        #endregion

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted T-SQL literal. Null becomes
        /// an empty string. The doubling only has meaning where the result is wrapped in quotes.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
}
