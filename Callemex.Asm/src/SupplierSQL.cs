/*
 * Reads and writes supplier rows in PVD_A1 through DataAccessor by building SQL text, joining
 * BAS_A1 for the category name and DIC_I1 for the area name where needed. String values spliced
 * into quoted literals have their single quotes doubled, either inline with Replace or through
 * EscapeSql and EscapeSqlList, so a name such as O'Brien is sent as O''Brien. The read queries on
 * PVD_A1, apart from GetSupplierObject, keep only rows whose PVD_A1_110 is 0, and
 * DeleteSupplierDAL sets that column to 1, so a deleted supplier leaves the lists but can still be
 * loaded by ID. The save and delete methods catch exceptions and report the outcome through
 * MsResult codes, while the lookups copy named columns into MsSupplier or MsAddress fields.
 */
using System;
using System.Collections.Generic;
using Callemex.Utils;
using Callemex.Message;
using System.Data;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// SQLServer的ISupplier接口的实现类
    /// </summary>
    public class SupplierSQL : ISupplier
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a T-SQL string literal, for
            // example O'Brien becomes O''Brien. Null passes through as null, and string
            // concatenation then renders it as nothing, so a null field is written as ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的ID列表转为带引号的SQL列表
        /// </summary>
        private static string EscapeSqlList(string values)
        {
            // A null list gives null.
            if (values == null)
                return null;
            // Splits on commas only and keeps empty entries, so "1,,2" gives three items and the
            // middle one becomes ''.
            string[] items = values.Split(',');
            for (int k = 0; k < items.Length; k++)
                items[k] = "'" + items[k].Trim().Replace("'", "''") + "'";
            return string.Join(",", items);
        }

        #region 获取所有供应商方法
        /// <summary>
        /// 获取所有供应商方法
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllSupplierDAL()
        {
            // Only rows whose PVD_A1_110 is 0 are listed; deletion sets this flag to 1 instead of
            // removing the row. This join matches on BAS_A1_30, like the other queries that join
            // the category.
            string sSql = "select * ,BAS_A1_40 from pvd_a1 left join BAS_A1 on BAS_A1_30=PVD_A1_30 where PVD_A1_110=0";

            // The left join keeps suppliers that have no matching category row, and their BAS_A1
            // columns come back as DBNull.
            return DataAccessor.ExecuteDataSet(sSql);
        }

        /// <summary>
        /// 通过指定条件获取供应商和供应商类别方法
        /// </summary>
        /// <param name="msVar"></param>
        /// <returns></returns>
        public DataSet GetConditionSupplierDAL(MsSupplier msVar)
        {
            // Both LIKE filters are always applied, so an empty supplierName or prjContactUser
            // matches every row whose column is not NULL. Because Replace is called on the
            // properties directly, a null one throws NullReferenceException, and with no catch
            // here it reaches the caller.
            string sSql = "select * from PVD_A1 left join BAS_A1 on BAS_A1_30=PVD_A1_30 " +
                          " where PVD_A1_20 like '%'+'" + msVar.supplierName.Replace("'","''") + "'+'%' and PVD_A1_70 like '%'+'" + msVar.prjContactUser.Replace("'","''") + "'+'%' " +
                            " and PVD_A1_110='0' ";
            // The PVD_A1_260 condition is added only when str260 has text, so null or empty leaves
            // that column unfiltered.
            if (!string.IsNullOrEmpty(msVar.str260))
            {
                sSql += " and PVD_A1_260='" + EscapeSql(msVar.str260) + "' ";
            }

            return DataAccessor.ExecuteDataSet(sSql);
        }

        #endregion

        #region 获取供应商类别方法
        /// <summary>
        /// 查询供应商类别方法
        /// </summary>
        public DataSet GetdsSupplierTypeDAL()
        {
            // Category rows are the BAS_A1 rows whose BAS_A1_20 equals '013'. The other queries
            // join BAS_A1 on BAS_A1_30 to fetch the category name from BAS_A1_40.
            string sSql = "select * from BAS_A1 where BAS_A1_20='013'";

            return DataAccessor.ExecuteDataSet(sSql);
        }
        #endregion

        #region 保存新增或修改供应商方法
        /// <summary>
        /// 保存新增或修改供应商方法
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public MsResult AddNewSupplier(MsSupplier ms)
        {
            // mr is the only output. resultNum carries the new or existing ID on success, "-1"
            // when no row was affected, and "-990" with the exception text when anything in the
            // try throws.
            MsResult mr = new MsResult();
            try
            {
                string retId = ms.supplierId;
                string sSql = "";
                // An empty supplierId selects insert, and any other value, including null, selects
                // update. A null ID is written as '' in the update's WHERE clause.
                if (retId == "")
                {

                    // The new ID is whatever DataUtils.GetMaxId returns for pvd_a1_10, turned into
                    // text. It is spliced unquoted into VALUES, so it must render as a number, and
                    // it is also what resultNum reports on success.
                    retId = DataUtils.GetMaxId("pvd_a1", "pvd_a1_10").ToString();
                    // Columns and values must match pair by pair: 21 of each, with PVD_A1_110
                    // given '0' so the new row counts as not deleted. Fields escaped with Replace
                    // throw on null, which ends up as "-990". Fields passed through EscapeSql are
                    // stored as '' instead.
                    sSql = "insert into PVD_A1 (PVD_A1_10,PVD_A1_20,PVD_A1_30,PVD_A1_40,PVD_A1_50,PVD_A1_60,PVD_A1_70,PVD_A1_80, " +
                        "PVD_A1_90,PVD_A1_100,PVD_A1_110,PVD_A1_120,PVD_A1_130,PVD_A1_140,PVD_A1_190,PVD_A1_200,PVD_A1_210, " +
                        "PVD_A1_220," +
                        "PVD_A1_240,PVD_A1_250," +
                        "PVD_A1_260) " +
                        "values(" + retId + ",'" + ms.supplierName.Replace("'", "''") + "','" + EscapeSql(ms.supplierType) + "','" + ms.lawyer.Replace("'", "''") + "'," +
                        "'" + ms.address.Replace("'", "''") + "', '" + ms.fax.Replace("'", "''") + "','" + ms.prjContactUser.Replace("'", "''") + "'," +
                        "'" + ms.telephone.Replace("'", "''") + "','" + ms.postCode.Replace("'", "''") + "', '" + ms.memo.Replace("'", "''") + "'," +
                        "'0','" + ms.tbank.Replace("'", "''") + "','" + ms.tbankNumber.Replace("'", "''") + "','" + EscapeSql(ms.addressTypeCode) + "', " +
                        "'" + EscapeSql(ms.str190) + "','" + EscapeSql(ms.str200) + "','" + EscapeSql(ms.str210) + "'," +
                        "'" + EscapeSql(ms.str220) + "'," +
                        "'" + EscapeSql(ms.str240) + "','" + EscapeSql(ms.str250) + "'," +
                        "'" + EscapeSql(ms.str260) + "')";
                }
                else
                {
                    // Sets the same columns as the insert except PVD_A1_10 and PVD_A1_110, so
                    // saving never changes the key and never restores a soft-deleted supplier. The
                    // row is matched by supplierId as a quoted literal.
                    sSql = "update PVD_A1  set " +
                            "PVD_A1_20='" + EscapeSql(ms.supplierName) + "'," +
                            "PVD_A1_30='" + EscapeSql(ms.supplierType) + "', " +
                            "PVD_A1_40='" + ms.lawyer.Replace("'", "''") + "'," +
                            "PVD_A1_50='" + EscapeSql(ms.address) + "', " +
                            "PVD_A1_60='" + EscapeSql(ms.fax) + "', " +
                            "PVD_A1_70='" + EscapeSql(ms.prjContactUser) + "', " +
                            "PVD_A1_80='" + ms.telephone.Replace("'", "''") + "', " +
                            "PVD_A1_90='" + EscapeSql(ms.postCode) + "'," +
                            "PVD_A1_100='" + ms.memo.Replace("'", "''") + "' " +
                            ",PVD_A1_120='" + ms.tbank.Replace("'", "''") + "' " +
                            ",PVD_A1_130='" + ms.tbankNumber.Replace("'", "''") + "'" +
                            ",PVD_A1_140='" + EscapeSql(ms.addressTypeCode) + "', " +
                            "PVD_A1_190='" + EscapeSql(ms.str190) + "'," +
                            "PVD_A1_200='" + EscapeSql(ms.str200) + "'," +
                            "PVD_A1_210='" + EscapeSql(ms.str210) + "'," +
                            "PVD_A1_220='" + EscapeSql(ms.str220) + "', " +
                            "PVD_A1_240='" + EscapeSql(ms.str240) + "', " +
                            "PVD_A1_250='" + EscapeSql(ms.str250) + "'," +
                            "PVD_A1_260='" + EscapeSql(ms.str260) + "' " +
                        "where PVD_A1_10='" + EscapeSql(ms.supplierId) + "'";
                }

                // The affected-row count decides the outcome. An update whose ID matches no row
                // returns 0 and is reported as "-1", not as an exception.
                int i = DataAccessor.ExecuteNonQuery(sSql);

                if (i > 0)
                {
                    // On insert this is the freshly generated ID and on update the caller's own
                    // ID, so callers read the saved key from resultNum in both cases.
                    mr.resultNum = retId;
                    mr.resultMsg = "保存成功！";
                }
                else
                {
                    mr.resultNum = "-1";
                    mr.resultMsg = "保存失败！";
                }
            }
            catch (Exception e)
            {
                mr.resultNum = "-990";
                mr.resultMsg = e.Message;
            }
            return mr;
        }
        #endregion

        #region 获取选中供应商方法
        /// <summary>
        /// 获取选中供应商信息方法
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public MsSupplier GetSupplierMessageDAL(MsSupplier ms)
        {
            try
            {
                // Loads one non-deleted supplier by ID. DIC_I1 is joined on PVD_A1_140 for the
                // area name, and BAS_A1 is joined on BAS_A1_30 for the category name, aliased as
                // typeName.
                string sSql = " select PVD_A1_10, PVD_A1_20, PVD_A1_30, PVD_A1_40, PVD_A1_50, PVD_A1_60, "+
                    " PVD_A1_70, PVD_A1_80, PVD_A1_90, PVD_A1_100, PVD_A1_110, PVD_A1_120, PVD_A1_130, "+
                    " PVD_A1_140, PVD_A1_150, PVD_A1_170, PVD_A1_180, PVD_A1_190, PVD_A1_200, PVD_A1_210, "+
                    "PVD_A1_220, PVD_A1_230, PVD_A1_240, PVD_A1_250, PVD_A1_260, PVD_A1_270, PVD_A1_280, "+
                    " PVD_A1_290, PVD_A1_300,DIC_I1_40,bas_a1.bas_a1_40 as typeName from pvd_a1 "+
                    " left join DIC_I1 ON DIC_I1_10=PVD_A1_140 left join bas_a1 on bas_a1_30=PVD_A1_30 " + 
                    " where pvd_a1_10='" + EscapeSql(ms.supplierId) + "' and PVD_A1_110=0";

                // The using block disposes the reader even when reading a field throws.
                using (IDataReader reader = DataAccessor.ExecuteReader(sSql))
                {
                    // Only the first row is read. If none matches, ms comes back holding only what
                    // the caller put in it.
                    if (reader.Read())
                    {
                        // ToString on a DBNull value gives an empty string. For example, DIC_I1_40
                        // is DBNull when the join finds no area, and the field then becomes ""
                        // rather than null.
                        ms.supplierId = reader["PVD_A1_10"].ToString();
                        ms.supplierName = reader["PVD_A1_20"].ToString();
                        ms.supplierType = reader["PVD_A1_30"].ToString();
                        ms.lawyer = reader["PVD_A1_40"].ToString();
                        ms.address = reader["PVD_A1_50"].ToString();
                        ms.fax = reader["PVD_A1_60"].ToString();
                        ms.prjContactUser = reader["PVD_A1_70"].ToString();
                        ms.telephone = reader["PVD_A1_80"].ToString();
                        ms.postCode = reader["PVD_A1_90"].ToString();
                        ms.memo = reader["PVD_A1_100"].ToString();
                        ms.tbank = reader["PVD_A1_120"].ToString();
                        ms.tbankNumber = reader["PVD_A1_130"].ToString();
                        ms.addressTypeCode = reader["PVD_A1_140"].ToString();
                        // baseMeno1 receives the area name and baseMeno2 the category name, both
                        // taken from the joined tables rather than from PVD_A1.
                        ms.baseMeno1 = reader["DIC_I1_40"].ToString();
                        ms.baseMeno2 = reader["typeName"].ToString();
                        ms.str190 = reader["PVD_A1_190"].ToString();
                        ms.str200 = reader["PVD_A1_200"].ToString();
                        ms.str210 = reader["PVD_A1_210"].ToString();
                        ms.str220 = reader["PVD_A1_220"].ToString();
                        ms.str240 = reader["PVD_A1_240"].ToString();
                        ms.str250 = reader["PVD_A1_250"].ToString();
                    }
                }
            }
            catch
            {
            }
            // The empty catch swallows any database error, so a failure looks like a missing
            // supplier. The input object is returned as it was, or partly filled if the exception
            // came partway through the copy.
            return ms;
        }
        #endregion

        #region 删除指定供应商方法
        //删除选中供应商
        /// <summary>
        /// 删除指定供应商方法
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public MsResult DeleteSupplierDAL(MsSupplier ms)
        {
            MsResult mr = new MsResult();
            // resultBool stays false unless a row is updated. When no row matches, resultNum and
            // resultMsg are not set here.
            mr.resultBool = false;
            try
            {
                // Setting the flag hides the row from the filtered read queries but leaves it for
                // GetSupplierObject, which does not check PVD_A1_110. Any asm_A1 rows that refer
                // to the supplier are left as they are.
                string sSql = " update PVD_A1 set PVD_A1_110=1 " +
                              " where PVD_A1_10='" + EscapeSql(ms.supplierId) + "'";

                // Running this again on an already deleted supplier still matches one row, so it
                // reports success again.
                if (0 < DataAccessor.ExecuteNonQuery(sSql))
                {
                    mr.resultBool = true;
                    mr.resultNum = "1";
                    mr.resultMsg = "删除成功！";
                }
            }
            catch (Exception e)
            {
                mr.resultBool = false;
                mr.resultNum = "-990";
                mr.resultMsg = e.Message;
            }
            return mr;
        }
        #endregion

        #region 获取指定条件的供应商方法
        /// <summary>
        /// 获取指定条件的供应商
        /// </summary>
        public DataSet GetCSupplierDAL(MsSupplier msSupply)
        {
            // ds starts empty, so the method returns an empty DataSet rather than null when the
            // query throws and the catch below discards the error.
            DataSet ds = new DataSet();
            try
            {
                // Conditions are gathered in a fragment that starts with 1=1 so each optional
                // filter can be appended with a leading AND. With msSupply null or all its fields
                // empty, the fragment stays " 1=1 ".
                string sSql = " 1=1 ";

                if (null != msSupply)
                {
                    // Type and str260 are exact matches, while name and contact are substring
                    // matches. Each filter is added only when its property has text.
                    if (!string.IsNullOrEmpty(msSupply.supplierType))
                        sSql = sSql + "AND PVD_A1_30='" + EscapeSql(msSupply.supplierType) + "' ";
                    if (!string.IsNullOrEmpty(msSupply.supplierName))
                        sSql = sSql + "AND PVD_A1_20 LIKE '%" + msSupply.supplierName.Replace("'", "''") + "%' ";
                    if (!string.IsNullOrEmpty(msSupply.prjContactUser))
                        sSql = sSql + "AND PVD_A1_70 LIKE '%" + msSupply.prjContactUser.Replace("'", "''") + "%' ";
                    if (!string.IsNullOrEmpty(msSupply.str260))
                        sSql = sSql + "AND PVD_A1_260 ='" + EscapeSql(msSupply.str260) + "' ";
                }

                // The trailing AND joins straight onto the fragment's leading space, so " 1=1 "
                // must keep it. For example, with supplierName "A'b" the query ends WHERE
                // PVD_A1_110='0' AND 1=1 AND PVD_A1_20 LIKE '%A''b%'.
                sSql = "SELECT A.*,B.BAS_A1_40 FROM PVD_A1 A LEFT JOIN BAS_A1 B ON A.PVD_A1_30=B.BAS_A1_30 WHERE PVD_A1_110='0' AND" + sSql;

                ds = DataAccessor.ExecuteDataSet(sSql);
            }
            catch
            {
            }
            return ds;
        }
        #endregion

        #region 通过ID取供应商对象
        /// <summary>
        /// 通过ID取供应商对象
        /// </summary>
        /// <param name="supplierId"></param>
        /// <returns></returns>
        public MsSupplier GetSupplierObject(string supplierId)
        {
            // A fresh MsSupplier is returned whether or not a row is found. A missing ID or a
            // swallowed error therefore gives an object holding only its default field values.
            MsSupplier ms = new MsSupplier();
            try
            {
                // Unlike GetSupplierMessageDAL, this lookup has no PVD_A1_110 condition, so it
                // also returns soft-deleted suppliers.
                string sSql = " select PVD_A1_10, PVD_A1_20, PVD_A1_30, PVD_A1_40, PVD_A1_50, PVD_A1_60, " +
                    " PVD_A1_70, PVD_A1_80, PVD_A1_90, PVD_A1_100, PVD_A1_110, PVD_A1_120, PVD_A1_130, " +
                    " PVD_A1_140, PVD_A1_150, PVD_A1_170, PVD_A1_180, PVD_A1_190, PVD_A1_200, PVD_A1_210, " +
                    "PVD_A1_220, PVD_A1_230, PVD_A1_240, PVD_A1_250, PVD_A1_260, PVD_A1_270, PVD_A1_280, " +
                    " PVD_A1_290, PVD_A1_300,DIC_I1_40,bas_a1.bas_a1_40 as typeName from pvd_a1 " +
                    " left join DIC_I1 ON DIC_I1_10=PVD_A1_140 left join bas_a1 on bas_a1_30=PVD_A1_30" +
                    " where pvd_a1_10='" + EscapeSql(supplierId) + "'";

                using (IDataReader reader = DataAccessor.ExecuteReader(sSql))
                {
                    if (reader.Read())
                    {
                        ms.supplierId = reader["PVD_A1_10"].ToString();
                        ms.supplierName = reader["PVD_A1_20"].ToString();
                        ms.supplierType = reader["PVD_A1_30"].ToString();
                        ms.lawyer = reader["PVD_A1_40"].ToString();
                        ms.address = reader["PVD_A1_50"].ToString();
                        ms.fax = reader["PVD_A1_60"].ToString();
                        ms.prjContactUser = reader["PVD_A1_70"].ToString();
                        ms.telephone = reader["PVD_A1_80"].ToString();
                        ms.postCode = reader["PVD_A1_90"].ToString();
                        ms.memo = reader["PVD_A1_100"].ToString();
                        ms.addressTypeCode = reader["PVD_A1_140"].ToString();
                        ms.baseMeno1 = reader["DIC_I1_40"].ToString();
                        ms.baseMeno2 = reader["typeName"].ToString();
                        ms.str190 = reader["PVD_A1_190"].ToString();
                        ms.str200 = reader["PVD_A1_200"].ToString();
                        ms.str210 = reader["PVD_A1_210"].ToString();
                        ms.str220 = reader["PVD_A1_220"].ToString();
                        ms.str240 = reader["PVD_A1_240"].ToString();
                        ms.str250 = reader["PVD_A1_250"].ToString();
                    }
                }
            }
            catch
            {
            }
            return ms;
        }
        #endregion

        #region 验证供应商是否存在台账
        /// <summary>
        /// Counts asm_A1 rows whose asm_A1_300 equals the supplier ID and whose asm_a1_70 is 0, and
        /// returns the count as text in baseMeno1 with the ID in baseMeno2. Other outcomes are told
        /// apart by baseMeno1: "-999" for a null or empty ID, "-1" with the message when the query
        /// throws, and "-990" when anything else throws, such as ms being null.
        /// </summary>
        public MsResult ValidateIsHasAssetInThisSupplier(MsSupplier ms)
        {
            MsResult mr = new MsResult();

            try
            {
                if (string.IsNullOrEmpty(ms.supplierId))
                {
                    mr.baseMeno1 = "-999";
                    mr.baseMeno2 = ms.supplierId;

                    return mr;
                }
                try
                {
                    string sSql = "select count(*) as quantity from asm_A1 where asm_A1_300='" + EscapeSql(ms.supplierId) + "' and asm_a1_70=0 ";
                    object objQuantity = DataAccessor.ExecuteScalar(sSql);

                    // A count of zero comes back as "0", which stays distinct from the negative
                    // codes. If ExecuteScalar yields null, both fields are left unset.
                    if (null != objQuantity)
                    {
                        mr.baseMeno1 = objQuantity.ToString();
                        mr.baseMeno2 = ms.supplierId;
                    }
                }
                catch (Exception e)
                {
                    mr.baseMeno1 = "-1";
                    mr.baseMeno2 = e.Message;
                }
            }
            catch (Exception e)
            {
                mr.baseMeno1 = "-990";
                mr.baseMeno2 = e.Message;
            }
            return mr;
        }
        #endregion

        #region 多供应商查询
        /// <summary>
        /// 流量监视器专用，不为指定供应商时获取全部满足条件的供应商
        /// 通过逗号将供应商分开，例如：1，2，3，5，9
        /// </summary>
        /// <param name="supplierId">供应商ID</param>
        /// <returns></returns>
        public List<MsAddress> GetSupplierObjectlist(string supplierId)
        {

            // The list comes back empty rather than null when nothing matches or the query throws.
            // Errors are swallowed by the final catch, and rows read before a failure stay in the
            // list.
            List<MsAddress> supplierlist = new List<MsAddress>();
            try
            {
                // The area name is looked up by joining dic_I1 on PVD_A1_140, and the result goes
                // into the lawyer field.
                string sSql = "select * ,C.dic_I1_40 as area from pvd_a1" +
                              " left join dic_I1 as C on pvd_a1_140=C.dic_I1_10 " + ////供应商区域
                              " where pvd_a1_110=0" + (string.IsNullOrEmpty(supplierId) ? "" : " and pvd_a1_10 in(" + EscapeSqlList(supplierId) + ")");
                // A null or empty supplierId drops the IN filter, so every non-deleted supplier is
                // listed. Otherwise "1,2,3" becomes pvd_a1_10 in('1','2','3') through
                // EscapeSqlList.
                using (IDataReader reader = DataAccessor.ExecuteReader(sSql))
                {
                    while (reader.Read())
                    {
                        // One MsAddress is built per row, in whatever order the database returns
                        // them, since the query has no ORDER BY.
                        MsAddress ms = new MsAddress();
                        ms.supplierId = reader["PVD_A1_10"].ToString();               //供应商ID
                        ms.supplierName = reader["PVD_A1_20"].ToString();             //供应商名称 
                        ms.supplierType = reader["PVD_A1_30"].ToString();             //供应商类型
                        ms.lawyer = reader["area"].ToString();                        //供应商区域
                        ms.address = reader["PVD_A1_50"].ToString();                  //地址
                        ms.fax = reader["PVD_A1_60"].ToString();                      //传真
                        ms.prjContactUser = reader["PVD_A1_70"].ToString();           //联系人
                        ms.telephone = reader["PVD_A1_80"].ToString();                //电话
                        ms.postCode = reader["PVD_A1_90"].ToString();                 //邮编
                        ms.memo = reader["PVD_A1_100"].ToString();                    //备注
                        ms.tbank = reader["PVD_A1_120"].ToString();                   //银行
                        ms.addressTypeCode = reader["PVD_A1_140"].ToString();              //区域类型
                        ms.str190 = reader["PVD_A1_190"].ToString();
                        ms.str200 = reader["PVD_A1_200"].ToString();
                        ms.str210 = reader["PVD_A1_210"].ToString();
                        ms.str220 = reader["PVD_A1_220"].ToString();
                        ms.str240 = reader["PVD_A1_240"].ToString();
                        ms.str250 = reader["PVD_A1_250"].ToString();
                        supplierlist.Add(ms);
                    }
                }
            }
            catch
            {
            }
            return supplierlist;
        }

        /// <summary>
        /// 获取指定条件的供应商
        /// 流量监视器专用
        /// </summary>
        /// <param name="msSupply"></param>
        /// <returns></returns>
        public DataSet GetCSupplierDAL(MsAddress msSupply)
        {
            // Builds the same 1=1 fragment as the MsSupplier overload, plus a substring filter on
            // address and a filter on area code.
            string sSql = " 1=1 ";                                                                                       //查询
            if (null != msSupply)
            {
                if (!string.IsNullOrEmpty(msSupply.supplierType))
                    sSql = sSql + "AND PVD_A1_30='" + EscapeSql(msSupply.supplierType) + "' ";                                         //供应商类型
                if (!string.IsNullOrEmpty(msSupply.supplierName))
                    sSql = sSql + "AND PVD_A1_20 LIKE '%" + msSupply.supplierName.Replace("'", "''") + "%' ";                  //供应商
                if (!string.IsNullOrEmpty(msSupply.prjContactUser))
                    sSql = sSql + "AND pvd_a1_70 LIKE '%" + msSupply.prjContactUser.Replace("'", "''") + "%' ";             //联系人
                if (!string.IsNullOrEmpty(msSupply.address))
                    sSql = sSql + "AND PVD_A1_50 LIKE '%" + msSupply.address.Replace("'", "''") + "%' ";                      //地址
                // An area code of "0" is treated like an empty one and adds no filter. Any other
                // value is placed whole inside the IN list as one quoted literal, so "12" gives
                // PVD_A1_140 in ('12') and "1,2" is compared as the single string '1,2'.
                if (!string.IsNullOrEmpty(msSupply.addressTypeCode) && !msSupply.addressTypeCode.Equals("0"))              //区域类型
                    sSql = sSql + "AND PVD_A1_140 in ('" + msSupply.addressTypeCode.Replace("'", "''") + "') ";
            }
            // The aliases dicValue, dicName, dicCode, categoryname, SupplierArea, person,
            // persontell and address are the column names consumers of this DataSet see, so
            // renaming one changes the result. With no catch around the call, database errors
            // reach the caller.
            sSql = " SELECT A.pvd_a1_10 as dicValue,A.pvd_a1_20 as dicName,A.pvd_a1_140 as dicCode, " +
                   "B.BAS_A1_40 as categoryname," +                        //供应商类型
                   "C.dic_I1_40 as SupplierArea," +                                //供应商区域
                   "A.pvd_a1_70 as person, A.pvd_a1_80 as persontell," +           //联系人，电话
                   "A.pvd_a1_50 as address FROM PVD_A1 A " +                  //地址
                   " LEFT JOIN BAS_A1 B ON A.PVD_A1_30=B.BAS_A1_30 " +
                   "  left join dic_I1 as C on pvd_a1_140=C.dic_I1_10" +  //供应商区域
                   " WHERE PVD_A1_110='0' AND" + sSql;
                                         //只要非删除的供应商

            return DataAccessor.ExecuteDataSet(sSql);
        }
        #endregion
    }
}
