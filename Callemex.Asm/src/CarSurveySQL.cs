/*
 * Builds SQL text for the ASM_J2 table and runs it through DataAccessor to list, read, update,
 * insert, delete and roll forward those records. Text values are embedded as quoted literals after
 * EscapeSql, and id lists pass through SafeIdList before they go into IN or = clauses. The write
 * methods read the LoginUser under the web session key "LogUserInfo" to stamp who made the change.
 * They report through MsResult: the record id on success, "-1" when no rows changed, and "-999"
 * with the exception message on failure. The read methods instead let database exceptions reach
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using Callemex.Utils;
using Callemex.Message;
using System.Web;
using Callemex.Interface;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    public class CarSurveySQL : ICarSurvey
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote lets the value sit inside a '...' literal, so a'b becomes
            // a''b. Null stays null, and string concatenation then writes it as the empty literal
            // ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 仅允许由数字和逗号组成的Id列表
        /// </summary>
        private static string SafeIdList(string ids)
        {
            // Accepts only digits, commas and whitespace, including the empty string, so "3, 7" is
            // returned unchanged. Anything else, such as "3;x", becomes the text NULL; a
            // comparison with NULL matches no row, so the statement then returns or changes
            // nothing. Null input is returned as null.
            if (ids == null || Regex.IsMatch(ids, @"^[0-9,\s]*$"))
            {
                return ids;
            }
            return "NULL";
        }

        /// <summary>
        /// Lists survey records together with their ASM_J1 row. msQuery.queryText is appended right
        /// after " 1=1 ", so it must begin with its own connector. The placeholders $$str40$$ to
        /// $$str70$$ are rewritten to table-qualified columns: " and $$str50$$='x'" becomes " 1=1
        /// and ASM_J2.ASM_J2_50='x'". Any other placeholder is left as written.
        /// </summary>
        public DataSet GetCarSurveyData(MsQuery msQuery)
        {
            StringBuilder strSQL = new StringBuilder();
            string strWhere = " 1=1 ";
            if (!string.IsNullOrEmpty(msQuery.queryText))
            {
                strWhere += msQuery.queryText;
                strWhere = strWhere.Replace("$$str40$$", "ASM_J2.ASM_J2_40");
                strWhere = strWhere.Replace("$$str50$$", "ASM_J2.ASM_J2_50");
                strWhere = strWhere.Replace("$$str60$$", "ASM_J2.ASM_J2_60");
                strWhere = strWhere.Replace("$$str70$$", "ASM_J2.ASM_J2_70");
            }
            strSQL.Append(" SELECT ");
            strSQL.Append("ASM_J2.ASM_J2_10 as str10,ASM_J2.ASM_J2_20 as str20,");
            strSQL.Append("ASM_J2.ASM_J2_30 as str30,ASM_J2.ASM_J2_40 as str40,");
            strSQL.Append("ASM_J2.ASM_J2_50 as str50,ASM_J2.ASM_J2_60 as str60,");
            strSQL.Append("ASM_J2.ASM_J2_70 as str70,ASM_J2.ASM_J2_80 as str80,");
            strSQL.Append("ASM_J2.ASM_J2_90 as str90,ASM_J2.ASM_J2_100 as str100,");
            strSQL.Append("ASM_J2.ASM_J2_110 as str110,ASM_J2.ASM_J2_120 as str120,");
            strSQL.Append("ASM_J2.ASM_J2_130 as str130,ASM_J2.ASM_J2_140 as str140,");
            strSQL.Append("ASM_J2.ASM_J2_150 as str150,ASM_J2.ASM_J2_160 as str160,");
            strSQL.Append("ASM_J2.ASM_J2_170 as str170,ASM_J2.ASM_J2_180 as str180,");
            strSQL.Append("ASM_J2.ASM_J2_190 as str190,ASM_J2.ASM_J2_200 as str200,");
            strSQL.Append("ASM_J2.ASM_J2_210 as str210,ASM_J2.ASM_J2_220 as str220,");
            strSQL.Append("ASM_J2.ASM_J2_230 as str230,ASM_J2.ASM_J2_240 as str240,");
            strSQL.Append("ASM_J2.ASM_J2_250 as str250,ASM_J2.ASM_J2_260 as str260,");
            strSQL.Append("ASM_J2.ASM_J2_270 as str270,ASM_J2.ASM_J2_280 as str280,");
            strSQL.Append("ASM_J2.ASM_J2_290 as str290,ASM_J2.ASM_J2_300 as str300,");
            // Besides the thirty ASM_J2 columns aliased str10 to str300, two columns of the joined
            // ASM_J1 row come back as chepai and assetId.
            strSQL.Append(" J1.ASM_J1_100 AS chepai,J1.ASM_J1_20 AS assetId ");
            strSQL.Append(" FROM ASM_J2 ");
            // This is an inner join, so a survey row whose ASM_J2_20 has no matching ASM_J1_10 is
            // left out of the list.
            strSQL.Append(" INNER JOIN ASM_J1 J1 ON J1.ASM_J1_10=ASM_J2_20");
            strSQL.Append(" WHERE " + strWhere + "");
            // Rows come back with the highest ASM_J2_40 first.
            strSQL.Append(" ORDER BY ASM_J2_40 DESC");
            DataSet dsResult = new DataSet();
            // Any error from the query is thrown on to the caller, unlike the write methods below,
            // which turn errors into an MsResult.
            try
            {
                dsResult = DataAccessor.ExecuteDataSet(strSQL.ToString());
            }
            catch (Exception err)
            {
                throw err;
            }
            strSQL.Clear();
            strSQL = null;
            return dsResult;
        }

        /// <summary>
        /// 依据ID查询显示车辆年检信息
        /// 一般用于查看和修改
        /// </summary>
        /// <param name="str10">ID</param>
        /// <returns>返回车辆年检信息</returns>
        public MsCarSurvey GetCarSurveyByID(string str10)
        {
            StringBuilder strSQL = new StringBuilder();
            MsCarSurvey msModel = new MsCarSurvey();
            strSQL.Append(" SELECT ASM_J2_10, ASM_J2_20, ASM_J2_30, ASM_J2_40, ASM_J2_50, ASM_J2_60, ");
            strSQL.Append(" ASM_J2_70, ASM_J2_80, ASM_J2_90, ASM_J2_100, ASM_J2_110, ASM_J2_120, ASM_J2_130, ");
            strSQL.Append(" ASM_J2_140, ASM_J2_150, ASM_J2_160, ASM_J2_170, ASM_J2_180, ASM_J2_190, ASM_J2_200,");
            strSQL.Append(" ASM_J2_210, ASM_J2_220, ASM_J2_230, ASM_J2_240, ASM_J2_250, ");
            strSQL.Append(" ASM_J2_260, ASM_J2_270, ASM_J2_280, ASM_J2_290, ASM_J2_300 ");
            strSQL.Append(" FROM ASM_J2 ");
            strSQL.Append(" where ASM_J2_10 in (" + SafeIdList(str10) + ")");
            try
            {
                using (IDataReader dr = DataAccessor.ExecuteReader(strSQL.ToString()))
                {
                    while (dr.Read())
                    {
                        // A database NULL reads as DBNull, whose ToString is "", so empty columns
                        // arrive as empty strings, not null.
                        msModel.str10 = dr["ASM_J2_10"].ToString();
                        msModel.str20 = dr["ASM_J2_20"].ToString();
                        msModel.str30 = dr["ASM_J2_30"].ToString();
                        msModel.str40 = dr["ASM_J2_40"].ToString();
                        msModel.str50 = dr["ASM_J2_50"].ToString();
                        msModel.str60 = dr["ASM_J2_60"].ToString();
                        msModel.str70 = dr["ASM_J2_70"].ToString();
                        msModel.str80 = dr["ASM_J2_80"].ToString();
                        msModel.str90 = dr["ASM_J2_90"].ToString();
                        msModel.str100 = dr["ASM_J2_100"].ToString();
                        msModel.str110 = dr["ASM_J2_110"].ToString();
                        msModel.str120 = dr["ASM_J2_120"].ToString();
                        msModel.str130 = dr["ASM_J2_130"].ToString();
                        msModel.str140 = dr["ASM_J2_140"].ToString();
                        msModel.str150 = dr["ASM_J2_150"].ToString();
                        msModel.str160 = dr["ASM_J2_160"].ToString();
                        msModel.str170 = dr["ASM_J2_170"].ToString();
                        msModel.str180 = dr["ASM_J2_180"].ToString();
                        msModel.str190 = dr["ASM_J2_190"].ToString();
                        msModel.str200 = dr["ASM_J2_200"].ToString();
                        msModel.str210 = dr["ASM_J2_210"].ToString();
                        msModel.str220 = dr["ASM_J2_220"].ToString();
                        msModel.str230 = dr["ASM_J2_230"].ToString();
                        msModel.str240 = dr["ASM_J2_240"].ToString();
                        msModel.str250 = dr["ASM_J2_250"].ToString();
                        msModel.str260 = dr["ASM_J2_260"].ToString();
                        msModel.str270 = dr["ASM_J2_270"].ToString();
                        msModel.str280 = dr["ASM_J2_280"].ToString();
                        msModel.str290 = dr["ASM_J2_290"].ToString();
                        msModel.str300 = dr["ASM_J2_300"].ToString();
                    }
                    dr.Close();
                    dr.Dispose();

                }
                strSQL.Clear();
                strSQL = null;
                return msModel;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// 修改车辆年检信息
        /// </summary>
        /// <param name="msModel"></param>
        /// <returns></returns>
        public MsResult UpCarSurvey(MsCarSurvey msModel)
        {
            StringBuilder strSQL = new StringBuilder();
            LoginUser CurrentSession = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            strSQL.Append("update ASM_J2 set ");
            strSQL.Append(" ASM_J2_20='" + EscapeSql(msModel.str20) + "',");            // 车辆基础信息ID
            strSQL.Append(" ASM_J2_30='" + EscapeSql(msModel.str30) + "',");            // 年检是否过期: 0否, 1是
            strSQL.Append(" ASM_J2_40='" + EscapeSql(msModel.str40) + "',");            // 年审日期
            strSQL.Append(" ASM_J2_50='" + EscapeSql(msModel.str50) + "',");            // 年审结论
            strSQL.Append(" ASM_J2_60='" + EscapeSql(msModel.str60) + "',");            // 年审有效期(开始)
            strSQL.Append(" ASM_J2_70='" + EscapeSql(msModel.str70) + "',");            // 年审有效期(结束)
            strSQL.Append(" ASM_J2_80='" + EscapeSql(msModel.str80) + "',");            // 年审月数
            strSQL.Append(" ASM_J2_90='" + EscapeSql(msModel.str90) + "',");           // 年审备注
            strSQL.Append(" ASM_J2_100='" + EscapeSql(msModel.str100) + "',");            // 年检(验车)人
            strSQL.Append(" ASM_J2_110='" + EscapeSql(msModel.str110) + "',");            // 年检(验车)人单位
            // ASM_J2_140 and ASM_J2_150 are always taken from the session user and the clock,
            // never from msModel. ASM_J2_120 and ASM_J2_130, which the insert fills, are not in
            // this SET list and keep their values.
            strSQL.Append(" ASM_J2_140='" + CurrentSession.UserId + "',");            // 修改人
            // Local server time is written as text in a fixed 24-hour format, the same format the
            // insert and FinishSurvey use.
            strSQL.Append(" ASM_J2_150='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',");   // 修改时间
            strSQL.Append(" ASM_J2_160='" + EscapeSql(msModel.str160) + "',");            // 通知提前1个月:0不通知,1已通知
            strSQL.Append(" ASM_J2_170='" + EscapeSql(msModel.str170) + "',");            // 通知提前2个月:0不通知,1已通知
            strSQL.Append(" ASM_J2_180='" + EscapeSql(msModel.str180) + "',");            // 通知提前3个月:0不通知,1已通知
            strSQL.Append(" ASM_J2_190='" + EscapeSql(msModel.str190) + "',");            // 通知提前4个月:0不通知,1已通知
            strSQL.Append(" ASM_J2_200='" + EscapeSql(msModel.str200) + "',");            // 通知提前5个月:0不通知,1已通知
            strSQL.Append(" ASM_J2_210='" + EscapeSql(msModel.str210) + "',");            // 通知提前6个月:0不通知,1已通知
            strSQL.Append(" ASM_J2_220='" + EscapeSql(msModel.str220) + "',");            // 通知提前7个月:0不通知,1已通知
            strSQL.Append(" ASM_J2_230='" + EscapeSql(msModel.str230) + "',");            // 通知提前8个月:0不通知,1已通知
            strSQL.Append(" ASM_J2_240='" + EscapeSql(msModel.str240) + "',");            // 通知提前9个月:0不通知,1已通知
            strSQL.Append(" ASM_J2_250='" + EscapeSql(msModel.str250) + "',");            // 通知提前10个月:0不通知,1已通知
            strSQL.Append(" ASM_J2_260='" + EscapeSql(msModel.str260) + "',");            // 通知提前11个月:0不通知,1已通知
            strSQL.Append(" ASM_J2_270='" + EscapeSql(msModel.str270) + "',");            // 通知提前12个月:0不通知,1已通知
            strSQL.Append(" ASM_J2_280='" + EscapeSql(msModel.str280) + "',");            // 通知提前13个月:0不通知,1已通知
            strSQL.Append(" ASM_J2_290='" + EscapeSql(msModel.str290) + "',");            // 通知提前14个月:0不通知,1已通知
            strSQL.Append(" ASM_J2_300='" + EscapeSql(msModel.str300) + "' ");            // 通知提前15个月:0不通知,1已通知
            // Only the row whose key equals str10 is targeted; the key is compared as a quoted
            // text literal.
            strSQL.Append(" where ASM_J2_10='" + EscapeSql(msModel.str10) + "'");
            MsResult msResult = new MsResult();
            int intResult;
            try
            {
                intResult = DataAccessor.ExecuteNonQuery(strSQL.ToString());
                // Zero rows affected, for example when str10 matches no record, is reported as
                // "-1" and not as an error.
                if (intResult > 0)
                {
                    msResult.resultNum = msModel.str10.ToString();
                    msResult.resultMsg = "保存成功!";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "操作失败:服务器忙,请稍后再试!";
                }
            }
            catch (Exception err)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = err.Message;
            }
            CurrentSession = null;
            strSQL = null;
            return msResult;
        }

        /// <summary>
        /// 增加车辆年检信息
        /// </summary>
        /// <param name="msModel"></param>
        /// <returns></returns>
        public MsResult AddCarSurvey(MsCarSurvey msModel)
        {
            StringBuilder strSQL = new StringBuilder();
            MsResult msResult = new MsResult();
            LoginUser CurrentSession = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            // str[0] is appended to the column list and str[1] to the values list, so the two must
            // match in count and order. Both follow a trailing comma written here, so each must
            // start with a name or a value, not with a comma.
            string[] str = SessionExt.GetSysFieldSQL("ASM_J2");
            int MaxId = DataUtils.GetMaxId("ASM_J2", "ASM_J2_10");
            // The fixed part lists 28 columns: ASM_J2_10 to ASM_J2_130 (13) and ASM_J2_160 to
            // ASM_J2_300 (15). ASM_J2_140 and ASM_J2_150 are left out and are set only by updates.
            strSQL.Append("insert into ASM_J2 (");
            strSQL.Append("ASM_J2_10,ASM_J2_20,ASM_J2_30,ASM_J2_40,ASM_J2_50,");
            strSQL.Append("ASM_J2_60,ASM_J2_70,ASM_J2_80,ASM_J2_90,ASM_J2_100,");
            strSQL.Append("ASM_J2_110,ASM_J2_120,ASM_J2_130,");
            strSQL.Append("ASM_J2_160,ASM_J2_170,ASM_J2_180,ASM_J2_190,ASM_J2_200,");
            strSQL.Append("ASM_J2_210,ASM_J2_220,ASM_J2_230,ASM_J2_240,ASM_J2_250,");
            strSQL.Append("ASM_J2_260,ASM_J2_270,ASM_J2_280,ASM_J2_290,ASM_J2_300,");
            strSQL.Append("" + str[0] + "");
            strSQL.Append(")");
            strSQL.Append("values ( ");
            // The key is written unquoted. Each later Append closes the previous literal and opens
            // the next with "','", giving 28 values: the key, ten msModel fields, the user id, the
            // time and fifteen more msModel fields.
            strSQL.Append(MaxId.ToString() + ",'");
            strSQL.Append(EscapeSql(msModel.str20) + "','");           //  车辆基础信息ID
            strSQL.Append(EscapeSql(msModel.str30) + "','");          //  年检是否过期: 0否, 1是
            strSQL.Append(EscapeSql(msModel.str40) + "','");          //  年审日期
            strSQL.Append(EscapeSql(msModel.str50) + "','");          //  年审结论
            strSQL.Append(EscapeSql(msModel.str60) + "','");          //  年审有效期(开始)
            strSQL.Append(EscapeSql(msModel.str70) + "','");          //  年审有效期(结束)
            strSQL.Append(EscapeSql(msModel.str80) + "','");          //  年审月数
            strSQL.Append(EscapeSql(msModel.str90) + "','");          //  年审备注
            strSQL.Append(EscapeSql(msModel.str100) + "','");          //  年检(验车)人
            strSQL.Append(EscapeSql(msModel.str110) + "','");          //  年检(验车)人单位
            // These two values land in ASM_J2_120 and ASM_J2_130, which UpCarSurvey never
            // overwrites.
            strSQL.Append(CurrentSession.UserId + "','");  //  创建人
            strSQL.Append(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','");         //  创建时间
            strSQL.Append(EscapeSql(msModel.str160) + "','");          //  通知提前1个月:0不通知,1已通知
            strSQL.Append(EscapeSql(msModel.str170) + "','");          //  通知提前2个月:0不通知,1已通知
            strSQL.Append(EscapeSql(msModel.str180) + "','");          //  通知提前3个月:0不通知,1已通知
            strSQL.Append(EscapeSql(msModel.str190) + "','");          //  通知提前4个月:0不通知,1已通知
            strSQL.Append(EscapeSql(msModel.str200) + "','");          //  通知提前5个月:0不通知,1已通知
            strSQL.Append(EscapeSql(msModel.str210) + "','");          //  通知提前6个月:0不通知,1已通知
            strSQL.Append(EscapeSql(msModel.str220) + "','");          //  通知提前7个月:0不通知,1已通知
            strSQL.Append(EscapeSql(msModel.str230) + "','");          //  通知提前8个月:0不通知,1已通知
            strSQL.Append(EscapeSql(msModel.str240) + "','");          //  通知提前9个月:0不通知,1已通知
            strSQL.Append(EscapeSql(msModel.str250) + "','");          //  通知提前10个月:0不通知,1已通知
            strSQL.Append(EscapeSql(msModel.str260) + "','");          //  通知提前11个月:0不通知,1已通知
            strSQL.Append(EscapeSql(msModel.str270) + "','");          //  通知提前12个月:0不通知,1已通知
            strSQL.Append(EscapeSql(msModel.str280) + "','");          //  通知提前13个月:0不通知,1已通知
            strSQL.Append(EscapeSql(msModel.str290) + "','");          //  通知提前14个月:0不通知,1已通知
            strSQL.Append(EscapeSql(msModel.str300) + "',");          // 通知提前15个月:0不通知,1已通知
            strSQL.Append(str[1] + ")");
            int intResult;
            try
            {
                intResult = DataAccessor.ExecuteNonQuery(strSQL.ToString());
                // On success the reported id is the generated key, not a value from msModel.
                if (intResult > 0)
                {
                    msResult.resultNum = MaxId.ToString();
                    msResult.resultMsg = "保存成功!";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "操作失败:服务器忙,请稍后再试!";
                }
            }
            catch (Exception err)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = err.Message;
            }
            str = null;
            CurrentSession = null;
            strSQL = null;
            return msResult;
        }

        /// <summary>
        /// 删除车辆年检信息
        /// </summary>
        /// <param name="njIds">年检记录id</param>
        /// <returns></returns>
        public MsResult DeleteSurveyById(string njIds)
        {
            MsResult msResult = new MsResult();
            try
            {
                if (!string.IsNullOrEmpty(njIds))
                {
                    List<string> sqlList = new List<string>();
                    string delSql = "DELETE FROM ASM_J2 WHERE ASM_J2_10 IN (" + SafeIdList(njIds) + ")";
                    sqlList.Add(delSql);
                    // The statement goes through the list overload of ExecuteNonQuery. Any
                    // positive count is reported as "1", not as the number of rows deleted.
                    int count = DataAccessor.ExecuteNonQuery(sqlList);
                    sqlList = null;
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
                else
                {
                    msResult.resultNum = "-990";
                    msResult.resultMsg = "缺少删除车辆保险记录的Id！";
                }
            }
            catch (Exception err)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = err.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 完成本次车辆年检，并增加下一次车辆年检
        /// </summary>
        /// <param name="njId">年检记录id</param>
        /// <returns></returns>
        public MsResult FinishSurvey(string njId)
        {
            MsResult msResult = new MsResult();
            try
            {
                List<string> sqlList = new List<string>();

                #region 增加下一轮年检
                StringBuilder sb = new StringBuilder();

                // Unlike UpCarSurvey and AddCarSurvey, the session is read inside the try block,
                // so a missing session entry comes back as "-999".
                LoginUser CurrentSession = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                string[] str = SessionExt.GetSysFieldSQL("ASM_J2");
                int MaxId = DataUtils.GetMaxId("ASM_J2", "ASM_J2_10");
                sb.Append("insert into ASM_J2 (");
                sb.Append("ASM_J2_10,ASM_J2_20,ASM_J2_30,ASM_J2_40,ASM_J2_50,");
                sb.Append("ASM_J2_60,ASM_J2_70,ASM_J2_80,ASM_J2_90,ASM_J2_100,");
                sb.Append("ASM_J2_110,ASM_J2_120,ASM_J2_130,");
                sb.Append("ASM_J2_160,ASM_J2_170,ASM_J2_180,ASM_J2_190,ASM_J2_200,");
                sb.Append("ASM_J2_210,ASM_J2_220,ASM_J2_230,ASM_J2_240,ASM_J2_250,");
                sb.Append("ASM_J2_260,ASM_J2_270,ASM_J2_280,ASM_J2_290,ASM_J2_300,");
                // As in AddCarSurvey, str[0] and str[1] add matching system columns and values
                // after the fixed ones.
                sb.Append(str[0]);
                sb.Append(")");
                sb.Append(" select ");
                // The select list must mirror the insert column list above in order: the new key
                // first, then ASM_J2_20 to ASM_J2_50 copied as they stand.
                sb.Append(MaxId).Append(",ASM_J2_20,ASM_J2_30,ASM_J2_40,ASM_J2_50,");
                // The new period starts one day after the old end date ASM_J2_70; style 23 writes
                // the result as yyyy-mm-dd text.
                sb.Append(" convert(varchar(100),dateadd(day,1,convert(datetime,asm_j2_70)),23) as ASM_J2_60,");
                // The new end date is the old end date plus ASM_J2_80 months. An old end on day D
                // with ASM_J2_80 = 12 gives a period from D + 1 day to D + 12 months. A
                // non-numeric ASM_J2_80 or an unparsable ASM_J2_70 makes the database raise an
                // error, reported as "-999".
                sb.Append(" convert(varchar(100),dateadd(month,convert(int,asm_j2_80),convert(datetime,asm_j2_70)),23) as ASM_J2_70,");
                sb.Append("ASM_J2_80,ASM_J2_90,ASM_J2_100,");
                // The session user id, written unquoted, and the current time fill ASM_J2_120 and
                // ASM_J2_130 of the new row.
                sb.Append("ASM_J2_110,").Append(CurrentSession.UserId).Append(",'").Append(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append("',");  // 创建人 创建时间
                sb.Append("ASM_J2_160,ASM_J2_170,ASM_J2_180,ASM_J2_190,ASM_J2_200,");
                sb.Append("ASM_J2_210,ASM_J2_220,ASM_J2_230,ASM_J2_240,ASM_J2_250,");
                sb.Append("ASM_J2_260,ASM_J2_270,ASM_J2_280,ASM_J2_290,ASM_J2_300,");
                sb.Append(str[1]).Append(" from ASM_J2 WHERE ASM_J2_10=").Append(SafeIdList(njId));

                // The insert is queued before the update, so it copies the record as it stands
                // before ASM_J2_30 is set to '1'.
                sqlList.Add(sb.ToString());
                #endregion 增加下一轮年检

                sb.Clear();
                #region 完成本次年检，设置状态和修改人信息
                // Marks the old record: ASM_J2_30 becomes '1', and ASM_J2_140 and ASM_J2_150
                // record the session user and the time.
                sb.Append(" UPDATE ASM_J2 SET ASM_J2_30='1',ASM_J2_140=" + CurrentSession.UserId + ",");
                sb.Append(" ASM_J2_150='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                sb.Append(" WHERE ASM_J2_10=" + SafeIdList(njId));
                #endregion 完成本次年检，设置状态和修改人信息

                sqlList.Add(sb.ToString());
                sb.Clear();

                // Success is judged on the count returned for the whole list; resultNum then holds
                // the new record's key.
                int intResult = DataAccessor.ExecuteNonQuery(sqlList);
                if (intResult > 0)
                {
                    msResult.resultNum = MaxId.ToString();
                    msResult.resultMsg = "操作成功，下一周期的年检单已生成！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "操作失败！";
                }
                CurrentSession = null;
                sb = null;
                sqlList = null;
            }
            catch (Exception err)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = err.Message;
            }
            return msResult;
        }
    }
}
