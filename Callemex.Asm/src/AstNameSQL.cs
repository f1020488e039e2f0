/*
 * Stores and reads the DIC_A6 records, each joined on DIC_A6_20 to BAS_A1, through DataAccessor,
 * moving each record's columns DIC_A6_10 to DIC_A6_80 to and from the str10 to str80 fields of
 * MsAssetsName. Every statement is built as SQL text, with each single quote in a value doubled so
 * the value stays inside its quoted literal. The reads return only rows whose DIC_A6_90 is '0',
 * and inserts always write '0' there. Saving calls CheckName before an insert, and the write
 * methods report their outcome through MsResult codes instead of throwing.
 */
using System;
using System.Linq;
using Callemex.Utils;
using System.Data;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产种类信息数据层
    /// </summary>
    public class AstNameSQL : IAstName
    {
        /// <summary>
        ///条件查询数据层查询函数
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public DataSet GetConditionAstNameDAL(MsAssetsName ms)
        { 
            // ms.str30 is always used, even when empty, so it must not be null; an empty value
            // gives the pattern '%%', which matches every non-null name.
            string sql="select * from DIC_A6 left join BAS_A1 on BAS_A1_30=DIC_A6_20 where DIC_A6_30 like '%'+'" + ms.str30.Replace("'", "''") + "'+'%' and DIC_A6_90='0'";
            // A null or empty str20 leaves the results unfiltered by parent; otherwise in('x')
            // holds a single quoted value, so it works as an exact match.
            if (!string.IsNullOrEmpty(ms.str20))
            {
                sql = sql + "  and DIC_A6_20 in('" + ms.str20.Replace("'", "''") + "')";
            }
            return DataAccessor.ExecuteDataSet(sql);
        }
        
        /// <summary>
        /// 根据数据ID获取数据对象数据层函数
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public MsAssetsName GetAstNameMessageDAL(MsAssetsName ms)
        {
            // ms.str10 must not be null, since Replace is called on it before any query runs.
            string sql = "select * from DIC_A6 left join bas_a1 C on bas_a1_30=DIC_A6_20 where DIC_A6_10='" + ms.str10.Replace("'", "''") + "' and DIC_A6_90='0'";
            using (IDataReader idr = DataAccessor.ExecuteReader(sql))
            {

                // Only the first matching row is copied; if none matches, ms comes back exactly as
                // it was passed in.
                if (idr.Read())
                {
                    ms.str10 = idr["DIC_A6_10"].ToString();
                    ms.str20 = idr["DIC_A6_20"].ToString();
                    ms.str30 = idr["DIC_A6_30"].ToString();
                    ms.str40 = idr["DIC_A6_40"].ToString();
                    ms.str50 = idr["DIC_A6_50"].ToString();
                    ms.str60 = idr["DIC_A6_60"].ToString();
                    ms.str70 = idr["DIC_A6_70"].ToString();
                    ms.str80 = idr["DIC_A6_80"].ToString();
                }
            }
            // The same instance that was passed in is returned, so the caller's object is changed
            // in place.
            return ms;
        }

        /// <summary>
        /// 保存一条新的信息或者对已有信息进行修改的方法
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public MsResult AddNewAstName(MsAssetsName ms)
        {
            // An id of "" selects an insert, and any other value selects an update; a null id goes
            // to the update branch, where ms.str10.Replace throws and the catch turns it into
            // -990.
            string str10 = ms.str10;
            MsResult msresult = new MsResult();
            try
            {
                string sql = "";
                int re;
                if (str10 == "")
                {
                    // The new id is concatenated into the insert without quotes, as a number.
                    str10 = DataUtils.GetMaxId("DIC_A6", "DIC_A6_10").ToString();
                    // The name check runs only for inserts; an update can give a record a name
                    // another active record already uses.
                    bool ordername = CheckName(ms);
                    if (ordername)
                    {
                        sql = "insert into DIC_A6 (DIC_A6_10,DIC_A6_20,DIC_A6_30,DIC_A6_40,DIC_A6_50,DIC_A6_60,DIC_A6_70,DIC_A6_80,DIC_A6_90)values(" + str10
                        //有几个必填项暂时采用前台进行验证，因为可以输入字符串的方式为'相关变量+'，所以只能用+来连接
                        + ",'" + ms.str20.Replace("'", "''") + "','" + ms.str30.Replace("'", "''") + "','" + ms.str40.Replace("'", "''") + "','" + ms.str50.Replace("'", "''") + "','" + ms.str60.Replace("'", "''") + "','" + ms.str70.Replace("'", "''") + "','" + ms.str80.Replace("'", "''") + "','0')";
                    }
                    else
                    {
                        // With a duplicate name, sql stays "", so nothing is executed and -9999 is
                        // returned.
                        msresult.resultNum = "-9999";
                        msresult.resultMsg = "操作失败,请详细检查页面参数之后再进行保存或辅助信息名称重名!";
                    }
                }
                else
                {
                    // The update does not test DIC_A6_90, so it also changes records that the
                    // reads would hide.
                    sql = "update DIC_A6  set DIC_A6_20='" + ms.str20.Replace("'", "''") + "',DIC_A6_30='" + ms.str30.Replace("'", "''") + "',DIC_A6_40='" + ms.str40.Replace("'", "''") + "',DIC_A6_50='" + ms.str50.Replace("'", "''") + "', DIC_A6_60='" + ms.str60.Replace("'", "''") + "', DIC_A6_70='" + ms.str70.Replace("'", "''") + "',DIC_A6_80='" + ms.str80.Replace("'", "''") + "' where DIC_A6_10='" + ms.str10.Replace("'", "''") + "'";
                }
                // Skips execution in the duplicate-name case, where no statement was built.
                if (sql != "")
                {
                    re = DataAccessor.ExecuteNonQuery(sql);//执行语句
                    // On success resultNum carries the record id (the new one after an insert), so
                    // callers can tell it from the negative failure codes -1, -990 and -9999.
                    if (re > 0)
                    {
                        msresult.resultNum = str10;
                        msresult.resultMsg = "保存成功！";
                    }
                    else
                    {
                        msresult.resultNum = "-1";
                        msresult.resultMsg = "保存失败！";
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including the database rejecting the statement, comes back as -990
                // with the exception message.
                msresult.resultNum = "-990";
                msresult.resultMsg = e.Message;
            }
            return msresult;
        }

        /// <summary>
        ///检查名称相同数据的方法
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        private bool CheckName(MsAssetsName ms)
        {
            // Starts as true, meaning the name is free, and only a matching row makes it false.
            bool ordername = true;
            // Uses an exact '=' comparison rather than the LIKE used by the searches, so "Car" and
            // "Cars" are not counted as duplicates.
            string sql = "select DIC_A6_30 from DIC_A6 where DIC_A6_30='" + ms.str30.Replace("'", "''") + "' and DIC_A6_90='0'";
            DataSet ds;//数据集对象
            ds = DataAccessor.ExecuteDataSet(sql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                ordername = false;
            }
            return ordername;
        }

        /// <summary>
        /// 根据数据ID删除数据的方法
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public MsResult DeleteAstNameDAL(MsAssetsName ms)
        {
            // Only this method sets resultBool, and only a row actually removed makes it true.
            MsResult msresult = new MsResult();
            msresult.resultBool = false;
            try
            {
                // The row is removed outright, whatever its DIC_A6_90 value.
                string sql = " delete from DIC_A6  where DIC_A6_10='" + ms.str10.Replace("'", "''") + "'";

                if (0 < DataAccessor.ExecuteNonQuery(sql))
                {
                    msresult.resultBool = true;
                    msresult.resultNum = "1";
                    msresult.resultMsg = "删除成功！";
                }
                else
                {
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "删除失败！";
                }
            }
            catch (Exception e)
            {
                msresult.resultNum = "-990";
                msresult.resultMsg = e.Message;
            }
            return msresult;
        }

        /// <summary>
        /// 查询DIC_A6里的数据
        /// 查询资产种类信息
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public DataSet GetCSAstNameDAL(MsAssetsName ms)
        {
            // Starting with " 1=1 " lets each optional filter be appended with " and ..." and lets
            // the clause always follow the "AND" below.
            string sqlWhere = " 1=1 ";

            // A null ms gives every active record.
            if (ms != null)
            {
                //父级资产名称
                if (!string.IsNullOrEmpty(ms.str20))
                {
                    sqlWhere += " and DIC_A6_20 in('" + ms.str20.Replace("'", "''") + "')";
                }
                //资产名称类型
                if (!string.IsNullOrEmpty(ms.str30))
                {
                    sqlWhere += " and DIC_A6_30 like '%" + ms.str30.Replace("'", "''") + "%'";
                }
            }
            // Example: str20 "5" and str30 "car" give "WHERE DIC_A6_90='0' AND 1=1 and DIC_A6_20
            // in('5') and DIC_A6_30 like '%car%'", with the id and name returned as dicValue and
            // dicName.
            string sql = "SELECT A.DIC_A6_10 as dicValue,A.DIC_A6_30 as dicName,B.BAS_A1_40 FROM DIC_A6 A LEFT JOIN BAS_A1 B ON A.DIC_A6_20=B.BAS_A1_30 WHERE DIC_A6_90='0' AND" + sqlWhere;
            return DataAccessor.ExecuteDataSet(sql);
        }

        /// <summary>
        /// 封装资产种类对象方法
        /// </summary>
        /// <param name="AstNameId"></param>
        /// <returns></returns>
        public MsAssetsName GetAstNameObject(string AstNameId)
        {
            string sql = "select * from DIC_A6 left join bas_a1 C on bas_a1_30=DIC_A6_20 where DIC_A6_10='" + AstNameId.Replace("'", "''") + "' and DIC_A6_90='0'";
            // The object is created before the query, so an unknown id yields a new MsAssetsName
            // with none of its fields set here, not null.
            MsAssetsName ms = new MsAssetsName();
            using (IDataReader idr = DataAccessor.ExecuteReader(sql))
            {

                // Only the first matching row is read, as in GetAstNameMessageDAL.
                if (idr.Read())
                {
                    ms.str10 = idr["DIC_A6_10"].ToString();
                    ms.str20 = idr["DIC_A6_20"].ToString();
                    ms.str30 = idr["DIC_A6_30"].ToString();
                    ms.str40 = idr["DIC_A6_40"].ToString();
                    ms.str50 = idr["DIC_A6_50"].ToString();
                    ms.str60 = idr["DIC_A6_60"].ToString();
                    ms.str70 = idr["DIC_A6_70"].ToString();
                    ms.str80 = idr["DIC_A6_80"].ToString();
                }
            }
            return ms;
        }
    }
}
