/*
 * Handles acceptance of purchased assets against contracts. It reads one contract with looked-up
 * names, loads contract and provider rows for an edit view, and creates or updates BUY_D1
 * acceptance rows. It also copies temporary ASM_A2 asset rows into ASM_A1 and writes an operation
 * log for each new asset. Saving runs SaveAcceptInfo, then saveAccept (one BUY_D1 insert per
 * temporary id), then CopyTempAssetToASM_A1, which copies each asset, checks a generated code with
 * checkCode, links the rows and builds the log through AssembleAddAssetLog, GetFullName and
 * GetCategoryNameByCode. Every statement is built as a string with single quotes doubled and run
 * through DataAccessor. The class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Callemex.Interface;
using Callemex.Message;
using System.Linq.Expressions;
using System.Linq;
using System.Xml.Linq;
using Callemex.Utils;
using Callemex.Asm.Message;
namespace Callemex.Asm
{
    /// <summary>
    /// Has no fields; each method creates its own result, readers and helper objects, so calls do
    /// not depend on one another's order.
    /// </summary>
    public class AcceptSQL : IAccept
    {

        #region 获取验收合同相关信息
        /// <summary>
        /// 获取验收合同相关信息
        /// </summary>
        /// <param name="contId">合同ID</param>
        /// <returns></returns>
        public  List<Callemex.Asm.Message.MsContract> GetContractAndByDetailInfo(string contId)
        {
            // Holds at most one contract, because a single MsContract is filled below and added
            // once.
            List<Callemex.Asm.Message.MsContract> msContracts = new List<Callemex.Asm.Message.MsContract>();

            try
            {
                // An empty id returns null rather than an empty list, so callers must handle both
                // null and an empty result.
                if (string.IsNullOrEmpty(contId))
                {
                    return null;
                }
                // BAS_A1 is joined twice under aliases H and S, once on BUY_C1_70 and once on
                // BUY_C1_80, to get contType and contState. BUY_B1 supplies buyCode and PVD_A1
                // supplies provider columns. Doubling quotes keeps the id inside its literal, for
                // example O'K becomes 'O''K'.
                string strSql = @" SELECT BUY_C1_10, BUY_C1_20, BUY_C1_30, BUY_C1_40, BUY_C1_50, BUY_C1_60, 
 BUY_C1_70, BUY_C1_80, BUY_C1_90, BUY_C1_100, BUY_C1_110, BUY_C1_120, 
 BUY_C1_130, BUY_C1_140, BUY_C1_150, BUY_C1_155, BUY_C1_160, BUY_C1_170, 
 BUY_C1_180, BUY_C1_190, BUY_C1_200, BUY_C1_210, BUY_C1_220, BUY_C1_230, 
 BUY_C1_240, BUY_C1_250, BUY_C1_260, BUY_C1_270, BUY_C1_280, BUY_C1_290, 
 BUY_C1_300, BUY_C1_310, BUY_C1_320, BUY_C1_330, BUY_C1_340, BUY_C1_350, 
 BUY_C1_360, PVD_A1_10, PVD_A1_20, PVD_A1_30, PVD_A1_40, PVD_A1_50, PVD_A1_60, 
 PVD_A1_70, PVD_A1_80, PVD_A1_90, PVD_A1_100, PVD_A1_110, PVD_A1_120, PVD_A1_130, PVD_A1_140, 
 PVD_A1_150, PVD_A1_170, PVD_A1_180, PVD_A1_190, PVD_A1_200, PVD_A1_210, PVD_A1_220, PVD_A1_230, PVD_A1_240, 
 PVD_A1_250, PVD_A1_260, PVD_A1_270, PVD_A1_280, 
 PVD_A1_290, PVD_A1_300,H.BAS_A1_40 AS contType,S.BAS_A1_40 AS contState,B.BUY_B1_20 AS buyCode 
 FROM BUY_C1 
 LEFT JOIN PVD_A1 P ON P.PVD_A1_10=BUY_C1_90  
 LEFT JOIN BAS_A1 H ON H.BAS_A1_30=BUY_C1_70
LEFT JOIN BAS_A1 S ON S.BAS_A1_30=BUY_C1_80
 LEFT JOIN BUY_B1 B ON B.BUY_B1_10=BUY_C1_10
 where buy_c1_10='" + contId.Replace("'", "''") + "'";
                // Created once before the loop, so if the joins return several rows, each Read
                // overwrites the same fields and the last row's values are kept.
                Callemex.Asm.Message.MsContract msContract = new Callemex.Asm.Message.MsContract();
                // The using block runs even if ExecuteReader returns null, and the null check
                // below then skips reading.
                using (System.Data.IDataReader reader = DataAccessor.ExecuteReader(strSql))
                if (null != reader)
                {
                    while (reader.Read())
                    {

                        // Columns are read by name, and a database NULL becomes an empty string
                        // through DBNull.ToString().
                        msContract.str10 = reader["BUY_C1_10"].ToString();
                        msContract.str20 = reader["BUY_C1_20"].ToString();
                        msContract.str30 = reader["BUY_C1_30"].ToString();
                        msContract.str40 = reader["BUY_C1_40"].ToString();
                        msContract.str40Code = reader["buyCode"].ToString();
                        msContract.str50 = reader["BUY_C1_50"].ToString();
                        msContract.str60 = reader["BUY_C1_60"].ToString();
                        msContract.str70 = reader["BUY_C1_70"].ToString();
                        msContract.str70Name = reader["contType"].ToString();
                        msContract.str80 = reader["BUY_C1_80"].ToString();
                        msContract.str80Name = reader["contState"].ToString();
                        msContract.str90 = reader["BUY_C1_90"].ToString();
                        msContract.str100 = reader["BUY_C1_100"].ToString();//{供应商}
                        msContract.str110 = reader["BUY_C1_110"].ToString();
                        msContract.str120 = reader["BUY_C1_120"].ToString();//{供应商联系人}
                        msContract.str130 = reader["BUY_C1_130"].ToString();//{供应商联系电话}
                        msContract.str140 = reader["BUY_C1_140"].ToString();
                        msContract.str150 = reader["BUY_C1_150"].ToString();
                        msContract.str160 = reader["BUY_C1_160"].ToString();//{金额}
                        msContract.str170 = reader["BUY_C1_170"].ToString();
                        msContract.str180 = reader["BUY_C1_180"].ToString();
                        msContract.str190 = reader["BUY_C1_190"].ToString();
                        msContract.str200 = reader["BUY_C1_200"].ToString();
                        msContract.str210 = reader["BUY_C1_210"].ToString();
                        msContract.str220 = reader["BUY_C1_220"].ToString();
                        msContract.str230 = reader["BUY_C1_230"].ToString();
                        msContract.str240 = reader["BUY_C1_240"].ToString();
                        msContract.str250 = reader["BUY_C1_250"].ToString();//{付款金额}
                    }
                    // The contract is only added when a row supplied a non-empty BUY_C1_10, so an
                    // id with no match gives an empty list.
                    if (!string.IsNullOrEmpty(msContract.str10))
                    {
                        msContracts.Add(msContract);
                    }

                }
            }
            catch (Exception ex)
            {

                // Database errors are not turned into a result here; they reach the caller.
                throw ex;
            }
            return msContracts;
        }

        #endregion
        #region 获取验收表相关信息
        /// <summary>
        /// 获取验收表相关信息
        /// </summary>
        /// <param name="msquery">条件</param>
        /// <returns></returns>
        public System.Data.DataTable GetAcceptEditObj(Callemex.Message.MsQuery msquery)
        {
            // Returned empty when the query produces no DataSet or no table.
            DataTable dataTable = new DataTable();
            try
            {
                // A null msquery or a null queryText throws here, and the exception is rethrown.
                // The text is appended verbatim after WHERE, so it must be a complete predicate.
                // For example, "$$contractId$$='12'" becomes "BUY_C1_10='12'".
                string msQuery = msquery.queryText;
                msQuery = msQuery.Replace("$$contractId$$", "BUY_C1_10");
                string strSql = @" SELECT BUY_C1_10,BUY_C1_20,BUY_C1_30,BUY_C1_40,B.BUY_B1_20,BUY_C1_50,BUY_C1_60, BUY_C1_70,T.BAS_A1_40 AS contType,BUY_C1_100,BUY_C1_110,BUY_C1_90,PVD_A1_20,PVD_A1_40,PVD_A1_50,
 PVD_A1_60,PVD_A1_70,PVD_A1_80,PVD_A1_90
 FROM buy_c1 
 LEFT JOIN PVD_A1 P ON P.PVD_A1_10=BUY_C1_90 
 LEFT JOIN BUY_B1 B ON B.BUY_B1_10=BUY_C1_40 
 LEFT JOIN BAS_A1 T ON T.BAS_A1_30=BUY_C1_70 
 WHERE ";

                if (!string.IsNullOrEmpty(msQuery))
                {
                    strSql += msQuery;
                }
                if (!string.IsNullOrEmpty(strSql))
                {
                    System.Data.DataSet dataset = DataAccessor.ExecuteDataSet(strSql);
                    // Only the first table of the DataSet is used.
                    if (null != dataset && dataset.Tables.Count > 0)
                    {
                        dataTable = dataset.Tables[0];
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dataTable;
        }
        #endregion
        #region 保存验收信息
        /// <summary>
        /// 保存验收信息
        /// </summary>
        /// <param name="msaccept">验收对象</param>
        /// <param name="tempAstIds">临时资产ID集合</param>
        /// <returns></returns>
        public Callemex.Message.MsResult SaveAcceptInfo(Callemex.Asm.Message.MsAccept msaccept, string tempAstIds)
        {
            // Result codes used across this class: "1" for success, "-1" when a statement affected
            // no rows, "-990" for an exception (with its message) and "-999" for missing
            // parameters.
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            try
            {
                if (null == msaccept)
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "保存失败，缺少必要参数！";
                    return msResult;
                }
                // An empty str10 means the acceptance has no key yet, so new rows are inserted for
                // the temporary asset ids. Otherwise the existing row is updated and tempAstIds is
                // ignored.
                if (string.IsNullOrEmpty(msaccept.str10))
                {
                    msResult = saveAccept(msaccept, tempAstIds);
                }
                else
                {
                    msResult = updateAccept(msaccept);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are turned into a "-990" result instead of being thrown.
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                return msResult;
            }
            return msResult;
        }
        /// <summary>
        /// 保存验收信息
        /// </summary>
        /// <param name="msaccept">验收对象</param>
        /// <param name="tempAstIds">临时资产ID集合</param>
        /// <returns></returns>
        private Callemex.Message.MsResult saveAccept(Callemex.Asm.Message.MsAccept msaccept, string tempAstIds)
        {
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            try
            {
                // Only trips when both arguments are missing. A null tempAstIds with a non-null
                // msaccept throws at Split and is reported as "-990".
                if (null == msaccept && string.IsNullOrEmpty(tempAstIds))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "保存失败，缺少必要参数！";
                    return msResult;
                }
                List<string> sqlStringList = new List<string>();
                // Splitting always yields at least one element: "" gives one empty id and "7,9"
                // gives "7" and "9". The Length check below therefore passes for any non-null
                // string.
                string[] tempAssetId = tempAstIds.Split(',');
                // Element 0 is appended to the column list and element 1 to the value list, so the
                // two fragments must match in count and order.
                string[] initField = SessionExt.GetSysFieldSQL("BUY_D1");
                // Despite its name, this holds the BUY_D1 key. The first row uses it as returned
                // and each later row adds 1. For example, 40 with three ids gives keys 40, 41 and
                // 42.
                int userId = DataUtils.GetMaxId("BUY_D1", "BUY_D1_10");
                if (tempAssetId != null && tempAssetId.Length > 0)
                {
                    StringBuilder sbSql = new StringBuilder();
                    for (int i = 0; i < tempAssetId.Length; i++)
                    {
                        if (i != 0)
                        {
                            userId = userId + 1;
                        }
                        sbSql.Append(" INSERT INTO BUY_D1(BUY_D1_10, BUY_D1_20, BUY_D1_30, BUY_D1_40, ");
                        sbSql.Append(" BUY_D1_50, BUY_D1_60, BUY_D1_70, BUY_D1_80, BUY_D1_90, BUY_D1_100,");
                        sbSql.Append(" BUY_D1_110, BUY_D1_120, BUY_D1_130, BUY_D1_140, BUY_D1_150, ");
                        sbSql.Append(" BUY_D1_160, BUY_D1_170, BUY_D1_180, BUY_D1_190,");
                        sbSql.Append(initField[0] + " ) ");
                        sbSql.Append(" VALUES ( " + userId + ",");
                        // Only str20 to str40 are null-coalesced. A null in str60 to str190 throws
                        // while the statements are still being built, so nothing is executed and
                        // "-990" is returned.
                        sbSql.Append("'" + (msaccept.str20 ?? "").Replace("'", "''") + "',");
                        sbSql.Append("'" + (msaccept.str30 ?? "").Replace("'", "''") + "',");
                        sbSql.Append("'" + (msaccept.str40 ?? "").Replace("'", "''") + "',");
                        // BUY_D1_50 stores the temporary asset id. CopyTempAssetToASM_A1 and
                        // GetAssetIdByTempAstId later match acceptance rows by this column.
                        sbSql.Append("'" + tempAssetId[i].Replace("'", "''") + "',");
                        sbSql.Append("'" + msaccept.str60.Replace("'", "''") + "',");
                        sbSql.Append("'" + msaccept.str70.Replace("'", "''") + "',");
                        // BUY_D1_80 always receives this fixed literal, whatever msaccept.str80
                        // holds.
                        sbSql.Append("'" + "051001" + "',");
                        sbSql.Append("'" + msaccept.str90.Replace("'", "''") + "',");
                        sbSql.Append("'" + msaccept.str100.Replace("'", "''") + "',");
                        sbSql.Append("'" + msaccept.str110.Replace("'", "''") + "',");
                        sbSql.Append("'" + msaccept.str120.Replace("'", "''") + "',");
                        sbSql.Append("'" + msaccept.str130.Replace("'", "''") + "',");
                        sbSql.Append("'" + msaccept.str140.Replace("'", "''") + "',");
                        sbSql.Append("'" + msaccept.str150.Replace("'", "''") + "',");
                        sbSql.Append("'" + msaccept.str160.Replace("'", "''") + "',");
                        sbSql.Append("'" + msaccept.str170.Replace("'", "''") + "',");
                        sbSql.Append("'" + msaccept.str180.Replace("'", "''") + "',");
                        sbSql.Append("'" + msaccept.str190.Replace("'", "''") + "',");
                        sbSql.Append(initField[1] + " ) ");
                        sqlStringList.Add(sbSql.ToString());
                        // Cleared so each list entry holds exactly one INSERT statement.
                        sbSql.Clear();
                    }
                    // All inserts are passed in one call, and any positive count is taken as
                    // success before the assets are copied.
                    int result = DataAccessor.ExecuteNonQuery(sqlStringList);
                    if (result > 0)
                    {
                        // The copy step's result replaces this one, so the caller sees the outcome
                        // of the asset copy rather than of the inserts.
                        msResult = CopyTempAssetToASM_A1(tempAssetId);
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "验收失败！";
                    }
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                return msResult;
            }
            return msResult;
        }

        /// <summary>
        /// 从临时表中导入数据
        /// </summary>
        /// <param name="tempAstIds"></param>
        private Callemex.Message.MsResult CopyTempAssetToASM_A1(string[] tempAstIds)
        {
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            StringBuilder sbSql = new StringBuilder();
            // One code generator is reused for every asset in the loop.
            CommonCodeInterface codeInterface = new CommonCodeInterface();
            XElement rule = null;
            try
            {
                // Each temporary id is processed independently: insert-select into ASM_A1,
                // generate and check a code, then run three linking updates.
                if (tempAstIds.Length > 0)
                {
                    for(int n = 0;n < tempAstIds.Length; n++)
                    {
                        // The key is fetched again on every pass, after the previous asset's
                        // insert has run, so each copied asset gets its own key.
                        int userId = DataUtils.GetMaxId("ASM_A1", "ASM_A1_10");
                        List<string> sqlStringList = new List<string>();
                        sbSql.Append(" INSERT INTO ASM_A1 (   ");
                        sbSql.Append(" ASM_A1_10, ASM_A1_20, ASM_A1_30, ASM_A1_35, ASM_A1_40, ASM_A1_50, ASM_A1_60, ASM_A1_70, ASM_A1_80, ");
                        sbSql.Append(" ASM_A1_90, ASM_A1_100, ASM_A1_110, ASM_A1_120, ASM_A1_130, ASM_A1_140, ASM_A1_150, ASM_A1_160,");
                        sbSql.Append("  ASM_A1_170, ASM_A1_180, ASM_A1_190, ASM_A1_200, ASM_A1_210, ASM_A1_220, ASM_A1_230, ASM_A1_240,");
                        sbSql.Append("  ASM_A1_250, ASM_A1_260, ASM_A1_270, ASM_A1_280, ASM_A1_290, ASM_A1_300, ASM_A1_310, ASM_A1_320, ASM_A1_330,");
                        sbSql.Append(" ASM_A1_340, ASM_A1_350, ASM_A1_360, ASM_A1_370, ASM_A1_380, ASM_A1_390, ASM_A1_400, ASM_A1_410, ASM_A1_420,");
                        sbSql.Append(" ASM_A1_430, ASM_A1_440, ASM_A1_450, ASM_A1_460, ASM_A1_470, ASM_A1_480, ASM_A1_490, ASM_A1_500, ASM_A1_510,");
                        sbSql.Append(" ASM_A1_520, ASM_A1_530, ASM_A1_540, ASM_A1_550, ASM_A1_560, ASM_A1_570, ASM_A1_580, ASM_A1_590, ASM_A1_600,");
                        sbSql.Append(" ASM_A1_610, ASM_A1_620, ASM_A1_630, ASM_A1_640, ASM_A1_650, ASM_A1_660, ASM_A1_670, ASM_A1_680, ASM_A1_690,");
                        sbSql.Append(" ASM_A1_700, ASM_A1_710, ASM_A1_720, ASM_A1_730, ASM_A1_740, ASM_A1_750, ASM_A1_760, ASM_A1_770, ASM_A1_780,");
                        sbSql.Append(" ASM_A1_790, ASM_A1_800, ASM_A1_810, ASM_A1_820, ASM_A1_830, ASM_A1_840, ASM_A1_850, ASM_A1_860, ASM_A1_870,");
                        sbSql.Append(" ASM_A1_880, ASM_A1_890, ASM_A1_900, ASM_A1_910, ASM_A1_920, ASM_A1_930, ASM_A1_940, ASM_A1_9990, ASM_A1_9991,");
                        sbSql.Append(" ASM_A1_9992, ASM_A1_9993, ASM_A1_9994, ASM_A1_9995 )");
                        sbSql.Append(" select ");
                        // Every ASM_A2 column is copied into the ASM_A1 column with the same
                        // suffix, except that the key is replaced by the new one. ASM_A1_20 is
                        // overwritten later by the generated code.
                        sbSql.Append(" " + userId + ",asm_a2_20,asm_a2_30,asm_a2_35,asm_a2_40,asm_a2_50,asm_a2_60,asm_a2_70,asm_a2_80,");
                        sbSql.Append(" asm_a2_90, asm_a2_100, asm_a2_110,asm_a2_120,asm_a2_130,asm_a2_140,asm_a2_150,asm_a2_160, ");
                        sbSql.Append(" asm_a2_170,asm_a2_180,asm_a2_190,asm_a2_200,asm_a2_210,asm_a2_220,asm_a2_230,asm_a2_240,");
                        sbSql.Append(" asm_a2_250,asm_a2_260,asm_a2_270,asm_a2_280,asm_a2_290,asm_a2_300,asm_a2_310,asm_a2_320,asm_a2_330,");
                        sbSql.Append(" asm_a2_340,asm_a2_350,asm_a2_360,asm_a2_370,asm_a2_380,asm_a2_390,asm_a2_400,asm_a2_410,asm_a2_420,");
                        sbSql.Append(" asm_a2_430,asm_a2_440,asm_a2_450,asm_a2_460,asm_a2_470,asm_a2_480,asm_a2_490,asm_a2_500,asm_a2_510,");
                        sbSql.Append(" asm_a2_520,asm_a2_530,asm_a2_540,asm_a2_550,asm_a2_560,asm_a2_570,asm_a2_580,asm_a2_590,asm_a2_600,");
                        sbSql.Append(" asm_a2_610,asm_a2_620,asm_a2_630,asm_a2_640,asm_a2_650,asm_a2_660,asm_a2_670,asm_a2_680,asm_a2_690,");
                        sbSql.Append(" asm_a2_700,asm_a2_710,asm_a2_720,asm_a2_730,asm_a2_740,asm_a2_750,asm_a2_760,asm_a2_770,asm_a2_780,");
                        sbSql.Append(" asm_a2_790,asm_a2_800,asm_a2_810,asm_a2_820,asm_a2_830,asm_a2_840,asm_a2_850,asm_a2_860,asm_a2_870,");
                        sbSql.Append(" asm_a2_880,asm_a2_890,asm_a2_900,asm_a2_910,asm_a2_920,asm_a2_930,asm_a2_940,asm_A2_9990,asm_A2_9991,");
                        sbSql.Append(" asm_A2_9992,asm_A2_9993,asm_A2_9994,asm_A2_9995");
                        // If no ASM_A2 row has this id, nothing is inserted, result is 0 and the
                        // loop moves to the next id with msResult unchanged.
                        sbSql.Append(" FROM  asm_A2 where asm_a2_10='" + tempAstIds[n].Replace("'", "''") + "'");
                        sqlStringList.Add(sbSql.ToString());
                        sbSql.Clear();
                        // Runs at once for each asset, so assets copied earlier remain even if a
                        // later one fails.
                        int result = DataAccessor.ExecuteNonQuery(sqlStringList);
                        sqlStringList.Clear();
                        if (result > 0)
                        {
                            //设置系统默认的资产条码
                            try
                            {
                            // The code rule is created from a fixed type value and the new asset
                            // key. ParseCode turns it into the code string.
                            rule = codeInterface.CreateCode("052005", userId.ToString(), true);
                            string codes = codeInterface.ParseCode(rule);
                            // If no code is produced, the asset keeps the ASM_A1_20 copied from
                            // the temporary row and no linking updates run.
                            if (!string.IsNullOrEmpty(codes))
                            {
                                // msResult is replaced by the check result; resultBool is false
                                // when the code is already in use.
                                msResult = checkCode(codes);
                                if (msResult.resultBool)
                                {
                                    // Three updates run together. They store the code on the new
                                    // asset and set ASM_A2_910 to '1' on the temporary row. They
                                    // also point BUY_D1_40 of the acceptance rows with this
                                    // temporary id at the new asset key, which is the value
                                    // GetAssetIdByTempAstId reads back.
                                    sbSql.Append("update ASM_A1 set ASM_A1_20 = '" + codes.Replace("'", "''") + "' where ASM_A1_10='" + userId + "'");
                                    sqlStringList.Add(sbSql.ToString());
                                    sbSql.Clear();
                                    sbSql.Append("update ASM_A2 set ASM_A2_910 = '1' where ASM_A2_10='" + tempAstIds[n].Replace("'", "''") + "'");
                                    sqlStringList.Add(sbSql.ToString());
                                    sbSql.Clear();
                                    sbSql.Append(" update buy_d1 set buy_d1_40=" + userId + " where buy_d1_50='" + tempAstIds[n].Replace("'", "''") + "'");
                                    sqlStringList.Add(sbSql.ToString());
                                    sbSql.Clear();
                                    int result2 = DataAccessor.ExecuteNonQuery(sqlStringList);
                                    sqlStringList.Clear();
                                    sbSql.Clear();
                                    AssetBLL assetBll = new AssetBLL();
                                    if (result2 > 0)
                                    {
                                        // The asset is reloaded by its new key so the log records
                                        // the stored values, including the code just written.
                                        MsAsset asset = assetBll.GetAssetObject(userId + "", eGetAstOper.TABLE);
                                        List<MsLog> logs = AssembleAddAssetLog(asset);
                                        SysLogInterface logInterface = new SysLogInterface();
                                        // Nothing is logged when AssembleAddAssetLog returns an
                                        // empty list, for example after a lookup error.
                                        if(null!=logs && logs.Count>0)
                                        logInterface.AddOperateLog(logs);
                                        asset = null;
                                        logs = null;
                                        logInterface = null;
                                        // msResult is overwritten on every pass, so the returned
                                        // result reflects only the last id. For example, if A gets
                                        // a duplicate code ("-990") and B succeeds, the call
                                        // returns "1".
                                        msResult.resultNum = "1";
                                        msResult.resultMsg = "验收成功！";
                                    }
                                    else
                                    {
                                        // When the linking updates report no rows, DeleteAsset is
                                        // called with the new key.
                                        assetBll.DeleteAsset(userId + "");
                                        msResult.resultNum = "-1";
                                        msResult.resultMsg = "验收失败！";
                                    }
                                }
                                else
                                {
                                    // A duplicate code leads to DeleteAsset being called with the
                                    // new key, and the result is reported as "-990".
                                    new AssetBLL().DeleteAsset(userId + "");
                                    msResult.resultNum = "-990";
                                    msResult.resultMsg = "资产编号重复！";
                                }
                            }
                            }
                            catch(Exception ex)
                            {
                                msResult.resultNum = "-990";
                                msResult.resultMsg = ex.Message;
                            }
                        }
                    }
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
        /// 更新验收信息
        /// </summary>
        /// <param name="msaccept">验收对象</param>
        /// <returns></returns>
        private Callemex.Message.MsResult updateAccept(Callemex.Asm.Message.MsAccept msaccept)
        {
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            try
            {
                if (null == msaccept)
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "缺少参数，保存失败";
                    return msResult;
                }
                StringBuilder sbSql = new StringBuilder();
                // Only BUY_D1_60, BUY_D1_70 and BUY_D1_90 can change on an existing acceptance.
                // Null values are written as empty strings.
                sbSql.Append(" UPDATE BUY_D1 SET ");
                sbSql.Append(" BUY_D1_60='" + (msaccept.str60 ?? "").Replace("'", "''") + "',");
                sbSql.Append(" BUY_D1_70='" + (msaccept.str70 ?? "").Replace("'", "''") + "',");
                sbSql.Append(" BUY_D1_90='" + (msaccept.str90 ?? "").Replace("'", "''") + "' ");
                sbSql.Append(" WHERE BUY_D1_10='" + (msaccept.str10 ?? "").Replace("'", "''") + "'");
                int result = DataAccessor.ExecuteNonQuery(sbSql.ToString());
                // A key that matches no row affects 0 rows and returns "-1".
                if (result > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "更新成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "更新失败！";
                }
                sbSql = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 检查资产编号是否重复
        /// </summary>
        /// <param name="assetCode">资产编号</param>
        /// <returns></returns>
        private Callemex.Message.MsResult checkCode(string assetCode)
        {
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            // Starts as "not duplicate" and flips to false only when a matching row exists.
            msResult.resultBool = true;
            // Counts the code as taken only among ASM_A1 rows whose asm_a1_70 is 0.
            string strSql = " select ASM_A1_20 from ASM_A1 where ASM_A1_20= '" + assetCode.Replace("'", "''") + "' and asm_a1_70=0 ";
            DataSet ds = DataAccessor.ExecuteDataSet(strSql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                msResult.resultBool = false;
            }
            return msResult;
        }

        #endregion
        #region 获取验收信息
        /// <summary>
        /// 获取验收信息
        /// </summary>
        /// <param name="msquery">验收对象</param>
        /// <returns></returns>
        public Callemex.Asm.Message.MsAccept GetAcceptInfo(Callemex.Message.MsQuery msquery)
        {
            Callemex.Asm.Message.MsAccept msaccept = null;
            try
            {
                // The " 1=1 " prefix lets the condition be appended as-is, so queryText must begin
                // with a connector. For example, " and $$chkAcceptId$$='5'" becomes " 1=1  and
                // BUY_D1_10='5'".
                string msQuery = " 1=1 ";
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    msQuery += msquery.queryText;
                }
                msQuery = msQuery.Replace("$$chkAcceptId$$", " BUY_D1_10");
                msQuery = msQuery.Replace("$$tempAssetId$$", " BUY_D1_50");

                // accepterName comes from SYS_A1, matched on the BUY_D1_60 value.
                string strSql = @" SELECT BUY_D1_10, BUY_D1_20, BUY_D1_30, BUY_D1_40, BUY_D1_50, BUY_D1_60, BUY_D1_70, BUY_D1_80, BUY_D1_90, BUY_D1_100, BUY_D1_110, BUY_D1_120, BUY_D1_130, 
 BUY_D1_140, BUY_D1_150, BUY_D1_160, BUY_D1_170, BUY_D1_180, BUY_D1_190,U.SYS_A1_40 AS accepterName
 FROM BUY_D1 LEFT JOIN SYS_A1 U ON U.SYS_A1_10=BUY_D1_60
  where " + msQuery;
                using (System.Data.IDataReader reader = DataAccessor.ExecuteReader(strSql))
                if (null != reader)
                {
                    while (reader.Read())
                    {
                        // A new object is created per row, so the last matching row is returned,
                        // and null is returned when nothing matches.
                        msaccept = new MsAccept();
                        msaccept.str10 = reader["BUY_D1_10"].ToString();
                        msaccept.str20 = reader["BUY_D1_20"].ToString();
                        msaccept.str30 = reader["BUY_D1_30"].ToString();
                        msaccept.str40 = reader["BUY_D1_40"].ToString();
                        msaccept.str50 = reader["BUY_D1_50"].ToString();
                        msaccept.str60 = reader["BUY_D1_60"].ToString();
                        msaccept.str60Name = reader["accepterName"].ToString();
                        msaccept.str70 = reader["BUY_D1_70"].ToString();
                        msaccept.str80 = reader["BUY_D1_80"].ToString();
                        msaccept.str90 = reader["BUY_D1_90"].ToString();
                        msaccept.str100 = reader["BUY_D1_100"].ToString();
                        msaccept.str110 = reader["BUY_D1_110"].ToString();
                        msaccept.str120 = reader["BUY_D1_120"].ToString();
                        msaccept.str130 = reader["BUY_D1_130"].ToString();
                        msaccept.str140 = reader["BUY_D1_140"].ToString();
                        msaccept.str150 = reader["BUY_D1_150"].ToString();
                        msaccept.str160 = reader["BUY_D1_160"].ToString();
                        msaccept.str170 = reader["BUY_D1_170"].ToString();
                        msaccept.str180 = reader["BUY_D1_180"].ToString();
                        msaccept.str190 = reader["BUY_D1_190"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {

                // A null msquery or a database error reaches the caller instead of becoming null.
                throw ex;
            }
            return msaccept;
        }
        #endregion

        /// <summary>
        /// 组装资产日志记录对象, 新增资产操作
        /// </summary>
        /// <param name="msAst"></param>
        /// <returns></returns>
        private List<MsLog> AssembleAddAssetLog(MsAsset msAst)
        {
            // Holds at most one entry. It stays empty for a null asset and for any exception,
            // which the empty catch below discards.
            List<MsLog> msLogList = new List<MsLog>();
            SysCommonInterface sysCommonInterface = new SysCommonInterface();
            try
            {
                if (null != msAst)
                {
                    string assetTypeName = string.Empty;
                    string categoryName = string.Empty;
                    string useDeptName = string.Empty;
                    string useUserName = string.Empty;

                    DictionaryInterface dictInterface = new DictionaryInterface();
                    if (!string.IsNullOrEmpty(msAst.assetTypeNum))
                    {
                        // Each name is looked up only when its id is present; otherwise an empty
                        // string is written into the description.
                        assetTypeName = dictInterface.GetDictObject(msAst.assetTypeNum).dicName;
                    }
                    if (!string.IsNullOrEmpty(msAst.category))
                    {
                        categoryName = GetFullName("ASM_A1_80", msAst.category);
                    }
                    if (!string.IsNullOrEmpty(msAst.useDeptId))
                    {
                        useDeptName = GetFullName("ASM_A1_100", msAst.useDeptId);
                    }
                    if (!string.IsNullOrEmpty(msAst.useUserId))
                    {
                        useUserName = sysCommonInterface.GetMsUserByUserId(msAst.useUserId).userName;
                    }

                    MsLog msLog = new MsLog();
                    // The operation type and function code are fixed literals that are passed
                    // through unchanged.
                    msLog.logOperaType = "907001";
                    msLog.functionCode = "908001";
                    msLog.detail = "新增资产";
                    // Joins code, name, type, hierarchical category, department and user names
                    // into one description string.
                    msLog.logDesc = " 编号 :" + msAst.assetCode + " 、名称：" + msAst.assetName + " 、类别：" + assetTypeName
                        + " 、分类：" + categoryName + " 、使用部门：" + useDeptName + " 、使用人员：" + useUserName;
                    msLogList.Add(msLog);
                }
            }
            catch { }
            return msLogList;
        }

        /// <summary>
        /// 根据ID值获取资产信息表全名
        /// </summary>
        /// <param name="fieldName">修改字段名</param>
        /// <param name="id">主键ID</param>
        /// <returns></returns>
        private string GetFullName(string fieldName, string id)
        {
            string name = string.Empty;
            // Maps an ASM_A1 field name to its lookup table and columns. ASM_A1_100 and ASM_A1_160
            // share the V_DEPT lookup, and any other field name returns an empty string.
            switch (fieldName)
            {
                case "ASM_A1_80"://资产分类
                    name = GetCategoryNameByCode(id, "DIC_A4", "DIC_A4_10", "DIC_A4_20", "DIC_A4_40");
                    break;
                case "ASM_A1_100":
                    name = GetCategoryNameByCode(id, "V_DEPT", "DEPTID", "DEPTCODE", "DEPTNAME");
                    break;
                case "ASM_A1_160":
                    name = GetCategoryNameByCode(id, "V_DEPT", "DEPTID", "DEPTCODE", "DEPTNAME");
                    break;
                case "ASM_A1_260"://分类
                    name = GetCategoryNameByCode(id, "DIC_A5", "DIC_A5_10", "DIC_A5_20", "DIC_A5_40");
                    break;
            }
            return name;
        }

        /// <summary>
        /// Builds a path name from a hierarchical code made of four-character segments. It first
        /// reads the record's code by id, then selects the names of every four-character prefix
        /// ordered by code, so shorter prefixes come first. For example, "00010002" queries '0001'
        /// and '00010002' and yields "Parent--Child". Only the table and column names passed in by
        /// GetFullName are concatenated unquoted.
        /// </summary>
        private string GetCategoryNameByCode(string id, string tableName, string tableId, string codeName, string name)
        {
            string fullName = string.Empty;
            string codeStr = string.Empty;
            string findCodesSql = string.Empty;
            string strSql = " select " + codeName + " from " + tableName + " where " + tableId + " = '" + (id ?? "").Replace("'", "''") + "'";
            DataSet findCodesDS = DataAccessor.ExecuteDataSet(strSql);
            if (null != findCodesDS && findCodesDS.Tables[0].Rows.Count > 0)
            {
                findCodesSql = findCodesDS.Tables[0].Rows[0][0].ToString();
            }
            if (!string.IsNullOrEmpty(findCodesSql))
            {
                // Integer division drops a trailing partial segment. A ten-character code gives
                // two prefixes, of lengths 4 and 8, and its full text is not queried.
                int codesCount = findCodesSql.Length / 4;
                for (int i = 1; i <= codesCount; i++)
                {
                    codeStr += "'" + findCodesSql.Substring(0, i * 4) + "',";
                }
                codeStr = codeStr.TrimEnd(',');
                string sql = " select " + name + " from " + tableName + " where " + codeName + " in (" + codeStr + ") order by " + codeName + "";
                DataSet ds = DataAccessor.ExecuteDataSet(sql);
                if (ds != null)
                {
                    for (int rs = 0; rs < ds.Tables[0].Rows.Count; rs++)
                    {
                        // "--" separates names, and none is added after the last one.
                        if (rs == ds.Tables[0].Rows.Count - 1)
                        {
                            fullName += ds.Tables[0].Rows[rs][0].ToString();
                        }
                        else
                        {
                            fullName += ds.Tables[0].Rows[rs][0].ToString() + "--";
                        }
                    }
                }
            }
            return fullName;
        }

        #region 获取临时表中的资产Id
        /// <summary>
        /// 获取临时表中的资产Id
        /// </summary>
        /// <returns>结果集</returns>
        public Callemex.Message.MsResult GetAssetIdByTempAstId(Callemex.Message.MsQuery msquery)
        {
            Callemex.Message.MsResult msResults = new Callemex.Message.MsResult();
            try
            {
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    // Quotes are doubled before commas are expanded, so "7,9" becomes the list
                    // '7','9' without the inserted quotes being doubled again.
                    string strSql = "SELECT BUY_D1_40 FROM BUY_D1 WHERE BUY_D1_50 in ('" + msquery.queryText.Replace("'", "''").Replace(",", "','") + "')";
                    DataTable assetTable = DataAccessor.ExecuteDataSet(strSql).Tables[0];
                    if (null != assetTable && assetTable.Rows.Count > 0)
                    {
                        foreach (DataRow dr in assetTable.Rows)
                        {
                            // Matching BUY_D1_40 values are joined with commas in pstring, which
                            // is left unset when no row matches.
                            msResults.pstring += string.IsNullOrEmpty(msResults.pstring) ? dr["BUY_D1_40"].ToString() : "," + dr["BUY_D1_40"].ToString();
                        }
                    }
                }
                else
                { msResults.resultMsg = "缺少参数，查询失败！"; }
            }
            catch (Exception ex)
            {
                // Errors set only resultMsg; resultNum is not assigned on this path or when the
                // parameter is missing.
                msResults.resultMsg = ex.Message;
            }
            return msResults;
        }
        #endregion
    }
}
