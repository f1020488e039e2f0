/*
 * Builds audit-log entries for adding, editing, batch-editing and deleting assets, reads and saves
 * the asset accounting date, and saves an asset through the Temp insert and update helpers. The
 * log builders turn stored codes into display names through DictionaryInterface, GetFullName and
 * the user and supplier lookups. They label changed fields with Chinese names taken from the data
 * dictionary's ASM_A1 reference columns, and each returns a list holding at most one MsLog, which
 * is empty when input is missing or any step throws. SQL text is built by concatenation:
 * ToSafeInList quotes comma-separated id lists, and SaveAccountDate doubles single quotes.
 * SaveTemp reads the logged-in user from the web session and routes either to an insert path,
 * which can split a multi-unit asset into one record per unit, or to an update path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Interface;
using System.Web;

namespace Callemex.Asm
{
    public partial class AssetSQL : IAsset
    {
        #region 读取资产信息
        #region 读取资产表对应的资产单位参考数据
        /// <summary>
        /// 读取资产表对应的资产单位参考数据
        /// </summary>
        /// <param name="assetIds">资产编号</param>
        /// <returns>资产单位参考dataset</returns>
        public DataSet GetAssetDeptUserById(string assetIds)
        {
            // Starts as an empty DataSet with no tables, so a null or empty assetIds returns it
            // without querying; callers must check Tables.Count before reading Tables[0].
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(assetIds))
            {
                // The three columns come back under their raw ASM_A1 names. The id list goes
                // through ToSafeInList, so each id becomes its own quoted literal inside the IN
                // clause.
                string sql = "SELECT ASM_A1_10,ASM_A1_100,ASM_A1_110 FROM ASM_A1 WHERE ASM_A1_10 IN (" + ToSafeInList(assetIds) + ")";
                // The DataSet from DataAccessor replaces the empty one, so a query that matches
                // nothing still returns whatever table shape that call produces.
                ds = DataAccessor.ExecuteDataSet(sql);
            }
            return ds;
        }

        /// <summary>
        /// 将逗号分隔的编号转换为安全的SQL IN列表
        /// </summary>
        /// <param name="ids">逗号分隔的编号</param>
        /// <returns>带引号并转义的编号列表</returns>
        private static string ToSafeInList(string ids)
        {
            // Splits on commas, trims spaces and any single quotes at either end of each piece,
            // and drops blank pieces. It then doubles any inner quote and wraps each piece in
            // quotes. Example: " a, 'b' ,,O'Neil" becomes "'a','b','O''Neil'". ids must not be
            // null, because Split is called on it directly.
            StringBuilder sbIds = new StringBuilder();
            foreach (string id in ids.Split(','))
            {
                // Trim('\'') removes quotes only at the ends, so an inner apostrophe, as in
                // O'Neil, survives here and is escaped when the piece is appended.
                string value = id.Trim().Trim('\'');
                if (!string.IsNullOrEmpty(value))
                {
                    sbIds.Append("'").Append(value.Replace("'", "''")).Append("',");
                }
            }
            // Only the single trailing comma is removed. If every piece was blank, the result is
            // an empty string, which callers place between "IN (" and ")" unchanged.
            return sbIds.ToString().TrimEnd(',');
        }

        /// <summary>
        /// 通过部门编码获取当前部门及所有下级部门的信息
        /// </summary>
        /// <param name="deptId">当前部门编码</param>
        /// <returns>所有用户编码以逗号相隔</returns>
        private string getAllSubUserByDeptId(string deptId)
        {
            // Builds two comma lists with no trailing comma: first the ids of the department tree
            // under deptId, then the user ids belonging to those departments. For example,
            // departments 10 and 11 become "10,11" before the user lookup.
            string users = string.Empty;
            string subDeptIds = string.Empty;
            List<MsDept> msDeptList = new List<MsDept>();
            SysCommonInterface sysCommonInterface = new SysCommonInterface();

            // The lookup's result depends on SysCommonInterface. A null list leaves subDeptIds
            // empty, and the method then returns an empty string.
            msDeptList = sysCommonInterface.GetAllSubDeptInfoById(deptId);
            if (null != msDeptList)
            {
                foreach (MsDept msDept in msDeptList)
                {
                    subDeptIds += msDept.deptId + ",";
                }
                subDeptIds = subDeptIds.TrimEnd(',');
            }

            if (!string.IsNullOrEmpty(subDeptIds))
            {
                List<MsUser> msUserList = new List<MsUser>();
                // All department ids go in one comma-separated string together with NameType.DEPT,
                // so a single call covers the whole subtree instead of one call per department.
                msUserList = sysCommonInterface.GetUserInfoByTypeId(NameType.DEPT, subDeptIds);
                foreach (MsUser msUser in msUserList)
                {
                    // The user ids are joined in the order the lookup returns them; duplicates are
                    // not removed here.
                    users += msUser.userId + ",";
                }
                users = users.TrimEnd(',');
            }
            return users;
        }
        #endregion
        #endregion

        #region 资产日志
        /// <summary>
        /// 拼接新增资产的日志信息
        /// </summary>
        /// <param name="msAst">新增资产的实体信息</param>
        /// <returns>新增资产的信息</returns>
        private List<MsLog> AssembleAddAssetLog(Callemex.Asm.Message.MsAsset msAst)
        {
            // Returns one entry when msAst is non-null and empty otherwise. Any exception from the
            // lookups is swallowed by the empty catch below, so the caller gets an empty list
            // rather than an error.
            List<MsLog> msLogList = new List<MsLog>();
            try
            {
                if (null != msAst)
                {
                    string assetType = string.Empty;//资产类别
                    string assetCategory = string.Empty;//资产分类
                    string useDept = string.Empty;//资产使用部门
                    string useUser = string.Empty;//资产使用人
                    DictionaryInterface msDic = new DictionaryInterface();

                    // Each display value is looked up only when its code is set. An unset code
                    // leaves an empty string in that slot of the description instead of causing a
                    // lookup.
                    if (!string.IsNullOrEmpty(msAst.assetTypeNum))
                        assetType = msDic.GetDictObject(msAst.assetTypeNum).dicName;
                    if (!string.IsNullOrEmpty(msAst.category))
                        assetCategory = GetFullName("ASM_A1_80", msAst.category);
                    if (!string.IsNullOrEmpty(msAst.useDeptId))
                        useDept = GetFullName("ASM_A1_100", msAst.useDeptId);
                    if (!string.IsNullOrEmpty(msAst.useUserId))
                        useUser = sysCommonInterface.GetMsUserByUserId(msAst.useUserId).userName;

                    MsLog msLog = new MsLog();
                    // "907001" and "908001" are the same operation-type and function codes set by
                    // all four log builders in this file; only detail and logDesc differ between
                    // add, edit, batch edit and delete.
                    msLog.logOperaType = "907001";
                    msLog.functionCode = "908001";
                    msLog.detail = "新增资产";
                    // Example: code A001, name Desk and nothing else set gives " 编号 :A001 、名称：Desk
                    // 、类别： 、分类： 、使用部门： 、使用人员：", with the empty slots kept.
                    msLog.logDesc = " 编号 :" + msAst.assetCode + " 、名称：" + msAst.assetName + " 、类别："
                                    + assetType + " 、分类：" + assetCategory + " 、使用部门：" + useDept + " 、使用人员：" + useUser;

                    msLogList.Add(msLog);
                }
            }
            catch
            {
            }
            return msLogList;
        }


        /// <summary>
        /// 拼接修改资产的日志信息
        /// </summary>
        /// <param name="oldAst">修改前资产信息</param>
        /// <param name="newAst">修改后资产信息</param>
        /// <returns>修改资产的日志及字段信息</returns>
        public List<MsLog> AssembleEditAssetLog(Callemex.Asm.Message.MsAsset oldAst, Callemex.Asm.Message.MsAsset newAst)
        {
            // Returns at most one entry listing every field that differs between the two objects.
            // If no field differs, sbLog stays empty and the list is returned empty.
            List<MsLog> msLogList = new List<MsLog>();
            try
            {
                if (null != oldAst && null != newAst)
                {
                    List<Callemex.Asm.Message.MsAssetDict> msAsDicList = new List<Callemex.Asm.Message.MsAssetDict>();
                    // Selects the data-dictionary rows for table ASM_A1 flagged DIC_B1_90='1';
                    // their engName/chineseName pairs supply the label written in front of each
                    // changed value.
                    msAsDicList = GetColumnsByWhereStr("DIC_B1_20='ASM_A1' AND DIC_B1_90='1'");//数据字典中参照列

                    // When the lookup returns null, no comparison is made and the list comes back
                    // empty.
                    if (null != msAsDicList)
                    {
                        //英文名-中文名
                        Hashtable hTable = new Hashtable();
                        foreach (Callemex.Asm.Message.MsAssetDict msAs in msAsDicList)
                        {
                            // Hashtable.Add throws on a repeated engName, which the outer catch
                            // turns into an empty result. A key that is absent reads back as null,
                            // and Append then adds nothing, so that entry starts with the colon.
                            hTable.Add(msAs.engName, msAs.chineseName);
                        }

                        StringBuilder sbLog = new StringBuilder();//记录修改日志内容
                        MsLog msLog = new MsLog();

                        // dicKey, oldValue and newValue are shared by all fields. Every branch
                        // that logs oldValue and newValue assigns both of them first, so no value
                        // carries over from one field into the next.
                        string dicKey = string.Empty; //数据字典中的英文名与获取hashtable中的值比对
                        string oldValue = string.Empty, newValue = string.Empty;
                        DictionaryInterface msDict = new DictionaryInterface();

                        // If any comparison throws, for instance because Equals is called on a
                        // null field of oldAst, this inner catch discards the whole log. msLog is
                        // only added after every field has been checked, so no partial entry is
                        // returned.
                        try
                        {
                            // Plain fields are compared with Equals and logged verbatim. For
                            // example, a change of assetName from Desk to Table under label L
                            // appends "L:Desk 改为 Table；".
                            if (!oldAst.assetCode.Equals(newAst.assetCode))
                            {
                                dicKey = "assetCode";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.assetCode).Append(" 改为 ").Append(newAst.assetCode).Append("；");
                            }
                            if (!oldAst.assetName.Equals(newAst.assetName))
                            {
                                dicKey = "assetName";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.assetName).Append(" 改为 ").Append(newAst.assetName).Append("；");
                            }
                            if (!oldAst.assetOriCode.Equals(newAst.assetOriCode))
                            {
                                dicKey = "assetOriCode";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.assetOriCode).Append(" 改为 ").Append(newAst.assetOriCode).Append("；");
                            }
                            if (!oldAst.purchaseId.Equals(newAst.purchaseId))
                            {
                                dicKey = "purchaseId";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.purchaseId).Append(" 改为 ").Append(newAst.purchaseId).Append("；");
                            }
                            // Dictionary-coded fields compare the raw codes but log the display
                            // names from GetDictObject. An empty code on either side prints as an
                            // empty string.
                            if (!oldAst.assetTypeNum.Equals(newAst.assetTypeNum))
                            {
                                if (!string.IsNullOrEmpty(oldAst.assetTypeNum))
                                {
                                    oldValue = msDict.GetDictObject(oldAst.assetTypeNum).dicName;
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }
                                if (!string.IsNullOrEmpty(newAst.assetTypeNum))
                                {
                                    newValue = msDict.GetDictObject(newAst.assetTypeNum).dicName;
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }
                                // The label key is "assetType", not the property name
                                // assetTypeNum, so the dictionary row must use that engName for
                                // the label to appear.
                                dicKey = "assetType";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }
                            // For the reference ids (category, use department, use user, admin
                            // department, supplier and address), a change to or from "0" is not
                            // logged at all. A change to or from an empty id is logged, with an
                            // empty name on that side.
                            if (!oldAst.category.Equals(newAst.category) && !oldAst.category.Equals("0") && !newAst.category.Equals("0"))
                            {
                                if (!string.IsNullOrEmpty(oldAst.category) && !oldAst.category.Equals("0"))
                                {
                                    oldValue = GetFullName("ASM_A1_80", oldAst.category);
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }
                                if (!string.IsNullOrEmpty(newAst.category) && !newAst.category.Equals("0"))
                                {
                                    newValue = GetFullName("ASM_A1_80", newAst.category);
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }
                                dicKey = "category";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }
                            if (!oldAst.quantity.Equals(newAst.quantity))
                            {
                                dicKey = "quantity";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.quantity).Append(" 改为 ").Append(newAst.quantity).Append("；");
                            }
                            // Same reference-id rule as category, resolved through column
                            // ASM_A1_100.
                            if (!oldAst.useDeptId.Equals(newAst.useDeptId) && !oldAst.useDeptId.Equals("0") && !newAst.useDeptId.Equals("0"))
                            {
                                if (!string.IsNullOrEmpty(newAst.useDeptId) && !oldAst.useDeptId.Equals("0"))
                                {
                                    oldValue = GetFullName("ASM_A1_100", oldAst.useDeptId);
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }
                                if (!string.IsNullOrEmpty(newAst.useDeptId) && !newAst.useDeptId.Equals("0"))
                                {
                                    newValue = GetFullName("ASM_A1_100", newAst.useDeptId);
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }
                                dicKey = "useDeptId";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }
                            // Unlike the other reference ids, user names come from
                            // sysCommonInterface.GetMsUserByUserId rather than GetFullName.
                            if (!oldAst.useUserId.Equals(newAst.useUserId) && !oldAst.useUserId.Equals("0") && !newAst.useUserId.Equals("0"))
                            {
                                if (!string.IsNullOrEmpty(oldAst.useUserId) && !oldAst.useUserId.Equals("0"))
                                {
                                    oldValue = sysCommonInterface.GetMsUserByUserId(oldAst.useUserId).userName;
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }
                                if (!string.IsNullOrEmpty(newAst.useUserId) && !newAst.useUserId.Equals("0"))
                                {
                                    newValue = sysCommonInterface.GetMsUserByUserId(newAst.useUserId).userName;
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }
                                dicKey = "useUserId";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }
                            // status, isExpand, isSignature, addMode, exitMode and measureUnit all
                            // follow the same dictionary-name pattern as assetTypeNum.
                            if (!oldAst.status.Equals(newAst.status))
                            {
                                if (!string.IsNullOrEmpty(oldAst.status))
                                {
                                    oldValue = msDict.GetDictObject(oldAst.status).dicName;
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }
                                if (!string.IsNullOrEmpty(newAst.status))
                                {
                                    newValue = msDict.GetDictObject(newAst.status).dicName;
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }
                                dicKey = "status";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }
                            if (!oldAst.isExpand.Equals(newAst.isExpand))
                            {
                                if (!string.IsNullOrEmpty(oldAst.isExpand))
                                {
                                    oldValue = msDict.GetDictObject(oldAst.isExpand).dicName;
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }
                                if (!string.IsNullOrEmpty(newAst.isExpand))
                                {
                                    newValue = msDict.GetDictObject(newAst.isExpand).dicName;
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }
                                dicKey = "isExpand";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");

                            }
                            if (!oldAst.isSignature.Equals(newAst.isSignature))
                            {
                                if (!string.IsNullOrEmpty(oldAst.isSignature))
                                {
                                    oldValue = msDict.GetDictObject(oldAst.isSignature).dicName;
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }
                                if (!string.IsNullOrEmpty(newAst.isSignature))
                                {
                                    newValue = msDict.GetDictObject(newAst.isSignature).dicName;
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }
                                dicKey = "isSignature";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }
                            // Admin department follows the reference-id rule through column
                            // ASM_A1_160.
                            if (!oldAst.adminDeptId.Equals(newAst.adminDeptId) && !oldAst.adminDeptId.Equals("0") && !newAst.adminDeptId.Equals("0"))
                            {
                                if (!string.IsNullOrEmpty(oldAst.adminDeptId) && !oldAst.adminDeptId.Equals("0"))
                                {
                                    oldValue = GetFullName("ASM_A1_160", oldAst.adminDeptId);
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }
                                if (!string.IsNullOrEmpty(newAst.adminDeptId) && !newAst.adminDeptId.Equals("0"))
                                {
                                    newValue = GetFullName("ASM_A1_160", newAst.adminDeptId);
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }
                                dicKey = "adminDeptId";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }
                            if (!oldAst.addMode.Equals(newAst.addMode))
                            {
                                if (!string.IsNullOrEmpty(oldAst.addMode))
                                {
                                    oldValue = msDict.GetDictObject(oldAst.addMode).dicName;
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }
                                if (!string.IsNullOrEmpty(newAst.addMode))
                                {
                                    newValue = msDict.GetDictObject(newAst.addMode).dicName;
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }
                                dicKey = "addMode";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }
                            if (!oldAst.exitMode.Equals(newAst.exitMode))
                            {
                                if (!string.IsNullOrEmpty(oldAst.exitMode))
                                {
                                    oldValue = msDict.GetDictObject(oldAst.exitMode).dicName;
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }
                                if (!string.IsNullOrEmpty(newAst.exitMode))
                                {
                                    newValue = msDict.GetDictObject(newAst.exitMode).dicName;
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }
                                dicKey = "exitMode";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }
                            // brand, standard and serialNo are logged as raw text, like assetCode.
                            if (!oldAst.brand.Equals(newAst.brand))
                            {
                                dicKey = "brand";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.brand).Append(" 改为 ").Append(newAst.brand).Append("；");
                            }
                            if (!oldAst.standard.Equals(newAst.standard))
                            {
                                dicKey = "standard";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.standard).Append(" 改为 ").Append(newAst.standard).Append("；");
                            }
                            if (!oldAst.serialNo.Equals(newAst.serialNo))
                            {
                                dicKey = "serialNo";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.serialNo).Append(" 改为 ").Append(newAst.serialNo).Append("；");
                            }
                            if (!oldAst.measureUnit.Equals(newAst.measureUnit))
                            {
                                if (!string.IsNullOrEmpty(oldAst.measureUnit))
                                {
                                    oldValue = msDict.GetDictObject(oldAst.measureUnit).dicName;
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }
                                if (!string.IsNullOrEmpty(newAst.measureUnit))
                                {
                                    newValue = msDict.GetDictObject(newAst.measureUnit).dicName;
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }
                                dicKey = "measureUnit";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }
                            // Worth, description, factory and the three date fields are logged as
                            // the values themselves, with no lookup or formatting applied here.
                            if (!oldAst.assetOriWorth.Equals(newAst.assetOriWorth))
                            {
                                dicKey = "assetOriWorth";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.assetOriWorth).Append(" 改为 ").Append(newAst.assetOriWorth).Append("；");
                            }
                            if (!oldAst.oriWorthDesc.Equals(newAst.oriWorthDesc))
                            {
                                dicKey = "oriWorthDesc";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.oriWorthDesc).Append(" 改为 ").Append(newAst.oriWorthDesc).Append("；");
                            }
                            if (!oldAst.factoryName.Equals(newAst.factoryName))
                            {
                                dicKey = "factoryName";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.factoryName).Append(" 改为 ").Append(newAst.factoryName).Append("；");
                            }
                            // Supplier names come from a new SupplierBLL instance for each side
                            // instead of GetFullName; the "0" rule still applies.
                            if (!oldAst.supplierId.Equals(newAst.supplierId) && !oldAst.supplierId.Equals("0") && !newAst.supplierId.Equals("0"))
                            {
                                if (!string.IsNullOrEmpty(oldAst.supplierId) && !oldAst.supplierId.Equals("0"))
                                {

                                    oldValue = new SupplierBLL().getSupplierObject(oldAst.supplierId).supplierName;
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }
                                if (!string.IsNullOrEmpty(newAst.supplierId) && !newAst.supplierId.Equals("0"))
                                {
                                    newValue = new SupplierBLL().getSupplierObject(newAst.supplierId).supplierName;
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }
                                dicKey = "supplierId";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }
                            if (!oldAst.purchaseDt.Equals(newAst.purchaseDt))
                            {
                                dicKey = "purchaseDt";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.purchaseDt).Append(" 改为 ").Append(newAst.purchaseDt).Append("；");
                            }
                            if (!oldAst.drawDt.Equals(newAst.drawDt))
                            {
                                dicKey = "drawDt";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.drawDt).Append(" 改为 ").Append(newAst.drawDt).Append("；");
                            }
                            if (!oldAst.insDt.Equals(newAst.insDt))
                            {
                                dicKey = "insDt";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.insDt).Append(" 改为 ").Append(newAst.insDt).Append("；");
                            }
                            if (!oldAst.memo.Equals(newAst.memo))
                            {
                                dicKey = "memo";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.memo).Append(" 改为 ").Append(newAst.memo).Append("；");
                            }
                            // Address follows the reference-id rule through column ASM_A1_260.
                            if (!oldAst.addressId.Equals(newAst.addressId) && !oldAst.addressId.Equals("0") && !newAst.addressId.Equals("0"))
                            {
                                if (!string.IsNullOrEmpty(oldAst.addressId) && !oldAst.addressId.Equals("0"))
                                {
                                    oldValue = GetFullName("ASM_A1_260", oldAst.addressId);
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }
                                if (!string.IsNullOrEmpty(newAst.addressId) && !newAst.addressId.Equals("0"))
                                {
                                    newValue = GetFullName("ASM_A1_260", newAst.addressId);
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }
                                dicKey = "addressId";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }
                            // dic3, assetPurpose, providerName, str8, str28 and str29 are logged
                            // as raw values, and their labels depend on dictionary entries
                            // existing under these exact keys.
                            if (!oldAst.dic3.Equals(newAst.dic3))
                            {
                                dicKey = "dic3";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.dic3).Append(" 改为 ").Append(newAst.dic3).Append("；");
                            }
                            if (!oldAst.assetPurpose.Equals(newAst.assetPurpose))
                            {
                                dicKey = "assetPurpose";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.assetPurpose).Append(" 改为 ").Append(newAst.assetPurpose).Append("；");
                            }
                            if (!oldAst.providerName.Equals(newAst.providerName))
                            {
                                dicKey = "providerName";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.providerName).Append(" 改为 ").Append(newAst.providerName).Append("；");
                            }
                            if (!oldAst.str8.Equals(newAst.str8))
                            {
                                dicKey = "str8";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.str8).Append(" 改为 ").Append(newAst.str8).Append("；");
                            }
                            if (!oldAst.str28.Equals(newAst.str28))
                            {
                                dicKey = "str28";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.str28).Append(" 改为 ").Append(newAst.str28).Append("；");
                            }
                            if (!oldAst.str29.Equals(newAst.str29))
                            {
                                dicKey = "str29";
                                sbLog.Append(hTable[dicKey]).Append(":").Append(oldAst.str29).Append(" 改为 ").Append(newAst.str29).Append("；");
                            }
                            // An empty builder means no tracked field changed, so no entry is
                            // created.
                            if (!string.IsNullOrEmpty(sbLog.ToString()))
                            {
                                string logHeader = string.Empty;
                                // The header uses the old code and name, so a renamed asset is
                                // identified by what it was called before the edit, e.g. "
                                // [A001-Desk]：".
                                logHeader = " [" + oldAst.assetCode + "-" + oldAst.assetName + "]：";

                                msLog.logOperaType = "907001";
                                msLog.functionCode = "908001";
                                msLog.detail = "修改资产";
                                // TrimEnd('；') removes the full-width semicolon after the last
                                // field; the semicolons between entries stay as separators.
                                msLog.logDesc = logHeader + sbLog.ToString().TrimEnd('；');
                                msLogList.Add(msLog);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
            // The two nested catches both fall through to here, so errors and "nothing changed"
            // look the same to the caller: an empty list.
            return msLogList;
        }

        /// <summary>
        /// 拼接批量修改资产的日志信息
        /// </summary>
        /// <param name="msg">资产名称</param>
        /// <param name="newAst">新资产信息</param>
        /// <returns>批量修改资产的日志及修改信息</returns>
        public List<MsLog> AssembleBatchEditAssetLog(string msg, Callemex.Asm.Message.MsAsset newAst)
        {
            // Describes a batch change from newAst alone. Each of seven fields (address, str8, use
            // department, use user, status, category, admin department) is logged when its new
            // value resolves to non-empty display text; nothing is compared with earlier values.
            List<MsLog> msLogList = new List<MsLog>();
            try
            {
                // msg is required because it forms the header, so an empty msg returns an empty
                // list even when newAst carries values.
                if (!string.IsNullOrEmpty(msg) && null != newAst)
                {
                    List<Callemex.Asm.Message.MsAssetDict> msDicAssetList = new List<Callemex.Asm.Message.MsAssetDict>();
                    msDicAssetList = GetColumnsByWhereStr("DIC_B1_20='ASM_A1' AND DIC_B1_90='1'");//数据字典中参照列

                    // Labels come from the same dictionary query as the single-edit log, so a
                    // duplicate engName also empties this result.
                    if (null != msDicAssetList)
                    {
                        //英文名-中文名
                        Hashtable hTable = new Hashtable();
                        foreach (Callemex.Asm.Message.MsAssetDict msAs in msDicAssetList)
                        {
                            hTable.Add(msAs.engName, msAs.chineseName);
                        }

                        StringBuilder sbLog = new StringBuilder();//记录修改日志内容
                        MsLog msLog = new MsLog();

                        string dicKey = string.Empty; //数据字典中的英文名与获取hashtable中的值比对
                        string newValue = string.Empty; //新值
                        DictionaryInterface msDict = new DictionaryInterface();

                        try
                        {
                            // For id fields, an empty id or "0" means the field is left out. After
                            // the lookup, an empty display name also suppresses the entry.
                            if (!string.IsNullOrEmpty(newAst.addressId) && !newAst.addressId.Equals("0"))
                            {
                                newValue = GetFullName("ASM_A1_260", newAst.addressId);
                            }
                            else
                            {
                                newValue = string.Empty;
                            }
                            if (!string.IsNullOrEmpty(newValue))
                            {
                                dicKey = "addressId";
                                // Entry format is the label, then "改为:", then the value; with
                                // label L and value V the entry is "L改为:V；".
                                sbLog.Append(hTable[dicKey]).Append("改为:").Append(newValue).Append("；");
                            }
                            // str8 is logged as typed, without lookup, whenever it is non-empty.
                            if (!string.IsNullOrEmpty(newAst.str8))
                            {
                                dicKey = "str8";
                                sbLog.Append(hTable[dicKey]).Append("改为:").Append(newAst.str8).Append("；");
                            }
                            if (!string.IsNullOrEmpty(newAst.useDeptId) && !newAst.useDeptId.Equals("0"))
                            {
                                newValue = GetFullName("ASM_A1_100", newAst.useDeptId);
                            }
                            else
                            {
                                newValue = string.Empty;
                            }
                            if (!string.IsNullOrEmpty(newValue))
                            {
                                dicKey = "useDeptId";
                                sbLog.Append(hTable[dicKey]).Append("改为:").Append(newValue).Append("；");
                            }
                            // The user name comes from the class-level sysCommonInterface, as in
                            // the single-edit log.
                            if (!string.IsNullOrEmpty(newAst.useUserId) && !newAst.useUserId.Equals("0"))
                            {
                                newValue = sysCommonInterface.GetMsUserByUserId(newAst.useUserId).userName;
                            }
                            else
                            {
                                newValue = string.Empty;
                            }
                            if (!string.IsNullOrEmpty(newValue))
                            {
                                dicKey = "useUserId";
                                sbLog.Append(hTable[dicKey]).Append("改为:").Append(newValue).Append("；");
                            }
                            // status is treated as a dictionary code, so any non-empty code is
                            // logged under its dictionary name.
                            if (!string.IsNullOrEmpty(newAst.status))
                            {
                                newValue = msDict.GetDictObject(newAst.status).dicName;
                            }
                            else
                            {
                                newValue = string.Empty;
                            }
                            if (!string.IsNullOrEmpty(newValue))
                            {
                                dicKey = "status";
                                // The status entry alone has a space before 改为, so it reads "L
                                // 改为:V；".
                                sbLog.Append(hTable[dicKey]).Append(" 改为:").Append(newValue).Append("；");
                            }
                            if (!string.IsNullOrEmpty(newAst.category) && !newAst.category.Equals("0"))
                            {
                                newValue = GetFullName("ASM_A1_80", newAst.category);
                            }
                            else
                            {
                                newValue = string.Empty;
                            }
                            if (!string.IsNullOrEmpty(newValue))
                            {
                                dicKey = "category";
                                sbLog.Append(hTable[dicKey]).Append("改为:").Append(newValue).Append("；");
                            }
                            if (!string.IsNullOrEmpty(newAst.adminDeptId) && !newAst.adminDeptId.Equals("0"))
                            {
                                newValue = GetFullName("ASM_A1_160", newAst.adminDeptId);
                            }
                            else
                            {
                                newValue = string.Empty;
                            }
                            if (!string.IsNullOrEmpty(newValue))
                            {
                                dicKey = "adminDeptId";
                                sbLog.Append(hTable[dicKey]).Append("改为:").Append(newValue).Append("；");

                            }

                            if (!string.IsNullOrEmpty(sbLog.ToString()))
                            {
                                string logHeader = string.Empty;
                                // Example: msg "Desk,Chair" gives the header
                                // "资产:[Desk,Chair]。修改字段如下：", followed by the entries with the last
                                // semicolon trimmed.
                                logHeader = "资产:[" + msg + "]。修改字段如下：";

                                msLog.logOperaType = "907001";
                                msLog.functionCode = "908001";
                                msLog.detail = "批量修改";
                                msLog.logDesc = logHeader + sbLog.ToString().TrimEnd('；');

                                msLogList.Add(msLog);
                            }
                            // These locals are cleared after msLog has been added, so the returned
                            // list still holds the entry.
                            sbLog = null;
                            hTable = null;
                            msLog = null;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
            return msLogList;
        }

        /// <summary>
        /// 拼接删除资产的日志信息
        /// </summary>
        /// <param name="assetIds">资产Id</param>
        /// <param name="isPhysics">是否物理删除</param>
        /// <returns>删除资产的日志信息</returns>
        private List<MsLog> AssembleDeleteAssetLog(string assetIds, bool isPhysics)
        {
            // Looks up every listed asset and writes one combined entry naming each asset's code
            // and name. With no matching rows, an empty id list, or any exception, the list comes
            // back empty.
            List<MsLog> lstLog = new List<MsLog>();
            try
            {
                if (!string.IsNullOrEmpty(assetIds))
                {
                    // getAssets receives a where fragment whose ids are quoted by ToSafeInList.
                    // The rows it returns must expose assetCode and assetName columns, which are
                    // read below.
                    DataSet ds = getAssets("  ASM_A1_10 IN (" + ToSafeInList(assetIds) + ")");
                    MsLog msLog = null;
                    if (null != ds && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        msLog = new MsLog();
                        StringBuilder strLogDesc = new StringBuilder();
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // Two rows A1/Desk and A2/Chair build
                            // "资产编号：A1、资产名称：Desk，资产编号：A2、资产名称：Chair" once the trailing full-width
                            // comma is trimmed.
                            strLogDesc.Append("资产编号：").Append(ds.Tables[0].Rows[i]["assetCode"].ToString()).Append("、");
                            strLogDesc.Append("资产名称：").Append(ds.Tables[0].Rows[i]["assetName"].ToString()).Append("，");
                        }
                        msLog.logOperaType = "907001";
                        msLog.functionCode = "908001";
                        // Both branches set the same detail, "删除资产"; only the 物理删除 or 逻辑删除 prefix
                        // on logDesc records the value of isPhysics.
                        if (isPhysics)
                        {
                            msLog.detail = "删除资产";
                            msLog.logDesc = "物理删除：" + strLogDesc.ToString().TrimEnd('，');
                        }
                        else
                        {
                            msLog.detail = "删除资产";
                            msLog.logDesc = "逻辑删除：" + strLogDesc.ToString().TrimEnd('，');
                        }
                        lstLog.Add(msLog);
                    }
                    ds = null;
                    msLog = null;
                }
            }
            catch
            {
            }
            return lstLog;
        }

        #endregion

        #region 资产期初信息
        /// <summary>
        /// 获取当前资产记账日期
        /// </summary>
        /// <returns>当前资产记账日期（yyyyMMdd）</returns>
        public string GetCurrentAccountDate()
        {
            // Reads dictionary entry "114001" and returns its dicValue, documented as yyyyMMdd. A
            // null entry yields an empty string, so callers must handle "" as "no date".
            string currentDate = string.Empty;
            MsDict msDict = new MsDict();
            msDict = new DictionaryInterface().GetDictObject("114001");
            if (null != msDict)
            {
                currentDate = msDict.dicValue;
            }
            return currentDate;
        }

        /// <summary>
        /// 保存当前资产记账日期
        /// </summary>
        /// <param name="accountDate">当前资产记账日期</param>
        /// <returns>结果信息</returns>
        public MsResult SaveAccountDate(string accountDate)
        {
            MsResult msResult = new MsResult();
            try
            {
                // Writes BAS_A1_50 of the BAS_A1 row whose BAS_A1_30 is "114001", the same key
                // that GetCurrentAccountDate passes to DictionaryInterface. Single quotes are
                // doubled because the value is concatenated into the SQL, and the date format is
                // not checked here.
                string sql = "UPDATE BAS_A1 SET BAS_A1_50 = '" + accountDate.Replace("'", "''")
                            + "' WHERE BAS_A1_30 = '114001'";
                int iRet = DataAccessor.ExecuteNonQuery(sql);
                // Zero affected rows, for example when no row carries that key, yields "-1".
                // resultNum is a string code, with "1" meaning saved.
                if (iRet > 0)
                {
                    msResult.resultNum = "1";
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
                // Any exception, including a NullReferenceException from a null accountDate,
                // returns "-990" with the exception's message instead of throwing.
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        #endregion

        #region 保存
        #region 保存资产到BUSINESSTEMP中，等待审核
        /// <summary>
        /// 保存资产到BUSINESSTEMP中，等待审核
        /// </summary>
        /// <param name="msAst">资产实体类</param>
        /// <returns>保存结果</returns>
        public MsResult SaveTemp(Callemex.Asm.Message.MsAsset msAst)
        {
            // Result codes set here are "-999" for missing input or a duplicate asset code. In
            // every other case the result is whatever the add or update helper returns.
            MsResult msResult = new MsResult();
            string strMsg = string.Empty;
            if (null == msAst)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            // The session entry "LogUserInfo" is cast to LoginUser. A missing entry gives null,
            // which is passed on as is, and this line needs a current HttpContext to run.
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            // An empty assetId marks a new asset. A non-empty one goes straight to updateAssetTemp
            // without the checkCode test.
            if (string.IsNullOrEmpty(msAst.assetId))
            {
                // checkCode returning false is reported as an asset number that already exists,
                // and nothing is inserted.
                if (checkCode(msAst))
                {
                    msResult = addnewAssetTemp(msAst, loginUser);
                    // A positive resultNum counts as success and triggers updateBuyDetailState.
                    // Convert.ToInt32 gives 0 for a null resultNum, while non-numeric text throws
                    // here, outside any catch.
                    if (Convert.ToInt32(msResult.resultNum) > 0)
                    {
                        updateBuyDetailState(msAst);
                    }
                }
                else
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "已存在此资产编号！";
                }
            }
            else
            {
                msResult = updateAssetTemp(msAst, loginUser);
            }
            return msResult;
        }
        /// <summary>
        /// 新增資產到BUSINESSTEMP中，等待審核
        /// 可按照資產數量循環新增資產信息
        /// </summary>
        /// <param name="msAst">資產實體類</param>
        /// <param name="loginUser">當前登陸用戶</param>
        /// <returns>新增資產結果</returns>
        private MsResult addnewAssetTemp(Callemex.Asm.Message.MsAsset msAst, LoginUser loginUser)
        {
            // Saves a quantity of N as N one-unit records when N > 1, otherwise as one record. The
            // returned MsResult is that of the last insert, not a summary of all of them.
            MsResult msResult = new MsResult();
            try
            {
                // 資產數量
                int quantity = 0;
                // 第一筆資產ID
                string firstAssetId = string.Empty;
                // 批量更新使用
                string querySQL = string.Empty;
                // 返回結果集
                List<string> attachResult = null;
                // 返回的資產編號字符串
                System.Text.StringBuilder otherAssetIds = new System.Text.StringBuilder();
                // 轉換資產的數量，為數字類型，為之後的循環使用
                try
                {
                    // A non-numeric or empty quantity is swallowed here and leaves 0, which takes
                    // the single-record path with msAst.quantity unchanged.
                    quantity = Convert.ToInt32(msAst.quantity);
                }
                catch { }
                // Only quantities of 2 or more are split; 1 and 0 both insert once.
                if (quantity > 1)
                {
                    for (int j = 0; j < quantity; j++)
                    {
                        // msAst is the caller's object, so every record is inserted from the same
                        // instance, and after a split its quantity stays "1" when this method
                        // returns.
                        msAst.quantity = "1";
                        msResult = addOneAssetTemp(msAst, loginUser);
                        // The first successful record's resultNum becomes firstAssetId, the source
                        // row whose ASM_A2_40 value and attachments are copied to the others. If
                        // the first insert fails, firstAssetId stays empty.
                        if (j == 0)
                        {
                            if (!string.IsNullOrEmpty(msResult.resultNum)
                                 && Convert.ToInt32(msResult.resultNum) > 0)
                            {
                                firstAssetId = msResult.resultNum;
                            }
                        }
                        else if (j > 0)
                        {
                            // Later inserts that succeed are collected for the copy step; failed
                            // ones are skipped without stopping the loop.
                            if (!string.IsNullOrEmpty(msResult.resultNum)
                                 && Convert.ToInt32(msResult.resultNum) > 0)
                            {
                                // Only results that parsed as positive integers are appended, so
                                // the unquoted IN list built below holds only numbers.
                                otherAssetIds.Append(msResult.resultNum).Append(",");
                            }
                        }
                    }
                    // Example: quantity 3 with new ids 101, 102 and 103 gives firstAssetId "101"
                    // and otherAssetIds "102,103,", so rows 102 and 103 take their ASM_A2_40 value
                    // from row 101.
                    if (!string.IsNullOrEmpty(otherAssetIds.ToString().TrimEnd(',')))
                    {
                        querySQL = "update ASM_A2 set ASM_A2_40=(select ASM_A2_40 from asm_a2 " +
                                  "where asm_a2_10='" + firstAssetId + "') where asm_a2_10 in (" + otherAssetIds.ToString().TrimEnd(',') + ")";
                        // If no later insert succeeded, otherAssetIds is empty and neither the
                        // copy nor the attachment step runs. saveAttcheFileTemp receives the list
                        // with its trailing comma still present.
                        DataAccessor.ExecuteNonQuery(querySQL);
                        // 保存上傳的附件
                        attachResult = saveAttcheFileTemp(firstAssetId, otherAssetIds.ToString());
                    }
                }
                else
                {
                    // msAst is passed through unchanged, quantity included.
                    msResult = addOneAssetTemp(msAst, loginUser);
                }
            }
            catch (Exception ex)
            {
                // On exception, resultNum "-990" and baseMeno1/baseMeno2 "0" replace whatever
                // earlier inserts returned. This method does not undo any insert made before the
                // exception.
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                msResult.baseMeno1 = "0";
                msResult.baseMeno2 = "0";
            }
            return msResult;
        }
        #endregion
        #endregion
    }
}
