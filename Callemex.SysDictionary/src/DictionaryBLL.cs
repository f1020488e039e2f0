/*
 * Forwards dictionary operations to an IDictionary implementation that GetBllObj creates on each
 * call. The operations cover list and lookup queries, keyword conversion lookups, and filling Web
 * Forms DropDownList or WinForms ComboBox controls with a dictionary class's entries. Every method
 * passes its arguments through unchanged and returns what that instance gives back, so the class
 * holds no state. The two Bind families share the same overload shapes and differ only in the
 * control type. Exceptions from the factory or the implementation are not caught.
 */
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using Callemex.Utils;
using Callemex.Message;

namespace Callemex.SysDictionary
{
    public class DictionaryBLL
    {
        /// <summary>
        /// Returns the implementation's list directly without clearing the local reference;
        /// otherwise the same pass-through of dictType.
        /// </summary>
        public List<MsDictClass> BindDictionaryTree(string dictType)
        {
            IDictionary Ibll = GetBllObj();
            return Ibll.GetDicTreeTable(dictType);
        }

        /// <summary>
        /// mdc, sDicCode and sDicName go to GetDicListData in the same order; any filtering on code
        /// and name happens in the implementation.
        /// </summary>
        public List<MsDict> GetDicList(MsDictClass mdc, string sDicCode, string sDicName)
        {
            IDictionary Ibll = GetBllObj();
            List<MsDict> lisDict = Ibll.GetDicListData(mdc, sDicCode, sDicName);
            Ibll = null;
            return lisDict;
        }

        /// <summary>
        /// The public name differs from the interface: RemoveDicContent forwards to DelDicContent
        /// and returns its MsResult unchanged.
        /// </summary>
        public MsResult RemoveDicContent(MsDict md)
        {
            IDictionary Ibll = GetBllObj();
            MsResult result = Ibll.DelDicContent(md);
            Ibll = null;
            return result;
        }

        /// <summary>
        /// AddDict forwards to InsertDict and returns its MsDict unchanged.
        /// </summary>
        public MsDict AddDict(MsDict md)
        {
            IDictionary Ibll = GetBllObj();
            MsDict dicResult = Ibll.InsertDict(md);
            Ibll = null;
            return dicResult;
        }

        public MsDict GetDicObject(string id)
        {
            IDictionary Ibll = GetBllObj();
            MsDict mdObj = Ibll.GetDicObject(id);
            Ibll = null;
            return mdObj;
        }

        public MsDictClass GetMdcObj(string id)
        {
            IDictionary Ibll = GetBllObj();
            MsDictClass mdcObj = Ibll.GetMdcObj(id);
            Ibll = null;
            return mdcObj;
        }

        /// <summary>
        /// GetMdcObj takes an id and GetMdcByTypeId a code; both return an MsDictClass from the
        /// IDictionary implementation, not from DictClassBLL.
        /// </summary>
        public MsDictClass GetMdcByTypeId(string mdCode)
        {
            IDictionary Ibll = GetBllObj();
            MsDictClass mdcObj = Ibll.GetMdcByTypeId(mdCode);
            Ibll = null;
            return mdcObj;
        }

        #region 字典转换
        /// <summary>
        /// The keyword is passed as given; no trimming or null check happens here.
        /// </summary>
        public List<MsDict> GetMsTypeList(string sKeyWord)
        {
            IDictionary Ibll = GetBllObj();
            List<MsDict> lisType = Ibll.GetMsTypeList(sKeyWord);
            Ibll = null;
            return lisType;
        }

        public MsTypeCode GetMsType(string sKeyWord)
        {
            IDictionary Ibll = GetBllObj();
            MsTypeCode mtc = Ibll.GetMsType(sKeyWord);
            Ibll = null;
            return mtc;
        }

        /// <summary>
        /// engCode is passed through as is; it is the MsDict field that DictClassASE fills from
        /// BAS_A1_30.
        /// </summary>
        public List<MsDict> GetClickSel(string engCode)
        {
            IDictionary Ibll = GetBllObj();
            List<MsDict> lisType = Ibll.GetClickSel(engCode);
            Ibll = null;
            return lisType;
        }

