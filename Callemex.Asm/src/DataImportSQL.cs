/*
 * Reads spreadsheet rows and turns each into INSERT statements for one of several master-data
 * tables, then ties every new row's id to an import lot in BAS_B2 so that DeleteLot can later
 * remove the whole lot. The tree-shaped imports build a code of four digits per level: they
 * compare each row's layer-code length with the previous row's, query the last or highest stored
 * code, and advance it with TransTo4Len. Rows must therefore arrive in tree order, parents before
 * children. Some imports then rebuild a dash-joined path column level by level. AddImportLot
 * creates lot rows in BAS_B1, GetAllImportLot and GetAllImportLotSQL list them, and DeleteLot
 * removes them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Message;
using System.Data;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Interface;
using System.Data.OleDb;
using System.Globalization;

namespace Callemex.Asm
{
    using Common = Callemex.Utils.Common;
    /// <summary>
    /// Holds no fields, so every import keeps its state in locals. All persistence goes through
    /// DataAccessor with SQL built by string concatenation, and text values pass through
    /// EscapeSqlText or Common.ClearSpecialChar before they are placed between quotes.
    /// </summary>
    public class DataImportSQL : IDataImport
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(string value)
        {
            // Doubles each single quote so the text can sit inside a quoted SQL literal: O'Brien
            // becomes O''Brien. A null input returns null, which the callers' string concatenation
            // turns into an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将数值文本规范为SQL数值字面量
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToSqlNumber(string value)
        {
            // Empty or null text becomes the bare keyword null, so callers place the result in SQL
            // without surrounding quotes, whether it is a number or null.
            if (string.IsNullOrEmpty(value))
            {
                return "null";
            }
            // Parses with the invariant culture, allowing a sign, thousands separators, a decimal
            // point and an exponent, then prints the decimal back invariantly: "1,234.50" gives
            // 1234.50 and "1e3" gives 1000. Text that is not a number throws FormatException,
            // which in the import methods ends in their catch block.
            return decimal.Parse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 部门导入
        /// </summary>
        /// <param name="sExcelPath"></param>
        /// <param name="sSheetName"></param>
        /// <param name="lotId"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public MsResult InsertForDepartment(string sExcelPath, string sSheetName, int lotId, string fileType)
        {
            MsResult result = new MsResult();
            try
            {
                // Loads the sheet into a DataTable. Rows are indexed below by header text, so the
                // sheet must have columns such as 部门名称, 部门层次编码, 分类码1 and 备用1–备用4. A missing column
                // makes the DataRow indexer throw, which ends in the catch below.
                DataTable dtFromExcelData = NPOIHelper.RenderDataTableFromExcel(sExcelPath, fileType, 0, 0);

                // Caches the dictionary entries whose bas_a1_60 is not 1, once per import.
                // Classification texts from the sheet are matched on bas_a1_40 and replaced by the
                // bas_a1_30 value of the first match.
                DataTable dtdict = DataAccessor.ExecuteDataSet("select bas_a1_30,bas_a1_40,bas_a1_60 from bas_a1 where bas_a1_60<>1").Tables[0];

                List<string> execList = new List<string>();
                // Holds the layer-code length of the last inserted row. The value 0 means nothing
                // has been inserted yet, which selects the first-row branch below.
                int ilayer = 0;//用于筛选最大层级
                // Maps a layer-code length from the sheet to the length of the generated code at
                // that depth. The first row's length maps to 4, and each deeper length seen later
                // maps to the deepest mapping plus 4. So sheet lengths 1, 3 and 5 become 4, 8 and
                // 12.
                SortedList<int, int> sl = new SortedList<int, int>();
                foreach (DataRow row in dtFromExcelData.Rows)
                {
                    // Names and free texts go through Common.ClearSpecialChar, while the order
                    // number and department code only get their quotes doubled. 部门名称 is cleaned
                    // without Trim, but the skip test below trims, so a name made only of spaces
                    // is skipped.
                    string sDepartmentName = Common.ClearSpecialChar(row["部门名称"].ToString(), ReplaceType.special);
                    string sDepartmentDec = Common.ClearSpecialChar(row["部门描述"].ToString().Trim(), ReplaceType.special);
                    string sDepartmentAb = Common.ClearSpecialChar(row["部门简称"].ToString().Trim(), ReplaceType.special);
                    string sOrderId = EscapeSqlText(row["顺序号"].ToString().Trim());
                    string sDepartmentCode = EscapeSqlText(row["部门编码"].ToString().Trim());
                    string sReserve1 = Common.ClearSpecialChar(row["备用1"].ToString(), ReplaceType.special);
                    string sReserve2 = Common.ClearSpecialChar(row["备用2"].ToString(), ReplaceType.special);
                    string sReserve3 = Common.ClearSpecialChar(row["备用3"].ToString(), ReplaceType.special);
                    string sReserve4 = Common.ClearSpecialChar(row["备用4"].ToString(), ReplaceType.special);
                    string sKind1 = string.Empty;
                    // Classification codes are resolved before the skip test below, so rows that
                    // end up skipped still do the lookups. A text with no dictionary match yields
                    // an empty string, not an error.
                    if (!string.IsNullOrEmpty(row["分类码1"].ToString().Trim()))
                    {
                        DataRow[] row1 = dtdict.Select(" bas_a1_40='" + row["分类码1"].ToString().Trim() + "'");
                        sKind1 = row1.Length > 0 ? row1[0]["bas_a1_30"].ToString() : "";
                        row1 = null;
                    }
                    else
                    {
                        sKind1 = string.Empty;
                    }
                    string sKind2 = string.Empty;
                    if (!string.IsNullOrEmpty(row["分类码2"].ToString().Trim()))
                    {
                        DataRow[] row2 = dtdict.Select(" bas_a1_40='" + row["分类码2"].ToString().Trim() + "'");
                        sKind2 = row2.Length > 0 ? row2[0]["bas_a1_30"].ToString() : "";
                        row2 = null;
                    }
                    else
                    {
                        sKind2 = string.Empty;
                    }
                    // Rows with no name or no layer code are skipped without changing ilayer. The
                    // next row is therefore still compared with the last row actually inserted.
                    if (row["部门名称"].ToString().Trim() == "" || row["部门层次编码"].ToString().Trim() == "")
                    {
                        continue;
                    }
                    else
                    {
                        string sql = "";
                        string maxInfoBefore = "";
                        // Registers a newly seen, deeper layer length one step below the deepest
                        // known one. SortedList keeps its keys in order, so Values[Count-1] is the
                        // mapping of the longest length registered so far.
                        if (ilayer < row["部门层次编码"].ToString().Trim().Length && ilayer != 0)
                        {
                            if (!sl.ContainsKey(row["部门层次编码"].ToString().Trim().Length))
                            {
                                sl.Add(row["部门层次编码"].ToString().Trim().Length, sl.Values[sl.Count - 1] + 4);
                            }
                        }

                        // The first inserted row goes to the top level. Its code is the next free
                        // four-digit code after the highest top-level code already in SYS_A2, so
                        // an import continues the codes of earlier imports instead of restarting
                        // them.
                        if (ilayer == 0)//第一次
                        {
                            //层级信息不存在添加
                            if (!sl.ContainsKey(row["部门层次编码"].ToString().Trim().Length))
                            {
                                sl.Add(row["部门层次编码"].ToString().Trim().Length, 4);
                            }

                            //获取父类层级
                            Object objBeforeMax = DataAccessor.ExecuteScalar("select max(SYS_A2_30) from SYS_A2 where len(sys_a2_30)=4");
                            // max over no rows returns DBNull, whose ToString is empty. So an
                            // empty table leads to the fixed code 0001.
                            maxInfoBefore = objBeforeMax == null ? "" : objBeforeMax.ToString().Trim();
                            // With an existing top code of 0007, the else branch stores
                            // TransTo4Len("0007"), which is 0008.
                            if (maxInfoBefore == "")//第一次只能添加下一层次
                                sql = @" insert into SYS_A2(SYS_A2_10,SYS_A2_20,SYS_A2_30,SYS_A2_40,SYS_A2_50,
                                                                                   SYS_A2_60,SYS_A2_70,SYS_A2_80,SYS_A2_90,SYS_A2_110,SYS_A2_120,SYS_A2_130,
                                                                                    SYS_A2_140,SYS_A2_150,SYS_A2_160) 
                                                    select isnull(max(SYS_A2_10)+1,1),'" + sDepartmentName + @"','0001','" + sDepartmentDec + @"',null,'" + sOrderId + @"',0,'" + sDepartmentCode + @"', '" + sDepartmentAb + @"','" + sReserve1 + @"','" + sReserve2 + @"','" + sReserve3 + @"','" + sReserve4 + @"', '" + sKind1 + @"','" + sKind2 + "' from SYS_A2";
                            else
                                sql = @" insert into SYS_A2(SYS_A2_10,SYS_A2_20,SYS_A2_30,SYS_A2_40,SYS_A2_50,
                                                                                   SYS_A2_60,SYS_A2_70,SYS_A2_80,SYS_A2_90,SYS_A2_110,SYS_A2_120,SYS_A2_130,
                                                                                    SYS_A2_140,SYS_A2_150,SYS_A2_160) 
                                                    select isnull(max(SYS_A2_10)+1,1),'" + sDepartmentName + @"','" + TransTo4Len(maxInfoBefore) + @"','" + sDepartmentDec + @"',null,'" + sOrderId + @"',0,'" + sDepartmentCode + @"','" + sDepartmentAb + @"','" + sReserve1 + @"','" + sReserve2 + @"', '" + sReserve3 + @"','" + sReserve4 + @"','" + sKind1 + @"', '" + sKind2 + "' from SYS_A2";
                        }
                        else
                        {
                            //获取父类层级
                            maxInfoBefore = DataAccessor.ExecuteScalar("select SYS_A2_30 from SYS_A2 where SYS_A2_10=(select max(SYS_A2_10) from SYS_A2)").ToString().Trim();

                            // maxInfoBefore is the code of the row with the highest SYS_A2_10,
                            // which is the row inserted just before. On the same depth the new row
                            // is its sibling: the prefix is kept and the last four digits advance,
                            // so 00010002 becomes 00010003.
                            if (ilayer == row["部门层次编码"].ToString().Trim().Length)//如果上层级与自身等级相等，除最后4位之外，给相同值
                            {
                                sql = @"insert into SYS_A2(SYS_A2_10,SYS_A2_20,SYS_A2_30,SYS_A2_40,SYS_A2_50,SYS_A2_60,SYS_A2_70,SYS_A2_80,SYS_A2_90,SYS_A2_110,SYS_A2_120,SYS_A2_130,SYS_A2_140,SYS_A2_150,SYS_A2_160) 
                                                select isnull(max(SYS_A2_10)+1,1),'" + sDepartmentName + @"','" + maxInfoBefore.Substring(0, maxInfoBefore.Length - 4) + TransTo4Len(maxInfoBefore.Substring(maxInfoBefore.Length - 4)) + @"','" + sDepartmentDec + @"',null,'" + sOrderId + @"',0,'" + sDepartmentCode + @"','" + sDepartmentAb + @"','" + sReserve1 + @"','" + sReserve2 + @"','" + sReserve3 + @"','" + sReserve4 + @"','" + sKind1 + @"','" + sKind2 + "' from SYS_A2";
                            }

                            // For a shallower row, the code continues from the highest stored code
                            // whose length is the mapped depth from sl. After 000100020001, a row
                            // mapping to 4 reads 0001 and gets 0002. A row mapping to 8 that reads
                            // 00010002 gets 00010003. The sheet length must already be in sl; an
                            // unseen shorter length throws KeyNotFoundException and ends in the
                            // catch.
                            if (ilayer > row["部门层次编码"].ToString().Trim().Length)//如果上层级大于自身等级，去层级信息，获取最大值，最后四位加一，其他给相同值
                            {
                                // The empty prefix for depth 4 (Substring(0, 0)) is allowed, so
                                // top-level codes pass through the same expression.
                                string maxInfoMid = DataAccessor.ExecuteScalar("select max(SYS_A2_30) from SYS_A2 where len(sys_a2_30)=" + sl[row["部门层次编码"].ToString().Trim().Length]).ToString().Trim();

                                sql = @"insert into SYS_A2(SYS_A2_10,SYS_A2_20,SYS_A2_30,SYS_A2_40,SYS_A2_50,SYS_A2_60,SYS_A2_70,SYS_A2_80,SYS_A2_90,SYS_A2_110,SYS_A2_120,SYS_A2_130,SYS_A2_140,SYS_A2_150,SYS_A2_160) 
                                                select isnull(max(SYS_A2_10)+1,1),'" + sDepartmentName + @"','" + maxInfoMid.Substring(0, maxInfoMid.Length - 4) + TransTo4Len(maxInfoMid.Substring(maxInfoMid.Length - 4)) + @"','" + sDepartmentDec + @"',null,'" + sOrderId + @"',0,'" + sDepartmentCode + @"','" + sDepartmentAb + @"','" + sReserve1 + @"','" + sReserve2 + @"', '" + sReserve3 + @"','" + sReserve4 + @"','" + sKind1 + @"','" + sKind2 + "' from SYS_A2";
                            }
                            // For a deeper row, the new row is a first child: 0001 is appended to
                            // the previous row's code, so 00010002 becomes 000100020001. Only one
                            // level is appended, however much longer the sheet code is.
                            if (ilayer < row["部门层次编码"].ToString().Trim().Length)//如果上层级小于自身等级，在原先基础上自增
                            {
                                sql = @"insert into SYS_A2(SYS_A2_10,SYS_A2_20,SYS_A2_30,SYS_A2_40,SYS_A2_50,SYS_A2_60,SYS_A2_70,SYS_A2_80,SYS_A2_90,SYS_A2_110,SYS_A2_120,SYS_A2_130,SYS_A2_140,SYS_A2_150,SYS_A2_160) 
                                                select isnull(max(SYS_A2_10)+1,1),'" + sDepartmentName + @"','" + maxInfoBefore + @"0001','" + sDepartmentDec + @"',null,'" + sOrderId + @"',0,'" + sDepartmentCode + @"','" + sDepartmentAb + @"','" + sReserve1 + @"','" + sReserve2 + @"','" + sReserve3 + @"','" + sReserve4 + @"','" + sKind1 + @"','" + sKind2 + "' from SYS_A2";
                            }
                        }

                        // Each INSERT ... SELECT computes the new key as the current maximum of
                        // SYS_A2_10 plus one, or 1 on an empty table. It also writes 0 into
                        // SYS_A2_70, which is the value InsertForUser filters departments on.
                        DataAccessor.ExecuteNonQuery(sql);

                        // Both statements read max(SYS_A2_10), so they must run straight after the
                        // insert, while that maximum is still the new row. SYS_R5 gets the pair
                        // (1, new id). BAS_B2 ties the new id to the lot, which lets DeleteLot and
                        // the catch below find the row again.
                        string sql2 = "insert into SYS_R5 select 1,max(SYS_A2_10) from SYS_A2";
                        string sql3 = "insert into BAS_B2 select " + lotId + ",max(SYS_A2_10) from SYS_A2";
                        DataAccessor.ExecuteNonQuery(sql2);
                        DataAccessor.ExecuteNonQuery(sql3);

                        // Saved only after a successful insert; it decides which branch the next
                        // row takes.
                        ilayer = row["部门层次编码"].ToString().Trim().Length;
                    }
                }

                List<string> execListNext = new List<string>();
                // Path rebuild: the longest code divided by 4 gives the number of levels, so a
                // longest code of 12 characters gives 3 levels.
                string sqlMaxSql = "SELECT max(len(sys_a2_30)) as changlie FROM sys_A2";
                Object objdepartmentPath = DataAccessor.ExecuteScalar(sqlMaxSql);
                if (objdepartmentPath != null)
                {
                    int iMaxLen = Convert.ToInt32(objdepartmentPath) / 4;
                    // Statements are queued top level first. Each level copies its parent's
                    // finished path, so the order must stay ascending.
                    for (int i = 1; i <= iMaxLen; i++)
                    {
                        if (i == 1)
                        {
                            // Top-level rows, with a 4-character code, take their own name
                            // SYS_A2_20 as their path.
                            string sqlDepartmentPath = "update sys_a2 set sys_a2_100=sys_a2_20 where len(sys_a2_30)=4";
                            execListNext.Add(sqlDepartmentPath);
                        }
                        else
                        {
                            // For level i the parent code is the first i*4-4 characters, because
                            // T-SQL SUBSTRING with start 0 and length i*4-3 returns one character
                            // fewer than the length. For i=3, SUBSTRING(code,0,9) yields the first
                            // 8 characters. The row's path becomes the parent's path, a dash, and
                            // its own name, such as Head-Sales-East.
                            int ilen = i * 4 - 3;
                            int ilensurplus = i * 4;
                            string sqlDepartmentPath = "update sys_a2 set sys_a2_100=" +
                                "   (select top 1 A.sys_a2_100+'-'+sys_a2.SYS_A2_20 from sys_a2 A" +
                                "   WHERE A.SYS_A2_30=SUBSTRING(sys_a2.SYS_A2_30,0," + ilen + ")) WHERE LEN(SYS_A2_30)=" + ilensurplus;
                            execListNext.Add(sqlDepartmentPath);
                        }
                    }
                    // All paths are blanked first, so every rebuild starts from empty text. The
                    // rebuild covers every row in SYS_A2, not only the rows of this lot.
                    DataAccessor.ExecuteNonQuery("update sys_a2 set sys_a2_100=''");
                    DataAccessor.ExecuteNonQuery(execListNext);

                    // Success is set only here. When the depth query returns null, the result
                    // stays as constructed.
                    result.resultNum = "1";
                    result.inum = 1;
                    result.resultMsg = "部门导入成功！";
                }

                dtFromExcelData = null;
                dtdict = null;
            }
            catch (Exception ex)
            {
                // Undoes the lot in dependency order. The SYS_R5 links and SYS_A2 rows are found
                // through this lot's BAS_B2 entries, so BAS_B2 is deleted only after them, and the
                // lot row in bas_b1 last.
                DataAccessor.ExecuteNonQuery("delete from SYS_R5 where SYS_R5_20 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                DataAccessor.ExecuteNonQuery("delete from SYS_A2 where SYS_A2_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                DataAccessor.ExecuteNonQuery("delete from BAS_B2 where BAS_B2_10=" + lotId);
                DataAccessor.ExecuteNonQuery("delete from bas_b1 where bas_b1_10=" + lotId);
                result.resultNum = "-1";
                result.inum = -1;
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 保存地导入
        /// </summary>
        /// <param name="sExcelPath"></param>
        /// <param name="lotId"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public MsResult InsertForSavePlace(string sExcelPath, string sSheetName, int lotId, string fileType)
        {
            MsResult result = new MsResult();
            try
            {
                // Same shape as the department import but on DIC_A5. The generated code goes into
                // DIC_A5_20, 保存地编号 into DIC_A5_30 and the name into DIC_A5_40.
                DataTable dtFromExcelData = NPOIHelper.RenderDataTableFromExcel(sExcelPath, fileType, 0, 0);

                int ilayer = 0;

                DataTable dtdict = DataAccessor.ExecuteDataSet("select bas_a1_30,bas_a1_40,bas_a1_60 from bas_a1 where bas_a1_60<>1").Tables[0];

                SortedList<int, int> sl = new SortedList<int, int>();
                foreach (DataRow row in dtFromExcelData.Rows)
                {
                    // Only an empty 名称 skips a row. A row with an empty 保存地层级编号 has length 0, and
                    // after its insert ilayer is 0 again, so the next row takes the first-row
                    // branch.
                    if (row["名称"].ToString().Trim() == "")
                    {
                        continue;
                    }
                    else
                    {
                        string sSaveCode = EscapeSqlText(row["保存地编号"].ToString().Trim());
                        string sLayer = row["保存地层级编号"].ToString().Trim();
                        string sCodeName = Common.ClearSpecialChar(row["名称"].ToString().Trim(), ReplaceType.special);
                        string sRemark = Common.ClearSpecialChar(row["备注"].ToString().Trim(), ReplaceType.special);
                        string sReserve1 = Common.ClearSpecialChar(row["备用1"].ToString().Trim(), ReplaceType.special);
                        string sReserve2 = Common.ClearSpecialChar(row["备用2"].ToString().Trim(), ReplaceType.special);
                        string sReserve3 = Common.ClearSpecialChar(row["备用3"].ToString().Trim(), ReplaceType.special);
                        string sReserve4 = Common.ClearSpecialChar(row["备用4"].ToString().Trim(), ReplaceType.special);
                        string sKind1 = string.Empty;
                        if (!string.IsNullOrEmpty(row["分类码1"].ToString().Trim()))
                        {
                            // Here the dictionary lookups run after the skip test, so skipped rows
                            // do no lookups.
                            DataRow[] row1 = dtdict.Select(" bas_a1_40='" + row["分类码1"].ToString().Trim() + "'");
                            sKind1 = row1.Length > 0 ? row1[0]["bas_a1_30"].ToString():"";
                            row1 = null;
                        }
                        else
                        {
                            sKind1 = string.Empty;
                        }
                        string sKind2 = string.Empty;
                        if (!string.IsNullOrEmpty(row["分类码2"].ToString().Trim()))
                        {
                            DataRow[] row2 = dtdict.Select(" bas_a1_40='" + row["分类码2"].ToString().Trim() + "'");
                            sKind2 = row2.Length > 0 ? row2[0]["bas_a1_30"].ToString() : "";
                            row2 = null;
                        }
                        else
                        {
                            sKind2 = string.Empty;
                        }
                        string sOrder = EscapeSqlText(row["顺序号"].ToString().Trim());
                        string sql = "";
                        string maxInfoBefore = "";
                        // Same deeper-length registration as in the department import: a new
                        // length maps to the deepest mapping plus 4.
                        if (ilayer < row["保存地层级编号"].ToString().Trim().Length && ilayer != 0)
                        {
                            if (!sl.ContainsKey(row["保存地层级编号"].ToString().Trim().Length))
                            {
                                sl.Add(row["保存地层级编号"].ToString().Trim().Length, sl.Values[sl.Count - 1] + 4);
                            }
                        }

                        // The first inserted row continues after the highest 4-character code in
                        // DIC_A5_20, or gets 0001 when there is none.
                        if (ilayer == 0)//第一次
                        {
                            //层级信息不存在添加
                            if (!sl.ContainsKey(row["保存地层级编号"].ToString().Trim().Length))
                            {
                                sl.Add(row["保存地层级编号"].ToString().Trim().Length, 4);
                            }

                            //获取父类层级
                            Object objBeforeMax = DataAccessor.ExecuteScalar("select max(DIC_A5_20) from DIC_A5 where len(DIC_A5_20)=4");
                            // DBNull from max over no rows becomes empty text here, which selects
                            // the 0001 branch.
                            maxInfoBefore = objBeforeMax == null ? "" : objBeforeMax.ToString().Trim();
                            if (maxInfoBefore == "")//第一次只能添加下一层次
                                sql = @" insert into DIC_A5(DIC_A5_10, DIC_A5_20, DIC_A5_30, DIC_A5_40, DIC_A5_50, DIC_A5_60, DIC_A5_70, DIC_A5_80, 
                                                            DIC_A5_90, DIC_A5_100, DIC_A5_110, DIC_A5_120, DIC_A5_140, DIC_A5_150, 
                                                            DIC_A5_160, DIC_A5_170) 
                                                        select isnull(max(DIC_A5_10)+1,1),'0001','" + sSaveCode + @"','" + sCodeName + @"','" + sRemark + @"',0,'" + sKind1 + @"','" + sKind2 + @"','','','','" + sReserve1 + @"','" + sReserve2 + @"','" + sReserve3 + @"','" +
                                                sReserve4 + @"','" + sOrder + "' from DIC_A5";
                            else
                                sql = @"insert into DIC_A5(DIC_A5_10, DIC_A5_20, DIC_A5_30, DIC_A5_40, DIC_A5_50, DIC_A5_60, DIC_A5_70, DIC_A5_80, 
                                                            DIC_A5_90, DIC_A5_100, DIC_A5_110, DIC_A5_120, DIC_A5_140, DIC_A5_150, 
                                                            DIC_A5_160, DIC_A5_170) 
                                                        select isnull(max(DIC_A5_10)+1,1),'" + TransTo4Len(maxInfoBefore) + @"','" + sSaveCode + @"','" + sCodeName + @"','" + sRemark + @"',0,'" + sKind1 + @"','" + sKind2 + @"','','',
                                                        '','" + sReserve1 + @"','" + sReserve2 + @"','" + sReserve3 + @"','" +
                                                       sReserve4 + @"','" + sOrder + "' from DIC_A5";
                        }
                        else
                        {
                            //获取父类层级
                            maxInfoBefore = DataAccessor.ExecuteScalar("select DIC_A5_20 from DIC_A5 where DIC_A5_10=(select max(DIC_A5_10) from DIC_A5)").ToString().Trim();

                            // Sibling of the row with the highest DIC_A5_10: keeps the prefix and
                            // advances the last four digits, so 00020001 becomes 00020002.
                            if (ilayer == row["保存地层级编号"].ToString().Trim().Length)//如果上层级与自身等级相等，除最后4位之外，给相同值
                            {
                                sql = @" insert into DIC_A5(DIC_A5_10, DIC_A5_20, DIC_A5_30, DIC_A5_40, DIC_A5_50, DIC_A5_60, DIC_A5_70, DIC_A5_80, 
                                                            DIC_A5_90, DIC_A5_100, DIC_A5_110, DIC_A5_120, DIC_A5_140, DIC_A5_150, 
                                                            DIC_A5_160, DIC_A5_170) 
                                                        select isnull(max(DIC_A5_10)+1,1),'" + maxInfoBefore.Substring(0, maxInfoBefore.Length - 4) + TransTo4Len(maxInfoBefore.Substring(maxInfoBefore.Length - 4)) + @"','" + sSaveCode + @"','" + sCodeName + @"','" + sRemark + @"',0,'" + sKind1 + @"','" + sKind2 + @"','','','','" + sReserve1 + @"','" + sReserve2 + @"','" + sReserve3 + @"','" +
                                                sReserve4 + @"','" + sOrder + "' from DIC_A5";
                            }

                            // Shallower row: continues after the highest DIC_A5_20 of the mapped
                            // length. The length must already be a key of sl, or the lookup throws
                            // and the import ends in the catch.
                            if (ilayer > row["保存地层级编号"].ToString().Trim().Length)//如果上层级大于自身等级，去层级信息，获取最大值，最后四位加一，其他给相同值
                            {
                                string maxInfoMid = DataAccessor.ExecuteScalar("select max(DIC_A5_20) from DIC_A5 where len(DIC_A5_20)=" + sl[row["保存地层级编号"].ToString().Trim().Length]).ToString().Trim();

                                sql = @"insert into DIC_A5(DIC_A5_10, DIC_A5_20, DIC_A5_30, DIC_A5_40, DIC_A5_50, DIC_A5_60, DIC_A5_70, DIC_A5_80, 
                                                            DIC_A5_90, DIC_A5_100, DIC_A5_110, DIC_A5_120, DIC_A5_140, DIC_A5_150, 
                                                            DIC_A5_160, DIC_A5_170) 
                                                        select isnull(max(DIC_A5_10)+1,1),'" + maxInfoMid.Substring(0, maxInfoMid.Length - 4) + TransTo4Len(maxInfoMid.Substring(maxInfoMid.Length - 4)) + @"','" + sSaveCode + @"','" + sCodeName + @"','" + sRemark + @"',0,'" + sKind1 + @"','" + sKind2 + @"','','','','" + sReserve1 + @"','" + sReserve2 + @"','" + sReserve3 + @"','" +
                                               sReserve4 + @"','" + sOrder + "' from DIC_A5";
                            }
                            // Deeper row: appends 0001 to the previous row's code, one level only.
                            if (ilayer < row["保存地层级编号"].ToString().Trim().Length)//如果上层级小于自身等级，在原先基础上自增
                            {
                                sql = @"insert into DIC_A5(DIC_A5_10, DIC_A5_20, DIC_A5_30, DIC_A5_40, DIC_A5_50, DIC_A5_60, DIC_A5_70, DIC_A5_80, 
                                                            DIC_A5_90, DIC_A5_100, DIC_A5_110, DIC_A5_120, DIC_A5_140, DIC_A5_150, 
                                                            DIC_A5_160, DIC_A5_170) 
                                                        select isnull(max(DIC_A5_10)+1,1),'" + maxInfoBefore + @"0001','" + sSaveCode + @"','" + sCodeName + @"','" + sRemark + @"',0,'" + sKind1 + @"','" + sKind2 + @"','','','','" + sReserve1 + @"','" + sReserve2 + @"','" + sReserve3 + @"','" +
                                                sReserve4 + @"','" + sOrder + "' from DIC_A5";
                            }
                        }

                        // DIC_A5_60 is written as 0, and the three columns after the
                        // classification codes as empty strings.
                        DataAccessor.ExecuteNonQuery(sql);

                        // No relation row is written for this table, only the lot link. It reads
                        // max(DIC_A5_10), so it must follow its insert directly.
                        string sql3 = "insert into BAS_B2 select " + lotId + ",max(DIC_A5_10) from DIC_A5";
                        DataAccessor.ExecuteNonQuery(sql3);

                        // The branch for the next row depends on this length, taken from the raw
                        // trimmed cell.
                        ilayer = row["保存地层级编号"].ToString().Trim().Length;

                        #region 路径生成
                        // The path column DIC_A5_130 is rebuilt inside the loop, after every
                        // inserted row. An import of n rows runs the full rebuild n times, and
                        // after the last row the result matches a single rebuild at the end.
                        List<string> execListNext = new List<string>();
                        string sqlMaxSql = "SELECT max(len(DIC_A5_20)) as changlie FROM DIC_A5";
                        Object objdepartmentPath = DataAccessor.ExecuteScalar(sqlMaxSql);
                        if (objdepartmentPath != null)
                        {
                            // Number of levels: the longest DIC_A5_20 length divided by 4.
                            int iMaxLen = Convert.ToInt32(objdepartmentPath) / 4;
                            for (int i = 1; i <= iMaxLen; i++)
                            {
                                if (i == 1)
                                {
                                    // Top-level places take their own name DIC_A5_40 as their
                                    // path.
                                    string sqlDepartmentPath = "update dic_a5 set dic_a5_130=dic_a5_40 where len(dic_a5_20)=4";
                                    execListNext.Add(sqlDepartmentPath);
                                }
                                else
                                {
                                    // With ilen = i*4-3, SUBSTRING(code, 0, ilen) returns the
                                    // first i*4-4 characters, which is the parent's code. For i=2
                                    // that is the first 4 characters.
                                    int ilen = i * 4 - 3;
                                    int ilensurplus = i * 4;
                                    string sqlDepartmentPath = "update dic_a5 set dic_a5_130=" +
                                        "   (select top 1 A.dic_a5_130+'-'+dic_a5.dic_a5_40 from dic_a5 A" +
                                        "   WHERE A.dic_a5_20=SUBSTRING(dic_a5.dic_a5_20,0," + ilen + ")) WHERE LEN(dic_a5_20)=" + ilensurplus;
                                    execListNext.Add(sqlDepartmentPath);
                                }
                            }
                            // Clears every path first, then runs the level-ordered updates so each
                            // level reads its parent's fresh path.
                            DataAccessor.ExecuteNonQuery("update dic_a5 set dic_a5_130=''");
                            DataAccessor.ExecuteNonQuery(execListNext);

                            // Success is recorded only here. When every row is skipped, the result
                            // keeps the values it was constructed with.
                            result.inum = 1;
                            result.resultNum = "1";
                            result.resultMsg = "保存地导入成功！";
                        }
                        #endregion
                    }
                }

                dtdict = null;
                dtFromExcelData = null;
            }
            catch (Exception e)
            {
                // Only the lot row in bas_b1 is removed here. DIC_A5 rows inserted before the
                // failure, and their BAS_B2 links, remain.
                DataAccessor.ExecuteNonQuery("delete from bas_b1 where bas_b1_10=" + lotId);
                result.inum = -1;
                result.resultNum = "-1";
                result.resultMsg = e.Message;
            }
            return result;
        }
        /// <summary>
        /// 资产分类导入
        /// </summary>
        /// <param name="sExcelPath"></param>
        /// <param name="lotId"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public MsResult InsertForAssetClass(string sExcelPath, string sSheetName, int lotId, string fileType)
        {
            MsResult result = new MsResult();
            try
            {
                // Reads the asset-class sheet. The columns used below include 资产分类编号, 资产分类层级编号,
                // 中文名称, 英文名称, 显示顺序, 折旧年限, 净残值率, 折旧方法 and 计量单位.
                DataTable dtFromExcelData = NPOIHelper.RenderDataTableFromExcel(sExcelPath, fileType, 0, 0);
                DataTable dtdict = DataAccessor.ExecuteDataSet("select bas_a1_30,bas_a1_40,bas_a1_60 from bas_a1 where bas_a1_60<>1").Tables[0];


                int ilayer = 0;

                SortedList<int, int> sl = new SortedList<int, int>();
                foreach (DataRow row in dtFromExcelData.Rows)
                {
                    // Rows with an empty 中文名称 are skipped and leave ilayer unchanged.
                    if (row["中文名称"].ToString().Trim() == "")
                    {
                        continue;
                    }
                    else
                    {
                        // The class number only gets its quotes doubled; the texts below are
                        // cleaned with Common.ClearSpecialChar.
                        string sAssetCode = EscapeSqlText(row["资产分类编号"].ToString().Trim());
                        string sLayer = row["资产分类层级编号"].ToString().Trim();
                        string sCodeName = Common.ClearSpecialChar(row["中文名称"].ToString().Trim(), ReplaceType.special);
                        string sCodeNameEn = Common.ClearSpecialChar(row["英文名称"].ToString().Trim(), ReplaceType.special);
                        string sOrder = Common.ClearSpecialChar(row["显示顺序"].ToString().Trim(), ReplaceType.special);
                        // Empty text becomes null, and anything else is normalised by ToSqlNumber.
                        // Either way the value goes into the SQL without quotes, so "12.50" stays
                        // 12.50, and text that is not a number throws and ends the import.
                        sOrder = string.IsNullOrEmpty(sOrder) ? "null" : ToSqlNumber(sOrder);
                        string sDepreciationLife = Common.ClearSpecialChar(row["折旧年限"].ToString().Trim(), ReplaceType.special);
                        sDepreciationLife = string.IsNullOrEmpty(sDepreciationLife) ? "null" : ToSqlNumber(sDepreciationLife);
                        string sRemark = Common.ClearSpecialChar(row["备注"].ToString().Trim(), ReplaceType.special);
                        // sUnit holds the 净残值率 value as a bare SQL literal. It stays null unless
                        // Convert.ToDecimal accepts the trimmed cell; then the cell text itself is
                        // used, such as 0.05. Convert.ToDecimal parses with the current culture,
                        // unlike ToSqlNumber.
                        string sUnit = "null";
                        string sDepreciationMethod = row["净残值率"].ToString().Trim();
                        if (!string.IsNullOrEmpty(row["净残值率"].ToString().Trim()))
                        {
                            try
                            {
                                decimal tempDec = Convert.ToDecimal(row["净残值率"].ToString().Trim());
                                sUnit = row["净残值率"].ToString().Trim();
                            }
                            catch
                            {
                                sUnit = "null";
                            }
                        }
                        string sDepreciationRate = string.Empty;
                        // The 折旧方法 text is resolved to its dictionary code, which is written as
                        // sDepreciationRate into DIC_A4_180.
                        if (!string.IsNullOrEmpty(row["折旧方法"].ToString().Trim()))
                        {
                            DataRow[] row1 = dtdict.Select(" bas_a1_40='" + row["折旧方法"].ToString().Trim() + "'");
                            sDepreciationRate = row1.Length > 0 ? row1[0]["bas_a1_30"].ToString() : "";
                            row1 = null;
                        }
                        else
                        {
                            sDepreciationRate = string.Empty;
                        }
                        string sReserve1 = Common.ClearSpecialChar(row["备用1"].ToString().Trim(), ReplaceType.special);
                        string sReserve2 = Common.ClearSpecialChar(row["备用2"].ToString().Trim(), ReplaceType.special);
                        string sReserve3 = Common.ClearSpecialChar(row["备用3"].ToString().Trim(), ReplaceType.special);
                        string sReserve4 = Common.ClearSpecialChar(row["备用4"].ToString().Trim(), ReplaceType.special);
                        string sReserve5 = Common.ClearSpecialChar(row["备用5"].ToString().Trim(), ReplaceType.special);

                        string sMeasurementUnit = string.Empty;
                        // The emptiness test runs on the cleaned text, but the lookup uses the raw
                        // trimmed cell.
                        if (!string.IsNullOrEmpty(Common.ClearSpecialChar(row["计量单位"].ToString().Trim(), ReplaceType.special)))
                        {
                            DataRow[] row1 = dtdict.Select(" bas_a1_40='" + row["计量单位"].ToString().Trim() + "'");
                            sMeasurementUnit = row1.Length > 0 ? row1[0]["bas_a1_30"].ToString() : "";
                            row1 = null;
                        }
                        else
                        {
                            sMeasurementUnit = string.Empty;
                        }
                        string sKind1 = string.Empty;
                        // The classification codes go into DIC_A4_120 and DIC_A4_130; an unmatched
                        // code stores an empty string.
                        if (!string.IsNullOrEmpty(row["分类码1"].ToString().Trim()))
                        {
                            DataRow[] row1 = dtdict.Select(" bas_a1_40='" + row["分类码1"].ToString().Trim() + "'");
                            sKind1 = row1.Length > 0 ? row1[0]["bas_a1_30"].ToString() : "";
                            row1 = null;
                        }
                        else
                        {
                            sKind1 = string.Empty;
                        }
                        string sKind2 = string.Empty;
                        if (!string.IsNullOrEmpty(row["分类码2"].ToString().Trim()))
                        {
                            DataRow[] row2 = dtdict.Select(" bas_a1_40='" + row["分类码2"].ToString().Trim() + "'");
                            sKind2 = row2.Length > 0 ? row2[0]["bas_a1_30"].ToString() : "";
                            row2 = null;
                        }
                        else
                        {
                            sKind2 = string.Empty;
                        }
                        string sql = "";
                        string maxInfoBefore = "";
                        // Registers a deeper 资产分类层级编号 length at the deepest mapped code length
                        // plus 4.
                        if (ilayer < row["资产分类层级编号"].ToString().Trim().Length && ilayer != 0)
                        {
                            if (!sl.ContainsKey(row["资产分类层级编号"].ToString().Trim().Length))
                            {
                                sl.Add(row["资产分类层级编号"].ToString().Trim().Length, sl.Values[sl.Count - 1] + 4);
                            }
                        }

                        // The first row continues after the highest 4-character DIC_A4_20 code, or
                        // starts at 0001.
                        if (ilayer == 0)//第一次
                        {
                            //层级信息不存在添加
                            if (!sl.ContainsKey(row["资产分类层级编号"].ToString().Trim().Length))
                            {
                                sl.Add(row["资产分类层级编号"].ToString().Trim().Length, 4);
                            }

                            //获取父类层级
                            Object objBeforeMax = DataAccessor.ExecuteScalar("select max(DIC_A4_20) from DIC_A4 where len(DIC_A4_20)=4");
                            maxInfoBefore = objBeforeMax == null ? "" : objBeforeMax.ToString().Trim();
                            // The fixed '' after sDepreciationLife fills DIC_A4_80, and 0 fills
                            // DIC_A4_110. Order and life are bare literals, and every other value
                            // is quoted.
                            if (maxInfoBefore == "")//第一次只能添加下一层次
                                sql = @"insert into DIC_A4(DIC_A4_10, DIC_A4_20, DIC_A4_30, DIC_A4_40, DIC_A4_50, DIC_A4_60, DIC_A4_70, DIC_A4_80, 
                                                            DIC_A4_90, DIC_A4_100, DIC_A4_110, DIC_A4_120, DIC_A4_130, DIC_A4_140, 
                                                            DIC_A4_150, DIC_A4_170, DIC_A4_180, DIC_A4_190, DIC_A4_200, DIC_A4_210, DIC_A4_220) 
                                                    select isnull(max(DIC_A4_10)+1,1),'0001','" + sAssetCode + @"','" + sCodeName + @"','" + sCodeNameEn + @"'," + sOrder + "," + sDepreciationLife + @",'','" +
                                                        sMeasurementUnit + @"','" + sRemark + @"',0,'" + sKind1 + @"','" + sKind2 + @"','','" + sReserve1 + @"'," + sUnit + @",'" + sDepreciationRate + @"','" + sReserve2 + @"','" +
                                                       sReserve3 + @"','" + sReserve4 + @"','" + sReserve5 + "' from DIC_A4";
                            else
                                sql = @"insert into DIC_A4(DIC_A4_10, DIC_A4_20, DIC_A4_30, DIC_A4_40, DIC_A4_50, DIC_A4_60, DIC_A4_70, DIC_A4_80, 
                                                            DIC_A4_90, DIC_A4_100, DIC_A4_110, DIC_A4_120, DIC_A4_130, DIC_A4_140, 
                                                            DIC_A4_150, DIC_A4_170, DIC_A4_180, DIC_A4_190, DIC_A4_200, DIC_A4_210, DIC_A4_220) 
                                                    select isnull(max(DIC_A4_10)+1,1),'" + TransTo4Len(maxInfoBefore) + @"','" + sAssetCode + @"','" + sCodeName + @"','" + sCodeNameEn + @"'," + sOrder + "," + sDepreciationLife + @",'','" +
                                                        sMeasurementUnit + @"','" + sRemark + @"',0,'" + sKind1 + @"','" + sKind2 + @"','','" + sReserve1 + @"'," + sUnit + @",'" + sDepreciationRate + @"','" + sReserve2 + @"','" +
                                                       sReserve3 + @"','" + sReserve4 + @"','" + sReserve5 + "' from DIC_A4";
                        }
                        else
                        {
                            //获取父类层级
                            maxInfoBefore = DataAccessor.ExecuteScalar("select DIC_A4_20 from DIC_A4 where DIC_A4_10=(select max(DIC_A4_10) from DIC_A4)").ToString().Trim();

                            // Sibling of the last inserted DIC_A4 row: prefix kept, last four
                            // digits advanced, so 0003 becomes 0004 at the top level.
                            if (ilayer == row["资产分类层级编号"].ToString().Trim().Length)//如果上层级与自身等级相等，除最后4位之外，给相同值
                            {
                                sql = @"insert into DIC_A4(DIC_A4_10, DIC_A4_20, DIC_A4_30, DIC_A4_40, DIC_A4_50, DIC_A4_60, DIC_A4_70, DIC_A4_80, 
                                                            DIC_A4_90, DIC_A4_100, DIC_A4_110, DIC_A4_120, DIC_A4_130, DIC_A4_140, 
                                                            DIC_A4_150, DIC_A4_170, DIC_A4_180, DIC_A4_190, DIC_A4_200, DIC_A4_210, DIC_A4_220) 
                                                    select isnull(max(DIC_A4_10)+1,1),'" + maxInfoBefore.Substring(0, maxInfoBefore.Length - 4) + TransTo4Len(maxInfoBefore.Substring(maxInfoBefore.Length - 4)) + "','" + sAssetCode + @"','" + sCodeName + @"','" + sCodeNameEn + @"'," + sOrder + "," + sDepreciationLife + @",'','" +
                                                      sMeasurementUnit + @"','" + sRemark + @"',0,'" + sKind1 + @"','" + sKind2 + @"','','" + sReserve1 + @"'," + sUnit + @",'" + sDepreciationRate + @"','" + sReserve2 + @"','" +
                                                       sReserve3 + @"','" + sReserve4 + @"','" + sReserve5 + "' from DIC_A4";
                            }

                            // Shallower row: continues after the highest stored code of the length
                            // mapped in sl for this layer length.
                            if (ilayer > row["资产分类层级编号"].ToString().Trim().Length)//如果上层级大于自身等级，去层级信息，获取最大值，最后四位加一，其他给相同值
                            {
                                string maxInfoMid = DataAccessor.ExecuteScalar("select max(DIC_A4_20) from DIC_A4 where len(DIC_A4_20)=" + sl[row["资产分类层级编号"].ToString().Trim().Length]).ToString().Trim();

                                sql = @"insert into DIC_A4(DIC_A4_10, DIC_A4_20, DIC_A4_30, DIC_A4_40, DIC_A4_50, DIC_A4_60, DIC_A4_70, DIC_A4_80, 
                                                            DIC_A4_90, DIC_A4_100, DIC_A4_110, DIC_A4_120, DIC_A4_130, DIC_A4_140, 
                                                            DIC_A4_150, DIC_A4_170, DIC_A4_180, DIC_A4_190, DIC_A4_200, DIC_A4_210, DIC_A4_220) 
                                                    select isnull(max(DIC_A4_10)+1,1),'" + maxInfoMid.Substring(0, maxInfoMid.Length - 4) + TransTo4Len(maxInfoMid.Substring(maxInfoMid.Length - 4)) + @"','" + sAssetCode + @"','" + sCodeName + @"','" + sCodeNameEn + @"'," + sOrder + "," + sDepreciationLife + @",'','" +
                                                       sMeasurementUnit + @"','" + sRemark + @"',0,'" + sKind1 + @"','" + sKind2 + @"','','" + sReserve1 + @"'," + sUnit + @",'" + sDepreciationRate + @"','" + sReserve2 + @"','" +
                                                       sReserve3 + @"','" + sReserve4 + @"','" + sReserve5 + "' from DIC_A4";
                            }
                            // Deeper row: first child, so the previous code gets 0001 appended.
                            if (ilayer < row["资产分类层级编号"].ToString().Trim().Length)//如果上层级小于自身等级，在原先基础上自增
                            {
                                sql = @"insert into DIC_A4(DIC_A4_10, DIC_A4_20, DIC_A4_30, DIC_A4_40, DIC_A4_50, DIC_A4_60, DIC_A4_70, DIC_A4_80, 
                                                            DIC_A4_90, DIC_A4_100, DIC_A4_110, DIC_A4_120, DIC_A4_130, DIC_A4_140, 
                                                            DIC_A4_150, DIC_A4_170, DIC_A4_180, DIC_A4_190, DIC_A4_200, DIC_A4_210, DIC_A4_220) 
                                                    select isnull(max(DIC_A4_10)+1,1),'" + maxInfoBefore + @"0001','" + sAssetCode + @"','" + sCodeName + @"','" + sCodeNameEn + @"'," + sOrder + "," + sDepreciationLife + @",'','" +
                                                        sMeasurementUnit + @"','" + sRemark + @"',0,'" + sKind1 + @"','" + sKind2 + @"','','" + sReserve1 + @"'," + sUnit + @",'" + sDepreciationRate + @"','" + sReserve2 + @"','" +
                                                       sReserve3 + @"','" + sReserve4 + @"','" + sReserve5 + "' from DIC_A4";
                            }
                        }

                        // A malformed literal in sOrder, sDepreciationLife or sUnit would fail
                        // here. The exception leaves earlier rows in place and ends in the catch.
                        DataAccessor.ExecuteNonQuery(sql);

                        // Links the new DIC_A4 row to the lot. It reads max(DIC_A4_10), so it must
                        // follow the insert directly.
                        string sql2 = "insert into BAS_B2 select " + lotId + ",max(DIC_A4_10) from DIC_A4";
                        DataAccessor.ExecuteNonQuery(sql2);

                        // Taken from the raw trimmed cell; it decides the next row's branch.
                        ilayer = row["资产分类层级编号"].ToString().Trim().Length;


                        #region 路径生成
                        // Rebuilds DIC_A4_160 as the dash-joined path of DIC_A4_40 names, after
                        // every row, with the same level-by-level scheme as the other imports.
                        List<string> execListNext = new List<string>();
                        string sqlMaxSql = "SELECT max(len(DIC_A4_20)) as changlie FROM DIC_A4";
                        Object objdepartmentPath = DataAccessor.ExecuteScalar(sqlMaxSql);
                        if (objdepartmentPath != null)
                        {
                            int iMaxLen = Convert.ToInt32(objdepartmentPath) / 4;
                            for (int i = 1; i <= iMaxLen; i++)
                            {
                                if (i == 1)
                                {
                                    // Top-level classes take their own name as their path.
                                    string sqlDepartmentPath = "update dic_a4 set dic_a4_160=dic_a4_40 where len(dic_a4_20)=4";
                                    execListNext.Add(sqlDepartmentPath);
                                }
                                else
                                {
                                    // For level i, SUBSTRING(code,0,i*4-3) gives the first i*4-4
                                    // characters, which is the parent's code.
                                    int ilen = i * 4 - 3;
                                    int ilensurplus = i * 4;
                                    string sqlDepartmentPath = "update dic_a4 set dic_a4_160=" +
                                        "   (select top 1 A.dic_a4_160+'-'+dic_a4.dic_a4_40 from dic_a4 A" +
                                        "   WHERE A.dic_a4_20=SUBSTRING(dic_a4.dic_a4_20,0," + ilen + ")) WHERE LEN(dic_a4_20)=" + ilensurplus;
                                    execListNext.Add(sqlDepartmentPath);
                                }
                            }
                            // Blanks all paths so the concatenations start from empty text, then
                            // applies the level-ordered list.
                            DataAccessor.ExecuteNonQuery("update dic_a4 set dic_a4_160=''");
                            DataAccessor.ExecuteNonQuery(execListNext);

                            // The success fields are only set when the depth query returns a
                            // value, and only after at least one row has been inserted.
                            result.inum = 1;
                            result.resultNum = "1";
                            result.resultMsg = "资产分类导入成功！";
                        }
                        #endregion
                    }
                }
                dtdict = null;
                dtFromExcelData = null;
            }
            catch (Exception ex)
            {
                // Removes only the lot row. DIC_A4 rows and BAS_B2 links written before the
                // failure remain.
                DataAccessor.ExecuteNonQuery("delete from bas_b1 where bas_b1_10=" + lotId);
                result.inum = -1;
                result.resultNum = "-1";
                result.resultMsg = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 资产类别导入
        /// </summary>
        /// <param name="sExcelPath"></param>
        /// <param name="lotId"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public MsResult InsertForAssetCategory(string sExcelPath, string sSheetName, int lotId, string fileType)
        {
            MsResult result = new MsResult();
            try
            {
                // No dictionary cache is loaded here; the unit is resolved row by row through
                // GetUnitCodeByName. The DIC_H1 inserts name no columns, so their values must
                // follow the table's column order exactly, which the trailing run of nulls fills
                // out.
                DataTable dtFromExcelData = NPOIHelper.RenderDataTableFromExcel(sExcelPath, fileType, 0, 0);

                int ilayer = 0;

                SortedList<int, int> sl = new SortedList<int, int>();
                foreach (DataRow row in dtFromExcelData.Rows)
                {
                    // Rows with an empty 中文名称 are skipped without touching ilayer.
                    if (row["中文名称"].ToString().Trim() == "")
                    {
                        continue;
                    }
                    else
                    {
                        // 资产分类编号 serves both as the stored number and, through its length, as the
                        // layer code that drives the branches below.
                        string sAssetCode = EscapeSqlText(row["资产分类编号"].ToString().Trim());
                        string sCodeName = Common.ClearSpecialChar(row["中文名称"].ToString().Trim(), ReplaceType.special);
                        string sCodeNameEn = Common.ClearSpecialChar(row["英文名称"].ToString().Trim(), ReplaceType.special);
                        string sOrder = Common.ClearSpecialChar(row["显示顺序"].ToString().Trim(), ReplaceType.special);
                        string sDepreciationLife1 = Common.ClearSpecialChar(row["折旧年限(上市)"].ToString().Trim(), ReplaceType.special);
                        string sDepreciationLife2 = Common.ClearSpecialChar(row["折旧年限(非上市)"].ToString().Trim(), ReplaceType.special);
                        // ToSqlNumber turns empty cells into null and throws on text that is not a
                        // number, which ends the whole import in the catch.
                        sOrder = ToSqlNumber(sOrder);
                        sDepreciationLife1 = ToSqlNumber(sDepreciationLife1);
                        sDepreciationLife2 = ToSqlNumber(sDepreciationLife2);

                        string sRemark = Common.ClearSpecialChar(row["备注"].ToString().Trim(), ReplaceType.special);
                        string sMeasurementUnit = Common.ClearSpecialChar(row["计量单位"].ToString().Trim(), ReplaceType.special);

                        string sql = "";
                        string maxInfoBefore = "";
                        // A deeper 资产分类编号 length is mapped one level below the deepest known
                        // mapping.
                        if (ilayer < row["资产分类编号"].ToString().Trim().Length && ilayer != 0)
                        {
                            if (!sl.ContainsKey(row["资产分类编号"].ToString().Trim().Length))
                            {
                                sl.Add(row["资产分类编号"].ToString().Trim().Length, sl.Values[sl.Count - 1] + 4);
                            }
                        }

                        // The first row continues after the highest 4-character DIC_H1_20 code, or
                        // starts at 0001 on an empty table.
                        if (ilayer == 0)//第一次
                        {
                            //层级信息不存在添加
                            if (!sl.ContainsKey(row["资产分类编号"].ToString().Trim().Length))
                            {
                                sl.Add(row["资产分类编号"].ToString().Trim().Length, 4);
                            }

                            //获取父类层级
                            Object objBeforeMax = DataAccessor.ExecuteScalar("select max(DIC_H1_20) from DIC_h1 where len(DIC_H1_20)=4");
                            maxInfoBefore = objBeforeMax == null ? "" : objBeforeMax.ToString().Trim();
                            // GetUnitCodeByName returns either a quoted code or bare null, so it
                            // is placed in the SQL without extra quotes. The 0 after the remark is
                            // followed by thirteen nulls.
                            if (maxInfoBefore == "")//第一次只能添加下一层次
                                sql = "insert into DIC_H1 select isnull(max(DIC_H1_10)+1,1),'0001','" + sAssetCode + @"','" + sCodeName + @"','" + sCodeNameEn + @"'," + sOrder + "," + sDepreciationLife1 + @"," + sDepreciationLife2 + @"," + GetUnitCodeByName(sMeasurementUnit) + @",'" +
                                               sRemark + @"',0,null,null,null,null,null,null,null,null,null,null,null,null,null from DIC_H1";
                            else
                                sql = "insert into DIC_H1 select isnull(max(DIC_H1_10)+1,1),'" + TransTo4Len(maxInfoBefore) + @"','" + sAssetCode + @"','" + sCodeName + @"','" + sCodeNameEn + @"'," + sOrder + "," + sDepreciationLife1 + @"," + sDepreciationLife2 + @"," + GetUnitCodeByName(sMeasurementUnit) + @",'" +
                                             sRemark + @"',0,null,null,null,null,null,null,null,null,null,null,null,null,null from DIC_H1";
                        }
                        else
                        {
                            //获取父类层级
                            maxInfoBefore = DataAccessor.ExecuteScalar("select DIC_h1_20 from DIC_h1 where DIC_h1_10=(select max(DIC_h1_10) from DIC_h1)").ToString().Trim();

                            // Sibling of the row with the highest DIC_h1_10: the last four digits
                            // advance, so 00010009 becomes 00010010.
                            if (ilayer == row["资产分类编号"].ToString().Trim().Length)//如果上层级与自身等级相等，除最后4位之外，给相同值
                            {
                                sql = @"insert into DIC_h1 select isnull(max(DIC_h1_10)+1,1),'" + maxInfoBefore.Substring(0, maxInfoBefore.Length - 4) + TransTo4Len(maxInfoBefore.Substring(maxInfoBefore.Length - 4)) + @"','" + sAssetCode + @"','" + sCodeName + @"','" + sCodeNameEn + @"'," + sOrder + "," + sDepreciationLife1 + @"," + sDepreciationLife2 + @"," + GetUnitCodeByName(sMeasurementUnit) + @",'" +
                                                      sRemark + @"',0,null,null,null,null,null,null,null,null,null,null,null,null,null from DIC_h1";
                            }

                            // Shallower row: continues after the highest stored code of the length
                            // mapped in sl; an unmapped length throws KeyNotFoundException.
                            if (ilayer > row["资产分类编号"].ToString().Trim().Length)//如果上层级大于自身等级，去层级信息，获取最大值，最后四位加一，其他给相同值
                            {
                                string maxInfoMid = DataAccessor.ExecuteScalar("select max(DIC_h1_20) from DIC_h1 where len(DIC_h1_20)=" + sl[row["资产分类编号"].ToString().Trim().Length]).ToString().Trim();

                                sql = @"insert into DIC_h1 select isnull(max(DIC_h1_10)+1,1),'" + maxInfoMid.Substring(0, maxInfoMid.Length - 4) + TransTo4Len(maxInfoMid.Substring(maxInfoMid.Length - 4)) + @"','" + sAssetCode + @"','" + sCodeName + @"','" + sCodeNameEn + @"'," + sOrder + "," + sDepreciationLife1 + @"," + sDepreciationLife2 + @"," + GetUnitCodeByName(sMeasurementUnit) + @",'" +
                                                     sRemark + @"',0,null,null,null,null,null,null,null,null,null,null,null,null,null from DIC_h1";
                            }
                            // Deeper row: the previous row's code with 0001 appended.
                            if (ilayer < row["资产分类编号"].ToString().Trim().Length)//如果上层级小于自身等级，在原先基础上自增
                            {
                                sql = "insert into DIC_h1 select isnull(max(DIC_h1_10)+1,1),'" + maxInfoBefore + "0001','" + sAssetCode + @"','" + sCodeName + @"','" + sCodeNameEn + @"'," + sOrder + "," + sDepreciationLife1 + @"," + sDepreciationLife2 + @"," + GetUnitCodeByName(sMeasurementUnit) + @",'" +
                                                   sRemark + @"',0,null,null,null,null,null,null,null,null,null,null,null,null,null from DIC_h1";
                            }
                        }

                        // Each insert runs immediately, so the next row's maxInfoBefore query sees
                        // it.
                        DataAccessor.ExecuteNonQuery(sql);

                        // Links the new DIC_h1 row to the lot through its maximum key, so it must
                        // run straight after the insert.
                        string sql2 = "insert into BAS_B2 select " + lotId + ",max(DIC_h1_10) from DIC_h1";
                        DataAccessor.ExecuteNonQuery(sql2);

                        // The next row's branch compares against this length.
                        ilayer = row["资产分类编号"].ToString().Trim().Length;

                        // Success is set after each inserted row. No path column is rebuilt for
                        // this table.
                        result.inum = 1;
                        result.resultNum = "1";
                        result.resultMsg = "资产分类导入成功！";
                    }
                }
                dtFromExcelData = null;
                sl = null;

            }
            catch (Exception ex1)
            {
                // Only the lot row is deleted; DIC_H1 rows and links already written remain.
                DataAccessor.ExecuteNonQuery("delete from bas_b1 where bas_b1_10=" + lotId);
                result.inum = -1;
                result.resultNum = "-1";
                result.resultMsg = ex1.Message;
            }
            return result;
        }

        /// <summary>
        /// 根据资产类别计量单位名称获取其编码
        /// </summary>
        /// <param name="unitName"></param>
        /// <returns></returns>
        public string GetUnitCodeByName(string unitName)
        {
            // Looks up the unit name among BAS_A1 entries whose BAS_A1_20 is 015 and returns their
            // BAS_A1_30 code. unitName must not be null, since Trim is called on it.
            Object objCode = DataAccessor.ExecuteScalar("select BAS_A1_30 from BAS_A1 where BAS_A1_20='015' and BAS_A1_40='" + EscapeSqlText(unitName.Trim()) + "'");
            // Both a missing row (null) and a null column (DBNull) give the bare keyword null.
            // Otherwise the code comes back already wrapped in quotes, so code ab becomes 'ab'.
            if (objCode == null || objCode == DBNull.Value)
            {
                return "null";
            }
            else
            {
                return "'" + objCode.ToString().Trim() + "'";
            }
        }

        /// <summary>
        /// 区域导入
        /// </summary>
        /// <param name="sExcelPath"></param>
        /// <param name="lotId"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public MsResult InsertForArea(string sExcelPath, string sSheetName, int lotId, string fileType)
        {
            MsResult result = new MsResult();
            // The dictionary and the sheet are loaded before the try. A failure here reaches the
            // caller as an exception, and no lot row is deleted.
            DataTable dtdict = DataAccessor.ExecuteDataSet("select bas_a1_30,bas_a1_40,bas_a1_60 from bas_a1 where bas_a1_60<>1").Tables[0];
            DataTable dtFromExcelData = NPOIHelper.RenderDataTableFromExcel(sExcelPath, fileType, 0, 0);

            int ilayer = 0;
            // Same layer-length map as the other tree imports: the first length maps to 4, and
            // each new deeper one to the deepest mapping plus 4.
            SortedList<int, int> sl = new SortedList<int, int>();
            try
            {
                foreach (DataRow row in dtFromExcelData.Rows)
                {
                    // Rows with an empty 区域名称 are skipped and leave ilayer unchanged.
                    if (row["区域名称"].ToString().Trim() == "")
                    {
                        continue;
                    }
                    else
                    {
                        string sAreaName = Common.ClearSpecialChar(row["区域名称"].ToString().Trim(), ReplaceType.special);
                        string sAreaNameEn = Common.ClearSpecialChar(row["英文名称"].ToString().Trim(), ReplaceType.special);
                        // Here the area number and layer number pass through ClearSpecialChar, not
                        // EscapeSqlText.
                        string sCode = Common.ClearSpecialChar(row["区域编号"].ToString().Trim(), ReplaceType.special);
                        string sLayer = Common.ClearSpecialChar(row["区域层级编号"].ToString().Trim(), ReplaceType.special);
                        string sOrder = Common.ClearSpecialChar(row["显示顺序"].ToString().Trim(), ReplaceType.special);
                        string sReserve1 = Common.ClearSpecialChar(row["备用1"].ToString().Trim(), ReplaceType.special);
                        string sReserve2 = Common.ClearSpecialChar(row["备用2"].ToString().Trim(), ReplaceType.special);
                        string sReserve3 = Common.ClearSpecialChar(row["备用3"].ToString().Trim(), ReplaceType.special);
                        string sReserve4 = Common.ClearSpecialChar(row["备用4"].ToString().Trim(), ReplaceType.special);
                        string sKind1 = string.Empty;
                        if (!string.IsNullOrEmpty(row["分类码1"].ToString().Trim()))
                        {
                            DataRow[] row1 = dtdict.Select(" bas_a1_40='" + row["分类码1"].ToString().Trim() + "'");
                            sKind1 = row1.Length > 0 ? row1[0]["bas_a1_30"].ToString() : "";
                            row1 = null;
                        }
                        else
                        {
                            sKind1 = string.Empty;
                        }
                        string sKind2 = string.Empty;
                        if (!string.IsNullOrEmpty(row["分类码2"].ToString().Trim()))
                        {
                            DataRow[] row2 = dtdict.Select(" bas_a1_40='" + row["分类码2"].ToString().Trim() + "'");
                            sKind2 = row2.Length > 0 ? row2[0]["bas_a1_30"].ToString() : "";
                            row2 = null;
                        }
                        else
                        {
                            sKind2 = string.Empty;
                        }

                        string sql = "";
                        string maxInfoBefore = "";
                        // Layer lengths come from the cleaned sLayer, while the shallower branch's
                        // sl lookup re-reads the raw cell. Both must give the same length, or the
                        // key is not found.
                        if (ilayer < sLayer.Length && ilayer != 0)
                        {
                            if (!sl.ContainsKey(sLayer.Length))
                            {
                                sl.Add(sLayer.Trim().Length, sl.Values[sl.Count - 1] + 4);
                            }
                        }

                        // The first row continues after the highest 4-character DIC_I1_20, or gets
                        // 0001 when the table has none.
                        if (ilayer == 0)//第一次
                        {
                            //层级信息不存在添加
                            if (!sl.ContainsKey(sLayer.Trim().Length))
                            {
                                sl.Add(sLayer.Trim().Length, 4);
                            }

                            //获取父类层级
                            Object objBeforeMax = DataAccessor.ExecuteScalar("select max(DIC_I1_20) from DIC_I1 where len(DIC_I1_20)=4");
                            maxInfoBefore = objBeforeMax == null ? "" : objBeforeMax.ToString().Trim();
                            // Every branch writes 0 into DIC_I1_110; InsertForSupply looks areas
                            // up only among rows with DIC_I1_110 = 0.
                            if (maxInfoBefore == "")//第一次只能添加下一层次
                                sql = @" insert into DIC_I1(DIC_I1_10, DIC_I1_20, DIC_I1_30, DIC_I1_40, DIC_I1_50, DIC_I1_60, 
                                                                DIC_I1_70, DIC_I1_80, DIC_I1_90, DIC_I1_100, DIC_I1_110, DIC_I1_120, 
                                                                DIC_I1_130) 
                                                           select isnull(max(DIC_I1_10)+1,1),'0001','" + sCode + @"','" + sAreaName + @"','" +
                                                            sAreaNameEn + @"','" + sOrder + @"','" + sReserve1 + @"','" + sReserve2 + @"','" + sReserve3 + @"','" +
                                                            sReserve4 + @"', 0,'" + sKind1 + @"','" + sKind2 + "' from DIC_I1";
                            else
                                sql = @" insert into DIC_I1(DIC_I1_10, DIC_I1_20, DIC_I1_30, DIC_I1_40, DIC_I1_50, DIC_I1_60, 
                                                        DIC_I1_70, DIC_I1_80, DIC_I1_90, DIC_I1_100, DIC_I1_110, DIC_I1_120, 
                                                        DIC_I1_130) 
                                                     select isnull(max(DIC_I1_10)+1,1),'" + TransTo4Len(maxInfoBefore) + @"','" + sCode + @"','" + sAreaName + @"','" +
                                                      sAreaNameEn + @"'," + ToSqlNumber(sOrder) + @",'" + sReserve1 + @"','" + sReserve2 + @"','" + sReserve3 + @"','" +
                                                      sReserve4 + @"', 0,'" + sKind1 + @"','" + sKind2 + "' from DIC_I1";
                        }
                        else
                        {
                            //获取父类层级
                            maxInfoBefore = DataAccessor.ExecuteScalar("select DIC_I1_20 from DIC_I1 where DIC_I1_10=(select max(DIC_I1_10) from DIC_I1)").ToString().Trim();

                            // Sibling of the row with the highest DIC_I1_10: prefix kept, last
                            // four digits advanced.
                            if (ilayer == sLayer.Trim().Length)//如果上层级与自身等级相等，除最后4位之外，给相同值
                            {
                                sql = @"insert into DIC_I1(DIC_I1_10, DIC_I1_20, DIC_I1_30, DIC_I1_40, DIC_I1_50, DIC_I1_60, 
                                                        DIC_I1_70, DIC_I1_80, DIC_I1_90, DIC_I1_100, DIC_I1_110, DIC_I1_120, 
                                                        DIC_I1_130)   
                                                    select isnull(max(DIC_I1_10)+1,1),'" + maxInfoBefore.Substring(0, maxInfoBefore.Length - 4) + TransTo4Len(maxInfoBefore.Substring(maxInfoBefore.Length - 4)) + @"', '" + sCode + @"','" + sAreaName + @"','" +
                                                   sAreaNameEn + @"'," + ToSqlNumber(sOrder) + @",'" + sReserve1 + @"','" + sReserve2 + @"','" + sReserve3 + @"','" + sReserve4 + @"', 0,'" + sKind1 + @"','" + sKind2 + "' from DIC_I1";
                            }

                            // Shallower row: continues after the highest DIC_I1_20 of the length
                            // that sl maps this layer length to.
                            if (ilayer > sLayer.Trim().Length)//如果上层级大于自身等级，去层级信息，获取最大值，最后四位加一，其他给相同值
                            {
                                // Indexed by the raw cell's length. If that length was never
                                // registered, the indexer throws KeyNotFoundException.
                                string maxInfoMid = DataAccessor.ExecuteScalar("select max(DIC_I1_20) from DIC_I1 where len(DIC_I1_20)=" + sl[row["区域层级编号"].ToString().Trim().Length]).ToString().Trim();
                                sql = @" insert into DIC_I1(DIC_I1_10, DIC_I1_20, DIC_I1_30, DIC_I1_40, DIC_I1_50, DIC_I1_60, 
                                                        DIC_I1_70, DIC_I1_80, DIC_I1_90, DIC_I1_100, DIC_I1_110, DIC_I1_120, 
                                                        DIC_I1_130) 
                                                    select isnull(max(DIC_I1_10)+1,1),'" + maxInfoMid.Substring(0, maxInfoMid.Length - 4) + TransTo4Len(maxInfoMid.Substring(maxInfoMid.Length - 4)) + @"', '" + sCode + @"','" + sAreaName + @"','" +
                                                   sAreaNameEn + @"'," + ToSqlNumber(sOrder) + @",'" + sReserve1 + @"','" + sReserve2 + @"','" + sReserve3 + @"','" + sReserve4 + @"', 0,'" + sKind1 + @"','" + sKind2 + "' from DIC_I1";
                            }
                            // Deeper row: the previous row's code followed by 0001.
                            if (ilayer < sLayer.Trim().Length)//如果上层级小于自身等级，在原先基础上自增
                            {
                                sql = @"insert into DIC_I1(DIC_I1_10, DIC_I1_20, DIC_I1_30, DIC_I1_40, DIC_I1_50, DIC_I1_60, 
                                                        DIC_I1_70, DIC_I1_80, DIC_I1_90, DIC_I1_100, DIC_I1_110, DIC_I1_120, 
                                                        DIC_I1_130) 
                                                    select isnull(max(DIC_I1_10)+1,1),'" + maxInfoBefore + @"0001','" + sCode + @"','" + sAreaName + @"','" + sAreaNameEn + @"'," + ToSqlNumber(sOrder)
                                                    + @",'" + sReserve1 + @"','" + sReserve2 + @"','" + sReserve3 + @"','" +
                                                       sReserve4 + @"', 0,'" + sKind1 + @"','" + sKind2 + "' from DIC_I1";
                            }
                        }

                        // Runs the insert at once, so the next row's maxInfoBefore query already
                        // sees this row.
                        DataAccessor.ExecuteNonQuery(sql);

                        // Links the new DIC_I1 row to the lot. It must follow the insert while
                        // max(DIC_I1_10) is still this row.
                        string sql3 = "insert into BAS_B2 select " + lotId + ",max(DIC_I1_10) from DIC_I1";
                        DataAccessor.ExecuteNonQuery(sql3);

                        // Based on the cleaned layer text; it decides the next row's branch.
                        ilayer = sLayer.Trim().Length;
                    }
                }
                // Set after the loop, so it also reports success when every row was skipped. No
                // path column is rebuilt for areas.
                result.inum = 1;
                result.resultNum = "1";
                result.resultMsg = "资产分类导入成功！";

                dtdict = null;
                dtFromExcelData = null;
                sl = null;
            }
            catch (Exception ex)
            {
                // Removes only the lot row; areas and links inserted before the failure stay.
                DataAccessor.ExecuteNonQuery("delete from bas_b1 where bas_b1_10=" + lotId);
                result.inum = -1;
                result.resultNum = "-1";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 供应商导入
        /// </summary>
        /// <param name="sExcelPath"></param>
        /// <param name="lotId"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public MsResult InsertForSupply(string sExcelPath, string sSheetName, int lotId, string fileType)
        {
            MsResult result = new MsResult();
            try
            {
                // Dictionary cache for the classification codes; the first match on bas_a1_40
                // supplies bas_a1_30.
                DataTable dtdict = DataAccessor.ExecuteDataSet("select bas_a1_30,bas_a1_40,bas_a1_60 from bas_a1 where bas_a1_60<>1").Tables[0];
                // Caches the areas with DIC_I1_110 = 0, so a supplier's 所属区域 can be matched on the
                // area name DIC_I1_40 and stored as the area id DIC_I1_10.
                DataTable dtDictArea = DataAccessor.ExecuteDataSet("select DIC_I1_10, DIC_I1_20, DIC_I1_30, DIC_I1_40, DIC_I1_50, DIC_I1_60, DIC_I1_70, DIC_I1_80, DIC_I1_90, DIC_I1_100,"
                                + "DIC_I1_110, DIC_I1_120, DIC_I1_130, DIC_I1_140, DIC_I1_150, DIC_I1_160, DIC_I1_170, DIC_I1_180 from DIC_I1 where DIC_I1_110=0").Tables[0];

                DataTable dtFromExcelData = NPOIHelper.RenderDataTableFromExcel(sExcelPath, fileType, 0, 0);

                // Statements are only collected during the loop and run in one call afterwards. No
                // supplier is written while rows are read, so no supplier gets a hierarchy code.
                List<string> execList = new List<string>();
                foreach (DataRow row in dtFromExcelData.Rows)
                {
                    // Rows with an empty 供应商名称 add nothing to the batch.
                    if (row["供应商名称"].ToString().Trim() == "")
                    {
                        continue;
                    }
                    else
                    {

                        string sSupplyName = Common.ClearSpecialChar(row["供应商名称"].ToString().Trim(), ReplaceType.special);
                        // The type text only gets its quotes doubled, because it is compared
                        // inside a subquery rather than stored.
                        string sSupplyType = EscapeSqlText(row["供应商类型"].ToString().Trim());
                        string sSupplyLegal = Common.ClearSpecialChar(row["法定代表人"].ToString().Trim(), ReplaceType.special);
                        string sSupplyAddress = Common.ClearSpecialChar(row["地址"].ToString().Trim(), ReplaceType.special);
                        string sSupplyPost = Common.ClearSpecialChar(row["邮编"].ToString().Trim(), ReplaceType.special);
                        string sSupplyLinkMan = Common.ClearSpecialChar(row["项目联系人"].ToString().Trim(), ReplaceType.special);
                        string sSupplyTel = Common.ClearSpecialChar(row["电话"].ToString().Trim(), ReplaceType.special);
                        string sSupplyFax = Common.ClearSpecialChar(row["传真"].ToString().Trim(), ReplaceType.special);
                        string sRemark = Common.ClearSpecialChar(row["备注"].ToString().Trim(), ReplaceType.special);
                        string sBank = Common.ClearSpecialChar(row["开户银行"].ToString().Trim(), ReplaceType.special);
                        string sBankAccount = Common.ClearSpecialChar(row["开户银行账号"].ToString().Trim(), ReplaceType.special);
                        string sReserve1 = Common.ClearSpecialChar(row["备用1"].ToString().Trim(), ReplaceType.special);
                        string sReserve2 = Common.ClearSpecialChar(row["备用2"].ToString().Trim(), ReplaceType.special);
                        string sReserve3 = Common.ClearSpecialChar(row["备用3"].ToString().Trim(), ReplaceType.special);
                        string sReserve4 = Common.ClearSpecialChar(row["备用4"].ToString().Trim(), ReplaceType.special);
                        string sArea = string.Empty;
                        if (!string.IsNullOrEmpty(row["所属区域"].ToString().Trim()))
                        {
                            // An unknown area name stores an empty string in PVD_A1_140 instead of
                            // failing.
                            DataRow[] row1 = dtDictArea.Select(" DIC_I1_40='" + row["所属区域"].ToString().Trim() + "'");
                            sArea = row1.Length > 0 ? row1[0]["DIC_I1_10"].ToString() : "";
                            row1 = null;
                        }
                        else
                        {
                            sArea = string.Empty;
                        }
                        string sKind1 = string.Empty;
                        if (!string.IsNullOrEmpty(row["分类码1"].ToString().Trim()))
                        {
                            DataRow[] row1 = dtdict.Select(" bas_a1_40='" + row["分类码1"].ToString().Trim() + "'");
                            sKind1 = row1.Length > 0 ? row1[0]["bas_a1_30"].ToString() : "";
                            row1 = null;
                        }
                        else
                        {
                            sKind1 = string.Empty;
                        }
                        string sKind2 = string.Empty;
                        if (!string.IsNullOrEmpty(row["分类码2"].ToString().Trim()))
                        {
                            DataRow[] row1 = dtdict.Select(" bas_a1_40='" + row["分类码2"].ToString().Trim() + "'");
                            sKind2 = row1.Length > 0 ? row1[0]["bas_a1_30"].ToString() : "";
                            row1 = null;
                        }
                        else
                        {
                            sKind2 = string.Empty;
                        }

                        // The supplier type is resolved inside the INSERT by a subquery on BAS_A1
                        // rows with BAS_A1_20 = '013', matched on name. No match gives NULL for
                        // PVD_A1_30; several matches make SQL Server reject the scalar subquery.
                        // PVD_A1_110 is written as the text '0'.
                        string sql = " insert into PVD_A1( PVD_A1_10, PVD_A1_20, PVD_A1_30, PVD_A1_40, PVD_A1_50, PVD_A1_60,  "
                             + "PVD_A1_70, PVD_A1_80, PVD_A1_90, PVD_A1_100, PVD_A1_110, PVD_A1_120, PVD_A1_130,  "
                             + "PVD_A1_140, PVD_A1_150, PVD_A1_170, PVD_A1_180, PVD_A1_190, PVD_A1_200, PVD_A1_210, PVD_A1_220, "
                             + "PVD_A1_230, PVD_A1_240, PVD_A1_250)  "
                             + "select isnull(max(PVD_A1_10)+1,1),'" + sSupplyName + @"',(select BAS_A1_30 from BAS_A1 " +
                             "" + " where BAS_A1_20='013' and BAS_A1_40='" + sSupplyType + @"'),'" + sSupplyLegal + @"','" + sSupplyAddress + @"','" + sSupplyPost + @"','" + sSupplyLinkMan + @"','" +
                             sSupplyTel + @"','" + sSupplyFax + @"','" + sRemark + @"','0','" + sBank + @"','" +
                             sBankAccount + @"','" + sArea + @"',null,null,null,'" + sReserve1 + @"','" + sReserve2 + @"','" +
                             "" + sReserve3 + @"','" + sReserve4 + @"','','" + sKind1 + @"','" + sKind2 + @"' from PVD_A1";
                        // The link reads max(PVD_A1_10), so each link must be queued directly
                        // after its insert. With rows A and B the list is: insert A, link A,
                        // insert B, link B.
                        string sql2 = "insert into BAS_B2 select " + lotId + ",max(PVD_A1_10) from PVD_A1";
                        execList.Add(sql);
                        execList.Add(sql2);
                    }
                }

                // Success depends only on the count DataAccessor reports for the whole batch being
                // positive.
                int reCount = DataAccessor.ExecuteNonQuery(execList);
                if (reCount > 0)
                {
                    result.inum = 1;
                    result.resultNum = "1";
                    result.resultMsg = "供应商导入成功！";
                }
                else
                {
                    result.inum = -1;
                    result.resultNum = "-1";
                    result.resultMsg = "供应商导入失败！";
                }

                dtdict = null;
                dtDictArea = null;
                dtFromExcelData = null;
                execList = null;
            }
            catch (Exception ex)
            {
                // Removes only the lot row. Any part of the batch that was applied before the
                // exception stays.
                DataAccessor.ExecuteNonQuery("delete from bas_b1 where bas_b1_10=" + lotId);
                result.inum = -1;
                result.resultNum = "-1";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 财务所属部门导入
        /// </summary>
        /// <param name="sExcelPath"></param>
        /// <param name="lotId"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public MsResult InsertForFinanceDeptment(string sExcelPath, string sSheetName, int lotId, string fileType)
        {
            MsResult result = new MsResult();
            try
            {
                // Mirrors InsertForDepartment on DIC_H2. It writes no SYS_R5 relation, and its
                // catch removes only the lot row.
                DataTable dtFromExcelData = NPOIHelper.RenderDataTableFromExcel(sExcelPath, fileType, 0, 0);

                // Dictionary cache used to resolve 分类码1 and 分类码2 into DIC_H2_150 and DIC_H2_160.
                DataTable dtdict = DataAccessor.ExecuteDataSet("select bas_a1_30,bas_a1_40,bas_a1_60 from bas_a1 where bas_a1_60<>1").Tables[0];

                // Layer length of the last inserted row; 0 selects the first-row branch.
                int ilayer = 0;//用于筛选最大层级
                // Maps sheet layer-code lengths to generated code lengths: first length to 4, each
                // deeper one to the deepest mapping plus 4.
                SortedList<int, int> sl = new SortedList<int, int>();
                foreach (DataRow row in dtFromExcelData.Rows)
                {
                    // 部门名称 is cleaned untrimmed, but the skip test trims, so a name made only of
                    // spaces is skipped.
                    string sDepartmentName = Common.ClearSpecialChar(row["部门名称"].ToString(), ReplaceType.special);
                    string sDepartmentDec = Common.ClearSpecialChar(row["部门描述"].ToString().Trim(), ReplaceType.special);
                    string sDepartmentAb = Common.ClearSpecialChar(row["部门简称"].ToString().Trim(), ReplaceType.special);
                    string sOrderId = EscapeSqlText(row["顺序号"].ToString().Trim());
                    string sDepartmentCode = EscapeSqlText(row["部门编码"].ToString().Trim());
                    string sReserve1 = Common.ClearSpecialChar(row["备用1"].ToString(), ReplaceType.special);
                    string sReserve2 = Common.ClearSpecialChar(row["备用2"].ToString(), ReplaceType.special);
                    string sReserve3 = Common.ClearSpecialChar(row["备用3"].ToString(), ReplaceType.special);
                    string sReserve4 = Common.ClearSpecialChar(row["备用4"].ToString(), ReplaceType.special);
                    string sKind1 = string.Empty;
                    // Lookups run before the skip test, for every sheet row.
                    if (!string.IsNullOrEmpty(row["分类码1"].ToString().Trim()))
                    {
                        DataRow[] row1 = dtdict.Select(" bas_a1_40='" + row["分类码1"].ToString().Trim() + "'");
                        sKind1 = row1.Length > 0 ? row1[0]["bas_a1_30"].ToString() : "";
                        row1 = null;
                    }
                    else
                    {
                        sKind1 = string.Empty;
                    }
                    string sKind2 = string.Empty;
                    if (!string.IsNullOrEmpty(row["分类码2"].ToString().Trim()))
                    {
                        DataRow[] row1 = dtdict.Select(" bas_a1_40='" + row["分类码2"].ToString().Trim() + "'");
                        sKind2 = row1.Length > 0 ? row1[0]["bas_a1_30"].ToString() : "";
                        row1 = null;
                    }
                    else
                    {
                        sKind2 = string.Empty;
                    }
                    // A row needs both a name and a layer code; otherwise it is skipped and ilayer
                    // keeps the last inserted length.
                    if (row["部门名称"].ToString().Trim() == "" || row["部门层次编码"].ToString().Trim() == "")
                    {
                        continue;
                    }
                    else
                    {
                        string sql = "";
                        string maxInfoBefore = "";
                        // A deeper length not yet mapped is registered one level below the deepest
                        // known mapping.
                        if (ilayer < row["部门层次编码"].ToString().Trim().Length && ilayer != 0)
                        {
                            if (!sl.ContainsKey(row["部门层次编码"].ToString().Trim().Length))
                            {
                                sl.Add(row["部门层次编码"].ToString().Trim().Length, sl.Values[sl.Count - 1] + 4);
                            }
                        }

                        // The first inserted row continues after the highest 4-character
                        // DIC_H2_30, or starts at 0001.
                        if (ilayer == 0)//第一次
                        {
                            //层级信息不存在添加
                            if (!sl.ContainsKey(row["部门层次编码"].ToString().Trim().Length))
                            {
                                sl.Add(row["部门层次编码"].ToString().Trim().Length, 4);
                            }

                            //获取父类层级
                            Object objBeforeMax = DataAccessor.ExecuteScalar("select max(DIC_H2_30) from DIC_H2 where len(DIC_H2_30)=4");
                            maxInfoBefore = objBeforeMax == null ? "" : objBeforeMax.ToString().Trim();
                            // An empty maxInfoBefore means the table had no top-level code, since
                            // DBNull's ToString is empty. Otherwise the top code is advanced, so
                            // 0002 becomes 0003.
                            if (maxInfoBefore == "")//第一次只能添加下一层次
                                sql = @" insert into DIC_H2(DIC_H2_10,DIC_H2_20,DIC_H2_30,DIC_H2_40,DIC_H2_50,
                                                                                       DIC_H2_60,DIC_H2_70,DIC_H2_80,DIC_H2_90,DIC_H2_110,DIC_H2_120,DIC_H2_130,
                                                                                        DIC_H2_140,DIC_H2_150,DIC_H2_160) 
                                                        select isnull(max(DIC_H2_10)+1,1),'" + sDepartmentName + @"','0001','" + sDepartmentDec + @"',null,'" + sOrderId + @"',0,'" + sDepartmentCode + @"', '" + sDepartmentAb + @"','" + sReserve1 + @"','" + sReserve2 + @"','" + sReserve3 + @"','" + sReserve4 + @"', '" + sKind1 + @"','" + sKind2 + "' from DIC_H2";
                            else
                                sql = @" insert into DIC_H2(DIC_H2_10,DIC_H2_20,DIC_H2_30,DIC_H2_40,DIC_H2_50,
                                                                                       DIC_H2_60,DIC_H2_70,DIC_H2_80,DIC_H2_90,DIC_H2_110,DIC_H2_120,DIC_H2_130,
                                                                                        DIC_H2_140,DIC_H2_150,DIC_H2_160) 
                                                        select isnull(max(DIC_H2_10)+1,1),'" + sDepartmentName + @"','" + TransTo4Len(maxInfoBefore) + @"','" + sDepartmentDec + @"',null,'" + sOrderId + @"',0,'" + sDepartmentCode + @"','" + sDepartmentAb + @"','" + sReserve1 + @"','" + sReserve2 + @"', '" + sReserve3 + @"','" + sReserve4 + @"','" + sKind1 + @"', '" + sKind2 + "' from DIC_H2";
                        }
                        else
                        {
                            //获取父类层级
                            maxInfoBefore = DataAccessor.ExecuteScalar("select DIC_H2_30 from DIC_H2 where DIC_H2_10=(select max(DIC_H2_10) from DIC_H2)").ToString().Trim();

                            // Same depth as the previous row: sibling of the row with the highest
                            // DIC_H2_10, so 00030001 becomes 00030002.
                            if (ilayer == row["部门层次编码"].ToString().Trim().Length)//如果上层级与自身等级相等，除最后4位之外，给相同值
                            {
                                sql = @"insert into DIC_H2(DIC_H2_10,DIC_H2_20,DIC_H2_30,DIC_H2_40,DIC_H2_50,DIC_H2_60,DIC_H2_70,DIC_H2_80,DIC_H2_90,DIC_H2_110,DIC_H2_120,DIC_H2_130,DIC_H2_140,DIC_H2_150,DIC_H2_160) 
                                                select isnull(max(DIC_H2_10)+1,1),'" + sDepartmentName + @"','" + maxInfoBefore.Substring(0, maxInfoBefore.Length - 4) + TransTo4Len(maxInfoBefore.Substring(maxInfoBefore.Length - 4)) + @"','" + sDepartmentDec + @"',null,'" + sOrderId + @"',0,'" + sDepartmentCode + @"','" + sDepartmentAb + @"','" + sReserve1 + @"','" + sReserve2 + @"','" + sReserve3 + @"','" + sReserve4 + @"','" + sKind1 + @"','" + sKind2 + "' from DIC_H2";
                            }

                            // Shallower row: continues after the highest stored code of the length
                            // mapped in sl.
                            if (ilayer > row["部门层次编码"].ToString().Trim().Length)//如果上层级大于自身等级，去层级信息，获取最大值，最后四位加一，其他给相同值
                            {
                                // The sl key must exist, or KeyNotFoundException ends the import
                                // in the catch.
                                string maxInfoMid = DataAccessor.ExecuteScalar("select max(DIC_H2_30) from DIC_H2 where len(DIC_H2_30)=" + sl[row["部门层次编码"].ToString().Trim().Length]).ToString().Trim();

                                sql = @"insert into DIC_H2(DIC_H2_10,DIC_H2_20,DIC_H2_30,DIC_H2_40,DIC_H2_50,DIC_H2_60,DIC_H2_70,DIC_H2_80,DIC_H2_90,DIC_H2_110,DIC_H2_120,DIC_H2_130,DIC_H2_140,DIC_H2_150,DIC_H2_160) 
                                                select isnull(max(DIC_H2_10)+1,1),'" + sDepartmentName + @"','" + maxInfoMid.Substring(0, maxInfoMid.Length - 4) + TransTo4Len(maxInfoMid.Substring(maxInfoMid.Length - 4)) + @"','" + sDepartmentDec + @"',null,'" + sOrderId + @"',0,'" + sDepartmentCode + @"','" + sDepartmentAb + @"','" + sReserve1 + @"','" + sReserve2 + @"', '" + sReserve3 + @"','" + sReserve4 + @"','" + sKind1 + @"','" + sKind2 + "' from DIC_H2";
                            }
                            // Deeper row: the previous code plus 0001, so 0003 becomes 00030001.
                            if (ilayer < row["部门层次编码"].ToString().Trim().Length)//如果上层级小于自身等级，在原先基础上自增
                            {
                                sql = @"insert into DIC_H2(DIC_H2_10,DIC_H2_20,DIC_H2_30,DIC_H2_40,DIC_H2_50,DIC_H2_60,DIC_H2_70,DIC_H2_80,DIC_H2_90,DIC_H2_110,DIC_H2_120,DIC_H2_130,DIC_H2_140,DIC_H2_150,DIC_H2_160) 
                                                select isnull(max(DIC_H2_10)+1,1),'" + sDepartmentName + @"','" + maxInfoBefore + @"0001','" + sDepartmentDec + @"',null,'" + sOrderId + @"',0,'" + sDepartmentCode + @"','" + sDepartmentAb + @"','" + sReserve1 + @"','" + sReserve2 + @"','" + sReserve3 + @"','" + sReserve4 + @"','" + sKind1 + @"','" + sKind2 + "' from DIC_H2";
                            }
                        }

                        // Executes at once, so the next row's code queries see this row.
                        DataAccessor.ExecuteNonQuery(sql);

                        // Lot link through max(DIC_H2_10); it must follow the insert directly.
                        string sql3 = "insert into BAS_B2 select " + lotId + ",max(DIC_H2_10) from DIC_H2";
                        DataAccessor.ExecuteNonQuery(sql3);

                        // Recorded only for inserted rows; drives the next row's branch.
                        ilayer = row["部门层次编码"].ToString().Trim().Length;
                    }
                }

                #region 路径生成
                // The path DIC_H2_100 is rebuilt once, after all rows, from the names DIC_H2_20.
                List<string> execListNext = new List<string>();
                string sqlMaxSql = "SELECT max(len(DIC_H2_30)) as changlie FROM DIC_H2";
                Object objdepartmentPath = DataAccessor.ExecuteScalar(sqlMaxSql);
                if (objdepartmentPath != null)
                {
                    // Longest code length divided by 4: 16 characters give 4 levels.
                    int iMaxLen = Convert.ToInt32(objdepartmentPath) / 4;
                    for (int i = 1; i <= iMaxLen; i++)
                    {
                        if (i == 1)
                        {
                            // Top-level rows use their own name as their path.
                            string sqlDepartmentPath = "update DIC_H2 set DIC_H2_100=DIC_H2_20 where len(DIC_H2_30)=4";
                            execListNext.Add(sqlDepartmentPath);
                        }
                        else
                        {
                            // For level i, SUBSTRING(code,0,i*4-3) yields the first i*4-4
                            // characters, the parent's code. The child path is the parent path, a
                            // dash, and the child's name.
                            int ilen = i * 4 - 3;
                            int ilensurplus = i * 4;
                            string sqlDepartmentPath = "update DIC_H2 set DIC_H2_100=" +
                                "   (select top 1 A.DIC_H2_100+'-'+DIC_H2.DIC_H2_20 from DIC_H2 A" +
                                "   WHERE A.DIC_H2_30=SUBSTRING(DIC_H2.DIC_H2_30,0," + ilen + ")) WHERE LEN(DIC_H2_30)=" + ilensurplus;
                            execListNext.Add(sqlDepartmentPath);
                        }
                    }
                    // Blanks every path, then runs the level-ordered updates, so parents are
                    // filled before children read them.
                    DataAccessor.ExecuteNonQuery("update DIC_H2 set DIC_H2_100=''");
                    DataAccessor.ExecuteNonQuery(execListNext);

                    // Success is reported only when the depth query returned a value.
                    result.resultNum = "1";
                    result.inum = 1;
                    result.resultMsg = "财务所属部门导入成功！";

                    dtFromExcelData = null;
                    dtdict = null;
                }
                #endregion

            }
            catch (Exception ex)
            {
                // Only the lot row is deleted; DIC_H2 rows and their BAS_B2 links remain.
                DataAccessor.ExecuteNonQuery("delete from bas_b1 where bas_b1_10=" + lotId);
                result.resultNum = "-1";
                result.inum = -1;
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 编号加一后补足4位
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public string TransTo4Len(string number)
        {
            // null gives 0001. The tree imports check for empty text before calling, so they pass
            // only non-empty codes.
            if (number == null)
            {
                return "0001";
            }
            else
            {
                // Convert.ToInt32 accepts leading zeros, so "0041" gives 42. Empty or non-digit
                // text throws FormatException, which the import methods catch.
                int i = Convert.ToInt32(number) + 1;
                // Pads the incremented value to four digits: 7 becomes 0007, 42 becomes 0042,
                // 999+1 becomes 1000.
                if (i.ToString().Length == 1)
                {
                    return "000" + i;
                }
                else if (i.ToString().Length == 2)
                {
                    return "00" + i;
                }
                else if (i.ToString().Length == 3)
                {
                    return "0" + i;
                }
                else if (i.ToString().Length == 4)
                {
                    return "" + i;
                }
                // Reached only when the incremented value has five or more digits, such as 9999
                // giving 10000. The null then concatenates into the caller's SQL as nothing.
                return null;
            }
        }

        /// <summary>
        /// 职位导入
        /// </summary>
        /// <param name="sExcelPath"></param>
        /// <param name="lotId"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public MsResult InsertForPosition(string sExcelPath, string sSheetName, int lotId, string fileType)
        {
            MsResult result = new MsResult();
            try
            {
                // Positions form a flat list: each sheet row becomes one SYS_A3 row, with no
                // generated code and no layer handling.
                DataTable dtFromExcelData = NPOIHelper.RenderDataTableFromExcel(sExcelPath, fileType, 0, 0);

                // Dictionary cache used to resolve the three classification columns into
                // SYS_A3_130 to SYS_A3_150.
                DataTable dtdict = DataAccessor.ExecuteDataSet("select bas_a1_30,bas_a1_40,bas_a1_60 from bas_a1 where bas_a1_60<>1").Tables[0];

                List<string> execList = new List<string>();
                foreach (DataRow row in dtFromExcelData.Rows)
                {
                    // Rows with an empty 职位名称 add nothing to the batch.
                    if (row["职位名称"].ToString().Trim() == "")
                    {
                        continue;
                    }
                    else
                    {

                        // The position name is what InsertForUser later matches a user's 职位 cell
                        // against, in SYS_A3_20.
                        string sName = Common.ClearSpecialChar(row["职位名称"].ToString().Trim(), ReplaceType.special);
                        string sCode = Common.ClearSpecialChar(row["职位编号"].ToString().Trim(), ReplaceType.special);
                        string sDesc = Common.ClearSpecialChar(row["职位描述"].ToString().Trim(), ReplaceType.special);
                        string sReserve1 = Common.ClearSpecialChar(row["备用1"].ToString().Trim(), ReplaceType.special);
                        string sReserve2 = Common.ClearSpecialChar(row["备用2"].ToString().Trim(), ReplaceType.special);
                        string sReserve3 = Common.ClearSpecialChar(row["备用3"].ToString().Trim(), ReplaceType.special);
                        string sKind1 = string.Empty;
                        if (!string.IsNullOrEmpty(row["分类码1"].ToString().Trim()))
                        {
                            DataRow[] row1 = dtdict.Select(" bas_a1_40='" + row["分类码1"].ToString().Trim() + "'");
                            sKind1 = row1.Length > 0 ? row1[0]["bas_a1_30"].ToString() : "";
                            row1 = null;
                        }
                        else
                        {
                            sKind1 = string.Empty;
                        }
                        string sKind2 = string.Empty;
                        if (!string.IsNullOrEmpty(row["分类码2"].ToString().Trim()))
                        {
                            DataRow[] row1 = dtdict.Select(" bas_a1_40='" + row["分类码2"].ToString().Trim() + "'");
                            sKind2 = row1.Length > 0 ? row1[0]["bas_a1_30"].ToString() : "";
                            row1 = null;
                        }
                        else
                        {
                            sKind2 = string.Empty;
                        }
                        string sKind3 = string.Empty;
                        // A third classification code applies here; an unmatched code stores an
                        // empty string.
                        if (!string.IsNullOrEmpty(row["分类码3"].ToString().Trim()))
                        {
                            DataRow[] row1 = dtdict.Select(" bas_a1_40='" + row["分类码3"].ToString().Trim() + "'");
                            sKind3 = row1.Length > 0 ? row1[0]["bas_a1_30"].ToString() : "";
                            row1 = null;
                        }
                        else
                        {
                            sKind3 = string.Empty;
                        }

                        // count(*)+1 writes the number of existing positions plus one into
                        // SYS_A3_50. Because the batch runs in order, consecutive rows get
                        // consecutive values. SYS_A3_60 is 0, the value InsertForUser matches
                        // positions on.
                        string sql = @" insert into SYS_A3(SYS_A3_10,SYS_A3_20,SYS_A3_30,SYS_A3_40,SYS_A3_50,SYS_A3_60,SYS_A3_80,
                                                         SYS_A3_90,SYS_A3_100,SYS_A3_130,SYS_A3_140,SYS_A3_150)  
                                            select isnull(max(SYS_A3_10)+1,1),'" + sName + @"','" + sCode + @"','" + sDesc + @"',count(*)+1,0,'" + sReserve1 + @"','" + sReserve2 + @"','"
                           + sReserve3 + @"','" + sKind1 + @"','" + sKind2 + @"','" + sKind3 + "' from SYS_A3";

                        // SYS_R6 gets (1, new id) and BAS_B2 gets the lot link. Both read
                        // max(SYS_A3_10), so they are queued right after their insert.
                        string sql2 = "insert into SYS_R6 select 1,max(SYS_A3_10) from SYS_A3";
                        string sql3 = "insert into BAS_B2 select " + lotId + ",max(SYS_A3_10) from SYS_A3";

                        execList.Add(sql);
                        execList.Add(sql2);
                        execList.Add(sql3);
                    }
                }

                // All statements for all rows run in one call; a positive total counts as success.
                int reCount = DataAccessor.ExecuteNonQuery(execList);
                if (reCount > 0)
                {
                    result.inum = 1;
                    result.resultNum = "1";
                    result.resultMsg = "职位导入成功！";
                }
                else
                {
                    result.inum = -1;
                    result.resultNum = "-1";
                    result.resultMsg = "职位导入失败！";
                }

                dtdict = null;
                dtFromExcelData = null;

            }
            catch (Exception ex)
            {
                // Only the lot row is removed when the batch throws.
                DataAccessor.ExecuteNonQuery("delete from bas_b1 where bas_b1_10=" + lotId);
                result.inum = -1;
                result.resultNum = "-1";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 用户信息(人员信息)导入
        /// </summary>
        /// <param name="sExcelPath"></param>
        /// <param name="lotId"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public MsResult InsertForUser(string sExcelPath, string sSheetName, int lotId, string fileType)
        {
            MsResult result = new MsResult();
            try
            {
                // The user sheet must have columns such as 登录名, 编码, 姓名, 部门, 职位, 启用方式, 生效时间, 失效时间
                // and 语言, which are indexed below.
                DataTable dtFromExcelData = NPOIHelper.RenderDataTableFromExcel(sExcelPath, fileType, 0, 0);

                DataTable dtdict = DataAccessor.ExecuteDataSet("select bas_a1_30,bas_a1_40,bas_a1_60 from bas_a1 where bas_a1_60<>1").Tables[0];

                List<string> execList = new List<string>();

                // iCount ends as the number of duplicate login names, and icountall as the number
                // of rows that passed the duplicate check. Both only feed the final message.
                int iCount = 0;
                int icountall = 0;
                DataTable dtNewSource = null;
                // Verifyloginnameisrepeated fills ht with keys 1, 2, … mapped to the duplicate
                // login names, their quotes already doubled.
                System.Collections.Hashtable ht = new Hashtable();
                if (dtFromExcelData.Rows.Count > 0)
                {
                    // Runs only for a non-empty sheet. Otherwise dtNewSource stays null and the
                    // else branch below handles it.
                    dtNewSource = Verifyloginnameisrepeated(dtFromExcelData, ref ht);
                }

                if (dtNewSource != null && dtNewSource.Rows.Count > 0)
                {
                    // Counts every surviving row, including rows skipped next for an empty 登录名.
                    icountall = dtNewSource.Rows.Count;

                    foreach (DataRow row in dtNewSource.Rows)
                    {
                        // A row with an empty login name adds nothing to the batch.
                        if (row["登录名"].ToString().Trim() == "")
                        {
                            continue;
                        }
                        else
                        {
                            string sCode = Common.ClearSpecialChar(row["编码"].ToString().Trim(), ReplaceType.special);
                            string sLoginName = Common.ClearSpecialChar(row["登录名"].ToString().Trim(), ReplaceType.special);
                            string sName = Common.ClearSpecialChar(row["姓名"].ToString().Trim(), ReplaceType.special);
                            string sOrderId = Common.ClearSpecialChar(row["顺序号"].ToString().Trim(), ReplaceType.special);
                            string sDepartment = Common.ClearSpecialChar(row["部门"].ToString().Trim(), ReplaceType.special);
                            string sPosition = Common.ClearSpecialChar(row["职位"].ToString().Trim(), ReplaceType.special);
                            //启用方式
                            string sQyKind = string.Empty;
                            if (!string.IsNullOrEmpty(row["启用方式"].ToString().Trim()))
                            {
                                if (row["启用方式"].ToString().Trim().Equals("启用"))
                                {
                                    sQyKind = "910001";
                                }
                                else
                                {
                                    sQyKind = "910002";
                                }
                            }
                            else
                            {
                                sQyKind = "910002";
                            }

                            string sBeginTime = string.Empty;
                            // Dates are kept as the cell text, quote-doubled, and written quoted;
                            // an empty cell writes an empty string literal.
                            if (!string.IsNullOrEmpty(row["生效时间"].ToString().Trim()))
                            {
                                try
                                {
                                    sBeginTime = EscapeSqlText(row["生效时间"].ToString().Trim());
                                }
                                catch
                                {

                                }
                            }
                            string sEndTime = string.Empty;
                            if (!string.IsNullOrEmpty(row["失效时间"].ToString().Trim()))
                            {
                                try
                                {
                                    sEndTime = EscapeSqlText(row["失效时间"].ToString().Trim());
                                }
                                catch
                                {

                                }
                            }
                            string sBGTel = Common.ClearSpecialChar(row["办公电话"].ToString().Trim(), ReplaceType.special);
                            string sTel = Common.ClearSpecialChar(row["手机"].ToString().Trim(), ReplaceType.special);
                            string sEmail = Common.ClearSpecialChar(row["电子邮箱"].ToString().Trim(), ReplaceType.special);
                            string sRemark = Common.ClearSpecialChar(row["备注"].ToString().Trim(), ReplaceType.special);
                            string sReserve1 = Common.ClearSpecialChar(row["备用1"].ToString().Trim(), ReplaceType.special);
                            string sReserve2 = Common.ClearSpecialChar(row["备用2"].ToString().Trim(), ReplaceType.special);
                            string sReserve3 = Common.ClearSpecialChar(row["备用3"].ToString().Trim(), ReplaceType.special);
                            string sKind1 = string.Empty;
                            // The language cell and the three classification cells are resolved
                            // against the same dictionary cache. The language code goes into
                            // SYS_A1_150 and the classifications into SYS_A1_250 to SYS_A1_270.
                            if (!string.IsNullOrEmpty(row["语言"].ToString().Trim()))
                            {
                                DataRow[] row1 = dtdict.Select(" bas_a1_40='" + row["语言"].ToString().Trim() + "'");
                                sKind1 = row1.Length > 0 ? row1[0]["bas_a1_30"].ToString() : "";
                                row1 = null;
                            }
                            else
                            {
                                sKind1 = "";
                            }
                            string sKind2 = string.Empty;
                            if (!string.IsNullOrEmpty(row["分类码1"].ToString().Trim()))
                            {
                                DataRow[] row1 = dtdict.Select(" bas_a1_40='" + row["分类码1"].ToString().Trim() + "'");
                                sKind2 = row1.Length > 0 ? row1[0]["bas_a1_30"].ToString() : "";
                                row1 = null;
                            }
                            else
                            {
                                sKind2 = string.Empty;
                            }
                            string sKind3 = string.Empty;
                            if (!string.IsNullOrEmpty(row["分类码2"].ToString().Trim()))
                            {
                                DataRow[] row1 = dtdict.Select(" bas_a1_40='" + row["分类码2"].ToString().Trim() + "'");
                                sKind3 = row1.Length > 0 ? row1[0]["bas_a1_30"].ToString() : "";
                                row1 = null;
                            }
                            else
                            {
                                sKind3 = string.Empty;
                            }
                            string sKind4 = string.Empty;
                            if (!string.IsNullOrEmpty(row["分类码3"].ToString().Trim()))
                            {
                                DataRow[] row1 = dtdict.Select(" bas_a1_40='" + row["分类码3"].ToString().Trim() + "'");
                                sKind4 = row1.Length > 0 ? row1[0]["bas_a1_30"].ToString() : "";
                                row1 = null;
                            }
                            else
                            {
                                sKind4 = string.Empty;
                            }

                            // Fills SYS_A1_90 with 0, the value Verifyloginnameisrepeated filters
                            // existing users on. SYS_A1_80 gets the current row count plus one,
                            // and SYS_A1_30 a fixed literal.
                            string sql = "insert into SYS_A1(SYS_A1_10,SYS_A1_20,SYS_A1_30,SYS_A1_40,SYS_A1_50,SYS_A1_60,SYS_A1_70,SYS_A1_80,"
                                        + "SYS_A1_90, SYS_A1_120,SYS_A1_130, SYS_A1_140, SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, "
                                        + "SYS_A1_210, SYS_A1_220, SYS_A1_250, SYS_A1_260, SYS_A1_270) "
                                        + "select isnull(max(SYS_A1_10)+1,1),'" + sLoginName + "','B002C1B0A649F1DD','" + sName + "','" + sCode + "',0,null,count(*)+1,0,'" + sQyKind + "','" + sBeginTime + "','" + sEndTime + @"',
                                         '" + sKind1 + "','" + sBGTel + @"', '" + sTel + @"','" + sEmail + @"','" + sRemark + "','" + sReserve1 + "','" + sReserve2 + "','" + sReserve3 + "','" + sKind2
                                        + "','" + sKind3 + "','" + sKind4 + "' from SYS_A1";
                            // SYS_R3 gets (new user id, 1).
                            string sql2 = @"insert into SYS_R3 select max(SYS_A1_10),1 from SYS_A1";
                            // The department cell must equal a department's full dash-joined path
                            // in SYS_A2_100, as rebuilt by InsertForDepartment: Sales under Head
                            // is written Head-Sales, not Sales. This lookup runs now, while the
                            // inserts wait in execList.
                            Object Orderobj = DataAccessor.ExecuteScalar("select SYS_A2_10 from SYS_A2 where SYS_A2_100='" + sDepartment + "' and SYS_A2_70=0 ");
                            string sql3 = null;
                            // When no active department matches, no SYS_R1 row is queued for this
                            // user.
                            if (Orderobj != null)
                            {
                                sql3 = @"insert into SYS_R1 select max(SYS_A1_10),"
                                     + (Orderobj == null ? (0).ToString() : Convert.ToInt32(Orderobj).ToString()) + ",0 from SYS_A1";
                            }
                            // Positions are matched on their exact name in SYS_A3_20 among rows
                            // with SYS_A3_60 = 0.
                            Object Orderobj2 = DataAccessor.ExecuteScalar("select SYS_A3_10 from SYS_A3 where SYS_A3_20='" + sPosition + "' and SYS_A3_60=0 ");
                            string sql4 = null;
                            if (Orderobj2 != null)
                            {
                                sql4 = @"insert into SYS_R2 select max(SYS_A1_10)," + (Orderobj2 == null ? (0).ToString() : Convert.ToInt32(Orderobj2).ToString()) + ",0 from SYS_A1";
                            }


                            // Lot link for the user, used by DeleteLot to find the SYS_A1 row and
                            // its relation rows.
                            string sql5 = "insert into BAS_B2 select " + lotId + ",max(SYS_A1_10) from SYS_A1";

                            // Order matters: sql2 to sql5 all read max(SYS_A1_10), so they must
                            // follow this user's insert and come before the next user's insert.
                            execList.Add(sql);
                            execList.Add(sql2);

                            if (sql3 != null) { execList.Add(sql3); }
                            if (sql4 != null) { execList.Add(sql4); }
                            execList.Add(sql5);

                        }
                    }
                    // Duplicate names are joined with commas into a note on the lot row's
                    // BAS_B1_60, such as a,b followed by the fixed text. The names already have
                    // doubled quotes from the check.
                    if (ht.Count > 0)
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        foreach (var item in ht)
                        {
                            DictionaryEntry de = (DictionaryEntry)item;

                            sb.Append(de.Value.ToString()).Append(",");
                        }
                        string strDecNum = sb.ToString().TrimEnd(',') + "与已有登录名重复，未能导入，请更改后重新导入！";
                        string sqlUpadte = "update BAS_B1 set BAS_B1_60='" + strDecNum + "' where BAS_B1_10=" + lotId;
                        execList.Add(sqlUpadte);
                    }
                }
                else
                {
                    // No row passed the check. If duplicates caused that, only the lot note is
                    // queued.
                    if (ht.Count > 0)
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        foreach (var item in ht)
                        {
                            DictionaryEntry de = (DictionaryEntry)item;

                            sb.Append(de.Value.ToString()).Append(",");
                        }
                        string strDecNum = sb.ToString().TrimEnd(',') + "与已有登录名重复，导入失败！";
                        string sqlUpadte = "update BAS_B1 set BAS_B1_60='" + strDecNum + "' where BAS_B1_10=" + lotId;
                        execList.Add(sqlUpadte);
                    }
                    else
                    {
                        result.inum = -1;
                        result.resultNum = "-1";
                        result.resultMsg = "没有读到要导入的数据！";
                    }
                }
                // iCount takes the number of duplicate names, which selects between the two
                // success messages below.
                if (ht != null)
                {
                    iCount = ht.Count;
                }

                // Runs the whole batch in one call, including the lot note.
                int reCount = DataAccessor.ExecuteNonQuery(execList);
                // Full success needs a positive count and no duplicates. With duplicates the
                // message reports icountall imported and iCount skipped, such as 8 and 2.
                if (reCount > 0 && iCount == 0)
                {
                    result.inum = 1;
                    result.resultNum = "1";
                    result.resultMsg = "人员导入成功！";
                }
                else if (reCount > 0 && iCount > 0)
                {
                    result.inum = 1;
                    result.resultNum = "1";
                    result.resultMsg = "人员成功导入" + icountall + "条，" + iCount + "条登录名重复！详见导入记录备注！";
                }
                else
                {
                    result.inum = -1;
                    result.resultNum = "-1";
                    result.resultMsg = "人员导入失败！";
                }

                dtdict = null;
                dtNewSource = null;
                dtFromExcelData = null;
                execList = null;
                ht = null;
            }
            catch (Exception ex)
            {
                // Only the lot row is deleted when an exception escapes.
                DataAccessor.ExecuteNonQuery("delete from bas_b1 where bas_b1_10=" + lotId);
                result.inum = -1;
                result.resultNum = "-1";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 校验登录名是否重复
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="htRep"></param>
        /// <returns></returns>
        private DataTable Verifyloginnameisrepeated(DataTable dt, ref Hashtable htRep)
        {
            // This empty table without columns is returned as is when the sheet is empty, when no
            // existing user is found, when every row is a duplicate, or when the catch swallows an
            // exception.
            DataTable dtModel = new DataTable();

            try
            {

                DataTable dtInsert = dt;
                DataTable dtRepeat = new DataTable("dtRight");
                DataTable dtUnline = new DataTable("dtRepeat");
                // Both working tables are clones of the sheet's schema, so whole ItemArrays can be
                // added to them.
                dtRepeat = dtInsert.Clone();
                dtUnline = dtInsert.Clone();
                if (dt != null && dt.Rows.Count > 0)
                {
                    //找出不重复列
                    DataTable dtExec = DataAccessor.ExecuteDataSet("select sys_a1_20 from sys_a1 where sys_a1_90=0 ").Tables[0];
                    int iCount = 0;
                    StringBuilder sb = new StringBuilder();

                    string strDecNum = string.Empty;
                    // The check goes on only when at least one such user exists; with none, the
                    // empty dtModel is returned.
                    if (dtExec != null && dtExec.Rows.Count > 0)
                    {
                        foreach (DataRow drInsert in dt.Rows)
                        {

                            // Each sheet row is compared with every existing name. A match adds
                            // the name once to htRep, quote-doubled, with keys counting up from 1.
                            for (int iKi = 0; iKi < dtExec.Rows.Count; iKi++)
                            {
                                if (drInsert["登录名"].ToString().Equals(dtExec.Rows[iKi]["sys_a1_20"].ToString()))
                                {
                                    dtUnline.Rows.Add(drInsert.ItemArray);
                                    if (!htRep.ContainsValue(drInsert["登录名"].ToString().Replace("'", "''")))
                                    {
                                        iCount++;
                                        htRep.Add(iCount, drInsert["登录名"].ToString().Replace("'", "''"));
                                    }

                                }
                            }
                            string strInsert = drInsert["登录名"].ToString();
                            //excel自谈查询
                            DataRow[] arrInsert = dt.Select(" 登录名='" + strInsert.Replace("'", "''") + "'");
                            if (arrInsert.Length > 1)
                            {
                                if (!htRep.ContainsValue(drInsert["登录名"].ToString().Replace("'", "''")))
                                {
                                    iCount++;
                                    htRep.Add(iCount, drInsert["登录名"].ToString().Replace("'", "''"));
                                }
                            }



                        }
                        // Builds a quoted list such as 'a','b' and keeps only sheet rows whose 登录名
                        // is not in it. The names were quote-doubled when stored, so the filter
                        // text stays valid.
                        if (htRep.Count > 0)
                        {
                            foreach (DictionaryEntry de in htRep)
                            {
                                sb.Append("'").Append(de.Value.ToString()).Append("',");
                            }
                            strDecNum = sb.ToString().TrimEnd(',');

                            DataRow[] drInsert = dt.Select(" 登录名 not in (" + strDecNum + ")");
                            if (drInsert != null && drInsert.Length > 0)
                            {
                                foreach (DataRow dr1 in drInsert)
                                {
                                    // Copies the surviving rows into the cloned table, so the
                                    // caller works on a separate table.
                                    dtRepeat.Rows.Add(dr1.ItemArray);
                                }
                                dtModel = dtRepeat;
                            }

                        }
                        else
                        {
                            // No duplicates: the sheet table itself is returned, not a copy.
                            dtModel = dt;
                        }
                    }



                }


            }
            catch
            { }
            return dtModel;
        }

        /// <summary>
        /// 获取excel内容到dataset
        /// </summary>
        /// <param name="sExcelPath"></param>
        /// <param name="sSheetName"></param>
        /// <returns></returns>
        public DataSet GetExcelToDS(string sExcelPath, string sSheetName, string fileType)
        {
            DataSet _DataSet = new DataSet();

            OleDbConnection con = null;
            try
            {
                // The extension is compared in upper case, so .xls and .XLSX both count. Workbooks
                // open through the Jet or ACE OLE DB provider; any other extension is read as a
                // delimited text file.
                if (fileType.ToUpper() == ".XLS" || fileType.ToUpper() == ".XLSX")
                {
                    if (fileType.ToUpper() == ".XLS")
                    {
                        // IMEX=1 tells the Jet Excel driver to read columns with mixed types as
                        // text.
                        con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sExcelPath + ";Extended Properties=\"Excel 8.0;IMEX=1;\"");
                    }
                    else
                    {
                        // HDR=Yes takes the first sheet row as column names.
                        con = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;" + @"Data Source=" + sExcelPath + ";" + @"Extended Properties=""Excel 12.0;HDR=Yes;""");
                    }
                }
                else
                {
                    // Text mode: the folder becomes the data source and the file name the table.
                    // C:\in\a.csv gives folder C:\in and table a.csv, which replaces sSheetName. A
                    // path without a backslash makes LastIndexOf return -1, so Substring throws
                    // and the catch swallows it.
                    int iIndex = sExcelPath.LastIndexOf('\\');
                    string sTextName = sExcelPath.Substring(0, iIndex);
                    sSheetName = sExcelPath.Substring(iIndex + 1);
                    con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sTextName + ";Extended Properties='Text;FMT=Delimited;HDR=YES;'");
                    // Only this branch opens the connection explicitly. For workbooks,
                    // OleDbDataAdapter.Fill opens the closed connection itself and closes it
                    // again.
                    con.Open();
                }

                // The sheet or file name goes in brackets as the table name, and the result lands
                // in a table named Excel.
                OleDbDataAdapter _DataAdapter = new OleDbDataAdapter(new OleDbCommand() { Connection = con, CommandText = "select * from [" + sSheetName + "]", CommandType = CommandType.Text });
                if (fileType.ToUpper() == ".XLS" || fileType.ToUpper() == ".XLSX")
                {
                    _DataAdapter.Fill(_DataSet, "Excel");//填充对象

                }
                else
                {
                    _DataAdapter.Fill(_DataSet, "Excel");//填充对象
                }
            }
            catch
            {
                // Any failure is swallowed. The method then returns whatever the DataSet holds,
                // possibly no table, so callers must check for the Excel table.
                if (con != null)
                {
                    con.Close();
                }
            }
            finally
            {
                // Closes the connection on both paths; closing an already closed connection is
                // allowed.
                if (con != null)
                {
                    con.Close();
                }
            }
            return _DataSet;
        }

        /// <summary>
        /// 删除Table
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public bool DeleteTable(string tableName)
        {
            // Deletes every row of the named table. Returns false when the table was already empty
            // and true when at least one row was removed.
            return DataAccessor.ExecuteNonQuery("delete from " + tableName) > 0 ? true : false;
        }

        /// <summary>
        /// 添加Excel数据导入批次
        /// </summary>
        /// <param name="sExcelPath"></param>
        /// <returns></returns>
        public int AddImportLot(string sExcelPath, string fileName, string strImportType, string desc)
        {
            // A second-precision timestamp text from DateLib is stored in BAS_B1_20.
            string sDate = DateLib.GetSysCurDateTime(FormatType.second);

            // The lot key comes from DataUtils.GetMaxId before the insert and outside the try, so
            // a failure there is not turned into -1.
            int iMaxImportId = DataUtils.GetMaxId("BAS_B1", "BAS_B1_10");

            try
            {
                // The lot type goes into BAS_B1_50. DeleteLot later switches on exactly this
                // value, and GetAllImportLot lists lots by its prefix.
                DataAccessor.ExecuteNonQuery("insert into BAS_B1(BAS_B1_10,BAS_B1_20,BAS_B1_30,BAS_B1_40,BAS_B1_50,BAS_B1_60,BAS_B1_70,BAS_B1_80) values(" + iMaxImportId + ",'" + sDate + "','" + EscapeSqlText(fileName)
                                    + "','" + EscapeSqlText(sExcelPath) + "','" + EscapeSqlText(strImportType) + "','" + EscapeSqlText(desc) + "',null,null)");
                // The returned key is the lotId that the import methods link rows to in BAS_B2 and
                // delete from bas_b1 on failure.
                return iMaxImportId;
            }
            catch
            {
                // -1 signals that the lot row could not be written.
                return -1;
            }
        }

        /// <summary>
        /// 批次记录
        /// </summary>
        /// <returns></returns>
        public List<MsImportLot> GetAllImportLot()
        {
            // Lists only lots whose BAS_B1_50 starts with 025: T-SQL SUBSTRING with start 0 and
            // length 4 returns the first three characters. The left join adds the type's display
            // text BAS_A1_40, which becomes dataType, and leaves it empty when the code is
            // unknown.
            IDataReader dataReader = DataAccessor.ExecuteReader("select *,BAS_A1_40 from BAS_B1 left join BAS_A1 on BAS_A1_30=BAS_B1_50 where substring(bas_B1_50,0,4)='025' ");

            List<MsImportLot> dImportLotList = new List<MsImportLot>();
            MsImportLot dImportLot = null;
            // One MsImportLot per row, with every column read as trimmed text.
            while (dataReader.Read())
            {
                dImportLot = new MsImportLot();
                dImportLot.lotId = dataReader["BAS_B1_10"].ToString().Trim();
                dImportLot.lotDate = dataReader["BAS_B1_20"].ToString().Trim();
                dImportLot.fileName = dataReader["BAS_B1_30"].ToString().Trim();
                dImportLot.fileAddress = dataReader["BAS_B1_40"].ToString().Trim();
                dImportLot.dataType = dataReader["BAS_A1_40"].ToString().Trim();
                dImportLot.lotDesc = dataReader["BAS_B1_60"].ToString().Trim();
                dImportLotList.Add(dImportLot);
            }
            // The reader is closed after the last row has been read.
            dataReader.Close();
            return dImportLotList;
        }

        /// <summary>
        /// 删除批次导入记录
        /// </summary>
        /// <param name="lotId"></param>
        /// <returns></returns>
        public MsResult DeleteLot(string lotId)
        {
            // Parsing to int and back rejects non-numeric text with FormatException before any SQL
            // is built. It also normalises the text, so "007" becomes 7.
            lotId = Convert.ToInt32(lotId).ToString();

            // The lot's stored type code selects which tables hold its rows. The lookup sits
            // outside the try, so failures here reach the caller.
            string dataType = DataAccessor.ExecuteScalar("select BAS_B1_50 from BAS_B1 where BAS_B1_10=" + lotId).ToString().Trim();

            List<string> execList = new List<string>();

            // Each branch deletes the lot's rows through BAS_B2, which must still exist at that
            // point. That is why BAS_B2 itself is removed last, below.
            switch (dataType)
            {
                case "025001":
                    // Branch for the tables InsertForDepartment writes: the SYS_R5 links, the
                    // SYS_A2 rows, and SYS_R1 rows whose SYS_R1_20 is one of the lot's ids.
                    execList.Add("delete from sys_R5 where sys_r5_20 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    execList.Add("delete from sys_A2 where sys_A2_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    execList.Add("delete from SYS_R1 where SYS_R1_20 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");

                    break;
                case "025002":
                    // Branch for the tables InsertForPosition writes, plus SYS_R2 rows whose
                    // SYS_R2_20 is one of the lot's ids.
                    execList.Add("delete from SYS_R6 where SYS_R6_20 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    execList.Add("delete from SYS_A3 where SYS_A3_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    execList.Add("delete from SYS_R2 where SYS_R2_20 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    break;
                case "025003":
                    // Branch for the tables InsertForUser writes: the SYS_R1, SYS_R2 and SYS_R3
                    // relation rows matched on their first column, then the SYS_A1 rows.
                    execList.Add("delete from SYS_R1 where SYS_R1_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    execList.Add("delete from SYS_R2 where SYS_R2_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    execList.Add("delete from SYS_R3 where SYS_R3_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    execList.Add("delete from SYS_A1 where SYS_A1_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    break;
                // The remaining codes each clear a single table through the lot's BAS_B2 ids:
                // DIC_A5, DIC_A4, PVD_A1 or DIC_h2.
                case "025004":
                    execList.Add("delete from DIC_A5 where DIC_A5_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    break;
                case "025005":
                    execList.Add("delete from DIC_A4 where DIC_A4_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    break;
                case "025006":
                    execList.Add("delete from PVD_A1 where PVD_A1_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    break;
                case "025007":
                    execList.Add("delete from DIC_h2 where DIC_h2_10 in (select BAS_B2_20 from BAS_B2 where BAS_B2_10=" + lotId + ")");
                    break;
            }

            // Appended for every type, including codes that match no case. BAS_B2 comes after
            // every statement that reads it.
            execList.Add("delete from BAS_B1 where BAS_B1_10=" + lotId);
            execList.Add("delete from BAS_B2 where BAS_B2_10=" + lotId);

            MsResult result = new MsResult();
            try
            {
                // A positive affected count reports success; an exception gives -990 and the
                // exception's message.
                int reCount = DataAccessor.ExecuteNonQuery(execList);
                if (reCount > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "删除批次导入记录成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "删除批次导入记录失败！";
                }
            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取批次记录字符串
        /// </summary>
        /// <returns></returns>
        public string GetAllImportLotSQL()
        {
            // Returns a parenthesised derived table instead of running it, for a caller to embed
            // in its own query. The type's display text is exposed as the column InportType, and
            // the left join keeps lots whose code has no BAS_A1 entry.
            string sql = " (SELECT BAS_B1_10, BAS_B1_20, BAS_B1_30, BAS_B1_40, BAS_B1_50, BAS_B1_60, BAS_B1_70, BAS_B1_80, BAS_B1_90, BAS_B1_100,	"
                       + " BAS_B1_110,B.BAS_A1_40 AS InportType FROM (BAS_B1 LEFT JOIN BAS_A1 B ON BAS_B1.BAS_B1_50=B.BAS_A1_30)) ";
            return sql;
        }
    }
}
