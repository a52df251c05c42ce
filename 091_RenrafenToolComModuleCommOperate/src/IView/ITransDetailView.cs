/*
 * Transfer detail page that hosts a UserControl through LoadView; SetControls takes a flag for
 * whether the transfer has ended, and ChangeMessage varies its text by sysId.
 */
using System;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    public interface ITransDetailView
    {
        ITransDetailPresenter Presenter { get; set; }

        void ShowView();

        void SetControls(Boolean transEnd);

        void LoadView(UserControl refTransDetailView);

        void ShowMessage(string checkResult);

        void ChangeMessage(int sysId);
    }
}
