/*
 * Exports a DataTable as tab-separated text, which Excel can open, using a caller-chosen encoding
 * name. The header line comes first, then one line per row. Row progress is kept in static fields
 * shared by all calls. The shouldStop flag is polled between rows. It returns true on a completed
 * or stopped write, and false for an empty table or any exception.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;


namespace BRARITIA.bll
{
    class ToExcel
    {
        private static bool fileSaved = false;

        private static bool outFinished = false;

        private static int percent = 0;

        private static int rowRead = 0;

        private static bool shouldStop = false;

        /// <summary>
        /// 流方式（推荐）
        /// </summary>
        public static bool WriteExcelByStream(DataTable dt, string savePath, string encoding)
        {
            if(dt.Rows.Count > 0)
            {
                StreamWriter sw = null;
                try
                {
                    rowRead = 0;
                    percent = 0;

                    sw = new StreamWriter(savePath, false, Encoding.GetEncoding(encoding));

                    // Each value, header included, is followed by a tab, so columns A and B give
                    // "A\tB\t".
                    string tab = "\t";

                    //取得列标题
                    string title = "";
                    int cols = dt.Columns.Count;
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        title += dt.Columns[i].ColumnName + tab;
                    }

                    //写标题
                    sw.WriteLine(title);

                    foreach (DataRow row in dt.Rows)
                    {
                        // Once set, the remaining rows are skipped, the partial file is kept, and
                        // the method still returns true.
                        if (shouldStop) break;
                        string rowstr = "";
                        for (int i = 0; i < cols; i++)
                        {
                            // Line breaks and tabs are removed, not escaped, so a value cannot
                            // split a row or shift columns; "a\tb" becomes "ab".
                            rowstr += row[i].ToString().Replace("\r\n", string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty).Replace("\t", string.Empty) + tab;
                        }
                        //写一行数据
                        sw.WriteLine(rowstr);
                        rowRead++;
                        // Pumps the UI message loop after each row, so the form stays responsive
                        // during a long export.
                        Application.DoEvents();
                    }
                    sw.Dispose();
                    sw.Close();

                    return true;
                }
                catch
                {
                    // sw stays null when the encoding name or the path is rejected before the
                    // writer opens.
                    if (sw != null)
                    {
                        sw.Close();
                    }
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
