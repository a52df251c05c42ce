/*
 * Message callback carrying a Sys_msg list and a topWindow flag.
 */
namespace Renrafen.ToolBox.IService
{
    using System.Collections.Generic;
    using Renrafen.ToolBox.DbEntity;

    public delegate void HaveGetMsgHandler(IList<Sys_msg> msgList, bool topWindow);
}
