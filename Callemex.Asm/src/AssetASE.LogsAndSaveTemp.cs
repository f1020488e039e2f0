/*
 * Builds Chinese-text operation log entries for adding, editing, bulk-editing and deleting assets.
 * It also reads and saves the current account period, and saves draft assets. Each log builder
 * follows the same pattern. It resolves display names through DictionaryInterface, GetDescNameById
 * or SysCommonInterface, and appends segments to a StringBuilder. It then trims the final
 * separator and returns a list holding zero or one MsLog, with any exception giving an empty list.
 * SaveTemp picks a path on assetId: a new asset goes through checkCode and addnewAssetTemp, an
 * existing one through updateAssetTemp. addnewAssetTemp may split one asset into several copies
 * through addOneAssetTemp and then link their attachment reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Interface;
using System.Xml.Serialization;
using Callemex.Utils;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

namespace Callemex.Asm
{
    public partial class AssetASE : IAsset
    {
        /// <summary>
        /// 根据选择的部门，获取其下的所有人员
        /// </summary>
        /// <param name="deptId">部门</param>
        /// <returns>人员</returns>
        private string getAllSubUserByDeptId(string deptId)
        {
            // Starts empty and is returned unchanged when the department lookup gives nothing, so
            // an empty string means no users were found.
            string resultStr = string.Empty;
            string subDeptStr = string.Empty;
            List<MsDept> lstDept = new List<MsDept>();
            List<MsUser> lstUser = new List<MsUser>();
            // One SysCommonInterface instance serves both the department lookup and the user
            // lookup that follows.
            SysCommonInterface sysInterface = new SysCommonInterface();

            //首先根据父部门获取所有子部门
            lstDept = sysInterface.GetAllSubDeptInfoById(deptId);

            // A null department list leaves subDeptStr empty, and no user lookup is made.
            if (lstDept != null)
            {
                // For departments with ids 5 and 7 the loop builds "5,7,", which the TrimEnd below
                // turns into "5,7".
                foreach (MsDept msDept in lstDept)
                {
                    // The ids are joined as "a,b,c". The trailing comma is removed below.
                    subDeptStr = subDeptStr + msDept.deptId + ",";
                }

                // Only trailing commas are removed, so ids that themselves contain commas would
                // split into extra parts in the user lookup.
                subDeptStr = subDeptStr.TrimEnd(',');
            }

            //然后根据所有子部门获取所有人员
            if (!string.IsNullOrEmpty(subDeptStr))
            {
                lstUser = new List<MsUser>();
                // Every department id is passed in one comma-separated string.
                lstUser = sysInterface.GetUserInfoByTypeId(NameType.DEPT, subDeptStr);

                // This throws if GetUserInfoByTypeId returns null, because only the department
                // list is null-checked.
                foreach (MsUser msUser in lstUser)
                {
                    // The same join pattern as the departments: users 11 and 12 give "11,12,"
                    // before trimming and "11,12" after.
                    resultStr = resultStr + msUser.userId + ",";
                }

                // Trimming only here keeps the result free of a trailing comma, and an empty user
                // list leaves it empty.
                resultStr = resultStr.TrimEnd(',');
            }

            // The result is a comma-separated list of user ids, or empty when no department or
            // user is found.
            return resultStr;
        }

        /// <summary>
        /// 组装新增资产日志
        /// </summary>
        /// <param name="msAst"></param>
        /// <returns></returns>
        private List<MsLog> AssembleAddAssetLog(MsAsset msAst)
        {
            // Callers always get a list, never null: empty when msAst is null or when any lookup
            // throws, otherwise exactly one entry.
            List<MsLog> lstLog = new List<MsLog>();
            // Used only to turn useUserId into a user name further down.
            SysCommonInterface sysCommon = new SysCommonInterface();

            // The try covers every lookup, so a failing lookup yields an empty list rather than an
            // exception for the caller.
            try
            {
                if (null != msAst)
                {
                    // Each display value starts empty and stays empty when its source field is
                    // empty, so the log still prints every label with nothing after it.
                    string astType = string.Empty;
                    string catg = string.Empty;
                    string useOrg = string.Empty;
                    string useUser = string.Empty;

                    // Dictionary lookups resolve the asset type code to its display name through
                    // dicName.
                    DictionaryInterface dictInterface = new DictionaryInterface();


                    if (!string.IsNullOrEmpty(msAst.assetTypeNum))
                    {
                        // A null result from GetDictObject makes dicName throw, and the catch then
                        // returns an empty list.
                        astType = dictInterface.GetDictObject(msAst.assetTypeNum).dicName;
                    }

                    if (!string.IsNullOrEmpty(msAst.category))
                    {
                        // The three trailing codes are passed to GetDescNameById together with the
                        // table name. Category uses the DIC_A4 set, and departments use SYS_A2
                        // with _30 before _20.
                        catg = GetDescNameById(msAst.category, "DIC_A4", "DIC_A4_10", "DIC_A4_20", "DIC_A4_40");
                    }

                    if (!string.IsNullOrEmpty(msAst.useDeptId))
                    {
                        // Department ids use the same SYS_A2 arguments as the edit and bulk-edit
                        // logs, so all three show the same department name for an id.
                        useOrg = GetDescNameById(msAst.useDeptId, "SYS_A2", "SYS_A2_10", "SYS_A2_30", "SYS_A2_20");
                    }

                    if (!string.IsNullOrEmpty(msAst.useUserId))
                    {
                        // A user id with no matching user makes userName throw. The catch then
                        // returns an empty list, so the add log is lost.
                        useUser = sysCommon.GetMsUserByUserId(msAst.useUserId).userName;
                    }

                    MsLog ml = new MsLog();
                    // Every log builder in this class sets this operation type and function code;
                    // only detail and logDesc differ between add, edit, bulk edit and delete.
                    ml.logOperaType = "907001";
                    ml.functionCode = "908001";
                    // detail names the kind of operation.
                    ml.detail = "新增资产";
                    // For an asset coded A001 and named Desk with no type, category, department or
                    // user, this gives " 编号 :A001 、名称：Desk 、类别： 、分类： 、使用部门： 、使用人员：".
                    ml.logDesc = " 编号 :" +  msAst.assetCode +
                        " 、名称：" + msAst.assetName +
                        " 、类别：" + astType +
                        " 、分类：" + catg +
                        " 、使用部门：" + useOrg +
                        " 、使用人员：" + useUser;

                    // At most one entry is ever added, because the method handles a single asset.
                    lstLog.Add(ml);
                }
            }
            catch
            {
            }

            // Either empty or holding the one add entry.
            return lstLog;
        }


        /// <summary>
        /// 组装更新资产日志
        /// </summary>
        /// <param name="oldAst"></param>
        /// <param name="newAst"></param>
        /// <returns></returns>
        public List<MsLog> AssembleEditAssetLog(MsAsset oldAst, MsAsset newAst)
        {
            // Stays empty unless both snapshots are present, the column labels load, every
            // comparison succeeds and at least one field differs.
            List<MsLog> lstLog = new List<MsLog>();

            try
            {
                // Both snapshots are needed, because every field compares oldAst against newAst;
                // either one null yields an empty list.
                if (oldAst != null && null != newAst)
                {
                    // Needed only for the useUserId branch, which shows user names instead of raw
                    // ids.
                    SysCommonInterface sysCommon = new SysCommonInterface();

                    List<MsAssetDict> dicBean = new List<MsAssetDict>();
                    // Field labels come from the dictionary rows flagged for ASM_A1. A field with
                    // no row gives a null label, which Append writes as nothing, so the line
                    // starts with ":".
                    dicBean = GetColumnsByWhereStr("DIC_B1_20='ASM_A1' AND DIC_B1_90='1'");

                    if (null != dicBean)
                    {
                        // Maps each column's engName to its chineseName, and the string keys below
                        // look up a field's label in it.
                        Hashtable ht = new Hashtable();

                        // Hashtable.Add throws on a duplicate engName. The outer catch then
                        // swallows it, and no edit log is produced at all.
                        foreach (MsAssetDict dic in dicBean)
                        {
                            // Hashtable.Add stores a null chineseName without complaint, and that
                            // label then appends as nothing.
                            ht.Add(dic.engName, dic.chineseName);
                        }

                        // Collects one "label:old 改为 new；" segment per changed field, in the fixed
                        // order of the checks below.
                        StringBuilder sb = new StringBuilder();
                        // Created even when nothing changed; it is added to the list only if sb
                        // ends up non-empty.
                        MsLog log = new MsLog();

                        // These are reused across all fields, and each branch reassigns oldValue and
                        // newValue before use, so no value carries over from an earlier field.
                        string resStr;
                        string oldValue;
                        string newValue;
                        DictionaryInterface dict;

                        // The inner try makes any failure during comparison drop the whole edit
                        // log, while the outer try still returns the empty list.
                        try
                        {
                            resStr = string.Empty;
                            oldValue = string.Empty;
                            newValue = string.Empty;
                            // One DictionaryInterface is shared by all dictionary-coded fields
                            // below: type, status, isExpand, isSignature, addMode, exitMode and
                            // measureUnit.
                            dict = new DictionaryInterface();

                            // Each comparison calls Equals on the old value. A null field on
                            // oldAst throws, the inner catch swallows it, and the whole edit log
                            // is dropped, including fields already compared.
                            if (!oldAst.assetCode.Equals(newAst.assetCode))
                            {
                                // resStr is the key into ht and must equal an engName row for the
                                // label to appear.
                                resStr = "assetCode";
                                // With label L, old code A001 and new code A002, this appends
                                // "L:A001 改为 A002；".
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.assetCode).Append(" 改为 ").Append(newAst.assetCode).Append("；");
                            }

                            if (!oldAst.assetName.Equals(newAst.assetName))
                            {
                                resStr = "assetName";
                                // Plain-text fields such as name are logged with their raw old and
                                // new values, with no lookup.
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.assetName).Append(" 改为 ").Append(newAst.assetName).Append("；");
                            }

                            if (!oldAst.assetOriCode.Equals(newAst.assetOriCode))
                            {
                                resStr = "assetOriCode";
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.assetOriCode).Append(" 改为 ").Append(newAst.assetOriCode).Append("；");
                            }

                            if (!oldAst.purchaseId.Equals(newAst.purchaseId))
                            {
                                resStr = "purchaseId";
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.purchaseId).Append(" 改为 ").Append(newAst.purchaseId).Append("；");
                            }

                            // The raw type codes are compared first; display names are looked up
                            // only when the codes differ.
                            if (!oldAst.assetTypeNum.Equals(newAst.assetTypeNum))
                            {
                                if (!string.IsNullOrEmpty(oldAst.assetTypeNum))
                                {
                                    // Only a non-empty code is resolved to its dicName; an empty
                                    // old code shows as nothing before " 改为 ".
                                    oldValue = dict.GetDictObject(oldAst.assetTypeNum).dicName;
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }

                                if (!string.IsNullOrEmpty(newAst.assetTypeNum))
                                {
                                    newValue = dict.GetDictObject(newAst.assetTypeNum).dicName;
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }

                                // The label key is "assetType", not the property name
                                // assetTypeNum, so the dictionary row must use that engName.
                                resStr = "assetType";
                                sb.Append(ht[resStr]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }

                            // A change to or from "0" is not logged, so setting or clearing these
                            // id fields through "0" leaves no trace. The "0" checks inside the
                            // branch can therefore never be true.
                            if (!oldAst.category.Equals(newAst.category)
                                && !oldAst.category.Equals("0")
                                && !newAst.category.Equals("0"))
                            {

                                if (!string.IsNullOrEmpty(oldAst.category) && !oldAst.category.Equals("0"))
                                {
                                    // Uses the same DIC_A4 arguments as the add log, so both logs
                                    // name a category the same way.
                                    oldValue = GetDescNameById(oldAst.category, "DIC_A4"
                                        , "DIC_A4_10", "DIC_A4_20", "DIC_A4_40");
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }

                                if (!string.IsNullOrEmpty(newAst.category) && !newAst.category.Equals("0"))
                                {
                                    newValue = GetDescNameById(newAst.category, "DIC_A4"
                                        , "DIC_A4_10", "DIC_A4_20", "DIC_A4_40");
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }

                                resStr = "category";
                                // For categories shown as X and Y with label L, this appends "L:X
                                // 改为 Y；".
                                sb.Append(ht[resStr]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }

                            if (!oldAst.quantity.Equals(newAst.quantity))
                            {
                                resStr = "quantity";
                                // Quantity is logged as its raw text, so a change from "1" to "01"
                                // is logged as a change even though the number is the same.
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.quantity).Append(" 改为 ").Append(newAst.quantity).Append("；");
                            }

                            // Department changes follow the same "0" rule as category: only
                            // changes between two real department ids are logged.
                            if (!oldAst.useDeptId.Equals(newAst.useDeptId)
                                && !oldAst.useDeptId.Equals("0") && !newAst.useDeptId.Equals("0"))
                            {
                                if (!string.IsNullOrEmpty(oldAst.useDeptId)
                                    && !oldAst.useDeptId.Equals("0"))
                                {
                                    // The department id is resolved to its name with the SYS_A2
                                    // arguments, in the same order used everywhere else in this
                                    // class.
                                    oldValue = GetDescNameById(oldAst.useDeptId, "SYS_A2"
                                        , "SYS_A2_10", "SYS_A2_30", "SYS_A2_20");
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }

                                if (!string.IsNullOrEmpty(newAst.useDeptId)
                                    && !newAst.useDeptId.Equals("0"))
                                {
                                    newValue = GetDescNameById(newAst.useDeptId, "SYS_A2"
                                        , "SYS_A2_10", "SYS_A2_30", "SYS_A2_20");
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }

                                resStr = "useDeptId";
                                sb.Append(ht[resStr]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }

                            // User changes follow the same "0" rule, and both ids are shown as
                            // user names.
                            if (!oldAst.useUserId.Equals(newAst.useUserId)
                                && !oldAst.useUserId.Equals("0") && !newAst.useUserId.Equals("0"))
                            {
                                if (!string.IsNullOrEmpty(oldAst.useUserId) && !oldAst.useUserId.Equals("0"))
                                {
                                    // GetMsUserByUserId is called once for the old user and once
                                    // for the new, so a change between two users costs two
                                    // lookups.
                                    oldValue = sysCommon.GetMsUserByUserId(oldAst.useUserId).userName;
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }

                                if (!string.IsNullOrEmpty(newAst.useUserId) && !newAst.useUserId.Equals("0"))
                                {
                                    newValue = sysCommon.GetMsUserByUserId(newAst.useUserId).userName;
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }

                                resStr = "useUserId";
                                sb.Append(ht[resStr]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }

                            // Status is a dictionary code; both sides are resolved to dicName, and
                            // an empty side shows as nothing.
                            if (!oldAst.status.Equals(newAst.status))
                            {
                                if (!string.IsNullOrEmpty(oldAst.status))
                                {
                                    oldValue = dict.GetDictObject(oldAst.status).dicName;
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }

                                if (!string.IsNullOrEmpty(newAst.status))
                                {
                                    newValue = dict.GetDictObject(newAst.status).dicName;
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }

                                resStr = "status";
                                sb.Append(ht[resStr]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }

                            // isExpand and isSignature are also stored as dictionary codes and
                            // shown by their dicName.
                            if (!oldAst.isExpand.Equals(newAst.isExpand))
                            {
                                if (!string.IsNullOrEmpty(oldAst.isExpand))
                                {
                                    oldValue = dict.GetDictObject(oldAst.isExpand).dicName;
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }

                                if (!string.IsNullOrEmpty(newAst.isExpand))
                                {
                                    newValue = dict.GetDictObject(newAst.isExpand).dicName;
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }

                                resStr = "isExpand";
                                sb.Append(ht[resStr]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }

                            if (!oldAst.isSignature.Equals(newAst.isSignature))
                            {
                                if (!string.IsNullOrEmpty(oldAst.isSignature))
                                {
                                    oldValue = dict.GetDictObject(oldAst.isSignature).dicName;
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }

                                if (!string.IsNullOrEmpty(newAst.isSignature))
                                {
                                    newValue = dict.GetDictObject(newAst.isSignature).dicName;
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }

                                resStr = "isSignature";
                                sb.Append(ht[resStr]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }

                            // The management department uses the same department lookup and "0"
                            // rule as the using department.
                            if (!oldAst.adminDeptId.Equals(newAst.adminDeptId)
                                && !oldAst.adminDeptId.Equals("0") && !newAst.adminDeptId.Equals("0"))
                            {
                                if (!string.IsNullOrEmpty(oldAst.adminDeptId)
                                    && !oldAst.adminDeptId.Equals("0"))
                                {
                                    oldValue = GetDescNameById(oldAst.adminDeptId, "SYS_A2"
                                        , "SYS_A2_10", "SYS_A2_30", "SYS_A2_20");
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }

                                if (!string.IsNullOrEmpty(newAst.adminDeptId)
                                    && !newAst.adminDeptId.Equals("0"))
                                {
                                    newValue = GetDescNameById(newAst.adminDeptId, "SYS_A2"
                                        , "SYS_A2_10", "SYS_A2_30", "SYS_A2_20");
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }

                                resStr = "adminDeptId";
                                sb.Append(ht[resStr]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }

                            // Add mode and exit mode are dictionary codes, resolved the same way
                            // as status.
                            if (!oldAst.addMode.Equals(newAst.addMode))
                            {
                                if (!string.IsNullOrEmpty(oldAst.addMode))
                                {
                                    oldValue = dict.GetDictObject(oldAst.addMode).dicName;
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }

                                if (!string.IsNullOrEmpty(newAst.addMode))
                                {
                                    newValue = dict.GetDictObject(newAst.addMode).dicName;
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }

                                resStr = "addMode";
                                sb.Append(ht[resStr]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }

                            if (!oldAst.exitMode.Equals(newAst.exitMode))
                            {
                                if (!string.IsNullOrEmpty(oldAst.exitMode))
                                {
                                    oldValue = dict.GetDictObject(oldAst.exitMode).dicName;
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }

                                if (!string.IsNullOrEmpty(newAst.exitMode))
                                {
                                    newValue = dict.GetDictObject(newAst.exitMode).dicName;
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }

                                resStr = "exitMode";
                                sb.Append(ht[resStr]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }

                            // Brand, standard and serial number are logged as raw text, with no
                            // lookup.
                            if (!oldAst.brand.Equals(newAst.brand))
                            {
                                resStr = "brand";
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.brand).Append(" 改为 ").Append(newAst.brand).Append("；");
                            }

                            if (!oldAst.standard.Equals(newAst.standard))
                            {
                                resStr = "standard";
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.standard).Append(" 改为 ").Append(newAst.standard).Append("；");
                            }

                            if (!oldAst.serialNo.Equals(newAst.serialNo))
                            {
                                resStr = "serialNo";
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.serialNo).Append(" 改为 ").Append(newAst.serialNo).Append("；");
                            }

                            // Measure units are dictionary codes, so the log shows unit names
                            // rather than codes.
                            if (!oldAst.measureUnit.Equals(newAst.measureUnit))
                            {
                                if (!string.IsNullOrEmpty(oldAst.measureUnit))
                                {
                                    oldValue = dict.GetDictObject(oldAst.measureUnit).dicName;
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }

                                if (!string.IsNullOrEmpty(newAst.measureUnit))
                                {
                                    newValue = dict.GetDictObject(newAst.measureUnit).dicName;
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }

                                resStr = "measureUnit";
                                sb.Append(ht[resStr]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }

                            // The original worth and its description are appended through Append,
                            // which writes each value's string form.
                            if (!oldAst.assetOriWorth.Equals(newAst.assetOriWorth))
                            {
                                resStr = "assetOriWorth";
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.assetOriWorth).Append(" 改为 ").Append(newAst.assetOriWorth).Append("；");
                            }

                            if (!oldAst.oriWorthDesc.Equals(newAst.oriWorthDesc))
                            {
                                resStr = "oriWorthDesc";
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.oriWorthDesc).Append(" 改为 ").Append(newAst.oriWorthDesc).Append("；");
                            }

                            if (!oldAst.factoryName.Equals(newAst.factoryName))
                            {
                                resStr = "factoryName";
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.factoryName).Append(" 改为 ").Append(newAst.factoryName).Append("；");
                            }

                            // The three dates are compared with Equals and appended as they are,
                            // so the log shows their default string form.
                            if (!oldAst.purchaseDt.Equals(newAst.purchaseDt))
                            {
                                resStr = "purchaseDt";
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.purchaseDt).Append(" 改为 ").Append(newAst.purchaseDt).Append("；");
                            }

                            if (!oldAst.drawDt.Equals(newAst.drawDt))
                            {
                                resStr = "drawDt";
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.drawDt).Append(" 改为 ").Append(newAst.drawDt).Append("；");
                            }

                            if (!oldAst.insDt.Equals(newAst.insDt))
                            {
                                resStr = "insDt";
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.insDt).Append(" 改为 ").Append(newAst.insDt).Append("；");
                            }

                            // The memo is compared and logged in full, so long memos make long log
                            // lines.
                            if (!oldAst.memo.Equals(newAst.memo))
                            {
                                resStr = "memo";
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.memo).Append(" 改为 ").Append(newAst.memo).Append("；");
                            }

                            // Addresses use the DIC_A5 set with the same 10, 20, 40 suffix order
                            // as categories, plus the same "0" rule.
                            if (!oldAst.addressId.Equals(newAst.addressId)
                                && !oldAst.addressId.Equals("0") && !newAst.addressId.Equals("0"))
                            {
                                if (!string.IsNullOrEmpty(oldAst.addressId) && !oldAst.addressId.Equals("0"))
                                {
                                    oldValue = GetDescNameById(oldAst.addressId, "DIC_A5"
                                        , "DIC_A5_10", "DIC_A5_20", "DIC_A5_40");
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }

                                if (!string.IsNullOrEmpty(newAst.addressId) && !newAst.addressId.Equals("0"))
                                {
                                    newValue = GetDescNameById(newAst.addressId, "DIC_A5"
                                        , "DIC_A5_10", "DIC_A5_20", "DIC_A5_40");
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }

                                resStr = "addressId";
                                sb.Append(ht[resStr]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }

                            // dic3 is logged as its raw value, with no dictionary lookup.
                            if (!oldAst.dic3.Equals(newAst.dic3))
                            {
                                resStr = "dic3";
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.dic3).Append(" 改为 ").Append(newAst.dic3).Append("；");
                            }

                            // Purpose and provider name are free text, logged as entered.
                            if (!oldAst.assetPurpose.Equals(newAst.assetPurpose))
                            {
                                resStr = "assetPurpose";
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.assetPurpose).Append(" 改为 ").Append(newAst.assetPurpose).Append("；");
                            }

                            if (!oldAst.providerName.Equals(newAst.providerName))
                            {
                                resStr = "providerName";
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.providerName).Append(" 改为 ").Append(newAst.providerName).Append("；");
                            }

                            // str8, str28 and str29 are logged raw under their own keys, so their
                            // labels come only from the ASM_A1 dictionary rows.
                            if (!oldAst.str8.Equals(newAst.str8))
                            {
                                resStr = "str8";
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.str8).Append(" 改为 ").Append(newAst.str8).Append("；");
                            }

                            if (!oldAst.str28.Equals(newAst.str28))
                            {
                                resStr = "str28";
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.str28).Append(" 改为 ").Append(newAst.str28).Append("；");
                            }

                            if (!oldAst.str29.Equals(newAst.str29))
                            {
                                resStr = "str29";
                                sb.Append(ht[resStr]).Append(":").Append(oldAst.str29).Append(" 改为 ").Append(newAst.str29).Append("；");
                            }

                            // The log is produced only when at least one field changed. The
                            // trailing full-width semicolon is trimmed, and the entry is prefixed
                            // with the old code and name.
                            if (!string.IsNullOrEmpty(sb.ToString()))
                            {
                                string msg = string.Empty;
                                // The prefix uses the old code and name; for A001 and Desk it is "
                                // [A001-Desk]：", even when the code itself was changed.
                                msg = " [" + oldAst.assetCode + "-" + oldAst.assetName + "]：";

                                log.logOperaType = "907001";
                                log.functionCode = "908001";
                                log.detail = "修改资产";
                                // For segments "L1:A 改为 B；L2:1 改为 2；" this gives the prefix, then
                                // "L1:A 改为 B；L2:1 改为 2" with only the last full-width semicolon
                                // trimmed.
                                log.logDesc = msg + sb.ToString().TrimEnd('；');

                                // At most one entry is added, so all changes to an asset appear in
                                // a single log line.
                                lstLog.Add(log);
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

            // Empty when nothing changed or a step failed, otherwise one edit entry.
            return lstLog;
        }

        /// <summary>
        /// 组装批量修改日志
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="newAst"></param>
        /// <returns></returns>
        public List<MsLog> AssembleBatchEditAssetLog(string msg, MsAsset newAst)
        {
            // Like the single-asset builders, this returns an empty list rather than null on every
            // failure path.
            List<MsLog> lstLog = new List<MsLog>();

            try
            {
                // msg is the caller's description of the assets edited. Without it, or without
                // newAst, no log is produced.
                if (!string.IsNullOrEmpty(msg) && null != newAst)
                {
                    List<MsAssetDict> dicBean = new List<MsAssetDict>();
                    // Uses the same ASM_A1 dictionary filter as the edit log, so both logs use the
                    // same field labels.
                    dicBean = GetColumnsByWhereStr("DIC_B1_20='ASM_A1' AND DIC_B1_90='1'");

                    if (null != dicBean)
                    {
                        Hashtable ht = new Hashtable();

                        foreach (MsAssetDict dic in dicBean)
                        {
                            // A duplicate engName throws here, and the outer catch returns an
                            // empty list.
                            ht.Add(dic.engName, dic.chineseName);
                        }

                        // Each segment has the form "label改为:value；". There is no old value,
                        // because a bulk edit covers many assets with different old states.
                        StringBuilder sb = new StringBuilder();
                        MsLog log = new MsLog();

                        string resStr;
                        // value is reassigned in both branches of every field, so a value from an
                        // earlier field never reaches a later one.
                        string value;
                        DictionaryInterface dict;
                        SysCommonInterface sysCommon;

                        try
                        {
                            resStr = string.Empty;
                            value = string.Empty;
                            dict = new DictionaryInterface();
                            // Needed only for turning useUserId into a user name.
                            sysCommon = new SysCommonInterface();

                            // In a bulk edit only non-empty, non-"0" values are treated as
                            // changes, so a blank field means "left unchanged" and is not logged.
                            if (!string.IsNullOrEmpty(newAst.addressId) && !newAst.addressId.Equals("0"))
                            {
                                // The address id is resolved with the same DIC_A5 arguments as the
                                // edit log.
                                value = GetDescNameById(newAst.addressId, "DIC_A5"
                                    , "DIC_A5_10", "DIC_A5_20", "DIC_A5_40");
                            }
                            else
                            {
                                value = string.Empty;
                            }

                            // The segment is added only when the lookup gives a non-empty name, so
                            // an id with no name is skipped as well.
                            if (!string.IsNullOrEmpty(value))
                            {
                                resStr = "addressId";
                                sb.Append(ht[resStr]).Append("改为:").Append(value).Append("；");
                            }

                            // str8 is free text. It is logged whenever it is non-empty, and unlike
                            // the id fields it has no "0" exclusion.
                            if (!string.IsNullOrEmpty(newAst.str8))
                            {
                                resStr = "str8";
                                sb.Append(ht[resStr]).Append("改为:").Append(newAst.str8).Append("；");
                            }

                            if (!string.IsNullOrEmpty(newAst.useDeptId) && !newAst.useDeptId.Equals("0"))
                            {
                                // The department id is resolved with the SYS_A2 arguments shared
                                // with the other logs.
                                value = GetDescNameById(newAst.useDeptId, "SYS_A2"
                                    , "SYS_A2_10", "SYS_A2_30", "SYS_A2_20");
                            }
                            else
                            {
                                value = string.Empty;
                            }

                            if (!string.IsNullOrEmpty(value))
                            {
                                resStr = "useDeptId";
                                sb.Append(ht[resStr]).Append("改为:").Append(value).Append("；");
                            }

                            if (!string.IsNullOrEmpty(newAst.useUserId) && !newAst.useUserId.Equals("0"))
                            {
                                // The user id is shown as the user's name; an empty userName
                                // leaves the field out of the log.
                                value = sysCommon.GetMsUserByUserId(newAst.useUserId).userName;
                            }
                            else
                            {
                                value = string.Empty;
                            }

                            if (!string.IsNullOrEmpty(value))
                            {
                                resStr = "useUserId";
                                sb.Append(ht[resStr]).Append("改为:").Append(value).Append("；");
                            }

                            if (!string.IsNullOrEmpty(newAst.status))
                            {
                                // Status has no "0" exclusion; any non-empty code is resolved
                                // through the dictionary.
                                value = dict.GetDictObject(newAst.status).dicName;
                            }
                            else
                            {
                                value = string.Empty;
                            }

                            if (!string.IsNullOrEmpty(value))
                            {
                                resStr = "status";
                                // This label is followed by " 改为:" with a leading space, unlike
                                // the other fields.
                                sb.Append(ht[resStr]).Append(" 改为:").Append(value).Append("；");
                            }

                            if (!string.IsNullOrEmpty(newAst.category) && !newAst.category.Equals("0"))
                            {
                                // Category uses the DIC_A4 arguments, and "0" counts as left
                                // unchanged like the other id fields.
                                value = GetDescNameById(newAst.category, "DIC_A4"
                                    , "DIC_A4_10", "DIC_A4_20", "DIC_A4_40");
                            }
                            else
                            {
                                value = string.Empty;
                            }

                            if (!string.IsNullOrEmpty(value))
                            {
                                resStr = "category";
                                sb.Append(ht[resStr]).Append("改为:").Append(value).Append("；");
                            }

                            if (!string.IsNullOrEmpty(newAst.adminDeptId) && !newAst.adminDeptId.Equals("0"))
                            {
                                // The management department is handled like the using department.
                                value = GetDescNameById(newAst.adminDeptId, "SYS_A2"
                                    , "SYS_A2_10", "SYS_A2_30", "SYS_A2_20");
                            }
                            else
                            {
                                value = string.Empty;
                            }

                            if (!string.IsNullOrEmpty(value))
                            {
                                resStr = "adminDeptId";
                                sb.Append(ht[resStr]).Append("改为:").Append(value).Append("；");
                            }

                            // Nothing is logged when no field carried a value, so a bulk edit that
                            // changed nothing leaves no entry.
                            if (!string.IsNullOrEmpty(sb.ToString()))
                            {
                                string log_msg = string.Empty;
                                // With msg "A001,A002" this gives "资产:[A001,A002]。修改字段如下：",
                                // followed by the segments.
                                log_msg = "资产:[" + msg + "]。修改字段如下：";

                                log.logOperaType = "907001";
                                log.functionCode = "908001";
                                log.detail = "批量修改";
                                // The final full-width semicolon is trimmed, just as in the
                                // single-asset edit log.
                                log.logDesc = log_msg + sb.ToString().TrimEnd('；');

                                // One entry covers the whole batch, not one entry per asset.
                                lstLog.Add(log);
                            }

                            sb = null;
                            ht = null;
                            log = null;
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

            // Empty or holding the single bulk-edit entry.
            return lstLog;
        }

        /// <summary>
        /// 组装删除资产组装
        /// </summary>
        /// <param name="assetIds"></param>
        /// <param name="isPhysics"></param>
        /// <returns></returns>
        private List<MsLog> AssembleDeleteAssetLog(string assetIds, bool isPhysics)
        {
            // Returns an empty list when the ids are missing, fail the isIdList check, match no
            // rows or the query throws.
            List<MsLog> lstLog = new List<MsLog>();

            try
            {
                // The id list goes into an IN clause as raw text, so only lists that pass isIdList
                // are queried. Any other list yields no log.
                if (!string.IsNullOrEmpty(assetIds) && isIdList(assetIds))
                {
                    // The DataSet columns are read by the names assetCode and assetName, so
                    // getAssets must return columns with those names.
                    DataSet ds = getAssets("  ASM_A1_10 IN (" + assetIds + ")");
                    // Stays null unless at least one row comes back.
                    MsLog log = null;

                    // If any id in the list matches, a log is written; ids with no row simply
                    // don't appear in the text.
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        log = new MsLog();

                        StringBuilder sb = new StringBuilder();

                        // Each asset adds "code、name，". The final full-width comma is trimmed
                        // below.
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // With rows (A001, Desk) and (A002, Chair) the loop builds
                            // "资产编号：A001、资产名称：Desk，资产编号：A002、资产名称：Chair，".
                            sb.Append("资产编号：").Append(ds.Tables[0].Rows[i]["assetCode"].ToString()).Append("、");
                            sb.Append("资产名称：").Append(ds.Tables[0].Rows[i]["assetName"].ToString()).Append("，");
                        }

                        // The same operation type and function code as the other builders; only
                        // detail and logDesc tell this entry apart.
                        log.logOperaType = "907001";
                        log.functionCode = "908001";
                        log.detail = "删除资产";

                        // The physical and logical delete variants differ only in the log text.
                        if (isPhysics)
                        {
                            // The physical-delete prefix has a space after the colon, while the
                            // logical-delete prefix below does not.
                            log.logDesc = "物理删除资产如下 ： " + sb.ToString().TrimEnd('，');
                        }
                        else
                        {
                            log.logDesc = "逻辑删除资产如下 ：" + sb.ToString().TrimEnd('，');
                        }

                        // All deleted assets share one entry.
                        lstLog.Add(log);
                    }

                    ds = null;
                    log = null;
                }
            }
            catch
            {
            }

            // Empty or holding the single delete entry.
            return lstLog;
        }

        /// <summary>
        /// 判断是否为以逗号分隔的数字编号列表
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static bool isIdList(string ids)
        {
            // Every comma-separated part must parse as a long after trimming spaces and single
            // quotes. For example, "12, '34'" passes and "12,abc" fails. An empty part, such as
            // one left by a trailing comma, fails, because long.TryParse rejects an empty string.
            foreach (string part in ids.Split(','))
            {
                long id;
                // Spaces are trimmed before quotes, so " '7' " becomes "'7'" and then "7".
                // long.TryParse also accepts a sign, so "-5" passes.
                if (!long.TryParse(part.Trim().Trim('\''), out id))
                {
                    // The first bad part ends the check at once; later parts are not examined.
                    return false;
                }
            }

            // Reached only when every part parsed. Callers guard against null and empty input
            // first, because Split would fail on null.
            return true;
        }

        /// <summary>
        /// 获取当前会计期
        /// </summary>
        /// <returns></returns>
        public string GetCurrentAccountDate()
        {
            // Empty is returned when the dictionary has no entry for the key.
            string accountDate = string.Empty;
            MsDict dict = new MsDict();

            // Reads the same dictionary key that SaveAccountDate updates, so a saved value is what
            // this method returns.
            dict = new DictionaryInterface().GetDictObject("114001");

            // Returns an empty string when no dictionary entry exists for the key.
            if (null != dict)
            {
                // The period is taken from dicValue, not from dicName.
                accountDate = dict.dicValue;
            }

            return accountDate;
        }

        /// <summary>
        /// 保存会计期
        /// </summary>
        /// <param name="accountDate"></param>
        public MsResult SaveAccountDate(string accountDate)
        {
            // resultNum is "1" on success, "-1" when no row matched and "-990" on an exception.
            MsResult resultBean = new MsResult();

            try
            {
                // Single quotes are doubled so the value stays inside the SQL string literal. Only
                // the BAS_A1 row whose BAS_A1_30 key is '114001' is updated, which is the same key
                // GetCurrentAccountDate reads.
                string strSql = "UPDATE BAS_A1 SET BAS_A1_50 = '" + accountDate.Replace("'", "''") + "' WHERE BAS_A1_30 = '114001'";
                // Returns the number of updated rows; more than one row with the key still counts
                // as success.
                int resInt = DataAccessor.ExecuteNonQuery(strSql);

                // Zero affected rows means no row holds that key, and this is reported as failure
                // "-1". An exception is reported as "-990" with its message.
                if (resInt > 0)
                {
                    // Any positive count counts as success.
                    resultBean.resultNum = "1";
                    resultBean.resultMsg = "保存成功！";
                }
                else
                {
                    resultBean.resultNum = "-1";
                    resultBean.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                // Exceptions do not propagate; callers must check resultNum.
                resultBean.resultNum = "-990";
                resultBean.resultMsg = ex.Message;
            }

            return resultBean;
        }

        /// <summary>
        /// 保存资产--只保存资产，与资产状态变更申请、资产业务变更申请无关
        /// </summary>
        /// <param name="msAst"></param>
        /// <returns></returns>
        public MsResult SaveTemp(MsAsset msAst)
        {
            // The same result codes as the helpers it calls: "-999" for input or duplicate-code
            // problems, and otherwise what addnewAssetTemp or updateAssetTemp returns.
            MsResult resultBean = new MsResult();

            string resultStr = string.Empty;

            // Returns "-999" at once, so no login user is read and nothing is saved.
            if (null == msAst)
            {
                resultBean.resultNum = "-999";
                resultBean.resultMsg = "操作失败:缺少必要参数!";
                return resultBean;
            }

            // The current login user is read only after msAst passes the null check, and is handed
            // to whichever save path runs.
            LoginUser sysUser = Callemex.Utils.Common.MsLoginUser;

            // An empty assetId means a new asset: the code is checked for uniqueness first. A
            // non-empty assetId updates the existing draft without that check.
            if (string.IsNullOrEmpty(msAst.assetId))
            {
                // checkCode must return true for the code to be treated as unused; false leads to
                // the duplicate-code result below.
                if (checkCode(msAst))
                {
                    // For a multi-copy asset this holds the result of the last copy saved.
                    resultBean = addnewAssetTemp(msAst, sysUser);

                    // Convert.ToInt32 throws here if addnewAssetTemp leaves resultNum empty or
                    // non-numeric. A positive value means the asset was saved, and only then is
                    // the purchase detail state updated.
                    if (Convert.ToInt32(resultBean.resultNum) > 0)
                    {
                        // The purchase detail state is updated once per SaveTemp call, even when
                        // several copies were created.
                        updateBuyDetailState(msAst);
                    }
                }
                else
                {
                    // Nothing is written when the code already exists.
                    resultBean.resultNum = "-999";
                    resultBean.resultMsg = "已存在此资产编号！";
                }
            }
            else
            {
                // Updates take no uniqueness check and do not touch the purchase detail state.
                resultBean = updateAssetTemp(msAst, sysUser);
            }

            // Callers read resultNum to tell success from failure.
            return resultBean;
        }

        /// <summary>
        /// 新增资产方法
        /// </summary>
        /// <param name="msAst"></param>
        /// <param name="loginUser"></param>
        /// <returns></returns>
        private MsResult addnewAssetTemp(MsAsset msAst, LoginUser loginUser)
        {
            // The default result is returned only if a save path does not replace it.
            MsResult result = new MsResult();

            try
            {
                // num stays 0 when quantity is missing or cannot be converted, which sends the
                // asset down the single-save path.
                int num = 0;

                try
                {
                    // Convert.ToInt32 returns 0 for null. Text such as "2.5" or "abc" throws, is
                    // caught here, and leaves num at 0.
                    num = Convert.ToInt32(msAst.quantity);
                }
                catch
                {
                }

                // A quantity above 1 is split into that many separate assets, each saved with
                // quantity "1". A quantity that is empty, non-numeric or out of int range leaves
                // num at 0 and falls through to a single save with the original quantity text.
                if (num > 1)
                {
                    // Holds the first copy's id once it saves; it stays empty if that copy fails.
                    string assetId = string.Empty;
                    StringBuilder sb = new StringBuilder();

                    // For quantity "3" this saves three assets. If they get ids 101, 102 and 103,
                    // assetId becomes "101" and sb becomes "102,103,".
                    for (int k = 0; k < num; k++)
                    {
                        // The same MsAsset instance is reused for every copy, so the caller's
                        // object ends with quantity "1" after this loop.
                        msAst.quantity = "1";

                        // result is overwritten on each pass, so the method returns the outcome of
                        // the last copy only.
                        result = addOneAssetTemp(msAst, loginUser);

                        // A positive resultNum is read as the new asset's id. The first copy's id
                        // is kept apart as the attachment source, and the later ids are collected
                        // for the shared-attachment update.
                        if (k == 0)
                        {
                            // A non-numeric resultNum makes Convert.ToInt32 throw here, which ends
                            // the loop and reaches the "-990" catch below.
                            if (!string.IsNullOrEmpty(result.resultNum) && Convert.ToInt32(result.resultNum) > 0)
                            {
                                assetId = result.resultNum;
                            }
                        }
                        else if (k > 0)
                        {
                            if (!string.IsNullOrEmpty(result.resultNum) && Convert.ToInt32(result.resultNum) > 0)
                            {
                                // Copies that fail to save are skipped, so the id list can be
                                // shorter than num.
                                sb.Append(result.resultNum).Append(",");
                            }
                        }
                    }

                    //保存附件
                    if (!string.IsNullOrEmpty(sb.ToString().TrimEnd(',')))
                    {
                        // Every copy after the first is pointed at the first copy's ASM_A2_40
                        // value, so all copies share one attachment reference. This runs only when
                        // at least one later copy saved; if the first copy failed, assetId is
                        // empty and the subquery matches no row.
                        string sqlStr = "update ASM_A2 set ASM_A2_40=(select ASM_A2_40 from asm_a2 where asm_a2_10='" + assetId + "') where asm_a2_10 in (" + sb.ToString().TrimEnd(',') + ")";

                        // In the quantity-3 example, rows 102 and 103 receive row 101's ASM_A2_40
                        // value.
                        DataAccessor.ExecuteNonQuery(sqlStr);

                        // sb still ends with a comma here, unlike the trimmed list used in the
                        // UPDATE above, so saveAttcheFileTemp receives the raw list.
                        List<string> lstAttchIds = saveAttcheFileTemp(assetId, sb.ToString());
                    }

                }
                else
                {
                    // Quantities of 0 or 1, and values that fail conversion, save a single asset
                    // with the quantity text left as it was.
                    result = addOneAssetTemp(msAst, loginUser);
                }

            }
            catch (Exception ex)
            {
                // baseMeno1 and baseMeno2 are set to "0" only on this exception path. A partial
                // multi-copy save may already have written rows before the exception.
                result.resultNum = "-990";
                // The exception message is passed back to the caller as resultMsg.
                result.resultMsg = ex.Message;
                result.baseMeno1 = "0";
                result.baseMeno2 = "0";
            }

            return result;
        }
    }
}
