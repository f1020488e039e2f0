/*
 * Reads and writes a data dictionary kept in two tables. BAS_A2 rows are dictionary classes, used
 * as tree nodes. BAS_A1 rows are the entries of a class, linked to it because BAS_A1_20 holds the
 * class code from BAS_A2_20. Queries are built as SQL text: string values go inside single quotes
 * with embedded quotes doubled, and ids are turned into integers with Convert.ToInt32. All queries
 * run through DataAccessor. Deleting an entry only sets BAS_A1_60 to 1, and most list readers skip
 * such rows. Every web and Windows Forms binder loads entries through GetMsDictList, can put a
 * header item first and can pick a preselected value before binding DictLib pairs.
 */
namespace Callemex.SysDictionary
{
    using Callemex.Interface;
    using Callemex.Message;
    using Callemex.Utils;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web.UI.WebControls;
    using System.Windows.Forms;

    /// <summary>
    /// SQLSERVER数据库实现
    /// </summary>
    public class DictionaryASE : IDictionary
    {
        /// <summary>
        /// 获取数据字典树
        /// </summary>
        /// <param name="dictType"></param>
        /// <returns></returns>
        public List<MsDictClass> GetDicTreeTable(string dictType)
        {
            // An empty dictType lists every class that passes the two flag checks, and any other
            // value also limits BAS_A2_90 to that value. A null dictType is not equal to "", so it
            // takes the filtered branch. There EscapeSql returns null, and string concatenation
            // turns it into nothing, so the condition becomes BAS_A2_90=''.
            string sql = "";
            if (dictType == "")
            {
                // Classes with BAS_A2_50 equal to '1' are skipped, and only those with BAS_A2_60
                // equal to '1' are kept. Rows come back in BAS_A2_70 order, and the returned list
                // keeps that order because the loop below appends rows in sequence.
                sql = "select BAS_A2_10,BAS_A2_20, BAS_A2_30,BAS_A2_40 from BAS_A2 where BAS_A2_50<>'1' AND BAS_A2_60='1' order by BAS_A2_70";
            }
            else
            {
                sql = "select BAS_A2_10,BAS_A2_20, BAS_A2_30,BAS_A2_40 from BAS_A2 where BAS_A2_50<>'1' AND BAS_A2_60='1' and  BAS_A2_90='" + EscapeSql(dictType) + "' order by BAS_A2_70";
            }

            // The whole result is loaded into a DataSet, and the loop reads only Tables[0], so the
            // statement must produce its rows in the first result set.
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            List<MsDictClass> mdcs = new List<MsDictClass>();
            // Each row becomes one MsDictClass holding id, code, name and page address. All four
            // are taken through ToString, so a database NULL becomes an empty string, never a null
            // field.
            for (int i = 0; i < ds.Tables[0].Rows.Count; ++i)
            {
                MsDictClass mdc = new MsDictClass();
                mdc.classId = ds.Tables[0].Rows[i]["BAS_A2_10"].ToString();
                mdc.classCode = ds.Tables[0].Rows[i]["BAS_A2_20"].ToString();
                mdc.className = ds.Tables[0].Rows[i]["BAS_A2_30"].ToString();
                mdc.pageURL = ds.Tables[0].Rows[i]["BAS_A2_40"].ToString();
                mdcs.Add(mdc);
            }
            // The DataSet is disposed once every row has been copied into plain objects, so the
            // returned list does not depend on it.
            ds.Dispose();
            return mdcs;
        }

