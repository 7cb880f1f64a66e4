/*
 * Holds a result set as an array of CHash rows together with paging state, and converts it to
 * typed objects, a DataTable or pager HTML. Rows are appended with Add and read through Rows or
 * the indexer, and ToArrayList and ToDataTable copy them out by field or column name. ToPagesList
 * normalizes PageId, PageSize and the page count, then returns page numbers framed by previous and
 * next entries. Both ToPagesHTML overloads call it and store their markup in PagesHTML, so that
 * property stays null until one of them has run.
 */
namespace GALVATRA.Common {
    using System;
    using System.Collections;
    using System.Data;
    using System.Reflection;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Security.Cryptography;
    using System.Web;
    using System.Web.UI;

    /// <summary>
    /// 驱动时的数据表类
    /// </summary>
    public class CTable : IDisposable {
        /// <summary>
        /// 分页模式
        /// </summary>
        public enum PageMode {
            /// <summary>
            /// In the first ToPagesHTML overload, Link modes build hrefs through Current.FilterUrl
            /// and Ajax modes build javascript: hrefs from a format pattern; both Simple modes
            /// leave out gap markers and the non-selected page items.
            /// </summary>
            Link = 0,
            Ajax = 1,
            LinkSimple = 2,
            AjaxSimple = 3
        }

        #region "Fields"

        /// <summary>
        /// Column names that ToDataTable uses to create columns and read row values; it must be set
        /// before that call.
        /// </summary>
        private string[] _Columns = null;
        /// <summary>
        /// Stays zero until ToPagesList stores a computed count; once positive it is kept, so later
        /// changes to RecordCount or PageSize no longer change PageCount.
        /// </summary>
        private int _PageCount = 0;
        private int _PageId = 0;
        private string _PagesHTML = null;
        private int _PageSize = 0;
        private int _RecordCount = 0;
        /// <summary>
        /// Starts as an empty array so Count, Add and Dispose work before any row has been added.
        /// </summary>
        private CHash[] _Rows = new CHash[0];

        #endregion

        #region "Properties"

        /// <summary>
        /// 总字段
        /// </summary>
        public string[] Columns {
            set { _Columns = value; }
            get { return _Columns; }
        }

