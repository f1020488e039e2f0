 /*
  * Reads, lists and batch-updates asset rows in the ASM_A1 table through DataAccessor, turning
  * reader rows into MsAsset objects. getAssetObject joins ASM_A1 to SYS_A1 three times to pick up
  * user, registrant and last-updater names. It turns code columns into display text through
  * GetDicTextByDicCode and the two GetDescNameById overloads. SaveModifyBatchAsset goes the other
  * way: it writes one MsAsset's filled-in fields to every listed asset with a single UPDATE, then
  * saves an image and writes per-asset operation logs. SqlNumber and SqlNumberList check every
  * numeric value spliced into these SQL strings and throw FormatException instead of building a
  * statement from non-numeric text.
  */
 using System;
 using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Callemex.Asm.Message;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;

namespace Callemex.Asm
{
    public partial class AssetASE : IAsset
    {
        /// <summary>
        /// 根据assetId资产编码获取资产对象
        /// </summary>
        /// <param name="assetId">资产Id</param>
        /// <returns>MsAsset对象,查询失败返回NULL</returns>
        public MsAsset getAssetObject(string assetId)
        {
            StringBuilder queryStr = new StringBuilder();
            // The three SYS_A1 joins use the aliases U, OPU and UPU so that each one's SYS_A1_40
            // column can be read back under its own name: userName, addnewUseName and
            // updateUserName. SELECT * also brings in every ASM_A1 column that is mapped below.
            queryStr.Append(" SELECT *,U.SYS_A1_40 AS userName, ");
            queryStr.Append(" OPU.SYS_A1_40 as addnewUseName,UPU.SYS_A1_40 as updateUserName ");
            queryStr.Append(" FROM (((ASM_A1 A ");
            queryStr.Append(" left join SYS_A1 U on A.ASM_A1_110=U.SYS_A1_10) ");
            queryStr.Append(" left join SYS_A1 OPU on A.ASM_A1_190=OPU.SYS_A1_10) ");
            queryStr.Append(" left join SYS_A1 UPU on A.ASM_A1_230=UPU.SYS_A1_10) ");
            queryStr.Append(" WHERE ASM_A1_10=");
            // SqlNumber throws FormatException for a null or non-numeric assetId, so such input
            // gives the caller an exception, not a null result. A padded id such as " 15 " is
            // spliced in as 15.
            queryStr.Append(SqlNumber(assetId));

            // Stays null when the query returns no row; that null is the documented not-found
            // result.
            MsAsset msAsset = null;

            // The using block disposes the reader even when a mapping line or one of the name
            // lookups inside the loop throws.
            using (IDataReader dr = DataAccessor.ExecuteReader(queryStr.ToString()))
            {
                // Each row replaces msAsset with a new object, so if several rows matched, the
                // last one read is the one returned.
                while (dr.Read())
                {
                    msAsset = new MsAsset();
                    // Reading by column name and calling ToString turns a database NULL (DBNull)
                    // into an empty string, so string properties are empty rather than null for
                    // NULL columns.
                    msAsset.assetId = dr["asm_a1_10"].ToString();//资产Id
                    msAsset.assetCode = dr["asm_a1_20"].ToString();//资产编码
                    msAsset.assetOriCode = dr["asm_a1_30"].ToString();//资产源编码
                    msAsset.purchaseId = dr["asm_a1_35"].ToString();//采购单号
                    msAsset.imgGuid = dr["asm_a1_40"].ToString();//图片Id
                    msAsset.assetName = dr["asm_a1_50"].ToString();//资产名称
                    msAsset.assetTypeNum = dr["asm_a1_60"].ToString();//资产类别编号
                    // GetDicTextByDicCode returns an empty string for an empty code or for a code
                    // with no dictionary entry, so these name properties are never null.
                    msAsset.assetTypeName = GetDicTextByDicCode(dr["asm_a1_60"].ToString());//资产类别名称
                    msAsset.effect = dr["asm_a1_70"].ToString();//资产有效性
                    msAsset.category = dr["asm_a1_80"].ToString();//类别编号
                    // categoryName is resolved only when the category column is non-empty;
                    // otherwise it is not assigned here.
                    if (!string.IsNullOrEmpty(msAsset.category))
                    {
                        string Categoryid = string.IsNullOrEmpty(dr["asm_a1_80"].ToString()) ? "0" : dr["asm_a1_80"].ToString();
                        // Uses the five-argument overload, which takes the row's DIC_A4_20 code,
                        // collects its 4-character ancestor prefixes and joins their DIC_A4_40
                        // names with "--".
                        msAsset.categoryName = GetDescNameById(Categoryid, "DIC_A4", "DIC_A4_10", "DIC_A4_20", "DIC_A4_40");//类别名称
                    }
                    msAsset.quantity = dr["asm_a1_90"].ToString();//数量
                    msAsset.useDeptId = dr["asm_a1_100"].ToString();//使用部门编号
                    // A department id of "0" skips the lookup. An empty id is not skipped here;
                    // the next line queries it as id 0.
                    if (msAsset.useDeptId != "0")
                    {
                        string useDeptId = string.IsNullOrEmpty(msAsset.useDeptId) ? "0" : msAsset.useDeptId;
                        // The four-argument overload returns the single SYS_A2_20 value for this
                        // id, with no ancestor chain.
                        msAsset.useDeptName = GetDescNameById(useDeptId, "SYS_A2", "SYS_A2_10", "SYS_A2_20");//使用部门名称
                    }
                    msAsset.useUserId = dr["asm_a1_110"].ToString();//使用人编号
                    // userName comes from the U join on ASM_A1_110. When no SYS_A1 row matches,
                    // the left join yields NULL, which is read as an empty string.
                    msAsset.useUserName = dr["userName"].ToString();//使用人姓名
                    msAsset.status = dr["asm_a1_120"].ToString();//资产状态编号
                    msAsset.statusDesc = GetDicTextByDicCode(dr["asm_a1_120"].ToString());//资产状态名称
                    msAsset.tempStatus = dr["asm_a1_130"].ToString();//资产临时状态编号（1正在维修2正在借用3正在保养盘点）
                    msAsset.isExpand = dr["asm_a1_140"].ToString();//是否扩展
                    msAsset.isSignature = dr["asm_a1_150"].ToString();//是否签到
                    msAsset.adminDeptId = dr["asm_a1_160"].ToString();//管理部门编号
                    if (!string.IsNullOrEmpty(msAsset.adminDeptId))
                    {
                        string adminDeptid = string.IsNullOrEmpty(msAsset.adminDeptId) ? "0" : msAsset.adminDeptId;
                        // Unlike the use department, the admin department name uses the
                        // hierarchical overload, with SYS_A2_30 as the code column and SYS_A2_20
                        // as the name column, so the result can read like Parent--Child.
                        msAsset.adminDeptName = GetDescNameById(adminDeptid, "SYS_A2", "SYS_A2_10", "SYS_A2_30", "SYS_A2_20"); //管理部门名称
                    }
                    msAsset.addMode = dr["asm_a1_170"].ToString();//加入方式编号
                    msAsset.addModeDesc = GetDicTextByDicCode(dr["asm_a1_170"].ToString());//加入方式名称
                    msAsset.exitMode = dr["asm_a1_180"].ToString();//退出方式编号
                    msAsset.quitModeDesc = GetDicTextByDicCode(dr["asm_a1_180"].ToString());//退出方式名称(报废，变卖，捐赠,转让)
                    msAsset.brand = dr["asm_a1_520"].ToString();//资产厂商
                    msAsset.standard = dr["asm_a1_210"].ToString();//规格
                    msAsset.serialNo = dr["asm_a1_220"].ToString();//序列号
                    msAsset.updateDt = dr["asm_a1_240"].ToString();//最后调动日期
                    msAsset.measureUnit = dr["asm_a1_250"].ToString();//计量单位
                    msAsset.measureUnitDesc = GetDicTextByDicCode(dr["asm_a1_250"].ToString());//计量名称
                    msAsset.assetOriWorth = dr["asm_a1_270"].ToString();//资产原值
                    msAsset.oriWorthDesc = dr["asm_a1_280"].ToString();//资产原值描述
                    msAsset.factoryName = dr["asm_a1_530"].ToString();//资产工厂名称
                    msAsset.supplierId = dr["asm_a1_300"].ToString();//供应商编号
                    msAsset.purchaseDt = dr["asm_a1_500"].ToString();//购置日期
                    msAsset.drawDt = dr["asm_a1_400"].ToString();//领取日期
                    msAsset.insDt = dr["asm_a1_290"].ToString();//验收日期
                    msAsset.memo = dr["asm_a1_560"].ToString();//备注
                    msAsset.operUserId = dr["asm_a1_190"].ToString();//登记人编号
                    msAsset.operUserName = dr["addnewUseName"].ToString();//登记人姓名
                    msAsset.addnewDt = dr["asm_a1_200"].ToString();//登记日期
                    msAsset.updateDt = dr["asm_a1_240"].ToString();//最后更新日期
                    msAsset.updateUserId = dr["asm_a1_230"].ToString();//最后更新人Id
                    msAsset.updateUserName = dr["updateUserName"].ToString();//最后更新人姓名
                    msAsset.addressId = dr["asm_a1_260"].ToString();//地址编号
                    msAsset.auditStatus = dr["asm_a1_310"].ToString();//审计状态标志
                    // dic2 through dic7 are each paired with a dictionary lookup for their display
                    // name; dic8 and dic9 are copied as raw values only.
                    msAsset.dic2 = dr["asm_a1_320"].ToString();//字典2,存放计量单位字典表中对应代码名称
                    msAsset.dic2Name = GetDicTextByDicCode(dr["asm_a1_320"].ToString());
                    msAsset.dic3 = dr["asm_a1_330"].ToString();
                    msAsset.dic3Name = GetDicTextByDicCode(dr["asm_a1_330"].ToString());
                    msAsset.dic4 = dr["asm_a1_340"].ToString();
                    msAsset.dic4Name = GetDicTextByDicCode(dr["asm_a1_340"].ToString());
                    msAsset.dic5 = dr["asm_a1_350"].ToString();
                    msAsset.dic5Name = GetDicTextByDicCode(dr["asm_a1_350"].ToString());
                    msAsset.dic6 = dr["asm_a1_360"].ToString();
                    msAsset.dic6Name = GetDicTextByDicCode(dr["asm_a1_360"].ToString());
                    msAsset.dic7 = dr["asm_a1_370"].ToString();
                    msAsset.dic7Name = GetDicTextByDicCode(dr["asm_a1_370"].ToString());
                    msAsset.dic8 = dr["asm_a1_380"].ToString();
                    msAsset.dic9 = dr["asm_a1_390"].ToString();
                    msAsset.date1 = dr["asm_a1_410"].ToString();//密级有效期限
                    msAsset.date2 = dr["asm_a1_420"].ToString();//保密期
                    msAsset.date3 = dr["asm_a1_430"].ToString();//标准使用期限
                    msAsset.date4 = dr["asm_a1_440"].ToString();//处置次数
                    msAsset.date5 = dr["asm_a1_450"].ToString();//档案归档时间
                    msAsset.date6 = dr["asm_a1_460"].ToString();//固定资产移交时间
                    msAsset.date7 = dr["asm_a1_470"].ToString();//单位指派时间
                    msAsset.date8 = dr["asm_a1_480"].ToString();//单位收回时间
                    msAsset.date9 = dr["asm_a1_490"].ToString();//销账时间
                    msAsset.assetPurpose = dr["asm_a1_510"].ToString();//资产用途
                    msAsset.providerName = dr["asm_a1_540"].ToString();//资产供应商
                    msAsset.depreciationDt = dr["asm_a1_550"].ToString();//固定资产折旧开始日期
                    // str7 to str29 map to ASM_A1_570 through ASM_A1_790 in steps of 10. These are
                    // the same columns SaveModifyBatchAsset writes for those properties.
                    msAsset.str7 = dr["asm_a1_570"].ToString();//资产型号
                    msAsset.str8 = dr["asm_a1_580"].ToString();//贴放位置
                    msAsset.str9 = dr["asm_a1_590"].ToString();//资产保管人
                    msAsset.str10 = dr["asm_a1_600"].ToString();//固定资产供电升舌
                    msAsset.str11 = dr["asm_a1_610"].ToString();//固定资产报修单位
                    msAsset.str12 = dr["asm_a1_620"].ToString();//是否报废
                    msAsset.str13 = dr["asm_a1_630"].ToString();//流水账号
                    msAsset.str14 = dr["asm_a1_640"].ToString();//流水账号
                    msAsset.str15 = dr["asm_a1_650"].ToString();//柜号
                    msAsset.str16 = dr["asm_a1_660"].ToString();//屏号
                    msAsset.str17 = dr["asm_a1_670"].ToString();//框号
                    msAsset.str18 = dr["asm_a1_680"].ToString();//卡号
                    msAsset.str19 = dr["asm_a1_690"].ToString();//备用字段
                    msAsset.str20 = dr["asm_a1_700"].ToString();//备用字段
                    msAsset.str21 = dr["asm_a1_710"].ToString();//备用字段
                    msAsset.str22 = dr["asm_a1_720"].ToString();//备用字段
                    msAsset.str23 = dr["asm_a1_730"].ToString();//备用字段
                    msAsset.str24 = dr["asm_a1_740"].ToString();//备用字段
                    msAsset.str25 = dr["asm_a1_750"].ToString();//备用字段
                    msAsset.str26 = dr["asm_a1_760"].ToString();//备用字段
                    msAsset.str27 = dr["asm_a1_770"].ToString();//备用字段
                    msAsset.str28 = dr["asm_a1_780"].ToString();//备用字段
                    msAsset.str29 = dr["asm_a1_790"].ToString();//备用字段
                    // num and int columns are kept as the strings ToString produces, with no
                    // numeric parsing, so decimal values follow the current culture's formatting.
                    msAsset.num0 = dr["asm_a1_800"].ToString();//资产单价
                    msAsset.num1 = dr["asm_a1_810"].ToString();//资产总价
                    msAsset.num2 = dr["asm_a1_820"].ToString();//累计折旧
                    msAsset.num3 = dr["asm_a1_830"].ToString();//预留残值
                    msAsset.num4 = dr["asm_a1_840"].ToString();//报修单号
                    msAsset.num5 = dr["asm_a1_850"].ToString();//报修人号
                    msAsset.num6 = dr["asm_a1_860"].ToString();//修理供应商号码
                    msAsset.num7 = dr["asm_a1_870"].ToString();//耗材数量
                    msAsset.num8 = dr["asm_a1_880"].ToString();//预留字段
                    msAsset.num9 = dr["asm_a1_890"].ToString();//预留字段
                    msAsset.int0 = dr["asm_a1_900"].ToString();//借用次数
                    msAsset.int1 = dr["asm_a1_910"].ToString();//归还次数
                    msAsset.int2 = dr["asm_a1_920"].ToString();//盘点次数
                    msAsset.int3 = dr["asm_a1_930"].ToString();//报修次数
                    msAsset.int4 = dr["asm_a1_940"].ToString();//送修次数
                }
            }

            // This is the full read that maps every column above, unlike GetAssetObjList, which
            // fills only five properties.
            return msAsset;
        }
        /// <summary>
        /// 根据字典ID获取字典值
        /// </summary>
        /// <param name="dicCode"></param>
        /// <returns></returns>
        public string GetDicTextByDicCode(string dicCode)
        {
            string dicName = string.Empty;
            // A null or empty code returns an empty string at once, without creating a
            // DictionaryInterface or querying the dictionary.
            if (!string.IsNullOrEmpty(dicCode))
            {
                // A new DictionaryInterface is created on every call with a non-empty code, so one
                // getAssetObject read creates several.
                DictionaryInterface dictInf = new DictionaryInterface();//字典接口
                Callemex.Message.MsDict msd = dictInf.GetDictObject(dicCode);
                // A code with no dictionary entry yields an empty string rather than null.
                dicName = msd == null ? "" : msd.dicName;
            }
            return dicName;
        }

