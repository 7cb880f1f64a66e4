// Stands in for GoogleTranslate, the client of an outside translation web service that the
// product admin page (Admin/zh/Products/Pro.aspx.cs) uses to copy Chinese products to English.
// The service cannot be reached here, so the text comes back untranslated.

/// <summary>
/// 翻译服务（不可用时原文返回）
/// </summary>
public class GoogleTranslate
{
    /// <summary>
    /// 中文译为英文；此处无翻译服务，返回原文
    /// </summary>
    public string TranslateChineseToEnglish(string text)
    {
        return text;
    }
}
