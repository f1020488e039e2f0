/*
 * Base Web Forms page that wraps each request in a loading indicator, a login check, a
 * single-session check and a per-module permission check. On first load, OnPreInit writes and
 * flushes a loading div before any page markup. OnInit ends the request when the session user is
 * missing, flagged in the application's Online table, or lacks the TABID module.
 * OnPreRenderComplete then hides the div, and Render prepends no-cache meta tags, a stylesheet
 * link and a script ahead of the page's own output. Pages whose file name contains "asm_mgt_list"
 * after its first character skip the indicator and the added tags.
 */
using System;
using System.Web;
using System.Collections;
using System.Collections.Generic;
using Callemex.Message;

namespace Callemex.Utils
{
    public class Page : System.Web.UI.Page
    {
        /// <summary>
        /// 页面样式
        /// </summary>
        private string _cssFile ="standard";
        /// <summary>
        /// 相对路径
        /// </summary>
        private string _relativelyPath = "";

        /// <summary>
        /// CSS文件夹
        /// </summary>
        private const string _cssFolder = "css/";

        /// <summary>
        /// CSS文件扩展名
        /// </summary>
        private const string _cssSuffix = ".css";

        /// <summary>
        /// script文件夹
        /// </summary>
        private const string _scriptFolder = "script/";

        /// <summary>
        /// script文件扩展名
        /// </summary>
        private const string _scriptSuffix = ".js";

        /// <summary>
        /// 页面渲染引用css及script
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            LoginUser userInfo;
            //获取session中当前用户
            try
            {
                // Every branch, including a failed session read, picks "css_blue/main", so the
                // stylesheet is always css/css_blue/main.css under the relative path.
                userInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                if (null != userInfo)
                {
                    if (!string.IsNullOrEmpty(userInfo.pSkinPath))
                    {
                        _cssFile = "css_blue/main";
                    }
                    else
                    {
                        _cssFile = "css_blue/main";
                    }
                }
                else
                {
                    _cssFile = "css_blue/main";
                }
            }
            catch
            {
                _cssFile = "css_blue/main";
            }

            _relativelyPath = RequestContext.GetRelativelyPath();
            //CSS文件
            string cssResFile = _cssFolder + _cssFile + _cssSuffix;
            //JS文件
            string scriptResFile = "script/jbase64.js";

            //页面文件名称;
            string pageFileName = RequestContext.GetPageFileName();
            // IndexOf > 0 needs the marker after the first character of the name. Such pages
            // render unchanged, matching the loading div that OnPreInit did not write for them.
            if (pageFileName.IndexOf("asm_mgt_list")>0)
            {
                base.Render(writer);
            }
            else
            {
                //清除浏览器缓存
                writer.AddAttribute("http-equiv", "pragma");
                writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Content, "no-cache");
                // AddAttribute queues attributes on the writer and RenderBeginTag consumes them,
                // so each attribute group must come directly before its own tag.
                writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Meta);
                writer.RenderEndTag();