        public string GetNameByCode(string engCode)
        {
            IDictionary Ibll = GetBllObj();
            string sName = Ibll.GetNameByCode(engCode);
            Ibll = null;
            return sName;
        }

        //获得业务类型列表
        public List<MsDict> GetMsDictList(string dictClassCode, string strDictCode)
        {
            IDictionary Ibll = GetBllObj();
            List<MsDict> dictList = Ibll.GetMsDictList(dictClassCode, strDictCode);
            Ibll = null;
            return dictList;
        }

        /// <summary>
        /// 获取业务类型
        /// </summary>
        /// <param name="dictClassCode">业务大类代码</param>
        /// <param name="filterDictCodes">需过滤的业务小类代码</param>
        /// <param name="categoryCode1">所属系统</param>
        /// <param name="categoryCode2">所属菜单</param>
        /// <returns></returns>
        public List<MsDict> GetMsDictList(string dictClassCode, string filterDictCodes, string categoryCode1, string categoryCode2)
        {
            IDictionary Ibll = GetBllObj();
            List<MsDict> dictList = Ibll.GetMsDictList(dictClassCode, filterDictCodes, categoryCode1, categoryCode2);
            Ibll = null;
            return dictList;
        }


        /// <summary>
        /// Looks up by engCode, unlike GetDicObject, which takes an id.
        /// </summary>
        public MsDict GetDictObject(string engCode)
        {

            IDictionary Ibll = GetBllObj();
            MsDict dictObj = Ibll.GetDictObject(engCode);
            Ibll = null;
            return dictObj;
        }



        /// <summary>
        /// 绑定下拉字典值
        /// </summary>
        /// <param name="ddl">下拉列表对象</param>
        /// <param name="dictClassCode">字典类型</param>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode)
        {
            IDictionary Ibll = GetBllObj();
            Ibll.BindDropDown(ref ddl, dictClassCode);
        }
        /// <summary>
        /// 绑定下拉字典值
        /// </summary>
        /// <param name="ddl">下拉列表对象</param>
        /// <param name="dictClassCode">字典类型</param>
        /// <param name="filterDictCodes">需过滤的字典小类代码</param>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes)
        {
            IDictionary Ibll = GetBllObj();
            Ibll.BindDropDown(ref ddl, dictClassCode, filterDictCodes);
        }

        /// <summary>
        ///  绑定下拉字典值
        /// </summary>
        /// <param name="ddl">下拉列表对象</param>
        /// <param name="dictClassCode">字典类型</param>
        /// <param name="bEmptyHeader">是否有空</param>
        /// <param name="headerText">空文本内容</param>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, bool bEmptyHeader, string headerText)
        {
            IDictionary Ibll = GetBllObj();
            Ibll.BindDropDown(ref ddl, dictClassCode, bEmptyHeader, headerText);
        }


