/*
 * Shows the single English notice record with ID 1 in an edit form and saves it back. Every
 * request, postbacks included, first checks edit rights under code "LJ0030". The form is filled
 * only on the first request. On submit, a new model is built from the form, attached and given ID
 * 1, so the save writes back to record 1. The result is reported as a success or failure message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using GALVATRA.Common;
using PRINOFEN.Web;
using GALVATRA.Model;
using GALVATRA.TemplateAction;

using MySoft.Data;
using DataLayer.Components;

public partial class Admin_en_Affiche_EnAfficheManger : AdminPage
{
    protected GALVATRA_EnAffiche bllEnAffiche = new GALVATRA_EnAffiche();
    protected GALVATRA.Model.EnAffiche modelEnAffiche = new GALVATRA.Model.EnAffiche();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();//权限管理
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0030", (int)PopedomType.Edit);
        if (!this.IsPostBack)
        {
            // Only record 1 is read. If it is missing, the form stays empty.
            modelEnAffiche = bllEnAffiche.GetModel(1);
            if (modelEnAffiche != null)
            {
                Title_Input.Text = modelEnAffiche.EnTitle;
                // The date is shown as plain text here, and TypeCon.CDate parses it back from that
                // text when the form is saved.
                AddDate_Input.Text = modelEnAffiche.AddDate.ToString();
                AContent_Input.Text = modelEnAffiche.EnContent;
                AboutUs_Input.Value = modelEnAffiche.EnAboutUs;
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        modelEnAffiche = new GALVATRA.Model.EnAffiche();
        modelEnAffiche.EnTitle = Title_Input.Text;
        modelEnAffiche.AddDate = TypeCon.CDate(AddDate_Input.Text);
        modelEnAffiche.EnContent = AContent_Input.Text;
        modelEnAffiche.EnAboutUs = AboutUs_Input.Value;
        // Attach is called and the ID is set to 1 afterwards, so the save targets the same record
        // that Page_Load read.
        modelEnAffiche.Attach();
        modelEnAffiche.ID = 1;
        // Save returns a count, and any value above zero is treated as success.
        if (DbSession.Default.Save(modelEnAffiche) > 0)
        {
            BasicPage.AdminMsg(1, "更新成功!@en/Affiche/EnAfficheManger.aspx|返回上一页", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "更新失败!");
        }
    }
}
