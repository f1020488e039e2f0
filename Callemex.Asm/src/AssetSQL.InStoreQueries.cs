/*
 * Read-side queries for asset intake in AssetSQL. Each method builds a SQL string, runs it through
 * DataAccessor and returns a DataSet, a DataTable, a message string or mapped MsAsset/MsInStorage
 * objects. Asset rows come from ASM_A1 or ASM_A2 and intake orders from ASM_A3, and ASM_R23 links
 * the two (ASM_R23_10 is the asset id, ASM_R23_20 the order id). GetAssetListForAaccept and
 * GetInStoreInfoList read the login user from the HTTP session key "LogUserInfo", so they need a
 * live web request. Comma-separated id lists always pass through ToQuotedIdList before they go
 * into IN clauses, and single ids and codes are quoted by doubling apostrophes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Callemex.Message;
using Callemex.Interface;

using Callemex.Asm.Message;
using Callemex.Utils;
using System.Web;
using System.Web.UI;
using System.Linq;
using Callemex.Common;
namespace Callemex.Asm
{
    public partial class AssetSQL : IAsset
    {
        /// <summary>
        /// Builds the asset list query from dictionary-driven columns, appends the caller's filter
        /// and sorts by ASM_A1_10, returning the DataSet from DataAccessor.
        /// </summary>
        public DataSet GetAssetListForAaccept(MsQuery msquery)
        {
            SysRightInterface sysRight = new SysRightInterface();
            WorkFlowInterface wfI = new WorkFlowInterface();
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            // The always-true base lets queryText be appended with no separator, so queryText must
            // begin with its own connector, e.g. " AND ASM_A1_50 like '%x%'" gives " 1=1  AND
            // ASM_A1_50 like '%x%'".
            string queryString = " 1=1 ";
            if (!string.IsNullOrEmpty(msquery.queryText))
            {
                queryString += msquery.queryText;
            }

            List<string> labelList = new List<string>();
            List<MsAssetDict> msAstDictList = new List<MsAssetDict>();
            // Columns are the dictionary rows with DIC_B1_20 = 'ASM_A1' and DIC_B1_120 = '1', so
            // the SELECT built next always names ASM_A1 columns, whatever table is wanted.
            msAstDictList = GetColumnsByWhereStr("DIC_B1_20='ASM_A1' AND DIC_B1_120='1'");

            string sql = BuilderSqlString(msAstDictList);
            StringBuilder strSql = new StringBuilder();
            strSql.Append(sql).Append(" where ").Append(queryString);
            strSql.Append(" ORDER BY ASM_A1_10 ASC");
            // For ASM_A2 the whole finished statement is rewritten, including the select list, the
            // caller's filter and the ORDER BY, so both tables must share column suffixes:
            // "ASM_A1_10" becomes "ASM_A2_10". Only the exact spellings "ASM_A2"/"asm_a2" select
            // this branch, and only "ASM_A1"/"asm_a1" are replaced, because Replace is
            // case-sensitive.
            if (msquery.tableName.Equals("ASM_A2") || msquery.tableName.Equals("asm_a2"))
            {
                sql = strSql.ToString().Replace("ASM_A1", "ASM_A2").Replace("asm_a1", "asm_a2");
            }
            else
            {
                sql = strSql.ToString();
            }
            return DataAccessor.ExecuteDataSet(sql);
        }


        /// <summary>
        /// Returns false when the code already exists in ASM_A1 or in ASM_A2 with column 70 equal
        /// to 0. Otherwise it returns true.
        /// </summary>
        private bool checkCodeTemp(MsAsset msAst)
        {
            bool isCanAdd = true;
            //检查资产编码是否重复，如入库当中已入库则不重复，否则重复
            string assetCode = (msAst.assetCode ?? string.Empty).Replace("'", "''");
            // Two SELECTs in one batch yield two result tables, one per table, which are checked
            // separately below.
            string sql = " select ASM_A1_20 from ASM_A1 where ASM_A1_20= '" + assetCode + "' and asm_a1_70=0 " +
            " select ASM_A2_20 from ASM_A2 where ASM_A2_20= '" + assetCode + "' and asm_a2_70=0 ";
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            // The Tables.Count guard means that if only one result set comes back, only the ASM_A1
            // check decides.
            if (ds.Tables[0].Rows.Count > 0 || (ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0))
            {
                isCanAdd = false;
            }
            return isCanAdd;
        }

        /// <summary>
        /// A null or empty id returns null without touching the database. With eGetAstOper.ALL,
        /// setAssetObjExtraInfo is called by ref on the loaded object, even when no row matched and
        /// that object is null.
        /// </summary>
        public MsAsset GetTempAssetObject(string assetId, eGetAstOper enOperType)
        {
            MsAsset msAsset = null;
            if (string.IsNullOrEmpty(assetId))
                return msAsset;

            msAsset = getTempAssetObject(assetId);

            if (enOperType == eGetAstOper.ALL)
                setAssetObjExtraInfo(ref msAsset);

            return msAsset;
        }
        /// <summary>
        /// 根据入库单Ids查询已经挂接资产的数目信息
        /// </summary>
        /// <param name="inStoreIds"></param>
        /// <returns></returns>
        public string ValidateInStoreStatus(string inStoreIds, bool isDelete)
        {
            // One row per distinct combination of order id, code, status and AssetCount.
            // AssetCount counts ASM_A2 rows matching each joined ASM_R23_10, so an order with no
            // link gets a null ASM_R23_10 and a count of 0.
            string strSql = "SELECT distinct ASM_A3_10 as inStoreId,ASM_A3_20 as inStoreCode,ASM_A3_100 as inStatus, " +
            " (select count(ASM_A2_10) from ASM_A2 where ASM_A2_10=ASM_R23_10 ) as AssetCount" +
            " from ASM_A3  A LEFT JOIN ASM_R23 R ON A.ASM_A3_10 = R.ASM_R23_20  " +
            " where A.ASM_A3_10 IN (" + ToQuotedIdList(inStoreIds) + ")";

            string stateMsg = string.Empty;
            StringBuilder inStoreCodeSb = new StringBuilder();
            string inStoreCodeMsg = string.Empty;

            StringBuilder noAssetCodeSb = new StringBuilder();
            string noAssetCodeMsg = string.Empty;

            // When no order matches, the loop is skipped and the empty stateMsg is returned, the
            // same result as when no order is flagged.
            DataTable dt = Callemex.Utils.DataAccessor.ExecuteDataSet(strSql).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                int count;
                foreach (DataRow dr in dt.Rows)
                {
                    // An empty AssetCount is treated as 0 rather than passed to Convert.ToInt32.
                    count = !string.IsNullOrEmpty(dr["AssetCount"].ToString()) ? Convert.ToInt32(dr["AssetCount"].ToString()) : 0;
                    // Status is checked first: any order whose status is not 132001 is listed in
                    // the status message whatever its count. Only orders with status 132001 and no
                    // asset reach the second list. Example: order A (132001, count 0) and order B
                    // (other status, count 2) put B in the status message and A in the no-asset
                    // message.
                    if (!dr["inStatus"].ToString().Equals("132001"))
                    {
                        inStoreCodeSb.Append(dr["inStoreCode"].ToString()).Append("、");
                    }
                    else if (!(count > 0))
                    {
                        noAssetCodeSb.Append(dr["inStoreCode"].ToString()).Append("、");
                    }
                }
                // Codes are joined with the "、" enumeration mark, and the trailing one is trimmed
                // before the message text is wrapped around the list.
                if (!string.IsNullOrEmpty(inStoreCodeSb.ToString()))
                {
                    inStoreCodeMsg = inStoreCodeSb.ToString().TrimEnd('、');
                    inStoreCodeMsg = "入库单：" + inStoreCodeMsg + "不是新增状态不能操作!";
                }

                if (!string.IsNullOrEmpty(noAssetCodeSb.ToString()))
                {
                    noAssetCodeMsg = noAssetCodeSb.ToString().TrimEnd('、');
                    noAssetCodeMsg = "入库单：" + noAssetCodeMsg + "未添加资产信息不能操作!";
                }

                // Delete checks return both messages, status first, so orders without assets also
                // block. Other operations return only the status message, so an order with no
                // assets still passes.
                if (isDelete)
                {
                    stateMsg = inStoreCodeMsg + noAssetCodeMsg;
                }
                else
                {
                    stateMsg = inStoreCodeMsg;
                }

            }
            return stateMsg;
        }




        /// <summary>
        /// Loads one ASM_A2 asset with display names from V_DEPT, V_USER, PVD_A1, DIC_A4 and
        /// several BAS_A1 aliases, each keyed on BAS_A1_30. Returns null when no row matches. If
        /// the joins yield several rows, each loop pass builds a new object and the last one wins.
        /// </summary>
        public MsAsset getTempAssetObject(string assetId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT *,U.DEPTNAME AS useDeptName,V.DEPTNAME AS adminDeptName,P.PVD_A1_20 AS providerName ");
            sb.Append(" ,D.DIC_A4_40 as categoryName,B.BAS_A1_40 as quitModeDesc,S.BAS_A1_40 as measureUnitDesc ");
            sb.Append(" ,C.BAS_A1_40 as tacheName,OU.USERNAME AS operatorUserName,OD.DEPTNAME AS operatorDeptName ");
            sb.Append(",ZT.BAS_A1_40 AS stateName,FS.BAS_A1_40 AS addTypeName,LB.BAS_A1_40 AS typeName");
            sb.Append(" ,OPU.USERNAME as addnewUseName,UPU.USERNAME as updateUserName,ZJ.BAS_A1_40 AS zhejiumethod ");
            sb.Append(" FROM ASM_A2 A  ");
            sb.Append(" left join V_DEPT U on A.ASM_A2_100=U.DEPTID ");
            sb.Append(" left join V_DEPT V on A.ASM_A2_160=V.DEPTID ");
            sb.Append(" left join V_USER OU on A.ASM_A2_380=OU.USERID ");
            sb.Append(" left join V_DEPT OD on A.ASM_A2_390=OD.DEPTID ");
            sb.Append(" left join PVD_A1 P ON A.ASM_A2_300=P.PVD_A1_10 ");
            sb.Append(" left join DIC_A4 D ON A.ASM_A2_80=D.DIC_A4_10  ");
            sb.Append(" left join BAS_A1 B ON A.ASM_A2_180=B.BAS_A1_30  ");
            sb.Append(" left join BAS_A1 S ON A.ASM_A2_250=S.BAS_A1_30  ");
            sb.Append(" left join BAS_A1 C ON A.ASM_A2_340=C.BAS_A1_30  ");
            sb.Append(" left join BAS_A1 ZJ ON A.ASM_A2_350=ZJ.BAS_A1_30  ");
            sb.Append(" left join BAS_A1 ZT ON A.ASM_A2_120=ZT.BAS_A1_30");
            sb.Append(" left join BAS_A1 FS ON A.ASM_A2_170=FS.BAS_A1_30");
            sb.Append(" left join BAS_A1 LB ON A.ASM_A2_60=LB.BAS_A1_30");
            sb.Append(" left join V_USER OPU on A.ASM_A2_190=OPU.USERID ");
            sb.Append(" left join V_USER UPU on A.ASM_A2_230=UPU.USERID ");
            // The id is quoted with doubled apostrophes, and a null id is searched as an empty
            // string.
            sb.Append("  WHERE ASM_A2_10='").Append((assetId ?? string.Empty).Replace("'", "''")).Append("'");
            MsAsset astObj = null;
            using (IDataReader dr = DataAccessor.ExecuteReader(sb.ToString()))
            {
                while (dr.Read())
                {
                    astObj = new MsAsset();
                    astObj.assetId = dr["asm_a2_10"].ToString();
                    astObj.assetCode = dr["asm_a2_20"].ToString();
                    astObj.assetOriCode = dr["asm_a2_30"].ToString();
                    astObj.purchaseId = dr["asm_a2_35"].ToString();
                    astObj.imgGuid = dr["asm_a2_40"].ToString();
                    astObj.assetName = dr["asm_a2_50"].ToString();
                    astObj.assetTypeNum = dr["asm_a2_60"].ToString();
                    astObj.effect = dr["asm_a2_70"].ToString();
                    astObj.category = dr["asm_a2_80"].ToString();
                    astObj.quantity = dr["asm_a2_90"].ToString();
                    astObj.useDeptId = dr["asm_a2_100"].ToString();
                    astObj.useUserId = dr["asm_a2_110"].ToString();
                    astObj.status = dr["asm_a2_120"].ToString();
                    astObj.tempStatus = dr["asm_a2_130"].ToString();
                    astObj.isExpand = dr["asm_a2_140"].ToString();
                    astObj.isSignature = dr["asm_a2_150"].ToString();
                    astObj.adminDeptId = dr["asm_a2_160"].ToString();
                    astObj.addMode = dr["asm_a2_170"].ToString();
                    astObj.exitMode = dr["asm_a2_180"].ToString();
                    // Column numbers do not follow property order (brand is 520, factoryName 530,
                    // purchaseDt 500, memo 560), so follow this mapping rather than the numbering
                    // when adding fields.
                    astObj.brand = dr["asm_a2_520"].ToString();
                    astObj.standard = dr["asm_a2_210"].ToString();
                    astObj.serialNo = dr["asm_a2_220"].ToString();
                    astObj.updateDt = dr["asm_a2_240"].ToString();
                    astObj.measureUnit = dr["asm_a2_250"].ToString();
                    astObj.assetOriWorth = dr["asm_a2_270"].ToString();
                    astObj.oriWorthDesc = dr["asm_a2_280"].ToString();
                    astObj.factoryName = dr["asm_a2_530"].ToString();
                    astObj.supplierId = dr["asm_a2_300"].ToString();
                    astObj.purchaseDt = dr["asm_a2_500"].ToString();
                    astObj.drawDt = dr["asm_a2_400"].ToString();
                    astObj.insDt = dr["asm_a2_290"].ToString();
                    astObj.memo = dr["asm_a2_560"].ToString();
                    astObj.operUserId = dr["asm_a2_190"].ToString();
                    astObj.addnewDt = dr["asm_a2_200"].ToString();
                    astObj.updateDt = dr["asm_a2_240"].ToString();
                    astObj.updateUserId = dr["asm_a2_230"].ToString();
                    astObj.addressId = dr["asm_a2_260"].ToString();
                    astObj.auditStatus = dr["asm_a2_310"].ToString();
                    astObj.dic2 = dr["asm_a2_320"].ToString();
                    astObj.dic3 = dr["asm_a2_330"].ToString();
                    astObj.dic4 = dr["asm_a2_340"].ToString();
                    astObj.dic5 = dr["asm_a2_350"].ToString();
                    astObj.dic6 = dr["asm_a2_360"].ToString();
                    astObj.dic7 = dr["asm_a2_370"].ToString();
                    // asm_a2_380 and asm_a2_390 are also the keys of the OU and OD joins, so
                    // dic8/dic9 hold the ids behind operatorUserName and operatorDeptName.
                    astObj.dic8 = dr["asm_a2_380"].ToString();
                    astObj.dic9 = dr["asm_a2_390"].ToString();
                    astObj.date1 = dr["asm_a2_410"].ToString();
                    astObj.date2 = dr["asm_a2_420"].ToString();
                    astObj.date3 = dr["asm_a2_430"].ToString();
                    astObj.date4 = dr["asm_a2_440"].ToString();
                    astObj.date5 = dr["asm_a2_450"].ToString();
                    astObj.date6 = dr["asm_a2_460"].ToString();
                    astObj.date7 = dr["asm_a2_470"].ToString();
                    astObj.date8 = dr["asm_a2_480"].ToString();
                    astObj.date9 = dr["asm_a2_490"].ToString();
                    astObj.assetPurpose = dr["asm_a2_510"].ToString();
                    astObj.depreciationDt = dr["asm_a2_550"].ToString();
                    astObj.str7 = dr["asm_a2_570"].ToString();
                    astObj.str8 = dr["asm_a2_580"].ToString();
                    astObj.str9 = dr["asm_a2_590"].ToString();
                    astObj.str10 = dr["asm_a2_600"].ToString();
                    astObj.str11 = dr["asm_a2_610"].ToString();
                    astObj.str12 = dr["asm_a2_620"].ToString();
                    astObj.str13 = dr["asm_a2_630"].ToString();
                    astObj.str14 = dr["asm_a2_640"].ToString();
                    astObj.str15 = dr["asm_a2_650"].ToString();
                    astObj.str16 = dr["asm_a2_660"].ToString();
                    astObj.str17 = dr["asm_a2_670"].ToString();
                    astObj.str18 = dr["asm_a2_680"].ToString();
                    astObj.str19 = dr["asm_a2_690"].ToString();
                    astObj.str20 = dr["asm_a2_700"].ToString();
                    astObj.str21 = dr["asm_a2_710"].ToString();
                    astObj.str22 = dr["asm_a2_720"].ToString();
                    astObj.str23 = dr["asm_a2_730"].ToString();
                    astObj.str24 = dr["asm_a2_740"].ToString();
                    astObj.str25 = dr["asm_a2_750"].ToString();
                    astObj.str26 = dr["asm_a2_760"].ToString();
                    astObj.str27 = dr["asm_a2_770"].ToString();
                    astObj.str28 = dr["asm_a2_780"].ToString();
                    astObj.str29 = dr["asm_a2_790"].ToString();
                    astObj.num0 = dr["asm_a2_800"].ToString();
                    astObj.num1 = dr["asm_a2_810"].ToString();
                    astObj.num2 = dr["asm_a2_820"].ToString();
                    astObj.num3 = dr["asm_a2_830"].ToString();
                    astObj.num4 = dr["asm_a2_840"].ToString();
                    astObj.num5 = dr["asm_a2_850"].ToString();
                    astObj.num6 = dr["asm_a2_860"].ToString();
                    astObj.num7 = dr["asm_a2_870"].ToString();
                    astObj.num8 = dr["asm_a2_880"].ToString();
                    astObj.num9 = dr["asm_a2_890"].ToString();
                    astObj.int0 = dr["asm_a2_900"].ToString();
                    astObj.int1 = dr["asm_a2_910"].ToString();
                    astObj.int2 = dr["asm_a2_920"].ToString();
                    astObj.int3 = dr["asm_a2_930"].ToString();
                    astObj.int4 = dr["asm_a2_940"].ToString();

                    // These values come from the join aliases in the SELECT list, not from ASM_A2
                    // columns.
                    astObj.operUserName = dr["addnewUseName"].ToString();//姓名
                    astObj.updateUserName = dr["updateUserName"].ToString();//姓名
                    astObj.statusDesc = dr["stateName"].ToString();


                    astObj.addModeDesc = dr["addTypeName"].ToString();
                    astObj.operatorUserName = dr["operatorUserName"].ToString();
                    astObj.operatorDeptName = dr["operatorDeptName"].ToString();
                    astObj.dic5Name = dr["zhejiumethod"].ToString();

                    // When a department id is present, the name is looked up through
                    // GetCategoryNameByCode with V_DEPT's id, code and name columns. The joined
                    // alias is read only when the id is empty.
                    if (!string.IsNullOrEmpty(dr["ASM_A2_100"].ToString()))
                    {
                        astObj.useDeptName = GetCategoryNameByCode(dr["ASM_A2_100"].ToString(), "V_DEPT", "DEPTID", "DEPTCODE", "DEPTNAME");
                    }
                    else
                    {
                        astObj.useDeptName = dr["useDeptName"].ToString();
                    }
                    if (!string.IsNullOrEmpty(dr["ASM_A2_160"].ToString()))
                    {
                        astObj.adminDeptName = GetCategoryNameByCode(dr["ASM_A2_160"].ToString(), "V_DEPT", "DEPTID", "DEPTCODE", "DEPTNAME");
                    }
                    else
                    {
                        astObj.adminDeptName = dr["adminDeptName"].ToString();
                    }
                    // providerName is read from column asm_a2_540 rather than from the
                    // providerName alias of the PVD_A1 join.
                    astObj.providerName = dr["asm_a2_540"].ToString();
                    if (!string.IsNullOrEmpty(dr["asm_a2_80"].ToString()))
                    {
                        // The category name is resolved through DIC_A4's id, code and name
                        // columns, falling back to the DIC_A4 join alias only for an empty
                        // category.
                        astObj.categoryName = GetCategoryNameByCode(dr["asm_a2_80"].ToString(), "DIC_A4", "DIC_A4_10", "DIC_A4_20", "DIC_A4_40");
                    }
                    else
                    {
                        astObj.categoryName = dr["categoryName"].ToString();
                    }
                    // depAddressName is set only when ASM_A2_260 has a value. Otherwise it keeps
                    // whatever MsAsset starts with.
                    if (!string.IsNullOrEmpty(dr["ASM_A2_260"].ToString()))
                    {
                        astObj.depAddressName = GetCategoryNameByCode(dr["asm_a2_260"].ToString(), "DIC_A5", "DIC_A5_10", "DIC_A5_20", "DIC_A5_40");
                    }

                    astObj.quitModeDesc = dr["quitModeDesc"].ToString();//asm_a2_180
                    astObj.measureUnitDesc = dr["measureUnitDesc"].ToString();//asm_a2_250
                    astObj.dic4Name = dr["tacheName"].ToString();//asm_a2_340

                    // str11_Name is always reset to an empty string.
                    astObj.str11_Name = "";
                    astObj.assetTypeName = dr["typeName"].ToString();
                }
            }


            return astObj;
        }
        /// <summary>
        /// Lists intake orders. Placeholders in the filter are mapped to ASM_A3 columns, the menu
        /// data-right filter is ANDed on, and an optional workflow restriction narrows the orders
        /// further. Each row becomes an MsInStorage, which gets workflow node details when workflow
        /// mode "2" is active.
        /// </summary>
        public List<MsInStorage> GetInStoreInfoList(MsQuery msQuery, bool isMustFlow)
        {
            SysRightInterface sysRight = new SysRightInterface();

            // Unlike GetAssetListForAaccept, a non-empty queryText is the whole WHERE body and is
            // not appended to 1=1, so the emptiness check that follows always passes.
            string inStoreWhere = string.IsNullOrEmpty(msQuery.queryText) ? " 1=1 " : msQuery.queryText;
            if (!string.IsNullOrEmpty(inStoreWhere))
            {
                // Example: "$$inDt$$ >= '2'" becomes "ASM_A3_70 >= '2'". The user placeholder maps
                // to ASM_A3_30 and the department placeholder to ASM_A3_40.
                inStoreWhere = inStoreWhere.Replace("$$inUserId$$", "ASM_A3_30");
                inStoreWhere = inStoreWhere.Replace("$$inDeptId$$", "ASM_A3_40");
                inStoreWhere = inStoreWhere.Replace("$$inDt$$", "ASM_A3_70");
            }
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            // The result is appended directly after " AND ", so it must be a complete condition.
            string sysOrgFilter = sysRight.SysMenuDataRight(loginUser, msQuery.menuId, "1");
            StringBuilder sSql = new StringBuilder();
            sSql.Append(" SELECT distinct ASM_A3_10, ASM_A3_20, ASM_A3_30, ASM_A3_40, ASM_A3_50, ASM_A3_60, ");
            sSql.Append(" ASM_A3_70, ASM_A3_80, ASM_A3_90, ASM_A3_100, ASM_A3_110, ASM_A3_120,");
            sSql.Append("  ASM_A3_130, ASM_A3_140, ASM_A3_150, ASM_A3_160, ASM_A3_170, ASM_A3_180,");
            sSql.Append(" ASM_A3_190, ASM_A3_200, ASM_A3_210, ASM_A3_220,ASM_A3_230,ASM_A3_240,ASM_A3_250,");

            sSql.Append(" D.SYS_A2_20 AS inDeptName,U.SYS_A1_40 AS inUserName,S.BAS_A1_40 AS Status, ");
            sSql.Append(" JU.SYS_A1_40 AS JBUserName,QR.SYS_A1_40 AS confrimPerson ,");
            // This subquery counts all assets linked to the order through ASM_R23, giving a total
            // per order, unlike the per-link count in ValidateInStoreStatus.
            sSql.Append("  (select count(ASM_A2_10) from ASM_A2 inner join ASM_R23 R2 on R2.ASM_R23_10=ASM_A2_10 where R2.ASM_R23_20=A.ASM_A3_10 ) as AssetCount ");
            sSql.Append(" FROM ASM_A3  A");
            // The join to R adds one row per linked asset, but no R column is selected, so
            // DISTINCT folds these rows back to one row per order.
            sSql.Append(" LEFT JOIN ASM_R23 R ON A.ASM_A3_10 = R.ASM_R23_20 ");
            sSql.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A3_40 = D.SYS_A2_10 ");
            sSql.Append(" LEFT JOIN SYS_A1 U ON A.ASM_A3_30 = U.SYS_A1_10 ");
            sSql.Append(" LEFT JOIN BAS_A1 S ON A.ASM_A3_100=S.BAS_A1_30");
            sSql.Append(" LEFT JOIN SYS_A1 JU ON A.ASM_A3_50 = JU.SYS_A1_10 ");
            sSql.Append(" LEFT JOIN SYS_A1 QR ON A.ASM_A3_240 = QR.SYS_A1_10 ");
            sSql.Append(" WHERE " );
            //必须流程则添加所能看入库单的限制
            Callemex.Interface.WorkFlowInterface wfI = new WorkFlowInterface();
            string MenuWorkFlowMapCode = "041001";
            List<MsWorkFlow> msWfList = new List<MsWorkFlow>();
            string isMustFlowString = string.Empty;
            // Workflow filtering applies only when the caller asks for it and the type value for
            // map code "041001" is "2". In that case only orders whose ASM_A3_90 is among the flow
            // ids the user may audit or handle are kept.
            if (isMustFlow)
            {
                isMustFlowString = wfI.WorkFlowTypeValue(MenuWorkFlowMapCode).pstring;
                if (isMustFlowString.Equals("2"))
                {
                    string assetInStoreId = string.Empty;
                    // msWfList is kept beyond this block because the row loop reuses it to look up
                    // each order's flow, so no extra per-row fetch happens.
                    msWfList = wfI.GetAuditPrv(loginUser, MenuWorkFlowMapCode, msQuery.checkState);
                    //作为审核人和环节操作人能看到的入库单id
                    assetInStoreId = wfI.GetAuditFlowId(msWfList).pstring;
                    // The id string from GetAuditFlowId is placed into IN (...) as it stands, so
                    // it must already be a comma-separated, quoted list.
                    inStoreWhere = inStoreWhere + " AND ASM_A3_90 in (" + assetInStoreId + ") ";
                }
            }

            sSql.Append(inStoreWhere).Append(" AND ").Append(sysOrgFilter);
            sSql.Append(" order by ASM_A3_20 desc");
            List<MsInStorage> items = new List<MsInStorage>();
            MsInStorage inStore;
            using (IDataReader dr = DataAccessor.ExecuteReader(sSql.ToString()))
            {
                while (dr.Read())
                {
                    string SYS_ORG_OPTION = string.Empty;
                    inStore = new MsInStorage();
                    inStore.str10 = dr["ASM_A3_10"].ToString();
                    inStore.str20 = dr["ASM_A3_20"].ToString();
                    inStore.str30 = dr["ASM_A3_30"].ToString();
                    inStore.str30Name = dr["inUserName"].ToString(); //入库人名称
                    inStore.str40 = dr["ASM_A3_40"].ToString();
                    inStore.str40Name = dr["inDeptName"].ToString();//入库人部门
                    inStore.str50 = dr["ASM_A3_50"].ToString();
                    inStore.str50Name = dr["JBUserName"].ToString();//经办人名称
                    inStore.str60 = dr["ASM_A3_60"].ToString();
                    inStore.str70 = dr["ASM_A3_70"].ToString();
                    inStore.str80 = dr["ASM_A3_80"].ToString();
                    inStore.str90 = dr["ASM_A3_90"].ToString();
                    inStore.str100 = dr["ASM_A3_100"].ToString();
                    inStore.str100Name = dr["Status"].ToString();//入库单状态名称
                    inStore.str110 = dr["ASM_A3_110"].ToString();
                    inStore.str120 = dr["ASM_A3_120"].ToString();
                    inStore.str130 = dr["ASM_A3_130"].ToString();
                    inStore.str140 = dr["ASM_A3_140"].ToString();
                    inStore.str150 = dr["ASM_A3_150"].ToString();
                    inStore.str160 = dr["ASM_A3_160"].ToString();
                    inStore.str170 = dr["ASM_A3_170"].ToString();
                    inStore.str180 = dr["ASM_A3_180"].ToString();
                    inStore.str190 = dr["ASM_A3_190"].ToString();
                    inStore.str200 = dr["ASM_A3_200"].ToString();
                    inStore.str210 = dr["ASM_A3_210"].ToString();
                    inStore.str220 = dr["ASM_A3_220"].ToString();
                    inStore.str230 = dr["ASM_A3_230"].ToString();
                    inStore.str240 = dr["ASM_A3_240"].ToString();//确认人
                    inStore.str240Name = dr["confrimPerson"].ToString();
                    inStore.str250 = dr["ASM_A3_250"].ToString();

                    // AssetCount is kept in baseMeno1 only as a carrier for printing, as the
                    // existing note says.
                    inStore.baseMeno1 = dr["AssetCount"].ToString();//字段无意义，为了打印方便占用的字段


                    //环节处理的都获得
                    if (isMustFlowString.Equals("2"))
                    {
                        MsWorkFlow workFlow = new MsWorkFlow();
                        string wfMasterId = dr["ASM_A3_90"].ToString();
                        if (!string.IsNullOrEmpty(wfMasterId) && wfMasterId != "0")
                        {
                            // The flow is looked up in the msWfList fetched before the loop. The
                            // first node supplies current status, active step name and step id,
                            // while the flag, category codes and step type are derived from the
                            // whole node list and the flow status.
                            workFlow = wfI.ShowMsWorkFlowById(msWfList, wfMasterId);
            
                            List<MsFlowNode> flowNodeList = new List<MsFlowNode>();
                            flowNodeList = workFlow.msFlowNodeList;
                            if (flowNodeList.Count > 0)
                            {
                                inStore.currWfmStatus = flowNodeList[0].currWfmStatus;
                                inStore.activeTacheName = flowNodeList[0].activeTacheName;
                                inStore.tacheId = flowNodeList[0].tacheId;
                            }
                            inStore.tacheFlag = wfI.GetTacheFlag(flowNodeList, workFlow.flowStatus);
                            inStore.categoryCode1 = wfI.GetCategoryCodeString(flowNodeList);
                            inStore.tacheType = wfI.GetTacheType(flowNodeList, workFlow.flowStatus);
                        }
                    }
                    items.Add(inStore);
                }
            }
            return items;
        }


        /// <summary>
        /// Returns null when either argument is empty, without querying. Only the exact string
        /// "ASM_A1" reads the temp table directly by ASM_A1_310. Every other table name, including
        /// lower-case "asm_a1", takes the ASM_R23 link path. Column 120 is not aliased, so its
        /// result column name depends on the branch.
        /// </summary>
        public DataTable GetNewAssetInfoByInStoreIds(string inStoreIds, string tableName)
        {

            DataTable assetTable = null;
            if (!string.IsNullOrEmpty(inStoreIds) && !string.IsNullOrEmpty(tableName))
            {
                string strSql = string.Empty;
                switch (tableName)
                {
                    case "ASM_A1":
                        strSql = " select ASM_A1_10 as tempAssetsId, ASM_A1_310 as inStoreId, " +
                                              " ASM_A1_50 as assetName ,ASM_A1_120   " +
                                              " from ASM_A1   " +
                                              " where ASM_A1_310 IN (" + ToQuotedIdList(inStoreIds) + ")";
                      
                        break;
                    case "ASM_A2":
                        // The WHERE on ASM_R23_20 drops assets without a link, so this left join
                        // behaves like an inner join.
                        strSql =" select ASM_R23_10 as tempAssetsId, ASM_R23_20 as inStoreId, " +
                                             "  ASM_A2_50 as assetName ,ASM_A2_120   " +
                                            " from ASM_A2   " +
                                            "  left join ASM_R23 on ASM_R23_10=ASM_A2_10" +
                                            "   where ASM_R23_20 IN (" + ToQuotedIdList(inStoreIds) + ")";
                        break;
                    default:
                        strSql = " select ASM_R23_10 as tempAssetsId, ASM_R23_20 as inStoreId, " +
                                            "  ASM_A2_50 as assetName ,ASM_A2_120   " +
                                           " from ASM_A2   " +
                                           "  left join ASM_R23 on ASM_R23_10=ASM_A2_10" +
                                           "   where ASM_R23_20 IN (" + ToQuotedIdList(inStoreIds) + ")";
                        break;
                }
                assetTable = Callemex.Utils.DataAccessor.ExecuteDataSet(strSql).Tables[0];
            }
            return assetTable;
        }

        /// <summary>
        /// Splits on commas, trims each part, removes one pair of surrounding apostrophes, doubles
        /// any inner apostrophes and re-quotes. Example: "a, 'b',c'd" becomes "'a','b','c''d'".
        /// Callers may therefore pass ids either bare or already quoted.
        /// </summary>
        private static string ToQuotedIdList(string ids)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string part in (ids ?? string.Empty).Split(','))
            {
                string id = part.Trim();
                // Length > 1 keeps a lone apostrophe from being read as an opening and closing
                // pair; it is doubled and quoted instead.
                if (id.Length > 1 && id.StartsWith("'") && id.EndsWith("'"))
                {
                    id = id.Substring(1, id.Length - 2);
                }
                if (sb.Length > 0)
                {
                    sb.Append(',');
                }
                sb.Append('\'').Append(id.Replace("'", "''")).Append('\'');
            }
            return sb.ToString();
        }

    }
}
