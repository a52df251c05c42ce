using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace Configuration
{
    /// <summary>
    /// Static, so the count and both readers are shared by the whole process.
    /// </summary>
    static class ConfigTextStore
    {
        /// <summary>
        /// No lock is taken, so updates from several threads can overwrite each other.
        /// </summary>
        static int activeCount;
        public static int GetActiveCount()
        {
            return activeCount;
        }
        public static void SetActiveCount(int value)
        {
            activeCount = value;
        }
        /// <summary>
        /// The stored text is Base16 first, which is undone to give Base64, which is then decoded.
        /// Swapping the two steps would fail on the stored form.
        /// </summary>
        public static string ReadConfigTextA()
        {
            return ReadConfigText(Resources2.StringTable.GetText2(85334));
        }
        public static string ReadConfigTextB()
        {
            // Decoded the same way as ReadConfigTextA, from a different table entry.
            return ReadConfigText(Resources2.StringTable.GetText2(85370));
        }
        static string ReadConfigText(string text)
        {
            try
            {
                return Base64.FromBase64(Base16.FromBase16(text));
            }
            catch (System.FormatException)
            {
                // Hidden strings stay undecoded in this build (the id's own text), which is no
                // Base16 text: the entry is then that text as it is.
                return text;
            }
        }
    }
}
