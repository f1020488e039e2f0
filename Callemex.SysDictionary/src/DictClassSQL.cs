/*
 * Reads and writes dictionary classes in table BAS_A2 by building SQL text and running it through
 * DataAccessor. These classes are grouped under the BAS_A1 rows whose BAS_A1_20 is '000'.
 * GetDicTypeTree supplies that group list, and GetDicTypeData and GetDicTypeDataSQL check it to
 * decide whether and how to filter by group. Deletion only sets BAS_A2_50 to '1', and both listing
 * queries skip such rows; ModifayMtc flips the BAS_A2_60 flag and InsertMtc upserts into BAS_T1.
 * Caller strings are quote-doubled before being concatenated into SQL, and write methods report
 * outcomes as MsResult codes 1, -1, -990 or -999.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Callemex.Message; 
using Callemex.Utils; 
using Callemex.Interface;
using System.Data;
namespace Callemex.SysDictionary
{
    public class DictClassSQL : IDictClass
    {
        /// <summary>
        /// Returns one MsDict per group row, with engCode from BAS_A1_30 and dicName from
        /// BAS_A1_40. With no matching row it returns an empty list rather than null, which the two
        /// listing methods test with Count.
        /// </summary>
        public List<MsDict> GetDicTypeTree()
        {

            String strSql = "select BAS_A1_30,BAS_A1_40 from BAS_A1 where BAS_A1_20='000'";
            List<MsDict> mdcList = new List<MsDict>();
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    MsDict mdc = new MsDict();
                    mdc.engCode = dr["BAS_A1_30"].ToString();
                    mdc.dicName = dr["BAS_A1_40"].ToString();
                    mdcList.Add(mdc);
                }
            }

            return mdcList;
        }

        /// <summary>
        /// Lists non-deleted classes whose classCode and className contain the given text, ordered
        /// by BAS_A2_70. With no groups there is no group filter. With groups and an empty
        /// groupCode, only the group picked by the top 1 subquery is listed; otherwise only rows of
        /// the given groupCode are listed.
        /// </summary>
        public List<MsDictClass> GetDicTypeData(MsDictClass mdc)
        {
            String strSql = "";
            List<MsDict> dictGroups = this.GetDicTypeTree();
            if (dictGroups.Count == 0)
            {
                strSql = "select BAS_A2_10,BAS_A2_20,BAS_A2_30,BAS_A2_50,BAS_A2_60,BAS_A2_70,BAS_A2_90 from BAS_A2  ";
                // An empty or null classCode yields the pattern '%%', which matches every non-null
                // BAS_A2_20, so this filter is never dropped.
                strSql += " where BAS_A2_20 like '%" + EscapeSql(mdc.classCode) + "%'";
            }
            else
            {
                // A null groupCode fails this test and takes the else branch, where the null
                // concatenates as nothing and the query asks for BAS_A2_90 = ''.
                if (mdc.groupCode == "")
                {
                    strSql += "select BAS_A2_10,BAS_A2_20,BAS_A2_30,BAS_A2_50,BAS_A2_60,BAS_A2_70,BAS_A2_90 from BAS_A2 where BAS_A2_90=(select top 1 BAS_A1_30 from BAS_A1 where  BAS_A1_20='000')";
                    strSql += " and BAS_A2_20 like '%" + EscapeSql(mdc.classCode) + "%'";
                }
                else
                {
                    strSql = "select BAS_A2_10,BAS_A2_20,BAS_A2_30,BAS_A2_50,BAS_A2_60,BAS_A2_70,BAS_A2_90 from BAS_A2 where BAS_A2_90='" + EscapeSql(mdc.groupCode) + "'";
                    strSql += " and BAS_A2_20 like '%" + EscapeSql(mdc.classCode) + "%'";
                }
            }
            // Rows with BAS_A2_50 = 1 are the ones DelDictClass marked, so deleted classes never
            // appear in the list.
            strSql += " and BAS_A2_30 like '%" + EscapeSql(mdc.className) + "%' and BAS_A2_50<>1";
            strSql += "order by BAS_A2_70";

            List<MsDictClass> mdcList = new List<MsDictClass>();
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    MsDictClass dictClass = new MsDictClass();
                    dictClass.classId = dr["BAS_A2_10"].ToString();
                    dictClass.classCode = dr["BAS_A2_20"].ToString();
                    dictClass.className = dr["BAS_A2_30"].ToString();
                    // Every column is read as text via ToString, so operSign, showSign and orderNo
                    // stay strings, and a database null becomes an empty string.
                    dictClass.operSign = dr["BAS_A2_50"].ToString();
                    dictClass.showSign = dr["BAS_A2_60"].ToString();
                    dictClass.orderNo = dr["BAS_A2_70"].ToString();
                    dictClass.groupCode = dr["BAS_A2_90"].ToString();
                    mdcList.Add(dictClass);
                }
            }
            return mdcList;
        }
        /// <summary>
        /// Builds the same filtered query as GetDicTypeData but returns it unrun, wrapped as the
        /// derived table ' (...) as b ' so a caller can embed it in a FROM clause. Unlike
        /// GetDicTypeData, the classCode and className filters are added only when they are
        /// non-empty.
        /// </summary>
        public string GetDicTypeDataSQL(MsDictClass mdc)
        {
            String strSql = "";
            List<MsDict> dictGroups = this.GetDicTypeTree();
            if (dictGroups.Count == 0)
            {


                // TOP 100 PERCENT lets SQL Server accept the trailing ORDER BY inside a derived
                // table, and 'where 1=1' gives the optional AND clauses something to attach to.
                strSql = " select TOP 100 PERCENT BAS_A2_10,BAS_A2_20,BAS_A2_30,BAS_A2_50,BAS_A2_60,BAS_A2_70,BAS_A2_90 from BAS_A2  where 1=1 ";
                if (!string.IsNullOrEmpty(mdc.classCode))
                {
                    strSql = (strSql + " AND BAS_A2_20 like '%" + EscapeSql(mdc.classCode) + "%'");
                }


            }
            else
            {
                if (mdc.groupCode == "")
                {
                    strSql += "select TOP 100 PERCENT BAS_A2_10,BAS_A2_20,BAS_A2_30,BAS_A2_50,BAS_A2_60,BAS_A2_70,BAS_A2_90 from BAS_A2 where BAS_A2_90=(select top 1 BAS_A1_30 from BAS_A1 where  BAS_A1_20='000')";
                    if (!string.IsNullOrEmpty(mdc.classCode))
                    {
                        strSql = (strSql + " and BAS_A2_20 like '%" + EscapeSql(mdc.classCode) + "%'");
                    }
                }
                else
                {
                    strSql = "select TOP 100 PERCENT BAS_A2_10,BAS_A2_20,BAS_A2_30,BAS_A2_50,BAS_A2_60,BAS_A2_70,BAS_A2_90 from BAS_A2 where BAS_A2_90='" + EscapeSql(mdc.groupCode) + "'";
                    if (!string.IsNullOrEmpty(mdc.classCode))
                    {
                        strSql = (strSql + " and BAS_A2_20 like '%" + EscapeSql(mdc.classCode) + "%'");
                    }
                }
            }
            if (!string.IsNullOrEmpty(mdc.className))
            {
                strSql = (strSql + " and BAS_A2_30 like '%" + EscapeSql(mdc.className) + "%' ");
            }
            // Rows marked deleted by DelDictClass are excluded, whatever filters were added above.
            strSql += " and BAS_A2_50<>'1'";
            strSql += " order by BAS_A2_70";

            return (" (" + strSql + ") as b ");
        }
        /// <summary>
        /// Loads one class by BAS_A2_10, or returns null for an empty id or no match; if several
        /// rows match, the loop keeps the last. The result has no classId, operSign or showSign,
        /// but does carry pageURL, memo and typeCode, which the listing queries do not read.
        /// </summary>
        public MsDictClass GetMdcObj(String classId)
        {
            if (classId == "") return null;
            MsDictClass mdc = null;
            String strSql = "select BAS_A2_20,BAS_A2_30,BAS_A2_40,BAS_A2_70,BAS_A2_80,BAS_A2_90,BAS_A2_100 from BAS_A2 where BAS_A2_10='" + EscapeSql(classId) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    mdc = new MsDictClass();
                    mdc.classCode = dr["BAS_A2_20"].ToString();
                    mdc.className = dr["BAS_A2_30"].ToString();
                    mdc.pageURL = dr["BAS_A2_40"].ToString();
                    mdc.orderNo = dr["BAS_A2_70"].ToString();
                    mdc.memo = dr["BAS_A2_80"].ToString();
                    mdc.groupCode = dr["BAS_A2_90"].ToString();
                    mdc.typeCode = dr["BAS_A2_100"].ToString();
                }
            }

            return mdc;
        }             

        //增加字典类
        public MsDictClass InsertMdc(MsDictClass mdc)
        {

            //获取编号
                string[] FieldArrA2 = SessionExt.GetSysFieldSQL("BAS_A2");
                // classId comes from DataUtils.GetMaxId on BAS_A2_10. FieldArrA2 is used as a
                // pair: element 0 goes into the insert's column list and element 1 into its values
                // list. Both classId and classCode are computed even when the call ends up
                // updating.
                String classId = DataUtils.GetMaxId("BAS_A2", "BAS_A2_10").ToString();
       

            // Derives the next classCode from the largest stored BAS_A2_20 text and left-pads it
            // with zeros to three digits. For example, '009' parses to 9, increments to 10 and
            // becomes '010'; an empty table gives '001', and '999' becomes '1000'.
            String sql = "select * from BAS_A2 where BAS_A2_20=(select max(BAS_A2_20) from BAS_A2)";
            string classCode = string.Empty;
            using(IDataReader dr=DataAccessor.ExecuteReader(sql))
            {
                if(dr.Read())
                {
                    classCode = dr["BAS_A2_20"].ToString();
                    int intClassCode = Convert.ToInt32(classCode);
                    classCode = (++intClassCode) + "";
                    if(classCode.Length < 3)
                    {
                        int reducedNum = 3 - classCode.Length;
                        for(int i = 0; i < reducedNum; i++)
                        {
                            classCode = "0" + classCode;
                        }
                    }
                    
                }
                else
                {
                    classCode = "001";
                }
            }
            
            string strSql = "";
            MsDictClass retMdc = null;
            // A null or empty classId means a new row; any other value updates the row with that
            // id.
            if (mdc.classId == null || mdc.classId == "")
            {
                strSql = "insert into BAS_A2 (BAS_A2_10,BAS_A2_20,BAS_A2_30,BAS_A2_40,BAS_A2_50,BAS_A2_60,BAS_A2_70,BAS_A2_80,BAS_A2_90,BAS_A2_100," + FieldArrA2[0] + ") ";

                // New rows start with BAS_A2_50 = '0' (not deleted) and BAS_A2_60 = '1'.
                strSql += " values ('" + classId + "','" + classCode + "','" + mdc.className.Replace("'", "''") + "','" + EscapeSql(mdc.pageURL) + "','0','1','" + mdc.orderNo.Replace("'", "''")
                       + "','" + mdc.memo.Replace("'", "''") + "','" + mdc.groupCode.Replace("'", "''") + "','" + mdc.typeCode.Replace("'", "''") +"',"+ FieldArrA2[1] + ") ";
                if (DataAccessor.ExecuteNonQuery(strSql) > 0)
                {
                    // On success only classId, classCode and groupCode are filled in; zero
                    // affected rows returns null.
                    retMdc = new MsDictClass();
                    retMdc.classId = classId;
                    retMdc.classCode = classCode;
                    retMdc.groupCode = mdc.groupCode;
                    return retMdc;
                }
                else
                    return retMdc;
            }
            else
            {
                // The update leaves classCode (BAS_A2_20) and groupCode (BAS_A2_90) untouched, so
                // the returned classCode is the caller's value rather than one re-read from the
                // table.
                strSql = "update BAS_A2 set BAS_A2_30='" + EscapeSql(mdc.className) + "',BAS_A2_40='" + EscapeSql(mdc.pageURL) + "',BAS_A2_70='" + EscapeSql(mdc.orderNo) + "'"
                  + ",BAS_A2_80='" + EscapeSql(mdc.memo) + "',BAS_A2_100='" + EscapeSql(mdc.typeCode) + "' where BAS_A2_10='" + EscapeSql(mdc.classId) + "'";
                
                if (DataAccessor.ExecuteNonQuery(strSql) > 0)
                {
                    retMdc = new MsDictClass();
                    retMdc.classId = mdc.classId;
                    retMdc.classCode = mdc.classCode;
                    retMdc.groupCode = mdc.groupCode;
                    return retMdc;
                }
                else
                    return retMdc;
            }
        }
        //删除字典类
        public MsResult DelDictClass(MsDictClass mdc)
        {
            // Keeps the row in BAS_A2 and only sets BAS_A2_50 to '1'. Returns 1 when a row
            // changed, -1 when no row has that classId, and -990 with the exception message when
            // the statement throws.
            MsResult result = new MsResult();
            try
            {
                 String strSql = "update BAS_A2 set BAS_A2_50='1' where BAS_A2_10='" + EscapeSql(mdc.classId) + "'";
                if (DataAccessor.ExecuteNonQuery(strSql) > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "删除成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "删除失败！";
                }
            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }
            return result;
        }

        //插入检验字典分类

        public MsResult InsertMtc(MsTypeCode mtc)
        {
            MsResult result = new MsResult();
            // A keyword starting with an underscore is rejected with -999 before any database
            // call.
            if (mtc.codeKeyWord.Substring(0, 1) == "_")
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            // Upserts on BAS_T1_10: a count above zero updates the class and resets BAS_T1_30 to
            // 1; otherwise a new row is inserted.
            String strExist = "select count(*) from BAS_T1 where BAS_T1_10='" + EscapeSql(mtc.codeKeyWord) + "'";
            try
            {
                String strSql ;
                if (Convert.ToInt32(DataAccessor.ExecuteScalar(strExist).ToString()) > 0)//如果存在，进行修改
                {
                    strSql = "update BAS_T1 set BAS_T1_20='" + EscapeSql(mtc.dictClass) + "',BAS_T1_30=1 where BAS_T1_10='" + EscapeSql(mtc.codeKeyWord) + "'";
                    if(DataAccessor.ExecuteNonQuery(strSql) > 0)
                    {
                        result.resultNum = "1";
                        result.resultMsg = "修改成功！";
                    }
                    else
                    {
                        result.resultNum = "-1";
                        result.resultMsg = "修改失败！";
                    }
                }
                else  //如果不存在，进行增加
                {
                    // The insert names no columns, so BAS_T1 must have exactly these three columns
                    // in this order: keyword, class, flag.
                    strSql = "insert into BAS_T1 values ('" + EscapeSql(mtc.codeKeyWord) + "','" + EscapeSql(mtc.dictClass) + "',1)";
                    if (DataAccessor.ExecuteNonQuery(strSql) > 0)
                    {
                        result.resultNum = "1";
                        result.resultMsg = "保存成功！";
                    }
                    else
                    {
                        result.resultNum = "-1";
                        result.resultMsg = "保存失败！";
                    }
                }
            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }
            return result;
        }

        //检验字典分类 隐藏检验字典分类 或 显示检验字典分类
        public MsResult ModifayMtc(MsDictClass mdc)
        {
            MsResult result = new MsResult();
            try
            {

                //检查是否显示
                string newStatus = string.Empty;
                // The new flag comes from the caller's showSign, not the stored value. '0' becomes
                // '1', and anything else, null included, becomes '0'.
                if (mdc.showSign == "0")
                {
                    newStatus = "1";
                }
                else
                {
                    newStatus = "0";
                }
                string sql = string.Format("update BAS_A2 set bas_a2_60 = '{0}' where bas_a2_10 = '{1}'", newStatus, EscapeSql(mdc.classId));
                if (DataAccessor.ExecuteNonQuery(sql) > 0)
                {
                    string statusMsg = string.Empty;
                    // The message reports '1' as hidden and '0' as shown.
                    if (newStatus == "1")
                    {
                        statusMsg = "当前状态更改为-隐藏";
                    }
                    else
                    {
                        statusMsg = "当前状态更改为-显示";
                    }
                    result.resultNum = "1";
                    result.resultMsg = statusMsg;
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "状态修改失败！";
                }
            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }
            return result;
             
        }

        /// <summary>
        /// Doubles single quotes for SQL string literals, so a'b becomes a''b. Null stays null,
        /// which string concatenation then treats as empty.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
