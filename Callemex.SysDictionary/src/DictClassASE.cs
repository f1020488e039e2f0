/*
 * Reads and maintains dictionary class rows in BAS_A2 and keyword-to-class mappings in BAS_T1,
 * using top-level BAS_A1 rows (BAS_A1_20 = '000') whose BAS_A1_30 codes are matched against
 * BAS_A2_90. SQL is built as text and run through DataAccessor. GetDicTypeTree's result decides
 * which filter GetDicTypeData and GetDicTypeDataSQL apply, and the BAS_A2_50 = '1' mark set by
 * DelDictClass keeps a row out of those lists. Every caller-supplied text value passes through
 * EscapeSql and every numeric value through ToSqlNumber before concatenation. ToSqlNumber's
 * FormatException escapes GetMdcObj and InsertMdc, but the MsResult methods turn it into a -990
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;

using Callemex.Interface;
using Callemex.Utils;
using Callemex.Message;

namespace Callemex.SysDictionary
{
    /// <summary>
    /// Holds no fields; every method opens its own reader or command through DataAccessor, so
    /// nothing carries over between calls.
    /// </summary>
    public class DictClassASE : IDictClass
    {
        /// <summary>
        /// 获得字典类型树形列表
        /// </summary>
        /// <returns></returns>
        public List<MsDict> GetDicTypeTree()
        {
            // Only the BAS_A1_30 code and BAS_A1_40 name are copied, as engCode and dicName. An
            // empty list means no top-level rows exist, and GetDicTypeData then drops the
            // BAS_A2_90 filter.
            string sSql = "select BAS_A1_30,BAS_A1_40 from BAS_A1 where BAS_A1_20='000'";
            List<MsDict> lisDict = new List<MsDict>();
            using (IDataReader dr = DataAccessor.ExecuteReader(sSql))
            {
                while (dr.Read())
                {
                    MsDict md = new MsDict();
                    md.engCode = dr["BAS_A1_30"].ToString();
                    md.dicName = dr["BAS_A1_40"].ToString();
                    lisDict.Add(md);

                }

            }
            return lisDict;
        }

        /// <summary>
        /// 获得字典类型树形列表
        /// </summary>
        /// <returns></returns>
        public List<MsDictClass> GetDicTypeData(MsDictClass mdc)
        {
            string sSql = "";
            // The tree is read only to test whether it has any rows; its contents are not used
            // here.
            List<MsDict> lisTree = GetDicTypeTree();

            #region 条件判断

            // With no top-level rows there is nothing to match BAS_A2_90 against, so only the code
            // filter applies. Example: classCode "A1" gives where BAS_A2_20 like '%A1%'.
            if (lisTree.Count == 0)
            {
                sSql = "select BAS_A2_10,BAS_A2_20,BAS_A2_30,BAS_A2_50,BAS_A2_60,BAS_A2_70,BAS_A2_90 from BAS_A2  ";
                sSql += " where BAS_A2_20 like '%" + EscapeSql(mdc.classCode) + "%'";
            }
            else
            {
                // An empty groupCode falls back to the code from the subquery's top 1 BAS_A1 row;
                // with no order by, which row that is rests with the database. A null groupCode is
                // not equal to "" and takes the explicit branch, where EscapeSql(null)
                // concatenates as an empty literal.
                if (mdc.groupCode == "")
                {
                    sSql = "select BAS_A2_10,BAS_A2_20,BAS_A2_30,BAS_A2_50,BAS_A2_60,BAS_A2_70,BAS_A2_90 from BAS_A2 where BAS_A2_90=(select top 1 BAS_A1_30 from BAS_A1 where  BAS_A1_20='000')";
                    sSql += " and BAS_A2_20 like '%" + EscapeSql(mdc.classCode) + "%'";
                }
                else
                {
                    sSql = "select BAS_A2_10,BAS_A2_20,BAS_A2_30,BAS_A2_50,BAS_A2_60,BAS_A2_70,BAS_A2_90 from BAS_A2 where BAS_A2_90='" + EscapeSql(mdc.groupCode) + "'";
                    sSql += " and BAS_A2_20 like '%" + EscapeSql(mdc.classCode) + "%'";
                }
            }
            // Appended on every branch: the name filter plus BAS_A2_50 <> '1', which leaves out
            // rows marked by DelDictClass. A null or empty className gives like '%%', which
            // matches any non-null name.
            sSql += " and BAS_A2_30 like '%" + EscapeSql(mdc.className) + "%' and BAS_A2_50<>'1'";

            // Rows come back in BAS_A2_70 order; InsertMdc writes that column from orderNo through
            // ToSqlNumber.
            sSql += " order by BAS_A2_70";
            #endregion

            List<MsDictClass> lisDict = new List<MsDictClass>();
            using (IDataReader dr = DataAccessor.ExecuteReader(sSql))
            {
                while (dr.Read())
                {
                    // Each column is read with ToString, so a database null arrives as an empty
                    // string, not null.
                    MsDictClass mdcTemp = new MsDictClass();
                    mdcTemp.classId = dr["BAS_A2_10"].ToString();
                    mdcTemp.classCode = dr["BAS_A2_20"].ToString();
                    mdcTemp.className = dr["BAS_A2_30"].ToString();
                    mdcTemp.operSign = dr["BAS_A2_50"].ToString();
                    mdcTemp.showSign = dr["BAS_A2_60"].ToString();
                    mdcTemp.orderNo = dr["BAS_A2_70"].ToString();
                    mdcTemp.groupCode = dr["BAS_A2_90"].ToString();
                    lisDict.Add(mdcTemp);
                }

            }

            return lisDict;
        }


        /// <summary>
        /// 获得字典类型措施 : 返回SQL
        /// </summary>
        /// <returns></returns>
        public string GetDicTypeDataSQL(MsDictClass mdc)
        {
            // Builds the same statement as GetDicTypeData, branch for branch, so a change to one
            // filter must be repeated in the other or the two will differ.
            string sSql = "";
            List<MsDict> lisTree = GetDicTypeTree();

            #region 条件判断

            if (lisTree.Count == 0)
            {
                sSql = " select BAS_A2_10,BAS_A2_20,BAS_A2_30,BAS_A2_50,BAS_A2_60,BAS_A2_70,BAS_A2_90 from BAS_A2  ";
                sSql += " where BAS_A2_20 like '%" + EscapeSql(mdc.classCode) + "%'";
            }
            else
            {
                if (mdc.groupCode == "")
                {
                    sSql = "select BAS_A2_10,BAS_A2_20,BAS_A2_30,BAS_A2_50,BAS_A2_60,BAS_A2_70,BAS_A2_90 from BAS_A2 where BAS_A2_90=(select top 1 BAS_A1_30 from BAS_A1 where  BAS_A1_20='000')";
                    sSql += " and BAS_A2_20 like '%" + EscapeSql(mdc.classCode) + "%'";
                }
                else
                {
                    sSql = "select BAS_A2_10,BAS_A2_20,BAS_A2_30,BAS_A2_50,BAS_A2_60,BAS_A2_70,BAS_A2_90 from BAS_A2 where BAS_A2_90='" + EscapeSql(mdc.groupCode) + "'";
                    sSql += " and BAS_A2_20 like '%" + EscapeSql(mdc.classCode) + "%'";
                }
            }
            sSql += " and BAS_A2_30 like '%" + EscapeSql(mdc.className) + "%' and BAS_A2_50<>'1'";

            sSql += " order by BAS_A2_70";
            #endregion

            // The text is returned, not run, wrapped as " (" + sql + ") " so it can be placed
            // inside another statement; it still carries its order by clause.
            return " (" + sSql + ") ";
        }

        /// <summary>
        /// Loads one class row by its numeric key BAS_A2_10. Returns null for an empty id or when
        /// no row matches; if several rows match, the loop keeps the last one.
        /// </summary>
        public MsDictClass GetMdcObj(string classId)
        {
            // Only the empty string is caught here; a null id reaches ToSqlNumber, which throws
            // FormatException out of this method.
            if (classId == "")
            {
                return null;
            }

            MsDictClass mdc = null;

            // Unlike GetDicTypeData, this reads BAS_A2_40, BAS_A2_80 and BAS_A2_100 but not
            // BAS_A2_10, BAS_A2_50 or BAS_A2_60, so classId, operSign and showSign are not filled
            // from the row.
            string sSql = "select BAS_A2_20,BAS_A2_30,BAS_A2_40,BAS_A2_70,BAS_A2_80,BAS_A2_90,BAS_A2_100 from BAS_A2 where BAS_A2_10=" + ToSqlNumber(classId);

            using (IDataReader dr = DataAccessor.ExecuteReader(sSql))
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

        /// <summary>
        /// Inserts when classId is null or empty and otherwise updates the row with that key.
        /// Returns an object holding only classId, classCode and groupCode on success, or null when
        /// no row was affected. Exceptions, including FormatException from a non-numeric orderNo or
        /// classId, propagate to the caller.
        /// </summary>
        public MsDictClass InsertMdc(MsDictClass mdc)
        {
            // Element 0 is appended to the column list and element 1 to the values list, so both
            // must describe the same columns in the same order.
            string[] sSysField = SessionExt.GetSysFieldSQL("BAS_A2");

            // Computed before the branch, so an update also calls GetMaxId; only the insert uses
            // the value, as the new BAS_A2_10 and the returned classId.
            string sId = DataUtils.GetMaxId("BAS_A2", "BAS_A2_10").ToString();
            //获取最大字典分类代码值
            string sSql = "select * from BAS_A2 where BAS_A2_20=(select max(BAS_A2_20) from BAS_A2)";
            string sDictId = string.Empty;
            using (IDataReader dr = DataAccessor.ExecuteReader(sSql))
            {
                if (dr.Read())
                {

                }
                // The class code written on insert and returned is the caller's classCode.
                sDictId = mdc.classCode;
            }


            string sql = "";
            MsDictClass mdcObj = null;
            // Both null and "" mean a new row; any other value must parse as a number for the
            // update's where clause.
            if (mdc.classId == null || mdc.classId == "")  //新增
            {
                sql = "insert into BAS_A2 (BAS_A2_10,BAS_A2_20,BAS_A2_30,BAS_A2_40,BAS_A2_50,BAS_A2_60,BAS_A2_70,BAS_A2_80,BAS_A2_90,BAS_A2_100," + sSysField[0] + ") ";
                // New rows start with BAS_A2_50 '0' (not deleted) and BAS_A2_60 '1' (shown). Null
                // text values are stored as empty strings.
                sql += " values (" + sId + ",'" + EscapeSql(sDictId) + "','" + EscapeSql(mdc.className) + "','" + EscapeSql(mdc.pageURL) + "','0','1'," + ToSqlNumber(mdc.orderNo) + ",'" + EscapeSql(mdc.memo) + "','" + EscapeSql(mdc.groupCode) + "','" + EscapeSql(mdc.typeCode) + "'," + sSysField[1] + ") ";
                // The affected-row count decides success; 0 leaves mdcObj null.
                if (DataAccessor.ExecuteNonQuery(sql) > 0)
                {
                    mdcObj = new MsDictClass();
                    mdcObj.classId = sId;
                    mdcObj.classCode = sDictId;
                    mdcObj.groupCode = mdc.groupCode;
                    return mdcObj;
                }
                else
                    return mdcObj;
            }
            else
            {
                // BAS_A2_20, BAS_A2_90, BAS_A2_50 and BAS_A2_60 are not touched, so code, group,
                // deleted mark and shown mark cannot change here; the returned classCode and
                // groupCode only echo the caller's values.
                sql = "update BAS_A2 set BAS_A2_30='" + EscapeSql(mdc.className) + "',BAS_A2_40='" + EscapeSql(mdc.pageURL) + "',BAS_A2_70=" + ToSqlNumber(mdc.orderNo) + ",BAS_A2_80='" + EscapeSql(mdc.memo) + "',BAS_A2_100='" + EscapeSql(mdc.typeCode) + "' where BAS_A2_10=" + ToSqlNumber(mdc.classId);
                if (DataAccessor.ExecuteNonQuery(sql) > 0)
                {
                    mdcObj = new MsDictClass();
                    mdcObj.classId = mdc.classId;
                    mdcObj.classCode = mdc.classCode;
                    mdcObj.groupCode = mdc.groupCode;
                    return mdcObj;
                }
                else
                    return mdcObj;
            }
        }


        /// <summary>
        /// Soft delete: sets BAS_A2_50 to '1' instead of removing the row, and the list queries
        /// then skip it. Result codes: -999 no classId, 1 updated, -1 no row matched, -990 any
        /// exception with its message.
        /// </summary>
        public MsResult DelDictClass(MsDictClass mdc)
        {
            MsResult result = new MsResult();
            if (string.IsNullOrEmpty(mdc.classId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }

            try
            {
                // A non-numeric classId makes ToSqlNumber throw inside the try, so it is reported
                // as -990, not -999.
                string query = "update BAS_A2 set BAS_A2_50='1' where BAS_A2_10=" + ToSqlNumber(mdc.classId);
                if (DataAccessor.ExecuteNonQuery(query) > 0)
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
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        #region  字典转换
        /// <summary>
        /// 保存字典转换
        /// </summary>
        /// <param name="mtc"></param>
        /// <returns></returns>
        public MsResult InsertMtc(MsTypeCode mtc)
        {
            // Inserts or updates a mapping in BAS_T1 keyed by BAS_T1_10; BAS_T1_30 is set to 1 on
            // both paths.
            MsResult result = new MsResult();
            // Rejects a null or empty keyword and any keyword starting with '_'. Substring runs
            // only after IsNullOrEmpty is false, so there is always a first character. Example:
            // "_abc" returns -999.
            if (string.IsNullOrEmpty(mtc.codeKeyWord) || mtc.codeKeyWord.Substring(0, 1) == "_")
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }

            try
            {
                //判断操作类型,检查当前对象是否存在
                string query = "select count(*) from BAS_T1 where BAS_T1_10='" + EscapeSql(mtc.codeKeyWord) + "'";
                // Existence is checked with count(*) and a separate statement then writes; a count
                // above 0 takes the update path, 0 the insert. ExecuteScalar's result goes through
                // ToString and Convert.ToInt32.
                if (Convert.ToInt32(DataAccessor.ExecuteScalar(query).ToString()) > 0)  //如果存在就修改
                {
                    string sql = "update BAS_T1 set BAS_T1_20='" + EscapeSql(mtc.dictClass) + "',BAS_T1_30=1 where BAS_T1_10='" + EscapeSql(mtc.codeKeyWord) + "'";
                    if (DataAccessor.ExecuteNonQuery(sql) > 0)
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
                else  //不存在就插入
                {
                    // No column list is given, so the three values are placed by position:
                    // keyword, dictClass, then 1.
                    string sql = "insert into BAS_T1 values ('" + EscapeSql(mtc.codeKeyWord) + "','" + EscapeSql(mtc.dictClass) + "',1)";
                    if (DataAccessor.ExecuteNonQuery(sql) > 0)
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
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 修改字典表里面的显示状态
        /// </summary>
        /// <param name="mdc"></param>
        /// <returns></returns>
        public MsResult ModifayMtc(MsDictClass mdc)
        {
            MsResult result = new MsResult();
            try
            {
                // Writes showSign as given into BAS_A2_60 for the row keyed by classId; the
                // escaped text goes inside quotes and the number without.
                string query = string.Format("update BAS_A2 set bas_a2_60 = '{0}' where bas_a2_10 = {1}", EscapeSql(mdc.showSign), ToSqlNumber(mdc.classId));
                  
                if (DataAccessor.ExecuteNonQuery(query) > 0)  
                {
                    string msgIntro = string.Empty;
                    // Only "1" is reported as shown; any other value, null included, is reported
                    // as hidden, while the stored value is whatever was passed.
                    if (mdc.showSign == "1")
                    {
                        msgIntro = "当前状态更改为显示!";
                    }
                    else 
                    {
                        msgIntro = "当前状态更改为隐藏!";
                    }                    
                    result.resultNum = "1";
                    result.resultMsg = msgIntro;
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "状态更改失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted literal: O'Neil becomes
        /// O''Neil. Null passes through, and concatenation then writes nothing between the quotes.
        /// Meant only for values placed inside quotes.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Checks a value that is concatenated without quotes and returns it in canonical invariant
        /// form.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            decimal number;
            // Accepts surrounding spaces, a leading sign, ',' group separators and a '.' decimal
            // point. Null, empty or any other text throws FormatException before any SQL runs.
            // Example: " 1,200.50 " parses to 1200.50.
            if (value == null || !decimal.TryParse(value.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                throw new FormatException();
            }
            // decimal keeps its scale and invariant output has no group separators, so 1200.50 is
            // written as 1200.50 and "007" as 7.
            return number.ToString(CultureInfo.InvariantCulture);
        }
    }
}
