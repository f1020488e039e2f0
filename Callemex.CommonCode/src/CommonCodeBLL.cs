/*
 * Exposes coding-scheme operations (generating code XML packets, validating code values, listing
 * codes, filling drop-down lists, and maintaining code info, code rules and rule factors) through
 * one class. Nearly every method forwards to an ICommonCode implementation. The constructor loads
 * that implementation once by assembly file and class name through Factory and keeps it in a
 * private field, so every forwarding call on an instance shares that one processor. Only
 * GetClickSel goes elsewhere, to DictionaryInterface. Return values and exceptions pass straight
 * back to the caller, since nothing here catches or changes them.
 */
using System;
using System.Xml.Linq;
using System.Web.UI.WebControls;

using Callemex.Utils;
using Callemex.Interface;

using Callemex.Message;

namespace Callemex.CommonCode
{
    /// <summary>
    /// 业务实体类
    /// </summary>
    public class CommonCodeBLL
    {
        /// <summary>
        /// Building an instance triggers the dynamic load, so a factory failure makes construction
        /// itself fail. An object that is not an ICommonCode makes the cast throw
        /// InvalidCastException. A null result passes the cast and leaves processor null, so each
        /// forwarding method would then throw NullReferenceException.
        /// </summary>
        public CommonCodeBLL()
        {
            string assemblyFile = "Callemex.CommonCode.dll";
            string concreteClass = "Callemex.CommonCode.CommonCode";
            // The concrete type is named only by strings, so renaming or moving that class
            // surfaces at run time rather than at compile time.
            processor = (ICommonCode)Factory.CreateObject(assemblyFile, concreteClass, ImportComponentType.DotNetDll, null);
        }
        /// <summary>
        /// Assigned only in the constructor and never reassigned in this class, so all operations
        /// except GetClickSel go through the same object.
        /// </summary>
        private ICommonCode processor;

        #region 业务接口实现区
        /// <summary>
        /// 通过编码类型获取编码XML数据包
        /// </summary>
        /// <param name="codeId">编码类型ID</param>
        /// <returns></returns>
        public XElement CreateCode(int codeId)
        {
            // Overload resolution picks this version for an int id; a string argument binds to the
            // codeType overload below instead.
            return processor.CreateCode(codeId);
        }

        /// <summary>
        /// 通过编码类型获取编码XML数据包
        /// </summary>
        /// <param name="codeType">编码类型编号</param>
        /// <returns></returns>
        public XElement CreateCode(string codeType)
        {
            return processor.CreateCode(codeType);
        }

        /// <summary>
        /// 通过编码类型获取编码XML数据包
        /// </summary>
        /// <param name="codeId">编码类型编号</param>
        /// <param name="bizId">业务编号</param>
        /// <returns></returns>
        public XElement CreateCode(string codeId, string bizId)
        {
            // Two strings bind here, and a third argument of type bool or int switches to one of
            // the two overloads that follow.
            return processor.CreateCode(codeId, bizId);
        }

        /// <summary>
        /// 通过编码类型获取编码XML数据包
        /// </summary>
        /// <param name="codeType">编码类型</param>
        /// <param name="bizId">业务编号</param>
        /// <param name="flag">标志</param>
        /// <returns></returns>
        public XElement CreateCode(string codeType, string bizId, bool flag)
        {
            // For the same two string arguments, a bool third argument selects this overload while
            // an int selects the codetotal one, so a literal 1 binds to the count version, not
            // this one.
            return processor.CreateCode(codeType, bizId, flag);
        }

        /// <summary>
        /// 通过编码类型获取编码XML数据包
        /// </summary>
        /// <param name="codeId">编码类型编号</param>
        /// <param name="bizId">业务编号</param>
        /// <param name="codetotal">获取几个编码</param>
        /// <returns></returns>
        public XElement CreateCode(string codeId, string bizId, int codetotal)
        {
            // codetotal is forwarded unchecked; how zero, negative or large counts behave depends
            // entirely on the processor.
            return processor.CreateCode(codeId, bizId, codetotal);
        }

        /// <summary>
        /// 通过编码类型、编码值校验编码规则是否正确
        /// </summary>
        /// <param name="codeId">编码类型编号</param>
        /// <param name="codeValue">编码</param>
        /// <returns></returns>
        public bool CheckCode(int codeId, string codeValue)
        {
            // The int and string CheckCode overloads mirror the CreateCode pair: the type of the
            // first argument decides which processor method runs.
            return processor.CheckCode(codeId, codeValue);
        }

        /// <summary>
        /// 通过编码类型、编码值校验编码规则是否正确
        /// </summary>
        /// <param name="codeType">编码类型</param>
        /// <param name="codeValue">编码</param>
        /// <returns></returns>
        public bool CheckCode(string codeType, string codeValue)
        {
            return processor.CheckCode(codeType, codeValue);
        }

        /// <summary>
        /// 通过编码类型获取编码列表
        /// </summary>
        /// <param name="codeType">编码类型</param>
        /// <returns></returns>
        public System.Collections.Generic.List<MsCodeInfo> SearchCode(string codeType)
        {
            return processor.SearchCode(codeType);
        }

        /// <summary>
        /// 加载编码下拉选项
        /// </summary>
        /// <param name="codeType">编码类型</param>
        /// <returns></returns>
        public void SearchCode(string codeType, ref DropDownList comBox)
        {
            // comBox is passed by ref, so if the processor assigns a different DropDownList to the
            // parameter, the caller's variable then refers to that new instance.
            processor.SearchCode(codeType, ref comBox);
        }

