using Callemex.Interface;

namespace Callemex.SysDictionary.WinForm
{
    /// <summary>
    /// 资产类别选择：列出末级资产类别（DIC_A4），selType 为"1"时单选，否则可多选；返回类别ID（DIC_A4_10）和名称。
    /// </summary>
    public class dic_dicType_select : dic_select_form
    {
        /// <param name="dicType">调用方传入的字典种类（均为"003"）；本窗体只列资产类别</param>
        public dic_dicType_select(string selectedCode, string selectedName, string selType, string dicType)
            : base("资产类别选择", selectedCode, selectedName, selType == "1")
        {
            FillItems(new DictionaryInterface().GetAllAstType("", false, "", ""));
        }
    }
}
