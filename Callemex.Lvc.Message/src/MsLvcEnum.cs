/*
 * Turns an asset inspection status code into display text through one instance method that uses no
 * object state.
 */
using System;

namespace Callemex.Lvc.Message
{
    public class MsLvcEnum : MsLvcBase
    {
        /// <summary>
        /// 根据实物资产入库状态代码 输出中文文本
        /// </summary>
        /// <param name="insStatus"></param>
        /// <returns></returns>
        public string GetAstInsStatusDesc(string insStatus)
        {
            string desc = "";
            if (string.IsNullOrEmpty(insStatus)) return desc;
            // Parse is case-sensitive and throws ArgumentException for an unknown name; a value
            // matching neither case below, including an undefined number, returns "".
            eAstInsStatus status = (eAstInsStatus)System.Enum.Parse(typeof(eAstInsStatus), insStatus);

            switch (status)
            {
                case eAstInsStatus.UNINSPECT:
                    desc = "验收未通过";
                    break;
                case eAstInsStatus.INSPECTED:
                    desc = "验收通过";
                    break;
            }
            return desc;
        }
    }

}
