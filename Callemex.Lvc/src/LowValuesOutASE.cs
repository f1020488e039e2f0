/*
 * Serves low-value consumables issue orders: header rows in LVC_B1 and their item lines in LVC_R1,
 * joined to lookup tables for person, department, warehouse, supplier and item names. Read methods
 * either return SQL text for callers to embed, or run queries through DataAccessor and copy
 * columns into MsOutput, MsLvc and MsOutputRel objects or DataSets. Write methods build a list of
 * SQL statements and pass the whole list to a single DataAccessor.ExecuteNonQuery call: the header
 * statement first, detail statements next and the confirm update last. Caller-supplied numbers
 * pass through SqlNumber or SqlNumberList, and quoted text passes through EscapeSql, before being
 * spliced into SQL. SaveOutput sends an order with an empty header id to AddOutput and any other
 * order to UpdateOutput.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Callemex.Lvc.Message;
using Callemex.Utils;
using System.Linq;
using Callemex.Message;
using Callemex.Interface;
using System.Xml.Linq;
using System.Globalization;



namespace Callemex.Lvc
{
    /// <summary>
    /// 低值易耗品出库服务端接口
    /// </summary>
	public class LowValuesOutASE:ILowValuesOut
	{
        #region 出库操作

        /// <summary>
        /// 获取出库单查询SQL
        /// </summary>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public string GetLowValuesOutListSQL(string whereStr)
        {
            // Returns the whole query wrapped in parentheses, with its ORDER BY inside, so a
            // caller can use it as a derived table. whereStr is appended straight after 'WHERE 1=1
            // ', so it must begin with its own connector, for example " AND A.LVC_B1_60 LIKE
            // '%X%'". An empty string lists every header. The nested parenthesised joins and the
            // later IIf/IsNull use Microsoft Access SQL syntax, where each additional join wraps
            // the previous ones. The two BAS_A1 joins are kept apart by their fixed BAS_A1_20
            // values, and each supplies its own name column (str70Name, str80Name).
            string sqlStr = @"(SELECT distinct A.*,B.sys_a1_40 as OutputName,C.sys_a2_20 as OutputDeptName,
                    D.BAS_A1_40 as str70Name,E.LVC_A5_40 AS str230Name,F.BAS_A1_40 as str80Name,G.sys_a2_20 as LyDeptName 
                    FROM (((((LVC_B1 A left join sys_a1 B on B.sys_a1_10=A.lvc_b1_20)
                    LEFT JOIN SYS_A2 C on A.lvc_b1_30=C.SYS_A2_10)
                    LEFT JOIN BAS_A1 D ON (A.LVC_B1_70 = D.BAS_A1_30 AND D.BAS_A1_20='413'))
                    LEFT JOIN LVC_A5 E ON A.LVC_B1_230 = E.LVC_A5_10)
                    LEFT JOIN BAS_A1 F ON (A.LVC_B1_80 = F.BAS_A1_30 AND F.BAS_A1_20='408'))
                    left join sys_a2 G on G.sys_a2_10=A.lvc_b1_240
                    WHERE 1=1  " + whereStr + " order by lvc_b1_10 desc)";
            return sqlStr;
        }

        /// <summary>
        /// 获取出库单详细SQL
        /// </summary>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public string GetLowValuesOutDetailListSQL(string whereStr)
        {
            // Produces one row per detail line from LVC_R1, with header fields from LVC_B1 and
            // item fields from LVC_A1 aliased to the names the client reads, such as danjia, jine
            // and shuliang. The two inner joins drop any detail line whose item or header row is
            // missing. The left joins only leave lookup names null when no match exists.
            // IIf(IsNull(x),0,...) is the Access form for turning a null into 0.
            string sqlStr = @"(select c.sys_a1_40 as outputUserName,d.sys_a2_20 as outputDeptName,E.BAS_A1_40 AS str70Name,
                R.*,b.lvc_b1_60 as outputcode,F.lvc_a5_40 AS str230Name,J.SYS_A2_20 AS str240Name,a.LVC_A1_80 as sequenceNumber,
                a.LVC_A1_60 as standard,IIf(IsNull(a.LVC_A1_90),0,a.LVC_A1_90) AS warningBegin,IIf(IsNull(a.LVC_A1_90),0,a.LVC_A1_100) AS warningEnd,
                R.LVC_R1_40 as danjia,R.LVC_R1_270 as jine,R.LVC_R1_130 as beizhu,I.BAS_A1_40 AS string8,
                b.lvc_b1_40 as outputDt,b.lvc_b1_50 as outputMemo,b.lvc_b1_280 as str280,b.lvc_b1_110 as str110,R.LVC_R1_30 as shuliang
                ,a.lvc_a1_10 as assetid,b.lvc_b1_10 as outputid,a.lvc_a1_20 as outputAssetCode,a.lvc_a1_30 as outputAssetName,H.LVC_A4_40 as wupingType
                from ((((((((lvc_r1 R
                inner join lvc_a1 a on a.lvc_a1_10=R.lvc_r1_10)
                inner join lvc_b1 b on R.lvc_r1_20=b.lvc_b1_10)
                left join sys_a1 C on C.sys_a1_10=b.lvc_b1_20)
                left join sys_a2 D on D.sys_a2_10=b.lvc_b1_30)
                LEFT JOIN SYS_A2 J ON b.LVC_B1_240 = J.SYS_A2_10)
                LEFT JOIN BAS_A1 E ON (b.lvc_b1_70 = E.BAS_A1_30 AND E.BAS_A1_20='413'))
                LEFT JOIN lvc_a5 F ON b.lvc_b1_230 = F.lvc_a5_10)
                LEFT JOIN LVC_A4 H ON a.lvc_a1_70 = H.LVC_A4_10)
                LEFT JOIN BAS_A1 I ON (a.lvc_a1_300 = I.BAS_A1_30 AND I.BAS_A1_20='015')";
            // Unlike the list query, whereStr here is a bare condition with no leading AND. An
            // empty string adds no WHERE clause at all, so every detail line is returned.
            if (whereStr != string.Empty)
                sqlStr = sqlStr + " where " + whereStr;
            // This parenthesis closes the one that opens the string, so the result is always a
            // parenthesised subquery whether or not a condition was added.
            sqlStr += ")";
            return sqlStr;
        }

        /// <summary>
        /// 获取出库单信息
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public MsOutput GetLowValuesOut(string mid, ref List<MsLvc> list)
        {
            // This stays null only when SqlNumber rejects mid just below. Its FormatException is
            // absorbed by the bare catch before the object is created, so a non-numeric id returns
            // null to the caller.
            MsOutput msOutput = null;//出库单主表
            try
            {
                // Normalises mid, for example ' 15 ' becomes '15'. Anything that is not a plain
                // signed decimal throws before any query runs.
                mid = SqlNumber(mid);
                StringBuilder strSql = new StringBuilder();
                // sys_a1 is joined twice under different aliases: B for the person in LVC_B1_20
                // and C for the confirmer in LVC_B1_140. sys_a2 likewise appears as A and F for
                // the two department columns, LVC_B1_30 and LVC_B1_240.
                strSql.Append("select L.*,A.sys_a2_20 as OutputDeptName,B.sys_a1_40 as OutputName,C.sys_a1_40 as confimRen,D.LVC_A2_20 as str90Name,E.LVC_A5_40 as outputAddress,F.sys_a2_20 as CKDeptName ");
                strSql.Append(" from (((((lvc_b1 L left join sys_a1 B on B.sys_a1_10=L.lvc_b1_20)");
                strSql.Append(" left join sys_a2 A on A.sys_a2_10=L.lvc_b1_30) ");
                strSql.Append(" left join sys_a1 C on C.sys_a1_10=L.lvc_b1_140) ");
                strSql.Append(" left join lvc_a2 D on D.lvc_a2_10=L.lvc_b1_90) ");
                strSql.Append(" left join lvc_a5 E on E.lvc_a5_10=L.lvc_b1_230) ");
                strSql.Append(" left join sys_a2 F on F.sys_a2_10=L.lvc_b1_240 ");
                strSql.Append("  where L.lvc_b1_10=" + mid);
                // The reader is disposed before the detail query starts. Each row read overwrites
                // the same msOutput fields, so the primary-key filter is relied on to give at most
                // one row. When no row matches, the object comes back with its fields as
                // constructed.
                using (IDataReader dataRead = DataAccessor.ExecuteReader(strSql.ToString()))
                {
                    msOutput = new MsOutput();
                    while (dataRead.Read())
                    {
                        msOutput.str10 = dataRead["lvc_b1_10"].ToString();//出库单Id
                        msOutput.str20 = dataRead["lvc_b1_20"].ToString();//出库单人
                        msOutput.str20Name = dataRead["OutputName"].ToString();//出库单人名称
                        msOutput.str30 = dataRead["lvc_b1_30"].ToString();//出库部门
                        msOutput.str30Name = dataRead["OutputDeptName"].ToString();//出库部门名称
                        msOutput.str40 = dataRead["lvc_b1_40"].ToString();//出库日期
                        msOutput.str50 = dataRead["lvc_b1_50"].ToString();//出库描述
                        msOutput.str60 = dataRead["lvc_b1_60"].ToString();//出库单号
                        msOutput.str70 = dataRead["lvc_b1_70"].ToString();//出库类型
                        msOutput.str80 = dataRead["lvc_b1_80"].ToString();//出库状态
                        msOutput.str130 = dataRead["lvc_b1_130"].ToString();//确定日期
                        msOutput.str140 = dataRead["lvc_b1_140"].ToString();//确认人ID
                        msOutput.baseMeno1 = dataRead["confimRen"].ToString();//确认人Name
                        msOutput.str90 = dataRead["lvc_b1_90"].ToString();//供应商ID
                        msOutput.str90Name = dataRead["str90Name"].ToString();//供应商名称
                        msOutput.str230 = dataRead["lvc_b1_230"].ToString();//出库仓库
                        msOutput.outputAddress = dataRead["outputAddress"].ToString();//仓库名称
                        msOutput.str280 = dataRead["lvc_b1_280"].ToString();//领用人
                        msOutput.str240 = dataRead["lvc_b1_240"].ToString();//领用部门
                        msOutput.str290 = dataRead["CKDeptName"].ToString();//领用部门名称
                    }
                } 

                //出库明细表
                string sqlstr = string.Format(@"SELECT R.LVC_R1_30,R.LVC_R1_40,R.LVC_R1_130,R.LVC_R1_270,A.*,B.LVC_A4_40 AS LVC_A1_70Name,C.BAS_A1_40 AS LVC_A1_300Name,
                D.BAS_A1_40 AS LVC_A1_110Name
                FROM (((LVC_R1 R left join LVC_A1 A on R.LVC_R1_10=A.LVC_A1_10) LEFT JOIN LVC_A4 B ON A.LVC_A1_70=B.LVC_A4_10) LEFT JOIN BAS_A1 C ON (A.LVC_A1_300=C.BAS_A1_30 AND C.BAS_A1_20='015'))
                LEFT JOIN BAS_A1 D ON (A.LVC_A1_110=D.BAS_A1_30 AND D.BAS_A1_20='051') WHERE LVC_A1_130 = '0' AND R.LVC_R1_20={0} ", msOutput.str10);
                // The detail query uses the id read back from the header row rather than mid. It
                // lists only lines whose item row has LVC_A1_130 equal to '0', and that same
                // column is copied into effect below.
                DataSet msOutputdetail = DataAccessor.ExecuteDataSet(sqlstr);
                // Nothing is added when the query yields no table or no rows. The method only
                // appends, so list keeps any entries the caller passed in.
                if (msOutputdetail != null && msOutputdetail.Tables.Count > 0 && msOutputdetail.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < msOutputdetail.Tables[0].Rows.Count; i++)
                    {
                        MsLvc msOutputRel = new MsLvc();
                        msOutputRel.assetId = msOutputdetail.Tables[0].Rows[i]["LVC_A1_10"].ToString();
                        msOutputRel.assetCode = msOutputdetail.Tables[0].Rows[i]["LVC_A1_20"].ToString();
                        msOutputRel.assetName = msOutputdetail.Tables[0].Rows[i]["LVC_A1_30"].ToString();
                        msOutputRel.brand = msOutputdetail.Tables[0].Rows[i]["LVC_A1_50"].ToString();
                        msOutputRel.standard = msOutputdetail.Tables[0].Rows[i]["LVC_A1_60"].ToString();
                        msOutputRel.category = msOutputdetail.Tables[0].Rows[i]["LVC_A1_70"].ToString();
                        msOutputRel.categoryName = msOutputdetail.Tables[0].Rows[i]["LVC_A1_70Name"].ToString();
                        msOutputRel.sequenceNumber = msOutputdetail.Tables[0].Rows[i]["LVC_A1_80"].ToString();
                        // An empty warning threshold, including a database null whose ToString is
                        // empty, is reported as '0'. Both bounds follow this rule.
                        msOutputRel.warningBegin = msOutputdetail.Tables[0].Rows[i]["LVC_A1_90"].ToString() == string.Empty ? "0" : msOutputdetail.Tables[0].Rows[i]["LVC_A1_90"].ToString();
                        msOutputRel.warningEnd = msOutputdetail.Tables[0].Rows[i]["LVC_A1_100"].ToString() == string.Empty ? "0" : msOutputdetail.Tables[0].Rows[i]["LVC_A1_100"].ToString();
                        msOutputRel.disabled = msOutputdetail.Tables[0].Rows[i]["LVC_A1_110Name"].ToString();
                        msOutputRel.status = msOutputdetail.Tables[0].Rows[i]["LVC_A1_120"].ToString();
                        msOutputRel.effect = msOutputdetail.Tables[0].Rows[i]["LVC_A1_130"].ToString();
                        msOutputRel.string8 = msOutputdetail.Tables[0].Rows[i]["LVC_A1_300Name"].ToString();
                        // string11 to string14 carry the line's quantity, unit price, amount and
                        // remark from LVC_R1, in that order.
                        msOutputRel.string11 = msOutputdetail.Tables[0].Rows[i]["LVC_R1_30"].ToString();
                        msOutputRel.string12 = msOutputdetail.Tables[0].Rows[i]["LVC_R1_40"].ToString();
                        msOutputRel.string13 = msOutputdetail.Tables[0].Rows[i]["LVC_R1_270"].ToString();
                        msOutputRel.string14 = msOutputdetail.Tables[0].Rows[i]["LVC_R1_130"].ToString();
                        // A new LvcAstBLL is created for every line. GetStore is asked about the
                        // header's warehouse together with this line's item id.
                        LvcAstBLL assetBLL = new LvcAstBLL();
                        // string15 receives a stock figure only when the header names a warehouse.
                        // When str230 is empty, the field is left unassigned.
                        if (msOutput.str230 != String.Empty)
                        {
                            DataSet msAssetStore = assetBLL.GetStore(msOutput.str230, msOutputRel.assetId);
                            if (msAssetStore != null && msAssetStore.Tables.Count > 0 && msAssetStore.Tables[0].Rows.Count > 0)
                            {
                                // Only the first returned row's instock column is read. An empty
                                // value becomes '0', and so does a lookup with no rows, so a
                                // missing stock record reads as zero stock.
                                string instock = msAssetStore.Tables[0].Rows[0]["instock"].ToString() == string.Empty ? "0" : msAssetStore.Tables[0].Rows[0]["instock"].ToString();
                                msOutputRel.string15 = instock;
                            }
                            else
                                msOutputRel.string15 = "0";
                        }
                        // Every line is appended, whether or not a stock lookup ran for it.
                        list.Add(msOutputRel);
                    }
                }
            }
            catch{}
            // Any exception after the header object exists is swallowed, so the caller may receive
            // a filled header together with a partly filled list.
            return msOutput;
        }

        /// <summary>
        /// 保存出库单
        /// </summary>
        /// <param name="msOutput"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public MsResult SaveOutput(MsOutput msOutput, string type)
        {
            // The save path reports '-999' for a missing order, '-1' for failures, and the order
            // id on success.
            MsResult msResult = new MsResult();
            if (msOutput == null)
            {
                // A null order is rejected before any routing takes place.
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            try
            {
                // An empty str10 means a new order. Any other value is treated as an existing id
                // and must pass SqlNumber inside UpdateOutput.
                if (string.IsNullOrEmpty(msOutput.str10))
                {
                    msResult = AddOutput(msOutput, type);
                }
                else
                {
                    msResult = UpdateOutput(msOutput, type);
                }
            }
            catch (FormatException)
            {
                // Only FormatException is caught here. It comes from SqlNumber rejecting a numeric
                // field such as str20 or a detail amount. That happens while statements are still
                // being built, before AddOutput or UpdateOutput enter their own try blocks, so
                // nothing has been written.
                msResult.resultNum = "-1";
                msResult.resultMsg = "操作失败:服务器忙,请稍后再试!";
            }
            return msResult;
        }

        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps the value inside its surrounding SQL literal, so
            // it's becomes it''s. Null passes through as null, and StringBuilder.Append then adds
            // nothing, leaving an empty literal between the quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 校验并格式化SQL数值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlNumber(string value)
        {
            // Accepts an optional leading sign, a decimal point and surrounding spaces. Parsing
            // uses the invariant culture, so the separator is always '.'. Thousands separators,
            // exponents, empty strings and null are rejected with FormatException.
            decimal number;
            NumberStyles styles = NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint
                | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite;
            // For example ' -12.50 ' parses and is written back as '-12.50', because decimal keeps
            // its trailing zeros. '1,000', '1e3' and '' all throw.
            if (value == null || !decimal.TryParse(value, styles, CultureInfo.InvariantCulture, out number))
            {
                throw new FormatException("数值格式不正确");
            }
            return number.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 校验并格式化逗号分隔的SQL数值列表
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlNumberList(string value)
        {
            if (value == null)
            {
                throw new FormatException("数值格式不正确");
            }
            // Each comma-separated part is checked on its own, so '3, 7,12' becomes '3,7,12'. An
            // empty part, as in '3,,7' or a trailing comma, makes SqlNumber throw for the whole
            // list.
            string[] parts = value.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = SqlNumber(parts[i]);
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// 添加出库单
        /// </summary>
        /// <param name="msOutput"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private MsResult AddOutput(MsOutput msOutput, string type)
        {
            // The logged-in user is read up front. It is used only when type is '1', to stamp the
            // confirmer.
            LoginUser entLoginUser = Callemex.Utils.Common.MsLoginUser;
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            List<string> listSql = new List<string>();
            //获取确认日期
            string confimDate = DateTime.Now.ToString("yyyy-MM-dd");

            //获取系统默认属性
            string[] objSessionInfo = SessionExt.GetSysFieldSQL("LVC_B1");
            //生成出库单号
            CommonCodeInterface entCommonCode = new CommonCodeInterface();
            // A fresh document number is generated for every insert from the fixed code-rule key
            // passed to CreateCode. The caller's str60 is never used.
            XElement codeXml = entCommonCode.CreateCode("052107");
            string outputMemo = entCommonCode.ParseCode(codeXml);

            // The 37 business columns are listed in the same order as the values appended below.
            // objSessionInfo[0] appends system column names here, and objSessionInfo[1], appended
            // at the end of VALUES, must supply their values in the same order.
            strSql.Append(" INSERT INTO LVC_B1 (LVC_B1_10,LVC_B1_20,LVC_B1_30,LVC_B1_40,LVC_B1_50,");
            strSql.Append("LVC_B1_60,LVC_B1_70,LVC_B1_80,LVC_B1_90,LVC_B1_100,");
            strSql.Append("LVC_B1_110,LVC_B1_120,LVC_B1_130,LVC_B1_140,LVC_B1_150,");
            strSql.Append("LVC_B1_160,LVC_B1_170,LVC_B1_180,LVC_B1_190,LVC_B1_200,");
            strSql.Append("LVC_B1_210,LVC_B1_220,LVC_B1_230,LVC_B1_240,LVC_B1_250,");
            strSql.Append("LVC_B1_260,LVC_B1_270,LVC_B1_280,LVC_B1_290,LVC_B1_300,");
            strSql.Append("LVC_B1_310,LVC_B1_320,LVC_B1_330,LVC_B1_340,LVC_B1_350,");
            strSql.Append("LVC_B1_360,LVC_B1_370,");
            strSql.Append(objSessionInfo[0]).Append(" )");
            strSql.Append(" VALUES (  ");
            // The header id comes from DataUtils.GetMaxId on LVC_B1_10. The same id is reused as
            // the detail lines' LVC_R1_20, as the confirm update's key and as the returned
            // resultNum.
            int outputId = DataUtils.GetMaxId("LVC_B1", "LVC_B1_10");
            strSql.Append(outputId.ToString()).Append(",");
            // str20 and str30 are written unquoted and must be numeric. An empty value throws
            // FormatException back to SaveOutput.
            strSql.Append(SqlNumber(msOutput.str20)).Append(",");    //出库单人 
            strSql.Append(SqlNumber(msOutput.str30)).Append(",'");    //出库部门
            strSql.Append(EscapeSql(msOutput.str40)).Append("','");    //出库日期 
            strSql.Append(EscapeSql(msOutput.str50)).Append("','");    //出库描述
            strSql.Append(EscapeSql(outputMemo)).Append("','");  //出库单号
            strSql.Append(EscapeSql(msOutput.str70)).Append("',");    //出库领用类型
            // A new order always starts with this fixed status, regardless of msOutput.str80. Only
            // the type '1' update below or ConfirmOutnput moves it to the confirmed value.
            strSql.Append("'408001'").Append(","); //出库状态 
            // Optional numeric fields default to '0' when empty, so they never reach SqlNumber as
            // an empty string.
            strSql.Append(SqlNumber(!string.IsNullOrEmpty(msOutput.str90) ? msOutput.str90 : "0")).Append(",");      //供应商
            strSql.Append(SqlNumber(!string.IsNullOrEmpty(msOutput.str100) ? msOutput.str100 : "0")).Append(",'");    //关联单据
            strSql.Append(EscapeSql(msOutput.str110)).Append("',");
            strSql.Append(SqlNumber(!string.IsNullOrEmpty(msOutput.str120) ? msOutput.str120 : "0")).Append(",'");  //出库总额
            strSql.Append(EscapeSql(msOutput.str130)).Append("',");//确认日期
            strSql.Append(SqlNumber(!string.IsNullOrEmpty(msOutput.str140) ? msOutput.str140 : "0")).Append(",'");      //确认人
            strSql.Append(EscapeSql(msOutput.str150)).Append("','");  //入库明细文本
            strSql.Append(EscapeSql(msOutput.str160)).Append("','");    //预算金额                       
            strSql.Append(EscapeSql(msOutput.str170)).Append("','");    //费用申请单
            strSql.Append(EscapeSql(msOutput.str180)).Append("','");    //出库异常标识
            strSql.Append(EscapeSql(msOutput.str190)).Append("','");    //取消日期
            strSql.Append(EscapeSql(msOutput.str200)).Append("','");    //取消人
            strSql.Append(EscapeSql(msOutput.str210)).Append("','");    //作废日期
            strSql.Append(EscapeSql(msOutput.str220)).Append("','");    //作废人
            // These fields also default to '0' when empty, but they are written as quoted text.
            strSql.Append(EscapeSql(!string.IsNullOrEmpty(msOutput.str230) ? msOutput.str230 : "0")).Append("','");    //出库仓
            strSql.Append(EscapeSql(!string.IsNullOrEmpty(msOutput.str240) ? msOutput.str240 : "0")).Append("','");    //领用部门
            strSql.Append(EscapeSql(!string.IsNullOrEmpty(msOutput.str250) ? msOutput.str250 : "0")).Append("','");    //取消标记
            strSql.Append(EscapeSql(!string.IsNullOrEmpty(msOutput.str260) ? msOutput.str260 : "0")).Append("','");    //作废标记   
            strSql.Append(EscapeSql(!string.IsNullOrEmpty(msOutput.str270) ? msOutput.str270 : "0")).Append("','");    //补单标记
            strSql.Append(EscapeSql(msOutput.str280)).Append("','");    //领用人
            strSql.Append(EscapeSql(msOutput.str290)).Append("','");    //字符预留2     
            strSql.Append(EscapeSql(msOutput.str300)).Append("','");    //字符预留3
            strSql.Append(EscapeSql(msOutput.str310)).Append("','");    //字符预留4
            strSql.Append(EscapeSql(msOutput.str320)).Append("','");    //字符预留5
            strSql.Append(EscapeSql(msOutput.str330)).Append("','");    //字符预留6
            strSql.Append(EscapeSql(msOutput.str340)).Append("','");    //字符预留7
            strSql.Append(EscapeSql(msOutput.str350)).Append("','");    //字符预留8
            strSql.Append(EscapeSql(msOutput.str360)).Append("','");    //字符预留9
            strSql.Append(EscapeSql(msOutput.str370)).Append("',");    //字符预留10
            // Closes VALUES with the system values that pair with objSessionInfo[0].
            strSql.Append(objSessionInfo[1]).Append(")");
            listSql.Add(strSql.ToString());
            // Clearing the builder lets it be reused for each following statement.
            strSql.Remove(0, strSql.ToString().Length);

            #region   出库明细表增加记录

            string assetId = string.Empty; // LVC_R1_10低值易耗品Id
            string countStr = string.Empty; // LVC_R1_30数量
            string price = string.Empty; //单价
            string detMemo = string.Empty;//备注
            string detSum = string.Empty;//出库金额
            // 获取出库单的明细表记录的系统属性
            if (msOutput.msOutputRelList != null)
            {
                // The same pairing rule as the header applies: element 0 lists the system columns
                // and element 1 their values.
                string[] detailField = SessionExt.GetSysFieldSQL("LVC_R1");
                //获取出库详细最大Id
                int maxDetailId = DataUtils.GetMaxId("LVC_R1", "LVC_R1_05");
                // Detail ids are maxDetailId plus the list index, not plus a running count, so
                // skipped lines leave gaps. With maxDetailId 50 and three lines where the second
                // has no quantity, the inserted ids are 50 and 52.
                for (int i = 0; i <= msOutput.msOutputRelList.Count - 1; i++)
                {
                    // A line with an empty quantity (str30) is skipped entirely, and no row is
                    // written for it.
                    if (!string.IsNullOrEmpty(msOutput.msOutputRelList[i].str30))
                    {
                        assetId = msOutput.msOutputRelList[i].str10;
                        countStr = msOutput.msOutputRelList[i].str30;
                        price = msOutput.msOutputRelList[i].str40;
                        detMemo = msOutput.msOutputRelList[i].str130;
                        detSum = msOutput.msOutputRelList[i].str270;

                        strSql.Append("insert into LVC_R1 (");
                        strSql.Append("LVC_R1_05,");
                        strSql.Append("LVC_R1_10,LVC_R1_20,LVC_R1_30,LVC_R1_40,");
                        strSql.Append("LVC_R1_130,LVC_R1_270,");
                        strSql.Append(detailField[0]);
                        strSql.Append(")");
                        strSql.Append("values ( ");
                        strSql.Append(maxDetailId + i).Append(",");
                        // The item id and the amount (str270) must be numeric. An empty amount
                        // throws FormatException, which aborts the whole save before any statement
                        // runs.
                        strSql.Append(SqlNumber(assetId)).Append(",'");
                        strSql.Append(outputId.ToString()).Append("','");//出库Id
                        // Quantity, price and remark are stored as quoted text, escaped but not
                        // parsed.
                        strSql.Append(EscapeSql(countStr)).Append("','");//出库数量
                        strSql.Append(EscapeSql(price)).Append("','");//单价
                        strSql.Append(EscapeSql(detMemo)).Append("',");//备注
                        strSql.Append(SqlNumber(detSum)).Append(",");//出库金额
                        strSql.Append(detailField[1]).Append(")");
                        listSql.Add(strSql.ToString());
                        strSql.Remove(0, strSql.ToString().Length);
                    }
                }
            }
            #endregion


            #region 提交根据类型改变出库单状态

            //出库单提交操作，进入已确认状态
            if (type == "1")
            {
                // With type '1', the order is confirmed in the same batch. This update runs after
                // the insert and overwrites the LVC_B1_130 and LVC_B1_140 values just written with
                // the current date in yyyy-MM-dd form and the current user's id.
                strSql.Append("update lvc_b1 set lvc_b1_80='408002',");
                strSql.Append("lvc_b1_130='").Append(confimDate + "', lvc_b1_140='").Append(entLoginUser.UserId + "'");
                strSql.Append(" where lvc_b1_10 in (").Append(outputId);
                strSql.Append(")");
                listSql.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
            }
            #endregion

            try
            {
                // All queued statements go to one ExecuteNonQuery call. A positive return counts
                // as success, and resultNum then carries the new order id.
                int resultId = DataAccessor.ExecuteNonQuery(listSql);
                if (resultId > 0)
                {
                    msResult.resultNum = outputId.ToString();
                    msResult.resultMsg = "保存成功!";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败!";
                }
            }
            catch (Exception e)
            {
                // Exceptions raised during execution become '-1' with a busy message. The
                // exception detail is not passed back.
                msResult.resultNum = "-1";
                msResult.resultMsg = "操作失败:服务器忙,请稍后再试!";
            }
            return msResult;
        }

        /// <summary>
        /// 修改出库单
        /// </summary>
        /// <param name="msOutput"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private MsResult UpdateOutput(MsOutput msOutput, string type)
        {
            LoginUser entLoginUser = Callemex.Utils.Common.MsLoginUser;
            //获取确认日期
            string confimDate = DateTime.Now.ToString("yyyy-MM-dd");
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            List<string> listSql = new List<string>();

            // Every business column is rewritten except LVC_B1_10, LVC_B1_60 and LVC_B1_80. The
            // document number and status set at creation are therefore kept, and only the type '1'
            // update below changes the status.
            strSql.Append(" update LVC_B1 set ");
            strSql.Append(" LVC_B1_20=").Append(SqlNumber(msOutput.str20)).Append(",");
            strSql.Append(" LVC_B1_30=").Append(SqlNumber(msOutput.str30)).Append(",");
            strSql.Append(" LVC_B1_40='").Append(EscapeSql(msOutput.str40)).Append("',");
            strSql.Append(" LVC_B1_50='").Append(EscapeSql(msOutput.str50)).Append("',");
            strSql.Append(" LVC_B1_70='").Append(EscapeSql(msOutput.str70)).Append("',");
            strSql.Append(" LVC_B1_90=").Append(SqlNumber(!string.IsNullOrEmpty(msOutput.str90) ? msOutput.str90 : "0")).Append(",");
            strSql.Append(" LVC_B1_100=").Append(SqlNumber(!string.IsNullOrEmpty(msOutput.str100) ? msOutput.str100 : "0")).Append(",");
            strSql.Append(" LVC_B1_110='").Append(EscapeSql(msOutput.str110)).Append("',");
            strSql.Append(" LVC_B1_120=").Append(SqlNumber(!string.IsNullOrEmpty(msOutput.str120) ? msOutput.str120 : "0")).Append(",");
            strSql.Append(" LVC_B1_130='").Append(EscapeSql(msOutput.str130)).Append("',");
            strSql.Append(" LVC_B1_140=").Append(SqlNumber(!string.IsNullOrEmpty(msOutput.str140) ? msOutput.str140 : "0")).Append(",");
            strSql.Append(" LVC_B1_150='").Append(EscapeSql(msOutput.str150)).Append("',");
            strSql.Append(" LVC_B1_160='").Append(EscapeSql(msOutput.str160)).Append("',");
            strSql.Append(" LVC_B1_170='").Append(EscapeSql(msOutput.str170)).Append("',");
            strSql.Append(" LVC_B1_180='").Append(EscapeSql(msOutput.str180)).Append("',");
            strSql.Append(" LVC_B1_190='").Append(EscapeSql(msOutput.str190)).Append("',");
            strSql.Append(" LVC_B1_200='").Append(EscapeSql(msOutput.str200)).Append("',");
            strSql.Append(" LVC_B1_210='").Append(EscapeSql(msOutput.str210)).Append("',");
            strSql.Append(" LVC_B1_220='").Append(EscapeSql(msOutput.str220)).Append("',");
            // LVC_B1_230 to LVC_B1_270 go through SqlNumber here, so a non-numeric warehouse,
            // department or flag value throws FormatException. Empty values become 0.
            strSql.Append(" LVC_B1_230=").Append(SqlNumber(!string.IsNullOrEmpty(msOutput.str230) ? msOutput.str230 : "0")).Append(",");
            strSql.Append(" LVC_B1_240=").Append(SqlNumber(!string.IsNullOrEmpty(msOutput.str240) ? msOutput.str240 : "0")).Append(",");
            strSql.Append(" LVC_B1_250=").Append(SqlNumber(!string.IsNullOrEmpty(msOutput.str250) ? msOutput.str250 : "0")).Append(",");
            strSql.Append(" LVC_B1_260=").Append(SqlNumber(!string.IsNullOrEmpty(msOutput.str260) ? msOutput.str260 : "0")).Append(",");
            strSql.Append(" LVC_B1_270=").Append(SqlNumber(!string.IsNullOrEmpty(msOutput.str270) ? msOutput.str270 : "0")).Append(",");
            strSql.Append(" LVC_B1_280='").Append(EscapeSql(msOutput.str280)).Append("',");
            strSql.Append(" LVC_B1_290='").Append(EscapeSql(msOutput.str290)).Append("',");
            strSql.Append(" LVC_B1_300='").Append(EscapeSql(msOutput.str300)).Append("',");
            strSql.Append(" LVC_B1_310='").Append(EscapeSql(msOutput.str310)).Append("',");
            strSql.Append(" LVC_B1_320='").Append(EscapeSql(msOutput.str320)).Append("',");
            strSql.Append(" LVC_B1_330='").Append(EscapeSql(msOutput.str330)).Append("',");
            strSql.Append(" LVC_B1_340='").Append(EscapeSql(msOutput.str340)).Append("',");
            strSql.Append(" LVC_B1_350='").Append(EscapeSql(msOutput.str350)).Append("',");
            strSql.Append(" LVC_B1_360='").Append(EscapeSql(msOutput.str360)).Append("',");
            strSql.Append(" LVC_B1_370='").Append(EscapeSql(msOutput.str370)).Append("'");
            // The WHERE clause uses the normalised form of str10. A non-numeric id throws before
            // anything is queued.
            strSql.Append(" where LVC_B1_10=").Append(SqlNumber(msOutput.str10));
            listSql.Add(strSql.ToString());
            strSql.Remove(0, strSql.ToString().Length);

            // All existing detail lines are deleted and then re-inserted from msOutputRelList, so
            // the list must hold the complete set. A null list leaves the order with no details,
            // and lines with an empty quantity are dropped.
            strSql.Append(" delete from LVC_R1 where LVC_R1_20=" + SqlNumber(msOutput.str10));
            listSql.Add(strSql.ToString());
            strSql.Clear();

            #region 出库明细表增加记录
            string assetId = string.Empty; // LVC_R1_10低值易耗品Id
            string countStr = string.Empty; // LVC_R1_30数量
            string price = string.Empty; //单价
            string detMemo = string.Empty;//备注
            string detSum = string.Empty;//出库金额
            // 获取出库单的明细表记录的系统属性
            if (msOutput.msOutputRelList != null)
            {
                string[] detailField = SessionExt.GetSysFieldSQL("LVC_R1");
                //获取出库详细最大Id
                int maxDetailId = DataUtils.GetMaxId("LVC_R1", "LVC_R1_05");
                // The id scheme is the same as in AddOutput: maxDetailId plus the index. GetMaxId
                // is read while statements are being built, before the queued delete runs, so it
                // still counts this order's old lines.
                for (int i = 0; i <= msOutput.msOutputRelList.Count - 1; i++)
                {
                    if (!string.IsNullOrEmpty(msOutput.msOutputRelList[i].str30))
                    {
                        assetId = msOutput.msOutputRelList[i].str10;
                        countStr = msOutput.msOutputRelList[i].str30;
                        price = msOutput.msOutputRelList[i].str40;
                        detMemo = msOutput.msOutputRelList[i].str130;
                        detSum = msOutput.msOutputRelList[i].str270;

                        strSql.Append("insert into LVC_R1 (");
                        strSql.Append("LVC_R1_05,");
                        strSql.Append("LVC_R1_10,LVC_R1_20,LVC_R1_30,LVC_R1_40,");
                        strSql.Append("LVC_R1_130,LVC_R1_270,");
                        strSql.Append(detailField[0]);
                        strSql.Append(")");
                        strSql.Append("values ( ");
                        strSql.Append(maxDetailId + i).Append(",");
                        strSql.Append(SqlNumber(assetId)).Append(",'");
                        // The header id is written in its SqlNumber form, so ' 42' becomes '42',
                        // placed inside quotes.
                        strSql.Append(SqlNumber(msOutput.str10)).Append("','");//出库Id
                        strSql.Append(EscapeSql(countStr)).Append("','");//出库数量
                        strSql.Append(EscapeSql(price)).Append("','");//单价
                        strSql.Append(EscapeSql(detMemo)).Append("',");//备注
                        strSql.Append(SqlNumber(detSum)).Append(",");//出库金额
                        strSql.Append(detailField[1]).Append(")");
                        listSql.Add(strSql.ToString());
                        strSql.Remove(0, strSql.ToString().Length);
                    }
                }
            }
            #endregion
            #region 提交根据类型改变出库单状态

            //出库单提交操作，进入已确认状态
            if (type == "1")
            {
                // When type is '1', the order is confirmed in the same batch, stamping the current
                // date and user after the header update and the detail rewrite.
                strSql.Append("update lvc_b1 set lvc_b1_80='408002',");
                strSql.Append("lvc_b1_130='").Append(confimDate + "', lvc_b1_140='").Append(entLoginUser.UserId + "'");
                strSql.Append(" where lvc_b1_10 in (").Append(SqlNumber(msOutput.str10));
                strSql.Append(")");
                listSql.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
            }
            #endregion
            try
            {
                // Distinct drops any statement text that appears more than once before execution.
                // Each detail insert carries its own id, so inserts never collapse into one
                // another.
                List<string> listDistinct = listSql.Distinct().ToList();
                int resultId = DataAccessor.ExecuteNonQuery(listDistinct);
                if (resultId > 0)
                {
                    // On success, resultNum is the caller's str10 exactly as passed, not its
                    // normalised number.
                    msResult.resultNum = msOutput.str10.ToString();
                    msResult.resultMsg = "保存成功!";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败!";
                }
            }
            catch (Exception e)
            {
                msResult.resultNum = "-1";
                msResult.resultMsg = "操作失败:服务器忙,请稍后再试!";
            }
            return msResult;
        }

        /// <summary>
        /// 验证出库单是否已经确认
        /// </summary>
        /// <param name="strOutputIds"></param>
        /// <returns></returns>
        public string ValidateOutputStatus(string strOutputIds)
        {
            // SqlNumberList runs outside any try here, so a malformed id list reaches the caller
            // as a FormatException.
            string strSql = @"SELECT LVC_B1_10 as OutputId,LVC_B1_60 as OutputCode,LVC_B1_80 as OutputStatus  from LVC_B1  where LVC_B1_10 IN ("
                            + SqlNumberList(strOutputIds) + ")";
            StringBuilder strConfimed = new StringBuilder();
            string strInfo = string.Empty;
            // Tables[0] is read directly, and the loop runs only when rows came back.
            DataTable dt = DataAccessor.ExecuteDataSet(strSql).Tables[0];//验证是否已经确认
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Only orders holding the confirmed status value, the one the confirm updates
                    // write, are collected, each as '【code】、'.
                    if (dt.Rows[i]["OutputStatus"].ToString().Equals("408002"))
                    {
                        strConfimed.Append("【").Append(dt.Rows[i]["OutputCode"].ToString()).Append("】、");
                    }
                }
                if (!string.IsNullOrEmpty(strConfimed.ToString()))
                {
                    // Cutting at the last '、' drops the trailing separator, so two confirmed
                    // orders A1 and B2 give '【A1】、【B2】'. An empty result means none of the ids is
                    // confirmed.
                    strInfo = strConfimed.ToString().Substring(0, strConfimed.ToString().LastIndexOf('、'));
                }
            }
            return strInfo;
        }
        /// <summary>
        /// 查询出库信息
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public DataSet GetOutput(string ids)
        {
            // The set starts out empty, so any failure, including a malformed id list, returns an
            // empty DataSet rather than null.
            DataSet dsResult = new DataSet();
            try
            {
                // The left join yields one row per detail line, or a single row with null detail
                // columns for an order that has no lines. Header and line columns sit side by side
                // in one table.
                string strSql = string.Format(@"SELECT * FROM LVC_B1 A LEFT JOIN LVC_R1 B ON A.LVC_B1_10=B.LVC_R1_20
                    WHERE A.LVC_B1_10 IN ({0})", SqlNumberList(ids));
                dsResult = DataAccessor.ExecuteDataSet(strSql);
            }
            catch { }
            return dsResult;
        }

        /// <summary>
        /// 确认出库单
        /// </summary>
        /// <param name="strOutputIds"></param>
        /// <returns></returns>
        public MsResult ConfirmOutnput(string strOutputIds)
        {
            LoginUser entLoginUser = Callemex.Utils.Common.MsLoginUser;
            //获取确认日期
            string confimDate = DateTime.Now.ToString("yyyy-MM-dd");
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            List<string> listSql = new List<string>();
            // An empty id list becomes '0', so the queries below stay well formed.
            if (string.IsNullOrEmpty(strOutputIds))
            {
                strOutputIds = "0";
            }
            // GetMsOutputDetailByOutputId swallows its own errors, so a malformed id list comes
            // back empty and is reported as missing details rather than as a format error. The
            // count covers all ids together: one order with lines is enough for every listed order
            // to be confirmed.
            List<MsOutputRel> listMsOutputDetail = GetMsOutputDetailByOutputId(strOutputIds);//验证是否填写出库单明细
            if (listMsOutputDetail.Count > 0)
            {
                #region 改变出库单状态
                //出库单确认操作，进入已确认状态
                strSql.Append("update lvc_b1 set lvc_b1_80='408002',");
                // Every listed id gets the confirmed status, the current date and the current
                // user's id. Reaching this point means the same list already parsed inside the
                // detail lookup, so SqlNumberList accepts it here too.
                strSql.Append("lvc_b1_130='").Append(confimDate + "', lvc_b1_140='").Append(entLoginUser.UserId + "'");
                strSql.Append(" where lvc_b1_10 in (").Append(SqlNumberList(strOutputIds));
                strSql.Append(")");
                listSql.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                #endregion
                try
                {
                    int resultId = DataAccessor.ExecuteNonQuery(listSql);
                    if (resultId > 0)
                    {
                        // Success reports '0' rather than an id, because several orders may be
                        // confirmed at once.
                        msResult.resultNum = "0";
                        msResult.resultMsg = "保存成功";
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "保存失败";
                    }
                }
                catch (Exception e)
                {
                    // Execution errors here use '-999', whereas the save path uses '-1'.
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:服务器忙,请稍后再试！";
                }
            }
            else
            {
                msResult.resultNum = "-1";
                msResult.resultMsg = "出库单明细为空，请填写出库单明细。";
            }
            return msResult;
        }
        /// <summary>
        /// 获取出库单明细
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        private List<MsOutputRel> GetMsOutputDetailByOutputId(string Id)
        {
            List<MsOutputRel> list = new List<MsOutputRel>();
            MsOutputRel msOutput;
            string outputId = string.Empty;
            // An empty id becomes '0', matching what ConfirmOutnput already does before calling.
            if (string.IsNullOrEmpty(Id))
            {
                outputId = "0";
            }
            else
            {
                outputId = Id;
            }
            // Any exception, including SqlNumberList rejecting the ids, leaves the list empty or
            // partly filled and is not rethrown.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" select r.*,b.lvc_b1_60 as inputcode");
                strSql.Append(" ,a.lvc_a1_10 as assetid,b.lvc_b1_10 as outputid,a.lvc_a1_20 as outputAssetCode,a.lvc_a1_30 as outputAssetName");
                strSql.Append(",J.LVC_A2_20 AS supplierName");//供应商LVC_R1_90
                strSql.Append("  from ((lvc_r1 r");
                // The inner joins skip detail lines whose item or header row no longer exists, so
                // such lines do not count toward ConfirmOutnput's check.
                strSql.Append(" inner join lvc_a1 a on a.lvc_a1_10=r.lvc_r1_10) ");
                strSql.Append(" inner join lvc_b1 b on r.lvc_r1_20=b.lvc_b1_10) ");
                strSql.Append(" LEFT JOIN LVC_A2 J ON r.lvc_r1_90 = J.LVC_A2_10 ");
                strSql.Append("  where lvc_r1_20 in (" + SqlNumberList(outputId) + ")");

                using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
                {
                    while (dr.Read())
                    {
                        msOutput = new MsOutputRel();
                        msOutput.str10 = dr["lvc_r1_10"].ToString();
                        msOutput.str20 = dr["lvc_r1_20"].ToString();
                        msOutput.str30 = dr["lvc_r1_30"].ToString();
                        msOutput.str40 = dr["lvc_r1_40"].ToString();
                        msOutput.str70 = dr["lvc_r1_70"].ToString();
                        msOutput.str80 = dr["lvc_r1_80"].ToString();
                        msOutput.str90 = dr["lvc_r1_90"].ToString();
                        msOutput.str100 = dr["lvc_r1_100"].ToString();
                        msOutput.str90Name = dr["supplierName"].ToString();
                        msOutput.str130 = dr["lvc_r1_130"].ToString();
                        msOutput.str320 = dr["lvc_r1_320"].ToString();
                        msOutput.str330 = dr["lvc_r1_330"].ToString();
                        msOutput.str340 = dr["lvc_r1_340"].ToString();
                        // baseMeno1 and baseMeno2 carry the item code and name from LVC_A1, not
                        // from the detail row.
                        msOutput.baseMeno1 = dr["outputAssetCode"].ToString();
                        msOutput.baseMeno2 = dr["outputAssetName"].ToString();
                        list.Add(msOutput);
                    }
                }

            }
            catch (Exception e)
            {
            }
            return list;

        }

        /// <summary>
        /// 删除出库单
        /// </summary>
        /// <param name="strOutputIds"></param>
        /// <returns></returns>
        public MsResult DeleteOutput(string strOutputIds)
        {
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            List<string> listSql = new List<string>();//记录sql
            // Empty input becomes '0' before normalisation.
            if (string.IsNullOrEmpty(strOutputIds))
            {
                strOutputIds = "0";
            }
            try
            {
                #region 批量删除:将要删除的数据sql放入List泛型中，放到事务中执行,全部删除或者全部回滚
                // The list is normalised inside the try, so a malformed list is reported as '-999'
                // rather than thrown.
                strOutputIds = SqlNumberList(strOutputIds);
                //删除出库单详细表记录
                strSql.Append(" delete from lvc_r1 where lvc_r1_20 in (" + strOutputIds + ")");
                // Detail rows are queued before their headers, so the line deletes run first
                // within the same batch.
                listSql.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                //删除出库单记录
                strSql.Append(" delete from lvc_b1 where lvc_b1_10 in (" + strOutputIds + ")");
                listSql.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                //放到事务中进行批量删除
                #endregion
                int resultId = DataAccessor.ExecuteNonQuery(listSql);
                // A positive count from the batch counts as success, and resultNum is then '0'.
                if (resultId > 0)
                {
                    msResult.resultNum = "0";
                    msResult.resultMsg = "删除成功";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败";
                }
            }
            catch (Exception e)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:服务器忙,请稍后再试！";
            }
            return msResult;
        }


        /// <summary>
        /// Builds a DataSet named applyDataSet for printing one order. It holds a 'main' table of
        /// header fields under Chinese column captions and, when lines exist, a 'detail' table. A
        /// non-numeric mid throws inside the try, so the caller then gets a DataSet with no tables.
        /// </summary>
        public DataSet GetLowValuesOut(string mid)
        {
            DataSet ds = new DataSet();
            ds.DataSetName = "applyDataSet";
            try
            {
                mid = SqlNumber(mid);
                StringBuilder strSql = new StringBuilder();
                // The two empty-string columns are placeholders, so the totals can be written into
                // the same row below.
                strSql.Append("select L.LVC_B1_60 AS 出库单编号,L.LVC_B1_40 AS 出库时间,L.LVC_B1_280 AS 领用人,L.LVC_B1_50 as 出库描述,A.sys_a2_20 as 经办部门,B.sys_a1_40 as 经办人,E.LVC_A5_40 as 出库仓库,F.sys_a2_20 as 领用部门,'' as 出库数量合计,'' as 出库金额合计 ");
                strSql.Append(" from (((lvc_b1 L left join sys_a1 B on B.sys_a1_10=L.lvc_b1_20)");
                strSql.Append(" left join sys_a2 A on A.sys_a2_10=L.lvc_b1_30) ");
                strSql.Append(" left join lvc_a5 E on E.lvc_a5_10=L.lvc_b1_230) ");
                strSql.Append(" left join sys_a2 F on F.sys_a2_10=L.lvc_b1_240 ");
                strSql.Append("  where L.lvc_b1_10=" + mid);
                DataTable titleTb = DataAccessor.ExecuteDataSet(strSql.ToString()).Tables[0];


                // Both totals come from a single aggregate over the order's LVC_R1 rows, including
                // lines the detail table later filters out by LVC_A1_130.
                string sqlStr = string.Format(@"select sum(LVC_R1_30) as 出库数量合计,sum(LVC_R1_270) as 出库金额合计 from LVC_R1 where LVC_R1_20={0}", mid);
                DataSet dsTotal = DataAccessor.ExecuteDataSet(sqlStr);
                if (dsTotal != null && dsTotal.Tables.Count > 0 && dsTotal.Tables[0].Rows.Count > 0)
                {
                    // Totals are stored as text with four decimals, so a quantity sum of 3.5
                    // becomes '3.5000'. Only the first header row receives them.
                    titleTb.Rows[0]["出库数量合计"] = Convert.ToDecimal(dsTotal.Tables[0].Rows[0]["出库数量合计"]).ToString("0.0000");
                    titleTb.Rows[0]["出库金额合计"] = Convert.ToDecimal(dsTotal.Tables[0].Rows[0]["出库金额合计"]).ToString("0.0000");
                }
                titleTb.TableName = "main";
                // A copy is added because titleTb still belongs to the DataSet returned by
                // ExecuteDataSet, and a DataTable cannot be added to a second DataSet.
                ds.Tables.Add(titleTb.Copy());

                string detailSql = string.Format(@"SELECT R.LVC_R1_30 as 出库数量,R.LVC_R1_40 as 单价,R.LVC_R1_130 as 备注,R.LVC_R1_270 as 出库金额,A.LVC_A1_20 as 物品编号,A.LVC_A1_30 as 物品名称,A.LVC_A1_50 as 品牌,A.LVC_A1_60 as 规格型号,A.LVC_A1_80 as 条码,B.LVC_A4_40 AS 物品分类,C.BAS_A1_40 AS 单位,
                D.BAS_A1_40 AS 禁用
                FROM (((LVC_R1 R left join LVC_A1 A on R.LVC_R1_10=A.LVC_A1_10) LEFT JOIN LVC_A4 B ON A.LVC_A1_70=B.LVC_A4_10) LEFT JOIN BAS_A1 C ON (A.LVC_A1_300=C.BAS_A1_30 AND C.BAS_A1_20='015'))
                LEFT JOIN BAS_A1 D ON (A.LVC_A1_110=D.BAS_A1_30 AND D.BAS_A1_20='051') WHERE LVC_A1_130 = '0' AND R.LVC_R1_20={0} ", mid);
                // The detail query uses the same LVC_A1_130 filter as GetLowValuesOut(mid, ref
                // list), so both views list the same lines.
                DataSet detailDs = DataAccessor.ExecuteDataSet(detailSql);
                // The 'detail' table is added only when at least one line exists, so consumers
                // must allow for it to be absent.
                if (detailDs != null && detailDs.Tables.Count > 0 && detailDs.Tables[0].Rows.Count > 0)
                {
                    DataTable detailTb = detailDs.Tables[0];
                    detailTb.TableName = "detail";
                    ds.Tables.Add(detailTb.Copy());
                }
            }
            catch { }
            return ds;
        }
        #endregion
    }
}
