/*
 * Edits site-wide settings held in two stores and writes an RSS 2.0 feed file. On the first
 * request the text boxes are filled from Cms values and from "value" attributes in the XML
 * settings document read through bllSystemData. Button1 saves the contact and site fields as the
 * SystemData record with ID 1 through DbSession, and Button2 writes template, map, thumbnail and
 * static-page options back into the XML document and saves it to App_Data/SysSetting.xml. Both
 * clear bllSystemData's cache after a save. Button3 builds the feed from either the Chinese or the
 * English news list, chosen by cbrss, and overwrites sitemap.xml or ensitemap.xml.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using GALVATRA.Common;
using GALVATRA.Pager;
using PRINOFEN.Web;

public partial class Admin_SysSetting_SysData_SystemDataSet : PRINOFEN.Web.AdminPage
{
    PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    PRINOFEN.Web.GALVATRA_SystemData bllSystemData = new PRINOFEN.Web.GALVATRA_SystemData();
    GALVATRA.Model.SystemData modelSystemData = new GALVATRA.Model.SystemData();

    PRINOFEN.Web.GALVATRA_News bllNews = new PRINOFEN.Web.GALVATRA_News();
    PRINOFEN.Web.GALVATRA_NewClass bllNewClass = new PRINOFEN.Web.GALVATRA_NewClass();
    GALVATRA.Model.NewClass modelNewClass = new GALVATRA.Model.NewClass();

    PRINOFEN.Web.GALVATRA_EnNews bllEnNews = new PRINOFEN.Web.GALVATRA_EnNews();
    PRINOFEN.Web.GALVATRA_EnNewClass bllEnNewClass = new PRINOFEN.Web.GALVATRA_EnNewClass();
    GALVATRA.Model.EnNewClass modelEnNewClass = new GALVATRA.Model.EnNewClass();



    protected void Page_Load(object sender, EventArgs e)
    {
        this.Admin_CSSOrJS();
        // The login and permission check runs on every request, postbacks included, and before any
        // button handler runs, since Page_Load precedes control events.
        bllAdmin.CheckIsLogin("lj0028", 8);
        // Fields are filled only on the first request; on a postback this is skipped so the
        // handlers read what the admin typed rather than the stored values.
        if (!this.IsPostBack)
        {
            // The box starts ticked, so Button3 produces the Chinese feed unless the admin unticks
            // it first.
            cbrss.Checked = true;
            DomainName_Input.Text = Cms.DomainName;
            Dir_Input.Text = Cms.Dir;
            GcName_Input.Text = Cms.GcName;

            CallRen_Input.Text = Cms.CallRen;
            EnCallRen_Input.Text = Cms.EnCallRen;
            CallPhone_Input.Text = Cms.CallPhone;
            EnCallPhone_Input.Text = Cms.EnCallPhone;
            // The fax boxes are named CallFax but map to GcFax and EnGcFax; Button1 writes the
            // same pairs back, so both sides must change together.
            CallFax_Input.Text = Cms.GcFax;
            EnCallFax_Input.Text = Cms.EnGcFax;
            EnGcName_Input.Text = Cms.EnGcName;
            GcAdd_Input.Text = Cms.GcAdd;
            EnGcAdd_Input.Text = Cms.EnGcAdd;
            CopyRight_Input.Text = Cms.CopyRight;
            GcPost_Input.Text = Cms.GcPost;
            GcEmail_Input.Text = Cms.GcEmail;
            WSTitle_Input.Text = Cms.WSTitle;
            EnWSTitle_Input.Text = Cms.EnWSTitle;
            GcKey_Input.Text = Cms.GcKey;
            GcDescp_Input.Text = Cms.GcDescp;
            EnGcKey_Input.Text = Cms.EnGcKey;
            EnGcDescp_Input.Text = Cms.EnGcDescp;
            GcICP_Input.Text = Cms.GcICP;
            EnPhone_Input.Text = Cms.EnPhone;
            Phone_Input.Text = Cms.Phone;

            // These values come from the XML settings document rather than Cms; each reads the
            // "value" attribute of the named node, and Button2 writes the same nodes.
            tbmap.Text = bllSystemData.GetAttributeValue("/SysSetting/CurrentXY", "value");
            Tem_Index.Text = bllSystemData.GetAttributeValue("/SysSetting/Tem_Index", "value");
            Tem_CIndex.Text = bllSystemData.GetAttributeValue("/SysSetting/Tem_CIndex", "value");
            Tem_EnIndex.Text = bllSystemData.GetAttributeValue("/SysSetting/Tem_EnIndex", "value");
            Tem_EnCIndex.Text = bllSystemData.GetAttributeValue("/SysSetting/Tem_EnCIndex", "value");
            ThumbSize_Other.Text = bllSystemData.GetAttributeValue("/SysSetting/ThumbSize_Other", "value");
            ThumbSize_Pro.Text = bllSystemData.GetAttributeValue("/SysSetting/ThumbSize_Pro", "value");

            // Only the exact string "1" ticks the static-page box; any other value, empty or null
            // included, leaves it unticked.
            string isHtml = bllSystemData.IsHtml;
            if (isHtml == "1")
                chishtml.Checked = true;
            else
                chishtml.Checked = false;
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // A fresh model is built so only the properties set below are sent; the record is then
        // addressed by the fixed ID 1 for every save.
        modelSystemData = new GALVATRA.Model.SystemData();
        modelSystemData.DomainName = DomainName_Input.Text;
        modelSystemData.Dir = Dir_Input.Text;
        modelSystemData.GcName = GcName_Input.Text;
        modelSystemData.CallRen = CallRen_Input.Text;
        modelSystemData.EnCallRen = EnCallRen_Input.Text;
        modelSystemData.CallPhone = CallPhone_Input.Text;
        modelSystemData.EnCallPhone = EnCallPhone_Input.Text;
        modelSystemData.GcFax = CallFax_Input.Text;
        modelSystemData.EnGcFax = EnCallFax_Input.Text;
        modelSystemData.EnGcName = EnGcName_Input.Text;
        modelSystemData.GcAdd = GcAdd_Input.Text;
        modelSystemData.EnGcAdd = EnGcAdd_Input.Text;
        modelSystemData.CopyRight = CopyRight_Input.Text;
        modelSystemData.GcPost = GcPost_Input.Text;
        modelSystemData.GcEmail = GcEmail_Input.Text;
        modelSystemData.WSTitle = WSTitle_Input.Text;
        modelSystemData.EnWSTitle = EnWSTitle_Input.Text;
        modelSystemData.GcKey = GcKey_Input.Text;
        modelSystemData.GcDescp = GcDescp_Input.Text;
        modelSystemData.EnGcKey = EnGcKey_Input.Text;
        modelSystemData.EnGcDescp = EnGcDescp_Input.Text;
        modelSystemData.GcICP = GcICP_Input.Text;
        modelSystemData.Phone = Phone_Input.Text;
        modelSystemData.EnPhone = EnPhone_Input.Text;
        modelSystemData.Attach();
        modelSystemData.ID = 1;
        // A positive result from Save counts as success; anything else shows the failure message
        // and leaves the cache untouched.
        if (MySoft.Data.DbSession.Default.Save<GALVATRA.Model.SystemData>(modelSystemData) > 0)
        {
            bllSystemData.ClearCache();
            BasicPage.AdminMsg(1, "更新成功！");
        }
        else
        {
            BasicPage.AdminMsg(1, "更新失败！");
        }

    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // All edits are made on this one in-memory document, and nothing reaches disk until
        // SaveToFile, so an exception partway through leaves the file as it was.
        XmlHelper objXmlHelp = bllSystemData.GetSysSetting();
        bllSystemData.ModifyNodeAttributeValue(objXmlHelp, "/SysSetting/CurrentXY", "value", tbmap.Text);

        //修改系统设置：判断少否生成静态，默认模板
        if (chishtml.Checked)
            bllSystemData.ModifyNodeAttributeValue(objXmlHelp, "//SysSetting/IsHtml", "value", "1");
        else
            bllSystemData.ModifyNodeAttributeValue(objXmlHelp, "//SysSetting/IsHtml", "value", "0");

        // Template names and thumbnail sizes are stored exactly as typed; no format or range is
        // checked here.
        bllSystemData.ModifyNodeAttributeValue(objXmlHelp, "//SysSetting/Tem_Index", "value", Tem_Index.Text);
        bllSystemData.ModifyNodeAttributeValue(objXmlHelp, "//SysSetting/Tem_CIndex", "value", Tem_CIndex.Text);
        bllSystemData.ModifyNodeAttributeValue(objXmlHelp, "//SysSetting/Tem_EnIndex", "value", Tem_EnIndex.Text);
        bllSystemData.ModifyNodeAttributeValue(objXmlHelp, "//SysSetting/Tem_EnCIndex", "value", Tem_EnCIndex.Text);
        bllSystemData.ModifyNodeAttributeValue(objXmlHelp, "//SysSetting/ThumbSize_Other", "value", ThumbSize_Other.Text);
        bllSystemData.ModifyNodeAttributeValue(objXmlHelp, "//SysSetting/ThumbSize_Pro", "value", ThumbSize_Pro.Text);

        objXmlHelp.SaveToFile(UrlOper.GetMapPath("~/App_Data/SysSetting.xml"));

        // Unlike Button1, the cache is cleared without checking a result, because SaveToFile
        // returns nothing to test.
        bllSystemData.ClearCache();
        BasicPage.AdminMsg(1, "更新成功!");
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        StringBuilder returnStr = new StringBuilder();
        returnStr.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
        returnStr.AppendLine("<!--  generator=\"Sample cms.example\" --> ");
        returnStr.AppendLine("<rss version=\"2.0\" xmlns:content=\"http://purl.org/rss/1.0/modules/content/\" xmlns:wfw=\"http://wellformedweb.org/CommentAPI/\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\">");
        returnStr.AppendLine("<channel>");
        returnStr.AppendLine("<title>" + Cms.WSTitle + "</title>");
        returnStr.AppendLine("<link>" + Cms.DomainName + "</link>");
        returnStr.AppendLine("<description>" + Cms.GcDescp + "</description>");
        // The 'r' format gives the RFC 1123 date form that RSS expects for pubDate; the first of
        // the returned strings is used.
        returnStr.AppendLine("<pubDate>" + GALVATRAPage.Now().GetDateTimeFormats('r')[0] + "</pubDate>");
        returnStr.AppendLine("<generator>" + Cms.GcName + "</generator>");
        returnStr.AppendLine("<language>zh-cn</language>");
        // cbrss picks both the source list here and the output file below: ticked reads News with
        // absolute links under DomainName, and unticked reads EnNews with links relative to "En/".
        if (cbrss.Checked)
        {

            MySoft.Data.SourceList<GALVATRA.Model.News> NewList = bllNews.GetAllList();
            // With no news the feed still gets written, as a channel with no items.
            if (NewList.Count > 0)
            {
                foreach (GALVATRA.Model.News new1 in NewList)
                {
                    returnStr.AppendLine("<item>");
                    returnStr.AppendLine("<title>");
                    returnStr.AppendLine("<![CDATA[" + new1.Title + "]]>");
                    returnStr.AppendLine("</title>");
                    // The link, comments and guid all carry the same URL; for ID 42 each becomes
                    // DomainName + "/NewsInfo.aspx?Id=42".
                    returnStr.AppendLine("<link>" + Cms.DomainName + "/NewsInfo.aspx?Id=" + new1.ID + "</link>");
                    returnStr.AppendLine("<comments>" + Cms.DomainName + "/NewsInfo.aspx?Id=" + new1.ID + "</comments>");
                    // The item date uses the default string form of AddDate, not the 'r' format
                    // used for the channel date above.
                    returnStr.AppendLine("<pubDate>" + new1.AddDate + "</pubDate>");
                    returnStr.AppendLine("<dc:creator>" + Cms.WSTitle + "</dc:creator>");
                    returnStr.AppendLine("<category>");
                    // A null ClassId becomes 0, and GetNewsClassName returns an empty string when
                    // no class is found, so the category is then empty.
                    returnStr.AppendLine("<![CDATA[" + GetNewsClassName(new1.ClassId.GetValueOrDefault()) + "]]>");
                    returnStr.AppendLine("</category>");
                    returnStr.AppendLine("<guid isPermaLink=\"true\">" + Cms.DomainName + "/NewsInfo.aspx?Id=" + new1.ID + "</guid>");
                    returnStr.AppendLine("<description>");
                    returnStr.AppendLine("<![CDATA[ ");
                    // HTML tags are stripped first and the plain text is then cut by FixLengthB
                    // with a limit of 200 before it goes into the CDATA block.
                    returnStr.AppendLine(StringHelper.FixLengthB(200, StringHelper.NoHTML(new1.NewContent)));
                    returnStr.AppendLine("]]>");
                    returnStr.AppendLine("</description>");
                    returnStr.AppendLine("</item>");
                }
            }
        }
        else
        {
            MySoft.Data.SourceList<GALVATRA.Model.EnNews> NewList = bllEnNews.GetAllList();
            if (NewList.Count > 0)
            {
                foreach (GALVATRA.Model.EnNews new1 in NewList)
                {
                    returnStr.AppendLine("<item>");
                    returnStr.AppendLine("<title>");
                    returnStr.AppendLine("<![CDATA[" + new1.EnTitle + "]]>");
                    returnStr.AppendLine("</title>");
                    // English links carry no DomainName, so they stay relative to wherever the
                    // feed is read from.
                    returnStr.AppendLine("<link>En/NewsInfo.aspx?Id=" + new1.ID + "</link>");
                    returnStr.AppendLine("<comments>En/NewsInfo.aspx?Id=" + new1.ID + "</comments>");
                    returnStr.AppendLine("<pubDate>" + new1.EnAddDate + "</pubDate>");
                    returnStr.AppendLine("<dc:creator>" + Cms.WSTitle + "</dc:creator>");
                    returnStr.AppendLine("<category>");
                    // A null EnClassId becomes 0 before the class name lookup in bllEnNewClass.
                    returnStr.AppendLine("<![CDATA[" + bllEnNewClass.ReturnClassName(new1.EnClassId.GetValueOrDefault()) + "]]>");
                    returnStr.AppendLine("</category>");
                    returnStr.AppendLine("<guid isPermaLink=\"true\">En/NewsInfo.aspx?Id=" + new1.ID + "</guid>");
                    returnStr.AppendLine("<description>");
                    returnStr.AppendLine("<![CDATA[ ");
                    returnStr.AppendLine(StringHelper.FixLengthB(200, StringHelper.NoHTML(new1.EnNewContent)));
                    returnStr.AppendLine("]]>");
                    returnStr.AppendLine("</description>");
                    returnStr.AppendLine("</item>");
                }
            }
        }
        returnStr.AppendLine("</channel>");
        returnStr.AppendLine("</rss>");
        // The same checkbox decides the file, so producing both feeds takes two clicks, one for
        // each state; each click overwrites its file.
        if (cbrss.Checked)
            FileSystemObject.WriteFile(UrlOper.GetMapPath("~/sitemap.xml"), returnStr.ToString());
        else
            FileSystemObject.WriteFile(UrlOper.GetMapPath("~/ensitemap.xml"), returnStr.ToString());
        BasicPage.AdminMsg(1, "生成成功！");
    }

    protected void Button4_Click(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Does one class lookup per call, which means one per news item in the feed, and stores the
    /// result in the page-level modelNewClass field.
    /// </summary>
    public string GetNewsClassName(int classid)
    {
        modelNewClass = bllNewClass.GetModel(classid);
        if (modelNewClass != null)
        {
            return modelNewClass.ClassName;
        }
        else
            return string.Empty;
    }
}