        /// <summary>
        /// 字典类结点的数据表格数据
        /// </summary>
        /// <param name="dictClass">字典类</param>
        /// <param name="sDicCode">搜索字典编码</param>
        /// <param name="sDicName">搜索字典名称</param>
        /// <returns></returns>
        public List<MsDict> GetDicListData(MsDictClass dictClass, string sDicCode, string sDicName)
        {
            // When dictClass is null, the method falls back to the entries of whichever class
            // "select top 1" returns from BAS_A2. That subquery has no order by, so the database
            // decides which class that is.
            string sql = "";
            if (dictClass != null)
            {
                // classId goes through Convert.ToInt32, so it is placed in the SQL as a bare
                // number. A non-numeric id throws FormatException before any query runs, and a
                // null id converts to 0. The subquery turns the class id into the class code,
                // because BAS_A1_20 stores codes, not ids.
                sql = " select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70, "
                    + " BAS_A1_80, BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, BAS_A1_130, BAS_A1_140, "
                    + " BAS_A1_150, BAS_A1_160, BAS_A1_170, BAS_A1_180, BAS_A1_190, BAS_A1_200 from BAS_A1 "
                    + " where BAS_A1_60<>'1' and BAS_A1_20=(select BAS_A2_20 from BAS_A2 where BAS_A2_10=" + Convert.ToInt32(dictClass.classId) + ")";
            }
            else
            {
                sql = " select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70, "
                    + " BAS_A1_80, BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, BAS_A1_130, BAS_A1_140, "
                    + " BAS_A1_150, BAS_A1_160, BAS_A1_170, BAS_A1_180, BAS_A1_190, BAS_A1_200 from BAS_A1 "
                    + " where BAS_A1_60<>'1' and BAS_A1_20=(select top 1 BAS_A2_20 from BAS_A2)";
            }

            // Both search terms are wrapped in % wildcards. An empty or null term gives like '%%',
            // which matches every non-null value, so an empty search returns all live entries of
            // the class. A row whose BAS_A1_30 or BAS_A1_40 is NULL never matches, even then.
            // Example: sDicCode "01" matches both "ABC001" and "ABC010".
            sql += " and BAS_A1_30 like '%" + EscapeSql(sDicCode) + "%' and BAS_A1_40 like '%" + EscapeSql(sDicName) + "%' order by BAS_A1_70";
            List<MsDict> mds = new List<MsDict>();
            // The using block disposes the reader even if mapping a row throws partway through the
            // loop.
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    MsDict md = new MsDict();
                    // This mapping leaves dicTypeCode unset, unlike the other BAS_A1 readers in
                    // this class. Callers of this method therefore cannot read an entry's class
                    // code from the result.
                    md.dicId = reader["BAS_A1_10"].ToString();
                    md.engCode = reader["BAS_A1_30"].ToString();
                    md.dicName = reader["BAS_A1_40"].ToString();
                    md.dicValue = reader["BAS_A1_50"].ToString();
                    md.status = reader["BAS_A1_60"].ToString();
                    md.order = reader["BAS_A1_70"].ToString();
                    md.order = reader["BAS_A1_70"].ToString();
                    md.remark1 = reader["BAS_A1_80"].ToString();
                    md.remark2 = reader["BAS_A1_90"].ToString();
                    md.categoryCode1 = reader["BAS_A1_100"].ToString();
                    md.categoryCode2 = reader["BAS_A1_110"].ToString();
                    md.selectedFlag = reader["BAS_A1_120"].ToString();
                    md.categoryCode3 = reader["BAS_A1_130"].ToString();
                    md.categoryCode4 = reader["BAS_A1_140"].ToString();
                    md.categoryCode5 = reader["BAS_A1_150"].ToString();
                    md.string1 = reader["BAS_A1_160"].ToString();
                    md.string2 = reader["BAS_A1_170"].ToString();
                    md.string3 = reader["BAS_A1_180"].ToString();
                    md.string4 = reader["BAS_A1_190"].ToString();
                    md.string5 = reader["BAS_A1_200"].ToString();
                    mds.Add(md);
                }
            }
            return mds;
        }

        /// <summary>
        /// 删除某一字典
        /// </summary>
        /// <param name="md"></param>
        public MsResult DelDicContent(MsDict md)
        {
            // resultNum is "1" when at least one row changed and "-1" when no row has that id. It
            // is "-990" when anything inside the try throws, and then resultMsg carries the
            // exception text.
            MsResult result = new MsResult();
            // The try also covers a null md and a non-numeric dicId. Both throw inside it and are
            // reported as "-990" rather than reaching the caller.
            try
            {
                //更新是否删除记录
                string sql = "update BAS_A1 set BAS_A1_60=1 where BAS_A1_10=" + Convert.ToInt32(md.dicId);
                // The row is kept and only its BAS_A1_60 becomes 1. GetDicListData, GetClickSel
                // and both GetMsDictList overloads then leave it out through BAS_A1_60<>'1'.
                // GetDicObject, GetDictObject, GetNameByCode and GetMsTypeList still return it.
                if (0 < DataAccessor.ExecuteNonQuery(sql))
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

        /// <summary>
        /// 插入字典
        /// </summary>
        /// <param name="md">字典实体</param>
        /// <returns>插入结果，成功 则返回插入的字典ID，不成功返回null</returns>
        public MsDict InsertDict(MsDict md)
        {
            #region 添加系统字段
            string[] sysField;           
            // The result is used as a pair. Element 0 is appended to the insert column list and
            // element 1 to the values list, so it must hold at least two entries whose column and
            // value counts agree. Only the insert branch uses it; the update branch ignores it.
            sysField = SessionExt.GetSysFieldSQL("BAS_A1");
            #endregion 

            // mdRet stays null unless the insert or update reports at least one affected row, so a
            // null return means nothing was written.
            MsDict mdRet = null;
            #region
            // Setting an entry as the default first clears BAS_A1_120 to 'n' on every row of
            // this entry's type. This runs before the insert or
            // update, so the update below can set 'y' on the one row. The comparison is
            // case-sensitive: only lowercase "y" triggers the clear, while the binders below
            // accept either case.
            if (md.selectedFlag == "y")
            {
                // For a new entry the class comes from md.dicTypeCode. For an existing entry the
                // class is looked up from the stored row by id, so the clear reaches the class the
                // row belongs to even when md.dicTypeCode is unset.
                string sql = (md.dicId == null || md.dicId == "")
                    ? "update BAS_A1 set BAS_A1_120='n' where BAS_A1_20='" + EscapeSql(md.dicTypeCode) + "'"
                    : "update BAS_A1 set BAS_A1_120='n' where BAS_A1_20=(select BAS_A1_20 from BAS_A1 where BAS_A1_10=" + Convert.ToInt32(md.dicId) + ")";
                // The affected count is ignored. This clear is a separate statement from the
                // insert or update below, and it takes effect on its own.
                DataAccessor.ExecuteNonQuery(sql);
            }
            #endregion

            //字典ID为空 则表示插入字典
            if (md.dicId == null || md.dicId == "")
            { 
                // The new id comes from DataUtils.GetMaxId for column BAS_A1_10. If that call
                // throws, the id falls back to 0 and the insert still goes ahead with it.
                int newId = 0;
                try
                {
                    newId = DataUtils.GetMaxId("BAS_A1", "BAS_A1_10");
                }
                catch (Exception eMax)
                {
                    newId = 0;
                }
 
                // The new code is derived from the entry with the highest BAS_A1_10 within the
                // same class. That entry's code need not be the highest code in the class.
                string sql = "select * from BAS_A1 where BAS_A1_10=(select max(BAS_A1_10) from BAS_A1 where BAS_A1_20='" + EscapeSql(md.dicTypeCode) + "')";
                string engCode = string.Empty;
                string typeCode = md.dicTypeCode;
                using (IDataReader reader = DataAccessor.ExecuteReader(sql))
                {
                    // Read is called once, so only the single row the subquery picks matters. A
                    // class with no entries goes to the else branch.
                    if (reader.Read())
                    {
                        engCode = reader["BAS_A1_30"].ToString();
                        // The first three characters are taken as the prefix and the rest as a
                        // decimal serial. A code shorter than three characters, or with a
                        // non-numeric tail, throws here. The exception leaves InsertDict before
                        // any insert.
                        String serialText = engCode.Substring(3, engCode.Length - 3);
                        int nextSerial = Convert.ToInt32(serialText) + 1;
                        // Example: a previous code "ABC007" gives serial 7, next serial 8, padded
                        // to "008". A previous serial of 999 becomes 1000; the padding count is
                        // then -1, so no zeros are added and the suffix is "1000".
                        if (engCode.Length <= 6)
                        {
                            string strEnd = string.Empty;
                            // len is the number of zeros needed to make the serial three digits
                            // wide. Example: nextSerial 42 gives len 1 and the suffix "042";
                            // nextSerial 5 gives len 2 and "005".
                            int len = 3 - (Convert.ToString(nextSerial)).Length;
                            for (int i = 0; i < len; i++)
                            {
                                strEnd = strEnd + "0";
                            }
                            engCode = strEnd + nextSerial.ToString();
                        }
                    }
                    else
                    {
                        // A class with no entries yet starts at serial "001", so with class code
                        // "ABC" its first entry gets "ABC001".
                        engCode = "001";
                    }
                    // The class code is added in front here, in both branches, taken from
                    // md.dicTypeCode. With class code "ABC" and suffix "008", the stored code is
                    // "ABC008".
                    engCode = md.dicTypeCode + engCode;
                }

                // BAS_A1_60 is written as '0', so a new entry starts live and shows up in the
                // filtered lists. Columns BAS_A1_130 through BAS_A1_200 are not written by this
                // insert. The id goes in as a number, and each string value is quote-doubled by
                // EscapeSql.
                string insertSql = "insert into BAS_A1 (BAS_A1_10,BAS_A1_20,BAS_A1_30,BAS_A1_40,BAS_A1_50,BAS_A1_60,BAS_A1_70,BAS_A1_80,BAS_A1_90,BAS_A1_100,BAS_A1_110,BAS_A1_120,"
                                 + sysField[0] + ") values (" + newId + ",'" + EscapeSql(md.dicTypeCode) + "','" + EscapeSql(engCode) + "','" + EscapeSql(md.dicName) + "','" + EscapeSql(md.dicValue) + "','0','" + EscapeSql(md.order) + "','"
                                 + EscapeSql(md.remark1) + "','" + EscapeSql(md.remark2) + "','" + EscapeSql(md.categoryCode1) + "','" + EscapeSql(md.categoryCode2) + "','" + EscapeSql(md.selectedFlag) + "'," + sysField[1] +")";
                int insertedCount = DataAccessor.ExecuteNonQuery(insertSql);
                if (0 < insertedCount)
                {
                    // On success the returned object carries only the new id and the generated
                    // code, and its other fields keep their defaults. Callers that need the full
                    // row can pass the id to GetDicObject.
                    mdRet = new MsDict();
                    mdRet.dicId = newId.ToString();
                    mdRet.engCode = engCode;
                    return mdRet;
                }
                else
                {
                    return mdRet;
                }
            }
            else//否则更行字典
            {
                // The update changes name, value, order, both remarks, the first two category
                // codes and the selected flag; the class and code stay as stored. Each of these
                // fields must be non-null, because Replace is called on it directly. A null one
                // throws NullReferenceException, which this method does not catch. Quotes are
                // doubled the same way EscapeSql does it.
                string updateSql = "update BAS_A1 set BAS_A1_40='" + md.dicName.Replace("'", "''") + "',BAS_A1_50='" + md.dicValue.Replace("'", "''") + "',BAS_A1_70='" + md.order.Replace("'", "''")
                                 + "',BAS_A1_80='" + md.remark1.Replace("'", "''") + "',BAS_A1_90='" + md.remark2.Replace("'", "''") + "',BAS_A1_100='" + md.categoryCode1.Replace("'", "''")
                                 + "',BAS_A1_110='" + md.categoryCode2.Replace("'", "''") + "',BAS_A1_120='" + md.selectedFlag.Replace("'", "''")
                                 + "' where BAS_A1_10=" + Convert.ToInt32(md.dicId);
                int updatedCount = DataAccessor.ExecuteNonQuery(updateSql);
                if (0 < updatedCount)
                 {
                    // The returned engCode is the caller's md.engCode, not read back from the
                    // database.
                    mdRet = new MsDict();
                    mdRet.dicId = md.dicId;
                    mdRet.engCode = md.engCode;
                    return mdRet;
                }
                else
                {
                    return mdRet;
                }
            }
        }

        /// <summary>
        /// 根据单条字典ID获取字典
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MsDict GetDicObject(string id)
        {
            string sql = "";
            // An empty id returns null without a query. A null id is not "", and Convert.ToInt32
            // turns it into 0, so the query then looks for id 0.
            if (id == "")
            {
                return null;
            }
            else
            {
                sql = " select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70, "
                    + " BAS_A1_80, BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, BAS_A1_130, BAS_A1_140, "
                    + " BAS_A1_150, BAS_A1_160, BAS_A1_170, BAS_A1_180, BAS_A1_190, BAS_A1_200 from BAS_A1 "
                    + " where BAS_A1_10=" + Convert.ToInt32(id);
            }
            // d stays null if no row matches. Soft-deleted rows are included, since there is no
            // BAS_A1_60 check. If several rows matched, each would overwrite d and the last one
            // read would be returned.
            MsDict d = null;
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    d = new MsDict();
                    d.dicId = reader["BAS_A1_10"].ToString();
                    d.dicTypeCode = reader["BAS_A1_20"].ToString();
                    d.engCode = reader["BAS_A1_30"].ToString();
                    d.dicName = reader["BAS_A1_40"].ToString();
                    d.dicValue = reader["BAS_A1_50"].ToString();
                    d.status = reader["BAS_A1_60"].ToString();
                    d.order = reader["BAS_A1_70"].ToString();
                    d.remark1 = reader["BAS_A1_80"].ToString();
                    d.remark2 = reader["BAS_A1_90"].ToString();
                    d.categoryCode1 = reader["BAS_A1_100"].ToString();
                    d.categoryCode2 = reader["BAS_A1_110"].ToString();
                    d.selectedFlag = reader["BAS_A1_120"].ToString();
                    d.categoryCode3 = reader["BAS_A1_130"].ToString();
                    d.categoryCode4 = reader["BAS_A1_140"].ToString();
                    d.categoryCode5 = reader["BAS_A1_150"].ToString();
                    d.string1 = reader["BAS_A1_160"].ToString();
                    d.string2 = reader["BAS_A1_170"].ToString();
                    d.string3 = reader["BAS_A1_180"].ToString();
                    d.string4 = reader["BAS_A1_190"].ToString();
                    d.string5 = reader["BAS_A1_200"].ToString();
                }
            }
            return d;
        }

        /// <summary>
        /// 获取下拉树实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MsDictClass GetMdcObj(string id)
        {
            string sql = "";
            // A non-empty id selects that class by number, whatever its flags. An empty id picks
            // the first class with BAS_A2_60 equal to '1' in BAS_A2_70 order, which works as a
            // default node.
            if (id != "")
            {
                sql = "select BAS_A2_10,BAS_A2_20,BAS_A2_30 from BAS_A2 where BAS_A2_10=" + Convert.ToInt32(id) + " order by BAS_A2_70 ";
            }
            else
            {
                sql = "select top 1 BAS_A2_10,BAS_A2_20,BAS_A2_30 from BAS_A2  where BAS_A2_60='1' order by BAS_A2_70";
            }
            // mc stays null when nothing matches, and the loop keeps the last row read. pageURL is
            // not filled here, unlike GetDicTreeTable.
            MsDictClass mc = null;
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    mc = new MsDictClass();
                    mc.classId = reader["BAS_A2_10"].ToString();
                    mc.classCode = reader["BAS_A2_20"].ToString();
                    mc.className = reader["BAS_A2_30"].ToString();
                }
            }
            return mc;
        }

        /// <summary>
        /// 根据编码获取编码ID
        /// </summary>
        /// <param name="mdCode">编码</param>
        /// <returns>编码实体</returns>
        public MsDictClass GetMdcTypeId(string mdCode)
        {
            // Looks a class up by its code in BAS_A2_20, with no flag filters. If several classes
            // share the code, the loop overwrites mc each time, so the class last in BAS_A2_70
            // order is returned. The result is null when no class has the code.
            string sql = "select BAS_A2_10,BAS_A2_20,BAS_A2_30 from BAS_A2 where BAS_A2_20='" + EscapeSql(mdCode) + "' order by BAS_A2_70 ";
            MsDictClass mc = null;
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    mc = new MsDictClass();
                    mc.classId = reader["BAS_A2_10"].ToString();
                    mc.classCode = reader["BAS_A2_20"].ToString();
                    mc.className = reader["BAS_A2_30"].ToString();
                }
            }
            return mc;
        }

        /// <summary>
        /// Runs the same query and mapping as GetMdcTypeId, so it also looks the class up by code
        /// in BAS_A2_20 rather than by BAS_A2_10.
        /// </summary>
        public MsDictClass GetMdcByTypeId(string mdCode)
        {
            string sql = "select BAS_A2_10,BAS_A2_20,BAS_A2_30 from BAS_A2 where BAS_A2_20='" + EscapeSql(mdCode) + "' order by BAS_A2_70 ";
            MsDictClass mc = null;
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    mc = new MsDictClass();
                    mc.classId = reader["BAS_A2_10"].ToString();
                    mc.classCode = reader["BAS_A2_20"].ToString();
                    mc.className = reader["BAS_A2_30"].ToString();
                }
            }
            return mc;
        }

        /// <summary>
        /// 编码类别
        /// </summary>
        /// <param name="sKeyWord"></param>
        /// <returns></returns>
        public List<MsDict> GetMsTypeList(string sKeyWord)
        {
            string sql = "";
            // Only the first character of sKeyWord is tested, so "_" or any keyword that starts
            // with "_" lists rows of every class. An empty sKeyWord makes Substring throw
            // ArgumentOutOfRangeException, and a null one throws NullReferenceException, so
            // callers must pass at least one character.
            if (sKeyWord.Substring(0, 1) == "_")
            {
                // This branch has no where clause, so it returns entries of every class,
                // soft-deleted ones included.
                sql = "select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, "
                                  + " BAS_A1_70, BAS_A1_80, BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, "
                                   + " BAS_A1_130, BAS_A1_140, BAS_A1_150, BAS_A1_160, BAS_A1_170, BAS_A1_180, "
                                     + " BAS_A1_190, BAS_A1_200  from BAS_A1 ";
            }
            else
            {
                // Here the keyword selects a BAS_T1 row, and that row's BAS_T1_20 gives the class
                // code. If no BAS_T1 row matches, the subquery yields NULL, the comparison is
                // never true and the list is empty. Soft-deleted entries are not filtered out in
                // this branch either.
                sql = "select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70, "
                    + "BAS_A1_80, BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, BAS_A1_130, BAS_A1_140, "
                    + "BAS_A1_150, BAS_A1_160, BAS_A1_170, BAS_A1_180, BAS_A1_190, BAS_A1_200 from BAS_A1 "
                    + "where BAS_A1_20=(select BAS_T1_20 from BAS_T1 where BAS_T1_10='" + EscapeSql(sKeyWord) + "')";
            }

            // The order by is appended after either branch, which works because neither branch
            // ends in its own clause.
            sql += "  order by BAS_A1_70 ";
            List<MsDict> mds = new List<MsDict>();
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    MsDict md = new MsDict();

                    md.dicId = reader["BAS_A1_10"].ToString();
                    md.dicTypeCode = reader["BAS_A1_20"].ToString();
                    md.engCode = reader["BAS_A1_30"].ToString();
                    md.dicName = reader["BAS_A1_40"].ToString();
                    md.dicValue = reader["BAS_A1_50"].ToString();
                    md.status = reader["BAS_A1_60"].ToString();
                    md.order = reader["BAS_A1_70"].ToString();
                    md.remark1 = reader["BAS_A1_80"].ToString();
                    md.remark2 = reader["BAS_A1_90"].ToString();
                    md.categoryCode1 = reader["BAS_A1_100"].ToString();
                    md.categoryCode2 = reader["BAS_A1_110"].ToString();
                    md.selectedFlag = reader["BAS_A1_120"].ToString();
                    md.categoryCode3 = reader["BAS_A1_130"].ToString();
                    md.categoryCode4 = reader["BAS_A1_140"].ToString();
                    md.categoryCode5 = reader["BAS_A1_150"].ToString();
                    md.string1 = reader["BAS_A1_160"].ToString();
                    md.string2 = reader["BAS_A1_170"].ToString();
                    md.string3 = reader["BAS_A1_180"].ToString();
                    md.string4 = reader["BAS_A1_190"].ToString();
                    md.string5 = reader["BAS_A1_200"].ToString();
                    mds.Add(md);
                }
            }
            return mds;
        }

        /// <summary>
        /// 实现“某一编码的词汇实时选择”输出列表词汇
        /// </summary>
        /// <param name="engCode"></param>
        /// <returns></returns>
        public List<MsDict> GetClickSel(string engCode)
        {
            // The argument is compared with the class column BAS_A1_20, not the code column
            // BAS_A1_30, so it takes a class code and returns that class's live entries in
            // BAS_A1_70 order. For a non-empty code, GetMsDictList(code, "") builds the same
            // filter.
            string sql = "select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, "
            + "BAS_A1_70, BAS_A1_80, BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, BAS_A1_130, BAS_A1_140, "
            + "BAS_A1_150, BAS_A1_160, BAS_A1_170, BAS_A1_180, BAS_A1_190, BAS_A1_200 from BAS_A1 "
            + "where BAS_A1_20='" + EscapeSql(engCode) + "' and BAS_A1_60 <> '1' "
            + " order by BAS_A1_70 "; //对字典结果按顺序码排序

            List<MsDict> mds = new List<MsDict>();
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    MsDict md = new MsDict();

                    md.dicId = reader["BAS_A1_10"].ToString();
                    md.dicTypeCode = reader["BAS_A1_20"].ToString();
                    md.engCode = reader["BAS_A1_30"].ToString();
                    md.dicName = reader["BAS_A1_40"].ToString();
                    md.dicValue = reader["BAS_A1_50"].ToString();
                    md.status = reader["BAS_A1_60"].ToString();
                    md.order = reader["BAS_A1_70"].ToString();
                    md.remark1 = reader["BAS_A1_80"].ToString();
                    md.remark2 = reader["BAS_A1_90"].ToString();
                    md.categoryCode1 = reader["BAS_A1_100"].ToString();
                    md.categoryCode2 = reader["BAS_A1_110"].ToString();
                    md.selectedFlag = reader["BAS_A1_120"].ToString();
                    md.categoryCode3 = reader["BAS_A1_130"].ToString();
                    md.categoryCode4 = reader["BAS_A1_140"].ToString();
                    md.categoryCode5 = reader["BAS_A1_150"].ToString();
                    md.string1 = reader["BAS_A1_160"].ToString();
                    md.string2 = reader["BAS_A1_170"].ToString();
                    md.string3 = reader["BAS_A1_180"].ToString();
                    md.string4 = reader["BAS_A1_190"].ToString();
                    md.string5 = reader["BAS_A1_200"].ToString();
                    mds.Add(md);
                }
            }
            return mds;
        }

        /// <summary>
        /// 编码
        /// </summary>
        /// <param name="sKeyWord"></param>
        /// <returns></returns>
        public MsTypeCode GetMsType(string sKeyWord)
        {
            // Only the exact string "_" returns null. Unlike GetMsTypeList, a longer keyword that
            // starts with "_" is looked up in BAS_T1 in the normal way.
            if (sKeyWord == "_")
            {
                return null;
            }
            string sql = "select * from BAS_T1 where BAS_T1_10='" + EscapeSql(sKeyWord) + "'";
            // mt is created before the query, so a keyword with no BAS_T1 row still returns a
            // non-null MsTypeCode whose fields keep their defaults. A null check therefore cannot
            // tell "not found". If several rows match, the last one read fills the fields.
            MsTypeCode mt = new MsTypeCode();
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    mt.codeKeyWord = reader["BAS_T1_10"].ToString();
                    mt.dictClass = reader["BAS_T1_20"].ToString();
                    mt.operSign = reader["BAS_T1_30"].ToString();
                }
            }
            return mt;
        }

        /// <summary>
        /// 通过英文编码取得中文名称.
        /// </summary>
        /// <param name="engCode"></param>
        /// <returns></returns>
        public string GetNameByCode(string engCode)
        {
            string strReturn = string.Empty;
            // The lookup matches the code column BAS_A1_30 with no BAS_A1_60 check, so a
            // soft-deleted entry still yields its name.
            string sql = "select BAS_A1_40 from BAS_A1 where BAS_A1_30='" + EscapeSql(engCode) + "'";
            try
            {
                // If the scalar call returns null, ToString throws. The empty catch swallows that
                // and any database error alike, so the caller gets string.Empty both for an
                // unknown code and for a failed query.
                strReturn = DataAccessor.ExecuteScalar(sql).ToString();
            }
            catch
            {
            }

            return strReturn;
        }

        /// <summary>
        /// 获取字典值
        /// </summary>
        /// <param name="dictClassCode">字典类编码</param>
        /// <param name="filterDictCodes">过滤字典编码</param>
        /// <returns>字典实体集</returns>
        public List<MsDict> GetMsDictList(string dictClassCode, string filterDictCodes)
        {
            // An empty class code returns an empty list without querying. A null code is not "",
            // so it goes on to query with BAS_A1_20 = ''.
            List<MsDict> mdList = new List<MsDict>();
            if (dictClassCode == "")
                return mdList;
            string listSql = "select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70, "
            + "BAS_A1_80, BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, BAS_A1_130, BAS_A1_140, "
            + "BAS_A1_150, BAS_A1_160, BAS_A1_170, BAS_A1_180, BAS_A1_190, BAS_A1_200 "
            + "from BAS_A1 where BAS_A1_20 = '" + EscapeSql(dictClassCode) + "' AND BAS_A1_60 <> '1' ";

            // filterDictCodes must not be null. Null is not "", so Split would throw
            // NullReferenceException; pass "" for no filter.
            if (filterDictCodes != "")  //实现字典过滤
            {
                string sFilter = "";
                // Example: the filter "A01,'B02'" splits into "A01" and "'B02'". Both are quoted
                // as 'A01' and 'B02', and the clause becomes not in ('A01','B02'). A segment is
                // trimmed only when it is quoted, so "A01, B02" excludes ' B02' with its leading
                // space kept.
                string[] filterCode = filterDictCodes.Split(',');
                for (int i = 0; i < filterCode.Length; i++)
                {
                    string quotedCode = QuoteFilterCode(filterCode[i]);
                    // The first code is added without a comma and each later one after a comma, so
                    // the list never starts with a separator. Empty segments, as in "A01,,", still
                    // add '' items.
                    if (i == 0)
                    {
                        sFilter += quotedCode;
                    }
                    else
                    {
                        sFilter = sFilter + "," + quotedCode;
                    }

                }
                // The exclusion works on the code column BAS_A1_30, so the filter names entry
                // codes, while dictClassCode names the class.
                listSql += " and BAS_A1_30 not in (" + sFilter + ")";
            }
            // Results come back in BAS_A1_70 order, and the binders keep that order, so this
            // column sets the display order of every bound list.
            listSql += " order by BAS_A1_70 ASC";

            using (IDataReader reader = DataAccessor.ExecuteReader(listSql))
            {
                while (reader.Read())
                {
                    MsDict md = new MsDict();

                    md.dicId = reader["BAS_A1_10"].ToString();
                    md.dicTypeCode = reader["BAS_A1_20"].ToString();
                    md.engCode = reader["BAS_A1_30"].ToString();
                    md.dicName = reader["BAS_A1_40"].ToString();
                    md.dicValue = reader["BAS_A1_50"].ToString();
                    md.status = reader["BAS_A1_60"].ToString();
                    md.order = reader["BAS_A1_70"].ToString();
                    md.remark1 = reader["BAS_A1_80"].ToString();
                    md.remark2 = reader["BAS_A1_90"].ToString();
                    md.categoryCode1 = reader["BAS_A1_100"].ToString();
                    md.categoryCode2 = reader["BAS_A1_110"].ToString();
                    md.selectedFlag = reader["BAS_A1_120"].ToString();
                    md.categoryCode3 = reader["BAS_A1_130"].ToString();
                    md.categoryCode4 = reader["BAS_A1_140"].ToString();
                    md.categoryCode5 = reader["BAS_A1_150"].ToString();
                    md.string1 = reader["BAS_A1_160"].ToString();
                    md.string2 = reader["BAS_A1_170"].ToString();
                    md.string3 = reader["BAS_A1_180"].ToString();
                    md.string4 = reader["BAS_A1_190"].ToString();
                    md.string5 = reader["BAS_A1_200"].ToString();
                    mdList.Add(md);
                }
            }

            return mdList;
        }

        /// <summary>
        /// 获取字典值 
        /// </summary>
        /// <param name="dictClassCode">字典类编码</param>
        /// <param name="filterDictCodes">过滤字典编码</param>
        /// <returns>字典实体集</returns>
        public List<MsDict> GetMsDictList(string dictClassCode, string filterDictCodes, string categoryCode1, string categoryCode2)
        {
            List<MsDict> mdList = new List<MsDict>();
            // Unlike the two-argument overload, this one also treats a null class code as empty
            // and returns an empty list without querying.
            if (string.IsNullOrEmpty(dictClassCode))
                return mdList;
            string listSql = " select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70, "
            + "BAS_A1_80, BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, BAS_A1_130, BAS_A1_140, "
            + "BAS_A1_150, BAS_A1_160, BAS_A1_170, BAS_A1_180, BAS_A1_190, BAS_A1_200 "
            + "from BAS_A1 where BAS_A1_20 = '" + EscapeSql(dictClassCode) + "' AND BAS_A1_60 <> '1' ";  

            // filterDictCodes has the same rule as in the other overload: null is not "", so Split
            // would throw.
            if (filterDictCodes != "")  //实现字典过滤
            {
                string sFilter = "";
                string[] filterCode = filterDictCodes.Split(',');
                for (int i = 0; i < filterCode.Length; i++)
                {
                    string quotedCode = QuoteFilterCode(filterCode[i]);
                    if (i == 0)
                    {
                        sFilter += quotedCode;
                    }
                    else
                    {
                        sFilter = sFilter + "," + quotedCode;
                    }
                }
                listSql += " and BAS_A1_30 not in (" + sFilter + ")";
            }
            // categoryCode1 adds a condition only when it equals the literal "051001". It then
            // keeps rows whose BAS_A1_100 is NULL or empty, not rows equal to that value. Any
            // other value, including null or empty, adds nothing.
            if (!string.IsNullOrEmpty(categoryCode1)&&categoryCode1.Equals("051001"))
            {
                listSql += " and (bas_a1_100 is null or bas_a1_100='') ";
            }
            // categoryCode2 also takes effect only when it equals that same literal, and then
            // limits BAS_A1_110 to it. Both category conditions can apply at once, since they are
            // independent ifs.
            if (!string.IsNullOrEmpty(categoryCode2) && categoryCode2.Equals("051001"))
            {
                listSql += " and BAS_A1_110='" + categoryCode2+"' ";
            }
            listSql += " order by BAS_A1_70 asc ";
            using (IDataReader reader = DataAccessor.ExecuteReader(listSql))
            {
                // md is declared outside the loop but a new instance is created on each pass, so
                // every list element is a separate object.
                MsDict md = null;
                while (reader.Read())
                {
                    md = new MsDict();

                    md.dicId = reader["BAS_A1_10"].ToString();
                    md.dicTypeCode = reader["BAS_A1_20"].ToString();
                    md.engCode = reader["BAS_A1_30"].ToString();
                    md.dicName = reader["BAS_A1_40"].ToString();
                    md.dicValue = reader["BAS_A1_50"].ToString();
                    md.status = reader["BAS_A1_60"].ToString();
                    md.order = reader["BAS_A1_70"].ToString();
                    md.remark1 = reader["BAS_A1_80"].ToString();
                    md.remark2 = reader["BAS_A1_90"].ToString();
                    md.categoryCode1 = reader["BAS_A1_100"].ToString();
                    md.categoryCode2 = reader["BAS_A1_110"].ToString();
                    md.selectedFlag = reader["BAS_A1_120"].ToString();
                    md.categoryCode3 = reader["BAS_A1_130"].ToString();
                    md.categoryCode4 = reader["BAS_A1_140"].ToString();
                    md.categoryCode5 = reader["BAS_A1_150"].ToString();
                    md.string1 = reader["BAS_A1_160"].ToString();
                    md.string2 = reader["BAS_A1_170"].ToString();
                    md.string3 = reader["BAS_A1_180"].ToString();
                    md.string4 = reader["BAS_A1_190"].ToString();
                    md.string5 = reader["BAS_A1_200"].ToString();
                    mdList.Add(md);
                }
            }

            return mdList;
        }
        /// <summary>
        /// 通过字典编码得到字典对象
        /// </summary>
        /// <param name="engCode">字典编码</param>
        /// <returns></returns>
        public MsDict GetDictObject(string engCode)
        {
            MsDict mdList = null;
            // An empty engCode returns null without a query. The lookup is by code BAS_A1_30 and
            // includes soft-deleted rows; if codes repeat, the last row read is returned.
            if (engCode == "")
                return mdList;
            string listSql = " select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70, "
            + "BAS_A1_80, BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, BAS_A1_130, BAS_A1_140, "
            + "BAS_A1_150, BAS_A1_160, BAS_A1_170, BAS_A1_180, BAS_A1_190, BAS_A1_200 from BAS_A1 where BAS_A1_30 = '" + EscapeSql(engCode) + "'"; 

            using (IDataReader reader = DataAccessor.ExecuteReader(listSql))
            {
                while (reader.Read())
                {
                    mdList = new MsDict();
                    mdList.dicId = reader["BAS_A1_10"].ToString();
                    mdList.dicTypeCode = reader["BAS_A1_20"].ToString();
                    mdList.engCode = reader["BAS_A1_30"].ToString();
                    mdList.dicName = reader["BAS_A1_40"].ToString();
                    mdList.dicValue = reader["BAS_A1_50"].ToString();
                    mdList.status = reader["BAS_A1_60"].ToString();
                    mdList.order = reader["BAS_A1_70"].ToString();
                    mdList.remark1 = reader["BAS_A1_80"].ToString();
                    mdList.remark2 = reader["BAS_A1_90"].ToString();
                    mdList.categoryCode1 = reader["BAS_A1_100"].ToString();
                    mdList.categoryCode2 = reader["BAS_A1_110"].ToString();
                    mdList.selectedFlag = reader["BAS_A1_120"].ToString();
                    mdList.categoryCode3 = reader["BAS_A1_130"].ToString();
                    mdList.categoryCode4 = reader["BAS_A1_140"].ToString();
                    mdList.categoryCode5 = reader["BAS_A1_150"].ToString();
                    mdList.string1 = reader["BAS_A1_160"].ToString();
                    mdList.string2 = reader["BAS_A1_170"].ToString();
                    mdList.string3 = reader["BAS_A1_180"].ToString();
                    mdList.string4 = reader["BAS_A1_190"].ToString();
                    mdList.string5 = reader["BAS_A1_200"].ToString();
                }
            }

            return mdList;
        }

        #region UCDropDownList

        /// <summary>
        /// 绑定Web的DropDownList
        /// </summary>
        /// <param name="ddl">要绑定的DropDownList</param>
        /// <param name="dictClassCode">字典类编码</param>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode)
        {
            // Loads the live entries of the class without a filter, turns each into a DictLib
            // built from its display name and its code, and binds them with no preselection (false
            // and "").
            List<MsDict> mdList = GetMsDictList(dictClassCode, "");
            // The projection keeps the BAS_A1_70 order from GetMsDictList, so the control lists
            // items in that order.
            var query = mdList.Select(d => new DictLib(d.dicName, d.engCode)).ToList<DictLib>();
            ListControlUtils.BindDropDown(ref ddl, query, false, "");
        }

        /// <summary>
        /// 使用特定的字典值绑定Web的DropDownList
        /// </summary>
        /// <param name="ddl">要绑定的DropDownList</param>
        /// <param name="dictClassCode">字典类编码</param>
        /// <param name="filterDictCodes">过滤的字典编码</param>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes)
        {
            // Same as the overload above, except that codes named in filterDictCodes are dropped,
            // using the comma and quoting rules of GetMsDictList.
            List<MsDict> mdList = GetMsDictList(dictClassCode, filterDictCodes);
            var query = mdList.Select(d => new DictLib(d.dicName, d.engCode)).ToList<DictLib>();
            ListControlUtils.BindDropDown(ref ddl, query, false, "");
        }

        /// <summary>
        /// 绑定表头为空的Web的DropDownList
        /// </summary>
        /// <param name="ddl">要绑定的DropDownList</param>
        /// <param name="dictClassCode">字典类编码</param>
        /// <param name="bEmptyHeader">是否为空表头</param>
        /// <param name="headerText">表头值</param>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, bool bEmptyHeader, string headerText)
        {

            List<MsDict> mdList = new List<MsDict>();
            mdList = GetMsDictList(dictClassCode, "");
            // The header item is inserted at index 0 after loading, so it comes first, ahead of
            // the BAS_A1_70 ordering. Its code is string.Empty and its text is headerText.
            if (bEmptyHeader)
            {
                MsDict md = new MsDict();
                md.engCode = string.Empty;
                md.dicName = headerText;
                mdList.Insert(0, md);
            }

            var query = mdList.Select(d => new DictLib(d.dicName, d.engCode)).ToList<DictLib>();
            ListControlUtils.BindDropDown(ref ddl, query, false, "");
        }

        /// <summary>
        /// 绑定默认选择的Web的DropDownList
        /// </summary>
        /// <param name="ddl">要绑定的DropDownList</param>
        /// <param name="dictClassCode">字典类编码</param>
        /// <param name="enDefSel">枚举值：NOTHING(无默认选择);DEFAULT(默认选中项);POINTED(默认指定项)</param>
        /// <param name="selValue">选中值</param>
        /// <remarks>当选择POINTED(默认指定项)，参数strSelValue必须赋值，其他情况值为空</remarks>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, eDefSelType enDefSel, string selValue)
        {

            List<MsDict> mdList = new List<MsDict>();
            mdList = GetMsDictList(dictClassCode, "");
            // bSel and selValue are passed on together as the selection request. They start as "no
            // selection" and only the switch can change them.
            bool bSel = false;
            switch (enDefSel)
            {
                // NOTHING throws away any value the caller passed, so no item is requested.
                case eDefSelType.NOTHING:
                    selValue = string.Empty;
                    break;
                // DEFAULT looks for the one entry whose selectedFlag is "y" or "Y"; ToUpper makes
                // the test case-insensitive. Single throws when no entry, or more than one,
                // carries the flag, and the catch then drops the request instead of failing the
                // bind. Example: flags "n","Y","n" select the second code, while flags "y","Y"
                // select nothing.
                case eDefSelType.DEFAULT:
                    bSel = true;
                    try
                    {
                        // No header is inserted in this overload, so every selectedFlag comes from
                        // ToString on a column and is never null. That is why this predicate needs
                        // no null check.
                        selValue = mdList.Single<MsDict>(d => d.selectedFlag.ToUpper() == "Y").engCode;
                    }
                    catch
                    {
                        bSel = false;
                        selValue = string.Empty;
                    }
                    break;
                // POINTED keeps the caller's selValue as given and requests it. An enum value not
                // listed here leaves bSel false and selValue as passed.
                case eDefSelType.POINTED:
                    bSel = true;
                    break;
            }

            var query = mdList.Select(d => new DictLib(d.dicName, d.engCode)).ToList<DictLib>();
            ListControlUtils.BindDropDown(ref ddl, query, bSel, selValue);
        }

        /// <summary>
        /// 使用特定的字典值绑定表头为空的Web的DropDownList
        /// </summary>
        /// <param name="ddl">要绑定的DropDownList</param>
        /// <param name="dictClassCode">字典类编码</param>
        /// <param name="filterDictCodes">过滤字典编码</param>
        /// <param name="bEmptyHeader">是否为空表头</param>
        /// <param name="headerText">表头值</param>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText)
        {

            List<MsDict> mdList = new List<MsDict>();
            mdList = GetMsDictList(dictClassCode, filterDictCodes);
            if (bEmptyHeader)
            {
                MsDict md = new MsDict();
                md.engCode = string.Empty;
                md.dicName = headerText;
                mdList.Insert(0, md);
            }

            var query = mdList.Select(d => new DictLib(d.dicName, d.engCode)).ToList<DictLib>();
            ListControlUtils.BindDropDown(ref ddl, query, false, "");
        }

        /// <summary>
        /// 使用特定的字典值绑定默认选择的Web的DropDownList
        /// </summary>
        /// <param name="ddl">要绑定的DropDownList</param>
        /// <param name="dictClassCode">字典类编码</param>
        /// <param name="filterDictCodes">过滤字典编码</param>
        /// <param name="enDefSel">枚举值：NOTHING(无默认选择);DEFAULT(默认选中项);POINTED(默认指定项)</param>
        /// <param name="selValue">选中值</param>
        /// <remarks>当选择POINTED(默认指定项)，参数strSelValue必须赋值，其他情况值为空</remarks>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, eDefSelType enDefSel, string selValue)
        {

            List<MsDict> mdList = new List<MsDict>();
            // The default search below runs on the filtered list.
            mdList = GetMsDictList(dictClassCode, filterDictCodes);
            bool bSel = false;
            switch (enDefSel)
            {
                case eDefSelType.NOTHING:
                    selValue = string.Empty;
                    break;
                case eDefSelType.DEFAULT:
                    bSel = true;
                    try
                    {
                        // A flagged entry that filterDictCodes removed cannot become the default.
                        // Single sees only the remaining entries, so it finds none and the catch
                        // leaves the list without a preselection.
                        selValue = mdList.Single<MsDict>(d => d.selectedFlag.ToUpper() == "Y").engCode;
                    }
                    catch
                    {
                        bSel = false;
                        selValue = string.Empty;
                    }
                    break;
                case eDefSelType.POINTED:
                    bSel = true;
                    break;
            }

            var query = mdList.Select(d => new DictLib(d.dicName, d.engCode)).ToList<DictLib>();
            ListControlUtils.BindDropDown(ref ddl, query, bSel, selValue);
        }

        /// <summary>
        /// 绑定表头为空的Web的DropDownList及使用特定的字典值绑定默认选择的Web的DropDownList
        /// </summary>
        /// <param name="ddl">要绑定的DropDownList</param>
        /// <param name="dictClassCode">字典类编码</param>
        /// <param name="filterDictCodes">过滤字典编码</param>
        /// <param name="bEmptyHeader">是否为空表头</param>
        /// <param name="headerText">表头值</param>
        /// <param name="enDefSel">枚举值：NOTHING(无默认选择);DEFAULT(默认选中项);POINTED(默认指定项)</param>
        /// <param name="selValue">选中值</param>
        /// <remarks>当选择POINTED(默认指定项)，参数strSelValue必须赋值，其他情况值为空</remarks>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText, eDefSelType enDefSel, string selValue)
        {
            List<MsDict> mdList = new List<MsDict>();
            mdList = GetMsDictList(dictClassCode, filterDictCodes);
            // The header is inserted before the default search, so the header item is part of the
            // list that Single scans.
            if (bEmptyHeader)
            {
                MsDict md = new MsDict();
                md.engCode = string.Empty;
                md.dicName = headerText;
                mdList.Insert(0, md);
            }
            bool bSel = false;
            switch (enDefSel)
            {
                case eDefSelType.NOTHING:
                    selValue = string.Empty;
                    break;
                case eDefSelType.DEFAULT:
                    bSel = true;
                    try
                    {
                        // The selectedFlag != null test matters here. The header item's flag is
                        // never assigned in this method, so it may be null. Without the test,
                        // ToUpper would throw on it, and the catch would drop the default even
                        // when exactly one real entry is flagged.
                        selValue = mdList.Single<MsDict>(d => d.selectedFlag != null && d.selectedFlag.ToUpper() == "Y").engCode;
                    }
                    catch
                    {
                        bSel = false;
                        selValue = string.Empty;
                    }
                    break;
                case eDefSelType.POINTED:
                    bSel = true;
                    break;
            }

            var query = mdList.Select(d => new DictLib(d.dicName, d.engCode)).ToList<DictLib>();
            ListControlUtils.BindDropDown(ref ddl, query, bSel, selValue);
        }

        ///<summary>    
        ///绑定下拉框数据 
        ///  </summary>
        ///<param name="ddl">要绑定的下拉框</param>
        ///<param name="dictClassCode">字典类编码</param>
        ///<param name="filterDictCodes">过滤字典编码</param>
        ///<param name="categoryCode1">类别编码</param>
        ///<param name="categoryCode2"></param>
        ///<param name="bEmptyHeader"></param>
        ///<param name="headerText"></param>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, string categoryCode1, string categoryCode2, bool bEmptyHeader, string headerText)
        {

            List<MsDict> mdList = new List<MsDict>();
            // Both category codes are passed to the four-argument GetMsDictList, so its "051001"
            // rules decide the extra filtering. This overload never preselects an item.
            mdList = GetMsDictList(dictClassCode, filterDictCodes, categoryCode1, categoryCode2);
            if (bEmptyHeader)
            {
                MsDict md = new MsDict();
                md.engCode = string.Empty;
                md.dicName = headerText;
                mdList.Insert(0, md);
            }

            var query = mdList.Select(d => new DictLib(d.dicName, d.engCode)).ToList<DictLib>();
            ListControlUtils.BindDropDown(ref ddl, query, false, "");
        }
        #endregion UCDropDownList

        #region UCComboBoxList

        /// <summary>
        /// 绑定CS的DropDownList
        /// </summary>
        /// <param name="cmb">要绑定的DropDownList</param>
        /// <param name="dictClassCode">字典类编码</param>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode)
        {
            // Windows Forms counterpart of the web binder. It loads and projects entries the same
            // way, then hands the list to ComboBoxControlUtils instead of ListControlUtils, with
            // no preselection.
            List<MsDict> mdList = GetMsDictList(dictClassCode, "");
            var query = mdList.Select(d => new DictLib(d.dicName, d.engCode)).ToList<DictLib>();
            ComboBoxControlUtils.BindComboBox(ref cmb, query, false, "");
        }

        /// <summary>
        /// 使用特定的字典值绑定CS的DropDownList
        /// </summary>
        /// <param name="cmb">要绑定的DropDownList</param>
        /// <param name="dictClassCode">字典类编码</param>
        /// <param name="filterDictCodes">过滤的字典编码</param>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes)
        {
            // Entries whose codes appear in filterDictCodes are left out before binding, using the
            // quoting rules of QuoteFilterCode.
            List<MsDict> mdList = GetMsDictList(dictClassCode, filterDictCodes);
            var query = mdList.Select(d => new DictLib(d.dicName, d.engCode)).ToList<DictLib>();
            ComboBoxControlUtils.BindComboBox(ref cmb, query, false, "");
        }

        /// <summary>
        /// 绑定表头为空的CS的DropDownList
        /// </summary>
        /// <param name="cmb">要绑定的DropDownList</param>
        /// <param name="dictClassCode">字典类编码</param>
        /// <param name="bEmptyHeader">是否为空表头</param>
        /// <param name="headerText">表头值</param>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode, bool bEmptyHeader, string headerText)
        {

            List<MsDict> mdList = new List<MsDict>();
            mdList = GetMsDictList(dictClassCode, "");
            // The header entry goes in at index 0 after loading, so it comes first in the combo
            // box, ahead of the BAS_A1_70 order, with an empty code.
            if (bEmptyHeader)
            {
                MsDict md = new MsDict();
                md.engCode = string.Empty;
                md.dicName = headerText;
                mdList.Insert(0, md);
            }

            var query = mdList.Select(d => new DictLib(d.dicName, d.engCode)).ToList<DictLib>();
            ComboBoxControlUtils.BindComboBox(ref cmb, query, false, "");
        }

        /// <summary>
        /// 绑定默认选择的CS的DropDownList
        /// </summary>
        /// <param name="cmb">要绑定的DropDownList</param>
        /// <param name="dictClassCode">字典类编码</param>
        /// <param name="enDefSel">枚举值：NOTHING(无默认选择);DEFAULT(默认选中项);POINTED(默认指定项)</param>
        /// <param name="selValue">选中值</param>
        /// <remarks>当选择POINTED(默认指定项)，参数strSelValue必须赋值，其他情况值为空</remarks>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode, eDefSelType enDefSel, string selValue)
        {

            List<MsDict> mdList = new List<MsDict>();
            mdList = GetMsDictList(dictClassCode, ""); 
            bool bSel = false;
            // The selection logic matches the web overload: NOTHING clears, DEFAULT looks for the
            // single flagged entry, and POINTED keeps the caller's value.
            switch (enDefSel)
            {
                case eDefSelType.NOTHING:
                    selValue = string.Empty;
                    break;
                case eDefSelType.DEFAULT:
                    bSel = true;
                    try
                    {
                        // No header is in the list here, so every flag comes from a column's
                        // ToString and is never null. More than one flagged entry, or none,
                        // throws, and the catch drops the preselection.
                        selValue = mdList.Single<MsDict>(d => d.selectedFlag.ToUpper() == "Y").engCode;
                    }
                    catch
                    {
                        bSel = false;
                        selValue = string.Empty;
                    }
                    break;
                case eDefSelType.POINTED:
                    bSel = true;
                    break;
            }

            var query = mdList.Select(d => new DictLib(d.dicName, d.engCode)).ToList<DictLib>();
            ComboBoxControlUtils.BindComboBox(ref cmb, query, bSel, selValue);
        }

        /// <summary>
        /// 使用特定的字典值绑定表头为空的CS的DropDownList
        /// </summary>
        /// <param name="cmb">要绑定的DropDownList</param>
        /// <param name="dictClassCode">字典类编码</param>
        /// <param name="filterDictCodes">过滤字典编码</param>
        /// <param name="bEmptyHeader">是否为空表头</param>
        /// <param name="headerText">表头值</param>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText)
        {

            List<MsDict> mdList = new List<MsDict>();
            mdList = GetMsDictList(dictClassCode, filterDictCodes);
            // The header entry is added after filtering, so filterDictCodes can never remove it.
            if (bEmptyHeader)
            {
                MsDict md = new MsDict();
                md.engCode = string.Empty;
                md.dicName = headerText;
                mdList.Insert(0, md);
            }

            var query = mdList.Select(d => new DictLib(d.dicName, d.engCode)).ToList<DictLib>();
            ComboBoxControlUtils.BindComboBox(ref cmb, query, false, "");
        }

        /// <summary>
        /// 使用特定的字典值绑定默认选择的CS的DropDownList
        /// </summary>
        /// <param name="cmb">要绑定的DropDownList</param>
        /// <param name="dictClassCode">字典类编码</param>
        /// <param name="filterDictCodes">过滤字典编码</param>
        /// <param name="enDefSel">枚举值：NOTHING(无默认选择);DEFAULT(默认选中项);POINTED(默认指定项)</param>
        /// <param name="selValue">选中值</param>
        /// <remarks>当选择POINTED(默认指定项)，参数strSelValue必须赋值，其他情况值为空</remarks>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, eDefSelType enDefSel, string selValue)
        {

            List<MsDict> mdList = new List<MsDict>();
            mdList = GetMsDictList(dictClassCode, filterDictCodes);
            bool bSel = false;
            switch (enDefSel)
            {
                case eDefSelType.NOTHING:
                    selValue = string.Empty;
                    break;
                case eDefSelType.DEFAULT:
                    bSel = true;
                    try
                    {
                        // The default is looked up only among entries left after filtering, so an
                        // excluded flagged entry yields no preselection.
                        selValue = mdList.Single<MsDict>(d => d.selectedFlag.ToUpper() == "Y").engCode;
                    }
                    catch
                    {
                        bSel = false;
                        selValue = string.Empty;
                    }
                    break;
                case eDefSelType.POINTED:
                    bSel = true;
                    break;
            }

            var query = mdList.Select(d => new DictLib(d.dicName, d.engCode)).ToList<DictLib>();
            ComboBoxControlUtils.BindComboBox(ref cmb, query, bSel, selValue);
        }

        /// <summary>
        /// 绑定表头为空的CS的DropDownList及使用特定的字典值绑定默认选择的CS的DropDownList
        /// </summary>
        /// <param name="cmb">要绑定的DropDownList</param>
        /// <param name="dictClassCode">字典类编码</param>
        /// <param name="filterDictCodes">过滤字典编码</param>
        /// <param name="bEmptyHeader">是否为空表头</param>
        /// <param name="headerText">表头值</param>
        /// <param name="enDefSel">枚举值：NOTHING(无默认选择);DEFAULT(默认选中项);POINTED(默认指定项)</param>
        /// <param name="selValue">选中值</param>
        /// <remarks>当选择POINTED(默认指定项)，参数strSelValue必须赋值，其他情况值为空</remarks>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText, eDefSelType enDefSel, string selValue)
        {
            List<MsDict> mdList = new List<MsDict>();
            mdList = GetMsDictList(dictClassCode, filterDictCodes);
            // The header goes in before the default search, so it is included in the list Single
            // scans.
            if (bEmptyHeader)
            {
                MsDict md = new MsDict();
                md.engCode = string.Empty;
                md.dicName = headerText;
                mdList.Insert(0, md);
            }
            bool bSel = false;
            switch (enDefSel)
            {
                case eDefSelType.NOTHING:
                    selValue = string.Empty;
                    break;
                case eDefSelType.DEFAULT:
                    bSel = true;
                    try
                    {
                        // The null test stops the header item, whose flag is never assigned here,
                        // from throwing in ToUpper and cancelling an otherwise valid default.
                        selValue = mdList.Single<MsDict>(d => d.selectedFlag != null && d.selectedFlag.ToUpper() == "Y").engCode;
                    }
                    catch
                    {
                        bSel = false;
                        selValue = string.Empty;
                    }
                    break;
                case eDefSelType.POINTED:
                    bSel = true;
                    break;
            }

            var query = mdList.Select(d => new DictLib(d.dicName, d.engCode)).ToList<DictLib>();
            ComboBoxControlUtils.BindComboBox(ref cmb, query, bSel, selValue);
        }

        ///<summary>    
        ///绑定下拉框数据 
        ///  </summary>
        ///<param name="cmb">要绑定的下拉框</param>
        ///<param name="dictClassCode">字典类编码</param>
        ///<param name="filterDictCodes">过滤字典编码</param>
        ///<param name="categoryCode1">类别编码</param>
        ///<param name="categoryCode2"></param>
        ///<param name="bEmptyHeader"></param>
        ///<param name="headerText"></param>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, string categoryCode1, string categoryCode2, bool bEmptyHeader, string headerText)
        {

            List<MsDict> mdList = new List<MsDict>();
            // The category codes pass through to the four-argument GetMsDictList, where only the
            // literal "051001" adds conditions. The combo box gets no preselection.
            mdList = GetMsDictList(dictClassCode, filterDictCodes,categoryCode1, categoryCode2);
            if (bEmptyHeader)
            {
                MsDict md = new MsDict();
                md.engCode = string.Empty;
                md.dicName = headerText;
                mdList.Insert(0, md);
            }

            var query = mdList.Select(d => new DictLib(d.dicName, d.engCode)).ToList<DictLib>();
            ComboBoxControlUtils.BindComboBox(ref cmb, query, false, "");
        }

        #endregion UCComboBoxList

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps a value inside its SQL string literal: it's becomes
            // it''s, which the database reads back as it's. Null stays null, and when concatenated
            // into SQL text it adds nothing, so the literal becomes ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将过滤字典编码转为SQL字符串常量，已带单引号的编码先去掉外层单引号
        /// </summary>
        /// <param name="code">过滤字典编码</param>
        /// <returns>带单引号的SQL字符串常量</returns>
        private static string QuoteFilterCode(string code)
        {
            // The trimmed form is used only for the quoted test and the stripped value, so an
            // unquoted code keeps its spaces. Example: " 'A''B' " trims to 'A''B', loses its outer
            // quotes to become A''B, is unescaped to A'B and is escaped again to 'A''B'. A plain
            // A01 becomes 'A01'.
            string trimmed = code.Trim();
            // The length check stops a lone "'" from being stripped to an empty string. That input
            // is escaped instead, giving ''''.
            if (trimmed.Length >= 2 && trimmed.StartsWith("'") && trimmed.EndsWith("'"))
            {
                // Turning doubled quotes back into single ones before EscapeSql stops
                // already-escaped codes from being doubled twice. A pre-quoted code and its plain
                // form therefore end up as the same literal.
                code = trimmed.Substring(1, trimmed.Length - 2).Replace("''", "'");
            }
            return "'" + EscapeSql(code) + "'";
        }

    }
}