                writer.AddAttribute("http-equiv", "Cache-Control");
                writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Content, "no-cache,must-revalidate");
                writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Meta);
                writer.RenderEndTag();

                //CSS文件
                writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Rel, "Stylesheet");
                writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Href, _relativelyPath + cssResFile);
                writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Type, "text/css");
                writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Link);
                writer.RenderEndTag();

                //JS文件
                writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Src, _relativelyPath + scriptResFile);
                writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Type, "text/javascript");
                writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Script);
                writer.RenderEndTag();
                // All added tags are written before base.Render, so they precede the page's own
                // markup in the response.
                base.Render(writer);
            }
        }

        /// <summary>
        /// 获取系统应用布局方案
        /// </summary>
        /// <returns></returns>
        private string getSysApplyStyle()
        {
            // Reads the CSS attribute through ConfigLib; Render chooses the stylesheet without
            // consulting it.
            ConfigLib configLib = new ConfigLib();
            string sAttrValue = configLib.GetAttribute(eNodeType.CSS);
            configLib = null;
            return sAttrValue;
        }
        
        protected override void OnPreInit(EventArgs e)
        {

            //只在页面首次加载时输出加载提示
            if (!Page.IsPostBack)
            {
                string relativelyPath = RequestContext.GetRelativelyPath();
                string loadingimg = relativelyPath + "images/loading.gif";
                // Writing here, before the page builds its controls, puts the loading div at the
                // very start of the response.
                Response.Charset = "utf-8";
                string loadingicon = "<div id='divLoading' style='position:absolute;'>";
                loadingicon = loadingicon + "<img src='" + loadingimg + "'><font font-family='times new roman' size='2'><strong>Loading...</strong></font></div> ";
                // The script places the div's corner at half the body's height and width, and runs
                // as soon as the browser receives it.
                string setposition = "<script type='text/javascript'> function   setposition() { ";
                setposition += "document.all.divLoading.style.top=document.body.offsetHeight/2; ";
                setposition += "document.all.divLoading.style.left=document.body.offsetWidth/2; } ";
                setposition += "setposition();";
                setposition += "</script>";
                string pageFileName = RequestContext.GetPageFileName();
                if (pageFileName.IndexOf("asm_mgt_list")>0)
                { }
                else
                {
                    Response.Write(loadingicon);
                    Response.Write(setposition);
                }
                // Flush runs on every first load, even for pages that skip the indicator, so the
                // headers are committed at this point.
                Response.Flush();
            }

            base.OnPreInit(e);
        }
        protected override void OnInit(EventArgs e)
        {

            // base.OnInit runs first, so controls are initialised before the checks below can end
            // the request.
            base.OnInit(e);

            //获取session中的当前用户
            LoginUser SSOUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            //登陆超时，弹出
            if (SSOUser == null || SSOUser.UserId == "")
            {
                Response.Write(" <script type=\"text/javascript\">alert(\"登陆超时,请重新登陆!\"); window.parent.location.href=\"../index.aspx\"; </script>");
                HttpContext.Current.Response.Write("<font color='red'>登陆超时,请重新登陆!</font>");
                // Response.End stops this request, so none of the later checks or page events run
                // for a timed-out user.
                HttpContext.Current.Response.End();
            }
            // Online maps session IDs to values. An entry for this session whose value equals the
            // literal "XXXXXX" forces this user out.
            Hashtable htOnline = (Hashtable)Application["Online"];
            if (htOnline != null)
            {
                foreach (System.Collections.DictionaryEntry de in htOnline)
                {
                    if (de.Key != null && de.Key.ToString().Equals(Session.SessionID))
                    {
                        if (de.Value != null && "XXXXXX".Equals(de.Value.ToString()))
                        {
                            // The entry is removed so the flag does not fire again. Response.End
                            // then ends the request, so the foreach never advances over the
                            // changed table.
                            htOnline.Remove(Session.SessionID);
                            Application.Lock();
                            Application["Online"] = htOnline;
                            Application.UnLock();
                            Response.Write(" <script type=\"text/javascript\">alert(\"你的帐号已在别处登录，您被强迫下线!\"); window.parent.location.href=\"../index.aspx\"; </script>");
                            HttpContext.Current.Response.Write("<font color='red'>你的帐号已在别处登录，您被强迫下线!</font>");
                            HttpContext.Current.Response.End();
                        }
                    }
                }
            }
            //判断当前用户是否已授权访问当前模块
            string tabId = HttpContext.Current.Request.QueryString["TABID"] != null ? HttpContext.Current.Request.QueryString["TABID"].ToString() : "";
            // Only requests carrying TABID are checked; without it, any logged-in user passes.
            if (!string.IsNullOrEmpty(tabId))
            {
                string UserOperMenuIds =SSOUser.OperMenuIds;
                // OperMenuIds is split on commas and TABID must equal one item exactly. For
                // example, "10,12,15" admits "12" but not "1" or " 12".
                StringLib MemberAccessMenuIds = new StringLib(UserOperMenuIds);
                bool CategoryMenu = MemberAccessMenuIds.Contains(tabId);
                if (!CategoryMenu)
                {
                    HttpContext.Current.Response.Write("<font color='red'>您无权访问该页面,请与管理员联系!</font>");
                    // A denied request ends with only this message written.
                    HttpContext.Current.Response.End();
                }
                MemberAccessMenuIds = null;
            }
            SSOUser = null;
        }

        protected override void OnPreRenderComplete(EventArgs e)
        {
            // Hides the div written in OnPreInit. Pages skipped there skip this too, and postbacks
            // never received the div.
            if (!Page.IsPostBack)
            {
                string clearloading = "<script type='text/javascript'>";
                clearloading += "document.getElementById('divLoading').style.display='none';";
                clearloading += "</script>";

                string pageFileName = RequestContext.GetPageFileName();
                if (pageFileName.IndexOf("asm_mgt_list")>0)
                { }
                else
                {
                    Response.Write(clearloading);
                }
                // Flush sends the hiding script before the page's rendered output.
                Response.Flush();
            }
            base.OnPreRenderComplete(e);
        }
    }
}
