/*
 * Builds SQL text for the ASM_J3 vehicle-insurance table and runs it through DataAccessor,
 * implementing ICarInsurance. Reads return either a DataSet for list views, joined to ASM_J1 for
 * the vehicle and to BAS_A1 for the company name, or a single MsCarInsurance filled from a data
 * reader. Writes (update, insert, delete and rolling a policy into its next period) put string
 * values inside quoted literals escaped by SqlText and pass id lists through SqlIdList. Each write
 * reports through MsResult: a positive affected count means success, zero gives -1, and a caught
 * exception gives -999 with its message. Write methods read the current LoginUser from the HTTP
 * session, so they need a live request with LogUserInfo set.
 */
using System;
using System.Data;

using System.Collections.Generic;
using System.Text;
using System.Web;

using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Utils;
using Callemex.Interface;

namespace Callemex.Asm
{
    /// <summary>
    /// 车辆保险
    /// </summary>
    public class CarInsuranceSQL : ICarInsurance
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil. Null stays null, and StringBuilder.Append of null adds
            // nothing, so a null field is written as the empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的Id列表转换为带引号的SQL列表
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string SqlIdList(string ids)
        {
            // Null or empty input is returned as it is, with no quotes added.
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            string[] parts = ids.Split(',');
            for (int idx = 0; idx < parts.Length; idx++)
            {
                // Each item is trimmed of spaces and of any quotes the caller already put on it,
                // then escaped and quoted again, so "1, '2',3" becomes '1','2','3'.
                parts[idx] = "'" + SqlText(parts[idx].Trim().Trim('\'')) + "'";
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// 获取车辆保险数据
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetCarInsuranceData(MsQuery msQuery)
        {
            StringBuilder sqlStr = new StringBuilder(1024);
            // The condition starts always true so queryText can be appended as it is. queryText
            // must therefore begin with its own connector, such as " and ".
            string whereStr = " 1=1 ";
            //拼接查询条件
            if (!string.IsNullOrEmpty(msQuery.queryText))
            {
                whereStr += msQuery.queryText;
                // queryText names columns through $$strNN$$ placeholders, which are replaced with
                // table-qualified names because the join brings in other tables, e.g. "and
                // $$str30$$>='x'" becomes "and ASM_J3.ASM_J3_30>='x'". Only these six placeholders
                // are mapped; any other one reaches the SQL unchanged.
                whereStr = whereStr.Replace("$$str50$$", "ASM_J3.ASM_J3_50");
                whereStr = whereStr.Replace("$$str30$$", "ASM_J3.ASM_J3_30");
                whereStr = whereStr.Replace("$$str90$$", "ASM_J3.ASM_J3_90");
                whereStr = whereStr.Replace("$$str60$$", "ASM_J3.ASM_J3_60");
                whereStr = whereStr.Replace("$$str70$$", "ASM_J3.ASM_J3_70");
                whereStr = whereStr.Replace("$$str80$$", "ASM_J3.ASM_J3_80");
            }

            sqlStr.Append(" SELECT ");
              // Every ASM_J3 column is aliased strNN so that the DataSet column names match the
              // MsCarInsurance field names used in GetCarInsuranceByID.
              sqlStr.Append("ASM_J3.ASM_J3_10 as str10,ASM_J3.ASM_J3_20 as str20,");//车辆保险ID -- 车辆ID
              sqlStr.Append("ASM_J3.ASM_J3_30 as str30,ASM_J3.ASM_J3_40 as str40,");//登记时间 -- 类型(交强/商业)
              sqlStr.Append("ASM_J3.ASM_J3_50 as str50,ASM_J3.ASM_J3_60 as str60,");//保险公司 -- 险种
              sqlStr.Append("ASM_J3.ASM_J3_70 as str70,ASM_J3.ASM_J3_80 as str80,");//有效期起 -- 有效期止
              sqlStr.Append("ASM_J3.ASM_J3_90 as str90,ASM_J3.ASM_J3_100 as str100,");//可用年限 -- 保险金额
              sqlStr.Append("ASM_J3.ASM_J3_110 as str110,ASM_J3.ASM_J3_120 as str120,");//保险凭证 -- 月保费
              sqlStr.Append("ASM_J3.ASM_J3_130 as str130,ASM_J3.ASM_J3_140 as str140,");//年保费 -- 特约条款
              sqlStr.Append("ASM_J3.ASM_J3_150 as str150,ASM_J3.ASM_J3_160 as str160,");//备注 -- 是否有效  
              sqlStr.Append("ASM_J3.ASM_J3_170 as str170,ASM_J3.ASM_J3_180 as str180,");//操作人 -- 操作时间
              sqlStr.Append("ASM_J3.ASM_J3_190 as str190,ASM_J3.ASM_J3_200 as str200,");//保险编号 -- 自定义1
              sqlStr.Append("ASM_J3.ASM_J3_210 as str210,ASM_J3.ASM_J3_220 as str220,");//自定义2 -- 自定义3
              sqlStr.Append("ASM_J3.ASM_J3_230 as str230,ASM_J3.ASM_J3_240 as str240,");//自定义4 -- 自定义5
              sqlStr.Append("ASM_J3.ASM_J3_250 as str250,ASM_J3.ASM_J3_260 as str260,");//自定义6 -- 自定义7
              sqlStr.Append("ASM_J3.ASM_J3_270 as str270,ASM_J3.ASM_J3_280 as str280,");//自定义8 -- 自定义9
              sqlStr.Append("ASM_J3.ASM_J3_290 as str290,ASM_J3.ASM_J3_300 as str300,");//自定义10 -- 自定义11
              sqlStr.Append("ASM_J3.ASM_J3_310 as str310,ASM_J3.ASM_J3_320 as str320,");//自定义12 -- 自定义13
              sqlStr.Append("ASM_J3.ASM_J3_330 as str330,ASM_J3.ASM_J3_340 as str340, ");//自定义14 -- 自定义15
              // str50name, chepai and assetId come from the joined tables rather than from ASM_J3.
              sqlStr.Append(" B1.BAS_A1_40 AS str50name,J1.ASM_J1_100 AS chepai,J1.ASM_J1_20 AS assetId"); //保险公司名称
            sqlStr.Append(" FROM ASM_J3 ");
              // Inner join: insurance rows whose ASM_J3_20 matches no ASM_J1_10 are left out of
              // the result.
              sqlStr.Append(" INNER JOIN ASM_J1 J1 ON J1.ASM_J1_10=ASM_J3_20");
              // Left join keeps rows that have no matching company; for those rows str50name is
              // DBNull.
              sqlStr.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=ASM_J3_50 ");
              sqlStr.Append(" WHERE ").Append(whereStr).Append("");
              // Newest rows come first, sorted by ASM_J3_30.
              sqlStr.Append(" order by ASM_J3_30 desc");

            DataSet ds = new DataSet();
            try
            {
                // Unlike the write methods, query errors are rethrown to the caller instead of
                // being turned into an MsResult.
                ds = DataAccessor.ExecuteDataSet(sqlStr.ToString());
                sqlStr.Clear();
                sqlStr = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }


        /// <summary>
        /// 根据车辆保险ID获取车辆保险数据
        /// </summary>
        /// <param name="str10"></param>
        /// <returns></returns>
        public MsCarInsurance GetCarInsuranceByID(string str10)
        {
            StringBuilder sqlStr = new StringBuilder(1024);
            MsCarInsurance msData = new MsCarInsurance();
            sqlStr.Append("select ASM_J3_10, ASM_J3_20, ASM_J3_30, ASM_J3_40, ASM_J3_50, ASM_J3_60, ");
            sqlStr.Append("ASM_J3_70, ASM_J3_80, ASM_J3_90, ASM_J3_100, ASM_J3_110, ASM_J3_120, ASM_J3_130, ");
            sqlStr.Append("ASM_J3_140, ASM_J3_150, ASM_J3_160, ASM_J3_170, ASM_J3_180, ASM_J3_190, ");
            sqlStr.Append("ASM_J3_200, ASM_J3_210, ASM_J3_220, ASM_J3_230, ASM_J3_240, ASM_J3_250, ");
            sqlStr.Append("ASM_J3_260, ASM_J3_270, ASM_J3_280, ASM_J3_290, ASM_J3_300, ASM_J3_310, ");
            sqlStr.Append("ASM_J3_320, ASM_J3_330, ASM_J3_340,");
            sqlStr.Append(" B1.BAS_A1_40 AS str50name");
            sqlStr.Append(" FROM ASM_J3 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=ASM_J3_50 ");
            // str10 goes through SqlIdList, so it may hold several comma-separated ids.
            sqlStr.Append(" where ASM_J3_10 in (").Append(SqlIdList(str10)).Append(")");

            try
            {
                using (IDataReader rdr = DataAccessor.ExecuteReader(sqlStr.ToString()))
                {
                    // Every row overwrites the same msData, so when several ids match, the last
                    // row read wins. When none match, a new, unfilled MsCarInsurance is returned.
                    while (rdr.Read())
                    {
                        msData.str10 = rdr["ASM_J3_10"].ToString();
                        msData.str20 = rdr["ASM_J3_20"].ToString();         // 车辆ID
                        msData.str30 = rdr["ASM_J3_30"].ToString();         // 登记时间
                        msData.str40 = rdr["ASM_J3_40"].ToString();         // 状态
                        msData.str50 = rdr["ASM_J3_50"].ToString();         // 保险公司
                        // Comes from the left join; when no company matches, the value is DBNull,
                        // whose ToString is an empty string.
                        msData.str50Name = rdr["str50name"].ToString();         // 保险公司名称
                        msData.str60 = rdr["ASM_J3_60"].ToString();         // 险种
                        msData.str70 = rdr["ASM_J3_70"].ToString();         // 有效期起
                        msData.str80 = rdr["ASM_J3_80"].ToString();         // 有效期止
                        msData.str90 = rdr["ASM_J3_90"].ToString();         // 可用年限
                        msData.str100 = rdr["ASM_J3_100"].ToString();       // 保险金额 
                        msData.str110 = rdr["ASM_J3_110"].ToString();       // 保险凭证
                        msData.str120 = rdr["ASM_J3_120"].ToString();       // 月保费
                        msData.str130 = rdr["ASM_J3_130"].ToString();       // 年保费
                        msData.str140 = rdr["ASM_J3_140"].ToString();       // 特约条款
                        msData.str150 = rdr["ASM_J3_150"].ToString();       // 备注
                        msData.str160 = rdr["ASM_J3_160"].ToString();       // 是否有效
                        msData.str170 = rdr["ASM_J3_170"].ToString();       // 操作人
                        msData.str180 = rdr["ASM_J3_180"].ToString();       // 操作时间
                        msData.str190 = rdr["ASM_J3_190"].ToString();       // 保险编号
                        msData.str200 = rdr["ASM_J3_200"].ToString();       // 自定义1
                        msData.str210 = rdr["ASM_J3_210"].ToString();       // 自定义2
                        msData.str220 = rdr["ASM_J3_220"].ToString();       // 自定义3
                        msData.str230 = rdr["ASM_J3_230"].ToString();       // 自定义4
                        msData.str240 = rdr["ASM_J3_240"].ToString();       // 自定义5
                        msData.str250 = rdr["ASM_J3_250"].ToString();       // 自定义6
                        msData.str260 = rdr["ASM_J3_260"].ToString();       // 自定义7
                        msData.str270 = rdr["ASM_J3_270"].ToString();       // 自定义8
                        msData.str280 = rdr["ASM_J3_280"].ToString();       // 自定义9
                        msData.str290 = rdr["ASM_J3_290"].ToString();       // 自定义10
                        msData.str300 = rdr["ASM_J3_300"].ToString();       // 自定义11
                        msData.str310 = rdr["ASM_J3_310"].ToString();       // 自定义12
                        msData.str320 = rdr["ASM_J3_320"].ToString();       // 自定义13
                        msData.str330 = rdr["ASM_J3_330"].ToString();       // 自定义14
                        msData.str340 = rdr["ASM_J3_340"].ToString();       // 自定义15
                    }
                    rdr.Close();
                    rdr.Dispose();
                }
                sqlStr.Clear();
                sqlStr = null;
                return msData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="msModel"></param>
        public MsResult UpCarInsurance(MsCarInsurance msModel)
        {
            //创建sql
            StringBuilder sqlStr = new StringBuilder(1024);
            List<string> sqlList = new List<string>();
            // The session must hold LogUserInfo. This lookup and the UserId read below run outside
            // the try, so a missing session value throws out of the method instead of producing a
            // -999 result.
            LoginUser userInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            sqlStr.Append("update ASM_J3 set ");
              sqlStr.Append(" ASM_J3_20='").Append(SqlText(msModel.str20)).Append("',");
              sqlStr.Append(" ASM_J3_30='").Append(SqlText(msModel.str30)).Append("',");
              sqlStr.Append(" ASM_J3_40='").Append(SqlText(msModel.str40)).Append("',");
              sqlStr.Append(" ASM_J3_50='").Append(SqlText(msModel.str50)).Append("',");
              // Only ASM_J3_60 is written as SQL null when it is empty; every other field is
              // written as a quoted string, empty ones included.
              sqlStr.Append(" ASM_J3_60=").Append(string.IsNullOrEmpty(msModel.str60) ? "null" : "'" + SqlText(msModel.str60) + "'").Append(",");
              sqlStr.Append(" ASM_J3_70='").Append(SqlText(msModel.str70)).Append("',");
              sqlStr.Append(" ASM_J3_80='").Append(SqlText(msModel.str80)).Append("',");
              sqlStr.Append(" ASM_J3_90='").Append(SqlText(msModel.str90)).Append("',");
              sqlStr.Append(" ASM_J3_100='").Append(SqlText(msModel.str100)).Append("',");
              sqlStr.Append(" ASM_J3_110='").Append(SqlText(msModel.str110)).Append("',");
              sqlStr.Append(" ASM_J3_120='").Append(SqlText(msModel.str120)).Append("',");
              sqlStr.Append(" ASM_J3_130='").Append(SqlText(msModel.str130)).Append("',");
              sqlStr.Append(" ASM_J3_140='").Append(SqlText(msModel.str140)).Append("',");
              sqlStr.Append(" ASM_J3_150='").Append(SqlText(msModel.str150)).Append("',");
              // ASM_J3_180 and ASM_J3_190 get the current user id and the server time. ASM_J3_160
              // and ASM_J3_170 are not in the SET list and keep their stored values, while
              // AddCarInsurance writes the user and time into those two columns.
              sqlStr.Append(" ASM_J3_180='").Append(userInfo.UserId).Append("',");
              sqlStr.Append(" ASM_J3_190='").Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append("',");
              sqlStr.Append(" ASM_J3_200='").Append(SqlText(msModel.str200)).Append("',");
              sqlStr.Append(" ASM_J3_210='").Append(SqlText(msModel.str210)).Append("',");
              sqlStr.Append(" ASM_J3_220='").Append(SqlText(msModel.str220)).Append("',");
              sqlStr.Append(" ASM_J3_230='").Append(SqlText(msModel.str230)).Append("',");
              sqlStr.Append(" ASM_J3_240='").Append(SqlText(msModel.str240)).Append("',");
              sqlStr.Append(" ASM_J3_250='").Append(SqlText(msModel.str250)).Append("',");
              sqlStr.Append(" ASM_J3_260='").Append(SqlText(msModel.str260)).Append("',");
              sqlStr.Append(" ASM_J3_270='").Append(SqlText(msModel.str270)).Append("',");
              sqlStr.Append(" ASM_J3_280='").Append(SqlText(msModel.str280)).Append("',");
              sqlStr.Append(" ASM_J3_290='").Append(SqlText(msModel.str290)).Append("',");
              sqlStr.Append(" ASM_J3_300='").Append(SqlText(msModel.str300)).Append("',");
              sqlStr.Append(" ASM_J3_310='").Append(SqlText(msModel.str310)).Append("',");
              sqlStr.Append(" ASM_J3_320='").Append(SqlText(msModel.str320)).Append("',");
              sqlStr.Append(" ASM_J3_330='").Append(SqlText(msModel.str330)).Append("',");
              sqlStr.Append(" ASM_J3_340='").Append(SqlText(msModel.str340)).Append("' ");
              // The row is picked by str10; if that id matches nothing, the count is zero and the
              // -1 result follows.
              sqlStr.Append(" where ASM_J3_10='").Append(SqlText(msModel.str10)).Append("'");

            sqlList.Add(sqlStr.ToString());
            // Empties the builder after its text has been copied into sqlList.
            sqlStr.Remove(0, sqlStr.ToString().Length);
            MsResult result = new MsResult();
            int integer = 0;
            try
            {
                integer = DataAccessor.ExecuteNonQuery(sqlList);
                if (integer > 0)
                {
                    // On success resultNum carries the existing record id, not a row count.
                    result.resultNum = msModel.str10.ToString(); // 返回车辆保险Id
                    result.resultMsg = "保存成功!";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "操作失败:服务器忙,请稍后再试!";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-999";
                result.resultMsg = ex.Message;
            }
            userInfo = null;
            sqlList = null;
            sqlStr = null;
            return result;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="msModel"></param>
        public MsResult AddCarInsurance(MsCarInsurance msModel)
        {
            //创建sql
            StringBuilder sqlStr = new StringBuilder(1024);
            MsResult result = new MsResult();
            LoginUser userInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            // sysFields[0] is a column-list fragment and sysFields[1] is its matching value
            // fragment. Each is appended after a trailing comma, so both must be non-empty and
            // hold the same number of items.
            string[] sysFields = SessionExt.GetSysFieldSQL("ASM_J3");
            // This id is written as ASM_J3_10 and returned as resultNum on success, so the caller
            // gets the new row's id.
            int iMaxId = DataUtils.GetMaxId("ASM_J3", "ASM_J3_10");
            sqlStr.Append("insert into ASM_J3 (");
            sqlStr.Append("ASM_J3_10,ASM_J3_20,ASM_J3_30,ASM_J3_40,ASM_J3_50,");//车辆保险ID -- 车辆ID -- 登记时间-- 状态 -- 保险公司
            sqlStr.Append("ASM_J3_60,ASM_J3_70,ASM_J3_80,ASM_J3_90,ASM_J3_100,");//险种 -- 有效期起 -- 有效期止-- 可用年限 -- 保险金额
            sqlStr.Append("ASM_J3_110,ASM_J3_120,ASM_J3_130,ASM_J3_140,ASM_J3_150,");//保险凭证 -- 月保费-- 年保费 -- 特约条款-- 备注
            // After ASM_J3_150 the list continues with 160 and 170, which receive the user id and
            // the current time below. ASM_J3_180 and ASM_J3_190 are not inserted.
            sqlStr.Append("ASM_J3_160,ASM_J3_170,ASM_J3_200,");
            sqlStr.Append("ASM_J3_210,ASM_J3_220,ASM_J3_230,ASM_J3_240,ASM_J3_250,");
            sqlStr.Append("ASM_J3_260,ASM_J3_270,ASM_J3_280,ASM_J3_290,ASM_J3_300,");
            sqlStr.Append("ASM_J3_310,ASM_J3_320,ASM_J3_330,ASM_J3_340,");
            sqlStr.Append(sysFields[0]);
            sqlStr.Append(")");
            sqlStr.Append("values ( ");

            // The id goes in unquoted. Each following Append closes the previous literal and opens
            // the next one, so the values must stay in exactly the order of the column list above.
            sqlStr.Append(iMaxId.ToString()).Append(",'");
            sqlStr.Append(SqlText(msModel.str20)).Append("','"); //车辆ID
            sqlStr.Append(SqlText(msModel.str30)).Append("','"); //登记时间
            sqlStr.Append(SqlText(msModel.str40)).Append("','"); //状态
            // The closing text here has no opening quote because the next value may be the bare
            // keyword null.
            sqlStr.Append(SqlText(msModel.str50)).Append("',"); //保险公司
            // 险种 becomes SQL null when empty, as in UpCarInsurance; otherwise it is quoted here,
            // and ",'" reopens the quote for the next value.
            sqlStr.Append(string.IsNullOrEmpty(msModel.str60) ? "null" : "'" + SqlText(msModel.str60) + "'").Append(",'"); //险种
            sqlStr.Append(SqlText(msModel.str70)).Append("','"); //有效期起
            sqlStr.Append(SqlText(msModel.str80)).Append("','"); //有效期止

            sqlStr.Append(SqlText(msModel.str90)).Append("','"); //可用年限
            sqlStr.Append(SqlText(msModel.str100)).Append("','"); //保险金额 
            sqlStr.Append(SqlText(msModel.str110)).Append("','"); //保险凭证
            sqlStr.Append(SqlText(msModel.str120)).Append("','"); //月保费
            sqlStr.Append(SqlText(msModel.str130)).Append("','"); //年保费
            sqlStr.Append(SqlText(msModel.str140)).Append("','"); //特约条款
            sqlStr.Append(SqlText(msModel.str150)).Append("','"); //备注

            // The user id and the timestamp fill ASM_J3_160 and ASM_J3_170, in the positions given
            // by the column list.
            sqlStr.Append(userInfo.UserId).Append("','"); //操作人
            sqlStr.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append("','"); //操作时间

            sqlStr.Append(SqlText(msModel.str200)).Append("','"); //自定义1
            sqlStr.Append(SqlText(msModel.str210)).Append("','"); //自定义2
            sqlStr.Append(SqlText(msModel.str220)).Append("','"); //自定义3
            sqlStr.Append(SqlText(msModel.str230)).Append("','"); //自定义4
            sqlStr.Append(SqlText(msModel.str240)).Append("','"); //自定义5

            sqlStr.Append(SqlText(msModel.str250)).Append("','"); //自定义6
            sqlStr.Append(SqlText(msModel.str260)).Append("','"); //自定义7
            sqlStr.Append(SqlText(msModel.str270)).Append("','"); //自定义8
            sqlStr.Append(SqlText(msModel.str280)).Append("','"); //自定义9
            sqlStr.Append(SqlText(msModel.str290)).Append("','"); //自定义10

            sqlStr.Append(SqlText(msModel.str300)).Append("','"); //自定义11
            sqlStr.Append(SqlText(msModel.str310)).Append("','"); //自定义12
            sqlStr.Append(SqlText(msModel.str320)).Append("','"); //自定义13
            sqlStr.Append(SqlText(msModel.str330)).Append("','"); //自定义14
            // The last model value ends with "'," so that the system value fragment can follow.
            sqlStr.Append(SqlText(msModel.str340)).Append("',"); //自定义15

            sqlStr.Append(sysFields[1]).Append(")");


            int integer = 0;
            try
            {
                // Runs the single-statement overload of ExecuteNonQuery; a positive count means
                // the row was inserted.
                integer = DataAccessor.ExecuteNonQuery(sqlStr.ToString());
                if (integer > 0)
                {
                    result.resultNum = iMaxId.ToString(); // 返回车辆保险Id
                    result.resultMsg = "保存成功!";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "操作失败:服务器忙,请稍后再试!";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-999";
                result.resultMsg = ex.Message;
            }
            userInfo = null;
            sqlStr = null;
            return result;
        }
        /// <summary>
        /// 删除车辆保险记录
        /// </summary>
        /// <returns></returns>
        public MsResult DeleteInsuranceById(string bxIds)
        {
            MsResult msResult = new MsResult();
            try
            {
                // When no ids are given, -990 is returned and the database is never touched.
                if (!string.IsNullOrEmpty(bxIds))
                {
                    List<string> listSql = new List<string>();
                    // SqlIdList quotes each id, so "5,6" gives IN ('5','6').
                    string delSql = "DELETE FROM ASM_J3 WHERE ASM_J3_10 IN (" + SqlIdList(bxIds) + ")";
                    listSql.Add(delSql);
                    int integer = DataAccessor.ExecuteNonQuery(listSql);
                    listSql = null;
                    if (integer > 0)
                    {
                        // Success only needs at least one row deleted; resultNum is "1" here, not
                        // the number of rows deleted.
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
            catch (Exception ex)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 顺移保险有效期，生成下一周期的保险记录
        /// </summary>
        /// <param name="bxId">保险Id</param>
        /// <returns></returns>
        public MsResult FinishInsurance(string bxId)
        {
            MsResult msResult = new MsResult();
            try
            {
                List<string> listSql = new List<string>();
                StringBuilder sqlStr = new StringBuilder();
                LoginUser userInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                string[] sysFields = SessionExt.GetSysFieldSQL("ASM_J3");

                // Id for the successor row that the INSERT…SELECT below creates.
                int iMaxId = DataUtils.GetMaxId("ASM_J3", "ASM_J3_10");
                sqlStr.Append("insert into ASM_J3 (");
                sqlStr.Append("ASM_J3_10,ASM_J3_20,ASM_J3_30,ASM_J3_40,ASM_J3_50,");//车辆保险ID -- 车辆ID -- 登记时间-- 状态 -- 保险公司
                sqlStr.Append("ASM_J3_60,ASM_J3_70,ASM_J3_80,ASM_J3_90,ASM_J3_100,");//险种 -- 有效期起 -- 有效期止-- 可用年限 -- 保险金额
                sqlStr.Append("ASM_J3_110,ASM_J3_120,ASM_J3_130,ASM_J3_140,ASM_J3_150,");//保险凭证 -- 月保费-- 年保费 -- 特约条款-- 备注
                sqlStr.Append("ASM_J3_160,ASM_J3_170,ASM_J3_200,");
                sqlStr.Append("ASM_J3_210,ASM_J3_220,ASM_J3_230,ASM_J3_240,ASM_J3_250,");
                sqlStr.Append("ASM_J3_260,ASM_J3_270,ASM_J3_280,ASM_J3_290,ASM_J3_300,");
                sqlStr.Append("ASM_J3_310,ASM_J3_320,ASM_J3_330,ASM_J3_340,");
                sqlStr.Append(sysFields[0]);
                sqlStr.Append(")");
                // INSERT…SELECT copies the source row's columns in the same order as the column
                // list. Only the id, the two validity dates and the operator/time pair are
                // replaced.
                sqlStr.Append(" select ");
                sqlStr.Append(iMaxId).Append(",ASM_J3_20,ASM_J3_30,ASM_J3_40,ASM_J3_50,ASM_J3_60,");
                // The new start date is the day after the old end date, ASM_J3_80; style 23
                // formats it as yyyy-mm-dd text.
                sqlStr.Append(" convert(varchar(100),dateadd(day,1,convert(datetime,asm_j3_80)),23) as ASM_J3_70,");
                // The new end date adds ASM_J3_90 whole years to the old end date, not to the new
                // start. For an old end date E and ASM_J3_90 = 2, this gives start E plus one day
                // and end E plus two years. ASM_J3_80 must convert to datetime and ASM_J3_90 to
                // int, or the statement fails and the catch reports -999.
                sqlStr.Append(" convert(varchar(100),dateadd(year,convert(int,asm_j3_90),convert(datetime,asm_j3_80)),23) as ASM_J3_80,");
                sqlStr.Append("ASM_J3_90,ASM_J3_100,ASM_J3_110,ASM_J3_120,ASM_J3_130,ASM_J3_140,ASM_J3_150,");
                // The operator and the time fill ASM_J3_160 and ASM_J3_170, matching the layout
                // used by AddCarInsurance.
                sqlStr.Append(userInfo.UserId).Append(",'").Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append("',");
                sqlStr.Append("ASM_J3_200,ASM_J3_210,ASM_J3_220,ASM_J3_230,ASM_J3_240,ASM_J3_250,");
                sqlStr.Append("ASM_J3_260,ASM_J3_270,ASM_J3_280,ASM_J3_290,ASM_J3_300,");
                sqlStr.Append("ASM_J3_310,ASM_J3_320,ASM_J3_330,ASM_J3_340,");
                // When bxId matches no row, the SELECT yields nothing and no successor row is
                // inserted.
                sqlStr.Append(sysFields[1]).Append(" from ASM_J3 WHERE ASM_J3_10='").Append(SqlText(bxId)).Append("'");
                listSql.Add(sqlStr.ToString());
                sqlStr.Clear();

                // The source record then gets ASM_J3_40 = '1' plus a fresh ASM_J3_180/190 stamp.
                // This statement is queued after the insert so the copy reads the source row's
                // ASM_J3_40 before it changes to '1'.
                sqlStr.Append(" UPDATE ASM_J3 SET ASM_J3_40='1',ASM_J3_180=").Append(userInfo.UserId).Append(",");
                sqlStr.Append(" ASM_J3_190='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                sqlStr.Append(" WHERE ASM_J3_10='").Append(SqlText(bxId)).Append("'");
                listSql.Add(sqlStr.ToString());
                sqlStr.Clear();

                // Both statements go to a single ExecuteNonQuery call, and success only requires
                // the returned value to be positive.
                int integer = DataAccessor.ExecuteNonQuery(listSql);
                if (integer > 0)
                {
                    // On success resultNum is the id of the newly created successor record.
                    msResult.resultNum = iMaxId.ToString(); 
                    msResult.resultMsg = "操作成功，下一周期的年检单已生成！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "操作失败！";
                }
                userInfo = null;
                sqlStr = null;
                listSql = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
    }
}
