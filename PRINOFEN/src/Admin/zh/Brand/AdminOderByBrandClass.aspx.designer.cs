//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_zh_Brand_AdminOderByBrandClass
{
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.Label CatListTitle;
    protected global::System.Web.UI.WebControls.ListBox OrderByListItems;
}
