/*
 * Describes one profile entry as a user name, title, remark, extra text and creation date, all
 * held as strings with no validation.
 */
namespace Profiles
{
    class ProfileRecord : Renrafen.ToolBox.Common.ViewEntityBase
    {
        string userName;
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        string title;
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        string remark;
        public string GetRemark() { return remark; }
        public void SetRemark(string value) { remark = value; }
        string extra;
        public string GetExtra() { return extra; }
        public void SetExtra(string value) { extra = value; }
        /// <summary>
        /// The creation date is kept as text, so any parsing or formatting is left to whoever reads
        /// or writes it.
        /// </summary>
        string crtDate;
        public string CrtDate
        {
            get { return crtDate; }
            set { crtDate = value; }
        }
    }
}
