/*
 * Lets the user pick a CSV or XLS order file, turns it into one header-to-text dictionary per data
 * row, and passes those rows to ImportProgressView to build orders. The browse handler stores the
 * path in filePath, and the confirm handler sends it to ReadExcel or ConvertFileToDic by
 * extension. Both readers find the header using comma-separated lists of column names read from
 * ConfigData. The caller reads _dr and _dyOrderList once the form closes. A template download and
 * a help link sit beside the import flow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.Print.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.Print.Common;
using Renrafen.Tool.ComModule.Commom;

namespace Renrafen.Tool.Print.View
{
    public partial class ImportDataView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Result for the caller: OK after rows were read and handed on, Cancel from the cancel
        /// button, and DialogResult.None (the enum default) if the window is closed any other way.
        /// </summary>
        public DialogResult _dr;
        /// <summary>
        /// Only the browse handler sets this, because the path text box is disabled; an empty value
        /// means no file has been picked yet.
        /// </summary>
        private string filePath = string.Empty;
        /// <summary>
        /// Starts as an empty list, is replaced by the progress view's list on success and is set
        /// to null on cancel, so callers should check _dr before reading it.
        /// </summary>
        public IList<Dy_order> _dyOrderList = new List<Dy_order>();
        public ImportDataView()
        {
            InitializeComponent();
            // Uses the toolbox's shared icon so this dialog matches the rest of the tool.
            this.Icon = ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            _dr = DialogResult.Cancel;
            // Null here tells the caller that nothing was imported, as opposed to an empty result.
            _dyOrderList = null;
            this.Close();
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            GetFileEncoding(filePath);
            List<Dictionary<string, string>> dataList = null;
            string errorMsg = string.Empty;
            // Stops when no file has been picked, before any reader runs.
            if (string.IsNullOrEmpty(filePath))
            {
                XtraMessageBox.Show("请先选择你要导入的文件");
                return;
            }
            // Takes the text from the last dot onward, dot included, so "orders.2.csv" gives
            // ".csv".
            string extension = filePath.Substring(filePath.LastIndexOf("."));

            // Compares in lower case and with Contains, so ".CSV" also matches; a .txt pick
            // matches neither branch and reaches the empty-data message below with dataList still
            // null.
            if (extension.ToLower().Contains(".csv"))
            {
                dataList = ConvertFileToDic(filePath, out errorMsg);
            }
            else if (extension.ToLower().Contains(".xls"))
            {
                dataList = ReadExcel(filePath, out errorMsg);
            }

            // errorMsg is set only when ReadExcel catches an exception or the CSV stream cannot be
            // opened.
            if (!string.IsNullOrEmpty(errorMsg))
            {
                XtraMessageBox.Show("导入失败，不能识别的文件或原文件已打开。"
                    + Environment.NewLine + Environment.NewLine
                    + "如果原文件已打开，请关闭原文件后再导入；" + Environment.NewLine
                    + "或下载下方的模板文件，在模板文件中录入快递数据后再导入");
                return;
            }
            // Also covers a CSV parse exception, which yields null with an empty errorMsg, and a
            // file whose header was not recognised, which yields an empty list.
            if (dataList == null || dataList.Count == 0)
            {
                XtraMessageBox.Show("导入失败，不能识别的文件或原文件已打开。"
                    + Environment.NewLine + Environment.NewLine
                    + "如果原文件已打开，请关闭原文件后再导入；" + Environment.NewLine
                    + "或下载下方的模板文件，在模板文件中录入快递数据后再导入");
                return;
            }

            // Runs modally, so the order list is copied only after the progress view has closed.
            ImportProgressView ipv = new ImportProgressView(dataList);
            ipv.ShowDialog();
            this._dyOrderList = ipv._dyOrderList;

            // OK is set whenever at least one row was read, whatever number of orders the progress
            // view produced.
            _dr = DialogResult.OK;            
            this.Close();
        }

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            //设置文件类型 
            dialog.Filter = "文件类型(*.csv,*.xls)|*.csv;*.xls;*.txt|CSV文件(*.csv)|*.csv|TXT文件(*.txt)|*.txt|Excel文件(*.xls)|*.xls";
            // Updates the path only on OK, so cancelling the dialog keeps the earlier selection.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                fileNameText.Text = dialog.FileName;
                filePath = dialog.FileName;
            }
        }

        /// <summary>
        /// Returns one string per column from 0 up to LastCellNum, which NPOI gives as the last
        /// cell index plus one; list position equals column index, and ReadExcel depends on this to
        /// pair headers with cells.
        /// </summary>
        private List<string> GetHead(Row rowHead)
        {
            List<string> headList = new List<string>();

            int nowIndex = rowHead.LastCellNum;
            for (int i = 0; i < nowIndex; i++)
            {
                string nowRecord = DataConvert.ToString(rowHead.GetCell(i));
                headList.Add(nowRecord);
            }

            return headList;
        }

        /// <summary>
        /// Treats a row as the header when any configured order-code name matches a cell, or when a
        /// name, a phone and an address column are all found. headIndex reports the order-code
        /// column; when none matches, it ends equal to the header count, so no column in
        /// ReadExcel's loops counts as the order code.
        /// </summary>
        private bool IsCheckFlag(Row rowHead, out List<string> headList, out int headIndex)
        {
            headIndex = 0;

            bool rtFlag = false;
            bool nameFlag = false;
            bool telFlag = false;
            bool addressFlag = false;

            // Each setting holds alternatives separated by commas, e.g. "A,B" gives ["A","B"];
            // matching below is exact and case-sensitive, with no trimming.
            string OrderCode = ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "orderCode", "");
            string[] OrderCodeStr = OrderCode.Split(',');

            string ReceiverName = ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "receiverName", "");
            string[] ReceiverNameStr = ReceiverName.Split(',');

            string ReceiverTel = ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "receiverTel", "");
            string[] ReceiverTelStr = ReceiverTel.Split(',');

            string ReceiverAddress = ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "receiverAddress", "");
            string[] ReceiverAddressStr = ReceiverAddress.Split(',');

            headList = GetHead(rowHead);

            // The counter restarts for each alternative. With headers ["x","B","y"] and
            // alternatives ["A","B"], "A" runs headIndex to 3 without a match, then "B" resets it
            // and stops at 1.
            foreach (string oc in OrderCodeStr)
            {
                if (!rtFlag)
                {
                    headIndex = 0;
                    foreach (string strHead in headList)
                    {
                        if (strHead.Equals(oc))
                        {
                            rtFlag = true;
                            break;
                        }
                        else
                        {
                            headIndex++;
                        }
                    }
                }
            }
            // This and the next two searches only set flags; the column positions are not kept,
            // and once a flag is set the remaining alternatives are skipped.
            foreach (string RName in ReceiverNameStr)
            {
                if (!nameFlag)
                {
                    foreach (string strHead in headList)
                    {
                        if (strHead.Equals(RName))
                        {
                            nameFlag = true;
                            break;
                        }
                    }
                }
            }
            foreach (string RTel in ReceiverTelStr)
            {
                if (!telFlag)
                {
                    foreach (string strHead in headList)
                    {
                        if (strHead.Equals(RTel))
                        {
                            telFlag = true;
                            break;
                        }
                    }
                }
            }
            foreach (string RAddress in ReceiverAddressStr)
            {
                if (!addressFlag)
                {
                    foreach (string strHead in headList)
                    {
                        if (strHead.Equals(RAddress))
                        {
                            addressFlag = true;
                            break;
                        }
                    }
                }
            }
            // All three receiver columns together also mark a header, even without an order-code
            // column.
            if (nameFlag)
            {
                if (telFlag)
                {
                    if (addressFlag)
                    {
                        rtFlag = true;
                    }
                }
            }

            return rtFlag;
        }

        /// <summary>
        /// Reads the first sheet of an .xls file into row dictionaries, with order codes filled
        /// down across multi-row orders. Any exception is logged, copied to errorMsg, and the
        /// method returns null.
        /// </summary>
        private List<Dictionary<string, string>> ReadExcel(string fileName, out string errorMsg)
        {
            try
            {
                bool rtFlag = false;
                string OrderCode = ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "orderCode", "");
                string[] OrderCodeStr = OrderCode.Split(',');
                errorMsg = string.Empty;
                List<Dictionary<string, string>> dataList = new List<Dictionary<string, string>>();
                Workbook wk = null;
                Workbook SheetWorkbook = null;
                string fileExt = Path.GetExtension(fileName);
                using (FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
                {
                    SheetWorkbook = new HSSFWorkbook();
                    SheetWorkbook.CreateSheet("Sheet1");
                    if (fileExt.ToLower().Equals(".xls"))
                    {
                        wk = new HSSFWorkbook(fs);
                    }
                    // Only the first sheet is read; any later sheets are ignored.
                    Sheet sheet = wk.GetSheetAt(0);
                    // LastRowNum is the zero-based index of the last row, so the data loop below
                    // uses <= to include it.
                    int rowCount = sheet.LastRowNum;
                    Dictionary<string, string> dic = null;


                    List<string> headList = new List<string>();
                    int recordNum = 0;
                    int headIndex = 0;
                    // Tries rows 0 to 2 as the header. The increment runs before the condition is
                    // checked, so if row 1 matches, recordNum ends at 2, the first data row.
                    for (recordNum = 0; recordNum < 3 && !rtFlag; recordNum++)
                    {
                        Row nowRowHead = sheet.GetRow(recordNum);
                        rtFlag = this.IsCheckFlag(nowRowHead, out headList, out headIndex);
                    }

                    // With no header in the first three rows, the empty list is returned and the
                    // caller shows the failure message.
                    if (rtFlag)
                    {
                        string lastOrderCode = string.Empty;
                        Row lastRow = null;
                        for (int j = recordNum; j <= rowCount; j++)
                        {
                            // Rows that GetRow returns as null are skipped before they can become
                            // lastRow.
                            dic = new Dictionary<string, string>();
                            Row nowRow = sheet.GetRow(j);
                            if (nowRow == null)
                            {
                                continue;
                            }
                            // Only columns up to the header count are read; with duplicate header
                            // texts, the later column's value overwrites the earlier one in the
                            // dictionary.
                            int nowIndex = headList.Count;
                            // Counts cells with non-empty text; a filled-down order code is not
                            // counted, so a row holding only that code is dropped.
                            int nullNum = 0;
                            for (int i = 0; i < nowIndex; i++)
                            {
                                // Fill-down for orders spread over several rows: when this row has
                                // no order-code cell, cache the code from the row above (empty rows
                                // skipped), once per run of gaps. The first data row never looks up,
                                // so the header is never copied.
                                if (lastRow != null && lastOrderCode == string.Empty && nowRow.GetCell(headIndex) == null)
                                {
                                    lastOrderCode = DataConvert.ToString(lastRow.GetCell(headIndex));
                                }
                                if (nowRow.GetCell(i) != null && nowRow.GetCell(i).CellType == CellType.NUMERIC)
                                {
                                    // A numeric order-code cell starts a new order, so the cached
                                    // code is cleared.
                                    if (i == headIndex)
                                    {
                                        lastOrderCode = string.Empty;
                                    }
                                    try
                                    {
                                        // Date-formatted numeric cells are stored from
                                        // DateCellValue; other numbers use the cell's text.
                                        if (DateUtil.IsCellDateFormatted(nowRow.GetCell(i)))
                                        {
                                            dic[DataConvert.ToString(headList[i])] = DataConvert.ToString(nowRow.GetCell(i).DateCellValue);
                                            if (!string.IsNullOrEmpty(DataConvert.ToString(nowRow.GetCell(i).DateCellValue)))
                                            {
                                                nullNum++;
                                            }
                                        }
                                        else
                                        {
                                            dic[DataConvert.ToString(headList[i])] = DataConvert.ToString(nowRow.GetCell(i));
                                            if (!string.IsNullOrEmpty(DataConvert.ToString(nowRow.GetCell(i))))
                                            {
                                                nullNum++;
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // If the date check or the date read throws, the cell's
                                        // plain text is used instead.
                                        dic[DataConvert.ToString(headList[i])] = DataConvert.ToString(nowRow.GetCell(i));
                                        if (!string.IsNullOrEmpty(DataConvert.ToString(nowRow.GetCell(i))))
                                        {
                                            nullNum++;
                                        }
                                    }
                                }
                                else
                                {
                                    if (nowRow.GetCell(i) == null && i == headIndex)
                                    {
                                        // A missing order-code cell takes the code cached from the
                                        // row above, or an empty string for the first data row.
                                        dic[DataConvert.ToString(headList[i])] = lastOrderCode;
                                    }
                                    else if (nowRow.GetCell(i) != null && i == headIndex)
                                    {
                                        // A present text order-code cell starts a new order and
                                        // clears the cache.
                                        dic[DataConvert.ToString(headList[i])] = DataConvert.ToString(nowRow.GetCell(i));
                                        lastOrderCode = string.Empty;
                                        if (!string.IsNullOrEmpty(DataConvert.ToString(nowRow.GetCell(i))))
                                        {
                                            nullNum++;
                                        }
                                    }
                                    else
                                    {
                                        dic[DataConvert.ToString(headList[i])] = DataConvert.ToString(nowRow.GetCell(i));
                                        if (!string.IsNullOrEmpty(DataConvert.ToString(nowRow.GetCell(i))))
                                        {
                                            nullNum++;
                                        }
                                    }
                                }
                            }
                            // Keeps the row only if at least one counted cell had text.
                            if (nullNum != 0)
                            {
                                dataList.Add(dic);
                            }
                            // Rows that exist but were dropped as empty still become lastRow, so
                            // they can serve as the source for the next fill-down lookup.
                            lastRow = nowRow;
                        }
                    }
                }               
                return dataList;
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                errorMsg = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Parses with the detected encoding first and, if that gives null or no rows, parses again
        /// as UTF-8; errorMsg then comes from the second attempt.
        /// </summary>
        private List<Dictionary<string, string>> ConvertFileToDic(string fileName, out string errorMsg)
        {
            Encoding fileEncoding = GetFileEncoding(fileName);
            List<Dictionary<string, string>> dataList = new List<Dictionary<string, string>>();
            dataList = GetFileToDic(fileName, out errorMsg, fileEncoding);
            if (dataList == null || dataList.Count <= 0)
            {
                fileEncoding = Encoding.UTF8;
                dataList = GetFileToDic(fileName, out errorMsg, fileEncoding);
            }
            return dataList;
        }

        //返回文件编码
        private Encoding GetFileEncoding(string fileName)
        { 
            // Uses the encoding named by TxtFileEncoding's BodyName for a non-empty path, and the
            // system default encoding when the path is empty or the name is empty.
            Encoding fEncoding;
            string fileEncodingStr = string.Empty;
            if (!string.IsNullOrEmpty(fileName))
            {
                TxtFileEncoding fileEncoding = new TxtFileEncoding();
                Encoding encoding = fileEncoding.GetEncoding(fileName);
                fileEncodingStr = encoding.BodyName.ToString();
            }
            if (!string.IsNullOrEmpty(fileEncodingStr))
            {
                fEncoding = Encoding.GetEncoding(fileEncodingStr);
            }
            else
            {
                fEncoding = Encoding.Default;
            }
            return fEncoding;
        }
        /// <summary>
        /// Parses a delimited text file into one dictionary per record, keyed by trimmed header
        /// text, retrying with other delimiters when the first parse gives too few fields. Returns
        /// null when the file cannot be opened (with errorMsg set) or when parsing throws (with
        /// errorMsg left empty).
        /// </summary>
        private List<Dictionary<string, string>> GetFileToDic(string fileName, out string errorMsg, Encoding fileEncoding)
        {
            bool rtFlag = false;
            string OrderCode = ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "orderCode", "");
            string[] OrderCodeStr = OrderCode.Split(',');

            List<Dictionary<string, string>> dataList = new List<Dictionary<string, string>>();
            errorMsg = string.Empty;

            // The delimiter stays a comma, so each "delimiter == '\t' ? ',' : '\t'" below yields a
            // tab.
            char delimiter = ',';

            CsvReader reader = null;
            StreamReader stream = null;
            try
            {
                // Opening failures are the only case in which this method sets errorMsg.
                stream = new StreamReader(fileName, fileEncoding);
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                errorMsg = e.Message;
                return null;
            }
            try
            {
                // The true argument makes the first record the header row.
                using (CsvReader csv = reader = new CsvReader(stream, true, delimiter))
                {
                    // Records shorter than the header give null fields instead of failing the
                    // read.
                    reader.MissingFieldAction = MissingFieldAction.ReplaceByNull;

                    int fieldCount = 0;
                    try
                    {
                        // If reading the header throws, the file is reopened and parsed with tabs;
                        // the old reader has already consumed input, so a new stream is needed.
                        fieldCount = reader.FieldCount;
                    }
                    catch (Exception)
                    {
                        if (stream != null)
                        {
                            stream.Close();
                            stream.Dispose();
                            stream = null;
                        }
                        stream = new StreamReader(fileName, fileEncoding);
                        if (reader != null)
                        {
                            reader.Dispose();
                        }
                        reader = new CsvReader(stream, true, delimiter == '\t' ? ',' : '\t');
                        fieldCount = reader.FieldCount;
                    }
                    // Each reopen starts again from the top. A tab-separated file read with commas
                    // gives 1 field, is retried with tabs and gets its real count; a file still at
                    // 1 field is retried with commas a final time.
                    if (reader.FieldCount <= 1)
                    {
                        if (stream != null)
                        {
                            stream.Close();
                            stream.Dispose();
                            stream = null;
                        }
                        stream = new StreamReader(fileName, fileEncoding);
                        if (reader != null)
                        {
                            reader.Dispose();
                        }
                        reader = new CsvReader(stream, true, delimiter == '\t' ? ',' : '\t');
                        fieldCount = reader.FieldCount;
                        if (fieldCount <= 1)
                        {
                            if (stream != null)
                            {
                                stream.Close();
                                stream.Dispose();
                                stream = null;
                            }
                            stream = new StreamReader(fileName, fileEncoding);
                            if (reader != null)
                            {
                                reader.Dispose();
                            }
                            reader = new CsvReader(stream, true, ',');
                            fieldCount = reader.FieldCount;
                        }
                    }
                    string[] strFieldHeaders = reader.GetFieldHeaders();

                    //过滤掉标题名称中字符串前后的空格

                    string[] strFieldHeaders2 = new string[strFieldHeaders.Length];

                    // Headers are trimmed so names with padding still match the configured
                    // order-code names and give clean keys.
                    for (int j = 0; j < strFieldHeaders.Length; j++)
                    {
                        strFieldHeaders2[j] = strFieldHeaders[j].Trim();
                    }

                    // Checks only the first column against the order-code names; the result is
                    // used only by the retry branch below.
                    foreach (string item in OrderCodeStr)
                    {
                        if (strFieldHeaders2[0].Equals(item))
                        {
                            rtFlag = true;
                            break;
                        }
                    }
                    // A record whose fields cannot all be read is logged and skipped; duplicate
                    // trimmed headers overwrite each other, so later columns win.
                    while (reader.ReadNextRecord())
                    {
                        Dictionary<string, string> dicfieldsValue = new Dictionary<string, string>();
                        try
                        {
                            for (int i = 0; i < strFieldHeaders2.Length; i++)
                            {
                                dicfieldsValue[strFieldHeaders2[i]] = reader[i];
                            }
                        }
                        catch (Exception e)
                        {
                            Log.WriteLog(e);
                            continue;
                        }
                        dataList.Add(dicfieldsValue);
                    }
                    // Retries when nothing was read or the first row holds a single key, which
                    // also happens when all headers trim to the same text.
                    if (dataList.Count == 0 || dataList[0].Count == 1)
                    {
                        dataList.Clear();
                        if (stream != null)
                        {
                            stream.Close();
                            stream.Dispose();
                            stream = null;
                        }
                        stream = new StreamReader(fileName, fileEncoding);
                        if (reader != null)
                        {
                            reader.Dispose();
                        }
                        // The retry uses commas and the untrimmed headers, and reads records only
                        // when the first header is an order-code name; otherwise the list stays
                        // empty.
                        using (CsvReader csv2 = reader = new CsvReader(stream, true, ','))
                        {
                            reader.MissingFieldAction = MissingFieldAction.ReplaceByNull;
                            fieldCount = reader.FieldCount;

                            string[] fieldHeaders = reader.GetFieldHeaders();
                            if (rtFlag)
                            {
                                while (reader.ReadNextRecord())
                                {
                                    Dictionary<string, string> dicfieldsValue = new Dictionary<string, string>();
                                    for (int i = 0; i < fieldHeaders.Length; i++)
                                    {
                                        dicfieldsValue[fieldHeaders[i]] = reader[i];
                                    }
                                    dataList.Add(dicfieldsValue);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any parse exception discards all rows; errorMsg keeps its empty value, so the
                // caller shows the empty-data message.
                Log.WriteLog("导入快递单模板出错!", e);
                dataList = null;
            }
            finally
            {
                // Disposes whichever reader and stream are current after any of the reopenings.
                if (reader != null)
                {
                    reader.Dispose();
                }
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
            }
            return dataList;
        }

        /// <summary>
        /// Copies the bundled .xls template to a location the user picks; nothing is copied if the
        /// save dialog is cancelled.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The template is installed with the tool, in its own folder Tools/PRINT/.
            string str2 = Path.Combine(Application.StartupPath, "Tools", "PRINT", "Template", "打印模板.xls");
            SaveFileDialog m_SaveDialog = new SaveFileDialog();
            m_SaveDialog.Filter = "xls文件(*.xls)|*.xls";
            // InitialDirectory is empty unless set, so the suggested name is only the template
            // file name.
            m_SaveDialog.FileName = m_SaveDialog.InitialDirectory + "打印模板.xls";
            if(System.Windows.Forms.DialogResult.OK != m_SaveDialog.ShowDialog()) return;
            string saveFileName = m_SaveDialog.FileName;
            // Overwrites an existing file at the chosen path.
            File.Copy(str2, saveFileName,true);
            XtraMessageBox.Show("模板下载成功");
        }
        private void lnkHlep_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the template help page in the default browser.
            UrlUtil.OpenUrlUseDefaultBrowser("http://www.help-site.example/help/3984.html");
        }
    }
}
