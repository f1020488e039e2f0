/*
 * Reads and updates dictionary records in table BAS_A1 through the shared DataAccessor helper, and
 * reads and adjusts stock-receipt data through its own SqlClient connections. The dictionary
 * methods build rows into MsDict objects, and Save reports its outcome as an MsResult code and
 * message. UpdateInputQuantity calls getTotalQuantity to read current stock before it writes line,
 * stock and buffer updates. Every SqlClient call gets a freshly opened connection from getOpenConn
 * and disposes it when its block ends.
 */
using System;
using System.Data;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Collections.Generic;

using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Interface;

namespace Callemex.Asm
{
    /// <summary>
    /// 功能摘要：
    /// 1.接口消息参照；
    /// </summary>
    public class AdapterInfoSQL:IAdapterInfo
    {

        #region 接口消息参照
        /// <summary>
        /// 获取接口信息
        /// </summary>
        /// <returns></returns>
        public List<MsDict> GetInterfaceInfoList(string dictTypeCode)
        {
            List<MsDict> msDictList = new List<MsDict>();
            // A null or empty type code returns null, not an empty list. A code that matches no
            // rows returns an empty list.
            if (string.IsNullOrEmpty(dictTypeCode)) return null;

            // Single quotes are doubled so that a value containing an apostrophe stays inside the
            // string literal.
            string sqlSelect = "select * from BAS_A1 where BAS_A1_20 = '" + dictTypeCode.Replace("'", "''") + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSelect))
            {
                MsDict tmpMsDict = null;
                while (dr.Read())
                {
                    // Each row gets a new MsDict, so the list holds one independent object per
                    // record.
                    tmpMsDict = new MsDict();
                    tmpMsDict.dicId = dr["BAS_A1_10"].ToString();
                    tmpMsDict.dicTypeCode = dr["BAS_A1_20"].ToString();
                    tmpMsDict.engCode = dr["BAS_A1_30"].ToString();
                    tmpMsDict.dicName = dr["BAS_A1_40"].ToString();
                    tmpMsDict.dicValue = dr["BAS_A1_50"].ToString();
                    tmpMsDict.status = dr["BAS_A1_60"].ToString();
                    tmpMsDict.order = dr["BAS_A1_70"].ToString();
                    tmpMsDict.remark1 = dr["BAS_A1_80"].ToString();
                    tmpMsDict.remark2 = dr["BAS_A1_90"].ToString();
                    msDictList.Add(tmpMsDict);
                }
            }

