/*
 * Turns comma-separated id lists into display names or user ids, and loads user records, for
 * users, organs, departments, positions and classes. Most static methods first check their id list
 * with isIdList, and any table or column names with isSqlName, because those values are pasted
 * directly into SQL text. They then run the query through DataAccessor and join the returned
 * column into one string. Name searches go to the BLL classes, which return XML; for users,
 * buildUserDetailXML can rebuild that XML with related names. GetUserInfoByTypeId picks its SQL
 * dialect from the configured database type number and fills one MsUser per row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Data;
using System.Web.UI.WebControls;

using Callemex.Message;
using Callemex.Utils;

namespace Callemex.SysOrgan
{
	/// <summary>
	/// 组织人员的权限接口
	/// </summary>
	public partial class SysOrganInterface
	{
		/// <summary>
		/// 通过ID字符串获取名称字符串（如IdString="1,2"则获取类似"统计局,发改委"）
		/// </summary>
		/// <param name="sIdstr">ID字符串（格式：1,...,N，且不带单引号）</param>
		/// <param name="eNameType">ID类型</param>
		/// <param name="separator">拼凑名称的分隔符</param>
		/// <returns></returns>
		public static string GetNameStrByIdStr(string sIdstr, NameType eNameType, string separator)
		{
			// A null or empty id string returns an empty string before any SQL is built.
			if (string.IsNullOrEmpty(sIdstr))
				return "";

			// The id string is appended directly into the IN clause, so only text that isIdList
			// accepts is used. For example, "1, 2,-3" is accepted, but "1,,2" or "1;x" returns an
			// empty string.
			if (!isIdList(sIdstr))
				return "";

			string sName = string.Empty;

			// A null or empty separator is replaced by a single space, so names never run
			// together.
			if (string.IsNullOrEmpty(separator))
				separator = " ";

			StringBuilder sbSql = new StringBuilder();

			// Each case reads one name column from one table and filters it on that table's id
			// column. All cases alias the result as NAMES, which the loop below relies on.
			switch (eNameType)
			{
				case NameType.USER:
					sbSql.Append(" SELECT SYS_A1_40 AS NAMES FROM SYS_A1 WHERE SYS_A1_10 IN (").Append(sIdstr).Append(")");
					break;
				case NameType.ORGAN:
					sbSql.Append(" SELECT SYS_A4_20 AS NAMES FROM SYS_A4 WHERE SYS_A4_10 IN (").Append(sIdstr).Append(")");
					break;
				case NameType.DEPT:
					sbSql.Append(" SELECT SYS_A2_20 AS NAMES FROM SYS_A2 WHERE SYS_A2_10 IN (").Append(sIdstr).Append(")");
					break;
				case NameType.POS:
					sbSql.Append(" SELECT SYS_A3_20 AS NAMES FROM SYS_A3 WHERE SYS_A3_10 IN (").Append(sIdstr).Append(")");
					break;
				case NameType.CLASS:
					sbSql.Append(" SELECT SYS_A5_20 AS NAMES FROM SYS_A5 WHERE SYS_A5_10 IN (").Append(sIdstr).Append(")");
					break;
			}

			DataSet ds = new DataSet();
			ds = DataAccessor.ExecuteDataSet(sbSql.ToString());

			if (ds != null)
			{
				// The separator is added after every row except the last, so there is no trailing
				// separator. For example, rows "A" and "B" with separator "," give "A,B". Names
				// come in whatever order the database returns them, because the query has no ORDER
				// BY.
				for (int iRow = 0; iRow < ds.Tables[0].Rows.Count; iRow++)
				{
					if (iRow == ds.Tables[0].Rows.Count - 1)
					{
						sName += ds.Tables[0].Rows[iRow]["NAMES"].ToString();
					}
					else
					{
						sName += ds.Tables[0].Rows[iRow]["NAMES"].ToString() + separator;
					}
				}
			}

			return sName;
		}

		/// <summary>
		/// 通过ID字符串获取名称字符串（如IdString="1,2"则获取类似"统计局,发改委"）
		/// </summary>
		/// <param name="sIdstr">ID字符串（格式：1,...,N，且不带单引号）</param>
		/// <param name="sType">业务授权范围类型（0：按人员（前类型 5:接收人) ,1：按部门（前类型2),2：按职位(前类型3),3：按级别(前类型 4），</param>
		/// <param name="separator">拼凑名称的分隔符</param>
		/// <returns></returns>
		public static string GetNameStrByIdStr(string sIdstr, string sType, string separator)
		{
			// Both the type code and the id string must be non-empty, even for code "9", which
			// does not use the ids.
			if (string.IsNullOrEmpty(sType) || string.IsNullOrEmpty(sIdstr))
				return "";

			string sName = "";

			// Maps the business range codes to NameType: "0" user, "1" department, "2" position,
			// "3" class. There is no code for ORGAN here, and any other code returns an empty
			// string.
			switch (sType)
			{
				case "0":
					sName = SysOrganInterface.GetNameStrByIdStr(sIdstr, NameType.USER, separator);
					break;
				case "1":
					sName = SysOrganInterface.GetNameStrByIdStr(sIdstr, NameType.DEPT, separator);
					break;
				case "2":
					sName = SysOrganInterface.GetNameStrByIdStr(sIdstr, NameType.POS, separator);
					break;
				case "3":
					sName = SysOrganInterface.GetNameStrByIdStr(sIdstr, NameType.CLASS, separator);
					break;
				// Code "9" returns the fixed all-staff label without querying the database.
				case "9":
					sName = "全部人员";
					break;
			}

			return sName;
		}

		/// <summary>
		/// 通过ID字符串获取名称字符串
		/// </summary>
		/// <param name="sTableName">表名</param>
		/// <param name="sIdField">ID字段名</param>
		/// <param name="sNameField">Name字段名</param>
		/// <param name="sIdStr">ID字符串（格式：1,...N，且不带单引号）</param>
		/// <param name="separator">拼凑时的分隔符</param>
		/// <returns>机构/部门/人员名称（多个名称以separator分隔）</returns>
		public static string GetNameStrByIdStr(string sTableName, string sIdField, string sNameField, string sIdStr, string separator)
		{
			string sName = string.Empty;

			if (string.IsNullOrEmpty(sIdStr))
				return string.Empty;
			if (string.IsNullOrEmpty(separator))
			{
				separator = " ";
			}
			// The table and column names are concatenated into the SELECT, so each must start with
			// a letter or underscore and contain only letters, digits, underscores and dots.
			if (!isIdList(sIdStr) || !isSqlName(sTableName) || !isSqlName(sIdField) || !isSqlName(sNameField))
				return string.Empty;
			// Any exception in building, running or joining is caught. The method then returns
			// whatever sName held at that moment.
			try
			{
				StringBuilder sbSql = new StringBuilder();
				sbSql.Append(" SELECT ").Append(sNameField);
				sbSql.Append(" FROM ").Append(sTableName);
				sbSql.Append(" WHERE ").Append(sIdField).Append(" IN (").Append(sIdStr).Append(") ");

				DataSet ds = DataAccessor.ExecuteDataSet(sbSql.ToString());
				if (ds != null)
				{
					for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
					{
						// Unlike the NameType overload, this loop reads the name by its real
						// column name and appends the separator after every row.
						sName += ds.Tables[0].Rows[i][sNameField].ToString() + separator;
					}

					// Convert.ToChar needs a one-character separator. TrimEnd then removes every
					// trailing occurrence of that character, not just the one appended last.
					sName = sName.TrimEnd(Convert.ToChar(separator));
				}
			}
			catch
			{ }
			return sName;
		}

		/// <summary>
		/// 通过业务授权范围类型、业务授权范围机构串、当前机构Id获取相应用户Id字符串
		/// </summary>
		/// <param name="sRangeType">业务授权范围类型</param>
		/// <param name="sRangeIds">业务授权范围机构串</param>
		/// <param name="sOrganId">当前机构Id</param>
		/// <returns>用户Id字符串（使用,分隔）</returns>
		public static string GetUserIdsByRangeType(string sRangeType, string sRangeIds, string sOrganId)
		{
			string sUserIdsStr = string.Empty;

			// Returns an empty string when the range type or range ids are missing, including for
			// code "9".
			if (string.IsNullOrEmpty(sRangeType) || string.IsNullOrEmpty(sRangeIds))
				return string.Empty;

			// sOrganId must also pass isIdList. For codes "0" to "3" it follows "ORGID=" or
			// "SYS_R7_10=", so it must be a single id there, while code "9" places it inside IN
			// and accepts a list.
			if (!isIdList(sRangeIds) || !isIdList(sOrganId))
				return string.Empty;

			StringBuilder sbSql = new StringBuilder();

			// Codes "0", "1" and "2" filter V_UDP on USERID, DEPTID or POSTIONID within the listed
			// ids, always restricted to the given organ.
			switch (sRangeType)
			{
				case "0":
					sbSql.Append(" SELECT USERID FROM V_UDP WHERE USERID IN (").Append(sRangeIds).Append(") AND ORGID=").Append(sOrganId);
					break;
				case "1":
					sbSql.Append(" SELECT USERID FROM V_UDP WHERE DEPTID IN (").Append(sRangeIds).Append(") AND ORGID=").Append(sOrganId);
					break;
				case "2":
					sbSql.Append(" SELECT USERID FROM V_UDP WHERE POSTIONID IN (").Append(sRangeIds).Append(") AND ORGID=").Append(sOrganId);
					break;
				case "3":
					// Code "3" takes users from SYS_R8 whose SYS_R8_20 is one of the listed SYS_A5
					// ids that SYS_R7 links to the given organ through SYS_R7_10.
					sbSql.Append(" SELECT SYS_R8_10 AS USERID FROM SYS_R8 WHERE SYS_R8_20 IN ");
					sbSql.Append(" (SELECT SYS_A5_10 FROM SYS_A5 INNER JOIN SYS_R7 ON SYS_A5_10=SYS_R7_20 ");
					sbSql.Append(" WHERE SYS_A5_10 IN (").Append(sRangeIds).Append(") AND SYS_R7_10=").Append(sOrganId).Append(")");
					break;
				case "9":
					// Code "9" ignores the range ids and returns every USERID of the organ or
					// organs.
					sbSql.Append(" SELECT USERID FROM V_UDP WHERE ORGID IN (").Append(sOrganId).Append(")");
					break;
			}

			DataSet ds = new DataSet();
			ds = DataAccessor.ExecuteDataSet(sbSql.ToString());

			if (ds != null)
			{
				// Each id gets a trailing comma, which is then trimmed. For example, rows 5 and 8
				// give "5,8", and no rows give an empty string.
				for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
				{
					sUserIdsStr += ds.Tables[0].Rows[i]["USERID"].ToString() + ",";
				}
				sUserIdsStr = sUserIdsStr.TrimEnd(',');
			}

			return sUserIdsStr;
		}

		/// <summary>
		/// 绑定DDL（人员DDL包括人员id和人员姓名，部门DDL包括部门id和部门名称）
		/// </summary>
		/// <param name="ddl">存在用于显示人员DDL的下拉框对象</param>
		/// <param name="organId">机构Id</param>
		public static void BindDeptDropDown(ref DropDownList ddl, string organId)
		{
			DeptBLL deptBll = new DeptBLL();
			// The department XML is expected to hold DEPT elements with ID and NAME children,
			// which bindDropDown reads as the value and text of each item.
			string strXml = deptBll.GetAllDeptsByOrganId(organId, "");
			bindDropDown(ref ddl, strXml, "DEPT", "ID", "NAME");
		}

		/// <summary>
		/// 获取对应页面点数据范围的sql
		/// </summary>
		/// <param name="tableName">表名</param>
		/// <param name="tabId">TAB_ID</param>
		/// <returns></returns>
		public static string GetPageDataRangeSQL(string tableName, string tabId)
		{
			return string.Empty;
		}

		/// <summary>
		/// 联想查询对象数据
		/// </summary>
		/// <param name="queryName">待查询值</param>
		/// <param name="nameType">查询类型</param>
		/// <param name="detailSign">是否需要详细信息标志</param>
		/// <param name="matchType">匹配类型</param>
		/// <returns>Xml字符串</returns>
		public string  QueryDataXMLByName(string queryName, Callemex.Utils.NameType nameType, string detailSign,string matchType)
		{
			string queryResult = string.Empty;
			Callemex.Message.LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
			// queryName must not be null, because Trim is called on it directly.
			queryName = queryName.Trim();
			// Enum.Parse accepts an eMatchType member name or a numeric string. Any other value
			// throws an ArgumentException before any query runs.
			Callemex.Utils.eMatchType mt = (eMatchType)Enum.Parse(typeof(eMatchType), matchType);

			// Each NameType is forwarded to the matching eSysType search. A NameType without a
			// case returns an empty string.
			switch (nameType)
			{
				case NameType.POS:
					queryResult = VagueQueryDataByName(queryName, eSysType.BPOS, mt);
					break;
				case NameType.DEPT:
					queryResult = VagueQueryDataByName(queryName, eSysType.BDEPT, mt);
					break;
				case NameType.CLASS:
					queryResult = VagueQueryDataByName(queryName, eSysType.BCLASS, mt);
					break;
				case NameType.ORGAN:
					queryResult = VagueQueryDataByName(queryName, eSysType.BORGAN, mt);
					break;
				case NameType.USER:
					queryResult = VagueQueryDataByName(queryName, eSysType.BUSER, mt);
					// Only user results can be enriched. buildUserDetailXML leaves them unchanged
					// when detailSign is "0".
					queryResult = buildUserDetailXML(queryResult, detailSign);
					break;
			}

			return queryResult;
		}

		/// <summary>
		/// 获取某个部门下所有的子部门
		/// </summary>
		/// <param name="parentDeptId">部门父Id</param>
		/// <returns>Id字符串</returns>
		public static string GetSubDeptIds(string parentDeptId)
		{
			DeptBLL deptBll = new DeptBLL();
			return deptBll.GetAllSubDept(parentDeptId);
		}

		/// <summary>
		/// 获取范围类型的描述
		/// </summary>
		/// <param name="rangeType">范围类型</param>
		/// <returns></returns>
		public static string GetRangeTypeDesc(string rangeType)
		{
			string desc = "";

			// Codes "0" to "7" map to fixed Chinese labels, and any other code, including null,
			// returns an empty string.
			switch (rangeType)
			{
				case "0":
					desc = "按人员";
					break;
				case "1":
					desc = "按部门";
					break;
				case "2":
					desc = "按职位";
					break;
				case "3":
					desc = "按级别";
					break;
				case "4":
					desc = "按工作组";
					break;
				case "5":
					desc = "按条件";
					break;
				case "6":
					desc = "按机构";
					break;
				case "7":
					desc = "全部人员";
					break;
			}

			return desc;
		}

		/// <summary>
		/// 绑定部门DDL
		/// </summary>
		/// <param name="ddl">存储对应部分DDL的下拉框对象</param>
		/// <param name="strXML">Xml字符串</param>
		/// <param name="sNodeName">节点名称</param>
		/// <param name="sTagValue">显示值节点名</param>
		/// <param name="sTagText">显示文本节点名</param>
		private static void bindDropDown(ref DropDownList ddl, string strXML, string sNodeName, string sTagValue, string sTagText)
		{
			// The list is cleared and given a blank first item, so the bound control starts with
			// an empty choice before the parsed entries.
			ddl.Items.Clear();
			ddl.Items.Add(new ListItem("", ""));

			// XElement.Parse throws on malformed XML. Only direct children of the root named
			// sNodeName become items.
			XElement xRootNode = XElement.Parse(strXML);
			var xeleList = from eNode in xRootNode.Elements(sNodeName)
						   select eNode;
			foreach (XElement xele in xeleList)
			{
				// The ListItem constructor takes text first and then value, so sTagText supplies
				// the shown text and sTagValue the stored value. A missing child element makes
				// Element return null, and reading Value then throws.
				ListItem li = new ListItem(xele.Element(sTagText).Value, xele.Element(sTagValue).Value);
				ddl.Items.Add(li);
			}

			xRootNode = null;
		}

		/// <summary>
		/// 构建人员yyxml信息
		/// </summary>
		/// <param name="strXML"></param>
		/// <returns></returns>
		private static string buildUserDetailXML(string strXML, string detailSign)
		{
			// An empty search result, or detailSign "0", returns the input XML unchanged.
			if (string.IsNullOrEmpty(strXML) || detailSign == "0")
				return strXML;

			XElement xRootNode = XElement.Parse(strXML);
			var xeleList = from eUser in xRootNode.Elements("USER")
						   select eUser;

			// Builds a new USERS document rather than editing the parsed one. Each USER element
			// keeps USERID and USERNAME from the search result.
			StringBuilder sbUserXml = new StringBuilder(@"<USERS>");
			MsUser msUser = null;
			foreach (XElement xele in xeleList)
			{
				// A fresh MsUser is created per user with only userId set. The organ, department,
				// position and class names below are then read from its rel properties.
				msUser = new MsUser();
				msUser.userId = xele.Element("USERID").Value;
				sbUserXml.Append(@"<USER><USERID>").Append(xele.Element("USERID").Value).Append("</USERID>");
				// Text values are wrapped in CDATA sections, while USERID is written as plain
				// element text.
				sbUserXml.Append(@"<USERNAME><![CDATA[").Append(xele.Element("USERNAME").Value).Append("]]></USERNAME>");
				sbUserXml.Append(@"<ORGANNAME><![CDATA[").Append(msUser.relOrganName).Append("]]></ORGANNAME>");
				sbUserXml.Append(@"<DEPTNAME><![CDATA[").Append(msUser.relDeptName).Append("]]></DEPTNAME>");
				sbUserXml.Append(@"<POSNAME><![CDATA[").Append(msUser.relPosName).Append("]]></POSNAME>");
				sbUserXml.Append(@"<CLASSNAME><![CDATA[").Append(msUser.relClassName).Append("]]></CLASSNAME>");
				sbUserXml.Append(@"</USER>");
			}

			sbUserXml.Append(@"</USERS>");

			msUser = null;
			xRootNode = null;

			return sbUserXml.ToString();
		}

		/// <summary>
		/// 模糊查询人员和机构等信息
		/// </summary>
		/// <param name="queryName">待查询信息值</param>
		/// <param name="sysType">系统类型</param>
		/// <param name="matchType">匹配类型</param>
		/// <returns></returns>
		private string VagueQueryDataByName(string queryName, eSysType sysType, eMatchType matchType)
		{
			string queryResult = string.Empty;
			string mt = string.Empty;

			// ALL is passed to the BLL methods as "0" and START as "1". Any other match type is
			// passed as an empty string.
			if (matchType == eMatchType.ALL)
			{
				mt = "0";
			}
			else if (matchType == eMatchType.START)
			{
				mt = "1";
			}


			// Each system type creates its own BLL object and returns that object's XML. A type
			// without a case returns an empty string.
			switch (sysType)
			{
				case eSysType.BORGAN:
					OrganBLL organBll = new OrganBLL();
					queryResult = organBll.GetOrganXMLByName(queryName, mt);
					break;
				case eSysType.BDEPT:
					DeptBLL deptBll = new DeptBLL();
					queryResult = deptBll.GetDeptXMLByName(queryName, mt);
					break;
				case eSysType.BUSER:
					UserBLL userBll = new UserBLL();
					queryResult = userBll.GetUserXMLByName(queryName, mt);
					break;
				case eSysType.BPOS:
					PosBLL posBll = new PosBLL();
					queryResult = posBll.GetPosXMLByName(queryName, mt);
					break;
				case eSysType.BCLASS:
					ClassBLL classBll = new ClassBLL();
					queryResult = classBll.GetClassXMLByName(queryName, mt);
					break;
			}

			return queryResult;
		}

		/// <summary>
		/// 通过名称类型、id串获取人员对象集
		/// </summary>
		/// <param name="eNameType">名称类型</param>
		/// <param name="idString">id串</param>
		/// <returns></returns>
		public List<MsUser> GetUserInfoByTypeId(NameType eNameType, string idString)
		{
			List<MsUser> msUsers = new List<MsUser>();

			// An empty id string returns null, while an id string that fails isIdList returns an
			// empty list, so callers see two different results.
			if (string.IsNullOrEmpty(idString))
				return null;

			if (!isIdList(idString))
				return msUsers;

			StringBuilder sbSql = new StringBuilder();
			// The configured database type number selects the SQL dialect: "1" SQL, "2" ORA, "3"
			// ASE. Any other number leaves dbType empty, and none of the branches below add SQL.
			string type = new ConnectionInfo().GetDataBaseTypeNumber();
			string dbType = string.Empty;
			switch (type)
			{
				case "1":
					dbType = "SQL";
					break;
				case "2":
					dbType = "ORA";
					break;
				case "3":
					dbType = "ASE";
					break;
			}

			if (dbType.Equals("SQL"))
			{
				switch (eNameType)
				{
					case NameType.ORGAN:
						sbSql.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
						sbSql.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, ");
						sbSql.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210, ");
						sbSql.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
						// BAS_A1 is joined three times, as A, B and C, to look up a name for each
						// of SYS_A1_250, SYS_A1_260 and SYS_A1_270. Because these are left joins,
						// a user with no match still appears, with null category names.
						sbSql.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
						sbSql.Append(" FROM SYS_A1 INNER JOIN SYS_R3 ON SYS_A1_10 = SYS_R3_10 ");
						sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A1_250 = A.BAS_A1_30 ");
						sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A1_260 = B.BAS_A1_30 ");
						sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A1_270 = C.BAS_A1_30 ");
						// Only SYS_A1 rows whose SYS_A1_90 is 0 are returned. For organ,
						// department, position and class, users are found through the relation
						// tables SYS_R3, SYS_R1, SYS_R2 and SYS_R8, whose _20 column holds the
						// listed ids.
						sbSql.Append(" WHERE SYS_A1_90 = 0 AND SYS_R3_20 IN (").Append(idString).Append(")");
						break;
					case NameType.DEPT:
						sbSql.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
						sbSql.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, ");
						sbSql.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210, ");
						sbSql.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
						sbSql.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
						sbSql.Append(" FROM SYS_A1 INNER JOIN SYS_R1 ON SYS_A1_10 = SYS_R1_10 ");
						sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A1_250 = A.BAS_A1_30 ");
						sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A1_260 = B.BAS_A1_30 ");
						sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A1_270 = C.BAS_A1_30 ");
						// A user linked to two of the listed ids matches two relation rows, and so
						// becomes two MsUser entries.
						sbSql.Append(" WHERE SYS_A1_90 = 0 AND SYS_R1_20 IN (").Append(idString).Append(")");
						break;
					case NameType.POS:
						sbSql.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
						sbSql.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, ");
						sbSql.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210, ");
						sbSql.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
						sbSql.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
						sbSql.Append(" FROM SYS_A1 INNER JOIN SYS_R2 ON SYS_A1_10 = SYS_R2_10 ");
						sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A1_250 = A.BAS_A1_30 ");
						sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A1_260 = B.BAS_A1_30 ");
						sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A1_270 = C.BAS_A1_30 ");
						sbSql.Append(" WHERE SYS_A1_90 = 0 AND SYS_R2_20 IN (").Append(idString).Append(")");
						break;
					case NameType.CLASS:
						sbSql.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
						sbSql.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, ");
						sbSql.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210, ");
						sbSql.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
						sbSql.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
						sbSql.Append(" FROM SYS_A1 INNER JOIN SYS_R8 ON SYS_A1_10 = SYS_R8_10 ");
						sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A1_250 = A.BAS_A1_30 ");
						sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A1_260 = B.BAS_A1_30 ");
						sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A1_270 = C.BAS_A1_30 ");
						sbSql.Append(" WHERE SYS_A1_90 = 0 AND SYS_R8_20 IN (").Append(idString).Append(")");
						break;
					case NameType.USER:
						sbSql.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
						sbSql.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, ");
						sbSql.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210, ");
						sbSql.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
						sbSql.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
						sbSql.Append(" FROM SYS_A1 ");
						sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A1_250 = A.BAS_A1_30 ");
						sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A1_260 = B.BAS_A1_30 ");
						sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A1_270 = C.BAS_A1_30 ");
						// The user case has no relation join and filters SYS_A1_10 directly.
						sbSql.Append(" WHERE SYS_A1_90 = 0 AND SYS_A1_10 IN (").Append(idString).Append(")");
						break;
				}
			}
			else if (dbType.Equals("ASE"))
			{
				// The ASE branch uses the same columns, joins and filters as the SQL branch. It
				// nests each join in parentheses, qualifies join columns with table names, and
				// compares SYS_A1_90 to the string '0'.
				switch (eNameType)
				{
					case NameType.ORGAN:
						sbSql.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
						sbSql.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, ");
						sbSql.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210, ");
						sbSql.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
						sbSql.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
						sbSql.Append(" FROM ((((SYS_A1 INNER JOIN SYS_R3 ON SYS_A1.SYS_A1_10 = SYS_R3.SYS_R3_10) ");
						sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A1.SYS_A1_250 = A.BAS_A1_30) ");
						sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A1.SYS_A1_260 = B.BAS_A1_30) ");
						sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A1.SYS_A1_270 = C.BAS_A1_30) ");
						sbSql.Append(" WHERE SYS_A1_90 = '0' AND SYS_R3_20 IN (").Append(idString).Append(")");
						break;
					case NameType.DEPT:
						sbSql.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
						sbSql.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, ");
						sbSql.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210, ");
						sbSql.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
						sbSql.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
						sbSql.Append(" FROM ((((SYS_A1 INNER JOIN SYS_R1 ON SYS_A1.SYS_A1_10 = SYS_R1.SYS_R1_10) ");
						sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A1.SYS_A1_250 = A.BAS_A1_30) ");
						sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A1.SYS_A1_260 = B.BAS_A1_30) ");
						sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A1.SYS_A1_270 = C.BAS_A1_30) ");
						sbSql.Append(" WHERE SYS_A1_90 = '0' AND SYS_R1_20 IN (").Append(idString).Append(")");
						break;
					case NameType.POS:
						sbSql.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
						sbSql.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, ");
						sbSql.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210, ");
						sbSql.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
						sbSql.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
						sbSql.Append(" FROM ((((SYS_A1 INNER JOIN SYS_R2 ON SYS_A1.SYS_A1_10 = SYS_R2.SYS_R2_10) ");
						sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A1.SYS_A1_250 = A.BAS_A1_30) ");
						sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A1.SYS_A1_260 = B.BAS_A1_30) ");
						sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A1.SYS_A1_270 = C.BAS_A1_30) ");
						sbSql.Append(" WHERE SYS_A1_90 = '0' AND SYS_R2_20 IN (").Append(idString).Append(")");
						break;
					case NameType.CLASS:
						sbSql.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
						sbSql.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, ");
						sbSql.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210, ");
						sbSql.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
						sbSql.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
						sbSql.Append(" FROM ((((SYS_A1 INNER JOIN SYS_R8 ON SYS_A1.SYS_A1_10 = SYS_R8.SYS_R8_10) ");
						sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A1.SYS_A1_250 = A.BAS_A1_30) ");
						sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A1.SYS_A1_260 = B.BAS_A1_30) ");
						sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A1.SYS_A1_270 = C.BAS_A1_30) ");
						sbSql.Append(" WHERE SYS_A1_90 = '0' AND SYS_R8_20 IN (").Append(idString).Append(")");
						break;
					case NameType.USER:
						sbSql.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
						sbSql.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, ");
						sbSql.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210, ");
						sbSql.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
						sbSql.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
						sbSql.Append(" FROM (((SYS_A1 ");
						sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A1.SYS_A1_250 = A.BAS_A1_30) ");
						sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A1.SYS_A1_260 = B.BAS_A1_30) ");
						sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A1.SYS_A1_270 = C.BAS_A1_30) ");
						sbSql.Append(" WHERE SYS_A1_90 = '0' AND SYS_A1_10 IN (").Append(idString).Append(")");
						break;
				}
			}
			else if (dbType.Equals("ORA"))
			{ 
			
			} 


			// One reader serves the whole result. Rows are turned into objects while it stays
			// open.
			IDataReader reader = DataAccessor.ExecuteReader(sbSql.ToString());
			try
			{
				MsUser msUser = null;
				while (reader.Read())
				{
					// A new MsUser is created for each row and filled from the reader's current
					// row before being added, so no two list entries share an object.
					msUser = new MsUser();
					addUserInfo(ref msUser, reader);
					msUsers.Add(msUser);
				}
			}
			finally
			{
				// The reader is disposed in finally, so it is closed even when filling a user
				// throws.
				if (reader != null)
					reader.Dispose();
			}

			return msUsers;
		}

		/// <summary>
		/// 判断是否为逗号分隔的数字Id串
		/// </summary>
		/// <param name="idStr">Id串</param>
		/// <returns></returns>
		private static bool isIdList(string idStr)
		{
			// Accepts one or more integers, each with an optional minus sign and surrounding
			// whitespace, separated by commas. Null, empty text, empty entries and any other
			// character are rejected.
			return idStr != null && Regex.IsMatch(idStr, @"^\s*-?\d+\s*(,\s*-?\d+\s*)*$");
		}

		/// <summary>
		/// 判断是否为合法的表名或字段名
		/// </summary>
		/// <param name="name">表名或字段名</param>
		/// <returns></returns>
		private static bool isSqlName(string name)
		{
			// For example, "SYS_A1" and "dbo.SYS_A1" pass, while "1ABC", "A B" or any quote fails.
			return name != null && Regex.IsMatch(name, @"^[A-Za-z_][A-Za-z0-9_\.]*$");
		}
	}

	
}
