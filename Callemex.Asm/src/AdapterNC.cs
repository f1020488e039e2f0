/*
 * Sends asset data to a remote HTTP service as XML and reports the outcome through MsResult.
 * InputAsset checks and normalizes a comma-separated id string with TryJoinIdList, reads the
 * server address from a dictionary entry, and queries the matching assets. If rows come back, it
 * builds a card document with getPostAssetInfo and posts it through the string overload of
 * PostDataToUrl, which encodes it as UTF-8 and hands it to the byte overload. InputMove builds a
 * bill document with getPostMoveInfo, encodes it as gb2312 itself, and calls the byte overload
 * with a fixed address. The resultNum codes are "-999" for bad input, "-1" for a missing address,
 * "0" when nothing matched, "1" once a response was read, and "-990" for any exception.
 */
using System;
using System.Net;
using System.IO;
using System.Data;
using System.Text;
using System.Data.SqlClient;

using Callemex.Interface;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.Asm
{
    /// <summary>
    /// NC对接实现。
    /// </summary>
    public class AdapterNC : IAdapter
    {
        #region ***常量定义***

        /// <summary>
        /// UserAgent
        /// </summary>
        private const string sUserAgent = "mozilla/4.0 (comptible;MSIE 8.0;Windows NT 5.2; .NET CLR 1.1.4322; .NET CLR 2.0.50727;.NET CLR 4.0.30319";

        /// <summary>
        /// 请求的类型
        /// </summary>
        private const string sContentType = "application/x-www-from-urlencoded";

        /// <summary>
        /// 数据请求编码格式
        /// </summary>
        private const string sRequestEncoding = "UTF-8";

        /// <summary>
        /// 数据返回编码格式
        /// </summary>
        private const string sResponseEncoding = "UTF-8";

        #endregion

        #region IAdapter 成员

        /// <summary>
        /// 新增资产数据传送NC
        /// </summary>
        /// <param name="keyIdArray">新增资产ID串</param>
        public MsResult InputAsset(string keyIdArray)
        {
            // Every exit path returns this one object: resultNum holds a status code as a string
            // and resultMsg holds a message meant for display.
            MsResult msResult = new MsResult();

            // Null and empty input both return "-999" before any parsing, so TryJoinIdList never
            // receives null, where Split would throw.
            if (string.IsNullOrEmpty(keyIdArray))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "缺少参数，保存失败";

                return msResult;
            }

            string assetIdList;
            // Only the normalized list produced here goes into the query text, and the raw
            // keyIdArray is not used after this point. For example, " 12, 7" becomes "12,7", while
            // "12,a" fails and returns "-999".
            if (!TryJoinIdList(keyIdArray, out assetIdList))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "参数格式错误，保存失败";

                return msResult;
            }

            DataSet dataSet = new DataSet();

            MsQuery msQuery = new MsQuery();
            AssetBLL assetBLL = new AssetBLL();

            // 从字典获取服务器地址
            string serverUrl = string.Empty;
            // The server address is remark1 of this dictionary entry. If the entry is missing,
            // serverUrl stays empty, and that is reported as "-1" only after the query has found
            // rows.
            MsDict msDict = new DictionaryInterface().GetDictObject("115001");
            if (msDict != null)
            {
                serverUrl = msDict.remark1;
            }

            // The $$assetId$$ marker is passed unchanged to GetNoCountAssetList together with the
            // numeric list. For ids "12,7" the text is "1 = 1 and $$assetId$$ in (12,7)".
            msQuery.queryText = "1 = 1 and $$assetId$$ in (" + assetIdList + ")";
            dataSet = assetBLL.GetNoCountAssetList(msQuery);

            // This checks that a table exists and holds at least one row.
            if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
            {
                // 生成XML字符串
                string postString = getPostAssetInfo(dataSet);

                // The XML is built before the address check, so an empty address still costs the
                // build. Any exception thrown while posting, including the one PostDataToUrl
                // wraps, ends in the catch below as "-990".
                try
                {
                    if (string.IsNullOrEmpty(serverUrl))
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "没有配置好服务器地址！";
                    }
                    else
                    {
                        //传送
                        string result = PostDataToUrl(postString, serverUrl);

                        // "1" only means a response body was read. The body is appended to the
                        // message as it is and is not inspected.
                        msResult.resultNum = "1";
                        msResult.resultMsg = "提交服务成功！" + result;
                    }
                }
                catch (Exception ex)
                {
                    msResult.resultNum = "-990";
                    msResult.resultMsg = "提交服务出现异常！" + ex.Message;
                }
            }
            else
            {
                // "0" covers a null DataSet, a DataSet with no tables, and an empty first table.
                msResult.resultNum = "0";
                msResult.resultMsg = "没有记录需要处理！";
            }

            return msResult;
        }

        /// <summary>
        /// 异动数据传送NC
        /// </summary>
        /// <param name="keyIdArray">异动ID串</param>
        public MsResult InputMove(string keyIdArray)
        {
            MsResult msResult = new MsResult();

            // Like InputAsset, this rejects null or empty input with "-999", but it checks only
            // for emptiness and does not parse the ids.
            if (string.IsNullOrEmpty(keyIdArray))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "缺少参数，保存失败";

                return msResult;
            }

            DataSet dataSet = new DataSet();

            // 生成XML字符串
            string postString = getPostMoveInfo(dataSet);

            // The bytes are encoded with gb2312 here instead of going through the string overload,
            // which would encode as UTF-8. A malformed address or a failed request lands in the
            // catch as "-990".
            try
            {
                //传送
                string result = PostDataToUrl(Encoding.GetEncoding("gb2312").GetBytes(postString), "http://nc-server.example:8080/service/XchangeServlet");

                msResult.resultNum = "1";
                msResult.resultMsg = "提交服务成功！" + result;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = "提交服务出现异常！" + ex.Message;
            }
            

            return msResult;
        }

        #endregion

        #region ***私有方法***

        /// <summary>
        /// 将逗号分隔的ID串解析为数字ID串
        /// </summary>
        /// <param name="idArray">ID串</param>
        /// <param name="joined">解析后的ID串</param>
        private static bool TryJoinIdList(string idArray, out string joined)
        {
            // An out parameter must be assigned before any return, so a false result leaves joined
            // as an empty string.
            joined = string.Empty;
            StringBuilder sb = new StringBuilder();
            // Split(',') keeps empty pieces, so "1,,2" or a trailing comma produces an empty part.
            // That part fails TryParse and rejects the whole string.
            foreach (string part in idArray.Split(','))
            {
                long id;
                // Values outside the long range fail here as well. Appending the parsed number
                // instead of the text makes the list canonical, so "007" becomes "7".
                if (!long.TryParse(part.Trim(), out id))
                {
                    return false;
                }
                // The separator is written only between items, so the list has no leading or
                // trailing comma.
                if (sb.Length > 0)
                {
                    sb.Append(',');
                }
                sb.Append(id);
            }
            joined = sb.ToString();
            return true;
        }

        /// <summary>
        /// 通过数据集生成资产新增接口所需格式XML字符串
        /// </summary>
        /// <param name="ds">资产新增记录集</param>
        private string getPostAssetInfo(DataSet ds)
        {
            string result = string.Empty;

            StringBuilder ssb = new StringBuilder();
            // The UTF-8 declaration matches sRequestEncoding, which the string overload of
            // PostDataToUrl uses when InputAsset posts this document.
            ssb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n");
            // The root element's attributes mark this as an "add" of roottag "card", billtype
            // "h1". getPostMoveInfo uses the same root with different attributes.
            ssb.Append("<ufinterface roottag=\"card\" billtype=\"h1\" subtype=\"\" replace=\"Y\" ");
            ssb.Append("receiver=\"\" sender=\"1009\" isexchange=\"Y\" proc=\"add\" filename=\"固定资产凭证.xml\">\r\n");
            ssb.Append("<card id=\"1234560102\">");

            ssb.Append("<card_head>");

            ssb.Append("<company>01</company>");

            ssb.Append("<asset_code>001</asset_code>");

            ssb.Append("<asset_name>计算机</asset_name>");

            ssb.Append("<begindate>2000-12-15</begindate>");

            ssb.Append("<fk_currency>人民币</fk_currency>");

            ssb.Append("<currunit>元</currunit>");

            ssb.Append("<recorder>01</recorder>");

            ssb.Append("<recorddate >2006-03-16</recorddate>");

            ssb.Append("<assetuser>01</assetuser>");

            ssb.Append("<spec>赛阳500</spec>");

            ssb.Append("<position>四仓库</position>");

            ssb.Append("<workloanunit>小时</workloanunit>");

            ssb.Append("<fk_addreducestyle>0101</fk_addreducestyle>");

            ssb.Append("<assetsuit_code>001</assetsuit_code>");

            ssb.Append("<fk_usedept>fa</fk_usedept>");

            ssb.Append("<fk_mandept>fa</fk_mandept>");

            ssb.Append("<paydept_flag>0</paydept_flag>");

            ssb.Append("<accyear>2004</accyear>");

            ssb.Append("<period>12</period>");

            ssb.Append("<originvalue>5000</originvalue>");

            ssb.Append("<localoriginvalue>5000</localoriginvalue>");

            ssb.Append("<fracoriginvalue>0</fracoriginvalue>");

            ssb.Append("<allworkloan>0</allworkloan>");

            ssb.Append("<servicemonth>60</servicemonth>");

            ssb.Append("<accudep>1000</accudep>");

            ssb.Append("<accuworkloan>0</accuworkloan>");

            ssb.Append("<predevaluate>0</predevaluate>");

            ssb.Append("<usedmonth>12</usedmonth>");

            ssb.Append("<monthworkloan>0</monthworkloan>");

            ssb.Append("<depunit>0</depunit>");

            ssb.Append("<salvagerate>4</salvagerate>");

            ssb.Append("<salvage>4</salvage>");

            ssb.Append("<newasset_flag>0</newasset_flag>");

            ssb.Append("<fk_category>01</fk_category>");

            ssb.Append("<fk_usingstatus>0101</fk_usingstatus>");

            ssb.Append("<fk_depmethod>01</fk_depmethod>");

            ssb.Append("<fk_jobmngfil>01</fk_jobmngfil>");

            ssb.Append("<fk_provider>01</fk_provider> ");

            ssb.Append("<source>7</source>");

            ssb.Append("</card_head>");

            // card_body holds extra fields as entry elements, each a def_quote label followed by
            // its def_value.
            ssb.Append("<card_body>");

            ssb.Append("<entry>");
            ssb.Append("<def_quote>记账日期</def_quote>");
            ssb.Append("<def_value>2006-06-02</def_value>");
            ssb.Append("</entry>");

            ssb.Append("<entry>");
            ssb.Append("<def_quote>管理人</def_quote>");
            ssb.Append("<def_value>gggg</def_value>");
            ssb.Append("</entry>");

            ssb.Append("<entry>");
            ssb.Append("<def_quote>凭证号</def_quote>");
            ssb.Append("<def_value>568</def_value>");
            ssb.Append("</entry>");

            ssb.Append("<entry>");
            ssb.Append("<def_quote>科目代码</def_quote>");
            ssb.Append("<def_value>0501</def_value>");
            ssb.Append("</entry>");

            ssb.Append("<entry>");
            ssb.Append("<def_quote>科目名称</def_quote>");
            ssb.Append("<def_value>固定资产</def_value>");
            ssb.Append("</entry>");

            ssb.Append("<entry>");
            ssb.Append("<def_quote>牌照号</def_quote>");
            ssb.Append("<def_value>鄂E-00000</def_value>");
            ssb.Append("</entry>");

            ssb.Append("<entry>");
            ssb.Append("<def_quote>出厂编号</def_quote>");
            ssb.Append("<def_value>688775333</def_value>");
            ssb.Append("</entry>");

            ssb.Append("<entry>");
            ssb.Append("<def_quote>计量单位</def_quote>");
            ssb.Append("<def_value>吨</def_value>");
            ssb.Append("</entry>");

            ssb.Append("</card_body>");

            ssb.Append("</card>");
            ssb.Append("</ufinterface>\r\n");

            result = ssb.ToString();

            return result;
        }

        /// <summary>
        /// 缺省卡片数据
        /// </summary>
        /// <returns></returns>
        private string getDefaultCardInfo()
        {
            // Returns three entry elements in the same def_quote/def_value shape used in
            // card_body. Each line ends with CRLF, unlike the unbroken output of getPostAssetInfo.
            string result = string.Empty;

            result += ("<entry>\r\n");
            result += ("<def_quote>记账日期</def_quote>\r\n");
            result += ("<def_value>2006-06-02</def_value>\r\n");
            result += ("</entry>\r\n");
            result += ("<entry>\r\n");
            result += ("<def_quote>管理人</def_quote>\r\n");
            result += ("<def_value>李明</def_value>\r\n");
            result += ("</entry>\r\n");
            result += ("<entry>\r\n");
            result += ("<def_quote>凭证号</def_quote>\r\n");
            result += ("<def_value>123456</def_value>\r\n");
            result += ("</entry>\r\n");

            return result;
        }

        /// <summary>
        /// 通过数据集生成资产异动接口所需格式XML字符串
        /// </summary>
        /// <param name="ds">资产异动记录集</param>
        private string getPostMoveInfo(DataSet ds)
        {
            string result = string.Empty;

            StringBuilder ssb = new StringBuilder();
            // InputMove sends this bill as gb2312 bytes, as it declares.
            ssb.Append("<?xml version=\"1.0\" encoding=\"gb2312\"?>\r\n");
            // The roottag "bill" and billtype "h3" separate this document from the asset card. Its
            // body is a single bill_head with no bill_body.
            ssb.Append("<ufinterface roottag=\"bill\" billtype=\"h3\" subtype=\"\" replace=\"Y\" ");
            ssb.Append("receiver=\"\" sender=\"006\" isexchange=\"Y\" proc=\"add\" filename=\"h3_alter.xml\">\r\n");
            ssb.Append("<bill id=\"2524324\">\r\n");

            ssb.Append("<bill_head>\r\n");

            ssb.Append("<source>7</source>\r\n");

            ssb.Append("<company>demo</company>\r\n");

            ssb.Append("<bill_code>BD00006</bill_code>\r\n");

            ssb.Append("<asset_code>010016</asset_code>\r\n");

            ssb.Append("<recorder>ad</recorder>\r\n");

            ssb.Append("<recorddate>2011-04-19</recorddate>\r\n");

            ssb.Append("<altertype>16</altertype>\r\n");

            ssb.Append("<fk_carditem >购买价款</fk_carditem>\r\n");

            ssb.Append("<newvalue>200.00</newvalue>\r\n");

            ssb.Append("<oldvalue>0.00</oldvalue>\r\n");

            ssb.Append("<reason>01</reason>\r\n");

            ssb.Append("</bill_head>\r\n");

            ssb.Append("</bill>\r\n");
            ssb.Append("</ufinterface>\r\n");

            result = ssb.ToString();

            return result;
        }

        /// <summary>
        /// Post数据
        /// </summary>
        /// <param name="data">表单参数</param>
        /// <param name="url">请求URL</param>
        /// <returns>响应结果</returns>
        private string PostDataToUrl(string data, string url)
        {
            // Encodes with sRequestEncoding (UTF-8). The byte overload sends exactly these bytes,
            // and ContentLength is taken from their count.
            Encoding encoding = Encoding.GetEncoding(sRequestEncoding);

            byte[] byteData = encoding.GetBytes(data);

            return PostDataToUrl(byteData, url);
        }

        /// <summary>
        /// POST 参数
        /// </summary>
        /// <param name="data">表单参数</param>
        /// <param name="url">请求URL</param>
        /// <returns>响应结果</returns>
        private string PostDataToUrl(byte[] data, string url)
        {
            string responseStr = string.Empty;

            // 构造HttpWebRequest对象
            WebRequest webRequest = WebRequest.Create(url);
            // WebRequest.Create picks the request class from the URI scheme and throws for a
            // malformed URI. A scheme that does not give an HttpWebRequest makes this method
            // return an error text instead of throwing.
            HttpWebRequest httpRequest = webRequest as HttpWebRequest;
            if (httpRequest == null) return "无效的URL:" + url;

            //构造请求的标头
            httpRequest.UserAgent = sUserAgent;
            httpRequest.ContentType = sContentType;
            httpRequest.Method = "POST";
            // ContentLength has to be set before GetRequestStream opens the body. Writing a
            // different number of bytes than declared makes the request fail.
            httpRequest.ContentLength = data.Length;

            //构造HTTP请求的数据流
            Stream stream = httpRequest.GetRequestStream();

            //数据流写入参数
            stream.Write(data, 0, data.Length);

            //关闭流
            stream.Close();

            //响应POST请求后的数据流
            Stream responseStream = null;

            // GetResponse also throws WebException for error status codes. The exception is
            // rethrown with a prefix and the original as inner exception, and the callers turn its
            // message into a "-990" result.
            try
            {
                //通过HttpWebRequest对象来获得数据返回流
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                responseStream = httpResponse.GetResponseStream();
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("POST操作发生异常,{0}", e.Message), e);
            }

            //将数据转换成字符串

            using (StreamReader reader = new StreamReader(responseStream, Encoding.GetEncoding(sResponseEncoding)))
            {
                // The whole body is read as UTF-8. Disposing the reader also closes the response
                // stream.
                responseStr = reader.ReadToEnd();
            }

            return responseStr;
        }

        #endregion
    }
}
