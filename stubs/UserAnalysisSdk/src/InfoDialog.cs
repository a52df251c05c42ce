// Stand-in for the usage-statistics SDK (user.Analysis.SDK): its information dialog, showing what the store has recorded.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace user.Analysis.SDK
{
    /// <summary>
    /// Shows the statistics recorded so far (every .log file of the store).
    /// </summary>
    public class InfoDialog : Form
    {
        public InfoDialog()
        {
            this.Text = "使用统计";
            this.Width = 600;
            this.Height = 400;
            this.StartPosition = FormStartPosition.CenterParent;
            TextBox text = new TextBox();
            text.Multiline = true;
            text.ReadOnly = true;
            text.ScrollBars = ScrollBars.Both;
            text.Dock = DockStyle.Fill;
            text.Text = ReadRecords();
            this.Controls.Add(text);
        }

        private static string ReadRecords()
        {
            StringBuilder records = new StringBuilder();
            if (Directory.Exists(ApiClient.Folder))
            {
                string[] files = Directory.GetFiles(ApiClient.Folder, "*.log", SearchOption.AllDirectories);
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string file in files)
                {
                    records.AppendLine(file.Substring(ApiClient.Folder.Length).TrimStart(Path.DirectorySeparatorChar));
                    records.AppendLine(File.ReadAllText(file, Encoding.UTF8));
                }
            }
            return records.Length == 0 ? "（没有记录）" : records.ToString();
        }
    }
}
