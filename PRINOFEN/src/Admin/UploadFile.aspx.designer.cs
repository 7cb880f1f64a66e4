//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

namespace PRINOFEN.Web
{
    public partial class Admin_UploadFile
    {
        protected global::FlashUpload.FlashUpload flashUpload;
    }
}
