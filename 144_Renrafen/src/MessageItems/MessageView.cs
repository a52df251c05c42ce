/*
 * Pairs a Sys_msg record with a separate text string. The text is not derived from the record and
 * stays null until it is set.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace MessageItems
{
    class MessageView: ViewEntityBase
    {
        Sys_msg msg;
        public Sys_msg Msg
        {
            get { return msg; }
            set { msg = value; }
        }
        string messageText;
        public string GetMessageText() { return messageText; }
        public void SetMessageText(string value) { messageText = value; }
    }
}
