/*
 * Lists the files and folders under /UploadFiles/ProImage for browsing images, one folder level at
 * a time. Page_Load reads the Fold query value on every request and clears it unless it resolves
 * inside the image folder. BindData lists that folder into a sorted DataView, binds the grid and
 * builds the link to the parent folder. While each row binds, RowDataBound reads the same DataView
 * to turn folders into navigation links and images into preview and delete links.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using GALVATRA.Pager;

public partial class Admin_SysSetting_UploadPic_Default : GALVATRAPage
{
    PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    /// <summary>
    /// The folder path relative to /UploadFiles/ProImage, without leading or trailing slash; empty
    /// means the root.
    /// </summary>
    private string Fold = string.Empty;
    protected void Page_Load(object sender, System.EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        Fold = GetString("Fold");
        // Checked on postbacks too, because BindData and RowDataBound both build paths from Fold.
        if (!Utils.StrIsNullOrEmpty(Fold) && !IsInsideImageFolder(Fold))
        {
            Fold = string.Empty;
        }
        if (!this.Page.IsPostBack)
        {
            lblCurrentPath.Text = "/UploadFiles/ProImage";
            BindData();
        }
    }

    /// <summary>
    /// Returns true only when Fold resolves to the base folder itself or to a folder under it. Any
    /// exception from path mapping or GetFullPath gives false.
    /// </summary>
    private static bool IsInsideImageFolder(string fold)
    {
        try
        {
            char sep = System.IO.Path.DirectorySeparatorChar;
            // A separator is appended to both paths so that a sibling such as ProImage2 does not
            // pass the prefix test against ProImage.
            string basePath = System.IO.Path.GetFullPath(GALVATRA.Common.UrlOper.GetMapPath("/UploadFiles/ProImage")).TrimEnd(sep) + sep;
            string fullPath = System.IO.Path.GetFullPath(GALVATRA.Common.UrlOper.GetMapPath("/UploadFiles/ProImage/" + fold)).TrimEnd(sep) + sep;
            // For example, Fold "a/b" maps to ...\ProImage\a\b\, which starts with ...\ProImage\,
            // while Fold ".." resolves to the parent folder and fails the test.
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Sets upLink to empty at the root; otherwise it cuts the parent segment out of CurrentPath
    /// and links back with it as Fold.
    /// </summary>
    public void GetUpLink(string CurrentPath)
    {
        if (CurrentPath == "/UploadFiles/ProImage")
            upLink.Text = "";
        else
        {
            // 22, the length of "/UploadFiles/ProImage/"; the Mid call measures from this offset
            // up to the last slash.
            int start = "/UploadFiles/ProImage/".Length;
            int end = CurrentPath.LastIndexOf("/");
            // A result of exactly "/" is treated as the root and links with an empty Fold.
            string n = GALVATRAPage.Mid(CurrentPath, start-1, end + 2 - start);
            if (n == "/")
            {
                upLink.Text = "<a href=\"?Fold=\">返回上层目录</a>";
            }
            else
            {

                upLink.Text = "<a href=\"?Fold=" + n + "\">返回上层目录</a>";
            }
        }
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if (e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate)
            {
                // The cast works only when BindData set DataSource in the same request, which
                // holds because the grid is bound only from BindData.
                DataView v = (DataView)GridView1.DataSource;
                string Type = v[e.Row.RowIndex]["Type"].ToString();
                string FileName = string.Empty;
                // Rows with Type "1" become links that reopen this page with the row's FullName as
                // Fold.
                if (Type == "1")
                {
                    FileName = ((LinkButton)e.Row.Cells[1].FindControl("LinkButton1")).Text;
                    FileName = "<a href=\"?Fold=" + v[e.Row.RowIndex]["FullName"].ToString() + "\"><img src=\"images/file/folder.gif\" style=\"border:none; vertical-align:middle;\" />" + FileName + "</a>";
                    ((LinkButton)e.Row.Cells[1].FindControl("LinkButton1")).Text = FileName;
                }
                else
                {
                    FileName = ((LinkButton)e.Row.Cells[1].FindControl("LinkButton1")).Text;
                    // A slash is added only for a non-empty Fold, so root files get
                    // "/UploadFiles/ProImage/name" with no double slash.
                    string FoldPath = Fold;
                    if (!Utils.StrIsNullOrEmpty(FoldPath))
                    {
                        FoldPath += "/";
                    }
                    string AllowImgExtensions = "jpg|gif|png";
                    string fileext = Utils.GetFileExtName(FileName);
                    // The extension is looked up inside the string "jpg|gif|png"; matches get a
                    // preview link and a delete icon, which passes the file's mapped disk path
                    // with backslashes turned into slashes to ShowDepartID.
                    if (AllowImgExtensions.IndexOf(fileext) != -1)
                        ((LinkButton)e.Row.Cells[1].FindControl("LinkButton1")).Text = Utils.GetShowExtension(Utils.GetFileExtName(FileName), "/Admin/SysSetting/UploadPic/", "style=\"border:none; vertical-align:middle;\"") + FileName
                            + " <a href=\"/UploadFiles/ProImage/" + FoldPath + FileName + "\" target=\"_blank\" alt=\"查看图片\" class=\"preview\"><img src=\"images/ico/icon-viewpic.gif\" style=\"border:none; vertical-align:middle; \" /></a>"
                           + "  <img src=\"images/ico/delete.gif\" style=\"border:none;  vertical-align:middle;  cursor: hand;\" alt=\"删除文件\" onclick=\"javascript:ShowDepartID('" + StringHelper.GetReplace(GALVATRA.Common.UrlOper.GetMapPath( "/UploadFiles/ProImage/" + FoldPath + FileName),@"\","/")+"')\"/>";
                    else
                        ((LinkButton)e.Row.Cells[1].FindControl("LinkButton1")).Text = Utils.GetShowExtension(Utils.GetFileExtName(FileName), "/Admin/SysSetting/UploadPic/", "style=\"border:none; vertical-align:middle;\"") + FileName;
                }
            }
        }
    }

    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Any grid command just rebinds, which also gives RowDataBound its DataView again.
        BindData();
    }
    private void BindData()
    {
        DataView dv = null;
        if (Utils.StrIsNullOrEmpty(Fold))
        {
            // At the root the label keeps the value set on first load; a postback gets it back
            // from view state.
            dv = new DataView(GALVATRA.Common.FileSystemObject.ListFolder("/UploadFiles/ProImage", "/UploadFiles/ProImage"));
        }
        else
        {
            lblCurrentPath.Text = "/UploadFiles/ProImage/" + Fold;
            dv = new DataView(GALVATRA.Common.FileSystemObject.ListFolder("/UploadFiles/ProImage/" + Fold, "/UploadFiles/ProImage/" + Fold));
        }
        GetUpLink(lblCurrentPath.Text);
        // Sorts on Type descending and then newest first, so all rows with the same Type are
        // listed together.
        dv.Sort = "Type desc, CreationDate desc";
        GridView1.DataSource = dv;
        GridView1.DataBind();
    }
}
