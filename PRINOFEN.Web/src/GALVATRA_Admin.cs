/*
 * Manages administrator accounts for the back office: it loads them from the Admin table, records
 * a login in the "Admin" cookie, and checks on each page that the cookie still names a valid
 * account with the needed permission. SetLoginState writes the user name and password into the
 * cookie, each URL-encoded and then encrypted. GetLoginModel undoes those two steps in reverse
 * order and looks the pair up again, so a cookie only counts while its password still matches the
 * stored row. CheckIsLogin(PowerGroupStr, num) builds on that lookup, checks the delete token when
 * the request is a delete, and then tests the role's permission value against the requested
 * action.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Model;
using GALVATRA.Config;
using GALVATRA.Common;
using GALVATRA.Pager;
using MySoft.Data;
using GALVATRA.Caches;


namespace PRINOFEN.Web
{
    /// <summary>
    /// Holds no state of its own, so every method reads the cookie or the database each time it is
    /// called.
    /// </summary>
    public class GALVATRA_Admin
    {
        ///<summary>
        /// 根据系统编号返回实体类
        ///</summary>
        /// <param name="adminId"></param>
        ///<return></return>
        public Admin GetModel(int adminId)
        {
            // Callers such as CheckIsLogin treat a null result as meaning no Admin row has this
            // ID.
            return DbSession.Default.From<Admin>().Where(Admin._.ID == adminId).ToSingle();
        }
        ///<summary>
        /// 根据用户名和密码验证用户
        ///</summary>
        /// <param name="UserName"></param>
        /// <param name="PassWord"></param>
        ///<return></return>
        public Admin GetModel(string UserName,string PassWord)
        {
            // Both fields must match. GetLoginModel passes the decoded cookie values straight in,
            // so a changed password makes an older cookie fail this lookup.
            return DbSession.Default.From<Admin>().Where(Admin._.UserName==UserName && Admin._.PassWord==PassWord).ToSingle();
           
        }
        public Admin GetModel(int AdminId, string PassWord)
        {
            // Does the same pair check as the user name overload, but keyed by ID.
            return DbSession.Default.From<Admin>().Where(Admin._.ID == AdminId && Admin._.PassWord == PassWord).ToSingle();
        }
        /// <summary>
        /// 设置用户的Cookie
        /// </summary>
        /// <param name="model"></param>
        public void SetLoginState(Admin model)
        {
            // Stores four values: Id, Admin, AdminFlag and AdminPass. Admin holds the user name
            // and AdminPass the password, each URL-encoded and then encrypted. AdminFlag holds the
            // role id. GetLoginModel reads only Admin and AdminPass.
            GALVATRA.Caches.CookieHelper.AddCookie(new HttpCookie(GALVATRA.Config.BaseConfigs.CookieKey("Admin")) { Values = { { "Id", model.ID.ToString() }, { "Admin", GALVATRA.Pager.GALVATRAPage.Encrypt(GALVATRA.Common.DataSecurity.UrlEncodes(model.UserName)) }, { "AdminFlag", model.RoleId.ToString() }, { "AdminPass", GALVATRA.Pager.GALVATRAPage.Encrypt(GALVATRA.Common.DataSecurity.UrlEncodes(model.PassWord)) } } });
        }
        /// <summary>
        /// 清除Cookie
        /// </summary>
        public void ClearCookie()
        {
            // Passes a time one day in the past with the "Admin" key.
            GALVATRA.Caches.CookieHelper.SetCookie1("Admin", System.DateTime.Now.AddDays(-1));
        }
        /// <summary>
        /// 管理员列表
        /// </summary>
        /// <returns></returns>
        public SourceList<Admin> GetList()
        {
            // Orders by descending ID, so the highest IDs come first.
            return DbSession.Default.From<Admin>().OrderBy(Admin._.ID.Desc).ToList();
        }
        /// <summary>
        /// 验证当前用户是否登录
        /// </summary>
        public void CheckIsLogin()
        {
            // The first test only looks at whether the cookie exists. Whether its contents still
            // match an account is checked separately below.
            if (null == CookieHelper.GetCookies("Admin"))
            {
                MessageBox.JsExe("登录过期或者未登录", BaseConfigs.InstallDir + "Login/Login.aspx",1);
                // This return only leaves this method. The overload that takes a permission group
                // calls GetLoginModel again for that reason.
                return;
            }
            else
            {
                // The cookie is present, but its user name and password no longer match a row, for
                // example after the password was changed.
                if (null == GetLoginModel())
                {
                    MessageBox.JsExe("登录错误，返回重新登录", BaseConfigs.InstallDir + "Login/Login.aspx",1);
                }
            }
        }
        /// <summary>
        /// 返回登录用户信息
        /// </summary>
        /// <returns></returns>
        public Admin GetLoginModel()
        {
            // Reverses SetLoginState: decrypts first, then URL-decodes, the opposite of the order
            // used when writing.
            string Admin = DataSecurity.UrlDecodes(GALVATRAPage.Decrypt(CookieHelper.GetCookie("Admin", "Admin")));
            string PassWord = DataSecurity.UrlDecodes(GALVATRAPage.Decrypt(CookieHelper.GetCookie("Admin", "AdminPass")));
            // Returns null when the pair no longer matches a row.
            return GetModel(Admin, PassWord);
        }
        /// <summary>
        /// The token DelData adds to a delete link. It is made from the login cookie, which a page
        /// on another site can't read.
        /// </summary>
        public string DelToken()
        {
            // Hashes the raw, still-encrypted AdminPass text, or an empty string if it is absent.
            // The token therefore changes whenever the cookie's password value changes.
            return DESEncrypt.MD5(CookieHelper.GetCookie("Admin", "AdminPass") ?? string.Empty);
        }
        public int Delete(string Id)
        {
            // Takes a comma-separated list, so "3,7" becomes ["3","7"] and one call removes both
            // rows.
            string[] Ids = StringHelper.SplitString(Id, ",");
            // Returns whatever count DbSession's Delete reports.
            return DbSession.Default.Delete<Admin>(Admin._.ID.In(Ids));
        }
        public void CheckIsLogin(string PowerGroupStr,int num)
        {
            CheckIsLogin();
            // A null here means the cookie no longer matches an account. Checking it again covers
            // the case where CheckIsLogin returned after its message.
            Admin loginModel = GetLoginModel();
            if (null == loginModel)
            {
                BasicPage.AdminMsg(0, "你无权访问该页");
                return;
            }
            // A delete runs from a GET link, so it must carry the token that DelData adds.
            if (GALVATRAPage.GetString("CMD") == "Delete" && GALVATRAPage.GetString("Token") != DelToken())
            {
                BasicPage.AdminMsg(0, "你无权访问该页");
                return;
            }
            // The role id taken from the database row, not the AdminFlag cookie value, selects the
            // permission row.
            int _key = TypeCon.StrToInt(loginModel.RoleId.ToString());
            GALVATRA_AdminPremission Bll = new GALVATRA_AdminPremission();
            // The lookup is by permission group and role. Null means this role has no row for the
            // group, which leads to the message in the else branch.
            AdminPremission model = Bll.GetModel(PowerGroupStr, _key);
            if (null != model)
            {
                // A num value that matches no case shows no message.
                switch (num)
                {
                    case (int)ActionPower.AddAction:
                        // Each case accepts exactly eight PValue members: the action alone and
                        // each combination of it with the other three actions. For example, num =
                        // ReadAction passes with Add_And_ReadAction but fails with
                        // Add_And_ModifyAction.
                        if (model.PValue == (int)ActionPower.AddAction || model.PValue == (int)ActionPower.Add_And_ModifyAction || model.PValue == (int)ActionPower.Add_And_ReadAction || model.PValue == (int)ActionPower.Add_And_ModifyAction_And_ReadAction || model.PValue == (int)ActionPower.Add_And_OtherAction || model.PValue == (int)ActionPower.Add_And_ModifyAction_And_OtherAction || model.PValue == (int)ActionPower.Add_And_ReadAction_And_OtherAction || model.PValue == (int)ActionPower.Add_And_ModifyAction_And_ReadAction_And_OtherAction)
                        {
                        }
                        else
                        {
                            BasicPage.AdminMsg(0, "你无权访问该页");
                        }
                        break;
                    case (int)ActionPower.ModifyAction:
                        if (model.PValue == (int)ActionPower.ModifyAction || model.PValue == (int)ActionPower.Add_And_ModifyAction || model.PValue == (int)ActionPower.ModifyAction_And_ReadAction || model.PValue == (int)ActionPower.Add_And_ModifyAction_And_ReadAction || model.PValue == (int)ActionPower.ModifyAction_And_OtherAction || model.PValue == (int)ActionPower.Add_And_ModifyAction_And_OtherAction || model.PValue == (int)ActionPower.ModifyAction_And_ReadAction_And_OtherAction || model.PValue == (int)ActionPower.Add_And_ModifyAction_And_ReadAction_And_OtherAction)
                        {
                        }
                        else
                        {
                            BasicPage.AdminMsg(0, "你无权访问该页");
                        }
                        break;
                    case (int)ActionPower.ReadAction:
                        if (model.PValue == (int)ActionPower.ReadAction || model.PValue == (int)ActionPower.Add_And_ReadAction || model.PValue == (int)ActionPower.ModifyAction_And_ReadAction || model.PValue == (int)ActionPower.Add_And_ModifyAction_And_ReadAction || model.PValue == (int)ActionPower.ReadAction_And_OtherAction || model.PValue == (int)ActionPower.Add_And_ReadAction_And_OtherAction || model.PValue == (int)ActionPower.ModifyAction_And_ReadAction_And_OtherAction || model.PValue == (int)ActionPower.Add_And_ModifyAction_And_ReadAction_And_OtherAction)
                        {
                        }
                        else
                        {
                            BasicPage.AdminMsg(0, "你无权访问该页");
                        }
                        break;
                    case (int)ActionPower.OtherAction:
                        if (model.PValue == (int)ActionPower.OtherAction || model.PValue == (int)ActionPower.Add_And_OtherAction || model.PValue == (int)ActionPower.ModifyAction_And_OtherAction || model.PValue == (int)ActionPower.Add_And_ModifyAction_And_OtherAction || model.PValue == (int)ActionPower.ReadAction_And_OtherAction || model.PValue == (int)ActionPower.Add_And_ReadAction_And_OtherAction || model.PValue == (int)ActionPower.ModifyAction_And_ReadAction_And_OtherAction || model.PValue == (int)ActionPower.Add_And_ModifyAction_And_ReadAction_And_OtherAction)
                        {
                        }
                        else
                        {
                            BasicPage.AdminMsg(0, "你无权访问该页");
                        }
                        break;
                }
            }
            else
            {
                // Shown when the role has no permission row for PowerGroupStr at all.
                BasicPage.AdminMsg(0, "你无权访问该页");
            }
        }
    }
}
