//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_UploadPic1
{
    protected global::FlashUpload.FlashUpload flashUpload;
}
