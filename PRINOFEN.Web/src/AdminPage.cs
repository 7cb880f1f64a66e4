/*
 * Reads the administrator's identity from the "Admin" cookie when the page object is built, and
 * decides from sci.Lanuage whether menu sections are hidden. Derived pages can use AdminId,
 * AdminUser and AdminPass right after construction. Without the cookie these keep 0 and empty
 * strings.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Config;
using GALVATRA.Common;
using GALVATRA.Caches;
using GALVATRA.Pager;
using GALVATRA.Model;

namespace PRINOFEN.Web
{
    public class AdminPage : BasicPage
    {
        /// <summary>
        /// 管理员编号
        /// </summary>
        public int AdminId = 0;
        /// <summary>
        /// 管理员名称
        /// </summary>
        public string AdminUser = string.Empty;
        /// <summary>
        /// 管理员密码
        /// </summary>
        public string AdminPass = string.Empty;
        private GALVATRA_Admin admin = new GALVATRA_Admin();
        /// <summary>
        /// 构造函数
        /// </summary>
        public AdminPage()
        {
            // Values are read only when the cookie exists, so a request without it leaves the
            // defaults in place.
            if (CookieHelper.GetCookies("Admin") != null)
            {
                AdminId = TypeCon.StrToInt(CookieHelper.GetCookie("Admin", "Id"));
                // Name and password go through Decrypt first and are URL-decoded afterwards.
                AdminUser = DataSecurity.UrlDecodes(Decrypt(CookieHelper.GetCookie("Admin", "Admin")));
                AdminPass = DataSecurity.UrlDecodes(Decrypt(CookieHelper.GetCookie("Admin", "AdminPass")));
            }
        }
        /// <summary>
        /// 是否显示菜单栏
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public string showorhidd(int i)
        {
            // Returns an inline CSS value. For i 1 the section is hidden unless sci.Lanuage
            // contains "2", and for i 2 unless it contains "4". With "2" alone, 1 gives an empty
            // string and 2 gives "display:none;". Any other i gives an empty string.
            switch (i)
            {
                case 1:
                    if (sci.Lanuage.IndexOf("2") == -1)
                    {
                        return "display:none;";
                    }
                    break;
                case 2:
                    if (sci.Lanuage.IndexOf("4") == -1)
                    {
                        return "display:none;";
                    }
                    break;
            }
            return string.Empty;
        }
    }
}
