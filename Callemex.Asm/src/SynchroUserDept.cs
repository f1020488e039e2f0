/*
 * Synchronizes externally supplied user and department records into the user table sys_a1 and the
 * department table sys_a2. It builds SQL text and runs it through DataAccessor. Before each
 * record, the full-sync methods reload three tables in one batch: active departments, active users
 * with their department link, and assets. The record's baseMeno1 state then picks the action: 新增
 * adds, 已删除 deletes, and any other value modifies. The statements for that record run before the
 * next record is read, so later records see rows written for earlier ones. Department level codes
 * grow by four digits per level, and the private helpers derive new codes, order numbers and
 * dash-joined path names from the in-memory department table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Utils;
using Callemex.Message;
using System.Data;
using System.Xml.Linq;
using Callemex.Interface;
using System.Web;

namespace Callemex.Asm
{
    /// <summary>
    /// Keeps no fields, so every method works only from its arguments, fresh database reads, and,
    /// for transfer bills, the current HTTP session.
    /// </summary>
    public class SynchroUserDept
    {
        /// <summary>
        /// Full user sync: adds, soft-deletes or modifies each user in list order and runs that
        /// user's statements before reading data for the next user. A failure partway through
        /// leaves earlier users already written; the catch then replaces the whole result with the
        /// exception message.
        /// </summary>
        public MsResult SynchroUser(List<MsUser> lstUser)
        {
            // inum is set only on the empty-input and exception paths; a completed run sets
            // resultNum alone.
            MsResult ms = new MsResult();
            try
            {
                // A null or empty list returns -999 before any database access.
                if (lstUser == null || lstUser.Count == 0)
                {
                    ms.inum = -999;
                    ms.resultNum = "-999";
                    ms.resultMsg = "没有要更新的数据！";
                    return ms;
                }
                // Holds the statements for the current user only; it is executed and cleared at
                // the end of every iteration.
                List<string> lstCmdText = new List<string>();
                StringBuilder builder = new StringBuilder();
                // upMsg collects warnings across all users, while existedLoginUser and
                // deleteUserHaveAssets hold the current user's warning until it is folded into
                // upMsg at the end of the iteration.
                string upMsg = string.Empty;
                string existedLoginUser = string.Empty;
                string deleteUserHaveAssets = string.Empty;
                for(int i =0;i<lstUser.Count;i++)
                {
                    // The three queries go out as one batch, so the data set's tables come back in
                    // this order: departments, users, assets. Reloading them for every user lets a
                    // login-name check see users inserted earlier in the same call.
                    DataTable dtDept = new DataTable();
                    // Only departments whose sys_a2_70 is 0 are loaded; a department delete sets
                    // that flag to 1, so deleted departments drop out of every lookup below.
                    builder.Append(" select sys_a2_10 as id,sys_a2_20 as deptName,sys_a2_30 as levelCode,sys_a2_80 as orgCode,sys_a2_100 as levelDeptName,sys_a2_110 as deptCode,sys_a2_120 as upDeptcode,sys_a2_60 as orderNum from sys_a2 where sys_a2_70=0 order by sys_a2_30 desc;");
                    DataTable dtDeptPerson = new DataTable();
                    // The left join keeps users with no department link; their sys_r1_20 is null.
                    // The sys_a1_90=0 filter matches the flag that the user delete sets to 1.
                    builder.Append(" select sys_a1_10,sys_a1_20,sys_r1_20 from sys_a1 left join sys_r1 on sys_r1_10=sys_a1_10 where sys_a1_90=0;");
                    DataTable dtAssets = new DataTable();
                    // Assets whose asm_a1_70 is not 0, or whose asm_a1_120 equals the fixed
                    // excluded code, are left out of the ownership checks and out of transfer
                    // bills.
                    builder.Append(" select asm_a1_10,asm_a1_20,asm_a1_100 as deptId,asm_a1_110 as userId from asm_a1 where asm_a1_70=0 and asm_a1_120<>'001005';");
                    DataSet ds = DataAccessor.ExecuteDataSet(builder.ToString());
                    builder.Clear();
                    // When the batch does not return exactly three tables, the empty placeholder
                    // tables created above stay in use.
                    if (ds != null && ds.Tables.Count == 3)
                    {
                        dtDept = ds.Tables[0];
                        dtDeptPerson = ds.Tables[1];
                        dtAssets = ds.Tables[2];
                    }
                    // Any value other than the two literal states below falls through to the
                    // modify branch.
                    string tstateCode = lstUser[i].baseMeno1;
                    if (tstateCode.Equals("新增"))//处理状态：新增
                    {
                        // baseMeno2 is the login name and is matched against sys_a1_20 of active
                        // users. A match skips the insert entirely, so no user or relation rows
                        // are written, and the name is queued for the duplicate message.
                        DataRow[] cdr = dtDeptPerson.Select("sys_a1_20='" + lstUser[i].baseMeno2 + "'");
                        if (cdr != null && cdr.Length > 0)
                        {
                            // Names are joined with a full-width comma; the trailing one is
                            // trimmed when the message is built.
                            existedLoginUser = existedLoginUser + lstUser[i].baseMeno2 + "，";
                            cdr = null;
                        }
                        else
                        {
                            // The new id comes from DataUtils.GetMaxId over sys_a1_10 and is
                            // reused as the key of the user row and of the sys_r1, sys_r2 and
                            // sys_r3 rows below.
                            string newUserId = DataUtils.GetMaxId("sys_a1", "sys_a1_10").ToString();
                            string ordernum = lstUser[i].userOrder;
                            // A missing userOrder falls back to a GetMaxId value over the
                            // sys_a1_80 column.
                            if (string.IsNullOrEmpty(ordernum))
                            {
                                ordernum = DataUtils.GetMaxId("sys_a1", "sys_a1_80").ToString();
                            }
                            // The initial password starts as a fixed literal and is replaced by
                            // the dictionary entry's dicValue when the entry exists. It is then
                            // passed through EncryptLib.MD5Encrypt with KeyMD5, so the column
                            // stores the encrypted form.
                            string passwordText = "kkkkkk";
                            DictionaryInterface dictionary = new DictionaryInterface();
                            MsDict mdDict = dictionary.GetMsDictObject("906005");
                            if (mdDict != null)
                            {
                                passwordText = mdDict.dicValue;
                            }
                            string password = EncryptLib.MD5Encrypt(passwordText, EncryptLib.KeyMD5);
                            // The 26 listed columns pair positionally with the 26 values below.
                            // For example, sys_a1_20 gets baseMeno2, sys_a1_40 gets baseMeno3,
                            // sys_a1_90 gets '0', and sys_a1_210 gets baseMeno5. Adding or moving
                            // a column means changing both lists in step.
                            builder.Append("insert into sys_a1(sys_a1_10,sys_a1_20,sys_a1_30,sys_a1_40,sys_a1_50,sys_a1_60,sys_a1_70,sys_a1_80,sys_a1_90,");
                            builder.Append("SYS_A1_100,SYS_A1_110,SYS_A1_120,SYS_A1_130,SYS_A1_140,SYS_A1_150,SYS_A1_160,SYS_A1_170,SYS_A1_180, ");
                            builder.Append("SYS_A1_190,SYS_A1_200,SYS_A1_210,SYS_A1_220,SYS_A1_230,SYS_A1_250,SYS_A1_260,SYS_A1_270) ");
                            builder.Append(" values(");
                            // The id is written unquoted. Every text value has its single quotes
                            // doubled, and a null field on MsUser makes Replace throw, which lands
                            // in the catch as -990.
                            builder.Append(newUserId).Append(",");
                            builder.Append("'").Append(lstUser[i].baseMeno2.Replace("'", "''")).Append("',");
                            builder.Append("'").Append(password).Append("',");
                            builder.Append("'").Append(lstUser[i].baseMeno3.Replace("'", "''")).Append("',");
                            builder.Append("'").Append(lstUser[i].userCode.Replace("'", "''")).Append("',");
                            builder.Append("'").Append(lstUser[i].userKeyEffect.Replace("'", "''")).Append("',");
                            builder.Append("'").Append(lstUser[i].userKeyCode.Replace("'", "''")).Append("',");
                            builder.Append("'").Append(ordernum.Replace("'", "''")).Append("',");
                            // sys_a1_90 starts at '0', the value the user query filters on, so the
                            // new user is immediately treated as active.
                            builder.Append("'0',");
                            builder.Append("'").Append(lstUser[i].userPwdRange.Replace("'", "''")).Append("',");
                            builder.Append("'").Append(lstUser[i].lastedEditPwdDate.Replace("'", "''")).Append("',");
                            builder.Append("'910002',");
                            builder.Append("'").Append(lstUser[i].startDate.Replace("'", "''")).Append("',");
                            builder.Append("'").Append(lstUser[i].endDate.Replace("'", "''")).Append("',");
                            builder.Append("'").Append(lstUser[i].language.Replace("'", "''")).Append("',");
                            builder.Append("'").Append(lstUser[i].userPhone.Replace("'", "''")).Append("',");
                            builder.Append("'").Append(lstUser[i].userMobile.Replace("'", "''")).Append("',");
                            builder.Append("'").Append(lstUser[i].baseMeno7.Replace("'", "''")).Append("',");
                            builder.Append("'").Append(lstUser[i].userMemo.Replace("'", "''")).Append("',");
                            builder.Append("'").Append(lstUser[i].baseMeno6.Replace("'", "''")).Append("',");
                            builder.Append("'").Append(lstUser[i].baseMeno5.Replace("'", "''")).Append("',");
                            builder.Append("'").Append(lstUser[i].baseMeno4.Replace("'", "''")).Append("',");
                            builder.Append("'").Append(lstUser[i].baseMeno8.Replace("'", "''")).Append("',");
                            builder.Append("'").Append(lstUser[i].categoryCode1.Replace("'", "''")).Append("',");
                            builder.Append("'").Append(lstUser[i].categoryCode2.Replace("'", "''")).Append("',");
                            builder.Append("'").Append(lstUser[i].categoryCode3.Replace("'", "''")).Append("'");
                            builder.Append(")");
                            lstCmdText.Add(builder.ToString());
                            builder.Clear();

                            // The department is found by matching the orgCode column against
                            // baseMeno5, the same value stored in sys_a1_210. The first match
                            // supplies relDeptId; otherwise relDeptId is cleared and no department
                            // link is written.
                            DataRow[] drDept = dtDept.Select("orgCode='" + lstUser[i].baseMeno5 + "'");
                            if (drDept != null && drDept.Length > 0)
                            {
                                lstUser[i].relDeptId = drDept[0]["id"].ToString();
                            }
                            else
                            {
                                lstUser[i].relDeptId = string.Empty;
                            }

                            if (!string.IsNullOrEmpty(lstUser[i].relDeptId))
                            {//部门ID
                                // sys_r1 is the user-to-department link that the user query joins
                                // on, so the new user shows under this department on the next
                                // reload.
                                builder.Append("insert into sys_r1(sys_r1_10,sys_r1_20,sys_r1_30)");
                                builder.Append(" values(");
                                builder.Append(newUserId).Append(",");
                                builder.Append(lstUser[i].relDeptId).Append(",");
                                builder.Append("'0'");
                                builder.Append(" )");
                                lstCmdText.Add(builder.ToString());
                                builder.Clear();
                            }
                            drDept = null;
                            // A role link in sys_r2 is written only when relPosId is supplied.
                            if (!string.IsNullOrEmpty(lstUser[i].relPosId))
                            {//角色ID
                                builder.Append("insert into sys_r2(sys_r2_10,sys_r2_20,sys_r2_30)");
                                builder.Append(" values(");
                                builder.Append(newUserId).Append(",");
                                builder.Append("'").Append(EscapeSql(lstUser[i].relPosId)).Append("',");
                                builder.Append("'0'");
                                builder.Append(" )");
                                lstCmdText.Add(builder.ToString());
                                builder.Clear();
                            }
                            // relOrganId is forced to "1" just before the test, so every new user
                            // gets a sys_r3 row with organization 1 whatever the input held.
                            lstUser[i].relOrganId = "1";
                            if (!string.IsNullOrEmpty(lstUser[i].relOrganId))
                            {//机构ID,默认为1
                                builder.Append("insert into sys_r3(sys_r3_10,sys_r3_20)");
                                builder.Append(" values(");
                                builder.Append(newUserId).Append(",");
                                builder.Append(lstUser[i].relOrganId);
                                builder.Append(" )");
                                lstCmdText.Add(builder.ToString());
                                builder.Clear();
                            }
                            dictionary = null;
                            mdDict = null;
                        }
                    }
                    else if (tstateCode.Equals("已删除"))//处理状态：已删除
                    {
                        //如果名下有资产，则不能删除
                        DataRow[] drAst = dtAssets.Select("userId='" + lstUser[i].userId + "'");
                        // The asset rows were filtered by the userId column equal to the input
                        // userId; any hit blocks the delete and keeps the user's name for the
                        // warning.
                        if (drAst != null && drAst.Length > 0)
                        {
                            deleteUserHaveAssets = lstUser[i].userName;
                            drAst = null;
                        }
                        else
                        {
                            // Delete is a soft delete: setting sys_a1_90 to '1' hides the user
                            // from the active-user query, while the department and role rows stay
                            // in place.
                            builder.Append("update sys_a1 set sys_a1_90='1' where sys_a1_10='" + EscapeSql(lstUser[i].userId) + "'");
                            lstCmdText.Add(builder.ToString());
                            builder.Clear();
                        }
                    }
                    else//处理状态：已修改
                    {
                        // string2 is compared with the incoming baseMeno5. When they are equal,
                        // only the user's own fields are rewritten; otherwise the department move
                        // path below runs.
                        if (lstUser[i].string2.Equals(lstUser[i].baseMeno5))//没有修改部门
                        {
                            // Fields are trimmed before quotes are doubled. sys_a1_210 is
                            // rewritten with baseMeno5 even though it matches string2 in this
                            // branch.
                            builder.Append(" update sys_a1 set ");
                            builder.Append(" sys_a1_20='").Append(lstUser[i].baseMeno2.Trim().Replace("'","''")).Append("',");
                            builder.Append(" sys_a1_40='").Append(lstUser[i].baseMeno3.Trim().Replace("'", "''")).Append("',");
                            builder.Append(" sys_a1_180='").Append(lstUser[i].baseMeno7.Trim().Replace("'", "''")).Append("',");
                            builder.Append(" sys_a1_200='").Append(lstUser[i].baseMeno6.Trim().Replace("'", "''")).Append("',");
                            builder.Append(" sys_a1_210='").Append(lstUser[i].baseMeno5.Trim().Replace("'", "''")).Append("',");
                            builder.Append(" sys_a1_220='").Append(lstUser[i].baseMeno4.Trim().Replace("'", "''")).Append("',");
                            builder.Append(" sys_a1_230='").Append(lstUser[i].baseMeno8.Trim().Replace("'", "''")).Append("' ");
                            builder.Append(" where sys_a1_10='").Append(EscapeSql(lstUser[i].userId)).Append("'");
                            lstCmdText.Add(builder.ToString());
                            builder.Clear();
                        }
                        else//改变部门
                        {
                            // newDeptId stays empty when no active department has the incoming
                            // orgCode.
                            DataRow[] drDept = dtDept.Select("orgCode='" + lstUser[i].baseMeno5 + "'");
                            string newDeptId = string.Empty;
                            if (drDept != null && drDept.Length > 0)
                            {
                                newDeptId = drDept[0]["id"].ToString();   
                            }
                            // Assets held by the user are moved only when both assets exist and
                            // the new department is known. The transfer statements are added to
                            // the list ahead of the user update and run in the same
                            // ExecuteNonQuery call.
                            DataRow[] drAst = dtAssets.Select("userId=" + lstUser[i].userId);
                            if (drAst != null && drAst.Length > 0 && !string.IsNullOrEmpty(newDeptId))
                            {
                                CreatMoveBill(ref lstCmdText, lstUser[i],newDeptId, drAst);
                            }
                            // This is the same field update as the unchanged-department branch, so
                            // both branches must be edited together.
                            builder.Append(" update sys_a1 set ");
                            builder.Append(" sys_a1_20='").Append(lstUser[i].baseMeno2.Trim().Replace("'", "''")).Append("',");
                            builder.Append(" sys_a1_40='").Append(lstUser[i].baseMeno3.Trim().Replace("'", "''")).Append("',");
                            builder.Append(" sys_a1_180='").Append(lstUser[i].baseMeno7.Trim().Replace("'", "''")).Append("',");
                            builder.Append(" sys_a1_200='").Append(lstUser[i].baseMeno6.Trim().Replace("'", "''")).Append("',");
                            builder.Append(" sys_a1_210='").Append(lstUser[i].baseMeno5.Trim().Replace("'", "''")).Append("',");
                            builder.Append(" sys_a1_220='").Append(lstUser[i].baseMeno4.Trim().Replace("'", "''")).Append("',");
                            builder.Append(" sys_a1_230='").Append(lstUser[i].baseMeno8.Trim().Replace("'", "''")).Append("' ");
                            builder.Append(" where sys_a1_10='").Append(EscapeSql(lstUser[i].userId)).Append("'");
                            lstCmdText.Add(builder.ToString());
                            builder.Clear();
                            // All existing department links for the user are deleted before the
                            // new one is inserted. When newDeptId is empty, the user ends up with
                            // no sys_r1 row at all.
                            builder.Append("delete from sys_r1 where sys_r1_10='" + EscapeSql(lstUser[i].userId) + "'");
                            lstCmdText.Add(builder.ToString());
                            builder.Clear();
                            if (!string.IsNullOrEmpty(newDeptId))
                            {//部门ID
                                builder.Append("insert into sys_r1(sys_r1_10,sys_r1_20,sys_r1_30)");
                                builder.Append(" values('" + EscapeSql(lstUser[i].userId) + "','" + EscapeSql(newDeptId) + "','0')");
                                lstCmdText.Add(builder.ToString());
                                builder.Clear();
                            }
                        }
                    }
                    // Runs every statement queued for this user in one call; the returned value is
                    // not checked here.
                    DataAccessor.ExecuteNonQuery(lstCmdText);
                    builder.Clear();
                    lstCmdText.Clear();
                    dtAssets = null;
                    dtDept = null;
                    dtDeptPerson = null;
                    ds = null;
                    // upMsg accumulates across users, and resultMsg is rebuilt from it on every
                    // pass, so the final message covers all users. For example, user u01 with a
                    // duplicate login and user u02 holding assets give "u01 登录名重复！u02
                    // 名下有资产，请先删除资产再进行同步！".
                    if (!string.IsNullOrEmpty(existedLoginUser))
                    {
                        upMsg = upMsg + existedLoginUser.Trim('，') + " 登录名重复！";
                        existedLoginUser = string.Empty;
                    }
                    if (!string.IsNullOrEmpty(deleteUserHaveAssets))
                    {
                        upMsg = upMsg + deleteUserHaveAssets + "、";
                        deleteUserHaveAssets = string.Empty;
                    }
                    if (!string.IsNullOrEmpty(upMsg))
                    {
                        ms.resultMsg = upMsg.Trim('、') + " 名下有资产，请先删除资产再进行同步！";
                    }
                    else
                    {
                        ms.resultMsg = "人员同步成功！";
                    }
                    // resultNum is "1" whenever the loop finishes, even when some users were
                    // skipped with warnings.
                    ms.resultNum = "1";
                }
                lstCmdText = null;
                builder = null;
            }
            catch (Exception ex)
            {
                // Any exception from the database, a null input field or the session lookup ends
                // the whole call with -990 and the exception text.
                ms.inum = -990;
                ms.resultNum = "-990";
                ms.resultMsg = ex.Message;
            }
            return ms;
        }

        /// <summary>
        /// 同步人员 -- 存在于其它接口字段size不一致，在此加一个过载SynchroUser[arg size+1].
        /// </summary>
        /// <param name="lstUser"></param>
        /// <param name="isUpName"></param>
        /// <returns></returns>
        public MsResult SynchroUser(List<MsUser> lstUser, bool isUpName)
        {
            // Rename-only sync: queues one update of sys_a1_40 from trimmed baseMeno3 per user,
            // keyed by userId, and runs them all in a single ExecuteNonQuery call; no state,
            // department or asset logic applies.
            MsResult ms = new MsResult();
            try
            {
                if (lstUser == null || lstUser.Count == 0)
                {
                    ms.inum = -999;
                    ms.resultNum = "-999";
                    ms.resultMsg = "没有要更新的数据！";
                    return ms;
                }
                List<string> lstCmdText = new List<string>();
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < lstUser.Count; i++)
                {
                    builder.Append(" update sys_a1 set ");
                    builder.Append(" sys_a1_40='").Append(lstUser[i].baseMeno3.Trim().Replace("'", "''")).Append("' ");//更新人员姓名
                    builder.Append(" where sys_a1_10='").Append(EscapeSql(lstUser[i].userId)).Append("'");
                    lstCmdText.Add(builder.ToString());
                    builder.Clear();
                }
                // Success is judged solely by the value DataAccessor.ExecuteNonQuery returns being
                // greater than zero.
                int result = DataAccessor.ExecuteNonQuery(lstCmdText);
                if (result > 0)
                {
                    ms.inum = 1;
                    ms.resultNum = "1";
                    ms.resultMsg = "人员姓名修改成功！";
                }
                else
                {
                    ms.inum = -1;
                    ms.resultNum = "-1";
                    ms.resultMsg = "人员姓名修改失败！";
                }
                lstCmdText = null;
                builder = null;
            }
            catch (Exception ex)
            {
                ms.inum = -990;
                ms.resultNum = "-990";
                // Line breaks are stripped so the error text fits on one line.
                ms.resultMsg = ex.Message.Replace("\r", "").Replace("\n", "").Replace("\r\n", "");
            }
            return ms;
        }

        /// <summary>
        /// Queues a transfer bill in ASM_B4 for a user whose department changed, then one detail
        /// row in ASM_R4 and one ASM_A1 update per asset in drAst. Nothing is executed here; the
        /// caller runs the list. The operator is read from the session entry LogUserInfo, so this
        /// needs a current HTTP context with a session, and a missing entry makes objUser.UserId
        /// throw.
        /// </summary>
        private void CreatMoveBill(ref List<string> lstCmdText,MsUser msUser,string newDeptId, DataRow[] drAst)
        {
            //生成调拨单调入用户时
            LoginUser objUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            // One timestamp is used for both the bill date and the creation time.
            string sysCurDateTime = DateLib.GetSysCurDateTime(FormatType.time);
            // GetSysFieldSQL returns a column list in field[0] and a matching value list in
            // field[1]. Both are spliced right after a trailing comma, so they must align one for
            // one.
            string[] field = SessionExt.GetSysFieldSQL("ASM_B4");

            CommonCodeInterface ci = new CommonCodeInterface();
            string allotMode = string.Empty;
            // The transfer-mode text comes from CommonCodeInterface building and parsing a code
            // element; it is stored in ASM_B4_90.
            XElement xElement = ci.CreateCode("052013");
            allotMode=ci.ParseCode(xElement);
            string state = "116001";//状态：未入帐
            // The account date comes from AssetBLL and is stored in ASM_B4_150.
            string accountDate = new AssetBLL().GetCurrentAccountDate();//入账日期
           
            StringBuilder builder = new StringBuilder();
            //新生成一张调拨单
            builder.Append("INSERT INTO ASM_B4 (ASM_B4_10,ASM_B4_20,ASM_B4_30,ASM_B4_40,ASM_B4_50,ASM_B4_60, ");
            builder.Append(" ASM_B4_70,ASM_B4_80,ASM_B4_90,");
            builder.Append(" ASM_B4_100,ASM_B4_200,ASM_B4_250,ASM_B4_230,ASM_B4_240,");
            builder.Append(" ASM_B4_110,ASM_B4_120,ASM_B4_130,ASM_B4_140, ");
            builder.Append(" ASM_B4_150,ASM_B4_160,ASM_B4_170,ASM_B4_180,ASM_B4_190,ASM_B4_210,");
            builder.Append(" ASM_B4_220,ASM_B4_260,ASM_B4_270,ASM_B4_280,ASM_B4_290,");
            builder.Append(field[0]).Append(" )");
            builder.Append(" VALUES (  ");
            // The bill id from GetMaxId is written as ASM_B4_10 and repeated in every ASM_R4 row,
            // which ties the details to this bill.
            int maxId = DataUtils.GetMaxId("ASM_B4", "ASM_B4_10");
            // Values pair by position. ASM_B4_10 to 100 get the id, new department, user, two
            // blanks, timestamp, note, '-1', mode and a fixed type. ASM_B4_200, 250, 230 and 240
            // get the operator id, the timestamp and two nulls. ASM_B4_110 to 130 get blanks, 140
            // gets state and 150 gets the account date, and the last ten columns get empty
            // strings.
            builder.Append("'").Append(maxId.ToString()).Append("',");
            builder.Append("'").Append(newDeptId).Append("',");
            builder.Append("'").Append(EscapeSql(msUser.userId)).Append("',");
            builder.Append("'").Append("").Append("',");
            builder.Append("'").Append("").Append("',");
            builder.Append("'").Append(sysCurDateTime).Append("',");
            builder.Append("'").Append("同步用户时自动生成的调拔单").Append("',");
            builder.Append("'-1',");
            builder.Append("'").Append(allotMode).Append("',");
            builder.Append("'").Append("106002").Append("',");//此文档类型对分拔单无影响，有其它应用：资产卡片/列表/变动/历史中构造下拉列表框等等，不影响，故硬编码实现
            // The operator id is written unquoted.
            builder.Append(objUser.UserId).Append(",");
            builder.Append("'").Append(sysCurDateTime).Append("',");
            builder.Append("null,");
            builder.Append("null,");
            builder.Append("'").Append("").Append("',");
            builder.Append("'").Append("").Append("',");
            builder.Append("'").Append("").Append("',");
            builder.Append("'").Append(state).Append("',");
            builder.Append("'").Append(accountDate).Append("',");
            builder.Append("'").Append("").Append("',");
            builder.Append("'").Append("").Append("',");
            builder.Append("'").Append("").Append("',");
            builder.Append("'").Append("").Append("',");
            builder.Append("'").Append("").Append("',");
            builder.Append("'").Append("").Append("',");
            builder.Append("'").Append("").Append("',");
            builder.Append("'").Append("").Append("',");
            builder.Append("'").Append("").Append("',");
            builder.Append("'").Append("").Append("',");
            builder.Append(field[1]).Append(")");
            lstCmdText.Add(builder.ToString());
            builder.Clear();

            // Each asset row yields a detail row and an asset update, in that order.
            for (int i = 0; i < drAst.Length; i++)
            {
                //生成对应的调拨单明细
                string assetId = drAst[i]["asm_a1_10"].ToString();
                // The old department and user are read from the asset row as loaded, so the detail
                // row records where the asset was before this bill.
                string oldDeptId = drAst[i]["deptId"].ToString();
                string oldUserId = drAst[i]["userId"].ToString();
                builder.Append("INSERT INTO ASM_R4 (ASM_R4_10,ASM_R4_20,ASM_R4_30,ASM_R4_40) VALUES (");
                builder.Append("'").Append(assetId).Append("',");
                builder.Append("'").Append(maxId.ToString()).Append("',");
                builder.Append("'").Append(oldDeptId).Append("',");
                builder.Append("'").Append(oldUserId).Append("')");
                lstCmdText.Add(builder.ToString());
                builder.Clear();

                //生成完之后修改对应的资产表
                builder.Append("UPDATE ASM_A1 SET ");
                // The department column is set only for a non-empty new department other than "0".
                // Because drAst was filtered by this user's id, the user column is rewritten with
                // that same id whenever the asset had a non-zero user.
                if (!string.IsNullOrEmpty(newDeptId) && !newDeptId.Equals("0"))
                    builder.Append(" ASM_A1_100='" + newDeptId + "', ");
                if (!string.IsNullOrEmpty(oldUserId) && !oldUserId.Equals("0"))
                    builder.Append(" ASM_A1_110='" + EscapeSql(msUser.userId) + "', ");
                builder.Append(" ASM_A1_370='051000',ASM_A1_380=NULL "); //改为在库
                // The asset id is appended unquoted.
                builder.Append("  WHERE ASM_A1_10=" + assetId);
                lstCmdText.Add(builder.ToString());
                builder.Clear();
            }

        }

        /// <summary>
        /// Full department sync: for each record, reloads data, then inserts, soft-deletes or
        /// updates the department, including level code, order number, path name and descendants.
        /// It executes per record. Blocked deletes take precedence in the message over missing
        /// parents, and resultNum is "1" whenever no exception occurs.
        /// </summary>
        public MsResult SynchroDept(List<MsDept> lstDept)
        {
            MsResult ms = new MsResult();
            try
            {
                if (lstDept == null || lstDept.Count == 0)
                {
                    ms.inum = -999;
                    ms.resultNum = "-999";
                    ms.resultMsg = "没有要更新的数据！";
                    return ms;
                }

                List<string> lstCmdText = new List<string>();
                StringBuilder builder = new StringBuilder();
                string upMsg = string.Empty;
                // Collects bracketed names of departments skipped because their parent orgCode was
                // not found.
                string noSynParentDeptMsg = string.Empty;
                for (int i = 0; i < lstDept.Count; i++)
                {
                    DataTable dtDept = new DataTable();
                    builder.Append(" select sys_a2_10 as id,sys_a2_20 as deptName,sys_a2_30 as levelCode,sys_a2_80 as orgCode,sys_a2_100 as levelDeptName,sys_a2_110 as deptCode,sys_a2_120 as upDeptcode,sys_a2_60 as orderNum from sys_a2 where sys_a2_70=0 order by sys_a2_30 desc;");
                    DataTable dtDeptPerson = new DataTable();
                    builder.Append(" select sys_a1_10,sys_a1_20,sys_r1_20 from sys_a1 left join sys_r1 on sys_r1_10=sys_a1_10 where sys_a1_90=0;");
                    DataTable dtAssets = new DataTable();
                    builder.Append(" select asm_a1_10,asm_a1_20,asm_a1_100 as deptId,asm_a1_110 as userId from asm_a1 where asm_a1_70=0 and asm_a1_120<>'001005';");
                    DataSet ds = DataAccessor.ExecuteDataSet(builder.ToString());
                    builder.Clear();
                    if (ds != null && ds.Tables.Count == 3)
                    {
                        dtDept = ds.Tables[0];
                        dtDeptPerson = ds.Tables[1];
                        dtAssets = ds.Tables[2];
                    }
                    string tstateCode = lstDept[i].baseMeno1;
                    if (tstateCode.Equals("新增"))//处理状态：新增
                    {
                        // The id is taken before the parent is checked, so it is fetched even when
                        // the record is then skipped.
                        int newDeptId = DataUtils.GetMaxId("sys_a2", "sys_a2_10");//新机构ID
                        // baseMeno7 is the parent's orgCode; the first active department with that
                        // orgCode becomes the parent.
                        DataRow[] drDept = dtDept.Select(" orgCode='" + lstDept[i].baseMeno7 + "'");//上级部门编码
                        string upDeptDeptCode = string.Empty;
                        string levelDeptName = string.Empty;
                        string upLevelDeptId = string.Empty;
                        string upLevelCode = string.Empty;
                        if (drDept != null && drDept.Length > 0)
                        {
                            levelDeptName = drDept[0]["levelDeptName"].ToString();
                            upLevelDeptId = drDept[0]["id"].ToString();
                            upLevelCode = drDept[0]["levelCode"].ToString();
                            // CreateDeptLevelCode always returns a non-empty code, so
                            // upDeptDeptCode is empty only when no parent row was found. A new
                            // department is therefore never inserted without a matched parent.
                            upDeptDeptCode = CreateDeptLevelCode(upLevelCode, dtDept);
                        }
                        if (!string.IsNullOrEmpty(upDeptDeptCode))
                        {
                            // A supplied order number shifts siblings at or above it through
                            // updateSameLevelOrderNo, which writes to the database immediately,
                            // before this insert runs. A missing one becomes one more than the
                            // largest sibling order.
                            string ordernum = lstDept[i].deptOrder;
                            if (string.IsNullOrEmpty(ordernum))
                            {
                                ordernum = buildSubLayOrderNo(upLevelDeptId, upLevelCode, dtDept);
                            }
                            else
                            {
                                updateSameLevelOrderNo(upLevelCode, lstDept[i].deptId, ordernum, dtDept);
                            }
                            // The new row gets baseMeno4 as name, the derived level code, the
                            // order, 0 for the delete flag, baseMeno2 as orgCode, the path name,
                            // baseMeno3 as dept code and baseMeno5 as parent code.
                            builder.Append(" insert into sys_a2(sys_a2_10,sys_a2_20,sys_a2_30,sys_a2_60,sys_a2_70,sys_a2_80,");
                            builder.Append(" sys_a2_100,sys_a2_110,sys_a2_120) values(");
                            builder.Append("'").Append(newDeptId).Append("',");
                            builder.Append("'").Append(EscapeSql(lstDept[i].baseMeno4)).Append("',");
                            builder.Append("'").Append(upDeptDeptCode).Append("',");
                            builder.Append("'").Append(EscapeSql(ordernum)).Append("',");
                            builder.Append("'0',");
                            builder.Append("'").Append(EscapeSql(lstDept[i].baseMeno2)).Append("',");
                            // The path name is the parent's path plus the new name. For example,
                            // parent path HQ-Finance and name Ledger give HQ-Finance-Ledger; an
                            // empty parent path gives a leading dash.
                            builder.Append("'").Append(EscapeSql(levelDeptName + "-" + lstDept[i].baseMeno4)).Append("',");
                            builder.Append("'").Append(EscapeSql(lstDept[i].baseMeno3)).Append("',");
                            builder.Append("'").Append(EscapeSql(lstDept[i].baseMeno5)).Append("'");
                            builder.Append(")");
                            lstCmdText.Add(builder.ToString());
                            builder.Clear();
                            // Any sys_r5 row for the new id is removed before one pairing it with
                            // '1' is added, so a rerun does not duplicate it.
                            builder.Append("delete from sys_r5 where sys_r5_20=").Append(newDeptId);
                            lstCmdText.Add(builder.ToString());
                            builder.Clear();
                            builder.Append(" insert into sys_r5(sys_r5_10,sys_r5_20) values(");
                            builder.Append("'1','").Append(newDeptId).Append("')");
                            lstCmdText.Add(builder.ToString());
                            builder.Clear();
                        }
                        else
                        {//未同步上级部门
                            noSynParentDeptMsg = noSynParentDeptMsg + "[" + lstDept[i].baseMeno4 + "]";
                        }
                    }
                    else if (tstateCode.Equals("已删除"))//处理状态：已删除
                    {
                        // Counts active users linked to the department and assets in it, and adds
                        // one warning per non-zero count. DataTable.Select returns an empty array
                        // when nothing matches, so the Length checks below are always valid.
                        DataRow[] drUser = dtDeptPerson.Select("sys_r1_20=" + lstDept[i].deptId);
                        if (drUser != null && drUser.Length > 0)
                        {
                            upMsg = upMsg + "[" + lstDept[i].deptName + "]部门下有 " + drUser.Length + " 条人员信息；";
                            
                        }
                        DataRow[] drAst = dtAssets.Select("deptId=" + lstDept[i].deptId);
                        if (drAst != null && drAst.Length > 0)
                        {
                            upMsg = upMsg + "[" + lstDept[i].deptName + "]部门下有 " + drAst.Length + " 条资产信息；";
                        }
                        // The sys_r5 row is removed and sys_a2_70 is set to 1 only when both
                        // counts are zero. Otherwise nothing is queued for this department, and it
                        // stays active.
                        if (drUser.Length == 0 && drAst.Length == 0)
                        {//只有你被删除的部门表中没有员工时才能删除，否则只将标识置为1
                            builder.Append(" delete from sys_r5 where sys_r5_20='").Append(EscapeSql(lstDept[i].deptId)).Append("'");
                            lstCmdText.Add(builder.ToString());
                            builder.Clear();
                            builder.Append(" update sys_a2 set sys_a2_70=1 where sys_a2_10='").Append(EscapeSql(lstDept[i].deptId)).Append("'");
                            lstCmdText.Add(builder.ToString());
                            builder.Clear();
                        }
                    }
                    else
                    {
                        string upDeptDeptCode = string.Empty;
                        string levelDeptName = string.Empty;
                        string upLevelDeptId = string.Empty;
                        string upLevelCode = string.Empty;
                        // string3 holds the previous parent orgCode and baseMeno7 the incoming
                        // one; a difference means the department moves under a new parent.
                        if (!lstDept[i].string3.Equals(lstDept[i].baseMeno7))
                        {//更换了上级部门
                            DataRow[] drDept = dtDept.Select(" orgCode='" + lstDept[i].baseMeno7 + "'");//上级部门编码
                            if (drDept == null || drDept.Length == 0)
                            {//未同步上级部门
                                noSynParentDeptMsg = noSynParentDeptMsg + "[" + lstDept[i].baseMeno4 + "]";
                                // continue skips the execute-and-clear step at the end of the
                                // loop. Nothing has been queued for this record at that point, so
                                // no statement is left behind.
                                continue;
                            }
                            // The department gets the next free child code under the new parent,
                            // computed from the same snapshot used for every lookup in this
                            // record.
                            upDeptDeptCode = CreateDeptLevelCode(drDept[0]["levelCode"].ToString(), dtDept);
                            levelDeptName = drDept[0]["levelDeptName"].ToString();
                            upLevelDeptId = drDept[0]["id"].ToString();
                            upLevelCode = drDept[0]["levelCode"].ToString();
                            // Descendants' level codes are rewritten onto the new prefix. The
                            // department's own code is written by the final update below.
                            UpdateSubDept(ref lstCmdText, lstDept[i], upDeptDeptCode, dtDept);

                            //构建子下级部门的中文名称映射关系
                            string levelDeptChName = buildSubLayChineseNameByUpTypeId(upLevelCode, lstDept[i], dtDept);
                            // The helper queues the department's own path and rewritten paths for
                            // its descendants. The final update below writes the department's path
                            // again with the same value.
                            UpdateSubDeptChineseName(ref lstCmdText, lstDept[i], levelDeptChName, dtDept);

                            // The order number is handled the same way as on insert, but relative
                            // to the new parent's children.
                            string ordernum = lstDept[i].deptOrder;
                            if (string.IsNullOrEmpty(ordernum))
                            {
                                ordernum = buildSubLayOrderNo(upLevelDeptId, upLevelCode, dtDept);
                            }
                            else
                            {
                                updateSameLevelOrderNo(upLevelCode, lstDept[i].deptId, ordernum, dtDept);
                            }
                            builder.Append("update sys_a2 set ");
                            builder.Append(" sys_a2_20 ='").Append(EscapeSql(lstDept[i].baseMeno4)).Append("',");
                            // upDeptDeptCode is always set in this branch, since a missing parent
                            // already continued the loop.
                            if (!string.IsNullOrEmpty(upDeptDeptCode))
                            {
                                builder.Append(" sys_a2_30 ='").Append(upDeptDeptCode).Append("',");
                            }
                            builder.Append(" sys_a2_60 ='").Append(EscapeSql(ordernum)).Append("',");
                            builder.Append(" sys_a2_80 ='").Append(EscapeSql(lstDept[i].baseMeno2)).Append("',");
                            builder.Append(" sys_a2_100 ='").Append(EscapeSql(levelDeptChName)).Append("',");
                            builder.Append(" sys_a2_110 ='").Append(EscapeSql(lstDept[i].baseMeno3)).Append("',");
                            builder.Append(" sys_a2_120 ='").Append(EscapeSql(lstDept[i].baseMeno5)).Append("' ");
                            builder.Append(" where sys_a2_10='").Append(EscapeSql(lstDept[i].deptId)).Append("'");
                            lstCmdText.Add(builder.ToString());
                            builder.Clear();
                        }
                        else//没有改变上级部门
                        {
                            //同步中文名称
                            string upLevelCode2 = lstDept[i].deptLevelCode.Length > 4 ?
                                lstDept[i].deptLevelCode.Substring(0, lstDept[i].deptLevelCode.Length - 4) :
                                "";

                            //构建子下级部门的中文名称映射关系
                            string levelDeptChName = buildSubLayChineseNameByUpTypeId(upLevelCode2, lstDept[i], dtDept);

                            // The parent code is deptLevelCode minus its last four digits. For
                            // example, 000100030002 gives 00010003, and a four-digit code gives an
                            // empty parent, so the path is the name alone. Level code and order
                            // are kept, and descendants' paths are not refreshed in this branch.
                            builder.Append("update sys_a2 set ");
                            builder.Append(" sys_a2_20 ='").Append(EscapeSql(lstDept[i].baseMeno4)).Append("',");
                            builder.Append(" sys_a2_80 ='").Append(EscapeSql(lstDept[i].baseMeno2)).Append("',");
                            builder.Append(" sys_a2_100 ='").Append(EscapeSql(levelDeptChName)).Append("',");
                            builder.Append(" sys_a2_110 ='").Append(EscapeSql(lstDept[i].baseMeno3)).Append("',");
                            builder.Append(" sys_a2_120 ='").Append(EscapeSql(lstDept[i].baseMeno5)).Append("' ");
                            builder.Append(" where sys_a2_10='").Append(EscapeSql(lstDept[i].deptId)).Append("'");
                            lstCmdText.Add(builder.ToString());
                            builder.Clear();
                        }
                    }
                    // Runs this record's statements before the next record reloads the tables, so
                    // new codes and paths are visible to later records.
                    DataAccessor.ExecuteNonQuery(lstCmdText);
                    builder.Clear();
                    lstCmdText.Clear();
                    dtAssets = null;
                    dtDept = null;
                    dtDeptPerson = null;
                    ds = null;
                }
                ms.resultNum = "1";
                if (!string.IsNullOrEmpty(upMsg))
                {
                    ms.resultMsg = upMsg + "请做处理后再进行同步！";
                }
                else
                {
                    if (string.IsNullOrEmpty(noSynParentDeptMsg))
                    {
                        ms.resultMsg = "部门同步成功！";
                    }
                    else
                    {
                        // Skipped names are already bracketed. For example, [A][B] yields
                        // "[A][B]，上级部门没有同步，请先同步其上级部门".
                        ms.resultMsg = noSynParentDeptMsg.TrimEnd('、') + "，上级部门没有同步，请先同步其上级部门";
                    }
                }
                builder = null;
                lstCmdText = null;
            }
            catch (Exception ex)
            {
                ms.inum = -990;
                ms.resultNum = "-990";
                ms.resultMsg = ex.Message;
            }
            return ms;
        }
        /// <summary>
        /// 同步部门 -- 对于存在以下size中，同步部门同步名称时下级部门的信息无法进行部门名称的更新，在此作一个过载同步部门
        /// A部门（新名称是B） -> A.child(C部门)，则C的父部门名称依然是A，这是不行的，所以加这个函数用来更新部门名称.下级名称的 映射关系更新，已加此功能到主函数
        /// </summary>
        /// <param name="lstDept"></param>
        /// <returns></returns>
        public MsResult SynchroDept(List<MsDept> lstDept, bool isUpName)
        {
            // Rename-only department sync: updates name and dept code, and swaps the old name
            // deptName for baseMeno4 inside the department's own path through SQL replace, for
            // example HQ-Sales to HQ-Market. Descendant paths are not touched, and all statements
            // run in one call.
            MsResult ms = new MsResult();
            try
            {
                if (lstDept == null || lstDept.Count == 0)
                {
                    ms.inum = -999;
                    ms.resultNum = "-999";
                    ms.resultMsg = "没有要更新的数据！";
                    return ms;
                }
                List<string> lstCmdText = new List<string>();
                StringBuilder builder = new StringBuilder();
                string upMsg = string.Empty;
                for (int i = 0; i < lstDept.Count; i++)
                {
                    builder.Append("update sys_a2 set ");
                    builder.Append(" sys_a2_20 ='").Append(EscapeSql(lstDept[i].baseMeno4)).Append("',");
                    builder.Append(" sys_a2_100 =replace(sys_a2_100,'" + EscapeSql(lstDept[i].deptName) + "','" + EscapeSql(lstDept[i].baseMeno4) + "'),");//修改上级部门的中文名称
                    builder.Append(" sys_a2_110 ='").Append(EscapeSql(lstDept[i].baseMeno3)).Append("'");
                    builder.Append(" where sys_a2_10='").Append(EscapeSql(lstDept[i].deptId)).Append("'");
                    lstCmdText.Add(builder.ToString());
                    builder.Clear();
                }
                int result = DataAccessor.ExecuteNonQuery(lstCmdText);
                if (result > 0)
                {
                    ms.resultNum = "1";
                    ms.resultMsg = "部门名称修改成功！";
                }
                else
                {
                    ms.resultNum = "-1";
                    ms.resultMsg = "部门名称修改失败！";
                }
                lstCmdText = null;
                builder = null;
            }
            catch (Exception ex)
            {
                // Unlike the other error paths, inum is left unset here.
                ms.resultNum = "-990";
                ms.resultMsg = ex.Message.Replace("\r", "").Replace("\n", "").Replace("\r\n", "");
            }
            return ms;
        }

        /// <summary>
        /// Doubles single quotes for embedding in a quoted SQL literal, for example O'Brien becomes
        /// O''Brien. Null is returned unchanged, and StringBuilder.Append writes nothing for a null
        /// string.
        /// </summary>
        private string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 生成编码方法
        /// <summary>
        /// 生成编码
        /// </summary>
        /// <param name="upLevelCode">上级部门编码</param>
        /// <param name="dtDept">具有相同上级的所有部门</param>
        /// <returns></returns>
        private string CreateDeptLevelCode(string upLevelCode, DataTable dtDept)
        {
            // Level codes hold one four-digit segment per depth. The largest existing child is
            // taken from codes that start with the parent and are exactly four digits longer, and
            // its last segment is incremented. For example, parent 0001 with children 00010001 and
            // 00010003 gives 00010004, and with no children it gives 00010001. An empty parent
            // skips the search, so the result is always 0001.
            string maxLevelCode = string.Empty;
            string levelCode = "0";
            if (!string.IsNullOrEmpty(upLevelCode))
            {
                int leng = upLevelCode.Length + 4;
                DataRow[] drDeptMaxCode = dtDept.Select(" levelCode like '" + upLevelCode + "%' and len(levelCode)=" + leng, "levelCode desc");
                if (drDeptMaxCode != null && drDeptMaxCode.Length > 0)
                {
                    levelCode = drDeptMaxCode[0]["levelCode"].ToString();
                }
            }
            if (string.IsNullOrEmpty(levelCode))
            {
                levelCode = "0";
            }
            if (string.IsNullOrEmpty(upLevelCode))
            {
                maxLevelCode = (int.Parse(levelCode) + 1).ToString("0000");
            }
            else
            {
                if (levelCode == "0")
                {
                    maxLevelCode = upLevelCode + "0001";
                }
                else
                {
                    // The segment right after the parent prefix is parsed. Past 9999 the "0000"
                    // format yields five digits, and the code loses its fixed width.
                    int num = int.Parse(levelCode.Substring(upLevelCode.Length, 4)) + 1;
                    maxLevelCode = upLevelCode + num.ToString("0000");
                }
            }
            return maxLevelCode;
        }
        #endregion
        #region 更新方法
        /// <summary>
        /// 更新部门级联编码
        /// </summary>
        /// <param name="lstCmdText"></param>
        /// <param name="oldDeptUpdate"></param>
        /// <param name="newDeptCode"></param>
        private void UpdateSubDept(ref List<string> lstCmdText, MsDept oldDept, string newDeptCode, DataTable dtDept)
        {
            // Nothing is queued when deptId is empty.
            if (string.IsNullOrEmpty(oldDept.deptId))
            {
                return;
            }
            // Sorting ascending puts the shortest matching code first, which is taken as the
            // department's current code. Each other row keeps its suffix after that prefix. For
            // example, old 00020005, new 00010004 and child 000200050003 give 000100040003.
            DataRow[] drDept = dtDept.Select(" levelCode like '" + oldDept.deptLevelCode + "%'", "levelCode ASC");//要更新的部门编码
            if (drDept != null && drDept.Length > 0)
            {
                string updCmdText = string.Empty;
                string updDeptCode = string.Empty;
                string oldDeptCode = drDept[0]["levelCode"].ToString();//准备修改的部门编码
                foreach (DataRow dr in drDept)
                {
                    if (oldDept.deptId != dr["id"].ToString())
                    {
                        updDeptCode = newDeptCode + dr["levelCode"].ToString().Substring(oldDeptCode.Length);
                        updCmdText = "update sys_a2 set sys_a2_30='" + updDeptCode + "' where sys_a2_10=" + dr["id"].ToString();
                        lstCmdText.Add(updCmdText);
                    }
                }
            }
        }
        private string cutDeptName(string deptName)
        {
            // Returns the name with one fixed substring replaced by a shorter fixed form; other
            // names pass through unchanged.
            return deptName.Replace("示例集团有限公司", "示例");
        }

        /// <summary>
        /// 构建子下级部门的中文名称映射关系
        /// </summary>
        /// <param name="upLevelCode"></param>
        /// <param name="msDept"></param>
        /// <param name="dtDept"></param>
        /// <returns></returns>
        private string buildSubLayChineseNameByUpTypeId(string upLevelCode, MsDept msDept, DataTable dtDept)
        {
            // The parent is found by exact level code. A missing parent or an empty parent path
            // yields just baseMeno4; otherwise the result is the parent path, a dash, and
            // baseMeno4.
            string levelDeptChName = "";
            DataRow[] drDept = dtDept.Select("levelCode='" + upLevelCode + "'");
            string levelDeptName = string.Empty;
            if (drDept != null && drDept.Length > 0)
            {
                levelDeptName = drDept[0]["levelDeptName"].ToString();
            }
            if (string.IsNullOrEmpty(levelDeptName))
            {//顶级
                levelDeptChName = msDept.baseMeno4;
            }
            else
            {
                levelDeptChName = levelDeptName + "-" + msDept.baseMeno4;
            }
            return levelDeptChName;
        }

        /// <summary>
        /// 更新子下级部门的中文名称映射关系
        /// </summary>
        /// <param name="lstCmdText"></param>
        /// <param name="oldDeptUpdate"></param>
        /// <param name="newDeptChName"></param>
        private void UpdateSubDeptChineseName(ref List<string> lstCmdText, MsDept dept, string newDeptChName, DataTable dtDept)
        {
            // Nothing is queued when deptId is empty.
            if (string.IsNullOrEmpty(dept.deptId))
            {
                return;
            }
            // The DataTable expression concatenates the code with a wildcard. Ascending order puts
            // the department itself first, and its current path and code serve as the old prefix.
            DataRow[] drDept = dtDept.Select(" levelCode like '" + dept.deptLevelCode + "'+'%' ", "levelCode asc");//要更新的部门编码
            if (drDept != null && drDept.Length > 0)
            {
                string updCmdText = string.Empty;
                string updeptChineseName = string.Empty;
                string oldDeptName = drDept[0]["levelDeptName"].ToString();//准备修改的部门名
                string oldDeptCode = drDept[0]["levelCode"].ToString();//准备修改的部门编码
                foreach (DataRow dr in drDept)
                {
                    if (dept.deptId != dr["id"].ToString())
                    {
                        #region 1.部门层级名称是空的部门

                        if (string.IsNullOrEmpty(dr["levelDeptName"].ToString()))
                        {
                            string leftLevelCode = dr["levelCode"].ToString();
                            string middleLevelCode = string.Empty;
                            string rightDeptNameAgg = string.Empty;

                            // A descendant with an empty path is rebuilt by cutting four digits at
                            // a time. Names of ancestors below the moved department are gathered
                            // until its code is reached. For example, child 0001000200030004 under
                            // moved 00010002 gives newPath, then the name of 000100020003, then
                            // the child's own name, all dash-joined.
                            for (int replaceLength = 1; replaceLength <= leftLevelCode.Length / 4; replaceLength++)
                            {
                                middleLevelCode = leftLevelCode.Substring(0, leftLevelCode.Length - replaceLength * 4);
                                string tmpDeptChineseName = string.Empty;
                                if (middleLevelCode != oldDeptCode && middleLevelCode.Length >= 4)
                                {
                                    tmpDeptChineseName = dtDept.Select("levelCode='" + middleLevelCode + "'")[0]["deptName"].ToString();
                                    rightDeptNameAgg = tmpDeptChineseName + "-" + rightDeptNameAgg;
                                }
                                else if (middleLevelCode == oldDeptCode)
                                {
                                    updeptChineseName = newDeptChName + "-" + rightDeptNameAgg + dr["deptName"].ToString();

                                }
                            }
                            // The rebuilt path is queued, and continue moves on to the next row.
                            updCmdText = "update sys_a2 set sys_a2_100='" + EscapeSql(updeptChineseName) + "' where sys_a2_10=" + dr["id"].ToString();
                            lstCmdText.Add(updCmdText);
                            continue;
                        }
                        #endregion
                        else
                        {
                            //2.部门层级名称不为空的部门
                            string path = dr["levelDeptName"].ToString().Substring(oldDeptName.Length);
                            // The remainder after the old path is kept and only the prefix
                            // changes. For example, old HQ-Sales, new HQ-Market and child
                            // HQ-Sales-East give HQ-Market-East; a remainder without a leading
                            // dash gets one inserted.
                            if (path.IndexOf('-') == 0)
                            {
                                updeptChineseName = newDeptChName + dr["levelDeptName"].ToString().Substring(oldDeptName.Length);
                                updCmdText = "update sys_a2 set sys_a2_100='" + EscapeSql(updeptChineseName) + "' where sys_a2_10=" + dr["id"].ToString();
                                lstCmdText.Add(updCmdText);
                            }
                            else
                            {
                                updeptChineseName = newDeptChName + "-" + dr["levelDeptName"].ToString().Substring(oldDeptName.Length);
                                updCmdText = "update sys_a2 set sys_a2_100='" + EscapeSql(updeptChineseName) + "' where sys_a2_10=" + dr["id"].ToString();
                                lstCmdText.Add(updCmdText);
                            }
                        }
                    }
                    else
                    {//当前要更新的部门
                        // The department itself gets exactly the new path.
                        updeptChineseName = newDeptChName;
                        updCmdText = "update sys_a2 set sys_a2_100='" + EscapeSql(updeptChineseName) + "' where sys_a2_10=" + dr["id"].ToString();
                        lstCmdText.Add(updCmdText);
                    }
                }
            }
        }

        /// <summary>
        /// 构建子下级部门的排序号
        /// </summary>
        /// <param name="upLevelCode"></param>
        /// <param name="dtDept"></param>
        /// <returns></returns>
        private string buildSubLayOrderNo(string updeptId, string upLevelCode, DataTable dtDept)
        {
            // Returns one more than the largest order number among direct children of upLevelCode,
            // meaning codes exactly four digits longer, or "1" when there are none. For example,
            // siblings 1, 2 and 5 give "6".
            string ordernum = "";
            int leng = upLevelCode.Length + 4;
            string levelDeptOrder = "";
            DataRow[] drDept = dtDept.Select(" levelCode like '" + upLevelCode + "%' and len(levelCode)=" + leng, "orderNum desc");
            if (drDept != null && drDept.Length > 0)
            {
                levelDeptOrder = drDept[0]["orderNum"].ToString();
            }
            if (string.IsNullOrEmpty(levelDeptOrder))
            {//顶级
                ordernum = "1";
            }
            else
            {
                ordernum = (int.Parse(levelDeptOrder) + 1).ToString();
            }
            return ordernum;
        }

        /// <summary>
        /// 当在指定序号处出现相同的时（进行了 排序号的插入）,之后所有序号要向后顺延
        /// </summary>
        private void updateSameLevelOrderNo(string upLevelCode, string curDeptId, string orderNo, DataTable dtDept)
        {
            // Direct siblings other than curDeptId whose order is at or above orderNo are
            // renumbered consecutively from orderNo plus one, in ascending order. For example,
            // orderNo 3 with siblings at 3, 4 and 7 makes them 4, 5 and 6.
            try
            {
                int uplen = upLevelCode.Length;
                DataTable tar = dtDept;
                // The length test is built as text such as len(levelCode)=8+4, which the DataTable
                // expression engine evaluates.
                DataRow[] drs = tar.Select("id<>'" + curDeptId + "' and levelCode like '" + upLevelCode + "%' and len(levelCode)=" + uplen + "+4 and orderNum>=" + orderNo, "orderNum asc ");
                int ci = System.Convert.ToInt32(orderNo);
                List<string> execSqls = new List<string>();
                if (drs != null && drs.Length > 0)
                {
                    for (int i = 0; i < drs.Length; i++)
                    {
                        ci++;
                        string execSql = "UPDATE SYS_A2 SET SYS_A2_60=" + ci + " WHERE SYS_A2_10=" + drs[i]["id"].ToString();
                        execSqls.Add(execSql);
                    }
                    // These updates run at once, outside the caller's statement list, so they are
                    // already written even if the caller's later statements fail.
                    DataAccessor.ExecuteNonQuery(execSqls);
                }
                drs = null;
                execSqls = null;
            }
            catch (Exception e)
            {
                // The exception is rethrown to the caller, whose catch reports it as -990.
                throw e;
            }
        }
        #endregion
    }
}
