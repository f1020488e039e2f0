/*
 * Reads and maintains a tree of supplier areas stored as rows of table DIC_I1. DIC_I1_20 holds a
 * hierarchy code made of four-character segments, one per level, so a row's descendants are the
 * rows whose code starts with its code and is longer. Read methods return tree fragments as XML,
 * lists, DataSets or delimited strings, and the name searches add every ancestor code of each
 * match through getUpAllLevelCode so the path to a match stays visible. Writes are built as SQL
 * text with values passed through escapeSqlValue or quote doubling and run through DataAccessor.
 * New and re-parented rows get codes from buildSubLayCodeByUpTypeId, re-parenting rewrites every
 * descendant code, and deletions set DIC_I1_110 to '1', but only when no active descendant exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Data;

using Callemex.Interface;
using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Utils;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产供应商区域管理 SQL实现
    /// </summary>
    public class SupplierAreaSQL : ISupplierArea
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string escapeSqlValue(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, for
            // example O'Neil becomes O''Neil. Null and empty strings are returned unchanged, so
            // callers that concatenate a null get an empty literal ''.
            return string.IsNullOrEmpty(value) ? value : value.Replace("'", "''");
        }

        #region 获取资产供应商区域,显示树型

        /// <summary>
        /// 获取省级资产供应商区域列表
        /// </summary>
        /// <returns></returns>
        public string GetStairSupplierArea()
        {
            // Top-level rows are the ones with a four-character code. Rows whose DIC_I1_110 was
            // set to '1' by the delete methods are left out, and the rest are sorted by DIC_I1_60
            // and then by code.
            string sql = "SELECT DIC_I1_10 AS ASTTYPEID,DIC_I1_20 AS TYPELAYCODE,DIC_I1_40 AS ASTTYPENAME " +
                        " FROM DIC_I1 WHERE LEN(DIC_I1_20)=4 AND DIC_I1_110='0' ORDER BY DIC_I1_60 ASC,DIC_I1_20 ASC";

            // The XML is written by hand: the name goes inside CDATA, while the ID is appended as
            // it was read.
            StringBuilder strResult = new StringBuilder("<ASTTYPES>");
            string resultTypeId = "";
            string resultTypeCode = "";
            string resultTypeName = "";
            string result_typeIsParent = "0";

            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    resultTypeId = reader["ASTTYPEID"].ToString();
                    resultTypeCode = reader["TYPELAYCODE"].ToString();
                    resultTypeName = reader["ASTTYPENAME"].ToString();
                    // Runs one extra count query per top-level row to fill HASCHILD. The code that
                    // is read here is used only for this check and is not written to the XML.
                    result_typeIsParent = isHasChildSupplierArea(resultTypeCode) == true ? "1" : "0";

                    // HASCHILD is "1" when the row has at least one active descendant and "0"
                    // otherwise.
                    strResult.Append("<ASTTYPE HASCHILD=\"").Append(result_typeIsParent).Append("\">");
                    strResult.Append("<TYPEID>").Append(resultTypeId).Append("</TYPEID>");
                    strResult.Append("<TYPENAME><![CDATA[").Append(resultTypeName).Append("]]></TYPENAME>");
                    strResult.Append("</ASTTYPE>");
                }
            }

            strResult.Append("</ASTTYPES>");

            return strResult.ToString();
        }

        /// <summary>
        /// 判断当前资产供应商区域是否包含子节点供应商区域
        /// </summary>
        /// <param name="astLayCode"></param>
        /// <returns></returns>
        private bool isHasChildSupplierArea(string astLayCode)
        {
            // Returns false for a null or empty code without querying, so an unknown area (empty
            // code) is treated as having no children.
            bool ret = false;

            if (string.IsNullOrEmpty(astLayCode))
                return ret;

            int layCodeLen = astLayCode.Length;

            // Counts every active row that is deeper in the subtree, not only the direct children.
            // For the code 0001, both 00010002 and 000100020003 match, because each starts with
            // 0001 and is longer than four characters.
            string sql = "SELECT COUNT(DIC_I1_10) AS CHILDCOUNT FROM DIC_I1 WHERE DIC_I1_20 LIKE '" + escapeSqlValue(astLayCode) + "%' " +
                         "AND LEN(DIC_I1_20)>" + layCodeLen + " AND DIC_I1_110='0'";

            string childCount = "";

            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read() && null != reader[0])
                {
                    childCount = reader["CHILDCOUNT"].ToString();
                    // COUNT always yields one row. Any value other than "0" or empty means the
                    // area has descendants.
                    if (!string.IsNullOrEmpty(childCount) && childCount != "0")
                        ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// 获取子级资产供应商区域列表
        /// </summary>
        /// <returns></returns>
        public List<Callemex.Asm.Message.MsAreaInfo> GetSubAstSupplierList(string upAstSupplierId, string findName)
        {
            // Returns an empty list when no parent ID is given. Each element carries the ID, code
            // and name, and typeCode1 holds the descendant count.
            List<Callemex.Asm.Message.MsAreaInfo> lst = new List<Callemex.Asm.Message.MsAreaInfo>();

            if (string.IsNullOrEmpty(upAstSupplierId))
                return lst;

            string whereStr = string.Empty;
            Hashtable codeHashtable = new Hashtable();
            string newLiteral = string.Empty;
            // With a search name, the code of every active row whose name contains the text is
            // collected together with all of its ancestor codes. This keeps intermediate nodes
            // that lead to a deeper match in the result.
            if (!string.IsNullOrEmpty(findName))
            {
                StringBuilder sql = new StringBuilder();

                sql.Append(" SELECT DIC_I1_20 ");
                sql.Append(" FROM DIC_I1 ");
                sql.Append(" WHERE DIC_I1_110 = 0 AND DIC_I1_40 LIKE '%" + escapeSqlValue(findName) + "%'");

                using (IDataReader reader = DataAccessor.ExecuteReader(sql.ToString()))
                {
                    while (reader.Read())
                    {
                        getUpAllLevelCode(reader["DIC_I1_20"].ToString(), ref codeHashtable);
                    }
                }
                // The collected codes become a quoted, comma-separated list for an IN clause. When
                // the name matches nothing the list stays empty, no filter is added, and every
                // child is returned.
                if (codeHashtable != null && codeHashtable.Count > 0)
                {
                    foreach (DictionaryEntry de in codeHashtable)
                    {
                        newLiteral += "'" + escapeSqlValue(de.Key.ToString()) + "',";
                    }
                    newLiteral = newLiteral.TrimEnd(',');
                }
            }
            if (!string.IsNullOrEmpty(newLiteral))
            {
                whereStr = " and M.DIC_I1_20 IN (" + newLiteral.ToString() + ")";
            }
            // Direct children are the rows whose code starts with the parent's code and is exactly
            // four characters longer. For parent code 0001, the row 00010003 qualifies but
            // 000100030001 does not. An unknown parent ID makes both subqueries NULL, so no rows
            // come back. isParent is a count of active descendants, not a 0/1 flag.
            string sql1 = "SELECT M.DIC_I1_10 AS ASTTYPEID,M.DIC_I1_20 AS TYPELAYCODE,M.DIC_I1_40 AS ASTTYPENAME," +
                         " (SELECT COUNT(A.DIC_I1_10) FROM DIC_I1 A WHERE A.DIC_I1_20 LIKE M.DIC_I1_20+'%' AND LEN(A.DIC_I1_20)>LEN(M.DIC_I1_20) AND " +
                         " A.DIC_I1_110=0) AS isParent " +
                         " FROM DIC_I1 M WHERE M.DIC_I1_20 LIKE (SELECT DIC_I1_20 FROM DIC_I1 WHERE DIC_I1_10='" + escapeSqlValue(upAstSupplierId) + "')+'%' " +
                         " AND LEN(M.DIC_I1_20) =(SELECT LEN(DIC_I1_20)+4 FROM DIC_I1 WHERE DIC_I1_10='" + escapeSqlValue(upAstSupplierId) + "') AND M.DIC_I1_110='0' " + whereStr +
                         " ORDER BY M.DIC_I1_60 ASC,M.DIC_I1_20 ASC";
            
            string resultTypeId = "";
            string resultTypeCode = "";
            string resultTypeName = "";
            string result_typeIsParent = "0";

            using (IDataReader reader = DataAccessor.ExecuteReader(sql1))
            {
                while (reader.Read())
                {
                    Callemex.Asm.Message.MsAreaInfo msType = new Callemex.Asm.Message.MsAreaInfo();

                    resultTypeId = reader["ASTTYPEID"].ToString();
                    resultTypeCode = reader["TYPELAYCODE"].ToString();
                    resultTypeName = reader["ASTTYPENAME"].ToString();
                    // typeCode1 carries the descendant count from the query here, not the stored
                    // DIC_I1_120 value.
                    result_typeIsParent = reader["isParent"].ToString();

                    msType.areaId = resultTypeId;
                    msType.areaLevelCode = resultTypeCode;
                    msType.chineseName = resultTypeName;
                    msType.typeCode1 = result_typeIsParent;

                    lst.Add(msType);

                    msType = null;
                }
            }

            return lst;
        }

        /// <summary>
        /// 根据资产供应商区域ID 获取资产供应商区域层次代码
        /// </summary>
        /// <param name="astAreaId"></param>
        /// <returns></returns>
        private string getAstAreaLayCodeById(string astAreaId)
        {
            // Returns "" for an empty ID or when no row has that ID. Deleted rows are not
            // filtered, so a soft-deleted area still resolves to its code.
            string ret = "";

            if (string.IsNullOrEmpty(astAreaId))
                return ret;

            string sql = "SELECT DIC_I1_20 AS LAYCODE FROM DIC_I1 WHERE DIC_I1_10='" + escapeSqlValue(astAreaId) + "'";

            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read() && null != reader[0])
                {
                    ret = reader["LAYCODE"].ToString();
                }
            }

            return ret;
        }

        /// <summary>
        /// 删除资产供应商区域,删除时清除上级类型对下级类型的绑定关系
        /// </summary>
        /// <returns></returns>
        public MsResult DeleteAstSupplier(string astAreaId)
        {
            // Result codes: -999 means the ID is missing, -998 means active descendants exist, -1
            // means no row was updated, -990 means an exception occurred (its message is
            // returned), and on success resultNum is the ID itself.
            MsResult result = new MsResult();

            if (string.IsNullOrEmpty(astAreaId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";

                return result;
            }

            try
            {
                // For an unknown ID the code is "", the child check returns false, and the UPDATE
                // then affects no rows, which ends in -1.
                string layCode = getAstAreaLayCodeById(astAreaId);
                bool isHasChild = isHasChildSupplierArea(layCode);
                if (isHasChild)
                {
                    result.resultNum = "-998";
                    result.resultMsg = "提示:当前资产供应商区域下包含子供应商区域,不能删除!";
                    return result;
                }

                // Deletion only sets DIC_I1_110 to '1'. The row stays in the table and keeps its
                // code.
                string cmdText = "UPDATE DIC_I1 SET DIC_I1_110='1' WHERE DIC_I1_10='" + escapeSqlValue(astAreaId) + "'";
                int retValue = DataAccessor.ExecuteNonQuery(cmdText);
                if (retValue > 0)
                {
                    result.resultNum = astAreaId;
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
        /// 获取当前打点跳转结则需要返回的层级结构
        /// </summary>
        /// <param name="nodeId">结点ID</param>
        /// <returns>返回以逗号隔开的以层级从上到下的排序结果</returns>
        public string GetNodeLevelStruct(string nodeId)
        {
            // Returns the IDs from the top-level ancestor down to the node, separated by commas,
            // or "" when the ID is empty or unknown.
            string ret = string.Empty;

            if (string.IsNullOrEmpty(nodeId))
                return ret;

            MsAreaInfo msAssetClass = GetAstAreaObject(nodeId);

            string layCode = (msAssetClass != null && !string.IsNullOrEmpty(msAssetClass.areaLevelCode)) ? msAssetClass.areaLevelCode : "";

            int layCodeLen = layCode.Length;
            // step is the number of levels in the code. For 000100020003, the length is 12 and
            // step is 3.
            int step = layCodeLen / 4;

            StringBuilder condition = new StringBuilder(" 1=1 ");
            string tmpCodeItem = "";
            string tmpCodeList = "";
            int tmpStep = 0;
            int i;
            // Builds one SUBSTRING expression for each ancestor prefix. With step 3, i = 2, 1, 0
            // gives the lengths 12-8=4, 12-4=8 and 12-0=12, which are the codes of the root, the
            // middle level and the node itself.
            for (i = (step-1); i >= tmpStep; i--)
            {
                tmpCodeItem = "SUBSTRING('" + escapeSqlValue(layCode) + "',1," + (layCodeLen - (i * 4)).ToString() + ")";
                tmpCodeList += string.IsNullOrEmpty(tmpCodeList) ? tmpCodeItem : ("," + tmpCodeItem);
            }
            if (!string.IsNullOrEmpty(tmpCodeList))
            {
                condition.Append("AND DIC_I1_20 IN (").Append(tmpCodeList).Append(")");
            }
            else
            {
                // With no code there is no prefix list, and the always-false condition makes the
                // query return nothing instead of every row.
                condition.Append("AND 1>1");
            }

            // Sorting by code puts shorter prefixes first, so the IDs come out from the root down.
            // Deleted ancestors are not excluded.
            string sql = "SELECT DIC_I1_10 AS ASTTYPEID FROM " +
                         " DIC_I1 WHERE" + condition.ToString() +
                         " ORDER BY DIC_I1_20 ASC";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    ret += string.IsNullOrEmpty(ret) ? reader["ASTTYPEID"].ToString() : ("," + reader["ASTTYPEID"].ToString());
                }
            }

            condition.Remove(0, condition.ToString().Length);

            condition = null;
            msAssetClass = null;

            return ret;
        }

        #endregion

        #region 获取资产供应商区域详细信息

        /// <summary>
        /// Loads one row by ID whether or not it is deleted. It returns null for an empty or
        /// unknown ID.
        /// </summary>
        public MsAreaInfo GetAstAreaObject(string astAreaId)
        {
            MsAreaInfo asi = null;

            if (string.IsNullOrEmpty(astAreaId))
                return asi;

            string sql = "SELECT DIC_I1_10, DIC_I1_20, DIC_I1_30, DIC_I1_40, " +
                " DIC_I1_50, DIC_I1_60, DIC_I1_70, DIC_I1_80, " +
                " DIC_I1_90, DIC_I1_100, DIC_I1_110, DIC_I1_120, DIC_I1_130, " +
                " DIC_I1_140, DIC_I1_150, DIC_I1_160, DIC_I1_170,DIC_I1_180 " +
                " FROM DIC_I1 " +
                " WHERE DIC_I1_10='" + escapeSqlValue(astAreaId) + "'";

            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read())
                {
                    asi = new MsAreaInfo();

                    asi.areaId = reader["DIC_I1_10"].ToString();
                    asi.areaLevelCode = reader["DIC_I1_20"].ToString();
                    asi.areaCode = reader["DIC_I1_30"].ToString();
                    asi.chineseName = reader["DIC_I1_40"].ToString();
                    asi.engName = reader["DIC_I1_50"].ToString();
                    asi.order = reader["DIC_I1_60"].ToString();
                    asi.remark1 = reader["DIC_I1_70"].ToString();
                    asi.remark2 = reader["DIC_I1_80"].ToString();
                    asi.remark3 = reader["DIC_I1_90"].ToString();
                    asi.remark4 = reader["DIC_I1_100"].ToString();
                    // The lowercase column names are matched against the uppercase names in the
                    // SELECT through the reader's name lookup.
                    asi.typeCode1 = reader["dic_I1_120"].ToString();
                    asi.typeCode2 = reader["dic_I1_130"].ToString();
                    asi.typeCode3 = reader["dic_I1_140"].ToString();
                    asi.int1 = reader["dic_I1_170"].ToString();
                    asi.int2 = reader["dic_I1_180"].ToString();
                }
            }

            //当前类型的上级类型的ID
            if (null != asi)
            {
                // int1 is replaced by the parent's ID worked out from the hierarchy code, so the
                // stored DIC_I1_170 value read just above is not what callers receive.
                asi.int1 = getUpTypeIdBySubLayCode(asi.areaLevelCode);
            }

            return asi;
        }

        /// <summary>
        /// 根据子级层次代码获取该类型的上级类型ID
        /// </summary>
        /// <param name="subLayCode"></param>
        /// <returns></returns>
        private string getUpTypeIdBySubLayCode(string subLayCode)
        {
            string ret = "";

            if (string.IsNullOrEmpty(subLayCode))
                return ret;

            // The parent code is the child code minus its last four characters. For 00010002 that
            // is 0001. A code shorter than four characters makes Substring throw.
            string upLayCode = subLayCode.Substring(0, subLayCode.Length - 4);
            // For a top-level code the parent code is empty. Unless some row has that code, the
            // result is "".
            string sql = "SELECT DIC_I1_10 AS TYPEID FROM DIC_I1 WHERE DIC_I1_20='" + escapeSqlValue(upLayCode) + "'";

            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read() && null != reader[0])
                {
                    ret = reader["TYPEID"].ToString();
                }
            }

            return ret;
        }

        #endregion

        #region 获取资产供应商区域列表

        /// <summary>
        /// 获取资产供应商区域列表
        /// </summary>
        /// <returns></returns>
        public List<DictLib> GetAllAstArea(string filterAstTypeIds)
        {
            // The argument is treated as a single area ID. That area and its whole subtree are
            // left out through NOT LIKE on its code, and every other active area is returned.
            List<DictLib> lst = new List<DictLib>();

            string astLayCode = "";
            if (!string.IsNullOrEmpty(filterAstTypeIds))
                astLayCode = getAstAreaLayCodeById(filterAstTypeIds);

            string whereCond = " 1=1 AND DIC_I1_110='0' ";
            if (!string.IsNullOrEmpty(astLayCode))
                whereCond += "AND DIC_I1_20 NOT LIKE '" + escapeSqlValue(astLayCode) + "%'";

            // Sorting by code first places each parent directly before its descendants, which
            // gives an indented tree when combined with dealAstTypeName.
            string cmdText = "SELECT DIC_I1_10 AS ASTTYPEID,DIC_I1_20 AS TYPELAYCODE,DIC_I1_40 AS ASTTYPENAME FROM " +
                             " DIC_I1 WHERE " + whereCond + "ORDER BY DIC_I1_20 ASC,DIC_I1_60 ASC";

            string resultTypeId = "";
            string resultTypeCode = "";
            string resultTypeName = "";
            DictLib lib;

            using (IDataReader reader = DataAccessor.ExecuteReader(cmdText))
            {
                while (reader.Read())
                {
                    resultTypeId = reader["ASTTYPEID"].ToString();
                    resultTypeCode = reader["TYPELAYCODE"].ToString();
                    resultTypeName = reader["ASTTYPENAME"].ToString();

                    // Prefixes the name with indentation that matches the row's depth.
                    resultTypeName = dealAstTypeName(resultTypeCode, resultTypeName);

                    lib = new DictLib(resultTypeName, resultTypeId);
                    lst.Add(lib);
                }
            }

            return lst;
        }

        /// <summary>
        /// 处理，动态添加缩进
        /// </summary>
        /// <param name="typeLayCode"></param>
        /// <param name="astTypeName"></param>
        /// <returns></returns>
        private string dealAstTypeName(string typeLayCode, string astTypeName)
        {
            // Returns "" for an empty name, with no indentation added.
            string ret = "";

            if (string.IsNullOrEmpty(astTypeName))
                return "";

            int typeLayCodeLen = typeLayCode.Length;
            // Adds one full-width space for each level below the top. A code such as 000100020003
            // has 3 levels and gets two spaces, while a top-level code gets none.
            int levelLen = typeLayCodeLen / 4;
            for (int i = levelLen - 1; i >= 1; i--)
                ret += "　";
            ret += astTypeName;

            return ret;
        }

        #endregion

        #region 新建\编辑 资产供应商区域

        /// <summary>
        /// 保存当前区域
        /// </summary>
        /// <param name="msAstType"></param>
        /// <returns></returns>
        public MsResult SaveAstArea(MsAreaInfo msAstType)
        {
            // A null argument returns -999. An empty areaId means insert; any other value updates
            // that row.
            MsResult result = new MsResult();

            if (null == msAstType)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }

            string astTypeId = msAstType.areaId;

            if (string.IsNullOrEmpty(astTypeId))
            {
                result = addnewAstArea(msAstType);
            }
            else
            {
                result = updateAstArea(msAstType);
            }

            return result;
        }

        /// <summary>
        /// 添加新资产供应商区域
        /// </summary>
        /// <param name="msAstType"></param>
        /// <returns></returns>
        private MsResult addnewAstArea(MsAreaInfo msAstType)
        {
            // Needs a current web request with a session. This line runs before the try, so a
            // failure here is not turned into a -990 result.
            Callemex.Message.LoginUser loginUser = (Callemex.Message.LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            MsResult result = new MsResult();
            try
            {
                StringBuilder strSqlBuilder = new StringBuilder();
                int maxId = 0;
                //资产供应商区域上级类型ID
                string upTypeId = msAstType.int1;
                //依据资产供应商区域上级类型ID生成本资产供应商区域层次代码
                string newLayCode = buildSubLayCodeByUpTypeId(upTypeId);
                //资产供应商区域顺序号
                string astOrderNo = msAstType.order;
                // A blank order number is replaced by the next number after the highest one among
                // the new siblings.
                if (string.IsNullOrEmpty(astOrderNo))
                {
                    //依据资产供应商区域上级类型ID生成资产供应商区域顺序号
                    astOrderNo = buildSubLayOrderNo(upTypeId);
                }

                //系统字段与对应的参数值
                string[] sysField = SessionExt.GetSysFieldSQL("DIC_I1");
                strSqlBuilder.Append("INSERT INTO DIC_I1 (DIC_I1_10,DIC_I1_20,DIC_I1_30,DIC_I1_40,DIC_I1_50,DIC_I1_60,DIC_I1_70,DIC_I1_80,");
                strSqlBuilder.Append(" DIC_I1_90,DIC_I1_100, DIC_I1_110,dic_I1_120,dic_I1_130,dic_I1_140,DIC_I1_170,DIC_I1_180,");
                strSqlBuilder.Append(sysField[0]).Append(" )");
                strSqlBuilder.Append(" VALUES (  ");

                // The value from DataUtils.GetMaxId becomes the new row's key and is returned as
                // resultNum on success.
                maxId = DataUtils.GetMaxId("DIC_I1", "DIC_I1_10");
                //DIC_I1_10
                strSqlBuilder.Append("'").Append(maxId.ToString()).Append("',");

                //DIC_I1_20
                strSqlBuilder.Append("'").Append(escapeSqlValue(newLayCode)).Append("',");

                //DIC_I1_30
                strSqlBuilder.Append("'").Append(msAstType.areaCode.Replace("'", "''")).Append("',");

                //DIC_I1_40
                strSqlBuilder.Append("'").Append(msAstType.chineseName.Replace("'", "''")).Append("',");

                //DIC_I1_50
                strSqlBuilder.Append("'',");

                //DIC_I1_60
                strSqlBuilder.Append("'").Append(escapeSqlValue(astOrderNo)).Append("',");

                //DIC_I1_70
                strSqlBuilder.Append("'").Append(msAstType.remark1.Replace("'", "''")).Append("',");

                //DIC_I1_80
                strSqlBuilder.Append("'").Append(msAstType.remark2.Replace("'", "''")).Append("',");

                //DIC_I1_90
                strSqlBuilder.Append("'").Append(msAstType.remark3.Replace("'", "''")).Append("',");

                //DIC_I1_100
                strSqlBuilder.Append("'").Append(msAstType.remark4.Replace("'", "''")).Append("',");

                //DIC_I1_110
                strSqlBuilder.Append("'0',");
                // DIC_I1_120 value.
                strSqlBuilder.Append("'").Append(msAstType.typeCode1.Replace("'", "''")).Append("',");

                //DIC_I1_130
                strSqlBuilder.Append("'").Append(msAstType.typeCode2.Replace("'", "''")).Append("',");
                // DIC_I1_140 value.
                strSqlBuilder.Append("'").Append(msAstType.typeCode3.Replace("'", "''")).Append("',");

                //dic_I1_170
                strSqlBuilder.Append("'").Append(escapeSqlValue(msAstType.int1)).Append("',");

                //dic_I1_180
                strSqlBuilder.Append("'").Append(escapeSqlValue(msAstType.int2)).Append("',");

                //系统字段赋值
                strSqlBuilder.Append(sysField[1]).Append(")");
                int retValue = DataAccessor.ExecuteNonQuery(strSqlBuilder.ToString());
                if (retValue > 0)
                {
                    // On success, baseMeno1 is "0" because a new area has no children. baseMeno2
                    // holds the comma-separated IDs from the root down to the new row.
                    result.resultNum = maxId.ToString();
                    result.resultMsg = "保存成功！";
                    result.baseMeno1 = "0";

                    string LayCodeAll = GetAllAreaById(maxId.ToString());
                    result.baseMeno2 = LayCodeAll;
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                    result.baseMeno1 = "0";
                    // -1111 in baseMeno2 marks a failed save, both here and in the catch block
                    // below.
                    result.baseMeno2 = "-1111";
                }
                strSqlBuilder.Remove(0, strSqlBuilder.ToString().Length);
                strSqlBuilder = null;
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
                result.baseMeno1 = "0";
                result.baseMeno2 = "-1111";
            }
            return result;
        }


        //获取区域父级层次结构
        private string GetAllAreaById(string Id)
        {
            // Builds the same root-to-node ID path as GetNodeLevelStruct, but matches the prefixes
            // against an in-memory table instead of in SQL. An empty or unknown ID gives "".
            string LayCode = string.Empty;
            if (!string.IsNullOrEmpty(Id))
            {
                object objDept = DataAccessor.ExecuteScalar("select DIC_I1_20 from DIC_I1 where DIC_I1_10='" + escapeSqlValue(Id) + "'");
                string strDept = string.Empty;
                if (null != objDept)
                {
                    strDept = objDept.ToString();
                }

                StringBuilder sbLayCode = new StringBuilder();
                int DeptLevel = strDept.Length;
                // With an empty name, GetAreaTable returns every row of DIC_I1, deleted ones
                // included. Each prefix is then found by a linear scan, so the cost grows with
                // levels times rows.
                DataSet ds = GetAreaTable("");
                // Prefix lengths go 4, 8, 12 and so on up to the code length. For 00010002, the
                // IDs of 0001 and then 00010002 are appended.
                for (int i = 4; i <= DeptLevel; i += 4)
                {
                    string strLayCode = strDept.Substring(0, i);

                    for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                    {
                        if (ds.Tables[0].Rows[j]["DIC_I1_20"].Equals(strLayCode))
                        {
                            sbLayCode.Append(ds.Tables[0].Rows[j]["DIC_I1_10"]).Append(",");
                            break;
                        }
                    }

                }

                if (!string.IsNullOrEmpty(sbLayCode.ToString()))
                {
                    LayCode = sbLayCode.ToString().TrimEnd(',');
                }
            }
            return LayCode;
        }

        /// <summary>
        /// 更新资产供应商区域
        /// 由于资产供应商区域层次代码更新，要求子资产供应商区域层次代码随之作相应更新
        /// </summary>
        /// <param name="msArea"></param>
        /// <returns></returns>
        private MsResult updateAstArea(MsAreaInfo msArea)
        {
            // Updates one area. When the parent has changed, it also gives the area a new code and
            // rewrites the codes of all its descendants.
            MsResult result = new MsResult();

            try
            {
                List<string> cmdList = new List<string>();
                string astAreaId = msArea.areaId;

                // An unknown areaId leaves oldInfo null, so the next line throws and the result
                // becomes -990.
                MsAreaInfo oldInfo = GetAstAreaObject(astAreaId);
                string oldLayCode = oldInfo.areaLevelCode;//原资产供应商区域层次代码
                string oldUpTypeId = getUpTypeIdBySubLayCode(oldLayCode);//原资产供应商区域上级类型ID

                //依据上下级关系更新当前资产供应商区域层次代码，子资产供应商区域层次代码随之作相应更新
                string newLayCode = "";//该类型的新层次代码字段
                //如果上级类型发生变化，则重新生成当前资产供应商区域层次代码，子资产供应商区域层次代码随之作相应更新
                if (oldUpTypeId != msArea.int1)
                {
                    newLayCode = buildSubLayCodeByUpTypeId(msArea.int1);
                }

                //当前资产供应商区域更新
                StringBuilder astTypeUpdateSql = new StringBuilder();

                astTypeUpdateSql.Append("UPDATE DIC_I1 SET DIC_I1_30='").Append(msArea.areaCode.Replace("'", "''")).Append("',");

                //如果上级类型发生变化，则重新生成当前资产供应商区域层次代码，子资产供应商区域层次代码随之作相应更新
                if (!string.IsNullOrEmpty(newLayCode))
                {
                    astTypeUpdateSql.Append("DIC_I1_20='").Append(escapeSqlValue(newLayCode)).Append("',");
                }

                astTypeUpdateSql.Append("DIC_I1_40='").Append(msArea.chineseName.Replace("'", "''")).Append("',");

                // A blank order keeps the existing DIC_I1_60 value.
                if (!string.IsNullOrEmpty(msArea.order))
                {
                    astTypeUpdateSql.Append("DIC_I1_60='").Append(escapeSqlValue(msArea.order)).Append("',");
                }
                astTypeUpdateSql.Append("DIC_I1_70='").Append(msArea.remark1.Replace("'", "''")).Append("',");
                astTypeUpdateSql.Append("DIC_I1_80='").Append(msArea.remark2.Replace("'", "''")).Append("',");
                astTypeUpdateSql.Append("DIC_I1_90='").Append(msArea.remark3.Replace("'", "''")).Append("',");
                astTypeUpdateSql.Append("DIC_I1_100='").Append(msArea.remark4.Replace("'", "''")).Append("',");

                astTypeUpdateSql.Append("DIC_I1_120='").Append(msArea.typeCode1.Replace("'", "''")).Append("',");
                astTypeUpdateSql.Append("DIC_I1_130='").Append(msArea.typeCode2.Replace("'", "''")).Append("',");
                astTypeUpdateSql.Append("DIC_I1_140='").Append(msArea.typeCode3.Replace("'", "''")).Append("',");

                astTypeUpdateSql.Append(" DIC_I1_170='").Append(escapeSqlValue(msArea.int1)).Append("',");//DIC_I1_170 
                astTypeUpdateSql.Append(" DIC_I1_180='").Append(escapeSqlValue(msArea.int2)).Append("' ");//DIC_I1_180
                astTypeUpdateSql.Append("WHERE DIC_I1_10='").Append(escapeSqlValue(astAreaId)).Append("'");

                // Every statement is collected in cmdList and executed together by a single
                // ExecuteNonQuery call below.
                cmdList.Add(astTypeUpdateSql.ToString());
                astTypeUpdateSql.Remove(0, astTypeUpdateSql.ToString().Length);

                //如果上级类型发生变化，则重新生成当前资产供应商区域层次代码，子资产供应商区域层次代码随之作相应更新
                if (!string.IsNullOrEmpty(newLayCode))
                {
                    // Each descendant's UPDATE is queued after the area's own UPDATE. The
                    // descendants are read now, while the old codes are still in the table.
                    getSubTypesChangeSQL(ref cmdList, oldLayCode, newLayCode);
                }

                int retValue = DataAccessor.ExecuteNonQuery(cmdList);

                if (retValue > 0)
                {
                    result.resultNum = astAreaId;
                    result.resultMsg = "更新成功！";

                    // The child check and the path lookup use whichever code the row holds after
                    // the update.
                    newLayCode = !string.IsNullOrEmpty(newLayCode) ? newLayCode : oldLayCode;
                    string hasCild = "";
                    // baseMeno1 is "1" when the updated area has active descendants and "0"
                    // otherwise.
                    hasCild = isHasChildSupplierArea(newLayCode) == true ? "1" : "0";
                    result.baseMeno1 = hasCild;
                    string LayCodeAll = GetAllAreaById(astAreaId.ToString());
                    result.baseMeno2 = LayCodeAll;
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "更新失败！";
                    result.baseMeno1 = "0";

                    result.baseMeno2 = "-1111";
                }

                oldInfo = null;
                astTypeUpdateSql = null;
                cmdList = null;
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
                result.baseMeno1 = "0";
                result.baseMeno2 = "-1111";
            }

            return result;
        }

        /// <summary>
        /// 根据当前资产供应商区域上级分类ID构造该资产供应商区域层次顺序码
        /// </summary>
        /// <param name="upTypeId">上级类型ID,如是顶级类型,可为空或NULL</param>
        /// <returns></returns>
        private string buildSubLayCodeByUpTypeId(string upTypeId)
        {
            // Returns the next unused code one level below the parent. For parent 0001 whose
            // highest child is 00010007, the result is 00010008; with no children it is 00010001.
            string ret = "";

            // An empty or unknown parent ID gives an empty prefix. The search then covers the
            // four-character top-level codes, and the result is a top-level code.
            string astLayCode = getAstAreaLayCodeById(upTypeId);

            int astLayCodeLen = astLayCode.Length;

            // Deleted rows are included, so the number of a soft-deleted sibling is never issued
            // again. Descending order puts the highest sibling code in the first row.
            string cmdText = "SELECT DIC_I1_20 AS MAXLAYCODE FROM DIC_I1 WHERE DIC_I1_20 LIKE '" + escapeSqlValue(astLayCode) +
                             "%' AND LEN(DIC_I1_20)=" + (astLayCodeLen + 4).ToString() + " ORDER BY DIC_I1_20 DESC";

            string maxLayCode = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(cmdText))
            {
                if (reader.Read() && null != reader[0])
                {
                    maxLayCode = reader["MAXLAYCODE"].ToString();
                }
            }

            int startNo = 1;
            string newSubLayCode = string.Empty;
            if (!string.IsNullOrEmpty(maxLayCode))
            {
                string endCode = maxLayCode.Substring(maxLayCode.Length - 4, 4);
                // The last four characters must parse as an integer, or Convert.ToInt32 throws.
                startNo = System.Convert.ToInt32(endCode) + 1;
            }
            // The format pads to at least four digits, so 8 becomes 0008.
            newSubLayCode = string.Format("{0:0000}", startNo);
            // When upTypeId is empty, astLayCode is "" as well, so both branches give the same
            // string.
            if (!string.IsNullOrEmpty(upTypeId))
            {
                ret = astLayCode + newSubLayCode;
            }
            else
            {
                ret = newSubLayCode;
            }
            return ret;
        }

        /// <summary>
        /// 根据当前资产供应商区域上级分类ID构造该资产供应商区域顺序码
        /// </summary>
        /// <param name="upTypeId"></param>
        /// <returns></returns>
        private string buildSubLayOrderNo(string upTypeId)
        {
            // Returns one more than the highest DIC_I1_60 among the parent's direct children,
            // deleted ones included, or "1" when there are none.
            string ret = "";

            string astLayCode = getAstAreaLayCodeById(upTypeId);

            int astLayCodeLen = astLayCode.Length;

            string cmdText = "SELECT MAX(DIC_I1_60) AS MAXORDER FROM DIC_I1 WHERE DIC_I1_20 LIKE '" + escapeSqlValue(astLayCode) +
                             "%' AND LEN(DIC_I1_20)=" + (astLayCodeLen + 4).ToString();

            string maxOrder = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(cmdText))
            {
                // MAX always returns one row. With no siblings its value is DBNull, which converts
                // to an empty string and leads to "1". A non-integer maximum makes int.Parse
                // throw.
                if (reader.Read() && null != reader[0])
                {
                    maxOrder = reader["MAXORDER"].ToString();
                }
            }

            if (string.IsNullOrEmpty(maxOrder))
            {
                ret = "1";
            }
            else
            {
                ret = (int.Parse(maxOrder) + 1).ToString();
            }

            return ret;
        }

        /// <summary>
        /// 获取当前修改了上下级关系的资产供应商区域层次代码后,依据层次代码变更对下级分类层次代码进行相应的变更SQL
        /// </summary>
        /// <param name="lstCmdText"></param>
        /// <param name="oriAstTypeCode"></param>
        /// <param name="newAstTypeCode"></param>
        private void getSubTypesChangeSQL(ref List<string> lstCmdText, string oriAstTypeCode, string newAstTypeCode)
        {
            // Queues one UPDATE for every row below the old code, deleted ones included, and swaps
            // the old prefix for the new one. With old 0001, new 00030005 and child 00010002, the
            // child becomes 000300050002.
            int codeLen = oriAstTypeCode.Length;
            string astTypeIdSql = "SELECT DIC_I1_10 AS ASTTYPEID,DIC_I1_20 AS LAYCODE FROM DIC_I1 WHERE DIC_I1_20 LIKE '" + escapeSqlValue(oriAstTypeCode) +
                                  "%' AND LEN(DIC_I1_20)>" + codeLen.ToString() +
                                  " ORDER BY DIC_I1_20 DESC";
            string newChildAstCode = "";
            string cmdText = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(astTypeIdSql))
            {
                while (reader.Read())
                {
                    newChildAstCode = newAstTypeCode + reader["LAYCODE"].ToString().Substring(codeLen);

                    // Each UPDATE targets the row's ID and not its code, so the order in which the
                    // queued statements run does not matter.
                    cmdText = "UPDATE DIC_I1 SET DIC_I1_20='" + escapeSqlValue(newChildAstCode) + "' WHERE DIC_I1_10='" + escapeSqlValue(reader["ASTTYPEID"].ToString()) + "'";

                    lstCmdText.Add(cmdText);
                }
            }
        }

        #endregion

        #region 删除区域

        /// <summary>
        /// 删除区域,删除时清除上级类型对下级类型的绑定关系
        /// </summary>
        /// <returns></returns>
        public MsResult DeleteArea(string areaId)
        {
            // Works the same way as DeleteAstSupplier, with the same result codes. Only the -998
            // message differs.
            MsResult result = new MsResult();

            if (string.IsNullOrEmpty(areaId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";

                return result;
            }

            try
            {
                string layCode = getAstAreaLayCodeById(areaId);
                bool isHasChild = isHasChildSupplierArea(layCode);
                if (isHasChild)
                {
                    result.resultNum = "-998";
                    result.resultMsg = "提示:当前区域下包含子区域,不能删除!";
                    return result;
                }

                string cmdText = "UPDATE DIC_I1 SET DIC_I1_110='1' WHERE DIC_I1_10='" + escapeSqlValue(areaId) + "'";
                int retValue = DataAccessor.ExecuteNonQuery(cmdText);
                if (retValue > 0)
                {
                    result.resultNum = areaId;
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


        #endregion

        #region 添加区域
        /// <summary>
        /// 获取区域信息表
        /// </summary>
        /// <param name="AreaName"></param>
        /// <returns></returns>
        public DataSet GetAreaTable(string AreaName)
        {
            // With a name, the result holds the active rows whose code matches a name hit or an
            // ancestor of one. Without a name, or when the name matches nothing, there is no WHERE
            // clause, and every row, deleted ones included, is returned.
            DataSet ds = new DataSet();

            string whereStr = string.Empty;
            Hashtable codeHashtable = new Hashtable();
            string newLiteral = string.Empty;
            string strSql = string.Empty;

            if (!string.IsNullOrEmpty(AreaName))
            {
                StringBuilder sql = new StringBuilder();

                sql.Append(" SELECT DIC_I1_20 ");
                sql.Append(" FROM DIC_I1 ");
                sql.Append(" WHERE DIC_I1_110 = 0 AND DIC_I1_40 LIKE '%" + escapeSqlValue(AreaName) + "%'");

                using (IDataReader reader = DataAccessor.ExecuteReader(sql.ToString()))
                {
                    while (reader.Read())
                    {
                        getUpAllLevelCode(reader["DIC_I1_20"].ToString(), ref codeHashtable);
                    }
                }
                if (codeHashtable != null && codeHashtable.Count > 0)
                {
                    foreach (DictionaryEntry de in codeHashtable)
                    {
                        newLiteral += "'" + escapeSqlValue(de.Key.ToString()) + "',";
                    }
                    newLiteral = newLiteral.TrimEnd(',');
                }
            }
            if (!string.IsNullOrEmpty(newLiteral))
            {
                whereStr = " where 1 = 1 and M.DIC_I1_110 = 0 and M.DIC_I1_20 IN (" + newLiteral.ToString() + ")";
            }
            // isParent is the count of active descendants of each row. Rows are ordered only by
            // DIC_I1_60, not by code.
            strSql = " SELECT M.DIC_I1_10,M.DIC_I1_20,M.DIC_I1_40,M.DIC_I1_60, " +
                            "(SELECT COUNT(A.DIC_I1_10) FROM DIC_I1 A WHERE A.DIC_I1_20 LIKE M.DIC_I1_20+'%'  AND LEN(A.DIC_I1_20)>LEN(M.DIC_I1_20) AND  " +
                            "A.DIC_I1_110=0) AS isParent " +
                            " FROM DIC_I1 M" + whereStr + " ORDER BY M.DIC_I1_60 ";

            ds = DataAccessor.ExecuteDataSet(strSql);

            return ds;
        }
        #endregion

        /// <summary>
        /// 获取指定地区及其所有下级地区
        /// </summary>
        /// <param name="categoryId">地区ID</param>
        /// <param name="queryText">地区名称,模糊查询</param>
        /// <returns></returns>
        public DataSet GetSubAllAreaById(string categoryId, string queryText)
        {
            // Returns null, not an empty DataSet, when no ID is given. The area itself is included
            // because its code matches its own prefix.
            DataSet ds = new DataSet();

            if (string.IsNullOrEmpty(categoryId))
                return null;

            string whereStr = string.Empty;

            if (!string.IsNullOrEmpty(queryText))
            {
                // The name filter applies to the subtree rows directly. Unlike the other searches,
                // it does not add ancestors of the matches.
                whereStr = whereStr + " AND DIC_I1_40 LIKE '%" + escapeSqlValue(queryText) + "%' ";
            }

            StringBuilder strData = new StringBuilder();
            strData.Append(" SELECT DIC_I1_10 AS CATEGORYID,DIC_I1_40 AS CATEGORYNAME ");
            strData.Append(" FROM DIC_I1 WHERE DIC_I1_110=0 AND DIC_I1_20 LIKE (SELECT DIC_I1_20 FROM DIC_I1 WHERE DIC_I1_10='");
            strData.Append(escapeSqlValue(categoryId)).Append("')+'%' ");
            strData.Append(whereStr);
            ds = DataAccessor.ExecuteDataSet(strData.ToString());

            return ds;
        }
        /// <summary>
        /// 根据当前地区，查找所有下级地区，用于地区树形结构
        /// </summary>
        /// <param name="areaId">ID</param>
        /// <param name="queryText">地区名称,模糊查询</param>
        /// <returns></returns>
        public string GetSubAreaById(string areaId, string queryText)
        {
            // Returns entries of the form "ID,name,code", joined with '|'. For example:
            // 12,East,0001|15,North,00010002. The result is null for an empty ID and "" when
            // nothing matches.
            string ret = string.Empty;
            Hashtable codeHashtable = new Hashtable();
            if (string.IsNullOrEmpty(areaId))
                return null;

            string whereStr = string.Empty;

            StringBuilder strSqlBuilder = new StringBuilder();
            strSqlBuilder.Append(" SELECT DIC_I1_10,DIC_I1_20,DIC_I1_40 FROM DIC_I1 WHERE DIC_I1_110=0 and  DIC_I1_20 like ");
            // The subquery also requires the starting area to be active. A deleted or unknown area
            // yields no rows.
            strSqlBuilder.Append(" (SELECT DIC_I1_20 FROM DIC_I1 WHERE DIC_I1_110 = 0 AND DIC_I1_10 = '").Append(escapeSqlValue(areaId)).Append("')+'%' ");
            strSqlBuilder.Append(whereStr);
            DataSet ds = DataAccessor.ExecuteDataSet(strSqlBuilder.ToString());

            // Clone copies only the columns, so matching rows can be added to dt while the query
            // result stays as it is.
            DataTable dt = ds.Tables[0].Clone();//复制表结构
          
            if (!string.IsNullOrEmpty(queryText))
            {
                StringBuilder sql = new StringBuilder();

                sql.Append(" SELECT DIC_I1_20 ");
                sql.Append(" FROM DIC_I1 ");
                sql.Append(" WHERE DIC_I1_110 = 0 AND DIC_I1_40 LIKE '%" + escapeSqlValue(queryText) + "%'");

                using (IDataReader reader = DataAccessor.ExecuteReader(sql.ToString()))
                {
                    while (reader.Read())
                    {
                        // Matches are searched across the whole table, then narrowed to this
                        // subtree by the Select below. The ancestors of a match appear only if
                        // they lie inside the subtree.
                        getUpAllLevelCode(reader["DIC_I1_20"].ToString(), ref codeHashtable);
                    }
                }
                string newLiteral = string.Empty;
                if (codeHashtable != null && codeHashtable.Count > 0)
                {
                    foreach (DictionaryEntry de in codeHashtable)
                    {
                        newLiteral += "'" + escapeSqlValue(de.Key.ToString()) + "',";
                    }
                    newLiteral = newLiteral.TrimEnd(',');
                }
                // When the search finds nothing, newLiteral is empty and "in ()" is not a valid
                // filter expression, so Select is skipped and no rows are returned.
                DataRow[] rows = string.IsNullOrEmpty(newLiteral) ? new DataRow[0] : ds.Tables[0].Select("DIC_I1_20 in (" + newLiteral + ")");

                foreach (DataRow dr in rows)
                {
                    // Rows are copied by value through ItemArray, because a DataRow that already
                    // belongs to one table cannot be added to another.
                    dt.Rows.Add(dr.ItemArray);
                }
            }
            else
            {
                // With no search text, every row of the subtree is used as it is.
                dt = ds.Tables[0];
            }

            //拼接返回结果
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    ret += dr["DIC_I1_10"].ToString() + "," + dr["DIC_I1_40"].ToString() + "," + dr["DIC_I1_20"].ToString() + "|";
                }
            }
            return ret.TrimEnd('|');
        }

        /// <summary>
        /// Adds every prefix of the code to the table, in steps of four characters. For
        /// 000100020003 the prefixes are 0001, 00010002 and 000100020003. Keys already present are
        /// skipped, so the table works as a set shared across calls, and trailing characters beyond
        /// a multiple of four are ignored.
        /// </summary>
        private void getUpAllLevelCode(string deptCode, ref Hashtable codeHashtable)
        {
            if (!string.IsNullOrEmpty(deptCode))
            {
                string oneLevelCode = string.Empty;
                int level = deptCode.Length / 4;

                for (int i = 1; i <= level; i++)
                {
                    oneLevelCode = deptCode.Substring(0, (i * 4));
                    if (!codeHashtable.ContainsKey(oneLevelCode))
                    {
                        codeHashtable[oneLevelCode] = oneLevelCode;
                    }
                }
            }
        }
    }
}
