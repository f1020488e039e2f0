/*
 * Static helper that runs SQL against one database. Its connection string and database type are
 * read from ConnectionInfo once, when the class is first used. Each operation picks the
 * provider-specific command, connection, adapter and parameter class from DataBaseType, and uses
 * the SQL Server classes for any unrecognised type. Calls follow one path: create a command,
 * create a connection, let PrepareCommand open it and attach text, transaction and parameters,
 * then execute and close. The batch overloads run a list of statements inside one transaction. The
 * paging overload fetches the full result and copies one page into a string-typed table.
 */
using System;
using System.Collections;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Collections.Generic;

namespace Callemex.Utils
{

	/// <summary>
	/// 常用数据库操作公共类
	/// </summary>
	public class DataAccessor
	{
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static string ConnectionString = new ConnectionInfo().GetConnectionString();

        /// <summary>
        /// Provider selector read at type initialisation. Every factory below branches on it and
        /// falls back to SQL Server classes for any value other than SQLServer, Oracle or Access.
        /// </summary>
        public static DataBaseType DataBaseType = new ConnectionInfo().GetDataBaseType();

       

        /// <summary>
        /// 通过数据库类型获取Command对象
        /// </summary>
        /// <returns></returns>
        private static IDbCommand GetDbCommand()
        {
            IDbCommand cmd;

            if (DataBaseType == DataBaseType.SQLServer)
            {
                cmd = new SqlCommand();
            }
            else if (DataBaseType == DataBaseType.Oracle)
            {
                cmd = new OracleCommand();
            }
            else if (DataBaseType == DataBaseType.Access)
            {
                cmd = new System.Data.OleDb.OleDbCommand();
            }
            else
            {
                cmd = new SqlCommand();
            }
            // A command timeout of 600 seconds applies to every command unless a caller overrides
            // it, as the timed ExecuteDataSet does.
            cmd.CommandTimeout = 600;

            return cmd;
        }


        /// <summary>
        /// 通过数据库类型获取Connection对象
        /// </summary>
        /// <returns></returns>
        public static IDbConnection GetDbConnection()
        {
            IDbConnection conn;

            // Returns an unopened connection. PrepareCommand or the caller opens it, and the
            // caller disposes it.
            if (DataBaseType == DataBaseType.SQLServer)
            {
                conn = new SqlConnection(ConnectionString);
            }
            else if (DataBaseType == DataBaseType.Oracle)
            {
                conn = new OracleConnection(ConnectionString);
            }
            else if (DataBaseType == DataBaseType.Access)
            {
                conn = new System.Data.OleDb.OleDbConnection(ConnectionString);
            }
            else
            {
                conn = new SqlConnection(ConnectionString);
            }

            return conn;
        }

        /// <summary>
        /// 通过数据库类型获取带超时属性的Connection对象
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static IDbConnection GetDbConnection(int timeout)
        {
            IDbConnection conn;
            string connectionString;
            // Only the SQL Server and fallback branches append the timeout: with 600, the string
            // becomes ConnectionString + ";Connection Timeout=600". The Oracle and Access branches
            // use ConnectionString unchanged.
            if (DataBaseType == DataBaseType.SQLServer)
            {
                connectionString = ConnectionString + ";Connection Timeout=" + timeout.ToString();
                conn = new SqlConnection(connectionString);
            }
            else if (DataBaseType == DataBaseType.Oracle)
            {
                conn = new OracleConnection(ConnectionString);
            }
            else if (DataBaseType == DataBaseType.Access)
            {
                conn = new System.Data.OleDb.OleDbConnection(ConnectionString);
            }
            else
            {
                connectionString = ConnectionString + ";Connection Timeout=" + timeout.ToString();
               
                conn = new SqlConnection(connectionString);
            }

            return conn;
        }

