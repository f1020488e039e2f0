/*
 * Reads organisation, class, department and category data by building SQL text, running it through
 * DataAccessor and turning the rows into MsOrgan, MsClass or MsDept objects, DataSets or delimited
 * strings. Integer arguments placed in SQL go through ToSqlInteger, which throws ArgumentException
 * for non-numeric input, while text arguments have single quotes doubled before going inside a
 * literal. The department queries rely on the level code in SYS_A2_30: a descendant's code starts
 * with its ancestor's code, and each level adds four characters. Prefix LIKE matches on that code
 * select subtrees, and LEN limits select depth. The login and role methods only pass their
 * arguments to a new UserBLL and return its result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;

using Callemex.Message;
using Callemex.Utils;
using Callemex;
using System.Web;
using System.Collections;

namespace Callemex.SysOrgan
{
    public partial class SysOrganInterface
    {
        /// <summary>
        /// 根据用户ID获取用户所属单位：userId 用户ID
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public MsOrgan GetOrganByUserId(string userId)
        {
            // An empty or null id returns null, but a valid id with no matching rows returns an
            // empty MsOrgan, so callers must handle both cases.
            if (string.IsNullOrEmpty(userId))
            {
                return null;
            }
            // The object is created before the query, so a user with no linked organisation gets
            // an object whose fields are all unset.
            MsOrgan msOrgan = new MsOrgan();

            StringBuilder strSQL = new StringBuilder();
            // The inner join to SYS_R3 links the user (SYS_R3_10) to an organisation (SYS_R3_20),
            // and only organisations with SYS_A4_60 equal to 0 are kept; the three left joins look
            // up category names without dropping organisations that have no category.
            strSQL.Append(" SELECT SYS_A4_10, SYS_A4_20, SYS_A4_30, SYS_A4_40, SYS_A4_50, SYS_A4_60, SYS_A4_70, ")
             .Append(" SYS_A4_80, SYS_A4_90, SYS_A4_100, SYS_A4_110, SYS_A4_120, SYS_A4_130, SYS_A4_140, ")
             .Append(" SYS_A4_150, SYS_A4_160, SYS_A4_170, SYS_A4_180,")
             .Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ")
             .Append(" FROM SYS_A4 ")
             .Append(" LEFT JOIN BAS_A1 A ON SYS_A4_140 = A.BAS_A1_30 ")
             .Append(" LEFT JOIN BAS_A1 B ON SYS_A4_150 = B.BAS_A1_30 ")
             .Append(" LEFT JOIN BAS_A1 C ON SYS_A4_160 = C.BAS_A1_30 ")
             .Append(" INNER JOIN SYS_R3 D ON D.SYS_R3_20 = SYS_A4_10 ")
             .Append(" WHERE SYS_A4_60 = 0 AND SYS_R3_10 = ").Append(ToSqlInteger(userId, "userId"));
            using (IDataReader iReader = DataAccessor.ExecuteReader(strSQL.ToString()))
            {
                // If the user is linked to several organisations, the same object is overwritten
                // on each row, so the last row returned wins.
                while (iReader.Read())
                {
                    addOrganInfo(ref msOrgan, iReader);
                }
            }
            return msOrgan;
        }

        /// <summary>
        /// Columns SYS_A4_70, SYS_A4_90 to SYS_A4_130, SYS_A4_170 and SYS_A4_180 are selected but not
        /// copied. The category codes are SYS_A4_140 to SYS_A4_160; their names come from the three
        /// BAS_A1 joins and are empty when no category matches.
        /// </summary>
        private void addOrganInfo(ref MsOrgan msOrgan, IDataReader iReader)
        {
            msOrgan.organId = iReader["SYS_A4_10"].ToString();
            msOrgan.organName = iReader["SYS_A4_20"].ToString();
            msOrgan.organCode = iReader["SYS_A4_30"].ToString();
            msOrgan.organBM = iReader["SYS_A4_40"].ToString();
            msOrgan.organDesc = iReader["SYS_A4_50"].ToString();
            msOrgan.organOrder = iReader["SYS_A4_60"].ToString();
            msOrgan.organShortName = iReader["SYS_A4_80"].ToString();
            msOrgan.categoryCode1 = iReader["SYS_A4_140"].ToString();
            msOrgan.categoryCode2 = iReader["SYS_A4_150"].ToString();
            msOrgan.categoryCode3 = iReader["SYS_A4_160"].ToString();
            msOrgan.categoryName1 = iReader["categoryName1"].ToString();
            msOrgan.categoryName2 = iReader["categoryName2"].ToString();
            msOrgan.categoryName3 = iReader["categoryName3"].ToString();
        }
        /// <summary>
        /// 查找所有班级
        /// </summary>
        /// <returns></returns>
        public List<MsClass> GetAllClassInfo()
        {
            // Returns an empty list, not null, when no class rows qualify.
            List<MsClass> listClass = new List<MsClass>();
            // Only rows with SYS_A5_60 = 0 are read, so the effect value copied by addClassInfo is
            // 0 for every returned class.
            string strSQL = " SELECT SYS_A5_10, SYS_A5_20, SYS_A5_30, SYS_A5_40, SYS_A5_50, SYS_A5_60, SYS_A5_70, SYS_A5_80, SYS_A5_90, SYS_A5_100, SYS_A5_110, SYS_A5_120, SYS_A5_130, SYS_A5_140 FROM SYS_A5 WHERE SYS_A5_60 = 0 ";
            using (IDataReader iReader = DataAccessor.ExecuteReader(strSQL))
            {
                MsClass msClass = null;
                while (iReader.Read())
                {
                    // Each row needs its own object; reusing one instance would make every list
                    // entry point to the last row's data.
                    msClass = new MsClass();
                    addClassInfo(ref msClass, iReader);
                    listClass.Add(msClass);
                }
            }
            return listClass;
        }
        /// <summary>
        /// 按ID查找班级
        /// </summary>
        /// <param name="classId">班级ID</param>
        /// <returns></returns>
        public MsClass GetClassInfoById(string classId)
        {
            // Same contract as GetOrganByUserId: null for an empty id, and an empty MsClass when
            // the id matches no row.
            if (string.IsNullOrEmpty(classId))
            {
                return null;
            }
            MsClass msClass = new MsClass();
            // ToSqlInteger throws ArgumentException before any query runs if classId is not a
            // whole number, for example "3a".
            string strSQL = " SELECT SYS_A5_10, SYS_A5_20, SYS_A5_30, SYS_A5_40, SYS_A5_50, SYS_A5_60, SYS_A5_70, SYS_A5_80, SYS_A5_90, SYS_A5_100, SYS_A5_110, SYS_A5_120, SYS_A5_130, SYS_A5_140 FROM SYS_A5 WHERE SYS_A5_60 = 0 AND SYS_A5_10=" + ToSqlInteger(classId, "classId");
            using (IDataReader iReader = DataAccessor.ExecuteReader(strSQL))
            {
                while (iReader.Read())
                {
                    addClassInfo(ref msClass, iReader);
                }
            }
            return msClass;
        }
        /// <summary>
        /// Finds the class linked to a user through SYS_R8, where SYS_R8_10 holds the user id and
        /// SYS_R8_20 the class id; returns null for an empty id, and otherwise an MsClass filled
        /// from the last matching row, or left empty when none match.
        /// </summary>
        public MsClass GetClassInfoByUserId(string userId)
        {
            if (string.IsNullOrEmpty(userId))
            {
                return null;
            }
            MsClass msClass = new MsClass();
            StringBuilder strSQL = new StringBuilder();
            // The join is a LEFT JOIN, but the WHERE test on SYS_R8_10 removes rows without a
            // link, so only linked classes come back.
            strSQL.Append(" SELECT SYS_A5_10, SYS_A5_20, SYS_A5_30, SYS_A5_40, SYS_A5_50, SYS_A5_60, SYS_A5_70, SYS_A5_80, SYS_A5_90, SYS_A5_100, SYS_A5_110, SYS_A5_120, SYS_A5_130, SYS_A5_140 FROM SYS_A5 ")
             .Append(" LEFT JOIN SYS_R8 ON SYS_R8_20 = SYS_A5_10 ")
             .Append(" WHERE SYS_A5_60 = 0 AND SYS_R8_10 = ").Append(ToSqlInteger(userId, "userId"));
            using (IDataReader iReader = DataAccessor.ExecuteReader(strSQL.ToString()))
            {
                while (iReader.Read())
                {
                    addClassInfo(ref msClass, iReader);
                }
            }
            return msClass;
        }

        /// <summary>
        /// Copies six of the fourteen selected columns, SYS_A5_10 to SYS_A5_60, as strings; a
        /// database NULL becomes an empty string through DBNull.ToString.
        /// </summary>
        private void addClassInfo(ref MsClass msClass, IDataReader iReader)
        {
            msClass.classId = iReader["SYS_A5_10"].ToString();
            msClass.className = iReader["SYS_A5_20"].ToString();
            msClass.classDegree = iReader["SYS_A5_30"].ToString();
            msClass.classDesc = iReader["SYS_A5_40"].ToString();
            msClass.classOrder = iReader["SYS_A5_50"].ToString();
            msClass.effect = iReader["SYS_A5_60"].ToString();
        }
        /// <summary>
        /// Returns every DIC_A4 row with no filter, with the columns renamed to id, typeCode, code
        /// and name, so callers must read the aliases rather than the column names.
        /// </summary>
        public DataSet GetCategoryList()
        {
            string strSQL = "SELECT DIC_A4_10 as id, DIC_A4_20 AS typeCode,DIC_A4_30 as code,DIC_A4_40 as name FROM DIC_A4 ";
            return DataAccessor.ExecuteDataSet(strSQL);
        }
        /// <summary>
        /// 获取存放条码位置信息列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetSavePlaceList()
        {
            // Starts as an empty DataSet with no tables; if the query throws, the exception is
            // swallowed and this empty set is returned, so callers should check Tables.Count
            // before reading Tables[0].
            DataSet ds = new DataSet();
            try
            {
                // DIC_A5_10 is exposed as IDCODE, unlike the id alias that GetCategoryList uses
                // for its key column.
                string strSQL = "SELECT DIC_A5_10 as IDCODE, DIC_A5_20 AS typeCode,DIC_A5_30 as code,DIC_A5_40 as name FROM DIC_A5 ";
                ds = DataAccessor.ExecuteDataSet(strSQL);
            }
            catch
            {
            }
            return ds;
        }
        /// <summary>
        /// 函数说明:根据登陆的名和密码验证用户是否存在且合法(大写转成小写)
        /// </summary>
        /// <param name="sLoginName">登陆名</param>
		/// <param name="sPassWord">密码</param>
		/// <param name="sEpass">动态密码</param>
		/// <returns>[0]:用户ID,[1]:登陆名，[2]:姓名，[3]:身份证明,[4]:用户类型,[5]:所属部门,[6]:单位ID,[7]:部门名称,[8]:单位名称,[9]:用户编码</returns>
        public List<string> VerifyUserLoginInfo(string sLoginName, string sPassWord,string sEpass)
        {
            // A new UserBLL is created on each call and its list is returned unchanged, so the
            // element layout in the summary is whatever UserBLL.VerifyUserLoginInfo produces.
            UserBLL userBLL = new UserBLL();
            return userBLL.VerifyUserLoginInfo(sLoginName, sPassWord,sEpass);
        }
        /// <summary>
        /// 函数说明：当前用户是否失效
        /// </summary>
        /// <param name="loginUserName">检测用户名</param>
        /// <returns></returns>
        public bool InefficacyPassword(string loginUserName)
        {
            // Delegates to a new UserBLL instance and returns its answer directly.
            UserBLL userBLL = new UserBLL();
            return userBLL.InefficacyPassword(loginUserName);
        }
        /// <summary>
        /// Passes the user id and type to a new UserBLL and returns the session string it builds,
        /// with no processing here.
        /// </summary>
        public string GetLoginUserSessionInfo(string sUserId, string sUserType)
        {
            UserBLL userBLL = new UserBLL();
            return userBLL.GetLoginUserSessionInfo(sUserId,sUserType);
        }
        /// <summary>
        /// 根据用户ID获取用户角色
        /// </summary>
        /// <param name="sUserId"></param>
        /// <param name="sUserType">账号类型：1表示教师账号，2表示学生账号</param>
        /// <param name="sOrganId"></param>
        /// <returns></returns>
        public string GetRoleIdsByUserId(string sUserId, string sUserType, string sOrganId)
        {
            // This form forwards the id, the account type and the organisation id as separate
            // strings.
            UserBLL userBLL = new UserBLL();
            return userBLL.GetRoleIdsByUserId(sUserId,sUserType,sOrganId);
        }

        /// <summary>
        /// Overload that lets UserBLL take the user's details from a LoginUser object instead of
        /// separate strings.
        /// </summary>
        public string GetRoleIdsByUserId(LoginUser msUser)
        {
            UserBLL userBLL = new UserBLL();
            return userBLL.GetRoleIdsByUserId(msUser);
        }
        /// <summary>
		/// 根据区教育局部门ID获取该区所有学校,包括(小学、初中、高中)
		/// </summary>
		/// <param name="deptId">区教育局部门ID</param>
		/// <returns></returns>
		public DataSet GetDistrictDeptTableById(string deptId)
        {
            // An empty id returns null rather than an empty DataSet.
            if (string.IsNullOrEmpty(deptId)) return null;

            StringBuilder strSQL = new StringBuilder();
            // FrameType chooses the SQL dialect: the BS branch uses substring and the other branch
            // uses mid; apart from that, the two queries are the same.
            if (Callemex.Utils.Common.FrameType == "BS")
            {
                // The subquery takes the first eight characters of the given department's level
                // code, and the outer LIKE returns every department whose code starts with them,
                // the given one included. For example, code 000100020003 gives prefix 00010002,
                // which matches 00010002, 000100020001 and so on. Unlike the sub-department
                // methods, there is no SYS_A2_70 filter here.
                strSQL.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70,")
                      .Append(" SYS_A2_80, SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140, ")
                      .Append(" SYS_A2_150, SYS_A2_160, SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, ")
                      .Append(" SYS_A2_220, SYS_A2_230, SYS_A2_240")
                      .Append(" FROM SYS_A2 WHERE SYS_A2_30 like ")
                      .Append(" (SELECT substring(SYS_A2_30,1,8) as deptShortName FROM SYS_A2 WHERE SYS_A2_10=")
                      .Append(ToSqlInteger(deptId, "deptId")).Append(")+'%'");
            }
            else
            {
                strSQL.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70,")
                      .Append(" SYS_A2_80, SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140, ")
                      .Append(" SYS_A2_150, SYS_A2_160, SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, ")
                      .Append(" SYS_A2_220, SYS_A2_230, SYS_A2_240")
                      .Append(" FROM SYS_A2 WHERE SYS_A2_30 like ")
                      .Append(" (SELECT mid(SYS_A2_30,1,8) as deptShortName FROM SYS_A2 WHERE SYS_A2_10=")
                      .Append(ToSqlInteger(deptId, "deptId")).Append(")+'%'");
            }
            return DataAccessor.ExecuteDataSet(strSQL.ToString());
        }
        /// <summary>
        /// 根据区教育局部门ID获取该区所有学校,包括(小学、初中、高中)
        /// </summary>
        /// <param name="deptId">区教育局部门ID</param>
        /// <returns></returns>
        public DataSet GetDistrictDeptUserTableById(string deptId)
        {
            // Uses the same eight-character prefix rule as GetDistrictDeptTableById, but returns
            // the users of those departments instead of the departments.
            if (string.IsNullOrEmpty(deptId)) return null;

            StringBuilder strSQL = new StringBuilder();
            if (Callemex.Utils.Common.FrameType == "BS")
            {
                // In BS mode the users come from the V_UDP view, which adds department, position
                // and organisation columns.
                strSQL.Append(" SELECT USERID,USERNAME,DEPTID,DEPTNAME,POSTIONID,POSTIONNAME,ORGID,ORGNAME FROM V_UDP WHERE DEPTID IN ")
                      .Append(" (SELECT SYS_A2_10 FROM SYS_A2 WHERE SYS_A2_30 like ")
                      .Append(" (SELECT substring(SYS_A2_30,1,8) as deptShortName FROM SYS_A2 WHERE SYS_A2_10=")
                      .Append(ToSqlInteger(deptId, "deptId")).Append(")+'%')");
            }
            else
            {
                // In the other mode only USERID and USERNAME are returned, joined through SYS_R1
                // (user id in SYS_R1_10, department in SYS_R1_20), so callers cannot rely on the
                // extra columns.
                strSQL.Append(" SELECT SYS_A1_10 AS USERID,SYS_A1_40 AS USERNAME  ")
                      .Append(" FROM (SYS_A1 INNER JOIN SYS_R1 ON SYS_A1.SYS_A1_10=SYS_R1.SYS_R1_10) ")
                      .Append(" WHERE SYS_R1.SYS_R1_20 IN  (SELECT SYS_A2_10 FROM SYS_A2 WHERE SYS_A2_30 like ")
                      .Append(" (SELECT mid(SYS_A2_30,1,8) as deptShortName FROM SYS_A2 WHERE SYS_A2_10=")
                      .Append(ToSqlInteger(deptId, "deptId")).Append(")+'%')");
            }
            return DataAccessor.ExecuteDataSet(strSQL.ToString());
        }

        /// <summary>
		/// 根据指定部门ID获取下级的所有部门:部门ID，部门名称，部门层次码
		/// </summary>
		/// <param name="deptId">指定的部门ID</param>
		/// <returns></returns>
		public string GetAllSubDeptsById(string deptId)
        {
            if (string.IsNullOrEmpty(deptId)) return null;

            // Starts empty, so a department with no matching rows gives an empty string rather
            // than null.
            string result = string.Empty;
            StringBuilder strSQL = new StringBuilder();
            // Matches every department with SYS_A2_70 = 0 whose code starts with the given
            // department's code, which includes the department itself, ordered by SYS_A2_60.
            strSQL.Append(" SELECT SYS_A2_10,SYS_A2_20,SYS_A2_30 FROM SYS_A2 WHERE SYS_A2_70 = 0 AND SYS_A2_30 like")
                  .Append(" (SELECT SYS_A2_30 FROM SYS_A2 WHERE SYS_A2_70 = 0 AND SYS_A2_10 = ").Append(ToSqlInteger(deptId, "deptId")).Append(")+'%' ")
                  .Append(" order by SYS_A2_60 ");
            DataSet dsChild = DataAccessor.ExecuteDataSet(strSQL.ToString());
            if (dsChild != null && dsChild.Tables.Count > 0)
            {
                foreach (DataRow dr in dsChild.Tables[0].Rows)
                {
                    // Each row becomes "id,name,code|"; for two rows the text is
                    // "1,A,0001|2,B,00010001|" before the trailing bar is trimmed.
                    result += dr["SYS_A2_10"].ToString() + "," + dr["SYS_A2_20"].ToString() + "," + dr["SYS_A2_30"].ToString() + "|";
                }
            }
            return result.TrimEnd('|');
        }

        /// <summary>
        /// 根据指定部门ID获取下级的所有部门:部门ID，部门名称，部门层次码
        /// </summary>
        /// <param name="deptId">指定的部门ID</param>
        /// <param name="deptName">名字条件</param>
        /// <returns></returns>
        public string GetAllSubDeptsById(string deptId,string deptName)
        {
            if (string.IsNullOrEmpty(deptId)) return null;

            string result = string.Empty;
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT SYS_A2_10,SYS_A2_20,SYS_A2_30 FROM SYS_A2 WHERE SYS_A2_70 = 0 AND SYS_A2_30 like")
                  .Append(" (SELECT SYS_A2_30 FROM SYS_A2 WHERE SYS_A2_70 = 0 AND SYS_A2_10 = ").Append(ToSqlInteger(deptId, "deptId")).Append(")+'%' ");
            // The name filter is optional; single quotes are doubled, so a name such as a'b
            // becomes a''b inside the literal.
            if (!string.IsNullOrEmpty(deptName))
            {
                // The name test is ANDed with the subtree test, so only sub-departments whose
                // names contain the text are listed.
                strSQL.Append(" AND SYS_A2_20 LIKE '%" + deptName.Replace("'", "''") + "%' ");
            }
            strSQL.Append(" order by SYS_A2_60 ");
            DataSet dsChild = DataAccessor.ExecuteDataSet(strSQL.ToString());
            if (dsChild != null && dsChild.Tables.Count > 0)
            {
                foreach (DataRow dr in dsChild.Tables[0].Rows)
                {
                    result += dr["SYS_A2_10"].ToString() + "," + dr["SYS_A2_20"].ToString() + "," + dr["SYS_A2_30"].ToString() + "|";
                }
            }
            return result.TrimEnd('|');
        }
        /// <summary>
        /// 根据指定部门ID和层级获取下级的所有部门:部门ID，部门名称，部门层次码
        /// </summary>
        /// <param name="deptId">指定的部门ID</param>
        /// <param name="level">层级</param>
        /// <returns></returns>
        public string GetAllSubDeptsByIdAndLevel(string deptId,string level)
        {
            // result is set before the empty-id check, but an empty id still returns null, not an
            // empty string.
            string result = string.Empty;
            if (string.IsNullOrEmpty(deptId)) return null;

            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT SYS_A2_10,SYS_A2_20,SYS_A2_30 FROM SYS_A2 WHERE SYS_A2_70 = 0 AND SYS_A2_30 like")
                  .Append(" (SELECT SYS_A2_30 FROM SYS_A2 WHERE SYS_A2_70 = 0 AND SYS_A2_10 = ").Append(ToSqlInteger(deptId, "deptId")).Append(")+'%' ");
            // Level limits depth through code length: level 2 keeps codes of at most 8 characters
            // and level 3 of at most 12. Leaving level out returns the whole subtree, and a
            // non-integer level throws ArgumentException.
            if (!string.IsNullOrEmpty(level))
            {
                strSQL.Append(" AND LEN(SYS_A2_30)<=" + ToSqlInteger(level, "level") + "*4");
            }
                  strSQL.Append(" order by SYS_A2_60 ");
            DataSet dsChild = DataAccessor.ExecuteDataSet(strSQL.ToString());
            if (dsChild != null && dsChild.Tables.Count > 0)
            {
                foreach (DataRow dr in dsChild.Tables[0].Rows)
                {
                    result += dr["SYS_A2_10"].ToString() + "," + dr["SYS_A2_20"].ToString() + "," + dr["SYS_A2_30"].ToString() + "|";
                }
            }
            return result.TrimEnd('|');
        }
        /// <summary>
        /// 根据指定部门ID和层级获取下级的所有部门:部门ID，部门名称，部门层次码
        /// </summary>
        /// <param name="deptId">指定的部门ID</param>
        /// <param name="level">层级</param>
        /// <param name="isctrlUser">是否控制到所属部门</param>
        /// <param name="categoryCode">性质 0代表公办 1代表私办</param>
        /// <param name="deptName">部门名称</param>
        /// <returns></returns>
        public string GetAllSubDeptsByIdAndLevel(string deptId, string level,string isctrlUser,string categoryCode,string deptName)
        {
            string result = string.Empty;
            // Holds department level codes as keys; it is filled only when deptName is given.
            Hashtable htable = new Hashtable();
            // The logged-in user is only used when isctrlUser is set.
            LoginUser userInfo = Callemex.Utils.Common.GetLoginUser();

            // This null return for an empty id happens after the login user has already been
            // fetched.
            if (string.IsNullOrEmpty(deptId)) return null;

            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT SYS_A2_10,SYS_A2_20,SYS_A2_30 FROM SYS_A2 WHERE SYS_A2_70 = 0 AND SYS_A2_30 like")
                  .Append(" (SELECT SYS_A2_30 FROM SYS_A2 WHERE SYS_A2_70 = 0 AND SYS_A2_10 = ").Append(ToSqlInteger(deptId, "deptId")).Append(")+'%' ");
            // Any non-empty isctrlUser value turns the restriction on, whatever its text.
            if (!string.IsNullOrEmpty(isctrlUser))
            {
                strSQL.Append(" and SYS_A2_30 LIKE ");
                // In SQL Server, substring with start 0 and length 9 returns the first eight
                // characters, so the subtree is narrowed to codes that share their first eight
                // characters with the code of the user's department read from SYS_R1.
                strSQL.Append(" (select substring(sys_a2_30,0,9) from sys_a2 where ");
                strSQL.Append(" sys_a2_10=(select top  1  sys_r1_20 from sys_r1 where sys_r1_10=" + userInfo.UserId + "))+'%'");
            }
            if (!string.IsNullOrEmpty(categoryCode))
            {
                // Narrows the result to codes starting with the code of one department (top 1)
                // whose SYS_A2_150 equals categoryCode; quotes in categoryCode are doubled.
                strSQL.Append(" and SYS_A2_30 LIKE (select top 1 sys_a2_30 from sys_a2 where sys_a2_150='" + categoryCode.Replace("'", "''") + "')+'%'");
            }
            if (!string.IsNullOrEmpty(level))
            {
                // Same depth rule as the four-argument overload: level n allows codes of up to n*4
                // characters.
                strSQL.Append(" AND LEN(SYS_A2_30)<=" + ToSqlInteger(level, "level") + "*4");
            }
            //加上所有学校
            strSQL.Append(" or SYS_A2_30=(select top 1 substring(sys_a2_30,0,5) from sys_a2) ");
            // AND binds tighter than OR, so the OR clause above is an alternative to the whole
            // filter before it. The row whose code equals the first four characters of one SYS_A2
            // code (top 1) is therefore returned even when it fails the subtree, user, category,
            // level or SYS_A2_70 tests.
            strSQL.Append(" order by SYS_A2_60 ");
            DataSet dsChild = DataAccessor.ExecuteDataSet(strSQL.ToString());
            DataTable dtDept = new DataTable();
            // Clone copies the column layout but no rows, giving an empty table with the same
            // shape to fill with the name matches.
            dtDept=dsChild.Tables[0].Clone();
            if (!string.IsNullOrEmpty(deptName))
            {
                StringBuilder strDept = new StringBuilder();
                strDept.Append(" SELECT SYS_A2_30 ");
                strDept.Append(" FROM SYS_A2 ");
                strDept.Append(" WHERE SYS_A2_70 = 0 AND SYS_A2_20 LIKE '%").Append(deptName.Replace("'", "''")).Append("%'");
                // Each department with SYS_A2_70 = 0 whose name contains deptName passes its code
                // to getUpAllDeptCode, which adds codes to htable; Hashtable keys are unique, so a
                // code shared by several matches is listed once.
                using (IDataReader iReader = DataAccessor.ExecuteReader(strDept.ToString()))
                {
                    while (iReader.Read())
                    {
                        //获取当前部门的所涉及的上级部门编号
                        getUpAllDeptCode(iReader["SYS_A2_30"].ToString(), ref htable);
                    }
                }
                string deptCode = string.Empty;
                if (htable != null && htable.Count > 0)
                {
                    foreach (DictionaryEntry dic in htable)
                    {
                        // Builds a quoted list for DataTable.Select; for example, keys 0001 and
                        // 00010002 give '0001','00010002'.
                        deptCode += "'" + dic.Key.ToString().Replace("'", "''") + "',";
                    }
                    deptCode = deptCode.TrimEnd(',');
                }
                // If deptName matched nothing, dtDept stays empty and the method returns an empty
                // string.
                if (!string.IsNullOrEmpty(deptCode))
                {
                    // Select filters the rows the main query already fetched, so a department is
                    // listed only if it passed those filters and its code is in htable.
                    DataRow[] drs = dsChild.Tables[0].Select("SYS_A2_30 in (" + deptCode + ")");
                    foreach (DataRow dr in drs)
                    {
                        // ItemArray copies the values, because a DataRow that belongs to one table
                        // cannot be added to another.
                        dtDept.Rows.Add(dr.ItemArray);
                    }
                }
            }
            else
            {
                // Without a name filter, the fetched table is used as it is.
                dtDept = dsChild.Tables[0];
            }
            if (dtDept != null && dtDept.Rows.Count > 0)
            {
                foreach (DataRow dr in dtDept.Rows)
                {
                    result += dr["SYS_A2_10"].ToString() + "," + dr["SYS_A2_20"].ToString() + "," + dr["SYS_A2_30"].ToString() + "|";
                }
            }
            // Returns the same "id,name,code" entries joined by bars as the other overloads.
            return result.TrimEnd('|');
        }
        /// <summary>
        /// 根据指定部门ID获取下一级的部门及个数
        /// </summary>
        /// <param name="id">指定部门ID</param>
        /// <param name="level">包含层级</param>
        /// <returns></returns>
        public List<MsDept> GetFistSubDeptInfoByIDInLevel(string id, string level)
        {
            // Any exception inside the try, including an ArgumentException from ToSqlInteger for a
            // bad level, is caught and an empty list is returned, so a failure looks the same as a
            // department with no children.
            List<MsDept> listDept = new List<MsDept>();
            try
            {
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ")
                      .Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140  as isParent,SYS_A2_150, SYS_A2_160,")
                      .Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,")
                      .Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ")
                      .Append(" FROM ((((SYS_A2 ")
                      .Append(" LEFT JOIN BAS_A1 A ON SYS_A2.SYS_A2_150 = A.BAS_A1_30) ")
                      .Append(" LEFT JOIN BAS_A1 B ON SYS_A2.SYS_A2_160 = B.BAS_A1_30) ")
                      .Append(" LEFT JOIN BAS_A1 C ON SYS_A2.SYS_A2_170 = C.BAS_A1_30) ")
                      .Append(" LEFT JOIN SYS_A1 D ON SYS_A2.SYS_A2_50 = D.SYS_A1_10)")
                      .Append(" WHERE SYS_A2_70 = '0' ");
                // With no id there is no parent filter, so all departments with SYS_A2_70 = 0 are
                // returned, subject only to the level limit. With an id, the two conditions keep
                // only direct children: codes that start with the parent's code and are exactly
                // four characters longer. For example, parent 0001 gives 00010001 but not
                // 000100010001.
                if (!string.IsNullOrEmpty(id))
                {
                    //指定部门的子部门
                    strSQL.Append(" AND SYS_A2_30 like (select SYS_A2_30 from SYS_A2 where SYS_A2_10='" + id.Replace("'", "''") + "' and SYS_A2_70 = '0')+'%' ");

                    //找出此部门的下一层级的部门
                    strSQL.Append(" AND LEN(SYS_A2_30)=(SELECT LEN(SYS_A2_30)+4 FROM SYS_A2 WHERE SYS_A2_10='" + id.Replace("'", "''") + "') ");
                }
                //进行层级的控制
                if (!string.IsNullOrEmpty(level))
                {
                    // Caps code length at level*4 characters, applied together with the child
                    // filter.
                    strSQL.Append(" AND LEN(SYS_A2_30) <= ").Append(ToSqlInteger(level, "level")).Append("*4");
                }
                strSQL.Append(" order by SYS_A2_60 ");
                using (IDataReader iReader = DataAccessor.ExecuteReader(strSQL.ToString()))
                {
                    MsDept msDept = null;
                    while (iReader.Read())
                    {
                        msDept = new MsDept();
                        // SYS_A2_130 and SYS_A2_180 to SYS_A2_240 are selected but not copied;
                        // SYS_A2_140 is read through its isParent alias into isHasChild.
                        msDept.deptId = iReader["SYS_A2_10"].ToString();
                        msDept.deptName = iReader["SYS_A2_20"].ToString();
                        msDept.deptLevelCode = iReader["SYS_A2_30"].ToString();
                        msDept.deptDesc = iReader["SYS_A2_40"].ToString();
                        msDept.deptManagerId = iReader["SYS_A2_50"].ToString();
                        // managerName comes from the left join to SYS_A1 on SYS_A2_50, so it is
                        // empty when the manager id matches no user.
                        msDept.deptManagerName = iReader["managerName"].ToString();
                        msDept.deptOrder = iReader["SYS_A2_60"].ToString();
                        msDept.effect = iReader["SYS_A2_70"].ToString();
                        msDept.deptCode = iReader["SYS_A2_80"].ToString();
                        msDept.deptShortName = iReader["SYS_A2_90"].ToString();
                        msDept.string1 = iReader["SYS_A2_100"].ToString();
                        msDept.string2 = iReader["SYS_A2_110"].ToString();
                        msDept.string3 = iReader["SYS_A2_120"].ToString();
                        msDept.categoryCode1 = iReader["SYS_A2_150"].ToString();
                        msDept.categoryCode2 = iReader["SYS_A2_160"].ToString();
                        msDept.categoryCode3 = iReader["SYS_A2_170"].ToString();
                        msDept.categoryName1 = iReader["categoryName1"].ToString();
                        msDept.categoryName2 = iReader["categoryName2"].ToString();
                        msDept.categoryName3 = iReader["categoryName3"].ToString();
                        msDept.isHasChild = iReader["isParent"].ToString();
                        listDept.Add(msDept);
                    }
                }
            }
            catch
            {
            }
            return listDept;
        }

        /// <summary>
        /// Parses value as a 64-bit integer with the invariant culture and returns its canonical
        /// text, so only digits and an optional sign reach the SQL. For example, " 42 " becomes
        /// "42" and "-7" stays "-7", while "4.5", "abc" or a number outside the long range throws
        /// ArgumentException naming paramName.
        /// </summary>
        private static string ToSqlInteger(string value, string paramName)
        {
            long number;
            if (!long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                throw new ArgumentException("Value must be an integer.", paramName);
            }
            return number.ToString(CultureInfo.InvariantCulture);
        }
    }
}
