// Stands in for DataLayer.Components of the DataLayer assembly (not available): the two enums the
// pages use with the HeadMenu buttons and the permission check, with every member name they use.
namespace DataLayer.Components
{
    /// <summary>
    /// The right a page or button needs. The values are the flags that GALVATRA_Admin.CheckIsLogin
    /// compares with AdminPremission.PValue: 2 read/list, 4 add, 8 edit, 16 delete. Each name takes the
    /// flag of the CMD branch it is used in.
    /// </summary>
    public enum PopedomType
    {
        Browse = 2, CanListDetail = 2, DownLook = 2, List = 2, Read = 2, Reading = 2, SEE = 2,
        Select = 2, VIEW = 2, View = 2, query = 2, 浏览 = 2,
        ADD = 4, Add = 4, New = 4, SAVE = 4, Write = 4,
        CanEdit = 8, EDIT = 8, Edit = 8, Modif = 8, Modify = 8, UPD = 8, UpDate = 8, Update = 8,
        edit = 8, 修改 = 8, 判断编辑 = 8, SoftWareUpgrade = 8,
        CanDelete = 16, DEL = 16, DELETE = 16, Del = 16, Delete = 16, Deletee = 16, delete = 16, 删除 = 16
    }

    /// <summary>
    /// How a HeadMenu button's ButtonUrl is meant. The pages use these names loosely (Url and UrlByRoot
    /// also carry DelData(...) calls), so HeadMenuWebControls tells a script from a link by the ButtonUrl.
    /// </summary>
    public enum UrlType
    {
        Address, Anchor, Common, CommonRedirect, Custom, DelData, DirectLink, Goto, Href, HrefAttrib,
        Html, Internal, JS, Java, JavaScript, Javascript, Js, JsFun, JsFunction, JsUrl, Link,
        LocalAddress, NavigateUrl, NoJS, NoJava, None, OnClick, OnClickaScript, ParentDir, RealUrl,
        Redirect, Referer, Relative, RelativeRedirect, RelativeUrl, RunScript, Script, Source, URLLink,
        Url, UrlAddress, UrlByRelative, UrlByRoot, UrlJs, UrlScript, VirtualUrl, href, js, jsCollect,
        提交, 绝对地址, 自定义地址, 转向
    }
}
