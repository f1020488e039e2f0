/*
 * Records and reconciles the physical stocktaking of assets against their book records, with every
 * step done by building SQL text and running it through DataAccessor. compareAst and findAst
 * handle one entered asset code: compareAst creates or updates the ASM_R8 link and the ASM_C4 row
 * for a batch and then classifies counted against book quantity, while findAst only checks the
 * code against a given list. saveModifyAstInfo, updateStockAst and compareChanged form a second
 * path: changed asset details are stored in ASM_C2, then name and user changes are written back to
 * ASM_A1, and department or user-name differences are returned as text. The public members read
 * batches, test link statuses, build an XML file from BAS_A1 entries and delete or unlink batches.
 * The static helpers turn ids, numbers and code lists into normalized text before any of it is
 * concatenated into SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Interface;


namespace Callemex.Asm
{
    /// <summary>
    /// 实地盘点业务实现类
    /// </summary>
    public partial class StockASE : IStock
    {

        #region 数据验证

        /// <summary>
        /// 验证盘点的资产是否已入账
        /// </summary>
        /// <param name="stockId">盘点批次ID</param>
        /// <param name="msModifyAst">录入盘点的资产编码</param>
        /// <param name="lstRel"></param>
        /// <returns></returns>
        private List<string> compareAst(string stockId, MsStockRel msModifyAst, List<MsStockRel> lstRel,int maxid)
        {
            // Registers one counted asset against a stocktaking batch and classifies it. The
            // result always has three items: a status flag, an asset id, and "T" when the code
            // exists in ASM_A1 or "F" when it does not. A known asset gets its ASM_R8 link and
            // ASM_C4 row created on first sight, or its counted quantity updated after that. The
            // flag comes from re-reading that row. An unknown code is stored under a temporary id
            // instead.
            List<string> resAsts = new List<string>();
            string resFlag = string.Empty;
            string assetId = string.Empty;
            string tionCount = "";
            string astCount = "";

            string astcode = msModifyAst.assetCode;
            string astname = msModifyAst.assetName;
            int rowCount = 0;
            // The batch id is normalized to plain integer text before it goes into every statement
            // below; a null or non-numeric id throws here before any query runs.
            stockId = toId(stockId);


            // Only the first matching row is read, so assetId stays empty when the code is
            // missing, and that selects the final else branch.
            string temp = "SELECT ASM_A1_10 AS ASTID,ASM_A1_90 AS ASTCOUNTS FROM ASM_A1 WHERE ASM_A1_20='" + (astcode ?? "").Replace("'", "''") + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(temp))
            {
                if (dr.Read() && null != dr[0])
                {
                    assetId = dr["ASTID"].ToString();
                    astCount = dr["ASTCOUNTS"].ToString();
                }
            }

            temp = "";
            if(!string.IsNullOrEmpty(assetId))
            {
                int relCount = 0;
                string resultType = null;
                // The number of ASM_R8 links for this asset in this batch, grouped by ASM_C4_100
                // through a left join, decides whether the asset is new to the batch; only the
                // first group is read.
                temp = " select count(*),c.asm_c4_100 from (asm_r8 left join asm_c4 c on c.asm_c4_10=asm_r8.asm_r8_20 and c.asm_c4_20=asm_r8.asm_r8_10) "
                         + "where asm_r8_10=" + assetId
                         + " and asm_r8_20=" + stockId
                         + " group by c.asm_c4_100";

                using (IDataReader dr = DataAccessor.ExecuteReader(temp))
                {
                    if (dr.Read() && null != dr[0])
                    {
                        relCount = int.Parse(dr[0].ToString());
                        resultType = dr[1].ToString();
                    }
                }

                //状态判断
                temp = "";
                // The link insert and the ASM_C4 insert go to one ExecuteNonQuery call, link
                // first. ASM_C4_100 is filled with 0 and ASM_C4_340 with the counted quantity, so
                // a first scan always re-reads as book 0 and counted at least 1, which gives
                // "009003".
                if (relCount == 0)
                {   //新增判断
                    List<string> lstSql = new List<string>();
                    temp = "insert into asm_r8(asm_r8_10,asm_r8_20,asm_r8_30,asm_r8_40) values(" + assetId + "," + stockId + ",'009003','" + (msModifyAst.stockDt ?? "").Replace("'", "''") + "')";
                    lstSql.Add(temp);
                    //先把资产主表信息读出来 然后初始化盘点资产信息表sql
                    //临时数据表插入资产信息
                    StringBuilder strTmp = new StringBuilder();
                    // sysFiledSql[0] is appended to the column list and sysFiledSql[1] to the
                    // SELECT list, so both must name the same system fields in the same order.
                    string[] sysFiledSql = SessionExt.GetSysFieldSQL("ASM_C4");
                    strTmp.Append("INSERT INTO ASM_C4 (ASM_C4_10,ASM_C4_20,ASM_C4_30,ASM_C4_40,ASM_C4_50,");
                    strTmp.Append(" ASM_C4_60,ASM_C4_70,ASM_C4_80,ASM_C4_90,ASM_C4_100,");
                    strTmp.Append(" ASM_C4_110,ASM_C4_120,ASM_C4_130,ASM_C4_140,ASM_C4_150,");
                    strTmp.Append(" ASM_C4_160,ASM_C4_170,ASM_C4_180,ASM_C4_190,ASM_C4_200,");
                    strTmp.Append(" ASM_C4_210,ASM_C4_220,ASM_C4_230,ASM_C4_240,ASM_C4_250,");
                    strTmp.Append(" ASM_C4_260,ASM_C4_270,ASM_C4_280,ASM_C4_290,ASM_C4_300,");
                    strTmp.Append(" ASM_C4_310,ASM_C4_320,ASM_C4_330,ASM_C4_340,ASM_C4_360,");
                    strTmp.Append(" ASM_C4_410,ASM_C4_420,ASM_C4_430,ASM_C4_440,ASM_C4_450,ASM_C4_460,ASM_C4_470,ASM_C4_580,ASM_C4_590,");
                    strTmp.Append(sysFiledSql[0]);
                    strTmp.Append(" )");

                    // INSERT ... SELECT matches columns to values purely by position, so adding a
                    // column means adding its value at the same place in the SELECT list.
                    strTmp.Append(" SELECT ").Append(stockId).Append(",ASM_A1.ASM_A1_10 AS ASSETID,ASM_A1.ASM_A1_20 AS ASSETCODE,");
                    strTmp.Append("ASM_A1.ASM_A1_30 AS ASSETOLDCODE,ASM_A1.ASM_A1_50 AS ASSETNAME,");
                    strTmp.Append("ASM_A1.ASM_A1_60 AS ASSETTYPE,F.BAS_A1_40 AS ASSETTYPENAME,");
                    strTmp.Append("S.DIC_A4_30 AS ASSETCATECODE,S.DIC_A4_40 AS ASSETCATENAME,");
                    strTmp.Append("0,");
                    strTmp.Append("ASM_A1.ASM_A1_100 AS USEDEPTID,I.SYS_A2_20 AS USEDEPTNAME,");
                    strTmp.Append("ASM_A1.ASM_A1_110 AS USEUSERID,H.SYS_A1_40 AS USEUSERNAME,");
                    strTmp.Append("ASM_A1.ASM_A1_120 AS ASSETSTATUS,G.BAS_A1_40 AS ASSETSTATUSNAME,");
                    strTmp.Append("ASM_A1.ASM_A1_160 AS ADMINDEPTID,K.SYS_A2_20 AS ADMINDEPTNAME,");
                    strTmp.Append("ASM_A1.ASM_A1_220 AS SERIALNO,ASM_A1.ASM_A1_210 AS MODELNO,");
                    strTmp.Append("ASM_A1.ASM_A1_260 AS ADDRESSID,");
                    strTmp.Append("ASM_A1.ASM_A1_580 AS ADDRESSNAME,ASM_A1.ASM_A1_270 AS ORIWORTH,");
                    strTmp.Append("ASM_A1.ASM_A1_320 AS DIC2,ASM_A1.ASM_A1_290 AS DRAWDT,");
                    strTmp.Append("ASM_A1.ASM_A1_330 AS DIC3,'0','',");
                    strTmp.Append("'',ASM_A1.ASM_A1_540 AS SUPPLYUNITS,");
                    strTmp.Append("ASM_A1.ASM_A1_80 AS ASSETCATEID,ASM_A1.ASM_A1_810 AS PUREWORTH,");
                    // An empty stockCount counts as 1; otherwise toNumber normalizes it and throws
                    // on non-numeric text. This value lands in ASM_C4_340, the counted quantity
                    // read back below, and '009003' lands in ASM_C4_360.
                    strTmp.Append("ASM_A1.ASM_A1_250 AS UNIT,").Append(string.IsNullOrEmpty(msModifyAst.stockCount) ? "1" : toNumber(msModifyAst.stockCount)).Append(",'009003', ");
                    strTmp.Append("ASM_A1.ASM_A1_500,ASM_A1.ASM_A1_510,ASM_A1.ASM_A1_520,");
                    strTmp.Append("ASM_A1.ASM_A1_530,ASM_A1_550,ASM_A1_570,B.BAS_A1_40 AS ADDMODENAME,ASM_A1_370,ASM_A1_590, ");
                    strTmp.Append(sysFiledSql[1]);
                    strTmp.Append(" FROM ((((((((ASM_A1 ");
                    strTmp.Append("LEFT JOIN BAS_A1 F ON ASM_A1.ASM_A1_60=F.BAS_A1_30) ");
                    strTmp.Append("LEFT JOIN BAS_A1 G ON ASM_A1.ASM_A1_120=G.BAS_A1_30) ");
                    strTmp.Append("LEFT JOIN BAS_A1 B ON ASM_A1.ASM_A1_170=B.BAS_A1_30) ");
                    strTmp.Append("LEFT JOIN DIC_A4 S ON ASM_A1.ASM_A1_80=S.DIC_A4_10) ");
                    strTmp.Append("LEFT JOIN DIC_A5 L ON ASM_A1.ASM_A1_260=L.DIC_A5_10) ");
                    strTmp.Append("LEFT JOIN SYS_A1 H ON ASM_A1.ASM_A1_110=H.SYS_A1_10) ");
                    strTmp.Append("LEFT JOIN SYS_A2 I ON ASM_A1.ASM_A1_100=I.SYS_A2_10) ");
                    strTmp.Append("LEFT JOIN SYS_A2 K ON ASM_A1.ASM_A1_160=K.SYS_A2_10) ");
                    strTmp.Append("WHERE ASM_A1_10=").Append(assetId).Append(" ORDER BY ASM_A1_10 DESC");

                    lstSql.Add(strTmp.ToString());

                    DataAccessor.ExecuteNonQuery(lstSql);
                    temp = "";
                    lstSql = null;

                }
                else if (!string.IsNullOrEmpty(resultType))
                {   //非新增判断
                    // Reached when links already exist and the grouped ASM_C4_100 value is
                    // non-empty. If resultType is empty, nothing is written and the asset is only
                    // reclassified.
                    List<string> lstSql = new List<string>();
                    //存在盘点情况则量加1
                    // 原则上不应该存在多0009002（盘点点确认状态)情况,现在出现，应该是资产做卡片导入的时候出现重复情况
                    //将数量统一累加以保证能够显示
                    double dupCount = double.Parse(string.IsNullOrEmpty(msModifyAst.stockCount) ? "0" : msModifyAst.stockCount);
                    // When the book quantity in ASM_A1 is above 1, the entered count is added to
                    // the stored one and the link date is refreshed; for example, stored 1 plus
                    // stockCount "2" gives 3. Single-unit assets have the count set to 1, so
                    // repeat scans never push it higher. dupCount is 0 when stockCount is empty.
                    if (double.Parse(astCount) > 1)
                    {
                        temp = " update ASM_C4 set ASM_C4_340=iif(IsNull(ASM_C4_340), 0, ASM_C4_340)+" + dupCount
                              + " where ASM_C4_10=" + stockId
                              + " and ASM_C4_20=" + assetId;
                        lstSql.Add(temp);
                        temp = "update asm_r8 set asm_r8_40='" + (msModifyAst.stockDt ?? "").Replace("'", "''") + "' where asm_r8_10=" + assetId + " and asm_r8_20=" + stockId;
                        lstSql.Add(temp);
                    }
                    else
                    {
                        temp = " update ASM_C4 set ASM_C4_340=1 where ASM_C4_10=" + stockId + " and ASM_C4_20=" + assetId;
                        lstSql.Add(temp);
                    }

                    //更新数据
                    rowCount = DataAccessor.ExecuteNonQuery(lstSql);
                    lstSql = null;
                }

                temp = "";
                //判断当前系统的盘点情况
                temp = "select iif(IsNull(ASM_C4_100), 0, ASM_C4_100) as astCount,iif(IsNull(ASM_C4_340), 0, ASM_C4_340) as chcount from ASM_C4 where ASM_C4_10=" + stockId + " and ASM_C4_20=" + assetId;
                double countedCount = 0, bookCount = 0;

                using (IDataReader dr = DataAccessor.ExecuteReader(temp))
                {
                    if (dr.Read() && null != dr[0])
                    {
                        bookCount = double.Parse(dr["astCount"].ToString());
                        countedCount = double.Parse(dr["chcount"].ToString());
                    }
                }
                // Equal counts give "009002", more counted than booked gives "009003", and fewer
                // gives "009001"; for example, book 2 and counted 3 gives "009003".
                if (countedCount == bookCount)
                {       //正常
                    resFlag = "009002";

                }
                else if (countedCount > bookCount)
                {  //多选
                    resFlag = "009003";

                }
                else if (countedCount < bookCount)
                {  //少选
                    resFlag = "009001";
                }

                // Both zero overrides the "009002" the equality test above would have set, and
                // returns "-1".
                if (countedCount == 0 && bookCount == 0)
                {   //盘点人搜此资产无数据返回前台
                    resFlag = "-1";
                }

                resAsts.Add(resFlag);
                resAsts.Add(assetId);
                resAsts.Add("T");
                return resAsts;
            }
            else
            {   //下面是盘盈入账资产的数据
                List<string> lstSql = new List<string>();
                // The temporary id is maxid + 1000; for example, maxid 250 gives 1250. It is used
                // as both the ASM_R8 asset id and ASM_C4_20, and it is returned as the second
                // item. Two calls with the same maxid produce the same id.
                temp = "insert into asm_r8(asm_r8_10,asm_r8_20,asm_r8_30,asm_r8_40) values(" + (maxid + 1000) + "," + stockId + ",'009003','" + (msModifyAst.stockDt ?? "").Replace("'", "''") + "')";
                lstSql.Add(temp);
                // Only code, name, a book quantity of 0, the counted quantity (default 1) and
                // '009003' are stored, since there is no ASM_A1 record to copy from.
                temp = "insert into asm_c4(asm_c4_10,asm_c4_20,asm_c4_30,asm_c4_50,asm_c4_100,asm_c4_340,asm_c4_360) values("
                     + stockId + "," + (maxid + 1000) + ",'" + (astcode ?? "").Replace("'", "''") + "','" + (astname ?? "").Replace("'", "''") + "',0," + (string.IsNullOrEmpty(msModifyAst.stockCount) ? "1" : toNumber(msModifyAst.stockCount)) + ",'009003')";
                lstSql.Add(temp);
                DataAccessor.ExecuteNonQuery(lstSql);
                temp = "";
                lstSql = null;
                resFlag = "009003";
                resAsts.Add(resFlag);
                resAsts.Add((maxid + 1000).ToString());// 返回临时ID
                resAsts.Add("F");
                return resAsts;
            }
        }

        /// <summary>
        /// 验证盘点录入资产是否在上级部门范围类
        /// </summary>
        /// <param name="msModifyAst">录入盘点的资产编码</param>
        /// <param name="lstRel"></param>
        /// <returns></returns>
        private List<string> findAst(MsStockRel msModifyAst, List<MsStockRel> lstRel)
        {
            // Checks an entered asset code against lstRel without writing anything. It returns
            // "009002" and the id when some element of lstRel has that asset id, "009003" and the
            // id when the asset exists but is not in the list, and "-1" with "-9999" when the code
            // is not in ASM_A1.
            List<string> resAsts = new List<string>();
            string resFlag = string.Empty;
            string assetId = "";
            string astcode = msModifyAst.assetCode;

            string temp = "SELECT ASM_A1_10 ASTID FROM ASM_A1 WHERE ASM_A1_20='" + (astcode ?? "").Replace("'", "''") + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(temp))
            {
                if (dr.Read() && null != dr[0])
                {
                    assetId = dr["ASTID"].ToString();
                }
            }

            if (!string.IsNullOrEmpty(assetId))
            {
                //验证是否在部门管理范围类
                var query = from c in lstRel
                            where c.assetId == assetId
                            select c;
                // Only the first match matters; the loop breaks as soon as the flag is set.
                foreach (MsStockRel r in query)
                {
                    resFlag = "009002";
                    assetId = r.assetId;
                    break;
                }

                if (resFlag == "009002")
                {
                    resAsts.Add(resFlag);
                    resAsts.Add(assetId);
                    return resAsts;
                }
                else
                {
                    //不存在盘点范围内数据
                    resAsts.Add("009003");
                    resAsts.Add(assetId);
                    return resAsts;
                }
            }
            else
            {
                //返回没有此资产
                resAsts.Add("-1");
                resAsts.Add("-9999");
                return resAsts;
            }
        }
        #endregion


        /// <summary>
        /// 保存盘点变更的资产信息
        /// </summary>
        /// <param name="stockRecId"></param>
        /// <param name="lstModAst"></param>
        /// <returns></returns>
        private MsResult saveModifyAstInfo(string stockRecId, List<MsModifyAst> lstModAst)
        {
            // Replaces all ASM_C2 rows for stockRecId with one row per element of lstModAst. The
            // delete is queued before the inserts in the same ExecuteNonQuery call, so resaving a
            // record never leaves the previous rows beside the new ones.
            LoginUser curUser = Utils.Common.MsLoginUser;
            MsResult rs = new MsResult();

            try
            {
                //将之前保存的数据删除
                List<string> lstSql = new List<string>();
                string temp = "DELETE FROM ASM_C2 WHERE ASM_C2_10='" + (stockRecId ?? "").Replace("'", "''") + "'";
                lstSql.Add(temp);

                string[] sysFiledSql = SessionExt.GetSysFieldSQL("ASM_C2");
                // With a null or empty list only the delete runs, so the result is "1" only if old
                // rows existed and "-1" otherwise.
                if (lstModAst != null && lstModAst.Count > 0)
                {
                    int listCount = lstModAst.Count;
                    StringBuilder sb = new StringBuilder();
                    MsModifyAst msOri;
                    for (int i = 0; i < listCount; i++)
                    {
                        msOri = lstModAst[i];
                        sb.Append("INSERT INTO ASM_C2 (ASM_C2_10,ASM_C2_20,ASM_C2_30,ASM_C2_40,ASM_C2_50,ASM_C2_60,ASM_C2_70,");
                        sb.Append("ASM_C2_80,ASM_C2_90,ASM_C2_100,");
                        sb.Append(sysFiledSql[0]);
                        sb.Append(" )");
                        sb.Append(" VALUES (  ");
                        // Every string field is quote-escaped with Replace, so a null field on any
                        // element throws and is reported through the catch below as "-990".
                        sb.Append("'").Append((stockRecId ?? "").Replace("'", "''")).Append("',");
                        sb.Append("'").Append(msOri.assetCode.Replace("'", "''")).Append("',");
                        sb.Append("'").Append(msOri.assetName.Replace("'", "''")).Append("',");
                        sb.Append("'").Append(msOri.useDeptName.Replace("'", "''")).Append("',");
                        sb.Append("'").Append(msOri.userLoginName.Replace("'", "''")).Append("',");
                        sb.Append("'").Append(msOri.useUserName.Replace("'", "''")).Append("',");
                        sb.Append("'").Append(msOri.assetOriWorth.Replace("'", "''")).Append("',");
                        sb.Append("'").Append(msOri.statusDesc.Replace("'", "''")).Append("',");
                        sb.Append("'").Append(msOri.purDt.Replace("'", "''")).Append("',");
                        // ASM_C2_100 starts as '0'; updateStockAst sets it to '1' for the codes it
                        // processes.
                        sb.Append("'0',");
                        sb.Append(sysFiledSql[1]);
                        sb.Append(")");
                        lstSql.Add(sb.ToString());
                        // The builder is emptied so the next row starts from a blank statement.
                        sb.Remove(0, sb.ToString().Length);


                    }
                    sb = null;
                }

                int rowCount = DataAccessor.ExecuteNonQuery(lstSql);
                // Success is judged only by a positive count returned for the whole statement
                // list.
                if (rowCount > 0)
                {
                    rs.resultNum = "1";
                    rs.resultMsg = "变更资产数据保存成功！";
                }
                else
                {
                    rs.resultNum = "-1";
                    rs.resultMsg = "操作失败！";
                }
                lstSql = null;


            }
            catch (Exception ex)
            {
                // Any exception, whether a parse or a database error, is returned as "-990" with
                // its message rather than thrown.
                rs.resultNum = "-990";
                rs.resultMsg = ex.Message;
            }

            return rs;
        }

        /// <summary>
        /// 更新卡片状态只有更新“使用人”，及“使用部门”两项
        /// </summary>
        /// <param name="stockRecId"></param>
        /// <param name="assetIds"></param>
        /// <param name="assetCodes"></param>
        /// <returns></returns>
        private MsResult updateStockAst(string stockRecId, string assetIds, string assetCodes)
        {
            // For one record and a list of asset codes, loads the prepared asset list and the
            // current list with the same MsQuery, whose text uses $$stockRecId$$ and $$assetCode$$
            // placeholders. It applies name and user changes to ASM_A1, marks the ASM_C2 rows as
            // changed, and returns department and user-name differences as text in baseMeno1.
            MsResult rs = new MsResult();
            try
            {
                MsQuery msQuery = new MsQuery();
                string strQuery = "$$stockRecId$$='" + (stockRecId ?? "").Replace("'", "''") + "'";
                // toCodeList quotes each code, so "A1, 'B2'" becomes 'A1','B2'; a null assetCodes
                // throws ArgumentNullException, which the catch turns into "-990".
                strQuery += " AND $$assetCode$$ IN (" + toCodeList(assetCodes) + ")";
                msQuery.queryText = strQuery;
                List<MsModifyAst> lstPrePareAsts = this.getPrepareUpdateAsts(msQuery);  //本地盘点数据
                List<MsModifyAst> lstOriAsts = this.getUpdatedAsts(msQuery);//系统盘点数据
                if (lstPrePareAsts != null && lstPrePareAsts.Count > 0)
                {
                    int listCount = lstPrePareAsts.Count;
                    MsModifyAst msModAst;
                    List<string> tempRes = new List<string>();
                    List<string> lstUpdateSql = new List<string>();
                    string msgStr = "";
                    #region for1
                    for (int i = 0; i < listCount; i++)
                    {

                        msModAst = lstPrePareAsts[i];
                        // compareChanged returns two strings, an UPDATE or "" and a message or "".
                        // Only the non-empty ones are kept, and messages are joined with "\r\n".
                        tempRes = this.compareChanged(msModAst, lstOriAsts);
                        if (!string.IsNullOrEmpty(tempRes[0])) lstUpdateSql.Add(tempRes[0]);
                        if (!string.IsNullOrEmpty(tempRes[1])) msgStr += string.IsNullOrEmpty(msgStr) ? tempRes[1] : "\r\n" + tempRes[1];
                    }
                    #endregion
                    //更新资产盘点表的变更标记
                    string sqlCh = "UPDATE ASM_C2 SET ASM_C2_100='1' WHERE ASM_C2_20 IN (" + toCodeList(assetCodes) + ")";
                    lstUpdateSql.Add(sqlCh);

                    int rowCount = 1;
                    if (lstUpdateSql.Count > 0) rowCount = DataAccessor.ExecuteNonQuery(lstUpdateSql);
                    if (rowCount > 0)
                    {
                        rs.resultNum = "1";
                        rs.resultMsg = "更新成功！";
                        rs.baseMeno1 = msgStr;
                    }
                    else
                    {
                        rs.resultNum = "-1";
                        rs.resultMsg = "操作失败！";
                        rs.baseMeno1 = msgStr;
                    }

                }
                else
                {
                    // With no prepared assets nothing is written, and success is still reported.
                    rs.resultNum = "1";
                    rs.resultMsg = "更新成功！";
                }

                lstPrePareAsts = null;
                lstOriAsts = null;
                msQuery = null;
            }
            catch (Exception ex)
            {
                rs.resultNum = "-990";
                rs.resultMsg = ex.Message;
            }
            return rs;
        }

        /// <summary>
        /// 比较两次检视的资产是否发生了变化
        /// </summary>
        /// <param name="msModAst"></param>
        /// <param name="lstOriAst"></param>
        /// <returns></returns>
        private List<string> compareChanged(MsModifyAst msModAst, List<MsModifyAst> lstOriAst)
        {
            // Takes the first element of lstOriAst with the same assetCode as msModAst and builds
            // at most one UPDATE of ASM_A1. A different assetName sets ASM_A1_50, and a different
            // userLoginName sets ASM_A1_390 to the id looked up by login name. Department and
            // user-name differences produce no SQL, only a message telling the user to use the
            // transfer procedure.
            List<string> tempRes = new List<string>();

            var query = from m in lstOriAst where m.assetCode == msModAst.assetCode select m;
            MsModifyAst msModifyAst = null;
            foreach (MsModifyAst ma in query)
            {
                msModifyAst = ma;
                break;
            }

            string sqlUpdate = "UPDATE ASM_A1 SET ";
            bool bUpdate = false;
            #region 资产名称
            if (msModAst.assetName != msModifyAst.assetName)
            {
                sqlUpdate += "ASM_A1_50='" + msModAst.assetName.Replace("'", "''") + "'";
                bUpdate = true;
            }
            #endregion
            #region 资产使用人
            string useUserId = "";
            if (msModAst.userLoginName != msModifyAst.userLoginName)
            {
                // The comma is needed only when the name clause has already been added.
                if (bUpdate) sqlUpdate += ",";
                useUserId = getUserIdByLoginName(msModAst.userLoginName);
                sqlUpdate += "ASM_A1_390='" + useUserId + "'";
                bUpdate = true;
            }
            #endregion

            #region 变更
            // With no changed field the SQL becomes "", which updateStockAst skips. If name and
            // login both changed, the result is UPDATE ASM_A1 SET ASM_A1_50='…',ASM_A1_390='…'
            // WHERE ASM_A1_10='<id>'.
            if (bUpdate) sqlUpdate += " WHERE ASM_A1_10='" + msModAst.assetId + "'";
            else sqlUpdate = "";

            string msg = "";
            string msgPost = "";
            if (msModAst.useDeptName != msModifyAst.useDeptName)
            {
                // Old values come from the lstOriAst element and new values from msModAst; msgPost
                // uses += so both differences end up in one sentence.
                msgPost = " 部门信息由【" + msModifyAst.useDeptName + "】变成了【" + msModAst.useDeptName + "】";
            }
            if (msModAst.useUserName != msModifyAst.useUserName)
            {
                msgPost += " 人员信息由【" + msModifyAst.useUserName + "】变成了【" + msModAst.useUserName + "】";
            }
            if (!string.IsNullOrEmpty(msgPost))
            {
                msg = "【" + msModAst.assetName + "】资产" + msgPost + "请走调拨程序";
            }
            tempRes.Add(sqlUpdate);
            tempRes.Add(msg);
            #endregion

            return tempRes;
        }

        /// <summary>
        /// 根据登陆名获取用户ID
        /// </summary>
        /// <param name="loginName"></param>
        /// <returns></returns>
        private string getUserIdByLoginName(string loginName)
        {
            // Returns "" when no V_USER row matches the login name.
            return getUserIdByLoginNameCore(loginName);
        }

        /// <summary>
        /// 将记录ID规范为整数文本
        /// </summary>
        private static string toId(string id)
        {
            // Trims the text and parses it as a 64-bit integer, then writes it back with the
            // invariant culture; for example, " 042 " becomes "42". Null throws
            // ArgumentNullException, non-numeric text throws FormatException and out-of-range
            // values throw OverflowException, so the SQL text is always a plain integer.
            if (id == null) throw new ArgumentNullException("id");
            return long.Parse(id.Trim()).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 将逗号分隔的记录ID列表规范为整数列表
        /// </summary>
        private static string toIdList(string ids)
        {
            if (ids == null) throw new ArgumentNullException("ids");
            // Each comma-separated part goes through toId, so "1, 2" becomes "1,2", while an empty
            // part such as in "1,,2" throws FormatException.
            return string.Join(",", ids.Split(',').Select(s => toId(s)));
        }

        /// <summary>
        /// 将数量规范为数字文本
        /// </summary>
        private static string toNumber(string value)
        {
            if (value == null) throw new ArgumentNullException("value");
            // The value is parsed with the current culture and written with the invariant one, so
            // the text placed in SQL always uses a period as decimal separator. Null and
            // non-numeric input throw.
            return double.Parse(value.Trim()).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 将逗号分隔的资产编码列表规范为带引号的文本列表
        /// </summary>
        private static string toCodeList(string codes)
        {
            if (codes == null) throw new ArgumentNullException("codes");
            // Each part is trimmed, one surrounding pair of single quotes is removed, inner quotes
            // are doubled and the result is wrapped in quotes. For example, "A1, 'B2'" gives
            // 'A1','B2' and O'K gives 'O''K'. An empty input yields the single item ''.
            return string.Join(",", codes.Split(',').Select(s => s.Trim()).Select(s => "'" + (s.Length > 1 && s.StartsWith("'") && s.EndsWith("'") ? s.Substring(1, s.Length - 2) : s).Replace("'", "''") + "'"));
        }

        private string getUserIdByLoginNameCore(string loginName)
        {
            string userId = "";
            // A null login name is searched as empty, and only the first row's USERID is returned.
            string sql = "SELECT USERID FROM V_USER WHERE LOGINNAME='" + (loginName ?? "").Replace("'", "''") + "'";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read() && null != reader[0])
                {
                    userId = reader["USERID"].ToString();
                }
            }
            return userId;
        }

        #region IStock 成员
        /// <summary>
        /// 获取批号实体
        /// </summary>
        /// <param name="batchId">批号记录ID</param>
        /// <returns></returns>
        public MsStock getBatchObject(string batchId)
        {
            // Loads the ASM_B8 batch row by id together with the builder's name from SYS_A1, then,
            // if a row was found, the ids of its ASM_C4 assets. It returns null when no batch
            // matches, and toId throws for a non-numeric id.
            MsStock stock = null;
            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(" SELECT ASM_B8_10, ASM_B8_20, ASM_B8_30, ASM_B8_40, ASM_B8_50, ASM_B8_60, ASM_B8_70, ASM_B8_80,  ");
                sb.Append(" U.SYS_A1_40 AS stockUserName FROM (ASM_B8 ");
                sb.Append(" LEFT JOIN SYS_A1 U ON U.SYS_A1_10=ASM_B8.ASM_B8_40)");
                sb.Append(" WHERE ASM_B8_10=").Append(toId(batchId));

                IDataReader ird = DataAccessor.ExecuteReader(sb.ToString());
                try
                {
                    // Each pass replaces stock, so if several rows came back the last one would
                    // win.
                    while (ird.Read())
                    {
                        stock = new MsStock();
                        stock.recId = ird["ASM_B8_10"].ToString();
                        stock.batchNumer = ird["ASM_B8_30"].ToString();
                        stock.buildUserId = ird["ASM_B8_40"].ToString();
                        stock.buildUserName = ird["stockUserName"].ToString();
                        stock.buildDt = ird["ASM_B8_50"].ToString();
                        stock.stockMemo = ird["ASM_B8_60"].ToString();
                        stock.batchEndDt = ird["ASM_B8_70"].ToString();

                    }
                    ird.Close();
                }
                finally
                {
                    if (ird != null) ird.Dispose();
                }


                //连接资产
                StringBuilder assetIdList = new StringBuilder();
                sb.Clear();
                if (!string.IsNullOrEmpty(batchId) && stock != null)
                {
                    // Rows whose ASM_C4_360 is '009003', the value compareAst writes into every
                    // ASM_C4 row it inserts, are left out. A null ASM_C4_360 is compared as '', so
                    // those rows are kept.
                    sb.Append(" SELECT ASM_C4_20 FROM ASM_C4 WHERE iif(IsNull(ASM_C4_360), '', ASM_C4_360)<>'009003' AND ASM_C4_10=" + toId(batchId));
                    ird = DataAccessor.ExecuteReader(sb.ToString());
                    try
                    {
                        while (ird.Read())
                        {
                            // Each non-empty id is prefixed with a comma and Trim(',') later
                            // strips the leading one; for example, ids 5 and 7 give ",5,7" and
                            // then "5,7".
                            assetIdList.Append(string.IsNullOrEmpty(ird["ASM_C4_20"].ToString()) ? ird["ASM_C4_20"].ToString() : "," + ird["ASM_C4_20"].ToString());

                        }
                        ird.Close();
                    }
                    finally
                    {
                        if (ird != null) ird.Dispose();
                    }

                    stock.assetIds = assetIdList.ToString().Trim(','); ;
                }
            }
            catch (Exception ex)
            {
                // Any exception is passed on to the caller.
                throw ex;
            }

            return stock;
        }

        /// <summary>
        /// 获取资产盘点数量
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public int getAssetStockNumber(string assetId)
        {
            int dCount = 0;
            // Reads ASM_A1_800 for the asset, with null as 0, and returns 0 when the asset does
            // not exist. Convert.ToInt32 rounds halves to even, so 2.5 gives 2 and 3.5 gives 4.
            string sqlCount = " SELECT iif(IsNull(ASM_A1_800), 0, ASM_A1_800)  AS pCOUNT FROM ASM_A1 WHERE ASM_A1_10=" + toId(assetId);
            using (IDataReader irdCount = DataAccessor.ExecuteReader(sqlCount))
            {
                while (irdCount.Read())
                {
                    double temp = Convert.ToDouble(irdCount["pCOUNT"].ToString());
                    dCount = Convert.ToInt32(temp);
                }
            }
            return dCount;
        }

        /// <summary>
        /// 获取批次业务的状态
        /// </summary>
        /// <param name="batId"></param>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public bool GetBatTypeDesc(string batId, string assetId)
        {
            // True only when at least one ASM_R8 link exists for the listed asset ids in the batch
            // and every link's ASM_R8_30 is "009001"; no links gives false. Bad ids throw from
            // toIdList or toId, because nothing is caught here.
            bool isTispDesc = true;
            StringBuilder sb = new StringBuilder();
            sb.Append("select ASM_R8_30 from ASM_R8 where ASM_R8_10 in (").Append(toIdList(assetId));
            sb.Append(") and ASM_R8_20=").Append(toId(batId));
            DataTable dt = DataAccessor.ExecuteDataSet(sb.ToString()).Tables[0];
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i][0].ToString() != "009001")
                    {
                        isTispDesc = false;
                        break;
                    }
                }
            }
            else
            {
                isTispDesc = false;
            }
            return isTispDesc;
        }

        /// <summary>
        /// 获取批次业务的状态
        /// </summary>
        /// <param name="batId"></param>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public bool GetBatTypeAdd(string batId, string assetId)
        {
            // Runs the same check against "009003". An empty batId or assetId skips the query and
            // returns true, and any exception, including a non-numeric id, returns false.
            bool isTispAdd = true;
            try
            {
                if (!string.IsNullOrEmpty(batId) && !string.IsNullOrEmpty(assetId))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("select ASM_R8_30 from ASM_R8 where ASM_R8_10 in (").Append(toIdList(assetId));
                    sb.Append(") and ASM_R8_20=").Append(toId(batId));
                    DataTable dt = DataAccessor.ExecuteDataSet(sb.ToString()).Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i][0].ToString() != "009003")
                            {
                                isTispAdd = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        isTispAdd = false;
                    }
                }
            }
            catch
            {
                isTispAdd = false;
            }
            return isTispAdd;
        }

        /// <summary>
        /// 获取客服端的excel文件
        /// </summary>
        /// <returns></returns>
        public string GetExcelClause()
        {
            // Returns the class's excelValue field as it stands.
            return excelValue;
        }

        /// <summary>
        /// 创建xml配置文件
        /// </summary>
        /// <param name="strConfigFileName"></param>
        /// <param name="fullpathFilename"></param>
        /// <param name="dicCode"></param>
        /// <param name="parentNode"></param>
        /// <returns></returns>
        public string WriteXMLFile(string strConfigFileName, string fullpathFilename, string dicCode, string parentNode)
        {
            // Rebuilds the file at fullpathFilename from scratch: any existing file is deleted,
            // and a skeleton document is created, saved and reloaded through Myxml. Each BAS_A1
            // entry whose code starts with dicCode is then inserted under parentNode, with a save
            // after every insert. The method returns strConfigFileName unchanged, not the full
            // path, and errors propagate.
            List<string> sysFlag = new List<string>();
            try
            {
                Myxml myConfig = new Myxml();
                myConfig.FillPath = fullpathFilename;
                // 删除文件
                if (File.Exists(fullpathFilename))
                {
                    File.Delete(fullpathFilename);
                }
                // 创建xml文档
                string xmlContent = "<?xml version='1.0' encoding='utf-8' ?>\r\n<!-- -->\r\n<CONFIG>\r\n<name>\r\n<key>dalradex</key>\r\n</name>\r\n</CONFIG>";
                myConfig.Create(xmlContent);
                myConfig.Save();
                myConfig.loadXML();
                //记录xml的值
                List<MsStockXml> lstStock = GetXmlConfigList(dicCode);
                foreach (MsStockXml item in lstStock)
                {
                    myConfig.Insert(parentNode, item.node, item.value);
                    myConfig.Save();
                }
            }
            catch
            {
                throw;
            }

            return strConfigFileName;
        }

        /// <summary>
        /// 获取字典表的值
        /// </summary>
        /// <param name="dicCode"></param>
        /// <returns></returns>
        private List<MsStockXml> GetXmlConfigList(string dicCode)
        {
            // LIKE with dicCode followed by % matches codes that begin with dicCode. BAS_A1_40
            // becomes the node name and BAS_A1_50 its value, in reader order.
            List<MsStockXml> lstStock = new List<MsStockXml>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT BAS_A1_40,BAS_A1_50 FROM BAS_A1 ");
            strSql.Append(" WHERE ");
            strSql.Append(" BAS_A1_30 LIKE '" + dicCode.Replace("'", "''") + "%'");

            using (IDataReader idr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (idr.Read())
                {
                    MsStockXml msStock = new MsStockXml();
                    msStock.node = idr["BAS_A1_40"].ToString();
                    msStock.value = idr["BAS_A1_50"].ToString();
                    lstStock.Add(msStock);
                }
            }
            strSql = null;
            return lstStock;
        }

        /// <summary>
        /// 实地盘点业务处理（实例） web
        /// </summary>
        /// <param name="stockRecId"></param>
        /// <param name="msStock"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public List<string> DealStockInfoWeb(string stockRecId, MsStock msStock, string userId)
        {
            // Returns two items, a result code and a message. An empty stockRecId gives "-999" at
            // once; otherwise ASM_B8_80 of the batch is set to userId first. A zero row count, as
            // for an unknown batch, stops with "-1" before dealStockData runs, and the final pair
            // is the code and message from dealStockData.
            List<string> resMsg = new List<string>();

            if (string.IsNullOrEmpty(stockRecId))
            {
                resMsg.Add("-999");
                resMsg.Add("保存操作失败:缺少必要参数!");
                return resMsg;
            }

            //保存过程记录更新
            string sql = "UPDATE ASM_B8 SET ASM_B8_80='" + (userId ?? "").Replace("'", "''") + "' WHERE ASM_B8_10='" + stockRecId.Replace("'", "''") + "'";
            int rowCount = DataAccessor.ExecuteNonQuery(sql);

            if (!(rowCount > 0))
            {
                resMsg.Add("-1");
                resMsg.Add("操作失败:服务器忙,请稍后再试!");
                return resMsg;
            }

            //业务处理
            MsResult dealResult = this.dealStockData(stockRecId, msStock);


            resMsg.Clear();
            resMsg.Add(dealResult.resultNum);
            resMsg.Add(dealResult.resultMsg);
            return resMsg;
        }



        /// <summary>
        /// 删除盘点表和删除资产批次表
        /// </summary>
        /// <param name="batchIds"></param>
        /// <returns></returns>
        public bool deleteStockByRecID(string batchIds)
        {
            bool bRes = false;
            if (string.IsNullOrEmpty(batchIds))
            {
                return false;
            }
            // An empty input returns false above; a non-numeric id throws here before any
            // statement is built.
            batchIds = toIdList(batchIds);
            StringBuilder strSql=new StringBuilder();

            List<string> lstCrConSql = new List<string>();
            //指定批次来紧急处理，其他操作基本不用受这些影响
            strSql.Append(" UPDATE ASM_A1 SET ASM_A1_330='051000' WHERE ASM_A1_10 IN ");
            strSql.Append(" (SELECT ASM_C4_20 FROM ASM_C4 WHERE ASM_C4_10 in (" + batchIds + "))");
            lstCrConSql.Add(strSql.ToString());

            strSql.Clear();
            //删除资产批次详细表
            strSql.Append("delete ASM_C4  where ASM_C4_10 in (" + batchIds + ")");
            lstCrConSql.Add(strSql.ToString());

            strSql.Clear();
            //删除资产批次主表
            strSql.Append("delete ASM_B8  where ASM_B8_10 in(" + batchIds + ")");
            lstCrConSql.Add(strSql.ToString());
            
            strSql.Clear();
            // ASM_R13 rows are matched on ASM_R13_20, the same column delStockBatchInUnion uses
            // for individual batch ids.
            strSql.Append("delete ASM_R13  where ASM_R13_20 in(" + batchIds + ")");
            lstCrConSql.Add(strSql.ToString());

            int effCount = DataAccessor.ExecuteNonQuery(lstCrConSql);
            // The result is true when the count returned for the four statements is positive.
            if (effCount > 0)
            {
                bRes = true;
            }
            strSql = null;
            lstCrConSql = null;
            return bRes;
        }

        /// <summary>
        /// 取消合并后解除关系
        /// </summary>
        /// <param name="stockRecId">具体批次号</param>
        /// <param name="unionBatchId">合并后的批次号</param>
        /// <returns></returns>
        public bool delStockBatchInUnion(string stockRecId, string unionBatchId)
        {
            // Removes the asm_r13 rows that link unionBatchId (asm_r13_10) to each batch listed in
            // stockRecId (asm_r13_20). It returns false at once when either argument is empty, and
            // otherwise true only if at least one row was deleted.
            bool ires = false;
            if (string.IsNullOrEmpty(stockRecId) || string.IsNullOrEmpty(unionBatchId))
            {
                return false;
            }
            List<string> lstSql = new List<string>();
            string sql = "delete asm_r13 where asm_r13_10=" + toId(unionBatchId) + " and asm_r13_20 in (" + toIdList(stockRecId) + ")";
            int rowCount = DataAccessor.ExecuteNonQuery(sql);
            if (rowCount > 0)
            {
                ires = true;
            }
            return ires;
        }
        #endregion
    }
}