        /// <summary>
        /// 通过数据库类型获取DataAdapter对象
        /// </summary>
        /// <param name="selectCommand"></param>
        /// <returns></returns>
        private static IDataAdapter GetDataAdapter(IDbCommand selectCommand)
        {
            IDataAdapter adpter;

            // The cast requires the command to come from GetDbCommand under the same DataBaseType;
            // a command of another provider class throws InvalidCastException.
            if (DataBaseType == DataBaseType.SQLServer)
            {
                adpter = new SqlDataAdapter((SqlCommand)selectCommand);
            }
            else if (DataBaseType == DataBaseType.Oracle)
            {
                adpter = new OracleDataAdapter((OracleCommand)selectCommand);
            }
            else if (DataBaseType == DataBaseType.Access)
            {
                adpter = new System.Data.OleDb.OleDbDataAdapter((System.Data.OleDb.OleDbCommand)selectCommand);
            }
            else
            {
                adpter = new SqlDataAdapter((SqlCommand)selectCommand);
            }

            return adpter;

        }


        /// <summary>
        /// 执行数据库查询前的准备工作
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="conn"></param>
        /// <param name="trans"></param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="cmdParams"></param>
        private static void PrepareCommand(IDbCommand cmd, IDbConnection conn, IDbTransaction trans, CommandType cmdType, String cmdText, IDataParameter[] cmdParams)
        {
            // Opens only when the connection is not already open, so a caller-opened connection,
            // or one belonging to a transaction, is reused as is.
            if (conn.State != ConnectionState.Open) conn.Open();
            
            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            // The transaction must belong to conn. The transactional ExecuteNonQuery ensures this
            // by passing trans.Connection.
            if (trans != null)
                cmd.Transaction = trans;

            cmd.CommandType = cmdType;

            // Each parameter object is added to this command's collection. The parameterised
            // execute methods clear that collection after a successful run, which releases the
            // objects.
            if (cmdParams != null)
            {
                foreach (IDataParameter parm in cmdParams)
                    cmd.Parameters.Add(parm);
            }
        }

        /// <summary>
        /// 通过DataType类型转化SqlDbType
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        private static SqlDbType GetSqlDbTypeByDataType(DataType dataType)
        {
            // Date, time, datetime and year-month values are sent as fixed-length character
            // strings; their lengths come from GetDataLengthByDataType.
            switch (dataType)
            {
                case DataType.String:
                    return SqlDbType.NVarChar;

                case DataType.Int:
                    return SqlDbType.Int;

                case DataType.Decimal:
                    return SqlDbType.Decimal;

                case DataType.NText:
                    return SqlDbType.NText;

                case DataType.Date:
                case DataType.Time:
                case DataType.DateTime:
                case DataType.YearMonth:
                    return SqlDbType.Char;
                case DataType.Binary:
                    return SqlDbType.Binary;
                default:
                    return SqlDbType.NVarChar;
            }
        }

        /// <summary>
        /// 通过DataType类型转化OracleType
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        private static OracleType GetOracleTypeByDataType(DataType dataType)
        {
            // As with SQL Server, the temporal kinds map to Char. NText maps to Clob, Binary to
            // Blob, and both Int and Decimal to Number.
            switch (dataType)
            {
                case DataType.String:
                    return OracleType.NVarChar;

                case DataType.Int:
                    return OracleType.Number;

                case DataType.Decimal:
                    return OracleType.Number;

                case DataType.NText:
                    return OracleType.Clob;

                case DataType.Date:
                case DataType.Time:
                case DataType.DateTime:
                case DataType.YearMonth:
                    return OracleType.Char;
                case DataType.Binary:
                    return OracleType.Blob;
                default:
                    return OracleType.NVarChar;
            }
        }

        /// <summary>
        /// 通过DataType类型获取OleDbType
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        private static System.Data.OleDb.OleDbType GetOleDbTypeByDataType(DataType dataType)
        {
            // OleDb mapping: String goes to VarChar, NText and unknown types to VarWChar, and the
            // temporal kinds to Char.
            switch (dataType)
            {
                case DataType.String:
                    return System.Data.OleDb.OleDbType.VarChar;

                case DataType.Int:
                    return System.Data.OleDb.OleDbType.Integer;

                case DataType.Decimal:
                    return System.Data.OleDb.OleDbType.Numeric;

                case DataType.NText:
                    return System.Data.OleDb.OleDbType.VarWChar;

                case DataType.Date:
                case DataType.Time:
                case DataType.DateTime:
                case DataType.YearMonth:
                    return System.Data.OleDb.OleDbType.Char;
                case DataType.Binary:
                    return System.Data.OleDb.OleDbType.Binary;
                default:
                    return System.Data.OleDb.OleDbType.VarWChar;
            
            }
        }

