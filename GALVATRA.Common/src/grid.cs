/*
 * Turns a list of column descriptions and a DataTable into an HTML string for a page to insert as
 * markup, as either a div-based list or a table. Each BuiltGrid overload writes one header cell
 * per ColInfo, then one cell per ColInfo for each DataRow, in the same list order. A plain cell
 * shows one field, HTML-encoded. When ColType is "1", the cell fills the composite format
 * ColFormat from TempleCol entries, each a constant or a field name. Sorting overloads put the
 * sort state into an onclick script call through ScriptArg. The instance overload can instead hand
 * each template cell's values to TempleCommand subscribers.
 */
using System.Data;
using System.Web;
using System.Collections.Generic;
using System.Text;
using System.Collections;

namespace GALVATRA.Common
{
    /// <summary>
    /// The TempleCommand event is the only state; every overload except the one taking isdelegate
    /// is static and builds its output from its arguments alone.
    /// </summary>
    public class Grid
    {  
		//<!--定义事件-->
		 public event Templehandler TempleCommand;
		 
		//<!--定义调用方法-->
		 protected virtual string OnTempleCommand(object sender) 
		 {
        	
			// Copying the event into a local before the null check keeps a subscriber removed
			// between the check and the call from turning the call into a null invocation.
			Templehandler TempleHandler = this.TempleCommand;
			//<!--判断TempleHandler是否为空，不为空说明有调用函数-->
			if (TempleHandler != null) 
			{
				
				// The sender is the Hashtable built for one cell. With several subscribers, the
				// multicast call returns only the last handler's string.
				return TempleHandler(sender); //<!--执行调用事件方法-->
			}
			
			// With no subscriber the cell gets an empty string, so it renders as only &nbsp;.
			return ""; //<!--表示调用未执行-->
			
		 }

