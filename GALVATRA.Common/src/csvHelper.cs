/*
 * Moves DataTable contents to and from comma-separated UTF-8 text files. dt2csv writes two
 * caller-given lines, then one line per row. csv2dt skips a given number of leading lines and
 * appends each remaining line as a row, so passing n = 2 reads back a file written by dt2csv.
 */
using System;
using System.Data;
using System.Text;
using System.IO;

namespace GALVATRA.Common
{
    public static class csvHelper
    {
        /// <summary>
        /// DataTable 导出到CSV
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="strFilePath">物理路径</param>
        /// <returns></returns>
        public static bool dt2csv(DataTable dt, string strFilePath, string tableheader, string columname)
        {
            try
            {
                string strBufferLine = "";
                // false overwrites any existing file; Encoding.UTF8 writes a byte-order mark
                // first.
                StreamWriter strmWriterLine = new StreamWriter(strFilePath, false, Encoding.UTF8);
                strmWriterLine.WriteLine(tableheader);
                strmWriterLine.WriteLine(columname);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    strBufferLine = "";
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        if (j > 0)
                            strBufferLine += ",";
                        // Values are written as their ToString() text, unquoted and unescaped, and
                        // DBNull gives an empty field.
                        strBufferLine += dt.Rows[i][j].ToString();
                    }
                    strmWriterLine.WriteLine(strBufferLine);
                }
                strmWriterLine.Close();
                return true;
            }
            catch
            {
                // Any exception, such as a bad path or a locked file, is reported only as false.
                return false;
            }

        }



        public static DataTable csv2dt(string filePath,int n, DataTable dt)
        {
            StreamReader objStreamReader = new StreamReader(filePath, Encoding.UTF8, false);

            int i = 0;
            int j = 0;
            objStreamReader.Peek();
            while (objStreamReader.Peek() > 0)
            {
                j++;
                string strLine = objStreamReader.ReadLine();
                if (j < n + 1)
                {
                    continue;
                }
                // Splits on every comma, with no handling of quoted fields.
                string[] aryLine = strLine.Split(new char[] { ',' });

                DataRow dr = dt.NewRow();

                for (i = 0; i < aryLine.Length; i++)
                {
                    // Fields go into columns by position, so dt must already have at least as many
                    // columns as the line has fields, or the indexer throws.
                    dr[i] = aryLine[i];
                }
                dt.Rows.Add(dr);
            }
            objStreamReader.Close();
            return dt;
        }
    }
}
