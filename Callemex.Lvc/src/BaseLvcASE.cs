/*
 * Reads and writes the flat table LVC_A2 and the two trees LVC_A4 and LVC_A5 through DataAccessor,
 * using SQL text built by string concatenation. In both trees, column _20 holds a path code made
 * of four-digit segments, one per level, so a node's code is its parent's code plus four digits.
 * The public save methods choose insert or update by whether str10 is empty. The private helpers
 * they call derive new path codes, resolve a parent id from a code, renumber sibling order values
 * and, when a node moves, queue rewrites of every descendant code. Deletes set a flag column to
 * '1' and reads filter on '0', while ClearASM and ClearLVC physically empty whole tables and split
 * ATT_B1 between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Lvc.Message;
using Callemex.Interface;
namespace Callemex.Lvc
{
    /// <summary>
    /// Holds no instance state, so every method opens its own reader or command through
    /// DataAccessor and calls share nothing but database rows.
    /// </summary>
    public class BaseLvcASE : IBaseLvc
    {
        /// <summary>
        /// Builds, but does not run, a parenthesized select over live LVC_A2 rows joined to BAS_A1
        /// for LVC_A2_30Name, plus two constant text columns named udp and del. queryText is
        /// appended directly after the flag condition, so it must begin with a connector such as
        /// and. An empty queryText leaves only the flag filter, and a null one adds nothing because
        /// concatenating null yields no text.
        /// </summary>
        public String GetAllGYSInfoSQL(MsQuery msquery)
        {
            String l_sql = "(select A.*,B.BAS_A1_40 as LVC_A2_30Name,'修改' as udp,'删除' as del " +
                             "from LVC_A2 A left join BAS_A1 B on B.BAS_A1_30=A.LVC_A2_30 " +
                             "where A.LVC_A2_110='0' ";
            if (msquery.queryText != string.Empty) l_sql = l_sql + msquery.queryText;
            l_sql = l_sql + ")";
            return l_sql;
        }
        /// <summary>
        /// Turns id text into a plain integer literal by parsing it as a long with invariant
        /// culture and printing it back. So " 42 " becomes 42 and "-7" stays -7. Empty, null,
        /// decimal or out-of-range text throws before any statement is built. Callers inside try
        /// blocks turn that exception into an empty DataSet, false or a failure message.
        /// </summary>
        private static string toSqlNumber(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Returns the LVC_A2 row whose LVC_A2_10 equals mid, whatever its delete flag.
        /// </summary>
        public DataSet GetGYSinfo(string mid)
        {
            // Starts as an empty DataSet, so when an exception is swallowed the caller gets an
            // object with no tables and must check Tables.Count before reading Tables[0].
            DataSet ds = new DataSet();
            try
            {
                string s = string.Format("select * from LVC_A2 where LVC_A2_10={0}", toSqlNumber(mid));
                ds = DataAccessor.ExecuteDataSet(s);
            }
            catch
            {
            }
            return ds;
        }
        /// <summary>
        /// Inserts when ms.str10 is empty and otherwise updates the row with that id. It returns
        /// true only when the statement affected at least one row. mid receives the id actually
        /// used: the new one on insert, str10 on update.
        /// </summary>
        public bool SaveGYS(MsLvcProvider ms,ref string mid)
        {
            bool success = false;
            try
            {
                // Every str field except str30 must be non-null. A null one throws while the text
                // is built, the catch returns false, and mid is left as passed in.
                string id = ms.str10;
                string s = "";
                if (id == "")
                {
                    // The new key comes from DataUtils.GetMaxId on LVC_A2_10 and is spliced into
                    // the values unquoted.
                    id = DataUtils.GetMaxId("LVC_A2","LVC_A2_10").ToString();
                    // Each text is quoted with its single quotes doubled, and only str30 is
                    // null-coalesced to an empty string. LVC_A2_110 is written as '0', the live
                    // value that DelGYS flips to '1' and that the list and name queries filter on.
                    s = "insert into LVC_A2 (LVC_A2_10,LVC_A2_20,LVC_A2_30,LVC_A2_40,LVC_A2_50,LVC_A2_60,LVC_A2_70,LVC_A2_80,LVC_A2_90,"
                       + "LVC_A2_100,LVC_A2_110,LVC_A2_120,LVC_A2_130)values("
                       +id+",'"+ms.str20.Replace("'","''")+"','"+(ms.str30 ?? "").Replace("'","''")
                       +"','"+ms.str40.Replace("'","''")+"','"+ms.str50.Replace("'","''")+"','"+ms.str60.Replace("'","''")+"','"+ms.str70.Replace("'","''")+"','"+ms.str80.Replace("'","''")
                       +"','"+ms.str90.Replace("'","''")+"', '"+ms.str100.Replace("'","''")+"','0','"+ms.str120.Replace("'","''")+"','"+ms.str130.Replace("'","''")+"')";
                }
                else
                {
                    // The update rewrites every editable column but never LVC_A2_110, so saving
                    // leaves a soft-deleted row deleted. The key goes through toSqlNumber, so a
                    // non-numeric str10 lands in the catch and gives false.
                    s = "update LVC_A2"+
                        "  set LVC_A2_20='"+ms.str20.Replace("'","''")+"',"+
                            "LVC_A2_30='"+(ms.str30 ?? "").Replace("'","''")+"', "+
                            "LVC_A2_40='"+ms.str40.Replace("'","''")+"',"+
                            "LVC_A2_50='"+ms.str50.Replace("'","''")+"', "+
                            "LVC_A2_60='"+ms.str60.Replace("'","''")+"', "+
                            "LVC_A2_70='"+ms.str70.Replace("'","''")+"', "+
                            "LVC_A2_80='"+ms.str80.Replace("'","''")+"', "+
                            "LVC_A2_90='"+ms.str90.Replace("'","''")+"',"+
                            "LVC_A2_100='"+ms.str100.Replace("'","''")+"' "+
                            ",LVC_A2_120='"+ms.str120.Replace("'","''")+"' "+
                     ",LVC_A2_130='"+ms.str130.Replace("'","''")+"' "+
                      "where LVC_A2_10="+toSqlNumber(ms.str10);
                }
                // mid is assigned before execution, so a failed insert still reports the id it
                // tried.
                mid = id;
                // Zero affected rows, as for an update of an id with no row, gives false without
                // any exception.
                int rows=DataAccessor.ExecuteNonQuery(s);
                if (rows > 0)
                {
                    success = true;
                }
                else
                {
                    success = false;
                }
            }
            catch
            {
            }
            return success;
        }
        /// <summary>
        /// Soft-deletes by setting LVC_A2_110 to '1'. The row stays, and GetGYSinfo still returns
        /// it. Returns true only when a row matched mid.
        /// </summary>
        public bool DelGYS(string mid)
        {
            bool success = false;
            try
            {
                string s = string.Format("update LVC_A2 set LVC_A2_110='1' where LVC_A2_10={0}", toSqlNumber(mid));
                int rows = DataAccessor.ExecuteNonQuery(s);
                if (rows > 0) success = true;
            }
            catch
            {
            }
            return success;
        }
        /// <summary>
        /// Returns live LVC_A2 rows whose LVC_A2_20 equals name exactly, with quotes in name
        /// doubled. A null name throws inside the try and yields a DataSet with no tables.
        /// </summary>
        public DataSet GetGYSforName(string name)
        {
            DataSet ds = new DataSet();
            try
            {
                string s = string.Format("select * from LVC_A2 where LVC_A2_110='0' and LVC_A2_20='{0}'", name.Replace("'", "''"));
                ds = DataAccessor.ExecuteDataSet(s);
            }
            catch
            {
            }
            return ds;
        }
        /// <summary>
        /// 物品分类_树表所需要的数据
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public DataSet GetTreeData(string parent, int level, string where)
        {
            // Returns one of three live row sets from LVC_A4 (LVC_A4_110 = '0'): all roots, the
            // roots above rows matching a search text, or the direct children of parent. Failures
            // are swallowed and give a DataSet without tables.
            DataSet ds = new DataSet();
            try
            {
                string s = string.Empty;
                //物品分类模糊搜索
                if (parent == string.Empty)
                {
                        // An empty parent with an empty where returns every root, meaning every
                        // code exactly four characters long.
                        if (where == string.Empty)
                            s = "select * from LVC_A4 where len(LVC_A4_20)=4 and LVC_A4_110='0'";//根节点
                        else
                        {
                            // With a search text, each live row whose LVC_A4_40 contains it is
                            // expanded into all its ancestor codes. Only the four-character ones
                            // are then kept, so the result is the set of roots whose subtree holds
                            // at least one match.
                            System.Collections.Hashtable codes = new System.Collections.Hashtable();
                            string codeStr = string.Empty;
                            if (!string.IsNullOrEmpty(where))
                            {
                                StringBuilder sbCode = new StringBuilder();

                                sbCode.Append(" SELECT LVC_A4_20 ");
                                sbCode.Append(" FROM LVC_A4 ");
                                sbCode.Append(" WHERE LVC_A4_110 = '0' AND LVC_A4_40 LIKE '%").Append(where.Replace("'", "''")).Append("%'");

                                IDataReader drcode = DataAccessor.ExecuteReader(sbCode.ToString());
                                try
                                {
                                    while (drcode.Read())
                                    {
                                        // Each matching code adds itself and all its prefixes to
                                        // codes, and the Hashtable keys merge prefixes shared by
                                        // several matches.
                                        getUpAllLevelCode(drcode["LVC_A4_20"].ToString(), ref codes);
                                    }
                                }
                                finally
                                {
                                    if (drcode != null) drcode.Dispose();
                                }

                                if (codes != null && codes.Count > 0)
                                {
                                    foreach (System.Collections.DictionaryEntry code in codes)
                                    {
                                        // Hashtable enumeration order is not defined, so the IN
                                        // list order varies; the final order by LVC_A4_60 fixes
                                        // the row order.
                                        codeStr += "'" + code.Key.ToString() + "',";
                                    }

                                    //去除分类code结尾处的','
                                    codeStr = codeStr.TrimEnd(',');
                                }
                            }

                            // With no match, the list becomes NULL. IN (NULL) matches nothing, so
                            // an empty table comes back instead of a statement with an empty IN
                            // list.
                            if (codeStr == string.Empty) codeStr = "NULL";
                            s = string.Format("select * from LVC_A4 where len(LVC_A4_20)=4 and LVC_A4_110='0' and LVC_A4_20 in ({0}) order by LVC_A4_60", codeStr);
                        }   
                }
                else
                {
                    // level is the zero-based depth of parent, so parent.Length must equal
                    // level*4+4. For parent 0001 at level 0, the first 4 characters must be 0001
                    // and the length 8. For 00010002 at level 1, it compares 8 characters and
                    // keeps length 12. A level that does not fit parent's length returns nothing.
                    s = string.Format("SELECT * FROM LVC_A4 WHERE LEFT(LVC_A4_20,{0})='{2}' AND LEN(LVC_A4_20)={1} and LVC_A4_110='0'",
                        (level * 4 + 4), (level + 1) * 4 + 4, parent.Replace("'", "''"));
                }
                ds = DataAccessor.ExecuteDataSet(s);
            }
            catch
            {
            }
            return ds;
        }

        /// <summary>
        /// 获取部门所属各级部门编码
        /// </summary>
        /// <param name="deptCode"></param>
        /// <param name="codeHashtable"></param>
        private void getUpAllLevelCode(string deptCode, ref System.Collections.Hashtable codeHashtable)
        {
            // Adds each four-character prefix of the code as both key and value. For example,
            // 000100020003 adds 0001, 00010002 and 000100020003. A null or empty code adds
            // nothing.
            if (!string.IsNullOrEmpty(deptCode))
            {
                string upDeptCode = string.Empty;

                //取出部门代码的各级代码
                int deptCodLength = deptCode.Length / 4;

                // Integer division counts whole segments only, so trailing characters past a
                // multiple of four never form a prefix.
                for (int i = 1; i <= deptCodLength; i++)
                {
                    upDeptCode = deptCode.Substring(0, i * 4);

                    // The ContainsKey test lets several matches in the same subtree share one
                    // entry per ancestor.
                    if (!codeHashtable.ContainsKey(upDeptCode))
                    {
                        codeHashtable[upDeptCode] = upDeptCode;
                    }
                }
            }
        }

        /// <summary>
        /// 根据id获取树节点
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public DataSet GetTreeNode(string mid)
        {
            // Looks up one LVC_A4 row by LVC_A4_10 without checking the delete flag. A non-numeric
            // mid gives a DataSet without tables.
            DataSet ds = new DataSet();
            try
            {
                string s = string.Format("select * from LVC_A4 where LVC_A4_10={0}", toSqlNumber(mid));
                ds = DataAccessor.ExecuteDataSet(s);
            }
            catch
            {
            }
            return ds;
        }

        /// <summary>
        /// 根据code获取树节点
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public DataSet GetTreeNodeCode(string code)
        {
            // Looks up LVC_A4 rows by exact path code, soft-deleted ones included. A null code
            // throws inside the try and gives an empty DataSet.
            DataSet ds = new DataSet();
            try
            {
                string s = string.Format("select * from LVC_A4 where LVC_A4_20='{0}'", code.Replace("'", "''"));
                ds = DataAccessor.ExecuteDataSet(s);
            }
            catch
            {
            }
            return ds;
        }
        /// <summary>
        /// 保存物品分类
        /// </summary>
        /// <param name="msAstType"></param>
        /// <returns></returns>
        public bool SaveAstType(MsLvcCategory msAstType)
        {
            // A null or empty str10 means a new node; any other value means an update of that id.
            // Neither branch catches exceptions, so database or parsing errors reach the caller
            // instead of becoming false.
            bool blnHaveSave = false;

            string astTypeId = msAstType.str10;

            if (string.IsNullOrEmpty(astTypeId))
                blnHaveSave = addnewAstType(msAstType);
            else
                blnHaveSave = updateAstType(msAstType);
          
            return blnHaveSave;
        }

        /// <summary>
        /// 新建分类
        /// </summary>
        /// <param name="msAstType"></param>
        /// <returns></returns>
        private bool addnewAstType(MsLvcCategory msAstType)
        {
            LoginUser curUser = Callemex.Utils.Common.MsLoginUser;

            bool blnHaveSave = false;

            StringBuilder sbCmdText = new StringBuilder();

            //原始分类ID
            int id = 0;

            // The id is fetched before anything else because the ordering helpers take it and
            // exclude that id from their sibling queries.
            id = DataUtils.GetMaxId("LVC_A4", "LVC_A4_10");
            //父级分类ID
            string upTypeId = msAstType.str20Id;
            //物品分类层级代码(不包括当前级)
            string subLayCode = buildSubLayCodeByUpTypeId(upTypeId);
            //分类序号
            string typeOrder = msAstType.str60;

            // A blank order value gets the next free number among live siblings. A given value
            // instead moves live siblings at or above it up by one place each. Those updates run
            // immediately in their own call, before this insert, and stay applied even if the
            // insert later throws.
            if (string.IsNullOrEmpty(typeOrder))
            {
                typeOrder = buildSubLayOrderNo(upTypeId, id.ToString());
            }
            else//判断同级是否已有序号相同情况，并更新同级分类序号
            {
                updateSameLevelOrderNo(upTypeId, id.ToString(), typeOrder);
            }

            // Element 0 is appended to the column list right after LVC_A4_110, and element 1 is
            // appended to the values. The two must hold the same number of entries and must not
            // begin with a comma, since the fixed parts already end with one.
            string[] fieldSQL = SessionExt.GetSysFieldSQL("LVC_A4");
            sbCmdText.Append("INSERT INTO LVC_A4 (LVC_A4_10,LVC_A4_20,LVC_A4_30,LVC_A4_40,LVC_A4_50,LVC_A4_60,");
            sbCmdText.Append("LVC_A4_90,LVC_A4_100,LVC_A4_110,");//固定信息字段(LVC_A4_90更新字段)      
            sbCmdText.Append(fieldSQL[0]).Append(" )");
            sbCmdText.Append(" VALUES (  ");
            // The id is written as a quoted literal. LVC_A4_20 gets the derived path code,
            // LVC_A4_50 always an empty string, and LVC_A4_110 the live flag '0'.
            sbCmdText.Append("'").Append(id.ToString()).Append("',");//更新字段
            sbCmdText.Append("'").Append(subLayCode.Replace("'", "''")).Append("',");//更新字段
            // str30, str40, str90 and str100 must be non-null. A null one throws a
            // NullReferenceException to the caller before the insert runs.
            sbCmdText.Append("'").Append(msAstType.str30.Replace("'", "''")).Append("',");
            sbCmdText.Append("'").Append(msAstType.str40.Replace("'", "''")).Append("',");
            sbCmdText.Append("'',");
            sbCmdText.Append("'").Append(typeOrder.Replace("'", "''")).Append("',");
            sbCmdText.Append("'").Append(msAstType.str90.Replace("'", "''")).Append("',");
            sbCmdText.Append("'").Append(msAstType.str100.Replace("'", "''")).Append("',");
            sbCmdText.Append("'0',");
            sbCmdText.Append(fieldSQL[1]).Append(")");
   

            // Returns true when the insert reports at least one affected row.
            int i = DataAccessor.ExecuteNonQuery(sbCmdText.ToString());
            if (i > 0)
            {
                blnHaveSave = true;
            }

            return blnHaveSave;
        }

        /// <summary>
        /// 修改分类
        /// </summary>
        /// <param name="msAstType"></param>
        /// <returns></returns>
        private bool updateAstType(MsLvcCategory msAstType)
        {
            // Reads the stored row and compares its parent with str20Id. Only when they differ
            // does it derive a new path code and queue rewrites of all descendants. The id must
            // exist: otherwise GetAstTypeObject returns null and reading str20 throws.
            bool blnHaveSave = false;

            //物品分类ID
            string astTypeId = msAstType.str10;
            //读取原始物品分类信息
            MsLvcCategory msOriObj = GetAstTypeObject(astTypeId, true);
            //原始分类层级代码
            string oriSubLayCode = msOriObj.str20;
            //原始父级分类ID
            string oriUpTypeId = getUpTypeIdBySubLayCode(oriSubLayCode);
            //新的分类层级代码(不包括当前级)
            string newSubLayCode = "";
            // An empty str20Id means root. For a stored code 00010002, the original parent is the
            // row coded 0001; any other str20Id moves the node under that row.
            if (oriUpTypeId != msAstType.str20Id)
            {
                // The helper returns the new parent's code plus the next four-digit segment, which
                // is the full new code for this node. It also counts soft-deleted siblings, so
                // their codes are not handed out again.
                newSubLayCode = buildSubLayCodeByUpTypeId(msAstType.str20Id);
            }

            List<string> lstCmdText = new List<string>();

            StringBuilder sbCmdText = new StringBuilder();

            #region 更新本级-SQL

            //分类序号
            string typeOrder = msAstType.str60;

            // The order helpers are given the target parent str20Id, so a moved node is numbered
            // among its new siblings.
            if (string.IsNullOrEmpty(typeOrder))
            {
                typeOrder = buildSubLayOrderNo(msAstType.str20Id, astTypeId);
            }
            else//判断同级是否已有序号相同情况，并更新同级分类序号
            {
                updateSameLevelOrderNo(msAstType.str20Id, msAstType.str10, typeOrder);
            }

            // LVC_A4_20 is written only on a move; otherwise the code stays and no descendant
            // statements are queued.
            sbCmdText.Append("UPDATE LVC_A4 SET LVC_A4_30='").Append(msAstType.str30.Replace("'", "''")).Append("',");
            if (!string.IsNullOrEmpty(newSubLayCode))
                sbCmdText.Append("LVC_A4_20='").Append(newSubLayCode.Replace("'","''")).Append("',");//更新字段
            sbCmdText.Append("LVC_A4_40='").Append(msAstType.str40.Replace("'", "''")).Append("',");
            // The order value is emitted unquoted through toSqlNumber, so a non-integer typeOrder
            // throws to the caller.
            sbCmdText.Append("LVC_A4_60=").Append(toSqlNumber(typeOrder)).Append(",");
            sbCmdText.Append(" LVC_A4_90='").Append(msAstType.str90.Replace("'", "''")).Append("',");
            sbCmdText.Append(" LVC_A4_100='").Append(msAstType.str100.Replace("'", "''")).Append("'");
            // WHERE follows the closing quote of the LVC_A4_100 literal with no space, so any
            // change to that last fragment must keep a separator before WHERE.
            sbCmdText.Append("WHERE LVC_A4_10=").Append(toSqlNumber(astTypeId)).Append("");
            // The node's own update is queued first, followed by the descendant rewrites built
            // from the original code.
            lstCmdText.Add(sbCmdText.ToString());
            sbCmdText.Remove(0, sbCmdText.ToString().Length);
            #endregion

            //如果物品分类层级代码发生改变，则同步变更下级物品的分类层级代码
            if (!string.IsNullOrEmpty(newSubLayCode))
            {
                getSubTypesChangeSQL(ref lstCmdText, oriSubLayCode, newSubLayCode);
            }

            // All queued statements go to DataAccessor in a single call, and any returned count
            // above zero counts as success.
            int i = DataAccessor.ExecuteNonQuery(lstCmdText);
            if (i > 0)
            {
                blnHaveSave = true;
            }

            msOriObj = null;
            sbCmdText = null;
            lstCmdText = null;

            return blnHaveSave;
        }

        /// <summary>
        /// 返回下级SQL语句
        /// </summary>
        /// <param name="lstCmdText"></param>
        /// <param name="oriAstTypeCode"></param>
        /// <param name="newAstTypeCode"></param>
        private void getSubTypesChangeSQL(ref List<string> lstCmdText, string oriAstTypeCode, string newAstTypeCode)
        {
            // Queues one update per descendant of the original code, at any depth and whatever its
            // delete flag. Each update replaces the original prefix with the new code and keeps
            // the rest. With original 00010002 and new 00030001, row 000100020005 becomes
            // 000300010005. The LEN filter leaves out the node itself.
            int codeLength = oriAstTypeCode.Length;

            string strSQL = "SELECT LVC_A4_10 AS ASTTYPEID,LVC_A4_20 AS LAYCODE FROM LVC_A4 WHERE LVC_A4_20 LIKE '"
                + oriAstTypeCode.Replace("'", "''") + "%' AND LEN(LVC_A4_20)>" + codeLength.ToString() + " ORDER BY LVC_A4_20 DESC";
            string newLayCode = "";
            string updSQL = "";
            IDataReader dr = DataAccessor.ExecuteReader(strSQL);
            try
            {
                while (dr.Read())
                {
                    // Substring(codeLength) keeps everything after the old prefix, so old and new
                    // prefixes may differ in length. For example, moving from depth 2 to depth 3
                    // lengthens every descendant code by four.
                    newLayCode = newAstTypeCode + dr["LAYCODE"].ToString().Substring(codeLength);
                    updSQL = "UPDATE LVC_A4 SET LVC_A4_20='" + newLayCode.Replace("'", "''") + "' WHERE LVC_A4_10=" + dr["ASTTYPEID"].ToString();
                    lstCmdText.Add(updSQL);
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
        }

        /// <summary>
        /// 返回物品分类对象
        /// </summary>
        /// <param name="astTypeId"></param>
        /// <returns></returns>
        public MsLvcCategory GetAstTypeObject(string astTypeId, bool isUpdate)
        {
            // Returns null for an empty id or when no row matches. A non-numeric id throws from
            // toSqlNumber before any query runs.
            MsLvcCategory msAstType = null;
            if (string.IsNullOrEmpty(astTypeId)) return msAstType;
            string strSQL = "SELECT LVC_A4_10, LVC_A4_20, LVC_A4_30, LVC_A4_40, LVC_A4_50, LVC_A4_60, LVC_A4_70, LVC_A4_80, LVC_A4_90, LVC_A4_100, LVC_A4_110, LVC_A4_120, LVC_A4_130, LVC_A4_140, LVC_A4_150, LVC_A4_160, LVC_A4_170, LVC_A4_180 FROM LVC_A4 WHERE LVC_A4_10=" + toSqlNumber(astTypeId);
            
            IDataReader dr = DataAccessor.ExecuteReader(strSQL);
            try
            {
                if (dr.Read())
                {
                    // Only str10 through str100 are filled, although more columns are selected.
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
            finally
            {
                if (dr != null) dr.Dispose();
            }

            if (null != msAstType)
            {
                // str90 is used as a key for GetDictObject, and its dicName is copied to
                // str90Name, or an empty string when the lookup returns null.
                DictionaryInterface interfaceDic = new DictionaryInterface();
                MsDict dicObj = interfaceDic.GetDictObject(msAstType.str90);
                msAstType.str90Name = dicObj != null ? dicObj.dicName : "";
                dicObj = null;

                // With isUpdate false, the parent id is also resolved from the code at the cost of
                // one more query. updateAstType passes true and resolves the original parent
                // itself.
                if (!isUpdate)
                {
                    //父级分类ID
                    msAstType.str20Id = getUpTypeIdBySubLayCode(msAstType.str20);
                }

                interfaceDic = null;
            }

            return msAstType;
        }

        /// <summary>
        /// 根据物品分类层级代码返回上级分类ID
        /// </summary>
        /// <param name="subLayCode"></param>
        /// <returns></returns>
        private string getUpTypeIdBySubLayCode(string subLayCode)
        {
            string upAstTypeId = "";
            // Drops the last four characters to get the parent code, so 000100020003 looks up
            // 00010002. A code shorter than four characters throws. A four-character root code
            // looks up an empty code, which normally finds no row and leaves the result empty.
            if (string.IsNullOrEmpty(subLayCode)) return upAstTypeId;
            //物品分类层级代码(不包括当前级)
            string upSubLayCode = subLayCode.Substring(0, subLayCode.Length - 4);
            string strSql = "SELECT LVC_A4_10 AS TYPEID FROM LVC_A4 WHERE LVC_A4_20='" + upSubLayCode.Replace("'","''")+"'";
            
            IDataReader dr = DataAccessor.ExecuteReader(strSql);
            try
            {
                // Only the first matching row is used, and its delete flag is not checked.
                if (dr.Read() && null != dr[0])
                {
                    upAstTypeId = dr["TYPEID"].ToString();
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return upAstTypeId;
        }

        /// <summary>
        /// 返回物品分类下级代码（不包括当前级）
        /// </summary>
        /// <param name="upTypeId"></param>
        /// <returns></returns>
        private string buildSubLayCodeByUpTypeId(string upTypeId)
        {
            // An empty or unknown upTypeId gives an empty parent code. Then the LIKE matches every
            // row and the length filter of 4 selects roots, so the result is a root code.
            string subLayCode = "";
            //父级分类层级代码（包含当前级）
            string upTypeLayCode = getAstTypeLayCodeById(upTypeId);
            int intUpTypeLayLength = upTypeLayCode.Length;
            // Codes are ordered descending, so the single read returns the highest sibling code,
            // soft-deleted ones included.
            string strSql = "SELECT LVC_A4_20 AS MAXLAYCODE FROM LVC_A4 WHERE  LVC_A4_20 LIKE '"
                                     + upTypeLayCode.Replace("'", "''") + "%' AND LEN(LVC_A4_20)=" + (intUpTypeLayLength + 4) + " ORDER BY LVC_A4_20 DESC";
            string maxLayCode = "";
            
            IDataReader dr = DataAccessor.ExecuteReader(strSql);
            try
            {
                if (dr.Read() && null != dr[0])
                {
                    maxLayCode = dr["MAXLAYCODE"].ToString();
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }

            int iOrder = 1;
            string strOrder = string.Empty;

            if (!string.IsNullOrEmpty(maxLayCode))
            {
                // The last four digits of the highest sibling are incremented and zero-padded.
                // With parent 0001 and highest child 00010009, the segment is 0010 and the code
                // 00010010. With no child the segment is 0001.
                string curLayCode = maxLayCode.Substring(maxLayCode.Length - 4, 4);
                iOrder = Convert.ToInt32(curLayCode) + 1;
            }
            strOrder = string.Format("{0:0000}", iOrder);

            if (!string.IsNullOrEmpty(upTypeId))
            {
                subLayCode = upTypeLayCode + strOrder;
            }
            else
            {
                subLayCode = strOrder;
            }
            return subLayCode;
        }

        /// <summary>
        /// 根据ID返回物品分类层级代码
        /// </summary>
        /// <param name="astTypeId"></param>
        /// <returns></returns>
        private string getAstTypeLayCodeById(string astTypeId)
        {
            // Returns the path code for an id, or an empty string for an empty id or a missing
            // row. A non-numeric id throws.
            string layCode = "";
            if (string.IsNullOrEmpty(astTypeId)) return layCode;
            string strSql = "SELECT LVC_A4_20 AS LAYCODE FROM LVC_A4 WHERE LVC_A4_10=" + toSqlNumber(astTypeId);
            
            IDataReader dr = DataAccessor.ExecuteReader(strSql);
            try
            {
                if (dr.Read() && null != dr[0])
                {
                    layCode = dr["LAYCODE"].ToString();
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return layCode;
        }

        /// <summary>
        /// 根据父级ID，新建分类ID 返回物品分类序号
        /// </summary>
        /// <param name="upTypeId"></param>
        /// <param name="typeId"></param>
        /// <returns></returns>
        private string buildSubLayOrderNo(string upTypeId, string typeId)
        {
            //1、获取上级分类LVC_A4_LAYCODE
            string orderNo = "";
            // The parent code is read even for a root; there it is empty, and the root query
            // ignores it.
            string upTypeLayCode = getAstTypeLayCodeById(upTypeId);
            int intUpTypeLayLength = upTypeLayCode.Length;
            string strSQL = string.Empty;
            if (string.IsNullOrEmpty(upTypeId))
            {
                // typeId is excluded so that re-saving a node does not count its own value. For a
                // new node the id has no row yet, so the exclusion changes nothing.
                strSQL = " SELECT MAX(LVC_A4_60) AS MAXORDER FROM LVC_A4 WHERE LVC_A4_110='0' AND LEN(LVC_A4_20)=4 AND LVC_A4_10<>" + toSqlNumber(typeId);
            }
            else
            {
                strSQL = " SELECT MAX(LVC_A4_60) AS MAXORDER FROM LVC_A4 WHERE LVC_A4_110='0' AND LVC_A4_20 LIKE '"
                          + upTypeLayCode.Replace("'", "''") + "%'  AND LEN(LVC_A4_20)=" + (intUpTypeLayLength + 4) + " AND LVC_A4_10<>" + toSqlNumber(typeId);
            }
            string maxOrderNo = "";
            
            IDataReader dr = DataAccessor.ExecuteReader(strSQL);
            try
            {
                if (dr.Read() && null != dr[0])
                {
                    maxOrderNo = dr["MAXORDER"].ToString();
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }

            // MAX over no rows returns DBNull, whose ToString is empty, so the result is 1.
            // Otherwise it is the maximum plus one: siblings 1, 2 and 7 give 8.
            if (string.IsNullOrEmpty(maxOrderNo))
            {
                orderNo = "1";
            }
            else
            {
                // int.Parse throws when the stored maximum is not an integer.
                orderNo = (int.Parse(maxOrderNo) + 1).ToString();
            }
            return orderNo;
        }

        /// <summary>
        /// 同级分类序号处理（同级分类序号相同情况）
        /// </summary>
        /// <param name="upAstTypeId"></param>
        /// <param name="curTypeId"></param>
        /// <param name="orderNo"></param>
        private void updateSameLevelOrderNo(string upAstTypeId, string curTypeId, string orderNo)
        {
            // Makes room for orderNo among the live siblings under upAstTypeId, with the node
            // itself excluded. Every sibling whose order is at or above orderNo is renumbered
            // upward in ascending order, starting at orderNo plus one. Siblings 3, 4 and 9 with
            // orderNo 3 become 4, 5 and 6. Nothing changes when no sibling is at or above orderNo.
            try
            {
                string astTypeAllLayCode = getAstTypeLayCodeById(upAstTypeId);
                int intTypeLevel = astTypeAllLayCode.Length;
                int iOrder = Convert.ToInt32(orderNo);
                string curTypeIdSql = toSqlNumber(curTypeId);

                string strSql = string.Empty;
                if (!string.IsNullOrEmpty(upAstTypeId))
                {
                    // The length test is written as n+4 inside the SQL text, and the server
                    // evaluates the sum. For a parent code of 8 characters, only 12-character
                    // codes match.
                    strSql = "SELECT LVC_A4_10,LVC_A4_60 FROM LVC_A4 WHERE LVC_A4_110='0' AND LVC_A4_10<>" + curTypeIdSql + " AND LVC_A4_20 LIKE '"
                     + astTypeAllLayCode.Replace("'", "''") + "%' AND LEN(LVC_A4_20)=" + intTypeLevel + "+4  AND LVC_A4_60>=" + iOrder + " ORDER BY LVC_A4_60 ASC";
                }
                else
                {
                    strSql = "SELECT LVC_A4_10,LVC_A4_60 FROM LVC_A4 WHERE LVC_A4_110='0' AND LVC_A4_10<>" + curTypeIdSql + " AND LEN(LVC_A4_20)=4  AND LVC_A4_60>="
                + iOrder + " ORDER BY LVC_A4_60 ASC";
                }

                // The renumbering statements run through their own DataAccessor call and take
                // effect at once, independent of the save that follows.
                System.Data.DataTable dt = DataAccessor.ExecuteDataSet(strSql).Tables[0];
                List<string> lstCmd = new List<string>();

                string updateSql = string.Empty;
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        iOrder++;
                        updateSql = "UPDATE LVC_A4 SET LVC_A4_60=" + iOrder + " WHERE LVC_A4_10=" + dt.Rows[i]["LVC_A4_10"];
                        lstCmd.Add(updateSql);
                    }

                    DataAccessor.ExecuteNonQuery(lstCmd);
                }

                dt = null;
                lstCmd = null;
            }
            catch (Exception e)
            {
                // Any failure, including a non-integer orderNo in Convert.ToInt32, is passed on to
                // the caller.
                throw e;
            }
        }

        /// <summary>
        /// 删除物品分类
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public string DelAstType(string mid)
        {
            // Returns an empty string on success and a message otherwise, so callers test for
            // emptiness rather than a boolean.
            string msg = string.Empty;
            try
            {
                // An unknown id gives an empty code, so the child check passes, the update affects
                // no rows, and the failure message is returned.
                string layCode = getAstTypeLayCodeById(mid);

                //删除前判断物品分类下级是否有子分类
                bool bHasChild = isHasChildType(layCode);
                // Live descendants at any depth block the delete; soft-deleted ones do not.
                if (bHasChild)
                {
                    msg = "提示:当前物品分类下包含子分类,不能删除!";
                }
                else
                {
                    // Soft delete: the row stays with LVC_A4_110 set to '1' and drops out of the
                    // tree and search queries.
                    string strSql = "UPDATE LVC_A4 SET LVC_A4_110='1' WHERE LVC_A4_10=" + toSqlNumber(mid);
                    int i = DataAccessor.ExecuteNonQuery(strSql);
                    if (i == 0) msg = "删除失败!";
                }
            }
            catch
            {
                // Exceptions, such as one from a non-numeric mid, become the same failure message.
                msg = "删除失败!";
            }
            return msg;
        }

        /// <summary>
        /// Counts live rows whose code starts with the given code and is longer, so grandchildren
        /// count as well. An empty code returns false without a query.
        /// </summary>
        private bool isHasChildType(string astLayCode)
        {
            bool bHasChild = false;
            if (string.IsNullOrEmpty(astLayCode)) return bHasChild;
            int intLayCodeLength = astLayCode.Length;
            string strSql = "SELECT COUNT(LVC_A4_10) AS CHILDCOUNT FROM LVC_A4 WHERE LVC_A4_20 LIKE '" + astLayCode.Replace("'","''") + "%' AND LEN(LVC_A4_20)>" + intLayCodeLength+" AND LVC_A4_110='0'";
            string counts = "";
           
            IDataReader dr = DataAccessor.ExecuteReader(strSql);
            try
            {
                if (dr.Read() && null != dr[0])
                {
                    counts = dr["CHILDCOUNT"].ToString();
                    if (!string.IsNullOrEmpty(counts) && counts != "0")
                        bHasChild = true;
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return bHasChild;
        }

        /// <summary>
        /// 物品保存地_树表所需要的数据
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public DataSet GetAddressTreeData(string parent, int level, string @where)
        {
            // Has the same three modes as GetTreeData, but over LVC_A5. LVC_A5_60 is the live
            // flag, LVC_A5_40 the searched text, and every result is ordered by LVC_A5_170.
            DataSet ds = new DataSet();

            try
            {
                string s = string.Empty;

                if (parent == string.Empty)
                {
                    if (where == string.Empty)
                        s = "select * from LVC_A5 where len(LVC_A5_20)=4 and LVC_A5_60='0' order by LVC_A5_170";//根节点
                    else
                    {
                        System.Collections.Hashtable codes = new System.Collections.Hashtable();
                        string codeStr = string.Empty;

                        if (!string.IsNullOrEmpty(where))
                        {
                            StringBuilder sbCode = new StringBuilder();

                            sbCode.Append(" SELECT LVC_A5_20 ");
                            sbCode.Append(" FROM LVC_A5 ");
                            sbCode.Append(" WHERE LVC_A5_60 = '0' AND LVC_A5_40 LIKE '%").Append(where.Replace("'", "''")).Append("%'");

                            IDataReader drcode = DataAccessor.ExecuteReader(sbCode.ToString());
                            try
                            {
                                while (drcode.Read())
                                {
                                    // Matches are expanded to ancestor prefixes by the same helper
                                    // used for LVC_A4, since both tables use four-character
                                    // segments.
                                    getUpAllLevelCode(drcode["LVC_A5_20"].ToString(), ref codes);
                                }
                            }
                            finally
                            {
                                if (drcode != null) drcode.Dispose();
                            }

                            if (codes != null && codes.Count > 0)
                            {
                                foreach (System.Collections.DictionaryEntry code in codes)
                                {
                                    codeStr += "'" + code.Key.ToString() + "',";
                                }

                                //去除code结尾处的','
                                codeStr = codeStr.TrimEnd(',');
                            }
                        }

                        if (codeStr == string.Empty) codeStr = "NULL";
                        s = string.Format("select * from LVC_A5 where len(LVC_A5_20)=4 and LVC_A5_60='0' and LVC_A5_20 in ({0}) order by LVC_A5_170", codeStr);
                    }
                }
                else
                {
                    // As in GetTreeData, level must equal parent.Length / 4 - 1 for the prefix and
                    // length tests to select direct children.
                    s = string.Format("SELECT * FROM LVC_A5 WHERE LEFT(LVC_A5_20,{0})='{2}' AND LEN(LVC_A5_20)={1} and LVC_A5_60='0' order by LVC_A5_170",
                        (level * 4 + 4), (level + 1) * 4 + 4, parent.Replace("'", "''"));
                }
   

                ds = DataAccessor.ExecuteDataSet(s);
            }
            catch
            {
            }

            return ds;
        }
        /// <summary>
        /// 物品保存地添加和修改
        /// </summary>
        /// <param name="msAddr"></param>
        /// <returns></returns>
        public bool SaveAddress(MsLvcAddress msAddr)
        {
            // Uses the same insert-or-update dispatch on str10 as SaveAstType, and exceptions
            // again reach the caller.
            bool blnHaveSave = false;

            string addrId = msAddr.str10;

            if (string.IsNullOrEmpty(addrId))
            {
                blnHaveSave = addnewAddr(msAddr);
            }
            else
            {
                blnHaveSave = updateAddr(msAddr);
            }

            return blnHaveSave;
        }

        /// <summary>
        /// 修改物品保存地
        /// </summary>
        /// <param name="msAddr"></param>
        /// <returns></returns>
        private bool updateAddr(MsLvcAddress msAddr)
        {
            // Updates one LVC_A5 row and queues follow-up statements: descendant code rewrites
            // only on a move, and full-name rewrites for the node and all descendants on every
            // save.
            bool blnHaveSave = false;
            //物品保存地ID
            string addrId = msAddr.str10;
            //从数据库读取旧的物品保存地
            MsLvcAddress msOriObj = GetAddressObject(addrId);
            //旧物品保存地层级代码
            string oriSubLayCode = msOriObj.str20;
            //旧父级物品保存地ID
            string oriUpAddrId = getUpAddrIdBySubLayCode(oriSubLayCode);
            //新的物品保存地层级代码（不包含当前级）
            string newSubLayCode = "";
            // The stored parent is resolved from the stored code, and a different str20Id means a
            // move under that row. addrId must exist, or msOriObj is null and reading str20
            // throws.
            if (oriUpAddrId != msAddr.str20Id)
            {
                //根据父级分类ID，返回新的物品保存地层级代码
                newSubLayCode = buildSubLayCodeByUpAddrId(msAddr.str20Id);
            }

            List<string> lstCmdText = new List<string>();

            StringBuilder sbCmdText = new StringBuilder();

            #region 更新本级-SQL

            //物品保存地名称
            string cusDeptChName = string.Empty;

            // The new full name is the target parent's LVC_A5_130 joined to str40 with a hyphen,
            // or str40 alone at root, so both renames and moves feed into it.
            cusDeptChName = buildSubLayChineseNameByUpTypeId(msAddr);

            string deptOrder = msAddr.str170;
            if (string.IsNullOrEmpty(deptOrder))
            {
                // Ordering follows the category rule: blank means next free number, and a given
                // value shifts siblings at or above it immediately.
                deptOrder = buildAddrSubLayOrderNo(msAddr.str20Id, addrId);
            }
            else//判断同级是否已有序号相同情况，并更新同级分类序号
            {
                updateAddrSameLevelOrderNo(msAddr.str20Id, msAddr.str10, deptOrder);
            }

            sbCmdText.Append("UPDATE LVC_A5 SET LVC_A5_30='").Append(msAddr.str30.Replace("'", "''")).Append("',");
            if (!string.IsNullOrEmpty(newSubLayCode))
                sbCmdText.Append("LVC_A5_20='").Append(newSubLayCode.Replace("'", "''")).Append("',");
            sbCmdText.Append("LVC_A5_40='").Append(msAddr.str40.Replace("'", "''")).Append("',");
            sbCmdText.Append("LVC_A5_50='").Append(msAddr.str50.Replace("'", "''")).Append("' ,");
            sbCmdText.Append("LVC_A5_70='").Append(msAddr.str70.Replace("'", "''")).Append("', ");
            sbCmdText.Append("LVC_A5_80='").Append(msAddr.str80.Replace("'", "''")).Append("', ");
            sbCmdText.Append("LVC_A5_120='").Append(msAddr.str120.Replace("'", "''")).Append("' ,");
            sbCmdText.Append("LVC_A5_130='").Append(cusDeptChName.Replace("'", "''")).Append("', ");
            // LVC_A5_170 is written as a quoted literal, and WHERE follows its closing quote
            // directly, so that fragment must keep ending with a separator.
            sbCmdText.Append("LVC_A5_170='").Append(deptOrder.Replace("'", "''")).Append("' ");
            sbCmdText.Append("WHERE LVC_A5_10=").Append(toSqlNumber(addrId)).Append("");
            lstCmdText.Add(sbCmdText.ToString());
            sbCmdText.Remove(0, sbCmdText.ToString().Length);
            #endregion

            //如果物品保存地层级代码发生改变，则同步变更下级物品保存地的分类层级代码
            if (!string.IsNullOrEmpty(newSubLayCode))
            {
                getSubAddrsChangeSQL(ref lstCmdText, oriSubLayCode, newSubLayCode);
            }
            // Runs on every save, even without a name change. Its queries read the codes and names
            // still stored, because none of the queued statements has run yet.
            UpdateSubAddrChineseName(ref lstCmdText, addrId, cusDeptChName);

            // The queue holds the node's own update first, then code rewrites, then name rewrites.
            // One of those name updates writes the same full name to the node again.
            int i = DataAccessor.ExecuteNonQuery(lstCmdText);
            if (i > 0)
            {
                blnHaveSave = true;
            }

            msOriObj = null;
            sbCmdText = null;
            lstCmdText = null;

            return blnHaveSave;
        }
        /// <summary>
        /// 返回下级SQL语句(物品保存地层级代码变更定义)
        /// </summary>
        /// <param name="lstCmdText"></param>
        /// <param name="oriAddrLayCode"></param>
        /// <param name="newAddrCode"></param>
        private void getSubAddrsChangeSQL(ref List<string> lstCmdText, string oriAddrLayCode, string newAddrCode)
        {
            // Uses the same prefix replacement as getSubTypesChangeSQL for every LVC_A5
            // descendant, whatever LVC_A5_60 holds. Reading rows in LVC_A5_170 order has no effect
            // on the resulting codes.
            int codeLength = oriAddrLayCode.Length;

            string strSQL = "SELECT LVC_A5_10 AS ADDRID,LVC_A5_20 AS LAYCODE FROM LVC_A5 WHERE LVC_A5_20 LIKE '"
                + oriAddrLayCode.Replace("'", "''") + "%' AND LEN(LVC_A5_20)>" + codeLength.ToString() + " ORDER BY LVC_A5_170 asc";
            string newLayCode = "";
            string updSQL = "";

            IDataReader dr = DataAccessor.ExecuteReader(strSQL);
            try
            {
                while (dr.Read())
                {
                    newLayCode = newAddrCode + dr["LAYCODE"].ToString().Substring(codeLength);
                    updSQL = "UPDATE LVC_A5 SET LVC_A5_20='" + newLayCode.Replace("'", "''") + "' WHERE LVC_A5_10=" + dr["ADDRID"].ToString();
                    lstCmdText.Add(updSQL);
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
        }

        /// <summary>
        /// Queues an update of LVC_A5_130 for the node and for each row whose code starts with the
        /// node's code. Rows are read in ascending code order, so the first row is the node itself;
        /// it supplies the old full name and old code used for every descendant.
        /// </summary>
        private void UpdateSubAddrChineseName(ref List<string> lstCmdText, string oleDeptId, string newDeptChName)
        {
            //先获取修改节点及其子节点所有数据
            string strSql = " select LVC_A5_10,LVC_A5_40,LVC_A5_20,LVC_A5_130 from LVC_A5 where LVC_A5_20 like (select LVC_A5_20 from LVC_A5 where LVC_A5_10="
                            + toSqlNumber(oleDeptId) + ")+'%'  order by  LVC_A5_20  asc";

            System.Data.DataSet ds = DataAccessor.ExecuteDataSet(strSql);

            // If the id has no row, the subquery yields NULL, the LIKE matches nothing, and no
            // statement is queued.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                string strDescUpDate = string.Empty;
                string updSql = string.Empty;//检索条件
                string upddeptname = string.Empty;//名称
                string oldName = ds.Tables[0].Rows[0]["LVC_A5_130"].ToString();
                string oldCode = ds.Tables[0].Rows[0]["LVC_A5_20"].ToString();
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    if (oleDeptId != dr["LVC_A5_10"].ToString())
                    {
                        if (!string.IsNullOrEmpty(dr["LVC_A5_130"].ToString()))
                        {
                            // A descendant with a stored full name keeps the text after the old
                            // name's length and gets the new name in front. With old name A-B, new
                            // name X-B and child A-B-C, the remainder is -C and the result X-B-C.
                            // The child's name must be at least as long as the old name, or
                            // Substring throws.
                            string tempSQL = dr["LVC_A5_130"].ToString().Substring(oldName.Length);
                            if (tempSQL.IndexOf('-') == 0)
                            {
                                upddeptname = newDeptChName + dr["LVC_A5_130"].ToString().Substring(oldName.Length);
                                strDescUpDate = "update LVC_A5 set LVC_A5_130='" + upddeptname.Replace("'", "''") + "' where LVC_A5_10=" + dr["LVC_A5_10"].ToString();
                                lstCmdText.Add(strDescUpDate);
                            }
                            else
                            {
                                // When the remainder does not begin with a hyphen, one is
                                // inserted, so the new name and the kept text are always
                                // separated.
                                upddeptname = newDeptChName + "-" + dr["LVC_A5_130"].ToString().Substring(oldName.Length);
                                strDescUpDate = "update LVC_A5 set LVC_A5_130='" + upddeptname.Replace("'", "''") + "' where LVC_A5_10=" + dr["LVC_A5_10"].ToString();
                                lstCmdText.Add(strDescUpDate);
                            }
                        }
                        else
                        {
                            // A descendant with no stored full name is rebuilt from short names.
                            // The walk goes up one segment at a time, prepending each intermediate
                            // LVC_A5_40, and puts the new node name in front once it reaches the
                            // node's code.
                            string newCode = dr["LVC_A5_20"].ToString();
                            string tempCode = string.Empty;
                            string tempDeptName = string.Empty;
                            // For node 0001 renamed X and row 000100020003 named C under 00010002
                            // named B: i=1 adds B-, i=2 reaches 0001 and sets X-B-C, and i=3
                            // reaches an empty prefix and does nothing.
                            for (int i = 1; i <= newCode.Length / 4; i++)
                            {
                                tempCode = newCode.Substring(0, newCode.Length - (i * 4));
                                string upName = string.Empty;
                                if (tempCode != oldCode && tempCode.Length >= 4)
                                {
                                    // The prefix looked up must be among the fetched rows, or
                                    // indexing the empty Select result throws.
                                    upName = ds.Tables[0].Select("LVC_A5_20='" + tempCode + "'")[0]["LVC_A5_40"].ToString();
                                    tempDeptName = upName + "-" + tempDeptName;
                                }
                                else if(tempCode == oldCode)
                                {
                                    upddeptname = newDeptChName + "-" + tempDeptName + dr["LVC_A5_40"].ToString();
                                }
                            }
                            strDescUpDate = "update LVC_A5 set LVC_A5_130='" + upddeptname.Replace("'", "''") + "' where LVC_A5_10=" + dr["LVC_A5_10"].ToString();
                            lstCmdText.Add(strDescUpDate);
                        }
                    }
                    else
                    {
                        // The node itself simply takes the new full name.
                        upddeptname = newDeptChName;
                        strDescUpDate = "update LVC_A5 set LVC_A5_130='" + upddeptname.Replace("'", "''") + "' where LVC_A5_10=" + dr["LVC_A5_10"].ToString();
                        lstCmdText.Add(strDescUpDate);
                    }
                }
            }
        }

        /// <summary>
        /// 返回物品保存地对象（如果addrId不存在 则返回Null）
        /// </summary>
        /// <param name="addrId"></param>
        /// <returns></returns>
        public MsLvcAddress GetAddressObject(string addrId)
        {
            // Returns null for an empty id or a missing row. Otherwise it copies the mapped
            // columns and always resolves the parent id into str20Id.
            MsLvcAddress msAddr = null;
            if (string.IsNullOrEmpty(addrId)) return msAddr;
            string strSql = "SELECT * FROM LVC_A5 WHERE LVC_A5_10=" + toSqlNumber(addrId);
            IDataReader dr = DataAccessor.ExecuteReader(strSql);
            try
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
            finally
            {
                if (dr != null) dr.Dispose();
            }
            if (null != msAddr)
            {
                //父级分类ID
                msAddr.str20Id = getUpAddrIdBySubLayCode(msAddr.str20);
            }

            return msAddr;
        }
        /// <summary>
        /// 返回物品保存地上级物品ID
        /// </summary>
        /// <param name="subLayCode"></param>
        /// <returns></returns>
        private string getUpAddrIdBySubLayCode(string subLayCode)
        {
            // Looks up the parent the same way as getUpTypeIdBySubLayCode: drop the last four
            // characters, then find the row with that code without checking LVC_A5_60.
            string upAddrId = "";
            if (string.IsNullOrEmpty(subLayCode)) return upAddrId;
            //物品保存地层级代码(不包括当前级)
            string upSubLayCode = subLayCode.Substring(0, subLayCode.Length - 4);
            string strSql = "SELECT LVC_A5_10 AS ADDRID FROM LVC_A5 WHERE LVC_A5_20='" + upSubLayCode.Replace("'", "''") + "'";
            IDataReader dr = DataAccessor.ExecuteReader(strSql);
            try
            {
                if (dr.Read() && null != dr[0])
                {
                    upAddrId = dr["ADDRID"].ToString();
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return upAddrId;
        }
        /// <summary>
        /// 新建物品保存地
        /// </summary>
        /// <param name="msAddr"></param>
        /// <returns></returns>
        private bool addnewAddr(MsLvcAddress msAddr)
        {
            bool blnHaveSave = false;
            StringBuilder sbCmdText = new StringBuilder();
            //物品保存地ID
            int id = 0;
            // The new id is taken first because the order helpers receive it and exclude it from
            // their sibling queries.
            id = DataUtils.GetMaxId("LVC_A5", "LVC_A5_10");   //获取下一个ID
            //父级分类ID
            string upTypeId = msAddr.str20Id;
            //物品分类层级代码(不包括当前级)
            string subLayCode = buildSubLayCodeByUpAddrId(upTypeId);
            //物品保存地中文全称
            string deptChName = buildSubLayChineseNameByUpTypeId(msAddr);
            //物品保存地序号
            string addrOrder = msAddr.str170;

            if (string.IsNullOrEmpty(addrOrder))
            {
                // A blank order gets the next free number. A given order shifts existing siblings
                // in a separate call before the insert runs.
                addrOrder = buildAddrSubLayOrderNo(upTypeId,id.ToString());
            }
            else//判断同级是否已有序号相同情况，并更新同级分类序号
            {
                updateAddrSameLevelOrderNo(upTypeId, id.ToString(), addrOrder);
            }

            // The system fields are appended as in addnewAstType, so elements 0 and 1 must line up
            // and follow the fixed lists' trailing commas.
            string[] fieldSQL = SessionExt.GetSysFieldSQL("LVC_A5");
            sbCmdText.Append("INSERT INTO LVC_A5 (LVC_A5_10,LVC_A5_20,LVC_A5_30,LVC_A5_40,LVC_A5_50,LVC_A5_60,LVC_A5_70,LVC_A5_80,LVC_A5_120,LVC_A5_130,LVC_A5_170,");
            sbCmdText.Append(fieldSQL[0]).Append(" )");
            sbCmdText.Append(" VALUES (  ");
            sbCmdText.Append("'").Append(id.ToString()).Append("',");
            sbCmdText.Append("'").Append(subLayCode.Replace("'", "''")).Append("',");
            sbCmdText.Append("'").Append(msAddr.str30.Replace("'", "''")).Append("',");
            sbCmdText.Append("'").Append(msAddr.str40.Replace("'", "''")).Append("',");
            sbCmdText.Append("'").Append(msAddr.str50.Replace("'", "''")).Append("',");
            // LVC_A5_60 is written as '0', the live value that DelAddress flips and the tree
            // queries filter on.
            sbCmdText.Append("'").Append("0").Append("',");
            sbCmdText.Append("'").Append(msAddr.str70.Replace("'", "''")).Append("',");
            sbCmdText.Append("'").Append(msAddr.str80.Replace("'", "''")).Append("',");
            sbCmdText.Append("'").Append(msAddr.str120.Replace("'", "''")).Append("',");
            sbCmdText.Append("'").Append(deptChName.Replace("'", "''")).Append("',");
            sbCmdText.Append("'").Append(addrOrder.Replace("'", "''")).Append("',");
            sbCmdText.Append(fieldSQL[1]).Append(")");
            

            // Returns true when the insert reports at least one affected row.
            int i = DataAccessor.ExecuteNonQuery(sbCmdText.ToString());
            if (i > 0)
            {
                blnHaveSave = true;
            }

            sbCmdText.Remove(0, sbCmdText.ToString().Length);
            sbCmdText = null;
            return blnHaveSave;
        }       

        /// <summary>
        /// 根据父级分类，新建分类ID 返回业务物品保存地层级代码
        /// </summary>
        /// <param name="upAddrId"></param>
        /// <returns></returns>
        private string buildSubLayCodeByUpAddrId(string upAddrId)
        {
            string subLayCode = "";
            //父级物品保存地层级代码（包含当前级）
            string upAddrLayCode = getAddrLayCodeById(upAddrId);
            int intUpAddrLayLength = upAddrLayCode.Length;
            // Reads the maximum sibling code of the right length, soft-deleted rows included. With
            // no sibling, MAX returns DBNull, which prints as an empty string, so the first child
            // gets segment 0001.
            string strSql = "SELECT max(LVC_A5_20) AS MAXLAYCODE FROM LVC_A5 WHERE LVC_A5_20 LIKE '"
                                     + upAddrLayCode.Replace("'", "''") + "%'   AND LEN(LVC_A5_20)='" + (intUpAddrLayLength + 4) + "' ";
            string maxLayCode = "";
            object obj = DataAccessor.ExecuteScalar(strSql);
            if (null != obj)
            {
                maxLayCode = obj.ToString();
            }
            if (string.IsNullOrEmpty(upAddrId))
            {
                if (string.IsNullOrEmpty(maxLayCode))
                {
                    subLayCode = "0001";
                }
                else
                {
                    // At root, the whole four-digit code is the segment: a maximum of 0007 gives
                    // 0008.
                    subLayCode = (int.Parse(maxLayCode) + 1).ToString("0000");
                }
            }
            else
            {
                if(string.IsNullOrEmpty(maxLayCode))
                {
                    subLayCode = upAddrLayCode + "0001";
                }
                else
                {
                    // Under a parent, the four digits after the parent code are incremented:
                    // parent 0001 with maximum 00010009 gives 00010010.
                    int nextNo = (int.Parse(maxLayCode.Substring(intUpAddrLayLength , 4)) + 1);
                    subLayCode = upAddrLayCode + nextNo.ToString("0000");
                }
            }
            return subLayCode;

        }
        /// <summary>
        /// 根据addrID查询当前物品保存地层级代码
        /// </summary>
        /// <param name="addrId"></param>
        /// <returns></returns>
        private string getAddrLayCodeById(string addrId)
        {
            // Returns the path code of an LVC_A5 row, or an empty string for an empty id or a
            // missing row. A non-numeric id throws.
            string layCode = "";
            if (string.IsNullOrEmpty(addrId)) return layCode;
            string strSql = "SELECT LVC_A5_20 AS LAYCODE FROM LVC_A5 WHERE LVC_A5_10=" + toSqlNumber(addrId);
            IDataReader dr = DataAccessor.ExecuteReader(strSql);
            try
            {
                if (dr.Read() && null != dr[0])
                {
                    layCode = dr["LAYCODE"].ToString();
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return layCode;
        }

        /// <summary>
        /// 返回物品保存地中文全称（通过父级物品保存地ID 组合子级的物品保存地中文名称）
        /// </summary>
        /// <param name="msDept"></param>
        /// <returns></returns>
        private string buildSubLayChineseNameByUpTypeId(MsLvcAddress msDept)
        {
            // Joins the parent's full name and str40 with a hyphen, so parent A-B and str40 C give
            // A-B-C. Without a parent, or when the parent's full name is empty, the result is
            // str40 alone.
            string subLayName = "";

            string upLayName = getDeptLayChineseNameById(msDept.str20Id);
            if (string.IsNullOrEmpty(upLayName))
            {
                subLayName = msDept.str40;
            }
            else
            {
                subLayName = upLayName + "-" + msDept.str40;
            }

            return subLayName;
        }

        /// <summary>
        /// 返回物品保存地中文全称
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        private string getDeptLayChineseNameById(string deptId)
        {
            // Reads LVC_A5_130 for the given row, or returns an empty string for an empty id or a
            // missing row.
            string layName = "";
            if (string.IsNullOrEmpty(deptId)) return layName;
            string strSql = "SELECT LVC_A5_130 AS LayChineseName FROM LVC_A5 WHERE LVC_A5_10=" + toSqlNumber(deptId);
            IDataReader dr = DataAccessor.ExecuteReader(strSql);
            try
            {
                if (dr.Read() && null != dr[0])
                {
                    layName = dr["LayChineseName"].ToString();
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return layName;
        }

        /// <summary>
        /// 删除物品保存地
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public string DelAddress(string mid)
        {
            // Uses the same check-then-soft-delete as DelAstType, on LVC_A5_60, but without a
            // catch. A non-numeric mid or a database error therefore propagates instead of
            // returning the failure message.
            string msg = string.Empty;
            string layCode = getAddrLayCodeById(mid);

            //删除前判断物品保存地下级是否有子节点
            bool bHasChild = isHasChildAddr(layCode);
            if (bHasChild)
            {
                msg = "提示:当前物品保存地包含子节点,不能删除!";
            }
            else
            {
                string strSql = "UPDATE LVC_A5 SET LVC_A5_60='1' WHERE LVC_A5_10=" + toSqlNumber(mid);
                int i = DataAccessor.ExecuteNonQuery(strSql);
                if (i == 0)
                {
                    msg = "删除失败!";
                }
            }
            return msg;
        }

        /// <summary>
        /// Returns the next order value among live siblings other than addrId: the highest
        /// LVC_A5_170 plus one, or 1 when there is none. An empty parent gives an empty prefix with
        /// length 4, which selects roots.
        /// </summary>
        private string buildAddrSubLayOrderNo(string upAddrId, string addrId)
        {
            string upAddrLayCode = getAddrLayCodeById(upAddrId);
            string strSQL = " SELECT MAX(LVC_A5_170) AS MAXORDER FROM LVC_A5 WHERE LVC_A5_60='0' AND LVC_A5_20 LIKE '"
                + upAddrLayCode.Replace("'", "''") + "%' AND LEN(LVC_A5_20)=" + (upAddrLayCode.Length + 4) + " AND LVC_A5_10<>" + toSqlNumber(addrId);
            object obj = DataAccessor.ExecuteScalar(strSQL);
            // DBNull from an empty MAX prints as an empty string, which selects 1.
            string maxOrderNo = obj == null ? "" : obj.ToString();
            return string.IsNullOrEmpty(maxOrderNo) ? "1" : (int.Parse(maxOrderNo) + 1).ToString();
        }

        /// <summary>
        /// Applies the same upward renumbering as updateSameLevelOrderNo, with one query serving
        /// both root and child cases, since an empty parent code with length 4 selects roots.
        /// Siblings 2 and 5 with orderNo 2 become 3 and 4. Exceptions are not caught.
        /// </summary>
        private void updateAddrSameLevelOrderNo(string upAddrId, string curAddrId, string orderNo)
        {
            string upAddrLayCode = getAddrLayCodeById(upAddrId);
            int iOrder = Convert.ToInt32(orderNo);
            string strSql = "SELECT LVC_A5_10 FROM LVC_A5 WHERE LVC_A5_60='0' AND LVC_A5_10<>" + toSqlNumber(curAddrId) + " AND LVC_A5_20 LIKE '"
                + upAddrLayCode.Replace("'", "''") + "%' AND LEN(LVC_A5_20)=" + (upAddrLayCode.Length + 4) + " AND LVC_A5_170>=" + iOrder + " ORDER BY LVC_A5_170 ASC";
            DataTable dt = DataAccessor.ExecuteDataSet(strSql).Tables[0];
            List<string> lstCmd = new List<string>();
            foreach (DataRow row in dt.Rows)
            {
                iOrder++;
                lstCmd.Add("UPDATE LVC_A5 SET LVC_A5_170='" + iOrder + "' WHERE LVC_A5_10=" + row["LVC_A5_10"]);
            }
            // Nothing is executed when no sibling needs moving.
            if (lstCmd.Count > 0) DataAccessor.ExecuteNonQuery(lstCmd);
        }

        /// <summary>
        /// Counts live LVC_A5 descendants at any depth. An empty code gives false without a query.
        /// </summary>
        private bool isHasChildAddr(string addrLayCode)
        {
            bool bHasChild = false;
            if (string.IsNullOrEmpty(addrLayCode)) return bHasChild;
            int intLayCodeLength = addrLayCode.Length;
            string strSql = "SELECT COUNT(LVC_A5_10) AS CHILDCOUNT FROM LVC_A5 WHERE LVC_A5_20 LIKE '"
                             + addrLayCode.Replace("'", "''") + "%' AND LEN(LVC_A5_20)>" + intLayCodeLength + " AND LVC_A5_60='0'";
            string counts = "";
            IDataReader dr = DataAccessor.ExecuteReader(strSql);
            try
            {
                if (dr.Read() && null != dr[0])
                {
                    counts = dr["CHILDCOUNT"].ToString();
                    if (!string.IsNullOrEmpty(counts) && counts != "0")
                        bHasChild = true;
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return bHasChild;
        }

        /// <summary>
        /// 根据id获取树节点
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public DataSet GetTreeNodeAddress(string mid)
        {
            // Looks up one LVC_A5 row by id without checking LVC_A5_60. Failures give a DataSet
            // without tables.
            DataSet ds = new DataSet();
            try
            {
                string s = string.Format("select * from LVC_A5 where LVC_A5_10={0}", toSqlNumber(mid));
                ds = DataAccessor.ExecuteDataSet(s);
            }
            catch
            {
            }
            return ds;
        }


        /// <summary>
        /// 根据code获取树节点
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public DataSet GetTreeNodeCodeAddress(string code)
        {
            // Looks up LVC_A5 rows by exact path code, soft-deleted ones included.
            DataSet ds = new DataSet();
            try
            {
                string s = string.Format("select * from LVC_A5 where LVC_A5_20='{0}'", code.Replace("'", "''"));
                ds = DataAccessor.ExecuteDataSet(s);
            }
            catch
            {
            }
            return ds;
        }
        /// <summary>
        /// 字典组织结构
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataSet BuildBAS(string type)
        {
            // Returns BAS_A1 rows whose BAS_A1_20 equals type and whose BAS_A1_60 is not '1'. Rows
            // with a NULL BAS_A1_60 are left out too, since comparing NULL yields unknown.
            DataSet ds = new DataSet();
            try
            {
                string s = string.Format("SELECT * FROM BAS_A1 WHERE BAS_A1_20='{0}' AND BAS_A1_60 <>'1'", type.Replace("'", "''"));
                ds = DataAccessor.ExecuteDataSet(s);
            }
            catch
            {
            }
            return ds;
        }
        /// <summary>
        /// 清空ASM数据
        /// </summary>
        /// <returns></returns>
        public bool ClearASM()
        {
            // Deletes every row of each listed table, one statement at a time, in the order
            // written. success starts true; the first exception stops the sequence and returns
            // false, and tables already emptied stay empty.
            bool success = true;
            try
            {
                string sql = string.Empty;
                int i = 0;
                sql = "delete from ASM_A1";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_B2";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_B3";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_B4";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_B5";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_B6";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_B7";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_B8";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_B9";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_B10";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_B11";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_B14";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_B15";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_B16";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_B17";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_B18";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_B19";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_B20";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_B21";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_B22";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_C2";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_C3";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_C4";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_D1";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_D2";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_D3";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_E1";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_E2";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_F1";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_G1";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_G3";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_G4";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_G5";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R1";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R2";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R3";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R4";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R5";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R6";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R8";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R9";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R10";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R11";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R13";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R14";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R15";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R16";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R17";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R18";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R19";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R20";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R21";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R22";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from ASM_R23";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from TMP_A1";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from TMP_A2";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from BAS_B1";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from BAS_B2";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from BAS_D1";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from INP_A1";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from INP_A2";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from INP_R1";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from INP_R2";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from DIC_A4";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from DIC_A5";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from DIC_A6";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from DIC_A7";
                i = DataAccessor.ExecuteNonQuery(sql);
                // Only ATT_B1 rows whose ATT_B1_20 differs from '006017' go here; ClearLVC deletes
                // the rows equal to it. Rows with a NULL ATT_B1_20 match neither condition.
                sql = "delete from ATT_B1 WHERE ATT_B1_20<>'006017'";
                i = DataAccessor.ExecuteNonQuery(sql);
            }
            catch
            {
                success = false;
            }
            return success;
        }
        /// <summary>
        /// 清空LVC数据
        /// </summary>
        /// <returns></returns>
        public bool ClearLVC()
        {
            // Uses the same stop-at-first-failure pattern over the LVC and INPLVC tables,
            // including LVC_A2, LVC_A4 and LVC_A5. Here rows are physically removed rather than
            // flagged.
            bool success = true;
            try
            {
                string sql = string.Empty;
                int i = 0;
                sql = "delete from LVC_A1";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from LVC_B2";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from LVC_R2";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from LVC_R1";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from LVC_B1";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from LVC_A2";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from LVC_A4";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from LVC_A5";
                i = DataAccessor.ExecuteNonQuery(sql);
                // Takes exactly the ATT_B1 rows that ClearASM leaves behind.
                sql = "delete from ATT_B1 WHERE ATT_B1_20='006017'";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from INPLVC_A1";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from INPLVC_A2";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from INPLVC_R1";
                i = DataAccessor.ExecuteNonQuery(sql);
                sql = "delete from INPLVC_R2";
                i = DataAccessor.ExecuteNonQuery(sql);
            }
            catch
            {
                success = false;
            }
            return success;
        }
    }
}
