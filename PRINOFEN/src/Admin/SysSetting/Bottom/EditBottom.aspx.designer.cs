//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_SysSetting_Bottom_EditBottom
{
    protected global::FredCK.FCKeditorV2.FCKeditor fckbottom;
    protected global::FredCK.FCKeditorV2.FCKeditor fckenbottom;
}
