//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

namespace PRINOFEN.Web
{
    public partial class Admin_UploadPic
    {
        protected global::System.Web.UI.WebControls.FileUpload UpPic;
    }
}
