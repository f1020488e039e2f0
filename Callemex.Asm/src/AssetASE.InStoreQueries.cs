/*
 * Builds raw SQL text for fixed-asset cards and in-storage receipts, runs it through DataAccessor,
 * and maps the results into DataSets, DataTables or message objects. The asset list query takes
 * its column list from dictionary rows for ASM_A1 and is rewritten by plain text replacement when
 * ASM_A2 is requested. A single ASM_A2 asset is read with many left-joined lookups, and some of
 * its name fields are then resolved again through GetCategoryNameByCode. The receipt list combines
 * caller filter text with either a menu data right or workflow tache IDs, depending on the
 * workflow type value, and attaches workflow node state to each row. The validation and asset
 * lookups splice the caller's ID string straight into IN clauses, so it must already be a valid
 * SQL value list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxUploadControl;
using Callemex;
using Callemex.Asm.Message;
using Callemex.Interface;
using Callemex.Message;
using Callemex.SysDictionary;
using Callemex.SysLogin;
using Callemex.Utils;


namespace Callemex.Asm
{
    /// <summary>
    /// 说明：固定资产资产卡片对象
    /// 功能：资产卡片拉取，增、删、改等功能。
    /// 时间：2014-05-08
    /// </summary>
    public partial class AssetASE : IAsset
    {
        /// <summary>
        /// 获取资产信息列表
        /// </summary>
        /// <returns>资产信息列表集合</returns>
        public DataSet GetAssetListForAaccept(MsQuery msquery)
        {
            SysRightInterface ri = new SysRightInterface();
            WorkFlowInterface wi = new WorkFlowInterface();
            DataSet queryds = new DataSet();

            //当前用户信息
            LoginUser user = Callemex.Utils.Common.MsLoginUser;

            //资产正式表或是临时表多表联查
            string whereSql = " 1=1 ";
            // queryText is appended directly after " 1=1 ", so it must begin with its own
            // connector, e.g. " AND ASM_A1_50 like '%pump%'" gives " 1=1  AND ASM_A1_50 like
            // '%pump%'"; when it is null or empty, the where clause is just 1=1 and every row is
            // returned.
            if (!string.IsNullOrEmpty(msquery.queryText))
            {
                whereSql = whereSql + msquery.queryText;
            }
            List<string> name = new List<string>();

            List<MsAssetDict> assetDictList = new List<MsAssetDict>();
            // Only dictionary rows with DIC_B1_20='ASM_A1' and DIC_B1_120='1' take part, and their
            // result replaces the empty list created above; BuilderSqlString turns them into the
            // query head that the where clause is appended to.
            assetDictList = GetColumnsByWhereStr("DIC_B1_20='ASM_A1' AND DIC_B1_120='1'");

            string querySql = BuilderSqlString(assetDictList);

            StringBuilder assetListBuilder = new StringBuilder();
            // The where text and the fixed ascending order on ASM_A1_10 are added before any table
            // switch, so they are rewritten along with the rest of the query.
            assetListBuilder.Append(querySql).Append(" where ").Append(whereSql);
            assetListBuilder.Append(" ORDER BY ASM_A1_10 ASC");


            // The table name matches only in all upper or all lower case, so "Asm_A2" falls to the
            // ASM_A1 query; tableName must not be null, because Equals is called on it.
            if (msquery.tableName.Equals("ASM_A2") || msquery.tableName.Equals("asm_a2"))
            {
                // The replacement covers the whole statement, including columns and the caller's
                // filter, so ASM_A1_10 becomes ASM_A2_10; Replace is case-sensitive, so mixed-case
                // text such as "Asm_a1" is left unchanged.
                querySql = assetListBuilder.ToString().Replace("ASM_A1", "ASM_A2").Replace("asm_a1", "asm_a2");
            }
            else
            {
                querySql = assetListBuilder.ToString();
            }

            queryds = DataAccessor.ExecuteDataSet(querySql);



            return queryds;
        }

        /// <summary>
        /// Returns true when the code is unused, and false when a row with the same code and a 70
        /// column of 0 exists in either ASM_A1 or ASM_A2.
        /// </summary>
        private Boolean checkCodeTemp(MsAsset msAst)
        {
            Boolean result = true;
            // A null code is treated as empty, and single quotes are doubled so the value stays
            // inside its literal, e.g. O'Neil becomes O''Neil.
            string assetCode = (msAst.assetCode ?? string.Empty).Replace("'", "''");
            // The two SELECT statements run as one batch, so the DataSet gets one table per
            // statement: the ASM_A1 matches first, then ASM_A2.
            String sql = " select ASM_A1_20 from ASM_A1 where ASM_A1_20= '" + assetCode + "' and asm_a1_70=0 " +
                " select ASM_A2_20 from ASM_A2 where ASM_A2_20= '" + assetCode + "' and asm_a2_70=0 ";
            DataSet data = DataAccessor.ExecuteDataSet(sql);
            // The second table is read only after checking that it exists, and a hit in either
            // table is enough to reject the code.
            if (data.Tables[0].Rows.Count > 0 || (data.Tables.Count > 1 && data.Tables[1].Rows.Count > 0))
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 获取资产对象
        /// </summary>
        /// <param name="assetId">资产ID</param>
        /// <param name="enOperType">操作类型</param>
        /// <returns>资产对象</returns>
        public MsAsset GetTempAssetObject(string assetId, eGetAstOper enOperType)
        {
            //返回对象
            MsAsset result = null;

            //资产ID为空，直接返回
            if (string.IsNullOrEmpty(assetId))
                return result;

            //根据资产状态来判断查询哪张表

            result = getTempAssetObject(assetId);


            //获取附加信息
            if (enOperType == eGetAstOper.ALL)
                setAssetObjExtraInfo(ref result);

            // The result is null for an empty id or when no ASM_A2 row matches;
            // setAssetObjExtraInfo runs only for eGetAstOper.ALL and takes result by ref, so it
            // can replace the object.
            return result;
        }
        /// <summary>
        /// 根据资产状态来判断查询哪张表
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public MsAsset getTempAssetObject(string assetId)
        {
            // Reads one asset from ASM_A2 only; left joins keep the row when a lookup has no
            // match, and the aliased column then comes back as DBNull.
            StringBuilder builder = new StringBuilder();
            // SELECT * returns every ASM_A2 column next to the named aliases, and the reader below
            // reads both kinds by name.
            builder.Append(" SELECT *,U.DEPTNAME AS useDeptName,V.DEPTNAME AS adminDeptName,P.PVD_A1_20 AS providerName ");
            builder.Append(" ,D.DIC_A4_40 as categoryName,B.BAS_A1_40 as quitModeDesc,S.BAS_A1_40 as measureUnitDesc ");
            builder.Append(" ,C.BAS_A1_40 as tacheName,OU.USERNAME AS operatorUserName,OD.DEPTNAME AS operatorDeptName ");
            builder.Append(",ZT.BAS_A1_40 AS stateName,FS.BAS_A1_40 AS addTypeName,LB.BAS_A1_40 AS typeName");
            builder.Append(" ,OPU.USERNAME as addnewUseName,UPU.USERNAME as updateUserName,ZJ.BAS_A1_40 AS zhejiumethod ");
            builder.Append(" FROM ASM_A2 A  ");
            builder.Append(" left join V_DEPT U on A.ASM_A2_100=U.DEPTID ");
            builder.Append(" left join V_DEPT V on A.ASM_A2_160=V.DEPTID ");
            builder.Append(" left join V_USER OU on A.ASM_A2_380=OU.USERID ");
            builder.Append(" left join V_DEPT OD on A.ASM_A2_390=OD.DEPTID ");
            builder.Append(" left join PVD_A1 P ON A.ASM_A2_300=P.PVD_A1_10 ");
            builder.Append(" left join DIC_A4 D ON A.ASM_A2_80=D.DIC_A4_10  ");
            // BAS_A1 is joined several times under different aliases, each matching a different
            // ASM_A2 column against BAS_A1_30, so each alias exposes its own BAS_A1_40 under a
            // distinct column name.
            builder.Append(" left join BAS_A1 B ON A.ASM_A2_180=B.BAS_A1_30  ");
            builder.Append(" left join BAS_A1 S ON A.ASM_A2_250=S.BAS_A1_30  ");
            builder.Append(" left join BAS_A1 C ON A.ASM_A2_340=C.BAS_A1_30  ");
            builder.Append(" left join BAS_A1 ZJ ON A.ASM_A2_350=ZJ.BAS_A1_30  ");
            builder.Append(" left join BAS_A1 ZT ON A.ASM_A2_120=ZT.BAS_A1_30");
            builder.Append(" left join BAS_A1 FS ON A.ASM_A2_170=FS.BAS_A1_30");
            builder.Append(" left join BAS_A1 LB ON A.ASM_A2_60=LB.BAS_A1_30");
            builder.Append(" left join V_USER OPU on A.ASM_A2_190=OPU.USERID ");
            builder.Append(" left join V_USER UPU on A.ASM_A2_230=UPU.USERID ");
            // The id is placed in a quoted literal with single quotes doubled, as in
            // checkCodeTemp.
            builder.Append("  WHERE ASM_A2_10='").Append((assetId ?? string.Empty).Replace("'", "''")).Append("'");
            MsAsset result = null;
            using (IDataReader reader = DataAccessor.ExecuteReader(builder.ToString()))
            {
                // Every matching row builds a new object, so if the joins return several rows, the
                // last row read is the one returned.
                while (reader.Read())
                {
                    result = new Asm.Message.MsAsset();
                    // Values are read by column name and ToString turns DBNull into an empty
                    // string, so columns with no value become "" rather than null.
                    result.assetId = reader["asm_a2_10"].ToString();
                    result.assetCode = reader["asm_a2_20"].ToString();
                    result.assetOriCode = reader["asm_a2_30"].ToString();
                    result.purchaseId = reader["asm_a2_35"].ToString();
                    result.imgGuid = reader["asm_a2_40"].ToString();
                    result.assetName = reader["asm_a2_50"].ToString();
                    result.assetTypeNum = reader["asm_a2_60"].ToString();
                    result.effect = reader["asm_a2_70"].ToString();
                    result.category = reader["asm_a2_80"].ToString();
                    result.quantity = reader["asm_a2_90"].ToString();
                    result.useDeptId = reader["asm_a2_100"].ToString();
                    result.useUserId = reader["asm_a2_110"].ToString();
                    result.status = reader["asm_a2_120"].ToString();
                    result.tempStatus = reader["asm_a2_130"].ToString();
                    result.isExpand = reader["asm_a2_140"].ToString();
                    result.isSignature = reader["asm_a2_150"].ToString();
                    result.adminDeptId = reader["asm_a2_160"].ToString();
                    result.addMode = reader["asm_a2_170"].ToString();
                    result.exitMode = reader["asm_a2_180"].ToString();
                    // Properties do not follow column order: brand comes from 520, factoryName
                    // from 530, purchaseDt from 500 and memo from 560, so mappings must be checked
                    // one by one when changing them.
                    result.brand = reader["asm_a2_520"].ToString();
                    result.standard = reader["asm_a2_210"].ToString();
                    result.serialNo = reader["asm_a2_220"].ToString();
                    result.updateDt = reader["asm_a2_240"].ToString();
                    result.measureUnit = reader["asm_a2_250"].ToString();
                    result.assetOriWorth = reader["asm_a2_270"].ToString();
                    result.oriWorthDesc = reader["asm_a2_280"].ToString();
                    result.factoryName = reader["asm_a2_530"].ToString();
                    result.supplierId = reader["asm_a2_300"].ToString();
                    result.purchaseDt = reader["asm_a2_500"].ToString();
                    result.drawDt = reader["asm_a2_400"].ToString();
                    result.insDt = reader["asm_a2_290"].ToString();
                    result.memo = reader["asm_a2_560"].ToString();
                    result.operUserId = reader["asm_a2_190"].ToString();
                    result.addnewDt = reader["asm_a2_200"].ToString();
                    result.updateDt = reader["asm_a2_240"].ToString();
                    result.updateUserId = reader["asm_a2_230"].ToString();
                    result.addressId = reader["asm_a2_260"].ToString();
                    result.auditStatus = reader["asm_a2_310"].ToString();
                    result.dic2 = reader["asm_a2_320"].ToString();
                    result.dic3 = reader["asm_a2_330"].ToString();
                    result.dic4 = reader["asm_a2_340"].ToString();
                    result.dic5 = reader["asm_a2_350"].ToString();
                    result.dic6 = reader["asm_a2_360"].ToString();
                    result.dic7 = reader["asm_a2_370"].ToString();
                    result.dic8 = reader["asm_a2_380"].ToString();
                    result.dic9 = reader["asm_a2_390"].ToString();
                    result.date1 = reader["asm_a2_410"].ToString();
                    result.date2 = reader["asm_a2_420"].ToString();
                    result.date3 = reader["asm_a2_430"].ToString();
                    result.date4 = reader["asm_a2_440"].ToString();
                    result.date5 = reader["asm_a2_450"].ToString();
                    result.date6 = reader["asm_a2_460"].ToString();
                    result.date7 = reader["asm_a2_470"].ToString();
                    result.date8 = reader["asm_a2_480"].ToString();
                    result.date9 = reader["asm_a2_490"].ToString();
                    result.assetPurpose = reader["asm_a2_510"].ToString();
                    result.depreciationDt = reader["asm_a2_550"].ToString();
                    result.str7 = reader["asm_a2_570"].ToString();
                    result.str8 = reader["asm_a2_580"].ToString();
                    result.str9 = reader["asm_a2_590"].ToString();
                    result.str10 = reader["asm_a2_600"].ToString();
                    result.str11 = reader["asm_a2_610"].ToString();
                    result.str12 = reader["asm_a2_620"].ToString();
                    result.str13 = reader["asm_a2_630"].ToString();
                    result.str14 = reader["asm_a2_640"].ToString();
                    result.str15 = reader["asm_a2_650"].ToString();
                    result.str16 = reader["asm_a2_660"].ToString();
                    result.str17 = reader["asm_a2_670"].ToString();
                    result.str18 = reader["asm_a2_680"].ToString();
                    result.str19 = reader["asm_a2_690"].ToString();
                    result.str20 = reader["asm_a2_700"].ToString();
                    result.str21 = reader["asm_a2_710"].ToString();
                    result.str22 = reader["asm_a2_720"].ToString();
                    result.str23 = reader["asm_a2_730"].ToString();
                    result.str24 = reader["asm_a2_740"].ToString();
                    result.str25 = reader["asm_a2_750"].ToString();
                    result.str26 = reader["asm_a2_760"].ToString();
                    result.str27 = reader["asm_a2_770"].ToString();
                    result.str28 = reader["asm_a2_780"].ToString();
                    result.str29 = reader["asm_a2_790"].ToString();
                    result.num0 = reader["asm_a2_800"].ToString();
                    result.num1 = reader["asm_a2_810"].ToString();
                    result.num2 = reader["asm_a2_820"].ToString();
                    result.num3 = reader["asm_a2_830"].ToString();
                    result.num4 = reader["asm_a2_840"].ToString();
                    result.num5 = reader["asm_a2_850"].ToString();
                    result.num6 = reader["asm_a2_860"].ToString();
                    result.num7 = reader["asm_a2_870"].ToString();
                    result.num8 = reader["asm_a2_880"].ToString();
                    result.num9 = reader["asm_a2_890"].ToString();
                    result.int0 = reader["asm_a2_900"].ToString();
                    result.int1 = reader["asm_a2_910"].ToString();
                    result.int2 = reader["asm_a2_920"].ToString();
                    result.int3 = reader["asm_a2_930"].ToString();
                    result.int4 = reader["asm_a2_940"].ToString();
                    // These names come from the joined aliases and are empty when the join found
                    // no match.
                    result.operUserName= reader["addnewUseName"].ToString(); //操作用户名称
                    result.updateUserName = reader["updateUserName"].ToString(); //修改用户名称
                    result.statusDesc = reader["stateName"].ToString(); //进展状态描述
                    result.addModeDesc = reader["addTypeName"].ToString(); //增加方式描述
                    result.operatorUserName = reader["operatorUserName"].ToString(); //操作者名称
                    result.operatorDeptName = reader["operatorDeptName"].ToString();//操作者部门名名称
                    result.dic5Name = reader["zhejiumethod"].ToString();
                    // A non-empty department id is resolved through GetCategoryNameByCode against
                    // V_DEPT; the joined useDeptName is used only when the id column is empty.
                    if (!string.IsNullOrEmpty(reader["ASM_A2_100"].ToString()))
                    {
                        result.useDeptName = GetCategoryNameByCode(reader["ASM_A2_100"].ToString(), "V_DEPT", "DEPTID", "DEPTCODE", "DEPTNAME");
                    }
                    else
                    {
                        result.useDeptName = reader["useDeptName"].ToString(); //使用部门名称
                    }
                    // The administrative department follows the same rule as the using department:
                    // a lookup by id first, and the joined name only when ASM_A2_160 is empty.
                    if (!string.IsNullOrEmpty(reader["ASM_A2_160"].ToString()))
                    {
                        result.adminDeptName = GetCategoryNameByCode(reader["ASM_A2_160"].ToString(), "V_DEPT", "DEPTID", "DEPTCODE", "DEPTNAME");

                    }
                    else
                    {
                        result.adminDeptName = reader["adminDeptName"].ToString(); //管理部门名称
                    }
                    // providerName comes from the stored column asm_a2_540 of the asset row.
                    result.providerName = reader["asm_a2_540"].ToString(); //供应商名称
                    // The category name is resolved through DIC_A4 when asm_a2_80 has a value, and
                    // otherwise falls back to the joined categoryName.
                    if (!string.IsNullOrEmpty(reader["asm_a2_80"].ToString()))
                    {
                        result.categoryName = GetCategoryNameByCode(reader["asm_a2_80"].ToString(), "DIC_A4", "DIC_A4_10", "DIC_A4_20", "DIC_A4_40");
                    }
                    else
                    {
                        result.categoryName = reader["categoryName"].ToString(); //类别名称
                    }
                    // depAddressName is set only when ASM_A2_260 has a value; otherwise it keeps
                    // MsAsset's default.
                    if (!string.IsNullOrEmpty(reader["ASM_A2_260"].ToString()))
                    {
                        result.depAddressName = GetCategoryNameByCode(reader["asm_a2_260"].ToString(), "DIC_A5", "DIC_A5_10", "DIC_A5_20", "DIC_A5_40"); //存放地点名称
                    }
                    result.quitModeDesc = reader["quitModeDesc"].ToString();
                    result.measureUnitDesc = reader["measureUnitDesc"].ToString(); //计量单位描述
                    result.dic4Name = reader["tacheName"].ToString(); //进度名称asm_A2_340
                    // str11_Name is always set to an empty string.
                    result.str11_Name = "";
                    result.assetTypeName = reader["typeName"].ToString(); //资产类型

                }
            }

            // The result is null when the reader returned no rows.
            return result;
        }



        /// <summary>
        /// 获取入库单信息列表
        /// </summary>
        /// <param name="msQuery">查询条件对象</param>
        /// <param name="isMustFlow">是否强制按流程运行</param>
        /// <returns>入库单信息集</returns>
        public List<MsInStorage> GetInStoreInfoList(MsQuery msQuery, bool isMustFlow)
        {
            SysCommonInterface ci = new SysCommonInterface();
            SysRightInterface ri = new SysRightInterface();

            //为适应之前Oracle版本中构建该字符串而修改的方法
            #region
            String sqlStr = string.IsNullOrEmpty(msQuery.queryText) ? " 1=1 " : msQuery.queryText;
            if (!string.IsNullOrEmpty(sqlStr))
            {
                // Placeholders in the caller's text are swapped for real receipt columns, e.g.
                // "$$inDt$$ >= '2014-01-01'" becomes "ASM_A3_70 >= '2014-01-01'".
                sqlStr = sqlStr.Replace("$$inUserId$$", "ASM_A3_30");
                sqlStr = sqlStr.Replace("$$inDeptId$$", "ASM_A3_40");
                sqlStr = sqlStr.Replace("$$inDt$$", "ASM_A3_70");
            }
            #endregion

            //当前用户信息
            LoginUser user = Callemex.Utils.Common.MsLoginUser;
            //菜单查询权限
            string menuRight = ri.SysMenuDataRight(user, msQuery.menuId, "1");
            WorkFlowInterface wi = new WorkFlowInterface();
            // The fixed flow type ID is used both to read the workflow type value and, in the "2"
            // branch, to fetch the user's audit flows.
            string flowTypeId = "041001";
            List<MsWorkFlow> auditFlows = new List<MsWorkFlow>();
            //取得该基建资产管理的类型
            string wftype = wi.WorkFlowTypeValue(flowTypeId).pstring;

            StringBuilder builder = new StringBuilder();
            // DISTINCT is needed because the left join to ASM_R23 gives one row per linked asset;
            // no ASM_R23 columns are selected, so the copies collapse to one row per receipt.
            builder.Append(" SELECT distinct ASM_A3_10, ASM_A3_20, ASM_A3_30, ASM_A3_40, ASM_A3_50, ASM_A3_60, ");
            builder.Append(" ASM_A3_70, ASM_A3_80, ASM_A3_90, ASM_A3_100, ASM_A3_110, ASM_A3_120,");
            builder.Append("  ASM_A3_130, ASM_A3_140, ASM_A3_150, ASM_A3_160, ASM_A3_170, ASM_A3_180,");
            builder.Append(" ASM_A3_190, ASM_A3_200, ASM_A3_210, ASM_A3_220,ASM_A3_230,ASM_A3_240,ASM_A3_250,");
            builder.Append(" D.SYS_A2_20 AS inDeptName,U.SYS_A1_40 AS inUserName,S.BAS_A1_40 AS Status, ");
            builder.Append(" JU.SYS_A1_40 AS JBUserName,QR.SYS_A1_40 AS confrimPerson ,");
            // AssetCount counts ASM_A2 rows linked to the receipt through ASM_R23; the inner join
            // skips link rows whose asset is not in ASM_A2.
            builder.Append("  (select count(ASM_A2_10) from ASM_A2 inner join ASM_R23 R2 on R2.ASM_R23_10=ASM_A2_10 where R2.ASM_R23_20=A.ASM_A3_10 ) as AssetCount ");
            builder.Append(" FROM ASM_A3  A");
            builder.Append(" LEFT JOIN ASM_R23 R ON A.ASM_A3_10 = R.ASM_R23_20 ");
            builder.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A3_40 = D.SYS_A2_10 ");
            builder.Append(" LEFT JOIN SYS_A1 U ON A.ASM_A3_30 = U.SYS_A1_10 ");
            builder.Append(" LEFT JOIN BAS_A1 S ON A.ASM_A3_100=S.BAS_A1_30");
            builder.Append(" LEFT JOIN SYS_A1 JU ON A.ASM_A3_50 = JU.SYS_A1_10 ");
            builder.Append(" LEFT JOIN SYS_A1 QR ON A.ASM_A3_240 = QR.SYS_A1_10 ");
            builder.Append(" WHERE ");

            // For workflow type "2", isMustFlow chooses exactly one filter: receipts whose
            // ASM_A3_90 is among the user's audit tache IDs, or the menu data right. Every other
            // type always adds the menu data right.
            if (wftype.Equals("2"))
            {
                string tacheIds = String.Empty;
                // auditFlows is kept for the row loop, where ShowMsWorkFlowById looks up each
                // receipt's flow in this list.
                auditFlows = wi.GetAuditPrv(user, flowTypeId, msQuery.checkState);
                tacheIds = wi.GetAuditFlowId(auditFlows).pstring;
                if (isMustFlow)  //强制按流程发布任务
                {
                    sqlStr = sqlStr + " AND ASM_A3_90 in (" + tacheIds + ") ";
                }
                else
                {
                    sqlStr = sqlStr + " and " + menuRight;
                }
                builder.Append(sqlStr);
            }
            else
            {
                builder.Append(sqlStr).Append(" AND ").Append(menuRight);
            }
            // Results are sorted by ASM_A3_20, highest first.
            builder.Append(" order by ASM_A3_20 desc");


            List<MsInStorage> InStorageList = new List<MsInStorage>();
            MsInStorage InStorage;

            using (IDataReader reader = DataAccessor.ExecuteReader(builder.ToString()))
            {
                while (reader.Read())
                {
                    string categoryCodeString = string.Empty;
                    InStorage = new MsInStorage();


                    // Each strNN property holds ASM_A3_NN, and the matching strNNName holds the
                    // text from its joined lookup.
                    InStorage.str10 = reader["ASM_A3_10"].ToString();
                    InStorage.str20 = reader["ASM_A3_20"].ToString();
                    InStorage.str30 = reader["ASM_A3_30"].ToString();
                    InStorage.str30Name = reader["inUserName"].ToString();
                    InStorage.str40 = reader["ASM_A3_40"].ToString();
                    InStorage.str40Name = reader["inDeptName"].ToString();
                    InStorage.str50 = reader["ASM_A3_50"].ToString();
                    InStorage.str50Name = reader["JBUserName"].ToString();
                    InStorage.str60 = reader["ASM_A3_60"].ToString();
                    InStorage.str70 = reader["ASM_A3_70"].ToString();
                    InStorage.str80 = reader["ASM_A3_80"].ToString();
                    InStorage.str90 = reader["ASM_A3_90"].ToString();
                    InStorage.str100 = reader["ASM_A3_100"].ToString();
                    InStorage.str100Name = reader["Status"].ToString();
                    InStorage.str110 = reader["ASM_A3_110"].ToString();
                    InStorage.str120 = reader["ASM_A3_120"].ToString();
                    InStorage.str130 = reader["ASM_A3_130"].ToString();
                    InStorage.str140 = reader["ASM_A3_140"].ToString();
                    InStorage.str150 = reader["ASM_A3_150"].ToString();
                    InStorage.str160 = reader["ASM_A3_160"].ToString();
                    InStorage.str170 = reader["ASM_A3_170"].ToString();
                    InStorage.str180 = reader["ASM_A3_180"].ToString();
                    InStorage.str190 = reader["ASM_A3_190"].ToString();
                    InStorage.str200 = reader["ASM_A3_200"].ToString();
                    InStorage.str210 = reader["ASM_A3_210"].ToString();
                    InStorage.str220 = reader["ASM_A3_220"].ToString();
                    InStorage.str230 = reader["ASM_A3_230"].ToString();
                    InStorage.str240 = reader["ASM_A3_240"].ToString();
                    InStorage.str240Name = reader["confrimPerson"].ToString();
                    InStorage.str250 = reader["ASM_A3_250"].ToString();
                    // The linked asset count is passed to the caller as a string in baseMeno1.
                    InStorage.baseMeno1 = reader["AssetCount"].ToString();

                    // Workflow details are attached only for workflow type "2"; other rows keep
                    // MsInStorage's defaults for these fields.
                    if (wftype.Equals("2"))
                    {
                        Callemex.Message.MsWorkFlow msWorkFlow = new Callemex.Message.MsWorkFlow();
                        string tmpTacheId = reader["ASM_A3_90"].ToString();
                        // Receipts with an empty or "0" tache ID get no workflow data.
                        if (!string.IsNullOrEmpty(tmpTacheId) && !tmpTacheId.Equals("0"))
                        {
                            msWorkFlow = wi.ShowMsWorkFlowById(auditFlows, tmpTacheId);
                            List<MsFlowNode> msFlowNodeList = new List<MsFlowNode>();
                            msFlowNodeList = msWorkFlow.msFlowNodeList;
                            // Current status, active tache name and tache ID come from the first
                            // node only, and only when one exists; the flag, category code and
                            // tache type are computed even for an empty node list.
                            if (msFlowNodeList.Count > 0)
                            {
                                InStorage.currWfmStatus = msFlowNodeList[0].currWfmStatus;
                                InStorage.activeTacheName = msFlowNodeList[0].activeTacheName;
                                InStorage.tacheId = msFlowNodeList[0].tacheId;
                            }
                            InStorage.tacheFlag = wi.GetTacheFlag(msFlowNodeList, msWorkFlow.flowStatus);
                            InStorage.categoryCode1 = wi.GetCategoryCodeString(msFlowNodeList);
                            InStorage.tacheType = wi.GetTacheType(msFlowNodeList, msWorkFlow.flowStatus);
                        }
                    }
                    InStorageList.Add(InStorage);
                }
            }


            return InStorageList;
        }

        /// <summary>
        /// 验证所选入库单状态是否是新增状态
        /// </summary>
        /// <param name="inStoreIds">入库主键Id字符串</param>
        /// <param name="isDelete">是否是删除方法调用</param>
        /// <returns>验证提示</returns>
        /// <remarks>如果通过验证则返回空字符串,否则返回需要提示给用户的信息</remarks>
        public string ValidateInStoreStatus(string inStoreIds, bool isDelete)
        {
            // inStoreIds is spliced into the IN clause as given. The left join gives one row per
            // linked asset, and the subquery counts ASM_A2 rows for that link only, so a receipt
            // with three links is checked three times, and one with no link gives a single row
            // with a count of 0.
            string strSql = "SELECT ASM_A3_10 as inStoreId,ASM_A3_20 as inStoreCode,ASM_A3_100 as inStatus,  (select count(ASM_A2_10) from ASM_A2 where ASM_A2_10=ASM_R23_10 ) as AssetCount from ASM_A3  A LEFT JOIN ASM_R23 R ON A.ASM_A3_10 = R.ASM_R23_20   where A.ASM_A3_10 IN (" + inStoreIds + ")";
            string retMsg = string.Empty;
            StringBuilder statusBuilder = new StringBuilder();
            string statusErrorMsg = string.Empty;
            StringBuilder noassetBuilder = new StringBuilder();
            string noassetErrorMsg = string.Empty;
            string finalErrorMsg = string.Empty;
            // Only the first table is used; with no rows, the method returns an empty string,
            // which callers treat as passing.
            DataTable dt = DataAccessor.ExecuteDataSet(strSql).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                int count = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    // An empty AssetCount counts as 0, so the Convert call always receives digits
                    // or is skipped.
                    count = !string.IsNullOrEmpty(dr["AssetCount"].ToString()) ? Convert.ToInt32(dr["AssetCount"].ToString()) : 0;
                    // A row with any status other than 132001 goes to the status list; only rows
                    // with 132001 and a count of 0 go to the missing-asset list, so one row is
                    // never placed in both.
                    if (!dr["inStatus"].ToString().Equals("132001"))
                    {
                        statusBuilder.Append(dr["inStoreCode"].ToString()).Append("、");

                    }
                    else
                    {

                        if (!(count > 0))
                        {
                            noassetBuilder.Append(dr["inStoreCode"].ToString()).Append("、");
                        }
                    }


                }
                //状态不为新增
                if (!string.IsNullOrEmpty(statusBuilder.ToString()))
                {
                    // Codes are joined with "、", and the trailing separator is trimmed before
                    // wrapping, e.g. codes RK1 and RK2 give "入库单：RK1、RK2" followed by the status
                    // text.
                    statusErrorMsg = statusBuilder.ToString().TrimEnd('、');
                    statusErrorMsg = "入库单：" + statusErrorMsg + "不是新增状态不能操作!";

                }
                //资产为新增且资产数为0

                if (!string.IsNullOrEmpty(noassetBuilder.ToString()))
                {
                    noassetErrorMsg = noassetBuilder.ToString().TrimEnd('、');
                    noassetErrorMsg = "入库单：" + noassetErrorMsg + "未添加资产信息不能操作!";

                }
                //如果为删除动作则进行资产状态的判断
                if (isDelete)
                {
                    //删除 并且 状态不是新增的入库单不该删除  没有添加资产的也不能删除

                    finalErrorMsg = statusErrorMsg + noassetErrorMsg;
                }
                else
                {
                    // Outside delete, only the status message counts, so receipts with no assets
                    // still pass.
                    finalErrorMsg = statusErrorMsg;
                }




            }
            //返回验证消息提示
            return finalErrorMsg;
        }


        /// <summary>
        /// Returns null when either argument is empty; otherwise it returns the first result table,
        /// with one row per matching asset.
        /// </summary>
        public DataTable GetNewAssetInfoByInStoreIds(string inStoreIds, string tableName)
        {
            DataTable dt = null;
            if (!string.IsNullOrEmpty(inStoreIds) && !string.IsNullOrEmpty(tableName))
            {
                string strSql = string.Empty;
                // The switch is case-sensitive, so only the exact text "ASM_A1" reads ASM_A1; any
                // other value, including "asm_a1", runs the same ASM_A2 query as the "ASM_A2"
                // case.
                switch (tableName) 
                {
                    case "ASM_A1":
                        // ASM_A1 rows point to their receipt directly through ASM_A1_310, with no
                        // link table.
                        strSql = " select ASM_A1_10 as tempAssetsId, ASM_A1_310 as inStoreId," +
                                 "  ASM_A1_50 as assetName ,ASM_A1_120 " +
                                 "   from ASM_A1 " +
                                 "   where ASM_A1_310 IN (" + inStoreIds + ")";
                            break;
                    case "ASM_A2":
                        // ASM_A2 rows are tied to receipts through ASM_R23; although the join is a
                        // left join, the filter on ASM_R23_20 drops assets that have no link row.
                        strSql = " select ASM_R23_10 as tempAssetsId, ASM_R23_20 as inStoreId, " +
                                 "  ASM_A2_50 as assetName ,ASM_A2_120 " +
                                 "   from ASM_A2 " +
                                 "    left join ASM_R23 on ASM_R23_10=ASM_A2_10 " +
                                 "  where ASM_R23_20 IN (" + inStoreIds + ")"; 
                                break;
                    default:
                        strSql = " select ASM_R23_10 as tempAssetsId, ASM_R23_20 as inStoreId, " +
                                 "  ASM_A2_50 as assetName ,ASM_A2_120 " +
                                 "   from ASM_A2 " +
                                 "    left join ASM_R23 on ASM_R23_10=ASM_A2_10 " +
                                 "  where ASM_R23_20 IN (" + inStoreIds + ")"; 
                                break;
                }

                    
                // The id list goes into the IN clause unchanged, so it must already be quoted and
                // comma-separated, as in ValidateInStoreStatus.
                dt = DataAccessor.ExecuteDataSet(strSql).Tables[0];
            }
            return dt;

        }

    }
}
