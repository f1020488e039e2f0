/*
 * Reads and maintains a tree of addresses stored in table DIC_A5. Each row's DIC_A5_20 is a layer
 * code made of 4-character segments, so a node's children are the rows whose code starts with its
 * code and is exactly 4 characters longer. Rows with DIC_A5_60 = '0' are the live ones, and
 * deleting a row only sets that column to '1'. Read methods return one level or a filtered tree as
 * XML text, lists, DictLib entries or DataSets. SaveAddress sends a record to addnewAddr or
 * updateAddr, and both derive the layer code, the dash-joined full name (DIC_A5_130) and the sort
 * number (DIC_A5_170) from the parent. Every statement is built as text with single quotes doubled
 * and run through DataAccessor, and updates that belong together are collected in a list and
 * passed in one ExecuteNonQuery call.
 */
using System;
using System.Data;
using System.Text;
using Callemex.Utils;
using Callemex.Common;
using Callemex.Message;
using Callemex.Interface;
using System.Data.SqlClient;
using System.Collections.Generic;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// Implements IDepAddr on top of DataAccessor and keeps no instance state, so every call reads
    /// the current table contents.
    /// </summary>
    public class DepAddrSQL : IDepAddr
    {
        /// <summary>
        /// 获取第一级地址
        /// </summary>
        /// <returns></returns>
        public string GetStairAddrs()
        {
            // Top-level rows are the live rows whose layer code is exactly 4 characters. Siblings
            // are ordered by DIC_A5_170 first and then by layer code.
            string strSql = "SELECT DIC_A5_10 AS ADDRID,DIC_A5_20 AS LAYCODE,DIC_A5_40 AS ADDRNAME FROM DIC_A5 WHERE LEN(DIC_A5_20)=4 AND DIC_A5_60='0' ORDER BY DIC_A5_170 ASC,DIC_A5_20 ASC";
            StringBuilder sbXmlDoc = new StringBuilder("<ADDRS>");
            string addrId = "";
            string addrLayCode = "";
            string addrName = "";
            string isHasChild = "0";

            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    addrId = dr["ADDRID"].ToString();
                    addrLayCode = dr["LAYCODE"].ToString();
                    addrName = dr["ADDRNAME"].ToString();
                    // Each row triggers its own descendant count query through isHasChildAddr,
                    // which gives one extra database round trip per row returned.
                    isHasChild = isHasChildAddr(addrLayCode) ? "1" : "0";
                    sbXmlDoc.Append("<ADDR HASCHILD=\"").Append(isHasChild).Append("\">");
                    sbXmlDoc.Append("<ADDRID>").Append(addrId).Append("</ADDRID>");
                    // The name is wrapped in CDATA so characters such as < or & in a name do not
                    // break the surrounding markup.
                    sbXmlDoc.Append("<ADDRNAME><![CDATA[").Append(addrName).Append("]]></ADDRNAME>");
                    sbXmlDoc.Append("</ADDR>");
                }
            }

            // When no rows match, the result is just the empty <ADDRS></ADDRS> pair.
            sbXmlDoc.Append("</ADDRS>");

            return sbXmlDoc.ToString();
        }

        /// <summary>
        /// 获取指定ID的子地址
        /// </summary>
        /// <param name="upAddrId"></param>
        /// <returns></returns>
        public string GetSubAddrsXML(string upAddrId)
        {
            // An empty id returns an empty string rather than an empty <ADDRS> element, so callers
            // must handle both shapes.
            if (string.IsNullOrEmpty(upAddrId)) return "";

            // When the id is unknown, layCode is empty, subAlen becomes 4 and the query returns
            // the top level. Example: parent code "0001" selects codes LIKE '0001%' with length 8,
            // such as "00010003".
            string layCode = getAddrLayCodeById(upAddrId);

            int addrLayCodeLen = layCode.Length;
            int subAlen = addrLayCodeLen + 4;

            // The layer code here comes from the database and is not a parameter, but its quotes
            // are still doubled before it is placed in the statement.
            string strSql = "SELECT DIC_A5_10 AS ADDRID,DIC_A5_20 AS LAYCODE,DIC_A5_40 AS ADDRNAME FROM DIC_A5 WHERE DIC_A5_20 LIKE '" + layCode.Replace("'", "''") + "%' AND LEN(DIC_A5_20) =" + subAlen + " AND DIC_A5_60='0' ORDER BY DIC_A5_170 ASC,DIC_A5_20 ASC";
            StringBuilder sbXmlDoc = new StringBuilder("<ADDRS>");
            string addrId = "";
            string addrLayCode = "";
            string addrName = "";
            string isHasChild = "0"; 
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    addrId = dr["ADDRID"].ToString();
                    addrLayCode = dr["LAYCODE"].ToString();
                    addrName = dr["ADDRNAME"].ToString();
                    isHasChild = isHasChildAddr(addrLayCode) ? "1" : "0";
                    sbXmlDoc.Append("<ADDR HASCHILD=\"").Append(isHasChild).Append("\">");
                    sbXmlDoc.Append("<ADDRID>").Append(addrId).Append("</ADDRID>");
                    sbXmlDoc.Append("<ADDRNAME><![CDATA[").Append(addrName).Append("]]></ADDRNAME>");
                    sbXmlDoc.Append("</ADDR>");
                }
            }

            sbXmlDoc.Append("</ADDRS>");

            return sbXmlDoc.ToString();
        }

        /// <summary>
        /// 获取地址目录节点下的子节点
        /// </summary>
        /// <param name="upAddrId"></param>
        /// <returns></returns>
        public List<MsDepAddress> GetSubAddrList(string upAddrId, string findName)
        {
            List<MsDepAddress> lstAddress = new List<MsDepAddress>();
            
            // An empty parent id gives an empty list, not null.
            if (string.IsNullOrEmpty(upAddrId)) return lstAddress;
            //查询条件
            string queryText = string.Empty;
            System.Collections.Hashtable codeHashtable = new System.Collections.Hashtable();
            string allCodeStr = string.Empty;
            // With a name filter, every live row whose name contains the text adds its own code
            // and all of its ancestor prefixes to codeHashtable. This keeps each match reachable
            // from the requested level.
            if (!string.IsNullOrEmpty(findName))
            {
                StringBuilder sbSql1 = new StringBuilder();
                sbSql1.Append(" SELECT DIC_A5_20 ");
                sbSql1.Append(" FROM DIC_A5 ");
                sbSql1.Append(" WHERE DIC_A5_60 = 0 AND DIC_A5_40 LIKE '%" + findName.Replace("'", "''") + "%'");
                using (IDataReader dr = DataAccessor.ExecuteReader(sbSql1.ToString()))
                {
                    while (dr.Read())
                    {
                        getUpAllLevelCode(dr["DIC_A5_20"].ToString(), ref codeHashtable);
                    }
                }
                if (codeHashtable != null && codeHashtable.Count > 0)
                {
                    foreach (System.Collections.DictionaryEntry entry in codeHashtable)
                    {
                        // Builds a quoted, comma-separated list from the collected codes. Example:
                        // one match at "00010002" yields "'0001','00010002'".
                        allCodeStr += "'" + entry.Key.ToString() + "',";
                    }
                    allCodeStr = allCodeStr.TrimEnd(',');
                }
            }
            // If findName is given but nothing matches, allCodeStr stays empty and no filter is
            // added, so all children are returned.
            if (!string.IsNullOrEmpty(allCodeStr))
            {
                queryText = " and M.DIC_A5_20 IN (" + allCodeStr.ToString() + ")";
            }
            // The parent's code is looked up inside the statement. If upAddrId matches no row,
            // both subqueries yield NULL and no rows come back. isParent counts live descendants
            // at any depth, so isHasChild ends up holding a count such as "3" rather than the
            // "1"/"0" flag used by the XML methods.
            string strSql = "SELECT M.DIC_A5_10 AS ADDRID,M.DIC_A5_20 AS LAYCODE,M.DIC_A5_40 AS ADDRNAME,"
                   + "  (SELECT COUNT(A.DIC_A5_10) FROM DIC_A5 A WHERE A.DIC_A5_20 LIKE M.DIC_A5_20+'%'  AND LEN(A.DIC_A5_20)>LEN(M.DIC_A5_20) AND  A.DIC_A5_60=0) AS isParent "
                   + " FROM DIC_A5 M WHERE M.DIC_A5_20 LIKE (SELECT DIC_A5_20 FROM DIC_A5 WHERE DIC_A5_10='" + upAddrId.Replace("'", "''") + "')+'%' "
                   + " AND LEN(M.DIC_A5_20) =(SELECT LEN(DIC_A5_20)+4 FROM DIC_A5 WHERE DIC_A5_10='" + upAddrId.Replace("'", "''") + "') AND M.DIC_A5_60='0' " + queryText + "" 
                   +" ORDER BY M.DIC_A5_170 ASC,M.DIC_A5_20 ASC";
            string isHasChild = "0";
            
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    MsDepAddress addTemp = new MsDepAddress();
                    addTemp.addressId = dr["ADDRID"].ToString();
                    addTemp.layCode = dr["LAYCODE"].ToString();
                    addTemp.addressName = dr["ADDRNAME"].ToString();
                    isHasChild = dr["isParent"].ToString();
                    addTemp.isHasChild = isHasChild;
                    lstAddress.Add(addTemp);
                    addTemp = null;
                }
            }

            return lstAddress;
        }

        /// <summary>
        /// 删除地址
        /// </summary>
        /// <param name="addrId">地址ID</param>
        /// <returns></returns>
        public MsResult DeleteAddress(string addrId)
        {
            MsResult msResult = new MsResult();
            // A missing id returns result code -999 without touching the database.
            if (string.IsNullOrEmpty(addrId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            try
            {
                // For an unknown id the layer code is empty, isHasChildAddr returns false, and the
                // UPDATE matches no row, so the method reports -1.
                string layCode = getAddrLayCodeById(addrId);
                bool isHasChild = isHasChildAddr(layCode);
                // Only live descendants block deletion. Rows already marked with DIC_A5_60 = '1'
                // are not counted.
                if (isHasChild)
                {
                    msResult.resultNum = "-998";
                    msResult.resultMsg = "提示:当前资产保存地包含子节点,不能删除!";
                    return msResult;
                }
                // Deletion only flips DIC_A5_60 to '1'. The row stays in place, and its layer code
                // still counts when new codes are numbered in buildSubLayCodeByUpAddrId.
                string strSql = "UPDATE DIC_A5 SET DIC_A5_60='1' WHERE DIC_A5_10='" + addrId.Replace("'", "''") + "'";
                int flg = DataAccessor.ExecuteNonQuery(strSql);
                if (flg > 0)
                {
                    // On success resultNum carries the deleted id instead of a fixed code.
                    msResult.resultNum = addrId;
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
                // Any exception, including from the lookups above, is turned into code -990 with
                // the exception message.
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        /// <summary>
        /// 获取单个地址对象
        /// </summary>
        /// <returns></returns>
        public MsDepAddress GetAddressObject(string addrId)
        {

            MsDepAddress addr = null;
            // Returns null for an empty id and also when no row has that id.
            if (string.IsNullOrEmpty(addrId)) return addr;

            string strSql = "SELECT * FROM DIC_A5 WHERE DIC_A5_10='" + addrId.Replace("'", "''") + "'";

            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                if (dr.Read())
                {
                    addr = new MsDepAddress();
                    addr.addressId = dr["DIC_A5_10"].ToString();
                    addr.layCode = dr["DIC_A5_20"].ToString();
                    addr.addressCode = dr["DIC_A5_30"].ToString();
                    addr.addressName = dr["DIC_A5_40"].ToString();
                    addr.memo = dr["DIC_A5_50"].ToString();
                    addr.categoryCode1 = dr["DIC_A5_70"].ToString();
                    addr.categoryCode2 = dr["DIC_A5_80"].ToString();
                    addr.string120 = dr["DIC_A5_120"].ToString();//英文名
                    addr.string130 = dr["DIC_A5_130"].ToString();//完整中文名
                    addr.string140 = dr["DIC_A5_140"].ToString();//扩充1
                    addr.string150 = dr["DIC_A5_150"].ToString();//扩充2
                    addr.orderCode = dr["DIC_A5_170"].ToString();
                }
            }

            if (null != addr)
            {
                // The parent id is not stored on the row. It is found by dropping the last 4
                // characters of the layer code and looking up the row with that code. For a
                // top-level node the lookup uses an empty code.
                addr.upAddrId = getUpAddrIdBySubLayCode(addr.layCode);
            }

            return addr;
        }

        /// <summary>
        /// 获取资产目录对象所有字段,生成字典对象集合
        /// </summary>
        /// <returns></returns>
        public List<DictLib> GetAllAddress(string filterAddrId)
        {
            List<DictLib> lstAddr = new List<DictLib>();
            string filterLayCode = "";
            // A non-empty filterAddrId removes that node and its whole subtree from the list,
            // because the NOT LIKE matches every code starting with its code.
            if (!string.IsNullOrEmpty(filterAddrId)) filterLayCode = getAddrLayCodeById(filterAddrId);

            string whereStr = " 1=1 AND DIC_A5_60='0' ";
            if (!string.IsNullOrEmpty(filterLayCode)) whereStr += "AND DIC_A5_20 NOT LIKE '" + filterLayCode.Replace("'","''") + "%'";

            // Sorting by layer code first places each parent directly before its descendants,
            // which gives a depth-first listing that dealAddrName then indents.
            string strSql = "SELECT DIC_A5_10 AS ADDRID,DIC_A5_20 AS LAYCODE,DIC_A5_40 AS ADDRNAME FROM DIC_A5 WHERE " + whereStr + "  ORDER BY  DIC_A5_20 ASC,DIC_A5_170 ASC";
            string addrID = "";
            string addrLayCode = "";
            string addrName = "";

            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    addrID = dr["ADDRID"].ToString();
                    addrLayCode = dr["LAYCODE"].ToString();
                    addrName = dr["ADDRNAME"].ToString();
                    // The indentation grows with depth, so the list reads as a tree when shown in
                    // a flat dropdown.
                    addrName = dealAddrName(addrLayCode, addrName);
                    DictLib dicTemp = new DictLib(addrName, addrID);
                    lstAddr.Add(dicTemp);
                }
            }

            return lstAddr;
        }

        /// <summary>
        /// 保存地址
        /// </summary>
        /// <param name="msAddr"></param>
        /// <returns></returns>
        public MsResult SaveAddress(MsDepAddress msAddr)
        {
            MsResult msResult = new MsResult();
            if (null == msAddr)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            string addrId = msAddr.addressId;
            // An empty addressId means insert. Any other value is treated as an existing row to
            // update.
            if (string.IsNullOrEmpty(addrId))
            {
                msResult = addnewAddr(msAddr);
            }
            else
            {
                msResult = updateAddr(msAddr);
            }

            return msResult;
        }

        /// <summary>
        /// 获取传入节点(包括节点)的所有父节点
        /// </summary>
        /// <param name="nodeId">要查找的节点</param>
        /// <returns>返回以为','分隔的字符串</returns>
        public string GetNodeLevelStruct(string nodeId)
        {
            string structInfo = string.Empty;
            if (string.IsNullOrEmpty(nodeId)) return structInfo;
            MsDepAddress msDeptAddr = GetAddressObject(nodeId);
            // A missing node gives an empty code, layNum 0 and the always-false condition below,
            // so the result is an empty string.
            string nodeLayCode = null != msDeptAddr && !string.IsNullOrEmpty(msDeptAddr.layCode) ? msDeptAddr.layCode : "";
            int len = nodeLayCode.Length;//层近码长度
            int layNum = len / 4;
            StringBuilder sbSql = new StringBuilder(" 1=1 ");
            string singleCode = "";
            string allCode = "";
            // Builds one SUBSTRING per level for the node's prefixes. Example: code "000100020003"
            // (len 12, layNum 3) gives lengths 4, 8 and 12 for i = 2, 1 and 0.
            for (int i = layNum - 1; i >= 0; i--)
            {
                // The node's code is written into the statement as a literal, and SQL extracts
                // each prefix.
                singleCode = "SUBSTRING('" + nodeLayCode + "',1," + (len - i * 4).ToString() + ")";
                allCode += string.IsNullOrEmpty(allCode) ? singleCode : "," + singleCode;
            }

            if (!string.IsNullOrEmpty(allCode))
            {
                sbSql.Append("AND DIC_A5_20 IN (").Append(allCode).Append(")");
            }
            else
            {
                // "1>1" keeps the statement valid while matching nothing.
                sbSql.Append("AND 1>1");
            }
            // The ids come back ordered by DIC_A5_170 and then by code, not by depth, so the comma
            // list is not guaranteed to run root to leaf.
            string strSql = "SELECT DIC_A5_10 AS ADDRESSID FROM  DIC_A5 WHERE" + sbSql.ToString()+" ORDER BY DIC_A5_170 ASC,DIC_A5_20 ASC";

            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    structInfo += string.IsNullOrEmpty(structInfo) ? dr["ADDRESSID"].ToString() : "," + dr["ADDRESSID"].ToString();
                }
            }

            sbSql.Remove(0, sbSql.ToString().Length);
            sbSql = null;
            msDeptAddr = null;
            return structInfo;
        }

        /// <summary>
        /// 获取树型地址目录表
        /// </summary>
        /// <returns>按照输入的地区进行同名的模糊查询</returns>
        public DataSet GetAddressTable(string addressName)
        {
            DataSet ds = new DataSet();
            string where = string.Empty;
            System.Collections.Hashtable codeHashtable = new System.Collections.Hashtable();
            string sqlStr = string.Empty;
            string allCodeStr = string.Empty;
            // Uses the same ancestor-collection filter as GetSubAddrList, so each matching name
            // comes back together with the full path of nodes above it.
            if (!string.IsNullOrEmpty(addressName))
            {
                StringBuilder sbSql1 = new StringBuilder();
                sbSql1.Append(" SELECT DIC_A5_20 ");
                sbSql1.Append(" FROM DIC_A5 ");
                sbSql1.Append(" WHERE DIC_A5_60 = 0 AND DIC_A5_40 LIKE '%" + addressName.Replace("'", "''") + "%'");
                using (IDataReader dr = DataAccessor.ExecuteReader(sbSql1.ToString()))
                {
                    while (dr.Read())
                    {
                        getUpAllLevelCode(dr["DIC_A5_20"].ToString(), ref codeHashtable);
                    }
                }
                if (codeHashtable != null && codeHashtable.Count > 0)
                {
                    foreach (System.Collections.DictionaryEntry entry in codeHashtable)
                    {
                        allCodeStr += "'" + entry.Key.ToString() + "',";
                    }
                   allCodeStr=allCodeStr.TrimEnd(','); 
                }
            }
            codeHashtable = null;
            // When no name is given, or nothing matches, where stays empty and the whole live
            // table is returned.
            if (!string.IsNullOrEmpty(allCodeStr))
            {
                where = " and M.DIC_A5_20 IN (" + allCodeStr.ToString()+")";
            }
            // Each row carries isParent, a count of its live descendants at any depth. Columns
            // keep their original names so that GetAllAddressById can look up DIC_A5_20 and
            // DIC_A5_10.
            sqlStr = " SELECT M.DIC_A5_10,M.DIC_A5_20,M.DIC_A5_40,M.dic_a5_170,"
                     + "  (SELECT COUNT(A.DIC_A5_10) FROM DIC_A5 A WHERE A.DIC_A5_20 LIKE M.DIC_A5_20+'%'  AND LEN(A.DIC_A5_20)>LEN(M.DIC_A5_20) AND  A.DIC_A5_60=0) AS isParent "
                     + " FROM DIC_A5 M where M.DIC_A5_60 = 0 " + where+" ORDER BY M.DIC_A5_170 asc,M.DIC_A5_20 ASC ";
            ds = DataAccessor.ExecuteDataSet(sqlStr);
            return ds;
        }

        /// <summary>
        /// 递归取传入节点的所有上级节点
        /// </summary>
        /// <param name="deptCode">要查找的节点的层近码</param>
        /// <param name="codeHashtable">哈希表</param>
        private void getUpAllLevelCode(string deptCode, ref System.Collections.Hashtable codeHashtable)
        {
            // Despite the summary, this is a loop rather than recursion. It adds every 4-character
            // prefix of the code to the hashtable, which acts as a set. Example: "00010002" adds
            // "0001" and "00010002". Characters past the last full 4-character segment are
            // ignored.
            if (!string.IsNullOrEmpty(deptCode))
            {
                string key = string.Empty;
                int len = deptCode.Length;
                int layNum = len / 4;
                for (int i = 1; i <= layNum; i++)
                {
                    key = deptCode.Substring(0, i * 4);
                    if (!codeHashtable.ContainsKey(key))
                    {
                        codeHashtable[key] = key;
                    }
                }
            }
        }

        /// <summary>
        ///  根据ID获取当前ID下子目录
        /// </summary>
        /// <param name="addressId"></param>
        /// <returns></returns>
        public DataSet GetSubAllAddressById(string addressId,string queryText)
        {

            DataSet ds = new DataSet();
            // Unlike the other list methods, an empty id returns null rather than an empty result.
            if (string.IsNullOrEmpty(addressId)) return null;
            string whereText = string.Empty;
            if (!string.IsNullOrEmpty(queryText))
            {
                // The optional text filters on name only, so matching descendants come back
                // without the ancestors between them and the node.
                whereText = whereText + "  AND DIC_A5_40 LIKE '%" + queryText.Replace("'", "''") + "%' ";
            }
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT DIC_A5_10 AS id,DIC_A5_40 AS name ");
            // The prefix match covers the node itself and every live descendant at any depth, not
            // just direct children.
            sbSql.Append(" FROM DIC_A5 WHERE DIC_A5_60=0 AND DIC_A5_20 LIKE (SELECT DIC_A5_20 FROM DIC_A5 WHERE DIC_A5_10='");
            sbSql.Append(addressId.Replace("'", "''")).Append("')+'%' ");
            sbSql.Append(whereText);
            ds = DataAccessor.ExecuteDataSet(sbSql.ToString());
            return ds;
        }

        /// <summary>
        /// 通过地址ID获取最小层次码
        /// </summary>
        /// <param name="addrId"></param>
        /// <returns></returns>
        private string getAddrLayCodeById(string addrId)
        {
            string layCode = "";
            if (string.IsNullOrEmpty(addrId)) return layCode;
            string strSql = "SELECT DIC_A5_20 AS LAYCODE FROM DIC_A5 WHERE DIC_A5_10='" + addrId.Replace("'", "''") + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                // An unknown id leaves the result empty. Callers then treat the empty code as the
                // level above the top.
                if (dr.Read() && null != dr[0])
                {
                    layCode = dr["LAYCODE"].ToString();
                }
            }

            return layCode;
        }

        /// <summary>
        /// 判断是否含有子地址
        /// </summary>
        /// <param name="addrLayCode"></param>
        /// <returns></returns>
        private bool isHasChildAddr(string addrLayCode)
        {
            bool hasChild = false;
            if (string.IsNullOrEmpty(addrLayCode)) return hasChild;

            int len = addrLayCode.Length;
            // A prefix match with a longer length counts live descendants at any depth. Any
            // non-zero count means the node has children.
            string strSql = "SELECT COUNT(DIC_A5_10) AS CHILDCOUNT FROM DIC_A5 WHERE DIC_A5_20 LIKE '" + addrLayCode.Replace("'", "''") + "%' AND LEN(DIC_A5_20)>" + len + " AND DIC_A5_60='0'";
            string childCount = "";  
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                if (dr.Read() && null != dr[0])
                {
                    childCount = dr["CHILDCOUNT"].ToString();
                    if (!string.IsNullOrEmpty(childCount) && childCount != "0") hasChild = true;
                }
            }

            return hasChild;
        }

        /// <summary>
        /// 对存储到字典对象的地址名称重新整理
        /// </summary>
        /// <param name="addrLayCode"></param>
        /// <param name="addrName"></param>
        /// <returns></returns>
        private string dealAddrName(string addrLayCode, string addrName)
        {
            string retName = "";
            // An empty name returns an empty string with no indentation.
            if (string.IsNullOrEmpty(addrName)) return "";

            int len = addrLayCode.Length;
            int count = len / 4;
            // Adds one full-width space per level below the top. Example: "00010002" (count 2)
            // gets one space, and a 4-character code gets none.
            for (int i = count - 1; i > 0; i--)
                retName += "　";

            retName += addrName;
            return retName;
        }

        /// <summary>
        /// 增加地址
        /// </summary>
        /// <param name="msAddr"></param>
        /// <returns></returns>
        private MsResult addnewAddr(MsDepAddress msAddr)
        {
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder sbSql = new StringBuilder();
                int maxAddrId = 0;
                // The value from DataUtils.GetMaxId becomes the new row's DIC_A5_10. It is also
                // used to exclude this id from the order lookups and is returned in resultNum.
                maxAddrId = DataUtils.GetMaxId("DIC_A5", "DIC_A5_10");
                //计算地址层次
                string upAddrId = msAddr.upAddrId;
                // The layer code and full name are derived from the parent before the insert, so
                // both reflect the parent's state at that moment.
                string subLayCode = buildSubLayCodeByUpAddrId(upAddrId);
                string subLayChineseName = buildSubLayChineseNameByUpTypeId(msAddr);
                //计算排序号
                string orderCode = msAddr.orderCode;
                if (string.IsNullOrEmpty(orderCode))
                {
                    // With no order given, the new node goes after its live siblings. With an
                    // explicit order, siblings at or after that number are renumbered before the
                    // insert runs.
                    orderCode = buildSubLayOrderNo(upAddrId, maxAddrId.ToString());
                }
                else
                {
                    updateSameLevelOrderNo(upAddrId, maxAddrId.ToString(), orderCode);
                }
                // SessionExt.GetSysFieldSQL supplies extra column names in element 0 and matching
                // values in element 1, and these are appended to the column and value lists.
                string[] sysField = SessionExt.GetSysFieldSQL("DIC_A5");
                sbSql.Append("INSERT INTO DIC_A5 (DIC_A5_10,DIC_A5_20,DIC_A5_30,DIC_A5_40,DIC_A5_50,DIC_A5_60,DIC_A5_70,DIC_A5_80,DIC_A5_120,DIC_A5_130,DIC_A5_140,DIC_A5_150,DIC_A5_170,"
                    + sysField[0] + " )");
                sbSql.Append(" VALUES (  ");
                sbSql.Append("'").Append(maxAddrId.ToString()).Append("',");
                sbSql.Append("'").Append(subLayCode).Append("',");
                // Replace is called on each field of msAddr, so a null field throws here. The
                // exception is caught below and returned as code -990.
                sbSql.Append("'").Append(msAddr.addressCode.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msAddr.addressName.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msAddr.memo.Replace("'", "''")).Append("',");
                // New rows are always inserted as live.
                sbSql.Append("'0',");
                sbSql.Append("'").Append(msAddr.categoryCode1.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msAddr.categoryCode2.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msAddr.string120.Replace("'", "''")).Append("',");
                // The stored full name is the derived parent-dash-name value. Any string130 set on
                // msAddr is not used.
                sbSql.Append("'").Append(subLayChineseName.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msAddr.string140.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msAddr.string150.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(orderCode.Replace("'", "''")).Append("',");                
                sbSql.Append(sysField[1]).Append(")");

                int rowCount = DataAccessor.ExecuteNonQuery(sbSql.ToString());
                if (rowCount > 0)
                {
                    msResult.resultNum = maxAddrId.ToString();
                    msResult.resultMsg = "保存成功！";
                    // A freshly inserted node cannot have children yet, so the flag is always "0".
                    msResult.baseMeno1 = "0";//是否含有子节点
                    // Returns the comma list of ids from the top-level ancestor down to the new
                    // node.
                    string addidstr= GetAllAddressById(maxAddrId.ToString());
                    msResult.baseMeno2 = addidstr;
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                    msResult.baseMeno1 = "0";//是否含有子节点
                    msResult.baseMeno2 = "-1111";//当前departid的所有父节点
                }
                sbSql.Remove(0, sbSql.ToString().Length);
                sbSql = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                msResult.baseMeno1 = "0";//是否含有子节点
                msResult.baseMeno2 = "-1111";//当前departid的所有父节点
            }

            return msResult;
        }

        /// <summary>
        /// 根据节点ID获取所有的节点ID，以","隔开,包括该节点ID
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        private string GetAllAddressById(string Id)
        {
            string allAddressIds = string.Empty;
            if (!string.IsNullOrEmpty(Id))
            {
                // ExecuteScalar yields null when the id is unknown, and the code then stays empty,
                // so the method returns an empty string.
                object layCode = DataAccessor.ExecuteScalar("select DIC_A5_20 from DIC_A5 where DIC_A5_10='" + Id.Replace("'", "''") + "'");
                string singLayCode = string.Empty;
                if (null != layCode)
                {
                    singLayCode = layCode.ToString();
                }
                StringBuilder sbAllAddressIds = new StringBuilder();
                int len = singLayCode.Length;
                // Loads the whole live table once and scans it for each prefix in turn. Example:
                // "00010002" looks up "0001" and then "00010002", giving their ids root to leaf.
                // Ancestors whose rows are not live are skipped.
                DataSet ds = GetAddressTable("");
                for (int i = 4; i <= len; i += 4)
                {
                    string layCode1 = singLayCode.Substring(0, i);
                    for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                    {
                        // The cell holds a string, so Equals compares by value against the prefix.
                        if (ds.Tables[0].Rows[j]["DIC_A5_20"].Equals(layCode1))
                        {
                            sbAllAddressIds.Append(ds.Tables[0].Rows[j]["DIC_A5_10"]).Append(",");
                            break;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(sbAllAddressIds.ToString()))
                {
                    allAddressIds = sbAllAddressIds.ToString().TrimEnd(',');
                }
            }
            return allAddressIds;
        }


        /// <summary>
        /// 创建完整名称
        /// </summary>
        /// <param name="msDept"></param>
        /// <returns></returns>
        private string buildSubLayChineseNameByUpTypeId(MsDepAddress msDept)
        {
            string newLayChineseName ="";
            // A top-level node, or a parent with no full name, gets just its own name. Otherwise
            // the names are joined with a dash, e.g. "Building A" + "-" + "Floor 2".
            string upLayChineseName = getDeptLayChineseNameById(msDept.upAddrId);
            if (string.IsNullOrEmpty(upLayChineseName))
            {
                newLayChineseName = msDept.addressName;
            }
            else
            {
                newLayChineseName = upLayChineseName + "-" + msDept.addressName;
            }
            return newLayChineseName;
        }

        /// <summary>
        /// 通过地址ID获取地址完整名称
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        private string getDeptLayChineseNameById(string deptId)
        {
            string layChineseName = "";
            if (string.IsNullOrEmpty(deptId)) return layChineseName;

            string strSql = "SELECT dic_a5_130 AS LayChineseName FROM dic_a5 WHERE dic_a5_10='" + deptId.Replace("'", "''") + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                if (dr.Read() && null != dr[0])
                {
                    layChineseName = dr["LayChineseName"].ToString();
                }
            }

            return layChineseName;
        }

        /// <summary>
        /// 指定父地址层近码，建立子地址层近码
        /// </summary>
        /// <param name="upAddrId"></param>
        /// <returns></returns>
        private string buildSubLayCodeByUpAddrId(string upAddrId)
        {
            string layCode = "";
            // For a top-level insert upAddrId is empty, upLayCode is empty, and the query below
            // finds the largest 4-character code.
            string upLayCode = getAddrLayCodeById(upAddrId);

            int upLayCodeLen = upLayCode.Length;
            string maxLayCode = string.Empty;
            // The statement has no DIC_A5_60 condition, so codes of deleted rows still count
            // toward the maximum and are never handed out again.
            string strSql = "SELECT max(DIC_A5_20) AS MAXLAYCODE FROM DIC_A5 WHERE DIC_A5_20 LIKE '" + upLayCode + "%'   AND LEN(DIC_A5_20)='" + (upLayCodeLen + 4).ToString() + "' ";
            object objMaxLayCode = DataAccessor.ExecuteScalar(strSql);
            if (null != objMaxLayCode)
            {
                maxLayCode = objMaxLayCode.ToString();
            }

            int maxLayCodeInt;
            if (string.IsNullOrEmpty(upAddrId))
            {
                if (string.IsNullOrEmpty(maxLayCode))
                {
                    layCode = "0001";
                }
                else
                {
                    // Example: the largest top-level code "0007" gives "0008". A maximum of "9999"
                    // would give "10000", which is five characters.
                    layCode = (int.Parse(maxLayCode) + 1).ToString("0000");
                }
            }
            else
            {
                if (string.IsNullOrEmpty(maxLayCode))
                {
                    // The first child of a parent appends "0001", e.g. "0001" becomes "00010001".
                    layCode = upLayCode + "0001";
                }
                else
                {
                    // Example: parent "0001" with largest child "00010005" takes "0005", adds 1,
                    // and yields "00010006".
                    maxLayCodeInt = int.Parse(maxLayCode.Substring(upLayCodeLen, 4)) + 1;//获取子类别层次码最后的数字流水号并加1
                    layCode = upLayCode + maxLayCodeInt.ToString("0000");
                }
            }

            return layCode;
        }

        /// <summary>
        /// 指定父地址信息，建立子地址排序号
        /// </summary>
        /// <param name="upTypeId">父类别ID</param>
        /// <param name="typeId">子类别ID</param>
        /// <returns></returns>
        private string buildSubLayOrderNo(string upTypeId, string typeId)
        {
            string orderNo = "";
            string upLayCode = getAddrLayCodeById(upTypeId);
            int upLayCodeLen = upLayCode.Length;

            string strSql = string.Empty;
            // The max is taken over live siblings only, with the given id excluded, so an updated
            // node does not count its own current order. With no siblings the order starts at "1".
            if (string.IsNullOrEmpty(upTypeId))
            {
                strSql = "SELECT MAX(DIC_A5_170) AS MAXORDER FROM DIC_A5 WHERE DIC_A5_60=0 AND LEN(DIC_A5_20)=4 AND DIC_A5_10<>'" + typeId.Replace("'", "''") + "'";
            }
            else
            {
                strSql = "SELECT MAX(DIC_A5_170) AS MAXORDER FROM DIC_A5 WHERE DIC_A5_60=0 AND DIC_A5_20 LIKE '" + upLayCode.Replace("'", "''") + "%' AND LEN(DIC_A5_20)=" + (upLayCodeLen + 4).ToString() + " AND DIC_A5_10<>'" + typeId.Replace("'", "''") + "'";
            }

            string maxOrderNo = "";
            
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                if (dr.Read() && null != dr[0])
                {
                    maxOrderNo = dr["MAXORDER"].ToString();
                }
            }

            if (string.IsNullOrEmpty(maxOrderNo))
            {
                orderNo = "1";
            }
            else
            {
                // The stored order is parsed as an integer, so a non-numeric DIC_A5_170 value
                // throws FormatException.
                orderNo = (int.Parse(maxOrderNo) + 1).ToString();
            }

            return orderNo;
        }

        /// <summary>
        /// 对应的目标目录上移或下移
        /// </summary>
        /// <param name="orderNo">下移的起始位置</param>
        /// <param name="curTypeId">当前目录Id</param>
        /// <param name="upAstTypeId">父目录Id</param>
        private void updateSameLevelOrderNo(string upAstTypeId, string curTypeId, string orderNo)
        {
            try
            {
                string upLayCode = getAddrLayCodeById(upAstTypeId);
                int len = upLayCode.Length;
                string sql = string.Empty;
                if (string.IsNullOrEmpty(upAstTypeId))
                {
                    // Selects live siblings, excluding the node itself, whose order is at or after
                    // the requested number, in their current order. A non-numeric orderNo throws
                    // here.
                    sql = "SELECT DIC_A5_10,DIC_A5_170 FROM DIC_A5 WHERE DIC_A5_60=0 AND DIC_A5_10<>'" + curTypeId.Replace("'", "''") + "' AND LEN(DIC_A5_20)=4  AND DIC_A5_170>=" + System.Convert.ToInt32(orderNo) + " ORDER BY DIC_A5_170 ASC,DIC_A5_20 ASC";
                }
                else
                {
                    sql = "SELECT DIC_A5_10,DIC_A5_170 FROM DIC_A5 WHERE DIC_A5_60=0 AND DIC_A5_10<>'" + curTypeId.Replace("'", "''") + "' AND DIC_A5_20 LIKE '" + upLayCode + "%' AND LEN(DIC_A5_20)=" + len + "+4  AND DIC_A5_170>=" + System.Convert.ToInt32(orderNo) + " ORDER BY DIC_A5_170 ASC,DIC_A5_20 ASC";
                }

                DataTable dt = DataAccessor.ExecuteDataSet(sql).Tables[0];
                int currOrderNo = System.Convert.ToInt32(orderNo);
                List<string> sqlList = new List<string>();
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Siblings are renumbered consecutively from orderNo + 1, which closes any
                        // gaps. Example: orderNo 3 and siblings at 3, 4 and 7 become 4, 5 and 6.
                        currOrderNo++;

                        string updateSql = "UPDATE DIC_A5 SET DIC_A5_170=" + currOrderNo + " WHERE DIC_A5_10=" + dt.Rows[i]["DIC_A5_10"];

                        sqlList.Add(updateSql);

                    }
                    // Only runs when at least one sibling needs renumbering. These updates execute
                    // immediately, before the caller's own insert or update.
                    DataAccessor.ExecuteNonQuery(sqlList);
                }
                dt = null;
                sqlList = null;
            }
            catch (Exception ex)
            {
                // Rethrows so that addnewAddr or updateAddr can catch the error and report code
                // -990.
                throw ex;
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="msAddr"></param>
        /// <returns></returns>
        private MsResult updateAddr(MsDepAddress msAddr)
        {
            MsResult msResult = new MsResult();

            try
            {
                string addressId = msAddr.addressId;
                // An unknown id makes GetAddressObject return null. The next line then throws, and
                // the catch below reports -990.
                MsDepAddress oldMsAddr = GetAddressObject(addressId);//获取老资产目录对象
                string oleLayCode = oldMsAddr.layCode;//老资产目录层次码
                // The parent is derived again from the stored layer code and compared with the
                // requested parent. When they differ, the node gets a new code at the end of the
                // new parent's children.
                string oleUpAddrId = getUpAddrIdBySubLayCode(oleLayCode);

                string newSubLayCode = "";
                if (oleUpAddrId != msAddr.upAddrId)//改变了上级部门
                {
                    newSubLayCode = buildSubLayCodeByUpAddrId(msAddr.upAddrId);
                }


                List<string> lstUpdateSQL = new List<string>();
                StringBuilder sbSQL = new StringBuilder();
                string subLayChineseName = string.Empty;
                subLayChineseName = buildSubLayChineseNameByUpTypeId(msAddr);
                // Queues full-name updates for the node and all its descendants before the main
                // UPDATE is added.
                UpdateSubDeptChineseName(ref lstUpdateSQL, msAddr.addressId, subLayChineseName);

                //计算排序号
                string orderCode = msAddr.orderCode;
                if (string.IsNullOrEmpty(orderCode))
                {
                    // The order is worked out against the requested parent. An explicit order
                    // renumbers siblings at once, outside the queued list.
                    orderCode = buildSubLayOrderNo(msAddr.upAddrId, addressId);
                }
                else
                {
                    updateSameLevelOrderNo( msAddr.upAddrId, msAddr.addressId,orderCode);
                }
            
                sbSQL.Append("UPDATE DIC_A5 SET DIC_A5_30='").Append(msAddr.addressCode.Replace("'", "''")).Append("',");
                // DIC_A5_20 is written only when the parent changed. Otherwise the layer code
                // stays as it is.
                if (!string.IsNullOrEmpty(newSubLayCode)) sbSQL.Append("DIC_A5_20='").Append(newSubLayCode).Append("',");
                sbSQL.Append("DIC_A5_40='").Append(msAddr.addressName.Replace("'", "''")).Append("',");
                sbSQL.Append("DIC_A5_50='").Append(msAddr.memo.Replace("'", "''")).Append("' ,");
                sbSQL.Append("DIC_A5_70='").Append(msAddr.categoryCode1.Replace("'", "''")).Append("', ");
                sbSQL.Append("DIC_A5_80='").Append(msAddr.categoryCode2.Replace("'", "''")).Append("', ");
                sbSQL.Append("DIC_A5_120='").Append(msAddr.string120.Replace("'", "''")).Append("' ,");
                sbSQL.Append("DIC_A5_130='").Append(subLayChineseName.Replace("'", "''")).Append("', ");
                sbSQL.Append("DIC_A5_140='").Append(msAddr.string140.Replace("'", "''")).Append("' ,");
                sbSQL.Append("DIC_A5_150='").Append(msAddr.string150.Replace("'", "''")).Append("' ,");
                sbSQL.Append("DIC_A5_170='").Append(orderCode.Replace("'", "''")).Append("' ");
                sbSQL.Append("WHERE DIC_A5_10='").Append(addressId.Replace("'", "''")).Append("'");
                lstUpdateSQL.Add(sbSQL.ToString());
                sbSQL.Remove(0, sbSQL.ToString().Length);
                if (!string.IsNullOrEmpty(newSubLayCode))
                {
                    // After a move, every descendant's code is rewritten by swapping the old
                    // prefix for the new one in the same batch.
                    getSubAddrsChangeSQL(ref lstUpdateSQL, oleLayCode, newSubLayCode);
                }

                // The batch is treated as successful when the returned count is positive.
                // Otherwise msResult is returned with none of its fields set.
                int rowCount = DataAccessor.ExecuteNonQuery(lstUpdateSQL);

                if (rowCount > 0)
                {
                    if (rowCount > 0)
                    {
                        msResult.resultNum = addressId;
                        msResult.resultMsg = "更新成功!";

                        // The child check uses whichever layer code the node has after the update.
                        newSubLayCode = !string.IsNullOrEmpty(newSubLayCode) ? newSubLayCode : oleLayCode;
                        string isHasChild = "";
                        isHasChild = isHasChildAddr(newSubLayCode) ? "1" : "0";
                        msResult.baseMeno1 = isHasChild;//是否含有子节点
                        string allAddressIdss = GetAllAddressById(addressId.ToString());
                        msResult.baseMeno2 = allAddressIdss;//当前departid的所有父节点
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "更新失败!";
                        msResult.baseMeno1 = "0";//是否含有子节点
                        msResult.baseMeno2 = "-1111";//当前departid的所有父节点
                    }
                }
                //清空资源

                oldMsAddr = null;
                sbSQL = null;
                lstUpdateSQL = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                msResult.baseMeno1 = "0";//是否含有子节点
                msResult.baseMeno2 = "-1111";//当前departid的所有父节点
            }

            return msResult;
        }


        /// <summary>
        /// 更改父层级下的所有子地址的完整名称
        /// </summary>
        /// <param name="oleDeptId">原地址ID</param>
        /// <param name="newDeptChName">新地址完整名称</param>
        /// <returns></returns>
        private void UpdateSubDeptChineseName(ref List<string> lstCmdText, string oleDeptId, string newDeptChName)
        {
            // Loads the node and every descendant at any depth, deleted rows included. Sorting by
            // code makes the node itself row 0, because its code is a prefix of all the others. If
            // the node is not found, reading row 0 throws.
            string sql = " select dic_a5_10,dic_a5_40,dic_a5_20,dic_a5_130 from dic_a5 where dic_a5_20 like (select dic_a5_20 from dic_a5 where dic_a5_10='" + oleDeptId.Replace("'", "''") + "')+'%'  order by  dic_a5_20  asc";
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            if (ds != null && ds.Tables.Count > 0)
            {
                string updateSQL = string.Empty;
                string chineName = string.Empty;
                // These are the node's full name and layer code before the update, and are used to
                // cut the old prefix off descendants' names.
                string oldFullName = ds.Tables[0].Rows[0]["dic_a5_130"].ToString();
                string oldlayCode = ds.Tables[0].Rows[0]["dic_a5_20"].ToString();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (oleDeptId != dr["dic_a5_10"].ToString())
                    {
                        if (!string.IsNullOrEmpty(dr["dic_a5_130"].ToString()))
                        {
                            // Removes the old full name by length. Example: old "A-B" and child
                            // "A-B-C" leave "-C", which begins with '-', so the new name becomes
                            // newDeptChName + "-C".
                            string iisStrat = dr["dic_a5_130"].ToString().Substring(oldFullName.Length);
                            if (iisStrat.IndexOf('-') == 0)
                            {
                                chineName = newDeptChName + dr["dic_a5_130"].ToString().Substring(oldFullName.Length);
                                updateSQL = "update dic_a5 set dic_a5_130='" + chineName.Replace("'", "''") + "' where dic_a5_10=" + dr["dic_a5_10"].ToString();
                                lstCmdText.Add(updateSQL);
                            }
                            else
                            {
                                // If the remainder does not start with a dash, one is inserted
                                // between the new prefix and the remainder.
                                chineName = newDeptChName + "-" + dr["dic_a5_130"].ToString().Substring(oldFullName.Length);
                                updateSQL = "update dic_a5 set dic_a5_130='" + chineName.Replace("'", "''") + "' where dic_a5_10=" + dr["dic_a5_10"].ToString();
                                lstCmdText.Add(updateSQL);
                            }
                        }
                        else
                        {
                            // A descendant with no stored full name is rebuilt from the names of
                            // the rows between it and the node. Example: node "0001" and child
                            // "000100020003" give ownerName "N2-" for "00010002", then at "0001"
                            // the name becomes new + "-N2-" + the child's own name.
                            string layCode = dr["dic_a5_20"].ToString();
                            string ss = string.Empty;
                            string ownerName = string.Empty;
                            for (int i = 1; i <= layCode.Length / 4; i++)
                            {
                                ss = layCode.Substring(0, layCode.Length - i * 4);
                                string sName = string.Empty;
                                if (ss != oldlayCode && ss.Length >= 4)
                                {
                                    // Looks up the intermediate row by code in the loaded table.
                                    // This assumes that row is among the loaded descendants.
                                    sName = ds.Tables[0].Select("dic_a5_20='" + ss + "'")[0]["dic_a5_40"].ToString();
                                    ownerName = sName + "-" + ownerName;
                                }
                                else if (ss == oldlayCode)
                                {
                                    chineName = newDeptChName + "-" + ownerName + dr["dic_a5_40"].ToString();
                                }
                            }

                            updateSQL = "update dic_a5 set dic_a5_130='" + chineName.Replace("'", "''") + "' where dic_a5_10=" + dr["dic_a5_10"].ToString();
                            lstCmdText.Add(updateSQL);
                        }
                    }
                    else
                    {
                        // The node itself always takes the newly derived full name.
                        chineName = newDeptChName;
                        updateSQL = "update dic_a5 set dic_a5_130='" + chineName.Replace("'", "''") + "' where dic_a5_10=" + dr["dic_a5_10"].ToString();
                        lstCmdText.Add(updateSQL);
                    }
                }
            }

        }

        /// <summary>
        /// 通过子层次码获取其父地址Id
        /// </summary>
        /// <param name="subLayCode"></param>
        /// <returns></returns>
        private string getUpAddrIdBySubLayCode(string subLayCode)
        {
            string addrId = "";
            if (string.IsNullOrEmpty(subLayCode)) return addrId;

            // Drops the last 4-character segment to get the parent code. A code shorter than 4
            // characters throws ArgumentOutOfRangeException.
            string upLayCode = subLayCode.Substring(0, subLayCode.Length - 4);

            string strSql = "SELECT DIC_A5_10 AS ADDRID FROM DIC_A5 WHERE DIC_A5_20='" + upLayCode + "'";

            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                if (dr.Read() && null != dr[0])
                {
                    addrId = dr["ADDRID"].ToString();
                }
            }

            return addrId;
        }

        /// <summary>
        /// 获取所有子地址更改层次码的sql语句
        /// </summary>
        /// <param name="oriAddrLayCode"></param>
        /// <param name="newAddrCode"></param>
        /// <returns></returns>
        private void getSubAddrsChangeSQL(ref List<string> lstCmdText, string oriAddrLayCode, string newAddrCode)
        {
            int preStrLen = oriAddrLayCode.Length;
            // Selects every descendant at any depth, deleted rows included, so their codes move
            // together with the node.
            string strSql = "SELECT DIC_A5_10 AS ADDRID,DIC_A5_20 AS LAYCODE FROM DIC_A5 WHERE DIC_A5_20 LIKE '" + oriAddrLayCode + "%' AND LEN(DIC_A5_20)>" + preStrLen + " ORDER BY DIC_A5_170 asc";
            string updateSql = "";
            string changeDeptCode = "";
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    // Swaps the old prefix for the new one and keeps the tail. Example: old "0001"
                    // and new "0003" turn "000100020005" into "000300020005".
                    changeDeptCode = newAddrCode + dr["LAYCODE"].ToString().Substring(preStrLen);
                    updateSql = "UPDATE DIC_A5 SET DIC_A5_20='" + changeDeptCode + "' WHERE DIC_A5_10='" + dr["ADDRID"].ToString() + "'";
                    lstCmdText.Add(updateSql);
                }
            }

        }

        #region 矩阵树要用
        /// <summary>
        /// 获取地址信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetAddrInfo()
        {
            DataSet ds = new DataSet();
            string sqlText = string.Empty;
            // Returns every live row with aliased column names and no ordering.
            sqlText = " SELECT DIC_A5_10 AS ADDRID,DIC_A5_20 AS ADDRLAYERCODE,DIC_A5_30 AS ADDRCODE, DIC_A5_40 AS ADDRNAME,DIC_A5_50 AS MEMO,DIC_A5_70 AS CATEGORYCODE1,DIC_A5_80 AS CATEGORYCODE2,";
                          sqlText += " DIC_A5_130 LAYERNAME FROM DIC_A5";
                          sqlText += " WHERE DIC_A5_60='0'";
            ds = DataAccessor.ExecuteDataSet(sqlText.ToString());
            return ds;
        }
        #endregion
        /// <summary>
        /// 验证是否含有资产的方法
        /// </summary>
        /// <param name="AddressId">addressid</param>
        /// <returns></returns>
        public MsResult ValidateIsHasAssetInThisAddress(string AddressId)
        {
            MsResult msResult = new MsResult();
            // A missing id returns -999 with baseMeno1 set to -1.
            if (string.IsNullOrEmpty(AddressId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                msResult.baseMeno1 = "-1";//是否含有IT资产
                msResult.baseMeno2 = AddressId;
                return msResult;
            }

            try
            {
                // Counts asm_A1 rows whose asm_A1_260 equals the address id and whose asm_a1_70 is
                // 0.
                string sql = "select count(*) as quantity from asm_A1 where asm_A1_260='" + AddressId.Replace("'", "''") + "' and asm_a1_70=0 ";
                object obj = DataAccessor.ExecuteScalar(sql);
                if (null != obj)
                {
                    // baseMeno1 holds the raw count as text, e.g. "0" or "12", and resultNum is
                    // left unset on success.
                    msResult.baseMeno1 = obj.ToString();//是否含有资产
                    msResult.baseMeno2 = AddressId;
                }
            }
            catch (Exception ex)
            {
                // A failing query reports -990 and sets baseMeno1 to -1, which callers can tell
                // apart from a real count.
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                msResult.baseMeno1 = "-1";//是否含有IT资产
                msResult.baseMeno2 = AddressId;
            }

            return msResult;
        }

    }
}
