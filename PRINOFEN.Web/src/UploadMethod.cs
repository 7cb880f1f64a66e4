using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using GALVATRA.Pager;
using System.Web.UI.WebControls;
namespace PRINOFEN.Web {
    /// <summary>
    /// 模拟HTML表单的上传控件。
    /// </summary>
    public enum UploadMethod
    {
        /// <summary>
        /// 利用C#中 Page对象的属性 HttpPostedFile 属性实现上传
        /// </summary>
        HttpPostedFile = 0,

        /// <summary>
        /// 利用HTML中的 控件 input type=file 来实现上传
        /// </summary>
        HtmlInputFile = 1
    }
}
