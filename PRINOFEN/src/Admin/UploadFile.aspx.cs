/*
 * Configures the Flash uploader on the admin upload page after the login check, pointing it at
 * upfile.aspx and passing the admin credentials as arguments.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace PRINOFEN.Web
{
    public partial class Admin_UploadFile : AdminPage
    {
        protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
        protected void Page_Load(object sender, EventArgs e)
        {
            bllAdmin.CheckIsLogin();
            flashUpload.UploadPage = "upfile.aspx";//上传文件处理页
            flashUpload.Args = "adminsign=" + AdminPass +";adminid="+AdminId;//连接Url
            // 1024 × 1024 × 100 = 104,857,600 bytes, a 100 MB cap.
            flashUpload.UploadFileSizeLimit = 1024 * 1024 * 100;
            flashUpload.FileTypeDescription = "*.flv;*.wmv;*.avi;*.swf;*.asf;";
        }
    }
}
