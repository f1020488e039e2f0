/*
 * Builds formatted codes from stored rule definitions and returns them wrapped in XML, and also
 * loads code lists for dropdowns and checks a code's configuration. Each CreateCode overload puts
 * a code id or range type on a query object, fetches the rule list through GetCodeRuleList, and
 * hands it to GetResultCode. GetResultCode appends one segment per rule in list order, so a later
 * segment can read the code built so far. After the loop, the last rule with unit "055002" gets
 * the finished code and its flow start position written back through updateBeforMaxValue. Later
 * flow segments count on from that stored value. SQL text is built by string concatenation and run
 * through DataAccessor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using Callemex.Interface;
using Callemex.Utils;
using System.Xml.Linq;
using Callemex.Message;
namespace Callemex.CommonCode
{
     public partial class CommonCodeASE : ICommonCode
     {
         #region 关键字
         /// <summary>
         /// GetWord
         /// </summary>
         public DataSet GetWordList()
         {
             // Has no WHERE clause, so every row of BAS_A2 comes back in the DataSet, with only
             // this one column.
             string strSql = "select BAS_A2_30 from  BAS_A2";
             return DataAccessor.ExecuteDataSet(strSql);
         }
         #endregion

         #region 生成编码
         /// <summary>
         /// 生成编码
         /// </summary>
         /// <param name="codeId"></param>
         /// <returns>返回xml</returns>
         public XElement CreateCode(int codeId)
         {
             string tempResultCode = string.Empty;
             List<MsCodeRule> msCodeRuleList = new List<MsCodeRule>();

             // Only codeId is set, so GetCodeRuleList filters by id. The empty bizId passed below
             // matters only when a rule has type "054002", because the attribute queries parse
             // bizId as a long.
             MsCodeRule msQuery = new MsCodeRule();
             msQuery.codeId = codeId.ToString();
             msCodeRuleList = GetCodeRuleList(msQuery);

             tempResultCode = GetResultCode(msCodeRuleList, "");

             // buildXml wraps the single result, so a code "AB0001" yields an element whose one
             // child code element holds AB0001.
             return buildXml(tempResultCode);
         }
         /// <summary>
         /// 生成编码
         /// </summary>
         /// <param name="codeType"></param>
         /// <returns>返回xml</returns>
         public XElement CreateCode(string codeType)
         {
             string tempResultCode = string.Empty;
             List<MsCodeRule> msCodeRuleList = new List<MsCodeRule>();

             MsCodeRule msQuery = new MsCodeRule();
             // Filters by range type instead of code id; apart from that it follows the int
             // overload.
             msQuery.rangType = codeType;

             msCodeRuleList = GetCodeRuleList(msQuery);

             tempResultCode = GetResultCode(msCodeRuleList, "");
             return buildXml(tempResultCode);
         }
         /// <summary>
         /// 生成编码
         /// </summary>
         /// <param name="codeId"></param>
         /// <param name="bizId"></param>
         /// <returns>返回xml</returns>
         public XElement CreateCode(string codeId, string bizId)
         {
             string tempResultCode = string.Empty;
             List<MsCodeRule> msCodeRuleList = new List<MsCodeRule>();

             MsCodeRule msQuery = new MsCodeRule();
             msQuery.codeId = codeId.ToString();
             msCodeRuleList = GetCodeRuleList(msQuery);

             // Unlike the one-argument overloads, bizId reaches attribute segments, where it
             // becomes the numeric value in the generated WHERE clauses.
             tempResultCode = GetResultCode(msCodeRuleList, bizId);
             return buildXml(tempResultCode);
         }
         /// <summary>
         /// 生成编码
         /// </summary>
         /// <param name="codeType"></param>
         /// <param name="bizId"></param>
         /// <returns>返回xml</returns>
         public XElement CreateCode(string codeType, string bizId, bool flag)
         {
             string tempResultCode = string.Empty;
             List<MsCodeRule> msCodeRuleList = new List<MsCodeRule>();

             MsCodeRule msQuery = new MsCodeRule();
             // Queries by range type, while the two-string overload with the same bizId queries by
             // code id.
             msQuery.rangType = codeType;
             msCodeRuleList = GetCodeRuleList(msQuery);

             tempResultCode = GetResultCode(msCodeRuleList, bizId);
             return buildXml(tempResultCode);
         }
         /// <summary>
         /// 生成编码
         /// </summary>
         /// <param name="codeId"></param>
         /// <param name="bizId"></param>
         /// <returns>生成codetotal条记录</returns>
         public XElement CreateCode(string codeId, string bizId, int codetotal)
         {
             List<string> tempCodeList = new List<string>();
             string tempResultCode = string.Empty;
             List<MsCodeRule> msCodeRuleList = new List<MsCodeRule>();

             MsCodeRule msQuery = new MsCodeRule();
             msQuery.codeId = codeId.ToString();

             // The rule list is fetched again on every pass, so each pass sees whatever
             // GetCodeRuleList returns after the previous pass's updateBeforMaxValue write. A
             // codetotal of zero or less skips the loop and returns a codes element with no
             // children.
             for (int i = 0; i < codetotal; i++)
             {
                 msCodeRuleList = GetCodeRuleList(msQuery);
                 tempResultCode = GetResultCode(msCodeRuleList, bizId);
                 tempCodeList.Add(tempResultCode);
             }
             return buildXml(tempCodeList);
         }

         /// <summary>
         /// The code is inserted into the XML text without escaping, so a value containing
         /// characters such as &lt; or &amp; makes XElement.Parse throw an XmlException.
         /// </summary>
         private XElement buildXml(string codeString)
         {
             StringBuilder sb = new StringBuilder();
             sb.Append("<codes>");
             sb.Append("<code>").Append(codeString).Append("</code>");
             sb.Append("</codes>");
             return XElement.Parse(sb.ToString());
         }
         /// <summary>
         /// Emits one code element per entry in list order; an empty list parses to an empty codes
         /// element.
         /// </summary>
         private XElement buildXml(List<string> codeStringList)
         {
             StringBuilder sb = new StringBuilder();
             sb.Append("<codes>");
             for (int i = 0; i < codeStringList.Count; i++)
             {
                 sb.Append("<code>").Append(codeStringList[i]).Append("</code>");
             }
             sb.Append("</codes>");
             return XElement.Parse(sb.ToString());
         }
         /// <summary>
         /// 验证编码是否重复
         /// </summary>
         /// <param name="codeId"></param>
         /// <param name="codeValue"></param>
         /// <returns></returns>
         public bool CheckCode(int codeId, string codeValue)
         {
             return true;
         }
         /// <summary>
         /// 验证编码是否重复
         /// </summary>
         /// <param name="codeType"></param>
         /// <param name="codeValue"></param>
         /// <returns></returns>
         public bool CheckCode(string codeType, string codeValue)
         {
             return true;
         }
         #endregion

         #region 下拉框数据
         /// <summary>
         /// 根据类型获取编码信息()
         /// </summary>
         /// <param name="codeType"></param>
         /// <returns></returns>
         public List<MsCodeInfo> SearchCode(string codeType)
         {
             MsCodeInfo msQuery = new MsCodeInfo();
             msQuery.objCode = codeType;
             // Returns GetCodeInfo's list as it stands, with objCode set to the given type.
             return GetCodeInfo(msQuery);
         }
         /// <summary>
         /// 根据类型获取编码信息(下拉框数据)
         /// </summary>
         /// <param name="codeType"></param>
         /// <param name="comBox"></param>
         public void SearchCode(string codeType, ref DropDownList comBox)
         {
             List<MsCodeInfo> tempList = new List<MsCodeInfo>();
             MsCodeInfo msQuery = new MsCodeInfo();
             msQuery.objCode = codeType;
             tempList = GetCodeInfo(msQuery);

             // Items are appended to whatever the list already holds, with codeName as the text
             // and codeId as the value; existing items are not cleared.
             for (int i = 0; i < tempList.Count; i++)
             {
                 comBox.Items.Add(new ListItem(tempList[i].codeName, tempList[i].codeId));
             }
         }
         /// <summary>
         /// 根据类型获取编码信息(下拉框数据 带 表头数据)
         /// </summary>
         /// <param name="codeType"></param>
         /// <param name="comBox"></param>
         public void SearchCode(string codeType, ref DropDownList comBox, bool showHeader, string headText)
         {
             List<MsCodeInfo> tempList = new List<MsCodeInfo>();
             MsCodeInfo msQuery = new MsCodeInfo();
             msQuery.objCode = codeType;
             tempList = GetCodeInfo(msQuery);
             // The header item goes in first, with value "0", so it sits above every code item.
             if (showHeader)
             {
                 comBox.Items.Add(new ListItem(headText, "0"));
             }
             for (int i = 0; i < tempList.Count; i++)
             {
                 comBox.Items.Add(new ListItem(tempList[i].codeName, tempList[i].codeId));
             }
         }
         /// <summary>
         /// 检查录入编码是否是已经生成编码(是否需要重新配置编码)
         /// </summary>
         /// <param name="codeId"></param>
         /// <returns></returns>
         public string GetCodeConfige(string codeId)
         {
             string returnValue = string.Empty;
             StringBuilder strSql = new StringBuilder();
             strSql.Append(" select DIC_D2.* from DIC_D1 INNER JOIN DIC_D2 ON DIC_D1_10=DIC_D2_20 ");
             // long.Parse throws a FormatException when codeId is empty or not numeric, before any
             // query runs. The literal "054002" is the same value GetResultCode tests against
             // ruleType.
             strSql.Append(" WHERE DIC_D2_30='054002' AND DIC_D2_20=").Append(long.Parse(codeId));
             DataSet ds = DataAccessor.ExecuteDataSet(strSql.ToString());
             // Any matching row gives "1", no rows gives "0". A non-null DataSet is expected to
             // carry at least one table here.
             if (ds != null && ds.Tables[0].Rows.Count > 0)
             {
                 returnValue = "1";
             }
             else
             {
                 returnValue = "0";
             }
             return returnValue;
         }
         #endregion

         #region 生成逻辑
         /// <summary>
         /// 根据编码定义生成编码
         /// </summary>
         /// <param name="msCodeRuleList"></param>
         /// <param name="bizId"></param>
         /// <returns></returns>
         private string GetResultCode(List<MsCodeRule> msCodeRuleList, string bizId)
         {
             // A null rule list skips all work and returns an empty string; nothing is written
             // back.
             string currentCode = string.Empty;
             if (msCodeRuleList != null)
             {
                 string ruleId = string.Empty;
                 // Holds the position where the flow segment starts inside the finished code,
                 // later stored with the code.
                 int maxFlowStart = 0;
                 MsCodeRule msCodeRule = null;
                 // Segments are appended in list order, and currentCode is passed to builders, so
                 // the order of rules decides what each flow segment can compare against.
                 for (int i = 0; i < msCodeRuleList.Count; i++)
                 {
                     msCodeRule = msCodeRuleList[i];
                     if (msCodeRule.ruleType == "054001")
                     {
                         // The prefix built so far is handed over so flow contents "056032" and
                         // "056040" can compare with or search by it.
                         currentCode = currentCode + buildingCommonCode(msCodeRule, currentCode);
                     }
                     else if (msCodeRule.ruleType == "054002")
                     {
                         currentCode = currentCode + buildingAttributeCode(msCodeRule, bizId);

                     }
                     else
                     {
                         // Any ruleType other than the two tested above is built by a class loaded
                         // by component and class name.
                         currentCode = currentCode + buildingDefaultCode(msCodeRule.operatComponetName, msCodeRule.operatClassName);
                     }

                     // If several rules have this unit, the last one overwrites ruleId and
                     // maxFlowStart, so only that rule's stored value is updated.
                     if (msCodeRule.ruleUnit == "055002")
                     {
                         ruleId = msCodeRule.ruleId;
                         if (!string.IsNullOrEmpty(currentCode))
                         {
                             // Start is code length minus segment length: a code "AB240007" with
                             // length 4 gives 8 - 4 = 4, a zero-based index. For contents "056040"
                             // and "056032" it becomes 5, one-based, because GetDefaultFlowNum
                             // subtracts 1 from flowStartPosition. GetUniqueFlowNum and
                             // GetDateFlowNum use it as zero-based.
                             maxFlowStart = currentCode.Length - Convert.ToInt32(msCodeRule.length);

                             if (msCodeRule.ruleContent == "056040" || msCodeRule.ruleContent == "056032")
                             {
                                 maxFlowStart++;
                             }
                         }
                     }
                 }
                 if (!string.IsNullOrEmpty(ruleId))
                 {
                     // The write happens once, after the whole code is assembled, so the stored
                     // value is the full code and not just the flow segment.
                     updateBeforMaxValue(ruleId, currentCode, maxFlowStart.ToString());
                 }
             }
             return currentCode;
         }
         /// <summary>
         /// 生成常量编码
         /// </summary>
         /// <returns></returns>
         private string buildingCommonCode(MsCodeRule msCodeRule, string resultCode)
         {
             string tempValue = string.Empty;
             // The cases call the date, flow, fixed-value and random builders. An unknown unit
             // adds nothing to the code.
             switch (msCodeRule.ruleUnit)
             {
                 case "055001":
                     tempValue = GetDateStrByFormat(msCodeRule.ruleContent);
                     break;
                 case "055002":
                     tempValue = GetFlowNum(msCodeRule, resultCode);
                     break;
                 case "055003":
                     tempValue = msCodeRule.value;
                     break;
                 case "055004":
                     tempValue = GetRandomNum(msCodeRule.ruleContent, msCodeRule.length);
                     break;
                 default:
                     tempValue = string.Empty;
                     break;
             }
             return tempValue;
         }
         /// <summary>
         /// 通过格式获取时间串
         /// </summary>
         /// <param name="ruleContent"></param>
         /// <returns></returns>
         private string GetDateStrByFormat(string ruleContent)
         {
             string returnValue = string.Empty;
             MsDict msDictObject = new MsDict();
             DictionaryInterface tempInf = new DictionaryInterface();
             // ruleContent is a dictionary key; its dicValue is used as a .NET date format string,
             // so "yyMM" gives two digits of year and two of month. A missing entry gives an empty
             // segment, and an invalid format string makes ToString throw.
             msDictObject = tempInf.GetMsDictObject(ruleContent);
             if (msDictObject != null)
             {
                 returnValue = DateTime.Now.ToString(msDictObject.dicValue);
             }
             return returnValue;
         }
         /// <summary>
         /// 获取时间窜格式 有序表
         /// </summary>
         /// <returns></returns>
         private Hashtable DateFormatHash()
         {
             Hashtable dateFormatHash = new Hashtable();
             List<MsDict> tempLibList = new List<MsDict>();
             DictionaryInterface tempInf = new DictionaryInterface();
             // Keys each entry's engCode to its dicValue. A repeated engCode keeps the later
             // entry, and a null list gives an empty table.
             tempLibList = tempInf.GetMsDictObject("056", "055001");
             if (tempLibList != null)
             {
                 for (int i = 0; i < tempLibList.Count; i++)
                 {
                     dateFormatHash[tempLibList[i].engCode] = tempLibList[i].dicValue;
                 }
             }
             return dateFormatHash;
         }
         /// <summary>
         /// 获取随机数
         /// </summary>
         /// <param name="ruleContent"></param>
         /// <returns></returns>
         private string GetRandomNum(string ruleContent, string length)
         {
             string returnValue = string.Empty;
             // Contents "056033", "056034" and "056035" pick digits, letters or both. Any other
             // content gives an empty string.
             switch (ruleContent)
             {
                 case "056033":
                     returnValue = GetRandomNumber(length);
                     break;
                 case "056034":
                     returnValue = GetRandomChar(length);
                     break;
                 case "056035":
                     returnValue = GetRandomNumberChar(length);
                     break;
                 default:
                     returnValue = string.Empty;
                     break;
             }
             return returnValue;
         }
         /// <summary>
         /// 获取随机数字
         /// </summary>
         /// <param name="length"></param>
         /// <returns></returns>
         private string GetRandomNumber(string length)
         {
             string returnValue = string.Empty;
             // A null or empty length gives an empty string. A non-numeric length makes
             // Convert.ToInt32 throw.
             if (!string.IsNullOrEmpty(length))
             {
                 string[] tempArray = new string[10];
                 for (int i = 0; i < tempArray.Length; i++)
                 {
                     tempArray[i] = i.ToString();
                 }
                 Random rd = new Random();
                 for (int i = 0; i < Convert.ToInt32(length); i++)
                 {
                     // Next's upper bound is exclusive, so indexes 0 to 9 are drawn, one digit per
                     // pass.
                     returnValue = returnValue + tempArray[rd.Next(0, tempArray.Length)];
                 }

             }
             return returnValue;
         }
         /// <summary>
         /// 随机获取字母
         /// </summary>
         /// <param name="length"></param>
         /// <returns></returns>
         private string GetRandomChar(string length)
         {
             string returnValue = string.Empty;
             if (!string.IsNullOrEmpty(length))
             {
                 string[] tempArray = new string[52];
                 // Lowercase letters fill indexes 0 to 25 ('a' is 97), and uppercase fill 26 to
                 // 51; for example 'C' (67) lands at 67 - 65 + 26 = 28.
                 for (int i = 'a'; i < 'z' + 1; i++)
                 {
                     tempArray[i - 97] = Convert.ToString((char)i);
                 }
                 for (int i = 'A'; i < 'Z' + 1; i++)
                 {
                     tempArray[i - 65 + 26] = Convert.ToString((char)i);
                 }
                 Random rd = new Random();
                 for (int i = 0; i < Convert.ToInt32(length); i++)
                 {
                     returnValue = returnValue + tempArray[rd.Next(0, tempArray.Length)];
                 }

             }
             return returnValue;
         }
         /// <summary>
         /// 获取随机数字字母
         /// </summary>
         /// <param name="length"></param>
         /// <returns></returns>
         private string GetRandomNumberChar(string length)
         {
             string returnValue = string.Empty;
             if (!string.IsNullOrEmpty(length))
             {
                 // Digits take indexes 0 to 9, lowercase 10 to 35 and uppercase 36 to 61. For
                 // example 'b' (98) lands at 98 - 97 + 10 = 11 and 'A' at 36.
                 string[] tempArray = new string[62];
                 for (int i = 0; i < 10; i++)
                 {
                     tempArray[i] = i.ToString();
                 }
                 for (int i = 'a'; i < 'z' + 1; i++)
                 {
                     tempArray[i - 97 + 10] = Convert.ToString((char)i);
                 }
                 for (int i = 'A'; i < 'Z' + 1; i++)
                 {
                     tempArray[i - 65 + 36] = Convert.ToString((char)i);
                 }
                 Random rd = new Random();
                 for (int i = 0; i < Convert.ToInt32(length); i++)
                 {
                     returnValue = returnValue + tempArray[rd.Next(0, tempArray.Length)];
                 }

             }
             return returnValue;
         }
         /// <summary>
         /// 获取流水号
         /// </summary>
         /// <param name="msCodeRule"></param>
         /// <returns></returns>
         private string GetFlowNum(MsCodeRule msCodeRule, string resultCode)
         {
             string returnValue = string.Empty;
             // Content "056030" counts on from the last value whatever the prefix is. "056031"
             // restarts when the date changes, and "056032" restarts when a compared slice of the
             // prefix changes. "056040" counts on from the highest matching value found in the
             // data tables.
             switch (msCodeRule.ruleContent)
             {
                 case "056030":
                     returnValue = GetUniqueFlowNum(msCodeRule);
                     break;
                 case "056031":
                     returnValue = GetDateFlowNum(msCodeRule);
                     break;
                 case "056032":
                     returnValue = GetDefaultFlowNum(msCodeRule, resultCode);
                     break;

                 case "056040":
                     returnValue = buildingMaxAttrCode(msCodeRule, resultCode);
                     break;
                 default:
                     returnValue = string.Empty;
                     break;
             }
             return returnValue;
         }
         /// <summary>
         /// 获取唯一流水号
         /// </summary>
         /// <param name="msCodeRule"></param>
         /// <returns></returns>
         private string GetUniqueFlowNum(MsCodeRule msCodeRule)
         {
             string flowNum = string.Empty;
             try
             {
                 // With no stored value, the segment is length - 1 fill characters plus "1":
                 // length 4, fill "0" and style "059001" give "0001".
                 if (string.IsNullOrEmpty(msCodeRule.beforMaxValue))
                 {
                     string tempChar = string.Empty;
                     for (int i = 0; i < Convert.ToInt32(msCodeRule.length) - 1; i++)
                     {
                         tempChar += msCodeRule.fileChar;
                     }
                     flowNum = GetFillString(msCodeRule.fillStyle, tempChar, "1");
                 }
                 else
                 {
                     // Reads the old counter at the zero-based flowStartPosition. GetCurrentNum
                     // strips the leading fill, so "0009" becomes "9", then "10", then "0010".
                     // Past the length, "9999" becomes "10000" with no fill, and the segment
                     // grows.
                     string beforValue = msCodeRule.beforMaxValue.Substring(Convert.ToInt32(msCodeRule.flowStartPosition), Convert.ToInt32(msCodeRule.length));
                     string tempChar = string.Empty;
                     string seqNum = string.Empty;
                     // An empty slice leaves seqNum empty, so GetFillString returns just the empty
                     // fill and the segment vanishes.
                     if (!string.IsNullOrEmpty(beforValue))
                     {
                         string curVlaue = GetCurrentNum(msCodeRule.fileChar, beforValue);

                         seqNum = Convert.ToString(Convert.ToInt32(curVlaue) + 1);
                         int seqLenth = seqNum.Length;
                         for (int i = 0; i < Convert.ToInt32(msCodeRule.length) - seqLenth; i++)
                         {
                             tempChar += msCodeRule.fileChar;
                         }
                     }
                     flowNum = GetFillString(msCodeRule.fillStyle, tempChar, seqNum);
                 }
             }
             catch { }
             // Any parse or range exception is caught above, so a failure returns an empty string
             // and the code is built without this segment.
             return flowNum;
         }
         /// <summary>
         /// 获取日期类型流水号
         /// </summary>
         /// <param name="msCodeRule"></param>
         /// <returns></returns>
         private string GetDateFlowNum(MsCodeRule msCodeRule)
         {
             MsCodeRule tempMsCode = new MsCodeRule();
             string flowNum = string.Empty;
             string strCodeDate = GetRuleDateStrById(msCodeRule.codeId);
             try
             {
                 if (string.IsNullOrEmpty(msCodeRule.beforMaxValue))
                 {
                     string tempChar = string.Empty;
                     for (int i = 0; i < Convert.ToInt32(msCodeRule.length) - 1; i++)
                     {
                         tempChar += msCodeRule.fileChar;
                     }
                     flowNum = GetFillString(msCodeRule.fillStyle, tempChar, "1");
                 }
                 else
                 {
                     Hashtable hashDateFormat = new Hashtable();
                     hashDateFormat = DateFormatHash();
                     string seqNum = string.Empty;
                     // Unlike the other flow methods, the previous code is read through
                     // GetBeforMaxValue by ruleId instead of from the rule's beforMaxValue field.
                     string beforValue = GetBeforMaxValue(msCodeRule.ruleId);
                     // The date part of the previous code is everything before flowStartPosition.
                     // It is compared with the date formatted now through the date rule's format,
                     // so it only matches when nothing but the date precedes the counter.
                     string beforDate = beforValue.Substring(0, Convert.ToInt32(msCodeRule.flowStartPosition));
                     tempMsCode = GetMsRuleDate(msCodeRule.codeId);
                     string curDate = DateTime.Now.ToString(hashDateFormat[tempMsCode.ruleContent].ToString());
                     // The same date counts on: a stored counter "0012" becomes "0013". A new date
                     // falls to the else branch and restarts at "0001" for length 4.
                     if (beforDate == curDate)
                     {
                         string tempChar = string.Empty;
                         int flowStartPosition = Convert.ToInt32(msCodeRule.flowStartPosition);
                         string curValue = beforValue.Substring(flowStartPosition, Convert.ToInt32(msCodeRule.length));

                         // The slice is parsed directly, without GetCurrentNum. Leading zeros
                         // parse fine, but any other fill character throws, and the catch returns
                         // an empty string.
                         seqNum = Convert.ToString(Convert.ToInt32(curValue) + 1);
                         if (!string.IsNullOrEmpty(curValue))
                         {
                             int seqLenth = seqNum.Length;
                             for (int i = 0; i < Convert.ToInt32(msCodeRule.length) - seqLenth; i++)
                             {
                                 tempChar += msCodeRule.fileChar;
                             }
                         }
                         flowNum = GetFillString(msCodeRule.fillStyle, tempChar, seqNum);
                     }
                     else
                     {
                         string tempChar = string.Empty;
                         for (int i = 0; i < Convert.ToInt32(msCodeRule.length) - 1; i++)
                         {
                             tempChar += msCodeRule.fileChar;
                         }
                         flowNum = GetFillString(msCodeRule.fillStyle, tempChar, "1");
                     }
                 }
             }
             catch { }
             return flowNum;
         }
         /// <summary>
         /// 获取默认流水号
         /// </summary>
         /// <param name="msCodeRule"></param>
         /// <returns></returns>
         private string GetDefaultFlowNum(MsCodeRule msCodeRule, string resultCode)
         {
             string flowNum = string.Empty;
             try
             {
                 if (string.IsNullOrEmpty(msCodeRule.beforMaxValue))
                 {
                     string tempChar = string.Empty;
                     for (int i = 0; i < Convert.ToInt32(msCodeRule.length) - 1; i++)
                     {
                         tempChar += msCodeRule.fileChar;
                     }
                     flowNum = GetFillString(msCodeRule.fillStyle, tempChar, "1");
                 }
                 else
                 {
                     try
                     {
                         string tempChar = string.Empty;
                         string seqNum = string.Empty;
                         // startPosition and endPosition are one-based and inclusive: 3 and 6 give
                         // compLength 4, and Substring(2, 4) covers characters 3 to 6.
                         int compLength = Convert.ToInt32(msCodeRule.endPosition) - Convert.ToInt32(msCodeRule.startPosition) + 1;
                         string beforComp = msCodeRule.beforMaxValue.Substring(Convert.ToInt32(msCodeRule.startPosition) - 1, compLength);
                         // resultCode holds only segments built before this one, so the compared
                         // slice must lie inside them; otherwise Substring throws and the inner
                         // catch returns an empty string.
                         string curComp = resultCode.Substring(Convert.ToInt32(msCodeRule.startPosition) - 1, compLength);
                         // The same slice in the previous and current code continues the counter;
                         // a different slice restarts it at 1.
                         if (beforComp == curComp)
                         {
                             // Here flowStartPosition is one-based, matching the +1 that
                             // GetResultCode applies for this content.
                             int flowStartPosition = Convert.ToInt32(msCodeRule.flowStartPosition) - 1;
                             string beforValue = msCodeRule.beforMaxValue.Substring(flowStartPosition, Convert.ToInt32(msCodeRule.length));
                             string curValue = GetCurrentNum(msCodeRule.fileChar, beforValue);
                             seqNum = Convert.ToString(Convert.ToInt32(curValue) + 1);

                         }
                         else
                         {
                             seqNum = "1";
                         }
                         int seqLenth = seqNum.Length;
                         for (int i = 0; i < Convert.ToInt32(msCodeRule.length) - seqLenth; i++)
                         {
                             tempChar += msCodeRule.fileChar;
                         }
                         flowNum = GetFillString(msCodeRule.fillStyle, tempChar, seqNum);
                     }
                     catch
                     { }
                 }
             }
             catch
             { }
             return flowNum;
         }
         /// <summary>
         /// 根据填充样式设置流水号
         /// </summary>
         /// <param name="fillStyle"></param>
         /// <param name="fillNum"></param>
         /// <param name="seqNum"></param>
         /// <returns></returns>
         private string GetFillString(string fillStyle, string fillNum, string seqNum)
         {
             string flowNum = string.Empty;
             // "059001" puts the fill before the number and "059002" after it: fill "00" and
             // number "12" give "0012" or "1200". Any other style returns an empty string, so the
             // segment disappears.
             if (fillStyle == "059001")
             {
                 flowNum = fillNum + seqNum;
             }
             else if (fillStyle == "059002")
             {
                 flowNum = seqNum + fillNum;
             }
             return flowNum;
         }
         /// <summary>
         /// 获取规则中的日期拼串
         /// </summary>
         /// <param name="codeId"></param>
         /// <returns></returns>
         private string GetRuleDateStrById(string codeId)
         {
             string returnValue = string.Empty;
             MsCodeRule tempMsCode = new MsCodeRule();
             // Looks up this code's rule with unit "055001" and formats the current time with its
             // content. No such rule gives an empty string.
             tempMsCode = GetCodeRuleByUnit(codeId, "055001");
             if (tempMsCode != null)
             {
                 returnValue = GetDateStrByFormat(tempMsCode.ruleContent);
             }
             return returnValue;
         }
         /// <summary>
         /// 获取日期规则
         /// </summary>
         /// <param name="codeId"></param>
         /// <returns></returns>
         private MsCodeRule GetMsRuleDate(string codeId)
         {
             // GetDateFlowNum uses this rule's ruleContent as the key into DateFormatHash. A null
             // result or a missing key throws there and is caught by its handler.
             return GetCodeRuleByUnit(codeId, "055001");
         }
         /// <summary>
         /// 更新以前的流水段值 (开始位置和最后一次生成的编码)
         /// </summary>
         /// <param name="ruleId"></param>
         /// <param name="currentValue"></param>
         /// <param name="flowSatartPosition"></param>
         private void updateBeforMaxValue(string ruleId, string currentValue, string flowSatartPosition)
         {
             try
             {
                 // Stores the start position in DIC_D2_120 and the full code in DIC_D2_220 of the
                 // row whose DIC_D2_10 is ruleId. Exceptions are swallowed, so a failed write
                 // leaves the old value, and the next call can repeat the same number.
                 string strsql = " UPDATE DIC_D2 SET DIC_D2_120='" + flowSatartPosition + "',DIC_D2_220='" + currentValue + "' WHERE DIC_D2_10=" + ruleId;
                 DataAccessor.ExecuteNonQuery(strsql);
             }
             catch { }
         }
         /// <summary>
         /// 动态构成属性编码
         /// </summary>
         /// <param name="msCodeRule"></param>
         /// <param name="bizId"></param>
         private string buildingAttributeCode(MsCodeRule msCodeRule, string bizId)
         {
             string returnValue = string.Empty;
             List<string> tempSqlList = new List<string>();
             // With no generated queries the segment is empty.
             tempSqlList = GetCodeSqlByType(msCodeRule, bizId);
             if (tempSqlList.Count > 0)
             {
                 for (int i = 0; i < tempSqlList.Count; i++)
                 {
                     // Each reader is disposed before the next query runs. Every row's first
                     // column is appended, so a query returning several rows puts all of them into
                     // the segment.
                     using (IDataReader tempDataRader = DataAccessor.ExecuteReader(tempSqlList[i]))
                     {
                         while (tempDataRader.Read())
                         {
                             returnValue = returnValue + tempDataRader[0].ToString();
                         }
                     }

                 }
             }
             return returnValue;
         }
         /// <summary>
         /// 根据属性编码配置动态生成查询语句
         /// </summary>
         /// <param name="msCodeRule"></param>
         /// <param name="id"></param>
         /// <returns></returns>
         private List<string> GetCodeSqlByType(MsCodeRule msCodeRule, string id)
         {
             List<string> sqlList = new List<string>();
             StringBuilder tempSql = null;
             StringBuilder strsql = new StringBuilder();
             // Config rows are picked by the rule's range type, its unit, and DIC_D3_120 equal to
             // "051001". Each row yields one query.
             strsql.Append(" SELECT * FROM DIC_D3 WHERE DIC_D3_20='" + msCodeRule.rangType + "'");
             strsql.Append(" AND DIC_D3_120='051001' AND DIC_D3_10='" + msCodeRule.ruleUnit + "' ");
             using (IDataReader dr = DataAccessor.ExecuteReader(strsql.ToString()))
             {
                 while (dr.Read())
                 {
                     tempSql = new StringBuilder();
                     // When DIC_D3_60 is "051001" the query joins two tables, shaped as SELECT col
                     // AS alias FROM (T1 INNER JOIN T2 ON T1.k=T2.k2) WHERE f=id. Otherwise it
                     // reads one column from one table.
                     if (dr["DIC_D3_60"].ToString() == "051001")
                     {
                         tempSql.Append(" SELECT ").Append(dr["DIC_D3_90"].ToString()).Append(" AS ").Append(dr["DIC_D3_110"].ToString());
                         tempSql.Append(" FROM (").Append(dr["DIC_D3_30"].ToString()).Append(" INNER JOIN ").Append(dr["DIC_D3_70"].ToString());
                         tempSql.Append(" ON ").Append(dr["DIC_D3_30"].ToString()).Append(".").Append(dr["DIC_D3_50"].ToString());
                         tempSql.Append("=").Append(dr["DIC_D3_70"].ToString()).Append(".").Append(dr["DIC_D3_80"].ToString()).Append(") ");
                         // long.Parse throws a FormatException for an empty or non-numeric id.
                         // Nothing here catches it, so it reaches the CreateCode caller.
                         tempSql.Append(" WHERE  ").Append(dr["DIC_D3_40"].ToString()).Append("=").Append(long.Parse(id));
                     }
                     else
                     {
                         tempSql.Append(" SELECT ").Append(dr["DIC_D3_50"].ToString());
                         tempSql.Append(" FROM ").Append(dr["DIC_D3_30"].ToString());
                         tempSql.Append(" WHERE ");
                         tempSql.Append(dr["DIC_D3_40"].ToString()).Append("=").Append(long.Parse(id));
                     }
                     sqlList.Add(tempSql.ToString());
                 }
             }
             return sqlList;
         }
         /// <summary>
         /// 动态构成最大属性编码
         /// </summary>
         /// <param name="msCodeRule"></param>
         /// <param name="resultCode"></param>
         private string buildingMaxAttrCode(MsCodeRule msCodeRule, string resultCode)
         {
             string maxAttrCode = string.Empty;
             // Receives the highest existing counter with leading fill stripped, or an empty
             // string when no config row matched.
             maxAttrCode = GetMaxCodeSqlByType(msCodeRule, resultCode);
             string tempChar = string.Empty;
             string seqNum = string.Empty;
             // "0" means nothing was found, so the counter starts at 1. An empty string is not "0"
             // and reaches Convert.ToInt32, which throws.
             if (maxAttrCode != "0")
             {
                 seqNum = Convert.ToString(Convert.ToInt32(maxAttrCode) + 1);
             }
             else
             {
                 seqNum = "1";
             }
             int seqLenth = seqNum.Length;
             // Pads back to the rule length: length 4 and number "43" give two fill characters
             // plus "43".
             for (int i = 0; i < Convert.ToInt32(msCodeRule.length) - seqLenth; i++)
             {
                 tempChar += msCodeRule.fileChar;
             }
             return GetFillString(msCodeRule.fillStyle, tempChar, seqNum);
         }
         /// <summary>
         /// 根据属性编码配置动态生成最大编码
         /// </summary>
         /// <param name="msCodeRule"></param>
         /// <param name="resultCode"></param>
         /// <returns></returns>
         private string GetMaxCodeSqlByType(MsCodeRule msCodeRule, string resultCode)
         {
             string returnValue = string.Empty;
             StringBuilder strsql = null;

             // Unlike GetCodeSqlByType, the unit is not filtered, so every config row for the
             // range type runs a query and the last row's result is returned.
             string tempSql = " SELECT * FROM DIC_D3 WHERE DIC_D3_20='" + msCodeRule.rangType + "' AND DIC_D3_120='051001' ";

             using (IDataReader dr = DataAccessor.ExecuteReader(tempSql))
             {
                 while (dr.Read())
                 {
                     strsql = new StringBuilder();

                     int startPosition = resultCode.Length - Convert.ToInt32(msCodeRule.startPosition) + 1;
                     int endPosition = resultCode.Length;

                     strsql.Append(" SELECT MAX(").Append(dr["DIC_D3_50"].ToString()).Append(") AS maxValue FROM ");
                     strsql.Append(dr["DIC_D3_30"].ToString());
                     // The LIKE pattern finds values that start with the code built so far, and
                     // MAX picks the largest of them.
                     strsql.Append(" where ").Append(dr["DIC_D3_50"].ToString()).Append(" LIKE '").Append(resultCode).Append("%' ");
                     object objMaxValue = DataAccessor.ExecuteScalar(strsql.ToString());
                     if (null != objMaxValue)
                     {
                         string tempValue = string.Empty;
                         string resultValue = objMaxValue.ToString();
                         int length = (string.IsNullOrEmpty(msCodeRule.length) ? 0 : Convert.ToInt16(msCodeRule.length));
                         if (!string.IsNullOrEmpty(resultValue))
                         {
                             int resultCodeLeight = resultValue.Length;
                             // A long enough value gives the counter as the length characters
                             // after the prefix. Prefix "AB" (endPosition 2), length 4 and value
                             // "AB0042" give Substring(2, 4) = "0042", then "42". Shorter values
                             // fall back to the text after the last '-', or the whole value when
                             // there is no dash.
                             if (resultCodeLeight >= endPosition + length)
                             {
                                 tempValue = resultValue.Substring(endPosition, length);
                             }
                             else
                             {
                                 int comp = resultValue.LastIndexOf('-');
                                 tempValue = resultValue.Substring(comp + 1);
                             }
                         }
                         else
                         {
                             // MAX over no rows returns DBNull, whose text is empty, so that case
                             // is treated as counter 0.
                             tempValue = "0";
                         }
                         returnValue = GetCurrentNum(msCodeRule.fileChar, tempValue);
                     }
                 }
             }
             return returnValue;
         }
         /// <summary>
         /// 获取当前编码
         /// </summary>
         /// <param name="fileChar"></param>
         /// <param name="tempNum"></param>
         /// <returns></returns>
         private string GetCurrentNum(string fileChar, string tempNum)
         {
             string returnValue = string.Empty;
             if (!string.IsNullOrEmpty(tempNum))
             {
                 // Finds the first character that differs from the fill. "00120" gives "120". If
                 // every character is fill, startPositon stays 0, so "0000" comes back whole and
                 // still parses to 0. A multi-character fileChar never equals a single character,
                 // so nothing is stripped.
                 int startPositon = 0;
                 for (int i = 0; i < tempNum.Length; i++)
                 {
                     if (fileChar != tempNum[i].ToString())
                     {
                         startPositon = i;
                         break;
                     }
                 }
                 returnValue = tempNum.Substring(startPositon, tempNum.Length - startPositon);
             }
             return returnValue;
         }
         /// <summary>
         /// 根据默认值生成编码
         /// </summary>
         /// <param name="componentName"></param>
         /// <param name="className"></param>
         /// <returns></returns>
         private string buildingDefaultCode(string componentName, string className)
         {
             // The loaded class must implement IDefaultCommonCode or the cast throws an
             // InvalidCastException. A null from the factory fails at the BuilderCode call.
             IDefaultCommonCode tempDefaultCommonCode = (IDefaultCommonCode)CallemexFactory.CreateObject(componentName,
                                 className, ImportComponentType.DotNetDll, null);
             return tempDefaultCommonCode.BuilderCode();
         }
         #endregion
     }
}