        /// <summary>
        /// 通过ID获取描述(需递归，得到一层次的父描述)
        /// </summary>
        /// <param name="id">类别编号</param>
        /// <param name="tableName">表名</param>
        /// <param name="tableId">主Key</param>
        /// <param name="codeName">类别编号字段名</param>
        /// <param name="name">名称字段名</param>
        /// <returns></returns>
        public string GetDescNameById(string id, string tableName, string tableId, string codeName, string name)
        {
            // Runs two queries. The first fetches this row's code from codeName. The second
            // fetches the names of every row whose code is a 4-character-step prefix of that code
            // and joins them in code order.
            string fullName = String.Empty;
            string idlist = String.Empty;
            string code = string.Empty;
            // tableName, tableId and codeName are spliced in as bare identifiers, so callers pass
            // fixed table and column names. id goes through SqlNumber and throws on non-numeric
            // input.
            string sql = " select " + codeName + " from " + tableName + " where " + tableId + " = " + SqlNumber(id);
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            if (ds != null)
            {
                // Only the first row's first column is used. When no row is found, code stays
                // empty and the method returns an empty string.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    code = ds.Tables[0].Rows[0][0].ToString();
                }
            }
            if (!string.IsNullOrEmpty(code))
            {
                // Codes are treated as hierarchical 4-character segments. Example: code "00010002"
                // has length 8, so count is 2 and idlist becomes '0001','00010002', the parent and
                // the item itself. Integer division drops a trailing partial segment, so a
                // 9-character code still yields only its 4- and 8-character prefixes and not the
                // full code.
                int count = code.Length / 4;
                for (int i = 1; i <= count; i++)
                {
                    // Each prefix goes through SqlText before being quoted. Every item is followed
                    // by a comma, and the trailing one is trimmed after the loop.
                    idlist += "'" + SqlText(code.Substring(0, i * 4)) + "',";
                }
                idlist = idlist.TrimEnd(',');
                // A prefix sorts before its own extensions, so ordering by the code column lists
                // names from the top ancestor down to the item.
                string nameSql = " select " + name + " from " + tableName + " where " + codeName + " in (" + idlist + ") order by " + codeName;
                DataSet nameSet = DataAccessor.ExecuteDataSet(nameSql);
                if (nameSet != null)
                {
                    // Names are joined with "--" between them and nothing after the last. If
                    // '0001' and '00010002' are named A and B, the result is "A--B". A prefix with
                    // no matching row simply drops out of the chain.
                    for (int i = 0; i < nameSet.Tables[0].Rows.Count; i++)
                    {
                        if (i == nameSet.Tables[0].Rows.Count - 1)
                        {
                            fullName += nameSet.Tables[0].Rows[i][0].ToString();
                        }
                        else
                        {
                            fullName += nameSet.Tables[0].Rows[i][0].ToString() + "--";
                        }
                    }
                }
            }
            return fullName;
        }

