/*
 * Reads and writes maintenance plans (ASM_G1), the assets linked to each plan (ASM_G2) and the
 * actual maintenance records kept against a plan (ASM_G3). Every statement is built as SQL text,
 * with single quotes doubled in user-supplied values, and is run through DataAccessor. The public
 * Save methods read the signed-in user from the web session. They then branch to a private or
 * public insert or update helper, depending on whether an id is already set. The write methods
 * return an MsResult whose resultNum holds the affected id, or one of the codes "-1", "-990" or
 * "-999". The read methods fill MsMaintain or MsMaintainBind objects column by column from a data
 * reader. The list and asset-id queries also append a data-right clause obtained for the caller's
 * menu.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Linq;

using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Asm;

namespace Callemex.Asm
{
    /// <summary>
    /// 维护sql服务
    /// </summary>
    public class MaintainSQL : IMaintain
    {
        /// <summary>
        /// 保存维护计划信息
        /// </summary>
        /// <param name="msMaintian"></param>
        /// <returns></returns>
        public MsResult SaveMaintainInfo(MsMaintain msMaintian)
        {
            // Reads the signed-in user that the session keeps under "LogUserInfo", so this needs a
            // live HTTP context with session state. A missing entry leaves loginUser null, and the
            // helpers then fail on loginUser.UserId inside their try blocks, reporting "-990".
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            MsResult msResult = new MsResult();
            string planId = msMaintian.maintainId;
            // An empty maintainId marks a plan that has never been stored, so it is inserted with
            // a fresh id. Any other value is taken as the key of an existing ASM_G1 row to
            // overwrite.
            if (string.IsNullOrEmpty(planId))
            {
                msResult = AddNewMaintainInfo(msMaintian, loginUser);
            }
            else
            {
                msResult = UpdateMaintainInfo(msMaintian, loginUser);
            }

            return msResult;
        }

        /// <summary>
        /// 添加新的维护计划
        /// </summary>
        /// <param name="msMaintain"></param>
        /// <param name="loginUser"></param>
        /// <returns></returns>
        private MsResult AddNewMaintainInfo(MsMaintain msMaintain, LoginUser loginUser)
        {
            // Queues one ASM_G1 insert plus one ASM_G2 insert per linked asset and sends them to
            // DataAccessor.ExecuteNonQuery as one list. It reports the new id in resultNum, or
            // "-1" when the returned count is not positive. Any exception gives "-990" with its
            // message, for example a null text field, since Replace is called on each one.
            MsResult result = new MsResult();
            try
            {
                int maxId = 0;
                string userId = loginUser.UserId;
                // The current time at second precision becomes the creation timestamp in
                // ASM_G1_140, next to the creator id in ASM_G1_130.
                string curDtStr = DateLib.GetSysCurDateTime(FormatType.second);
                List<string> listSql = new List<string>();
                StringBuilder strSql = new StringBuilder();
                // sysSql[0] is appended to the column list and sysSql[1] to the values list, so
                // the two entries must stay paired and at the end of their lists.
                string[] sysSql = SessionExt.GetSysFieldSQL("ASM_G1");
                CommonCodeInterface cci = new CommonCodeInterface();
                string planState = string.Empty;
                // A value is fetched through CommonCodeInterface for the fixed code key and parsed
                // out of the returned XML. It is trimmed and written to ASM_G1_20, the column the
                // read methods load as planNumber.
                XElement xml = cci.CreateCode("052105");
                planState = cci.ParseCode(xml);

                // The eleven named columns are filled by position from the eleven value appends
                // below: id, generated value, planState, project, content, user, department, begin
                // time, creator, timestamp and remark. Adding or moving a column means adding or
                // moving its value at the same place.
                strSql.Append("INSERT INTO ASM_G1 (ASM_G1_10,ASM_G1_20,ASM_G1_50,ASM_G1_70,ASM_G1_80,ASM_G1_90,ASM_G1_100,ASM_G1_110,ASM_G1_130,ASM_G1_140,ASM_G1_150,");
                strSql.Append(sysSql[0]).Append(" )");
                strSql.Append(" VALUES (  ");
                // The id comes from DataUtils.GetMaxId before anything runs. It is reused as
                // ASM_G2_20 in every asset row below, which is what ties those rows to this plan.
                maxId = DataUtils.GetMaxId("ASM_G1", "ASM_G1_10");
                strSql.Append("'").Append(maxId.ToString()).Append("',");
                strSql.Append("'").Append(planState.Trim()).Append("',");
                // User text is escaped inline by doubling single quotes, the same rule escapeSql
                // applies. Unlike escapeSql, a null field throws here and ends in the catch as
                // "-990".
                strSql.Append("'").Append(msMaintain.planState.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msMaintain.maintainProject.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msMaintain.maintainContent.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msMaintain.maintainUser.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msMaintain.maintainDepartment.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msMaintain.beginTime.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(userId).Append("',");
                strSql.Append("'").Append(curDtStr).Append("',");
                strSql.Append("'").Append(msMaintain.planRemark.Replace("'", "''")).Append("',");
                strSql.Append(sysSql[1]).Append(")");
                listSql.Add(strSql.ToString());
                // Clearing the builder after each statement is queued keeps the next statement
                // from being written onto the end of the previous one.
                strSql.Remove(0, strSql.ToString().Length);

                MsMaintainRel msRel = msMaintain.maintainRel;
                // Without a maintainRel the asset list is treated as empty. A present maintainRel
                // with a null assetIds would throw at the Split below.
                string assetIds = msRel != null ? msRel.assetIds : "";

                //维护计划设备表 data
                string[] assetIdsArray = assetIds.Split(',');
                // Splitting an empty string yields one empty element, so a plan with no assets
                // still queues one ASM_G2 insert with an empty asset id. "3,7" yields two inserts,
                // ('3', id) and ('7', id).
                int assetLength = assetIdsArray.Length;
                string assetId = "";
                for (int i = 0; i < assetLength; i++)
                {
                    assetId = assetIdsArray[i];
                    strSql.Append("INSERT INTO ASM_G2(ASM_G2_10,ASM_G2_20) VALUES (");
                    strSql.Append("'").Append(escapeSql(assetId)).Append("',");
                    strSql.Append("'").Append(maxId.ToString()).Append("')");
                    listSql.Add(strSql.ToString());
                    strSql.Remove(0, strSql.ToString().Length);
                }
                // All queued statements go in one call. Success is judged only by the count this
                // call returns being positive.
                int reValue = DataAccessor.ExecuteNonQuery(listSql);
                if (reValue > 0)
                {
                    // On success resultNum carries the new plan id as text, so the caller can
                    // address the saved plan next.
                    result.resultNum = maxId.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 更新维护计划信息
        /// </summary>
        /// <param name="msMaintain"></param>
        /// <param name="loginUser"></param>
        /// <returns></returns>
        private MsResult UpdateMaintainInfo(MsMaintain msMaintain, LoginUser loginUser)
        {
            // Overwrites the editable columns of the ASM_G1 row whose ASM_G1_10 equals maintainId
            // and stamps the current user and time into ASM_G1_130 and ASM_G1_140. Only ASM_G1 is
            // written: the ASM_G2 asset links and the ASM_G1_20 value set at insert stay as they
            // were.
            MsResult result = new MsResult();
            try
            {
                string planId = msMaintain.maintainId;
                List<string> listSql = new List<string>();
                StringBuilder strSql = new StringBuilder();
                string userId = loginUser.UserId;
                string curDtStr = DateLib.GetSysCurDateTime(FormatType.second);

                //维护计划基础信息
                strSql.Append("UPDATE ASM_G1 SET ASM_G1_70='").Append(msMaintain.maintainProject.Replace("'", "''")).Append("',");
                // The caller's planState goes to ASM_G1_50, the same column the insert fills from
                // it.
                strSql.Append("ASM_G1_50='").Append(msMaintain.planState.Replace("'", "''")).Append("',");
                strSql.Append("ASM_G1_80='").Append(msMaintain.maintainContent.Replace("'", "''")).Append("',");
                strSql.Append("ASM_G1_90='").Append(msMaintain.maintainUser.Replace("'", "''")).Append("',");
                strSql.Append("ASM_G1_100='").Append(msMaintain.maintainDepartment.Replace("'", "''")).Append("',");
                strSql.Append("ASM_G1_110='").Append(msMaintain.beginTime.Replace("'", "''")).Append("',");                
                strSql.Append("ASM_G1_130='").Append(userId).Append("',");
                strSql.Append("ASM_G1_140='").Append(curDtStr).Append("',");
                strSql.Append("ASM_G1_150='").Append(msMaintain.planRemark.Replace("'", "''")).Append("' ");
                // The key is escaped with escapeSql. If no row has this id, the count is zero and
                // the result is "-1".
                strSql.Append("WHERE ASM_G1_10='").Append(escapeSql(planId)).Append("'");
                listSql.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                int reValue = DataAccessor.ExecuteNonQuery(listSql);
                if (reValue > 0)
                {
                    // Echoing the existing id gives callers the same resultNum shape as an insert.
                    result.resultNum = planId;
                    result.resultMsg = "更新成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "更新失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 获取维护维修计划设备
        /// </summary>
        /// <param name="maintainId"></param>
        /// <returns></returns>
        public List<string> getMaintainAssets(string maintainId)
        {
            // Returns exactly four strings, in this order: comma-joined asset ids, then
            // space-joined names, serial numbers and model numbers of the assets linked to the
            // plan. With no linked assets, all four are empty strings.
            List<string> resultArray = new List<string>();
            string assetIds = "";
            string assetNames = "";
            string serialNos = "";
            string modelNos = "";
            // The subquery picks the asset ids ASM_G2 links to the plan id. The outer query reads
            // those assets' id, name, model and serial columns from ASM_A1.
            string searchAstSql = "SELECT ASM_A1_10 AS ASTID,ASM_A1_50 AS ASTNAME,ASM_A1_210 AS MODELNUMBER,ASM_A1_220 AS SERIALNO FROM ASM_A1 WHERE ASM_A1_10 IN (SELECT ASM_G2_10 FROM ASM_G2 WHERE ASM_G2_20='" + escapeSql(maintainId) + "')";
            string assetId = "";
            string assetName = "";
            string serialNo = "";
            string modelNo = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(searchAstSql))
            {
                while (reader.Read())
                {
                    assetId = reader["ASTID"].ToString();
                    assetName = reader["ASTNAME"].ToString();
                    serialNo = reader["SERIALNO"].ToString();
                    modelNo = reader["MODELNUMBER"].ToString();

                    // A separator is added only once the accumulated string is non-empty. Rows (1,
                    // Pump, S1, M1) and (2, Fan, S2, M2) give "1,2", "Pump Fan", "S1 S2" and "M1
                    // M2". A blank value in the first row means the next value is added without a
                    // leading separator.
                    assetIds += string.IsNullOrEmpty(assetIds) ? assetId : ("," + assetId);
                    assetNames += string.IsNullOrEmpty(assetNames) ? assetName : (" " + assetName);
                    serialNos += string.IsNullOrEmpty(serialNos) ? serialNo : (" " + serialNo);
                    modelNos += string.IsNullOrEmpty(modelNos) ? modelNo : (" " + modelNo);
                }
            }

            // Serial numbers come before model numbers here, the reverse of the SELECT list, so
            // callers read serials at index 2 and models at index 3.
            resultArray.Add(assetIds);
            resultArray.Add(assetNames);
            resultArray.Add(serialNos);
            resultArray.Add(modelNos);
            return resultArray;
        }

        /// <summary>
        /// 获取修改后的设备
        /// </summary>
        /// <param name="rootAstIds"></param>
        /// <param name="newAstIds"></param>
        /// <returns></returns>
        private string getChangeAstIds(string rootAstIds, string newAstIds)
        {
            // Returns, comma-joined and in input order, the ids from newAstIds that StringLib
            // reports as not contained in rootAstIds. If "2" is reported present and "5" absent,
            // "2,5" gives "5". An empty result means no id was reported new.
            StringLib sl = new StringLib(rootAstIds);
            string[] newAstIdsArray = newAstIds.Split(',');
            int newLength = newAstIdsArray.Length;
            bool contains = false;
            string resultAstIds = "";
            string newAstId = "";
            for (int i = 0; i < newLength; i++)
            {
                newAstId = newAstIdsArray[i];
                contains = sl.Contains(newAstId);
                if (!contains)
                {
                    resultAstIds += string.IsNullOrEmpty(resultAstIds) ? newAstId : ("," + newAstId);
                }
            }
            sl = null;
            return resultAstIds;

        }

        /// <summary>
        /// 获取维护计划
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsMaintainBind> GetMaintainInfoList(MsQuery msQuery)
        {
            // Lists plans joined with their actual records, assets and display names. Rows are
            // filtered by the caller's query text and by the data-right clause for the menu, and
            // each row read becomes one MsMaintainBind.
            SysCommonInterface sc = new SysCommonInterface();
            SysRightInterface sr = new SysRightInterface();

            List<MsMaintainBind> listMaintain = new List<MsMaintainBind>();
            string strWhere = " 1=1 ";
            // queryText is a WHERE fragment written with $$...$$ placeholders that are swapped for
            // column names, so "$$planState$$='x'" becomes "ASM_G1_50='x'". It is joined to the
            // always-true "1=1", so the clause stays valid when no filter is given.
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string searchText = msQuery.queryText;
                searchText = searchText.Replace("$$planState$$", "ASM_G1_50");
                searchText = searchText.Replace("$$maintainProject$$", "ASM_G1_70");
                searchText = searchText.Replace("$$AssetName$$", "ASM_A1_50");
                searchText = searchText.Replace("$$maintainDt$$", "ASM_G1_110");
                strWhere += " AND " + searchText;
            }          
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];          
            // msQuery.menuId is read without the null check used above, so this method needs a
            // non-null msQuery. The returned clause is appended after "and" in the WHERE.
            string right = sr.SysMenuDataRight(loginUser, msQuery.menuId, "1");
            StringBuilder strSql = new StringBuilder();
            // SELECT * returns every column of all joined tables, and the aliases add display
            // names. The name-based reader lookups below depend on these aliases staying as
            // written.
            strSql.Append(" SELECT * ,C1.BAS_A1_40 as planStateName,C2.BAS_A1_40 as PlanXM,A1.SYS_A1_40 as maintainUserName,");
            strSql.Append(" A2.SYS_A1_40 as madeUserName,A3.SYS_A1_40 as factMaintainUserName,");
            strSql.Append(" B1.SYS_A2_20 as maintainDepartmentName,B2.SYS_A2_20 as factMaintainDepartmentName ");
             // ASM_G3 and ASM_G2 are left-joined, so a plan yields one row per combination of
             // actual record and linked asset: two assets and one record give two entries. A plan
             // with neither still gives one row with empty asset and record fields.
             strSql.Append(" from ASM_G1 g1 left join ASM_G3 g3 on g1.ASM_G1_10=g3.ASM_G3_20 ");
            strSql.Append(" left join ASM_G2 g2 on g2.ASM_G2_20 = g1.ASM_G1_10 ");
            strSql.Append(" left join ASM_A1 S1 on g2.ASM_G2_10 = S1.ASM_A1_10 ");
            //拟定状态，维护项目
            strSql.Append(" left join BAS_A1 C1 on C1.BAS_A1_30 = ASM_G1_50 ");
            // C1 and C2 turn the codes stored in ASM_G1_50 and ASM_G1_70 into names, matching
            // BAS_A1_30 and reading BAS_A1_40.
            strSql.Append(" left join BAS_A1 C2 on C2.BAS_A1_30 = ASM_G1_70 ");
            //维护人
            strSql.Append(" left join SYS_A1 A1 on A1.SYS_A1_10 = ASM_G1_90 ");
            // A1, A2 and A3 resolve the planned maintainer, the creator and the actual record's
            // maintainer to names in SYS_A1.
            strSql.Append(" left join SYS_A1 A2 on A2.SYS_A1_10 = ASM_G1_130 ");
            strSql.Append(" left join SYS_A1 A3 on A3.SYS_A1_10 = ASM_G3_60 ");
            //维护单位
            strSql.Append(" left join SYS_A2 B1 on B1.SYS_A2_10 = ASM_G1_100 ");
            // B1 and B2 resolve the planned and actual department ids to names in SYS_A2.
            strSql.Append(" left join SYS_A2 B2 on B2.SYS_A2_10 = ASM_G3_70 ");
            strSql.Append(" where ").Append(strWhere).Append(" and ").Append(right);
            // Rows come back in descending plan id order.
            strSql.Append(" order by asm_g1_10 desc");

            MsMaintainBind msMaintain = null;
            using (IDataReader reader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (reader.Read())
                {
                    msMaintain = new MsMaintainBind();
                    msMaintain.maintainId = reader["ASM_G1_10"].ToString();
                    msMaintain.planNumber = reader["ASM_G1_20"].ToString();
                    // planState and maintainProject receive the looked-up names here.
                    // GetMaintainInfo returns the raw codes for the same fields.
                    msMaintain.planState = reader["planStateName"].ToString();
                    msMaintain.maintainProject = reader["PlanXM"].ToString();
                    msMaintain.maintainContent = reader["ASM_G1_80"].ToString();
                    msMaintain.maintainUser = reader["ASM_G1_90"].ToString();
                    msMaintain.maintainDepartment = reader["ASM_G1_100"].ToString();
                    msMaintain.beginTime = reader["ASM_G1_110"].ToString();
                    msMaintain.endTime = reader["ASM_G1_120"].ToString();
                    msMaintain.madeUser = reader["ASM_G1_130"].ToString();
                    msMaintain.madeTime = reader["ASM_G1_140"].ToString();
                    msMaintain.planRemark = reader["ASM_G1_150"].ToString();
                    msMaintain.assetName = reader["ASM_A1_50"].ToString();
                    msMaintain.assetId = reader["ASM_A1_10"].ToString();
                    msMaintain.assetCode = reader["ASM_A1_20"].ToString();
                    // The fact fields come from the joined ASM_G3 row. When no record exists they
                    // are DBNull, whose ToString gives an empty string.
                    msMaintain.factMaintainId = reader["ASM_G3_10"].ToString();
                    msMaintain.factMaintainContent = reader["ASM_G3_50"].ToString();
                    msMaintain.factMaintainUser = reader["ASM_G3_60"].ToString();
                    msMaintain.factMaintainDepartment = reader["ASM_G3_70"].ToString();
                    msMaintain.factMaintainTime = reader["ASM_G3_40"].ToString();

                    // The name fields come from the joined aliases, while maintainUser and the
                    // other id fields keep the raw stored ids.
                    msMaintain.maintainUserName = reader["maintainUserName"].ToString();
                    msMaintain.maintainDepartmentName = reader["maintainDepartmentName"].ToString();
                    msMaintain.madeUserName = reader["madeUserName"].ToString();
                    msMaintain.factMaintainUserName = reader["factMaintainUserName"].ToString();
                    msMaintain.factMaintainDepartmentName = reader["factMaintainDepartmentName"].ToString();
                    listMaintain.Add(msMaintain);
                }
            }

            return listMaintain;         
        }

        /// <summary>
        /// 获取维护计划基础信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public MsMaintain GetMaintainInfo(MsQuery msQuery)
        {
            // Loads the ASM_G1 row matched by queryText, where "$$maintainId$$" stands for
            // ASM_G1_10. Only the first row read is used, and null is returned when none matches.
            SysCommonInterface sc = new SysCommonInterface();
            SysRightInterface sr = new SysRightInterface();

            string strWhere = " 1=1 ";
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string searchText = msQuery.queryText;
                searchText = searchText.Replace("$$maintainId$$", "ASM_G1_10");
                strWhere += " AND " + searchText;
            }           
            //获取数据权限信息               
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string userDeptId = loginUser.DeptId;
            string deptIdArrays = getAllSubUserByDeptId(userDeptId);
            
            // queryText is the only filter here. With none given, "1=1" matches every plan and the
            // first row read is returned.
            string strSql = " SELECT * from ASM_G1 WHERE " + strWhere;
            MsMaintain msMaintain = null;
            using (IDataReader reader = DataAccessor.ExecuteReader(strSql))
            {
                if (reader.Read())
                {
                    msMaintain = new MsMaintain();
                    msMaintain.maintainId = reader["ASM_G1_10"].ToString();
                    msMaintain.planNumber = reader["ASM_G1_20"].ToString();
                    msMaintain.FlowId = reader["ASM_G1_30"].ToString();
                    msMaintain.planState = reader["ASM_G1_50"].ToString();
                    msMaintain.maintainProject = reader["ASM_G1_70"].ToString();
                    msMaintain.maintainContent = reader["ASM_G1_80"].ToString();
                    msMaintain.maintainUser = reader["ASM_G1_90"].ToString();
                    msMaintain.maintainDepartment = reader["ASM_G1_100"].ToString();
                    msMaintain.beginTime = reader["ASM_G1_110"].ToString();
                    msMaintain.madeUser = reader["ASM_G1_130"].ToString();
                    msMaintain.madeTime = reader["ASM_G1_140"].ToString();
                    msMaintain.planRemark = reader["ASM_G1_150"].ToString();

                    // Names are resolved by separate GetNameStrByIdStr lookups of the stored user
                    // and department ids, typed USER and DEPT.
                    msMaintain.maintainUserName = SysCommonInterface.GetNameStrByIdStr(msMaintain.maintainUser, NameType.USER, "");
                    msMaintain.maintainDepartmentName = SysCommonInterface.GetNameStrByIdStr(msMaintain.maintainDepartment, NameType.DEPT, "");
                }
            }        

            return msMaintain;         
        }

        /// <summary>
        /// 获取维护计划关联的固定设备ID串
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetAstArrayIdsByMaintainId(MsQuery msQuery)
        {
            // Returns the asset ids that ASM_G2 links to a plan as one comma-joined string. Rows
            // are filtered by queryText, where "$$maintainId$$" becomes ASM_G2_20, and by the menu
            // data-right clause.
            SysCommonInterface sc = new SysCommonInterface();
            SysRightInterface sr = new SysRightInterface();

            string strWhere = " 1=1 ";
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string searchText = msQuery.queryText;
                searchText = searchText.Replace("$$maintainId$$", "ASM_G2_20");
                strWhere += " AND " + searchText;
            }           
            //获取数据权限信息               
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string userDeptId = loginUser.DeptId;
            string deptIdArrays = getAllSubUserByDeptId(userDeptId);
            string right = sr.SysMenuDataRight(loginUser, ((MsBase)msQuery).menuId, "1");
            // The data-right clause is applied over ASM_G2 rows left-joined to their ASM_A1
            // assets.
            string strSql = " SELECT * from ASM_G2 LEFT JOIN ASM_A1 S ON ASM_G2_10 = S.ASM_A1_10 WHERE " + strWhere + " AND " + right;
            string resultIds = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(strSql))
            {
                while (reader.Read())
                {
                    // Each id is written with a trailing comma, so rows 3 and 7 build "3,7,".
                    resultIds = resultIds + reader["ASM_G2_10"].ToString() + ",";
                }
                if (!string.IsNullOrEmpty(resultIds))
                {
                    // The last comma is dropped only when something was read, turning "3,7," into
                    // "3,7". With no rows the result stays empty.
                    resultIds = resultIds.Substring(0, resultIds.Length-1);
                } 
            }
            return resultIds;
        }

        /// <summary>
        /// 删除维护计划
        /// </summary>
        /// <param name="maintainId"></param>
        /// <returns></returns>
        public MsResult DeleteMaintain(string maintainId)
        {
            // An empty id is rejected with "-999" before any statement is built.
            MsResult result = new MsResult();
            List<string> listSql = new List<string>();
            try
            {
                if (string.IsNullOrEmpty(maintainId))
                {
                    result.resultNum = "-999";
                    result.resultMsg = "操作失败:缺少必要参数!";
                    return result;
                }

                // Asset links and actual records keyed by the plan id are deleted before the plan
                // row itself, all in one batch.
                listSql.Add("Delete ASM_G2 WHERE ASM_G2_20='" + escapeSql(maintainId) + "'");
                listSql.Add("delete ASM_G3 where ASM_G3_20='" + escapeSql(maintainId) + "'");
                listSql.Add("delete ASM_G1 where ASM_G1_10='" + escapeSql(maintainId) + "'");

                //执行sql返回结果
                int reValue = DataAccessor.ExecuteNonQuery(listSql);
                // The batch counts as deleted only when the call reports a positive count.
                if (reValue > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "删除成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 添加实际维护记录
        /// </summary>
        /// <param name="msMaintain"></param>
        /// <param name="loginUser"></param>
        /// <returns></returns>
        public MsResult AddFactMaintainInfo(MsMaintain msMaintain, LoginUser loginUser)
        {
            // Inserts one ASM_G3 actual record whose ASM_G3_20 holds the plan id. The columns are
            // filled by position: project, time, content, maintainer, department, remark, creator
            // and timestamp after the new id. sysSql pairs with the column and value lists as in
            // the plan insert.
            MsResult result = new MsResult();
            try
            {
                int maxId = 0;
                string userId = loginUser.UserId;
                string curDtStr = DateLib.GetSysCurDateTime(FormatType.second);
                List<string> listSql = new List<string>();
                StringBuilder strSql = new StringBuilder();
                string[] sysSql = SessionExt.GetSysFieldSQL("ASM_G3");

                strSql.Append("INSERT INTO ASM_G3(ASM_G3_10,ASM_G3_20,ASM_G3_30,ASM_G3_40,ASM_G3_50,ASM_G3_60,ASM_G3_70,ASM_G3_80,ASM_G3_90,ASM_G3_100,");
                strSql.Append(sysSql[0]).Append(" )");
                strSql.Append(" VALUES (  ");
                // The new record id is taken from ASM_G3_10 before the insert runs and is returned
                // in resultNum on success.
                maxId = DataUtils.GetMaxId("ASM_G3", "ASM_G3_10");
                strSql.Append("'").Append(maxId.ToString()).Append("',");
                // maintainId and maintainUser go through escapeSql, which passes null through. A
                // null there leaves an empty quoted value instead of throwing, unlike the Replace
                // calls on the other fields.
                strSql.Append("'").Append(escapeSql(msMaintain.maintainId)).Append("',");
                strSql.Append("'").Append(msMaintain.maintainProject.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msMaintain.beginTime.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msMaintain.maintainContent.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(escapeSql(msMaintain.maintainUser)).Append("',");
                strSql.Append("'").Append(msMaintain.maintainDepartment.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msMaintain.planRemark.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(userId).Append("',");
                strSql.Append("'").Append(curDtStr).Append("',");
                strSql.Append(sysSql[1]).Append(")");
                listSql.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                int reValue = DataAccessor.ExecuteNonQuery(listSql);
                if (reValue > 0)
                {
                    result.resultNum = maxId.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 保存实际维护记录
        /// </summary>
        /// <param name="msMaintian"></param>
        /// <returns></returns>
        public MsResult SaveFactMaintainInfo(MsMaintain msMaintian)
        {
            // A record with no factMaintainId is inserted as new. Otherwise the ASM_G3 row with
            // that id is updated.
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            MsResult msResult = new MsResult();
            string planId = msMaintian.factMaintainId;
            if (string.IsNullOrEmpty(planId))
            {
                msResult = AddFactMaintainInfo(msMaintian, loginUser);
            }
            else
            {
                msResult = UpdateFactMaintainInfo(msMaintian, loginUser);
            }

            return msResult;
        }

        /// <summary>
        /// 更新实际维护记录
        /// </summary>
        /// <param name="msMaintain"></param>
        /// <param name="loginUser"></param>
        /// <returns></returns>
        public MsResult UpdateFactMaintainInfo(MsMaintain msMaintain, LoginUser loginUser)
        {
            // Rewrites the ASM_G3 row keyed by factMaintainId and stamps the current user and time
            // into ASM_G3_90 and ASM_G3_100. The plan link in ASM_G3_20 is not touched.
            MsResult result = new MsResult();
            try
            {
                string planId = msMaintain.maintainId;
                List<string> listSql = new List<string>();
                StringBuilder strSql = new StringBuilder();
                string userId = loginUser.UserId;
                string curDtStr = DateLib.GetSysCurDateTime(FormatType.second);

                //实际计划基础信息
                strSql.Append("UPDATE ASM_G3 SET ASM_G3_30='").Append(msMaintain.maintainProject.Replace("'", "''")).Append("',");
                strSql.Append("ASM_G3_40='").Append(msMaintain.beginTime.Replace("'", "''")).Append("',");
                strSql.Append("ASM_G3_50='").Append(msMaintain.maintainContent.Replace("'", "''")).Append("',");
                strSql.Append("ASM_G3_60='").Append(escapeSql(msMaintain.maintainUser)).Append("',");
                strSql.Append("ASM_G3_70='").Append(msMaintain.maintainDepartment.Replace("'", "''")).Append("',");
                strSql.Append("ASM_G3_80='").Append(msMaintain.planRemark.Replace("'", "''")).Append("',");
                strSql.Append("ASM_G3_90='").Append(userId).Append("',");
                strSql.Append("ASM_G3_100='").Append(curDtStr).Append("' ");
                // The row is chosen by factMaintainId, not by maintainId. No match gives a zero
                // count and "-1".
                strSql.Append("WHERE ASM_G3_10='").Append(escapeSql(msMaintain.factMaintainId)).Append("'");
                listSql.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                int reValue = DataAccessor.ExecuteNonQuery(listSql);
                if (reValue > 0)
                {
                    // On success resultNum echoes the record id rather than the plan id.
                    result.resultNum = msMaintain.factMaintainId;
                    result.resultMsg = "更新成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "更新失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 获取实际维护计划基础信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public MsMaintain GetFactMaintainInfo(MsQuery msQuery)
        {
            // "$$maintainId$$" is mapped to ASM_G3_10, the actual record's own id, not the plan id
            // in ASM_G3_20. Only the first row read is used, and null is returned when none
            // matches.
            SysCommonInterface sc = new SysCommonInterface();
            SysRightInterface sr = new SysRightInterface();

            string strWhere = " 1=1 ";
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string searchText = msQuery.queryText;
                searchText = searchText.Replace("$$maintainId$$", "ASM_G3_10");
                strWhere += " AND " + searchText;
            }
            //获取数据权限信息               
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string userDeptId = loginUser.DeptId;
            string deptIdArrays = getAllSubUserByDeptId(userDeptId);
            
            string strSql = " SELECT * from ASM_G3 WHERE " + strWhere;
            MsMaintain msMaintain = null;
            using (IDataReader reader = DataAccessor.ExecuteReader(strSql))
            {
                if (reader.Read())
                {
                    msMaintain = new MsMaintain();
                    // Every value is trimmed, so padded values stored in the columns come back
                    // without surrounding spaces.
                    msMaintain.factMaintainId = reader["ASM_G3_10"].ToString().Trim();
                    msMaintain.maintainId = reader["ASM_G3_20"].ToString().Trim();
                    msMaintain.maintainProject = reader["ASM_G3_30"].ToString().Trim();
                    msMaintain.beginTime = reader["ASM_G3_40"].ToString().Trim();
                    msMaintain.maintainContent = reader["ASM_G3_50"].ToString().Trim();
                    msMaintain.maintainUser = reader["ASM_G3_60"].ToString().Trim();
                    msMaintain.maintainDepartment = reader["ASM_G3_70"].ToString().Trim();
                    msMaintain.planRemark = reader["ASM_G3_80"].ToString().Trim();
                    msMaintain.madeUser = reader["ASM_G3_90"].ToString().Trim();
                    msMaintain.madeTime = reader["ASM_G3_100"].ToString().Trim();

                    // Display names for the maintainer and department are looked up separately
                    // from the stored ids.
                    msMaintain.maintainUserName = SysCommonInterface.GetNameStrByIdStr(msMaintain.maintainUser, NameType.USER, "");
                    msMaintain.maintainDepartmentName = SysCommonInterface.GetNameStrByIdStr(msMaintain.maintainDepartment, NameType.DEPT, "");
                }
                reader.Close();
            }        

            return msMaintain;         
        }

        /// <summary>
        /// 结束维护计划
        /// </summary>
        /// <param name="maintainId"></param>
        /// <returns></returns>
        public MsResult FinishMaintainPlan(string maintainId)
        {
            // Writes the fixed value '069003' into ASM_G1_50 of one plan. An empty id returns
            // "-999" before the try block.
            MsResult result = new MsResult();
            if (string.IsNullOrEmpty(maintainId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }

            try
            {
                List<string> listSql = new List<string>();
                // Only ASM_G1_50 changes. The actual records and asset links of the plan stay as
                // they were.
                listSql.Add("Update ASM_G1 set ASM_G1_50='069003' WHERE ASM_G1_10='" + escapeSql(maintainId) + "'");

                //执行sql返回结果
                int reValue = DataAccessor.ExecuteNonQuery(listSql);
                // An id with no matching row gives a zero count and "-1".
                if (reValue > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "完成成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "完成失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 获取所有下级用户
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        private string getAllSubUserByDeptId(string deptId)
        {
            // Builds a comma-joined list of the user ids in every department GetAllSubDeptInfoById
            // returns for deptId. Departments "D1" and "D2" become "D1,D2", which is passed in one
            // GetUserInfoByTypeId call that might yield "u1,u2,u3".
            string userIds = string.Empty;
            string subDeptIds = string.Empty;
            List<MsDept> listDept = new List<MsDept>();
            SysCommonInterface sc = new SysCommonInterface();

            listDept = sc.GetAllSubDeptInfoById(deptId);
            if (listDept != null)
            {
                foreach (MsDept msDept in listDept)
                {
                    subDeptIds = subDeptIds + msDept.deptId + ",";
                }
                subDeptIds = subDeptIds.TrimEnd(',');
            }

            // With a null or empty department list no user query is made and an empty string is
            // returned.
            if (!string.IsNullOrEmpty(subDeptIds))
            {
                List<MsUser> listUser = sc.GetUserInfoByTypeId(NameType.DEPT, subDeptIds);
                foreach (MsUser msUser in listUser)
                {
                    userIds = userIds + msUser.userId + ",";
                }
                // TrimEnd removes the trailing comma left by the loop, as done for the department
                // list above.
                userIds = userIds.TrimEnd(',');
            }
            return userIds;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string escapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, turning
            // "O'Brien" into "O''Brien". Null is returned as null, which StringBuilder.Append
            // writes as nothing.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
