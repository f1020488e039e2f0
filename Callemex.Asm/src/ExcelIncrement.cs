/*
 * Imports Excel asset rows in incremental mode. A CheckExcelData overload splits the sheet into
 * accepted rows, each stamped with a new asset ID and asset code, and rejected rows written to an
 * error workbook. A static counter cache keyed by code prefix keeps generated codes unique across
 * imports in the process. A WriteToServerTmp overload inserts the accepted rows into TMP_A2, then
 * runs SaveTransInfo, the name-to-ID mapping, the staging-column cleanup and a copy into ASM_A1
 * that logs each asset in INP_R1. The chain stops at the first step whose result number is not
 * positive, and GetAssetListByFlag and DelTransInfo later read or undo an import through its
 * INP_R1 links.
 */
using System;
using System.Web;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 增量导入方式的业务实现。
    /// </summary>
    public class ExcelIncrement : IExcelImport
    {
        /// <summary>
        /// 不重复导入数字
        /// </summary>
        private static Hashtable ht = new Hashtable();
        /// <summary>
        /// Backing value for inputrownum. It is static, so every instance and every request in the
        /// process shares one value. The increaseFlag overload of CheckExcelData stores its counts
        /// here as accepted_rejected, for example "12_3" for 12 accepted and 3 rejected rows. The
        /// other overload writes its counts to session instead and leaves this field untouched.
        /// </summary>
        private static string _inputrownum = string.Empty;
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ExcelIncrement()
        {
        }

        /// <summary>
        /// Reads and writes the static _inputrownum, so a value set through one instance is what
        /// every other instance of this class returns until the next write.
        /// </summary>
        public string inputrownum
        {
            get {
                return _inputrownum;
            }
            set
            {
                _inputrownum = value;
            }
        }
        #region 标准模式的公共方法（增量方式为空方法）

        /// <summary>
        /// 扩展字段的转换sql语句
        /// </summary>
        /// <returns>sql语句集合</returns>
        public List<string> ExecuteSqlLanguage()
        {
            // Standard-mode hook that this mode leaves empty: a fresh empty list comes back on
            // each call, so no conversion statements are produced.
            return new List<string>();
        }

      
        /// <summary>
        /// 清理各种临时字段
        /// </summary>
        /// <returns>sql语句集合</returns>
        public List<string> CleanTemporarilyField()
        {
            // Also empty in this mode: no cleanup statements are produced, and each call returns
            // its own new empty list.
            return new List<string>();
        }


        /// <summary>
        /// 数据同步
        /// </summary>
        /// <param name="asmColumn">资产表字段名</param>
        /// <param name="tmpColumn">临时表字段名</param>
        /// <param name="maxInp">最大资产Id</param>
        /// <returns>sql语句集合</returns>
        public List<string> DataSynchronization(string asmColumn, string tmpColumn, int maxInp)
        {
            // The parameters are not read; a new empty list is returned, so no synchronization
            // statements exist for this mode.
            return new List<string>();
        }
        
        /// <summary>
        /// 检查客户端到处Excel中，需要导入的数据的合法性
        /// </summary>
        /// <param name="excelDT">客户端的Excel中数据到DataTable</param>
        /// <param name="msDicList">系统标准模式的字典列表</param>
        /// <param name="fileName">错误信息文件</param>
        /// <returns>错误信息文件路径</returns> 
        public DataTable CheckExcelData(DataTable excelDT, List<MsAssetDict> msDicList, string fileName)
        {
            // Validates every sheet row and returns the accepted rows with assetID and assetCode
            // filled. Rejected rows are written to fileName with their messages. Any exception
            // raised inside is caught and thrown again, so it reaches the caller as the same
            // exception object. The accepted and rejected counts go to session key inputexcel,
            // which the MsQuery overload of WriteToServerTmp reads.
            try
            {
                // commonTransBLL checks each row and writes the error workbook. customizeBLL is
                // asked for a starting serial only when today's prefix is not yet cached in ht.
                TransBLL commonTransBLL = new TransBLL();
                AsmCustomizeBLL customizeBLL = new AsmCustomizeBLL();
                
                string tempDateTime = string.Empty;
                string tempDateStr = string.Empty;
                string tempRecoderFlag = string.Empty;
                string errorTips = string.Empty;
                string tempNumUnique = string.Empty;

                DataTable excelTHaveData = new DataTable();
                DataTable errorInfoDT = new DataTable();

                // Both counters start at -1 and are raised just before each Rows.Add. After the
                // add each one equals the index of the row just appended, which is how the
                // Rows[excelDataCount] and Rows[excelErrorCount] accesses below reach the new row.
                int excelDataCount = -1;
                int excelErrorCount = -1;
                // maxFlag holds the last serial issued for the current prefix. One is added before
                // each code is formatted, so the stored value is always the last serial actually
                // used.
                int maxFlag = 0; //定义一个数值变量，用于生成编码

                // tempID starts one below the GetMaxId result and is raised before every
                // assignment. The first accepted asset therefore receives exactly the value
                // GetMaxId returned: a result of 501 gives 501, 502 and 503 for three assets.
                int tempID = DataUtils.GetMaxId("ASM_A1", "ASM_A1_10") - 1;
                 //复制资产表的结构
                excelTHaveData = excelDT.Clone();
                // Both tables are cloned from excelDT, so they have its columns and types but no
                // rows. Rows are copied in later through ItemArray, which requires the column
                // order of the clone to match excelDT.
                errorInfoDT = excelDT.Clone();

                //增加資產id
                DataColumn dcId = new DataColumn("assetID", typeof(Int32));
                // assetID and assetCode are appended after all Excel columns. WriteToServerTmp
                // reads them by name, writing assetID into TMP_A2_10 and assetCode into TMP_A2_20
                // when no dictionary entry supplies that column.
                excelTHaveData.Columns.Add(dcId);

                //增加資產編號
                DataColumn dcAssetCode = new DataColumn("assetCode", typeof(String));
                excelTHaveData.Columns.Add(dcAssetCode);

                //增加錯誤信息字段
                DataColumn dcTips = new DataColumn("错误信息", typeof(String));
                // Only the error table gets the message column. It is moved to the front just
                // before the workbook is written.
                errorInfoDT.Columns.Add(dcTips);

                //发票号对应网络管理部门配置
                string useDeptType = string.Empty;
                //发票号对应的用户类型
                string userIdType = string.Empty;
                //根据资产编号对应的数量配置
                string numType = string.Empty;
                // Finds the Excel columns that the dictionary maps to TMP_A2_2002, TMP_A2_2001 and
                // TMP_A2_90. A mapping that is absent leaves its name empty, which switches off
                // the matching step below. When one target appears twice, the later entry
                // overwrites the earlier one.
                for (int loop = 0; loop < msDicList.Count; loop++)
                {
                    if (msDicList[loop].tempTableColumnName.Equals("TMP_A2_2002"))
                    {
                        userIdType = msDicList[loop].importChineseName;
                    }
                    else if (msDicList[loop].tempTableColumnName.Equals("TMP_A2_2001"))
                    {
                        useDeptType = msDicList[loop].importChineseName;
                    }
                    else if (msDicList[loop].tempTableColumnName.Equals("TMP_A2_90"))
                    {
                        numType = msDicList[loop].importChineseName;
                    }
                }
                // ht is static, so this lock serializes the whole row loop across every instance
                // and request. Reading a prefix counter, advancing it and writing it back all
                // happen under the lock, so two imports running at once cannot issue the same
                // serial from the cache.
                lock (ht)
                {
                for (int i = 0; i < excelDT.Rows.Count; i++)
                {
                    // checkRecrod receives this row by ref, together with the dictionary. An empty
                    // return means the row passed; any other text is the error message stored with
                    // the row in the error table.
                    DataRow dr = excelDT.Rows[i];
                    //检查Excel中数据的合法性
                    tempRecoderFlag = commonTransBLL.checkRecrod(ref dr, msDicList);
                    //如果本条记录合法
                    if (string.IsNullOrEmpty(tempRecoderFlag))
                    {
                        //判断生成的编码流水账号是否是从DB中查询的值
                        tempDateStr = DateTime.Now.ToString("yyyyMMdd");
                        // The cache key is today's yyyyMMdd string, so each day has its own serial
                        // sequence. On a hit the serial continues from the cached value. On a miss
                        // GetMaxValueByDateTime supplies the start, and the value is cached, so
                        // later rows and later imports that day skip the database.
                        if (getFlag(ht, tempDateStr))
                        {
                            maxFlag = Convert.ToInt32(ht[tempDateStr]);
                        }
                        else
                        {
                            maxFlag = customizeBLL.GetMaxValueByDateTime(tempDateStr);
                            ht.Add(tempDateStr, maxFlag);
                        }

                        //类型为发票，根据发票号查找用户ID
                        #region
                        if (!string.IsNullOrEmpty(userIdType) && !string.IsNullOrEmpty(useDeptType))
                        {
                            // With both the user and the department columns mapped, the user is
                            // resolved inside that department. The cell is then overwritten with
                            // the found ID, or with an empty string when nothing matches. Both
                            // texts are trimmed and passed through ClearSpecialChar first.
                            string deptName = Callemex.Utils.Common.ClearSpecialChar(dr[useDeptType].ToString().Trim(), ReplaceType.special);
                            string userName = Callemex.Utils.Common.ClearSpecialChar(dr[userIdType].ToString().Trim(), ReplaceType.special);
                            string useUserId = FindUserIdByDeptForRepeatName(deptName, userName);
                            dr[userIdType] = useUserId.ToString();
                        }
                        else if (!string.IsNullOrEmpty(userIdType) && string.IsNullOrEmpty(useDeptType))
                        {
                            // Only the user column is mapped here, so the lookup runs by name
                            // alone across all active users. Its result replaces the cell in the
                            // same way as above.
                            string deptName = string.Empty;
                            string userName = Callemex.Utils.Common.ClearSpecialChar(dr[userIdType].ToString().Trim(), ReplaceType.special);
                            string useUserId = FindUserIdByDeptForRepeatName(deptName, userName);
                            dr[userIdType] = useUserId.ToString();
                        }
                        #endregion
                        //增加新行到asm_taxcontent表
                        if (!string.IsNullOrEmpty(numType))
                        {
                            // An empty or whitespace quantity counts as 0. Non-numeric text makes
                            // Convert.ToInt32 throw, which ends the whole check rather than
                            // rejecting just this row.
                            int valueNum = Convert.ToInt32(string.IsNullOrEmpty(excelDT.Rows[i][numType].ToString().Trim()) ? "0" : excelDT.Rows[i][numType].ToString());
                            // A quantity above 1 expands into one asset per unit. A quantity of 0,
                            // 1 or a negative number still produces exactly one asset.
                            if (valueNum > 1)
                            {
                                for (int j = 0; j < valueNum; j++)
                                {
                                    excelDataCount++;
                                    maxFlag = maxFlag + 1;

                                    // Writing 1 into the source row before copying it makes every
                                    // expanded asset carry quantity 1. The source row keeps the 1
                                    // afterwards, so excelDT no longer shows the original
                                    // quantity.
                                    dr[numType] = 1;
                                    //添加到表中
                                    excelTHaveData.Rows.Add(dr.ItemArray);

                                    tempID = tempID + 1;
                                    excelTHaveData.Rows[excelDataCount]["assetID"] = tempID;
                                    tempDateTime = DateTime.Now.ToString("yyyyMMdd");
                                    tempNumUnique = string.Format("{0:0000}", maxFlag);
                                    // Worked example: with today's yyyyMMdd prefix D, a cached
                                    // serial of 37 and quantity 3, this loop yields D0038, D0039
                                    // and D0040, with consecutive asset IDs. The {0:0000} format
                                    // pads to four digits but never cuts, so serial 10000 gives
                                    // five digits.
                                    excelTHaveData.Rows[excelDataCount]["assetCode"] = tempDateTime + tempNumUnique;
                                }
                                // The cache is written once after the loop, with the last serial
                                // used, so the next row or import continues from there.
                                ht[tempDateStr] = maxFlag;
                            }
                            else
                            {
                                excelDataCount++;
                                maxFlag = maxFlag + 1;
                                // In the single-asset path quantity is also forced to 1, so an
                                // empty or 0 quantity is stored as 1 in the accepted table.
                                dr[numType] = 1;
                                //添加到表中
                                excelTHaveData.Rows.Add(dr.ItemArray);
                                tempID = tempID + 1;
                                excelTHaveData.Rows[excelDataCount]["assetID"] = tempID;
                                tempDateTime = DateTime.Now.ToString("yyyyMMdd");
                                tempNumUnique = string.Format("{0:0000}", maxFlag);
                                excelTHaveData.Rows[excelDataCount]["assetCode"] = tempDateTime + tempNumUnique;
                                ht[tempDateStr] = maxFlag;
                            }
                        }
                        else
                        {
                            // No quantity column is mapped: every valid row becomes one asset and
                            // its cells are copied unchanged.
                            excelDataCount++;
                            maxFlag = maxFlag + 1;
                            excelTHaveData.Rows.Add(dr.ItemArray);
                            tempID = tempID + 1;
                            excelTHaveData.Rows[excelDataCount]["assetID"] = tempID;
                            tempDateTime = DateTime.Now.ToString("yyyyMMdd");
                            tempNumUnique = string.Format("{0:0000}", maxFlag);
                            excelTHaveData.Rows[excelDataCount]["assetCode"] = tempDateTime + tempNumUnique;
                            ht[tempDateStr] = maxFlag;
                        }
                    }
                    else
                    {
                        // Rejected rows keep all their original cells, and the checkRecrod message
                        // is placed in the extra column of the copied row.
                        excelErrorCount++;
                        //增加到错误信息
                        errorInfoDT.Rows.Add(dr.ItemArray);
                        errorInfoDT.Rows[excelErrorCount]["错误信息"] = tempRecoderFlag;
                    }
                }

                }
                //写入错误信息列到Excel
                errorInfoDT.Columns["错误信息"].SetOrdinal(0);
                // The workbook is written even when no row failed, in which case errorInfoDT has
                // columns but no rows.
                commonTransBLL.DataTableToExcel(errorInfoDT, fileName);
                // Stored as accepted_rejected, for example "12_3". The counts are rows after
                // quantity expansion, so one sheet row with quantity 3 counts as 3 accepted.
                // WriteToServerTmp splits this string on '_' to build its summary.
                HttpContext.Current.Session["inputexcel"] = excelTHaveData.Rows.Count.ToString() + "_" + errorInfoDT.Rows.Count.ToString();
                return excelTHaveData;
            }
            catch (Exception ex)
            {
                //将异常抛出，以便让表示逻辑处理
                throw ex;
            }
        }

        /// <summary>
        /// 判断是否存在
        /// </summary>
        /// <param name="ht"></param>
        /// <param name="strType"></param>
        /// <returns></returns>
        private bool getFlag(Hashtable ht, string strType)
        {
            // The loop only decides whether ContainsKey is asked at all. With an empty table it
            // returns false without looking; otherwise the first pass returns
            // ht.ContainsKey(strType). The result therefore always equals ContainsKey for the
            // given table.
            bool tempFlag = false;
            for (int i = 0; i < ht.Count; i++)
            {
                if (ht.ContainsKey(strType)) 
                {
                    tempFlag = true;
                    break;
                }
            }
            return tempFlag;
        }
        /// <summary>
        /// 根据发票用户名和部门查询用户ID
        /// </summary>
        /// <param name="deptName"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        private string FindUserIdByDeptForRepeatName(string deptName, string userName)
        {
            // Returns the matching user ID as text, or an empty string when the scalar is null. A
            // database error is thrown on to the caller, which is inside the row loop of
            // CheckExcelData, so one failing lookup ends the whole check.
            string result = string.Empty;
            try
            {
                string findsql = string.Empty;
                // With a department name, the query takes the lowest sys_a2_10 whose sys_a2_20
                // equals that name and whose sys_a2_70 is 0. It collects the users linked to it
                // through sys_r1, then returns the lowest sys_a1_10 among them with sys_a1_40
                // equal to the user name and sys_a1_90 equal to 0.
                if (!string.IsNullOrEmpty(deptName))
                {
                    findsql = "select top 1 sys_a1_10 from sys_a1 where sys_a1_90=0 and sys_a1_10 in (" +
                        " select sys_r1_10 from sys_r1 where sys_r1_20=(" +
                        " select top 1 sys_a2_10 from sys_a2 where sys_a2_70=0 and sys_a2_20='" + SqlEscape(deptName) + "' order by sys_a2_10" +
                        " )" +
                        " ) " +
                        " and sys_a1_40='" + SqlEscape(userName) + "' order by sys_a1_10";
                }
                else
                {
                    // Without a department the same filters apply to all users. When several share
                    // the name, the lowest sys_a1_10 is returned.
                    findsql = "select top 1 sys_a1_10 from sys_a1 where sys_a1_90=0 " +
                        " and sys_a1_40='" + SqlEscape(userName) + "' " +
                        " order by sys_a1_10 ";
                }
                Object obj = DataAccessor.ExecuteScalar(findsql);
                if (null != obj)
                {
                    result = obj.ToString();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始字符串</param>
        /// <returns>转义后的字符串</returns>
        private static string SqlEscape(string value)
        {
            // Doubles every single quote so the value stays inside one SQL string literal; for
            // example it's becomes it''s. A null value comes back as null, and an empty string
            // comes back unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 把客户端已经处理过的DataTable写入的数据DB中的临时表，返回消息包含保存后数据的BaseId
        /// </summary>
        /// <param name="objDT">已经处理染红的DataTable</param>
        /// <param name="msDictList">字典规则</param>
        /// <param name="msquery">查询策略</param>
        /// <returns>新增加的Excel到服务的包含资产ID的DataTable</returns>
        public MsResult WriteToServerTmp(DataTable objDT, List<MsAssetDict> msDictList, MsQuery msquery)
        {
            // Builds one INSERT per accepted row, runs them together, then drives the import
            // chain. Every failure returns early with the MsResult of the step that failed, and
            // only a complete run reaches the summary message.
            string returnResult = string.Empty;
            MsResult msupdate = new MsResult();
            //存储SQL的字符串类型对象
            List<string> sqlCommand = new List<string>();
            string strField = string.Empty;
            string strValue = string.Empty;
            string strSql = string.Empty;
            //循环对象 
            if (objDT.Rows.Count > 0)
            {
                //循环DataTable把对象插入到数据库的临时表中，组合字段及SQL字符串。
                try
                {
                    // An empty table skips all of this and returns -999 with an empty message, so
                    // no INP_A1 record is created for it.
                    for (int i = 0; i < objDT.Rows.Count; i++)
                    {
                        // Each statement starts with the asset ID from CheckExcelData as TMP_A2_10
                        // and a literal '0' as TMP_A2_70. One column per dictionary entry follows
                        // in list order, so strField and strValue stay aligned position by
                        // position.
                        strField += "TMP_A2_10,";
                        strValue += "'" + objDT.Rows[i]["assetID"] + "',";
                        strField += "TMP_A2_70,";
                        strValue += "'0',";
                        //循环除去定值字段的字段名
                        for (int j = 0; j < msDictList.Count; j++)
                        {
                            strField += msDictList[j].tempTableColumnName + ",";
                            // Dates are rewritten as yyyy-MM-dd, empty numbers become SQL null,
                            // and all other values pass through ClearSpecialChar before quoting.
                            // Every cell is read by importChineseName, so each mapped Excel column
                            // must exist in objDT or the indexer throws.
                            if (msDictList[j].columnType.Equals("date"))
                            {
                                strValue += "'" + DateLib.FormatDate(objDT.Rows[i][msDictList[j].importChineseName].ToString(), "yyyy-MM-dd") + "',";
                            }
                            else if (msDictList[j].columnType.Equals("number"))
                            {
                                if (string.IsNullOrEmpty(objDT.Rows[i][msDictList[j].importChineseName].ToString()))
                                {
                                    strValue += "null,";
                                }
                                else
                                {
                                    strValue += "'" + Callemex.Utils.Common.ClearSpecialChar(objDT.Rows[i][msDictList[j].importChineseName].ToString(), ReplaceType.special) + "',";
                                }
                            }
                            else
                            {
                                strValue += "'" + Callemex.Utils.Common.ClearSpecialChar(objDT.Rows[i][msDictList[j].importChineseName].ToString(), ReplaceType.special) + "',";
                            }
                        }
                        // When no dictionary entry writes TMP_A2_20, the generated assetCode fills
                        // it. When one does, the sheet value is kept and assetCode is not sent.
                        if (!HasExistField20(msDictList))
                        {
                            strField += "TMP_A2_20,";
                            strValue += "'" + objDT.Rows[i]["assetCode"] + "',";
                        }

                        // TrimEnd removes the comma left by the last append. Both builders are
                        // then reset so the next row starts with empty lists.
                        strField = strField.TrimEnd(',');
                        strValue = strValue.TrimEnd(',');
                        //构造sql
                        strSql = " insert into TMP_A2(" + strField + ") values(" + strValue + ") ";
                        //添加到sql语句集合
                        sqlCommand.Add(strSql);
                        strField = "";
                        strValue = "";
                    }


                    //执行SQL语句
                    DataAccessor.ExecuteNonQuery(sqlCommand);

                    //返回处理成功的标致
                    returnResult = "V";
                }
                catch (Exception dbex)
                {
                    // Any failure while building or running the inserts truncates the whole
                    // staging table and returns -999. No INP_A1 record exists yet at this point,
                    // so nothing else needs undoing.
                    returnResult = "数据导入到临时表时出错，异常如下：" + dbex.Message;
                    //清空临时表
                    string strAssetTmp = " TRUNCATE TABLE TMP_A2";
                    DataAccessor.ExecuteNonQuery(strAssetTmp);
                    strSql = "";
                    sqlCommand = null;
                    msupdate.resultNum = "-999";
                    msupdate.resultMsg = returnResult;
                    return msupdate;
                }
                finally
                {
                }


                //如果临时表写入成功，就进行数据拷贝操作
                if (returnResult == "V")
                {
                    //记录返回值
                    int resultNum = 0;
                    string[] strSplit;
                    // The transfer entity is taken from session key msTrans. SaveTransInfo fills
                    // its import fields and importId, and every later step and UpdateTransMeno
                    // read importId from it.
                    MsTrans mstrans = (MsTrans)HttpContext.Current.Session["msTrans"];
                    // A non-empty baseMeno1 selects the incremental chain: record type 026002 and
                    // CopyIncreaseToAsset, with baseMeno1 as the key pair and baseMeno4 as the
                    // DIC_B1 ID list. Otherwise the full chain runs with 026001 and
                    // CopyTempTableToAsset.
                    if (msquery.baseMeno1 != "")
                    {
                        // SaveTransInfo reports the new INP_A1 ID in resultNum. ConvertStringToInt
                        // turns it into a number, and any result of 0 or less, including -999,
                        // -990 or -1, ends the chain here.
                        msupdate = SaveTransInfo(mstrans, "026002");
                        resultNum = ConvertStringToInt(msupdate.resultNum);
                        if (resultNum <= 0)
                        {
                            return msupdate;
                        }
                        else
                        {
                            //把生成的baseID赋值给传送实体变量
                            mstrans.importId = msupdate.resultNum;
                        }

                        //按照对应的名称变成ID
                        msupdate = UpdateIDByName();

                        // UpdateIDByName has just run. It must come before CleanTempField, because
                        // the cleanup blanks TMP_A2_2000 to TMP_A2_2018, the very name columns the
                        // mapping reads.
                        resultNum = ConvertStringToInt(msupdate.resultNum);
                        if (resultNum <= 0)
                        {
                            // On a failed step the reason is stored in str90 and written to
                            // INP_A1_90 through UpdateTransMeno, so the import record shows where
                            // it stopped.
                            mstrans.str90 = "执行映射方法出错，未导入成功！";
                            UpdateTransMeno(mstrans);
                            return msupdate;
                        }

                         //清理临时字段
                        msupdate = CleanTempField();

                        // The cleanup result is checked the same way: 0 or less records the
                        // failure text and stops before any asset is copied.
                        resultNum = ConvertStringToInt(msupdate.resultNum);
                        if (resultNum <= 0)
                        {
                            mstrans.str90 = "处理临时表字段出错，未导入成功！";
                            UpdateTransMeno(mstrans);
                            return msupdate;
                        }

                        //从临时表复制到资产表
                        msupdate = CopyIncreaseToAsset(msquery.baseMeno1, msquery.baseMeno4, mstrans.importId);

                        // CopyIncreaseToAsset runs updates, inserts, INP_R1 logging and the
                        // deletion of this import's staged rows as one batch, so a positive result
                        // means the staging rows for importId are gone.
                        resultNum = ConvertStringToInt(msupdate.resultNum);
                        if (resultNum <= 0)
                        {
                             mstrans.str90 = "最后导入部分出错，未导入成功！";
                            UpdateTransMeno(mstrans);
                            return msupdate;
                        }

                        //返回成功的数据行和返回失败的文件路径。
                        string str = (string)(HttpContext.Current.Session["inputexcel"]);
                        // Splits the session string from CheckExcelData: "12_3" gives the
                        // partial-success text with 12 and 3, while "12_0" gives the all-success
                        // text with 12.
                        strSplit = str.Split('_');
                        //如果返回失败的文件存在
                        if (Convert.ToInt32(strSplit[1]) > 0)
                        {
                            mstrans.str90 = "导入成功" + strSplit[0] + "条，导入失败" + strSplit[1] + "条，请查看出错数据！";
                        }
                        else
                        {
                            mstrans.str90 = "全部导入成功，共" + strSplit[0] + "条资产！";
                        }
                        UpdateTransMeno(mstrans);
                        // Only returnResult takes the copy message; the MsResult returned below is
                        // still the one from CopyIncreaseToAsset.
                        returnResult = msupdate.resultMsg;
                    }
                    else
                    {
                        // Full chain: the same record, mapping and cleanup steps, with record type
                        // 026001 and a plain copy of every staged row.
                        msupdate = SaveTransInfo(mstrans, "026001");
                        resultNum = ConvertStringToInt(msupdate.resultNum);
                        if (resultNum <= 0)
                        {
                            return msupdate;
                        }
                        else
                        {
                            //把生成的baseID赋值给传送实体变量
                            mstrans.importId = msupdate.resultNum;
                        }
                        //按照对应的名称变成ID
                        msupdate = UpdateIDByName();
                        // A mapping failure has already truncated TMP_A2 inside UpdateIDByName, so
                        // returning here leaves no staged rows behind.
                        resultNum = ConvertStringToInt(msupdate.resultNum);
                        if (resultNum <= 0)
                        {
                            mstrans.str90 = "执行映射方法出错，未导入成功！";
                            UpdateTransMeno(mstrans);
                            return msupdate;
                        }

                        //清理临时字段
                        msupdate = CleanTempField();
                        resultNum = ConvertStringToInt(msupdate.resultNum);
                        if (resultNum <= 0)
                        {
                            mstrans.str90 = "处理临时表字段出错，未导入成功！";
                            UpdateTransMeno(mstrans);
                            return msupdate;
                        }

                        //从临时表复制到资产表
                        msupdate = CopyTempTableToAsset(mstrans.importId);
                        // CopyTempTableToAsset derives its INP_R1 import ID from GetMaxId on its
                        // own; importId is passed only to delete the tagged staging rows.
                        resultNum = ConvertStringToInt(msupdate.resultNum);
                        if (resultNum <= 0)
                        {
                            mstrans.str90 = "最后导入部分出错，未导入成功！";
                            return msupdate;
                        }

                        //返回成功的数据行和返回失败的文件路径。
                        string str = (string)(HttpContext.Current.Session["inputexcel"]);
                        // Same accepted_rejected split as the incremental branch, applied to the
                        // session value set by CheckExcelData.
                        strSplit = str.Split('_');
                        //如果返回失败的文件存在
                        if (Convert.ToInt32(strSplit[1]) > 0)
                        {
                            mstrans.str90 = "导入成功" + strSplit[0] + "条，导入失败" + strSplit[1] + "条，请查看出错数据！";
                        }
                        else
                        {
                            mstrans.str90 = "全部导入成功，共" + strSplit[0] + "条资产！";
                        }
                        UpdateTransMeno(mstrans);
                        returnResult = msupdate.resultMsg;

                        // UpdateMaxID runs only in this full chain and after the copy. Its
                        // MsResult replaces the copy result as the method's return value.
                        msupdate = UpdateMaxID();
                    }
                }
            }
            else
            {
                msupdate.resultNum = "-999";
                msupdate.resultMsg = returnResult;
                return msupdate;
            }
            return msupdate;
        }

        /// <summary>
        /// 检查客户端到处Excel中，需要导入的数据的合法性
        /// </summary>
        /// <param name="excelDT">客户端的Excel中数据到DataTable</param>
        /// <param name="msDicList">系统标准模式的字典列表</param>
        /// <param name="fileName">错误信息文件</param>
        /// <returns>错误信息文件路径</returns> 
        public DataTable CheckExcelData(DataTable excelDT, List<MsAssetDict> msDicList, string fileName, string increaseFlag)
        {
            // Variant used with increaseFlag. It reads the fixed sheet columns 数量, 资产编码 and 资产分类
            // by name and supports three paths: codes supplied by the sheet and checked for
            // uniqueness, codes taken as they stand for incremental import, or generated codes. It
            // has no catch block, and it stores its counts in the static _inputrownum rather than
            // in session.
            TransBLL commonTransBLL = new TransBLL();
            AsmCustomizeBLL customizeBLL = new AsmCustomizeBLL();
            
            string tempDateTime = string.Empty;
            string tempRecoderFlag = string.Empty;
            string errorTips = string.Empty;
            string assetClassName = string.Empty;
            string tempNumUnique = string.Empty;

            DataTable excelTHaveData = new DataTable();
            DataTable errorInfoDT = new DataTable();

            int excelDataCount = -1;
            int excelErrorCount = -1;
            int maxFlag = 0; //定义一个数值变量，用于生成编码

            // tempID starts at GetAssetMaxID and is raised before each use, so the first accepted
            // asset gets that value plus one: 800 gives 801, 802 and so on.
            int tempID = commonTransBLL.GetAssetMaxID();
            //复制资产表的结构
            excelTHaveData = excelDT.Clone();
            errorInfoDT = excelDT.Clone();
            //增加资产ID
            DataColumn dcId = new DataColumn("assetID", typeof(Int32));
            excelTHaveData.Columns.Add(dcId);
            //增加资产编号
            DataColumn dcAssetCode = new DataColumn("assetCode", typeof(String));
            excelTHaveData.Columns.Add(dcAssetCode);
            //增加错误信息字段
            DataColumn dcTips = new DataColumn("错误信息", typeof(String));
            errorInfoDT.Columns.Add(dcTips);
            
            //校验资产是否存在
            bool HasExistField20 = false;
            // Supplied codes are checked only when increaseFlag is empty and a dictionary entry of
            // type string maps to TMP_A2_20. This local shadows the HasExistField20 method, which
            // ignores the column type.
            if (string.IsNullOrEmpty(increaseFlag))
            {
                for (int loop = 0; loop < msDicList.Count; loop++)
                {
                    if (msDicList[loop].columnType.Equals("string") && msDicList[loop].tempTableColumnName.Equals("TMP_A2_20"))
                    {
                        HasExistField20 = true;
                        break;
                    }
                }
            }

            DataTable asmA1 = null;
            if (HasExistField20)
            {
                // All existing ASM_A1_20 codes are loaded once, so each row's database duplicate
                // check is an in-memory Select rather than a query.
                asmA1 = DataAccessor.ExecuteDataSet("SELECT ASM_A1_20 FROM ASM_A1").Tables[0];
            }
            //是否生成编码
            string codeRule = string.Empty;
            //资产分类对应的名称
            string tempAssetTypeName = string.Empty;
            // Entries with DIC_A4_110 equal to '0' are loaded once for the 052017 rule, which
            // matches a class name in DIC_A4_40 and uses DIC_A4_30 as the code prefix. The table
            // is loaded even when no code is generated.
            DataTable dicContent = DataAccessor.ExecuteDataSet("SELECT DIC_A4_10,DIC_A4_20,DIC_A4_30,DIC_A4_40 FROM DIC_A4 WHERE DIC_A4_110='0'").Tables[0];
            // The rule is read whenever supplied codes are not being checked. That includes the
            // increaseFlag path, where the value is fetched but never consulted.
            if (!HasExistField20)
            {
                codeRule = queryAssetCodeRule();
            }

            lock (ht)
            {
            for (int i = 0; i < excelDT.Rows.Count; i++)
            {
                DataRow dr = excelDT.Rows[i];
                //检查Excel中数据的合法性
                tempRecoderFlag = commonTransBLL.checkRecrod(ref dr, msDicList);
                string tempDateStr = string.Empty;
                // Quantity is parsed for every row, valid or not, so the 数量 column must exist.
                // Empty counts as 0, and non-numeric text throws and ends the check.
                int valueNum =Convert.ToInt32(string.IsNullOrEmpty(excelDT.Rows[i]["数量"].ToString().Trim()) ? "0" : excelDT.Rows[i]["数量"].ToString());
                //如果本条记录合法
                if (string.IsNullOrEmpty(tempRecoderFlag))
                {
                    // Supplied-code path: a row passes only with a non-empty 资产编码, a quantity of
                    // exactly 1, no equal code in ASM_A1 and no second row with that code in this
                    // sheet. When a code appears twice in the sheet, both copies are rejected,
                    // because each one sees at least two matches.
                    if (HasExistField20)
                    {
                        string assetCode = excelDT.Rows[i]["资产编码"].ToString();
                        if (!string.IsNullOrEmpty(assetCode))
                        {
                            if (valueNum == 1)
                            {
                                // Both filters are DataTable expressions. The doubled quote from
                                // SqlEscape is also how those expressions escape a quote, so a
                                // code such as it's is matched literally.
                                DataRow[] rows = asmA1.Select("ASM_A1_20='" + SqlEscape(assetCode) + "'");
                                DataRow[] rows1 = excelDT.Select(" 资产编码='" + SqlEscape(assetCode) + "'");
                                if (rows.Length > 0)
                                {
                                    excelErrorCount++;
                                    errorInfoDT.Rows.Add(dr.ItemArray);
                                    errorInfoDT.Rows[excelErrorCount]["错误信息"] = "数据库中已存在此资产编码！";
                                }
                                else if (rows1.Length > 1)
                                {
                                    excelErrorCount++;
                                    errorInfoDT.Rows.Add(dr.ItemArray);
                                    errorInfoDT.Rows[excelErrorCount]["错误信息"] = "本Excel数据中，此资产编码重复！";
                                }
                                else
                                {
                                    // Accepted supplied codes keep their own value as assetCode;
                                    // no serial is taken from ht in this path.
                                    excelDataCount++;
                                    excelTHaveData.Rows.Add(dr.ItemArray);
                                    tempID++;
                                    excelTHaveData.Rows[excelDataCount]["assetID"] = tempID;
                                    excelTHaveData.Rows[excelDataCount]["assetCode"] = excelDT.Rows[i]["资产编码"].ToString();
                                }
                                rows = null;
                                rows1 = null;
                            }
                            else
                            {
                                // A quantity other than 1 is rejected, because a single supplied
                                // code cannot be spread over several assets.
                                excelErrorCount++;
                                errorInfoDT.Rows.Add(dr.ItemArray);
                                errorInfoDT.Rows[excelErrorCount]["错误信息"] = "数量不为1，不可导入！";
                            }
                        }
                        else
                        {
                            excelErrorCount++;
                            errorInfoDT.Rows.Add(dr.ItemArray);
                            errorInfoDT.Rows[excelErrorCount]["错误信息"] = "资产编号为空！";
                        }
                    }
                    else if (!string.IsNullOrEmpty(increaseFlag))
                    {
                        // increaseFlag path: a non-empty code is accepted as it stands, with no
                        // quantity or duplicate checks. CopyIncreaseToAsset later decides between
                        // update and insert using the increaseFlag key columns.
                        string assetCode = excelDT.Rows[i]["资产编码"].ToString();
                        if (!string.IsNullOrEmpty(assetCode))
                        {
                            excelDataCount++;
                            excelTHaveData.Rows.Add(dr.ItemArray);
                            tempID++;
                            excelTHaveData.Rows[excelDataCount]["assetID"] = tempID;
                            excelTHaveData.Rows[excelDataCount]["assetCode"] = excelDT.Rows[i]["资产编码"].ToString();
                        }
                        else
                        {
                            excelErrorCount++;
                            errorInfoDT.Rows.Add(dr.ItemArray);
                            errorInfoDT.Rows[excelErrorCount]["错误信息"] = "资产编号为空！";
                        }
                    }
                    else
                    {
                        // Generated-code path. Rule 052005 and any unrecognised rule use today's
                        // yyyyMMdd as the prefix, while 052017 uses the class's DIC_A4_30. The
                        // prefix is also the ht key, so every prefix has its own serial sequence.
                        if (codeRule.Equals("052005"))
                        {
                            //按照日期制
                            //判断生成的编码流水账号是否是从DB中查询的值
                            tempDateStr = DateTime.Now.ToString("yyyyMMdd");
                            if (getFlag(ht, tempDateStr))
                            {
                                maxFlag = Convert.ToInt32(ht[tempDateStr]);
                            }
                            else
                            {
                                // On the first use of a prefix in this process, the counter is
                                // seeded from GetMaxValueByBaseString. Both CheckExcelData
                                // overloads share ht, so a day key seeded by one overload is
                                // continued by the other.
                                maxFlag = customizeBLL.GetMaxValueByBaseString(tempDateStr);
                                ht.Add(tempDateStr, maxFlag);
                            }
                        }
                        else if (codeRule.Equals("052017"))
                        {
                            //生成规则-资产分类+流水账号(按照资产分类编号)
                            tempAssetTypeName = excelDT.Rows[i]["资产分类"].ToString().Trim();
                            // The trimmed 资产分类 text is matched against DIC_A4_40 among the loaded
                            // entries, and the first matching row supplies the prefix.
                            DataRow[] rows = dicContent.Select(" DIC_A4_40='" + SqlEscape(tempAssetTypeName) + "'");
                            if (rows != null && rows.Length > 0)
                            {
                                tempDateStr = rows[0]["DIC_A4_30"].ToString();
                                if (!string.IsNullOrEmpty(tempDateStr))
                                {
                                    //判断生成的编码流水账号是否是从DB中查询的值
                                    if (getFlag(ht, tempDateStr))
                                    {
                                        maxFlag = Convert.ToInt32(ht[tempDateStr]);
                                    }
                                    else
                                    {
                                        maxFlag = customizeBLL.GetMaxValueByBaseString(tempDateStr);
                                        ht.Add(tempDateStr, maxFlag);
                                    }
                                }
                                else
                                {
                                    // A class without a DIC_A4_30 value, or a name not found,
                                    // rejects the row. continue skips code generation, so no
                                    // serial is consumed for it.
                                    excelErrorCount++;
                                    errorInfoDT.Rows.Add(dr.ItemArray);
                                    errorInfoDT.Rows[excelErrorCount]["错误信息"] = "此资产分类没有分类编号，无法生成资产编号！";
                                    continue;
                                }
                            }
                            else
                            {
                                excelErrorCount++;
                                errorInfoDT.Rows.Add(dr.ItemArray);
                                errorInfoDT.Rows[excelErrorCount]["错误信息"] = "基础数据中不存在此资产分类，无法生成资产编号！";
                                continue;
                            }
                        }
                        else
                        {
                            //按照日期制
                            //判断生成的编码流水账号是否是从DB中查询的值
                            tempDateStr = DateTime.Now.ToString("yyyyMMdd");
                            if (getFlag(ht, tempDateStr))
                            {
                                maxFlag = Convert.ToInt32(ht[tempDateStr]);
                            }
                            else
                            {
                                maxFlag = customizeBLL.GetMaxValueByBaseString(tempDateStr);
                                ht.Add(tempDateStr, maxFlag);
                            }
                        }

                        //增加新行到asm_taxcontent表
                        if (valueNum > 1)
                        {
                            // Quantity above 1 expands into that many assets, each with 数量 set to
                            // 1. Example: prefix A01 cached at 7 with 数量 2 gives A010008 and
                            // A010009, and ht then holds 9.
                            for (int j = 0; j < valueNum; j++)
                            {
                                excelDataCount++;
                                maxFlag = maxFlag + 1;
                                //数量赋值为1
                                dr["数量"] = 1;
                                //添加到表中
                                excelTHaveData.Rows.Add(dr.ItemArray);
                                tempID = tempID + 1;
                                excelTHaveData.Rows[excelDataCount]["assetID"] = tempID;
                                tempNumUnique = string.Format("{0:0000}", maxFlag);
                                excelTHaveData.Rows[excelDataCount]["assetCode"] = tempDateStr + tempNumUnique;
                            }
                            ht[tempDateStr] = maxFlag;
                        }
                        else
                        {
                            // Single asset: 数量 is left as the sheet gave it, so 0 or empty stays
                            // as read, unlike the other overload, which forces 1.
                            excelDataCount++;
                            maxFlag = maxFlag + 1;
                            //添加到表中
                            excelTHaveData.Rows.Add(dr.ItemArray);
                            tempID = tempID + 1;
                            excelTHaveData.Rows[excelDataCount]["assetID"] = tempID;
                            tempNumUnique = string.Format("{0:0000}", maxFlag);
                            excelTHaveData.Rows[excelDataCount]["assetCode"] = tempDateStr + tempNumUnique;
                            ht[tempDateStr] = maxFlag;
                        }
                    }
                }
                else
                {
                    excelErrorCount++;
                    //增加到错误信息
                    errorInfoDT.Rows.Add(dr.ItemArray);
                    errorInfoDT.Rows[excelErrorCount]["错误信息"] = tempRecoderFlag;
                }
            }

            }
            //写入错误信息列到Excel
            errorInfoDT.Columns["错误信息"].SetOrdinal(0);
            commonTransBLL.DataTableToExcel(errorInfoDT, fileName);
            // The counts are stored as accepted_rejected in the shared static field and can be
            // read back through inputrownum.
            _inputrownum = excelTHaveData.Rows.Count.ToString() + "_" + errorInfoDT.Rows.Count.ToString();
            customizeBLL = null;
            dicContent = null;
            asmA1 = null;
            return excelTHaveData;
        }


        /// <summary>
        /// 获取编码规则
        /// </summary>
        /// <returns></returns>
        private string queryAssetCodeRule()
        {
            // Reads the code rule from bas_a1_50 where bas_a1_30 is '141001'. If the query fails
            // or returns null, ToString throws and the catch returns "052005", which
            // CheckExcelData handles as the date-prefix rule.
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
        #endregion

        #region 增量模式的公共方法

        /// <summary>
        /// 把客户端已经处理过的DataTable写入的数据DB中的临时表，返回消息包含保存后数据的BaseId
        /// </summary>
        /// <param name="objDT">已经处理染红的DataTable</param>
        /// <param name="msDictList">字典规则</param>
        /// <param name="increaseFlag">按照哪个字段进行增量导入</param>
        /// <returns>新增加的Excel到服务的包含资产ID的DataTable</returns>
        public MsResult WriteToServerTmp(MsTrans mstrans, DataTable objDT, List<MsAssetDict> msDictList,string increaseFlag)
        {
            // Same staging insert as the MsQuery overload, but the caller supplies the transfer
            // entity and the ForAccess steps are used. There is no empty-table guard, so an empty
            // objDT still sends an empty statement list to ExecuteNonQuery.
            string returnResult = string.Empty;
            MsResult msupdate = new MsResult();
            //存储SQL的字符串类型对象
            List<string> sqlCommand = new List<string>();
            string strField = string.Empty;
            string strValue = string.Empty;
            string strSql = string.Empty;
            //循环DataTable把对象插入到数据库的临时表中，组合字段及SQL字符串。
            try
            {
                for (int i = 0; i < objDT.Rows.Count; i++)
                {
                    strField += "TMP_A2_10,";
                    strValue += "'" + objDT.Rows[i]["assetID"] + "',";
                    strField += "TMP_A2_70,";
                    strValue += "'0',";
                    //循环除去定值字段的字段名
                    for (int j = 0; j < msDictList.Count; j++)
                    {
                        strField += msDictList[j].tempTableColumnName + ",";
                        if (msDictList[j].columnType.Equals("date"))
                        {
                            // Dates keep hours and minutes here as yyyy-MM-dd HH:mm. Numbers lose
                            // every quote and comma, so 1,234.50 becomes '1234.50'. Text only has
                            // its quotes doubled and skips ClearSpecialChar.
                            strValue += "'" + DateLib.FormatDate(objDT.Rows[i][msDictList[j].importChineseName].ToString(), "yyyy-MM-dd HH:mm") + "',";
                        }
                        else if (msDictList[j].columnType.Equals("number"))
                        {
                            if (string.IsNullOrEmpty(objDT.Rows[i][msDictList[j].importChineseName].ToString()))
                            {
                                strValue += "null,";
                            }
                            else
                            {
                                strValue += "'" + objDT.Rows[i][msDictList[j].importChineseName].ToString().Replace("'", "").Replace(",", "") + "',";
                            }
                        }
                        else
                        {
                            strValue += "'" + objDT.Rows[i][msDictList[j].importChineseName].ToString().Replace("'", "''") + "',";
                        }
                    }
                    if (!HasExistField20(msDictList))
                    {
                        strField += "TMP_A2_20,";
                        // When the dictionary does not supply TMP_A2_20, the generated or
                        // sheet-supplied assetCode is written, passed through SqlEscape.
                        strValue += "'" + SqlEscape(objDT.Rows[i]["assetCode"].ToString()) + "',";
                    }

                    strField = strField.TrimEnd(',');
                    strValue = strValue.TrimEnd(',');
                    //构造sql
                    strSql = " insert into TMP_A2(" + strField + ") values(" + strValue + ") ";
                    //添加到sql语句集合
                    sqlCommand.Add(strSql);
                    strField = "";
                    strValue = "";
                }


                //执行SQL语句
                DataAccessor.ExecuteNonQuery(sqlCommand);

                //返回处理成功的标志
                returnResult = "V";
            }
            catch (Exception dbex)
            {
                // On failure the staging table is emptied with DELETE and returnResult is no
                // longer "V". The whole chain is then skipped, and the MsResult created at the
                // start comes back with no field set in this method.
                returnResult = "数据导入到临时表时出错，异常如下：" + dbex.Message;
                //清空临时表
                string strAssetTmp = " DELETE FROM TMP_A2";
                DataAccessor.ExecuteNonQuery(strAssetTmp);
                strSql = "";
                sqlCommand = null;
            }
            finally
            {
            }


            //如果临时表写入成功，就进行数据拷贝操作
            if (returnResult == "V")
            {
                // The summary counts are read from inputrownum of this new ExcelStandard instance,
                // not from this class's _inputrownum.
                ExcelStandard excelimport = new ExcelStandard();
                //记录返回值
                int resultNum = 0;

                // Any increaseFlag other than "" selects the incremental chain, null included, and
                // only an exact empty string selects the full chain.
                if (increaseFlag != "")
                {
                    msupdate = SaveTransInfo(mstrans, "026002");
                    resultNum = ConvertStringToInt(msupdate.resultNum);
                    if (resultNum <= 0)
                    {
                        return msupdate;
                    }
                    else
                    {
                        //把生成的baseID赋值给传送实体变量
                        mstrans.importId = msupdate.resultNum;
                    }

                    // Mapping first, cleanup second, for the same reason as in the other overload:
                    // the cleanup blanks the name columns the mapping reads.
                    msupdate = UpdateIDByNameForAccess();

                    resultNum = ConvertStringToInt(msupdate.resultNum);
                    if (resultNum <= 0)
                    {
                        mstrans.str90 = "执行映射方法出错，未导入成功！";
                        UpdateTransMeno(mstrans);
                        return msupdate;
                    }

                    //清理临时字段
                    msupdate = CleanTempFieldForAccess();

                    resultNum = ConvertStringToInt(msupdate.resultNum);
                    if (resultNum <= 0)
                    {
                        mstrans.str90 = "处理临时表字段出错，未导入成功！";
                        UpdateTransMeno(mstrans);
                        return msupdate;
                    }


                    //从临时表复制到资产表
                    msupdate = CopyIncreaseToAssetForAccess(increaseFlag, mstrans.baseMeno10, mstrans.importId);

                    // CopyIncreaseToAssetForAccess receives increaseFlag as the key pair and
                    // baseMeno10 as the DIC_B1 ID list. An empty baseMeno10 makes it return
                    // without copying anything.
                    resultNum = ConvertStringToInt(msupdate.resultNum);
                    if (resultNum <= 0)
                    {
                        mstrans.str90 = "最后导入部分出错，未导入成功！"; 
                        UpdateTransMeno(mstrans);
                        return msupdate;
                    }

                    //返回成功的数据行和返回失败的文件路径。
                    string str = excelimport.inputrownum;
                    // The count string is split on '_' into the accepted and rejected parts, the
                    // same accepted_rejected format CheckExcelData produces.
                    string[] strSplit = str.Split('_');
                    //如果返回失败的文件存在
                    if (Convert.ToInt32(strSplit[1]) > 0)
                    {
                        mstrans.str90 = "导入成功" + strSplit[0] + "条，导入失败" + strSplit[1] + "条，请查看出错数据！";
                    }
                    else
                    {
                        mstrans.str90 = "全部导入成功，共" + strSplit[0] + "条资产！";
                    }
                    UpdateTransMeno(mstrans);
                    returnResult = msupdate.resultMsg;
                }
                else
                {
                    msupdate = SaveTransInfo(mstrans, "026001");

                    resultNum = ConvertStringToInt(msupdate.resultNum);
                    if (resultNum <= 0)
                    {
                        return msupdate;
                    }
                    else
                    {
                        //把生成的baseID赋值给传送实体变量
                        mstrans.importId = msupdate.resultNum;
                    }

                    //按照对应的名称变成ID
                    msupdate = UpdateIDByNameForAccess();

                    resultNum = ConvertStringToInt(msupdate.resultNum);
                    if (resultNum <= 0)
                    {
                        mstrans.str90 = "执行映射方法出错，未导入成功！";
                        UpdateTransMeno(mstrans);
                        return msupdate;
                    }

                    //清理临时字段
                    msupdate = CleanTempFieldForAccess();

                    resultNum = ConvertStringToInt(msupdate.resultNum);
                    if (resultNum <= 0)
                    {
                        mstrans.str90 = "处理临时表字段出错，未导入成功！";
                        UpdateTransMeno(mstrans);
                        return msupdate;
                    }

                    //从临时表复制到资产表
                    msupdate = CopyTempTableToAssetForAccess(mstrans.importId);

                    resultNum = ConvertStringToInt(msupdate.resultNum);
                    if (resultNum <= 0)
                    {
                        mstrans.str90 = "最后导入部分出错，未导入成功！";
                        return msupdate;
                    }

                    //返回成功的数据行和返回失败的文件路径。
                    string str = excelimport.inputrownum;
                    string[] strSplit = str.Split('_');
                    //如果返回失败的文件存在
                    if (strSplit.Length > 1)
                    {
                        if (Convert.ToInt32(strSplit[1]) > 0)
                        {
                            mstrans.str90 = "导入成功" + strSplit[0] + "条，导入失败" + strSplit[1] + "条，请查看出错数据！";
                        }
                        else
                        {
                            mstrans.str90 = "全部导入成功，共" + strSplit[0] + "条资产！";
                        }
                    }
                    else
                    {
                        mstrans.str90 = "正确、错误记录数没取到！";
                    }
                    UpdateTransMeno(mstrans);
                    returnResult = msupdate.resultMsg;
                    //有可能资产每次的编码不一样
                    msupdate = UpdateMaxID();
                    // The returned resultMsg is replaced with the summary from str90, while
                    // resultNum stays as UpdateMaxID set it.
                    if (!string.IsNullOrEmpty(mstrans.str90))
                    {
                        msupdate.resultMsg = mstrans.str90;
                    }
                }
            }
            return msupdate;
        }
        
        /// <summary>
        /// 用于判断是否存在资产ID，如果不存在，需要生成一个
        /// </summary>
        /// <param name="msDictList">字典规则列表</param>
        /// <returns></returns>
        private  bool HasExistField20(List<MsAssetDict> msDictList)
        {
            // True as soon as any entry maps to TMP_A2_20, whatever its columnType; an empty list
            // gives false.
            bool result = false;
            for (int i = 0; i < msDictList.Count; i++)
            {
                if (msDictList[i].tempTableColumnName == "TMP_A2_20")
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 保存批量增加业务操作信息
        /// </summary>
        /// <param name="msTrans">传送实体</param>
        /// <param name="importway">导入方式</param>
        /// <returns>新增的信封BaseID</returns>
        private MsResult SaveTransInfo(MsTrans msTrans, string importway)
        {
            // Creates the INP_A1 import record, then tags every staging row with its ID. The ID is
            // returned as resultNum; an insert that changed nothing gives -1, and any exception
            // gives -990.
            MsResult msgResult = new MsResult();
            if (null == msTrans)
            {
                msgResult.resultNum = "-999";
                msgResult.resultMsg = "操作失败:缺少必要参数!";
                return msgResult;
            }

            try
            {
                //1.获取登录用户信息
                LoginUser userInfo = null;
                // FrameType "BS" reads the logged-in user from session LogUserInfo; any other
                // value uses MsLoginUser. A null user makes the UserId access throw, which ends in
                // -990.
                string frameType = Callemex.Utils.Common.FrameType;

                //根据当前框架结构获取session
                if (frameType.Equals("BS"))
                {
                    userInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                }
                else
                {
                    userInfo = Callemex.Utils.Common.MsLoginUser;
                }

                //2.确定保存的ID
                int maxImportId = DataUtils.GetMaxId("INP_A1", "INP_A1_10");

                //3.确定保存的字段
                msTrans.fileState = "012001";
                // fileState is always 012001 here, and delTransInfo later changes it to 012002.
                // Any importway other than 026001 is stored as 026002.
                if (importway == "026001")
                {
                    msTrans.importWay = "026001";
                }
                else
                {
                    msTrans.importWay = "026002";
                }
                // A null or empty UserId is stored as an empty string.
                msTrans.importUserId = !string.IsNullOrEmpty(userInfo.UserId) ? userInfo.UserId : "";
                msTrans.importDate = DateLib.GetSysCurDateTime(FormatType.second);
                StringBuilder insertSQL = new StringBuilder();

                //4.组合sql 语句
                string[] sysStr = (string[])Callemex.Interface.SessionExt.GetSysFieldSQL("INP_A1");
                // The fixed column list and the value list both end with a comma. sysStr[0]
                // supplies the remaining column names and sysStr[1] the matching values, so
                // GetSysFieldSQL must return them as a matching pair.
                insertSQL.Append("INSERT INTO INP_A1");
                insertSQL.Append("(INP_A1_10,INP_A1_20,INP_A1_30,INP_A1_40,INP_A1_50,INP_A1_60,INP_A1_70,INP_A1_80,");
                insertSQL.Append(" INP_A1_90,INP_A1_100,INP_A1_110,INP_A1_120,INP_A1_130,INP_A1_140,");
                insertSQL.Append(sysStr[0]);
                insertSQL.Append(" )");
                insertSQL.Append(" VALUES (");
                insertSQL.Append("'").Append(maxImportId).Append("',");   //INP_A1_10
                // Text fields have their quotes doubled. A null file name or str field makes
                // Replace throw, which lands in the catch as -990.
                insertSQL.Append("'").Append(msTrans.upFileName.Replace("'", "''")).Append("',");   //INP_A1_20
                insertSQL.Append("'").Append(msTrans.saveFileName.Replace("'", "''")).Append("',");   //INP_A1_30
                insertSQL.Append("'").Append(msTrans.errorFileName.Replace("'", "''")).Append("',");   //INP_A1_40
                insertSQL.Append("'").Append(msTrans.fileState.Replace("'", "''")).Append("',"); //INP_A1_50
                insertSQL.Append("'").Append(msTrans.importUserId).Append("',");    //INP_A1_60
                insertSQL.Append("'").Append(msTrans.importDate).Append("',");    //INP_A1_70
                insertSQL.Append("'").Append(msTrans.importWay.Replace("'", "''")).Append("',"); //INP_A1_80
                insertSQL.Append("'").Append(msTrans.str90.Replace("'", "''")).Append("',"); //INP_A1_90
                insertSQL.Append("'").Append(msTrans.str100.Replace("'", "''")).Append("',"); //INP_A1_100
                insertSQL.Append("'").Append(msTrans.str110.Replace("'", "''")).Append("',"); //INP_A1_110
                insertSQL.Append("'").Append(msTrans.str120.Replace("'", "''")).Append("',"); //INP_A1_120
                insertSQL.Append("'").Append(msTrans.str130.Replace("'", "''")).Append("',"); //INP_A1_130
                insertSQL.Append("'").Append(msTrans.str140.Replace("'", "''")).Append("',"); //INP_A1_140
                insertSQL.Append(sysStr[1]);
                insertSQL.Append(")");

                //5.执行sql语句，保存批量转移业务的信息
                int result = DataAccessor.ExecuteNonQuery(insertSQL.ToString());
                insertSQL.Clear();

                //6.组合返回信息
                if (result > 0)
                {
                    //更新临时表的INP_A1_10
                    insertSQL.Append(" UPDATE TMP_A2 SET TMP_A2_2047=" + maxImportId.ToString());
                    // The UPDATE has no WHERE, so every TMP_A2 row is tagged with this ID in
                    // TMP_A2_2047. The copy methods later delete staging rows by this tag, and the
                    // count returned by this update is not checked.
                    result = DataAccessor.ExecuteNonQuery(insertSQL.ToString());
                    insertSQL.Clear();
                    insertSQL = null;
                    msgResult.resultNum = maxImportId.ToString();
                    msgResult.resultMsg = "保存成功！";
                }
                else
                {
                    msgResult.resultNum = "-1";
                    msgResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msgResult.resultNum = "-990";
                msgResult.resultMsg = "向INP_A1表播入信息时出错，异常如下:" + ex.Message;
            }

            return msgResult;
        }

        /// <summary>
        /// 将字符串类型数字转换为Int类型
        /// </summary>
        /// <param name="str">数字的字符串类型</param>
        /// <returns>Int类型数字</returns>
        private int ConvertStringToInt(String str)
        {
            // Null, empty or non-numeric text gives 0; numbers parse as they are, so "15" gives 15
            // and "-990" gives -990. Callers treat any result of 0 or less as failure.
            int result = 0;
            try
            {
                if (!String.IsNullOrEmpty(str))
                {
                    result = Convert.ToInt32(str);
                    return result;
                }
                else
                {
                    return result;
                }
            }
            catch
            {
                return result;
            }
        }

        /// <summary>
        /// 根据名称和代码查找替换成ID
        /// </summary>
        /// <returns></returns>
        private MsResult UpdateIDByName()
        {
            // Turns the staged names in TMP_A2_2000 to TMP_A2_2014 into IDs and codes with UPDATE
            // ... FROM joins. Each target column is paired with a statement that sets it to NULL
            // for rows without a match, so an unmatched name leaves NULL rather than whatever the
            // staging insert wrote there.
            MsResult result = new MsResult();
            List<string> UpdateCommand;
            StringBuilder strSql;
            //返回值
            int exeNum;
            string strDelTmp;
            try
            {
                UpdateCommand = new List<string>();
                strSql = new StringBuilder();

                //1、物资分类
                //业务系统字典名称为DIC_A4， DIC_A4_10 是ID，DIC_A4_40是名称
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_80 = DIC_A4.DIC_A4_10 FROM DIC_A4 ");
                // REPLACE with ' ' strips every space on both sides, not only leading and trailing
                // ones, so "A B" matches "AB".
                strSql.Append(" WHERE REPLACE(TMP_A2.TMP_A2_2000,' ','') = REPLACE(DIC_A4.DIC_A4_40,' ','') ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //把不存在的物资分类设置为NULL
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_80 = NULL   ");
                // The subquery lists the staging IDs that do match, so every other row gets NULL.
                // Running this after the set step leaves matched rows untouched.
                strSql.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN DIC_A4 ON  REPLACE(TMP_A2.TMP_A2_2000,' ','') = REPLACE(DIC_A4.DIC_A4_40,' ','') ) ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //2、使用科室/部门
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_100 = V_DEPT.DEPTID FROM V_DEPT ");
                // Use departments match V_DEPT.DEPTNAME with spaces removed, and the stored value
                // is DEPTID.
                strSql.Append(" WHERE REPLACE(TMP_A2.TMP_A2_2001,' ','') = REPLACE(V_DEPT.DEPTNAME,' ','') ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //把不存在的使用科室设置为NULL
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_100 = NULL ");
                strSql.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN V_DEPT ON  REPLACE(TMP_A2.TMP_A2_2001,' ','') = REPLACE(V_DEPT.DEPTNAME,' ','') ) ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //3、使用人
                //使用人直接取导入的值
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_110 = TMP_A2.TMP_A2_2002 WHERE TMP_A2.TMP_A2_2002<>'' and TMP_A2.TMP_A2_2002 is not null ");

                //修改对应的管理部门
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_160 = V_DEPT.DEPTID FROM V_DEPT ");
                // The user statement before this point is never added on its own. It stays in
                // strSql and is sent together with this management-department update as one
                // command string. It copies TMP_A2_2002, which CheckExcelData already replaced
                // with a user ID, into TMP_A2_110 when it is not empty.
                strSql.Append(" WHERE REPLACE(TMP_A2.TMP_A2_2003,' ','') = REPLACE(V_DEPT.DEPTNAME,' ','') ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //把不存在的管理科室设置为NULL
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_160 = NULL  ");
                strSql.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN V_DEPT ON  REPLACE(TMP_A2.TMP_A2_2003,' ','') = REPLACE(V_DEPT.DEPTNAME,' ','') ) ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);


                //修改对应的组织机构
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_260 = DIC_A5.DIC_A5_10 FROM DIC_A5 ");
                strSql.Append(" WHERE REPLACE(TMP_A2.TMP_A2_2004,' ','') = REPLACE(DIC_A5.DIC_A5_40,' ','') ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //把不存在的组织设置为NULL
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_260 = NULL   ");
                strSql.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN DIC_A5 ON  REPLACE(TMP_A2.TMP_A2_2004,' ','') = REPLACE(DIC_A5.DIC_A5_40,' ','') ) ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //修改对应的供应商
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_300 = PVD_A1.PVD_A1_10 FROM PVD_A1 ");
                strSql.Append(" WHERE REPLACE(TMP_A2.TMP_A2_2005,' ','') = REPLACE(PVD_A1.PVD_A1_20,' ','') ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //把不存在的供应商设置为NULL
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_300 = NULL   ");
                strSql.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN PVD_A1 ON REPLACE(TMP_A2.TMP_A2_2005,' ','') = REPLACE(PVD_A1.PVD_A1_20,' ','') ) ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //-----------客户定制用-----------

                //1、资产类别
                //业务系统字典值为：003
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_60 = NULL  ");
                // For the BAS_A1 lookups the NULL reset runs first and the match second. With
                // BAS_A1_20 fixing the dictionary group, this gives the same end state as
                // set-then-reset. The stored value is BAS_A1_30.
                strSql.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON  REPLACE(TMP_A2.TMP_A2_2006,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='003' ) ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_60 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                strSql.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2006,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='003' ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);


                //2、计量单位
                //业务系统字典值为：001
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_120 = NULL  ");
                strSql.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON  REPLACE(TMP_A2.TMP_A2_2007,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='001'  ) ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_120 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                strSql.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2007,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='001' ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //3、单价
                //业务系统字典值为：020
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_170 = NULL  ");
                strSql.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON   REPLACE(TMP_A2.TMP_A2_2008,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='020'  ) ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_170 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                strSql.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2008,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='020' ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //4、增加方式 
                //业务系统字典值为：004
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_180 = NULL  ");
                strSql.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON  REPLACE(TMP_A2.TMP_A2_2009,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='004'  ) ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_180 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                strSql.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2009,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='004' ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //5、启用状态 
                //业务系统字典值为：015
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_250 = NULL  ");
                strSql.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON REPLACE(TMP_A2.TMP_A2_2010,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='015'   ) ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_250 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                strSql.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2010,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='015' ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //6、使用区域 
                //业务系统字典值为：032
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_320 = NULL  ");
                strSql.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON REPLACE(TMP_A2.TMP_A2_2012,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='032'   ) ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_320 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                strSql.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2012,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='032' ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //7、品牌 
                //业务系统字典值为：033
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_330 = NULL  ");
                strSql.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON REPLACE(TMP_A2.TMP_A2_2011,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='033'   ) ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_330 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                strSql.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2011,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='033' ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //9、使用频率
                //业务系统字典值为：036
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_360 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
                strSql.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2014,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='036' ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                // This pair runs set-then-reset; the end state is the same as the reverse order
                // used just above.
                strSql.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_360 = NULL  ");
                strSql.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON REPLACE(TMP_A2.TMP_A2_2014,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='036'   ) ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //执行脚本
                exeNum = DataAccessor.ExecuteNonQuery(UpdateCommand);
                UpdateCommand = null;
                // All statements go out in one ExecuteNonQuery call, and only the count it returns
                // decides the outcome. A count of 0 truncates the staging table and returns -1.
                if (exeNum > 0)
                {
                    //返回提示
                    result.resultNum = "1";
                    result.resultMsg = "映射字典编号或是Id成功！";
                }
                else
                {
                    strDelTmp = " TRUNCATE TABLE TMP_A2";
                    DataAccessor.ExecuteNonQuery(strDelTmp);
                    //返回提示
                    result.resultNum = "-1";
                    result.resultMsg = "映射字典编号或是Id失败！";
                }
                UpdateCommand = null;
                strSql = null;
            }
            catch (Exception ex)
            {
                // Any exception also truncates the whole staging table, so a later step never sees
                // half-mapped rows.
                strDelTmp = " TRUNCATE TABLE TMP_A2";
                //清空临时表
                DataAccessor.ExecuteNonQuery(strDelTmp);
                //返回提示
                result.resultNum = "-990";
                result.resultMsg = "在映射字典编号或Id是出错，异常如下：" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 根据名称和代码查找替换成ID
        /// </summary>
        /// <returns></returns>
        private MsResult UpdateIDByNameForAccess()
        {
            // Same mapping written as UPDATE A, B SET ... WHERE, with exact text equality and no
            // space stripping. There is no NULL reset, so unmatched names keep whatever the
            // staging insert wrote into the target column. Failures empty the table with DELETE
            // rather than TRUNCATE.
            MsResult result = new MsResult();
            List<string> UpdateCommand;
            StringBuilder strSql;
            //返回值
            int exeNum;
            string strDelTmp;
            try
            {
                UpdateCommand = new List<string>();
                strSql = new StringBuilder();

                //1、物资分类
                strSql.Append(" UPDATE TMP_A2,DIC_A4 SET TMP_A2.TMP_A2_80 = DIC_A4.DIC_A4_10 ");
                strSql.Append(" WHERE TMP_A2.TMP_A2_2000 = DIC_A4.DIC_A4_40 ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //2、使用科室/部门
                strSql.Append(" UPDATE TMP_A2,SYS_A2 SET TMP_A2.TMP_A2_100 =SYS_A2.SYS_A2_10 ");
                // Departments are matched against SYS_A2_20, and SYS_A2_10 is stored, instead of
                // using V_DEPT as in the other mapping.
                strSql.Append(" WHERE TMP_A2.TMP_A2_2001= SYS_A2.SYS_A2_20 ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //3、使用人
                strSql.Append(" UPDATE TMP_A2,SYS_A1 SET TMP_A2.TMP_A2_110 = SYS_A1.SYS_A1_10 ");
                // Here the user is resolved by name through SYS_A1_40. The other chain copies
                // TMP_A2_2002 as it stands, since CheckExcelData has already put an ID there.
                strSql.Append(" WHERE TMP_A2.TMP_A2_2002 = SYS_A1.SYS_A1_40 ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //4、管理科室
                strSql.Append(" UPDATE TMP_A2,SYS_A2 SET TMP_A2.TMP_A2_160 = SYS_A2.SYS_A2_10 ");
                strSql.Append(" WHERE TMP_A2.TMP_A2_2003 = SYS_A2.SYS_A2_20 ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //5、组织机构
                strSql.Append(" UPDATE TMP_A2,DIC_A5 SET TMP_A2.TMP_A2_260 = DIC_A5.DIC_A5_10 ");
                strSql.Append(" WHERE TMP_A2.TMP_A2_2004 = DIC_A5.DIC_A5_40 ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //6、供应商
                strSql.Append(" UPDATE TMP_A2,PVD_A1 SET TMP_A2.TMP_A2_300 = PVD_A1.PVD_A1_10 ");
                strSql.Append(" WHERE TMP_A2.TMP_A2_2005 = PVD_A1.PVD_A1_20 ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //--自定义
                //1、资产类别
                strSql.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_60 = BAS_A1.BAS_A1_30 ");
                // BAS_A1 lookups keep the group filter on BAS_A1_20 and store BAS_A1_30, as in the
                // other mapping.
                strSql.Append(" WHERE  TMP_A2.TMP_A2_2006 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='003' ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);


                //2、计量单位
                strSql.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_120 = BAS_A1.BAS_A1_30 ");
                strSql.Append(" WHERE  TMP_A2.TMP_A2_2007 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='001' ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //3、单价
                strSql.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_170 = BAS_A1.BAS_A1_30 ");
                strSql.Append(" WHERE  TMP_A2.TMP_A2_2008 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='020' ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //4、增加方式 
                strSql.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_180 = BAS_A1.BAS_A1_30 ");
                strSql.Append(" WHERE  TMP_A2.TMP_A2_2009 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='004' ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //5、启用状态 
                strSql.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_250 = BAS_A1.BAS_A1_30 ");
                strSql.Append(" WHERE  TMP_A2.TMP_A2_2010 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='015' ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //6、使用区域 
                strSql.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_320 = BAS_A1.BAS_A1_30 ");
                strSql.Append(" WHERE  TMP_A2.TMP_A2_2012 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='032' ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //7、品牌 
                strSql.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_330 = BAS_A1.BAS_A1_30 ");
                strSql.Append(" WHERE TMP_A2.TMP_A2_2011 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='033' ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //9、使用频率
                strSql.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_360 = BAS_A1.BAS_A1_30 ");
                strSql.Append(" WHERE  TMP_A2.TMP_A2_2014 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='036' ");
                UpdateCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //执行脚本
                exeNum = DataAccessor.ExecuteNonQuery(UpdateCommand);
                UpdateCommand = null;
                if (exeNum > 0)
                {
                    //返回提示
                    result.resultNum = "1";
                    result.resultMsg = "映射字典编号或是Id成功！";
                }
                else
                {
                    strDelTmp = "DELETE FROM TMP_A2";
                    DataAccessor.ExecuteNonQuery(strDelTmp);
                    //返回提示
                    result.resultNum = "-1";
                    result.resultMsg = "映射字典编号或是Id失败！";
                }
                UpdateCommand = null;
                strSql = null;
            }
            catch (Exception ex)
            {
                strDelTmp = " DELETE FROM TMP_A2";
                //清空临时表
                DataAccessor.ExecuteNonQuery(strDelTmp);
                //返回提示
                result.resultNum = "-990";
                result.resultMsg = "在映射字典编号或Id是出错，异常如下：" + ex.Message;
            }
            return result;
        }



        /// <summary>
        /// 导入结束后，更新导入状态
        /// </summary>
        /// <param name="mstrans"></param>
        /// <returns></returns>
        private MsResult UpdateTransMeno(MsTrans mstrans)
        {
            // Writes str90 into INP_A1_90 for importId. importId is inserted without quotes, so it
            // must be numeric text. Callers ignore the returned MsResult, so a failure here never
            // changes the chain's outcome.
            MsResult result = new MsResult();
            try
            {
                string sqlStr = "UPDATE INP_A1 SET INP_A1_90='" + SqlEscape(mstrans.str90) + "' WHERE INP_A1_10=" + mstrans.importId;
                int exeNum = DataAccessor.ExecuteNonQuery(sqlStr);

                if (exeNum > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "更新导入记录表成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "更新导入记录表失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = "更新导入记录表失败，异常如下：" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 清理不用的临时字段
        /// </summary>
        /// <returns></returns>
        private MsResult CleanTempField()
        {
            // Runs after mapping. It blanks the staging name columns TMP_A2_2000 to TMP_A2_2018,
            // then strips '|' and a line-break sequence from TMP_A2_50 and TMP_A2_210. A count of
            // 0 or an exception truncates the staging table.
            MsResult result = new MsResult();
            List<string> cleanCommand;
            StringBuilder strSql;
            //返回受影响的行数
            int exeNum;
            string strDelTmp;
            try
            {
                cleanCommand = new List<string>();
                strSql = new StringBuilder();

                //清空进行名称代码转换时存储名称和代码的字段
                strSql.Append("UPDATE TMP_A2 set TMP_A2.TMP_A2_2000 = '',TMP_A2.TMP_A2_2001 = '',TMP_A2.TMP_A2_2002 = '',TMP_A2.TMP_A2_2003 = '',TMP_A2.TMP_A2_2004 = '',TMP_A2.TMP_A2_2005 = '',TMP_A2.TMP_A2_2006 = '',TMP_A2.TMP_A2_2007 = '',TMP_A2.TMP_A2_2008 = '',TMP_A2.TMP_A2_2009 = '',TMP_A2.TMP_A2_2010 = '',TMP_A2.TMP_A2_2011 = '',TMP_A2.TMP_A2_2012 = '',TMP_A2.TMP_A2_2013 = '',TMP_A2.TMP_A2_2014 = '',TMP_A2.TMP_A2_2015 = '',TMP_A2.TMP_A2_2016 = '',TMP_A2.TMP_A2_2017 = '',TMP_A2.TMP_A2_2018 = ''");
                cleanCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //去掉 位置描述及备注 的 |
                strSql.Append("UPDATE TMP_A2 SET TMP_A2.TMP_A2_50 = replace(TMP_A2_50,'|','') where TMP_A2_50 like '%|%' ");
                // The LIKE filter limits the pipe removal to rows that actually contain a pipe.
                cleanCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                //去掉 备注 的 |
                strSql.Append("UPDATE TMP_A2 SET TMP_A2.TMP_A2_210 = replace(TMP_A2_210,'|','') where TMP_A2_210 like '%|%' ");
                cleanCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                //去掉位置描述中的回车换行
                strSql.Append("UPDATE TMP_A2 SET TMP_A2_50 = replace(TMP_A2_50,CHAR(10)+CHAR(13),'')  ");
                // replace removes each CHAR(10) immediately followed by CHAR(13). A lone CHAR(10)
                // or CHAR(13) stays in place.
                cleanCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                //去掉 备注 的 回车换行
                strSql.Append("UPDATE TMP_A2 SET TMP_A2_210 = replace(TMP_A2_210,CHAR(10)+CHAR(13),'') ");
                cleanCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //执行脚本
                exeNum = DataAccessor.ExecuteNonQuery(cleanCommand);
                cleanCommand = null;
                strSql = null;

                // The count returned for the whole batch decides the outcome; 0 empties the
                // staging table and returns -1.
                if (exeNum > 0)
                {
                    //返回提示
                    result.resultNum = "1";
                    result.resultMsg = "清理临时字段成功！";
                }
                else
                {
                    strDelTmp = " TRUNCATE TABLE TMP_A2";
                    DataAccessor.ExecuteNonQuery(strDelTmp);
                    //返回提示
                    result.resultNum = "-1";
                    result.resultMsg = "清理临时字段失败！";
                }
            }
            catch (Exception ex)
            {
                strDelTmp = " TRUNCATE TABLE TMP_A2";
                //清空临时表
                DataAccessor.ExecuteNonQuery(strDelTmp);
                //返回提示
                result.resultNum = "-990";
                result.resultMsg = "在清理临时字段时出错，异常如下：" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 清理不用的临时字段
        /// </summary>
        /// <returns></returns>
        private MsResult CleanTempFieldForAccess()
        {
            // Only blanks the staging name columns. The pipe and line-break cleanup from
            // CleanTempField is not done in this chain.
            MsResult result = new MsResult();
            List<string> cleanCommand;
            StringBuilder strSql;
            //返回受影响的行数
            int exeNum;
            string strDelTmp;
            try
            {
                cleanCommand = new List<string>();
                strSql = new StringBuilder();

                //清空进行名称转代码时存储名称和代码的字段
                strSql.Append("UPDATE TMP_A2 set TMP_A2.TMP_A2_2000 = '',TMP_A2.TMP_A2_2001 = '',TMP_A2.TMP_A2_2002 = '',TMP_A2.TMP_A2_2003 = '',TMP_A2.TMP_A2_2004 = '',TMP_A2.TMP_A2_2005 = '',TMP_A2.TMP_A2_2006 = '',TMP_A2.TMP_A2_2007 = '',TMP_A2.TMP_A2_2008 = '',TMP_A2.TMP_A2_2009 = '',TMP_A2.TMP_A2_2010 = '',TMP_A2.TMP_A2_2011 = '',TMP_A2.TMP_A2_2012 = '',TMP_A2.TMP_A2_2013 = '',TMP_A2.TMP_A2_2014 = '',TMP_A2.TMP_A2_2015 = '',TMP_A2.TMP_A2_2016 = '',TMP_A2.TMP_A2_2017 = '',TMP_A2.TMP_A2_2018 = ''");
                cleanCommand.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);

                //执行脚本
                exeNum = DataAccessor.ExecuteNonQuery(cleanCommand);
                cleanCommand = null;
                strSql = null;

                if (exeNum > 0)
                {
                    //返回提示
                    result.resultNum = "1";
                    result.resultMsg = "清理临时字段成功！";
                }
                else
                {
                    strDelTmp = " DELETE FROM TMP_A2";
                    DataAccessor.ExecuteNonQuery(strDelTmp);
                    //返回提示
                    result.resultNum = "-1";
                    result.resultMsg = "清理临时字段失败！";
                }
            }
            catch (Exception ex)
            {
                strDelTmp = " DELETE FROM TMP_A2";
                //清空临时表
                DataAccessor.ExecuteNonQuery(strDelTmp);
                //返回提示
                result.resultNum = "-990";
                result.resultMsg = "在清理临时字段时出错，异常如下：" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 从临时表增量拷贝到资产表
        /// </summary> 
        /// <param name="increaseFlag">增量唯一关键字段</param> 
        /// <param name="filedId">特殊字典Id编号</param> 
        /// <param name="transId">导入标志的Id</param>
        /// <returns></returns>
        public MsResult CopyIncreaseToAsset(string increaseFlag, string filedId, string transId)
        {
            // Builds one batch that updates existing assets from column pairs defined in DIC_B1,
            // logs updated assets in INP_R1 with '1' and new ones with '0', inserts the new ones
            // into ASM_A1, and deletes the staging rows tagged with transId. An empty filedId
            // skips all of it and returns the MsResult unchanged.
            MsResult result = new MsResult();
            List<string> copyCommand = new List<string>();
            string updatesql = string.Empty;
            IDataReader dr;
            try
            {
                //查找增量导入字段解析的SQL字段结果
                if (!string.IsNullOrEmpty(filedId))
                {
                    // filedId is a comma-separated list of DIC_B1_10 values placed inside IN
                    // (...).
                    string sqlStr = " SELECT DIC_B1_10, DIC_B1_20, DIC_B1_30, DIC_B1_40, DIC_B1_50, DIC_B1_60, DIC_B1_70, "
                               + " DIC_B1_80, DIC_B1_90, DIC_B1_100, DIC_B1_110, DIC_B1_120, DIC_B1_130, DIC_B1_140, "
                               + " DIC_B1_150, DIC_B1_160, DIC_B1_170, DIC_B1_180, DIC_B1_190, DIC_B1_200, DIC_B1_210, "
                               + " DIC_B1_220, DIC_B1_230, DIC_B1_240, DIC_B1_250, DIC_B1_260, DIC_B1_270, DIC_B1_280, DIC_B1_290, DIC_B1_300, DIC_B1_310, DIC_B1_320, DIC_B1_330, DIC_B1_340, DIC_B1_350, "
                               + " DIC_B1_360, DIC_B1_370, DIC_B1_380, DIC_B1_390, DIC_B1_400, DIC_B1_410, DIC_B1_420 FROM DIC_B1 "
                               + " WHERE DIC_B1_10 IN (" + filedId + ")";
                    dr = DataAccessor.ExecuteReader(sqlStr);

                    StringBuilder copySql = new StringBuilder();
                    string dicB1Table = string.Empty;
                    string dicB1Dest = string.Empty;

                    if (null != dr)
                    {
                        string updatecopySql = string.Empty;
                        while (dr.Read())
                        {
                            // Target table and source come from DIC_B1_20 and DIC_B1_170; when
                            // several rows are read, the last one decides both.
                            dicB1Table = dr["DIC_B1_20"].ToString();
                            dicB1Dest = dr["DIC_B1_170"].ToString();
                            // Each row adds one assignment: DIC_B1_30=DIC_B1_180 when both are
                            // set, or, when DIC_B1_30 is empty, the two parts of DIC_B1_380, so
                            // "X,Y" gives X=Y. A row matching neither case appends the previous
                            // assignment again.
                            if (!string.IsNullOrEmpty(dr["DIC_B1_30"].ToString()) && !string.IsNullOrEmpty(dr["DIC_B1_180"].ToString()))
                            {
                                updatecopySql = dr["DIC_B1_30"].ToString() + "=" + dr["DIC_B1_180"].ToString();
                            }
                            else if (string.IsNullOrEmpty(dr["DIC_B1_30"].ToString()) && !string.IsNullOrEmpty(dr["DIC_B1_380"].ToString()))
                            {
                                string[] temp = dr["DIC_B1_380"].ToString().Split(',');
                                updatecopySql = temp[0] + "=" + temp[1];
                            }
                            copySql.Append(updatecopySql + ",");
                        }
                        //关闭 IDataReader
                        dr.Close();
                        dr.Dispose();
                        dr = null;
                    }


                    //截取 增量导入字段 切割成两个字段
                    string[] jsonIncrease = increaseFlag.Split(',');
                    //拼接出更新表的语句
                    updatesql = "UPDATE " + dicB1Table + " SET " + copySql.ToString().Trim(',') + " FROM "
                              + dicB1Dest + " WHERE " + jsonIncrease[0] + "=" + jsonIncrease[1];
                    // increaseFlag is "K1,K2", with K1 a key in ASM_A1 and K2 a key in TMP_A2,
                    // giving UPDATE table SET pairs FROM source WHERE K1=K2. This update comes
                    // first in the batch, so it runs before the new assets are inserted and
                    // touches only assets that already existed.
                    copyCommand.Add(updatesql);
                    copySql.Clear();

                    // 第一步、查询 TMP_A2 表中 ASM_A1 表已经存在的数据插入到 INP_R1 表中  也就是查询出需要更新的资产
                    sqlStr = "SELECT ASM_A1_10 FROM ASM_A1 WHERE " + jsonIncrease[0] + " IN (SELECT " + jsonIncrease[1] + " FROM TMP_A2" + " )";
                    // The matching asset IDs are read now, before the batch runs, and each becomes
                    // a fixed INSERT into INP_R1 with flag '1'.
                    dr = DataAccessor.ExecuteReader(sqlStr);
                    if (null != dr)
                    {
                        while (dr.Read())
                        {
                            updatesql = "INSERT INTO INP_R1 (INP_R1_10,INP_R1_20,INP_R1_30) VALUES ('"
                                + transId + "','" + dr["ASM_A1_10"].ToString() + "','1')";
                            copyCommand.Add(updatesql);
                        }
                    }

                    // 第二步、查询 TMP_A2 表中 ASM_A1 表没有的数据插入到 INP_R1 表中  也就是 增量导入中资产表中不存在的资产
                    updatesql = "INSERT INTO INP_R1 (INP_R1_10,INP_R1_20,INP_R1_30)  "
                              + " SELECT '" + transId + "',TMP_A2_10,'0' FROM TMP_A2  WHERE " + jsonIncrease[1] + " NOT IN ("
                              + " SELECT " + jsonIncrease[0] + " FROM ASM_A1" + " )";
                    // Logging new rows must come before the ASM_A1 insert. Both use K2 NOT IN the
                    // K1 values of ASM_A1, and once the insert has run the new rows would be found
                    // and nothing would be logged.
                    copyCommand.Add(updatesql);


                    //第三步、根据增量导入中不存在的资产插入到资产表中
                    copySql = new StringBuilder();
                    copySql.Append(" INSERT INTO ASM_A1  (");
                    copySql.Append(" ASM_A1_10, ASM_A1_20, ASM_A1_30, ASM_A1_35, ASM_A1_40, ASM_A1_50, ASM_A1_60, ASM_A1_70, ASM_A1_80,");
                    copySql.Append(" ASM_A1_90, ASM_A1_100, ASM_A1_110, ASM_A1_120, ASM_A1_130, ASM_A1_140, ASM_A1_150, ASM_A1_160,");
                    copySql.Append(" ASM_A1_170, ASM_A1_180, ASM_A1_190, ASM_A1_200, ASM_A1_210, ASM_A1_220, ASM_A1_230, ASM_A1_240,");
                    copySql.Append(" ASM_A1_250, ASM_A1_260, ASM_A1_270, ASM_A1_280, ASM_A1_290, ASM_A1_300, ASM_A1_310, ASM_A1_320, ASM_A1_330,");
                    copySql.Append(" ASM_A1_340, ASM_A1_350, ASM_A1_360, ASM_A1_370, ASM_A1_380, ASM_A1_390, ASM_A1_400, ASM_A1_410, ASM_A1_420,");
                    copySql.Append(" ASM_A1_430, ASM_A1_440, ASM_A1_450, ASM_A1_460, ASM_A1_470, ASM_A1_480, ASM_A1_490, ASM_A1_500, ASM_A1_510,");
                    copySql.Append(" ASM_A1_520, ASM_A1_530, ASM_A1_540, ASM_A1_550, ASM_A1_560, ASM_A1_570, ASM_A1_580, ASM_A1_590, ASM_A1_600,");
                    copySql.Append(" ASM_A1_610, ASM_A1_620, ASM_A1_630, ASM_A1_640, ASM_A1_650, ASM_A1_660, ASM_A1_670, ASM_A1_680, ASM_A1_690,");
                    copySql.Append(" ASM_A1_700, ASM_A1_710, ASM_A1_720, ASM_A1_730, ASM_A1_740, ASM_A1_750, ASM_A1_760, ASM_A1_770, ASM_A1_780,");
                    copySql.Append(" ASM_A1_790, ASM_A1_800, ASM_A1_810, ASM_A1_820, ASM_A1_830, ASM_A1_840, ASM_A1_850, ASM_A1_860, ASM_A1_870,");
                    copySql.Append(" ASM_A1_880, ASM_A1_890, ASM_A1_900, ASM_A1_910, ASM_A1_920, ASM_A1_930, ASM_A1_940, ASM_A1_9990, ASM_A1_9991,");
                    copySql.Append(" ASM_A1_9992, ASM_A1_9993, ASM_A1_9994, ASM_A1_9995 )");
                    copySql.Append(" SELECT ");
                    copySql.Append(" tmp_a2_10,tmp_a2_20,tmp_a2_30,tmp_a2_35,tmp_a2_40,tmp_a2_50,tmp_a2_60,tmp_a2_70,tmp_a2_80,");
                    copySql.Append(" tmp_a2_90, tmp_a2_100, tmp_a2_110,tmp_a2_120,tmp_a2_130,tmp_a2_140,tmp_a2_150,tmp_a2_160, ");
                    copySql.Append(" tmp_a2_170,tmp_a2_180,tmp_a2_190,tmp_a2_200,tmp_a2_210,tmp_a2_220,tmp_a2_230,tmp_a2_240,");
                    copySql.Append(" tmp_a2_250,tmp_a2_260,tmp_a2_270,tmp_a2_280,tmp_a2_290,tmp_a2_300,tmp_a2_310,tmp_a2_320,tmp_a2_330,");
                    copySql.Append(" tmp_a2_340,tmp_a2_350,tmp_a2_360,tmp_a2_370,tmp_a2_380,tmp_a2_390,tmp_a2_400,tmp_a2_410,tmp_a2_420,");
                    copySql.Append(" tmp_a2_430,tmp_a2_440,tmp_a2_450,tmp_a2_460,tmp_a2_470,tmp_a2_480,tmp_a2_490,tmp_a2_500,tmp_a2_510,");
                    copySql.Append(" tmp_a2_520,tmp_a2_530,tmp_a2_540,tmp_a2_550,tmp_a2_560,tmp_a2_570,tmp_a2_580,tmp_a2_590,tmp_a2_600,");
                    copySql.Append(" tmp_a2_610,tmp_a2_620,tmp_a2_630,tmp_a2_640,tmp_a2_650,tmp_a2_660,tmp_a2_670,tmp_a2_680,tmp_a2_690,");
                    copySql.Append(" tmp_a2_700,tmp_a2_710,tmp_a2_720,tmp_a2_730,tmp_a2_740,tmp_a2_750,tmp_a2_760,tmp_a2_770,tmp_a2_780,");
                    copySql.Append(" tmp_a2_790,tmp_a2_800,tmp_a2_810,tmp_a2_820,tmp_a2_830,tmp_a2_840,tmp_a2_850,tmp_a2_860,tmp_a2_870,");
                    copySql.Append(" tmp_a2_880,tmp_a2_890,tmp_a2_900,tmp_a2_910,tmp_a2_920,tmp_a2_930,tmp_a2_940,TMP_A2_9990,TMP_A2_9991,");
                    copySql.Append(" TMP_A2_9992,TMP_A2_9993,TMP_A2_9994,TMP_A2_9995");
                    // Only staged rows with a non-empty tmp_a2_20 and no matching key in ASM_A1
                    // are inserted. The two column lists pair tmp_a2_N with ASM_A1_N position by
                    // position, so both lists must change together.
                    copySql.Append(" FROM  TMP_A2 WHERE tmp_a2_20<>'' and " + jsonIncrease[1] + " NOT IN (");
                    copySql.Append(" SELECT " + jsonIncrease[0] + " FROM ASM_A1" + " )");
                    copyCommand.Add(copySql.ToString());
                    copySql.Clear();


                    //执行拷贝
                    //数保存的记录
                    updatesql = " DELETE FROM TMP_A2 WHERE TMP_A2_2047=" + transId;
                    // Deleting by TMP_A2_2047 removes only this import's staged rows, the ones
                    // SaveTransInfo tagged.
                    copyCommand.Add(updatesql);
                    int resultNum = DataAccessor.ExecuteNonQuery(copyCommand);
                    copyCommand.Clear();
                    // resultNum is the count the batch returns. A count of 0 or less deletes this
                    // import's INP_R1 rows and its INP_A1 record, then returns -1.
                    if (resultNum > 0)
                    {
                        //清空临时
                        result.resultNum = "1";
                        result.resultMsg = "导入成功！";
                    }
                    else // 若不成功就删除错误脚本
                    {
                        copySql.Append(" delete INP_R1 where INP_R1_10=" + transId);
                        copyCommand.Add(copySql.ToString());
                        copySql.Clear();
                        copySql.Append(" delete INP_A1 where INP_A1_10=" + transId);
                        copyCommand.Add(copySql.ToString());
                        copySql.Clear();
                        DataAccessor.ExecuteNonQuery(copyCommand);
                        result.resultNum = "-1";
                        result.resultMsg = "操作失败！";
                    }
                    copyCommand = null;
                    copySql = null;
                }
            }
            catch (Exception ex)
            {
                // On an exception only the tagged staging rows are deleted; INP_A1 and INP_R1 are
                // left as they are, and -990 is returned.
                string strDelTmp = " DELETE FROM TMP_A2 WHERE TMP_A2_2047=" + transId;
                //清空临时表
                DataAccessor.ExecuteNonQuery(strDelTmp);
                //返回提示
                result.resultNum = "-990";
                result.resultMsg = "拷贝数据时出错了，异常如下：" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 从临时表增量拷贝到资产表
        /// </summary> 
        /// <param name="increaseFlag">增量唯一关键字段</param> 
        /// <param name="filedId">特殊字典Id编号</param> 
        /// <param name="transId">导入标志的Id</param>
        /// <returns></returns>
        public MsResult CopyIncreaseToAssetForAccess(string increaseFlag, string filedId, string transId)
        {
            // Same steps with aliases, written as UPDATE table A, source B SET A.x=B.y WHERE
            // A.K1=B.K2. transId is quoted in the staging DELETE.
            MsResult result = new MsResult();
            List<string> copyCommand = new List<string>();
            string updatesql = string.Empty;
            IDataReader dr;
            try
            {
                //查找增量导入字段解析的SQL字段结果
                if (!string.IsNullOrEmpty(filedId))
                {
                    string sqlStr = " SELECT DIC_B1_10, DIC_B1_20, DIC_B1_30, DIC_B1_40, DIC_B1_50, DIC_B1_60, DIC_B1_70, "
                               + " DIC_B1_80, DIC_B1_90, DIC_B1_100, DIC_B1_110, DIC_B1_120, DIC_B1_130, DIC_B1_140, "
                               + " DIC_B1_150, DIC_B1_160, DIC_B1_170, DIC_B1_180, DIC_B1_190, DIC_B1_200, DIC_B1_210, "
                               + " DIC_B1_220, DIC_B1_230, DIC_B1_240, DIC_B1_250, DIC_B1_260, DIC_B1_270, DIC_B1_280, DIC_B1_290, DIC_B1_300, DIC_B1_310, DIC_B1_320, DIC_B1_330, DIC_B1_380 FROM DIC_B1 "
                               + " WHERE DIC_B1_10 IN (" + filedId + ")";
                    dr = DataAccessor.ExecuteReader(sqlStr);

                    StringBuilder copySql = new StringBuilder();
                    string dicB1Table = string.Empty;
                    string dicB1Dest = string.Empty;

                    if (null != dr)
                    {
                        string updatecopySql = string.Empty;
                        while (dr.Read())
                        {
                            dicB1Table = dr["DIC_B1_20"].ToString();
                            dicB1Dest = dr["DIC_B1_170"].ToString();
                            if (!string.IsNullOrEmpty(dr["DIC_B1_30"].ToString()) && !string.IsNullOrEmpty(dr["DIC_B1_180"].ToString()))
                            {
                                // Each pair is prefixed with the aliases, so the target column is
                                // taken from A and the source column from B.
                                updatecopySql = "A." + dr["DIC_B1_30"].ToString() + "=B." + dr["DIC_B1_180"].ToString();
                            }
                            else if (string.IsNullOrEmpty(dr["DIC_B1_30"].ToString()) && !string.IsNullOrEmpty(dr["DIC_B1_380"].ToString()))
                            {
                                string[] temp = dr["DIC_B1_380"].ToString().Split(',');
                                updatecopySql = "A." + temp[0] + "=B." + temp[1];
                            }
                            copySql.Append(updatecopySql + ",");
                        }
                        //关闭 IDataReader
                        dr.Close();
                        dr.Dispose();
                        dr = null;
                    }


                    //截取 增量导入字段 切割成两个字段
                    string[] jsonIncrease = increaseFlag.Split(',');
                    //拼接出更新表的语句
                    updatesql = "UPDATE " + dicB1Table + " A ," + dicB1Dest + " B" + " SET " + copySql.ToString().Trim(',') + " where A." + jsonIncrease[0] + "=B." + jsonIncrease[1];
                    copyCommand.Add(updatesql);
                    copySql.Clear();

                    // 第一步、查询 TMP_A2 表中 ASM_A1 表已经存在的数据插入到 INP_R1 表中  也就是查询出需要更新的资产
                    sqlStr = "SELECT ASM_A1_10 FROM ASM_A1 WHERE " + jsonIncrease[0] + " IN (SELECT " + jsonIncrease[1] + " FROM TMP_A2" + " )";
                    dr = DataAccessor.ExecuteReader(sqlStr);
                    if (null != dr)
                    {
                        while (dr.Read())
                        {
                            updatesql = "INSERT INTO INP_R1 (INP_R1_10,INP_R1_20,INP_R1_30) VALUES ('"
                                + transId + "','" + dr["ASM_A1_10"].ToString() + "','1')";
                            copyCommand.Add(updatesql);
                        }
                    }

                    // 第二步、查询 TMP_A2 表中 ASM_A1 表没有的数据插入到 INP_R1 表中  也就是 增量导入中资产表中不存在的资产
                    updatesql = "INSERT INTO INP_R1 (INP_R1_10,INP_R1_20,INP_R1_30)  "
                              + " SELECT '" + transId + "',TMP_A2_10,'0' FROM TMP_A2  WHERE " + jsonIncrease[1] + " NOT IN ("
                              + " SELECT " + jsonIncrease[0] + " FROM ASM_A1" + " )";
                    copyCommand.Add(updatesql);


                    //第三步、根据增量导入中不存在的资产插入到资产表中
                    copySql = new StringBuilder();
                    copySql.Append(" INSERT INTO ASM_A1  (");
                    copySql.Append(" ASM_A1_10, ASM_A1_20, ASM_A1_30, ASM_A1_35, ASM_A1_40, ASM_A1_50, ASM_A1_60, ASM_A1_70, ASM_A1_80,");
                    copySql.Append(" ASM_A1_90, ASM_A1_100, ASM_A1_110, ASM_A1_120, ASM_A1_130, ASM_A1_140, ASM_A1_150, ASM_A1_160,");
                    copySql.Append(" ASM_A1_170, ASM_A1_180, ASM_A1_190, ASM_A1_200, ASM_A1_210, ASM_A1_220, ASM_A1_230, ASM_A1_240,");
                    copySql.Append(" ASM_A1_250, ASM_A1_260, ASM_A1_270, ASM_A1_280, ASM_A1_290, ASM_A1_300, ASM_A1_310, ASM_A1_320, ASM_A1_330,");
                    copySql.Append(" ASM_A1_340, ASM_A1_350, ASM_A1_360, ASM_A1_370, ASM_A1_380, ASM_A1_390, ASM_A1_400, ASM_A1_410, ASM_A1_420,");
                    copySql.Append(" ASM_A1_430, ASM_A1_440, ASM_A1_450, ASM_A1_460, ASM_A1_470, ASM_A1_480, ASM_A1_490, ASM_A1_500, ASM_A1_510,");
                    copySql.Append(" ASM_A1_520, ASM_A1_530, ASM_A1_540, ASM_A1_550, ASM_A1_560, ASM_A1_570, ASM_A1_580, ASM_A1_590, ASM_A1_600,");
                    copySql.Append(" ASM_A1_610, ASM_A1_620, ASM_A1_630, ASM_A1_640, ASM_A1_650, ASM_A1_660, ASM_A1_670, ASM_A1_680, ASM_A1_690,");
                    copySql.Append(" ASM_A1_700, ASM_A1_710, ASM_A1_720, ASM_A1_730, ASM_A1_740, ASM_A1_750, ASM_A1_760, ASM_A1_770, ASM_A1_780,");
                    copySql.Append(" ASM_A1_790, ASM_A1_800, ASM_A1_810, ASM_A1_820, ASM_A1_830, ASM_A1_840, ASM_A1_850, ASM_A1_860, ASM_A1_870,");
                    copySql.Append(" ASM_A1_880, ASM_A1_890, ASM_A1_900, ASM_A1_910, ASM_A1_920, ASM_A1_930, ASM_A1_940, ASM_A1_9990, ASM_A1_9991,");
                    copySql.Append(" ASM_A1_9992, ASM_A1_9993, ASM_A1_9994, ASM_A1_9995 )");
                    copySql.Append(" SELECT ");
                    copySql.Append(" tmp_a2_10,tmp_a2_20,tmp_a2_30,tmp_a2_35,tmp_a2_40,tmp_a2_50,tmp_a2_60,tmp_a2_70,tmp_a2_80,");
                    copySql.Append(" tmp_a2_90, tmp_a2_100, tmp_a2_110,tmp_a2_120,tmp_a2_130,tmp_a2_140,tmp_a2_150,tmp_a2_160, ");
                    copySql.Append(" tmp_a2_170,tmp_a2_180,tmp_a2_190,tmp_a2_200,tmp_a2_210,tmp_a2_220,tmp_a2_230,tmp_a2_240,");
                    copySql.Append(" tmp_a2_250,tmp_a2_260,tmp_a2_270,tmp_a2_280,tmp_a2_290,tmp_a2_300,tmp_a2_310,tmp_a2_320,tmp_a2_330,");
                    copySql.Append(" tmp_a2_340,tmp_a2_350,tmp_a2_360,tmp_a2_370,tmp_a2_380,tmp_a2_390,tmp_a2_400,tmp_a2_410,tmp_a2_420,");
                    copySql.Append(" tmp_a2_430,tmp_a2_440,tmp_a2_450,tmp_a2_460,tmp_a2_470,tmp_a2_480,tmp_a2_490,tmp_a2_500,tmp_a2_510,");
                    copySql.Append(" tmp_a2_520,tmp_a2_530,tmp_a2_540,tmp_a2_550,tmp_a2_560,tmp_a2_570,tmp_a2_580,tmp_a2_590,tmp_a2_600,");
                    copySql.Append(" tmp_a2_610,tmp_a2_620,tmp_a2_630,tmp_a2_640,tmp_a2_650,tmp_a2_660,tmp_a2_670,tmp_a2_680,tmp_a2_690,");
                    copySql.Append(" tmp_a2_700,tmp_a2_710,tmp_a2_720,tmp_a2_730,tmp_a2_740,tmp_a2_750,tmp_a2_760,tmp_a2_770,tmp_a2_780,");
                    copySql.Append(" tmp_a2_790,tmp_a2_800,tmp_a2_810,tmp_a2_820,tmp_a2_830,tmp_a2_840,tmp_a2_850,tmp_a2_860,tmp_a2_870,");
                    copySql.Append(" tmp_a2_880,tmp_a2_890,tmp_a2_900,tmp_a2_910,tmp_a2_920,tmp_a2_930,tmp_a2_940,TMP_A2_9990,TMP_A2_9991,");
                    copySql.Append(" TMP_A2_9992,TMP_A2_9993,TMP_A2_9994,TMP_A2_9995");
                    copySql.Append(" FROM  TMP_A2 WHERE tmp_a2_20<>'' and " + jsonIncrease[1] + " NOT IN (");
                    copySql.Append(" SELECT " + jsonIncrease[0] + " FROM ASM_A1" + " )");
                    copyCommand.Add(copySql.ToString());
                    copySql.Clear();


                    //执行拷贝
                    //数保存的记录
                    updatesql = " DELETE FROM TMP_A2 WHERE TMP_A2_2047='" + transId + "' ";
                    copyCommand.Add(updatesql);
                    int resultNum = DataAccessor.ExecuteNonQuery(copyCommand);
                    copyCommand.Clear();
                    if (resultNum > 0)
                    {
                        //清空临时
                        result.resultNum = "1";
                        result.resultMsg = "导入成功！";
                    }
                    else // 若不成功就删除错误脚本
                    {
                        copySql.Append(" DELETE FROM INP_R1 WHERE INP_R1_10=" + transId);
                        copyCommand.Add(copySql.ToString());
                        copySql.Clear();
                        copySql.Append(" DELETE FROM INP_A1 WHERE INP_A1_10=" + transId);
                        copyCommand.Add(copySql.ToString());
                        copySql.Clear();
                        DataAccessor.ExecuteNonQuery(copyCommand);
                        result.resultNum = "-1";
                        result.resultMsg = "操作失败！";
                    }
                    copyCommand = null;
                    copySql = null;
                }
            }
            catch (Exception ex)
            {
                string strDelTmp = " DELETE FROM TMP_A2 WHERE TMP_A2_2047='" + transId + "'";
                //清空临时表
                DataAccessor.ExecuteNonQuery(strDelTmp);
                //返回提示
                result.resultNum = "-990";
                result.resultMsg = "拷贝数据时出错了，异常如下：" + ex.Message;
            }
            return result;
        }

        #endregion


        #region 3.0行级别拷贝方式
        /// <summary>
        /// 从临时表拷贝到资产表
        /// </summary>
        /// <param name="transId">导入的BaseID</param>
        /// <returns></returns>
        public MsResult CopyTempTableToAsset(string transId)
        {
            // Copies every staged row into ASM_A1 and logs each one with flag '0' in INP_R1 under
            // the import ID it works out itself.
            MsResult result = new MsResult();
            int resultNum = 0;
            List<string> copyCommand = new List<string>();
            StringBuilder copySql = new StringBuilder();
            //获取上次的最大ID
            int maxwarrant = DataUtils.GetMaxId("INP_A1", "INP_A1_10");//动态决定生成的导入ID,
            int trueInpId = maxwarrant - 1;//因为之前已经生成过保存的ID，所以这里要减去1
            string assetId = string.Empty;
            string strSql = string.Empty;
            string updatesql = string.Empty;
            string strDelTmp = string.Empty;

            // Every staged ID gets an INP_R1 row under trueInpId. If GetMaxId now returns 16,
            // those rows use 15, the value SaveTransInfo stored just before.
            string sqlStr = "SELECT TMP_A2_10  FROM TMP_A2";

            DataSet ds;

            ds = DataAccessor.ExecuteDataSet(sqlStr);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                assetId = ds.Tables[0].Rows[i][0].ToString();
                updatesql = "INSERT INTO INP_R1 (INP_R1_10,INP_R1_20,INP_R1_30) " +
                            "VALUES ('" + trueInpId + "','" + assetId + "','0')";
                copyCommand.Add(updatesql);
            }

            //拼接SQL语句
            copySql.Append(" INSERT INTO ASM_A1 (   ");
            copySql.Append(" ASM_A1_10, ASM_A1_20, ASM_A1_30, ASM_A1_35, ASM_A1_40, ASM_A1_50, ASM_A1_60, ASM_A1_70, ASM_A1_80, ");
            copySql.Append(" ASM_A1_90, ASM_A1_100, ASM_A1_110, ASM_A1_120, ASM_A1_130, ASM_A1_140, ASM_A1_150, ASM_A1_160,");
            copySql.Append("  ASM_A1_170, ASM_A1_180, ASM_A1_190, ASM_A1_200, ASM_A1_210, ASM_A1_220, ASM_A1_230, ASM_A1_240,");
            copySql.Append("  ASM_A1_250, ASM_A1_260, ASM_A1_270, ASM_A1_280, ASM_A1_290, ASM_A1_300, ASM_A1_310, ASM_A1_320, ASM_A1_330,");
            copySql.Append(" ASM_A1_340, ASM_A1_350, ASM_A1_360, ASM_A1_370, ASM_A1_380, ASM_A1_390, ASM_A1_400, ASM_A1_410, ASM_A1_420,");
            copySql.Append(" ASM_A1_430, ASM_A1_440, ASM_A1_450, ASM_A1_460, ASM_A1_470, ASM_A1_480, ASM_A1_490, ASM_A1_500, ASM_A1_510,");
            copySql.Append(" ASM_A1_520, ASM_A1_530, ASM_A1_540, ASM_A1_550, ASM_A1_560, ASM_A1_570, ASM_A1_580, ASM_A1_590, ASM_A1_600,");
            copySql.Append(" ASM_A1_610, ASM_A1_620, ASM_A1_630, ASM_A1_640, ASM_A1_650, ASM_A1_660, ASM_A1_670, ASM_A1_680, ASM_A1_690,");
            copySql.Append(" ASM_A1_700, ASM_A1_710, ASM_A1_720, ASM_A1_730, ASM_A1_740, ASM_A1_750, ASM_A1_760, ASM_A1_770, ASM_A1_780,");
            copySql.Append(" ASM_A1_790, ASM_A1_800, ASM_A1_810, ASM_A1_820, ASM_A1_830, ASM_A1_840, ASM_A1_850, ASM_A1_860, ASM_A1_870,");
            copySql.Append(" ASM_A1_880, ASM_A1_890, ASM_A1_900, ASM_A1_910, ASM_A1_920, ASM_A1_930, ASM_A1_940, ASM_A1_9990, ASM_A1_9991,");
            copySql.Append(" ASM_A1_9992, ASM_A1_9993, ASM_A1_9994, ASM_A1_9995 )");
            copySql.Append(" select ");
            copySql.Append(" tmp_a2_10,tmp_a2_20,tmp_a2_30,tmp_a2_35,tmp_a2_40,tmp_a2_50,tmp_a2_60,tmp_a2_70,tmp_a2_80,");
            copySql.Append(" tmp_a2_90, tmp_a2_100, tmp_a2_110,tmp_a2_120,tmp_a2_130,tmp_a2_140,tmp_a2_150,tmp_a2_160, ");
            copySql.Append(" tmp_a2_170,tmp_a2_180,tmp_a2_190,tmp_a2_200,tmp_a2_210,tmp_a2_220,tmp_a2_230,tmp_a2_240,");
            copySql.Append(" tmp_a2_250,tmp_a2_260,tmp_a2_270,tmp_a2_280,tmp_a2_290,tmp_a2_300,tmp_a2_310,tmp_a2_320,tmp_a2_330,");
            copySql.Append(" tmp_a2_340,tmp_a2_350,tmp_a2_360,tmp_a2_370,tmp_a2_380,tmp_a2_390,tmp_a2_400,tmp_a2_410,tmp_a2_420,");
            copySql.Append(" tmp_a2_430,tmp_a2_440,tmp_a2_450,tmp_a2_460,tmp_a2_470,tmp_a2_480,tmp_a2_490,tmp_a2_500,tmp_a2_510,");
            copySql.Append(" tmp_a2_520,tmp_a2_530,tmp_a2_540,tmp_a2_550,tmp_a2_560,tmp_a2_570,tmp_a2_580,tmp_a2_590,tmp_a2_600,");
            copySql.Append(" tmp_a2_610,tmp_a2_620,tmp_a2_630,tmp_a2_640,tmp_a2_650,tmp_a2_660,tmp_a2_670,tmp_a2_680,tmp_a2_690,");
            copySql.Append(" tmp_a2_700,tmp_a2_710,tmp_a2_720,tmp_a2_730,tmp_a2_740,tmp_a2_750,tmp_a2_760,tmp_a2_770,tmp_a2_780,");
            copySql.Append(" tmp_a2_790,tmp_a2_800,tmp_a2_810,tmp_a2_820,tmp_a2_830,tmp_a2_840,tmp_a2_850,tmp_a2_860,tmp_a2_870,");
            copySql.Append(" tmp_a2_880,tmp_a2_890,tmp_a2_900,tmp_a2_910,tmp_a2_920,tmp_a2_930,tmp_a2_940,TMP_A2_9990,TMP_A2_9991,");
            copySql.Append(" TMP_A2_9992,TMP_A2_9993,TMP_A2_9994,TMP_A2_9995");
            copySql.Append(" FROM  TMP_A2 ");
            // The insert has no WHERE, so every row in TMP_A2 is copied, not only the rows tagged
            // with transId.
            copyCommand.Add(copySql.ToString());
            copySql.Remove(0, copySql.ToString().Length);

            //执行拷贝
            //数保存的记录
            strDelTmp = " DELETE FROM TMP_A2 WHERE TMP_A2_2047=" + transId;
            // Only the staging rows tagged with transId are deleted once the copy succeeds.
            copyCommand.Add(strDelTmp);
            string exMessage = string.Empty;

            try
            {
                resultNum = DataAccessor.ExecuteNonQuery(copyCommand);
            }
            catch (Exception ex)
            {
                //异常另行处理
                string strDelTmp1 = " DELETE FROM TMP_A2 WHERE TMP_A2_2047=" + transId;
                // After an exception the tagged staging rows are deleted, and resultNum -999 sends
                // control into the rollback below with the exception text.
                DataAccessor.ExecuteNonQuery(strDelTmp1);
                resultNum = -999;
                exMessage = ex.Message;
            }
            // A batch count of 0 also takes the rollback path, and its message then ends with an
            // empty exception text.
            if (resultNum > 0)
            {
                //清空临时
                result.resultNum = "1";
                result.resultMsg = "导入成功！";
            }
            else // 若不成功就删除错误脚本
            {
                copyCommand.Clear();
                // The rollback uses trueInpId, the same value written into INP_R1 above, so it
                // removes exactly the rows this method logged plus the import record.
                copySql.Append(" delete INP_R1 where INP_R1_10=" + trueInpId);
                copyCommand.Add(copySql.ToString());
                copySql.Remove(0, copySql.ToString().Length);
                copySql.Append(" delete INP_A1 where INP_A1_10=" + trueInpId);
                copyCommand.Add(copySql.ToString());
                copySql.Remove(0, copySql.ToString().Length);

                //执行删除，要先删明细后删主表
                DataAccessor.ExecuteNonQuery(copyCommand);
                result.resultNum = "-990";
                result.resultMsg = "导入失败，出现以下异常：" + exMessage;
            }
            return result;
        }

        /// <summary>
        /// 从临时表拷贝到资产表
        /// </summary>
        /// <param name="transId">导入的BaseID</param>
        /// <returns></returns>
        public MsResult CopyTempTableToAssetForAccess(string transId)
        {
            // Same copy, but the staging table is emptied completely rather than by tag. The ID
            // and row lookups sit inside the outer try, so their failures also return -990.
            MsResult result = new MsResult();
            try
            {
                int resultNum = 0;
                List<string> copyCommand = new List<string>();
                StringBuilder copySql = new StringBuilder();
                //获取上次的最大ID
                int maxwarrant = DataUtils.GetMaxId("INP_A1", "INP_A1_10");//动态决定生成的导入ID,
                // The ID arithmetic matches CopyTempTableToAsset: one below what GetMaxId returns
                // now.
                int trueInpId = maxwarrant - 1;//因为之前已经生成过保存的ID，所以这里要减去1
                string assetId = string.Empty;
                string strSql = string.Empty;
                string updatesql = string.Empty;
                string strDelTmp = string.Empty;

                string sqlStr = "SELECT TMP_A2_10  FROM TMP_A2";

                DataSet ds;

                ds = DataAccessor.ExecuteDataSet(sqlStr);

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    assetId = ds.Tables[0].Rows[i][0].ToString();
                    updatesql = "INSERT INTO INP_R1 (INP_R1_10,INP_R1_20,INP_R1_30) " +
                                "VALUES ('" + trueInpId + "','" + assetId + "','0')";
                    copyCommand.Add(updatesql);
                }

                //拼接SQL语句
                copySql.Append(" INSERT INTO ASM_A1 (   ");
                copySql.Append(" ASM_A1_10, ASM_A1_20, ASM_A1_30, ASM_A1_35, ASM_A1_40, ASM_A1_50, ASM_A1_60, ASM_A1_70, ASM_A1_80, ");
                copySql.Append(" ASM_A1_90, ASM_A1_100, ASM_A1_110, ASM_A1_120, ASM_A1_130, ASM_A1_140, ASM_A1_150, ASM_A1_160,");
                copySql.Append("  ASM_A1_170, ASM_A1_180, ASM_A1_190, ASM_A1_200, ASM_A1_210, ASM_A1_220, ASM_A1_230, ASM_A1_240,");
                copySql.Append("  ASM_A1_250, ASM_A1_260, ASM_A1_270, ASM_A1_280, ASM_A1_290, ASM_A1_300, ASM_A1_310, ASM_A1_320, ASM_A1_330,");
                copySql.Append(" ASM_A1_340, ASM_A1_350, ASM_A1_360, ASM_A1_370, ASM_A1_380, ASM_A1_390, ASM_A1_400, ASM_A1_410, ASM_A1_420,");
                copySql.Append(" ASM_A1_430, ASM_A1_440, ASM_A1_450, ASM_A1_460, ASM_A1_470, ASM_A1_480, ASM_A1_490, ASM_A1_500, ASM_A1_510,");
                copySql.Append(" ASM_A1_520, ASM_A1_530, ASM_A1_540, ASM_A1_550, ASM_A1_560, ASM_A1_570, ASM_A1_580, ASM_A1_590, ASM_A1_600,");
                copySql.Append(" ASM_A1_610, ASM_A1_620, ASM_A1_630, ASM_A1_640, ASM_A1_650, ASM_A1_660, ASM_A1_670, ASM_A1_680, ASM_A1_690,");
                copySql.Append(" ASM_A1_700, ASM_A1_710, ASM_A1_720, ASM_A1_730, ASM_A1_740, ASM_A1_750, ASM_A1_760, ASM_A1_770, ASM_A1_780,");
                copySql.Append(" ASM_A1_790, ASM_A1_800, ASM_A1_810, ASM_A1_820, ASM_A1_830, ASM_A1_840, ASM_A1_850, ASM_A1_860, ASM_A1_870,");
                copySql.Append(" ASM_A1_880, ASM_A1_890, ASM_A1_900, ASM_A1_910, ASM_A1_920, ASM_A1_930, ASM_A1_940, ASM_A1_9990, ASM_A1_9991,");
                copySql.Append(" ASM_A1_9992, ASM_A1_9993, ASM_A1_9994, ASM_A1_9995 )");
                copySql.Append(" select ");
                copySql.Append(" tmp_a2_10,tmp_a2_20,tmp_a2_30,tmp_a2_35,tmp_a2_40,tmp_a2_50,tmp_a2_60,tmp_a2_70,tmp_a2_80,");
                copySql.Append(" tmp_a2_90, tmp_a2_100, tmp_a2_110,tmp_a2_120,tmp_a2_130,tmp_a2_140,tmp_a2_150,tmp_a2_160, ");
                copySql.Append(" tmp_a2_170,tmp_a2_180,tmp_a2_190,tmp_a2_200,tmp_a2_210,tmp_a2_220,tmp_a2_230,tmp_a2_240,");
                copySql.Append(" tmp_a2_250,tmp_a2_260,tmp_a2_270,tmp_a2_280,tmp_a2_290,tmp_a2_300,tmp_a2_310,tmp_a2_320,tmp_a2_330,");
                copySql.Append(" tmp_a2_340,tmp_a2_350,tmp_a2_360,tmp_a2_370,tmp_a2_380,tmp_a2_390,tmp_a2_400,tmp_a2_410,tmp_a2_420,");
                copySql.Append(" tmp_a2_430,tmp_a2_440,tmp_a2_450,tmp_a2_460,tmp_a2_470,tmp_a2_480,tmp_a2_490,tmp_a2_500,tmp_a2_510,");
                copySql.Append(" tmp_a2_520,tmp_a2_530,tmp_a2_540,tmp_a2_550,tmp_a2_560,tmp_a2_570,tmp_a2_580,tmp_a2_590,tmp_a2_600,");
                copySql.Append(" tmp_a2_610,tmp_a2_620,tmp_a2_630,tmp_a2_640,tmp_a2_650,tmp_a2_660,tmp_a2_670,tmp_a2_680,tmp_a2_690,");
                copySql.Append(" tmp_a2_700,tmp_a2_710,tmp_a2_720,tmp_a2_730,tmp_a2_740,tmp_a2_750,tmp_a2_760,tmp_a2_770,tmp_a2_780,");
                copySql.Append(" tmp_a2_790,tmp_a2_800,tmp_a2_810,tmp_a2_820,tmp_a2_830,tmp_a2_840,tmp_a2_850,tmp_a2_860,tmp_a2_870,");
                copySql.Append(" tmp_a2_880,tmp_a2_890,tmp_a2_900,tmp_a2_910,tmp_a2_920,tmp_a2_930,tmp_a2_940,TMP_A2_9990,TMP_A2_9991,");
                copySql.Append(" TMP_A2_9992,TMP_A2_9993,TMP_A2_9994,TMP_A2_9995");
                copySql.Append(" FROM  TMP_A2 ");
                copyCommand.Add(copySql.ToString());
                copySql.Remove(0, copySql.ToString().Length);

                //执行拷贝
                //数保存的记录
                strDelTmp = " DELETE FROM TMP_A2";
                copyCommand.Add(strDelTmp);
                string exMessage = string.Empty;

                try
                {
                    resultNum = DataAccessor.ExecuteNonQuery(copyCommand);
                }
                catch (Exception ex)
                {
                    //异常另行处理
                    string strDelTmp1 = " DELETE FROM TMP_A2 ";
                    DataAccessor.ExecuteNonQuery(strDelTmp1);
                    resultNum = -999;
                    exMessage = ex.Message;
                }
                if (resultNum > 0)
                {
                    //清空临时
                    result.resultNum = "1";
                    result.resultMsg = "导入成功！";
                }
                else // 若不成功就删除错误脚本
                {
                    copyCommand.Clear();
                    copySql.Append(" delete from  INP_R1 where INP_R1_10=" + trueInpId);
                    copyCommand.Add(copySql.ToString());
                    copySql.Remove(0, copySql.ToString().Length);
                    copySql.Append(" delete from INP_A1 where INP_A1_10=" + trueInpId);
                    copyCommand.Add(copySql.ToString());
                    copySql.Remove(0, copySql.ToString().Length);

                    //执行删除，要先删明细后删主表
                    DataAccessor.ExecuteNonQuery(copyCommand);
                    result.resultNum = "-990";
                    result.resultMsg = "导入失败，出现以下异常：" + exMessage;
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = "导入失败，出现以下异常：" + ex.Message;
            }
            return result;
        }

        #endregion


        /// <summary>
        /// 执行成功后更新最大ID
        /// </summary>
        /// <returns></returns>
        private MsResult UpdateMaxID()
        {
            // Stores the code of the newest asset, the highest asm_a1_10 with a non-empty
            // asm_a1_20, into DIC_D2_220 where DIC_D2_20 is 1. A null scalar makes ToString throw
            // and returns -990.
            MsResult msupdate = new MsResult();
            string maxnum = string.Empty;
            try
            {
                Object obj = DataAccessor.ExecuteScalar(" select top 1 asm_a1_20 from asm_a1 where  asm_a1_20 <> ''  order by asm_a1_10 DESC ");
                maxnum = obj.ToString().Trim();
                string warrantSql = "update DIC_D2 set DIC_D2_220='" + SqlEscape(maxnum) + "' where DIC_D2_20=1   ";
                int rowCount = DataAccessor.ExecuteNonQuery(warrantSql);

                if (rowCount > 0)
                {
                    msupdate.resultNum = "1";
                    msupdate.resultMsg = "更新编码规则的最大值成功！";
                }
                else
                {
                    msupdate.resultNum = "-1";
                    msupdate.resultMsg = "更新编码规则的最大值失败！";
                }
            }
            catch (Exception exmsupdate)
            {
                msupdate.resultNum = "-990";
                msupdate.resultMsg = "更新编码规则的最大值失败，异常如下：" + exmsupdate.Message;
            }
            return msupdate;
        }
        #region 导入查询
        /// <summary>
        /// 获取已导入的信封信息
        /// </summary>
        /// <param name="msquery">传送实体</param>
        /// <returns>已导入的信封信息</returns>
        public DataSet GetAssetListByFlag(MsQuery msquery)
        {
            // Lists one import's assets. baseMeno1 is the INP_R1_10 import ID and baseMeno2 the
            // INP_R1_30 flag, '0' for assets inserted and '1' for assets updated by the copy
            // methods. Because the WHERE tests W, only assets with a matching INP_R1 row are
            // returned.
            DataSet resultSet = new DataSet();
            DataTable result = new DataTable();

            // The output columns are created first so that each new row below can be filled by
            // name.
            initAssetTableColumns(ref result);

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ASM_A1.ASM_A1_10 AS ASSETID,ASM_A1.ASM_A1_20 AS ASSETCODE,");
            strSql.Append(" ASM_A1.ASM_A1_50 AS ASSETNAME,ASM_A1.ASM_A1_60 AS assetType,ASM_A1.ASM_A1_90 AS ASTCOUNT,");
            strSql.Append(" ASM_A1.ASM_A1_110 AS CHARATYPE,ASM_A1.ASM_A1_120 AS STATUS,ASM_A1.ASM_A1_170,ASM_A1.ASM_A1_180,ASM_A1.ASM_A1_190,");
            strSql.Append(" ASM_A1.ASM_A1_210 AS MODELNO,ASM_A1.ASM_A1_220 AS SERIALNO,R.BAS_A1_40 as DANWEI,ASM_A1.ASM_A1_270 AS ORIWORTH,ASM_A1.ASM_A1_290 as INSDT,");
            strSql.Append(" ASM_A1.ASM_A1_310 AS currWfmId,U.BAS_A1_40 as ASM_A1_320,V.BAS_A1_40 as ASM_A1_330,ASM_A1.ASM_A1_380 AS USEDEPTID,I.DEPTNAME,ASM_A1_390 AS USEUSERID, ");
            strSql.Append(" ASM_A1.ASM_A1_420,ASM_A1.ASM_A1_430,S.DIC_A4_40 AS category,");
            strSql.Append(" ASM_A1.ASM_A1_500 AS USEYEAR,ASM_A1_540,ASM_A1.ASM_A1_560 MEMO,ASM_A1.ASM_A1_580 AS pactNum,ASM_A1.ASM_A1_590 AS RUKU, ");
            strSql.Append(" ASM_A1.ASM_A1_600,E.USERNAME AS ResponseName,ASM_A1.ASM_A1_640,ASM_A1.ASM_A1_650,ASM_A1.ASM_A1_660, ");
            strSql.Append(" ASM_A1.ASM_A1_750,ASM_A1.ASM_A1_760,ASM_A1.ASM_A1_790,ASM_A1.ASM_A1_800 as pureWorth, ");
            strSql.Append(" O.DEPTNAME AS MANAGEDEPT,P.BAS_A1_40 AS ADDSTYLE,Q.BAS_A1_40 AS EXSTSTYLE,R.BAS_A1_40 AS DANWEI,");
            strSql.Append(" F.BAS_A1_40 AS CHARATYPENAME,G.BAS_A1_40 AS STATUSDESC,H.USERNAME ");
            strSql.Append(" FROM ASM_A1 ");
            strSql.Append(" LEFT JOIN BAS_A1 F ON ASM_A1_60=F.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 G ON ASM_A1_120=G.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN DIC_A4 S ON ASM_A1_80=S.DIC_A4_10 ");
            strSql.Append(" LEFT JOIN V_USER H ON ASM_A1_110=H.USERID ");
            strSql.Append(" LEFT JOIN V_DEPT I ON ASM_A1_100=I.DEPTID ");
            strSql.Append(" LEFT JOIN V_DEPT O ON ASM_A1_160=O.DEPTID ");
            strSql.Append(" LEFT JOIN BAS_A1 P ON ASM_A1_170=P.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 Q ON ASM_A1_180=Q.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 R ON ASM_A1_250=R.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 U ON ASM_A1_320=U.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 V ON ASM_A1_330=V.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN PVD_A1 D ON ASM_A1_540=D.PVD_A1_10 ");
            strSql.Append(" LEFT JOIN V_USER E ON ASM_A1_110=E.USERID ");
            strSql.Append(" LEFT JOIN INP_R1 W ON ASM_A1.ASM_A1_10=W.INP_R1_20 ");
            strSql.Append("WHERE ");
            strSql.Append(" W.INP_R1_10=");
            strSql.Append("'").Append(SqlEscape(msquery.baseMeno1)).Append("'");
            strSql.Append(" AND W.INP_R1_30=");
            strSql.Append("'").Append(SqlEscape(msquery.baseMeno2)).Append("'");
            strSql.Append(" ORDER BY ASM_A1_10 DESC");
            DataSet tmpds = DataAccessor.ExecuteDataSet(strSql.ToString());
            strSql.Remove(0, strSql.ToString().Length);

            // Rows arrive newest first, ordered by ASM_A1_10 descending, and each value is copied
            // as text into a new result row.
            DataTable dt = tmpds.Tables[0];
            DataRow row, drNew;
            int countds = dt.Rows.Count;

            //往保修表中插入数据
            string deptIdOld = "";      //原始使用科室Id
            for (int i = 0; i < countds; i++)
            {
                row = dt.Rows[i];
                drNew = result.NewRow();

                drNew["assetId"] = row["ASSETID"].ToString();
                drNew["assetCode"] = row["ASSETCODE"].ToString();
                drNew["assetStatus"] = row["STATUS"].ToString();
                drNew["assetName"] = row["ASSETNAME"].ToString();
                drNew["charaTypeName"] = row["CHARATYPENAME"].ToString();
                drNew["statusDesc"] = row["STATUSDESC"].ToString();
                drNew["oriWorth"] = row["ORIWORTH"].ToString();
                deptIdOld = row["USEUSERID"].ToString();
                drNew["userName"] = row["USERNAME"].ToString();
                drNew["deptName"] = row["DEPTNAME"].ToString();
                drNew["insDt"] = row["INSDT"].ToString();
                drNew["modelNo"] = row["MODELNO"].ToString();
                drNew["serialNo"] = row["SERIALNO"].ToString();
                drNew["category"] = row["category"].ToString();
                drNew["pactNum"] = row["pactNum"].ToString();
                drNew["assetType"] = row["AssetType"].ToString();
                drNew["currWfmId"] = row["currWfmId"].ToString();
                drNew["pureWorth"] = row["pureWorth"].ToString();
                // Some output columns keep raw ASM_A1 names but hold looked-up names: ASM_A1_160
                // receives the management department name, ASM_A1_170 and ASM_A1_180 the BAS_A1
                // names.
                drNew["ASM_A1_90"] = row["ASTCOUNT"].ToString();
                drNew["ASM_A1_160"] = row["MANAGEDEPT"].ToString();
                drNew["ASM_A1_170"] = row["ADDSTYLE"].ToString();
                drNew["ASM_A1_180"] = row["EXSTSTYLE"].ToString();
                drNew["ASM_A1_190"] = row["ASM_A1_190"].ToString();
                drNew["DANWEI"] = row["DANWEI"].ToString();
                drNew["ASM_A1_320"] = row["ASM_A1_320"].ToString();
                drNew["ASM_A1_330"] = row["ASM_A1_330"].ToString();
                drNew["ASM_A1_420"] = row["ASM_A1_420"].ToString();
                drNew["ASM_A1_430"] = row["ASM_A1_430"].ToString();
                drNew["ASM_A1_500"] = row["USEYEAR"].ToString();
                drNew["ASM_A1_540"] = row["ASM_A1_540"].ToString();
                drNew["ASM_A1_560"] = row["MEMO"].ToString();
                drNew["ASM_A1_590"] = row["RUKU"].ToString();
                drNew["ASM_A1_600"] = row["ASM_A1_600"].ToString();
                drNew["ResponseName"] = row["ResponseName"].ToString();
                drNew["ASM_A1_640"] = row["ASM_A1_640"].ToString();
                drNew["ASM_A1_650"] = row["ASM_A1_650"].ToString();
                drNew["ASM_A1_660"] = row["ASM_A1_660"].ToString();
                drNew["ASM_A1_750"] = row["ASM_A1_750"].ToString();
                drNew["ASM_A1_760"] = row["ASM_A1_760"].ToString();
                drNew["ASM_A1_790"] = row["ASM_A1_790"].ToString();
                result.Rows.Add(drNew);
            }
            tmpds = null;
            strSql = null;

            // The result table is placed in a new DataSet as its only table.
            resultSet.Tables.Add(result);
            return resultSet;
        }


        /// <summary>
        /// 初始化Excel导入情况的查看DataTable列名
        /// </summary>
        /// <param name="dTable"></param>
        private void initAssetTableColumns(ref DataTable dTable)
        {
            // Every column is typed string, so values copied with ToString always fit. Columns
            // that GetAssetListByFlag does not fill stay DBNull in each row.
            dTable.Columns.Add("assetId", typeof(string));                  //资产ID
            dTable.Columns.Add("assetCode", typeof(string));
            dTable.Columns.Add("purId", typeof(string));
            dTable.Columns.Add("purCode", typeof(string));
            dTable.Columns.Add("assetStatus", typeof(string));               //资产状态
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
        /// 删除一行批量信封Id
        /// </summary>
        /// <param name="msTrans">信封主表Id传送实体</param>
        /// <param name="operatetype">交易号类型</param>
        /// <returns>处理结果</returns>
        public MsResult DelTransInfo(MsTrans msTrans, string operatetype)
        {
            // A null entity returns -999 at once; any other entity is passed on to delTransInfo.
            MsResult result = new MsResult();

            if (null == msTrans)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            else
            {
                result = delTransInfo(msTrans);
            }
            return result;
        }

        /// <summary>
        /// 删除一行批量信封Id Access和sql server的语法不一样
        /// </summary>
        /// <param name="msTrans">信封主表Id传送实体</param>
        /// <returns>处理结果</returns>
        private MsResult delTransInfo(MsTrans msTrans)
        {
            // Undoes an import's inserts. Assets logged with flag 0 are deleted first, because
            // that delete reads INP_R1, and only then are those INP_R1 rows removed. Rows flagged
            // 1, the updated assets, are kept. INP_A1_50 is then set to '012002' in place of the
            // '012001' written by SaveTransInfo.
            MsResult res = new MsResult();
            string dele = string.Empty;
            string getDelSql = string.Empty;
            string updateSql = string.Empty;
            int getNum = 0;
            int exeNum = 0;
            // The import ID is quoted and escaped in all three statements.
            string tempimportId = SqlEscape(msTrans.importId);
            string tempEmp = string.Empty;

            try
            {
                //删除本次导入新增的资产
                getDelSql = "delete from ASM_A1 where ASM_A1_10 in (SELECT INP_R1_20  FROM INP_R1 WHERE INP_R1_30=0 AND INP_R1_10='" + tempimportId + "')";
                DataAccessor.ExecuteNonQuery(getDelSql);

                
                dele = "delete from INP_R1  WHERE INP_R1_30=0 AND INP_R1_10='" + tempimportId + "'";
                DataAccessor.ExecuteNonQuery(dele);

                //更新信封主表状态
                updateSql = "UPDATE INP_A1 SET INP_A1_50='012002' WHERE INP_A1_10='" + tempimportId + "'";
                exeNum = DataAccessor.ExecuteNonQuery(updateSql);

                if (exeNum > 0)
                {
                    // On success resultNum is getNum, which stays 0 here, so success reports "0"
                    // with a completion message; failure reports "-1" or "-990".
                    res.resultNum = getNum.ToString();
                    res.resultMsg = "完成删除！";
                }
                else
                {
                    res.resultNum = "-1";
                    res.resultMsg = "删除失败！";
                }
                dele = null;
            }
            catch (Exception ex)
            {
                res.resultNum = "-990";
                res.resultMsg = ex.Message;
            }
            return res;
        }
        #endregion
    }
}
