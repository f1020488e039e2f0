/*
 * Maintains two coded trees, asset categories in DIC_A4 and finance departments in DIC_H2, and
 * also reads and edits field-dictionary rows in DIC_B1. In each tree a node's layer code adds four
 * characters per level, so a parent's code is the child's code minus its last four characters, and
 * a subtree is every row whose code starts with the node's code; most queries here combine a LIKE
 * prefix with a LEN test. Category and department deletes do not remove rows: they set a flag
 * column (DIC_A4_110, DIC_H2_70) to '1', and the list and tree queries keep only '0'. Saving
 * computes a new id, layer code, display order and dash-joined path name, shifts sibling orders,
 * and queues rewrites of descendants' codes and path names when a node moves to another parent.
 * Every statement is built as a string and run through DataAccessor.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Utils;
using Callemex.Interface;

namespace Callemex.Asm
{
    /// <summary>
    /// Holds no fields, so methods share no state between calls. Each call opens its own readers or
    /// DataSets through DataAccessor, and where data rights matter it reads the logged-in user from
    /// Common.MsLoginUser.
    /// </summary>
    public class AstTypeASE : IAstType
    {
        #region "固定资产分类操作"
        /// <summary>
        /// 获取所有一级分类
        /// </summary>
        /// <param name="bAllowHeader"></param>
        /// <param name="headText"></param>
        /// <param name="headValue"></param>
        /// <returns></returns>
        public List<DictLib> GetBigAstTypes(bool bAllowHeader, string headText, string headValue)
        {
            // The result list is built fresh on each call, so callers may modify it freely.
            List<DictLib> resultList = new List<DictLib>();

            // When bAllowHeader is true, the caller's text/value pair goes in as item 0, ahead of
            // every category. This gives a dropdown a first entry that is not a category.
            if (bAllowHeader)
            {
                resultList.Add(new DictLib(headText, headValue));
            }

            // A top-level category is one whose layer code is exactly four characters long. Only
            // rows flagged '0' in DIC_A4_110 are listed; DeleteAstType sets that flag to '1'. Rows
            // sort by the display-order column DIC_A4_60, and ties fall back to layer code order.
            string sSql = "SELECT DIC_A4_10 AS ASTTYPEID,DIC_A4_40 AS ASTTYPENAME FROM DIC_A4 WHERE LEN(DIC_A4_20)=4 AND DIC_A4_110='0' ORDER BY DIC_A4_60 ASC,DIC_A4_20 ASC";

            DictLib dlT;
            // The using block closes the reader when it is left, including when reading a row
            // throws.
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                while (iReader.Read())
                {
                    // DictLib takes display text first and value second, the same order as the
                    // header item above. The name is the text and the id is the value.
                    dlT = new DictLib(iReader["ASTTYPENAME"].ToString(), iReader["ASTTYPEID"].ToString());
                    resultList.Add(dlT);
                }
            }
            return resultList;
        }
        /// <summary>
        /// 根据父类别Id获取下级类别
        /// </summary>
        /// <param name="upTypeId"></param>
        /// <param name="bAllowHeader"></param>
        /// <param name="headText"></param>
        /// <param name="headValue"></param>
        /// <returns></returns>
        public List<DictLib> GetSubAstTypes(string upTypeId, bool bAllowHeader, string headText, string headValue)
        {
            // Same result shape as GetBigAstTypes: an optional header item, then DictLib(name, id)
            // pairs.
            List<DictLib> resultList = new List<DictLib>();

            if (bAllowHeader)
            {
                resultList.Add(new DictLib(headText, headValue));
            }

            // The parent's layer code is looked up by id. An empty or unknown id yields "", so the
            // LIKE prefix matches every row and the length test becomes LEN = 4. In that case the
            // method returns the top level, like GetBigAstTypes.
            string subLayCode = getAstTypeLayCodeById(upTypeId);
            int length = subLayCode.Length;
            // Direct children carry the parent's code as prefix and are exactly four characters
            // longer. For parent "0002" (length 4), this keeps rows like "00020001" (length 8) and
            // skips grandchildren of length 12. Single quotes in the code are doubled before it
            // goes into the literal.
            string sSql = "SELECT DIC_A4_10 AS ASTTYPEID,DIC_A4_40 AS ASTTYPENAME FROM DIC_A4 WHERE DIC_A4_20 LIKE '" + subLayCode.Replace("'","''") + "%' AND LEN(DIC_A4_20)=" + (length + 4).ToString() + " AND DIC_A4_110='0' ORDER BY DIC_A4_60 ASC,DIC_A4_20 ASC";

            DictLib dlT;
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                while (iReader.Read())
                {
                    dlT = new DictLib(iReader["ASTTYPENAME"].ToString(), iReader["ASTTYPEID"].ToString());
                    resultList.Add(dlT);
                }
            }
            return resultList;
        }
        /// <summary>
        /// 根据父Id获取全部子资产分类列表
        /// </summary>
        /// <param name="upTypeId"></param>
        /// <returns></returns>
        public List<DictLib> GetAllSubAstTypes(string upTypeId, bool bAllowHeader, string headText, string headValue)
        {
            // Same header handling as the other DictLib lists: the optional pair goes first, then
            // the rows.
            List<DictLib> resultList = new List<DictLib>();

            if (bAllowHeader)
            {
                resultList.Add(new DictLib(headText, headValue));
            }

            // "" for an empty or unknown id, in which case the prefix below matches every live
            // category.
            string subLayCode = getAstTypeLayCodeById(upTypeId);
            int length = subLayCode.Length;
            // There is no length test here, so the result holds every live descendant at any
            // depth. The parent row itself is included too, because its own code matches its own
            // prefix. For "0002" the list would contain "0002", "00020001", "000200010003" and so
            // on, in display order.
            string sSql = "SELECT DIC_A4_10 AS ASTTYPEID,DIC_A4_40 AS ASTTYPENAME FROM DIC_A4 WHERE DIC_A4_20 LIKE '" + subLayCode.Replace("'", "''") + "%' AND DIC_A4_110='0' ORDER BY DIC_A4_60 ASC,DIC_A4_20 ASC";

            DictLib dlT;
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                while (iReader.Read())
                {
                    dlT = new DictLib(iReader["ASTTYPENAME"].ToString(), iReader["ASTTYPEID"].ToString());
                    resultList.Add(dlT);
                }
            }


            return resultList;
        }
        /// <summary>
        /// 获取资产分类对象
        /// </summary>
        /// <param name="astTypeId"></param>
        /// <param name="isUpdate"></param>
        /// <returns></returns>
        public MsAssetType GetAstTypeObject(string astTypeId, bool isUpdate)
        {
            // null is the "not found" answer. It is returned for an empty id and for an id that
            // matches no row.
            MsAssetType msAstType = null;
            if (string.IsNullOrEmpty(astTypeId)) return msAstType;
            // Four LEFT JOINs to BAS_A1 fetch display names for the unit code (DIC_A4_90), the
            // method code (DIC_A4_180) and the two class codes (DIC_A4_120, DIC_A4_130). LEFT JOIN
            // keeps the category when a code has no match, and the missing name then reads as ""
            // through ToString. The row is matched by id without a flag test, so a flagged
            // category is still returned.
            string sSql = "SELECT DIC_A4_10, DIC_A4_20, DIC_A4_30, DIC_A4_40, DIC_A4_50, DIC_A4_60, DIC_A4_70, DIC_A4_80, DIC_A4_90, DIC_A4_100, DIC_A4_110, DIC_A4_120, DIC_A4_130, DIC_A4_140, DIC_A4_150, DIC_A4_160, DIC_A4_170, DIC_A4_180,A.BAS_A1_40 AS measureUnit,   B.BAS_A1_40 AS depMethod,C.BAS_A1_40 AS categoryCode1Name,D.BAS_A1_40 AS categoryCode2Name  FROM ((((DIC_A4  LEFT JOIN BAS_A1 A ON A.BAS_A1_30=DIC_A4.DIC_A4_90)  LEFT JOIN BAS_A1 B ON B.BAS_A1_30=DIC_A4.DIC_A4_180)  LEFT JOIN BAS_A1 C ON C.BAS_A1_30=DIC_A4.DIC_A4_120)  LEFT JOIN BAS_A1 D ON D.BAS_A1_30=DIC_A4.DIC_A4_130)  WHERE DIC_A4_10='" + escapeSqlText(astTypeId) + "'";
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                // Only the first matching row is read. Every property is filled from it as text,
                // so numeric columns such as the life years and the rate arrive as strings.
                if (iReader.Read())
                {
                    msAstType = new MsAssetType();
                    msAstType.typeId = iReader["DIC_A4_10"].ToString();
                    msAstType.layCode = iReader["DIC_A4_20"].ToString();
                    msAstType.typeCode = iReader["DIC_A4_30"].ToString();
                    msAstType.chineseName = iReader["DIC_A4_40"].ToString();
                    msAstType.engName = iReader["DIC_A4_50"].ToString();
                    msAstType.orderNo = iReader["DIC_A4_60"].ToString();
                    msAstType.deprYear1 = iReader["DIC_A4_70"].ToString();
                    msAstType.deprYear2 = iReader["DIC_A4_80"].ToString();
                    // measureUnit keeps the raw code, and measureUnitDesc gets the joined name.
                    // The same code/name split applies to typeCode1/typeCodeName1 and
                    // typeCode2/typeCodeName2.
                    msAstType.measureUnit = iReader["DIC_A4_90"].ToString();
                    msAstType.measureUnitDesc = iReader["measureUnit"].ToString();
                    msAstType.memo = iReader["DIC_A4_100"].ToString();
                    msAstType.typeCode1 = iReader["DIC_A4_120"].ToString();
                    msAstType.typeCodeName1 = iReader["categoryCode1Name"].ToString();
                    msAstType.typeCode2 = iReader["DIC_A4_130"].ToString();
                    msAstType.typeCodeName2 = iReader["categoryCode2Name"].ToString();
                    msAstType.typeCode3 = iReader["DIC_A4_140"].ToString();
                    msAstType.typeCode4 = iReader["DIC_A4_150"].ToString();
                    // typeCode5 is read from DIC_A4_160. The save paths write the dash-joined path
                    // name into that column, so this property carries the path name.
                    msAstType.typeCode5 = iReader["DIC_A4_160"].ToString();
                    msAstType.depValueRate = iReader["DIC_A4_170"].ToString();
                    msAstType.depMethod = iReader["DIC_A4_180"].ToString();
                    // depMethod keeps the raw method code from DIC_A4_180, and the joined BAS_A1
                    // name goes into baseMeno1.
                    msAstType.baseMeno1 = iReader["depMethod"].ToString();
                }
            }

            if (null != msAstType)
            {
                // The parent id is filled only for plain reads. updateAstType passes true and
                // derives the old parent itself from the old layer code.
                if (!isUpdate)
                {
                    // The parent is found by dropping the last four characters of the layer code.
                    // For example, "00020005" gives "0002", and the id of the row with that exact
                    // code is returned. A top-level code searches for an empty code.
                    msAstType.upTypeId = getUpTypeIdBySubLayCode(msAstType.layCode);
                }
            }

            return msAstType;
        }
        /// <summary>
        /// 获取分类目录树(加载时第一级的分类，如果有下级类别则加把手，否则直接显示)
        /// </summary>
        /// <returns></returns>
        public string GetStairAstType()
        {
            // The layer code is selected along with id and name because isHasChildType needs it
            // for each row.
            string sSql = "SELECT DIC_A4_10 AS ASTTYPEID,DIC_A4_20 AS TYPELAYCODE,DIC_A4_40 AS ASTTYPENAME FROM DIC_A4 WHERE LEN(DIC_A4_20)=4 AND DIC_A4_110='0' ORDER BY DIC_A4_60 ASC,DIC_A4_20 ASC";
            // The XML is built by hand as <ASTTYPES><ASTTYPE
            // HASCHILD="0|1"><TYPEID>id</TYPEID><TYPENAME><![CDATA[name]]></TYPENAME></ASTTYPE>…</ASTTYPES>.
            // Names go into CDATA, so characters like & and < in a name need no entity encoding;
            // ids are appended as they are.
            StringBuilder sbAstTypeXML = new StringBuilder("<ASTTYPES>");
            string typeId = "";
            string layCode = "";
            string typeName = "";
            string hasChild = "0";

            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                while (iReader.Read())
                {
                    typeId = iReader["ASTTYPEID"].ToString();
                    layCode = iReader["TYPELAYCODE"].ToString();
                    typeName = iReader["ASTTYPENAME"].ToString();
                    // isHasChildType runs one COUNT query per row, so a level with n categories
                    // costs n + 1 database calls. HASCHILD is "1" when any live row sits anywhere
                    // below this code, which lets a tree show an expand handle before the children
                    // are loaded.
                    hasChild = isHasChildType(layCode) ? "1" : "0";
                    sbAstTypeXML.Append("<ASTTYPE HASCHILD=\"").Append(hasChild).Append("\">");
                    sbAstTypeXML.Append("<TYPEID>").Append(typeId).Append("</TYPEID>");
                    sbAstTypeXML.Append("<TYPENAME><![CDATA[").Append(typeName).Append("]]></TYPENAME>");
                    sbAstTypeXML.Append("</ASTTYPE>");
                }
            }
            // With no rows the result is still a well-formed "<ASTTYPES></ASTTYPES>".
            sbAstTypeXML.Append("</ASTTYPES>");
            return sbAstTypeXML.ToString();
        }
        /// <summary>
        /// 获取子分类XML
        /// </summary>
        /// <param name="upAstTypeId"></param>
        /// <returns></returns>
        public string GetSubAstTypesXML(string upAstTypeId)
        {
            // An empty parent id returns "", not an empty <ASTTYPES> document. Callers therefore
            // see two different empty shapes from this method and from GetStairAstType.
            if (string.IsNullOrEmpty(upAstTypeId)) return "";
            // For an id that matches no row, the code is "", and the query below then returns the
            // top level.
            string upAstTypeLayCode = getAstTypeLayCodeById(upAstTypeId);
            int upLayCodeLength = upAstTypeLayCode.Length;
            // Children are one level, that is four characters, deeper than the parent. Parent
            // "00020005" (length 8) gives children of length 12.
            int subTypeLayCodeLength = upLayCodeLength + 4;
            // The filter matches GetSubAstTypes: the parent code as LIKE prefix, the exact child
            // length, and live rows only. Element layout and the per-row child check are the same
            // as GetStairAstType.
            string sSql = "SELECT DIC_A4_10 AS ASTTYPEID,DIC_A4_20 AS TYPELAYCODE,DIC_A4_40 AS ASTTYPENAME FROM DIC_A4 WHERE DIC_A4_20 LIKE '" + upAstTypeLayCode.Replace("'","''") + "%' AND LEN(DIC_A4_20) =" + subTypeLayCodeLength + " AND DIC_A4_110='0' ORDER BY DIC_A4_60 ASC,DIC_A4_20 ASC";
            StringBuilder sbAstTypeXML = new StringBuilder("<ASTTYPES>");
            string typeId = "";
            string layCode = "";
            string typeName = "";
            string hasChild = "0";

            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                while (iReader.Read())
                {
                    typeId = iReader["ASTTYPEID"].ToString();
                    layCode = iReader["TYPELAYCODE"].ToString();
                    typeName = iReader["ASTTYPENAME"].ToString();
                    hasChild = isHasChildType(layCode) ? "1" : "0";
                    sbAstTypeXML.Append("<ASTTYPE HASCHILD=\"").Append(hasChild).Append("\">");
                    sbAstTypeXML.Append("<TYPEID>").Append(typeId).Append("</TYPEID>");
                    sbAstTypeXML.Append("<TYPENAME><![CDATA[").Append(typeName).Append("]]></TYPENAME>");
                    sbAstTypeXML.Append("</ASTTYPE>");
                }
            }
            sbAstTypeXML.Append("</ASTTYPES>");
            return sbAstTypeXML.ToString();
        }
        /// <summary>
        /// 获取子分类,同时返回是否含有下级分类
        /// </summary>
        /// <param name="upAstTypeId"></param>
        /// <returns></returns>
        public List<MsAssetType> GetSubAstTypesList(string upAstTypeId,string findName)
        {
            // An empty list, never null, is returned for a missing parent id.
            List<MsAssetType> lstResult = new List<MsAssetType>();
            if (string.IsNullOrEmpty(upAstTypeId)) return lstResult;


            string layCodeCondition = string.Empty;
            System.Collections.Hashtable htLayCode = new System.Collections.Hashtable();
            string laySql = string.Empty;
            // With a search text, every live category whose name contains it is found, and
            // getUpAllLevelCode adds its code and every ancestor code to htLayCode. The final list
            // then keeps children that are a hit or lie on the path down to one, not only the hits
            // themselves.
            if (!string.IsNullOrEmpty(findName))
            {
                StringBuilder sqlSB = new StringBuilder();
                sqlSB.Append(" SELECT DIC_A4_20 ");
                sqlSB.Append(" FROM DIC_A4 ");
                sqlSB.Append(" WHERE DIC_A4_110 = 0 AND DIC_A4_40 LIKE '%").Append(escapeSqlText(findName)).Append("%'");
                using (IDataReader iReader = DataAccessor.ExecuteReader(sqlSB.ToString()))
                {
                    while (iReader.Read())
                    {
                        // Each hit contributes all its prefixes to the set. For example,
                        // "000200050001" adds "0002", "00020005" and "000200050001", and a code
                        // already present is not added again.
                        getUpAllLevelCode(iReader["DIC_A4_20"].ToString(), ref htLayCode);
                    }
                }
                if (htLayCode != null && htLayCode.Count > 0)
                {
                    foreach (DictionaryEntry de in htLayCode)
                    {
                        // The hashtable keys are unique, so each code appears once in the IN list;
                        // the order of the keys does not matter for IN.
                        laySql = laySql + "'" + de.Key.ToString() + "',";
                    }
                    laySql = laySql.TrimEnd(',');
                }
            }
            // laySql stays empty when there is no search text, and also when the text matched no
            // category. In both cases no code filter is added and the full child list is returned.
            if (!string.IsNullOrEmpty(laySql))
            {
                layCodeCondition = " and M.DIC_A4_20 IN (" + laySql.ToString() + ")";
            }
            // The parent's code and its length + 4 come from subqueries on DIC_A4_10, so
            // upAstTypeId is placed unquoted and has to be numeric text. isParent counts live rows
            // below each child at any depth. It is a count such as "3", not a 0/1 flag, and it is
            // copied as-is into isHasChild.
            string sSql = "SELECT M.DIC_A4_10 AS ASTTYPEID,M.DIC_A4_20 AS TYPELAYCODE,M.DIC_A4_40 AS ASTTYPENAME, (SELECT COUNT(A.DIC_A4_10) FROM DIC_A4 A WHERE A.DIC_A4_20 LIKE M.DIC_A4_20+'%'  AND LEN(A.DIC_A4_20)>LEN(M.DIC_A4_20) AND  A.DIC_A4_110=0) AS isParent  FROM DIC_A4  M WHERE M.DIC_A4_20 LIKE (SELECT DIC_A4_20 FROM DIC_A4 WHERE DIC_A4_10=" + upAstTypeId + ")+'%'  AND LEN(M.DIC_A4_20) =(SELECT LEN(DIC_A4_20)+4 FROM DIC_A4 WHERE DIC_A4_10=" + upAstTypeId + ") AND M.DIC_A4_110='0' " + layCodeCondition + " ORDER BY M.DIC_A4_60 ASC,M.DIC_A4_20 ASC";
            string typeId = "";
            string layCode = "";
            string typeName = "";
            string hasChild = "0";

            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                while (iReader.Read())
                {
                    MsAssetType msat = new MsAssetType();
                    typeId = iReader["ASTTYPEID"].ToString();
                    layCode = iReader["TYPELAYCODE"].ToString();
                    typeName = iReader["ASTTYPENAME"].ToString();
                    hasChild = iReader["isParent"].ToString();
                    msat.typeId = typeId;
                    msat.layCode = layCode;
                    msat.chineseName = typeName;
                    msat.isHasChild = hasChild;
                    lstResult.Add(msat);
                    msat = null;
                }
            }
            return lstResult;
        }
        /// <summary>
        /// 删除资产分类
        /// </summary>
        /// <param name="astTypeId"></param>
        /// <returns></returns>
        public MsResult DeleteAstType(string astTypeId)
        {
            MsResult msResult = new MsResult();
            // Result codes used by this method: -999 missing id, -998 has children, -1 no row
            // changed, -990 exception, and the category id itself on success.
            if (string.IsNullOrEmpty(astTypeId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            try
            {
                // An unknown id gives "", isHasChildType("") returns false, and the UPDATE below
                // then changes no row, which ends as the -1 result.
                string layCode = getAstTypeLayCodeById(astTypeId);
                // Deletion is refused while any live descendant exists, so a subtree has to be
                // removed bottom-up. Children already flagged do not block it, because
                // isHasChildType counts only rows flagged '0'.
                bool isHsaChild = isHasChildType(layCode);
                if (isHsaChild)
                {
                    msResult.resultNum = "-998";
                    msResult.resultMsg = "提示:当前资产类别下包含子类别,不能删除!";
                    return msResult;
                }
                // The row is kept and its flag becomes '1', which the list, tree and child-count
                // queries filter out. Its layer code stays in the table, so
                // buildSubLayCodeByUpTypeId, which reads flagged rows as well, will not hand that
                // code out again.
                string sSql = "UPDATE DIC_A4 SET DIC_A4_110='1' WHERE DIC_A4_10='" + escapeSqlText(astTypeId) + "'";
                int readInt = DataAccessor.ExecuteNonQuery(sSql);
                // Zero affected rows means the id matched nothing. On success resultNum carries
                // the deleted id back to the caller.
                if (readInt > 0)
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
        /// <summary>
        /// 获取全部的资产分类,可设定过滤列
        /// </summary>
        /// <param name="filterAstTypeId"></param>
        /// <returns></returns>
        public List<DictLib> GetAllAstType(string filterAstTypeId)
        {
            List<DictLib> lstResult = new List<DictLib>();

            string layCodeCondition = "";
            // When a filter id is given, that category and every category below it are left out of
            // the list.
            if (!string.IsNullOrEmpty(filterAstTypeId))
            {
                layCodeCondition = getAstTypeLayCodeById(filterAstTypeId);
            }
            string filterWhereStr = " 1=1 AND DIC_A4_110='0' ";
            if (!string.IsNullOrEmpty(layCodeCondition))
            {
                // NOT LIKE 'code%' drops the category itself and all its descendants. An unknown
                // filter id yields an empty code, so nothing is excluded.
                filterWhereStr = filterWhereStr + "AND DIC_A4_20 NOT LIKE '" + layCodeCondition.Replace("'", "''") + "%'";
            }

            // Sorting by layer code first places each child right after its parent, because "0001"
            // < "00010001" < "0002" as text. Together with dealAstTypeName this gives an indented
            // depth-first listing. Display order only breaks ties between equal codes.
            string sSql = "SELECT DIC_A4_10 AS ASTTYPEID,DIC_A4_20 AS TYPELAYCODE,DIC_A4_40 AS ASTTYPENAME FROM DIC_A4 WHERE " + filterWhereStr + "ORDER BY DIC_A4_20 ASC,DIC_A4_60 ASC";

            DictLib dlT;
            string typeId = "";
            string layCode = "";
            string typeName = "";
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                while (iReader.Read())
                {
                    typeId = iReader["ASTTYPEID"].ToString();
                    layCode = iReader["TYPELAYCODE"].ToString();
                    typeName = iReader["ASTTYPENAME"].ToString();
                    // The name is prefixed with one ideographic space per level below the top, so
                    // nesting shows in a flat dropdown.
                    typeName = dealAstTypeName(layCode, typeName);
                    dlT = new DictLib(typeName, typeId);
                    lstResult.Add(dlT);
                }
            }
            return lstResult;
        }
        /// <summary>
        /// 保存资产分类信息
        /// </summary>
        /// <param name="msAstType"></param>
        /// <returns></returns>
        public MsResult SaveAstType(MsAssetType msAstType)
        {
            MsResult msResult = new MsResult();
            // A null object returns -999 without touching the database.
            if (null == msAstType)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            string typeId = msAstType.typeId;
            // An empty typeId means a new category. Any other value is taken as the id of an
            // existing row to update. Both branches return their own MsResult unchanged.
            if (string.IsNullOrEmpty(typeId))
            {
                //插入操作
                msResult = addnewAstType(msAstType);
            }
            else
            {
                //更新操作
                msResult = updateAstType(msAstType);
            }
            return msResult;
        }
        /// <summary>
        /// 根据分类Id检验资产分类下是否存在资产
        /// </summary>
        /// <param name="categoryId">分类Id</param>
        /// <returns></returns>
        public MsResult ValidateIsHasAssetInThisCategory(string categoryId)
        {
            MsResult msResult = new MsResult();

            // In every outcome baseMeno1 carries the asset count as text and baseMeno2 echoes the
            // category id. -1 in baseMeno1 marks a check that did not run.
            if (string.IsNullOrEmpty(categoryId))
            {
                msResult.baseMeno1 = "-1";
                msResult.baseMeno2 = categoryId;
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            try
            {
                // Counts asm_A1 rows whose asm_A1_80 equals the id and whose asm_a1_70 is 0. The
                // id is placed unquoted, so it has to be numeric text. Only this exact category is
                // counted, not its descendants.
                string sSql = "select count(*) as quantity from asm_A1 where asm_A1_80=" + categoryId + " and asm_a1_70=0 ";
                object oResult = DataAccessor.ExecuteScalar(sSql);
                // COUNT(*) always yields one row, so a non-null result is the normal case, and "0"
                // means the category holds no matching assets.
                if (null != oResult)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "查询成功！";
                    msResult.baseMeno1 = oResult.ToString();
                    msResult.baseMeno2 = categoryId;
                }
            }
            catch (Exception ex)
            {
                msResult.baseMeno1 = "-1";
                msResult.baseMeno2 = categoryId;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        /// <summary>
        /// Returns the ids of a category and every ancestor on its path as one comma-joined string.
        /// The method rebuilds each ancestor's code from the node's own layer code instead of
        /// walking parent ids.
        /// </summary>
        public string GetNodeLevelStruct(string nodeId)
        {
            string nodeStructStr = string.Empty;
            if (string.IsNullOrEmpty(nodeId)) return nodeStructStr;

            //获取类别对象
            MsAssetType msat = GetAstTypeObject(nodeId, false);
            // An unknown id gives an empty code and levelCount 0. The 'AND 1>1' branch below then
            // makes the query return nothing, and the result is "".
            string layCode = (null != msat && !string.IsNullOrEmpty(msat.layCode)) ? msat.layCode : "";
            int layCodeLength = layCode.Length;
            // Four characters per level, so a code of length 12 has three levels. A length that is
            // not a multiple of four drops its remainder in this division.
            int levelCount = (layCodeLength) / 4;
            StringBuilder sbCondition = new StringBuilder(" 1=1 ");
            string subLayCode = "";
            string layCodeLevelStr = "";

            // One SUBSTRING prefix is built per level, shortest first. For "000200050001" (length
            // 12), i runs 2, 1, 0 and gives lengths 4, 8 and 12: the root, the parent and the node
            // itself.
            for (int i = levelCount - 1; i >= 0; i--)
            {
                // The prefixes are cut by the database from the literal code, so the IN list
                // compares DIC_A4_20 against SQL expressions rather than precomputed strings.
                subLayCode = "SUBSTRING('" + layCode + "',1," + (layCodeLength - i * 4) + ")";
                layCodeLevelStr += (string.IsNullOrEmpty(layCodeLevelStr)) ? subLayCode : "," + subLayCode;
            }
            if (!string.IsNullOrEmpty(layCodeLevelStr))
            {
                sbCondition.Append("AND DIC_A4_20 IN (").Append(layCodeLevelStr).Append(")");
            }
            else
            {
                sbCondition.Append("AND 1>1");
            }

            // No space follows WHERE, but sbCondition starts with one, so the text still parses.
            // There is no flag test, so flagged ancestors are included. Rows come back in display
            // order (DIC_A4_60), not by depth, and the id string follows that order.
            string sSql = "SELECT DIC_A4_10 AS ASTTYPEID FROM  DIC_A4 WHERE" + sbCondition.ToString() + " ORDER BY DIC_A4_60 ASC";

            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                while (iReader.Read())
                {
                    // Ids are joined with commas, with no leading or trailing comma.
                    nodeStructStr += string.IsNullOrEmpty(nodeStructStr) ? iReader["ASTTYPEID"].ToString() : "," + iReader["ASTTYPEID"].ToString();
                }
            }
            sbCondition.Remove(0, sbCondition.ToString().Length);//释放内存
            sbCondition = null;
            msat = null;
            return nodeStructStr;
        }
        /// <summary>
        /// 根据id串获取分类名称串
        /// </summary>
        /// <param name="idString">id字符串</param>
        /// <returns></returns>
        public string GetCategoryNamesByIds(string idString)
        {
            string categoryNameString = string.Empty;

            // idString goes verbatim into IN (...), so it has to be a non-empty comma-separated
            // list of numeric ids such as "3,7,12". There is no flag test, so flagged categories
            // also return their names.
            string sSql = "SELECT DIC_A4_40 FROM DIC_A4 WHERE DIC_A4_10 IN (" + idString + ")";
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                while (iReader.Read())
                {
                    // Each name is followed by a single space, so the result ends with a space.
                    // Names come back in the database's row order, not in the order of the ids.
                    categoryNameString = categoryNameString + iReader["DIC_A4_40"].ToString() + " ";
                }
            }
            return categoryNameString;
        }
        /// <summary>
        /// 根据id串获取地址名称串
        /// </summary>
        /// <param name="idString"></param>
        /// <returns></returns>
        public string GetPlaceNamesByIds(string idString)
        {
            string categoryNameString = string.Empty;

            // Same pattern as GetCategoryNamesByIds, applied to the DIC_A5 tree: ids match
            // DIC_A5_10 and the names come from DIC_A5_40.
            string sSql = "SELECT DIC_A5_40 FROM DIC_A5 WHERE DIC_A5_10 IN (" + idString + ")";
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                while (iReader.Read())
                {
                    categoryNameString = categoryNameString + iReader["DIC_A5_40"].ToString() + " ";
                }
            }
            return categoryNameString;
        }
        /// <summary>
        /// 根据Code编号串查询资产分类名称集合
        /// </summary>
        /// <param name="codeString">分类编号串</param>
        /// <returns></returns>
        public string GetCategoryNamesByCodes(string codeString)
        {
            string categoryNameString = string.Empty;

            // Matches on the code column DIC_A4_30 instead of the id. Single quotes in codeString
            // are doubled before it becomes the IN list. The output has the same space-separated
            // form as the id-based lookup.
            string sSql = "SELECT DIC_A4_40 FROM DIC_A4 WHERE DIC_A4_30 IN (" + codeString.Replace("'","''") + ")";
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                while (iReader.Read())
                {
                    categoryNameString = categoryNameString + iReader["DIC_A4_40"].ToString() + " ";
                }
            }
            return categoryNameString;
        }
        /// <summary>
        /// 根据Code编号串查询地址名称集合
        /// </summary>
        /// <param name="codeString"></param>
        /// <returns></returns>
        public string GetPlaceNamesByCodes(string codeString)
        {
            string categoryNameString = string.Empty;

            // DIC_A5 counterpart of GetCategoryNamesByCodes, matching on DIC_A5_30 and returning
            // DIC_A5_40 names separated by spaces.
            string sSql = "SELECT DIC_A5_40 FROM DIC_A5 WHERE DIC_A5_30 IN (" + codeString.Replace("'", "''") + ")";
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                while (iReader.Read())
                {
                    categoryNameString = categoryNameString + iReader["DIC_A5_40"].ToString() + " ";
                }
            }
            return categoryNameString;
        }
        /// <summary>
        /// 根据查询串获取对应的资产类别Id集合
        /// </summary>
        /// <param name="codeSql">查询串</param>
        /// <returns></returns>
        public string GetCategoryIdsByCodes(string codeSql)
        {
            string categoryIdsString = string.Empty;

            // codeSql is a complete WHERE condition written by the caller, not a list of codes.
            // For example, "DIC_A4_30 IN ('A','B')" returns the ids of those rows.
            string sSql = "SELECT DIC_A4_10 FROM DIC_A4 WHERE " + codeSql;
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                while (iReader.Read())
                {
                    categoryIdsString = categoryIdsString + iReader["DIC_A4_10"].ToString() + ",";
                }
            }
            // Ids are joined with commas and the trailing comma is trimmed. When nothing matches
            // the result is "".
            categoryIdsString = categoryIdsString.TrimEnd(',');
            return categoryIdsString;
        }
        /// <summary>
        /// 根据查询串获取对应的地址Id集合
        /// </summary>
        /// <param name="codeSql"></param>
        /// <returns></returns>
        public string GetPlaceIdsByCodes(string codeSql)
        {
            string placeIdsString = string.Empty;

            // DIC_A5 counterpart: the caller's condition filters DIC_A5, and the DIC_A5_10 ids
            // come back joined with commas, with the trailing comma trimmed.
            string sSql = "SELECT DIC_A5_10 FROM DIC_A5 WHERE " + codeSql;
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                while (iReader.Read())
                {
                    placeIdsString = placeIdsString + iReader["DIC_A5_10"].ToString() + ",";
                }
            }
            placeIdsString = placeIdsString.TrimEnd(',');
            return placeIdsString;
        }
        /// <summary>
        /// 初始化资产分类资料
        /// </summary>
        /// <returns></returns>
        public DataSet GetTypeInfo()
        {
            DataSet dsResult = new DataSet();
            //源表名称
            string sSql = string.Empty;
            // Columns get fixed English aliases, for example TYPELAYERCODE for the layer code and
            // TYPELAYERNAME for the path name in DIC_A4_160. The unit and method names come from
            // BAS_A1 joins on the code columns.
            sSql = " SELECT DIC_A4_10 AS TYPEID,DIC_A4_20 AS TYPELAYERCODE,DIC_A4_30 AS TYPECODE, DIC_A4_40 AS CHINANAME,DIC_A4_50 AS ENGLISHNAME,DIC_A4_70 AS DEPLIFEMARKET,DIC_A4_80 AS DEPLIFENOMARKET,";
            sSql += " B.BAS_A1_40 AS UNIT,DIC_A4_100 AS MEMO,DIC_A4_160 AS TYPELAYERNAME,DIC_A4_170 AS NETSALVAGE,C.BAS_A1_40 AS DEPRECIATIONWAY FROM DIC_A4";
            sSql += " LEFT JOIN BAS_A1 B ON B.BAS_A1_30=DIC_A4_90";
            sSql += " LEFT JOIN BAS_A1 C ON C.BAS_A1_30=DIC_A4_180";
            // Only live categories are returned, with no ORDER BY, so the row order is whatever
            // the database gives.
            sSql += " WHERE DIC_A4_110='0'";
            dsResult = DataAccessor.ExecuteDataSet(sSql.ToString());
            return dsResult;
        }
        /// <summary>
        /// 导出资产分类
        /// </summary>
        /// <returns></returns>
        public DataSet GetTypeInfoForExportExcel()
        {
            DataSet dsResult = new DataSet();
            //源表名称
            string sSql = string.Empty;
            // The aliases are Chinese captions, so the DataTable's column names are those
            // captions. Unit, method and the two class codes are shown by their BAS_A1 names
            // rather than their codes.
            sSql = " SELECT DIC_A4_20 AS 资产分类层级编号,  DIC_A4_30 AS 分类编号, DIC_A4_40 AS 中文名称,DIC_A4_50 AS 英文名称,";
            sSql += "DIC_A4_60 AS 显示顺序,DIC_A4_70 AS 折旧年限, B.BAS_A1_40 AS 计量单位,";
            sSql += "DIC_A4_100 AS 备注,DIC_A4_170 AS 净残值率,C.BAS_A1_40 AS 折旧方法,DIC_A4_150 AS 备用1, DIC_A4_190 AS 备用2, ";
            sSql += " DIC_A4_200 as 备用3,DIC_A4_210 as 备用4, DIC_A4_220 as 备用5,FL1.BAS_A1_40 AS 分类码1,FL2.BAS_A1_40 AS 分类码2  ";
            sSql += " FROM DIC_A4";
            sSql += " LEFT JOIN BAS_A1 B ON B.BAS_A1_30=DIC_A4_90";
            sSql += " LEFT JOIN BAS_A1 C ON C.BAS_A1_30=DIC_A4_180";
            sSql += " LEFT JOIN BAS_A1 FL1 ON FL1.BAS_A1_30=DIC_A4_120";
            sSql += " LEFT JOIN BAS_A1 FL2 ON FL2.BAS_A1_30=DIC_A4_130";
            // Only live rows are exported. Ordering by layer code lists each category directly
            // before its descendants.
            sSql += " WHERE DIC_A4_110='0' order by DIC_A4_20";
            dsResult = DataAccessor.ExecuteDataSet(sSql.ToString());
            return dsResult;
        }
        /// <summary>
        /// 删除空资产记录
        /// </summary>
        /// <returns></returns>
        public MsResult DeleteNullAsset()
        {
            MsResult msResult = new MsResult();

            // Runs two statements in one batch. First it removes ASM_R1 rows linked to assets
            // whose ASM_A1_20 is NULL or empty, then those assets. The linked rows go first
            // because their subquery needs the assets still present.
            string sSql = "DELETE FROM ASM_R1 WHERE ASM_R1_20 IN(SELECT ASM_A1_10 FROM ASM_A1 WHERE ISNULL(ASM_A1_20,'')='')" +
                        "  DELETE FROM ASM_A1 WHERE isnull(asm_a1_20,'')=''";

            // The count is taken before the delete so the message can report how many assets were
            // removed. It runs outside the try, so a failure here reaches the caller instead of
            // becoming a -990 result.
            string countNull = DataAccessor.ExecuteScalar("SELECT COUNT(1) FROM ASM_A1 WHERE isnull(asm_a1_20,'')=''").ToString();

            try
            {
                int readInt = DataAccessor.ExecuteNonQuery(sSql);
                // Any positive value returned for the batch counts as success. When nothing was
                // deleted, countNull decides between the "no such data" message and a plain
                // failure.
                if (readInt > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功!删除了" + countNull + "条空资产为空的资产!";
                }
                else
                {
                    if (countNull == "0")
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
        /// 检查输入的资产类别名称是否和同级下的类别名称存在重名,如果存在则提示用户
        /// </summary>
        /// <param name="typeName"></param>
        /// <param name="upTypeId"></param>
        /// <returns></returns>
        public bool CheckAstTypeNameExistInSameLevel(string typeName,string upTypeId)
        {
            bool bResult = false;
            try
            {
                string chineseName = "";
                string sSql = string.Empty;

                // Siblings are the live rows exactly one level below the parent, found through
                // subqueries on the parent id, so upTypeId has to be numeric text. Without a
                // parent the top level (length 4) is searched.
                if (!string.IsNullOrEmpty(upTypeId))
                {
                    sSql = " select dic_a4_20,dic_a4_40 from dic_a4  where dic_a4_20 like (select dic_a4_20 from dic_a4 where dic_a4_10=" + upTypeId + ")+'%'  and len(dic_a4_20)=(select len(dic_a4_20) from dic_a4 where dic_a4_10=" + upTypeId + ")+4 and DIC_A4_110='0' ";
                }
                else
                {
                    sSql = " select dic_a4_20,dic_a4_40 from dic_a4 where DIC_A4_110='0' and len(dic_a4_20)=4";
                }
                

                using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
                {
                    while (iReader.Read())
                    {
                        chineseName = iReader["dic_a4_40"].ToString();
                        // Both sides are trimmed and compared ordinally, so the match is
                        // case-sensitive: "Desk " equals "Desk", but "desk" does not. The loop
                        // stops at the first match.
                        if (typeName.Trim().Equals(chineseName.Trim()))
                        {
                            bResult = true;
                            break;
                        }
                    }
                }
            }
            catch { }
            // Any error, such as a null typeName or an upTypeId that makes the SQL invalid, is
            // swallowed by the empty catch and reported as false, meaning no duplicate.
            return bResult;
        }
        /// <summary>
        /// 根据资产类别Id获取资产类别的LayCode
        /// </summary>
        /// <param name="astTypeId"></param>
        /// <returns></returns>
        private string getAstTypeLayCodeById(string astTypeId)
        {
            string layCode = "";
            // "" rather than null is the "no code" answer. Callers take .Length of it and treat ""
            // as the level above the top.
            if (string.IsNullOrEmpty(astTypeId)) return layCode;
            string sSql = "SELECT DIC_A4_20 AS LAYCODE FROM DIC_A4 WHERE DIC_A4_10='" + escapeSqlText(astTypeId) + "' ";
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                // A NULL column reads as DBNull, not null, so this test only guards against a
                // missing row. A NULL code still becomes "" through ToString. No flag test is
                // applied, so flagged rows still resolve.
                if (iReader.Read() && null != iReader[0])
                {
                    layCode = iReader["LAYCODE"].ToString();
                }
            }
            return layCode;
        }
        /// <summary>
        /// 根据资产类别编号判断是否存在子类别
        /// </summary>
        /// <param name="astLayCode"></param>
        /// <returns></returns>
        private bool isHasChildType(string astLayCode)
        {
            bool isHsaChild = false;
            // An empty code returns false, so an unknown category is treated as having no
            // children.
            if (string.IsNullOrEmpty(astLayCode)) return isHsaChild;
            int length = astLayCode.Length;
            // Counts live rows that start with the code and are longer than it, so any depth
            // counts, not only direct children. For example, "0002" is a parent if "000200050001"
            // is live, even if "00020005" is flagged.
            string  sSql = "SELECT COUNT(DIC_A4_10) AS CHILDCOUNT FROM DIC_A4 WHERE DIC_A4_20 LIKE '" + astLayCode.Replace("'","''") + "%' AND LEN(DIC_A4_20)>" + length + " AND DIC_A4_110='0'";
            string childCount = "";
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                if (iReader.Read() && null != iReader[0])
                {
                    childCount = iReader["CHILDCOUNT"].ToString();
                    // The count is compared as text: only "" and "0" mean no children.
                    if ((!string.IsNullOrEmpty(childCount)) && (childCount != "0")) isHsaChild = true;
                }
            }

            return isHsaChild;
        }
        /// <summary>
        /// 处理资产类别名称
        /// </summary>
        /// <param name="typeLayCode"></param>
        /// <param name="astTypeName"></param>
        /// <returns></returns>
        private string dealAstTypeName(string typeLayCode,string astTypeName)
        {
            string newTypeName = "";
            // An empty name returns "", even when the code has several levels.
            if (string.IsNullOrEmpty(astTypeName)) return "";
            int layCodeLength = typeLayCode.Length;
            // The indent is one ideographic space per level below the top. A code of length 12 is
            // level 3 and gets two spaces; a top-level code gets none. A code shorter than four
            // characters also gets none.
            int levelNo = layCodeLength / 4;
            for (int i = levelNo - 1; i > 0; i--)
            {
                newTypeName = newTypeName + "　";
            }

            newTypeName = newTypeName + astTypeName;
            return newTypeName;
        }
        /// <summary>
        /// 保存新增的资产类别
        /// </summary>
        /// <param name="msAstType"></param>
        /// <returns></returns>
        private MsResult addnewAstType(MsAssetType msAstType)
        {
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            MsResult msResult = new MsResult();

            try
            {
                StringBuilder sbSql = new StringBuilder();

                int maxNum = 0;
                // maxNum becomes the new row's id. It is also passed to the ordering helpers as
                // the id to exclude, since no row carries it yet.
                maxNum = DataUtils.GetMaxId("DIC_A4", "DIC_A4_10");
                string upTypeId = msAstType.upTypeId;
                // The new layer code is one past the highest existing sibling code under the
                // parent. An empty upTypeId gives a four-character top-level code.
                string subLayCode = buildSubLayCodeByUpTypeId(upTypeId);
                // The path name is the parent's stored path name joined to this name with "-", or
                // just this name at the top level.
                string layChineseName = buildSubLayChineseNameByUpTypeId(msAstType);
                string orderNo = msAstType.orderNo;
                // Without an explicit order, the new category goes after its siblings (max + 1).
                // With one, siblings at or above that order are renumbered upward first, so the
                // new row can take that slot. The renumbering runs immediately, before the INSERT
                // below.
                if (string.IsNullOrEmpty(orderNo))
                {
                    orderNo = buildSubLayOrderNo(upTypeId,maxNum.ToString());
                }
                else
                {
                    //调整该类别的下级显示顺序
                    updateSameLevelOrderNo(upTypeId,maxNum.ToString(), orderNo);
                }
                // GetSysFieldSQL returns two matching fragments: index 0 is appended to the column
                // list and index 1 to the VALUES list. Both lists therefore keep the same number
                // and order of items.
                string[] sysArray = Callemex.Interface.SessionExt.GetSysFieldSQL("DIC_A4");
                sbSql.Append("INSERT INTO DIC_A4 (DIC_A4_10,DIC_A4_20,DIC_A4_30,DIC_A4_40,DIC_A4_50,DIC_A4_60,");
                // Optional numeric columns are listed only when a value is supplied, and the
                // VALUES part repeats the same three conditions in the same positions. An omitted
                // life or rate is not written at all. Any new optional column has to be added in
                // both places in step.
                if (!string.IsNullOrEmpty(msAstType.deprYear1))
                {
                    sbSql.Append("DIC_A4_70,");
                }
                if (!string.IsNullOrEmpty(msAstType.deprYear2))
                {
                    sbSql.Append("DIC_A4_80,");   
                }
                sbSql.Append("DIC_A4_90,DIC_A4_100,DIC_A4_110,DIC_A4_120,DIC_A4_130,DIC_A4_140,DIC_A4_150,DIC_A4_160,");
                if (!string.IsNullOrEmpty(msAstType.depValueRate))
                {
                    sbSql.Append("DIC_A4_170,");
                }
                sbSql.Append(" DIC_A4_180,");
                sbSql.Append(sysArray[0]).Append(" )");

                sbSql.Append(" VALUES (  ");
                sbSql.Append(maxNum.ToString()).Append(" ,");
                sbSql.Append("'").Append(subLayCode.Replace("'","''")).Append("',");
                // typeCode, chineseName, measureUnit, memo, typeCode1..4 and depMethod are
                // dereferenced with Replace, so a null in any of them throws and ends as the -990
                // result.
                sbSql.Append("'").Append(msAstType.typeCode.Replace("'","''")).Append("',");
                sbSql.Append("'").Append(msAstType.chineseName.Replace("'","''")).Append("',");
                // DIC_A4_50 is always written as an empty string, whatever engName holds.
                sbSql.Append("'',");
                // The order and the life values are placed unquoted, so they have to be numeric
                // text.
                sbSql.Append(orderNo).Append(",");
                if (!string.IsNullOrEmpty(msAstType.deprYear1))
                {
                    sbSql.Append(msAstType.deprYear1.Replace("'","''")).Append(",");
                }
                if (!string.IsNullOrEmpty(msAstType.deprYear2))
                {
                    sbSql.Append(msAstType.deprYear2.Replace("'", "''")).Append(",");
                }
                sbSql.Append("'").Append(msAstType.measureUnit.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msAstType.memo.Replace("'", "''")).Append("',");
                // New rows start live, with flag '0'.
                sbSql.Append("'0',");
                sbSql.Append("'").Append(msAstType.typeCode1.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msAstType.typeCode2.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msAstType.typeCode3.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msAstType.typeCode4.Replace("'", "''")).Append("',");
                // DIC_A4_160 gets the path name, for example "Equipment-Computers".
                // GetAstTypeObject reads this column back into typeCode5, so typeCode5 from the
                // object is not what gets stored here.
                sbSql.Append("'").Append(escapeSqlText(layChineseName)).Append("',");
                if (!string.IsNullOrEmpty(msAstType.depValueRate))
                {
                    // The rate is placed unquoted and not escaped, so it has to be numeric text.
                    sbSql.Append(msAstType.depValueRate).Append(",");
                }
                sbSql.Append("'").Append(msAstType.depMethod.Replace("'", "''")).Append("',");
                sbSql.Append(sysArray[1]).Append(")");

                int readInt = DataAccessor.ExecuteNonQuery(sbSql.ToString());
                if (readInt > 0)
                {
                    // On success resultNum is the new id, baseMeno1 "0" says the new node has no
                    // children yet, and baseMeno2 holds the root-to-node id path. The failure
                    // paths put -1 or -990 in resultNum and "-1111" in baseMeno2.
                    msResult.resultNum = maxNum.ToString();
                    msResult.resultMsg = "保存成功！";
                    msResult.baseMeno1 = "0";
                    string upTypeIds = GetAllCategoryById(maxNum.ToString());
                    msResult.baseMeno2 = upTypeIds;
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                    msResult.baseMeno1 = "0";
                    msResult.baseMeno2 = "-1111";
                }
                sbSql.Remove(0, sbSql.ToString().Length);//释放内存
                sbSql = null;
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
        //根据分类Id获取所有上级分类Id
        private string GetAllCategoryById(string Id)
        {
            // Returns the ids from the root down to this category, joined with commas, or "" for
            // an empty or unknown id.
            string allId = string.Empty;
            if (!string.IsNullOrEmpty(Id))
            {
                // The id is placed unquoted. An unknown id gives null, then an empty code, and the
                // loop below never runs.
                object obj = DataAccessor.ExecuteScalar("select dic_a4_20 from dic_a4 where dic_a4_10=" + Id);
                string typeCode = string.Empty;
                if (null != obj)
                {
                    typeCode = obj.ToString();
                }
                StringBuilder ids = new StringBuilder();
                int length = typeCode.Length;

                // Every live category is loaded once and scanned in memory for each prefix,
                // instead of querying once per level.
                DataSet ds = GetCategoryTable("");
                // Walks prefixes of length 4, 8 and so on up to the full code. For "000200050001"
                // it looks up "0002", "00020005" and "000200050001" in that order, so the ids come
                // out root first and end with the category itself.
                for (int i = 4; i <= length; i += 4)
                {
                    string upCode = typeCode.Substring(0, i);
                    for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                    {
                        // The first row with that exact code wins and the scan stops. A prefix
                        // with no live row, for example a flagged ancestor, is skipped without a
                        // gap marker.
                        if (ds.Tables[0].Rows[j]["dic_a4_20"].Equals(upCode))
                        {
                            ids.Append(ds.Tables[0].Rows[j]["dic_a4_10"]).Append(",");
                            break;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(ids.ToString()))
                {
                    allId = ids.ToString().TrimEnd(',');
                }
            }
            return allId;
        }
        /// <summary>
        /// 根据上级分类生成下级分类的显示中文名
        /// </summary>
        /// <param name="msAstType"></param>
        /// <returns></returns>
        private string buildSubLayChineseNameByUpTypeId(MsAssetType msAstType)
        {
            string subLayChineseName = "";

            // Reads the parent's stored path name. No parent, or an empty stored path, makes the
            // category's own name the whole path; otherwise the parent path, "-" and the name are
            // joined, so "Equipment" and "Laptops" give "Equipment-Laptops".
            string upLayChineseName = getDeptLayChineseNameById(msAstType.upTypeId);

            if (string.IsNullOrEmpty(upLayChineseName))
            {
                subLayChineseName = msAstType.chineseName;
            }
            else
            {
                subLayChineseName = upLayChineseName + "-" + msAstType.chineseName;
            }
            return subLayChineseName;
        }
        /// <summary>
        /// 根据分类Id获取该分类的层级中文名，包括上级分类的中文名
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        private string getDeptLayChineseNameById(string deptId)
        {
            string layChineseName = "";
            if (string.IsNullOrEmpty(deptId)) return layChineseName;
            // The id is matched against DIC_A4_10, the category id column, and placed unquoted. ""
            // is returned for an empty id or a missing row.
            string sSql = "SELECT dic_a4_160 AS LayChineseName FROM dic_a4 WHERE dic_a4_10=" + deptId;
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                if (iReader.Read() && null != iReader[0])
                {
                    layChineseName = iReader["LayChineseName"].ToString();
                }
            }
            return layChineseName;
        }
        /// <summary>
        /// 根据上级分类id,获取子分类的编码
        /// </summary>
        /// <param name="upTypeId"></param>
        /// <returns></returns>
        private string buildSubLayCodeByUpTypeId(string upTypeId)
        {
            string subTypeLayCode = "";
            //获取该类别的编码，未获取到则表示为第一级结点
            string upLayCode = getAstTypeLayCodeById(upTypeId);
            int upLayCodeLength = upLayCode.Length;
            // The first row of a descending sort is the highest sibling code. There is no flag
            // test, so codes of flagged categories count, and a removed category's code is never
            // reused.
            string sSql = "SELECT DIC_A4_20 AS MAXLAYCODE FROM DIC_A4 WHERE  DIC_A4_20 LIKE '" + upLayCode.Replace("'", "''") + "%' AND LEN(DIC_A4_20)=" + (upLayCodeLength + 4).ToString() + " ORDER BY DIC_A4_20 DESC";
            string maxLayCode = "";
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                if (iReader.Read() && null != iReader[0])
                {
                    maxLayCode = iReader["MAXLAYCODE"].ToString();
                }
            }
            //定义子级最小的层级别编码
            int minLayCodeInt = 1;
            string minLayCodeString = string.Empty;
            if (!string.IsNullOrEmpty(maxLayCode))
            {
                // The last four characters of the highest sibling are its sequence number. For
                // example, "00020007" gives "0007", then 7, and the next number is 8. A
                // non-numeric suffix makes Convert.ToInt32 throw, which the save paths catch as
                // -990.
                string codeString = maxLayCode.Substring(maxLayCode.Length - 4, 4);
                minLayCodeInt = Convert.ToInt32(codeString) + 1;
            }
            // Pads to at least four digits, so 8 becomes "0008". Each level has room for 9999
            // codes; a larger number would take five characters.
            minLayCodeString = string.Format("{0:0000}", minLayCodeInt);

            // Under a parent, the new code is the parent code followed by the sequence, for
            // example "0002" + "0008". Without one it is just the sequence.
            if (!string.IsNullOrEmpty(upTypeId))
            {
                subTypeLayCode = upLayCode + minLayCodeString;
            }
            else
            {
                subTypeLayCode = minLayCodeString;
            }
            return subTypeLayCode;
        }
        /// <summary>
        /// 根据上级分类Id，产生排列顺序
        /// </summary>
        /// <param name="upTypeId"></param>
        /// <param name="typeId"></param>
        /// <returns></returns>
        private string buildSubLayOrderNo(string upTypeId, string typeId)
        {
            string subDeptOrderNo = "";
            //根据分类ID找到分类的编码，如果编码不存在，则不存在上级分类，否则存在上级分类
            string upLayCode = getAstTypeLayCodeById(upTypeId);
            int upLayCodeLength = upLayCode.Length;
            string sSql = string.Empty;
            // typeId is left out of the maximum so that re-saving an existing category does not
            // count its own current order. For a new category that id does not exist yet.
            if (string.IsNullOrEmpty(upTypeId))
            {//无上级分类
                // typeId is placed unquoted, so it has to be numeric text.
                sSql = " SELECT MAX(DIC_A4_60) AS MAXORDER FROM DIC_A4 WHERE DIC_A4_110=0 AND LEN(DIC_A4_20)=4 AND DIC_A4_10<>" + typeId;
            }
            else
            {//存在上级分类
                sSql = " SELECT MAX(DIC_A4_60) AS MAXORDER FROM DIC_A4 WHERE DIC_A4_110=0 AND DIC_A4_20 LIKE '" + upLayCode.Replace("'", "''") + "%'  AND LEN(DIC_A4_20)=" + (upLayCodeLength + 4).ToString() + " AND DIC_A4_10<>" + typeId;
            }
            string maxOrder = "";
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                //查询最大的显示顺序
                if (iReader.Read() && null != iReader[0])
                {
                    maxOrder = iReader["MAXORDER"].ToString();
                }
            }
            // MAX over no rows is NULL, which reads as "" here, so the first child gets order 1.
            // Otherwise the result is max + 1: siblings at 1, 2 and 5 give 6.
            if (string.IsNullOrEmpty(maxOrder))
            {
                subDeptOrderNo = "1";
            }
            else
            {
                // A stored order that is not integer text makes int.Parse throw. Both save paths
                // catch that as a -990 result.
                subDeptOrderNo = (int.Parse(maxOrder) + 1).ToString();
            }
            return subDeptOrderNo;
        }
        /// <summary>
        /// 更新相同资产类别下的显示顺序
        /// </summary>
        /// <param name="upAstTypeId"></param>
        /// <param name="curTypeId"></param>
        /// <param name="orderNo"></param>
        private void updateSameLevelOrderNo(string upAstTypeId, string curTypeId, string orderNo)
        {
            try
            {
                string upTypeLayCode = getAstTypeLayCodeById(upAstTypeId);
                int length = upTypeLayCode.Length;
                string sSql = string.Empty;
                // Without a parent, live top-level rows other than the current category are
                // fetched if their order is at or above the requested one, in ascending order.
                if (string.IsNullOrEmpty(upAstTypeId))
                {
                    sSql = "SELECT DIC_A4_10,DIC_A4_60 FROM DIC_A4 WHERE DIC_A4_110='0' AND DIC_A4_10<>" + curTypeId + " AND LEN(DIC_A4_20)=4  AND DIC_A4_60>=" + orderNo + " ORDER BY DIC_A4_60 ASC";
                }
                else
                {
                    // The length test goes into the SQL as an expression, for example
                    // "LEN(DIC_A4_20)=8+4" for a parent code of length 8, which the database
                    // evaluates to 12.
                    sSql = "SELECT DIC_A4_10,DIC_A4_60 FROM DIC_A4 WHERE DIC_A4_110='0' AND DIC_A4_10<>" + curTypeId + " AND DIC_A4_20 LIKE '" + upTypeLayCode + "%' AND LEN(DIC_A4_20)=" + length + "+4  AND DIC_A4_60>=" + orderNo + " ORDER BY DIC_A4_60 ASC";
                }
                DataTable dtResult = DataAccessor.ExecuteDataSet(sSql).Tables[0];
                // The fetched siblings are renumbered consecutively from orderNo + 1. With orderNo
                // 3 and siblings at 3, 5 and 6, they become 4, 5 and 6, leaving 3 free; siblings
                // below 3 are untouched. orderNo has to be integer text, or Convert.ToInt32
                // throws.
                int curOrderNumber = Convert.ToInt32(orderNo);
                string updateSql = string.Empty;
                List<string> lstUpdateSql = new List<string>();
                if (null != dtResult && dtResult.Rows.Count > 0)
                {
                    for (int i = 0; i < dtResult.Rows.Count; i++)
                    {
                        curOrderNumber++;
                        //更新
                        updateSql = "UPDATE DIC_A4 SET DIC_A4_60=" + curOrderNumber + " WHERE DIC_A4_10=" + dtResult.Rows[i]["DIC_A4_10"];
                        lstUpdateSql.Add(updateSql);
                    }
                    //批量保存
                    DataAccessor.ExecuteNonQuery(lstUpdateSql);
                }
                dtResult = null;
                lstUpdateSql = null;
            }
            catch (Exception ex)
            {
                // Errors are passed to the caller. Both save paths catch them into a -990 result.
                throw ex;
            }
        }
        /// <summary>
        /// 更新资产分类信息
        /// </summary>
        /// <param name="msAstType"></param>
        /// <returns></returns>
        private MsResult updateAstType(MsAssetType msAstType)
        {
            MsResult msResult = new MsResult();
            try
            {
                string curTypeId = msAstType.typeId;

                // The stored row is read with isUpdate true, so its upTypeId stays empty and the
                // old parent is derived from the old layer code instead. An id with no row gives
                // null, the next line then throws, and the catch turns that into -990.
                MsAssetType oleMsAstType = GetAstTypeObject(curTypeId,true);

                string oleLayCode = oleMsAstType.layCode;
                string upTypeId = getUpTypeIdBySubLayCode(oleLayCode);
                string subLayCode = "";
                // The layer code is rebuilt only when the parent changes. The category then gets
                // the next free code under the new parent, and later every descendant is
                // re-prefixed. Two top-level saves compare "" with "" and keep the code.
                if (upTypeId != msAstType.upTypeId)
                {
                    subLayCode = buildSubLayCodeByUpTypeId(msAstType.upTypeId);
                }

                List<string> lstSql = new List<string>();
                StringBuilder sbSql = new StringBuilder();
                string layChineseName = string.Empty;
                // The path name is rebuilt from the requested parent on every save.
                // UpdateSubDeptChineseName then queues path updates for this category and its
                // whole subtree. It reads the rows as they stand now, before any queued statement
                // runs.
                layChineseName = buildSubLayChineseNameByUpTypeId(msAstType);
                UpdateSubDeptChineseName(ref lstSql,msAstType.typeId ,layChineseName);

                string orderNo = msAstType.orderNo;
                if (string.IsNullOrEmpty(orderNo))
                {
                    // Without an explicit order, the category goes after its siblings under the
                    // requested parent, with its own current order excluded from the maximum.
                    orderNo = buildSubLayOrderNo(msAstType.upTypeId,curTypeId);
                }
                else
                {
                    //调整该类别的下级显示顺序
                    updateSameLevelOrderNo(msAstType.upTypeId, msAstType.typeId, orderNo);
                }
                // The SET list follows the insert: optional numeric columns only when given, and
                // the layer code only when the parent changed. The path name goes into DIC_A4_160
                // as on insert.
                sbSql.Append("UPDATE DIC_A4 SET DIC_A4_30='").Append(msAstType.typeCode.Replace("'", "''")).Append("',");
                if (!string.IsNullOrEmpty(subLayCode))
                {
                    sbSql.Append("DIC_A4_20='").Append(subLayCode.Replace("'", "''")).Append("',");
                }
                sbSql.Append("DIC_A4_40='").Append(msAstType.chineseName.Replace("'", "''")).Append("',");
                sbSql.Append("DIC_A4_60=").Append(orderNo).Append(",");
                if (!string.IsNullOrEmpty(msAstType.deprYear1))
                {
                    sbSql.Append(" DIC_A4_70=").Append(msAstType.deprYear1.Replace("'", "''")).Append(",");
                }
                if (!string.IsNullOrEmpty(msAstType.deprYear2))
                {
                    sbSql.Append(" DIC_A4_80=").Append(msAstType.deprYear2.Replace("'", "''")).Append(",");
                }
                sbSql.Append(" DIC_A4_90='").Append(msAstType.measureUnit.Replace("'", "''")).Append("',");
                sbSql.Append(" DIC_A4_100='").Append(msAstType.memo.Replace("'", "''")).Append("', ");
                sbSql.Append(" DIC_A4_120='").Append(msAstType.typeCode1.Replace("'", "''")).Append("', ");
                sbSql.Append(" DIC_A4_130='").Append(msAstType.typeCode2.Replace("'", "''")).Append("', ");
                sbSql.Append(" DIC_A4_140='").Append(msAstType.typeCode3.Replace("'", "''")).Append("', ");
                sbSql.Append(" DIC_A4_150='").Append(msAstType.typeCode4.Replace("'", "''")).Append("', ");
                sbSql.Append(" DIC_A4_160='").Append(layChineseName.Replace("'", "''")).Append("', ");
                if (!string.IsNullOrEmpty(msAstType.depValueRate))
                {
                    sbSql.Append(" DIC_A4_170=").Append(msAstType.depValueRate.Replace("'", "''")).Append(",");
                }
                sbSql.Append(" DIC_A4_180='").Append(msAstType.depMethod.Replace("'", "''")).Append("' ");
                //更新条件
                sbSql.Append("WHERE DIC_A4_10=").Append(curTypeId);
                // The main UPDATE is queued after the path-name updates, so it runs after them in
                // the batch; this puts its own DIC_A4_160 value last.
                lstSql.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
                // Descendant codes are rewritten only when the category moved. oleLayCode is the
                // prefix to strip and subLayCode the one to put in its place.
                if (!string.IsNullOrEmpty(subLayCode))
                {
                    //更新其下级分类的层级编码
                    getSubTypesChangeSQL(ref lstSql, oleLayCode, subLayCode);
                }
                // Every queued statement goes in one list call, and any positive return counts as
                // success.
                int readInt = DataAccessor.ExecuteNonQuery(lstSql);
                if (readInt > 0)
                {
                    if (readInt > 0)
                    {
                        msResult.resultNum = curTypeId;
                        msResult.resultMsg = "更新成功！";
                        // The has-child answer uses the new code when the category moved, because
                        // the database now holds that code, and the old code otherwise.
                        subLayCode = (!string.IsNullOrEmpty(subLayCode)) ? subLayCode : oleLayCode;
                        string hasChild = isHasChildType(subLayCode) ? "1" : "0";
                        msResult.baseMeno1 = hasChild;
                        // baseMeno2 gets the root-to-node id path after the move, so a tree can
                        // re-select the node under its new parent.
                        msResult.baseMeno2 = GetAllCategoryById(curTypeId.ToString());
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "更新失败！";
                        msResult.baseMeno1 = "0";
                        msResult.baseMeno2 = "-1111";
                    }
                }
                oleMsAstType = null;
                sbSql = null;
                lstSql = null;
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
        /// Queues UPDATEs of the path name DIC_A4_160 for a category and every row below it,
        /// flagged or not, replacing the category's old path with newDeptChName. The subtree is
        /// read by the code stored now and ordered by code. The category's own code is a prefix of
        /// every other code in the set, so the category is row 0.
        /// </summary>
        private void UpdateSubDeptChineseName(ref List<string> lstCmdText, string oleDeptId, string newDeptChName)
        {
            string sql = " select dic_a4_10,dic_a4_40,dic_a4_20,dic_a4_160 from dic_a4 where dic_a4_20 like (select dic_a4_20 from dic_a4 where dic_a4_10=" + oleDeptId + ")+'%'  order by dic_a4_20 ";
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            if (null != ds && ds.Tables.Count > 0)
            {
                string updateSQL = string.Empty;
                string layChineseName = string.Empty;
                // Row 0 is the category, so upLayChineseName is its old path, for example
                // "Equipment-Computers", and tempUporNext its code.
                string upLayChineseName = ds.Tables[0].Rows[0]["dic_a4_160"].ToString();
                string tempUporNext = ds.Tables[0].Rows[0]["dic_a4_20"].ToString();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (oleDeptId != dr["dic_a4_10"].ToString())
                    {
                        if (!string.IsNullOrEmpty(dr["dic_a4_160"].ToString()))
                        {
                            // For a descendant with a stored path, the length of the old prefix is
                            // cut off. "Equipment-Computers-Laptops" minus "Equipment-Computers"
                            // leaves "-Laptops", which is appended directly; a remainder without a
                            // leading '-' gets one inserted after the new name.
                            string tempStr = dr["dic_a4_160"].ToString().Substring(upLayChineseName.Length);
                            if (tempStr.IndexOf('-') == 0)
                            {
                                layChineseName = newDeptChName + dr["dic_a4_160"].ToString().Substring(upLayChineseName.Length);
                                updateSQL = "update dic_a4 set dic_a4_160='" + escapeSqlText(layChineseName) + "' where dic_a4_10=" + dr["dic_a4_10"].ToString();
                                lstCmdText.Add(updateSQL);
                            }
                            else
                            {
                                layChineseName = newDeptChName + "-" + dr["dic_a4_160"].ToString().Substring(upLayChineseName.Length);
                                updateSQL = "update dic_a4 set dic_a4_160='" + escapeSqlText(layChineseName) + "' where dic_a4_10=" + dr["dic_a4_10"].ToString();
                                lstCmdText.Add(updateSQL);
                            }
                        }
                        else
                        {
                            // A descendant with an empty path gets one rebuilt from names. The
                            // loop strips four characters at a time and prepends each intermediate
                            // ancestor's name. When it reaches the category's own code, it joins
                            // the new name, the collected names and the row's own name.
                            string layCodeStr = dr["dic_a4_20"].ToString();
                            string layCodeName = string.Empty;
                            string tempLayName = string.Empty;
                            for (int i = 1; i <= (layCodeStr.Length / 4); i++)
                            {
                                // For category "0002" and row "000200050001": i = 1 gives
                                // "00020005", and its name is collected as "N5-". i = 2 gives
                                // "0002", which sets new + "-" + "N5-" + row name. i = 3 gives "",
                                // which neither branch uses.
                                layCodeName = layCodeStr.Substring(0, layCodeStr.Length - i * 4);
                                string subLayName = string.Empty;
                                if (layCodeName != tempUporNext && layCodeName.Length >= 4)
                                {
                                    // The lookup runs on the loaded subtree with DataTable.Select.
                                    // Each intermediate code has to be among the loaded rows for
                                    // [0] to succeed.
                                    subLayName = ds.Tables[0].Select("dic_a4_20='" + layCodeName + "'")[0]["dic_a4_40"].ToString();
                                    tempLayName = subLayName + "-" + tempLayName;
                                }
                                else if (layCodeName == tempUporNext)
                                {
                                    layChineseName = newDeptChName + "-" + tempLayName + dr["dic_a4_40"].ToString();
                                }
                            }
                            updateSQL = "update dic_a4 set dic_a4_160='" + escapeSqlText(layChineseName) + "' where dic_a4_10=" + dr["dic_a4_10"].ToString();
                            lstCmdText.Add(updateSQL);
                        }
                    }
                    else
                    {
                        // The category's own row simply takes the new path name.
                        layChineseName = newDeptChName;
                        updateSQL = "update dic_a4 set dic_a4_160='" + escapeSqlText(layChineseName) + "' where dic_a4_10=" + dr["dic_a4_10"].ToString();
                        lstCmdText.Add(updateSQL);
                    }
                }
            }
        }
        /// <summary>
        /// 根据分类编码获取父分类Id
        /// </summary>
        /// <param name="subLayCode"></param>
        /// <returns></returns>
        private string getUpTypeIdBySubLayCode(string subLayCode)
        {
            string upTypeId = "";
            if (string.IsNullOrEmpty(subLayCode)) return upTypeId;
            // The parent code is the code minus its last four characters. A four-character code
            // gives "", which is then looked up as an exact code.
            string upLayCode = subLayCode.Substring(0, subLayCode.Length - 4);
            // There is no flag test, so a flagged parent's id is still returned.
            string sSql = "SELECT DIC_A4_10 AS TYPEID FROM DIC_A4 WHERE DIC_A4_20='" + upLayCode.Replace("'", "''") + "'";
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                if (iReader.Read() && null != iReader[0])
                {
                    upTypeId = iReader["TYPEID"].ToString();
                }
            }

            return upTypeId;
        }
        /// <summary>
        /// 获取下级分类layCode变更的执行Sql
        /// </summary>
        /// <param name="oriAstTypeCode"></param>
        /// <param name="newAstTypeCode"></param>
        /// <returns></returns>
        private void getSubTypesChangeSQL(ref List<string> lstCmdText, string oriAstTypeCode, string newAstTypeCode)
        {
            // The length of the old code is the number of characters replaced in each descendant
            // code.
            int length = oriAstTypeCode.Length;
            // Every row strictly below the old code is selected, flagged or not.
            string sSql = "SELECT DIC_A4_10 AS ASTTYPEID,DIC_A4_20 AS LAYCODE FROM DIC_A4 WHERE DIC_A4_20 LIKE '" + oriAstTypeCode.Replace("'","''") + "%' AND LEN(DIC_A4_20)>" + length + " ORDER BY DIC_A4_20 DESC";
            string subTypeId = "";
            //获取新层级编码
            string subNewLayCode = "";
            string updateSQL = "";
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                while (iReader.Read())
                {
                    subTypeId = iReader["ASTTYPEID"].ToString();
                    // The new code is the new prefix plus the tail after the old prefix. Moving
                    // "0002" to "00030004" turns "00020005" into "000300040005" and "000200050001"
                    // into "0003000400050001".
                    subNewLayCode = newAstTypeCode + iReader["LAYCODE"].ToString().Substring(length);
                    //更新SQL
                    updateSQL = "UPDATE DIC_A4 SET DIC_A4_20='" + subNewLayCode.Replace("'", "''") + "' WHERE DIC_A4_10=" + subTypeId;
                    lstCmdText.Add(updateSQL);
                }
            }
        }
        /// <summary>
        /// 获取全部的资产类别数据
        /// </summary>
        /// <param name="categoryName">查询的名字</param>
        /// <returns></returns>
        public DataSet GetCategoryTable(string categoryName)
        {
            DataSet dsResult = new DataSet();
            string sSql = string.Empty;

            // The search expansion is the same as in GetSubAstTypesList: names containing
            // categoryName, plus all their ancestor codes, so the result still forms a connected
            // tree.
            System.Collections.Hashtable htLayCode = new System.Collections.Hashtable();
            string laySql = string.Empty;
            if (!string.IsNullOrEmpty(categoryName))
            {
                StringBuilder sqlSB = new StringBuilder();
                sqlSB.Append(" SELECT DIC_A4_20 ");
                sqlSB.Append(" FROM DIC_A4 ");
                sqlSB.Append(" WHERE DIC_A4_110 = '0' AND DIC_A4_40 LIKE '%").Append(escapeSqlText(categoryName)).Append("%'");
                using (IDataReader iReader = DataAccessor.ExecuteReader(sqlSB.ToString()))
                {
                    while (iReader.Read())
                    {
                        getUpAllLevelCode(iReader["DIC_A4_20"].ToString(), ref htLayCode);
                    }
                }
                if (htLayCode != null && htLayCode.Count > 0)
                {
                    foreach (DictionaryEntry de in htLayCode)
                    {
                        laySql = laySql + "'" + de.Key.ToString() + "',";
                    }
                    laySql = laySql.TrimEnd(',');
                }
            }
            if (!string.IsNullOrEmpty(laySql))
            {
                // The filter clause is built in sSql, and the next assignment wraps it inside the
                // full statement using the same variable.
                sSql = " and M.DIC_A4_110 = '0' and M.DIC_A4_20 IN (" + laySql.ToString() + ")";
            }

            // Live rows only, ordered by code and then by display order, so parents come before
            // children. An empty categoryName returns every live category, and so does a search
            // that matched no name.
            sSql = " SELECT M.DIC_A4_10,M.DIC_A4_20,M.DIC_A4_40,M.dic_a4_60  FROM DIC_A4 M where  M.DIC_A4_110='0' " +
                sSql +
                " ORDER BY M.DIC_A4_20, M.DIC_A4_60 asc";

            dsResult = DataAccessor.ExecuteDataSet(sSql);

            return dsResult;
        }
        /// <summary>
        /// 根据分类Id获取下属分类信息
        /// </summary>
        /// <param name="categoryId">分类Id</param>
        /// <returns></returns>
        public DataSet GetSubAllCategoryById(string categoryId)
        {
            DataSet dsResult = new DataSet();

            // An empty id returns null, not an empty DataSet.
            if (string.IsNullOrEmpty(categoryId))
                return null;

            StringBuilder sqlSB = new StringBuilder();
            sqlSB.Append(" SELECT DIC_A4_10 AS CATEGORYID,DIC_A4_40 AS CATEGORYNAME ");
            // The parent code comes from a subquery on the unquoted id. The result contains the
            // parent row itself and every live descendant at any depth.
            sqlSB.Append(" FROM DIC_A4 WHERE DIC_A4_110=0 AND DIC_A4_20 LIKE (SELECT DIC_A4_20 FROM DIC_A4 WHERE DIC_A4_10=");
            sqlSB.Append(categoryId).Append(")+'%' ");

            dsResult = DataAccessor.ExecuteDataSet(sqlSB.ToString());

            return dsResult;
        }
        /// <summary>
        /// 指定分类ID，以及模糊查询，返回其模糊查询的层级数据
        /// </summary>
        /// <param name="categoryId">分类Id</param>
        /// <param name="queryText">查询的内容</param>
        /// <returns></returns>
        public DataSet GetSubAllCategoryById(string categoryId, string queryText)
        {
            DataSet dsResult = new DataSet();

            // null for an empty id, as in the other overload.
            if (string.IsNullOrEmpty(categoryId))
                return null;

            //模糊查询
            string queryWhere = string.Empty;
            if (!string.IsNullOrEmpty(queryText))
            {
                // The name filter applies to the rows themselves. Unlike GetSubCategoryById, only
                // matching rows are returned, without the ancestors that lead to them.
                queryWhere = queryWhere + " AND DIC_A4_40 LIKE '%" + escapeSqlText(queryText) + "%' ";
            }

            StringBuilder sqlSB = new StringBuilder();
            sqlSB.Append(" SELECT DIC_A4_10 AS CATEGORYID,DIC_A4_40 AS CATEGORYNAME ");
            sqlSB.Append(" FROM DIC_A4 WHERE DIC_A4_110=0 AND DIC_A4_20 LIKE (SELECT DIC_A4_20 FROM DIC_A4 WHERE DIC_A4_10=");
            sqlSB.Append(categoryId).Append(")+'%' ");

            sqlSB.Append(queryWhere);

            dsResult = DataAccessor.ExecuteDataSet(sqlSB.ToString());

            return dsResult;
        }
        /// <summary>
        /// 指定分类ID，以及模糊查询，返回其模糊查询的层级数据
        /// </summary>
        /// <param name="categoryId">分类Id</param>
        /// <param name="queryText">查询的内容</param>
        /// <returns></returns>
        public string GetSubCategoryById(string categoryId, string queryText)
        {
            //返回值：层级数据
            //             类别ID 类别中文名 类别层级编码

            string sSql = string.Empty;
            string tSql = string.Empty;
            string resultString = string.Empty;
            System.Collections.Hashtable htLayCode = new System.Collections.Hashtable();

            // An empty id returns null rather than "".
            if (string.IsNullOrEmpty(categoryId))
                return null;

            //模糊查询
            string queryWhere = string.Empty;

            StringBuilder sqlSB = new StringBuilder();
            // Every live row in the subtree, including the root category, is loaded first.
            // queryWhere stays empty, so the name filter is applied afterwards in memory.
            sqlSB.Append(" SELECT DIC_A4_10,DIC_A4_20,DIC_A4_40 FROM DIC_A4 WHERE  DIC_A4_110 = 0 and DIC_A4_20 like ");
            sqlSB.Append(" (SELECT DIC_A4_20 FROM DIC_A4 WHERE DIC_A4_110 = 0 AND DIC_A4_10 = ").Append(categoryId).Append(")+'%' ");
            sqlSB.Append(queryWhere);
            DataSet dsResult = DataAccessor.ExecuteDataSet(sqlSB.ToString());
            // Clone copies only the columns, giving an empty table that receives the filtered
            // rows.
            DataTable dtResult = dsResult.Tables[0].Clone();//表结构
            #region 用于查询分类的模糊查询
            // With query text, names containing it are searched across the whole table, and each
            // hit adds its ancestor codes. Only subtree rows whose code is in that set are kept,
            // so every hit comes with its path down from the root category.
            if (!string.IsNullOrEmpty(queryText))
            {
                sSql = " SELECT DIC_A4_20 ";
                sSql = sSql + " FROM DIC_A4 ";
                sSql = sSql + " WHERE DIC_A4_110 = 0 AND DIC_A4_40 LIKE '%" + escapeSqlText(queryText) + "%'";
                using (IDataReader iReader = DataAccessor.ExecuteReader(sSql.ToString()))
                {
                    while (iReader.Read())
                    {
                        getUpAllLevelCode(iReader["DIC_A4_20"].ToString(), ref htLayCode);
                    }
                }
                sSql = "";
                if (htLayCode != null && htLayCode.Count > 0)
                {
                    foreach (DictionaryEntry de in htLayCode)
                    {
                        sSql = sSql + "'" + de.Key.ToString() + "',";
                    }
                    sSql = sSql.TrimEnd(',');
                }

                // An empty code set becomes IN (''). DataTable.Select accepts that and matches no
                // row, so a search without hits returns "".
                tSql = "DIC_A4_20 in (" + (string.IsNullOrEmpty(sSql) ? "''" : sSql) + ")";
                DataRow[] matchedRows = dsResult.Tables[0].Select(tSql);

                foreach (DataRow dr in matchedRows)
                {
                    // ItemArray copies the values into the new table, since a row cannot belong to
                    // two tables.
                    dtResult.Rows.Add(dr.ItemArray);
                }

            }
            #endregion
            else
            {
                dtResult = dsResult.Tables[0];
            }

            if (null != dtResult && dtResult.Rows.Count > 0)
            {
                foreach (DataRow drr in dtResult.Rows)
                {
                    // Each row becomes "id,name,code", and rows are joined by '|'. For example:
                    // "5,Computers,00020005|9,Laptops,000200050001". The trailing '|' is trimmed
                    // on return.
                    resultString += drr["DIC_A4_10"].ToString() + "," + drr["DIC_A4_40"].ToString() + "," + drr["DIC_A4_20"].ToString() + "|";
                }
            }

            return resultString.TrimEnd('|');
        }
        /// <summary>
        /// 获取上级层级Code
        /// </summary>
        /// <param name="deptCode"></param>
        /// <returns></returns>
        private void getUpAllLevelCode(string deptCode,ref System.Collections.Hashtable codeHashtable)
        {
            // Adds each four-character prefix of the code to codeHashtable, with the prefix as
            // both key and value. Existing keys are left alone, so repeated calls build one set of
            // codes.
            if (!string.IsNullOrEmpty(deptCode))
            {
                string doCode = string.Empty;
                int levelCount = deptCode.Length / 4;
                // For "000200050001", levelCount is 3 and the prefixes are "0002", "00020005" and
                // "000200050001". Characters beyond the last full group of four are ignored.
                for (int i = 1; i <= levelCount; i++)
                {
                    doCode = deptCode.Substring(0, i * 4);
                    if (!codeHashtable.ContainsKey(doCode))
                    {
                        codeHashtable[doCode] = doCode;
                    }
                }
            }
        }
        /// <summary>
        /// 指定地址ID，以及模糊查询，返回其模糊查询的层级数据
        /// </summary>
        /// <param name="addressId">地址Id</param>
        /// <param name="queryText">查询的内容</param>
        /// <returns></returns>
        public string GetSubAddressById(string addressId, string queryText)
        {
            //返回值：层级数据
            //             地址ID 地址中文名 地址层级编码

            string sSql = string.Empty;
            string tSql = string.Empty;
            string resultString = string.Empty;
            System.Collections.Hashtable htLayCode = new System.Collections.Hashtable();

            // An empty id returns null.
            if (string.IsNullOrEmpty(addressId))
                return null;

            //模糊查询
            string queryWhere = string.Empty;

            StringBuilder sqlSB = new StringBuilder();
            // Same flow as GetSubCategoryById, applied to the DIC_A5 tree. The layer code is
            // DIC_A5_20, the name DIC_A5_40, and a row counts as live when DIC_A5_60 = 0.
            sqlSB.Append(" SELECT DIC_A5_10,DIC_A5_20,DIC_A5_40 FROM DIC_A5 WHERE  DIC_A5_60=0 AND DIC_A5_20 like ");
            sqlSB.Append(" (SELECT DIC_A5_20 FROM DIC_A5 WHERE DIC_A5_60 = 0 AND DIC_A5_10 = ").Append(addressId).Append(")+'%' ");
            sqlSB.Append(queryWhere);
            DataSet dsResult = DataAccessor.ExecuteDataSet(sqlSB.ToString());
            DataTable dtResult = dsResult.Tables[0].Clone();//表结构
            #region 用于查询地址的模糊查询
            if (!string.IsNullOrEmpty(queryText))
            {
                sSql = " SELECT DIC_A5_20 ";
                sSql = sSql + " FROM DIC_A5 ";
                sSql = sSql + " WHERE DIC_A5_60 = 0 AND DIC_A5_40 LIKE '%" + escapeSqlText(queryText) + "%'";
                using (IDataReader iReader = DataAccessor.ExecuteReader(sSql.ToString()))
                {
                    while (iReader.Read())
                    {
                        getUpAllLevelCode(iReader["DIC_A5_20"].ToString(), ref htLayCode);
                    }
                }
                sSql = "";
                if (htLayCode != null && htLayCode.Count > 0)
                {
                    foreach (DictionaryEntry de in htLayCode)
                    {
                        sSql = sSql + "'" + de.Key.ToString() + "',";
                    }
                    sSql = sSql.TrimEnd(',');
                }

                // IN ('') for an empty set matches no row, so a search without hits returns "".
                tSql = "DIC_A5_20 in (" + (string.IsNullOrEmpty(sSql) ? "''" : sSql) + ")";
                DataRow[] matchedRows = dsResult.Tables[0].Select(tSql);

                foreach (DataRow dr in matchedRows)
                {
                    dtResult.Rows.Add(dr.ItemArray);
                }

            }
            #endregion
            else
            {
                dtResult = dsResult.Tables[0];
            }

            if (null != dtResult && dtResult.Rows.Count > 0)
            {
                foreach (DataRow drr in dtResult.Rows)
                {
                    // The output format is "id,name,code" per row, joined by '|'.
                    resultString += drr["DIC_A5_10"].ToString() + "," + drr["DIC_A5_40"].ToString() + "," + drr["DIC_A5_20"].ToString() + "|";
                }
            }

            return resultString.TrimEnd('|');
        }
        /// <summary>
        /// 获取全部表格数据
        /// </summary> 
        /// <param name="msquery">查询条件</param>
        /// <returns></returns>
        public DataTable GetAllTableInfo(MsQuery msquery)
        {
            DataTable dtResult = new DataTable();
            try
            {
                // msquery.queryText is appended as raw SQL after " 1=1 ", so it has to start with
                // a connector such as AND. Its placeholders $$tableName$$ and $$filedName$$ become
                // DIC_B1_20 and DIC_B1_50 here; GetAllTableInfoSQL maps the second one to
                // DIC_B1_30 instead.
                string strWhere = " 1=1 ";
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    strWhere += msquery.queryText;
                    strWhere = strWhere.Replace("$$tableName$$", "DIC_B1_20");
                    strWhere = strWhere.Replace("$$filedName$$", "DIC_B1_50");
                }

                string sSql = string.Empty;
                sSql = " SELECT DIC_B1_10, DIC_B1_20, DIC_B1_30, DIC_B1_40, DIC_B1_50, DIC_B1_60, " +
                     " DIC_B1_70, DIC_B1_80, DIC_B1_90, DIC_B1_100, DIC_B1_110,  " +
                     " DIC_B1_120, DIC_B1_130, DIC_B1_140, DIC_B1_150, DIC_B1_160, " +
                     " DIC_B1_170, DIC_B1_180, DIC_B1_190, DIC_B1_200, DIC_B1_210, " +
                     " DIC_B1_220, DIC_B1_230, DIC_B1_240, DIC_B1_250, DIC_B1_260, DIC_B1_270," +
                     " DIC_B1_280, DIC_B1_290, DIC_B1_300, DIC_B1_310, DIC_B1_320, DIC_B1_330 " +
                     " FROM DIC_B1 WHERE " + strWhere;

                // Only the first table of the DataSet is returned. Errors are rethrown to the
                // caller.
                dtResult = DataAccessor.ExecuteDataSet(sSql).Tables[0];
                sSql = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtResult;
        }
        /// <summary>
        /// 直接SQL导出
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public string GetAllTableInfoSQL(MsQuery msquery)
        {
            // Returns SQL text instead of running it. The statement is wrapped in parentheses so a
            // caller can embed it as a subquery or derived table.
            string sSql = string.Empty;
            try
            {
                string strWhere = " 1=1 ";
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    strWhere += msquery.queryText;
                    strWhere = strWhere.Replace("$$tableName$$", "DIC_B1_20");
                    strWhere = strWhere.Replace("$$filedName$$", "DIC_B1_30");
                }
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" (SELECT DIC_B1_10, DIC_B1_20, DIC_B1_30, DIC_B1_40, DIC_B1_50, DIC_B1_60, ");
                // iif turns each flag of '1' into the caption for shown. Any other value,
                // including NULL, gives the caption for hidden.
                sbSql.Append(" DIC_B1_70, DIC_B1_80, iif(DIC_B1_90='1', '显示', '隐藏') as IndicateAdd , ");
                sbSql.Append(" iif(DIC_B1_100='1', '显示', '隐藏') as IndicateView,");
                sbSql.Append(" iif(DIC_B1_110='1', '显示', '隐藏') as IndicateExcel,");
                sbSql.Append(" iif(DIC_B1_120='1', '显示', '隐藏') as IndicateList,");
                sbSql.Append(" DIC_B1_130, DIC_B1_140, DIC_B1_160, ");
                sbSql.Append(" iif(DIC_B1_150='1', '显示', '隐藏') as IndicateImport,");
                sbSql.Append(" DIC_B1_170, DIC_B1_180, DIC_B1_190, DIC_B1_200, DIC_B1_210, ");
                sbSql.Append(" DIC_B1_220, DIC_B1_230, DIC_B1_240, DIC_B1_250, ");
                sbSql.Append(" iif(DIC_B1_260='1', '显示', '隐藏') as IndicatePrint,");
                sbSql.Append(" iif(DIC_B1_270='1', '显示', '隐藏') as IndicateStock,");
                sbSql.Append(" iif(DIC_B1_280='1', '显示', '隐藏') as IndicateCard,");
                sbSql.Append(" DIC_B1_290, DIC_B1_300, DIC_B1_310, DIC_B1_320, DIC_B1_330 ");
                sbSql.Append(" FROM DIC_B1 WHERE ").Append(strWhere).Append(") ");
                sSql = sbSql.ToString();
                sbSql = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return sSql;
        }

        /// <summary>
        /// 修改显示状态
        /// </summary>
        /// <param name="filedObj"></param>
        /// <returns></returns>
        public MsResult ModifayShowState(MsAssetDict filedObj)
        {
            MsResult msResult = new MsResult();
            try
            {
                // baseMeno2 names the column to change and goes into the SQL as an identifier. It
                // is accepted only when it matches DIC_B1_ followed by digits, in any case;
                // anything else returns -999 before any SQL is built.
                if (null == filedObj.baseMeno2 || !System.Text.RegularExpressions.Regex.IsMatch(filedObj.baseMeno2, "^DIC_B1_[0-9]+$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                // baseMeno1 is the new value and assetDictId the row id, both quoted with
                // escaping. The message treats "1" as shown and any other value as hidden.
                string strCtl = string.Format("update DIC_B1 set " + filedObj.baseMeno2 + " = '{0}' where DIC_B1_10 = '{1}'", escapeSqlText(filedObj.baseMeno1), escapeSqlText(filedObj.assetDictId));
                if (0 < DataAccessor.ExecuteNonQuery(strCtl))
                {
                    string strIntroduce = string.Empty;
                    if (filedObj.baseMeno1 == "1")
                    {
                        strIntroduce = "当前状态更改为显示!";
                    }
                    else
                    {
                        strIntroduce = "当前状态更改为隐藏!";
                    }
                    msResult.resultNum = "1";
                    msResult.resultMsg = strIntroduce;
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "状态更改失败！";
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
        /// 获取字段对象
        /// </summary>
        /// <param name="dicId">字段Id</param>
        /// <returns></returns>
        public MsAssetDict GetFiledObj(string dicId)
        {
            // An object is always returned. When no row matches, its fields stay at their
            // defaults.
            MsAssetDict filedObj = new MsAssetDict();
            try
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" SELECT DIC_B1_10, DIC_B1_20, DIC_B1_30, DIC_B1_40, DIC_B1_50, DIC_B1_60, ");
                // iif turns an empty flag text into 0, so the object gets "0" instead of "". A
                // NULL is not equal to '', so it passes through and becomes "" after ToString.
                sbSql.Append(" DIC_B1_70, DIC_B1_80, iif(DIC_B1_90='',0,DIC_B1_90) AS DIC_90, ");
                sbSql.Append(" iif(DIC_B1_100='',0,DIC_B1_100) AS DIC_100,");
                sbSql.Append(" iif(DIC_B1_110='',0,DIC_B1_110) AS DIC_110, ");
                sbSql.Append(" iif(DIC_B1_120='',0,DIC_B1_120) AS DIC_120, ");
                sbSql.Append(" DIC_B1_130, ");
                sbSql.Append(" DIC_B1_140, iif(DIC_B1_150='',0,DIC_B1_150) AS DIC_150,");
                sbSql.Append(" DIC_B1_160, DIC_B1_170, DIC_B1_180, iif(DIC_B1_190='',0,DIC_B1_190) AS DIC_190, ");
                sbSql.Append(" DIC_B1_200, DIC_B1_210, DIC_B1_220, DIC_B1_230, iif(DIC_B1_240='',0,DIC_B1_240) AS DIC_240, ");
                sbSql.Append(" DIC_B1_250, iif(DIC_B1_260='',0,DIC_B1_260) AS DIC_260,  ");
                sbSql.Append(" iif(DIC_B1_270='',0,DIC_B1_270) AS DIC_270,");
                sbSql.Append(" iif(DIC_B1_280='',0,DIC_B1_280) AS DIC_280, DIC_B1_290, DIC_B1_300, ");
                sbSql.Append(" DIC_B1_310, DIC_B1_320, DIC_B1_330");
                // dicId is placed unquoted, so it has to be numeric text.
                sbSql.Append(" FROM DIC_B1 WHERE DIC_B1_10=").Append(dicId);
                DataTable dtResult = DataAccessor.ExecuteDataSet(sbSql.ToString()).Tables[0];
                sbSql.Clear();
                // Every returned row is copied into the same object, so with several matches the
                // last row's values remain.
                for (int i = 0; i < dtResult.Rows.Count; i++)
                {
                    filedObj.assetDictId = dtResult.Rows[i]["DIC_B1_10"].ToString();
                    filedObj.tableName = dtResult.Rows[i]["DIC_B1_20"].ToString();
                    filedObj.columnName = dtResult.Rows[i]["DIC_B1_30"].ToString();
                    filedObj.initChineseName = dtResult.Rows[i]["DIC_B1_40"].ToString();
                    filedObj.chineseName = dtResult.Rows[i]["DIC_B1_50"].ToString();
                    filedObj.engName = dtResult.Rows[i]["DIC_B1_60"].ToString();
                    filedObj.columnType = dtResult.Rows[i]["DIC_B1_70"].ToString();
                    filedObj.columnDisplayName = dtResult.Rows[i]["DIC_B1_80"].ToString();
                    filedObj.isView = dtResult.Rows[i]["DIC_90"].ToString();
                    filedObj.isViewControl = dtResult.Rows[i]["DIC_100"].ToString();
                    filedObj.isOutput = dtResult.Rows[i]["DIC_110"].ToString();
                    filedObj.isListView = dtResult.Rows[i]["DIC_120"].ToString();
                    filedObj.sequence = dtResult.Rows[i]["DIC_B1_130"].ToString();
                    filedObj.importChineseName = dtResult.Rows[i]["DIC_B1_140"].ToString();
                    filedObj.importIsEffect = dtResult.Rows[i]["DIC_150"].ToString();
                    filedObj.importSequence = dtResult.Rows[i]["DIC_B1_160"].ToString();
                    filedObj.tempTableName = dtResult.Rows[i]["DIC_B1_170"].ToString();
                    filedObj.tempTableColumnName = dtResult.Rows[i]["DIC_B1_180"].ToString();
                    filedObj.isRelationTable = dtResult.Rows[i]["DIC_190"].ToString();
                    filedObj.relationTableName = dtResult.Rows[i]["DIC_B1_200"].ToString();
                    filedObj.relationFieldId = dtResult.Rows[i]["DIC_B1_210"].ToString();
                    filedObj.relationFieldName = dtResult.Rows[i]["DIC_B1_220"].ToString();
                    filedObj.relationTableByname = dtResult.Rows[i]["DIC_B1_230"].ToString();
                    filedObj.isDisplay = dtResult.Rows[i]["DIC_240"].ToString();
                    filedObj.displayWidth = dtResult.Rows[i]["DIC_B1_250"].ToString();
                    filedObj.isLabelField = dtResult.Rows[i]["DIC_260"].ToString();
                    filedObj.isStockExcelField = dtResult.Rows[i]["DIC_270"].ToString();
                    filedObj.isPrintCard = dtResult.Rows[i]["DIC_280"].ToString();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return filedObj;
        }
        /// <summary>
        /// 修改字段字典
        /// </summary>
        /// <param name="filedObj"></param>
        /// <returns></returns>
        public MsResult UpdateDict(MsAssetDict filedObj)
        {
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" UPDATE DIC_B1 SET ");
                sbSql.Append(" DIC_B1_50='").Append(escapeSqlText(filedObj.chineseName)).Append("',");
                sbSql.Append(" DIC_B1_70='").Append(escapeSqlText(filedObj.columnType)).Append("',");
                sbSql.Append(" DIC_B1_80='").Append(escapeSqlText(filedObj.columnDisplayName)).Append("',");
                sbSql.Append(" DIC_B1_90='").Append(escapeSqlText(filedObj.isView)).Append("',");
                sbSql.Append(" DIC_B1_100='").Append(escapeSqlText(filedObj.isViewControl)).Append("',");
                sbSql.Append(" DIC_B1_110='").Append(escapeSqlText(filedObj.isOutput)).Append("',");
                sbSql.Append(" DIC_B1_120='").Append(escapeSqlText(filedObj.isListView)).Append("',");
                // sequence, importSequence and displayWidth are placed unquoted, so they have to
                // be numeric text; otherwise the statement fails and the catch returns -999.
                sbSql.Append(" DIC_B1_130=").Append(filedObj.sequence).Append(",");
                sbSql.Append(" DIC_B1_140='").Append(escapeSqlText(filedObj.importChineseName)).Append("',");
                sbSql.Append(" DIC_B1_150='").Append(escapeSqlText(filedObj.importIsEffect)).Append("',");
                sbSql.Append(" DIC_B1_160=").Append(filedObj.importSequence).Append(",");
                sbSql.Append(" DIC_B1_170='").Append(escapeSqlText(filedObj.tempTableName)).Append("',");
                sbSql.Append(" DIC_B1_180='").Append(escapeSqlText(filedObj.tempTableColumnName)).Append("',");
                sbSql.Append(" DIC_B1_190='").Append(escapeSqlText(filedObj.isRelationTable)).Append("',");
                sbSql.Append(" DIC_B1_200='").Append(escapeSqlText(filedObj.relationTableName)).Append("',");
                sbSql.Append(" DIC_B1_210='").Append(escapeSqlText(filedObj.relationFieldId)).Append("',");
                sbSql.Append(" DIC_B1_220='").Append(escapeSqlText(filedObj.relationFieldName)).Append("',");
                sbSql.Append(" DIC_B1_230='").Append(escapeSqlText(filedObj.relationTableByname)).Append("',");
                sbSql.Append(" DIC_B1_240='").Append(escapeSqlText(filedObj.isDisplay)).Append("',");
                sbSql.Append(" DIC_B1_250=").Append(filedObj.displayWidth).Append(",");
                sbSql.Append(" DIC_B1_260='").Append(escapeSqlText(filedObj.isLabelField)).Append("',");
                sbSql.Append(" DIC_B1_270='").Append(escapeSqlText(filedObj.isStockExcelField)).Append("',");
                sbSql.Append(" DIC_B1_280='").Append(escapeSqlText(filedObj.isPrintCard)).Append("'  ");
                // assetDictId is placed unquoted in the WHERE clause. inum repeats the result code
                // as an int: 1, -1 or -999.
                sbSql.Append(" WHERE DIC_B1_10=").Append(filedObj.assetDictId);
                int intResult = DataAccessor.ExecuteNonQuery(sbSql.ToString());
                if (intResult > 0)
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

        /// <summary>
        /// 修改字段字典
        /// </summary>
        /// <param name="id"></param>
        /// <param name="str40"></param>
        /// <param name="str140"></param>
        /// <returns></returns>
        public MsResult UpdateDict(string id, string str40, string str140)
        {
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" UPDATE DIC_B1 SET ");
                // str40 is written to both DIC_B1_40 and DIC_B1_50, the columns GetFiledObj reads
                // as initChineseName and chineseName.
                sbSql.Append(" DIC_B1_40='").Append(escapeSqlText(str40)).Append("',");
                sbSql.Append(" DIC_B1_50='").Append(escapeSqlText(str40)).Append("',");
                sbSql.Append(" DIC_B1_140='").Append(escapeSqlText(str140)).Append("'");
                // id is placed unquoted, so it has to be numeric text.
                sbSql.Append(" WHERE DIC_B1_10=").Append(id);
                int intResult = DataAccessor.ExecuteNonQuery(sbSql.ToString());
                if (intResult > 0)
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
        /// <summary>
        /// 清除资产信息
        /// </summary>
        /// <returns></returns>
        public bool ClearASM()
        {
            // Empties a fixed list of tables with one DELETE per call, in the order written. An
            // exception stops at that table, leaves the earlier tables already emptied, and
            // returns false.
            bool bResult = true;
            try
            {
                string sSql = string.Empty;
                int readInt = 0;
                sSql = "delete from ASM_A1";
                // Affected-row counts are overwritten and never checked, so an empty table is not
                // an error; only an exception changes the result.
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_B2";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_B3";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_B4";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_B5";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_B6";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_B7";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_B8";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_B9";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_B10";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_B11";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_B14";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_B15";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_B16";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_B17";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_B18";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_B19";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_B20";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_B21";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_B22";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_C2";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_C3";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_C4";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_D1";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_D2";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_D3";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_E1";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_E2";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_F1";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_G1";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_G3";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_G4";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_G5";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R1";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R2";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R3";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R4";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R5";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R6";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R8";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R9";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R10";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R11";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R13";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R14";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R15";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R16";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R17";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R18";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R19";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R20";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R21";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R22";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from ASM_R23";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from TMP_A1";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from TMP_A2";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from BAS_B1";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from BAS_B2";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from BAS_D1";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from INP_A1";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from INP_A2";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from INP_R1";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from INP_R2";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                // The dictionary tables, including the category tree DIC_A4 and DIC_A5, are
                // emptied near the end of the list, after the ASM, TMP, BAS and INP tables.
                sSql = "delete from DIC_A4";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from DIC_A5";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from DIC_A6";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                sSql = "delete from DIC_A7";
                readInt = DataAccessor.ExecuteNonQuery(sSql);
                // ATT_B1 is cleared except for rows whose ATT_B1_20 equals the literal in the
                // condition.
                sSql = "delete from ATT_B1 WHERE ATT_B1_20<>'006017'";
                readInt = DataAccessor.ExecuteNonQuery(sSql);//附件
            }
            catch
            {
                bResult = false;
            }
            return bResult;
        }



        #endregion//固定资产分类操作
        #region "财务部门"
        /// <summary>
        /// 根据前台传递的中文意思找到对应的SQL和数据。
        /// </summary>
        /// <returns></returns>
        public DataSet GetFinanceDeptInfoChineseHeader(MsQuery msquery)
        {
            DataSet dsResult = new DataSet();
            string sSql = string.Empty;
            // The aliases are Chinese captions, so the DataTable's column names are those
            // captions. Class codes 1 and 2 are shown by their BAS_A1 names.
            sSql = " SELECT DIC_H2_30 AS 部门层级编码,DIC_H2_20 AS 部门名称,DIC_H2_40 AS 部门描述,DIC_H2_60 AS 顺序号,DIC_H2_80 AS 部门编码,";
            sSql += "DIC_H2_90 AS 部门简称, DIC_H2_110 AS 备用1, DIC_H2_120 AS 备用2,DIC_H2_130 AS 备用3,DIC_H2_140 AS 备用4, ";
            sSql += "A.BAS_A1_40 AS 分类码1,B.BAS_A1_40 AS 分类码2 FROM DIC_H2";
            sSql += " LEFT JOIN BAS_A1 A ON A.BAS_A1_30=DIC_H2_150 ";
            sSql += " LEFT JOIN BAS_A1 B ON B.BAS_A1_30=DIC_H2_160 ";
            // Live departments have DIC_H2_70 = '0'.
            sSql += " WHERE DIC_H2_70='0' ";
            //在此添加权限控制
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            SysRightInterface sri = new SysRightInterface();
            string ctlStr = string.Empty;
            // A user with a department gets the menu-based data-right condition from
            // SysMenuDataRight; a user without one gets 1=1 and sees every live row. The condition
            // is appended after AND exactly as returned.
            if (!string.IsNullOrEmpty(loginUser.DeptId))
            {
                ctlStr = sri.SysMenuDataRight(loginUser, msquery.menuId, "1");
            }
            else
            {
                ctlStr = "1=1";
            }
            sSql = sSql + " and " + ctlStr;
            dsResult = DataAccessor.ExecuteDataSet(sSql.ToString());
            return dsResult;
        }
        /// <summary>
        /// 根据部门ID获取部门信息
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        public MsDept GetFinanceDeptInfoById(string deptId)
        {
            // An empty id returns null.
            if (string.IsNullOrEmpty(deptId))
            {
                return null;
            }
            // An object is returned even when no live row matches; its fields then stay at their
            // defaults.
            MsDept msDept = new MsDept();
            StringBuilder sbDeptInfo = new StringBuilder();
            sbDeptInfo.Append(" SELECT DIC_H2_10,DIC_H2_20,DIC_H2_30,DIC_H2_40,DIC_H2_50,DIC_H1_40 managerName,DIC_H2_60,DIC_H2_80,DIC_H2_90,");
            sbDeptInfo.Append(" DIC_H2_100,DIC_H2_110,DIC_H2_120,DIC_H2_150,DIC_H2_160,DIC_H2_170,");
            sbDeptInfo.Append(" B1.BAS_A1_40 AS categoryName1,B2.BAS_A1_40 AS categoryName2,B3.BAS_A1_40 AS categoryName3 ");
            sbDeptInfo.Append(" FROM DIC_H2 ");
            // The manager name comes from DIC_H1_40 through a join on the manager id in DIC_H2_50.
            // The three class codes get their BAS_A1 names.
            sbDeptInfo.Append(" LEFT JOIN DIC_H1 A1 ON A1.DIC_H1_10 = DIC_H2_50");
            sbDeptInfo.Append(" LEFT JOIN BAS_A1 B1 ON DIC_H2_150 = B1.BAS_A1_30 ");
            sbDeptInfo.Append(" LEFT JOIN BAS_A1 B2 ON DIC_H2_160 = B2.BAS_A1_30 ");
            sbDeptInfo.Append(" LEFT JOIN BAS_A1 B3 ON DIC_H2_170 = B3.BAS_A1_30 ");
            // deptId is placed unquoted, so it has to be numeric text.
            sbDeptInfo.Append(" WHERE DIC_H2_70='0' and DIC_H2_10=").Append(deptId);

            using (IDataReader iReader = DataAccessor.ExecuteReader(sbDeptInfo.ToString()))
            {
                if (iReader.Read())
                {
                    msDept.deptId = iReader["DIC_H2_10"].ToString();
                    msDept.deptName = iReader["DIC_H2_20"].ToString();
                    msDept.deptDesc = iReader["DIC_H2_40"].ToString();
                    msDept.deptManagerId = iReader["DIC_H2_50"].ToString();
                    msDept.deptManagerName = iReader["managerName"].ToString();
                    msDept.deptOrder = iReader["DIC_H2_60"].ToString();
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
                }
            }
            // The layer code is read again in a second query to locate the parent.
            string sSql = "select DIC_H2_30 from DIC_H2 where DIC_H2_70='0' and DIC_H2_10=" + deptId + "";
            string upDeptCode = "";
            string upDeptName = "";
            string deptCode = "";
            string upDeptId = "";
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                if (iReader.Read())
                {
                    deptCode = iReader["DIC_H2_30"].ToString();
                }
            }
            // Only codes longer than one level have a parent. For "00030002", the parent code is
            // "0003", and that row's id and name go into upDeptId and baseMeno1. For a top-level
            // department both stay unset.
            if (deptCode.Length > 4)
            {
                upDeptCode = deptCode.Substring(0, deptCode.Length - 4);
                sSql = "select DIC_H2_10,DIC_H2_20 from DIC_H2 where DIC_H2_70='0' and DIC_H2_30='" + upDeptCode + "'";
                using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
                {
                    if (iReader.Read())
                    {
                        upDeptId = iReader["DIC_H2_10"].ToString();
                        upDeptName = iReader["DIC_H2_20"].ToString();
                    }
                }
                msDept.upDeptId = upDeptId;
                msDept.baseMeno1 = upDeptName;
            }
            return msDept;
        }
        /// <summary>
        /// 检查输入的部门名字是否和相同级别下的部门名字存在重名
        /// </summary>
        /// <param name="sDeptName"></param>
        /// <param name="sOrganId"></param>
        /// <returns></returns>
        public bool CheckDeptNameExistInSameLevel(string sUpDeptId, string sDeptName, string sOrganId)
        {
            bool bResult = false;
            try
            {
                string deptName = "";
                string sSql = string.Empty;

                // The sibling rule matches the category name check: live rows one level below the
                // parent found through subqueries on the unquoted id, or top-level rows when no
                // parent is given. The comparison is trimmed and case-sensitive, and any error is
                // swallowed as false.
                if (!string.IsNullOrEmpty(sUpDeptId))
                {
                    sSql = " select DIC_H2_20,DIC_H2_30 from DIC_H2   where DIC_H2_70='0'    and DIC_H2_30 like (select DIC_H2_30 from DIC_H2 where DIC_H2_10=" + sUpDeptId + ")+'%'   and len(DIC_H2_30)=(select len(DIC_H2_30) from DIC_H2 where DIC_H2_10=" + sUpDeptId + ")+4";
                }
                else
                {
                    sSql = " select DIC_H2_20,DIC_H2_30 from DIC_H2   where DIC_H2_70='0'   and len(DIC_H2_30)=4";
                }


                using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
                {
                    while (iReader.Read())
                    {
                        deptName = iReader["DIC_H2_20"].ToString();
                        if (sDeptName.Trim().Equals(deptName.Trim()))
                        {
                            bResult = true;
                            break;
                        }
                    }
                }
            }
            catch { }
            return bResult;
        }
        /// <summary>
        /// 新增部门
        /// </summary>
        /// <param name="msDept"></param>
        /// <returns></returns>
        public MsResult AddNew(MsDept msDept)
        {
            MsResult msResult = new MsResult();
            try
            {
                List<string> lstCmdText = new List<string>();
                StringBuilder sbSql = new StringBuilder();
                // The new id, layer code, path name and order are all computed before anything is
                // written.
                string maxNum = DataUtils.GetMaxId("DIC_H2", "DIC_H2_10").ToString();
                // Next free four-digit code one level under the parent, or at the top level when
                // upDeptId is empty.
                string subDeptCode = buildSubDeptLayCodeByUpTypeId(msDept.upDeptId);
                string layChName = buildSubLayChineseNameByUpTypeId(msDept);
                string orderNo = msDept.deptOrder;
                if (string.IsNullOrEmpty(orderNo))
                {
                    // Without an explicit order the department goes after its siblings. With one,
                    // siblings at or above it are renumbered immediately, before the INSERT runs.
                    orderNo = buildSubLayOrderNo(msDept.upDeptId);
                }
                else
                {
                    //调整该部门的下级显示顺序
                    updateSameLevelDeptOrderNo(msDept.upDeptId, maxNum.ToString(), orderNo);
                }
                sbSql.Append(" insert into DIC_H2(DIC_H2_10,DIC_H2_20,DIC_H2_30,DIC_H2_40,DIC_H2_50,DIC_H2_60,DIC_H2_70,DIC_H2_80,DIC_H2_90");
                sbSql.Append(" ,DIC_H2_100,DIC_H2_110,DIC_H2_120,DIC_H2_150,DIC_H2_160,DIC_H2_170) ");
                sbSql.Append(" values(");
                sbSql.Append(maxNum).Append(",");
                sbSql.Append("'").Append(msDept.deptName.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(subDeptCode).Append("',");
                sbSql.Append("'").Append(msDept.deptDesc.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msDept.deptManagerId.Replace("'", "''")).Append("',");
                // The order is written as a quoted literal in DIC_H2_60.
                sbSql.Append("'").Append(orderNo.Replace("'", "''")).Append("',");
                sbSql.Append("'0',");
                sbSql.Append("'").Append(msDept.deptCode.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msDept.deptShortName.Replace("'", "''")).Append("',");
                // DIC_H2_100 gets the path name, not msDept.string1. GetFinanceDeptInfoById and
                // the list methods read this column back into string1.
                sbSql.Append("'").Append(escapeSqlText(layChName)).Append("',");
                sbSql.Append("'").Append(escapeSqlText(msDept.string2)).Append("',");
                sbSql.Append("'").Append(escapeSqlText(msDept.string3)).Append("',");
                sbSql.Append("'").Append(escapeSqlText(msDept.categoryCode1)).Append("',");
                sbSql.Append("'").Append(escapeSqlText(msDept.categoryCode2)).Append("',");
                sbSql.Append("'").Append(escapeSqlText(msDept.categoryCode3)).Append("'");
                sbSql.Append(")");

                lstCmdText.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
                
                // The single INSERT still goes through the list overload of ExecuteNonQuery.
                int readInt = DataAccessor.ExecuteNonQuery(lstCmdText);
                
                if (readInt > 0)
                {
                    // On success resultNum is the new id, resultMsg the department name, baseMeno1
                    // the order, and baseMeno2 the root-to-node id path. The failure paths put
                    // "-111" and "-1111" in the two memo fields.
                    msResult.resultNum = maxNum;
                    msResult.resultMsg = msDept.deptName;
                    msResult.baseMeno1 = orderNo;
                    string upDeptIds = getAllUpDeptId(maxNum);
                    msResult.baseMeno2 = upDeptIds;
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                    msResult.baseMeno1 = "-111";
                    msResult.baseMeno2 = "-1111";
                }
                sbSql = null;
                lstCmdText = null;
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
        /// 更新部门信息
        /// </summary>
        /// <param name="msDept"></param>
        /// <returns></returns>
        public MsResult Update(MsDept msDept)
        {
            MsResult msResult = new MsResult();
            try
            {
                List<string> lstCmdText = new List<string>();
                StringBuilder sbSql = new StringBuilder();
                string curDeptId = msDept.deptId;
                string subDeptCode = string.Empty;

                // isChangeUpDept returns true when the department's current parent equals
                // msDept.upDeptId, so this block runs when the parent changes. The department gets
                // the next free code under the new parent, and UpdateSubDept queues re-prefixed
                // codes for its descendants.
                if (!isChangeUpDept(msDept.upDeptId, msDept.deptId))
                {
                    subDeptCode = buildSubDeptLayCodeByUpTypeId(msDept.upDeptId);
                    UpdateSubDept(ref lstCmdText, msDept.deptId, subDeptCode);
                }
                string layChName = string.Empty;
                layChName = buildSubLayChineseNameByUpTypeId(msDept);
                // Descendants whose path starts with the department's old path get it replaced.
                // The department's own DIC_H2_100 is written by the main UPDATE below.
                updateSubDeptLayChineseName(ref lstCmdText, msDept.deptId, layChName);
                string orderNo = msDept.deptOrder;
                if (string.IsNullOrEmpty(orderNo))
                {
                    // Without an explicit order the new value is max + 1 among siblings under the
                    // requested parent. The department's own row is not excluded, so one already
                    // holding the maximum moves one higher.
                    orderNo = buildSubLayOrderNo(msDept.upDeptId);
                }
                else
                {
                    //调整该部门的下级显示顺序
                    updateSameLevelDeptOrderNo(msDept.upDeptId, msDept.deptId, orderNo);
                }
                //更新部门信息
                sbSql.Append("update DIC_H2 set ");
                sbSql.Append(" DIC_H2_20 ='").Append(escapeSqlText(msDept.deptName)).Append("',");
                if (!string.IsNullOrEmpty(subDeptCode))
                {
                    // The new code is written only when the parent changed. The re-prefixed codes
                    // for descendants were already queued in lstCmdText.
                    sbSql.Append(" DIC_H2_30 ='").Append(subDeptCode).Append("',");
                }
                sbSql.Append(" DIC_H2_40 ='").Append(escapeSqlText(msDept.deptDesc)).Append("',");
                sbSql.Append(" DIC_H2_50 ='").Append(escapeSqlText(msDept.deptManagerId)).Append("',");
                sbSql.Append(" DIC_H2_60 ='").Append(escapeSqlText(orderNo)).Append("',");               
                sbSql.Append(" DIC_H2_80 ='").Append(escapeSqlText(msDept.deptCode)).Append("',");
                sbSql.Append(" DIC_H2_90 ='").Append(escapeSqlText(msDept.deptShortName)).Append("',");
                sbSql.Append(" DIC_H2_100 ='").Append(escapeSqlText(layChName)).Append("',");
                sbSql.Append(" DIC_H2_110 ='").Append(escapeSqlText(msDept.string2)).Append("',");
                sbSql.Append(" DIC_H2_120 ='").Append(escapeSqlText(msDept.string3)).Append("',");
                sbSql.Append(" DIC_H2_150 ='").Append(escapeSqlText(msDept.categoryCode1)).Append("',");
                sbSql.Append(" DIC_H2_160 ='").Append(escapeSqlText(msDept.categoryCode2)).Append("',");
                sbSql.Append(" DIC_H2_170 ='").Append(escapeSqlText(msDept.categoryCode3)).Append("'");
                // curDeptId is placed unquoted, so it has to be numeric text.
                sbSql.Append(" where DIC_H2_10=").Append(curDeptId);

                lstCmdText.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
                // The code and name updates for descendants come first in the list and the main
                // UPDATE last, and all go in one call. Sibling order shifts were already sent
                // separately by updateSameLevelDeptOrderNo.
                int readInt = DataAccessor.ExecuteNonQuery(lstCmdText);
                if (readInt > 0)
                {
                    msResult.resultNum = curDeptId;
                    msResult.resultMsg = msDept.deptName;
                    msResult.baseMeno1 = orderNo;
                    string upDeptIds = getAllUpDeptId(curDeptId);
                    msResult.baseMeno2 = upDeptIds;
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "更新失败！";
                    msResult.baseMeno1 = "-111";
                    msResult.baseMeno2 = "-1111";
                }
                sbSql = null;
                lstCmdText = null;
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
        /// 检测是否有子类别,如果有提示用户不能直接删除
        /// </summary>
        /// <param name="sDeptId"></param>
        /// <returns></returns>
        public string CheckIsHasChild(string sDeptId)
        {
            // Returns "" for no id, "1" when at least one row sits directly below the department,
            // and "0" otherwise. Only direct children count, and flagged rows are included.
            if (string.IsNullOrEmpty(sDeptId))
            {
                return "";
            }
            string blResult = "0";
            string sSql = "";
            string deptCode = "";

            sSql = "select DIC_H2_30 layCode from DIC_H2 where DIC_H2_10=" + sDeptId + "";
            using (IDataReader idr = DataAccessor.ExecuteReader(sSql))
            {
                if (idr.Read())
                {
                    deptCode = idr["layCode"].ToString();
                }
            }

            string counts = "";
            // For an unknown id the code is "", the length test becomes 4, and top-level rows are
            // counted instead.
            sSql = " select count(*) counts from DIC_H2 where DIC_H2_30 like '" + deptCode + "%' and len(DIC_H2_30)=(len('" + deptCode + "')+4)";
            using (IDataReader idr = DataAccessor.ExecuteReader(sSql))
            {
                if (idr.Read())
                {
                    counts = idr["counts"].ToString();
                }
            }

            if (counts.Equals("0"))
            {
                blResult = "0";
            }
            else
            {
                blResult = "1";
            }


            return blResult;
        }
        /// <summary>
        /// 删除部门
        /// </summary>
        /// <param name="sDeptId"></param>
        /// <returns></returns>
        public MsResult Delete(string sDeptId)
        {
            MsResult msResult = new MsResult();
            try
            {
                if (string.IsNullOrEmpty(sDeptId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                // The department and all its descendants, flagged or not, are collected as ids and
                // flagged '1' in one UPDATE. Unlike DeleteAstType, a department that still has
                // children can be deleted.
                string subIdString = GetAllSubDept(sDeptId);
                List<string> lstCmdText = new List<string>();
                if (!string.IsNullOrEmpty(sDeptId))
                {

                    // Every id in the list is flagged '1'. Any positive affected count is reported
                    // as success, with the starting id in resultNum.
                    string sSql = "update DIC_H2 set DIC_H2_70='1' where DIC_H2_10 in(" + subIdString + ")";

                    lstCmdText.Add(sSql);
                    int readInt = DataAccessor.ExecuteNonQuery(lstCmdText);
                    if (readInt > 0)
                    {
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
        /// 查询一级财务部门
        /// </summary>
        /// <param name="organId"></param>
        ///<param name="menuId">数据字典里的菜单Id</param>
        /// <returns></returns>
        public List<MsDept> GetStairDeptByOrganId(string organId,string menuId)
        {
            List<MsDept> lstDept = new List<MsDept>();
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            try
            {
                StringBuilder sbDeptInfo = new StringBuilder();
                sbDeptInfo.Append(" SELECT DIC_H2_10, DIC_H2_20, DIC_H2_30, DIC_H2_40, DIC_H2_50, DIC_H2_60, DIC_H2_70, DIC_H2_80, ");
                sbDeptInfo.Append(" DIC_H2_90, DIC_H2_100, DIC_H2_110, DIC_H2_120, DIC_H2_130, DIC_H2_140,DIC_H2_150, DIC_H2_160,");
                sbDeptInfo.Append(" DIC_H2_170, DIC_H2_180, DIC_H2_190, DIC_H2_200, DIC_H2_210, DIC_H2_220, DIC_H2_230, DIC_H2_240,");
                sbDeptInfo.Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3, ");
                // isParent counts live rows anywhere below each department, so a non-zero value
                // means the node can be expanded.
                sbDeptInfo.Append(" (select count(P.DIC_H2_10) from DIC_H2 P where P.DIC_H2_30 like DIC_H2.DIC_H2_30+'%' and len(P.DIC_H2_30)>len(DIC_H2.DIC_H2_30) and P.DIC_H2_70=0 ) as isParent");
                sbDeptInfo.Append(" FROM ((((DIC_H2 ");
                sbDeptInfo.Append(" LEFT JOIN BAS_A1 A ON DIC_H2.DIC_H2_150 = A.BAS_A1_30) ");
                sbDeptInfo.Append(" LEFT JOIN BAS_A1 B ON DIC_H2.DIC_H2_160 = B.BAS_A1_30) ");
                sbDeptInfo.Append(" LEFT JOIN BAS_A1 C ON DIC_H2.DIC_H2_170 = C.BAS_A1_30) ");
                sbDeptInfo.Append(" LEFT JOIN SYS_A1 D ON DIC_H2.DIC_H2_50 = D.SYS_A1_10)");
                // Top-level departments only, with a layer code of length 4.
                sbDeptInfo.Append(" WHERE DIC_H2_70 = '0' AND LEN(DIC_H2_30)=4 ");
                SysRightInterface sri = new SysRightInterface();

                Hashtable htDeptCode = new Hashtable();
                string ctlStr = string.Empty;
                // Data rights apply only to users with a department. The returned condition is
                // ignored when it is empty, equals "1 = 0" after trimming, equals "( (1 = 1) )",
                // or when the user's department id is "0". In those cases every top-level
                // department is listed and marked accessible.
                if (!string.IsNullOrEmpty(loginUser.DeptId))
                {
                    ctlStr = sri.SysMenuDataRight(loginUser, menuId, "1");
                    if (!string.IsNullOrEmpty(ctlStr) && !ctlStr.Trim().Equals("1 = 0") && !loginUser.DeptId.Equals("0") && !ctlStr.Equals("( (1 = 1) )"))
                    {
                        Hashtable laycodeHashtable = new Hashtable();
                        string layCodeSql = string.Empty;
                        // The departments the user may see are read once. Each code goes into
                        // htDeptCode, and the code plus every ancestor code go into
                        // laycodeHashtable, so the tree can show the path down to a permitted
                        // department whose ancestors are not permitted themselves.
                        string rightSql = "SELECT DIC_H2_30 FROM DIC_H2 WHERE 1=1 AND " + ctlStr;
                        DataTable dtRight = DataAccessor.ExecuteDataSet(rightSql).Tables[0];
                        if (null != dtRight && dtRight.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtRight.Rows.Count; i++)
                            {
                                if (!htDeptCode.ContainsKey(dtRight.Rows[i]["DIC_H2_30"].ToString()))
                                {
                                    htDeptCode.Add(dtRight.Rows[i]["DIC_H2_30"].ToString(), dtRight.Rows[i]["DIC_H2_30"].ToString());
                                }
                                getUpAllDeptCode(dtRight.Rows[i]["DIC_H2_30"].ToString(), ref laycodeHashtable);
                            }
                            StringBuilder values = new StringBuilder();
                            values.Append("( ");
                            if (null != laycodeHashtable && laycodeHashtable.Count > 0)
                            {
                                foreach (DictionaryEntry de in laycodeHashtable)
                                {
                                    values.Append("'").Append(de.Key.ToString()).Append("',");
                                }
                                layCodeSql = values.ToString().TrimEnd(',') + " )";
                            }
                            if (!string.IsNullOrEmpty(layCodeSql))
                            {
                                // The top-level query is limited to those codes. Since it keeps
                                // only length-4 codes, it returns the roots of every permitted
                                // branch.
                                sbDeptInfo.Append(" and DIC_H2_30 IN ").Append(layCodeSql);
                            }

                        }
                        dtRight = null;
                        laycodeHashtable = null;
                    }
                }
                else
                {
                    ctlStr = "1=1";
                }
                sbDeptInfo.Append(" order by DIC_H2_60 ");
                DataTable dtResult = DataAccessor.ExecuteDataSet(sbDeptInfo.ToString()).Tables[0];
                MsDept msDept;
                foreach (DataRow dr in dtResult.Rows)
                {
                    #region 数据列映射
                    msDept = null;
                    msDept = new MsDept();
                    msDept.deptId = dr["DIC_H2_10"].ToString();
                    msDept.deptName = dr["DIC_H2_20"].ToString();
                    msDept.deptLevelCode = dr["DIC_H2_30"].ToString();
                    msDept.deptDesc = dr["DIC_H2_40"].ToString();
                    msDept.deptManagerId = dr["DIC_H2_50"].ToString();
                    msDept.deptManagerName = dr["managerName"].ToString();
                    msDept.deptOrder = dr["DIC_H2_60"].ToString();
                    msDept.effect = dr["DIC_H2_70"].ToString();
                    msDept.deptCode = dr["DIC_H2_80"].ToString();
                    msDept.deptShortName = dr["DIC_H2_90"].ToString();
                    msDept.string1 = dr["DIC_H2_100"].ToString();
                    msDept.string2 = dr["DIC_H2_110"].ToString();
                    msDept.string3 = dr["DIC_H2_120"].ToString();
                    msDept.categoryCode1 = dr["DIC_H2_150"].ToString();
                    msDept.categoryCode2 = dr["DIC_H2_160"].ToString();
                    msDept.categoryCode3 = dr["DIC_H2_170"].ToString();
                    msDept.categoryName1 = dr["categoryName1"].ToString();
                    msDept.categoryName2 = dr["categoryName2"].ToString();
                    msDept.categoryName3 = dr["categoryName3"].ToString();
                    msDept.isHasChild = dr["isParent"].ToString();
                    // baseMeno1 "1" marks a department the user holds rights to. Ancestors kept
                    // only for the path stay without it. With no rights set, every row gets "1".
                    if (htDeptCode != null && htDeptCode.Count > 0)
                    {
                        if (htDeptCode.ContainsKey(dr["DIC_H2_30"].ToString()))
                        {
                            msDept.baseMeno1 = "1";
                        }
                    }
                    else
                    {
                        msDept.baseMeno1 = "1";
                    }
                    #endregion
                    lstDept.Add(msDept);
                }
            }
            catch (Exception ex)
            {
                // Errors are rethrown, unlike GetSubDepts, which swallows them.
                throw ex;
            }
            return lstDept;
        }
        #region "获取下级部门"
        /// <summary>
        /// 根据deptId获取其下级部门
        /// </summary>
        /// <param name="sDeptId"></param>
        /// <returns></returns>
        public List<MsDept> GetSubDepts(string sDeptId, string menuId)
        {
            List<MsDept> lstDept = new List<MsDept>();
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            try
            {
                StringBuilder sbDeptInfo = new StringBuilder();

                sbDeptInfo.Append(" SELECT DIC_H2_10, DIC_H2_20, DIC_H2_30, DIC_H2_40, DIC_H2_50, DIC_H2_60, DIC_H2_70, DIC_H2_80, ");
                sbDeptInfo.Append(" DIC_H2_90, DIC_H2_100, DIC_H2_110, DIC_H2_120, DIC_H2_130, DIC_H2_140,DIC_H2_150, DIC_H2_160,");
                sbDeptInfo.Append(" DIC_H2_170, DIC_H2_180, DIC_H2_190, DIC_H2_200, DIC_H2_210, DIC_H2_220, DIC_H2_230, DIC_H2_240,");
                sbDeptInfo.Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3, ");
                sbDeptInfo.Append(" (select count(P.DIC_H2_10) from DIC_H2 P where P.DIC_H2_30 like DIC_H2.DIC_H2_30+'%' and len(P.DIC_H2_30)>len(DIC_H2.DIC_H2_30) and P.DIC_H2_70=0 ) as isParent");
                sbDeptInfo.Append(" FROM ((((DIC_H2 ");
                sbDeptInfo.Append(" LEFT JOIN BAS_A1 A ON DIC_H2.DIC_H2_150 = A.BAS_A1_30) ");
                sbDeptInfo.Append(" LEFT JOIN BAS_A1 B ON DIC_H2.DIC_H2_160 = B.BAS_A1_30) ");
                sbDeptInfo.Append(" LEFT JOIN BAS_A1 C ON DIC_H2.DIC_H2_170 = C.BAS_A1_30) ");
                sbDeptInfo.Append(" LEFT JOIN SYS_A1 D ON DIC_H2.DIC_H2_50 = D.SYS_A1_10)");
                sbDeptInfo.Append(" WHERE DIC_H2_70 = '0' ");
                // With an id, only live direct children of that department are read. Without one,
                // no level limit is added and every live department is a candidate.
                if (!string.IsNullOrEmpty(sDeptId))
                {
                    // The id is quoted and escaped. The prefix subquery requires the parent to be
                    // live; the length subquery does not.
                    sbDeptInfo.Append(" AND DIC_H2_30 like (select DIC_H2_30 from DIC_H2 where DIC_H2_10='" + escapeSqlText(sDeptId) + "' and DIC_H2_70 = '0')+'%' ");
                    sbDeptInfo.Append(" AND LEN(DIC_H2_30)=(SELECT LEN(DIC_H2_30)+4 FROM DIC_H2 WHERE DIC_H2_10='" + escapeSqlText(sDeptId) + "') ");
                }
                SysRightInterface sri = new SysRightInterface();

                Hashtable htDeptCode = new Hashtable();
                string ctlStr = string.Empty;
                if (!string.IsNullOrEmpty(loginUser.DeptId))
                {
                    // The rights handling is the same as in GetStairDeptByOrganId: permitted codes
                    // go into htDeptCode, and permitted codes plus their ancestors limit the
                    // query.
                    ctlStr = sri.SysMenuDataRight(loginUser, menuId, "1");
                    if (!string.IsNullOrEmpty(ctlStr) && !ctlStr.Trim().Equals("1 = 0") && !loginUser.DeptId.Equals("0") && !ctlStr.Equals("( (1 = 1) )"))
                    {
                        Hashtable laycodeHashtable = new Hashtable();
                        string layCodeSql = string.Empty;
                        string rightSql = "SELECT DIC_H2_30 FROM DIC_H2 WHERE 1=1 AND " + ctlStr;
                        DataTable dtResult = DataAccessor.ExecuteDataSet(rightSql).Tables[0];
                        if (null != dtResult && dtResult.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtResult.Rows.Count; i++)
                            {
                                if (!htDeptCode.ContainsKey(dtResult.Rows[i]["DIC_H2_30"].ToString()))
                                {
                                    htDeptCode.Add(dtResult.Rows[i]["DIC_H2_30"].ToString(), dtResult.Rows[i]["DIC_H2_30"].ToString());
                                }
                                getUpAllDeptCode(dtResult.Rows[i]["DIC_H2_30"].ToString(), ref laycodeHashtable);
                            }
                            StringBuilder values = new StringBuilder();
                            values.Append("( ");
                            if (null != laycodeHashtable && laycodeHashtable.Count > 0)
                            {
                                foreach (DictionaryEntry de in laycodeHashtable)
                                {
                                    values.Append("'").Append(de.Key.ToString()).Append("',");
                                }
                                layCodeSql = values.ToString().TrimEnd(',') + " )";
                            }
                            if (!string.IsNullOrEmpty(layCodeSql))
                            {
                                sbDeptInfo.Append(" and DIC_H2_30 IN ").Append(layCodeSql);
                            }

                        }
                        dtResult = null;
                        laycodeHashtable = null;
                    }
                }
                else
                {
                    ctlStr = "1=1";
                }
                sbDeptInfo.Append(" order by DIC_H2_60 ");
                DataTable dtResult1 = DataAccessor.ExecuteDataSet(sbDeptInfo.ToString()).Tables[0];
                MsDept msDept;
                foreach (DataRow dr in dtResult1.Rows)
                {
                    #region 数据列映射
                    msDept = null;
                    msDept = new MsDept();
                    msDept.deptId = dr["DIC_H2_10"].ToString();
                    msDept.deptName = dr["DIC_H2_20"].ToString();
                    msDept.deptLevelCode = dr["DIC_H2_30"].ToString();
                    msDept.deptDesc = dr["DIC_H2_40"].ToString();
                    msDept.deptManagerId = dr["DIC_H2_50"].ToString();
                    msDept.deptManagerName = dr["managerName"].ToString();
                    msDept.deptOrder = dr["DIC_H2_60"].ToString();
                    msDept.effect = dr["DIC_H2_70"].ToString();
                    msDept.deptCode = dr["DIC_H2_80"].ToString();
                    msDept.deptShortName = dr["DIC_H2_90"].ToString();
                    msDept.string1 = dr["DIC_H2_100"].ToString();
                    msDept.string2 = dr["DIC_H2_110"].ToString();
                    msDept.string3 = dr["DIC_H2_120"].ToString();
                    msDept.categoryCode1 = dr["DIC_H2_150"].ToString();
                    msDept.categoryCode2 = dr["DIC_H2_160"].ToString();
                    msDept.categoryCode3 = dr["DIC_H2_170"].ToString();
                    msDept.categoryName1 = dr["categoryName1"].ToString();
                    msDept.categoryName2 = dr["categoryName2"].ToString();
                    msDept.categoryName3 = dr["categoryName3"].ToString();
                    msDept.isHasChild = dr["isParent"].ToString();
                    if (htDeptCode != null && htDeptCode.Count > 0)
                    {
                        if (htDeptCode.ContainsKey(dr["DIC_H2_30"].ToString()))
                        {
                            msDept.baseMeno1 = "1";
                        }
                    }
                    else
                    {
                        msDept.baseMeno1 = "1";
                    }
                    #endregion
                    lstDept.Add(msDept);
                }
            }
            catch { }
            // Any failure is swallowed by the empty catch, and the rows collected so far are
            // returned, possibly none.
            return lstDept;
        }
        #endregion
        /// <summary>
        /// 获取部门信息
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        public MsDept GetDeptInfoById(string deptId)
        {
            // An empty object is returned when no live row matches; an empty id returns null.
            MsDept msDept = new MsDept();
            StringBuilder sbDeptInfo = new StringBuilder();
            if (string.IsNullOrEmpty(deptId))
            {
                return null;
            }
            // DIC_H2.* supplies every column addDeptInfo reads by name, together with the joined
            // names and isParent.
            sbDeptInfo.Append(" SELECT DIC_H2.*,D.SYS_A1_40 managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3, ");
            sbDeptInfo.Append("  (select count(P.DIC_H2_10) from DIC_H2 P where P.DIC_H2_30 like DIC_H2.DIC_H2_30+'%' and len(P.DIC_H2_30)>len(DIC_H2.DIC_H2_30) and P.DIC_H2_70=0 ) as isParent ");
            sbDeptInfo.Append(" FROM DIC_H2 ");
            sbDeptInfo.Append(" LEFT JOIN BAS_A1 A ON DIC_H2_150 = A.BAS_A1_30 ");
            sbDeptInfo.Append(" LEFT JOIN BAS_A1 B ON DIC_H2_160 = B.BAS_A1_30 ");
            sbDeptInfo.Append(" LEFT JOIN BAS_A1 C ON DIC_H2_170 = C.BAS_A1_30 ");
            sbDeptInfo.Append(" LEFT JOIN SYS_A1 D ON D.SYS_A1_10 = DIC_H2_50");
            sbDeptInfo.Append(" WHERE DIC_H2_70 = 0 AND DIC_H2_10 = ").Append(deptId);

            using (IDataReader iReader = DataAccessor.ExecuteReader(sbDeptInfo.ToString()))
            {
                // With several matching rows, each overwrites the same object, so the last one's
                // values remain.
                while (iReader.Read())
                {
                    addDeptInfo(ref msDept, iReader);
                }
            }
            return msDept;
        }
        #region "获取部门数据"
        /// <summary>
        /// 获取指定层级的部门信息
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public List<MsDept> GetAllDeptInfoByLevel(string level, string isctrlUser, string categoryCode, string deptName, string pageUrl)
        {
            List<MsDept> lstResult = new List<MsDept>();
            List<MsDept> matchedDepts = new List<MsDept>();
            Hashtable htDeptCode = new Hashtable();
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            #region 获取机构及分类
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT DIC_H2.*,D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3, ");
            sbSql.Append("  (select count(P.DIC_H2_10) from DIC_H2 P where P.DIC_H2_30 like DIC_H2.DIC_H2_30+'%' and len(P.DIC_H2_30)>len(DIC_H2.DIC_H2_30) and P.DIC_H2_70=0 ) as isParent ");
            sbSql.Append(" FROM ((((DIC_H2 ");
            sbSql.Append(" LEFT JOIN BAS_A1 A ON DIC_H2.DIC_H2_150 = A.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN BAS_A1 B ON DIC_H2.DIC_H2_160 = B.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN BAS_A1 C ON DIC_H2.DIC_H2_170 = C.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN SYS_A1 D ON DIC_H2.DIC_H2_50 = D.SYS_A1_10)");
            sbSql.Append(" WHERE DIC_H2_70 = '0' ");
            // When isctrlUser is set, results are limited to the branch of the user's department.
            // sys_r1 maps the user id to a department, and substring(code,0,9) takes that
            // department code's first eight characters, its top two levels, as the LIKE prefix.
            if (!string.IsNullOrEmpty(isctrlUser))
            {
                sbSql.Append(" and DIC_H2_30 LIKE ");
                sbSql.Append(" (select substring(DIC_H2_30,0,9) from DIC_H2 where ");
                sbSql.Append(" DIC_H2_10=(select top  1  sys_r1_20 from sys_r1 where sys_r1_10=" + loginUser.UserId + "))+'%'");
            }
            //业务操作基金分类的数据控制
            if (!string.IsNullOrEmpty(categoryCode))
            {
                // Limits results to the subtree of the first department whose DIC_H2_150 equals
                // categoryCode; top 1 picks one department when several match.
                sbSql.Append(" and DIC_H2_30 LIKE (select top 1 DIC_H2_30 from DIC_H2 where DIC_H2_150='" + escapeSqlText(categoryCode) + "')+'%'");
            }
            if (!string.IsNullOrEmpty(level))
            {
                // level limits depth: level 2 keeps codes of up to eight characters.
                sbSql.Append(" AND LEN(DIC_H2_30)<=" + level + "*4");
            }
            string ctlStr = string.Empty;
            if (!string.IsNullOrEmpty(pageUrl))
            {
                SysRightInterface sri = new SysRightInterface();
                // The page-based right condition is ANDed into the query as returned.
                ctlStr = sri.SysUserDataRightByPageUrl(loginUser, pageUrl, "");
                if (!string.IsNullOrEmpty(ctlStr))
                {
                    sbSql.Append(" and ").Append(ctlStr);
                }
            }
            string sSqlRight = string.Empty;
            if (!string.IsNullOrEmpty(loginUser.DeptId))
            {
                object topDeptCode = DataAccessor.ExecuteScalar(" select DIC_H2_30 from DIC_H2 where DIC_H2_10 =" + loginUser.DeptId);
                if (null != topDeptCode)
                {
                    // The user's own department code expands to itself and every ancestor as a
                    // quoted list, for example '0003','00030002'.
                    string deptCodesString = getUpAllLevelCode(topDeptCode.ToString());
                    if (!string.IsNullOrEmpty(deptCodesString))
                    {
                        sSqlRight = " DIC_H2_30 IN (" + deptCodesString + ")";
                    }
                }
            }
            if (!string.IsNullOrEmpty(sSqlRight))
            {
                // These OR terms are appended without parentheses. By SQL precedence they stand
                // beside the whole AND chain, so the user's department path and the row named
                // below are returned even when they fail the earlier filters, the flag test
                // included.
                sbSql.Append(" or ").Append(sSqlRight);
            }
            // substring(DIC_H2_30,0,5) yields the first four characters, the top-level code of
            // whichever live row the database returns first for top 1.
            sbSql.Append(" or DIC_H2_30=(select top 1 substring(DIC_H2_30,0,5) from DIC_H2 where DIC_H2_70 = '0' ) ");
            sbSql.Append(" order by DIC_H2_60 ");
            Hashtable hsRight = new Hashtable();
            // When the right condition contains "in" or "IN" after its first character, the
            // permitted codes are read separately into hsRight. addDeptInfo then marks only those
            // rows with baseMeno1 "1"; otherwise hsRight stays empty and every row is marked.
            if (!string.IsNullOrEmpty(ctlStr) && (ctlStr.IndexOf("in") > 0 || ctlStr.IndexOf("IN") > 0))
            {
                string sqlStr = " SELECT DIC_H2_30 FROM DIC_H2 WHERE " + ctlStr;
                using (IDataReader iReader = DataAccessor.ExecuteReader(sqlStr))
                {
                    while (iReader.Read())
                    {
                        if (!hsRight.ContainsKey(iReader["DIC_H2_30"].ToString()))
                        {
                            hsRight.Add(iReader["DIC_H2_30"].ToString(), iReader["DIC_H2_30"].ToString());
                        }
                    }
                    iReader.Close();
                }
            }
            using (IDataReader iReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                MsDept msDept = null;
                while (iReader.Read())
                {
                    msDept = new MsDept();
                    addDeptInfo(ref msDept, iReader, hsRight);
                    lstResult.Add(msDept);
                }
            }
            #endregion
            #region  模糊查询
            // A name search keeps departments that are a hit or an ancestor of one. The outer loop
            // runs over codes, so the result follows the hashtable's key order, not DIC_H2_60.
            if (!string.IsNullOrEmpty(deptName))
            {
                StringBuilder sbSql1 = new StringBuilder();
                sbSql1.Append(" SELECT DIC_H2_30 ");
                sbSql1.Append(" FROM DIC_H2 ");
                sbSql1.Append(" WHERE DIC_H2_70 = 0 AND DIC_H2_20 LIKE '%").Append(escapeSqlText(deptName)).Append("%'");
                using (IDataReader iReader = DataAccessor.ExecuteReader(sbSql1.ToString()))
                {
                    while (iReader.Read())
                    {
                        getUpAllDeptCode(iReader["DIC_H2_30"].ToString(), ref htDeptCode);
                    }
                }
                string deptCodes = string.Empty;
                if (null != htDeptCode && htDeptCode.Count > 0)
                {
                    foreach (DictionaryEntry de in htDeptCode)
                    {
                        deptCodes = deptCodes + de.Key.ToString() + ","; ;
                    }
                    deptCodes = deptCodes.TrimEnd(',');
                }
                // Splitting an empty string yields one empty entry, so with no hit only a
                // department with an empty code could match.
                string[] deptCodeArray = deptCodes.Split(',');
                foreach (string s in deptCodeArray)
                {
                    foreach (MsDept dept in lstResult)
                    {
                        if (dept.deptLevelCode.Equals(s))
                        {
                            matchedDepts.Add(dept);
                        }
                    }
                }
            }
            else
            {
                matchedDepts = lstResult;
            }

            #endregion

            return matchedDepts;
        }


        /// <summary>
        /// 获取指定层级的部门信息
        /// </summary>
        /// <param name="level"></param>
        /// <param name="hidDeptId">要排除的部门Id</param>
        /// <returns></returns>
        public List<MsDept> GetAllDeptInfoByLevel(string level, string isctrlUser, string categoryCode, string deptName, string pageUrl, string hidDeptId)
        {
            List<MsDept> lstResult = new List<MsDept>();
            List<MsDept> matchedDepts = new List<MsDept>();
            Hashtable htDeptCode = new Hashtable();
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            #region 获取机构及分类
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT DIC_H2.*,D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3, ");
            sbSql.Append("  (select count(P.DIC_H2_10) from DIC_H2 P where P.DIC_H2_30 like DIC_H2.DIC_H2_30+'%' and len(P.DIC_H2_30)>len(DIC_H2.DIC_H2_30) and P.DIC_H2_70=0 ) as isParent ");
            sbSql.Append(" FROM ((((DIC_H2 ");
            sbSql.Append(" LEFT JOIN BAS_A1 A ON DIC_H2.DIC_H2_150 = A.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN BAS_A1 B ON DIC_H2.DIC_H2_160 = B.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN BAS_A1 C ON DIC_H2.DIC_H2_170 = C.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN SYS_A1 D ON DIC_H2.DIC_H2_50 = D.SYS_A1_10)");
            sbSql.Append(" WHERE DIC_H2_70 = '0' ");
            if (!string.IsNullOrEmpty(isctrlUser))
            {
                sbSql.Append(" and DIC_H2_30 LIKE ");
                sbSql.Append(" (select substring(DIC_H2_30,0,9) from DIC_H2 where ");
                sbSql.Append(" DIC_H2_10=(select top  1  sys_r1_20 from sys_r1 where sys_r1_10=" + loginUser.UserId + "))+'%'");
            }
            //业务操作基金分类的数据控制
            if (!string.IsNullOrEmpty(categoryCode))
            {
                sbSql.Append(" and DIC_H2_30 LIKE (select top 1 DIC_H2_30 from DIC_H2 where DIC_H2_150='" + escapeSqlText(categoryCode) + "')+'%'");
            }
            if (!string.IsNullOrEmpty(level))
            {
                sbSql.Append(" AND LEN(DIC_H2_30)<=" + level + "*4");
            }
            // Excludes the given department and its whole subtree by code prefix.
            if (!string.IsNullOrEmpty(hidDeptId))
            {
                string upLayCode = getDeptLayCodeById(hidDeptId);
                // The code is matched with NOT LIKE 'code%', which removes the department itself
                // and everything below it.
                sbSql.Append(" AND DIC_H2_30 NOT LIKE '" + upLayCode.Replace("'","''") + "%' ");
            }
            string sSqlRight = string.Empty;
            if (!string.IsNullOrEmpty(loginUser.DeptId))
            {
                object topDeptCode = DataAccessor.ExecuteScalar(" select DIC_H2_30 from DIC_H2 where DIC_H2_10 =" + loginUser.DeptId);
                if (null != topDeptCode)
                {
                    string deptCodesString = getUpAllLevelCode(topDeptCode.ToString());
                    if (!string.IsNullOrEmpty(deptCodesString))
                    {
                        sSqlRight = " DIC_H2_30 IN (" + deptCodesString + ")";
                    }
                }
            }
            if (!string.IsNullOrEmpty(sSqlRight))
            {
                sbSql.Append(" or ").Append(sSqlRight);
            }
            sbSql.Append(" or DIC_H2_30=(select top 1 substring(DIC_H2_30,0,5) from DIC_H2 where DIC_H2_70 = '0' ) ");
            sbSql.Append(" order by DIC_H2_60 ");
            // hsRight stays empty in this overload, so addDeptInfo marks every row with baseMeno1
            // "1". The pageUrl argument does not affect the query here.
            Hashtable hsRight = new Hashtable();

            using (IDataReader iReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                MsDept msDept = null;
                while (iReader.Read())
                {
                    msDept = new MsDept();
                    addDeptInfo(ref msDept, iReader, hsRight);
                    lstResult.Add(msDept);
                }
            }
            #endregion
            #region  模糊查询
            if (!string.IsNullOrEmpty(deptName))
            {
                StringBuilder sbSql1 = new StringBuilder();
                sbSql1.Append(" SELECT DIC_H2_30 ");
                sbSql1.Append(" FROM DIC_H2 ");
                sbSql1.Append(" WHERE DIC_H2_70 = 0 AND DIC_H2_20 LIKE '%").Append(escapeSqlText(deptName)).Append("%'");
                using (IDataReader iReader = DataAccessor.ExecuteReader(sbSql1.ToString()))
                {
                    while (iReader.Read())
                    {
                        getUpAllDeptCode(iReader["DIC_H2_30"].ToString(), ref htDeptCode);
                    }
                }
                string deptCodes = string.Empty;
                if (null != htDeptCode && htDeptCode.Count > 0)
                {
                    foreach (DictionaryEntry de in htDeptCode)
                    {
                        deptCodes = deptCodes + de.Key.ToString() + ","; ;
                    }
                    deptCodes = deptCodes.TrimEnd(',');
                }
                // Same name-search matching as the other overload: results follow the hashtable's
                // code order, and an empty code set matches only departments with an empty code.
                string[] deptCodeArray = deptCodes.Split(',');
                foreach (string s in deptCodeArray)
                {
                    foreach (MsDept msDept in lstResult)
                    {
                        if (msDept.deptLevelCode.Equals(s))
                        {
                            matchedDepts.Add(msDept);
                        }
                    }
                }
            }
            else
            {
                matchedDepts = lstResult;
            }
            #endregion
            return matchedDepts;
        }
        /// <summary>
        /// 获取全部一级部门
        /// </summary>
        /// <returns></returns>
        public List<MsDept> GetAllDeptInfo(string pageUrl)
        {
            List<MsDept> lstResult = new List<MsDept>();

            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            string ctlStr = string.Empty;
            // With a page URL, the page-based right condition is fetched for the logged-in user.
            if (!string.IsNullOrEmpty(pageUrl))
            {
                SysRightInterface sri = new SysRightInterface();
                ctlStr = sri.SysUserDataRightByPageUrl(loginUser, pageUrl, "");
            }
            string sSqlRight = string.Empty;
            string topDeptCode = string.Empty;
            if (!string.IsNullOrEmpty(loginUser.DeptId))
            {
                object oTopDeptCode = DataAccessor.ExecuteScalar(" select DIC_H2_30 from DIC_H2 where DIC_H2_10 =" + loginUser.DeptId);
                if (null != oTopDeptCode)
                {
                    topDeptCode = oTopDeptCode.ToString();
                    string deptCodesString = getUpAllLevelCode(oTopDeptCode.ToString());
                    if (!string.IsNullOrEmpty(deptCodesString))
                    {
                        // The user's department path becomes an OR term so those departments
                        // appear alongside the top level.
                        sSqlRight = " DIC_H2_30 IN (" + deptCodesString + ")";
                    }
                }
            }
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT DIC_H2.*,D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3, ");
            sbSql.Append("  (select count(P.DIC_H2_10) from DIC_H2 P where P.DIC_H2_30 like DIC_H2.DIC_H2_30+'%' and len(P.DIC_H2_30)>len(DIC_H2.DIC_H2_30) and P.DIC_H2_70=0 ) as isParent ");
            sbSql.Append(" FROM ((((DIC_H2 ");
            sbSql.Append(" LEFT JOIN BAS_A1 A ON DIC_H2.DIC_H2_150 = A.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN BAS_A1 B ON DIC_H2.DIC_H2_160 = B.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN BAS_A1 C ON DIC_H2.DIC_H2_170 = C.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN SYS_A1 D ON DIC_H2.DIC_H2_50 = D.SYS_A1_10)");
            // Top level only. The right condition is ANDed and the user's path is ORed without
            // parentheses, so by precedence the user's ancestor departments at any depth can
            // appear too.
            sbSql.Append(" WHERE DIC_H2_70 = '0' AND LEN(DIC_H2_30)=4");
            if (!string.IsNullOrEmpty(ctlStr))
            {
                sbSql.Append(" and ").Append(ctlStr);
            }
            if (!string.IsNullOrEmpty(sSqlRight))
            {
                sbSql.Append(" or ").Append(sSqlRight);
            }
            // Sorting by code and then by order keeps top-level codes in code order. Any ancestor
            // rows added by the OR term land after their top-level root.
            sbSql.Append(" order by DIC_H2_30,DIC_H2_60 ");

            Hashtable hsRight = new Hashtable();
            //判读ctlStr 如果是字段in子查询，则需要单独的查询一次
            if (!string.IsNullOrEmpty(ctlStr) && (ctlStr.IndexOf("in") > 0 || ctlStr.IndexOf("IN") > 0))
            {
                // The permitted codes go into hsRight. Departments not among them come back
                // without baseMeno1 "1".
                string sqlStr = " SELECT DIC_H2_30 FROM DIC_H2 WHERE " + ctlStr;
                using (IDataReader iReader = DataAccessor.ExecuteReader(sqlStr))
                {
                    while (iReader.Read())
                    {
                        if (!hsRight.ContainsKey(iReader["DIC_H2_30"].ToString()))
                        {
                            hsRight.Add(iReader["DIC_H2_30"].ToString(), iReader["DIC_H2_30"].ToString());
                        }
                    }
                    iReader.Close();
                }
            }
            
            using (IDataReader iReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                MsDept msDept = null;
                while (iReader.Read())
                {
                    msDept = new MsDept();
                    addDeptInfo(ref msDept, iReader, hsRight);
                    lstResult.Add(msDept);
                }
                iReader.Close();
            }
            return lstResult;
        }
        /// <summary>
        /// 指定上级ID和上级层级别编码，获取下级部门
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<MsDept> GetFistSubDeptInfoByIDInLevel(string id, string level, string deptName, string pageUrl)
        {
            List<MsDept> lstResult = new List<MsDept>();

            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;

            try
            {
                #region  获取部门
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
                // With an id, only live direct children of that department are read. The id is
                // quoted and escaped.
                if (!string.IsNullOrEmpty(id))
                {
                    sbSql.Append(" AND DIC_H2_30 like (select DIC_H2_30 from DIC_H2 where DIC_H2_10='" + escapeSqlText(id) + "' and DIC_H2_70 = '0')+'%' ");
                    sbSql.Append(" AND LEN(DIC_H2_30)=(SELECT LEN(DIC_H2_30)+4 FROM DIC_H2 WHERE DIC_H2_10='" + escapeSqlText(id) + "') ");
                }
                if (!string.IsNullOrEmpty(level))
                {
                    // level is appended unquoted as a number multiplied by four, for example "<=
                    // 3*4".
                    sbSql.Append(" AND LEN(DIC_H2_30) <= ").Append(level).Append("*4");
                }

                #endregion

                #region  有权限的数据控制
                Hashtable htRightCode = new Hashtable();
                string ctlStr = string.Empty;
                if (!string.IsNullOrEmpty(pageUrl))
                {
                    Hashtable laycodeHashtable = new Hashtable();
                    string layCodeSql = string.Empty;
                    SysRightInterface sri = new SysRightInterface();
                    ctlStr = sri.SysUserDataRightByPageUrl(loginUser, pageUrl, "");
                    // Here the right condition is skipped only when it is empty or "( (1 = 1) )".
                    // Whether the user has a department does not matter in this method.
                    if (!string.IsNullOrEmpty(ctlStr) && !ctlStr.Equals("( (1 = 1) )"))
                    {
                        // Permitted codes go into htRightCode. Those codes and their ancestors
                        // limit the query, so the path to a permitted department stays visible.
                        string rightSql = "SELECT DIC_H2_30 FROM DIC_H2 WHERE 1=1 AND " + ctlStr;
                        DataTable dtResult = DataAccessor.ExecuteDataSet(rightSql).Tables[0];
                        if (null != dtResult && dtResult.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtResult.Rows.Count; i++)
                            {
                                if (!htRightCode.ContainsKey(dtResult.Rows[i]["DIC_H2_30"].ToString()))
                                {
                                    htRightCode.Add(dtResult.Rows[i]["DIC_H2_30"].ToString(), dtResult.Rows[i]["DIC_H2_30"].ToString());
                                }
                                getUpAllDeptCode(dtResult.Rows[i]["DIC_H2_30"].ToString(), ref laycodeHashtable);
                            }
                            StringBuilder values = new StringBuilder();
                            values.Append("( ");
                            if (null != laycodeHashtable && laycodeHashtable.Count > 0)
                            {
                                foreach (DictionaryEntry de in laycodeHashtable)
                                {
                                    values.Append("'").Append(de.Key.ToString()).Append("',");
                                }
                                layCodeSql = values.ToString().TrimEnd(',') + " )";
                            }
                            if (!string.IsNullOrEmpty(layCodeSql))
                            {
                                sbSql.Append(" and DIC_H2_30 IN ").Append(layCodeSql);
                            }
                        }
                        dtResult = null;
                    }
                    laycodeHashtable = null;
                }
                
                sbSql.Append(" order by DIC_H2_60 ");
                DataTable dtResult1 = DataAccessor.ExecuteDataSet(sbSql.ToString()).Tables[0];
                DataTable dtNew = dtResult1.Clone();
                Hashtable htEachDept = new Hashtable();
                if (!string.IsNullOrEmpty(deptName))
                {
                    #region 获取本身存在查询内容的数据
                    StringBuilder sbSql1 = new StringBuilder();
                    sbSql1.Append(" SELECT DIC_H2_30 ");
                    sbSql1.Append(" FROM DIC_H2 ");
                    sbSql1.Append(" WHERE DIC_H2_70 = 0 AND DIC_H2_20 LIKE '%").Append(escapeSqlText(deptName)).Append("%'");
                    using (IDataReader iReader = DataAccessor.ExecuteReader(sbSql1.ToString()))
                    {
                        while (iReader.Read())
                        {
                            getUpAllDeptCode(iReader["DIC_H2_30"].ToString(), ref htEachDept);
                        }
                    }
                    string tempDeptCode = string.Empty;
                    if (null != htEachDept && htEachDept.Count > 0)
                    {
                        foreach (DictionaryEntry de in htEachDept)
                        {
                            tempDeptCode = tempDeptCode + "'" + de.Key.ToString() + "',";
                        }
                        tempDeptCode = tempDeptCode.TrimEnd(',');
                    }
                    // An empty code set yields no rows instead of calling Select with an empty IN
                    // list.
                    DataRow[] matchedRows = string.IsNullOrEmpty(tempDeptCode) ? new DataRow[0] : dtResult1.Select("DIC_H2_30 in (" + tempDeptCode + ")");
                    foreach (DataRow dr in matchedRows)
                    {
                        dtNew.Rows.Add(dr.ItemArray);
                    }
                    #endregion
                }
                else
                {
                    dtNew = dtResult1;
                }

                MsDept msDept;
                foreach (DataRow dr in dtNew.Rows)
                {
                    #region 数据列映射
                    msDept = null;
                    msDept = new MsDept();
                    msDept.deptId = dr["DIC_H2_10"].ToString();
                    msDept.deptName = dr["DIC_H2_20"].ToString();
                    msDept.deptLevelCode = dr["DIC_H2_30"].ToString();
                    msDept.deptDesc = dr["DIC_H2_40"].ToString();
                    msDept.deptManagerId = dr["DIC_H2_50"].ToString();
                    msDept.deptManagerName = dr["managerName"].ToString();
                    msDept.deptOrder = dr["DIC_H2_60"].ToString();
                    msDept.effect = dr["DIC_H2_70"].ToString();
                    msDept.deptCode = dr["DIC_H2_80"].ToString();
                    msDept.deptShortName = dr["DIC_H2_90"].ToString();
                    msDept.string1 = dr["DIC_H2_100"].ToString();
                    msDept.string2 = dr["DIC_H2_110"].ToString();
                    msDept.string3 = dr["DIC_H2_120"].ToString();
                    msDept.categoryCode1 = dr["DIC_H2_150"].ToString();
                    msDept.categoryCode2 = dr["DIC_H2_160"].ToString();
                    msDept.categoryCode3 = dr["DIC_H2_170"].ToString();
                    msDept.categoryName1 = dr["categoryName1"].ToString();
                    msDept.categoryName2 = dr["categoryName2"].ToString();
                    msDept.categoryName3 = dr["categoryName3"].ToString();
                    msDept.isHasChild = dr["isParent"].ToString();
                    // Only permitted departments get baseMeno1 "1"; with no right set, every row
                    // does.
                    if (htRightCode != null && htRightCode.Count > 0)
                    {
                        if (htRightCode.ContainsKey(dr["DIC_H2_30"].ToString()))
                        {
                            msDept.baseMeno1 = "1";
                        }
                    }
                    else
                    {
                        msDept.baseMeno1 = "1";
                    }
                    #endregion
                    lstResult.Add(msDept);
                }
                #endregion
            }
            catch { }
            // The empty catch swallows any failure, and whatever was collected is returned.
            return lstResult;
        }
        /// <summary>
        /// 指定上级ID和上级层级别编码，获取下级部门
        /// </summary>
        /// <param name="id"></param>
        /// <param name="hidDeptId">要排除的部门Id</param>
        /// <returns></returns>
        public List<MsDept> GetFistSubDeptInfoByIDInLevel(string id, string level, string deptName, string pageUrl, string hidDeptId)
        {
            List<MsDept> lstResult = new List<MsDept>();

            try
            {
                #region  获取部门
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
                    sbSql.Append(" AND DIC_H2_30 like (select DIC_H2_30 from DIC_H2 where DIC_H2_10='" + escapeSqlText(id) + "' and DIC_H2_70 = '0')+'%' ");
                    sbSql.Append(" AND LEN(DIC_H2_30)=(SELECT LEN(DIC_H2_30)+4 FROM DIC_H2 WHERE DIC_H2_10='" + escapeSqlText(id) + "') ");
                }
                if (!string.IsNullOrEmpty(level))
                {
                    sbSql.Append(" AND LEN(DIC_H2_30) <= ").Append(level).Append("*4");
                }

                //需要排除的部门
                if (!string.IsNullOrEmpty(hidDeptId))
                {
                    // Excludes the given department and its whole subtree by code prefix.
                    string upLayCode = getDeptLayCodeById(hidDeptId);
                    sbSql.Append(" AND DIC_H2_30 NOT LIKE '" + upLayCode.Replace("'","''") + "%' ");
                }

                sbSql.Append(" order by DIC_H2_60 ");
                DataTable dtResult = DataAccessor.ExecuteDataSet(sbSql.ToString()).Tables[0];
                DataTable dtMatched = dtResult.Clone();
                Hashtable htDeptCode = new Hashtable();
                if (!string.IsNullOrEmpty(deptName))
                {
                    #region 获取本身存在查询内容的数据
                    StringBuilder sbSql1 = new StringBuilder();
                    sbSql1.Append(" SELECT DIC_H2_30 ");
                    sbSql1.Append(" FROM DIC_H2 ");
                    sbSql1.Append(" WHERE DIC_H2_70 = 0 AND DIC_H2_20 LIKE '%").Append(escapeSqlText(deptName)).Append("%'");
                    using (IDataReader iReader = DataAccessor.ExecuteReader(sbSql1.ToString()))
                    {
                        while (iReader.Read())
                        {
                            getUpAllDeptCode(iReader["DIC_H2_30"].ToString(), ref htDeptCode);
                        }
                    }
                    string deptCodes = string.Empty;
                    if (null != htDeptCode && htDeptCode.Count > 0)
                    {
                        foreach (DictionaryEntry de in htDeptCode)
                        {
                            deptCodes = deptCodes + "'" + de.Key.ToString() + "',";
                        }
                        deptCodes = deptCodes.TrimEnd(',');
                    }
                    DataRow[] matchedRows = string.IsNullOrEmpty(deptCodes) ? new DataRow[0] : dtResult.Select("DIC_H2_30 in (" + deptCodes + ")");
                    foreach (DataRow dr in matchedRows)
                    {
                        dtMatched.Rows.Add(dr.ItemArray);
                    }
                    #endregion
                }
                else
                {
                    dtMatched = dtResult;
                }


                MsDept msDept;
                foreach (DataRow dr in dtMatched.Rows)
                {
                    #region 数据列映射
                    msDept = null;
                    msDept = new MsDept();
                    msDept.deptId = dr["DIC_H2_10"].ToString();
                    msDept.deptName = dr["DIC_H2_20"].ToString();
                    msDept.deptLevelCode = dr["DIC_H2_30"].ToString();
                    msDept.deptDesc = dr["DIC_H2_40"].ToString();
                    msDept.deptManagerId = dr["DIC_H2_50"].ToString();
                    msDept.deptManagerName = dr["managerName"].ToString();
                    msDept.deptOrder = dr["DIC_H2_60"].ToString();
                    msDept.effect = dr["DIC_H2_70"].ToString();
                    msDept.deptCode = dr["DIC_H2_80"].ToString();
                    msDept.deptShortName = dr["DIC_H2_90"].ToString();
                    msDept.string1 = dr["DIC_H2_100"].ToString();
                    msDept.string2 = dr["DIC_H2_110"].ToString();
                    msDept.string3 = dr["DIC_H2_120"].ToString();
                    msDept.categoryCode1 = dr["DIC_H2_150"].ToString();
                    msDept.categoryCode2 = dr["DIC_H2_160"].ToString();
                    msDept.categoryCode3 = dr["DIC_H2_170"].ToString();
                    msDept.categoryName1 = dr["categoryName1"].ToString();
                    msDept.categoryName2 = dr["categoryName2"].ToString();
                    msDept.categoryName3 = dr["categoryName3"].ToString();
                    msDept.isHasChild = dr["isParent"].ToString();
                    // This overload applies no rights check, so every returned department is
                    // marked accessible.
                    msDept.baseMeno1 = "1";
                    #endregion
                    lstResult.Add(msDept);
                }
                #endregion
            }
            catch { }
            return lstResult;
        }
        /// <summary>
        /// Copies the standard department column set into msDept by column name. The query behind
        /// the reader has to supply DIC_H2_10 to DIC_H2_170, managerName, categoryName1 to
        /// categoryName3 and isParent. baseMeno1 becomes "1" when no rights set is given or the
        /// code is in it; otherwise it stays unset.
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
            if (htRightCode != null && htRightCode.Count > 0)
            {
                if (htRightCode.ContainsKey(iReader["DIC_H2_30"].ToString()))
                {
                    msDept.baseMeno1 = "1";
                }
            }
            else
            {
                msDept.baseMeno1 = "1";
            }
        }
        /// <summary>
        /// 获取全部的层级部门
        /// </summary>
        /// <param name="levelCode"></param>
        /// <returns></returns>
        public string getUpAllLevelCode(string levelCode)
        {
            // Public string form of the prefix expansion: "00030002" becomes "'0003','00030002'"
            // (in hashtable order), ready for an SQL IN list. An empty code returns "".
            string valueCode = string.Empty;
            Hashtable ht = new Hashtable();
            if (!string.IsNullOrEmpty(levelCode))
            {
                StringBuilder sb = new StringBuilder();
                string doCode = string.Empty;
                // A length that is not a multiple of four drops the remainder: a ten-character
                // code gives prefixes of 4 and 8 only.
                int levelCount = levelCode.Length / 4;
                for (int i = 1; i <= levelCount; i++)
                {
                    doCode = levelCode.Substring(0, i * 4);
                    if (!ht.ContainsKey(doCode))
                    {
                        ht[doCode] = doCode;
                    }
                }
                if (ht.Count > 0)
                {
                    foreach (DictionaryEntry de in ht)
                    {
                        sb.Append("'").Append(de.Key.ToString()).Append("',");
                    }
                    if (!string.IsNullOrEmpty(sb.ToString()))
                    {
                        valueCode = sb.ToString().TrimEnd(',');
                    }
                }
                sb = null;
            }
            ht = null;
            return valueCode;
        }

        /// <summary>
        /// The same mapping as the overload above but without the rights flag, so baseMeno1 stays
        /// unset.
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
        /// 遍历部门的各级层级码
        /// </summary>
        /// <param name="deptCode"></param>
        /// <param name="codeHashtable"></param>
        private void getUpAllDeptCode(string deptCode, ref Hashtable codeHashtable)
        {
            // Adds each four-character prefix of a department code to codeHashtable as both key
            // and value, skipping keys already present, so repeated calls build one set of codes.
            if (!string.IsNullOrEmpty(deptCode))
            {
                string doCode = string.Empty;
                int levelCount = deptCode.Length / 4;
                for (int i = 1; i <= levelCount; i++)
                {
                    doCode = deptCode.Substring(0, i * 4);
                    if (!codeHashtable.ContainsKey(doCode))
                    {
                        codeHashtable[doCode] = doCode;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// 根据父部门Id，产生部门编号
        /// </summary>
        /// <param name="upDeptId"></param>
        /// <returns></returns>
        private string buildSubDeptLayCodeByUpTypeId(string upDeptId)
        {
            string subDeptCode = "";
            //获取该部门的上级部门编码
            string upLayCode = getDeptLayCodeById(upDeptId);
            int deptCodeLength = upLayCode.Length;
            // The highest existing code one level under the parent, flagged rows included, so
            // codes of removed departments are never handed out again.
            string sSql = " SELECT DIC_H2_30 AS MAXLAYCODE FROM DIC_H2 WHERE DIC_H2_30 LIKE '" + upLayCode + "%' AND LEN(DIC_H2_30)=" + (deptCodeLength + 4).ToString() + " ORDER BY DIC_H2_30 DESC";
            string maxLayCode = "";
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                if (iReader.Read() && null != iReader[0])
                {
                    maxLayCode = iReader["MAXLAYCODE"].ToString();
                }
            }
            // With no sibling, maxLayCode becomes "0", which both branches below turn into
            // sequence 0001.
            if (string.IsNullOrEmpty(maxLayCode))
            {
                maxLayCode = "0";
            }
            if (string.IsNullOrEmpty(upDeptId))
            {//如果上级部门ID不存在
                // At the top level the whole highest code is parsed, so "0007" gives "0008".
                subDeptCode = (int.Parse(maxLayCode) + 1).ToString("0000");
            }
            else
            {
                if (maxLayCode == "0")
                {
                    subDeptCode = upLayCode + "0001";
                }
                else
                {
                    // Under a parent, the four characters after the parent's code are the
                    // sequence. For parent "0003" and highest child "00030011", the sequence 11
                    // becomes 12 and the new code is "00030012".
                    int id = int.Parse(maxLayCode.Substring(deptCodeLength, 4)) + 1;
                    subDeptCode = upLayCode + id.ToString("0000");
                }
            }
            return subDeptCode;
        }
        /// <summary>
        /// 根据部门ID,获取部门的LayCode
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        private string getDeptLayCodeById(string deptId)
        {
            // "" is returned for an empty or unknown id. No flag test is applied.
            string layCode = "";
            if (string.IsNullOrEmpty(deptId)) return layCode;
            string sSql = "SELECT DIC_H2_30 AS LAYCODE FROM DIC_H2 WHERE DIC_H2_10='" + escapeSqlText(deptId) + "'";
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {
                if (iReader.Read() && null != iReader[0])
                {
                    layCode = iReader["LAYCODE"].ToString();
                }
            }
            return layCode;
        }
        /// <summary>
        /// 根据上级部门Id以及部门名称，创建子部门的名称
        /// </summary>
        /// <param name="msDept"></param>
        /// <returns></returns>
        private string buildSubLayChineseNameByUpTypeId(MsDept msDept)
        {
            string subLayChineseName = "";
            // The parent's path name is read from DIC_H2_100 only when a parent id is given.
            // ExecuteScalar's null (no row) and an empty stored value both make the department's
            // own name the whole path; otherwise the result is the parent path, "-" and the name.
            object oUpLayChineseName = string.IsNullOrEmpty(msDept.upDeptId) ? null : DataAccessor.ExecuteScalar("SELECT DIC_H2_100 FROM DIC_H2 WHERE DIC_H2_10='" + escapeSqlText(msDept.upDeptId) + "'");
            string upLayChineseName = null == oUpLayChineseName ? "" : oUpLayChineseName.ToString();
            if (string.IsNullOrEmpty(upLayChineseName))
            {
                subLayChineseName = msDept.deptName;
            }
            else
            {
                subLayChineseName = upLayChineseName + "-" + msDept.deptName;
            }
            return subLayChineseName;
        }
        /// <summary>
        /// 根据父部门Id，产生新增部门的排列顺序
        /// </summary>
        /// <param name="upTypeId"></param>
        /// <returns></returns>
        private string buildSubLayOrderNo(string upTypeId)
        {
            string subDeptOrderNo = "";
            //根据部门ID找到部门的编码，如果编码不存在，则不存在上级部门，否则存在上级部门
            string upLayCode = GetDeptCodeById(upTypeId);
            int upLayCodeLength = upLayCode.Length;
            // The department being saved is not excluded, unlike the category version, so its own
            // current order counts toward the maximum.
            string sSql = "SELECT MAX(DIC_H2_60) AS MAXORDER FROM DIC_H2 WHERE DIC_H2_70=0 AND DIC_H2_30 LIKE '" + upLayCode.Replace("'","''") + "%' AND LEN(DIC_H2_30)=" + (upLayCodeLength + 4).ToString();
            string maxOrder = "";
            using (IDataReader iReader = DataAccessor.ExecuteReader(sSql))
            {//查询最大的显示顺序
                if (iReader.Read() && null != iReader[0])
                {
                    maxOrder = iReader["MAXORDER"].ToString();
                }
            }
            // No siblings gives order "1"; otherwise the result is max + 1, so siblings at 2 and 4
            // give 5.
            if (string.IsNullOrEmpty(maxOrder))
            {
                subDeptOrderNo = "1";
            }
            else
            {
                subDeptOrderNo = (int.Parse(maxOrder) + 1).ToString();
            }
            return subDeptOrderNo;
        }
        /// <summary>
        /// 根据部门Id获取部门编码
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        private string GetDeptCodeById(string deptId)
        {
            if (string.IsNullOrEmpty(deptId))
            {
                return "";
            }
            string deptCode = string.Empty;
            StringBuilder sbSql = new StringBuilder();
            // deptId is placed unquoted. With several matching rows the last one read wins, and ""
            // is returned when none match.
            sbSql.Append("SELECT DIC_H2_30 AS DEPTCODE FROM DIC_H2 WHERE DIC_H2_10=").Append(deptId);
            using (IDataReader iReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (iReader.Read())
                {
                    deptCode = iReader["DEPTCODE"].ToString();
                }
            }
            return deptCode;
        }
        //根据部门Id获取所有上级部门ID
        private string getAllUpDeptId(string id)
        {
            // Builds the comma-joined id path from the top department down to this one, or "" for
            // an empty or unknown id.
            string allId = string.Empty;
            if (!string.IsNullOrEmpty(id))
            {
                object obj = DataAccessor.ExecuteScalar("select DIC_H2_30 from DIC_H2 where DIC_H2_10=" + id);
                string deptCode = string.Empty;
                if (null != obj)
                {
                    deptCode = obj.ToString();
                }
                StringBuilder ids = new StringBuilder();
                int length = deptCode.Length;
                // A single forward-only reader over all live departments is shared by the prefix
                // loop. Each prefix resumes reading where the previous match stopped, and the id
                // of the next row with that exact code is appended.
                using (IDataReader iReader = DataAccessor.ExecuteReader("SELECT DIC_H2_10,DIC_H2_30 FROM DIC_H2 WHERE DIC_H2_70='0' "))
                {
                    for (int i = 4; i <= length; i += 4)
                    {
                        string upCode = deptCode.Substring(0, i);
                        while (iReader.Read())
                        {
                            if (iReader["DIC_H2_30"].ToString().Equals(upCode))
                            {
                                ids.Append(iReader["DIC_H2_10"].ToString()).Append(",");
                                break;
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(ids.ToString()))
                {
                    allId = ids.ToString().TrimEnd(',');
                }
            }
            return allId;

        }
        /// <summary>
        /// 判断上级部门是否保持不变
        /// </summary>
        /// <param name="upDeptId"></param>
        /// <param name="deptId"></param>
        /// <returns></returns>
        private bool isChangeUpDept(string upDeptId, string deptId)
        {
            // Looks up the row whose code is this department's code minus its last four
            // characters, that is, its current parent. It returns true when that id equals
            // upDeptId. For a top-level department it searches for an empty code.
            bool bResult = false;
            string subDeptId = string.Empty;
            if (!string.IsNullOrEmpty(deptId))
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" SELECT DIC_H2_10 FROM DIC_H2 WHERE DIC_H2_30=");
                sbSql.Append(" (SELECT SUBSTRING(DIC_H2_30,1,LEN(DIC_H2_30)-4) AS UPDEPTCODE FROM DIC_H2 WHERE DIC_H2_10=");
                sbSql.Append(deptId).Append(") ");
                using (IDataReader iReader = DataAccessor.ExecuteReader(sbSql.ToString()))
                {
                    if (iReader.Read() && null != iReader[0])
                    {
                        subDeptId = iReader["DIC_H2_10"].ToString();
                    }
                }
                // A missing parent row leaves subDeptId "", so the result is true only when
                // upDeptId is also "".
                if (subDeptId == upDeptId)
                {
                    bResult = true;
                }
            }
            return bResult;
        }
        /// <summary>
        /// 更新后台部门编码下级部门编码
        /// </summary>
        /// <param name="lstCmdText"></param>
        /// <param name="oleDeptId"></param>
        /// <param name="newDeptCode"></param>
        private void UpdateSubDept(ref List<string> lstCmdText, string oleDeptId, string newDeptCode)
        {
            //oleDeptId为空表示为新增部门，无需更新
            if (string.IsNullOrEmpty(oleDeptId))
            {
            }
            else
            {
                // Rows under the department's current code are read in code order, the department
                // itself first. Each other row gets newDeptCode plus the tail after the old code:
                // old "0003" and new "00050002" turn "00030001" into "000500020001".
                string sSql = " select DIC_H2_10,DIC_H2_30 from DIC_H2 where DIC_H2_30 like (select DIC_H2_30 from DIC_H2 where DIC_H2_10=" + oleDeptId + ")+'%'  order by DIC_H2_30 ";
                DataSet ds = DataAccessor.ExecuteDataSet(sSql);
                if (null != ds && ds.Tables.Count > 0)
                {
                    string updateSQL = string.Empty;
                    string deptCode = string.Empty;
                    string upDeptCode = ds.Tables[0].Rows[0]["DIC_H2_30"].ToString();
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (oleDeptId != dr["DIC_H2_10"].ToString())
                        {
                            deptCode = newDeptCode + dr["DIC_H2_30"].ToString().Substring(upDeptCode.Length);
                            updateSQL = "update DIC_H2 set DIC_H2_30='" + deptCode + "' where DIC_H2_10=" + dr["DIC_H2_10"].ToString();
                            lstCmdText.Add(updateSQL);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 根据部门ID,获取下级部门Id
        /// </summary>
        /// <param name="sDeptIds"></param>
        /// <returns></returns>
        public string GetAllSubDept(string sDeptIds)
        {
            string subIdString = string.Empty;
            if (!string.IsNullOrEmpty(sDeptIds))
            {
                // Accepts a comma-separated list of ids. Each id expands to itself plus every
                // descendant, flagged or not, and the pieces are joined with commas.
                string[] deptids = sDeptIds.Split(',');
                for (int i = 0; i < deptids.Length; i++)
                {
                    subIdString = subIdString + GetAllSubDeptIds(deptids[i]) + ",";
                }
                subIdString = subIdString.TrimEnd(',');
            }
            return subIdString;
        }
        private string GetAllSubDeptIds(string sDeptId)
        {
            if (string.IsNullOrEmpty(sDeptId))
            {
                return "";
            }
            string subIdString = string.Empty;
            string deptCode = GetDeptCodeById(sDeptId);
            if (string.IsNullOrEmpty(deptCode)) return subIdString;
            StringBuilder sbSql = new StringBuilder();
            // The LIKE prefix includes the department itself. Ids are ordered by display order
            // rather than by depth.
            sbSql.Append(" SELECT DIC_H2_10 AS DEPTID FROM DIC_H2 WHERE DIC_H2_30 LIKE '");
            sbSql.Append(deptCode).Append("%' ORDER BY DIC_H2_60 ASC");
            using (IDataReader iReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (iReader.Read())
                {
                    subIdString = subIdString + iReader["DEPTID"].ToString() + ",";
                }
                subIdString = subIdString.TrimEnd(',');
            }

            return subIdString;
        }
        /// <summary>
        /// 更新相同上级部门下的显示顺序
        /// </summary>
        private void updateSameLevelDeptOrderNo(string upDeptId, string curDeptId, string orderNo)
        {
            // Same renumbering as the category version. Siblings at or above orderNo, other than
            // curDeptId, become orderNo + 1, orderNo + 2 and so on in their current order. With no
            // parent, upLayCode is "" and the length test picks top-level departments.
            string upLayCode = getDeptLayCodeById(upDeptId);
            int curOrderNumber = Convert.ToInt32(orderNo);
            string sSql = "SELECT DIC_H2_10 FROM DIC_H2 WHERE DIC_H2_70='0' AND DIC_H2_10<>'" + escapeSqlText(curDeptId) + "' AND DIC_H2_30 LIKE '" + escapeSqlText(upLayCode) + "%' AND LEN(DIC_H2_30)=" + (upLayCode.Length + 4) + " AND DIC_H2_60>=" + curOrderNumber + " ORDER BY DIC_H2_60 ASC";
            DataTable dtResult = DataAccessor.ExecuteDataSet(sSql).Tables[0];
            List<string> lstUpdateSql = new List<string>();
            foreach (DataRow dr in dtResult.Rows)
            {
                curOrderNumber++;
                lstUpdateSql.Add("UPDATE DIC_H2 SET DIC_H2_60='" + curOrderNumber + "' WHERE DIC_H2_10=" + dr["DIC_H2_10"].ToString());
            }
            // These updates run straight away through their own call, not in the caller's batch,
            // and only when a sibling needs moving.
            if (lstUpdateSql.Count > 0) DataAccessor.ExecuteNonQuery(lstUpdateSql);
        }
        /// <summary>
        /// 更新下级部门的层级中文名
        /// </summary>
        private void updateSubDeptLayChineseName(ref List<string> lstCmdText, string deptId, string newLayChName)
        {
            // The department and its subtree are read in code order, so row 0 is the department
            // with its old path name.
            string sSql = "SELECT DIC_H2_10,DIC_H2_30,DIC_H2_100 FROM DIC_H2 WHERE DIC_H2_30 LIKE (SELECT DIC_H2_30 FROM DIC_H2 WHERE DIC_H2_10='" + escapeSqlText(deptId) + "')+'%' ORDER BY DIC_H2_30";
            DataTable dt = DataAccessor.ExecuteDataSet(sSql).Tables[0];
            if (null == dt || dt.Rows.Count == 0) return;
            string oleLayChName = dt.Rows[0]["DIC_H2_100"].ToString();
            foreach (DataRow dr in dt.Rows)
            {
                string layChName = dr["DIC_H2_100"].ToString();
                // Descendants whose stored path starts with the old path get that prefix replaced.
                // Old "Head-Sales" and new "Head-Retail" turn "Head-Sales-East" into
                // "Head-Retail-East". Rows with other paths are left alone, and so is every row
                // when the old path is empty.
                if (deptId != dr["DIC_H2_10"].ToString() && !string.IsNullOrEmpty(oleLayChName) && layChName.StartsWith(oleLayChName))
                {
                    lstCmdText.Add("update DIC_H2 set DIC_H2_100='" + escapeSqlText(newLayChName + layChName.Substring(oleLayChName.Length)) + "' where DIC_H2_10=" + dr["DIC_H2_10"].ToString());
                }
            }
        }
        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string escapeSqlText(string value)
        {
            // Doubles single quotes so the value fits inside a quoted SQL literal. A null comes
            // back as null, which StringBuilder.Append adds as nothing, so the literal becomes ''.
            return null == value ? null : value.Replace("'", "''");
        }
        #endregion
    }
}