        /// <summary>
        /// 通过数据库连接类型获取IDataParameter对象
        /// </summary> 
        /// <returns></returns>
        private static IDataParameter GetDbParameter(string parameterName)
        {
            // Adds the provider's prefix to a bare name: SQL Server and OleDb get "@", Oracle gets
            // ":". So "id" becomes "@id" or ":id". The value starts as null.
            if (DataBaseType == DataBaseType.SQLServer)
            {
                return new SqlParameter("@" + parameterName, null);
            }
            else if (DataBaseType == DataBaseType.Oracle)
            {
                return new OracleParameter(":" + parameterName, null);
            }
            else if (DataBaseType == DataBaseType.Access)
            {
                return new System.Data.OleDb.OleDbParameter("@" + parameterName, null);
            }
            else
            {
                return new SqlParameter("@" + parameterName, null);
            }
        }


        /// <summary>
        /// 通过DataType类型获取默认数据长度
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        private static int GetDataLengthByDataType(DataType dataType)
        {
            // -1 means no fixed length, so callers either leave Size unset or apply their own
            // size. The fixed character lengths are Date 10, Time 8, DateTime 20 and YearMonth 7.
            int iDataLength = -1;

            switch (dataType)
            {
                case DataType.String:
                    return -1;

                case DataType.Int:
                case DataType.NText:
                case DataType.Binary:
                    return -1;

                case DataType.Decimal:
                    return -1;

                case DataType.Date:
                    return 10;

                case DataType.Time:
                    return 8;
                case DataType.DateTime:
                    return 20;
                case DataType.YearMonth:
                    return 7;
                default:
                    return iDataLength;
            }
        }


        /// <summary>
        /// 获取数据库通用参数对象
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="dataType"></param>
        /// <returns></returns>
		public static IDataParameter GetDataParameter(string parameterName, DataType dataType)
		{
            // The type is set on the provider-specific parameter. Size is set only when the data
            // type has a fixed length: DataType.Time sets Size 8, while String leaves Size at the
            // provider default.
            IDataParameter idataParameter = GetDbParameter(parameterName);

            int dataLength = GetDataLengthByDataType(dataType);
            if (DataBaseType == DataBaseType.SQLServer)
            {
                ((SqlParameter)idataParameter).SqlDbType = GetSqlDbTypeByDataType(dataType);
                if (dataLength > -1)
                {
                    ((SqlParameter)idataParameter).Size = dataLength;
                }
            }
            else if (DataBaseType == DataBaseType.Oracle)
            {
                ((OracleParameter)idataParameter).OracleType = GetOracleTypeByDataType(dataType);

                if (dataLength > -1)
                {
                    ((OracleParameter)idataParameter).Size = dataLength;
                }
            }
            else if (DataBaseType == DataBaseType.Access)
            {
                ((System.Data.OleDb.OleDbParameter)idataParameter).OleDbType = GetOleDbTypeByDataType(dataType);

                if (dataLength > -1)
                {
                    idataParameter.Value = dataLength;
                }
            }
            else
            {

            }

            return idataParameter;
		}

