using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.Tool.UploadMoGuJie.IView;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// Property_ViewItemListMogujieView 的接口（成员取自实现类）
    /// </summary>
    public interface IProperty_ViewItemListMogujieView : IViewBase
    {
        /// <summary>
        /// Rows are cleared first. For a null or empty list the method returns without showing the
        /// dialog.
        /// </summary>
        void ShowView(string sortName, IList<string> itemNameList);
    }
}
