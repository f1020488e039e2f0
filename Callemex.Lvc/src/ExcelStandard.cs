/*
 * Checks imported Excel rows for the item ledger and prepares the accepted ones for insert.
 * CheckExcelData validates each row through TransBLL, may create a missing top-level LVC_A4
 * category, and rejects barcodes repeated in the sheet or already in LVC_A1. Each accepted row
 * gets a new numeric assetID and a date-plus-serial assetCode. Rejected rows go to an error table
 * written to Excel, and the accepted/rejected counts are left in the shared inputrownum string.
 * The per-date serial is cached in a static Hashtable under a lock so later calls continue the
 * same sequence.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Collections;
using Callemex.Utils;
using Callemex.Asm.Message;
using System.Data.SqlClient;
using Callemex.Lvc;
using Callemex.Lvc.Message;

namespace Callemex.Lvc
{
    public class ExcelStandard : IExcelImport
    {
        /// <summary>
        /// Shared by all instances: maps a yyyyMMdd string to the last serial handed out that day,
        /// so the database is asked only for the first row of a date.
        /// </summary>
        private static Hashtable ht = new Hashtable();
        /// <summary>
        /// Also static, so the counts from the most recent CheckExcelData call are seen by every
        /// instance.
        /// </summary>
        static string _inputrownum = string.Empty;

        public ExcelStandard()
        { 
        
        }
        /// <summary>
        /// This import needs no extra SQL steps, so these IExcelImport members return empty lists.
        /// </summary>
        public List<string> ExecuteSqlLanguage()
        {
            List<string> sqlList = new List<string>();
            return sqlList;
        }
        public List<string> CleanTemporarilyField()
        {
            List<string> sqlList = new List<string>();
            return sqlList;
        }
        public List<string> DataSynchronization(string asmColumn,string tmpColumn,int maxInp)
        {
            List<string> sqlList = new List<string>();
            return sqlList;
        }
        /// <summary>
        /// Returns only the accepted rows, with the sheet's columns plus assetID and assetCode.
        /// msDicList maps temporary-table columns to sheet headers, and fileName is where the error
        /// sheet is written.
        /// </summary>
        public DataTable CheckExcelData(DataTable excelDT, List<MsLvcDict> msDicList,string fileName)
        {
            TransBLL transBll = new TransBLL();

            #region 重新赋值变量
            string useDate = String.Empty;
            string useCode = String.Empty;
            string invSerialNumber = String.Empty;
            string reserveCode = String.Empty;
            string reserveRecordNum = String.Empty;
            // count and errorCount start at -1 and are incremented before each add, so each equals
            // the index of the row just appended; the first error row is index 0.
            int count = -1;
            int errorCount = -1;
            int maxSerial = 0;
            // assetIDs continue from the current maximum: with a maximum of 500, the first
            // accepted row gets 501 and the next 502.
            int maxBarCode = transBll.GetAssetMaxID();
            // Clone copies only the column layout, so both tables start empty.
            System.Data.DataTable dtTemp = excelDT.Clone();
            System.Data.DataTable dtTempError = excelDT.Clone();
            DataColumn newDCAssetID = new DataColumn("assetID", Type.GetType("System.Int32"));
            dtTemp.Columns.Add(newDCAssetID);
            DataColumn newDCAssetCode = new DataColumn("assetCode", Type.GetType("System.String"));
            dtTemp.Columns.Add(newDCAssetCode);
            //加入错误信息的列
            DataColumn newDCErrMsg = new DataColumn("错误信息", Type.GetType("System.String"));
            dtTempError.Columns.Add(newDCErrMsg);
            #endregion
            #region "得到领用信息字段"
            string dirCode = string.Empty;
            string lableNo = string.Empty;

            // Finds the sheet headers mapped to TMP_A2_2000 (category name) and TMP_A2_590
            // (barcode). If a mapping is absent its name stays empty and that check is skipped.
            for (int i = 0; i < msDicList.Count; i++)
            {
                if (msDicList[i].tempTableColumnName.Equals("TMP_A2_2000"))
                {
                    dirCode = msDicList[i].importChineseName;
                }
                if (msDicList[i].tempTableColumnName.Equals("TMP_A2_590"))
                {
                    lableNo = msDicList[i].importChineseName;
                }
            }
            #endregion
            // Loaded once before the loop; rows with LVC_A1_130 = '1' are excluded, so barcodes
            // found only on those rows do not count as taken.
            DataTable dtCHECKASSET = DataAccessor.ExecuteDataSet("select * from LVC_A1 where LVC_A1_130<>'1'").Tables[0];

            //循环遍历临时表
            for (int i = 0; i < excelDT.Rows.Count; i++)
            {
                #region 验证一行

                DataRow dr = excelDT.Rows[i];
                // checkRecrod returns an empty string for a valid row and may change the row
                // through ref; any other text becomes the row's error message.
                string strError = transBll.checkRecrod(ref dr, msDicList);
                if (string.IsNullOrEmpty(strError))
                {
                    #region 到数据库

                    // The date key is read per row, so the cache entry is looked up for the
                    // current day.
                    string today = System.DateTime.Now.ToString("yyyyMMdd");
                    // The lock covers reading, advancing and writing back the serial, so
                    // concurrent imports sharing ht do not hand out the same number.
                    lock (ht)
                    {
                    if (getFlag(ht, today))
                    {
                        maxSerial = Convert.ToInt32(ht[today]);
                    }
                    else
                    {
                        LvcAstBLL requestProcessor = new LvcAstBLL();
                        // On the first use of a date, the start serial comes from
                        // GetMaxValueByDateTime and is cached.
                        maxSerial = requestProcessor.GetMaxValueByDateTime(today);
                        ht.Add(today, maxSerial);
                    }


                    if (dirCode != string.Empty)
                    {
                        //判断目录是否存在
                        if (dr[dirCode] != null && dr[dirCode].ToString().Trim() != string.Empty)
                        {
                            // Active categories are re-read for every row, so a category inserted
                            // for an earlier row is found and not inserted twice.
                            DataTable dirDt = Callemex.Utils.DataAccessor.ExecuteDataSet("select * from LVC_A4 where LVC_A4_110<>'1'").Tables[0];
                            // Matches on the name column LVC_A4_40, with quotes doubled for the
                            // filter expression.
                            DataRow[] dirDrs = dirDt.Select(" LVC_A4_40='" + dr[dirCode].ToString().Trim().Replace("'", "''") + "'");
                            if (dirDrs.Length == 0)
                            {
                                StringBuilder strSql = new StringBuilder();
                                int dirId = 0;
                                // The new category id comes from GetMaxId; an empty parent id
                                // makes both the layer code and the order number top-level.
                                dirId = Callemex.Utils.DataUtils.GetMaxId("LVC_A4", "LVC_A4_10");
                                string upDirTypeId = string.Empty;
                                string layCode = buildSubLayCodeByUpTypeId(upDirTypeId);
                                string order = buildSubLayOrderNo(upDirTypeId, dirId.ToString());
                                // The first item is appended to the column list and the second to
                                // the values list, so the two must line up.
                                string[] strFieldsValues = Callemex.Interface.SessionExt.GetSysFieldSQL("LVC_A4");
                                strSql.Append("INSERT INTO LVC_A4 (LVC_A4_10,LVC_A4_20,LVC_A4_30,LVC_A4_40,LVC_A4_50,LVC_A4_60,");
                                strSql.Append("LVC_A4_90,LVC_A4_100,LVC_A4_110,");
                                strSql.Append(strFieldsValues[0]).Append(" )");
                                strSql.Append(" VALUES (  ");
                                strSql.Append("'").Append(dirId.ToString()).Append("',");
                                strSql.Append("'").Append(layCode.Replace("'", "''")).Append("',");
                                strSql.Append("'',");
                                strSql.Append("'").Append(dr[dirCode].ToString().Trim().Replace("'", "''")).Append("',");
                                strSql.Append("'',");
                                strSql.Append("'").Append(order).Append("',");
                                strSql.Append("'',");
                                strSql.Append("'',");
                                // LVC_A4_110 = '0' marks the new category active, matching the '0'
                                // filter in buildSubLayOrderNo.
                                strSql.Append("'0',");
                                strSql.Append(strFieldsValues[1]).Append(")");
                                // The insert runs before the barcode checks below, so it stands
                                // even if this row is then rejected.
                                int insertnum = Callemex.Utils.DataAccessor.ExecuteNonQuery(strSql.ToString());

                            }
                        }
                    }

                    if (lableNo != string.Empty)
                    {
                        if (lableNo != string.Empty && dr[lableNo] != null && dr[lableNo].ToString().Trim() != string.Empty)
                        {
                            // The lookup counts the current row too, so more than one match means
                            // the barcode repeats in the sheet; every copy is rejected, not only
                            // the later ones.
                            DataRow[] drQuery = excelDT.Select(lableNo + "='" + dr[lableNo].ToString().Trim().Replace("'", "''") + "'");
                            //判断Excel中标签是否重复
                            if (drQuery.Length > 1)
                            {
                                errorCount++;
                                dtTempError.Rows.Add(dr.ItemArray);
                                dtTempError.Rows[errorCount]["错误信息"] = dr[lableNo].ToString().Trim() + " Execl中条码重复！";
                                // continue leaves the lock block and skips numbering, so rejected
                                // rows use no serial or id.
                                continue;
                            }
                            //判断数据库中标签是否重复
                            DataRow[] drASSET = dtCHECKASSET.Select("LVC_A1_80='" + dr[lableNo].ToString().Trim().Replace("'", "''") + "'");
                            // Any active ledger row with the same LVC_A1_80 value rejects this
                            // row.
                            if (drASSET.Length > 0)
                            {
                                errorCount++;
                                dtTempError.Rows.Add(dr.ItemArray);
                                dtTempError.Rows[errorCount]["错误信息"] = dr[lableNo].ToString().Trim() + " 数据库中条码重复！";
                                continue;
                            }
                        }
                    }
                    
                    count++;

                    // Serial and id advance only for accepted rows.
                    maxSerial = maxSerial + 1;

                    dtTemp.Rows.Add(dr.ItemArray);
                    maxBarCode = maxBarCode + 1;
                    dtTemp.Rows[count]["assetID"] = maxBarCode;
                    useDate = DateTime.Now.ToString("yyyyMMdd");
                    // The serial is padded to four digits: serial 13 gives 0013, so assetCode is
                    // the yyyyMMdd string followed by 0013. From 10000 on, it grows to five
                    // digits.
                    invSerialNumber = string.Format("{0:0000}", maxSerial);
                    dtTemp.Rows[count]["assetCode"] = useDate + invSerialNumber;

                    // Written back so the next row and later calls continue from this serial.
                    ht[today] = maxSerial;
                    }
                    #endregion
                }
                else
                {
                    // Rows failing checkRecrod are copied to the error table with its message.
                    errorCount++;
                    dtTempError.Rows.Add(dr.ItemArray);
                    dtTempError.Rows[errorCount]["错误信息"] = strError;
                }
                #endregion
            }
            // Moves the error message to the first column of the output sheet.
            dtTempError.Columns["错误信息"].SetOrdinal(0);
            #region 输出错误日志
            transBll.DataTableToExcel(dtTempError, fileName);
            #endregion
            #region 设定输出行的格式
            // Counts are stored as "accepted_rejected": 8 accepted and 2 rejected give "8_2".
            _inputrownum = dtTemp.Rows.Count.ToString() + "_" + dtTempError.Rows.Count.ToString();
            #endregion
            return dtTemp;
        }
        #region "type local method"
        /// <summary>
        /// 根据父目录ID 得到同级目录的下一个排序号
        /// </summary>
        private string buildSubLayOrderNo(string upTypeId, string typeId)
        {
            // Next display order among siblings: takes the largest LVC_A4_60 among active
            // categories at the child depth, leaving out typeId itself, and adds one, so a maximum
            // of 7 yields "8".
            string orderNo = "";
            string upTypeLayCode = getAstTypeLayCodeById(upTypeId);
            int j = upTypeLayCode.Length;
            string sql = string.Empty;
            // Top level is recognised by a four-character layer code; below a parent, children
            // start with its code and are four characters longer.
            if (string.IsNullOrEmpty(upTypeId))
            {
                sql = " SELECT MAX(LVC_A4_60) AS MAXORDER FROM LVC_A4 WHERE LVC_A4_110='0' AND LEN(LVC_A4_20)=4 AND LVC_A4_10<>" + typeId;
            }
            else
            {

                sql = " SELECT MAX(LVC_A4_60) AS MAXORDER FROM LVC_A4 WHERE LVC_A4_110='0' AND LVC_A4_20 LIKE '" + upTypeLayCode.Replace("'", "''") + "%'  AND LEN(LVC_A4_20)=" + (j + 4).ToString()
                  + " AND LVC_A4_10<>" + typeId;
            }
            string maxOrder = "";
            using (IDataReader dataReader = DataAccessor.ExecuteReader(sql))
            {
                if (dataReader.Read() && null != dataReader[0])
                {
                    maxOrder = dataReader["MAXORDER"].ToString();
                }
            }
            // With no siblings the NULL maximum reads as an empty string, so numbering starts at
            // 1.
            if (string.IsNullOrEmpty(maxOrder))
            {
                orderNo = "1";
            }
            else
            {
                orderNo = (Int32.Parse(maxOrder) + 1).ToString();
            }
            return orderNo;
        }

        /// <summary>
        /// 根据父目录ID 得到下一个子目录层次码
        /// </summary>
        private string buildSubLayCodeByUpTypeId(string upTypeId)
        {
            // Next layer code under a parent: takes the highest existing code of the child length,
            // adds one to its last four digits and pads to four. A top-level maximum of 0012 gives
            // 0013; under parent 0003 with highest child 00030005, the result is 00030006.
            string sublayCode = "";
            string upTypeLayCode = getAstTypeLayCodeById(upTypeId);
            int j = upTypeLayCode.Length;
            // Unlike the order query, this one does not filter on LVC_A4_110, so codes of inactive
            // categories are still counted.
            string sql = "SELECT LVC_A4_20 AS MAXLAYCODE FROM LVC_A4 WHERE  LVC_A4_20 LIKE '" + upTypeLayCode.Replace("'", "''")
          + "%' AND LEN(LVC_A4_20)=" + (j + 4).ToString() + " ORDER BY LVC_A4_20 DESC";
            string maxLayCode = "";
            using (IDataReader dataReader = DataAccessor.ExecuteReader(sql))
            {
                if (dataReader.Read() && null != dataReader[0])
                {
                    maxLayCode = dataReader["MAXLAYCODE"].ToString();
                }
            }
            int nextNo = 1;
            string nextLay = string.Empty;
            if (!string.IsNullOrEmpty(maxLayCode))
            {
                string lay = maxLayCode.Substring(maxLayCode.Length - 4, 4);//得到最大层次码的后面四位
                nextNo = Convert.ToInt32(lay) + 1;
            }
            // After 9999 the number becomes five digits and no longer fits the four-character
            // level.
            nextLay = string.Format("{0:0000}", nextNo);
            if (!string.IsNullOrEmpty(upTypeId))
            {
                sublayCode = upTypeLayCode + nextLay;
            }
            else
            {
                sublayCode = nextLay;
            }
            return sublayCode;
        }

        /// <summary>
        /// 根据资产类别ID 得到资产类别的层次码
        /// </summary>
        private string getAstTypeLayCodeById(string astTypeId)
        {
            string retStr = "";
            // An empty id means the top level and returns an empty code without querying.
            if (string.IsNullOrEmpty(astTypeId)) return retStr;
            // The id is placed unquoted, so it must be numeric text.
            string sql = "SELECT LVC_A4_20 AS LAYCODE FROM LVC_A4 WHERE LVC_A4_10=" + astTypeId;
            using (IDataReader dataReader = DataAccessor.ExecuteReader(sql))
            {
                if (dataReader.Read() && null != dataReader[0])
                {
                    retStr = dataReader["LAYCODE"].ToString();
                }
            }
            return retStr;
        }
        
        #endregion
        /// <summary>
        /// Exposes the static count string, so setting it affects every instance.
        /// </summary>
        public string inputrownum
        {
            get
            {
                return _inputrownum;
            }
            set
            {
                _inputrownum = value;
            }
        }
        /// <summary>
        /// Gives the same answer as ht.ContainsKey(strType); with an empty table the loop does not
        /// run and false is returned.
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
    }
}
