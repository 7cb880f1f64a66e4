/*
 * Reuses CustomLabel unchanged; the constructor only forwards the label name and type to its base
 * class.
 */
namespace GALVATRA.TemplateAction
{
    /// <summary>
    /// 自由标签（GALVATRAFreeTag）：与自定义标签一样按名称从标签XML文件读取内容并解析
    /// </summary>
    public class FreeLabel : CustomLabel
    {
        public FreeLabel(string labelname, string labeltype)
            : base(labelname, labeltype)
        {
        }
    }
}