        /// <summary>
        /// 通过ID获取描述
        /// </summary>
        /// <param name="id">部门编号</param>
        /// <param name="tableName">部门表名</param>
        /// <param name="tableId">部门主Key</param>
        /// <param name="name">部门名称字段名</param>
        /// <returns></returns>
        public string GetDescNameById(string id, string tableName, string tableId, string name) //得到部门名称
        {
            // Flat lookup that returns the name column of the row with this id. Convert.ToString
            // turns a null or DBNull scalar into an empty string, so a missing row gives "".
            string strSql = " select " + name + " from " + tableName + " where " + tableId + " = " + SqlNumber(id);
            return Convert.ToString(DataAccessor.ExecuteScalar(strSql));
        }

        /// <summary>
        /// 获取资产对象列表
        /// </summary>
        /// <param name="msAstQuery">查询条件</param>
        /// <returns></returns>
        public List<MsAsset> GetAssetObjList(MsQuery msAstQuery)
        {
            // Always returns a list, empty when nothing matches. Only id, code, name, dic3 and
            // dic7 are filled in; every other property keeps its MsAsset default.
            List<MsAsset> lisAsst = new List<MsAsset>();
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT ASM_A1_10,ASM_A1_20,ASM_A1_50,ASM_A1_330,ASM_A1_370 FROM ASM_A1 ");
            // Only rows whose ASM_A1_70, the column getAssetObject reads as effect, equals '0' are
            // listed.
            sbSql.Append("  WHERE ASM_A1_70='0' ");
            if (!string.IsNullOrEmpty(msAstQuery.queryText))//若为空不查询
            {
                // queryText is appended verbatim after the fixed WHERE clause, so it must begin
                // with its own connector, such as " AND ...", to form valid SQL. An empty value
                // lists every row that passes the ASM_A1_70 filter.
                sbSql.Append(msAstQuery.queryText);
            }
            MsAsset msAsset = null;
            using (IDataReader idReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (idReader.Read())
                {
                    // A new object per row is needed because each instance is added to the list;
                    // reusing one object would make every entry show the last row.
                    msAsset = new MsAsset();
                    msAsset.assetId = idReader["asm_a1_10"].ToString();
                    msAsset.assetCode = idReader["asm_a1_20"].ToString();
                    msAsset.assetName = idReader["asm_a1_50"].ToString();
                    msAsset.dic3 = idReader["asm_a1_330"].ToString();
                    msAsset.dic7 = idReader["asm_a1_370"].ToString();
                    lisAsst.Add(msAsset);
                }
            }
            return lisAsst;
        }

