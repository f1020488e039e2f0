/*
 * Exports chosen asset cards. InputAsset checks the comma-separated id list and rebuilds it from
 * parsed numbers. It builds a SELECT over ASM_A1 from the DIC_B1 column dictionary
 * (GetColumnsByWhereStr, then BuilderSqlString). For each asset returned, it inserts one
 * GD_AssetCard_H row and one matching GD_AssetOptSeries row. Foreign keys for a card are resolved
 * by name through private lookup helpers. Each helper opens its own connection from getConnString
 * and returns an empty string when nothing matches. GetMaxId supplies RwID and RwVrsn as MAX plus
 * one, and the returned MsResult carries "1", "-999" or "-990".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Asm.Message;
using Callemex.Message;
using System.Data.SqlClient;
using Callemex.Utils;
using Callemex.Interface;
using System.Web;
using System.Data;
using System.Web.UI.WebControls;

namespace Callemex.Asm
{
    /// <summary>
    /// Copies selected asset cards from ASM_A1 into the external accounting tables, writing one
    /// card row and one operation log row per asset over a single connection.
    /// </summary>
    public class AdapterJQ : IAdapter
    {
        //导入资产卡片到久其
        public MsResult InputAsset(string keyIdArray)
        {
            MsResult result = new MsResult();
            // Null or empty input returns "-999" before any connection is opened.
            if (string.IsNullOrEmpty(keyIdArray))
            {
                result.resultNum = "-999";
                result.resultMsg = "缺少参数，保存失败";
                return result;
            }

            // Example: " '12', 7 " splits into " '12'" and " 7 ", which are trimmed and parsed
            // into "12,7".
            string idList = ToIdList(keyIdArray);
            // Null means at least one piece was not a number, e.g. "5," yields an empty second
            // piece, so the whole request is refused with "-999".
            if (idList == null)
            {
                result.resultNum = "-999";
                result.resultMsg = "参数错误，保存失败";
                return result;
            }
            
            //构建查询数据的SQL
            string conn = getConnString();
            // This connection carries only the two INSERT commands per asset. The SELECT goes
            // through DataAccessor, and each lookup and GetMaxId opens its own connection. The
            // using block disposes it even when a step inside throws.
            using (SqlConnection sqlConnection = new SqlConnection(conn))
            {
                // A newly constructed SqlConnection starts Closed, so Open runs every time.
                if (sqlConnection.State == ConnectionState.Closed)
                {
                    sqlConnection.Open();
                }

                List<string> cmdList = new List<string>();
                List<MsAssetDict> msAssetDictList = new List<MsAssetDict>();
                string selSql;

                // Only dictionary rows with DIC_B1_120 = '1' become selected columns, so the
                // reader columns used below (assetCode, categoryName and so on) must be among them
                // or the indexer throws.
                msAssetDictList = this.GetColumnsByWhereStr("DIC_B1_120='1'");
                // The builder returns "SELECT ... FROM ASM_A1" followed by any LEFT JOINs, so the
                // WHERE appended next lands after the joins.
                selSql = this.BuilderSqlString(msAssetDictList);
                // idList has already been rebuilt from parsed longs, so only digits and commas
                // reach this IN clause.
                selSql += " where ASM_A1_10 IN (" + idList + ")";
            
                // The reader stays open while inserts run on the other connection. Exceptions from
                // the lookups or GetMaxId are raised outside the insert try block, so they leave
                // InputAsset and stop the remaining assets, while cards already inserted stay.
                using (IDataReader dataReader = DataAccessor.ExecuteReader(selSql.ToString()))
                {
                    while (dataReader.Read())
                    {
                        // The next RwID is MAX+1 read on a separate connection with no lock, so
                        // two imports running at once can compute the same id; an empty table
                        // yields 1.
                        string maxId = GetMaxId("GD_AssetCard_H", "RwID");

                        StringBuilder strSql = new StringBuilder();
                        strSql.Append(" INSERT INTO GD_AssetCard_H");
                        strSql.Append(" (RwID,BillTag,ModelID,BillCode,StdName,TypeID,SrcID,BillDate,BuildDate,UseDate,PlaceID, ");
                        strSql.Append(" BMID,Spec,QTY,Price,DPRCTWayID,OrgnValue,ExptMonth,RMValueRate,RMValue,DPRCTRate,DPRCTValue,DPRCTTotal, ");
                        strSql.Append(" CurrValue,ExptLoad,CmpltLoad,DPRCTState,Period,Remark,ConfirmFlag,ConfirmDate,IsCreatePZ,");
                        strSql.Append(" PzCreateDate,IsTransferPz,RwVrsn,ZtYear,OrgID,CatalogID,ManuDate,ZGFLag,Level,");
                        strSql.Append(" IsFuture,AccountValue,PinP,UsedwayBDID,JiaZXSID,ShiYRID,DengJDYBS,ShiFYBYY,WeiCZ,");
                        strSql.Append(" JiLDWCZB,BillStdCode,YZ,IsUsed,QuDRQ)");
                        strSql.Append(" VALUES (");
                        // Values are appended in the exact order of the column list above; adding
                        // or removing a column means changing both lists in step.
                        strSql.Append(maxId).Append(",");
                        // BillTag gets the category's CardSortID; the log row's BillTag is looked
                        // up again from the same category name.
                        strSql.Append("'").Append(getTotalCatelogIdByName(dataReader["categoryName"].ToString())).Append("',");
                        strSql.Append("'").Append("176").Append("',");
                        strSql.Append("'").Append(dataReader["assetCode"].ToString().Replace("'", "''")).Append("',");
                        strSql.Append("'").Append(dataReader["assetName"].ToString().Replace("'", "''")).Append("',");
                        strSql.Append("'").Append("2").Append("',");
                        strSql.Append("'").Append("1").Append("',");
                        // BillDate, BuildDate and UseDate each take their own call for the current
                        // time in DateLib's stamp format.
                        strSql.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.stamp)).Append("',");
                        strSql.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.stamp)).Append("',");
                        strSql.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.stamp)).Append("',");
                        // PlaceID receives a StdCode from JC_AssetPlace, not an RwID like the
                        // other lookups.
                        strSql.Append("'").Append(getSavePlaceIdByName(dataReader["addressName"].ToString())).Append("',");
                        // BMID is the JC_BM RwID for the use department; an empty name or no match
                        // writes an empty quoted string.
                        strSql.Append("'").Append(getDeptIdByName(dataReader["useDeptName"].ToString())).Append("',");
                        strSql.Append("'").Append(dataReader["standard"].ToString().Replace("'", "''")).Append("',");
                        // QTY is copied as text; the target column does any numeric conversion.
                        strSql.Append("'").Append(dataReader["quantity"].ToString().Replace("'", "''")).Append("',");
                        // Price takes assetOriWorth, as do OrgnValue, CurrValue, AccountValue and
                        // YZ further down.
                        strSql.Append("'").Append(dataReader["assetOriWorth"].ToString().Replace("'", "''")).Append("',");
                        strSql.Append("'").Append("195").Append("',");
                        strSql.Append("'").Append(dataReader["assetOriWorth"].ToString().Replace("'", "''")).Append("',");
                        // A purchaseDt that is empty or not an integer does not stop the import;
                        // the field falls back to "0".
                        try
                        {
                            // ExptMonth: for example "36" gives 36, while "36.5", "" or a DBNull
                            // read as "" falls to the catch.
                            strSql.Append("'").Append(Convert.ToInt32(dataReader["purchaseDt"].ToString())).Append("',");
                        }
                        catch
                        {
                            strSql.Append("'").Append("0").Append("',"); 
                        }
                        // RMValueRate, RMValue, DPRCTRate, DPRCTValue and DPRCTTotal all start at
                        // 0.00.
                        strSql.Append("'").Append("0.00").Append("',");
                        strSql.Append("'").Append("0.00").Append("',");
                        strSql.Append("'").Append("0.00").Append("',");
                        strSql.Append("'").Append("0.00").Append("',");
                        strSql.Append("'").Append("0.00").Append("',");
                        // CurrValue starts equal to the original worth, and ExptLoad and CmpltLoad
                        // follow as 0.00.
                        strSql.Append("'").Append(dataReader["assetOriWorth"].ToString().Replace("'", "''")).Append("',");
                        strSql.Append("'").Append("0.00").Append("',");
                        strSql.Append("'").Append("0.00").Append("',");
                        // DPRCTState is the fixed code "183", ahead of Period.
                        strSql.Append("'").Append("183").Append("',");
                        // Month number without a leading zero, e.g. "03" becomes 3.
                        strSql.Append("'").Append(Convert.ToInt32(DateTime.Now.ToString("MM"))).Append("',");
                        // Remark gets an empty quoted string rather than NULL; ConfirmDate two
                        // values later is written the same way.
                        strSql.Append("'").Append("").Append("',");
                        // Flags are sent as the text 'True' or 'False', leaving conversion to the
                        // target column types.
                        strSql.Append("'").Append("False").Append("',");
                        strSql.Append("'").Append("").Append("',");
                        strSql.Append("'").Append("False").Append("',");
                        // The string form of this DateTime follows the server's current culture,
                        // so what the target column receives depends on that setting.
                        strSql.Append("'").Append(Convert.ToDateTime("1899-12-30 00:00:00.000")).Append("',");
                        strSql.Append("'").Append("False").Append("',");
                        //获取最大的对应的FIELD值
                        string maxIdRwVrsn = GetMaxId("GD_AssetCard_H", "RwVrsn");
                        // RwVrsn is MAX(RwVrsn)+1 over the whole table, computed again for each
                        // asset, so each new card gets a version above every row already there.
                        strSql.Append("'").Append(maxIdRwVrsn.Replace("'", "''")).Append("',");
                        // ZtYear is the four-digit current year; the log row gets the same year
                        // string.
                        strSql.Append("'").Append(DateTime.Now.ToString("yyyy")).Append("',");
                        // OrgID "102" matches the OrgID written into the log row.
                        strSql.Append("'").Append("102").Append("',");
                        // CatalogID uses the same category name as BillTag but takes RwID instead
                        // of CardSortID from JC_AssetCatalog, so each asset queries that table
                        // twice.
                        strSql.Append("'").Append(getCategoryIdByName(dataReader["categoryName"].ToString())).Append("',");

                        strSql.Append("'").Append("").Append("',");
                        strSql.Append("'").Append("False").Append("',");
                        // Level is "0"; IsFuture follows as 'True' and AccountValue as the
                        // original worth.
                        strSql.Append("'").Append("0").Append("',");
                        strSql.Append("'").Append("True").Append("',");
                        strSql.Append("'").Append(dataReader["assetOriWorth"].ToString().Replace("'", "''")).Append("',");
                        strSql.Append("'").Append("").Append("',");
                        // UsedwayBDID and JiaZXSID are both fixed to "1".
                        strSql.Append("'").Append("1").Append("',");
                        strSql.Append("'").Append("1").Append("',");
                        // ShiYRID is the JC_ZY RwID for the use person's name, or an empty string
                        // when the name is empty or unmatched.
                        strSql.Append("'").Append(getUserIdByName(dataReader["useUserName"].ToString())).Append("',");

                        strSql.Append("'").Append("False").Append("',");
                        strSql.Append("'").Append("False").Append("',");
                        strSql.Append("'").Append("True").Append("',");
                        // JiLDWCZB stores the measure unit's name as text, not an id.
                        strSql.Append("'").Append(dataReader["measureUnitName"].ToString().Replace("'", "''")).Append("',");
                        // BillStdCode repeats assetCode, so BillCode and BillStdCode always hold
                        // the same value.
                        strSql.Append("'").Append(dataReader["assetCode"].ToString().Replace("'", "''")).Append("',");
                        strSql.Append("'").Append(dataReader["assetOriWorth"].ToString().Replace("'", "''")).Append("',");
                        strSql.Append("'").Append("False").Append("',");
                        // QuDRQ is the last of the 55 values and closes the VALUES list with ")".
                        strSql.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.stamp)).Append("')");

                        // The log statement has eleven columns, filled in order by the appends
                        // below.
                        StringBuilder strSqlLogs = new StringBuilder();
                        strSqlLogs.Append("INSERT INTO GD_AssetOptSeries(BillDate,BillTag,BillRwID,CardID,OptType,OptDescrip,Operater,Remark,OrgID,ZtYear,IsScrap) ");
                        strSqlLogs.Append("values(");
                        // The log BillDate comes from its own stamp call, separate from the card's
                        // timestamps.
                        strSqlLogs.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.stamp)).Append("',");
                        strSqlLogs.Append("'").Append(getTotalCatelogIdByName(dataReader["categoryName"].ToString())).Append("',");
                        // The log row points at the card through the same maxId, for both BillRwID
                        // and CardID, so the card insert must use this id unchanged.
                        strSqlLogs.Append("'").Append(maxId).Append("',");
                        strSqlLogs.Append("'").Append(maxId).Append("',");
                        // OptType and OptDescrip get the same literal text, Operater is a fixed
                        // literal, and Remark is the asset's memo with quotes doubled.
                        strSqlLogs.Append("'新增卡片','新增卡片','test','" + dataReader["memo"].ToString().Replace("'", "''") + "','102',");
                        strSqlLogs.Append("'").Append(DateTime.Now.ToString("yyyy")).Append("',");
                        // IsScrap closes the log values as 'False'.
                        strSqlLogs.Append("'False')");

                        // The card and its log row are not in a transaction: if the log insert
                        // fails the card row stays.
                        try
                        {
                            // Both commands run back to back on the outer connection, card first,
                            // so the log row can refer to an existing RwID.
                            using (SqlCommand sqlCmd = new SqlCommand(strSql.ToString(), sqlConnection))
                            {
                                sqlCmd.ExecuteNonQuery();
                            }

                            using (SqlCommand sqlCmdLogs = new SqlCommand(strSqlLogs.ToString(), sqlConnection))
                            {
                                sqlCmdLogs.ExecuteNonQuery();
                            }
                        }
                        catch (Exception ex)
                        {
                            // The loop keeps going after a failure, so later assets are still
                            // inserted, and resultMsg holds only the latest error text.
                            result.resultNum = "-990";
                            result.resultMsg = "导入久其管理系统失败！" + ex.Message;
                        }
                    }
                }

                // Success is reported whenever no insert failed, including when no row matched the
                // ids.
                if (result.resultNum != "-990")
                {
                    // Success code "1" is set only here; any earlier "-990" blocks it.
                    result.resultNum = "1";
                    result.resultMsg = "导入久其管理系统成功！";
                }
            }

            return result;
        }

        //将逗号分隔的主键串转换为数字列表，格式不符时返回null
        private static string ToIdList(string keyIdArray)
        {
            // Pieces are collected as normalized numbers and joined again at the end.
            List<string> ids = new List<string>();
            foreach (string item in keyIdArray.Split(','))
            {
                // Surrounding spaces and single quotes are removed in both orders, e.g. " '3' "
                // becomes "3".
                string value = item.Trim().Trim('\'').Trim();
                long id;
                // One bad piece, such as "abc" or the empty piece in "1,,2", rejects the whole
                // list.
                if (!long.TryParse(value, out id)) return null;
                ids.Add(id.ToString());
            }
            // Numbers are re-rendered by long.ToString, so "007" comes back as "7" and "-5" stays
            // "-5".
            return string.Join(",", ids.ToArray());
        }

        //调拨单导入久其
        public MsResult InputMove(string keyIdArray)
        {
            // Returns a fresh MsResult without touching the database; its fields keep MsResult's
            // defaults.
            return new MsResult();
        }

        //根据资产类别名称获取资产总类ID
        private string getTotalCatelogIdByName(string catelogName)
        {
            // An empty string is the answer for an empty name and for no match.
            string retStr = string.Empty;
            if (string.IsNullOrEmpty(catelogName)) return retStr;

            //构建查询数据的SQL
            string conn = getConnString();
            using (SqlConnection sqlConnection = new SqlConnection(conn))
            {
                if (sqlConnection.State == ConnectionState.Closed)
                {
                    sqlConnection.Open();
                }

                // The name sits inside a contains pattern, and only quotes are doubled, so % or _
                // in a name still act as LIKE wildcards.
                string sqlQuery = "select CardSortID from JC_AssetCatalog where StdName like '%" + catelogName.Replace("'", "''") + "%'";

                //定义DataAdapter查询出所有数据
                SqlDataAdapter oda = new SqlDataAdapter(sqlQuery, sqlConnection);
                DataSet dataSet = new DataSet();
                // Fill uses the already open connection; the using block closes it afterwards.
                oda.Fill(dataSet);

                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    // All matching rows are read and the last one wins; with LIKE '%name%' a short
                    // name can match several catalogs, and the row order is not fixed because
                    // there is no ORDER BY. No match gives an empty string.
                    foreach (DataRow row in dataSet.Tables[0].Rows)
                    {
                        retStr = row["CardSortID"].ToString();
                    }
                }
            }

            return retStr;
        }

        //根据使用部门名称获取使用部门ID
        private string getDeptIdByName(string deptName)
        {
            string retStr = string.Empty;
            if (string.IsNullOrEmpty(deptName)) return retStr;

            //构建查询数据的SQL
            string conn = getConnString();
            using (SqlConnection sqlConnection = new SqlConnection(conn))
            {
                if (sqlConnection.State == ConnectionState.Closed)
                {
                    sqlConnection.Open();
                }

                // Department ids come from JC_BM.RwID, matched on StdName with the same contains
                // pattern.
                string sqlQuery = "select RwID from JC_BM where StdName like '%" + deptName.Replace("'", "''") + "%'";

                //定义DataAdapter查询出所有数据
                SqlDataAdapter oda = new SqlDataAdapter(sqlQuery, sqlConnection);
                DataSet dataSet = new DataSet();
                oda.Fill(dataSet);

                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    // Same rule as the other lookups: the last of all partial matches is returned,
                    // and no match gives an empty string.
                    foreach (DataRow row in dataSet.Tables[0].Rows)
                    {
                        retStr = row["RwID"].ToString();
                    }
                }
            }

            return retStr;
        }

        //根据资产类别名称获取资产类ID
        private string getCategoryIdByName(string categoryName)
        {
            string retStr = string.Empty;
            if (string.IsNullOrEmpty(categoryName)) return retStr;

            //构建查询数据的SQL
            string conn = getConnString();
            using (SqlConnection sqlConnection = new SqlConnection(conn))
            {
                if (sqlConnection.State == ConnectionState.Closed)
                {
                    sqlConnection.Open();
                }

                // Same table and pattern as getTotalCatelogIdByName, but this reads RwID, which
                // feeds CatalogID.
                string sqlQuery = "select RwID from JC_AssetCatalog where StdName like '%" + categoryName.Replace("'", "''") + "%'";

                //定义DataAdapter查询出所有数据
                SqlDataAdapter oda = new SqlDataAdapter(sqlQuery, sqlConnection);
                DataSet dataSet = new DataSet();
                oda.Fill(dataSet);

                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    foreach (DataRow row in dataSet.Tables[0].Rows)
                    {
                        // As in the other lookups, the last matching row wins.
                        retStr = row["RwID"].ToString();
                    }
                }
            }

            return retStr;
        }

        //根据人员名称获取ID
        private string getUserIdByName(string userName)
        {
            string retStr = string.Empty;
            if (string.IsNullOrEmpty(userName)) return retStr;

            //构建查询数据的SQL
            string conn = getConnString();
            using (SqlConnection sqlConnection = new SqlConnection(conn))
            {
                if (sqlConnection.State == ConnectionState.Closed)
                {
                    sqlConnection.Open();
                }

                // Person ids come from JC_ZY.RwID, matched on StdName with a contains pattern, so
                // a short name can match several people.
                string sqlQuery = "select RwID from JC_ZY where StdName like '%" + userName.Replace("'", "''") + "%'";

                //定义DataAdapter查询出所有数据
                SqlDataAdapter oda = new SqlDataAdapter(sqlQuery, sqlConnection);
                DataSet dataSet = new DataSet();
                oda.Fill(dataSet);

                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    foreach (DataRow row in dataSet.Tables[0].Rows)
                    {
                        // With several matches the last row read is returned.
                        retStr = row["RwID"].ToString();
                    }
                }
            }

            return retStr;
        }

        //获取下一个主键ID
        private string GetMaxId(string sTableName, string sPrimaryKey)
        {
            // "1" is returned as is only if the query yields no table.
            string reStr = "1";

            using (SqlConnection sqlConnection = new SqlConnection(getConnString()))
            {
                if (sqlConnection.State == ConnectionState.Closed)
                {
                    sqlConnection.Open();
                }
                // Table and column names are concatenated directly; the callers in this class pass
                // fixed literals.
                string strSql = "SELECT ISNULL(MAX(" + sPrimaryKey + "),'0') AS MAXID FROM " + sTableName + "";

              
                //定义DataAdapter查询出所有数据
                SqlDataAdapter oda = new SqlDataAdapter(strSql, sqlConnection);
                DataSet dataSet = new DataSet();
                oda.Fill(dataSet);

                // Example: if MAX(RwID) is 41, the result is "42".
                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    // ISNULL makes an empty table return 0, so the result is "1"; a non-numeric
                    // max value makes Convert.ToInt64 throw.
                    reStr = Convert.ToString(Convert.ToInt64(dataSet.Tables[0].Rows[0]["MAXID"]) + 1);
                }
            }

            return reStr;
        }

        //根据保存位置名称获取保存位置ID
        private string getSavePlaceIdByName(string PlaceName)
        {
            string retStr = string.Empty;
            // An empty place name skips the query and yields an empty PlaceID.
            if (string.IsNullOrEmpty(PlaceName)) return retStr;

            //构建查询数据的SQL
            string conn = getConnString();
            using (SqlConnection sqlConnection = new SqlConnection(conn))
            {
                if (sqlConnection.State == ConnectionState.Closed)
                {
                    sqlConnection.Open();
                }

                // Unlike the other lookups this one returns StdCode and uses top 1, so at most one
                // row is read.
                string sqlQuery = "select top 1 StdCode from JC_AssetPlace where StdName like '%" + PlaceName.Replace("'", "''") + "%'";
                //定义DataAdapter查询出所有数据
                SqlDataAdapter oda = new SqlDataAdapter(sqlQuery, sqlConnection);
                DataSet dataSet = new DataSet();
                oda.Fill(dataSet);

                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    foreach (DataRow row in dataSet.Tables[0].Rows)
                    {
                        // Because of top 1, at most one row is read here.
                        retStr = row["StdCode"].ToString();
                    }
                }
            }

            return retStr;
        }
        
        //获取连接串
        private string getConnString()
        {
            string connString = string.Empty;

            // The card, log and lookup tables are reached through this interface connection
            // string, while ASM_A1 and DIC_B1 are read through DataAccessor.
            ConnectionInfo info = new Callemex.Utils.ConnectionInfo();
            connString = info.GetInterfaceConnectionString();

            return connString;
        }

        /// <summary>
        /// 根据where条件获取那些是需要导出的固定资产字段
        /// </summary>
        private List<MsAssetDict> GetColumnsByWhereStr(string whereStr)
        {
            List<MsAssetDict> msAssetDictList = new List<MsAssetDict>();
            StringBuilder strSql = new StringBuilder();
            DataSet dsDetail = new DataSet();

            // Every DIC_B1 row describes one ASM_A1 column that may be selected.
            strSql.Append(" select * from DIC_B1 ");
            // whereStr is appended as raw SQL; the only caller passes a fixed condition.
            if (!string.IsNullOrEmpty(whereStr))
            {
                strSql.Append(" where ").Append(whereStr);
            }
            // Ordering by DIC_B1_130 fixes the order of columns in the built SELECT.
            strSql.Append(" order by DIC_B1_130 ");
            dsDetail = DataAccessor.ExecuteDataSet(strSql.ToString());
            if (dsDetail != null)
            {
                // Only Tables[0] is read; ExecuteDataSet is expected to return at least one table
                // whenever it is not null.
                for (int i = 0; i < dsDetail.Tables[0].Rows.Count; i++)
                {
                    MsAssetDict assetDict = new MsAssetDict();
                    // Each DIC_B1 column is copied as a string; a DBNull becomes "" through
                    // ToString.
                    assetDict.assetDictId = dsDetail.Tables[0].Rows[i]["DIC_B1_10"].ToString();
                    assetDict.tableName = dsDetail.Tables[0].Rows[i]["DIC_B1_20"].ToString();
                    assetDict.columnName = dsDetail.Tables[0].Rows[i]["DIC_B1_30"].ToString();
                    assetDict.initChineseName = dsDetail.Tables[0].Rows[i]["DIC_B1_40"].ToString();
                    assetDict.chineseName = dsDetail.Tables[0].Rows[i]["DIC_B1_50"].ToString();
                    assetDict.engName = dsDetail.Tables[0].Rows[i]["DIC_B1_60"].ToString();
                    assetDict.columnType = dsDetail.Tables[0].Rows[i]["DIC_B1_70"].ToString();
                    assetDict.columnDisplayName = dsDetail.Tables[0].Rows[i]["DIC_B1_80"].ToString();
                    assetDict.isView = dsDetail.Tables[0].Rows[i]["DIC_B1_90"].ToString();
                    assetDict.isViewControl = dsDetail.Tables[0].Rows[i]["DIC_B1_100"].ToString();
                    assetDict.isOutput = dsDetail.Tables[0].Rows[i]["DIC_B1_110"].ToString();
                    assetDict.isListView = dsDetail.Tables[0].Rows[i]["DIC_B1_120"].ToString();
                    assetDict.sequence = dsDetail.Tables[0].Rows[i]["DIC_B1_130"].ToString();
                    assetDict.importChineseName = dsDetail.Tables[0].Rows[i]["DIC_B1_140"].ToString();
                    assetDict.importIsEffect = dsDetail.Tables[0].Rows[i]["DIC_B1_150"].ToString();
                    assetDict.importSequence = dsDetail.Tables[0].Rows[i]["DIC_B1_160"].ToString();
                    assetDict.tempTableName = dsDetail.Tables[0].Rows[i]["DIC_B1_170"].ToString();
                    assetDict.tempTableColumnName = dsDetail.Tables[0].Rows[i]["DIC_B1_180"].ToString();
                    assetDict.isRelationTable = dsDetail.Tables[0].Rows[i]["DIC_B1_190"].ToString();
                    assetDict.relationTableName = dsDetail.Tables[0].Rows[i]["DIC_B1_200"].ToString();
                    assetDict.relationFieldId = dsDetail.Tables[0].Rows[i]["DIC_B1_210"].ToString();
                    assetDict.relationFieldName = dsDetail.Tables[0].Rows[i]["DIC_B1_220"].ToString();
                    assetDict.relationTableByname = dsDetail.Tables[0].Rows[i]["DIC_B1_230"].ToString();
                    assetDict.isDisplay = dsDetail.Tables[0].Rows[i]["DIC_B1_240"].ToString();
                    assetDict.displayWidth = dsDetail.Tables[0].Rows[i]["DIC_B1_250"].ToString();
                    //加入List中
                    msAssetDictList.Add(assetDict);
                }
            }
            return msAssetDictList;
        }

        //拼接SQL语句
        private string BuilderSqlString(List<MsAssetDict> msAssetDictList)
        {
            // Column text and join text are built separately, so every join follows the FROM
            // clause.
            StringBuilder strLeftSql = new StringBuilder();
            StringBuilder strSql = new StringBuilder();
            string strColumn = string.Empty;
            string strLeft = string.Empty;
            for (int i = 0; i < msAssetDictList.Count; i++)
            {
                // A dictionary row with columnName C and engName E adds "C AS E,"; E is the name
                // InputAsset reads from the data reader.
                strColumn = strColumn + msAssetDictList[i].columnName + " AS " + msAssetDictList[i].engName + ",";

                // With isRelationTable "1", alias t, relationTableName T, relationFieldId id,
                // relationFieldName n and columnDisplayName D, the row also adds "t.n AS D," and "
                // LEFT JOIN T t ON C = t.id".
                if (msAssetDictList[i].isRelationTable == "1")
                {
                    strColumn = strColumn + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldName + " AS " + msAssetDictList[i].columnDisplayName + ",";
                    // The join condition uses the bare columnName, so it must not be ambiguous
                    // with columns of the joined tables.
                    strLeft = " LEFT JOIN " + msAssetDictList[i].relationTableName + " " + msAssetDictList[i].relationTableByname + " ON " + msAssetDictList[i].columnName + " = " + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldId;
                    strLeftSql.Append(strLeft).Append(" ");
                }
            }

            // Only the trailing comma is removed; an empty dictionary list leaves nothing between
            // SELECT and FROM.
            strColumn = strColumn.TrimEnd(',');
            strSql.Append(" SELECT ").Append(strColumn).Append(" FROM ASM_A1 ");
            // The joins come right after FROM ASM_A1, and the caller appends the WHERE clause
            // after them.
            strSql.Append(strLeftSql.ToString()).Append(" ");

            return strSql.ToString();
        }
    }
}
