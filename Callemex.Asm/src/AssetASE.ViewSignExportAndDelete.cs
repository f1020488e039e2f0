/*
 * Renders one asset's view or print-card fields as HTML tables, exports asset lists as
 * spreadsheet-style HTML, and builds delimited print strings. It also changes status, splits
 * multi-quantity assets, soft-deletes assets and keeps backup/expand records in ASM_A1 and ASM_R1.
 * Most readers follow the same steps: GetColumnsByWhereStr picks the dictionary columns flagged
 * for a use, BuilderSqlString turns them into a SELECT, a WHERE clause is appended and
 * DataAccessor runs it. List queries are limited either to the login user's department set from
 * getAllSubUserByDeptId or to a menu right clause from SysRightInterface. Quoted values pass
 * through EscapeSqlLiteral, and comma-separated Id lists pass through NormalizeIdList before they
 * go into IN clauses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Callemex.Utils;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    public partial class AssetASE : IAsset
    {

        #region 常用的内部方法
        /// <summary>
        /// 转义 SQL 字符串常量中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil. A null value stays null, and C# concatenation then adds
            // nothing between the quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 规范化以逗号分隔的资产Id串(每项须为整数)
        /// </summary>
        /// <param name="ids">原始Id串</param>
        /// <returns>规范化后的Id串</returns>
        private static string NormalizeIdList(string ids)
        {
            // Null or empty input is returned unchanged without parsing. DeleteAssets and
            // DeleteSign reject empty lists before they get here.
            if (string.IsNullOrEmpty(ids))
                return ids;
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                // Each item is trimmed, parsed as a long with the invariant culture and written
                // back, so " 12, 007" becomes "12,7". NumberStyles.Integer allows surrounding
                // spaces and a leading sign. An empty item, such as from a trailing comma in
                // "1,2,", throws FormatException. A value beyond long's range throws
                // OverflowException.
                parts[i] = long.Parse(parts[i].Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            // The rejoined text holds only integers and commas, which lets callers put it directly
            // inside an IN (...) clause.
            return string.Join(",", parts);
        }

        /// <summary>
        /// 设置 资产视图显示属性
        /// </summary>
        /// <param name="sb">输出显示拼接串</param>
        /// <param name="assetId">资产Id</param>
        public void GetAssetViewInfo(ref System.Text.StringBuilder sb, string assetId)
        {
            System.Data.DataSet ds = new DataSet();
            List<MsAssetDict> assetViewShows = new List<MsAssetDict>();
            // Uses the same dictionary filter as GetViewPageLabelInfo, so this view shows the
            // fields that method reports as labels.
            assetViewShows = GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_100='1'");
            string onceSql = BuilderSqlString(assetViewShows);
            StringBuilder str = new StringBuilder();
            // BuilderSqlString yields a SELECT with no WHERE, so the asset filter is appended
            // here.
            str.Append(onceSql).Append(" where ASM_A1_10='" + EscapeSqlLiteral(assetId) + "' ");
            ds = Callemex.Utils.DataAccessor.ExecuteDataSet(str.ToString());
            // The caller's builder is replaced only when the query returns a DataSet. Because sb
            // is passed by ref, the caller then holds the new instance, and any text it had before
            // is discarded.
            if (ds != null)
            {
                sb = new System.Text.StringBuilder();
                sb.Append("<table id=\"viewTable\" class=\"tableborder\" runat=\"server\" ");
                sb.Append(" cellpadding=\"0\" cellspacing=\"0\" width=\"98%\" align=\"center\">");
                // Fields are laid out two per row. With 3 fields: i=0 opens a row, i=1 closes it,
                // and i=2 is even and last, so it gets a row of its own padded with blank cells.
                // With 0 fields only an empty table is written.
                for (int i = 0; i < assetViewShows.Count; i++)
                {
                    // An even index that is also the last one has no partner, so its row is
                    // completed with a blank label cell and a blank value cell.
                    if (i % 2 == 0 && i == assetViewShows.Count - 1)
                    {
                        //显示批量排列主体单个字段的单行
                        sb.Append("<tr>");
                        sb.Append(GetShowInfo(assetViewShows, ds, i));
                        sb.Append("<td class=\"pformleft\" width=\"10%\" align=\"right\">&nbsp;</td>");
                        sb.Append("<td runat=\"server\" class=\"pformrightline\" width=\"40%\">&nbsp;</td>");
                        sb.Append("</tr>");
                    }
                    else
                    {
                        // Even indexes open a row with the first field of a pair.
                        if (i == 0 || i % 2 == 0)
                        {
                            sb.Append("<tr>");
                            sb.Append(GetShowInfo(assetViewShows, ds, i));
                        }
                        else
                        {
                            // Odd indexes add the second field of a pair and close the row opened
                            // by the previous even index.
                            sb.Append(GetShowInfo(assetViewShows, ds, i));
                            sb.Append("</tr>");
                        }
                    }
                }
                sb.Append("</table>");
            }
        }

        /// <summary>
        /// 获取 资产卡片(打印前相应的杂项属性信息)
        /// </summary>
        /// <param name="sb">拼接串</param>
        /// <param name="assetId">资产Id</param>
        public void GetPrintCardViewInfo(ref System.Text.StringBuilder sb, string assetId)
        {
            System.Data.DataSet ds = new DataSet();
            List<MsAssetDict> mastDictColumns = new List<MsAssetDict>();
            // Selects the ASM_A1 dictionary columns flagged in DIC_B1_280 for the print card, in
            // the order GetColumnsByWhereStr returns them.
            mastDictColumns = GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_280='1'");
            string onceSql = BuilderSqlString(mastDictColumns);
            StringBuilder str = new StringBuilder();
            str.Append(onceSql).Append(" where ASM_A1_10='" + EscapeSqlLiteral(assetId) + "' ");
            ds = Callemex.Utils.DataAccessor.ExecuteDataSet(str.ToString());

            if (ds != null)
            {
                // As in GetAssetViewInfo, the ref builder is replaced only when a DataSet comes
                // back.
                sb = new System.Text.StringBuilder();
                sb.Append("<table cellSpacing=\"5\" cellPadding=\"0\" width=\"70%\" align=\"center\"> ");
                for (int i = 0; i < mastDictColumns.Count; i++)
                {
                    //只显示2列,当第n列不能被2整除则添加相应的tr..
                    if (i % 2 == 0)
                    {
                        sb.Append("<tr>");
                        // The label cell shows the column's chineseName followed by a colon.
                        // GetShowName supplies the value taken from ds.
                        sb.Append("<td align=\"left\" width=\"7%\"><nobr><strong>").Append(mastDictColumns[i].chineseName).Append(":</strong></td>");
                        sb.Append("<td class=\"td_title_M\" align=\"left\" width=\"40%\">");
                        sb.Append(GetShowName(mastDictColumns[i], ds));
                        sb.Append("</td>");
                    }
                    else
                    {
                        // The second field of a pair uses narrower label and wider value widths,
                        // then closes the row.
                        sb.Append("<td align=\"left\" width=\"5%\"><nobr><strong>").Append(mastDictColumns[i].chineseName).Append(":</strong></td>");
                        sb.Append("<td class=\"td_title_M\" width=\"50%\">");
                        sb.Append(GetShowName(mastDictColumns[i], ds));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    // This check runs after the even branch, so a final unpaired field already has
                    // its row open. Here it gets two blank cells and the closing tag. For 5
                    // fields, i=4 opens a row and is padded here.
                    if (i % 2 == 0 && i == mastDictColumns.Count - 1)
                    {
                        sb.Append("<td align=\"left\" width=\"5%\">&nbsp;</td>");
                        sb.Append("<td width=\"50%\">&nbsp;</td>");
                        sb.Append("</tr>");
                    }
                }
                sb.Append("</table>");
            }
        }

        #endregion


        #region 资产备份
        /// <summary>
        /// 保存资产备份信息
        /// </summary>
        /// <param name="mainAstId">主资产Id</param>
        /// <param name="keyAstIds">备份资产Id</param>
        public Callemex.Message.MsResult SaveSignInfo(string mainAstId, string keyAstIds)
        {
            Callemex.Message.MsResult msg = new Callemex.Message.MsResult();
            // Both Ids are required. A missing one returns resultNum -999 without touching the
            // database.
            if (string.IsNullOrEmpty(mainAstId) || string.IsNullOrEmpty(keyAstIds))
            {
                msg.resultNum = "-999";
                msg.resultMsg = "操作失败:缺少必要参数!";
                return msg;
            }
            // buildSign does the saving, and its result is returned as is.
            msg = buildSign(mainAstId, keyAstIds);
            return msg;
        }

        /// <summary>
        /// 保存资产扩充信息
        /// </summary>
        /// <param name="mainAstId">主资产编号</param>
        /// <param name="keyAstIds">要扩充的资产Id</param>
        /// <returns></returns>
        public Callemex.Message.MsResult SaveExpandInfo(string mainAstId, string keyAstIds)
        {
            Callemex.Message.MsResult msg = new Callemex.Message.MsResult();
            // Same guard as SaveSignInfo: either Id missing gives -999.
            if (string.IsNullOrEmpty(mainAstId) || string.IsNullOrEmpty(keyAstIds))
            {
                msg.resultNum = "-999";
                msg.resultMsg = "操作失败:缺少必要参数!";
                return msg;
            }
            // expandAsset does the work and its MsResult is passed straight back.
            msg = expandAsset(mainAstId, keyAstIds);
            return msg;
        }

        /// <summary>
        /// 设置 批量获取特定查询条件下的所有资产Id
        /// </summary>
        /// <param name="msQuery">查询条件</param>
        /// <returns></returns>
        public string GetAllAstIds(Callemex.Message.MsQuery msQuery)
        {
            string astIds = "";
            string sql = "";

            // The login user's department decides which assets are visible.
            Callemex.Message.LoginUser msLogin = Callemex.Utils.Common.MsLoginUser;
            string deptId = msLogin.DeptId;
            string deptIds = getAllSubUserByDeptId(deptId);
            if (string.IsNullOrEmpty(deptIds))
            {
                // When no departments come back, "0" keeps the IN list valid, so the query still
                // runs instead of failing on an empty IN ().
                deptIds = "0";
            }
            // The clause ends after the IN list, so whatever dealQueryClause returns is appended
            // directly and must start with its own connector or be empty.
            string queryClause = " 1=1 AND ASM_A1_570='0' AND ASM_A1_160 IN (" + deptIds + ") ";

            //拼接查询条件
            queryClause += dealQueryClause(msQuery);

            // Ascending Id order makes the joined string sorted by Id.
            sql = "SELECT ASM_A1_10 AS ASTID FROM ASM_A1 WHERE" + queryClause + " ORDER BY ASM_A1_10 ASC";
            //判断拼接所有Ids
            string tempastId = "";

            using (IDataReader dr = Callemex.Utils.DataAccessor.ExecuteReader(sql))
            {
                while (dr.Read())
                {
                    tempastId = dr["ASTID"].ToString();
                    // Builds a comma list without a leading comma: rows 3, 5, 9 give "3,5,9", and
                    // no rows give "". This is the shape NormalizeIdList accepts.
                    astIds += (string.IsNullOrEmpty(astIds) ? tempastId : "," + tempastId);
                }
            }
            msLogin = null;
            return astIds;
        }

        /// <summary>
        /// 获取 备份主资产的所有备份从资产
        /// </summary>
        /// <param name="mainAstId"></param>
        /// <returns></returns>
        public System.Data.DataSet GetExpSignAstsByMain(string mainAstId)
        {
            // Delegates entirely to getExpSignAsts.
            return getExpSignAsts(mainAstId);
        }
        /// <summary>
        /// 判断 资产是否有图片
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public bool IsHasImage(string assetId)
        {
            bool isHasImage = false;
            // An empty Id answers false without a query.
            if (string.IsNullOrEmpty(assetId))
                return isHasImage;
            string sql= "SELECT ASM_A1_10,ASM_A1_40 FROM ASM_A1 WHERE ASM_A1_10='" + EscapeSqlLiteral(assetId) + "'";
            int fileLength = 0;

            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(sql))
            {
                // Only the first matching row is read. An unknown Id leaves fileLength at 0, so
                // the answer is false.
                if (reader.Read() && null != reader[0])
                {
                    // Presence is judged by the length of the column's text form. DBNull renders
                    // as "", so a null ASM_A1_40 counts as no image.
                    fileLength = reader["ASM_A1_40"].ToString().Length;
                }
            }
            isHasImage = (fileLength > 0) ? true : false;
            return isHasImage;
        }
        /// <summary>
        /// 获取 已备份的资产编码
        /// </summary>
        /// <returns></returns>
        public string GetExpSignAstIds()
        {
            string astIds = "";
            string sql = "";
            //判断拼接所有Ids
            string tempastId = "";
            // Reads every ASM_R1_20 with no filter or ordering, so an Id that appears in several
            // ASM_R1 rows appears several times in the result.
            sql = "SELECT ASM_R1_20 AS ASTID FROM ASM_R1";
            using (IDataReader dr = Callemex.Utils.DataAccessor.ExecuteReader(sql))
            {
                while (dr.Read())
                {
                    tempastId = dr["ASTID"].ToString();
                    // Same comma joining as GetAllAstIds: no leading comma, and "" when ASM_R1 is
                    // empty.
                    astIds += (string.IsNullOrEmpty(astIds) ? tempastId : "," + tempastId);
                }
            } 
            return astIds;
        }
        #endregion        
        #region 资产操作(审批、删除等)

        /// <summary>
        /// 获取 输出资产一览表资产记录
        /// </summary>
        /// <param name="msQuery">数据接口协议类</param>
        public System.Data.DataSet GetOutPutAsts(Callemex.Message.MsQuery msQuery)
        {
            //添加查询条件
            Callemex.Message.LoginUser msLogin = Callemex.Utils.Common.MsLoginUser;
            // Department scoping mirrors GetAllAstIds, including the "0" fallback for an empty
            // department set.
            string deptId = msLogin.DeptId;
            string deptIds = getAllSubUserByDeptId(deptId);
            if (string.IsNullOrEmpty(deptIds))
            {
                deptIds = "0";
            }
            // ASM_A1_70='0' leaves out rows that DeleteAssets and DeleteSign have flagged in
            // ASM_A1_70.
            string queryClause = " 1=1 AND ASM_A1_70='0' AND ASM_A1_160 IN (" + deptIds + ") ";
            queryClause += dealQueryClause(msQuery);
            StringBuilder str = new StringBuilder();
            // Each code column is returned next to its looked-up name under a fixed alias. Callers
            // read the result by these alias names.
            str.Append("SELECT ASM_A1_10 AS ASTID,ASM_A1_20 AS ASTCODE,ASM_A1_30 AS ASTORICODE,ASM_A1_40 AS FLOWNO,ASM_A1_50 AS ASTNAME,");
            str.Append("ASM_A1_60 AS CONFIGTYPE,B.BAS_A1_40 AS CONFIGTYPENAME,ASM_A1_70 AS ASTTYPE,C.BAS_A1_40 AS ASTTYPENAME,");
            str.Append("ASM_A1_80 AS BIGTYPE,D.DIC_A4_40 AS BIGTYPENAME,ASM_A1_90 AS MIDTYPE,E.DIC_A4_40 AS MIDTYPENAME,");
            str.Append("ASM_A1_100 AS SMALLTYPE,F.DIC_A4_40 AS SMALLTYPENAME,ASM_A1_110 AS CHARTYPE,G.DIC_A4_40 AS CHARTYPENAME,");
            // The CASE expressions show '1' as the yes text and every other value, including null,
            // as the no text.
            str.Append("ASM_A1_120 AS ASTSTATUS,H.BAS_A1_40 AS ASTSTATUSDESC,ASM_A1_140= CASE ASM_A1_140 WHEN '1' THEN '是' ELSE '否' END,");
            str.Append("ASM_A1_150= CASE ASM_A1_150 WHEN '1' THEN '是' ELSE '否' END,ASM_A1_160 ADMINDEPTID,Q.DEPTNAME AS ADMINDEPTNAME,");
            str.Append("ASM_A1_170 AS ADDMODE,R.BAS_A1_40 AS ADDDESC,ASM_A1_180 AS EXITMODE,I.BAS_A1_40 AS EXITDESC,ASM_A1_190 AS BRAND,");
            str.Append("ASM_A1_200 AS STANDARD,ASM_A1_210 AS MODELNO,ASM_A1_220 AS SERIALNO,ASM_A1_230 AS OPERSYS,J.BAS_A1_40 AS OPERSYSNAME,");
            str.Append("ASM_A1_240 AS SYSSERIALNO,ASM_A1_250 AS MEASUREUNIT,K.BAS_A1_40 AS MEASUREUNITDESC,ASM_A1_260 AS DEPADDRID,");
            str.Append("L.DIC_A5_40 AS ADDRESSNAME,ASM_A1_270 AS ORIWORTH,ASM_A1_280 AS WORTHDESC,ASM_A1_290 AS INSDT,");
            str.Append("ASM_A1_300 INSUSERID,M.USERNAME AS INSUSERNAME,ASM_A1_310= CASE ASM_A1_310 WHEN '1' THEN '验收通过' ELSE '验收未通过' END,");
            str.Append("ASM_A1_320 AS GUARANTEEYEAR,ASM_A1_330 AS GUARANTEECLAUSE,ASM_A1_340 AS FACTCODE,ASM_A1_350 AS FACTNAME,");
            str.Append("ASM_A1_360 AS SUPPLIERID,N.PVD_A1_20 AS SUPPLIERNAME,ASM_A1_370 AS USEYEAR,ASM_A1_380 AS USEDEPTID,");
            str.Append("ASM_A1_390 AS USEUSERID,O.USERNAME AS USESUERNAME,O.DEPTNAME AS USEDEPTNAME,ASM_A1_400 AS DRAWDT,ASM_A1_410 AS INTPORTCODE,");
            str.Append("ASM_A1_420 AS OUTPORTCODE,ASM_A1_430 AS IPADDRESS,ASM_A1_440 SWITCHPORT,ASM_A1_450 AS CORENAME,");
            str.Append("ASM_A1_460 AS MAPADDRESS,ASM_A1_470 AS MEMO,ASM_A1_490 AS OPERUSERID,P.USERNAME AS OPERUSERNAME,");
            str.Append("ASM_A1_500 AS ADDDT,ASM_A1_510 AS MODIFYDT,ASM_A1_520 AS MEMO1,ASM_A1_530 AS MEMO2,ASM_A1_540 AS MEMO3,");
            str.Append("ASM_A1_550 AS MEMO4,ASM_A1_560 AS MEMO5 ");
            str.Append("FROM ASM_A1 ");
            // LEFT JOINs keep an asset even when a code has no lookup row; its name column is then
            // null. BAS_A1, DIC_A4 and V_USER are joined several times under different aliases,
            // one for each code column they resolve.
            str.Append("LEFT JOIN BAS_A1 B ON ASM_A1_60=B.BAS_A1_30 ");
            str.Append("LEFT JOIN BAS_A1 C ON ASM_A1_70=C.BAS_A1_30 ");
            str.Append("LEFT JOIN DIC_A4 D ON ASM_A1_80=D.DIC_A4_10 ");
            str.Append("LEFT JOIN DIC_A4 E ON ASM_A1_90=E.DIC_A4_10 ");
            str.Append("LEFT JOIN DIC_A4 F ON ASM_A1_100=F.DIC_A4_10 ");
            str.Append("LEFT JOIN DIC_A4 G ON ASM_A1_110=G.DIC_A4_10 ");
            str.Append("LEFT JOIN BAS_A1 H ON ASM_A1_120=H.BAS_A1_30 ");
            str.Append("LEFT JOIN BAS_A1 R ON ASM_A1_170=R.BAS_A1_30 ");
            str.Append("LEFT JOIN BAS_A1 I ON ASM_A1_180=I.BAS_A1_30 ");
            str.Append("LEFT JOIN BAS_A1 J ON ASM_A1_230=J.BAS_A1_30 ");
            str.Append("LEFT JOIN BAS_A1 K ON ASM_A1_250=K.BAS_A1_30 ");
            str.Append("LEFT JOIN DIC_A5 L ON ASM_A1_260=L.DIC_A5_10 ");
            str.Append("LEFT JOIN V_USER M ON ASM_A1_300=M.USERID ");
            str.Append("LEFT JOIN PVD_A1 N ON ASM_A1_360=N.PVD_A1_10 ");
            str.Append("LEFT JOIN V_UDP O ON ASM_A1_390=O.USERID ");
            str.Append("LEFT JOIN V_USER P ON ASM_A1_490=P.USERID ");
            str.Append("LEFT JOIN V_DEPT Q ON ASM_A1_160=Q.DEPTID ");
            // No paging is applied, so every matching asset is loaded into the DataSet.
            str.Append("WHERE ").Append(queryClause).Append(" ORDER BY ASM_A1_10 ASC");
            System.Data.DataSet ds = Callemex.Utils.DataAccessor.ExecuteDataSet(str.ToString());

            msLogin = null;
            str = null;
            return ds;
        }
        /// <summary>
        /// 更改 资产的状态
        /// </summary>
        /// <param name="assetId">资产记Id</param>
        /// <param name="status">要更改的状态值</param>
        public Callemex.Message.MsResult UpdateAssetStatus(string assetId, string status)
        {
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            try
            {
                StringBuilder sb = new StringBuilder();
                // Both values are quoted literals, so the status is written as text into
                // ASM_A1_120.
                sb.Append("update ASM_A1 set ASM_A1_120 = '" + EscapeSqlLiteral(status) + "' where ASM_A1_10='" + EscapeSqlLiteral(assetId) + "'");
                int ret = Callemex.Utils.DataAccessor.ExecuteNonQuery(sb.ToString());
                // A match returns the asset Id as resultNum. No affected row, e.g. an unknown Id,
                // gives -1.
                if (ret > 0)
                {
                    msResult.resultNum = assetId;
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes resultNum -990 with the exception text instead of
                // propagating.
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        /// <summary>
        /// 设置 资产的拆分操作
        /// </summary>
        /// <param name="assetId">资产Id</param>
        /// <returns>返回操作的结果</returns>
        public Callemex.Message.MsResult SplitAsset(string assetId)
        {
            Callemex.Asm.Message.MsAsset msAsset = new Callemex.Asm.Message.MsAsset();
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            //获取登陆用户对象
            Callemex.Message.LoginUser msLogin = Callemex.Utils.Common.MsLoginUser;
            //获取资产对象
            msAsset = getAssetObject(assetId);
            if (null != msAsset)
            {
                // The quantity text is read as a double and then converted to int. Convert.ToInt32
                // rounds halves to even, so "2.5" gives 2 and "3.5" gives 4. Non-numeric text
                // throws, and this method does not catch it.
                double counts = System.Convert.ToDouble(msAsset.quantity);
                int count = System.Convert.ToInt32(counts);
                // Only a quantity above 1 is split. Quantity 3 creates three new one-unit assets.
                if (count > 1)
                {
                    for (int i = 0; i < count; i++)
                    {
                        // The same msAsset object is reused in every iteration: it is set to
                        // quantity 1, dic4 "0" and a blank code, then passed to addnewAsset.
                        // addnewAsset's resultNum is used as the new asset's Id.
                        msAsset.quantity = "1";
                        msAsset.dic4 = "0";
                        msAsset.assetCode = "";
                        msResult = addnewAsset(msAsset, msLogin, "");

                        //更新入库资产图片信息
                        try
                        {
                            // The image is re-read from the original asset in every iteration,
                            // which only works while that asset still exists.
                            string imageSql = " SELECT ASM_A1_40 FROM ASM_A1 WHERE ASM_A1_10='" + EscapeSqlLiteral(assetId) + "'";
                            byte[] imageBytes = null;
                            using (IDataReader dr = Callemex.Utils.DataAccessor.ExecuteReader(imageSql))
                            {
                                if (dr.Read())
                                {
                                    // The cast needs a byte array. A null image raises
                                    // InvalidCastException, which the catch below absorbs, so the
                                    // new asset keeps no image.
                                    imageBytes = (byte[])dr["ASM_A1_40"];
                                }
                            }
                            StringBuilder sbUpDate = new StringBuilder();
                            sbUpDate.Append(" UPDATE ASM_A1 SET ASM_A1_40=@sContent ");
                            // The new Id from addnewAsset is appended unquoted, and the image goes
                            // in through a binary parameter instead of the SQL text.
                            sbUpDate.Append(" WHERE ASM_A1_10=" + msResult.resultNum);
                            IDataParameter paraContentImage = Callemex.Utils.DataAccessor.GetDataParameter("sContent", DataType.Binary);
                            paraContentImage.Value = imageBytes;
                            IDataParameter[] iParaContentImages = new IDataParameter[] { paraContentImage };
                            Callemex.Utils.DataAccessor.ExecuteNonQuery(sbUpDate.ToString(), iParaContentImages);
                        }
                        catch { ;}

                        // Attachments are copied from the original asset to the new one.
                        saveAttcheFile(msResult.resultNum, assetId);
                    }
                    //删除原资产
                    Delete(assetId);
                }
                else
                {
                    // Quantities of 1 or less return resultNum "0" with a message and change
                    // nothing.
                    msResult.resultNum = "0";
                    msResult.resultMsg = "资产的数量小于或等于1,不需要再拆分!";
                }
            }
            return msResult;
        }

        /// <summary>
        /// 设置 资产导出生成Excel所需要的拼接串与记录
        /// </summary>
        /// <param name="sb">生成Excel 表格视图显示拼接串</param>
        /// <param name="msQuery">数据接口协议类</param>
        /// <param name="operType">按钮类型</param>
        public void OutAstsExcel(ref System.Text.StringBuilder sb, Callemex.Message.MsQuery msQuery, string operType)
        {
            // Writes markup from <body> onward. The closing body and html tags are added only when
            // the query returns a table.
            sb.Append("<body link=blue vlink=purple>");
            sb.Append(" <table x:str border=0 cellpadding=0 cellspacing=0 width=780 style='border-collapse:collapse;table-layout:fixed;width:780pt'>\n");
            //标题层
            sb.Append("<tr height=19 style='height:14.25pt'>");
            List<MsAssetDict> dicts = new List<MsAssetDict>();
            // The columns flagged in DIC_B1_110 make up both the header row and the SELECT, so
            // headers and data cells stay in the same order.
            dicts = GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_110='1'");
            for (int i = 0; i < dicts.Count; i++)
            {
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dicts[i].chineseName);
                sb.Append("</td>");
            }
            sb.Append("</tr>\n");

            string sql = BuilderSqlString(dicts);
            System.Data.DataSet ds = new DataSet();
            // GetExcelAssetInfo adds the rights filter, the deleted-row filter and the user's
            // query conditions to this SELECT.
            ds = GetExcelAssetInfo(operType, msQuery, sql);
            if (ds.Tables.Count > 0)
            {
                System.Data.DataTable dt = ds.Tables[0];
                int intRow = dt.Rows.Count;
                for (int i = 0; i < intRow; i++)
                {
                    System.Data.DataRow rows = dt.Rows[i];
                    sb.Append("<tr height=19 style='height:14.25pt'>");
                    for (int j = 0; j < dicts.Count; j++)
                    {
                        sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                        // The row is indexed by columnDisplayName when one is set, otherwise by
                        // engName. The chosen name must exist as a result column, or the DataRow
                        // indexer throws.
                        if (!string.IsNullOrEmpty(dicts[j].columnDisplayName))
                        {
                            sb.Append(rows[dicts[j].columnDisplayName].ToString());
                        }
                        else
                        {
                            sb.Append(rows[dicts[j].engName].ToString());
                        }
                        sb.Append("</td>");
                    }
                    sb.Append("</tr>\n");
                }
                sb.Append("</table>");
                sb.Append("</body>");
                sb.Append("</html>\n");
            }
        }

        /// <summary>
        /// 资产输出Excel 拼接串
        /// </summary>
        /// <param name="sb">输出Excel拼接串</param>
        /// <param name="dSet">要输出的记录集</param>
        public void OutAstsExcel(ref System.Text.StringBuilder sb, System.Data.DataSet dSet)
        {
            // This overload exports a DataSet the caller has already loaded instead of running a
            // query.
            sb.Append("<body link=blue vlink=purple>");
            sb.Append(" <table x:str border=0 cellpadding=0 cellspacing=0 width=780 style='border-collapse:collapse;table-layout:fixed;width:780pt'>\n");
            //标题层
            sb.Append("<tr height=19 style='height:14.25pt'>");

            List<MsAssetDict> dicts = new List<MsAssetDict>();
            // All ASM_A1 dictionary entries are loaded so that isLoadColumn can decide which
            // DataSet columns to export and getChineseName can caption them.
            dicts = GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' ");

            // Header cells, data rows and closing tags are written only when dSet holds at least
            // one table.
            if (dSet != null && dSet.Tables.Count > 0)
            {
                for (int i = 0; i < dSet.Tables[0].Columns.Count; i++)
                {
                    if (isLoadColumn(dicts, dSet.Tables[0].Columns[i].ColumnName))
                    {
                        sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                        sb.Append(getChineseName(dicts, dSet.Tables[0].Columns[i].ColumnName));
                        sb.Append("</td>");
                    }
                }
                sb.Append("</tr>\n");

                System.Data.DataTable dt = dSet.Tables[0];
                int intRow = dt.Rows.Count;
                for (int i = 0; i < intRow; i++)
                {
                    System.Data.DataRow rows = dt.Rows[i];
                    sb.Append("<tr height=19 style='height:14.25pt'>");
                    for (int j = 0; j < dSet.Tables[0].Columns.Count; j++)
                    {
                        // The same isLoadColumn test used for the headers is applied here, so each
                        // data row has as many cells as the header row, in the same order.
                        if (isLoadColumn(dicts, dSet.Tables[0].Columns[j].ColumnName))
                        {
                            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                            sb.Append(rows[dSet.Tables[0].Columns[j].ColumnName].ToString());

                            sb.Append("</td>");
                        }
                    }
                    sb.Append("</tr>\n");
                }
                sb.Append("</table>");
                sb.Append("</body>");
                sb.Append("</html>\n");
            }
        }

        /// <summary>
        /// 获取登陆权限部门下EXCEL 查询记录集
        /// </summary>
        /// <param name="operType">按钮类型</param>
        /// <param name="msAstQuery">数据接口协议类</param>
        /// <param name="sql">要查询的语句</param>
        /// <returns>返回Excel 查询记录集</returns>
        public System.Data.DataSet GetExcelAssetInfo(string operType, Callemex.Message.MsQuery msAstQuery, string sql)
        {
            Callemex.Interface.SysRightInterface sysRight = new Interface.SysRightInterface();
            Callemex.Interface.WorkFlowInterface wfInterface = new Interface.WorkFlowInterface();
            System.Data.DataSet ds = new DataSet();
            string queryClause = " 1=1 ";
            //获取登陆用户对象
            Callemex.Message.LoginUser msLogin = Callemex.Utils.Common.MsLoginUser;
            // operType "15" and "99" skip the menu rights check and only exclude rows flagged in
            // ASM_A1_70.
            if (operType != "15" && operType != "99")
            {
                //获取权限串
                string rightWhereClause = sysRight.SysMenuDataRight(msLogin, msAstQuery.menuId, "1");
                if (!string.IsNullOrEmpty(rightWhereClause))
                {
                    if (rightWhereClause == "admin")
                    {
                        queryClause += " AND ASM_A1_70='0'";
                    }
                    else
                    {
                        queryClause += " AND ASM_A1_70='0' and " + rightWhereClause;
                    }
                }
                else
                {
                    // With no rights fragment, the filter on Id 0 replaces all rights conditions
                    // and leaves only an asset with Id 0.
                    queryClause += " AND ASM_A1_10 = 0";
                }
            }
            else
            {
                queryClause += " AND ASM_A1_70='0'";
            }
            queryClause += dealQueryClause(msAstQuery);

            StringBuilder str = new StringBuilder();
            // The SELECT from BuilderSqlString has no WHERE of its own, so the combined clause is
            // appended here.
            str.Append(sql).Append(" where ").Append(queryClause);
            ds = Callemex.Utils.DataAccessor.ExecuteDataSet(str.ToString());
            return ds;
        }

        /// <summary>
        /// 获取 资产的打印拼接串
        /// </summary>
        /// <param name="astIdArray">资产记录Id</param>
        public string GetPrintString(string astIdArray)
        {
            StringBuilder str = new StringBuilder();
            List<MsAssetDict> mastDictColumns = new List<MsAssetDict>();
            // The columns flagged in DIC_B1_260 decide which fields go into the print string and
            // in what order.
            mastDictColumns = GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_260='1'");
            string onceSql = BuilderSqlString(mastDictColumns);
            StringBuilder onceUpdateSql = new StringBuilder();
            // The Id list is normalized first, so a malformed item throws FormatException here
            // before any query runs.
            onceUpdateSql.Append(onceSql).Append(" WHERE ASM_A1_10 in (").Append(NormalizeIdList(astIdArray)).Append(")");
            System.Data.DataSet ds = Callemex.Utils.DataAccessor.ExecuteDataSet(onceUpdateSql.ToString());
            // Each field is followed by '^' and rows are separated by '|'. Rows (a,b) and (c,d)
            // give "a^b^|c^d^". No rows give "", and null fields render as empty. There is no
            // ORDER BY, so row order is whatever the database returns.
            for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
            {
                for (int k = 0; k < ds.Tables[0].Columns.Count; k++)
                {
                    str.Append(ds.Tables[0].Rows[j][k].ToString()).Append("^");
                }
                if (j != ds.Tables[0].Rows.Count - 1)
                {
                    str.Append("|");
                }
            }
            return str.ToString();
        }
        /// <summary>
        /// 更改 打印次数
        /// </summary>
        /// <param name="astIdArray">资产记录Id</param>
        public void UpdatePrintCount(string astIdArray)
        {
            List<string> sqlList = new List<string>();
            try
            {
                // isnull treats a missing count as 0, so an asset's first print sets ASM_A1_820 to
                // 1.
                string sql = " update ASM_A1 set ASM_A1_820 = isnull(ASM_A1_820,0) + 1 where ASM_A1_10 in (" + NormalizeIdList(astIdArray) + ")  ";
                sqlList.Add(sql);
                Callemex.Utils.DataAccessor.ExecuteNonQuery(sqlList);
            }
            catch { ;}
        }

        /// <summary>
        /// 删除资产资源
        /// </summary>
        /// <param name="assetIds">资产资源Ids</param>
        /// <returns>返回操作的结果</returns>
        public Callemex.Message.MsResult DeleteAssets(string assetIds)
        {
            Callemex.Message.MsResult ret = new Callemex.Message.MsResult();
            // resultBool starts as false, so every early exit reports failure.
            ret.resultBool = false;
            try
            {
                //添加清除日志表的Sql串
                System.Collections.Generic.List<Callemex.Message.MsLog> logList = null;
                Callemex.Message.LoginUser msLogin = Callemex.Utils.Common.MsLoginUser;
                string curDatetime = Callemex.Utils.DateLib.GetSysCurDateTime(Callemex.Utils.FormatType.second);
                // An empty list returns false with no message and no database work.
                if (string.IsNullOrEmpty(assetIds))
                {
                    return ret;
                }
                // A malformed list throws here and is reported as -990 by the catch below.
                assetIds = NormalizeIdList(assetIds);
                System.Collections.Generic.List<string> sqlList = new System.Collections.Generic.List<string>();
                System.Text.StringBuilder str = new System.Text.StringBuilder();
                // Assets are flagged rather than removed: ASM_A1_70 becomes '1', which the list
                // queries above filter out, and the user Id and timestamp are written into the
                // same statement.
                str.Append("UPDATE ASM_A1 SET ASM_A1_70='1' ,ASM_A1_230=" + msLogin.UserId + ",ASM_A1_240='" + curDatetime + "' WHERE ASM_A1_10 in (" + assetIds + ")");
                sqlList.Add(str.ToString());
                str.Clear();

                // ASM_A1_140 and ASM_A1_150 are read before the queued update runs, so decisions
                // use the pre-delete values.
                string strSearchBakChidAst = "SELECT ASM_A1_10,ASM_A1_140,ASM_A1_150 FROM ASM_A1 WHERE ASM_A1_10 in (" + assetIds + ")";
                string assetType = string.Empty;
                string assetUsageType = string.Empty;
                string rowAssetId = string.Empty;
                System.Data.IDataReader readerSearch = Callemex.Utils.DataAccessor.ExecuteReader(strSearchBakChidAst);
                while (readerSearch.Read())
                {
                    rowAssetId = readerSearch["ASM_A1_10"].ToString();
                    assetType = readerSearch["ASM_A1_140"].ToString();
                    assetUsageType = readerSearch["ASM_A1_150"].ToString();
                    // A code of "051001" in ASM_A1_140 queues an ASM_R1_30='2' update for that
                    // asset. The same code in ASM_A1_150 queues '3'. When both match, both
                    // statements are queued in that order.
                    if (assetType.Equals("051001"))
                    {
                        str.Append("  UPDATE ASM_R1 SET ASM_R1_30='2' WHERE ASM_R1_20=" + rowAssetId);
                        sqlList.Add(str.ToString());
                        str.Clear();
                    }
                    if (assetUsageType.Equals("051001"))
                    {
                        str.Append("  UPDATE ASM_R1 SET ASM_R1_30='3' WHERE ASM_R1_20=" + rowAssetId);
                        sqlList.Add(str.ToString());
                        str.Clear();
                    }
                }
                // The reader must be closed before ExecuteNonQuery runs the batch.
                readerSearch.Close();

                // The soft delete and all ASM_R1 updates are sent together as one list.
                int result = Callemex.Utils.DataAccessor.ExecuteNonQuery(sqlList);
                // The log entries and success result are produced only when the batch reports
                // affected rows. Otherwise resultBool stays false and no message is set.
                if (result > 0)
                {
                    // AssembleDeleteAssetLog builds the log entries for the normalized Id list,
                    // and SysLogInterface stores them.
                    logList = AssembleDeleteAssetLog(assetIds, false);
                    if (null != logList && logList.Count > 0)
                    {
                        Callemex.Interface.SysLogInterface sysLog = new Interface.SysLogInterface();
                        if (null != logList && logList.Count > 0)
                        {
                            sysLog.AddOperateLog(logList);
                        }
                        logList = null;
                        sysLog = null;
                    }
                    ret.resultBool = true;
                    ret.resultNum = "1";
                    ret.resultMsg = "批量删除成功！";
                }
            }
            catch (Exception ex)
            {
                ret.resultBool = false;
                // Any exception in the method, including from NormalizeIdList or the reader, gives
                // resultNum -990 with the exception text.
                ret.resultNum = "-990";
                ret.resultMsg = ex.Message;
            }
            return ret;
        }

        /// <summary>
        /// 删除资产备份
        /// </summary>
        /// <param name="assetIds">资产Id串</param>
        /// <returns>返回操作结果</returns>
        public Callemex.Message.MsResult DeleteSign(string assetIds)
        {
            Callemex.Message.MsResult ret = new Callemex.Message.MsResult();
            ret.resultBool = false;
            System.Collections.Generic.List<string> sqlList = new System.Collections.Generic.List<string>();
            try
            {
                // An empty list returns false without a query.
                if (string.IsNullOrEmpty(assetIds))
                {
                    return ret;
                }
                assetIds = NormalizeIdList(assetIds);
                // The assets are flagged in ASM_A1_70, and their ASM_R1 rows, keyed by ASM_R1_20,
                // are physically deleted in the same batch.
                sqlList.Add(" UPDATE ASM_A1 SET ASM_A1_70=1 WHERE ASM_A1_10 IN (" + assetIds + ")");
                sqlList.Add(" DELETE FROM ASM_R1 WHERE ASM_R1_20 IN (" + assetIds + ")");
                int result = Callemex.Utils.DataAccessor.ExecuteNonQuery(sqlList);
                // A positive count sets resultBool and a message. resultNum is never set on this
                // path.
                if (result > 0)
                {
                    ret.resultBool = true;
                    ret.resultMsg = "删除成功！";
                }
            }
            catch (Exception ex)
            {
                // On exception only the message is filled in, and resultBool stays false.
                ret.resultMsg = ex.Message;
            }
            return ret;
        }

        /// <summary>
        /// 判断 是否备份或扩充
        /// </summary>
        /// <param name="assetId">资产记录Id</param>
        /// <returns></returns>
        public bool IsSignOrExpand(string assetId)
        {
            bool isBackOrExpand = false;
            StringBuilder sb = new StringBuilder();
            // The inner join returns rows only for assets whose Id appears in ASM_R1_20, so any
            // row means the asset has a backup or expand record.
            sb.Append(" SELECT * FROM (ASM_A1 INNER JOIN ASM_R1 ON ASM_A1_10=ASM_R1_20) ");
            sb.Append(" WHERE ASM_A1_10='").Append(EscapeSqlLiteral(assetId)).Append("'");
            System.Data.DataSet ds = new DataSet();
            ds = Callemex.Utils.DataAccessor.ExecuteDataSet(sb.ToString());
            // Only ds.Tables[0] is read, and any row count above zero answers true.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                //备份或者扩充
                isBackOrExpand = true;
            }
            return isBackOrExpand;
        }
        /// <summary>
        /// 获取 编辑界面的页面label配置信息
        /// </summary>
        /// <returns>List<MsAssetDict></returns>
        public List<MsAssetDict> GetEditPageLabelInfo()
        {
            List<MsAssetDict> editShows = new List<MsAssetDict>();
            // Both DIC_B1_90 and DIC_B1_330 must be '1' for a column to get a label on the edit
            // page.
            editShows = GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_90='1' AND DIC_B1_330='1' ");
            return editShows;
        }
        /// <summary>
        /// 获取 浏览界面的页面label配置信息
        /// </summary>
        /// <returns>List<MsAssetDict></returns>
        public List<MsAssetDict> GetViewPageLabelInfo()
        {
            List<MsAssetDict> assetViewShows = new List<MsAssetDict>();
            // This is the same filter GetAssetViewInfo uses, so the labels match the fields that
            // method renders.
            assetViewShows = GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_100='1'");
            return assetViewShows;
        }
        #endregion        
    }
}
