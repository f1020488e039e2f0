/*
 * Lists the dictionary items of dicType. The choice is single only when selType is "1", and each
 * code is wrapped in single quotes.
 */
using System.Collections.Generic;
using Callemex.Message;

namespace Callemex.SysDictionary.WinForm
{
    /// <summary>
    /// 资产类别选择：列出字典类别 dicType（BAS_A1）的字典项，selType 为"1"时单选，否则可多选；返回带引号的字典编码（调用方直接放入 IN (...)）和名称。
    /// </summary>
    public class dic_dicType_select : dic_select_form
    {
        /// <param name="dicType">调用方传入的字典种类（均为"003"，资产类别 ASM_A1_60 的字典）</param>
        public dic_dicType_select(string selectedCode, string selectedName, string selType, string dicType)
            : base("资产类别选择", selectedCode, selectedName, selType == "1")
        {
            List<DictLib> list = new List<DictLib>();
            foreach (MsDict md in new DictionaryBLL().GetMsDictList(dicType, ""))
                list.Add(new DictLib(md.dicName, "'" + md.engCode + "'"));
            FillItems(list);
        }
    }
}
