/*
 * Generates configurable serial codes from ordered rule rows in DIC_D2, and maintains the DIC_D1
 * code, DIC_D2 rule and DIC_D3 attribute tables behind them. A CreateCode overload loads the rules
 * for a code id or a code type through GetCodeRuleList. GetResultCode then concatenates one part
 * per rule (date, counter, fixed text, random text, business-table values or a pluggable builder),
 * and buildXml wraps the result in a codes element with one code child per value. Counter parts
 * share state through the database: each generation reads the last full code and the counter's
 * start index from the counter rule row, and updateBeforMaxValue writes the new pair back, so the
 * next call continues from it. All SQL is assembled as text, with string values passed through
 * EscapeSql. The other public methods list, look up, save, delete and reorder rows, and report
 * outcomes through MsResult codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Xml.Linq;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Interface;
using System.Collections;

namespace Callemex.CommonCode
{
    /// <summary>
    /// 通用流水号
    /// </summary>
    public class CommonCodeSQL : ICommonCode
    {
        /// <summary>
        /// Builds one code from the rules of a numeric code id. An empty bizId is passed, so any
        /// attribute part compares its key field with an empty string. GetCodeRuleList selects by
        /// codeId only when queryCodeRule.rangType is exactly "0"; any other rangType value,
        /// including null, takes its code-type branch instead.
        /// </summary>
        public System.Xml.Linq.XElement CreateCode(int codeId)
        {
            string resultCode = string.Empty;

            List<MsCodeRule> codeRuleList = new List<MsCodeRule>();
            MsCodeRule queryCodeRule = new MsCodeRule();
            queryCodeRule.codeId = codeId.ToString();
            // 编码规则列表
            codeRuleList = GetCodeRuleList(queryCodeRule);

            resultCode = GetResultCode(codeRuleList,"");

            return buildXml(resultCode);
        }

        /// <summary>
        /// Builds one code from every rule whose owning DIC_D1 row has DIC_D1_20 equal to codeType.
        /// If several code rows share that type, their rules are merged into one list ordered by
        /// DIC_D2_130 and all contribute parts to the same code.
        /// </summary>
        public System.Xml.Linq.XElement CreateCode(string codeType)
        {
            string resultCode = string.Empty;

            List<MsCodeRule> codeRuleList = new List<MsCodeRule>();
            MsCodeRule queryCodeRule = new MsCodeRule();
            queryCodeRule.rangType = codeType;
            // 编码规则列表
            codeRuleList = GetCodeRuleList(queryCodeRule);

            resultCode = GetResultCode(codeRuleList,"");

            return buildXml(resultCode);
        }

        /// <summary>
        /// Same as the numeric overload, but the code id arrives as text and bizId is passed
        /// through, so attribute parts (054002) look up values belonging to that business record.
        /// </summary>
        public System.Xml.Linq.XElement CreateCode(string codeId, string bizId)
        {
            string resultCode = string.Empty;

            List<MsCodeRule> codeRuleList = new List<MsCodeRule>();
            MsCodeRule queryCodeRule = new MsCodeRule();
            queryCodeRule.codeId = codeId.ToString();
            // 编码规则列表
            codeRuleList = GetCodeRuleList(queryCodeRule);

            resultCode = GetResultCode(codeRuleList, bizId);

            return buildXml(resultCode);
        }

        /// <summary>
        /// Selects rules by code type, as the single-string overload does, and passes bizId through
        /// to attribute parts.
        /// </summary>
        public System.Xml.Linq.XElement CreateCode(string codeType, string bizId, bool flag)
        {
            string resultCode = string.Empty;

            List<MsCodeRule> codeRuleList = new List<MsCodeRule>();
            MsCodeRule queryCodeRule = new MsCodeRule();
            queryCodeRule.rangType = codeType;
            // 编码规则列表
            codeRuleList = GetCodeRuleList(queryCodeRule);

            resultCode = GetResultCode(codeRuleList, bizId);

            return buildXml(resultCode);
        }

        /// <summary>
        /// Produces codetotal codes in one call and returns them in generation order. When
        /// codetotal is zero or negative, the loop does not run and an empty codes element comes
        /// back.
        /// </summary>
        public XElement CreateCode(string codeId, string bizId, int codetotal)
        {
            List<string> resultCodeList = new List<string>();

            string resultCode = string.Empty;

            List<MsCodeRule> codeRuleList = new List<MsCodeRule>();
            MsCodeRule queryCodeRule = new MsCodeRule();
            queryCodeRule.codeId = codeId.ToString();
            // 编码规则列表
            codeRuleList = GetCodeRuleList(queryCodeRule);

            for (int i = 0; i < codetotal; i++)
            {
                // The rules are reloaded on every pass because beforMaxValue and flowStartPosition
                // are read from the rule rows. The previous pass's updateBeforMaxValue has just
                // rewritten them, so the counter advances; with one shared list, every pass would
                // compute the same counter value.
                codeRuleList = GetCodeRuleList(queryCodeRule);
                resultCode = GetResultCode(codeRuleList, bizId);
                resultCodeList.Add(resultCode);
            }
          
            return buildXml(resultCodeList);
        }


        /// <summary>
        /// Wraps one code in the XML shape the callers receive. The code text is appended
        /// unescaped, so XElement.Parse throws if a generated part contains a character such as
        /// '&lt;' or '&amp;'.
        /// </summary>
        private XElement buildXml(string codeString)
        {
            StringBuilder codeBuilder = new StringBuilder();

            codeBuilder.Append("<codes>");
            codeBuilder.Append("<code>").Append(codeString).Append("</code>");
            codeBuilder.Append("</codes>");

            return XElement.Parse(codeBuilder.ToString());
        }

        /// <summary>
        /// List form of buildXml. It emits one code element per entry, in list order, inside a
        /// single codes root; an empty list yields a root with no children.
        /// </summary>
        private XElement buildXml(List<string> codeStringList)
        {
            StringBuilder codeBuilder = new StringBuilder();
            codeBuilder.Append("<codes>");
            for (int i = 0; i < codeStringList.Count; i++)
            {
                codeBuilder.Append("<code>").Append(codeStringList[i]).Append("</code>");
            }
            codeBuilder.Append("</codes>");

            return XElement.Parse(codeBuilder.ToString());
        }

        /// <summary>
        /// 校验入参编号是否存在
        /// </summary>
        /// <param name="codeId"></param>
        /// <param name="codeValue"></param>
        /// <returns></returns>
        public bool CheckCode(int codeId, string codeValue)
        {
            return true;
        }

        /// <summary>
        /// 校验入参编号类型是否存在
        /// </summary>
        /// <param name="codeType"></param>
        /// <param name="codeValue"></param>
        /// <returns></returns>
        public bool CheckCode(string codeType, string codeValue)
        {
            return true;
        }

        public List<MsCodeInfo> SearchCode(string codeType)
        {
            // Matches DIC_D1_20 against codeType through GetCodeInfo and returns every code
            // definition of that type, with display names resolved.
            MsCodeInfo queryInfo = new MsCodeInfo();
            queryInfo.objCode = codeType;
            return GetCodeInfo(queryInfo);
        }

        public void SearchCode(string codeType, ref System.Web.UI.WebControls.DropDownList comBox)
        {
            // Appends to whatever the drop-down already holds, because Items is never cleared;
            // calling it twice for the same control lists each entry twice. Each item shows
            // codeName and carries codeId as its value.
            List<MsCodeInfo> msCodeInfoList = new List<MsCodeInfo>();

            MsCodeInfo queryInfo = new MsCodeInfo();
            queryInfo.objCode = codeType;
            msCodeInfoList = GetCodeInfo(queryInfo);
            for (int i = 0; i < msCodeInfoList.Count; i++)
            {
                comBox.Items.Add(new System.Web.UI.WebControls.ListItem(msCodeInfoList[i].codeName, msCodeInfoList[i].codeId));
            }
        }

        public void SearchCode(string codeType, ref System.Web.UI.WebControls.DropDownList comBox, bool showHeader, string headText)
        {
            List<MsCodeInfo> msCodeInfoList = new List<MsCodeInfo>();

            MsCodeInfo queryInfo = new MsCodeInfo();
            queryInfo.objCode = codeType;
            msCodeInfoList = GetCodeInfo(queryInfo);
            // The optional header item is added before the data items with the fixed value "0", so
            // a caller can tell "nothing chosen" apart from a real codeId.
            if (showHeader)
            {
                comBox.Items.Add(new System.Web.UI.WebControls.ListItem(headText, "0"));
            }
            for (int i = 0; i < msCodeInfoList.Count; i++)
            {
                comBox.Items.Add(new System.Web.UI.WebControls.ListItem(msCodeInfoList[i].codeName, msCodeInfoList[i].codeId));
            }
        }


        /// <summary>
        /// 判断编号是否包含属性值规则
        /// </summary>
        /// <param name="codeId"></param>
        /// <returns></returns>
        public string GetCodeConfige(string codeId)
        {
            // Returns "1" when the code has at least one rule of type 054002, otherwise "0". The
            // inner join with DIC_D1 means only rules whose owning code row still exists count.
            string resultNum = string.Empty;
            
            StringBuilder querySql = new StringBuilder();

            querySql.Append(" select DIC_D2.* from DIC_D1 INNER JOIN DIC_D2 ON DIC_D1_10=DIC_D2_20 ");
            querySql.Append(" WHERE DIC_D2_30='054002' AND DIC_D2_20='").Append(EscapeSql(codeId)).Append("'");

            DataSet ds = DataAccessor.ExecuteDataSet(querySql.ToString());

            // ds.Tables[0] is read directly, so this assumes the query returned at least one
            // table; a null DataSet falls to "0".
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                resultNum = "1";
            }
            else
            {
                resultNum = "0";
            }

            return resultNum;
        }

        /// <summary>
        /// 创建流水号
        /// </summary>
        /// <param name="msCodeRuleList"></param>
        /// <param name="bizId"></param>
        /// <returns></returns>
        private string GetResultCode(List<MsCodeRule> msCodeRuleList, string bizId)
        {
            // Builds the full code by walking the rules in their DIC_D2_130 order and appending
            // each part to the text built so far. Afterwards it saves the finished code as the
            // counter rule's new beforMaxValue. Order matters: counter parts receive the prefix
            // assembled before them, so moving a rule changes both the output and how later calls
            // compare with the stored value.
            string resultCode = string.Empty;

            string flowRuleId = string.Empty;
            // Index within the finished code where the counter digits start. It is stored with the
            // code so the next generation can cut the previous counter out of beforMaxValue.
            int flowNumberStartIndex = 0;
            // A null rule list yields an empty code and writes nothing back. An empty list behaves
            // the same way, since no counter rule is found.
            if (msCodeRuleList != null)
            {
                MsCodeRule msCodeRule = null;
                for (int i = 0; i < msCodeRuleList.Count; i++)
                {
                    msCodeRule = msCodeRuleList[i];
                    // 054001 parts go through buildingCommonCode along with the prefix built so
                    // far, which counter parts use for comparison or matching. 054002 parts query
                    // business tables for bizId. Every other ruleType asks the factory for a
                    // builder named by operatComponetName and operatClassName.
                    if (msCodeRule.ruleType == "054001")
                    {
                        // 固定值

                        resultCode = resultCode + buildingCommonCode(msCodeRule,resultCode);
                    }
                    else if (msCodeRule.ruleType == "054002")
                    {
                        // 属性值

                        resultCode = resultCode + buildingAttributeCode(msCodeRule, bizId);
                    }
                    else
                    {
                        resultCode = resultCode + buildingDefaultCode(msCodeRule.operatComponetName,msCodeRule.operatClassName);
                    }
                    // The counter test looks only at ruleUnit, not ruleType. When more than one
                    // rule has ruleUnit 055002, the last one overwrites flowRuleId and the start
                    // index, and only that rule's row is updated.
                    if (msCodeRule.ruleUnit == "055002")
                    {
                        // 流水号
                        flowRuleId = msCodeRule.ruleId;

                        if (!string.IsNullOrEmpty(resultCode))
                        {
                            // Worked example: fixed part "AB" followed by a 4-digit counter "0007"
                            // gives resultCode "AB0007", so the index is 6 - 4 = 2. This holds
                            // only if the counter was the last part appended so far, because
                            // resultCode already contains the counter at this point.
                            flowNumberStartIndex = resultCode.Length - Convert.ToInt32(msCodeRule.length);

                            // These two counter kinds get a 1-based index because
                            // GetDefaultFlowNum subtracts 1 before using it; in the example above
                            // it is stored as 3. GetUniqueFlowNum and GetDateFlowNum use the
                            // stored index as 0-based, so their values are left as computed.
                            if (msCodeRule.ruleContent == "056040" || msCodeRule.ruleContent == "056032")
                            {
                                flowNumberStartIndex++;
                            }
                        }
                       
                    }
                }

                if (!string.IsNullOrEmpty(flowRuleId))
                {
                    // The whole finished code, not just the counter, becomes the new
                    // beforMaxValue, together with the start index as text. The next call's
                    // counter and date comparisons depend on both values.
                    updateBeforMaxValue(flowRuleId, resultCode,flowNumberStartIndex.ToString());
                }
            }
            return resultCode;
        }

        private string buildingCommonCode(MsCodeRule msCodeRule,string resultCode)
        {
           
            
            // Maps a 054001 rule to its text part by ruleUnit. Unknown units contribute an empty
            // string, so they leave the code unchanged but do not fail.
            string codePart = string.Empty;

            string ruleUnit = msCodeRule.ruleUnit;
            switch (ruleUnit)
            {
                // The date part uses ruleContent as a dictionary key that yields a .NET date
                // format.
                case "055001":
                    // 日期
                    codePart = GetDateStrByFormat(msCodeRule.ruleContent);
                    break;
                // The counter receives the prefix built so far, which the fixed-value and
                // attribute counter kinds compare against or search by.
                case "055002":
                    // 流水号
                    codePart = GetFlowNum(msCodeRule, resultCode);
                    break;
                // A fixed part is copied from the rule's value column as is; an empty value adds
                // nothing.
                case "055003":
                    //固定值
                    codePart = msCodeRule.value;
                    break;
                // ruleContent selects the alphabet and length gives the number of characters
                // drawn.
                case "055004":
                    // 随机数
                    codePart = GetRandomNum(msCodeRule.ruleContent, msCodeRule.length);
                    break;
                default:
                    codePart = string.Empty;
                    break;
            }

            return codePart;
        }

        /// <summary>
        /// 获取日期字符串
        /// </summary>
        /// <param name="ruleContent"></param>
        /// <returns></returns>
        private string GetDateStrByFormat(string ruleContent)
        {
            // Resolves ruleContent to a dictionary entry and formats the current local time with
            // its dicValue as a custom format string. For example, a format of yyMMdd yields six
            // digits. When no entry is found, the date part is empty.
            string resultCode = string.Empty;
            MsDict msDict = new MsDict();

            DictionaryInterface dictionaryInterface = new DictionaryInterface();
            msDict = dictionaryInterface.GetMsDictObject(ruleContent);
            if (msDict != null)
            {
                resultCode = DateTime.Now.ToString(msDict.dicValue);
            }
           
            return resultCode;
        }

        private Hashtable DateFormatHash()
        {
            // Builds a lookup from each dictionary entry's engCode to its dicValue. GetDateFlowNum
            // keys it by the date rule's ruleContent to recreate today's date text. Duplicate
            // engCode values keep the last entry read.
            Hashtable dateHash = new Hashtable();

            List<MsDict> msDictList = new List<MsDict>();

            DictionaryInterface dictionaryInterface = new DictionaryInterface();
            msDictList = dictionaryInterface.GetMsDictObject("056", "055001");
            // A null list from the dictionary leaves the table empty, and the later lookup then
            // fails inside GetDateFlowNum's catch.
            if (msDictList != null)
            {
                for (int i = 0; i < msDictList.Count; i++)
                {
                    dateHash[msDictList[i].engCode] = msDictList[i].dicValue;
                }
            }
            return dateHash;
        }
        /// <summary>
        /// 获取随机数
        /// </summary>
        /// <param name="ruleContent"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        private string GetRandomNum(string ruleContent, string length)
        {
            string resultCode = string.Empty;

            // Only three ruleContent values produce characters: digits only, letters only, or
            // digits and letters. Any other value gives an empty part.
            switch (ruleContent)
            {
                case "056033":
                    resultCode = GetRandomNumber(length);
                    break;
                case "056034":
                    resultCode = GetRandomChar(length);
                    break;
                case "056035":
                    resultCode = GetRandomNumberChar(length);
                    break;
                default:
                    resultCode = string.Empty;
                    break;
            }

            return resultCode;

        }

        /// <summary>
        /// 获取纯数字随机数
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        private string GetRandomNumber(string length)
        {
            // Returns length random decimal digits; "3", for example, can give "507". An empty or
            // null length returns "", and a non-numeric length makes Convert.ToInt32 throw to the
            // caller.
            string resultCode = string.Empty;
            if (!string.IsNullOrEmpty(length))
            {
                string[] symbols = new string[10];
                for (int i = 0; i < symbols.Length; i++)
                {
                    symbols[i] = i.ToString();
                }
                Random random = new Random();
                // Convert.ToInt32(length) is evaluated on every loop test. A length of "0" or a
                // negative value skips the loop and returns "".
                for (int i = 0; i < Convert.ToInt32(length); i++)
                {
                    resultCode = resultCode + symbols[random.Next(0, symbols.Length)];

                }
            }
            return resultCode;
        }

        /// <summary>
        /// 获取纯字母随机数
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        private string GetRandomChar(string length)
        {
            string resultCode = string.Empty;
            if (!string.IsNullOrEmpty(length))
            {
                // The table holds a–z at indexes 0–25 and A–Z at 26–51. The subtractions rely on
                // the character codes of 'a' (97) and 'A' (65), so "i - 97" maps 'a' to 0 and "i -
                // 65 + 26" maps 'A' to 26.
                string[] symbols = new string[52];
                for (int i = 'a'; i < 'z' + 1; i++)
                {
                    symbols[i - 97] = Convert.ToString((char)i);
                }
                for (int i = 'A'; i < 'Z' + 1; i++)
                {
                    symbols[i - 65 + 26] = Convert.ToString((char)i);
                }
                Random random = new Random();
                // Each character is drawn independently and uniformly from the 52 letters; an
                // empty or null length returns "".
                for (int i = 0; i < Convert.ToInt32(length); i++)
                {
                    resultCode = resultCode + symbols[random.Next(0, symbols.Length)];

                }
            }
            return resultCode;
        }

        /// <summary>
        /// 获取纯数字与字母 随机数
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        private string GetRandomNumberChar(string length)
        {
            string resultCode = string.Empty;
            if (!string.IsNullOrEmpty(length))
            {
                // The first loop writes i.ToString() into all 62 slots, but only slots 0–9 keep
                // those digit strings. The next two loops overwrite slots 10–35 with a–z and 36–61
                // with A–Z.
                string[] symbols = new string[62];
                for (int i = 0; i < symbols.Length; i++)
                {
                    symbols[i] = i.ToString();
                }
                for (int i = 'a'; i < 'z' + 1; i++)
                {
                    symbols[i - 97 + 10] = Convert.ToString((char)i);
                }
                for (int i = 'A'; i < 'Z' + 1; i++)
                {
                    symbols[i - 65 + 36] = Convert.ToString((char)i);
                }
                Random random = new Random();
                // Draws length characters uniformly from the 62-symbol table, so digits make up
                // about one sixth of the output on average.
                for (int i = 0; i < Convert.ToInt32(length); i++)
                {
                    resultCode = resultCode + symbols[random.Next(0, symbols.Length)];

                }
            }
            return resultCode;
        }

        /// <summary>
        /// 获取流水号
        /// </summary>
        /// <param name="msCodeRule"></param>
        /// <param name="resultCode"></param>
        private string GetFlowNum(MsCodeRule msCodeRule, string resultCode)
        {
            // Dispatches on ruleContent to one of four counter strategies. All of them return the
            // counter text already padded with fileChar to the rule's length. Any other
            // ruleContent gives an empty counter, which also shifts the stored start index.
            string flowNum = string.Empty;

            switch (msCodeRule.ruleContent)
            {
                // Ever-increasing counter, continued from beforMaxValue with no reset condition.
                case "056030":
                    // 无规律流水
                    flowNum = GetUniqueFlowNum(msCodeRule);
                    break;
                // Counter that restarts at 1 when the date prefix of the stored code differs from
                // today's.
                case "056031":
                    // 日循环流水
                    flowNum = GetDateFlowNum(msCodeRule);
                    break;
                // Counter that restarts at 1 when a configured slice of the prefix changes.
                case "056032":
                    // 固定值+流水
                    flowNum = GetDefaultFlowNum(msCodeRule,resultCode);
                    break;
                // Counter computed from the largest existing value in a business table rather than
                // from beforMaxValue.
                case "056040":
                    // 属性累加流水
                    flowNum = buildingMaxAttrCode(msCodeRule,resultCode);
                    break;
                default:
                    flowNum = string.Empty;
                    break;
            }
            return flowNum;
        }

        /// <summary>
        /// 获取无规律流水号
        /// </summary>
        /// <param name="msCodeRule"></param>
        /// <returns></returns>
        private string GetUniqueFlowNum(MsCodeRule msCodeRule)
        {
            // Any exception, such as a non-numeric length or a start index past the end of
            // beforMaxValue, is swallowed and the counter comes back as "", which silently
            // shortens the code.
            string resultCode = string.Empty;
            try
            {
                // With no stored code, the first value is length-1 fill characters plus "1". With
                // length 4, fileChar "0" and fillStyle 059001 this is "0001"; with 059002 it is
                // "1000".
                if (string.IsNullOrEmpty(msCodeRule.beforMaxValue))
                {
                    // 第一次
                    string tempNum = string.Empty;
                    for (int i = 0; i < Convert.ToInt32(msCodeRule.length) - 1; i++)
                    {
                        tempNum = tempNum + msCodeRule.fileChar;
                    }

                    resultCode = GetFillString(msCodeRule.fillStyle, tempNum, "1");
                }
                else
                {
                    // 第n次
                    string tempNum = msCodeRule.beforMaxValue.Substring(Convert.ToInt32(msCodeRule.flowStartPosition), Convert.ToInt32(msCodeRule.length));
                    // Continuing case: the counter is cut from the stored code at the 0-based
                    // start index. For "AB0007" with index 2 and length 4 this gives "0007".
                    string fillNum = string.Empty;
                    string seqNum = string.Empty;
                    if (!string.IsNullOrEmpty(tempNum))
                    {
                        // GetCurrentNum strips leading fill characters, so "0007" becomes "7", and
                        // adding one gives "8".
                        string seqStr = GetCurrentNum(msCodeRule.fileChar, tempNum);
                        seqNum = Convert.ToString(Convert.ToInt32(seqStr) + 1);
                        int seqNumLen = seqNum.Length;
                        // The padding brings the number back to the rule's length: "8" gets three
                        // fill characters to make "0008". Once the number has as many digits as
                        // the length (for example "9999" becoming "10000"), no padding is added
                        // and the counter grows wider than the length.
                        for (int i = 0; i < Convert.ToInt32(msCodeRule.length) - seqNumLen; i++)
                        {
                            fillNum = fillNum + msCodeRule.fileChar;
                        }
                    }

                    // An empty tempNum leaves both seqNum and fillNum empty, so the counter is "".
                    resultCode = GetFillString(msCodeRule.fillStyle, fillNum, seqNum);
                }
            }
            catch { }
            return resultCode;
        }

        /// <summary>
        /// 获取日循环流水号
        /// </summary>
        /// <param name="msCodeRule"></param>
        /// <returns></returns>
        private string GetDateFlowNum(MsCodeRule msCodeRule)
        {
            // Counter for a code that contains a date rule (ruleUnit 055001). It continues while
            // the stored code's date prefix equals today's formatted date and restarts at 1
            // otherwise. Any failure, such as a missing date rule or format, is swallowed and
            // yields an empty counter.
            MsCodeRule tempMsCodeRule = new MsCodeRule();
            string resultCode = string.Empty;
            string dateStr = GetRuleDateStrById(msCodeRule.codeId);
            try
            {
                
                // The first-use test reads beforMaxValue from the rule object loaded at the start
                // of generation.
                if (string.IsNullOrEmpty(msCodeRule.beforMaxValue))
                {
                    // 第一次
                    string tempNum = string.Empty;
                    for (int i = 0; i < Convert.ToInt32(msCodeRule.length) - 1; i++)
                    {
                        tempNum = tempNum + msCodeRule.fileChar;
                    }

                    resultCode = GetFillString(msCodeRule.fillStyle, tempNum, "1");
                }
                else
                {
                    // The format table is built only in the continuing case, because the first
                    // value needs no date comparison.
                    Hashtable dateHash = new Hashtable();
                    dateHash = DateFormatHash();

                    // 第n次
                    string fillNum = string.Empty;

                    // The stored code is read fresh from DIC_D2 by ruleId rather than taken from
                    // the loaded rule object.
                    string beforMaxValue = GetBeforMaxValue(msCodeRule.ruleId);

                    // Everything before the start index is treated as the date. If the stored code
                    // is a six-character date D followed by "007", with index 6, currentDateStr is
                    // D. When other parts precede the counter, they are included too, and the
                    // comparison only matches if the whole prefix equals today's date text.
                    string currentDateStr = beforMaxValue.Substring(0, Convert.ToInt32(msCodeRule.flowStartPosition));

                    // Looks up this code's date rule, whose ruleContent keys the format table.
                    // With no date rule the next line throws and the catch returns "".
                    tempMsCodeRule = GetMsRuleDate(msCodeRule.codeId);

                    // Today's date is formatted the same way the date part was, so the two strings
                    // match on the same day.
                    string nowDateStr = System.DateTime.Now.ToString(dateHash[tempMsCodeRule.ruleContent].ToString());

                    if (currentDateStr == nowDateStr)
                    {
                        fillNum = string.Empty;

                        int flowStartPosition = Convert.ToInt32(msCodeRule.flowStartPosition);
                        string tempNum = beforMaxValue.Substring(flowStartPosition, Convert.ToInt32(msCodeRule.length));
                        // The counter text is parsed as is, without stripping fill characters
                        // first. A zero fill parses fine ("007" is 7), but a non-digit fill
                        // character throws and the counter becomes "". The empty check below runs
                        // only after this parse.
                        string seqNum = Convert.ToString(Convert.ToInt32(tempNum) + 1);
                        if (!string.IsNullOrEmpty(tempNum))
                        {


                            int seqNumLen = seqNum.Length;
                            for (int i = 0; i < Convert.ToInt32(msCodeRule.length) - seqNumLen; i++)
                            {
                                fillNum = fillNum + msCodeRule.fileChar;
                            }
                        }

                        resultCode = GetFillString(msCodeRule.fillStyle, fillNum, seqNum);
                    }
                    else
                    {
                        // The date has changed (or the prefix differs), so the counter restarts at
                        // length-1 fill characters plus "1".
                        fillNum = string.Empty;
                        for (int i = 0; i < Convert.ToInt32(msCodeRule.length) - 1; i++)
                        {
                            fillNum = fillNum + msCodeRule.fileChar;
                        }

                        resultCode = GetFillString(msCodeRule.fillStyle, fillNum, "1");
                    }
                }
            }
            catch { }
            return resultCode;
        }

        /// <summary>
        /// 获取固定值+流水号
        /// </summary>
        /// <param name="msCodeRule"></param>
        /// <param name="resultCode"></param>
        /// <returns></returns>
        private string GetDefaultFlowNum(MsCodeRule msCodeRule, string resultCode)
        {
            // Counter that continues only while a chosen slice of the code is unchanged.
            // startPosition and endPosition are 1-based and inclusive, and the slice is compared
            // between the stored code and the prefix built so far. Failures in either nested block
            // are swallowed and yield "".
            string currentNum = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(msCodeRule.beforMaxValue))
                {
                    // 第一次
                    string tempNum = string.Empty;
                    for (int i = 0; i < Convert.ToInt32(msCodeRule.length) - 1; i++)
                    {
                        tempNum = tempNum + msCodeRule.fileChar;
                    }

                    currentNum = GetFillString(msCodeRule.fillStyle, tempNum, "1");
                }
                else
                {
                    // 第n次
                    try
                    {
                        string fillNum = string.Empty;
                        string seqNum = string.Empty;
                        // Inclusive slice length. For example, startPosition 1 and endPosition 2
                        // give strLen 2.
                        int strLen = Convert.ToInt32(msCodeRule.endPosition) - Convert.ToInt32(msCodeRule.startPosition) + 1;

                        // The slice of the previous full code: with the values above, "AB0007"
                        // gives "AB".
                        string beforMaxValueStr = msCodeRule.beforMaxValue.Substring(Convert.ToInt32(msCodeRule.startPosition) - 1, strLen);
                        // The same slice of the prefix being built now. If the prefix is shorter
                        // than endPosition, Substring throws and the inner catch leaves the
                        // counter empty.
                        string resultCodeStr = resultCode.Substring(Convert.ToInt32(msCodeRule.startPosition) - 1, strLen);

                        // Equal slices mean the counter continues from the stored code; otherwise
                        // it restarts at "1", as the else branch sets.
                        if (beforMaxValueStr == resultCodeStr)
                        {
                            // The stored start index is 1-based for this kind (GetResultCode added
                            // one), so one is subtracted here. Index 3 becomes 2, and "AB0007"
                            // yields "0007", which then becomes 8.
                            int flowStartPosition = Convert.ToInt32(msCodeRule.flowStartPosition) - 1;
                            string tempNum = msCodeRule.beforMaxValue.Substring(flowStartPosition, Convert.ToInt32(msCodeRule.length));

                            string fnum = GetCurrentNum(msCodeRule.fileChar, tempNum);
                            seqNum = Convert.ToString(Convert.ToInt32(fnum) + 1);
                        }
                        else
                        {
                            seqNum = "1";
                        }

                        int seqNumLen = seqNum.Length;
                        // Pads the new number to the rule's length. With length 4, "8" becomes
                        // "0008"; a number longer than the length is left unpadded.
                        for (int i = 0; i < Convert.ToInt32(msCodeRule.length) - seqNumLen; i++)
                        {
                            fillNum = fillNum + msCodeRule.fileChar;
                        }

                        currentNum = GetFillString(msCodeRule.fillStyle, fillNum, seqNum);
                    }
                    catch { }

                }
            }
            catch { }

            return currentNum;
        }
        private string GetFillString(string fillStyle, string fillNum, string seqNum)
        {
            // Joins padding and number. 059001 puts the padding in front ("000" + "1" = "0001"),
            // 059002 puts it behind ("1" + "000" = "1000"). Any other fillStyle returns "", so the
            // whole counter part disappears.
            string fillString = string.Empty;

            if (fillStyle == "059001")
            {
                //流水前
                fillString = fillNum + seqNum;
            }
            else if (fillStyle == "059002")
            {
                // 流水后
                fillString = seqNum + fillNum;
            }

            return fillString;
        }
        private string GetRuleDateStrById(string codeId)
        {
            // Returns today's date formatted by the code's date rule (ruleUnit 055001), or "" when
            // the code has no such rule.
            string dateString = string.Empty;
            MsCodeRule msCodeRule = new MsCodeRule();

            msCodeRule = GetCodeRuleByUnit(codeId,"055001");
            if (msCodeRule != null)
            {
                dateString = GetDateStrByFormat(msCodeRule.ruleContent);
            }
            return dateString;
        }

        private MsCodeRule GetMsRuleDate(string codeId)
        {
            // Returns the code's date rule row, or null when there is none. GetDateFlowNum relies
            // on its ruleContent to pick the format.
            return GetCodeRuleByUnit(codeId, "055001");
        }
        /// <summary>
        /// 更新当前最大值
        /// </summary>
        /// <param name="ruleId"></param>
        /// <param name="currentValue"></param>
        /// <param name="flowSatartPosition"></param>
        private void updateBeforMaxValue(string ruleId, string currentValue,string flowSatartPosition)
        {
            // Stores the new start index in DIC_D2_120 and the full code in DIC_D2_220 of the
            // counter rule. Exceptions are swallowed; if the write fails, the next call reads the
            // old pair and produces the same counter value again.
            try
            {
                string execSql = " UPDATE DIC_D2 SET DIC_D2_120='"+ EscapeSql(flowSatartPosition)+"',DIC_D2_220='" + EscapeSql(currentValue) + "' WHERE DIC_D2_10='" + EscapeSql(ruleId) + "'";
                DataAccessor.ExecuteNonQuery(execSql);
            }
            catch
            {
            }
        }

        private string buildingAttributeCode(MsCodeRule msCodeRule, string bizId)
        {
            // Builds an attribute part by running each query from GetCodeSqlByType for bizId. It
            // appends the first column of every returned row in query order, then row order. When
            // no row matches, the part is empty.
            string resultCode = string.Empty;
            List<string> sqlList = new List<string>();

            sqlList = GetCodeSqlByType(msCodeRule, bizId);

            if (sqlList.Count > 0)
            {
                for (int i = 0; i < sqlList.Count; i++)
                {
                    // Each reader is disposed before the next query runs; a query that throws
                    // propagates out of GetResultCode.
                    using (IDataReader dr = DataAccessor.ExecuteReader(sqlList[i]))
                    {
                        while (dr.Read())
                        {
                            resultCode = resultCode + dr[0].ToString();
                        }
                    }
                }
            }
           
            return resultCode;
        }
        private List<string> GetCodeSqlByType(MsCodeRule msCodeRule,string id)
        {
            // Builds one SELECT per DIC_D3 attribute row whose id equals the rule's ruleUnit,
            // scoped by the rule's rangType and the 051001 flag. Table and column names come
            // straight from DIC_D3. Only the id value is escaped, and it is quoted as text.
            List<string> sqlList = new List<string>();

            StringBuilder sb = null;

            StringBuilder queryCodeAttrSql = new StringBuilder();
            queryCodeAttrSql.Append(" SELECT * FROM DIC_D3 WHERE DIC_D3_20='").Append(EscapeSql(msCodeRule.rangType)).Append("'");
            queryCodeAttrSql.Append(" AND DIC_D3_120='051001' AND DIC_D3_10='").Append(EscapeSql(msCodeRule.ruleUnit)).Append("'");

            using (IDataReader attrReader = DataAccessor.ExecuteReader(queryCodeAttrSql.ToString()))
            {
                while (attrReader.Read())
                {

                    sb = new StringBuilder();
                    // When hasRelaTable (DIC_D3_60) is "1", the value comes from the related
                    // table: relaTableValueField from mainTableName joined to relaTableName on
                    // mainTableRelaField = relaTableKeyField, filtered by mainTableKeyField = id.
                    if (attrReader["DIC_D3_60"].ToString() == "1")
                    {
                        sb.Append(" SELECT ").Append(attrReader["DIC_D3_90"].ToString()).Append(" AS ")
                            .Append(attrReader["DIC_D3_110"].ToString());
                        sb.Append(" FROM ").Append(attrReader["DIC_D3_30"].ToString()).Append(" INNER JOIN ")
                            .Append(attrReader["DIC_D3_70"].ToString());
                        sb.Append(" ON ").Append(attrReader["DIC_D3_50"].ToString()).Append("=").Append(attrReader["DIC_D3_80"].ToString());
                        sb.Append(" WHERE  ").Append(attrReader["DIC_D3_40"].ToString()).Append("='").Append(EscapeSql(id)).Append("'");

                    }
                    else
                    {
                        // Without a related table, mainTableRelaField is read directly from
                        // mainTableName for the row whose mainTableKeyField equals id.
                        sb.Append(" SELECT ").Append(attrReader["DIC_D3_50"].ToString());
                        sb.Append(" FROM ").Append(attrReader["DIC_D3_30"].ToString());
                        sb.Append(" WHERE ");
                        sb.Append(attrReader["DIC_D3_40"].ToString()).Append("='").Append(EscapeSql(id)).Append("'");
                    }
                    sqlList.Add(sb.ToString());
                }
            }

            return sqlList;
        }

        private string buildingMaxAttrCode(MsCodeRule msCodeRule, string resultCode)
        {
            // Counter for 056040 rules: one more than the largest trailing number already stored
            // in the business table under the current prefix, padded to the rule's length. Only
            // the exact string "0" takes the start-at-1 branch; any other result must parse as an
            // integer or Convert.ToInt32 throws to the caller.
            string maxAttrCode = string.Empty;

            maxAttrCode = GetMaxCodeSqlByType(msCodeRule,resultCode);
          
            string fillNum = string.Empty;
            string seqNum = string.Empty;
            if (maxAttrCode != "0")
            {
                seqNum = Convert.ToString(Convert.ToInt32(maxAttrCode) + 1);
            }
            else
            {
                seqNum = "1";
            }
            int seqNumLen = seqNum.Length;
            // Padding works as in the other counters. With length 4, a maximum of "12" gives "13"
            // and then "0013".
            for (int i = 0; i < Convert.ToInt32(msCodeRule.length) - seqNumLen; i++)
            {
                fillNum = fillNum + msCodeRule.fileChar;
            }
            return GetFillString(msCodeRule.fillStyle, fillNum, seqNum);
        }
        private string GetMaxCodeSqlByType(MsCodeRule msCodeRule,string resultCode)
        {
            // For each DIC_D3 row of the rule's rangType with the 051001 flag, queries that row's
            // table for the largest counter text following the current prefix. SUBSTRING is
            // 1-based. The reported value comes from the last attribute row read.
            string codeTypeCode = string.Empty;

            StringBuilder sb = null;

            string queryCodeAttrSql = " SELECT * FROM DIC_D3 WHERE DIC_D3_20='" + EscapeSql(msCodeRule.rangType) + "' AND DIC_D3_120='051001' ";

            using (IDataReader attrReader = DataAccessor.ExecuteReader(queryCodeAttrSql))
            {
                while (attrReader.Read())
                {
                    sb = new StringBuilder();

                    // startLength is how many characters of the stored value must match the prefix
                    // from startPosition onward. endLength is the first position after the prefix.
                    // For resultCode "AB" and startPosition 1, startLength is 2 and endLength is
                    // 3.
                    int startLength = resultCode.Length - Convert.ToInt32(msCodeRule.startPosition) + 1;
                    int endLength = resultCode.Length + 1;

                    // Takes the length characters after the prefix from each candidate value and
                    // keeps the largest, with '0' when none exist. MAX compares text, so the
                    // result follows numeric order only when all counters have the same width. For
                    // length 4 this reads SUBSTRING(field,3,4).
                    sb.Append(" select isnull(max(isnull(substring(").Append(attrReader["DIC_D3_50"].ToString()).Append(",");
                    sb.Append(endLength.ToString()).Append(",").Append(msCodeRule.length).Append("),'')),'0') as maxValue ");

                    sb.Append(" from ").Append(attrReader["DIC_D3_30"].ToString());
                    // Restricts candidates to values whose characters from startPosition spell the
                    // current prefix, so counters under a different prefix do not affect the
                    // result.
                    sb.Append(" where substring(").Append(attrReader["DIC_D3_50"].ToString());
                    sb.Append(",").Append(msCodeRule.startPosition).Append(",").Append(startLength.ToString());
                    sb.Append(")='").Append(EscapeSql(resultCode)).Append("' ");


                    DataSet ds = DataAccessor.ExecuteDataSet(sb.ToString());
                    if (ds != null)
                    {
                        string tempNum = string.Empty;

                        // Each row's value goes through GetCurrentNum to strip leading fill
                        // characters. Because the query returns a single aggregate row, the loop
                        // keeps that row's result.
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            tempNum = ds.Tables[0].Rows[i][0].ToString();

                            codeTypeCode = GetCurrentNum(msCodeRule.fileChar, tempNum);
                        }
                    }
                }
            }

            return codeTypeCode;
        }


        private string getFullCodeLength(string codeId)
        {
            // Sums the DIC_D2_60 lengths of every rule of a code and returns the total as text.
            // For lengths 2, 8 and 4 it returns "14". Empty lengths are skipped, and the result is
            // "" when no table comes back.
            string codeLength = string.Empty;

            string codeLengthSql = "select DIC_D2_60 from DIC_D2 where DIC_D2_20='" + EscapeSql(codeId) + "'";
            DataSet ds = DataAccessor.ExecuteDataSet(codeLengthSql);
            if (ds != null && ds.Tables.Count > 0)
            {
                int fullCodeLength = 0;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (!string.IsNullOrEmpty(dr["DIC_D2_60"].ToString()))
                    {
                        fullCodeLength += Convert.ToInt16(dr["DIC_D2_60"]);
                    }
                }

                codeLength = fullCodeLength.ToString();
            }

            return codeLength;
        }

        private string GetCurrentNum(string fileChar, string tempNum)
        {
            // Strips leading fill characters from a counter: with fileChar "0", "0007" becomes
            // "7". If every character is a fill character, the index stays 0 and the whole string
            // is returned, so "0000" parses as 0. A fileChar longer than one character never
            // matches, and the string is returned unchanged.
            string currentNum = string.Empty;

            int fileCharPosition = 0;
            if (!string.IsNullOrEmpty(tempNum))
            {
                // Stops at the first character that differs from fileChar. Only leading fill
                // characters are removed, so padding that follows the number is kept.
                for (int i = 0; i < tempNum.Length; i++)
                {
                    if (fileChar != tempNum[i].ToString())
                    {
                        fileCharPosition = i;
                        break;
                    }
                }
                currentNum = tempNum.Substring(fileCharPosition, (tempNum.Length - fileCharPosition));
            }

            return currentNum;
        }


        /// <summary>
        /// 生成默认规则
        /// </summary>
        /// <param name="componentName"></param>
        /// <param name="className"></param>
        /// <returns></returns>
        private string buildingDefaultCode(string componentName,string className)
        {
            // Obtains a builder from CallemexFactory by component and class name and returns its
            // BuilderCode output. This is how rule types other than 054001 and 054002 plug in
            // their own generation. If the created object does not implement IDefaultCommonCode,
            // the cast throws.
            IDefaultCommonCode defaultCommonCode = (IDefaultCommonCode)CallemexFactory.CreateObject(componentName, className);
            return defaultCommonCode.BuilderCode();
        }

        private static string EscapeSql(string value)
        {
            // Doubles every single quote, so O'Neil becomes O''Neil inside a quoted SQL literal.
            // Null is returned as null, and null then concatenates as an empty string in the
            // queries.
            return value == null ? value : value.Replace("'", "''");
        }

        private static string QuoteSqlList(string values)
        {
            // Turns a comma-separated list into quoted SQL literals. Each item is trimmed and
            // unwrapped from one pair of surrounding quotes (with doubled quotes undone), then
            // escaped and re-quoted. For example, "a, 'b'" becomes 'a','b'.
            StringBuilder sb = new StringBuilder();
            foreach (string item in values.Split(','))
            {
                string v = item.Trim();
                // Unwrapping before re-escaping keeps items that already arrive quoted from being
                // quoted twice.
                if (v.Length >= 2 && v.StartsWith("'") && v.EndsWith("'"))
                {
                    v = v.Substring(1, v.Length - 2).Replace("''", "'");
                }
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }
                sb.Append("'").Append(EscapeSql(v)).Append("'");
            }
            return sb.ToString();
        }
        #region IService 成员

        /// <summary>
        /// 查询编号信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsCodeInfo> GetCodeInfo(MsCodeInfo msQuery)
        {
            // Lists the code definitions whose DIC_D1_20 equals msQuery.objCode. Each field is
            // copied into an MsCodeInfo, and six BAS_A1 codes are turned into their display names.
            List<MsCodeInfo> getMsCodeInfoList = new List<MsCodeInfo>();

            StringBuilder queryCodeSql = new StringBuilder();

            queryCodeSql.Append(" SELECT DIC_D1.*, ");
            queryCodeSql.Append(" A.BAS_A1_40 AS objCodeName,B.BAS_A1_40 AS codeTypeName, ");
            queryCodeSql.Append(" C.BAS_A1_40 AS codeStatusName,D.BAS_A1_40 AS defaultValueTypeName, ");
            queryCodeSql.Append(" E.BAS_A1_40 AS categoryCode1Name,F.BAS_A1_40 AS categoryCode2Name ");
            queryCodeSql.Append(" FROM DIC_D1  ");
            // The LEFT JOINs keep a code row even when a lookup code has no BAS_A1 entry. The
            // missing name arrives as DBNull, and ToString turns it into "".
            queryCodeSql.Append(" LEFT JOIN BAS_A1 A ON DIC_D1_20=A.BAS_A1_30 ");
            queryCodeSql.Append(" LEFT JOIN BAS_A1 B ON DIC_D1_40=B.BAS_A1_30 ");
            queryCodeSql.Append(" LEFT JOIN BAS_A1 C ON DIC_D1_50=C.BAS_A1_30 ");
            queryCodeSql.Append(" LEFT JOIN BAS_A1 D ON DIC_D1_100=D.BAS_A1_30 ");
            queryCodeSql.Append(" LEFT JOIN BAS_A1 E ON DIC_D1_120=E.BAS_A1_30 ");
            queryCodeSql.Append(" LEFT JOIN BAS_A1 F ON DIC_D1_130=F.BAS_A1_30 ");
            queryCodeSql.Append(" WHERE DIC_D1_20='").Append(EscapeSql(msQuery.objCode)).Append("' ");

            using (IDataReader dr = DataAccessor.ExecuteReader(queryCodeSql.ToString()))
            {
                MsCodeInfo queryCodeInfo = null;
                // Rows are returned in whatever order the database produces, since the query has
                // no ORDER BY.
                while (dr.Read())
                {
                    queryCodeInfo = new MsCodeInfo();
                    queryCodeInfo.codeId = dr["DIC_D1_10"].ToString();
                    queryCodeInfo.objCode = dr["DIC_D1_20"].ToString();
                    queryCodeInfo.codeName = dr["DIC_D1_30"].ToString();
                    queryCodeInfo.codeType = dr["DIC_D1_40"].ToString();
                    queryCodeInfo.codeStatus = dr["DIC_D1_50"].ToString();
                    queryCodeInfo.validateRule = dr["DIC_D1_60"].ToString();
                    queryCodeInfo.specialFlag1 = dr["DIC_D1_70"].ToString();
                    queryCodeInfo.specialFlag2 = dr["DIC_D1_80"].ToString();
                    queryCodeInfo.specialFlag3 = dr["DIC_D1_90"].ToString();
                    queryCodeInfo.defaultValue = dr["DIC_D1_100"].ToString();
                    queryCodeInfo.memo = dr["DIC_D1_110"].ToString();
                    queryCodeInfo.categoryCode1 = dr["DIC_D1_120"].ToString();
                    queryCodeInfo.categoryCode2 = dr["DIC_D1_130"].ToString();
                    queryCodeInfo.objCodeName = dr["objCodeName"].ToString();
                    queryCodeInfo.codeTypeName = dr["codeTypeName"].ToString();
                    queryCodeInfo.codeStatusName = dr["codeStatusName"].ToString();
                    queryCodeInfo.defaultValueName = dr["defaultValueTypeName"].ToString();
                    queryCodeInfo.categoryCode1Name = dr["categoryCode1Name"].ToString();
                    queryCodeInfo.categoryCode2Name = dr["categoryCode2Name"].ToString();
                    getMsCodeInfoList.Add(queryCodeInfo);
                }
            }
            return getMsCodeInfoList;
        }

        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="codeId"></param>
        /// <returns></returns>
        public MsResult DeleteCodeInfo(string codeId)
        {
            // Deletes a code definition and all of its DIC_D2 rules. resultNum is "-999" for a
            // missing id, "1" when the reported count is positive, "-1" when it is not, and "-990"
            // with the exception message on failure.
            MsResult msResult = new MsResult();
            int rowsAffected = -1;
            try
            {
                if (string.IsNullOrEmpty(codeId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                List<string> execSqlList = new List<string>();
                // The code row and its rules are sent together as one list to
                // DataAccessor.ExecuteNonQuery. Attribute rows in DIC_D3 are not touched.
                execSqlList.Add("Delete from DIC_D1 WHERE DIC_D1_10='" + EscapeSql(codeId) + "'");
                execSqlList.Add("Delete from DIC_D2 WHERE DIC_D2_20='" + EscapeSql(codeId) + "'");

                rowsAffected = DataAccessor.ExecuteNonQuery(execSqlList);
                if (rowsAffected > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }
            }
            catch (System.Exception ex)
            {

                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        /// <summary>
        /// 保存方法
        /// </summary>
        /// <param name="msCodeInfo"></param>
        /// <returns></returns>
        public MsResult SaveCodeInfo(MsCodeInfo msCodeInfo)
        {
            MsResult msResult = new MsResult();
            // Inserts when codeId is empty and updates otherwise, so a caller creates a code by
            // leaving codeId unset.
            if (null == msCodeInfo)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            if (string.IsNullOrEmpty(msCodeInfo.codeId))
            {
                msResult = addCodeInfo(msCodeInfo);
            }
            else
            {
                msResult = updateCodeInfo(msCodeInfo);
            }


            return msResult;
        }

        /// <summary>
        /// 根据编号获取编码信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public MsCodeInfo GetCodeInfoById(MsCodeInfo msQuery)
        {
            // Returns the code definition whose DIC_D1_10 equals msQuery.codeId, or null when
            // there is none. If several rows match, the last one read wins.
            MsCodeInfo msCodeInfo = null;

            StringBuilder queryCodeSql = new StringBuilder();

            queryCodeSql.Append(" SELECT DIC_D1.*, ");
            queryCodeSql.Append(" A.BAS_A1_40 AS objCodeName,B.BAS_A1_40 AS codeTypeName, ");
            queryCodeSql.Append(" C.BAS_A1_40 AS codeStatusName,D.BAS_A1_40 AS defaultValueTypeName, ");
            queryCodeSql.Append(" E.BAS_A1_40 AS categoryCode1Name,F.BAS_A1_40 AS categoryCode2Name ");
            queryCodeSql.Append(" FROM DIC_D1  ");
            queryCodeSql.Append(" LEFT JOIN BAS_A1 A ON DIC_D1_20=A.BAS_A1_30 ");
            queryCodeSql.Append(" LEFT JOIN BAS_A1 B ON DIC_D1_40=B.BAS_A1_30 ");
            queryCodeSql.Append(" LEFT JOIN BAS_A1 C ON DIC_D1_50=C.BAS_A1_30 ");
            queryCodeSql.Append(" LEFT JOIN BAS_A1 D ON DIC_D1_100=D.BAS_A1_30 ");
            queryCodeSql.Append(" LEFT JOIN BAS_A1 E ON DIC_D1_120=E.BAS_A1_30 ");
            queryCodeSql.Append(" LEFT JOIN BAS_A1 F ON DIC_D1_130=F.BAS_A1_30 ");
            queryCodeSql.Append(" WHERE DIC_D1_10='").Append(EscapeSql(msQuery.codeId)).Append("' ");


            using (IDataReader dr = DataAccessor.ExecuteReader(queryCodeSql.ToString()))
            {
                while (dr.Read())
                {
                    msCodeInfo = new MsCodeInfo();
                    msCodeInfo.codeId = dr["DIC_D1_10"].ToString();
                    msCodeInfo.objCode = dr["DIC_D1_20"].ToString();
                    msCodeInfo.codeName = dr["DIC_D1_30"].ToString();
                    msCodeInfo.codeType = dr["DIC_D1_40"].ToString();
                    msCodeInfo.codeStatus = dr["DIC_D1_50"].ToString();
                    msCodeInfo.validateRule = dr["DIC_D1_60"].ToString();
                    msCodeInfo.specialFlag1 = dr["DIC_D1_70"].ToString();
                    msCodeInfo.specialFlag2 = dr["DIC_D1_80"].ToString();
                    msCodeInfo.specialFlag3 = dr["DIC_D1_90"].ToString();
                    msCodeInfo.defaultValue = dr["DIC_D1_100"].ToString();
                    msCodeInfo.memo = dr["DIC_D1_110"].ToString();
                    msCodeInfo.categoryCode1 = dr["DIC_D1_120"].ToString();
                    msCodeInfo.categoryCode2 = dr["DIC_D1_130"].ToString();
                    msCodeInfo.objCodeName = dr["objCodeName"].ToString();
                    msCodeInfo.codeTypeName = dr["codeTypeName"].ToString();
                    msCodeInfo.codeStatusName = dr["codeStatusName"].ToString();
                    msCodeInfo.defaultValueName = dr["defaultValueTypeName"].ToString();
                    msCodeInfo.categoryCode1Name = dr["categoryCode1Name"].ToString();
                    msCodeInfo.categoryCode2Name = dr["categoryCode2Name"].ToString();
                }
            }
            return msCodeInfo;
        }

        /// <summary>
        /// 新增编号信息
        /// </summary>
        /// <param name="msCodeInfo"></param>
        /// <returns></returns>
        private MsResult addCodeInfo(MsCodeInfo msCodeInfo)
        {
            // Inserts a code definition under the id from DataUtils.GetMaxId. The id is appended
            // unquoted, so it is treated as a number. Errors come back as "-990" with the
            // exception message.
            MsResult msResult = new MsResult();

            try
            {
                int maxId = DataUtils.GetMaxId("DIC_D1", "DIC_D1_10");

                // The two strings from GetSysFieldSQL are appended at the end of the column list
                // and the value list respectively. Their entries must line up one-to-one.
                string[] sysField = SessionExt.GetSysFieldSQL("DIC_D1");

                StringBuilder insertSql = new StringBuilder();

                insertSql.Append(" INSERT INTO DIC_D1 (");
                insertSql.Append(" DIC_D1_10,DIC_D1_20,DIC_D1_30,DIC_D1_40,DIC_D1_50,DIC_D1_60,DIC_D1_70,DIC_D1_80,");
                insertSql.Append(" DIC_D1_90,DIC_D1_100,DIC_D1_110,DIC_D1_120,DIC_D1_130,");
                insertSql.Append(sysField[0]).Append(" )");

                insertSql.Append(" VALUES (  ");
                insertSql.Append("").Append(maxId).Append(",");
                // Each text field is quoted and escaped. A null field becomes an empty string
                // literal rather than NULL.
                insertSql.Append("'").Append(EscapeSql(msCodeInfo.objCode)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeInfo.codeName)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeInfo.codeType)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeInfo.codeStatus)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeInfo.validateRule)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeInfo.specialFlag1)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeInfo.specialFlag2)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeInfo.specialFlag3)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeInfo.defaultValue)).Append("',");

                insertSql.Append("'").Append(EscapeSql(msCodeInfo.memo)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeInfo.categoryCode1)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeInfo.categoryCode2)).Append("',");
                insertSql.Append(sysField[1]).Append(")");

                int rowsAffected = DataAccessor.ExecuteNonQuery(insertSql.ToString());
                insertSql.Remove(0, insertSql.ToString().Length);

                if (rowsAffected > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 修改编号信息
        /// </summary>
        /// <param name="msCodeInfo"></param>
        /// <returns></returns>
        private MsResult updateCodeInfo(MsCodeInfo msCodeInfo)
        {
            // Overwrites every column of the code row except its key DIC_D1_10 and the system
            // fields. "-1" means no row had that codeId.
            MsResult msResult = new MsResult();
            StringBuilder updateSql = new StringBuilder();
            try
            {

                updateSql.Append(" UPDATE DIC_D1 SET ");
                updateSql.Append(" DIC_D1_20='").Append(EscapeSql(msCodeInfo.objCode)).Append("',");
                updateSql.Append(" DIC_D1_30='").Append(EscapeSql(msCodeInfo.codeName)).Append("',");
                updateSql.Append(" DIC_D1_40='").Append(EscapeSql(msCodeInfo.codeType)).Append("',");
                updateSql.Append(" DIC_D1_50='").Append(EscapeSql(msCodeInfo.codeStatus)).Append("',");
                updateSql.Append(" DIC_D1_60='").Append(EscapeSql(msCodeInfo.validateRule)).Append("',");
                updateSql.Append(" DIC_D1_70='").Append(EscapeSql(msCodeInfo.specialFlag1)).Append("',");
                updateSql.Append(" DIC_D1_80='").Append(EscapeSql(msCodeInfo.specialFlag2)).Append("',");
                updateSql.Append(" DIC_D1_90='").Append(EscapeSql(msCodeInfo.specialFlag3)).Append("',");
                updateSql.Append(" DIC_D1_100='").Append(EscapeSql(msCodeInfo.defaultValue)).Append("',");
                updateSql.Append(" DIC_D1_110='").Append(EscapeSql(msCodeInfo.memo)).Append("',");
                updateSql.Append(" DIC_D1_120='").Append(EscapeSql(msCodeInfo.categoryCode1)).Append("',");
                updateSql.Append(" DIC_D1_130='").Append(EscapeSql(msCodeInfo.categoryCode2)).Append("'");
                updateSql.Append(" WHERE DIC_D1_10='").Append(EscapeSql(msCodeInfo.codeId)).Append("'");

                int rowsAffected = DataAccessor.ExecuteNonQuery(updateSql.ToString());
                updateSql.Remove(0, updateSql.ToString().Length);
                if (rowsAffected > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "更新成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "更新失败！";
                }

            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        /// <summary>
        /// 获取编码规则列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsCodeRule> GetCodeRule(MsCodeRule msQuery)
        {
            // Lists one code's rules ordered by DIC_D2_130, the order generation follows, with
            // display names for the BAS_A1 codes joined in.
            List<MsCodeRule> getMsCodeRuleList = new List<MsCodeRule>();

            StringBuilder queryRuleSql = new StringBuilder();

            queryRuleSql.Append(" SELECT DIC_D2.*, ");
            queryRuleSql.Append(" A.BAS_A1_40 AS ruleTypeName,B.BAS_A1_40 AS ruleUnitName, ");
            queryRuleSql.Append(" C.BAS_A1_40 AS ruleContentName,D.BAS_A1_40 AS fillStyleName, ");
            queryRuleSql.Append(" E.BAS_A1_40 AS categoryCode1Name,F.BAS_A1_40 AS categoryCode2Name ");
            queryRuleSql.Append(" FROM DIC_D2  ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 A ON DIC_D2_30=A.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 B ON DIC_D2_40=B.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 C ON DIC_D2_50=C.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 D ON DIC_D2_80=D.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 E ON DIC_D2_200=E.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 F ON DIC_D2_210=F.BAS_A1_30 ");
            queryRuleSql.Append(" WHERE DIC_D2_20='").Append(EscapeSql(msQuery.codeId)).Append("' ");
            queryRuleSql.Append(" ORDER BY DIC_D2_130 ");

            using (IDataReader dr = DataAccessor.ExecuteReader(queryRuleSql.ToString()))
            {
                MsCodeRule queryCodeRule = null;
                while (dr.Read())
                {
                    queryCodeRule = new MsCodeRule();
                    queryCodeRule.ruleId = dr["DIC_D2_10"].ToString();
                    queryCodeRule.codeId = dr["DIC_D2_20"].ToString();
                    queryCodeRule.ruleType = dr["DIC_D2_30"].ToString();
                    queryCodeRule.ruleUnit = dr["DIC_D2_40"].ToString();
                    queryCodeRule.ruleContent = dr["DIC_D2_50"].ToString();
                    queryCodeRule.length = dr["DIC_D2_60"].ToString();
                    queryCodeRule.format = dr["DIC_D2_70"].ToString();
                    queryCodeRule.fillStyle = dr["DIC_D2_80"].ToString();
                    queryCodeRule.fileChar = dr["DIC_D2_90"].ToString();
                    queryCodeRule.startPosition = dr["DIC_D2_100"].ToString();
                    queryCodeRule.endPosition = dr["DIC_D2_110"].ToString();
                    queryCodeRule.flowStartPosition = dr["DIC_D2_120"].ToString();
                    queryCodeRule.sequenceNum = dr["DIC_D2_130"].ToString();
                    queryCodeRule.specialFlag1 = dr["DIC_D2_140"].ToString();
                    queryCodeRule.specialFlag2 = dr["DIC_D2_150"].ToString();
                    queryCodeRule.specialFlag3 = dr["DIC_D2_160"].ToString();
                    queryCodeRule.operatComponetName = dr["DIC_D2_170"].ToString();
                    queryCodeRule.operatClassName = dr["DIC_D2_180"].ToString();
                    queryCodeRule.memo = dr["DIC_D2_190"].ToString();
                    queryCodeRule.categoryCode1 = dr["DIC_D2_200"].ToString();
                    queryCodeRule.categoryCode2 = dr["DIC_D2_210"].ToString();
                    queryCodeRule.beforMaxValue = dr["DIC_D2_220"].ToString();
                    queryCodeRule.value = dr["DIC_D2_230"].ToString();
                    queryCodeRule.ruleTypeName = dr["ruleTypeName"].ToString();
                    // For 054002 rules, ruleUnit holds a DIC_D3 attribute id rather than a BAS_A1
                    // code, so its display name is fetched separately as the attribute's
                    // DIC_D3_110 text. Each such row costs one extra query.
                    if (dr["DIC_D2_30"].ToString() == "054002")
                    {
                        queryCodeRule.ruleUnitName = GetAttrShowName(dr["DIC_D2_40"].ToString());
                    }
                    else
                    {
                        queryCodeRule.ruleUnitName = dr["ruleUnitName"].ToString();
                    }

                    queryCodeRule.ruleContentName = dr["ruleContentName"].ToString();
                    queryCodeRule.fillStyleName = dr["fillStyleName"].ToString();
                    queryCodeRule.categoryCode1Name = dr["categoryCode1Name"].ToString();
                    queryCodeRule.categoryCode2Name = dr["categoryCode2Name"].ToString();
                    getMsCodeRuleList.Add(queryCodeRule);
                }
            }
            return getMsCodeRuleList;
        }

        /// <summary>
        /// 根据规则编号获取编码规则
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public MsCodeRule GetCodeRuleById(MsCodeRule msQuery)
        {
            // Returns the rule whose DIC_D2_10 equals msQuery.ruleId, or null when none exists.
            // Unlike GetCodeRule, ruleUnitName here always comes from BAS_A1, including for 054002
            // rules.
            MsCodeRule msCodeRule = null;

            StringBuilder queryRuleSql = new StringBuilder();

            queryRuleSql.Append(" SELECT DIC_D2.*, ");
            queryRuleSql.Append(" A.BAS_A1_40 AS ruleTypeName,B.BAS_A1_40 AS ruleUnitName, ");
            queryRuleSql.Append(" C.BAS_A1_40 AS ruleContentName,D.BAS_A1_40 AS fillStyleName, ");
            queryRuleSql.Append(" E.BAS_A1_40 AS categoryCode1Name,F.BAS_A1_40 AS categoryCode2Name ");
            queryRuleSql.Append(" FROM DIC_D2  ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 A ON DIC_D2_30=A.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 B ON DIC_D2_40=B.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 C ON DIC_D2_50=C.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 D ON DIC_D2_80=D.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 E ON DIC_D2_200=E.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 F ON DIC_D2_210=F.BAS_A1_30 ");
            queryRuleSql.Append(" WHERE DIC_D2_10='").Append(EscapeSql(msQuery.ruleId)).Append("' ");

            using (IDataReader dr = DataAccessor.ExecuteReader(queryRuleSql.ToString()))
            {
                while (dr.Read())
                {
                    msCodeRule = new MsCodeRule();
                    msCodeRule.ruleId = dr["DIC_D2_10"].ToString();
                    msCodeRule.codeId = dr["DIC_D2_20"].ToString();
                    msCodeRule.ruleType = dr["DIC_D2_30"].ToString();
                    msCodeRule.ruleUnit = dr["DIC_D2_40"].ToString();
                    msCodeRule.ruleContent = dr["DIC_D2_50"].ToString();
                    msCodeRule.length = dr["DIC_D2_60"].ToString();
                    msCodeRule.format = dr["DIC_D2_70"].ToString();
                    msCodeRule.fillStyle = dr["DIC_D2_80"].ToString();
                    msCodeRule.fileChar = dr["DIC_D2_90"].ToString();
                    msCodeRule.startPosition = dr["DIC_D2_100"].ToString();
                    msCodeRule.endPosition = dr["DIC_D2_110"].ToString();
                    msCodeRule.flowStartPosition = dr["DIC_D2_120"].ToString();
                    msCodeRule.sequenceNum = dr["DIC_D2_130"].ToString();
                    msCodeRule.specialFlag1 = dr["DIC_D2_140"].ToString();
                    msCodeRule.specialFlag2 = dr["DIC_D2_150"].ToString();
                    msCodeRule.specialFlag3 = dr["DIC_D2_160"].ToString();
                    msCodeRule.operatComponetName = dr["DIC_D2_170"].ToString();
                    msCodeRule.operatClassName = dr["DIC_D2_180"].ToString();
                    msCodeRule.memo = dr["DIC_D2_190"].ToString();
                    msCodeRule.categoryCode1 = dr["DIC_D2_200"].ToString();
                    msCodeRule.categoryCode2 = dr["DIC_D2_210"].ToString();
                    msCodeRule.beforMaxValue = dr["DIC_D2_220"].ToString();
                    msCodeRule.value = dr["DIC_D2_230"].ToString();
                    msCodeRule.ruleTypeName = dr["ruleTypeName"].ToString();
                    msCodeRule.ruleUnitName = dr["ruleUnitName"].ToString();
                    msCodeRule.ruleContentName = dr["ruleContentName"].ToString();
                    msCodeRule.fillStyleName = dr["fillStyleName"].ToString();
                    msCodeRule.categoryCode1Name = dr["categoryCode1Name"].ToString();
                    msCodeRule.categoryCode2Name = dr["categoryCode2Name"].ToString();
             
                }
            }
            return msCodeRule;
        }

        /// <summary>
        /// 删除编码规则
        /// </summary>
        /// <param name="ruleId"></param>
        /// <returns></returns>
        public MsResult DeleteCodeRule(string ruleId)
        {
            // Deletes one rule row by id. It uses the same MsResult codes as DeleteCodeInfo:
            // "-999", "1", "-1" and "-990".
            MsResult msResult = new MsResult();
            try
            {
                int rowsAffected = -1;

                if (string.IsNullOrEmpty(ruleId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                List<string> execSqlList = new List<string>();
                execSqlList.Add("Delete from DIC_D2 WHERE DIC_D2_10='" + EscapeSql(ruleId) + "'");

                rowsAffected = DataAccessor.ExecuteNonQuery(execSqlList);
                if (rowsAffected > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }

            }
            catch (System.Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        /// <summary>
        /// 保存编码规则
        /// </summary>
        /// <param name="msCodeRule"></param>
        /// <returns></returns>
        public MsResult SaveCodeRule(MsCodeRule msCodeRule)
        {
            // Inserts when ruleId is empty and updates otherwise. Note that updating clears the
            // rule's stored last code.
            MsResult msResult = new MsResult();
            if (null == msCodeRule)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            if (string.IsNullOrEmpty(msCodeRule.ruleId))
            {
                msResult = addCodeRule(msCodeRule);
            }
            else
            {
                msResult = updateCodeRule(msCodeRule);
            }

            return msResult;
        }

        /// <summary>
        /// 设置顺序
        /// </summary>
        /// <param name="ruleId"></param>
        /// <param name="codeId"></param>
        /// <param name="seqType"></param>
        /// <returns></returns>
        public MsResult SetSequence(string ruleId, string codeId, string seqType)
        {
            // Moves a rule one step up ("1") or down (any other value) within its code by swapping
            // its DIC_D2_130 value with that of its neighbour in the current order.
            MsResult msResult = new MsResult();
            try
            {
                int rowsAffected = -1;

                if (string.IsNullOrEmpty(codeId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }

                Hashtable ruleIdBySeq = new Hashtable();
                DataSet ds = new DataSet();

                List<string> queryStr = new List<string>();
                List<string> execSqlList = new List<string>();

                string currSeq = string.Empty;

                StringBuilder querySql = new StringBuilder();

                // The rules are read in sequence order, so list position i is the rule's current
                // rank.
                querySql.Append("SELECT DIC_D2_10,DIC_D2_130 FROM DIC_D2 WHERE DIC_D2_20='").Append(EscapeSql(codeId)).Append("' ORDER BY DIC_D2_130");

                ds = DataAccessor.ExecuteDataSet(querySql.ToString());

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    queryStr.Add(ds.Tables[0].Rows[i]["DIC_D2_130"].ToString());
                    // Maps each sequence value to its rule id. If two rules share a sequence
                    // value, the later one overwrites the earlier entry.
                    ruleIdBySeq[ds.Tables[0].Rows[i]["DIC_D2_130"].ToString()] = ds.Tables[0].Rows[i]["DIC_D2_10"].ToString();
                    if (ds.Tables[0].Rows[i]["DIC_D2_10"].ToString() == ruleId)
                    {
                        currSeq = ds.Tables[0].Rows[i]["DIC_D2_130"].ToString();
                    }
                }

                string queryRuleId = string.Empty;
                string senqNum = string.Empty;
                // Finds the position of the moving rule's sequence value. The loop stops at the
                // first match, whether or not a swap was queued.
                for (int i = 0; i < queryStr.Count; i++)
                {
                    if (queryStr[i] == currSeq)
                    {
                        if (seqType == "1")
                        {
                            //上移 value=1  
                            if (i != 0)
                            {
                                queryRuleId = queryStr[i - 1]; 
                            }
                        }
                        else
                        {
                            // 下移 value=2
                            if (i != queryStr.Count - 1)
                            {
                                queryRuleId = queryStr[i + 1];
                            }
                        }
                        // Nothing is queued at the top for an up move or at the bottom for a down
                        // move.
                        if (!string.IsNullOrEmpty(queryRuleId))
                        {
                            senqNum = ruleIdBySeq[queryRuleId].ToString();

                            // queryRuleId holds the neighbour's sequence value and senqNum the
                            // neighbour's rule id. Example with rules 10, 11, 12 at sequences 1,
                            // 2, 3: moving 11 up sets rule 11 to 1 and rule 10 to 2.
                            execSqlList.Add("update DIC_D2 set DIC_D2_130='" + EscapeSql(queryRuleId) + "' where DIC_D2_10='" + EscapeSql(ruleId) + "'");
                            execSqlList.Add("update DIC_D2 set DIC_D2_130='" + EscapeSql(currSeq) + "' where DIC_D2_10='" + EscapeSql(senqNum) + "'");
                        }

                        break;
                    }
                }

                if (execSqlList.Count > 0)
                {
                    rowsAffected = DataAccessor.ExecuteNonQuery(execSqlList);
                }
                else
                {
                    // When no swap was needed (edge position, or ruleId not found), the count is
                    // set to 1 so the call still reports success.
                    rowsAffected = 1;
                }

                if (rowsAffected > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "设置顺序成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "设置失败！";
                }

            }
            catch (System.Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        /// <summary>
        /// 新增编码规则
        /// </summary>
        /// <param name="msCodeRule"></param>
        /// <returns></returns>
        private MsResult addCodeRule(MsCodeRule msCodeRule)
        {
            // Inserts a rule under the id from DataUtils.GetMaxId, together with the two
            // system-field fragments. Unlike updateCodeRule, it writes the caller's beforMaxValue
            // as is.
            MsResult msResult = new MsResult();

            try
            {
                int maxId = DataUtils.GetMaxId("DIC_D2", "DIC_D2_10");

                string[] sysField = SessionExt.GetSysFieldSQL("DIC_D2");

                StringBuilder insertSql = new StringBuilder();

                insertSql.Append(" INSERT INTO DIC_D2 (");
                insertSql.Append(" DIC_D2_10,DIC_D2_20,DIC_D2_30,DIC_D2_40,DIC_D2_50,DIC_D2_60,DIC_D2_70,DIC_D2_80,");
                insertSql.Append(" DIC_D2_90,DIC_D2_100,DIC_D2_110,DIC_D2_120,DIC_D2_130,DIC_D2_140,DIC_D2_150,DIC_D2_160,");
                insertSql.Append(" DIC_D2_170,DIC_D2_180,DIC_D2_190,DIC_D2_200,DIC_D2_210,DIC_D2_220,DIC_D2_230, ");
                insertSql.Append(sysField[0]).Append(" )");

                insertSql.Append(" VALUES (  ");
                insertSql.Append("").Append(maxId).Append(",");
                insertSql.Append("'").Append(EscapeSql(msCodeRule.codeId)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeRule.ruleType)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeRule.ruleUnit)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeRule.ruleContent)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeRule.length)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeRule.format)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeRule.fillStyle)).Append("',");

                insertSql.Append("'").Append(EscapeSql(msCodeRule.fileChar)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeRule.startPosition)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeRule.endPosition)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeRule.flowStartPosition)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeRule.sequenceNum)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeRule.specialFlag1)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeRule.specialFlag2)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeRule.specialFlag3)).Append("',");

                insertSql.Append("'").Append(EscapeSql(msCodeRule.operatComponetName)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeRule.operatClassName)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeRule.memo)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeRule.categoryCode1)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeRule.categoryCode2)).Append("',");
                // Whatever beforMaxValue the caller supplies becomes the starting point of the
                // counter; an empty value makes the first generation start at 1.
                insertSql.Append("'").Append(EscapeSql(msCodeRule.beforMaxValue)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeRule.value)).Append("',");

                insertSql.Append(sysField[1]).Append(")");

                int rowsAffected = DataAccessor.ExecuteNonQuery(insertSql.ToString());
                insertSql.Remove(0, insertSql.ToString().Length);

                if (rowsAffected > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }

            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 修改编码规则
        /// </summary>
        /// <param name="msCodeRule"></param>
        /// <returns></returns>
        private MsResult updateCodeRule(MsCodeRule msCodeRule)
        {
            // Overwrites every column of the rule except its key and the system fields. "-1" means
            // no rule had that ruleId.
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder updateSql = new StringBuilder();

                updateSql.Append(" UPDATE DIC_D2 SET ");
                updateSql.Append(" DIC_D2_20='").Append(EscapeSql(msCodeRule.codeId)).Append("',");
                updateSql.Append(" DIC_D2_30='").Append(EscapeSql(msCodeRule.ruleType)).Append("',");
                updateSql.Append(" DIC_D2_40='").Append(EscapeSql(msCodeRule.ruleUnit)).Append("',");
                updateSql.Append(" DIC_D2_50='").Append(EscapeSql(msCodeRule.ruleContent)).Append("',");
                updateSql.Append(" DIC_D2_60='").Append(EscapeSql(msCodeRule.length)).Append("',");
                updateSql.Append(" DIC_D2_70='").Append(EscapeSql(msCodeRule.format)).Append("',");
                updateSql.Append(" DIC_D2_80='").Append(EscapeSql(msCodeRule.fillStyle)).Append("',");
                updateSql.Append(" DIC_D2_90='").Append(EscapeSql(msCodeRule.fileChar)).Append("',");
                updateSql.Append(" DIC_D2_100='").Append(EscapeSql(msCodeRule.startPosition)).Append("',");
                updateSql.Append(" DIC_D2_110='").Append(EscapeSql(msCodeRule.endPosition)).Append("',");
                updateSql.Append(" DIC_D2_120='").Append(EscapeSql(msCodeRule.flowStartPosition)).Append("',");
                updateSql.Append(" DIC_D2_130='").Append(EscapeSql(msCodeRule.sequenceNum)).Append("',");
                updateSql.Append(" DIC_D2_140='").Append(EscapeSql(msCodeRule.specialFlag1)).Append("',");
                updateSql.Append(" DIC_D2_150='").Append(EscapeSql(msCodeRule.specialFlag2)).Append("',");
                updateSql.Append(" DIC_D2_160='").Append(EscapeSql(msCodeRule.specialFlag3)).Append("',");
                updateSql.Append(" DIC_D2_170='").Append(EscapeSql(msCodeRule.operatComponetName)).Append("',");
                updateSql.Append(" DIC_D2_180='").Append(EscapeSql(msCodeRule.operatClassName)).Append("',");
                updateSql.Append(" DIC_D2_190='").Append(EscapeSql(msCodeRule.memo)).Append("',");
                updateSql.Append(" DIC_D2_200='").Append(EscapeSql(msCodeRule.categoryCode1)).Append("',");
                updateSql.Append(" DIC_D2_210='").Append(EscapeSql(msCodeRule.categoryCode2)).Append("',");
                // The stored last code is always cleared on update, so any change to a rule
                // restarts its counter at the first value. The start index in DIC_D2_120 is
                // written from the caller's object.
                updateSql.Append(" DIC_D2_220='").Append("").Append("',");
                updateSql.Append(" DIC_D2_230='").Append(EscapeSql(msCodeRule.value)).Append("'");
                updateSql.Append(" WHERE DIC_D2_10='").Append(EscapeSql(msCodeRule.ruleId)).Append("'");

                int rowsAffected = DataAccessor.ExecuteNonQuery(updateSql.ToString());
                updateSql.Remove(0, updateSql.ToString().Length);
                if (rowsAffected > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "更新成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "更新失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }


        /// <summary>
        /// 根据编号对象获取编械规则列表
        /// </summary>
        /// <param name="codeObject"></param>
        /// <returns></returns>
        private List<MsCodeRule> GetCodeRuleByCodeObj(string codeObject)
        {
            // Lists the rules of every code whose DIC_D1_20 equals codeObject, merged and ordered
            // by DIC_D2_130. Unlike GetCodeRuleList, it does not filter on DIC_D1_100.
            List<MsCodeRule> getMsCodeRuleList = new List<MsCodeRule>();

            StringBuilder queryRuleSql = new StringBuilder();

            queryRuleSql.Append(" SELECT DIC_D2.*, ");
            queryRuleSql.Append(" A.BAS_A1_40 AS ruleTypeName,B.BAS_A1_40 AS ruleUnitName, ");
            queryRuleSql.Append(" C.BAS_A1_40 AS ruleContentName,D.BAS_A1_40 AS fillStyleName, ");
            queryRuleSql.Append(" E.BAS_A1_40 AS categoryCode1Name,F.BAS_A1_40 AS categoryCode2Name ");
            queryRuleSql.Append(" FROM DIC_D2  ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 A ON DIC_D2_30=A.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 B ON DIC_D2_40=B.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 C ON DIC_D2_50=C.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 D ON DIC_D2_80=D.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 E ON DIC_D2_200=E.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 F ON DIC_D2_210=F.BAS_A1_30 ");
            queryRuleSql.Append(" WHERE DIC_D2_20 IN (SELECT DIC_D1_10 FROM DIC_D1 WHERE DIC_D1_20='")
                .Append(EscapeSql(codeObject)).Append("') ");
            queryRuleSql.Append(" ORDER BY DIC_D2_130 ");

            using (IDataReader dr = DataAccessor.ExecuteReader(queryRuleSql.ToString()))
            {
                MsCodeRule queryCodeRule = null;
                while (dr.Read())
                {
                    queryCodeRule = new MsCodeRule();
                    queryCodeRule.ruleId = dr["DIC_D2_10"].ToString();
                    queryCodeRule.codeId = dr["DIC_D2_20"].ToString();
                    queryCodeRule.ruleType = dr["DIC_D2_30"].ToString();
                    queryCodeRule.ruleUnit = dr["DIC_D2_40"].ToString();
                    queryCodeRule.ruleContent = dr["DIC_D2_50"].ToString();
                    queryCodeRule.length = dr["DIC_D2_60"].ToString();
                    queryCodeRule.format = dr["DIC_D2_70"].ToString();
                    queryCodeRule.fillStyle = dr["DIC_D2_80"].ToString();
                    queryCodeRule.fileChar = dr["DIC_D2_90"].ToString();
                    queryCodeRule.startPosition = dr["DIC_D2_100"].ToString();
                    queryCodeRule.endPosition = dr["DIC_D2_110"].ToString();
                    queryCodeRule.flowStartPosition = dr["DIC_D2_120"].ToString();
                    queryCodeRule.sequenceNum = dr["DIC_D2_130"].ToString();
                    queryCodeRule.specialFlag1 = dr["DIC_D2_140"].ToString();
                    queryCodeRule.specialFlag2 = dr["DIC_D2_150"].ToString();
                    queryCodeRule.specialFlag3 = dr["DIC_D2_160"].ToString();
                    queryCodeRule.operatComponetName = dr["DIC_D2_170"].ToString();
                    queryCodeRule.operatClassName = dr["DIC_D2_180"].ToString();
                    queryCodeRule.memo = dr["DIC_D2_190"].ToString();
                    queryCodeRule.categoryCode1 = dr["DIC_D2_200"].ToString();
                    queryCodeRule.categoryCode2 = dr["DIC_D2_210"].ToString();
                    queryCodeRule.beforMaxValue = dr["DIC_D2_220"].ToString();
                    queryCodeRule.value = dr["DIC_D2_230"].ToString();
                    queryCodeRule.ruleTypeName = dr["ruleTypeName"].ToString();
                    queryCodeRule.ruleUnitName = dr["ruleUnitName"].ToString();
                    queryCodeRule.ruleContentName = dr["ruleContentName"].ToString();
                    queryCodeRule.fillStyleName = dr["fillStyleName"].ToString();
                    queryCodeRule.categoryCode1Name = dr["categoryCode1Name"].ToString();
                    queryCodeRule.categoryCode2Name = dr["categoryCode2Name"].ToString();
                    getMsCodeRuleList.Add(queryCodeRule);
                }
            }
            return getMsCodeRuleList;
        }


        /// <summary>
        /// 根据编号和其它参数获取编码规则
        /// </summary>
        /// <param name="codeId"></param>
        /// <param name="ruleUnit"></param>
        /// <returns></returns>
        public MsCodeRule GetCodeRuleByUnit(string codeId, string ruleUnit)
        {
            // Returns a code's rule with the given ruleUnit, or null when there is none. When
            // several rules share the unit, the last row read is returned.
            MsCodeRule msCodeRule = null;

            StringBuilder queryRuleSql = new StringBuilder();

            queryRuleSql.Append(" SELECT DIC_D2.*, ");
            queryRuleSql.Append(" A.BAS_A1_40 AS ruleTypeName,B.BAS_A1_40 AS ruleUnitName, ");
            queryRuleSql.Append(" C.BAS_A1_40 AS ruleContentName,D.BAS_A1_40 AS fillStyleName, ");
            queryRuleSql.Append(" E.BAS_A1_40 AS categoryCode1Name,F.BAS_A1_40 AS categoryCode2Name ");
            queryRuleSql.Append(" FROM DIC_D2  ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 A ON DIC_D2_30=A.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 B ON DIC_D2_40=B.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 C ON DIC_D2_50=C.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 D ON DIC_D2_80=D.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 E ON DIC_D2_200=E.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 F ON DIC_D2_210=F.BAS_A1_30 ");
            queryRuleSql.Append(" WHERE DIC_D2_20='").Append(EscapeSql(codeId)).Append("' ");
            queryRuleSql.Append(" AND DIC_D2_40='").Append(EscapeSql(ruleUnit)).Append("' ");

            using (IDataReader dr = DataAccessor.ExecuteReader(queryRuleSql.ToString()))
            {
                while (dr.Read())
                {
                    msCodeRule = new MsCodeRule();
                    msCodeRule.ruleId = dr["DIC_D2_10"].ToString();
                    msCodeRule.codeId = dr["DIC_D2_20"].ToString();
                    msCodeRule.ruleType = dr["DIC_D2_30"].ToString();
                    msCodeRule.ruleUnit = dr["DIC_D2_40"].ToString();
                    msCodeRule.ruleContent = dr["DIC_D2_50"].ToString();
                    msCodeRule.length = dr["DIC_D2_60"].ToString();
                    msCodeRule.format = dr["DIC_D2_70"].ToString();
                    msCodeRule.fillStyle = dr["DIC_D2_80"].ToString();
                    msCodeRule.fileChar = dr["DIC_D2_90"].ToString();
                    msCodeRule.startPosition = dr["DIC_D2_100"].ToString();
                    msCodeRule.endPosition = dr["DIC_D2_110"].ToString();
                    msCodeRule.flowStartPosition = dr["DIC_D2_120"].ToString();
                    msCodeRule.sequenceNum = dr["DIC_D2_130"].ToString();
                    msCodeRule.specialFlag1 = dr["DIC_D2_140"].ToString();
                    msCodeRule.specialFlag2 = dr["DIC_D2_150"].ToString();
                    msCodeRule.specialFlag3 = dr["DIC_D2_160"].ToString();
                    msCodeRule.operatComponetName = dr["DIC_D2_170"].ToString();
                    msCodeRule.operatClassName = dr["DIC_D2_180"].ToString();
                    msCodeRule.memo = dr["DIC_D2_190"].ToString();
                    msCodeRule.categoryCode1 = dr["DIC_D2_200"].ToString();
                    msCodeRule.categoryCode2 = dr["DIC_D2_210"].ToString();
                    msCodeRule.beforMaxValue = dr["DIC_D2_220"].ToString();
                    msCodeRule.value = dr["DIC_D2_230"].ToString();
                    msCodeRule.ruleTypeName = dr["ruleTypeName"].ToString();
                    msCodeRule.ruleUnitName = dr["ruleUnitName"].ToString();
                    msCodeRule.ruleContentName = dr["ruleContentName"].ToString();
                    msCodeRule.fillStyleName = dr["fillStyleName"].ToString();
                    msCodeRule.categoryCode1Name = dr["categoryCode1Name"].ToString();
                    msCodeRule.categoryCode2Name = dr["categoryCode2Name"].ToString();

                }
            }
            return msCodeRule;
        }

        /// <summary>
        /// 根据编号获取编码规则列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        private List<MsCodeRule> GetCodeRuleList(MsCodeRule msQuery)
        {
            // Loads the rules used for generation. Both branches require the owning code's
            // DIC_D1_100 to be '051001'; codes without that value produce an empty list and
            // therefore an empty code.
            List<MsCodeRule> getMsCodeRuleList = new List<MsCodeRule>();
            string querySqlWhere = string.Empty;
            // Any rangType other than exactly "0" selects by code type. A null rangType also lands
            // here and is concatenated as '', which matches only codes with an empty type.
            if (msQuery.rangType != "0")
            {
                querySqlWhere = " WHERE  DIC_D2_20 IN (SELECT DIC_D1_10 FROM DIC_D1 WHERE DIC_D1_100='051001' AND DIC_D1_20='" + EscapeSql(msQuery.rangType) + "')";
            }
            else
            {
                if (!string.IsNullOrEmpty(msQuery.codeId))
                {
                    querySqlWhere = " WHERE DIC_D2_20 IN (SELECT DIC_D1_10 FROM DIC_D1 WHERE DIC_D1_100='051001') AND DIC_D2_20='" + EscapeSql(msQuery.codeId) + "'";
                }
                else
                {
                    // With neither a type nor an id, the filter matches only rules stored under
                    // code id 0.
                    querySqlWhere = " WHERE DIC_D2_20=0 ";
                }
                
            }

            StringBuilder queryRuleSql = new StringBuilder();

            queryRuleSql.Append(" SELECT DIC_D2.*,DIC_D1_20, ");
            queryRuleSql.Append(" A.BAS_A1_40 AS ruleTypeName,B.BAS_A1_40 AS ruleUnitName, ");
            queryRuleSql.Append(" C.BAS_A1_40 AS ruleContentName,D.BAS_A1_40 AS fillStyleName, ");
            queryRuleSql.Append(" E.BAS_A1_40 AS categoryCode1Name,F.BAS_A1_40 AS categoryCode2Name ");
            queryRuleSql.Append(" FROM DIC_D2  ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 A ON DIC_D2_30=A.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 B ON DIC_D2_40=B.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 C ON DIC_D2_50=C.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 D ON DIC_D2_80=D.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 E ON DIC_D2_200=E.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 F ON DIC_D2_210=F.BAS_A1_30 ");
            // DIC_D1 is joined only to copy the owning code's type (DIC_D1_20) into each rule's
            // rangType. GetCodeSqlByType and GetMaxCodeSqlByType later use it to find attribute
            // rows.
            queryRuleSql.Append(" LEFT JOIN DIC_D1 G ON DIC_D2_20=G.DIC_D1_10 ");
            queryRuleSql.Append(querySqlWhere);
            queryRuleSql.Append(" ORDER BY DIC_D2_130 ");

            using (IDataReader dr = DataAccessor.ExecuteReader(queryRuleSql.ToString()))
            {
                MsCodeRule queryCodeRule = null;
                while (dr.Read())
                {
                    queryCodeRule = new MsCodeRule();
                    queryCodeRule.ruleId = dr["DIC_D2_10"].ToString();
                    queryCodeRule.codeId = dr["DIC_D2_20"].ToString();
                    queryCodeRule.ruleType = dr["DIC_D2_30"].ToString();
                    queryCodeRule.ruleUnit = dr["DIC_D2_40"].ToString();
                    queryCodeRule.ruleContent = dr["DIC_D2_50"].ToString();
                    queryCodeRule.length = dr["DIC_D2_60"].ToString();
                    queryCodeRule.format = dr["DIC_D2_70"].ToString();
                    queryCodeRule.fillStyle = dr["DIC_D2_80"].ToString();
                    queryCodeRule.fileChar = dr["DIC_D2_90"].ToString();
                    queryCodeRule.startPosition = dr["DIC_D2_100"].ToString();
                    queryCodeRule.endPosition = dr["DIC_D2_110"].ToString();
                    queryCodeRule.flowStartPosition = dr["DIC_D2_120"].ToString();
                    queryCodeRule.sequenceNum = dr["DIC_D2_130"].ToString();
                    queryCodeRule.specialFlag1 = dr["DIC_D2_140"].ToString();
                    queryCodeRule.specialFlag2 = dr["DIC_D2_150"].ToString();
                    queryCodeRule.specialFlag3 = dr["DIC_D2_160"].ToString();
                    queryCodeRule.operatComponetName = dr["DIC_D2_170"].ToString();
                    queryCodeRule.operatClassName = dr["DIC_D2_180"].ToString();
                    queryCodeRule.memo = dr["DIC_D2_190"].ToString();
                    queryCodeRule.categoryCode1 = dr["DIC_D2_200"].ToString();
                    queryCodeRule.categoryCode2 = dr["DIC_D2_210"].ToString();
                    queryCodeRule.beforMaxValue = dr["DIC_D2_220"].ToString();
                    queryCodeRule.value = dr["DIC_D2_230"].ToString();
                    queryCodeRule.ruleTypeName = dr["ruleTypeName"].ToString();
                    queryCodeRule.ruleUnitName = dr["ruleUnitName"].ToString();
                    queryCodeRule.ruleContentName = dr["ruleContentName"].ToString();
                    queryCodeRule.fillStyleName = dr["fillStyleName"].ToString();
                    queryCodeRule.categoryCode1Name = dr["categoryCode1Name"].ToString();
                    queryCodeRule.categoryCode2Name = dr["categoryCode2Name"].ToString();
                    queryCodeRule.rangType = dr["DIC_D1_20"].ToString();
                    getMsCodeRuleList.Add(queryCodeRule);
                }
            }

            return getMsCodeRuleList;
        }


        public string GetBeforMaxValue(string ruleId)
        {
            // Reads the stored last code of one rule straight from DIC_D2. It returns "" when the
            // rule does not exist or has no value, and the last row when several match.
            string beforMaxValue = string.Empty;

            StringBuilder queryRuleSql = new StringBuilder();

            queryRuleSql.Append(" SELECT DIC_D2_220 FROM DIC_D2 WHERE DIC_D2_10='")
                        .Append(EscapeSql(ruleId)).Append("' ");
         
            using (IDataReader dr = DataAccessor.ExecuteReader(queryRuleSql.ToString()))
            {
                while (dr.Read())
                {
                    beforMaxValue = dr["DIC_D2_220"].ToString();
                }
            }

            return beforMaxValue;
        }

        private string GetAttrShowName(string attrCodeId)
        {
            // Returns the DIC_D3_110 display text of one attribute id, or "" when the id is
            // unknown.
            string showName = string.Empty;

            StringBuilder queryRuleSql = new StringBuilder();

            queryRuleSql.Append(" SELECT DIC_D3_110 FROM DIC_D3 WHERE DIC_D3_10='")
                        .Append(EscapeSql(attrCodeId)).Append("' ");

            using (IDataReader dr = DataAccessor.ExecuteReader(queryRuleSql.ToString()))
            {
                while (dr.Read())
                {
                    showName = dr["DIC_D3_110"].ToString();
                }
            }

            return showName;
        }

        /// <summary>
        /// 根据属性编码类型和业务类型获取属性配置
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public MsCodeAttr GetAttrInfoById(MsCodeAttr msQuery)
        {
            // Returns the attribute row that matches both msQuery.ruleId and msQuery.codeType, or
            // null when there is none. The flow-number, category and code-type codes are turned
            // into BAS_A1 names.
            MsCodeAttr msCodeAttr = null;

            StringBuilder queryRuleSql = new StringBuilder();

            // hasRelaTableName is computed in SQL: DIC_D3_60 equal to 1 gives the "has related
            // table" label, and anything else, including NULL, gives the "no related table" label.
            queryRuleSql.Append(" SELECT DIC_D3.*, A.BAS_A1_40 AS codeTypeName, case when DIC_D3_60=1 then '有联表' else '没有联表' end as hasRelaTableName, ");
            queryRuleSql.Append(" B.BAS_A1_40 AS flowNumberName,E.BAS_A1_40 AS categoryCode1Name,F.BAS_A1_40 AS categoryCode2Name ");
            queryRuleSql.Append(" FROM DIC_D3  ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 A ON DIC_D3_20=A.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 B ON DIC_D3_120=B.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 E ON DIC_D3_130=E.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 F ON DIC_D3_140=F.BAS_A1_30 ");
            queryRuleSql.Append(" WHERE DIC_D3_10='").Append(EscapeSql(msQuery.ruleId)).Append("' ");
            queryRuleSql.Append(" AND DIC_D3_20='").Append(EscapeSql(msQuery.codeType)).Append("' ");

            using (IDataReader dr = DataAccessor.ExecuteReader(queryRuleSql.ToString()))
            {
                while (dr.Read())
                {
                    msCodeAttr = new MsCodeAttr();
                    msCodeAttr.ruleId = dr["DIC_D3_10"].ToString();
                    msCodeAttr.codeType = dr["DIC_D3_20"].ToString();
                    msCodeAttr.mainTableName = dr["DIC_D3_30"].ToString();
                    msCodeAttr.mainTableKeyField = dr["DIC_D3_40"].ToString();
                    msCodeAttr.mainTableRelaField = dr["DIC_D3_50"].ToString();
                    msCodeAttr.hasRelaTable = dr["DIC_D3_60"].ToString();
                    msCodeAttr.relaTableName = dr["DIC_D3_70"].ToString();
                    msCodeAttr.relaTableKeyField = dr["DIC_D3_80"].ToString();
                    msCodeAttr.relaTableValueField = dr["DIC_D3_90"].ToString();
                    msCodeAttr.relaTableOtherName = dr["DIC_D3_100"].ToString();
                    msCodeAttr.attrName = dr["DIC_D3_110"].ToString();
                    msCodeAttr.flowNumber = dr["DIC_D3_120"].ToString();
                    msCodeAttr.categoryCode1 = dr["DIC_D3_130"].ToString();
                    msCodeAttr.categoryCode2 = dr["DIC_D3_140"].ToString();
                    msCodeAttr.codeTypeName = dr["codeTypeName"].ToString();
                    msCodeAttr.hasRelaTableName = dr["hasRelaTableName"].ToString();
                    msCodeAttr.flowNumberName = dr["flowNumberName"].ToString();
                    msCodeAttr.categoryCode1Name = dr["categoryCode1Name"].ToString();
                    msCodeAttr.categoryCode2Name = dr["categoryCode2Name"].ToString();
                }
            }
            return msCodeAttr;
        }

        /// <summary>
        /// 根据属性编码类型和业务类型获取属性配置
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsCodeAttr> GetAttrInfoByType(MsCodeAttr msQuery)
        {
            // Lists all attribute rows of one code type with the same mapping as GetAttrInfoById.
            // An unknown type returns an empty list.
            List<MsCodeAttr> msCodeAttrList = new List<MsCodeAttr>();
            MsCodeAttr msCodeAttr = null;

            StringBuilder queryRuleSql = new StringBuilder();

            queryRuleSql.Append(" SELECT DIC_D3.*, A.BAS_A1_40 AS codeTypeName, case when DIC_D3_60=1 then '有联表' else '没有联表' end as hasRelaTableName, ");
            queryRuleSql.Append(" B.BAS_A1_40 AS flowNumberName,E.BAS_A1_40 AS categoryCode1Name,F.BAS_A1_40 AS categoryCode2Name ");
            queryRuleSql.Append(" FROM DIC_D3  ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 A ON DIC_D3_20=A.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 B ON DIC_D3_120=B.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 E ON DIC_D3_130=E.BAS_A1_30 ");
            queryRuleSql.Append(" LEFT JOIN BAS_A1 F ON DIC_D3_140=F.BAS_A1_30 ");
            queryRuleSql.Append(" WHERE DIC_D3_20='").Append(EscapeSql(msQuery.codeType)).Append("' ");

            using (IDataReader dr = DataAccessor.ExecuteReader(queryRuleSql.ToString()))
            {
                while (dr.Read())
                {
                    msCodeAttr = new MsCodeAttr();
                    msCodeAttr.ruleId = dr["DIC_D3_10"].ToString();
                    msCodeAttr.codeType = dr["DIC_D3_20"].ToString();
                    msCodeAttr.mainTableName = dr["DIC_D3_30"].ToString();
                    msCodeAttr.mainTableKeyField = dr["DIC_D3_40"].ToString();
                    msCodeAttr.mainTableRelaField = dr["DIC_D3_50"].ToString();
                    msCodeAttr.hasRelaTable = dr["DIC_D3_60"].ToString();
                    msCodeAttr.relaTableName = dr["DIC_D3_70"].ToString();
                    msCodeAttr.relaTableKeyField = dr["DIC_D3_80"].ToString();
                    msCodeAttr.relaTableValueField = dr["DIC_D3_90"].ToString();
                    msCodeAttr.relaTableOtherName = dr["DIC_D3_100"].ToString();
                    msCodeAttr.attrName = dr["DIC_D3_110"].ToString();
                    msCodeAttr.flowNumber = dr["DIC_D3_120"].ToString();
                    msCodeAttr.categoryCode1 = dr["DIC_D3_130"].ToString();
                    msCodeAttr.categoryCode2 = dr["DIC_D3_140"].ToString();
                    msCodeAttr.codeTypeName = dr["codeTypeName"].ToString();
                    msCodeAttr.hasRelaTableName = dr["hasRelaTableName"].ToString();
                    msCodeAttr.flowNumberName = dr["flowNumberName"].ToString();
                    msCodeAttr.categoryCode1Name = dr["categoryCode1Name"].ToString();
                    msCodeAttr.categoryCode2Name = dr["categoryCode2Name"].ToString();
                    msCodeAttrList.Add(msCodeAttr);
                }
            }
            return msCodeAttrList;
        }

        /// <summary>
        /// 保存属性配置
        /// </summary>
        /// <param name="msCodeAttr"></param>
        /// <returns></returns>
        public MsResult SaveAttrInfo(MsCodeAttr msCodeAttr)
        {
            // Inserts when ruleId is empty and updates otherwise. On success an update reports the
            // rule id in resultNum instead of "1".
            MsResult msResult = new MsResult();
            if (null == msCodeAttr)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            if (string.IsNullOrEmpty(msCodeAttr.ruleId))
            {
                msResult = addAttrInfo(msCodeAttr);
            }
            else
            {
                msResult = updateAttrInfo(msCodeAttr);
            }

            return msResult;
        }

        /// <summary>
        /// 删除编码属性
        /// </summary>
        /// <param name="ruleId"></param>
        /// <returns></returns>
        public MsResult DeleteCodeAttr(string ruleId)
        {
            // Deletes one attribute row by id, using the same result codes as the other delete
            // methods. Rules that refer to it through ruleUnit are left unchanged.
            MsResult msResult = new MsResult();
            try
            {
                int rowsAffected = -1;

                if (string.IsNullOrEmpty(ruleId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                List<string> execSqlList = new List<string>();
                execSqlList.Add("Delete from DIC_D3 WHERE DIC_D3_10='" + EscapeSql(ruleId) + "'");

                rowsAffected = DataAccessor.ExecuteNonQuery(execSqlList);
                if (rowsAffected > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }

            }
            catch (System.Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        /// <summary>
        /// 新增属性方法
        /// </summary>
        /// <param name="msCodeAttr"></param>
        /// <returns></returns>
        private MsResult addAttrInfo(MsCodeAttr msCodeAttr)
        {
            // Inserts an attribute row. Unlike code and rule rows, no system-field columns are
            // added.
            MsResult msResult = new MsResult();

            try
            {
                // The id from DataUtils.GetMaxId is turned into text and written unquoted as the
                // key.
                string maxRuleId = DataUtils.GetMaxId("DIC_D3", "DIC_D3_10").ToString();

                StringBuilder insertSql = new StringBuilder();

                insertSql.Append(" INSERT INTO DIC_D3 (");
                insertSql.Append(" DIC_D3_10,DIC_D3_20,DIC_D3_30,DIC_D3_40,DIC_D3_50,DIC_D3_60,DIC_D3_70,DIC_D3_80,");
                insertSql.Append(" DIC_D3_90,DIC_D3_100,DIC_D3_110,DIC_D3_120,DIC_D3_130,DIC_D3_140)");

                insertSql.Append(" VALUES (  ");
                insertSql.Append("").Append(maxRuleId).Append(",");
                insertSql.Append("'").Append(EscapeSql(msCodeAttr.codeType)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeAttr.mainTableName)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeAttr.mainTableKeyField)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeAttr.mainTableRelaField)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeAttr.hasRelaTable)).Append("',");

                insertSql.Append("'").Append(EscapeSql(msCodeAttr.relaTableName)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeAttr.relaTableKeyField)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeAttr.relaTableValueField)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeAttr.relaTableOtherName)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeAttr.attrName)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeAttr.flowNumber)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeAttr.categoryCode1)).Append("',");
                insertSql.Append("'").Append(EscapeSql(msCodeAttr.categoryCode2)).Append("')");

                int rowsAffected = DataAccessor.ExecuteNonQuery(insertSql.ToString());

                if (rowsAffected > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }

            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 修改属性方法
        /// </summary>
        /// <param name="msCodeAttr"></param>
        /// <returns></returns>
        private MsResult updateAttrInfo(MsCodeAttr msCodeAttr)
        {
            // Rewrites every column except the key DIC_D3_10 and the code type DIC_D3_20, so an
            // attribute cannot be moved to another code type here.
            MsResult msResult = new MsResult();
            try
            {

                StringBuilder updateSql = new StringBuilder();

                updateSql.Append(" UPDATE DIC_D3 SET ");
                updateSql.Append(" DIC_D3_30='").Append(EscapeSql(msCodeAttr.mainTableName)).Append("',");
                updateSql.Append(" DIC_D3_40='").Append(EscapeSql(msCodeAttr.mainTableKeyField)).Append("',");
                updateSql.Append(" DIC_D3_50='").Append(EscapeSql(msCodeAttr.mainTableRelaField)).Append("',");
                updateSql.Append(" DIC_D3_60='").Append(EscapeSql(msCodeAttr.hasRelaTable)).Append("',");
                updateSql.Append(" DIC_D3_70='").Append(EscapeSql(msCodeAttr.relaTableName)).Append("',");
                updateSql.Append(" DIC_D3_80='").Append(EscapeSql(msCodeAttr.relaTableKeyField)).Append("',");

                updateSql.Append(" DIC_D3_90='").Append(EscapeSql(msCodeAttr.relaTableValueField)).Append("',");
                updateSql.Append(" DIC_D3_100='").Append(EscapeSql(msCodeAttr.relaTableOtherName)).Append("',");
                updateSql.Append(" DIC_D3_110='").Append(EscapeSql(msCodeAttr.attrName)).Append("',");
                updateSql.Append(" DIC_D3_120='").Append(EscapeSql(msCodeAttr.flowNumber)).Append("',");
                updateSql.Append(" DIC_D3_130='").Append(EscapeSql(msCodeAttr.categoryCode1)).Append("',");
                updateSql.Append(" DIC_D3_140='").Append(EscapeSql(msCodeAttr.categoryCode2)).Append("'");

                updateSql.Append(" WHERE DIC_D3_10='").Append(EscapeSql(msCodeAttr.ruleId)).Append("' ");

                int rowsAffected = DataAccessor.ExecuteNonQuery(updateSql.ToString());
                updateSql.Remove(0, updateSql.ToString().Length);

                if (rowsAffected > 0)
                {
                    // Success returns the updated rule id in resultNum, while failure uses the
                    // usual "-1" and "-990" codes.
                    msResult.resultNum = msCodeAttr.ruleId;
                    msResult.resultMsg = "更新成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "更新失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 获取属性标志字典
        /// </summary>
        /// <param name="codeType"></param>
        /// <returns></returns>
        public List<DictLib> GetRuleAttrDict(string codeType)
        {
            // Returns the attribute choices with the 051001 flag for one or more comma-separated
            // code types, as text/value pairs. An empty or null codeType returns null rather than
            // an empty list.
            if (string.IsNullOrEmpty(codeType))
                return null;

            StringBuilder querySql = new StringBuilder();

            querySql.Append(" SELECT DIC_D3_10,DIC_D3_110 FROM DIC_D3 WHERE DIC_D3_120='051001' ");
            // QuoteSqlList turns an input such as "A,B" into 'A','B' for the IN list.
            querySql.Append(" AND  DIC_D3_20 in (").Append(QuoteSqlList(codeType)).Append(") ");
            querySql.Append(" ORDER BY DIC_D3_10 ");

            List<DictLib> getDictLibList = new List<DictLib>();

            using (IDataReader dr = DataAccessor.ExecuteReader(querySql.ToString()))
            {
                DictLib queryDictLib;
                while (dr.Read())
                {
                    queryDictLib = new DictLib();
                    queryDictLib.dictText = dr["DIC_D3_110"].ToString();
                    queryDictLib.dictValue = dr["DIC_D3_10"].ToString();
                    // Entries whose display text was already added are skipped. Because the rows
                    // are ordered by DIC_D3_10, the lowest id for each text is kept.
                    if (!isExistList(getDictLibList, queryDictLib.dictText))
                    {
                        getDictLibList.Add(queryDictLib);
                    }
                }
            }

            return getDictLibList;
        }

        private bool isExistList(List<DictLib> dictLibList ,string dictText)
        {
            // Linear search by dictText that returns true on the first exact, case-sensitive
            // match.
            bool isFlag = false;
            for (int i = 0; i < dictLibList.Count; i++)
            {
                if (dictLibList[i].dictText == dictText)
                {
                    isFlag = true;
                    break;
                }
            }
            return isFlag;
        }
        #endregion
    }
}
