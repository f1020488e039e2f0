/*
 * Builds and runs SQL against the receipt table lvc_b2 and its detail table lvc_r2, joining lookup
 * tables to show names instead of ids. List SQL is returned as text for a caller to run, while the
 * other methods run their own queries through DataAccessor and map rows onto MsInput, MsInputRel
 * and MsLvc objects or report results through MsResult codes "0", "-1" and "-999". Every
 * comma-separated id list passes through SafeIdList before it is concatenated into an IN clause.
 * ValidateInputStatus and ValidateInputDetailIsNo report receipt codes that would block
 * confirmation, and ConfirmInput itself checks for detail lines through GetMsInputDetailByInputId
 * before it runs its update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Callemex.Utils;
using Callemex.Lvc.Message;
using Callemex.Message;

namespace Callemex.Lvc
{
    /// <summary>
    /// Holds no fields, so every call builds its own SQL and reads its own result sets, and
    /// instances share nothing between calls.
    /// </summary>
    public class LowValuesInSQL : ILowValuesIn
    {
        /// <summary>
        /// 物品入库
        /// </summary>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public string GetLowValuesInListSQL(string whereStr)
        {
            // The text is wrapped in parentheses so it can be used as a subquery. whereStr is
            // appended directly after "WHERE 1=1", so it has to start with its own connective,
            // such as " and lvc_b2_80='...'", and is empty for no filter. Both BAS_A1 joins use
            // the code column together with a fixed BAS_A1_20 value, so each of the two receipt
            // columns resolves its name only within its own group of rows.
            string sqlstr = "(SELECT distinct A.*,C.sys_a2_20 as InputDeptName,B.sys_a1_40 as InputName,D.BAS_A1_40 as str70Name,E.LVC_A2_20 as str90Name,F.lvc_a5_40 as str230Name,G.bas_a1_40 as str80Name\r\n                    from (((((lvc_b2 A left join sys_a1 B on B.sys_a1_10=A.lvc_b2_20)\r\n                    left join sys_a2 C on C.sys_a2_10=A.lvc_b2_30)\r\n                    left join BAS_A1 D on (D.BAS_A1_30=A.lvc_b2_70 and D.BAS_A1_20='411'))\r\n                    left join LVC_A2 E on E.LVC_A2_10=A.lvc_b2_90)\r\n                    left join lvc_a5 F on F.lvc_a5_10=A.lvc_b2_230)\r\n                    left join bas_a1 G on (G.BAS_A1_30=A.lvc_b2_80 and G.BAS_A1_20='407')\r\n                    WHERE 1=1  " + whereStr + " order by LVC_B2_10 desc)";
            return sqlstr;
        }

        /// <summary>
        /// 物品入库单明细
        /// </summary>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public string GetLowValuesInDetailListSQL(string whereStr)
        {
            // Returns an empty string, so no SQL is produced for detail lines here; GetInput and
            // GetMsInputDetailByInputId are the places in this class that query lvc_r2.
            return string.Empty;
        }

        /// <summary>
        /// 物品入库确认
        /// </summary>
        /// <param name="strInputIds"></param>
        /// <returns></returns>
        public MsResult ConfirmInput(string strInputIds)
        {
            // The confirming user and today's date in yyyy-MM-dd form are written into lvc_b2_140
            // and lvc_b2_130, so both are taken once before the statement is built.
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            string strDate = DateTime.Now.ToString("yyyy-MM-dd");
            MsResult result = new MsResult();
            StringBuilder strSql = new StringBuilder();
            List<string> sqlArr = new List<string>();

            //判断入库单是否有明细
            strInputIds = SafeIdList(strInputIds);
            // SafeIdList returns an empty string when no part is numeric, for example "abc"; "0"
            // keeps the IN clause valid and matches nothing real, so the detail check below finds
            // no rows.
            if (string.IsNullOrEmpty(strInputIds))
            {
                strInputIds = "0";
            }
            // The detail query matches every id in the list with IN, so the confirmation goes on
            // when at least one of the listed receipts has detail lines.
            List<MsInputRel> list = GetMsInputDetailByInputId(strInputIds);
            if (list.Count > 0)
            {
                //更新入库单为完成状态 
                strSql.Append("update lvc_b2 set lvc_b2_80='407002',");
                // lvc_b2_80 is set to the same value that ValidateInputStatus treats as already
                // confirmed, so a receipt confirmed here is reported by that check on a later
                // attempt.
                strSql.Append("lvc_b2_130='" + strDate + "', lvc_b2_140='" + loginUser.UserId + "'");
                strSql.Append(" where lvc_b2_10 in (" + strInputIds);
                strSql.Append(")");
                sqlArr.Add(strSql.ToString());
                // The builder is cleared once its text is in sqlArr, so the list keeps the
                // statement and the builder is ready for reuse.
                strSql.Remove(0, strSql.ToString().Length);

                try
                {
                    // A positive affected count is taken as success; zero, meaning no listed
                    // receipt id matched, gives "-1".
                    int rows = DataAccessor.ExecuteNonQuery(sqlArr);
                    if (rows > 0)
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
                catch (Exception)
                {
                    // Any exception from the update becomes the generic "-999" result instead of
                    // leaving this method.
                    result.resultNum = "-999";
                    result.resultMsg = "操作失败:服务器忙,请稍后再试！";
                }
            }
            else
            {
                result.resultNum = "-1";
                result.resultMsg = "入库单明细为空，请填写入库单明细。";
            }
            return result;
        }

        /// <summary>
        /// 获取入库单明细对象
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        private List<MsInputRel> GetMsInputDetailByInputId(string Id)
        {
            // The list is created before the query so that, when an exception is swallowed below,
            // the caller still gets the rows read up to that point, possibly none.
            List<MsInputRel> list = new List<MsInputRel>();
            MsInputRel inputRel;
            string inputIds = string.Empty;
            if (string.IsNullOrEmpty(Id))
            {
                inputIds = "0";
            }
            else
            {
                // Id has already been filtered by ConfirmInput, and filtering again here keeps
                // this method usable on raw input. An input such as "a,b" still ends up as ""
                // after filtering.
                inputIds = SafeIdList(Id);
            }
            try
            {
                StringBuilder strB = new StringBuilder();
                // Each row pairs a detail line with its asset from lvc_a1 and its receipt from
                // lvc_b2 through inner joins, so a detail line whose asset or receipt row is
                // missing is left out. The supplier join is a left join, so a missing supplier
                // only leaves supplierName empty.
                strB.Append(" select lvc_r2.*,b.lvc_b2_60 as inputcode,J.LVC_A2_20 AS supplierName");
                strB.Append(" ,a.lvc_a1_10 as assetid,b.lvc_b2_10 as inputid,a.lvc_a1_20 as inputAssetCode,a.lvc_a1_30 as inputAssetName");
                strB.Append("  from lvc_r2 ");
                strB.Append(" inner join lvc_a1 a on a.lvc_a1_10=lvc_r2_10 ");
                strB.Append(" inner join lvc_b2 b on lvc_r2_20=lvc_b2_10 ");
                strB.Append(" LEFT JOIN LVC_A2 J ON LVC_R2_90 = J.LVC_A2_10 ");
                // Uses IN, so inputIds may hold one or more comma-separated numeric ids.
                strB.Append("  where lvc_r2_20 in (" + inputIds + ")");
                using (IDataReader dr = DataAccessor.ExecuteReader(strB.ToString()))
                {
                    while (dr.Read())
                    {
                        inputRel = new MsInputRel();
                        inputRel.str10 = dr["lvc_r2_10"].ToString();
                        inputRel.str20 = dr["lvc_r2_20"].ToString();
                        inputRel.str30 = dr["lvc_r2_30"].ToString();
                        inputRel.str40 = dr["lvc_r2_40"].ToString();
                        inputRel.str70 = dr["lvc_r2_70"].ToString();
                        inputRel.str80 = dr["lvc_r2_80"].ToString();
                        inputRel.str90 = dr["lvc_r2_90"].ToString();
                        inputRel.str100 = dr["lvc_r2_100"].ToString();
                        inputRel.str90Name = dr["supplierName"].ToString();
                        inputRel.str130 = dr["lvc_r2_130"].ToString();
                        inputRel.str320 = dr["lvc_r2_320"].ToString();
                        inputRel.str330 = dr["lvc_r2_330"].ToString();
                        inputRel.str340 = dr["lvc_r2_340"].ToString();
                        // The asset code and name are carried in the two spare baseMeno fields
                        // because MsInputRel has no dedicated fields for them here.
                        inputRel.baseMeno1 = dr["inputAssetCode"].ToString();
                        inputRel.baseMeno2 = dr["inputAssetName"].ToString();
                        list.Add(inputRel);
                    }
                }
            }
            catch (Exception)
            {
            }
            return list;
        }

        /// <summary>
        /// 确认前检查入库单的状态，入库单是否有明细
        /// </summary>
        /// <param name="strInputIds"></param>
        /// <returns></returns>
        public string ValidateInputStatus(string strInputIds)
        {
            // Returns the codes of receipts whose status already holds the confirmed value, joined
            // into one message; an empty string means none of the listed receipts is confirmed.
            string sql = "SELECT LVC_B2_10 as InputId,LVC_B2_60 as InputCode,LVC_B2_80 as InputStatus  from LVC_B2  where LVC_B2_10 IN (" + SafeIdList(strInputIds) + ")";
            StringBuilder failedMsg = new StringBuilder();
            string msg = string.Empty;
            DataTable dt = DataAccessor.ExecuteDataSet(sql).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["InputStatus"].ToString().Equals("407002"))
                    {
                        // Each code is wrapped in 【】 and followed by 、, so two hits build
                        // "【A1】、【B2】、".
                        failedMsg.Append("【").Append(dt.Rows[i]["InputCode"].ToString()).Append("】、");
                    }
                }
                if (!string.IsNullOrEmpty(failedMsg.ToString()))
                {
                    // Cuts at the last 、 to drop the trailing separator, turning "【A1】、【B2】、" into
                    // "【A1】、【B2】".
                    msg = failedMsg.ToString().Substring(0, failedMsg.ToString().LastIndexOf('、'));
                }
            }
            return msg;
        }

        /// <summary>
        /// 确认前判断一个入库单是否存在明细
        /// </summary>
        /// <param name="strInputIds"></param>
        /// <returns></returns>
        public string ValidateInputDetailIsNo(string strInputIds)
        {
            // The left join keeps every listed receipt, and grouping by receipt id, code and
            // detail key gives at most one row per receipt and key instead of one per detail line.
            // Receipts with no detail lines get null for lvc_r2_20, which isnull replaces before
            // the value is read back below.
            string sql = "select lvc_b2_10 ,lvc_b2_60,isnull(lvc_r2_20,'') as lvc_r2_20    from LVC_B2 left join lvc_r2 on lvc_b2_10=lvc_r2_20 where LVC_B2_10 IN (" + SafeIdList(strInputIds) + ") group by lvc_b2_10 ,lvc_b2_60,lvc_r2_20";
            StringBuilder failedMsg = new StringBuilder();
            string msg = string.Empty;
            DataTable dt = DataAccessor.ExecuteDataSet(sql).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Rows whose detail key reads "0" are taken as receipts without detail lines,
                    // and their codes are collected in the same 【】、 format as ValidateInputStatus.
                    if (dt.Rows[i]["lvc_r2_20"].ToString().Equals("0"))
                    {
                        failedMsg.Append("【").Append(dt.Rows[i]["lvc_b2_60"].ToString()).Append("】、");
                    }
                }
                if (!string.IsNullOrEmpty(failedMsg.ToString()))
                {
                    msg = failedMsg.ToString().Substring(0, failedMsg.ToString().LastIndexOf('、'));
                }
            }
            return msg;
        }

        /// <summary>
        /// 获取入库单
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public DataSet GetInput(string ids)
        {
            DataSet ds = new DataSet();
            try
            {
                // Because of the left join a receipt without details still appears once with empty
                // detail columns, and a receipt with n details appears n times.
                string sql = string.Format(@"SELECT * FROM LVC_B2 A LEFT JOIN LVC_R2 B ON A.LVC_B2_10=B.LVC_R2_20
                    WHERE A.LVC_B2_10 IN ({0})", SafeIdList(ids));
                ds = DataAccessor.ExecuteDataSet(sql);
            }
            catch { }
            // Returns an empty DataSet rather than null when the query fails.
            return ds;
        }

        /// <summary>
        /// 删除入库单
        /// </summary>
        /// <param name="strInputIds"></param>
        /// <returns></returns>
        public MsResult DeleteInput(string strInputIds)
        {
            MsResult result = new MsResult();
            StringBuilder strSql = new StringBuilder();
            List<string> sqlArr = new List<string>();

            strInputIds = SafeIdList(strInputIds);
            if (string.IsNullOrEmpty(strInputIds))
            {
                strInputIds = "0";
            }
            //删除入库单明细
            strSql.Append(" delete from lvc_r2 where lvc_r2_20 in (" + strInputIds + ")");
            //删除入库单
            strSql.Append(" delete from lvc_b2 where lvc_b2_10 in (" + strInputIds + ")");
            sqlArr.Add(strSql.ToString());
            strSql.Remove(0, strSql.ToString().Length);
            try
            {
                int rows = DataAccessor.ExecuteNonQuery(sqlArr);
                if (rows > 0)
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
            catch (Exception)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:服务器忙,请稍后再试！";
            }
            return result;
        }

        /// <summary>
        /// 获取物品对象-通过物品编号
        /// </summary>
        /// <param name="codeStr"></param>
        /// <param name="addressId"></param>
        /// <returns></returns>
        public MsLvc GetCodeLvc(string codeStr, string addressId)
        {
            MsLvc returnMsLvc = null;
            try
            {
                // Only assets with LVC_A1_130 = '0' are matched, the same filter GetLowValuesIn
                // applies to its detail items. A null codeStr becomes an empty string, and single
                // quotes are doubled so the value stays inside its SQL literal. addressId is not
                // used in the query.
                string sql = @"SELECT A.*,B.LVC_A4_40 AS LVC_A1_70Name,D.BAS_A1_40 AS LVC_A1_110Name,C.BAS_A1_40 AS LVC_A1_300Name
                FROM LVC_A1 A LEFT JOIN LVC_A4 B ON A.LVC_A1_70=B.LVC_A4_10 LEFT JOIN BAS_A1 C ON A.LVC_A1_300=C.BAS_A1_30 AND C.BAS_A1_20='015' 
                LEFT JOIN BAS_A1 D ON (A.LVC_A1_110=D.BAS_A1_30 AND D.BAS_A1_20='051') WHERE LVC_A1_130='0' and LVC_A1_80='" + (codeStr ?? string.Empty).Replace("'", "''") + "'";

                DataSet ds = DataAccessor.ExecuteDataSet(sql);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Each row overwrites returnMsLvc, so with several matching assets the last
                    // row returned wins; with none, or on an error, the result stays null.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        returnMsLvc = new MsLvc();
                        returnMsLvc.assetId = ds.Tables[0].Rows[i]["LVC_A1_10"].ToString();
                        returnMsLvc.assetCode = ds.Tables[0].Rows[i]["LVC_A1_20"].ToString();
                        returnMsLvc.assetName = ds.Tables[0].Rows[i]["LVC_A1_30"].ToString();
                        returnMsLvc.brand = ds.Tables[0].Rows[i]["LVC_A1_50"].ToString();
                        returnMsLvc.standard = ds.Tables[0].Rows[i]["LVC_A1_60"].ToString();
                        returnMsLvc.category = ds.Tables[0].Rows[i]["LVC_A1_70"].ToString();
                        returnMsLvc.categoryName = ds.Tables[0].Rows[i]["LVC_A1_70Name"].ToString();
                        returnMsLvc.sequenceNumber = ds.Tables[0].Rows[i]["LVC_A1_80"].ToString();
                        // An empty warning threshold is reported as "0" so callers always get a
                        // numeric string for both warningBegin and warningEnd.
                        returnMsLvc.warningBegin = ds.Tables[0].Rows[i]["LVC_A1_90"].ToString() == string.Empty ? "0" : ds.Tables[0].Rows[i]["LVC_A1_90"].ToString();
                        returnMsLvc.warningEnd = ds.Tables[0].Rows[i]["LVC_A1_100"].ToString() == string.Empty ? "0" : ds.Tables[0].Rows[i]["LVC_A1_100"].ToString();
                        returnMsLvc.disabled = ds.Tables[0].Rows[i]["LVC_A1_110Name"].ToString();
                        returnMsLvc.status = ds.Tables[0].Rows[i]["LVC_A1_120"].ToString();
                        returnMsLvc.effect = ds.Tables[0].Rows[i]["LVC_A1_130"].ToString();
                        returnMsLvc.string8 = ds.Tables[0].Rows[i]["LVC_A1_300Name"].ToString();
                    }
                }
            }
            catch { }
            return returnMsLvc;
        }

        /// <summary>
        /// 保存入库单:登记新入库单 已办编辑入库信息
        /// </summary>
        /// <param name="msInput"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public MsResult SaveInput(MsInput msInput, string type)
        {
            // Returns a new MsResult without touching the database.
            return new MsResult();
        }

        /// <summary>
        /// 获取物品入库单对象
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public MsInput GetLowValuesIn(string mid, ref List<MsLvc> list)
        {
            MsInput msInput = null;
            try
            {
                StringBuilder strB = new StringBuilder();
                strB.Append("select *,A.sys_a2_20 as InputDeptName,B.sys_a1_40 as InputName,C.sys_a1_40 as confimRen,D.LVC_A2_20 as str90Name,E.LVC_A5_40 as inputAddress ");
                strB.Append(" from lvc_b2 left join sys_a1 B on B.sys_a1_10=lvc_b2_20");
                strB.Append(" left join sys_a2 A on A.sys_a2_10=lvc_b2_30 ");
                strB.Append(" left join sys_a1 C on C.sys_a1_10=lvc_b2_140 ");
                strB.Append(" left join lvc_a2 D on D.lvc_a2_10=lvc_b2_90 ");
                strB.Append(" left join lvc_a5 E on E.lvc_a5_10=lvc_b2_230 ");
                // The id goes through SafeIdList before being concatenated after "=".
                strB.Append("  where lvc_b2_10=" + SafeIdList(mid));
                using (IDataReader dr = DataAccessor.ExecuteReader(strB.ToString()))
                {
                    // The object is created as soon as the reader opens, so a receipt id with no
                    // matching row yields an MsInput with empty fields rather than null. When more
                    // than one row comes back, the last one read wins.
                    msInput = new MsInput();
                    while (dr.Read())
                    {
                        msInput.str10 = dr["lvc_b2_10"].ToString();
                        msInput.str20 = dr["lvc_b2_20"].ToString();
                        msInput.str20Name = dr["InputName"].ToString();
                        msInput.str30 = dr["lvc_b2_30"].ToString();
                        msInput.str30Name = dr["InputDeptName"].ToString();
                        msInput.str40 = dr["lvc_b2_40"].ToString();
                        msInput.str50 = dr["lvc_b2_50"].ToString();
                        msInput.str60 = dr["lvc_b2_60"].ToString();
                        msInput.str70 = dr["lvc_b2_70"].ToString();
                        msInput.str80 = dr["lvc_b2_80"].ToString();
                        msInput.str130 = dr["lvc_b2_130"].ToString();
                        msInput.str140 = dr["lvc_b2_140"].ToString();
                        msInput.baseMeno1 = dr["confimRen"].ToString();
                        msInput.str90 = dr["lvc_b2_90"].ToString();
                        msInput.str90Name = dr["str90Name"].ToString();
                        msInput.str230 = dr["lvc_b2_230"].ToString();
                        msInput.inputAddress = dr["inputAddress"].ToString();
                    }
                }
                // The detail query is keyed on the id read back from the header row, not on mid,
                // and keeps only assets with LVC_A1_130 = '0', so detail lines of other assets are
                // not returned.
                string strsql = string.Format(@"SELECT  R.LVC_R2_30,R.LVC_R2_40,R.LVC_R2_130,R.LVC_R2_270,A.* ,B.LVC_A4_40 AS LVC_A1_70Name ,
                D.BAS_A1_40 AS LVC_A1_110Name,C.BAS_A1_40 AS LVC_A1_300Name
                FROM LVC_R2 R LEFT join LVC_A1 A ON R.LVC_R2_10=A.LVC_A1_10
                LEFT JOIN LVC_A4 B ON A.LVC_A1_70 = B.LVC_A4_10
                LEFT JOIN BAS_A1 C ON A.LVC_A1_300 = C.BAS_A1_30 AND C.BAS_A1_20 = '015'
                LEFT JOIN BAS_A1 D ON (A.LVC_A1_110=D.BAS_A1_30 AND D.BAS_A1_20='051')
                WHERE LVC_A1_130 = '0' AND R.LVC_R2_20={0} ", msInput.str10);
                DataSet ds = DataAccessor.ExecuteDataSet(strsql);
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
                        msLvc.warningBegin = ds.Tables[0].Rows[i]["LVC_A1_90"].ToString() == string.Empty ? "0" : ds.Tables[0].Rows[i]["LVC_A1_90"].ToString();
                        msLvc.warningEnd = ds.Tables[0].Rows[i]["LVC_A1_100"].ToString() == string.Empty ? "0" : ds.Tables[0].Rows[i]["LVC_A1_100"].ToString();
                        msLvc.disabled = ds.Tables[0].Rows[i]["LVC_A1_110Name"].ToString();
                        msLvc.status = ds.Tables[0].Rows[i]["LVC_A1_120"].ToString();
                        msLvc.effect = ds.Tables[0].Rows[i]["LVC_A1_130"].ToString();
                        msLvc.string8 = ds.Tables[0].Rows[i]["LVC_A1_300Name"].ToString();
                        // string11 to string14 carry the detail-line columns LVC_R2_30, LVC_R2_40,
                        // LVC_R2_270 and LVC_R2_130 alongside the asset fields, in that order.
                        msLvc.string11 = ds.Tables[0].Rows[i]["LVC_R2_30"].ToString();
                        msLvc.string12 = ds.Tables[0].Rows[i]["LVC_R2_40"].ToString();
                        msLvc.string13 = ds.Tables[0].Rows[i]["LVC_R2_270"].ToString();
                        msLvc.string14 = ds.Tables[0].Rows[i]["LVC_R2_130"].ToString();
                        // Items are appended to the caller's list without clearing it first, so a
                        // list passed in with items keeps them in front of the new ones.
                        list.Add(msLvc);
                    }
                }
            }
            catch { }
            // Exceptions are swallowed: the result is null if the failure came before the reader
            // opened, otherwise the header as read so far, with the list holding whatever items
            // were added.
            return msInput;
        }

        /// <summary>
        /// 获取物品入库单对象数据集
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public DataSet GetLowValuesIn(string mid)
        {
            // Always returns null; the overload taking a ref list is the one that loads a receipt.
            return null;
        }

        /// <summary>
        /// 过滤ID列表，只保留数字ID
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        internal static string SafeIdList(string ids)
        {
            // Null or empty input is returned as is, so callers see null or "" and decide the
            // fallback themselves, as ConfirmInput and DeleteInput do with "0".
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            List<string> result = new List<string>();
            foreach (string part in ids.Split(','))
            {
                // Surrounding spaces and single quotes are stripped so quoted lists like
                // "'12','7'" still parse.
                string item = part.Trim().Trim('\'');
                long value;
                // Parts that do not parse as a 64-bit integer are dropped, and kept values are
                // written back in normalized form, so " 12,'007', abc ,-3" becomes "12,7,-3".
                if (long.TryParse(item, out value))
                {
                    result.Add(value.ToString());
                }
            }
            return string.Join(",", result.ToArray());
        }
    }
}
