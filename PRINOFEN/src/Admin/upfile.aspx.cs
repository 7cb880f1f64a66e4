/*
 * Receives an image post from the flash uploader and writes a plain-text reply. The request must
 * carry an adminid and adminsign that match an admin; otherwise the response is ended. Only the
 * first posted file is handled. It is checked before saving and again after saving to
 * /UploadFiles/ProImage/<year-month>/. A file that fails the second check is deleted. A file that
 * passes gets the reply "ok|" followed by its virtual path.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using GALVATRA.Pager;
using PRINOFEN.Web;

public partial class Admin_upfile : PRINOFEN.Web.AdminPage
{

    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        //数据验证
        if (bllAdmin.GetModel(UrlOper.GetInt("adminid",0), GetString("adminsign"))==null)
        {
             Response.Write("验证信息有误");
             Response.End();
        }
        // Only Files[0] is used; any other posted files are ignored.
        if (Request.Files.Count > 0)
        {
            HttpPostedFile file = Request.Files[0];
            if (file != null && file.ContentLength > 0)
            {
                // Checks the posted stream before anything touches disk; a rejection is logged
                // with SaveVisitLog(2, 0).
                if (!FileValidation.IsSecureUploadPhoto(file))
                {
                    SaveVisitLog(2, 0);
                    Response.Write("不安全的图片格式，换一张吧。");
                    return;
                }
                try
                {
                    string path = "/UploadFiles/ProImage/";
                    // One folder per month, created on first use.
                    string path1 = path + DateTime.Now.ToString("yyyy-MM");
                    if (!GALVATRA.Common.FileSystemObject.IsExist(UrlOper.GetMapPath(path1), FsoMethod.Folder))
                    {
                        FileSystemObject.Create(UrlOper.GetMapPath(path1), FsoMethod.Folder);

                    }
                    // The extension comes from the client's file name, lowercased, so ".JPG" is
                    // saved as ".jpg".
                    string fileext = Path.GetExtension(file.FileName).ToLower();
                    // An 18-digit timestamp down to ten-thousandths of a second becomes the stored
                    // name; the client's own name is dropped.
                    string newFileName = DateTime.Now.ToString("yyyyMMddHHmmssffff");
                    string filepath = path1 + "/" + newFileName + fileext;
                    file.SaveAs(UrlOper.GetMapPath(filepath));
                    // Second check on the saved file; on failure the file is removed before the
                    // error reply is written.
                    if (FileValidation.IsSecureUpfilePhoto(UrlOper.GetMapPath(filepath)))
                    {
                        string[] imgext = { ".gif", ".png", ".jpeg", ".jpg", ".bmp" };
                        foreach (string ls in imgext)
                        {
                            if (fileext == ls)
                            {
                                int ImageWaterMark = 0;
                                if (ImageWaterMark == 1) //加水印
                                {
                                    if (!FileSystemObject.IsExist(UrlOper.GetMapPath("/Skins/Images/水印.png"), FsoMethod.File))
                                    {
                                        MessageBox.Alert("请检查水印图片是否存在", 1);
                                    }
                                    string newFileNameWater = "syp_" + newFileName + fileext;
                                    string newFilePathWater = UrlOper.GetMapPath("/UploadFiles/ProImage/syp/" + newFileNameWater);
                                    PRINOFEN.Web.GALVATRA_UpLoadFile.AddWaterPic(UrlOper.GetMapPath(filepath), newFilePathWater, UrlOper.GetMapPath("/Skins/Images/水印.png"));
                                    Response.Write("ok|" + newFilePathWater);
                                    break;
                                }
                                break;
                            }
                        }
                        // The reply carries the virtual path, for example
                        // "ok|/UploadFiles/ProImage/<yyyy-MM>/<timestamp>.jpg", which the uploader
                        // reads after the "ok|" prefix.
                        Response.Write("ok|" + filepath);
                    }
                    else
                    {
                        // Deleted before the log entry and the reply, so a rejected file is not
                        // left in the upload folder.
                        File.Delete(UrlOper.GetMapPath(filepath));
                        SaveVisitLog(2, 0);
                        Response.Write("不安全的图片格式，换一张吧。");
                        return;
                    }
                }
                catch (Exception err)
                {
                    MessageBox.SaveLog(err);
                    Response.Write("程序异常，上传未成功。");
                    return;
                }
            }
            else
                Response.Write("请选择上传文件。");

        }
        else
            Response.Write("上传有误。");
    }




}
