using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Callemex.Message;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace Callemex.CommonCode
{
    /// <summary>
    /// 代码生成接口
    /// </summary>
    public interface ICommonCode
    {
        #region 代码配置方式生成

        /// <summary>
        ///  根据编码直接获取流水号作为codeid
        /// </summary>
        /// <param name="codeId"></param>
        /// <returns></returns>
        XElement CreateCode(int codeId);//直接获取全编码号


        /// <summary>
        ///  自动获取全编码名称，如果已经配置了规则则按照  规则获取
        /// </summary>
        /// <param name="codeType">编码类型</param>
        /// <returns></returns>
        XElement CreateCode(string codeType);

        /// <summary>
        /// 带业务标识的编码生成
        /// </summary>
        /// <param name="codeId">编码类型</param>
        /// <param name="bizId">业务标识，比如车牌号，设备卡号等需要唯一给定有业务属性的值。密度较小，能够进行分区处理</param>
        /// <returns></returns>
        XElement CreateCode(string codeId, string bizId);

        /// <summary>
        /// 带业务标识的且必须生成能够标识的编码
        /// </summary>
        /// <param name="codeType">编码类型</param>
        /// <param name="bizId">业务标识</param>
        /// <param name="flag">true 必须生成</param>
        /// <returns></returns>
        XElement CreateCode(string codeType, string bizId,bool flag);


        /// <summary>
        /// 一次生成多个code总数
        /// </summary>
        /// <param name="codeId"></param>
        /// <param name="bizId"></param>
        /// <param name="codetotal"></param>
        /// <returns></returns>
        XElement CreateCode(string codeId, string bizId, int codetotal);


        #endregion


        #region 代码检查接口

        /// <summary>
        /// 检查编码是否被使用
        /// </summary>
        /// <param name="codeId">编码标识</param>
        /// <param name="codeValue">代码值</param>
        /// <returns></returns>
        Boolean CheckCode(int codeId, string codeValue);

        /// <summary>
        /// 检查编码是否被使用
        /// </summary>
        /// <param name="codeType">编码类型</param>
        /// <param name="codeValue">编码值</param>
        /// <returns></returns>
        Boolean CheckCode(string codeType, string codeValue);
        #endregion

        #region 获取下拉列表展示接口


        /// <summary>
        /// 查询某个业务的代码编码，组成下拉列表（判断代码规则启用则便于是否启用了规则建立）
        /// </summary>
        /// <param name="codeType"></param>
        /// <returns></returns>
        List<Callemex.Message.MsCodeInfo> SearchCode(string codeType);


        /// <summary>
        /// 绑定代码值到指定的下拉列表中去
        /// </summary>
        /// <param name="codeType"></param>
        /// <param name="comBox"></param>
        void SearchCode(string codeType, ref System.Web.UI.WebControls.DropDownList comBox);

        /// <summary>
        /// 绑定代码值到指定的下拉列表中去
        /// </summary>
        /// <param name="codeType"></param>
        /// <param name="comBox"></param>
        /// <param name="showHeader"></param>
        /// <param name="headText"></param>
        void SearchCode(string codeType, ref System.Web.UI.WebControls.DropDownList comBox, Boolean showHeader, string headText);

        #endregion


        /// <summary>
        /// 获取编码的中文配置信息
        /// </summary>
        /// <param name="codeId"></param>
        /// <returns></returns>
        string GetCodeConfige(string codeId);

        #region 代码配置查询及分配编码
        /// <summary>
        /// 编码查询条件
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        List<MsCodeInfo> GetCodeInfo(MsCodeInfo msQuery);


        /// <summary>
        /// 根据编码ID删除编码定义
        /// </summary>
        /// <param name="codeId"></param>
        MsResult DeleteCodeInfo(string codeId);


        /// <summary>
        /// 保存编码定义
        /// </summary>
        /// <param name="msCodeInfo"></param>
        MsResult SaveCodeInfo(MsCodeInfo msCodeInfo);


        /// <summary>
        /// 根据编码ID获取编码定义。
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        MsCodeInfo GetCodeInfoById(MsCodeInfo msQuery);
        #endregion

        #region 代码规则定义

        /// <summary>
        /// 编码规则定义的查询
        /// </summary>
        List<MsCodeRule> GetCodeRule(MsCodeRule msQuery);


        /// <summary>
        /// 根据编码ID获取编码规则。
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        MsCodeRule GetCodeRuleById(MsCodeRule msQuery);


        /// <summary>
        /// 根据编码规则的定义ID删除规则定义
        /// </summary>
        /// <param name="ruleId"></param>
        MsResult DeleteCodeRule(string ruleId);


        /// <summary>
        /// 保存编码规则定义
        /// </summary>
        /// <param name="msCodeRule"></param>
        MsResult SaveCodeRule(MsCodeRule msCodeRule);


        /// <summary>
        /// 设置关联编码 ruleid   codeid  多个敢讲顺序号
        /// </summary>
        /// <param name="ruleId"></param>
        /// <param name="codeId"></param>
        /// <param name="seqType"></param>
        /// <returns></returns>
        MsResult SetSequence(string ruleId, string codeId, string seqType);
        #endregion

        #region 代码属性定义接口

        /// <summary>
        /// Looks up a single attribute definition; the lookup key is carried inside an MsCodeAttr
        /// query object, in the same way GetCodeRuleById takes an MsCodeRule.
        /// </summary>
        MsCodeAttr GetAttrInfoById(MsCodeAttr msQuery);


        /// <summary>
        /// Saves one attribute definition and reports the outcome through MsResult, like
        /// SaveCodeInfo and SaveCodeRule.
        /// </summary>
        MsResult SaveAttrInfo(MsCodeAttr msCodeAttr);

        /// <summary>
        /// Returns every attribute definition matching the query object as a list, for listing
        /// attributes by type.
        /// </summary>
        List<MsCodeAttr> GetAttrInfoByType(MsCodeAttr msQuery);


        /// <summary>
        /// Deletion is keyed by a rule identifier string, the same kind of parameter DeleteCodeRule
        /// takes, not by an attribute object.
        /// </summary>
        MsResult DeleteCodeAttr(string ruleId);

        #endregion

        /// <summary>
        /// 获取编码属性字典
        /// </summary>
        /// <param name="codeType"></param>
        /// <returns></returns>
        List<DictLib> GetRuleAttrDict(string codeType);
         
    }
}
