/*
 * Validates Excel asset rows and imports them through the staging table TMP_A2. A CheckExcelData
 * overload checks each row against the base dictionaries and splits multi-count rows. It gives
 * each accepted row an asset id and code, writes rejected rows with a reason to an error workbook,
 * and records the 'accepted_rejected' counts. A WriteToServerTmp overload inserts the accepted
 * rows into TMP_A2, then runs SaveTransInfo, a name-to-id mapping step, a field-cleaning step and
 * a copy into ASM_A1, stopping at the first step whose resultNum is zero or less. The ForAccess
 * methods repeat these steps in a second SQL dialect.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using Callemex.Asm.Message;
using System.Data;
using Callemex.Message;
using Callemex.Utils;
using System.Xml.Linq;
using Callemex.Interface;
using Callemex.SysLogin;
using Callemex.Common;
using System.Web;

namespace Callemex.Asm
{

    /// <summary>
    /// 平台标准模式的Excel导入
    /// </summary>
    public class ExcelStandard : IExcelImport
    {
        /// <summary>
        /// Per-instance cache from a yyyyMMdd date string to the last serial handed out that day.
        /// It is filled from the database on the first accepted row of a day and written back after
        /// each row, so later rows on the same instance get consecutive serials without querying
        /// again.
        /// </summary>
        Hashtable ht = new Hashtable();
        /// <summary>
        /// Static, so one value is shared by every ExcelStandard in the process. The four-argument
        /// WriteToServerTmp reads it through a fresh instance and still sees what CheckExcelData
        /// with increaseFlag stored. Holds 'accepted_rejected', e.g. '12_3'.
        /// </summary>
        private static string _inputrownum = string.Empty;
        /// <summary>
        /// 行信息
        /// </summary>
        public string inputrownum
        {
            get { return _inputrownum; }
            set { _inputrownum = value; }
        }

        /// <summary>
        /// Nothing to set up: the Hashtable field is created by its declaration, so each new
        /// instance starts with an empty serial cache, while inputrownum keeps whatever the static
        /// field last held.
        /// </summary>
        public ExcelStandard()
        {
        }

        /// <summary>
        /// 自定义设置临时表根据资产类别的显示和隐藏域
        /// </summary>
        /// <returns></returns>
        public List<string> ExecuteSqlLanguage()
        {
            // This import mode adds no statements for showing or hiding temp columns, so the
            // interface call gets an empty list.
            return new List<string>();
        }

        /// <summary>
        /// 清理许多不应该导入字段里面的值
        /// </summary>
        /// <returns></returns>
        public List<string> CleanTemporarilyField()
        {
            // No extra cleanup statements come from here; the cleanup this mode needs runs inside
            // CleanTempField or CleanTempFieldForAccess during WriteToServerTmp.
            return new List<string>();
        }

        /// <summary>
        /// 把临时表中一些关联字段的内容映射成功
        /// </summary>
        /// <returns></returns>
        public List<string> DataSynchronization(string asmColumn, string tmpColumn, int maxInp)
        {

            // The parameters aren't read and an empty list is returned; the name-to-id mapping for
            // this mode is done by UpdateIDByName or UpdateIDByNameForAccess.
            return new List<string>();
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so the value can sit inside a '...' literal, e.g. a'b
            // becomes a''b. Null and empty come back unchanged, and concatenating a null into the
            // SQL adds nothing between the quotes.
            return string.IsNullOrEmpty(value) ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 以方括号引用列名
        /// </summary>
        private static string QuoteColumnName(string name)
        {
            // Trims the name, doubles any ']' inside it and wraps it in brackets. For example, '
            // ASM_A1_20 ' becomes [ASM_A1_20] and a]b becomes [a]]b], so the result always reads
            // as a single bracketed identifier.
            return "[" + name.Trim().Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 把逗号分隔的编号整理为数字列表
        /// </summary>
        private static string BuildIdList(string ids)
        {
            // Keeps only the parts that parse as integers after trimming spaces and single quotes.
            // For example, "'3', 5,x" yields "3,5". The output goes straight into an IN (...)
            // list, so it holds only digits, minus signs and commas. With no valid part the result
            // is empty.
            List<string> parts = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim().Trim('\''), out id))
                {
                    parts.Add(id.ToString());
                }
            }
            return string.Join(",", parts.ToArray());
        }

        /// <summary>
        /// 正常Excel检测,编码通过编码规则自动生成的情况
        /// </summary>
        /// <param name="excelDT"></param>
        /// <param name="msDicList"></param>
        /// <returns></returns>
        public DataTable CheckExcelData(DataTable excelDT, List<MsAssetDict> msDicList, string fileName)
        {
            // Returns only the accepted rows, each with the extra columns assetID and assetCode.
            // Rejected rows go to fileName with a leading 错误信息 column, and the two counts go into
            // Session["inputexcel"] for the three-argument WriteToServerTmp, so an HttpContext
            // with a session is required. Codes here come from CreateCode for the new asset id;
            // the day serial is tracked but not used in the code text.
            try
            {
                TransBLL transBll = new TransBLL();
                AsmCustomizeBLL asmBLL = new AsmCustomizeBLL();
                CommonCodeInterface commonCodeBll = new CommonCodeInterface();
                XElement xmlResult = null;
                string strResult = string.Empty;
                string assetCode = string.Empty;
                string dateTime = string.Empty;
                string maxValue = string.Empty;
                DataTable resultDT = new DataTable();
                int newRowIndex = -1;//定义一个新记录的的游标.成功
                int newRowIndexWrong = -1;//定义一个新记录的的游标。错误
                int maxValueInt = 0;
                // Starts one below GetMaxId for ASM_A1_10 because each accepted row pre-increments
                // it. If GetMaxId returns 500, the first accepted row gets 500, the next 501, and
                // so on.
                int newMaxAssetID = DataUtils.GetMaxId("ASM_A1", "ASM_A1_10") - 1;
                // Clone copies the sheet's columns but no rows, so both result tables take
                // dr.ItemArray unchanged. The added columns come after the copied ones and start
                // empty until they are set by index.
                DataTable resultDataTable = excelDT.Clone();
                DataTable resultWrongDataTable = excelDT.Clone();
                DataColumn addAssetID = new DataColumn("assetID", typeof(int));
                resultDataTable.Columns.Add(addAssetID);
                DataColumn addAssetCode = new DataColumn("assetCode", typeof(string));
                resultDataTable.Columns.Add(addAssetCode);

                // Only the rejected table gets the reason column; it is moved to the front just
                // before the workbook is written.
                DataColumn addColumnCW = new DataColumn("错误信息", typeof(string));
                resultWrongDataTable.Columns.Add(addColumnCW);

                string deptAllName = string.Empty;
                string deptName = string.Empty;
                string userName = string.Empty;
                string pdeptName = string.Empty;
                string assetType = string.Empty;
                string assetStatus = string.Empty;
                string assetCount = string.Empty;
                string addMethod = string.Empty;

                // Finds which sheet column (importChineseName) feeds each temp column the checks
                // need. The entries pass through two separate if-chains, so a later entry naming
                // the same temp column overwrites an earlier one, and a temp column no entry names
                // leaves its variable empty.
                int i = 0;
                for (; i < msDicList.Count; i++)
                {
                    //归口部门
                    if (msDicList[i].tempTableColumnName.Equals("TMP_A2_50"))
                    {
                        pdeptName = msDicList[i].importChineseName;
                    }
                    //资产类别
                    else if (msDicList[i].tempTableColumnName.Equals("TMP_A2_2006"))
                    {
                        assetType = msDicList[i].importChineseName;
                    }

                    //使用人姓名
                    if (msDicList[i].tempTableColumnName.Equals("TMP_A2_2002"))
                    {
                        userName = msDicList[i].importChineseName;
                    }
                    //使用人部门全名
                    else if (msDicList[i].tempTableColumnName.Equals("TMP_A2_2001"))
                    {
                        deptAllName = msDicList[i].importChineseName;
                    }

                    //数量
                    else if (msDicList[i].tempTableColumnName.Equals("TMP_A2_90"))
                    {
                        assetCount = msDicList[i].importChineseName;
                    }
                    //资产状态
                    else if (msDicList[i].tempTableColumnName.Equals("TMP_A2_2007"))
                    {
                        assetStatus = msDicList[i].importChineseName;
                    }
                    //增加方式
                    else if (msDicList[i].tempTableColumnName.Equals("TMP_A2_170"))
                    {
                        addMethod = msDicList[i].importChineseName;
                    }

                }


                // Three lookup tables of bas_a1 rows, one per bas_a1_20 group, each without rows
                // whose bas_a1_60 is '1'. They are loaded once and filtered in memory for every
                // sheet row, matching the cell text against bas_a1_40.
                DataTable assetStatusDt = DataAccessor.ExecuteDataSet("select bas_a1_30,bas_a1_40 from bas_a1 where bas_a1_20='001' and bas_a1_60<>'1'").Tables[0];
                DataTable assetTypeDt = DataAccessor.ExecuteDataSet("select bas_a1_30,bas_a1_40 from bas_a1 where bas_a1_20='003' and bas_a1_60<>'1'").Tables[0];
                DataTable addMethodDt = DataAccessor.ExecuteDataSet("select bas_a1_30,bas_a1_40 from bas_a1 where bas_a1_20='020' and bas_a1_60<>'1'").Tables[0];

                // Each row passes the checks in a fixed order, and the first failure decides its
                // message. A continue sends the row to the rejected table with that message and
                // skips the remaining checks and the code assignment.
                for (i = 0; i < excelDT.Rows.Count; i++)
                {
                    DataRow dr = excelDT.Rows[i];

                    // The trimmed cell text goes into the filter between quotes. If the template
                    // has no entry for one of these columns, its name is empty, dr[""] throws, and
                    // the whole call ends in the catch.
                    DataRow[] assetStatusRows = assetStatusDt.Select(" bas_a1_40='" + dr[assetStatus].ToString().Trim() + "'");
                    DataRow[] assetTypeRows = assetTypeDt.Select(" bas_a1_40='" + dr[assetType].ToString().Trim() + "'");
                    DataRow[] addMethodRows = addMethodDt.Select(" bas_a1_40='" + dr[addMethod].ToString().Trim() + "'");

                    // An empty status is caught before the lookup result is looked at, so it gets
                    // the 'status empty' message rather than the 'not in database' one.
                    if (string.IsNullOrEmpty(dr[assetStatus].ToString().Trim()))
                    {
                        newRowIndexWrong++;//错误记录游标
                        // The row is added first and its reason is written through
                        // newRowIndexWrong. This works because the counter goes up exactly once
                        // per Add, so it always equals the index of the row just added.
                        resultWrongDataTable.Rows.Add(dr.ItemArray);
                        resultWrongDataTable.Rows[newRowIndexWrong]["错误信息"] = "资产状态为空！";
                        continue;
                    }
                    if (assetStatusRows.Length == 0)
                    {
                        newRowIndexWrong++;//错误记录游标
                        resultWrongDataTable.Rows.Add(dr.ItemArray);
                        resultWrongDataTable.Rows[newRowIndexWrong]["错误信息"] = dr[assetStatus].ToString().Trim() + " 数据库中不存在此资产状态！";
                        continue;
                    }
                    // Asset type has no separate empty test: an empty cell is rejected here only
                    // if no row of the type table has an empty bas_a1_40.
                    if (assetTypeRows.Length == 0)
                    {
                        newRowIndexWrong++;//错误记录游标
                        resultWrongDataTable.Rows.Add(dr.ItemArray);
                        resultWrongDataTable.Rows[newRowIndexWrong]["错误信息"] = dr[assetType].ToString().Trim() + " 数据库中不存在此资产类别！";
                        continue;
                    }
                    if (string.IsNullOrEmpty(dr[addMethod].ToString().Trim()))
                    {
                        newRowIndexWrong++;//错误记录游标
                        resultWrongDataTable.Rows.Add(dr.ItemArray);
                        resultWrongDataTable.Rows[newRowIndexWrong]["错误信息"] = "增加方式为空！";
                        continue;
                    }
                    if (addMethodRows.Length == 0)
                    {
                        newRowIndexWrong++;//错误记录游标
                        resultWrongDataTable.Rows.Add(dr.ItemArray);
                        resultWrongDataTable.Rows[newRowIndexWrong]["错误信息"] = dr[addMethod].ToString().Trim() + " 数据库中不存在此增加方式！";
                        continue;
                    }

                    // checkRecrod receives the row by ref. A null or empty return means the row
                    // passed; any other text becomes the row's reason in the else branch below.
                    strResult = transBll.checkRecrod(ref dr, msDicList);

                    if (string.IsNullOrEmpty(strResult))
                    {
                        // The cache key is today's server date as yyyyMMdd, so a run that crosses
                        // midnight switches to a new key and does a fresh database lookup.
                        dateTime = System.DateTime.Now.ToString("yyyyMMdd");
                        //先判断hashtable里面有没有记录
                        if (getFlag(ht, dateTime))
                        {
                            // Reuses the serial cached by an earlier row of the same day; Convert
                            // unboxes the int stored in the Hashtable.
                            maxValueInt = Convert.ToInt32(ht[dateTime]);
                        }
                        else//还没有处理
                        {
                            // First accepted row of the day: read the current maximum from the
                            // database and cache it, so later rows continue from that value.
                            maxValueInt = asmBLL.GetMaxValueByDateTime(dateTime);
                            ht.Add(dateTime, maxValueInt);
                        }

                        // With both the user and the full-department columns mapped, the user cell
                        // is replaced by a user id found from the two names. From here on that
                        // column holds an id, or an empty string when nothing matched, and
                        // UpdateIDByName later copies it to TMP_A2_110.
                        if (!string.IsNullOrEmpty(userName)
                            && !string.IsNullOrEmpty(deptAllName))
                        {
                            //使用人帐号有才进行有效性校验
                            string deptValue = Callemex.Utils.Common.ClearSpecialChar(dr[deptAllName].ToString().Trim(), (ReplaceType)Enum.Parse(typeof(ReplaceType), "CommonString"));
                            string userValue = Callemex.Utils.Common.ClearSpecialChar(dr[userName].ToString().Trim(), (ReplaceType)Enum.Parse(typeof(ReplaceType), "CommonString"));

                            string userID = "";

                            // A '-' in the department value selects the lookup by full name
                            // against sys_a2_100. Without one, the value is treated as a plain
                            // department name and matched on sys_a2_20.
                            if (deptValue.Contains("-"))
                                userID = FindUserIdByDeptAllNam(deptValue, userValue);
                            else
                                userID = FindUserIdByDeptForRepeatName(deptValue, userValue);

                            dr[userName] = userID;

                        }
                        else if (!string.IsNullOrEmpty(userName) && string.IsNullOrEmpty(deptAllName))
                        {
                            // Only the user column is mapped, so the lookup uses the name alone
                            // and takes the lowest matching active user id. An unmatched name
                            // leaves the cell empty.
                            string deptValue = string.Empty;
                            string userValue = Callemex.Utils.Common.ClearSpecialChar(dr[userName].ToString().Trim(), (ReplaceType)Enum.Parse(typeof(ReplaceType), "CommonString"));
                            string userID = FindUserIdByDeptForRepeatName(deptValue, userValue);

                            dr[userName] = userID.ToString();
                        }


                        //资产数量转换为INT类型,通过本行数据
                        int nums;
                        // With a count column, nums is read from the sheet cell. An empty cell
                        // counts as 0, while non-numeric text makes Convert throw FormatException,
                        // which the outer catch rethrows.
                        if (!string.IsNullOrEmpty(assetCount))
                        {

                            nums = Convert.ToInt32(string.IsNullOrEmpty(excelDT.Rows[i][assetCount].ToString().Trim()) ? "0" : excelDT.Rows[i][assetCount].ToString());

                            // A count above one is split into that many rows of count 1. For
                            // example, a cell of 3 adds three rows with asset ids N+1, N+2 and
                            // N+3, three generated codes, and moves the day serial on by 3.
                            if (nums > 1)
                            {
                                for (int j = 0; j < nums; j++)
                                {
                                    newRowIndex++;//新记录游标
                                    maxValueInt++;//资产编码唯一标识
                                    // dr is the sheet row itself, so setting the count to 1 also
                                    // changes excelDT. The copy taken through ItemArray on the
                                    // next line already carries the 1.
                                    dr[assetCount] = 1;
                                    resultDataTable.Rows.Add(dr.ItemArray);
                                    newMaxAssetID++;
                                    resultDataTable.Rows[newRowIndex]["assetID"] = newMaxAssetID;
                                    // The code comes from CreateCode for the new asset id and is
                                    // parsed out of the returned XML by ParseCode.
                                    xmlResult = commonCodeBll.CreateCode("052005", newMaxAssetID.ToString(), true);
                                    resultDataTable.Rows[newRowIndex]["assetCode"] = commonCodeBll.ParseCode(xmlResult);
                                }
                                // Written back once after the loop, so the next row of the same
                                // day continues from the advanced serial.
                                ht[dateTime] = maxValueInt;
                            }
                            else
                            {
                                // Counts of 0 or 1, including an empty cell, add exactly one row,
                                // with the count cell forced to 1.
                                newRowIndex++;//新记录游标
                                maxValueInt++;//资产编码唯一标识
                                dr[assetCount] = 1;
                                resultDataTable.Rows.Add(dr.ItemArray);
                                newMaxAssetID++;
                                resultDataTable.Rows[newRowIndex]["assetID"] = newMaxAssetID;
                                xmlResult = commonCodeBll.CreateCode("052005", newMaxAssetID.ToString(), true);
                                resultDataTable.Rows[newRowIndex]["assetCode"] = commonCodeBll.ParseCode(xmlResult);
                                ht[dateTime] = maxValueInt;
                            }
                        }
                        else
                        {
                            // Without a count column, every accepted row becomes a single asset
                            // and no count cell is touched.
                            newRowIndex++;//新记录游标
                            maxValueInt++;//资产编码唯一标识
                            resultDataTable.Rows.Add(dr.ItemArray);
                            newMaxAssetID++;
                            resultDataTable.Rows[newRowIndex]["assetID"] = newMaxAssetID;
                            xmlResult = commonCodeBll.CreateCode("052005", newMaxAssetID.ToString(), true);
                            resultDataTable.Rows[newRowIndex]["assetCode"] = commonCodeBll.ParseCode(xmlResult);
                            ht[dateTime] = maxValueInt;
                        }
                    }
                    else
                    {
                        newRowIndexWrong++;//错误记录游标
                        resultWrongDataTable.Rows.Add(dr.ItemArray);
                        resultWrongDataTable.Rows[newRowIndexWrong]["错误信息"] = strResult;
                    }
                }

                // SetOrdinal(0) moves the reason to the first column of the error workbook.
                resultWrongDataTable.Columns["错误信息"].SetOrdinal(0);
                transBll.DataTableToExcel(resultWrongDataTable, fileName);
                // Stored as 'accepted_rejected', e.g. '8_2'. The three-argument WriteToServerTmp
                // splits it on '_' to build its summary, so this call has to run first in the same
                // session.
                System.Web.HttpContext.Current.Session["inputexcel"] = resultDataTable.Rows.Count.ToString() + "_" + resultWrongDataTable.Rows.Count.ToString();
                resultDT = resultDataTable;

                return resultDT;
            }
            catch (Exception e)
            {
                // Rethrows to the caller. When a row throws, the error workbook, the session
                // counts and the returned table are all skipped.
                throw e;
            }

        }

        /// <summary>
        /// 判断哈希表里是否已经包含特定的键。
        /// </summary>
        /// <returns></returns>
        private bool getFlag(Hashtable ht, string strType)
        {
            // Returns true when ht holds the key. With an empty table the loop body never runs and
            // the answer is false, which is the same as calling ContainsKey on its own.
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
        /// 根据部门名称和用户姓名查询用户ID
        /// </summary>
        /// <returns></returns>
        private string FindUserIdByDeptForRepeatName(string deptName, string userName)
        {
            // Returns the lowest active user id (sys_a1_90 = 0) whose name sys_a1_40 matches,
            // limited to users that sys_r1 links to the department named deptName. When several
            // active departments share that name, the one with the lowest id is used. With an
            // empty deptName any department qualifies, and when nothing matches the result is an
            // empty string.
            string userID = string.Empty;

            try
            {
                string strAssets = string.Empty;

                if (!string.IsNullOrEmpty(deptName))
                {
                    strAssets = "select top 1 sys_a1_10 from sys_a1 where sys_a1_90=0 and sys_a1_10 in (" +
                                                                                                "  select sys_r1_10 from sys_r1 where sys_r1_20=(" +
                                                                                                                                                "  select top 1 sys_a2_10 from sys_a2 where sys_a2_70=0 and sys_a2_20='" + EscapeSql(deptName) + "' order by sys_a2_10 " +
                                                                                                                                                ")" +
                                                                                                ") " +
                                " and sys_a1_40='" + EscapeSql(userName) + "' order by sys_a1_10 ";
                }
                else
                {
                    strAssets = "select top 1 sys_a1_10 from sys_a1 where sys_a1_90=0 " +
                               " and sys_a1_40='" + EscapeSql(userName) + "'  order by sys_a1_10 ";
                }

                // A null scalar, meaning no row came back, leaves userID empty; a found id is
                // returned as its text.
                object resultObject = DataAccessor.ExecuteScalar(strAssets);
                if (null != resultObject)
                {
                    userID = resultObject.ToString();
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return userID;
        }

        /// <summary>
        /// 根据部门全名和用户姓名查询用户ID
        /// </summary>
        /// <returns></returns>
        private string FindUserIdByDeptAllNam(string deptName, string userName)
        {
            // Looks the user up through v_udp joined to sys_a2, requiring the department's full
            // name sys_a2_100 to equal deptName exactly. If several rows match, ExecuteScalar
            // hands back the first row's userid.
            string userID = string.Empty;

            try
            {
                string strAssets = string.Empty;

                if (!string.IsNullOrEmpty(deptName))
                {
                    strAssets = "select a.userid from v_udp a left join sys_a2 b on a.deptid=b.sys_a2_10 where a.username='" + EscapeSql(userName) + "' and b.sys_a2_100='" + EscapeSql(deptName) + "'";
                }
                else
                {
                    strAssets = "select top 1 sys_a1_10 from sys_a1 where sys_a1_90=0 " +
                               " and sys_a1_40='" + EscapeSql(userName) + "'  order by sys_a1_10 ";
                }

                object resultObject = DataAccessor.ExecuteScalar(strAssets);
                if (null != resultObject)
                {
                    userID = resultObject.ToString();
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return userID;
        }


        /// <summary>
        /// 写到服务器临时表TMP_A2，再导入到资产表
        /// </summary>
        /// <returns></returns>
        public MsResult WriteToServerTmp(DataTable objDT, List<MsAssetDict> msDictList, MsQuery msquery)
        {
            // First stage of the session-driven import: every row of objDT becomes one INSERT into
            // TMP_A2, and all of them run together. On success the import record, mapping,
            // cleaning and copy steps follow. The method reads Session["msTrans"] for the import
            // record and Session["inputexcel"] for the counts left by CheckExcelData. An empty
            // objDT returns resultNum -999 with an empty message.
            string result = string.Empty;
            MsResult rs = new MsResult();
            List<string> list = new List<string>();
            string columns = string.Empty;
            string values = string.Empty;
            string insertSql = string.Empty;


            if (objDT.Rows.Count > 0)
            {
                try
                {
                    for (int i = 0; i < objDT.Rows.Count; i++)
                    {

                        // Every insert starts with the asset id from CheckExcelData and 0 in
                        // TMP_A2_70. It then adds one value per template entry in list order, so
                        // the column list and the value list stay paired.
                        columns += "TMP_A2_10,";
                        values += "'" + "" + objDT.Rows[i]["assetID"] + "',";
                        columns += "TMP_A2_70,";
                        values += "'0',";
                        for (int j = 0; j < msDictList.Count; j++)
                        {
                            columns += msDictList[j].tempTableColumnName + ",";
                            // Type 'date' values are reformatted to yyyy-MM-dd. Type 'number'
                            // values become SQL null when empty and otherwise go through
                            // ClearSpecialChar in CommonNum mode. Everything else goes through
                            // ClearSpecialChar in CommonSQL mode. All non-null values are quoted.
                            if (msDictList[j].columnType.Equals("date"))
                            {
                                values += "'" + DateLib.FormatDate(objDT.Rows[i][msDictList[j].importChineseName].ToString(), "yyyy-MM-dd") + "',";
                            }
                            else if (msDictList[j].columnType.Equals("number"))
                            {
                                if (string.IsNullOrEmpty(objDT.Rows[i][msDictList[j].importChineseName].ToString()))
                                {
                                    values += "null,";
                                }
                                else
                                {
                                    values += "'" + Callemex.Utils.Common.ClearSpecialChar(objDT.Rows[i][msDictList[j].importChineseName].ToString(), (ReplaceType)Enum.Parse(typeof(ReplaceType), "CommonNum")) + "',";
                                }
                            }
                            else
                            {
                                values += "'" + Callemex.Utils.Common.ClearSpecialChar(objDT.Rows[i][msDictList[j].importChineseName].ToString(), (ReplaceType)Enum.Parse(typeof(ReplaceType), "CommonSQL")) + "',";
                            }
                        }
                        //增加资产编码
                        if (!HasExistField20(msDictList))
                        {
                            // The template has no asset-code column, so the code CheckExcelData
                            // generated is written to TMP_A2_20 instead.
                            columns += "TMP_A2_20,";
                            values += "'" + "" + objDT.Rows[i]["assetCode"] + "',";
                        }

                        // Drops the trailing comma left by the last pair, then resets both strings
                        // for the next row.
                        columns = columns.TrimEnd(',');
                        values = values.TrimEnd(',');
                        insertSql = " insert into TMP_A2(" + columns + ") values(" + values + ") ";
                        list.Add(insertSql);
                        columns = "";
                        values = "";
                    }

                    // The whole list runs in one call, so any failing insert lands in the catch.
                    // The catch empties TMP_A2 with TRUNCATE and leaves the error text in result.
                    DataAccessor.ExecuteNonQuery(list);
                    result = "V";
                }
                catch (Exception e)
                {
                    result = "数据导入到临时表时出错，异常如下：" + e.Message;
                    string sqlClear = " TRUNCATE TABLE TMP_A2";
                    DataAccessor.ExecuteNonQuery(sqlClear);
                    insertSql = "";
                    list = null;
                }

                // The pipeline starts only after a successful staging insert. Otherwise rs is
                // returned as constructed, and the error text stays in the local result.
                if (result == "V")
                {
                    int checkResultNum = 0;
                    // Session["msTrans"] must hold the MsTrans for this upload; SaveTransInfo
                    // answers a null one with -999.
                    MsTrans exciteTrans = (MsTrans)HttpContext.Current.Session["msTrans"];
                    // A non-empty baseMeno1 takes the incremental path with import way '026002'.
                    // There baseMeno1 is passed on as the 'ASM column,TMP column' key pair and
                    // baseMeno4 as the DIC_B1 id list.
                    if (msquery.baseMeno1 != "")
                    //弹出时间戳选择界面后执行此处
                    {
                        #region 增量导入
                        //1、保存事物
                        rs = SaveTransInfo(exciteTrans, "026002");
                        // On success resultNum carries the new INP_A1 id, so a positive number is
                        // both the success test and the import id used by the later steps.
                        checkResultNum = ConvertStringToInt(rs.resultNum);
                        if (checkResultNum > 0)
                        {
                            // The order is fixed. SaveTransInfo has stamped TMP_A2_2047 with the
                            // import id, the mapping step reads the name columns, and the cleaning
                            // step then blanks them. Last, the copy step deletes staged rows by
                            // that stamp, so blanking before mapping would leave nothing to match.
                            exciteTrans.importId = rs.resultNum;
                            //1、
                            rs = UpdateIDByName();
                            checkResultNum = ConvertStringToInt(rs.resultNum);
                            if (checkResultNum <= 0)
                            {
                                // On a failed step the reason goes into str90, and UpdateTransMeno
                                // stores it on the INP_A1 record before the step's own result is
                                // returned.
                                exciteTrans.str90 = "执行映射方法出错，未导入成功！";
                                UpdateTransMeno(exciteTrans);
                                return rs;
                            }
                            //2、
                            rs = CleanTempField();
                            checkResultNum = ConvertStringToInt(rs.resultNum);
                            if (checkResultNum <= 0)
                            {
                                exciteTrans.str90 = "处理临时表字段出错，未导入成功！";
                                UpdateTransMeno(exciteTrans);
                                return rs;
                            }
                            //3、
                            rs = CopyIncreaseToAsset(msquery.baseMeno1, msquery.baseMeno4, exciteTrans.importId);
                            checkResultNum = ConvertStringToInt(rs.resultNum);
                            if (checkResultNum <= 0)
                            {
                                exciteTrans.str90 = "最后导入部分出错，未导入成功！";
                                UpdateTransMeno(exciteTrans);
                                return rs;
                            }
                            // The counts come from the session value CheckExcelData wrote. For
                            // example, '8_2' produces the 'imported 8, failed 2' message and '8_0'
                            // the all-succeeded one. A missing session value makes Split throw.
                            string[] rowCounts = ((string)System.Web.HttpContext.Current.Session["inputexcel"]).Split('_');
                            if (Convert.ToInt32(rowCounts[1]) > 0)
                            {
                                exciteTrans.str90 = "导入成功" + rowCounts[0] + "条，导入失败" + rowCounts[1] + "条，请查看出错数据！";
                            }
                            else
                            {
                                exciteTrans.str90 = "全部导入成功，共" + rowCounts[0] + "条资产！";
                            }
                            UpdateTransMeno(exciteTrans);
                            // rs still holds the copy step's MsResult, and that is what the caller
                            // receives on the incremental path.
                            result = rs.resultMsg;
                        }
                        #endregion
                    }
                    else
                    {
                        #region 普通平台标准模式
                        //传统的Excel标准导入
                        //1、保存事物
                        rs = SaveTransInfo(exciteTrans, "026001");
                        checkResultNum = ConvertStringToInt(rs.resultNum);
                        if (checkResultNum > 0)
                        {
                            exciteTrans.importId = rs.resultNum;
                            //1、
                            rs = UpdateIDByName();
                            checkResultNum = ConvertStringToInt(rs.resultNum);
                            if (checkResultNum <= 0)
                            {
                                exciteTrans.str90 = "执行映射方法出错，未导入成功！";
                                UpdateTransMeno(exciteTrans);
                                return rs;
                            }
                            //2、
                            rs = CleanTempField();
                            checkResultNum = ConvertStringToInt(rs.resultNum);
                            if (checkResultNum <= 0)
                            {
                                exciteTrans.str90 = "处理临时表字段出错，未导入成功！";
                                UpdateTransMeno(exciteTrans);
                                return rs;
                            }
                            //3、
                            rs = CopyTempTableToAsset(exciteTrans.importId);
                            checkResultNum = ConvertStringToInt(rs.resultNum);
                            if (checkResultNum <= 0)
                            {
                                exciteTrans.str90 = "最后导入部分出错，未导入成功！";
                                return rs;
                            }
                            string[] rowCounts = ((string)System.Web.HttpContext.Current.Session["inputexcel"]).Split('_');
                            if (Convert.ToInt32(rowCounts[1]) > 0)
                            {
                                exciteTrans.str90 = "导入成功" + rowCounts[0] + "条，导入失败" + rowCounts[1] + "条，请查看出错数据！";
                            }
                            else
                            {
                                exciteTrans.str90 = "全部导入成功，共" + rowCounts[0] + "条资产！";
                            }
                            UpdateTransMeno(exciteTrans);
                            result = rs.resultMsg;

                            // Standard path only: after the copy, the newest asset code is written
                            // back to DIC_D2, and rs becomes that step's result. The caller
                            // therefore sees UpdateMaxID's outcome rather than the copy's.
                            rs = UpdateMaxID();
                        }
                        #endregion
                    }
                }
            }
            else
            {
                // objDT had no rows, so nothing is staged, and -999 goes back with the still-empty
                // message.
                rs.resultNum = "-999";
                rs.resultMsg = result;
            }

            return rs;
        }

        /// <summary>
        /// Checker paired with the four-argument WriteToServerTmp. Dictionary checks apply only to
        /// mapped, non-empty cells. The asset code comes from the sheet (code column mapped as 文本
        /// with no increaseFlag, or any increaseFlag) or else from the day serial. The counts go to
        /// the static inputrownum instead of the session, and exceptions propagate because there is
        /// no catch here.
        /// </summary>
        public DataTable CheckExcelData(DataTable excelDT, List<MsAssetDict> msDicList, string fileName, string increaseFlag)
        {
            TransBLL transBll = new TransBLL();
            AsmCustomizeBLL asmBLL = new AsmCustomizeBLL();

            string strResult = string.Empty;
            string assetCode = string.Empty;
            string dateTime = string.Empty;
            string maxValue = string.Empty;
            string resultCode = string.Empty;
            DataTable resultDT = new DataTable();
            int newRowIndex = -1;//定义一个新记录的的游标.成功
            int newRowIndexWrong = -1;//定义一个新记录的的游标。错误
            int maxValueInt = 0;
            // GetAssetMaxID is the starting point, and each accepted row pre-increments it, so new
            // ids follow on from it.
            int newMaxAssetID = transBll.GetAssetMaxID();
            DataTable resultDataTable = excelDT.Clone();
            DataTable resultWrongDataTable = excelDT.Clone();
            DataColumn addAssetID = new DataColumn("assetID", typeof(int));
            resultDataTable.Columns.Add(addAssetID);
            DataColumn addAssetCode = new DataColumn("assetCode", typeof(string));
            resultDataTable.Columns.Add(addAssetCode);

            DataColumn addColumnCW = new DataColumn("错误信息", typeof(string));
            resultWrongDataTable.Columns.Add(addColumnCW);

            string deptAllName = string.Empty;
            string userName = string.Empty;
            string assetCount = string.Empty;
            string pdeptName = string.Empty;
            string assetType = string.Empty;
            string assetStatus = string.Empty;
            string assetCodeColumn = string.Empty;
            string assetMethod = string.Empty;
            string cunit = string.Empty;

            // Same two-chain column discovery as the three-argument overload, plus the code column
            // (TMP_A2_20) and the unit column (TMP_A2_2010). The add-method column here is
            // TMP_A2_2008 rather than TMP_A2_170.
            int i = 0;
            for (; i < msDicList.Count; i++)
            {

                //资产编号
                if (msDicList[i].tempTableColumnName.Equals("TMP_A2_20"))
                {
                    assetCodeColumn = msDicList[i].importChineseName;
                }
                //归口部门
                else if (msDicList[i].tempTableColumnName.Equals("TMP_A2_50"))
                {
                    pdeptName = msDicList[i].importChineseName;
                }
                //资产类别
                else if (msDicList[i].tempTableColumnName.Equals("TMP_A2_2006"))
                {
                    assetType = msDicList[i].importChineseName;
                }
                //使用人姓名
                if (msDicList[i].tempTableColumnName.Equals("TMP_A2_2002"))
                {
                    userName = msDicList[i].importChineseName;
                }
                //使用人部门全名
                else if (msDicList[i].tempTableColumnName.Equals("TMP_A2_2001"))
                {
                    deptAllName = msDicList[i].importChineseName;
                }

                //数量
                else if (msDicList[i].tempTableColumnName.Equals("TMP_A2_90"))
                {
                    assetCount = msDicList[i].importChineseName;
                }
                //资产状态
                else if (msDicList[i].tempTableColumnName.Equals("TMP_A2_2007"))
                {
                    assetStatus = msDicList[i].importChineseName;
                }
                //增加方式
                else if (msDicList[i].tempTableColumnName.Equals("TMP_A2_2008"))
                {
                    assetMethod = msDicList[i].importChineseName;
                }
                //计量单位
                else if (msDicList[i].tempTableColumnName.Equals("TMP_A2_2010"))
                {
                    cunit = msDicList[i].importChineseName;
                }

            }

            #region 判断模板中是否包含资产编号

            //是否没有选择时间戳
            bool strFlag = false;
            // strFlag is set only when no increaseFlag was given and the template maps TMP_A2_20
            // as 文本; codes must then come from the sheet and be new. With an increaseFlag the
            // sheet code is taken without the uniqueness checks, because CopyIncreaseToAsset
            // updates assets whose key already exists.
            if (string.IsNullOrEmpty(increaseFlag))
            {
                for (i = 0; i < msDicList.Count; i++)
                {
                    if (msDicList[i].columnType.Equals("文本")
                        && msDicList[i].tempTableColumnName.Equals("TMP_A2_20"))
                    {
                        strFlag = true;
                        break;
                    }
                }

            }

            DataTable assetWorth = null;
            //进行是否有资产编号
            if (strFlag)
            {
                // All existing asset codes are loaded once, so each row's duplicate check is an
                // in-memory Select.
                assetWorth = DataAccessor.ExecuteDataSet("SELECT ASM_A1_20 FROM ASM_A1").Tables[0];
            }
            #endregion
            string assetCodeRule = string.Empty;

            DataTable dicA4DT = DataAccessor.ExecuteDataSet("SELECT DIC_A4_10,DIC_A4_20,DIC_A4_30,DIC_A4_40 FROM DIC_A4 WHERE DIC_A4_110='0'").Tables[0];

            // The code rule is read only when codes are generated here; with a sheet code column
            // it isn't needed.
            if (!strFlag)
            {
                //查询资产编码规则
                assetCodeRule = queryAssetCodeRule();
            }

            // Same bas_a1 lookups as the other overload, plus group '015' for the unit column,
            // each loaded once for the whole sheet.
            DataTable assetStatusDt = DataAccessor.ExecuteDataSet("select bas_a1_30,bas_a1_40 from bas_a1 where bas_a1_20='001' and bas_a1_60<>'1'").Tables[0];
            DataTable assetTypeDt = DataAccessor.ExecuteDataSet("select bas_a1_30,bas_a1_40 from bas_a1 where bas_a1_20='003' and bas_a1_60<>'1'").Tables[0];
            DataTable assetMDt = DataAccessor.ExecuteDataSet("select bas_a1_30,bas_a1_40 from bas_a1 where bas_a1_20='020' and bas_a1_60<>'1'").Tables[0];
            DataTable cunitMDt = DataAccessor.ExecuteDataSet("select bas_a1_30,bas_a1_40 from bas_a1 where bas_a1_20='015' and bas_a1_60<>'1'").Tables[0];

            for (i = 0; i < excelDT.Rows.Count; i++)
            {
                DataRow dr = excelDT.Rows[i];

                DataRow[] assetStatusRows;
                // Each dictionary check runs only when its column is mapped, and it rejects only a
                // non-empty value with no match. An empty cell passes here and is left to
                // checkRecrod.
                if (assetStatus != "")
                {
                    assetStatusRows = assetStatusDt.Select(" bas_a1_40='" + dr[assetStatus].ToString().Trim() + "'");
                    if (!string.IsNullOrEmpty(dr[assetStatus].ToString().Trim()) && assetStatusRows.Length == 0)
                    {
                        newRowIndexWrong++;//错误记录游标
                        resultWrongDataTable.Rows.Add(dr.ItemArray);
                        resultWrongDataTable.Rows[newRowIndexWrong]["错误信息"] = dr[assetStatus].ToString().Trim() + " 数据库中不存在此资产状态！";
                        continue;
                    }
                }

                DataRow[] assetTypeRows;
                if (assetType != "")
                {
                    assetTypeRows = assetTypeDt.Select(" bas_a1_40='" + dr[assetType].ToString().Trim() + "'");
                    if (!string.IsNullOrEmpty(dr[assetType].ToString().Trim()) && assetTypeRows.Length == 0)
                    {
                        newRowIndexWrong++;//错误记录游标
                        resultWrongDataTable.Rows.Add(dr.ItemArray);
                        resultWrongDataTable.Rows[newRowIndexWrong]["错误信息"] = dr[assetType].ToString().Trim() + " 数据库中不存在此资产类别！";
                        continue;
                    }
                }

                DataRow[] assetMRows;
                if (assetMethod != "")
                {
                    assetMRows = assetMDt.Select(" bas_a1_40='" + dr[assetMethod].ToString().Trim() + "'");
                    if (!string.IsNullOrEmpty(dr[assetMethod].ToString().Trim()) && assetMRows.Length == 0)
                    {
                        newRowIndexWrong++;//错误记录游标
                        resultWrongDataTable.Rows.Add(dr.ItemArray);
                        resultWrongDataTable.Rows[newRowIndexWrong]["错误信息"] = dr[assetMethod].ToString().Trim() + " 数据库中不存在此增加方式！";
                        continue;
                    }
                }

                DataRow[] cunitRows;
                if (cunit != "")
                {
                    cunitRows = cunitMDt.Select(" bas_a1_40='" + dr[cunit].ToString().Trim() + "'");
                    if (!string.IsNullOrEmpty(dr[cunit].ToString().Trim()) && cunitRows.Length == 0)
                    {
                        newRowIndexWrong++;//错误记录游标
                        resultWrongDataTable.Rows.Add(dr.ItemArray);
                        resultWrongDataTable.Rows[newRowIndexWrong]["错误信息"] = dr[cunit].ToString().Trim() + " 数据库中不存在此计量单位！";
                        continue;
                    }
                }

                strResult = transBll.checkRecrod(ref dr, msDicList);

                string resultDate = string.Empty;
                int nums = 0;
                // nums is computed for every row but used only on the accepted path. It is 1 when
                // no count column is mapped and 0 for an empty cell, while non-numeric text throws
                // FormatException out of the method.
                if (assetCount == "")
                {
                    nums = 1;
                }
                else
                {
                    nums = Convert.ToInt32(string.IsNullOrEmpty(excelDT.Rows[i][assetCount].ToString().Trim()) ? "0" : excelDT.Rows[i][assetCount].ToString());
                }

                if (string.IsNullOrEmpty(strResult))
                {
                    string flagResult;
                    // Sheet-code path: the code must be present, the count must be exactly 1, the
                    // code must not already exist in ASM_A1_20, and it must appear only once in
                    // the sheet.
                    if (strFlag)
                    {
                        #region 模板中包含资产编号的验证
                        // The code column is always mapped on this path, because strFlag is set
                        // only when a TMP_A2_20 entry exists.
                        flagResult = excelDT.Rows[i][assetCodeColumn].ToString();
                        if (!string.IsNullOrEmpty(flagResult))
                        {
                            if (nums == 1)
                            {
                                DataRow[] drResult = assetWorth.Select("ASM_A1_20='" + flagResult + "'");
                                // The sheet is searched for the same code, so a code used twice
                                // rejects both rows, since each finds two matches. For example,
                                // two rows with code A both go to the error table with the
                                // 'repeated in this Excel' reason.
                                DataRow[] dRepeat = excelDT.Select(" " + assetCodeColumn + "='" + flagResult + "'");
                                if (drResult.Length > 0)
                                {
                                    newRowIndexWrong++;//错误记录游标
                                    resultWrongDataTable.Rows.Add(dr.ItemArray);
                                    resultWrongDataTable.Rows[newRowIndexWrong]["错误信息"] = "数据库中已存在此资产编码！";
                                }
                                else if (dRepeat.Length > 1)
                                {
                                    newRowIndexWrong++;//错误记录游标
                                    resultWrongDataTable.Rows.Add(dr.ItemArray);
                                    resultWrongDataTable.Rows[newRowIndexWrong]["错误信息"] = "本Excel数据中，此资产编码重复！";
                                }
                                else
                                {
                                    newRowIndex++;//新记录游标
                                    resultDataTable.Rows.Add(dr.ItemArray);
                                    newMaxAssetID++;
                                    resultDataTable.Rows[newRowIndex]["assetID"] = newMaxAssetID;
                                    resultDataTable.Rows[newRowIndex]["assetCode"] = excelDT.Rows[i][assetCodeColumn].ToString();
                                }
                                drResult = null;
                                dRepeat = null;
                            }
                            else
                            {
                                // A sheet code names one asset, so any count other than 1,
                                // including 0 from an empty cell, is rejected rather than split.
                                newRowIndexWrong++;//错误记录游标
                                resultWrongDataTable.Rows.Add(dr.ItemArray);
                                resultWrongDataTable.Rows[newRowIndexWrong]["错误信息"] = "数量不为1，不可导入！";
                            }
                        }
                        else
                        {
                            newRowIndexWrong++;//错误记录游标
                            resultWrongDataTable.Rows.Add(dr.ItemArray);
                            resultWrongDataTable.Rows[newRowIndexWrong]["错误信息"] = "资产编号为空！";
                        }
                        #endregion
                    }
                    else if (!string.IsNullOrEmpty(increaseFlag))
                    {
                        // Incremental path: any non-empty sheet code is accepted with a new asset
                        // id, and CopyIncreaseToAsset(ForAccess) later decides whether it matches
                        // an existing asset. If the template doesn't map TMP_A2_20,
                        // assetCodeColumn is empty and indexing by it throws out of the method.
                        flagResult = excelDT.Rows[i][assetCodeColumn].ToString();
                        if (!string.IsNullOrEmpty(flagResult))
                        {
                            newRowIndex++;//新记录游标
                            resultDataTable.Rows.Add(dr.ItemArray);
                            newMaxAssetID++;
                            resultDataTable.Rows[newRowIndex]["assetID"] = newMaxAssetID;
                            resultDataTable.Rows[newRowIndex]["assetCode"] = excelDT.Rows[i][assetCodeColumn].ToString();
                        }
                        else
                        {
                            newRowIndexWrong++;//错误记录游标
                            resultWrongDataTable.Rows.Add(dr.ItemArray);
                            resultWrongDataTable.Rows[newRowIndexWrong]["错误信息"] = "资产编号为空！";
                        }
                    }
                    else
                    {
                        #region 模板中不包含资产编号的验证

                        // Both branches run identical steps, so the rule value read above doesn't
                        // change the codes produced. The day's starting serial comes from
                        // GetMaxValueByBaseString and is cached in ht.
                        if (assetCodeRule.Equals("052005"))
                        {
                            dateTime = System.DateTime.Now.ToString("yyyyMMdd");
                            //先判断hashtable里面有没有记录
                            if (getFlag(ht, dateTime))
                            {
                                maxValueInt = Convert.ToInt32(ht[dateTime]);
                            }
                            else//还没有处理
                            {
                                maxValueInt = asmBLL.GetMaxValueByBaseString(dateTime);
                                ht.Add(dateTime, maxValueInt);
                            }
                        }
                        else
                        {
                            dateTime = System.DateTime.Now.ToString("yyyyMMdd");
                            //先判断hashtable里面有没有记录
                            if (getFlag(ht, dateTime))
                            {
                                maxValueInt = Convert.ToInt32(ht[dateTime]);
                            }
                            else//还没有处理
                            {
                                maxValueInt = asmBLL.GetMaxValueByBaseString(dateTime);
                                ht.Add(dateTime, maxValueInt);
                            }
                        }

                        int k;
                        // A count above one becomes that many rows of count 1 with consecutive
                        // serials. A count of 0 or 1 adds a single row without touching the count
                        // cell; WriteToServerTmp later writes an explicit '0' count as 1 and an
                        // empty one as null.
                        if (nums > 1)
                        {
                            for (k = 0; k < nums; k++)
                            {

                                newRowIndex++;//新记录游标
                                maxValueInt++;//资产编码唯一标识
                                dr[assetCount] = 1;
                                resultDataTable.Rows.Add(dr.ItemArray);
                                newMaxAssetID++;
                                resultDataTable.Rows[newRowIndex]["assetID"] = newMaxAssetID;
                                // The code is the day string plus the serial padded to at least
                                // four digits. For example, serial 42 gives yyyyMMdd followed by
                                // 0042, while serials past 9999 keep all their digits and make the
                                // code longer.
                                resultCode = string.Format("{0:0000}", maxValueInt);
                                resultDataTable.Rows[newRowIndex]["assetCode"] = dateTime + resultCode;
                            }
                            ht[dateTime] = maxValueInt;
                        }
                        else
                        {
                            newRowIndex++;//新记录游标
                            maxValueInt++;//资产编码唯一标识
                            resultDataTable.Rows.Add(dr.ItemArray);
                            newMaxAssetID++;
                            resultDataTable.Rows[newRowIndex]["assetID"] = newMaxAssetID;
                            resultCode = string.Format("{0:0000}", maxValueInt);
                            resultDataTable.Rows[newRowIndex]["assetCode"] = dateTime + resultCode;
                            ht[dateTime] = maxValueInt;
                        }

                        #endregion

                    }

                }
                else
                {
                    newRowIndexWrong++;//错误记录游标
                    resultWrongDataTable.Rows.Add(dr.ItemArray);
                    resultWrongDataTable.Rows[newRowIndexWrong]["错误信息"] = strResult;
                }
            }

            resultWrongDataTable.Columns["错误信息"].SetOrdinal(0);
            transBll.DataTableToExcel(resultWrongDataTable, fileName);
            // Stored in the static field rather than the session; for example, 10 accepted and 1
            // rejected gives '10_1'. The null assignments that follow only drop local references.
            _inputrownum = resultDataTable.Rows.Count.ToString() + "_" + resultWrongDataTable.Rows.Count.ToString();
            resultDT = resultDataTable;
            asmBLL = null;
            dicA4DT = null;
            assetWorth = null;
            return resultDT;
        }

        /// <summary>
        /// 查询资产编码规则
        /// </summary>
        /// <returns>编码规则代码，查询失败时为052005</returns>
        private string queryAssetCodeRule()
        {
            // Reads bas_a1_50 from the bas_a1 row whose bas_a1_30 is '141001'. When the query
            // fails, or no row comes back and ToString is called on the missing value, the catch
            // supplies '052005'.
            string result = string.Empty;

            try
            {
                result = DataAccessor.ExecuteScalar("select bas_a1_50 from bas_a1 where bas_a1_30='141001' ").ToString();
            }
            catch
            {
                result = "052005";
            }

            return result;
        }

        /// <summary>
        /// 写到服务器临时表
        /// </summary>
        /// <param name="mstrans"></param>
        /// <param name="objDT"></param>
        /// <param name="msDictList"></param>
        /// <param name="increaseFlag"></param>
        /// <returns></returns>
        public MsResult WriteToServerTmp(MsTrans mstrans, DataTable objDT, List<MsAssetDict> msDictList, string increaseFlag)
        {
            // Four-argument import, paired with CheckExcelData(..., increaseFlag). It stages objDT
            // into TMP_A2 and creates any missing categories, departments and users from the sheet
            // names. It then runs the ForAccess mapping, cleaning and copy steps. Counts come from
            // the static inputrownum, and the import record comes in as mstrans rather than from
            // the session.
            string result = string.Empty;
            MsResult rs = new MsResult();
            List<string> list = new List<string>();
            string columns = string.Empty;
            string values = string.Empty;
            string insertSql = string.Empty;
            string tmpColumn = string.Empty;
            string assetTypeC = string.Empty;
            string assetStatusC = string.Empty;
            string masterNameC = string.Empty;
            int i = 0;
            // Finds which sheet columns hold the user name (TMP_A2_2002), department
            // (TMP_A2_2001), category (TMP_A2_2000) and managing department (TMP_A2_2003). By this
            // mapping, assetTypeC ends up holding the department column and assetStatusC the
            // category column.
            for (; i < msDictList.Count; i++)
            {
                //使用人
                if (msDictList[i].tempTableColumnName.Equals("TMP_A2_2002"))
                {
                    tmpColumn = msDictList[i].importChineseName;
                }
                //部门
                else if (msDictList[i].tempTableColumnName.Equals("TMP_A2_2001"))
                {
                    assetTypeC = msDictList[i].importChineseName;
                }
                //资产分类
                else if (msDictList[i].tempTableColumnName.Equals("TMP_A2_2000"))
                {
                    assetStatusC = msDictList[i].importChineseName;
                }
                //管理部门
                else if (msDictList[i].tempTableColumnName.Equals("TMP_A2_2003"))
                {
                    masterNameC = msDictList[i].importChineseName;
                }

            }

            #region 导入操作

            string importResult;
            try
            {
                for (i = 0; i < objDT.Rows.Count; i++)
                {

                    // Same pairing as the three-argument overload: asset id, TMP_A2_70 = 0, then
                    // one value per template entry in list order.
                    columns += "TMP_A2_10,";
                    values += "'" + "" + objDT.Rows[i]["assetID"] + "',";
                    columns += "TMP_A2_70,";
                    values += "'0',";
                    for (int j = 0; j < msDictList.Count; j++)
                    {
                        columns += msDictList[j].tempTableColumnName + ",";
                        // Column types here are the labels 日期 and 数字, not the 'date' and 'number'
                        // the three-argument overload tests.
                        if (msDictList[j].columnType.Equals("日期"))
                        {
                            values += "'" + DateLib.FormatDate(objDT.Rows[i][msDictList[j].importChineseName].ToString(), "yyyy-MM-dd") + "',";
                        }
                        else if (msDictList[j].columnType.Equals("数字"))
                        {
                            // A count of exactly '0' is written as 1, and an empty number as null.
                            // Other numbers have single quotes and commas stripped, so '1,200' is
                            // written as '1200'.
                            if (msDictList[j].tempTableColumnName == "TMP_A2_90" && objDT.Rows[i][msDictList[j].importChineseName].ToString() == "0")
                            {
                                values += "1,";
                            }
                            else if (string.IsNullOrEmpty(objDT.Rows[i][msDictList[j].importChineseName].ToString()))
                            {
                                values += "null,";
                            }
                            else
                            {
                                values += "'" + objDT.Rows[i][msDictList[j].importChineseName].ToString().Replace("'", "").Replace(",", "") + "',";
                            }
                        }
                        else
                        {
                            // Text values only have their single quotes doubled; no
                            // ClearSpecialChar pass is made here.
                            values += "'" + objDT.Rows[i][msDictList[j].importChineseName].ToString().Replace("'", "''") + "',";
                        }
                    }
                    //增加资产编码
                    if (!HasExistField20(msDictList))
                    {
                        columns += "TMP_A2_20,";
                        values += "'" + "" + objDT.Rows[i]["assetCode"] + "',";
                    }
                    //默认数量
                    if (!HasExistField90(msDictList))
                    {
                        // Defaults for unmapped columns: count 1 and status '001001'. They are
                        // added after the template columns, so every staged row has both.
                        columns += "TMP_A2_90,";
                        values += "1,";
                    }
                    //默认资产状态
                    if (!HasExistField120(msDictList))
                    {
                        columns += "TMP_A2_120,";
                        values += "'001001',";
                    }

                    columns = columns.TrimEnd(',');
                    values = values.TrimEnd(',');
                    insertSql = " insert into TMP_A2(" + columns + ") values(" + values + ") ";
                    list.Add(insertSql);
                    columns = "";
                    values = "";
                }

                //试用版资产数量限制
                SysCryptAuthenty cryptAuthenty = new SysCryptAuthenty();
                // Count limit: when CryptValidate's resultNum isn't '1', the active assets
                // (ASM_A1_70 = '0') are counted. If resultNum is '2' and objDT rows plus that
                // count exceed 100, the method returns before anything is written, with only
                // resultMsg set. For example, 95 existing plus 6 new makes 101 and is refused.
                MsResult cryptResult = cryptAuthenty.CryptValidate();
                if (!cryptResult.resultNum.Equals("1"))
                {
                    int assetNum = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from ASM_A1 where  ASM_A1_70='0'"));
                    if (cryptResult.resultNum.Equals("2") && objDT.Rows.Count + assetNum > 100)
                    {
                        rs.resultMsg = "此系统为试用版，只能增加100条资产，请联系示例软件购买正式版！";
                        return rs;
                    }
                }

                // The inserts run first. Missing category, department and user records are then
                // created from the same rows, before the mapping step, so that the name-to-id
                // updates can find them.
                DataAccessor.ExecuteNonQuery(list);
                WriteToDICA4(objDT, assetStatusC);
                WriteToUserDept(objDT, tmpColumn, assetTypeC, masterNameC);
                importResult = "V";
            }
            catch (Exception e)
            {
                // A failure while building or running the inserts empties TMP_A2 with DELETE and
                // leaves the error text in importResult; rs is then returned as constructed.
                importResult = "数据导入到临时表时出错，异常如下：" + e.Message;
                string sqlClear = " DELETE FROM TMP_A2";
                DataAccessor.ExecuteNonQuery(sqlClear);
                insertSql = "";
                list = null;
            }
            finally
            {

            }
            #endregion

            if (importResult == "V")
            {
                // A fresh instance is enough to read inputrownum, because the field behind it is
                // static and already holds the counts from CheckExcelData.
                ExcelStandard excelStandard = new ExcelStandard();
                int checkResultNum = 0;
                // Any increaseFlag other than the empty string, including null, takes the
                // incremental path, whereas CheckExcelData tests it with IsNullOrEmpty. Here
                // mstrans.baseMeno10 supplies the DIC_B1 id list.
                if (increaseFlag != "")
                {
                    #region 增量导入
                    //1、保存事物
                    rs = SaveTransInfo(mstrans, "026002");
                    checkResultNum = ConvertStringToInt(rs.resultNum);
                    if (checkResultNum > 0)
                    {
                        // The positive resultNum from SaveTransInfo is the new INP_A1 id and is
                        // kept on mstrans for the later steps and for UpdateTransMeno.
                        mstrans.importId = rs.resultNum;
                        //1、
                        rs = UpdateIDByNameForAccess();
                        checkResultNum = ConvertStringToInt(rs.resultNum);
                        if (checkResultNum <= 0)
                        {
                            mstrans.str90 = "执行映射方法出错，未导入成功！";
                            UpdateTransMeno(mstrans);
                            return rs;
                        }
                        //2、
                        rs = CleanTempFieldForAccess();
                        checkResultNum = ConvertStringToInt(rs.resultNum);
                        if (checkResultNum <= 0)
                        {
                            mstrans.str90 = "处理临时表字段出错，未导入成功！";
                            UpdateTransMeno(mstrans);
                            return rs;
                        }
                        //3、
                        rs = CopyIncreaseToAssetForAccess(increaseFlag, mstrans.baseMeno10, mstrans.importId);
                        checkResultNum = ConvertStringToInt(rs.resultNum);
                        if (checkResultNum <= 0)
                        {
                            mstrans.str90 = "最后导入部分出错，未导入成功！";
                            UpdateTransMeno(mstrans);
                            return rs;
                        }
                        // For example, '10_1' reports 10 imported and 1 failed, and '10_0' gives
                        // the all-succeeded message.
                        string[] rowCounts = excelStandard.inputrownum.Split('_');
                        if (Convert.ToInt32(rowCounts[1]) > 0)
                        {
                            mstrans.str90 = "导入成功" + rowCounts[0] + "条，导入失败" + rowCounts[1] + "条，请查看出错数据！";
                        }
                        else
                        {
                            mstrans.str90 = "全部导入成功，共" + rowCounts[0] + "条资产！";
                        }
                        UpdateTransMeno(mstrans);
                        importResult = rs.resultMsg;
                    }
                    #endregion
                }
                else
                {
                    #region 普通平台标准模式
                    //1、保存事物
                    rs = SaveTransInfo(mstrans, "026001");
                    checkResultNum = ConvertStringToInt(rs.resultNum);
                    if (checkResultNum > 0)
                    {
                        mstrans.importId = rs.resultNum;
                        //1、
                        rs = UpdateIDByNameForAccess();
                        checkResultNum = ConvertStringToInt(rs.resultNum);
                        if (checkResultNum <= 0)
                        {
                            mstrans.str90 = "执行映射方法出错，未导入成功！";
                            UpdateTransMeno(mstrans);
                            return rs;
                        }
                        //2、
                        rs = CleanTempFieldForAccess();
                        checkResultNum = ConvertStringToInt(rs.resultNum);
                        if (checkResultNum <= 0)
                        {
                            mstrans.str90 = "处理临时表字段出错，未导入成功！";
                            UpdateTransMeno(mstrans);
                            return rs;
                        }
                        //3、
                        rs = CopyTempTableToAssetForAccess(mstrans.importId);
                        checkResultNum = ConvertStringToInt(rs.resultNum);
                        if (checkResultNum <= 0)
                        {
                            mstrans.str90 = "最后导入部分出错，未导入成功！";
                            return rs;
                        }
                        string[] rowCounts = excelStandard.inputrownum.Split('_');
                        // Split always returns at least one element, so this test tells 'a_b'
                        // apart from a value without '_'. An example is the empty string when
                        // CheckExcelData didn't run in this process.
                        if (rowCounts.Length > 1)
                        {
                            if (Convert.ToInt32(rowCounts[1]) > 0)
                            {
                                mstrans.str90 = "导入成功" + rowCounts[0] + "条，导入失败" + rowCounts[1] + "条，请查看出错数据！";
                            }
                            else
                            {
                                mstrans.str90 = "全部导入成功，共" + rowCounts[0] + "条资产！";
                            }
                        }
                        else
                        {
                            mstrans.str90 = "正确、错误记录数没取到！";
                        }
                        UpdateTransMeno(mstrans);
                        importResult = rs.resultMsg;

                        // After UpdateMaxID, its message is replaced by the str90 summary, which
                        // every branch above has set. The caller therefore gets the import summary
                        // text together with UpdateMaxID's resultNum.
                        rs = UpdateMaxID();
                        if (!string.IsNullOrEmpty(mstrans.str90))
                        {
                            rs.resultMsg = mstrans.str90;
                        }
                    }
                    #endregion
                }
            }
            return rs;
        }

        /// <summary>
        /// For each staged row, creates the department, managing department and user named in the
        /// sheet when no active record of that name exists, and links a new user to its department.
        /// Ids and the four-digit department code are re-read for every row because earlier rows
        /// may have inserted. An error in one row is swallowed and the loop moves on; an error
        /// outside that inner try ends the method silently.
        /// </summary>
        public void WriteToUserDept(DataTable objDT, string userColName, string deptColName, string mdeptColName)
        {
            List<string> list = new List<string>();
            string strUser = string.Empty;
            string strDic = string.Empty;
            string strUD = string.Empty;
            string strDept = string.Empty;
            string strDR = string.Empty;
            string strDM = string.Empty;

            try
            {
                if (objDT.Rows.Count > 0)
                {
                    for (int i = 0; i < objDT.Rows.Count; i++)
                    {
                        object maxAsseMax = DataAccessor.ExecuteScalar("SELECT max(sys_a1_10) from sys_a1 ");
                        // Next ids are the maximum plus one. On an empty table the DBNull result
                        // prints as an empty string, and the start values are 2 for users and 1
                        // for departments.
                        int SYSA1MAXV = maxAsseMax.ToString() == "" ? 2 : Convert.ToInt32(maxAsseMax) + 1;

                        object maxUID = DataAccessor.ExecuteScalar("SELECT max(sys_a2_10) from sys_a2 ");
                        int SYSA2MAXV = maxUID.ToString() == "" ? 1 : Convert.ToInt32(maxUID) + 1;

                        object maxQBH = DataAccessor.ExecuteScalar("SELECT max(sys_a2_30) from sys_a2  where Len(sys_a2_30)=4 ");
                        // Next department code is the largest four-character sys_a2_30 plus one,
                        // left-padded; for example, '0041' gives 42 and then '0042'. Once it
                        // reaches 10000 the padded code has five characters and no longer counts
                        // toward this Len = 4 maximum.
                        int MAXV = maxQBH.ToString() == "" ? 1 : Convert.ToInt32(maxQBH) + 1;
                        string QBH = string.Empty;
                        QBH = MAXV.ToString();
                        QBH = QBH.PadLeft(4, '0');

                        string userName = string.Empty;
                        // Each of the three names is read only when the caller found its column in
                        // the template. An empty column name leaves that name empty and skips its
                        // part below.
                        if (userColName != string.Empty)
                            userName = objDT.Rows[i][userColName].ToString();

                        string deptName = string.Empty;
                        if (deptColName != string.Empty)
                            deptName = objDT.Rows[i][deptColName].ToString();

                        string mdeptName = string.Empty;
                        if (mdeptColName != string.Empty)
                            mdeptName = objDT.Rows[i][mdeptColName].ToString();

                        try
                        {
                            // The department comes first, because a new user is linked to
                            // SYSA2MAXV, which must be the id of the department just created or
                            // found by name.
                            if (deptName != "")
                            {
                                int detpNum = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from sys_a2 where sys_a2_20='" + EscapeSql(deptName) + "' and sys_a2_70='0' "));

                                if (detpNum == 0)
                                {
                                    strDic = "INSERT INTO SYS_A2(SYS_A2_10,SYS_A2_20,SYS_A2_30,SYS_A2_50,SYS_A2_60,SYS_A2_70) VALUES (" + SYSA2MAXV + ",'" + EscapeSql(deptName) + "','" + QBH + "','-1'," + SYSA2MAXV + ",'0')";
                                    list.Add(strDic);
                                    strDept = "INSERT INTO SYS_R5(SYS_R5_10,SYS_R5_20) VALUES ('1'," + SYSA2MAXV + ")";
                                    list.Add(strDept);
                                    DataAccessor.ExecuteNonQuery(list);
                                    list.Clear();
                                }
                                else
                                {
                                    // For an existing department, its id replaces the computed
                                    // next id, so the user link below points at it. With several
                                    // active departments of that name, the first row ExecuteScalar
                                    // returns wins.
                                    string intUserID = DataAccessor.ExecuteScalar("SELECT sys_a2_10 from sys_a2 where sys_a2_20='" + EscapeSql(deptName) + "' and sys_a2_70='0' ").ToString();
                                    SYSA2MAXV = Convert.ToInt32(intUserID);
                                }

                                if (userName != "")
                                {
                                    // A user already linked to a department of this name is left
                                    // alone. Otherwise, if a same-named active user exists, the
                                    // new login gets the count appended; for example, the second
                                    // user named X gets login X1. The new user is then added to
                                    // SYS_R3 and linked to the department in SYS_R1.
                                    if (isExitUser(userName, deptName) == 0)
                                    {
                                        int iconum = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from sys_a1 where sys_a1_40='" + EscapeSql(userName) + "' and  sys_a1_90='0'"));

                                        if (iconum == 0)
                                        {
                                            strUser = "INSERT INTO SYS_A1(SYS_A1_10,SYS_A1_20,SYS_A1_30,SYS_A1_40,SYS_A1_90) VALUES (" + SYSA1MAXV + ",'" + EscapeSql(userName) + "','DEFAULT_PASSWORD_HASH','" + EscapeSql(userName) + "','0')";
                                        }
                                        else
                                        {
                                            strUser = "INSERT INTO SYS_A1(SYS_A1_10,SYS_A1_20,SYS_A1_30,SYS_A1_40,SYS_A1_90) VALUES (" + SYSA1MAXV + ",'" + EscapeSql(userName) + iconum + "','DEFAULT_PASSWORD_HASH','" + EscapeSql(userName) + "','0')";
                                        }

                                        strDR = "INSERT INTO SYS_R3(SYS_R3_10,SYS_R3_20) VALUES (" + SYSA1MAXV + ",'1')";
                                        strUD = "INSERT INTO SYS_R1(SYS_R1_10,SYS_R1_20,SYS_R1_30) VALUES (" + SYSA1MAXV + "," + SYSA2MAXV + ",'0')";

                                        list.Add(strUser);
                                        list.Add(strDR);
                                        list.Add(strUD);
                                        DataAccessor.ExecuteNonQuery(list);
                                        list.Clear();
                                    }
                                }
                            }
                            else if (userName != "")
                            {
                                // No department in the sheet: a user is created only when no
                                // active user has that name at all. iconum is 0 here, so the login
                                // is the name followed by 0, and no department link is made.
                                int iconum = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from sys_a1 where sys_a1_40='" + EscapeSql(userName) + "' and  sys_a1_90='0'"));
                                if (iconum == 0)
                                {
                                    strUser = "INSERT INTO SYS_A1(SYS_A1_10,SYS_A1_20,SYS_A1_30,SYS_A1_40,SYS_A1_90) VALUES (" + SYSA1MAXV + ",'" + EscapeSql(userName) + iconum + "','DEFAULT_PASSWORD_HASH','" + EscapeSql(userName) + "','0')";
                                    strDR = "INSERT INTO SYS_R3(SYS_R3_10,SYS_R3_20) VALUES (" + SYSA1MAXV + ",'1')";
                                    list.Add(strUser);
                                    list.Add(strDR);
                                    DataAccessor.ExecuteNonQuery(list);
                                    list.Clear();
                                }
                            }



                            if (mdeptName != "")
                            {
                                // Ids and the code are re-read because the department insert above
                                // may already have used the values computed at the top of the
                                // loop.
                                maxUID = DataAccessor.ExecuteScalar("SELECT max(sys_a2_10) from sys_a2 ");
                                SYSA2MAXV = maxUID.ToString() == "" ? 1 : Convert.ToInt32(maxUID) + 1;

                                maxQBH = DataAccessor.ExecuteScalar("SELECT max(sys_a2_30) from sys_a2  where Len(sys_a2_30)=4 ");
                                MAXV = maxQBH.ToString() == "" ? 1 : Convert.ToInt32(maxQBH) + 1;
                                QBH = MAXV.ToString();
                                QBH = QBH.PadLeft(4, '0');

                                int detpNum = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from sys_a2 where sys_a2_20='" + EscapeSql(mdeptName) + "' and sys_a2_70='0' "));

                                if (detpNum == 0)
                                {
                                    strDic = "INSERT INTO SYS_A2(SYS_A2_10,SYS_A2_20,SYS_A2_30,SYS_A2_50,SYS_A2_60,SYS_A2_70) VALUES (" + SYSA2MAXV + ",'" + EscapeSql(mdeptName) + "','" + QBH + "','-1'," + SYSA2MAXV + ",'0')";
                                    list.Add(strDic);
                                    strDept = "INSERT INTO SYS_R5(SYS_R5_10,SYS_R5_20) VALUES ('1'," + SYSA2MAXV + ")";
                                    list.Add(strDept);
                                    DataAccessor.ExecuteNonQuery(list);
                                    list.Clear();
                                }
                            }


                        }
                        catch (Exception)
                        {
                        }

                    }

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds a dic_a4 entry for each non-empty sheet value in the given column that no active
        /// entry names in dic_a4_40. Each new entry gets id max+1 and a four-digit code in
        /// dic_a4_20, re-read per row. Each insert runs immediately, so a value repeated in the
        /// sheet is inserted once. Errors are swallowed; an empty column name throws on the first
        /// row and nothing is added.
        /// </summary>
        public void WriteToDICA4(DataTable objDT, string assetCode)
        {
            List<string> list = new List<string>();
            string result = string.Empty;
            string test = string.Empty;
            string sql = string.Empty;

            try
            {
                if (objDT.Rows.Count > 0)
                {
                    for (int i = 0; i < objDT.Rows.Count; i++)
                    {
                        string code = objDT.Rows[i][assetCode].ToString();
                        if (code != "")
                        {
                            object maxDic = DataAccessor.ExecuteScalar("SELECT max(dic_a4_10) from dic_a4 ");
                            // For example, a maximum dic_a4_10 of 57 gives id 58; on an empty
                            // table the DBNull result prints as empty and the id starts at 1.
                            int DICAMAXV = maxDic.ToString() == "" ? 1 : Convert.ToInt32(maxDic) + 1;

                            object maxQBH = DataAccessor.ExecuteScalar("SELECT max(dic_a4_20) from dic_a4  where Len(dic_a4_20)=4 ");
                            int MAXV = maxQBH.ToString() == "" ? 1 : Convert.ToInt32(maxQBH) + 1;
                            string QBH = string.Empty;
                            QBH = MAXV.ToString();
                            QBH = QBH.PadLeft(4, '0');

                            // Only active entries (dic_a4_110 = '0') count as existing, matched on
                            // the exact text in dic_a4_40.
                            int detpNum = Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from dic_a4 where dic_a4_40='" + EscapeSql(code) + "' and dic_a4_110='0' "));

                            if (detpNum == 0)
                            {
                                sql = "Insert into dic_a4(dic_a4_10,dic_a4_20,dic_a4_40,dic_a4_110) values(" + (DICAMAXV) + ",'" + QBH + "','" + EscapeSql(code) + "','0')";
                                DataAccessor.ExecuteNonQuery(sql);
                            }
                        }

                    }

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Counts SYS_R1 links between active users named userName and departments named deptName.
        /// WriteToUserDept treats a count of zero as needing a new user.
        /// </summary>
        public int isExitUser(string userName, string deptName)
        {
            string sql = "SELECT Count(*) "
                                   + "FROM (SYS_R1 LEFT JOIN SYS_A1 ON SYS_R1.SYS_R1_10 = SYS_A1.SYS_A1_10) LEFT JOIN SYS_A2 ON SYS_R1.SYS_R1_20 = SYS_A2.SYS_A2_10 "
                                   + "WHERE (((SYS_A1.SYS_A1_40)='" + EscapeSql(userName) + "') and SYS_A1.SYS_A1_90='0' AND ((SYS_A2.SYS_A2_20)='" + EscapeSql(deptName) + "'));";

            return Convert.ToInt32(DataAccessor.ExecuteScalar(sql));
        }

        /// <summary>
        /// True when any template entry maps to TMP_A2_20. WriteToServerTmp then writes the sheet
        /// value and doesn't add the generated assetCode.
        /// </summary>
        private bool HasExistField20(List<MsAssetDict> msDictList)
        {
            bool flg = false;
            for (int i = 0; i < msDictList.Count; i++)
            {
                if (msDictList[i].tempTableColumnName == "TMP_A2_20")
                {
                    flg = true;
                    break;
                }
            }

            return flg;
        }

        /// <summary>
        /// True when the template maps TMP_A2_90; otherwise the four-argument WriteToServerTmp adds
        /// a count of 1.
        /// </summary>
        private bool HasExistField90(List<MsAssetDict> msDictList)
        {
            bool flg = false;
            for (int i = 0; i < msDictList.Count; i++)
            {
                if (msDictList[i].tempTableColumnName == "TMP_A2_90")
                {
                    flg = true;
                    break;
                }
            }

            return flg;
        }

        /// <summary>
        /// True when the template maps TMP_A2_120; otherwise the four-argument WriteToServerTmp
        /// adds the default status value.
        /// </summary>
        private bool HasExistField120(List<MsAssetDict> msDictList)
        {
            bool flg = false;
            for (int i = 0; i < msDictList.Count; i++)
            {
                if (msDictList[i].tempTableColumnName == "TMP_A2_120")
                {
                    flg = true;
                    break;
                }
            }

            return flg;
        }



        /// <summary>
        /// 向事物表中保存信息
        /// </summary>
        /// <param name="msTrans"></param>
        /// <returns></returns>
        private MsResult SaveTransInfo(MsTrans msTrans, string importway)
        {
            // Creates the INP_A1 import record and stamps every TMP_A2 row with its id in
            // TMP_A2_2047. resultNum is that id on success, -1 when the insert affects no row, and
            // -990 on an exception, such as a null string field in msTrans, since Replace is
            // called on each. A null msTrans gives -999.
            MsResult msresult = new MsResult();

            if (null == msTrans)
            {
                msresult.resultNum = "-999";
                msresult.resultMsg = "操作失败:缺少必要参数!";

                return msresult;
            }

            try
            {
                LoginUser user = null;
                // The logged-in user comes from Session["LogUserInfo"] when FrameType is 'BS', and
                // otherwise from Common.MsLoginUser. A missing user throws on user.UserId and ends
                // up as -990.
                string frameType = Callemex.Utils.Common.FrameType;
                if (frameType.Equals("BS"))
                {
                    user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                }
                else
                {
                    user = Callemex.Utils.Common.MsLoginUser;
                }


                // This GetMaxId value is the import id written here. CopyTempTableToAsset later
                // derives its lastId from the same call.
                int localId = DataUtils.GetMaxId("INP_A1", "INP_A1_10");
                // The record starts with file state '012001'; delTransInfo later sets '012002' on
                // the same column.
                msTrans.fileState = "012001";
                if (importway == "026001")
                {
                    msTrans.importWay = "026001";
                }
                else
                {
                    msTrans.importWay = "026002";
                }
                msTrans.importUserId = !string.IsNullOrEmpty(user.UserId) ? user.UserId : "";
                msTrans.importDate = DateLib.GetSysCurDateTime(FormatType.second);


                //做更新前准备
                StringBuilder strSql = new StringBuilder();
                // GetSysFieldSQL supplies two fragments: element 0 is appended to the column list
                // and element 1 to the value list, so the two must correspond one to one.
                string[] fileds = SessionExt.GetSysFieldSQL("INP_A1");

                strSql.Append("INSERT INTO INP_A1");
                strSql.Append("(INP_A1_10,INP_A1_20,INP_A1_30,INP_A1_40,INP_A1_50,INP_A1_60,INP_A1_70,INP_A1_80,");
                strSql.Append(" INP_A1_90,INP_A1_100,INP_A1_110,INP_A1_120,INP_A1_130,INP_A1_140,");
                strSql.Append(fileds[0] + " )");
                strSql.Append(" VALUES (");

                strSql.Append("'" + localId + "',");
                strSql.Append("'" + msTrans.upFileName.Replace("'", "''") + "',");
                strSql.Append("'" + msTrans.saveFileName.Replace("'", "''") + "',");
                strSql.Append("'" + msTrans.errorFileName.Replace("'", "''") + "',");
                strSql.Append("'" + msTrans.fileState.Replace("'", "''") + "',");
                strSql.Append("'" + msTrans.importUserId + "',");
                strSql.Append("'" + msTrans.importDate + "',");
                strSql.Append("'" + msTrans.importWay.Replace("'", "''") + "',");
                strSql.Append("'" + msTrans.str90.Replace("'", "''") + "',");
                strSql.Append("'" + msTrans.str100.Replace("'", "''") + "',");
                strSql.Append("'" + msTrans.str110.Replace("'", "''") + "',");
                strSql.Append("'" + msTrans.str120.Replace("'", "''") + "',");
                strSql.Append("'" + msTrans.str130.Replace("'", "''") + "',");
                strSql.Append("'" + msTrans.str140.Replace("'", "''") + "',");
                strSql.Append(fileds[1] + ")");

                // The affected count decides success. Zero means the record wasn't stored, the
                // staged rows aren't stamped, and -1 is returned.
                int result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                strSql.Clear();

                //如何更新成功就塞到临表
                if (result > 0)
                {
                    // There is no filter, so every row now in TMP_A2 gets this import id. The copy
                    // steps delete by it, which relies on TMP_A2 holding only this upload's rows.
                    strSql.Append(" UPDATE TMP_A2 SET TMP_A2_2047=" + localId.ToString());
                    result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                    strSql.Clear();

                    strSql = null;
                    msresult.resultNum = localId.ToString();
                    msresult.resultMsg = "保存成功！";
                }
                else
                {
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "保存失败！";
                }
            }
            catch (Exception e)
            {
                msresult.resultNum = "-990";
                msresult.resultMsg = "向INP_A1表播入信息时出错，异常如下:" + e.Message;
            }

            return msresult;
        }

        /// <summary>
        /// 转换string为int
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private int ConvertStringToInt(string str)
        {
            // Parses resultNum text: null, empty or non-numeric input gives 0. For example, '-990'
            // gives -990 and 'abc' gives 0, so anything that isn't a positive number fails the
            // callers' greater-than-zero tests.
            try
            {
                if (!string.IsNullOrEmpty(str))
                {
                    return Convert.ToInt32(str);
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 根据名字映射ID
        /// </summary>
        private MsResult UpdateIDByName()
        {
            // Turns the name columns TMP_A2_2000 to TMP_A2_2014 into ids or codes in the real
            // TMP_A2 columns, comparing with all spaces removed on both sides, so 'A B' matches
            // 'AB'. Most pairs set the value from the matching row and set null on rows with no
            // match. bas_a1 lookups stay within their bas_a1_20 group. A non-positive result or an
            // exception empties TMP_A2.
            MsResult msresult = new MsResult();
            try
            {
                List<string> slist = new List<string>();
                StringBuilder builCon = new StringBuilder();

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_80 = DIC_A4.DIC_A4_10 FROM DIC_A4 ");
                builCon.Append(" WHERE REPLACE(TMP_A2.TMP_A2_2000,' ','') = REPLACE(DIC_A4.DIC_A4_40,' ','') ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);


                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_80 = NULL   ");
                builCon.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN DIC_A4 ON  REPLACE(TMP_A2.TMP_A2_2000,' ','') = REPLACE(DIC_A4.DIC_A4_40,' ','') ) ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                // Departments match on the full name sys_a2_100, the same text
                // FindUserIdByDeptAllNam compares.
                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_100 = sys_a2_10 FROM sys_a2 ");
                builCon.Append(" WHERE REPLACE(TMP_A2.TMP_A2_2001,' ','') = REPLACE(sys_a2_100,' ','') ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_100 = NULL ");
                builCon.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN sys_a2 ON  REPLACE(TMP_A2.TMP_A2_2001,' ','') = REPLACE(sys_a2_100,' ','') ) ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                // The user column is copied as is because CheckExcelData already replaced the name
                // with an id. This statement isn't added to the list on its own: it stays in the
                // builder, and the next UPDATE is appended to the same string, so both go as one
                // list entry.
                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_110 = TMP_A2.TMP_A2_2002 WHERE TMP_A2.TMP_A2_2002<>'' and TMP_A2.TMP_A2_2002 is not null ");

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_160 =SYS_A2_10 FROM SYS_A2 ");
                builCon.Append(" WHERE REPLACE(TMP_A2.TMP_A2_2003,' ','') = REPLACE(SYS_A2_100,' ','') ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_160 = NULL  ");
                builCon.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN SYS_A2 ON  REPLACE(TMP_A2.TMP_A2_2003,' ','') = REPLACE(SYS_A2_100,' ','') ) ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_260 = DIC_A5.DIC_A5_10 FROM DIC_A5 ");
                builCon.Append(" WHERE REPLACE(TMP_A2.TMP_A2_2004,' ','') = REPLACE(DIC_A5.DIC_A5_40,' ','') ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_260 = NULL   ");
                builCon.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN DIC_A5 ON  REPLACE(TMP_A2.TMP_A2_2004,' ','') = REPLACE(DIC_A5.DIC_A5_40,' ','') ) ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_300 = PVD_A1.PVD_A1_10 FROM PVD_A1 ");
                builCon.Append(" WHERE REPLACE(TMP_A2.TMP_A2_2005,' ','') = REPLACE(PVD_A1.PVD_A1_20,' ','') ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_300 = NULL   ");
                builCon.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN PVD_A1 ON REPLACE(TMP_A2.TMP_A2_2005,' ','') = REPLACE(PVD_A1.PVD_A1_20,' ','') ) ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                // For the bas_a1 groups the clearing runs first and the copy second. Either order
                // gives the same end state, since clearing only touches rows with no match.
                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_60 = NULL  ");
                builCon.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON  REPLACE(TMP_A2.TMP_A2_2006,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='003' ) ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_60 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                builCon.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2006,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='003' ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_120 = NULL  ");
                builCon.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON  REPLACE(TMP_A2.TMP_A2_2007,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='001'  ) ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_120 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                builCon.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2007,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='001' ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_170 = NULL  ");
                builCon.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON   REPLACE(TMP_A2.TMP_A2_2008,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='020'  ) ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_170 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                builCon.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2008,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='020' ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_180 = NULL  ");
                builCon.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON  REPLACE(TMP_A2.TMP_A2_2009,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='004'  ) ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_180 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                builCon.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2009,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='004' ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_250 = NULL  ");
                builCon.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON REPLACE(TMP_A2.TMP_A2_2010,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='015'   ) ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_250 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                builCon.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2010,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='015' ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_320 = NULL  ");
                builCon.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON REPLACE(TMP_A2.TMP_A2_2012,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='032'   ) ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_320 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                builCon.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2012,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='032' ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_330 = NULL  ");
                builCon.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON REPLACE(TMP_A2.TMP_A2_2011,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='033'   ) ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_330 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                builCon.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2011,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='033' ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                // Here the value is set before the clearing step, which ends in the same state as
                // the other pairs for the same reason.
                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_360 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                builCon.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2014,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='036' ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_360 = NULL  ");
                builCon.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON REPLACE(TMP_A2.TMP_A2_2014,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='036'   ) ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                // Success needs a positive count from the whole list. On failure TMP_A2 is
                // emptied, so no half-mapped rows remain for a later upload.
                int result = DataAccessor.ExecuteNonQuery(slist);
                slist = null;

                if (result > 0)
                {
                    msresult.resultNum = "1";
                    msresult.resultMsg = "映射字典编号或是Id成功！";
                }
                else
                {
                    string sqlClear = " TRUNCATE TABLE TMP_A2";
                    DataAccessor.ExecuteNonQuery(sqlClear);
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "映射字典编号或是Id失败！";
                }

                slist = null;
                builCon = null;
            }
            catch (Exception e)
            {
                string sqlClear = " TRUNCATE TABLE TMP_A2";
                DataAccessor.ExecuteNonQuery(sqlClear);
                msresult.resultNum = "-990";
                msresult.resultMsg = "在映射字典编号或Id是出错，异常如下：" + e.Message;
            }

            return msresult;
        }

        /// <summary>
        /// AccessDB中映射
        /// </summary>
        /// <returns></returns>
        private MsResult UpdateIDByNameForAccess()
        {
            // Same mapping in the multi-table UPDATE A, B SET form, with exact equality instead of
            // space-stripped comparison and no clearing of unmatched rows. Departments match on
            // the short name SYS_A2_20, not the full name. Failure empties TMP_A2 with DELETE.
            MsResult msresult = new MsResult();
            try
            {
                List<string> slist = new List<string>();
                StringBuilder builCon = new StringBuilder();

                builCon.Append(" UPDATE TMP_A2,DIC_A4 SET TMP_A2.TMP_A2_80 = DIC_A4.DIC_A4_10 ");
                builCon.Append(" WHERE TMP_A2.TMP_A2_2000 = DIC_A4.DIC_A4_40 ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);


                builCon.Append(" UPDATE TMP_A2,SYS_A2 SET TMP_A2.TMP_A2_100 =SYS_A2.SYS_A2_10 ");
                builCon.Append(" WHERE TMP_A2.TMP_A2_2001= SYS_A2.SYS_A2_20 ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                // On this path TMP_A2_2002 still holds the user's name, because the four-argument
                // CheckExcelData doesn't replace it, so the id is looked up in SYS_A1 by name.
                builCon.Append(" UPDATE TMP_A2,SYS_A1 SET TMP_A2.TMP_A2_110 = SYS_A1.SYS_A1_10 ");
                builCon.Append(" WHERE TMP_A2.TMP_A2_2002 = SYS_A1.SYS_A1_40 ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2,SYS_A2 SET TMP_A2.TMP_A2_160 = SYS_A2.SYS_A2_10 ");
                builCon.Append(" WHERE TMP_A2.TMP_A2_2003 = SYS_A2.SYS_A2_20 ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2,DIC_A5 SET TMP_A2.TMP_A2_260 = DIC_A5.DIC_A5_10 ");
                builCon.Append(" WHERE TMP_A2.TMP_A2_2004 = DIC_A5.DIC_A5_40 ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2,PVD_A1 SET TMP_A2.TMP_A2_300 = PVD_A1.PVD_A1_10 ");
                builCon.Append(" WHERE TMP_A2.TMP_A2_2005 = PVD_A1.PVD_A1_20 ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_60 = BAS_A1.BAS_A1_30 ");
                builCon.Append(" WHERE  TMP_A2.TMP_A2_2006 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='003' ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_120 = BAS_A1.BAS_A1_30 ");
                builCon.Append(" WHERE  TMP_A2.TMP_A2_2007 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='001' ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_170 = BAS_A1.BAS_A1_30 ");
                builCon.Append(" WHERE  TMP_A2.TMP_A2_2008 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='020' ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_180 = BAS_A1.BAS_A1_30 ");
                builCon.Append(" WHERE  TMP_A2.TMP_A2_2009 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='004' ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_250 = BAS_A1.BAS_A1_30 ");
                builCon.Append(" WHERE  TMP_A2.TMP_A2_2010 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='015' ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_320 = BAS_A1.BAS_A1_30 ");
                builCon.Append(" WHERE  TMP_A2.TMP_A2_2012 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='032' ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_330 = BAS_A1.BAS_A1_30 ");
                builCon.Append(" WHERE TMP_A2.TMP_A2_2011 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='033' ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_360 = BAS_A1.BAS_A1_30 ");
                builCon.Append(" WHERE  TMP_A2.TMP_A2_2014 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='036' ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                int result = DataAccessor.ExecuteNonQuery(slist);
                slist = null;

                if (result > 0)
                {
                    msresult.resultNum = "1";
                    msresult.resultMsg = "映射字典编号或是Id成功！";
                }
                else
                {
                    string sqlClear = "DELETE FROM TMP_A2";
                    DataAccessor.ExecuteNonQuery(sqlClear);
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "映射字典编号或是Id失败！";
                }

                slist = null;
                builCon = null;
            }
            catch (Exception e)
            {
                string sqlClear = " DELETE FROM TMP_A2";
                DataAccessor.ExecuteNonQuery(sqlClear);
                msresult.resultNum = "-990";
                msresult.resultMsg = "在映射字典编号或Id是出错，异常如下：" + e.Message;
            }

            return msresult;
        }

        /// <summary>
        /// 导入后，更新单据表的备注字段，记录导入条数
        /// </summary>
        /// <param name="mstrans"></param>
        /// <returns></returns>
        private MsResult UpdateTransMeno(MsTrans mstrans)
        {
            // Writes str90 into INP_A1_90 of the import record. importId is parsed as an int, so a
            // missing or non-numeric id becomes 0; then no row matches unless a record with id 0
            // exists, and -1 is returned.
            MsResult msresult = new MsResult();
            try
            {
                string sqlstr = "UPDATE INP_A1 SET INP_A1_90='" + EscapeSql(mstrans.str90) + "' WHERE INP_A1_10=" + ConvertStringToInt(mstrans.importId);
                int i = DataAccessor.ExecuteNonQuery(sqlstr);
                if (i > 0)
                {
                    msresult.resultNum = "1";
                    msresult.resultMsg = "更新导入记录表成功！";
                }
                else
                {
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "更新导入记录表失败！";
                }
            }
            catch (Exception e)
            {
                msresult.resultNum = "-990";
                msresult.resultMsg = "更新导入记录表失败，异常如下：" + e.Message;
            }

            return msresult;
        }

        /// <summary>
        /// 清除临时表内多余字段
        /// </summary>
        /// <returns></returns>
        private MsResult CleanTempField()
        {
            // Runs after the mapping step. It blanks the name columns TMP_A2_2000 to TMP_A2_2018
            // now that their ids are set, and removes '|' from TMP_A2_50 and TMP_A2_210. It also
            // removes the two-character sequence char(10)+char(13) from both; a char(13)+char(10)
            // pair is a different sequence and stays.
            MsResult msresult = new MsResult();
            try
            {
                List<string> slist = new List<string>();
                StringBuilder builCon = new StringBuilder();
                builCon.Append("UPDATE TMP_A2 set TMP_A2.TMP_A2_2000 = '',TMP_A2.TMP_A2_2001 = '',TMP_A2.TMP_A2_2002 = '',TMP_A2.TMP_A2_2003 = '',TMP_A2.TMP_A2_2004 = '',TMP_A2.TMP_A2_2005 = '',TMP_A2.TMP_A2_2006 = '',TMP_A2.TMP_A2_2007 = '',TMP_A2.TMP_A2_2008 = '',TMP_A2.TMP_A2_2009 = '',TMP_A2.TMP_A2_2010 = '',TMP_A2.TMP_A2_2011 = '',TMP_A2.TMP_A2_2012 = '',TMP_A2.TMP_A2_2013 = '',TMP_A2.TMP_A2_2014 = '',TMP_A2.TMP_A2_2015 = '',TMP_A2.TMP_A2_2016 = '',TMP_A2.TMP_A2_2017 = '',TMP_A2.TMP_A2_2018 = ''");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append("UPDATE TMP_A2 SET TMP_A2.TMP_A2_50 = replace(TMP_A2_50,'|','') where TMP_A2_50 like '%|%' ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append("UPDATE TMP_A2 SET TMP_A2.TMP_A2_210 = replace(TMP_A2_210,'|','') where TMP_A2_210 like '%|%' ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append("UPDATE TMP_A2 SET TMP_A2_50 = replace(TMP_A2_50,char(10)+char(13),'')  ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                builCon.Append("UPDATE TMP_A2 SET TMP_A2_210 = replace(TMP_A2_210,char(10)+char(13),'') ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                // All five statements run in one call; a non-positive result or an exception
                // empties TMP_A2 with TRUNCATE and stops the import.
                int result = DataAccessor.ExecuteNonQuery(slist);
                slist = null;
                builCon = null;

                if (result > 0)
                {
                    msresult.resultNum = "1";
                    msresult.resultMsg = "清理临时字段成功！";
                }
                else
                {
                    string sqlClear = " TRUNCATE TABLE TMP_A2";
                    DataAccessor.ExecuteNonQuery(sqlClear);
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "清理临时字段失败！";
                }
            }
            catch (Exception e)
            {
                string sqlClear = " TRUNCATE TABLE TMP_A2";
                DataAccessor.ExecuteNonQuery(sqlClear);
                msresult.resultNum = "-990";
                msresult.resultMsg = "在清理临时字段时出错，异常如下：" + e.Message;
            }

            return msresult;
        }

        /// <summary>
        /// 清除临时表内多余字段
        /// </summary>
        /// <returns></returns>
        private MsResult CleanTempFieldForAccess()
        {
            // Only the blanking of the name columns. The '|' and line-break cleanup of
            // CleanTempField isn't done here, and a failure empties TMP_A2 with DELETE.
            MsResult msresult = new MsResult();
            try
            {
                List<string> slist = new List<string>();
                StringBuilder builCon = new StringBuilder();
                builCon.Append("UPDATE TMP_A2 set TMP_A2.TMP_A2_2000 = '',TMP_A2.TMP_A2_2001 = '',TMP_A2.TMP_A2_2002 = '',TMP_A2.TMP_A2_2003 = '',TMP_A2.TMP_A2_2004 = '',TMP_A2.TMP_A2_2005 = '',TMP_A2.TMP_A2_2006 = '',TMP_A2.TMP_A2_2007 = '',TMP_A2.TMP_A2_2008 = '',TMP_A2.TMP_A2_2009 = '',TMP_A2.TMP_A2_2010 = '',TMP_A2.TMP_A2_2011 = '',TMP_A2.TMP_A2_2012 = '',TMP_A2.TMP_A2_2013 = '',TMP_A2.TMP_A2_2014 = '',TMP_A2.TMP_A2_2015 = '',TMP_A2.TMP_A2_2016 = '',TMP_A2.TMP_A2_2017 = '',TMP_A2.TMP_A2_2018 = ''");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                int result = DataAccessor.ExecuteNonQuery(slist);
                slist = null;
                builCon = null;

                if (result > 0)
                {
                    msresult.resultNum = "1";
                    msresult.resultMsg = "清理临时字段成功！";
                }
                else
                {
                    string sqlClear = " DELETE FROM TMP_A2";
                    DataAccessor.ExecuteNonQuery(sqlClear);
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "清理临时字段失败！";
                }
            }
            catch (Exception e)
            {
                string sqlClear = " DELETE FROM TMP_A2";
                DataAccessor.ExecuteNonQuery(sqlClear);
                msresult.resultNum = "-990";
                msresult.resultMsg = "在清理临时字段时出错，异常如下：" + e.Message;
            }

            return msresult;
        }

        /// <summary>
        /// 按时间戳增量导入资产
        /// </summary>
        /// <param name="increaseFlag"></param>
        /// <param name="filedId"></param>
        /// <returns></returns>
        public MsResult CopyIncreaseToAsset(string increaseFlag, string filedId, string transId)
        {
            // Incremental copy: reads the DIC_B1 field mappings named in filedId and updates
            // existing assets that match a staged row on the key pair in increaseFlag. It logs
            // matched assets in INP_R1 with '1' and new rows with '0', inserts the new rows into
            // ASM_A1 and deletes this import's staged rows. With an empty filedId nothing runs and
            // msresult comes back as constructed.
            MsResult msresult = new MsResult();
            List<string> slist = new List<string>();
            string sqlstr;
            string tableName, colNameOne, assignOne;
            StringBuilder strbuilder = new StringBuilder();
            try
            {
                if (!string.IsNullOrEmpty(filedId))
                {
                    sqlstr = " SELECT DIC_B1_10, DIC_B1_20, DIC_B1_30, DIC_B1_40, DIC_B1_50, DIC_B1_60, DIC_B1_70, " +
                             " DIC_B1_80, DIC_B1_90, DIC_B1_100, DIC_B1_110, DIC_B1_120, DIC_B1_130, DIC_B1_140,  " +
                             "DIC_B1_150, DIC_B1_160, DIC_B1_170, DIC_B1_180, DIC_B1_190, DIC_B1_200, DIC_B1_210,  " +
                             "DIC_B1_220, DIC_B1_230, DIC_B1_240, DIC_B1_250, DIC_B1_260, DIC_B1_270, DIC_B1_280, DIC_B1_290, DIC_B1_300, DIC_B1_310, DIC_B1_320, DIC_B1_330, DIC_B1_340, DIC_B1_350,  " +
                             "DIC_B1_360, DIC_B1_370, DIC_B1_380, DIC_B1_390, DIC_B1_400, DIC_B1_410, DIC_B1_420 FROM DIC_B1 "
                             + " WHERE DIC_B1_10 IN (" + BuildIdList(filedId) + ")";

                    IDataReader dr = DataAccessor.ExecuteReader(sqlstr);
                    strbuilder = new StringBuilder();
                    tableName = string.Empty;
                    colNameOne = string.Empty;
                    if (null != dr)
                    {
                        assignOne = string.Empty;
                        // Each DIC_B1 row adds one assignment: DIC_B1_30 = DIC_B1_180 when both
                        // are set, or else the pair in DIC_B1_380 split on ',' when DIC_B1_30 is
                        // empty. For example, 'ASM_A1_50,TMP_A2_50' gives ASM_A1_50=TMP_A2_50. A
                        // row fitting neither repeats the previous assignment, and tableName and
                        // colNameOne keep the last row's values.
                        while (dr.Read())
                        {
                            tableName = dr["DIC_B1_20"].ToString();
                            colNameOne = dr["DIC_B1_170"].ToString();
                            if (!string.IsNullOrEmpty(dr["DIC_B1_30"].ToString()) && !string.IsNullOrEmpty(dr["DIC_B1_180"].ToString()))
                            {
                                assignOne = dr["DIC_B1_30"].ToString() + "=" + dr["DIC_B1_180"].ToString();
                            }
                            else if (string.IsNullOrEmpty(dr["DIC_B1_30"].ToString()) && !string.IsNullOrEmpty(dr["DIC_B1_380"].ToString()))
                            {
                                string[] wtf = dr["DIC_B1_380"].ToString().Split(',');
                                assignOne = wtf[0] + "=" + wtf[1];
                            }
                            strbuilder.Append(assignOne + ",");
                        }
                        dr.Close();
                        dr.Dispose();
                        dr = null;
                    }
                    // For example, increaseFlag 'ASM_A1_20,TMP_A2_20' gives [ASM_A1_20] for the
                    // asset side and [TMP_A2_20] for the staged side. A value without a comma
                    // throws on param[1] and ends in the catch.
                    string[] param = increaseFlag.Split(',');
                    param[0] = QuoteColumnName(param[0]);
                    param[1] = QuoteColumnName(param[1]);
                    // Builds UPDATE table SET a=b,... FROM source WHERE [asset key]=[staged key],
                    // joining the target to the source named in DIC_B1_170.
                    sqlstr = "UPDATE " + tableName + " SET " + strbuilder.ToString().Trim(',') + " FROM " + colNameOne + " WHERE " + param[0] + "=" + param[1];
                    slist.Add(sqlstr);
                    strbuilder.Clear();

                    // This SELECT runs immediately, before any queued statement, so it lists only
                    // assets that already existed. Each one gets an INP_R1 row with flag '1'.
                    sqlstr = "SELECT ASM_A1_10 FROM ASM_A1 WHERE  " + param[0] + " IN (SELECT " + param[1] + " FROM TMP_A2)";
                    dr = DataAccessor.ExecuteReader(sqlstr);
                    if (null != dr)
                    {
                        while (dr.Read())
                        {
                            sqlstr = "INSERT INTO INP_R1 (INP_R1_10,INP_R1_20,INP_R1_30) VALUES ('" + transId + "','" + dr["ASM_A1_10"].ToString() + "','1')";
                            slist.Add(sqlstr);
                        }
                    }

                    // This has to stay ahead of the ASM_A1 insert in the list: once the new rows
                    // are in ASM_A1, this NOT IN test would find none of them to log.
                    sqlstr = "INSERT INTO INP_R1 (INP_R1_10,INP_R1_20,INP_R1_30)  SELECT '" + transId + "',TMP_A2_10,'0' FROM TMP_A2 WHERE " + param[1] + " NOT IN (SELECT " + param[0] + " FROM ASM_A1)";
                    slist.Add(sqlstr);



                    strbuilder.Append(" INSERT INTO ASM_A1  (");
                    strbuilder.Append(" ASM_A1_10, ASM_A1_20, ASM_A1_30, ASM_A1_35, ASM_A1_40, ASM_A1_50, ASM_A1_60, ASM_A1_70, ASM_A1_80,");
                    strbuilder.Append(" ASM_A1_90, ASM_A1_100, ASM_A1_110, ASM_A1_120, ASM_A1_130, ASM_A1_140, ASM_A1_150, ASM_A1_160,");
                    strbuilder.Append(" ASM_A1_170, ASM_A1_180, ASM_A1_190, ASM_A1_200, ASM_A1_210, ASM_A1_220, ASM_A1_230, ASM_A1_240,");
                    strbuilder.Append(" ASM_A1_250, ASM_A1_260, ASM_A1_270, ASM_A1_280, ASM_A1_290, ASM_A1_300, ASM_A1_310, ASM_A1_320, ASM_A1_330,");
                    strbuilder.Append(" ASM_A1_340, ASM_A1_350, ASM_A1_360, ASM_A1_370, ASM_A1_380, ASM_A1_390, ASM_A1_400, ASM_A1_410, ASM_A1_420,");
                    strbuilder.Append(" ASM_A1_430, ASM_A1_440, ASM_A1_450, ASM_A1_460, ASM_A1_470, ASM_A1_480, ASM_A1_490, ASM_A1_500, ASM_A1_510,");
                    strbuilder.Append(" ASM_A1_520, ASM_A1_530, ASM_A1_540, ASM_A1_550, ASM_A1_560, ASM_A1_570, ASM_A1_580, ASM_A1_590, ASM_A1_600,");
                    strbuilder.Append(" ASM_A1_610, ASM_A1_620, ASM_A1_630, ASM_A1_640, ASM_A1_650, ASM_A1_660, ASM_A1_670, ASM_A1_680, ASM_A1_690,");
                    strbuilder.Append(" ASM_A1_700, ASM_A1_710, ASM_A1_720, ASM_A1_730, ASM_A1_740, ASM_A1_750, ASM_A1_760, ASM_A1_770, ASM_A1_780,");
                    strbuilder.Append(" ASM_A1_790, ASM_A1_800, ASM_A1_810, ASM_A1_820, ASM_A1_830, ASM_A1_840, ASM_A1_850, ASM_A1_860, ASM_A1_870,");
                    strbuilder.Append(" ASM_A1_880, ASM_A1_890, ASM_A1_900, ASM_A1_910, ASM_A1_920, ASM_A1_930, ASM_A1_940, ASM_A1_9990, ASM_A1_9991,");
                    strbuilder.Append(" ASM_A1_9992, ASM_A1_9993, ASM_A1_9994, ASM_A1_9995 )");


                    strbuilder.Append(" SELECT ");
                    strbuilder.Append(" tmp_a2_10,tmp_a2_20,tmp_a2_30,tmp_a2_35,tmp_a2_40,tmp_a2_50,tmp_a2_60,tmp_a2_70,tmp_a2_80,");
                    strbuilder.Append(" tmp_a2_90, tmp_a2_100, tmp_a2_110,tmp_a2_120,tmp_a2_130,tmp_a2_140,tmp_a2_150,tmp_a2_160, ");
                    strbuilder.Append(" tmp_a2_170,tmp_a2_180,tmp_a2_190,tmp_a2_200,tmp_a2_210,tmp_a2_220,tmp_a2_230,tmp_a2_240,");
                    strbuilder.Append(" tmp_a2_250,tmp_a2_260,tmp_a2_270,tmp_a2_280,tmp_a2_290,tmp_a2_300,tmp_a2_310,tmp_a2_320,tmp_a2_330,");
                    strbuilder.Append(" tmp_a2_340,tmp_a2_350,tmp_a2_360,tmp_a2_370,tmp_a2_380,tmp_a2_390,tmp_a2_400,tmp_a2_410,tmp_a2_420,");
                    strbuilder.Append(" tmp_a2_430,tmp_a2_440,tmp_a2_450,tmp_a2_460,tmp_a2_470,tmp_a2_480,tmp_a2_490,tmp_a2_500,tmp_a2_510,");
                    strbuilder.Append(" tmp_a2_520,tmp_a2_530,tmp_a2_540,tmp_a2_550,tmp_a2_560,tmp_a2_570,tmp_a2_580,tmp_a2_590,tmp_a2_600,");
                    strbuilder.Append(" tmp_a2_610,tmp_a2_620,tmp_a2_630,tmp_a2_640,tmp_a2_650,tmp_a2_660,tmp_a2_670,tmp_a2_680,tmp_a2_690,");
                    strbuilder.Append(" tmp_a2_700,tmp_a2_710,tmp_a2_720,tmp_a2_730,tmp_a2_740,tmp_a2_750,tmp_a2_760,tmp_a2_770,tmp_a2_780,");
                    strbuilder.Append(" tmp_a2_790,tmp_a2_800,tmp_a2_810,tmp_a2_820,tmp_a2_830,tmp_a2_840,tmp_a2_850,tmp_a2_860,tmp_a2_870,");
                    strbuilder.Append(" tmp_a2_880,tmp_a2_890,tmp_a2_900,tmp_a2_910,tmp_a2_920,tmp_a2_930,tmp_a2_940,TMP_A2_9990,TMP_A2_9991,");
                    strbuilder.Append(" TMP_A2_9992,TMP_A2_9993,TMP_A2_9994,TMP_A2_9995");
                    // Only staged rows with a non-empty code whose key isn't yet in ASM_A1 are
                    // inserted, so matched rows are updated rather than duplicated. Rows with an
                    // empty tmp_a2_20 still got a '0' INP_R1 entry above.
                    strbuilder.Append(" FROM  TMP_A2 WHERE tmp_a2_20<>'' and ").Append(param[1]).Append(" NOT IN (");
                    strbuilder.Append(" SELECT ").Append(param[0]).Append(" FROM ASM_A1").Append(" )");
                    slist.Add(strbuilder.ToString());
                    strbuilder.Clear();

                    // Removes only this import's staged rows, using the TMP_A2_2047 stamp set in
                    // SaveTransInfo.
                    sqlstr = " DELETE FROM TMP_A2 WHERE TMP_A2_2047=" + transId;
                    slist.Add(sqlstr);
                    int result = DataAccessor.ExecuteNonQuery(slist);
                    slist.Clear();
                    // On a non-positive result, the INP_R1 entries and the INP_A1 record of this
                    // import are deleted as well, and -1 is returned.
                    if (result > 0)
                    {
                        msresult.resultNum = "1";
                        msresult.resultMsg = "导入成功！";
                    }
                    else
                    {
                        strbuilder.Append(" delete INP_R1 where INP_R1_10=").Append(transId);
                        slist.Add(strbuilder.ToString());
                        strbuilder.Clear();
                        strbuilder.Append(" delete INP_A1 where INP_A1_10=").Append(transId);
                        slist.Add(strbuilder.ToString());
                        strbuilder.Clear();
                        DataAccessor.ExecuteNonQuery(slist);
                        msresult.resultNum = "-1";
                        msresult.resultMsg = "操作失败！";
                    }
                    slist = null;
                    strbuilder = null;
                }
            }
            catch (Exception e)
            {
                // On an exception only this import's staged rows are deleted; any INP_R1 entries
                // and the INP_A1 record stay.
                string sqlClear = " DELETE FROM TMP_A2 WHERE TMP_A2_2047=" + transId;
                DataAccessor.ExecuteNonQuery(sqlClear);
                msresult.resultNum = "-990";
                msresult.resultMsg = "拷贝数据时出错了，异常如下：" + e.Message;
            }

            return msresult;
        }

        /// <summary>
        /// Same flow as CopyIncreaseToAsset in the second dialect. Assignments are prefixed with A.
        /// and B., the update takes the form UPDATE table A, source B SET ... WHERE
        /// A.[key]=B.[key], and transId is quoted in the stamp deletes.
        /// </summary>
        public MsResult CopyIncreaseToAssetForAccess(string increaseFlag, string filedId, string transId)
        {
            MsResult msresult = new MsResult();
            List<string> slist = new List<string>();
            string sqlstr;
            string tableName, colNameOne, assignOne;
            StringBuilder strbuilder = new StringBuilder();
            try
            {
                if (!string.IsNullOrEmpty(filedId))
                {
                    sqlstr = " SELECT DIC_B1_10, DIC_B1_20, DIC_B1_30, DIC_B1_40, DIC_B1_50, DIC_B1_60, DIC_B1_70, " +
                             " DIC_B1_80, DIC_B1_90, DIC_B1_100, DIC_B1_110, DIC_B1_120, DIC_B1_130, DIC_B1_140,  " +
                             "DIC_B1_150, DIC_B1_160, DIC_B1_170, DIC_B1_180, DIC_B1_190, DIC_B1_200, DIC_B1_210,  " +
                             "DIC_B1_220, DIC_B1_230, DIC_B1_240, DIC_B1_250, DIC_B1_260, DIC_B1_270, DIC_B1_280, DIC_B1_290, DIC_B1_300, DIC_B1_310, DIC_B1_320, DIC_B1_330, DIC_B1_380 FROM DIC_B1 "
                             + " WHERE DIC_B1_10 IN (" + BuildIdList(filedId) + ")";

                    IDataReader dr = DataAccessor.ExecuteReader(sqlstr);
                    strbuilder = new StringBuilder();
                    tableName = string.Empty;
                    colNameOne = string.Empty;
                    if (null != dr)
                    {
                        assignOne = string.Empty;
                        while (dr.Read())
                        {
                            tableName = dr["DIC_B1_20"].ToString();
                            colNameOne = dr["DIC_B1_170"].ToString();
                            if (!string.IsNullOrEmpty(dr["DIC_B1_30"].ToString()) && !string.IsNullOrEmpty(dr["DIC_B1_180"].ToString()))
                            {
                                // For example, DIC_B1_30 'ASM_A1_50' with DIC_B1_180 'TMP_A2_50'
                                // gives A.ASM_A1_50=B.TMP_A2_50.
                                assignOne ="A."+ dr["DIC_B1_30"].ToString() + "=B." + dr["DIC_B1_180"].ToString();
                            }
                            else if (string.IsNullOrEmpty(dr["DIC_B1_30"].ToString()) && !string.IsNullOrEmpty(dr["DIC_B1_380"].ToString()))
                            {
                                string[] wtf = dr["DIC_B1_380"].ToString().Split(',');
                                assignOne ="A."+ wtf[0] + "=B." + wtf[1];
                            }
                            strbuilder.Append(assignOne + ",");
                        }
                        dr.Close();
                        dr.Dispose();
                        dr = null;
                    }
                    string[] param = increaseFlag.Split(',');
                    param[0] = QuoteColumnName(param[0]);
                    param[1] = QuoteColumnName(param[1]);
                    // A is the target table from DIC_B1_20 and B the source from DIC_B1_170, the
                    // last values read in the loop above.
                    sqlstr = "UPDATE " + tableName + " A ," + colNameOne + " B SET " + strbuilder.ToString().Trim(',') + " where A." + param[0] + "=B." + param[1];
                    slist.Add(sqlstr);
                    strbuilder.Clear();

                    sqlstr = "SELECT ASM_A1_10 FROM ASM_A1 WHERE  " + param[0] + " IN (SELECT " + param[1] + " FROM TMP_A2)";
                    dr = DataAccessor.ExecuteReader(sqlstr);
                    if (null != dr)
                    {
                        while (dr.Read())
                        {
                            sqlstr = "INSERT INTO INP_R1 (INP_R1_10,INP_R1_20,INP_R1_30) VALUES ('" + transId + "','" + dr["ASM_A1_10"].ToString() + "','1')";
                            slist.Add(sqlstr);
                        }
                    }

                    sqlstr = "INSERT INTO INP_R1 (INP_R1_10,INP_R1_20,INP_R1_30)  SELECT '" + transId + "',TMP_A2_10,'0' FROM TMP_A2 WHERE " + param[1] + " NOT IN (SELECT " + param[0] + " FROM ASM_A1)";
                    slist.Add(sqlstr);



                    strbuilder.Append(" INSERT INTO ASM_A1  (");
                    strbuilder.Append(" ASM_A1_10, ASM_A1_20, ASM_A1_30, ASM_A1_35, ASM_A1_40, ASM_A1_50, ASM_A1_60, ASM_A1_70, ASM_A1_80,");
                    strbuilder.Append(" ASM_A1_90, ASM_A1_100, ASM_A1_110, ASM_A1_120, ASM_A1_130, ASM_A1_140, ASM_A1_150, ASM_A1_160,");
                    strbuilder.Append(" ASM_A1_170, ASM_A1_180, ASM_A1_190, ASM_A1_200, ASM_A1_210, ASM_A1_220, ASM_A1_230, ASM_A1_240,");
                    strbuilder.Append(" ASM_A1_250, ASM_A1_260, ASM_A1_270, ASM_A1_280, ASM_A1_290, ASM_A1_300, ASM_A1_310, ASM_A1_320, ASM_A1_330,");
                    strbuilder.Append(" ASM_A1_340, ASM_A1_350, ASM_A1_360, ASM_A1_370, ASM_A1_380, ASM_A1_390, ASM_A1_400, ASM_A1_410, ASM_A1_420,");
                    strbuilder.Append(" ASM_A1_430, ASM_A1_440, ASM_A1_450, ASM_A1_460, ASM_A1_470, ASM_A1_480, ASM_A1_490, ASM_A1_500, ASM_A1_510,");
                    strbuilder.Append(" ASM_A1_520, ASM_A1_530, ASM_A1_540, ASM_A1_550, ASM_A1_560, ASM_A1_570, ASM_A1_580, ASM_A1_590, ASM_A1_600,");
                    strbuilder.Append(" ASM_A1_610, ASM_A1_620, ASM_A1_630, ASM_A1_640, ASM_A1_650, ASM_A1_660, ASM_A1_670, ASM_A1_680, ASM_A1_690,");
                    strbuilder.Append(" ASM_A1_700, ASM_A1_710, ASM_A1_720, ASM_A1_730, ASM_A1_740, ASM_A1_750, ASM_A1_760, ASM_A1_770, ASM_A1_780,");
                    strbuilder.Append(" ASM_A1_790, ASM_A1_800, ASM_A1_810, ASM_A1_820, ASM_A1_830, ASM_A1_840, ASM_A1_850, ASM_A1_860, ASM_A1_870,");
                    strbuilder.Append(" ASM_A1_880, ASM_A1_890, ASM_A1_900, ASM_A1_910, ASM_A1_920, ASM_A1_930, ASM_A1_940, ASM_A1_9990, ASM_A1_9991,");
                    strbuilder.Append(" ASM_A1_9992, ASM_A1_9993, ASM_A1_9994, ASM_A1_9995 )");


                    strbuilder.Append(" SELECT ");
                    strbuilder.Append(" tmp_a2_10,tmp_a2_20,tmp_a2_30,tmp_a2_35,tmp_a2_40,tmp_a2_50,tmp_a2_60,tmp_a2_70,tmp_a2_80,");
                    strbuilder.Append(" tmp_a2_90, tmp_a2_100, tmp_a2_110,tmp_a2_120,tmp_a2_130,tmp_a2_140,tmp_a2_150,tmp_a2_160, ");
                    strbuilder.Append(" tmp_a2_170,tmp_a2_180,tmp_a2_190,tmp_a2_200,tmp_a2_210,tmp_a2_220,tmp_a2_230,tmp_a2_240,");
                    strbuilder.Append(" tmp_a2_250,tmp_a2_260,tmp_a2_270,tmp_a2_280,tmp_a2_290,tmp_a2_300,tmp_a2_310,tmp_a2_320,tmp_a2_330,");
                    strbuilder.Append(" tmp_a2_340,tmp_a2_350,tmp_a2_360,tmp_a2_370,tmp_a2_380,tmp_a2_390,tmp_a2_400,tmp_a2_410,tmp_a2_420,");
                    strbuilder.Append(" tmp_a2_430,tmp_a2_440,tmp_a2_450,tmp_a2_460,tmp_a2_470,tmp_a2_480,tmp_a2_490,tmp_a2_500,tmp_a2_510,");
                    strbuilder.Append(" tmp_a2_520,tmp_a2_530,tmp_a2_540,tmp_a2_550,tmp_a2_560,tmp_a2_570,tmp_a2_580,tmp_a2_590,tmp_a2_600,");
                    strbuilder.Append(" tmp_a2_610,tmp_a2_620,tmp_a2_630,tmp_a2_640,tmp_a2_650,tmp_a2_660,tmp_a2_670,tmp_a2_680,tmp_a2_690,");
                    strbuilder.Append(" tmp_a2_700,tmp_a2_710,tmp_a2_720,tmp_a2_730,tmp_a2_740,tmp_a2_750,tmp_a2_760,tmp_a2_770,tmp_a2_780,");
                    strbuilder.Append(" tmp_a2_790,tmp_a2_800,tmp_a2_810,tmp_a2_820,tmp_a2_830,tmp_a2_840,tmp_a2_850,tmp_a2_860,tmp_a2_870,");
                    strbuilder.Append(" tmp_a2_880,tmp_a2_890,tmp_a2_900,tmp_a2_910,tmp_a2_920,tmp_a2_930,tmp_a2_940,TMP_A2_9990,TMP_A2_9991,");
                    strbuilder.Append(" TMP_A2_9992,TMP_A2_9993,TMP_A2_9994,TMP_A2_9995");
                    strbuilder.Append(" FROM  TMP_A2 WHERE tmp_a2_20<>'' and ").Append(param[1]).Append(" NOT IN (");
                    strbuilder.Append(" SELECT ").Append(param[0]).Append(" FROM ASM_A1").Append(" )");
                    slist.Add(strbuilder.ToString());
                    strbuilder.Clear();

                    sqlstr = " DELETE FROM TMP_A2 WHERE TMP_A2_2047='" + transId + "' ";
                    slist.Add(sqlstr);
                    int result = DataAccessor.ExecuteNonQuery(slist);
                    slist.Clear();
                    if (result > 0)
                    {
                        msresult.resultNum = "1";
                        msresult.resultMsg = "导入成功！";
                    }
                    else
                    {
                        strbuilder.Append(" delete INP_R1 where INP_R1_10=").Append(transId);
                        slist.Add(strbuilder.ToString());
                        strbuilder.Clear();
                        strbuilder.Append(" delete INP_A1 where INP_A1_10=").Append(transId);
                        slist.Add(strbuilder.ToString());
                        strbuilder.Clear();
                        DataAccessor.ExecuteNonQuery(slist);
                        msresult.resultNum = "-1";
                        msresult.resultMsg = "操作失败！";
                    }
                    slist = null;
                    strbuilder = null;
                }
            }
            catch (Exception e)
            {
                string sqlClear = " DELETE FROM TMP_A2 WHERE TMP_A2_2047='" + transId + "'";
                DataAccessor.ExecuteNonQuery(sqlClear);
                msresult.resultNum = "-990";
                msresult.resultMsg = "拷贝数据时出错了，异常如下：" + e.Message;
            }

            return msresult;
        }

        /// <summary>
        /// 把临时表的数据导入到资产表
        /// </summary>
        /// <param name="transId">导入记录ID</param>
        /// <returns></returns>
        public MsResult CopyTempTableToAsset(string transId)
        {
            // Standard copy: every staged row becomes a new ASM_A1 row with its TMP_A2_10 as asset
            // id, and each is logged in INP_R1 with flag '0' under lastId. This import's staged
            // rows are then deleted. transId is used only for the stamp deletes; INP_R1 and the
            // failure cleanup use lastId.
            MsResult msresult = new MsResult();
            int i = 0;

            //创建临时表到ASM表sql
            List<string> slist = new List<string>();
            StringBuilder builCon = new StringBuilder();
            int localId = DataUtils.GetMaxId("INP_A1", "INP_A1_10");
            // lastId is one below what GetMaxId returns now and stands for the INP_A1 record
            // SaveTransInfo just inserted. That holds when GetMaxId gives the current maximum plus
            // one and no other record was added in between.
            int lastId = localId - 1;

            //写入关系表到接口表
            string tmpName = string.Empty;
            string insertSql = string.Empty;
            string updSql = string.Empty;
            string updType = string.Empty;
            string querysql = "SELECT TMP_A2_10  FROM TMP_A2";
            // Read now, before the batch runs, so every row in TMP_A2 at this moment is logged,
            // whatever its import stamp.
            DataSet dtR = DataAccessor.ExecuteDataSet(querysql);

            for (int j = 0; j < dtR.Tables[0].Rows.Count; j++)
            {
                tmpName = dtR.Tables[0].Rows[j][0].ToString();
                insertSql = "INSERT INTO INP_R1 (INP_R1_10,INP_R1_20,INP_R1_30) VALUES ('" + lastId + "','" + tmpName + "','0')";
                slist.Add(insertSql);
            }

            builCon.Append(" INSERT INTO ASM_A1 (   ");
            builCon.Append(" ASM_A1_10, ASM_A1_20, ASM_A1_30, ASM_A1_35, ASM_A1_40, ASM_A1_50, ASM_A1_60, ASM_A1_70, ASM_A1_80, ");
            builCon.Append(" ASM_A1_90, ASM_A1_100, ASM_A1_110, ASM_A1_120, ASM_A1_130, ASM_A1_140, ASM_A1_150, ASM_A1_160,");
            builCon.Append("  ASM_A1_170, ASM_A1_180, ASM_A1_190, ASM_A1_200, ASM_A1_210, ASM_A1_220, ASM_A1_230, ASM_A1_240,");
            builCon.Append("  ASM_A1_250, ASM_A1_260, ASM_A1_270, ASM_A1_280, ASM_A1_290, ASM_A1_300, ASM_A1_310, ASM_A1_320, ASM_A1_330,");
            builCon.Append(" ASM_A1_340, ASM_A1_350, ASM_A1_360, ASM_A1_370, ASM_A1_380, ASM_A1_390, ASM_A1_400, ASM_A1_410, ASM_A1_420,");
            builCon.Append(" ASM_A1_430, ASM_A1_440, ASM_A1_450, ASM_A1_460, ASM_A1_470, ASM_A1_480, ASM_A1_490, ASM_A1_500, ASM_A1_510,");
            builCon.Append(" ASM_A1_520, ASM_A1_530, ASM_A1_540, ASM_A1_550, ASM_A1_560, ASM_A1_570, ASM_A1_580, ASM_A1_590, ASM_A1_600,");
            builCon.Append(" ASM_A1_610, ASM_A1_620, ASM_A1_630, ASM_A1_640, ASM_A1_650, ASM_A1_660, ASM_A1_670, ASM_A1_680, ASM_A1_690,");
            builCon.Append(" ASM_A1_700, ASM_A1_710, ASM_A1_720, ASM_A1_730, ASM_A1_740, ASM_A1_750, ASM_A1_760, ASM_A1_770, ASM_A1_780,");
            builCon.Append(" ASM_A1_790, ASM_A1_800, ASM_A1_810, ASM_A1_820, ASM_A1_830, ASM_A1_840, ASM_A1_850, ASM_A1_860, ASM_A1_870,");
            builCon.Append(" ASM_A1_880, ASM_A1_890, ASM_A1_900, ASM_A1_910, ASM_A1_920, ASM_A1_930, ASM_A1_940, ASM_A1_9990, ASM_A1_9991,");
            builCon.Append(" ASM_A1_9992, ASM_A1_9993, ASM_A1_9994, ASM_A1_9995 )");
            builCon.Append(" select ");
            builCon.Append(" tmp_a2_10,tmp_a2_20,tmp_a2_30,tmp_a2_35,tmp_a2_40,tmp_a2_50,tmp_a2_60,tmp_a2_70,tmp_a2_80,");
            builCon.Append(" tmp_a2_90, tmp_a2_100, tmp_a2_110,tmp_a2_120,tmp_a2_130,tmp_a2_140,tmp_a2_150,tmp_a2_160, ");
            builCon.Append(" tmp_a2_170,tmp_a2_180,tmp_a2_190,tmp_a2_200,tmp_a2_210,tmp_a2_220,tmp_a2_230,tmp_a2_240,");
            builCon.Append(" tmp_a2_250,tmp_a2_260,tmp_a2_270,tmp_a2_280,tmp_a2_290,tmp_a2_300,tmp_a2_310,tmp_a2_320,tmp_a2_330,");
            builCon.Append(" tmp_a2_340,tmp_a2_350,tmp_a2_360,tmp_a2_370,tmp_a2_380,tmp_a2_390,tmp_a2_400,tmp_a2_410,tmp_a2_420,");
            builCon.Append(" tmp_a2_430,tmp_a2_440,tmp_a2_450,tmp_a2_460,tmp_a2_470,tmp_a2_480,tmp_a2_490,tmp_a2_500,tmp_a2_510,");
            builCon.Append(" tmp_a2_520,tmp_a2_530,tmp_a2_540,tmp_a2_550,tmp_a2_560,tmp_a2_570,tmp_a2_580,tmp_a2_590,tmp_a2_600,");
            builCon.Append(" tmp_a2_610,tmp_a2_620,tmp_a2_630,tmp_a2_640,tmp_a2_650,tmp_a2_660,tmp_a2_670,tmp_a2_680,tmp_a2_690,");
            builCon.Append(" tmp_a2_700,tmp_a2_710,tmp_a2_720,tmp_a2_730,tmp_a2_740,tmp_a2_750,tmp_a2_760,tmp_a2_770,tmp_a2_780,");
            builCon.Append(" tmp_a2_790,tmp_a2_800,tmp_a2_810,tmp_a2_820,tmp_a2_830,tmp_a2_840,tmp_a2_850,tmp_a2_860,tmp_a2_870,");
            builCon.Append(" tmp_a2_880,tmp_a2_890,tmp_a2_900,tmp_a2_910,tmp_a2_920,tmp_a2_930,tmp_a2_940,TMP_A2_9990,TMP_A2_9991,");
            builCon.Append(" TMP_A2_9992,TMP_A2_9993,TMP_A2_9994,TMP_A2_9995");
            builCon.Append(" FROM  TMP_A2 ");
            // Copies all of TMP_A2, not only this import's stamp. The two column lists are in the
            // same order, which pairs each tmp_a2 column with its ASM_A1 column.
            slist.Add(builCon.ToString());
            builCon.Remove(0, builCon.ToString().Length);

            string sqlClear = " DELETE FROM TMP_A2 WHERE TMP_A2_2047=" + transId;
            slist.Add(sqlClear);

            string res = string.Empty;

            //整体批量执行导入
            try
            {
                // One call covers the logs, the copy and the stamp delete. On an exception the
                // stamped rows are deleted and i becomes -999, so the failure branch runs.
                i = DataAccessor.ExecuteNonQuery(slist);
            }
            catch (Exception e)
            {
                string sqlClearAgain = " DELETE FROM TMP_A2 WHERE TMP_A2_2047=" + transId;
                DataAccessor.ExecuteNonQuery(sqlClearAgain);
                i = -999;
                res = e.Message;
            }

            if (i > 0)
            {
                msresult.resultNum = "1";
                msresult.resultMsg = "导入成功！";
            }
            else
            {
                // On failure the INP_R1 entries and the INP_A1 record under lastId are removed,
                // and -990 is reported with the exception text, which is empty when the batch
                // merely returned a non-positive count.
                slist.Clear();
                builCon.Append(" delete INP_R1 where INP_R1_10=").Append(lastId);
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);
                builCon.Append(" delete INP_A1 where INP_A1_10=").Append(lastId);
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);
                DataAccessor.ExecuteNonQuery(slist);

                msresult.resultNum = "-990";
                msresult.resultMsg = "导入失败，出现以下异常：" + res;
            }

            return msresult;
        }

        /// <summary>
        /// 把临时表的数据导入到资产表(Access)
        /// </summary>
        /// <param name="transId">导入记录ID</param>
        /// <returns></returns>
        public MsResult CopyTempTableToAssetForAccess(string transId)
        {
            // Same as CopyTempTableToAsset in the second dialect, except that staged rows are
            // removed with an unfiltered DELETE FROM TMP_A2 on both success and failure. transId
            // isn't used. The whole body sits in an outer try, so errors from the initial reads
            // also come back as -990.
            MsResult msresult = new MsResult();
            try
            {
                int i = 0;

                //创建临时表到ASM表sql
                List<string> slist = new List<string>();
                StringBuilder builCon = new StringBuilder();
                int localId = DataUtils.GetMaxId("INP_A1", "INP_A1_10");
                int lastId = localId - 1;

                //写入关系表到接口表
                string tmpName = string.Empty;
                string insertSql = string.Empty;
                string updSql = string.Empty;
                string updType = string.Empty;
                string querysql = "SELECT TMP_A2_10  FROM TMP_A2";
                DataSet dtR = DataAccessor.ExecuteDataSet(querysql);

                for (int j = 0; j < dtR.Tables[0].Rows.Count; j++)
                {
                    tmpName = dtR.Tables[0].Rows[j][0].ToString();
                    insertSql = "INSERT INTO INP_R1 (INP_R1_10,INP_R1_20,INP_R1_30) VALUES ('" + lastId + "','" + tmpName + "','0')";
                    slist.Add(insertSql);
                }

                builCon.Append(" INSERT INTO ASM_A1 (   ");
                builCon.Append(" ASM_A1_10, ASM_A1_20, ASM_A1_30, ASM_A1_35, ASM_A1_40, ASM_A1_50, ASM_A1_60, ASM_A1_70, ASM_A1_80, ");
                builCon.Append(" ASM_A1_90, ASM_A1_100, ASM_A1_110, ASM_A1_120, ASM_A1_130, ASM_A1_140, ASM_A1_150, ASM_A1_160,");
                builCon.Append("  ASM_A1_170, ASM_A1_180, ASM_A1_190, ASM_A1_200, ASM_A1_210, ASM_A1_220, ASM_A1_230, ASM_A1_240,");
                builCon.Append("  ASM_A1_250, ASM_A1_260, ASM_A1_270, ASM_A1_280, ASM_A1_290, ASM_A1_300, ASM_A1_310, ASM_A1_320, ASM_A1_330,");
                builCon.Append(" ASM_A1_340, ASM_A1_350, ASM_A1_360, ASM_A1_370, ASM_A1_380, ASM_A1_390, ASM_A1_400, ASM_A1_410, ASM_A1_420,");
                builCon.Append(" ASM_A1_430, ASM_A1_440, ASM_A1_450, ASM_A1_460, ASM_A1_470, ASM_A1_480, ASM_A1_490, ASM_A1_500, ASM_A1_510,");
                builCon.Append(" ASM_A1_520, ASM_A1_530, ASM_A1_540, ASM_A1_550, ASM_A1_560, ASM_A1_570, ASM_A1_580, ASM_A1_590, ASM_A1_600,");
                builCon.Append(" ASM_A1_610, ASM_A1_620, ASM_A1_630, ASM_A1_640, ASM_A1_650, ASM_A1_660, ASM_A1_670, ASM_A1_680, ASM_A1_690,");
                builCon.Append(" ASM_A1_700, ASM_A1_710, ASM_A1_720, ASM_A1_730, ASM_A1_740, ASM_A1_750, ASM_A1_760, ASM_A1_770, ASM_A1_780,");
                builCon.Append(" ASM_A1_790, ASM_A1_800, ASM_A1_810, ASM_A1_820, ASM_A1_830, ASM_A1_840, ASM_A1_850, ASM_A1_860, ASM_A1_870,");
                builCon.Append(" ASM_A1_880, ASM_A1_890, ASM_A1_900, ASM_A1_910, ASM_A1_920, ASM_A1_930, ASM_A1_940, ASM_A1_9990, ASM_A1_9991,");
                builCon.Append(" ASM_A1_9992, ASM_A1_9993, ASM_A1_9994, ASM_A1_9995 )");
                builCon.Append(" select ");
                builCon.Append(" tmp_a2_10,tmp_a2_20,tmp_a2_30,tmp_a2_35,tmp_a2_40,tmp_a2_50,tmp_a2_60,tmp_a2_70,tmp_a2_80,");
                builCon.Append(" tmp_a2_90, tmp_a2_100, tmp_a2_110,tmp_a2_120,tmp_a2_130,tmp_a2_140,tmp_a2_150,tmp_a2_160, ");
                builCon.Append(" tmp_a2_170,tmp_a2_180,tmp_a2_190,tmp_a2_200,tmp_a2_210,tmp_a2_220,tmp_a2_230,tmp_a2_240,");
                builCon.Append(" tmp_a2_250,tmp_a2_260,tmp_a2_270,tmp_a2_280,tmp_a2_290,tmp_a2_300,tmp_a2_310,tmp_a2_320,tmp_a2_330,");
                builCon.Append(" tmp_a2_340,tmp_a2_350,tmp_a2_360,tmp_a2_370,tmp_a2_380,tmp_a2_390,tmp_a2_400,tmp_a2_410,tmp_a2_420,");
                builCon.Append(" tmp_a2_430,tmp_a2_440,tmp_a2_450,tmp_a2_460,tmp_a2_470,tmp_a2_480,tmp_a2_490,tmp_a2_500,tmp_a2_510,");
                builCon.Append(" tmp_a2_520,tmp_a2_530,tmp_a2_540,tmp_a2_550,tmp_a2_560,tmp_a2_570,tmp_a2_580,tmp_a2_590,tmp_a2_600,");
                builCon.Append(" tmp_a2_610,tmp_a2_620,tmp_a2_630,tmp_a2_640,tmp_a2_650,tmp_a2_660,tmp_a2_670,tmp_a2_680,tmp_a2_690,");
                builCon.Append(" tmp_a2_700,tmp_a2_710,tmp_a2_720,tmp_a2_730,tmp_a2_740,tmp_a2_750,tmp_a2_760,tmp_a2_770,tmp_a2_780,");
                builCon.Append(" tmp_a2_790,tmp_a2_800,tmp_a2_810,tmp_a2_820,tmp_a2_830,tmp_a2_840,tmp_a2_850,tmp_a2_860,tmp_a2_870,");
                builCon.Append(" tmp_a2_880,tmp_a2_890,tmp_a2_900,tmp_a2_910,tmp_a2_920,tmp_a2_930,tmp_a2_940,TMP_A2_9990,TMP_A2_9991,");
                builCon.Append(" TMP_A2_9992,TMP_A2_9993,TMP_A2_9994,TMP_A2_9995");
                builCon.Append(" FROM  TMP_A2 ");
                slist.Add(builCon.ToString());
                builCon.Remove(0, builCon.ToString().Length);

                string sqlClear = " DELETE FROM TMP_A2";
                slist.Add(sqlClear);

                string res = string.Empty;

                //整体批量执行导入
                try
                {
                    i = DataAccessor.ExecuteNonQuery(slist);
                }
                catch (Exception e)
                {
                    string sqlClearAgain = " DELETE FROM TMP_A2 ";
                    DataAccessor.ExecuteNonQuery(sqlClearAgain);
                    i = -999;
                    res = e.Message;
                }

                if (i > 0)
                {
                    msresult.resultNum = "1";
                    msresult.resultMsg = "导入成功！";
                }
                else
                {
                    slist.Clear();
                    builCon.Append(" delete from  INP_R1 where INP_R1_10=").Append(lastId);
                    slist.Add(builCon.ToString());
                    builCon.Remove(0, builCon.ToString().Length);
                    builCon.Append(" delete from INP_A1 where INP_A1_10=").Append(lastId);
                    slist.Add(builCon.ToString());
                    builCon.Remove(0, builCon.ToString().Length);
                    DataAccessor.ExecuteNonQuery(slist);

                    msresult.resultNum = "-990";
                    msresult.resultMsg = "导入失败，出现以下异常：" + res;
                }
            }
            catch (Exception e)
            {
                msresult.resultNum = "-990";
                msresult.resultMsg = "导入失败，出现以下异常：" + e.Message;
            }

            return msresult;
        }

        /// <summary>
        /// 更新编码规则的最大值
        /// </summary>
        /// <returns></returns>
        private MsResult UpdateMaxID()
        {
            // Takes the code asm_a1_20 of the non-empty-coded asset with the highest asm_a1_10 and
            // stores it in DIC_D2_220 on the DIC_D2 row with DIC_D2_20 = 1. With no such asset,
            // ToString on the missing scalar throws and the result is -990.
            MsResult msresult = new MsResult();
            string max = string.Empty;
            try
            {
                object objMaxId = DataAccessor.ExecuteScalar("select top 1 asm_a1_20 from asm_a1 where  asm_a1_20 <> ''  order by asm_a1_10 DESC ");
                max = objMaxId.ToString().Trim();

                int result = DataAccessor.ExecuteNonQuery("update DIC_D2 set DIC_D2_220='" + EscapeSql(max) + "' where DIC_D2_20=1   ");

                if (result > 0)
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
            catch (Exception e)
            {
                msresult.resultNum = "-990";
                msresult.resultMsg = "更新编码规则的最大值失败，异常如下：" + e.Message;
            }

            return msresult;
        }

        /// <summary>
        /// 根据msquery的导入记录标识查询资产相关数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetAssetListByFlag(MsQuery msquery)
        {
            //1先根据导入记录ID关联出所有选择的数据
            //2.再把这些记录显示到查询界面中
            DataSet ds = new DataSet();
            // Lists the assets of one import. baseMeno1 is matched to INP_R1_10 (the import id)
            // and baseMeno2 to INP_R1_30, the flag the copy steps write ('0' for new rows, '1' for
            // updated ones). Rows come newest asset id first, and each is copied into the
            // all-string table built by initAssetTableColumns.
            DataTable dTable = new DataTable();
            initAssetTableColumns(ref dTable);
            StringBuilder strCon = new StringBuilder();
            strCon.Append(" SELECT ASM_A1.ASM_A1_10 AS ASSETID,ASM_A1.ASM_A1_20 AS ASSETCODE,");
            strCon.Append(" ASM_A1.ASM_A1_50 AS ASSETNAME,ASM_A1.ASM_A1_60 AS assetType,ASM_A1.ASM_A1_90 AS ASTCOUNT,");
            strCon.Append(" ASM_A1.ASM_A1_110 AS CHARATYPE,ASM_A1.ASM_A1_120 AS STATUS,ASM_A1.ASM_A1_170,ASM_A1.ASM_A1_180,ASM_A1.ASM_A1_190,");
            strCon.Append(" ASM_A1.ASM_A1_210 AS MODELNO,ASM_A1.ASM_A1_220 AS SERIALNO,R.BAS_A1_40 as DANWEI,ASM_A1.ASM_A1_270 AS ORIWORTH,ASM_A1.ASM_A1_290 as INSDT,");
            strCon.Append(" ASM_A1.ASM_A1_310 AS currWfmId,U.BAS_A1_40 as ASM_A1_320,V.BAS_A1_40 as ASM_A1_330,ASM_A1.ASM_A1_380 AS USEDEPTID,I.DEPTNAME,ASM_A1_390 AS USEUSERID, ");
            strCon.Append(" ASM_A1.ASM_A1_420,ASM_A1.ASM_A1_430,S.DIC_A4_40 AS category,");
            strCon.Append(" ASM_A1.ASM_A1_500 AS USEYEAR,ASM_A1_540,ASM_A1.ASM_A1_560 MEMO,ASM_A1.ASM_A1_580 AS pactNum,ASM_A1.ASM_A1_590 AS RUKU, ");
            strCon.Append(" ASM_A1.ASM_A1_600,E.USERNAME AS ResponseName,ASM_A1.ASM_A1_640,ASM_A1.ASM_A1_650,ASM_A1.ASM_A1_660, ");
            strCon.Append(" ASM_A1.ASM_A1_750,ASM_A1.ASM_A1_760,ASM_A1.ASM_A1_790,ASM_A1.ASM_A1_800 as pureWorth, ");
            strCon.Append(" O.DEPTNAME AS MANAGEDEPT,P.BAS_A1_40 AS ADDSTYLE,Q.BAS_A1_40 AS EXSTSTYLE,R.BAS_A1_40 AS DANWEI,");
            strCon.Append(" F.BAS_A1_40 AS CHARATYPENAME,G.BAS_A1_40 AS STATUSDESC,H.USERNAME ");
            strCon.Append(" FROM ASM_A1 ");
            strCon.Append(" LEFT JOIN BAS_A1 F ON ASM_A1_60=F.BAS_A1_30 ");
            strCon.Append(" LEFT JOIN BAS_A1 G ON ASM_A1_120=G.BAS_A1_30 ");
            strCon.Append(" LEFT JOIN DIC_A4 S ON ASM_A1_80=S.DIC_A4_10 ");
            strCon.Append(" LEFT JOIN V_USER H ON ASM_A1_110=H.USERID ");
            strCon.Append(" LEFT JOIN V_DEPT I ON ASM_A1_100=I.DEPTID ");
            strCon.Append(" LEFT JOIN V_DEPT O ON ASM_A1_160=O.DEPTID ");
            strCon.Append(" LEFT JOIN BAS_A1 P ON ASM_A1_170=P.BAS_A1_30 ");
            strCon.Append(" LEFT JOIN BAS_A1 Q ON ASM_A1_180=Q.BAS_A1_30 ");
            strCon.Append(" LEFT JOIN BAS_A1 R ON ASM_A1_250=R.BAS_A1_30 ");
            strCon.Append(" LEFT JOIN BAS_A1 U ON ASM_A1_320=U.BAS_A1_30 ");
            strCon.Append(" LEFT JOIN BAS_A1 V ON ASM_A1_330=V.BAS_A1_30 ");
            strCon.Append(" LEFT JOIN PVD_A1 D ON ASM_A1_540=D.PVD_A1_10 ");
            strCon.Append(" LEFT JOIN V_USER E ON ASM_A1_110=E.USERID ");
            strCon.Append(" LEFT JOIN INP_R1 W ON ASM_A1.ASM_A1_10=W.INP_R1_20 ");
            strCon.Append("WHERE ");

            strCon.Append(" W.INP_R1_10=");
            strCon.Append("'").Append(EscapeSql(msquery.baseMeno1)).Append("'");
            strCon.Append(" AND W.INP_R1_30=");
            strCon.Append("'").Append(EscapeSql(msquery.baseMeno2)).Append("'");
            strCon.Append(" ORDER BY ASM_A1_10 DESC");
            DataSet da = DataAccessor.ExecuteDataSet(strCon.ToString());

            strCon.Remove(0, strCon.ToString().Length);

            //获得ResultA表的所有信息
            DataTable dtr1 = da.Tables[0];
            DataRow dr, dr2;
            // The lookup joins turn stored codes into display text, e.g. STATUSDESC is the
            // bas_a1_40 for ASM_A1_120, and the loop copies these by alias. Columns such as
            // ASM_A1_160 and ASM_A1_170 therefore receive display names, not ids.
            int drCount = dtr1.Rows.Count;
            string userID = "";
            for (int i = 0; i < drCount; i++)
            {
                dr = dtr1.Rows[i];
                dr2 = dTable.NewRow();

                dr2["assetId"] = dr["ASSETID"].ToString();
                dr2["assetCode"] = dr["ASSETCODE"].ToString();
                dr2["assetStatus"] = dr["STATUS"].ToString();
                dr2["assetName"] = dr["ASSETNAME"].ToString();
                dr2["charaTypeName"] = dr["CHARATYPENAME"].ToString();
                dr2["statusDesc"] = dr["STATUSDESC"].ToString();
                dr2["oriWorth"] = dr["ORIWORTH"].ToString();
                userID = dr["USEUSERID"].ToString();
                dr2["userName"] = dr["USERNAME"].ToString();
                dr2["deptName"] = dr["DEPTNAME"].ToString();
                dr2["insDt"] = dr["INSDT"].ToString();
                dr2["modelNo"] = dr["MODELNO"].ToString();
                dr2["serialNo"] = dr["SERIALNO"].ToString();
                dr2["category"] = dr["category"].ToString();
                dr2["pactNum"] = dr["pactNum"].ToString();
                dr2["assetType"] = dr["AssetType"].ToString();
                dr2["currWfmId"] = dr["currWfmId"].ToString();
                dr2["pureWorth"] = dr["pureWorth"].ToString();

                dr2["ASM_A1_90"] = dr["ASTCOUNT"].ToString();
                dr2["ASM_A1_160"] = dr["MANAGEDEPT"].ToString();
                dr2["ASM_A1_170"] = dr["ADDSTYLE"].ToString();
                dr2["ASM_A1_180"] = dr["EXSTSTYLE"].ToString();
                dr2["ASM_A1_190"] = dr["ASM_A1_190"].ToString();
                dr2["DANWEI"] = dr["DANWEI"].ToString();

                dr2["ASM_A1_320"] = dr["ASM_A1_320"].ToString();
                dr2["ASM_A1_330"] = dr["ASM_A1_330"].ToString();

                dr2["ASM_A1_420"] = dr["ASM_A1_420"].ToString();
                dr2["ASM_A1_430"] = dr["ASM_A1_430"].ToString();
                dr2["ASM_A1_500"] = dr["USEYEAR"].ToString();
                dr2["ASM_A1_540"] = dr["ASM_A1_540"].ToString();
                dr2["ASM_A1_560"] = dr["MEMO"].ToString();
                dr2["ASM_A1_590"] = dr["RUKU"].ToString();
                dr2["ASM_A1_600"] = dr["ASM_A1_600"].ToString();
                dr2["ResponseName"] = dr["ResponseName"].ToString();
                dr2["ASM_A1_640"] = dr["ASM_A1_640"].ToString();
                dr2["ASM_A1_650"] = dr["ASM_A1_650"].ToString();
                dr2["ASM_A1_660"] = dr["ASM_A1_660"].ToString();
                dr2["ASM_A1_750"] = dr["ASM_A1_750"].ToString();
                dr2["ASM_A1_760"] = dr["ASM_A1_760"].ToString();
                dr2["ASM_A1_790"] = dr["ASM_A1_790"].ToString();
                dTable.Rows.Add(dr2);
            }

            da = null;
            strCon = null;

            ds.Tables.Add(dTable);
            return ds;
        }

        /// <summary>
        /// 初始化对应DataGrid结果集的数据构架
        /// </summary>
        /// <param name="dTable"></param>
        private void initAssetTableColumns(ref DataTable dTable)
        {
            // Every column is a string, so the ToString values copied in GetAssetListByFlag always
            // fit. That method must use these exact names, since indexing a DataRow by an unknown
            // name throws.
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
            dTable.Columns.Add("ASM_A1_90", typeof(string));
            dTable.Columns.Add("ASM_A1_160", typeof(string));
            dTable.Columns.Add("ASM_A1_170", typeof(string));
            dTable.Columns.Add("ASM_A1_180", typeof(string));
            dTable.Columns.Add("ASM_A1_190", typeof(string));
            dTable.Columns.Add("DANWEI", typeof(string));
            dTable.Columns.Add("ASM_A1_290", typeof(string));
            dTable.Columns.Add("ASM_A1_320", typeof(string));
            dTable.Columns.Add("ASM_A1_330", typeof(string));
            dTable.Columns.Add("ASM_A1_420", typeof(string));
            dTable.Columns.Add("ASM_A1_430", typeof(string));
            dTable.Columns.Add("ASM_A1_500", typeof(string));
            dTable.Columns.Add("ASM_A1_540", typeof(string));
            dTable.Columns.Add("ASM_A1_560", typeof(string));
            dTable.Columns.Add("ASM_A1_590", typeof(string));
            dTable.Columns.Add("ASM_A1_600", typeof(string));
            dTable.Columns.Add("ResponseName", typeof(string));
            dTable.Columns.Add("ASM_A1_640", typeof(string));
            dTable.Columns.Add("ASM_A1_650", typeof(string));
            dTable.Columns.Add("ASM_A1_660", typeof(string));
            dTable.Columns.Add("ASM_A1_750", typeof(string));
            dTable.Columns.Add("ASM_A1_760", typeof(string));
            dTable.Columns.Add("ASM_A1_790", typeof(string));
        }

        /// <summary>
        /// 删除导入半成功的记录
        /// </summary>
        /// <param name="msTrans"></param>
        /// <returns></returns>
        public MsResult DelTransInfo(MsTrans msTrans, string operatetype)
        {
            // A null msTrans gives -999; otherwise the work is done by delTransInfo, whose result
            // is returned unchanged.
            MsResult msresult = new MsResult();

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
        /// 半成功的记录直接删掉，
        /// {asm_a1,inp_r1,inp_a1}
        /// </summary>
        /// <param name="msTrans"></param>
        /// <returns></returns>
        private MsResult delTransInfo(MsTrans msTrans)
        {
            // Undoes the new part of an import: it deletes the assets logged with flag 0 under
            // this import id, then those INP_R1 entries, and marks INP_A1_50 as '012002'. The
            // asset delete has to run first because it finds the assets through those entries.
            // Assets logged with flag 1 stay. Success returns resultNum '0' from fileState, and -1
            // means no INP_A1 row was updated.
            MsResult msresult = new MsResult();
            string strSql = string.Empty;
            string strsql2 = string.Empty;
            string strsqlquery = string.Empty;
            int fileState = 0;
            int result = 0;
            string tran = msTrans.importId;
            string queryStr = string.Empty;

            try
            {

                strsql2 = "delete from ASM_A1 where ASM_A1_10 in (SELECT INP_R1_20  FROM INP_R1 WHERE INP_R1_30=0 AND INP_R1_10='" + EscapeSql(tran) + "')";
                DataAccessor.ExecuteNonQuery(strsql2);

                strSql = "delete from INP_R1  WHERE INP_R1_30=0 AND INP_R1_10='" + EscapeSql(tran) + "'";
                DataAccessor.ExecuteNonQuery(strSql);

                strsqlquery = "UPDATE INP_A1 SET INP_A1_50='012002' WHERE INP_A1_10='" + EscapeSql(tran) + "'";
                result = DataAccessor.ExecuteNonQuery(strsqlquery);

                if (result > 0)
                {
                    msresult.resultNum = fileState.ToString();
                    msresult.resultMsg = "完成删除！";
                }
                else
                {
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "删除失败！";
                }

                strSql = null;

            }
            catch (Exception e)
            {
                msresult.resultNum = "-990";
                msresult.resultMsg = e.Message;
            }

            return msresult;
        }
    }
}
