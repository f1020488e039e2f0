/*
 * Implements IPay against a SQL database for contract payments. It reads contracts with their
 * summed pay scales, payment-condition rows, and reimbursement (报销) rows together with their links
 * to payment conditions. It also inserts, updates, deletes and confirms reimbursements. Every
 * statement is built as a string. Callers pass an MsQuery whose queryText is a condition fragment
 * with $$name$$ placeholders, and each method swaps these for real column names before appending
 * the fragment. Reads copy every column through ToString into the str-numbered fields of message
 * objects. Writes gather several statements in a list and send them in a single
 * DataAccessor.ExecuteNonQuery call. Ids and numbers are passed through CheckIdList and SqlNumber
 * first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Common;
using Callemex.Interface;
using Callemex.Utils;
using System.Web;

namespace Callemex.Asm
{
    using Common = Callemex.Utils.Common;

    /// <summary>
    /// Write methods never throw to the caller. They report through MsResult.resultNum: "1" when a
    /// positive count comes back, "-1" when the count is zero, "-990" when input is missing, and
    /// "-999" with the exception message when anything throws. Read methods rethrow instead.
    /// </summary>
    public class PaySQL : IPay
    {
        #region 付款

        #region 付款Select
        /// <summary>
        /// 获取报销付款列表
        /// </summary>
        /// <param name="msquery">查询参数</param>
        /// <returns></returns>
        public List<MsReimbursement> GetReimbursementPayList(MsQuery msquery)
        {
            try
            {
                List<MsReimbursement> lis = new List<MsReimbursement>();

                StringBuilder sb = new StringBuilder();
                // The aliases given here, such as contractId, payScale and billState, are the
                // names the reader loop below reads. Renaming an alias in the SQL means changing
                // the matching sdr["..."] line as well.
                sb.Append(" select BUY_E2_10,BUY_E2_20 as contractId, BUY_C1_20 as contractName,BUY_C1_30 as contractCode,");
                sb.Append(" BUY_C1_40 as buyId,BUY_C1_50 as contractMoney,BUY_E2_30 as payScale,BUY_E2_40 payMoney,");
                sb.Append(" BUY_E2_50 as biaoXiaoUserId,U.USERNAME AS biaoXiaoUserName,BUY_E2_60 as biaoXiaoTime,");
                sb.Append(" BUY_E2_70 as payDate,S.BAS_A1_40 AS billState,BUY_E2_80 ,BUY_E2_90 ,BUY_E2_100, ");
                sb.Append(" BUY_E2_110,BUY_E2_120,BUY_E2_130,BUY_E2_140,BUY_E2_150,BUY_E2_160,BUY_E2_170,");
                sb.Append(" BUY_E2_180,BUY_E2_190,BUY_E2_200,BUY_E2_210,BUY_E2_220,BUY_E2_230,BUY_E2_240,");
                sb.Append(" BUY_E2_250,BUY_E2_260,BUY_E2_270,BUY_E2_280,B16.BAS_A1_40 AS isInformCus ");
                sb.Append(" FROM BUY_C1 HT");
                // Because this is an inner join, a BUY_E2 row whose BUY_E2_20 has no BUY_C1 row
                // with that BUY_C1_10 never appears in the list.
                sb.Append(" INNER JOIN BUY_E2 P ON HT.BUY_C1_10=P.BUY_E2_20");
                // The left joins keep the row when a lookup misses. The looked-up column then
                // comes back as DBNull, and DBNull's ToString gives an empty string.
                sb.Append(" LEFT JOIN V_USER  U ON P.BUY_E2_50=U.USERID");
                // BAS_A1 is joined twice on BAS_A1_30, under aliases S and B16. This turns the
                // codes stored in BUY_E2_170 and BUY_E2_160 into their BAS_A1_40 text.
                sb.Append(" LEFT JOIN BAS_A1 S ON S.BAS_A1_30=P.BUY_E2_170");
                sb.Append(" LEFT JOIN BAS_A1 B16 ON B16.BAS_A1_30=P.BUY_E2_160");
                // Only these six placeholders are replaced, and any other text passes through
                // unchanged. For example, "$$contractId$$=12 and $$state$$='x'" becomes
                // "BUY_C1_10=12 and P.BUY_E2_170='x'" after WHERE. An empty or null queryText adds
                // no WHERE at all, so every joined row is returned.
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    string queryText = msquery.queryText;
                    queryText = queryText.Replace("$$contractId$$", "BUY_C1_10");
                    queryText = queryText.Replace("$$baoxiaoId$$", "P.BUY_E2_10");
                    queryText = queryText.Replace("$$state$$", "P.BUY_E2_170");
                    queryText = queryText.Replace("$$contractName$$","BUY_C1_20");
                    queryText = queryText.Replace("$$contractCode$$", "BUY_C1_30");
                    queryText = queryText.Replace("$$payDate$$", "P.BUY_E2_70");
                    sb.Append(" WHERE ").Append(queryText);
                }
                // Rows are sorted ascending by BUY_E2_70, the column returned as payDate.
                sb.Append(" order by BUY_E2_70");
                using (IDataReader sdr = DataAccessor.ExecuteReader(sb.ToString()))
                {
                    MsReimbursement msdata;
                    while (sdr.Read())
                    {
                        msdata = new MsReimbursement();
                        // Each strN field takes column BUY_E2_N. The Name, Code and Money suffixes
                        // hold values looked up from other tables, so BUY_E2_170 goes to str170
                        // and its BAS_A1 text goes to str170Name.
                        msdata.str10 = sdr["BUY_E2_10"].ToString();
                        msdata.str20 = sdr["contractId"].ToString();
                        msdata.str20Name = sdr["contractName"].ToString();
                        msdata.str20Code = sdr["contractCode"].ToString();
                        msdata.str20Money = sdr["contractMoney"].ToString();
                        msdata.str30 = sdr["payScale"].ToString();
                        msdata.str40 = sdr["payMoney"].ToString();
                        msdata.str50 = sdr["biaoXiaoUserId"].ToString();
                        msdata.str50Name = sdr["biaoXiaoUserName"].ToString();
                        msdata.str60 = sdr["biaoXiaoTime"].ToString();
                        msdata.str70 = sdr["payDate"].ToString();
                        msdata.str80 = sdr["BUY_E2_80"].ToString();
                        msdata.str90 = sdr["BUY_E2_90"].ToString();
                        msdata.str100 = sdr["BUY_E2_100"].ToString();
                        msdata.str110 = sdr["BUY_E2_110"].ToString();
                        msdata.str120 = sdr["BUY_E2_120"].ToString();
                        msdata.str130 = sdr["BUY_E2_130"].ToString();
                        msdata.str140 = sdr["BUY_E2_140"].ToString();
                        msdata.str150 = sdr["BUY_E2_150"].ToString();
                        msdata.str160 = sdr["BUY_E2_160"].ToString();
                        // str160Name holds the B16 lookup text for the code in BUY_E2_160, read
                        // under the alias isInformCus.
                        msdata.str160Name = sdr["isInformCus"].ToString();
                        msdata.str170 = sdr["BUY_E2_170"].ToString();
                        msdata.str170Name = sdr["billState"].ToString();
                        msdata.str180 = sdr["BUY_E2_180"].ToString();
                        msdata.str190 = sdr["BUY_E2_190"].ToString();
                        msdata.str200 = sdr["BUY_E2_200"].ToString();
                        msdata.str210 = sdr["BUY_E2_210"].ToString();
                        msdata.str220 = sdr["BUY_E2_220"].ToString();
                        msdata.str230 = sdr["BUY_E2_230"].ToString();
                        msdata.str240 = sdr["BUY_E2_240"].ToString();
                        msdata.str250 = sdr["BUY_E2_250"].ToString();
                        msdata.str260 = sdr["BUY_E2_260"].ToString();
                        msdata.str270 = sdr["BUY_E2_270"].ToString();
                        msdata.str280 = sdr["BUY_E2_280"].ToString();
                        // baseMeno1 carries the contract's BUY_C1_40 (alias buyId), not a BUY_E2
                        // column.
                        msdata.baseMeno1 = sdr["buyId"].ToString();
                        lis.Add(msdata);
                        msdata = null;
                    }
                    sdr.Close();
                }
                return lis;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 获取合同付款列表
        /// </summary>
        /// <param name="msquery">查询参数</param>
        /// <returns></returns>
        public List<MsContract> GetContractPayList(MsQuery msquery)
        {
            try
            {
                List<MsContract> lis = new List<MsContract>();

                StringBuilder sb = new StringBuilder();
                // Contract rows come back with code-to-text lookups: two from BAS_A1, three people
                // from SYS_A1 and a department from SYS_A2. They also carry the total of their
                // reimbursements' BUY_E2_30 values as payRate.
                sb.Append(" SELECT BUY_C1_10,BUY_C1_20,BUY_C1_30,BUY_C1_40,CG.BUY_B1_20 AS caigouCode,BUY_C1_50,BUY_C1_60,BUY_C1_70,");
                sb.Append(" A.BAS_A1_40 AS contractType,BUY_C1_80,B.BAS_A1_40 AS contractState,BUY_C1_100,");
                sb.Append(" BUY_C1_150,U1.SYS_A1_40 AS jbUserName,BUY_C1_155,D.SYS_A2_20 AS jbDept,");
                sb.Append(" BUY_C1_160,U2.SYS_A1_40 AS fzUserName,BUY_C1_170,U3.SYS_A1_40 AS jlUserName,");
                // ISNULL turns a contract with no BUY_E2 rows into a payRate of 0 instead of an
                // empty value.
                sb.Append(" ISNULL(E.PAYMONEY,0) AS payRate FROM BUY_C1 C1");
                sb.Append(" LEFT JOIN BUY_B1 CG ON CG.BUY_B1_10=C1.BUY_C1_40");
                sb.Append(" LEFT JOIN BAS_A1 A ON A.BAS_A1_30=C1.BUY_C1_70");
                sb.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=C1.BUY_C1_80 ");
                sb.Append(" LEFT JOIN SYS_A1 U1 ON U1.SYS_A1_10=C1.BUY_C1_150");
                sb.Append(" LEFT JOIN SYS_A1 U2 ON U2.SYS_A1_10=C1.BUY_C1_160");
                sb.Append(" LEFT JOIN SYS_A1 U3 ON U3.SYS_A1_10=C1.BUY_C1_170");
                sb.Append(" LEFT JOIN SYS_A2 D ON D.SYS_A2_10=C1.BUY_C1_155");
                // The subquery casts BUY_E2_30 to NUMERIC and sums it per BUY_E2_20. For example,
                // two reimbursements of one contract holding '30' and '20' give PAYMONEY 50.
                sb.Append(" LEFT JOIN (SELECT BUY_E2_20, SUM(CAST(BUY_E2_30 AS NUMERIC)) AS PAYMONEY FROM BUY_E2 GROUP BY BUY_E2_20) E");
                sb.Append(" ON C1.BUY_C1_10=E.BUY_E2_20 ");
                // Only contracts whose BUY_C1_80 equals the fixed code '010002' are listed. The
                // same column's BAS_A1 text is returned as contractState.
                sb.Append(" where BUY_C1_80 ='010002' ");

                // The WHERE clause already exists here, so the fragment is appended with no
                // connector of its own. The caller's text must start with one, for example " and
                // $$contractName$$ like '%a%'", which becomes " and BUY_C1_20 like '%a%'".
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    string queryText = msquery.queryText;
                    queryText = queryText.Replace("$$contractName$$", "BUY_C1_20").Replace("$$contractCode$$", "BUY_C1_30");
                    // $$payRate$$ maps to the raw E.PAYMONEY, not to the ISNULL result. A
                    // condition such as "E.PAYMONEY < 100" is therefore not true for contracts
                    // without reimbursements, and they drop out.
                    queryText = queryText.Replace("$$buyCode$$", "BUY_B1_20").Replace("$$payRate$$", "E.PAYMONEY");
                    queryText = queryText.Replace("$$contractId$$", "BUY_C1_10");
                    sb.Append( queryText);
                }
                // Rows are sorted by BUY_C1_9995 descending, a column that is not in the select
                // list.
                sb.Append(" ORDER BY BUY_C1_9995 DESC");

                using (IDataReader sdr = DataAccessor.ExecuteReader(sb.ToString()))
                {
                    MsContract msdata;
                    while (sdr.Read())
                    {
                        msdata = new MsContract();
                        msdata.str10 = sdr["BUY_C1_10"].ToString();
                        msdata.str20 = sdr["BUY_C1_20"].ToString();
                        msdata.str30 = sdr["BUY_C1_30"].ToString();
                        msdata.str40 = sdr["BUY_C1_40"].ToString();
                        msdata.str40Code = sdr["caigouCode"].ToString();
                        msdata.str50 = sdr["BUY_C1_50"].ToString();
                        msdata.str60 = sdr["BUY_C1_60"].ToString();
                        msdata.str70 = sdr["BUY_C1_70"].ToString();
                        msdata.str70Name = sdr["contractType"].ToString();
                        msdata.str80 = sdr["BUY_C1_80"].ToString();
                        msdata.str80Name = sdr["contractState"].ToString();
                        msdata.str100 = sdr["BUY_C1_100"].ToString();
                        msdata.str150 = sdr["BUY_C1_150"].ToString();
                        msdata.str150Name = sdr["jbUserName"].ToString();
                        msdata.str155 = sdr["BUY_C1_155"].ToString();
                        msdata.str155Name = sdr["jbDept"].ToString();
                        msdata.str160 = sdr["BUY_C1_160"].ToString();
                        msdata.str160Name = sdr["fzUserName"].ToString();
                        msdata.str170 = sdr["BUY_C1_170"].ToString();
                        msdata.str170Name = sdr["jlUserName"].ToString();
                        // baseMeno1 holds the summed payRate as text, which is "0" when the
                        // contract has no reimbursements.
                        msdata.baseMeno1 = sdr["payRate"].ToString();
                        lis.Add(msdata);
                        msdata = null;
                    }
                    sdr.Close();
                }
                return lis;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 通过合同Id获取付款条件列表
        /// </summary>
        /// <param name="msquery">查询参数</param>
        /// <returns></returns>
        public List<MsPayCondition> GetPayConditionByContractId(MsQuery msquery)
        {
            try
            {
                List<MsPayCondition> lis = new List<MsPayCondition>();

                StringBuilder sb = new StringBuilder();
                // Every BUY_E1 column is read from 10 to 190, and each one is copied to the strN
                // field with the same number.
                sb.Append(" select BUY_E1_10, BUY_E1_20, BUY_E1_30, BUY_E1_40, BUY_E1_50, BUY_E1_60, BUY_E1_70, BUY_E1_80, ");
                sb.Append(" BUY_E1_90, BUY_E1_100, BUY_E1_110, BUY_E1_120, BUY_E1_130, BUY_E1_140, BUY_E1_150,");
                sb.Append(" BUY_E1_160, BUY_E1_170, BUY_E1_180, BUY_E1_190 from BUY_E1");
                // $$contractId$$ maps to BUY_E1_20. For example, "$$contractId$$=8" selects the
                // rows of contract 8.
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    string queryText = msquery.queryText.Replace("$$contractId$$", "BUY_E1_20");
                    sb.Append(" where ").Append(queryText);
                }
                else
                {
                    // With no condition, "1=0" matches nothing, so the method returns an empty
                    // list instead of the whole table.
                    sb.Append(" where 1=0 ");
                }

                // ExecuteDataSet is used here rather than a reader, and only its first table is
                // read.
                DataTable dt = DataAccessor.ExecuteDataSet(sb.ToString()).Tables[0];
                sb.Clear();
                sb = null;
                // An empty result leaves lis empty, so callers get an empty list and never null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    MsPayCondition msdata;
                    foreach (DataRow row in dt.Rows)
                    {
                        msdata = new MsPayCondition();
                        msdata.str10 = row["BUY_E1_10"].ToString();
                        msdata.str20 = row["BUY_E1_20"].ToString();
                        msdata.str30 = row["BUY_E1_30"].ToString();
                        msdata.str40 = row["BUY_E1_40"].ToString();
                        msdata.str50 = row["BUY_E1_50"].ToString();
                        msdata.str60 = row["BUY_E1_60"].ToString();
                        msdata.str70 = row["BUY_E1_70"].ToString();
                        msdata.str80 = row["BUY_E1_80"].ToString();
                        msdata.str90 = row["BUY_E1_90"].ToString();
                        msdata.str100 = row["BUY_E1_100"].ToString();
                        msdata.str110 = row["BUY_E1_110"].ToString();
                        msdata.str120 = row["BUY_E1_120"].ToString();
                        msdata.str130 = row["BUY_E1_130"].ToString();
                        msdata.str140 = row["BUY_E1_140"].ToString();
                        msdata.str150 = row["BUY_E1_150"].ToString();
                        msdata.str160 = row["BUY_E1_160"].ToString();
                        msdata.str170 = row["BUY_E1_170"].ToString();
                        msdata.str180 = row["BUY_E1_180"].ToString();
                        msdata.str190 = row["BUY_E1_190"].ToString();
                        lis.Add(msdata);
                    }
                    msdata = null;
                }
                return lis;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 计算合计付款
        /// </summary>
        /// <param name="msquery">查询条件</param>
        /// <returns></returns>
        public MsPayCondition CalculatePayMoney(MsQuery msquery)
        {
            // This object is returned as-is when queryText is empty, so str50 and str60 stay unset
            // in that case.
            MsPayCondition msdata = new MsPayCondition();
            try
            {
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    // $$RateId$$ maps to BUY_E1_10. For example, "$$RateId$$ in (3,5)" totals
                    // conditions 3 and 5.
                    string queryText = msquery.queryText.Replace("$$RateId$$", "BUY_E1_10");

                    StringBuilder sb = new StringBuilder();
                    // BUY_E1_50 is summed as decimal(15,0) and BUY_E1_60 as decimal(15,2). For
                    // example, rows holding '30','1000.5' and '20','200' give sumRate 50 and
                    // sumMoney 1200.50.
                    sb.Append(" select sum(convert(decimal(15,0),buy_e1_50)) as sumRate,sum(convert(decimal(15,2),buy_e1_60)) as sumMoney ");
                    sb.Append(" from buy_e1 where ").Append(queryText);
                    using (IDataReader sdr = DataAccessor.ExecuteReader(sb.ToString()))
                    {
                        // An aggregate without GROUP BY always yields exactly one row. When no
                        // BUY_E1 row matches, both sums are NULL, so str50 and str60 become empty
                        // strings.
                        while (sdr.Read())
                        {
                            msdata = new MsPayCondition();
                            msdata.str50 = sdr["sumRate"].ToString();
                            msdata.str60 = sdr["sumMoney"].ToString();
                        }
                        sdr.Close();
                        sdr.Dispose();
                    }
                    sb.Clear();
                    sb = null;
                }
            }
            catch (Exception ex) { throw ex; }
            return msdata;
        }

        /// <summary>
        /// 添加/更新报销信息
        /// </summary>
        /// <param name="msBaoXiao">返回报销信息</param>
        /// <returns></returns>
        public MsResult SaveBaoXiaoInfo(MsReimbursement msBaoXiao)
        {
            // A null argument gives "-990". A non-empty str10 is taken as an existing BUY_E2_10
            // key and leads to an update. Anything else is inserted under a new key.
            MsResult msresult = new MsResult();
            try
            {
                if (null == msBaoXiao)
                {
                    msresult.resultNum = "-990";
                    msresult.resultMsg = "缺少保存对像！";
                }
                else
                {
                    if (!string.IsNullOrEmpty(msBaoXiao.str10))
                    {
                        msresult = updateBaoXiaoInfo(msBaoXiao);
                    }
                    else
                    {
                        msresult = saveBaoXiaoInfo(msBaoXiao);
                    }
                }
            }
            catch (Exception ex)
            {
                msresult.resultNum = "-999";
                msresult.resultMsg = ex.Message;
            }
            return msresult;
        }

        /// <summary>
        /// 添加报销信息
        /// </summary>
        /// <param name="msBaoXiao">报销信息</param>
        /// <returns></returns>
        private MsResult saveBaoXiaoInfo(MsReimbursement msBaoXiao)
        {
            MsResult msresult = new MsResult();
            try
            {
                // The current user is read from the ASP.NET session key "LogUserInfo", so this
                // needs a request with session state. If the session holds nothing,
                // loginUser.UserId throws, and the catch turns that into "-999".
                LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                // GetSysFieldSQL returns two parts: index 0 is appended to the column list and
                // index 1 to the VALUES list. The two must line up in count and order.
                string[] sysFileds = SessionExt.GetSysFieldSQL("BUY_E2");
                // The new key comes from DataUtils.GetMaxId on BUY_E2_10. It is written to the
                // BUY_E2 row and to every BUY_R1 link row below.
                int bxId = DataUtils.GetMaxId("BUY_E2", "BUY_E2_10");

                StringBuilder sb = new StringBuilder();
                List<string> lisCmd = new List<string>();
                // The VALUES list below must follow this exact column order: BUY_E2_10 through
                // BUY_E2_280 in steps of 10, then the system fields.
                sb.Append(" INSERT INTO BUY_E2(BUY_E2_10, BUY_E2_20, BUY_E2_30, BUY_E2_40, BUY_E2_50, BUY_E2_60, BUY_E2_70,");
                sb.Append(" BUY_E2_80, BUY_E2_90, BUY_E2_100, BUY_E2_110, BUY_E2_120,BUY_E2_130, BUY_E2_140, BUY_E2_150, ");
                sb.Append(" BUY_E2_160, BUY_E2_170, BUY_E2_180, BUY_E2_190, BUY_E2_200, BUY_E2_210, BUY_E2_220,BUY_E2_230, ");
                sb.Append(" BUY_E2_240, BUY_E2_250, BUY_E2_260, BUY_E2_270, BUY_E2_280,");
                sb.Append(sysFileds[0]).Append(") ");
                sb.Append(" VALUES(");
                sb.Append(bxId).Append(",");
                // Only str20, str30 and str40 are trimmed, so a null in any of them throws and
                // yields "-999". Every text value passes through Common.ClearSpecialChar with
                // ReplaceType.point and is wrapped in single quotes.
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str20.Trim(), ReplaceType.point)).Append("',");
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str30.Trim(), ReplaceType.point)).Append("',");
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str40.Trim(), ReplaceType.point)).Append("',");
                // BUY_E2_50 and BUY_E2_60 come from the session user and the server clock,
                // formatted "yyyy-MM-dd HH:mm" to the minute. Any str50 or str60 sent by the
                // caller is ignored.
                sb.Append(" '").Append(loginUser.UserId).Append("',");
                sb.Append(" '").Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm")).Append("',");
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str70, ReplaceType.point)).Append("',"); 
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str80, ReplaceType.point)).Append("',");
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str90, ReplaceType.point)).Append("',");
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str100, ReplaceType.point)).Append("',");
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str110, ReplaceType.point)).Append("',");
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str120, ReplaceType.point)).Append("',");
                // BUY_E2_130 is always inserted as '-1' whatever str130 holds. The update method
                // never writes this column, so it keeps this value.
                sb.Append(" '").Append("-1").Append("',");
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str140, ReplaceType.point)).Append("',");//财务不通知客户时是否填写客户确认函
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str150, ReplaceType.point)).Append("',");
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str160, ReplaceType.point)).Append("',");
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str170, ReplaceType.point)).Append("',");
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str180, ReplaceType.point)).Append("',");
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str190, ReplaceType.point)).Append("',");
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str200, ReplaceType.point)).Append("',");
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str210, ReplaceType.point)).Append("',");
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str220, ReplaceType.point)).Append("',");
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str230, ReplaceType.point)).Append("',");
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str240, ReplaceType.point)).Append("',");
                sb.Append(" '").Append(Common.ClearSpecialChar(msBaoXiao.str250, ReplaceType.point)).Append("',");
                // The last three columns are written unquoted through SqlNumber. An empty value
                // becomes SQL null, and text that is not a number throws before anything runs.
                sb.Append(SqlNumber(msBaoXiao.str260)).Append(",");
                sb.Append(SqlNumber(msBaoXiao.str270)).Append(",");
                sb.Append(SqlNumber(msBaoXiao.str280)).Append(",");
                sb.Append(sysFileds[1]).Append(")");
                lisCmd.Add(sb.ToString());
                sb.Clear();

                // rcRel.str10 is a comma-separated list of BUY_R1_10 values, and each one becomes
                // a BUY_R1 row that points at bxId. When rcRel is null, Split("") yields one empty
                // element, so one link row with an empty BUY_R1_10 is still inserted.
                MsRCRelation msRel = msBaoXiao.rcRel;
                string bxrIds = msRel != null ? msRel.str10 : "";
                string[] arrBxrId = bxrIds.Split(',');
                for (int i = 0; i < arrBxrId.Length; i++)
                {
                    sb.Append(" INSERT INTO BUY_R1(BUY_R1_10,BUY_R1_20) VALUES(");
                    sb.Append(" '").Append(Common.ClearSpecialChar(arrBxrId[i], ReplaceType.point)).Append("',");
                    sb.Append(" '").Append(bxId).Append("')");
                    lisCmd.Add(sb.ToString());
                    sb.Clear();
                }
                // The BUY_E2 insert and all link inserts go out in one call, and any positive
                // count is reported as success.
                int count = DataAccessor.ExecuteNonQuery(lisCmd);
                sb.Clear();
                sb = null;
                lisCmd = null;
                loginUser = null;
                sysFileds = null;
                if (count > 0)
                {
                    msresult.resultNum = "1";
                    msresult.resultMsg = "保存成功！";
                }
                else
                {
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msresult.resultNum = "-999";
                msresult.resultMsg = ex.Message;
            }
            return msresult;
        }

        /// <summary>
        /// 更新报销信息
        /// </summary>
        /// <param name="msBaoXiao">报销信息</param>
        /// <returns></returns>
        private MsResult updateBaoXiaoInfo(MsReimbursement msBaoXiao)
        {
            MsResult msresult = new MsResult();
            try
            {
                LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

                StringBuilder sb = new StringBuilder();
                List<string> lisCmd = new List<string>();
                // Columns 50, 60 and 130 are not in the SET list, so the creator, creation time
                // and the value set at insert are kept.
                sb.Append(" update BUY_E2 SET ");
                sb.Append(" BUY_E2_20='").Append(Common.ClearSpecialChar(msBaoXiao.str20, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_30='").Append(Common.ClearSpecialChar(msBaoXiao.str30, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_40='").Append(Common.ClearSpecialChar(msBaoXiao.str40, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_70='").Append(Common.ClearSpecialChar(msBaoXiao.str70, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_80='").Append(Common.ClearSpecialChar(msBaoXiao.str80, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_90='").Append(Common.ClearSpecialChar(msBaoXiao.str90, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_100='").Append(Common.ClearSpecialChar(msBaoXiao.str100, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_110='").Append(Common.ClearSpecialChar(msBaoXiao.str110, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_120='").Append(Common.ClearSpecialChar(msBaoXiao.str120, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_140='").Append(Common.ClearSpecialChar(msBaoXiao.str140, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_150='").Append(Common.ClearSpecialChar(msBaoXiao.str150, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_160='").Append(Common.ClearSpecialChar(msBaoXiao.str160, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_170='").Append(Common.ClearSpecialChar(msBaoXiao.str170, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_180='").Append(Common.ClearSpecialChar(msBaoXiao.str180, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_190='").Append(Common.ClearSpecialChar(msBaoXiao.str190, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_200='").Append(Common.ClearSpecialChar(msBaoXiao.str200, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_210='").Append(Common.ClearSpecialChar(msBaoXiao.str210, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_220='").Append(Common.ClearSpecialChar(msBaoXiao.str220, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_230='").Append(Common.ClearSpecialChar(msBaoXiao.str230, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_240='").Append(Common.ClearSpecialChar(msBaoXiao.str240, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_250='").Append(Common.ClearSpecialChar(msBaoXiao.str250, ReplaceType.point)).Append("',");
                sb.Append(" BUY_E2_260=").Append(SqlNumber(msBaoXiao.str260)).Append(",");
                sb.Append(" BUY_E2_270=").Append(SqlNumber(msBaoXiao.str270)).Append(",");
                sb.Append(" BUY_E2_280=").Append(SqlNumber(msBaoXiao.str280));
                // CheckIdList throws ArgumentException unless str10 is made only of digits and
                // commas, and the catch reports that as "-999". The checked id is used both in the
                // WHERE clause and in the link rows.
                string bxId = CheckIdList(msBaoXiao.str10);
                sb.Append(" where BUY_E2_10=").Append(bxId);
                lisCmd.Add(sb.ToString());
                sb.Clear();
                // The DELETE is not added to lisCmd on its own. It stays in the builder and
                // becomes the start of the first INSERT string, so existing links are removed and
                // replaced in one command. Split always returns at least one element, so the loop
                // always runs and the DELETE is always sent; skipping empty elements would lose
                // it.
                sb.Append(" DELETE FROM BUY_R1 WHERE BUY_R1_20=").Append(bxId);

                MsRCRelation msRel = msBaoXiao.rcRel;
                string bxrIds = msRel != null ? msRel.str10 : "";
                string[] arrBxrId = bxrIds.Split(',');
                for (int i = 0; i < arrBxrId.Length; i++)
                {
                    sb.Append(" INSERT INTO BUY_R1(BUY_R1_10,BUY_R1_20) VALUES(");
                    sb.Append(" '").Append(Common.ClearSpecialChar(arrBxrId[i], ReplaceType.point)).Append("',");
                    sb.Append(" '").Append(bxId).Append("')");
                    lisCmd.Add(sb.ToString());
                    sb.Clear();
                }
                int count = DataAccessor.ExecuteNonQuery(lisCmd);
                sb.Clear();
                sb = null;
                lisCmd = null;
                loginUser = null;
                if (count > 0)
                {
                    msresult.resultNum = "1";
                    msresult.resultMsg = "保存成功！";
                }
                else
                {
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msresult.resultNum = "-999";
                msresult.resultMsg = ex.Message;
            }
            return msresult;
        }

        /// <summary>
        /// 通过主键Id获取报销信息
        /// </summary>
        /// <param name="msquery">查询条件</param>
        /// <returns></returns>
        public MsReimbursement GetMsReimbursement(MsQuery msquery)
        {
            try
            {
                MsReimbursement msdata = null;

                StringBuilder sb = new StringBuilder();
                sb.Append(" select BUY_E2_10,BUY_E2_20 as contractId, BUY_C1_20 as contractName,BUY_C1_30 as contractCode,");
                sb.Append(" BUY_C1_40 as buyId,BUY_C1_50 as contractMoney,BUY_E2_30 as payScale,BUY_E2_40 payMoney,");
                sb.Append(" BUY_E2_50 as biaoXiaoUserId,U.USERNAME AS biaoXiaoUserName,BUY_E2_60 as biaoXiaoTime,");
                sb.Append(" BUY_E2_70 as payDate,S.BAS_A1_40 AS billState,BUY_E2_80 ,BUY_E2_90 ,BUY_E2_100, ");
                sb.Append(" BUY_E2_110,BUY_E2_120,BUY_E2_130,BUY_E2_140,BUY_E2_150,BUY_E2_160,BUY_E2_170,");
                sb.Append(" BUY_E2_180,BUY_E2_190,BUY_E2_200,BUY_E2_210,BUY_E2_220,BUY_E2_230,BUY_E2_240,");
                sb.Append(" BUY_E2_250,BUY_E2_260,BUY_E2_270,BUY_E2_280,B16.BAS_A1_40 AS isInformCus ");
                sb.Append(" FROM BUY_C1 HT");
                sb.Append(" INNER JOIN BUY_E2 P ON HT.BUY_C1_10=P.BUY_E2_20");
                sb.Append(" LEFT JOIN V_USER  U ON P.BUY_E2_50=U.USERID");
                sb.Append(" LEFT JOIN BAS_A1 S ON S.BAS_A1_30=P.BUY_E2_170");
                sb.Append(" LEFT JOIN BAS_A1 B16 ON B16.BAS_A1_30=P.BUY_E2_160");
                // Only $$baoxiaoId$$ is replaced here, so a condition using any other placeholder
                // reaches the database unchanged.
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    string queryText = msquery.queryText;
                    queryText = queryText.Replace("$$baoxiaoId$$", "P.BUY_E2_10");
                    sb.Append(" WHERE ").Append(queryText);
                }
                sb.Append(" order by BUY_E2_70");
                // The same queryText is reused against BUY_R1, with $$baoxiaoId$$ mapped to
                // BUY_R1_20. For example, "$$baoxiaoId$$=7" becomes "P.BUY_E2_10=7" above and
                // "BUY_R1_20=7" here, so the condition must use only that placeholder.
                string sqlBxrRel = "SELECT BUY_R1_10,BUY_R1_20 FROM BUY_R1";
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    string queryText = msquery.queryText;
                    queryText = queryText.Replace("$$baoxiaoId$$", "BUY_R1_20");
                    sqlBxrRel = sqlBxrRel + " where " + queryText;
                }
                sqlBxrRel += " order by buy_r1_10 asc";
                // All matching link rows are loaded once, before the main reader opens, and then
                // filtered in memory for each reimbursement row.
                DataTable dtBxrRel = DataAccessor.ExecuteDataSet(sqlBxrRel).Tables[0];
                using (IDataReader sdr = DataAccessor.ExecuteReader(sb.ToString()))
                {
                    MsRCRelation msbxrRel = null;
                    // If several rows match, each one replaces msdata and the last one in
                    // BUY_E2_70 order is returned. If none match, null is returned.
                    while (sdr.Read())
                    {
                        msdata = new MsReimbursement();
                        msdata.str10 = sdr["BUY_E2_10"].ToString();
                        msdata.str20 = sdr["contractId"].ToString();
                        msdata.str20Name = sdr["contractName"].ToString();
                        msdata.str20Code = sdr["contractCode"].ToString();
                        msdata.str20Money = sdr["contractMoney"].ToString();
                        msdata.str30 = sdr["payScale"].ToString();
                        msdata.str40 = sdr["payMoney"].ToString();
                        msdata.str50 = sdr["biaoXiaoUserId"].ToString();
                        msdata.str50Name = sdr["biaoXiaoUserName"].ToString();
                        msdata.str60 = sdr["biaoXiaoTime"].ToString();
                        msdata.str70 = sdr["payDate"].ToString();
                        msdata.str80 = sdr["BUY_E2_80"].ToString();
                        msdata.str90 = sdr["BUY_E2_90"].ToString();
                        msdata.str100 = sdr["BUY_E2_100"].ToString();
                        msdata.str110 = sdr["BUY_E2_110"].ToString();
                        msdata.str120 = sdr["BUY_E2_120"].ToString();
                        msdata.str130 = sdr["BUY_E2_130"].ToString();
                        msdata.str140 = sdr["BUY_E2_140"].ToString();
                        msdata.str150 = sdr["BUY_E2_150"].ToString();
                        msdata.str160 = sdr["BUY_E2_160"].ToString();
                        msdata.str160Name = sdr["isInformCus"].ToString();
                        msdata.str170 = sdr["BUY_E2_170"].ToString();
                        msdata.str170Name = sdr["billState"].ToString();
                        msdata.str180 = sdr["BUY_E2_180"].ToString();
                        msdata.str190 = sdr["BUY_E2_190"].ToString();
                        msdata.str200 = sdr["BUY_E2_200"].ToString();
                        msdata.str210 = sdr["BUY_E2_210"].ToString();
                        msdata.str220 = sdr["BUY_E2_220"].ToString();
                        msdata.str230 = sdr["BUY_E2_230"].ToString();
                        msdata.str240 = sdr["BUY_E2_240"].ToString();
                        msdata.str250 = sdr["BUY_E2_250"].ToString();
                        msdata.str260 = sdr["BUY_E2_260"].ToString();
                        msdata.str270 = sdr["BUY_E2_270"].ToString();
                        msdata.str280 = sdr["BUY_E2_280"].ToString();
                        msdata.baseMeno1 = sdr["buyId"].ToString();

                        // The links of this reimbursement are joined in BUY_R1_10 order into a
                        // comma list. For example, rows 3 and 5 give "3,5", the same format
                        // saveBaoXiaoInfo and updateBaoXiaoInfo split.
                        DataRow[] arrRows = dtBxrRel.Select(" BUY_R1_20=" + sdr["BUY_E2_10"].ToString());
                        string ids = string.Empty;
                        // The test is on the table's row count, not on arrRows. If links exist but
                        // none belong to this id, rcRel is still set, with an empty str10. It
                        // stays null only when the link table is empty.
                        if (arrRows != null && dtBxrRel.Rows.Count > 0)
                        {
                            foreach (DataRow row in arrRows)
                            {
                                ids += string.IsNullOrEmpty(ids) ? row["BUY_R1_10"].ToString() : "," + row["BUY_R1_10"].ToString();
                            }
                            msbxrRel = new MsRCRelation();
                            msbxrRel.str10 = ids;
                            // str20 of the relation repeats the contract's BUY_C1_40, the same
                            // value placed in baseMeno1.
                            msbxrRel.str20 = sdr["buyId"].ToString();
                            msdata.rcRel = msbxrRel;
                        }
                    }
                    sdr.Close();
                }
                return msdata;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 获取合同下付款条件的Id（转字符串形式）
        /// </summary>
        /// <param name="contractId">合同Id</param>
        /// <returns></returns>
        public string GetPayConditionIdbyContractId(string contractId)
        {
            // The result is the BUY_E1_10 values of the contract's payment conditions as a comma
            // list, for example "3,5", or "" when it has none. There is no try here, so a null
            // contractId or a failing query reaches the caller.
            string ids = "";
            string sql = "select BUY_E1_10 from BUY_E1 where BUY_E1_20=" + CheckIdList(contractId);
            using (IDataReader sdr = DataAccessor.ExecuteReader(sql))
            {
                while (sdr.Read())
                {
                    ids += ids == "" ? sdr["BUY_E1_10"].ToString() : "," + sdr["BUY_E1_10"].ToString();
                }
                sdr.Close();
            }
            return ids;
        }

        /// <summary>
        /// 获取付款条件与报销单关系数据列表 
        /// </summary>
        /// <param name="msquery">查询参数</param>
        /// <returns></returns>
        public DataTable GetFuKuanConditionRelation(MsQuery msquery)
        {
            try
            {
                string queryText = string.Empty ;
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    // Both placeholders are mapped to BUY_R1 columns. The fragment is appended
                    // straight after "from BUY_R1 ", so the caller must include "where" itself,
                    // for example "where $$baoXiaoId$$=7".
                    queryText = msquery.queryText.Replace("$$payconditionId$$", "BUY_R1_10").Replace("$$baoXiaoId$$", "BUY_R1_20");
                }
                string sql = "select BUY_R1_10,BUY_R1_20 from BUY_R1 ";
                if (!string.IsNullOrEmpty(queryText))
                {
                    sql += queryText;
                }
                return DataAccessor.ExecuteDataSet(sql).Tables[0];
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 付款Del
        /// <summary>
        /// 删除报销记录
        /// </summary>
        /// <param name="bxId">报销Id</param>
        /// <returns></returns>
        public MsResult DeleteBaoXiaoById(string bxId)
        {
            MsResult msResult = new MsResult();
            try
            {
                List<string> lisCmd = new List<string>();
                // bxId may be a comma list. For example, "4,9" deletes reimbursements 4 and 9 and
                // every BUY_R1 link whose BUY_R1_20 is 4 or 9, in one call. A null bxId throws
                // inside CheckIdList and yields "-999".
                string ids = CheckIdList(bxId);
                lisCmd.Add(" DELETE FROM BUY_E2 WHERE BUY_E2_10 IN (" + ids + ")");
                lisCmd.Add(" DELETE FROM BUY_R1 WHERE BUY_R1_20 IN (" + ids + ")");
                int count = DataAccessor.ExecuteNonQuery(lisCmd);
                if (count > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 自定义付款管理确认付款单
        /// </summary>
        /// <param name="bxId">报销Id</param>
        /// <returns></returns>
        public MsResult ConfirmBaoXiaoById(string bxId)
        {
            MsResult msResult = new MsResult();
            try
            {
                if (!string.IsNullOrEmpty(bxId))
                {
                    // BUY_E2_170 is the column that the list and detail queries look up in BAS_A1
                    // as billState, so confirmed rows show the text for '165002'. Ids that match
                    // no row give a count of 0 and "-1".
                    string sql = "UPDATE BUY_E2 SET BUY_E2_170='165002' WHERE BUY_E2_10 IN (" + CheckIdList(bxId) + ")";
                    int count = DataAccessor.ExecuteNonQuery(sql);
                    if (count>0)
                    {
                        msResult.resultNum = "1";
                        msResult.resultMsg = "确认成功！";
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "确认失败！";
                    }
                }
                else
                {
                    msResult.resultNum = "-990";
                    msResult.resultMsg = "缺少参数，确认失败！";
                }
                
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        #endregion

        #endregion

        /// <summary>
        /// 校验以逗号分隔的数字Id
        /// </summary>
        private static string CheckIdList(string ids)
        {
            // Each comma-separated part, once trimmed, must be non-empty and contain only '0' to
            // '9'. For example, " 4, 9" passes, while "4,,9", "-4" or "4a" throw
            // ArgumentException. A null input throws from Split.
            foreach (string id in ids.Split(','))
            {
                string s = id.Trim();
                if (s.Length == 0)
                {
                    throw new ArgumentException("Id 格式不正确！");
                }
                foreach (char c in s)
                {
                    // Only ASCII digits are accepted here; signs, points and other digit
                    // characters that char.IsDigit would accept are rejected.
                    if (c < '0' || c > '9')
                    {
                        throw new ArgumentException("Id 格式不正确！");
                    }
                }
            }
            // The original string is returned, spaces included, not the trimmed parts.
            return ids;
        }

        /// <summary>
        /// 数值字段：为空返回 null，否则校验为数字
        /// </summary>
        private static string SqlNumber(string value)
        {
            // Null and empty both become the unquoted SQL literal null.
            if (string.IsNullOrEmpty(value))
            {
                return "null";
            }
            decimal d;
            // NumberStyles.Float with the invariant culture accepts surrounding spaces, a sign, a
            // decimal point and an exponent, but not a thousands separator. So "1.5e2" passes and
            // "1,000" throws.
            if (!decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                throw new ArgumentException("数值格式不正确！");
            }
            // The caller's text is returned as given, not the parsed decimal, so "1.5e2" reaches
            // the SQL unchanged.
            return value;
        }
    }
}
