/*
 * Renders two template labels by filling [#...] placeholders through repeated string replacement:
 * a shopping cart read from an encrypted cookie, and a paged, optionally grid-shaped list of
 * OtherInfo records. Both methods first take Label_Inserted and call ParseLabelChild and
 * ParseLabelChildPage, and only then read the child-template fields those calls precede. With no
 * child template, each record is rendered into the whole label body and the results are joined.
 * With one, records go into the child template and the joined text replaces Label_ChildContent
 * inside the label body. The cart looks up each line in Products or EnProducts by language; the
 * list queries OtherInfo by class path, type, sort order and page.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using GALVATRA.Common;
using GALVATRA.Caches;
using MySoft.Data;
using GALVATRA.Pager;
using PRINOFEN.Web;
using GALVATRA.Model;

namespace GALVATRA.TemplateAction 
{
	public partial class LabelParse
	{
        //#购物车
        #region
        /// <summary>
        /// 购物车
        /// </summary>
        /// <returns></returns>
        public string ShopCar()
        {
            // The full label text is taken before the two parse calls. Later branches use it as
            // the per-item template when there is no child template, or as the outer wrapper
            // around the rendered items when there is one.
            string LabelBody = Label_Inserted;
            // These calls must run before Label_ChildInserted and Label_ChildContent are read
            // below, since those fields pick the rendering branch.
            ParseLabelChild();
            ParseLabelChildPage();

            // The language chooses which cart lines are shown, because each line carries its own
            // language code. It also chooses the product table: "zh" reads Products, and any other
            // value reads EnProducts.
            string Language = GetParamValue("GALVATRA:Language");
            string InfoName = GetParamValue("GALVATRA:InfoName");
            StringBuilder BodySb = new StringBuilder();
            StringBuilder ContentSb = new StringBuilder();
            if (GALVATRA.Common.Utils.StrIsNullOrEmpty(Language))
                Language = "zh";//默认为中文
            // InfoName is the page name passed to Common.UrlStr to build each product's [#Url]
            // link.
            if (GALVATRA.Common.Utils.StrIsNullOrEmpty(InfoName))
                InfoName = "ProInfo";//关联的商品详细页面为ProInfo
            // Without a ShopCar cookie, none of the branches run and the method falls through to
            // the empty string at the end.
            if (GALVATRA.Caches.CookieHelper.GetCookies("ShopCar") != null)
            {
                // The cookie is decrypted and then URL-decoded. Lines are separated by "|", and
                // each line holds space-separated fields: [0] product id, [1] language code, [2]
                // color, [3] size, [4] quantity. For example, "12 zh Red XL 3|15 en Blue M 1"
                // holds two lines.
                string r = GALVATRA.Common.DataSecurity.UrlDecodes(GALVATRAPage.Decrypt(CookieHelper.GetCookie("ShopCar")));
                // Accumulates quantity times unit price over the rendered lines and fills
                // [#TotalPric].
                decimal ctotalprice = 0;

                // There is no child template here, so each cart line is rendered into the whole
                // label body and the results are concatenated.
                if (Label_ChildInserted.Length == 0)//找到标签为空
                {
                    // A value with no "|" holds a single cart line.
                    if (r.IndexOf("|") == -1)
                    {
                        string[] shopsplit = GALVATRA.Common.StringHelper.SplitString(r, " ");
                        if (shopsplit.Length == 0)
                            return "购物车为空";
                        // The line is rendered only when its language field equals Language.
                        // Otherwise this branch returns nothing, and execution reaches the
                        // empty-string return at the end.
                        if (shopsplit[1] == Language)
                        {
                            string bodySub = "";
                            bodySub = LabelBody;
                            // The only line is numbered 1 in [#Num] and 0 in the zero-based
                            // [#Numjs].
                            bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Num]", "1");
                            bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Numjs]", "0");
                            // The product id comes from field 0 of the cookie line.
                            int Pid = TypeCon.StrToInt(shopsplit[0]);
                            if (Language == "zh")
                            {
                                // ToSingle yields null when no row has this ID. In that case the
                                // whole label renders as an empty string.
                                Model.Products proModel = DbSession.Default.From<Products>().Where(Products.ProductFields.ID == Pid).ToSingle();
                                if (proModel != null)
                                {
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Name]", proModel.ProShortName);
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#PhotoS]", GetPhoto(proModel.ProSmallPic, 2));
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Url]", Common.UrlStr(InfoName, "Id=" + proModel.ID, ""));
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#ProNum]", proModel.ProNum.ToString());
                                    // The unit price is formatted with two decimals, so a ProPPice
                                    // of 9.5 appears as "9.50".
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#ProPPice]", TypeCon.CDecimal(proModel.ProPPice).ToString("f2"));
                                    // [#SPric] is the line subtotal: field 4 parsed as an int,
                                    // with 0 as the fallback, times the unit price. A quantity of
                                    // "3" at 9.50 gives 28.50, and an unparsable quantity gives 0.
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#SPric]", (TypeCon.StrToInt(shopsplit[4], 0) * TypeCon.CDecimal(proModel.ProPPice)).ToString());
                                    // With a single line, the total is set to this line's
                                    // subtotal, so [#TotalPric] equals [#SPric].
                                    ctotalprice = +(TypeCon.StrToInt(shopsplit[4], 0) * TypeCon.CDecimal(proModel.ProPPice));
                                }
                                else
                                    return string.Empty;

                            }
                            else
                            {
                                // For non-"zh" languages, the same placeholders are filled from
                                // the EnProducts fields.
                                Model.EnProducts enproModel = DbSession.Default.From<EnProducts>().Where(EnProducts._.ID == Pid).ToSingle();
                                if (enproModel != null)
                                {
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Name]", enproModel.EnProShortName);
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#PhotoS]", GetPhoto(enproModel.EnProSmallPic, 2));
                                    // The product link for this table is built with "En/" as the
                                    // third UrlStr argument, where the Products branch passes an
                                    // empty string.
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Url]", Common.UrlStr(InfoName, "Id=" + enproModel.ID, "En/"));
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#ProNum]", enproModel.EnProNum.ToString());
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#ProPPice]", TypeCon.CDecimal(enproModel.EnProPPice).ToString("f2"));
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#SPric]", (TypeCon.StrToInt(shopsplit[4], 0) * TypeCon.CDecimal(enproModel.EnProPPice)).ToString());
                                    ctotalprice = +(TypeCon.StrToInt(shopsplit[4], 0) * TypeCon.CDecimal(enproModel.EnProPPice));

                                }
                                else
                                    return string.Empty;
                            }
                            // Color, size and quantity come from the cookie text, so they are
                            // HTML-encoded before insertion. Product fields read from the database
                            // are inserted unchanged.
                            bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Color]", HttpUtility.HtmlEncode(shopsplit[2]));
                            bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Size]", HttpUtility.HtmlEncode(shopsplit[3]));
                            bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#GNum]", HttpUtility.HtmlEncode(shopsplit[4]));
                            // [#TotalPric] and [#Language] are filled in the item body itself,
                            // because this branch has no outer wrapper.
                            bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#TotalPric]", ctotalprice.ToString());
                            bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Language]", Language);
                            ContentSb.Append(bodySub);
                            // Returns just this one rendered line.
                            return ContentSb.ToString();
                        }
                    }
                    else//多条商品
                    {
                        // Several cart lines: each "|"-separated item is split and rendered in
                        // turn.
                        string[] shopitems = GALVATRA.Common.StringHelper.SplitString(r, "|");
                        // j numbers only the lines that match the language, so [#Num] stays
                        // consecutive when lines in other languages are skipped.
                        int j = 0;
                        for (int i = 0; i < shopitems.Length; i++)
                        {
                            string[] shopsplit = GALVATRA.Common.StringHelper.SplitString(shopitems[i], " ");
                            // Lines in another language are skipped without output and add nothing
                            // to the total.
                            if (shopsplit[1] == Language)
                            {
                                // j is incremented before the product lookup, so a line whose
                                // product is missing still uses up a number.
                                j++;
                                string bodySub = "";
                                bodySub = LabelBody;
                                // For example, the second matching line gets [#Num] 2 and [#Numjs]
                                // 1.
                                bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Num]", j.ToString());
                                bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Numjs]", (j - 1).ToString());
                                int Pid = TypeCon.StrToInt(shopsplit[0]);
                                if (Language == "zh")
                                {
                                    Model.Products proModel = DbSession.Default.From<Products>().Where(Products.ProductFields.ID == Pid).ToSingle();
                                    if (proModel != null)
                                    {
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Name]", proModel.ProShortName);
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#PhotoS]", GetPhoto(proModel.ProSmallPic, 2));
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Url]", Common.UrlStr(InfoName, "Id=" + proModel.ID, ""));
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#ProNum]", proModel.ProNum.ToString());
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#ProPPice]", TypeCon.CDecimal(proModel.ProPPice).ToString("f2"));
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#SPric]", (TypeCon.StrToInt(shopsplit[4], 0) * TypeCon.CDecimal(proModel.ProPPice)).ToString());
                                        // The total is accumulated across lines, not reset for
                                        // each one.
                                        ctotalprice += (TypeCon.StrToInt(shopsplit[4], 0) * TypeCon.CDecimal(proModel.ProPPice));

                                    }
                                    else
                                        continue;
                                }
                                else
                                {
                                    Model.EnProducts enproModel = DbSession.Default.From<EnProducts>().Where(EnProducts._.ID == Pid).ToSingle();
                                    if (enproModel != null)
                                    {
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Name]", enproModel.EnProShortName);
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#PhotoS]", GetPhoto(enproModel.EnProSmallPic, 2));
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Url]", Common.UrlStr(InfoName, "Id=" + enproModel.ID, "En/"));
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#ProNum]", enproModel.EnProNum.ToString());
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#ProPPice]", TypeCon.CDecimal(enproModel.EnProPPice).ToString("f2"));
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#SPric]", (TypeCon.StrToInt(shopsplit[4], 0) * TypeCon.CDecimal(enproModel.EnProPPice)).ToString());
                                        ctotalprice += (TypeCon.StrToInt(shopsplit[4], 0) * TypeCon.CDecimal(enproModel.EnProPPice));

                                    }
                                    else
                                        continue;
                                }
                                // Cookie-supplied fields are HTML-encoded before they go into the
                                // markup.
                                bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Color]", HttpUtility.HtmlEncode(shopsplit[2]));
                                bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Size]", HttpUtility.HtmlEncode(shopsplit[3]));
                                bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#GNum]", HttpUtility.HtmlEncode(shopsplit[4]));
                                // The total is inserted per row, so each row shows the running sum
                                // up to and including itself. Subtotals of 28.50 and then 10 give
                                // 28.50 in the first row and 38.50 in the second.
                                bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#TotalPric]", ctotalprice.ToString());
                                bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Language]", Language);
                                ContentSb.Append(bodySub);
                            }
                        }
                        // Returns all rendered rows joined. The result is empty when no line
                        // matched the language.
                        return ContentSb.ToString();
                    }
                }
                else//找标签
                {
                    // A child template exists: each item is rendered into Label_ChildInserted, and
                    // the label body then wraps the result.
                    if (r.IndexOf("|") == -1)
                    {
                        string[] shopsplit = GALVATRA.Common.StringHelper.SplitString(r, " ");
                        if (shopsplit.Length == 0)
                            return "购物车为空";
                        if (shopsplit[1] == Language)
                        {
                            string bodySub = "";
                            string label = "";
                            // The child template, not the whole label, is the per-item template in
                            // this branch.
                            bodySub = Label_ChildInserted;
                            bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Num]", "1");
                            bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Numjs]", "0");
                            int Pid = TypeCon.StrToInt(shopsplit[0]);
                            if (Language == "zh")
                            {
                                Model.Products proModel = DbSession.Default.From<Products>().Where(Products.ProductFields.ID == Pid).ToSingle();
                                if (proModel != null)
                                {
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Name]", proModel.ProShortName);
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#PhotoS]", GetPhoto(proModel.ProSmallPic, 2));
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Url]", Common.UrlStr(InfoName, "Id=" + proModel.ID, ""));
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#ProNum]", proModel.ProNum.ToString());
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#ProPPice]", TypeCon.CDecimal(proModel.ProPPice).ToString("f2"));
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#SPric]", (TypeCon.StrToInt(shopsplit[4], 0) * TypeCon.CDecimal(proModel.ProPPice)).ToString());
                                    // As in the single-line branch without a child template, the
                                    // total equals this line's subtotal.
                                    ctotalprice = +(TypeCon.StrToInt(shopsplit[4], 0) * TypeCon.CDecimal(proModel.ProPPice));

                                }
                                else
                                    return string.Empty;
                            }
                            else
                            {
                                Model.EnProducts enproModel = DbSession.Default.From<EnProducts>().Where(EnProducts._.ID == Pid).ToSingle();
                                if (enproModel != null)
                                {
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Name]", enproModel.EnProShortName);
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#PhotoS]", GetPhoto(enproModel.EnProSmallPic, 2));
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Url]", Common.UrlStr(InfoName, "Id=" + enproModel.ID, "En/"));
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#ProNum]", enproModel.EnProNum.ToString());
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#ProPPice]", TypeCon.CDecimal(enproModel.EnProPPice).ToString("f2"));
                                    bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#SPric]", (TypeCon.StrToInt(shopsplit[4], 0) * TypeCon.CDecimal(enproModel.EnProPPice)).ToString());
                                    ctotalprice = +(TypeCon.StrToInt(shopsplit[4], 0) * TypeCon.CDecimal(enproModel.EnProPPice));

                                }
                                else
                                    return string.Empty;
                            }
                            bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Color]", HttpUtility.HtmlEncode(shopsplit[2]));
                            bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Size]", HttpUtility.HtmlEncode(shopsplit[3]));
                            bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#GNum]", HttpUtility.HtmlEncode(shopsplit[4]));
                            // [#TotalPric] and [#Language] are not filled per item here. They are
                            // filled once in the wrapper below.
                            ContentSb.Append(bodySub);

                            // The wrapper is built from the label body by replacing
                            // Label_ChildContent with the rendered item, then filling [#TotalPric]
                            // and [#Language].
                            label = LabelBody;
                            label = GALVATRA.Common.StringHelper.GetReplace(label, Label_ChildContent, ContentSb.ToString());
                            label = GALVATRA.Common.StringHelper.GetReplace(label, "[#TotalPric]", ctotalprice.ToString());
                            label = GALVATRA.Common.StringHelper.GetReplace(label, "[#Language]", Language);
                            BodySb.Append(label);
                            // Returns the wrapped single item.
                            return BodySb.ToString();
                        }
                    }
                    else//多条商产品
                    {
                        // Several cart lines with a child template: the rows are collected first
                        // and wrapped once after the loop.
                        string[] shopitems = GALVATRA.Common.StringHelper.SplitString(r, "|");
                        string label = "";
                        // Numbers only the lines that match the language, the same as in the
                        // branch without a child template.
                        int j = 0;
                        for (int i = 0; i < shopitems.Length; i++)
                        {
                            string[] shopsplit = GALVATRA.Common.StringHelper.SplitString(shopitems[i], " ");
                            if (shopsplit[1] == Language)
                            {
                                j++;
                                string bodySub = "";
                                bodySub = Label_ChildInserted;
                                bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Num]", j.ToString());
                                bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Numjs]", (j - 1).ToString());
                                int Pid = TypeCon.StrToInt(shopsplit[0]);
                                if (Language == "zh")
                                {
                                    Model.Products proModel = DbSession.Default.From<Products>().Where(Products.ProductFields.ID == Pid).ToSingle();
                                    if (proModel != null)
                                    {
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Name]", proModel.ProShortName);
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#PhotoS]", GetPhoto(proModel.ProSmallPic, 2));
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Url]", Common.UrlStr(InfoName, "Id=" + proModel.ID, ""));
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#ProNum]", proModel.ProNum.ToString());
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#ProPPice]", TypeCon.CDecimal(proModel.ProPPice).ToString("f2"));
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#SPric]", (TypeCon.StrToInt(shopsplit[4], 0) * TypeCon.CDecimal(proModel.ProPPice)).ToString());
                                        // Adds this line's subtotal to the grand total, which is
                                        // inserted once into the wrapper.
                                        ctotalprice += (TypeCon.StrToInt(shopsplit[4], 0) * TypeCon.CDecimal(proModel.ProPPice));

                                    }
                                    else
                                        continue;
                                }
                                else
                                {
                                    Model.EnProducts enproModel = DbSession.Default.From<EnProducts>().Where(EnProducts._.ID == Pid).ToSingle();
                                    if (enproModel != null)
                                    {
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Name]", enproModel.EnProShortName);
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#PhotoS]", GetPhoto(enproModel.EnProSmallPic, 2));
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Url]", Common.UrlStr(InfoName, "Id=" + enproModel.ID, "En/"));
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#ProNum]", enproModel.EnProNum.ToString());
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#ProPPice]", TypeCon.CDecimal(enproModel.EnProPPice).ToString("f2"));
                                        bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#SPric]", (TypeCon.StrToInt(shopsplit[4], 0) * TypeCon.CDecimal(enproModel.EnProPPice)).ToString());
                                        ctotalprice += (TypeCon.StrToInt(shopsplit[4], 0) * TypeCon.CDecimal(enproModel.EnProPPice));

                                    }
                                    else
                                        continue;
                                }

                                // Cookie fields are HTML-encoded before insertion.
                                bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Color]", HttpUtility.HtmlEncode(shopsplit[2]));
                                bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#Size]", HttpUtility.HtmlEncode(shopsplit[3]));
                                bodySub = GALVATRA.Common.StringHelper.GetReplace(bodySub, "[#GNum]", HttpUtility.HtmlEncode(shopsplit[4]));
                                ContentSb.Append(bodySub);
                            }
                        }

                        // After the loop, the wrapper receives all rows and the grand total once.
                        // It is still rendered when no line matched, with an empty row area and a
                        // total of 0.
                        label = LabelBody;
                        label = GALVATRA.Common.StringHelper.GetReplace(label, Label_ChildContent, ContentSb.ToString());
                        label = GALVATRA.Common.StringHelper.GetReplace(label, "[#TotalPric]", ctotalprice.ToString());
                        label = GALVATRA.Common.StringHelper.GetReplace(label, "[#Language]", Language);
                        BodySb.Append(label);
                        return BodySb.ToString();
                    }
                }
            }
            // Reached when there is no cookie, or when a single line belongs to another language.
            return string.Empty;

        }
        #endregion
        //#网站动态
        #region
        /// <summary>
        /// 网站动态（其它栏目）
        /// </summary>
        /// <returns></returns>
        public string OtherInfoList()
        {
            // The label body is the per-record template when there is no child template, and
            // otherwise the per-row wrapper.
            string LabelBody = Label_Inserted;
            // Must run before Label_ChildInserted, Label_ChildContent and the page-template fields
            // are read below.
            ParseLabelChild();
            ParseLabelChildPage();
            // DefaultClassID is used only when ClassID is 0 and the query string has no ClassId.
            string DefaultClassID = GetParamValue("GALVATRA:DefaultClassID");
            string ClassID = GetParamValue("GALVATRA:ClassID");
            string ShowRows = GetParamValue("GALVATRA:ShowRows");
            string ShowColumns = GetParamValue("GALVATRA:ShowColumns");
            string NameCharacter = GetParamValue("GALVATRA:NameCharacter");
            string ShowType = GetParamValue("GALVATRA:ShowType");
            string OrderSort = GetParamValue("GALVATRA:OrderSort");
            // The pager and page-number handling run only when this value is exactly the string
            // "0".
            string WhetherPagination = GetParamValue("GALVATRA:WhetherPagination");
            string PageUnit = GetParamValue("GALVATRA:PageUnit");
            string TempletLayout = GetParamValue("GALVATRA:TempletLayout");
            string ContentFileName = GetParamValue("GALVATRA:ContentFileName");

                


            //去掉相关翻页
            if(Label_ChildPageContent.Length!=0)
                LabelBody = GALVATRA.Common.StringHelper.GetReplace(LabelBody, Label_ChildPageContent, "");

            // 1 is passed to StrToInt as the fallback for both rows and columns, so a missing
            // setting gives a one-by-one grid.
            int ShowRowsVar = 1; //行数
            ShowRowsVar = GALVATRA.Common.TypeCon.StrToInt(ShowRows, ShowRowsVar);
            int ShowColumnsVar = 1; //列数
            ShowColumnsVar = GALVATRA.Common.TypeCon.StrToInt(ShowColumns, ShowColumnsVar);
            int ClassIDVar = 0; //栏目ID
            // A ClassID parameter of 0 means the class comes from the query string's ClassId, with
            // DefaultClassID as that lookup's fallback value. A nonzero parameter fixes the class.
            if (GALVATRA.Common.TypeCon.StrToInt(ClassID) == 0)
                ClassIDVar = GALVATRA.Common.UrlOper.GetInt("ClassId", GALVATRA.Common.TypeCon.StrToInt(DefaultClassID));
            else
                ClassIDVar = GALVATRA.Common.TypeCon.StrToInt(ClassID);
            // OrderSort 0 sorts by ID descending and 1 by ID ascending. Any other value leaves the
            // default order.
            int OrderIdVar = 0; //排序ID
            OrderIdVar = GALVATRA.Common.TypeCon.StrToInt(OrderSort, OrderIdVar);
            // ShowType is matched against OtherType in the query filter, with 1 passed as the
            // fallback.
            int ShowTypeVar = 1;//显示类型
            ShowTypeVar = GALVATRA.Common.TypeCon.StrToInt(ShowType, ShowTypeVar);
            // The page number stays 1 unless pagination is enabled.
            int pagesVar = 1;
            // The current page's name is used both for the redirect and for the pager links.
            string UrlName = GALVATRA.Common.UrlOper.GetUrlName();

            if (WhetherPagination == "0")
            {
                // The "page" query value is only used for the redirect target below. The list
                // itself is driven by "pages".
                int pageVar = GALVATRA.Common.UrlOper.GetInt("page", 1);
                pagesVar = GALVATRA.Common.UrlOper.GetInt("pages", pagesVar);
                // A request carrying Action, such as the [#PageUrl] link built below with
                // Action=Page, is redirected to a URL that sets pages to the requested page.
                // ClassId is kept when it is nonzero. ASP.NET's Response.Redirect(url) ends the
                // response by default.
                string ActionVar = GALVATRA.Common.UrlOper.GetString("Action");
                if (!GALVATRA.Common.Utils.StrIsNullOrEmpty(ActionVar))
                {
                    if (ClassIDVar == 0)
                    {
                        System.Web.HttpContext.Current.Response.Redirect(Common.UrlStr(UrlName, "pages=" + pageVar, ""));
                    }
                    else
                    {
                        System.Web.HttpContext.Current.Response.Redirect(Common.UrlStr(UrlName, "ClassId=" + ClassIDVar + ";" + "pages=" + pageVar, ""));

                    }
                }
            }
           
            // ContentFileName names the detail page used in [#Url], with "OtherInfo" as the
            // default.
            string InfoName = ContentFileName;
            if (GALVATRA.Common.Utils.StrIsNullOrEmpty(ContentFileName))
                InfoName = "OtherInfo";//默认为OtherInfo

            // TempletLayout controls padding of the last grid row: 0 pads with "<td></td>", 1 with
            // "<li></li>", and -1 or any other value adds nothing.
            int TempletLayoutVar = -1; //排版
            TempletLayoutVar = GALVATRA.Common.TypeCon.StrToInt(TempletLayout, TempletLayoutVar);
            StringBuilder BodySb = new StringBuilder();
            StringBuilder ContentSb = new StringBuilder();
            int chilTotal = 0;
            
            int ContPageSize = 0;
            // Records per page are rows times columns, so 3 rows of 4 columns fetch 12 per page.
            ContPageSize = ShowRowsVar * ShowColumnsVar;
            // The filter starts from WhereClip.All and is narrowed with &&.
            WhereClip ContWhere = WhereClip.All;
            if (ClassIDVar != 0)
            {
                // When the class id has no matching OtherClass, no class filter is added and every
                // class is searched.
                OtherClass otherClass = (new GALVATRA_OtherClass()).GetModel(ClassIDVar);
                if (otherClass != null)
                {
                    // This is a substring match on the class path: any record whose OtherClassPath
                    // contains the selected class's ClassPath is included.
                    ContWhere = ContWhere && OtherInfo._.OtherClassPath.Contains(otherClass.ClassPath);
                }
            }
            // The type filter is applied in every case.
            ContWhere = ContWhere && OtherInfo._.OtherType == ShowTypeVar;

            OrderByClip orderByC = OrderByClip.Default;
            switch (OrderIdVar)
            {
                case 0:
                    orderByC = orderByC && OtherInfo._.ID.Desc;
                    break;
                case 1:
                    orderByC = orderByC && OtherInfo._.ID.Asc;
                    break;
                default:
                    break;
            }

            // The count uses the same filter as the page query. The pager needs it to compute the
            // number of pages.
            chilTotal = DbSession.Default.Count<OtherInfo>(ContWhere);
            SourceList<OtherInfo> blist = new SourceList<OtherInfo>();
            // Fetches only the current page, which holds at most ContPageSize records.
            blist = DbSession.Default.From<OtherInfo>().Where(ContWhere).OrderBy(orderByC).ToListPage(ContPageSize, pagesVar).DataSource as SourceList<OtherInfo>;
            
            
            // y numbers records across the whole page, starting at 1, and continues across grid
            // rows.
            int y = 0;
            // This is the number of full rows. For example, 7 records in 3 columns give 2 full
            // rows and 1 leftover record.
            int row = blist.Count / (ShowColumnsVar);
            // One business object is reused for every [#ClassName] lookup in the loops below.
            PRINOFEN.Web.GALVATRA_OtherClass OtherClassBll = new PRINOFEN.Web.GALVATRA_OtherClass();
            // Without a child template, the rows and columns are ignored. Each record is rendered
            // into the whole label body and the results are concatenated.
            if (Label_ChildInserted.Length == 0)
            {
                //没找到子标签
                foreach (GALVATRA.Model.OtherInfo oModel in blist)
                {
                    y++;
                    string body = "";
                    body = LabelBody;
                    body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Num]", y.ToString());
                    body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Numjs]", (y - 1).ToString());
                    // AddDate is read through .Value, so every listed record needs a non-null date
                    // or the Nullable access throws.
                    body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Date]", GALVATRA.Common.DTime.FormatDate(oModel.AddDate.Value, 0));
                    body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Url]", Common.UrlStr(InfoName, "Id=" + oModel.ID, ""));
                    body = GALVATRA.Common.StringHelper.GetReplace(body, "[#PhotoB]", GetPhoto(oModel.OtherPicBUrl, 1));
                    body = GALVATRA.Common.StringHelper.GetReplace(body, "[#PhotoS]", GetPhoto(oModel.OtherSmallUrl, 2));
                    // A NameCharacter of 0 inserts the full title. Any other number is passed to
                    // FixLengthB as the length for the shortened title.
                    if (TypeCon.StrToInt(NameCharacter) == 0)
                        body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Name]", oModel.OtherTitle);
                    else
                        body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), oModel.OtherTitle));
                    body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Content]", oModel.OtherContent);
                    // The class record is queried only when the template actually uses
                    // [#ClassName]. This avoids one database call per record otherwise.
                    if (body.IndexOf("[#ClassName]") > -1)
                    {
                        body = GALVATRA.Common.StringHelper.GetReplace(body, "[#ClassName]", OtherClassBll.GetModel(GALVATRA.Common.TypeCon.StrToInt(oModel.OtherClassId)).ClassName);
                    }
                    else
                        body = GALVATRA.Common.StringHelper.GetReplace(body, "[#ClassName]", "");
                    ContentSb.Append(body);
                }
            }
            else//找到子标签
            {
                // Each full row takes ShowColumnsVar records, renders them with the child
                // template, and wraps them in its own copy of the label body.
                for (int i = 0; i < row; i++)
                {
                    string label = "";
                    StringBuilder bc = new StringBuilder();

                    // GetRange(start, count) takes row i's slice. With 3 columns, row 1 covers
                    // records 3 to 5.
                    SourceList<OtherInfo> list = blist.GetRange(i * (ShowColumnsVar), ShowColumnsVar);
                    foreach (GALVATRA.Model.OtherInfo oModel in list)
                    {
                        y++;
                        string body = "";
                        body = Label_ChildInserted;
                        body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Num]", y.ToString());
                        body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Numjs]", (y - 1).ToString());
                        body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Date]", GALVATRA.Common.DTime.FormatDate(oModel.AddDate.Value, 0));
                        body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Url]", Common.UrlStr(InfoName, "Id=" + oModel.ID, ""));
                        body = GALVATRA.Common.StringHelper.GetReplace(body, "[#PhotoB]", GetPhoto(oModel.OtherPicBUrl, 1));
                        body = GALVATRA.Common.StringHelper.GetReplace(body, "[#PhotoS]", GetPhoto(oModel.OtherSmallUrl, 2));
                        if (TypeCon.StrToInt(NameCharacter) == 0)
                        {
                            body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Name]", oModel.OtherTitle);
                        }
                        else
                            body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), oModel.OtherTitle));
                        body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Content]", oModel.OtherContent);
                        if (body.IndexOf("[#ClassName]") > -1)
                        {
                            body = GALVATRA.Common.StringHelper.GetReplace(body, "[#ClassName]", OtherClassBll.GetModel(GALVATRA.Common.TypeCon.StrToInt(oModel.OtherClassId)).ClassName);
                        }
                        else
                            body = GALVATRA.Common.StringHelper.GetReplace(body, "[#ClassName]", "");
                        bc.Append(body);
                    }
                    // The row's rendered cells replace Label_ChildContent inside a fresh copy of
                    // the label body. BodySb collects one wrapper per row.
                    label = LabelBody;
                    label = GALVATRA.Common.StringHelper.GetReplace(label, Label_ChildContent, bc.ToString());
                    BodySb.Append(label);
                }
                // Renders the leftover records that do not fill a complete row.
                if (blist.Count > (row * ShowColumnsVar))//求出余数
                {
                    string label = "";
                    StringBuilder bc = new StringBuilder();

                    // With 7 records in 3 columns, this starts at index 6 and takes 1 record.
                    SourceList<OtherInfo> list = blist.GetRange(row * ShowColumnsVar, blist.Count - row * ShowColumnsVar);
                    foreach (GALVATRA.Model.OtherInfo oModel in list)
                    {
                        y++;
                        string body = "";
                        body = Label_ChildInserted;
                        body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Num]", y.ToString());
                        body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Numjs]", (y - 1).ToString());
                        body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Date]", GALVATRA.Common.DTime.FormatDate(oModel.AddDate.Value, 0));
                        body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Url]", Common.UrlStr(InfoName, "Id=" + oModel.ID, ""));
                        body = GALVATRA.Common.StringHelper.GetReplace(body, "[#PhotoB]", GetPhoto(oModel.OtherPicBUrl, 1));
                        body = GALVATRA.Common.StringHelper.GetReplace(body, "[#PhotoS]", GetPhoto(oModel.OtherSmallUrl, 2));
                        if (TypeCon.StrToInt(NameCharacter) == 0)
                        {
                            body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Name]", oModel.OtherTitle);
                        }
                        else
                            body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), oModel.OtherTitle));
                        body = GALVATRA.Common.StringHelper.GetReplace(body, "[#Content]", oModel.OtherContent);
                        if (body.IndexOf("[#ClassName]") > -1)
                        {
                            body = GALVATRA.Common.StringHelper.GetReplace(body, "[#ClassName]", OtherClassBll.GetModel(GALVATRA.Common.TypeCon.StrToInt(oModel.OtherClassId)).ClassName);
                        }
                        else
                            body = GALVATRA.Common.StringHelper.GetReplace(body, "[#ClassName]", "");
                        bc.Append(body);
                    }
                    // Pads the last row to full width: ((2 + 1) × 3) − 7 = 2 empty cells for 7
                    // records in 3 columns.
                    for (int i = 0; i < ((row + 1) * ShowColumnsVar) - blist.Count; i++)
                    {
                        switch (TempletLayoutVar)
                        {
                            case 0:
                                bc.Append("<td></td>");
                                break;
                            case 1:
                                bc.Append("<li></li>");
                                break;
                            case -1:
                                break;
                            default:
                                break;
                        }
                    }
                    // The partial row is wrapped the same way as full rows.
                    label = LabelBody;
                    label = GALVATRA.Common.StringHelper.GetReplace(label, Label_ChildContent, bc.ToString());
                    BodySb.Append(label);
                }
            }

            //处理页码
            if (!GALVATRA.Common.Utils.StrIsNullOrEmpty(ContentSb.ToString()) || !GALVATRA.Common.Utils.StrIsNullOrEmpty(BodySb.ToString()))
            {
                // Output comes from BodySb when the child-template path produced rows, and from
                // ContentSb otherwise.
                StringBuilder LabelOut = new StringBuilder();
                // This assignment shares the builder rather than copying it, so the pager HTML
                // appended below goes straight onto the chosen builder.
                LabelOut = ContentSb;
                if (!GALVATRA.Common.Utils.StrIsNullOrEmpty(BodySb.ToString()))
                    LabelOut = BodySb;
                // The pager is added only when pagination is on and the label contains a page
                // child template.
                if (WhetherPagination == "0")
                {
                    if (Label_ChildPageContent.Length != 0)
                    {
                        // The page template's [#PageUrl] and [#NextPage] are filled with links
                        // that keep ClassId when one is set.
                        string pagehtml = Label_ChildPageInserted;
                        if (ClassIDVar != 0)
                        {
                            // [#PageUrl] carries Action=Page, which makes the redirect near the
                            // top send the request to a clean URL with pages set.
                            pagehtml = GALVATRA.Common.StringHelper.GetReplace(pagehtml, "[#PageUrl]", Common.UrlStr(UrlName, "Action=Page;ClassId=" + ClassIDVar + ";pages=" + pagesVar, ""));
                            // SetLink1 receives the total record count, current page, page size
                            // and PageUnit to build the page links.
                            pagehtml = GALVATRA.Common.StringHelper.GetReplace(pagehtml, "[#NextPage]", SetLink1(chilTotal, pagesVar, ContPageSize, PageUnit, "", 0, "ClassId=" + ClassIDVar));
                        }
                        else
                        {
                            pagehtml = GALVATRA.Common.StringHelper.GetReplace(pagehtml, "[#PageUrl]", Common.UrlStr(UrlName, "Action=Page;pages=" + pagesVar, ""));
                            pagehtml = GALVATRA.Common.StringHelper.GetReplace(pagehtml, "[#NextPage]", SetLink1(chilTotal, pagesVar, ContPageSize, PageUnit, "", 0, ""));
                        }

                        LabelOut.Append(pagehtml);
                    }
                    
                        
                }
                // Returns the rendered records, followed by the pager when it was added.
                return LabelOut.ToString();
            }
            else
            //没有内容
                if (GALVATRA.Common.TypeCon.StrToInt(WhetherPagination) == 0)
                    return "没有相关信息";
                else
                    return string.Empty;
            
        }
        #endregion
	}
}
