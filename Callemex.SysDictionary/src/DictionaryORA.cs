/*
 * Implements dictionary data access over three tables by building SQL text and running it through
 * DataAccessor. BAS_A2 holds the classes, BAS_A1 holds the entries, and BAS_T1 maps a keyword to a
 * class code. Every string argument goes through SqlText before it is concatenated into a query.
 * Reads map each row to MsDictClass, MsDict or MsTypeCode by calling ToString on named columns, so
 * database nulls become empty strings. Deletion only sets BAS_A1_60 to 1, and GetDicListData
 * filters those rows out, so both must agree on that value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Callemex.Message;
using Callemex.Utils;
using System.Web.UI.WebControls;
using System.Data;
using System.Collections;


namespace Callemex.SysDictionary
{
    public partial class DictionaryORA : IDictionary
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal; for example
        /// O'Neil becomes O''Neil. A null value yields an empty string, and inside LIKE '%...%'
        /// that matches every non-null column value.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the classes whose BAS_A2_60 is '1', ordered by BAS_A2_70, each carrying its id,
        /// code, name and page URL.
        /// </summary>
        public List<MsDictClass> GetDicTreeTable(string dictType)
        {
            string strSql = "select BAS_A2_10,BAS_A2_20, BAS_A2_30,BAS_A2_40 from BAS_A2 where BAS_A2_60='1' order by BAS_A2_70";
            DataSet ds = DataAccessor.ExecuteDataSet(strSql);
            List<MsDictClass> listMdc = new List<MsDictClass>();

            // Reads the single table the select produces, one MsDictClass per row.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                MsDictClass mdc = new MsDictClass();
                mdc.classId = ds.Tables[0].Rows[i]["BAS_A2_10"].ToString();
                mdc.classCode = ds.Tables[0].Rows[i]["BAS_A2_20"].ToString();
                mdc.className = ds.Tables[0].Rows[i]["BAS_A2_30"].ToString();
                mdc.pageURL = ds.Tables[0].Rows[i]["BAS_A2_40"].ToString();
                listMdc.Add(mdc);
            }
            // The list holds only copied strings, so the DataSet can be disposed before returning.
            ds.Dispose();
            return listMdc;
        }

        /// <summary>
        /// Lists the entries of one class whose BAS_A1_60 is not 1, matching code and name as
        /// substrings, ordered by BAS_A1_70.
        /// </summary>
        public List<MsDict> GetDicListData(MsDictClass dictClass, string sDicCode, string sDicName)
        {
            try
            {
                string strSql = "";

                // The class id is resolved through BAS_A2 to its code, and BAS_A1_20 must equal
                // that code.
                if (dictClass != null)
                {
                    strSql = " select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70, "
                        + " BAS_A1_80, BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, BAS_A1_130, BAS_A1_140, "
                        + " BAS_A1_150, BAS_A1_160, BAS_A1_170, BAS_A1_180, BAS_A1_190, BAS_A1_200 from BAS_A1 "
                        + " where BAS_A1_60<>1 and BAS_A1_20=(select BAS_A2_20 from BAS_A2 where BAS_A2_10='" + SqlText(dictClass.classId) + "')";
                }
                else
                {
                    // With no class given, the code comes from the single BAS_A2 row that the
                    // subquery returns first.
                    strSql = " select BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70, "
                        + " BAS_A1_80, BAS_A1_90, BAS_A1_100, BAS_A1_110, BAS_A1_120, BAS_A1_130, BAS_A1_140, "
                        + " BAS_A1_150, BAS_A1_160, BAS_A1_170, BAS_A1_180, BAS_A1_190, BAS_A1_200 from BAS_A1 "
                        + " where BAS_A1_60<>1 and BAS_A1_20=(select top 1 BAS_A2_20 from BAS_A2)";
                }
                // Both filters are always appended, so an empty or null code or name becomes '%%'
                // and only excludes rows where that column is null.
                strSql += " and BAS_A1_30 like '%" + SqlText(sDicCode) + "%' and BAS_A1_40 like '%" + SqlText(sDicName) + "%' order by BAS_A1_70";
                
                List<MsDict> dictList = new List<MsDict>();
                // The using block closes the reader even when a column lookup throws.
                using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
                {
                    while (dr.Read())
                    {
                        MsDict dict = new MsDict();
                        dict.dicId = dr["BAS_A1_10"].ToString();
                        dict.engCode = dr["BAS_A1_30"].ToString();
                        dict.dicName = dr["BAS_A1_40"].ToString();
                        dict.dicValue = dr["BAS_A1_50"].ToString();
                        dict.status = dr["BAS_A1_60"].ToString();
                        dict.order = dr["BAS_A1_70"].ToString();
                        dict.remark1 = dr["BAS_A1_80"].ToString();
                        dict.remark2 = dr["BAS_A1_90"].ToString();
                        dict.categoryCode1 = dr["BAS_A1_100"].ToString();
                        dict.categoryCode2 = dr["BAS_A1_110"].ToString();
                        dict.selectedFlag = dr["BAS_A1_120"].ToString();
                        dict.categoryCode3 = dr["BAS_A1_130"].ToString();
                        dict.categoryCode4 = dr["BAS_A1_140"].ToString();
                        dict.categoryCode5 = dr["BAS_A1_150"].ToString();
                        dict.string1 = dr["BAS_A1_160"].ToString();
                        dict.string2 = dr["BAS_A1_170"].ToString();
                        dict.string3 = dr["BAS_A1_180"].ToString();
                        dict.string4 = dr["BAS_A1_190"].ToString();
                        dict.string5 = dr["BAS_A1_200"].ToString();
                        dictList.Add(dict);
                    }
                }

                return dictList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public List<MsDict> GetClickSel(string engCode)
        {
            return null;
        }

        /// <summary>
        /// Marks an entry as deleted by setting BAS_A1_60 to 1 instead of removing the row, which
        /// hides it from GetDicListData.
        /// </summary>
        public MsResult DelDicContent(MsDict md)
        {
            MsResult mr = new MsResult();
            try
            {
                string strSql = "update BAS_A1 set BAS_A1_60=1 where BAS_A1_10='" + SqlText(md.dicId) + "'";
                // The result is '1' when at least one row changed, '-1' when no row has that id,
                // and '-990' with the exception message when the statement throws.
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
            catch (Exception e)
            {
                mr.resultNum = "-990";
                mr.resultMsg = e.Message;
            }
            return mr;
        }

        /// <summary>
        /// Adds an entry with id one above the table-wide maximum and a six-digit code one above
        /// the latest code in the entry's class.
        /// </summary>
        public MsDict InsertDict(MsDict md)
        {
            //查询最大码
            string strMaxSql = "select max(BAS_A1_10) from BAS_A1";
            int maxId = 0;
            try
            {
                // Any failure while reading or converting the maximum leaves maxId at 0, so the
                // new id becomes 1.
                maxId = Convert.ToInt32(DataAccessor.ExecuteScalar(strMaxSql));
            }
            catch (Exception e)
            {
                maxId = 0;
            }
            // Picks the row with the highest id within md.dicTypeCode, so the latest code is taken
            // from the most recently numbered row, not from the largest code.
            string strSqlCount = "select * from BAS_A1 where BAS_A1_10=(select max(BAS_A1_10) from BAS_A1 where BAS_A1_20='" + SqlText(md.dicTypeCode) + "')";
            string strMaxNumA2 = string.Empty;

            using (IDataReader dr = DataAccessor.ExecuteReader(strSqlCount))
            {
                if (dr.Read())
                {                    
                    strMaxNumA2 = dr["BAS_A1_30"].ToString(); 
                    // The stored code must parse as an integer, otherwise Convert.ToInt32 throws
                    // here.
                    int num = Convert.ToInt32(strMaxNumA2);
                    strMaxNumA2 = (++num).ToString();
                    // Left-pads to six digits: for example '000041' parses to 41, is incremented
                    // to 42 and is padded back to '000042'. Values already six or more digits
                    // long, such as 1000000, stay unpadded.
                    if (strMaxNumA2.Length < 6)
                    {
                        int addLength = 6 - strMaxNumA2.Length;
                        for (int k = 0; k < addLength; k++)
                        {
                            strMaxNumA2 = "0" + strMaxNumA2;
                        }
                    }
                }
                else
                {
                    // The first entry of a class gets code 000001.
                    strMaxNumA2 = "000001";
                }
            }
            
            // The new row gets id maxId + 1 and BAS_A1_60 '0', so GetDicListData lists it.
            string strSql = "insert into BAS_A1 (BAS_A1_10,BAS_A1_20,BAS_A1_30,BAS_A1_40,BAS_A1_60,BAS_A1_70,BAS_A1_80,BAS_A1_90) values ("
                           + (maxId + 1) + ",'" + md.dicTypeCode.Replace("'", "''") + "','" + strMaxNumA2 + "','" + SqlText(md.dicName) + "','0','" + SqlText(md.order) + "','" + SqlText(md.remark1) + "','" + SqlText(md.remark2) + "')";
            if (0 < DataAccessor.ExecuteNonQuery(strSql))
            {
                return null;
            }
            else return null;
        }

        public MsDict GetDicObject(string id)
        {
            return null;
        }

        /// <summary>
        /// Returns an object with only classId set, taken from the first row the query yields, or
        /// null when BAS_A2 has no rows.
        /// </summary>
        public MsDictClass GetMdcObj(string id)
        {
            string strSql = "select top 1  BAS_A2_10 from BAS_A2";
            MsDictClass dictClass = null;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    dictClass = new MsDictClass();
                    dictClass.classId = dr["BAS_A2_10"].ToString();
                }
            }
            
            return dictClass;
        }

        /// <summary>
        /// Unlike GetDicListData, searches every class and includes rows whose BAS_A1_60 is 1. An
        /// empty argument drops its filter entirely instead of becoming '%%'.
        /// </summary>
        public List<MsDict> GetDictFuzzy(string engCode, string dicName)
        {
            string strSql = "";
            // The four conditions cover every empty or non-empty combination, so exactly one sets
            // strSql. A null argument counts as non-empty and turns into '%%' through SqlText.
            if (engCode == "" && dicName == "")
            {
                strSql = "select BAS_A1_10,BAS_A1_30,BAS_A1_40,BAS_A1_50,BAS_A1_60,BAS_A1_70 ,BAS_A1_120 from BAS_A1";
            }
            if (engCode == "" && dicName != "")
            {
                strSql = "select BAS_A1_10,BAS_A1_30,BAS_A1_40,BAS_A1_50,BAS_A1_60,BAS_A1_70 ,BAS_A1_120 from BAS_A1 where BAS_A1_40 like '%" + SqlText(dicName) + "%'";
            }
            if (engCode != "" && dicName == "")
            {
                strSql = "select BAS_A1_10,BAS_A1_30,BAS_A1_40,BAS_A1_50,BAS_A1_60,BAS_A1_70 ,BAS_A1_120 from BAS_A1 where BAS_A1_30 like '%" + SqlText(engCode) + "%'";
            }
            if (engCode != "" && dicName != "")
            {
                strSql = "select BAS_A1_10,BAS_A1_30,BAS_A1_40,BAS_A1_50,BAS_A1_60,BAS_A1_70 ,BAS_A1_120 from BAS_A1 where BAS_A1_30 like '%" + SqlText(engCode) + "%' and BAS_A1_40 like '%" + SqlText(dicName) + "%' ";
            }

            // The ordering is appended after whichever filter was chosen, so every branch must end
            // without a trailing clause.
            strSql += " order by BAS_A1_70 ";

            List<MsDict> dictList = new List<MsDict>();
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    MsDict dict = new MsDict();
                    dict.dicId = dr["BAS_A1_10"].ToString();
                    dict.engCode = dr["BAS_A1_30"].ToString();
                    dict.dicName = dr["BAS_A1_40"].ToString();
                    dict.dicValue = dr["BAS_A1_50"].ToString();
                    dict.status = dr["BAS_A1_60"].ToString();
                    dict.order = dr["BAS_A1_70"].ToString();
                    dict.selectedFlag = dr["BAS_A1_120"].ToString();
                    dictList.Add(dict);
                }
            }
            
            return dictList;
        }

        /// <summary>
        /// Looks up a class by its code. If several rows share the code, each read overwrites
        /// dictClass, so the last one in BAS_A2_70 order wins; the result is null when nothing
        /// matches.
        /// </summary>
        public MsDictClass GetMdcByTypeId(string mdCode)
        {
            string strSql = "select BAS_A2_10,BAS_A2_20,BAS_A2_30 from BAS_A2 where BAS_A2_20='" + SqlText(mdCode) + "' order by BAS_A2_70 ";
            MsDictClass dictClass = null;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    dictClass = new MsDictClass();
                    dictClass.classId = dr["BAS_A2_10"].ToString();
                    dictClass.classCode = dr["BAS_A2_20"].ToString();
                    dictClass.className = dr["BAS_A2_30"].ToString();

                }
            }
            
            return dictClass;
        }

        /// <summary>
        /// An argument of '_' returns every entry of every class. Any other value selects the
        /// BAS_T1 row with that keyword, and its BAS_T1_20 supplies the class code that BAS_A1_20
        /// must equal.
        /// </summary>
        public List<MsDict> GetMsTypeList(string sKeyWord)
        {
            string strSql = "";
            if (sKeyWord == "_")
            {
                strSql = "select BAS_A1_10,BAS_A1_40,BAS_A1_50 from BAS_A1 ";
            }
            else
            {
                strSql = "select BAS_A1_10,BAS_A1_40,BAS_A1_50 from BAS_A1 where BAS_A1_20=(select BAS_T1_20 from BAS_T1 where BAS_T1_10='" + SqlText(sKeyWord) + "')";
            }
            List<MsDict> dictList = new List<MsDict>();
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    MsDict dict = new MsDict();
                    dict.dicId = dr["BAS_A1_10"].ToString();
                    dict.dicName = dr["BAS_A1_40"].ToString();
                    dict.dicValue = dr["BAS_A1_50"].ToString();
                    dictList.Add(dict);
                }
            }
            
            return dictList;
        }

        /// <summary>
        /// Returns null for '_', the same keyword GetMsTypeList treats as all classes. Otherwise it
        /// returns a MsTypeCode from BAS_T1.
        /// </summary>
        public MsTypeCode GetMsType(string sKeyWord)
        {
            if (sKeyWord == "_")
            {
                return null;
            }
            else
            {
                string strSql = "select * from BAS_T1 where BAS_T1_10='" + SqlText(sKeyWord) + "'";
                // Created before reading, so an unknown keyword yields an object with unset fields
                // rather than null. If several rows match, the last one read wins.
                MsTypeCode mtc = new MsTypeCode();
                using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
                {
                    while (dr.Read())
                    {
                        mtc.codeKeyWord = dr["BAS_T1_10"].ToString();
                        mtc.dictClass = dr["BAS_T1_20"].ToString();
                        mtc.operSign = dr["BAS_T1_30"].ToString();
                    }
                }
                
                return mtc;
            }
        }

        public string GetNameByCode(string engCode)
        {
            return "";
        }

        #region IDictionary 成员

        public void BindComboBox(ref System.Windows.Forms.ComboBox cmb, string dictClassCode)
        {
        }

        public void BindComboBox(ref System.Windows.Forms.ComboBox cmb, string dictClassCode, string filterDictCodes)
        {
        }

        public void BindComboBox(ref System.Windows.Forms.ComboBox cmb, string dictClassCode, bool bEmptyHeader, string headerText)
        {
        }

        public void BindComboBox(ref System.Windows.Forms.ComboBox cmb, string dictClassCode, eDefSelType enDefSel, string selValue)
        {
        }

        public void BindComboBox(ref System.Windows.Forms.ComboBox cmb, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText)
        {
        }

        public void BindComboBox(ref System.Windows.Forms.ComboBox cmb, string dictClassCode, string filterDictCodes, eDefSelType enDefSel, string selValue)
        {
        }

        public void BindComboBox(ref System.Windows.Forms.ComboBox cmb, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText, eDefSelType enDefSel, string selValue)
        {
        }

        public void BindComboBox(ref System.Windows.Forms.ComboBox cmb, string dictClassCode, string filterDictCodes, string categoryCode1, string categoryCode2, bool bEmptyHeader, string headerText)
        {
        }
        #endregion
    }
}