        /// <summary>
        /// 设置资产对象额外信息
        /// </summary>
        /// <param name="msAst">资产对象</param>
        private void setAssetObjExtraInfo(ref MsAsset msAst)
        {
            // Fills display names on an already-loaded asset in place; a null asset is left
            // untouched.
            if (null == msAst)
                return;
            DictionaryInterface dictInf = new DictionaryInterface();//字典接口
            AstTypeBLL astType = new AstTypeBLL();//资产类别
            SupplierBLL supl = new SupplierBLL();//供应商
            DepAddrBLL addr = new DepAddrBLL();//房间地址

            // dic2 and measureUnit are both resolved through the same dictionary, and a missing
            // entry gives an empty name for each.
            Callemex.Message.MsDict msd = dictInf.GetDictObject(msAst.dic2);//计量单位
            msAst.dic2Name = msd == null ? "" : msd.dicName;

            msd = dictInf.GetDictObject(msAst.assetTypeNum);//固定公共
            msAst.assetTypeName = msd == null ? "" : msd.dicName;

            msd = dictInf.GetDictObject(msAst.status);//状态
            msAst.statusDesc = msd == null ? "" : msd.dicName;

            msd = dictInf.GetDictObject(msAst.addMode);//加入方式
            msAst.addModeDesc = msd == null ? "" : msd.dicName;

            msd = dictInf.GetDictObject(msAst.measureUnit);//计量单位
            msAst.measureUnitDesc = msd == null ? "" : msd.dicName;

            // The user name is resolved by id through SysCommonInterface rather than through the
            // SQL join getAssetObject uses.
            msAst.useUserName = SysCommonInterface.GetNameStrByIdStr(msAst.useUserId, Callemex.Utils.NameType.USER, "");//使用人名称
        }

