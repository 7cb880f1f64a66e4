/*
 * Deletes one uploaded file and reports the result to the parent window through an inline script.
 * The path is cut to start at "/UploadFiles/" and checked by IsInUploadFolder. It is then mapped
 * to a physical path and removed with FileSystemObject.Delete. Any exception, including a rejected
 * path, shows the failure alert.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Pager;
using PRINOFEN.Web;
using GALVATRA.Common;


public partial class Admin_SysSetting_UploadPic_DeleteFile : GALVATRAPage
{
    protected HtmlHead Head1;
    protected Button btdel;
    protected HtmlForm form1;

    public string ImgPath = string.Empty;
    private GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    /// <summary>
    /// This is read on every request, so on postback it holds the raw value again, not the trimmed
    /// one made in Page_Load.
    /// </summary>
    protected string fullname = GALVATRA.Pager.GALVATRAPage.GetString("fullname");

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            // Keeps everything from "/UploadFiles/" onward. For example, "abc/UploadFiles/1/a.jpg"
            // has length 23 and the marker at index 3, so the right 20 characters are kept.
            fullname = GALVATRAPage.Right(fullname, fullname.Length - fullname.IndexOf("/UploadFiles/"));
            ImgPath = fullname;
        }
    }

    protected void btdel_Click(object sender, EventArgs e)
    {
        try
        {
            if (!IsInUploadFolder(fullname))
            {
                throw new ArgumentException("fullname");
            }
            FileSystemObject.Delete(Path.GetFullPath(Server.MapPath(fullname.Substring(fullname.IndexOf("/UploadFiles/")))), FsoMethod.File);
            Response.Write("<script language='javascript'>alert(\"删除成功\"); window.returnVal=\"yes\";window.parent.hidePopWin(true);</script>");
        }
        catch
        {
            Response.Write("<script language='javascript'>alert(\"删除失败\"); window.returnVal=\"no\";window.parent.hidePopWin(true);</script>");
        }
    }

    private bool IsInUploadFolder(string path)
    {
        if (string.IsNullOrEmpty(path))
            return false;
        int index = path.IndexOf("/UploadFiles/");
        if (index < 0)
            return false;
        // Backslashes become slashes first, so a ".." segment behind either separator is rejected,
        // even when padded with spaces.
        foreach (string segment in path.Replace('\\', '/').Split('/'))
        {
            if (segment.Trim() == "..")
                return false;
        }
        string root = Path.GetFullPath(Server.MapPath("/UploadFiles/"));
        string target = Path.GetFullPath(Server.MapPath(path.Substring(index)));
        // Both paths are mapped to full physical paths, so the prefix test compares real
        // locations, ignoring case.
        return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }
}