        /// <summary>
        /// enDefSel is one of eDefSelType's NOTHING, DEFAULT or POINTED; selValue travels with it
        /// unchanged.
        /// </summary>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, eDefSelType enDefSel, string selValue)
        {
            IDictionary Ibll = GetBllObj();
            Ibll.BindDropDown(ref ddl, dictClassCode, enDefSel, selValue);
        }


        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText)
        {
            IDictionary Ibll = GetBllObj();
            Ibll.BindDropDown(ref ddl, dictClassCode, filterDictCodes, bEmptyHeader, headerText);
        }


        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, eDefSelType enDefSel, string selValue)
        {
            IDictionary Ibll = GetBllObj();
            Ibll.BindDropDown(ref ddl, dictClassCode, filterDictCodes, enDefSel, selValue);
        }


        /// <summary>
        /// The widest overload: filter codes, the empty-header flag with its text, and the default
        /// selection pair, all forwarded in this order.
        /// </summary>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText, eDefSelType enDefSel, string selValue)
        {
            IDictionary Ibll = GetBllObj();
            Ibll.BindDropDown(ref ddl, dictClassCode, filterDictCodes, bEmptyHeader, headerText, enDefSel, selValue);
        }

        /// <summary>
        /// Places the two category codes between the filter codes and the empty-header flag; they
        /// are forwarded unchanged.
        /// </summary>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, string categoryCode1, string categoryCode2, bool bEmptyHeader, string headerText)
        {
            IDictionary Ibll = GetBllObj();
            Ibll.BindDropDown(ref ddl, dictClassCode, filterDictCodes, categoryCode1, categoryCode2, bEmptyHeader, headerText);
        }


        #endregion

        #region 绑定ComboBox值

        /// <summary>
        /// 绑定下拉字典值
        /// </summary>
        /// <param name="cmb">下拉列表对象</param>
        /// <param name="dictClassCode">字典类型</param>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode)
        {
            IDictionary Ibll = GetBllObj();
            Ibll.BindComboBox(ref cmb, dictClassCode);
        }
        /// <summary>
        /// 绑定下拉字典值
        /// </summary>
        /// <param name="cmb">下拉列表对象</param>
        /// <param name="dictClassCode">字典类型</param>
        /// <param name="filterDictCodes">需过滤的字典小类代码</param>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes)
        {
            IDictionary Ibll = GetBllObj();
            Ibll.BindComboBox(ref cmb, dictClassCode, filterDictCodes);
        }

        /// <summary>
        ///  绑定下拉字典值
        /// </summary>
        /// <param name="cmb">下拉列表对象</param>
        /// <param name="dictClassCode">字典类型</param>
        /// <param name="bEmptyHeader">是否有空</param>
        /// <param name="headerText">空文本内容</param>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode, bool bEmptyHeader, string headerText)
        {
            IDictionary Ibll = GetBllObj();
            Ibll.BindComboBox(ref cmb, dictClassCode, bEmptyHeader, headerText);
        }


        /// <summary>
        /// Same default-selection pair as the matching DropDownList overload.
        /// </summary>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode, eDefSelType enDefSel, string selValue)
        {
            IDictionary Ibll = GetBllObj();
            Ibll.BindComboBox(ref cmb, dictClassCode, enDefSel, selValue);
        }


        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText)
        {
            IDictionary Ibll = GetBllObj();
            Ibll.BindComboBox(ref cmb, dictClassCode, filterDictCodes, bEmptyHeader, headerText);
        }


        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, eDefSelType enDefSel, string selValue)
        {
            IDictionary Ibll = GetBllObj();
            Ibll.BindComboBox(ref cmb, dictClassCode, filterDictCodes, enDefSel, selValue);
        }


        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText, eDefSelType enDefSel, string selValue)
        {
            IDictionary Ibll = GetBllObj();
            Ibll.BindComboBox(ref cmb, dictClassCode, filterDictCodes, bEmptyHeader, headerText, enDefSel, selValue);
        }

        /// <summary>
        /// Mirrors the category-code DropDownList overload for a ComboBox.
        /// </summary>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, string categoryCode1, string categoryCode2, bool bEmptyHeader, string headerText)
        {
            IDictionary Ibll = GetBllObj();
            Ibll.BindComboBox(ref cmb, dictClassCode, filterDictCodes, categoryCode1, categoryCode2, bEmptyHeader, headerText);
        }

        #endregion

        /// <summary>
        /// Creates the implementation once per public call from the assembly file and full type
        /// name through Factory.CreateObject. The cast throws InvalidCastException if the object
        /// does not implement IDictionary.
        /// </summary>
        private IDictionary GetBllObj()
        {
            IDictionary Ibll = (IDictionary)Factory.CreateObject(
                            "Callemex.SysDictionary.dll",
                            "Callemex.SysDictionary.Dictionary",
                            ImportComponentType.DotNetDll);
            return Ibll;
        }
    }
}