        /// <summary>
        /// 获取数据库通用参数对象
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="dataType"></param>
        /// <param name="parameterSize"></param>
        /// <returns></returns>
        public static IDataParameter GetDataParameter(string parameterName, DataType dataType, int parameterSize)
        {
            IDataParameter idataParameter = GetDbParameter(parameterName);

            int dataLength = GetDataLengthByDataType(dataType);
            // With an explicit size, types without a fixed length take parameterSize. For example,
            // String with 50 gives Size 50, while Date keeps 10 and ignores the argument.
            if (DataBaseType == DataBaseType.SQLServer)
            {
                ((SqlParameter)idataParameter).SqlDbType = GetSqlDbTypeByDataType(dataType);
                if (dataLength == -1)
                {
                    dataLength = parameterSize;
                }
                ((SqlParameter)idataParameter).Size = dataLength;
            }
            else if (DataBaseType == DataBaseType.Oracle)
            {
                ((OracleParameter)idataParameter).OracleType = GetOracleTypeByDataType(dataType);
                if (dataLength == -1)
                {
                    dataLength = parameterSize;
                }
                ((OracleParameter)idataParameter).Size = dataLength;
            }
            else if (DataBaseType == DataBaseType.Access)
            {
                ((System.Data.OleDb.OleDbParameter)idataParameter).OleDbType = GetOleDbTypeByDataType(dataType);

                if (dataLength > -1)
                {
                    ((System.Data.OleDb.OleDbParameter)idataParameter).Value = dataLength;
                }
            }
            else
            {

            }

            return idataParameter;
        }


        /// <summary>
        /// 执行数据库命令
        /// </summary>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(CommandType cmdType, string cmdText)
		{
            //准备Command对象
            IDbCommand cmd = GetDbCommand();

            //创建Connection对象
            using (IDbConnection conn = GetDbConnection(600))
            {
                // The connection is created with a 600-second connect timeout on SQL Server.
                // Leaving the using block closes the connection that PrepareCommand opened.
                PrepareCommand(cmd, conn, null, cmdType, cmdText, null);

                //执行命令
                int val = cmd.ExecuteNonQuery();

                cmd.Parameters.Clear();
                return val;
            }
		}

        /// <summary>
        /// 执行数据库命令
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string cmdText)
        {
            // Shortcut that runs cmdText as CommandType.Text.
            return ExecuteNonQuery(CommandType.Text, cmdText);
        }


