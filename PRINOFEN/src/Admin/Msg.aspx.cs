/*
 * Renders the admin result message page. On the first load it reads the query string for a success
 * flag, message code, email mode and message type, decodes the code and splits it on '@' into list
 * items. An item containing '|' becomes links, with its pieces alternating URL and text. Text goes
 * through EncodeText and URLs through EncodeLink before entering the HTML, and MsgType decides how
 * the finished list is placed in lbMsg.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using GALVATRA.Pager;
using GALVATRA.Common;
namespace PRINOFEN.Web
{
    public partial class Admin_Msg : AdminPage
    {
        public string Code = string.Empty;
        /// <summary>
        /// Shown mark: √ by default, × once a flag parameter is present and not equal to "1".
        /// </summary>
        public string FlagStr = "√";
        public string MsgType = string.Empty;
        /// <summary>
        /// Set by the mere presence of a non-empty IsEmail parameter, whatever its value.
        /// </summary>
        public bool IsEmail = false;
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!Page.IsPostBack)
            {
                // Success is assumed unless a flag parameter is given.
                bool Flag = true;
                Header.Title = Resources.Lang.Msg_Header_1;
                if (!string.IsNullOrEmpty(GetString("flag")))
                {
                    Flag = GetString("Flag")=="1";
                }
                if (!string.IsNullOrEmpty(GetString("Code")))
                {
                    // The code is URL-decoded first and then unescaped, before any splitting.
                    Code = GALVATRAPage.unescape(DataSecurity.UrlDecodes(GetString("Code")));
                }
                if (Flag == false)
                {
                    Header.Title = Resources.Lang.Msg_Header_2;
                    FlagStr = "×";

                }
                if (!string.IsNullOrEmpty(GetString("IsEmail")))
                {
                    IsEmail = true;
                }

                System.Collections.IList subCodeList = StringHelper.GetSubStringList(Code, '@');
                string tempCode = "";
                if (IsEmail == true)
                {
                    tempCode = tempCode + "<li>" + EncodeText(subCodeList[0]) + "@" + EncodeText(subCodeList[1]) + "</li>";
                    for (int i = 2; i < subCodeList.Count; i++)
                    {
                        if (subCodeList[i].ToString().IndexOf("|") == -1)
                        {
                            tempCode = tempCode + "<li>" + EncodeText(subCodeList[i]) + "</li>";
                        }
                        else
                        {
                            tempCode = tempCode + "<li>";
                            // Pieces split on '|' alternate: even indexes open an anchor with the
                            // URL, odd indexes supply its text and close it. For "list.aspx|Back"
                            // this gives <li> <a href='list.aspx'>Back</a></li>.
                            System.Collections.IList _List = StringHelper.GetSubStringList(subCodeList[i].ToString(), '|');
                            for (int j = 0; j < _List.Count; j++)
                            {
                                if (j % 2 == 1)
                                {
                                    tempCode = tempCode + EncodeText(_List[j]) + "</a>";
                                }
                                else
                                {
                                    tempCode = tempCode + " <a href='" + EncodeLink(_List[j]) + "'>";
                                }

                            }
                            tempCode = tempCode + "</li>";
                        }
                    }
                }
                else
                {

                    // Without email mode every piece from index 0 is its own list item, built the
                    // same way.
                    for (int i = 0; i < subCodeList.Count; i++)
                    {
                        if (subCodeList[i].ToString().IndexOf("|") == -1)
                        {
                            tempCode = tempCode + "<li>" + EncodeText(subCodeList[i]) + "</li>";
                        }
                        else
                        {
                            tempCode = tempCode + "<li>";
                            System.Collections.IList _List = StringHelper.GetSubStringList(subCodeList[i].ToString(), '|');
                            for (int j = 0; j < _List.Count; j++)
                            {
                                if (j % 2 == 1)
                                {
                                    tempCode = tempCode + EncodeText(_List[j]) + "</a>";
                                }
                                else
                                {
                                    tempCode = tempCode + " <a href='" + EncodeLink(_List[j]) + "'>";
                                }

                            }
                            tempCode = tempCode + "</li>";
                        }
                    }
                }




                if (!string.IsNullOrEmpty(GetString("MsgType")))
                {
                    MsgType = GetString("MsgType");

                    
                }
                // "0" adds a history.back() link after the list, "1" shows the list alone, and any
                // other or missing value leaves lbMsg unchanged.
                if (MsgType == "0")
                {
                    lbMsg.Text = tempCode + "<li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>";
                }
                else if (MsgType == "1")
                {
                    lbMsg.Text = tempCode;
                }
            }

        }

        /// <summary>
        /// Convert.ToString turns null into an empty string before encoding.
        /// </summary>
        private static string EncodeText(object value)
        {
            return HttpUtility.HtmlEncode(Convert.ToString(value));
        }

        private static string EncodeLink(object value)
        {
            string url = Convert.ToString(value).Trim();
            int colon = url.IndexOf(':');
            if (colon >= 0)
            {
                int end = url.IndexOfAny(new char[] { '/', '?', '#' });
                if ((end < 0 || colon < end)
                    && !url.StartsWith(Uri.UriSchemeHttp + ":", StringComparison.OrdinalIgnoreCase)
                    && !url.StartsWith(Uri.UriSchemeHttps + ":", StringComparison.OrdinalIgnoreCase))
                {
                    url = "#";
                }
            }
            return HttpUtility.HtmlEncode(url);
        }



    }
}
