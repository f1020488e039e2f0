/*
 * Loads fixed-asset records from the ASM_A1 table and maps each row onto an MsAsset message,
 * either a single record by its id or a filtered list. Both readers build one SELECT that
 * left-joins department, user, provider and dictionary tables so that readable names arrive in the
 * same row as the stored ids. Both then read columns by name from an IDataReader obtained through
 * DataAccessor. For department and category names they call GetCategoryNameByCode when the id
 * column is filled, and otherwise fall back to the joined name. A private helper fills several
 * description fields of an MsAsset through DictionaryInterface lookups and a user-name lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Utils;
using System.Data;
using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Interface;
using System.Data.OleDb;


namespace Callemex.Asm
{
    /// <summary>
    /// 资产信息定义
    /// </summary>
    public partial class AssetSQL : IAsset
    {
        /// <summary>
        /// Returns the asset whose ASM_A1_10 equals assetId, or null when no row matches. The
        /// single-quote escape keeps the id inside one SQL string literal. If several rows match,
        /// each pass of the read loop builds a fresh object and overwrites the variable, so the
        /// last row returned by the database wins. This query joins two tables the list query does
        /// not: ZJ on ASM_A1_350 and CZU on ASM_A1_920. As a result dic5Name and baseMeno1 are only
        /// filled here.
        /// </summary>
        public MsAsset getAssetObject(string assetId)
        {
            // The query is assembled piece by piece; every fragment begins or ends with a space so
            // that adjacent keywords never run together when the pieces are joined.
            StringBuilder strBuilder = new StringBuilder();

            // SELECT * already returns every column of every joined table. Joined tables repeat
            // column names: BAS_A1_40 appears once per BAS_A1 join, and DEPTNAME and USERNAME
            // appear several times. Each name that is needed is therefore given its own alias so
            // the reader can fetch it unambiguously by that alias.
            strBuilder.Append(" SELECT *,U.DEPTNAME AS useDeptName,V.DEPTNAME AS adminDeptName,P.PVD_A1_20 AS providerName ");
            strBuilder.Append(" ,D.DIC_A4_40 as categoryName,B.BAS_A1_40 as quitModeDesc,S.BAS_A1_40 as measureUnitDesc ");
            strBuilder.Append(" ,C.BAS_A1_40 as tacheName,OU.USERNAME AS operatorUserName,OD.DEPTNAME AS operatorDeptName ");
            strBuilder.Append(",ZT.BAS_A1_40 AS stateName,FS.BAS_A1_40 AS addTypeName,LB.BAS_A1_40 AS typeName");
            strBuilder.Append(" ,OPU.USERNAME as addnewUseName,UPU.USERNAME as updateUserName,ZJ.BAS_A1_40 AS zhejiumethod, ");
            strBuilder.Append(" CZU.USERNAME as scrapUserName ");
            // Every join is a LEFT JOIN, so an asset row is returned even when its department,
            // user, provider or dictionary code has no match; the aliased name columns then come
            // back as DBNull and ToString turns them into empty strings.
            strBuilder.Append(" FROM ASM_A1 A  ");
            strBuilder.Append(" left join V_DEPT U on A.ASM_A1_100=U.DEPTID ");
            strBuilder.Append(" left join V_DEPT V on A.ASM_A1_160=V.DEPTID ");
            strBuilder.Append(" left join V_USER OU on A.ASM_A1_380=OU.USERID ");
            strBuilder.Append(" left join V_DEPT OD on A.ASM_A1_390=OD.DEPTID ");
            strBuilder.Append(" left join PVD_A1 P ON A.ASM_A1_300=P.PVD_A1_10 ");
            strBuilder.Append(" left join DIC_A4 D ON A.ASM_A1_80=D.DIC_A4_10  ");
            // BAS_A1 is joined several times under different aliases, each time matching a
            // different ASM_A1 column against BAS_A1_30. Each alias therefore yields the BAS_A1_40
            // text for one particular code column.
            strBuilder.Append(" left join BAS_A1 B ON A.ASM_A1_180=B.BAS_A1_30  ");
            strBuilder.Append(" left join BAS_A1 S ON A.ASM_A1_250=S.BAS_A1_30  ");
            strBuilder.Append(" left join BAS_A1 C ON A.ASM_A1_340=C.BAS_A1_30  ");
            strBuilder.Append(" left join BAS_A1 ZJ ON A.ASM_A1_350=ZJ.BAS_A1_30  ");
            strBuilder.Append(" left join BAS_A1 ZT ON A.ASM_A1_120=ZT.BAS_A1_30");
            strBuilder.Append(" left join BAS_A1 FS ON A.ASM_A1_170=FS.BAS_A1_30");
            strBuilder.Append(" left join BAS_A1 LB ON A.ASM_A1_60=LB.BAS_A1_30");
            strBuilder.Append(" left join V_USER OPU on A.ASM_A1_190=OPU.USERID ");
            strBuilder.Append(" left join V_USER UPU on A.ASM_A1_230=UPU.USERID ");
            strBuilder.Append(" left join V_USER CZU on A.ASM_A1_920=CZU.USERID ");
            // A null assetId becomes an empty string, and each single quote is doubled. For
            // example, A'1 produces WHERE ASM_A1_10='A''1', and null produces WHERE ASM_A1_10=''.
            strBuilder.Append("  WHERE ASM_A1_10='" + (assetId ?? "").Replace("'", "''") + "'");

            // Stays null unless at least one row is read, which is how a missing id is reported to
            // the caller.
            MsAsset tmpMsAst = null;
            // The using block disposes the reader even when a column lookup throws, for example
            // when a name is not present in the result set.
            using (IDataReader dr = DataAccessor.ExecuteReader(strBuilder.ToString()))
            {
                // No break follows the mapping, so with duplicate ids every matching row is mapped
                // in turn and only the final one is kept.
                while (dr.Read())
                {
                    tmpMsAst = new MsAsset();
                    // Every value goes through ToString, so DBNull becomes an empty string and
                    // numbers and dates become text in whatever format the provider's ToString
                    // yields; MsAsset holds them all as strings.
                    tmpMsAst.assetId = dr["asm_a1_10"].ToString();
                    tmpMsAst.assetCode = dr["asm_a1_20"].ToString();
                    tmpMsAst.assetOriCode = dr["asm_a1_30"].ToString();
                    tmpMsAst.purchaseId = dr["asm_a1_35"].ToString();
                    tmpMsAst.imgGuid = dr["asm_a1_40"].ToString();
                    tmpMsAst.assetName = dr["asm_a1_50"].ToString();
                    tmpMsAst.assetTypeNum = dr["asm_a1_60"].ToString();
                    tmpMsAst.effect = dr["asm_a1_70"].ToString();
                    tmpMsAst.category = dr["asm_a1_80"].ToString();
                    tmpMsAst.quantity = dr["asm_a1_90"].ToString();
                    tmpMsAst.useDeptId = dr["asm_a1_100"].ToString();
                    tmpMsAst.useUserId = dr["asm_a1_110"].ToString();
                    tmpMsAst.status = dr["asm_a1_120"].ToString();
                    tmpMsAst.tempStatus = dr["asm_a1_130"].ToString();
                    tmpMsAst.isExpand = dr["asm_a1_140"].ToString();
                    tmpMsAst.isSignature = dr["asm_a1_150"].ToString();
                    tmpMsAst.adminDeptId = dr["asm_a1_160"].ToString();
                    tmpMsAst.addMode = dr["asm_a1_170"].ToString();
                    tmpMsAst.exitMode = dr["asm_a1_180"].ToString();
                    tmpMsAst.brand = dr["asm_a1_520"].ToString();
                    tmpMsAst.standard = dr["asm_a1_210"].ToString();
                    tmpMsAst.serialNo = dr["asm_a1_220"].ToString();
                    tmpMsAst.updateDt = dr["asm_a1_240"].ToString();
                    tmpMsAst.measureUnit = dr["asm_a1_250"].ToString();
                    tmpMsAst.assetOriWorth = dr["asm_a1_270"].ToString();
                    tmpMsAst.oriWorthDesc = dr["asm_a1_280"].ToString();
                    tmpMsAst.factoryName = dr["asm_a1_530"].ToString();
                    tmpMsAst.supplierId = dr["asm_a1_300"].ToString();
                    tmpMsAst.purchaseDt = dr["asm_a1_500"].ToString();
                    tmpMsAst.drawDt = dr["asm_a1_400"].ToString();
                    tmpMsAst.insDt = dr["asm_a1_290"].ToString();
                    tmpMsAst.memo = dr["asm_a1_560"].ToString();
                    tmpMsAst.operUserId = dr["asm_a1_190"].ToString();
                    tmpMsAst.addnewDt = dr["asm_a1_200"].ToString();
                    tmpMsAst.updateDt = dr["asm_a1_240"].ToString();
                    tmpMsAst.updateUserId = dr["asm_a1_230"].ToString();
                    tmpMsAst.addressId = dr["asm_a1_260"].ToString();
                    tmpMsAst.auditStatus = dr["asm_a1_310"].ToString();
                    tmpMsAst.dic2 = dr["asm_a1_320"].ToString();
                    tmpMsAst.dic3 = dr["asm_a1_330"].ToString();
                    tmpMsAst.dic4 = dr["asm_a1_340"].ToString();
                    tmpMsAst.dic5 = dr["asm_a1_350"].ToString();
                    tmpMsAst.dic6 = dr["asm_a1_360"].ToString();
                    tmpMsAst.dic7 = dr["asm_a1_370"].ToString();
                    tmpMsAst.dic8 = dr["asm_a1_380"].ToString();
                    tmpMsAst.dic9 = dr["asm_a1_390"].ToString();
                    tmpMsAst.date1 = dr["asm_a1_410"].ToString();
                    tmpMsAst.date2 = dr["asm_a1_420"].ToString();
                    tmpMsAst.date3 = dr["asm_a1_430"].ToString();
                    tmpMsAst.date4 = dr["asm_a1_440"].ToString();
                    tmpMsAst.date5 = dr["asm_a1_450"].ToString();
                    tmpMsAst.date6 = dr["asm_a1_460"].ToString();
                    tmpMsAst.date7 = dr["asm_a1_470"].ToString();
                    tmpMsAst.date8 = dr["asm_a1_480"].ToString();
                    tmpMsAst.date9 = dr["asm_a1_490"].ToString();
                    tmpMsAst.assetPurpose = dr["asm_a1_510"].ToString();
                    tmpMsAst.depreciationDt = dr["asm_a1_550"].ToString();
                    tmpMsAst.str7 = dr["asm_a1_570"].ToString();
                    tmpMsAst.str8 = dr["asm_a1_580"].ToString();
                    tmpMsAst.str9 = dr["asm_a1_590"].ToString();
                    tmpMsAst.str10 = dr["asm_a1_600"].ToString();
                    tmpMsAst.str11 = dr["asm_a1_610"].ToString();
                    tmpMsAst.str12 = dr["asm_a1_620"].ToString();
                    tmpMsAst.str13 = dr["asm_a1_630"].ToString();
                    tmpMsAst.str14 = dr["asm_a1_640"].ToString();
                    tmpMsAst.str15 = dr["asm_a1_650"].ToString();
                    tmpMsAst.str16 = dr["asm_a1_660"].ToString();
                    tmpMsAst.str17 = dr["asm_a1_670"].ToString();
                    tmpMsAst.str18 = dr["asm_a1_680"].ToString();
                    tmpMsAst.str19 = dr["asm_a1_690"].ToString();
                    tmpMsAst.str20 = dr["asm_a1_700"].ToString();
                    tmpMsAst.str21 = dr["asm_a1_710"].ToString();
                    tmpMsAst.str22 = dr["asm_a1_720"].ToString();
                    tmpMsAst.str23 = dr["asm_a1_730"].ToString();
                    tmpMsAst.str24 = dr["asm_a1_740"].ToString();
                    tmpMsAst.str25 = dr["asm_a1_750"].ToString();
                    tmpMsAst.str26 = dr["asm_a1_760"].ToString();
                    tmpMsAst.str27 = dr["asm_a1_770"].ToString();
                    tmpMsAst.str28 = dr["asm_a1_780"].ToString();
                    tmpMsAst.str29 = dr["asm_a1_790"].ToString();
                    tmpMsAst.num0 = dr["asm_a1_800"].ToString();
                    tmpMsAst.num1 = dr["asm_a1_810"].ToString();
                    tmpMsAst.num2 = dr["asm_a1_820"].ToString();
                    tmpMsAst.num3 = dr["asm_a1_830"].ToString();
                    tmpMsAst.num4 = dr["asm_a1_840"].ToString();
                    tmpMsAst.num5 = dr["asm_a1_850"].ToString();
                    tmpMsAst.num6 = dr["asm_a1_860"].ToString();
                    tmpMsAst.num7 = dr["asm_a1_870"].ToString();
                    tmpMsAst.num8 = dr["asm_a1_880"].ToString();
                    tmpMsAst.num9 = dr["asm_a1_890"].ToString();
                    tmpMsAst.int0 = dr["asm_a1_900"].ToString();
                    tmpMsAst.int1 = dr["asm_a1_910"].ToString();
                    tmpMsAst.int2 = dr["asm_a1_920"].ToString();
                    // scrapUserName is the USERNAME joined through CZU on ASM_A1_920, the same
                    // column that is copied raw into int2 on the line above.
                    tmpMsAst.baseMeno1 = dr["scrapUserName"].ToString();
                    tmpMsAst.int3 = dr["asm_a1_930"].ToString();
                    tmpMsAst.int4 = dr["asm_a1_940"].ToString();
                    tmpMsAst.operUserName = dr["addnewUseName"].ToString();
                    tmpMsAst.updateUserName = dr["updateUserName"].ToString();

                    // These descriptions come straight from the aliased join columns, with no
                    // follow-up lookup.
                    tmpMsAst.statusDesc = dr["stateName"].ToString();
                    tmpMsAst.addModeDesc = dr["addTypeName"].ToString();
                    tmpMsAst.operatorUserName = dr["operatorUserName"].ToString();
                    tmpMsAst.operatorDeptName = dr["operatorDeptName"].ToString();
                    // zhejiumethod is the BAS_A1_40 text joined through ZJ on ASM_A1_350, the
                    // column stored in dic5.
                    tmpMsAst.dic5Name = dr["zhejiumethod"].ToString();
                    // When the use-department id is present, the name comes from
                    // GetCategoryNameByCode against V_DEPT using the DEPTID, DEPTCODE and DEPTNAME
                    // columns, rather than from the U join. The joined useDeptName is read only
                    // when the id is empty or DBNull.
                    if (!string.IsNullOrEmpty(dr["ASM_A1_100"].ToString()))
                    {
                        tmpMsAst.useDeptName = GetCategoryNameByCode(dr["ASM_A1_100"].ToString(), "V_DEPT", "DEPTID", "DEPTCODE", "DEPTNAME");
                    }
                    else
                    {
                        // This branch runs only when ASM_A1_100 is empty or DBNull. A left join on
                        // such a key normally finds no department, so the value read here is
                        // usually an empty string.
                        tmpMsAst.useDeptName = dr["useDeptName"].ToString();
                    }
                    // Same choice as for the use department, applied to the admin department id in
                    // ASM_A1_160, with the V join as the fallback.
                    if (!string.IsNullOrEmpty(dr["ASM_A1_160"].ToString()))
                    {
                        tmpMsAst.adminDeptName = GetCategoryNameByCode(dr["ASM_A1_160"].ToString(), "V_DEPT", "DEPTID", "DEPTCODE", "DEPTNAME");
                    }
                    else
                    {
                        tmpMsAst.adminDeptName = dr["adminDeptName"].ToString();
                    }
                    // providerName is read from the stored column asm_a1_540, not from the
                    // providerName alias produced by the P join on PVD_A1.
                    tmpMsAst.providerName = dr["asm_a1_540"].ToString();
                    // The category name is looked up in DIC_A4 via GetCategoryNameByCode with
                    // columns DIC_A4_10, DIC_A4_20 and DIC_A4_40 when the category id is present;
                    // otherwise the D-join alias categoryName is used.
                    if (!string.IsNullOrEmpty(dr["asm_a1_80"].ToString()))
                    {
                        tmpMsAst.categoryName = GetCategoryNameByCode(dr["asm_a1_80"].ToString(), "DIC_A4", "DIC_A4_10", "DIC_A4_20", "DIC_A4_40");
                    }
                    else
                    {
                        tmpMsAst.categoryName = dr["categoryName"].ToString();
                    }
                    // The location name is resolved against DIC_A5 only when ASM_A1_260 is filled.
                    // There is no else branch, so depAddressName keeps whatever value a new
                    // MsAsset starts with.
                    if (!string.IsNullOrEmpty(dr["ASM_A1_260"].ToString()))
                    {
                        tmpMsAst.depAddressName = GetCategoryNameByCode(dr["asm_a1_260"].ToString(), "DIC_A5", "DIC_A5_10", "DIC_A5_20", "DIC_A5_40");
                    }
                    tmpMsAst.quitModeDesc = dr["quitModeDesc"].ToString();
                    tmpMsAst.measureUnitDesc = dr["measureUnitDesc"].ToString();
                    tmpMsAst.dic4Name = dr["tacheName"].ToString();
                    // str11_Name is always set to an empty string here regardless of the row's
                    // str11 value.
                    tmpMsAst.str11_Name = "";
                    tmpMsAst.assetTypeName = dr["typeName"].ToString();
                }
            }
            // This is either the object built from the last matching row or null.
            return tmpMsAst;
        }

        /// <summary>
        /// Returns every asset with ASM_A1_70 equal to 0, narrowed by whatever SQL text the caller
        /// passes in msAstQuery.queryText. The result is never null: it is empty when nothing
        /// matches. The mapping matches getAssetObject except that the ZJ and CZU joins are absent,
        /// so dic5Name and baseMeno1 are never set on list items.
        /// </summary>
        public List<MsAsset> GetAssetObjList(MsQuery msAstQuery)
        {
            List<MsAsset> retLst = new List<MsAsset>();
            StringBuilder strBuilder = new StringBuilder();

            // The select list is the same as in getAssetObject minus the zhejiumethod and
            // scrapUserName aliases, because their joins are not part of this query.
            strBuilder.Append(" SELECT *,U.DEPTNAME AS useDeptName,V.DEPTNAME AS adminDeptName,P.PVD_A1_20 AS providerName ");
            strBuilder.Append(" ,D.DIC_A4_40 as categoryName,B.BAS_A1_40 as quitModeDesc,S.BAS_A1_40 as measureUnitDesc ");
            strBuilder.Append(" ,C.BAS_A1_40 as tacheName,OU.USERNAME AS operatorUserName,OD.DEPTNAME AS operatorDeptName ");
            strBuilder.Append(",ZT.BAS_A1_40 AS stateName,FS.BAS_A1_40 AS addTypeName,LB.BAS_A1_40 AS typeName");
            strBuilder.Append(" ,OPU.USERNAME as addnewUseName,UPU.USERNAME as updateUserName");
            strBuilder.Append(" FROM ASM_A1 A  ");
            strBuilder.Append(" left join V_DEPT U on A.ASM_A1_100=U.DEPTID ");
            strBuilder.Append(" left join V_DEPT V on A.ASM_A1_160=V.DEPTID ");
            strBuilder.Append(" left join V_USER OU on A.ASM_A1_380=OU.USERID ");
            strBuilder.Append(" left join V_DEPT OD on A.ASM_A1_390=OD.DEPTID ");
            strBuilder.Append(" left join PVD_A1 P ON A.ASM_A1_300=P.PVD_A1_10 ");
            strBuilder.Append(" left join DIC_A4 D ON A.ASM_A1_80=D.DIC_A4_10  ");
            strBuilder.Append(" left join BAS_A1 B ON A.ASM_A1_180=B.BAS_A1_30  ");
            strBuilder.Append(" left join BAS_A1 S ON A.ASM_A1_250=S.BAS_A1_30  ");
            strBuilder.Append(" left join BAS_A1 C ON A.ASM_A1_340=C.BAS_A1_30  ");
            strBuilder.Append(" left join BAS_A1 ZT ON A.ASM_A1_120=ZT.BAS_A1_30");
            strBuilder.Append(" left join BAS_A1 FS ON A.ASM_A1_170=FS.BAS_A1_30");
            strBuilder.Append(" left join BAS_A1 LB ON A.ASM_A1_60=LB.BAS_A1_30");
            strBuilder.Append(" left join V_USER OPU on A.ASM_A1_190=OPU.USERID ");
            strBuilder.Append(" left join V_USER UPU on A.ASM_A1_230=UPU.USERID ");
            // The fixed filter keeps only rows whose ASM_A1_70 is 0; the same column is copied
            // into each item's effect field, so every returned item has that value.
            strBuilder.Append("  WHERE ASM_A1_70=0 ");
            // queryText is appended verbatim right after the fixed condition, so the caller must
            // supply a fragment that continues the WHERE clause. For example, " AND
            // ASM_A1_120='x'" yields WHERE ASM_A1_70=0  AND ASM_A1_120='x'. A fragment may also
            // carry a trailing ORDER BY. Null or empty text leaves just the fixed filter.
            if (!string.IsNullOrEmpty(msAstQuery.queryText))
            {
                strBuilder.Append(msAstQuery.queryText);
            }

            // One variable is reused across rows, but a new MsAsset is created on each pass, so
            // the list never holds the same instance twice.
            MsAsset tmpMsAst = null;
            using (IDataReader dr = DataAccessor.ExecuteReader(strBuilder.ToString()))
            {
                // Rows are added in the order the reader returns them; no ordering is imposed here
                // beyond what queryText may supply.
                while (dr.Read())
                {
                    tmpMsAst = new MsAsset();
                    tmpMsAst.assetId = dr["asm_a1_10"].ToString();
                    tmpMsAst.assetCode = dr["asm_a1_20"].ToString();
                    tmpMsAst.assetOriCode = dr["asm_a1_30"].ToString();
                    tmpMsAst.purchaseId = dr["asm_a1_35"].ToString();
                    tmpMsAst.imgGuid = dr["asm_a1_40"].ToString();
                    tmpMsAst.assetName = dr["asm_a1_50"].ToString();
                    tmpMsAst.assetTypeNum = dr["asm_a1_60"].ToString();
                    tmpMsAst.effect = dr["asm_a1_70"].ToString();
                    tmpMsAst.category = dr["asm_a1_80"].ToString();
                    tmpMsAst.quantity = dr["asm_a1_90"].ToString();
                    tmpMsAst.useDeptId = dr["asm_a1_100"].ToString();
                    tmpMsAst.useUserId = dr["asm_a1_110"].ToString();
                    tmpMsAst.status = dr["asm_a1_120"].ToString();
                    tmpMsAst.tempStatus = dr["asm_a1_130"].ToString();
                    tmpMsAst.isExpand = dr["asm_a1_140"].ToString();
                    tmpMsAst.isSignature = dr["asm_a1_150"].ToString();
                    tmpMsAst.adminDeptId = dr["asm_a1_160"].ToString();
                    tmpMsAst.addMode = dr["asm_a1_170"].ToString();
                    tmpMsAst.exitMode = dr["asm_a1_180"].ToString();
                    tmpMsAst.brand = dr["asm_a1_520"].ToString();
                    tmpMsAst.standard = dr["asm_a1_210"].ToString();
                    tmpMsAst.serialNo = dr["asm_a1_220"].ToString();
                    tmpMsAst.updateDt = dr["asm_a1_240"].ToString();
                    tmpMsAst.measureUnit = dr["asm_a1_250"].ToString();
                    tmpMsAst.assetOriWorth = dr["asm_a1_270"].ToString();
                    tmpMsAst.oriWorthDesc = dr["asm_a1_280"].ToString();
                    tmpMsAst.factoryName = dr["asm_a1_530"].ToString();
                    tmpMsAst.supplierId = dr["asm_a1_300"].ToString();
                    tmpMsAst.purchaseDt = dr["asm_a1_500"].ToString();
                    tmpMsAst.drawDt = dr["asm_a1_400"].ToString();
                    tmpMsAst.insDt = dr["asm_a1_290"].ToString();
                    tmpMsAst.memo = dr["asm_a1_560"].ToString();
                    tmpMsAst.operUserId = dr["asm_a1_190"].ToString();
                    tmpMsAst.addnewDt = dr["asm_a1_200"].ToString();
                    tmpMsAst.updateDt = dr["asm_a1_240"].ToString();
                    tmpMsAst.updateUserId = dr["asm_a1_230"].ToString();
                    tmpMsAst.addressId = dr["asm_a1_260"].ToString();
                    tmpMsAst.auditStatus = dr["asm_a1_310"].ToString();
                    tmpMsAst.dic2 = dr["asm_a1_320"].ToString();
                    tmpMsAst.dic3 = dr["asm_a1_330"].ToString();
                    tmpMsAst.dic4 = dr["asm_a1_340"].ToString();
                    tmpMsAst.dic5 = dr["asm_a1_350"].ToString();
                    tmpMsAst.dic6 = dr["asm_a1_360"].ToString();
                    tmpMsAst.dic7 = dr["asm_a1_370"].ToString();
                    tmpMsAst.dic8 = dr["asm_a1_380"].ToString();
                    tmpMsAst.dic9 = dr["asm_a1_390"].ToString();
                    tmpMsAst.date1 = dr["asm_a1_410"].ToString();
                    tmpMsAst.date2 = dr["asm_a1_420"].ToString();
                    tmpMsAst.date3 = dr["asm_a1_430"].ToString();
                    tmpMsAst.date4 = dr["asm_a1_440"].ToString();
                    tmpMsAst.date5 = dr["asm_a1_450"].ToString();
                    tmpMsAst.date6 = dr["asm_a1_460"].ToString();
                    tmpMsAst.date7 = dr["asm_a1_470"].ToString();
                    tmpMsAst.date8 = dr["asm_a1_480"].ToString();
                    tmpMsAst.date9 = dr["asm_a1_490"].ToString();
                    tmpMsAst.assetPurpose = dr["asm_a1_510"].ToString();
                    tmpMsAst.depreciationDt = dr["asm_a1_550"].ToString();
                    tmpMsAst.str7 = dr["asm_a1_570"].ToString();
                    tmpMsAst.str8 = dr["asm_a1_580"].ToString();
                    tmpMsAst.str9 = dr["asm_a1_590"].ToString();
                    tmpMsAst.str10 = dr["asm_a1_600"].ToString();
                    tmpMsAst.str11 = dr["asm_a1_610"].ToString();
                    tmpMsAst.str12 = dr["asm_a1_620"].ToString();
                    tmpMsAst.str13 = dr["asm_a1_630"].ToString();
                    tmpMsAst.str14 = dr["asm_a1_640"].ToString();
                    tmpMsAst.str15 = dr["asm_a1_650"].ToString();
                    tmpMsAst.str16 = dr["asm_a1_660"].ToString();
                    tmpMsAst.str17 = dr["asm_a1_670"].ToString();
                    tmpMsAst.str18 = dr["asm_a1_680"].ToString();
                    tmpMsAst.str19 = dr["asm_a1_690"].ToString();
                    tmpMsAst.str20 = dr["asm_a1_700"].ToString();
                    tmpMsAst.str21 = dr["asm_a1_710"].ToString();
                    tmpMsAst.str22 = dr["asm_a1_720"].ToString();
                    tmpMsAst.str23 = dr["asm_a1_730"].ToString();
                    tmpMsAst.str24 = dr["asm_a1_740"].ToString();
                    tmpMsAst.str25 = dr["asm_a1_750"].ToString();
                    tmpMsAst.str26 = dr["asm_a1_760"].ToString();
                    tmpMsAst.str27 = dr["asm_a1_770"].ToString();
                    tmpMsAst.str28 = dr["asm_a1_780"].ToString();
                    tmpMsAst.str29 = dr["asm_a1_790"].ToString();
                    tmpMsAst.num0 = dr["asm_a1_800"].ToString();
                    tmpMsAst.num1 = dr["asm_a1_810"].ToString();
                    tmpMsAst.num2 = dr["asm_a1_820"].ToString();
                    tmpMsAst.num3 = dr["asm_a1_830"].ToString();
                    tmpMsAst.num4 = dr["asm_a1_840"].ToString();
                    tmpMsAst.num5 = dr["asm_a1_850"].ToString();
                    tmpMsAst.num6 = dr["asm_a1_860"].ToString();
                    tmpMsAst.num7 = dr["asm_a1_870"].ToString();
                    tmpMsAst.num8 = dr["asm_a1_880"].ToString();
                    tmpMsAst.num9 = dr["asm_a1_890"].ToString();
                    tmpMsAst.int0 = dr["asm_a1_900"].ToString();
                    tmpMsAst.int1 = dr["asm_a1_910"].ToString();
                    tmpMsAst.int2 = dr["asm_a1_920"].ToString();
                    tmpMsAst.int3 = dr["asm_a1_930"].ToString();
                    tmpMsAst.int4 = dr["asm_a1_940"].ToString();
                    tmpMsAst.operUserName = dr["addnewUseName"].ToString();
                    tmpMsAst.updateUserName = dr["updateUserName"].ToString();

                    tmpMsAst.statusDesc = dr["stateName"].ToString();
                    tmpMsAst.addModeDesc = dr["addTypeName"].ToString();
                    tmpMsAst.operatorUserName = dr["operatorUserName"].ToString();
                    tmpMsAst.operatorDeptName = dr["operatorDeptName"].ToString();
                    // Department names follow the same rule as the single-record reader: a present
                    // id is resolved through GetCategoryNameByCode on V_DEPT, and an empty id
                    // falls back to the joined alias.
                    if (!string.IsNullOrEmpty(dr["ASM_A1_100"].ToString()))
                    {
                        tmpMsAst.useDeptName = GetCategoryNameByCode(dr["ASM_A1_100"].ToString(), "V_DEPT", "DEPTID", "DEPTCODE", "DEPTNAME");
                    }
                    else
                    {
                        tmpMsAst.useDeptName = dr["useDeptName"].ToString();
                    }
                    if (!string.IsNullOrEmpty(dr["ASM_A1_160"].ToString()))
                    {
                        tmpMsAst.adminDeptName = GetCategoryNameByCode(dr["ASM_A1_160"].ToString(), "V_DEPT", "DEPTID", "DEPTCODE", "DEPTNAME");
                    }
                    else
                    {
                        tmpMsAst.adminDeptName = dr["adminDeptName"].ToString();
                    }
                    tmpMsAst.providerName = dr["asm_a1_540"].ToString();
                    if (!string.IsNullOrEmpty(dr["asm_a1_80"].ToString()))
                    {
                        tmpMsAst.categoryName = GetCategoryNameByCode(dr["asm_a1_80"].ToString(), "DIC_A4", "DIC_A4_10", "DIC_A4_20", "DIC_A4_40");
                    }
                    else
                    {
                        tmpMsAst.categoryName = dr["categoryName"].ToString();
                    }
                    // As in getAssetObject, depAddressName is left unset when ASM_A1_260 is empty.
                    // Consumers of list items should expect that field to be absent in that case.
                    if (!string.IsNullOrEmpty(dr["ASM_A1_260"].ToString()))
                    {
                        tmpMsAst.depAddressName = GetCategoryNameByCode(dr["asm_a1_260"].ToString(), "DIC_A5", "DIC_A5_10", "DIC_A5_20", "DIC_A5_40");
                    }
                    tmpMsAst.quitModeDesc = dr["quitModeDesc"].ToString();
                    tmpMsAst.measureUnitDesc = dr["measureUnitDesc"].ToString();
                    tmpMsAst.dic4Name = dr["tacheName"].ToString();
                    tmpMsAst.str11_Name = "";
                    tmpMsAst.assetTypeName = dr["typeName"].ToString();
                    // Each fully mapped object is appended before the next Read call, so a failure
                    // on a later row discards the whole list because the exception leaves the
                    // method.
                    retLst.Add(tmpMsAst);
                }
            }
            // The list may be empty but is never null.
            return retLst;
        }

        /// <summary>
        /// Replaces five description fields and the use-user name on an existing MsAsset, using
        /// lookups keyed by the ids it already holds. A null argument returns at once without
        /// touching anything. Because it overwrites assetTypeName, statusDesc, addModeDesc and
        /// measureUnitDesc, calling it after one of the readers above replaces the join-derived
        /// text with the dictionary text.
        /// </summary>
        private void setAssetObjExtraInfo(ref MsAsset msAst)
        {
            if (null == msAst)
                return;

            DictionaryInterface dictItf = new DictionaryInterface();
            AstTypeBLL astTyBll = new AstTypeBLL();
            SupplierBLL supBll = new SupplierBLL();
            DepAddrBLL depAdBll = new DepAddrBLL();
            MsDict dictObj = null;

            // GetDictObject is called once per code, and the single dictObj variable is reused, so
            // each result must be consumed before the next call overwrites it.
            dictObj = dictItf.GetDictObject(msAst.dic2);
            // When the lookup returns null, for an unknown or empty code, the name becomes an
            // empty string rather than null; the same pattern repeats for each field below.
            msAst.dic2Name = null!=dictObj?dictObj.dicName:"";

            // The asset type code is resolved through the same dictionary service as the other
            // codes. The readers above instead take this name from the LB join on BAS_A1.
            dictObj = dictItf.GetDictObject(msAst.assetTypeNum);
            msAst.assetTypeName = null != dictObj ? dictObj.dicName : "";

            dictObj = dictItf.GetDictObject(msAst.status);
            msAst.statusDesc = null != dictObj ? dictObj.dicName : "";

            dictObj = dictItf.GetDictObject(msAst.addMode);
            msAst.addModeDesc = null != dictObj ? dictObj.dicName : "";

            dictObj = dictItf.GetDictObject(msAst.measureUnit);
            msAst.measureUnitDesc = null != dictObj ? dictObj.dicName : "";

            // The use-user id string is passed to GetNameStrByIdStr with NameType.USER and an
            // empty third argument, and the returned string is stored as the user name.
            msAst.useUserName = Callemex.Interface.SysCommonInterface.GetNameStrByIdStr(msAst.useUserId, NameType.USER, "");
        }
    }
}