        /// <summary>
        /// 执行数据库命令（带参数）
        /// </summary>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(CommandType cmdType, string cmdText, IDataParameter[] parameters)
        {
            //准备Command对象
            IDbCommand cmd = GetDbCommand();

            //创建Connection对象
            using (IDbConnection conn = GetDbConnection(600))
            {
                // The catch rethrows unchanged, keeping the stack trace, and the using block still
                // closes the connection.
                try
                {
                    PrepareCommand(cmd, conn, null, cmdType, cmdText, parameters);//准备执行

                    int val = cmd.ExecuteNonQuery();//执行并返回结果

                    cmd.Parameters.Clear();
                    return val;
                }
                catch 
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 执行数据库命令（带参数）
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string cmdText, IDataParameter[] parameters)
        {
            return ExecuteNonQuery(CommandType.Text, cmdText, parameters);
        }

        /// <summary>
        /// 在事务中执行数据库命令
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <returns></returns>    
        public static int ExecuteNonQuery(IDbTransaction trans, CommandType cmdType, string cmdText)
        {
            //准备Command对象
            IDbCommand cmd = GetDbCommand();
            try
            {
                // Runs on the transaction's own connection and never commits, rolls back or closes
                // it; the caller owns the transaction, as ExecuteNonQuery(string[]) shows.
                PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, null);

                int val = cmd.ExecuteNonQuery();

                cmd.Parameters.Clear();
                return val;
            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// 执行数据库查询操作（带成功标志）
        /// </summary>
        /// <param name="arrCmdText"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string[] arrCmdText)
        {
            // 1 is returned once every statement has run and the transaction has committed.
            int iValue = 1;
            //创建Connection对象
            using (IDbConnection con = GetDbConnection(600))
            {
                // Opened here because BeginTransaction requires an open connection.
                con.Open();
                //开始一个事务
                using (IDbTransaction trans = con.BeginTransaction())
                {
                    try
                    {
                        // Statements run in array order on the shared transaction. An empty array
                        // commits an empty transaction and returns 1.
                        int count = arrCmdText.Length;
                        for (int i = 0; i < count; i++)
                        {
                            string cmdText = arrCmdText[i];
                            ExecuteNonQuery(trans, CommandType.Text, cmdText);
                        }
                        //提交事务
                        trans.Commit();
                    }
                    catch 
                    {
                        // Any failing statement rolls back the whole batch, and the original
                        // exception then propagates to the caller.
                        iValue = -1;
                        //回滚事务
                        trans.Rollback();
                        throw;
                    }
                }
            }
            return iValue;
        }


        /// <summary>
        /// 执行数据库查询操作（带成功标志）
        /// </summary>
        /// <param name="arrayListCmdText"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(ArrayList arrayListCmdText)
        {
            int count = arrayListCmdText.Count;

            string[] arrCmdText = new string[count];

            for (int i = 0; i < count; i++)
            {
                // Each element is converted with ToString, so a null element throws
                // NullReferenceException before any SQL runs.
                arrCmdText[i] = arrayListCmdText[i].ToString();
            }
            try
            {
                return ExecuteNonQuery(arrCmdText);
            }
            catch 
            {
                throw;
            }
            
        }

        /// <summary>
        /// 执行数据库查询操作（带成功标志）
        /// </summary>
        /// <param name="lstCmdText"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(List<string> lstCmdText)
        {
            int count = lstCmdText.Count;

            string[] arrCmdText = new string[count];

            for (int i = 0; i < count; i++)
            {
                // As with the ArrayList overload, a null element throws here before the batch
                // starts.
                arrCmdText[i] = lstCmdText[i].ToString();
            }
            try
            {
                return ExecuteNonQuery(arrCmdText);
            }
            catch 
            {
                throw;
            }

        }



        /// <summary>
        /// 执行数据库查询并返回DataSet
        /// </summary>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public static DataSet ExecuteDataSet(CommandType cmdType, string cmdText)
        {
            DataSet ds = new DataSet();

            //获得Command对象
            IDbCommand cmd = GetDbCommand();

            //创建Connection对象
            IDbConnection conn = GetDbConnection(600);
            // The connection is closed and disposed in finally even if Fill throws.
            try
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, null);

                // Fill adds one table to the DataSet for each result set the command returns.
                IDataAdapter adapter = GetDataAdapter(cmd);
                adapter.Fill(ds);

            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            return ds;//返回DataSet
        }

        /// <summary>
        /// 执行数据库查询并返回DataSet
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public static DataSet ExecuteDataSet(string cmdText)
        {
            return ExecuteDataSet(CommandType.Text, cmdText);
        }


        /// <summary>
        /// 执行存储过程并返回DataSet
        /// </summary>
        /// <param name="ps_ProcName"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static DataSet ExecuteDataSet(string ps_ProcName, params SqlParameter[] args)
        {
            DataSet ds = null;

            IDbCommand cmd = GetDbCommand();

            IDbConnection conn = GetDbConnection(600);

            IDataAdapter adpter;
            try
            {
                // The SqlParameter array reaches PrepareCommand as IDataParameter[] through array
                // covariance, and ps_ProcName runs as a stored procedure.
                PrepareCommand(cmd, conn, null, CommandType.StoredProcedure, ps_ProcName, args);


                try
                {
                    // PrepareCommand has already opened the connection, so this check normally
                    // finds it open.
                    if (conn.State != ConnectionState.Open)
                    {

                        conn.Open();
                    }
                    adpter = GetDataAdapter(cmd);
                    ds = new DataSet();

                    adpter.Fill(ds);

                    cmd.Parameters.Clear();
                }
                catch (Exception ex)
                {
                    // The command is disposed before the exception leaves; the outer finally still
                    // disposes the connection.
                    cmd.Dispose();
                    throw ex;
                }
            }
            finally
            {
                if (conn != null) conn.Dispose();
            }

            return ds;
        }


        /// <summary>
        /// 执行数据库查询并返回DataSet(带超时属性)
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="connTimeout"></param>
        /// <param name="cmdTimeout"></param>
        /// <returns></returns>
        public static DataSet ExecuteDataSet(string cmdText, int connTimeout, int cmdTimeout)
        {
            DataSet ds = new DataSet();

            //获得Command对象
            IDbCommand cmd = GetDbCommand();

            //创建Connection对象
            IDbConnection conn = GetDbConnection(connTimeout);
            try
            {
                // Set before PrepareCommand, which does not touch CommandTimeout, so this
                // overrides the 600-second default from GetDbCommand. connTimeout only reaches SQL
                // Server connection strings.
                cmd.CommandTimeout = cmdTimeout;
                PrepareCommand(cmd, conn, null, CommandType.Text, cmdText, null);
                
                IDataAdapter adapter = GetDataAdapter(cmd);
                adapter.Fill(ds);

            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            return ds;//返回DataSet
        }


        /// <summary>
        /// 执行数据库查询并返回DataSet
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public static DataSet ExecuteDataSet(string cmdText, int currentPageIndex, int pageSize, out int totalRecordCount)
        {
            // currentPageIndex is zero-based. For example, pageSize 10 and page 2 give rows 20 up
            // to 30, clamped to the row count. With 25 rows that is rows 20 to 24, and a page past
            // the end gives an empty table that still has columns.
            int iStartRecord = pageSize;
            int idx = currentPageIndex;

            int iCount = 0;

            DataSet dsThis = new DataSet();
            // The whole result set is fetched and paged in memory, so the cost grows with the
            // total row count, not the page size.
            DataSet dsFirst = ExecuteDataSet(cmdText);
            if (dsFirst.Tables.Count > 0)
            {
                DataTable dt = dsFirst.Tables[0];

                iCount = dt.Rows.Count;
                int iColCount = dt.Columns.Count;
                int iBegin = iStartRecord * idx;
                int iEnd = iStartRecord * (idx + 1);
                if (iEnd > iCount) iEnd = iCount;

                //创建内存表
                DataTable dtNew = new DataTable();
                for (int i = 0; i < iColCount; i++)
                {
                    // Every column becomes string and values are copied with ToString, so DBNull
                    // turns into an empty string and the original column types are lost.
                    dtNew.Columns.Add(dt.Columns[i].ColumnName, typeof(string));
                }
                for (int i = iBegin; i < iEnd; i++)
                {
                    DataRow row = dtNew.NewRow();
                    for (int j = 0; j < iColCount; j++)
                    {
                        string strColumnName = dt.Columns[j].ColumnName;
                        row[strColumnName] = dt.Rows[i][j].ToString();
                    }
                    dtNew.Rows.Add(row);
                }
                dsThis.Tables.Add(dtNew);
            }
            // Row count of the unpaged result, or 0 when the query returned no table.
            totalRecordCount = iCount;
            return dsThis;
        }


        /// <summary>
        /// 执行数据库命令并返回结果的第一行第一列
        /// </summary>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public static object ExecuteScalar(CommandType cmdType, string cmdText)
        {
            IDbCommand cmd = GetDbCommand();

            using (IDbConnection conn = GetDbConnection(600))
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, null);
                // Returns the first column of the first row: null when there are no rows, and
                // DBNull when that cell is null.
                object val = cmd.ExecuteScalar();

                cmd.Parameters.Clear();

                return val;
            }
        }