        public void SearchCode(string codeType, ref DropDownList comBox,bool showHeader,string headText)
        {
            // showHeader and headText are forwarded as given; the two-argument overload above
            // passes neither, leaving any header behaviour to the processor's own default.
            processor.SearchCode(codeType, ref comBox, showHeader, headText);
        }

        /// <summary>
        /// 获取编码配置信息
        /// </summary>
        /// <param name="codeId">编码类型ID</param>
        /// <returns></returns>
        public String GetCodeConfige(string codeId)
        { 
           return processor.GetCodeConfige(codeId);
        }

        /// <summary>
        /// 获取点击选择的下拉选项
        /// </summary>
        /// <param name="dictCode"></param>
        /// <returns></returns>
        public System.Collections.Generic.List<MsDict> GetClickSel(String dictCode)
        {
            // A new DictionaryInterface is created on every call instead of reusing the processor
            // field, so nothing is shared between calls.
            Callemex.Interface.DictionaryInterface dInterface = new Callemex.Interface.DictionaryInterface();
            // The second argument is always an empty string, so dictCode is the only input that
            // varies the result.
            return dInterface.GetMsDictList(dictCode, "");
        }
      
        #region 编码信息维护
        /// <summary>
        /// 通过编码信息查询条件，获取编码信息列表
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<MsCodeInfo> GetCodeInfo(MsCodeInfo msQuery)
        {
            return processor.GetCodeInfo(msQuery);
        }

        /// <summary>
        /// 通过主键删除编码信息
        /// </summary>
        /// <param name="codeId">编码类型ID</param>
        /// <returns></returns>
        public MsResult DeleteCodeInfo(string codeId)
        {
            // The id arrives as a string and is forwarded without conversion or validation, unlike
            // CreateCode and CheckCode, which also accept an int id.
            return processor.DeleteCodeInfo(codeId);
        }

        /// <summary>
        /// 新增或修改编码信息
        /// </summary>
        /// <param name="msCodeInfo">编码信息实体</param>
        /// <returns></returns>
        public MsResult SaveCodeInfo(MsCodeInfo msCodeInfo)
        {
            // The processor decides from the entity whether to insert or update, and its MsResult
            // is returned unchanged.
            return processor.SaveCodeInfo(msCodeInfo);
        }

        /// <summary>
        /// 获取编码对应的规则信息
        /// </summary>
        /// <param name="msQuery">查询条件</param>
        /// <returns></returns>
        public MsCodeInfo GetCodeInfoById(MsCodeInfo msQuery)
        {
            return processor.GetCodeInfoById(msQuery);
        }
        #endregion

        #region 编码规则维护
        /// <summary>
        /// 通过编码规则信息查询条件，查询编码规则信息
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<MsCodeRule> GetCodeRule(MsCodeRule msQuery)
        {
            return processor.GetCodeRule(msQuery);
        }

        /// <summary>
        /// 通过编码规则信息查询条件，查询编码规则信息
        /// </summary>
        /// <returns></returns>
        public MsCodeRule GetCodeRuleById(MsCodeRule msQuery)
        {
            // Takes a whole MsCodeRule as the query and returns a single rule, whereas GetCodeRule
            // returns a list for the same kind of query object.
            return processor.GetCodeRuleById(msQuery);
        }

        /// <summary>
        /// 通过主键删除编码规则
        /// </summary>
        /// <param name="ruleId">编码规则ID</param>
        /// <returns></returns>
        public MsResult DeleteCodeRule(string ruleId)
        {
            return processor.DeleteCodeRule(ruleId);
        }

        /// <summary>
        /// 新增或修改编码规则信息
        /// </summary>
        /// <param name="msCodeRule">编码规则信息实体</param>
        /// <returns></returns>
        public MsResult SaveCodeRule(MsCodeRule msCodeRule)
        {
            return processor.SaveCodeRule(msCodeRule);
        }

        /// <summary>
        /// 设置流水号
        /// </summary>
        /// <param name="ruleId">规则ID</param>
        /// <param name="codeId">编码类型ID</param>
        /// <param name="seqType">流水号类型</param>
        /// <returns></returns>
        public MsResult SetSequence(String ruleId, string codeId, String seqType)
        {
            // All three values are forwarded as strings without any checking, so the processor
            // alone enforces which sequence types are accepted.
            return processor.SetSequence(ruleId, codeId, seqType);
        }
       
        #endregion

        #region 规则因子维护
        /// <summary>
        /// 通过规则主键查询规则信息
        /// </summary>
        /// <returns></returns>
        public MsCodeAttr GetAttrInfoById(MsCodeAttr msQuery)
        {
            return processor.GetAttrInfoById(msQuery);
        }

        /// <summary>
        /// Saves a rule factor entity; as with SaveCodeInfo, the result object comes straight from
        /// the processor.
        /// </summary>
        public MsResult SaveAttrInfo(MsCodeAttr msCodeAttr)
        {
            return processor.SaveAttrInfo(msCodeAttr);
        }

        public System.Collections.Generic.List<MsCodeAttr> GetAttrInfoByType(MsCodeAttr msQuery)
        {
            return processor.GetAttrInfoByType(msQuery);
        }

        /// <summary>
        /// The given id string is forwarded unchanged to the processor's attribute deletion.
        /// </summary>
        public MsResult DeleteCodeAttr(string ruleId)
        {
            return processor.DeleteCodeAttr(ruleId);
        }

        /// <summary>
        /// 获取规则类型获取因子字典列表
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<DictLib> GetRuleAttrDict(string codeType)
        {
            // codeType is forwarded unchanged, so an empty or unknown type is handled by the
            // processor.
            return processor.GetRuleAttrDict(codeType);
        }
        #endregion
        #endregion
    }
}
