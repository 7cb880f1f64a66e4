/*
 * Uploads a picture from an admin popup, cutting it to a thumbnail size taken from the query
 * string or the site's size settings. It then hands the uploaded image's URL back to the opening
 * window through script.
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

namespace PRINOFEN.Web
{
    public partial class Admin_UploadPic : AdminPage
    {
        protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
        protected void Page_Load(object sender, EventArgs e)
        {
            Admin_CSSOrJS();
            bllAdmin.CheckIsLogin();

        }

        protected void UpPicBt_Click(object sender, EventArgs e)
        {
            string Type = UrlOper.GetString("Type");
            // Defaults are 80×80; a Width or Height query value replaces them only when it is
            // non-zero.
            int Width = 80;
            int Height = 80;
            if (UrlOper.GetInt("Height", 0) != 0)
            {
                Height = UrlOper.GetInt("Height", 0);
            }
            if (UrlOper.GetInt("Width", 0) != 0)
            {
                Width = UrlOper.GetInt("Width", 0);
            }
            // For type "other" or "pro" the size comes from settings as "width,height", overriding
            // the query values; e.g. "200,150" gives Width 200 and Height 150. A setting that
            // doesn't split into exactly two parts keeps the earlier size.
            switch (Type.ToLower())
            {
                case "other":
                    string[] size = GALVATRA.Common.StringHelper.SplitString(bllSystemData.ThumbSize_Other, ",");
                    if (size.Length == 2)
                    {
                        Width = TypeCon.StrToInt(size[0]);
                        Height = TypeCon.StrToInt(size[1]);
                    }
                    break;
                case "pro":
                    string[] size1 = GALVATRA.Common.StringHelper.SplitString(bllSystemData.ThumbSize_Pro, ",");
                    if (size1.Length == 2)
                    {
                        Width = TypeCon.StrToInt(size1[0]);
                        Height = TypeCon.StrToInt(size1[1]);
                    }
                    break;
            }
            // Cuts the image to the chosen width and height. The result is "url||thumbnail url", and
            // only the part before "||" is the URL.
            string PicUrl = GALVATRA_UpLoadFile.UploadFile(UpPic, "", 0, "", 1, 0, 0, "Cut", Width, Height, "");
            // Passes the URL to the parent page through window.returnVal, then closes the popup
            // with the parent's hidePopWin.
            Response.Write("<script>window.returnVal='" + GALVATRA.Common.StringHelper.SplitString(PicUrl, "||")[0] + "';window.parent.hidePopWin(true);</script>");
        }
    }
}
