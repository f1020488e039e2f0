/*
 * Reads and writes stock-in records: header rows in lvc_b2 and detail rows in lvc_r2, linked by
 * lvc_r2_20 = lvc_b2_10, with items in lvc_a1 and code lookups in bas_a1, sys_a1, sys_a2, lvc_a2
 * and lvc_a5. Some methods only return SQL text for the caller to run. Others run queries through
 * DataAccessor and map rows into MsInput, MsInputRel and MsLvc objects or into a DataSet. Writes
 * queue their statements in one list and hand it to ExecuteNonQuery in one call. SaveInput picks
 * insert or update from whether a key is present. ConfirmInput, or type "1" on save, then sets the
 * approved status together with a date and a user. Failures become MsResult codes, or they are
 * caught and an empty or partly filled result is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Lvc.Message;
using Callemex.Message;
using Callemex.Utils;
using System.Data;
using Callemex.Interface;
using System.Xml.Linq;

namespace Callemex.Lvc
{
    /// <summary>
    /// Holds no fields. Each call reads the logged-in user, the clock and the database afresh, so
    /// calls do not depend on one another's order.
    /// </summary>
    public class LowValuesInASE : ILowValuesIn
    {
        /// <summary>
        /// whereStr is pasted straight after "WHERE 1=1 ", so a non-empty filter must begin with
        /// its own " and ...". The 1=1 keeps the SQL valid when the filter is empty. The text comes
        /// back enclosed in parentheses, a form that can stand as a subquery.
        /// </summary>
        public string GetLowValuesInListSQL(string whereStr)
        {
            // Every join is a left join, so a header still appears when its user, department,
            // supplier, warehouse or code lookup is missing. BAS_A1 is joined twice with different
            // BAS_A1_20 filters so that the same lookup table decodes lvc_b2_70 and lvc_b2_80
            // independently.
            string strSqlS = @"(SELECT distinct A.*,C.sys_a2_20 as InputDeptName,B.sys_a1_40 as InputName,D.BAS_A1_40 as str70Name,E.LVC_A2_20 as str90Name,F.lvc_a5_40 as str230Name,G.bas_a1_40 as str80Name
                    from (((((lvc_b2 A left join sys_a1 B on B.sys_a1_10=A.lvc_b2_20)
                    left join sys_a2 C on C.sys_a2_10=A.lvc_b2_30)
                    left join BAS_A1 D on (D.BAS_A1_30=A.lvc_b2_70 and D.BAS_A1_20='411'))
                    left join LVC_A2 E on E.LVC_A2_10=A.lvc_b2_90)
                    left join lvc_a5 F on F.lvc_a5_10=A.lvc_b2_230)
                    left join bas_a1 G on (G.BAS_A1_30=A.lvc_b2_80 and G.BAS_A1_20='407')
                    WHERE 1=1 " + whereStr + " order by LVC_B2_10 desc)";
            return strSqlS;
        }
        /// <summary>
        /// Unlike GetLowValuesInListSQL, this method adds the " where " keyword itself, so the
        /// caller passes a bare condition with no leading "and". An empty string leaves out the
        /// clause entirely.
        /// </summary>
        public string GetLowValuesInDetailListSQL(string whereStr)
        {
            // The inner joins to lvc_a1 and lvc_b2 drop detail rows whose item or header no longer
            // exists. The left joins keep rows with missing lookups. IIf(IsNull(...),0,...) turns
            // absent warning limits into 0. Several R columns appear twice, once through R.* and
            // again under second aliases.
            string strSqlS = @"(select c.sys_a1_40 as inputUserName,d.sys_a2_20 as inputDeptName,
                R.*,b.lvc_b2_60 as inputcode,J.LVC_A2_20 AS supplierName,
                b.lvc_b2_40 as inputDt,b.lvc_b2_50 as inputMemo,R.LVC_R2_30 as shuliang,R.LVC_R2_40 as danjia,R.LVC_R2_270 as jine,R.LVC_R2_130 as beizhu
                ,a.lvc_a1_10 as assetid,b.lvc_b2_10 as inputid,a.lvc_a1_20 as inputAssetCode,
                a.lvc_a1_30 as inputAssetName,a.LVC_A1_80 as sequenceNumber,a.LVC_A1_60 as STANDARD,
                IIf(IsNull(a.LVC_A1_90),0,a.LVC_A1_90) AS warningBegin,IIf(IsNull(a.LVC_A1_100),0,a.LVC_A1_100) AS warningEnd,
                I.BAS_A1_40 AS string8,E.LVC_A5_40 as address,F.BAS_A1_40 AS inputType,H.LVC_A4_40 AS wupingType
                 from ((((((((lvc_r2 R 
                inner join lvc_a1 a on a.lvc_a1_10=R.lvc_r2_10)
                inner join lvc_b2 b on R.lvc_r2_20=b.lvc_b2_10)
                left join sys_a1 C on C.sys_a1_10=b.lvc_b2_20)
                left join sys_a2 D on D.sys_a2_10=b.lvc_b2_30)
                LEFT JOIN LVC_A2 J ON b.LVC_B2_90 = J.LVC_A2_10)
                LEFT JOIN LVC_A5 E ON b.LVC_B2_230 = E.LVC_A5_10)
                LEFT JOIN BAS_A1 F ON (b.LVC_B2_70 = F.BAS_A1_30 AND F.BAS_A1_20='411'))
                LEFT JOIN LVC_A4 H ON a.lvc_a1_70 = H.LVC_A4_10)
                LEFT JOIN BAS_A1 I ON (a.lvc_a1_300 = I.BAS_A1_30 AND I.BAS_A1_20='015')";
            // Only the exact empty string suppresses the where clause.
            if (whereStr != string.Empty)
                strSqlS += " where " + whereStr;
            // Closes the parenthesis that opens the text.
            strSqlS += ")";
            return strSqlS;
        }

        /// <summary>
        /// Approves all listed headers with one UPDATE, but only if the listed headers have at
        /// least one detail row between them. The check counts details across the whole id list,
        /// not header by header. On success resultNum is "0". If no details are found, nothing is
        /// written and resultNum is "-1".
        /// </summary>
        public MsResult ConfirmInput(string strInputIds)
        {
            LoginUser account = Callemex.Utils.Common.MsLoginUser;
            string todayDate = DateTime.Now.ToString("yyyy-MM-dd");//得到当前系统时间 
            MsResult result = new MsResult();
            StringBuilder sbSql = new StringBuilder();
            List<string> cmds = new List<string>();
            // The id list goes through LowValuesInSQL.SafeIdList, and its result, not the raw
            // input, is what every statement below embeds.
            strInputIds = LowValuesInSQL.SafeIdList(strInputIds);
            // Falls back to "0" so the IN (...) list is never empty, because an empty list would
            // be invalid SQL.
            if (string.IsNullOrEmpty(strInputIds))
            {
                strInputIds = "0";
            }
            // GetMsInputDetailByInputId swallows its own exceptions. A failed detail query
            // therefore looks the same here as "no details" and takes the "-1" branch.
            List<Callemex.Lvc.Message.MsInputRel> listInputDetail = GetMsInputDetailByInputId(strInputIds);
            if (listInputDetail.Count > 0)
            {
                /***更新入库单状态 LVC_B2_80-407002==已审核 ***/
                sbSql.Append("update lvc_b2 set lvc_b2_80='407002',");
                // Writes the approval date as yyyy-MM-dd text into lvc_b2_130 and the current
                // user's id into lvc_b2_140. GetLowValuesIn later joins lvc_b2_140 to sys_a1 to
                // show this user's name as confimRen.
                sbSql.Append("lvc_b2_130='").Append(todayDate).Append("', lvc_b2_140='").Append(account.UserId).Append("'");
                sbSql.Append(" where lvc_b2_10 in (").Append(strInputIds);
                sbSql.Append(")");
                cmds.Add(sbSql.ToString());
                // Clears the builder. cmds keeps its own string from ToString, so reusing the
                // builder does not alter the queued statement.
                sbSql.Remove(0, sbSql.ToString().Length);
                try
                {
                    // The returned count decides the outcome: a positive value means success, and
                    // zero or less is reported as "-1".
                    int cmdRightNum = DataAccessor.ExecuteNonQuery(cmds);
                    if (cmdRightNum > 0)
                    {
                        result.resultNum = "0";
                        result.resultMsg = "保存成功";
                    }
                    else
                    {
                        result.resultNum = "-1";
                        result.resultMsg = "保存失败";
                    }
                }
                catch (System.Exception e)
                {
                    // Any exception maps to "-999" with a generic busy message, and the exception
                    // itself is discarded.
                    result.resultNum = "-999";
                    result.resultMsg = "操作失败:服务器忙,请稍后再试！";
                }
            }
            else
            {
                // Reached when no detail rows were read, so the status update is never queued.
                result.resultNum = "-1";
                result.resultMsg = "入库单明细为空，请填写入库单明细。";
            }
            return result;
        }

        /// <summary>
        /// 根据入库单主键获取入库单明细信息
        /// </summary>
        /// <param name="Id">入库单主键Id</param>
        /// <returns></returns>
        private List<MsInputRel> GetMsInputDetailByInputId(string Id)
        {
            List<MsInputRel> details = new List<MsInputRel>();//入库单明细
            MsInputRel inputRel;//入库单明细
            string inputId = string.Empty;
            try
            {
                // Repeats the caller's "0" fallback so the IN list stays non-empty for any caller.
                if (string.IsNullOrEmpty(Id))
                {
                    inputId = "0";
                }
                else
                {
                    inputId = Id;
                }
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" select r.*,b.lvc_b2_60 as inputcode,J.LVC_A2_20 AS supplierName");
                sbSql.Append(" ,a.lvc_a1_10 as assetid,b.lvc_b2_10 as inputid,a.lvc_a1_20 as inputAssetCode,a.lvc_a1_30 as inputAssetName");
                sbSql.Append("  from ((lvc_r2 r");
                sbSql.Append(" inner join lvc_a1 a on a.lvc_a1_10=r.lvc_r2_10) ");
                sbSql.Append(" inner join lvc_b2 b on r.lvc_r2_20=b.lvc_b2_10) ");
                // The supplier name here comes from the detail row's own LVC_R2_90. The
                // detail-list SQL above takes it from the header's LVC_B2_90 instead.
                sbSql.Append(" LEFT JOIN LVC_A2 J ON r.LVC_R2_90 = J.LVC_A2_10 ");
                sbSql.Append("  where lvc_r2_20 in ("+inputId+")");
                // The using block disposes the reader even when a read throws into the catch
                // below.
                using (IDataReader reader = DataAccessor.ExecuteReader(sbSql.ToString()))
                {
                    while (reader.Read())
                    {
                        inputRel = new Message.MsInputRel();
                        inputRel.str10 = reader["lvc_r2_10"].ToString();//资产编号,物品Id
                        inputRel.str20 = reader["lvc_r2_20"].ToString();//入库主表编号
                        inputRel.str30 = reader["lvc_r2_30"].ToString();//数量
                        inputRel.str40 = reader["lvc_r2_40"].ToString();//单价
                        inputRel.str70 = reader["lvc_r2_70"].ToString();//批号
                        inputRel.str80 = reader["lvc_r2_80"].ToString();//保质期
                        inputRel.str90 = reader["lvc_r2_90"].ToString();//供应商
                        inputRel.str100 = reader["lvc_r2_100"].ToString();//生产日期
                        inputRel.str90Name = reader["supplierName"].ToString();//供应商
                        inputRel.str130 = reader["lvc_r2_130"].ToString();//备注
                        inputRel.str320 = reader["lvc_r2_320"].ToString();//自定义项1
                        inputRel.str330 = reader["lvc_r2_330"].ToString();//自定义项2
                        inputRel.str340 = reader["lvc_r2_340"].ToString();//自定义项3
                        inputRel.baseMeno1 = reader["inputAssetCode"].ToString();//资产编码
                        inputRel.baseMeno2 = reader["inputAssetName"].ToString();//资产名称
                        details.Add(inputRel);
                    }
                }
            }
            catch (System.Exception e)
            {
            }
            return details;
        }

        /// <summary>
        /// Returns the codes of listed headers whose lvc_b2_80 is already '407002', formatted as
        /// bracketed codes joined by 、. If none match, it returns an empty string. For example,
        /// approved codes A01 and A02 give "【A01】、【A02】".
        /// </summary>
        public string ValidateInputStatus(string strInputIds)
        {
            string strSqlS = "SELECT LVC_B2_10 as InputId,LVC_B2_60 as InputCode,LVC_B2_80 as InputStatus "+
                " from LVC_B2 " +
                " where LVC_B2_10 IN (" + LowValuesInSQL.SafeIdList(strInputIds) + ")";
            StringBuilder strSb = new StringBuilder();
            string inputCode = string.Empty;
            DataTable dt = DataAccessor.ExecuteDataSet(strSqlS).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The status is compared as text, so it must match '407002' exactly.
                    if (dt.Rows[i]["InputStatus"].ToString().Equals("407002"))
                    {
                        strSb.Append("【").Append(dt.Rows[i]["InputCode"].ToString()).Append("】、");
                    }
                }
                if (!string.IsNullOrEmpty(strSb.ToString()))
                {
                    // Every code is appended with a trailing 、. Cutting at the last 、 removes only
                    // the final separator: "【A01】、【A02】、" becomes "【A01】、【A02】".
                    inputCode = strSb.ToString().Substring(0, strSb.ToString().LastIndexOf('、'));
                }
            }
            return inputCode;
        }

        /// <summary>
        /// Lists the codes of headers whose lvcr220 value reads "0", in the same bracket format as
        /// ValidateInputStatus. The left join keeps headers that have no detail rows, and IIf turns
        /// their null lvc_r2_20 into ''. The group by collapses the many detail rows of one header
        /// into a single row.
        /// </summary>
        public string ValidateInputDetailIsNo(string strInputIds)
        {
            string strSqlS = "select lvc_b2_10 ,lvc_b2_60,IIf(IsNull(lvc_r2_20),'',lvc_r2_20) as lvcr220 " +
                " from LVC_B2 A left join lvc_r2 B on A.lvc_b2_10=B.lvc_r2_20 " +
                "where LVC_B2_10 IN (" + LowValuesInSQL.SafeIdList(strInputIds) + ") group by lvc_b2_10 ,lvc_b2_60,lvc_r2_20";
            StringBuilder strSb = new StringBuilder();
            string inputCode = string.Empty;
            DataTable dt = DataAccessor.ExecuteDataSet(strSqlS).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++) {
                    if (dt.Rows[i]["lvcr220"].ToString().Equals("0")) {
                        strSb.Append("【").Append(dt.Rows[i]["lvc_b2_60"].ToString()).Append("】、");
                    }
                }
                if (!string.IsNullOrEmpty(strSb.ToString()))
                {
                    // Drops the trailing separator in the same way as ValidateInputStatus.
                    inputCode = strSb.ToString().Substring(0, strSb.ToString().LastIndexOf('、'));
                }
            }
            return inputCode;
        }

        /// <summary>
        /// Returns one row per detail line, joined with its header's columns. A header with no
        /// details still gives one row, with null detail columns. On any exception the empty
        /// DataSet created above is returned.
        /// </summary>
        public DataSet GetInput(string ids)
        {
            DataSet set = new DataSet();
            try
            {
                string sql = string.Format(@"SELECT * FROM LVC_B2 A LEFT JOIN LVC_R2 B ON A.LVC_B2_10=B.LVC_R2_20
                    WHERE A.LVC_B2_10 IN ({0})", ids);
                set = DataAccessor.ExecuteDataSet(sql);
            }
            catch
            { }
            return set;
        }

        /// <summary>
        /// Deletes details and then headers for the listed ids as one command list. Because the
        /// detail statement is queued first, no lvc_r2 row is left pointing at a header that was
        /// removed earlier in the same run. An empty sanitized list becomes "0", as in
        /// ConfirmInput.
        /// </summary>
        public MsResult DeleteInput(string strInputIds)
        {
            MsResult result = new MsResult();
            StringBuilder sbSql = new StringBuilder();
            List<string> cmds = new List<string>();
            strInputIds = LowValuesInSQL.SafeIdList(strInputIds);
            if (string.IsNullOrEmpty(strInputIds))
            {
                strInputIds = "0";
            }
            /***删除入库单明细 ***/
            sbSql.Append(" delete from lvc_r2 where lvc_r2_20 in (" + strInputIds + ")");
            cmds.Add(sbSql.ToString());
            sbSql.Remove(0, sbSql.ToString().Length);
            /*** 删除入库单  ***/
            sbSql.Append(" delete from lvc_b2 where lvc_b2_10 in (" + strInputIds + ")");
            cmds.Add(sbSql.ToString());
            sbSql.Remove(0, sbSql.ToString().Length);
            try
            {
                // As in ConfirmInput, a positive count means success. With two statements queued,
                // the result reflects whatever total ExecuteNonQuery reports for the whole list.
                int cmdRightNum = DataAccessor.ExecuteNonQuery(cmds);
                if (cmdRightNum > 0)
                {
                    result.resultNum = "0";
                    result.resultMsg = "删除成功";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "删除失败";
                }
            }
            catch (System.Exception e)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:服务器忙,请稍后再试！";
            }
            return result;
        }

        /// <summary>
        /// A null argument is refused with "-999". An empty str10 means no header key exists yet,
        /// so the record is inserted; otherwise str10 is treated as the key to update. type is
        /// passed through, and "1" also approves the record within the same batch.
        /// </summary>
        public MsResult SaveInput(MsInput msInput,string type)
        {
            MsResult result = new MsResult();
            if (msInput == null)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            if (string.IsNullOrEmpty(msInput.str10))
            {
                result = AddInput(msInput,type);
            }
            else
            {
                result = UpdateInput(msInput, type);
            }
            return result;
        }

        /// <summary>
        /// 添加入库方法
        /// </summary>
        /// <param name="msInput"></param>
        /// <returns></returns>
        private MsResult AddInput(MsInput msInput,string type)
        {
            LoginUser account = Callemex.Utils.Common.MsLoginUser;
            MsResult result = new MsResult();
            StringBuilder sbSql = new StringBuilder();
            List<string> cmds = new List<string>();
            string todayDate = DateTime.Now.ToString("yyyy-MM-dd");//得到当前系统时间 
            // The returned array is used as a pair. Element 0 is appended to the column list and
            // element 1 to the values list, so both must describe the same system columns in the
            // same order.
            string[] sysFieldValues = SessionExt.GetSysFieldSQL("LVC_B2");
            CommonCodeInterface commonCode = new CommonCodeInterface();
            // Generates the display code that is stored in LVC_B2_60, which the list, validation
            // and print queries show as the input code.
            XElement codeXml = commonCode.CreateCode("052108");
            string code = commonCode.ParseCode(codeXml); 
            sbSql.Append(" INSERT INTO LVC_B2 (LVC_B2_10,LVC_B2_20,LVC_B2_30,LVC_B2_40,LVC_B2_50,");
            sbSql.Append("LVC_B2_60,LVC_B2_70,LVC_B2_80,LVC_B2_90,LVC_B2_100,");
            sbSql.Append("LVC_B2_110,LVC_B2_120,LVC_B2_130,LVC_B2_140,LVC_B2_150,");
            sbSql.Append("LVC_B2_160,LVC_B2_170,LVC_B2_180,LVC_B2_190,LVC_B2_200,");
            sbSql.Append("LVC_B2_210,LVC_B2_220,LVC_B2_230,LVC_B2_240,LVC_B2_250,");
            sbSql.Append("LVC_B2_260,LVC_B2_270,LVC_B2_280,LVC_B2_290,LVC_B2_300,");
            sbSql.Append("LVC_B2_310,LVC_B2_320,LVC_B2_330,LVC_B2_340,LVC_B2_350,");
            sbSql.Append("LVC_B2_360,LVC_B2_370,");
            sbSql.Append(sysFieldValues[0]).Append(" )");

            sbSql.Append(" VALUES (  ");
            // The returned value is used as the new header's key and also as the lvc_r2_20 of
            // every detail row and the target of the approval update. It is read before any
            // statement in the batch runs.
            int maxId = DataUtils.GetMaxId("LVC_B2", "LVC_B2_10");
            // The values must follow the column list position for position. That list has 37
            // numbered columns, LVC_B2_10 to LVC_B2_370 in steps of 10, followed by the system
            // columns. Adding a column means adding its value at the same position.
            sbSql.Append(maxId.ToString()).Append(",");
            // str20 and str30 are appended without quotes because lvc_b2_20 and lvc_b2_30 are
            // joined elsewhere to the keys sys_a1_10 and sys_a2_10. They must therefore be
            // non-empty numeric text, or the statement is malformed.
            sbSql.Append(msInput.str20).Append(",");
            sbSql.Append(msInput.str30).Append(",'");
            sbSql.Append(EscapeSql(msInput.str40)).Append("','");
            sbSql.Append(EscapeSql(msInput.str50)).Append("','");
            sbSql.Append(code).Append("','");//入库单编号
            sbSql.Append(msInput.str70).Append("',");
            sbSql.Append("'407001'").Append(",");//状态:新建
            // Unquoted numeric positions default to "0" when empty, so a blank str90 becomes 0
            // rather than leaving a gap between commas.
            sbSql.Append(!string.IsNullOrEmpty(msInput.str90) ? msInput.str90 : "0").Append(",");
            sbSql.Append(!string.IsNullOrEmpty(msInput.str100) ? msInput.str100 : "0").Append(",'");
            sbSql.Append(EscapeSql(msInput.str110)).Append("',");
            sbSql.Append(!string.IsNullOrEmpty(msInput.str120) ? msInput.str120 : "0").Append(",'");
            sbSql.Append(EscapeSql(msInput.str130)).Append("',");
            sbSql.Append(!string.IsNullOrEmpty(msInput.str140) ? msInput.str140 : "0").Append(",'");
            sbSql.Append(EscapeSql(msInput.str150)).Append("','");
            sbSql.Append(EscapeSql(msInput.str160)).Append("','");
            sbSql.Append(EscapeSql(msInput.str170)).Append("','");
            sbSql.Append(EscapeSql(msInput.str180)).Append("','");
            sbSql.Append(EscapeSql(msInput.str190)).Append("','");
            sbSql.Append(EscapeSql(msInput.str200)).Append("','");
            sbSql.Append(EscapeSql(msInput.str210)).Append("','");
            sbSql.Append(EscapeSql(msInput.str220)).Append("','");
            // These fields also default to "0", but they are written inside quotes, so they are
            // stored as the text '0'.
            sbSql.Append(EscapeSql(!string.IsNullOrEmpty(msInput.str230) ? msInput.str230 : "0")).Append("','");
            sbSql.Append(EscapeSql(!string.IsNullOrEmpty(msInput.str240) ? msInput.str240 : "0")).Append("','");
            sbSql.Append(EscapeSql(!string.IsNullOrEmpty(msInput.str250) ? msInput.str250 : "0")).Append("','");
            sbSql.Append(EscapeSql(!string.IsNullOrEmpty(msInput.str260) ? msInput.str260 : "0")).Append("','");
            sbSql.Append(EscapeSql(!string.IsNullOrEmpty(msInput.str270) ? msInput.str270 : "0")).Append("','");
            sbSql.Append(EscapeSql(msInput.str280)).Append("','");
            sbSql.Append(EscapeSql(msInput.str290)).Append("','");
            sbSql.Append(EscapeSql(msInput.str300)).Append("','");
            sbSql.Append(EscapeSql(msInput.str310)).Append("','");
            sbSql.Append(EscapeSql(msInput.str320)).Append("','");
            sbSql.Append(EscapeSql(msInput.str330)).Append("','");
            sbSql.Append(EscapeSql(msInput.str340)).Append("','");
            sbSql.Append(EscapeSql(msInput.str350)).Append("','");
            sbSql.Append(EscapeSql(msInput.str360)).Append("','");
            sbSql.Append(EscapeSql(msInput.str370)).Append("',");
            // Closes the VALUES list with the system values that match sysFieldValues[0].
            sbSql.Append(sysFieldValues[1]).Append(")");
            cmds.Add(sbSql.ToString());
            sbSql.Remove(0, sbSql.ToString().Length);
            string assetId = string.Empty;//物品主键Id
            string quantity = string.Empty;//数量
            string bookingKey = string.Empty;//入库单主键
            string price = string.Empty;
            string amount = string.Empty;
            string meno = string.Empty;//备注
            // A null detail list saves the header alone.
            if (msInput.msInputRelList != null)
            {
                string[] sysFieldRel = SessionExt.GetSysFieldSQL("LVC_R2");
                // The detail base key is read once. Each inserted line gets maxRelId + i, where i
                // is the list index, so skipped lines leave gaps. For example, with maxRelId 50
                // and three lines where the second has no quantity, the keys are 50 and 52.
                int maxRelId = DataUtils.GetMaxId("LVC_R2", "LVC_R2_05");//取得入库明细信息主键Id
                for (int i = 0; i <= msInput.msInputRelList.Count - 1; i++)
                {                    
                    // Lines with an empty quantity (str30) are skipped entirely.
                    if (!string.IsNullOrEmpty(msInput.msInputRelList[i].str30)) {
                        // Whatever its local name says, this value fills LVC_R2_10, which the
                        // queries join to lvc_a1_10, the item key. The header key goes into
                        // LVC_R2_20 below.
                        bookingKey = msInput.msInputRelList[i].str10;
                        quantity = msInput.msInputRelList[i].str30;
                        price = msInput.msInputRelList[i].str40;
                        meno = msInput.msInputRelList[i].str130;
                        amount = msInput.msInputRelList[i].str270;
                        sbSql.Append("insert into LVC_R2 (");
                        sbSql.Append("LVC_R2_05,LVC_R2_10,LVC_R2_20,LVC_R2_30,LVC_R2_40,");
                        sbSql.Append("LVC_R2_130,LVC_R2_270,");
                        sbSql.Append(sysFieldRel[0]);
                        sbSql.Append(")");
                        sbSql.Append("values ( ");
                        sbSql.Append(maxRelId + i).Append(",");
                        sbSql.Append(bookingKey).Append(",'");
                        // Links the detail to the header being inserted in this batch.
                        sbSql.Append(maxId.ToString()).Append("','");
                        sbSql.Append(EscapeSql(quantity)).Append("','");
                        sbSql.Append(EscapeSql(price)).Append("','");
                        sbSql.Append(EscapeSql(meno)).Append("',");
                        // The amount is written unquoted into LVC_R2_270, so it must be numeric
                        // text.
                        sbSql.Append(amount).Append(",");
                        sbSql.Append(sysFieldRel[1]).Append(")");
                        cmds.Add(sbSql.ToString());
                        sbSql.Remove(0, sbSql.ToString().Length);
                    }
                }
            }

            // Queued after the header insert, so the row it updates already exists when the batch
            // reaches it.
            if (type == "1") {
                /***更新入库单状态 LVC_B2_80-407002==已审核 ***/
                sbSql.Append("update lvc_b2 set lvc_b2_80='407002',");
                sbSql.Append("lvc_b2_130='").Append(todayDate).Append("', lvc_b2_140='").Append(account.UserId).Append("'");
                sbSql.Append(" where lvc_b2_10 in (").Append(maxId.ToString());
                sbSql.Append(")");
                cmds.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
            }
            try
            {
                int cmdRightNum = DataAccessor.ExecuteNonQuery(cmds);
                if (cmdRightNum > 0)
                {
                    // The new header key is returned as the success value.
                    result.resultNum = maxId.ToString();
                    result.resultMsg = "保存成功!";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败!";
                }
            }
            catch (System.Exception e)
            {
                // Unlike ConfirmInput and DeleteInput, an exception here is reported as "-1", not
                // "-999".
                result.resultNum = "-1";
                result.resultMsg = "操作失败:服务器忙,请稍后再试!";
            }
            return result;
        }

        /// <summary>
        /// 修改入库方法
        /// </summary>
        /// <param name="msInput"></param>
        /// <returns></returns>
        private MsResult UpdateInput(MsInput msInput,string type)
        {
            LoginUser account = Callemex.Utils.Common.MsLoginUser;
            string todayDate = DateTime.Now.ToString("yyyy-MM-dd");//得到当前系统时间 
            MsResult result = new MsResult();
            StringBuilder sbSql = new StringBuilder();
            List<string> cmds = new List<string>();

            sbSql.Append(" update lvc_b2 set ");
            sbSql.Append(" LVC_B2_20=").Append(msInput.str20).Append(",");
            sbSql.Append(" LVC_B2_30=").Append(msInput.str30).Append(",");
            sbSql.Append(" LVC_B2_40='").Append(EscapeSql(msInput.str40)).Append("',");
            sbSql.Append(" LVC_B2_50='").Append(EscapeSql(msInput.str50)).Append("',");
            sbSql.Append(" LVC_B2_70='").Append(EscapeSql(msInput.str70)).Append("',");
            sbSql.Append(" LVC_B2_90=").Append(!string.IsNullOrEmpty(msInput.str90) ? msInput.str90 : "0").Append(",");
            sbSql.Append(" LVC_B2_100=").Append(!string.IsNullOrEmpty(msInput.str100) ? msInput.str100 : "0").Append(",");
            sbSql.Append(" LVC_B2_110='").Append(EscapeSql(msInput.str110)).Append("',");
            sbSql.Append(" LVC_B2_120=").Append(!string.IsNullOrEmpty(msInput.str120) ? msInput.str120 : "0").Append(",");
            // LVC_B2_130 and LVC_B2_140 are the same columns the approval update fills with the
            // date and user. Here they are overwritten with whatever the caller sends back.
            sbSql.Append(" LVC_B2_130='").Append(EscapeSql(msInput.str130)).Append("',");
            sbSql.Append(" LVC_B2_140=").Append(!string.IsNullOrEmpty(msInput.str140) ? msInput.str140 : "0").Append(",");
            sbSql.Append(" LVC_B2_150='").Append(EscapeSql(msInput.str150)).Append("',");
            sbSql.Append(" LVC_B2_160='").Append(EscapeSql(msInput.str160)).Append("',");
            sbSql.Append(" LVC_B2_170='").Append(EscapeSql(msInput.str170)).Append("',");
            sbSql.Append(" LVC_B2_180='").Append(EscapeSql(msInput.str180)).Append("',");
            sbSql.Append(" LVC_B2_190='").Append(EscapeSql(msInput.str190)).Append("',");
            sbSql.Append(" LVC_B2_200='").Append(EscapeSql(msInput.str200)).Append("',");
            sbSql.Append(" LVC_B2_210='").Append(EscapeSql(msInput.str210)).Append("',");
            sbSql.Append(" LVC_B2_220='").Append(EscapeSql(msInput.str220)).Append("',");
            sbSql.Append(" LVC_B2_230='").Append(EscapeSql(!string.IsNullOrEmpty(msInput.str230)? msInput.str230 : "0")).Append("',");
            sbSql.Append(" LVC_B2_240='").Append(EscapeSql(!string.IsNullOrEmpty(msInput.str240) ? msInput.str240 : "0")).Append("',");
            sbSql.Append(" LVC_B2_250='").Append(EscapeSql(!string.IsNullOrEmpty(msInput.str250) ? msInput.str250 : "0")).Append("',");
            sbSql.Append(" LVC_B2_260='").Append(EscapeSql(!string.IsNullOrEmpty(msInput.str260) ? msInput.str260 : "0")).Append("',");
            sbSql.Append(" LVC_B2_270='").Append(EscapeSql(!string.IsNullOrEmpty(msInput.str270) ? msInput.str270 : "0")).Append("',");
            sbSql.Append(" LVC_B2_280='").Append(EscapeSql(msInput.str280)).Append("',");
            sbSql.Append(" LVC_B2_290='").Append(EscapeSql(msInput.str290)).Append("',");
            sbSql.Append(" LVC_B2_300='").Append(EscapeSql(msInput.str300)).Append("',");
            sbSql.Append(" LVC_B2_310='").Append(EscapeSql(msInput.str310)).Append("',");
            sbSql.Append(" LVC_B2_320='").Append(EscapeSql(msInput.str320)).Append("',");
            sbSql.Append(" LVC_B2_330='").Append(EscapeSql(msInput.str330)).Append("',");
            sbSql.Append(" LVC_B2_340='").Append(EscapeSql(msInput.str340)).Append("',");
            sbSql.Append(" LVC_B2_350='").Append(EscapeSql(msInput.str350)).Append("',");
            sbSql.Append(" LVC_B2_360='").Append(EscapeSql(msInput.str360)).Append("',");
            sbSql.Append(" LVC_B2_370='").Append(EscapeSql(msInput.str370)).Append("'");
            // The key for the WHERE clause is taken from SafeIdList(str10), as in the delete and
            // approval statements below.
            sbSql.Append(" where lvc_b2_10=").Append(LowValuesInSQL.SafeIdList(msInput.str10));
            cmds.Add(sbSql.ToString());
            sbSql.Remove(0, sbSql.ToString().Length);
            /*****删除入库单明细表*/
            sbSql.Append(" delete from LVC_R2 where lvc_r2_20=" + LowValuesInSQL.SafeIdList(msInput.str10));
            cmds.Add(sbSql.ToString());
            sbSql.Clear();
            string assetId = string.Empty;//物品主键Id
            string quantity = string.Empty;//数量
            string bookingKey = string.Empty;//入库单主键
            string price = string.Empty;
            string amount = string.Empty;
            string meno = string.Empty;//备注
            if (msInput.msInputRelList != null)
            {
                string[] sysFieldRel = SessionExt.GetSysFieldSQL("LVC_R2");
                // Read while the delete is still only queued, so the base key reflects the rows
                // that exist before this batch, including those about to be deleted. Keys then
                // follow the maxRelId + i rule used in AddInput.
                int maxRelId=DataUtils.GetMaxId("LVC_R2", "LVC_R2_05");//取得入库明细信息主键Id
                for (int i = 0; i <= msInput.msInputRelList.Count - 1; i++)
                {
                    if (!string.IsNullOrEmpty(msInput.msInputRelList[i].str30))
                    {
                        bookingKey = msInput.msInputRelList[i].str10;
                        quantity = msInput.msInputRelList[i].str30;
                        price = msInput.msInputRelList[i].str40;
                        meno = msInput.msInputRelList[i].str130;
                        amount = msInput.msInputRelList[i].str270;
                        sbSql.Append("insert into LVC_R2 (");
                        sbSql.Append("LVC_R2_05,LVC_R2_10,LVC_R2_20,LVC_R2_30,LVC_R2_40,");
                        sbSql.Append("LVC_R2_130,LVC_R2_270,");
                        sbSql.Append(sysFieldRel[0]);
                        sbSql.Append(")");
                        sbSql.Append("values ( ");
                        sbSql.Append(maxRelId + i).Append(",");
                        sbSql.Append(bookingKey).Append(",'");
                        sbSql.Append(EscapeSql(msInput.str10)).Append("','");
                        sbSql.Append(EscapeSql(quantity)).Append("','");
                        sbSql.Append(EscapeSql(price)).Append("','");
                        sbSql.Append(EscapeSql(meno)).Append("',");
                        sbSql.Append(amount).Append(",");
                        sbSql.Append(sysFieldRel[1]).Append(")");
                        cmds.Add(sbSql.ToString());
                        sbSql.Remove(0, sbSql.ToString().Length);
                    }
                }
            }
            // Queued last, so the approval applies to the header after its fields and details have
            // been rewritten.
            if (type == "1")
            {
                /***更新入库单状态 LVC_B2_80-407002==已审核 ***/
                sbSql.Append("update lvc_b2 set lvc_b2_80='407002',");
                sbSql.Append("lvc_b2_130='").Append(todayDate).Append("', lvc_b2_140='").Append(account.UserId).Append("'");
                sbSql.Append(" where lvc_b2_10 in (").Append(LowValuesInSQL.SafeIdList(msInput.str10));
                sbSql.Append(")");
                cmds.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
            }

            try
            {              
                // Drops exact duplicate statement strings before the batch runs.
                List<string> newCmds = cmds.Distinct().ToList();
                int cmdRightNum = DataAccessor.ExecuteNonQuery(newCmds);
                if (cmdRightNum > 0)
                {
                    // The existing key is echoed back as the success value.
                    result.resultNum = msInput.str10.ToString();
                    result.resultMsg = "保存成功!";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败!";
                }
            }
            catch (System.Exception e)
            {
                result.resultNum = "-1";
                result.resultMsg = "操作失败:服务器忙,请稍后再试!";
            }
            return result;
        }

        /// <summary>
        /// 根据入库主键Id查询入库单信息
        /// </summary>
        /// <param name="mid">入库ID</param>
        /// <returns>入库单信息</returns>
        public Callemex.Lvc.Message.MsInput GetLowValuesIn(string mid,ref List<Callemex.Lvc.Message.MsLvc> list)
        {
            Callemex.Lvc.Message.MsInput msInput = null;
            try
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("select L.*,A.sys_a2_20 as InputDeptName,B.sys_a1_40 as InputName,C.sys_a1_40 as confimRen,D.LVC_A2_20 as str90Name,E.LVC_A5_40 as inputAddress ");
                sbSql.Append(" from ((((lvc_b2 L left join sys_a1 B on B.sys_a1_10=L.lvc_b2_20)");
                sbSql.Append(" left join sys_a2 A on A.sys_a2_10=L.lvc_b2_30) ");
                sbSql.Append(" left join sys_a1 C on C.sys_a1_10=L.lvc_b2_140) ");
                sbSql.Append(" left join lvc_a2 D on D.lvc_a2_10=L.lvc_b2_90) ");
                sbSql.Append(" left join lvc_a5 E on E.lvc_a5_10=L.lvc_b2_230 ");
                // The header is joined twice to sys_a1: B gives the inputting user from lvc_b2_20,
                // and C gives the approving user from lvc_b2_140.
                sbSql.Append("  where L.lvc_b2_10="+LowValuesInSQL.SafeIdList(mid));
                using (IDataReader reader = DataAccessor.ExecuteReader(sbSql.ToString()))
                {
                    msInput = new Callemex.Lvc.Message.MsInput();
                    while (reader.Read())
                    {
                        msInput.str10 = reader["lvc_b2_10"].ToString();
                        msInput.str20 = reader["lvc_b2_20"].ToString();
                        msInput.str20Name = reader["InputName"].ToString();
                        msInput.str30 = reader["lvc_b2_30"].ToString();
                        msInput.str30Name = reader["InputDeptName"].ToString();
                        msInput.str40 = reader["lvc_b2_40"].ToString();
                        msInput.str50 = reader["lvc_b2_50"].ToString();
                        msInput.str60 = reader["lvc_b2_60"].ToString();
                        msInput.str70 = reader["lvc_b2_70"].ToString();
                        msInput.str80 = reader["lvc_b2_80"].ToString();
                        msInput.str110 = reader["lvc_b2_110"].ToString();
                        msInput.str130 = reader["lvc_b2_130"].ToString();
                        msInput.str140 = reader["lvc_b2_140"].ToString();
                        msInput.baseMeno1 = reader["confimRen"].ToString();
                        msInput.str90 = reader["lvc_b2_90"].ToString();//供应商
                        msInput.str90Name = reader["str90Name"].ToString();//供应商
                        msInput.str230 = reader["lvc_b2_230"].ToString();//仓库
                        msInput.inputAddress = reader["inputAddress"].ToString();//仓库
                    }
                }

                // Uses the key read back from the header row rather than mid. Only items whose
                // LVC_A1_130 is '0' are returned. BAS_A1 is joined twice with different BAS_A1_20
                // filters to decode the unit and the disabled flag.
                string strSqlS = string.Format(@"SELECT R.LVC_R2_30,R.LVC_R2_40,R.LVC_R2_130,R.LVC_R2_270,A.*,B.LVC_A4_40 AS LVC_A1_70Name,C.BAS_A1_40 AS LVC_A1_300Name,
                D.BAS_A1_40 AS LVC_A1_110Name
                FROM (((LVC_R2 R left join LVC_A1 A on R.LVC_R2_10=A.LVC_A1_10) LEFT JOIN LVC_A4 B ON A.LVC_A1_70=B.LVC_A4_10) LEFT JOIN BAS_A1 C ON (A.LVC_A1_300=C.BAS_A1_30 AND C.BAS_A1_20='015'))
                LEFT JOIN BAS_A1 D ON (A.LVC_A1_110=D.BAS_A1_30 AND D.BAS_A1_20='051') WHERE LVC_A1_130 = '0' AND R.LVC_R2_20={0} ", msInput.str10);
                DataSet ds = DataAccessor.ExecuteDataSet(strSqlS);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        MsLvc msAsset = new MsLvc();
                        msAsset.assetId = ds.Tables[0].Rows[i]["LVC_A1_10"].ToString();
                        msAsset.assetCode = ds.Tables[0].Rows[i]["LVC_A1_20"].ToString();
                        msAsset.assetName = ds.Tables[0].Rows[i]["LVC_A1_30"].ToString();
                        msAsset.brand = ds.Tables[0].Rows[i]["LVC_A1_50"].ToString();
                        msAsset.standard = ds.Tables[0].Rows[i]["LVC_A1_60"].ToString();
                        msAsset.category = ds.Tables[0].Rows[i]["LVC_A1_70"].ToString();
                        msAsset.categoryName = ds.Tables[0].Rows[i]["LVC_A1_70Name"].ToString();
                        msAsset.sequenceNumber = ds.Tables[0].Rows[i]["LVC_A1_80"].ToString();
                        // Empty warning limits become "0", matching the IIf(IsNull(...),0,...)
                        // treatment in the detail-list SQL.
                        msAsset.warningBegin = ds.Tables[0].Rows[i]["LVC_A1_90"].ToString() == string.Empty ? "0" : ds.Tables[0].Rows[i]["LVC_A1_90"].ToString();
                        msAsset.warningEnd = ds.Tables[0].Rows[i]["LVC_A1_100"].ToString() == string.Empty ? "0" : ds.Tables[0].Rows[i]["LVC_A1_100"].ToString();
                        msAsset.disabled = ds.Tables[0].Rows[i]["LVC_A1_110Name"].ToString();
                        msAsset.status = ds.Tables[0].Rows[i]["LVC_A1_120"].ToString();
                        msAsset.effect = ds.Tables[0].Rows[i]["LVC_A1_130"].ToString();
                        msAsset.string8 = ds.Tables[0].Rows[i]["LVC_A1_300Name"].ToString();
                        // string11 to string14 carry the quantity, unit price, amount and remark
                        // from the detail row.
                        msAsset.string11 = ds.Tables[0].Rows[i]["LVC_R2_30"].ToString();
                        msAsset.string12 = ds.Tables[0].Rows[i]["LVC_R2_40"].ToString();
                        msAsset.string13 = ds.Tables[0].Rows[i]["LVC_R2_270"].ToString();
                        msAsset.string14 = ds.Tables[0].Rows[i]["LVC_R2_130"].ToString();
                        LvcAstBLL logic = new LvcAstBLL();
                        // Stock is looked up only when the header has a warehouse in str230. If
                        // so, string15 holds the instock value, or "0" when no row or an empty
                        // value comes back. Without a warehouse, string15 is left unset.
                        if (msInput.str230 != string.Empty) {
                            DataSet storeDs = logic.GetStore(msInput.str230, msAsset.assetId);
                            if (storeDs != null && storeDs.Tables.Count > 0 && storeDs.Tables[0].Rows.Count > 0)
                            {
                                string instock = storeDs.Tables[0].Rows[0]["instock"].ToString() == string.Empty ? "0" : storeDs.Tables[0].Rows[0]["instock"].ToString();
                                msAsset.string15 = instock;
                            }
                            else
                            {
                                msAsset.string15 = "0";
                            }
                        }
                        list.Add(msAsset);
                    }
                }
            }
            catch
            {

            }
            return msInput;
        }

        /// <summary>
        /// Produces a DataSet named applyDataSet. Table "main" holds one header row under display
        /// column names, and table "detail" holds the item lines. "detail" is added only when lines
        /// exist. Any exception is swallowed, and the set holds whatever tables were added before
        /// the failure.
        /// </summary>
        public DataSet GetLowValuesIn(string mid)
        {
            DataSet set = new DataSet();
            set.DataSetName = "applyDataSet";
            try
            {
                StringBuilder sbSql = new StringBuilder();
                // The two '' columns are placeholders, so the header row has total columns that
                // the sum query below can fill in.
                sbSql.Append("select L.LVC_B2_60 as 入库单编号,L.LVC_B2_40 AS 入库日期,L.LVC_B2_50 AS 入库描述,A.sys_a2_20 as 入库部门,B.sys_a1_40 as 入库人员,D.LVC_A2_20 as 供应商,E.LVC_A5_40 as 入库仓库,'' as 入库数量合计,'' as 入库金额合计");
                sbSql.Append(" from (((lvc_b2 L left join sys_a1 B on B.sys_a1_10=L.lvc_b2_20)");
                sbSql.Append(" left join sys_a2 A on A.sys_a2_10=L.lvc_b2_30) ");
                sbSql.Append(" left join lvc_a2 D on D.lvc_a2_10=L.lvc_b2_90) ");
                sbSql.Append(" left join lvc_a5 E on E.lvc_a5_10=L.lvc_b2_230 ");
                sbSql.Append("  where L.lvc_b2_10=" + LowValuesInSQL.SafeIdList(mid));
                DataTable dt = DataAccessor.ExecuteDataSet(sbSql.ToString()).Tables[0];
                //得到入库单数量和金额的合计
                string strSqlSum = string.Format(@"select sum(LVC_R2_30) as 入库数量合计,sum(LVC_R2_270) as 入库金额合计 from LVC_R2 where LVC_R2_20={0}", mid);                
                DataSet ds = DataAccessor.ExecuteDataSet(strSqlSum);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Totals are written with four decimals. For example, quantities 1 and 2
                    // summing to 3 give "3.0000", and amounts 5 and 7.5 summing to 12.5 give
                    // "12.5000".
                    dt.Rows[0]["入库数量合计"] = Convert.ToDecimal(ds.Tables[0].Rows[0]["入库数量合计"]).ToString("0.0000");
                    dt.Rows[0]["入库金额合计"] = Convert.ToDecimal(ds.Tables[0].Rows[0]["入库金额合计"]).ToString("0.0000");
                }
                dt.TableName = "main";
                // A DataTable can belong to only one DataSet, and dt still belongs to the set
                // returned by ExecuteDataSet, so a copy is added instead.
                set.Tables.Add(dt.Copy());

                string strSqlS = string.Format(@"SELECT R.LVC_R2_30 as 入库数量,R.LVC_R2_40 as 单价,R.LVC_R2_130 as 备注,R.LVC_R2_270 as 入库金额,A.LVC_A1_20 as 物品编号,A.LVC_A1_30 as 物品名称,A.LVC_A1_50 as 品牌,A.LVC_A1_60 as 规格型号,A.LVC_A1_80 as 条码,B.LVC_A4_40 AS 物品分类,C.BAS_A1_40 AS 单位,
                D.BAS_A1_40 AS 禁用
                FROM (((LVC_R2 R left join LVC_A1 A on R.LVC_R2_10=A.LVC_A1_10) LEFT JOIN LVC_A4 B ON A.LVC_A1_70=B.LVC_A4_10) LEFT JOIN BAS_A1 C ON (A.LVC_A1_300=C.BAS_A1_30 AND C.BAS_A1_20='015'))
                LEFT JOIN BAS_A1 D ON (A.LVC_A1_110=D.BAS_A1_30 AND D.BAS_A1_20='051') WHERE LVC_A1_130 = '0' AND R.LVC_R2_20={0} ", mid);
                // Uses the same joins and LVC_A1_130 = '0' filter as the object-based
                // GetLowValuesIn, with display aliases in place of raw column names.
                DataSet detailDs = DataAccessor.ExecuteDataSet(strSqlS);
                if (detailDs != null && detailDs.Tables.Count > 0 && detailDs.Tables[0].Rows.Count > 0)
                {
                    DataTable dtDetail = detailDs.Tables[0];
                    dtDetail.TableName = "detail";
                    // Copied for the same single-owner reason as the "main" table.
                    set.Tables.Add(dtDetail.Copy());
                }

            }
            catch
            {

            }
            return set;
        }

        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