        /// <summary>
        /// 创建html表格
        /// </summary>
        /// <param name="colinfos">列信息</param>
        /// <param name="pageindex">当前页码</param>
        /// <param name="record">总记录</param>
        /// <param name="pagesize">每页大小</param>
        /// <param name="dt">数据集</param>
        public static string BuiltGrid(List<ColInfo> colinfos,int pageindex,int record,int pagesize,DataTable dt)
        {
            // Opens four nested divs. The header closes two of them, each row opens and closes its
            // own two, and the end closes the last two, so the markup stays balanced for any row
            // count. The paging arguments are not read here.
            StringBuilder build = new StringBuilder();
            build.Append("<div class=\"bbs-list-nav\" style=\"MARGIN-TOP: 5px\"> \n");
            build.Append("<div class=\"bbs-plate-nav\"> \n");
            build.Append("<div class=\"Plate-th\"> \n");
            build.Append("<div class=\"Plate-th-r3\" style=\" width:100%;\"> \n");

            //拼列
            foreach (ColInfo c in colinfos)
            {
                 
                  // ColName and ColWidth are written without encoding, so a header name may carry
                  // markup. ColWidth goes straight into the style and should be a CSS length such
                  // as "120px".
                  build.Append("<div class=\"Htitle1\" style=\"WIDTH: " + c.ColWidth + "\">" + c.ColName + "</div> \n"); 
            }

            build.Append("</div> \n"); 
            build.Append("</div> \n"); 

            //拼数据
            if (dt.Rows.Count > 0)
            {
              foreach (DataRow dr in dt.Rows)
              {
                build.Append("<div class=\"plate-list2\" onmouseover=\"this.className='plate-result-on'\" onmouseout=\"this.className='plate-list2'\"> \n");
                build.Append("<div class=\"Plate-th-r3\" style=\" width:100%;\"> \n");

                foreach (ColInfo c in colinfos)
                {
                   
                      // Indexing by a column name the DataTable lacks throws ArgumentException. A
                      // DBNull value prints as an empty string, and HtmlEncode makes a value such
                      // as "<b>" show as text.
                      build.Append("<div class=\"Htitle2\" style=\"WIDTH: " + c.ColWidth + "; LINE-HEIGHT: 30px; TEXT-ALIGN: center\">" + HttpUtility.HtmlEncode(dr[c.ColFieldName].ToString()) + "</div> \n");
                   
                }

             // Each row closes the two divs it opened.
             build.Append("</div></div> \n");  

                }

            }
            // Closes bbs-plate-nav and bbs-list-nav, the two wrappers still open after the rows.
            build.Append("</div></div> \n");  
            return build.ToString();

        }
        /// <summary>
        /// 创建html表格(带分页)
        /// </summary>
        /// <param name="colinfos">列信息</param>
        /// <param name="pageindex">当前页码</param>
        /// <param name="record">总记录</param>
        /// <param name="pagesize">每页大小</param>
        /// <param name="dt">数据集</param>
       public static string BuiltGrid(List<ColInfo> colinfos, int pageindex, int record, int pagesize, DataTable dt, string sortname, string orderby, string page)
        {
            orderby = ScriptArg(orderby);
            page = ScriptArg(page);
            StringBuilder build = new StringBuilder();
            // A bordered table is used: one header row first, then one tr per DataRow.
            build.Append("<table width=\"100%\" border=\"1\" align=\"center\" cellspacing=\"0\"   class=\"t1\"> \n");

            build.Append("<tr> \n");

            //拼列
            foreach (ColInfo c in colinfos)
            {
                // Only the header whose ColSortName equals sortname gets an arrow class. A column
                // built without a sort name has a null ColSortName, so it also matches when
                // sortname is null. Example: sortname "price" with orderby "1" gives price the up
                // class, and other sortable headers get the plain class.
                if (c.ColSortName == sortname)
                {
                    if (c.IsOrder)
                    {
                        // The test uses the encoded orderby; "1" encodes to itself, so the test
                        // still works. Any other value, empty included, picks the down class.
                        if (orderby == "1")
                        {
                            // The link calls showlist with the fixed first argument 'guest' and a
                            // query of orderid, orderby and page. It passes the orderby and page
                            // it was given unchanged; nothing here flips the direction.
                            build.Append("<td class=\"gridtitle\" style=\"WIDTH: " + c.ColWidth + "\"> <a class=\"listFormHeaderLinksup\" onclick=\"showlist('guest','orderid=" + c.ColSortName + "&orderby=" + orderby + "&page=" + page + "')\" href=\"javascript:;\">" + c.ColName + "</a></td> \n");

                        }
                        else
                        {
                            build.Append("<td class=\"gridtitle\" style=\"WIDTH: " + c.ColWidth + "\"> <a class=\"listFormHeaderLinksdown\" onclick=\"showlist('guest','orderid=" + c.ColSortName + "&orderby=" + orderby + "&page=" + page + "')\" href=\"javascript:;\">" + c.ColName + "</a></td> \n");
                        }
                    }
                    else 
                    {
                        // With IsOrder false the header keeps the link look but gets no onclick,
                        // so clicking does nothing.
                        build.Append("<td class=\"gridtitle\" style=\"WIDTH: " + c.ColWidth + "\"> <a class=\"listFormHeaderLinks\"  href=\"javascript:;\">" + c.ColName + "</a></td> \n");
                        
                    }
                }
                else
                {
                    if (c.IsOrder)
                    {
                        build.Append("<td class=\"gridtitle\" style=\"WIDTH: " + c.ColWidth + "\"> <a class=\"listFormHeaderLinks\" onclick=\"showlist('guest','orderid=" + c.ColSortName + "&orderby=" + orderby + "&page=" + page + "')\" href=\"javascript:;\">" + c.ColName + "</a></td> \n");
                    }
                    else 
                    {
                        build.Append("<td class=\"gridtitle\" style=\"WIDTH: " + c.ColWidth + "\"> <a class=\"listFormHeaderLinks\"  href=\"javascript:;\">" + c.ColName + "</a></td> \n");

                    }

                }

            }
            build.Append("</tr> \n");

            //拼数据
            if (dt.Rows.Count > 0)
            {
                // The row starts with the onmouseout class and swaps classes on pointer events. A
                // click sets 'onclick', which lasts until the pointer leaves.
                foreach (DataRow dr in dt.Rows)
                {
                    build.Append("<tr class=\"onmouseout\" onmouseover=\"this.className='onmouseover'\" onmouseout=\"this.className='onmouseout'\"  onclick=\"this.className='onclick'\" > \n");

                    foreach (ColInfo c in colinfos)
                    {
                        // Only ColType "1" takes the template path. Any other value, including the
                        // null left by the shorter ColInfo constructors, shows ColFieldName.
                        if (c.ColType == "1")
                        {

                            // The array is sized to the entry count and filled in list order, so
                            // entry k supplies placeholder {k}. A null ColFormatrValue throws
                            // here.
                            string[] tempval = new string[c.ColFormatrValue.Count];
                            int i = 0;
                            foreach (TempleCol t in c.ColFormatrValue)
                            {
                                //true表示常量
                                if (t.TempleType == "0")
                                {

                                    // Constants go in unencoded, so a constant may carry markup
                                    // such as a link.
                                    tempval[i] = t.TempleName;
                                }
                                else
                                {
                                    // A field entry uses TempleName as the column name and encodes
                                    // its value, as a plain cell does.
                                    tempval[i] = HttpUtility.HtmlEncode(dr[t.TempleName].ToString());
                                    
                                }
                                i = i + 1;
                            }
                            // ColFormat is used as a composite format string, so {0}, {1} and so
                            // on take the entries of tempval in the order of ColFormatrValue. An
                            // index at or beyond that count throws FormatException. Any literal
                            // brace, including one in ColWidth, must be written doubled. Example:
                            // a ColFormat of "<b>{0}</b> {1}" with values [field "name", constant
                            // "pcs"] and a row name of "A&B" gives "<b>A&amp;B</b> pcs".
                            build.AppendFormat("<td  style=\"WIDTH: " + c.ColWidth + "; LINE-HEIGHT: 28px; TEXT-ALIGN: left\" class=\"DG_Row\">" + c.ColFormat + "&nbsp;</td> \n",tempval);
                        }
                        else
                        {
                            // The trailing &nbsp; keeps an empty value from leaving the cell with
                            // no content.
                            build.Append("<td  style=\"WIDTH: " + c.ColWidth + "; LINE-HEIGHT: 28px; TEXT-ALIGN: left\" class=\"DG_Row\">" + HttpUtility.HtmlEncode(dr[c.ColFieldName].ToString()) + "&nbsp;</td> \n");
                        }
                    }

                    build.Append("</tr> \n");
                }
            }
            build.Append("</table> \n");
            return build.ToString();

        }
       /// <summary>
       /// 创建html表格(带分页、排序列javacript函数)
       /// </summary>
       /// <param name="colinfos">列信息</param>
       /// <param name="pageindex">当前页码</param>
       /// <param name="record">总记录</param>
       /// <param name="pagesize">每页大小</param>
       /// <param name="dt">数据集</param>
       /// <param name="function">javascript函数名</param>
       /// <param name="qry">javascript函数里 getid参数</param>
       public static string BuiltGrid(List<ColInfo> colinfos, int pageindex, int record, int pagesize, DataTable dt, string sortname, string orderby, string page,string function,string qry)
       {
           // qry becomes the first argument of the script call, so it gets the same two-step
           // encoding as orderby and page.
           orderby = ScriptArg(orderby);
           page = ScriptArg(page);
           qry = ScriptArg(qry);
           StringBuilder build = new StringBuilder();
           build.Append("<table width=\"100%\" border=\"1\" align=\"center\" cellspacing=\"0\"   class=\"t1\"> \n");

           build.Append("<tr> \n");

           //拼列
           foreach (ColInfo c in colinfos)
           {
               // The header rules match the previous overload. The difference is that the onclick
               // calls the function named by function, with qry, instead of showlist('guest').
               // function is written unencoded right before "(", so it should be a bare function
               // name.
               if (c.ColSortName == sortname)
               {
                   if (c.IsOrder)
                   {
                       if (orderby == "1")
                       {
                           // Example: function "loadGrid", qry "user", ColSortName "price",
                           // orderby "1" and page "2" give
                           // onclick="loadGrid('user','orderid=price&orderby=1&page=2')" with the
                           // up class.
                           build.Append("<td class=\"gridtitle\" style=\"WIDTH: " + c.ColWidth + "\"> <a class=\"listFormHeaderLinksup\" onclick=\"" + function + "('" + qry + "','orderid=" + c.ColSortName + "&orderby=" + orderby + "&page=" + page + "')\" href=\"javascript:;\">" + c.ColName + "</a></td> \n");

                       }
                       else
                       {
                           build.Append("<td class=\"gridtitle\" style=\"WIDTH: " + c.ColWidth + "\"> <a class=\"listFormHeaderLinksdown\" onclick=\"" + function + "('" + qry + "','orderid=" + c.ColSortName + "&orderby=" + orderby + "&page=" + page + "')\" href=\"javascript:;\">" + c.ColName + "</a></td> \n");
                       }
                   }
                   else
                   {
                       build.Append("<td class=\"gridtitle\" style=\"WIDTH: " + c.ColWidth + "\"> <a class=\"listFormHeaderLinks\"  href=\"javascript:;\">" + c.ColName + "</a></td> \n");

                   }
               }
               else
               {
                   if (c.IsOrder)
                   {
                       build.Append("<td class=\"gridtitle\" style=\"WIDTH: " + c.ColWidth + "\"> <a class=\"listFormHeaderLinks\" onclick=\"" + function + "('" + qry + "','orderid=" + c.ColSortName + "&orderby=" + orderby + "&page=" + page + "')\" href=\"javascript:;\">" + c.ColName + "</a></td> \n");
                   }
                   else
                   {
                       build.Append("<td class=\"gridtitle\" style=\"WIDTH: " + c.ColWidth + "\"> <a class=\"listFormHeaderLinks\"  href=\"javascript:;\">" + c.ColName + "</a></td> \n");

                   }

               }

           }
           build.Append("</tr> \n");

           //拼数据
           if (dt.Rows.Count > 0)
           {
               foreach (DataRow dr in dt.Rows)
               {
                   build.Append("<tr class=\"onmouseout\" onmouseover=\"this.className='onmouseover'\" onmouseout=\"this.className='onmouseout'\"  onclick=\"this.className='onclick'\" > \n");

                   foreach (ColInfo c in colinfos)
                   {
                       // Data rows are built exactly as in the previous overload, with cells
                       // carrying the DG_Row class.
                       if (c.ColType == "1")
                       {

                           string[] tempval = new string[c.ColFormatrValue.Count];
                           int i = 0;
                           foreach (TempleCol t in c.ColFormatrValue)
                           {
                               //true表示常量
                               if (t.TempleType == "0")
                               {

                                   tempval[i] = t.TempleName;
                               }
                               else
                               {
                                   tempval[i] = HttpUtility.HtmlEncode(dr[t.TempleName].ToString());

                               }
                               i = i + 1;
                           }
                           // Builds the cell the same way as the previous overload, so the same
                           // placeholder and brace rules apply to ColFormat and ColWidth.
                           build.AppendFormat("<td  style=\"WIDTH: " + c.ColWidth + "; LINE-HEIGHT: 28px; TEXT-ALIGN: left\" class=\"DG_Row\">" + c.ColFormat + "&nbsp;</td> \n", tempval);
                       }
                       else
                       {
                           build.Append("<td  style=\"WIDTH: " + c.ColWidth + "; LINE-HEIGHT: 28px; TEXT-ALIGN: left\" class=\"DG_Row\">" + HttpUtility.HtmlEncode(dr[c.ColFieldName].ToString()) + "&nbsp;</td> \n");
                       }
                   }

                   build.Append("</tr> \n");
               }
           }
           build.Append("</table> \n");
           return build.ToString();

       }

