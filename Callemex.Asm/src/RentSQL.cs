/*
 * Reads and writes rent records in ASM_B15, their asset links in ASM_R15 and rent detail rows in
 * ASM_H10, by building SQL text and running it through DataAccessor. Saves pick insert or update
 * by whether the record key is empty; inserts take a new key from DataUtils.GetMaxId and queue
 * every statement in one list for a single ExecuteNonQuery call. Query methods swap $$token$$
 * placeholders in the caller's filter for column names and append the result after WHERE.
 * Confirming or deleting rents first reads the linked asset ids, then changes ASM_A1 in the same
 * batch as the rent rows. Several methods read the logged-in user from the HTTP session key
 * "LogUserInfo", so they need a live request with a session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;
using System.Xml.Linq;
using System.Web;
using Callemex.Asm.Message;
using Callemex.SysDictionary;

namespace Callemex.Asm
{
    /// <summary>
    /// Implements IRent. Results are returned either as an MsResult or as a two-item string list
    /// holding a code and then a message; "-999" marks missing input, "-1" no affected rows and
    /// "-990" a caught exception.
    /// </summary>
    public class RentSQL : IRent
    {
        /// <summary>
        /// 保存出租信息
        /// </summary>
        /// <param name="msRent">页面参数结构</param>
        /// <returns>保存结果</returns>
        public MsResult SaveRentInfo(MsRent msRent)
        {
            MsResult msResult = new MsResult();
            // A null argument returns "-999" with a message and never reaches the database.
            if (null == msRent)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            // An empty rentID means a new record, so the private saveRentInfo (lower-case s)
            // inserts it and assigns the key; any other value is taken as an existing key and
            // every editable column is rewritten by UpdateRentInfo.
            if (string.IsNullOrEmpty(msRent.rentID))
            {
                msResult = this.saveRentInfo(msRent);
                
            }
            else
            {
                msResult = this.UpdateRentInfo(msRent);
            }
            return msResult;
        }

     

        /// <summary>
        /// 查询出租信息LIST
        /// </summary>
        /// <param name="msQuery">查询条件</param>
        /// <returns>出租信息List(查询结果可能为空).</returns>
        public List<MsRent> GetRentInfoList(MsQuery msQuery)
        {
            SysCommonInterface ci = new SysCommonInterface();

            SysRightInterface sysrightInterface = new SysRightInterface();
            WorkFlowInterface workFlowInterface = new WorkFlowInterface();
            // The workflow type value for this code is read once and compared with "2" twice
            // below: once to add the workflow filter to the query and once to fill workflow fields
            // on each row. The same lstWorkFlow list must serve both steps.
            string wfi = "041009";
            string wfiValue = workFlowInterface.WorkFlowTypeValue(wfi).pstring;

            // Needs HttpContext.Current with a session; the cast user is passed to the data-rights
            // and workflow lookups.
            LoginUser loginSysInfo = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            // The returned text is appended after " AND " in the WHERE clause, so it must be a
            // complete condition that limits rows for this user and msQuery.menuId.
            string sysrightsql = sysrightInterface.SysMenuDataRight(loginSysInfo, msQuery.menuId, "1");
            string queryText = msQuery.queryText;
            if (!string.IsNullOrEmpty(queryText))
            {
                // Placeholder tokens become column names, e.g. "$$rentId$$='5'" becomes
                // "ASM_B15_10='5'"; the rest of the filter text is used exactly as given.
                queryText = queryText.Replace("$$rentId$$", "ASM_B15_10");
                queryText = queryText.Replace("$$rentUserId$$", "ASM_B15_50");
                queryText = queryText.Replace("$$rentDeptId$$", "ASM_B15_80");
                queryText = queryText.Replace("$$rentStartDt$$", "ASM_B15_40");
            }
            // An empty filter becomes " 1=1 " so the WHERE clause stays valid when " AND " plus
            // the rights condition is appended to it.
            if (string.IsNullOrEmpty(queryText)) queryText = " 1=1 ";
            StringBuilder strsql = new StringBuilder();
            // The three joins to bas_a1 on different columns supply display names for the type,
            // basis and contract columns. The joins to asm_r15 and ASM_A1 (alias S) can repeat a
            // rent once per linked asset; DISTINCT folds those repeats back into one row, while
            // still letting a filter refer to link or asset columns.
            strsql.Append(" SELECT distinct b.*,b1.bas_a1_40 as rentType ,b2.bas_a1_40 as rentBaseOn,b3.bas_a1_40 as isContract  FROM ASM_B15 b");
            strsql.Append(" left join bas_a1 b1 on b1.bas_a1_30= b.asm_b15_120");
            strsql.Append(" left join bas_a1 b2 on b2.bas_a1_30= b.asm_b15_130");
            strsql.Append(" left join bas_a1 b3 on b3.bas_a1_30= b.asm_b15_140");
            strsql.Append(" left join asm_r15 on asm_r15_20=asm_b15_10 ");
            strsql.Append(" LEFT JOIN ASM_A1 S ON ASM_R15_10 = S.ASM_A1_10 ");
            strsql.Append("");
            strsql.Append(" WHERE ");
            List<MsWorkFlow> lstWorkFlow = new List<MsWorkFlow>();
            // In workflow mode, GetAuditPrv lists the workflows visible to this user for
            // msQuery.checkState, and GetAuditFlowId turns them into the comma list placed inside
            // IN, so only rents whose ASM_B15_60 matches one of them are returned.
            if (wfiValue.Equals("2"))
            {
                string strTacheIds = string.Empty;
                lstWorkFlow = workFlowInterface.GetAuditPrv(loginSysInfo, wfi, msQuery.checkState);
                strTacheIds = workFlowInterface.GetAuditFlowId(lstWorkFlow).pstring;
                queryText = queryText + " AND ASM_B15_60 in (" + strTacheIds + ") ";
                strsql.Append(queryText).Append(" AND ").Append(sysrightsql);
            }
            else
            {
                strsql.Append(queryText).Append(" AND ").Append(sysrightsql);
            }
            // Newest codes first: ASM_B15_70 holds the code that saveRentInfo draws from the code
            // generator.
            strsql.Append(" order by asm_b15_70 desc");
            List<MsRent> msResultlst = new List<MsRent>();
            using (IDataReader rdr = DataAccessor.ExecuteReader(strsql.ToString()))
            {
                while (rdr.Read())
                {
                    MsRent result = new MsRent();
                    // A DBNull column gives an empty string through ToString, so no mapped field
                    // is ever null.
                    result.rentID = rdr["asm_b15_10"].ToString();
                    result.rentName = rdr["asm_b15_20"].ToString();
                    result.rentMemo = rdr["asm_b15_30"].ToString();
                    result.rentStartDt = rdr["asm_b15_40"].ToString();
                    result.rentUserId = rdr["asm_b15_50"].ToString();
                    result.rentWFlowId = rdr["asm_b15_60"].ToString();
                    result.rentCode = rdr["asm_b15_70"].ToString();
                    result.rentDeptID = rdr["asm_b15_80"].ToString();
                    result.rentEndDt = rdr["asm_b15_90"].ToString();

                    result.rentFile = rdr["asm_b15_100"].ToString();
                    result.rentFileSymbol = rdr["asm_b15_110"].ToString();

                    // The list maps type, contract and basis names from the aliases above, but not
                    // rentTypeCode or the contact phone, use, lease and tax fields; GetRentInfo
                    // maps the full set.
                    result.rentTypeName = rdr["rentType"].ToString();
                    result.rentIsContract = rdr["asm_b15_140"].ToString();
                    result.rentIsContractName = rdr["isContract"].ToString();
                    result.rentAssessedvalue = rdr["asm_b15_150"].ToString();
                    result.rentAmount = rdr["asm_b15_160"].ToString();
                    result.rentOrderCode = rdr["asm_b15_170"].ToString();
                    result.rentOrderPrice = rdr["asm_b15_180"].ToString();
                    result.rentWornDt = rdr["asm_b15_190"].ToString();

                    result.rentContectUser = rdr["asm_b15_230"].ToString();
                    result.rentBaseOnCode = rdr["asm_b15_130"].ToString();
                    result.rentBaseOnName = rdr["rentBaseOn"].ToString();

                    // For each row, the workflow matching its ASM_B15_60 is picked from
                    // lstWorkFlow, and its first node supplies the status, active step name and
                    // step id. The node list must hold at least one node, because index 0 is read
                    // without a check.
                    if (wfiValue.Equals("2"))
                    {
                        MsWorkFlow workFlow = new MsWorkFlow();
                        string rentWFlowId = rdr["ASM_B15_60"].ToString();
                        workFlow = workFlowInterface.ShowMsWorkFlowById(lstWorkFlow, rentWFlowId);
                        List<MsFlowNode> lstMsFlowNode = workFlow.msFlowNodeList;
                        result.currWfmStatus = lstMsFlowNode[0].currWfmStatus;
                        result.activeTacheName = lstMsFlowNode[0].activeTacheName;
                        result.tacheId = lstMsFlowNode[0].tacheId;
                        result.tacheFlag = workFlowInterface.GetTacheFlag(lstMsFlowNode, workFlow.flowStatus);
                        result.categoryCode1 = workFlowInterface.GetCategoryCodeString(lstMsFlowNode);
                    }
                    msResultlst.Add(result);
                }
            }
            return msResultlst;
        }

        /// <summary>
        /// 根据一条查询条件获得一个出租信息
        /// </summary>
        /// <param name="msQuery">查询条件</param>
        /// <returns>出租信息</returns>
        public List<MsRent> GetRentInfo(MsQuery msQuery)
        {
            // Unlike GetRentInfoList, an empty filter is not replaced with " 1=1 ", so callers
            // must always pass a condition. No data-rights or workflow restriction is added here
            // either.
            List<MsRent> result = new List<MsRent>();

            string queryText = msQuery.queryText;
            if (!string.IsNullOrEmpty(queryText))
            {
                queryText = queryText.Replace("$$rentId$$", "ASM_B15_10");
                queryText = queryText.Replace("$$rentUserId$$", "ASM_B15_50");
                queryText = queryText.Replace("$$rentDeptId$$", "ASM_B15_80");
                queryText = queryText.Replace("$$rentStartDt$$", "ASM_B15_40");
            }
            StringBuilder strSql = new StringBuilder();
            // The aliases here differ from the list query (rentBaseOnName and rentIsContractName
            // instead of rentBaseOn and isContract), and the reader below depends on these exact
            // names.
            strSql.Append(" SELECT distinct b.*,b1.bas_a1_40 as rentType ,b2.bas_a1_40 as rentBaseOnName,b3.bas_a1_40 as rentIsContractName");
            strSql.Append("");
            strSql.Append(" FROM ASM_B15 b");
            strSql.Append(" left join bas_a1 b1 on b1.bas_a1_30= b.asm_b15_120");
            strSql.Append(" left join bas_a1 b2 on b2.bas_a1_30= b.asm_b15_130");
            strSql.Append(" left join bas_a1 b3 on b3.bas_a1_30= b.asm_b15_140");
            strSql.Append(" left join asm_r15 on asm_r15_20=asm_b15_10 ");
            strSql.Append("");
            strSql.Append(" WHERE ").Append(queryText);
            using (IDataReader rdr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (rdr.Read())
                {
                    MsRent tempRent = new MsRent();
                    tempRent.rentID = rdr["asm_b15_10"].ToString();
                    tempRent.rentName = rdr["asm_b15_20"].ToString();
                    tempRent.rentMemo = rdr["asm_b15_30"].ToString();
                    tempRent.rentStartDt = rdr["asm_b15_40"].ToString();
                    tempRent.rentUserId = rdr["asm_b15_50"].ToString();
                    tempRent.rentWFlowId = rdr["asm_b15_60"].ToString();
                    tempRent.rentCode = rdr["asm_b15_70"].ToString();
                    tempRent.rentDeptID = rdr["asm_b15_80"].ToString();
                    tempRent.rentEndDt = rdr["asm_b15_90"].ToString();
                    //图片路径和图片名称
                    tempRent.rentFile = rdr["asm_b15_100"].ToString();
                    tempRent.rentFileSymbol = rdr["asm_b15_110"].ToString();
                    //出租基本信息
                    tempRent.rentAssessedvalue = rdr["asm_b15_150"].ToString();
                    tempRent.rentAmount = rdr["asm_b15_160"].ToString();
                    tempRent.rentOrderCode = rdr["asm_b15_170"].ToString();
                    tempRent.rentOrderPrice = rdr["asm_b15_180"].ToString();
                    tempRent.rentWornDt = rdr["asm_b15_190"].ToString();
                    //租金信息
                    tempRent.rentContectUser = rdr["asm_b15_230"].ToString();
                    tempRent.rentContectPhone = rdr["asm_b15_240"].ToString();
                    tempRent.rentUse = rdr["asm_b15_250"].ToString();
                    tempRent.rentLease = rdr["asm_b15_260"].ToString();
                    tempRent.rentYearDep = rdr["asm_b15_270"].ToString();
                    tempRent.rentTax = rdr["asm_b15_280"].ToString();
                    // Earnings are derived as amount minus yearly depreciation minus tax, e.g.
                    // 1200 - 300 - 60 gives "840". ParseDouble turns null or non-numeric values
                    // into 0, so a missing tax just leaves it out of the sum.
                    tempRent.rentEarn = (ParseDouble(rdr["asm_b15_160"]) - ParseDouble(rdr["asm_b15_270"]) - ParseDouble(rdr["asm_b15_280"])).ToString(); ;
                    //自定义信息
                    tempRent.rentStandby1 = rdr["asm_b15_200"].ToString();
                    tempRent.rentStandby2 = rdr["asm_b15_210"].ToString();

                    tempRent.rentTypeCode = rdr["asm_b15_120"].ToString();
                    tempRent.rentBaseOnCode = rdr["asm_b15_130"].ToString();
                    tempRent.rentIsContract = rdr["asm_b15_140"].ToString();
                    tempRent.rentTypeName = rdr["rentType"].ToString();
                    tempRent.rentBaseOnName = rdr["rentBaseOnName"].ToString();
                    tempRent.rentIsContractName = rdr["rentIsContractName"].ToString();

                    result.Add(tempRent);
                }
            }

            return result;
        }

        /// <summary>
        /// 更新出租信息审批状态
        /// </summary>
        /// <param name="rentRecId">出租ID</param>
        /// <param name="workFlowId">工作流ID</param>
        /// <returns>执行结果</returns>
        public MsResult UpdateAuditStatus(string rentRecId, string workFlowId)
        {
            MsResult msResult = new MsResult();

            try
            {
                StringBuilder strSql = new StringBuilder();
                // Only ASM_B15_60 changes; this is the value GetRentInfoList matches against the
                // user's workflow ids. Success returns rentRecId as resultNum, no matching row
                // gives "-1", and an exception gives "-990" with its message.
                strSql.Append("UPDATE ASM_B15 SET ASM_B15_60 = '" + EscapeSql(workFlowId) + "' WHERE ASM_B15_10='" + EscapeSql(rentRecId) + "'");
                int rntUpt = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (rntUpt > 0)
                {
                    msResult.resultNum = rentRecId;
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        /// <summary>
        /// 获取出租资产ID列表
        /// </summary>
        /// <param name="rentRecId">出租ID</param>
        /// <returns>出租资产ID列表</returns>
        public string GetRentAssetIds(string rentRecId)
        {
            // Returns the asset ids linked to one rent, joined by commas without quotes, e.g. link
            // rows 7 and 9 give "7,9". An empty rentRecId, or a rent with no links, returns an
            // empty string.
            string rentRelSql = "";
            if (string.IsNullOrEmpty(rentRecId)) return rentRelSql;
            string sql = "SELECT ASM_R15_10 AS ASTID FROM ASM_R15 WHERE ASM_R15_20='" + EscapeSql(rentRecId) + "'";
            string assetid = "";
            // The reader is created outside any using block, so the finally below is what disposes
            // it on both the normal path and the exception path.
            IDataReader rdr = DataAccessor.ExecuteReader(sql);
            try
            {
                while (rdr.Read())
                {
                    
                    assetid = rdr["ASTID"].ToString();
                    // The first id is added without a leading comma; every later id gets one.
                    rentRelSql += string.IsNullOrEmpty(rentRelSql) ? assetid : "," + assetid;
                }

            }
            finally
            {
                if (rdr != null) rdr.Dispose();
            }
            return rentRelSql;
        }


        /// <summary>
        /// 添加出租信息
        /// </summary>
        /// <param name="msRentInfo">出租信息对象</param>
        /// <returns>执行结果</returns>
        private MsResult saveRentInfo(MsRent msRentInfo)
        {
            LoginUser loginSysInfo = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            MsResult msResult = new MsResult();
            try
            {
                
                List<string> lstSql = new List<string>();
                StringBuilder sb = new StringBuilder();
                string strA1Upt = "";                                        //更新资产信息
                #region
                int rntID = 0;
                // Element 0 is a list of extra column names added after the fixed columns, and
                // element 1 the matching values added after the fixed values. Both must be
                // appended at those exact spots so the column list and value list line up.
                string[] strSqlFieldAndValues = SessionExt.GetSysFieldSQL("ASM_B15");

                //获取系统编码
                CommonCodeInterface ci = new CommonCodeInterface();
                string fullCode = string.Empty;
                // The record code is always generated here, overwriting any rentCode sent by the
                // caller; it is stored in ASM_B15_70, which the list query sorts on.
                XElement x = ci.CreateCode("052101");
                msRentInfo.rentCode = ci.ParseCode(x);

                //插入出租记录基本信息
                sb.Append("INSERT INTO ASM_B15 (ASM_B15_10,ASM_B15_20,ASM_B15_30,ASM_B15_40,ASM_B15_50,ASM_B15_70,ASM_B15_80,ASM_B15_90,");
                sb.Append("ASM_B15_100,ASM_B15_110,ASM_B15_120,ASM_B15_130,ASM_B15_140,ASM_B15_150,ASM_B15_160,ASM_B15_170,ASM_B15_180,ASM_B15_190,");
                sb.Append("ASM_B15_200,ASM_B15_210,ASM_B15_230,ASM_B15_240,ASM_B15_250,ASM_B15_260,ASM_B15_270,ASM_B15_280,");
                sb.Append(strSqlFieldAndValues[0]).Append(" )");
                sb.Append(" VALUES (  ");
                // One key is used for the ASM_B15 row and for every ASM_R15 link row below, tying
                // them together.
                rntID = DataUtils.GetMaxId("ASM_B15", "ASM_B15_10");
                sb.Append("'").Append(rntID.ToString()).Append("',");
                // Each field is called with Replace directly, so every string field of msRentInfo
                // must be non-null. A null field throws, which the catch turns into "-990".
                sb.Append("'").Append(msRentInfo.rentName.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentMemo.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentStartDt.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentUserId.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentCode.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentDeptID.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentEndDt.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentFile.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentFileSymbol.Replace("'", "''")).Append("',");

                sb.Append("'").Append(msRentInfo.rentTypeCode.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentBaseOnCode.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentIsContract.Replace("'", "''")).Append("',");

                sb.Append("'").Append(msRentInfo.rentAssessedvalue.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentAmount.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentOrderCode.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentOrderPrice.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentWornDt.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentStandby1.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentStandby2.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentContectUser.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentContectPhone.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentUse.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentLease.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentYearDep.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRentInfo.rentTax.Replace("'", "''")).Append("',");
                sb.Append(strSqlFieldAndValues[1]).Append(")");
                lstSql.Add(sb.ToString());
                // The builder is emptied here so it can be reused for each link insert.
                sb.Remove(0, sb.ToString().Length);
                //插入出租关联表
                MsRentRel rentRel = msRentInfo.rentRelInfo;
                string assetIds = rentRel != null ? rentRel.assetIds : "";
                // Each comma-separated asset id becomes one ASM_R15 row pointing at the new rent,
                // e.g. "3,8" queues two link inserts.
                string[] assetIdsArr = assetIds.Split(',');
                string AST_ID = "";
                int length = assetIdsArr.Length;
                for (int i = 0; i < length; i++)
                {
                    AST_ID = assetIdsArr[i];
                    sb.Append("INSERT INTO ASM_R15 (ASM_R15_10,ASM_R15_20) VALUES (");
                    sb.Append("'").Append(EscapeSql(AST_ID)).Append("',");
                    sb.Append("'").Append(rntID.ToString()).Append("')");
                    lstSql.Add(sb.ToString());
                    sb.Remove(0, sb.ToString().Length);
                }

                if (!string.IsNullOrEmpty(assetIds))
                {
                    // Unless isCheck is "1", the linked assets keep their current ASM_A1_120 in
                    // ASM_A1_130 before ASM_A1_120 and ASM_A1_370 are set to fixed codes.
                    // ConfirmRent later copies ASM_A1_130 back into ASM_A1_120. Both sides of SET
                    // read the values from before the update, so the copy holds the old value.
                    if (msRentInfo.isCheck != "1")
                    {
                        strA1Upt = "UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='001007',ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + ToSqlInList(assetIds) + ")";
                        lstSql.Add(strA1Upt);
                    }
                }

                // The rent insert, the link inserts and the asset update are sent as one list; any
                // positive count is treated as success, and the new key is returned in resultNum.
                int iResult = DataAccessor.ExecuteNonQuery(lstSql);
                if (iResult > 0)
                {
                    msResult.resultNum = rntID.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
                #endregion

                msRentInfo = null;
                sb = null;
                lstSql = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }


        /// <summary>
        /// 更新出租信息
        /// </summary>
        /// <param name="msRent">页面参数信息结构</param>
        /// <returns>处理结果</returns>
        public MsResult UpdateRentInfo(MsRent msRent)
        {
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            List<string> lstTemp = new List<string>();

            #region

            // Rewrites every editable column for the given key, leaving ASM_B15_60 (workflow) and
            // ASM_B15_70 (code) untouched. The SQL is built before the try block, so a null field
            // throws straight to the caller instead of becoming "-990".
            strSql.Append("update ASM_B15 set ");

            strSql.Append(" ASM_B15_20='").Append(msRent.rentName.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_30='").Append(msRent.rentMemo.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_40='").Append(msRent.rentStartDt.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_50='").Append(msRent.rentUserId.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_80='").Append(msRent.rentDeptID.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_90='").Append(msRent.rentEndDt.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_100='").Append(msRent.rentFile.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_110='").Append(msRent.rentFileSymbol.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_120='").Append(msRent.rentTypeCode.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_130='").Append(msRent.rentBaseOnCode.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_140='").Append(msRent.rentIsContract.Replace("'", "''")).Append("',");

            strSql.Append(" ASM_B15_150='").Append(msRent.rentAssessedvalue.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_160='").Append(msRent.rentAmount.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_170='").Append(msRent.rentOrderCode.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_180='").Append(msRent.rentOrderPrice.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_190='").Append(msRent.rentWornDt.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_200='").Append(msRent.rentStandby1.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_210='").Append(msRent.rentStandby2.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_230='").Append(msRent.rentContectUser.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_240='").Append(msRent.rentContectPhone.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_250='").Append(msRent.rentUse.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_260='").Append(msRent.rentLease.Replace("'", "''")).Append("',");
            strSql.Append(" ASM_B15_270='").Append(msRent.rentYearDep.Replace("'", "''")).Append("',");
            // The last assignment has no trailing comma, because the WHERE clause follows
            // directly.
            strSql.Append(" ASM_B15_280='").Append(msRent.rentTax.Replace("'", "''")).Append("'");

            strSql.Append(" where ASM_B15_10='").Append(EscapeSql(msRent.rentID)).Append("'");
            lstTemp.Add(strSql.ToString());
            strSql.Remove(0, strSql.ToString().Length);
            #endregion
            try
            {
                int iResult = DataAccessor.ExecuteNonQuery(lstTemp);
                if (iResult > 0)
                {
                    // On success, resultNum carries the existing key back, the same way the insert
                    // path returns its new key.
                    msResult.resultNum = msRent.rentID.ToString();
                    msResult.resultMsg = "保存成功!";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            strSql = null;
            return msResult;
        }

        public DataTable GetRentStatus(string rentid)
        {
            // rentid may hold several comma-separated keys; ToSqlInList quotes each one, e.g. "4,
            // 6" gives '4','6'. ASM_B15_130 is returned as rentstatus; ConfirmRent is what sets
            // that column.
            string sql = "SELECT ASM_B15_130 as rentstatus ,ASM_B15_70 AS rentCode  from ASM_B15  where ASM_B15_10 IN (" + ToSqlInList(rentid) + ")";
            string o = string.Empty;
            DataTable dt = new DataTable();
            try
            {
                // On any exception, the DataTable returned is a new one with no columns or rows.
                dt = DataAccessor.ExecuteDataSet(sql).Tables[0];
            }
            catch
            {
                return dt;
            }

            return dt;
        }

        /// <summary>
        /// Returns "1" and a message on success, "-1" and a message when no rows change, and an
        /// empty list when rentid is null or an exception is swallowed. Callers should treat an
        /// empty list as failure.
        /// </summary>
        public List<string> ConfirmRent(string rentid)
        {
            List<string> lstResult = new List<string>();
            List<string> lstSql = new List<string>();
            StringBuilder builder = new StringBuilder();
            LoginUser userinfo = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            try
            {
                if (null != rentid)
                {
                    // Asset ids are read before the batch runs. GetAssetidByRentid returns them
                    // unquoted, so they go straight into IN without ToSqlInList.
                    string assetid = this.GetAssetidByRentid(rentid);
                    // Undoes the asset change made at insert: ASM_A1_120 gets back the value held
                    // in ASM_A1_130, ASM_A1_130 is cleared, and ASM_A1_370 gets a fixed code.
                    builder.Append(" UPDATE ASM_A1 SET ASM_A1_120=ASM_A1_130,ASM_A1_130=null,ASM_A1_370='051000'");
                    builder.Append(" where asm_a1_10 in (").Append(assetid).Append(");");
                    // The asset update is queued only when linked assets exist, while the rent
                    // update below is always queued.
                    if (!string.IsNullOrEmpty(assetid)) lstSql.Add(builder.ToString());
                    builder.Clear();

                    // Marks every given rent by setting ASM_B15_130 to a fixed code; this is the
                    // column GetRentStatus reports as rentstatus.
                    builder.Append(" UPDATE ASM_B15 SET ASM_B15_130='111002' ");
                    builder.Append(" WHERE ASM_B15_10 in (").Append(ToSqlInList(rentid)).Append(");");
                    lstSql.Add(builder.ToString());
                    builder.Clear();
                    int iResult = DataAccessor.ExecuteNonQuery(lstSql);
                    if (iResult > 0)
                    {
                        lstResult.Add("1");
                        lstResult.Add("保存成功!");
                    }
                    else
                    {
                        lstResult.Add("-1");
                        lstResult.Add("操作失败:服务器忙,请稍后再试!");
                    }
                }
            }
            catch
            {
            }
            return lstResult;
        }


        /// <summary>
        /// Accepts one or more comma-separated rent keys and returns the linked asset ids joined by
        /// commas without quotes. It returns an empty string when nothing is linked and the literal
        /// "error" when the query throws.
        /// </summary>
        private string GetAssetidByRentid(string rentid)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" select asm_r15_10 from asm_r15 ");
            sb.Append(" where asm_r15_20 in (").Append(ToSqlInList(rentid)).Append(");");
            string assetid = string.Empty;
            try
            {
                DataTable dt = DataAccessor.ExecuteDataSet(sb.ToString()).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        assetid += assetid == "" ? dt.Rows[i]["asm_r15_10"].ToString() : "," + dt.Rows[i]["asm_r15_10"].ToString();
                    }
                }
            }
            catch
            {
                return "error";
            }
            return assetid;
        }

        /// <summary>
        /// Uses the same return convention as ConfirmRent, including an empty list for null input
        /// or a swallowed exception.
        /// </summary>
        public List<string> DeleteById(string rentid)
        {
            List<string> lstResult = new List<string>();
            List<string> lstSql = new List<string>();
            StringBuilder builder = new StringBuilder();
            try
            {
                if (null != rentid)
                {
                    // Links must be read here, before the batch, because the batch below deletes
                    // the very ASM_R15 rows this lookup reads.
                    string assetid = this.GetAssetidByRentid(rentid);
                    // Only ASM_A1_370 is reset here; unlike ConfirmRent, ASM_A1_120 is not
                    // restored from ASM_A1_130.
                    builder.Append(" UPDATE ASM_A1 SET ASM_A1_370='051000'");
                    builder.Append(" where asm_a1_10 in (").Append(assetid).Append(");");
                    if (!string.IsNullOrEmpty(assetid)) lstSql.Add(builder.ToString());
                    builder.Clear();

                    // Link rows are deleted before the rent rows, both matched on the same quoted
                    // key list.
                    builder.Append(" DELETE FROM ASM_R15 WHERE ASM_R15_20 in (").Append(ToSqlInList(rentid)).Append(");");
                    lstSql.Add(builder.ToString());
                    builder.Clear();

                    builder.Append("DELETE ASM_B15 WHERE ASM_B15_10 in ( ").Append(ToSqlInList(rentid)).Append(");");
                    lstSql.Add(builder.ToString());
                    builder.Clear();

                    int iResult = DataAccessor.ExecuteNonQuery(lstSql);
                    if (iResult > 0)
                    {
                        lstResult.Add("1");
                        lstResult.Add("删除成功!");
                    }
                    else
                    {
                        lstResult.Add("-1");
                        lstResult.Add("操作失败:服务器忙,请稍后再试!");
                    }
                }
            }
            catch
            {
            }
            return lstResult;
        }



        /// <summary>
        /// 页面保存修改出租明细方法
        /// </summary>
        /// <param name="MsRentMessage">出租明细对象</param>
        /// <returns>执行结果</returns>
        public List<string> SaveRentDetailInfo(MsRentMessage MsRentMessage)
        {
            List<string> iResult = new List<string>();
            // str10 is the detail key: empty means a new row, any other value means an update of
            // that row.
            string rentDetailId = MsRentMessage.str10;

            if (string.IsNullOrEmpty(rentDetailId))
            {
                iResult = AddNewBudgetDetailInfo(MsRentMessage);


            }
            else
            {
                iResult = UpdateBudgetDetailInfo(MsRentMessage);

            }
            return iResult;
          
        }

        /// <summary>
        /// 出租详情添加方法 \ page
        /// </summary>
        /// <param name="MsRentMessage">出租明细对象</param>
        /// <returns>执行结果</returns>
        public List<string> AddNewBudgetDetailInfo(MsRentMessage MsRentMessage)
        {
            List<string> iResult = new List<string>();
            StringBuilder strSql = new StringBuilder();
            List<string> lstTemp = new List<string>();

            // Same two-part extra-field SQL as for ASM_B15: element 0 goes after the fixed columns
            // and element 1 after the fixed values.
            string[] strSqlFieldAndValues = SessionExt.GetSysFieldSQL("ASM_H10");
            int rentDetailId = DataUtils.GetMaxId("ASM_H10", "ASM_H10_10");

            strSql.Append("insert into ASM_H10 ( ");
            strSql.Append("ASM_H10_10,ASM_H10_20,ASM_H10_30,ASM_H10_40,ASM_H10_50,");
            strSql.Append("ASM_H10_60,ASM_H10_70,ASM_H10_80,ASM_H10_90,ASM_H10_100,");
            strSql.Append("ASM_H10_110,ASM_H10_120,ASM_H10_130,ASM_H10_140,ASM_H10_150,");
            // ASM_H10_180 is listed before ASM_H10_170, and the values below append str180 before
            // str170 to match that order.
            strSql.Append("ASM_H10_160,ASM_H10_180,");
            strSql.Append("ASM_H10_170, ");
            strSql.Append(strSqlFieldAndValues[0]);
            strSql.Append(")");
            strSql.Append("values ( ");
            // The new key is written unquoted as a number; every other value is quoted. EscapeSql
            // returns null for a null field, and appending null adds nothing, so a null field is
            // stored as an empty string.
            strSql.Append(rentDetailId.ToString()).Append(",'");
            strSql.Append(EscapeSql(MsRentMessage.str20)).Append("','");
            strSql.Append(EscapeSql(MsRentMessage.str30)).Append("','");
            strSql.Append(EscapeSql(MsRentMessage.str40)).Append("','");
            strSql.Append(EscapeSql(MsRentMessage.str50)).Append("','");
            strSql.Append(EscapeSql(MsRentMessage.str60)).Append("','");
            strSql.Append(EscapeSql(MsRentMessage.str70)).Append("','");
            strSql.Append(EscapeSql(MsRentMessage.str80)).Append("','");
            strSql.Append(EscapeSql(MsRentMessage.str90)).Append("','");
            strSql.Append(EscapeSql(MsRentMessage.str100)).Append("','");
            strSql.Append(EscapeSql(MsRentMessage.str110)).Append("','");
            strSql.Append(EscapeSql(MsRentMessage.str120)).Append("','");
            strSql.Append(EscapeSql(MsRentMessage.str130)).Append("','");
            strSql.Append(EscapeSql(MsRentMessage.str140)).Append("','");
            strSql.Append(EscapeSql(MsRentMessage.str150)).Append("','");
            strSql.Append(EscapeSql(MsRentMessage.str160)).Append("','");
            strSql.Append(EscapeSql(MsRentMessage.str180)).Append("','");
            strSql.Append(EscapeSql(MsRentMessage.str170)).Append("',");
            strSql.Append(strSqlFieldAndValues[1]).Append(")");
            lstTemp.Add(strSql.ToString());
            strSql.Remove(0, strSql.ToString().Length);
            // There is no try block here, so database errors go to the caller. On success the
            // first list item is the new key.
            int r = DataAccessor.ExecuteNonQuery(lstTemp);
            if (r > 0)
            {
                iResult.Add(rentDetailId.ToString());
                iResult.Add("保存成功!");
            }
            else
            {
                iResult.Add("-1");
                iResult.Add("操作失败:服务器忙,请稍后再试!");
            }
            MsRentMessage = null;
            strSql = null;
            lstTemp = null;

            return iResult;
        }

        /// <summary>
        /// 修改方法 \ page
        /// </summary>
        /// <param name="MsRentMessage">出租明细对象</param>
        /// <returns>执行结果</returns>
        public List<string> UpdateBudgetDetailInfo(MsRentMessage MsRentMessage)
        {
            List<string> iResult = new List<string>();
            StringBuilder strSql = new StringBuilder();
            List<string> lstTemp = new List<string>();

            // Rewrites every detail column except the key and ASM_H10_20, the column
            // GetRentInfoList1 filters on through $$_hidRentId$$, so a detail row stays attached
            // to the same parent.
            strSql.Append("update ASM_H10 set ");

            strSql.Append(" ASM_H10_30='").Append(EscapeSql(MsRentMessage.str30)).Append("',");
            strSql.Append(" ASM_H10_40='").Append(EscapeSql(MsRentMessage.str40)).Append("',");
            strSql.Append(" ASM_H10_50='").Append(EscapeSql(MsRentMessage.str50)).Append("',");
            strSql.Append(" ASM_H10_60='").Append(EscapeSql(MsRentMessage.str60)).Append("',");
            strSql.Append(" ASM_H10_70='").Append(EscapeSql(MsRentMessage.str70)).Append("',");
            strSql.Append(" ASM_H10_80='").Append(EscapeSql(MsRentMessage.str80)).Append("',");
            strSql.Append(" ASM_H10_90='").Append(EscapeSql(MsRentMessage.str90)).Append("',");
            strSql.Append(" ASM_H10_100='").Append(EscapeSql(MsRentMessage.str100)).Append("',");
            strSql.Append(" ASM_H10_110='").Append(EscapeSql(MsRentMessage.str110)).Append("',");
            strSql.Append(" ASM_H10_120='").Append(EscapeSql(MsRentMessage.str120)).Append("',");
            strSql.Append(" ASM_H10_130='").Append(EscapeSql(MsRentMessage.str130)).Append("',");
            strSql.Append(" ASM_H10_140='").Append(EscapeSql(MsRentMessage.str140)).Append("',");
            strSql.Append(" ASM_H10_150='").Append(EscapeSql(MsRentMessage.str150)).Append("',");
            strSql.Append(" ASM_H10_160='").Append(EscapeSql(MsRentMessage.str160)).Append("',");
            strSql.Append(" ASM_H10_180='").Append(EscapeSql(MsRentMessage.str180)).Append("',");
            strSql.Append(" ASM_H10_170='").Append(EscapeSql(MsRentMessage.str170)).Append("'");
            strSql.Append(" where ASM_H10_10='").Append(EscapeSql(MsRentMessage.str10)).Append("'");
            lstTemp.Add(strSql.ToString());
            strSql.Remove(0, strSql.ToString().Length);
            // Any exception is reported the same way as zero affected rows: "-1" plus the busy
            // message, with the exception's own text discarded.
            try
            {
                int r = DataAccessor.ExecuteNonQuery(lstTemp);
                if (r > 0)
                {
                    iResult.Add(MsRentMessage.str10.ToString());
                    iResult.Add("保存成功!");
                }
                else
                {
                    iResult.Add("-1");
                    iResult.Add("操作失败:服务器忙,请稍后再试!");
                }
            }
            catch
            {
                iResult.Add("-1");
                iResult.Add("操作失败:服务器忙,请稍后再试!");
            }
            lstTemp = null;
            strSql = null;
            return iResult;

        }


        /// <summary>
        /// 根据查询条件获得出租明细信息 ok
        /// </summary>
        /// <param name="msQuery">查询条件对象</param>
        /// <returns>出租明细结构</returns>
        public MsRentMessage GetRentDetailInfoList(MsQuery msQuery)
        {
            MsRentMessage MsRentMessage = new MsRentMessage();

            // The filter starts as " 1=1 " and any caller text is appended after AND, with
            // $$RentDetailId$$ replaced by the key column.
            string queryText = " 1=1 ";
            if (!string.IsNullOrEmpty(msQuery.queryText))
            {
                string querytext1 = msQuery.queryText;
                querytext1 = querytext1.Replace("$$RentDetailId$$", "ASM_H10_10");
                queryText += " AND " + querytext1;
            }

            // The V_USER join on ASM_H10_70 supplies the user name as UseName, which is mapped to
            // str70Name.
            string strSql = " SELECT * ,OPU.USERNAME as UseName  from ASM_H10  left join V_USER OPU on ASM_H10_70=OPU.USERID  WHERE " + queryText;

            MsRentMessage _msRentDetail = null;
            using (IDataReader rdr = DataAccessor.ExecuteReader(strSql))
            {
                DictionaryBLL dictionaryBLL = new DictionaryBLL();
                // Each row replaces the previous object, so the method returns the last row read,
                // or null when nothing matches. Columns 150 to 180 are not mapped.
                while (rdr.Read())
                {
                    _msRentDetail = new MsRentMessage();
                    _msRentDetail.str10 = rdr["ASM_H10_10"].ToString();
                    _msRentDetail.str20 = rdr["ASM_H10_20"].ToString();
                    _msRentDetail.str30 = rdr["ASM_H10_30"].ToString();
                    _msRentDetail.str40 = rdr["ASM_H10_40"].ToString();
                    _msRentDetail.str50 = rdr["ASM_H10_50"].ToString();
                    _msRentDetail.str60 = rdr["ASM_H10_60"].ToString();
                    _msRentDetail.str70 = rdr["ASM_H10_70"].ToString();
                    _msRentDetail.str80 = rdr["ASM_H10_80"].ToString();
                    _msRentDetail.str90 = rdr["ASM_H10_90"].ToString();
                    _msRentDetail.str100 = rdr["ASM_H10_100"].ToString();
                    _msRentDetail.str110 = rdr["ASM_H10_110"].ToString();
                    _msRentDetail.str120 = rdr["ASM_H10_120"].ToString();
                    _msRentDetail.str130 = rdr["ASM_H10_130"].ToString();
                    _msRentDetail.str140 = rdr["ASM_H10_140"].ToString();
                    _msRentDetail.str70Name = rdr["UseName"].ToString();
                }
            }
            return _msRentDetail;
        }



        /// <summary>
        /// 根据查询条件获得出租明细信息 ok
        /// </summary>
        /// <param name="msQuery">查询条件对象</param>
        /// <returns>出租明细结构</returns>
        public List<MsRentMessage> GetRentInfoList1(MsQuery msQuery)
        {
            // Same query and mapping as GetRentDetailInfoList, but every matching row is
            // collected. An empty result gives an empty list, not null.
            List<MsRentMessage> _msRentDetailList = new List<MsRentMessage>();

            string queryText = " 1=1 ";
            if (!string.IsNullOrEmpty(msQuery.queryText))
            {
                string querytext1 = msQuery.queryText;
                // The placeholders map to ASM_H10_20 (the parent filter), ASM_H10_30 and the key
                // ASM_H10_10.
                querytext1 = querytext1.Replace("$$_hidRentId$$", "ASM_H10_20");
                querytext1 = querytext1.Replace("$$scrapDt$$", "ASM_H10_30");
                querytext1 = querytext1.Replace("$$bdetailId$$", "ASM_H10_10");
                queryText += " AND " + querytext1;
            }

            string strSql = " SELECT * ,OPU.USERNAME as UseName  from ASM_H10  left join V_USER OPU on ASM_H10_70=OPU.USERID  WHERE " + queryText;

            MsRentMessage _msRentDetail = null;
            using (IDataReader rdr = DataAccessor.ExecuteReader(strSql))
            {
                DictionaryBLL dictionaryBLL = new DictionaryBLL();
                while (rdr.Read())
                {
                    _msRentDetail = new MsRentMessage();
                    _msRentDetail.str10 = rdr["ASM_H10_10"].ToString();
                    _msRentDetail.str20 = rdr["ASM_H10_20"].ToString();
                    _msRentDetail.str30 = rdr["ASM_H10_30"].ToString();
                    _msRentDetail.str40 = rdr["ASM_H10_40"].ToString();
                    _msRentDetail.str50 = rdr["ASM_H10_50"].ToString();
                    _msRentDetail.str60 = rdr["ASM_H10_60"].ToString();
                    _msRentDetail.str70 = rdr["ASM_H10_70"].ToString();
                    _msRentDetail.str80 = rdr["ASM_H10_80"].ToString();
                    _msRentDetail.str90 = rdr["ASM_H10_90"].ToString();
                    _msRentDetail.str100 = rdr["ASM_H10_100"].ToString();
                    _msRentDetail.str110 = rdr["ASM_H10_110"].ToString();
                    _msRentDetail.str120 = rdr["ASM_H10_120"].ToString();
                    _msRentDetail.str130 = rdr["ASM_H10_130"].ToString();
                    _msRentDetail.str140 = rdr["ASM_H10_140"].ToString();
                    _msRentDetail.str70Name = rdr["UseName"].ToString();
                    _msRentDetailList.Add(_msRentDetail);
                    _msRentDetail = null;
                }
            }
            return _msRentDetailList;
        }


        /// <summary>
        /// 根据ID删除出租明细表
        /// </summary>
        /// <param name="RentDetailId">出租明细ID</param>
        /// <returns>执行结果</returns>
        public List<string> DeleteRentDetail(string RentDetailId)
        {
            List<string> lstResult = new List<string>();
            // An empty key returns "-999" without touching the database.
            if (string.IsNullOrEmpty(RentDetailId))
            {
                lstResult.Add("-999");
                lstResult.Add("删除失败,缺少必要参数!");
                return lstResult;
            }

            List<string> lstSql = new List<string>();
            string delSql = "delete ASM_H10 where ASM_H10_10='" + EscapeSql(RentDetailId) + "'";

            // Runs a single statement with no try block, so database errors reach the caller; zero
            // deleted rows give "-1".
            int r = DataAccessor.ExecuteNonQuery(delSql);
            if (r > 0)
            {
                lstResult.Add("1");
                lstResult.Add("删除成功!");
            }
            else
            {
                lstResult.Add("-1");
                lstResult.Add("删除失败:服务器忙,请稍后再试!");
            }


            return lstResult;
        }

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value fits inside a quoted SQL literal, e.g. O'Neil
            // becomes O''Neil. A null value stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将数据库值转换为数值,空值按0处理
        /// </summary>
        /// <param name="value">数据库值</param>
        /// <returns>数值</returns>
        private static double ParseDouble(object value)
        {
            double d;
            // TryParse leaves d at 0 when parsing fails, and DBNull converts to an empty string,
            // so null and non-numeric values both come back as 0.
            double.TryParse(Convert.ToString(value), out d);
            return d;
        }

        /// <summary>
        /// 将逗号分隔的值转换为带引号的SQL IN列表
        /// </summary>
        /// <param name="values">逗号分隔的值</param>
        /// <returns>IN列表内容</returns>
        private static string ToSqlInList(string values)
        {
            if (values == null) return string.Empty;
            // Splits on commas, trims each part, then escapes and quotes it, e.g. "3, 5" becomes
            // '3','5'. Null input gives an empty string, and an empty string gives ''.
            return string.Join(",", values.Split(',').Select(v => "'" + EscapeSql(v.Trim()) + "'").ToArray());
        }

    }
}
