/*
 * Exposes the coding-rule operations: generating codes, validating them, listing rules and filling
 * a drop-down. Each of these calls is forwarded unchanged to one CommonCodeBLL held per instance.
 * The only logic of its own is in the two ParseCode overloads, which read the <code> child
 * elements of an XElement such as the ones the CreateCode overloads return.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Xml.Linq;
using System.Linq.Expressions;
using System.Web.UI.WebControls;
using Callemex.CommonCode;
using Callemex.Message;

namespace Callemex.Interface
{
    /// <summary> 
    /// 描 述: 编码规则插件类
    /// </summary>
    public class CommonCodeInterface
    {
        /// <summary>
        /// Created with the instance and shared by every forwarding method, so all calls on one
        /// CommonCodeInterface go through the same CommonCodeBLL object.
        /// </summary>
        CommonCodeBLL commonCodeBLL = new CommonCodeBLL();

        /// <summary>
        /// 生成编码
        /// </summary>
        public XElement CreateCode(int codeId)
        {
            return commonCodeBLL.CreateCode(codeId);
        }

        /// <summary>
        /// With a single string argument, overload resolution picks this method rather than
        /// CreateCode(int), so an id held as a string reaches the BLL's string overload, not the
        /// int one.
        /// </summary>
        public XElement CreateCode(string codeType)
        {
            return commonCodeBLL.CreateCode(codeType);
        }


        public XElement CreateCode(string codeId, string bizId)
        {
            return commonCodeBLL.CreateCode(codeId, bizId);
        }

        public XElement CreateCode(string codeType, string bizId,bool flag)
        {
            return commonCodeBLL.CreateCode(codeType, bizId, flag);
        }


        public XElement CreateCode(string codeId, string bizId, int codetotal)
        {
            return commonCodeBLL.CreateCode(codeId, bizId, codetotal);
        }

        /// <summary>
        /// 编码校验
        /// </summary>
        public bool CheckCode(int codeId, string codeValue)
        {
            return commonCodeBLL.CheckCode(codeId, codeValue);
        }

        /// <summary>
        /// 编码校验
        /// </summary>
        public bool CheckCode(string codeType, string codeValue)
        {
            return commonCodeBLL.CheckCode(codeType, codeValue);
        }

        /// <summary>
        /// 查询编码规则
        /// </summary>
        /// <param name="codeType">编码类型</param>
        /// <returns>返回编码规则列表</returns>
        public List<MsCodeInfo> SearchCode(string codeType)
        {
            return commonCodeBLL.SearchCode(codeType);
        }

        /// <summary>
        /// 初始化编码规则显示
        /// </summary>
        /// <param name="comBox">返回的列表</param>
        public void SearchCode(string codeType, ref System.Web.UI.WebControls.DropDownList comBox)
        {
            // comBox is passed on by ref, so the BLL may fill it or assign a different
            // DropDownList, and the caller then sees that list in its own variable.
            commonCodeBLL.SearchCode(codeType, ref comBox);
        }

        /// <summary>
        /// 初始化编码规则显示
        /// </summary>
        /// <param name="comBox">返回的列表</param>
        public void SearchCode(string codeType, ref System.Web.UI.WebControls.DropDownList comBox, bool showHeader, string headText)
        {
            commonCodeBLL.SearchCode(codeType, ref comBox, showHeader, headText);
        }

        /// <summary>
        /// 获取codeConfige的 xml数据
        /// </summary>
        /// <param name="codeId"></param>
        /// <returns></returns>
        public string GetCodeConfige(string codeId)
        {
            return commonCodeBLL.GetCodeConfige(codeId);
        }

        /// <summary>
        /// 从编码元素xml字符段中解析出最后一个编码
        /// </summary>
        /// <param name="codeElement">编码元素</param>
        /// <returns>
        /// 编码
        /// </returns>
        public string ParseCode(System.Xml.Linq.XElement codeElement)
        {
            // Starts empty, so an element with no <code> children yields an empty string.
            string code = string.Empty;
            // Elements matches direct children only, so <code> elements nested deeper are ignored;
            // the query itself is an identity projection.
            IEnumerable<XElement> codeContainer = from name in codeElement.Elements("code") select name;    
            foreach (XElement element in codeContainer)
            {
                // Each iteration overwrites code, so the last match wins: for
                // <r><code>A</code><code>B</code></r> the result is B.
                code = element.Value;
            }
            return code;
        }

        /// <summary>
        /// 从编码元素xml字符段中解析出编码
        /// </summary>
        /// <param name="codeElement">编码元素</param>
        /// <param name="moreFlag">是否取多条编码：true为取多条编码，false为返回空列表</param> 
        /// <returns>
        /// 编码列表
        /// </returns>
        public List<string> ParseCode(System.Xml.Linq.XElement codeElement, bool moreFlag)
        {
            List<string> codeList = new List<string>();
            IEnumerable<XElement> codeContainer = from name in codeElement.Elements("code") select name;
            // When moreFlag is false the list is returned empty without reading any element, even
            // if <code> children exist.
            if (moreFlag)
            {      
                 foreach (XElement element in codeContainer)
                {
                    // Values are added in document order, so <r><code>A</code><code>B</code></r>
                    // yields [A, B].
                    codeList.Add(element.Value);
                }
            }           
            return codeList;
        }
    }
}
