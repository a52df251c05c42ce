/*
 * Declares message handling on IPresenterBase: Start by id, reading one Sys_msg, deleting a list
 * of them, and a hide handler alongside a ViewHided event.
 */
#region

using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

#endregion

namespace Renrafen.ToolBox.IPresenter
{
    internal interface IMsgPresenter : IPresenterBase
    {
        void Start(string id);
        void OnReadMsg(Sys_msg msg);
        void OnDelMsg(IList<Sys_msg> msgList);
        void OnViewHide();
        event EventHandler ViewHided;
    }
}
