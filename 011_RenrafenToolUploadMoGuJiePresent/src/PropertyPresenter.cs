/*
 * Presenter for a property-editing user control. It hands the view's edited property list back to
 * callers, loads property data and a category into the view, and turns a chosen category id into a
 * display entry for the view. Category selection runs OnSelectSort, then OnShowSysSort, which
 * looks the category up and pushes a name/id pair to the view. OnChangeSysSort passes a new
 * category id on to whoever subscribes to ChangeSysSort.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    public class PropertyPresenter : IPropertyPresenter
    {
        private IPropertyView _propertyView;


        /// <summary>
        /// Registers this presenter on the view so the view can call back into it from then on.
        /// </summary>
        public PropertyPresenter(IPropertyView propertyView)
        {
            _propertyView = propertyView;
            _propertyView.Presenter = this;
        }

        public event ChangeSysSortEventHandler ChangeSysSort;

        /// <summary>
        /// 获取属性 保存的数据
        /// </summary>
        /// <returns></returns>
        public IList<Sp_property> GetProSaveData()
        {
            return _propertyView.GetProSaveData();
        }

        public UserControl PropertyView()
        {
            // The as cast yields null when the view is not a UserControl.
            return _propertyView as UserControl;
        }


        public void Start(IList<Sp_property> spPropertyList, Sys_sysSort sysSort)
        {
            _propertyView.LoadData(spPropertyList, sysSort);
        }

        /// <summary>
        /// 点击“选择类目”选择类目
        /// </summary>
        public void OnSelectSort()
        {
            int sortId = ToolServer.ProductData.SelectPrdSort(20);
            OnShowSysSort(sortId);
        }

        /// <summary>
        /// 显示系统类目
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public void OnShowSysSort(int sortId)
        {
            // Ids of zero or below are ignored, as is an id with no stored category, so the view
            // keeps its current category.
            if (sortId > 0)
            {
              Sys_sysSort sysSort = ToolServer.ProductData.GetSortById(sortId);
                if (sysSort == null)
                {
                    return;
                }
                Bean bean = new Bean();
                if (string.IsNullOrEmpty(sysSort.Path))
                {
                    bean.Name = sysSort.Name; 
                }
                else
                {
                    // For example Path "A>B" and Name "C" give the label "A>B>C", and an Id of 12
                    // becomes Value "12".
                    bean.Name = sysSort.Path + ">" + sysSort.Name;
                }
                bean.Value = sysSort.Id.ToString();
                _propertyView.ShowNewSysSysSort(bean);
            }
        }

        public void OnChangeSysSort(int sortId)
        {
            if (ChangeSysSort != null)
            {
                ChangeSysSort(sortId);
            }
        }
    }
}
