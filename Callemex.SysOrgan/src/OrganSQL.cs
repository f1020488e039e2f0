/*
 * Reads, updates and inserts organ rows in sys_a4, where only rows with sys_a4_70 = '0' are
 * returned by GetInfoXML, and SaveNew always writes '0'. The writers build a single SQL statement
 * each, run the id through CheckIds and double single quotes in text. They report the affected-row
 * outcome through MsResult instead of throwing.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Callemex.Message;
using Callemex.Utils;
using System.Data;

namespace Callemex.SysOrgan
{
    public class OrganSQL : IOrgan
    {
        #region interface implements...
        /// <summary>
        /// Reads only the first undeleted organ row, restricted to organId when one is given. With
        /// a null or empty organId, whichever undeleted row the database returns first is used.
        /// When nothing matches, the fresh MsOrgan comes back unfilled. Exceptions from CheckIds or
        /// the query are passed on to the caller.
        /// </summary>
        public MsOrgan GetInfoXML(string organId)
        {
            try
            {
                MsOrgan msOrg = new MsOrgan();
                string strWhere = " 1=1 " + " and sys_a4_70='0' ";
                if (!string.IsNullOrEmpty(organId))
                {
                    strWhere = strWhere + " and sys_a4_10=" + CheckIds(organId);
                }
                string strSql = "select sys_a4_10 organId,sys_a4_20 organName,sys_a4_30 organCode,sys_a4_40 organLayCode,"
                                + "sys_a4_50 organDesc,sys_a4_60 organOrder,sys_a4_80 organShortName from sys_a4 where " + strWhere;

                using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
                {
                    if (dr.Read())
                    {
                        msOrg.organId = dr["organId"].ToString();
                        msOrg.organName = dr["organName"].ToString();
                        msOrg.organCode = dr["organCode"].ToString();
                        // organBM is filled from sys_a4_40, read under the alias organLayCode;
                        // this is the same column that SaveNew writes organBM into.
                        msOrg.organBM = dr["organLayCode"].ToString();
                        msOrg.organDesc = dr["organDesc"].ToString();
                        msOrg.organOrder = dr["organOrder"].ToString();
                        msOrg.organShortName = dr["organShortName"].ToString();
                    }
                }

                return msOrg;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Overwrites the name, code, description and short name of the organ whose sys_a4_10
        /// equals organId, leaving sys_a4_40, sys_a4_60 and sys_a4_70 as they are. A null text
        /// field fails on Replace and is reported as resultNum "-990". A null msOrgan returns
        /// resultBool false with no other fields set.
        /// </summary>
        public MsResult Update(MsOrgan msOrgan)
        {
            MsResult msResult = new MsResult();
            msResult.resultBool = false;
            try
            {
                if (msOrgan != null)
                {
                    string strSql = "update sys_a4 set "
                                        + "sys_a4_20='" + msOrgan.organName.Replace("'", "''") + "', "
                                        + "sys_a4_30='" + msOrgan.organCode.Replace("'", "''") + "', "
                                        + "sys_a4_50='" + msOrgan.organDesc.Replace("'", "''") + "', "
                                        + "sys_a4_80='" + msOrgan.organShortName.Replace("'", "''") + "' "
                                        + " where sys_a4_10=" + CheckIds(msOrgan.organId);

                    // Success needs at least one affected row, so an organId that matches no row
                    // gives resultNum "-1".
                    int iRes = DataAccessor.ExecuteNonQuery(strSql);
                    if (iRes > 0)
                    {
                        msResult.resultBool = true;
                        msResult.resultNum = "1";
                        msResult.resultMsg = "更新成功！";
                    }
                    else
                    {
                        msResult.resultBool = false;
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "更新失败！";
                    }
                }
            }
            catch (Exception ex)
            {
                msResult.resultBool = false;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        /// <summary>
        /// Inserts a new organ with an id from DataUtils.GetMaxId and writes sys_a4_70 as '0' so
        /// GetInfoXML can find it. string1 and string2 go into sys_a4_90 and sys_a4_100. Success
        /// returns resultNum "1" rather than the new id.
        /// </summary>
        public MsResult SaveNew(MsOrgan msOrg)
        {
            MsResult msResult = new MsResult();
            msResult.resultBool = false;
            try
            {
                if (msOrg != null)
                {
                    string sId = DataUtils.GetMaxId("sys_a4", "sys_a4_10").ToString();
                    string strSql = " INSERT INTO SYS_A4(SYS_A4_10,SYS_A4_20,SYS_A4_30,SYS_A4_40, "
                                                    + " SYS_A4_50,SYS_A4_60,SYS_A4_70,SYS_A4_80,SYS_A4_90,SYS_A4_100) "
                                                    + " VALUES ("
                                                    + sId + ",'" + msOrg.organName.Replace("'", "''") + "','" + msOrg.organCode.Replace("'", "''") + "', '"
                                                    + msOrg.organBM.Replace("'", "''") + "','" + msOrg.organDesc.Replace("'", "''") + "','" + msOrg.organOrder.Replace("'", "''") + "','0', '"
                                                    + msOrg.organShortName.Replace("'", "''") + "','" + msOrg.string1.Replace("'", "''") + "','" + msOrg.string2.Replace("'", "''") + "') ";

                    int iRes = DataAccessor.ExecuteNonQuery(strSql);
                    if (iRes > 0)
                    {
                        msResult.resultBool = true;
                        msResult.resultNum = "1";
                        msResult.resultMsg = "保存成功！";
                    }
                    else
                    {
                        msResult.resultBool = false;
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "保存失败！";
                    }

                }
            }
            catch (Exception ex)
            {

                msResult.resultBool = false;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        public string GetOrganXMLByName(string queryName, string sMatchType)
        {
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// Same rule as the class version: null, empty, or a comma list of optionally negative
        /// integers such as "12, -3" is returned as is. Anything else, such as "12a", throws
        /// ArgumentException.
        /// </summary>
        private static string CheckIds(string ids)
        {
            if (!string.IsNullOrEmpty(ids) && !Regex.IsMatch(ids, @"^\s*-?\d+\s*(,\s*-?\d+\s*)*$"))
            {
                throw new ArgumentException("Invalid id list.");
            }
            return ids;
        }
    }
}
