/*
 * Loads spreadsheet rows into organisation and dictionary tables (departments, positions, users,
 * asset categories and classes, storage places, areas, suppliers, finance departments). It builds
 * SQL text row by row and runs it through DataAccessor. Every inserted row is paired with a BAS_B2
 * row that ties the batch key lotId to the new key; DeleteLot and the department failure path use
 * these rows to remove a batch. The catch blocks delete the BAS_B1 row with that key, so lotId is
 * expected to be a key returned by AddImportLot. The hierarchical imports share one scheme: rows
 * arrive parent before child, the length of a row's level code gives its depth, and each stored
 * tree code is a run of 4-digit segments derived from the previously inserted row.
 */
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Text;
using System.Web;

namespace Callemex.Asm
{
    /// <summary>
    /// Implements IDataImport without fields, so calls share nothing except what they write to and
    /// read from the database tables.
    /// </summary>
    public class DataImportASE : IDataImport
    {
        /// <summary>
        /// 部门信息导入
        /// </summary>
        public MsResult InsertForDepartment(string sExcelPath, string sSheetName, int lotId, string fileType)
        {
            // Each row is inserted and executed on its own, in file order, because the next row's
            // tree code is derived by reading back what the previous insert stored.
            MsResult result = new MsResult();
            try
            {
                // Cells are addressed by header text, so a file missing one of the named columns
                // makes the indexer throw and the import ends in the catch block.
                DataTable dt = Utils.NPOIHelper.RenderDataTableFromExcel(sExcelPath, fileType, 0, 0);
                List<string> sqls = new List<string>();
                // temp holds the trimmed length of the last inserted row's level code; 0 means
                // nothing has been inserted yet in this call.
                int temp = 0;
                // sl maps a level-code length from the file to the stored tree-code length for
                // that depth, growing by 4 per level; for example file lengths 2, 4 and 6 map to
                // 4, 8 and 12.
                SortedList<int, int> sl = new SortedList<int, int>();

                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    // Skipped rows leave temp unchanged, so the next row is compared with the last
                    // row actually inserted.
                    if (dr["部门名称"].ToString().Trim()=="" || dr["部门层次编码"].ToString().Trim()=="")
                    { continue; }
                    string strInsert1 = "";
                    string TreeCode = "";

                    // A row deeper than the previous one registers its length one level below the
                    // deepest known one. SortedList keeps keys ascending, so Values[Count - 1] is
                    // the tree length of the longest level code seen so far.
                    if (temp < dr["部门层次编码"].ToString().Trim().Length && temp != 0)
                    {
                        if (!sl.ContainsKey(dr["部门层次编码"].ToString().Trim().Length))
                        {
                            sl.Add(dr["部门层次编码"].ToString().Trim().Length, sl.Values[sl.Count - 1] + 4);
                        }
                    }

                    // The first inserted row always becomes a new top-level node, whatever its own
                    // level-code length, and that length is registered as tree length 4.
                    if (temp == 0)
                    {
                        if (!sl.ContainsKey(dr["部门层次编码"].ToString().Trim().Length))
                        {
                            sl.Add(dr["部门层次编码"].ToString().Trim().Length, 4);
                        }
                        // Largest existing top-level code; comparing strings gives the numeric
                        // maximum here because all top-level codes are zero-padded to 4
                        // characters.
                        object t = Callemex.Utils.DataAccessor.ExecuteScalar("select max(SYS_A2_30) from SYS_A2 where len(sys_a2_30)=4");
                        TreeCode = t == null ? "" : t.ToString().Trim();
                        // With no top-level node yet the new code is '0001'; otherwise TransTo4Len
                        // increments the largest, so '0007' becomes '0008'.
                        if (TreeCode=="")
                        {
                            strInsert1 = "insert into SYS_A2(SYS_A2_10,SYS_A2_20,SYS_A2_30,SYS_A2_40,SYS_A2_50,SYS_A2_60,SYS_A2_70,SYS_A2_80,SYS_A2_90) " +
                             " select " + Utils.DataUtils.GetMaxId("SYS_A2", "SYS_A2_10") + ",'" + SqlValue(dr["部门名称"].ToString().Trim()) + "','0001','" +
                             SqlValue(dr["部门描述"].ToString().Trim()) + "'," + "-1" +
                             "," + SqlNumber(dr["顺序号"].ToString().Trim()) + ",0,'" + SqlValue(dr["部门编码"].ToString().Trim()) + "','" + SqlValue(dr["部门简称"].ToString().Trim()) + "' ";
                        }
                        else
                        {
                            strInsert1 = "insert into SYS_A2(SYS_A2_10,SYS_A2_20,SYS_A2_30,SYS_A2_40,SYS_A2_50,SYS_A2_60,SYS_A2_70,SYS_A2_80,SYS_A2_90) " +
                            " select " + Utils.DataUtils.GetMaxId("SYS_A2", "SYS_A2_10") + ",'" + SqlValue(dr["部门名称"].ToString().Trim()) + "','" + TransTo4Len(TreeCode) + "','" +
                            SqlValue(dr["部门描述"].ToString().Trim()) + "'," + "-1" +
                            "," + SqlNumber(dr["顺序号"].ToString().Trim()) + ",0,'" + SqlValue(dr["部门编码"].ToString().Trim()) + "','" + SqlValue(dr["部门简称"].ToString().Trim()) + "' ";
                        }
                            
                    }
                    else
                    {
                        // For later rows the reference is the tree code of the row with the
                        // largest SYS_A2_10, which is the row just inserted as long as new keys
                        // exceed existing ones.
                        TreeCode = Callemex.Utils.DataAccessor.ExecuteScalar("select SYS_A2_30 from SYS_A2 where SYS_A2_10=(select max(SYS_A2_10) from SYS_A2)").ToString().Trim();
                        // Same depth as the previous row: keep the parent prefix and increment
                        // only the last segment, so '00030002' becomes '00030003'.
                        if (temp == dr["部门层次编码"].ToString().Trim().Length)
                        {
                            //插入的是同一层级
                            strInsert1 = "insert into SYS_A2(SYS_A2_10,SYS_A2_20,SYS_A2_30,SYS_A2_40,SYS_A2_50,SYS_A2_60,SYS_A2_70,SYS_A2_80,SYS_A2_90) " +
                           "select " + Utils.DataUtils.GetMaxId("SYS_A2", "SYS_A2_10") + ",'" + SqlValue(dr["部门名称"].ToString().Trim()) + "','" + TreeCode.Substring(0, TreeCode.Length - 4)
                            + TransTo4Len(TreeCode.Substring(TreeCode.Length - 4)) + "','" + SqlValue(dr["部门描述"].ToString().Trim()) + "'," + "-1,'" +
                            SqlValue(dr["顺序号"].ToString().Trim()) + "',0,'" + SqlValue(dr["部门编码"].ToString().Trim()) + "','" + SqlValue(dr["部门简称"].ToString().Trim()) + "' ";
                        }
                        // Shallower than the previous row: sl gives the tree length for this
                        // depth, and the largest code of that length anywhere in SYS_A2 is
                        // incremented. A length never registered earlier in this call makes the sl
                        // indexer throw KeyNotFoundException, which ends the import in the catch
                        // block.
                        if (temp > dr["部门层次编码"].ToString().Trim().Length)
                        {
                            // Example: a row whose level-code length maps to 8 while the largest
                            // 8-character code is '00030005' is stored as '00030006'.
                            string pTreeCode = Callemex.Utils.DataAccessor.ExecuteScalar("select max(SYS_A2_30) from SYS_A2 where len(sys_a2_30)=" +
                                sl[dr["部门层次编码"].ToString().Trim().Length]).ToString().Trim();
                            strInsert1 = "insert into SYS_A2(SYS_A2_10,SYS_A2_20,SYS_A2_30,SYS_A2_40,SYS_A2_50,SYS_A2_60,SYS_A2_70,SYS_A2_80,SYS_A2_90) " +
                           " select " + Utils.DataUtils.GetMaxId("SYS_A2", "SYS_A2_10") + ",'" + SqlValue(dr["部门名称"].ToString().Trim()) + "','"
                          + pTreeCode.Substring(0, pTreeCode.Length - 4) + TransTo4Len(pTreeCode.Substring(pTreeCode.Length - 4)) + "','" +
                           SqlValue(dr["部门描述"].ToString().Trim()) + "'," + "-1,'" + SqlValue(dr["顺序号"].ToString().Trim()) + "',0,'" +
                           SqlValue(dr["部门编码"].ToString().Trim()) + "','" + SqlValue(dr["部门简称"].ToString().Trim()) + "' ";
                        }
                        // Deeper than the previous row: one '0001' segment is appended, so the row
                        // becomes the first child of the previous row even if its level code is
                        // several levels deeper.
                        if (temp < dr["部门层次编码"].ToString().Trim().Length)
                        {
                            strInsert1 = "insert into SYS_A2(SYS_A2_10,SYS_A2_20,SYS_A2_30,SYS_A2_40,SYS_A2_50,SYS_A2_60,SYS_A2_70,SYS_A2_80,SYS_A2_90) " +
                         "select " + Utils.DataUtils.GetMaxId("SYS_A2", "SYS_A2_10") + ",'" + SqlValue(dr["部门名称"].ToString().Trim()) + "','" +
                        TreeCode + "0001','" + SqlValue(dr["部门描述"].ToString().Trim()) + "'," + "-1,'" + SqlValue(dr["顺序号"].ToString().Trim())
                        + "',0,'" + SqlValue(dr["部门编码"].ToString().Trim()) + "','" + SqlValue(dr["部门简称"].ToString().Trim()) + "' ";
                        }
                    }
                    // Executed immediately so that the max(SYS_A2_10) lookups below and the next
                    // row's tree-code read see this row.
                    DataAccessor.ExecuteNonQuery(strInsert1);
                    // The SYS_R5 and BAS_B2 rows find the new department through max(SYS_A2_10),
                    // so they must run right after its insert and before any other SYS_A2 insert.
                    string strInsert2 = "insert into SYS_R5(SYS_R5_10,SYS_R5_20) " +
                    "select 1,max(SYS_A2_10) from SYS_A2";
                    string strInsert3 = "insert into BAS_B2(BAS_B2_10,BAS_B2_20) " +
                   "select " + lotId + ",max(SYS_A2_10) from SYS_A2";
                    DataAccessor.ExecuteNonQuery(strInsert2);
                    DataAccessor.ExecuteNonQuery(strInsert3);
                    // Updated only after all three statements succeed, so the depth comparison
                    // always refers to a row that was stored.
                    temp = dr["部门层次编码"].ToString().Trim().Length;
                }
                // The success values are set after the loop, so a file whose rows are all skipped
                // still reports success.
                result.inum = 1;
                result.resultMsg = "部门导入成功！";
            }
            catch (Exception ex)
            {
                // Dependent SYS_R5 rows and the SYS_A2 rows recorded for this lot are deleted
                // before the BAS_B2 rows themselves, because the first two statements find their
                // keys through BAS_B2; the bas_b1 lot row is removed last.
                List<string> undo = new List<string>();
                undo.Add("delete from SYS_R5 where SYS_R5_20 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                undo.Add("delete from SYS_A2 where SYS_A2_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                undo.Add("delete from BAS_B2 where BAS_B2_10=" + lotId);
                DataAccessor.ExecuteNonQuery(undo);
                DataAccessor.ExecuteNonQuery("delete from bas_b1 where bas_b1_10=" + lotId);
                // -990 marks a failure caused by an exception, with the exception text as the
                // message.
                result.inum = -990;
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 职位信息导入
        /// </summary>
        public MsResult InsertForPosition(string sExcelPath, string sSheetName, int lotId, string fileType)
        {
            MsResult result = new MsResult();
            try
            {
                DataTable dt = Utils.NPOIHelper.RenderDataTableFromExcel(sExcelPath, fileType, 0, 0);
                List<string> sqls = new List<string>();
                // insertid becomes the key of the first new row and later rows take consecutive
                // keys, so all keys are fixed while the statements are built and nothing is
                // executed until the list is complete.
                int insertid = Callemex.Utils.DataUtils.GetMaxId("SYS_A3", "SYS_A3_10");
                int temp = 0;
                int currentid = 0;
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    // Rows without a position name are skipped and use no key.
                    if (dr["职位名称"].ToString().Trim() == "")
                    { continue; }
                    // temp counts the rows queued so far; only the first one uses insertid
                    // directly.
                    if (temp == 0)
                    {
                        currentid = insertid;
                    }
                    else
                    {
                        currentid = currentid + 1;
                    }
                    // SYS_A3_50 is count(*)+1 evaluated when the statement runs, so rows executed
                    // in list order get consecutive order numbers after the existing rows.
                    // SYS_A3_60 is written as 0, the value InsertForUser matches when it resolves
                    // a position by name.
                    string strInsert1 = "insert into SYS_A3(SYS_A3_10,SYS_A3_20,SYS_A3_30,SYS_A3_40,SYS_A3_50,SYS_A3_60) " +
                          "select " + currentid + ",'" + SqlValue(dr["职位名称"].ToString().Trim()) + "','" + SqlValue(dr["职位编号"].ToString().Trim()) +
                          "','" + SqlValue(dr["职位描述"].ToString().Trim()) + "',count(*)+1,0 from SYS_A3";
                    // Both link rows take max(SYS_A3_10), which equals currentid only because the
                    // insert just before them holds the largest key; the three statements must
                    // stay in this order.
                    string strInsert2 = "insert into SYS_R6(SYS_R6_10,SYS_R6_20) " +
                    "select 1,max(SYS_A3_10) from SYS_A3";
                    string strInsert3 = "insert into BAS_B2(BAS_B2_10,BAS_B2_20) " +
                   "select " + lotId + ",max(SYS_A3_10) from SYS_A3";
                    sqls.Add(strInsert1);
                    sqls.Add(strInsert2);
                    sqls.Add(strInsert3);
                    temp++;
                }
                // All queued statements go through one ExecuteNonQuery call; a positive return is
                // reported as success, anything else as -1.
                int m = DataAccessor.ExecuteNonQuery(sqls);
                if (m > 0)
                {
                    result.inum = 1;
                    result.resultMsg = "职位导入成功！";
                }
                else
                {
                    result.inum = -1;
                    result.resultMsg = "职位导入失败！";
                }
            }
            catch (Exception ex)
            {
                DataAccessor.ExecuteNonQuery("delete from bas_b1 where bas_b1_10=" + lotId);
                result.inum = -990;
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 人员信息导入
        /// </summary>
        /// <param name="sExcelPath">文件路径</param>
        /// <param name="sSheetName">文件sheer表名</param>
        /// <returns></returns>
        public MsResult InsertForUser(string sExcelPath, string sSheetName, int lotId, string fileType)
        {
            MsResult result = new MsResult();
            try
            {
                DataTable dt = Utils.NPOIHelper.RenderDataTableFromExcel(sExcelPath, fileType, 0, 0);
                List<string> sqls = new List<string>();
                int intRecord = 0;
                int RepeatNum = 0;
                // dtRight receives the file rows whose login name is not already used by an active
                // SYS_A1 row; only these rows are inserted.
                DataTable dtRight = Verifyloginnameisrepeated(dt);

                string RepeatNames = string.Empty;
                if (null != dtRight && dtRight.Rows.Count > 0)
                {
                    // RepeatNum counts the rows being inserted, and the message later reports it
                    // as the number imported.
                    RepeatNum = dtRight.Rows.Count;
                    string passwd = "kkkkkk";
                    Callemex.Interface.DictionaryInterface msDictionInterface = new Callemex.Interface.DictionaryInterface();
                    Callemex.Message.MsDict MsDic = msDictionInterface.GetMsDictObject("906005");
                    if (MsDic != null)
                        passwd = MsDic.dicValue;
                    // insertid becomes the key of the first new user and later users take
                    // consecutive keys.
                    int insertid = Callemex.Utils.DataUtils.GetMaxId("SYS_A1", "SYS_A1_10");
                    int temp = 0;
                    int currentid = 0;
                    foreach (System.Data.DataRow dr in dtRight.Rows)
                    {
                        // Rows with an empty login name are skipped without using a key.
                        if (dr["登录名"].ToString().Trim() == "")
                        { continue; }
                        if (temp == 0)
                        {
                            currentid = insertid;
                        }
                        else
                        {
                            currentid = currentid + 1;
                        }
                        // SYS_A1_80 is count(*)+1 at execution time, and SYS_A1_90 is written as
                        // 0, the value Verifyloginnameisrepeated filters on when collecting
                        // existing names.
                        string str_a1_insert = "insert into SYS_A1(SYS_A1_10,SYS_A1_20,SYS_A1_30,SYS_A1_40,SYS_A1_50,SYS_A1_60,SYS_A1_70,SYS_A1_80,SYS_A1_90,SYS_A1_120) " +
                              " select " + currentid + ",'" + SqlValue(dr["登录名"].ToString().Trim()) + "','B002C1B0A649F1DD','" + SqlValue(dr["姓名"].ToString().Trim())
                              + "','" + SqlValue(dr["编码"].ToString().Trim()) + "',0,null,count(*)+1,0,'910002' from SYS_A1";
                        // SYS_R3 links the new user, found through max(SYS_A1_10), to the value 1.
                        // It depends on following its SYS_A1 insert in the list.
                        string str_r3_insert = "insert into SYS_R3(SYS_R3_10,SYS_R3_20) " +
                        "select max(SYS_A1_10),1 from SYS_A1";

                        // The department is resolved by name among SYS_A2 rows with SYS_A2_70 '0',
                        // the value InsertForDepartment writes. With no match, no SYS_R1 row is
                        // queued for this user.
                        object objOrgCode = Callemex.Utils.DataAccessor.ExecuteScalar("select SYS_A2_10 from SYS_A2 where SYS_A2_20='" + SqlValue(dr["部门"].ToString().Trim()) + "' and SYS_A2_70='0' ");
                        string str_r1_insert = null;
                        if (objOrgCode != null)
                        {
                            str_r1_insert = "insert into SYS_R1(SYS_R1_10,SYS_R1_20,SYS_R1_30) " +
                       "select max(SYS_A1_10)," + (objOrgCode == null ? 0.ToString() : Convert.ToInt32(objOrgCode).ToString()) + ",0 from SYS_A1";
                        }
                        // The position is resolved the same way against SYS_A3 rows with SYS_A3_60
                        // '0'; with no match, no SYS_R2 row is queued.
                        object objPositCode = Callemex.Utils.DataAccessor.ExecuteScalar("select SYS_A3_10 from SYS_A3 where SYS_A3_20='" + SqlValue(dr["职位"].ToString().Trim()) + "' and SYS_A3_60='0' ");
                        string str_r2_insert = null;
                        if (objPositCode != null)
                        {
                            str_r2_insert = "insert into SYS_R2(SYS_R2_10,SYS_R2_20,SYS_R2_30) " +
                       "select max(SYS_A1_10)," + (objPositCode == null ? 0.ToString() : Convert.ToInt32(objPositCode).ToString()) + ",0 from SYS_A1";
                        }

                        // Order within the list matters: every statement after the SYS_A1 insert
                        // reads max(SYS_A1_10) to find the new user.
                        sqls.Add(str_a1_insert);
                        sqls.Add(str_r3_insert);
                        if (null != str_r1_insert) { sqls.Add(str_r1_insert); }
                        if (null != str_r2_insert) { sqls.Add(str_r2_insert); }

                        string str_b2_insert = "insert into BAS_B2(BAS_B2_10,BAS_B2_20) " +
                       "select " + lotId + ",max(SYS_A1_10) from SYS_A1";
                        sqls.Add(str_b2_insert);
                        temp++;
                    }

                    // When only part of the file was accepted, the rows left out are found by
                    // excluding the accepted names with a DataTable filter. Example: with rows a,
                    // b and c where b already exists, dtRight holds a and c, the filter returns b,
                    // intRecord becomes 1 and RepeatNames becomes '登录名：b'.
                    if (null != dtRight && dtRight.Rows.Count > 0 && dtRight.Rows.Count != dt.Rows.Count)
                    {
                        StringBuilder strBuilder = new StringBuilder();
                        foreach (DataRow drRepeat in dtRight.Rows)
                        {
                            // Each name is quoted with its inner single quotes doubled, which is
                            // the escape DataTable filter expressions use for string literals.
                            strBuilder.Append("'").Append(drRepeat["登录名"].ToString().Replace("'", "''")).Append("'").Append(",");
                        }
                        RepeatNames = strBuilder.ToString().TrimEnd(',');

                        strBuilder.Clear();
                        System.Data.DataRow[] drArrRepeat = dt.Select(" 登录名 not in (" + RepeatNames + ")");
                        if (null != drArrRepeat && drArrRepeat.Length > 0)
                        {
                            intRecord = drArrRepeat.Length;
                            strBuilder.Append("登录名：");
                            foreach (DataRow drArr in drArrRepeat)
                            {
                                strBuilder.Append(drArr["登录名"].ToString().Replace("'", "''")).Append(",");
                            }
                            // RepeatNames is reused: it first held the filter list and now holds
                            // the readable list of names left out.
                            RepeatNames = strBuilder.ToString().TrimEnd(',');
                        }

                        if (!string.IsNullOrEmpty(RepeatNames))
                        {
                            result.baseMeno1 = RepeatNames;

                        }
                    }
                }
                else
                {
                    // No rows were accepted, so every file row counts as left out and sqls stays
                    // empty.
                    intRecord = dt.Rows.Count;

                    if (null != dt && dt.Rows.Count > 0)
                    {
                        StringBuilder strBuilder = new StringBuilder();
                        strBuilder.Append("登录名：");
                        foreach (DataRow drRepeat in dt.Rows)
                        {
                            strBuilder.Append(drRepeat["登录名"].ToString().Replace("'", "''")).Append(",");
                        }
                        RepeatNames = strBuilder.ToString().TrimEnd(',');
                    }
                }

                // Success needs a positive return; intRecord decides whether the message also
                // lists the login names that were left out.
                int m = DataAccessor.ExecuteNonQuery(sqls);
                if (m > 0 && intRecord == 0)
                {
                    result.inum = 1;
                    result.resultMsg = "人员导入成功！";
                }
                else if (m > 0 && intRecord > 0)
                {
                    result.inum = 1;
                    // Example message for 2 imported and 1 left out: 人员成功导入2条，登录名：b共1条登录名重复…
                    result.resultMsg = "人员成功导入" + RepeatNum + "条，" + RepeatNames + "共" + intRecord + "条登录名重复！请更新这些用户登录后后重新导入！";
                }
                else
                {
                    result.inum = -1;
                    result.resultMsg = "人员导入失败！";
                }
            }
            catch (Exception ex)
            {
                DataAccessor.ExecuteNonQuery("delete from bas_b1 where bas_b1_10=" + lotId);
                result.inum = -990;
                result.resultMsg = ex.Message;
            }
            return result;

        }

        /// <summary>
        /// Returns the rows of dt whose 登录名 matches no sys_a1_20 of a row with sys_a1_90 '0',
        /// comparing with exact string equality and no trimming. When no row matches, dt itself is
        /// returned, not a copy. When every row matches, the empty table created at the start is
        /// returned. Any exception is swallowed and the table held so far is returned.
        /// </summary>
        private DataTable Verifyloginnameisrepeated(DataTable dt)
        {
            DataTable dtRight = new DataTable();
            try
            {
                DataTable dtAll = dt;
                DataTable dtrightall = new DataTable("dtRight");
                DataTable dtRepeatall = new DataTable("dtRepeat");
                // Clone copies only the column schema, so rows from dt can be added through their
                // ItemArray.
                dtrightall = dtAll.Clone();
                dtRepeatall = dtAll.Clone();
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataTable dtReal = Callemex.Utils.DataAccessor.ExecuteDataSet("select sys_a1_20 from sys_a1 where sys_a1_90='0' ").Tables[0];
                    StringBuilder strBuilder = new StringBuilder();
                    string RepeatName = string.Empty;
                    if (dtReal != null && dtReal.Rows.Count > 0)
                    {
                        // Every file row is compared with every existing name; a row matching
                        // several existing rows is added and listed once per match, which leaves
                        // the NOT IN filter below unchanged.
                        foreach (DataRow DrTemp in dt.Rows)
                        {
                            for (int i = 0; i < dtReal.Rows.Count; i++)
                            {
                                if (DrTemp["登录名"].ToString().Equals(dtReal.Rows[i]["sys_a1_20"].ToString()))
                                {
                                    dtRepeatall.Rows.Add(DrTemp.ItemArray);
                                    strBuilder.Append("'").Append(DrTemp["登录名"].ToString().Replace("'", "''")).Append("'").Append(",");
                                }
                            }
                        }
                        if (null != dtRepeatall && dtRepeatall.Rows.Count > 0 && !string.IsNullOrEmpty(strBuilder.ToString()))
                        {
                            RepeatName = strBuilder.ToString().TrimEnd(',');
                            // The quoted, comma-separated names form a DataTable filter; for names
                            // a and b it reads 登录名 not in ('a','b').
                            System.Data.DataRow[] drArrRepeat = dt.Select(" 登录名 not in (" + RepeatName + ")");

                            if (null != drArrRepeat && drArrRepeat.Length > 0)
                            {
                                foreach (DataRow drArr in drArrRepeat)
                                {
                                    dtrightall.Rows.Add(drArr.ItemArray);
                                }
                                dtRight = dtrightall;
                            }
                        }
                        else
                        {
                            dtRight = dt;
                        }
                    }
                }
            }
            catch
            {
            }
            return dtRight;
        }

        /// <summary>
        /// 资产类别信息导入
        /// </summary>
        /// <param name="sExcelPath">文件路径</param>
        /// <param name="sSheetName">文件sheer表名</param>
        /// <returns></returns>
        public MsResult InsertForAssetCategory(string sExcelPath, string sSheetName, int lotId, string fileType)
        {
            MsResult result = new MsResult();
            try
            {
                //1、读取execel文件中的列值
                DataTable dt = Utils.NPOIHelper.RenderDataTableFromExcel(sExcelPath, fileType, 0, 0);
                List<string> sqls = new List<string>();
                // temp and sl play the same roles as in InsertForDepartment, keyed on the trimmed
                // length of 资产分类编号.
                int temp = 0;
                SortedList<int, int> sl = new SortedList<int, int>();

                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    // Rows without a Chinese name are skipped and leave temp unchanged.
                    if (dr["中文名称"].ToString().Trim() == "")
                    { continue; }

                    string strInsert1 = "";
                    string TreeCode = "";

                    // cfbh is the file's own code and is stored as-is next to the derived tree
                    // code.
                    string cfbh = SqlValue(dr["资产分类编号"].ToString().Trim());
                    string zwmc = Utils.Common.ClearSpecialChar(dr["中文名称"].ToString().Trim(), ReplaceType.replaceAll);//将所有可能存在的特殊字符进行过滤
                    string ywmc = Utils.Common.ClearSpecialChar(dr["英文名称"].ToString().Trim(), ReplaceType.replaceAll);
                    // The numeric columns are filtered and then passed through SqlNumber, so an
                    // empty cell becomes SQL null and text that does not parse throws
                    // FormatException, ending the import in the catch block.
                    string xssx = SqlNumber(Utils.Common.ClearSpecialChar(dr["显示顺序"].ToString().Trim(), ReplaceType.replaceAll));
                    string ssnxs = SqlNumber(Utils.Common.ClearSpecialChar(dr["折旧年限(上市)"].ToString().Trim(), ReplaceType.replaceAll));
                    string szssnxs = SqlNumber(Utils.Common.ClearSpecialChar(dr["折旧年限(非上市)"].ToString().Trim(), ReplaceType.replaceAll));
                    string bz = Utils.Common.ClearSpecialChar(dr["备注"].ToString().Trim(), ReplaceType.replaceAll);
                    string jldw = Utils.Common.ClearSpecialChar(dr["计量单位"].ToString().Trim(), ReplaceType.replaceAll);

                    if (temp < dr["资产分类编号"].ToString().Trim().Length && temp != 0)
                    {
                        if (!sl.ContainsKey(dr["资产分类编号"].ToString().Trim().Length))
                        {
                            sl.Add(dr["资产分类编号"].ToString().Trim().Length, sl.Values[sl.Count - 1] + 4);
                        }
                    }
                    if (temp == 0)
                    {
                        if (!sl.ContainsKey(dr["资产分类编号"].ToString().Trim().Length))
                        {
                            sl.Add(dr["资产分类编号"].ToString().Trim().Length, 4);
                        }
                        // Largest existing top-level tree code in DIC_H1; its increment becomes
                        // the first row's code, or '0001' when there is none.
                        object t = Callemex.Utils.DataAccessor.ExecuteScalar("select max(DIC_H1_20) from DIC_h1 where len(DIC_H1_20)=4");
                        TreeCode = t == null ? "" : t.ToString().Trim();
                        if (TreeCode == "")
                        {
                            // DIC_H1 is inserted without a column list, so the value order must
                            // match the table's column order. The key is one more than the current
                            // largest, or 1 for an empty table, computed inside the statement; the
                            // unit code from GetUnitCodeByName is already a SQL literal and is
                            // placed unquoted.
                            strInsert1 = "insert into DIC_H1 select isnull(max(DIC_H1_10)+1,1),'0001','" + cfbh + "','" + zwmc +
                                 "','" + ywmc + "'," + xssx + "," + ssnxs + "," + szssnxs + "," + GetUnitCodeByName(jldw) + ",'"
                           + bz + "',0,null,null,null,null,null,null,null,null,null,null,null,null,null from DIC_H1";
                        }
                        else
                        {
                            strInsert1 = "insert into DIC_H1 select isnull(max(DIC_H1_10)+1,1),'" + TransTo4Len(TreeCode) + "','" + cfbh + "','" + zwmc +
                         "','" + ywmc + "'," + xssx + "," + ssnxs + "," + szssnxs + "," + GetUnitCodeByName(jldw) + ",'"
                       + bz + "',0,null,null,null,null,null,null,null,null,null,null,null,null,null from DIC_H1";
                        }
                         
                    }
                    else
                    {
                        // Reference tree code of the row with the largest key, which is the row
                        // just inserted because keys are allocated as max + 1.
                        TreeCode = Callemex.Utils.DataAccessor.ExecuteScalar("select DIC_h1_20 from DIC_h1 where DIC_h1_10=(select max(DIC_h1_10) from DIC_h1)").ToString().Trim();
                        if (temp == dr["资产分类编号"].ToString().Trim().Length)
                        {
                            //插入的是同一层级
                            strInsert1 = "insert into DIC_h1 select isnull(max(DIC_h1_10)+1,1),'" + TreeCode.Substring(0, TreeCode.Length - 4)
                                + TransTo4Len(TreeCode.Substring(TreeCode.Length - 4)) + "','" + cfbh + "','" + zwmc +
                                 "','" + ywmc + "'," + xssx + "," + ssnxs + "," + szssnxs + "," + GetUnitCodeByName(jldw) + ",'"
                           + bz + "',0,null,null,null,null,null,null,null,null,null,null,null,null,null from DIC_h1";
                        }
                        // Shallower row: the largest existing code of the depth's tree length is
                        // incremented, as in InsertForDepartment, and an unregistered length makes
                        // the sl indexer throw.
                        if (temp > dr["资产分类编号"].ToString().Trim().Length)
                        {
                            string pTreeCode = Callemex.Utils.DataAccessor.ExecuteScalar("select max(DIC_h1_20) from DIC_h1 where len(DIC_h1_20)=" +
                                sl[dr["资产分类编号"].ToString().Trim().Length]).ToString().Trim();

                            strInsert1 = "insert into DIC_h1 select isnull(max(DIC_h1_10)+1,1),'" + pTreeCode.Substring(0, pTreeCode.Length - 4)
                              + TransTo4Len(pTreeCode.Substring(pTreeCode.Length - 4)) + "','" + cfbh + "','" + zwmc +
                               "','" + ywmc + "'," + xssx + "," + ssnxs + "," + szssnxs + "," + GetUnitCodeByName(jldw) + ",'"
                         + bz + "',0,null,null,null,null,null,null,null,null,null,null,null,null,null from DIC_h1";
                        }
                        if (temp < dr["资产分类编号"].ToString().Trim().Length)
                        {
                            // Deeper row: appends a '0001' segment to the previous row's code,
                            // making it that row's first child.
                            strInsert1 = "insert into DIC_h1 select isnull(max(DIC_h1_10)+1,1),'" + TreeCode + "0001','" + cfbh + "','" + zwmc +
                                  "','" + ywmc + "'," + xssx + "," + ssnxs + "," + szssnxs + "," + GetUnitCodeByName(jldw) + ",'"
                            + bz + "',0,null,null,null,null,null,null,null,null,null,null,null,null,null from DIC_h1";
                        }
                    }
                    // Executed per row so that the BAS_B2 statement and the next row's tree-code
                    // read both see it.
                    DataAccessor.ExecuteNonQuery(strInsert1);
                    // BAS_B2 is filled positionally with the lot key and the newest DIC_h1 key, so
                    // it must run right after the insert.
                    string strInsert3 = "insert into BAS_B2 select " + lotId + ",max(DIC_h1_10) from DIC_h1";
                    DataAccessor.ExecuteNonQuery(strInsert3);
                    temp = dr["资产分类编号"].ToString().Trim().Length;
                    // The success values are set inside the loop, so a file with no usable rows
                    // returns the MsResult as constructed.
                    result.inum = 1;
                    result.resultNum = "1";
                    result.resultMsg = "资产分类导入成功！";
                }
            }
            catch (Exception ex)
            {
                DataAccessor.ExecuteNonQuery("delete from bas_b1 where bas_b1_10=" + lotId);
                result.inum = -1;
                result.resultNum = "-1";
                result.resultMsg = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 保存地信息导入
        /// </summary>
        /// <param name="sExcelPath">文件路径</param>
        /// <param name="sSheetName">文件sheer表名</param>
        /// <returns></returns>
        public MsResult InsertForSavePlace(string sExcelPath, string sSheetName, int lotId, string fileType)
        {
            MsResult result = new MsResult();
            try
            {
                DataTable dt = Utils.NPOIHelper.RenderDataTableFromExcel(sExcelPath, fileType, 0, 0);
                List<string> sqls = new List<string>();
                // temp and sl work as in InsertForDepartment, keyed on the trimmed length of
                // 保存地编号.
                int temp = 0;
                SortedList<int, int> sl = new SortedList<int, int>();

                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    if (dr["名称"].ToString().Trim() == "")
                    { continue; }
                    // An empty 顺序号 becomes SQL null; text that does not parse throws
                    // FormatException and ends the import.
                    string sxh = SqlNumber(dr["顺序号"].ToString().Trim());
                    string strInsert1 = "";
                    string TreeCode = "";

                    if (temp < dr["保存地编号"].ToString().Trim().Length && temp != 0)
                    {
                        if (!sl.ContainsKey(dr["保存地编号"].ToString().Trim().Length))
                        {
                            sl.Add(dr["保存地编号"].ToString().Trim().Length, sl.Values[sl.Count - 1] + 4);
                        }
                    }

                    if (temp == 0)
                    {
                        if (!sl.ContainsKey(dr["保存地编号"].ToString().Trim().Length))
                        {
                            sl.Add(dr["保存地编号"].ToString().Trim().Length, 4);
                        }
                        object t = Callemex.Utils.DataAccessor.ExecuteScalar("select max(DIC_A5_20) from DIC_A5 where len(DIC_A5_20)=4");
                        TreeCode = t == null ? "" : t.ToString().Trim();
                        if (TreeCode == "")
                        {
                            // Positional insert into DIC_A5: key, tree code, 保存地编号, 名称, 备注 and 0,
                            // then ten nulls, the order number and nine more nulls, so DIC_A5's
                            // column order must match.
                            strInsert1 = "insert into DIC_A5 select isnull(max(DIC_A5_10)+1,1),'0001','" + SqlValue(dr["保存地编号"].ToString().Trim()) + "','"
                                + SqlValue(dr["名称"].ToString().Trim()) + "','" + SqlValue(dr["备注"].ToString().Trim()) + "',0,null,null,null,null,null,null,null,null,null,null," + sxh + ",null,null,null,null,null,null,null,null,null from DIC_A5";
                        }
                        else
                        {
                            strInsert1 = "insert into DIC_A5 select isnull(max(DIC_A5_10)+1,1),'" + TransTo4Len(TreeCode) + "','" + SqlValue(dr["保存地编号"].ToString().Trim()) + "','"
                            + SqlValue(dr["名称"].ToString().Trim()) + "','" + SqlValue(dr["备注"].ToString().Trim()) + "',0,null,null,null,null,null,null,null,null,null,null," + sxh + ",null,null,null,null,null,null,null,null,null from DIC_A5";
                        }

                    }
                    else
                    {
                        // Reference tree code of the row with the largest key, which is the row
                        // inserted for the previous line.
                        TreeCode = Callemex.Utils.DataAccessor.ExecuteScalar("select DIC_A5_20 from DIC_A5 where DIC_A5_10=(select max(DIC_A5_10) from DIC_A5)").ToString().Trim();
                        if (temp == dr["保存地编号"].ToString().Trim().Length)
                        {
                            //插入的是同一层级
                            strInsert1 = "insert into DIC_A5 select isnull(max(DIC_A5_10)+1,1),'" + TreeCode.Substring(0, TreeCode.Length - 4)
                                + TransTo4Len(TreeCode.Substring(TreeCode.Length - 4)) + "','" + SqlValue(dr["保存地编号"].ToString().Trim()) + "','"
                                + SqlValue(dr["名称"].ToString().Trim()) + "','" + SqlValue(dr["备注"].ToString().Trim()) + "',0,null,null,null,null,null,null,null,null,null,null," + sxh + ",null,null,null,null,null,null,null,null,null from DIC_A5";
                        }
                        if (temp > dr["保存地编号"].ToString().Trim().Length)
                        {
                            string pTreeCode = Callemex.Utils.DataAccessor.ExecuteScalar("select max(DIC_A5_20) from DIC_A5 where len(DIC_A5_20)=" +
                                sl[dr["保存地编号"].ToString().Trim().Length]).ToString().Trim();
                            strInsert1 = "insert into DIC_A5 select isnull(max(DIC_A5_10)+1,1),'" + pTreeCode.Substring(0, pTreeCode.Length - 4)
                              + TransTo4Len(pTreeCode.Substring(pTreeCode.Length - 4)) + "','" + SqlValue(dr["保存地编号"].ToString().Trim()) + "','"
                              + SqlValue(dr["名称"].ToString().Trim()) + "','" + SqlValue(dr["备注"].ToString().Trim()) + "',0,null,null,null,null,null,null,null,null,null,null," + sxh + " ,null,null,null,null,null,null,null,null,null from DIC_A5";
                        }
                        if (temp < dr["保存地编号"].ToString().Trim().Length)
                        {
                            strInsert1 = "insert into DIC_A5 select isnull(max(DIC_A5_10)+1,1),'"
                        + TreeCode + "0001','" + SqlValue(dr["保存地编号"].ToString().Trim()) + "','"
                        + SqlValue(dr["名称"].ToString().Trim()) + "','" + SqlValue(dr["备注"].ToString().Trim()) + "',0,null,null,null,null,null,null,null,null,null,null," + sxh + ",null,null,null,null,null,null,null,null,null from DIC_A5";
                        }
                    }
                   
                    // Executed per row so that the BAS_B2 statement and the next tree-code read
                    // see it.
                    DataAccessor.ExecuteNonQuery(strInsert1);
                    string strInsert3 = "insert into BAS_B2 select " + lotId + ",max(DIC_A5_10) from DIC_A5";
                    DataAccessor.ExecuteNonQuery(strInsert3);
                    temp = dr["保存地编号"].ToString().Trim().Length;
                    // After every row, the full-path column dic_a5_130 is rebuilt for the whole
                    // table, level by level.
                    List<string> sqlu = new List<string>();
                    string sql = "SELECT max(len(DIC_A5_20)) as changlie FROM DIC_A5";
                    object objChangLie = Callemex.Utils.DataAccessor.ExecuteScalar(sql);
                    if (null != objChangLie)
                    {
                        // changLie is the number of 4-character segments in the longest tree code;
                        // for example a 12-character code gives 3 levels.
                        int changLie = Convert.ToInt32(objChangLie) / 4;
                        for (int i = 1; i <= changLie; i++)
                        {
                            if (i == 1)
                            {
                                // Top level: the path is the node's own name in dic_a5_40.
                                string SqlUpdate = "update dic_a5 set dic_a5_130=dic_a5_40 where len(dic_a5_20)=4";
                                sqlu.Add(SqlUpdate);
                            }
                            else
                            {
                                // Level i has codes 4i characters long. SUBSTRING(code, 0, 4i-3)
                                // returns the first 4i-4 characters, the parent code, because SQL
                                // Server treats start 0 as one position before the first
                                // character. For i = 2, SUBSTRING('00010003', 0, 5) gives '0001',
                                // and the child path becomes the parent's path, '-', and its own
                                // name.
                                int substart = i * 4 - 3;
                                int subend = i * 4;
                                string SqlUpdate = "update dic_a5 set dic_a5_130=   (select top 1 A.dic_a5_130+'-'+dic_a5.dic_a5_40 from dic_a5 A   WHERE A.dic_a5_20=SUBSTRING(dic_a5.dic_a5_20,0," + substart + ")) WHERE LEN(dic_a5_20)=" + subend;
                                sqlu.Add(SqlUpdate);
                            }
                        }
                        // Paths are cleared first and then filled from the top level down, so
                        // every parent path exists before its children read it.
                        Callemex.Utils.DataAccessor.ExecuteNonQuery("update dic_a5 set dic_a5_130=''");
                        Callemex.Utils.DataAccessor.ExecuteNonQuery(sqlu);

                        // Success is set only when the length query returned a value, and only
                        // inside the loop.
                        result.inum = 1;
                        result.resultMsg = "保存地导入成功！";
                    }
                }
            }
            catch (Exception ex)
            {
                DataAccessor.ExecuteNonQuery("delete from bas_b1 where bas_b1_10=" + lotId);
                result.inum = -990;
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 4位补全
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public string TransTo4Len(string number)
        {
            // Treats the argument as a 4-digit segment and returns the next one zero-padded to 4
            // digits: '0009' gives '0010' and '0099' gives '0100'. null gives '0001'. Text that is
            // not an integer makes Convert.ToInt32 throw. '9999' gives 10000, which has 5 digits
            // and falls through to return null.
            if (number == null)
            {
                return "0001";
            }
            else
            {
                int n = Convert.ToInt32(number) + 1;
                if (n.ToString().Length == 1)
                {
                    return "000" + n;
                }
                else if (n.ToString().Length == 2)
                {
                    return "00" + n;
                }
                else if (n.ToString().Length == 3)
                {
                    return "0" + n;
                }
                else if (n.ToString().Length == 4)
                {
                    return "" + n;
                }
                return null;
            }
        }

        /// <summary>
        /// 资产分类导入
        /// </summary>
        /// <param name="sExcelPath">文件路径</param>
        /// <param name="sSheetName">文件sheer表名</param>
        /// <returns></returns>
        public MsResult InsertForAssetClass(string sExcelPath, string sSheetName, int lotId, string fileType)
        {
            MsResult result = new MsResult();
            try
            {
                DataTable dt = Utils.NPOIHelper.RenderDataTableFromExcel(sExcelPath, fileType, 0, 0);
                List<string> sqls = new List<string>();
                // temp and sl work as in InsertForDepartment, keyed on the trimmed length of
                // 资产分类层级编号.
                int temp = 0;
                SortedList<int, int> sl = new SortedList<int, int>();

                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    if (dr["中文名称"].ToString().Trim() == "")
                    { continue; }
                    string strInsert1 = "";
                    string TreeCode = "";

                    if (temp < dr["资产分类层级编号"].ToString().Trim().Length && temp != 0)
                    {
                        if (!sl.ContainsKey(dr["资产分类层级编号"].ToString().Trim().Length))
                        {
                            sl.Add(dr["资产分类层级编号"].ToString().Trim().Length, sl.Values[sl.Count - 1] + 4);
                        }
                    }

                    // The key is fetched again for every row, after the previous row's insert has
                    // already run.
                    int insertid = Callemex.Utils.DataUtils.GetMaxId("DIC_A4", "DIC_A4_10");
                    // An empty 显示顺序 becomes SQL null; text that does not parse throws
                    // FormatException and ends the import in the catch block.
                    string xssx = SqlNumber(dr["显示顺序"].ToString().Trim());

                    if (temp == 0)
                    {
                        if (!sl.ContainsKey(dr["资产分类层级编号"].ToString().Trim().Length))
                        {
                            sl.Add(dr["资产分类层级编号"].ToString().Trim().Length, 4);
                        }
                        // Largest existing top-level code in DIC_A4; the first row takes its
                        // increment, or '0001' when there is none.
                        object t = Callemex.Utils.DataAccessor.ExecuteScalar("select max(DIC_A4_20) from DIC_A4 where len(DIC_A4_20)=4");
                        TreeCode = t == null ? "" : t.ToString().Trim();
                        if (TreeCode == "")
                        {
                            // The column list names 23 columns. The select supplies, in order:
                            // key, tree code, level code, Chinese name, English name, order, two
                            // nulls, unit literal, note, 0, and twelve nulls.
                            strInsert1 = " insert into DIC_A4("
                                + "DIC_A4_10, DIC_A4_20, DIC_A4_30, DIC_A4_40, DIC_A4_50, "
                                + "DIC_A4_60, DIC_A4_70, DIC_A4_80, DIC_A4_90, DIC_A4_100, "
                                + "DIC_A4_110, DIC_A4_120, DIC_A4_130, "
                                + " DIC_A4_140, DIC_A4_150, DIC_A4_160, "
                                + "DIC_A4_170, DIC_A4_180, DIC_A4_190, "
                                + "DIC_A4_200, "
                                + " DIC_A4_210, DIC_A4_220, DIC_A4_230"
                                + ")" +
                             "  select " + insertid + ",'0001','" + SqlValue(dr["资产分类层级编号"].ToString().Trim()) + "','" + SqlValue(dr["中文名称"].ToString().Trim()) +
                              "', '" + SqlValue(dr["英文名称"].ToString().Trim()) + "'," + xssx
                            + ",null,null, " + GetUnitCodeByName(dr["计量单位"].ToString().Trim()) + ",'" + SqlValue(dr["备注"].ToString().Trim()) + "',0,null,null,null, "
                           + "null,null,null,null,null,null,null,null,null ";
                        }
                        else
                        {
                            strInsert1 = " insert into DIC_A4("
                                + "DIC_A4_10, DIC_A4_20, DIC_A4_30, DIC_A4_40, DIC_A4_50, "
                                + "DIC_A4_60, DIC_A4_70, DIC_A4_80, DIC_A4_90, DIC_A4_100, "
                                + "DIC_A4_110, DIC_A4_120, DIC_A4_130, "
                                + " DIC_A4_140, DIC_A4_150, DIC_A4_160, "
                                + "DIC_A4_170, DIC_A4_180, DIC_A4_190, "
                                + "DIC_A4_200, "
                                + " DIC_A4_210, DIC_A4_220, DIC_A4_230"
                                + ")" +
                            "  select " + insertid + ",'" + TransTo4Len(TreeCode) + "','" + SqlValue(dr["资产分类层级编号"].ToString().Trim()) + "','" + SqlValue(dr["中文名称"].ToString().Trim()) +
                           "', '" + SqlValue(dr["英文名称"].ToString().Trim()) + "'," + xssx
                           + ",null,null, " + GetUnitCodeByName(dr["计量单位"].ToString().Trim()) + ",'" + SqlValue(dr["备注"].ToString().Trim()) + "',0,null,null,null, "
                          + "null,null,null,null,null,null,null,null,null ";
                        }
                            
                    }
                    else
                    {
                        // Reference tree code of the row with the largest DIC_A4_10, which is the
                        // row inserted for the previous line.
                        TreeCode = Callemex.Utils.DataAccessor.ExecuteScalar("select DIC_A4_20 from DIC_A4 where DIC_A4_10=(select max(DIC_A4_10) from DIC_A4)").ToString().Trim();
                        if (temp == dr["资产分类层级编号"].ToString().Trim().Length)
                        {
                            //插入的是同一层级
                            strInsert1 = "insert into DIC_A4("
                              + "DIC_A4_10, DIC_A4_20, DIC_A4_30, DIC_A4_40, DIC_A4_50, "
                                + "DIC_A4_60, DIC_A4_70, DIC_A4_80, DIC_A4_90, DIC_A4_100, "
                                + "DIC_A4_110, DIC_A4_120, DIC_A4_130, "
                                + " DIC_A4_140, DIC_A4_150, DIC_A4_160, "
                                + "DIC_A4_170, DIC_A4_180, DIC_A4_190, "
                                + "DIC_A4_200, "
                                + " DIC_A4_210, DIC_A4_220, DIC_A4_230"
                                + ")" + " select " + insertid + ",'" + TreeCode.Substring(0, TreeCode.Length - 4)
                                + TransTo4Len(TreeCode.Substring(TreeCode.Length - 4)) + "', '" + SqlValue(dr["资产分类层级编号"].ToString().Trim()) + "','" + SqlValue(dr["中文名称"].ToString().Trim()) + "', '" + SqlValue(dr["英文名称"].ToString().Trim()) + "'," + xssx
                             + ",null,null, " + GetUnitCodeByName(dr["计量单位"].ToString().Trim()) + ",'" + SqlValue(dr["备注"].ToString().Trim()) + "',0,null,null,null, "
                            + "null,null,null,null,null,null,null,null,null ";
                        }
                        // Shallower row: the largest existing code of the depth's tree length is
                        // incremented; a length not registered earlier in this call makes the sl
                        // indexer throw.
                        if (temp > dr["资产分类层级编号"].ToString().Trim().Length)
                        {
                            string pTreeCode = Callemex.Utils.DataAccessor.ExecuteScalar("select max(DIC_A4_20) from DIC_A4 where len(DIC_A4_20)=" +
                                sl[dr["资产分类层级编号"].ToString().Trim().Length]).ToString().Trim();
                            strInsert1 = "insert into DIC_A4("
                              + "DIC_A4_10, DIC_A4_20, DIC_A4_30, DIC_A4_40, DIC_A4_50, "
                                + "DIC_A4_60, DIC_A4_70, DIC_A4_80, DIC_A4_90, DIC_A4_100, "
                                + "DIC_A4_110, DIC_A4_120, DIC_A4_130, "
                                + " DIC_A4_140, DIC_A4_150, DIC_A4_160, "
                                + "DIC_A4_170, DIC_A4_180, DIC_A4_190, "
                                + "DIC_A4_200, "
                                + " DIC_A4_210, DIC_A4_220, DIC_A4_230"
                                + ")" + " select "
                           + insertid + ",'" + pTreeCode.Substring(0, pTreeCode.Length - 4)
                         + TransTo4Len(pTreeCode.Substring(pTreeCode.Length - 4)) + "', '" + SqlValue(dr["资产分类层级编号"].ToString().Trim()) + "','" + SqlValue(dr["中文名称"].ToString().Trim()) + "', '" + SqlValue(dr["英文名称"].ToString().Trim()) + "'," + xssx
                           + ",null,null, " + GetUnitCodeByName(dr["计量单位"].ToString().Trim()) + ",'" + SqlValue(dr["备注"].ToString().Trim()) + "',0,null,null,null, "
                          + "null,null,null,null,null,null,null,null,null ";
                        }
                        if (temp < dr["资产分类层级编号"].ToString().Trim().Length)
                        {
                            strInsert1 = "insert into DIC_A4("
                              + "DIC_A4_10, DIC_A4_20, DIC_A4_30, DIC_A4_40, DIC_A4_50, "
                                + "DIC_A4_60, DIC_A4_70, DIC_A4_80, DIC_A4_90, DIC_A4_100, "
                                + "DIC_A4_110, DIC_A4_120, DIC_A4_130, "
                                + " DIC_A4_140, DIC_A4_150, DIC_A4_160, "
                                + "DIC_A4_170, DIC_A4_180, DIC_A4_190, "
                                + "DIC_A4_200, "
                                + " DIC_A4_210, DIC_A4_220, DIC_A4_230"
                                + ")"
                        + " select " + insertid + ",'" + TreeCode + "0001','" + SqlValue(dr["资产分类层级编号"].ToString().Trim()) + "', '" + SqlValue(dr["中文名称"].ToString().Trim()) + "','" + SqlValue(dr["英文名称"].ToString().Trim()) + "', " + xssx
                      + ",null,null, " + GetUnitCodeByName(dr["计量单位"].ToString().Trim()) + ",'" + SqlValue(dr["备注"].ToString().Trim()) + "',0,null,null, null,"
                     + "null,null,null,null,null,null,null,null,null ";
                        }
                    }
                    // Executed per row so that the BAS_B2 statement and the next tree-code read
                    // see it.
                    DataAccessor.ExecuteNonQuery(strInsert1);
                    string strInsert3 = "insert into BAS_B2(BAS_B2_10,BAS_B2_20) " +
                    "select " + lotId + ",max(DIC_A4_10) from DIC_A4";
                    DataAccessor.ExecuteNonQuery(strInsert3);
                    // Records the depth of the row just stored for the next comparison.
                    temp = dr["资产分类层级编号"].ToString().Trim().Length;
                }
                result.inum = 1;
                result.resultMsg = "资产分类导入成功！";
            }
            catch (Exception ex)
            {
                DataAccessor.ExecuteNonQuery("delete from bas_b1 where bas_b1_10=" + lotId);
                result.inum = -990;
                result.resultMsg = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 区域信息导入
        /// </summary>
        /// <param name="sExcelPath">文件路径</param>
        /// <param name="sSheetName">文件sheer表名</param>
        /// <returns></returns>
        public MsResult InsertForArea(string sExcelPath, string sSheetName, int lotId, string fileType)
        {
            MsResult result = new MsResult();
            // The category lookup rows and the file are read before the try block, so a failure in
            // either reaches the caller without the lot row being deleted.
            DataTable dtAreaCode = Callemex.Utils.DataAccessor.ExecuteDataSet("select bas_a1_30,bas_a1_40,bas_a1_60 from bas_a1 where bas_a1_60<>1").Tables[0];
            DataTable dt = Utils.NPOIHelper.RenderDataTableFromExcel(sExcelPath, fileType, 0, 0);
            List<string> sqls = new List<string>();
            int temp = 0;
            SortedList<int, int> sl = new SortedList<int, int>();
            try
            {
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    if (dr["区域名称"].ToString().Trim() == "")
                    { continue; }
                    string strInsert1 = "";
                    string TreeCode = "";

                    // The text cells are filtered by ClearSpecialChar before being placed between
                    // quotes in the statements below.
                    string qymc = Utils.Common.ClearSpecialChar(dr["区域名称"].ToString().Trim(), ReplaceType.replaceAll);
                    string ywmc = Utils.Common.ClearSpecialChar(dr["英文名称"].ToString().Trim(), ReplaceType.replaceAll);
                    string qybh = Utils.Common.ClearSpecialChar(dr["区域编号"].ToString().Trim(), ReplaceType.replaceAll);
                    string cjbh = Utils.Common.ClearSpecialChar(dr["区域层级编号"].ToString().Trim(), ReplaceType.replaceAll);
                    string xssx = Utils.Common.ClearSpecialChar(dr["显示顺序"].ToString().Trim(), ReplaceType.replaceAll);
                    string bz1 = Utils.Common.ClearSpecialChar(dr["备用1"].ToString().Trim(), ReplaceType.replaceAll);
                    string bz2 = Utils.Common.ClearSpecialChar(dr["备用2"].ToString().Trim(), ReplaceType.replaceAll);
                    string bz3 = Utils.Common.ClearSpecialChar(dr["备用3"].ToString().Trim(), ReplaceType.replaceAll);
                    string bz4 = Utils.Common.ClearSpecialChar(dr["备用4"].ToString().Trim(), ReplaceType.replaceAll);

                    //分类码1,取得租用店铺预估科目编码
                    string szyktdm1 = string.Empty;
                    // 分类码1 is translated through the preloaded BAS_A1 rows: the first row whose
                    // bas_a1_40 equals the cell supplies its bas_a1_30. No match or an empty cell
                    // stores an empty string.
                    if (!string.IsNullOrEmpty(dr["分类码1"].ToString().Trim()))
                    {
                        DataRow[] drArr = dtAreaCode.Select(" bas_a1_40='" + SqlValue(dr["分类码1"].ToString().Trim()) + "'");
                        szyktdm1 = drArr.Length > 0 ? drArr[0]["bas_a1_30"].ToString() : "";
                        drArr = null;
                    }
                    else
                    {
                        szyktdm1 = string.Empty;
                    }

                    //分类码2,取得装修投销待摊科目编码
                    string szytsxdt2 = string.Empty;
                    // 分类码2 is translated the same way into szytsxdt2.
                    if (!string.IsNullOrEmpty(dr["分类码2"].ToString().Trim()))
                    {
                        DataRow[] drArr = dtAreaCode.Select(" bas_a1_40='" + SqlValue(dr["分类码2"].ToString().Trim()) + "'");
                        szytsxdt2 = drArr.Length > 0 ? drArr[0]["bas_a1_30"].ToString() : "";
                        drArr = null;
                    }
                    else
                    {
                        szytsxdt2 = string.Empty;
                    }

                    // temp and sl work as in InsertForDepartment, keyed on the length of the
                    // filtered level code cjbh.
                    if (temp < cjbh.Length && temp != 0)
                    {
                        if (!sl.ContainsKey(cjbh.Length))
                        {
                            sl.Add(cjbh.Trim().Length, sl.Values[sl.Count - 1] + 4);
                        }
                    }
                    if (temp == 0)
                    {
                        if (!sl.ContainsKey(cjbh.Trim().Length))
                        {
                            sl.Add(cjbh.Trim().Length, 4);
                        }
                        object t = Callemex.Utils.DataAccessor.ExecuteScalar("select max(DIC_I1_20) from DIC_I1 where len(DIC_I1_20)=4");
                        TreeCode = t == null ? "" : t.ToString().Trim();
                        if (TreeCode == "")
                        {
                            // Column list and values line up one to one: key, tree code, 区域编号,
                            // 区域名称, 英文名称, order, the four 备用 values, 0, and the two translated
                            // codes.
                            strInsert1 = " insert into DIC_I1("
                                + "DIC_I1_10, DIC_I1_20, DIC_I1_30, "
                                + "DIC_I1_40, DIC_I1_50, DIC_I1_60, "
                                + "DIC_I1_70, "
                                + "DIC_I1_80, "
                                + "DIC_I1_90, DIC_I1_100, DIC_I1_110, "
                                + "DIC_I1_120, DIC_I1_130"
                                + ")" +
                                " select isnull(max(DIC_I1_10)+1,1),'0001','" + qybh + "','" + qymc +
                                "','" + ywmc + "','" + xssx + "','" + bz1 + "','" + bz2 + "','" + bz3 + "','" + bz4 + "', 0,'" + szyktdm1 + "','" + szytsxdt2
                                + "' from DIC_I1";
                        }
                        else
                        {
                            strInsert1 = " insert into DIC_I1("
                                + "DIC_I1_10, DIC_I1_20, DIC_I1_30, "
                                + "DIC_I1_40, DIC_I1_50, DIC_I1_60, "
                                + "DIC_I1_70, "
                                + "DIC_I1_80, "
                                + "DIC_I1_90, DIC_I1_100, DIC_I1_110, "
                                + "DIC_I1_120, DIC_I1_130"
                                + ")" +
                             " select isnull(max(DIC_I1_10)+1,1),'" + TransTo4Len(TreeCode) + "','" + qybh + "','" + qymc +
                             "','" + ywmc + "'," + SqlNumber(xssx) + ",'" + bz1 + "','" + bz2 + "','" + bz3 + "','" + bz4 + "', 0,'" + szyktdm1 + "','" + szytsxdt2
                                + "' from DIC_I1";
                        }
                            
                    }
                    else
                    {
                        // Reference tree code of the row with the largest DIC_I1_10, which is the
                        // row inserted for the previous line.
                        TreeCode = Callemex.Utils.DataAccessor.ExecuteScalar("select DIC_I1_20 from DIC_I1 where DIC_I1_10=(select max(DIC_I1_10) from DIC_I1)").ToString().Trim();
                        if (temp == cjbh.Trim().Length)
                        {
                            //插入的是同一层级
                            strInsert1 = "insert into DIC_I1("
                       + "DIC_I1_10, DIC_I1_20, DIC_I1_30, "
                       + "DIC_I1_40, DIC_I1_50, DIC_I1_60, "
                       + "DIC_I1_70, "
                       + "DIC_I1_80, "
                       + "DIC_I1_90, DIC_I1_100, DIC_I1_110, "
                       + "DIC_I1_120, DIC_I1_130"
                       + ")" + " select isnull(max(DIC_I1_10)+1,1),'" + TreeCode.Substring(0, TreeCode.Length - 4)
                           + TransTo4Len(TreeCode.Substring(TreeCode.Length - 4)) + "', '" + qybh + "','" + qymc +
                                  "','" + ywmc + "'," + SqlNumber(xssx) + ",'" + bz1 + "','" + bz2 + "','" + bz3 + "','" + bz4 + "', 0,'" + szyktdm1 + "','" + szytsxdt2 + "' from DIC_I1";
                        }
                        if (temp > cjbh.Trim().Length)
                        {
                            // Shallower row: the largest existing code of the depth's tree length
                            // is incremented; a length not registered earlier in this call makes
                            // the sl indexer throw.
                            string pTreeCode = Callemex.Utils.DataAccessor.ExecuteScalar("select max(DIC_I1_20) from DIC_I1 where len(DIC_I1_20)=" +
                                sl[dr["区域层级编号"].ToString().Trim().Length]).ToString().Trim();
                            strInsert1 = " insert into DIC_I1("
                                     + "DIC_I1_10, DIC_I1_20, DIC_I1_30, "
                                     + "DIC_I1_40, DIC_I1_50, DIC_I1_60, "
                                     + "DIC_I1_70, "
                                     + "DIC_I1_80, "
                                     + "DIC_I1_90, DIC_I1_100, DIC_I1_110, "
                                     + "DIC_I1_120, DIC_I1_130"
                                     + ")" + " select isnull(max(DIC_I1_10)+1,1),'"
                                + pTreeCode.Substring(0, pTreeCode.Length - 4)
                              + TransTo4Len(pTreeCode.Substring(pTreeCode.Length - 4)) + "', '" + qybh + "','" + qymc +
                                  "','" + ywmc + "'," + SqlNumber(xssx) + ",'" + bz1 + "','" + bz2 + "','" + bz3 + "','" + bz4
                                  + "', 0,'" + szyktdm1 + "','" + szytsxdt2 + "' from DIC_I1";
                        }
                        if (temp < cjbh.Trim().Length)
                        {
                            strInsert1 = "insert into DIC_I1("
                                     + "DIC_I1_10, DIC_I1_20, DIC_I1_30, "
                                     + "DIC_I1_40, DIC_I1_50, DIC_I1_60, "
                                     + "DIC_I1_70, "
                                     + "DIC_I1_80, "
                                     + "DIC_I1_90, DIC_I1_100, DIC_I1_110, "
                                     + "DIC_I1_120, DIC_I1_130"
                                     + ")" + " select isnull(max(DIC_I1_10)+1,1),'" + TreeCode + "0001','" + qybh + "','" + qymc +
                                  "','" + ywmc + "'," + SqlNumber(xssx) + ",'" + bz1 + "','" + bz2 + "','" + bz3 + "','" + bz4 + "', 0,'" + szyktdm1 + "','" + szytsxdt2
                              + "' from DIC_I1";
                        }
                    }
                    // Executed per row so that the BAS_B2 statement and the next tree-code read
                    // see it.
                    DataAccessor.ExecuteNonQuery(strInsert1);
                    string strInsert3 = "insert into BAS_B2 select " + lotId + ",max(DIC_I1_10) from DIC_I1";
                    DataAccessor.ExecuteNonQuery(strInsert3);
                    // temp takes the filtered level-code length, the same measure used for the
                    // comparisons above.
                    temp = cjbh.Trim().Length;
                }
                result.inum = 1;
                result.resultNum = "1";
                result.resultMsg = "资产分类导入成功！";
            }
            catch (Exception ex)
            {
                DataAccessor.ExecuteNonQuery("delete from bas_b1 where bas_b1_10=" + lotId);
                result.inum = -1;
                result.resultNum = "-1";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 供应商信息导入
        /// </summary>
        /// <param name="sExcelPath">文件路径</param>
        /// <param name="sSheetName">文件sheer表名</param>
        /// <returns></returns>
        public MsResult InsertForSupply(string sExcelPath, string sSheetName, int lotId, string fileType)
        {
            MsResult result = new MsResult();
            try
            {
                DataTable dt = Utils.NPOIHelper.RenderDataTableFromExcel(sExcelPath, fileType, 0, 0);
                List<string> sqls = new List<string>();
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    //不允许供应商名称为空
                    if (dr["供应商名称"].ToString().Trim() == "")
                    { continue; }
                    // Positional insert into PVD_A1. The supplier category becomes the BAS_A1_30
                    // of the BAS_A1 row in group '013' whose BAS_A1_40 equals 供应商类别编号, and the
                    // scalar subquery yields null when nothing matches. The key is max + 1, or 1
                    // for an empty table, evaluated when the statement runs.
                    string strInsert1 = "insert into PVD_A1 " +
                          "select isnull(max(PVD_A1_10)+1,1),'" + SqlValue(dr["供应商名称"].ToString().Trim()) + "',(select BAS_A1_30 from BAS_A1 where BAS_A1_20='013' and BAS_A1_40='"
                          + SqlValue(dr["供应商类别编号"].ToString().Trim()) + "'),'" + SqlValue(dr["法定代表人"].ToString().Trim()) + "','" + SqlValue(dr["地址"].ToString().Trim()) + "','" + SqlValue(dr["邮编"].ToString().Trim()) +
                          "','" + SqlValue(dr["项目联系人"].ToString().Trim()) + "','" + SqlValue(dr["电话"].ToString().Trim()) + "','" + SqlValue(dr["传真"].ToString().Trim()) + "','" +
                          SqlValue(dr["备注"].ToString().Trim()) + "','0','" + SqlValue(dr["开户银行"].ToString().Trim()) + "','" + SqlValue(dr["开户银行账号"].ToString().Trim()) +
                          "',null,null,null,null,null,null,null,null,null,null from PVD_A1";
                    // Must follow its insert in the list, because max(PVD_A1_10) is read at
                    // execution time to find the new supplier.
                    string strInsert2 = "insert into BAS_B2 select " +
                    lotId + ",max(PVD_A1_10) from PVD_A1";
                    sqls.Add(strInsert1);
                    sqls.Add(strInsert2);
                }
                // All pairs run in one call; a positive return is reported as success.
                int m = DataAccessor.ExecuteNonQuery(sqls);
                if (m > 0)
                {
                    result.inum = 1;
                    result.resultMsg = "供应商导入成功！";
                }
                else
                {
                    result.inum = -1;
                    result.resultMsg = "供应商导入失败！";
                }
            }
            catch (Exception ex)
            {
                DataAccessor.ExecuteNonQuery("delete from bas_b1 where bas_b1_10=" + lotId);
                result.inum = -990;
                result.resultMsg = ex.Message;
            }
            return result;
        }


        /// <summary>
        /// 财务所属部门数据部门导入
        /// </summary>
        public MsResult InsertForFinanceDeptment(string sExcelPath, string sSheetName, int lotId, string fileType)
        {
            MsResult result = new MsResult();
            try
            {
                //1、读取execel文件中的列值
                DataTable dt = Utils.NPOIHelper.RenderDataTableFromExcel(sExcelPath, fileType, 0, 0);
                // Lookup rows for 分类码1 and 分类码2, loaded once for the whole file.
                DataTable dtAreaCode = Callemex.Utils.DataAccessor.ExecuteDataSet("select bas_a1_30,bas_a1_40,bas_a1_60 from bas_a1 where bas_a1_60<>1").Tables[0];
                List<string> sqls = new List<string>();
                int temp = 0;
                // temp and sl work as in InsertForDepartment, keyed on the trimmed length of
                // 部门层次编码.
                SortedList<int, int> sl = new SortedList<int, int>();

                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    string bmmc = Utils.Common.ClearSpecialChar(dr["部门名称"].ToString(), ReplaceType.replaceAll);
                    string bmms = Utils.Common.ClearSpecialChar(dr["部门描述"].ToString().Trim(), ReplaceType.replaceAll);
                    string bmjc = Utils.Common.ClearSpecialChar(dr["部门简称"].ToString().Trim(), ReplaceType.replaceAll);
                    string shx = SqlValue(dr["顺序号"].ToString().Trim());
                    string bmbm = SqlValue(dr["部门编码"].ToString().Trim());
                    string bz1 = Utils.Common.ClearSpecialChar(dr["备用1"].ToString(), ReplaceType.replaceAll);
                    string bz2 = Utils.Common.ClearSpecialChar(dr["备用2"].ToString(), ReplaceType.replaceAll);
                    string bz3 = Utils.Common.ClearSpecialChar(dr["备用3"].ToString(), ReplaceType.replaceAll);
                    string bz4 = Utils.Common.ClearSpecialChar(dr["备用4"].ToString(), ReplaceType.replaceAll);

                    //分类码1,取得内部交易科目编码
                    string attribute = string.Empty;
                    // 分类码1 becomes the bas_a1_30 of the first lookup row whose bas_a1_40 equals
                    // the cell, or an empty string when there is no match or the cell is empty.
                    if (!string.IsNullOrEmpty(dr["分类码1"].ToString().Trim()))
                    {
                        DataRow[] drArr = dtAreaCode.Select(" bas_a1_40='" + SqlValue(dr["分类码1"].ToString().Trim()) + "'");
                        attribute = drArr.Length > 0 ? drArr[0]["bas_a1_30"].ToString() : "";
                        drArr = null;
                    }
                    else
                    {
                        attribute = string.Empty;
                    }

                    //分类码2,取得内部交易对方科目编码
                    string attribute1 = string.Empty;
                    if (!string.IsNullOrEmpty(dr["分类码2"].ToString().Trim()))
                    {
                        DataRow[] drArr = dtAreaCode.Select(" bas_a1_40='" + SqlValue(dr["分类码2"].ToString().Trim()) + "'");
                        attribute1 = drArr.Length > 0 ? drArr[0]["bas_a1_30"].ToString() : "";
                        drArr = null;
                    }
                    else
                    {
                        attribute1 = string.Empty;
                    }

                    // This check comes after the lookups, so skipped rows still perform them but
                    // leave temp unchanged.
                    if (dr["部门名称"].ToString().Trim()=="" || dr["部门层次编码"].ToString().Trim() == "")
                    { continue; }
                    string strInsert1 = "";
                    string TreeCode = "";

                    if (temp < dr["部门层次编码"].ToString().Trim().Length && temp != 0)
                    {
                        if (!sl.ContainsKey(dr["部门层次编码"].ToString().Trim().Length))
                        {
                            sl.Add(dr["部门层次编码"].ToString().Trim().Length, sl.Values[sl.Count - 1] + 4);
                        }

                    }

                    if (temp == 0)
                    {
                        if (!sl.ContainsKey(dr["部门层次编码"].ToString().Trim().Length))
                        {
                            sl.Add(dr["部门层次编码"].ToString().Trim().Length, 4);
                        }

                        object t = Callemex.Utils.DataAccessor.ExecuteScalar("select max(DIC_H2_30) from DIC_H2 where len(DIC_H2_30)=4");
                        TreeCode = t == null ? "" : t.ToString().Trim();
                        if (TreeCode == "")
                        { 
                            // DIC_H2_100 is absent from the column list; it receives the full path
                            // after all rows are inserted. shx is written as a quoted string into
                            // DIC_H2_60.
                            strInsert1 = " insert into DIC_H2(DIC_H2_10,DIC_H2_20,DIC_H2_30,DIC_H2_40,DIC_H2_50, DIC_H2_60,"
                                + "DIC_H2_70,DIC_H2_80,DIC_H2_90,DIC_H2_110,DIC_H2_120,DIC_H2_130, DIC_H2_140,DIC_H2_150,"
                                + "DIC_H2_160) select isnull(max(DIC_H2_10)+1,1),'" + bmmc + "','0001','" + bmms + "',null,'"
                          + shx + "',0,'" + bmbm + "', '" + bmjc + "','" + bz1 + "','" + bz2 + "','" + bz3 + "','" +
                          bz4 + "', '" + attribute + "','" + attribute1 + "' from DIC_H2";
                        }
                        else
                        {
                            strInsert1 = " insert into DIC_H2(DIC_H2_10,DIC_H2_20,DIC_H2_30,DIC_H2_40,DIC_H2_50, DIC_H2_60,"
                              + "DIC_H2_70,DIC_H2_80,DIC_H2_90,DIC_H2_110,DIC_H2_120,DIC_H2_130, DIC_H2_140,DIC_H2_150,"
                              + "DIC_H2_160) select isnull(max(DIC_H2_10)+1,1),'" + bmmc + "','" + TransTo4Len(TreeCode) + "','" + bmms + "',null,'"
                         + shx + "',0,'" + bmbm + "','" + bmjc + "','" + bz1 + "','" + bz2 + "', '" + bz3 + "','" +
                         bz4 + "','" + attribute + "','" + attribute1 + "' from DIC_H2";
                        }
                    }
                    else
                    {
                        // Reference tree code of the row with the largest DIC_H2_10, which is the
                        // row inserted for the previous line.
                        TreeCode = Callemex.Utils.DataAccessor.ExecuteScalar("select DIC_H2_30 from DIC_H2 where DIC_H2_10=(select max(DIC_H2_10) from DIC_H2)").ToString().Trim();
                        if (temp == dr["部门层次编码"].ToString().Trim().Length)
                        {
                            //插入的是同一层级
                            strInsert1 = "insert into DIC_H2(DIC_H2_10,DIC_H2_20,DIC_H2_30,DIC_H2_40,DIC_H2_50,DIC_H2_60,DIC_H2_70,"
                                + "DIC_H2_80,DIC_H2_90,DIC_H2_110,DIC_H2_120,DIC_H2_130,DIC_H2_140,DIC_H2_150,DIC_H2_160) select "
                                + "isnull(max(DIC_H2_10)+1,1),'" + bmmc + "','" + TreeCode.Substring(0, TreeCode.Length - 4) + TransTo4Len(TreeCode.Substring(TreeCode.Length - 4)) + "','"
                                   + bmms + "',null,'" + shx + "',0,'" + bmbm + "','" + bmjc + "','" + bz1 + "','" + bz2 + "','" + bz3 + "','" +
                                   bz4 + "','" + attribute + "','" + attribute1 + "' from DIC_H2";
                        }
                        if (temp > dr["部门层次编码"].ToString().Trim().Length)
                        {
                            // Shallower row: the largest existing code of the depth's tree length
                            // is incremented; a length not registered earlier in this call makes
                            // the sl indexer throw.
                            string pTreeCode = Callemex.Utils.DataAccessor.ExecuteScalar("select max(DIC_H2_30) from DIC_H2 where len(DIC_H2_30)=" +
                                sl[dr["部门层次编码"].ToString().Trim().Length]).ToString().Trim();
                            strInsert1 = "insert into DIC_H2(DIC_H2_10,DIC_H2_20,DIC_H2_30,DIC_H2_40,DIC_H2_50,DIC_H2_60,DIC_H2_70,"
                                + "DIC_H2_80,DIC_H2_90,DIC_H2_110,DIC_H2_120,DIC_H2_130,DIC_H2_140,DIC_H2_150,DIC_H2_160) select "
                                + "isnull(max(DIC_H2_10)+1,1),'" + bmmc + "','" + pTreeCode.Substring(0, pTreeCode.Length - 4)
                                 + TransTo4Len(pTreeCode.Substring(pTreeCode.Length - 4)) + "','"
                                  + bmms + "',null,'" + shx + "',0,'" + bmbm + "','" + bmjc + "','" + bz1 + "','" + bz2 + "','" + bz3 + "','" +
                                   bz4 + "','" + attribute + "','" + attribute1 + "' from DIC_H2";
                        }
                        if (temp < dr["部门层次编码"].ToString().Trim().Length)
                        {
                            strInsert1 = "insert into DIC_H2(DIC_H2_10,DIC_H2_20,DIC_H2_30,DIC_H2_40,DIC_H2_50,DIC_H2_60,DIC_H2_70,"
                                + "DIC_H2_80,DIC_H2_90,DIC_H2_110,DIC_H2_120,DIC_H2_130,DIC_H2_140,DIC_H2_150,DIC_H2_160) select "
                                + "isnull(max(DIC_H2_10)+1,1),'" + bmmc + "','"
                                + TreeCode + "0001','" + bmms + "',null,'" + shx + "',0,'" + bmbm + "','" + bmjc + "','"
                                + bz1 + "','" + bz2 + "','" + bz3 + "','" +
                                   bz4 + "','" + attribute + "','" + attribute1 + "' from DIC_H2";
                        }
                    }
                    // Executed per row so that the BAS_B2 statement and the next tree-code read
                    // see it.
                    DataAccessor.ExecuteNonQuery(strInsert1);
                    string strInsert3 = "insert into BAS_B2 select " + lotId + ",max(DIC_H2_10) from DIC_H2";
                    DataAccessor.ExecuteNonQuery(strInsert3);
                    temp = dr["部门层次编码"].ToString().Trim().Length;
                }
                //更新部门全路径名称
                List<string> sqlu = new List<string>();
                // Same level-by-level rebuild as in InsertForSavePlace, but it runs once after the
                // loop and writes DIC_H2_100 from the names in DIC_H2_20 and the tree codes in
                // DIC_H2_30.
                string sql = "SELECT max(len(DIC_H2_30)) as changlie FROM DIC_H2";
                object objChangLie = Callemex.Utils.DataAccessor.ExecuteScalar(sql);
                if (null != objChangLie)
                {
                    int changLie = Convert.ToInt32(objChangLie) / 4;
                    for (int i = 1; i <= changLie; i++)
                    {
                        if (i == 1)
                        {
                            string SqlUpdate = "update DIC_H2 set DIC_H2_100=DIC_H2_20 where len(DIC_H2_30)=4";
                            sqlu.Add(SqlUpdate);
                        }
                        else
                        {
                            int substart = i * 4 - 3;
                            int subend = i * 4;
                            // For level i, SUBSTRING(DIC_H2_30, 0, 4i-3) yields the first 4i-4
                            // characters, the parent's tree code; for i = 3 it takes 8 characters
                            // of a 12-character code.
                            string SqlUpdate = "update DIC_H2 set DIC_H2_100=   (select top 1 A.DIC_H2_100+'-'+DIC_H2.DIC_H2_20 from DIC_H2 A   WHERE A.DIC_H2_30=SUBSTRING(DIC_H2.DIC_H2_30,0," + substart + ")) WHERE LEN(DIC_H2_30)=" + subend;
                            sqlu.Add(SqlUpdate);
                        }
                    }
                    // Paths are cleared before the levels are filled from the top down, so every
                    // parent path exists before its children read it.
                    Callemex.Utils.DataAccessor.ExecuteNonQuery("update DIC_H2 set DIC_H2_100=''");
                    Callemex.Utils.DataAccessor.ExecuteNonQuery(sqlu);

                    // Success fields are set only when the length query returned a value.
                    result.resultNum = "1";
                    result.inum = 1;
                    result.resultMsg = "财务所属部门导入成功！";
                }
            }
            catch (Exception ex)
            {
                DataAccessor.ExecuteNonQuery("delete from bas_b1 where bas_b1_10=" + lotId);
                result.resultNum = "-1";
                result.inum = -1;
                result.resultMsg = ex.Message;
            }
            return result;
        }

      

        /// <summary>
        /// 计量单位
        /// </summary>
        /// <param name="unitName"></param>
        /// <returns></returns>
        public string GetUnitCodeByName(string unitName)
        {
            // Looks up the unit name in BAS_A1 group '015' by BAS_A1_40 and returns a ready SQL
            // literal: the BAS_A1_30 code in single quotes, or the unquoted word null when nothing
            // matches. Callers therefore splice the result without adding quotes. A null unitName
            // makes Trim throw.
            object sq = Callemex.Utils.DataAccessor.ExecuteScalar("select BAS_A1_30 from BAS_A1 where BAS_A1_20='015' and BAS_A1_40='" + SqlValue(unitName.Trim()) + "'");
            if (sq == null || sq == DBNull.Value)
            {
                return "null";
            }
            else
            {
                return "'" + sq.ToString().Trim() + "'";
            }

        }

        /// <summary>
        /// SQL字符串值中的单引号转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string SqlValue(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal; for
            // example it's becomes it''s. null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// SQL数值的格式化
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string SqlNumber(string value)
        {
            // Returns a SQL numeric literal. Null or empty input gives the word null. Otherwise
            // the text is parsed with the invariant culture, allowing sign, decimal point,
            // exponent and thousands separators, and written back invariantly, so '1,200.50'
            // becomes 1200.50 and '1e3' becomes 1000. Text that does not parse throws
            // FormatException, which each importer catches as a failed import.
            if (string.IsNullOrEmpty(value))
            {
                return "null";
            }
            decimal number;
            if (!decimal.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out number))
            {
                throw new FormatException("数值格式不正确：" + value);
            }
            return number.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 清空某数据表（例如部门表，如果在重复导入操作之前需要此表清空）
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public bool DeleteTable(string tableName)
        {
            // Deletes every row of the named table. Returns true only when the reported count is
            // positive, so an already empty table gives false.
            int result = DataAccessor.ExecuteNonQuery("delete from " + tableName);
            return result > 0;
        }

        /// <summary>
        /// 删除批次；一方面删除导入表，一方面删除批次记录
        /// </summary>
        /// <param name="lotId"></param>
        /// <returns></returns>
        public MsResult DeleteLot(string lotId)
        {
            // The lot type stored in BAS_B1_50 (the strImportType passed to AddImportLot) decides
            // which data tables are cleaned.
            string lotType = Callemex.Utils.DataAccessor.ExecuteScalar("select BAS_B1_50 from BAS_B1 where BAS_B1_10=" + lotId).ToString().Trim();
            List<string> sqls = new List<string>();
            switch (lotType)
            {
                // Removes the SYS_A2 rows listed for the lot, together with their SYS_R5 links and
                // the SYS_R1 rows whose SYS_R1_20 points at them.
                case "025001":
                    sqls.Add("delete from sys_R5 where sys_r5_20 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    sqls.Add("delete from sys_A2 where sys_A2_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    sqls.Add("delete from SYS_R1 where SYS_R1_20 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    break;
                case "025002":
                    // Removes the SYS_A3 rows listed for the lot, together with their SYS_R6 links
                    // and the SYS_R2 rows whose SYS_R2_20 points at them.
                    sqls.Add("delete from SYS_R6 where SYS_R6_20 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    sqls.Add("delete from SYS_A3 where SYS_A3_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    sqls.Add("delete from SYS_R2 where SYS_R2_20 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    break;
                case "025003":
                    // Link rows in SYS_R1, SYS_R2 and SYS_R3 keyed by the listed SYS_A1 keys are
                    // removed before the SYS_A1 rows themselves.
                    sqls.Add("delete from SYS_R1 where SYS_R1_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    sqls.Add("delete from SYS_R2 where SYS_R2_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    sqls.Add("delete from SYS_R3 where SYS_R3_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    sqls.Add("delete from SYS_A1 where SYS_A1_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    break;
                case "025004":
                    sqls.Add("delete from DIC_A5 where DIC_A5_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    break;
                case "025005":
                    sqls.Add("delete from DIC_A4 where DIC_A4_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    break;
                case "025006":
                    sqls.Add("delete from PVD_A1 where PVD_A1_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    break;
                case "025007":
                    sqls.Add("delete from DIC_h1 where DIC_h1_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    break;
                // Any other type code removes only the lot's BAS_B1 and BAS_B2 rows.
                default:
                    break;
            }
            sqls.Add("delete from BAS_B1 where BAS_B1_10=" + lotId);
            // BAS_B2 is deleted after the statements above because each of them selects its keys
            // from BAS_B2.
            sqls.Add("delete from BAS_B2 where BAS_B2_10=" + lotId);

            MsResult result = new MsResult();

            try
            {
                // All statements run in one call; a positive return is reported as success, and an
                // exception is reported as -990.
                int m = DataAccessor.ExecuteNonQuery(sqls);
                if (m > 0)
                {
                    result.inum = 1;
                    result.resultNum = "1";
                    result.resultMsg = "删除批次导入记录成功！";
                }
                else
                {
                    result.inum = -1;
                    result.resultNum = "-1";
                    result.resultMsg = "删除批次导入记录失败！";
                }
            }
            catch (Exception ex)
            {
                result.inum = -990;
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 从execel文件读区列值保存到dataset中
        /// </summary>
        /// <param name="sExcelPath"></param>
        /// <returns></returns>
        public DataSet GetExcelToDS(string sExcelPath, string sSheetName, string fileType)
        {
            // Reads a whole sheet or text file through OLE DB into a table named "Excel" in the
            // returned DataSet. Any error is swallowed, and the DataSet comes back empty or partly
            // filled.
            DataSet ds = new DataSet();
            OleDbConnection conn = null;
            try
            {
                //读取整个excel表
                if (fileType.ToUpper() == ".XLS" || fileType.ToUpper() == ".XLSX")
                {
                    // .xls uses the Jet 4.0 provider with IMEX=1; .xlsx uses the ACE 12.0 provider
                    // with the first row as headers.
                    if (fileType.ToUpper() == ".XLS")
                    {
                        conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sExcelPath + ";Extended Properties=\"Excel 8.0;IMEX=1;\"");
                    }
                    else
                    {
                        conn = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + sExcelPath + ";Extended Properties=\"Excel 12.0;HDR=Yes;\"");
                    }
                    
                }
                else
                {
                    // Any other extension is read as a delimited text file: the folder becomes the
                    // data source and the file name becomes the table name, replacing sSheetName.
                    // A path without a backslash makes Substring throw, and the catch absorbs it.
                    int point = sExcelPath.LastIndexOf('\\');
                    string data = sExcelPath.Substring(0, point);
                    sSheetName = sExcelPath.Substring(point + 1);
                    conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + data + ";Extended Properties='Text;FMT=Delimited;HDR=YES;'");
                    conn.Open();
                }
                // The table name is wrapped in brackets. Fill opens and closes a closed connection
                // by itself, so only the text branch opens the connection explicitly.
                OleDbDataAdapter oda = new OleDbDataAdapter(
                    new OleDbCommand() { Connection = conn, CommandText = "select * from [" + sSheetName + "]", CommandType = System.Data.CommandType.Text });
                if (fileType.ToUpper() == ".XLS" || fileType.ToUpper() == ".XLSX")
                {
                    oda.Fill(ds, "Excel");
                }
                else
                {
                    oda.Fill(ds, "Excel");
                }
            }
            catch
            {
                if (conn != null)
                    conn.Close();
            }
            finally
            {
                if (conn != null)
                    conn.Close();
            }
            return ds;
        }

        /// <summary>
        /// 获取所有的导入日志
        /// </summary>
        /// <returns></returns>
        public List<MsImportLot> GetAllImportLot()
        {
            // The left join keeps lots whose type code has no BAS_A1 row; for those, InportType is
            // DBNull and dataType becomes an empty string.
            string sql = "SELECT BAS_B1_10, BAS_B1_20, BAS_B1_30, BAS_B1_40, BAS_B1_50, BAS_B1_60, BAS_B1_70, BAS_B1_80, BAS_B1_90, BAS_B1_100, BAS_B1_110,B.BAS_A1_40 AS InportType FROM (BAS_B1 LEFT JOIN BAS_A1 B ON BAS_B1.BAS_B1_50=B.BAS_A1_30) ";
            IDataReader dr = DataAccessor.ExecuteReader(sql);
            List<MsImportLot> list = new List<MsImportLot>();
            MsImportLot mod = null;
            while (dr.Read())
            {
                mod = new MsImportLot();
                // Only six of the selected columns are copied into MsImportLot, all as trimmed
                // strings.
                mod.lotId = dr["BAS_B1_10"].ToString().Trim();
                mod.lotDate = dr["BAS_B1_20"].ToString().Trim();
                mod.fileName = dr["BAS_B1_30"].ToString().Trim();
                mod.fileAddress = dr["BAS_B1_40"].ToString().Trim();
                mod.dataType = dr["InportType"].ToString().Trim();
                mod.lotDesc = dr["BAS_B1_60"].ToString().Trim();
                list.Add(mod);
            }
            // The reader is closed once every row has been read.
            dr.Close();
            return list;
        }

        /// <summary>
        /// 增加一个导入批次并返回批次id
        /// </summary>
        /// <param name="sExcelPath"></param>
        /// <param name="fileName"></param>
        /// <param name="strImportType"></param>
        /// <param name="desc"></param>
        /// <returns></returns>
        public int AddImportLot(string sExcelPath, string fileName, string strImportType, string desc)
        {
            // The lot row gets its timestamp from DateLib and its key from GetMaxId; file name,
            // path, import type and description are quoted through SqlValue.
            string lotDate = Callemex.Utils.DateLib.GetSysCurDateTime(Utils.FormatType.second);
            int maxId = Callemex.Utils.DataUtils.GetMaxId("BAS_B1", "BAS_B1_10");
            try
            {
                Callemex.Utils.DataAccessor.ExecuteNonQuery("insert into BAS_B1(BAS_B1_10,BAS_B1_20,BAS_B1_30,BAS_B1_40,BAS_B1_50,BAS_B1_60,BAS_B1_70,BAS_B1_80) "
                    + "values(" + maxId + ",'" + lotDate + "','" + SqlValue(fileName) + "','" + SqlValue(sExcelPath) + "','" + SqlValue(strImportType) + "','" + SqlValue(desc) + "',null,null)");
                // Returns the new key, which the import methods expect as lotId, since their
                // failure paths delete BAS_B1 by that key; returns -1 when the insert throws.
                return maxId;
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// 导入日志查询语句输出，便于权限语句追加
        /// </summary>
        /// <returns></returns>
        public string GetAllImportLotSQL()
        {
            // The same query as GetAllImportLot, wrapped in parentheses so callers can use it as a
            // derived table and add their own conditions.
            string sql = " (SELECT BAS_B1_10, BAS_B1_20, BAS_B1_30, BAS_B1_40, BAS_B1_50, BAS_B1_60, BAS_B1_70, BAS_B1_80, BAS_B1_90, BAS_B1_100, BAS_B1_110,B.BAS_A1_40 AS InportType FROM (BAS_B1 LEFT JOIN BAS_A1 B ON BAS_B1.BAS_B1_50=B.BAS_A1_30)) ";
            return sql;
        }
    }
}
