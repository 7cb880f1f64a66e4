/*
 * Exercises the admin area through one running site that the "Site" collection shares. The first
 * test builds a role with read and edit rights on the admin-user pages, creates an admin with that
 * role and logs in as it. It then checks which pages that admin may open and which actions it is
 * refused, and changes and deletes the account as the main admin. The second test creates, renames
 * and deletes a front member role, and edits a member in that role. A role with members cannot be
 * deleted until its member is gone.
 */
using GALVATRA.Common;
using Xunit;

namespace PRINOFEN.Tests
{
    /// <summary>Admin users, roles and permissions; front members and member roles.</summary>
    [Collection("Site")]
    public class AdminUsersTests
    {
        /// <summary>
        /// Posted field names are this prefix plus the control ID, as Web Forms names controls
        /// inside the master page's content placeholder.
        /// </summary>
        private const string P = "ctl00$ContentPlaceHolder1$";
        private readonly Site site;

        /// <summary>
        /// xUnit passes in the single Site fixture of the "Site" collection, so every class in it
        /// writes to the same database and uses names of its own.
        /// </summary>
        public AdminUsersTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void NewAdminReachesOnlyWhatItsRoleAllows()
        {
            Browser admin = site.Browser(admin: true);
            // PostBack reads the page's hidden fields first and then posts. The outcome is read
            // from the redirect's Location: Flag=1 means done and Flag=0 means refused.
            Assert.Contains("Flag=1", admin.PostBack("/Admin/SysSetting/AdminUser/RoleManger.aspx?CMD=New", P + "RoleName_Input", "ListOnly", P + "Button1", "x").Location);
            string role = site.Scalar("SELECT ID FROM AdminRoles WHERE RoleName='ListOnly'");
            // read (2) and edit (8) ticked for the admin-user pages: the grid stores their sum
            Assert.Contains("Flag=1", admin.PostBack("/Admin/SysSetting/AdminUser/AdminPremissionManger.aspx?CMD=Edit&RoleId=" + role, "PageCodelj0024", "2,8", "PageCodelj0020", "2", "PageCodelj0013", "2", P + "Button1", "x").Location);
            Assert.Contains("RoleName_Txt\">ListOnly<", admin.Get("/Admin/SysSetting/AdminUser/AdminPremissionManger.aspx?CMD=Edit&RoleId=" + role).Body);
            // The posted "2,8" is stored as 2 + 8 = 10. The other two codes were posted as 2 only.
            Assert.Equal("10", site.Scalar("SELECT PValue FROM AdminPremission WHERE RoleID=@p0 AND PageCode='lj0024'", role));
            // The permission list marks a granted right with the ok.gif image.
            Assert.Contains("ok.gif", admin.Get("/Admin/SysSetting/AdminUser/AdminPremissionManger.aspx?CMD=List&RoleId=" + role).Body);

            Assert.Contains("Flag=1", admin.PostBack("/Admin/SysSetting/AdminUser/AddAdminUser.aspx", P + "UserName_Input", "editor", P + "PassWord_Input1", "s3cret", P + "PassWord_Input2", "s3cret", P + "drRole", role, P + "Button1", "x").Location);
            string id = site.Scalar("SELECT ID FROM Admin WHERE UserName='editor'");
            string hash = site.Scalar("SELECT PassWord FROM Admin WHERE ID=@p0", id);
            Assert.Equal(DESEncrypt.Encrypt("s3cret", 1), hash); // as Login hashes the password it is given
            Assert.Equal(role, site.Scalar("SELECT RoleId FROM Admin WHERE ID=@p0", id));

            Browser editor = site.Browser();
            // Sets the admin cookie directly with the stored hash and the new role, without
            // posting the login form, so every request below runs with that role's rights.
            editor.AdminLogin(int.Parse(id), "editor", hash, int.Parse(role));
            Response list = editor.Get("/Admin/SysSetting/AdminUser/AdminUser.aspx");
            Assert.Equal(200, list.Status);
            Assert.Contains("editor", list.Body);
            Assert.Equal(200, editor.Get("/Admin/SysSetting/AdminUser/AdminUserManger.aspx?CMD=Edit&AdminId=" + id).Status);
            // Pages outside the granted codes answer even a plain GET with a Flag=0 redirect.
            Assert.Contains("Flag=0", editor.Get("/Admin/SysSetting/AdminUser/AddAdminUser.aspx").Location);
            Assert.Contains("Flag=0", editor.Get("/Admin/SysSetting/AdminUser/AdminRoleList.aspx").Location);
            // an admin may not delete itself
            Assert.Contains("Flag=0", editor.PostBack("/Admin/SysSetting/AdminUser/AdminUser.aspx", "CheckBox", id, P + "Button2", "x").Location);
            // the about list is only read: its delete button is refused
            string about = site.Insert("INSERT INTO Abouts (Title) VALUES ('ReadOnlyAbout')");
            Assert.Contains("Flag=0", editor.PostBack("/Admin/zh/Abouts/AdminAbouts.aspx", "CheckBox", about, P + "Button2", "x").Location);
            // The row still exists after the refused delete.
            Assert.Equal(about, site.Scalar("SELECT ID FROM Abouts WHERE ID=@p0", about));
            // nor its sort, nor the product list's copy to English
            Assert.Contains("Flag=0", editor.PostBack("/Admin/zh/Abouts/AdminAbouts.aspx", P + "OrderByListItems", about, P + "Button1", "x").Location);
            string product = site.Insert("INSERT INTO Products (ProShortName, ProClassId) VALUES ('ReadOnlyPro', 0)");
            Assert.Contains("Flag=0", editor.PostBack("/Admin/zh/Products/Pro.aspx", "CheckBox", product, P + "Button3", "x").Location);
            // No English row exists, so the copy did not run.
            Assert.Null(site.Scalar("SELECT ID FROM EnProducts WHERE EnProShortName='ReadOnlyPro'"));
            site.Query("DELETE FROM Products WHERE ID=@p0", product); // the home page's product list can't render this bare row

            // A wrong old password is refused, so the stored hash stays the one checked above.
            Assert.Contains("Flag=0", admin.PostBack("/Admin/SysSetting/AdminUser/AdminUserManger.aspx?CMD=Edit&AdminId=" + id, P + "PassWord_Old", "wrong", P + "PassWord_New1", "n", P + "PassWord_New2", "n", P + "Button1", "x").Location);
            Assert.Contains("Flag=1", admin.PostBack("/Admin/SysSetting/AdminUser/AdminUserManger.aspx?CMD=Edit&AdminId=" + id, P + "PassWord_Old", "s3cret", P + "PassWord_New1", "n", P + "PassWord_New2", "n", P + "Button1", "x").Location);
            Assert.Equal(DESEncrypt.Encrypt("n", 1), site.Scalar("SELECT PassWord FROM Admin WHERE ID=@p0", id));
            // The main admin (ID 1) is not the account being deleted, so the self-delete rule does
            // not apply here.
            Assert.Contains("Flag=1", admin.PostBack("/Admin/SysSetting/AdminUser/AdminUser.aspx", "CheckBox", id, P + "Button2", "x").Location);
            // Scalar returns null when the query finds no row.
            Assert.Null(site.Scalar("SELECT ID FROM Admin WHERE ID=@p0", id));
        }

