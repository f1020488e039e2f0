/*
 * Reads and writes equipment directory rows in table dic_a7 and their provider links in dic_a8,
 * building SQL text and handing it to DataAccessor. Ids from callers pass through ToIdList, which
 * accepts only comma-separated integers, and free text has its single quotes doubled before it
 * goes into a literal. AddNewDirectory sends a save to AddDirectory when str10 is empty and to
 * updateDirectory otherwise, first running CheckProvider when type is "Add". Deleting a directory
 * only sets dic_a7_120 to 1, and the reads here keep rows whose dic_a7_120 is 0.
 * CopyMingluToBuyDetailTab copies chosen directory rows into BUY_B2 and their linked providers
 * into BUY_B3.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Interface;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// Implements IDirectory. It holds no instance state, so every method builds its SQL from its
    /// arguments alone.
    /// </summary>
    public   class DirectorySQL : IDirectory 
    {
        /// <summary>
        /// 根据条件、供应商、供应商类型、物料类型获取设备名录
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public DataSet GetConditionDirectoryDAL(MsNameList ms)
        {
            // Stays empty when no category filter is given, so the name filter alone applies.
            string machineStr = string.Empty;
            DataSet directorySet = new DataSet();
            if (!string.IsNullOrEmpty(ms.str30))
            {
                // str30 may hold several category ids, e.g. "3,5" gives " and dic_a7_30 in(3,5)".
                // A non-numeric part makes ToIdList throw ArgumentException before any query runs.
                machineStr = " and dic_a7_30 in(" + ToIdList(ms.str30) + ")";
            }
            // A null str40 becomes an empty pattern, so LIKE '%%' matches every non-null name. The
            // left join adds the category name from dic_a4 as categoryname, and only rows with
            // dic_a7_120 = '0' are returned.
            string sql = "select * ,A.dic_a4_40 as categoryname from dic_a7 left join  dic_a4 A on dic_a4_10=dic_a7_30 where  dic_a7_40 like '%'+'" + (ms.str40 ?? string.Empty).Replace("'", "''") + "'+'%'and dic_a7_120='0'" + machineStr;
            try
            {
                directorySet = DataAccessor.ExecuteDataSet(sql);
            }
            catch (Exception ex)
            {
                // Any failure from the query reaches the caller as an exception, not as an empty
                // DataSet.
                throw ex;
            }
            return directorySet;
        }
        /// <summary>
        /// 删除设备名录
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public MsResult DeleteDirectoryDAL(MsNameList ms)
        {
            MsResult msResult = new MsResult();
            // Stays false unless the update reports at least one changed row.
            msResult.resultBool = false;
            try
            {
                // Marks the row deleted instead of removing it, so its dic_a8 links stay in place.
                // An invalid id throws inside the try and is reported through the catch below.
                string sql = " update dic_a7 set dic_a7_120=1  where dic_a7_10=" + ToIdList(ms.str10);
                if (0 < DataAccessor.ExecuteNonQuery(sql))
                {
                    msResult.resultBool = true;
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    // resultNum is "1" on failure as well as on success, so callers must tell the
                    // two apart by resultBool or resultMsg.
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception e)
            {
                // -990 marks any exception, including a rejected id, with the exception text as
                // the message.
                msResult.resultNum = "-990";
                msResult.resultMsg = e.Message;
            }
            return msResult;
        }
        /// <summary>
        /// 获取设备名录
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public MsNameList GetDirectoryMessageDAL(MsNameList ms)
        {
            // Looks up a single live row by id. If several rows matched, the order by dic_a7_110
            // would decide which one is read, since only the first row is used.
            string sql = "select * ,A.dic_a4_40 as categoryname from dic_a7 left join dic_a4 A on dic_a4_10=dic_a7_30 where  dic_a7_10=" + ToIdList(ms.str10) +" and dic_a7_120=0 order by dic_a7_110 asc";
            try
            {
                using (IDataReader reader = DataAccessor.ExecuteReader(sql))
                {
                    // When nothing matches, the passed object is returned unchanged, so callers
                    // cannot tell a miss from a hit by the return value alone.
                    if (reader.Read())
                    {
                        // Overwrites the caller's object in place. Only these fields are filled;
                        // str120 and str180 through str320 keep whatever the caller put there.
                        ms.str10 = reader["dic_a7_10"].ToString();
                        ms.str20 = reader["dic_a7_20"].ToString();
                        ms.str30 = reader["dic_a7_30"].ToString();
                        ms.str30Name = reader["categoryname"].ToString();
                        ms.str40 = reader["dic_a7_40"].ToString();
                        ms.str50 = reader["dic_a7_50"].ToString();
                        ms.str60 = reader["dic_a7_60"].ToString();
                        ms.str70 = reader["dic_a7_70"].ToString();
                        ms.str80 = reader["dic_a7_80"].ToString();
                        ms.str90 = reader["dic_a7_90"].ToString();
                        ms.str100 = reader["dic_a7_100"].ToString();
                        ms.str110 = reader["dic_a7_110"].ToString();
                        ms.str130 = reader["dic_a7_130"].ToString();
                        ms.str140 = reader["dic_a7_140"].ToString();
                        ms.str150 = reader["dic_a7_150"].ToString();
                        ms.str160 = reader["dic_a7_160"].ToString();
                        ms.str170 = reader["dic_a7_170"].ToString();
                        ms.str330 = reader["dic_a7_330"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return ms;
        }
        
        /// <summary>
        /// 根据名录Id获取供应商
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public List<string> GetMsPNameRel(string Id)
        {
            // Returns three comma-joined strings in a fixed order: directory ids from the link
            // rows, provider ids, then provider names. For two links of directory 7 to providers 3
            // and 9 the result is "7,7", "3,9" and the two names joined by a comma.
            List<string> reList = new List<string>();
            string providerId=string.Empty;
            string providerName =string.Empty;
            string relId=string.Empty;
            try
            {
                string sql = "select dic_a8_10,dic_a8_20 as providerId, A.pvd_a1_20 as providerName from dic_a8 left join pvd_a1 A on pvd_a1_10=dic_a8_20 where dic_a8_10=" + ToIdList(Id);
                using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(sql))
                {
                    // Every link row adds one entry and a trailing comma to each of the three
                    // strings, keeping them aligned position by position.
                    while (reader.Read())
                    {
                        relId += reader["dic_a8_10"].ToString() + ",";
                        providerId += reader["providerId"].ToString() + ",";
                        providerName += reader["providerName"].ToString() + ",";
                    }
                }
                relId = relId.TrimEnd(',');
                providerId = providerId.TrimEnd(',');
                providerName = providerName.TrimEnd(',');
                // No links gives three empty strings.
                reList.Add(relId);
                reList.Add(providerId);
                reList.Add(providerName);
            }
            catch
            {
            }
            return reList;
        }

        /// <summary>
        /// 添加设备名录
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public MsResult AddNewDirectory(MsNameList ms, string type)
        {
            MsResult msResult = new MsResult();
            // A null request is rejected with -999 before any database work.
            if (null == ms)
            {
                //缺少参数
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            // No id means a new directory; an id means the existing row is rewritten.
            if (string.IsNullOrEmpty(ms.str10))
            {
                //添加
                    msResult = AddDirectory(ms);
            }
            else
            {
                // Any type other than "Add" rewrites the row and replaces its whole provider list.
                if (type != "Add")
                {
                    //修改
                    msResult = updateDirectory(ms, type);
                }
                else
                {
                    // With type "Add" and an existing id, the new providers are added to the
                    // current links, but only if none of them is linked already.
                    MsProviderNameRel provRel = ms.provRel;
                    string providerId = null != provRel ? provRel.str20 : "";
                    // CheckProvider returns true when its own query fails, so a provider list that
                    // ToIdList rejects does not block the save here.
                    bool check = CheckProvider(providerId, ms.str10);
                    if (check)
                    {
                        msResult = updateDirectory(ms, type);
                    }
                    else
                    {
                        msResult.resultNum = "-999";
                        msResult.resultMsg = "供应商已经存在!";
                        return msResult;
                    }
                }
            }
            return msResult;
        }

        /// <summary>
        /// 更新设备名录
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        private MsResult updateDirectory(MsNameList ms, string type)
        {
            // Every field written below with a direct Replace call must be non-null, or the
            // NullReferenceException ends in the catch as -990. Fields passed through EscapeText
            // accept null and write an empty string.
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            MsResult msResult = new MsResult();
            try
            {
                List<string> arrSql = new List<string>();
                StringBuilder sb = new StringBuilder();
                string primaryKey = ms.str10;
                string[] fieldSQLStr = SessionExt.GetSysFieldSQL("dic_a7");
                if (null != ms)
                {
                    
                    // Each text value has its single quotes doubled, so "it's" is stored through
                    // the literal 'it''s'.
                    sb.Append(" UPDATE dic_a7 SET dic_a7_20='" + ms.str20.Replace("'", "''") + "',"); 
                    sb.Append("dic_a7_30='" + EscapeText(ms.str30) + "', "); 
                    sb.Append(" dic_a7_40='" + ms.str40.Replace("'", "''") + "'," + "dic_a7_50='" + ms.str50.Replace("'", "''") + "',");
                    sb.Append(" dic_a7_60='" + ms.str60.Replace("'", "''") + "',");
                    // An empty str70 leaves the stored value of dic_a7_70 as it is instead of
                    // blanking it.
                    if (!string.IsNullOrEmpty(ms.str70))
                    {
                        sb.Append(" dic_a7_70='" + ms.str70.Replace("'", "''") + "',");
                    }

                    sb.Append(" dic_a7_80='" + ms.str80.Replace("'", "''") + "'," + "dic_a7_90='" + ms.str90.Replace("'", "''") + "',");
                    sb.Append(" dic_a7_100='" + ms.str100.Replace("'", "''") + "' ," + "dic_a7_110='" + ms.str110.Replace("'", "''") + "',");

                    sb.Append(" dic_a7_130='" + ms.str130.Replace("'", "''") + "' ," + "dic_a7_140='" + ms.str140.Replace("'", "''") + "'," + "dic_a7_150='" + ms.str150.Replace("'", "''") + "',");

                    sb.Append(" dic_a7_160='" + ms.str160.Replace("'", "''") + "'," + "dic_a7_170='" + ms.str170.Replace("'", "''") + "' ,");
                    sb.Append(" dic_a7_180='" + ms.str180.Replace("'", "''") + "'," + "dic_a7_190='" + ms.str190.Replace("'", "''") + "' ,");
                    sb.Append(" dic_a7_200='" + ms.str200.Replace("'", "''") + "'," + "dic_a7_210='" + ms.str210.Replace("'", "''") + "' ,");
                    sb.Append(" dic_a7_220='" + ms.str220.Replace("'", "''") + "',");
                    sb.Append(" dic_a7_230='" + ms.str230.Replace("'", "''") + "'," + "dic_a7_240='" + ms.str240.Replace("'", "''") + "',");
                    sb.Append(" dic_a7_250='" + ms.str250.Replace("'", "''") + "'," + "dic_a7_260='" + ms.str260.Replace("'", "''") + "' ,");
                    sb.Append(" dic_a7_270='" + ms.str270.Replace("'", "''") + "'," + "dic_a7_280='" + EscapeText(ms.str280) + "' ,");
                    sb.Append(" dic_a7_290='" + EscapeText(ms.str290) + "'," + "dic_a7_300='" + EscapeText(ms.str300) + "'," + "dic_a7_310='" + EscapeText(ms.str310) + "'," + "dic_a7_320='" + EscapeText(ms.str320) + "', ");

                    sb.Append(" dic_a7_330='" + ms.str330.Replace("'", "''") + "'," + "dic_a7_340='" + ms.str340.Replace("'", "''") + "' ,");
                    sb.Append(" dic_a7_350='" + ms.str350.Replace("'", "''") + "'," + "dic_a7_360='" + ms.str360.Replace("'", "''") + "' ,");
                    sb.Append(" dic_a7_370='" + ms.str370.Replace("'", "''") + "'," + "dic_a7_380='" + ms.str380.Replace("'", "''") + "' ");

                    // The row to update is chosen by the id validated through ToIdList.
                    sb.Append(" where dic_a7_10=" + ToIdList(ms.str10));
                    
                    // The row update is the first statement in the batch, before any link changes.
                    arrSql.Add(sb.ToString());
                    sb.Clear();

                    MsProviderNameRel provRel = ms.provRel;
                    string providerIds = null != provRel ? provRel.str20 : "";
                    string dicId = string.Empty;
                    string prividerId = string.Empty;
                    // "3,9" splits into two provider ids and gives two link inserts. An empty
                    // string still splits into one empty entry, which gives one insert with an
                    // empty provider id.
                    string[] provArr = providerIds.Split(',');
                    if (type != "Add")
                    {
                        // This delete is not added to arrSql by itself. It stays in sb and becomes
                        // the start of the first INSERT string, so both go out as one command and
                        // the old links are removed before the new ones are added.
                        sb.Append("delete from dic_a8 where dic_a8_10=" + ToIdList(primaryKey) );
                    }
                    int length = provArr.Length;
                    for (int i = 0; i < length; i++)
                    {
                        // Every link row reuses the id of the directory being updated.
                        dicId = primaryKey;
                        prividerId = provArr[i];
                        sb.Append("INSERT INTO dic_a8 (dic_a8_10,dic_a8_20) VALUES (");
                        sb.Append("'").Append(EscapeText(dicId)).Append("',");
                        sb.Append("'").Append(EscapeText(prividerId)).Append("')");
                        arrSql.Add(sb.ToString());
                        // Empties the builder so the next INSERT starts from nothing.
                        sb.Remove(0, sb.ToString().Length);
                    }
                }
                //事务性处理
                int result = DataAccessor.ExecuteNonQuery(arrSql);
                // Any positive result from the batch counts as success.
                if (result > 0)
                {
                    // On success the directory id is returned in resultNum.
                    msResult.resultNum = primaryKey.ToString();
                    msResult.resultMsg = "更新成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "更新失败！";
                }
            }
            catch (Exception e)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = e.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 添加设备名录
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        private MsResult AddDirectory(MsNameList ms)
        {
            // Mirrors updateDirectory but builds one INSERT with every column, then one link
            // INSERT per provider id.
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            MsResult msResult = new MsResult();
            try
            {
                List<string> arrSql = new List<string>();
                string primaryKey = ms.str10;
                // Element 0 is appended to the column list and element 1 to the value list, so the
                // two must name and fill the same number of columns.
                string[] fieldSQLStr = SessionExt.GetSysFieldSQL("dic_a7");
                StringBuilder sb = new StringBuilder();
                primaryKey = DataUtils.GetMaxId("dic_a7", "dic_a7_10").ToString();
                // The column list and the value list below must stay in the same order. Adding a
                // column means adding its value at the same position.
                sb.Append("INSERT INTO dic_a7 (dic_a7_10,dic_a7_20,dic_a7_30,dic_a7_40,dic_a7_50,dic_a7_60, ");
                sb.Append(" dic_a7_70,dic_a7_80,dic_a7_90,dic_a7_100,dic_a7_110,dic_a7_120,dic_a7_130,dic_a7_140,");
                sb.Append(" dic_a7_150,dic_a7_160,dic_a7_170,dic_a7_180,dic_a7_190,dic_a7_200,dic_a7_210,");
                sb.Append(" dic_a7_220,dic_a7_230,dic_a7_240,dic_a7_250,dic_a7_260,dic_a7_270,dic_a7_280,dic_a7_290,dic_a7_300,dic_a7_310,dic_a7_320,dic_a7_330,");
                sb.Append(" dic_a7_340,dic_a7_350,dic_a7_360,dic_a7_370,dic_a7_380,");
                sb.Append(fieldSQLStr[0]).Append(" )");
                sb.Append(" VALUES (  ");
                primaryKey = DataUtils.GetMaxId("dic_a7", "dic_a7_10").ToString();
                sb.Append("'").Append(primaryKey.ToString()).Append("',");
                sb.Append("'").Append(ms.str20.Replace("'", "''")).Append("',");
                sb.Append("'").Append(EscapeText(ms.str30)).Append("',");
                sb.Append("'").Append(ms.str40.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str50.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str60.Replace("'", "''")).Append("',");
                // A missing str70 is stored as '0' instead of an empty string.
                if (!string.IsNullOrEmpty(ms.str70))
                {
                    sb.Append("'").Append(ms.str70.Replace("'", "''")).Append("',");
                }
                else 
                {
                    sb.Append("'").Append("0").Append("',"); 
                }
                sb.Append("'").Append(ms.str80.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str90.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str100.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str110.Replace("'", "''")).Append("',");
                // dic_a7_120 starts at 0, which marks the row as live for every read in this
                // class.
                sb.Append("0,");
                sb.Append("'").Append(ms.str130.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str140.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str150.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str160.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str170.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str180.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str190.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str200.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str210.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str220.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str230.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str240.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str250.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str260.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str270.Replace("'", "''")).Append("',");
                sb.Append("'").Append(EscapeText(ms.str280)).Append("',");
                sb.Append("'").Append(EscapeText(ms.str290)).Append("',");
                sb.Append("'").Append(EscapeText(ms.str300)).Append("',");
                sb.Append("'").Append(EscapeText(ms.str310)).Append("',");
                sb.Append("'").Append(EscapeText(ms.str320)).Append("',");
                sb.Append("'").Append(ms.str330.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str340.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str350.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str360.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str370.Replace("'", "''")).Append("',");
                sb.Append("'").Append(ms.str380.Replace("'", "''")).Append("',");
                sb.Append(fieldSQLStr[1]).Append(")");
                arrSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);
                MsProviderNameRel provRel = ms.provRel;
                string providerIds = null != provRel ? provRel.str20 : "";
                string dicId = string.Empty;
                string prividerId = string.Empty;
                // Split the same way as in updateDirectory: "3,9" gives two link rows, an empty
                // string gives one with an empty provider id.
                string[] provArr = providerIds.Split(',');
                int length = provArr.Length;
                for (int i = 0; i < length; i++)
                {
                    dicId = primaryKey;
                    prividerId = provArr[i];
                    sb.Append("INSERT INTO dic_a8 (dic_a8_10,dic_a8_20) VALUES (");
                    // dicId is the number from GetMaxId, so it is written without escaping.
                    sb.Append("'").Append(dicId).Append("',");
                    sb.Append("'").Append(EscapeText(prividerId)).Append("')");
                    arrSql.Add(sb.ToString());
                    sb.Remove(0, sb.ToString().Length);
                }
                //事务性处理
                int result = DataAccessor.ExecuteNonQuery(arrSql);
                if (result > 0)
                {
                    // On success the new directory id is returned in resultNum so the caller can
                    // refer to the row it just made.
                    msResult.resultNum = primaryKey.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception e)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = e.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 根据名录Id数组获取结果集
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public DataSet GetCDirectoryDAL(MsNameList ms)
        {
            // Starts from a condition that is always true, so each optional filter can be added
            // with a leading AND.
            string conditionStr = " 1=1 ";
            if (null != ms)
            {
                // Compares with "=", so str30 is expected to hold one category id here, unlike the
                // in() filter in GetConditionDirectoryDAL.
                if (!string.IsNullOrEmpty(ms.str30)) conditionStr = conditionStr + "AND dic_a7_30=" + ToIdList(ms.str30) + " ";
                // Name and code filters match anywhere in the text. A null ms applies no filter
                // and returns every live row.
                if (!string.IsNullOrEmpty(ms.str40)) conditionStr = conditionStr + "AND dic_a7_40 LIKE '%" + ms.str40.Replace("'", "''") + "%' ";
                if (!string.IsNullOrEmpty(ms.str20)) conditionStr = conditionStr + "AND dic_a7_20 LIKE '%" + ms.str20.Replace("'", "''") + "%' ";
            }
            // The aliases give the result set fixed column names such as dicValue, dicName and
            // Price, apart from the raw dic_a7 columns.
            string sql = " SELECT A.dic_a7_10 as dicValue,A.dic_a7_20 as dicCode,  B.dic_a4_40 as machineType,A.dic_a7_40 as dicName,  A.DIC_A7_50 as brand,A.DIC_A7_60 AS xinghao, A.DIC_A7_70 AS Price,A.DIC_A7_80 AS paramas, A.DIC_A7_90 AS position,A.DIC_A7_100 as remark from dic_a7 A LEFT JOIN dic_a4 B ON A.dic_a7_30=B.dic_a4_10  WHERE dic_a7_120='0' AND" + conditionStr;
            return DataAccessor.ExecuteDataSet(sql);
        }

        /// <summary>
        /// 获取设备名录集合
        /// </summary>
        /// <param name="directoryId"></param>
        /// <returns></returns>
        public List<MsNameList> GetDirectoryObjectlist(string directoryId)
        {
            List<MsNameList> msNameList = new List<MsNameList>();
            // Takes a comma-separated id list. A null or empty list is rejected by ToIdList with
            // ArgumentException, which is not caught here.
            string sql = "select * ,B.dic_a4_40 as categoryname  from dic_a7 left join dic_a4 as B on dic_a4_10=dic_a7_30  where dic_a7_120=0 and dic_a7_10 in(" + ToIdList(directoryId) + ")";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    // Builds a new object for each live row. Only str10 to str170 and str30Name
                    // are filled; str120 is skipped.
                    MsNameList ms = new MsNameList();
                    ms.str10 = reader["dic_a7_10"].ToString();
                    ms.str20 = reader["dic_a7_20"].ToString();
                    ms.str30 = reader["dic_a7_30"].ToString();
                    ms.str30Name = reader["categoryname"].ToString();
                    ms.str40 = reader["dic_a7_40"].ToString();
                    ms.str50 = reader["dic_a7_50"].ToString();
                    ms.str60 = reader["dic_a7_60"].ToString();
                    ms.str70 = reader["dic_a7_70"].ToString();
                    ms.str80 = reader["dic_a7_80"].ToString();
                    ms.str90 = reader["dic_a7_90"].ToString();
                    ms.str100 = reader["dic_a7_100"].ToString();
                    ms.str110 = reader["dic_a7_110"].ToString();
                    ms.str130 = reader["dic_a7_130"].ToString();
                    ms.str140 = reader["dic_a7_140"].ToString();
                    ms.str150 = reader["dic_a7_150"].ToString();
                    ms.str160 = reader["dic_a7_160"].ToString();
                    ms.str170 = reader["dic_a7_170"].ToString();
                    msNameList.Add(ms);
                }
            }
            return msNameList;
        }

        /// <summary>
        /// 根据供应商id获取供应商及联系人信息
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public DataSet GetProviderName(string Id)
        {
            string sql = string.Empty;
            // A non-empty id list limits the result to those providers; in() accepts several ids.
            if (!string.IsNullOrEmpty(Id))
            {
                sql = " and pvd_a1_10 in(" + ToIdList(Id) + ")";
            }
            else 
            {
                // An empty id returns an empty table instead of every provider.
                sql = " and 1<>1";
            }
            // Only providers with PVD_A1_110 = '0' are returned, with the dic_I1 text joined on
            // pvd_a1_140 exposed as lawyer.
            string itemSql = "select *,dic_I1_40 as lawyer from PVD_A1 left join BAS_A1 on BAS_A1_30=PVD_A1_30 left join dic_I1 as a on pvd_a1_140=a.dic_I1_10 where PVD_A1_110='0'" + sql;
            return DataAccessor.ExecuteDataSet(itemSql);
        }

        /// <summary>
        /// 根据条件、设备名录供应商、供应商类型、物料类型获取设备名录供应商
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public DataSet GetConditionDirectoryProviderDAL(MsNameList ms)
        {
            string machineStr = string.Empty;
            DataSet directorySet = new DataSet();
            try
            {
                // A null ms throws here and is swallowed below, giving an empty DataSet.
                if (!string.IsNullOrEmpty(ms.str10))
                {
                    machineStr = " and dic_a7_10 in(" + ToIdList(ms.str10) + ")";
                }
                StringBuilder sql = new StringBuilder();
                sql.Append("select * from (");
                sql.Append("select *,A.dic_a4_40 as categoryname from dic_a7 left join");
                sql.Append(" dic_a4 A on dic_a4_10=dic_a7_30 left join dic_a8 B on dic_a8_10=dic_a7_10 where");
                // dic_a8_20<>'' drops directories with no link row, since the left join leaves
                // that column null, as well as links with an empty provider id.
                sql.Append(" dic_a7_120='0' and dic_a8_20<>''").Append(machineStr);
                sql.Append(" ) as D");
                // The provider columns are joined after the filtered inner query, so one row comes
                // back for each live directory and provider link.
                sql.Append(" left join pvd_a1 C on D.dic_a8_20=pvd_a1_10");
                directorySet = DataAccessor.ExecuteDataSet(sql.ToString());
            }
            catch
            {
            }
            return directorySet;
        }

        /// <summary>
        /// Removes link rows that match both lists. Providers "3,9" with directory "7" delete the
        /// links (7,3) and (7,9), if they exist.
        /// </summary>
        public MsResult DeleteProviderById(string providerId,string directoryId)
        {
            MsResult msResult = new MsResult();
            try
            {
                string sql = "delete from dic_a8 where dic_a8_20 in(" + ToIdList(providerId) + ") and dic_a8_10 in(" + ToIdList(directoryId) + ")";
                int result=DataAccessor.ExecuteNonQuery(sql);
                // Deleting nothing counts as failure, with -1.
                if (result > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception e)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = e.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 判断设备名录的供应商是否已经存在
        /// </summary>
        /// <param name="providerId"></param>
        /// <param name="directoryId"></param>
        /// <returns></returns>
        private bool CheckProvider( string providerId, string directoryId)
        {
            // Starts as true, meaning the providers are not yet linked.
            bool flag = true;
            try
            {
                string sql = "select * from dic_a8 where dic_a8_20 in(" + ToIdList(providerId) + ") and dic_a8_10 in(" + ToIdList(directoryId) + ")";
                DataSet result = DataAccessor.ExecuteDataSet(sql);
                // Any existing link between the given providers and the directory makes the check
                // fail.
                if (result.Tables[0].Rows.Count > 0)
                {
                    flag = false;
                }
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 校验并规范化以逗号分隔的数字Id列表
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string ToIdList(string ids)
        {
            // A null list is returned as null and not rejected.
            if (ids == null)
            {
                return ids;
            }
            // An empty string splits into one empty part, which fails parsing and throws.
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                long value;
                // Each part is trimmed and must parse as a long, so " 12, 007" becomes "12,7". A
                // part such as "1;" throws ArgumentException.
                if (!long.TryParse(parts[i].Trim(), out value))
                {
                    throw new ArgumentException("Invalid identifier list.");
                }
                // Rewrites each part from the parsed number, so only digits and an optional minus
                // sign reach the SQL text.
                parts[i] = value.ToString();
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeText(string value)
        {
            // Null becomes an empty string, and each single quote is doubled for use inside a
            // quoted literal.
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// 选择设备名录时，将相应的信息复制到询比价要求物料目录里
        /// </summary>
        /// <param name="directoryId"></param>
        /// <param name="buyId"></param>
        public MsResult CopyMingluToBuyDetailTab(string directoryId ,string buyId)
        {

            MsResult msResult = new MsResult();
            List<string> arrSql = new List<string>();
           // Loads the links of every directory in one query, not just the chosen ones. The right
           // joins keep directories without a provider, with providerId null.
           string queryDicSql=" select DIC_A8_10 AS mingLuId, PVD_A1_10 as providerId,"+
            "PVD_A1_20,PVD_A1_40,PVD_A1_70,PVD_A1_80, PVD_A1_90,PVD_A1_50,PVD_A1_60,PVD_A1_100 "+
            " FROM PVD_A1  right JOIN DIC_A8 ON DIC_A8_20=PVD_A1_10  right JOIN DIC_A7 ON DIC_A7_10=DIC_A8_10";
            // Runs outside the try, so a failure here reaches the caller as an exception and not
            // as -990.
            DataTable dts = DataAccessor.ExecuteDataSet(queryDicSql).Tables[0];
            int result = 0;
            try
            {
                if (!string.IsNullOrEmpty(directoryId))
                {
                    StringBuilder sb = new StringBuilder();
                    // Each directory id is handled by itself, with its own insert batch.
                    string[] arrayId = directoryId.Split(',');
                    for (int i = 0; i < arrayId.Length; i++)
                    {

                        // Validates one id at a time, so a bad entry throws into the catch after
                        // the earlier directories have already been written.
                        string dicId = ToIdList(arrayId[i]);
                        // Each copied directory gets a new BUY_B2 key, which also links its
                        // provider rows below.
                        int primaryKey = DataUtils.GetMaxId("BUY_B2", "BUY_B2_10");
                        sb.Append(" INSERT INTO dbo.BUY_B2(");
                        sb.Append(" BUY_B2_10,BUY_B2_20,BUY_B2_140,BUY_B2_70,BUY_B2_60,");
                        sb.Append(" BUY_B2_80,BUY_B2_90,BUY_B2_110,BUY_B2_150)");
                        // Copies the directory row into BUY_B2 by position: DIC_A7_10 to
                        // BUY_B2_140, 30 to 70, 40 to 60, 50 to 80, 60 to 90, 70 to 110 and 100 to
                        // 150, under the given buy id.
                        sb.Append(" SELECT " + primaryKey + "," + ToIdList(buyId) + ",DIC_A7_10, DIC_A7_30, DIC_A7_40, DIC_A7_50, DIC_A7_60,");
                        sb.Append(" DIC_A7_70, DIC_A7_100 FROM DIC_A7 ");
                        sb.Append(" WHERE DIC_A7_10 IN (" + dicId + ")");
                        arrSql.Add(sb.ToString());
                        sb.Clear();
                       if (dts != null && dts.Rows.Count > 0)
                        {
                            // Filters the loaded table in memory to this directory's rows that
                            // have a provider.
                            DataRow[] drrs = dts.Select(" mingLuId=" + dicId + " AND providerId IS NOT NULL");
                            // These inserts have not run yet when ids are assigned, so later rows
                            // advance the id locally. If GetMaxId gives 40, three providers get
                            // 40, 41 and 42.
                            int buyB3Id = DataUtils.GetMaxId("BUY_B3", "BUY_B3_10");
                            for (int x = 0; x < drrs.Length; x++)
                            {
                                if (x > 0)
                                {
                                    buyB3Id = buyB3Id + 1;
                                }
                                sb.Append(" INSERT INTO dbo.BUY_B3(BUY_B3_10,BUY_B3_20,BUY_B3_110,BUY_B3_50,BUY_B3_100,");
                                // Provider fields map by position: id to BUY_B3_110, PVD_A1_20 to
                                // 50, a fixed '0' to 100, then PVD_A1_70, 80, 90, 50 and 60 to
                                // 140, 150, 170, 200 and 210.
                                sb.Append(" BUY_B3_140,BUY_B3_150, BUY_B3_170,BUY_B3_200, BUY_B3_210) values ("); 
                                sb.Append(buyB3Id + ",");
                                sb.Append(primaryKey).Append(",");
                                sb.Append("'").Append(drrs[x]["providerId"].ToString().Replace("'", "''")).Append("',");
                                sb.Append("'").Append(drrs[x]["PVD_A1_20"].ToString().Replace("'", "''")).Append("',");
                                sb.Append("'0',");
                                sb.Append("'").Append(drrs[x]["PVD_A1_70"].ToString().Replace("'", "''")).Append("',");
                                sb.Append("'").Append(drrs[x]["PVD_A1_80"].ToString().Replace("'", "''")).Append("',");
                                sb.Append("'").Append(drrs[x]["PVD_A1_90"].ToString().Replace("'", "''")).Append("',");
                                sb.Append("'").Append(drrs[x]["PVD_A1_50"].ToString().Replace("'", "''")).Append("',");
                                sb.Append("'").Append(drrs[x]["PVD_A1_60"].ToString().Replace("'", "''")).Append("' )");
                                arrSql.Add(sb.ToString());
                                sb.Clear();
                            }
                        }
                       // Runs this directory's batch before the next loop pass, so the next
                       // GetMaxId call can see these new rows. result keeps only the last batch's
                       // count.
                       result = DataAccessor.ExecuteNonQuery(arrSql);
                       // Cleared so the next directory's batch does not rerun these statements.
                       arrSql.Clear();
                    }
                    // Success depends only on the last directory's batch. An empty directoryId
                    // skips all of this and returns an MsResult with its fields left at their
                    // defaults.
                    if (result > 0)
                    {
                        msResult.resultNum = "1";
                        msResult.resultMsg = "名录选择成功！";
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "缺少必要参数，名录选择失败！";
                    }
                }

            }
            catch (Exception e)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg =e.Message;
            }
            return msResult;
        }
 
    }
}