       /// <summary>
       /// 创建html表格(带分页、排序列javacript函数)
       /// </summary>
       /// <param name="colinfos">列信息</param>
       /// <param name="pageindex">当前页码</param>
       /// <param name="record">总记录</param>
       /// <param name="pagesize">每页大小</param>
       /// <param name="dt">数据集</param>
       /// <param name="isdelegate">是否是调用类</param>
       public string BuiltGrid(List<ColInfo> colinfos, int pageindex, int record, int pagesize, DataTable dt, string sortname, string orderby, string page, bool isdelegate)
       {
           // This overload is an instance method because it raises TempleCommand. With isdelegate
           // false it formats template cells like the static overloads, but without the DG_Row
           // class. Its headers always call showlist('guest').
           orderby = ScriptArg(orderby);
           page = ScriptArg(page);
           StringBuilder build = new StringBuilder();
           build.Append("<table width=\"100%\" border=\"1\" align=\"center\" cellspacing=\"0\"   class=\"t1\"> \n");

           build.Append("<tr> \n");

           //拼列
           foreach (ColInfo c in colinfos)
           {
               // The header logic is the same as the sortable static overload: the arrow class for
               // the matched sortable column and no onclick when IsOrder is false.
               if (c.ColSortName == sortname)
               {
                   if (c.IsOrder)
                   {
                       if (orderby == "1")
                       {
                           build.Append("<td class=\"gridtitle\" style=\"WIDTH: " + c.ColWidth + "\"> <a class=\"listFormHeaderLinksup\" onclick=\"showlist('guest','orderid=" + c.ColSortName + "&orderby=" + orderby + "&page=" + page + "')\" href=\"javascript:;\">" + c.ColName + "</a></td> \n");

                       }
                       else
                       {
                           build.Append("<td class=\"gridtitle\" style=\"WIDTH: " + c.ColWidth + "\"> <a class=\"listFormHeaderLinksdown\" onclick=\"showlist('guest','orderid=" + c.ColSortName + "&orderby=" + orderby + "&page=" + page + "')\" href=\"javascript:;\">" + c.ColName + "</a></td> \n");
                       }
                   }
                   else
                   {
                       build.Append("<td class=\"gridtitle\" style=\"WIDTH: " + c.ColWidth + "\"> <a class=\"listFormHeaderLinks\"  href=\"javascript:;\">" + c.ColName + "</a></td> \n");

                   }
               }
               else
               {
                   if (c.IsOrder)
                   {
                       build.Append("<td class=\"gridtitle\" style=\"WIDTH: " + c.ColWidth + "\"> <a class=\"listFormHeaderLinks\" onclick=\"showlist('guest','orderid=" + c.ColSortName + "&orderby=" + orderby + "&page=" + page + "')\" href=\"javascript:;\">" + c.ColName + "</a></td> \n");
                   }
                   else
                   {
                       build.Append("<td class=\"gridtitle\" style=\"WIDTH: " + c.ColWidth + "\"> <a class=\"listFormHeaderLinks\"  href=\"javascript:;\">" + c.ColName + "</a></td> \n");

                   }

               }

           }
           build.Append("</tr> \n");

           //拼数据
           if (dt.Rows.Count > 0)
           {
               foreach (DataRow dr in dt.Rows)
               {
                   build.Append("<tr class=\"onmouseout\" onmouseover=\"this.className='onmouseover'\" onmouseout=\"this.className='onmouseout'\"  onclick=\"this.className='onclick'\" > \n");

                   foreach (ColInfo c in colinfos)
                   {
                       // Only template cells can go to the handler. Plain cells are always encoded
                       // field values, whatever isdelegate is.
                       if (c.ColType == "1")
                       {
                            // hstems stays null on the non-delegate path, which never reads it.
                            Hashtable hstems=null;
                            
                            if (isdelegate)
                            {   
                                // A new table per cell means each handler call sees only that
                                // cell's entries. The handler's string is put into the cell
                                // unencoded.
                                hstems=new Hashtable();
                                foreach (TempleCol t in c.ColFormatrValue)
                                {
                                    //true:常量
                                    if (t.TempleType == "0")
                                    {
                                        // A constant is stored under its own name as both key and
                                        // value, so the handler can test for it by name. Two
                                        // entries with the same TempleName make Hashtable.Add
                                        // throw ArgumentException.
                                        hstems.Add(t.TempleName, t.TempleName);

                                    }
                                    else
                                    {   
                                        
                                        // A field entry is stored under its column name with the
                                        // raw string value, not HTML-encoded. Example: [constant
                                        // "edit", field "id"] on a row where id is 7 gives
                                        // {"edit":"edit", "id":"7"}.
                                        hstems.Add(t.TempleName, dr[t.TempleName].ToString());
                                        

                                    }
                                    
                                }
                                //调用外部方法
                                build.Append("<td  style=\"WIDTH: " + c.ColWidth + "; LINE-HEIGHT: 28px; TEXT-ALIGN: left\">" + OnTempleCommand(hstems) + "&nbsp;</td> \n");
                            }
                            else
                            {
                                // The same positional array as the static overloads; entry k fills
                                // {k} in ColFormat.
                                string[] tempval = new string[c.ColFormatrValue.Count];
                                int i = 0;
                                foreach (TempleCol t in c.ColFormatrValue)
                                {
                                    //true表示常量
                                    if (t.TempleType == "0")
                                    {

                                        tempval[i] = t.TempleName;
                                    }
                                    else
                                    {
                                        tempval[i] = HttpUtility.HtmlEncode(dr[t.TempleName].ToString());

                                    }
                                    i = i + 1;
                                }
                                build.AppendFormat("<td  style=\"WIDTH: " + c.ColWidth + "; LINE-HEIGHT: 28px; TEXT-ALIGN: left\">" + c.ColFormat + "&nbsp;</td> \n", tempval);
                           }
                       }
                       else
                       {
                           // Plain cells here carry no DG_Row class, unlike the sortable static
                           // overloads.
                           build.Append("<td  style=\"WIDTH: " + c.ColWidth + "; LINE-HEIGHT: 28px; TEXT-ALIGN: left\">" + HttpUtility.HtmlEncode(dr[c.ColFieldName].ToString()) + "&nbsp;</td> \n");
                       }
                   }

                   build.Append("</tr> \n");
               }
           }
           build.Append("</table> \n");
           return build.ToString();

       }
       /// <summary>
       /// 创建html表格(无分页,无排序)
       /// </summary>
       /// <param name="colinfos">列信息</param>
       /// <param name="dt">数据集</param>
       public static string BuiltGrid(List<ColInfo> colinfos, DataTable dt)
        {
            // A borderless table with plain-text headers: no links, no script calls and no sort
            // arguments.
            StringBuilder build = new StringBuilder();
            build.Append("<table width=\"100%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\"  class=\"box_bot table_text table colorTest\"> \n");

            build.Append("<tr> \n");

            //拼列
            foreach (ColInfo c in colinfos)
            {
                // The header name is written unencoded, so it may hold markup.
                build.Append("<td class=\"gridtitle\" style=\"WIDTH: " + c.ColWidth + "\"> " + c.ColName + "</td> \n");
            }
            build.Append("</tr> \n");

            //拼数据
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    build.Append("<tr class=\"onmouseout\" onmouseover=\"this.className='onmouseover'\" onmouseout=\"this.className='onmouseout'\"  onclick=\"this.className='onclick'\" > \n");

                    foreach (ColInfo c in colinfos)
                    {
                        // Cell rules match the other table overloads: the template path for
                        // ColType "1", otherwise one encoded field.
                        if (c.ColType == "1")
                        {

                            string[] tempval = new string[c.ColFormatrValue.Count];
                            int i = 0;
                            foreach (TempleCol t in c.ColFormatrValue)
                            {
                                //true表示常量
                                if (t.TempleType == "0")
                                {

                                    tempval[i] = t.TempleName;
                                }
                                else
                                {
                                    tempval[i] = HttpUtility.HtmlEncode(dr[t.TempleName].ToString());

                                }
                                i = i + 1;
                            }
                            // The cell is built as in the other overloads, with no DG_Row class.
                            build.AppendFormat("<td  style=\"WIDTH: " + c.ColWidth + "; LINE-HEIGHT: 28px; TEXT-ALIGN: left\">" + c.ColFormat + "&nbsp;</td> \n", tempval);
                        }
                        else
                        {
                            build.Append("<td  style=\"WIDTH: " + c.ColWidth + "; LINE-HEIGHT: 28px; TEXT-ALIGN: left\">" + HttpUtility.HtmlEncode(dr[c.ColFieldName].ToString()) + "&nbsp;</td> \n");
                        }
                    }

                    build.Append("</tr> \n");
                }
            }
            build.Append("</table> \n");
            return build.ToString();

        }

        private static string ScriptArg(string value)
        {
            // Script encoding runs first, then attribute encoding. The browser undoes the
            // attribute encoding before running the onclick, so the script sees the script-encoded
            // text. The reverse order would leave the attribute escapes in the script's text.
            return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(value));
        }
    }


    /// <summary>
    /// Describes one column: header text, CSS width, the field shown in a plain cell, the sort key,
    /// and the template used when ColType is "1".
    /// </summary>
    public class ColInfo
    { 
        /// <summary>
        /// Leaves ColSortName, ColType, ColFormat and ColFormatrValue null and IsOrder true. The
        /// column therefore shows ColFieldName, and in the sorting overloads its header still gets
        /// an onclick with an empty orderid.
        /// </summary>
        public ColInfo(string _colname, string _colwidth, string _colfieldname)
        {
            ColName = _colname;
            ColWidth = _colwidth;
            ColFieldName = _colfieldname;
        }
        /// <summary>
        /// Adds the sort key; the cell still shows ColFieldName because ColType stays null.
        /// </summary>
        public ColInfo(string _colname, string _colwidth, string _colfieldname,string _colsortname)
        {
            ColName = _colname;
            ColWidth = _colwidth;
            ColFieldName = _colfieldname;
            ColSortName = _colsortname;
        }
        /// <summary>
        /// The only constructor that sets a template and IsOrder. Passing "1" as the type makes the
        /// grid read the format and value list, so both must be set and agree in count.
        /// </summary>
        public ColInfo(string _colname, string _colwidth, string _colfieldname, string _colsortname,string _coltype,string _colformat,List<TempleCol> _colformatvalue,bool _isorder)
        {
            ColName = _colname;
            ColWidth = _colwidth;
            ColFieldName = _colfieldname;
            ColSortName = _colsortname;
            ColType = _coltype;
            ColFormat = _colformat;
            ColFormatrValue = _colformatvalue;
            IsOrder = _isorder;
        }

        //排序
        private bool isorder=true;
        /// <summary>
        /// Defaults to true through the field initializer, so only this constructor or the setter
        /// can turn the header's onclick off.
        /// </summary>
        public bool IsOrder
        {
            get { return isorder; }
            set
            {
                isorder = value;
            }
        }

       //格式化值
        private List<TempleCol> colformatvalue;
        /// <summary>
        /// List order is placeholder order: the first entry fills {0}, the next {1}, and so on.
        /// </summary>
        public List<TempleCol> ColFormatrValue
        {
            get { return colformatvalue; }
            set
            {
                colformatvalue = value;
            }
        }


        //格式化(字符串公式)
        private string colformat;
        /// <summary>
        /// A composite format string, read only when ColType is "1". Literal braces must be
        /// doubled, or AppendFormat throws FormatException.
        /// </summary>
        public string ColFormat
        {
            get { return colformat; }
            set
            {
                colformat = value;
            }
        }


        private string coltype;
        /// <summary>
        /// The grid compares this only with "1"; every other value means a plain field cell.
        /// </summary>
        public string ColType
        {
            get { return coltype; }
            set
            {
                coltype = value;
            }
        }

        private string colname;
        public string ColName
        {
            get { return colname; }
            set
            {
                colname = value;
            }
        }


        private string colwidth;
        public string ColWidth
        {
            get { return colwidth; }
            set
            {
                colwidth = value;
            }
        }


        /// <summary>
        /// The DataTable column read for plain cells; the template path ignores it.
        /// </summary>
        private string colfieldname;
        public string ColFieldName
        {
            get { return colfieldname; }
            set
            {
                colfieldname = value;
            }
        }


        private string colsortname;
        /// <summary>
        /// Compared with the current sortname to choose the arrow class, and sent as orderid in the
        /// header link.
        /// </summary>
        public string ColSortName
        {
            get { return colsortname; }
            set
            {
                colsortname = value;
            }
        }


    }


    /// <summary>
    /// One argument of a column template, used both for placeholder values and for entries in the
    /// handler's Hashtable.
    /// </summary>
    public class TempleCol
    {   
       //0、常量，其他、变量
        private string templetype;
        /// <summary>
        /// "0" marks a constant. Any other value, null included, makes TempleName a DataTable
        /// column name.
        /// </summary>
        public string TempleType
        {
            get { return templetype; }
            set
            {
                templetype = value;
            }
        }

        /// <summary>
        /// Holds either the constant text or the column name, depending on TempleType. On the
        /// handler path it is also the Hashtable key, so it must be unique within a column.
        /// </summary>
        private string templename;
        public string TempleName
        {
            get { return templename; }
            set
            {
                templename = value;
            }
        }
        public TempleCol(string _temptype, string _templename)
        {
            TempleType = _temptype;
            TempleName = _templename;
        }
    }


}