        /// <summary>
        /// 执行数据库命令并返回结果集(传入数据库连接对象)
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public static IDataReader ExecuteReader(IDbConnection conn, string cmdText)
        {
            IDbCommand cmd = GetDbCommand();
           
            // The caller supplies and owns the connection. PrepareCommand opens it if needed, and
            // closing the reader leaves it open.
            PrepareCommand(cmd, conn, null, CommandType.Text, cmdText, null);

            return cmd.ExecuteReader();
            
        }

        /// <summary>
        /// 执行数据库命令并返回结果集
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public static IDataReader ExecuteReader(string cmdText)
        {
            IDbCommand cmd = GetDbCommand();
            //创建Connction对象   
            IDbConnection conn = GetDbConnection(600);
            try
            {
                PrepareCommand(cmd, conn, null, CommandType.Text, cmdText, null);

                // With CloseConnection, closing the returned reader closes this connection, so the
                // caller must close or dispose the reader. The connection is closed here only if
                // preparing or executing fails.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch 
            {
                conn.Close();
                throw;
            }
            
        }

        /// <summary>
        /// 执行数据库命令并返回结果的第一行第一列
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public static object ExecuteScalar(string cmdText)
        {
            // Shortcut that runs cmdText as CommandType.Text.
            return ExecuteScalar(CommandType.Text, cmdText);
        }
	}
}