        /// <summary>
        /// 校验SQL数值常量
        /// </summary>
        /// <param name="value">数值字符串</param>
        /// <returns></returns>
        private static string SqlNumber(string value)
        {
            decimal number;
            // NumberStyles.Float allows surrounding whitespace, a leading sign, a decimal point
            // and an exponent, but no thousands separators; the invariant culture fixes '.' as the
            // decimal point. Examples: " 12 " returns "12", "-3.5" and "1e3" pass, while "1,000",
            // "" and "12a" throw.
            if (value == null || !decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                throw new FormatException("数值格式不正确: " + value);
            }
            // The caller's own text is returned, trimmed, rather than the parsed decimal, so the
            // SQL receives spellings such as "1e3" or "007" unchanged.
            return value.Trim();
        }

        /// <summary>
        /// 校验逗号分隔的SQL数值列表
        /// </summary>
        /// <param name="values">逗号分隔的数值</param>
        /// <returns></returns>
        private static string SqlNumberList(string values)
        {
            // A null list becomes one empty item, which SqlNumber rejects, so null or empty input
            // throws FormatException. Example: "3, 7" splits into "3" and " 7", each is checked
            // and trimmed, and the result is "3,7"; "3,,7" throws on the empty middle item.
            string[] items = (values ?? string.Empty).Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = SqlNumber(items[i]);
            }
            return string.Join(",", items);
        }

        /// <summary>
        /// 批量修改资产，创建附件
        /// </summary>
        /// <param name="msAst">资产对象，页面通过批量修改赋值</param>
        /// <param name="mainAstId">资产对象ID</param>
        /// <returns></returns>
        public MsResult SaveModifyBatchAsset(MsAsset msAst, string mainAstId)
        {
            // Result codes: -999 for a null asset, 1 when at least one row was updated, -1 when no
            // row was.
            MsResult msAstResult = new MsResult();
            if (null == msAst)//参数不能为空
            {
                msAstResult.resultNum = "-999";
                msAstResult.resultMsg = "操作失败:缺少必要参数!";
                return msAstResult;
            }

            // login.UserId is written below as the last updater of every row in the batch.
            LoginUser login = Callemex.Utils.Common.MsLoginUser;//从Session中获取当前登录用户的信息
            StringBuilder strBuider = new StringBuilder();
            //update和ASM_A1空间之间留有空格
            strBuider.Append("update ASM_A1 set ");
            // A field is written only when it differs from its unset value, so one MsAsset can
            // carry just the edits meant for the whole batch. Text fields are skipped when "", and
            // id or amount fields when "0".
            if (msAst.assetOriCode != "")
            {
                strBuider.Append("ASM_A1_30='" + SqlText(msAst.assetOriCode) + "',"); //资产源编码
            }
            // The purchase order column is always set to -990 on every row in the batch, whatever
            // msAst carries.
            strBuider.Append("ASM_A1_35=-990,"); //采购单号
            if (msAst.assetName != "")
            {
                strBuider.Append("ASM_A1_50='" + SqlText(msAst.assetName) + "',"); //资产名称
            }
            if (msAst.assetTypeNum != "")
            {
                strBuider.Append("ASM_A1_60='" + SqlText(msAst.assetTypeNum) + "',"); //资产类别编号
            }
            // "0" leaves the category unchanged. Any other value, including an empty string, goes
            // through SqlNumber, so an empty category throws FormatException.
            if (msAst.category != "0")
            {
                strBuider.Append("ASM_A1_80=" + SqlNumber(msAst.category) + ","); //类别号
            }
            if (msAst.useDeptId != "0")
            {
                strBuider.Append("ASM_A1_100=" + SqlNumber(msAst.useDeptId) + ","); //使用部门
            }
            if (msAst.useUserId != "0")
            {
                strBuider.Append("ASM_A1_110=" + SqlNumber(msAst.useUserId) + ","); //使用人
            }
            if (msAst.status != "")
            {
                strBuider.Append("ASM_A1_120='" + SqlText(msAst.status) + "',"); //资产状态
            }
            if (msAst.tempStatus != "")
            {
                strBuider.Append("ASM_A1_130='" + SqlText(msAst.tempStatus) + "',"); //资产临时状态
            }
            if (msAst.isExpand != "")
            {
                strBuider.Append("ASM_A1_140='" + SqlText(msAst.isExpand) + "',"); //是否为扩展性
            }
            if (msAst.isSignature != "")
            {
                strBuider.Append("ASM_A1_150='" + SqlText(msAst.isSignature) + "',"); //是否签到
            }
            // Only an empty adminDeptId is skipped here; "0" is written as 0.
            if (msAst.adminDeptId != "")
            {
                strBuider.Append("ASM_A1_160=" + SqlNumber(msAst.adminDeptId) + ","); //管理部门
            }
            if (msAst.addMode != "")
            {
                strBuider.Append("ASM_A1_170='" + SqlText(msAst.addMode) + "',"); //新增方式
            }
            if (msAst.exitMode != "")
            {
                strBuider.Append("ASM_A1_180='" + SqlText(msAst.exitMode) + "',"); //退出方式
            }
            if (msAst.standard != "")
            {
                strBuider.Append("ASM_A1_210='" + SqlText(msAst.standard) + "'," ); //规格型号
            }
            if (msAst.serialNo != "")
            {
                strBuider.Append("ASM_A1_220='" + SqlText(msAst.serialNo) + "'," ); //序列号
            }
            // ASM_A1_35, the updater and the update time are always appended, so the SET list is
            // never empty and the TrimEnd below always leaves at least one assignment.
            strBuider.Append("ASM_A1_230=" + login.UserId + ",");//修改人
            // The timestamp is written as a quoted string in the second-precision format that
            // DateLib returns.
            strBuider.Append("ASM_A1_240='" + DateLib.GetSysCurDateTime(Callemex.Utils.FormatType.second) + "',");//修改日期
            if (msAst.measureUnit != "")
            {
                strBuider.Append("ASM_A1_250='" + SqlText(msAst.measureUnit) + "'," ); //计量单位
            }
            // "0" leaves the original value unchanged, so this batch edit cannot set the original
            // value to zero.
            if (msAst.assetOriWorth != "0")
            {
                strBuider.Append("ASM_A1_270=" + SqlNumber(msAst.assetOriWorth) + ","); //原值
            }
            if (msAst.oriWorthDesc != "")
            {
                strBuider.Append("ASM_A1_280='" + SqlText(msAst.oriWorthDesc) + "',"); //原值描述
            }
            if (msAst.insDt != "")
            {
                strBuider.Append("ASM_A1_290='" + SqlText(msAst.insDt) + "',"); //验收日期
            }
            if (msAst.dic2 != "")
            {
                strBuider.Append("ASM_A1_320='" + SqlText(msAst.dic2) + "',"); //字典2
            }
            if (msAst.dic3 != "")
            {
                strBuider.Append("ASM_A1_330='" + SqlText(msAst.dic3) + "',"); //字典3
            }
            if (msAst.dic4 != "")
            {
                strBuider.Append("ASM_A1_340='" + SqlText(msAst.dic4) + "',"); //字典4
            }
            if (msAst.dic5 != "")
            {
                strBuider.Append("ASM_A1_350='" + SqlText(msAst.dic5) + "',"); //字典5
            }
            if (msAst.dic6 != "")
            {
                strBuider.Append("ASM_A1_360='" + SqlText(msAst.dic6) + "',"); //字典6
            }
            if (msAst.dic7 != "")
            {
                strBuider.Append("ASM_A1_370='" + SqlText(msAst.dic7) + "',"); //字典7
            }
            if (msAst.dic8 != "")
            {
                strBuider.Append("ASM_A1_380='" + SqlText(msAst.dic8) + "',"); //字典8
            }
            if (msAst.dic9 != "")
            {
                strBuider.Append("ASM_A1_390='" + SqlText(msAst.dic9) + "',"); //字典9
            }
            if (msAst.date1 != "")
            {
                strBuider.Append("ASM_A1_410='" + SqlText(msAst.date1) + "',"); //密级有效期限
            }
            if (msAst.date2 != "")
            {
                strBuider.Append("ASM_A1_420='" + SqlText(msAst.date2) + "',"); //保密期
            }
            if (msAst.date3 != "")
            {
                strBuider.Append("ASM_A1_430='" + SqlText(msAst.date3) + "',"); //标准使用期限
            }
            if (msAst.date4 != "")
            {
                strBuider.Append("ASM_A1_440='" + SqlText(msAst.date4) + "',"); //处置次数
            }
            if (msAst.date5 != "")
            {
                strBuider.Append("ASM_A1_450='" + SqlText(msAst.date5) + "',"); //档案归档时间
            }
            if (msAst.date6 != "")
            {
                strBuider.Append("ASM_A1_460='" + SqlText(msAst.date6) + "',"); //固定资产移交时间
            }
            if (msAst.date7 != "")
            {
                strBuider.Append("ASM_A1_470='" + SqlText(msAst.date7) + "',"); //单位指派时间
            }
            if (msAst.date8 != "")
            {
                strBuider.Append("ASM_A1_480='" + SqlText(msAst.date8) + "',"); //单位收回时间
            }
            if (msAst.date9 != "")
            {
                strBuider.Append("ASM_A1_490='" + SqlText(msAst.date9) + "',"); //销账时间
            }
            if (msAst.purchaseDt != "")
            {
                strBuider.Append("ASM_A1_500='" + SqlText(msAst.purchaseDt) + "',"); //购置日期
            }
            if (msAst.assetPurpose != "")
            {
                strBuider.Append("ASM_A1_510='" + SqlText(msAst.assetPurpose) + "',"); //资产用途
            }
            if (msAst.brand != "")
            {
                strBuider.Append("ASM_A1_520='" + SqlText(msAst.brand) + "',"); //资产厂商
            }
            if (msAst.factoryName != "")
            {
                strBuider.Append("ASM_A1_530='" + SqlText(msAst.factoryName) + "',"); //资产工厂名称
            }
            if (msAst.providerName != "")
            {
                strBuider.Append("ASM_A1_540='" + SqlText(msAst.providerName) + "',"); //资产供应商
            }
            if (msAst.depreciationDt != "")
            {
                strBuider.Append("ASM_A1_550='" + SqlText(msAst.depreciationDt) + "',"); //固定资产折旧开始日期
            }
            if (msAst.memo != "")
            {
                strBuider.Append("ASM_A1_560='" + SqlText(msAst.memo) + "',"); //备注
            }
            if (msAst.str7 != "")
            {
                strBuider.Append("ASM_A1_570='" + SqlText(msAst.str7) + "',"); //资产型号
            }
            if (msAst.str8 != "")
            {
                strBuider.Append("ASM_A1_580='" + SqlText(msAst.str8) + "',"); //贴放位置
            }
            if (msAst.str9 != "")
            {
                strBuider.Append("ASM_A1_590='" + SqlText(msAst.str9) + "',"); //资产保管人
            }
            if (msAst.str10 != "")
            {
                strBuider.Append("ASM_A1_600='" + SqlText(msAst.str10) + "',"); //固定资产供电升舌
            }
            if (msAst.str11 != "")
            {
                strBuider.Append("ASM_A1_610='" + SqlText(msAst.str11) + "',"); //固定资产报修单位
            }
            if (msAst.str12 != "")
            {
                strBuider.Append("ASM_A1_620='" + SqlText(msAst.str12) + "',"); //是否报废
            }
            if (msAst.str13 != "")
            {
                strBuider.Append("ASM_A1_630='" + SqlText(msAst.str13) + "',"); //流水账号
            }
            if (msAst.str14 != "")
            {
                strBuider.Append("ASM_A1_640='" + SqlText(msAst.str14) + "',"); //流水账号
            }
            if (msAst.str15 != "")
            {
                strBuider.Append("ASM_A1_650='" + SqlText(msAst.str15) + "',"); //柜号
            }
            if (msAst.str16 != "")
            {
                strBuider.Append("ASM_A1_660='" + SqlText(msAst.str16) + "',"); //屏号
            }
            if (msAst.str17 != "")
            {
                strBuider.Append("ASM_A1_670='" + SqlText(msAst.str17) + "',"); //框号
            }
            if (msAst.str18 != "")
            {
                strBuider.Append("ASM_A1_680='" + SqlText(msAst.str18) + "',"); //卡号
            }
            if (msAst.str19 != "")
            {
                strBuider.Append("ASM_A1_690='" + SqlText(msAst.str19) + "',"); //备用字段
            }
            if (msAst.str20 != "")
            {
                strBuider.Append("ASM_A1_700='" + SqlText(msAst.str20) + "',"); //备用字段
            }
            if (msAst.str21 != "")
            {
                strBuider.Append("ASM_A1_710='" + SqlText(msAst.str21) + "',"); //备用字段
            }
            if (msAst.str22 != "")
            {
                strBuider.Append("ASM_A1_720='" + SqlText(msAst.str22) + "',"); //备用字段
            }
            if (msAst.str23 != "")
            {
                strBuider.Append("ASM_A1_730='" + SqlText(msAst.str23) + "',"); //备用字段
            }
            if (msAst.str24 != "")
            {
                strBuider.Append("ASM_A1_740='" + SqlText(msAst.str24) + "',"); //备用字段
            }
            if (msAst.str25 != "")
            {
                strBuider.Append("ASM_A1_750='" + SqlText(msAst.str25) + "',"); //备用字段
            }
            if (msAst.str26 != "")
            {
                strBuider.Append("ASM_A1_760='" + SqlText(msAst.str26) + "',"); //备用字段
            }
            if (msAst.str27 != "")
            {
                strBuider.Append("ASM_A1_770='" + SqlText(msAst.str27) + "',"); //备用字段
            }
            if (msAst.str28 != "")
            {
                strBuider.Append("ASM_A1_780='" + SqlText(msAst.str28) + "',"); //备用字段
            }
            if (msAst.str29 != "")
            {
                strBuider.Append("ASM_A1_790='" + SqlText(msAst.str29) + "',"); //备用字段
            }
            if (msAst.num0 != "0")
            {
                // For num0 to num9, "0" means no change, while an empty or null value is written
                // as 0. Example: num0 = "" becomes SqlNumber("0") and sets ASM_A1_800=0; num0 =
                // "0" adds nothing; num0 = "12.5" sets ASM_A1_800=12.5.
                string num0 = string.IsNullOrEmpty(msAst.num0) ? "0" : msAst.num0;
                strBuider.Append("ASM_A1_800=" + SqlNumber(num0) + ","); //资产单价
            }

            if (msAst.num1 != "0")
            {
                strBuider.Append("ASM_A1_810=" + SqlNumber(string.IsNullOrEmpty(msAst.num1) ? "0" : msAst.num1) + ","); //资产总价
            }

            if (msAst.num2 != "0")
            {
                strBuider.Append("ASM_A1_820=" + SqlNumber(string.IsNullOrEmpty(msAst.num2) ? "0" : msAst.num2) + ","); //累计折旧
            }

            if (msAst.num3 != "0")
            {
                strBuider.Append("ASM_A1_830=" + SqlNumber(string.IsNullOrEmpty(msAst.num3) ? "0" : msAst.num3) + ","); //预留残值
            }

            if (msAst.num4 != "0")
            {
                strBuider.Append("ASM_A1_840=" + SqlNumber(string.IsNullOrEmpty(msAst.num4) ? "0" : msAst.num4) + ","); //报修单号
            }

            if (msAst.num5 != "0")
            {
                strBuider.Append("ASM_A1_850=" + SqlNumber(string.IsNullOrEmpty(msAst.num5) ? "0" : msAst.num5) + ","); //报修人号
            }

            if (msAst.num6 != "0")
            {
                strBuider.Append("ASM_A1_860=" + SqlNumber(string.IsNullOrEmpty(msAst.num6) ? "0" : msAst.num6) + ","); //修理供应商号码
            }

            if (msAst.num7 != "0")
            {
                strBuider.Append("ASM_A1_870=" + SqlNumber(string.IsNullOrEmpty(msAst.num7) ? "0" : msAst.num7) + ","); //耗材数量
            }

            if (msAst.num8 != "0")
            {
                strBuider.Append("ASM_A1_880=" + SqlNumber(string.IsNullOrEmpty(msAst.num8) ? "0" : msAst.num8) + ","); //预留字段
            }

            if (msAst.num9 != "0")
            {
                strBuider.Append("ASM_A1_890=" + SqlNumber(string.IsNullOrEmpty(msAst.num9) ? "0" : msAst.num9) + ","); //预留字段
            }

            // The int columns follow the same rule: "0" leaves the count unchanged and an empty
            // value resets it to 0.
            if (msAst.int0 != "0")
            {
                strBuider.Append("ASM_A1_900=" + SqlNumber(string.IsNullOrEmpty(msAst.int0) ? "0" : msAst.int0) + ","); //借用次数
            }

            if (msAst.int1 != "0")
            {
                strBuider.Append("ASM_A1_910=" + SqlNumber(string.IsNullOrEmpty(msAst.int1) ? "0" : msAst.int1) + ","); //归还次数
            }

            if (msAst.int2 != "0")
            {
                strBuider.Append("ASM_A1_920=" + SqlNumber(string.IsNullOrEmpty(msAst.int2) ? "0" : msAst.int2) + ","); //盘点次数
            }

            if (msAst.int3 != "0")
            {
                strBuider.Append("ASM_A1_930=" + SqlNumber(string.IsNullOrEmpty(msAst.int3) ? "0" : msAst.int3) + ","); //报修次数
            }

            if (msAst.int4 != "0")
            {
                strBuider.Append("ASM_A1_940=" + SqlNumber(string.IsNullOrEmpty(msAst.int4) ? "0" : msAst.int4) + ","); //送修次数
            }


            // TrimEnd removes only the comma after the last assignment. mainAstId is a
            // comma-separated id list checked and trimmed by SqlNumberList, so "5, 9" updates rows
            // 5 and 9, and an empty or non-numeric list throws before any SQL runs.
            string sqlStr = strBuider.ToString().TrimEnd(',') + " where ASM_A1_10 in (" + SqlNumberList(mainAstId) + ")";
            // Success depends on the affected-row count: any updated row counts as success, even
            // if some listed ids matched nothing.
            int returnValue = DataAccessor.ExecuteNonQuery(sqlStr);
            // Clears the builder's text; the builder is not used again after this point.
            strBuider.Remove(0, strBuider.ToString().Length);

            //若之前已经保存到数据库，返回1，失败返回-1
            if (returnValue > 0)
            {
                if (!string.IsNullOrEmpty(msAst.imgGuid))
                {
                    // saveImage receives the raw mainAstId list, and its MsResult replaces
                    // msAstResult. resultNum and resultMsg are then set to the success values
                    // below, while any other fields saveImage filled in remain.
                    msAstResult = saveImage(msAst.imgGuid, mainAstId);
                }

                // An empty image id is replaced with the literal text "System.Byte[]" before msAst
                // is used as one side of the change-log comparison.
                msAst.imgGuid = !string.IsNullOrEmpty(msAst.imgGuid) ? msAst.imgGuid : "System.Byte[]";//图片Id

                // Unlike the UPDATE, these ids are split without trimming, so each item is passed
                // to GetAssetObject exactly as written between the commas.
                string[] assetIds = mainAstId.Split(',');
                for (int i = 0; i < assetIds.Length; i++)
                {
                    MsAsset msTempAst = null;
                    // Each asset is loaded after the UPDATE has run, and AssembleEditAssetLog then
                    // compares it with msAst to build that asset's log entries.
                    msTempAst = GetAssetObject(assetIds[i], eGetAstOper.TABLE);
                    List<MsLog> lisLog = AssembleEditAssetLog(msTempAst, msAst);
                    SysLogInterface syslog = new SysLogInterface();
                    // Logs are written only when the comparison produced at least one entry; a
                    // null or empty list writes nothing.
                    if (lisLog != null && lisLog.Count > 0)
                    {
                        syslog.AddOperateLog(lisLog);
                    }
                    lisLog = null; syslog = null;
                }


                // Success is reported once for the whole batch, not per asset.
                msAstResult.resultNum = "1";
                msAstResult.resultMsg = "保存成功！";
            }
            else
            {
                // The failure path also sets baseMeno1 and baseMeno2 to "0"; the success path does
                // not assign them here.
                msAstResult.resultNum = "-1";
                msAstResult.resultMsg = "保存失败！";
                msAstResult.baseMeno1 = "0";
                msAstResult.baseMeno2 = "0";
            }
            strBuider = null;
            return msAstResult;
        }
    }
}