        [Fact]
        public void MemberRoleAndMemberAreEditedAndDeleted()
        {
            Browser admin = site.Browser(admin: true);
            const string form = "/Admin/SysSetting/FontUser/FontRolesManger.aspx";
            // "on" is what a browser sends for a ticked checkbox.
            Assert.Contains("Flag=1", admin.PostBack(form + "?CMD=New", P + "RoleName_Input", "Gold", P + "RoleDiscp_Input", "g", P + "isdef", "on", P + "Button1", "x").Location);
            string role = site.Scalar("SELECT ID FROM Roles WHERE RoleName='Gold'");
            Assert.Contains("Gold", admin.Get("/Admin/SysSetting/FontUser/FontRoleList.aspx").Body);
            Assert.Contains("Flag=1", admin.PostBack(form + "?CMD=Edit&RoleId=" + role, P + "RoleName_Input", "Silver", P + "Button1", "x").Location);
            Assert.Equal("Silver", site.Scalar("SELECT RoleName FROM Roles WHERE ID=@p0", role));

            // members sign up on the front; no admin page adds one
            site.Query("INSERT INTO Users (UserName, RoleId, Sex, LockUser) VALUES ('bob', @p0, '1', 0)", role);
            string user = site.Scalar("SELECT ID FROM Users WHERE UserName='bob'");
            Response list = admin.Get("/Admin/SysSetting/FontUser/FontUserList.aspx");
            Assert.Contains("bob", list.Body);
            // The member list shows the role's current name, not just its ID.
            Assert.Contains("Silver", list.Body);
            Assert.Contains("Flag=1", admin.PostBack("/Admin/SysSetting/FontUser/FontUserManger.aspx?CMD=Edit&UserId=" + user, P + "Email_Input", "bob@example.org", P + "Button2", "x").Location);
            Assert.Equal("bob@example.org", site.Scalar("SELECT Email FROM Users WHERE ID=@p0", user));

            // Browser.Get first appends the DelToken read from the upload page, so this delete is
            // refused only because the role still has a member.
            Assert.Contains("Flag=0", admin.Get(form + "?CMD=Delete&RoleId=" + role).Location); // role still has members
            Assert.Contains("Flag=1", admin.PostBack("/Admin/SysSetting/FontUser/FontUserList.aspx", "CheckBox", user, P + "Button2", "x").Location);
            // After the member is deleted, the same delete link succeeds.
            Assert.Contains("Flag=1", admin.Get(form + "?CMD=Delete&RoleId=" + role).Location);
            Assert.Null(site.Scalar("SELECT ID FROM Users WHERE ID=@p0", user));
            Assert.Null(site.Scalar("SELECT ID FROM Roles WHERE ID=@p0", role));
        }
    }
}