        /// <summary>
        /// 返回当前数据组中的记录数
        /// </summary>
        public int Count {
            get { return _Rows.Length; }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount {
            // Before ToPagesList runs this is the ceiling of RecordCount / PageSize, e.g. 25
            // records at 10 per page give 3.
            get { return _PageCount > 0 ? _PageCount : (int) Math.Ceiling(_RecordCount / (_PageSize * 1.0)); }
        }

        /// <summary>
        /// 页码
        /// </summary>
        public int PageId {
            set { _PageId = value; }
            get { return _PageId; }
        }

        /// <summary>
        /// 数据的链接登
        /// </summary>
        public string PagesHTML {
            get { return _PagesHTML; }
        }

        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageSize {
            // A zero or negative size falls back to 12.
            set { _PageSize = value > 0 ? value : 12; }
            get { return _PageSize; }
        }

        /// <summary>
        /// 总记录数
        /// </summary>
        public int RecordCount {
            set { _RecordCount = value; }
            get { return _RecordCount; }
        }

        /// <summary>
        /// 记录集
        /// </summary>
        public CHash[] Rows {
            get { return _Rows; }
        }

        /// <summary>
        /// 记录集
        /// </summary>
        public CHash this[int Index] {
            // Writes at or past Count are dropped without error.
            set { if (_Rows.Length > Index) _Rows[Index] = value; }
            // Reads at or past Count return a new empty CHash instead of throwing.
            get { return _Rows.Length > Index ? _Rows[Index] : new CHash(); }
        }

        #endregion

        #region "Methods"
        /// <summary>
        /// 添加一个对象至记录集
        /// </summary>
        public void Add(CHash Record) {
            int l = _Rows.Length;
            // Grows the array by one slot per call, copying every existing row each time.
            Array.Resize(ref _Rows, _Rows.Length + 1);
            if (_Rows.Length > l) _Rows[l] = Record;
        }

        public void Dispose() {
            for (int i = 0; i < _Rows.Length; i++) {
                _Rows[i].Dispose();
            }
        }

        /// <summary>
        /// 将对象列表转为List, ArrayList
        /// </summary>
        /// <returns></returns>
        public ArrayList ToArrayList(Type ArrayType) {
            ArrayList o = new ArrayList();
            CHash row;
            object t;
            FieldInfo[] fields;
            for (int j = 0; j < _Rows.Length; j++) {
                row = _Rows[j];
                // ArrayType needs a constructor that takes no arguments; these binding flags allow
                // it to be non-public.
                t = ArrayType.InvokeMember(null, BindingFlags.CreateInstance | BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, null, null);
                // GetFields with no flags returns public fields only; properties are never filled.
                fields = ((Type) ArrayType).GetFields();
                foreach (FieldInfo i in fields) {
                    // Only fields of these five types are assigned, each from the row value keyed
                    // by the field's name; fields of any other type keep their default values.
                    switch (i.FieldType.FullName) {
                        case "System.Int32":
                            i.SetValue(t, TypeCon.ToInt(row[i.Name]));
                            break;
                        case "System.Int64":
                            i.SetValue(t, TypeCon.ToLong(row[i.Name]));
                            break;
                        case "System.String":
                            i.SetValue(t, TypeCon.ToString(row[i.Name]));
                            break;
                        case "System.DateTime":
                            i.SetValue(t, TypeCon.CDate(row[i.Name]));
                            break;
                        case "System.Boolean":
                            i.SetValue(t, TypeCon.StrToBool(row[i.Name]));
                            break;
                    }
                }
                o.Add(t);
            }
            return o;
        }

        /// <summary>
        /// 转数据表到DataTable
        /// </summary>
        /// <returns></returns>
        public DataTable ToDataTable(string TableName) {
            DataTable dt = new DataTable();
            dt.BeginInit();
            dt.TableName = TypeCon.ToString(TableName, "TABLE", true);
            foreach (string field in _Columns) {
                if (_Rows.Length > 0) {
                    // Column types come from the first row's values, so later rows must hold
                    // values that fit those types; with no rows the columns get DataTable's
                    // default string type.
                    dt.Columns.Add(field, _Rows[0][_Rows[0].ContainsKey(field, true)].GetType());
                } else {
                    dt.Columns.Add(field);
                }
            }
            foreach (CHash row in _Rows) {
                DataRow r = dt.NewRow();
                foreach (string field in _Columns) {
                    r[field] = row[row.ContainsKey(field, true)];
                }
                dt.Rows.Add(r);
            }
            dt.EndInit();
            return dt;
        }

        /// <summary>
        /// 分页列表HTML (显示上一页，下一页)
        /// </summary>
        public void ToPagesHTML(PageMode Mode, string Param) {
            // The first and last entries of the list are always the previous and next targets,
            // which is why they are chosen by position below; -1 marks a disabled link and -2 a
            // gap.
            int[] Pages = ToPagesList();
            StringBuilder sbl = new StringBuilder();
            for (int i = 0; i < Pages.Length; i++) {
                if (i == 0) {
                    if (Mode == PageMode.LinkSimple || Mode == PageMode.Link) {
                        // In Link modes Param is passed along with the page number to
                        // Current.FilterUrl to build the href.
                        sbl.AppendLine("<a class=\"previous\" " + (Pages[i] == -1 ? " disabled" : " href=\"" + Current.FilterUrl(Param, Pages[i].ToString()) + "\"") + ">上一页</a>");
                    } else {
                        // In Ajax modes Param is a format pattern whose {0} receives the page
                        // number, e.g. "load({0})" with page 3 gives href="javascript:load(3)".
                        sbl.AppendLine("<a class=\"previous\" " + (Pages[i] == -1 ? " disabled" : " href=\"javascript:" + string.Format(Param, Pages[i]) + "\"") + ">上一页</a>");
                    }
                } else if (i == Pages.Length - 1) {
                    if (Mode == PageMode.LinkSimple || Mode == PageMode.Link) {
                        sbl.AppendLine("<a class=\"next\" " + (Pages[i] == -1 ? " disabled" : " href=\"" + Current.FilterUrl(Param, Pages[i].ToString()) + "\"") + ">下一页</a>");
                    } else {
                        sbl.AppendLine("<a class=\"next\" " + (Pages[i] == -1 ? " disabled" : " href=\"javascript:" + string.Format(Param, Pages[i]) + "\"") + ">下一页</a>");
                    }
                } else if (Pages[i] == -2) {
                    // Gap markers appear only in the full Link and Ajax modes.
                    if (Mode == PageMode.Link || Mode == PageMode.Ajax) {
                        sbl.AppendLine("<a class=\"block\">..</a>");
                    }
                } else {
                    if (Pages[i] == _PageId) {
                        if (Mode == PageMode.Link || Mode == PageMode.Ajax) {
                            sbl.AppendLine("<a class=\"selected\" disabled><b>" + Pages[i].ToString() + "</b></a>");
                        } else {
                            // Simple modes show the current page as position over total, e.g. "3 /
                            // 10", and emit no other page items.
                            sbl.AppendLine("<a class=\"selected\"><b>" + Pages[i] + " / " + _PageCount.ToString() + "</b></a>");
                        }
                    } else {
                        if (Mode == PageMode.Link) {
                            sbl.AppendLine("<a class=\"item\" href=\"" + Current.FilterUrl(Param, Pages[i].ToString()) + "\">" + Pages[i] + "</a>");
                        }
                        if (Mode == PageMode.Ajax) {
                            sbl.AppendLine("<a class=\"item\" href=\"javascript:" + string.Format(Param, Pages[i]) + "\">" + Pages[i] + "</a>");
                        }
                    }
                }
            }
            _PagesHTML = sbl.ToString();
        }

        /// <summary>
        /// 分页列表HTML
        /// </summary>
        public void ToPagesHTML(PageMode Mode, string Param, string Previous, string Next, string Block, string Item, string Selected) {
            int[] Pages = ToPagesList();
            // Param, or "PageId" when PageValidator.IsNull reports it empty, is passed with each
            // page number to Current.FilterUrl.
            string PageId = PageValidator.IsNull(Param) ? "PageId" : Param;
            StringBuilder sbl = new StringBuilder();
            for (int i = 0; i < Pages.Length; i++) {
                if (i == 0) {
                    string PREVIOUS = PageValidator.IsNull(Previous) ? "上一页" : Previous;
                    if (Pages[i] == -1) {
                        // A disabled previous link fills {PageId} with 1 and {State} with
                        // "disabled", then strips the href; e.g. <a href="{Url}" {State}>prev</a>
                        // becomes <a disabled>prev</a>.
                        PREVIOUS = Regex.Replace(Regex.Replace(Regex.Replace(PREVIOUS, "{PageId}", "1", RegexOptions.IgnoreCase), "{State}", "disabled", RegexOptions.IgnoreCase), "\\s*href=[\"|\\s]{Url}[\"|\\s]", "", RegexOptions.IgnoreCase);
                    } else {
                        PREVIOUS = Regex.Replace(Regex.Replace(Regex.Replace(PREVIOUS, "{PageId}", Pages[i].ToString(), RegexOptions.IgnoreCase), "{State}", "", RegexOptions.IgnoreCase), "{Url}", Current.FilterUrl(PageId, Pages[i].ToString()), RegexOptions.IgnoreCase);
                    }
                    sbl.AppendLine(PREVIOUS);
                } else if (i == Pages.Length - 1) {
                    string NEXT = PageValidator.IsNull(Next) ? "下一页" : Next;
                    if (Pages[i] == -1) {
                        // A disabled next link fills {PageId} with the last page number instead of
                        // 1.
                        NEXT = Regex.Replace(Regex.Replace(Regex.Replace(NEXT, "{PageId}", _PageCount.ToString(), RegexOptions.IgnoreCase), "{State}", "disabled", RegexOptions.IgnoreCase), "\\s*href=[\"|\\s]{Url}[\"|\\s]", "", RegexOptions.IgnoreCase);
                    } else {
                        NEXT = Regex.Replace(Regex.Replace(Regex.Replace(NEXT, "{PageId}", Pages[i].ToString(), RegexOptions.IgnoreCase), "{State}", "", RegexOptions.IgnoreCase), "{Url}", Current.FilterUrl(PageId, Pages[i].ToString()), RegexOptions.IgnoreCase);
                    }
                    sbl.AppendLine(NEXT);
                } else if (Pages[i] == -2) {
                    if (Mode == PageMode.Link || Mode == PageMode.Ajax) {
                        // Block, or the ".." fallback given to TypeCon.ToString, is emitted for
                        // each gap.
                        sbl.AppendLine(TypeCon.ToString(Block, "..", true));
                    }
                } else {
                    if (Pages[i] == _PageId) {
                        // Templates use the placeholders {PageId}, {Url}, {State} and, for the
                        // selected page, {PageCount}, matched without regard to case. The
                        // defaults use {PageId} and {Url}.
                        string SELECTED = PageValidator.IsNull(Selected) ? "<a class=\"selected\" disabled><b>{PageId}</b></a>" : Selected;
                        // The selected page is rendered in every mode, unlike plain items; {State}
                        // is not replaced here or in item templates.
                        SELECTED = Regex.Replace(Regex.Replace(Regex.Replace(SELECTED, "{PageId}", Pages[i].ToString(), RegexOptions.IgnoreCase), "{PageCount}", _PageCount.ToString(), RegexOptions.IgnoreCase), "{Url}", Current.FilterUrl(PageId, Pages[i].ToString()), RegexOptions.IgnoreCase);
                        sbl.AppendLine(SELECTED);
                    } else {
                        // In this overload Mode only decides whether gaps and plain items appear,
                        // because URLs come from Current.FilterUrl in all modes.
                        if (Mode == PageMode.Link || Mode == PageMode.Ajax) {
                            string ITEM = PageValidator.IsNull(Item) ? "<a class=\"item\" href=\"{Url}\">{PageId}</a>" : Item;
                            ITEM = Regex.Replace(Regex.Replace(ITEM, "{PageId}", Pages[i].ToString(), RegexOptions.IgnoreCase), "{Url}", Current.FilterUrl(PageId, Pages[i].ToString()), RegexOptions.IgnoreCase);
                            sbl.AppendLine(ITEM);
                        }
                    }
                }
            }
            _PagesHTML = sbl.ToString();
        }

        /// <summary>
        /// 返回分页数组
        /// </summary>
        public int[] ToPagesList() {
            ArrayList Pages = new ArrayList();
            // Normalizes the stored paging state in place: a PageId below 1 becomes 1 and a
            // PageSize of 0 becomes 12, and the rendering methods compare against these stored
            // values.
            _PageId = PageId > 0 ? PageId : 1;
            _PageSize = PageSize > 0 ? PageSize : 12;
            _PageCount = _PageCount > 0 ? _PageCount : (int) Math.Ceiling(_RecordCount / (_PageSize * 1.0));
            // When PageId is past the last page, previous points at the last page, e.g. PageId 15
            // with 10 pages gives 10.
            int previous = _PageId - 1 < 1 ? -1 : _PageId - 1 > _PageCount ? _PageCount : _PageId - 1;
            // next is -1 on or after the last page.
            int next = _PageId + 1 > _PageCount ? -1 : _PageId + 1 < 1 ? 1 : _PageId + 1;
            // The default window spans four pages either side of the current one.
            int prev = _PageId - 4;
            int succ = _PageId + 4;
            // Near the end the window is pulled back to end at the last page, e.g. PageId 28 of 30
            // gives prev 28 - (10 - 2) = 20 and succ 30.
            if (_PageCount - _PageId<7) {
                prev = _PageId - (10 - (_PageCount - _PageId));
                succ = _PageCount;
            }
            // Near the start this overrides the case above, giving pages 1 to 11, e.g. PageId 1
            // gives succ 1 + (10 - 0) = 11, and the loop caps that at PageCount.
            if (_PageId < 7) {
                prev = 1;
                succ = _PageId + (10 - (_PageId - 1));
            }
            Pages.Add(previous);
            // Page 1 is listed whenever the window starts after it; the gap marker only appears
            // when there are more than 12 pages.
            if (prev > 1) {
                Pages.Add(1);
                if (_PageCount > 12) {
                    Pages.Add(-2);
                }
            }
            // The loop keeps only pages from 1 to PageCount, so with no records (PageCount 0) it
            // adds nothing and the result is [-1, -1].
            for (int i = prev; i <= succ; i++) {
                if (i <= _PageCount && i > 0) {
                    Pages.Add(i);
                }
            }
            // E.g. PageId 15 of 30 yields [14, 1, -2, 11 to 19, -2, 30, 16].
            if (succ < _PageCount) {
                if (_PageCount > 12) {
                    Pages.Add(-2);
                }
                Pages.Add(_PageCount);
            }
            Pages.Add(next);
            return (int[]) Pages.ToArray(typeof(int));
        }
        #endregion
    }
}
