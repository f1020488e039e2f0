/*
 * Builds and runs SQL through DataAccessor for the import side of asset management. It lists
 * import batches (INP_A1) and turns their ids into display names, and it creates, rewrites and
 * deletes import templates (INP_A2 headers with INP_R2 detail rows). It reads uploaded Excel or
 * delimited text files into a DataSet through OLE DB, and it runs counting and max-code queries
 * over ASM_A1. Several methods return SQL text for a grid pager instead of running it. SqlEscape
 * doubles single quotes for values placed inside quoted literals, and SqlInList turns a
 * comma-separated id string into a quoted IN list. Some methods read ASP.NET session state, the
 * keys "fileType" and "LogUserInfo", so they need a live HttpContext.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 业务数据导入
    /// 描 述：业务数据导入
    /// </summary>
    public class TransSQL : ITrans
    {
        #region 导入记录
        /// <summary>
        /// 导入列表
        /// </summary>
        /// <returns></returns>
        public List<Asm.Message.MsTrans> GetTransAstList()
        {
            // The work runs in two passes. Rows are first copied into plain objects while the
            // reader is open. Names are resolved only after the reader is disposed, so each
            // lookup's query never runs while this reader is still being read.
            List<Asm.Message.MsTrans> ReturnList = new List<Asm.Message.MsTrans>();
            // Only batches whose INP_A1_100 equals 'ASM_A1' are returned, with the highest
            // INP_A1_10 first.
            string strSql = " SELECT INP_A1_10, INP_A1_20, INP_A1_30, INP_A1_40, INP_A1_50, INP_A1_60, INP_A1_70, "
                + " INP_A1_80, INP_A1_90, INP_A1_100, INP_A1_110, INP_A1_120, INP_A1_130, INP_A1_140 "
                + " FROM INP_A1 where INP_A1_100='ASM_A1'";
            strSql += "  ORDER BY INP_A1_10 DESC ";
            Asm.Message.MsTrans Msg;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    Msg = new Asm.Message.MsTrans();
                    // Every column is read by name and turned into text with ToString, so a
                    // database NULL arrives as an empty string rather than as DBNull.
                    Msg.importId = dr["INP_A1_10"].ToString();
                    Msg.upFileName = dr["INP_A1_20"].ToString();
                    Msg.saveFileName = dr["INP_A1_30"].ToString();
                    Msg.errorFileName = dr["INP_A1_40"].ToString();
                    Msg.fileState = dr["INP_A1_50"].ToString();
                    Msg.importUserId = dr["INP_A1_60"].ToString();
                    Msg.importDate = dr["INP_A1_70"].ToString();
                    Msg.importWay = dr["INP_A1_80"].ToString();
                    Msg.str90 = dr["INP_A1_90"].ToString();
                    Msg.str100 = dr["INP_A1_100"].ToString();
                    Msg.str110 = dr["INP_A1_110"].ToString();
                    Msg.str120 = dr["INP_A1_120"].ToString();
                    Msg.str130 = dr["INP_A1_130"].ToString();
                    Msg.str140 = dr["INP_A1_140"].ToString();
                    ReturnList.Add(Msg);
                    Msg = null;
                }
            }

            // Each batch costs three more queries in setTransObj, so N batches cost 1 + 3N round
            // trips. For example, 20 batches means 61 queries.
            if (ReturnList.Count > 0)
            {
                int count = ReturnList.Count;
                for (int i = 0; i < count; i++)
                {
                    Msg = ReturnList[i];
                    // Fills importUserName, fileStateName and importWayName on the same object
                    // from the ids it already holds.
                    setTransObj(ref Msg);
                }
            }

            return ReturnList;
        }

        /// <summary>
        /// 导入明细表(字段可配置)--导入列表
        /// </summary>
        /// <returns></returns>
        public List<Asm.Message.MsTrans> GetTransAstList(Callemex.Message.MsQuery msquery)
        {
            // Maps columns the same way as the parameterless overload. The WHERE clause here comes
            // wholly from msquery.queryText, and there is no 'ASM_A1' filter on INP_A1_100.
            List<Asm.Message.MsTrans> ReturnList = new List<Asm.Message.MsTrans>();

            // " 1=1 " gives the caller's fragment something to attach to. The fragment must start
            // with AND or OR, and an empty queryText yields a WHERE that keeps every row.
            string dicWhere = " 1=1 ";//查询条件
            #region 查询条件
            if (!string.IsNullOrEmpty(msquery.queryText))
            {
                // Callers write $$importType$$ in place of the real column name. For example, "
                // AND $$importType$$='x'" becomes " AND INP_A1_140='x'". The rest of the fragment
                // is appended exactly as given.
                dicWhere += msquery.queryText.Replace("$$importType$$", "INP_A1_140");
            }

            #endregion

            string strSql = " SELECT INP_A1_10, INP_A1_20, INP_A1_30, INP_A1_40, INP_A1_50, INP_A1_60, INP_A1_70, "
                + " INP_A1_80, INP_A1_90, INP_A1_100, INP_A1_110, INP_A1_120, INP_A1_130, INP_A1_140 "
                + " FROM INP_A1 where " + dicWhere + " ORDER BY INP_A1_10 DESC ";

            Asm.Message.MsTrans Msg;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    Msg = new Asm.Message.MsTrans();
                    Msg.importId = dr["INP_A1_10"].ToString();
                    Msg.upFileName = dr["INP_A1_20"].ToString();
                    Msg.saveFileName = dr["INP_A1_30"].ToString();
                    Msg.errorFileName = dr["INP_A1_40"].ToString();
                    Msg.fileState = dr["INP_A1_50"].ToString();
                    Msg.importUserId = dr["INP_A1_60"].ToString();
                    Msg.importDate = dr["INP_A1_70"].ToString();
                    Msg.importWay = dr["INP_A1_80"].ToString();
                    Msg.str90 = dr["INP_A1_90"].ToString();
                    Msg.str100 = dr["INP_A1_100"].ToString();
                    Msg.str110 = dr["INP_A1_110"].ToString();
                    Msg.str120 = dr["INP_A1_120"].ToString();
                    Msg.str130 = dr["INP_A1_130"].ToString();
                    Msg.str140 = dr["INP_A1_140"].ToString();
                    ReturnList.Add(Msg);
                    Msg = null;
                }
            }

            if (ReturnList.Count > 0)
            {
                int count = ReturnList.Count;
                for (int i = 0; i < count; i++)
                {
                    Msg = ReturnList[i];
                    setTransObj(ref Msg);
                }
            }

            return ReturnList;
        }

        /// <summary>
        /// 导入列表SQL
        /// </summary>
        /// <returns></returns>
        public string GetTransAstListSQL()
        {
            // Only returns SQL text; the caller's pager runs it. The LEFT JOINs add the operator
            // name from SYS_A1 and the state and import-way names from BAS_A1, matched on
            // BAS_A1_30. A batch with no match still appears, with NULL in those columns.
            string sql = "  SELECT INP_A1_10, INP_A1_20, INP_A1_30, INP_A1_40, INP_A1_50, INP_A1_60, INP_A1_70,  " +
                "  INP_A1_80, INP_A1_90, INP_A1_100, INP_A1_110, INP_A1_120, INP_A1_130, INP_A1_140, " +
                " U.SYS_A1_40 AS operator, S.BAS_A1_40 AS stateName,T.BAS_A1_40 AS importType " +
                " FROM INP_A1 " +
                " LEFT JOIN SYS_A1 U ON U.SYS_A1_10=INP_A1.INP_A1_60 " +
                " LEFT JOIN BAS_A1 S ON S.BAS_A1_30=INP_A1.INP_A1_50 " +
                " LEFT JOIN BAS_A1 T ON T.BAS_A1_30=INP_A1.INP_A1_80  ORDER BY INP_A1_10 DESC ";
            return sql;
        }

        /// <summary>
        /// 导入明细表(字段可配置)--导入列表(gridviewPager)SQL
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public string GetTransAstListSQL(Callemex.Message.MsQuery msquery)
        {
            // Applies the same placeholder and " 1=1 " handling as the filtered GetTransAstList
            // overload.
            string dicWhere = " 1=1 ";//查询条件
            #region 查询条件
            if (!string.IsNullOrEmpty(msquery.queryText))
            {
                dicWhere += msquery.queryText.Replace("$$importType$$", "INP_A1_140");
            }

            #endregion

            // Uses the same joins as the parameterless GetTransAstListSQL, with the caller's
            // filter placed before ORDER BY.
            string sql = "  SELECT INP_A1_10, INP_A1_20, INP_A1_30, INP_A1_40, INP_A1_50, INP_A1_60, INP_A1_70,  " +
                "  INP_A1_80, INP_A1_90, INP_A1_100, INP_A1_110, INP_A1_120, INP_A1_130, INP_A1_140, " +
                " U.SYS_A1_40 AS operator, S.BAS_A1_40 AS stateName,T.BAS_A1_40 AS importType " +
                " FROM INP_A1 " +
                " LEFT JOIN SYS_A1 U ON U.SYS_A1_10=INP_A1.INP_A1_60 " +
                " LEFT JOIN BAS_A1 S ON S.BAS_A1_30=INP_A1.INP_A1_50 " +
                " LEFT JOIN BAS_A1 T ON T.BAS_A1_30=INP_A1.INP_A1_80  where " + dicWhere + " ORDER BY INP_A1_10 DESC ";
            return sql;
        }

        /// <summary>
        /// 删除导入记录
        /// </summary>
        /// <param name="msTrans"></param>
        /// <returns></returns>
        public MsResult DelTransInfo(Asm.Message.MsTrans msTrans)
        {
            // A null argument returns -999 at once, and no database call is made.
            MsResult msResult = new MsResult();
            if (null == msTrans)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            // The result codes come from delTransInfo: "0" after the batch state is updated, "-1"
            // if no batch row matched, "-990" on an exception.
            msResult = delTransInfo(msTrans);
            return msResult;
        }

        /// <summary>
        /// 修改导入记录状态
        /// </summary>
        /// <param name="msTrans"></param>
        /// <returns></returns>
        public MsResult UpdateTransState(Asm.Message.MsTrans msTrans)
        {
            // Follows the same guard pattern as DelTransInfo; updateTransState sets the result
            // codes.
            MsResult msResult = new MsResult();
            if (null == msTrans)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            msResult = updateTransState(msTrans);
            return msResult;
        }
        #endregion

        #region 数据导入
        /// <summary>
        /// 得到字典字段
        /// </summary>
        /// <returns></returns>
        public DataSet GetAstDicList()
        {
            // Loads the dictionary rows that take part in import for ASM_A1 (DIC_B1_150=1),
            // ordered by import sequence. The columns are aliased to the names the import code
            // reads, such as tempTableColumnName.
            string _sql = string.Empty;
            string strErr = string.Empty;
            DataSet dsDic = new DataSet();
            try
            {
                _sql = "SELECT [DIC_B1_10] AS assetDictId,[DIC_B1_30] AS columnName,[DIC_B1_60] AS engName,"
                   + "[DIC_B1_70] AS columnType,[DIC_B1_140] AS importChineseName,"
                   + "[DIC_B1_160] AS importSequence,[DIC_B1_170] AS tempTableName,"
                   + "[DIC_B1_180] AS tempTableColumnName "
                   + " FROM DIC_B1 WHERE DIC_B1_150=1 AND DIC_B1_20='ASM_A1' "
                   + " ORDER  BY DIC_B1_160 ASC ";
                // Any exception is caught and kept only in a local. The method then returns the
                // empty DataSet created above, which has no tables, so callers must check
                // Tables.Count before using Tables[0].
                dsDic = DataAccessor.ExecuteDataSet(_sql);
            }
            catch (Exception ex)
            {
                strErr = ex.ToString();
            }
            _sql = null;
            return dsDic;
        }

        /// <summary>
        /// 得到字典字段
        /// </summary>
        /// <returns></returns>
        public DataSet GetAstDicList(MsQuery msquery)
        {
            string _sql = string.Empty;
            string strErr = string.Empty;
            DataSet dsDic = new DataSet();
            try
            {
                // msquery.queryText is used as the name of the flag column compared with 1, and is
                // inserted unquoted. msquery.tableName is the quoted table code. For example,
                // queryText "DIC_B1_150" with tableName "ASM_A1" gives the same query as the
                // parameterless overload.
                _sql = " SELECT [DIC_B1_10] AS assetDictId,[DIC_B1_30] AS columnName,[DIC_B1_60] AS engName, "
                    + "[DIC_B1_70] AS columnType,[DIC_B1_140] AS importChineseName,"
                    + "[DIC_B1_160] AS importSequence, [DIC_B1_170] AS tempTableName,"
                    + "[DIC_B1_180] AS tempTableColumnName "
                    + " FROM DIC_B1 "
                    + " WHERE " + msquery.queryText + "=1 AND DIC_B1_20='" + SqlEscape(msquery.tableName) + "' "
                    + " ORDER  BY DIC_B1_160 ASC ";
                dsDic = DataAccessor.ExecuteDataSet(_sql);
            }
            catch (Exception ex)
            {
                strErr = ex.ToString();
            }
            _sql = null;
            return dsDic;
        }

        /// <summary>
        /// 从EXCEL读取数据到DataSet中
        /// </summary>
        /// <param name="sExcelPath"></param>
        /// <param name="sSheetName"></param>
        /// <returns></returns>
        public DataSet GetExcelToDS(string sExcelPath, string sSheetName)
        {
            // Reads the upload's extension from session key "fileType". If that key is missing,
            // ToString throws here, before the try, so the exception reaches the caller.
            DataSet ds = new DataSet();
            string fType = HttpContext.Current.Session["fileType"].ToString();
            OleDbConnection myConn = null;
            try
            {
                // The check ignores case through ToUpper. Any extension other than .xls or .xlsx,
                // such as .csv, takes the delimited-text branch below.
                if (fType.ToUpper() == ".XLS" || fType.ToUpper() == ".XLSX") 
                {
                    // The caller's sSheetName is replaced by the first table name that
                    // getSheetNames reports. If that call fails it returns exception text instead,
                    // the select below then fails, and the method returns null.
                    sSheetName = getSheetNames(sExcelPath, fType);
                    // 获取可用的数据链接字符串
                    #region

                    string strCon = string.Empty; ;
                    if (fType.ToUpper() == ".XLS")
                    {
                        // .xls files open through Jet 4.0 with IMEX=1, which reads columns of
                        // mixed type as text. HDR is not set, so the provider's default of
                        // treating the first row as headers applies.
                        strCon = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                            "Data Source=" + sExcelPath + ";" + "Extended Properties=\"Excel 8.0;IMEX=1;\"";
                    }
                    else if (fType.ToUpper() == ".XLSX")
                    {
                        // .xlsx files open through ACE 12.0 with an explicit HDR=Yes. There is no
                        // IMEX=1, so mixed-type columns are not forced to text as they are in the
                        // .xls branch.
                        strCon = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + sExcelPath
                            + ";Extended Properties=\"Excel 12.0;HDR=Yes;\"";
                    }
                    #endregion

                    // The Excel connection is left closed here. OleDbDataAdapter.Fill opens a
                    // closed connection itself and closes it again when it finishes.
                    myConn = new OleDbConnection(strCon);
                }
                else
                {
                    int pos = sExcelPath.LastIndexOf('\\');
                    string sFolderName = sExcelPath.Substring(0, pos);
                    sSheetName = sExcelPath.Substring(pos + 1);
                    myConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                        + sFolderName + ";Extended Properties='Text;FMT=Delimited;HDR=YES;'");
                    // This branch opens the connection itself. Fill leaves a connection it did not
                    // open still open, so the Close in finally is what closes it.
                    myConn.Open();
                }
                OleDbCommand myCommand = new OleDbCommand();
                myCommand.Connection = myConn;
                // Brackets are needed because Excel sheet names end in '$' and text file names
                // contain '.', and neither can appear bare as a table name.
                myCommand.CommandText = "select * from [" + sSheetName + "]";
                myCommand.CommandType = CommandType.Text;
                OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(myCommand);
                // Data always lands in a table named "Excel", with column names taken from the
                // header row. Callers read ds.Tables["Excel"].
                myDataAdapter.Fill(ds, "Excel");
            }
            catch
            {
                myConn.Close();
                // Any failure turns the result into null rather than an empty DataSet, so callers
                // must test for null.
                ds = null;
            }
            finally
            {
                // OleDbConnection.Close may be called more than once; a second call does nothing.
                myConn.Close();
            }
            return ds;
        }

        /// <summary>
        /// 多版本Excel读取
        /// </summary>
        /// <param name="sExcelPath"></param>
        /// <param name="sSheetName"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public DataSet GetExcelToDS(string sExcelPath, string sSheetName, string fileType)
        {
            // Works like the two-argument overload, but the extension is passed in, so this
            // overload does not need session state.
            DataSet ds = new DataSet();
            OleDbConnection myConn = null;
            try
            {
                if (fileType.ToUpper() == ".XLS" || fileType.ToUpper() == ".XLSX")
                {
                    sSheetName = getSheetNames(sExcelPath, fileType);

                    #region

                    string strCon = string.Empty; ;
                    if (fileType.ToUpper() == ".XLS")
                    {
                        strCon = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                            "Data Source=" + sExcelPath + ";" + "Extended Properties=\"Excel 8.0;IMEX=1;\"";
                    }
                    else if (fileType.ToUpper() == ".XLSX")
                    {
                        strCon = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + sExcelPath
                            + ";Extended Properties=\"Excel 12.0;HDR=Yes;\"";
                    }
                    #endregion

                    myConn = new OleDbConnection(strCon);
                }
                else
                {
                    int pos = sExcelPath.LastIndexOf('\\');
                    string sFolderName = sExcelPath.Substring(0, pos);
                    sSheetName = sExcelPath.Substring(pos + 1);
                    myConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                        + sFolderName + ";Extended Properties='Text;FMT=Delimited;HDR=YES;'");
                    myConn.Open();
                }
                OleDbCommand myCommand = new OleDbCommand();
                myCommand.Connection = myConn;
                myCommand.CommandText = "select * from [" + sSheetName + "]";
                myCommand.CommandType = CommandType.Text;
                OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(myCommand);
                myDataAdapter.Fill(ds, "Excel");
            }
            catch
            {
                myConn.Close();
                ds = null;
            }
            finally
            {
                myConn.Close();
            }
            return ds;
        }

        /// <summary>
        /// 得到模板
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        public DataSet GetTempToDS(string tempID)
        {

            // Returns the detail rows of one template: the dictionary id each file column maps to,
            // and that column's name in the file. No ORDER BY is given, so the row order is not
            // fixed.
            string tempSQL = "SELECT INP_R2_20 AS assetID,INP_R2_30 AS tempName " +
                " FROM INP_R2 WHERE INP_R2_10='" + SqlEscape(tempID) + "'";
            return DataAccessor.ExecuteDataSet(tempSQL);
        }

        /// <summary>
        /// 读取EXCEL的sheetname
        /// </summary>
        /// <param name="strExcelFileName"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public string getSheetNames(string strExcelFileName, string fileType)
        {
            // Returns the name of the first table the provider lists in the workbook, such as a
            // sheet name ending in '$'. On any exception it returns the exception text instead of
            // null, so a caller cannot tell an error from a name by its type.
            string strErr = string.Empty;
            string strConn = string.Empty;

            try
            {
                // Only ".XLS" uses Jet. Every other value, including ".XLSX", goes to ACE. No HDR
                // or IMEX is set here because only the schema is read.
                if (fileType.ToUpper() == ".XLS")
                {
                    strConn = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                    "Data Source=" + strExcelFileName.Trim() + ";" +
                    "Extended Properties=Excel 8.0;";
                }
                else
                {
                    strConn = "Provider=Microsoft.ACE.OLEDB.12.0;" +
                    "Data Source=" + strExcelFileName.Trim() + ";" +
                    "Extended Properties=Excel 12.0;";
                }
                OleDbConnection conn = new OleDbConnection(strConn);
                conn.Open();

                // The restriction array keeps only entries of type TABLE. Rows[0] is whichever one
                // the provider lists first, and a workbook with no such entry makes Rows[0] throw,
                // which comes back as error text.
                DataTable sheetNames = conn.GetOleDbSchemaTable(
                    OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                strErr = sheetNames.Rows[0]["TABLE_NAME"].ToString();
                conn.Close();
                sheetNames = null;
                conn = null; ;
                return strErr;
            }
            catch (Exception ex)
            {
                strErr = ex.ToString();
                return strErr;
            }
        }

        /// <summary>
        /// 最大的资产编码
        /// </summary>
        /// <returns></returns>
        public int GetAssetMaxID()
        {
            // Returns one less than the value DataUtils.GetMaxId gives for ASM_A1_10.
            // saveNewTemple uses that same helper's value directly as the key of a new INP_A2 row.
            int Max = DataUtils.GetMaxId("ASM_A1", "ASM_A1_10");
            return Max - 1;
        }

        /// <summary>
        /// 检查是否包含2006字段
        /// </summary>
        /// <param name="msDictList"></param>
        /// <returns></returns>
        private bool HasExistField2006(List<MsAssetDict> msDictList)
        {
            // Scans for the first dictionary entry mapped to temp column TMP_A2_2006 and stops
            // there. An empty list returns false.
            bool hasExistFiled2006 = false;
            int msDictCount = msDictList.Count;
            for (int i = 0; i < msDictCount; i++)
            {
                if (msDictList[i].tempTableColumnName == "TMP_A2_2006")
                {
                    hasExistFiled2006 = true;
                    break;
                }
            }
            return hasExistFiled2006;
        }

        /// <summary>
        /// 检查是否包含770字段
        /// </summary>
        /// <param name="msDictList"></param>
        /// <returns></returns>
        private bool HasExistField770(List<MsAssetDict> msDictList)
        {
            // Uses the same scan as HasExistField2006, but looks for TMP_A2_770. The local
            // variable name is reused from that method.
            bool hasExistFiled2006 = false;
            int msDictCount = msDictList.Count;
            for (int i = 0; i < msDictCount; i++)
            {
                if (msDictList[i].tempTableColumnName == "TMP_A2_770")//自购
                {
                    hasExistFiled2006 = true;
                    break;
                }
            }
            return hasExistFiled2006;
        }

        /// <summary>
        /// 更新模板
        /// </summary>
        /// <param name="msTemp"></param>
        /// <param name="msTempRelList"></param>
        /// <param name="_templateId"></param>
        /// <returns></returns>
        public MsResult UpdateTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList, string _templateId)
        {
            // The id to update comes from looking up msTemp.tempName, not from _templateId. If no
            // template has that name, tempID is 0 and the update statements target INP_A2_10 = 0.
            MsResult msResult = new MsResult();
            int tempID = getTempIDByName(msTemp);
            msResult = updateTemple(msTemp, msTempRelList, tempID);
            return msResult;
        }

        /// <summary>
        /// 模板验证
        /// </summary>
        /// <param name="msTemp"></param>
        /// <returns></returns>
        public bool CheckTemplate(MsInputTemp msTemp)
        {
            // Returns true when no template already has msTemp.tempName, so a true result means
            // the name can be used.
            return getCheckTemplate(msTemp);
        }

        /// <summary>
        /// 保存新模板
        /// </summary>
        /// <param name="msTemp"></param>
        /// <param name="msTempRelList"></param>
        /// <returns></returns>
        public MsResult SaveTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList)
        {
            return saveNewTemple(msTemp, msTempRelList);
        }

        /// <summary>
        /// 判断重复名称(第一代模板确认查重)
        /// </summary>
        /// <param name="strCname"></param>
        /// <param name="strID"></param>
        /// <returns></returns>
        public string GetCheckTempName(string strCname, string strID)
        {
            // Returns the file column name stored for dictionary id strCname in template strID.
            // strCname is compared with DIC_B1_10, the dictionary id. The result is empty when
            // nothing matches.
            string strTableName = string.Empty;
            string strText = "SELECT INP_R2_30 FROM DIC_B1,INP_R2 WHERE INP_R2_20=DIC_B1_10 AND INP_R2_10='"
                + SqlEscape(strID) + "' AND DIC_B1_10='" + SqlEscape(strCname) + "'";
            IDataReader dr = DataAccessor.ExecuteReader(strText);
            try
            {
                // Each row overwrites the previous one, so when several rows match, the last row
                // read wins.
                while (dr.Read())
                {
                    strTableName = dr["INP_R2_30"].ToString();
                }
            }
            finally
            {
                // Disposing in finally releases the reader even when Read or a column access
                // throws.
                if (dr != null)
                    dr.Dispose();
            }
            return strTableName;
        }

        /// <summary>
        /// 获取模板下拉列表
        /// </summary>
        /// <returns></returns>
        public List<DictLib> GetAllTempName()
        {
            // Each template becomes one DictLib built with the name first and the id second, in
            // the database's order, since there is no ORDER BY.
            List<DictLib> dictlist = new List<DictLib>();
            string strText = "SELECT INP_A2_10 AS TEMPID,INP_A2_20 AS TEMPNAME FROM INP_A2 ";
            string tempID = "", textName = "";
            DictLib msDict;
            IDataReader dr = DataAccessor.ExecuteReader(strText);
            try
            {
                while (dr.Read())
                {
                    tempID = dr["TEMPID"].ToString();
                    textName = dr["TEMPNAME"].ToString();
                    msDict = new DictLib(textName, tempID);
                    dictlist.Add(msDict);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
            return dictlist;
        }

        /// <summary>
        /// 获取模板下拉列表
        /// </summary>
        /// <param name="tempType">模板类型0 模型模板 1列表模板</param>
        /// <returns></returns>
        public List<DictLib> GetAllTempName(string tempType)
        {
            List<DictLib> dictlist = new List<DictLib>();
            string strText = string.Empty;
            // A null or empty tempType drops the INP_A2_40 filter, so every template is returned.
            if (!string.IsNullOrEmpty(tempType))
            {
                strText = "SELECT INP_A2_10 AS TEMPID,INP_A2_20 AS TEMPNAME FROM INP_A2 WHERE INP_A2_40='" + SqlEscape(tempType) + "' ";
            }
            else
            {
                strText = "SELECT INP_A2_10 AS TEMPID,INP_A2_20 AS TEMPNAME FROM INP_A2 ";
            }
            string tempID = "", textName = "";
            DictLib msDict;
            IDataReader dr = DataAccessor.ExecuteReader(strText);
            try
            {
                while (dr.Read())
                {
                    tempID = dr["TEMPID"].ToString();
                    textName = dr["TEMPNAME"].ToString();
                    msDict = new DictLib(textName, tempID);
                    dictlist.Add(msDict);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
            return dictlist;
        }

        /// <summary>
        /// 获取分组的资产名称或编码
        /// </summary>
        /// <returns></returns>
        public Hashtable GetAssetType()
        {
            // Lists categories whose DIC_A4_20 starts with '0002' and is longer than 8 characters.
            // For each one it sums ASM_A1_90 over assets in that category, one query per category.
            // The Hashtable is keyed by DIC_A4_30, and Add throws ArgumentException if two rows
            // share a DIC_A4_30.
            Hashtable ht = new Hashtable();
            DataTable dt = new DataTable();
            string typeName = string.Empty;
            string TypeID = string.Empty;//分类主键
            int typeCount = 0;//占有量
            string sqlSelAll = "select DIC_A4_10,DIC_A4_30 from DIC_A4 where DIC_A4_20 like '0002%' and len(DIC_A4_20)>8 ";
            dt = DataAccessor.ExecuteDataSet(sqlSelAll).Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                typeName = dt.Rows[i]["DIC_A4_30"].ToString();
                TypeID = dt.Rows[i]["DIC_A4_10"].ToString();
                typeCount = GetAssetTypeValue(TypeID);
                ht.Add(typeName, typeCount);
            }
            return ht;

        }

        public Hashtable GetAssetTypeXZ()
        {

            // Takes only categories whose DIC_A4_30 is exactly two characters long. For each,
            // GetAssetTypeValueByCode totals every category whose DIC_A4_30 starts with those two
            // characters. For example, "01" sums assets in "01", "0101" and "010203". A duplicate
            // key makes Add throw.
            Hashtable ht = new Hashtable();
            DataTable dt = new DataTable();
            string typeName = string.Empty;
            string TypeID = string.Empty;//分类主键
            int typeCount = 0;//占有量
            string sqlSelAll = "select DIC_A4_10,DIC_A4_30 from DIC_A4 where len(DIC_A4_30)=2 ";
            dt = DataAccessor.ExecuteDataSet(sqlSelAll).Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                typeName = dt.Rows[i]["DIC_A4_30"].ToString();
                TypeID = dt.Rows[i]["DIC_A4_10"].ToString();
                typeCount = GetAssetTypeValueByCode(typeName);
                ht.Add(typeName, typeCount);
            }
            return ht;

        }

        /// <summary>取股权代码及占用量
        /// 
        /// </summary>
        /// <returns></returns>
        public Hashtable GetStockCode()
        {
            // Keys the result by PRJ_A1_20 for rows with PRJ_A1_80=0. Each value is the ASM_A1_90
            // total of assets whose ASM_A1_900 holds that row's PRJ_A1_10. One query runs per row,
            // and a duplicate PRJ_A1_20 makes Add throw.
            Hashtable ht = new Hashtable();
            DataTable dt = new DataTable();
            string typeName = string.Empty;
            string sOID = string.Empty;//股权ID
            int typeCount = 0;//占有量
            string sqlSelAll = "select PRJ_A1_10,PRJ_A1_20 from PRJ_A1 where PRJ_A1_80=0 ";
            dt = DataAccessor.ExecuteDataSet(sqlSelAll).Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                typeName = dt.Rows[i]["PRJ_A1_20"].ToString();
                sOID = dt.Rows[i]["PRJ_A1_10"].ToString();
                typeCount = GetStockCodeValue(sOID);
                ht.Add(typeName, typeCount);
            }
            return ht;
        }

        /// <summary>
        /// 检查模板名称是否重复
        /// </summary>
        /// <param name="msTemp"></param>
        private bool getCheckTemplate(MsInputTemp msTemp)
        {
            // Matches the name exactly as the database collation compares text. Any existing row
            // makes the result false.
            bool IsRightTempName = false;
            string sql = "SELECT INP_A2_10 FROM INP_A2 WHERE INP_A2_20='" + SqlEscape(msTemp.tempName) + "'";
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                IsRightTempName = false;
            }
            else
            {
                IsRightTempName = true;
            }
            return IsRightTempName;
        }

        /// <summary>
        /// 根据模板名称取得模板ID
        /// </summary>
        /// <param name="msTemp"></param>
        /// <returns></returns>
        private int getTempIDByName(MsInputTemp msTemp)
        {
            // Returns 0 when the name is not found, and the last row read when several match.
            // Convert.ToInt32 throws if the stored id is not numeric.
            int tempID = 0;
            string sql = "SELECT INP_A2_10 FROM INP_A2 WHERE INP_A2_20='" + SqlEscape(msTemp.tempName) + "'";
            using (IDataReader drTem = DataAccessor.ExecuteReader(sql))
            {
                while (drTem.Read())
                {
                    tempID = Convert.ToInt32(drTem["INP_A2_10"].ToString());
                }
            }
            return tempID;
        }

        /// <summary>
        /// 保存新模板
        /// </summary>
        /// <param name="msTemp"></param>
        /// <param name="msTempRelList"></param>
        /// <returns></returns>
        private MsResult saveNewTemple(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList)
        {
            // Builds every statement first and runs them as one list. First comes the INP_A2
            // header, then one INP_R2 row per relation, or one placeholder row when the list is
            // null. The result codes are "1" for a positive count, "-1" for zero and "-990" on an
            // exception.
            MsResult msResult = new MsResult();
            List<string> sqlList = new List<string>();
            LoginUser lgu = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            StringBuilder sb = new StringBuilder();
            // GetSysFieldSQL gives two parts: [0] is added to the column list and [1] to the
            // VALUES list. Both must name the same number of fields in the same order.
            string[] strField = SessionExt.GetSysFieldSQL("INP_A2");
            // The value from GetMaxId is used as the new template's key and written into the
            // header row and every detail row below.
            int tempID = DataUtils.GetMaxId("INP_A2", "INP_A2_10");//新增得到最大的ID
            // createDate is written onto the caller's msTemp, so the caller can read the saved
            // timestamp after the call.
            msTemp.createDate = DateLib.GetSysCurDateTime(FormatType.second);

            sb.Append("INSERT INTO INP_A2");
            sb.Append("(INP_A2_10,INP_A2_20,INP_A2_30,INP_A2_40,INP_A2_50,INP_A2_60, ");
            sb.Append(strField[0]).Append(" )");
            sb.Append(" VALUES (");
            sb.Append("'").Append(tempID).Append("',");
            sb.Append("'").Append(SqlEscape(msTemp.tempName)).Append("',");
            // INP_A2_30 is always stored as an empty string.
            sb.Append("'").Append("',");
            sb.Append("'").Append(msTemp.tempType).Append("',");
            sb.Append("'").Append(lgu.UserId).Append("',");
            sb.Append("'").Append(msTemp.createDate).Append("',");
            sb.Append(strField[1]).Append(")");

            sqlList.Add(sb.ToString());
            sb.Remove(0, sb.ToString().Length);
            // Each detail row holds the template id, the dictionary id found from baseMeno1 (table
            // code) and assetDictId (temp column name), and the file's column name. getDicID
            // returns 0 when nothing matches, and the row is still inserted with dictionary id 0.
            if (msTempRelList != null)
            {
                for (int i = 0; i < msTempRelList.Count; i++)
                {
                    int tempDicID = getDicID(msTempRelList[i].baseMeno1, msTempRelList[i].assetDictId);
                    sb.Append("INSERT INTO INP_R2(INP_R2_10,INP_R2_20,INP_R2_30) ");
                    sb.Append(" VALUES (");
                    sb.Append("'").Append(tempID).Append("',");
                    sb.Append("'").Append(tempDicID).Append("',");
                    sb.Append("'").Append(SqlEscape(msTempRelList[i].inputColmnName)).Append("')");
                    sqlList.Add(sb.ToString());
                    sb.Remove(0, sb.ToString().Length);
                }
            }
            else
            {
                // A null list still writes one detail row, with empty dictionary id and column
                // name. An empty but non-null list writes no detail rows at all.
                sb.Append("INSERT INTO INP_R2(INP_R2_10,INP_R2_20,INP_R2_30) ");
                sb.Append(" VALUES (");
                sb.Append("'").Append(tempID).Append("',");
                sb.Append("'").Append("',");
                sb.Append("'").Append("')");
                sqlList.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);
            }
            SqlConnection conn = new SqlConnection(DataAccessor.ConnectionString);
            conn.Open();
            SqlTransaction tran = conn.BeginTransaction();
            SqlCommand command = new SqlCommand();
            command.Transaction = tran;
            try
            {
                // Success depends only on the count DataAccessor.ExecuteNonQuery returns for the
                // whole list. An exception message is passed back in resultMsg.
                int cnt = DataAccessor.ExecuteNonQuery(sqlList);
                if (cnt > 0)
                {
                    msResult.resultNum = "1";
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
                tran.Rollback();
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                sqlList = null;
                sb = null;
            }
            finally
            {
                conn.Close();
            }
            sqlList = null;
            sb = null;
            return msResult;
        }

        /// <summary>
        /// 获取字典ID
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="assetDictId"></param>
        /// <returns></returns>
        private int getDicID(string tableName, string assetDictId)
        {
            // Finds the dictionary id whose temp column (DIC_B1_180) and table code (DIC_B1_20)
            // both match. It returns 0 when there is no match, and the last row read when there
            // are several.
            int dicID = 0;
            string strSQL = "SELECT DIC_B1_10 FROM DIC_B1 WHERE DIC_B1_180='" + SqlEscape(assetDictId) + "' AND DIC_B1_20='" + SqlEscape(tableName) + "'";
            IDataReader dr = DataAccessor.ExecuteReader(strSQL);
            try
            {
                while (dr.Read())
                {
                    dicID = Convert.ToInt32(dr["DIC_B1_10"].ToString());
                }

            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
            return dicID;
        }

        /// <summary>
        /// 更新模板
        /// </summary>
        /// <param name="msTemp"></param>
        /// <param name="msTempRelList"></param>
        /// <param name="tempID"></param>
        /// <returns></returns>
        private MsResult updateTemple(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList, int tempID)
        {
            // The statements run in a fixed order: stamp the header, delete every old detail row,
            // then insert the new ones. If the delete came after the inserts, the new rows would
            // be removed as well. The template's name and type are not changed.
            MsResult msResult = new MsResult();
            List<string> sqlList = new List<string>();
            LoginUser lgu = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            StringBuilder sb = new StringBuilder();
            string[] strField = SessionExt.GetSysFieldSQL("INP_A2");
            msTemp.createDate = DateLib.GetSysCurDateTime(FormatType.second);
            //修改日期
            sb.Append("UPDATE INP_A2 SET INP_A2_50='" + lgu.UserId + "',INP_A2_60='" + msTemp.createDate + "' WHERE INP_A2_10=" + tempID);
            sqlList.Add(sb.ToString());
            //先删除相应的模板明细
            sb.Remove(0, sb.ToString().Length);
            // T-SQL accepts DELETE without FROM. This removes every detail row of the template.
            sb.Append("DELETE INP_R2 WHERE INP_R2_10=" + tempID);
            sqlList.Add(sb.ToString());
            //重新插入模板明细
            sb.Remove(0, sb.ToString().Length);
            // Detail rows are rebuilt by the same rules as saveNewTemple, including the
            // placeholder row for a null list.
            if (msTempRelList != null)
            {
                for (int i = 0; i < msTempRelList.Count; i++)
                {
                    int tempDicID = getDicID(msTempRelList[i].baseMeno1, msTempRelList[i].assetDictId);
                    sb.Append("INSERT INTO INP_R2(INP_R2_10,INP_R2_20,INP_R2_30) ");
                    sb.Append(" VALUES (");
                    sb.Append("'").Append(tempID).Append("',");
                    sb.Append("'").Append(tempDicID).Append("',");
                    sb.Append("'").Append(SqlEscape(msTempRelList[i].inputColmnName)).Append("')");
                    sqlList.Add(sb.ToString());
                    sb.Remove(0, sb.ToString().Length);
                }
            }
            else
            {
                sb.Append("INSERT INTO INP_R2(INP_R2_10,INP_R2_20,INP_R2_30) ");
                sb.Append(" VALUES (");
                sb.Append("'").Append(tempID).Append("',");
                sb.Append("'").Append("',");
                sb.Append("'").Append("')");
                sqlList.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);
            }
            SqlConnection conn = new SqlConnection(DataAccessor.ConnectionString);
            conn.Open();
            SqlTransaction tran = conn.BeginTransaction();
            SqlCommand command = new SqlCommand();
            command.Transaction = tran;
            try
            {
                // Uses the same result codes as saveNewTemple: "1", "-1" or "-990".
                int cnt = DataAccessor.ExecuteNonQuery(sqlList);
                if (cnt > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "更新成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "更新失败！";
                }
            }
            catch (Exception ex)
            {
                tran.Rollback();
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                sqlList = null;
                sb = null;
            }
            finally
            {
                conn.Close();
            }
            sqlList = null;
            sb = null;
            return msResult;
        }

        /// <summary>
        /// 设置导入对象
        /// </summary>
        /// <param name="msTrans"></param>
        private void setTransObj(ref Asm.Message.MsTrans msTrans)
        {
            // Runs three separate lookups. An id with no match leaves the matching name field as
            // an empty string.
            string impuserid = msTrans.importUserId;
            string filestate = msTrans.fileState;
            string impway = msTrans.importWay;
            msTrans.importUserName = getImportUserName(impuserid);
            msTrans.fileStateName = getFileStateName(filestate);
            msTrans.importWayName = getImportWayName(impway);
        }

        /// <summary>
        /// 得到导入用户名
        /// </summary>
        /// <param name="importUserId"></param>
        /// <returns></returns>
        private string getImportUserName(string importUserId)
        {
            string importUserName = "";
            // Reads the name from V_USER. When several rows match, the last one read wins; when
            // none match, the result is "".
            string strSql = "SELECT USERNAME FROM V_USER WHERE USERID='" + SqlEscape(importUserId) + "'";
            using (IDataReader drUser = DataAccessor.ExecuteReader(strSql))
            {
                while (drUser.Read())
                {
                    importUserName = drUser["USERNAME"].ToString();
                }
            }
            return importUserName;
        }

        /// <summary>
        /// 得到导入文件状态
        /// </summary>
        /// <param name="fileStateId"></param>
        /// <returns></returns>
        private string getFileStateName(string fileStateId)
        {
            string fileStateName = "";
            // The lookup is limited to BAS_A1 group '012'. The joins in GetTransAstListSQL match
            // BAS_A1_30 alone, without a group.
            string strSql = "SELECT BAS_A1_40 FROM BAS_A1 WHERE BAS_A1_20='012'  AND BAS_A1_30='" + SqlEscape(fileStateId) + "'";
            using (IDataReader drFileState = DataAccessor.ExecuteReader(strSql))
            {
                while (drFileState.Read())
                {
                    fileStateName = drFileState["BAS_A1_40"].ToString();
                }
            }
            return fileStateName;
        }

        /// <summary>
        /// 得到导入方式
        /// </summary>
        /// <param name="importWayId"></param>
        /// <returns></returns>
        private string getImportWayName(string importWayId)
        {
            string importWayName = "";
            // Uses the same lookup shape as getFileStateName, but in BAS_A1 group '026'.
            string strSql = "SELECT BAS_A1_40 FROM BAS_A1 WHERE BAS_A1_20='026'  AND BAS_A1_30='" + SqlEscape(importWayId) + "'";
            using (IDataReader drimportWay = DataAccessor.ExecuteReader(strSql))
            {
                while (drimportWay.Read())
                {
                    importWayName = drimportWay["BAS_A1_40"].ToString();
                }
            }
            return importWayName;
        }

        /// <summary>
        /// 删除导入记录处理资产处理状态的
        /// </summary>
        /// <param name="msTrans"></param>
        /// <returns></returns>
        private MsResult delTransInfo(Asm.Message.MsTrans msTrans)
        {
            // Deletes the assets linked to the batch through INP_R1 rows with INP_R1_30=0, then
            // those link rows, then sets the batch state to '012002'. The INP_A1 row itself stays.
            // Each statement runs on its own, so an exception part-way leaves the deletions
            // already made in place and reports -990.
            MsResult msResult = new MsResult();
            string sql = string.Empty;
            string strSQL = string.Empty;
            string sqlUpdate = string.Empty;
            int resultNum = 0;
            int intResult = 0;
            string impID = msTrans.importId;
            string assetID = string.Empty;
            try
            {
                string selastbh = "SELECT INP_R1_20  FROM INP_R1 WHERE INP_R1_30=0 AND INP_R1_10='" + SqlEscape(impID) + "'";
                DataSet dsAst = DataAccessor.ExecuteDataSet(selastbh);
                for (int i = 0; i < dsAst.Tables[0].Rows.Count; i++)
                {
                    assetID = dsAst.Tables[0].Rows[i][0].ToString();
                    // Issues one DELETE per linked asset, so N linked assets cost N + 3 statements
                    // in all, counting the select.
                    strSQL = "delete from ASM_A1 where ASM_A1_10='" + SqlEscape(assetID) + "'";
                    DataAccessor.ExecuteNonQuery(strSQL);
                }
                //删除检索号生成时的临时导入资产
                sql = "delete from INP_R1  WHERE INP_R1_30=0 AND INP_R1_10='" + SqlEscape(impID) + "'";
                DataAccessor.ExecuteNonQuery(sql);
                //修改状态
                sqlUpdate = "UPDATE INP_A1 SET INP_A1_50='012002' WHERE INP_A1_10='" + SqlEscape(impID) + "'";
                intResult = DataAccessor.ExecuteNonQuery(sqlUpdate);
                // Success is judged only by the state UPDATE touching at least one INP_A1 row.
                if (intResult > 0)
                {
                    // resultNum is never changed from 0, so success here is reported as "0", not
                    // the "1" the template methods use.
                    msResult.resultNum = resultNum.ToString();
                    msResult.resultMsg = "完成删除！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }
                sql = null;
            }
            catch (Exception erR)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = erR.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 修改导入记录状态
        /// </summary>
        /// <param name="msTrans"></param>
        /// <returns></returns>
        private MsResult updateTransState(Asm.Message.MsTrans msTrans)
        {

            // Sets the batch state to '012003'. The result codes follow delTransInfo: "0" on
            // success, "-1" when no row matched, "-990" on an exception.
            MsResult msResult = new MsResult();
            string sqlUpdate = string.Empty;
            int resultNum = 0;
            try
            {
                string impID = msTrans.importId;
                sqlUpdate = "UPDATE INP_A1 SET INP_A1_50='012003' WHERE INP_A1_10='" + SqlEscape(impID) + "'";
                int intResult = DataAccessor.ExecuteNonQuery(sqlUpdate);
                if (intResult > 0)
                {
                    msResult.resultNum = resultNum.ToString();
                    msResult.resultMsg = "完成！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "操作失败！";
                }
                sqlUpdate = null;
            }
            catch (Exception erR)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = erR.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 取得资产类别占有量
        /// </summary>
        /// <returns></returns>
        private int GetAssetTypeValue(string typeID)
        {
            // isnull turns an empty sum into 0, so a category with no assets returns 0 instead of
            // failing in Convert.ToInt32. A decimal sum is rounded to the nearest even integer;
            // for example 2.5 becomes 2.
            string strText = " SELECT isnull(sum(asm_a1_90),0) AS typecount "
                      + " FROM asm_a1 WHERE asm_a1_80='" + SqlEscape(typeID) + "'";
            object obj = DataAccessor.ExecuteScalar(strText);
            return Convert.ToInt32(obj);
        }

        private int GetAssetTypeValueByCode(string typeCode)
        {
            // The LIKE prefix counts the code's own category and every category whose code extends
            // it.
            string strText = " SELECT isnull(sum(asm_a1_90),0) AS typecount "
                     + " FROM asm_a1 WHERE asm_a1_80 in (select DIC_A4_10 from DIC_A4 where DIC_A4_30 like '" + SqlEscape(typeCode) + "%')";
            object obj = DataAccessor.ExecuteScalar(strText);
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// 取得仃权类别占有量
        /// </summary>
        /// <param name="typeID">股权ID</param>
        /// <returns></returns>
        private int GetStockCodeValue(string typeID)
        {
            // Totals ASM_A1_90 for assets whose ASM_A1_900 holds the given id, and returns 0 when
            // there are none.
            string strText = " SELECT isnull(sum(asm_a1_90),0) AS stockcount "
                      + " FROM asm_a1 WHERE asm_a1_900='" + SqlEscape(typeID) + "'";
            object obj = DataAccessor.ExecuteScalar(strText);
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// 根据机构/部门名称获取机构/部门编码值
        /// </summary>
        /// <param name="deptName"></param>
        /// <returns></returns>
        public string GetDeptCodeByDeptName(string deptName)
        { 
            // Convert.ToString turns null into "" and DBNull into "", so an unknown department
            // name yields an empty string instead of throwing.
            object deptCode = DataAccessor.ExecuteScalar("select sys_a2_80 from SYS_A2 where SYS_A2_20='" + SqlEscape(deptName) + "'");
            return Convert.ToString(deptCode).Trim();
        }

        /// <summary>
        /// 通过资产分类名称获取 --- 编码
        /// </summary>
        /// <param name="assetTypeName"></param>
        /// <returns></returns>
        public string GetAssetTypeCodeByAssetTypeName(string assetTypeName)
        {
            // Finds the category code for a category name (DIC_A4_40) and pads it on the right
            // with zeros to six characters. For example, "0302" becomes "030200". A code longer
            // than six gives "". A null scalar or a null name makes ToString or Trim throw, so
            // "-999" is returned.
            string typeCode = string.Empty;
            string assetTypeCode = string.Empty;
            string remainder = string.Empty;
            try
            {
                object objTypeCode = DataAccessor.ExecuteScalar("select DIC_A4_30 from DIC_A4 where DIC_A4_40='" + SqlEscape(assetTypeName.Trim()) + "'");
                assetTypeCode = objTypeCode.ToString().Trim();
                if (assetTypeCode.Length == 6)
                {
                    typeCode = assetTypeCode;
                }
                else if (assetTypeCode.Length < 6)
                {
                    // assetTypeCode does not change inside the loop, so it runs 6 - Length times.
                    // For example, length 4 adds two zeros.
                    for (int i = 0; i < 6 - assetTypeCode.Length; i++)
                    {
                        remainder += "0";//缺少的位数用"0"补齐
                    }
                    typeCode = assetTypeCode + remainder;
                }
            }
            catch
            {
                typeCode = "-999";
            }
            return typeCode;
        }


        /// <summary>
        /// V1.8的取资产编码
        /// </summary>
        /// <param name="assetTypeName"></param>
        /// <returns></returns>
        public string GetAssetTypeCodeByLangZi(string assetTypeName)
        {
            // Accepts only a code that is exactly six characters after trimming. Shorter or longer
            // codes give "", and a failed lookup gives "-999".
            string typeCode = string.Empty;
            string assetTypeCode = string.Empty;
            try
            {
                object objTypeCode = DataAccessor.ExecuteScalar("select DIC_A4_30 from DIC_A4 where DIC_A4_40='" + SqlEscape(assetTypeName.Trim()) + "'");
                assetTypeCode = objTypeCode.ToString().Trim();
                if (assetTypeCode.Length == 6)
                {
                    typeCode = assetTypeCode;
                }
            }
            catch
            {
                typeCode = "-999";
            }
            return typeCode;
        }
        /// <summary>
        /// 计算资产分类上限
        /// </summary>
        /// <returns></returns>
        public int GetAssetTypeCount(string tmpType)
        {

            // Picks the asset with the highest ASM_A1_10 among those whose code contains tmpType
            // anywhere. It then reads the last five characters of that asset's code as a number.
            // The result is 0 when nothing matches.
            string typeCount = "0";
            try
            {
                string strText = " select asm_a1_20 from asm_a1 where asm_a1_10=(select max(asm_a1_10) from asm_a1 WHERE asm_a1_20 like '%" + SqlEscape(tmpType) + "%')";
                object objTypeCount = DataAccessor.ExecuteScalar(strText);
                if (objTypeCount != null)
                {
                    typeCount = objTypeCount.ToString();
                    // For example, "0009305001100001" gives "00001", which returns 1. If the code
                    // has fewer than five characters, Substring throws, and typeCount keeps the
                    // whole code.
                    typeCount = typeCount.Substring(typeCount.Length - 5, 5);
                }
            }
            catch
            {
            }
            // This conversion runs outside the try, so a trailing part that is not all digits
            // throws to the caller.
            return Convert.ToInt32(typeCount);
        }

        /// <summary>
        /// 取得指定资产编码前缀的最大资产编码，如0009305001100001，就是返回6-10的编码中最大的
        /// </summary>
        /// <param name="beforePrefix"></param>
        /// <returns></returns>
        public string GetMaxAssetCodeByBeforePrefix(string beforePrefix)
        {
            // SQL Server SUBSTRING counts from 1, so this reads characters 6 to 10. For
            // "0009305001100001" those are "05001", which becomes 5001. The result is returned as
            // "5001", without the leading zero. No matching asset gives NULL, and this method
            // returns null.
            object obj = DataAccessor.ExecuteScalar("select max(Convert(int,substring(ASM_A1_20,6,5))) from ASM_A1 where ASM_A1_20 like '" + SqlEscape(beforePrefix) + "%'");
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }
            else
            {
                return obj.ToString().Trim();
            }
        }

        /// <summary>
        /// 取得指定资产编码前缀的最大资产编码
        ///  注意：beginIndex是从1开始的，表示序号从第几位开始
        /// 如0009305001100001，beginIndex为6，subLength为5就是返回6-10的编码中最大的
        /// </summary>
        /// <param name="beforePrefix"></param>
        /// <param name="beginIndex"></param>
        /// <param name="subLength"></param>
        /// <returns></returns>
        public string GetMaxAssetCodeByBeforePrefix(string beforePrefix, int beginIndex, int subLength)
        {
            // beginIndex and subLength go into the SQL as integers. For example, 6 and 5 reproduce
            // the fixed overload. Any matching code whose slice is not numeric makes Convert fail
            // and the whole query throw.
            object obj = DataAccessor.ExecuteScalar("select max(Convert(int,substring(ASM_A1_20," + beginIndex + "," + subLength + "))) from ASM_A1 where ASM_A1_20 like '" + SqlEscape(beforePrefix) + "%'");
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }
            else
            {
                return obj.ToString().Trim();
            }
        }

        /// <summary>
        /// 查询订单状态
        /// </summary>
        /// <param name="orderIds"></param>
        /// <returns></returns>
        public MsResult QueryOrderState(string orderIds)
        {
            // Collects the upload file names (INP_A1_20) of the listed batches whose state is not
            // '012002', the state delTransInfo writes, joined by ';'. For example, "a.xls;b.xls".
            // resultNum is never set, and any exception is swallowed, leaving resultMsg unset.
            MsResult msResult = new MsResult();
            StringBuilder sb = new StringBuilder();
            try
            {
                string sqlQuery = "SELECT INP_A1_10, INP_A1_20, INP_A1_30, INP_A1_40, INP_A1_50, INP_A1_60, INP_A1_70, INP_A1_80 "
               + " FROM INP_A1 where INP_A1_10 IN (" + SqlInList(orderIds) + ") ORDER BY INP_A1_10 DESC";
                DataTable dt = DataAccessor.ExecuteDataSet(sqlQuery).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (!dt.Rows[i]["INP_A1_50"].ToString().Equals("012002"))
                        {
                            sb.Append(dt.Rows[i]["INP_A1_20"]).Append(";");
                        }
                    }
                }
                // TrimEnd removes the last separator. If every batch has state '012002', resultMsg
                // is an empty string.
                msResult.resultMsg = sb.ToString().TrimEnd(';');
            }
            catch { }
            return msResult;
        }

        /// <summary>
        ///  删除导入订单
        /// </summary>
        /// <param name="transIds"></param>
        /// <returns></returns>
        public MsResult DeleteTransOrder(string transIds)
        {
            // Removes the INP_A1 batch rows only. Linked INP_R1 rows and assets are not touched. A
            // null or empty id string returns without setting any result code.
            MsResult msResult = new MsResult();
            try
            {
                if (!string.IsNullOrEmpty(transIds))
                {
                    string sql = "delete from INP_A1 where INP_A1_10 in (" + SqlInList(transIds) + ")";
                    int num = DataAccessor.ExecuteNonQuery(sql);
                    if (num > 0)
                    {
                        msResult.resultNum = "1";
                        msResult.resultMsg = "删除成功！";
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "删除失败！";
                    }
                }
            }
            catch (Exception erR)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = erR.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 第一次确认查重表
        /// </summary>
        /// <returns></returns>
        public DataTable GetCheckTempNameDataTable()
        {
            // The inner join keeps only template detail rows whose INP_R2_20 matches a dictionary
            // DIC_B1_10.
            DataTable dtDict = new DataTable();
            string strTableName = string.Empty;
            string strText = "SELECT INP_R2_10,INP_R2_20,INP_R2_30,DIC_B1_10 "
                       + "FROM DIC_B1,INP_R2 WHERE INP_R2_20=DIC_B1_10 ";
            dtDict = DataAccessor.ExecuteDataSet(strText).Tables[0];
            return dtDict;
        }

        /// <summary>
        /// 得到资产列表过滤原有的和确认生效得
        /// </summary>
        /// <returns></returns>
        public string GetAssetListByFlagSQL(string dataType, string importId)
        {
            // Returns a parenthesised subquery, not a runnable statement, so callers can use it as
            // a derived table. Its aliases astcount and oriworth are the columns
            // GetGirdSumAndCount totals.
            string strSQL = string.Empty;
            try
            {
                StringBuilder jionSql = new StringBuilder();
                jionSql.Append(" (SELECT ASM_A1_10 AS assetId,ASM_A1_20 AS assetCode,");
                jionSql.Append(" ASM_A1_50 AS assetName,ASM_A1_60 AS assetTypeCode,ASM_A1_90 AS astcount,");
                jionSql.Append(" ASM_A1_110 AS userId,ASM_A1_120 AS status,ASM_A1_170,ASM_A1_180,");
                jionSql.Append(" ASM_A1_190,ASM_A1_210 AS gugexinghao,ASM_A1_220 AS shebieNo,");
                jionSql.Append(" R.BAS_A1_40 as danwei,ASM_A1_270 AS oriworth,ASM_A1_290 as insdt,");
                jionSql.Append(" ASM_A1_310 AS currWfmId,U.BAS_A1_40 as isPrint,V.BAS_A1_40 as isFixAsset, ");
                jionSql.Append(" ASM_A1_380,I.SYS_A2_20 as useDept,ASM_A1_390,ASM_A1_540,");
                jionSql.Append(" ASM_A1_420,ASM_A1_430,S.DIC_A4_40 AS category,");
                jionSql.Append(" ASM_A1_500 AS useyear,ASM_A1_560 AS pmemo,");
                jionSql.Append(" ASM_A1_580 AS pactNumber,ASM_A1_590, ASM_A1_600,");
                jionSql.Append(" E.SYS_A1_40 AS ResponseName,ASM_A1_640,ASM_A1_650,ASM_A1_660, ");
                jionSql.Append(" ASM_A1_750,ASM_A1_760,ASM_A1_790,ASM_A1_800 as pureWorth, ");
                jionSql.Append(" O.SYS_A2_20 AS manageDept,P.BAS_A1_40 AS addtype,Q.BAS_A1_40 AS exststype,");
                jionSql.Append(" F.BAS_A1_40 AS assetTypeName,G.BAS_A1_40 AS statusName ");
                jionSql.Append(" FROM ((((((((((((ASM_A1 ");
                jionSql.Append(" LEFT JOIN BAS_A1 F ON ASM_A1.ASM_A1_60=F.BAS_A1_30) ");
                jionSql.Append(" LEFT JOIN BAS_A1 G ON ASM_A1.ASM_A1_120=G.BAS_A1_30) ");
                jionSql.Append(" LEFT JOIN DIC_A4 S ON ASM_A1.ASM_A1_80=S.DIC_A4_10) ");
                jionSql.Append(" LEFT JOIN SYS_A2 I ON ASM_A1.ASM_A1_100=I.SYS_A2_10) ");
                jionSql.Append(" LEFT JOIN SYS_A2 O ON ASM_A1.ASM_A1_160=O.SYS_A2_10) ");
                jionSql.Append(" LEFT JOIN BAS_A1 P ON ASM_A1.ASM_A1_170=P.BAS_A1_30) ");
                jionSql.Append(" LEFT JOIN BAS_A1 Q ON ASM_A1.ASM_A1_180=Q.BAS_A1_30) ");
                jionSql.Append(" LEFT JOIN BAS_A1 R ON ASM_A1.ASM_A1_250=R.BAS_A1_30) ");
                jionSql.Append(" LEFT JOIN BAS_A1 U ON ASM_A1.ASM_A1_320=U.BAS_A1_30) ");
                jionSql.Append(" LEFT JOIN BAS_A1 V ON ASM_A1.ASM_A1_330=V.BAS_A1_30) ");
                jionSql.Append(" LEFT JOIN SYS_A1 E ON ASM_A1.ASM_A1_110=E.SYS_A1_10) ");
                // The WHERE below filters on W's columns, so an asset with no INP_R1 row for this
                // import drops out, even though the join is a LEFT JOIN.
                jionSql.Append(" LEFT JOIN INP_R1 W ON ASM_A1.ASM_A1_10=W.INP_R1_20) ");
                jionSql.Append(" WHERE ");
                jionSql.Append(" W.INP_R1_10=").Append("'").Append(SqlEscape(importId)).Append("'");
                jionSql.Append(" AND W.INP_R1_30=");
                // dataType is compared with INP_R1_30. delTransInfo treats rows with INP_R1_30 = 0
                // as the ones it deletes.
                jionSql.Append("'").Append(SqlEscape(dataType)).Append("'");
                jionSql.Append(" ORDER BY ASM_A1_10 DESC) ");
                strSQL = jionSql.ToString();
                jionSql = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strSQL;
        }

        /// <summary>
        /// 按模板ID删除模板
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public MsResult DeleteTemplateById(string templateId)
        {
            // Detail rows are deleted before the header, in a single list. Result codes also go
            // into inum: 1 for a positive count, -1 for zero, -990 on an exception, -999 for an
            // empty id.
            MsResult msResult = new MsResult();
            if (!string.IsNullOrEmpty(templateId))
            {
                try
                {
                    int num = DataAccessor.ExecuteNonQuery(new List<string> { 
                    " DELETE FROM  INP_R2 WHERE INP_R2_10='" + SqlEscape(templateId) + "'", 
                    " DELETE FROM INP_A2 WHERE INP_A2_10='" + SqlEscape(templateId) + "'" });
                    if (num > 0)
                    {
                        msResult.inum = 1;
                        msResult.resultNum = "1";
                        msResult.resultMsg = "删除成功！";
                    }
                    else
                    {
                        msResult.inum = -1;
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "删除失败！";
                    }
                }
                catch (Exception erR)
                {
                    msResult.inum = -990;
                    msResult.resultNum = "-990";
                    msResult.resultMsg = erR.Message;
                }
            }
            else
            {
                msResult.inum = -999;
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败，缺少必要参数！";
            }
            return msResult;
        }

        /// <summary>
        /// SQL字符串值转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the value stays inside a '...' literal. For example,
            // O'Brien becomes O''Brien. A null stays null, which string concatenation turns into
            // '' in the SQL. Only text placed between quotes is covered.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 逗号分隔的值列表转为SQL字符串常量列表
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private static string SqlInList(string values)
        {
            // Splits on commas and trims each item, removes one surrounding pair of quotes,
            // undoubles the quotes inside, then escapes and quotes the item again. For example,
            // "1, '2','O''K'" becomes "'1','2','O''K'". An empty string gives "''", and null
            // throws in Split.
            List<string> items = new List<string>();
            foreach (string part in values.Split(','))
            {
                string item = part.Trim();
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                }
                items.Add("'" + SqlEscape(item) + "'");
            }
            return string.Join(",", items.ToArray());
        }

        #endregion

        public DataSet GetGirdSumAndCount(string baseSql)
        {
            // baseSql must expose astcount and oriworth, as GetAssetListByFlagSQL's subquery does.
            // The result is one row with the total quantity and the total of quantity times
            // original value. For example, rows (2, 100) and (3, 50) give 5 and 350.
            string sql = string.Format("select sum(astcount),sum(astcount*oriworth) from ({0}) t", baseSql);
            return DataAccessor.ExecuteDataSet(sql);
        }

    }
}
