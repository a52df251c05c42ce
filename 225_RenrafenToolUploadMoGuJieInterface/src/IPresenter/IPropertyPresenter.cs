/*
 * Presenter for editing an item's properties. Start loads the existing Sp_property rows with a
 * Sys_sysSort, PropertyView returns the editing control, and GetProSaveData returns the rows to
 * save. Choosing a category goes through OnSelectSort and OnShowSysSort, and OnChangeSysSort pairs
 * with the ChangeSysSort event that reports the new sort id.
 */
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// 更换了类目
    /// </summary>
    public delegate void ChangeSysSortEventHandler(int sortId);

    /// <summary>
    /// PropertyPresenter 的接口（成员取自实现类）
    /// </summary>
    public interface IPropertyPresenter : IPresenterBase
    {
        /// <summary>
        /// Handlers receive the new sort id as an int through ChangeSysSortEventHandler.
        /// </summary>
        event ChangeSysSortEventHandler ChangeSysSort;

        /// <summary>
        /// 获取属性 保存的数据
        /// </summary>
        /// <returns></returns>
        IList<Sp_property> GetProSaveData();

        UserControl PropertyView();

        void Start(IList<Sp_property> spPropertyList, Sys_sysSort sysSort);

        /// <summary>
        /// 点击“选择类目”选择类目
        /// </summary>
        void OnSelectSort();

        /// <summary>
        /// 显示系统类目
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        void OnShowSysSort(int sortId);

        void OnChangeSysSort(int sortId);
    }
}
