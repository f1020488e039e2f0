/*
 * Imports asset rows read from a spreadsheet in stages. CheckExcelData splits the incoming table
 * into two sets: accepted rows, each given a new id and generated code, and rejected rows, which
 * go to an error file. It stores both counts in the session. WriteToServerTmp inserts the accepted
 * rows into TMP_A2 and then runs SaveTransInfo, UpdateIDByName, CleanTempField and a copy method
 * in that order. Each step runs only when the previous resultNum parses to a positive number.
 * GetAssetListByFlag reads back the assets of one import, and DelTransInfo removes the new ones
 * again.
 */
using System;
using System.Data;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Web;
using System.Collections;
using System.Linq;

using Callemex.Message;
using Callemex.Common;
using Callemex.Utils;
using Callemex.Interface;

using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// BLL层 Excel数据导入到系统
    /// </summary>
    public class ExcelInStore : IExcelImport
    {
        #region IExcelImport 成员

        /// <summary>
        /// Shared by every instance in the process. It maps a date key formatted yyyyMMdd to the
        /// last running number handed out for that day. CheckExcelData loads a day's value from
        /// GetMaxValueByDateTime on first use and writes the advanced number back after each
        /// accepted row. Later imports on the same day therefore continue from the cached value
        /// instead of re-reading the database. Entries for past days are never removed.
        /// </summary>
        private static Hashtable ht = new Hashtable();

        public ExcelInStore()
        {
            
        }
        /// <summary>
        /// Static backing field, so a value set through any instance is seen by all instances; the
        /// inputrownum property is its only accessor in this class.
        /// </summary>
        private static string _inputrownum = string.Empty;

        public string inputrownum
        {
            get { return _inputrownum; }
            set { _inputrownum = value; }
        }
        /// <summary>
        /// 调用临时表转码许多在线数据
        /// </summary>
        /// <returns>返回符合条件的SQL语句表达式集合</returns>
        public List<string> ExecuteSqlLanguage()
        {
            // Always returns a new empty list; no statements are built, so a caller executing the
            // result runs nothing.
            return new List<string>();
        }

        /// <summary>
        /// 清空数据库中的临时表
        /// </summary>
        /// <returns>返回符合条件的SQL语句表达式集合</returns>
        public List<string> CleanTemporarilyField()
        {
            // Returns a new empty list on every call and leaves the temporary table untouched; the
            // methods below clear TMP_A2 themselves with TRUNCATE or DELETE statements.
            return new List<string>();
        }

        /// <summary>
        /// 数据同步
        /// </summary>
        /// <param name="asmColumn">资产系统列名</param>
        /// <param name="tmpColumn">临时表列名</param>
        /// <param name="maxInp">临时表中数据编码截止位置</param>
        public List<string> DataSynchronization(string asmColumn, string tmpColumn, int maxInp)
        {
            // Ignores all three arguments and returns a new empty list.
            return new List<string>();
        }

        /// <summary>
        /// 从Excel中的数据转到DataTable并赋值匹配字段
        /// </summary>
        /// <param name="excelDT">待转数据的DataTable</param>
        /// <param name="msDicList">匹配字典List</param>
        /// <param name="fileName">错误数据导出的文件名</param>
        /// <returns>返回DataTable</returns>
        public DataTable CheckExcelData(DataTable excelDT, List<MsAssetDict> msDicList, string fileName)
        {
            // Helpers used for the whole call: transbll checks each row and writes the error file,
            // asmCustomize is asked for the day's starting number, and codeInterface builds each
            // accepted row's code.
            TransBLL transbll = new TransBLL();
            AsmCustomizeBLL asmCustomize = new AsmCustomizeBLL();
            CommonCodeInterface codeInterface = new CommonCodeInterface();
            
            // Holds the element returned by CreateCode for the most recent accepted output row; it
            // is reassigned for every row and never carried between rows.
            XElement code = null;

            string rightMsg = string.Empty;

            // Both start at -1 and are pre-incremented just before each Rows.Add, so they always
            // equal the index of the row just appended. The code then writes assetID, assetCode or
            // the error text into that row by index. Moving the increment after the Add would
            // write into the previous row, or fail on the first one.
            int rightRow = -1;
            int wrongRow = -1;
            // Running number for today's date key, taken from the shared ht cache or from the
            // database, advanced once per accepted output row and written back to ht.
            int maxID = 0;

            // Starts one below the value GetMaxId returns because every accepted output row
            // pre-increments it before use. Example: if GetMaxId yields 500, maxassetId starts at
            // 499, the first accepted row gets assetID 500 and the next gets 501. These ids exist
            // only in memory here and become TMP_A2_10 in WriteToServerTmp.
            int maxassetId = DataUtils.GetMaxId("ASM_A2", "ASM_A2_10") - 1;
            //定义与excel一样格式的正确的表
            DataTable rightExcelDT = excelDT.Clone();
            //定义与excel一样格式的错误的表
            DataTable newwrongExcelDT = excelDT.Clone();
            //声明并定义新增一列的字段(assetid)
            DataColumn columnadd = new DataColumn("assetID", typeof(int));
            // These two columns are appended after the spreadsheet columns. A row copied with
            // ItemArray therefore fills the original columns and leaves these two to be set by
            // index afterwards. WriteToServerTmp reads both of them by name.
            rightExcelDT.Columns.Add(columnadd);

            //声明并定义新增一列的字段(assetcode)
            DataColumn columnaddcode = new DataColumn("assetCode", typeof(string));
            rightExcelDT.Columns.Add(columnaddcode);

            //错误的资产报表
            DataColumn columnaddstate = new DataColumn("错误信息", typeof(string));
            // Only the rejected table gets the message column; it is moved to position 0 just
            // before the error file is written.
            newwrongExcelDT.Columns.Add(columnaddstate);

            // These hold spreadsheet column headers (importChineseName) found in the match
            // dictionary under fixed temp-table column names; each stays empty when the dictionary
            // has no entry for that column.
            string strowner = string.Empty;
            string atcpurownerdept = string.Empty;
            string deptNameStr = string.Empty;
            string userNameStr = string.Empty;
            string assetCounts = string.Empty;//资产数量索引

            // Scans the dictionary once for five temp-table columns: TMP_A2_50 for userNameStr,
            // TMP_A2_2006 for deptNameStr, TMP_A2_2002 for atcpurownerdept, TMP_A2_2001 for
            // strowner and TMP_A2_90 for assetCounts. The two if chains are independent, but any
            // one entry can match only one name. If several entries share a name, the last one
            // seen before the early exit wins.
            for (int i = 0; i < msDicList.Count; i++)
            {
                if (msDicList[i].tempTableColumnName.Equals("TMP_A2_50"))
                {
                    userNameStr = msDicList[i].importChineseName;
                }
                else if (msDicList[i].tempTableColumnName.Equals("TMP_A2_2006"))
                {
                    deptNameStr = msDicList[i].importChineseName;
                }
                if (msDicList[i].tempTableColumnName.Equals("TMP_A2_2002"))
                {
                    atcpurownerdept = msDicList[i].importChineseName;
                }
                else if (msDicList[i].tempTableColumnName.Equals("TMP_A2_2001"))
                {
                    strowner = msDicList[i].importChineseName;
                }
                else if (msDicList[i].tempTableColumnName.Equals("TMP_A2_90"))
                {
                    assetCounts = msDicList[i].importChineseName;
                }

                // Stops as soon as all five headers are found. Otherwise the whole list is read
                // and missing headers stay empty. An empty header later selects the branches that
                // skip owner resolution or treat the quantity as one.
                if (!String.IsNullOrEmpty(atcpurownerdept) && !String.IsNullOrEmpty(strowner) && !String.IsNullOrEmpty(assetCounts)
                    && !String.IsNullOrEmpty(userNameStr) && !String.IsNullOrEmpty(deptNameStr))
                { break; }
            }

            // Each input row yields one of three outcomes: one rejected row, one or more accepted
            // rows, or nothing when all four key cells are blank.
            for (int i = 0; i < excelDT.Rows.Count; i++)
            {
                // dr is the input table's own row object, so the owner id and the quantity of 1
                // written into it below also change excelDT. Each of the four header names tested
                // next must exist as a column, because the DataRow string indexer throws
                // ArgumentException for an unknown name.
                DataRow dr = excelDT.Rows[i];
                //整行关键字段都为空时跳过该行
                if (string.IsNullOrEmpty(dr[userNameStr].ToString().Trim()) && string.IsNullOrEmpty(dr[deptNameStr].ToString().Trim()) && string.IsNullOrEmpty(dr[strowner].ToString().Trim()) && string.IsNullOrEmpty(dr[assetCounts].ToString().Trim()))
                {
                }
                else
                {
                    //调用方法检查导入记录并返回对应的汇报信息
                    rightMsg = transbll.checkRecrod(ref dr, msDicList);
                    // checkRecrod returns an empty string for a valid row and the problem text
                    // otherwise. The empty case goes to the accepted table; any text sends the row
                    // to the rejected table with that text as its error message.
                    switch (string.IsNullOrEmpty(rightMsg))
                    {
                        case true:
                            #region 正确的记录
                            //按日期取当天的最大流水号
                            string dateKey = DateTime.Now.ToString("yyyyMMdd");
                            // The date key is taken per row from the current clock, so an import
                            // running across midnight switches to the next day's key partway
                            // through. The first row for a day not yet in ht reads the database.
                            // Every later row, and every later call in the same process, reuses
                            // the cached number.
                            if (getFlag(ht, dateKey))
                            {
                                maxID = Convert.ToInt32(ht[dateKey]);
                            }
                            else
                            {
                                maxID = asmCustomize.GetMaxValueByDateTime(dateKey);
                                // Add is reached only after getFlag found no entry for this key,
                                // so within a single call it does not meet an existing key.
                                ht.Add(dateKey, maxID);
                            }

                            #region 调入人调出人处理(支持判断同一部门下同名user记录)
                            // Owner resolution when both columns are mapped. The cell under the
                            // TMP_A2_2001 header is passed as the department name and the cell
                            // under the TMP_A2_2002 header as the user name. The resulting user
                            // id, or an empty string when nothing matches, replaces the
                            // TMP_A2_2002 cell. UpdateIDByName later copies that cell into
                            // TMP_A2_110.
                            if (!string.IsNullOrEmpty(atcpurownerdept) && !string.IsNullOrEmpty(strowner))
                            {
                                string deptName = Callemex.Utils.Common.ClearSpecialChar(dr[strowner].ToString().Trim(), ReplaceType.special);
                                string strownerCode = Callemex.Utils.Common.ClearSpecialChar(dr[atcpurownerdept].ToString().Trim(), ReplaceType.special);
                                
                                string ownerId = FindUserIdByDeptForRepeatName(deptName, strownerCode);
                                dr[atcpurownerdept] = ownerId.ToString();
                            }
                            else if (!string.IsNullOrEmpty(atcpurownerdept) && string.IsNullOrEmpty(strowner))
                            {
                                //没有部门名称时，只根据用户名获取用户
                                string deptName = string.Empty;
                                string strownerCode = Callemex.Utils.Common.ClearSpecialChar(dr[atcpurownerdept].ToString().Trim(), ReplaceType.special);

                                // With no department column mapped, the department argument is
                                // empty. FindUserIdByDeptForRepeatName then looks the user up by
                                // name alone and takes the lowest id among users of that name.
                                string ownerId = FindUserIdByDeptForRepeatName(deptName, strownerCode);
                                dr[atcpurownerdept] = ownerId.ToString();
                            }
                            #endregion

                            // A mapped quantity greater than 1 expands the row into that many
                            // accepted rows of quantity 1, each with its own id and code. A
                            // quantity of 0 or 1, a blank or negative cell, or an unmapped
                            // quantity column each give a single accepted row.
                            int assetCount;
                            //当录入数据中包含资产数量，判断资产数量，若大于1就循环加入正确的表中，否则按照资产数量为1进行处理
                            if (!String.IsNullOrEmpty(assetCounts))
                            {
                                // A blank cell is read as 0 and so falls into the single-row
                                // branch. A non-blank value that is not a whole number makes
                                // Convert.ToInt32 throw, and nothing in this method catches it.
                                // The value comes from excelDT.Rows[i], which is the same row as
                                // dr.
                                assetCount = Convert.ToInt32(string.IsNullOrEmpty(excelDT.Rows[i][assetCounts].ToString().Trim())?"0":excelDT.Rows[i][assetCounts].ToString());
                                // Example: quantity 3, with maxassetId at 499 and maxID at 20,
                                // appends three rows with assetID 500, 501 and 502, each with its
                                // own generated code. maxID ends at 23, which is stored back in
                                // ht.
                                if (assetCount > 1)
                                {
                                    for (int j = 0; j < assetCount; ++j)
                                    {
                                        ++rightRow;
                                        ++maxID;
                                        // Set before each copy so that every produced row records
                                        // a quantity of 1. Because it rewrites the source cell,
                                        // later iterations copy 1 as well.
                                        dr[assetCounts] = 1;

                                        // ItemArray holds only the spreadsheet columns. Rows.Add
                                        // fills those by position, and the appended assetID and
                                        // assetCode columns stay empty until they are set by index
                                        // just below.
                                        rightExcelDT.Rows.Add(dr.ItemArray);

                                        ++maxassetId;
                                        //插入ID值
                                        rightExcelDT.Rows[rightRow]["assetID"] = maxassetId;
                                        //生成资产编码
                                        code = codeInterface.CreateCode("052005", maxassetId.ToString(), true);
                                        // CreateCode is called with the fixed first argument
                                        // "052005" and the new id as text. What ParseCode returns
                                        // for that element is stored as the row's code.
                                        // WriteToServerTmp uses it for TMP_A2_20 when the
                                        // spreadsheet maps no code column of its own.
                                        rightExcelDT.Rows[rightRow]["assetCode"] = codeInterface.ParseCode(code);
                                    }
                                    // Written back once after the expansion loop, so ht holds the
                                    // number reached after the last produced row.
                                    ht[dateKey] = maxID;
                                }
                                else
                                {
                                    // Single-row case for quantities of 0, 1, blank or negative:
                                    // the quantity cell is still forced to 1 before the row is
                                    // copied.
                                    ++rightRow;
                                    ++maxID;
                                    dr[assetCounts] = 1;

                                    rightExcelDT.Rows.Add(dr.ItemArray);

                                    ++maxassetId;
                                    rightExcelDT.Rows[rightRow]["assetID"] = maxassetId;
                                    code = codeInterface.CreateCode("052005", maxassetId.ToString(), true);
                                    rightExcelDT.Rows[rightRow]["assetCode"] = codeInterface.ParseCode(code);

                                    ht[dateKey] = maxID;
                                }
                            }
                            //录入数据中没有资产数量字段
                            else
                            {
                                // When no quantity column is mapped, the row is copied unchanged,
                                // with no quantity cell to set, and still receives one id and one
                                // code.
                                ++rightRow;
                                ++maxID;
                                rightExcelDT.Rows.Add(dr.ItemArray);

                                ++maxassetId;
                                rightExcelDT.Rows[rightRow]["assetID"] = maxassetId;
                                code = codeInterface.CreateCode("052005", maxassetId.ToString(), true);
                                rightExcelDT.Rows[rightRow]["assetCode"] = codeInterface.ParseCode(code);

                                ht[dateKey] = maxID;
                            }

                            #endregion
                            break;
                        case false:
                            #region  错误记录
                            // Rejected rows keep whatever values checkRecrod left in dr; the
                            // message goes into the extra column of the row just appended, located
                            // through wrongRow.
                            ++wrongRow;
                            newwrongExcelDT.Rows.Add(dr.ItemArray);
                            newwrongExcelDT.Rows[wrongRow]["错误信息"] = rightMsg;
                            #endregion
                            break;
                    }
                }
            }
            //错误信息列放到第一列
            newwrongExcelDT.Columns["错误信息"].SetOrdinal(0);

            // DataTableToExcel is called on every run with the rejected table, even when that
            // table has no rows.
            transbll.DataTableToExcel(newwrongExcelDT, fileName);

            // Stores "accepted_rejected" counts for WriteToServerTmp, which splits them on '_' to
            // build its summary. The accepted count is of output rows after quantity expansion:
            // one row of quantity 3 plus one rejected row gives "3_1". This needs a current HTTP
            // request with session state, since HttpContext.Current is null outside one.
            HttpContext.Current.Session["inputexcel"] = rightExcelDT.Rows.Count.ToString() + "_" + newwrongExcelDT.Rows.Count.ToString();
            return rightExcelDT;
        }
        /// <summary>
        /// The result always equals ht.ContainsKey(strType). An empty table skips the loop and
        /// gives false; a non-empty one is answered on the first pass. The parameter named ht hides
        /// the static field of the same name inside this method.
        /// </summary>
        private bool getFlag(Hashtable ht, string strType)
        {
            bool flag = false;
            for (int i = 0; i < ht.Count; i++)
            {
                if (ht.ContainsKey(strType))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }
        /// <summary>
        /// Looks up one user id from sys_a1 by matching the text in sys_a1_40. Only rows with
        /// sys_a1_90 = 0 are considered, and the lowest sys_a1_10 is picked when several users
        /// share the name. A non-empty department narrows the search to users linked through sys_r1
        /// to one department row. Returns an empty string when no row matches or when anything
        /// throws.
        /// </summary>
        private string FindUserIdByDeptForRepeatName(string deptName,string userName)
        {
            string strResult = string.Empty;
            try
            {
                string strSQL = string.Empty;
                //如果部门名称不为空，取该部门下同名用户的ID，反之只按用户名取
                if (!string.IsNullOrEmpty(deptName))
                {
                    // The inner query takes the lowest-id sys_a2 row with sys_a2_70 = 0 whose
                    // sys_a2_20 equals deptName, so departments sharing a name resolve to the
                    // first one only. The middle query collects the sys_r1_10 values linked to it
                    // through sys_r1_20. Both text values pass through EscapeSql first.
                    strSQL = "select top 1 sys_a1_10 from sys_a1 where sys_a1_90=0 and sys_a1_10 in (" +
                                                                    "  select sys_r1_10 from sys_r1 where sys_r1_20=(" +
                                                                    "  select top 1 sys_a2_10 from sys_a2 where sys_a2_70=0 and sys_a2_20='" + EscapeSql(deptName) + "' order by sys_a2_10 " +
                                                                    "))  and sys_a1_40='" + EscapeSql(userName) + "' order by sys_a1_10 ";
                }
                else
                {
                    // Without a department, every user with that name is eligible. Example: two
                    // users with the same name and ids 7 and 12 resolve to 7.
                    strSQL = "select top 1 sys_a1_10 from sys_a1 where sys_a1_90=0  and sys_a1_40='" + EscapeSql(userName) + "'  order by sys_a1_10 ";
                }

                object objResult = Callemex.Utils.DataAccessor.ExecuteScalar(strSQL);
                // ExecuteScalar yields null when no row matches. That case and the empty catch
                // below both leave strResult as the empty string it started with.
                if (null != objResult)
                {
                    strResult = objResult.ToString();
                }
            }
            catch { }
            return strResult;
        }

        /// <summary>
        /// 将字符串中的单引号转义后用于SQL文本
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal; for
            // example, it's becomes it''s. A null input returns null rather than throwing.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将列名(可带表名前缀)用方括号界定后用于SQL文本
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            // Splits on dots so a table-qualified name keeps its parts, trims each part, doubles
            // any closing bracket and wraps each part in square brackets. Example: " dbo.TMP_A2_50
            // " becomes [dbo].[TMP_A2_50], and a]b becomes [a]]b]. A null name makes Trim throw.
            string[] parts = name.Trim().Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = "[" + parts[i].Trim().Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }

        /// <summary>
        /// 将逗号分隔的值逐个转义并加引号后用于SQL的IN列表
        /// </summary>
        private static string QuoteList(string values)
        {
            // Splits on commas, trims each item, escapes its quotes and wraps it in single quotes
            // for use in an IN list; for example, "1, 2,3" becomes '1','2','3'. A null input makes
            // Split throw.
            string[] parts = values.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = "'" + EscapeSql(parts[i].Trim()) + "'";
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// 数据导入服务器的临时表中
        /// </summary>
        /// <param name="objDT">待导入服务器的临时表数据的DataTable</param>
        /// <param name="msDictList">临时表列组成的匹配字典List</param>
        /// <param name="msquery">转数据表【存放 数据表名、字段名、移动路径 ---和类似（导入、导出)的其他 】</param>
        #endregion
        public MsResult WriteToServerTmp(DataTable objDT, List<Callemex.Asm.Message.MsAssetDict> msDictList, MsQuery msquery)
        {
            // copyInfo becomes "V" only when the whole insert batch succeeds. Any other content is
            // error text and stops the method before the later steps.
            string copyInfo = string.Empty;
            MsResult msresult = new MsResult();
            List<string> sqlList = new List<string>();
            string sqlReplen = string.Empty;
            string SQLMark = string.Empty;
            string insertSql = string.Empty;

            // An input table with no rows skips every step and returns resultNum -999 with a
            // no-data message.
            if (objDT.Rows.Count > 0)
            {

                try
                {
                    // Builds one INSERT per accepted row. Each statement starts with TMP_A2_10
                    // from the assetID column and TMP_A2_70 fixed to '0', followed by one column
                    // per dictionary entry. TMP_A2_20 is added from assetCode when the dictionary
                    // maps no code column. The table must therefore come from CheckExcelData,
                    // which adds assetID and assetCode.
                    for (int i = 0; i < objDT.Rows.Count; i++)
                    {
                        SQLMark += "TMP_A2_10,";
                        //第一列主键
                        sqlReplen += "'" + objDT.Rows[i]["assetID"] + "',";

                        //关于资产内部标志
                        SQLMark += "TMP_A2_70,";
                        sqlReplen += "'0',";
                        //将其他的导入的列拼接起来
                        for (int j = 0; j < msDictList.Count; j++)
                        {
                            SQLMark = SQLMark + QuoteIdentifier(msDictList[j].tempTableColumnName) + ",";

                            // Each branch appends exactly one value, which keeps the value list
                            // aligned with the column list. Date cells are formatted yyyy-MM-dd,
                            // blank number cells become SQL null, and other cells are quoted after
                            // ClearSpecialChar. Column types are compared case-sensitively with
                            // Equals.
                            if (msDictList[j].columnType.Equals("date"))
                            {
                                sqlReplen = sqlReplen + "'" + DateLib.FormatDate(objDT.Rows[i][msDictList[j].importChineseName].ToString(), "yyyy-MM-dd") + "',";
                            }
                            else
                                if(msDictList[j].columnType.Equals("number"))
                                {
                                    if (string.IsNullOrEmpty(objDT.Rows[i][msDictList[j].importChineseName].ToString()))
                                    {
                                        // The continue skips the quoted branch after appending
                                        // null. The column name was already added above, so both
                                        // lists still gain one entry each.
                                        sqlReplen += "null,"; continue;
                                    }
                                    sqlReplen = sqlReplen + "'" + Callemex.Utils.Common.ClearSpecialChar(objDT.Rows[i][msDictList[j].importChineseName].ToString(), Callemex.Utils.ReplaceType.special) + "',";
                                }
                                else
                                {
                                    sqlReplen = sqlReplen + "'" + Callemex.Utils.Common.ClearSpecialChar(objDT.Rows[i][msDictList[j].importChineseName].ToString(), Callemex.Utils.ReplaceType.special) + "',";
                                }
                        }

                        //如果excel表中没有包含资产编码列，则用生成的编码 

                        if (!this.HasExistField20(msDictList))
                        {
                            //增加A2_20
                            SQLMark += "TMP_A2_20,";
                            // Uses the code generated in CheckExcelData. When the spreadsheet maps
                            // TMP_A2_20 itself, its own value was added in the loop and this
                            // branch is skipped, so the column never appears twice.
                            sqlReplen += "'" + objDT.Rows[i]["assetCode"] + "',";
                        }


                        //剔除最后一个逗号，形成组装好的sql语句
                        SQLMark = SQLMark.TrimEnd(',');
                        // Both lists end with the comma from their last append, and TrimEnd
                        // removes it. A resulting statement looks like: insert into
                        // TMP_A2(TMP_A2_10,TMP_A2_70,[TMP_A2_50],TMP_A2_20)
                        // values('500','0','...','...').
                        sqlReplen = sqlReplen.TrimEnd(',');

                        insertSql = " insert into TMP_A2(" + SQLMark + ") values(" + sqlReplen + ") ";
                        sqlList.Add(insertSql);

                        // Both strings are reset here because they are built with += across one
                        // row's columns.
                        SQLMark = "";
                        sqlReplen = "";

                    }
                    // All statements are sent together only after every row has been built. A
                    // failure while building, such as a dictionary header missing from the table,
                    // therefore sends nothing.
                    DataAccessor.ExecuteNonQuery(sqlList);
                    copyInfo = "V";
                }
                catch (Exception ex)
                {
                    copyInfo = "数据导入到临时表时出错，异常如下：" + ex.Message;

                    // On failure the whole of TMP_A2 is truncated, removing every row in it. Since
                    // copyInfo is not "V", msresult is returned without any field set in this
                    // method.
                    string cleanTemSql = " TRUNCATE TABLE TMP_A2";

                    DataAccessor.ExecuteNonQuery(cleanTemSql);
                    insertSql = "";
                    sqlList = null;
                }
                finally
                {

                }

                if (copyInfo == "V")
                {
                    //rtTempResult为１＝数据从临时表成功的拷贝到正式表中
                    int rtTempResult = 0;

                   // The transfer entity comes from session key msTrans. If it is absent,
                   // SaveTransInfo returns -999 and the chain stops there.
                   MsTrans  msTrans = (MsTrans)HttpContext.Current.Session["msTrans"];
                    // A non-empty baseMeno1 selects the incremental path: import way "026002" and
                    // CopyIncreaseToAsset. An empty one selects the plain path: "026001" and
                    // CopyTempTableToAsm_A2. A null baseMeno1 also differs from "" and so takes
                    // the incremental path.
                    if (msquery.baseMeno1 != "")
                    {
                        // The order of steps matters. SaveTransInfo inserts the INP_A1 record and
                        // stamps TMP_A2_2047 with its id. UpdateIDByName then reads the text
                        // helper columns, CleanTempField blanks them afterwards, and the copy runs
                        // last. Swapping the middle two steps would map empty strings.
                        msresult = SaveTransInfo(msTrans, "026002");
                        // ConvertStringToInt turns the success id or the codes -1, -990 and -999
                        // into integers. Any result not above zero ends the chain and is returned
                        // to the caller unchanged.
                        rtTempResult = ConvertStringToInt(msresult.resultNum);
                        if (!(rtTempResult > 0))
                        {
                            return msresult;
                        }
                        // Stored so that UpdateTransMeno can find this import's INP_A1 row by
                        // INP_A1_10 when writing the failure and summary messages below.
                        msTrans.importId = msresult.resultNum;

                        msresult = UpdateIDByName();
                        rtTempResult = ConvertStringToInt(msresult.resultNum);
                        if (!(rtTempResult > 0))
                        {
                            msTrans.str90 = "执行映射方法出错，未导入成功！";
                            UpdateTransMeno(msTrans);
                            return msresult;
                        }
                        msresult = CleanTempField();
                        rtTempResult = ConvertStringToInt(msresult.resultNum);
                        if (!(rtTempResult > 0))
                        {
                            msTrans.str90 = "处理临时表字段出错，未导入成功！";
                            UpdateTransMeno(msTrans);
                            return msresult;
                        }
                        // The three arguments are passed as follows. baseMeno1 carries the
                        // comma-separated pair of key columns compared between ASM_A2 and TMP_A2.
                        // baseMeno4 carries the DIC_B1 ids whose settings build the update.
                        // importId tags the INP_R1 rows and selects the TMP_A2 rows to delete.
                        msresult = CopyIncreaseToAsset(msquery.baseMeno1, msquery.baseMeno4, msTrans.importId);
                        rtTempResult = ConvertStringToInt(msresult.resultNum);
                        if (!(rtTempResult > 0))
                        {
                            msTrans.str90 = "最后导入部分出错，未导入成功！";
                            UpdateTransMeno(msTrans);
                            return msresult;
                        }
                        // Reads the accepted_rejected counts that CheckExcelData stored in the
                        // session; index 1 is the rejected count. If CheckExcelData did not run in
                        // this session, the value is null and ToString throws. Example: "3_1"
                        // produces the partial-success message with 3 and 1.
                        string[] strCount = System.Web.HttpContext.Current.Session["inputexcel"].ToString().Split('_');
                        if (Convert.ToInt32(strCount[1]) > 0)
                        {
                            msTrans.str90 = "导入成功" + strCount[0] + "条，导入失败" + strCount[1] + "条，请查看出错数据！";
                        }
                        else
                        {
                            msTrans.str90 = "全部导入成功，共" + strCount[0] + "条资产！";
                        }
                        UpdateTransMeno(msTrans);
                        copyInfo = msresult.resultMsg;
                    }
                    else
                    {
                        // Plain path: the same first three steps, but the final copy inserts every
                        // TMP_A2 row as a new asset without comparing keys.
                        msresult = SaveTransInfo(msTrans, "026001");
                        rtTempResult = ConvertStringToInt(msresult.resultNum);
                        if (!(rtTempResult > 0))
                        {
                            return msresult;
                        }

                        msTrans.importId = msresult.resultNum;
                        msresult = UpdateIDByName();
                        rtTempResult = ConvertStringToInt(msresult.resultNum);
                        if (!(rtTempResult > 0))
                        {
                            msTrans.str90 = "执行映射方法出错，未导入成功！";
                            UpdateTransMeno(msTrans);
                            return msresult;
                        }

                        msresult = CleanTempField();
                        rtTempResult = ConvertStringToInt(msresult.resultNum);
                        if (!(rtTempResult > 0))
                        {
                            msTrans.str90 = "处理临时表字段出错，未导入成功！";
                            UpdateTransMeno(msTrans);
                            return msresult;
                        }

                        // baseMeno2 is recorded in ASM_R23 next to every inserted asset id.
                        msresult = CopyTempTableToAsm_A2(msquery.baseMeno2);
                        rtTempResult = ConvertStringToInt(msresult.resultNum);
                        if (!(rtTempResult > 0))
                        {
                            msTrans.str90 = "最后导入部分出错，未导入成功！";
                            return msresult;
                        }

                        string[] strCount = System.Web.HttpContext.Current.Session["inputexcel"].ToString().Split('_');
                        if (Convert.ToInt32(strCount[1]) > 0)
                        {
                            msTrans.str90 = "导入成功" + strCount[0] + "条，导入失败" + strCount[1] + "条，请查看出错数据！";
                        }
                        else
                        {
                            msTrans.str90 = "全部导入成功，共" + strCount[0] + "条资产！";
                        }
                        UpdateTransMeno(msTrans);
                        copyInfo = msresult.resultMsg;
                    }
                }
            }
            else
            {
                msresult.resultNum = "-999";
                msresult.resultMsg = "没有可导入的数据！";
            }
            return msresult;
        }

        /// <summary>
        /// 检查匹配字典是否包含资产编码  
        /// </summary>
        /// <param name="msDictList">匹配字典集合</param>
        /// <returns>返回是否包含表达式bool</returns>
        private bool HasExistField20(List<Callemex.Asm.Message.MsAssetDict> msDictList)
        {
            // The comparison with TMP_A2_20 is exact and case-sensitive. A mapping with different
            // casing is not recognised, and the generated code column is then added as well.
            bool bHasExistColumn = false;
            for (int i = 0; i < msDictList.Count; i++)
            {
                if (msDictList[i].tempTableColumnName == "TMP_A2_20")
                {
                    bHasExistColumn = true;
                    break;
                }
            }
            return bHasExistColumn;
        }

        /// <summary>
        /// 向INP_A1中保存传输信息
        /// </summary>
        /// <param name="msTrans">传输实体</param>
        /// <param name="importway">导入类型</param>
        /// <returns>MsResult结果集 </returns>
        private MsResult SaveTransInfo(MsTrans msTrans, string importway)
        {
            MsResult msresult = new MsResult();
            // A null entity returns -999 before anything is written.
            if (null == msTrans)
            {
                msresult.resultNum = "-999";
                msresult.resultMsg = "操作失败:缺少必要参数!";
                return msresult;
            }

            try
            {
                //取当前用服务器用户
                LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                // The new INP_A1 key, taken from GetMaxId on INP_A1_10. CopyTempTableToAsm_A2 and
                // CopyTempTableToAsset later call GetMaxId again and subtract 1 to find this row,
                // which matches only while it is still the newest one.
                int importId = DataUtils.GetMaxId("INP_A1", "INP_A1_10");
                msTrans.fileState = "012001";
                // Any importway other than "026001" is stored as "026002".
                if (importway == "026001")
                {
                    msTrans.importWay = "026001";
                }
                else
                {
                    msTrans.importWay = "026002";
                }
                // loginUser comes from session key LogUserInfo. When it is missing, the property
                // access throws and the catch returns -990.
                msTrans.importUserId = string.IsNullOrEmpty(loginUser.UserId) ? "" : loginUser.UserId;
                msTrans.importDate = DateLib.GetSysCurDateTime(FormatType.second);


                StringBuilder strSQL = new StringBuilder();
                // GetSysFieldSQL supplies two fragments for INP_A1: element 0 is appended to the
                // column list and element 1 to the value list, so their entries must correspond in
                // order.
                string[] strField20 = SessionExt.GetSysFieldSQL("INP_A1");
                strSQL.Append("INSERT INTO INP_A1");
                strSQL.Append("(INP_A1_10,INP_A1_20,INP_A1_30,INP_A1_40,INP_A1_50,INP_A1_60,INP_A1_70,INP_A1_80,");
                strSQL.Append(" INP_A1_90,INP_A1_100,INP_A1_110,INP_A1_120,INP_A1_130,INP_A1_140,");
                strSQL.Append(strField20[0] + " )");
                strSQL.Append(" VALUES (");
                strSQL.Append("'" + importId + "',");
                // Each text field is quoted with its single quotes doubled. A null upFileName,
                // saveFileName, errorFileName, fileState, importWay or str90 to str140 makes
                // Replace throw, which the catch reports as -990.
                strSQL.Append("'" + msTrans.upFileName.Replace("'", "''") + "',");
                strSQL.Append("'" + msTrans.saveFileName.Replace("'", "''") + "',");
                strSQL.Append("'" + msTrans.errorFileName.Replace("'", "''") + "',");
                strSQL.Append("'" + msTrans.fileState.Replace("'", "''") + "',");
                strSQL.Append("'" + msTrans.importUserId + "',");
                strSQL.Append("'" + msTrans.importDate + "',");
                strSQL.Append("'" + msTrans.importWay.Replace("'", "''") + "',");
                strSQL.Append("'" + msTrans.str90.Replace("'", "''") + "',");
                strSQL.Append("'" + msTrans.str100.Replace("'", "''") + "',");
                strSQL.Append("'" + msTrans.str110.Replace("'", "''") + "',");
                strSQL.Append("'" + msTrans.str120.Replace("'", "''") + "',");
                strSQL.Append("'" + msTrans.str130.Replace("'", "''") + "',");
                strSQL.Append("'" + msTrans.str140.Replace("'", "''") + "',");
                strSQL.Append(strField20[1] + ")");
                int iResult = DataAccessor.ExecuteNonQuery(strSQL.ToString());
                strSQL.Clear();
                // Runs only after the INP_A1 row was written. The UPDATE has no WHERE clause, so
                // every row currently in TMP_A2 gets this import id in TMP_A2_2047; later DELETE
                // statements select on that stamp. Its row count does not affect the result.
                if (iResult > 0)
                {
                    strSQL.Append(" UPDATE TMP_A2 SET TMP_A2_2047=" + importId);
                    iResult = DataAccessor.ExecuteNonQuery(strSQL.ToString());
                    strSQL.Clear();
                    strSQL = null;
                    // resultNum doubles as the new id: callers test it as a positive number and
                    // then keep it as msTrans.importId.
                    msresult.resultNum = importId.ToString();
                    msresult.resultMsg = "保存成功！";
                }
                else
                {
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msresult.resultNum = "-990";
                msresult.resultMsg = "向INP_A1表播入信息时出错，异常如下:" + ex.Message;
            }

            return msresult;
        }

        /// <summary>
        /// 将字符串转化为int数值 
        /// </summary>
        /// <param name="str">待转换的字符串</param>
        /// <returns>int返回值，无法转换时返回0</returns>
        private int ConvertStringToInt(string str)
        {
            // Examples: "12" gives 12, "-990" gives -990, null or empty gives 0, and text that is
            // not a number or exceeds the int range gives 0 through the catch.
            try
            {
                if (!String.IsNullOrEmpty(str))
                {
                    return Convert.ToInt32(str);
                }
                return 0;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 更新字典表中的映射ID 
        /// </summary>
        /// <returns>MsResult结果集 </returns>
        private MsResult UpdateIDByName()
        {
            // Resolves text columns of TMP_A2 to ids by comparing them with lookup tables after
            // removing spaces on both sides. Each target column has a pair of statements. One
            // UPDATE ... FROM sets the id for rows with a match; the other sets NULL for rows
            // whose text matches nothing. The two touch disjoint rows, so their order within a
            // pair does not change the outcome. All statements run through one ExecuteNonQuery
            // call.
            MsResult msresult = new MsResult();

            try
            {
                List<string> SQLlist = new List<string>();
                StringBuilder strSQL = new StringBuilder();
                // REPLACE removes spaces only, so "Dept A" matches "DeptA", while tabs and other
                // whitespace still count. When several lookup rows match, UPDATE ... FROM assigns
                // one of them without a defined choice.
                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_80 = DIC_A4.DIC_A4_10 FROM DIC_A4 ");
                strSQL.Append(" WHERE REPLACE(TMP_A2.TMP_A2_2000,' ','') = REPLACE(DIC_A4.DIC_A4_40,' ','') ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_80 = NULL   ");
                strSQL.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN DIC_A4 ON " +
                              " REPLACE(TMP_A2.TMP_A2_2000,' ','') = REPLACE(DIC_A4.DIC_A4_40,' ','') ) ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_100 = V_DEPT.DEPTID FROM V_DEPT ");
                strSQL.Append(" WHERE REPLACE(TMP_A2.TMP_A2_2001,' ','') = REPLACE(V_DEPT.DEPTNAME,' ','') ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_100 = NULL ");
                strSQL.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN V_DEPT ON " +
                              " REPLACE(TMP_A2.TMP_A2_2001,' ','') = REPLACE(V_DEPT.DEPTNAME,' ','') ) ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                // This statement is not added to the list on its own; the next Append joins it to
                // the TMP_A2_160 update, so both run as one batch string. It copies the value
                // CheckExcelData resolved into TMP_A2_2002 over to TMP_A2_110 when that value is
                // present.
                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_110 = TMP_A2.TMP_A2_2002 WHERE TMP_A2.TMP_A2_2002<>'' and TMP_A2.TMP_A2_2002 is not null ");

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_160 = SYS_A2_10 FROM SYS_A2 ");
                strSQL.Append(" WHERE REPLACE(TMP_A2.TMP_A2_2003,' ','') = REPLACE(SYS_A2_100,' ','') ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_160 = NULL  ");
                strSQL.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN SYS_A2 ON " +
                              " REPLACE(TMP_A2.TMP_A2_2003,' ','') = REPLACE(SYS_A2_100,' ','') ) ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_260 = DIC_A5.DIC_A5_10 FROM DIC_A5 ");
                strSQL.Append(" WHERE REPLACE(TMP_A2.TMP_A2_2004,' ','') = REPLACE(DIC_A5.DIC_A5_40,' ','') ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_260 = NULL   ");
                strSQL.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN DIC_A5 ON " +
                              " REPLACE(TMP_A2.TMP_A2_2004,' ','') = REPLACE(DIC_A5.DIC_A5_40,' ','') ) ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_300 = PVD_A1.PVD_A1_10 FROM PVD_A1 ");
                strSQL.Append(" WHERE REPLACE(TMP_A2.TMP_A2_2005,' ','') = REPLACE(PVD_A1.PVD_A1_20,' ','') ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_300 = NULL   ");
                strSQL.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN PVD_A1 ON REPLACE(TMP_A2.TMP_A2_2005,' ','') = REPLACE(PVD_A1.PVD_A1_20,' ','') ) ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                // The BAS_A1 lookups all use one table and are told apart by BAS_A1_20, which has
                // a different fixed value per target column. BAS_A1_40 is the text compared and
                // BAS_A1_30 is the value stored.
                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_60 = NULL  ");
                strSQL.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON " +
                              " REPLACE(TMP_A2.TMP_A2_2006,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='003' ) ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_60 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                strSQL.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2006,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='003' ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_120 = NULL  ");
                strSQL.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON " +
                              " REPLACE(TMP_A2.TMP_A2_2007,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='001'  ) ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_120 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                strSQL.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2007,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='001' ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_170 = NULL  ");
                strSQL.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON " +
                              "  REPLACE(TMP_A2.TMP_A2_2008,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='020'  ) ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_170 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                strSQL.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2008,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='020' ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_180 = NULL  ");
                strSQL.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON " +
                              " REPLACE(TMP_A2.TMP_A2_2009,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='004'  ) ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_180 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                strSQL.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2009,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='004' ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_250 = NULL  ");
                strSQL.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON " +
                              "REPLACE(TMP_A2.TMP_A2_2010,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='015'   ) ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_250 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                strSQL.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2010,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='015' ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_320 = NULL  ");
                strSQL.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON " +
                              "REPLACE(TMP_A2.TMP_A2_2012,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='032'   ) ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_320 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                strSQL.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2012,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='032' ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_330 = NULL  ");
                strSQL.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON " +
                              "REPLACE(TMP_A2.TMP_A2_2011,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='033'   ) ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_330 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                strSQL.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2011,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='033' ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_360 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                strSQL.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2014,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='036' ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);

                strSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_360 = NULL  ");
                strSQL.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON " +
                              "REPLACE(TMP_A2.TMP_A2_2014,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='036'   ) ");
                SQLlist.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);
                // A count not above zero is treated as failure: TMP_A2 is truncated and -1 is
                // returned, which stops WriteToServerTmp.
                int rtUpdateByName = DataAccessor.ExecuteNonQuery(SQLlist);
                SQLlist = null;
                if (rtUpdateByName > 0)
                {
                    msresult.resultNum = "1";
                    msresult.resultMsg = "映射字典编号或是Id成功！";
                }
                else
                {
                    //映射编号出错后清空临时表的数据
                    string cleanTemSql = " TRUNCATE TABLE TMP_A2";
                    DataAccessor.ExecuteNonQuery(cleanTemSql);
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "映射字典编号或是Id失败！";
                }
                SQLlist = null;
                strSQL = null;
            }
            catch (Exception ex)
            {
                //映射编号出错后清空临时表的数据
                string cleanTemSql = " TRUNCATE TABLE TMP_A2";
                DataAccessor.ExecuteNonQuery(cleanTemSql);
                msresult.resultNum = "-990";
                msresult.resultMsg = "在映射字典编号或Id是出错，异常如下：" + ex.Message;
            }
            return msresult;
        }

        /// <summary>
        /// 修改传输实体信息
        /// </summary>   
        /// <param name="mstrans">待修改记录字段的传输实体（以importId作为唯一索引）</param>
        /// <returns>List集合</returns>
        private List<string> UpdateTransMeno(MsTrans mstrans)
        {
            // Returns a two-item list of code and message; the callers in this class do not read
            // it.
            List<string> arResultMsg = new List<string>();
            try
            {
                string updateSQL = "UPDATE INP_A1 SET INP_A1_90='" +
                                    EscapeSql(mstrans.str90) + "' WHERE INP_A1_10='" + EscapeSql(mstrans.importId) + "'";
                int rtUpdateSQL = DataAccessor.ExecuteNonQuery(updateSQL);
                if (rtUpdateSQL > 0)
                {
                    arResultMsg.Add("1");
                    arResultMsg.Add("更新导入记录表成功！");
                }
                else
                {
                    arResultMsg.Add("-1");
                    arResultMsg.Add("更新导入记录表失败！");
                }
            }
            catch (Exception ex)
            {
                arResultMsg.Add("-990");
                arResultMsg.Add("更新导入记录表失败，异常如下：" + ex.Message);
            }
            return arResultMsg;
        }

        /// <summary>
        /// 清理临时表的多余字段
        /// </summary>
        /// <returns>MsResult结果集 </returns>
        private MsResult CleanTempField()
        {
            // Blanks the text helper columns TMP_A2_2000 to TMP_A2_2018 once UpdateIDByName has
            // turned them into ids. TMP_A2_2047 is not among them, so the import stamp survives
            // for the copy step's DELETE.
            MsResult msresult = new MsResult();
            try
            {
                List<string> SQLlist = new List<string>();
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append(" UPDATE TMP_A2 set TMP_A2.TMP_A2_2000 = '',TMP_A2.TMP_A2_2001 = '',TMP_A2.TMP_A2_2002 = '',");
                strSQL.Append(" TMP_A2.TMP_A2_2003 = '',TMP_A2.TMP_A2_2004 = '',TMP_A2.TMP_A2_2005 = '', ");
                strSQL.Append(" TMP_A2.TMP_A2_2006 = '',TMP_A2.TMP_A2_2007 = '',TMP_A2.TMP_A2_2008 = '',");
                strSQL.Append(" TMP_A2.TMP_A2_2009 = '',TMP_A2.TMP_A2_2010 = '',TMP_A2.TMP_A2_2011 = '',");
                strSQL.Append(" TMP_A2.TMP_A2_2012 = '',TMP_A2.TMP_A2_2013 = '',TMP_A2.TMP_A2_2014 = '',");
                strSQL.Append(" TMP_A2.TMP_A2_2015 = '',TMP_A2.TMP_A2_2016 = '',TMP_A2.TMP_A2_2017 = '',TMP_A2.TMP_A2_2018 = ''");
                SQLlist.Add(strSQL.ToString());

                strSQL.Clear();
                // Removes every | character from TMP_A2_50 and, in the next statement, from
                // TMP_A2_210; rows without one are not updated.
                strSQL.Append("UPDATE TMP_A2 SET TMP_A2.TMP_A2_50 = replace(TMP_A2_50,'|','') where TMP_A2_50 like '%|%' ");//设备名称
                SQLlist.Add(strSQL.ToString());

                strSQL.Clear();
                strSQL.Append("UPDATE TMP_A2 SET TMP_A2.TMP_A2_210 = replace(TMP_A2_210,'|','') where TMP_A2_210 like '%|%' ");//型号编号
                SQLlist.Add(strSQL.ToString());

                strSQL.Clear();
                // Removes only the two-character sequence char(10) followed by char(13). A lone
                // char(10), or the pair char(13) followed by char(10), is left in place.
                strSQL.Append("UPDATE TMP_A2 SET TMP_A2_50 = replace(TMP_A2_50,char(10)+char(13),'')  ");
                SQLlist.Add(strSQL.ToString());

                strSQL.Clear();
                strSQL.Append("UPDATE TMP_A2 SET TMP_A2_210 = replace(TMP_A2_210,char(10)+char(13),'') ");
                SQLlist.Add(strSQL.ToString());

                strSQL.Clear();
                int rtUpdateByName = DataAccessor.ExecuteNonQuery(SQLlist);
                SQLlist = null;
                if (rtUpdateByName > 0)
                {
                    msresult.resultNum = "1";
                    msresult.resultMsg = "清理临时字段成功！";
                }
                else
                {
                    //出错后清空临时表的数据
                    string cleanTemSql = " TRUNCATE TABLE TMP_A2";
                    DataAccessor.ExecuteNonQuery(cleanTemSql);
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "清理临时字段失败！";
                }
            }
            catch (Exception ex)
            {
                //出错后清空临时表的数据
                string cleanTemSql = " TRUNCATE TABLE TMP_A2";
                DataAccessor.ExecuteNonQuery(cleanTemSql);
                msresult.resultNum = "-990";
                msresult.resultMsg = "在清理临时字段时出错，异常如下：" + ex.Message;
            }
            return msresult;
        }

        /// <summary>
        /// 拷贝增量数据
        /// </summary>
        /// <param name="increaseFlag">增量拷贝标志</param>
        /// <param name="filedId">字段Id</param>
        /// <param name="transId">transId</param>
        /// <returns>MsResult结果集 </returns>
        public MsResult CopyIncreaseToAsset(string increaseFlag,string filedId,string transId)
        {
            // Incremental copy. It updates existing records from TMP_A2 using field settings read
            // from DIC_B1 and logs both existing and new assets in INP_R1. It then inserts only
            // rows whose key is not yet in ASM_A2 and deletes this import's rows from TMP_A2. When
            // filedId is null or empty, nothing runs and msResult is returned with no field set
            // here.
            MsResult msResult = new MsResult();
            List<string> SQLlist = new List<string>();
            string sqlLanguage;
            try
            {
                if (!String.IsNullOrEmpty(filedId))
                {
                    // Reads the DIC_B1 rows named in filedId; QuoteList turns "3,5" into '3','5'
                    // for the IN list.
                    sqlLanguage = " SELECT DIC_B1_10, DIC_B1_20, DIC_B1_30, DIC_B1_40, DIC_B1_50, DIC_B1_60, DIC_B1_70, "
                    + " DIC_B1_80, DIC_B1_90, DIC_B1_100, DIC_B1_110, DIC_B1_120, DIC_B1_130, DIC_B1_140, "
                    + " DIC_B1_150, DIC_B1_160, DIC_B1_170, DIC_B1_180, DIC_B1_190, DIC_B1_200, DIC_B1_210, "
                    + " DIC_B1_220, DIC_B1_230, DIC_B1_240, DIC_B1_250, DIC_B1_260, DIC_B1_270, DIC_B1_280,"
                    + " DIC_B1_290, DIC_B1_300, DIC_B1_310, DIC_B1_320, DIC_B1_330, DIC_B1_340, DIC_B1_350, "
                        + " DIC_B1_360, DIC_B1_370, DIC_B1_380, DIC_B1_390, DIC_B1_400, DIC_B1_410, DIC_B1_420 FROM DIC_B1 "
                        + " WHERE DIC_B1_10 IN (" + QuoteList(filedId) + ")";
                    IDataReader idr = DataAccessor.ExecuteReader(sqlLanguage);
                    StringBuilder queryValue = new StringBuilder();
                    string tableName = string.Empty;
                    string tableName2 = string.Empty;

                    if (null != idr)
                    {
                        string tmpFieldString = string.Empty;
                        
                        while (idr.Read())
                        {
                            tableName = idr["DIC_B1_20"].ToString();
                            tableName2 = idr["DIC_B1_170"].ToString();

                            // Each DIC_B1 row contributes one assignment: DIC_B1_30=DIC_B1_180
                            // when both are filled. When DIC_B1_30 is empty, the first two
                            // comma-separated parts of DIC_B1_380 are used instead. tableName and
                            // tableName2 are overwritten on every row, so the last row read
                            // decides them.
                            if (!string.IsNullOrEmpty(idr["DIC_B1_30"].ToString()) && !string.IsNullOrEmpty(idr["DIC_B1_180"].ToString()))
                            {
                                tmpFieldString = idr["DIC_B1_30"].ToString() + "=" + idr["DIC_B1_180"].ToString();
                            }
                            else if (string.IsNullOrEmpty(idr["DIC_B1_30"].ToString()) && !string.IsNullOrEmpty(idr["DIC_B1_380"].ToString()))
                            {
                                // Example: "ASM_A2_50,TMP_A2_50" gives ASM_A2_50=TMP_A2_50. A
                                // value with no comma makes index 1 throw, and the catch then
                                // truncates TMP_A2.
                                string[] tempDIC_B1_380 = idr["DIC_B1_380"].ToString().Split(',');
                                tmpFieldString = tempDIC_B1_380[0] + "=" + tempDIC_B1_380[1];
                            }
                            queryValue.Append(tmpFieldString + ",");
                        }
                        idr.Close();
                        idr.Dispose();
                        idr = null;
                    }

                    // increaseFlag must hold at least two names, each bracketed by
                    // QuoteIdentifier. Element 0 is used as the ASM_A2 key column and element 1 as
                    // the TMP_A2 key column. Example: "ASM_A2_20,TMP_A2_20" yields [ASM_A2_20] and
                    // [TMP_A2_20]. Fewer than two names throws into the catch.
                    string[] increaseField = increaseFlag.Split(',');
                    for (int k = 0; k < increaseField.Length; k++)
                    {
                        increaseField[k] = QuoteIdentifier(increaseField[k]);
                    }

                    // The statement has the shape UPDATE tableName SET a=b,c=d FROM tableName2
                    // WHERE [key0]=[key1]; Trim(',') drops the trailing comma left by the loop
                    // above.
                    sqlLanguage = "UPDATE " + tableName + " SET " + queryValue.ToString().Trim(',') + " FROM " + tableName2 + " WHERE " + increaseField[0] + "=" + increaseField[1];
                    SQLlist.Add(sqlLanguage);
                    queryValue.Clear();

                    //已存在的资产记入导入明细
                    sqlLanguage = "SELECT ASM_A2_10 FROM ASM_A2 WHERE  " + increaseField[0] +
                                   " IN (SELECT " + increaseField[1] + " FROM TMP_A2)";
                    // This reader runs before the batch is sent, so it sees ASM_A2 as it was
                    // before the update and insert. Matching assets are logged in INP_R1 with flag
                    // '1'. delTransInfo removes only flag '0' rows, so undoing the import leaves
                    // these existing assets in place.
                    idr = DataAccessor.ExecuteReader(sqlLanguage);
                    if (null != idr)
                    {
                        while (idr.Read())
                        {
                            sqlLanguage = "INSERT INTO INP_R1 (INP_R1_10,INP_R1_20,INP_R1_30) VALUES ('"
                                        + EscapeSql(transId) + "','" + EscapeSql(idr["ASM_A2_10"].ToString()) + "','1')";
                            SQLlist.Add(sqlLanguage);
                        }
                    }

                    // Rows whose key is not yet in ASM_A2 are logged with flag '0'. This is the
                    // same set the insert below adds, so delTransInfo can later delete exactly
                    // these.
                    sqlLanguage = "INSERT INTO INP_R1 (INP_R1_10,INP_R1_20,INP_R1_30) "
                                + " SELECT '" + EscapeSql(transId) + "',TMP_A2_10,'0' FROM TMP_A2 WHERE " + increaseField[1] +
                                " NOT IN (SELECT " + increaseField[0] + " FROM ASM_A2)";
                    SQLlist.Add(sqlLanguage);

                    // Copies the columns position by position from TMP_A2 to ASM_A2, limited by
                    // the same NOT IN test. Rows that match an existing asset are updated above
                    // but never inserted a second time.
                    queryValue.Append(" INSERT INTO ASM_A2  (");
                    queryValue.Append(" ASM_A2_10, ASM_A2_20, ASM_A2_30, ASM_A2_35, ASM_A2_40, ASM_A2_50, ASM_A2_60, ASM_A2_70, ASM_A2_80,");
                    queryValue.Append(" ASM_A2_90, ASM_A2_100, ASM_A2_110, ASM_A2_120, ASM_A2_130, ASM_A2_140, ASM_A2_150, ASM_A2_160,");
                    queryValue.Append(" ASM_A2_170, ASM_A2_180, ASM_A2_190, ASM_A2_200, ASM_A2_210, ASM_A2_220, ASM_A2_230, ASM_A2_240,");
                    queryValue.Append(" ASM_A2_250, ASM_A2_260, ASM_A2_270, ASM_A2_280, ASM_A2_290, ASM_A2_300, ASM_A2_310, ASM_A2_320, ASM_A2_330,");
                    queryValue.Append(" ASM_A2_340, ASM_A2_350, ASM_A2_360, ASM_A2_370, ASM_A2_380, ASM_A2_390, ASM_A2_400, ASM_A2_410, ASM_A2_420,");
                    queryValue.Append(" ASM_A2_430, ASM_A2_440, ASM_A2_450, ASM_A2_460, ASM_A2_470, ASM_A2_480, ASM_A2_490, ASM_A2_500, ASM_A2_510,");
                    queryValue.Append(" ASM_A2_520, ASM_A2_530, ASM_A2_540, ASM_A2_550, ASM_A2_560, ASM_A2_570, ASM_A2_580, ASM_A2_590, ASM_A2_600,");
                    queryValue.Append(" ASM_A2_610, ASM_A2_620, ASM_A2_630, ASM_A2_640, ASM_A2_650, ASM_A2_660, ASM_A2_670, ASM_A2_680, ASM_A2_690,");
                    queryValue.Append(" ASM_A2_700, ASM_A2_710, ASM_A2_720, ASM_A2_730, ASM_A2_740, ASM_A2_750, ASM_A2_760, ASM_A2_770, ASM_A2_780,");
                    queryValue.Append(" ASM_A2_790, ASM_A2_800, ASM_A2_810, ASM_A2_820, ASM_A2_830, ASM_A2_840, ASM_A2_850, ASM_A2_860, ASM_A2_870,");
                    queryValue.Append(" ASM_A2_880, ASM_A2_890, ASM_A2_900, ASM_A2_910, ASM_A2_920, ASM_A2_930, ASM_A2_940, ASM_A2_9990, ASM_A2_9991,");
                    queryValue.Append(" ASM_A2_9992, ASM_A2_9993, ASM_A2_9994, ASM_A2_9995 )");

                    queryValue.Append(" SELECT ");
                    queryValue.Append(" tmp_a2_10,tmp_a2_20,tmp_a2_30,tmp_a2_35,tmp_a2_40,tmp_a2_50,tmp_a2_60,tmp_a2_70,tmp_a2_80,");
                    queryValue.Append(" tmp_a2_90, tmp_a2_100, tmp_a2_110,tmp_a2_120,tmp_a2_130,tmp_a2_140,tmp_a2_150,tmp_a2_160, ");
                    queryValue.Append(" tmp_a2_170,tmp_a2_180,tmp_a2_190,tmp_a2_200,tmp_a2_210,tmp_a2_220,tmp_a2_230,tmp_a2_240,");
                    queryValue.Append(" tmp_a2_250,tmp_a2_260,tmp_a2_270,tmp_a2_280,tmp_a2_290,tmp_a2_300,tmp_a2_310,tmp_a2_320,tmp_a2_330,");
                    queryValue.Append(" tmp_a2_340,tmp_a2_350,tmp_a2_360,tmp_a2_370,tmp_a2_380,tmp_a2_390,tmp_a2_400,tmp_a2_410,tmp_a2_420,");
                    queryValue.Append(" tmp_a2_430,tmp_a2_440,tmp_a2_450,tmp_a2_460,tmp_a2_470,tmp_a2_480,tmp_a2_490,tmp_a2_500,tmp_a2_510,");
                    queryValue.Append(" tmp_a2_520,tmp_a2_530,tmp_a2_540,tmp_a2_550,tmp_a2_560,tmp_a2_570,tmp_a2_580,tmp_a2_590,tmp_a2_600,");
                    queryValue.Append(" tmp_a2_610,tmp_a2_620,tmp_a2_630,tmp_a2_640,tmp_a2_650,tmp_a2_660,tmp_a2_670,tmp_a2_680,tmp_a2_690,");
                    queryValue.Append(" tmp_a2_700,tmp_a2_710,tmp_a2_720,tmp_a2_730,tmp_a2_740,tmp_a2_750,tmp_a2_760,tmp_a2_770,tmp_a2_780,");
                    queryValue.Append(" tmp_a2_790,tmp_a2_800,tmp_a2_810,tmp_a2_820,tmp_a2_830,tmp_a2_840,tmp_a2_850,tmp_a2_860,tmp_a2_870,");
                    queryValue.Append(" tmp_a2_880,tmp_a2_890,tmp_a2_900,tmp_a2_910,tmp_a2_920,tmp_a2_930,tmp_a2_940,TMP_A2_9990,TMP_A2_9991,");
                    queryValue.Append(" TMP_A2_9992,TMP_A2_9993,TMP_A2_9994,TMP_A2_9995");
                    queryValue.Append(" FROM  TMP_A2 WHERE " + increaseField[1] + " NOT IN (");
                    queryValue.Append(" SELECT " + increaseField[0] + " FROM ASM_A2" + " )");
                    SQLlist.Add(queryValue.ToString());
                    queryValue.Clear();

                    // Removes only the rows stamped with this import id by SaveTransInfo, leaving
                    // any other TMP_A2 rows.
                    sqlLanguage = " DELETE FROM TMP_A2 WHERE TMP_A2_2047='" + EscapeSql(transId) + "'";
                    SQLlist.Add(sqlLanguage);

                    // Sends the update, the log inserts, the new-asset insert and the cleanup in
                    // one call, in list order. The flag '0' log insert must come before the ASM_A2
                    // insert; afterwards its NOT IN test would find no missing keys.
                    int rtUpdateByName = DataAccessor.ExecuteNonQuery(SQLlist);
                    SQLlist.Clear();
                    if (rtUpdateByName > 0)
                    {
                        msResult.resultNum = "1";
                        msResult.resultMsg = "导入成功！";
                    }
                    else
                    {
                        //先删除该条交易记录已保存的一切
                        queryValue.Append(" delete INP_R1 where INP_R1_10='" + EscapeSql(transId) + "'");
                        SQLlist.Add(queryValue.ToString());
                        queryValue.Clear();
                        
                        queryValue.Append(" delete INP_A1 where INP_A1_10='" + EscapeSql(transId) + "'");
                        SQLlist.Add(queryValue.ToString());
                        queryValue.Clear();
                        // On a count not above zero, the INP_R1 and INP_A1 rows for this import
                        // are deleted and -1 is returned; TMP_A2 is not cleared on this path.
                        DataAccessor.ExecuteNonQuery(SQLlist);
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "操作失败！";
                    }

                    SQLlist = null;
                    queryValue = null;
                }
            }
            //出错后清空临时表的数据
            catch (Exception ex)
            {
                // Any exception truncates the whole of TMP_A2 and returns -990 with the exception
                // text.
                sqlLanguage = " TRUNCATE TABLE TMP_A2";
                DataAccessor.ExecuteNonQuery(sqlLanguage);
                msResult.resultNum = "-990";
                msResult.resultMsg = "拷贝数据时出错了，异常如下：" + ex.Message;
            }
            return msResult;
        }


        /// <summary>
        /// 拷贝临时表数据到ASM_A2
        /// </summary>
        /// <param name="inStoreId">调出设备的方案ID</param>
        /// <returns>MsResult结果集</returns>
        public MsResult CopyTempTableToAsm_A2(string inStoreId)
        {
            // Plain copy, sent as one batch. It logs every TMP_A2 row in INP_R1 with flag '0',
            // inserts all rows into ASM_A2, links each new asset to inStoreId in ASM_R23 and
            // truncates TMP_A2. On failure it deletes the INP_R1 and INP_A1 rows of the import.
            MsResult resultMsg = new MsResult();
            int rt = 0;
            List<string> queueSQL = new List<string>();
            StringBuilder strbd = new StringBuilder();
            int currentMaxID = DataUtils.GetMaxId("INP_A1", "INP_A1_10");
            // Example: if SaveTransInfo just inserted INP_A1_10 = 41 and GetMaxId now returns 42,
            // the INP_R1 rows and any rollback use 41.
            int iCurrentMaxID = currentMaxID - 1;//由于INP_A1_10中插入的是当前的currentMaxID,因些需要减１.
            string interSql = string.Empty;
            string assetID = string.Empty;
            string sqlInsert = string.Empty;



            string sqlLanguage = "SELECT TMP_A2_10  FROM TMP_A2";
            // All TMP_A2 rows are read, not only those stamped for this import. This query runs
            // outside the try below, so its exceptions reach the caller.
            DataSet  ds= DataAccessor.ExecuteDataSet (sqlLanguage);

            for (int k = 0; k < ds.Tables [0].Rows.Count; k++)
            {
                assetID = ds.Tables[0].Rows[k][0].ToString();
                interSql = "INSERT INTO INP_R1 (INP_R1_10,INP_R1_20,INP_R1_30) VALUES ('" + iCurrentMaxID + "','" + assetID + "','0')";
    
                queueSQL.Add(interSql);
            }

                    //导入新资产
                    strbd.Append(" INSERT INTO ASM_A2 (   ");
                    // The ASM_A2 column list and the TMP_A2 select list must keep the same order
                    // and length, because values are matched by position.
                    strbd.Append(" ASM_A2_10, ASM_A2_20, ASM_A2_30, ASM_A2_35, ASM_A2_40, ASM_A2_50, ASM_A2_60, ASM_A2_70, ASM_A2_80, ");
                    strbd.Append(" ASM_A2_90, ASM_A2_100, ASM_A2_110, ASM_A2_120, ASM_A2_130, ASM_A2_140, ASM_A2_150, ASM_A2_160,");
                    strbd.Append(" ASM_A2_170, ASM_A2_180, ASM_A2_190, ASM_A2_200, ASM_A2_210, ASM_A2_220, ASM_A2_230, ASM_A2_240,");
                    strbd.Append(" ASM_A2_250, ASM_A2_260, ASM_A2_270, ASM_A2_280, ASM_A2_290, ASM_A2_300, ASM_A2_310, ASM_A2_320, ASM_A2_330,");
                    strbd.Append(" ASM_A2_340, ASM_A2_350, ASM_A2_360, ASM_A2_370, ASM_A2_380, ASM_A2_390, ASM_A2_400, ASM_A2_410, ASM_A2_420,");
                    strbd.Append(" ASM_A2_430, ASM_A2_440, ASM_A2_450, ASM_A2_460, ASM_A2_470, ASM_A2_480, ASM_A2_490, ASM_A2_500, ASM_A2_510,");
                    strbd.Append(" ASM_A2_520, ASM_A2_530, ASM_A2_540, ASM_A2_550, ASM_A2_560, ASM_A2_570, ASM_A2_580, ASM_A2_590, ASM_A2_600,");
                    strbd.Append(" ASM_A2_610, ASM_A2_620, ASM_A2_630, ASM_A2_640, ASM_A2_650, ASM_A2_660, ASM_A2_670, ASM_A2_680, ASM_A2_690,");
                    strbd.Append(" ASM_A2_700, ASM_A2_710, ASM_A2_720, ASM_A2_730, ASM_A2_740, ASM_A2_750, ASM_A2_760, ASM_A2_770, ASM_A2_780,");
                    strbd.Append(" ASM_A2_790, ASM_A2_800, ASM_A2_810, ASM_A2_820, ASM_A2_830, ASM_A2_840, ASM_A2_850, ASM_A2_860, ASM_A2_870,");
                    strbd.Append(" ASM_A2_880, ASM_A2_890, ASM_A2_900, ASM_A2_910, ASM_A2_920, ASM_A2_930, ASM_A2_940, ASM_A2_9990, ASM_A2_9991,");
                    strbd.Append(" ASM_A2_9992, ASM_A2_9993, ASM_A2_9994, ASM_A2_9995 )");
                    strbd.Append(" select ");
                    strbd.Append(" tmp_a2_10,tmp_a2_20,tmp_a2_30,tmp_a2_35,tmp_a2_40,tmp_a2_50,tmp_a2_60,tmp_a2_70,tmp_a2_80,");
                    strbd.Append(" tmp_a2_90, tmp_a2_100, tmp_a2_110,tmp_a2_120,tmp_a2_130,tmp_a2_140,tmp_a2_150,tmp_a2_160, ");
                    strbd.Append(" tmp_a2_170,tmp_a2_180,tmp_a2_190,tmp_a2_200,tmp_a2_210,tmp_a2_220,tmp_a2_230,tmp_a2_240,");
                    strbd.Append(" tmp_a2_250,tmp_a2_260,tmp_a2_270,tmp_a2_280,tmp_a2_290,tmp_a2_300,tmp_a2_310,tmp_a2_320,tmp_a2_330,");
                    strbd.Append(" tmp_a2_340,tmp_a2_350,tmp_a2_360,tmp_a2_370,tmp_a2_380,tmp_a2_390,tmp_a2_400,tmp_a2_410,tmp_a2_420,");
                    strbd.Append(" tmp_a2_430,tmp_a2_440,tmp_a2_450,tmp_a2_460,tmp_a2_470,tmp_a2_480,tmp_a2_490,tmp_a2_500,tmp_a2_510,");
                    strbd.Append(" tmp_a2_520,tmp_a2_530,tmp_a2_540,tmp_a2_550,tmp_a2_560,tmp_a2_570,tmp_a2_580,tmp_a2_590,tmp_a2_600,");
                    strbd.Append(" tmp_a2_610,tmp_a2_620,tmp_a2_630,tmp_a2_640,tmp_a2_650,tmp_a2_660,tmp_a2_670,tmp_a2_680,tmp_a2_690,");
                    strbd.Append(" tmp_a2_700,tmp_a2_710,tmp_a2_720,tmp_a2_730,tmp_a2_740,tmp_a2_750,tmp_a2_760,tmp_a2_770,tmp_a2_780,");
                    strbd.Append(" tmp_a2_790,tmp_a2_800,tmp_a2_810,tmp_a2_820,tmp_a2_830,tmp_a2_840,tmp_a2_850,tmp_a2_860,tmp_a2_870,");
                    strbd.Append(" tmp_a2_880,tmp_a2_890,tmp_a2_900,tmp_a2_910,tmp_a2_920,tmp_a2_930,tmp_a2_940,TMP_A2_9990,TMP_A2_9991,");
                    strbd.Append(" TMP_A2_9992,TMP_A2_9993,TMP_A2_9994,TMP_A2_9995");
                    strbd.Append(" FROM  TMP_A2 ");
                    queueSQL.Add(strbd.ToString());

                    strbd.Clear();

                    //记录资产与方案的对应关系
                    strbd.Append("  INSERT INTO ASM_R23 (ASM_R23_10,ASM_R23_20) ");
                    // inStoreId is escaped and written as a literal next to each TMP_A2_10.
                    strbd.Append("SELECT TMP_A2_10,'").Append(EscapeSql(inStoreId)).Append("' FROM TMP_A2 ");
                    queueSQL.Add(strbd.ToString());

                    strbd.Clear();
                    //清空临时表
                    sqlInsert = " TRUNCATE TABLE TMP_A2";
                    // Queued last so that the truncate runs only after the INP_R1, ASM_A2 and
                    // ASM_R23 statements have read TMP_A2.
                    queueSQL.Add(sqlInsert);
                    string errorMsg = string.Empty;
                    try
                    {
                        // Only the batch is guarded. An exception truncates TMP_A2, sets rt to
                        // -999 and keeps the message for the result.
                        rt = DataAccessor.ExecuteNonQuery(queueSQL);
                    }
                    catch (Exception ex)
                    {
                        string cleanTemSql = " TRUNCATE TABLE TMP_A2 ";
                        DataAccessor.ExecuteNonQuery(cleanTemSql);
                        rt = -999;
                        errorMsg = ex.Message;
                    }
                    if (rt > 0)
                    {
                        resultMsg.resultNum = "1";
                        resultMsg.resultMsg = "导入成功！";
                    }
                    else
                    {
                        queueSQL.Clear();
                        // Runs after both a thrown batch and a count not above zero. It removes
                        // the INP_R1 rows and the INP_A1 record for the id derived above. In the
                        // second case errorMsg stays empty.
                        strbd.Append(" delete INP_R1 where INP_R1_10=").Append(iCurrentMaxID);
                        queueSQL.Add(strbd.ToString());
                        strbd.Remove(0, strbd.ToString().Length);

                        strbd.Append(" delete INP_A1 where INP_A1_10=").Append(iCurrentMaxID);
                        queueSQL.Add(strbd.ToString());
                        strbd.Remove(0, strbd.ToString().Length);

                        DataAccessor.ExecuteNonQuery(queueSQL);

                        resultMsg.resultNum = "-990";
                        resultMsg.resultMsg = "导入失败，出现以下异常：" + errorMsg;
                    }
            return resultMsg;
    }

        //通过整理的中文列名字典转换列名为相应的 临时表列名
        public DataTable CheckExcelData(DataTable excelDT, List<MsAssetDict> msDicList, string fileName, string increaseFlag)
        {
            // This overload always returns null.
            return null;
        }

        /// <summary>
        /// 数据导入服务器的临时表中
        /// </summary>
        /// <param name="mstrans">MsTrans传输实体</param>
        /// <param name="objDT">待导入服务器的临时表数据的DataTable</param>
        /// <param name="msDictList">临时表列组成的匹配字典List</param>
        /// <param name="increaseFlag">增量导入标志</param>
        public MsResult WriteToServerTmp(MsTrans mstrans, DataTable objDT, List<MsAssetDict> msDictList, string increaseFlag)
        {
            // Variant that takes the transfer entity directly and copies into ASM_A1. Unlike the
            // other overload, it has no empty-table check and formats dates as yyyy-MM-dd HH:mm.
            // It also strips quotes and commas from numbers, doubles quotes in text instead of
            // calling ClearSpecialChar, and clears TMP_A2 with DELETE on failure.
            string copyInfo = string.Empty;
            MsResult msresult = new MsResult();
            List<string> sqlList = new List<string>();
            string sqlReplen = string.Empty;
            string SQLMark = string.Empty;

            string insertSql = string.Empty;
            try
            {
                for (int i = 0; i < objDT.Rows.Count; i++)
                {
                    SQLMark += "TMP_A2_10,";
                    sqlReplen += "'" + objDT.Rows[i]["assetID"] + "',";

                    //关于资产内部标志
                    SQLMark += "TMP_A2_70,";
                    sqlReplen += "'0',";

                    for (int j = 0; j < msDictList.Count; j++)
                    {
                        SQLMark = SQLMark + QuoteIdentifier(msDictList[j].tempTableColumnName) + ",";

                        if (msDictList[j].columnType.Equals("date"))
                        {
                            sqlReplen = sqlReplen + "'" + DateLib.FormatDate(objDT.Rows[i][msDictList[j].importChineseName].ToString(), "yyyy-MM-dd HH:mm") + "',";
                        }
                        else
                            if (msDictList[j].columnType.Equals("number"))
                            {
                                if (string.IsNullOrEmpty(objDT.Rows[i][msDictList[j].importChineseName].ToString()))
                                {
                                    sqlReplen += "null,"; continue;
                                }
                                // Example: a number cell 1,234.5 becomes '1234.5'; single quotes
                                // are removed rather than doubled.
                                sqlReplen = sqlReplen + "'" + objDT.Rows[i][msDictList[j].importChineseName].ToString().Replace("'", "").Replace(",", "") + "',";
                            }
                            else
                            {
                                // Text cells have their quotes doubled, so it's becomes 'it''s'.
                                sqlReplen = sqlReplen + "'" + objDT.Rows[i][msDictList[j].importChineseName].ToString().Replace("'", "''") + "',";
                            }
                    }

                    if (!HasExistField20(msDictList))
                    {
                        //增加A2_20
                        SQLMark += "TMP_A2_20,";
                        sqlReplen += "'" + objDT.Rows[i]["assetCode"] + "',";
                    }

                    //剔除最后一个逗号，形成组装好的sql语句
                    SQLMark = SQLMark.TrimEnd(',');
                    sqlReplen = sqlReplen.TrimEnd(',');

                    insertSql = " insert into TMP_A2(" + SQLMark + ") values(" + sqlReplen + ") ";
                    sqlList.Add(insertSql);

                    SQLMark = "";
                    sqlReplen = "";

                }
                DataAccessor.ExecuteNonQuery(sqlList);
                copyInfo = "V";
            }
            catch (Exception ex)
            {
                copyInfo = "数据导入到临时表时出错，异常如下：" + ex.Message;

                // On failure every TMP_A2 row is deleted. copyInfo then holds error text, so the
                // steps below are skipped and msresult comes back without any field set here.
                string cleanTemSql = " DELETE FROM TMP_A2";

                DataAccessor.ExecuteNonQuery(cleanTemSql);
                insertSql = "";
                sqlList = null;
            }
            finally
            {

            }

            if (copyInfo == "V")
            {
                //rtTempResult为１＝数据从临时表成功的拷贝到正式表中
                int rtTempResult = 0;
                // The counts come from the inputrownum property of a fresh ExcelStandard instance,
                // not from the session value that CheckExcelData sets.
                ExcelStandard excelStandard = new ExcelStandard();

                // With a non-empty increaseFlag no step runs, and msresult is returned without any
                // field set here.
                if (increaseFlag != "")
                {
                }
                else
                {

                    msresult = SaveTransInfo(mstrans, "026001");
                    rtTempResult = this.ConvertStringToInt(msresult.resultNum);
                    if (!(rtTempResult > 0))
                    {
                        return msresult;
                    }

                    mstrans.importId = msresult.resultNum;
                    msresult = UpdateIDByName();
                    rtTempResult = this.ConvertStringToInt(msresult.resultNum);
                    if (!(rtTempResult > 0))
                    {
                        mstrans.str90 = "执行映射方法出错，未导入成功！";
                        this.UpdateTransMeno(mstrans);
                        return msresult;
                    }
                    msresult = CleanTempField();
                    rtTempResult = this.ConvertStringToInt(msresult.resultNum);
                    if (!(rtTempResult > 0))
                    {
                        mstrans.str90 = "处理临时表字段出错，未导入成功！";
                        this.UpdateTransMeno(mstrans);
                        return msresult;
                    }

                    // CopyTempTableToAsset writes to ASM_A1 and removes only this import's stamped
                    // TMP_A2 rows.
                    msresult = CopyTempTableToAsset(mstrans.importId);
                    rtTempResult = this.ConvertStringToInt(msresult.resultNum);
                    if (!(rtTempResult > 0))
                    {
                        mstrans.str90 = "最后导入部分出错，未导入成功！";
                        return msresult;
                    }
                    // When splitting on '_' gives fewer than two parts, a fixed message saying the
                    // counts were not obtained is used instead of an index error.
                    string[] strCount = excelStandard.inputrownum.Split('_');

                    if (strCount.Length > 1)
                    {
                        //异常记录数
                        if (Convert.ToInt32(strCount[1]) > 0)
                        {
                            mstrans.str90 = "导入成功" + strCount[0] + "条，导入失败" + strCount[1] + "条，请查看出错数据！";
                        }
                        else
                        {
                            mstrans.str90 = "全部导入成功，共" + strCount[0] + "条资产！";
                        }
                    }
                    else
                    {
                        mstrans.str90 = "正确、错误记录数没取到！";
                    }
                    UpdateTransMeno(mstrans);
                    copyInfo = msresult.resultMsg;
                    // UpdateMaxID runs after the summary is saved, and its MsResult becomes the
                    // return value. Its message is replaced by the summary when one exists, while
                    // its resultNum reports whether the code maximum was updated.
                    msresult = UpdateMaxID();
                    if (!string.IsNullOrEmpty(mstrans.str90))
                    {
                        msresult.resultMsg = mstrans.str90;
                    }
                }
            }
            return msresult;
        }

        /// <summary>
        /// 拷贝临时表数据到ASM_A1
        /// </summary>
        /// <param name="transId">导入记录ID</param>
        /// <returns>MsResult结果集</returns>
        public MsResult CopyTempTableToAsset(string transId)
        {
            // Same flow as CopyTempTableToAsm_A2, with three differences. The target is ASM_A1, no
            // ASM_R23 link is written, and the cleanup deletes only rows stamped with transId
            // instead of truncating TMP_A2.
            MsResult resultMsg = new MsResult();
            int rt = 0;
            List<string> queueSQL = new List<string>();
            StringBuilder strbd = new StringBuilder();
            int currentMaxID = DataUtils.GetMaxId("INP_A1", "INP_A1_10");
            // Same derivation as in CopyTempTableToAsm_A2: GetMaxId minus 1 is taken as the INP_A1
            // row that SaveTransInfo just wrote.
            int iCurrentMaxID = currentMaxID - 1;//由于INP_A1_10中插入的是当前的currentMaxID,因些需要减１.
            string interSql = string.Empty;
            string assetID = string.Empty;
            string sqlInsert = string.Empty;


            string sqlLanguage = "SELECT TMP_A2_10  FROM TMP_A2";
            DataSet ds = DataAccessor.ExecuteDataSet(sqlLanguage);

            for (int k = 0; k < ds.Tables[0].Rows.Count; k++)
            {
                assetID = ds.Tables[0].Rows[k][0].ToString();
                interSql = "INSERT INTO INP_R1 (INP_R1_10,INP_R1_20,INP_R1_30) VALUES ('" + iCurrentMaxID + "','" + assetID + "','0')";

                queueSQL.Add(interSql);
            }

            //导入新资产
            strbd.Append(" INSERT INTO ASM_A1 (   ");
            strbd.Append(" ASM_A1_10, ASM_A1_20, ASM_A1_30, ASM_A1_35, ASM_A1_40, ASM_A1_50, ASM_A1_60, ASM_A1_70, ASM_A1_80, ");
            strbd.Append(" ASM_A1_90, ASM_A1_100, ASM_A1_110, ASM_A1_120, ASM_A1_130, ASM_A1_140, ASM_A1_150, ASM_A1_160,");
            strbd.Append("  ASM_A1_170, ASM_A1_180, ASM_A1_190, ASM_A1_200, ASM_A1_210, ASM_A1_220, ASM_A1_230, ASM_A1_240,");
            strbd.Append("  ASM_A1_250, ASM_A1_260, ASM_A1_270, ASM_A1_280, ASM_A1_290, ASM_A1_300, ASM_A1_310, ASM_A1_320, ASM_A1_330,");
            strbd.Append(" ASM_A1_340, ASM_A1_350, ASM_A1_360, ASM_A1_370, ASM_A1_380, ASM_A1_390, ASM_A1_400, ASM_A1_410, ASM_A1_420,");
            strbd.Append(" ASM_A1_430, ASM_A1_440, ASM_A1_450, ASM_A1_460, ASM_A1_470, ASM_A1_480, ASM_A1_490, ASM_A1_500, ASM_A1_510,");
            strbd.Append(" ASM_A1_520, ASM_A1_530, ASM_A1_540, ASM_A1_550, ASM_A1_560, ASM_A1_570, ASM_A1_580, ASM_A1_590, ASM_A1_600,");
            strbd.Append(" ASM_A1_610, ASM_A1_620, ASM_A1_630, ASM_A1_640, ASM_A1_650, ASM_A1_660, ASM_A1_670, ASM_A1_680, ASM_A1_690,");
            strbd.Append(" ASM_A1_700, ASM_A1_710, ASM_A1_720, ASM_A1_730, ASM_A1_740, ASM_A1_750, ASM_A1_760, ASM_A1_770, ASM_A1_780,");
            strbd.Append(" ASM_A1_790, ASM_A1_800, ASM_A1_810, ASM_A1_820, ASM_A1_830, ASM_A1_840, ASM_A1_850, ASM_A1_860, ASM_A1_870,");
            strbd.Append(" ASM_A1_880, ASM_A1_890, ASM_A1_900, ASM_A1_910, ASM_A1_920, ASM_A1_930, ASM_A1_940, ASM_A1_9990, ASM_A1_9991,");
            strbd.Append(" ASM_A1_9992, ASM_A1_9993, ASM_A1_9994, ASM_A1_9995 )");
            strbd.Append(" select ");
            strbd.Append(" tmp_a2_10,tmp_a2_20,tmp_a2_30,tmp_a2_35,tmp_a2_40,tmp_a2_50,tmp_a2_60,tmp_a2_70,tmp_a2_80,");
            strbd.Append(" tmp_a2_90, tmp_a2_100, tmp_a2_110,tmp_a2_120,tmp_a2_130,tmp_a2_140,tmp_a2_150,tmp_a2_160, ");
            strbd.Append(" tmp_a2_170,tmp_a2_180,tmp_a2_190,tmp_a2_200,tmp_a2_210,tmp_a2_220,tmp_a2_230,tmp_a2_240,");
            strbd.Append(" tmp_a2_250,tmp_a2_260,tmp_a2_270,tmp_a2_280,tmp_a2_290,tmp_a2_300,tmp_a2_310,tmp_a2_320,tmp_a2_330,");
            strbd.Append(" tmp_a2_340,tmp_a2_350,tmp_a2_360,tmp_a2_370,tmp_a2_380,tmp_a2_390,tmp_a2_400,tmp_a2_410,tmp_a2_420,");
            strbd.Append(" tmp_a2_430,tmp_a2_440,tmp_a2_450,tmp_a2_460,tmp_a2_470,tmp_a2_480,tmp_a2_490,tmp_a2_500,tmp_a2_510,");
            strbd.Append(" tmp_a2_520,tmp_a2_530,tmp_a2_540,tmp_a2_550,tmp_a2_560,tmp_a2_570,tmp_a2_580,tmp_a2_590,tmp_a2_600,");
            strbd.Append(" tmp_a2_610,tmp_a2_620,tmp_a2_630,tmp_a2_640,tmp_a2_650,tmp_a2_660,tmp_a2_670,tmp_a2_680,tmp_a2_690,");
            strbd.Append(" tmp_a2_700,tmp_a2_710,tmp_a2_720,tmp_a2_730,tmp_a2_740,tmp_a2_750,tmp_a2_760,tmp_a2_770,tmp_a2_780,");
            strbd.Append(" tmp_a2_790,tmp_a2_800,tmp_a2_810,tmp_a2_820,tmp_a2_830,tmp_a2_840,tmp_a2_850,tmp_a2_860,tmp_a2_870,");
            strbd.Append(" tmp_a2_880,tmp_a2_890,tmp_a2_900,tmp_a2_910,tmp_a2_920,tmp_a2_930,tmp_a2_940,TMP_A2_9990,TMP_A2_9991,");
            strbd.Append(" TMP_A2_9992,TMP_A2_9993,TMP_A2_9994,TMP_A2_9995");
            strbd.Append(" FROM  TMP_A2 ");
            queueSQL.Add(strbd.ToString());

            strbd.Clear();
            //清除本次导入的临时表数据
            sqlInsert = " DELETE FROM TMP_A2 WHERE TMP_A2_2047='" + EscapeSql(transId) + "'";
            // Queued after the insert so that the copy reads the rows before they are deleted.
            queueSQL.Add(sqlInsert);
            string errorMsg = string.Empty;
            try
            {
                rt = DataAccessor.ExecuteNonQuery(queueSQL);
            }
            catch (Exception ex)
            {
                // On an exception only this import's stamped rows are removed; other TMP_A2 rows
                // stay.
                string cleanTemSql = " DELETE FROM TMP_A2 WHERE TMP_A2_2047='" + EscapeSql(transId) + "'";
                DataAccessor.ExecuteNonQuery(cleanTemSql);
                rt = -999;
                errorMsg = ex.Message;
            }
            if (rt > 0)
            {
                resultMsg.resultNum = "1";
                resultMsg.resultMsg = "导入成功！";
            }
            else
            {
                queueSQL.Clear();
                strbd.Append(" delete INP_R1 where INP_R1_10=").Append(iCurrentMaxID);
                queueSQL.Add(strbd.ToString());
                strbd.Remove(0, strbd.ToString().Length);

                strbd.Append(" delete INP_A1 where INP_A1_10=").Append(iCurrentMaxID);
                queueSQL.Add(strbd.ToString());
                strbd.Remove(0, strbd.ToString().Length);

                DataAccessor.ExecuteNonQuery(queueSQL);

                resultMsg.resultNum = "-990";
                resultMsg.resultMsg = "导入失败，出现以下异常：" + errorMsg;
            }
            return resultMsg;
        }



        /// <summary>
        /// 更新编码规则的最大值
        /// </summary>
        /// <returns>返回MsResult结果集</returns>
        private MsResult UpdateMaxID()
        {
            MsResult msresult = new MsResult();
            string sqlMaxID = string.Empty;
            try
            {
                // Takes the code of the ASM_A1 row with the highest ASM_A1_10 among rows with a
                // non-empty code. It stores that code in DIC_D2_220 of the row where DIC_D2_20 =
                // 1. When no such row exists, ExecuteScalar yields null, ToString throws, and the
                // catch returns -990.
                object objmaxid = DataAccessor.ExecuteScalar("select top 1 asm_a1_20 from asm_a1 where  asm_a1_20 <> ''  order by asm_a1_10 DESC ");
                sqlMaxID = objmaxid.ToString().Trim();
                int rt = DataAccessor.ExecuteNonQuery("update DIC_D2 set DIC_D2_220='" + EscapeSql(sqlMaxID) + "' where DIC_D2_20=1   ");
                if (rt > 0)
                {
                    msresult.resultNum = "1";
                    msresult.resultMsg = "更新编码规则的最大值成功！";
                }
                else
                {
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "更新编码规则的最大值失败！";
                }

            }
            catch (Exception ex)
            {
                msresult.resultNum = "-990";
                msresult.resultMsg = "更新编码规则的最大值失败，异常如下：" + ex.Message;
            }
            return msresult;
        }

        /// <summary>
        /// 获取设备的DataSet
        /// </summary>
        /// <param name="msquery">设备查询的实体</param>
        /// <returns>DataSet集</returns>
        public DataSet GetAssetListByFlag(MsQuery msquery)
        {
            // Returns one table of display rows for the assets logged in INP_R1 under import id
            // baseMeno1 with flag baseMeno2. The flag is '0' for new assets and '1' for existing
            // ones in the incremental path. The WHERE on the INP_R1 columns drops unmatched rows,
            // so that LEFT JOIN acts as an inner join. The other joins turn stored ids into names
            // and leave NULL when no name exists.
            DataSet ds = new DataSet();
            DataTable dTable = new DataTable();
            initAssetTableColumns(ref dTable);
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT ASM_A2.ASM_A2_10 AS ASSETID,ASM_A2.ASM_A2_20 AS ASSETCODE,");
            strSQL.Append(" ASM_A2.ASM_A2_50 AS ASSETNAME,ASM_A2.ASM_A2_60 AS assetType,ASM_A2.ASM_A2_90 AS ASTCOUNT,");
            strSQL.Append(" ASM_A2.ASM_A2_110 AS CHARATYPE,ASM_A2.ASM_A2_120 AS STATUS,ASM_A2.ASM_A2_170,ASM_A2.ASM_A2_180,ASM_A2.ASM_A2_190,");
            strSQL.Append(" ASM_A2.ASM_A2_210 AS MODELNO,ASM_A2.ASM_A2_220 AS SERIALNO,R.BAS_A1_40 as DANWEI,ASM_A2.ASM_A2_270 AS ORIWORTH,ASM_A2.ASM_A2_290 as INSDT,");
            strSQL.Append(" ASM_A2.ASM_A2_310 AS currWfmId,U.BAS_A1_40 as ASM_A2_320,V.BAS_A1_40 as ASM_A2_330,ASM_A2.ASM_A2_380 AS USEDEPTID,I.DEPTNAME,ASM_A2_390 AS USEUSERID, ");
            strSQL.Append(" ASM_A2.ASM_A2_420,ASM_A2.ASM_A2_430,S.DIC_A4_40 AS category,");
            strSQL.Append(" ASM_A2.ASM_A2_500 AS USEYEAR,ASM_A2_540,ASM_A2.ASM_A2_560 MEMO,ASM_A2.ASM_A2_580 AS pactNum,ASM_A2.ASM_A2_590 AS RUKU, ");
            strSQL.Append(" ASM_A2.ASM_A2_600,E.USERNAME AS ResponseName,ASM_A2.ASM_A2_640,ASM_A2.ASM_A2_650,ASM_A2.ASM_A2_660, ");
            strSQL.Append(" ASM_A2.ASM_A2_750,ASM_A2.ASM_A2_760,ASM_A2.ASM_A2_790,ASM_A2.ASM_A2_800 as pureWorth, ");
            strSQL.Append(" O.DEPTNAME AS MANAGEDEPT,P.BAS_A1_40 AS ADDSTYLE,Q.BAS_A1_40 AS EXSTSTYLE,R.BAS_A1_40 AS DANWEI,");
            strSQL.Append(" F.BAS_A1_40 AS CHARATYPENAME,G.BAS_A1_40 AS STATUSDESC,H.USERNAME ");
            strSQL.Append(" FROM ASM_A2 ");
            strSQL.Append(" LEFT JOIN BAS_A1 F ON ASM_A2_60=F.BAS_A1_30 "); //resource type id to name
            strSQL.Append(" LEFT JOIN BAS_A1 G ON ASM_A2_120=G.BAS_A1_30 "); //asset status id to name
            strSQL.Append(" LEFT JOIN DIC_A4 S ON ASM_A2_80=S.DIC_A4_10 "); // catalog id to name
            strSQL.Append(" LEFT JOIN V_USER H ON ASM_A2_110=H.USERID "); //resp id to name
            strSQL.Append(" LEFT JOIN V_DEPT I ON ASM_A2_100=I.DEPTID "); //use dept id to name
            strSQL.Append(" LEFT JOIN V_DEPT O ON ASM_A2_160=O.DEPTID "); //asset manage dept id to name
            strSQL.Append(" LEFT JOIN BAS_A1 P ON ASM_A2_170=P.BAS_A1_30 "); //add fs id to name
            strSQL.Append(" LEFT JOIN BAS_A1 Q ON ASM_A2_180=Q.BAS_A1_30 "); //exsit fs id to name
            strSQL.Append(" LEFT JOIN BAS_A1 R ON ASM_A2_250=R.BAS_A1_30 "); //DANWEI id to name
            strSQL.Append(" LEFT JOIN BAS_A1 U ON ASM_A2_320=U.BAS_A1_30 "); //phy fs id to name
            strSQL.Append(" LEFT JOIN BAS_A1 V ON ASM_A2_330=V.BAS_A1_30 "); //lgy fs id to name
            strSQL.Append(" LEFT JOIN PVD_A1 D ON ASM_A2_540=D.PVD_A1_10 ");
            strSQL.Append(" LEFT JOIN V_USER E ON ASM_A2_110=E.USERID "); //resp id to name
            strSQL.Append(" LEFT JOIN INP_R1 W ON ASM_A2.ASM_A2_10=W.INP_R1_20 ");
            strSQL.Append("WHERE ");
            // Both filter values are escaped and compared as quoted literals, so the flag is
            // matched as text '0' or '1'.
            strSQL.Append(" W.INP_R1_10=");
            strSQL.Append("'" + EscapeSql(msquery.baseMeno1) + "'");
            strSQL.Append(" AND W.INP_R1_30=");
            strSQL.Append("'" + EscapeSql(msquery.baseMeno2) + "'");
            strSQL.Append(" ORDER BY ASM_A2_10 DESC");
            //获取本次录单的资产集
            DataSet tmpDs = DataAccessor.ExecuteDataSet(strSQL.ToString());
            strSQL.Remove(0, strSQL.ToString().Length);
            DataTable tmpDt = tmpDs.Tables[0];
            DataRow drTmp;
            DataRow dr;
            int iCount = tmpDt.Rows.Count;
            string userID = "";
            for (int i = 0; i < iCount; ++i)
            {
                drTmp = tmpDt.Rows[i];
                dr = dTable.NewRow();
                // Every value is copied with ToString, so database NULLs become empty strings. The
                // names on the left must match columns created in initAssetTableColumns, or the
                // DataRow indexer throws.
                dr["assetId"] = drTmp["ASSETID"].ToString();
                dr["assetCode"] = drTmp["ASSETCODE"].ToString();
                dr["assetStatus"] = drTmp["STATUS"].ToString();
                dr["assetName"] = drTmp["ASSETNAME"].ToString();
                dr["charaTypeName"] = drTmp["CHARATYPENAME"].ToString();
                dr["statusDesc"] = drTmp["STATUSDESC"].ToString();
                dr["oriWorth"] = drTmp["ORIWORTH"].ToString();
                userID = drTmp["USEUSERID"].ToString();//使用人
                dr["userName"] = drTmp["USERNAME"].ToString();
                dr["deptName"] = drTmp["DEPTNAME"].ToString();
                dr["insDt"] = drTmp["INSDT"].ToString();
                dr["modelNo"] = drTmp["MODELNO"].ToString();
                dr["serialNo"] = drTmp["SERIALNO"].ToString();
                dr["category"] = drTmp["category"].ToString();
                dr["pactNum"] = drTmp["pactNum"].ToString();
                dr["assetType"] = drTmp["AssetType"].ToString();

                dr["currWfmId"] = drTmp["currWfmId"].ToString();
                dr["pureWorth"] = drTmp["pureWorth"].ToString();

                dr["ASM_A2_90"] = drTmp["ASTCOUNT"].ToString();
                dr["ASM_A2_160"] = drTmp["MANAGEDEPT"].ToString();
                dr["ASM_A2_170"] = drTmp["ADDSTYLE"].ToString();
                dr["ASM_A2_180"] = drTmp["EXSTSTYLE"].ToString();
                dr["ASM_A2_190"] = drTmp["ASM_A2_190"].ToString();
                dr["DANWEI"] = drTmp["DANWEI"].ToString();
                dr["ASM_A2_320"] = drTmp["ASM_A2_320"].ToString();
                dr["ASM_A2_330"] = drTmp["ASM_A2_330"].ToString();
                dr["ASM_A2_420"] = drTmp["ASM_A2_420"].ToString();
                dr["ASM_A2_430"] = drTmp["ASM_A2_430"].ToString();
                dr["ASM_A2_500"] = drTmp["USEYEAR"].ToString();
                dr["ASM_A2_540"] = drTmp["ASM_A2_540"].ToString();
                dr["ASM_A2_560"] = drTmp["MEMO"].ToString();
                dr["ASM_A2_590"] = drTmp["RUKU"].ToString();
                dr["ASM_A2_600"] = drTmp["ASM_A2_600"].ToString();
                dr["ResponseName"] = drTmp["ResponseName"].ToString();
                dr["ASM_A2_640"] = drTmp["ASM_A2_640"].ToString();
                dr["ASM_A2_650"] = drTmp["ASM_A2_650"].ToString();
                dr["ASM_A2_660"] = drTmp["ASM_A2_660"].ToString();
                dr["ASM_A2_750"] = drTmp["ASM_A2_750"].ToString();
                dr["ASM_A2_760"] = drTmp["ASM_A2_760"].ToString();
                dr["ASM_A2_790"] = drTmp["ASM_A2_790"].ToString();
                dTable.Rows.Add(dr);
            }
            tmpDt = null;
            tmpDs = null;
            strSQL = null;
            ds.Tables.Add(dTable);
            return ds;
        }

        //init DataTable column 
        private void initAssetTableColumns(ref DataTable dTable)
        {
            // All columns are strings, so any database type can be stored after ToString. The
            // names here must cover every column that GetAssetListByFlag assigns.
            dTable.Columns.Add("assetId", typeof(string));
            dTable.Columns.Add("assetCode", typeof(string));
            dTable.Columns.Add("purId", typeof(string));
            dTable.Columns.Add("purCode", typeof(string));
            dTable.Columns.Add("assetStatus", typeof(string));
            dTable.Columns.Add("assetName", typeof(string));
            dTable.Columns.Add("charaTypeName", typeof(string));
            dTable.Columns.Add("statusDesc", typeof(string));
            dTable.Columns.Add("oriWorth", typeof(string));
            dTable.Columns.Add("deptName", typeof(string));
            dTable.Columns.Add("userName", typeof(string));
            dTable.Columns.Add("insDt", typeof(string));
            dTable.Columns.Add("modelNo", typeof(string));
            dTable.Columns.Add("serialNo", typeof(string));

            dTable.Columns.Add("category", typeof(string));
            dTable.Columns.Add("pactNum", typeof(string));
            dTable.Columns.Add("assetType", typeof(string));
            dTable.Columns.Add("currWfmId", typeof(string));

            dTable.Columns.Add("pureWorth", typeof(string));
            dTable.Columns.Add("ASM_A2_90", typeof(string));
            dTable.Columns.Add("ASM_A2_160", typeof(string));
            dTable.Columns.Add("ASM_A2_170", typeof(string));
            dTable.Columns.Add("ASM_A2_180", typeof(string));
            dTable.Columns.Add("ASM_A2_190", typeof(string));
            dTable.Columns.Add("DANWEI", typeof(string));
            dTable.Columns.Add("ASM_A2_290", typeof(string));
            dTable.Columns.Add("ASM_A2_320", typeof(string));
            dTable.Columns.Add("ASM_A2_330", typeof(string));
            dTable.Columns.Add("ASM_A2_420", typeof(string));
            dTable.Columns.Add("ASM_A2_430", typeof(string));
            dTable.Columns.Add("ASM_A2_500", typeof(string)); //使用年限
            dTable.Columns.Add("ASM_A2_540", typeof(string));
            dTable.Columns.Add("ASM_A2_560", typeof(string));
            dTable.Columns.Add("ASM_A2_590", typeof(string));
            dTable.Columns.Add("ASM_A2_600", typeof(string));
            dTable.Columns.Add("ResponseName", typeof(string));
            dTable.Columns.Add("ASM_A2_640", typeof(string));
            dTable.Columns.Add("ASM_A2_650", typeof(string));
            dTable.Columns.Add("ASM_A2_660", typeof(string));
            dTable.Columns.Add("ASM_A2_750", typeof(string));
            dTable.Columns.Add("ASM_A2_760", typeof(string));
            dTable.Columns.Add("ASM_A2_790", typeof(string));
        }

        /// <summary>
        /// 删除入库流水帐
        /// </summary>
        /// <param name="msTrans">传输实体</param>
        /// <param name="operatetype">操作类型</param>
        /// <returns>返回:MsResult结果集</returns>
        public MsResult DelTransInfo(MsTrans msTrans, string operatetype)
        {
            MsResult msresult = new MsResult();
            // A null entity returns -999; otherwise the work is done by delTransInfo using the
            // entity's importId.
            if (null == msTrans)
            {
                msresult.resultNum = "-999";
                msresult.resultMsg = "操作失败:缺少必要参数!";
                return msresult;
            }
            msresult = delTransInfo(msTrans);
            return msresult;
        }
        /// <summary>
        /// 删除入库流水帐
        /// </summary>
        /// <param name="msTrans">传输实体</param>
        /// <returns>MsResult</returns>
        private MsResult delTransInfo(MsTrans msTrans)
        {
            // Undoes an import. It removes the ASM_R23 links and ASM_A2 assets logged with flag 0
            // for the import id, then those INP_R1 rows, and finally sets the INP_A1 record's
            // state to "012002". Assets logged with flag 1 are kept.
            MsResult msresult = new MsResult();
            string sql = string.Empty;
            int rt = 0;
            int rtResult = 0;
            string importId = msTrans.importId;
            try
            {
                List<string> listSql = new List<string>();

                // The first two deletes find their asset ids through INP_R1, so the INP_R1 delete
                // must come after them; run the other way round, they would match nothing.
                sql = "DELETE FROM ASM_R23 WHERE ASM_R23_10 IN (SELECT INP_R1_20  FROM INP_R1 WHERE INP_R1_30=0 AND INP_R1_10='" + EscapeSql(importId) + "')";
                listSql.Add(sql);

                sql = "delete from ASM_A2 where ASM_A2_10 in (SELECT INP_R1_20  FROM INP_R1 WHERE INP_R1_30=0 AND INP_R1_10='" + EscapeSql(importId) + "')";
                listSql.Add(sql);

                sql = "delete from INP_R1  WHERE INP_R1_30=0 AND INP_R1_10='" + EscapeSql(importId) + "'";
                listSql.Add(sql);

                // The INP_A1 record itself is not deleted; only INP_A1_50 changes from the
                // "012001" that SaveTransInfo set.
                sql = "UPDATE INP_A1 SET INP_A1_50='012002' WHERE INP_A1_10='" + EscapeSql(importId) + "'";
                listSql.Add(sql);
                rt = DataAccessor.ExecuteNonQuery(listSql);
                listSql = null;
                if (rt > 0)
                {
                    msresult.resultNum = rtResult.ToString();
                    msresult.resultMsg = "完成删除！";
                }
                else
                {
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                msresult.resultNum = "-990";
                msresult.resultMsg = ex.Message;
            }
            return msresult;
        }
    }
}
