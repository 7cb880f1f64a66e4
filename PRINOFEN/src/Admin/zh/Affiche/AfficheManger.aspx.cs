/*
 * Edits the site's single announcement record, ID 1. The first load copies its title, date,
 * content and about-us text into the form, and Button1_Click saves the form back to that record
 * and reports the outcome through BasicPage.AdminMsg.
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
    public partial class Admin_zh_Affiche_AfficheManger : AdminPage
    {
        protected GALVATRA_Affiche bllAffiche = new GALVATRA_Affiche();
        protected GALVATRA.Model.Affiche modelAffiche = new GALVATRA.Model.Affiche();
        protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
        protected void Page_Load(object sender, EventArgs e)
        {
            Admin_CSSOrJS();
            // Login check with this page's permission arguments; it runs before both loading and
            // saving.
            bllAdmin.CheckIsLogin("LJ0029", 8);
            if (!Page.IsPostBack)
            {
                modelAffiche = bllAffiche.GetModel(1);
                // When record 1 is missing, the form stays empty.
                if (modelAffiche != null)
                {
                    Title_Input.Text = modelAffiche.Title;
                    AddDate_Input.Text = modelAffiche.AddDate.ToString();
                    AContent_Input.Text = modelAffiche.AContent;
                    AboutUs_Input.Value = modelAffiche.AboutUs;
                }

            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            modelAffiche = new GALVATRA.Model.Affiche();
            modelAffiche.Title = Title_Input.Text;
            modelAffiche.AddDate = GALVATRA.Common.TypeCon.CDate(AddDate_Input.Text);
            modelAffiche.AContent = AContent_Input.Text;
            modelAffiche.AboutUs = AboutUs_Input.Value;

            // The fresh object is filled from the form, attached and given ID 1, so Save writes to
            // the record loaded above; a result above zero counts as success.
            modelAffiche.Attach();
            modelAffiche.ID = 1;

            if (MySoft.Data.DbSession.Default.Save(modelAffiche) > 0)
            {
                BasicPage.AdminMsg(1, "更新成功!@zh/Affiche/AfficheManger.aspx|返回上一页", 1);
            }
            else
            {
                BasicPage.AdminMsg(0, "更新失败!");
            }


        }
    }
}
