/*
 * Contract that DictionaryBLL resolves through Factory and calls for dictionary lookups and
 * control binding. It mixes queries that return MsDict or MsDictClass with binding methods that
 * take Web Forms DropDownList or WinForms ComboBox controls by ref, so an implementation needs
 * both UI assemblies. The BindDropDown and BindComboBox sets have matching parameter lists apart
 * from the control.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web.UI.WebControls;

using Callemex.Message;

namespace Callemex.SysDictionary
{
    public interface IDictionary
    {
        /// <summary>
        /// 绑定字典树
        /// </summary>
        /// <param name="dictType"></param>
        /// <returns></returns>
        List<MsDictClass> GetDicTreeTable(string dictType);

        /// <summary>
        /// 获取字典目录列表
        /// </summary>
        /// <param name="mdc">字典类型</param>
        /// <param name="sDicCode">字典代码</param>
        /// <param name="sDicName">字典名称</param>
        /// <returns></returns>
        List<MsDict> GetDicListData(MsDictClass mdc, string sDicCode, string sDicName);

        /// <summary>
        /// 删除字典
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        MsResult DelDicContent(MsDict md);

        /// <summary>
        /// 新增或修改字典
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        MsDict InsertDict(MsDict md);

        /// <summary>
        /// 获取当前字典
        /// </summary>
        /// <param name="id">字典ID</param>
        /// <returns></returns>
        MsDict GetDicObject(string id);
        /// <summary>
        /// 根据字典类型获取实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        MsDictClass GetMdcObj(string id);
        /// <summary>
        /// 根据字典类型获取实体
        /// </summary>
        /// <param name="mdCode"></param>
        /// <returns></returns>
        MsDictClass GetMdcByTypeId(string mdCode);

        /// <summary>
        /// 获取字典转化实体
        /// </summary>
        /// <param name="sKeyWord"></param>
        /// <returns></returns>
        MsTypeCode GetMsType(string sKeyWord);

        /// <summary>
        /// 获取字典转化列表
        /// </summary>
        /// <param name="sKeyWord"></param>
        /// <returns></returns>
        List<MsDict> GetMsTypeList(string sKeyWord);

        /// <summary>
        /// GetClickSel and GetNameByCode both key on engCode, the MsDict field DictClassASE fills
        /// from BAS_A1_30; one returns a list, the other a single string.
        /// </summary>
        List<MsDict> GetClickSel(string engCode);

        string GetNameByCode(string engCode);
        /// <summary>
        /// 获取业务类型
        /// </summary>
        /// <param name="dictClassCode">业务大类代码</param>
        /// <param name="filterDictCodes">需过滤的业务小类代码</param>
        /// <returns></returns>
        List<MsDict> GetMsDictList(string dictClassCode, string filterDictCodes);

        /// <summary>
        /// 获取业务类型
        /// </summary>
        /// <param name="dictClassCode">业务大类代码</param>
        /// <param name="filterDictCodes">需过滤的业务小类代码</param>
        /// <param name="categoryCode1">所属系统</param>
        /// <param name="categoryCode2">所属菜单</param>
        /// <returns></returns>
        List<MsDict> GetMsDictList(string dictClassCode, string filterDictCodes, string categoryCode1, string categoryCode2);

        /// <summary>
        /// 根据字典代码查找实体
        /// </summary>
        /// <param name="engCode"></param>
        /// <returns></returns>
        MsDict GetDictObject(string engCode);

        /// <summary>
        /// 绑定下拉字典值
        /// </summary>
        /// <param name="ddl">下拉列表对象</param>
        /// <param name="dictClassCode">字典类型</param>
        void BindDropDown(ref DropDownList ddl, string dictClassCode);


        /// <summary>
        /// Same as the two-argument form plus filterDictCodes, passed as one string.
        /// </summary>
        void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes);


        /// <summary>
        /// bEmptyHeader asks for a leading entry, and headerText gives its text.
        /// </summary>
        void BindDropDown(ref DropDownList ddl, string dictClassCode, bool bEmptyHeader, string headerText);


        /// <summary>
        /// enDefSel takes an eDefSelType, and selValue accompanies it as the value to select.
        /// </summary>
        void BindDropDown(ref DropDownList ddl, string dictClassCode, eDefSelType enDefSel, string selValue);


        void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText);


        void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, eDefSelType enDefSel, string selValue);


        /// <summary>
        /// Combines filter codes, the empty-header pair and the default-selection pair, in that
        /// order.
        /// </summary>
        void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText, eDefSelType enDefSel, string selValue);


        /// <summary>
        /// The only BindDropDown overload with categoryCode1 and categoryCode2, placed between the
        /// filter codes and the header pair; it takes no default-selection arguments.
        /// </summary>
        void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, string categoryCode1, string categoryCode2, bool bEmptyHeader, string headerText);

        /// <summary>
        /// The ComboBox overloads mirror the BindDropDown ones one for one, with cmb in place of
        /// ddl, also by ref.
        /// </summary>
        void BindComboBox(ref ComboBox cmb, string dictClassCode);
        void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes);
        void BindComboBox(ref ComboBox cmb, string dictClassCode, bool bEmptyHeader, string headerText);
        void BindComboBox(ref ComboBox cmb, string dictClassCode, eDefSelType enDefSel, string selValue);
        void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText);
        void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, eDefSelType enDefSel, string selValue);
        void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText, eDefSelType enDefSel, string selValue);
        /// <summary>
        /// As with the DropDownList form, this is the only ComboBox overload that takes category
        /// codes.
        /// </summary>
        void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, string categoryCode1, string categoryCode2, bool bEmptyHeader, string headerText);
    }  
}
