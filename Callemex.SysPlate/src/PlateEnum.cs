/*
 * Maps each of the six eStyleCtrlType members to the Chinese label its enum doc comment gives, so
 * a control type can be shown as text.
 */
namespace Callemex.SysPlate
{
    public class PlateEnum
    {
        public static string GetStyleCtrlTypeDesc(eStyleCtrlType enCtrlType)
        {
            // Stays empty for values with no case, such as default(eStyleCtrlType), which is 0
            // because the members start at 1.
            string desc = "";
            switch (enCtrlType)
            {
                case eStyleCtrlType.TEXTINPUT:
                    desc = "文本录入框";
                    break;
                case eStyleCtrlType.INTEGET:
                    desc = "整数录入框";
                    break;
                case eStyleCtrlType.FLOAT:
                    desc = "浮点数录入框";
                    break;
                case eStyleCtrlType.RADIO:
                    desc = "单项选择";
                    break;
                case eStyleCtrlType.CHECKBOX:
                    desc = "复选";
                    break;
                case eStyleCtrlType.SINGLESEL:
                    desc = "弹出页面单选";
                    break;
            }

            return desc; 
        }
    }
}
