/*
 * Turns a DataTable into JSON-like text through a chain of overloads. The shorter overloads fill
 * in defaults: start number 0, count key "recordcount", list key "table" and formatData true. They
 * end in the five-argument version, which builds the string row by row with a running "no" field
 * plus one entry per column.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;

namespace GALVATRA.Common
{
    /// <summary>
    /// Json帮助类，不继承Newtonsoft.Json
    /// </summary>
    public static class JsonHelp
    {
        /// <summary>
        /// 将数据转换为json格式,如果数据列数据中含有ID，ID将自动编号
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string DtToSON(DataTable dt)
        {
            return JsonHelp.DtToSON(dt, 0);
        }
        /// <summary>
        /// 将数据转换为json格式,如果数据列数据中含有ID，ID将自动编号
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="fromCount">当前起始编号</param>
        /// <returns></returns>
        public static string DtToSON(DataTable dt, int fromCount)
        {
            return JsonHelp.DtToSON(dt, fromCount, "recordcount","table");
        }
        /// <summary>
        /// 将数据转换为json格式,如果数据列数据中含有ID，ID将自动编号
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="fromCount">当前起始编号</param>
        /// <returns></returns>
        public static string DtToSON(DataTable dt, int fromCount,string totalCountStr,string tbname)
        {
            return JsonHelp.DtToSON(dt, fromCount, totalCountStr, tbname, true);
        }
        /// <summary>
        /// 将数据转换为json格式,如果数据列数据中含有ID，ID将自动编号
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="fromCount">当前起始编号</param>
        /// <returns></returns>
        public static string DtToSON(DataTable dt, int fromCount, string totalCountStr, string tbname,bool formatData)
        {
            StringBuilder sb = new StringBuilder();
            // The count written is the number of rows in this table. Keys are unquoted and there
            // are no outer braces, so two rows starting from 10 give recordcount:2,table:
            // [{no:11,...},{no:12,...}].
            sb.Append(totalCountStr+":"+ dt.Rows.Count + "," + tbname+": [");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (i > 0)
                    sb.Append(",");
                sb.Append("{");
                sb.Append("no:" + (fromCount + i + 1) + ",");
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    if (j > 0)
                        sb.Append(",");
                    // Backslashes are doubled before quotes are escaped, so the escape backslashes
                    // added for quotes are not doubled again. Tabs and carriage returns become
                    // spaces, line feeds become <br/>, and column names are lowercased. A DBNull
                    // cell yields an empty value.
                    sb.Append(dt.Columns[j].ColumnName.ToLower() + ": '" + dt.Rows[i][j].ToString().Replace("\\", "\\\\").
                        Replace("'", "\\'").Replace("\t", " ").Replace("\r", " ").Replace("\n", "<br/>") + "'");
                }
                sb.Append("}");
            }
            sb.Append("]");
            return sb.ToString();
        }
    }
}
