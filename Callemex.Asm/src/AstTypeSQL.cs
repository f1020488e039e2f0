/*
 * Stores and reads three code-keyed hierarchies through SQL text run by DataAccessor: asset
 * categories in DIC_A4, places in DIC_A5 and departments in DIC_H2, plus the per-column display
 * settings kept in DIC_B1. A node's place in its tree is a layer code built from 4-character
 * segments, so "0001" is a root and "00010003" is one of its children; queries find children with
 * a prefix LIKE and a length test. Rows are live while the flag column is '0'; delete methods set
 * it to '1' instead of removing the row. Save paths first compute a new layer code, a full
 * "parent-child" name and an order number, then queue every statement in a list and run the list
 * with one ExecuteNonQuery call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Callemex.Utils;
using System.Data;
using Callemex.Message;
using Callemex.Interface;
using System.Web;
using Callemex.Asm.Message;
using System.Collections;

namespace Callemex.Asm
{
    /// <summary>
    /// Holds no fields: every method builds its own SQL, opens its own reader or DataSet and shares
    /// nothing with other calls, so calls can run in any order. Methods that take an id or code
    /// list splice it directly into the SQL, so those arguments must already be valid SQL fragments
    /// such as 42 or 3,7.
    /// </summary>
    public class AstTypeSQL:IAstType
    {
        #region IAstType 成员

        /// <summary>
        /// Returns the root categories (layer code 4 characters long) as DictLib(text, value)
        /// pairs, sorted by the order column and then by code. When bAllowHeader is true, the
        /// header pair is put first, for example ("All", ""), before any database row.
        /// </summary>
        public System.Collections.Generic.List<Callemex.Message.DictLib> GetBigAstTypes(bool bAllowHeader, string headText, string headValue)
        {
            List<DictLib> lstDictLib = new List<DictLib>();
            if (bAllowHeader)
            {
                lstDictLib.Add(new DictLib(headText, headValue));
            }
            // A code of exactly 4 characters has no parent segment, so LEN=4 picks the top level;
            // the '0' flag keeps soft-deleted rows out.
            string sql = "SELECT DIC_A4_10 AS ASTTYPEID,DIC_A4_40 AS ASTTYPENAME FROM DIC_A4 WHERE LEN(DIC_A4_20)=4 AND DIC_A4_110='0' ORDER BY DIC_A4_60 ASC,DIC_A4_20 ASC";
            DictLib dicLibOne;
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    dicLibOne = new DictLib(reader["ASTTYPENAME"].ToString(), reader["ASTTYPEID"].ToString());
                    lstDictLib.Add(dicLibOne);
                }
            }
            return lstDictLib;
        }

        /// <summary>
        /// Returns the direct children of upTypeId. The parent's layer code is looked up, and rows
        /// are kept that start with it and are exactly 4 characters longer. With parent "0001", the
        /// row "00010003" is kept, while "000100030002" (a grandchild) and "0001" itself are not.
        /// </summary>
        public System.Collections.Generic.List<Callemex.Message.DictLib> GetSubAstTypes(string upTypeId, bool bAllowHeader, string headText, string headValue)
        {
            List<DictLib> lstDictLib = new List<DictLib>();
            if (bAllowHeader)
            {
                lstDictLib.Add(new DictLib(headText, headValue));
            }
            // An empty or unknown id gives an empty code here, which turns the filter into LIKE
            // '%' with LEN=4, so the method then returns the root categories instead of an empty
            // list.
            string typeLayCode = this.getAstTypeLayCodeById(upTypeId);
            int layCodeLenth = typeLayCode.Length;
            string sql = "SELECT DIC_A4_10 AS ASTTYPEID,DIC_A4_40 AS ASTTYPENAME FROM DIC_A4 WHERE DIC_A4_20 LIKE '" + typeLayCode.Replace("'", "''") + "%' AND LEN(DIC_A4_20)=" + (layCodeLenth + 4).ToString()+" AND DIC_A4_110='0' ORDER BY DIC_A4_60 ASC,DIC_A4_20 ASC";
            DictLib dicLibOne;
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    dicLibOne = new DictLib(reader["ASTTYPENAME"].ToString(), reader["ASTTYPEID"].ToString());
                    lstDictLib.Add(dicLibOne);
                }
            }
            return lstDictLib;
        }
        /// <summary>
        /// Returns every live category in the subtree of upTypeId, including the parent row itself,
        /// because the prefix LIKE matches the parent's own code and no length limit is applied. An
        /// empty or unknown id gives an empty prefix and so returns every live category.
        /// </summary>
        public System.Collections.Generic.List<Callemex.Message.DictLib> GetAllSubAstTypes(string upTypeId, bool bAllowHeader, string headText, string headValue)
        {
            List<DictLib> lstDictLib = new List<DictLib>();
            if (bAllowHeader)
            {
                lstDictLib.Add(new DictLib(headText, headValue));
            }
            string typeLayCode = this.getAstTypeLayCodeById(upTypeId);
            int layCodeLenth = typeLayCode.Length;
            string sql = "SELECT DIC_A4_10 AS ASTTYPEID,DIC_A4_40 AS ASTTYPENAME FROM DIC_A4 WHERE DIC_A4_20 LIKE '" + typeLayCode.Replace("'", "''") + "%' AND DIC_A4_110='0' ORDER BY DIC_A4_60 ASC,DIC_A4_20 ASC";
            DictLib dicLibOne;
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    dicLibOne = new DictLib(reader["ASTTYPENAME"].ToString(), reader["ASTTYPEID"].ToString());
                    lstDictLib.Add(dicLibOne);
                }
            }
            return lstDictLib;
        }

        /// <summary>
        /// Loads one DIC_A4 row into an MsAssetType and returns null for an empty id or when no row
        /// has that id; the flag column is not checked, so soft-deleted rows load too. After the
        /// read, measureUnitDesc is filled from DictionaryInterface. Only when isUpdate is false
        /// does an extra query derive upTypeId from the layer code. updateAstType passes true
        /// because it derives the parent itself.
        /// </summary>
        public MsAssetType GetAstTypeObject(string astTypeId, bool isUpdate)
        {
            MsAssetType astTypeObject = null;
            if (string.IsNullOrEmpty(astTypeId))
                return astTypeObject;
            // Every column is read with ToString, so database NULLs arrive as empty strings and
            // never as null; later code can call Replace on these fields without a null check.
            string sql = "SELECT DIC_A4_10, DIC_A4_20, DIC_A4_30, DIC_A4_40, DIC_A4_50, DIC_A4_60, DIC_A4_70, DIC_A4_80, DIC_A4_90, DIC_A4_100, DIC_A4_110, DIC_A4_120, DIC_A4_130, DIC_A4_140, DIC_A4_150, DIC_A4_160, DIC_A4_170, DIC_A4_180,DIC_A4_190,DIC_A4_200,DIC_A4_210, DIC_A4_220,DIC_A4_230 FROM DIC_A4 WHERE DIC_A4_10='" + astTypeId.Replace("'", "''") + "'";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read())
                {
                    astTypeObject = new MsAssetType();
                    astTypeObject.typeId = reader["DIC_A4_10"].ToString();
                    astTypeObject.layCode = reader["DIC_A4_20"].ToString();
                    astTypeObject.typeCode = reader["DIC_A4_30"].ToString();
                    astTypeObject.chineseName = reader["DIC_A4_40"].ToString();
                    astTypeObject.engName = reader["DIC_A4_50"].ToString();
                    astTypeObject.orderNo = reader["DIC_A4_60"].ToString();
                    astTypeObject.deprYear1 = reader["DIC_A4_70"].ToString();
                    astTypeObject.deprYear2 = reader["DIC_A4_80"].ToString();
                    astTypeObject.measureUnit = reader["DIC_A4_90"].ToString();
                    astTypeObject.memo = reader["DIC_A4_100"].ToString();
                    astTypeObject.typeCode1 = reader["DIC_A4_120"].ToString();
                    astTypeObject.typeCode2 = reader["DIC_A4_130"].ToString();
                    astTypeObject.typeCode3 = reader["DIC_A4_140"].ToString();
                    astTypeObject.typeCode4 = reader["DIC_A4_150"].ToString();
                    astTypeObject.typeCode5 = reader["DIC_A4_160"].ToString();
                    astTypeObject.depValueRate = reader["DIC_A4_170"].ToString();
                    astTypeObject.depMethod = reader["DIC_A4_180"].ToString();
                    astTypeObject.str190 = reader["DIC_A4_190"].ToString();
                    astTypeObject.str200 = reader["DIC_A4_200"].ToString();
                    astTypeObject.str210 = reader["DIC_A4_210"].ToString();
                    astTypeObject.str220 = reader["DIC_A4_220"].ToString();
                    astTypeObject.str230 = reader["DIC_A4_230"].ToString();
                }
            }
            // The lookups run only after the reader is disposed, so each extra query opens its own
            // reader and never overlaps this one.
            if (null != astTypeObject)
            {
                DictionaryInterface dictInterface = new DictionaryInterface();
                MsDict msDict = dictInterface.GetDictObject(astTypeObject.measureUnit);
                // An unknown unit code leaves the description empty instead of null, so the
                // display code never sees null.
                astTypeObject.measureUnitDesc = msDict != null ? msDict.dicName : "";
                msDict = null;
                if (!isUpdate)
                {
                    // The parent is found by cutting the last 4 characters from the layer code;
                    // for a root such as "0003" that leaves an empty code, and the parent id
                    // normally stays empty.
                    astTypeObject.upTypeId = getUpTypeIdBySubLayCode(astTypeObject.layCode);
                }
                dictInterface = null;
            }
            return astTypeObject;
        }

        /// <summary>
        /// Builds an XML string of root categories in the form &lt;ASTTYPES&gt;&lt;ASTTYPE
        /// HASCHILD="1|0"&gt;&lt;TYPEID/&gt;&lt;TYPENAME/&gt;&lt;/ASTTYPE&gt;…&lt;/ASTTYPES&gt;.
        /// HASCHILD comes from a separate isHasChildType query for each row. With no live roots,
        /// the result is just "&lt;ASTTYPES&gt;&lt;/ASTTYPES&gt;".
        /// </summary>
        public string GetStairAstType()
        {
            string sql = "SELECT DIC_A4_10 AS ASTTYPEID,DIC_A4_20 AS TYPELAYCODE,DIC_A4_40 AS ASTTYPENAME FROM DIC_A4 WHERE LEN(DIC_A4_20)=4 AND DIC_A4_110='0' ORDER BY DIC_A4_60 ASC,DIC_A4_20 ASC";
            StringBuilder sbXml = new StringBuilder("<ASTTYPES>");
            string astTypeId = "";
            string astLayCode = "";
            string astTypeName = "";
            string isHasChild = "0";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    astTypeId = reader["ASTTYPEID"].ToString();
                    astLayCode = reader["TYPELAYCODE"].ToString();
                    astTypeName = reader["ASTTYPENAME"].ToString();
                    // This count query runs while the outer reader is still open, so each root
                    // costs one extra round trip and the data layer must allow a second command
                    // during an open reader.
                    isHasChild = isHasChildType(astLayCode) ? "1" : "0";
                    sbXml.Append("<ASTTYPE HASCHILD=\"").Append(isHasChild).Append("\">");
                    sbXml.Append("<TYPEID>").Append(astTypeId).Append("</TYPEID>");
                    // The name goes inside CDATA so characters such as & and < reach the client
                    // unchanged; the id is written as plain text.
                    sbXml.Append("<TYPENAME><![CDATA[").Append(astTypeName).Append("]]></TYPENAME>");
                    sbXml.Append("</ASTTYPE>");
                }
            }
            sbXml.Append("</ASTTYPES>");
            return sbXml.ToString();
        }
        /// <summary>
        /// Builds the same XML shape as GetStairAstType, but for the direct children of
        /// upAstTypeId. An empty id returns "", not an empty &lt;ASTTYPES&gt; element. An unknown
        /// id resolves to an empty layer code and so lists the roots.
        /// </summary>
        public string GetSubAstTypesXML(string upAstTypeId)
        {
            if (string.IsNullOrEmpty(upAstTypeId))
                return "";
            string typeLayCode = this.getAstTypeLayCodeById(upAstTypeId);
            int layCodeLenth = typeLayCode.Length;
            // Children are exactly one segment longer: parent "00010002" (8 characters) gives
            // children of length 12.
            int newCodeLength = layCodeLenth + 4;
            string sql = "SELECT DIC_A4_10 AS ASTTYPEID,DIC_A4_20 AS TYPELAYCODE,DIC_A4_40 AS ASTTYPENAME FROM DIC_A4 WHERE DIC_A4_20 LIKE '" + typeLayCode.Replace("'", "''") + "%' AND LEN(DIC_A4_20) =" + newCodeLength + " AND DIC_A4_110='0' ORDER BY DIC_A4_60 ASC,DIC_A4_20 ASC";
            StringBuilder sbXml = new StringBuilder("<ASTTYPES>");
            string astTypeId = "";
            string astLayCode = "";
            string astTypeName = "";
            string isHasChild = "0";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    astTypeId = reader["ASTTYPEID"].ToString();
                    astLayCode = reader["TYPELAYCODE"].ToString();
                    astTypeName = reader["ASTTYPENAME"].ToString();
                    isHasChild = isHasChildType(astLayCode) ? "1" : "0";
                    sbXml.Append("<ASTTYPE HASCHILD=\"").Append(isHasChild).Append("\">");
                    sbXml.Append("<TYPEID>").Append(astTypeId).Append("</TYPEID>");
                    sbXml.Append("<TYPENAME><![CDATA[").Append(astTypeName).Append("]]></TYPENAME>");
                    sbXml.Append("</ASTTYPE>");
                }
            }
            sbXml.Append("</ASTTYPES>");
            return sbXml.ToString();
        }

        /// <summary>
        /// Returns the direct live children of upAstTypeId as MsAssetType objects. isHasChild holds
        /// the raw count of live descendants, for example "3", not a 0/1 flag. When findName is
        /// set, children are kept only if they are the match itself or an ancestor of a category
        /// whose name contains findName. An empty id returns an empty list.
        /// </summary>
        public List<MsAssetType> GetSubAstTypesList(string upAstTypeId, string findName)
        {
            List<MsAssetType> lstAstType = new List<MsAssetType>();
            if (string.IsNullOrEmpty(upAstTypeId))
                return lstAstType;
            string whereSql = string.Empty;
            Hashtable htCode = new Hashtable();
            string deptCode = string.Empty;
            // Collects every match's code together with all its ancestor prefixes. A match
            // "000100020005" adds "0001", "00010002" and "000100020005", so under parent "0001"
            // the child "00010002" survives the filter.
            if (!string.IsNullOrEmpty(findName))
            {
                StringBuilder sbFindSql = new StringBuilder();
                sbFindSql.Append(" SELECT DIC_A4_20 ");
                sbFindSql.Append(" FROM DIC_A4 ");
                sbFindSql.Append(" WHERE DIC_A4_110 = 0 AND DIC_A4_40 LIKE '%").Append(findName.Replace("'", "''")).Append("%'");
                using (IDataReader reader = DataAccessor.ExecuteReader(sbFindSql.ToString()))
                {
                    while (reader.Read())
                    {
                        getUpAllLevelCode(reader["DIC_A4_20"].ToString(), ref htCode);
                    }
                }
                if (htCode != null && htCode.Count > 0)
                {
                    foreach (DictionaryEntry kvCode in htCode)
                    {
                        deptCode = deptCode + "'" + kvCode.Key.ToString() + "',";
                    }
                    deptCode = deptCode.TrimEnd(new char[] { ',' });
                }
            }
            // If findName matches nothing, deptCode stays empty and no IN filter is added, so
            // every child is returned rather than none.
            if (!string.IsNullOrEmpty(deptCode))
            {
                whereSql = " and M.DIC_A4_20 IN (" + deptCode.ToString() + ")";
            }
            // Both the parent's code and the child length are worked out inside SQL from
            // upAstTypeId, which is spliced unquoted, so the id must be numeric text. The
            // correlated isParent subquery counts live rows below each child.
            string sql = "SELECT M.DIC_A4_10 AS ASTTYPEID,M.DIC_A4_20 AS TYPELAYCODE,M.DIC_A4_40 AS ASTTYPENAME, (SELECT COUNT(A.DIC_A4_10) FROM DIC_A4 A WHERE A.DIC_A4_20 LIKE M.DIC_A4_20+'%'  AND LEN(A.DIC_A4_20)>LEN(M.DIC_A4_20) AND  A.DIC_A4_110=0) AS isParent  FROM DIC_A4  M WHERE M.DIC_A4_20 LIKE (SELECT DIC_A4_20 FROM DIC_A4 WHERE DIC_A4_10=" + upAstTypeId + ")+'%'  AND LEN(M.DIC_A4_20) =(SELECT LEN(DIC_A4_20)+4 FROM DIC_A4 WHERE DIC_A4_10=" + upAstTypeId + ") AND M.DIC_A4_110='0' " + whereSql + " ORDER BY M.DIC_A4_60 ASC,M.DIC_A4_20 ASC";
            string astTypeId = "";
            string astTypeLayCode = "";
            string astTypeName = "";
            string isHasChild = "0";
            MsAssetType msAstType;
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    msAstType = new MsAssetType();
                    astTypeId = reader["ASTTYPEID"].ToString();
                    astTypeLayCode = reader["TYPELAYCODE"].ToString();
                    astTypeName = reader["ASTTYPENAME"].ToString();
                    isHasChild = reader["isParent"].ToString();
                    msAstType.typeId = astTypeId;
                    msAstType.layCode = astTypeLayCode;
                    msAstType.chineseName = astTypeName;
                    msAstType.isHasChild = isHasChild;
                    lstAstType.Add(msAstType);
                    msAstType = null;
                }
            }
            return lstAstType;
        }

        /// <summary>
        /// Soft-deletes one category by setting its flag to '1', and refuses while live descendants
        /// exist. resultNum holds the deleted id on success; otherwise it holds "-999" (no id),
        /// "-998" (has children), "-1" (no row updated) or "-990" (exception, with its message). An
        /// unknown id gives an empty code, passes the child check and then updates nothing, which
        /// yields "-1".
        /// </summary>
        public MsResult DeleteAstType(string astTypeId)
        {
            MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(astTypeId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            else
            {
                try
                {
                    //判断当前节点下是否有子节点,如果包含子节点不能删除
                    string typeLayCode = this.getAstTypeLayCodeById(astTypeId);
                    // Only live descendants block the delete; children that were already
                    // soft-deleted do not.
                    bool hasChildType = isHasChildType(typeLayCode);
                    if (hasChildType)
                    {
                        msResult.resultNum = "-998";
                        msResult.resultMsg = "提示:当前资产类别下包含子类别,不能删除!";
                        return msResult;
                    }
                    string sql = "UPDATE DIC_A4 SET DIC_A4_110='1' WHERE DIC_A4_10='" + astTypeId + "'";
                    int returno = DataAccessor.ExecuteNonQuery(sql);
                    if (returno > 0)
                    {
                        msResult.resultNum = astTypeId;
                        msResult.resultMsg = "删除成功！";
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "删除失败！";
                    }
                }
                catch (Exception ex)
                {
                    msResult.resultNum = "-990";
                    msResult.resultMsg = ex.Message;
                }
                return msResult;
            }
        }
        /// <summary>
        /// Returns every live category as an indented DictLib list in tree order. The names are
        /// prefixed by dealAstTypeName according to depth. When filterAstTypeId is set, that
        /// category and its whole subtree are left out, so the list never offers a node or any of
        /// its descendants.
        /// </summary>
        public List<DictLib> GetAllAstType(string filterAstTypeId)
        {
            List<DictLib> lstDictLib = new List<DictLib>();
            string esistAstTypeCode = "";
            if (!string.IsNullOrEmpty(filterAstTypeId))
                esistAstTypeCode = this.getAstTypeLayCodeById(filterAstTypeId);
            string whereSql = " 1=1 AND DIC_A4_110='0' ";//增加 判断标识
            if (!string.IsNullOrEmpty(esistAstTypeCode))
                whereSql = whereSql + "AND DIC_A4_20 NOT LIKE '" + esistAstTypeCode.Replace("'", "''") + "%'";
            // Sorting by layer code first gives depth-first order ("0001", "00010001", "0002"),
            // which is what makes the indentation read as a tree; the order column only breaks
            // ties.
            string sql = "SELECT DIC_A4_10 AS ASTTYPEID,DIC_A4_20 AS TYPELAYCODE,DIC_A4_40 AS ASTTYPENAME FROM DIC_A4 WHERE " + whereSql + "ORDER BY DIC_A4_20 ASC,DIC_A4_60 ASC";
            string astTypeId = "";
            string astTypeLayCode = "";
            string astTypeName = "";
            DictLib dicLibOne;
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    astTypeId = reader["ASTTYPEID"].ToString();
                    astTypeLayCode = reader["TYPELAYCODE"].ToString();
                    astTypeName = reader["ASTTYPENAME"].ToString();
                    astTypeName = dealAstTypeName(astTypeLayCode, astTypeName);
                    dicLibOne = new DictLib(astTypeName, astTypeId);
                    lstDictLib.Add(dicLibOne);
                }
            }
            return lstDictLib;
        }

        /// <summary>
        /// Chooses insert or update from typeId: an empty id means a new category goes through
        /// addnewAstType, anything else goes through updateAstType. A null argument returns "-999"
        /// without touching the database.
        /// </summary>
        public MsResult SaveAstType(MsAssetType msAstType)
        {
            MsResult msResult = new MsResult();
            if (null == msAstType)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            string typeId = msAstType.typeId;
            if (string.IsNullOrEmpty(typeId))//新增
                msResult = addnewAstType(msAstType);
            else//编辑
                msResult = updateAstType(msAstType);
            return msResult;
        }
        /// <summary>
        /// Counts assets in asm_A1 whose asm_A1_80 equals categoryId and whose asm_a1_70 is 0. The
        /// count is returned as text in baseMeno1, with the id echoed in baseMeno2. resultNum "1"
        /// only means the query ran, so callers must read baseMeno1 to learn whether any assets
        /// exist. An empty id returns "-999" with baseMeno1 "-1".
        /// </summary>
        public Callemex.Message.MsResult ValidateIsHasAssetInThisCategory(string categoryId)
        {
            Callemex.Message.MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(categoryId))
            {
                msResult.baseMeno1 = "-1";
                msResult.baseMeno2 = categoryId;
                msResult.resultNum= "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            else
            {
                try
                {
                    // categoryId is spliced unquoted, so it must be numeric text; a COUNT query
                    // always returns one row, so the result is non-null whenever no exception is
                    // thrown.
                    string sql = "select count(*) as quantity from asm_A1 where asm_A1_80=" + categoryId + " and asm_a1_70=0 ";
                    object o = DataAccessor.ExecuteScalar(sql);
                    if (null != o)
                    {
                        msResult.resultNum = "1";
                        msResult.resultMsg = "查询成功！";
                        msResult.baseMeno1 = o.ToString();
                        msResult.baseMeno2 = categoryId;
                    }
                }
                catch (Exception ex)
                {
                    msResult.resultNum = "-990";
                    msResult.resultMsg = ex.Message;
                }
                return msResult;
            }
        }
        /// <summary>
        /// Returns the comma-separated ids of a category and all its ancestors, ordered by the
        /// order column rather than by depth. For code "000100020003" (length 12, level 3), the
        /// loop runs for i = 2, 1, 0 and asks for the prefixes of length 4, 8 and 12. An empty or
        /// unknown id returns "".
        /// </summary>
        public string GetNodeLevelStruct(string nodeId)
        {
            string nodeIds = string.Empty;
            if (string.IsNullOrEmpty(nodeId))
                return nodeIds;
            MsAssetType msAstType = GetAstTypeObject(nodeId, false);
            // GetAstTypeObject is called with isUpdate false, so it also spends a query on the
            // parent id, which this method never reads.
            string sLayCode = !(msAstType == null || string.IsNullOrEmpty(msAstType.layCode)) ? msAstType.layCode : "";
            int len = sLayCode.Length;
            int level = len / 4;
            StringBuilder sbWhere = new StringBuilder(" 1=1 ");
            string curNodeCode = "";
            string whereCode = "";
            for (int i = level - 1; i >= 0; i--)
            {
                // Each prefix is written as a SQL SUBSTRING over the literal code rather than cut
                // in C#; for len 12 and i 1, it is SUBSTRING(code,1,8).
                curNodeCode = "SUBSTRING('" + sLayCode + "',1," + (len - i * 4) + ")";
                whereCode += string.IsNullOrEmpty(whereCode) ? curNodeCode : "," + curNodeCode;
            }
            if (!string.IsNullOrEmpty(whereCode))
            {
                sbWhere.Append("AND DIC_A4_20 IN (").Append(whereCode).Append(")");

            }
            else
            {
                // With no code, "1>1" forces an empty result, so the query still runs but returns
                // "".
                sbWhere.Append("AND 1>1");

            }
            string sql = "SELECT DIC_A4_10 AS ASTTYPEID FROM  DIC_A4 WHERE" + sbWhere.ToString() + " ORDER BY DIC_A4_60 ASC";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    // No flag filter applies here, so a soft-deleted ancestor's id is still
                    // included.
                    nodeIds += string.IsNullOrEmpty(nodeIds) ? reader["ASTTYPEID"].ToString() : "," + reader["ASTTYPEID"].ToString();
                }
            }
            sbWhere.Remove(0, sbWhere.ToString().Length);
            sbWhere = null;
            msAstType = null;
            return nodeIds;
        }

        /// <summary>
        /// Joins the names of the categories whose ids appear in idString, which is placed inside
        /// IN (...) unchanged, so it must look like 3,7,12. Each name is followed by one space, for
        /// example "Desks Chairs ". Row order is whatever the database returns, not the order of
        /// the input ids.
        /// </summary>
        public string GetCategoryNamesByIds(string idString)
        {
            string strReturn = string.Empty;
            string sql = "SELECT DIC_A4_40 FROM DIC_A4 WHERE DIC_A4_10 IN (" + idString + ")";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    strReturn = strReturn + reader["DIC_A4_40"].ToString() + " ";
                }
            }
            return strReturn;
        }
        /// <summary>
        /// Same as GetCategoryNamesByIds, but reads place names from DIC_A5 by DIC_A5_10.
        /// </summary>
        public string GetPlaceNamesByIds(string idString)
        {
            string strReturn = string.Empty;
            string sql = "SELECT DIC_A5_40 FROM DIC_A5 WHERE DIC_A5_10 IN (" + idString + ")";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    strReturn = strReturn + reader["DIC_A5_40"].ToString() + " ";
                }
            }
            return strReturn;
        }
        /// <summary>
        /// Joins the names of categories whose type code (DIC_A4_30) is in codeString. Every
        /// apostrophe in the whole string is doubled before it is placed in IN (...), so a quoted
        /// list such as 'A','B' would become ''A'',''B''; the list must therefore be bare values
        /// like 101,102.
        /// </summary>
        public string GetCategoryNamesByCodes(string codeString)
        {
            string strReturn = string.Empty;
            string sql = "SELECT DIC_A4_40 FROM DIC_A4 WHERE DIC_A4_30 IN (" + codeString.Replace("'", "''") + ")";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    strReturn = strReturn + reader["DIC_A4_40"].ToString() + " ";
                }
            }
            return strReturn;
        }
        /// <summary>
        /// Place counterpart of GetCategoryNamesByCodes, matching DIC_A5_30 and returning DIC_A5_40
        /// names.
        /// </summary>
        public string GetPlaceNamesByCodes(string codeString)
        {
            string strReturn = string.Empty;
            string sql = "SELECT DIC_A5_40 FROM DIC_A5 WHERE DIC_A5_30 IN (" + codeString.Replace("'", "''") + ")";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    strReturn = strReturn + reader["DIC_A5_40"].ToString() + " ";
                }
            }
            return strReturn;
        }
        /// <summary>
        /// codeSql is a complete WHERE predicate written by the caller, for example "DIC_A4_30 IN
        /// ('A1','B2')". The matching ids are returned comma-joined with the trailing comma
        /// trimmed, and no match returns "".
        /// </summary>
        public string GetCategoryIdsByCodes(string codeSql)
        {
            string strReturn = string.Empty;
            string sql = "SELECT DIC_A4_10 FROM DIC_A4 WHERE " + codeSql;
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    strReturn = strReturn + reader["DIC_A4_10"].ToString() + ",";
                }
            }
            strReturn = strReturn.TrimEnd(new char[] { ',' });
            return strReturn;
        }
        /// <summary>
        /// Place counterpart of GetCategoryIdsByCodes, with the caller's predicate applied to
        /// DIC_A5.
        /// </summary>
        public string GetPlaceIdsByCodes(string codeSql)
        {
            string strReturn = string.Empty;
            string sql = "SELECT DIC_A5_10 FROM DIC_A5 WHERE " + codeSql;
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    strReturn = strReturn + reader["DIC_A5_10"].ToString() + ",";
                }
            }
            strReturn = strReturn.TrimEnd(new char[] { ',' });
            return strReturn;
        }

        /// <summary>
        /// Returns all live categories with readable aliases. Two LEFT JOINs on BAS_A1 turn the
        /// unit code (DIC_A4_90) and the method code (DIC_A4_180) into their BAS_A1_40 text. A code
        /// with no BAS_A1 match keeps the category row and returns NULL for that text. No ORDER BY
        /// is applied.
        /// </summary>
        public System.Data.DataSet GetTypeInfo()
        {
            DataSet ds = new DataSet();
            string sql = string.Empty;
            sql = " SELECT DIC_A4_10 AS TYPEID,DIC_A4_20 AS TYPELAYERCODE,DIC_A4_30 AS TYPECODE, DIC_A4_40 AS CHINANAME,DIC_A4_50 AS ENGLISHNAME,DIC_A4_70 AS DEPLIFEMARKET,DIC_A4_80 AS DEPLIFENOMARKET,";
            sql += " B.BAS_A1_40 AS UNIT,DIC_A4_100 AS MEMO,DIC_A4_160 AS TYPELAYERNAME,DIC_A4_170 AS NETSALVAGE,C.BAS_A1_40 AS DEPRECIATIONWAY FROM DIC_A4";
            sql += " LEFT JOIN BAS_A1 B ON B.BAS_A1_30=DIC_A4_90";
            sql += " LEFT JOIN BAS_A1 C ON C.BAS_A1_30=DIC_A4_180";
            sql += " WHERE DIC_A4_110='0'";
            ds = DataAccessor.ExecuteDataSet(sql.ToString());
            return ds;
        }

        /// <summary>
        /// Returns the same categories for spreadsheet export, with the alias names serving as
        /// column headers. Four BAS_A1 lookups resolve unit, method and two classification codes.
        /// Ordering by layer code puts every parent directly before its subtree.
        /// </summary>
        public System.Data.DataSet GetTypeInfoForExportExcel()
        {
            DataSet ds = new DataSet();
            string sql = string.Empty;
            sql = " SELECT DIC_A4_20 AS 资产分类层级编号,  DIC_A4_30 AS 分类编号, DIC_A4_40 AS 中文名称,DIC_A4_50 AS 英文名称,";
            sql += "DIC_A4_60 AS 显示顺序,DIC_A4_70 AS 折旧年限, B.BAS_A1_40 AS 计量单位,";
            sql += "DIC_A4_100 AS 备注,DIC_A4_170 AS 净残值率,C.BAS_A1_40 AS 折旧方法,DIC_A4_150 AS 备用1, DIC_A4_190 AS 备用2, ";
            sql += " DIC_A4_200 as 备用3,DIC_A4_210 as 备用4, DIC_A4_220 as 备用5,FL1.BAS_A1_40 AS 分类码1,FL2.BAS_A1_40 AS 分类码2  ";
            sql += " FROM DIC_A4";
            sql += " LEFT JOIN BAS_A1 B ON B.BAS_A1_30=DIC_A4_90";
            sql += " LEFT JOIN BAS_A1 C ON C.BAS_A1_30=DIC_A4_180";
            sql += " LEFT JOIN BAS_A1 FL1 ON FL1.BAS_A1_30=DIC_A4_120";
            sql += " LEFT JOIN BAS_A1 FL2 ON FL2.BAS_A1_30=DIC_A4_130";
            sql += " WHERE DIC_A4_110='0' order by DIC_A4_20";

            ds = DataAccessor.ExecuteDataSet(sql.ToString());
            return ds;
        }

        /// <summary>
        /// Hard-deletes every asset in ASM_A1 whose ASM_A1_20 is NULL or empty, together with the
        /// ASM_R1 rows that point to those assets. Both DELETEs are sent as one batch. resultNum is
        /// "1" with the count on success, "-1" when nothing was affected (with a different message
        /// when the count was already 0), and "-990" on an exception.
        /// </summary>
        public MsResult DeleteNullAsset()
        {
            MsResult msResult = new MsResult();
            // ASM_R1 is cleared first because its subquery still needs the ASM_A1 rows to find
            // which asset ids to remove.
            string sql = "DELETE FROM ASM_R1 WHERE ASM_R1_20 IN(SELECT ASM_A1_10 FROM ASM_A1 WHERE ISNULL(ASM_A1_20,'')='')  DELETE FROM ASM_A1 WHERE isnull(asm_a1_20,'')=''";

            // The count is taken before the delete so that the success message can report how many
            // rows went away. This call sits outside the try, so an error here reaches the caller
            // instead of becoming "-990".
            string num = DataAccessor.ExecuteScalar("SELECT COUNT(1) FROM ASM_A1 WHERE isnull(asm_a1_20,'')=''").ToString();
            try
            {
                int returno = DataAccessor.ExecuteNonQuery(sql);
                if (returno > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功!删除了" + num + "条空资产为空的资产!";
                }
                else
                {
                    if (num == "0")
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "删除失败!库中不存在资产编号为空的数据!";
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "删除失败！";
                    }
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
        /// Tells whether a live sibling already uses typeName: the children of upTypeId, or the
        /// roots when upTypeId is empty. Both sides are trimmed and compared with ordinal,
        /// case-sensitive Equals. The row being edited counts as a sibling too, so checking an
        /// existing category against its own name returns true. Any exception, including a null
        /// typeName, is swallowed and reported as false.
        /// </summary>
        public bool CheckAstTypeNameExistInSameLevel(string typeName, string upTypeId)
        {
            bool sameNameExist = false;
            try
            {
                string sExistAstTypeName = "";
                string sql = string.Empty;
                if (!string.IsNullOrEmpty(upTypeId))
                {
                    //check exist same name model under the same upNavModelId
                    sql = " select dic_a4_20,dic_a4_40 from dic_a4  where dic_a4_20 like (select dic_a4_20 from dic_a4 where dic_a4_10=" + upTypeId +
                         ")+'%'  and len(dic_a4_20)=(select len(dic_a4_20) from dic_a4 where dic_a4_10=" + upTypeId + ")+4 and DIC_A4_110='0' ";
                }
                else//Root level 
                {
                    sql = " select dic_a4_20,dic_a4_40 from dic_a4 where DIC_A4_110='0' and len(dic_a4_20)=4";
                }
                using (IDataReader reader = DataAccessor.ExecuteReader(sql))
                {
                    while (reader.Read())
                    {
                        sExistAstTypeName = reader["dic_a4_40"].ToString();
                        if (typeName.Trim().Equals(sExistAstTypeName.Trim()))
                        {
                            sameNameExist = true;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
            return sameNameExist;
        }

        #endregion

        #region 普通方法
        /// <summary>
        /// Returns the layer code (DIC_A4_20) of a category id, or "" for an empty or unknown id;
        /// soft-deleted rows are found too. A database NULL arrives as DBNull, whose ToString is
        /// "", so a row with no code also yields "". Many callers rely on this "" to fall back to
        /// root-level behaviour.
        /// </summary>
        private string getAstTypeLayCodeById(string astTypeId)
        {
            string astTypeLayCode = "";
            if (string.IsNullOrEmpty(astTypeId))
                return astTypeLayCode;
            //根据级别代码查询级别id
            string sql = "SELECT DIC_A4_20 AS LAYCODE FROM DIC_A4 WHERE DIC_A4_10='" + astTypeId + "'";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read() && null != reader[0])
                {
                    astTypeLayCode = reader["LAYCODE"].ToString();
                }
            }
            return astTypeLayCode;
        }
        /// <summary>
        /// True when at least one live row has a longer code that starts with astLayCode, meaning
        /// any live descendant at any depth, not only a direct child. An empty code returns false
        /// without a query.
        /// </summary>
        private bool isHasChildType(string astLayCode)
        {
            bool hasChild = false;
            if (string.IsNullOrEmpty(astLayCode))
                return hasChild;
            int codeLength = astLayCode.Length;
            // Comparing LEN > codeLength leaves the row itself out of the count, because its own
            // code matches the prefix but is not longer.
            string sql = "SELECT COUNT(DIC_A4_10) AS CHILDCOUNT FROM DIC_A4 WHERE DIC_A4_20 LIKE '" + astLayCode.Replace("'", "''") + "%' AND LEN(DIC_A4_20)>" + codeLength+" AND DIC_A4_110='0'";
            string sChildCount = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read() && null != reader[0])
                {
                    sChildCount = reader["CHILDCOUNT"].ToString();
                    if (!string.IsNullOrEmpty(sChildCount) && sChildCount != "0")
                        hasChild = true;
                }
            }
            return hasChild;
        }
        /// <summary>
        /// Prefixes a name with one indent character for each level below the root. For code
        /// "000100020003", level is 3 and the loop runs for i = 2 and 1, giving two indents; a root
        /// gets none. An empty name returns "" whatever the depth.
        /// </summary>
        private string dealAstTypeName(string typeLayCode, string astTypeName)
        {
            string returnString = "";
            if (string.IsNullOrEmpty(astTypeName))
                return "";
            int len = typeLayCode.Length;
            int level = len / 4;
            for (int i = level - 1; i >= 1; i--)
            {
                returnString += "　";
            }
            returnString += astTypeName;
            return returnString;
        }

        /// <summary>
        /// Inserts a new category. It takes its id from DataUtils.GetMaxId, its layer code from
        /// buildSubLayCodeByUpTypeId, its full "parent-child" name from
        /// buildSubCategoryLayChineseNameByUpTypeId, and its order number from buildSubLayOrderNo
        /// or, when the caller gave one, from updateSameLevelOrderNo shifting the siblings. On
        /// success, resultNum is the new id, baseMeno1 is "0" (no children yet) and baseMeno2 is
        /// the root-to-node id path. Failures give "-1" or "-990", each with baseMeno2 "-1111".
        /// </summary>
        private MsResult addnewAstType(MsAssetType msAstType)
        {
            LoginUser logUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder sbCmdText = new StringBuilder();
                int typeId = 0;
                //Get the other data for the new dept
                typeId = DataUtils.GetMaxId("DIC_A4", "DIC_A4_10");
                //upDeptId
                string upTypeId = msAstType.upTypeId;
                // The layer code and the full name are both derived from upTypeId; an empty
                // upTypeId produces a new root code and a full name equal to the plain name.
                string newTypeCode = buildSubLayCodeByUpTypeId(upTypeId);
                string newTypeChName = buildSubCategoryLayChineseNameByUpTypeId(msAstType);
                //DeptOrder
                string orderNo = msAstType.orderNo;
                if (string.IsNullOrEmpty(orderNo))
                {
                    orderNo = buildSubLayOrderNo(upTypeId, typeId.ToString());
                }
                else
                {
                    // A given order number is taken as is, and the siblings at or above it are
                    // shifted up by one. This runs as its own ExecuteNonQuery before the insert is
                    // sent.
                    updateSameLevelOrderNo(upTypeId, typeId.ToString(), orderNo);
                }
                // Element 0 is appended to the column list and element 1 to the VALUES list, so
                // the two must hold matching counts of column names and values.
                string[] sysfield = SessionExt.GetSysFieldSQL("DIC_A4");
                //Get the sql update
                sbCmdText.Append("INSERT INTO DIC_A4 (DIC_A4_10,DIC_A4_20,DIC_A4_30,DIC_A4_40,DIC_A4_50,DIC_A4_60,DIC_A4_70,DIC_A4_80,");
                sbCmdText.Append("DIC_A4_90,DIC_A4_100,DIC_A4_110,DIC_A4_120,DIC_A4_130,DIC_A4_140,DIC_A4_150,DIC_A4_160,DIC_A4_170,DIC_A4_180,");
                sbCmdText.Append("DIC_A4_190,DIC_A4_200,DIC_A4_210,DIC_A4_220,DIC_A4_230,");
                sbCmdText.Append(sysfield[0]).Append(" )");
                sbCmdText.Append(" VALUES (  ");
                sbCmdText.Append("'").Append(typeId.ToString()).Append("',");
                sbCmdText.Append("'").Append(newTypeCode.Replace("'", "''")).Append("',");
                sbCmdText.Append("'").Append(msAstType.typeCode.Replace("'", "''")).Append("',");
                sbCmdText.Append("'").Append(msAstType.chineseName.Replace("'", "''")).Append("',");
                // DIC_A4_50 is always inserted empty and DIC_A4_110 always '0', so every new
                // category starts live and with no English name.
                sbCmdText.Append("'',");
                sbCmdText.Append("'").Append(orderNo).Append("',");
                sbCmdText.Append("'").Append(msAstType.deprYear1.Replace("'", "''")).Append("',");
                sbCmdText.Append("'").Append(msAstType.deprYear2.Replace("'", "''")).Append("',");
                sbCmdText.Append("'").Append(msAstType.measureUnit.Replace("'", "''")).Append("',");
                sbCmdText.Append("'").Append(msAstType.memo.Replace("'", "''")).Append("',");
                sbCmdText.Append("'0',");
                sbCmdText.Append("'").Append(msAstType.typeCode1.Replace("'", "''")).Append("',");
                sbCmdText.Append("'").Append(msAstType.typeCode2.Replace("'", "''")).Append("',");
                sbCmdText.Append("'").Append(msAstType.typeCode3.Replace("'", "''")).Append("',");
                sbCmdText.Append("'").Append(msAstType.typeCode4.Replace("'", "''")).Append("',");
                // The slot for DIC_A4_160 receives the built full name, not typeCode5, which is
                // never written.
                sbCmdText.Append("'").Append(newTypeChName.Replace("'", "''")).Append("',");
                // depValueRate is appended without quotes, so it must be numeric text such as
                // 0.05. Any null string field in msAstType makes Replace throw, and the catch
                // reports that as "-990".
                sbCmdText.Append(msAstType.depValueRate).Append(",");
                sbCmdText.Append("'").Append(msAstType.depMethod.Replace("'", "''")).Append("',");
                sbCmdText.Append("'").Append(msAstType.str190.Replace("'", "''")).Append("',");
                sbCmdText.Append("'").Append(msAstType.str200.Replace("'", "''")).Append("',");
                sbCmdText.Append("'").Append(msAstType.str210.Replace("'", "''")).Append("',");
                sbCmdText.Append("'").Append(msAstType.str220.Replace("'", "''")).Append("',");
                sbCmdText.Append("'").Append(msAstType.str230.Replace("'", "''")).Append("',");
                sbCmdText.Append(sysfield[1]).Append(")");

                int returno = DataAccessor.ExecuteNonQuery(sbCmdText.ToString());
                if (returno > 0)
                {
                    msResult.resultNum = typeId.ToString();
                    msResult.resultMsg = "保存成功！";
                    msResult.baseMeno1 = "0";
                    string allCategoryId = this.GetAllCategoryById(typeId.ToString());
                    msResult.baseMeno2 = allCategoryId;
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                    msResult.baseMeno1 = "0";
                    msResult.baseMeno2 = "-1111";
                }
                sbCmdText.Remove(0, sbCmdText.ToString().Length);
                sbCmdText = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                msResult.baseMeno1 = "0";
                msResult.baseMeno2 = "-1111";
            }
            return msResult;
        }
        /// <summary>
        /// Returns the comma-separated ids from the root down to category Id. The node's code is
        /// read, the whole live category table is loaded, and for each prefix of length 4, 8, 12 …
        /// the id of the row with exactly that code is appended. For code "00010002", the prefixes
        /// "0001" and "00010002" might give "5,12". A prefix with no live row is skipped without
        /// any marker.
        /// </summary>
        private string GetAllCategoryById(string Id)
        {
            string strReturnCategoryId = string.Empty;
            if (!string.IsNullOrEmpty(Id))
            {
                object o = DataAccessor.ExecuteScalar("select dic_a4_20 from dic_a4 where dic_a4_10=" + Id);
                string categoryCode = string.Empty;
                if (!(null == o))
                {
                    categoryCode = o.ToString();
                }
                StringBuilder sb = new StringBuilder();
                int n = categoryCode.Length;
                // GetCategoryTable("") loads every live category with no name filter, so this loop
                // scans the whole table once for each level.
                DataSet ds = this.GetCategoryTable("");
                for (int i = 4; i <= n; i += 4)
                {
                    string tmp = categoryCode.Substring(0, i);
                    for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                    {
                        // The cell holds a string object, so Equals compares text; codes must
                        // match exactly, with no padding or case change.
                        if (ds.Tables[0].Rows[j]["dic_a4_20"].Equals(tmp))
                        {
                            sb.Append(ds.Tables[0].Rows[j]["dic_a4_10"]).Append(",");
                            break;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    strReturnCategoryId = sb.ToString().TrimEnd(new char[] { ',' });
                }
            }
            return strReturnCategoryId;
        }
        /// <summary>
        /// Builds the stored full name: the parent's full name (DIC_A4_160) plus "-" plus this
        /// name, or the plain name when there is no parent or the parent's full name is empty.
        /// Parent "Furniture" and name "Chair" give "Furniture-Chair".
        /// </summary>
        private string buildSubCategoryLayChineseNameByUpTypeId(MsAssetType msAstType)
        {
            string sreturn = "";
            string updeptlaychinesename = getCategoryLayChineseNameById(msAstType.upTypeId);
            if (string.IsNullOrEmpty(updeptlaychinesename))
            {
                sreturn = msAstType.chineseName;
            }
            else
            {
                sreturn = updeptlaychinesename + "-" + msAstType.chineseName;
            }
            return sreturn;
        }
        /// <summary>
        /// Reads the stored full name (DIC_A4_160) of one category, returning "" for an empty or
        /// unknown id.
        /// </summary>
        private string getCategoryLayChineseNameById(string deptId)
        {
            string sreturn = "";
            if (string.IsNullOrEmpty(deptId))
                return sreturn;
            //根据id查询CategoryLayChineseName
            string sql = "SELECT dic_a4_160 AS LayChineseName FROM dic_a4 WHERE dic_a4_10='" + deptId + "'";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read() && null != reader[0])
                {
                    sreturn = reader["LayChineseName"].ToString();
                }
            }
            return sreturn;
        }
        /// <summary>
        /// Makes the next free child code under upTypeId. It finds the highest existing sibling
        /// code, soft-deleted rows included since no flag filter is applied, takes its last 4
        /// digits, adds 1 and appends the result to the parent code. Under parent "0001" with top
        /// sibling "00010007", the result is "00010008"; with no siblings it is "00010001".
        /// </summary>
        private string buildSubLayCodeByUpTypeId(string upTypeId)
        {
            string subLayCode = "";
            string upTypeLayCode = getAstTypeLayCodeById(upTypeId);
            int cLength = upTypeLayCode.Length;
            //根据父类别级别代码查询级别id
            string sql = "SELECT DIC_A4_20 AS MAXLAYCODE FROM DIC_A4 WHERE  DIC_A4_20 LIKE '" + upTypeLayCode.Replace("'", "''") + "%' AND LEN(DIC_A4_20)=" + (cLength + 4).ToString() + " ORDER BY DIC_A4_20 DESC";
            string maxLayCode = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read() && null != reader[0])
                {
                    maxLayCode = reader["MAXLAYCODE"].ToString();
                }
            }
            int intSerial = 1;
            string serial = string.Empty;
            //如果存在同级
            if (!string.IsNullOrEmpty(maxLayCode))
            {
                //Get The max no at the same level
                string subOldCode = maxLayCode.Substring(maxLayCode.Length - 4, 4);
                // Convert.ToInt32 requires the last segment to be digits; a code such as "00A1"
                // throws here.
                intSerial = Convert.ToInt32(subOldCode) + 1;
            }
            // The format pads to at least four digits (8 becomes "0008") but does not shorten
            // larger numbers.
            serial = string.Format("{0:0000}", intSerial);//Format to 4 locate string
            if (!string.IsNullOrEmpty(upTypeId))
            {
                subLayCode = upTypeLayCode + serial;
            }
            else
            {
                // With no parent, the empty parent code made the query scan root codes, so the
                // serial on its own is the new root code, for example "0013" after "0012".
                subLayCode = serial;
            }
            return subLayCode;
        }

        //Build The dept order no
        private string buildSubLayOrderNo(string upTypeId, string typeId)
        {
            // Returns the next order number among live siblings: the maximum DIC_A4_60, plus 1,
            // with typeId itself left out. When the siblings' maximum is 7, the result is "8", and
            // no siblings gives "1". Leaving typeId out means that on update a category's own
            // current number does not push it further down.
            string subOrderNo = "";
            string upTypeLayCode = getAstTypeLayCodeById(upTypeId);
            int cLength = upTypeLayCode.Length;
            string sql = string.Empty;
            if (string.IsNullOrEmpty(upTypeId))
            {
                sql = " SELECT MAX(DIC_A4_60) AS MAXORDER FROM DIC_A4 WHERE DIC_A4_110=0 AND LEN(DIC_A4_20)=4 AND DIC_A4_10<>" + typeId;
            }
            else
            {
                sql = " SELECT MAX(DIC_A4_60) AS MAXORDER FROM DIC_A4 WHERE DIC_A4_110=0 AND DIC_A4_20 LIKE '" + upTypeLayCode.Replace("'", "''") + "%'  AND LEN(DIC_A4_20)=" + (cLength + 4).ToString() + " AND DIC_A4_10<>" + typeId;
            }
            string maxOrder = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read() && null != reader[0])
                {
                    maxOrder = reader["MAXORDER"].ToString();
                }
            }
            // MAX over no rows still returns one row holding NULL, which reaches here as "" and
            // produces "1". A non-integer maximum would make int.Parse throw.
            if (string.IsNullOrEmpty(maxOrder))
            {
                subOrderNo = "1";
            }
            else
            {
                subOrderNo = (int.Parse(maxOrder) + 1).ToString();
            }
            return subOrderNo;
        }

        //update the other with the same pareant type
        private void updateSameLevelOrderNo(string upAstTypeId, string curTypeId, string orderNo)
        {
            // Opens a gap at orderNo for curTypeId. Live siblings whose order is at or above
            // orderNo are renumbered consecutively from orderNo+1 in their current order.
            // Requested 3 with siblings at 3, 5 and 9 gives 4, 5 and 6; siblings below 3 keep
            // their numbers. The updates are executed immediately, and a non-numeric orderNo
            // throws from Convert.ToInt32 to the caller.
            try
            {
                string upTypeLayCode = getAstTypeLayCodeById(upAstTypeId);
                int cLength = upTypeLayCode.Length;
                string sql = string.Empty;
                //Get Other sub
                if (string.IsNullOrEmpty(upAstTypeId))
                {
                    sql = "SELECT DIC_A4_10,DIC_A4_60 FROM DIC_A4 WHERE DIC_A4_110=0 AND DIC_A4_10<>" + curTypeId + " AND LEN(DIC_A4_20)=4  AND DIC_A4_60>=" + orderNo + " ORDER BY DIC_A4_60 ASC";
                }
                else
                {
                    // The child length is passed as the SQL expression "cLength+4", for example
                    // "8+4", which the server evaluates.
                    sql = "SELECT DIC_A4_10,DIC_A4_60 FROM DIC_A4 WHERE DIC_A4_110=0 AND DIC_A4_10<>" + curTypeId + " AND DIC_A4_20 LIKE '" + upTypeLayCode + "%' AND LEN(DIC_A4_20)=" + cLength + "+4  AND DIC_A4_60>=" + orderNo + " ORDER BY DIC_A4_60 ASC";
                }
                DataTable dtOthers = DataAccessor.ExecuteDataSet(sql).Tables[0];
                //find the order no >= this order field and update the order no
                int newOrder = Convert.ToInt32(orderNo);
                string cmdUpdateText = string.Empty;
                List<string> cmdText = new List<string>();
                if ((dtOthers != null) && (dtOthers.Rows.Count > 0))
                {
                    for (int i = 0; i < dtOthers.Rows.Count; i++)
                    {
                        newOrder++;
                        cmdUpdateText = "UPDATE DIC_A4 SET DIC_A4_60=" + newOrder + " WHERE DIC_A4_10=" + dtOthers.Rows[i]["DIC_A4_10"];
                        cmdText.Add(cmdUpdateText);
                    }

                    // All shift statements go to the list overload in one call; nothing runs when
                    // no sibling needs to move.
                    DataAccessor.ExecuteNonQuery(cmdText);
                }
                dtOthers = null;
                cmdText = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Updates a category. Its current row is loaded, and when the requested parent differs
        /// from the one implied by the stored code, a new code under the new parent is built.
        /// Statements are then queued in this order: full-name rewrites for the node and its
        /// subtree, the node's own UPDATE, and finally code rewrites for its descendants.
        /// Everything is sent with one ExecuteNonQuery. An unknown typeId makes msAstTypeModel
        /// null, which ends in "-990".
        /// </summary>
        private MsResult updateAstType(MsAssetType msAstType)
        {
            MsResult msResult = new MsResult();
            try
            {
                string typeId = msAstType.typeId;
                //base On typeId get the 
                MsAssetType msAstTypeModel = GetAstTypeObject(typeId, true);
                string proLayCode = msAstTypeModel.layCode;//get the layCode
                // The current parent is derived from the stored layer code, not taken from the
                // caller, so the comparison below detects a real move.
                string beginUpTypeId = getUpTypeIdBySubLayCode(proLayCode);
                string newAstTypeCode = "";
                if (beginUpTypeId != msAstType.upTypeId)//if the prent Type change
                    newAstTypeCode = buildSubLayCodeByUpTypeId(msAstType.upTypeId);
                //note In this case we not need check if the user Choose the children node(leaf node) as its parent.
                List<string> cmdText = new List<string>();
                StringBuilder sbCmdText = new StringBuilder();
                string newTypeChName = string.Empty;
                newTypeChName = buildSubCategoryLayChineseNameByUpTypeId(msAstType);
                // These rewrites are computed from the database as it is now, before any queued
                // statement runs, so they see the old names and codes.
                this.UpdateSubCategoryChineseName(ref cmdText,msAstType.typeId,newTypeChName);
                //DeptOrder
                string orderNo = msAstType.orderNo;
                if (string.IsNullOrEmpty(orderNo))
                {
                    orderNo = buildSubLayOrderNo(msAstType.upTypeId, typeId);
                }
                else
                {
                    // Sibling shifting runs immediately, outside the queued list, so it is already
                    // applied when the list executes.
                    updateSameLevelOrderNo(msAstType.upTypeId, msAstType.typeId, orderNo);
                }
                //Get the sql update
                sbCmdText.Append("UPDATE DIC_A4 SET DIC_A4_30='").Append(msAstType.typeCode.Replace("'", "''")).Append("',");
                if (!string.IsNullOrEmpty(newAstTypeCode))
                {
                    // DIC_A4_20 is set only when the parent changed; otherwise the code stays as
                    // it is and the descendants need no rewrite.
                    sbCmdText.Append("DIC_A4_20='").Append(newAstTypeCode.Replace("'", "''")).Append("',");
                }
                sbCmdText.Append("DIC_A4_40='").Append(msAstType.chineseName.Replace("'", "''")).Append("',");
                sbCmdText.Append("DIC_A4_60='").Append(orderNo).Append("',");
                sbCmdText.Append(" DIC_A4_70='").Append(msAstType.deprYear1.Replace("'", "''")).Append("',");
                sbCmdText.Append(" DIC_A4_80='").Append(msAstType.deprYear2.Replace("'", "''")).Append("',");
                sbCmdText.Append(" DIC_A4_90='").Append(msAstType.measureUnit.Replace("'", "''")).Append("',");
                sbCmdText.Append(" DIC_A4_100='").Append(msAstType.memo.Replace("'", "''")).Append("', ");
                sbCmdText.Append(" DIC_A4_120='").Append(msAstType.typeCode1.Replace("'", "''")).Append("', ");
                sbCmdText.Append(" DIC_A4_130='").Append(msAstType.typeCode2.Replace("'", "''")).Append("', ");
                sbCmdText.Append(" DIC_A4_140='").Append(msAstType.typeCode3.Replace("'", "''")).Append("', ");
                sbCmdText.Append(" DIC_A4_150='").Append(msAstType.typeCode4.Replace("'", "''")).Append("', ");
                // DIC_A4_160 is written again here with the same full name the queued rewrite gave
                // it, so either statement leaves the same value.
                sbCmdText.Append(" DIC_A4_160='").Append(newTypeChName.Replace("'", "''")).Append("', ");
                sbCmdText.Append(" DIC_A4_170=").Append(msAstType.depValueRate.Replace("'", "''")).Append(",");
                sbCmdText.Append(" DIC_A4_180='").Append(msAstType.depMethod.Replace("'", "''")).Append("', ");
                sbCmdText.Append(" DIC_A4_190='").Append(msAstType.str190.Replace("'", "''")).Append("', ");
                sbCmdText.Append(" DIC_A4_200='").Append(msAstType.str200.Replace("'", "''")).Append("', ");
                sbCmdText.Append(" DIC_A4_210='").Append(msAstType.str210.Replace("'", "''")).Append("', ");
                sbCmdText.Append(" DIC_A4_220='").Append(msAstType.str220.Replace("'", "''")).Append("', ");
                sbCmdText.Append(" DIC_A4_230='").Append(msAstType.str230.Replace("'", "''")).Append("' ");

                sbCmdText.Append("WHERE DIC_A4_10='").Append(typeId).Append("'");
                cmdText.Add(sbCmdText.ToString());
                sbCmdText.Remove(0, sbCmdText.ToString().Length);
                //When Modify the asset type need update asset level code
                //The level codes of sub located type need update
                if (!string.IsNullOrEmpty(newAstTypeCode))
                {
                    // Descendants keep their own trailing segments and only swap the old prefix
                    // proLayCode for the new code.
                    getSubTypesChangeSQL(ref cmdText, proLayCode, newAstTypeCode);
                }
                int returno = DataAccessor.ExecuteNonQuery(cmdText);
                if (returno > 0)
                {
                    msResult.resultNum = typeId;
                    msResult.resultMsg = "更新成功！";
                    //baseMeno1 means is has child 
                    newAstTypeCode = !string.IsNullOrEmpty(newAstTypeCode) ? newAstTypeCode : proLayCode;// is proLayCode is the old layCode
                    string isHasChild = "";
                    isHasChild = isHasChildType(newAstTypeCode) ? "1" : "0";
                    msResult.baseMeno1 = isHasChild;
                    //baseMeno2 means the parent id
                    string allCategoryId = this.GetAllCategoryById(typeId);
                    msResult.baseMeno2 = allCategoryId;
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "更新失败！";
                    msResult.baseMeno1 = "0";
                    msResult.baseMeno2 = "-1111";
                }
                msAstTypeModel = null;
                sbCmdText = null;
                cmdText = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                msResult.baseMeno1 = "0";
                msResult.baseMeno2 = "-1111";
            }
            return msResult;
        }

        /// <summary>
        /// 同时更新下级资产类别的中文名称
        /// </summary>
        /// <param name="lstCmdText"></param>
        /// <param name="oleDeptId"></param>
        /// <param name="newDeptChName"></param>
        private void UpdateSubCategoryChineseName(ref List<string> lstCmdText, string oleDeptId, string newDeptChName)
        {
            // Queues UPDATEs that rebuild the stored full name (dic_a4_160) for a category and
            // every row under it, soft-deleted ones included. Rows are sorted by code, so row 0 is
            // the category itself; its old full name and code become the reference. An unknown id
            // leaves the table empty and Rows[0] throws, which the caller's catch turns into
            // "-990".
            string sql = " select dic_a4_10,dic_a4_40,dic_a4_20,dic_a4_160 from dic_a4 where dic_a4_20 like (select dic_a4_20 from dic_a4 where dic_a4_10=" + oleDeptId + ")+'%'  order by dic_a4_20 ";
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            if (ds != null && ds.Tables.Count>0)
            {
                string cmdText = string.Empty;
                string newDeptChNameLayer = string.Empty;
                string oleLayChineseName = ds.Tables[0].Rows[0]["dic_a4_160"].ToString();
                string oleCategoryLayCode = ds.Tables[0].Rows[0]["dic_a4_20"].ToString();
                foreach (DataRow drTemp in ds.Tables[0].Rows)//修改层级信息
                {
                    if (oleDeptId != drTemp["dic_a4_10"].ToString())
                    {
                        if (!string.IsNullOrEmpty(drTemp["dic_a4_160"].ToString()))
                        {
                            // A descendant's full name is expected to begin with the old full
                            // name, and this cuts that part off; old "Furniture" and child
                            // "Furniture-Chair" leave "-Chair".
                            string tempString = drTemp["dic_a4_160"].ToString().Substring(oleLayChineseName.Length);

                            // When the leftover already starts with "-", the new name is simply
                            // prepended: new "Office-Furniture" gives "Office-Furniture-Chair".
                            // Otherwise a "-" is inserted between them.
                            if (tempString.IndexOf('-') == 0)
                            {
                                newDeptChNameLayer = newDeptChName + drTemp["dic_a4_160"].ToString().Substring(oleLayChineseName.Length);
                                cmdText = "update dic_a4 set dic_a4_160='" + newDeptChNameLayer + "' where dic_a4_10=" + drTemp["dic_a4_10"].ToString();
                                lstCmdText.Add(cmdText);
                            }
                            else
                            {
                                newDeptChNameLayer = newDeptChName + "-" + drTemp["dic_a4_160"].ToString().Substring(oleLayChineseName.Length);
                                cmdText = "update dic_a4 set dic_a4_160='" + newDeptChNameLayer + "' where dic_a4_10=" + drTemp["dic_a4_10"].ToString();
                                lstCmdText.Add(cmdText);
                            }
                        }
                        else
                        {
                            // With no stored full name, the name is rebuilt from the code by
                            // walking the ancestors from nearest to farthest, stopping the
                            // collection at the edited node.
                            string layCode = drTemp["dic_a4_20"].ToString();
                            string tempLayCodeOne = string.Empty; 
                            string tempLayCodeTwo = string.Empty;
                            // Example with node "0001" and child "000100020003": i=1 gives
                            // "00010002", and its name "Desks" is collected as "Desks-". i=2 gives
                            // "0001", the node, which sets the result to new + "-Desks-" + the
                            // child's own name. i=3 gives "", which is skipped.
                            for (int i = 1; i <= layCode.Length / 4; i++)
                            {
                                tempLayCodeOne = layCode.Substring(0, layCode.Length-i*4);
                                string strTempA4One = string.Empty;
                                if (tempLayCodeOne != oleCategoryLayCode && tempLayCodeOne.Length>=4)
                                {
                                    // Ancestor names are looked up only among the rows loaded for
                                    // this subtree, using their plain name (dic_a4_40).
                                    strTempA4One = ds.Tables[0].Select("dic_a4_20='" + tempLayCodeOne + "'")[0]["dic_a4_40"].ToString();
                                    tempLayCodeTwo = strTempA4One + "-" + tempLayCodeTwo;
                                }
                                else if (tempLayCodeOne == oleCategoryLayCode)
                                {
                                    newDeptChNameLayer = newDeptChName + "-" + tempLayCodeTwo + drTemp["dic_a4_40"].ToString();
                                }
                               
                            }
                            cmdText = "update dic_a4 set dic_a4_160='" + newDeptChNameLayer + "' where dic_a4_10=" + drTemp["dic_a4_10"].ToString();
                            lstCmdText.Add(cmdText);
                        }
                    }
                    else
                    {
                        // The node itself simply takes the new full name as built by the caller.
                        newDeptChNameLayer = newDeptChName;
                        cmdText = "update dic_a4 set dic_a4_160='" + newDeptChNameLayer + "' where dic_a4_10=" + drTemp["dic_a4_10"].ToString();
                        lstCmdText.Add(cmdText);
                    }
                }
            }
        }

        //根据资产类别层级代码得到资产类别ID
        private string getUpTypeIdBySubLayCode(string subLayCode)
        {
            // Returns the id of the category whose code is subLayCode without its last 4
            // characters, or "" when the code is empty or no such row exists. For "00010002" it
            // looks up "0001". A root code yields an empty parent code, which normally matches
            // nothing. A code shorter than 4 characters makes Substring throw.
            string upTypeId = "";
            if (string.IsNullOrEmpty(subLayCode))
                return upTypeId;
            //根据资产类别层级代码得到资产类别ID
            string upLayCode = subLayCode.Substring(0, subLayCode.Length - 4);
            string sql = "SELECT DIC_A4_10 AS TYPEID FROM DIC_A4 WHERE DIC_A4_20='" + upLayCode.Replace("'", "''") + "'";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read() && null != reader[0])
                {
                    upTypeId = reader["TYPEID"].ToString();
                }
            }
            return upTypeId;
        }
        /// <summary>
        /// 得到资产类型级别代码变更sql
        /// </summary>
        /// <param name="lstCmdText"></param>
        /// <param name="oriAstTypeCode"></param>
        /// <param name="newAstTypeCode"></param>
        private void getSubTypesChangeSQL(ref List<string> lstCmdText, string oriAstTypeCode, string newAstTypeCode)
        {
            // Queues one UPDATE for each descendant of oriAstTypeCode (every row with a longer
            // code under that prefix, any flag), replacing the old prefix with newAstTypeCode. Old
            // "0001", new "00030004" and descendant "000100020003" give "000300040002 0003"
            // joined, that is "0003000400020003". Each statement targets its own id, so the DESC
            // reading order does not change the result.
            int origCode = oriAstTypeCode.Length;
            ////根据父类别级别代码查询下属子类别
            string sql = "SELECT DIC_A4_10 AS ASTTYPEID,DIC_A4_20 AS LAYCODE FROM DIC_A4 WHERE DIC_A4_20 LIKE '" + oriAstTypeCode.Replace("'", "''") + "%' AND LEN(DIC_A4_20)>"+origCode+" ORDER BY DIC_A4_20 DESC";
            string reLayCode = "";
            string cmdText = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    reLayCode = newAstTypeCode + reader["LAYCODE"].ToString().Substring(origCode);
                    cmdText = "UPDATE DIC_A4 SET DIC_A4_20='" + reLayCode.Replace("'", "''") + "' WHERE DIC_A4_10='" + reader["ASTTYPEID"].ToString() + "'";//更新层级代码
                    lstCmdText.Add(cmdText);
                }
            }
        }
        /// <summary>
        ///获取资产类别表 SQL
        /// </summary>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        public DataSet GetCategoryTable(string categoryName)
        {
            // Returns a DataSet of live categories with an isParent count of live descendants,
            // sorted by code and then by order so that parents come before their subtrees. When
            // categoryName is set, only the categories whose name contains it and all of their
            // ancestors are kept, so a tree view still shows the path down to each match. An empty
            // name returns the whole live table, which is how GetAllCategoryById uses it.
            DataSet tmpDataSet = new DataSet();
            string whereSql = string.Empty;
            Hashtable htCode = new Hashtable();
            string categoryCode = string.Empty;
            if (!string.IsNullOrEmpty(categoryName))
            {
                StringBuilder sbFindSql = new StringBuilder();
                sbFindSql.Append(" SELECT DIC_A4_20 ");
                sbFindSql.Append(" FROM DIC_A4 ");
                sbFindSql.Append(" WHERE DIC_A4_110 = 0 AND DIC_A4_40 LIKE '%").Append(categoryName.Replace("'", "''")).Append("%'");
                using (IDataReader reader = DataAccessor.ExecuteReader(sbFindSql.ToString()))
                {
                    while (reader.Read())
                    {
                        getUpAllLevelCode(reader["DIC_A4_20"].ToString(), ref htCode);
                    }
                }
                if (htCode != null && htCode.Count > 0)
                {
                    foreach (DictionaryEntry kvCode in htCode)
                    {
                        categoryCode = categoryCode + "'" + kvCode.Key.ToString() + "',";
                    }
                    categoryCode = categoryCode.TrimEnd(new char[] { ',' });
                }
            }
            // If the name matches nothing, no IN filter is added, so the whole table is returned
            // rather than an empty one.
            if (!string.IsNullOrEmpty(categoryCode))
            {
                whereSql = " and M.DIC_A4_110 = 0 and M.DIC_A4_20 IN (" + categoryCode.ToString() + ")";
            }
            string sql = " SELECT M.DIC_A4_10,M.DIC_A4_20,M.DIC_A4_40,M.dic_a4_60 , (SELECT COUNT(A.DIC_A4_10) FROM DIC_A4 A WHERE A.DIC_A4_20 LIKE M.DIC_A4_20+'%'  AND LEN(A.DIC_A4_20)>LEN(M.DIC_A4_20) AND  A.DIC_A4_110=0) AS isParent  FROM DIC_A4 M where  M.DIC_A4_110=0 " + whereSql + " ORDER BY M.DIC_A4_20, M.DIC_A4_60 asc";
            tmpDataSet = DataAccessor.ExecuteDataSet(sql);
            return tmpDataSet;
        }
        /// <summary>
        ///  得到下属资产类别
        /// </summary>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        public DataSet GetSubAllCategoryById(string categoryId)
        {
            // Returns the id and name of a live category and every live descendant, because the
            // prefix LIKE includes the node itself. An empty id returns null, not an empty
            // DataSet. categoryId is spliced unquoted; an unknown id makes the subquery NULL,
            // NULL+'%' matches nothing, and the DataSet comes back with no rows.
            DataSet ds = new DataSet();
            if (string.IsNullOrEmpty(categoryId))
                return null;
            StringBuilder sbCategory = new StringBuilder();
            sbCategory.Append(" SELECT DIC_A4_10 AS CATEGORYID,DIC_A4_40 AS CATEGORYNAME ");
            sbCategory.Append(" FROM DIC_A4 WHERE DIC_A4_110=0 AND DIC_A4_20 LIKE (SELECT DIC_A4_20 FROM DIC_A4 WHERE DIC_A4_10=");
            sbCategory.Append(categoryId).Append(")+'%' ");
            ds = DataAccessor.ExecuteDataSet(sbCategory.ToString());
            return ds;
        }  
        //获得下级分类IDs
        public DataSet GetSubAllCategoryById(string categoryId, string queryText)
        {
            // Same subtree query, further narrowed to rows whose own name contains queryText.
            // Unlike GetSubCategoryById, the ancestors of matches are not added back, so the
            // result can contain disconnected nodes.
            DataSet ds = new DataSet();
            if (string.IsNullOrEmpty(categoryId))
                return null;
            string sqlWhere = string.Empty;
            if (!string.IsNullOrEmpty(queryText))
            {
                sqlWhere = sqlWhere + " AND DIC_A4_40 LIKE '%" + queryText.Replace("'", "''") + "%' ";
            }
            StringBuilder sbCategory = new StringBuilder();
            sbCategory.Append(" SELECT DIC_A4_10 AS CATEGORYID,DIC_A4_40 AS CATEGORYNAME ");
            sbCategory.Append(" FROM DIC_A4 WHERE DIC_A4_110=0 AND DIC_A4_20 LIKE (SELECT DIC_A4_20 FROM DIC_A4 WHERE DIC_A4_10=");
            sbCategory.Append(categoryId).Append(")+'%' ");
            sbCategory.Append(sqlWhere);
            ds = DataAccessor.ExecuteDataSet(sbCategory.ToString());
            return ds;
        }
        //获得下级分类IDs
        public string GetSubCategoryById(string categoryId, string queryText)
        {
            // Returns the live subtree of categoryId as "id,name,code" entries joined by "|", for
            // example "5,Furniture,0001|12,Chairs,00010002". The root id must itself be live, or
            // nothing matches. When queryText is set, only subtree rows that match, or that are
            // ancestors of a match anywhere in the table, are kept. With no match the result is
            // "". An empty id returns null.
            string strReturnCategoryId = string.Empty;
            Hashtable hasKV = new Hashtable();
            if (string.IsNullOrEmpty(categoryId))
                return null;
            string sqlWhere = string.Empty;
            StringBuilder sbCategory = new StringBuilder();
            sbCategory.Append(" SELECT DIC_A4_10,DIC_A4_20,DIC_A4_40 FROM DIC_A4 WHERE  DIC_A4_110 = 0 and DIC_A4_20 like ");
            sbCategory.Append(" (SELECT DIC_A4_20 FROM DIC_A4 WHERE DIC_A4_110 = 0 AND DIC_A4_10 = ").Append(categoryId).Append(")+'%' ");
            sbCategory.Append(sqlWhere);
            DataSet ds = DataAccessor.ExecuteDataSet(sbCategory.ToString());
            // Clone copies only the columns, so dtCategory starts empty and receives the filtered
            // rows below.
            DataTable dtCategory = ds.Tables[0].Clone();
            if (!string.IsNullOrEmpty(queryText))
            {
                StringBuilder sbFindSql = new StringBuilder();
                sbFindSql.Append(" SELECT DIC_A4_20 ");
                sbFindSql.Append(" FROM DIC_A4 ");
                sbFindSql.Append(" WHERE DIC_A4_110 = 0 AND DIC_A4_40 LIKE '%").Append(queryText.Replace("'", "''")).Append("%'");
                using (IDataReader reader = DataAccessor.ExecuteReader(sbFindSql.ToString()))
                {
                    while (reader.Read())
                    {
                        getUpAllLevelCode(reader["DIC_A4_20"].ToString(), ref hasKV);
                    }
                }
                string Codes = string.Empty;
                if (hasKV != null && hasKV.Count > 0)
                {
                    foreach (DictionaryEntry kvCode in hasKV)
                    {
                        Codes = Codes + "'" + kvCode.Key.ToString() + "',";
                    }
                    Codes = Codes.TrimEnd(new char[] { ',' });
                }
                // The ancestor set can include codes outside this subtree; Select on the subtree
                // table quietly drops them. An empty set skips Select entirely and keeps no rows.
                DataRow[] drs = string.IsNullOrEmpty(Codes) ? new DataRow[0] : ds.Tables[0].Select("DIC_A4_20 in (" + Codes + ")");
                foreach (DataRow dr in drs)
                {
                    dtCategory.Rows.Add(dr.ItemArray);
                }
            }
            else
            {
                dtCategory = ds.Tables[0];
            }
            if (dtCategory != null && dtCategory.Rows.Count > 0)
            {
                foreach (DataRow dr in dtCategory.Rows)
                {
                    strReturnCategoryId += dr["DIC_A4_10"].ToString() + "," + dr["DIC_A4_40"].ToString() + "," + dr["DIC_A4_20"].ToString() + "|";
                }
            }
            // Names and codes are joined without escaping, so the ',' and '|' separators only
            // split cleanly when names contain neither.
            return strReturnCategoryId.TrimEnd(new char[] { '|' });
        }
        /// <summary>
        /// Adds every 4-character prefix of deptCode to the table, keyed by the prefix itself, so
        /// repeated calls for many matches merge into one set without duplicates. "000100020005"
        /// adds "0001", "00010002" and "000100020005". Leftover characters beyond a multiple of 4
        /// are not treated as a level.
        /// </summary>
        private void getUpAllLevelCode(string deptCode, ref Hashtable codeHashtable)
        {
            if (!string.IsNullOrEmpty(deptCode))
            {
                string tempDeptCode = string.Empty;
                int n = deptCode.Length / 4;
                for (int i = 1; i <= n; i++)
                {
                    tempDeptCode = deptCode.Substring(0, i * 4);
                    if (!codeHashtable.ContainsKey(tempDeptCode))
                    {
                        codeHashtable[tempDeptCode] = tempDeptCode;
                    }
                }
            }
        }
        //获得下级地点IDs
        public string GetSubAddressById(string addressId, string queryText)
        {
            // Place counterpart of GetSubCategoryById over DIC_A5, where DIC_A5_60 = 0 marks live
            // rows and DIC_A5_40 is the name. It returns "id,name,code|…", null for an empty id,
            // and "" when queryText matches nothing.
            string strReturnAddressId = string.Empty;
            Hashtable hasKV = new Hashtable();
            if (string.IsNullOrEmpty(addressId))
                return null;
            string sqlWhere = string.Empty;
            StringBuilder sbAddress = new StringBuilder();
            sbAddress.Append(" SELECT DIC_A5_10,DIC_A5_20,DIC_A5_40 FROM DIC_A5 WHERE  DIC_A5_60=0 AND DIC_A5_20 like ");
            sbAddress.Append(" (SELECT DIC_A5_20 FROM DIC_A5 WHERE DIC_A5_60 = 0 AND DIC_A5_10 = ").Append(addressId).Append(")+'%' ");
            sbAddress.Append(sqlWhere);
            DataSet ds = DataAccessor.ExecuteDataSet(sbAddress.ToString());
            DataTable dtAddress = ds.Tables[0].Clone();
            if (!string.IsNullOrEmpty(queryText))
            {
                StringBuilder sbFindSql = new StringBuilder();
                sbFindSql.Append(" SELECT DIC_A5_20 ");
                sbFindSql.Append(" FROM DIC_A5 ");
                sbFindSql.Append(" WHERE DIC_A5_60 = 0 AND DIC_A5_40 LIKE '%").Append(queryText.Replace("'", "''")).Append("%'");
                using (IDataReader reader = DataAccessor.ExecuteReader(sbFindSql.ToString()))
                {
                    while (reader.Read())
                    {
                        getUpAllLevelCode(reader["DIC_A5_20"].ToString(), ref hasKV);
                    }
                }
                string Codes = string.Empty;
                if (hasKV != null && hasKV.Count > 0)
                {
                    foreach (DictionaryEntry kvCode in hasKV)
                    {
                        Codes = Codes + "'" + kvCode.Key.ToString() + "',";
                    }
                    Codes = Codes.TrimEnd(new char[] { ',' });
                }
                DataRow[] drs = string.IsNullOrEmpty(Codes) ? new DataRow[0] : ds.Tables[0].Select("DIC_A5_20 in (" + Codes + ")");
                foreach (DataRow dr in drs)
                {
                    dtAddress.Rows.Add(dr.ItemArray);
                }
            }
            else
            {
                dtAddress = ds.Tables[0];
            }
            if (dtAddress != null && dtAddress.Rows.Count > 0)
            {
                foreach (DataRow dr in dtAddress.Rows)
                {
                    strReturnAddressId += dr["DIC_A5_10"].ToString() + "," + dr["DIC_A5_40"].ToString() + "," + dr["DIC_A5_20"].ToString() + "|";
                }
            }
            return strReturnAddressId.TrimEnd(new char[] { '|' });
        }
        #endregion

        /// <summary>
        /// Returns the DIC_B1 column-setting rows whose DIC_B1_30 is not NULL. msquery.queryText is
        /// appended raw after that condition, so it must start with a connector such as " AND …",
        /// and its $$tableName$$ and $$filedName$$ placeholders are replaced with DIC_B1_20 and
        /// DIC_B1_50. Errors are rethrown to the caller.
        /// </summary>
        public DataTable GetAllTableInfo(MsQuery msquery)
        {
            DataTable dt = new System.Data.DataTable();
            try
            {
                string where = " DIC_B1_30 IS NOT NULL ";
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    where += msquery.queryText;
                    where = where.Replace("$$tableName$$", "DIC_B1_20");
                    where = where.Replace("$$filedName$$", "DIC_B1_50");
                }
                StringBuilder sql = new StringBuilder();
                sql.Append(" SELECT DIC_B1_10, DIC_B1_20, DIC_B1_30, DIC_B1_40, DIC_B1_50, DIC_B1_60, ");
                sql.Append(" DIC_B1_70, DIC_B1_80,  ");
                // Each flag column is normalised to '1' or '0': only '1' stays '1', and '', other
                // text and NULL (which falls to ELSE) all become '0'.
                sql.Append(" CASE DIC_B1_90 WHEN '' THEN '0'  WHEN null  THEN '0' WHEN '1' THEN '1' ELSE '0' END AS DIC_B1_90,");
                sql.Append(" CASE DIC_B1_100 WHEN '' THEN '0'  WHEN null  THEN '0' WHEN '1' THEN '1' ELSE '0' END AS DIC_B1_100,");
                sql.Append(" CASE DIC_B1_110 WHEN '' THEN '0'  WHEN null  THEN '0' WHEN '1' THEN '1' ELSE '0' END AS DIC_B1_110,");
                sql.Append(" CASE DIC_B1_120 WHEN '' THEN '0'  WHEN null  THEN '0' WHEN '1' THEN '1' ELSE '0' END AS DIC_B1_120,");
                ///DIC_B1_90，DIC_B1_100，DIC_B1_110,DIC_B1_120，DIC_B1_150,DIC_B1_240,DIC_B1_260,DIC_B1_270,DIC_B1_280 业务规则为空将其改为0
                sql.Append(" DIC_B1_130, DIC_B1_140, DIC_B1_160, DIC_B1_170, DIC_B1_180, ");
                sql.Append(" CASE DIC_B1_150 WHEN '' THEN '0'  WHEN null  THEN '0' WHEN '1' THEN '1' ELSE '0' END AS DIC_B1_150,");
                sql.Append(" CASE DIC_B1_190 WHEN '' THEN '0'  WHEN null  THEN '0' WHEN '1' THEN '1' ELSE '0' END AS DIC_B1_190,");
                sql.Append(" DIC_B1_200, DIC_B1_210, DIC_B1_220, DIC_B1_230,DIC_B1_250, ");
                sql.Append(" CASE DIC_B1_240 WHEN '' THEN '0'  WHEN null  THEN '0' WHEN '1' THEN '1' ELSE '0' END AS DIC_B1_240,");
                sql.Append(" CASE DIC_B1_260 WHEN '' THEN '0'  WHEN null  THEN '0' WHEN '1' THEN '1' ELSE '0' END AS DIC_B1_260,");
                sql.Append(" CASE DIC_B1_270 WHEN '' THEN '0'  WHEN null  THEN '0' WHEN '1' THEN '1' ELSE '0' END AS DIC_B1_270,");
                sql.Append(" CASE DIC_B1_280 WHEN '' THEN '0'  WHEN null  THEN '0' WHEN '1' THEN '1' ELSE '0' END AS DIC_B1_280,");
                sql.Append(" DIC_B1_290, DIC_B1_300, DIC_B1_310, DIC_B1_320, DIC_B1_330 ");
                sql.Append(" FROM DIC_B1 WHERE ").Append(where);
                dt = DataAccessor.ExecuteDataSet(sql.ToString()).Tables[0];
                sql.Clear();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public string GetAllTableInfoSQL(MsQuery msquery)
        {
            // Always returns null.
            return null;
        }
        /// <summary>
        /// Sets one flag column of one DIC_B1 row. The column name comes from baseMeno2 and the
        /// value from baseMeno1, and assetDictId selects the row. resultNum is "1" with a
        /// shown/hidden message chosen by whether baseMeno1 is "1", "-1" when the column name is
        /// rejected or no row changes, and "-990" on an exception.
        /// </summary>
        public Callemex.Message.MsResult ModifayShowState(Callemex.Asm.Message.MsAssetDict filedObj)
        {
            Callemex.Message.MsResult msResult = new MsResult();
            try
            {
                // The column name is placed into the SQL as an identifier and cannot be quoted
                // like a value, so only letters, digits and underscores are accepted. This also
                // keeps { and } out of the string later passed to string.Format.
                if (!System.Text.RegularExpressions.Regex.IsMatch(filedObj.baseMeno2 ?? "", "^[A-Za-z0-9_]+$"))
                {
                    msResult.resultNum = "-1"; msResult.resultMsg = "状态更改失败！";
                    return msResult;
                }
                // The value goes through sqlText and sits inside quotes; assetDictId is inserted
                // unquoted and must be numeric text.
                string strSql = string.Format("update DIC_B1 set " + filedObj.baseMeno2 + " = '{0}' where DIC_B1_10 = {1}", sqlText(filedObj.baseMeno1), filedObj.assetDictId);
                int num = DataAccessor.ExecuteNonQuery(strSql);
                if (0 < num)
                {
                    string isShowTxt = string.Empty;
                    if (filedObj.baseMeno1 == "1") { isShowTxt = "当前状态更改为显示!"; } else { isShowTxt = "当前状态更改为隐藏!"; } 
                    msResult.resultNum = "1";
                    msResult.resultMsg = isShowTxt;
                }
                else { msResult.resultNum = "-1"; msResult.resultMsg = "状态更改失败！"; }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// Loads one DIC_B1 row into an MsAssetDict. Unlike GetAllTableInfo, the flag columns only
        /// turn NULL into 0, so an empty string stays empty here. When several rows match, the last
        /// one wins; when none matches, the object keeps its default field values. Errors are
        /// rethrown.
        /// </summary>
        public MsAssetDict GetFiledObj(string dicId)
        {
            Callemex.Asm.Message.MsAssetDict filedObj = new MsAssetDict();
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" SELECT DIC_B1_10, DIC_B1_20, DIC_B1_30, DIC_B1_40, DIC_B1_50, DIC_B1_60, ");
                sql.Append(" DIC_B1_70, DIC_B1_80, isnull(DIC_B1_90,0) AS DIC_B1_90, isnull(DIC_B1_100,0) AS DIC_B1_100,");
                sql.Append(" isnull(DIC_B1_110,0) AS DIC_B1_110, isnull(DIC_B1_120,0) AS DIC_B1_120, ");
                sql.Append(" isnull(DIC_B1_130,0) AS DIC_B1_130,DIC_B1_140, isnull(DIC_B1_150,0) AS DIC_B1_150, ");
                sql.Append(" DIC_B1_160, DIC_B1_170, DIC_B1_180, isnull(DIC_B1_190,0) AS DIC_B1_190, ");
                sql.Append(" DIC_B1_200, DIC_B1_210, DIC_B1_220, DIC_B1_230, isnull(DIC_B1_240,0) AS DIC_B1_240, ");
                sql.Append(" DIC_B1_250, isnull(DIC_B1_260,0) AS DIC_B1_260, isnull(DIC_B1_270,0) AS DIC_B1_270, ");
                sql.Append(" isnull(DIC_B1_280,0) AS DIC_B1_280, DIC_B1_290, DIC_B1_300, ");
                sql.Append(" DIC_B1_310, DIC_B1_320, DIC_B1_330");
                sql.Append(" FROM DIC_B1 WHERE DIC_B1_10=").Append(dicId);
                DataTable dt = DataAccessor.ExecuteDataSet(sql.ToString()).Tables[0];
                sql.Clear();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    filedObj.assetDictId = dt.Rows[i]["DIC_B1_10"].ToString();
                    filedObj.tableName = dt.Rows[i]["DIC_B1_20"].ToString();
                    filedObj.columnName = dt.Rows[i]["DIC_B1_30"].ToString();
                    filedObj.initChineseName = dt.Rows[i]["DIC_B1_40"].ToString();
                    filedObj.chineseName = dt.Rows[i]["DIC_B1_50"].ToString();
                    filedObj.engName = dt.Rows[i]["DIC_B1_60"].ToString();
                    filedObj.columnType = dt.Rows[i]["DIC_B1_70"].ToString();
                    filedObj.columnDisplayName = dt.Rows[i]["DIC_B1_80"].ToString();
                    filedObj.isView = dt.Rows[i]["DIC_B1_90"].ToString();
                    filedObj.isViewControl = dt.Rows[i]["DIC_B1_100"].ToString();
                    filedObj.isOutput = dt.Rows[i]["DIC_B1_110"].ToString();
                    filedObj.isListView = dt.Rows[i]["DIC_B1_120"].ToString();
                    filedObj.sequence = dt.Rows[i]["DIC_B1_130"].ToString();
                    filedObj.importChineseName = dt.Rows[i]["DIC_B1_140"].ToString();
                    filedObj.importIsEffect = dt.Rows[i]["DIC_B1_150"].ToString();
                    filedObj.importSequence = dt.Rows[i]["DIC_B1_160"].ToString();
                    filedObj.tempTableName = dt.Rows[i]["DIC_B1_170"].ToString();
                    filedObj.tempTableColumnName = dt.Rows[i]["DIC_B1_180"].ToString();
                    filedObj.isRelationTable = dt.Rows[i]["DIC_B1_190"].ToString();
                    filedObj.relationTableName = dt.Rows[i]["DIC_B1_200"].ToString();
                    filedObj.relationFieldId = dt.Rows[i]["DIC_B1_210"].ToString();
                    filedObj.relationFieldName = dt.Rows[i]["DIC_B1_220"].ToString();
                    filedObj.relationTableByname = dt.Rows[i]["DIC_B1_230"].ToString();
                    filedObj.isDisplay = dt.Rows[i]["DIC_B1_240"].ToString();
                    filedObj.displayWidth = dt.Rows[i]["DIC_B1_250"].ToString();
                    filedObj.isLabelField = dt.Rows[i]["DIC_B1_260"].ToString();
                    filedObj.isStockExcelField = dt.Rows[i]["DIC_B1_270"].ToString();
                    filedObj.isPrintCard = dt.Rows[i]["DIC_B1_280"].ToString();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return filedObj;
        }

        /// <summary>
        /// Writes every editable DIC_B1 column of the row assetDictId. Each value passes through
        /// sqlText and is quoted, including the int340–int370 fields. DIC_B1_20, 30, 40 and 60 are
        /// never changed. inum mirrors resultNum: 1 for saved, -1 for no row changed, -999 for an
        /// exception.
        /// </summary>
        public MsResult UpdateDict(MsAssetDict filedObj)
        {
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" UPDATE DIC_B1 SET ");
                sql.Append(" DIC_B1_50='").Append(sqlText(filedObj.chineseName)).Append("',");
                sql.Append(" DIC_B1_70='").Append(sqlText(filedObj.columnType)).Append("',");
                sql.Append(" DIC_B1_80='").Append(sqlText(filedObj.columnDisplayName)).Append("',");
                sql.Append(" DIC_B1_90='").Append(sqlText(filedObj.isView)).Append("',");
                sql.Append(" DIC_B1_100='").Append(sqlText(filedObj.isViewControl)).Append("',");
                sql.Append(" DIC_B1_110='").Append(sqlText(filedObj.isOutput)).Append("',");
                sql.Append(" DIC_B1_120='").Append(sqlText(filedObj.isListView)).Append("',");
                sql.Append(" DIC_B1_130='").Append(sqlText(filedObj.sequence)).Append("',");
                /////导入导出字段////////////
                sql.Append(" DIC_B1_140='").Append(sqlText(filedObj.importChineseName)).Append("',");
                sql.Append(" DIC_B1_150='").Append(sqlText(filedObj.importIsEffect)).Append("',");
                sql.Append(" DIC_B1_160='").Append(sqlText(filedObj.importSequence)).Append("',");
                sql.Append(" DIC_B1_170='").Append(sqlText(filedObj.tempTableName)).Append("',");
                sql.Append(" DIC_B1_180='").Append(sqlText(filedObj.tempTableColumnName)).Append("',");
                sql.Append(" DIC_B1_190='").Append(sqlText(filedObj.isRelationTable)).Append("',");
                sql.Append(" DIC_B1_200='").Append(sqlText(filedObj.relationTableName)).Append("',");
                sql.Append(" DIC_B1_210='").Append(sqlText(filedObj.relationFieldId)).Append("',");
                sql.Append(" DIC_B1_220='").Append(sqlText(filedObj.relationFieldName)).Append("',");
                sql.Append(" DIC_B1_230='").Append(sqlText(filedObj.relationTableByname)).Append("',");
                sql.Append(" DIC_B1_240='").Append(sqlText(filedObj.isDisplay)).Append("',");
                sql.Append(" DIC_B1_250='").Append(sqlText(filedObj.displayWidth)).Append("',");
                sql.Append(" DIC_B1_260='").Append(sqlText(filedObj.isLabelField)).Append("',");
                sql.Append(" DIC_B1_270='").Append(sqlText(filedObj.isStockExcelField)).Append("',");
                sql.Append(" DIC_B1_280='").Append(sqlText(filedObj.isPrintCard)).Append("',");
                sql.Append(" DIC_B1_290='").Append(sqlText(filedObj.str290)).Append("',");
                sql.Append(" DIC_B1_300='").Append(sqlText(filedObj.str300)).Append("',");
                sql.Append(" DIC_B1_310='").Append(sqlText(filedObj.str310)).Append("',");
                sql.Append(" DIC_B1_320='").Append(sqlText(filedObj.str320)).Append("',");
                sql.Append(" DIC_B1_330='").Append(sqlText(filedObj.str330)).Append("',");
                sql.Append(" DIC_B1_340='").Append(sqlText(filedObj.int340)).Append("',");
                sql.Append(" DIC_B1_350='").Append(sqlText(filedObj.int350)).Append("',");
                sql.Append(" DIC_B1_360='").Append(sqlText(filedObj.int360)).Append("',");
                sql.Append(" DIC_B1_370='").Append(sqlText(filedObj.int370)).Append("',");
                sql.Append(" DIC_B1_380='").Append(sqlText(filedObj.str380)).Append("',");
                sql.Append(" DIC_B1_390='").Append(sqlText(filedObj.str390)).Append("',");
                sql.Append(" DIC_B1_400='").Append(sqlText(filedObj.str400)).Append("',");
                sql.Append(" DIC_B1_410='").Append(sqlText(filedObj.str410)).Append("',");
                sql.Append(" DIC_B1_420='").Append(sqlText(filedObj.str420)).Append("' ");
                sql.Append(" WHERE DIC_B1_10=").Append(filedObj.assetDictId);
                int returno = DataAccessor.ExecuteNonQuery(sql.ToString());
                if (returno > 0)
                {
                    msResult.inum = 1;
                    msResult.resultNum = "1";
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.inum = -1;
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.inum = -999;
                msResult.resultNum = "-999";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        public MsResult UpdateDict(string id, string str40,string str140)
        {
            // Always returns null.
            return null;
        }
        /// <summary>
        /// Turns any value into quoted-literal text: null becomes "", and apostrophes are doubled,
        /// so a'b becomes a''b, ready to sit between single quotes in SQL.
        /// </summary>
        private static string sqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
        public bool ClearASM()
        {
            // Always returns true without touching the database.
            return true;
        }

        #region 会计主体设置

        /// <summary>
        /// Returns live departments (DIC_H2_70 = '0') for export, with the alias names as column
        /// headers. Two BAS_A1 lookups resolve the classification codes in DIC_H2_150 and
        /// DIC_H2_160. The rows are not ordered.
        /// </summary>
        public System.Data.DataSet GetFinanceDeptInfoChineseHeader(MsQuery msquery)
        {
            DataSet ds = new DataSet();
            string sql = string.Empty;
            sql = " SELECT DIC_H2_30 AS 部门层级编码,DIC_H2_20 AS 部门名称,DIC_H2_40 AS 部门描述,DIC_H2_60 AS 顺序号,DIC_H2_80 AS 部门编码,";
            sql += "DIC_H2_90 AS 部门简称, DIC_H2_110 AS 备用1, DIC_H2_120 AS 备用2,DIC_H2_130 AS 备用3,DIC_H2_140 AS 备用4, ";
            sql += "A.BAS_A1_40 AS 分类码1,B.BAS_A1_40 AS 分类码2 FROM DIC_H2";
            sql += " LEFT JOIN BAS_A1 A ON A.BAS_A1_30=DIC_H2_150 ";
            sql += " LEFT JOIN BAS_A1 B ON B.BAS_A1_30=DIC_H2_160 ";
            sql += " WHERE DIC_H2_70='0' ";
            ds = DataAccessor.ExecuteDataSet(sql.ToString());

            return ds;
        }


        /// <summary>
        /// Loads one live department, with its manager name from DIC_H1 and three classification
        /// names, then finds its parent through the layer code. For a non-root department, upDeptId
        /// and the parent's name (in baseMeno1) are set from the live row whose code is the
        /// department's code without its last 4 characters. An empty id returns null; an unknown or
        /// deleted id returns an MsDept with only default values.
        /// </summary>
        public Callemex.Message.MsDept GetFinanceDeptInfoById(string deptId)
        {
            if (string.IsNullOrEmpty(deptId))
            {
                return null;
            }
            else
            {
                Callemex.Message.MsDept _Dept = new MsDept();
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" SELECT DIC_H2_10,DIC_H2_20,DIC_H2_30,DIC_H2_40,DIC_H2_50,DIC_H1_40 managerName,DIC_H2_60,DIC_H2_80,DIC_H2_90,");
                sbSql.Append(" DIC_H2_100,DIC_H2_110,DIC_H2_120,DIC_H2_150,DIC_H2_160,DIC_H2_170,");
                sbSql.Append(" B1.BAS_A1_40 AS categoryName1,B2.BAS_A1_40 AS categoryName2,B3.BAS_A1_40 AS categoryName3 ");
                sbSql.Append(" FROM DIC_H2 ");
                sbSql.Append(" LEFT JOIN DIC_H1 A1 ON A1.DIC_H1_10 = DIC_H2_50");
                sbSql.Append(" LEFT JOIN BAS_A1 B1 ON DIC_H2_150 = B1.BAS_A1_30 ");
                sbSql.Append(" LEFT JOIN BAS_A1 B2 ON DIC_H2_160 = B2.BAS_A1_30 ");
                sbSql.Append(" LEFT JOIN BAS_A1 B3 ON DIC_H2_170 = B3.BAS_A1_30 ");
                sbSql.Append(" WHERE DIC_H2_70='0' and DIC_H2_10=").Append(deptId);
                using (IDataReader reader = DataAccessor.ExecuteReader(sbSql.ToString()))
                {
                    if (reader.Read())
                    {
                        _Dept.deptId = reader["DIC_H2_10"].ToString();
                        _Dept.deptName = reader["DIC_H2_20"].ToString();
                        _Dept.deptDesc = reader["DIC_H2_40"].ToString();
                        _Dept.deptManagerId = reader["DIC_H2_50"].ToString();
                        _Dept.deptManagerName = reader["managerName"].ToString();
                        _Dept.deptOrder = reader["DIC_H2_60"].ToString();
                        _Dept.deptCode = reader["DIC_H2_80"].ToString();
                        _Dept.deptShortName = reader["DIC_H2_90"].ToString();
                        // DIC_H2_100, which AddNew and Update fill with the full "parent-child"
                        // name, is mapped to string1.
                        _Dept.string1 = reader["DIC_H2_100"].ToString();
                        _Dept.string2 = reader["DIC_H2_110"].ToString();
                        _Dept.string3 = reader["DIC_H2_120"].ToString();
                        _Dept.categoryCode1 = reader["DIC_H2_150"].ToString();
                        _Dept.categoryCode2 = reader["DIC_H2_160"].ToString();
                        _Dept.categoryCode3 = reader["DIC_H2_170"].ToString();
                        _Dept.categoryName1 = reader["categoryName1"].ToString();
                        _Dept.categoryName2 = reader["categoryName2"].ToString();
                        _Dept.categoryName3 = reader["categoryName3"].ToString();
                    }
                }
                string sql = "select DIC_H2_30 from DIC_H2 where DIC_H2_70='0' and DIC_H2_10=" + deptId;
                string upDeptId = "";
                string upDeptName = "";
                string deptlayCode = "";
                string upDeptlayCode = "";
                using (IDataReader reader = DataAccessor.ExecuteReader(sql))
                {
                    if (reader.Read())
                    {
                        deptlayCode = reader["DIC_H2_30"].ToString();
                    }
                }
                // Roots have a 4-character code and no parent, so upDeptId and baseMeno1 keep
                // their defaults for them.
                if (deptlayCode.Length > 4)
                {
                    upDeptlayCode = deptlayCode.Substring(0, deptlayCode.Length - 4);
                    sql = "select DIC_H2_10,DIC_H2_20 from DIC_H2 where DIC_H2_70='0' and DIC_H2_30='" + upDeptlayCode + "'";
                    using (IDataReader reader = DataAccessor.ExecuteReader(sql))
                    {
                        if (reader.Read())
                        {
                            upDeptId = reader["DIC_H2_10"].ToString();
                            upDeptName = reader["DIC_H2_20"].ToString();
                        }
                    }
                    _Dept.upDeptId = upDeptId;
                    _Dept.baseMeno1 = upDeptName;
                }
                return _Dept;
            }
        }

        /// <summary>
        /// Department counterpart of CheckAstTypeNameExistInSameLevel. It compares trimmed names
        /// among live siblings under sUpDeptId, or among live roots when sUpDeptId is empty, and
        /// swallows every exception as false.
        /// </summary>
        public bool CheckDeptNameExistInSameLevel(string sUpDeptId, string sDeptName, string sOrganId)
        {
            bool deptNameExist = false;
            try
            {
                string existDeptName = "";
                string sql = string.Empty;
                if (!string.IsNullOrEmpty(sUpDeptId))
                {
                    //check exist same name model under the same upNavModelId
                    sql = " select DIC_H2_20,DIC_H2_30 from DIC_H2 " +
                          "  where DIC_H2_70='0' " +
                          "   and DIC_H2_30 like (select DIC_H2_30 from DIC_H2 where DIC_H2_10=" + sUpDeptId + ")+'%'" +
                          "   and len(DIC_H2_30)=(select len(DIC_H2_30) from DIC_H2 where DIC_H2_10=" + sUpDeptId + ")+4";
                }
                else
                {
                    sql = " select DIC_H2_20,DIC_H2_30 from DIC_H2 " +
                          "  where DIC_H2_70='0'" +
                          "   and len(DIC_H2_30)=4";
                }
                using (IDataReader reader = DataAccessor.ExecuteReader(sql))
                {
                    while (reader.Read())
                    {
                        existDeptName = reader["DIC_H2_20"].ToString();
                        if (sDeptName.Trim().Equals(existDeptName.Trim()))
                        {
                            deptNameExist = true;
                            break;
                        }
                    }
                }
            }
            catch
            {

            }
            return deptNameExist;
        }


        /// <summary>
        /// Inserts a department. The id comes from DataUtils.GetMaxId, the layer code from
        /// buildSubDeptLayCodeByUpTypeId, the full "parent-child" name (stored in DIC_H2_100) from
        /// buildSubFinanceDeptLayChineseNameByUpTypeId, and the order number is either the next one
        /// or the caller's with the siblings shifted. On success, resultNum is the id, resultMsg
        /// the name, baseMeno1 the order and baseMeno2 the root-to-node id path. Failures give "-1"
        /// or "-990" with "-111" and "-1111".
        /// </summary>
        public MsResult AddNew(Callemex.Message.MsDept msDept)
        {
            Callemex.Message.MsResult msResult = new MsResult();
            try
            {
                List<string> cmdText = new List<string>();
                StringBuilder sbCmdText = new StringBuilder();
                string deptId = DataUtils.GetMaxId("DIC_H2", "DIC_H2_10").ToString();
                string newDeptCode = buildSubDeptLayCodeByUpTypeId(msDept.upDeptId);

                string newDeptChName = buildSubFinanceDeptLayChineseNameByUpTypeId(msDept);
                string deptOrder = msDept.deptOrder;
                if (string.IsNullOrEmpty(deptOrder))
                {
                    deptOrder = buildSubLayOrderNo(msDept.upDeptId);
                }
                else
                {
                    // The sibling shift is sent on its own ExecuteNonQuery call before the insert
                    // is run.
                    updateSameLevelDeptOrderNo(msDept.upDeptId, deptId, deptOrder);
                }
                sbCmdText.Append(" insert into DIC_H2(DIC_H2_10,DIC_H2_20,DIC_H2_30,DIC_H2_40,DIC_H2_50,DIC_H2_60,DIC_H2_70,DIC_H2_80,DIC_H2_90");
                sbCmdText.Append(" ,DIC_H2_100,DIC_H2_110,DIC_H2_120,DIC_H2_150,DIC_H2_160,DIC_H2_170) ");
                sbCmdText.Append(" values(");
                sbCmdText.Append(deptId).Append(",");
                sbCmdText.Append("'").Append(msDept.deptName.Replace("'", "''")).Append("',");
                sbCmdText.Append("'").Append(newDeptCode).Append("',");
                sbCmdText.Append("'").Append(msDept.deptDesc.Replace("'", "''")).Append("',");
                sbCmdText.Append("'").Append(msDept.deptManagerId.Replace("'", "''")).Append("',");
                sbCmdText.Append("'").Append(deptOrder.Replace("'", "''")).Append("',");
                sbCmdText.Append("'0',");
                sbCmdText.Append("'").Append(msDept.deptCode.Replace("'", "''")).Append("',");
                sbCmdText.Append("'").Append(msDept.deptShortName.Replace("'", "''")).Append("',");
                // The DIC_H2_100 slot receives the built full name, so msDept.string1 is not
                // stored.
                sbCmdText.Append("'").Append(newDeptChName).Append("',");
                sbCmdText.Append("'").Append(msDept.string2).Append("',");
                sbCmdText.Append("'").Append(msDept.string3).Append("',");
                sbCmdText.Append("'").Append(msDept.categoryCode1).Append("',");
                sbCmdText.Append("'").Append(msDept.categoryCode2).Append("',");
                sbCmdText.Append("'").Append(msDept.categoryCode3).Append("'");
                sbCmdText.Append(")");
                string returnSql = sbCmdText.ToString();
                cmdText.Add(returnSql);
                sbCmdText.Remove(0, sbCmdText.ToString().Length);
                int returno = DataAccessor.ExecuteNonQuery(cmdText);
                if (returno > 0)
                {
                    msResult.resultNum = deptId;
                    msResult.resultMsg = msDept.deptName;
                    msResult.baseMeno1 = deptOrder;
                    string allUpDeptId = getAllUpDeptId(deptId);
                    msResult.baseMeno2 = allUpDeptId;
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                    msResult.baseMeno1 = "-111";
                    msResult.baseMeno2 = "-1111";
                }
                sbCmdText = null;
                cmdText = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                msResult.baseMeno1 = "-111";
                msResult.baseMeno2 = "-1111";
            }
            return msResult;
        }

        /// <summary>
        /// Updates a department. isChangeUpDept returns true when the stored parent equals
        /// msDept.upDeptId, so the block below runs only when the parent differs. It builds a new
        /// code and queues code rewrites for the descendants. Full-name rewrites for the subtree
        /// are queued next, then the department's own UPDATE, and the list runs with one
        /// ExecuteNonQuery call. Results follow AddNew.
        /// </summary>
        public MsResult Update(Callemex.Message.MsDept msDept)
        {
            Callemex.Message.MsResult msResult = new MsResult();
            try
            {
                List<string> cmdText = new List<string>();
                StringBuilder sbCmdText = new StringBuilder();
                string deptId = msDept.deptId;
                string newDeptCode = string.Empty;
                if (!isChangeUpDept(msDept.upDeptId, msDept.deptId))
                {
                    newDeptCode = buildSubDeptLayCodeByUpTypeId(msDept.upDeptId);
                    // All queued rewrites read the current database state, so they are computed
                    // from the old codes and names before any of them run.
                    UpdateSubDept(ref cmdText, msDept.deptId, newDeptCode);
                }
                string newDeptChName = string.Empty;
                newDeptChName = buildSubFinanceDeptLayChineseNameByUpTypeId(msDept);
                UpdateSubFinanceDeptChineseName(ref cmdText, msDept.deptId, newDeptChName);
                string deptOrder = msDept.deptOrder;
                if (string.IsNullOrEmpty(deptOrder))
                {
                    // The department is not excluded from this maximum, so an update with an empty
                    // order moves it one past the current largest, itself included.
                    deptOrder = buildSubLayOrderNo(msDept.upDeptId);
                }
                else
                {
                    updateSameLevelDeptOrderNo(msDept.upDeptId, msDept.deptId, deptOrder);
                }
                sbCmdText.Append("update DIC_H2 set ");
                sbCmdText.Append(" DIC_H2_20 ='").Append(msDept.deptName).Append("',");
                if (!string.IsNullOrEmpty(newDeptCode))
                {
                    sbCmdText.Append(" DIC_H2_30 ='").Append(newDeptCode).Append("',");
                }
                sbCmdText.Append(" DIC_H2_40 ='").Append(msDept.deptDesc).Append("',");
                sbCmdText.Append(" DIC_H2_50 ='").Append(msDept.deptManagerId).Append("',");
                sbCmdText.Append(" DIC_H2_60 ='").Append(deptOrder).Append("',");
                sbCmdText.Append(" DIC_H2_80 ='").Append(msDept.deptCode).Append("',");
                sbCmdText.Append(" DIC_H2_90 ='").Append(msDept.deptShortName).Append("',");
                sbCmdText.Append(" DIC_H2_100 ='").Append(newDeptChName).Append("',");
                sbCmdText.Append(" DIC_H2_110 ='").Append(msDept.string2).Append("',");
                sbCmdText.Append(" DIC_H2_120 ='").Append(msDept.string3).Append("',");
                sbCmdText.Append(" DIC_H2_150 ='").Append(msDept.categoryCode1).Append("',");
                sbCmdText.Append(" DIC_H2_160 ='").Append(msDept.categoryCode2).Append("',");
                sbCmdText.Append(" DIC_H2_170 ='").Append(msDept.categoryCode3).Append("'");
                sbCmdText.Append(" where DIC_H2_10=").Append(deptId);
                cmdText.Add(sbCmdText.ToString());
                sbCmdText.Remove(0, sbCmdText.ToString().Length);
                int returno = DataAccessor.ExecuteNonQuery(cmdText);
                if (returno > 0)
                {
                    msResult.resultNum = deptId;
                    msResult.resultMsg = msDept.deptName;
                    msResult.baseMeno1 = deptOrder;
                    //baseMeno2 is AllId
                    string allUpDeptId = getAllUpDeptId(deptId);
                    msResult.baseMeno2 = allUpDeptId;
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "更新失败！";
                    msResult.baseMeno1 = "-111";
                    msResult.baseMeno2 = "-1111";
                }
                sbCmdText = null;
                cmdText = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                msResult.baseMeno1 = "-111";
                msResult.baseMeno2 = "-1111";
            }
            return msResult;
        }

        //检查部门是否包含子部门 isHasChild
        public string CheckIsHasChild(string sDeptId)
        {
            // Returns "1" when any row, soft-deleted ones included, has a code exactly one segment
            // longer under this department, "0" when none does, and "" for an empty id. An unknown
            // id gives an empty code, so the query counts root departments instead.
            if (string.IsNullOrEmpty(sDeptId))
            {
                return "";
            }
            string isHasChild = "0";
            string layCode = "";
            //get the layCode
            string sql = "select DIC_H2_30 layCode from DIC_H2 where DIC_H2_10=" + sDeptId;
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read())
                {
                    layCode = reader["layCode"].ToString();
                }
            }
            string lstDeptIds = "";
            sql = " select count(*) counts from DIC_H2 where DIC_H2_30 like '" + layCode + "%' and len(DIC_H2_30)=(len('" + layCode + "')+4)";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read())
                {
                    lstDeptIds = reader["counts"].ToString();
                }
            }
            if (lstDeptIds.Equals("0"))
            {
                isHasChild = "0";
            }
            else
            {
                isHasChild = "1";
            }
            return isHasChild;
        }
        /// <summary>
        /// Delete the dept
        /// </summary>
        /// <param name="sDeptId"></param>
        /// <returns></returns>
        public MsResult Delete(string sDeptId)
        {
            // Soft-deletes one or more departments together with their whole subtrees by setting
            // DIC_H2_70 to '1' for every id GetAllSubDept returns. Unlike DeleteAstType, child
            // departments do not block the delete. When no id resolves, the IN list is empty, SQL
            // Server rejects the statement, and the result is "-990".
            MsResult msResult = new MsResult();
            try
            {
                //check the param
                if (string.IsNullOrEmpty(sDeptId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }

               string allSubDepts = GetAllSubDept(sDeptId);

               List<string> cmdText = new List<string>();
                if (!string.IsNullOrEmpty(sDeptId))
                {
                    string sql = "update DIC_H2 set DIC_H2_70='1' where DIC_H2_10 in(" + allSubDepts + ")";
                    cmdText.Add(sql);
                    int returno = DataAccessor.ExecuteNonQuery(cmdText);
                    if (returno > 0)
                    {
                        // resultNum echoes the input as given, which may be a comma-separated
                        // list.
                        msResult.resultNum = sDeptId;
                        msResult.resultMsg = "删除成功！";
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "删除失败！";
                    }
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
        /// Returns the live root departments ordered by DIC_H2_60. Each row carries its manager
        /// name from SYS_A1, three classification names and isParent, the count of live
        /// descendants. The session's LogUserInfo is read here but does not affect the query.
        /// Exceptions are rethrown.
        /// </summary>
        public List<MsDept> GetStairDeptByOrganId(string organId, string menuId)
        {
            List<MsDept> lstReturnMsDepts = new List<MsDept>();
            LoginUser logUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];//Get LoginUser

            try
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" SELECT DIC_H2_10, DIC_H2_20, DIC_H2_30, DIC_H2_40, DIC_H2_50, DIC_H2_60, DIC_H2_70, DIC_H2_80, ");
                sbSql.Append(" DIC_H2_90, DIC_H2_100, DIC_H2_110, DIC_H2_120, DIC_H2_130, DIC_H2_140,DIC_H2_150, DIC_H2_160,");
                sbSql.Append(" DIC_H2_170, DIC_H2_180, DIC_H2_190, DIC_H2_200, DIC_H2_210, DIC_H2_220, DIC_H2_230, DIC_H2_240,");
                sbSql.Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3, ");
                sbSql.Append(" (select count(P.DIC_H2_10) from DIC_H2 P where P.DIC_H2_30 like DIC_H2.DIC_H2_30+'%' and len(P.DIC_H2_30)>len(DIC_H2.DIC_H2_30) and P.DIC_H2_70=0 ) as isParent");
                sbSql.Append(" FROM ((((DIC_H2 ");
                sbSql.Append(" LEFT JOIN BAS_A1 A ON DIC_H2.DIC_H2_150 = A.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN BAS_A1 B ON DIC_H2.DIC_H2_160 = B.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN BAS_A1 C ON DIC_H2.DIC_H2_170 = C.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN SYS_A1 D ON DIC_H2.DIC_H2_50 = D.SYS_A1_10)");
                sbSql.Append(" WHERE DIC_H2_70 = '0' AND LEN(DIC_H2_30)=4 ");
                sbSql.Append(" order by DIC_H2_60 ");

                DataTable dt = DataAccessor.ExecuteDataSet(sbSql.ToString()).Tables[0];
                MsDept msDept = null;
                foreach (DataRow row in dt.Rows)
                {
                    msDept = null;
                    msDept = new MsDept();
                    msDept.deptId = row["DIC_H2_10"].ToString();
                    msDept.deptName = row["DIC_H2_20"].ToString();
                    msDept.deptLevelCode = row["DIC_H2_30"].ToString();
                    msDept.deptDesc = row["DIC_H2_40"].ToString();
                    msDept.deptManagerId = row["DIC_H2_50"].ToString();
                    msDept.deptManagerName = row["managerName"].ToString();
                    msDept.deptOrder = row["DIC_H2_60"].ToString();
                    msDept.effect = row["DIC_H2_70"].ToString();
                    msDept.deptCode = row["DIC_H2_80"].ToString();
                    msDept.deptShortName = row["DIC_H2_90"].ToString();
                    msDept.string1 = row["DIC_H2_100"].ToString();
                    msDept.string2 = row["DIC_H2_110"].ToString();
                    msDept.string3 = row["DIC_H2_120"].ToString();
                    msDept.categoryCode1 = row["DIC_H2_150"].ToString();
                    msDept.categoryCode2 = row["DIC_H2_160"].ToString();
                    msDept.categoryCode3 = row["DIC_H2_170"].ToString();
                    msDept.categoryName1 = row["categoryName1"].ToString();
                    msDept.categoryName2 = row["categoryName2"].ToString();
                    msDept.categoryName3 = row["categoryName3"].ToString();
                    msDept.isHasChild = row["isParent"].ToString();
                    // baseMeno1 is always set to "1" for rows produced by these department list
                    // methods.
                    msDept.baseMeno1 = "1";
                    lstReturnMsDepts.Add(msDept);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lstReturnMsDepts;
        }

        /// <summary>
        /// Returns the live direct children of sDeptId in order, or every live department when
        /// sDeptId is empty. The parent itself must be live, or the prefix subquery finds nothing.
        /// Exceptions are swallowed, so the list holds whatever was added before the error, often
        /// nothing.
        /// </summary>
        public List<MsDept> GetSubDepts(string sDeptId, string menuId)
        {
            List<MsDept> lstReturnMsDepts = new List<MsDept>();
            try
            {
               StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" SELECT DIC_H2_10, DIC_H2_20, DIC_H2_30, DIC_H2_40, DIC_H2_50, DIC_H2_60, DIC_H2_70, DIC_H2_80, ");
                sbSql.Append(" DIC_H2_90, DIC_H2_100, DIC_H2_110, DIC_H2_120, DIC_H2_130, DIC_H2_140,DIC_H2_150, DIC_H2_160,");
                sbSql.Append(" DIC_H2_170, DIC_H2_180, DIC_H2_190, DIC_H2_200, DIC_H2_210, DIC_H2_220, DIC_H2_230, DIC_H2_240,");
                sbSql.Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3, ");
                sbSql.Append(" (select count(P.DIC_H2_10) from DIC_H2 P where P.DIC_H2_30 like DIC_H2.DIC_H2_30+'%' and len(P.DIC_H2_30)>len(DIC_H2.DIC_H2_30) and P.DIC_H2_70=0 ) as isParent");
                sbSql.Append(" FROM ((((DIC_H2 ");
                sbSql.Append(" LEFT JOIN BAS_A1 A ON DIC_H2.DIC_H2_150 = A.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN BAS_A1 B ON DIC_H2.DIC_H2_160 = B.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN BAS_A1 C ON DIC_H2.DIC_H2_170 = C.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN SYS_A1 D ON DIC_H2.DIC_H2_50 = D.SYS_A1_10)");
                sbSql.Append(" WHERE DIC_H2_70 = '0' ");

                if (!string.IsNullOrEmpty(sDeptId))
                {
                    sbSql.Append(" AND DIC_H2_30 like (select DIC_H2_30 from DIC_H2 where DIC_H2_10='" + sDeptId + "' and DIC_H2_70 = '0')+'%' ");
                    sbSql.Append(" AND LEN(DIC_H2_30)=(SELECT LEN(DIC_H2_30)+4 FROM DIC_H2 WHERE DIC_H2_10='" + sDeptId + "') ");
                }
                sbSql.Append(" order by DIC_H2_60 ");
                DataTable dt = DataAccessor.ExecuteDataSet(sbSql.ToString()).Tables[0];
                MsDept msDept = null;
                foreach (DataRow row in dt.Rows)
                {
                    msDept = null;
                    msDept = new MsDept();
                    msDept.deptId = row["DIC_H2_10"].ToString();
                    msDept.deptName = row["DIC_H2_20"].ToString();
                    msDept.deptLevelCode = row["DIC_H2_30"].ToString();
                    msDept.deptDesc = row["DIC_H2_40"].ToString();
                    msDept.deptManagerId = row["DIC_H2_50"].ToString();
                    msDept.deptManagerName = row["managerName"].ToString();
                    msDept.deptOrder = row["DIC_H2_60"].ToString();
                    msDept.effect = row["DIC_H2_70"].ToString();
                    msDept.deptCode = row["DIC_H2_80"].ToString();
                    msDept.deptShortName = row["DIC_H2_90"].ToString();
                    msDept.string1 = row["DIC_H2_100"].ToString();
                    msDept.string2 = row["DIC_H2_110"].ToString();
                    msDept.string3 = row["DIC_H2_120"].ToString();
                    msDept.categoryCode1 = row["DIC_H2_150"].ToString();
                    msDept.categoryCode2 = row["DIC_H2_160"].ToString();
                    msDept.categoryCode3 = row["DIC_H2_170"].ToString();
                    msDept.categoryName1 = row["categoryName1"].ToString();
                    msDept.categoryName2 = row["categoryName2"].ToString();
                    msDept.categoryName3 = row["categoryName3"].ToString();
                    msDept.isHasChild = row["isParent"].ToString();
                    msDept.baseMeno1 = "1";
                    lstReturnMsDepts.Add(msDept);
                }
            }
            catch
            {
            }
            return lstReturnMsDepts;
        }


        /// <summary>
        /// Loads one live department with manager, classification names and isParent, using the
        /// two-argument addDeptInfo, which leaves baseMeno1 untouched. An empty id returns null; an
        /// unknown or deleted id returns an MsDept with default values.
        /// </summary>
        public Callemex.Message.MsDept GetDeptInfoById(string deptId)
        {
            Callemex.Message.MsDept _Dept = new MsDept();
            StringBuilder sbSql = new StringBuilder();
            if (string.IsNullOrEmpty(deptId))
            {
                return null;
            }
            else
            {
                sbSql.Append(" SELECT DIC_H2.*,D.SYS_A1_40 managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3, ");
                sbSql.Append("  (select count(P.DIC_H2_10) from DIC_H2 P where P.DIC_H2_30 like DIC_H2.DIC_H2_30+'%' and len(P.DIC_H2_30)>len(DIC_H2.DIC_H2_30) and P.DIC_H2_70=0 ) as isParent ");
                sbSql.Append(" FROM DIC_H2 ");
                sbSql.Append(" LEFT JOIN BAS_A1 A ON DIC_H2_150 = A.BAS_A1_30 ");
                sbSql.Append(" LEFT JOIN BAS_A1 B ON DIC_H2_160 = B.BAS_A1_30 ");
                sbSql.Append(" LEFT JOIN BAS_A1 C ON DIC_H2_170 = C.BAS_A1_30 ");
                sbSql.Append(" LEFT JOIN SYS_A1 D ON D.SYS_A1_10 = DIC_H2_50");
                sbSql.Append(" WHERE DIC_H2_70 = 0 AND DIC_H2_10 = ").Append(deptId);
                using (IDataReader reader = DataAccessor.ExecuteReader(sbSql.ToString()))
                {
                    while (reader.Read())
                    {
                        addDeptInfo(ref _Dept, reader);
                    }
                }
            }
            return _Dept;
        }
        /// <summary>
        /// Returns departments for a tree view. The base query keeps live rows and can narrow them
        /// to the user's controlled branch (isctrlUser), to the branch of a classification code, or
        /// to a maximum depth (level × 4 characters). Because AND binds tighter than OR, the
        /// appended OR clauses bring in the user's own ancestor chain and one root code regardless
        /// of those filters and of the live flag. A name filter is then applied in memory.
        /// </summary>
        public List<MsDept> GetAllDeptInfoByLevel(string level, string isctrlUser, string categoryCode, string deptName, string pageUrl)
        {
            //根据权限控制用户资产范围（相当于本部门和所有子部门！）
            //根据登陆用户部门查找编码，截取他上各级部门编码查询、及所有下级部门
            List<MsDept> lstReturnMsDepts = new List<MsDept>();
            List<MsDept> lstRetrunMsDeptSearchName = new List<MsDept>();
            Hashtable htRightCode = new Hashtable();
            LoginUser logUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];//Get LoginUser
            StringBuilder sbAllDeptSql = new StringBuilder();
            sbAllDeptSql.Append(" SELECT DIC_H2.*,D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3, ");
            sbAllDeptSql.Append("  (select count(P.DIC_H2_10) from DIC_H2 P where P.DIC_H2_30 like DIC_H2.DIC_H2_30+'%' and len(P.DIC_H2_30)>len(DIC_H2.DIC_H2_30) and P.DIC_H2_70=0 ) as isParent ");
            sbAllDeptSql.Append(" FROM ((((DIC_H2 ");
            sbAllDeptSql.Append(" LEFT JOIN BAS_A1 A ON DIC_H2.DIC_H2_150 = A.BAS_A1_30) ");
            sbAllDeptSql.Append(" LEFT JOIN BAS_A1 B ON DIC_H2.DIC_H2_160 = B.BAS_A1_30) ");
            sbAllDeptSql.Append(" LEFT JOIN BAS_A1 C ON DIC_H2.DIC_H2_170 = C.BAS_A1_30) ");
            sbAllDeptSql.Append(" LEFT JOIN SYS_A1 D ON DIC_H2.DIC_H2_50 = D.SYS_A1_10)");
            sbAllDeptSql.Append(" WHERE DIC_H2_70 = '0' ");
            if (!string.IsNullOrEmpty(isctrlUser))
            {
                sbAllDeptSql.Append(" and DIC_H2_30 LIKE ");
                // In SQL Server, SUBSTRING(x,0,9) counts position 0 before the string and returns
                // the first 8 characters, so the branch is the user's level-2 prefix.
                sbAllDeptSql.Append(" (select substring(DIC_H2_30,0,9) from DIC_H2 where ");
                sbAllDeptSql.Append(" DIC_H2_10=(select top  1  sys_r1_20 from sys_r1 where sys_r1_10=" + logUser.UserId + "))+'%'");
            }
            if (!string.IsNullOrEmpty(categoryCode))
            {
                sbAllDeptSql.Append(" and DIC_H2_30 LIKE (select top 1 DIC_H2_30 from DIC_H2 where DIC_H2_150='" + categoryCode + "')+'%'");
            }
            if (!string.IsNullOrEmpty(level))
            {
                // level is spliced as a number and multiplied in SQL: level 2 keeps codes up to 8
                // characters.
                sbAllDeptSql.Append(" AND LEN(DIC_H2_30)<=" + level + "*4");
            }
            string sWhereSql = string.Empty;
            if (!string.IsNullOrEmpty(logUser.DeptId))
            {
                object oDeptCode = DataAccessor.ExecuteScalar(" select DIC_H2_30 from DIC_H2 where DIC_H2_10 =" + logUser.DeptId);
                if (null != oDeptCode)
                {
                    // getUpAllLevelCode returns a quoted list such as '0001','00010002', which
                    // fits straight into an IN clause.
                    string sDeptCode = this.getUpAllLevelCode(oDeptCode.ToString());
                    if (!string.IsNullOrEmpty(sDeptCode))
                    {
                        sWhereSql = " DIC_H2_30 IN (" + sDeptCode + ")";
                    }
                }
            }
            if (!string.IsNullOrEmpty(sWhereSql))
            {
                sbAllDeptSql.Append(" or ").Append(sWhereSql);
            }
            // substring(...,0,5) gives the first 4 characters, a root code, of whichever live row
            // TOP 1 happens to return, since the subquery has no ORDER BY.
            sbAllDeptSql.Append(" or DIC_H2_30=(select top 1 substring(DIC_H2_30,0,5) from DIC_H2 where DIC_H2_70 = '0' ) ");
            sbAllDeptSql.Append(" order by DIC_H2_60 ");
            Hashtable htOperator = new Hashtable();

            using (IDataReader reader = DataAccessor.ExecuteReader(sbAllDeptSql.ToString()))
            {
                MsDept msDept = null;
                while (reader.Read())
                {
                    msDept = new MsDept();
                    addDeptInfo(ref msDept, reader, htOperator);
                    lstReturnMsDepts.Add(msDept);
                }
            }

            if (!string.IsNullOrEmpty(deptName))
            {
                StringBuilder sbFindSql = new StringBuilder();
                sbFindSql.Append(" SELECT DIC_H2_30 ");
                sbFindSql.Append(" FROM DIC_H2 ");
                sbFindSql.Append(" WHERE DIC_H2_70 = 0 AND DIC_H2_20 LIKE '%").Append(deptName.Replace("'", "''")).Append("%'");
                using (IDataReader reader = DataAccessor.ExecuteReader(sbFindSql.ToString()))
                {
                    while (reader.Read())
                    {
                        // Matches and all their ancestors go into one hashtable, so the kept set
                        // forms paths from the roots down to each match.
                        getUpAllDeptCode(reader["DIC_H2_30"].ToString(), ref htRightCode);
                    }
                }
                string Codes = string.Empty;
                if (htRightCode != null && htRightCode.Count > 0)
                {
                    foreach (DictionaryEntry kvCode in htRightCode)
                    {
                        Codes = Codes + kvCode.Key.ToString() + ",";
                    }
                    Codes = Codes.TrimEnd(new char[] { ',' });
                }
                // The result follows the hashtable's key order, not DIC_H2_60. With no match,
                // Split gives one empty code, which only an empty layer code could equal.
                string[] arrCodes = Codes.Split(',');
                foreach (string deptCode in arrCodes)
                {
                    foreach (MsDept m in lstReturnMsDepts)
                    {
                        if (m.deptLevelCode.Equals(deptCode))
                        {
                            lstRetrunMsDeptSearchName.Add(m);
                        }
                    }
                }
            }
            else
            {
                lstRetrunMsDeptSearchName = lstReturnMsDepts;
            }
            return lstRetrunMsDeptSearchName;
        }

        /// <summary>
        /// Same as the five-argument GetAllDeptInfoByLevel, but it also excludes the subtree of
        /// hidDeptId from the AND-filtered part, so a department cannot be offered as its own
        /// ancestor or descendant.
        /// </summary>
        public List<MsDept> GetAllDeptInfoByLevel(string level, string isctrlUser, string categoryCode, string deptName, string pageUrl, string hidDeptId)
        {
            //根据权限控制用户资产范围（相当于本部门和所有子部门！）
            //根据登陆用户部门查找编码，截取他上各级部门编码查询、及所有下级部门
            List<MsDept> lstReturnMsDepts = new List<MsDept>();
            List<MsDept> lstRetrunMsDeptSearchName = new List<MsDept>();
            Hashtable htRightCode = new Hashtable();
            LoginUser logUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];//Get LoginUser
            StringBuilder sbAllDeptSql = new StringBuilder();
            sbAllDeptSql.Append(" SELECT DIC_H2.*,D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3, ");
            sbAllDeptSql.Append("  (select count(P.DIC_H2_10) from DIC_H2 P where P.DIC_H2_30 like DIC_H2.DIC_H2_30+'%' and len(P.DIC_H2_30)>len(DIC_H2.DIC_H2_30) and P.DIC_H2_70=0 ) as isParent ");
            sbAllDeptSql.Append(" FROM ((((DIC_H2 ");
            sbAllDeptSql.Append(" LEFT JOIN BAS_A1 A ON DIC_H2.DIC_H2_150 = A.BAS_A1_30) ");
            sbAllDeptSql.Append(" LEFT JOIN BAS_A1 B ON DIC_H2.DIC_H2_160 = B.BAS_A1_30) ");
            sbAllDeptSql.Append(" LEFT JOIN BAS_A1 C ON DIC_H2.DIC_H2_170 = C.BAS_A1_30) ");
            sbAllDeptSql.Append(" LEFT JOIN SYS_A1 D ON DIC_H2.DIC_H2_50 = D.SYS_A1_10)");
            sbAllDeptSql.Append(" WHERE DIC_H2_70 = '0' ");
            if (!string.IsNullOrEmpty(isctrlUser))
            {
                sbAllDeptSql.Append(" and DIC_H2_30 LIKE ");
                sbAllDeptSql.Append(" (select substring(DIC_H2_30,0,9) from DIC_H2 where ");
                sbAllDeptSql.Append(" DIC_H2_10=(select top  1  sys_r1_20 from sys_r1 where sys_r1_10=" + logUser.UserId + "))+'%'");
            }
            if (!string.IsNullOrEmpty(categoryCode))
            {
                sbAllDeptSql.Append(" and DIC_H2_30 LIKE (select top 1 DIC_H2_30 from DIC_H2 where DIC_H2_150='" + categoryCode + "')+'%'");
            }
            if (!string.IsNullOrEmpty(level))
            {
                sbAllDeptSql.Append(" AND LEN(DIC_H2_30)<=" + level + "*4");
            }
            if (!string.IsNullOrEmpty(hidDeptId))
            {
                string isHiddenCategoryCode = this.getDeptLayCodeById(hidDeptId);
                // An unknown hidDeptId gives an empty code, and NOT LIKE '%' then removes every
                // non-null code from the AND branch, leaving only rows brought in by the OR
                // clauses.
                sbAllDeptSql.Append(" AND DIC_H2_30 NOT LIKE '" + isHiddenCategoryCode.Replace("'", "''") + "%' ");
            }
            string sWhereSql = string.Empty;
            if (!string.IsNullOrEmpty(logUser.DeptId))
            {
                object oDeptCode = DataAccessor.ExecuteScalar(" select DIC_H2_30 from DIC_H2 where DIC_H2_10 =" + logUser.DeptId);
                if (null != oDeptCode)
                {
                    string sDeptCode = this.getUpAllLevelCode(oDeptCode.ToString());
                    if (!string.IsNullOrEmpty(sDeptCode))
                    {
                        sWhereSql = " DIC_H2_30 IN (" + sDeptCode + ")";
                    }
                }
            }
            if (!string.IsNullOrEmpty(sWhereSql))
            {
                sbAllDeptSql.Append(" or ").Append(sWhereSql);
            }
            sbAllDeptSql.Append(" or DIC_H2_30=(select top 1 substring(DIC_H2_30,0,5) from DIC_H2 where DIC_H2_70 = '0' ) ");
            sbAllDeptSql.Append(" order by DIC_H2_60 ");
            Hashtable htOperator = new Hashtable();

            using (IDataReader reader = DataAccessor.ExecuteReader(sbAllDeptSql.ToString()))
            {
                MsDept msDept = null;
                while (reader.Read())
                {
                    msDept = new MsDept();
                    addDeptInfo(ref msDept, reader, htOperator);
                    lstReturnMsDepts.Add(msDept);
                }
            }

            if (!string.IsNullOrEmpty(deptName))
            {
                StringBuilder sbFindSql = new StringBuilder();
                sbFindSql.Append(" SELECT DIC_H2_30 ");
                sbFindSql.Append(" FROM DIC_H2 ");
                sbFindSql.Append(" WHERE DIC_H2_70 = 0 AND DIC_H2_20 LIKE '%").Append(deptName.Replace("'", "''")).Append("%'");
                using (IDataReader reader = DataAccessor.ExecuteReader(sbFindSql.ToString()))
                {
                    while (reader.Read())
                    {
                        getUpAllDeptCode(reader["DIC_H2_30"].ToString(), ref htRightCode);
                    }
                }
                string Codes = string.Empty;
                if (htRightCode != null && htRightCode.Count > 0)
                {
                    foreach (DictionaryEntry kvCode in htRightCode)
                    {
                        Codes = Codes + kvCode.Key.ToString() + ",";
                    }
                    Codes = Codes.TrimEnd(new char[] { ',' });
                }
                string[] arrCodes = Codes.Split(',');
                foreach (string deptCode in arrCodes)
                {
                    foreach (MsDept m in lstReturnMsDepts)
                    {
                        if (m.deptLevelCode.Equals(deptCode))
                        {
                            lstRetrunMsDeptSearchName.Add(m);
                        }
                    }
                }
            }
            else
            {
                lstRetrunMsDeptSearchName = lstReturnMsDepts;
            }
            return lstRetrunMsDeptSearchName;
        }

        /// <summary>
        /// Returns the live root departments sorted by code and then order, each filled through the
        /// three-argument addDeptInfo, so baseMeno1 is "1".
        /// </summary>
        public List<MsDept> GetAllDeptInfo(string pageUrl)
        {
            List<MsDept> lstReturnMsDepts = new List<MsDept>();
            StringBuilder sbAllDeptSql = new StringBuilder();
            sbAllDeptSql.Append(" SELECT DIC_H2.*,D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3, ");
            sbAllDeptSql.Append("  (select count(P.DIC_H2_10) from DIC_H2 P where P.DIC_H2_30 like DIC_H2.DIC_H2_30+'%' and len(P.DIC_H2_30)>len(DIC_H2.DIC_H2_30) and P.DIC_H2_70=0 ) as isParent ");
            sbAllDeptSql.Append(" FROM ((((DIC_H2 ");
            sbAllDeptSql.Append(" LEFT JOIN BAS_A1 A ON DIC_H2.DIC_H2_150 = A.BAS_A1_30) ");
            sbAllDeptSql.Append(" LEFT JOIN BAS_A1 B ON DIC_H2.DIC_H2_160 = B.BAS_A1_30) ");
            sbAllDeptSql.Append(" LEFT JOIN BAS_A1 C ON DIC_H2.DIC_H2_170 = C.BAS_A1_30) ");
            sbAllDeptSql.Append(" LEFT JOIN SYS_A1 D ON DIC_H2.DIC_H2_50 = D.SYS_A1_10)");
            sbAllDeptSql.Append(" WHERE DIC_H2_70 = '0' AND LEN(DIC_H2_30)=4");
            sbAllDeptSql.Append(" order by DIC_H2_30,DIC_H2_60 ");
            Hashtable htOperator = new Hashtable();
            using (IDataReader reader = DataAccessor.ExecuteReader(sbAllDeptSql.ToString()))
            {
                MsDept msDept = null;
                while (reader.Read())
                {
                    msDept = new MsDept();
                    addDeptInfo(ref msDept, reader, htOperator);

                    lstReturnMsDepts.Add(msDept);
                }
                reader.Close();
            }
            return lstReturnMsDepts;
        }

        /// <summary>
        /// Returns the live direct children of id (or all live departments when id is empty),
        /// optionally capped at level × 4 characters. A name filter keeps only matches and their
        /// ancestors among the loaded rows. Errors are swallowed and give an empty or partial list.
        /// Each row becomes an MsDept with baseMeno1 "1".
        /// </summary>
        public List<MsDept> GetFistSubDeptInfoByIDInLevel(string id, string level, string deptName, string pageUrl)
        {
            List<MsDept> lstReturnMsDepts = new List<MsDept>();
            try
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" SELECT DIC_H2_10, DIC_H2_20, DIC_H2_30, DIC_H2_40, DIC_H2_50, DIC_H2_60, DIC_H2_70, DIC_H2_80, ");
                sbSql.Append(" DIC_H2_90, DIC_H2_100, DIC_H2_110, DIC_H2_120, DIC_H2_130, DIC_H2_140,DIC_H2_150, DIC_H2_160,");
                sbSql.Append(" DIC_H2_170, DIC_H2_180, DIC_H2_190, DIC_H2_200, DIC_H2_210, DIC_H2_220, DIC_H2_230, DIC_H2_240,");
                sbSql.Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3,");
                sbSql.Append(" (select count(P.DIC_H2_10) from DIC_H2 P where P.DIC_H2_30 like DIC_H2.DIC_H2_30+'%' and len(P.DIC_H2_30)>len(DIC_H2.DIC_H2_30) and P.DIC_H2_70=0 ) as isParent");
                sbSql.Append(" FROM ((((DIC_H2 ");
                sbSql.Append(" LEFT JOIN BAS_A1 A ON DIC_H2.DIC_H2_150 = A.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN BAS_A1 B ON DIC_H2.DIC_H2_160 = B.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN BAS_A1 C ON DIC_H2.DIC_H2_170 = C.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN SYS_A1 D ON DIC_H2.DIC_H2_50 = D.SYS_A1_10)");
                sbSql.Append(" WHERE DIC_H2_70 = '0' ");
                if (!string.IsNullOrEmpty(id))
                {
                    sbSql.Append(" AND DIC_H2_30 like (select DIC_H2_30 from DIC_H2 where DIC_H2_10='" + id + "' and DIC_H2_70 = '0')+'%' ");
                    sbSql.Append(" AND LEN(DIC_H2_30)=(SELECT LEN(DIC_H2_30)+4 FROM DIC_H2 WHERE DIC_H2_10='" + id + "') ");
                }
                if (!string.IsNullOrEmpty(level))
                {
                    sbSql.Append(" AND LEN(DIC_H2_30) <= ").Append(level).Append("*4");
                }
                sbSql.Append(" order by DIC_H2_60 ");
                DataTable dt = DataAccessor.ExecuteDataSet(sbSql.ToString()).Tables[0];
                //根据过滤条件跑出不满足条件的行
                DataTable dtClone = dt.Clone();
                Hashtable htCode = new Hashtable();
                if (!string.IsNullOrEmpty(deptName))
                {
                    StringBuilder sbFindSql = new StringBuilder();
                    sbFindSql.Append(" SELECT DIC_H2_30 ");
                    sbFindSql.Append(" FROM DIC_H2 ");
                    sbFindSql.Append(" WHERE DIC_H2_70 = 0 AND DIC_H2_20 LIKE '%").Append(deptName.Replace("'", "''")).Append("%'");
                    using (IDataReader reader = DataAccessor.ExecuteReader(sbFindSql.ToString()))
                    {
                        while (reader.Read())
                        {
                            getUpAllDeptCode(reader["DIC_H2_30"].ToString(), ref htCode);
                        }
                    }
                    string Codes = string.Empty;
                    if (htCode != null && htCode.Count > 0)
                    {
                        foreach (DictionaryEntry kvCode in htCode)
                        {
                            Codes = Codes + "'" + kvCode.Key.ToString() + "',";
                        }
                        Codes = Codes.TrimEnd(new char[] { ',' });
                    }
                    // The ancestor codes are quoted so they can be placed in DataTable.Select's IN
                    // list; an empty set skips Select and keeps no rows.
                    DataRow[] drs = string.IsNullOrEmpty(Codes) ? new DataRow[0] : dt.Select("DIC_H2_30 in (" + Codes + ")");
                    foreach (DataRow dr in drs)
                    {
                        dtClone.Rows.Add(dr.ItemArray);
                    }
                }
                else
                {
                    dtClone = dt;
                }
                MsDept msDept = null;
                foreach (DataRow row in dtClone.Rows)
                {
                    msDept = null;
                    msDept = new MsDept();
                    msDept.deptId = row["DIC_H2_10"].ToString();
                    msDept.deptName = row["DIC_H2_20"].ToString();
                    msDept.deptLevelCode = row["DIC_H2_30"].ToString();
                    msDept.deptDesc = row["DIC_H2_40"].ToString();
                    msDept.deptManagerId = row["DIC_H2_50"].ToString();
                    msDept.deptManagerName = row["managerName"].ToString();
                    msDept.deptOrder = row["DIC_H2_60"].ToString();
                    msDept.effect = row["DIC_H2_70"].ToString();
                    msDept.deptCode = row["DIC_H2_80"].ToString();
                    msDept.deptShortName = row["DIC_H2_90"].ToString();
                    msDept.string1 = row["DIC_H2_100"].ToString();
                    msDept.string2 = row["DIC_H2_110"].ToString();
                    msDept.string3 = row["DIC_H2_120"].ToString();
                    msDept.categoryCode1 = row["DIC_H2_150"].ToString();
                    msDept.categoryCode2 = row["DIC_H2_160"].ToString();
                    msDept.categoryCode3 = row["DIC_H2_170"].ToString();
                    msDept.categoryName1 = row["categoryName1"].ToString();
                    msDept.categoryName2 = row["categoryName2"].ToString();
                    msDept.categoryName3 = row["categoryName3"].ToString();
                    msDept.isHasChild = row["isParent"].ToString();
                    msDept.baseMeno1 = "1";
                    lstReturnMsDepts.Add(msDept);
                }
            }
            catch
            {
            }
            return lstReturnMsDepts;
        }
        /// <summary>
        /// Same as the four-argument GetFistSubDeptInfoByIDInLevel, but it also removes hidDeptId's
        /// subtree with NOT LIKE. An unknown hidDeptId makes that NOT LIKE '%', which removes every
        /// row.
        /// </summary>
        public List<MsDept> GetFistSubDeptInfoByIDInLevel(string id, string level, string deptName, string pageUrl, string hidDeptId)
        {
            List<MsDept> lstReturnMsDepts = new List<MsDept>();
            try
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" SELECT DIC_H2_10, DIC_H2_20, DIC_H2_30, DIC_H2_40, DIC_H2_50, DIC_H2_60, DIC_H2_70, DIC_H2_80, ");
                sbSql.Append(" DIC_H2_90, DIC_H2_100, DIC_H2_110, DIC_H2_120, DIC_H2_130, DIC_H2_140,DIC_H2_150, DIC_H2_160,");
                sbSql.Append(" DIC_H2_170, DIC_H2_180, DIC_H2_190, DIC_H2_200, DIC_H2_210, DIC_H2_220, DIC_H2_230, DIC_H2_240,");
                sbSql.Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3,");
                sbSql.Append(" (select count(P.DIC_H2_10) from DIC_H2 P where P.DIC_H2_30 like DIC_H2.DIC_H2_30+'%' and len(P.DIC_H2_30)>len(DIC_H2.DIC_H2_30) and P.DIC_H2_70=0 ) as isParent");
                sbSql.Append(" FROM ((((DIC_H2 ");
                sbSql.Append(" LEFT JOIN BAS_A1 A ON DIC_H2.DIC_H2_150 = A.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN BAS_A1 B ON DIC_H2.DIC_H2_160 = B.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN BAS_A1 C ON DIC_H2.DIC_H2_170 = C.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN SYS_A1 D ON DIC_H2.DIC_H2_50 = D.SYS_A1_10)");
                sbSql.Append(" WHERE DIC_H2_70 = '0' ");
                if (!string.IsNullOrEmpty(id))
                {
                    sbSql.Append(" AND DIC_H2_30 like (select DIC_H2_30 from DIC_H2 where DIC_H2_10='" + id + "' and DIC_H2_70 = '0')+'%' ");
                    sbSql.Append(" AND LEN(DIC_H2_30)=(SELECT LEN(DIC_H2_30)+4 FROM DIC_H2 WHERE DIC_H2_10='" + id + "') ");
                }
                if (!string.IsNullOrEmpty(level))
                {
                    sbSql.Append(" AND LEN(DIC_H2_30) <= ").Append(level).Append("*4");
                }
                if (!string.IsNullOrEmpty(hidDeptId))
                {
                    string isHiddenCategoryCode = this.getDeptLayCodeById(hidDeptId);
                    sbSql.Append(" AND DIC_H2_30 NOT LIKE '" + isHiddenCategoryCode.Replace("'", "''") + "%' ");
                }
                sbSql.Append(" order by DIC_H2_60 ");
                DataTable dt = DataAccessor.ExecuteDataSet(sbSql.ToString()).Tables[0];
                //根据过滤条件跑出不满足条件的行
                DataTable dtClone = dt.Clone();
                Hashtable htCode = new Hashtable();
                if (!string.IsNullOrEmpty(deptName))
                {
                    StringBuilder sbFindSql = new StringBuilder();
                    sbFindSql.Append(" SELECT DIC_H2_30 ");
                    sbFindSql.Append(" FROM DIC_H2 ");
                    sbFindSql.Append(" WHERE DIC_H2_70 = 0 AND DIC_H2_20 LIKE '%").Append(deptName.Replace("'", "''")).Append("%'");
                    using (IDataReader reader = DataAccessor.ExecuteReader(sbFindSql.ToString()))
                    {
                        while (reader.Read())
                        {
                            getUpAllDeptCode(reader["DIC_H2_30"].ToString(), ref htCode);
                        }
                    }
                    string Codes = string.Empty;
                    if (htCode != null && htCode.Count > 0)
                    {
                        foreach (DictionaryEntry kvCode in htCode)
                        {
                            Codes = Codes + "'" + kvCode.Key.ToString() + "',";
                        }
                        Codes = Codes.TrimEnd(new char[] { ',' });
                    }
                    DataRow[] drs = string.IsNullOrEmpty(Codes) ? new DataRow[0] : dt.Select("DIC_H2_30 in (" + Codes + ")");
                    foreach (DataRow dr in drs)
                    {
                        dtClone.Rows.Add(dr.ItemArray);
                    }
                }
                else
                {
                    dtClone = dt;
                }
                MsDept msDept = null;
                foreach (DataRow row in dtClone.Rows)
                {
                    msDept = null;
                    msDept = new MsDept();
                    msDept.deptId = row["DIC_H2_10"].ToString();
                    msDept.deptName = row["DIC_H2_20"].ToString();
                    msDept.deptLevelCode = row["DIC_H2_30"].ToString();
                    msDept.deptDesc = row["DIC_H2_40"].ToString();
                    msDept.deptManagerId = row["DIC_H2_50"].ToString();
                    msDept.deptManagerName = row["managerName"].ToString();
                    msDept.deptOrder = row["DIC_H2_60"].ToString();
                    msDept.effect = row["DIC_H2_70"].ToString();
                    msDept.deptCode = row["DIC_H2_80"].ToString();
                    msDept.deptShortName = row["DIC_H2_90"].ToString();
                    msDept.string1 = row["DIC_H2_100"].ToString();
                    msDept.string2 = row["DIC_H2_110"].ToString();
                    msDept.string3 = row["DIC_H2_120"].ToString();
                    msDept.categoryCode1 = row["DIC_H2_150"].ToString();
                    msDept.categoryCode2 = row["DIC_H2_160"].ToString();
                    msDept.categoryCode3 = row["DIC_H2_170"].ToString();
                    msDept.categoryName1 = row["categoryName1"].ToString();
                    msDept.categoryName2 = row["categoryName2"].ToString();
                    msDept.categoryName3 = row["categoryName3"].ToString();
                    msDept.isHasChild = row["isParent"].ToString();
                    msDept.baseMeno1 = "1";
                    lstReturnMsDepts.Add(msDept);
                }
            }
            catch
            {
            }
            return lstReturnMsDepts;
        }
        /// <summary>
        /// Department counterpart of UpdateSubCategoryChineseName, working on DIC_H2_100 (full
        /// name) and DIC_H2_20 (name). For old full name "HQ", new "Group-HQ" and child "HQ-Sales",
        /// the child becomes "Group-HQ-Sales". A child with no full name is rebuilt from its
        /// ancestors' names found in the loaded subtree. An empty id returns without queuing
        /// anything; an unknown id makes Rows[0] throw.
        /// </summary>
        private void UpdateSubFinanceDeptChineseName(ref List<string> lstCmdText, string oleDeptId, string newDeptChName)
        {
            if (string.IsNullOrEmpty(oleDeptId))
                return;
            string sql = " select DIC_H2_10,DIC_H2_20,DIC_H2_30,DIC_H2_100 from DIC_H2 where DIC_H2_30 like (select DIC_H2_30 from DIC_H2 where DIC_H2_10=" + oleDeptId + ")+'%'  order by DIC_H2_30 ";
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            if (ds != null && ds.Tables.Count > 0)
            {
                string cmdText = string.Empty;
                string newDeptChNameLayer = string.Empty;
                // Ordering by code makes row 0 the department itself, because its code is the
                // shortest of all the codes sharing its prefix.
                string oleLayChineseName = ds.Tables[0].Rows[0]["DIC_H2_100"].ToString();
                string oleDeptLayCode = ds.Tables[0].Rows[0]["DIC_H2_30"].ToString();
                foreach (DataRow drTemp in ds.Tables[0].Rows)//修改层级信息
                {
                    if (oleDeptId != drTemp["DIC_H2_10"].ToString())
                    {
                        if (!string.IsNullOrEmpty(drTemp["DIC_H2_100"].ToString()))
                        {
                            string tempString = drTemp["DIC_H2_100"].ToString().Substring(oleLayChineseName.Length);

                            if (tempString.IndexOf('-') == 0)
                            {
                                newDeptChNameLayer = newDeptChName + drTemp["DIC_H2_100"].ToString().Substring(oleLayChineseName.Length);
                                cmdText = "update DIC_H2 set DIC_H2_100='" + newDeptChNameLayer + "' where DIC_H2_10=" + drTemp["DIC_H2_10"].ToString();
                                lstCmdText.Add(cmdText);
                            }
                            else
                            {
                                newDeptChNameLayer = newDeptChName + "-" + drTemp["DIC_H2_100"].ToString().Substring(oleLayChineseName.Length);
                                cmdText = "update DIC_H2 set DIC_H2_100='" + newDeptChNameLayer + "' where DIC_H2_10=" + drTemp["DIC_H2_10"].ToString();
                                lstCmdText.Add(cmdText);
                            }
                        }
                        else
                        {
                            string deptLayCode = drTemp["DIC_H2_30"].ToString();
                            string strTempLayCodeOne = string.Empty;
                            string strTempLayCodeTwo = string.Empty;
                            for (int i = 1; i <= deptLayCode.Length / 4; i++)
                            {
                                strTempLayCodeOne = deptLayCode.Substring(0, deptLayCode.Length - i * 4);
                                string strTempDeptOne = string.Empty;
                                if (strTempLayCodeOne != oleDeptLayCode && strTempLayCodeOne.Length >= 4)
                                {
                                    strTempDeptOne = ds.Tables[0].Select("DIC_H2_30='" + strTempLayCodeOne + "'")[0]["DIC_H2_20"].ToString();
                                    strTempLayCodeTwo = strTempDeptOne + "-" + strTempLayCodeTwo;
                                }
                                else if (strTempLayCodeOne == oleDeptLayCode)
                                {
                                    newDeptChNameLayer = newDeptChName + "-" + strTempLayCodeTwo + drTemp["DIC_H2_20"].ToString();
                                }
                            }
                            cmdText = "update DIC_H2 set DIC_H2_100='" + newDeptChNameLayer + "' where DIC_H2_10=" + drTemp["DIC_H2_10"].ToString();
                            lstCmdText.Add(cmdText);
                        }
                    }
                    else
                    {
                        newDeptChNameLayer = newDeptChName;
                        cmdText = "update DIC_H2 set DIC_H2_100='" + newDeptChNameLayer + "' where DIC_H2_10=" + drTemp["DIC_H2_10"].ToString();
                        lstCmdText.Add(cmdText);
                    }
                }
            }
        }

        /// <summary>
        /// Copies one reader row into msDept. The reader must expose the DIC_H2 columns plus the
        /// managerName, categoryName1–3 and isParent aliases, or the indexer throws.
        /// </summary>
        private void addDeptInfo(ref MsDept msDept, IDataReader iReader)
        {
            msDept.deptId = iReader["DIC_H2_10"].ToString();
            msDept.deptName = iReader["DIC_H2_20"].ToString();
            msDept.deptLevelCode = iReader["DIC_H2_30"].ToString();
            msDept.deptDesc = iReader["DIC_H2_40"].ToString();
            msDept.deptManagerId = iReader["DIC_H2_50"].ToString();
            msDept.deptManagerName = iReader["managerName"].ToString();
            msDept.deptOrder = iReader["DIC_H2_60"].ToString();
            msDept.effect = iReader["DIC_H2_70"].ToString();
            msDept.deptCode = iReader["DIC_H2_80"].ToString();
            msDept.deptShortName = iReader["DIC_H2_90"].ToString();
            msDept.string1 = iReader["DIC_H2_100"].ToString();
            msDept.string2 = iReader["DIC_H2_110"].ToString();
            msDept.string3 = iReader["DIC_H2_120"].ToString();
            msDept.categoryCode1 = iReader["DIC_H2_150"].ToString();
            msDept.categoryCode2 = iReader["DIC_H2_160"].ToString();
            msDept.categoryCode3 = iReader["DIC_H2_170"].ToString();
            msDept.categoryName1 = iReader["categoryName1"].ToString();
            msDept.categoryName2 = iReader["categoryName2"].ToString();
            msDept.categoryName3 = iReader["categoryName3"].ToString();
            msDept.isHasChild = iReader["isParent"].ToString();
        }
        /// <summary>
        /// Same mapping as the two-argument overload, and it also sets baseMeno1 to "1".
        /// </summary>
        private void addDeptInfo(ref MsDept msDept, IDataReader iReader, Hashtable htRightCode)
        {
            msDept.deptId = iReader["DIC_H2_10"].ToString();
            msDept.deptName = iReader["DIC_H2_20"].ToString();
            msDept.deptLevelCode = iReader["DIC_H2_30"].ToString();
            msDept.deptDesc = iReader["DIC_H2_40"].ToString();
            msDept.deptManagerId = iReader["DIC_H2_50"].ToString();
            msDept.deptManagerName = iReader["managerName"].ToString();
            msDept.deptOrder = iReader["DIC_H2_60"].ToString();
            msDept.effect = iReader["DIC_H2_70"].ToString();
            msDept.deptCode = iReader["DIC_H2_80"].ToString();
            msDept.deptShortName = iReader["DIC_H2_90"].ToString();
            msDept.string1 = iReader["DIC_H2_100"].ToString();
            msDept.string2 = iReader["DIC_H2_110"].ToString();
            msDept.string3 = iReader["DIC_H2_120"].ToString();
            msDept.categoryCode1 = iReader["DIC_H2_150"].ToString();
            msDept.categoryCode2 = iReader["DIC_H2_160"].ToString();
            msDept.categoryCode3 = iReader["DIC_H2_170"].ToString();
            msDept.categoryName1 = iReader["categoryName1"].ToString();
            msDept.categoryName2 = iReader["categoryName2"].ToString();
            msDept.categoryName3 = iReader["categoryName3"].ToString();
            msDept.isHasChild = iReader["isParent"].ToString();
            msDept.baseMeno1 = "1";
        }

        /// <summary>
        /// get the contain up all level code
        /// </summary>
        /// <param name="levelCode"></param>
        /// <returns></returns>
        public string getUpAllLevelCode(string levelCode)
        {
            // Public form of the prefix expansion: returns all 4-character prefixes of levelCode
            // as a quoted, comma-separated list for SQL IN, for example "'0001','00010002'". The
            // order follows hashtable enumeration. An empty code returns "".
            string upAllLevelCodeStr = string.Empty;
            Hashtable htUpCode = new Hashtable();
            if (!string.IsNullOrEmpty(levelCode))
            {
                StringBuilder sbUpAllLevelCodeStr = new StringBuilder();
                string upCode = string.Empty;
                int n = levelCode.Length / 4;
                for (int i = 1; i <= n; i++)
                {
                    upCode = levelCode.Substring(0, i * 4);
                    if (!htUpCode.ContainsKey(upCode))
                    {
                        htUpCode[upCode] = upCode;
                    }
                }
                if (htUpCode.Count > 0)
                {
                    foreach (DictionaryEntry kvDept in htUpCode)
                    {
                        sbUpAllLevelCodeStr.Append("'").Append(kvDept.Key.ToString()).Append("',");
                    }
                    if (!string.IsNullOrEmpty(sbUpAllLevelCodeStr.ToString()))
                    {
                        upAllLevelCodeStr = sbUpAllLevelCodeStr.ToString().TrimEnd(new char[] { ',' });
                    }
                }
                sbUpAllLevelCodeStr = null;
            }
            htUpCode = null;
            return upAllLevelCodeStr;
        }
        /// <summary>
        /// Same prefix expansion as getUpAllLevelCode with a table argument, used for department
        /// codes.
        /// </summary>
        private void getUpAllDeptCode(string deptCode, ref Hashtable codeHashtable)
        {
            if (!string.IsNullOrEmpty(deptCode))
            {
                string tempDeptCode = string.Empty;
                int n = deptCode.Length / 4;
                for (int i = 1; i <= n; i++)
                {
                    tempDeptCode = deptCode.Substring(0, i * 4);
                    if (!codeHashtable.ContainsKey(tempDeptCode))
                    {
                        codeHashtable[tempDeptCode] = tempDeptCode;
                    }
                }
            }
        }
        /// <summary>
        /// Next free department code under upDeptId, counting soft-deleted rows too. At root level
        /// the whole maximum code is parsed, so "0007" gives "0008", and an empty table gives
        /// "0001". Under parent "0002" with maximum child "00020010", the 4 characters after the
        /// parent code give 10, so the result is "00020011"; with no child it is "00020001".
        /// </summary>
        private string buildSubDeptLayCodeByUpTypeId(string upDeptId)
        {
            string subLayCode = "";
            string upDeptLayCode = getDeptLayCodeById(upDeptId);
            int cLength = upDeptLayCode.Length;

            //根据父类别级别代码查询级别id
            string sql = " SELECT DIC_H2_30 AS MAXLAYCODE FROM DIC_H2 WHERE DIC_H2_30 LIKE '" + upDeptLayCode + "%' AND LEN(DIC_H2_30)=" + (cLength + 4).ToString() + " ORDER BY DIC_H2_30 DESC";
            string maxLayCode = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read() && null != reader[0])
                {
                    maxLayCode = reader["MAXLAYCODE"].ToString();
                }
            }
            if (string.IsNullOrEmpty(maxLayCode))
            {
                // "0" marks that no code exists: int.Parse("0")+1 makes the first root "0001", and
                // the branch below checks for the same marker.
                maxLayCode = "0";
            }
            int serial;
            if (string.IsNullOrEmpty(upDeptId))
            {
                subLayCode = (int.Parse(maxLayCode) + 1).ToString("0000");
            }
            else
            {
                if (maxLayCode == "0")
                {
                    subLayCode = upDeptLayCode + "0001";
                }
                else
                {
                    serial = int.Parse(maxLayCode.Substring(cLength, 4)) + 1;
                    subLayCode = upDeptLayCode + serial.ToString("0000");
                }
            }
            return subLayCode;
        }
        //通过id得到部门layCode
        private string getDeptLayCodeById(string deptId)
        {
            // Returns a department's layer code (DIC_H2_30), or "" for an empty or unknown id;
            // soft-deleted rows are found too.
            string sreturn = "";
            if (string.IsNullOrEmpty(deptId))
                return sreturn;
            //根据部门代码查询级别id
            string sql = "SELECT DIC_H2_30 AS LAYCODE FROM DIC_H2 WHERE DIC_H2_10='" + deptId + "'";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read() && null != reader[0])
                {
                    sreturn = reader["LAYCODE"].ToString();
                }
            }
            return sreturn;
        }
        /// <summary>
        /// Department full name: the parent's DIC_H2_100 plus "-" plus deptName, or just deptName
        /// when the parent has no full name or there is no parent.
        /// </summary>
        private string buildSubFinanceDeptLayChineseNameByUpTypeId(Callemex.Message.MsDept msDept)
        {
            string sreturn = "";
            string updeptlaychinesename = getFinanceDeptLayChineseNameById(msDept.upDeptId);
            if (string.IsNullOrEmpty(updeptlaychinesename))
            {
                sreturn = msDept.deptName;
            }
            else
            {
                sreturn = updeptlaychinesename + "-" + msDept.deptName;
            }
            return sreturn;
        }
        //Build The dept order no
        private string buildSubLayOrderNo(string upTypeId)
        {
            // Next order number among live departments one segment below upTypeId, or among the
            // roots when it is empty: the maximum plus 1, or "1" when there are none. A NULL
            // maximum reaches here as "", and a non-integer one makes int.Parse throw.
            string subOrderNo = "";
            string upTypeLayCode = GetDeptCodeById(upTypeId);
            int cLength = upTypeLayCode.Length;
            //Already exist dept
            string sql = "SELECT MAX(DIC_H2_60) AS MAXORDER FROM DIC_H2 WHERE DIC_H2_70=0 AND DIC_H2_30 LIKE '" + upTypeLayCode.Replace("'", "''") + "%' AND LEN(DIC_H2_30)=" + (cLength + 4).ToString();
            string maxOrder = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read() && null != reader[0])
                {
                    maxOrder = reader["MAXORDER"].ToString();
                }
            }
            if (string.IsNullOrEmpty(maxOrder))
            {
                subOrderNo = "1";
            }
            else
            {
                subOrderNo = (int.Parse(maxOrder) + 1).ToString();
            }
            return subOrderNo;
        }

        //update the other depts with the same parent dept
        private void updateSameLevelDeptOrderNo(string upDeptId, string curDeptId, string orderNo)
        {
            // Same gap-opening as updateSameLevelOrderNo, for departments. Requested 2 with
            // siblings at 2 and 4 gives 3 and 4. The order is parsed before any query, so a
            // non-numeric value throws straight to the caller, and the updates run immediately.
            int newOrder = Convert.ToInt32(orderNo);
            string upDeptLayCode = GetDeptCodeById(upDeptId);
            string sql = "SELECT DIC_H2_10 FROM DIC_H2 WHERE DIC_H2_70=0 AND DIC_H2_10<>" + curDeptId + " AND DIC_H2_30 LIKE '" + upDeptLayCode.Replace("'", "''") + "%' AND LEN(DIC_H2_30)=" + (upDeptLayCode.Length + 4).ToString() + " AND DIC_H2_60>=" + newOrder + " ORDER BY DIC_H2_60 ASC";
            DataTable dtOthers = DataAccessor.ExecuteDataSet(sql).Tables[0];
            List<string> cmdText = new List<string>();
            foreach (DataRow row in dtOthers.Rows)
            {
                newOrder++;
                cmdText.Add("UPDATE DIC_H2 SET DIC_H2_60=" + newOrder + " WHERE DIC_H2_10=" + row["DIC_H2_10"]);
            }
            if (cmdText.Count > 0)
                DataAccessor.ExecuteNonQuery(cmdText);
        }

        /// <summary>
        /// get dept code byid
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        private string GetDeptCodeById(string deptId)
        {
            // Returns DIC_H2_30 for deptId, or "" when the id is empty or not found; deleted rows
            // count. When several rows match, the last one read wins. deptId is spliced unquoted.
            if (string.IsNullOrEmpty(deptId))
            {
                return "";
            }
            string deptCode = string.Empty;
            StringBuilder sbGetCategoryCodeSql = new StringBuilder();
            sbGetCategoryCodeSql.Append("SELECT DIC_H2_30 AS DEPTCODE FROM DIC_H2 WHERE DIC_H2_10=").Append(deptId);
            using (IDataReader reader = DataAccessor.ExecuteReader(sbGetCategoryCodeSql.ToString()))
            {
                while (reader.Read())
                {
                    deptCode = reader["DEPTCODE"].ToString();
                }
            }
            return deptCode;
        }
        private string getAllUpDeptId(string id)
        {
            // Builds a comma list of department ids from root to id. One reader over all live
            // departments is walked forward for prefixes 4, 8, 12 … characters long, appending the
            // id of the first row whose code equals the current prefix.
            string stringReturnDeptIdIds = string.Empty;
            if (!string.IsNullOrEmpty(id))
            {
                object o = DataAccessor.ExecuteScalar("select DIC_H2_30 from DIC_H2 where DIC_H2_10=" + id);
                string deptCode = string.Empty;
                if (!(null == o))
                {
                    deptCode = o.ToString();
                }
                StringBuilder sb = new StringBuilder();
                int n = deptCode.Length;
                using (IDataReader reader = DataAccessor.ExecuteReader("SELECT DIC_H2_10,DIC_H2_30 FROM DIC_H2 WHERE DIC_H2_70='0' "))
                {
                    for (int i = 4; i <= n; i += 4)
                    {
                        string tmp = deptCode.Substring(0, i);
                        while (reader.Read())
                        {
                            if (reader["DIC_H2_30"].ToString().Equals(tmp))
                            {
                                sb.Append(reader["DIC_H2_10"].ToString()).Append(",");
                                break;
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    stringReturnDeptIdIds = sb.ToString().TrimEnd(new char[] { ',' });
                }
            }
            return stringReturnDeptIdIds;
        }

        //如果deptId为空时 或者 deptId为空时 两种情况下无法得到upDeptCode值
        private bool isChangeUpDept(string upDeptId, string deptId)
        {
            // Returns true only when deptId's stored parent, found by trimming 4 characters from
            // its code in SQL, has the id upDeptId. Returns false when they differ or deptId is
            // empty. Update treats false as a move.
            bool bolReturnBool = false;
            string upDeptIdTemp = string.Empty;
            if (!string.IsNullOrEmpty(deptId))
            {
                StringBuilder sbTempSql = new StringBuilder();
                sbTempSql.Append(" SELECT DIC_H2_10 FROM DIC_H2 WHERE DIC_H2_30=");
                sbTempSql.Append(" (SELECT SUBSTRING(DIC_H2_30,1,LEN(DIC_H2_30)-4) AS UPDEPTCODE FROM DIC_H2 WHERE DIC_H2_10=");
                sbTempSql.Append(deptId).Append(") ");

                using (IDataReader reader = DataAccessor.ExecuteReader(sbTempSql.ToString()))
                {
                    if (reader.Read() && null != reader[0])
                    {
                        upDeptIdTemp = reader["DIC_H2_10"].ToString();
                    }
                }
                if (upDeptIdTemp == upDeptId)
                {
                    bolReturnBool = true;
                }
            }
            return bolReturnBool;
        }

        private void UpdateSubDept(ref List<string> lstCmdText, string oleDeptId, string newDeptCode)
        {
            // Queues code rewrites for every row under oleDeptId, soft-deleted ones included, but
            // not for the department itself, since Update's own UPDATE sets its code. Old "0002",
            // new "00050003" and child "00020001" give "000500030001". An empty id queues nothing.
            if (string.IsNullOrEmpty(oleDeptId))
                return;
            string sql = " select DIC_H2_10,DIC_H2_30 from DIC_H2 where DIC_H2_30 like (select DIC_H2_30 from DIC_H2 where DIC_H2_10=" + oleDeptId + ")+'%'  order by DIC_H2_30 ";
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            if (ds != null && ds.Tables.Count > 0)
            {
                string cmdText = string.Empty;
                string newDeptCodelayer = string.Empty;
                string oleDeptCode = ds.Tables[0].Rows[0]["DIC_H2_30"].ToString();
                foreach (DataRow drTemp in ds.Tables[0].Rows)//修改层级信息
                {
                    if (oleDeptId != drTemp["DIC_H2_10"].ToString())
                    {
                        newDeptCodelayer = newDeptCode + drTemp["DIC_H2_30"].ToString().Substring(oleDeptCode.Length);
                        cmdText = "update DIC_H2 set DIC_H2_30='" + newDeptCodelayer + "' where DIC_H2_10=" + drTemp["DIC_H2_10"].ToString();
                        lstCmdText.Add(cmdText);
                    }
                }
            }
        }
        //批量获取ids
        public string GetAllSubDept(string sDeptIds)
        {
            // Accepts one id or a comma-separated list and concatenates each id's subtree ids, so
            // overlapping subtrees repeat ids. Only the trailing comma is trimmed.
            string sReturn = string.Empty;
            if (!string.IsNullOrEmpty(sDeptIds))
            {
                string[] arrDeptIds = sDeptIds.Split(new char[] { ',' });
                for (int i = 0; i < arrDeptIds.Length; i++)
                {
                    sReturn += GetAllSubDeptIds(arrDeptIds[i]) + ",";
                }
                sReturn = sReturn.TrimEnd(new char[] { ',' });
            }
            return sReturn;
        }
        /// <summary>
        /// 获取所有的子部门
        /// </summary>
        /// <param name="sDeptId"></param>
        /// <returns></returns>
        private string GetAllSubDeptIds(string sDeptId)
        {
            // Returns the ids of a department and every row whose code starts with its code,
            // deleted ones included, ordered by DIC_H2_60. An empty or unknown id returns "".
            if (string.IsNullOrEmpty(sDeptId))
            {
                return "";
            }

            string strReturnDeptIds = string.Empty;
            string deptCode = GetDeptCodeById(sDeptId);
            if (string.IsNullOrEmpty(deptCode))
                return strReturnDeptIds;
            StringBuilder sbGetSubDeptSql = new StringBuilder();
            sbGetSubDeptSql.Append(" SELECT DIC_H2_10 AS DEPTID FROM DIC_H2 WHERE DIC_H2_30 LIKE '");
            sbGetSubDeptSql.Append(deptCode).Append("%' ORDER BY DIC_H2_60 ASC");
            using (IDataReader reader = DataAccessor.ExecuteReader(sbGetSubDeptSql.ToString()))
            {
                while (reader.Read())
                {
                    strReturnDeptIds = strReturnDeptIds + reader["DEPTID"].ToString() + ",";
                }
                strReturnDeptIds = strReturnDeptIds.TrimEnd(new char[] { ',' });
            }
            return strReturnDeptIds;
        }
        /// <summary>
        /// Reads a department's stored full name (DIC_H2_100), returning "" for an empty or unknown
        /// id.
        /// </summary>
        private string getFinanceDeptLayChineseNameById(string deptId)
        {
            string sreturn = "";
            if (string.IsNullOrEmpty(deptId))
                return sreturn;
            //根据id查询FinanceDeptLayChineseName
            string sql = "SELECT DIC_H2_100 AS LayChineseName FROM DIC_H2 WHERE DIC_H2_10='" + deptId + "'";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read() && null != reader[0])
                {
                    sreturn = reader["LayChineseName"].ToString();
                }
            }
            return sreturn;
        }
        #endregion

    }
}
