/*
 * Sets up the flash upload control so that each file is posted to upfile.aspx together with the
 * current admin's sign and ID, which upfile.aspx looks up before it saves anything.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using PRINOFEN.Web;

public partial class Admin_UploadPic1 : PRINOFEN.Web.AdminPage
{
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        this.bllAdmin.CheckIsLogin();
        this.flashUpload.UploadPage = "upfile.aspx"; 
        // upfile.aspx reads these two values as adminsign and adminid and rejects the request when
        // no admin matches them.
        this.flashUpload.Args = "adminsign=" + base.AdminPass + ";adminid=" + base.AdminId;
        // 100 × 1024 × 1024 = 104,857,600 bytes.
        this.flashUpload.UploadFileSizeLimit = 100 * 1024 * 1024;//100MB
        this.flashUpload.FileTypeDescription = "*.jpg;*.png;*.gif;*.jpge;";//允许上传的文件类型
    }
}