            return msDictList;
        }

        /// <summary>
        /// 根据Id获取对象记录
        /// </summary>
        /// <param name="dicId"></param>
        /// <returns></returns>
        public MsDict GetMsDictById(string dicId)
        {
            // Returns null for an empty id. If no row matches, the new MsDict is returned with its
            // fields unset. If several rows match, each pass overwrites the fields, so the last
            // row read wins.
            MsDict tmpMsDict = new MsDict();

            if (string.IsNullOrEmpty(dicId)) return null;

            string sqlSelect = "select * from BAS_A1 where BAS_A1_10 = '" + dicId.Replace("'", "''") + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSelect))
            {
                while (dr.Read())
                {
                    tmpMsDict.dicId = dr["BAS_A1_10"].ToString();
                    tmpMsDict.dicTypeCode = dr["BAS_A1_20"].ToString();
                    tmpMsDict.engCode = dr["BAS_A1_30"].ToString();
                    tmpMsDict.dicName = dr["BAS_A1_40"].ToString();
                    tmpMsDict.dicValue = dr["BAS_A1_50"].ToString();
                    tmpMsDict.status = dr["BAS_A1_60"].ToString();
                    tmpMsDict.order = dr["BAS_A1_70"].ToString();
                    tmpMsDict.remark1 = dr["BAS_A1_80"].ToString();
                    tmpMsDict.remark2 = dr["BAS_A1_90"].ToString();
                }
            }
            return tmpMsDict;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="msDict"></param>
        /// <returns></returns>
        public MsResult Save(MsDict msDict)
        {
            MsResult msResult = new MsResult();

            try
            {
                // A null msDict or a null remark1 throws inside the try and comes back as code
                // -990 with the exception message.
                if (string.IsNullOrEmpty(msDict.dicId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "缺少参数，保存失败";
                    return msResult;
                }

                string sqlUpdate = "UPDATE BAS_A1 SET BAS_A1_80 = '" + msDict.remark1.Replace("'","''") + "' WHERE BAS_A1_10 = '" + msDict.dicId.Replace("'", "''") + "'";
                int num = Callemex.Utils.DataAccessor.ExecuteNonQuery(sqlUpdate);
                // The update counts as saved only if it touched at least one row. On success
                // resultNum carries the dictionary id instead of a fixed code.
                if (num > 0)
                {
                    msResult.resultNum = msDict.dicId;
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败:服务器忙,请稍后再次尝试保存!";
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
        /// 获取财务入库单表
        /// </summary>
        /// <returns></returns>
        public DataSet GetU89InOutTable()
        {
            DataSet dsResult = new DataSet();
            try
            {
                // The inner join keeps only headers that have line rows. The left joins keep lines
                // whose warehouse or inventory code has no match, with the name columns left null.
                // The adapter fills a single table.
                string sql = " select RdRecord.ID,cVouchType,dDate,Inventory.cInvCode,cInvName ,cCode,Warehouse.cWhCode,Warehouse.cWhName,iQuantity,iUnitCost,iPrice " +
                            " from RdRecord inner join RdRecords on RdRecord.ID = RdRecords.ID" +
                            " left join Warehouse on Warehouse.cWhCode = RdRecord.cWhCode" +
                            " left join Inventory on Inventory.cInvCode = RdRecords.cInvCode";
                using (System.Data.SqlClient.SqlConnection conn = getOpenConn())
                using (System.Data.SqlClient.SqlDataAdapter ad = new System.Data.SqlClient.SqlDataAdapter(sql, conn))
                {
                    ad.Fill(dsResult);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dsResult;
        }

        /// <summary>
        /// 更新入库单数量
        /// </summary>
        /// <param name="id"></param>
        /// <param name="iQuantity"></param>
        /// <returns></returns>
        public MsResult UpdateInputQuantity(string id, string cWhCode, string cInvCode, string iQuantity, string iUnitCost, string updateQuantity)
        {
            MsResult msResult = new MsResult();
            try
            {
                // The new line cost is the new quantity times the unit cost, for example 5 × 2.5 =
                // 12.5. The same value goes into both iPrice and iAPrice. Non-numeric input throws
                // a FormatException, which ends as code -990.
                string iCost = Convert.ToString(Convert.ToDouble( updateQuantity ) * Convert.ToDouble( iUnitCost ));
                List<string> sqlList = new List<string>();
                sqlList.Add("update RdRecords set iQuantity = '" + updateQuantity.Replace("'", "''")
                    + "',iPrice='" + iCost.Replace("'", "''")
                    + "',iAPrice='" + iCost.Replace("'", "''") 
                    + "' where ID = '" + id.Replace("'", "''") + "'");

                // getTotalQuantity returns "0" both when no stock row exists and when the stored
                // quantity text is "0". In either case the stock update is skipped.
                string totalQuantity = getTotalQuantity(cWhCode,cInvCode);
                if( totalQuantity != "0" ) 
                {
                    // Stock moves by the difference between the new and old line quantities. For
                    // example, stock 100, old 8 and new 5 gives 100 + 5 − 8 = 97.
                    string updateTotalQuantity = Convert.ToString(Convert.ToDouble( totalQuantity ) 
                        + Convert.ToDouble(updateQuantity)
                        - Convert.ToDouble(iQuantity));
                    sqlList.Add("update CurrentStock set iQuantity = '" + updateTotalQuantity.Replace("'", "''")
                        + "' where cWhCode = '" + cWhCode.Replace("'", "''")
                        + "' and cInvCode = '" + cInvCode.Replace("'", "''")+"'");
                }
                // This statement has no WHERE clause, so it sets these columns on every row of the
                // buffer table. It writes the old quantity, iQuantity, not updateQuantity.
                sqlList.Add("update SCM_CommitEntryBuffer set cwhCode='" + cWhCode.Replace("'", "''")
                        + "',cinvCode='" + cInvCode.Replace("'", "''") + "',iquantity = '" + iQuantity.Replace("'", "''") + "'");
                       
                int iValue = 0; 
                // The statements run in list order on one connection without a transaction.
                // Statements that already ran stay applied if a later one throws.
                using (System.Data.SqlClient.SqlConnection conn = getOpenConn())
                foreach (string strSql in sqlList)
                {
                    System.Data.SqlClient.SqlCommand sqlCmd = new System.Data.SqlClient.SqlCommand(strSql, conn);
                    using (sqlCmd)
                    {
                        // Each statement overwrites iValue, so only the row count of the last
                        // statement, the buffer update, decides the reported result.
                        iValue = sqlCmd.ExecuteNonQuery();
                    }
                }


               
                if (iValue > 0)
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
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 获取库存当前数量
        /// </summary>
        /// <param name="cWhCode"></param>
        /// <param name="cInvCode"></param>
        /// <returns></returns>
        public string getTotalQuantity( string cWhCode,string cInvCode )
        {
            string result = "0";
            string sql = " select top 1 iQuantity from CurrentStock where cWhCode = '" + cWhCode.Replace("'","''") + "' and cInvCode = '"+ cInvCode.Replace("'","''")+"'";
            DataSet ds = new DataSet();
            using (System.Data.SqlClient.SqlConnection conn = getOpenConn())
            using (System.Data.SqlClient.SqlDataAdapter ad = new System.Data.SqlClient.SqlDataAdapter(sql, conn))
            {
                ad.Fill(ds);
            }
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    result = dr[0].ToString();
                }
            }
            return result; 
        }

        /// <summary>
        /// Returns a connection that is already open. The caller owns it and must dispose it, as
        /// the using blocks in this class do.
        /// </summary>
        private System.Data.SqlClient.SqlConnection getOpenConn()
        {
            string sqlStr = new ConnectionInfo().GetInterfaceConnectionString();
            System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(sqlStr);
            // A newly constructed SqlConnection starts closed, so this branch opens it before it
            // is returned.
            if (sqlConnection.State == ConnectionState.Closed)
            {
                sqlConnection.Open();
            }
            return sqlConnection;
        }

        #endregion
    }
}
