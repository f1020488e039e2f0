/*
 * Reads and writes the car base data tables: models in ASM_J13, colors in ASM_J14, model-color
 * pairs in ASM_J16, repair companies in ASM_J17, lessees in ASM_J18 and drivers in ASM_J19. Each
 * Save method hands off to a private add when str10 is empty, and otherwise to an update keyed on
 * str10. Adds take their key from DataUtils.GetMaxId and append the columns from
 * SessionExt.GetSysFieldSQL. Every statement is built as text, with values passed through SqlText,
 * SqlNumber, SqlIdList or Common.ClearSpecialChar. Writes report back through MsResult codes,
 * while reads return DataTables, lists or single models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.SqlClient;
using System.Web;

using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;

using Callemex.Message;
using Callemex.Interface;
using Callemex.Utils;
using Callemex.Asm.Message;


namespace Callemex.Asm
{
    using Common = Callemex.Utils.Common;
    /// <summary>
    /// 车辆基础资料
    /// </summary>
    public class CarBaseInfoSQL : ICarBaseInfo
    {
        /// <summary>
        /// 保存车辆型号
        /// </summary>
        /// <param name="msModel"></param>
        /// <returns></returns>
        public MsResult SaveCarModel(MsCarModel msModel)
        {
            MsResult result = new MsResult();
            // A null model is answered with code -990 and no database call. The other failure
            // codes, -1 and -999, come from the add and update helpers, whose result replaces this
            // one outright.
            if (null == msModel)
            {
                result.resultNum = "-990";
                result.resultMsg = "缺少要保存的型号信息！";
            }
            else
            {
                // A non-empty str10 marks an existing row: it is the ASM_J13_10 key the update
                // matches on. An add ignores str10 and creates a new key. An empty string counts
                // the same as null here, so a blank key always inserts.
                if (!string.IsNullOrEmpty(msModel.str10))
                {
                    result = this.updateCarModel(msModel);
                }
                else
                {
                    result = this.addCarModel(msModel);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds one INSERT for ASM_J13 and runs it through the list overload of
        /// DataAccessor.ExecuteNonQuery. On success resultNum carries the new key, so callers can
        /// pick up the id of the row just created. Otherwise resultNum is -1, or -999 with the
        /// exception message if anything threw.
        /// </summary>
        private MsResult addCarModel(MsCarModel msModel)
        {
            MsResult result = new MsResult();
            try
            {
                StringBuilder sbInsert = new StringBuilder();
                List<string> lstSql = new List<string>();
                // GetSysFieldSQL returns two pieces that are used as a pair. Element 0 is appended
                // to the column list and element 1 to the values list, so the two must line up
                // with each other in count and order.
                string[] sysField = SessionExt.GetSysFieldSQL("ASM_J13");
                //获取ID
                int rId = DataUtils.GetMaxId("ASM_J13", "ASM_J13_10");
                // rId, taken from DataUtils.GetMaxId just above, is written unquoted as the first
                // value and later reported back as resultNum. The column list here and the value
                // list below must keep the same eleven columns in the same order.
                sbInsert.Append("insert into ASM_J13 (");
                sbInsert.Append("ASM_J13_10,ASM_J13_20,ASM_J13_30,ASM_J13_40,ASM_J13_50,");
                sbInsert.Append("ASM_J13_60,ASM_J13_70,ASM_J13_80,ASM_J13_90,ASM_J13_100,");
                sbInsert.Append("ASM_J13_110,");
                sbInsert.Append(sysField[0]);
                sbInsert.Append(")");
                sbInsert.Append("values ( ");
                // Each value after the key closes the previous quote and opens the next one, so
                // every text value ends up wrapped as 'value'. The trailing ",'" of one line is
                // the opening quote of the next.
                sbInsert.Append(rId.ToString()).Append(",'");
                // The name columns 20 and 30 go through Common.ClearSpecialChar. The rest only
                // have their single quotes doubled by SqlText, so O'Neil becomes O''Neil. For
                // those SqlText columns, a null field appends nothing and is stored as an empty
                // string rather than NULL.
                sbInsert.Append(Common.ClearSpecialChar(msModel.str20, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(msModel.str30, ReplaceType.special)).Append("','");
                sbInsert.Append(SqlText(msModel.str40)).Append("','");
                sbInsert.Append(SqlText(msModel.str50)).Append("','");
                sbInsert.Append(SqlText(msModel.str60)).Append("','");
                sbInsert.Append(SqlText(msModel.str70)).Append("','");
                sbInsert.Append(SqlText(msModel.str80)).Append("','");
                sbInsert.Append(SqlText(msModel.str90)).Append("','");
                sbInsert.Append(SqlText(msModel.str100)).Append("','");
                // The last text value closes its quote and adds a plain comma instead of opening a
                // new quote, because the system field values that follow supply their own
                // formatting.
                sbInsert.Append(SqlText(msModel.str110)).Append("',");
                sbInsert.Append(sysField[1]).Append(")");
                lstSql.Add(sbInsert.ToString());
                // The builder is emptied only after ToString has copied its text into lstSql, so
                // the queued statement is unaffected.
                sbInsert.Remove(0, sbInsert.ToString().Length);                
                int rCount = DataAccessor.ExecuteNonQuery(lstSql);
                //清除
                sbInsert = null;
                lstSql = null;
                sysField = null;

                // Success is judged only by a positive affected-row count. A zero count without an
                // exception yields -1.
                if (rCount > 0)
                {
                    // On success resultNum holds the new key, so rId 42 gives "42". The update
                    // path reports the row count instead.
                    result.resultNum = rId.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-999";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Rewrites every editable column of the ASM_J13 row whose ASM_J13_10 equals msModel.str10.
        /// Each listed column is rewritten from the model, so a field the caller did not fill is
        /// not kept from the stored row. No system fields are touched, and resultNum holds the
        /// affected-row count on success.
        /// </summary>
        private MsResult updateCarModel(MsCarModel msModel)
        {
            MsResult result = new MsResult();
            try
            {
                StringBuilder sbInsert = new StringBuilder();
                List<string> lstSql = new List<string>();
                sbInsert.Append("update ASM_J13 set ");
                // Columns 20 and 30 get the same Common.ClearSpecialChar treatment here as in
                // addCarModel. The other columns get the same SqlText escaping.
                sbInsert.Append(" ASM_J13_20='").Append(Common.ClearSpecialChar(msModel.str20, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J13_30='").Append(Common.ClearSpecialChar(msModel.str30, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J13_40='").Append(SqlText(msModel.str40)).Append("',");
                sbInsert.Append(" ASM_J13_50='").Append(SqlText(msModel.str50)).Append("',");
                sbInsert.Append(" ASM_J13_60='").Append(SqlText(msModel.str60)).Append("',");
                sbInsert.Append(" ASM_J13_70='").Append(SqlText(msModel.str70)).Append("',");
                sbInsert.Append(" ASM_J13_80='").Append(SqlText(msModel.str80)).Append("',");
                sbInsert.Append(" ASM_J13_90='").Append(SqlText(msModel.str90)).Append("',");
                sbInsert.Append(" ASM_J13_100='").Append(SqlText(msModel.str100)).Append("',");
                sbInsert.Append(" ASM_J13_110='").Append(SqlText(msModel.str110)).Append("' ");
                // The key is compared as a quoted, escaped literal, so str10 7 gives where
                // ASM_J13_10='7'. A key matching no row leaves rCount at zero, and the method
                // returns -1.
                sbInsert.Append(" where ASM_J13_10='").Append(SqlText(msModel.str10)).Append("'");
                lstSql.Add(sbInsert.ToString());
                sbInsert.Remove(0, sbInsert.ToString().Length);
                int rCount = DataAccessor.ExecuteNonQuery(lstSql);
                sbInsert = null;
                lstSql = null;

                if (rCount > 0)
                {
                    // resultNum is the number of rows updated, normally 1, not the key. Callers
                    // that want the id already have it in str10.
                    result.resultNum = rCount.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-999";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 删除车辆型号
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public MsResult DeleteCarModel(MsQuery msquery)
        {
            MsResult result = new MsResult();
            try
            {
                // queryText holds one id or a comma-separated list of ids. An empty value skips
                // both deletes and returns -990. A null msquery throws inside the try, and that
                // exception is returned as -999.
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    List<string> lstSql = new List<string>();
                    // Both statements reuse the same id list. The first removes the models, and
                    // the second removes the ASM_J16 pairs whose ASM_J16_20 points at them, so no
                    // pair is left referring to a deleted model. For queryText "3,5" both lists
                    // read '3','5'.
                    string sSql = "DELETE FROM ASM_J13 WHERE ASM_J13_10 IN (" + SqlIdList(msquery.queryText) + ")";
                    lstSql.Add(sSql);
                    sSql = "DELETE FROM ASM_J16 WHERE ASM_J16_20 IN (" + SqlIdList(msquery.queryText) + ")";
                    lstSql.Add(sSql);
                    // Both statements are handed to DataAccessor.ExecuteNonQuery together. The
                    // success test below depends only on the single count it returns being
                    // positive.
                    int rCount = DataAccessor.ExecuteNonQuery(lstSql);
                    lstSql = null;
                    if (rCount > 0)
                    {
                        result.resultNum = "1";
                        result.resultMsg = "删除成功！";
                    }
                    else
                    {
                        result.resultNum = "-1";
                        result.resultMsg = "删除失败！";
                    }
                }
                else
                {
                    result.resultNum = "-990";
                    result.resultMsg = "缺少删除车辆型号的条件！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-999";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取车辆型号列表
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public DataTable GetCarModel(MsQuery msquery)
        {
            try
            {
                DataTable resultTab = null;
                // Starting from " 1=1 " lets any filter be appended as-is, so queryText must start
                // with a connector such as AND. For " AND $$carModel$$ LIKE '%X%'" the clause
                // becomes 1=1 AND ASM_J13_20 LIKE '%X%'.
                string sWhere = " 1=1 ";
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    // The only placeholder recognised is $$carModel$$, which maps to the name
                    // column ASM_J13_20. The rest of queryText is used verbatim.
                    sWhere = sWhere + msquery.queryText.Replace("$$carModel$$", "ASM_J13_20");
                }
                string sSql = " SELECT ASM_J13_10, ASM_J13_20, ASM_J13_30, ASM_J13_40, ASM_J13_50, ASM_J13_60, ASM_J13_70, ASM_J13_80, ASM_J13_90, ASM_J13_100, ASM_J13_110 FROM ASM_J13 " +
                               " WHERE " + sWhere;
                // Returns the first table of the data set. With no filter every model row is
                // returned, in whatever order the server produces.
                resultTab = DataAccessor.ExecuteDataSet(sSql).Tables[0];

                return resultTab;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取车辆型号
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public MsCarModel GetMsCarModel(MsQuery msquery)
        {
            try
            {
                MsCarModel resultModel = null;
                // Returns null when queryText is empty or when no row matches, so the caller must
                // check for null before reading fields.
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    // queryText is expected to hold a single id, which SqlIdList quotes, so 12
                    // becomes ASM_J13_10='12'.
                    string sSql = "SELECT ASM_J13_10, ASM_J13_20, ASM_J13_30, ASM_J13_40, ASM_J13_50, " +
                          " ASM_J13_60, ASM_J13_70, ASM_J13_80, ASM_J13_90, ASM_J13_100, ASM_J13_110 " +
                          " FROM ASM_J13 WHERE ASM_J13_10=" + SqlIdList(msquery.queryText);
                    DataTable dtResult = DataAccessor.ExecuteDataSet(sSql).Tables[0];
                    if (null != dtResult && dtResult.Rows.Count > 0)
                    {
                        // Every row builds a fresh model and overwrites resultModel. If more than
                        // one row came back, the last one read is returned.
                        foreach (DataRow dr in dtResult.Rows)
                        {
                            resultModel = new MsCarModel();
                            // Each column is read with ToString, so a database NULL arrives as an
                            // empty string and no field of the returned model is null.
                            resultModel.str10 = dr["ASM_J13_10"].ToString();
                            resultModel.str20 = dr["ASM_J13_20"].ToString();
                            resultModel.str30 = dr["ASM_J13_30"].ToString();
                            resultModel.str40 = dr["ASM_J13_40"].ToString();
                            resultModel.str50 = dr["ASM_J13_50"].ToString();
                            resultModel.str60 = dr["ASM_J13_60"].ToString();
                            resultModel.str70 = dr["ASM_J13_70"].ToString();
                            resultModel.str80 = dr["ASM_J13_80"].ToString();
                            resultModel.str90 = dr["ASM_J13_90"].ToString();
                            resultModel.str100 = dr["ASM_J13_100"].ToString();
                            resultModel.str110 = dr["ASM_J13_110"].ToString();
                        }
                    }
                }
                return resultModel;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 用于检查车辆型号是否重复
        /// </summary>
        /// <param name="msModel"></param>
        /// <returns></returns>
        public MsResult CheckCarModelIsRepeat(MsCarModel msModel)
        {
            MsResult result = new MsResult();
            try
            {
                string sSql = string.Empty;
                // With a key present, the model's own row is excluded, so saving an existing model
                // under its unchanged name is not counted as a duplicate. Without a key, any row
                // with the same ASM_J13_20 counts.
                if (!string.IsNullOrEmpty(msModel.str10))
                {
                    sSql = "SELECT COUNT(ASM_J13_10) AS pcount FROM ASM_J13 WHERE ASM_J13_20='" + SqlText(msModel.str20) + "' AND ASM_J13_10<>'" + SqlText(msModel.str10) + "'";
                }
                else
                {
                    sSql = "SELECT COUNT(ASM_J13_10) AS pcount FROM ASM_J13 WHERE ASM_J13_20='" + SqlText(msModel.str20) + "' ";
                }

                // ExecuteScalar gives the COUNT value. If it returns null, neither branch runs and
                // the MsResult is returned with its fields at their defaults.
                object oResult = DataAccessor.ExecuteScalar(sSql);
                if (null != oResult)
                {
                    // resultBool true means a duplicate was found. A count of 2 gives -1 and true,
                    // while a count of 0 gives 1 and false.
                    int count = Convert.ToInt16(oResult.ToString());
                    if (count > 0)
                    {
                        result.resultNum = "-1";
                        result.resultBool = true;
                        result.resultMsg = "已存在相同型号，请重新填写！";
                    }
                    else
                    {
                        result.resultNum = "1";
                        result.resultBool = false;
                        result.resultMsg = "不重复，可以保存！";
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed check sets resultBool to true. A caller that tests only resultBool
                // therefore treats an error as a duplicate and does not save.
                result.resultNum = "-990";
                result.resultBool = true;
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 保存车辆颜色
        /// </summary>
        /// <param name="msColor"></param>
        /// <returns></returns>
        public MsResult SaveCarColor(MsCarColor msColor)
        {
            MsResult result = new MsResult();
            if (null == msColor)
            {
                result.resultNum = "-990";
                result.resultMsg = "缺少要保存的颜色信息！";
            }
            else
            {
                // Same dispatch as SaveCarModel. A non-empty str10 is the ASM_J14_10 key of an
                // existing color and selects updateCarColor; otherwise a new row is inserted.
                if (!string.IsNullOrEmpty(msColor.str10))
                {
                    result = this.updateCarColor(msColor);
                }
                else
                {
                    result = this.addCarColor(msColor);
                }
            }
            return result;
        }

        /// <summary>
        /// Mirrors addCarModel for ASM_J14. It builds one INSERT with a key from
        /// DataUtils.GetMaxId, eleven data columns plus the system fields, and returns the new key
        /// in resultNum on success.
        /// </summary>
        private MsResult addCarColor(MsCarColor msColor)
        {
            MsResult result = new MsResult();
            try
            {
                StringBuilder sbInsert = new StringBuilder();
                List<string> lstSql = new List<string>();
                // The system field pair is fetched for ASM_J14 here, so a color row gets its own
                // table's system columns in the same way a model row does in ASM_J13.
                string[] sysField = SessionExt.GetSysFieldSQL("ASM_J14");
                //获取ID
                int rId = DataUtils.GetMaxId("ASM_J14", "ASM_J14_10");
                sbInsert.Append("insert into ASM_J14 (");
                sbInsert.Append("ASM_J14_10,ASM_J14_20,ASM_J14_30,ASM_J14_40,ASM_J14_50,");
                sbInsert.Append("ASM_J14_60,ASM_J14_70,ASM_J14_80,ASM_J14_90,ASM_J14_100,");
                sbInsert.Append("ASM_J14_110,");
                sbInsert.Append(sysField[0]);
                sbInsert.Append(")");
                sbInsert.Append("values ( ");
                sbInsert.Append(rId.ToString()).Append(",'");
                // Columns 20 and 30 are cleaned with Common.ClearSpecialChar. Columns 40 to 110
                // only have their quotes doubled by SqlText.
                sbInsert.Append(Common.ClearSpecialChar(msColor.str20, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(msColor.str30, ReplaceType.special)).Append("','");
                sbInsert.Append(SqlText(msColor.str40)).Append("','");
                sbInsert.Append(SqlText(msColor.str50)).Append("','");
                sbInsert.Append(SqlText(msColor.str60)).Append("','");
                sbInsert.Append(SqlText(msColor.str70)).Append("','");
                sbInsert.Append(SqlText(msColor.str80)).Append("','");
                sbInsert.Append(SqlText(msColor.str90)).Append("','");
                sbInsert.Append(SqlText(msColor.str100)).Append("','");
                sbInsert.Append(SqlText(msColor.str110)).Append("',");
                sbInsert.Append(sysField[1]).Append(")");
                lstSql.Add(sbInsert.ToString());
                sbInsert.Remove(0, sbInsert.ToString().Length);
                // As in the model path, a positive count means success and rId becomes resultNum.
                // A zero count gives -1, and an exception gives -999.
                int rCount = DataAccessor.ExecuteNonQuery(lstSql);
                //清除
                sbInsert = null;
                lstSql = null;
                sysField = null;

                if (rCount > 0)
                {
                    result.resultNum = rId.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-999";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Overwrites all ten editable columns of the ASM_J14 row keyed by str10. System columns
        /// are left alone, and the affected-row count is returned on success.
        /// </summary>
        private MsResult updateCarColor(MsCarColor msColor)
        {
            MsResult result = new MsResult();
            try
            {
                StringBuilder sbInsert = new StringBuilder();
                List<string> lstSql = new List<string>();
                sbInsert.Append("update ASM_J14 set ");
                sbInsert.Append(" ASM_J14_20='").Append(Common.ClearSpecialChar(msColor.str20, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J14_30='").Append(Common.ClearSpecialChar(msColor.str30, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J14_40='").Append(SqlText(msColor.str40)).Append("',");
                sbInsert.Append(" ASM_J14_50='").Append(SqlText(msColor.str50)).Append("',");
                sbInsert.Append(" ASM_J14_60='").Append(SqlText(msColor.str60)).Append("',");
                sbInsert.Append(" ASM_J14_70='").Append(SqlText(msColor.str70)).Append("',");
                sbInsert.Append(" ASM_J14_80='").Append(SqlText(msColor.str80)).Append("',");
                sbInsert.Append(" ASM_J14_90='").Append(SqlText(msColor.str90)).Append("',");
                sbInsert.Append(" ASM_J14_100='").Append(SqlText(msColor.str100)).Append("',");
                sbInsert.Append(" ASM_J14_110='").Append(SqlText(msColor.str110)).Append("' ");
                // The where clause quotes and escapes the key, so str10 12 matches
                // ASM_J14_10='12'. No matching row gives -1.
                sbInsert.Append(" where ASM_J14_10='").Append(SqlText(msColor.str10)).Append("'");
                lstSql.Add(sbInsert.ToString());
                sbInsert.Remove(0, sbInsert.ToString().Length);
                int rCount = DataAccessor.ExecuteNonQuery(lstSql);
                sbInsert = null;
                lstSql = null;

                if (rCount > 0)
                {
                    result.resultNum = rCount.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-999";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 删除车辆颜色
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public MsResult DeleteCarColor(MsQuery msquery)
        {
            MsResult result = new MsResult();
            try
            {
                // An empty queryText returns -990 without touching the database.
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    List<string> lstSql = new List<string>();
                    // Deletes the colors and then every ASM_J16 pair whose ASM_J16_30 refers to
                    // one of them, using the same quoted id list for both. For "4" both lists read
                    // '4'.
                    string sSql = "DELETE FROM ASM_J14 WHERE ASM_J14_10 IN (" + SqlIdList(msquery.queryText) + ")";
                    lstSql.Add(sSql);
                    sSql = "DELETE FROM ASM_J16 WHERE ASM_J16_30 IN (" + SqlIdList(msquery.queryText) + ")";
                    lstSql.Add(sSql);
                    int rCount = DataAccessor.ExecuteNonQuery(lstSql);
                    lstSql = null;
                    if (rCount > 0)
                    {
                        result.resultNum = "1";
                        result.resultMsg = "删除成功！";
                    }
                    else
                    {
                        result.resultNum = "-1";
                        result.resultMsg = "删除失败！";
                    }
                }
                else
                {
                    result.resultNum = "-990";
                    result.resultMsg = "缺少删除车辆型号的条件！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-999";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取车辆颜色列表
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public DataTable GetCarColor(MsQuery msquery)
        {
            try
            {
                DataTable resultTab = null;
                string sWhere = " 1=1 ";
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    // $$carColor$$ is swapped for ASM_J14_20, the color name column. The rest of
                    // queryText must be a complete condition starting with a connector, since it
                    // follows " 1=1 " directly.
                    sWhere = sWhere + msquery.queryText.Replace("$$carColor$$", "ASM_J14_20");
                }
                string sSql = " SELECT ASM_J14_10, ASM_J14_20, ASM_J14_30, ASM_J14_40, ASM_J14_50, ASM_J14_60, " +
                                " ASM_J14_70, ASM_J14_80, ASM_J14_90, ASM_J14_100, ASM_J14_110 FROM ASM_J14 " +
                               " WHERE " + sWhere;
                resultTab = DataAccessor.ExecuteDataSet(sSql).Tables[0];

                return resultTab;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取车辆颜色
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public MsCarColor GetMsCarColor(MsQuery msquery)
        {
            try
            {
                MsCarColor resultModel = null;
                // Returns null when queryText is empty or when no row matches.
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    // Unlike GetMsCarModel, queryText goes in unquoted after the equals sign. It
                    // must therefore be a single bare id value such as 12.
                    string sSql = "SELECT ASM_J14_10, ASM_J14_20, ASM_J14_30, ASM_J14_40, ASM_J14_50, " +
                          " ASM_J14_60, ASM_J14_70, ASM_J14_80, ASM_J14_90, ASM_J14_100, ASM_J14_110 " +
                          " FROM ASM_J14 WHERE ASM_J14_10=" + msquery.queryText;
                    DataTable dtResult = DataAccessor.ExecuteDataSet(sSql).Tables[0];
                    if (null != dtResult && dtResult.Rows.Count > 0)
                    {
                        // With several matching rows the last one read wins. NULL columns become
                        // empty strings through ToString.
                        foreach (DataRow dr in dtResult.Rows)
                        {
                            resultModel = new MsCarColor();
                            resultModel.str10 = dr["ASM_J14_10"].ToString();
                            resultModel.str20 = dr["ASM_J14_20"].ToString();
                            resultModel.str30 = dr["ASM_J14_30"].ToString();
                            resultModel.str40 = dr["ASM_J14_40"].ToString();
                            resultModel.str50 = dr["ASM_J14_50"].ToString();
                            resultModel.str60 = dr["ASM_J14_60"].ToString();
                            resultModel.str70 = dr["ASM_J14_70"].ToString();
                            resultModel.str80 = dr["ASM_J14_80"].ToString();
                            resultModel.str90 = dr["ASM_J14_90"].ToString();
                            resultModel.str100 = dr["ASM_J14_100"].ToString();
                            resultModel.str110 = dr["ASM_J14_110"].ToString();
                        }
                    }
                }
                return resultModel;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 用于检查车辆颜色是否重复
        /// </summary>
        /// <param name="msColor"></param>
        /// <returns></returns>
        public MsResult CheckCarColorIsRepeat(MsCarColor msColor)
        {
            MsResult result = new MsResult();
            try
            {
                string sSql = string.Empty;
                // Counts other colors with the same ASM_J14_20 name. When str10 is set, that row
                // is excluded, so keeping an unchanged name during an edit is not reported as a
                // duplicate.
                if (!string.IsNullOrEmpty(msColor.str10))
                {
                    sSql = "SELECT COUNT(ASM_J14_10) AS pcount FROM ASM_J14 WHERE ASM_J14_20='" + SqlText(msColor.str20) + "' AND ASM_J14_10<>'" + SqlText(msColor.str10) + "'";
                }
                else
                {
                    sSql = "SELECT COUNT(ASM_J14_10) AS pcount FROM ASM_J14 WHERE ASM_J14_20='" + SqlText(msColor.str20) + "' ";
                }

                object oResult = DataAccessor.ExecuteScalar(sSql);
                if (null != oResult)
                {
                    // A positive count sets resultBool true with -1, and zero sets it false with
                    // 1. A null scalar leaves the result at its defaults.
                    int count = Convert.ToInt16(oResult.ToString());
                    if (count > 0)
                    {
                        result.resultNum = "-1";
                        result.resultBool = true;
                        result.resultMsg = "已存在相同颜色，请重新填写！";
                    }
                    else
                    {
                        result.resultNum = "1";
                        result.resultBool = false;
                        result.resultMsg = "不重复，可以保存！";
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors report resultBool true, the same as a duplicate, so the save is blocked
                // rather than allowed on failure.
                result.resultNum = "-990";
                result.resultBool = true;
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 查找型号和颜色对应列表
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public DataTable GetModelColorPairInfo(MsQuery msquery)
        {
            try
            {
                DataTable resultTab = null;
                StringBuilder modelStr = new StringBuilder();
                
                // Each pair row is returned with its key and with the model and color names looked
                // up from ASM_J13 and ASM_J14. LEFT JOIN keeps a pair even when its model or color
                // row is missing; the name columns are then NULL.
                modelStr.Append(" SELECT ASM_J16_10,ASM_J13_20,ASM_J14_20 FROM ASM_J16 ");
                modelStr.Append(" LEFT JOIN ASM_J13 ON ASM_J13_10=ASM_J16_20 ");
                modelStr.Append(" LEFT JOIN ASM_J14 ON ASM_J14_10=ASM_J16_30 ");
                modelStr.Append(" WHERE 1=1 ");
                //车辆型号
                if (!string.IsNullOrEmpty(msquery.baseMeno1))
                {
                    // baseMeno1 filters by model name as a substring: the pair's ASM_J16_20 must
                    // be a model whose ASM_J13_20 contains it. For baseMeno1 A'1 the pattern
                    // becomes LIKE '%A''1%'.
                    modelStr.Append(" AND ASM_J16_20 IN (");
                    modelStr.Append(" SELECT ASM_J13_10 FROM ASM_J13 WHERE ASM_J13_20 LIKE '%").Append(SqlText(msquery.baseMeno1)).Append("%') ");
                }
                //车辆颜色
                if (!string.IsNullOrEmpty(msquery.baseMeno2))
                {
                    // baseMeno2 does the same for colors, through ASM_J16_30 and ASM_J14_20. When
                    // both are set, a pair must match both.
                    modelStr.Append(" AND ASM_J16_30 IN (");
                    modelStr.Append(" SELECT ASM_J14_10 FROM ASM_J14 WHERE ASM_J14_20 LIKE '%").Append(SqlText(msquery.baseMeno2)).Append("%') ");
                }
               
                // With neither filter set, all pairs are returned.
                resultTab = DataAccessor.ExecuteDataSet(modelStr.ToString()).Tables[0];
                modelStr.Clear();
                modelStr = null;
                return resultTab;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 保存型号和颜色对应
        /// </summary>
        /// <param name="msr"></param>
        /// <returns></returns>
        public MsResult SaveModeColorPair(MsRModelColor msr)
        {
            MsResult result = new MsResult();
            try
            {
                // A null pair returns -990. All other work happens inside the try, so any failure,
                // including the id lookup, comes back as -999.
                if (null == msr)
                {
                    result.resultNum = "-990";
                    result.resultMsg = "缺少保存对象！";
                }
                else
                {
                    StringBuilder sbInsert = new StringBuilder();
                    // The pair key comes from DataUtils.GetMaxId for ASM_J16. Unlike the other
                    // adds, no system fields are appended, so only the eleven listed columns are
                    // written.
                    int rId = DataUtils.GetMaxId("ASM_J16", "ASM_J16_10");
                    sbInsert.Append("insert into ASM_J16 (");
                    sbInsert.Append("ASM_J16_10,ASM_J16_20,ASM_J16_30,ASM_J16_40,ASM_J16_50,");
                    sbInsert.Append("ASM_J16_60,ASM_J16_70,ASM_J16_80,ASM_J16_90,ASM_J16_100,");
                    sbInsert.Append("ASM_J16_110) ");
                    sbInsert.Append("values ( ");
                    sbInsert.Append(rId.ToString()).Append(",'");
                    // str20 and str30 hold the model key and color key that the delete methods and
                    // GetModelColorPairInfo match against ASM_J13_10 and ASM_J14_10. They are
                    // stored as quoted text, such as '5'. No check is made here that the pair does
                    // not already exist.
                    sbInsert.Append(SqlText(msr.str20)).Append("','");
                    sbInsert.Append(SqlText(msr.str30)).Append("','");
                    sbInsert.Append(SqlText(msr.str40)).Append("','");
                    sbInsert.Append(SqlText(msr.str50)).Append("','");
                    sbInsert.Append(SqlText(msr.str60)).Append("','");
                    sbInsert.Append(SqlText(msr.str70)).Append("','");
                    sbInsert.Append(SqlText(msr.str80)).Append("','");
                    sbInsert.Append(SqlText(msr.str90)).Append("','");
                    sbInsert.Append(SqlText(msr.str100)).Append("','");
                    sbInsert.Append(SqlText(msr.str110)).Append("') ");
                    // The single-string ExecuteNonQuery overload runs the insert. Success returns
                    // resultNum 1, not the new key.
                    int rCount = DataAccessor.ExecuteNonQuery(sbInsert.ToString());
                    sbInsert.Clear();
                    sbInsert = null;
                    if (rCount > 0)
                    {
                        result.resultNum = "1";
                        result.resultMsg = "保存成功！";
                    }
                    else
                    {
                        result.resultNum = "-1";
                        result.resultMsg = "保存失败";
                    }
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-999";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 删除型号和颜色对应
        /// </summary>
        /// <param name="rId"></param>
        /// <returns></returns>
        public MsResult DeleteModeColorPair(string rId)
        {
            MsResult result = new MsResult();
            try
            {
                // An empty rId returns -990 before SqlIdList is reached. This matters because
                // SqlIdList calls Split on its argument and would fail on null.
                if (string.IsNullOrEmpty(rId))
                {
                    result.resultNum = "-990";
                    result.resultMsg = "缺少保存对象！";
                }
                else
                {
                    StringBuilder sbDelete = new StringBuilder();
                    // rId may be one key or a comma list, so "8, 9" becomes IN ('8','9'). Only
                    // pair rows are removed; the models and colors stay.
                    sbDelete.Append("DELETE FROM ASM_J16 WHERE ASM_J16_10 IN (" + SqlIdList(rId) + ")");
                    int rCount = DataAccessor.ExecuteNonQuery(sbDelete.ToString());
                    sbDelete.Clear();
                    sbDelete = null;
                    if (rCount > 0)
                    {
                        result.resultNum = "1";
                        result.resultMsg = "删除成功！";
                    }
                    else
                    {
                        result.resultNum = "-1";
                        result.resultMsg = "删除失败";
                    }
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-999";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 保存维修单位
        /// </summary>
        /// <param name="msrepair"></param>
        /// <returns></returns>
        public MsResult SaveRepairCompany(MsRepairCompany msrepair)
        {
            MsResult result = new MsResult();
            if (null == msrepair)
            {
                result.resultNum = "-990";
                result.resultMsg = "缺少要保存的颜色信息！";
            }
            else
            {
                // A non-empty str10 selects updateMsRepairCompany for the ASM_J17 row with that
                // key. An empty one inserts a new company.
                if (!string.IsNullOrEmpty(msrepair.str10))
                {
                    result = this.updateMsRepairCompany(msrepair);
                }
                else
                {
                    result = this.addMsRepairCompany(msrepair);
                }
            }
            return result;
        }

        /// <summary>
        /// Inserts one ASM_J17 row with twenty-two listed columns plus the system fields. Columns
        /// 20 to 80 are cleaned by Common.ClearSpecialChar, 100 to 120 may become NULL through
        /// SqlNumber, and 130 to 220 are escaped by SqlText. The new key is returned in resultNum
        /// on success.
        /// </summary>
        private MsResult addMsRepairCompany(MsRepairCompany mscompany)
        {
            MsResult result = new MsResult();
            try
            {
                StringBuilder sbInsert = new StringBuilder();
                List<string> lstSql = new List<string>();
                string[] sysField = SessionExt.GetSysFieldSQL("ASM_J17");
                //获取ID
                int rId = DataUtils.GetMaxId("ASM_J17", "ASM_J17_10");
                sbInsert.Append("insert into ASM_J17 (");
                sbInsert.Append("ASM_J17_10,ASM_J17_20,ASM_J17_30,ASM_J17_40,ASM_J17_50,");
                sbInsert.Append("ASM_J17_60,ASM_J17_70,ASM_J17_80,ASM_J17_90,ASM_J17_100,");
                sbInsert.Append("ASM_J17_110,ASM_J17_120,ASM_J17_130,ASM_J17_140,ASM_J17_150,");
                sbInsert.Append("ASM_J17_160,ASM_J17_170,ASM_J17_180,ASM_J17_190,ASM_J17_200,");
                sbInsert.Append("ASM_J17_210,ASM_J17_220,");
                sbInsert.Append(sysField[0]);
                sbInsert.Append(")");
                sbInsert.Append("values ( ");
                sbInsert.Append(rId.ToString()).Append(",'");
                sbInsert.Append(Common.ClearSpecialChar(mscompany.str20, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(mscompany.str30, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(mscompany.str40, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(mscompany.str50, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(mscompany.str60, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(mscompany.str70, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(mscompany.str80, ReplaceType.special)).Append("','");
                // Column 90 is always inserted as '0'. DeleteRepairCompany sets it to '1', and the
                // list and name-check queries keep only '0' rows, so a new company starts visible.
                sbInsert.Append("0',");
                // These three values get no quotes from this builder because SqlNumber supplies
                // its own. An empty str100 gives NULL, while 15 gives '15'.
                sbInsert.Append(SqlNumber(mscompany.str100)).Append(",");
                sbInsert.Append(SqlNumber(mscompany.str110)).Append(",");
                // The ",'" after the third number reopens the quote for the text columns that
                // follow.
                sbInsert.Append(SqlNumber(mscompany.str120)).Append(",'");
                sbInsert.Append(SqlText(mscompany.str130)).Append("','");
                sbInsert.Append(SqlText(mscompany.str140)).Append("','");
                sbInsert.Append(SqlText(mscompany.str150)).Append("','");
                sbInsert.Append(SqlText(mscompany.str160)).Append("','");
                sbInsert.Append(SqlText(mscompany.str170)).Append("','");
                sbInsert.Append(SqlText(mscompany.str180)).Append("','");
                sbInsert.Append(SqlText(mscompany.str190)).Append("','");
                sbInsert.Append(SqlText(mscompany.str200)).Append("','");
                sbInsert.Append(SqlText(mscompany.str210)).Append("','");
                sbInsert.Append(SqlText(mscompany.str220)).Append("',");
                sbInsert.Append(sysField[1]).Append(")");
                lstSql.Add(sbInsert.ToString());
                sbInsert.Remove(0, sbInsert.ToString().Length);
                // Success returns rId as resultNum. Zero rows give -1, and any exception gives
                // -999.
                int rCount = DataAccessor.ExecuteNonQuery(lstSql);
                //清除
                sbInsert = null;
                lstSql = null;
                sysField = null;

                if (rCount > 0)
                {
                    result.resultNum = rId.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-999";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Rewrites columns 20 to 80 and 100 to 220 of the row keyed by str10. Column 90 is left
        /// out, so an update never changes a company's deleted flag, and system columns are not
        /// touched.
        /// </summary>
        private MsResult updateMsRepairCompany(MsRepairCompany mscompany)
        {
            MsResult result = new MsResult();
            try
            {
                StringBuilder sbInsert = new StringBuilder();
                List<string> lstSql = new List<string>();
                sbInsert.Append("update ASM_J17 set ");
                sbInsert.Append(" ASM_J17_20='").Append(Common.ClearSpecialChar(mscompany.str20, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J17_30='").Append(Common.ClearSpecialChar(mscompany.str30, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J17_40='").Append(Common.ClearSpecialChar(mscompany.str40, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J17_50='").Append(Common.ClearSpecialChar(mscompany.str50, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J17_60='").Append(Common.ClearSpecialChar(mscompany.str60, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J17_70='").Append(Common.ClearSpecialChar(mscompany.str70, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J17_80='").Append(Common.ClearSpecialChar(mscompany.str80, ReplaceType.special)).Append("',");
                // No quotes are written around these values here. SqlNumber returns either the
                // unquoted word null or a quoted value, so a blank field clears the column to
                // NULL.
                sbInsert.Append(" ASM_J17_100=").Append(SqlNumber(mscompany.str100)).Append(",");
                sbInsert.Append(" ASM_J17_110=").Append(SqlNumber(mscompany.str110)).Append(",");
                sbInsert.Append(" ASM_J17_120=").Append(SqlNumber(mscompany.str120)).Append(",");
                sbInsert.Append(" ASM_J17_130='").Append(SqlText(mscompany.str130)).Append("',");
                sbInsert.Append(" ASM_J17_140='").Append(SqlText(mscompany.str140)).Append("',");
                sbInsert.Append(" ASM_J17_150='").Append(SqlText(mscompany.str150)).Append("',");
                sbInsert.Append(" ASM_J17_160='").Append(SqlText(mscompany.str160)).Append("',");
                sbInsert.Append(" ASM_J17_170='").Append(SqlText(mscompany.str170)).Append("',");
                sbInsert.Append(" ASM_J17_180='").Append(SqlText(mscompany.str180)).Append("',");
                sbInsert.Append(" ASM_J17_190='").Append(SqlText(mscompany.str190)).Append("',");
                sbInsert.Append(" ASM_J17_200='").Append(SqlText(mscompany.str200)).Append("',");
                sbInsert.Append(" ASM_J17_210='").Append(SqlText(mscompany.str210)).Append("',");
                sbInsert.Append(" ASM_J17_220='").Append(SqlText(mscompany.str220)).Append("' ");
                // The key is matched as a quoted literal. With no matching row, rCount is zero and
                // -1 is returned.
                sbInsert.Append(" where ASM_J17_10='").Append(SqlText(mscompany.str10)).Append("'");
                lstSql.Add(sbInsert.ToString());
                sbInsert.Remove(0, sbInsert.ToString().Length);
                int rCount = DataAccessor.ExecuteNonQuery(lstSql);
                sbInsert = null;
                lstSql = null;

                if (rCount > 0)
                {
                    result.resultNum = rCount.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-999";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 删除维修单位（逻辑删除）
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public MsResult DeleteRepairCompany(string companyId)
        {
            MsResult result = new MsResult();
            try
            {
                // Companies are not removed: column 90 is set to '1' for each id in the list, so
                // "2,6" gives IN ('2','6'). The rows stay readable through GetMsRepairCompanyById,
                // which does not filter on column 90.
                if (!string.IsNullOrEmpty(companyId))
                {
                    string sSql ="UPDATE ASM_J17 SET ASM_J17_90='1'  WHERE ASM_J17_10 IN (" + SqlIdList(companyId) + ")";
                    // Running this again on already flagged rows still matches them, so the count
                    // is positive and success is reported.
                    int rCount = DataAccessor.ExecuteNonQuery(sSql);
                    if (rCount > 0)
                    {
                        result.resultNum = "1";
                        result.resultMsg = "删除成功！";
                    }
                    else
                    {
                        result.resultNum = "-1";
                        result.resultMsg = "删除失败！";
                    }
                }
                else
                {
                    result.resultNum = "-990";
                    result.resultMsg = "缺少删除维修单位的条件！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-999";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取维修单位
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public MsRepairCompany GetMsRepairCompanyById(string companyId)
        {
            try
            {
                MsRepairCompany resultModel = null;
                // Returns null for an empty id or when nothing matches.
                if (!string.IsNullOrEmpty(companyId))
                {
                    // companyId is placed unquoted inside IN (...), so it must already be a valid
                    // list such as 3 or 3,4. Flagged rows are included because column 90 is not
                    // checked.
                    string sSql = " SELECT ASM_J17_10, ASM_J17_20, ASM_J17_30, ASM_J17_40, ASM_J17_50, ASM_J17_60, ASM_J17_70, ASM_J17_80, " +
                            " ASM_J17_90, ASM_J17_100, ASM_J17_110, ASM_J17_120, ASM_J17_130, ASM_J17_140, ASM_J17_150, ASM_J17_160, " +
                            " ASM_J17_170, ASM_J17_180, ASM_J17_190, ASM_J17_200, ASM_J17_210, ASM_J17_220 " +
                            " FROM ASM_J17 WHERE ASM_J17_10 IN (" + companyId + ")";
                    DataTable dtResult = DataAccessor.ExecuteDataSet(sSql).Tables[0];
                    if (null != dtResult && dtResult.Rows.Count > 0)
                    {
                        // With a list of several ids, each row overwrites resultModel and only the
                        // last one read is returned. NULL columns become empty strings.
                        foreach (DataRow dr in dtResult.Rows)
                        {
                            resultModel = new MsRepairCompany();
                            resultModel.str10 = dr["ASM_J17_10"].ToString();
                            resultModel.str20 = dr["ASM_J17_20"].ToString();
                            resultModel.str30 = dr["ASM_J17_30"].ToString();
                            resultModel.str40 = dr["ASM_J17_40"].ToString();
                            resultModel.str50 = dr["ASM_J17_50"].ToString();
                            resultModel.str60 = dr["ASM_J17_60"].ToString();
                            resultModel.str70 = dr["ASM_J17_70"].ToString();
                            resultModel.str80 = dr["ASM_J17_80"].ToString();
                            resultModel.str90 = dr["ASM_J17_90"].ToString();
                            resultModel.str100 = dr["ASM_J17_100"].ToString();
                            resultModel.str110 = dr["ASM_J17_110"].ToString();
                            resultModel.str120 = dr["ASM_J17_120"].ToString();
                            resultModel.str130 = dr["ASM_J17_130"].ToString();
                            resultModel.str140 = dr["ASM_J17_140"].ToString();
                            resultModel.str150 = dr["ASM_J17_150"].ToString();
                            resultModel.str160 = dr["ASM_J17_160"].ToString();
                            resultModel.str170 = dr["ASM_J17_170"].ToString();
                            resultModel.str180 = dr["ASM_J17_180"].ToString();
                            resultModel.str190 = dr["ASM_J17_190"].ToString();
                            resultModel.str200 = dr["ASM_J17_200"].ToString();
                            resultModel.str210 = dr["ASM_J17_210"].ToString();
                            resultModel.str220 = dr["ASM_J17_220"].ToString();
                        }
                    }
                }
                return resultModel;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取维修单位列表
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public List<MsRepairCompany> GetListOfRepairCompany(MsQuery msquery)
        {
            try
            {
                // The list is created before the query, so an empty result returns an empty list
                // rather than null.
                List<MsRepairCompany> resultList = new List<MsRepairCompany>();
                DataTable resultTab = null;
                string sWhere = " 1=1 ";
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    //$$companyName$$,$$companyAddress$$,$$linkMan$$,$$telephone$$,$$phone$$,$$fax$$
                    sWhere = sWhere + msquery.queryText;
                    // queryText is appended after " 1=1 " and may use six placeholders, each
                    // replaced by its ASM_J17 column. The $$ on both sides keep $$phone$$ from
                    // matching inside $$telephone$$, so the order of the replacements does not
                    // matter. For " AND $$linkMan$$='X'" the clause becomes 1=1 AND
                    // ASM_J17_40='X'.
                    sWhere = sWhere.Replace("$$companyName$$", "ASM_J17_20");
                    sWhere = sWhere.Replace("$$companyAddress$$", "ASM_J17_30");
                    sWhere = sWhere.Replace("$$linkMan$$", "ASM_J17_40");
                    sWhere = sWhere.Replace("$$telephone$$", "ASM_J17_50");
                    sWhere = sWhere.Replace("$$phone$$", "ASM_J17_60");
                    sWhere = sWhere.Replace("$$fax$$", "ASM_J17_70");
                }
                // ASM_J17_90='0' keeps out companies flagged by DeleteRepairCompany, and the
                // caller's condition is ANDed after it.
                string sSql = " SELECT ASM_J17_10, ASM_J17_20, ASM_J17_30, ASM_J17_40, ASM_J17_50, ASM_J17_60, ASM_J17_70, ASM_J17_80, " +
                            " ASM_J17_90, ASM_J17_100, ASM_J17_110, ASM_J17_120, ASM_J17_130, ASM_J17_140, ASM_J17_150, ASM_J17_160, " +
                            " ASM_J17_170, ASM_J17_180, ASM_J17_190, ASM_J17_200, ASM_J17_210, ASM_J17_220 " +
                            " FROM ASM_J17 " +
                            " WHERE ASM_J17_90='0' AND " + sWhere;
                resultTab = DataAccessor.ExecuteDataSet(sSql).Tables[0];
                if (null != resultTab && resultTab.Rows.Count > 0)
                {
                    MsRepairCompany repairCom = null;
                    foreach (DataRow dr in resultTab.Rows)
                    {
                        // Each row gets its own object, so the list has one entry per row, in the
                        // order the data table holds them.
                        repairCom = new MsRepairCompany();
                        repairCom.str10 = dr["ASM_J17_10"].ToString();
                        repairCom.str20 = dr["ASM_J17_20"].ToString();
                        repairCom.str30 = dr["ASM_J17_30"].ToString();
                        repairCom.str40 = dr["ASM_J17_40"].ToString();
                        repairCom.str50 = dr["ASM_J17_50"].ToString();
                        repairCom.str60 = dr["ASM_J17_60"].ToString();
                        repairCom.str70 = dr["ASM_J17_70"].ToString();
                        repairCom.str80 = dr["ASM_J17_80"].ToString();
                        repairCom.str90 = dr["ASM_J17_90"].ToString();
                        repairCom.str100 = dr["ASM_J17_100"].ToString();
                        repairCom.str110 = dr["ASM_J17_110"].ToString();
                        repairCom.str120 = dr["ASM_J17_120"].ToString();
                        repairCom.str130 = dr["ASM_J17_130"].ToString();
                        repairCom.str140 = dr["ASM_J17_140"].ToString();
                        repairCom.str150 = dr["ASM_J17_150"].ToString();
                        repairCom.str160 = dr["ASM_J17_160"].ToString();
                        repairCom.str170 = dr["ASM_J17_170"].ToString();
                        repairCom.str180 = dr["ASM_J17_180"].ToString();
                        repairCom.str190 = dr["ASM_J17_190"].ToString();
                        repairCom.str200 = dr["ASM_J17_200"].ToString();
                        repairCom.str210 = dr["ASM_J17_210"].ToString();
                        repairCom.str220 = dr["ASM_J17_220"].ToString();

                        resultList.Add(repairCom);
                    }
                }

                return resultList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 用于检查维修单位名称是否重复
        /// </summary>
        /// <param name="msrepair"></param>
        /// <returns></returns>
        public MsResult CheckIsRepeatCompanyName(MsRepairCompany msrepair)
        {
            MsResult result = new MsResult();
            try
            {
                string sSql = string.Empty;
                // Only companies not flagged as deleted (ASM_J17_90='0') count as clashes, so a
                // name freed by DeleteRepairCompany may be reused. With str10 set, the company's
                // own row is excluded.
                if (!string.IsNullOrEmpty(msrepair.str10))
                {
                    sSql = "SELECT COUNT(ASM_J17_10) AS pcount FROM ASM_J17 WHERE ASM_J17_90='0' AND ASM_J17_20='" + SqlText(msrepair.str20) + "' AND ASM_J17_10<>'" + SqlText(msrepair.str10) + "'";
                }
                else
                {
                    sSql = "SELECT COUNT(ASM_J17_10) AS pcount FROM ASM_J17 WHERE ASM_J17_90='0' AND  ASM_J17_20='" + SqlText(msrepair.str20) + "' ";
                }

                object oResult = DataAccessor.ExecuteScalar(sSql);
                if (null != oResult)
                {
                    // A positive count gives -1 with resultBool true, and zero gives 1 with false.
                    // A null scalar leaves the result untouched.
                    int count = Convert.ToInt16(oResult.ToString());
                    if (count > 0)
                    {
                        result.resultNum = "-1";
                        result.resultBool = true;
                        result.resultMsg = "已存在同名的维修单位，请重新填写！";
                    }
                    else
                    {
                        result.resultNum = "1";
                        result.resultBool = false;
                        result.resultMsg = "不重复，可以保存！";
                    }
                }
            }
            catch (Exception ex)
            {
                // An error reports resultBool true, so callers that test only resultBool refuse
                // the save.
                result.resultNum = "-990";
                result.resultBool = true;
                result.resultMsg = ex.Message;
            }
            return result;
        }


        /// <summary>
        /// 保存承租方
        /// </summary>
        /// <param name="mslessee"></param>
        /// <returns></returns>
        public MsResult SaveMsLessee(MsLessee mslessee)
        {
            MsResult result = new MsResult();
            if (null == mslessee)
            {
                result.resultNum = "-990";
                result.resultMsg = "缺少要保存的承租方信息！";
            }
            else
            {
                // A non-empty str10 is the ASM_J18_10 key of an existing lessee and selects the
                // update; otherwise a new lessee is inserted.
                if (!string.IsNullOrEmpty(mslessee.str10))
                {
                    result = this.updateMsLessee(mslessee);
                }
                else
                {
                    result = this.addMsLessee(mslessee);
                }
            }
            return result;
        }

        /// <summary>
        /// Inserts one ASM_J18 row with twenty-seven listed columns plus the system fields, and
        /// returns the new key as resultNum. Column 20 is escaped with SqlText, and columns 30 to
        /// 60 and 80 to 140 are cleaned by Common.ClearSpecialChar. Columns 70 and 150 to 170 may
        /// become NULL through SqlNumber, and 180 to 270 are escaped by SqlText.
        /// </summary>
        private MsResult addMsLessee(MsLessee mslessee)
        {
            MsResult result = new MsResult();
            try
            {
                StringBuilder sbInsert = new StringBuilder();
                List<string> lstSql = new List<string>();
                string[] sysField = SessionExt.GetSysFieldSQL("ASM_J18");
                //获取ID
                int rId = DataUtils.GetMaxId("ASM_J18", "ASM_J18_10");
                sbInsert.Append("insert into ASM_J18 (");
                sbInsert.Append("ASM_J18_10,ASM_J18_20,ASM_J18_30,ASM_J18_40,ASM_J18_50,");
                sbInsert.Append("ASM_J18_60,ASM_J18_70,ASM_J18_80,ASM_J18_90,ASM_J18_100,");
                sbInsert.Append("ASM_J18_110,ASM_J18_120,ASM_J18_130,ASM_J18_140,ASM_J18_150,");
                sbInsert.Append("ASM_J18_160,ASM_J18_170,ASM_J18_180,ASM_J18_190,ASM_J18_200,");
                sbInsert.Append("ASM_J18_210,ASM_J18_220,ASM_J18_230,ASM_J18_240,ASM_J18_250,");
                sbInsert.Append("ASM_J18_260,ASM_J18_270,");
                sbInsert.Append(sysField[0]);
                sbInsert.Append(")");
                sbInsert.Append("values ( ");
                sbInsert.Append(rId.ToString()).Append(",'");
                // Column 20 is the value later joined against BAS_A1_30 to fill str20Name. It is
                // only escaped with SqlText, so it is stored exactly as given apart from doubled
                // quotes.
                sbInsert.Append(SqlText(mslessee.str20)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(mslessee.str30, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(mslessee.str40, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(mslessee.str50, ReplaceType.special)).Append("','");
                // This value closes its quote with "'," instead of opening a new one, because the
                // next value comes from SqlNumber, which adds its own quotes or writes null.
                sbInsert.Append(Common.ClearSpecialChar(mslessee.str60, ReplaceType.special)).Append("',");
                // An empty str70 is stored as NULL, while a value such as 500 is written as '500'.
                // The trailing ",'" opens the quote for column 80.
                sbInsert.Append(SqlNumber(mslessee.str70)).Append(",'");
                sbInsert.Append(Common.ClearSpecialChar(mslessee.str80, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(mslessee.str90, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(mslessee.str100, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(mslessee.str110, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(mslessee.str120, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(mslessee.str130, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(mslessee.str140, ReplaceType.special)).Append("',");
                // Columns 150 to 170 follow the same NULL-or-quoted rule through SqlNumber. The
                // quote reopened after 170 starts the SqlText block.
                sbInsert.Append(SqlNumber(mslessee.str150)).Append(",");
                sbInsert.Append(SqlNumber(mslessee.str160)).Append(",");
                sbInsert.Append(SqlNumber(mslessee.str170)).Append(",'");
                sbInsert.Append(SqlText(mslessee.str180)).Append("','");
                sbInsert.Append(SqlText(mslessee.str190)).Append("','");
                sbInsert.Append(SqlText(mslessee.str200)).Append("','");
                sbInsert.Append(SqlText(mslessee.str210)).Append("','");
                sbInsert.Append(SqlText(mslessee.str220)).Append("','");
                sbInsert.Append(SqlText(mslessee.str230)).Append("','");
                sbInsert.Append(SqlText(mslessee.str240)).Append("','");
                sbInsert.Append(SqlText(mslessee.str250)).Append("','");
                sbInsert.Append(SqlText(mslessee.str260)).Append("','");
                sbInsert.Append(SqlText(mslessee.str270)).Append("',");
                sbInsert.Append(sysField[1]).Append(")");
                lstSql.Add(sbInsert.ToString());
                sbInsert.Remove(0, sbInsert.ToString().Length);
                // Success returns the new key. Zero rows return -1, and an exception returns -999.
                int rCount = DataAccessor.ExecuteNonQuery(lstSql);
                //清除
                sbInsert = null;
                lstSql = null;
                sysField = null;

                if (rCount > 0)
                {
                    result.resultNum = rId.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-999";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Overwrites every listed column of the lessee keyed by str10, with the same escaping per
        /// column as addMsLessee. Fields the caller did not fill are not kept from the stored row,
        /// and system columns are not touched. The affected-row count is returned on success.
        /// </summary>
        private MsResult updateMsLessee(MsLessee mslessee)
        {
            MsResult result = new MsResult();
            try
            {
                StringBuilder sbInsert = new StringBuilder();
                List<string> lstSql = new List<string>();
                sbInsert.Append("update ASM_J18 set ");
                sbInsert.Append(" ASM_J18_20='").Append(SqlText(mslessee.str20)).Append("',");
                sbInsert.Append(" ASM_J18_30='").Append(Common.ClearSpecialChar(mslessee.str30, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J18_40='").Append(Common.ClearSpecialChar(mslessee.str40, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J18_50='").Append(Common.ClearSpecialChar(mslessee.str50, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J18_60='").Append(Common.ClearSpecialChar(mslessee.str60, ReplaceType.special)).Append("',");
                // Numeric columns get no quotes from this builder. SqlNumber yields null for an
                // empty value and a quoted value otherwise.
                sbInsert.Append(" ASM_J18_70=").Append(SqlNumber(mslessee.str70)).Append(",");
                sbInsert.Append(" ASM_J18_80='").Append(Common.ClearSpecialChar(mslessee.str80, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J18_90='").Append(Common.ClearSpecialChar(mslessee.str90, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J18_100='").Append(Common.ClearSpecialChar(mslessee.str100, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J18_110='").Append(Common.ClearSpecialChar(mslessee.str110, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J18_120='").Append(Common.ClearSpecialChar(mslessee.str120, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J18_130='").Append(Common.ClearSpecialChar(mslessee.str130, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J18_140='").Append(Common.ClearSpecialChar(mslessee.str140, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J18_150=").Append(SqlNumber(mslessee.str150)).Append(",");
                sbInsert.Append(" ASM_J18_160=").Append(SqlNumber(mslessee.str160)).Append(",");
                sbInsert.Append(" ASM_J18_170=").Append(SqlNumber(mslessee.str170)).Append(",");
                sbInsert.Append(" ASM_J18_180='").Append(SqlText(mslessee.str180)).Append("',");
                sbInsert.Append(" ASM_J18_190='").Append(SqlText(mslessee.str190)).Append("',");
                sbInsert.Append(" ASM_J18_200='").Append(SqlText(mslessee.str200)).Append("',");
                sbInsert.Append(" ASM_J18_210='").Append(SqlText(mslessee.str210)).Append("',");
                sbInsert.Append(" ASM_J18_220='").Append(SqlText(mslessee.str220)).Append("',");
                sbInsert.Append(" ASM_J18_230='").Append(SqlText(mslessee.str230)).Append("',");
                sbInsert.Append(" ASM_J18_240='").Append(SqlText(mslessee.str240)).Append("',");
                sbInsert.Append(" ASM_J18_250='").Append(SqlText(mslessee.str250)).Append("',");
                sbInsert.Append(" ASM_J18_260='").Append(SqlText(mslessee.str260)).Append("',");
                sbInsert.Append(" ASM_J18_270='").Append(SqlText(mslessee.str270)).Append("' ");
                // The key is matched as a quoted literal. An unknown key gives zero rows and -1.
                sbInsert.Append(" where ASM_J18_10='").Append(SqlText(mslessee.str10)).Append("'");
                lstSql.Add(sbInsert.ToString());
                sbInsert.Remove(0, sbInsert.ToString().Length);
                int rCount = DataAccessor.ExecuteNonQuery(lstSql);
                sbInsert = null;
                lstSql = null;

                if (rCount > 0)
                {
                    result.resultNum = rCount.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-999";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 删除承租方
        /// </summary>
        /// <param name="lesseeId"></param>
        /// <returns></returns>
        public MsResult DeleteMsLessee(string lesseeId)
        {
            MsResult result = new MsResult();
            try
            {
                // An empty id returns -990 before SqlIdList is called.
                if (!string.IsNullOrEmpty(lesseeId))
                {
                    // Lessees are removed physically, unlike repair companies and drivers, which
                    // are only flagged. The id list is quoted by SqlIdList, so "1,2" gives IN
                    // ('1','2').
                    string sSql = "DELETE FROM  ASM_J18 WHERE ASM_J18_10 IN (" + SqlIdList(lesseeId) + ")";
                    int rCount = DataAccessor.ExecuteNonQuery(sSql);
                    if (rCount > 0)
                    {
                        result.resultNum = "1";
                        result.resultMsg = "删除成功！";
                    }
                    else
                    {
                        result.resultNum = "-1";
                        result.resultMsg = "删除失败！";
                    }
                }
                else
                {
                    result.resultNum = "-990";
                    result.resultMsg = "缺少删除承租方的条件！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-999";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取承租方
        /// </summary>
        /// <param name="lesseeId"></param>
        /// <returns></returns>
        public MsLessee GetMsLesseeById(string lesseeId)
        {
            try
            {
                MsLessee resultModel = null;
                if (!string.IsNullOrEmpty(lesseeId))
                {
                    // lesseeId goes unquoted inside IN (...), so it must already be a valid list.
                    // The LEFT JOIN to BAS_A1 adds BAS_A1_40 as customerType. A lessee with no
                    // matching BAS_A1_30 still comes back, with customerType NULL.
                    string sSql = " SELECT ASM_J18_10, ASM_J18_20, ASM_J18_30, ASM_J18_40, ASM_J18_50, ASM_J18_60, ASM_J18_70," +
                          "ASM_J18_80, ASM_J18_90, ASM_J18_100, ASM_J18_110, ASM_J18_120, ASM_J18_130, ASM_J18_140, ASM_J18_150, " +
                          " ASM_J18_160, ASM_J18_170, ASM_J18_180, ASM_J18_190, ASM_J18_200, ASM_J18_210,ASM_J18_220, ASM_J18_230, " +
                          "ASM_J18_240, ASM_J18_250, ASM_J18_260, ASM_J18_270,"+
                          "A.BAS_A1_40 AS customerType FROM ASM_J18 " +
                          " LEFT JOIN BAS_A1 A ON A.BAS_A1_30=ASM_J18_20 "+
                          " WHERE  ASM_J18_10 IN (" + lesseeId + ")";
                    DataTable dtResult = DataAccessor.ExecuteDataSet(sSql).Tables[0];
                    if (null != dtResult && dtResult.Rows.Count > 0)
                    {
                        // If several BAS_A1 rows share the same BAS_A1_30, the join yields one row
                        // per match and the last one read becomes resultModel. With several ids,
                        // likewise, only the last row is kept.
                        foreach (DataRow dr in dtResult.Rows)
                        {
                            resultModel = new MsLessee();
                            resultModel.str10 = dr["ASM_J18_10"].ToString();
                            resultModel.str20 = dr["ASM_J18_20"].ToString();
                            // str20 keeps the stored code from ASM_J18_20, while str20Name carries
                            // the joined BAS_A1_40 text, or an empty string when the join found
                            // nothing.
                            resultModel.str20Name = dr["customerType"].ToString();
                            resultModel.str30 = dr["ASM_J18_30"].ToString();
                            resultModel.str40 = dr["ASM_J18_40"].ToString();
                            resultModel.str50 = dr["ASM_J18_50"].ToString();
                            resultModel.str60 = dr["ASM_J18_60"].ToString();
                            resultModel.str70 = dr["ASM_J18_70"].ToString();
                            resultModel.str80 = dr["ASM_J18_80"].ToString();
                            resultModel.str90 = dr["ASM_J18_90"].ToString();
                            resultModel.str100 = dr["ASM_J18_100"].ToString();
                            resultModel.str110 = dr["ASM_J18_110"].ToString();
                            resultModel.str120 = dr["ASM_J18_120"].ToString();
                            resultModel.str130 = dr["ASM_J18_130"].ToString();
                            resultModel.str140 = dr["ASM_J18_140"].ToString();
                            resultModel.str150 = dr["ASM_J18_150"].ToString();
                            resultModel.str160 = dr["ASM_J18_160"].ToString();
                            resultModel.str170 = dr["ASM_J18_170"].ToString();
                            resultModel.str180 = dr["ASM_J18_180"].ToString();
                            resultModel.str190 = dr["ASM_J18_190"].ToString();
                            resultModel.str200 = dr["ASM_J18_200"].ToString();
                            resultModel.str210 = dr["ASM_J18_210"].ToString();
                            resultModel.str220 = dr["ASM_J18_220"].ToString();
                            resultModel.str230 = dr["ASM_J18_230"].ToString();
                            resultModel.str240 = dr["ASM_J18_240"].ToString();
                            resultModel.str250 = dr["ASM_J18_250"].ToString();
                            resultModel.str260 = dr["ASM_J18_260"].ToString();
                            resultModel.str270 = dr["ASM_J18_270"].ToString();
                        }
                    }
                }
                return resultModel;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取承租方列表
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public List<MsLessee> GetListOfMsLessee(MsQuery msquery)
        {
            try
            {
                // Starts with an empty list, so a query with no rows yields an empty list, never
                // null.
                List<MsLessee> resultList = new List<MsLessee>();
                DataTable resultTab = null;
                string sWhere = " 1=1 ";
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    // queryText follows " 1=1 " directly and may use six placeholders, so " AND
                    // $$lesseeName$$ LIKE '%X%'" becomes 1=1 AND ASM_J18_30 LIKE '%X%'. Unlike the
                    // company and driver lists, there is no deleted-flag condition, since lessees
                    // are deleted outright.
                    sWhere = sWhere + msquery.queryText;
                    sWhere = sWhere.Replace("$$customerType$$", "ASM_J18_20");
                    sWhere = sWhere.Replace("$$lesseeName$$", "ASM_J18_30");
                    sWhere = sWhere.Replace("$$assureCompany$$", "ASM_J18_40");
                    sWhere = sWhere.Replace("$$papersNumber$$", "ASM_J18_50");
                    sWhere = sWhere.Replace("$$businessLicense$$", "ASM_J18_60");
                    sWhere = sWhere.Replace("$$registeredFund$$", "ASM_J18_70");
                }
                // The same LEFT JOIN as in GetMsLesseeById supplies customerType. A lessee with
                // several matching BAS_A1 rows therefore appears once per match in the list.
                string sSql = " SELECT ASM_J18_10, ASM_J18_20, ASM_J18_30, ASM_J18_40, ASM_J18_50, ASM_J18_60, ASM_J18_70," +
                           "ASM_J18_80, ASM_J18_90, ASM_J18_100, ASM_J18_110, ASM_J18_120, ASM_J18_130, ASM_J18_140, ASM_J18_150, " +
                           " ASM_J18_160, ASM_J18_170, ASM_J18_180, ASM_J18_190, ASM_J18_200, ASM_J18_210,ASM_J18_220, ASM_J18_230, " +
                           "ASM_J18_240, ASM_J18_250, ASM_J18_260, ASM_J18_270,"+
                           "A.BAS_A1_40 AS customerType FROM ASM_J18 " +
                           " LEFT JOIN BAS_A1 A ON A.BAS_A1_30=ASM_J18_20 "+
                           " WHERE  " + sWhere;
                resultTab = DataAccessor.ExecuteDataSet(sSql).Tables[0];
                if (null != resultTab && resultTab.Rows.Count > 0)
                {
                    MsLessee mslessee = null;
                    foreach (DataRow dr in resultTab.Rows)
                    {
                        mslessee = new MsLessee();
                        mslessee.str10 = dr["ASM_J18_10"].ToString();
                        mslessee.str20 = dr["ASM_J18_20"].ToString();
                        // str20Name is the joined text and str20 is the code. A missing match
                        // gives an empty str20Name.
                        mslessee.str20Name = dr["customerType"].ToString();
                        mslessee.str30 = dr["ASM_J18_30"].ToString();
                        mslessee.str40 = dr["ASM_J18_40"].ToString();
                        mslessee.str50 = dr["ASM_J18_50"].ToString();
                        mslessee.str60 = dr["ASM_J18_60"].ToString();
                        mslessee.str70 = dr["ASM_J18_70"].ToString();
                        mslessee.str80 = dr["ASM_J18_80"].ToString();
                        mslessee.str90 = dr["ASM_J18_90"].ToString();
                        mslessee.str100 = dr["ASM_J18_100"].ToString();
                        mslessee.str110 = dr["ASM_J18_110"].ToString();
                        mslessee.str120 = dr["ASM_J18_120"].ToString();
                        mslessee.str130 = dr["ASM_J18_130"].ToString();
                        mslessee.str140 = dr["ASM_J18_140"].ToString();
                        mslessee.str150 = dr["ASM_J18_150"].ToString();
                        mslessee.str160 = dr["ASM_J18_160"].ToString();
                        mslessee.str170 = dr["ASM_J18_170"].ToString();
                        mslessee.str180 = dr["ASM_J18_180"].ToString();
                        mslessee.str190 = dr["ASM_J18_190"].ToString();
                        mslessee.str200 = dr["ASM_J18_200"].ToString();
                        mslessee.str210 = dr["ASM_J18_210"].ToString();
                        mslessee.str220 = dr["ASM_J18_220"].ToString();
                        mslessee.str230 = dr["ASM_J18_230"].ToString();
                        mslessee.str240 = dr["ASM_J18_240"].ToString();
                        mslessee.str250 = dr["ASM_J18_250"].ToString();
                        mslessee.str260 = dr["ASM_J18_260"].ToString();
                        mslessee.str270 = dr["ASM_J18_270"].ToString();

                        resultList.Add(mslessee);
                    }
                }
                return resultList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 用于检查承租方名称是否重复
        /// </summary>
        /// <param name="mslessee"></param>
        /// <returns></returns>
        public MsResult CheckIsRepeatLesseeName(MsLessee mslessee)
        {
            MsResult result = new MsResult();
            try
            {
                string sSql = string.Empty;
                // Uniqueness is checked on the lessee name column ASM_J18_30, not on column 20.
                // With str10 set, the lessee's own row is excluded, so an edit that keeps the name
                // passes.
                if (!string.IsNullOrEmpty(mslessee.str10))
                {
                    sSql = "SELECT COUNT(ASM_J18_10) AS pcount FROM ASM_J18 WHERE ASM_J18_30='" + SqlText(mslessee.str30) + "' AND ASM_J18_10<>'" + SqlText(mslessee.str10) + "'";
                }
                else
                {
                    sSql = "SELECT COUNT(ASM_J18_10) AS pcount FROM ASM_J18 WHERE ASM_J18_30='" + SqlText(mslessee.str30) + "' ";
                }

                object oResult = DataAccessor.ExecuteScalar(sSql);
                if (null != oResult)
                {
                    // A positive count gives -1 and resultBool true, and zero gives 1 and false. A
                    // null scalar leaves the defaults.
                    int count = Convert.ToInt16(oResult.ToString());
                    if (count > 0)
                    {
                        result.resultNum = "-1";
                        result.resultBool = true;
                        result.resultMsg = "已存在同名的承租方，请重新填写！";
                    }
                    else
                    {
                        result.resultNum = "1";
                        result.resultBool = false;
                        result.resultMsg = "不重复，可以保存！";
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors return resultBool true, so a failed check blocks the save the same way a
                // duplicate does.
                result.resultNum = "-990";
                result.resultBool = true;
                result.resultMsg = ex.Message;
            }
            return result;
        }


        /// <summary>
        /// 保存司机
        /// </summary>
        /// <param name="msDriver"></param>
        /// <returns></returns>
        public MsResult SaveDriver(MsDriver msDriver)
        {
            MsResult result = new MsResult();
            if (null == msDriver)
            {
                result.resultNum = "-990";
                result.resultMsg = "缺少要保存的司机信息！";
            }
            else
            {
                // A non-empty str10 selects updateMsDriver on the ASM_J19 row with that key;
                // otherwise addMsDriver inserts a new driver.
                if (!string.IsNullOrEmpty(msDriver.str10))
                {
                    result = this.updateMsDriver(msDriver);
                }
                else
                {
                    result = this.addMsDriver(msDriver);
                }
            }
            return result;
        }

        /// <summary>
        /// Inserts one ASM_J19 row plus the system fields. Alongside the driver's own fields it
        /// writes column 110 as '0', column 120 as the logged-in user's id and column 130 as the
        /// current time. Columns 140 and 150 are left for updateMsDriver, and the new key is
        /// returned as resultNum on success.
        /// </summary>
        private MsResult addMsDriver(MsDriver msdriver)
        {
            MsResult result = new MsResult();
            try
            {
                StringBuilder sbInsert = new StringBuilder();
                List<string> lstSql = new List<string>();
                // The current user is read from the web session entry LogUserInfo. Outside a web
                // request, or without that entry, the session access or the later UserId read
                // throws before the insert runs, and the catch turns it into -999.
                LoginUser m_loginUserInfo = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
                // The timestamp is taken once, as the text DateLib produces for FormatType.second,
                // and written quoted into column 130.
                string currentDateTime = DateLib.GetSysCurDateTime(FormatType.second);

                string[] sysField = SessionExt.GetSysFieldSQL("ASM_J19");
                //获取ID
                int rId = DataUtils.GetMaxId("ASM_J19", "ASM_J19_10");
                sbInsert.Append("insert into ASM_J19 (");
                sbInsert.Append("ASM_J19_10,ASM_J19_20,ASM_J19_30,ASM_J19_40,ASM_J19_50,");
                // Column 65 sits between 60 and 70 in both the column list and the value list. Any
                // column added here needs a value in the matching position below.
                sbInsert.Append("ASM_J19_60,ASM_J19_65,ASM_J19_70,ASM_J19_80,ASM_J19_90,ASM_J19_100,");
                sbInsert.Append("ASM_J19_110,ASM_J19_120,ASM_J19_130,");
                sbInsert.Append("ASM_J19_160,ASM_J19_170,ASM_J19_180,ASM_J19_190,ASM_J19_200,");
                sbInsert.Append("ASM_J19_210,ASM_J19_220,ASM_J19_230,ASM_J19_240,ASM_J19_250,");
                sbInsert.Append("ASM_J19_260,ASM_J19_270,ASM_J19_280,ASM_J19_290,ASM_J19_300,");
                sbInsert.Append(sysField[0]);
                sbInsert.Append(")");
                sbInsert.Append("values ( ");
                sbInsert.Append(rId.ToString()).Append(",'");
                // Columns 20, 30, 40, 65 and 80 to 100 are cleaned with Common.ClearSpecialChar.
                // Columns 50, 60, 70 and 160 to 300 are only escaped with SqlText.
                sbInsert.Append(Common.ClearSpecialChar(msdriver.str20, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(msdriver.str30, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(msdriver.str40, ReplaceType.special)).Append("','");
                sbInsert.Append(SqlText(msdriver.str50)).Append("','");
                sbInsert.Append(SqlText(msdriver.str60)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(msdriver.str65, ReplaceType.special)).Append("','");
                sbInsert.Append(SqlText(msdriver.str70)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(msdriver.str80, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(msdriver.str90, ReplaceType.special)).Append("','");
                sbInsert.Append(Common.ClearSpecialChar(msdriver.str100, ReplaceType.special)).Append("','");
                // Column 110 starts at '0'. DeleteDriver sets it to '1', and GetListOfMsDriver and
                // CheckIsRepeatDriverIdentityCard count only '0' rows.
                sbInsert.Append("0','");
                // UserId and the time string are appended without SqlText. Each is wrapped in
                // quotes by the surrounding appends, filling columns 120 and 130.
                sbInsert.Append(m_loginUserInfo.UserId).Append("','");
                sbInsert.Append(currentDateTime).Append("','");
                sbInsert.Append(SqlText(msdriver.str160)).Append("','");
                sbInsert.Append(SqlText(msdriver.str170)).Append("','");
                sbInsert.Append(SqlText(msdriver.str180)).Append("','");
                sbInsert.Append(SqlText(msdriver.str190)).Append("','");
                sbInsert.Append(SqlText(msdriver.str200)).Append("','");
                sbInsert.Append(SqlText(msdriver.str210)).Append("','");
                sbInsert.Append(SqlText(msdriver.str220)).Append("','");
                sbInsert.Append(SqlText(msdriver.str230)).Append("','");
                sbInsert.Append(SqlText(msdriver.str240)).Append("','");
                sbInsert.Append(SqlText(msdriver.str250)).Append("','");
                sbInsert.Append(SqlText(msdriver.str260)).Append("','");
                sbInsert.Append(SqlText(msdriver.str270)).Append("','");
                sbInsert.Append(SqlText(msdriver.str280)).Append("','");
                sbInsert.Append(SqlText(msdriver.str290)).Append("','");
                sbInsert.Append(SqlText(msdriver.str300)).Append("',");
                sbInsert.Append(sysField[1]).Append(")");
                lstSql.Add(sbInsert.ToString());
                sbInsert.Remove(0, sbInsert.ToString().Length);
                // Success returns the new key in resultNum. Zero rows give -1, and any exception
                // gives -999.
                int rCount = DataAccessor.ExecuteNonQuery(lstSql);
                //清除
                sbInsert = null;
                lstSql = null;
                sysField = null;

                if (rCount > 0)
                {
                    result.resultNum = rId.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-999";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Overwrites the driver's fields on the row keyed by str10 and stamps column 140 with the
        /// current user's id and 150 with the current time. Columns 110, 120 and 130 are not
        /// written, so an update keeps the deleted flag and the values recorded at insert.
        /// </summary>
        private MsResult updateMsDriver(MsDriver msdriver)
        {
            MsResult result = new MsResult();
            try
            {
                StringBuilder sbInsert = new StringBuilder();
                List<string> lstSql = new List<string>();

                // This is the same session lookup as in addMsDriver. Without a logged-in user in
                // the session, the method ends in the catch with -999 and no update.
                LoginUser m_loginUserInfo = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
                string currentDateTime = DateLib.GetSysCurDateTime(FormatType.second);

                sbInsert.Append("update ASM_J19 set ");
                sbInsert.Append(" ASM_J19_20='").Append(Common.ClearSpecialChar(msdriver.str20, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J19_30='").Append(Common.ClearSpecialChar(msdriver.str30, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J19_40='").Append(Common.ClearSpecialChar(msdriver.str40, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J19_50='").Append(SqlText(msdriver.str50)).Append("',");
                sbInsert.Append(" ASM_J19_60='").Append(SqlText(msdriver.str60)).Append("',");
                sbInsert.Append(" ASM_J19_65='").Append(Common.ClearSpecialChar(msdriver.str65, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J19_70='").Append(SqlText(msdriver.str70)).Append("',");
                sbInsert.Append(" ASM_J19_80='").Append(Common.ClearSpecialChar(msdriver.str80, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J19_90='").Append(Common.ClearSpecialChar(msdriver.str90, ReplaceType.special)).Append("',");
                sbInsert.Append(" ASM_J19_100='").Append(Common.ClearSpecialChar(msdriver.str100, ReplaceType.special)).Append("',");
                // Columns 140 and 150 are refreshed on every update, even when no other field
                // changes.
                sbInsert.Append(" ASM_J19_140='").Append(m_loginUserInfo.UserId).Append("',");
                sbInsert.Append(" ASM_J19_150='").Append(currentDateTime).Append("',");
                sbInsert.Append(" ASM_J19_160='").Append(SqlText(msdriver.str160)).Append("',");
                sbInsert.Append(" ASM_J19_170='").Append(SqlText(msdriver.str170)).Append("',");
                sbInsert.Append(" ASM_J19_180='").Append(SqlText(msdriver.str180)).Append("',");
                sbInsert.Append(" ASM_J19_190='").Append(SqlText(msdriver.str190)).Append("',");
                sbInsert.Append(" ASM_J19_200='").Append(SqlText(msdriver.str200)).Append("',");
                sbInsert.Append(" ASM_J19_210='").Append(SqlText(msdriver.str210)).Append("',");
                sbInsert.Append(" ASM_J19_220='").Append(SqlText(msdriver.str220)).Append("',");
                sbInsert.Append(" ASM_J19_230='").Append(SqlText(msdriver.str230)).Append("',");
                sbInsert.Append(" ASM_J19_240='").Append(SqlText(msdriver.str240)).Append("',");
                sbInsert.Append(" ASM_J19_250='").Append(SqlText(msdriver.str250)).Append("',");
                sbInsert.Append(" ASM_J19_260='").Append(SqlText(msdriver.str260)).Append("',");
                sbInsert.Append(" ASM_J19_270='").Append(SqlText(msdriver.str270)).Append("',");
                sbInsert.Append(" ASM_J19_280='").Append(SqlText(msdriver.str280)).Append("',");
                sbInsert.Append(" ASM_J19_290='").Append(SqlText(msdriver.str290)).Append("',");
                sbInsert.Append(" ASM_J19_300='").Append(SqlText(msdriver.str300)).Append("' ");
                // The key is compared as a quoted literal, and an unknown key gives zero rows and
                // -1. Updating a flagged driver still succeeds, since column 110 is not checked.
                sbInsert.Append(" where ASM_J19_10='").Append(SqlText(msdriver.str10)).Append("'");
                lstSql.Add(sbInsert.ToString());
                sbInsert.Remove(0, sbInsert.ToString().Length);
                int rCount = DataAccessor.ExecuteNonQuery(lstSql);
                sbInsert = null;
                lstSql = null;

                if (rCount > 0)
                {
                    result.resultNum = rCount.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-999";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 删除司机（逻辑删除）
        /// </summary>
        /// <param name="driverId"></param>
        /// <returns></returns>
        public MsResult DeleteDriver(string driverId)
        {
            MsResult result = new MsResult();
            try
            {
                // An empty id returns -990 before SqlIdList is called.
                if (!string.IsNullOrEmpty(driverId))
                {
                    // Drivers are flagged, not removed: column 110 becomes '1' for each id in the
                    // list, so "3,4" gives IN ('3','4'). GetMsDriverById can still read them
                    // because it does not check the flag.
                    string sSql = "UPDATE ASM_J19 SET ASM_J19_110='1'  WHERE ASM_J19_10 IN (" + SqlIdList(driverId) + ")";
                    int rCount = DataAccessor.ExecuteNonQuery(sSql);
                    if (rCount > 0)
                    {
                        result.resultNum = "1";
                        result.resultMsg = "删除成功！";
                    }
                    else
                    {
                        result.resultNum = "-1";
                        result.resultMsg = "删除失败！";
                    }
                }
                else
                {
                    result.resultNum = "-990";
                    result.resultMsg = "缺少要删除的司机条件！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-999";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取司机
        /// </summary>
        /// <param name="driverId"></param>
        /// <returns></returns>
        public MsDriver GetMsDriverById(string driverId)
        {
            try
            {
                MsDriver resultModel = null;
                if (!string.IsNullOrEmpty(driverId))
                {
                    // driverId is placed unquoted inside IN (...), so it must already be a valid
                    // list such as 5 or 5,6. Column 50 is returned as stored, unlike the list
                    // query, which converts it to a label.
                    string sSql = " SELECT ASM_J19_10, ASM_J19_20, ASM_J19_30, ASM_J19_40,ASM_J19_50, ASM_J19_60,ASM_J19_65, " +
                                " ASM_J19_70, ASM_J19_80, ASM_J19_90, ASM_J19_100, ASM_J19_110, ASM_J19_120, ASM_J19_130, " +
                                " ASM_J19_140, ASM_J19_150, ASM_J19_160, ASM_J19_170, ASM_J19_180, ASM_J19_190, ASM_J19_200, " +
                                " ASM_J19_210, ASM_J19_220, ASM_J19_230, ASM_J19_240, ASM_J19_250, ASM_J19_260, ASM_J19_270, " +
                                " ASM_J19_280, ASM_J19_290, ASM_J19_300 FROM ASM_J19 " +
                                " WHERE  ASM_J19_10 IN (" + driverId + ")";
                    DataTable dtResult = DataAccessor.ExecuteDataSet(sSql).Tables[0];
                    if (null != dtResult && dtResult.Rows.Count > 0)
                    {
                        // Each row overwrites resultModel, so with several ids only the last row
                        // read is returned. Null is returned when nothing matches or the id is
                        // empty.
                        foreach (DataRow dr in dtResult.Rows)
                        {
                            resultModel = new MsDriver();
                            resultModel.str10 = dr["ASM_J19_10"].ToString();
                            resultModel.str20 = dr["ASM_J19_20"].ToString();
                            resultModel.str30 = dr["ASM_J19_30"].ToString();
                            resultModel.str40 = dr["ASM_J19_40"].ToString();
                            resultModel.str50 = dr["ASM_J19_50"].ToString();
                            resultModel.str60 = dr["ASM_J19_60"].ToString();
                            resultModel.str65 = dr["ASM_J19_65"].ToString();
                            resultModel.str70 = dr["ASM_J19_70"].ToString();
                            resultModel.str80 = dr["ASM_J19_80"].ToString();
                            resultModel.str90 = dr["ASM_J19_90"].ToString();
                            resultModel.str100 = dr["ASM_J19_100"].ToString();
                            resultModel.str110 = dr["ASM_J19_110"].ToString();
                            resultModel.str120 = dr["ASM_J19_120"].ToString();
                            resultModel.str130 = dr["ASM_J19_130"].ToString();
                            resultModel.str140 = dr["ASM_J19_140"].ToString();
                            resultModel.str150 = dr["ASM_J19_150"].ToString();
                            resultModel.str160 = dr["ASM_J19_160"].ToString();
                            resultModel.str170 = dr["ASM_J19_170"].ToString();
                            resultModel.str180 = dr["ASM_J19_180"].ToString();
                            resultModel.str190 = dr["ASM_J19_190"].ToString();
                            resultModel.str200 = dr["ASM_J19_200"].ToString();
                            resultModel.str210 = dr["ASM_J19_210"].ToString();
                            resultModel.str220 = dr["ASM_J19_220"].ToString();
                            resultModel.str230 = dr["ASM_J19_230"].ToString();
                            resultModel.str240 = dr["ASM_J19_240"].ToString();
                            resultModel.str250 = dr["ASM_J19_250"].ToString();
                            resultModel.str260 = dr["ASM_J19_260"].ToString();
                            resultModel.str270 = dr["ASM_J19_270"].ToString();
                            resultModel.str280 = dr["ASM_J19_280"].ToString();
                            resultModel.str290 = dr["ASM_J19_290"].ToString();
                            resultModel.str300 = dr["ASM_J19_300"].ToString();
                        }
                    }
                }
                return resultModel;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取司机列表
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public List<MsDriver> GetListOfMsDriver(MsQuery msquery)
        {
            try
            {
                // An empty list is returned when nothing matches, never null.
                List<MsDriver> resultList = new List<MsDriver>();
                DataTable resultTab = null;
                string sWhere = " 1=1 ";
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    // queryText follows " 1=1 " and may use six placeholders for columns 20 to 70,
                    // so " AND $$userName$$ LIKE '%X%'" becomes 1=1 AND ASM_J19_30 LIKE '%X%'. A
                    // $$sex$$ filter compares against the stored code in ASM_J19_50, not the label
                    // the list returns.
                    sWhere = sWhere + msquery.queryText;
                    sWhere = sWhere.Replace("$$company$$", "ASM_J19_20");
                    sWhere = sWhere.Replace("$$userName$$", "ASM_J19_30");
                    sWhere = sWhere.Replace("$$identityCard$$", "ASM_J19_40");
                    sWhere = sWhere.Replace("$$sex$$", "ASM_J19_50");
                    sWhere = sWhere.Replace("$$licenceTime$$", "ASM_J19_60");
                    sWhere = sWhere.Replace("$$birthday$$", "ASM_J19_70");
                }
                // The CASE turns the stored code in ASM_J19_50 into a gender label: '0' and any
                // other value give male, and only '1' gives female. The result is aliased back to
                // ASM_J19_50, so str50 in this list holds the label while GetMsDriverById returns
                // the code. ASM_J19_110='0' hides drivers flagged by DeleteDriver.
                string sSql = " SELECT ASM_J19_10, ASM_J19_20, ASM_J19_30, ASM_J19_40, ASM_J19_60, ASM_J19_65, " +
                                " case  ASM_J19_50 when '0' then '男' when '1' then '女' else '男'  end as ASM_J19_50, " +
                                " ASM_J19_70, ASM_J19_80, ASM_J19_90, ASM_J19_100, ASM_J19_110, ASM_J19_120, ASM_J19_130, " +
                                " ASM_J19_140, ASM_J19_150, ASM_J19_160, ASM_J19_170, ASM_J19_180, ASM_J19_190, ASM_J19_200, " +
                                " ASM_J19_210, ASM_J19_220, ASM_J19_230, ASM_J19_240, ASM_J19_250, ASM_J19_260, ASM_J19_270, " +
                                " ASM_J19_280, ASM_J19_290, ASM_J19_300 FROM ASM_J19 " +
                                " WHERE  ASM_J19_110='0' AND " + sWhere;
                resultTab = DataAccessor.ExecuteDataSet(sSql).Tables[0];
                if (null !=resultTab && resultTab.Rows.Count > 0)
                {
                    MsDriver msdriver=null;
                    foreach (DataRow dr in resultTab.Rows)
                    {
                        // One new object is made per row and added in the order of the data table.
                        msdriver = new MsDriver();
                        msdriver.str10 = dr["ASM_J19_10"].ToString();
                        msdriver.str20 = dr["ASM_J19_20"].ToString();
                        msdriver.str30 = dr["ASM_J19_30"].ToString();
                        msdriver.str40 = dr["ASM_J19_40"].ToString();
                        msdriver.str50 = dr["ASM_J19_50"].ToString();
                        msdriver.str60 = dr["ASM_J19_60"].ToString();
                        msdriver.str65 = dr["ASM_J19_65"].ToString();
                        msdriver.str70 = dr["ASM_J19_70"].ToString();
                        msdriver.str80 = dr["ASM_J19_80"].ToString();
                        msdriver.str90 = dr["ASM_J19_90"].ToString();
                        msdriver.str100 = dr["ASM_J19_100"].ToString();
                        msdriver.str110 = dr["ASM_J19_110"].ToString();
                        msdriver.str120 = dr["ASM_J19_120"].ToString();
                        msdriver.str130 = dr["ASM_J19_130"].ToString();
                        msdriver.str140 = dr["ASM_J19_140"].ToString();
                        msdriver.str150 = dr["ASM_J19_150"].ToString();
                        msdriver.str160 = dr["ASM_J19_160"].ToString();
                        msdriver.str170 = dr["ASM_J19_170"].ToString();
                        msdriver.str180 = dr["ASM_J19_180"].ToString();
                        msdriver.str190 = dr["ASM_J19_190"].ToString();
                        msdriver.str200 = dr["ASM_J19_200"].ToString();
                        msdriver.str210 = dr["ASM_J19_210"].ToString();
                        msdriver.str220 = dr["ASM_J19_220"].ToString();
                        msdriver.str230 = dr["ASM_J19_230"].ToString();
                        msdriver.str240 = dr["ASM_J19_240"].ToString();
                        msdriver.str250 = dr["ASM_J19_250"].ToString();
                        msdriver.str260 = dr["ASM_J19_260"].ToString();
                        msdriver.str270 = dr["ASM_J19_270"].ToString();
                        msdriver.str280 = dr["ASM_J19_280"].ToString();
                        msdriver.str290 = dr["ASM_J19_290"].ToString();
                        msdriver.str300 = dr["ASM_J19_300"].ToString();
                        resultList.Add(msdriver);
                    }
                }
                return resultList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 用于检查司机身份证号是否重复
        /// </summary>
        /// <param name="msDriver"></param>
        /// <returns></returns>
        public MsResult CheckIsRepeatDriverIdentityCard(MsDriver msDriver)
        {
            MsResult result = new MsResult();
            try
            {
                string sSql = string.Empty;
                // Checks column 40 among drivers not flagged as deleted, so a deleted driver's id
                // number can be used again. With str10 set, the driver's own row is excluded.
                if (!string.IsNullOrEmpty(msDriver.str10))
                {
                    sSql = "SELECT COUNT(ASM_J19_10) AS pcount FROM ASM_J19 WHERE ASM_J19_110='0' and ASM_J19_40='" + SqlText(msDriver.str40) + "' AND ASM_J19_10<>'" + SqlText(msDriver.str10) + "'";
                }
                else
                {
                    sSql = "SELECT COUNT(ASM_J19_10) AS pcount FROM ASM_J19 WHERE ASM_J19_110='0' and ASM_J19_40='" + SqlText(msDriver.str40) + "' ";
                }

                object oResult = DataAccessor.ExecuteScalar(sSql);
                if (null != oResult)
                {
                    // A positive count gives -1 with resultBool true, and zero gives 1 with false.
                    // A null scalar leaves the defaults.
                    int count = Convert.ToInt16(oResult.ToString());
                    if (count > 0)
                    {
                        result.resultNum = "-1";
                        result.resultBool = true;
                        result.resultMsg = "身份证号重复，请重新填写！";
                    }
                    else
                    {
                        result.resultNum = "1";
                        result.resultBool = false;
                        result.resultMsg = "不重复，可以保存！";
                    }
                }
            }
            catch (Exception ex)
            {
                // An error reports resultBool true, so the caller treats it like a duplicate.
                result.resultNum = "-990";
                result.resultBool = true;
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, turning
            // It's into It''s. A null value is returned as null, which StringBuilder.Append and
            // string concatenation both treat as empty, giving ''.
            return null == value ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 生成可为空的数值字面量（空值为null）
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlNumber(string value)
        {
            // Null or empty input gives the bare word null, so the column is stored as NULL.
            // Anything else is escaped and quoted, so 3.5 becomes '3.5', leaving the server to
            // convert the text to the column's type.
            return string.IsNullOrEmpty(value) ? "null" : "'" + SqlText(value) + "'";
        }

        /// <summary>
        /// 生成以逗号分隔的ID字面量列表
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlIdList(string value)
        {
            // value must not be null, since Split is called on it directly; every caller checks
            // IsNullOrEmpty first. An input without commas gives a single element.
            string[] ids = value.Split(',');
            for (int i = 0; i < ids.Length; i++)
            {
                // Each piece is trimmed of spaces, then of surrounding single quotes, then escaped
                // and requoted, so ids given with or without quotes come out the same. For "1,
                // '2',3" the pieces become '1','2','3'. An empty piece, as in "1,,2", becomes ''.
                ids[i] = "'" + SqlText(ids[i].Trim().Trim('\'')) + "'";
            }
            // The quoted pieces are joined with commas, ready to sit inside IN (...).
            return string.Join(",", ids);
        }
    }
}
