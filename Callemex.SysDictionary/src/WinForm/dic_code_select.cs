/*
 * Offers the types returned by GetMsTypeList for keyWord as single-choice items, each built from
 * the dictionary name and engCode, and preselects those matching selectedCode.
 */
using System.Collections.Generic;
using Callemex.Message;

namespace Callemex.SysDictionary.WinForm
{
    /// <summary>
    /// 分类码选择：列出关键字（BAS_T1）对应字典类别的字典项（以"_"开头的关键字列出全部字典项），单选，返回字典编码和名称。
    /// </summary>
    public class dic_code_select : dic_select_form
    {
        public dic_code_select(string selectedCode, string selectedName, string keyWord)
            : base("分类码选择", selectedCode, selectedName, true)
        {
            List<DictLib> list = new List<DictLib>();
            foreach (MsDict md in new DictionaryBLL().GetMsTypeList(keyWord))
                list.Add(new DictLib(md.dicName, md.engCode));
            FillItems(list);
        }
    }
}
