/*
 * Backs up and restores the site's Access database by copying files inside App_Data. Button1
 * deletes the backup named by the date in lblDate, copies ybbqycms.mdb to a file named by today's
 * date, and writes the backup time into SysSetting.xml. Button2 copies the file for lblDate's date
 * back over ybbqycms.mdb. ShowInfo fills lblDate from that saved time, so both buttons work with
 * the date of the last backup. Each handler calls CheckIsLogin again with its own number, 4 or 8.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using System.IO;
using PRINOFEN.Web;

public partial class Admin_SysSetting_DataBase_Default : PRINOFEN.Web.AdminPage
{
    protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
    protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    private GALVATRA_SystemData bllSystemData = new GALVATRA_SystemData();

protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();

        bllAdmin.CheckIsLogin("LJ0053", (int)EnumAdminChannel.Admin_GlobalConfig);

        if (!Page.IsPostBack)
        {
            ShowInfo();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0053", 4);
        try
        {
            string BackUpFile = "~/App_Data/";
            // lblDate holds the DataBaseTime setting written below as dt2.ToString(), and CDate
            // turns it back into a date for the file name.
            DateTime dt = TypeCon.CDate(lblDate.InnerText);
            string path = UrlOper.GetMapPath(BackUpFile + dt.ToString("yyyy-MM-dd"));
            // Removes the backup made last time, found by the date lblDate shows, before today's
            // copy is written.
            if (FileSystemObject.IsExist(path, FsoMethod.File))
            {
                FileSystemObject.Delete(path, FsoMethod.File);
            }
            DateTime dt2 = System.DateTime.Now;
            // The new copy is named by today's date as yyyy-MM-dd (a short date may hold '/').
            GALVATRA.Common.FileSystemObject.CopyFile(UrlOper.GetMapPath("~/App_Data/ybbqycms.mdb"), UrlOper.GetMapPath(BackUpFile + dt2.ToString("yyyy-MM-dd")));

            lblmessage.InnerText = "备份成功!";
            ShowInfo();
            // The time is saved to DataBaseTime in SysSetting.xml, so the next ShowInfo, and the
            // next backup or restore, use this date.
            XmlHelper xml = bllSystemData.GetSysSetting();
            bllSystemData.ModifyNodeAttributeValue(xml, "/SysSetting/DataBaseTime", "value", dt2.ToString());
            xml.SaveToFile(UrlOper.GetMapPath("~/App_Data/SysSetting.xml"));
            bllSystemData.ClearCache();
        }
        catch (IOException err)
        {
            // Only IOException is caught; other failures propagate out of the handler.
            lblmessage.InnerText = "备份失败:" + err.Message;
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0053", 8);
        try
        {
            // Restore copies the backup of the day lblDate shows over the live database.
            GALVATRA.Common.FileSystemObject.CopyFile(UrlOper.GetMapPath("~/App_Data/" + TypeCon.CDate(lblDate.InnerText).ToString("yyyy-MM-dd")), UrlOper.GetMapPath("~/App_Data/ybbqycms.mdb"));

            lblmes.InnerText = "恢复成功!";
            // Keeps the restore tab selected after the postback.
            TabOptionWebControls1.SelectIndex = 2;
            ShowInfo();
        }
        catch (IOException err)
        {
            lblmes.InnerText = "恢复失败!" + err.Message;
        }

    }
    private void ShowInfo()
    {
        string[] files = Directory.GetFiles(UrlOper.GetMapPath("~/App_Data"));
        for (int i = 0; i < files.Length; i++)
        {
            string name = files[i];
            // Replace removes the mapped App_Data path and Remove(0, 1) the character after it,
            // leaving the bare file name checked below.
            string new_name = name.Replace(UrlOper.GetMapPath("~/App_Data"), "").Remove(0, 1);
            // The live database, its .ldb file and SysSetting.xml are skipped; any other file
            // counts as a backup.
            if (new_name == "ybbqycms.mdb" || new_name == "ybbqycms.ldb" || new_name == "SysSetting.xml")
            { }
            else
            {
                // Every other file sets the same value, so the loop only decides whether lblDate
                // is set at all; with no such file, lblDate is left unchanged.
                lblDate.InnerText = bllSystemData.GetAttributeValue("/SysSetting/DataBaseTime", "value");
            }
        }

    }
}
