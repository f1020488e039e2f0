/*
 * Reads and maintains dictionary entries (table BAS_A1) and their categories (table BAS_A2),
 * resolves keyword records from BAS_T1, and fills web DropDownList controls from entry lists.
 * Every query is built by string concatenation and run through DataAccessor; text values pass
 * through EscapeSql, which doubles single quotes. Deletion is soft: DelDicContent sets BAS_A1_60
 * to 1, and most list queries skip rows with that status, while lookups by id or code do not.
 * GetMsDictList feeds the BindDropDown overloads, which turn entries into DictLib name/code pairs
 * and pass them to ListControlUtils. No state is kept between calls, and each method opens and
 * closes its own reader or dataset.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Utils;
using System.Windows.Forms;
using System.Web.UI.WebControls;

namespace Callemex.SysDictionary
{
    /// <summary>
    /// Has no fields, so instances hold no state and any instance gives the same results; all data
    /// comes from the database on each call.
    /// </summary>
    public class DictionarySQL : IDictionary
    {
        #region IDictionary 成员

        /// <summary>
        /// Lists categories whose BAS_A2_60 is not '1', ordered by BAS_A2_70. An empty dictType
        /// returns every such category. Any other value, including null, adds a filter on
        /// BAS_A2_90; for null, EscapeSql returns null and concatenation turns it into '', so the
        /// filter becomes BAS_A2_90=''.
        /// </summary>
        public List<MsDictClass> GetDicTreeTable(string dictType)
        {
            try
            {
                string strSql = "";
                if (dictType == "")
                {
                    strSql = " select BAS_A2_10,BAS_A2_20, BAS_A2_30,BAS_A2_40 from BAS_A2  where BAS_A2_60<>'1'  order by BAS_A2_70";
                }
                else
                {
                    strSql = " select BAS_A2_10,BAS_A2_20, BAS_A2_30,BAS_A2_40 from BAS_A2  where BAS_A2_60<>'1' and  BAS_A2_90='" + EscapeSql(dictType) + "' order by BAS_A2_70";
                }
                // Only the first table of the DataSet is read, and each row becomes one
                // MsDictClass in query order.
                DataSet ds = DataAccessor.ExecuteDataSet(strSql);
                List<MsDictClass> mdcList = new List<MsDictClass>();
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    MsDictClass mdcl = new MsDictClass();
                    mdcl.classId = ds.Tables[0].Rows[i]["BAS_A2_10"].ToString();
                    mdcl.classCode = ds.Tables[0].Rows[i]["BAS_A2_20"].ToString();
                    mdcl.className = ds.Tables[0].Rows[i]["BAS_A2_30"].ToString();
                    mdcl.pageURL = ds.Tables[0].Rows[i]["BAS_A2_40"].ToString();
                    mdcList.Add(mdcl);
                }
                ds.Dispose();

                return mdcList;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Lists the live entries of one category, narrowed by substring matches on code and name.
        /// With a dictClass, its classId selects the category code through a subquery on BAS_A2.
        /// With a null dictClass, the category is the first BAS_A2_20 that "select top 1" returns;
        /// that subquery has no ORDER BY and no status filter.
        /// </summary>
        public List<MsDict> GetDicListData(MsDictClass dictClass, string sDicCode, string sDicName)
        {
            try
            {
                string strSql = "";
                if (dictClass != null)
                {
                    strSql = " select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70," +
                        " BAS_A1_80, BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, BAS_A1_130, BAS_A1_140," +
                        " BAS_A1_150, BAS_A1_160, BAS_A1_170, BAS_A1_180, BAS_A1_190, BAS_A1_200 from BAS_A1" +
                        " where BAS_A1_60<>1 and BAS_A1_20=(select BAS_A2_20 from BAS_A2 where BAS_A2_10='" + EscapeSql(dictClass.classId) + "')";

                }
                else
                {
                    strSql = " select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70," +
                        " BAS_A1_80, BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, BAS_A1_130, BAS_A1_140,"+
                        " BAS_A1_150, BAS_A1_160, BAS_A1_170, BAS_A1_180, BAS_A1_190, BAS_A1_200 from BAS_A1"+
                        " where BAS_A1_60<>1 and BAS_A1_20=(select top 1 BAS_A2_20 from BAS_A2)";
                }
                // Both LIKE filters are always added. An empty or null code or name gives '%%',
                // which matches every non-null value. Only quotes are escaped, so % or _ typed
                // into a search term still act as wildcards.
                strSql += " and BAS_A1_30 like '%" + EscapeSql(sDicCode) + "%' and BAS_A1_40 like '%" + EscapeSql(sDicName) + "%' order by BAS_A1_70";

                List<MsDict> mdlist = new List<MsDict>();
                // The reader maps every column except BAS_A1_20, so dicTypeCode stays unset on the
                // entries this method returns.
                IDataReader dr = DataAccessor.ExecuteReader(strSql);
                while (dr.Read())
                {
                    MsDict md = new MsDict();
                    md.dicId = dr["BAS_A1_10"].ToString();
                    md.engCode = dr["BAS_A1_30"].ToString();
                    md.dicName = dr["BAS_A1_40"].ToString();
                    md.dicValue = dr["BAS_A1_50"].ToString();
                    md.status = dr["BAS_A1_60"].ToString();
                    md.order = dr["BAS_A1_70"].ToString();
                    md.remark1 = dr["BAS_A1_80"].ToString();
                    md.remark2 = dr["BAS_A1_90"].ToString();
                    md.categoryCode1 = dr["BAS_A1_100"].ToString();
                    md.categoryCode2= dr["BAS_A1_110"].ToString();
                    md.selectedFlag=dr["BAS_A1_120"].ToString();
                    md.categoryCode3 = dr["BAS_A1_130"].ToString();
                    md.categoryCode4 = dr["BAS_A1_140"].ToString();
                    md.categoryCode5 = dr["BAS_A1_150"].ToString();
                    md.string1 = dr["BAS_A1_160"].ToString();
                    md.string2 = dr["BAS_A1_170"].ToString();
                    md.string3 = dr["BAS_A1_180"].ToString();
                    md.string4 = dr["BAS_A1_190"].ToString();
                    md.string5 = dr["BAS_A1_200"].ToString();

                    mdlist.Add(md);
                }
                dr.Dispose();
                return mdlist;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Soft-deletes one entry by setting BAS_A1_60 to 1. resultNum is "1" when at least one row
        /// changed and "-1" when no row matched the id. It is "-990" when anything throws, with
        /// resultMsg holding the exception text. A null md also ends up as "-990", because md.dicId
        /// is read inside the try.
        /// </summary>
        public MsResult DelDicContent(MsDict md)
        {
            MsResult mr = new MsResult();
            try
            {
                string strSql = "update BAS_A1 set BAS_A1_60=1 where BAS_A1_10='" + EscapeSql(md.dicId) + "'";

                if (0 < DataAccessor.ExecuteNonQuery(strSql))
                {
                    mr.resultNum = "1";
                    mr.resultMsg = "删除成功！";
                }
                else
                {
                    mr.resultNum = "-1";
                    mr.resultMsg = "删除失败！";
                }
            }
            catch (Exception err)
            {
                mr.resultNum = "-990";
                mr.resultMsg = err.Message;
            }
            return mr;
        }

        /// <summary>
        /// Inserts a new entry when md.dicId is null or empty, and otherwise updates the row with
        /// that id. On success it returns a new MsDict carrying only dicId and engCode. It returns
        /// null when the insert or update affected no rows.
        /// </summary>
        public MsDict InsertDict(MsDict md)
        {

            // Index 0 of this array is appended to the insert's column list and index 1 to its
            // values list, so the two must line up one-to-one.
            string[] strField = SessionExt.GetSysFieldSQL("BAS_A1");

            string strSql;

            // A new default entry clears the flag on every row of its own category before this
            // entry is written with 'y'. This update runs first and is
            // never undone, even when the insert or update after it fails.
            if (md.selectedFlag == "y")//如果默认选中，其他项全部设为“否”
            {
                // The category whose flags are cleared comes from md.dicTypeCode for a new entry.
                // For an existing entry it is read back from that entry's own row by a subquery,
                // so md.dicTypeCode does not need to be set on update.
                strSql = "update BAS_A1 set BAS_A1_120='n' where BAS_A1_20=" + (string.IsNullOrEmpty(md.dicId)
                    ? "'" + EscapeSql(md.dicTypeCode) + "'"
                    : "(select BAS_A1_20 from BAS_A1 where BAS_A1_10='" + EscapeSql(md.dicId) + "')");
                // The affected row count is not checked; clearing zero rows is normal for a
                // category that had no default yet.
                DataAccessor.ExecuteNonQuery(strSql);

            }

            MsDict mdNew = null;
            if (md.dicId == null || md.dicId =="")
            {
               #region 新增字典
               //先获取主键

                int maxId=0;
		
		        // The value from GetMaxId is used unchanged as the new row's BAS_A1_10. Any
		        // exception it raises is swallowed and the key falls back to 0.
		        try
		        {
			         maxId=DataUtils.GetMaxId("BAS_A1","BAS_A1_10");
		        }
		        catch (Exception)
		        {		
			        maxId=0;
		        }

                //1、创建英文代码

                string strSqlNew = "select * from BAS_A1 where BAS_A1_10=(select max(BAS_A1_10) from BAS_A1 where BAS_A1_20='" + EscapeSql(md.dicTypeCode) + "')";

                // The next code comes from the category row with the highest BAS_A1_10, not from
                // the highest code. Its BAS_A1_30 is parsed as an int, incremented, and
                // left-padded with zeros to six characters. Example: "000041" becomes 41, then 42,
                // then "000042". A value already six or more digits long is not padded.
                string strNewCode=string.Empty;

                using (IDataReader dr = DataAccessor.ExecuteReader(strSqlNew))
                {
                    if (dr.Read())
                    {
                        strNewCode = dr["BAS_A1_30"].ToString();

                        // A non-numeric code makes Convert.ToInt32 throw. Nothing here catches
                        // that, so the exception leaves InsertDict after the flag update has
                        // already run.
                        int i = Convert.ToInt32(strNewCode);

                        strNewCode = (++i).ToString();

                        // Padding adds one "0" per missing character. For example, 12002 has five
                        // digits, so j is 1 and the result is "012002".
                        if (strNewCode.Length < 6)
                        {
                            int j = 6 - strNewCode.Length;

                            for (int k = 0; k < j; k++)
                            {
                                strNewCode = "0" + strNewCode;
                            }

                        }

                    }
                    else
                    {
                        // A category with no rows yet starts at its type code plus "001". For
                        // example, type code "12" gives "12001". This branch does no padding, and
                        // the next insert parses "12001" and produces "012002".
                        strNewCode = md.dicTypeCode + "001";
                    }

                }

                //1、执行插入操作

                strSql = "insert into BAS_A1 (BAS_A1_10,BAS_A1_20,BAS_A1_30,BAS_A1_40,BAS_A1_50,BAS_A1_60,BAS_A1_70,BAS_A1_80,BAS_A1_90,BAS_A1_100,BAS_A1_110,BAS_A1_120," + strField[0] + ") values" +
                    " (" + maxId + ",'" + EscapeSql(md.dicTypeCode) +"','"+ EscapeSql(strNewCode) + "','" + EscapeSql(md.dicName) + "','" + EscapeSql(md.dicValue) + "','0'," +
                    "'" + EscapeSql(md.order) + "','" + EscapeSql(md.remark1) + "','" + EscapeSql(md.remark2) + "','" + EscapeSql(md.categoryCode1) + "'," +
                    "'" + EscapeSql(md.categoryCode2) + "','" + EscapeSql(md.selectedFlag) + "'," + strField[1] + ")";

                // The new row is written with status '0'. Columns BAS_A1_130 to BAS_A1_200 are not
                // part of the insert.
                if (0 < DataAccessor.ExecuteNonQuery(strSql))
                {
                    mdNew = new MsDict();
                    mdNew.dicId = maxId.ToString();
                    mdNew.engCode = strNewCode;
                    
                }
               #endregion
            }
            else
            {
               #region 字典信息修改


                // The update rewrites name, value, order, both remarks, the first two category
                // codes and the flag; code and category are left as they are. These fields are
                // escaped with Replace directly rather than EscapeSql, so every one of them must
                // be non-null or a NullReferenceException is thrown.
                strSql = "update BAS_A1 set BAS_A1_40='" + md.dicName.Replace("'", "''") +
                "',BAS_A1_50='" + md.dicValue.Replace("'", "''") + "',BAS_A1_70='" + md.order.Replace("'", "''") +
                "',BAS_A1_80='" + md.remark1.Replace("'", "''") + "',BAS_A1_90='" + md.remark2.Replace("'", "''") +
                "',BAS_A1_100='" + md.categoryCode1.Replace("'", "''") + "',BAS_A1_110='" + md.categoryCode2.Replace("'", "''") +
                "',BAS_A1_120='" + md.selectedFlag.Replace("'", "''") + "' where BAS_A1_10='" + EscapeSql(md.dicId) + "'";

                if (0 < DataAccessor.ExecuteNonQuery(strSql))
                {
                    mdNew = new MsDict();
                    mdNew.dicId = md.dicId;
                    // engCode is echoed from the caller's object, not re-read from the row.
                    mdNew.engCode = md.engCode;

                }

                #endregion
            }
            return mdNew;
        }

        //根据ID取得字典信息
        public MsDict GetDicObject(string id)
        {
            // Returns the full entry whose BAS_A1_10 equals id, including soft-deleted rows.
            string strSql = string.Empty;

            // A null or empty id returns null without querying.
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
 
            strSql = " select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70, BAS_A1_80," +
                     " BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, BAS_A1_130, BAS_A1_140,"+
                     " BAS_A1_150, BAS_A1_160, BAS_A1_170, BAS_A1_180, BAS_A1_190, BAS_A1_200 from BAS_A1" +
                     " where BAS_A1_10 = '" + EscapeSql(id) + "'";

            MsDict md = null;
            IDataReader dr = DataAccessor.ExecuteReader(strSql);
            // If several rows match, each pass overwrites md, so the last row read is returned; no
            // match leaves null.
            while (dr.Read())
            {
                md = new MsDict();
                md.dicId = dr["BAS_A1_10"].ToString();
                md.dicTypeCode = dr["BAS_A1_20"].ToString();
                md.engCode = dr["BAS_A1_30"].ToString();
                md.dicName = dr["BAS_A1_40"].ToString();
                md.dicValue = dr["BAS_A1_50"].ToString();
                md.status = dr["BAS_A1_60"].ToString();
                md.order = dr["BAS_A1_70"].ToString();
                md.remark1 = dr["BAS_A1_80"].ToString();
                md.remark2 = dr["BAS_A1_90"].ToString();
                md.categoryCode1 = dr["BAS_A1_100"].ToString();
                md.categoryCode2 = dr["BAS_A1_110"].ToString();
                md.selectedFlag = dr["BAS_A1_120"].ToString();
                md.categoryCode3 = dr["BAS_A1_130"].ToString();
                md.categoryCode4 = dr["BAS_A1_140"].ToString();
                md.categoryCode5 = dr["BAS_A1_150"].ToString();
                md.string1 = dr["BAS_A1_160"].ToString();
                md.string2 = dr["BAS_A1_170"].ToString();
                md.string3 = dr["BAS_A1_180"].ToString();
                md.string4 = dr["BAS_A1_190"].ToString();
                md.string5 = dr["BAS_A1_200"].ToString();
               

            }
            dr.Dispose();

            return md;
        }

        /// <summary>
        /// An empty id picks the first category whose status is not '1' by display order; any other id is
        /// looked up directly. Returns null when nothing matches, and a null id goes to the lookup
        /// branch.
        /// </summary>
        public MsDictClass GetMdcObj(string id)
        {
            string strSql = "";
            if (id != "")
                strSql = "select BAS_A2_10,BAS_A2_20,BAS_A2_30 from BAS_A2 where BAS_A2_10='" + EscapeSql(id) + "' order by BAS_A2_70 ";
            else
                strSql = "select top 1 BAS_A2_10,BAS_A2_20,BAS_A2_30 from BAS_A2  where BAS_A2_60<>'1' order by BAS_A2_70";

            // BAS_A2_40 is not selected, so pageURL stays unset on the returned category.
            MsDictClass mdc = null;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                // Each row replaces mdc, so with several matches the last one in BAS_A2_70 order
                // is returned.
                while (dr.Read())
                {
                    mdc = new MsDictClass();
                    mdc.classId = dr["BAS_A2_10"].ToString();
                    mdc.classCode = dr["BAS_A2_20"].ToString();
                    mdc.className = dr["BAS_A2_30"].ToString();

                }
            }

            return mdc;
        }

        /// <summary>
        /// Finds a category by its code BAS_A2_20 regardless of status. With several matches, the
        /// last in BAS_A2_70 order wins, and null is returned when none match.
        /// </summary>
        public MsDictClass GetMdcTypeId(string mdCode)
        {
            string strSql = "select BAS_A2_10,BAS_A2_20,BAS_A2_30 from BAS_A2 where BAS_A2_20='" + EscapeSql(mdCode) + "' order by BAS_A2_70 ";

            MsDictClass mdc = null;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    mdc = new MsDictClass();
                    mdc.classId = dr["BAS_A2_10"].ToString();
                    mdc.classCode = dr["BAS_A2_20"].ToString();
                    mdc.className = dr["BAS_A2_30"].ToString();
                }
            }

            return mdc;
        }

        /// <summary>
        /// Runs the same query and mapping as GetMdcTypeId, so both return the same category for
        /// the same code.
        /// </summary>
        public MsDictClass GetMdcByTypeId(string mdCode)
        {
            string strSql = "select BAS_A2_10,BAS_A2_20,BAS_A2_30 from BAS_A2 where BAS_A2_20='" + EscapeSql(mdCode) + "' order by BAS_A2_70 ";

            MsDictClass mdc = null;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    mdc = new MsDictClass();
                    mdc.classId = dr["BAS_A2_10"].ToString();
                    mdc.classCode = dr["BAS_A2_20"].ToString();
                    mdc.className = dr["BAS_A2_30"].ToString();
                }
            }
           
            return mdc;
        }

        /// <summary>
        /// A keyword starting with "_" returns every entry of every category, including
        /// soft-deleted ones. Any other keyword is looked up in BAS_T1 by BAS_T1_10, and BAS_T1_20
        /// selects the category. The first character is read with Substring, so an empty keyword
        /// throws ArgumentOutOfRangeException and a null one throws NullReferenceException.
        /// </summary>
        public List<MsDict> GetMsTypeList(string sKeyWord)
        {
            string strSql = "";
            if (sKeyWord.Substring(0, 1) == "_")
            {
                 strSql =
                "select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70, BAS_A1_80, "+
                "BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, BAS_A1_130, BAS_A1_140, BAS_A1_150, BAS_A1_160,"+
                "BAS_A1_170, BAS_A1_180, BAS_A1_190, BAS_A1_200  from BAS_A1 ";
             }
            else
            {
                 strSql =
                "select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70, BAS_A1_80, "+
                "BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, BAS_A1_130, BAS_A1_140, BAS_A1_150, BAS_A1_160," +
                "BAS_A1_170, BAS_A1_180, BAS_A1_190, BAS_A1_200 from BAS_A1 where BAS_A1_20=(select BAS_T1_20 from BAS_T1 where BAS_T1_10='" + EscapeSql(sKeyWord) + "')";
            }

            // The ordering is appended after either branch, so both results are sorted by
            // BAS_A1_70.
            strSql += "  order by BAS_A1_70 ";

            List<MsDict> mdl = new List<MsDict>();
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    MsDict md = new MsDict();

                    md.dicId = dr["BAS_A1_10"].ToString();
                    md.dicTypeCode = dr["BAS_A1_20"].ToString();
                    md.engCode = dr["BAS_A1_30"].ToString();
                    md.dicName = dr["BAS_A1_40"].ToString();
                    md.dicValue = dr["BAS_A1_50"].ToString();
                    md.status = dr["BAS_A1_60"].ToString();
                    md.order = dr["BAS_A1_70"].ToString();
                    md.remark1 = dr["BAS_A1_80"].ToString();
                    md.remark2 = dr["BAS_A1_90"].ToString();
                    md.categoryCode1 = dr["BAS_A1_100"].ToString();
                    md.categoryCode2 = dr["BAS_A1_110"].ToString();
                    md.selectedFlag = dr["BAS_A1_120"].ToString();
                    md.categoryCode3 = dr["BAS_A1_130"].ToString();
                    md.categoryCode4 = dr["BAS_A1_140"].ToString();
                    md.categoryCode5 = dr["BAS_A1_150"].ToString();
                    md.string1 = dr["BAS_A1_160"].ToString();
                    md.string2 = dr["BAS_A1_170"].ToString();
                    md.string3 = dr["BAS_A1_180"].ToString();
                    md.string4 = dr["BAS_A1_190"].ToString();
                    md.string5 = dr["BAS_A1_200"].ToString();


                    mdl.Add(md);
                }
            }

            return mdl;
        }

        /// <summary>
        /// 根据选择的字典代码中的数据来显示要选择的下拉列表内容
        /// </summary>
        public List<MsDict> GetClickSel(string engCode)
        {
            // The engCode argument is matched against BAS_A1_20, the category column, not against
            // the entry code BAS_A1_30. Soft-deleted rows are excluded.
            string strSql=
                " select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70," +
                " BAS_A1_80, BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, BAS_A1_130, BAS_A1_140," +
                " BAS_A1_150, BAS_A1_160, BAS_A1_170, BAS_A1_180, BAS_A1_190, BAS_A1_200 from BAS_A1"+
                " where BAS_A1_20='" + EscapeSql(engCode) + "' and BAS_A1_60<>1 " +
                " order by BAS_A1_70 ";

            List<MsDict> mdlist = new List<MsDict>();
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    MsDict md = new MsDict();
                    md.dicId = dr["BAS_A1_10"].ToString();
                    md.dicTypeCode = dr["BAS_A1_20"].ToString();
                    md.engCode = dr["BAS_A1_30"].ToString();
                    md.dicName = dr["BAS_A1_40"].ToString();
                    md.dicValue = dr["BAS_A1_50"].ToString();
                    md.status = dr["BAS_A1_60"].ToString();
                    md.order = dr["BAS_A1_70"].ToString();
                    md.remark1 = dr["BAS_A1_80"].ToString();
                    md.remark2 = dr["BAS_A1_90"].ToString();
                    md.categoryCode1 = dr["BAS_A1_100"].ToString();
                    md.categoryCode2 = dr["BAS_A1_110"].ToString();
                    md.selectedFlag = dr["BAS_A1_120"].ToString();
                    md.categoryCode3 = dr["BAS_A1_130"].ToString();
                    md.categoryCode4 = dr["BAS_A1_140"].ToString();
                    md.categoryCode5 = dr["BAS_A1_150"].ToString();
                    md.string1 = dr["BAS_A1_160"].ToString();
                    md.string2 = dr["BAS_A1_170"].ToString();
                    md.string3 = dr["BAS_A1_180"].ToString();
                    md.string4 = dr["BAS_A1_190"].ToString();
                    md.string5 = dr["BAS_A1_200"].ToString();
                    mdlist.Add(md);
                }
            }

            return mdlist;
        }
        /// <summary>
        /// 根据输入的点击代码取得点击得到的数据代码范围，以及操作符号
        /// </summary>
        public MsTypeCode GetMsType(string sKeyWord)
        {
            // Only the exact string "_" returns null. Longer keywords such as "_x" still go to the
            // query.
            if (sKeyWord == "_")
            {
                return null;
            }
            string strSql = "select * from BAS_T1 where BAS_T1_10='" + EscapeSql(sKeyWord) + "'";
            // Any other keyword always gets an MsTypeCode back. When BAS_T1 has no match, its
            // fields stay unset instead of the method returning null.
            MsTypeCode msc = new MsTypeCode();
            IDataReader dr = DataAccessor.ExecuteReader(strSql);
            // With several matching rows, the fields end up holding the last row read.
            while (dr.Read())
            {
                msc.codeKeyWord = dr["BAS_T1_10"].ToString();
                msc.dictClass = dr["BAS_T1_20"].ToString();
                msc.operSign = dr["BAS_T1_30"].ToString();
            }
            dr.Dispose();
            return msc;

        }

        /// <summary>
        /// 按dictCode取得标准代码名称
        /// </summary>
        public String GetNameByCode(String engCode)
        {
            // Only the empty string is short-circuited. A null code goes on to the query, where
            // EscapeSql and concatenation turn it into ''.
            if (engCode == "")
            {
                return "";
            }
            // Looks up by code across all categories and includes deleted rows. When nothing
            // matches ExecuteScalar yields null and an empty name is returned.
            string strSql = "select BAS_A1_40 from BAS_A1 where BAS_A1_30='" + EscapeSql(engCode) + "'";

            object objRtn = DataAccessor.ExecuteScalar(strSql);
            return objRtn == null ? "" : objRtn.ToString();
        }

        /// <summary>
        /// 取得字典值
        /// </summary>
        /// <param name="dictClassCode">字典大类</param>
        /// <param name="filterDictCodes">过滤字典代码</param>
        public List<MsDict> GetMsDictList(string dictClassCode, string filterDictCodes)
        {
            // A null or empty category code returns an empty list without touching the database.
            List<MsDict> mdlist = new List<MsDict>();

            if (string.IsNullOrEmpty(dictClassCode))
                return mdlist;


            string strSql = " select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70," +
                " BAS_A1_80, BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, BAS_A1_130, BAS_A1_140," +
                " BAS_A1_150, BAS_A1_160, BAS_A1_170, BAS_A1_180, BAS_A1_190, BAS_A1_200 " +
                " from BAS_A1 where BAS_A1_20 = '" + EscapeSql(dictClassCode) + "' AND BAS_A1_60 <> '1' ";



            // Only "" skips the exclusion list. A null filterDictCodes passes this test, and Split
            // then throws NullReferenceException, so callers pass "" for no filter.
            if (filterDictCodes != "")
            {
                string fdList = string.Empty;

                // Codes are comma-separated and are not trimmed unless they contain a quote. For
                // example, "A,B" gives 'A','B' and "A, B" gives 'A',' B'. A trailing comma adds an
                // empty code ''.
                string[] arr = filterDictCodes.Split(',');

                for (int i = 0; i < arr.Length; i++)
                {
                    // A code with no quote is wrapped as it is. A code containing a quote goes
                    // through QuoteFilterCode, which strips one pair of outer quotes and
                    // re-escapes the rest.
                    if (!arr[i].Contains("'"))
                    {
                        // The comma is added only before codes after the first, so fdList never
                        // starts with a separator.
                        if (i == 0)
                        {
                            fdList += "'"+arr[i]+"'";
                        }
                        else
                        {
                            fdList += ",'" + arr[i] + "'";
                        }
                    }
                    else
                    {

                        if (i == 0)
                        {
                            fdList += QuoteFilterCode(arr[i]);
                        }
                        else
                        {
                            fdList += "," + QuoteFilterCode(arr[i]);
                        }


                    }

                }

                // Listed codes are excluded from the result, not kept.
                strSql += " and BAS_A1_30 not in (" + fdList + ")";
            }
            strSql += " order by BAS_A1_70 asc ";

            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                MsDict md = null;
                while (dr.Read())
                {
                    md = new MsDict();

                    md.dicId = dr["BAS_A1_10"].ToString();
                    md.dicTypeCode = dr["BAS_A1_20"].ToString();
                    md.engCode = dr["BAS_A1_30"].ToString();
                    md.dicName = dr["BAS_A1_40"].ToString();
                    md.dicValue = dr["BAS_A1_50"].ToString();
                    md.status = dr["BAS_A1_60"].ToString();
                    md.order = dr["BAS_A1_70"].ToString();
                    md.remark1 = dr["BAS_A1_80"].ToString();
                    md.remark2 = dr["BAS_A1_90"].ToString();
                    md.categoryCode1 = dr["BAS_A1_100"].ToString();
                    md.categoryCode2 = dr["BAS_A1_110"].ToString();
                    md.selectedFlag = dr["BAS_A1_120"].ToString();
                    md.categoryCode3 = dr["BAS_A1_130"].ToString();
                    md.categoryCode4 = dr["BAS_A1_140"].ToString();
                    md.categoryCode5 = dr["BAS_A1_150"].ToString();
                    md.string1 = dr["BAS_A1_160"].ToString();
                    md.string2 = dr["BAS_A1_170"].ToString();
                    md.string3 = dr["BAS_A1_180"].ToString();
                    md.string4 = dr["BAS_A1_190"].ToString();
                    md.string5 = dr["BAS_A1_200"].ToString();


                    mdlist.Add(md);
                }
            }

            return mdlist;
        }


        /// <summary>
        /// 取得字典值
        /// </summary>
        /// <param name="dictClassCode">字典大类</param>
        /// <param name="filterDictCodes">过滤字典代码</param>
        public List<MsDict> GetMsDictList(string dictClassCode, string filterDictCodes , string categoryCode1 , string categoryCode2 )
        {
            // Builds the same base query and exclusion list as the two-argument overload, then
            // adds two optional category-code filters.
            List<MsDict> mdlist = new List<MsDict>();

            if (string.IsNullOrEmpty(dictClassCode))
                return mdlist;


            string strSql = " select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70," +
                " BAS_A1_80, BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, BAS_A1_130, BAS_A1_140," +
                " BAS_A1_150, BAS_A1_160, BAS_A1_170, BAS_A1_180, BAS_A1_190, BAS_A1_200 " +
                " from BAS_A1 where BAS_A1_20 = '" + EscapeSql(dictClassCode) + "' AND BAS_A1_60 <> '1' ";



            if (filterDictCodes != "")
            {
                string fdList = string.Empty;

                string[] arr = filterDictCodes.Split(',');

                for (int i = 0; i < arr.Length; i++)
                {
                    if (!arr[i].Contains("'"))
                    {
                        if (i == 0)
                        {
                            fdList += "'" + arr[i] + "'";
                        }
                        else
                        {
                            fdList += ",'" + arr[i] + "'";
                        }
                    }
                    else
                    {

                        if (i == 0)
                        {
                            fdList += QuoteFilterCode(arr[i]);
                        }
                        else
                        {
                            fdList += "," + QuoteFilterCode(arr[i]);
                        }


                    }

                }

                strSql += " and BAS_A1_30 not in (" + fdList + ")";
            }
            // categoryCode1 has an effect only when it is exactly "051001". Then rows whose
            // BAS_A1_100 equals it are dropped, and any other value adds nothing.
            if (!string.IsNullOrEmpty(categoryCode1) && categoryCode1.Equals("051001"))
            {
                strSql += " and BAS_A1_100<>'" + categoryCode1 + "'";
            }
            // categoryCode2 is also checked against "051001" alone, but it works the other way:
            // only rows whose BAS_A1_110 equals it are kept.
            if (!string.IsNullOrEmpty(categoryCode2) && categoryCode2.Equals("051001"))
            {
                strSql += " and BAS_A1_110='" + categoryCode2 + "' ";
            }

            strSql += " order by BAS_A1_70 asc ";

            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                MsDict md = null;
                while (dr.Read())
                {
                    md = new MsDict();

                    md.dicId = dr["BAS_A1_10"].ToString();
                    md.dicTypeCode = dr["BAS_A1_20"].ToString();
                    md.engCode = dr["BAS_A1_30"].ToString();
                    md.dicName = dr["BAS_A1_40"].ToString();
                    md.dicValue = dr["BAS_A1_50"].ToString();
                    md.status = dr["BAS_A1_60"].ToString();
                    md.order = dr["BAS_A1_70"].ToString();
                    md.remark1 = dr["BAS_A1_80"].ToString();
                    md.remark2 = dr["BAS_A1_90"].ToString();
                    md.categoryCode1 = dr["BAS_A1_100"].ToString();
                    md.categoryCode2 = dr["BAS_A1_110"].ToString();
                    md.selectedFlag = dr["BAS_A1_120"].ToString();
                    md.categoryCode3 = dr["BAS_A1_130"].ToString();
                    md.categoryCode4 = dr["BAS_A1_140"].ToString();
                    md.categoryCode5 = dr["BAS_A1_150"].ToString();
                    md.string1 = dr["BAS_A1_160"].ToString();
                    md.string2 = dr["BAS_A1_170"].ToString();
                    md.string3 = dr["BAS_A1_180"].ToString();
                    md.string4 = dr["BAS_A1_190"].ToString();
                    md.string5 = dr["BAS_A1_200"].ToString();


                    mdlist.Add(md);
                }
            }

            return mdlist;
        }

        /// <summary>
        /// Looks up an entry by code BAS_A1_30 across all categories and statuses. An empty code
        /// returns null without querying, while a null code is queried as ''.
        /// </summary>
        public MsDict GetDictObject(string engCode)
        {
            MsDict md = null;

            if (engCode == "")
                return md;


            string strSql = " select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70," +
                " BAS_A1_80, BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, BAS_A1_130, BAS_A1_140," +
                " BAS_A1_150, BAS_A1_160, BAS_A1_170, BAS_A1_180, BAS_A1_190, BAS_A1_200 from BAS_A1" +
                " where BAS_A1_30 = '" + EscapeSql(engCode) + "'";

            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                // When several categories share the code, the last row read is returned.
                while (dr.Read())
                {
                    md = new MsDict();

                    md.dicId = dr["BAS_A1_10"].ToString();
                    md.dicTypeCode = dr["BAS_A1_20"].ToString();
                    md.engCode = dr["BAS_A1_30"].ToString();
                    md.dicName = dr["BAS_A1_40"].ToString();
                    md.dicValue = dr["BAS_A1_50"].ToString();
                    md.status = dr["BAS_A1_60"].ToString();
                    md.order = dr["BAS_A1_70"].ToString();
                    md.remark1 = dr["BAS_A1_80"].ToString();
                    md.remark2 = dr["BAS_A1_90"].ToString();
                    md.categoryCode1 = dr["BAS_A1_100"].ToString();
                    md.categoryCode2 = dr["BAS_A1_110"].ToString();
                    md.selectedFlag = dr["BAS_A1_120"].ToString();
                    md.categoryCode3 = dr["BAS_A1_130"].ToString();
                    md.categoryCode4 = dr["BAS_A1_140"].ToString();
                    md.categoryCode5 = dr["BAS_A1_150"].ToString();
                    md.string1 = dr["BAS_A1_160"].ToString();
                    md.string2 = dr["BAS_A1_170"].ToString();
                    md.string3 = dr["BAS_A1_180"].ToString();
                    md.string4 = dr["BAS_A1_190"].ToString();
                    md.string5 = dr["BAS_A1_200"].ToString();
                }
            }
            return md;
        }

        /// <summary>
        /// 给下拉列表控件绑定数据
        /// </summary>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode)
        {
            // Binds all live entries of the category, with no header and no preselection.
            List<MsDict> lstDict = GetMsDictList(dictClassCode, "");

            // Each DictLib gets the entry name as its text and the entry code as its value.
            List<DictLib> lDict = lstDict.Select(d => new DictLib(d.dicName, d.engCode)).ToList();

            ListControlUtils.BindDropDown(ref ddl, lDict, false, "");

        }

        /// <summary>
        /// 给下拉列表控件绑定数据
        /// </summary>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes)
        {
            // Same as the single-category overload, but with the comma-separated codes in
            // filterDictCodes left out.
            List<MsDict> lstDict = GetMsDictList(dictClassCode, filterDictCodes);

            List<DictLib> lDict = lstDict.Select(d => new DictLib(d.dicName, d.engCode)).ToList();

            ListControlUtils.BindDropDown(ref ddl, lDict, false, "");

        }

        /// <summary>
        /// 给下拉列表控件绑定数据
        /// </summary>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, bool bEmptyHeader, string headerText)
        {
            // The assignment below replaces this empty list, so the list actually bound is the one
            // GetMsDictList returns.
            List<MsDict> lstDict = new List<MsDict>();

            lstDict = GetMsDictList(dictClassCode, "");

            // The header is a blank-code entry inserted at index 0, so it always precedes the
            // dictionary rows in the control.
            if (bEmptyHeader)
            {
                MsDict mdEmptyHeader = new MsDict();
                mdEmptyHeader.engCode = string.Empty;
                mdEmptyHeader.dicName = headerText;
                lstDict.Insert(0, mdEmptyHeader);
            }

            List<DictLib> lDict = lstDict.Select(d => new DictLib(d.dicName, d.engCode)).ToList();

            ListControlUtils.BindDropDown(ref ddl, lDict, false, "");

        }

        /// <summary>
        /// 给下拉列表控件绑定数据
        /// </summary>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, eDefSelType enDefSel, string selValue)
        {
            List<MsDict> lstDict = new List<MsDict>();

            lstDict = GetMsDictList(dictClassCode, "");

            // bSel and selValue decide what ListControlUtils preselects. Only DEFAULT and POINTED
            // set bSel to true.
            bool bSel = false;

            switch (enDefSel)
            {
                case eDefSelType.NOTHING:
                    // NOTHING discards any selValue the caller passed.
                    selValue = string.Empty;
                    break;
                case eDefSelType.DEFAULT:
                    bSel = true;
                    try
                    {
                        // DEFAULT selects the one entry whose flag is "y" in any case. Single
                        // throws when no entry or more than one entry is flagged; for example, two
                        // entries flagged "y" fall into the catch, which clears the selection.
                        selValue = lstDict.Single(d => d.selectedFlag.ToUpper() == "Y").engCode;
                    }
                    catch
                    {
                        bSel = false;
                        selValue = string.Empty;
                    }
                    break;
                case eDefSelType.POINTED:
                    // POINTED keeps the caller's selValue unchanged as the code to select.
                    bSel = true;
                    break;
                // Any other enum value leaves bSel false and passes selValue through unchanged.
                default:
                    break;
            }

            List<DictLib> lDict = lstDict.Select(d => new DictLib(d.dicName, d.engCode)).ToList();

            ListControlUtils.BindDropDown(ref ddl, lDict, bSel, selValue);

        }

        /// <summary>
        /// 给下拉列表控件绑定数据
        /// </summary>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText)
        {
            // Combines the exclusion list with an optional header, and never preselects.
            List<MsDict> lstDict = new List<MsDict>();

            lstDict = GetMsDictList(dictClassCode, filterDictCodes);

            if (bEmptyHeader)
            {
                MsDict mdEmptyHeader = new MsDict();
                mdEmptyHeader.engCode = string.Empty;
                mdEmptyHeader.dicName = headerText;
                lstDict.Insert(0, mdEmptyHeader);
            }

            List<DictLib> lDict = lstDict.Select(d => new DictLib(d.dicName, d.engCode)).ToList();

            ListControlUtils.BindDropDown(ref ddl, lDict, false, "");

        }

        /// <summary>
        /// 给下拉菜单控件绑定数据。
        /// </summary>
        /// <param name="filterDictCodes">过滤代码</param>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, eDefSelType enDefSel, string selValue)
        {
            // Combines the exclusion list with the same three selection modes as the unfiltered
            // overload.
            List<MsDict> lstDict = new List<MsDict>();

            lstDict = GetMsDictList(dictClassCode, filterDictCodes);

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
                        selValue = lstDict.Single(d => d.selectedFlag.ToUpper() == "Y").engCode;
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
                default:
                    break;
            }

            List<DictLib> lDict = lstDict.Select(d => new DictLib(d.dicName, d.engCode)).ToList();

            ListControlUtils.BindDropDown(ref ddl, lDict, bSel, selValue);

        }

        /// <summary>
        /// 给下拉菜单控件绑定数据。
        /// </summary>
        /// <param name="filterDictCodes">过滤代码</param>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText, eDefSelType enDefSel, string selValue)
        {
            List<MsDict> lstDict = new List<MsDict>();

            lstDict = GetMsDictList(dictClassCode, filterDictCodes);

            // The header is inserted before the selection switch runs, so the DEFAULT search below
            // also sees the header entry.
            if (bEmptyHeader)
            {
                MsDict mdEmptyHeader = new MsDict();
                mdEmptyHeader.engCode = string.Empty;
                mdEmptyHeader.dicName = headerText;
                lstDict.Insert(0, mdEmptyHeader);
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
                        // The header row added above has a null selectedFlag, so it is skipped
                        // rather than passed to ToUpper.
                        selValue = lstDict.Single(d => d.selectedFlag != null && d.selectedFlag.ToUpper() == "Y").engCode;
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
                default:
                    break;
            }

            // When DEFAULT finds no unique flagged entry, bSel is reset to false and nothing is
            // preselected, even though a header exists.
            List<DictLib> lDict = lstDict.Select(d => new DictLib(d.dicName, d.engCode)).ToList();

            ListControlUtils.BindDropDown(ref ddl, lDict, bSel, selValue);

        }

        /// <summary>
        /// 给下拉菜单控件绑定数据。
        /// </summary>
        /// <param name="filterDictCodes">过滤代码</param>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, string categoryCode1 , string categoryCode2 , bool bEmptyHeader, string headerText)
        {
            // Uses the four-argument GetMsDictList, so the "051001" category rules apply to the
            // list before the optional header is added.
            List<MsDict> lstDict = new List<MsDict>();

            lstDict = GetMsDictList(dictClassCode, filterDictCodes , categoryCode1 , categoryCode2 );

            if (bEmptyHeader)
            {
                MsDict mdEmptyHeader = new MsDict();
                mdEmptyHeader.engCode = string.Empty;
                mdEmptyHeader.dicName = headerText;
                lstDict.Insert(0, mdEmptyHeader);
            }

            List<DictLib> lDict = lstDict.Select(d => new DictLib(d.dicName, d.engCode)).ToList();

            ListControlUtils.BindDropDown(ref ddl, lDict, false, "");

        }

        public void BindComboBox(ref ComboBox cmb, string dictClassCode)
        {
        }

        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes)
        {
           
        }

        public void BindComboBox(ref ComboBox cmb, string dictClassCode, bool bEmptyHeader, string headerText)
        {
            
        }

        public void BindComboBox(ref ComboBox cmb, string dictClassCode, eDefSelType enDefSel, string selValue)
        {
            
        }

        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText)
        {
            
        }

        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, eDefSelType enDefSel, string selValue)
        {
            
        }

        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText, eDefSelType enDefSel, string selValue)
        {
            
        }

        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, string categoryCode1 , string categoryCode2  , bool bEmptyHeader, string headerText)
        {
            
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal; for example,
        /// it's becomes it''s. null stays null, which string concatenation then renders as nothing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Normalises a filter code that contains a quote. It trims the code and, when the code is
        /// wrapped in quotes, removes that pair and undoes the doubled quotes inside. It then
        /// escapes and wraps the code again. Example: " 'a''b' " is trimmed to 'a''b', stripped to
        /// a''b, unescaped to a'b, and returned as 'a''b'. Example: x'y has no outer pair and
        /// becomes 'x''y'.
        /// </summary>
        private static string QuoteFilterCode(string code)
        {
            string value = code.Trim();
            // The length check keeps a lone "'" from being treated as a wrapped pair; it is
            // escaped instead and returned as ''''.
            if (value.Length >= 2 && value.StartsWith("'") && value.EndsWith("'"))
            {
                value = value.Substring(1, value.Length - 2).Replace("''", "'");
            }
            return "'" + EscapeSql(value) + "'";
        }
    }
}
