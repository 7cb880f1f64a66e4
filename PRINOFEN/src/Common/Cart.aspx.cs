/*
 * Keeps a shopping cart in the "ShopCar" cookie and turns it into orders, doing all work on the
 * first request only, with the Action query value choosing the branch. The cookie string is
 * URL-encoded and then encrypted on write, and decrypted and then URL-decoded on read. Inside it,
 * items are separated by "|" and each item has five space-separated fields: product id, language,
 * color, size, quantity. "delete" drops one item, and "order" saves detail rows and an order
 * header, then removes the ordered items. Any other value adds an item or raises its quantity.
 */
using System;
using System.Data;
using GALVATRA.Common;
using GALVATRA.Pager;
using GALVATRA.Caches;
using PRINOFEN.Web;
using MySoft.Data;
using GALVATRA.Model;

public partial class Common_Cart : BasicPage
{
    /// <summary>
    /// Read from the query string when the page instance is created; Page_Load lower-cases it, so
    /// "Delete" and "delete" take the same branch.
    /// </summary>
    string Action = UrlOper.GetString("Action");
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            string mystr = string.Empty;
            string strUrlReferrer = UrlOper.GetUrlReferrer();
            switch (Action.ToLower())
            {
                case "delete":
                    #region 删除购物车数据
                    // Num is a position counted only among items whose language matches, not a
                    // position in the whole cart string.
                    int Num = UrlOper.GetInt("Num", 0);
                    string mzLanguage = UrlOper.GetString("Language");
                    if (Utils.StrIsNullOrEmpty(mzLanguage))
                    {
                        mzLanguage = "zh";
                    }
                    if (CookieHelper.GetCookies("ShopCar") != null)
                    {
                        string strProducts = DataSecurity.UrlDecodes(Decrypt(CookieHelper.GetCookie("ShopCar")));
                        // A string with no "|" holds a single item. If that item's language
                        // matches, it is removed by expiring the cookie a day in the past,
                        // whatever Num is.
                        if (strProducts.IndexOf("|") == -1)
                        {
                            string[] f = StringHelper.SplitString(strProducts, " ");
                            if (f[1] == mzLanguage) { CookieHelper.SetCookie1("ShopCar", DateTime.Now.AddDays(-1)); }
                        }
                        else
                        {
                            string[] pro = StringHelper.SplitString(strProducts, "|");
                            int j = 0;
                            for (int i = 0; i < pro.Length; i++)
                            {
                                string[] f = StringHelper.SplitString(pro[i], " ");
                                // j advances only for items of the matching language, because ||
                                // stops at the first test when the language differs. Example: cart
                                // "5 zh red L 2|7 en blue M 1|9 zh red S 3" with language zh and
                                // Num 1. The first item has j 0 and is kept, and the en item is
                                // kept without moving j. The third item has j 1 and is dropped,
                                // leaving "5 zh red L 2|7 en blue M 1".
                                if (f[1] != mzLanguage || j++ != Num)
                                {
                                    mystr += pro[i] + "|";
                                }
                            }
                            // Each kept item was written with a trailing "|", so the last one is
                            // trimmed before the string is encoded, encrypted and written back.
                            mystr = mystr.TrimEnd('|');
                            CookieHelper.SetCookie("ShopCar", Encrypt(DataSecurity.UrlEncodes(mystr)));
                        }
                    }
                    // Returns to the referring page whether or not a cart cookie was present.
                    Response.Redirect(strUrlReferrer);
                    #endregion
                    break;
                case "order":
                    #region 提交订单
                    string OUserName = UrlOper.GetString("UserName");
                    string OUserTel = UrlOper.GetString("UserTel");
                    string OUserPhone = UrlOper.GetString("UserPhone");
                    string OUserEmail = UrlOper.GetString("UserEmail");
                    string OUserPost = UrlOper.GetString("UserPost");
                    string OUserAdd = UrlOper.GetString("UserAdd");
                    // Only items whose language field equals this value are ordered; items of
                    // other languages stay in the cart.
                    string OLanguage = UrlOper.GetString("Language");
                    if (Utils.StrIsNullOrEmpty(OLanguage))
                    {
                        OLanguage = "zh";
                    }
                    decimal OrderTotal = 0;
                    // The order number is the local time text with ':', '-', ' ' and '/' removed.
                    // Its shape therefore follows the server culture's date format, and it changes
                    // at most once a second. Every detail row and the header carry the same
                    // number.
                    string OrderNum = DateTime.Now.ToLocalTime().ToString().Replace(":", "").Replace("-", "").Replace(" ", "").Replace("/", "");
                    // In the single-item branch this one object is filled and saved; the
                    // multi-item branch replaces it with a fresh object for each item.
                    OrderDetail OrderDetails = new OrderDetail();
                    if (CookieHelper.GetCookies("ShopCar") != null)
                    {
                        string strProducts = DataSecurity.UrlDecodes(Decrypt(CookieHelper.GetCookie("ShopCar")));
                        if (strProducts.IndexOf("|") == -1)
                        {
                            string[] f = StringHelper.SplitString(strProducts, " ");
                            if (f[1] == OLanguage)
                            {
                                OrderDetails.OrderNum = OrderNum;
                                OrderDetails.Product_Id = TypeCon.StrToInt(f[0]);
                                OrderDetails.Product_Num = TypeCon.StrToInt(f[4]);
                                // "zh" items take their price from Products.ProPPice and are
                                // flagged Olanguage 1. Any other language uses
                                // EnProducts.EnProPPice and flag 0. A product id with no matching
                                // row gets price 0 and is still saved.
                                if (OLanguage == "zh")
                                {
                                    Products Productse = DbSession.Default.From<Products>().Where(Products._.ID == OrderDetails.Product_Id).ToSingle();
                                    if (Productse != null)
                                    {
                                        OrderDetails.Price = Productse.ProPPice;
                                    }
                                    else
                                    {
                                        OrderDetails.Price = 0;
                                    }
                                    OrderDetails.Olanguage = 1;
                                }
                                else
                                {
                                    EnProducts Productse = DbSession.Default.From<EnProducts>().Where(EnProducts._.ID == OrderDetails.Product_Id).ToSingle();
                                    if (Productse != null)
                                    {
                                        OrderDetails.Price = Productse.EnProPPice;
                                    }
                                    else
                                    {
                                        OrderDetails.Price = 0;
                                    }
                                    OrderDetails.Olanguage = 0;
                                }
                                
                                OrderDetails.Color = f[2];
                                OrderDetails.Size = f[3];
                                DbSession.Default.Save(OrderDetails);
                                // Running total of price times quantity; for example, price 12.5
                                // and quantity 3 add 37.5. The total becomes the header's
                                // OPriceCount.
                                OrderTotal += Convert.ToDecimal(OrderDetails.Price) * Convert.ToDecimal(OrderDetails.Product_Num);
                            }
                            else
                            {
                                if (OLanguage == "zh")
                                {
                                    MessageBox.Alert("购物车为空!", MessageBox.MessageTitle.网页提示);
                                }
                                else
                                {
                                    MessageBox.Alert("Shopping cart is empty!", MessageBox.MessageTitle.网页提示);
                                }
                            }
                        }
                        else
                        {
                            string[] pro = StringHelper.SplitString(strProducts, "|");
                            // Counts the items of the requested language, so the empty-cart
                            // message is shown when none matched.
                            int yesnum = 0;
                            for (int i = 0; i < pro.Length; i++)
                            {
                                string[] f = StringHelper.SplitString(pro[i], " ");
                                
                                if (f[1] == OLanguage)
                                {
                                    yesnum++;
                                    // A new entity for each item keeps every saved detail separate
                                    // instead of re-saving the previous object.
                                    OrderDetails = new OrderDetail();
                                    OrderDetails.OrderNum = OrderNum;
                                    OrderDetails.Product_Id = TypeCon.StrToInt(f[0]);
                                    OrderDetails.Product_Num = TypeCon.StrToInt(f[4]);
                                    if (OLanguage == "zh")
                                    {
                                        Products Productse = DbSession.Default.From<Products>().Where(Products._.ID == OrderDetails.Product_Id).ToSingle();
                                        if (Productse != null)
                                        {
                                            OrderDetails.Price = Productse.ProPPice;
                                        }
                                        else
                                        {
                                            OrderDetails.Price = 0;
                                        }
                                        OrderDetails.Olanguage = 1;
                                    }
                                   else
                                    {
                                        EnProducts Productse = DbSession.Default.From<EnProducts>().Where(EnProducts._.ID == OrderDetails.Product_Id).ToSingle();
                                        if (Productse != null)
                                        {
                                            OrderDetails.Price = Productse.EnProPPice;
                                        }
                                        else
                                        {
                                            OrderDetails.Price = 0;
                                        }
                                        OrderDetails.Olanguage = 0;
                                    }
                                    OrderDetails.Color = f[2];
                                    OrderDetails.Size = f[3];
                                    DbSession.Default.Save(OrderDetails);
                                    OrderTotal += Convert.ToDecimal(OrderDetails.Price) * Convert.ToDecimal(OrderDetails.Product_Num);
                                }
                            }
                            if (yesnum == 0)
                            {
                                if (OLanguage == "zh")
                                {
                                    MessageBox.Alert("购物车为空!", MessageBox.MessageTitle.网页提示);
                                }
                                else
                                {
                                    MessageBox.Alert("Shopping cart is empty!", MessageBox.MessageTitle.网页提示);
                                }
                            }
                        }
                        // The header is built after the detail rows so it can carry the
                        // accumulated OrderTotal. UserId is 0, OState starts at 1, and
                        // Orderlanguage uses the same 1 for "zh" and 0 for others as the detail
                        // rows.
                        OrderList OrderLists = new OrderList();
                        OrderLists.OrderNum = OrderNum;
                        OrderLists.UserId = 0;
                        OrderLists.OrderDate = GALVATRAPage.Now();
                        OrderLists.OrderUserName = OUserName;
                        OrderLists.OrderAdd = OUserAdd;
                        OrderLists.OrderTel = OUserTel;
                        OrderLists.OrderPhone = OUserPhone;
                        OrderLists.OrderEmail = OUserEmail;
                        OrderLists.OrderPostCode = OUserPost;
                        if (OLanguage == "zh")
                        {
                            OrderLists.Orderlanguage = 1;
                        }
                        else
                        {
                            OrderLists.Orderlanguage = 0;
                        }
                        OrderLists.OState = 1;
                        OrderLists.OPriceCount = OrderTotal;
                        // A zero return from Save is treated as failure, and the cart cookie is
                        // then left unchanged.
                        if (DbSession.Default.Save(OrderLists) == 0)
                        {
                            if (OLanguage == "zh")
                            {
                                MessageBox.Alert("订单提交失败!", MessageBox.MessageTitle.网页提示);
                            }
                            else
                            {
                                MessageBox.Alert("Orders submitted failure!", MessageBox.MessageTitle.网页提示);
                            }
                        }
                        else
                        {
                            //清空购物车
                            if (strProducts.IndexOf("|") == -1)
                            {
                                // For a single-item cart, the cookie is expired only if that item
                                // was in the order's language.
                                string[] f = StringHelper.SplitString(strProducts, " ");
                                if (f[1] == OLanguage) { CookieHelper.SetCookie1("ShopCar", DateTime.Now.AddDays(-1)); }
                            }
                            else
                            {
                                string[] pro = StringHelper.SplitString(strProducts, "|");
                                for (int i = 0; i < pro.Length; i++)
                                {
                                    string[] f = StringHelper.SplitString(pro[i], " ");
                                    // Rebuilds the cart from items of other languages only; mystr
                                    // is still empty here because nothing earlier in this branch
                                    // writes to it.
                                    if (f[1] != OLanguage)
                                    {
                                        mystr += pro[i] + "|";
                                    }
                                }
                                mystr = mystr.TrimEnd('|');
                                // When no item of another language remains, the cookie is expired
                                // instead of being written back empty.
                                if (Utils.StrIsNullOrEmpty(mystr)) { CookieHelper.SetCookie1("ShopCar", DateTime.Now.AddDays(-1)); }
                                else { CookieHelper.SetCookie("ShopCar", Encrypt(DataSecurity.UrlEncodes(mystr))); }
                            }
                            if (OLanguage == "zh")
                            {
                                // The success text for the language is joined with the product
                                // page path after "@" and a link label after "|": Pruduct.aspx for
                                // "zh", En/Product.aspx otherwise.
                                AdminMsg(1, "订单提交成功!" + "@" + Cms.Dir + "Pruduct.aspx|返回产品页", 1);
                            }
                            else
                            {
                                AdminMsg(1, "Orders submitted successfully!" + "@" + Cms.Dir + "En/Product.aspx|Returns a product page", 1);
                            }
                        }
                    }
                    else
                    {
                        // Reached when there is no ShopCar cookie at all; no detail rows or header
                        // are saved on this path.
                        if (OLanguage == "zh")
                        {
                            MessageBox.Alert("购物车为空!", MessageBox.MessageTitle.网页提示);
                        }
                        else
                        {
                            MessageBox.Alert("Shopping cart is empty!", MessageBox.MessageTitle.网页提示);
                        }
                    }
                    #endregion
                    break;
                default:
                    #region 添加至购物车
                    // Adding to the cart: GNum falls back to 1 when the query gives no quantity,
                    // and Language falls back to "zh".
                    int ProId = UrlOper.GetInt("ProId", 0);
                    string Language = UrlOper.GetString("Language");
                    string Color = UrlOper.GetString("Color");
                    string Size = UrlOper.GetString("Size");
                    int GNum = UrlOper.GetInt("GNum", 1);
                    string ShopCarUrl = UrlOper.GetString("ShopCarUrl");
                    if (Utils.StrIsNullOrEmpty(Language))
                    {
                        Language = "zh";
                    }
                    // ShopCarUrl is where the browser goes after the cookie is written; a value
                    // that IsLocalUrl rejects triggers an admin message asking for the cart page
                    // path in the template.
                    if (!IsLocalUrl(ShopCarUrl))
                    {
                        AdminMsg(0, "请在模板中写入购物车页面路径！ShopCarUrl");
                    }
                    if (CookieHelper.GetCookies("ShopCar") != null)
                    {
                        string strProducts = DataSecurity.UrlDecodes(Decrypt(CookieHelper.GetCookie("ShopCar")));
                        if (strProducts.IndexOf("|") == -1)
                        {
                            string[] f = StringHelper.SplitString(strProducts, " ");
                            int Product_Id = TypeCon.StrToInt(f[0]);
                            string ProLanguage = f[1];
                            string OColor = f[2];
                            string OSize = f[3];
                            int OProduct_Num = TypeCon.StrToInt(f[4]);
                            // A stored item matches only when id, language, color and size are all
                            // equal; the quantities are then added. For example, stored "5 zh red
                            // L 2" plus GNum 1 becomes "5 zh red L 3".
                            if (Product_Id == ProId && ProLanguage == Language && Color == OColor && Size == OSize)
                            {
                                GNum = GNum + OProduct_Num;
                                mystr = ProId + " " + Language + " " + Color + " " + Size + " " + GNum;
                            }
                            else
                            {
                                // When there is no match, the stored item is kept first and the
                                // new item is appended after a "|".
                                mystr = Product_Id + " " + ProLanguage + " " + OColor + " " + OSize + " " + OProduct_Num + "|";
                                mystr = mystr + ProId + " " + Language + " " + Color + " " + Size + " " + GNum;
                            }
                        }
                        else
                        {
                            string[] pro = StringHelper.SplitString(strProducts, "|");
                            // found records whether any stored item absorbed the new quantity, so
                            // the new item is appended only when none did.
                            bool found = false;
                            for (int i = 0; i < pro.Length; i++)
                            {
                                string[] f = StringHelper.SplitString(pro[i], " ");
                                int Product_Id = TypeCon.StrToInt(f[0]);
                                string ProLanguage = f[1];
                                string OColor = f[2];
                                string OSize = f[3];
                                int OProduct_Num = TypeCon.StrToInt(f[4]);
                                if (Product_Id == ProId && ProLanguage == Language && Color == OColor && Size == OSize)
                                {
                                    GNum = GNum + OProduct_Num;
                                    // Every rebuilt item ends with "|", and the trim after the
                                    // loop removes the last one.
                                    mystr = mystr + ProId + " " + Language + " " + Color + " " + Size + " " + GNum + "|";
                                    found = true;
                                }
                                else
                                {
                                    mystr = mystr + Product_Id + " " + ProLanguage + " " + OColor + " " + OSize + " " + OProduct_Num + "|";

                                }
                            }
                            if (!found) mystr = mystr + ProId + " " + Language + " " + Color + " " + Size + " " + GNum;
                            mystr = mystr.TrimEnd('|');
                        }
                    }
                    else
                    {
                        // With no cookie yet, the cart starts with just this item.
                        mystr = ProId + " " + Language + " " + Color + " " + Size + " " + GNum;
                    }
                    // Encoding and then encrypting mirrors the decrypt-then-decode reads in every
                    // branch.
                    CookieHelper.SetCookie("ShopCar", Encrypt(DataSecurity.UrlEncodes(mystr)));
                    Response.Redirect(ShopCarUrl);
                    #endregion
                    break;
            }

        }
    }

}
