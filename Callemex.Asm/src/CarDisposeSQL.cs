/*
 * Stores and reads vehicle disposal records in table ASM_J8, links each record to its vehicles
 * through ASM_J15, and writes vehicle status changes to ASM_J1, all by building SQL text and
 * running it through DataAccessor. SaveCarDispose chooses between insert and update by whether
 * str10 is set. CarDisposeEnd first calls GetCarDisposeByID and then writes a final status to the
 * record and its linked vehicles. Every user value is spliced in through SqlText, SqlNumber or
 * SqlIdList, which double single quotes and let plain numbers through unquoted. The insert and
 * update paths read the logged-in user from the HTTP session, so they need a live request context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using Callemex.Utils;
using Callemex.Message;
using System.Text;
using Callemex.Interface;
using System.Globalization;
using System.Xml.Linq;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 车辆处置
    /// </summary>
    public class CarDisposeSQL : ICarDispose
    {
        /// <summary>
        /// 保存车辆处置信息
        /// </summary>
        /// <param name="msDispose"></param>
        /// <returns></returns>
        public MsResult SaveCarDispose(MsCarDispose msDispose)
        {
            // Failures are reported through resultNum: "-990" for missing input, "-1" when no row
            // changed, "-999" with the exception message; on success it holds the record id.
            MsResult mr = new MsResult();
            if (null == msDispose)
            {
                mr.resultNum = "-990";
                mr.resultMsg = "缺少要保存的维修信息！";
            }
            else
            {
                // A non-empty str10 is treated as the key of an existing ASM_J8 row, so a new
                // record must arrive with str10 null or empty or it is routed to an update that
                // may match nothing.
                if (!String.IsNullOrEmpty(msDispose.str10))
                {
                    mr = UpDateCarDispose(msDispose);
                }
                else
                {
                    mr = AddCarDispose(msDispose);
                }
            }
            return mr;
        }

        /// <summary>
        /// 获取维修列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetCarDisposeData(MsQuery msQuery)
        {
            StringBuilder strSQL = new StringBuilder();
            // Starting from " 1=1 " lets the caller's text be appended as is, so queryText must
            // begin with its own connective, for example " and $$str20$$ like '%A%'", which
            // becomes " 1=1  and ASM_J8.ASM_J8_20 like '%A%'".
            string strWhere = " 1=1 ";
            if (!String.IsNullOrEmpty(msQuery.queryText))
            {
                strWhere += msQuery.queryText;
                // The placeholders map list aliases to real columns; note that $$str30$$ and
                // $$str40$$ resolve to the joined name columns, not to the id columns stored in
                // ASM_J8.
                strWhere = strWhere.Replace("$$str20$$", "ASM_J8.ASM_J8_20");
                strWhere = strWhere.Replace("$$str30$$", "SYS_A1.SYS_A1_40");
                strWhere = strWhere.Replace("$$str40$$", "SYS_A2.SYS_A2_20");
                strWhere = strWhere.Replace("$$str50$$", "ASM_J8.ASM_J8_50");
            }
            strSQL.Append(" SELECT ");
            strSQL.Append("ASM_J8.ASM_J8_10 as str10,ASM_J8.ASM_J8_20 as str20,");
            strSQL.Append("ASM_J8.ASM_J8_30 as str30,ASM_J8.ASM_J8_40 as str40,");
            strSQL.Append("ASM_J8.ASM_J8_50 as str50,ASM_J8.ASM_J8_60 as str60,");
            strSQL.Append("ASM_J8.ASM_J8_70 as str70,ASM_J8.ASM_J8_80 as str80,");
            strSQL.Append("ASM_J8.ASM_J8_90 as str90,ASM_J8.ASM_J8_100 as str100,");
            strSQL.Append("ASM_J8.ASM_J8_110 as str110,ASM_J8.ASM_J8_120 as str120,");
            strSQL.Append("ASM_J8.ASM_J8_130 as str130,ASM_J8.ASM_J8_140 as str140,");
            strSQL.Append("ASM_J8.ASM_J8_150 as str150,ASM_J8.ASM_J8_160 as str160,");
            strSQL.Append("ASM_J8.ASM_J8_170 as str170,ASM_J8.ASM_J8_180 as str180,");
            strSQL.Append("ASM_J8.ASM_J8_190 as str190,ASM_J8.ASM_J8_200 as str200,");
            strSQL.Append("ASM_J8.ASM_J8_210 as str210,ASM_J8.ASM_J8_220 as str220,");
            strSQL.Append("ASM_J8.ASM_J8_230 as str230,ASM_J8.ASM_J8_240 as str240,");
            strSQL.Append("ASM_J8.ASM_J8_250 as str250,ASM_J8.ASM_J8_260 as str260,");
            strSQL.Append("ASM_J8.ASM_J8_270 as str270,ASM_J8.ASM_J8_280 as str280,");
            strSQL.Append("ASM_J8.ASM_J8_290 as str290,ASM_J8.ASM_J8_300 as str300,");
            strSQL.Append("ASM_J8.ASM_J8_310 as str310,ASM_J8.ASM_J8_320 as str320,");
            strSQL.Append("ASM_J8.ASM_J8_330 as str330,ASM_J8.ASM_J8_340 as str340,");
            strSQL.Append("ASM_J8.ASM_J8_350 as str350,A.BAS_A1_40 as chuzhiZT,");
            strSQL.Append("SYS_A1.SYS_A1_40 as chuzhiName,SYS_A2.SYS_A2_20 as chuzhiDet");
            strSQL.Append(" FROM ASM_J8 ");
            // All three joins are LEFT JOINs, so a record whose status or category ids have no
            // match is still listed, with chuzhiZT, chuzhiName or chuzhiDet coming back null.
            strSQL.Append(" LEFT JOIN BAS_A1 A ON ASM_J8.ASM_J8_130 = A.BAS_A1_30 ");
            strSQL.Append(" LEFT JOIN SYS_A1 ON ASM_J8.ASM_J8_30 = SYS_A1_10 ");
            strSQL.Append(" LEFT JOIN SYS_A2 ON ASM_J8.ASM_J8_40 = SYS_A2_10 ");
            // Rows are returned newest code first, ordered by ASM_J8_20 descending.
            strSQL.Append(" WHERE ").Append(strWhere).Append(" ORDER BY ASM_J8_20 DESC ").Append("");

            DataSet ds = new DataSet();
            try
            {
                ds = DataAccessor.ExecuteDataSet(strSQL.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            //清理资源
            strSQL.Clear();
            strSQL = null;
            return ds;
        }

        /// <summary>
        /// 获取维修Message
        /// </summary>
        /// <param name="str10"></param>
        /// <returns></returns>
        public MsCarDispose GetCarDisposeByID(string str10)
        {
            StringBuilder strSQL = new StringBuilder();
            MsCarDispose cardisposeMs = new MsCarDispose();

            strSQL.Append(" SELECT ASM_J8_10, ASM_J8_20, ASM_J8_30, ASM_J8_40, ASM_J8_50, ASM_J8_60, ");
            strSQL.Append(" ASM_J8_70, ASM_J8_80, ASM_J8_90, ASM_J8_100, ASM_J8_110, ASM_J8_120, ASM_J8_130, ");
            strSQL.Append(" ASM_J8_140, ASM_J8_150, ASM_J8_160, ASM_J8_170, ASM_J8_180, ASM_J8_190, ASM_J8_200,");
            strSQL.Append(" ASM_J8_210, ASM_J8_220, ASM_J8_230, ASM_J8_240, ASM_J8_250, ");
            strSQL.Append(" ASM_J8_260, ASM_J8_270, ASM_J8_280, ASM_J8_290, ASM_J8_300, ");
            strSQL.Append(" ASM_J8_310, ASM_J8_320, ASM_J8_330, ASM_J8_340, ASM_J8_350, ");
            strSQL.Append(" SYS_A1.SYS_A1_40 as chuzhiName,SYS_A2.SYS_A2_20 as chuzhiDet, ");
            strSQL.Append(" SYS_A1.SYS_A1_10 as chuzhiNameID,SYS_A2.SYS_A2_10 as chuzhiDetID,");
            strSQL.Append(" A.BAS_A1_40 as chuzhiZT ");
            strSQL.Append(" FROM ASM_J8 ");
            strSQL.Append(" LEFT JOIN BAS_A1 A ON ASM_J8.ASM_J8_130 = A.BAS_A1_30 ");
            strSQL.Append(" LEFT JOIN SYS_A1 ON ASM_J8.ASM_J8_30 = SYS_A1_10 ");
            strSQL.Append(" LEFT JOIN SYS_A2 ON ASM_J8.ASM_J8_40 = SYS_A2_10 ");
            // str10 may be a comma list; SqlIdList keeps integer ids unquoted, so "12, 15" gives
            // "in (12,15)".
            strSQL.Append(" where ASM_J8_10 in (").Append(SqlIdList(str10, false)).Append(")");

            try
            {
                IDataReader da = DataAccessor.ExecuteReader(strSQL.ToString());
                using (da)
                {
                    // Each row read overwrites every field, so when several ids match, the fields
                    // of the last row returned are kept; if none match, the fields stay at their
                    // defaults and str10 is left unset, which CarDisposeEnd checks.
                    while (da.Read())
                    {
                        //将查询到的Table数据添加到Message中
                        cardisposeMs.str10 = da["ASM_J8_10"].ToString();
                        cardisposeMs.str20 = da["ASM_J8_20"].ToString();
                        cardisposeMs.str30 = da["chuzhiNameID"].ToString();
                        cardisposeMs.str40 = da["chuzhiDetID"].ToString();
                        cardisposeMs.str30Name = da["chuzhiName"].ToString();
                        cardisposeMs.str40Name = da["chuzhiDet"].ToString();
                        cardisposeMs.str50 = da["ASM_J8_50"].ToString();
                        cardisposeMs.str60 = da["ASM_J8_60"].ToString();
                        cardisposeMs.str70 = da["ASM_J8_70"].ToString();
                        cardisposeMs.str80 = da["ASM_J8_80"].ToString();
                        cardisposeMs.str90 = da["ASM_J8_90"].ToString();
                        cardisposeMs.str100 = da["ASM_J8_100"].ToString();
                        cardisposeMs.str110 = da["ASM_J8_110"].ToString();
                        cardisposeMs.str120 = da["ASM_J8_120"].ToString();
                        cardisposeMs.str130 = da["ASM_J8_130"].ToString();
                        cardisposeMs.str140 = da["ASM_J8_140"].ToString();
                        cardisposeMs.str150 = da["ASM_J8_150"].ToString();
                        cardisposeMs.str160 = da["ASM_J8_160"].ToString();
                        cardisposeMs.str170 = da["ASM_J8_170"].ToString();
                        cardisposeMs.str180 = da["ASM_J8_180"].ToString();
                        cardisposeMs.str190 = da["ASM_J8_190"].ToString();
                        cardisposeMs.str200 = da["ASM_J8_200"].ToString();
                        cardisposeMs.str210 = da["ASM_J8_210"].ToString();
                        cardisposeMs.str220 = da["ASM_J8_220"].ToString();
                        cardisposeMs.str230 = da["ASM_J8_230"].ToString();
                        cardisposeMs.str240 = da["ASM_J8_240"].ToString();
                        cardisposeMs.str250 = da["ASM_J8_250"].ToString();
                        cardisposeMs.str260 = da["ASM_J8_260"].ToString();
                        cardisposeMs.str270 = da["ASM_J8_270"].ToString();
                        cardisposeMs.str280 = da["ASM_J8_280"].ToString();
                        cardisposeMs.str290 = da["ASM_J8_290"].ToString();
                        cardisposeMs.str300 = da["ASM_J8_300"].ToString();
                        cardisposeMs.str310 = da["ASM_J8_310"].ToString();
                        cardisposeMs.str320 = da["ASM_J8_320"].ToString();
                        cardisposeMs.str330 = da["ASM_J8_330"].ToString();
                        cardisposeMs.str340 = da["ASM_J8_340"].ToString();
                        cardisposeMs.str350 = da["ASM_J8_350"].ToString();
                    }
                }

                // The second query collects the vehicles linked to this record through ASM_J15,
                // whose ASM_J15_20 holds the disposal id.
                string strSql = "select asm_j15_10,asm_j15_20,asm_j8_20 from asm_j15 inner join asm_j8 on asm_j8_10 = asm_j15_20 where asm_j15_20=" + SqlIdList(str10, false);
                using (IDataReader reader = DataAccessor.ExecuteReader(strSql))
                {
                    String str8 = String.Empty;
                    String car = String.Empty;
                    while (reader.Read())
                    {
                        // Builds comma-joined lists without a leading comma; for link rows (5, 9)
                        // and (7, 9), car becomes "5,7" and str8 becomes "9,9".
                        car += string.IsNullOrEmpty(car) ? reader["ASM_J15_10"].ToString() : "," + reader["ASM_J15_10"].ToString();
                        str8 += string.IsNullOrEmpty(str8) ? reader["ASM_J15_20"].ToString() : "," + reader["ASM_J15_20"].ToString();
                    }
                    // msrcardispose is assigned even when there are no links, with both lists
                    // empty, so callers can read msrcardispose.str10 without a null check.
                    MsRCarDispose msRCarDispose = new MsRCarDispose();
                       msRCarDispose.str10 = car;
                       msRCarDispose.str20 = str8;
                       cardisposeMs.msrcardispose = msRCarDispose;
                    reader.Close();
                    reader.Dispose();

                    //清理资源
                    strSQL.Clear();
                    strSQL = null;

                    return cardisposeMs;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 更新维修信息
        /// </summary>
        /// <param name="msDispose"></param>
        /// <returns></returns>
        public MsResult UpDateCarDispose(MsCarDispose msDispose)
        {
            StringBuilder strSQL = new StringBuilder();
            //从Session里获取信息
            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            // The modification time comes from DateLib in its time format, while CarDisposeEnd
            // writes its date with DateTime.Now in yyyy-MM-dd form.
            string dateTime = DateLib.GetSysCurDateTime(FormatType.time);

            // ASM_J8_20, the generated code, is not in the SET list, so the code assigned on
            // insert is kept across updates.
            strSQL.Append("update ASM_J8 set ");
            strSQL.Append(" ASM_J8_30='").Append(SqlText(msDispose.str30)).Append("',");//处置方式
            strSQL.Append(" ASM_J8_40='").Append(SqlText(msDispose.str40)).Append("',");//处置细项
            strSQL.Append(" ASM_J8_50='").Append(SqlText(msDispose.str50)).Append("',");//处置时间
            strSQL.Append(" ASM_J8_60='").Append(SqlText(msDispose.str60)).Append("',");//处置依据
            strSQL.Append(" ASM_J8_70=").Append(SqlNumber(msDispose.str70)).Append(",");//入账价值
            strSQL.Append(" ASM_J8_80=").Append(SqlNumber(msDispose.str80)).Append(",");//回收价值
            strSQL.Append(" ASM_J8_90='").Append(SqlText(msDispose.str90)).Append("',");//回收往来单位
            strSQL.Append(" ASM_J8_100='").Append(SqlText(msDispose.str100)).Append("',");//回收时间
            strSQL.Append(" ASM_J8_110='").Append(SqlText(msDispose.str110)).Append("',");//回收人
            strSQL.Append(" ASM_J8_120='").Append(SqlText(msDispose.str120)).Append("',");//审批人
            // Every save through this path writes status 172001 again, the same value
            // AddCarDispose writes; only CarDisposeEnd moves it to 172002.
            strSQL.Append(" ASM_J8_130='").Append("172001").Append("',");//单据状态
            strSQL.Append(" ASM_J8_140='").Append(user.UserId).Append("',");//创建人
            strSQL.Append(" ASM_J8_150='").Append(SqlText(msDispose.str150)).Append("',");//创建时间
            strSQL.Append(" ASM_J8_160='").Append(user.UserId).Append("',");//最后修改人
            strSQL.Append(" ASM_J8_170='").Append(dateTime).Append("',");//最后修改时间
            strSQL.Append(" ASM_J8_180='").Append(SqlText(msDispose.str180)).Append("',");//车辆购置税发票
            strSQL.Append(" ASM_J8_190='").Append(SqlText(msDispose.str190)).Append("',");//车船使用税发票
            strSQL.Append(" ASM_J8_200='").Append(SqlText(msDispose.str200)).Append("',");//道路运输证发票
            strSQL.Append(" ASM_J8_210='").Append(SqlText(msDispose.str210)).Append("',");//驾驶证发票
            strSQL.Append(" ASM_J8_220='").Append(SqlText(msDispose.str220)).Append("',");//营业许可证发票
            strSQL.Append(" ASM_J8_230='").Append(SqlText(msDispose.str230)).Append("',");//年审(营运证)
            strSQL.Append(" ASM_J8_240='").Append(SqlText(msDispose.str240)).Append("',");//年审记录(营运证)
            strSQL.Append(" ASM_J8_250='").Append(SqlText(msDispose.str250)).Append("',");//车辆年审日期
            strSQL.Append(" ASM_J8_260='").Append(SqlText(msDispose.str260)).Append("',");//下次年审日期
            strSQL.Append(" ASM_J8_270='").Append(SqlText(msDispose.str270)).Append("',");//负责年审人
            strSQL.Append(" ASM_J8_280='").Append(SqlText(msDispose.str280)).Append("',");//养路费包月费用起始日期
            strSQL.Append(" ASM_J8_290='").Append(SqlText(msDispose.str290)).Append("',");//养路费包月费用到期日期
            strSQL.Append(" ASM_J8_300='").Append(SqlText(msDispose.str300)).Append("',");//养路费发票
            strSQL.Append(" ASM_J8_310='").Append(SqlText(msDispose.str310)).Append("',");//购置税保险发票
            strSQL.Append(" ASM_J8_320='").Append(SqlText(msDispose.str320)).Append("',");//使用税保险发票
            strSQL.Append(" ASM_J8_330='").Append(SqlText(msDispose.str330)).Append("',");//交通事故险
            strSQL.Append(" ASM_J8_340='").Append(SqlText(msDispose.str340)).Append("',");//商业险
            strSQL.Append(" ASM_J8_350='").Append(SqlText(msDispose.str350)).Append("' ");//玻璃险
            // The row is selected by the quoted str10; if no row has that key, ExecuteNonQuery
            // returns 0 and the method reports "-1".
            strSQL.Append(" where ASM_J8_10='").Append(SqlText(msDispose.str10)).Append("'");

            MsResult mr = new MsResult();
            try
            {
                int retn;
                retn = DataAccessor.ExecuteNonQuery(strSQL.ToString());

                // Success is judged only by the affected-row count reported by DataAccessor.
                if (retn > 0)
                {
                    // On success the caller gets the record id back in resultNum.
                    mr.resultNum = msDispose.str10.ToString();
                    mr.resultMsg = "保存成功!";
                }
                else
                {
                    mr.resultNum = "-1";
                    mr.resultMsg = "操作失败:服务器忙,请稍后再试!";
                }
            }
            catch (Exception e)
            {
                mr.resultNum = "-999";
                mr.resultMsg = e.Message;
            }
            //清理资源
            user = null;
            strSQL = null;
            return mr;
        }

        /// <summary>
        /// 插入维修信息
        /// </summary>
        /// <param name="msDispose"></param>
        /// <returns></returns>
        public MsResult AddCarDispose(MsCarDispose msDispose)
        {
            List<string> sqlArray = new List<string>();
            StringBuilder strSQL = new StringBuilder();
            MsRCarDispose msRAssCar = new MsRCarDispose();
            MsResult mr = new MsResult();

            //从Session里获取信息
            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string dateTime = DateLib.GetSysCurDateTime(FormatType.time);
            // sysField[0] is appended straight after the trailing comma of the column list and
            // sysField[1] after the trailing comma of the value list, so each must start with a
            // column name or value and hold matching counts.
            string[] sysField = SessionExt.GetSysFieldSQL("ASM_J8");//用来拼写系统字段的Sql语句

            //初始化Code接口
            CommonCodeInterface codeInterface = new CommonCodeInterface();
            string codeRow = String.Empty;
            // The code is generated from template "052024" and stored as ASM_J8_20; it is created
            // before the insert runs, whether or not the insert then succeeds.
            XElement codeXele = codeInterface.CreateCode("052024");
            codeRow = codeInterface.ParseCode(codeXele);

            // intId is both the new ASM_J8 key and the disposal id written into every ASM_J15 link
            // row, so the header and its links share one value.
            int intId = DataUtils.GetMaxId("ASM_J8", "ASM_J8_10");
            //ASM_J8
            strSQL.Append("insert into ASM_J8 (");
            strSQL.Append("ASM_J8_10,ASM_J8_20,ASM_J8_30,ASM_J8_40,ASM_J8_50,");
            strSQL.Append("ASM_J8_60,ASM_J8_70,ASM_J8_80,ASM_J8_90,ASM_J8_100,");
            strSQL.Append("ASM_J8_110,ASM_J8_120,ASM_J8_130,ASM_J8_140,ASM_J8_150,");
            strSQL.Append("ASM_J8_160,ASM_J8_170,ASM_J8_180,ASM_J8_190,ASM_J8_200,");
            strSQL.Append("ASM_J8_210,ASM_J8_220,ASM_J8_230,ASM_J8_240,ASM_J8_250,");
            strSQL.Append("ASM_J8_260,ASM_J8_270,ASM_J8_280,ASM_J8_290,ASM_J8_300,");
            strSQL.Append("ASM_J8_310,ASM_J8_320,ASM_J8_330,ASM_J8_340,ASM_J8_350,");
            strSQL.Append("");
            strSQL.Append(sysField[0]);
            strSQL.Append(")");
            strSQL.Append("values ( ");
            // The id goes in unquoted and the value list then opens a quote for the code, so each
            // Append ends with the delimiter the next value needs.
            strSQL.Append(intId.ToString()).Append(",'");//ID
            strSQL.Append(codeRow).Append("','");//编号
            strSQL.Append(SqlText(msDispose.str30)).Append("','");//处置类别
            strSQL.Append(SqlText(msDispose.str40)).Append("','");//处置细项
            strSQL.Append(SqlText(msDispose.str50)).Append("','");//处置时间
            strSQL.Append(SqlText(msDispose.str60)).Append("',");//处置依据
            strSQL.Append(SqlNumber(msDispose.str70)).Append(",");//入账价值
            strSQL.Append(SqlNumber(msDispose.str80)).Append(",'");//回收价值
            strSQL.Append(SqlText(msDispose.str90)).Append("','");
            strSQL.Append(SqlText(msDispose.str100)).Append("','");
            strSQL.Append(SqlText(msDispose.str110)).Append("','");
            strSQL.Append(SqlText(msDispose.str120)).Append("','");
            // New records start in status 172001.
            strSQL.Append("172001','");//单据状态
            strSQL.Append(user.UserId).Append("','");//创建人
            strSQL.Append(dateTime).Append("','");//创建时间
            strSQL.Append(user.UserId).Append("','");//最后修改人
            strSQL.Append(SqlText(msDispose.str170)).Append("','");//最后修改时间
            strSQL.Append("-1").Append("','");
            strSQL.Append(SqlText(msDispose.str190)).Append("','");
            strSQL.Append(SqlText(msDispose.str200)).Append("','");
            strSQL.Append(SqlText(msDispose.str210)).Append("','");
            strSQL.Append(SqlText(msDispose.str220)).Append("','");
            strSQL.Append(SqlText(msDispose.str230)).Append("','");
            strSQL.Append(SqlText(msDispose.str240)).Append("','");
            strSQL.Append(SqlText(msDispose.str250)).Append("','");//车辆年审日期
            strSQL.Append(SqlText(msDispose.str260)).Append("','");//下次年审日期
            strSQL.Append(SqlText(msDispose.str270)).Append("','");//负责年审人
            strSQL.Append(SqlText(msDispose.str280)).Append("','");//养路费包月费用起始日期
            strSQL.Append(SqlText(msDispose.str290)).Append("','");//养路费包月费用到期日期
            strSQL.Append(SqlText(msDispose.str300)).Append("','");//养路费发票
            strSQL.Append(SqlText(msDispose.str310)).Append("','");//购置税保险发票
            strSQL.Append(SqlText(msDispose.str320)).Append("','");//使用税保险发票
            strSQL.Append(SqlText(msDispose.str330)).Append("','");//交通事故险
            strSQL.Append(SqlText(msDispose.str340)).Append("','");//商业险
            strSQL.Append(SqlText(msDispose.str350)).Append("',");//玻璃险
            // sysField[1] closes the value list, so the statement is only valid when it supplies
            // as many values as sysField[0] names columns.
            strSQL.Append(sysField[1]).Append(")");

            sqlArray.Add(strSQL.ToString());
            strSQL.Clear();

            // msDispose.msrcardispose and its str10 must be non-null; this runs outside the try,
            // so a missing list throws to the caller instead of producing a "-999" result.
            string[] asmIDStr = msDispose.msrcardispose.str10.Split(',');

            // For str10 "5,7" this queues two link rows, (5, 'intId') and (7, 'intId'); SqlIdList
            // with quoteAll false leaves integer vehicle ids unquoted.
            for (int i = 0; i < asmIDStr.Length; i++)
            {
                strSQL.Append("insert into ASM_J15 (");
                strSQL.Append("ASM_J15_10,ASM_J15_20 ");
                strSQL.Append(")");
                strSQL.Append(" values ( ");
                strSQL.Append(SqlIdList(asmIDStr[i], false)).Append(",'");//车辆ID
                strSQL.Append(intId.ToString()).Append("'");//处置ID
                strSQL.Append(")");

                sqlArray.Add(strSQL.ToString());
                strSQL.Clear();
            }

            string[] array = msDispose.msrcardispose.str10.Split(',');

            // array and asmIDStr come from the same split, so both have the same length and index
            // i names the same vehicle in both loops.
            for (int i = 0; i < asmIDStr.Length; i++)
            {
                // Each linked vehicle gets asm_j1_710 set to '1'.
                strSQL.Append(" update asm_j1 set asm_j1_710 = '1' where asm_j1_10 ='" + SqlText(array[i]) + "'");
                sqlArray.Add(strSQL.ToString());
                strSQL.Clear();
            }

            try
            {
                int retn;
                // The header insert, the link inserts and the vehicle updates are handed over
                // together as one list, header first.
                retn = DataAccessor.ExecuteNonQuery(sqlArray);

                strSQL = null;
                sqlArray = null;

                // resultNum carries the new id only when DataAccessor reports more than zero
                // affected rows.
                if (retn > 0)
                {
                    mr.resultNum = intId.ToString();
                    mr.resultMsg = "保存成功!";
                }
                else
                {
                    mr.resultNum = "-1";
                    mr.resultMsg = "操作失败:服务器忙,请稍后再试!";
                }
            }
            catch (Exception e)
            {
                mr.resultNum = "-999";
                mr.resultMsg = e.Message;
            }
            //清理资源
            sysField = null;
            user = null;
            strSQL = null;
            return mr;
        }

        /// <summary>
        /// 删除车辆处置信息
        /// </summary>
        /// <param name="njIds"></param>
        /// <returns></returns>
        public MsResult DeleteDisposeById(string njIds)
        {
            MsResult mr = new MsResult();
            StringBuilder strSql = new StringBuilder();
            List<string> sqlArray = new List<string>();
            try
            {
                // An empty or null id list skips the database and returns "-990".
                if (!String.IsNullOrEmpty(njIds))
                {
                    // Records are removed by id list first, then their ASM_J15 links are removed
                    // by the same list in the next statement.
                    strSql.Append("DELETE FROM ASM_J8 WHERE ASM_J8_10 IN (" + SqlIdList(njIds, false) + ")");
                    sqlArray.Add(strSql.ToString());
                    strSql.Clear();
                    strSql.Append("DELETE FROM ASM_J15 WHERE ASM_J15_20 IN (" + SqlIdList(njIds, false) + ")");
                    sqlArray.Add(strSql.ToString());
                    strSql.Clear();

                    int retn = DataAccessor.ExecuteNonQuery(sqlArray);
                    sqlArray = null;
                    if (retn > 0)
                    {
                        mr.resultNum = "1";
                        mr.resultMsg = "删除成功！";
                    }
                    else
                    {
                        mr.resultNum = "-1";
                        mr.resultMsg = "删除失败！";
                    }
                }
                else
                {
                    mr.resultNum = "-990";
                    mr.resultMsg = "缺少删除车辆保险记录的Id！";
                }
            }
            catch (Exception e)
            {
                mr.resultNum = "-999";
                mr.resultMsg = e.Message;
            }
            return mr;
        }

        /// <summary>
        /// 完成
        /// </summary>
        /// <param name="disposeID"></param>
        /// <returns></returns>
        public MsResult CarDisposeEnd(string disposeID)
        {
            MsResult mr = new MsResult();
            // The record is loaded before the try, so a failing query here throws to the caller
            // rather than becoming a "-999" result.
            MsCarDispose msar = GetCarDisposeByID(disposeID);
            MsRCarDispose msrmc = msar.msrcardispose;
            List<string> sqlArray = new List<string>();
            StringBuilder strSql = new StringBuilder();
            try
            {
                // An unset str10 means GetCarDisposeByID matched no row.
                if (!String.IsNullOrEmpty(msar.str10))
                {
                    // Completion moves the record to status 172002 and overwrites ASM_J8_50 with
                    // today's date in yyyy-MM-dd form.
                    strSql.Append("update ASM_J8 set ASM_J8_130='172002',ASM_J8_50='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' where ASM_J8_10 = '" + SqlText(msar.str10) + "'");
                    sqlArray.Add(strSql.ToString());
                    strSql.Clear();

                    // quoteAll is true here, so every vehicle id is quoted, for example "5,7"
                    // becomes "'5','7'"; with no linked vehicles the list is empty and becomes
                    // "''", which matches only an empty id.
                    strSql.Append(" update ASM_J1 set ASM_J1_90='157006' where ASM_J1_10 in (" + SqlIdList(msrmc.str10, true) + ")");
                    sqlArray.Add(strSql.ToString());
                    strSql.Clear();

                    // retn is the count for the whole list, so the record update alone is enough
                    // to report success.
                    int retn = DataAccessor.ExecuteNonQuery(sqlArray);
                    strSql = null;
                    sqlArray = null;
                    if (retn > 0)
                    {
                        mr.resultNum = "1";
                        mr.resultMsg = "操作成功！";
                    }
                    else
                    {
                        mr.resultNum = "-1";
                        mr.resultMsg = "操作失败！";
                    }
                }
                else
                {
                    mr.resultNum = "-990";
                    mr.resultMsg = "缺少要完成维修的资产ID！";
                }
            }
            catch (Exception e)
            {
                mr.resultNum = "-999";
                mr.resultMsg = e.Message;
            }
            return mr;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // null passes through as null, and appending a null string to a StringBuilder adds
            // nothing, so a null field is written as an empty quoted string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 数值字段：空值写null，非数值按字符串转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlNumber(string value)
        {
            // Null or empty input becomes the SQL keyword null, not a quoted empty string.
            if (String.IsNullOrEmpty(value))
            {
                return "null";
            }
            decimal number;
            // Only an optional leading sign and a decimal point are accepted, with no spaces or
            // group separators, so "12.5" and "-3" pass while "1,000" and " 5" do not.
            if (Decimal.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
            {
                // The original text is returned, not a reformatted number, so "12.50" is written
                // as 12.50.
                return value;
            }
            // Anything else is quoted, for example "1,000" becomes '1,000', leaving the database
            // to convert it or reject it.
            return "'" + SqlText(value) + "'";
        }

        /// <summary>
        /// 逗号分隔的Id列表：整数原样保留，其余按字符串转义
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="quoteAll">是否全部加引号</param>
        /// <returns></returns>
        private static string SqlIdList(string ids, bool quoteAll)
        {
            // For null, quoteAll true gives '' so an IN list still has one element, while quoteAll
            // false gives null, which appends as nothing.
            if (ids == null)
            {
                return quoteAll ? "''" : null;
            }
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                long id;
                // With quoteAll false, a part that parses as a 64-bit integer after trimming is
                // kept bare; "12, 15,a'b" becomes "12,15,'a''b'".
                if (!quoteAll && Int64.TryParse(part, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out id))
                {
                    parts[i] = part;
                }
                else
                {
                    // Parts are trimmed before quoting, so " 7" becomes '7', and an empty part
                    // between two commas becomes ''.
                    parts[i] = "'" + SqlText(part) + "'";
                }
            }
            // Parts are rejoined with bare commas, ready to sit inside an IN (...) list.
            return String.Join(",", parts);
        }
    }
}
