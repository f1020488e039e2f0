/*
 * Builds and runs the SQL for outbound orders, whose headers live in LVC_B1 and whose line items
 * live in LVC_R1: list query text, loading one order with its lines, saving, status checks,
 * confirming and deleting. SaveOutput sends a new order to AddOutput and an existing one to
 * UpdateOutput. Both collect every statement in a list and pass the whole list to
 * DataAccessor.ExecuteNonQuery in a single call, so a rejected line stops the save before anything
 * is written. Text values go inside quoted literals through SqlText. Ids and amounts are written
 * unquoted, so IsId, IsIdList or IsNumber checks them first. Outcomes come back as MsResult codes:
 * "-999" or "-1" on failure, and the header id or "0" on success.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Globalization;
using System.Linq;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Lvc.Message;
using Callemex.Interface;
using System.Xml.Linq;
using Callemex.SysLogin;
namespace Callemex.Lvc
{
    /// <summary>
    /// 出库单操作
    /// </summary>
    public class LowValuesOutSQL : ILowValuesOut
    {
        #region ILowValuesOut 成员
        /// <summary>
        /// 获取物品出库信息列表SQL语句
        /// </summary>
        /// <param name="whereStr">查询条件</param>
        /// <returns></returns>
        public string GetLowValuesOutListSQL(string whereStr)
        {
            // Returns a parenthesised SELECT as text. whereStr is pasted verbatim after "WHERE
            // 1=1", so it must be empty or begin with something like " AND ...". BAS_A1 is joined
            // twice with different BAS_A1_20 filters, giving separate display names for the codes
            // in LVC_B1_70 and LVC_B1_80. The ORDER BY on the header id sits inside the
            // parentheses.
            string strSQL = @"(SELECT distinct A.*,B.sys_a1_40 as OutputName,C.sys_a2_20 as OutputDeptName,
                    D.BAS_A1_40 as str70Name,E.LVC_A5_40 AS str230Name,F.BAS_A1_40 as str80Name,G.sys_a1_20 as LyDeptName 
                    FROM LVC_B1 A left join sys_a1 B on B.sys_a1_10=A.lvc_b1_20
                    left join sys_a2 C on C.sys_a2_10=A.lvc_b1_30
                    LEFT JOIN BAS_A1 D ON A.LVC_B1_70 = D.BAS_A1_30 AND D.BAS_A1_20='413'
                    LEFT JOIN LVC_A5 E ON A.LVC_B1_230 = E.LVC_A5_10
                    LEFT JOIN BAS_A1 F ON A.LVC_B1_80 = F.BAS_A1_30 AND F.BAS_A1_20='408'
                    left join sys_a2 G on G.sys_a2_10=A.lvc_b1_240
                    WHERE 1=1  " + whereStr + " order by lvc_b1_10 desc)";
            return strSQL;
        }

        /// <summary>
        /// 获取物品出库单明细
        /// </summary>
        /// <param name="whereStr">查询条件</param>
        /// <returns></returns>
        public string GetLowValuesOutDetailListSQL(string whereStr)
        {
            return string.Empty;
        }

        /// <summary>
        /// 获取出库单信息(修改页面用)
        /// </summary>
        /// <param name="mid">出库单编号</param>
        /// <returns></returns>
        public MsOutput GetLowValuesOut(string mid, ref List<MsLvc> list)
        {

            // Stays null when mid is not an integer, or when an exception is thrown before the
            // reader opens. In both cases the caller gets null.
            MsOutput rel = null;

            try
            {
                // mid is concatenated unquoted into the WHERE clause below, so it must parse as a
                // whole number first.
                if (!IsId(mid))
                {
                    return rel;
                }
                StringBuilder strbSQL = new StringBuilder();
                strbSQL.Append("select *,A.sys_a2_20 as OutputDeptName,B.sys_a1_40 as OutputName,C.sys_a1_40 as confimRen,D.LVC_A2_20 as str90Name,E.LVC_A5_40 as outputAddress ");
                strbSQL.Append(" from lvc_b1 left join sys_a1 B on B.sys_a1_10=lvc_b1_20");
                strbSQL.Append(" left join sys_a2 A on A.sys_a2_10=lvc_b1_30 ");
                strbSQL.Append(" left join sys_a1 C on C.sys_a1_10=lvc_b1_140 ");
                strbSQL.Append(" left join lvc_a2 D on D.lvc_a2_10=lvc_b1_90 ");
                strbSQL.Append(" left join lvc_a5 E on E.lvc_a5_10=lvc_b1_230 ");
                strbSQL.Append("  where lvc_b1_10=" + mid);
                using (IDataReader rd = DataAccessor.ExecuteReader(strbSQL.ToString()))
                {
                    // The header object is created as soon as the reader opens, so an id with no
                    // matching row still returns a non-null MsOutput whose fields were never
                    // filled from the database.
                    rel = new MsOutput();
                    // Each matching row overwrites the same fields, so if the joins produce more
                    // than one row, the last row read wins.
                    while (rd.Read())
                    {
                        rel.str10 = rd["lvc_b1_10"].ToString();
                        rel.str20 = rd["lvc_b1_20"].ToString(); ;
                        rel.str20Name = rd["OutputName"].ToString();
                        rel.str30 = rd["lvc_b1_30"].ToString();
                        rel.str30Name = rd["OutputDeptName"].ToString();
                        rel.str40 = rd["lvc_b1_40"].ToString();
                        rel.str50 = rd["lvc_b1_50"].ToString();
                        rel.str60 = rd["lvc_b1_60"].ToString();
                        rel.str70 = rd["lvc_b1_70"].ToString();
                        rel.str80 = rd["lvc_b1_80"].ToString();
                        rel.str130 = rd["lvc_b1_130"].ToString();
                        rel.str140 = rd["lvc_b1_140"].ToString();
                        // lvc_b1_140 holds the user id that ConfirmOutnput writes. The join on
                        // sys_a1 turns it into the confirmer's display name.
                        rel.baseMeno1 = rd["confimRen"].ToString();  
                        rel.str90 = rd["lvc_b1_90"].ToString();
                        rel.str90Name = rd["str90Name"].ToString();
                        rel.str230 = rd["lvc_b1_230"].ToString();
                        rel.outputAddress = rd["outputAddress"].ToString();  
                    }
                }
                // The lines are looked up by the header id read back from the database, not by
                // mid. The WHERE test on a column of the left-joined LVC_A1 also drops any line
                // that has no matching LVC_A1 row.
                string strSQLChild = string.Format(@"SELECT  R.LVC_R1_30,R.LVC_R1_40,R.LVC_R1_130,R.LVC_R1_270,A.* ,B.LVC_A4_40 AS LVC_A1_70Name ,
                D.BAS_A1_40 AS LVC_A1_110Name,C.BAS_A1_40 AS LVC_A1_300Name
                FROM LVC_R1 R LEFT join LVC_A1 A ON R.LVC_R1_10=A.LVC_A1_10
                LEFT JOIN LVC_A4 B ON A.LVC_A1_70 = B.LVC_A4_10
                LEFT JOIN BAS_A1 C ON A.LVC_A1_300 = C.BAS_A1_30 AND C.BAS_A1_20 = '015'
                LEFT JOIN BAS_A1 D ON (A.LVC_A1_110=D.BAS_A1_30 AND D.BAS_A1_20='051')
                WHERE LVC_A1_130 = '0' AND R.LVC_R1_20={0} ", rel.str10);
                DataSet ds = DataAccessor.ExecuteDataSet(strSQLChild);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        MsLvc msLvc = new MsLvc();
                        msLvc.assetId = ds.Tables[0].Rows[i]["LVC_A1_10"].ToString();
                        msLvc.assetCode = ds.Tables[0].Rows[i]["LVC_A1_20"].ToString();
                        msLvc.assetName = ds.Tables[0].Rows[i]["LVC_A1_30"].ToString();
                        msLvc.brand = ds.Tables[0].Rows[i]["LVC_A1_50"].ToString();
                        msLvc.standard = ds.Tables[0].Rows[i]["LVC_A1_60"].ToString();
                        msLvc.category = ds.Tables[0].Rows[i]["LVC_A1_70"].ToString();
                        msLvc.categoryName = ds.Tables[0].Rows[i]["LVC_A1_70Name"].ToString();
                        msLvc.sequenceNumber = ds.Tables[0].Rows[i]["LVC_A1_80"].ToString();
                        // An empty or NULL warning column becomes "0". For example, a NULL
                        // LVC_A1_90 gives ToString() "", which is stored as "0". LVC_A1_100 on the
                        // next line is handled the same way.
                        msLvc.warningBegin = ds.Tables[0].Rows[i]["LVC_A1_90"].ToString() == string.Empty ? "0" : ds.Tables[0].Rows[i]["LVC_A1_90"].ToString();
                        msLvc.warningEnd = ds.Tables[0].Rows[i]["LVC_A1_100"].ToString() == string.Empty ? "0" : ds.Tables[0].Rows[i]["LVC_A1_100"].ToString();
                        // disabled receives the BAS_A1 display name for the code, not the raw
                        // LVC_A1_110 value.
                        msLvc.disabled = ds.Tables[0].Rows[i]["LVC_A1_110Name"].ToString();
                        msLvc.status = ds.Tables[0].Rows[i]["LVC_A1_120"].ToString();
                        msLvc.effect = ds.Tables[0].Rows[i]["LVC_A1_130"].ToString();
                        msLvc.string8 = ds.Tables[0].Rows[i]["LVC_A1_300Name"].ToString();
                        //经手人
                        msLvc.string11 = ds.Tables[0].Rows[i]["LVC_R1_30"].ToString();
                        //申购部门
                        msLvc.string12 = ds.Tables[0].Rows[i]["LVC_R1_40"].ToString();
                        //申购数量
                        msLvc.string13 = ds.Tables[0].Rows[i]["LVC_R1_270"].ToString();
                        //备注
                        msLvc.string14 = ds.Tables[0].Rows[i]["LVC_R1_130"].ToString();
                        // Lines are appended to the caller's list, which is never cleared. If list
                        // is null, this Add throws, the catch below swallows it, and the header is
                        // still returned.
                        list.Add(msLvc);
                    }
                }
            }
            catch
            {

            }
            // Every exception in this method is swallowed. A caller sees a database failure only
            // as a null or partly filled header and a short list.
            return rel;
        }

        /// <summary>
        /// 保存出库单信息(新增和修改共用,成功时返回主表ID)
        /// </summary>
        /// <param name="msOutput">出库单信息</param>
        /// <param name="type">操作类型</param>
        /// <returns></returns>
        public MsResult SaveOutput(MsOutput msOutput, string type)
        {
            MsResult rel = new MsResult();
            // A missing order is rejected with "-999" before any SQL is built.
            if (msOutput == null)
            {
                rel.resultNum = "-999";
                rel.resultMsg = "操作失败:缺少必要参数!";
                return rel;
            }
            // A null or empty header id means a new order. Any other value is treated as an
            // update, and UpdateOutput then requires it to be numeric.
            if (string.IsNullOrEmpty(msOutput.str10))
            {
                rel = AddOutput(msOutput);
            }
            else
            {
                rel = UpdateOutput(msOutput);
            }

            return rel;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">字符串值</param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value stays inside a '...' literal. For example,
            // O'Neil becomes O''Neil. Null stays null, and StringBuilder.Append(null) appends
            // nothing, so a null field is written as ''.
            return value == null ? null : value.Replace("'", "''");
        }

        private static bool IsId(string value)
        {
            long n;
            // The test runs on the trimmed text with invariant culture, allowing an optional sign.
            // Callers still append the untrimmed string, so " 12" passes and is written with its
            // spaces.
            return value != null && long.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out n);
        }

        private static bool IsIdList(string ids)
        {
            // Null or empty fails. Each comma-separated part must pass IsId, so "1,,2" and "1,2,"
            // fail on their empty parts, while "1, 2" passes.
            if (string.IsNullOrEmpty(ids))
            {
                return false;
            }
            foreach (string part in ids.Split(','))
            {
                if (!IsId(part))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool IsNumber(string value)
        {
            decimal d;
            // NumberStyles.Float accepts a sign, a decimal point and an exponent but no thousands
            // separator. "1.5e2" passes and is written as typed, while "1,000" fails.
            return value != null && decimal.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
        }

        private MsResult AddOutput(MsOutput msOutput)
        {
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            MsResult rel = new MsResult();
            StringBuilder strbSQL = new StringBuilder();
            List<string> listSQL = new List<string>();
            string strdate = System.DateTime.Now.ToString("yyyy-MM-dd");
            // Element 0 is appended to the column list and element 1 to the value list, so the two
            // must describe the same columns in the same order.
            string[] strFiledArr = SessionExt.GetSysFieldSQL("LVC_B1");

            var commonCode = new CommonCodeInterface();
            // The generated order code goes into LVC_B1_60 on insert. UpdateOutput never rewrites
            // that column.
            var codeXml = commonCode.CreateCode("052107");
            var strCode = commonCode.ParseCode(codeXml);

            // The column list has 37 fixed columns, LVC_B1_10 to LVC_B1_370 in steps of ten. The
            // value appends below must match that order one for one.
            strbSQL.Append(" INSERT INTO LVC_B1 ("); 
            strbSQL.Append("LVC_B1_10,LVC_B1_20,LVC_B1_30,LVC_B1_40,LVC_B1_50,");
            strbSQL.Append("LVC_B1_60,LVC_B1_70,LVC_B1_80,LVC_B1_90,LVC_B1_100,");
            strbSQL.Append("LVC_B1_110,LVC_B1_120,LVC_B1_130,LVC_B1_140,LVC_B1_150,");
            strbSQL.Append("LVC_B1_160,LVC_B1_170,LVC_B1_180,LVC_B1_190,LVC_B1_200,");
            strbSQL.Append("LVC_B1_210,LVC_B1_220,LVC_B1_230,LVC_B1_240,LVC_B1_250,");
            strbSQL.Append("LVC_B1_260,LVC_B1_270,LVC_B1_280,LVC_B1_290,LVC_B1_300,");
            strbSQL.Append("LVC_B1_310,LVC_B1_320,LVC_B1_330,LVC_B1_340,LVC_B1_350,");
            strbSQL.Append("LVC_B1_360,LVC_B1_370,");
            strbSQL.Append(strFiledArr[0]).Append(" )");
            strbSQL.Append(" VALUES (  ");
            // This value serves three purposes: the new header's LVC_B1_10, the LVC_R1_20 of every
            // line inserted here, and the resultNum returned on success.
            var maxID = DataUtils.GetMaxId("LVC_B1", "LVC_B1_10");
            // Each append closes the current literal and opens the next with "','". Only the first
            // value, the numeric id, is left unquoted.
            strbSQL.Append(maxID.ToString()).Append(",'");
            strbSQL.Append(SqlText(msOutput.str20)).Append("','");
            strbSQL.Append(SqlText(msOutput.str30)).Append("','");
            strbSQL.Append(SqlText(msOutput.str40)).Append("','");
            strbSQL.Append(SqlText(msOutput.str50)).Append("','");
            strbSQL.Append(strCode).Append("','");
            strbSQL.Append(SqlText(msOutput.str70)).Append("',");
            // New orders always get the fixed status '408001', whatever str80 holds.
            // ConfirmOutnput later sets '408002', which ValidateOutputStatus reports.
            strbSQL.Append("'408001'").Append(",'");//出库单状态
            strbSQL.Append(SqlText(msOutput.str90)).Append("','");//经手人
            strbSQL.Append(SqlText(msOutput.str100)).Append("','");
            strbSQL.Append(SqlText(msOutput.str110)).Append("','");
            strbSQL.Append(SqlText(msOutput.str120)).Append("','");
            strbSQL.Append(SqlText(msOutput.str130)).Append("','");
            strbSQL.Append(SqlText(msOutput.str140)).Append("','");
            strbSQL.Append(SqlText(msOutput.str150)).Append("','");
            strbSQL.Append(SqlText(msOutput.str160)).Append("','");
            strbSQL.Append(SqlText(msOutput.str170)).Append("','");
            strbSQL.Append(SqlText(msOutput.str180)).Append("','");
            strbSQL.Append(SqlText(msOutput.str190)).Append("','");
            strbSQL.Append(SqlText(msOutput.str200)).Append("','");
            strbSQL.Append(SqlText(msOutput.str210)).Append("','");
            strbSQL.Append(SqlText(msOutput.str220)).Append("','");
            // The five columns LVC_B1_230 to LVC_B1_270 default to '0' when empty or null. For
            // example, str240 = null is written as '0'.
            strbSQL.Append(SqlText(!string.IsNullOrEmpty(msOutput.str230) ? msOutput.str230 : "0")).Append("','");
            strbSQL.Append(SqlText(!string.IsNullOrEmpty(msOutput.str240) ? msOutput.str240 : "0")).Append("','");
            strbSQL.Append(SqlText(!string.IsNullOrEmpty(msOutput.str250) ? msOutput.str250 : "0")).Append("','");
            strbSQL.Append(SqlText(!string.IsNullOrEmpty(msOutput.str260) ? msOutput.str260 : "0")).Append("','");
            strbSQL.Append(SqlText(!string.IsNullOrEmpty(msOutput.str270) ? msOutput.str270 : "0")).Append("','");
            strbSQL.Append(SqlText(msOutput.str280)).Append("','");
            strbSQL.Append(SqlText(msOutput.str290)).Append("','");
            strbSQL.Append(SqlText(msOutput.str300)).Append("','");
            strbSQL.Append(SqlText(msOutput.str310)).Append("','");
            strbSQL.Append(SqlText(msOutput.str320)).Append("','");
            strbSQL.Append(SqlText(msOutput.str330)).Append("','");
            strbSQL.Append(SqlText(msOutput.str340)).Append("','");
            strbSQL.Append(SqlText(msOutput.str350)).Append("','");
            strbSQL.Append(SqlText(msOutput.str360)).Append("','");
            strbSQL.Append(SqlText(msOutput.str370)).Append("',");
            strbSQL.Append(strFiledArr[1]).Append(")");
            listSQL.Add(strbSQL.ToString());
            // The builder is cleared here and reused for each line insert.
            strbSQL.Remove(0, strbSQL.ToString().Length);

            string asseid = string.Empty;
            string quantity = string.Empty;
            string price = string.Empty;
            string amount = string.Empty;
            string itemId = string.Empty;
            string remark = string.Empty;
            // With no line list, only the header insert is run.
            if (msOutput.msOutputRelList != null)
            {
                string[] relFieldArr = SessionExt.GetSysFieldSQL("LVC_R1");
                int R1ID = DataUtils.GetMaxId("LVC_R1", "LVC_R1_05");
                for (int i = 0; i <= msOutput.msOutputRelList.Count - 1; i++)//Add子表
                {
                    // A line with an empty quantity (str30) is skipped without error.
                    if (!string.IsNullOrEmpty(msOutput.msOutputRelList[i].str30))
                    {
                        itemId = msOutput.msOutputRelList[i].str10;
                        quantity = msOutput.msOutputRelList[i].str30;
                        price = msOutput.msOutputRelList[i].str40;
                        remark = msOutput.msOutputRelList[i].str130;
                        amount = msOutput.msOutputRelList[i].str270;
                        // Only the item id and amount are checked. Quantity, price and remark are
                        // escaped and written as quoted text.
                        if (!IsId(itemId) || !IsNumber(amount))
                        {
                            rel.resultNum = "-1";
                            rel.resultMsg = "保存失败!";
                            return rel;
                        }

                        strbSQL.Append("insert into LVC_R1 (");
                        strbSQL.Append("LVC_R1_05,LVC_R1_10,LVC_R1_20,LVC_R1_30,LVC_R1_40,");
                        strbSQL.Append("LVC_R1_130,LVC_R1_270,");
                        strbSQL.Append(relFieldArr[0]);
                        strbSQL.Append(")");
                        strbSQL.Append("values ( ");
                        strbSQL.Append(R1ID + i).Append(",");
                        strbSQL.Append(itemId).Append(",'");
                        // The header id is stored as a quoted literal in LVC_R1_20, while
                        // LVC_R1_10 and LVC_R1_270 are unquoted numbers.
                        strbSQL.Append(maxID.ToString()).Append("','");
                        strbSQL.Append(SqlText(quantity)).Append("','");
                        strbSQL.Append(SqlText(price)).Append("','");
                        strbSQL.Append(SqlText(remark)).Append("',");
                        strbSQL.Append(amount).Append(",");
                        strbSQL.Append(relFieldArr[1]).Append(")");
                        listSQL.Add(strbSQL.ToString());
                        strbSQL.Remove(0, strbSQL.ToString().Length);
                    }
                }
            }
            try
            {
                // The header insert and all line inserts are passed together. A positive return
                // counts as success.
                int intRet = DataAccessor.ExecuteNonQuery(listSQL);
                if (intRet > 0)
                {
                    // On success resultNum carries the new header id instead of a status code.
                    rel.resultNum = maxID.ToString();
                    rel.resultMsg = "保存成功!";
                }
                else
                {
                    rel.resultNum = "-1";
                    rel.resultMsg = "保存失败!";
                }
            }
            catch (System.Exception)
            {
                // An exception becomes "-1" here, while ConfirmOutnput and DeleteOutput use
                // "-999".
                rel.resultNum = "-1";
                rel.resultMsg = "操作失败:服务器忙,请稍后再试!";
            };
            return rel;
        }

        private MsResult UpdateOutput(MsOutput msOutput)
        {
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            string strdate = System.DateTime.Now.ToString("yyyy-MM-dd");
            MsResult rel = new MsResult();
            StringBuilder strbSQL = new StringBuilder();
            List<string> listSQL = new List<string>();
            // The header id must be numeric, because it is written unquoted into both the UPDATE's
            // WHERE clause and the DELETE of the lines.
            if (!IsId(msOutput.str10))
            {
                rel.resultNum = "-1";
                rel.resultMsg = "保存失败!";
                return rel;
            }

            // LVC_B1_10, LVC_B1_60 and LVC_B1_80 are not in the SET list, so an update keeps the
            // order's id, its generated code and its current status.
            strbSQL.Append(" update LVC_B1 set ");
            strbSQL.Append(" LVC_B1_20='").Append(SqlText(msOutput.str20)).Append("',");
            strbSQL.Append(" LVC_B1_30='").Append(SqlText(msOutput.str30)).Append("',");
            strbSQL.Append(" LVC_B1_40='").Append(SqlText(msOutput.str40)).Append("',");
            strbSQL.Append(" LVC_B1_50='").Append(SqlText(msOutput.str50)).Append("',");
            strbSQL.Append(" LVC_B1_70='").Append(SqlText(msOutput.str70)).Append("',");
            strbSQL.Append(" LVC_B1_90='").Append(SqlText(msOutput.str90)).Append("',");
            strbSQL.Append(" LVC_B1_100='").Append(SqlText(msOutput.str100)).Append("',");
            strbSQL.Append(" LVC_B1_110='").Append(SqlText(msOutput.str110)).Append("',");
            strbSQL.Append(" LVC_B1_120='").Append(SqlText(msOutput.str120)).Append("',");
            strbSQL.Append(" LVC_B1_130='").Append(SqlText(msOutput.str130)).Append("',");
            strbSQL.Append(" LVC_B1_140='").Append(SqlText(msOutput.str140)).Append("',");
            strbSQL.Append(" LVC_B1_150='").Append(SqlText(msOutput.str150)).Append("',");
            strbSQL.Append(" LVC_B1_160='").Append(SqlText(msOutput.str160)).Append("',");
            strbSQL.Append(" LVC_B1_170='").Append(SqlText(msOutput.str170)).Append("',");
            strbSQL.Append(" LVC_B1_180='").Append(SqlText(msOutput.str180)).Append("',");
            strbSQL.Append(" LVC_B1_190='").Append(SqlText(msOutput.str190)).Append("',");
            strbSQL.Append(" LVC_B1_200='").Append(SqlText(msOutput.str200)).Append("',");
            strbSQL.Append(" LVC_B1_210='").Append(SqlText(msOutput.str210)).Append("',");
            strbSQL.Append(" LVC_B1_220='").Append(SqlText(msOutput.str220)).Append("',");
            strbSQL.Append(" LVC_B1_230='").Append(SqlText(!string.IsNullOrEmpty(msOutput.str230) ? msOutput.str230 : "0")).Append("',");
            strbSQL.Append(" LVC_B1_240='").Append(SqlText(!string.IsNullOrEmpty(msOutput.str240) ? msOutput.str240 : "0")).Append("',");
            strbSQL.Append(" LVC_B1_250='").Append(SqlText(!string.IsNullOrEmpty(msOutput.str250) ? msOutput.str250 : "0")).Append("',");
            strbSQL.Append(" LVC_B1_260='").Append(SqlText(!string.IsNullOrEmpty(msOutput.str260) ? msOutput.str260 : "0")).Append("',");
            strbSQL.Append(" LVC_B1_270='").Append(SqlText(!string.IsNullOrEmpty(msOutput.str270) ? msOutput.str270 : "0")).Append("',");
            strbSQL.Append(" LVC_B1_280='").Append(SqlText(msOutput.str280)).Append("',");
            strbSQL.Append(" LVC_B1_290='").Append(SqlText(msOutput.str290)).Append("',");
            strbSQL.Append(" LVC_B1_300='").Append(SqlText(msOutput.str300)).Append("',");
            strbSQL.Append(" LVC_B1_310='").Append(SqlText(msOutput.str310)).Append("',");
            strbSQL.Append(" LVC_B1_320='").Append(SqlText(msOutput.str320)).Append("',");
            strbSQL.Append(" LVC_B1_330='").Append(SqlText(msOutput.str330)).Append("',");
            strbSQL.Append(" LVC_B1_340='").Append(SqlText(msOutput.str340)).Append("',");
            strbSQL.Append(" LVC_B1_350='").Append(SqlText(msOutput.str350)).Append("',");
            strbSQL.Append(" LVC_B1_360='").Append(SqlText(msOutput.str360)).Append("',");
            strbSQL.Append(" LVC_B1_370='").Append(SqlText(msOutput.str370)).Append("'");
            // The empty-value defaults for LVC_B1_230 to LVC_B1_270 above match AddOutput, so
            // saving an order a second time writes the same defaults.
            strbSQL.Append(" where LVC_B1_10=").Append(msOutput.str10);
            listSQL.Add(strbSQL.ToString());
            strbSQL.Remove(0, strbSQL.ToString().Length);
            //删除关联子表
            strbSQL.Append(" delete from LVC_R1 where LVC_R1_20=" + msOutput.str10);
            listSQL.Add(strbSQL.ToString());
            strbSQL.Clear();

            string asseid = string.Empty;
            string quantity = string.Empty;
            string price = string.Empty;
            string itemId = string.Empty;
            string amount = string.Empty;
            string remark = string.Empty;
            if (msOutput.msOutputRelList != null)
            {
                string[] relFieldArr = SessionExt.GetSysFieldSQL("LVC_R1");
                // Line ids come from R1ID plus the list index, exactly as in AddOutput.
                int R1ID = DataUtils.GetMaxId("LVC_R1", "LVC_R1_05");
                for (int i = 0; i <= msOutput.msOutputRelList.Count - 1; i++)//Add子表
                {
                    if (!string.IsNullOrEmpty(msOutput.msOutputRelList[i].str30))
                    {
                        itemId = msOutput.msOutputRelList[i].str10;
                        quantity = msOutput.msOutputRelList[i].str30;
                        price = msOutput.msOutputRelList[i].str40;
                        remark = msOutput.msOutputRelList[i].str130;
                        amount = msOutput.msOutputRelList[i].str270;
                        // One invalid line aborts the whole save before anything is executed,
                        // because the statements are only collected at this point. The item id and
                        // amount must be numeric, since they are written into the SQL unquoted.
                        if (!IsId(itemId) || !IsNumber(amount))
                        {
                            rel.resultNum = "-1";
                            rel.resultMsg = "保存失败!";
                            return rel;
                        }
                        strbSQL.Append("insert into LVC_R1 (");
                        strbSQL.Append("LVC_R1_05,LVC_R1_10,LVC_R1_20,LVC_R1_30,LVC_R1_40,");
                        strbSQL.Append("LVC_R1_130,LVC_R1_270,");
                        strbSQL.Append(relFieldArr[0]);
                        strbSQL.Append(")");
                        strbSQL.Append("values ( ");
                        strbSQL.Append(R1ID + i).Append(",");
                        strbSQL.Append(itemId).Append(",'");
                        // The existing header id links each new line, quoted like the other text
                        // values.
                        strbSQL.Append(SqlText(msOutput.str10)).Append("','");
                        strbSQL.Append(SqlText(quantity)).Append("','");
                        strbSQL.Append(SqlText(price)).Append("','");
                        strbSQL.Append(SqlText(remark)).Append("',");  
                        strbSQL.Append(amount).Append(",");
                        strbSQL.Append(relFieldArr[1]).Append(")");
                        listSQL.Add(strbSQL.ToString());
                        strbSQL.Remove(0, strbSQL.ToString().Length);
                    }
                }
            }
            try
            {
                //去掉List里相同的字段
                List<string> newlistSQL = listSQL.Distinct().ToList();
                int intRet = DataAccessor.ExecuteNonQuery(newlistSQL);
                if (intRet > 0)
                {
                    // On success the existing header id is returned, matching AddOutput, which
                    // returns the new id.
                    rel.resultNum = msOutput.str10.ToString();
                    rel.resultMsg = "保存成功!";
                }
                else
                {
                    rel.resultNum = "-1";
                    rel.resultMsg = "保存失败!";
                }
            }
            catch (System.Exception)
            {
                rel.resultNum = "-1";
                rel.resultMsg = "操作失败:服务器忙,请稍后再试!";
            };
            return rel;
        }

        /// <summary>
        /// 校验出库单状态
        /// </summary>
        /// <param name="strOutputIds">主表编号IDs</param>
        /// <returns></returns>
        public string ValidateOutputStatus(string strOutputIds)
        {
            // An empty or malformed id list throws instead of returning a result, unlike the other
            // methods here.
            if (!IsIdList(strOutputIds))
            {
                throw new ArgumentException("strOutputIds");
            }
            // The checked id list goes unquoted into the IN clause.
            string strSQL = "SELECT LVC_B1_10 as OutputId,LVC_B1_60 as OutputCode,LVC_B1_80 as OutputStatus  from LVC_B1  where LVC_B1_10 IN (" + strOutputIds + ")";
            StringBuilder strbDel = new StringBuilder();
            string strRetDel = string.Empty;
            DataTable dt = DataAccessor.ExecuteDataSet(strSQL).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Collects the code of each order whose status is '408002', the value
                    // ConfirmOutnput writes.
                    if (dt.Rows[i]["OutputStatus"].ToString().Equals("408002"))
                    {
                        strbDel.Append("【").Append(dt.Rows[i]["OutputCode"].ToString()).Append("】、");
                    }
                }
                if (!string.IsNullOrEmpty(strbDel.ToString()))
                {
                    // Cuts the text at the last separator to drop the trailing one. "【A1】、【B2】、"
                    // becomes "【A1】、【B2】". An empty result means no listed order had that status.
                    strRetDel = strbDel.ToString().Substring(0, strbDel.ToString().LastIndexOf('、'));
                }
            }
            return strRetDel;
        }

        /// <summary>
        /// 获取物品出库
        /// </summary>
        /// <param name="ids">ID组合</param>
        /// <returns></returns>
        public DataSet GetOutput(string ids)
        {
            // Returns an empty DataSet, not null, when the ids are invalid or the query throws.
            DataSet ds = new DataSet();
            try
            {
                if (IsIdList(ids))
                {
                    // The left join yields one row per line with the header columns repeated. A
                    // header with no lines still gives one row, with NULLs in the LVC_R1 columns.
                    string strSQL = string.Format(@"SELECT * FROM LVC_B1 A LEFT JOIN LVC_R1 B ON A.LVC_B1_10=B.LVC_R1_20
                    WHERE A.LVC_B1_10 IN ({0})", ids);
                    ds = DataAccessor.ExecuteDataSet(strSQL);
                }
            }
            catch
            {
            }

            return ds;

        }
        /// <summary>
        /// 确认出库
        /// </summary>
        /// <param name="strOutputIds">主表编号IDs</param>
        /// <returns></returns>
        public MsResult ConfirmOutnput(string strOutputIds)
        {
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            string strdate = System.DateTime.Now.ToString("yyyy-MM-dd");
            MsResult rel = new MsResult();
            StringBuilder strbSQL = new StringBuilder();
            List<string> listSQL = new List<string>();
            // An empty input becomes "0", which passes IsIdList, so it is handled like any other
            // id list.
            if (string.IsNullOrEmpty(strOutputIds))
            {
                strOutputIds = "0";
            }
            // The lines of each order are loaded only to check that some exist. Their contents are not used.
            bool hasDetails = IsIdList(strOutputIds) && strOutputIds.Split(',').Any(id => GetMsOutputDetailByOutputId(id).Count > 0);
            // Confirmation requires at least one line item, as for the list's IN lookup in LowValuesOutASE. The
            // detail lookup accepts only a single id, so each id in the list is checked on its own.
            if (hasDetails)
            {
                // Sets the status to '408002', the confirm date in LVC_B1_130 to today as
                // yyyy-MM-dd, and the confirmer in LVC_B1_140 to the logged-in user id. The IN
                // list covers every id passed in once any one of them has lines.
                strbSQL.Append("update lvc_b1 set lvc_b1_80='408002',");
                strbSQL.Append("lvc_b1_130='").Append(strdate).Append("', lvc_b1_140='").Append(loginUser.UserId).Append("'");
                strbSQL.Append(" where lvc_b1_10 in (").Append(strOutputIds);
                strbSQL.Append(")");
                listSQL.Add(strbSQL.ToString());
                strbSQL.Remove(0, strbSQL.ToString().Length);
                try
                {
                    // Success is reported as "0" here, not as an id.
                    int intRet = DataAccessor.ExecuteNonQuery(listSQL);
                    if (intRet > 0)
                    {
                        rel.resultNum = "0";
                        rel.resultMsg = "保存成功";

                    }
                    else
                    {
                        rel.resultNum ="-1";
                        rel.resultMsg = "保存失败";
                    }
                }
                catch (System.Exception)
                {
                    // An exception maps to "-999".
                    rel.resultNum = "-999";
                    rel.resultMsg = "操作失败:服务器忙,请稍后再试！";
                };
            }
            else
            {
                // Returned when no listed order has a line, and no update is run.
                rel.resultNum = "-1";
                rel.resultMsg = "出库单明细为空，请填写出库单明细。";
            }
      
            return rel;
        }
        //获取出库单明细
        private List<MsOutputRel> GetMsOutputDetailByOutputId(string Id)
        {
            List<MsOutputRel> details = new List<MsOutputRel>();
            MsOutputRel msOutputRel;
            string OutputId = string.Empty;

            // A null or empty id becomes "0" so it reaches the numeric check.
            if (string.IsNullOrEmpty(Id))
            {
                OutputId = "0";
            }
            else
            {
                OutputId = Id;
            }

            try
            {
                // A non-numeric id gives an empty list, which callers cannot tell apart from an
                // order with no lines.
                if (!IsId(OutputId))
                {
                    return details;
                }
                StringBuilder strbSQL = new StringBuilder();
                strbSQL.Append(" select lvc_r1.*,b.lvc_b1_60 as inputcode,J.LVC_A2_20 AS supplierName");
                strbSQL.Append(" ,a.lvc_a1_10 as assetid,b.lvc_b1_10 as outputid,a.lvc_a1_20 as outputAssetCode,a.lvc_a1_30 as outputAssetName");
                strbSQL.Append("  from lvc_r1 ");
                // Both inner joins drop any line whose item in lvc_a1 or whose header in lvc_b1 is
                // missing. Only the supplier name uses a left join.
                strbSQL.Append(" inner join lvc_a1 a on a.lvc_a1_10=lvc_r1_10 ");
                strbSQL.Append(" inner join lvc_b1 b on lvc_r1_20=lvc_b1_10 ");
                strbSQL.Append(" LEFT JOIN LVC_A2 J ON lvc_r1_90 = J.LVC_A2_10 ");
                strbSQL.Append("  where lvc_r1_20=" + OutputId);
                using (IDataReader rd = DataAccessor.ExecuteReader(strbSQL.ToString()))
                {
                    while (rd.Read())
                    {
                        msOutputRel = new MsOutputRel();
                        msOutputRel.str10 = rd["lvc_r1_10"].ToString();
                        msOutputRel.str20 = rd["lvc_r1_20"].ToString();
                        msOutputRel.str30 = rd["lvc_r1_30"].ToString();
                        msOutputRel.str40 = rd["lvc_r1_40"].ToString();
                        msOutputRel.str70 = rd["lvc_r1_70"].ToString();
                        msOutputRel.str80 = rd["lvc_r1_80"].ToString();
                        msOutputRel.str90 = rd["lvc_r1_90"].ToString();
                        msOutputRel.str100 = rd["lvc_r1_100"].ToString();
                        // str90Name is the supplier name looked up through lvc_r1_90, and is empty
                        // when no LVC_A2 row matches.
                        msOutputRel.str90Name = rd["supplierName"].ToString();
                        msOutputRel.str130 = rd["lvc_r1_130"].ToString();
                        msOutputRel.str320 = rd["lvc_r1_320"].ToString();
                        msOutputRel.str330 = rd["lvc_r1_330"].ToString();
                        msOutputRel.str340 = rd["lvc_r1_340"].ToString();
                        msOutputRel.baseMeno1 = rd["outputAssetCode"].ToString();
                        msOutputRel.baseMeno2 = rd["outputAssetName"].ToString();
                        details.Add(msOutputRel);
                    }

                }
            }
            catch (System.Exception)
            {
            }
            // Exceptions are swallowed, so the rows read before a failure are still returned.
            return details;
        }

        #region 删除物品出库单
        /// <summary>
        /// 删除出库单信息
        /// </summary>
        /// <param name="strOutputIds">主表编号IDs</param>
        /// <returns></returns>
        public MsResult DeleteOutput(string strOutputIds)
        {
            MsResult rel = new MsResult();
            StringBuilder strbSQL = new StringBuilder();
            List<string> listSQL = new List<string>();
            // An empty input becomes "0" before validation.
            if (string.IsNullOrEmpty(strOutputIds))
            {
                strOutputIds = "0";
            }
            // A malformed id list is rejected with "-999" before any SQL runs.
            if (!IsIdList(strOutputIds))
            {
                rel.resultNum = "-999";
                rel.resultMsg = "操作失败:服务器忙,请稍后再试！";
                return rel;
            }
            // Both DELETE statements go into one list entry, separated only by a space. The lines
            // are removed before their headers.
            strbSQL.Append(" delete from lvc_r1 where lvc_r1_20 in (" + strOutputIds + ")");
            strbSQL.Append(" delete from lvc_b1 where lvc_b1_10 in (" + strOutputIds + ")");
            listSQL.Add(strbSQL.ToString());
            strbSQL.Remove(0, strbSQL.ToString().Length);
            try
            {
                // A positive count counts as success, and the result carries "0" rather than the
                // deleted ids.
                int intRet = DataAccessor.ExecuteNonQuery(listSQL);
                if (intRet > 0)
                {
                    rel.resultNum ="0";
                    rel.resultMsg = "删除成功";
                }
                else
                {
                    rel.resultNum = "-1";
                    rel.resultMsg = "删除失败";
                }
            }
            catch (System.Exception)
            {
                rel.resultNum = "-999";
                rel.resultMsg = "操作失败:服务器忙,请稍后再试！";
            };
            return rel;
        }
        #endregion
        public DataSet GetLowValuesOut(string mid)
        {
            return null;
        }

        #endregion
    }
}
