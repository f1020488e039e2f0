/*
 * Persists and reads three asset tables, ASM_H1 for rooms, ASM_H2 for land use rights and ASM_H3
 * for property, by assembling SQL text in which message field strNN always maps to column
 * TABLE_NN. Each public Save method rejects a null message and routes on str10: when it is empty a
 * row is inserted under a key from DataUtils.GetMaxId, and otherwise the row with that key is
 * updated. The list and edit readers join lookup tables, add the row filter that SysRightInterface
 * builds for the session's logged-in user, and map each row back to a message. Deletes and
 * relation lookups accept comma-separated key lists. Every literal passes through SqlText or
 * SqlInList, and outcomes come back as MsResult codes: the key on success, -1 when nothing
 * changed, -990 on an exception and -999 for a missing message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Interface;
namespace Callemex.Asm
{
    /// <summary>
    /// Holds no fields, so each call stands alone. The user comes from
    /// HttpContext.Current.Session["LogUserInfo"] inside the methods, so these calls need a current
    /// web request with a session.
    /// </summary>
    public class HouseManagementSQL : IHouseManagement
    {     
        /// <summary>保存房间信息
        /// 
        /// </summary>
        public Callemex.Message.MsResult SaveHouseInfo(MsHouseMessage mshousemessage)
        {
            MsResult result = new MsResult();
            // A null message ends here with -999 and no database work, so the private insert and
            // update methods only receive a non-null message when called through this entry.
            if (null == mshousemessage)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            // str10 carries the ASM_H1_10 key. Null or empty means the record is new; any other
            // value, even one that matches no row, goes to the update path, which then reports -1
            // when its WHERE clause finds nothing.
            if (string.IsNullOrEmpty(mshousemessage.str10))
            {
                result = saveHouseMessageInfo(mshousemessage);
            }
            else
            {
                result = updateHouseMessageInfo(mshousemessage);
            }
            return result;
        }
        ///保存
        private MsResult saveHouseMessageInfo(MsHouseMessage mshousemessage)
        {
            // This session read and the timestamp below run before the try block, so a missing
            // HttpContext or session throws to the caller instead of becoming a -990 result.
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string guid = DateLib.GetSysCurDateTime(Utils.FormatType.millisecond);
            Callemex.Message.MsResult mr = new Callemex.Message.MsResult();
            List<string> sqlList = new List<string>();
            try
            {
                System.Text.StringBuilder strSql = new StringBuilder();
                System.Text.StringBuilder strValues = new StringBuilder();
                int resultValue = 0;
                // GetSysFieldSQL returns two pieces that are spliced in raw. Element 0 goes after
                // the last business column in the column list and element 1 after the last
                // business value, so both must name the same columns in the same order, or the
                // INSERT fails on a column count mismatch.
                string[] sysFieldArr = SessionExt.GetSysFieldSQL("ASM_H1");
                // str100 and str110 are the only room fields given a default. An empty value
                // becomes "0", so these two columns receive '0' rather than '', while every other
                // empty field is stored as ''.
                if (string.IsNullOrEmpty(mshousemessage.str100))
                    mshousemessage.str100 = "0";
                if (string.IsNullOrEmpty(mshousemessage.str110))
                    mshousemessage.str110 = "0";
                #region INSERT SQL
                // The 29 business columns run from ASM_H1_10 to ASM_H1_290 in steps of 10, and the
                // values appended below follow exactly this order. Adding or moving a column means
                // editing both lists at the same position.
                strSql.Append("insert into ASM_H1 (");
                strSql.Append("ASM_H1_10,ASM_H1_20,ASM_H1_30,ASM_H1_40,ASM_H1_50,");
                strSql.Append("ASM_H1_60,ASM_H1_70,ASM_H1_80,ASM_H1_90,ASM_H1_100,");
                strSql.Append("ASM_H1_110,ASM_H1_120,ASM_H1_130,ASM_H1_140,ASM_H1_150,");
                strSql.Append("ASM_H1_160,ASM_H1_170,ASM_H1_180,ASM_H1_190,ASM_H1_200,");
                strSql.Append("ASM_H1_210,ASM_H1_220,ASM_H1_230,ASM_H1_240,ASM_H1_250,");
                strSql.Append("ASM_H1_260,ASM_H1_270,ASM_H1_280,ASM_H1_290,");
                // The column list before this ends in a comma, so element 0 of the system fields
                // must contain at least one column name for the statement to parse.
                strSql.Append(sysFieldArr[0]);
                strSql.Append(")");


                strSql.Append("values ( ");
                //主键。字段1  
                resultValue = DataUtils.GetMaxId("ASM_H1", "ASM_H1_10");
                // Each value is written as its text followed by the three characters ',' which
                // close its quote, separate it and open the next one. For key 57 the values so far
                // read '57',' and the next field fills the open quote.
                strSql.Append("'").Append(resultValue.ToString()).Append("','");

                // SqlText doubles single quotes, so text such as O'Neil is stored as O''Neil
                // inside the literal. A null field makes SqlText return null,
                // StringBuilder.Append(string) then adds nothing, and the column receives an empty
                // string.
                strSql.Append(SqlText(mshousemessage.str20)).Append("','");//房间号
                strSql.Append(SqlText(mshousemessage.str30)).Append("','");//房产名称
                strSql.Append(SqlText(mshousemessage.str40)).Append("','");//房间面积
                strSql.Append(SqlText(mshousemessage.str50)).Append("','");//所属楼栋
                strSql.Append(SqlText(mshousemessage.str60)).Append("','");//是否超标 
                strSql.Append(SqlText(mshousemessage.str70)).Append("','");//现使用部门
                strSql.Append(SqlText(mshousemessage.str80)).Append("','");//取得日期 
                strSql.Append(SqlText(mshousemessage.str90)).Append("','");//取得方式
                strSql.Append(SqlText(mshousemessage.str100)).Append("','");//折旧金额 
                strSql.Append(SqlText(mshousemessage.str110)).Append("','");//净值
                strSql.Append(SqlText(mshousemessage.str120)).Append("','");//已提月份
                strSql.Append(SqlText(mshousemessage.str130)).Append("','");//房屋类型 
                strSql.Append(SqlText(mshousemessage.str140)).Append("','");//复制造价 
                strSql.Append(SqlText(mshousemessage.str150)).Append("','");//尚可使用年限
                strSql.Append(SqlText(mshousemessage.str160)).Append("','");//可使用年限 
                strSql.Append(SqlText(mshousemessage.str170)).Append("','");//楼层
                strSql.Append(SqlText(mshousemessage.str180)).Append("','");//下次大修日期 
                strSql.Append(SqlText(mshousemessage.str190)).Append("','");//用途 
                strSql.Append(SqlText(mshousemessage.str200)).Append("','");//地块编号
                strSql.Append(SqlText(mshousemessage.str210)).Append("','");//产权证类型 
                strSql.Append(SqlText(mshousemessage.str220)).Append("','");//房产证号码
                strSql.Append(SqlText(mshousemessage.str230)).Append("','");//产权证面积
                strSql.Append(SqlText(mshousemessage.str240)).Append("','");//房屋座落
                strSql.Append(SqlText(mshousemessage.str250)).Append("','");//合同期限开始
                strSql.Append(SqlText(mshousemessage.str260)).Append("','");//合同期限结束
                strSql.Append(SqlText(mshousemessage.str270)).Append("','");//使用方式
                strSql.Append(SqlText(mshousemessage.str280)).Append("','");//土地使用年限
                // The last business value closes its quote with ', rather than ',' because the
                // next piece is the raw system value list from sysFieldArr[1], which supplies its
                // own quoting.
                strSql.Append(SqlText(mshousemessage.str290)).Append("',");//摘要

                // The closing parenthesis ends the VALUES list, so the statement inserts exactly
                // one row.
                strSql.Append(sysFieldArr[1]).Append(")");//后台数据字段赋值
                #endregion

                // The finished statement is copied into the batch list before the builder is
                // emptied. The list is what DataAccessor.ExecuteNonQuery runs, so clearing the
                // builder afterwards does not affect it.
                sqlList.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                // Only a positive count from ExecuteNonQuery counts as a save. Zero or less maps
                // to -1, and the generated key is then not reported.
                int rsSate = DataAccessor.ExecuteNonQuery(sqlList);
                if (rsSate > 0)
                {
                    // On success the caller gets the generated key as text, e.g. "57". It can
                    // store this in str10 so that the next save of the same message takes the
                    // update path.
                    mr.resultNum = resultValue.ToString();
                    mr.resultMsg = "保存成功！";
                }
                else
                {
                    mr.resultNum = "-1";
                    mr.resultMsg = "保存失败！";
                }

            }
            catch (Exception e)
            {
                // Any exception inside the try is caught and reported as -990, with the
                // exception's message text in resultMsg. This includes failures from GetMaxId,
                // from GetSysFieldSQL or from the database.
                mr.resultNum = "-990";
                mr.resultMsg = e.Message;
            }
            return mr;
        }
        /// <summary>更新
        /// 
        /// </summary>
        private MsResult updateHouseMessageInfo(MsHouseMessage mshousemessage)
        {
            // As on insert, these two lines sit outside the try, so session failures propagate
            // rather than becoming -990.
            string guid = DateLib.GetSysCurDateTime(Utils.FormatType.millisecond);
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            MsResult mr = new MsResult();
            try
            {
                List<string> sqlList = new List<string>();
                System.Text.StringBuilder strSql = new StringBuilder();
                // Through SaveHouseInfo this check always passes, since that method returns -999
                // for a null message before calling here.
                if (null != mshousemessage)
                {
                    // These are the same defaults as on insert, so an edit that clears str100 or
                    // str110 writes '0', and both paths store the same value for an empty field.
                    if (string.IsNullOrEmpty(mshousemessage.str100))
                        mshousemessage.str100 = "0";
                    if (string.IsNullOrEmpty(mshousemessage.str110))
                        mshousemessage.str110 = "0";
                    #region UPDATE SQL
                    // The SET list rewrites every business column from the message, so a field
                    // that is null or empty on the message clears that column to ''. The system
                    // columns added by GetSysFieldSQL on insert are not in this list and keep
                    // their inserted values.
                    strSql.Append("update ASM_H1 set ");
                    // ASM_H1_10 is set to the same key that the WHERE clause matches, so the key
                    // never changes on update.
                    strSql.Append(" ASM_H1_10='").Append(SqlText(mshousemessage.str10)).Append("',");
                    strSql.Append(" ASM_H1_20='").Append(SqlText(mshousemessage.str20)).Append("',");//房间号
                    strSql.Append(" ASM_H1_30='").Append(SqlText(mshousemessage.str30)).Append("',");//房产名称
                    strSql.Append(" ASM_H1_40='").Append(SqlText(mshousemessage.str40)).Append("',");//房间面积
                    strSql.Append(" ASM_H1_50='").Append(SqlText(mshousemessage.str50)).Append("',");//所属楼栋
                    strSql.Append(" ASM_H1_60='").Append(SqlText(mshousemessage.str60)).Append("',");//是否超标 
                    strSql.Append(" ASM_H1_70='").Append(SqlText(mshousemessage.str70)).Append("',");//现使用部门
                    strSql.Append(" ASM_H1_80='").Append(SqlText(mshousemessage.str80)).Append("',");//取得日期 
                    strSql.Append(" ASM_H1_90='").Append(SqlText(mshousemessage.str90)).Append("',");//取得方式
                    strSql.Append(" ASM_H1_100='").Append(SqlText(mshousemessage.str100)).Append("',");//折旧金额 
                    strSql.Append(" ASM_H1_110='").Append(SqlText(mshousemessage.str110)).Append("',");//净值
                    strSql.Append(" ASM_H1_120='").Append(SqlText(mshousemessage.str120)).Append("',");//已提月份
                    strSql.Append(" ASM_H1_130='").Append(SqlText(mshousemessage.str130)).Append("',");//房屋类型 
                    strSql.Append(" ASM_H1_140='").Append(SqlText(mshousemessage.str140)).Append("',");//复制造价 
                    strSql.Append(" ASM_H1_150='").Append(SqlText(mshousemessage.str150)).Append("',");//尚可使用年限
                    strSql.Append(" ASM_H1_160='").Append(SqlText(mshousemessage.str160)).Append("',");//可使用年限 
                    strSql.Append(" ASM_H1_170='").Append(SqlText(mshousemessage.str170)).Append("',");//楼层
                    strSql.Append(" ASM_H1_180='").Append(SqlText(mshousemessage.str180)).Append("',");//下次大修日期 
                    strSql.Append(" ASM_H1_190='").Append(SqlText(mshousemessage.str190)).Append("',");//用途 
                    strSql.Append(" ASM_H1_200='").Append(SqlText(mshousemessage.str200)).Append("',");//地块编号
                    strSql.Append(" ASM_H1_210='").Append(SqlText(mshousemessage.str210)).Append("',");//产权证类型 
                    strSql.Append(" ASM_H1_220='").Append(SqlText(mshousemessage.str220)).Append("',");//房产证号码
                    strSql.Append(" ASM_H1_230='").Append(SqlText(mshousemessage.str230)).Append("',");//产权证面积
                    strSql.Append(" ASM_H1_240='").Append(SqlText(mshousemessage.str240)).Append("',");//房屋座落
                    strSql.Append(" ASM_H1_250='").Append(SqlText(mshousemessage.str250)).Append("',");//合同期限开始
                    strSql.Append(" ASM_H1_260='").Append(SqlText(mshousemessage.str260)).Append("',");//合同期限结束
                    strSql.Append(" ASM_H1_270='").Append(SqlText(mshousemessage.str270)).Append("',");//使用方式
                    strSql.Append(" ASM_H1_280='").Append(SqlText(mshousemessage.str280)).Append("',");//土地使用年限
                    strSql.Append(" ASM_H1_290='").Append(SqlText(mshousemessage.str290)).Append("'");//摘要

                    // The row is found by the key alone. If no row has it, ExecuteNonQuery's count
                    // is not positive and the method reports -1 without inserting anything.
                    strSql.Append(" where ASM_H1_10='").Append(SqlText(mshousemessage.str10)).Append("'");
                    #endregion
                    sqlList.Add(strSql.ToString());
                }

                int rsSate = DataAccessor.ExecuteNonQuery(sqlList);
                if (rsSate > 0)
                {
                    // Success echoes the existing key back, matching the insert path where
                    // resultNum is the new key, so callers can read resultNum as the record id
                    // after either save path.
                    mr.resultNum = mshousemessage.str10.ToString();
                    mr.resultMsg = "更新成功！";
                }
                else
                {
                    mr.resultNum = "-1";
                    mr.resultMsg = "更新失败！";
                }

            }
            catch (Exception e)
            {
                mr.resultNum = "-990";
                mr.resultMsg = e.Message;
            }

            return mr;
        }


        /// <summary>获取房间信息
        /// 
        /// </summary>
        public List<MsHouseMessage> GethousemessageInfoList(MsQuery msQuery)
        {
            // queryText is a WHERE condition built by the caller and placed verbatim after WHERE.
            // The placeholder $$houseId$$ is swapped for the real key column, so
            // "$$houseId$$='57'" becomes "ASM_H1_10='57'". The text must be a non-empty condition
            // because " AND " is appended right after it.
            string queryText = msQuery.queryText;
            if (!string.IsNullOrEmpty(queryText))
                queryText = queryText.Replace("$$houseId$$", "ASM_H1_10");

            SysRightInterface asmDataRightInterface = new SysRightInterface();
            LoginUser loginuserObj = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            // SysMenuDataRight turns the session user and msQuery.menuId into an SQL condition
            // that is ANDed onto the caller's filter. Rows outside the user's data rights for that
            // menu therefore never reach the result.
            string rightSql = asmDataRightInterface.SysMenuDataRight(loginuserObj, msQuery.menuId, "1");

            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // ASM_H1.* brings back every stored column, and the two aliases add display names
            // looked up through the joins. The loop reads shiyongDept and Houseleibie by name in
            // place of the raw codes.
            strSql.Append("select ASM_H1.* , a2.sys_a2_20 as shiyongDept,b1.bas_a1_40 as Houseleibie");
            strSql.Append(" from ASM_H1 ");
            // These left joins keep a room whose code has no match in sys_a2 or bas_a1. The alias
            // column is then NULL, and its field becomes an empty string.
            strSql.Append(" left join sys_a2  a2 on asm_h1_60=a2.sys_a2_10");
            strSql.Append(" left join bas_a1  b1 on asm_h1_50=b1.bas_a1_30"); //所属楼栋
            // This join is inner, so a room whose ASM_H1_20 matches no asm_a1_10 is left out of
            // the list entirely.
            strSql.Append(" inner join asm_A1  a1 on asm_h1_20=a1.asm_a1_10");
            strSql.Append(" WHERE ");
            strSql.Append(queryText);
            strSql.Append(" AND ").Append(rightSql);
            // Rows come back in descending order of ASM_H1_9995, a column that is not among the 29
            // business columns this class lists.
            strSql.Append(" order by ASM_H1_9995 desc");
            List<MsHouseMessage> mshousemessagelist = new List<MsHouseMessage>();
            MsHouseMessage mshousemessage;

            // The using block disposes the reader when the loop ends or throws. Unlike the save
            // methods there is no try here, so query errors reach the caller.
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    string recordId = string.Empty;
                    mshousemessage = new MsHouseMessage();
                    // Each column is read through ToString, and DBNull.ToString returns "", so a
                    // NULL database value arrives as an empty string, never as null.
                    mshousemessage.str10 = dr["ASM_H1_10"].ToString();
                    mshousemessage.str20 = dr["ASM_H1_20"].ToString();
                    mshousemessage.str30 = dr["ASM_H1_30"].ToString();
                    mshousemessage.str40 = dr["ASM_H1_40"].ToString();
                    // str50 and str60 receive the joined display names rather than the stored
                    // codes. The edit reader below keeps the raw codes, so messages that will be
                    // passed back to SaveHouseInfo should come from that method.
                    mshousemessage.str50 = dr["Houseleibie"].ToString();
                    mshousemessage.str60 = dr["shiyongDept"].ToString();
                    mshousemessage.str70 = dr["ASM_H1_70"].ToString();
                    mshousemessage.str80 = dr["ASM_H1_80"].ToString();
                    mshousemessage.str90 = dr["ASM_H1_90"].ToString();
                    mshousemessage.str100 = dr["ASM_H1_100"].ToString();
                    mshousemessage.str110 = dr["ASM_H1_110"].ToString();
                    mshousemessage.str120 = dr["ASM_H1_120"].ToString();
                    mshousemessage.str130 = dr["ASM_H1_130"].ToString();
                    mshousemessage.str140 = dr["ASM_H1_140"].ToString();
                    mshousemessage.str150 = dr["ASM_H1_150"].ToString();
                    mshousemessage.str160 = dr["ASM_H1_160"].ToString();
                    mshousemessage.str170 = dr["ASM_H1_170"].ToString();
                    mshousemessage.str180 = dr["ASM_H1_180"].ToString();
                    mshousemessage.str190 = dr["ASM_H1_190"].ToString();
                    mshousemessage.str200 = dr["ASM_H1_200"].ToString();
                    mshousemessage.str210 = dr["ASM_H1_210"].ToString();
                    mshousemessage.str220 = dr["ASM_H1_220"].ToString();
                    mshousemessage.str230 = dr["ASM_H1_230"].ToString();
                    mshousemessage.str240 = dr["ASM_H1_240"].ToString();
                    mshousemessage.str250 = dr["ASM_H1_250"].ToString();
                    mshousemessage.str260 = dr["ASM_H1_260"].ToString();
                    mshousemessage.str270 = dr["ASM_H1_270"].ToString();
                    mshousemessage.str280 = dr["ASM_H1_280"].ToString();
                    mshousemessage.str290 = dr["ASM_H1_290"].ToString();

                    mshousemessagelist.Add(mshousemessage);
                }
            }

            return mshousemessagelist;
        }

        /// <summary>获取关联信息
        /// 
        /// </summary>
        public DataTable GetRelationInfoByhousemessageIds(string flitIds)
        {
            // The result stays null when flitIds is null or empty, so callers get null rather than
            // an empty table when no ids are given.
            DataTable dt = null;
            if (!string.IsNullOrEmpty(flitIds))
            {
                // Maps each given ASM_H1_10 key to its ASM_H1_20 value under the column name
                // assetsId. Through SqlInList, flitIds "3, 5" becomes IN ('3','5'), and keys with
                // no matching row add no line.
                string strSql = "  select ASM_H1_20 as assetsId  from ASM_H1" +
                    "   where ASM_H1_10 IN (" + SqlInList(flitIds) + ")";
                // Only the first table of the returned DataSet is used; it holds this single
                // SELECT's rows.
                dt = DataAccessor.ExecuteDataSet(strSql).Tables[0];
            }
            return dt;
        }
        /// <summary>获取更新房间信息
        /// 
        /// </summary>
        public List<MsHouseMessage> GethousemessageInforEdit(MsQuery msQuery)
        {
            // Filter handling is the same as in GethousemessageInfoList, including the $$houseId$$
            // swap and the user's data-right condition, so both readers return the same set of
            // rows for the same query.
            string queryText = msQuery.queryText;
            if (!string.IsNullOrEmpty(queryText))
                queryText = queryText.Replace("$$houseId$$", "ASM_H1_10");

            SysRightInterface asmDataRightInterface = new SysRightInterface();
            LoginUser loginuserObj = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string rightSql = asmDataRightInterface.SysMenuDataRight(loginuserObj, msQuery.menuId, "1");

            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // The joins and aliases match the list query, but the loop below reads only stored
            // columns. Here the joins decide which rows appear, through the inner join on asm_A1,
            // and not which values are returned.
            strSql.Append("select ASM_H1.* , a2.sys_a2_20 as shiyongDept,b1.bas_a1_40 as Houseleibie");
            strSql.Append(" from ASM_H1 ");
            strSql.Append(" left join sys_a2  a2 on asm_h1_60=a2.sys_a2_10");
            strSql.Append(" left join bas_a1  b1 on asm_h1_50=b1.bas_a1_30");
            strSql.Append(" inner join asm_A1  a1 on asm_h1_20=a1.asm_a1_10");
            strSql.Append(" WHERE ");
            strSql.Append(queryText);
            strSql.Append(" AND ").Append(rightSql);
            strSql.Append(" order by ASM_H1_9995 desc");
            List<MsHouseMessage> mshousemessagelist = new List<MsHouseMessage>();
            MsHouseMessage mshousemessage;

            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    string recordId = string.Empty;
                    mshousemessage = new MsHouseMessage();
                    mshousemessage.str10 = dr["ASM_H1_10"].ToString();
                    mshousemessage.str20 = dr["ASM_H1_20"].ToString();
                    mshousemessage.str30 = dr["ASM_H1_30"].ToString();
                    mshousemessage.str40 = dr["ASM_H1_40"].ToString();
                    // Unlike the list reader, str50 and str60 keep the stored codes, which an edit
                    // form needs in order to post them back unchanged through SaveHouseInfo.
                    mshousemessage.str50 = dr["asm_h1_50"].ToString();
                    mshousemessage.str60 = dr["asm_h1_60"].ToString();
                    mshousemessage.str70 = dr["ASM_H1_70"].ToString();
                    mshousemessage.str80 = dr["ASM_H1_80"].ToString();
                    mshousemessage.str90 = dr["ASM_H1_90"].ToString();
                    mshousemessage.str100 = dr["ASM_H1_100"].ToString();
                    mshousemessage.str110 = dr["ASM_H1_110"].ToString();
                    mshousemessage.str120 = dr["ASM_H1_120"].ToString();
                    mshousemessage.str130 = dr["ASM_H1_130"].ToString();
                    mshousemessage.str140 = dr["ASM_H1_140"].ToString();
                    mshousemessage.str150 = dr["ASM_H1_150"].ToString();
                    mshousemessage.str160 = dr["ASM_H1_160"].ToString();
                    mshousemessage.str170 = dr["ASM_H1_170"].ToString();
                    mshousemessage.str180 = dr["ASM_H1_180"].ToString();
                    mshousemessage.str190 = dr["ASM_H1_190"].ToString();
                    mshousemessage.str200 = dr["ASM_H1_200"].ToString();
                    mshousemessage.str210 = dr["ASM_H1_210"].ToString();
                    mshousemessage.str220 = dr["ASM_H1_220"].ToString();
                    mshousemessage.str230 = dr["ASM_H1_230"].ToString();
                    mshousemessage.str240 = dr["ASM_H1_240"].ToString();
                    mshousemessage.str250 = dr["ASM_H1_250"].ToString();
                    mshousemessage.str260 = dr["ASM_H1_260"].ToString();
                    mshousemessage.str270 = dr["ASM_H1_270"].ToString();
                    mshousemessage.str280 = dr["ASM_H1_280"].ToString();
                    mshousemessage.str290 = dr["ASM_H1_290"].ToString();

                    mshousemessagelist.Add(mshousemessage);
                }
            }

            return mshousemessagelist;
        }

        /// <summary>删除房间信息
        /// 
        /// </summary>
        public MsResult DeleteById(string recordId)
        {
            MsResult mr = new MsResult();
            List<string> sqlList = new List<string>();
            try
            {
                // recordId may hold one key or several separated by commas. SqlInList quotes each
                // one, so "3,5" deletes the rows keyed '3' and '5' in one statement.
                sqlList.Add(" DELETE FROM ASM_H1 WHERE ASM_H1_10 in (" + SqlInList(recordId) + ");");
                int rsSate = DataAccessor.ExecuteNonQuery(sqlList);
                if (rsSate > 0)
                {
                    // Success reports "1" rather than the number of rows removed or their keys. A
                    // count of zero or less from ExecuteNonQuery gives -1.
                    mr.resultNum = "1";
                    mr.resultMsg = "删除成功！";
                }
                else
                {
                    mr.resultNum = "-1";
                    mr.resultMsg = "删除失败！";
                }
            }
            catch (Exception e)
            {
                mr.resultNum = "-990";
                mr.resultMsg = e.Message;
            }
            return mr;
        }

        /// <summary>保存土地使用权信息
        /// 
        /// </summary>
        public Callemex.Message.MsResult SavelandInfo(MsLandUse MsLandUse)
        {
            MsResult result = new MsResult();
            if (null == MsLandUse)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            // Land records use the same routing as rooms: null gives -999, an empty str10 (the
            // ASM_H2_10 key) inserts, and any other value updates.
            if (string.IsNullOrEmpty(MsLandUse.str10))
            {
                result = savelandInfo(MsLandUse);
            }
            else
            {
                result = updatelandInfo(MsLandUse);
            }
            return result;
        }
        ///保存
        private MsResult savelandInfo(MsLandUse MsLandUse)
        {
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string guid = DateLib.GetSysCurDateTime(Utils.FormatType.millisecond);
            Callemex.Message.MsResult mr = new Callemex.Message.MsResult();
            List<string> sqlList = new List<string>();
            try
            {
                System.Text.StringBuilder strSql = new StringBuilder();
                System.Text.StringBuilder strValues = new StringBuilder();
                int resultValue = 0;
                // System columns for ASM_H2 come from the same helper. Their two halves are
                // appended after ASM_H2_330 and after the str330 value respectively.
                string[] sysFieldArr = SessionExt.GetSysFieldSQL("ASM_H2");
                // Only str140 gets a "0" default on the land path; every other empty land field is
                // stored as ''.
                if (string.IsNullOrEmpty(MsLandUse.str140))
                    MsLandUse.str140 = "0";
                #region INSERT SQL
                // There are thirty-three business columns, ASM_H2_10 through ASM_H2_330 in steps
                // of 10, paired by position with the values appended below.
                strSql.Append("insert into ASM_H2 (");
                strSql.Append("ASM_H2_10,ASM_H2_20,ASM_H2_30,ASM_H2_40,ASM_H2_50,");
                strSql.Append("ASM_H2_60,ASM_H2_70,ASM_H2_80,ASM_H2_90,ASM_H2_100,");
                strSql.Append("ASM_H2_110,ASM_H2_120,ASM_H2_130,ASM_H2_140,ASM_H2_150,");
                strSql.Append("ASM_H2_160,ASM_H2_170,ASM_H2_180,ASM_H2_190,ASM_H2_200,");
                strSql.Append("ASM_H2_210,ASM_H2_220,ASM_H2_230,ASM_H2_240,ASM_H2_250,");
                strSql.Append("ASM_H2_260,ASM_H2_270,ASM_H2_280,ASM_H2_290,ASM_H2_300,");
                strSql.Append("ASM_H2_310,ASM_H2_320,ASM_H2_330,");
                strSql.Append(sysFieldArr[0]);
                strSql.Append(")");


                strSql.Append("values ( ");
                //主键。字段1  
                resultValue = DataUtils.GetMaxId("ASM_H2", "ASM_H2_10");
                strSql.Append("'").Append(resultValue.ToString()).Append("','");
                strSql.Append(SqlText(MsLandUse.str20)).Append("','");//宗地编号
                strSql.Append(SqlText(MsLandUse.str30)).Append("','");//宗地名称
                strSql.Append(SqlText(MsLandUse.str40)).Append("','");//平面座落
                strSql.Append(SqlText(MsLandUse.str50)).Append("','");//地类(用途)
                strSql.Append(SqlText(MsLandUse.str60)).Append("','");//面积平方米
                strSql.Append(SqlText(MsLandUse.str70)).Append("','");//面积亩
                strSql.Append(SqlText(MsLandUse.str80)).Append("','");//取得日期
                strSql.Append(SqlText(MsLandUse.str90)).Append("','");//取得方式
                strSql.Append(SqlText(MsLandUse.str100)).Append("','");//取得价格
                strSql.Append(SqlText(MsLandUse.str110)).Append("','");//折旧金额
                strSql.Append(SqlText(MsLandUse.str120)).Append("','");//净值
                strSql.Append(SqlText(MsLandUse.str130)).Append("','");//已提月份
                strSql.Append(SqlText(MsLandUse.str140)).Append("','");//尚可摊销年限
                strSql.Append(SqlText(MsLandUse.str150)).Append("','");//土地使用权受限情况
                strSql.Append(SqlText(MsLandUse.str160)).Append("','");//土地质押
                strSql.Append(SqlText(MsLandUse.str170)).Append("','");//土地质押证明
                strSql.Append(SqlText(MsLandUse.str180)).Append("','");//产权证类型
                strSql.Append(SqlText(MsLandUse.str190)).Append("','");//产权证证号
                strSql.Append(SqlText(MsLandUse.str200)).Append("','");//面积
                strSql.Append(SqlText(MsLandUse.str210)).Append("','");//面积单位
                strSql.Append(SqlText(MsLandUse.str220)).Append("','");//使用权期限起始日期
                strSql.Append(SqlText(MsLandUse.str230)).Append("','");//使用权期限结束日期
                strSql.Append(SqlText(MsLandUse.str240)).Append("','");//取得年限
                strSql.Append(SqlText(MsLandUse.str250)).Append("','");//四至性质
                strSql.Append(SqlText(MsLandUse.str260)).Append("','");//四至东
                strSql.Append(SqlText(MsLandUse.str270)).Append("','");//四至东坐落
                strSql.Append(SqlText(MsLandUse.str280)).Append("','");//四至南
                strSql.Append(SqlText(MsLandUse.str290)).Append("','");//四至南坐落
                strSql.Append(SqlText(MsLandUse.str300)).Append("','");//四至西
                strSql.Append(SqlText(MsLandUse.str310)).Append("','");//四至西坐落
                strSql.Append(SqlText(MsLandUse.str320)).Append("','");//四至北
                // The closing ', without a further opening quote leaves room for the raw system
                // values that follow.
                strSql.Append(SqlText(MsLandUse.str330)).Append("',");//四至北坐落
                strSql.Append(sysFieldArr[1]).Append(")");//后台数据字段赋值
                #endregion

                sqlList.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                // The outcome mapping is the same as for the room insert: a positive count returns
                // the new key, anything else returns -1, and exceptions give -990.
                int rsSate = DataAccessor.ExecuteNonQuery(sqlList);
                if (rsSate > 0)
                {
                    mr.resultNum = resultValue.ToString();
                    mr.resultMsg = "保存成功！";
                }
                else
                {
                    mr.resultNum = "-1";
                    mr.resultMsg = "保存失败！";
                }

            }
            catch (Exception e)
            {
                mr.resultNum = "-990";
                mr.resultMsg = e.Message;
            }
            return mr;
        }
        /// <summary>更新
        /// 
        /// </summary>
        private MsResult updatelandInfo(MsLandUse MsLandUse)
        {
            string guid = DateLib.GetSysCurDateTime(Utils.FormatType.millisecond);
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            MsResult mr = new MsResult();
            try
            {
                List<string> sqlList = new List<string>();
                System.Text.StringBuilder strSql = new StringBuilder();
                if (null != MsLandUse)
                {
                    // This matches the insert default, so an emptied str140 is saved as '0' on
                    // edit too.
                    if (string.IsNullOrEmpty(MsLandUse.str140))
                        MsLandUse.str140 = "0";
                    #region UPDATE SQL
                    // Every land business column is overwritten, including ASM_H2_10 with its own
                    // value. The system columns set at insert time are left alone.
                    strSql.Append("update ASM_H2 set ");
                    strSql.Append(" ASM_H2_10='").Append(SqlText(MsLandUse.str10)).Append("',");
                    strSql.Append(" ASM_H2_20='").Append(SqlText(MsLandUse.str20)).Append("',");//宗地编号
                    strSql.Append(" ASM_H2_30='").Append(SqlText(MsLandUse.str30)).Append("',");//宗地名称
                    strSql.Append(" ASM_H2_40='").Append(SqlText(MsLandUse.str40)).Append("',");//平面座落
                    strSql.Append(" ASM_H2_50='").Append(SqlText(MsLandUse.str50)).Append("',");//地类(用途)
                    strSql.Append(" ASM_H2_60='").Append(SqlText(MsLandUse.str60)).Append("',");//面积平方米
                    strSql.Append(" ASM_H2_70='").Append(SqlText(MsLandUse.str70)).Append("',");//面积亩
                    strSql.Append(" ASM_H2_80='").Append(SqlText(MsLandUse.str80)).Append("',");//取得日期
                    strSql.Append(" ASM_H2_90='").Append(SqlText(MsLandUse.str90)).Append("',");//取得方式
                    strSql.Append(" ASM_H2_100='").Append(SqlText(MsLandUse.str100)).Append("',");//取得价格
                    strSql.Append(" ASM_H2_110='").Append(SqlText(MsLandUse.str110)).Append("',");//折旧金额
                    strSql.Append(" ASM_H2_120='").Append(SqlText(MsLandUse.str120)).Append("',");//净值
                    strSql.Append(" ASM_H2_130='").Append(SqlText(MsLandUse.str130)).Append("',");//已提月份
                    strSql.Append(" ASM_H2_140='").Append(SqlText(MsLandUse.str140)).Append("',");//尚可摊销年限
                    strSql.Append(" ASM_H2_150='").Append(SqlText(MsLandUse.str150)).Append("',");//土地使用权受限情况
                    strSql.Append(" ASM_H2_160='").Append(SqlText(MsLandUse.str160)).Append("',");//土地质押
                    strSql.Append(" ASM_H2_170='").Append(SqlText(MsLandUse.str170)).Append("',");//土地质押证明
                    strSql.Append(" ASM_H2_180='").Append(SqlText(MsLandUse.str180)).Append("',");//产权证类型
                    strSql.Append(" ASM_H2_190='").Append(SqlText(MsLandUse.str190)).Append("',");//产权证证号
                    strSql.Append(" ASM_H2_200='").Append(SqlText(MsLandUse.str200)).Append("',");//面积
                    strSql.Append(" ASM_H2_210='").Append(SqlText(MsLandUse.str210)).Append("',");//面积单位
                    strSql.Append(" ASM_H2_220='").Append(SqlText(MsLandUse.str220)).Append("',");//使用权期限起始日期
                    strSql.Append(" ASM_H2_230='").Append(SqlText(MsLandUse.str230)).Append("',");//使用权期限结束日期
                    strSql.Append(" ASM_H2_240='").Append(SqlText(MsLandUse.str240)).Append("',");//取得年限
                    strSql.Append(" ASM_H2_250='").Append(SqlText(MsLandUse.str250)).Append("',");//四至性质
                    strSql.Append(" ASM_H2_260='").Append(SqlText(MsLandUse.str260)).Append("',");//四至东
                    strSql.Append(" ASM_H2_270='").Append(SqlText(MsLandUse.str270)).Append("',");//四至东坐落
                    strSql.Append(" ASM_H2_280='").Append(SqlText(MsLandUse.str280)).Append("',");//四至南
                    strSql.Append(" ASM_H2_290='").Append(SqlText(MsLandUse.str290)).Append("',");//四至南坐落
                    strSql.Append(" ASM_H2_300='").Append(SqlText(MsLandUse.str300)).Append("',");//四至西
                    strSql.Append(" ASM_H2_310='").Append(SqlText(MsLandUse.str310)).Append("',");//四至西坐落
                    strSql.Append(" ASM_H2_320='").Append(SqlText(MsLandUse.str320)).Append("',");//四至北
                    strSql.Append(" ASM_H2_330='").Append(SqlText(MsLandUse.str330)).Append("'");//四至北坐落

                    // Only the row whose key equals str10 is targeted. No match yields a
                    // non-positive count and -1.
                    strSql.Append(" where ASM_H2_10='").Append(SqlText(MsLandUse.str10)).Append("'");
                    #endregion
                    sqlList.Add(strSql.ToString());
                }

                int rsSate = DataAccessor.ExecuteNonQuery(sqlList);
                if (rsSate > 0)
                {
                    // Returns the existing land key, as the room update does.
                    mr.resultNum = MsLandUse.str10.ToString();
                    mr.resultMsg = "更新成功！";
                }
                else
                {
                    mr.resultNum = "-1";
                    mr.resultMsg = "更新失败！";
                }

            }
            catch (Exception e)
            {
                mr.resultNum = "-990";
                mr.resultMsg = e.Message;
            }

            return mr;
        }


        /// <summary>获取土地使用权信息
        /// 
        /// </summary>
        public List<MsLandUse> GetlandInfoList(MsQuery msQuery)
        {
            // For land the placeholder is $$landId$$, which is rewritten to ASM_H2_10. The rest of
            // the filter and data-right handling is the same as for rooms.
            string queryText = msQuery.queryText;
            if (!string.IsNullOrEmpty(queryText))
                queryText = queryText.Replace("$$landId$$", "ASM_H2_10");

            SysRightInterface asmDataRightInterface = new SysRightInterface();
            LoginUser loginuserObj = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string rightSql = asmDataRightInterface.SysMenuDataRight(loginuserObj, msQuery.menuId, "1");

            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // bas_a1 is joined twice, under aliases b1 and b2, because two different coded
            // columns, ASM_H2_50 and ASM_H2_150, each need their own bas_a1_40 display text.
            strSql.Append("select ASM_H2.* ,b1.bas_a1_40 as landleibie,b2.bas_a1_40 as shifouyouJZW");
            strSql.Append(" from ASM_H2 ");
            strSql.Append(" left join bas_a1  b1 on asm_h2_50=b1.bas_a1_30"); //地类
            strSql.Append(" left join bas_a1  b2 on asm_h2_150=b2.bas_a1_30"); //土地使用权受限情况
            // The inner join on asm_A1 drops land rows whose ASM_H2_20 has no asm_a1_10 match.
            strSql.Append(" inner join asm_A1  a1 on asm_h2_20=a1.asm_a1_10");
            strSql.Append(" WHERE ");
            strSql.Append(queryText);
            strSql.Append(" AND ").Append(rightSql);
            strSql.Append(" order by ASM_H2_9995 desc");
            List<MsLandUse> mslandlist = new List<MsLandUse>();
            MsLandUse mslanduse;

            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    string recordId = string.Empty;
                    mslanduse = new MsLandUse();
                    mslanduse.str10 = dr["ASM_H2_10"].ToString();
                    mslanduse.str20 = dr["ASM_H2_20"].ToString();
                    mslanduse.str30 = dr["ASM_H2_30"].ToString();
                    mslanduse.str40 = dr["ASM_H2_40"].ToString();
                    // str50 carries the b1 display name instead of the stored ASM_H2_50 code.
                    mslanduse.str50 = dr["landleibie"].ToString();
                    mslanduse.str60 = dr["ASM_H2_60"].ToString();
                    mslanduse.str70 = dr["ASM_H2_70"].ToString();
                    mslanduse.str80 = dr["ASM_H2_80"].ToString();
                    mslanduse.str90 = dr["ASM_H2_90"].ToString();
                    mslanduse.str100 = dr["ASM_H2_100"].ToString();
                    mslanduse.str110 = dr["ASM_H2_110"].ToString();
                    mslanduse.str120 = dr["ASM_H2_120"].ToString();
                    mslanduse.str130 = dr["ASM_H2_130"].ToString();
                    mslanduse.str140 = dr["ASM_H2_140"].ToString();
                    // str150 likewise holds the b2 display name in place of the stored ASM_H2_150
                    // code.
                    mslanduse.str150 = dr["shifouyouJZW"].ToString();
                    mslanduse.str160 = dr["ASM_H2_160"].ToString();
                    mslanduse.str170 = dr["ASM_H2_170"].ToString();
                    mslanduse.str180 = dr["ASM_H2_180"].ToString();
                    mslanduse.str190 = dr["ASM_H2_190"].ToString();
                    mslanduse.str200 = dr["ASM_H2_200"].ToString();
                    mslanduse.str210 = dr["ASM_H2_210"].ToString();
                    mslanduse.str220 = dr["ASM_H2_220"].ToString();
                    mslanduse.str230 = dr["ASM_H2_230"].ToString();
                    mslanduse.str240 = dr["ASM_H2_240"].ToString();
                    mslanduse.str250 = dr["ASM_H2_250"].ToString();
                    mslanduse.str260 = dr["ASM_H2_260"].ToString();
                    mslanduse.str270 = dr["ASM_H2_270"].ToString();
                    mslanduse.str280 = dr["ASM_H2_280"].ToString();
                    mslanduse.str290 = dr["ASM_H2_290"].ToString();
                    mslanduse.str300 = dr["ASM_H2_300"].ToString();
                    mslanduse.str310 = dr["ASM_H2_310"].ToString();
                    mslanduse.str320 = dr["ASM_H2_320"].ToString();
                    mslanduse.str330 = dr["ASM_H2_330"].ToString();

                    mslandlist.Add(mslanduse);
                }
            }

            return mslandlist;
        }

        /// <summary>获取关联信息
        /// 
        /// </summary>
        public DataTable GetRelationInfoBylandIds(string flitIds)
        {
            DataTable dt = null;
            if (!string.IsNullOrEmpty(flitIds))
            {
                // Each listed ASM_H2_10 key yields its ASM_H2_20 value as assetsId. The method
                // returns null when the id list is null or empty.
                string strSql = "  select ASM_H2_20 as assetsId  from ASM_H2" +
                    "   where ASM_H2_10 IN (" + SqlInList(flitIds) + ")";
                dt = DataAccessor.ExecuteDataSet(strSql).Tables[0];
            }
            return dt;
        }
        /// <summary>获取更新土地信息
        /// 
        /// </summary>
        public List<MsLandUse> GetlandInforEdit(MsQuery msQuery)
        {
            // This reader returns the same rows as GetlandInfoList for the same query, but the
            // loop below copies stored values only.
            string queryText = msQuery.queryText;
            if (!string.IsNullOrEmpty(queryText))
                queryText = queryText.Replace("$$landId$$", "ASM_H2_10");

            SysRightInterface asmDataRightInterface = new SysRightInterface();
            LoginUser loginuserObj = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string rightSql = asmDataRightInterface.SysMenuDataRight(loginuserObj, msQuery.menuId, "1");

            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("select ASM_H2.* ,b1.bas_a1_40 as landleibie,b2.bas_a1_40 as shifouyouJZW");
            strSql.Append(" from ASM_H2 ");
            strSql.Append(" left join bas_a1  b1 on asm_h2_50=b1.bas_a1_30"); //地类
            strSql.Append(" left join bas_a1  b2 on asm_h2_150=b2.bas_a1_30"); //土地使用权受限情况
            strSql.Append(" inner join asm_A1  a1 on asm_h2_20=a1.asm_a1_10");
            strSql.Append(" WHERE ");
            strSql.Append(queryText);
            strSql.Append(" AND ").Append(rightSql);
            strSql.Append(" order by ASM_H2_9995 desc");
            List<MsLandUse> mslandlist = new List<MsLandUse>();
            MsLandUse mslanduse;

            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    string recordId = string.Empty;
                    mslanduse = new MsLandUse();
                    mslanduse.str10 = dr["ASM_H2_10"].ToString();
                    mslanduse.str20 = dr["ASM_H2_20"].ToString();
                    mslanduse.str30 = dr["ASM_H2_30"].ToString();
                    mslanduse.str40 = dr["ASM_H2_40"].ToString();
                    // str50 and str150 keep their stored codes here, so a message loaded by this
                    // method can be resaved without turning codes into display names.
                    mslanduse.str50 = dr["ASM_H2_50"].ToString();
                    mslanduse.str60 = dr["ASM_H2_60"].ToString();
                    mslanduse.str70 = dr["ASM_H2_70"].ToString();
                    mslanduse.str80 = dr["ASM_H2_80"].ToString();
                    mslanduse.str90 = dr["ASM_H2_90"].ToString();
                    mslanduse.str100 = dr["ASM_H2_100"].ToString();
                    mslanduse.str110 = dr["ASM_H2_110"].ToString();
                    mslanduse.str120 = dr["ASM_H2_120"].ToString();
                    mslanduse.str130 = dr["ASM_H2_130"].ToString();
                    mslanduse.str140 = dr["ASM_H2_140"].ToString();
                    mslanduse.str150 = dr["ASM_H2_150"].ToString();
                    mslanduse.str160 = dr["ASM_H2_160"].ToString();
                    mslanduse.str170 = dr["ASM_H2_170"].ToString();
                    mslanduse.str180 = dr["ASM_H2_180"].ToString();
                    mslanduse.str190 = dr["ASM_H2_190"].ToString();
                    mslanduse.str200 = dr["ASM_H2_200"].ToString();
                    mslanduse.str210 = dr["ASM_H2_210"].ToString();
                    mslanduse.str220 = dr["ASM_H2_220"].ToString();
                    mslanduse.str230 = dr["ASM_H2_230"].ToString();
                    mslanduse.str240 = dr["ASM_H2_240"].ToString();
                    mslanduse.str250 = dr["ASM_H2_250"].ToString();
                    mslanduse.str260 = dr["ASM_H2_260"].ToString();
                    mslanduse.str270 = dr["ASM_H2_270"].ToString();
                    mslanduse.str280 = dr["ASM_H2_280"].ToString();
                    mslanduse.str290 = dr["ASM_H2_290"].ToString();
                    mslanduse.str300 = dr["ASM_H2_300"].ToString();
                    mslanduse.str310 = dr["ASM_H2_310"].ToString();
                    mslanduse.str320 = dr["ASM_H2_320"].ToString();
                    mslanduse.str330 = dr["ASM_H2_330"].ToString();

                    mslandlist.Add(mslanduse);
                }
            }

            return mslandlist;
        }

        /// <summary>删除土地信息
        /// 
        /// </summary>
        public MsResult DeleteLandById(string recordId)
        {
            MsResult mr = new MsResult();
            List<string> sqlList = new List<string>();
            try
            {
                // Removes every ASM_H2 row whose key is in the comma-separated list, so "7,9"
                // becomes IN ('7','9').
                sqlList.Add(" DELETE FROM ASM_H2 WHERE ASM_H2_10 in (" + SqlInList(recordId) + ");");
                int rsSate = DataAccessor.ExecuteNonQuery(sqlList);
                if (rsSate > 0)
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
            catch (Exception e)
            {
                mr.resultNum = "-990";
                mr.resultMsg = e.Message;
            }
            return mr;
        }
        /// <summary>保存房产信息
        /// 
        /// </summary>
        public Callemex.Message.MsResult SavepropertyInfo(MsHouseProperty MsHouseProperty)
        {
            MsResult result = new MsResult();
            if (null == MsHouseProperty)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            // Property uses the same null check and str10 routing, with str10 as the ASM_H3_10
            // key.
            if (string.IsNullOrEmpty(MsHouseProperty.str10))
            {
                result = savepropertyInfo(MsHouseProperty);
            }
            else
            {
                result = updatepropertyInfo(MsHouseProperty);
            }
            return result;
        }
        ///保存
        private MsResult savepropertyInfo(MsHouseProperty MsHouseProperty)
        {
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string guid = DateLib.GetSysCurDateTime(Utils.FormatType.millisecond);
            Callemex.Message.MsResult mr = new Callemex.Message.MsResult();
            List<string> sqlList = new List<string>();
            try
            {
                System.Text.StringBuilder strSql = new StringBuilder();
                System.Text.StringBuilder strValues = new StringBuilder();
                int resultValue = 0;
                // ASM_H3 system columns come from GetSysFieldSQL. Element 0 follows ASM_H3_370 in
                // the column list, and element 1 follows the str370 value.
                string[] sysFieldArr = SessionExt.GetSysFieldSQL("ASM_H3");
                // On property, four fields default to "0" when empty: str70, str80, str90 and
                // str140. The update path applies the same four defaults, so both paths store '0'
                // for them.
                if (string.IsNullOrEmpty(MsHouseProperty.str80))
                    MsHouseProperty.str80 = "0";
                if (string.IsNullOrEmpty(MsHouseProperty.str90))
                    MsHouseProperty.str90 = "0";
                if (string.IsNullOrEmpty(MsHouseProperty.str70))
                    MsHouseProperty.str70 = "0";
                if (string.IsNullOrEmpty(MsHouseProperty.str140))
                    MsHouseProperty.str140 = "0";
                #region INSERT SQL
                // There are thirty-seven business columns, ASM_H3_10 through ASM_H3_370, in the
                // same order as the values below.
                strSql.Append("insert into ASM_H3 (");
                strSql.Append("ASM_H3_10,ASM_H3_20,ASM_H3_30,ASM_H3_40,ASM_H3_50,");
                strSql.Append("ASM_H3_60,ASM_H3_70,ASM_H3_80,ASM_H3_90,ASM_H3_100,");
                strSql.Append("ASM_H3_110,ASM_H3_120,ASM_H3_130,ASM_H3_140,ASM_H3_150,");
                strSql.Append("ASM_H3_160,ASM_H3_170,ASM_H3_180,ASM_H3_190,ASM_H3_200,");
                strSql.Append("ASM_H3_210,ASM_H3_220,ASM_H3_230,ASM_H3_240,ASM_H3_250,");
                strSql.Append("ASM_H3_260,ASM_H3_270,ASM_H3_280,ASM_H3_290,ASM_H3_300,");
                strSql.Append("ASM_H3_310,ASM_H3_320,ASM_H3_330,ASM_H3_340,ASM_H3_350,");
                strSql.Append("ASM_H3_360,ASM_H3_370,");
                strSql.Append(sysFieldArr[0]);
                strSql.Append(")");


                strSql.Append("values ( ");
                //主键。字段1  
                resultValue = DataUtils.GetMaxId("ASM_H3", "ASM_H3_10");
                strSql.Append("'").Append(resultValue.ToString()).Append("','");
                // The property readers join str20 against ASM_H1_10 and str30 against ASM_H2_10.
                // The linked room and land names appear only when these hold keys present in those
                // tables.
                strSql.Append(SqlText(MsHouseProperty.str20)).Append("','");//房间号
                strSql.Append(SqlText(MsHouseProperty.str30)).Append("','");//房屋编号
                strSql.Append(SqlText(MsHouseProperty.str40)).Append("','");//房产名称
                strSql.Append(SqlText(MsHouseProperty.str50)).Append("','");//房屋面积
                strSql.Append(SqlText(MsHouseProperty.str60)).Append("','");//是否超标
                strSql.Append(SqlText(MsHouseProperty.str70)).Append("','");//取得日期
                strSql.Append(SqlText(MsHouseProperty.str80)).Append("','");//取得方式
                strSql.Append(SqlText(MsHouseProperty.str90)).Append("','");//取得价格
                strSql.Append(SqlText(MsHouseProperty.str100)).Append("','");//是否有抵押或租赁
                strSql.Append(SqlText(MsHouseProperty.str110)).Append("','");//抵押或租赁金额
                strSql.Append(SqlText(MsHouseProperty.str120)).Append("','");//抵押开始日期
                strSql.Append(SqlText(MsHouseProperty.str130)).Append("','");//抵押结束开始
                strSql.Append(SqlText(MsHouseProperty.str140)).Append("','");//折旧金额
                strSql.Append(SqlText(MsHouseProperty.str150)).Append("','");//净值
                strSql.Append(SqlText(MsHouseProperty.str160)).Append("','");//已提月份
                strSql.Append(SqlText(MsHouseProperty.str170)).Append("','");//土地证号
                strSql.Append(SqlText(MsHouseProperty.str180)).Append("','");//土地面积
                strSql.Append(SqlText(MsHouseProperty.str190)).Append("','");//土地座落
                strSql.Append(SqlText(MsHouseProperty.str200)).Append("','");//取得证照日期
                strSql.Append(SqlText(MsHouseProperty.str210)).Append("','");//发证机关
                strSql.Append(SqlText(MsHouseProperty.str220)).Append("','");//发证机关
                strSql.Append(SqlText(MsHouseProperty.str230)).Append("','");//取得证照月份
                strSql.Append(SqlText(MsHouseProperty.str240)).Append("','");//取得证照年月
                strSql.Append(SqlText(MsHouseProperty.str250)).Append("','");//土地证号
                strSql.Append(SqlText(MsHouseProperty.str260)).Append("','");//地块编号
                strSql.Append(SqlText(MsHouseProperty.str270)).Append("','");//产证类型
                strSql.Append(SqlText(MsHouseProperty.str280)).Append("','");//产权证号
                strSql.Append(SqlText(MsHouseProperty.str290)).Append("','");//产权证面积
                strSql.Append(SqlText(MsHouseProperty.str300)).Append("','");//产权使用期限开始
                strSql.Append(SqlText(MsHouseProperty.str310)).Append("','");//产权使用期限结束
                strSql.Append(SqlText(MsHouseProperty.str320)).Append("','");//产权类型
                strSql.Append(SqlText(MsHouseProperty.str330)).Append("','");//共有划份情况
                strSql.Append(SqlText(MsHouseProperty.str340)).Append("','");//共有权比例
                strSql.Append(SqlText(MsHouseProperty.str350)).Append("','");//共有权人
                strSql.Append(SqlText(MsHouseProperty.str360)).Append("','");//房屋位置
                // Ends with ', so the raw system values from element 1 can follow directly.
                strSql.Append(SqlText(MsHouseProperty.str370)).Append("',");//摘要
                strSql.Append(sysFieldArr[1]).Append(")");//后台数据字段赋值
                #endregion

                sqlList.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                int rsSate = DataAccessor.ExecuteNonQuery(sqlList);
                if (rsSate > 0)
                {
                    mr.resultNum = resultValue.ToString();
                    mr.resultMsg = "保存成功！";
                }
                else
                {
                    mr.resultNum = "-1";
                    mr.resultMsg = "保存失败！";
                }

            }
            catch (Exception e)
            {
                mr.resultNum = "-990";
                mr.resultMsg = e.Message;
            }
            return mr;
        }
        /// <summary>更新
        /// 
        /// </summary>
        private MsResult updatepropertyInfo(MsHouseProperty MsHouseProperty)
        {
            string guid = DateLib.GetSysCurDateTime(Utils.FormatType.millisecond);
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            MsResult mr = new MsResult();
            try
            {
                List<string> sqlList = new List<string>();
                System.Text.StringBuilder strSql = new StringBuilder();
                if (null != MsHouseProperty)
                {
                    if (string.IsNullOrEmpty(MsHouseProperty.str80))
                        MsHouseProperty.str80 = "0";
                    if (string.IsNullOrEmpty(MsHouseProperty.str90))
                        MsHouseProperty.str90 = "0";
                    if (string.IsNullOrEmpty(MsHouseProperty.str70))
                        MsHouseProperty.str70 = "0";
                    if (string.IsNullOrEmpty(MsHouseProperty.str140))
                        MsHouseProperty.str140 = "0";
                    #region UPDATE SQL
                    // Rewrites all 37 business columns, ASM_H3_10 included with its unchanged
                    // value; system columns from the insert are not touched.
                    strSql.Append("update ASM_H3 set ");
                    strSql.Append(" ASM_H3_10='").Append(SqlText(MsHouseProperty.str10)).Append("',");
                    strSql.Append(" ASM_H3_20='").Append(SqlText(MsHouseProperty.str20)).Append("',");//房间号
                    strSql.Append(" ASM_H3_30='").Append(SqlText(MsHouseProperty.str30)).Append("',");//房屋编号
                    strSql.Append(" ASM_H3_40='").Append(SqlText(MsHouseProperty.str40)).Append("',");//房产名称
                    strSql.Append(" ASM_H3_50='").Append(SqlText(MsHouseProperty.str50)).Append("',");//房屋面积
                    strSql.Append(" ASM_H3_60='").Append(SqlText(MsHouseProperty.str60)).Append("',");//是否超标
                    strSql.Append(" ASM_H3_70='").Append(SqlText(MsHouseProperty.str70)).Append("',");//取得日期
                    strSql.Append(" ASM_H3_80='").Append(SqlText(MsHouseProperty.str80)).Append("',");//取得方式
                    strSql.Append(" ASM_H3_90='").Append(SqlText(MsHouseProperty.str90)).Append("',");//取得价格
                    strSql.Append(" ASM_H3_100='").Append(SqlText(MsHouseProperty.str100)).Append("',");//是否有抵押或租赁
                    strSql.Append(" ASM_H3_110='").Append(SqlText(MsHouseProperty.str110)).Append("',");//抵押或租赁金额
                    strSql.Append(" ASM_H3_120='").Append(SqlText(MsHouseProperty.str120)).Append("',");//抵押开始日期
                    strSql.Append(" ASM_H3_130='").Append(SqlText(MsHouseProperty.str130)).Append("',");//抵押结束开始	
                    strSql.Append(" ASM_H3_140='").Append(SqlText(MsHouseProperty.str140)).Append("',");//折旧金额
                    strSql.Append(" ASM_H3_150='").Append(SqlText(MsHouseProperty.str150)).Append("',");//净值
                    strSql.Append(" ASM_H3_160='").Append(SqlText(MsHouseProperty.str160)).Append("',");//已提月份
                    strSql.Append(" ASM_H3_170='").Append(SqlText(MsHouseProperty.str170)).Append("',");//土地证号
                    strSql.Append(" ASM_H3_180='").Append(SqlText(MsHouseProperty.str180)).Append("',");//土地面积
                    strSql.Append(" ASM_H3_190='").Append(SqlText(MsHouseProperty.str190)).Append("',");//土地座落
                    strSql.Append(" ASM_H3_200='").Append(SqlText(MsHouseProperty.str200)).Append("',");//取得证照日期
                    strSql.Append(" ASM_H3_210='").Append(SqlText(MsHouseProperty.str210)).Append("',");//发证机关
                    strSql.Append(" ASM_H3_220='").Append(SqlText(MsHouseProperty.str220)).Append("',");//发证机关
                    strSql.Append(" ASM_H3_230='").Append(SqlText(MsHouseProperty.str230)).Append("',");//取得证照月份
                    strSql.Append(" ASM_H3_240='").Append(SqlText(MsHouseProperty.str240)).Append("',");//取得证照年月
                    strSql.Append(" ASM_H3_250='").Append(SqlText(MsHouseProperty.str250)).Append("',");//土地证号
                    strSql.Append(" ASM_H3_260='").Append(SqlText(MsHouseProperty.str260)).Append("',");//地块编号
                    strSql.Append(" ASM_H3_270='").Append(SqlText(MsHouseProperty.str270)).Append("',");//产证类型
                    strSql.Append(" ASM_H3_280='").Append(SqlText(MsHouseProperty.str280)).Append("',");//产权证号
                    strSql.Append(" ASM_H3_290='").Append(SqlText(MsHouseProperty.str290)).Append("',");//产权证面积
                    strSql.Append(" ASM_H3_300='").Append(SqlText(MsHouseProperty.str300)).Append("',");//产权使用期限开始
                    strSql.Append(" ASM_H3_310='").Append(SqlText(MsHouseProperty.str310)).Append("',");//产权使用期限结束
                    strSql.Append(" ASM_H3_320='").Append(SqlText(MsHouseProperty.str320)).Append("',");//产权类型
                    strSql.Append(" ASM_H3_330='").Append(SqlText(MsHouseProperty.str330)).Append("',");//共有划份情况
                    strSql.Append(" ASM_H3_340='").Append(SqlText(MsHouseProperty.str340)).Append("',");//共有权比例
                    strSql.Append(" ASM_H3_350='").Append(SqlText(MsHouseProperty.str350)).Append("',");//共有权人
                    strSql.Append(" ASM_H3_360='").Append(SqlText(MsHouseProperty.str360)).Append("',");//房屋位置
                    strSql.Append(" ASM_H3_370='").Append(SqlText(MsHouseProperty.str370)).Append("'");//摘要
                    // Only the row keyed by str10 is updated. No match leads to -1.
                    strSql.Append(" where ASM_H3_10='").Append(SqlText(MsHouseProperty.str10)).Append("'");
                    #endregion
                    sqlList.Add(strSql.ToString());
                }

                int rsSate = DataAccessor.ExecuteNonQuery(sqlList);
                if (rsSate > 0)
                {
                    mr.resultNum = MsHouseProperty.str10.ToString();
                    mr.resultMsg = "更新成功！";
                }
                else
                {
                    mr.resultNum = "-1";
                    mr.resultMsg = "更新失败！";
                }

            }
            catch (Exception e)
            {
                mr.resultNum = "-990";
                mr.resultMsg = e.Message;
            }

            return mr;
        }


        /// <summary>获取房产信息
        /// 
        /// </summary>
        public List<MsHouseProperty> GetpropertyInfoList(MsQuery msQuery)
        {
            string queryText = msQuery.queryText;
            // Here the placeholder is $$landId$$, and it becomes ASM_H1_10, which in this query
            // names the key of the room row joined through ASM_H3_20. A filter written against
            // $$landId$$ therefore compares that linked room's key.
            if (!string.IsNullOrEmpty(queryText))
                queryText = queryText.Replace("$$landId$$", "ASM_H1_10");

            SysRightInterface asmDataRightInterface = new SysRightInterface();
            LoginUser loginuserObj = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string rightSql = asmDataRightInterface.SysMenuDataRight(loginuserObj, msQuery.menuId, "1");

            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // Besides the shifouyouJZW display name, the query pulls the name columns of the
            // linked room (asm_h1_30 through ASM_H3_20) and the linked land (asm_h2_30 through
            // ASM_H3_30) as housebianhao and landbianhao.
            strSql.Append("select ASM_H3.* ,b1.bas_a1_40 as shifouyouJZW");
            strSql.Append(" ,h1.asm_h1_30 as housebianhao, h2.asm_h2_30 as landbianhao");
            strSql.Append(" from ASM_H3 ");
            strSql.Append(" left join bas_a1  b1 on ASM_H3_100=b1.bas_a1_30"); //是否有抵押或租赁
            // All joins here are left joins and there is no asm_A1 join. Every property row that
            // passes the filters is returned, even when its room, land or coded value has no
            // match.
            strSql.Append(" left join asm_h1  h1 on ASM_H3_20=h1.asm_h1_10");
            strSql.Append(" left join asm_h2  h2 on ASM_H3_30=h2.asm_h2_10");
            strSql.Append(" WHERE ");
            strSql.Append(queryText);
            strSql.Append(" AND ").Append(rightSql);
            strSql.Append(" order by ASM_H3_9995 desc");
            List<MsHouseProperty> mspropertylist = new List<MsHouseProperty>();
            MsHouseProperty mshouseproperty;

            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    string recordId = string.Empty;
                    mshouseproperty = new MsHouseProperty();
                    mshouseproperty.str10 = dr["ASM_H3_10"].ToString();
                    mshouseproperty.str20 = dr["ASM_H3_20"].ToString();
                    mshouseproperty.str30 = dr["ASM_H3_30"].ToString();
                    mshouseproperty.str40 = dr["ASM_H3_40"].ToString();
                    mshouseproperty.str50 = dr["ASM_H3_50"].ToString();
                    mshouseproperty.str60 = dr["ASM_H3_60"].ToString();
                    mshouseproperty.str70 = dr["ASM_H3_70"].ToString();
                    mshouseproperty.str80 = dr["ASM_H3_80"].ToString();
                    mshouseproperty.str90 = dr["ASM_H3_90"].ToString();
                    // str100 receives the display text for the ASM_H3_100 code instead of the code
                    // itself.
                    mshouseproperty.str100 = dr["shifouyouJZW"].ToString();
                    mshouseproperty.str110 = dr["ASM_H3_110"].ToString();
                    mshouseproperty.str120 = dr["ASM_H3_120"].ToString();
                    mshouseproperty.str130 = dr["ASM_H3_130"].ToString();
                    mshouseproperty.str140 = dr["ASM_H3_140"].ToString();
                    mshouseproperty.str150 = dr["ASM_H3_150"].ToString();
                    mshouseproperty.str160 = dr["ASM_H3_160"].ToString();
                    mshouseproperty.str170 = dr["ASM_H3_170"].ToString();
                    mshouseproperty.str180 = dr["ASM_H3_180"].ToString();
                    mshouseproperty.str190 = dr["ASM_H3_190"].ToString();
                    mshouseproperty.str200 = dr["ASM_H3_200"].ToString();
                    mshouseproperty.str210 = dr["ASM_H3_210"].ToString();
                    mshouseproperty.str220 = dr["ASM_H3_220"].ToString();
                    mshouseproperty.str230 = dr["ASM_H3_230"].ToString();
                    mshouseproperty.str240 = dr["ASM_H3_240"].ToString();
                    mshouseproperty.str250 = dr["ASM_H3_250"].ToString();
                    mshouseproperty.str260 = dr["ASM_H3_260"].ToString();
                    mshouseproperty.str270 = dr["ASM_H3_270"].ToString();
                    mshouseproperty.str280 = dr["ASM_H3_280"].ToString();
                    mshouseproperty.str290 = dr["ASM_H3_290"].ToString();
                    mshouseproperty.str300 = dr["ASM_H3_300"].ToString();
                    mshouseproperty.str310 = dr["ASM_H3_310"].ToString();
                    mshouseproperty.str320 = dr["ASM_H3_320"].ToString();
                    mshouseproperty.str330 = dr["ASM_H3_330"].ToString();
                    mshouseproperty.str340 = dr["ASM_H3_340"].ToString();
                    mshouseproperty.str350 = dr["ASM_H3_350"].ToString();
                    mshouseproperty.str360 = dr["ASM_H3_360"].ToString();
                    mshouseproperty.str370 = dr["ASM_H3_370"].ToString();
                    // baseMeno1 and baseMeno2 carry the linked room and land names. They are empty
                    // when ASM_H3_20 or ASM_H3_30 finds no row.
                    mshouseproperty.baseMeno1 = dr["housebianhao"].ToString();
                    mshouseproperty.baseMeno2 = dr["landbianhao"].ToString();

                    mspropertylist.Add(mshouseproperty);
                }
            }

            return mspropertylist;
        }

        /// <summary>获取关联信息
        /// 
        /// </summary>
        public DataTable GetRelationInfoBypropertyIds(string flitIds)
        {
            DataTable dt = null;
            if (!string.IsNullOrEmpty(flitIds))
            {
                // Maps the listed ASM_H3_10 keys to their ASM_H3_20 values as assetsId. The method
                // returns null when no ids are given.
                string strSql = "  select ASM_H3_20 as assetsId  from ASM_H3" +
                    "   where ASM_H3_10 IN (" + SqlInList(flitIds) + ")";
                dt = DataAccessor.ExecuteDataSet(strSql).Tables[0];
            }
            return dt;
        }
        /// <summary>获取更新房产信息
        /// 
        /// </summary>
        public List<MsHouseProperty> GetpropertyInforEdit(MsQuery msQuery)
        {
            string queryText = msQuery.queryText;
            // The edit reader uses its own placeholder, $$propertyId$$, which becomes the property
            // key ASM_H3_10. Filters for the list reader and the edit reader are therefore written
            // differently.
            if (!string.IsNullOrEmpty(queryText))
                queryText = queryText.Replace("$$propertyId$$", "ASM_H3_10");

            SysRightInterface asmDataRightInterface = new SysRightInterface();
            LoginUser loginuserObj = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string rightSql = asmDataRightInterface.SysMenuDataRight(loginuserObj, msQuery.menuId, "1");

            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("select ASM_H3.* ,b1.bas_a1_40 as shifouyouJZW");
            strSql.Append(" ,h1.asm_h1_30 as housebianhao, h2.asm_h2_30 as landbianhao");
            strSql.Append(" from ASM_H3 ");
            strSql.Append(" left join bas_a1  b1 on ASM_H3_100=b1.bas_a1_30"); //是否有抵押或租赁
            strSql.Append(" left join asm_h1  h1 on ASM_H3_20=h1.asm_h1_10");
            strSql.Append(" left join asm_h2  h2 on ASM_H3_30=h2.asm_h2_10");
            strSql.Append(" WHERE ");
            strSql.Append(queryText);
            strSql.Append(" AND ").Append(rightSql);
            strSql.Append(" order by ASM_H3_9995 desc");
            List<MsHouseProperty> mspropertylist = new List<MsHouseProperty>();
            MsHouseProperty mshouseproperty;

            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    string recordId = string.Empty;
                    mshouseproperty = new MsHouseProperty();
                    mshouseproperty.str10 = dr["ASM_H3_10"].ToString();
                    mshouseproperty.str20 = dr["ASM_H3_20"].ToString();
                    mshouseproperty.str30 = dr["ASM_H3_30"].ToString();
                    mshouseproperty.str40 = dr["ASM_H3_40"].ToString();
                    mshouseproperty.str50 = dr["ASM_H3_50"].ToString();
                    mshouseproperty.str60 = dr["ASM_H3_60"].ToString();
                    mshouseproperty.str70 = dr["ASM_H3_70"].ToString();
                    mshouseproperty.str80 = dr["ASM_H3_80"].ToString();
                    mshouseproperty.str90 = dr["ASM_H3_90"].ToString();
                    // The stored ASM_H3_100 code is kept here, while baseMeno1 and baseMeno2 are
                    // still filled from the joined room and land names.
                    mshouseproperty.str100 = dr["ASM_H3_100"].ToString();
                    mshouseproperty.str110 = dr["ASM_H3_110"].ToString();
                    mshouseproperty.str120 = dr["ASM_H3_120"].ToString();
                    mshouseproperty.str130 = dr["ASM_H3_130"].ToString();
                    mshouseproperty.str140 = dr["ASM_H3_140"].ToString();
                    mshouseproperty.str150 = dr["ASM_H3_150"].ToString();
                    mshouseproperty.str160 = dr["ASM_H3_160"].ToString();
                    mshouseproperty.str170 = dr["ASM_H3_170"].ToString();
                    mshouseproperty.str180 = dr["ASM_H3_180"].ToString();
                    mshouseproperty.str190 = dr["ASM_H3_190"].ToString();
                    mshouseproperty.str200 = dr["ASM_H3_200"].ToString();
                    mshouseproperty.str210 = dr["ASM_H3_210"].ToString();
                    mshouseproperty.str220 = dr["ASM_H3_220"].ToString();
                    mshouseproperty.str230 = dr["ASM_H3_230"].ToString();
                    mshouseproperty.str240 = dr["ASM_H3_240"].ToString();
                    mshouseproperty.str250 = dr["ASM_H3_250"].ToString();
                    mshouseproperty.str260 = dr["ASM_H3_260"].ToString();
                    mshouseproperty.str270 = dr["ASM_H3_270"].ToString();
                    mshouseproperty.str280 = dr["ASM_H3_280"].ToString();
                    mshouseproperty.str290 = dr["ASM_H3_290"].ToString();
                    mshouseproperty.str300 = dr["ASM_H3_300"].ToString();
                    mshouseproperty.str310 = dr["ASM_H3_310"].ToString();
                    mshouseproperty.str320 = dr["ASM_H3_320"].ToString();
                    mshouseproperty.str330 = dr["ASM_H3_330"].ToString();
                    mshouseproperty.str340 = dr["ASM_H3_340"].ToString();
                    mshouseproperty.str350 = dr["ASM_H3_350"].ToString();
                    mshouseproperty.str360 = dr["ASM_H3_360"].ToString();
                    mshouseproperty.str370 = dr["ASM_H3_370"].ToString();
                    mshouseproperty.baseMeno1 = dr["housebianhao"].ToString();
                    mshouseproperty.baseMeno2 = dr["landbianhao"].ToString();


                    mspropertylist.Add(mshouseproperty);
                }
            }

            return mspropertylist;
        }

        /// <summary>删除房产信息
        /// 
        /// </summary>
        public MsResult DeletepropertyById(string recordId)
        {
            MsResult mr = new MsResult();
            List<string> sqlList = new List<string>();
            try
            {
                // This statement deletes only the ASM_H3 rows for the listed keys. Rows in ASM_H1
                // or ASM_H2 linked through ASM_H3_20 or ASM_H3_30 are left in place.
                sqlList.Add(" DELETE FROM ASM_H3 WHERE ASM_H3_10 in (" + SqlInList(recordId) + ");");
                int rsSate = DataAccessor.ExecuteNonQuery(sqlList);
                if (rsSate > 0)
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
            catch (Exception e)
            {
                mr.resultNum = "-990";
                mr.resultMsg = e.Message;
            }
            return mr;
        }
        /// <summary>
        /// 根据房间id获取房产名称
        /// </summary>
        public string GetHouseNameById(string bgdetailid)
        {
            // Returns the room name text for a key, or an empty string when the key is unknown or
            // the query fails.
            string resultstr = string.Empty;
            try
            {
                // ExecuteScalar yields the first column of the first row. With several keys, such
                // as "3,12", the descending sort on asm_h1_10 picks the name of whichever key
                // sorts last under that column's type.
                object obj = DataAccessor.ExecuteScalar("select asm_h1_30 from asm_h1 where asm_h1_10 in ( " + SqlInList(bgdetailid) + ") ORDER BY asm_h1_10 DESC ");
                // Trim removes whitespace around the stored name. A DBNull value gives an empty
                // string directly, while a null result makes ToString throw, and the catch below
                // turns that into "".
                resultstr = obj.ToString().Trim();
            }
            catch
            {
                // Every failure ends as an empty string, so callers see the same result for an
                // unknown key and for a database error.
                resultstr = "";
            }

            return resultstr;
        }
        /// <summary>
        /// 根据土地id获取宗地名称
        /// </summary>
        public string GetLandNameById(string bgdetailid)
        {
            string resultstr = string.Empty;
            try
            {
                // This is the same lookup as GetHouseNameById, but it reads asm_h2_30 from the
                // land table. It returns an empty string on no match or on error.
                object obj = DataAccessor.ExecuteScalar("select asm_h2_30 from asm_h2 where asm_h2_10 in ( " + SqlInList(bgdetailid) + ") ORDER BY asm_h2_10 DESC ");
                resultstr = obj.ToString().Trim();
            }
            catch
            {
                resultstr = "";
            }

            return resultstr;
        }

        /// <summary>
        /// Escapes a value for use inside a single-quoted SQL literal by doubling each quote, so
        /// it's becomes it''s. Null stays null, which the Append calls turn into nothing, so a null
        /// field is stored as an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated id list into a comma-separated list of quoted SQL literals for
        /// the IN clauses built by the delete, relation and name lookup methods.
        /// </summary>
        private static string SqlInList(string ids)
        {
            // Null or empty input is returned as it is, with no quoted items produced at all.
            if (string.IsNullOrEmpty(ids))
                return ids;
            // Splits on commas only; other separators such as semicolons stay inside a single
            // item.
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                // Each item is trimmed of spaces, then of any surrounding single quotes, before it
                // is escaped and requoted. Both " 3 , '5'" and "3,5" end up as '3','5', and an
                // empty item from input such as "3,,5" becomes ''.
                parts[i] = "'" + SqlText(parts[i].Trim().Trim('\'')) + "'";
            }
            // Items are rejoined with commas and no spaces, ready to sit between the IN
            // parentheses that the callers build.
            return string.Join(",", parts);
        }

    }
}
