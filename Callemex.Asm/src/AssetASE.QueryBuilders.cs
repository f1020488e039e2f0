/*
 * Builds and runs SQL over the ASM_A1 asset table and the DIC_B1 field dictionary for the partial
 * AssetASE class. getAssets joins ASM_A1 to its lookup tables, adds a condition from the caller,
 * and copies each row into a table whose columns come from initAssetTableColumns.
 * GetColumnsByWhereStr reads DIC_B1 rows into MsAssetDict entries, and BuilderSqlString and
 * BuilderStatSqlString turn those entries into a SELECT list with a LEFT JOIN for each lookup
 * column. dealQueryClause and dealOrderClause replace $$name$$ tokens in user query text with real
 * column names, using the pairs from getFieldsDict. dealQueryClause also returns its fragment with
 * a leading " AND ", so it can follow an existing condition.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产信息表结构
    /// ASM_A1
    /// ASM_A1_10 资产ID 1
    /// ASM_A1_20 资产编号 2
    /// ASM_A1_30 资产条码 3
    /// ASM_A1_40 资产助记号 4
    /// ASM_A1_50 名称 5
    /// ASM_A1_60 资产类型 6
    /// ASM_A1_70 国标代码 7
    /// ASM_A1_80 资产种类 8
    /// ASM_A1_90 数量 9
    /// ASM_A1_100 资产条目 10
    /// ASM_A1_110 资产性质 11
    /// ASM_A1_120 资产状态 12
    /// ASM_A1_130 财务编号 13
    /// ASM_A1_140 法定编号 14
    /// ASM_A1_150 计量单位 15
    /// ASM_A1_160 管理单位 16
    /// ASM_A1_170 增加方式 17
    /// ASM_A1_180 减少方式 18
    /// ASM_A1_190 座落方位 19
    /// ASM_A1_200 版本 20
    /// ASM_A1_210 规格型号 21
    /// ASM_A1_220 出厂编号 22
    /// ASM_A1_230 工作量 23
    /// ASM_A1_240 使用量 24
    /// ASM_A1_250 工作量计量单位 25
    /// ASM_A1_260 地区 26
    /// ASM_A1_270 资产原值 27
    /// ASM_A1_280 已计提折旧 28
    /// ASM_A1_290 形成日期 29
    /// ASM_A1_300 供应商 30
    /// ASM_A1_310 工作流实体内码 31
    /// ASM_A1_320 保管人 32 人员表关联BAS_A1_10
    /// ASM_A1_330 保管部门 33
    /// ASM_A1_340 保管地点 34
    /// ASM_A1_350 存放地点 35
    /// ASM_A1_360 实体状态信息 36
    /// ASM_A1_370 申请人 37
    /// ASM_A1_380 使用部门 38
    /// ASM_A1_390 使用人 39 人员表关联BAS_A1_10
    /// ASM_A1_400 能源类型 40
    /// ASM_A1_410 能耗装置等级 41
    /// ASM_A1_420 开始使用时间 42
    /// ASM_A1_430 报废时间 43
    /// ASM_A1_440 报损时间 44
    /// ASM_A1_450 产品名称 45
    /// ASM_A1_460 品牌 46
    /// ASM_A1_470 型号 47
    /// ASM_A1_480 备注 48
    /// ASM_A1_490 数据来源 49
    /// ASM_A1_500 使用年限 50
    /// ASM_A1_510 模块识别号 51
    /// ASM_A1_520 实体存在状态 52
    /// ASM_A1_530 系统模块状态 53
    /// ASM_A1_540 系统模块描述 54
    /// ASM_A1_550 处置文件编号 55
    /// ASM_A1_560 自定义备注 56
    /// ASM_A1_570 主键 57
    /// ASM_A1_580 合同编号 58
    /// ASM_A1_590 入库单编号 59
    /// ASM_A1_600 借单编号 60
    /// ASM_A1_610 归还单编号 61
    /// ASM_A1_620 约定归还时间 62
    /// ASM_A1_630 交接单编号 63
    /// ASM_A1_640 领用/借用/使用单位 64
    /// ASM_A1_650 领用/借用人 65
    /// ASM_A1_660 承办人 66
    /// ASM_A1_670 出库单号 67
    /// ASM_A1_680 维修时长/理论使用年限 68
    /// ASM_A1_690 维护合同日期/入账年限 69
    /// ASM_A1_700 维护人员话单 70
    /// ASM_A1_710 维修/OTBUDAT finance 财务凭证过账日期 71
    /// ASM_A1_720 维护成本 72
    /// ASM_A1_730 维护人员话单 total number to continue ta720 73
    /// ASM_A1_740 维修发票校验编号 74
    /// ASM_A1_750 维修描述 75
    /// ASM_A1_760 维修工单号 76
    /// ASM_A1_770 科目表代码 77
    /// ASM_A1_780 科学分类二 78
    /// ASM_A1_790 科学分类三 79
    /// ASM_A1_800 单台净值 80
    /// ASM_A1_810 数字经济类型 81
    /// ASM_A1_820 核算总价 82
    /// ASM_A1_830 存放地核算条目 83
    /// ASM_A1_840 经济性产值 84
    /// ASM_A1_850 数字经济类型名称 85
    /// ASM_A1_860 系统备注 86
    /// ASM_A1_861 导入备注 87
    /// ASM_A1_862 报粮食局备注 88
    /// </summary>
    public partial class AssetASE : IAsset
    {
        #region IAsset 成员
        /// <summary>
        /// 根据条件查询资产信息
        /// </summary>
        /// <param name="whereclause"></param>
        /// <returns></returns>
        private DataSet getAssets(string whereClause)
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            // The destination columns come from initAssetTableColumns. Every name used on drDest
            // below must be one of them, or the DataRow indexer throws.
            initAssetTableColumns(ref dt);

            StringBuilder sb = new StringBuilder();
            // Columns selected without an alias keep their own names, such as ASM_A1_170 or
            // ASM_A1_600. That is why the copy loop reads some source fields by alias and others
            // by raw column name.
            sb.Append(" SELECT ASM_A1.ASM_A1_10 AS ASSETID,ASM_A1.ASM_A1_20 AS ASSETCODE,");
            sb.Append(" ASM_A1.ASM_A1_50 AS ASSETNAME,ASM_A1.ASM_A1_60 AS assetType,ASM_A1.ASM_A1_90 AS quantity,");
            sb.Append(" ASM_A1.ASM_A1_110 AS CHARATYPE,ASM_A1.ASM_A1_120 AS STATUS,ASM_A1.ASM_A1_170,");
            sb.Append(" ASM_A1.ASM_A1_180,ASM_A1.ASM_A1_190,ASM_A1.ASM_A1_210 AS MODELNO,");
            sb.Append(" ASM_A1.ASM_A1_220 AS SERIALNO,R.BAS_A1_40 as DANWEI,ASM_A1.ASM_A1_270 AS ORIWORTH,");
            sb.Append(" ASM_A1.ASM_A1_290 as INSDT,ASM_A1.ASM_A1_310 AS currWfmId,U.BAS_A1_40 as dic2,V.BAS_A1_40 as dic3,");
            sb.Append(" ASM_A1.ASM_A1_380 AS USEDEPTID,I.SYS_A2_20 AS deptName,ASM_A1_390 AS USEUSERID, ");
            sb.Append(" ASM_A1.ASM_A1_420,ASM_A1.ASM_A1_430,ASM_A1_440 as date4,S.DIC_A4_40 AS category,");
            sb.Append(" ASM_A1.ASM_A1_500 AS USEYEAR,ASM_A1_540,ASM_A1.ASM_A1_560 AS PMEMO,");
            sb.Append(" ASM_A1.ASM_A1_580 AS pactNum,ASM_A1.ASM_A1_590 AS RUKU, ");
            sb.Append(" ASM_A1.ASM_A1_600,ASM_A1.ASM_A1_630,ASM_A1.ASM_A1_640,ASM_A1.ASM_A1_650,ASM_A1.ASM_A1_660, ");
            sb.Append(" ASM_A1.ASM_A1_750,ASM_A1.ASM_A1_760,ASM_A1.ASM_A1_780,ASM_A1.ASM_A1_790, ");
            sb.Append(" ASM_A1.ASM_A1_800 as pureWorth,ASM_A1_830 as num3,O.SYS_A2_20 AS MANAGEDEPT,");
            sb.Append(" P.BAS_A1_40 AS ADDSTYLE,Q.BAS_A1_40 AS EXSTSTYLE, F.BAS_A1_40 AS CHARATYPENAME,");
            sb.Append("G.BAS_A1_40 AS STATUSDESC,H.SYS_A1_40 AS userName,C.DIC_A5_40 as address,B.PVD_A1_20 as providerName ");
            // There are thirteen opening parentheses, one for each LEFT JOIN below, and each join
            // closes one of them. Adding or removing a join means changing this count as well.
            sb.Append(" FROM (((((((((((((ASM_A1 ");
            // BAS_A1 is joined seven times under the aliases F, G, P, Q, R, U and V. Each alias
            // matches a different ASM_A1 column against BAS_A1_30 and exposes BAS_A1_40 as display
            // text. Because these are LEFT JOINs, an asset with no match is still returned, with
            // null in those columns.
            sb.Append(" LEFT JOIN BAS_A1 F ON ASM_A1.ASM_A1_60=F.BAS_A1_30) ");
            sb.Append(" LEFT JOIN BAS_A1 G ON ASM_A1.ASM_A1_120=G.BAS_A1_30) ");
            sb.Append(" LEFT JOIN DIC_A4 S ON ASM_A1.ASM_A1_80=S.DIC_A4_10) ");
            sb.Append(" LEFT JOIN SYS_A1 H ON ASM_A1.ASM_A1_110=H.SYS_A1_10) ");
            sb.Append(" LEFT JOIN SYS_A2 I ON ASM_A1.ASM_A1_100=I.SYS_A2_10) ");
            sb.Append(" LEFT JOIN SYS_A2 O ON  ASM_A1.ASM_A1_160=O.SYS_A2_10) ");
            sb.Append(" LEFT JOIN BAS_A1 P ON ASM_A1.ASM_A1_170=P.BAS_A1_30) ");
            sb.Append(" LEFT JOIN BAS_A1 Q ON ASM_A1.ASM_A1_180=Q.BAS_A1_30) ");
            sb.Append(" LEFT JOIN BAS_A1 R ON ASM_A1.ASM_A1_250=R.BAS_A1_30) ");
            sb.Append(" LEFT JOIN DIC_A5 C ON ASM_A1.ASM_A1_260=C.DIC_A5_10) ");
            sb.Append(" LEFT JOIN PVD_A1 B ON ASM_A1.ASM_A1_300=B.PVD_A1_10) ");
            sb.Append(" LEFT JOIN BAS_A1 U ON ASM_A1.ASM_A1_320=U.BAS_A1_30) ");
            sb.Append(" LEFT JOIN BAS_A1 V ON ASM_A1.ASM_A1_330=V.BAS_A1_30) ");
            // whereClause is inserted as is after WHERE, so it must be a complete condition. An
            // empty string leaves "WHERE  ORDER BY", which is not valid SQL. A fragment from
            // dealQueryClause starts with " AND ", so it needs a condition in front of it.
            sb.Append("WHERE ");
            sb.Append(whereClause);
            // Rows come back in descending ASM_A1_10 order. The copy loop keeps that order in the
            // returned table.
            sb.Append(" ORDER BY ASM_A1_10 DESC");


            // Only the first table of the result is used.
            DataSet dsAsset = DataAccessor.ExecuteDataSet(sb.ToString());
            sb.Remove(0, sb.ToString().Length);

            DataTable dtAsset = dsAsset.Tables[0];
            DataRow drSrc, drDest;
            // The loop copies every row field by field. Calling ToString on a DBNull, which an
            // unmatched LEFT JOIN produces, gives an empty string, so the destination never holds
            // nulls from the query.
            int loop = dtAsset.Rows.Count;
            string userId = "";
            for (int i = 0; i < loop; i++)
            {
                drSrc = dtAsset.Rows[i];
                drDest = dt.NewRow();
                drDest["assetId"] = drSrc["ASSETID"].ToString();
                drDest["assetCode"] = drSrc["ASSETCODE"].ToString();
                drDest["assetStatus"] = drSrc["STATUS"].ToString();
                drDest["assetName"] = drSrc["ASSETNAME"].ToString();
                drDest["charaTypeName"] = drSrc["CHARATYPENAME"].ToString();
                drDest["statusDesc"] = drSrc["STATUSDESC"].ToString();
                drDest["oriWorth"] = drSrc["ORIWORTH"].ToString();
                userId = drSrc["USEUSERID"].ToString();

                drDest["userName"] = drSrc["userName"].ToString();
                drDest["deptName"] = drSrc["deptName"].ToString();
                drDest["insDt"] = drSrc["INSDT"].ToString();
                drDest["modelNo"] = drSrc["MODELNO"].ToString();
                drDest["serialNo"] = drSrc["SERIALNO"].ToString();
                drDest["category"] = drSrc["category"].ToString();
                drDest["pactNum"] = drSrc["pactNum"].ToString();

                // The source column is named "AssetType", but the query alias is assetType.
                // DataTable column lookup ignores case when only one column matches, so this still
                // finds the value.
                drDest["assetType"] = drSrc["AssetType"].ToString();
                drDest["currWfmId"] = drSrc["currWfmId"].ToString();
                drDest["pureWorth"] = drSrc["pureWorth"].ToString();
                drDest["quantity"] = drSrc["quantity"].ToString();

                // These destination columns are named after ASM_A1 fields but receive the joined
                // display text, not the stored code. For example, ASM_A1_160 gets MANAGEDEPT,
                // which is SYS_A2_20 from alias O, and ASM_A1_170 gets BAS_A1_40 from alias P.
                drDest["ASM_A1_160"] = drSrc["MANAGEDEPT"].ToString();
                drDest["ASM_A1_170"] = drSrc["ADDSTYLE"].ToString();
                drDest["ASM_A1_180"] = drSrc["EXSTSTYLE"].ToString();
                drDest["ASM_A1_190"] = drSrc["ASM_A1_190"].ToString();
                drDest["DANWEI"] = drSrc["DANWEI"].ToString();
                drDest["dic2"] = drSrc["dic2"].ToString();
                drDest["dic3"] = drSrc["dic3"].ToString();
                drDest["ASM_A1_420"] = drSrc["ASM_A1_420"].ToString();
                drDest["ASM_A1_430"] = drSrc["ASM_A1_430"].ToString();
                drDest["date4"] = drSrc["date4"].ToString();
                drDest["ASM_A1_500"] = drSrc["USEYEAR"].ToString();
                drDest["ASM_A1_540"] = drSrc["providerName"].ToString();
                drDest["ASM_A1_560"] = drSrc["PMEMO"].ToString();
                drDest["ASM_A1_590"] = drSrc["RUKU"].ToString();
                drDest["ASM_A1_600"] = drSrc["ASM_A1_600"].ToString();
                drDest["ASM_A1_630"] = drSrc["ASM_A1_630"].ToString();
                drDest["ASM_A1_640"] = drSrc["ASM_A1_640"].ToString();
                drDest["ASM_A1_650"] = drSrc["ASM_A1_650"].ToString();
                drDest["ASM_A1_660"] = drSrc["ASM_A1_660"].ToString();
                // The SQL alias address, which is DIC_A5_40 joined on ASM_A1_260, is stored under
                // the destination name addressName.
                drDest["addressName"] = drSrc["address"].ToString();
                drDest["ASM_A1_780"] = drSrc["ASM_A1_780"].ToString();
                drDest["num3"] = drSrc["num3"].ToString();
                dt.Rows.Add(drDest);
            }
            dsAsset = null;
            sb = null;
            // The returned DataSet holds only the reshaped table dt. The raw query result is not
            // included.
            ds.Tables.Add(dt);
            return ds;
        }
        /// <summary>
        /// 根据资产字段信息构造SQL
        /// </summary>
        /// <param name="msAssetDictList">资产字段信息</param>
        /// <returns>SQL</returns>
        private string BuilderSqlString(List<MsAssetDict> msAssetDictList)
        {
            // sbFragment collects the LEFT JOIN clauses, and sbTableName collects one "(" per
            // join, so the joins can each close a parenthesis.
            StringBuilder sbFragment = new StringBuilder();//sql片段
            StringBuilder sbTableName = new StringBuilder();//sql片段
            StringBuilder sqlResult = new StringBuilder();
            string resultFieldNames = string.Empty;
            string tempStrRelationSql = string.Empty;//字典表关联sql片段

            // Each dictionary entry adds "columnName AS engName" to the SELECT list. An entry
            // whose isRelationTable is exactly "1" also selects
            // relationTableByname.relationFieldName AS columnDisplayName and adds a join on
            // tableName.columnName = relationTableByname.relationFieldId.
            for (int i = 0; i < msAssetDictList.Count; i++)
            {
                #region 组合sql
                resultFieldNames += msAssetDictList[i].columnName + " AS " + msAssetDictList[i].engName + ",";
                if (msAssetDictList[i].isRelationTable == "1")
                {
                    resultFieldNames += msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldName + " AS " + msAssetDictList[i].columnDisplayName + ",";
                    sbFragment.Append(" LEFT JOIN " + msAssetDictList[i].relationTableName + " " + msAssetDictList[i].relationTableByname +
                        " ON " + msAssetDictList[i].tableName + "." + msAssetDictList[i].columnName + " = " + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldId + ") ").Append(" ");
                    // This keeps the parentheses balanced. Two relation entries give "FROM  ( (
                    // ASM_A1 LEFT JOIN ... )  LEFT JOIN ... )".
                    sbTableName.Append(" (");
                }
                #endregion

            }

            // This removes the trailing comma left by the loop. If the list is empty, the SELECT
            // list is empty too, so the list must hold at least one entry for the SQL to be valid.
            resultFieldNames = resultFieldNames.TrimEnd(',');


            // The result has no WHERE or ORDER BY clause, so the caller appends any condition
            // after the last join.
            sqlResult.Append(" SELECT ").Append(resultFieldNames).Append(" FROM ").Append(sbTableName).Append(" ASM_A1 ");
            sqlResult.Append(sbFragment.ToString()).Append(" ");
            return sqlResult.ToString();
        }

        //生成用于分类汇总的语句
        private string BuilderStatSqlString(List<MsAssetDict> msAssetDictList, List<string> lstResultField, ref string relationField)
        {
            // Unlike BuilderSqlString, these joins are not wrapped in parentheses. The ON side
            // also uses the bare columnName, without the table prefix.
            StringBuilder sbFragment = new StringBuilder();//sql片段
            StringBuilder sqlResult = new StringBuilder();
            string resultFieldNames = string.Empty;
            string tempStrRelationSql = string.Empty;//字典表关联sql片段
            for (int i = 0; i < msAssetDictList.Count; i++)
            {
                #region 组合sql
                resultFieldNames += msAssetDictList[i].columnName + " AS " + msAssetDictList[i].engName + ",";
                if (msAssetDictList[i].isRelationTable == "1")
                {
                    resultFieldNames += msAssetDictList[i].relationTableByname + "."
                        + msAssetDictList[i].relationFieldName + " AS "
                        + msAssetDictList[i].columnDisplayName + ",";
                    // relationField is passed by ref and is only ever appended to, never reset. It
                    // collects each lookup display column, and later each added measure column,
                    // each followed by a comma. Whatever text the caller passes in is kept in
                    // front.
                    relationField += msAssetDictList[i].relationTableByname + "."
                       + msAssetDictList[i].relationFieldName + ",";
                
                    tempStrRelationSql =
                        " LEFT JOIN " + msAssetDictList[i].relationTableName + " "
                        + msAssetDictList[i].relationTableByname + " ON "
                        + msAssetDictList[i].columnName + " = "
                        + msAssetDictList[i].relationTableByname + "."
                        + msAssetDictList[i].relationFieldId;
                    sbFragment.Append(tempStrRelationSql).Append(" ");
                }
                #endregion

            }

            // The checks compare the exact text of the SELECT list. If the dictionary has not
            // already selected "ASM_A1_90 AS quantity", lstResultField[0] is appended and
            // ASM_A1_90 is added to relationField. Elements are appended with nothing between
            // them, so each one needs its own trailing comma. The list must also reach index 3
            // whenever that check fails, or indexing throws.
            if (resultFieldNames.IndexOf("ASM_A1_90 AS quantity") < 0) //数量
            {
                resultFieldNames = resultFieldNames + lstResultField[0];
                relationField = relationField + "ASM_A1_90,";
            }
            // The same test is repeated for ASM_A1_270 under alias assetOriWorth, which uses
            // lstResultField[1].
            if (resultFieldNames.IndexOf("ASM_A1_270 AS assetOriWorth") < 0) //资产原值 统计
            {
                resultFieldNames = resultFieldNames + lstResultField[1];
                relationField = relationField + "ASM_A1_270,";
            }
            // The same test for ASM_A1_810 under alias num1 uses lstResultField[2]. The next check
            // uses index 3 for ASM_A1_840 under alias num4.
            if (resultFieldNames.IndexOf("ASM_A1_810 AS num1") < 0) //数字经济数量  统计
            {
                resultFieldNames = resultFieldNames + lstResultField[2];
                relationField = relationField + "ASM_A1_810,";
            }
            if (resultFieldNames.IndexOf("ASM_A1_840 AS num4") < 0) //经济性产值 统计
            {
                resultFieldNames = resultFieldNames + lstResultField[3];
                relationField = relationField + "ASM_A1_840,";
            }


            // Only the SELECT list loses its trailing comma here. relationField keeps its trailing
            // comma for the caller to handle.
            resultFieldNames = resultFieldNames.TrimEnd(',');

            string strResult = " SELECT " + resultFieldNames + " FROM ASM_A1 ";
            sqlResult.Append(strResult).Append(sbFragment.ToString()).Append(" ");
            return sqlResult.ToString();
        }
        /// <summary>
        /// 获取相应的条件资产字段信息
        /// </summary>
        /// <param name="whereStr">查找条件，不需添加where关键字</param>
        /// <returns>资产表的相应字段信息</returns>
        private List<MsAssetDict> GetColumnsByWhereStr(string whereStr)
        {
            List<MsAssetDict> msAssetDictList = new List<MsAssetDict>();
            StringBuilder sbSql = new StringBuilder();
            DataSet dsTemp = new DataSet();

            #region 获取相关字段信息
            // whereStr is appended raw after "where". A null or empty value reads every DIC_B1
            // row.
            sbSql.Append(" select * from DIC_B1 ");
            if (!string.IsNullOrEmpty(whereStr))
            {
                sbSql.Append(" where ").Append(whereStr);
            }
            // Ordering by DIC_B1_130, which is stored as sequence, fixes the order in which the
            // builders emit columns and joins.
            sbSql.Append(" order by DIC_B1_130 ");

            dsTemp = DataAccessor.ExecuteDataSet(sbSql.ToString());
            #endregion

            #region 对返回的结果处理
            // Each DIC_B1 column is copied as a string, so a DBNull becomes an empty string. A
            // relation flag that is null therefore never equals "1" in the builders. An empty
            // result gives an empty list.
            if (dsTemp != null)
            {
                for (int j = 0; j < dsTemp.Tables[0].Rows.Count; j++)
                {
                    MsAssetDict msAssetDictTemp = new MsAssetDict();
                    msAssetDictTemp.assetDictId = dsTemp.Tables[0].Rows[j]["DIC_B1_10"].ToString();
                    msAssetDictTemp.tableName = dsTemp.Tables[0].Rows[j]["DIC_B1_20"].ToString();
                    msAssetDictTemp.columnName = dsTemp.Tables[0].Rows[j]["DIC_B1_30"].ToString();
                    msAssetDictTemp.initChineseName = dsTemp.Tables[0].Rows[j]["DIC_B1_40"].ToString();
                    msAssetDictTemp.chineseName = dsTemp.Tables[0].Rows[j]["DIC_B1_50"].ToString();
                    msAssetDictTemp.engName = dsTemp.Tables[0].Rows[j]["DIC_B1_60"].ToString();
                    msAssetDictTemp.columnType = dsTemp.Tables[0].Rows[j]["DIC_B1_70"].ToString();
                    msAssetDictTemp.columnDisplayName = dsTemp.Tables[0].Rows[j]["DIC_B1_80"].ToString();
                    msAssetDictTemp.isView = dsTemp.Tables[0].Rows[j]["DIC_B1_90"].ToString();
                    msAssetDictTemp.isViewControl = dsTemp.Tables[0].Rows[j]["DIC_B1_100"].ToString();
                    msAssetDictTemp.isOutput = dsTemp.Tables[0].Rows[j]["DIC_B1_110"].ToString();
                    msAssetDictTemp.isListView = dsTemp.Tables[0].Rows[j]["DIC_B1_120"].ToString();
                    msAssetDictTemp.sequence = dsTemp.Tables[0].Rows[j]["DIC_B1_130"].ToString();
                    msAssetDictTemp.importChineseName = dsTemp.Tables[0].Rows[j]["DIC_B1_140"].ToString();
                    msAssetDictTemp.importIsEffect = dsTemp.Tables[0].Rows[j]["DIC_B1_150"].ToString();
                    msAssetDictTemp.importSequence = dsTemp.Tables[0].Rows[j]["DIC_B1_160"].ToString();
                    msAssetDictTemp.tempTableName = dsTemp.Tables[0].Rows[j]["DIC_B1_170"].ToString();
                    msAssetDictTemp.tempTableColumnName = dsTemp.Tables[0].Rows[j]["DIC_B1_180"].ToString();
                    msAssetDictTemp.isRelationTable = dsTemp.Tables[0].Rows[j]["DIC_B1_190"].ToString();
                    msAssetDictTemp.relationTableName = dsTemp.Tables[0].Rows[j]["DIC_B1_200"].ToString();
                    msAssetDictTemp.relationFieldId = dsTemp.Tables[0].Rows[j]["DIC_B1_210"].ToString();
                    msAssetDictTemp.relationFieldName = dsTemp.Tables[0].Rows[j]["DIC_B1_220"].ToString();
                    msAssetDictTemp.relationTableByname = dsTemp.Tables[0].Rows[j]["DIC_B1_230"].ToString();
                    msAssetDictTemp.isDisplay = dsTemp.Tables[0].Rows[j]["DIC_B1_240"].ToString();
                    msAssetDictTemp.displayWidth = dsTemp.Tables[0].Rows[j]["DIC_B1_250"].ToString();
                    msAssetDictList.Add(msAssetDictTemp);
                }
            }
            #endregion

            return msAssetDictList;
        }


        /// <summary>
        /// 处理相应的排序条件
        /// </summary>
        /// <param name="msAstQuery">资产查询实体</param>
        /// <returns></returns>
        private string dealOrderClause(MsQuery msAstQuery)
        {
            // This returns an empty string when the query or baseMeno4 is null or empty. Otherwise
            // it returns baseMeno4 with its $$ tokens replaced.
            string whereClause = "";
            #region
            if (msAstQuery != null && !string.IsNullOrEmpty(msAstQuery.baseMeno4))
            {
                whereClause = msAstQuery.baseMeno4;
                // The DIC_B1 lookup in getFieldsDict only runs when the text holds "$$", so plain
                // text avoids a database call. For example, "$$assetStatus$$ DESC" becomes
                // "ASM_A1_120 DESC" through the fixed pair that getFieldsDict adds.
                if (whereClause.IndexOf("$$") != -1)
                {
                    DictLib tempDictLib;
                    List<DictLib> listDictLib = getFieldsDict(msAstQuery.tableName);
                    int loop = listDictLib.Count;
                    for (int i = 0; i < loop; i++)
                    {
                        tempDictLib = listDictLib[i];
                        // String.Replace swaps every occurrence of a token. The tokens are
                        // processed in list order, so dictionary tokens are replaced before the
                        // two fixed ones.
                        whereClause = whereClause.Replace(tempDictLib.dictText, tempDictLib.dictValue);
                    }
                }

            }

            #endregion

            return whereClause;
        }

        /// <summary>
        /// 处理相应的查询条件
        /// </summary>
        /// <param name="msAstQuery">资产查询实体</param>
        /// <returns></returns>
        private string dealQueryClause(MsQuery msAstQuery)
        {
            string whereClause = "";
            #region
            if (msAstQuery != null && !string.IsNullOrEmpty(msAstQuery.queryText))
            {
                // queryText goes through the same token replacement as the sort clause in
                // dealOrderClause.
                whereClause = msAstQuery.queryText;
                if (whereClause.IndexOf("$$") != -1)
                {
                    DictLib tempDictLib;
                    List<DictLib> listDictLib = getFieldsDict(msAstQuery.tableName);
                    int loop = listDictLib.Count;
                    for (int i = 0; i < loop; i++)
                    {
                        tempDictLib = listDictLib[i];
                        whereClause = whereClause.Replace(tempDictLib.dictText, tempDictLib.dictValue);
                    }
                }


            }
            // baseMeno1 is placed inside an IN list for ASM_A1_100, and baseMeno2 likewise for
            // ASM_A1_110. Each one is joined with AND when text is already present.
            if (msAstQuery != null && !string.IsNullOrEmpty(msAstQuery.baseMeno1))
            {
                string tempStr = msAstQuery.baseMeno1;
                if (string.IsNullOrEmpty(tempStr))
                {
                    tempStr = "0";
                }
                // Example: with an empty queryText and a baseMeno1 of "3,5", this gives
                // "ASM_A1_100 IN (3,5) ". The step below then turns it into " AND ASM_A1_100 IN
                // (3,5) ".
                whereClause += string.IsNullOrEmpty(whereClause) ? "ASM_A1_100 IN (" + tempStr + ") " : " AND ASM_A1_100 IN (" + tempStr + ") ";
            }
            if (msAstQuery != null && !string.IsNullOrEmpty(msAstQuery.baseMeno2))
            {
                string tempStr = msAstQuery.baseMeno2;
                if (string.IsNullOrEmpty(tempStr))
                {
                    tempStr = "0";
                }
                whereClause += string.IsNullOrEmpty(whereClause) ? "ASM_A1_110 IN (" + tempStr + ") " : " AND ASM_A1_110 IN (" + tempStr + ") ";
            }
            #endregion
            if (!string.IsNullOrEmpty(whereClause))
            {
                // This test is case-sensitive and runs on the trimmed text. A clause that already
                // begins with "AND" is returned unchanged, and any other non-empty clause gets "
                // AND " in front. Empty input returns an empty string.
                if (whereClause.Trim().IndexOf("AND") == 0)
                {
                }
                else
                    whereClause = " AND " + whereClause;
            }
            return whereClause;
        }

        /// <summary>
        /// 查询相应表格字段信息与对应的中文数据库
        /// </summary>
        /// <param name="tableName">查询的表名</param>
        /// <returns>查询后的字段与中文集合</returns>
        private List<DictLib> getFieldsDict(string tableName)
        {
            List<DictLib> listDictLib = new List<DictLib>();
            DictLib tempDictLib;
            // Single quotes in tableName are doubled before it is placed in the string literal. A
            // null tableName is treated as an empty string.
            string tempSql = "SELECT DIC_B1_30,DIC_B1_50,DIC_B1_60,DIC_B1_80 FROM DIC_B1 "
                + "WHERE DIC_B1_20='" + (tableName ?? string.Empty).Replace("'", "''") + "'";
            //根据查询字段查询 DIC_B1 表里的字段数据
            DataSet tempDataSet = new DataSet();
            tempDataSet = DataAccessor.ExecuteDataSet(tempSql);
            //循环DIC_B1表，添加字段对应对象信息
            if (tempDataSet != null)
            {
                string tempStr = string.Empty;
                int loop = tempDataSet.Tables[0].Rows.Count;
                for (int i = 0; i < loop; i++)
                {
                    // Each DIC_B1 row for the table gives a token made of DIC_B1_60 wrapped in
                    // "$$", paired with the column name DIC_B1_30.
                    tempStr = "$$" + tempDataSet.Tables[0].Rows[i]["DIC_B1_60"].ToString() + "$$";
                    tempDictLib = new DictLib(tempStr,
                        tempDataSet.Tables[0].Rows[i]["DIC_B1_30"].ToString());
                    listDictLib.Add(tempDictLib);
                }

                // These two fixed pairs are added after the rows from the dictionary, and only
                // when the query returned a DataSet. If it returned null, the list is empty and no
                // token gets replaced.
                tempDictLib = new DictLib("$$assetTypeNum$$", "ASM_A1_60");
                listDictLib.Add(tempDictLib);
                tempDictLib = new DictLib("$$assetStatus$$", "ASM_A1_120");
                listDictLib.Add(tempDictLib);
            }
            return listDictLib;
        }
        #endregion
    }
}
