/*
 * Checks the admin upload endpoints and the uploaded-file browser by posting real multipart forms
 * with the admin cookie. The picture popup needs the page's view state before its button event
 * fires. It then returns the saved path in a script and also writes a thumbnail. The signed upfile
 * endpoint accepts a file only with the sign and admin ID the popup puts in its form action. It
 * answers "ok|" plus the site path, under a folder named for the current year and month. The
 * browser test writes a file straight into that month folder, finds it in the listing, and deletes
 * it. The same delete page is shown to refuse paths outside UploadFiles.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace PRINOFEN.Tests
{
    /// <summary>Picture and file uploads, the uploaded-image browser and delete.</summary>
    [Collection("Site")]
    public class AdminUploadsTests
    {
        private readonly Site site;
        private readonly Browser admin;

        public AdminUploadsTests(Site site)
        {
            this.site = site;
            admin = site.Browser(admin: true);
        }

        /// <summary>A 2x2 PNG.</summary>
        private static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAIAAAACCAIAAAD91JpzAAAAEElEQVR4nGM4YWQERAwQCgAjNgSxRnwWMwAAAABJRU5ErkJggg==");

        /// <summary>Posts a multipart form with one file, as the browser does, with the admin cookie.</summary>
        private string Upload(string path, string fileField, string fileName, byte[] bytes, params string[] nameValues)
        {
            MultipartFormDataContent form = new MultipartFormDataContent();
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
                form.Add(new StringContent(nameValues[i + 1]), nameValues[i]);
            ByteArrayContent file = new ByteArrayContent(bytes);
            file.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("image/png");
            form.Add(file, fileField, fileName);
            // Only the response body is returned; status and redirect are not checked.
            return admin.Post(path, form).Body;
        }

        [Fact]
        public void PicturePopupSavesThePictureAndItsThumbnailAndHandsThePathBack()
        {
            // The __VIEWSTATE value is taken from the popup's GET. Without it in the postback the
            // page would not raise the UpPicBt click.
            string viewState = Regex.Match(admin.Get("/Admin/UploadPic.aspx?Type=pro").Body, "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value;
            string body = Upload("/Admin/UploadPic.aspx?Type=pro", "UpPic", "t.png", Png, "__VIEWSTATE", viewState, "UpPicBt", "x");
            // The page answers with a script that sets window.returnVal to the saved path under
            // /UploadFiles/ProImage/ and closes the popup. The file name is captured for the disk
            // checks.
            Match m = Regex.Match(body, "window.returnVal='/UploadFiles/ProImage/([^']+)';window.parent.hidePopWin\\(true\\)");
            Assert.True(m.Success, body);
            Assert.True(File.Exists(Path.Combine(site.Root, "UploadFiles/ProImage", m.Groups[1].Value)));
            // The thumbnail goes into the s subfolder with an s_ prefix on the same name.
            Assert.True(File.Exists(Path.Combine(site.Root, "UploadFiles/ProImage/s", "s_" + m.Groups[1].Value)));
        }

        [Fact]
        public void UpfileSavesForTheSignedAdminOnly()
        {
            string popup = admin.Get("/Admin/UploadPic1.aspx").Body;
            // The popup's form action carries the sign and admin ID; the direct upload below
            // reuses exactly those values.
            Assert.Contains("action=\"upfile.aspx?adminsign=21232f297a57a5a743894a0e4a801fc3&amp;adminid=1\"", popup);
            string ok = Upload("/Admin/upfile.aspx?adminsign=21232f297a57a5a743894a0e4a801fc3&adminid=1", "Filedata", "u.png", Png);
            // The reply is "ok|" plus a site path in a yyyy-MM folder. Substring(3) drops the
            // "ok|" so the path can be joined to site.Root.
            Assert.StartsWith("ok|/UploadFiles/ProImage/" + DateTime.Now.ToString("yyyy-MM") + "/", ok);
            Assert.True(File.Exists(site.Root + ok.Substring(3)));
            Assert.Equal("验证信息有误", Upload("/Admin/upfile.aspx?adminsign=wrong&adminid=1", "Filedata", "u.png", Png));
            // A .png name whose bytes are not an image is refused with its own message, separate
            // from the sign check.
            Assert.Equal("不安全的图片格式，换一张吧。", Upload("/Admin/upfile.aspx?adminsign=21232f297a57a5a743894a0e4a801fc3&adminid=1", "Filedata", "u.png", new byte[] { 60, 37, 32, 37, 62 }));
            // Video and download files pass; the pictures' header check is for picture extensions.
            string video = Upload("/Admin/upfile.aspx?adminsign=21232f297a57a5a743894a0e4a801fc3&adminid=1", "Filedata", "v.flv", new byte[] { 70, 76, 86, 1 });
            Assert.Matches(@"^ok\|/UploadFiles/ProImage/.+\.flv$", video);
            // The stored video can be fetched back from the site path that was returned.
            Assert.Equal(200, admin.Get(video.Substring(3)).Status);
        }

        [Fact]
        public void BrowserListsAFileAndDeleteRemovesOnlyFilesUnderUploadFiles()
        {
            string month = DateTime.Now.ToString("yyyy-MM");
            string dir = Path.Combine(site.Root, "UploadFiles/ProImage", month);
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "browse.png");
            File.WriteAllBytes(file, Png);
            // The browser's root listing links each month folder through ?Fold=.
            Assert.Contains("?Fold=" + month + "\"", admin.Get("/Admin/SysSetting/UploadPic/Default.aspx").Body);
            string fullName = file.Replace('\\', '/');
            // The folder listing names each file by its full disk path with forward slashes, and
            // that same string is what the delete page takes.
            Assert.Contains("ShowDepartID('" + fullName + "')", admin.Get("/Admin/SysSetting/UploadPic/Default.aspx?Fold=" + month).Body);

            string keep = Path.Combine(site.Root, "App_Data/keep.txt");
            File.WriteAllText(keep, "x");
            // Both a plain App_Data path and one that climbs out of UploadFiles with ".." are
            // refused with 删除失败, and keep.txt survives.
            foreach (string outside in new[] { keep, site.Root + "/UploadFiles/../App_Data/keep.txt" })
                Assert.Contains("删除失败", admin.PostBack("/Admin/SysSetting/UploadPic/DeleteFile.aspx?fullname=" + Uri.EscapeDataString(outside), "btdel", "x").Body);
            Assert.True(File.Exists(keep));
            // A path inside UploadFiles is deleted, and the page returns "yes" through
            // window.returnVal.
            Assert.Contains("window.returnVal=\"yes\"", admin.PostBack("/Admin/SysSetting/UploadPic/DeleteFile.aspx?fullname=" + Uri.EscapeDataString(fullName), "btdel", "x").Body);
            Assert.False(File.Exists(file));
        }
    }
}
