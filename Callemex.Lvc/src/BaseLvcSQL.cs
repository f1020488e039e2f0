/*
 * Runs the SQL reads and writes for three tables: flat LVC_A2 records, and two trees held in
 * LVC_A4 and LVC_A5. Each tree node has a layer code built from 4-character segments, one per
 * depth, so a node's parent code is its code minus the last four characters. A node's subtree is
 * every code that starts with its code. Deletes never remove rows; they set a flag column to '1',
 * and the reads keep only rows whose flag is '0'. Saves go two ways on whether the message's str10
 * id is empty: a new row gets an id, layer code and sort number, while an edited row can move
 * under a new parent, which rewrites the codes of its whole subtree.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Lvc.Message;
using Callemex.Interface;
using System.Collections;

namespace Callemex.Lvc
{
    /// <summary>
    /// 供应商、物品分类及物品保存地的SQL操作
    /// </summary>
    public class BaseLvcSQL : IBaseLvc
    {
        #region 供应商
        /// <summary>
        /// Returns SQL text, not data: a parenthesized subquery the caller can use as a derived
        /// table. It selects the LVC_A2 rows flagged '0', adds the matching BAS_A1_40 as
        /// LVC_A2_30Name and two constant text columns udp and del.
        /// </summary>
        public string GetAllGYSInfoSQL(Callemex.Message.MsQuery msquery)
        {
            //查找供应商
            string sql = "(select A.*,B.BAS_A1_40 as LVC_A2_30Name,'修改' as udp,'删除' as del from LVC_A2 A left join BAS_A1 B on B.BAS_A1_30=A.LVC_A2_30 where A.LVC_A2_110='0' ";
            // queryText is appended as it is, right after the WHERE condition, so it must continue
            // that clause, for example " and A.LVC_A2_20 like '%x%'". An empty string adds
            // nothing.
            if (msquery.queryText != string.Empty)
                sql += msquery.queryText;
            // The closing parenthesis is added whether or not a filter was appended, so the string
            // is always a complete subquery.
            sql += ")";
            return sql;
        }

        /// <summary>
        /// Reads one LVC_A2 row by LVC_A2_10. Any failure is swallowed and an empty DataSet comes
        /// back, so callers must check for tables before reading rows.
        /// </summary>
        public DataSet GetGYSinfo(string mid)
        {
            DataSet ds = new DataSet();
            try
            {
                // EscapeSql doubles single quotes, so the id stays inside its string literal.
                string sql = string.Format("select * from LVC_A2 where LVC_A2_10='{0}'", EscapeSql(mid));
                ds = DataAccessor.ExecuteDataSet(sql);
            }
            catch { }
            return ds;
        }

        /// <summary>
        /// Inserts or updates one LVC_A2 row, keyed on ms.str10. The id used is written to mid, and
        /// the method returns true only when the statement reports at least one affected row. Any
        /// exception, including a null field reaching Replace, ends in false.
        /// </summary>
        public bool SaveGYS(MsLvcProvider ms, ref string mid)
        {
            bool flag = false;
            try
            {

                // An empty str10 means a new row. Any other value is taken as the key of the row
                // to update.
                string id = ms.str10;
                string sql = "";
                // The update rewrites every editable column from LVC_A2_20 to LVC_A2_130 but
                // leaves LVC_A2_110, so editing a flagged row does not change its flag.
                if (id != "")
                {
                    sql = "update LVC_A2  set LVC_A2_20='" + EscapeSql(ms.str20) + "',LVC_A2_30='" + EscapeSql(ms.str30)
                        + "', LVC_A2_40='" + ms.str40.Replace("'", "''") + "',LVC_A2_50='" + EscapeSql(ms.str50)
                        + "', LVC_A2_60='" + EscapeSql(ms.str60) + "', LVC_A2_70='" + EscapeSql(ms.str70)
                        + "', LVC_A2_80='" + ms.str80.Replace("'", "''") + "', LVC_A2_90='" + EscapeSql(ms.str90)
                        + "',LVC_A2_100='" + ms.str100.Replace("'", "''")
                        + "' ,LVC_A2_120='" + ms.str120.Replace("'", "''") + "' ,LVC_A2_130='" + ms.str130.Replace("'", "''") + "' where LVC_A2_10='" + EscapeSql(ms.str10) + "'";
                }
                else
                {
                    // The new key comes from DataUtils.GetMaxId and is written into the VALUES
                    // list without quotes. The new row's LVC_A2_110 is set to '0', which is the
                    // value GetAllGYSInfoSQL filters on.
                    id = DataUtils.GetMaxId("LVC_A2", "LVC_A2_10").ToString();
                    sql = "insert into LVC_A2 (LVC_A2_10,LVC_A2_20,LVC_A2_30,LVC_A2_40,LVC_A2_50,LVC_A2_60,LVC_A2_70,LVC_A2_80,LVC_A2_90,LVC_A2_100,LVC_A2_110,LVC_A2_120,LVC_A2_130)"
                        + "values("
                        + id
                        + ",'" + ms.str20.Replace("'", "''")
                        + "','" + EscapeSql(ms.str30)
                        + "','" + ms.str40.Replace("'", "''")
                        + "','" + ms.str50.Replace("'", "''")
                        + "','" + ms.str60.Replace("'", "''")
                        + "','" + ms.str70.Replace("'", "''")
                        + "','" + ms.str80.Replace("'", "''")
                        + "','" + ms.str90.Replace("'", "''")
                        + "', '" + ms.str100.Replace("'", "''") + "','0"
                        + "','" + ms.str120.Replace("'", "''") + "'"
                        + ",'" + ms.str130.Replace("'", "''") + "')";
                }
                // mid is set before the statement runs, so the caller receives the id even when
                // the write then fails or throws.
                mid = id;
                // Success is judged only by the affected-row count, so an update whose key matches
                // no row returns false.
                int i = DataAccessor.ExecuteNonQuery(sql);
                if (i > 0)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            catch { }
            return flag;
        }

        /// <summary>
        /// Marks an LVC_A2 row by setting LVC_A2_110 to '1' rather than deleting it. The row then
        /// drops out of GetAllGYSInfoSQL, but GetGYSinfo still returns it. Returns true only when a
        /// row was changed.
        /// </summary>
        public bool DelGYS(string mid)
        {
            bool flag = false;
            try
            {
                string sql = string.Format("update LVC_A2 set LVC_A2_110='1' where LVC_A2_10='{0}'", EscapeSql(mid));
                int i = DataAccessor.ExecuteNonQuery(sql);
                if (i > 0) flag = true;
            }
            catch { }
            return flag;
        }

        public DataSet GetGYSforName(string name)
        {
            return null;
        }
        #endregion

        #region 物品分类

        /// <summary>
        /// Loads one level of the LVC_A4 tree. If parent is empty it returns the top level
        /// (4-character codes), optionally limited by a name search. Otherwise it returns the
        /// direct children of parent at the given depth. Only rows with LVC_A4_110 '0' are
        /// returned, ordered by LVC_A4_60, and any failure gives an empty DataSet.
        /// </summary>
        public DataSet GetTreeData(string parent, int level, string where)
        {
            DataSet ds = new DataSet();
            try
            {
                string sql = string.Empty;
                // The top-level branch only runs when parent equals string.Empty. A null parent
                // goes to the child branch.
                if (parent == string.Empty)
                {
                    if (where == string.Empty)
                        sql = "select * from LVC_A4 where len(LVC_A4_20)=4 and LVC_A4_110='0' order by LVC_A4_60";
                    else
                    {
                        #region 
                        // Search mode: collect the codes of every node whose LVC_A4_40 contains
                        // the text, plus all their ancestors, then keep only the top-level ones. A
                        // root is then shown if anything beneath it matches.
                        Hashtable codes = new Hashtable();
                        string strLayCodes = string.Empty;
                        if (!string.IsNullOrEmpty(where))
                        {
                            StringBuilder strb = new StringBuilder();
                            strb.Append(" SELECT LVC_A4_20 ");
                            strb.Append(" FROM LVC_A4 ");
                            strb.Append(" WHERE LVC_A4_110 = 0 AND LVC_A4_40 LIKE '%").Append(EscapeSql(where)).Append("%'");
                            using (IDataReader reader = DataAccessor.ExecuteReader(strb.ToString()))
                            {
                                while (reader.Read())
                                {
                                    // getUpAllLevelCode adds every prefix of the matching code to
                                    // the Hashtable, so shared ancestors are stored only once.
                                    getUpAllLevelCode(reader["LVC_A4_20"].ToString(), ref codes);
                                }
                            }
                            // The Hashtable's enumeration order is not fixed, but the final query
                            // sorts by LVC_A4_60, so the order of the IN list does not matter.
                            if (codes != null && codes.Count > 0)
                            {
                                foreach (DictionaryEntry item in codes)
                                {
                                    strLayCodes += "'" + item.Key.ToString() + "',";
                                }
                                strLayCodes = strLayCodes.TrimEnd(',');
                            }
                        }
                        // With no matches the IN list becomes (''), which keeps the SQL valid. No
                        // 4-character code equals '', so the query returns no rows.
                        sql = string.Format("select * from LVC_A4 where len(LVC_A4_20)=4 and LVC_A4_110='0' and LVC_A4_20 in ({0}) order by LVC_A4_60", string.IsNullOrEmpty(strLayCodes) ? "''" : strLayCodes);
                        #endregion
                    }
                }
                else
                {
                    // The level argument is the parent's depth counted from 0. For example, with
                    // parent "00010002" and level 1, the query checks LEFT(code, 8) = parent and
                    // LEN = 12, which selects only the direct children.
                    sql = string.Format(
                    "SELECT * FROM LVC_A4 WHERE LEFT(LVC_A4_20,{0})='{2}' AND LEN(LVC_A4_20)={1} and LVC_A4_110='0' order by LVC_A4_60"
                    , level * 4 + 4, (level + 1) * 4 + 4, EscapeSql(parent));
                }
                // All three branches share this single execution. An exception leaves ds as the
                // empty DataSet created above.
                ds = DataAccessor.ExecuteDataSet(sql);
            }
            catch { }
            return ds;
        }

        /// <summary>
        /// 读取某个分类编号的上级编号
        /// </summary>
        private void getUpAllLevelCode(string deptCode, ref Hashtable codeHashtable)
        {
            // Walks the code in steps of 4 characters. For "000100020003" it adds "0001",
            // "00010002" and "000100020003". Characters past the last full 4-character group are
            // ignored, and an empty or null code adds nothing.
            if (!string.IsNullOrEmpty(deptCode))
            {
                string strCode = string.Empty;
                int count = deptCode.Length / 4;
                for (int i = 1; i <= count; i++)
                {
                    strCode = deptCode.Substring(0, i * 4);
                    // Keys and values are the same string, and callers only read the keys. The
                    // check avoids rewriting entries for ancestors that several matches share.
                    if (!codeHashtable.ContainsKey(strCode))
                    {
                        codeHashtable[strCode] = strCode;
                    }
                }
            }
        }
        /// <summary>
        /// Reads one LVC_A4 row by id (LVC_A4_10), whatever its LVC_A4_110 flag. Returns an empty
        /// DataSet on failure.
        /// </summary>
        public DataSet GetTreeNode(string mid)
        {
            DataSet ds = new DataSet();
            try
            {
                string sql = string.Format(
                    "select * from LVC_A4 where LVC_A4_10='{0}'", EscapeSql(mid));
                ds = DataAccessor.ExecuteDataSet(sql);
            }
            catch { }
            return ds;
        }

        /// <summary>
        /// Reads LVC_A4 rows by exact layer code (LVC_A4_20), including flagged rows.
        /// </summary>
        public DataSet GetTreeNodeCode(string code)
        {
            DataSet ds = new DataSet();
            try
            {
                string sql = string.Format("select * from LVC_A4 where LVC_A4_20='{0}'", EscapeSql(code));
                ds = DataAccessor.ExecuteDataSet(sql);
            }
            catch { }
            return ds;
        }

        /// <summary>
        /// 保存物品分类信息
        /// </summary>
        public bool SaveAstType(MsLvcCategory msAstType)
        {
            // Callers get only true or false. Exceptions from the add or update helpers are not
            // caught here and reach the caller.
            bool isSucc = false;
            string astTypeId = msAstType.str10;
            // An empty or null str10 selects the insert path. Any other value is treated as the id
            // of an existing LVC_A4 row.
            if (string.IsNullOrEmpty(astTypeId))//新增
                isSucc = addnewAstType(msAstType);
            else//修改
                isSucc = updateAstType(msAstType);
            return isSucc;
        }

        /// <summary>
        /// 新增物品分类
        /// </summary>
        private bool addnewAstType(MsLvcCategory msAstType)
        {
            // curUser is read from Common.MsLoginUser but never used afterwards.
            LoginUser curUser = Callemex.Utils.Common.MsLoginUser;
            bool isSucc = false;
            StringBuilder sb = new StringBuilder();
            int astTypeId = 0;
            //获取最大ID
            astTypeId = Callemex.Utils.DataUtils.GetMaxId("LVC_A4", "LVC_A4_10");
            string upAstTypeId = msAstType.str20Id;
            // str20Id holds the parent's id, not its code. An empty parent gives a new top-level
            // code, for example "0006" after "0005".
            string layCode = this.buildSubLayCodeByUpTypeId(upAstTypeId);
            string orderNo = msAstType.str60;
            // With no sort number given, the next free one among the siblings is used. With one
            // given, siblings at or above it are shifted up first. That shift runs as its own
            // statements before the insert, so it is already applied whatever the insert returns.
            if (string.IsNullOrEmpty(orderNo))
            {
                orderNo = this.buildSubLayOrderNo(upAstTypeId, astTypeId.ToString());
            }
            else
            {
                //当手动设置值后,则同级的排序号自动+1
                this.updateSameLevelOrderNo(upAstTypeId, astTypeId.ToString(), orderNo);
            }
            // GetSysFieldSQL returns a pair: element 0 is appended to the column list and element
            // 1 to the VALUES list, so the two must match in count and order.
            string[] sysField = SessionExt.GetSysFieldSQL("LVC_A4");
            sb.Append("INSERT INTO LVC_A4 (LVC_A4_10,LVC_A4_20,LVC_A4_30,LVC_A4_40,LVC_A4_50,LVC_A4_60,");
            sb.Append("LVC_A4_90,LVC_A4_100,LVC_A4_110,");
            sb.Append(sysField[0]).Append(" )");
            sb.Append(" VALUES (  ");
            sb.Append("'").Append(astTypeId.ToString()).Append("',");
            sb.Append("'").Append(layCode.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAstType.str30.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAstType.str40.Replace("'", "''")).Append("',");
            // LVC_A4_50 always starts as an empty string.
            sb.Append("'',");
            // orderNo is quoted but not escaped. It comes either from buildSubLayOrderNo or from
            // caller input that updateSameLevelOrderNo has already parsed as an integer.
            sb.Append("'").Append(orderNo).Append("',");
            sb.Append("'").Append(msAstType.str90.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAstType.str100.Replace("'", "''")).Append("',");
            // New rows start with LVC_A4_110 '0', which makes them visible to the tree queries.
            sb.Append("'0',");
            sb.Append(sysField[1]).Append(")");
            // Returns true only if the database reports at least one inserted row.
            int result = DataAccessor.ExecuteNonQuery(sb.ToString());
            if (result > 0)
            {
                isSucc = true;
               
            }
            return isSucc;
        }
        /// <summary>
        /// 修改物品分类
        /// </summary>
        private bool updateAstType(MsLvcCategory msAstType)
        {
            // Edits an LVC_A4 row in place. If the requested parent (str20Id) differs from the
            // current one, the row gets a new layer code under that parent and every descendant
            // code is rewritten to the new prefix.
            bool isSucc = false;
            string astTypeId = msAstType.str10;
            // isUpdate true skips the parent lookup inside GetAstTypeObject, because the parent id
            // is worked out here from the stored code. If no row has this id, oriMsAst is null and
            // reading str20 throws to the caller.
            MsLvcCategory oriMsAst = this.GetAstTypeObject(astTypeId, true);
            string oriCode = oriMsAst.str20;
            //获取ID对应的上级ID  上级ID有变化则更新层级,层级需跟随变化
            string oriUpTypeId = getUpTypeIdBySubLayCode(oriCode);
            string newCode = "";
            // newCode stays "" when the parent is unchanged, and then LVC_A4_20 is left out of the
            // UPDATE so the code is kept.
            if (oriUpTypeId != msAstType.str20Id)
            {
                newCode = this.buildSubLayCodeByUpTypeId(msAstType.str20Id);
            }
            List<string> lstCmdText = new List<string>();
            StringBuilder sb = new StringBuilder();
            string orderNo = msAstType.str60;
            //检查修改条件
            if (string.IsNullOrEmpty(orderNo))
            {
                // The node's own id is excluded, so its current sort number does not count when
                // the next number is chosen.
                orderNo = this.buildSubLayOrderNo(msAstType.str20Id, astTypeId);
            }
            else
            {
                //当手动设置值后,则同级的排序号自动+1
                this.updateSameLevelOrderNo(msAstType.str20Id, msAstType.str10, orderNo);
            }
            // The main UPDATE goes first in lstCmdText and the descendant code rewrites are
            // appended after it. The list is only built here, not run.
            sb.Append("UPDATE LVC_A4 SET LVC_A4_30='").Append(msAstType.str30.Replace("'", "''")).Append("',");
            // When moving, the node's new code comes from the new parent's highest existing child
            // code plus one.
            if (!string.IsNullOrEmpty(newCode))
                sb.Append("LVC_A4_20='").Append(newCode.Replace("'", "''")).Append("',");
            sb.Append("LVC_A4_40='").Append(msAstType.str40.Replace("'", "''")).Append("',");
            sb.Append("LVC_A4_60='").Append(orderNo).Append("',");
            sb.Append(" LVC_A4_70='").Append(msAstType.str70.Replace("'", "''")).Append("',");
            sb.Append(" LVC_A4_80='").Append(msAstType.str80.Replace("'", "''")).Append("',");
            sb.Append(" LVC_A4_90='").Append(msAstType.str90.Replace("'", "''")).Append("',");
            sb.Append(" LVC_A4_100='").Append(msAstType.str100.Replace("'", "''")).Append("'");
            sb.Append("WHERE LVC_A4_10='").Append(EscapeSql(astTypeId)).Append("'");
            // This statement is added before the descendant rewrites are looked up. The lookup
            // reads the stored codes, which are still the old ones because nothing has run yet.
            lstCmdText.Add(sb.ToString());
            sb.Remove(0, sb.ToString().Length);
            // Descendants are rewritten only on a move. A plain edit keeps the subtree codes as
            // they are.
            if (!string.IsNullOrEmpty(newCode))
            {
                //处理原分类所有下级分类的编码
                this.getSubTypesChangeSQL(ref lstCmdText, oriCode, newCode);
            }

            // All collected statements are passed together to the list overload of
            // ExecuteNonQuery, and its returned count decides the result.
            int result = DataAccessor.ExecuteNonQuery(lstCmdText);
            if (result > 0)
            {
                isSucc = true;
                
            }
            oriMsAst = null;
            sb = null;
            lstCmdText = null;
            return isSucc;
        }

        /// <summary>
        /// 获取子类型更改层级关系的SQL语句
        /// </summary>
        private void getSubTypesChangeSQL(ref List<string> lstCmdText, string oriAstTypeCode, string newAstTypeCode)
        {
            // lencode is the number of leading characters to replace. With oriAstTypeCode "0001"
            // and newAstTypeCode "00030002", descendant "00010004" becomes "000300020004".
            int lencode = oriAstTypeCode.Length;//原层级编码的长度
            // LIKE prefix plus LEN greater than the prefix selects all descendants at every depth,
            // flagged or not, but not the node itself.
            string subSql = "SELECT LVC_A4_10 AS ASTTYPEID,LVC_A4_20 AS LAYCODE FROM LVC_A4 WHERE LVC_A4_20 LIKE '" + oriAstTypeCode.Replace("'", "''") + "%' AND LEN(LVC_A4_20)>" + lencode.ToString() + " ORDER BY LVC_A4_20 DESC";
            string subLayCode = "";
            string cmdText = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(subSql))
            {
                while (reader.Read())
                {
                    // Only the old prefix is swapped. The descendant's own segments after it are
                    // kept, so the relative structure survives the move.
                    subLayCode = newAstTypeCode + reader["LAYCODE"].ToString().Substring(lencode);
                    cmdText = "UPDATE LVC_A4 SET LVC_A4_20='" + subLayCode.Replace("'", "''") + "' WHERE LVC_A4_10='" + reader["ASTTYPEID"].ToString() + "'";
                    lstCmdText.Add(cmdText);
                }
            }
        }

        /// <summary>
        /// 根据ID获取物品分类
        /// </summary>
        public MsLvcCategory GetAstTypeObject(string astTypeId, bool isUpdate)
        {
            // Returns null when the id is empty or no row matches. Otherwise it fills str10 to
            // str100 from the row; the other selected columns are read but not mapped.
            MsLvcCategory msAstType = null;
            if (string.IsNullOrEmpty(astTypeId)) return msAstType;
            // The column list runs to LVC_A4_180, so the table needs all of these columns or the
            // reader fails.
            string sql = "SELECT LVC_A4_10, LVC_A4_20, LVC_A4_30, LVC_A4_40, LVC_A4_50, LVC_A4_60, LVC_A4_70, LVC_A4_80, LVC_A4_90, LVC_A4_100, LVC_A4_110, LVC_A4_120, LVC_A4_130, LVC_A4_140, LVC_A4_150, LVC_A4_160, LVC_A4_170, LVC_A4_180 FROM LVC_A4 WHERE LVC_A4_10='" + EscapeSql(astTypeId) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                if (dr.Read())
                {
                    msAstType = new MsLvcCategory();
                    msAstType.str10 = dr["LVC_A4_10"].ToString();
                    msAstType.str20 = dr["LVC_A4_20"].ToString();
                    msAstType.str30 = dr["LVC_A4_30"].ToString();
                    msAstType.str40 = dr["LVC_A4_40"].ToString();
                    msAstType.str50 = dr["LVC_A4_50"].ToString();
                    msAstType.str60 = dr["LVC_A4_60"].ToString();
                    msAstType.str70 = dr["LVC_A4_70"].ToString();
                    msAstType.str80 = dr["LVC_A4_80"].ToString();
                    msAstType.str90 = dr["LVC_A4_90"].ToString();
                    msAstType.str100 = dr["LVC_A4_100"].ToString();
                }
            }
            // The dictionary lookup and parent lookup run only after the reader is disposed, so no
            // second query runs while it is open.
            if (null != msAstType)
            {
                DictionaryInterface dictInterface = new DictionaryInterface();
                // str90 holds a dictionary key. Its display name goes into str90Name, or "" when
                // the lookup finds nothing.
                MsDict msDict = dictInterface.GetDictObject(msAstType.str90);
                msAstType.str90Name = msDict != null ? msDict.dicName : "";
                msDict = null;
                // The parent id is filled only for display reads. updateAstType passes true and
                // works out the parent itself.
                if (!isUpdate)
                {
                    msAstType.str20Id = this.getUpTypeIdBySubLayCode(msAstType.str20);
                }
                dictInterface = null;
            }
            return msAstType;
        }
        /// <summary>
        /// 获取指定物品分类的上级分类ID
        /// </summary>
        private string getUpTypeIdBySubLayCode(string subLayCode)
        {
            // Turns a layer code into the id of the row holding its parent code. Returns "" for an
            // empty code or when no row has the parent code, which is the case for top-level
            // codes.
            string id = "";
            if (string.IsNullOrEmpty(subLayCode)) return id;
            // The code must be at least 4 characters long, otherwise Substring throws. "00010002"
            // gives parent code "0001".
            string tempCode = subLayCode.Substring(0, subLayCode.Length - 4);
            string sql = "SELECT LVC_A4_10 AS TYPEID FROM LVC_A4 WHERE LVC_A4_20='" + tempCode.Replace("'", "''") + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                // A missing row makes Read return false. A NULL id would come back as DBNull,
                // whose ToString is "".
                if (dr.Read() && null != dr[0])
                {
                    id = dr["TYPEID"].ToString();
                }
            }
            return id;
        }

        /// <summary>
        /// 根据上级物品分类ID构建下一级物品分类编码
        /// </summary>
        private string buildSubLayCodeByUpTypeId(string upTypeId)
        {
            // Builds the next unused child code under a parent id. With parent code "0003" and
            // largest child "00030007", the result is "00030008". With no children it is
            // "00030001".
            string laycode = "";
            // An empty or unknown parent id gives upLayCode "", and the LIKE '%' plus LEN = 4
            // filter then searches the top-level codes.
            string upLayCode = getAstTypeLayCodeById(upTypeId);
            int upcount = upLayCode.Length;
            // Sorting DESC and reading only the first row gives the largest sibling code, counting
            // flagged rows too, so a flagged node's code is never handed out again.
            string sql = "SELECT LVC_A4_20 AS MAXLAYCODE FROM LVC_A4 WHERE  LVC_A4_20 LIKE '" + upLayCode.Replace("'", "''") + "%' AND LEN(LVC_A4_20)=" + (upcount + 4) + " ORDER BY LVC_A4_20 DESC";
            string maxLayCode = "";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                if (dr.Read() && null != dr[0])
                {
                    maxLayCode = dr["MAXLAYCODE"].ToString();
                }
            } //获取同级中最大的层级编码
            // 1 is the starting value when the parent has no children yet.
            int layCodeInt = 1;
            string newCode = string.Empty;
            if (!string.IsNullOrEmpty(maxLayCode))
            {
                // Only the last 4 characters are parsed. "00030007" gives 7, and non-numeric
                // characters there make Convert.ToInt32 throw.
                string maxCode = maxLayCode.Substring((maxLayCode.Length - 4), 4);
                layCodeInt = Convert.ToInt32(maxCode) + 1;
            }
            // The number is padded to four digits: 8 becomes "0008".
            newCode = string.Format("{0:0000}", layCodeInt);
            // A parent id is tested here, not upLayCode, so an id whose row is missing still
            // produces a bare 4-character code.
            if (!string.IsNullOrEmpty(upTypeId))
            {
                laycode = upLayCode + newCode;
            }
            else
            {
                laycode = newCode;
            }

            return laycode;
        }
        /// <summary>
        /// 获取指定物品分类的层级编码
        /// </summary>
        private string getAstTypeLayCodeById(string astTypeId)
        {
            // Returns the layer code for an id, or "" for an empty id or a missing row. Several
            // builders rely on "" meaning top level.
            string layCode = "";
            if (string.IsNullOrEmpty(astTypeId)) return layCode;
            string sql = "SELECT LVC_A4_20 AS LAYCODE FROM LVC_A4 WHERE LVC_A4_10='" + EscapeSql(astTypeId) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                if (dr.Read() && null != dr[0])
                {
                    layCode = dr["LAYCODE"].ToString();
                }
            }
            return layCode;
        }

        /// <summary>
        /// 根据指定物品分类的父级生成本级物品分类的排序编码
        /// </summary>
        private string buildSubLayOrderNo(string upTypeId, string typeId)
        {
            // Returns the largest LVC_A4_60 among active siblings plus one, as a string. For
            // example, if siblings hold 2, 5 and 3, the result is "6". typeId is excluded so a row
            // being edited does not count its own number.
            string orderNo = "";
            string upLayCode = getAstTypeLayCodeById(upTypeId);
            int upcount = upLayCode.Length;
            string sql = string.Empty;
            // The parent id is tested here rather than upLayCode. Top-level siblings are the rows
            // with 4-character codes.
            if (string.IsNullOrEmpty(upTypeId))
            {
                sql = " SELECT MAX(LVC_A4_60) AS MAXORDER FROM LVC_A4 WHERE LVC_A4_110=0 AND LEN(LVC_A4_20)=4 AND LVC_A4_10<>'" + EscapeSql(typeId) + "'";
            }
            else
            {
                // Siblings are the rows whose code starts with the parent's code and is exactly
                // four characters longer.
                sql = " SELECT MAX(LVC_A4_60) AS MAXORDER FROM LVC_A4 WHERE LVC_A4_110=0 AND LVC_A4_20 LIKE '" + upLayCode.Replace("'", "''") + "%'  AND LEN(LVC_A4_20)=" + (upcount + 4) + " AND LVC_A4_10<>'" + EscapeSql(typeId) + "'";
            }
            string maxOrderNo = "";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                // MAX over no rows gives a NULL. The reader returns it as DBNull rather than null,
                // so the check passes and ToString yields "", which the next step treats as empty.
                if (dr.Read() && null != dr[0])
                {
                    maxOrderNo = dr["MAXORDER"].ToString();
                }
            }
            // "" means no active siblings, so numbering starts at 1. A non-integer stored value
            // makes int.Parse throw.
            if (string.IsNullOrEmpty(maxOrderNo))
            {
                orderNo = "1";
            }
            else
            {
                orderNo = (int.Parse(maxOrderNo) + 1).ToString();
            }
            return orderNo;
        }

        /// <summary>
        /// 是同级中的排序号刷新，针对提定了排序号的情况
        /// 若与用户指定的同级排序号有重复的，则更新其它同级项的排序号
        /// </summary>
        private void updateSameLevelOrderNo(string upAstTypeId, string curTypeId, string orderNo)
        {
            // The caller's order number is kept, and every active sibling at or above it is
            // renumbered in ascending order starting at orderNo + 1. The list is executed here,
            // before the caller writes its own row.
            try
            {
                string upLayCode = getAstTypeLayCodeById(upAstTypeId);
                int upcount = upLayCode.Length;
                string sql = string.Empty;
                if (string.IsNullOrEmpty(upAstTypeId))
                {
                    sql = "SELECT LVC_A4_10,LVC_A4_60 FROM LVC_A4 WHERE LVC_A4_110=0 AND LVC_A4_10<>'" + EscapeSql(curTypeId) + "' AND LEN(LVC_A4_20)=4  AND LVC_A4_60>=" + Convert.ToInt32(orderNo) + " ORDER BY LVC_A4_60 ASC";
                }
                else
                {
                    // The length test is sent as an expression such as "=8+4", which the database
                    // evaluates.
                    sql = "SELECT LVC_A4_10,LVC_A4_60 FROM LVC_A4 WHERE LVC_A4_110=0 AND LVC_A4_10<>'" + EscapeSql(curTypeId) + "' AND LVC_A4_20 LIKE '" + EscapeSql(upLayCode) + "%' AND LEN(LVC_A4_20)=" + upcount + "+4  AND LVC_A4_60>=" + Convert.ToInt32(orderNo) + " ORDER BY LVC_A4_60 ASC";
                }
                // A non-numeric orderNo throws FormatException from Convert.ToInt32 while the SQL
                // is built. The catch rethrows, so the caller's save does not run.
                DataTable dtTemp = DataAccessor.ExecuteDataSet(sql).Tables[0];
                // For example, orderNo 3 with siblings numbered 3, 4 and 7 gives 4, 5 and 6. Each
                // sibling moves to the next slot, so existing gaps can close.
                int myNo = Convert.ToInt32(orderNo);
                List<string> lstText = new List<string>();
                if (null != dtTemp && dtTemp.Rows.Count > 0)
                {
                    // Rows are handled in ascending LVC_A4_60 order, and no sibling receives a
                    // number lower than the one it shifted from.
                    for (int i = 0; i < dtTemp.Rows.Count; i++)
                    {
                        myNo = myNo + 1;
                        string cmdText = "UPDATE LVC_A4 SET LVC_A4_60=" + myNo + " WHERE LVC_A4_10=" + dtTemp.Rows[i]["LVC_A4_10"];
                        lstText.Add(cmdText);
                    }
                    // Nothing is executed when no sibling sits at or above the number.
                    DataAccessor.ExecuteNonQuery(lstText);
                }
                dtTemp = null;
                lstText = null;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 删除物品分类(置停用状态)
        /// </summary>
        public string DelAstType(string mid)
        {
            // Returns "" on success, and a message when the node still has active children or the
            // flag update fails. Exceptions become the failure message.
            string strMsg = string.Empty;
            try
            {
                //----检查是否还有下级分类
                string astLayCode = getAstTypeLayCodeById(mid);
                // An unknown id gives an empty code. isHasChildType then returns false, and the
                // UPDATE affects 0 rows, which gives the failure message.
                bool isHasChild = isHasChildType(astLayCode);
                if (isHasChild)
                {
                    strMsg = "提示:当前物品分类下包含子分类,不能删除!";
                    return strMsg;
                }
                // Only this row is flagged. The child check before it guarantees there are no
                // active descendants to leave behind.
                string sql = "UPDATE LVC_A4 SET LVC_A4_110='1' WHERE LVC_A4_10='" + EscapeSql(mid) + "'";
                int result = DataAccessor.ExecuteNonQuery(sql);
                if (result == 0) strMsg = "删除失败!";
            }
            catch
            {
                strMsg = "删除失败!";
            }
            return strMsg;
        }
        /// <summary>
        /// 检查是否还有下级的物品分类
        /// </summary>
        private bool isHasChildType(string astLayCode)
        {
            // True when any row with LVC_A4_110 '0' has a longer code starting with astLayCode, at
            // any depth. An empty code always returns false.
            bool isHasChild = false;
            if (string.IsNullOrEmpty(astLayCode)) return isHasChild;
            int codeCount = astLayCode.Length;
            // COUNT always returns one row, so only the string "0" means no children.
            string sql = "SELECT COUNT(LVC_A4_10) AS CHILDCOUNT FROM LVC_A4 WHERE LVC_A4_20 LIKE '" + astLayCode.Replace("'", "''") + "%' AND LEN(LVC_A4_20)>" + codeCount + " AND LVC_A4_110='0'";
            string childCount = "";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                if (dr.Read() && null != dr[0])
                {
                    childCount = dr["CHILDCOUNT"].ToString();
                    if (!string.IsNullOrEmpty(childCount) && childCount != "0")
                        isHasChild = true;
                }
            }
            return isHasChild;
        }
        #endregion

        #region 物品保存地
        /// <summary>
        /// 获取物品保存地树节点数据
        /// </summary>
        public DataSet GetAddressTreeData(string parent, int level, string where)
        {
            // Works the same way as GetTreeData, but for LVC_A5: LVC_A5_60 is the flag column and
            // the results are ordered by LVC_A5_170. parent empty gives the top level, or a search
            // by LVC_A5_40.
            DataSet ds = new DataSet();
            try
            {
                string sql = string.Empty;
                if (parent == string.Empty)
                {
                    // A null where fails this equality test, goes to the search branch, and there
                    // gets the empty IN list, so it returns nothing.
                    if (where == string.Empty)
                        sql = "select * from LVC_A5 where len(LVC_A5_20)=4 and LVC_A5_60='0' order by LVC_A5_170";
                    else
                    {
                        #region 
                        // The search keeps a root when it or any of its descendants has a matching
                        // name, by collecting all prefixes of the matching codes.
                        Hashtable codes = new Hashtable();
                        string strLayCodes = string.Empty;
                        if (!string.IsNullOrEmpty(where))
                        {
                            StringBuilder strb = new StringBuilder();
                            strb.Append(" SELECT LVC_A5_20 ");
                            strb.Append(" FROM LVC_A5 ");
                            strb.Append(" WHERE LVC_A5_60 = '0' AND LVC_A5_40 LIKE '%").Append(EscapeSql(where)).Append("%'");
                            using (IDataReader reader = DataAccessor.ExecuteReader(strb.ToString()))
                            {
                                while (reader.Read())
                                {
                                    getUpAllLevelCode(reader["LVC_A5_20"].ToString(), ref codes);
                                }
                            }
                            if (codes != null && codes.Count > 0)
                            {
                                foreach (DictionaryEntry item in codes)
                                {
                                    strLayCodes += "'" + item.Key.ToString() + "',";
                                }
                                strLayCodes = strLayCodes.TrimEnd(',');
                            }
                        }
                        // With no matches this gives IN (''), so the query returns no rows.
                        sql = string.Format("select * from LVC_A5 where len(LVC_A5_20)=4 and LVC_A5_60='0' and LVC_A5_20 in ({0}) order by LVC_A5_170", string.IsNullOrEmpty(strLayCodes) ? "''" : strLayCodes);
                        #endregion
                    }
                }
                else
                {
                    // Same depth arithmetic as the LVC_A4 tree: level 0 with parent "0002" selects
                    // codes of length 8 starting with "0002".
                    sql = string.Format(
                    "SELECT * FROM LVC_A5 WHERE LEFT(LVC_A5_20,{0})='{2}' AND LEN(LVC_A5_20)={1} and LVC_A5_60='0' order by LVC_A5_170"
                    , level * 4 + 4, (level + 1) * 4 + 4, EscapeSql(parent));
                }
                ds = DataAccessor.ExecuteDataSet(sql);
            }
            catch { }
            return ds;
        }


        /// <summary>
        /// 保存保存地信息
        /// </summary>
        public bool SaveAddress(MsLvcAddress msAddr)
        {
            // Exceptions from addnewAddr and updateAddr are not caught here and reach the caller.
            bool isSucc = false;
            string astAddrId = msAddr.str10;
            // An empty or null str10 inserts. Otherwise the row with that LVC_A5_10 is updated.
            if (string.IsNullOrEmpty(astAddrId))//新增
            {
                isSucc = addnewAddr(msAddr);
            }
            else//修改
            {
                isSucc = updateAddr(msAddr);
            }
            return isSucc;
        }


        /// <summary>
        /// Updates an LVC_A5 row. It rebuilds its full hierarchical name (LVC_A5_130) and pushes
        /// that name into every descendant. If the parent changed, it also gives the row a new code
        /// and rewrites the descendants' codes. All statements run as one list at the end, except
        /// the sibling order shift.
        /// </summary>
        private bool updateAddr(MsLvcAddress msAddr)
        {
            bool isSucc = false;
            string addrId = msAddr.str10;
            // A missing row makes GetAddressObject return null, and reading str20 then throws.
            MsLvcAddress oleMsAddr = this.GetAddressObject(addrId);
            string olecode = oleMsAddr.str20;
            // The old parent is worked out from the stored code. For a top-level code this gives
            // "", which matches an empty str20Id.
            string oleUpAddrId = getUpAddrIdBySubLayCode(olecode);
            string newcode = "";
            // A non-empty newcode marks a move. Left empty, the code column is not touched.
            if (oleUpAddrId != msAddr.str20Id)//上级保存地是否有变化
            {
                newcode = this.buildSubLayCodeByUpAddrId(msAddr.str20Id);
            }
            List<string> lstCmdText = new List<string>();
            StringBuilder sb = new StringBuilder();

            string accountDeptChName = string.Empty;
            // The new full name is the requested parent's LVC_A5_130 plus "-" plus this row's new
            // LVC_A5_40, or just LVC_A5_40 when there is no parent name.
            accountDeptChName = this.buildSubLayChineseNameByUpTypeId(msAddr);
            //同步更新物品保存地的名称
            UpdateSubAddrChineseName(ref lstCmdText, msAddr.str10, accountDeptChName);

            // LVC_A5_170 is the sort number among siblings for this table.
            string orderNo = msAddr.str170;

            ///是否填写序号
            if (string.IsNullOrEmpty(orderNo))
            {
                // When no number is given, the next number after the siblings' highest is used,
                // leaving this row out.
                orderNo = this.buildSubAddrOrderNo(msAddr.str20Id, addrId);
            }
            else//当手动设置值后,则同级的排序号自动+1
            {
                // Siblings are shifted and saved at once, before the row's own update runs.
                this.updateSameLevelAddrOrderNo(msAddr.str20Id, msAddr.str10, orderNo);
            }

            // The main UPDATE comes after the name rewrites in lstCmdText and sets LVC_A5_130 for
            // this row a second time, to the same value.
            sb.Append("UPDATE LVC_A5 SET LVC_A5_30='").Append(msAddr.str30.Replace("'", "''")).Append("',");
            if (!string.IsNullOrEmpty(newcode))
                sb.Append("LVC_A5_20='").Append(newcode).Append("',");
            sb.Append("LVC_A5_40='").Append(msAddr.str40.Replace("'", "''")).Append("',");
            sb.Append("LVC_A5_50='").Append(msAddr.str50.Replace("'", "''")).Append("' ,");
            sb.Append("LVC_A5_70='").Append(msAddr.str70.Replace("'", "''")).Append("', ");
            sb.Append("LVC_A5_80='").Append(msAddr.str80.Replace("'", "''")).Append("', ");
            sb.Append("LVC_A5_120='").Append(msAddr.str120.Replace("'", "''")).Append("' ,");
            // This is the same full name that UpdateSubAddrChineseName used as the prefix for the
            // descendants.
            sb.Append("LVC_A5_130='").Append(accountDeptChName.Replace("'", "''")).Append("', ");
            sb.Append("LVC_A5_170='").Append(orderNo).Append("' ");
            sb.Append("WHERE LVC_A5_10='").Append(EscapeSql(addrId)).Append("'");
            // Descendant codes are read from the table before anything is executed, so they are
            // still the old codes.
            lstCmdText.Add(sb.ToString());
            sb.Remove(0, sb.ToString().Length);
            // Only a move rewrites descendant codes. The name rewrites above are added on every
            // edit.
            if (!string.IsNullOrEmpty(newcode))
            {
                //处理原保存地所有下级保存地的编码
                this.getSubAddrsChangeSQL(ref lstCmdText, olecode, newcode);
            }

            // All queued statements are run in the order they were added, and a positive count
            // means success.
            int result = DataAccessor.ExecuteNonQuery(lstCmdText);
            if (result > 0)
            {
                isSucc = true;
            }
            oleMsAddr = null;
            sb = null;
            lstCmdText = null;
            return isSucc;
        }

        /// <summary>
        /// 获取物品保存地更改层级关系的SQL语句
        /// </summary>
        private void getSubAddrsChangeSQL(ref List<string> lstCmdText, string oriAddrLayCode, string newAddrCode)
        {
            // Replaces the old code prefix with the new one for every LVC_A5 descendant. For
            // example, with old prefix "0001" and new prefix "0004", "00010003" becomes
            // "00040003".
            int lencode = oriAddrLayCode.Length;//原层级编码的长度
            // The prefix match plus longer length selects descendants at every depth, flagged or
            // not, and leaves out the node itself.
            string subSql = "SELECT LVC_A5_10 AS ADDRID,LVC_A5_20 AS LAYCODE FROM LVC_A5 WHERE LVC_A5_20 LIKE '" + oriAddrLayCode + "%' AND LEN(LVC_A5_20)>" + lencode.ToString() + " ORDER BY LVC_A5_170 asc";
            string subLayCode = "";
            string cmdText = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(subSql))
            {
                while (reader.Read())
                {
                    // The segments after the first lencode characters are kept, so deeper nesting
                    // stays the same under the new prefix.
                    subLayCode = newAddrCode + reader["LAYCODE"].ToString().Substring(lencode);
                    cmdText = "UPDATE LVC_A5 SET LVC_A5_20='" + subLayCode + "' WHERE LVC_A5_10='" + reader["ADDRID"].ToString() + "'";
                    lstCmdText.Add(cmdText);
                }
            }
        }
        /// <summary>
        /// Queues updates that set LVC_A5_130 for the node to newDeptChName and rebuild it for
        /// every descendant under that prefix. It relies on the query returning the node itself
        /// first and the node's old full name being a prefix of each descendant's name.
        /// </summary>
        private void UpdateSubAddrChineseName(ref List<string> lstCmdText, string oleDeptId, string newDeptChName)
        {
            // The subquery gives the node's own code, so the outer query returns the node and its
            // subtree. Ascending code order puts the node first, because a prefix sorts before its
            // extensions.
            string sql = " select LVC_A5_10,LVC_A5_40,LVC_A5_20,LVC_A5_130 from LVC_A5 where LVC_A5_20 like (select LVC_A5_20 from LVC_A5 where LVC_A5_10='" + EscapeSql(oleDeptId) + "')+'%'  order by  LVC_A5_20  asc";
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            if (ds != null && ds.Tables.Count > 0)
            {
                string sqlupd = string.Empty;
                string sumdeptName = string.Empty;
                // The node's current full name is read before any update runs, and it is the part
                // of each descendant's name that gets replaced.
                string olesumdeptName = ds.Tables[0].Rows[0]["LVC_A5_130"].ToString();
                // levelcode is the node's code, which marks where the upward walk for nameless
                // descendants stops.
                string levelcode = ds.Tables[0].Rows[0]["LVC_A5_20"].ToString();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Every row except the node itself gets a rebuilt name. The node simply takes
                    // newDeptChName.
                    if (oleDeptId != dr["LVC_A5_10"].ToString())
                    {
                        if (!string.IsNullOrEmpty(dr["LVC_A5_130"].ToString()))
                        {
                            // Only the old node prefix is cut off. For example, old "A-B",
                            // descendant "A-B-C" and new "X-B" leave the remainder "-C".
                            string subPlusName = dr["LVC_A5_130"].ToString().Substring(olesumdeptName.Length);
                            // A remainder that already starts with "-" is appended directly ("X-B"
                            // + "-C"). Otherwise a "-" is added first, so the separator never
                            // appears twice.
                            if (subPlusName.IndexOf('-') == 0)
                            {
                                sumdeptName = newDeptChName + dr["LVC_A5_130"].ToString().Substring(olesumdeptName.Length);

                                sqlupd = "update LVC_A5 set LVC_A5_130='" + EscapeSql(sumdeptName) + "' where LVC_A5_10=" + dr["LVC_A5_10"].ToString();
                                lstCmdText.Add(sqlupd);
                            }
                            else
                            {
                                // This branch covers remainders without a leading dash, for
                                // example when the old name was empty.
                                sumdeptName = newDeptChName + "-" + dr["LVC_A5_130"].ToString().Substring(olesumdeptName.Length);

                                sqlupd = "update LVC_A5 set LVC_A5_130='" + EscapeSql(sumdeptName) + "' where LVC_A5_10=" + dr["LVC_A5_10"].ToString();
                                lstCmdText.Add(sqlupd);
                            }
                        }
                        else
                        {
                            // A descendant with no stored full name gets one built from the
                            // LVC_A5_40 names of its ancestors, using the rows already loaded.
                            string thislevelcode = dr["LVC_A5_20"].ToString();
                            string deptplusname = string.Empty;
                            string sumplusname = string.Empty;
                            // Each pass cuts one more 4-character segment. For "000100020003"
                            // under node "0001" the loop visits "00010002", "0001" and "".
                            for (int i = 1; i <= thislevelcode.Length / 4; i++)
                            {
                                deptplusname = thislevelcode.Substring(0, thislevelcode.Length - i * 4);
                                string deptname = string.Empty;
                                // Ancestors below the node are added in front of the text built so
                                // far, and that text ends with "-". The empty prefix of the last
                                // pass is skipped by the length check.
                                if (deptplusname != levelcode && deptplusname.Length >= 4)
                                {
                                    deptname = ds.Tables[0].Select("LVC_A5_20='" + deptplusname + "'")[0]["LVC_A5_40"].ToString();
                                    sumplusname = deptname + "-" + sumplusname;
                                }
                                else if (deptplusname == levelcode)
                                {
                                    // Reaching the node's code finishes the name. In the example
                                    // it gives newName + "-" + "P-" + own name, where P is the
                                    // name of "00010002".
                                    sumdeptName = newDeptChName + "-" + sumplusname + dr["LVC_A5_40"].ToString();
                                }
                            }
                            sqlupd = "update LVC_A5 set LVC_A5_130='" + EscapeSql(sumdeptName) + "' where LVC_A5_10=" + dr["LVC_A5_10"].ToString();
                            lstCmdText.Add(sqlupd);
                        }
                    }
                    else
                    {
                        // The node's row itself receives the new full name as it is.
                        sumdeptName = newDeptChName;
                        sqlupd = "update LVC_A5 set LVC_A5_130='" + EscapeSql(sumdeptName) + "' where LVC_A5_10=" + dr["LVC_A5_10"].ToString();
                        lstCmdText.Add(sqlupd);
                    }
                }
            }
        }
        /// <summary>
        /// 根据ID获取物品保存地
        /// </summary>
        public MsLvcAddress GetAddressObject(string addrId)
        {
            // Returns null for an empty id or a missing row. Otherwise it maps the selected
            // columns and fills str20Id with the parent's id.
            MsLvcAddress msAddr = null;
            if (string.IsNullOrEmpty(addrId)) return msAddr;
            // SELECT * is used, so the table must have every column read below.
            string sql = "SELECT * FROM LVC_A5 WHERE LVC_A5_10='" + EscapeSql(addrId) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                if (dr.Read())
                {
                    msAddr = new MsLvcAddress();
                    msAddr.str10 = dr["LVC_A5_10"].ToString();
                    msAddr.str20 = dr["LVC_A5_20"].ToString();
                    msAddr.str30 = dr["LVC_A5_30"].ToString();
                    msAddr.str40 = dr["LVC_A5_40"].ToString();
                    msAddr.str50 = dr["LVC_A5_50"].ToString();
                    msAddr.str70 = dr["LVC_A5_70"].ToString();
                    msAddr.str80 = dr["LVC_A5_80"].ToString();
                    msAddr.str120 = dr["LVC_A5_120"].ToString();
                    msAddr.str130 = dr["LVC_A5_130"].ToString();
                    msAddr.str170 = dr["LVC_A5_170"].ToString();
                }
            }
            if (null != msAddr)
            {
                // A top-level node gets "" here, because no row has the empty parent code.
                msAddr.str20Id = this.getUpAddrIdBySubLayCode(msAddr.str20);
            }
            return msAddr;
        }
        /// <summary>
        /// 根据本级保存地层级编号获取上级保存地ID
        /// </summary>
        private string getUpAddrIdBySubLayCode(string subLayCode)
        {
            // Same as the LVC_A4 lookup, for LVC_A5. It drops the last 4 characters of the code
            // and returns the id of the row with that code, or "".
            string id = "";
            if (string.IsNullOrEmpty(subLayCode)) return id;
            // Codes shorter than 4 characters make Substring throw, so callers must pass a stored
            // code or an empty one.
            string tempCode = subLayCode.Substring(0, subLayCode.Length - 4);
            string sql = "SELECT LVC_A5_10 AS ADDRID FROM LVC_A5 WHERE LVC_A5_20='" + tempCode + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                if (dr.Read() && null != dr[0])
                {
                    id = dr["ADDRID"].ToString();
                }
            }
            return id;
        }
        /// <summary>
        /// 新增保存地信息
        /// </summary>
        private bool addnewAddr(MsLvcAddress msAddr)
        {
            // Inserts a new LVC_A5 row. Its code, full name and sort number are all worked out
            // from the parent id in str20Id before the INSERT is built.
            bool isSucc = false;
            StringBuilder sb = new StringBuilder();
            int typeId = 0;
            //获取最大ID
            typeId = Callemex.Utils.DataUtils.GetMaxId("LVC_A5", "LVC_A5_10");
            // upTypeId holds a parent LVC_A5 id. An empty value places the new row at the top
            // level.
            string upTypeId = msAddr.str20Id;
            // For example, with no parent and highest top-level code "0004", the new code is
            // "0005".
            string newcode = this.buildSubLayCodeByUpAddrId(upTypeId);
            // The full name is built from the parent's stored LVC_A5_130, so a parent whose full
            // name is empty gives just this row's LVC_A5_40.
            string newChName = buildSubLayChineseNameByUpTypeId(msAddr);
            string orderNo = msAddr.str170;
            ///是否填写序号
            if (string.IsNullOrEmpty(orderNo))
            {
                // The new id cannot match an existing row, so the exclusion in the sort query has
                // no effect here.
                orderNo = this.buildSubAddrOrderNo(upTypeId, typeId.ToString());
            }
            else//当手动设置值后,则同级的排序号自动+1
            {
                // The sibling shift is applied straight away, before the INSERT runs.
                this.updateSameLevelAddrOrderNo(upTypeId, typeId.ToString(), orderNo);
            }
            // Element 0 of the pair is appended to the column list and element 1 to the values.
            // They must line up with each other.
            string[] sysField = SessionExt.GetSysFieldSQL("LVC_A5");
            sb.Append("INSERT INTO LVC_A5 (LVC_A5_10,LVC_A5_20,LVC_A5_30,LVC_A5_40,LVC_A5_50,LVC_A5_60,LVC_A5_70,LVC_A5_80,LVC_A5_120,LVC_A5_130,LVC_A5_170,");
            sb.Append(sysField[0]).Append(" )");
            sb.Append(" VALUES (  ");
            sb.Append("'").Append(typeId.ToString()).Append("',");
            sb.Append("'").Append(newcode).Append("',");
            sb.Append("'").Append(msAddr.str30.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAddr.str40.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAddr.str50.Replace("'", "''")).Append("',");
            // LVC_A5_60 starts at '0', so the new row shows up in the tree queries.
            sb.Append("'0',");
            sb.Append("'").Append(msAddr.str70.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAddr.str80.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAddr.str120.Replace("'", "''")).Append("',");
            // The stored full name is escaped here once. The name itself was built without
            // escaping.
            sb.Append("'").Append(EscapeSql(newChName)).Append("',");
            sb.Append("'").Append(orderNo.Replace("'", "''")).Append("',");
            sb.Append(sysField[1]).Append(")");
            int result = DataAccessor.ExecuteNonQuery(sb.ToString());
            if (result > 0)
            {
                isSucc = true;
            }
            sb.Remove(0, sb.ToString().Length);
            sb = null;
            return isSucc;
        }

        /// <summary>
        /// Builds the next child code under a parent LVC_A5 id by taking the largest existing code
        /// at that depth, flagged rows included, and adding one to its last segment.
        /// </summary>
        private string buildSubLayCodeByUpAddrId(string upAddrId)
        {
            string laycode = "";
            string upLayCode = getAddrLayCodeById(upAddrId);
            int upcount = upLayCode.Length;
            string maxLayCode = string.Empty;
            string sql = "SELECT max(LVC_A5_20) AS MAXLAYCODE FROM LVC_A5 WHERE LVC_A5_20 LIKE '" + upLayCode
                + "%'   AND LEN(LVC_A5_20)='" + (upcount + 4)
                + "' ";

            // MAX over no rows gives DBNull rather than null, and DBNull.ToString() is "". An
            // empty parent level therefore lands in the "0001" branches below.
            object scalar = DataAccessor.ExecuteScalar(sql);
            // A null scalar leaves maxLayCode empty, the same as a missing maximum.
            if (null != scalar)
            {
                maxLayCode = scalar.ToString();

            } //获取同级中最大的层级编码
            // The id is tested, not the code. An empty id means a top-level row, where the whole
            // 4-character code is the number.
            if (string.IsNullOrEmpty(upAddrId))
            {
                if (string.IsNullOrEmpty(maxLayCode))
                {
                    laycode = "0001";
                }
                else
                {
                    // For example, "0004" parses to 4 and gives "0005".
                    laycode = (int.Parse(maxLayCode) + 1).ToString("0000");
                }
            }
            else
            {
                // The first child of a parent is its code plus "0001".
                if (string.IsNullOrEmpty(maxLayCode))
                {
                    laycode = upLayCode + "0001";
                }
                else
                {
                    // The four characters right after the parent code are parsed. With parent
                    // "0002" and max "00020009", this gives 10 and then "00020010".
                    int num = int.Parse(maxLayCode.Substring(upcount, 4)) + 1;
                    laycode = upLayCode + num.ToString("0000");
                }
            }
            return laycode;
        }

        /// <summary>
        /// 根据上级保存地生成本级保存地的排序编码
        /// </summary>
        private string buildSubAddrOrderNo(string upAddrId, string addrId)
        {
            // An empty or unknown parent id gives "", so the query counts the active top-level
            // rows.
            string upLayCode = getAddrLayCodeById(upAddrId);
            // addrId is excluded so an edited row does not count its own number. Flagged rows are
            // ignored.
            string sql = " SELECT MAX(LVC_A5_170) AS MAXORDER FROM LVC_A5 WHERE LVC_A5_60='0' AND LVC_A5_20 LIKE '" + EscapeSql(upLayCode) + "%' AND LEN(LVC_A5_20)=" + (upLayCode.Length + 4) + " AND LVC_A5_10<>'" + EscapeSql(addrId) + "'";
            string maxOrderNo = "";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                if (dr.Read() && null != dr[0])
                {
                    maxOrderNo = dr["MAXORDER"].ToString();
                }
            }
            // No siblings gives "1". Otherwise the highest number plus one, so 7 gives "8". A
            // non-integer stored value makes int.Parse throw.
            return string.IsNullOrEmpty(maxOrderNo) ? "1" : (int.Parse(maxOrderNo) + 1).ToString();
        }

        /// <summary>
        /// 指定排序号后,同级保存地中排序号不小于该值的依次+1
        /// </summary>
        private void updateSameLevelAddrOrderNo(string upAddrId, string curAddrId, string orderNo)
        {
            // Works the same way as updateSameLevelOrderNo but without a catch. Active siblings
            // with numbers at or above orderNo are renumbered from orderNo + 1 in ascending order
            // and saved at once.
            string upLayCode = getAddrLayCodeById(upAddrId);
            int myNo = Convert.ToInt32(orderNo);
            // A non-numeric orderNo throws during Convert.ToInt32 above, before any SQL runs.
            string sql = "SELECT LVC_A5_10 FROM LVC_A5 WHERE LVC_A5_60='0' AND LVC_A5_10<>'" + EscapeSql(curAddrId) + "' AND LVC_A5_20 LIKE '" + EscapeSql(upLayCode) + "%' AND LEN(LVC_A5_20)=" + (upLayCode.Length + 4) + " AND LVC_A5_170>=" + myNo + " ORDER BY LVC_A5_170 ASC";
            DataTable dtTemp = DataAccessor.ExecuteDataSet(sql).Tables[0];
            List<string> lstText = new List<string>();
            if (null != dtTemp && dtTemp.Rows.Count > 0)
            {
                // For example, orderNo 2 with siblings at 2 and 5 gives 3 and 4.
                for (int i = 0; i < dtTemp.Rows.Count; i++)
                {
                    myNo = myNo + 1;
                    lstText.Add("UPDATE LVC_A5 SET LVC_A5_170='" + myNo + "' WHERE LVC_A5_10='" + dtTemp.Rows[i]["LVC_A5_10"] + "'");
                }
                DataAccessor.ExecuteNonQuery(lstText);
            }
        }

        /// <summary>
        /// 获取指定保存地的物品层级编码
        /// </summary>
        private string getAddrLayCodeById(string addrId)
        {
            // Returns "" for an empty id or a missing row. The code builders read "" as the top
            // level.
            string layCode = "";
            if (string.IsNullOrEmpty(addrId)) return layCode;
            string sql = "SELECT LVC_A5_20 AS LAYCODE FROM LVC_A5 WHERE LVC_A5_10='" + EscapeSql(addrId) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                if (dr.Read() && null != dr[0])
                {
                    layCode = dr["LAYCODE"].ToString();
                }
            }
            return layCode;
        }

        /// <summary>
        /// 根据上级保存地ID生成保存地中文层级名称
        /// </summary>
        private string buildSubLayChineseNameByUpTypeId(MsLvcAddress msDept)
        {
            // The full name is the parent's full name joined to this row's LVC_A5_40 with "-". For
            // example, parent "Store-Room" and own name "Shelf" give "Store-Room-Shelf".
            string chName = "";
            // msDept.str20Id is the parent id. An empty or missing parent gives an empty string
            // here.
            string upLayChineseName = getDeptLayChineseNameById(msDept.str20Id);
            // Without a parent full name the row's own LVC_A5_40 stands alone, with no leading
            // dash.
            if (string.IsNullOrEmpty(upLayChineseName))
            {
                chName = msDept.str40;
            }
            else
            {
                chName = upLayChineseName + "-" + msDept.str40;
            }
            return chName;
        }
        /// <summary>
        /// 获取指定保存地的中文层级名
        /// </summary>
        private string getDeptLayChineseNameById(string deptId)
        {
            // Returns the stored LVC_A5_130 for an id, or "" for an empty id or a missing row.
            string layChineseName = "";
            if (string.IsNullOrEmpty(deptId)) return layChineseName;
            string sql = "SELECT LVC_A5_130 AS LayChineseName FROM LVC_A5 WHERE LVC_A5_10='" + EscapeSql(deptId) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                if (dr.Read() && null != dr[0])
                {
                    layChineseName = dr["LayChineseName"].ToString();
                }
            }
            return layChineseName;
        }


        /// <summary>
        /// 删除保存地信息
        /// </summary>
        public string DelAddress(string mid)
        {
            // Returns "" when the row is flagged, and a message when it still has active children
            // or no row changed. Unlike DelAstType there is no catch, so database errors reach the
            // caller.
            string strMsg = string.Empty;
            //----检查是否还有下级保存地
            string addrLayCode = getAddrLayCodeById(mid);
            // An unknown id gives an empty code, and isHasChildAddr returns false for it.
            bool isHasChild = isHasChildAddr(addrLayCode);
            if (isHasChild)
            {
                strMsg = "提示:当前物品保存地包含子节点,不能删除!";
                return strMsg;
            }
            // The row is only flagged with LVC_A5_60 '1', so it stays in the table and still
            // counts when the highest code is looked up.
            string sql = "UPDATE LVC_A5 SET LVC_A5_60='1' WHERE LVC_A5_10='" + EscapeSql(mid) + "'";
            int result = DataAccessor.ExecuteNonQuery(sql);
            // Zero affected rows, for example for an unknown id, is reported as a failure.
            if (result == 0) 
            {
                strMsg = "删除失败!";
            }
            return strMsg;
        }

        /// <summary>
        /// 判断是否还有子保存地
        /// </summary>
        private bool isHasChildAddr(string addrLayCode)
        {
            // True when any active LVC_A5 row has a longer code with addrLayCode as its prefix, at
            // any depth. An empty code is treated as having no children.
            bool isHasChild = false;
            if (string.IsNullOrEmpty(addrLayCode)) return isHasChild;
            int codeCount = addrLayCode.Length;
            // COUNT always returns one row, so the string "0" is what marks no children.
            string sql = "SELECT COUNT(LVC_A5_10) AS CHILDCOUNT FROM LVC_A5 WHERE LVC_A5_20 LIKE '" + addrLayCode.Replace("'", "''") + "%' AND LEN(LVC_A5_20)>" + codeCount + " AND LVC_A5_60='0'";
            string childCount = "";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                if (dr.Read() && null != dr[0])
                {
                    childCount = dr["CHILDCOUNT"].ToString();
                    if (!string.IsNullOrEmpty(childCount) && childCount != "0")
                        isHasChild = true;
                }
            }
            return isHasChild;
        }

        /// <summary>
        /// 读取保存地节点
        /// </summary>
        public DataSet GetTreeNodeAddress(string mid)
        {
            // Reads one LVC_A5 row by id, flagged or not. Any failure gives an empty DataSet.
            DataSet ds = new DataSet();
            try
            {
                string sql = string.Format(
                    "select * from LVC_A5 where LVC_A5_10='{0}'", EscapeSql(mid));
                ds = DataAccessor.ExecuteDataSet(sql);
            }
            catch { }
            return ds;
        }
        /// <summary>
        /// 读取保存地节点
        /// </summary>
        public DataSet GetTreeNodeCodeAddress(string code)
        {
            // Reads LVC_A5 rows by exact code, flagged or not. Any failure gives an empty DataSet.
            DataSet ds = new DataSet();
            try
            {
                string sql = string.Format("select * from LVC_A5 where LVC_A5_20='{0}'", EscapeSql(code));
                ds = DataAccessor.ExecuteDataSet(sql);
            }
            catch { }
            return ds;
        }
        #endregion

        #region 初始化数据
        /// <summary>
        /// Lists the BAS_A1 rows of one BAS_A1_20 type, leaving out rows whose BAS_A1_60 is '1'.
        /// Failures give an empty DataSet.
        /// </summary>
        public DataSet BuildBAS(string type)
        {
            DataSet ds = new DataSet();
            try
            {
                // The table is named with the dbo schema, and the type value is quote-escaped.
                string sql = string.Format("SELECT * FROM dbo.BAS_A1 WHERE BAS_A1_20='{0}' AND BAS_A1_60 !='1'", EscapeSql(type));
                ds = DataAccessor.ExecuteDataSet(sql);
            }
            catch { }
            return ds;
        }

        public bool ClearASM()
        {

            return true;
        }

        public bool ClearLVC()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a single-quoted SQL literal.
            // For example, O'Neil becomes O''Neil. null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
