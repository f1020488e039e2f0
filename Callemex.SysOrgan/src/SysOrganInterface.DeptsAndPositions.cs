/*
 * Builds SQL text for the department, position and organ tables, runs it through
 * DataAccessor.ExecuteReader, and copies each returned row into MsDept, MsPosition or MsOrgan
 * objects by column name. Each numeric id spliced into the SQL first passes through toId or
 * toIdList, which reparse it as a long, while the name search doubles single quotes before placing
 * text in a LIKE pattern. The department queries keep rows whose SYS_A2_70 is 0 and share the
 * addDeptInfo mapper, so each of their select lists supplies the managerName, categoryName1 to 3
 * and isParent aliases it reads. Department hierarchy rests on SYS_A2_30 level codes, which the
 * code treats as 4-character segments, so ancestors and descendants are found by prefix.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Globalization;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;

namespace Callemex.SysOrgan
{
    /// <summary>
    /// 组织管理模块接口类
    /// </summary>
    public partial class SysOrganInterface
    {
        #region 部门信息相关接口

        /// <summary>
        /// 取得指定用户的部门信息
        /// </summary>
        /// <param name="userIdStr">用户IDs（逗号分隔）</param>
        /// <returns>部门表信息数据集合</returns>
        public List<MsDept> GetDeptInfoByUserIds(string userIdStr)
        {
            // The list is created up front but only reached for non-empty input; null or empty
            // userIdStr returns null instead of an empty list, unlike GetDeptInfoByIds.
            List<MsDept> lstDeptInfo = new List<MsDept>();

            if (string.IsNullOrEmpty(userIdStr)) { return null; }

            //取得使用数据库类型标示
            string dataBaseType = new ConnectionInfo().GetDataBaseTypeNumber();
            //数据库操作SQL语句处理用变量
            string tempDataBaseType = string.Empty;
            
            // The configured type number picks which SQL text is built below. Type "3" has its
            // own statement; every other type uses the standard one.
            switch (dataBaseType)
            {
                // A type number outside these three cases leaves tempDataBaseType empty, so the
                // ASE comparison below is false and the standard statement is used.
                case "1":
                    tempDataBaseType = "SQL";
                    break;
                case "2":
                    tempDataBaseType = "ORA";
                    break;
                case "3":
                    tempDataBaseType = "ASE";
                    break;
            }

            StringBuilder sbSql = new StringBuilder();

            if (tempDataBaseType.Equals("ASE"))
            {
                // This statement nests each join in parentheses, selects SYS_A2_140 under its own
                // name and sets isParent to an empty literal, so departments read through this
                // branch get an empty isHasChild.
                sbSql.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
                sbSql.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140,SYS_A2_150, SYS_A2_160,");
                sbSql.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
                // managerName here comes from the SYS_A1 row joined through SYS_R1_10, which is
                // the row of the requested user id, not the SYS_A2_50 row that the other
                // department queries join on.
                sbSql.Append(" E.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,");
                sbSql.Append(" B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3,'' as isParent ");
                sbSql.Append(" FROM (((((SYS_A2  ");
                sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A2.SYS_A2_150 = A.BAS_A1_30 )");
                sbSql.Append(" LEFT JOIN BAS_A1 B ON  SYS_A2.SYS_A2_160 = B.BAS_A1_30 )");
                sbSql.Append(" LEFT JOIN BAS_A1 C ON  SYS_A2.SYS_A2_170 = C.BAS_A1_30 )");
                // SYS_R1 links users to departments: SYS_R1_10 is matched against the input ids
                // and SYS_R1_20 against the department id. A user linked to two departments yields
                // two rows, and a department shared by two requested users appears once per user.
                sbSql.Append(" INNER JOIN SYS_R1 D ON D.SYS_R1_20 =  SYS_A2.SYS_A2_10  )");
                sbSql.Append(" INNER JOIN SYS_A1 E ON E.SYS_A1_10 =  D.SYS_R1_10  )");
                // The ids are reparsed by toIdList before being spliced in; a non-numeric or empty
                // item throws here, and because this method has no catch the exception reaches the
                // caller. Example: "12, 7" becomes "12,7".
                sbSql.Append(" WHERE SYS_A2_70 = '0' AND SYS_R1_10 IN (").Append(toIdList(userIdStr)).Append(")");
                sbSql.Append(" order by SYS_A2_60 ");
            }
            else
            {
                // Besides the flat join syntax, this statement compares SYS_A2_70 with the number
                // 0 rather than the text '0' and aliases SYS_A2_140 as isParent, so isHasChild
                // carries the stored value.
                sbSql.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
                sbSql.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140  as isParent,SYS_A2_150, SYS_A2_160,");
                sbSql.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
                sbSql.Append(" E.SYS_A1_40 managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
                sbSql.Append(" FROM SYS_A2 ");
                sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A2_150 = A.BAS_A1_30 ");
                sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A2_160 = B.BAS_A1_30 ");
                sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A2_170 = C.BAS_A1_30 ");
                sbSql.Append(" INNER JOIN SYS_R1 D ON D.SYS_R1_20 = SYS_A2_10 ");
                sbSql.Append(" INNER JOIN SYS_A1 E ON E.SYS_A1_10 = SYS_R1_10 ");
                sbSql.Append(" WHERE SYS_A2_70 = 0 AND SYS_R1_10 IN (").Append(toIdList(userIdStr)).Append(")");
                sbSql.Append(" order by SYS_A2_60 ");
            }

            // The using block disposes the reader even if addDeptInfo throws partway through a
            // row.
            using (IDataReader iReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                MsDept msDept = null;

                while (iReader.Read())
                {
                    // A fresh MsDept per row is needed; reusing one instance would add the same
                    // object repeatedly, leaving every entry equal to the last row.
                    msDept = new MsDept();
                    addDeptInfo(ref msDept, iReader);
                    lstDeptInfo.Add(msDept);
                }
            }

            return lstDeptInfo;
        }

        /// <summary>
        /// 取得指定部门的信息
        /// </summary>
        /// <param name="deptIdString">部门ID列表(,分隔)</param>
        /// <returns>部门信息集合</returns>
        public List<MsDept> GetDeptInfoByIds(string deptIdString)
        {
            // Unlike GetDeptInfoByUserIds, null or empty input falls through and returns this
            // empty list rather than null.
            List<MsDept> lstDeptInfo = new List<MsDept>();

            // Any exception, including a FormatException or OverflowException from toIdList or a
            // database error, is caught and discarded, so the caller receives whatever departments
            // were added before the failure, possibly none.
            try
            {
                if (!string.IsNullOrEmpty(deptIdString))
                {
                    StringBuilder sbSql = new StringBuilder();
                    sbSql.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
                    sbSql.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140  as isParent,SYS_A2_150, SYS_A2_160,");
                    sbSql.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
                    sbSql.Append(" D.SYS_A1_40 managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
                    sbSql.Append(" FROM SYS_A2 ");
                    sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A2_150 = A.BAS_A1_30 ");
                    sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A2_160 = B.BAS_A1_30 ");
                    sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A2_170 = C.BAS_A1_30 ");
                    // The manager name comes from the SYS_A1 row whose SYS_A1_10 equals the
                    // department's SYS_A2_50; the LEFT JOIN keeps departments with no matching
                    // row, and their managerName reads as an empty string.
                    sbSql.Append(" LEFT JOIN SYS_A1 D ON D.SYS_A1_10 = SYS_A2_50");
                    sbSql.Append(" WHERE SYS_A2_70 = 0 AND SYS_A2_10 IN (").Append(toIdList(deptIdString)).Append(")");
                    sbSql.Append(" order by SYS_A2_60 ");

                    using (IDataReader iReader = DataAccessor.ExecuteReader(sbSql.ToString()))
                    {
                        MsDept msDept = null;

                        while (iReader.Read())
                        {
                            msDept = new MsDept();
                            addDeptInfo(ref msDept, iReader);
                            lstDeptInfo.Add(msDept);
                        }
                    }
                }
            }
            catch
            {

            }
            return lstDeptInfo;
        }

        /// <summary>
        /// 取得指定部门的直接上级部门
        /// </summary>
        /// <param name="deptId">部门ID</param>
        /// <returns>部门信息数据集</returns>
        public MsDept GetUpDeptById(string deptId)
        {
            // If a valid id finds no parent row, the caller gets this empty MsDept rather than
            // null; only empty input returns null.
            MsDept msDept = new MsDept();

            if (string.IsNullOrEmpty(deptId)) { return null; }

            try
            {
                if (!string.IsNullOrEmpty(deptId))
                {
                    StringBuilder sbSql = new StringBuilder();
                    sbSql.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
                    sbSql.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140  as isParent,SYS_A2_150, SYS_A2_160,");
                    sbSql.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
                    sbSql.Append(" D.SYS_A1_40 managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
                    sbSql.Append(" FROM SYS_A2 ");
                    sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A2_150 = A.BAS_A1_30 ");
                    sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A2_160 = B.BAS_A1_30 ");
                    sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A2_170 = C.BAS_A1_30 ");
                    sbSql.Append(" LEFT JOIN SYS_A1 D ON D.SYS_A1_10 = SYS_A2_50");
                    sbSql.Append(" WHERE SYS_A2_70 = 0 AND ");
                    // The subquery drops the last four characters of the given department's level
                    // code. In T-SQL a SUBSTRING start of 0 uses up one unit of the length, so for
                    // a 12-character code LEN-3 is 9 and the result is characters 1 to 8. For a
                    // 4-character code it gives an empty string, so only a department with an
                    // empty level code could match.
                    sbSql.Append(" SYS_A2_30 =(SELECT SUBSTRING(SYS_A2_30,0,LEN(SYS_A2_30)-3) FROM SYS_A2 WHERE SYS_A2_10 = ");
                    sbSql.Append(toId(deptId)).Append(")");

                    using (IDataReader iReader = DataAccessor.ExecuteReader(sbSql.ToString()))
                    {
                        // Each row overwrites the same msDept, so if several rows share the parent
                        // code only the last one read is returned.
                        while (iReader.Read())
                        {
                            addDeptInfo(ref msDept, iReader);
                        }
                    }
                }
            }
            catch
            {

            }
            // An exception inside the try, such as a non-numeric deptId rejected by toId, is
            // swallowed and this MsDept is returned as it stood, empty or only partly filled.
            return msDept;
        }

        /// <summary>
        /// 取得指定部门所有下属部门
        /// </summary>
        /// <param name="deptId">部门ID</param>
        /// <returns>部门信息数据集</returns>
        public List<MsDept> GetAllSubDeptInfoById(string deptId)
        {
            // Null or empty deptId returns null, while any exception in the try returns the list
            // gathered so far.
            List<MsDept> lstDeptInfo = new List<MsDept>();

            if (string.IsNullOrEmpty(deptId)) { return null; }

            try
            {
                if (!string.IsNullOrEmpty(deptId))
                {
                    StringBuilder sbSql = new StringBuilder();
                    sbSql.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
                    sbSql.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140  as isParent,SYS_A2_150, SYS_A2_160,");
                    sbSql.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
                    sbSql.Append(" D.SYS_A1_40 managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
                    sbSql.Append(" FROM SYS_A2 ");
                    sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A2_150 = A.BAS_A1_30 ");
                    sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A2_160 = B.BAS_A1_30 ");
                    sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A2_170 = C.BAS_A1_30 ");
                    sbSql.Append(" LEFT JOIN SYS_A1 D ON D.SYS_A1_10 = SYS_A2_50");
                    sbSql.Append(" WHERE SYS_A2_70 = 0 AND ");
                    // The pattern is the department's own level code followed by '%', so the
                    // result includes the department itself and every department whose code starts
                    // with it at any depth, not only direct children. Example: code 0001 matches
                    // 0001, 00010002 and 000100020003.
                    sbSql.Append(" SYS_A2_30 LIKE (SELECT SYS_A2_30 FROM SYS_A2 WHERE SYS_A2_10 = ");
                    sbSql.Append(toId(deptId)).Append(")+'%'");
                    sbSql.Append(" order by SYS_A2_60 ");
                    using (IDataReader iReader = DataAccessor.ExecuteReader(sbSql.ToString()))
                    {
                        MsDept msDept = null;
                        while (iReader.Read())
                        {
                            msDept = new MsDept();
                            addDeptInfo(ref msDept, iReader);
                            lstDeptInfo.Add(msDept);
                        }
                    }
                }
            }
            catch
            {

            }
            // An empty list comes back both when the id parses but nothing matches and when an
            // exception was swallowed.
            return lstDeptInfo;
        }

        /// <summary>
        /// 添加部门数据到MsDept
        /// </summary>
        /// <param name="msDept">MsDept</param>
        /// <param name="iReader">所取得的数据集</param>
        private void addDeptInfo(ref MsDept msDept, IDataReader iReader)
        {
            // Every column is read by name, so each calling query must include these columns and
            // aliases in its select list. ToString turns a database NULL into an empty string, so
            // absent values arrive as "" rather than null.
            msDept.deptId = iReader["SYS_A2_10"].ToString();
            msDept.deptName = iReader["SYS_A2_20"].ToString();
            msDept.deptLevelCode = iReader["SYS_A2_30"].ToString();
            msDept.deptDesc = iReader["SYS_A2_40"].ToString();
            msDept.deptManagerId = iReader["SYS_A2_50"].ToString();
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
            // SYS_A2_180 and SYS_A2_190 are copied as codes only; the queries join BAS_A1 for the
            // first three category codes, so no names exist for these two.
            msDept.categoryCode4 = iReader["SYS_A2_180"].ToString();
            msDept.categoryCode5 = iReader["SYS_A2_190"].ToString();

            msDept.categoryName1 = iReader["categoryName1"].ToString();
            msDept.categoryName2 = iReader["categoryName2"].ToString();
            msDept.categoryName3 = iReader["categoryName3"].ToString();
            // isParent is SYS_A2_140 in most queries but an empty literal in the ASE branch of
            // GetDeptInfoByUserIds.
            msDept.isHasChild = iReader["isParent"].ToString();
        }

        /// <summary>
        /// 添加部门数据到MsDept
        /// </summary>
        /// <param name="msDept">MsDept</param>
        /// <param name="iReader">所取得的数据集</param>
        /// <param name="htRightCode">权限数据集合(Key:部门CODE Value:部门CODE)</param>
        private void addDeptInfo(ref MsDept msDept, IDataReader iReader, Hashtable htRightCode)
        {
            // This overload maps the same columns as the one above except SYS_A2_180 and
            // SYS_A2_190, and adds the permission flag in baseMeno1 from htRightCode.
            msDept.deptId = iReader["SYS_A2_10"].ToString();
            msDept.deptName = iReader["SYS_A2_20"].ToString();
            msDept.deptLevelCode = iReader["SYS_A2_30"].ToString();
            msDept.deptDesc = iReader["SYS_A2_40"].ToString();
            msDept.deptManagerId = iReader["SYS_A2_50"].ToString();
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

            // The flag is keyed on the level code SYS_A2_30, not on the id. A null or empty table
            // grants it to every row; a non-empty table grants it only to listed codes and leaves
            // baseMeno1 as it was for the rest.
            if (htRightCode != null && htRightCode.Count > 0)
            {
                if (htRightCode.ContainsKey(iReader["SYS_A2_30"].ToString()))
                {
                    msDept.baseMeno1 = "1";     //是否有权限（Y/1：有、N/0：无）
                }
            }
            else
            {
                msDept.baseMeno1 = "1";     //是否有权限（Y/1：有、N/0：无）
            }

        }

        /// <summary>
        /// 按部门名称查找部门全部信息
        /// </summary>
        /// <param name="deptName">部门名称</param>
        public List<MsDept> GetDeptInfoByDeptName(string deptName)
        {
            // Works in two passes: first collects the level codes of departments whose name
            // contains deptName and expands each into all its ancestor codes, then loads full rows
            // for that whole set, so matching departments come back together with their active
            // ancestors.
            List<MsDept> listMsDept = new List<MsDept>();
            Hashtable codeHashtable = new Hashtable();
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append(" SELECT SYS_A2_30 ");
            sbSql.Append(" FROM SYS_A2 ");
            // Single quotes are doubled so the name stays inside the string literal; a null name
            // becomes empty, giving '%%', which matches every active department with a non-null
            // name. Characters such as % and _ in deptName still act as LIKE wildcards.
            sbSql.Append(" WHERE SYS_A2_70 = 0 AND SYS_A2_20 LIKE '%").Append((deptName ?? string.Empty).Replace("'", "''")).Append("%'");

            using (IDataReader idr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (idr.Read())
                {
                    // Several matches under one parent share its prefix codes; the hashtable keeps
                    // each code once, so each ancestor is queried once.
                    getUpAllDeptCode(idr["SYS_A2_30"].ToString(), ref codeHashtable);
                }
            }

            string strDeptCodes = string.Empty;

            if (codeHashtable != null && codeHashtable.Count > 0)
            {
                foreach (DictionaryEntry de in codeHashtable)
                {
                    // Each collected code becomes a quoted, escaped literal followed by a comma.
                    // Example: codes 0001 and 00010002 give '0001','00010002' after the trailing
                    // comma is trimmed; hashtable order varies, but the query sorts by SYS_A2_60.
                    strDeptCodes += "'" + de.Key.ToString().Replace("'", "''") + "',";
                }
                strDeptCodes = strDeptCodes.TrimEnd(',');
            }

            // With no name match the set is empty, the second query is skipped and an empty list
            // is returned.
            if (!string.IsNullOrEmpty(strDeptCodes))
            {
                sbSql = new StringBuilder();
                sbSql.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
                sbSql.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140  as isParent,SYS_A2_150, SYS_A2_160,");
                sbSql.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
                sbSql.Append(" D.SYS_A1_40 managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
                sbSql.Append(" FROM SYS_A2 ");
                sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A2_150 = A.BAS_A1_30 ");
                sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A2_160 = B.BAS_A1_30 ");
                sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A2_170 = C.BAS_A1_30 ");
                sbSql.Append(" LEFT JOIN SYS_A1 D ON D.SYS_A1_10 = SYS_A2_50");
                // The codes are already quoted and escaped, so they are concatenated directly; the
                // SYS_A2_70 = 0 filter drops an inactive ancestor even though its code was
                // collected.
                sbSql.Append(" WHERE SYS_A2_70 = 0 AND SYS_A2_30 IN (" + strDeptCodes + ")");
                sbSql.Append(" order by SYS_A2_60 ");
                using (IDataReader idr = DataAccessor.ExecuteReader(sbSql.ToString()))
                {
                    MsDept msDept = null;
                    while (idr.Read())
                    {
                        msDept = new MsDept();
                        addDeptInfo(ref msDept, idr);
                        listMsDept.Add(msDept);
                    }
                }
            }

            return listMsDept;
        }

        /// <summary>
        /// 根据部门Code取得该节点上级及以上所有部门的部门Code
        /// </summary>
        /// <param name="deptCode">部门Code</param>
        /// <param name="codeHashtable">部门Code数据集</param>
        private void getUpAllDeptCode(string deptCode, ref Hashtable codeHashtable)
        {
            // Adds every prefix of deptCode whose length is a multiple of 4, including deptCode
            // itself when its length is one. Example: "000100020003" yields "0001", "00010002" and
            // "000100020003".
            if (!string.IsNullOrEmpty(deptCode))
            {
                string tempDeptCode = string.Empty;
                // Integer division drops a trailing partial segment: a 10-character code gives 2
                // layers, so its 4- and 8-character prefixes are added but not the full code.
                int layerCount = deptCode.Length / 4;
                for (int i = 1; i <= layerCount; i++)
                {
                    tempDeptCode = deptCode.Substring(0, i * 4);

                    // The value is the code itself and only keys are read later; existing keys are
                    // left alone, so repeated calls build up a union of codes.
                    if (!codeHashtable.ContainsKey(tempDeptCode))
                    {
                        codeHashtable[tempDeptCode] = tempDeptCode;
                    }
                }
            }
        }

        /// <summary>
        /// 将ID转换为数值形式的SQL文字
        /// </summary>
        /// <param name="id">ID</param>
        private static string toId(string id)
        {
            // Parsing with NumberStyles.Integer and the invariant culture accepts surrounding
            // whitespace and a leading sign, then prints the value back, so only digits and an
            // optional minus reach the SQL. Example: " 007" becomes "7". Non-numeric text throws
            // FormatException; values beyond the long range throw OverflowException.
            return long.Parse(id, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 将ID列表（逗号分隔）转换为数值形式的SQL文字列表
        /// </summary>
        /// <param name="ids">ID列表（逗号分隔）</param>
        private static string toIdList(string ids)
        {
            // Every item must parse, so empty items from input such as "5,,6" or a trailing comma
            // make toId throw; callers check for null or empty before calling.
            string[] items = ids.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = toId(items[i]);
            }
            // Items are rejoined with bare commas, so "1, 2" becomes "1,2", ready for an SQL IN
            // list.
            return string.Join(",", items);
        }

        #endregion


        #region 职位相关信息接口
        
        /// <summary>
        /// 取得所有职位信息
        /// </summary>
        /// <returns>职位信息集合</returns>
        public List<MsPosition> GetAllPositionInfo()
        {
            // Loads every position whose SYS_A3_60 is '0'; the query has no ORDER BY, so list
            // order is whatever the database returns.
            List<MsPosition> lstPositionInfo = new List<MsPosition>();

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT SYS_A3_10, SYS_A3_20, SYS_A3_30, SYS_A3_40, SYS_A3_50, SYS_A3_60, SYS_A3_70, ");
            sbSql.Append(" SYS_A3_80, SYS_A3_90, SYS_A3_100, SYS_A3_110, SYS_A3_120, SYS_A3_130, SYS_A3_140, ");
            sbSql.Append(" SYS_A3_150, SYS_A3_160, SYS_A3_170,");
            sbSql.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            // This query nests the joins in parentheses and compares with the text '0', whereas
            // the other position queries use flat joins and the number 0.
            sbSql.Append(" FROM (((SYS_A3 ");
            sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A3.SYS_A3_130 = A.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A3.SYS_A3_140 = B.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A3.SYS_A3_150 = C.BAS_A1_30) ");
            sbSql.Append(" WHERE SYS_A3_60 = '0' ");

            using (IDataReader iReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                MsPosition msPosition = null;

                while (iReader.Read())
                {
                    msPosition = new MsPosition();
                    addPositionInfo(ref msPosition, iReader);
                    lstPositionInfo.Add(msPosition);
                }
            }
            return lstPositionInfo;
        }

        /// <summary>
        /// 取得指定职位ID的职位信息
        /// </summary>
        /// <param name="positionId">职位ID</param>
        /// <returns>职位信息MsPosition</returns>
        public MsPosition GetPositionInfoById(string positionId)
        {
            // Null or empty input returns null; a valid id with no active position yields an empty
            // MsPosition, and a non-numeric id makes toId throw to the caller, since there is no
            // catch here.
            if (string.IsNullOrEmpty(positionId))
            {
                return null;
            }

            MsPosition msPosition = new MsPosition();
            
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT SYS_A3_10, SYS_A3_20, SYS_A3_30, SYS_A3_40, SYS_A3_50, SYS_A3_60, SYS_A3_70, ");
            sbSql.Append(" SYS_A3_80, SYS_A3_90, SYS_A3_100, SYS_A3_110, SYS_A3_120, SYS_A3_130, SYS_A3_140, ");
            sbSql.Append(" SYS_A3_150, SYS_A3_160, SYS_A3_170,");
            sbSql.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            sbSql.Append(" FROM SYS_A3 ");
            sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A3_130 = A.BAS_A1_30 ");
            sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A3_140 = B.BAS_A1_30 ");
            sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A3_150 = C.BAS_A1_30 ");
            sbSql.Append(" WHERE SYS_A3_60 = 0 AND SYS_A3_10 = ").Append(toId(positionId));
            using (IDataReader iReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                // The filter selects one id; if several rows came back, each would overwrite the
                // same object, keeping the last.
                while (iReader.Read())
                {
                    addPositionInfo(ref msPosition, iReader);
                }
            }
            return msPosition;
        }

        /// <summary>
        /// 取得指定用户的职位信息
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>职位信息MsPosition</returns>
        public MsPosition GetPositionInfoByUserId(string userId)
        {
            if (string.IsNullOrEmpty(userId))
            {
                return null;
            }

            MsPosition msPosition = new MsPosition();
            
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT SYS_A3_10, SYS_A3_20, SYS_A3_30, SYS_A3_40, SYS_A3_50, SYS_A3_60, SYS_A3_70, ");
            sbSql.Append(" SYS_A3_80, SYS_A3_90, SYS_A3_100, SYS_A3_110, SYS_A3_120, SYS_A3_130, SYS_A3_140, ");
            sbSql.Append(" SYS_A3_150, SYS_A3_160, SYS_A3_170,");
            sbSql.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            sbSql.Append(" FROM SYS_A3 ");
            sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A3_130 = A.BAS_A1_30 ");
            sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A3_140 = B.BAS_A1_30 ");
            sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A3_150 = C.BAS_A1_30 ");
            // SYS_R2 links positions to users: SYS_R2_20 matches the position id and SYS_R2_10 the
            // user id, which is then filtered through the joined SYS_A1 row.
            sbSql.Append(" INNER JOIN SYS_R2 D ON D.SYS_R2_20 = SYS_A3_10 ");
            sbSql.Append(" INNER JOIN SYS_A1 E ON E.SYS_A1_10 = SYS_R2_10 ");
            sbSql.Append(" WHERE SYS_A3_60 = 0 AND SYS_A1_10 = ").Append(toId(userId));
            using (IDataReader iReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                // A user linked to several active positions produces several rows; each overwrites
                // msPosition, so only the last one read is returned, and with no ORDER BY which
                // one that is depends on the database.
                while (iReader.Read())
                {
                    addPositionInfo(ref msPosition, iReader);
                }
            }
            return msPosition;
        }

        /// <summary>
        /// 取得指定职位列表的职位信息
        /// </summary>
        /// <param name="posIdString">职位ID列表</param>
        /// <returns>职位信息集合</returns>
        public List<MsPosition> GetPositionsInfoByIds(string posIdString)
        {
            // Null or empty input returns null; otherwise the result holds one entry per active
            // position found, and ids with no matching row are simply absent.
            if (string.IsNullOrEmpty(posIdString)) return null;

            List<MsPosition> lstPosInfo = new List<MsPosition>();

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT SYS_A3_10, SYS_A3_20, SYS_A3_30, SYS_A3_40, SYS_A3_50, SYS_A3_60, SYS_A3_70, ");
            sbSql.Append(" SYS_A3_80, SYS_A3_90, SYS_A3_100, SYS_A3_110, SYS_A3_120, SYS_A3_130, SYS_A3_140, ");
            sbSql.Append(" SYS_A3_150, SYS_A3_160, SYS_A3_170,");
            sbSql.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            sbSql.Append(" FROM SYS_A3 ");
            sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A3_130 = A.BAS_A1_30 ");
            sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A3_140 = B.BAS_A1_30 ");
            sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A3_150 = C.BAS_A1_30 ");
            // toIdList throws on any non-numeric item, and the exception propagates because this
            // method has no try block.
            sbSql.Append(" WHERE SYS_A3_60 = 0 AND SYS_A3_10 IN (").Append(toIdList(posIdString)).Append(")");
            using (IDataReader iReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                MsPosition msPosition = null;

                while (iReader.Read())
                {
                    msPosition = new MsPosition();
                    addPositionInfo(ref msPosition, iReader);
                    lstPosInfo.Add(msPosition);
                }
            }

            return lstPosInfo;
        }

        /// <summary>
        /// 添加职位信息到MsPosition
        /// </summary>
        /// <param name="msPos">MsPosition</param>
        /// <param name="iReader">所取得的数据集</param>
        private void addPositionInfo(ref MsPosition msPos, IDataReader iReader)
        {
            // SYS_A3_60, SYS_A3_70, SYS_A3_110, SYS_A3_120, SYS_A3_160 and SYS_A3_170 are selected
            // by the queries but not copied here. As in addDeptInfo, NULL columns become empty
            // strings.
            msPos.posId = iReader["SYS_A3_10"].ToString();
            msPos.posName = iReader["SYS_A3_20"].ToString();
            msPos.posCode = iReader["SYS_A3_30"].ToString();
            msPos.posDesc = iReader["SYS_A3_40"].ToString();
            msPos.posOrder = iReader["SYS_A3_50"].ToString();
            msPos.string1 = iReader["SYS_A3_80"].ToString();
            msPos.string2 = iReader["SYS_A3_90"].ToString();
            msPos.string3 = iReader["SYS_A3_100"].ToString();

            // These codes come from SYS_A3_130 to SYS_A3_150, the same columns the queries join to
            // BAS_A1 to produce categoryName1 to 3.
            msPos.categoryCode1 = iReader["SYS_A3_130"].ToString();
            msPos.categoryCode2 = iReader["SYS_A3_140"].ToString();
            msPos.categoryCode3 = iReader["SYS_A3_150"].ToString();
            msPos.categoryName1 = iReader["categoryName1"].ToString();
            msPos.categoryName2 = iReader["categoryName2"].ToString();
            msPos.categoryName3 = iReader["categoryName3"].ToString();
        }

        #endregion


        #region 机构相关信息接口
        
        /// <summary>
        /// 通过部门ID 查询机构信息
        /// </summary>
        /// <param name="deptId">部门ID</param>
        /// <returns>机构信息</returns>
        public MsOrgan GetOrganByDeptId(string deptId)
        {
            // Null or empty input returns null; otherwise a new MsOrgan is returned even when no
            // row matches.
            if (string.IsNullOrEmpty(deptId))
            {
                return null;
            }
             
            MsOrgan organ = new MsOrgan();
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT SYS_A4_10, SYS_A4_20, SYS_A4_30, SYS_A4_40, SYS_A4_50, SYS_A4_60, SYS_A4_70, ");
            sbSql.Append(" SYS_A4_80, SYS_A4_90, SYS_A4_100, SYS_A4_110, SYS_A4_120, SYS_A4_130, SYS_A4_140, ");
            sbSql.Append(" SYS_A4_150, SYS_A4_160, SYS_A4_170, SYS_A4_180,");
            sbSql.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            sbSql.Append(" FROM SYS_A4 ");
            sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A4_140 = A.BAS_A1_30 ");
            sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A4_150 = B.BAS_A1_30 ");
            sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A4_160 = C.BAS_A1_30 ");
            // SYS_R5 links organs to departments: SYS_R5_10 matches the organ id SYS_A4_10, and
            // SYS_R5_20 is compared with the department id.
            sbSql.Append(" INNER JOIN SYS_R5 D ON D.SYS_R5_10 = SYS_A4_10 ");
            sbSql.Append(" WHERE SYS_A4_70 = 0 AND SYS_R5_20 = ").Append(toId(deptId));
            using (IDataReader iReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (iReader.Read())
                {
                    // Each row is passed to addOrganInfo with the same organ instance.
                    addOrganInfo(ref organ, iReader);
                }
            }
            return organ;
        }
        #endregion
    }
}
