/*
 * Contract for the item property editor. LoadData fills it from an item's properties and category,
 * ShowNewSysSysSort switches it to a newly picked category, and GetProSaveData returns the edited
 * properties for saving.
 */
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// PropertyView 的接口（成员取自实现类）
    /// </summary>
    public interface IPropertyView : IViewBase
    {
        IPropertyPresenter Presenter { get; set; }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="spPropertyList"></param>
        /// <param name="sysSort"></param>
        void LoadData(IList<Sp_property> spPropertyList, Sys_sysSort sysSort);

        /// <summary>
        /// 显示新选择的类目
        /// </summary>
        /// <param name="bean"></param>
        void ShowNewSysSysSort(Bean bean);

        /// <summary>
        /// Returns the property rows as edited on screen, in the same Sp_property shape that
        /// LoadData accepted.
        /// </summary>
        IList<Sp_property> GetProSaveData();
    }
}
