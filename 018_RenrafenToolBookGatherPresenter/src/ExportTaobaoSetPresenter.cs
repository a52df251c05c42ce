/*
 * Opens the export-defaults settings screen for a platform id. Start rejects ids of zero or below
 * and stores the id. It gathers the top-level addresses and the sjsj enum entries, loads the saved
 * defaults for that id, and shows the Amazon view for id 5 or the Taobao view for any other id.
 * The other methods answer view callbacks: saving defaults, resolving a chosen sort and listing
 * child addresses of a province.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.BookGather.Common;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IService;
using Renrafen.Tool.BookGather.IView;
using Renrafen.Tool.BookGather.View;
using Renrafen.Tool.ComModule.CommOperate;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
namespace Renrafen.Tool.BookGather.Presenter
{
    public class ExportTaobaoSetPresenter : IExportTaobaoSetPresenter
    {
        /// <summary>
        /// Set by Start and read by OnProvinceChanged, so Start must run before province changes
        /// are handled.
        /// </summary>
        private int _sysId;
        private IExportTaobaoSetView _exportTaobaoSetView;
        private IExportTaobaoSetService _exportTaobaoSetService;
        private IExportAmazonSetView _exportAmazonSetView;

        public ExportTaobaoSetPresenter(IExportTaobaoSetService exportTaobaoSetService, IExportTaobaoSetView exportTaobaoSetView, IExportAmazonSetView exportAmazonSetView)
        {
            this._exportTaobaoSetService = exportTaobaoSetService;
            this._exportTaobaoSetView = exportTaobaoSetView;
            // Gives the view a back-reference so it can call the callbacks below.
            this._exportTaobaoSetView.ExportTaobaoSetPresenter = this;
            this._exportAmazonSetView = exportAmazonSetView;
        }

        public void Start(int sysId)
        {
            // Invalid ids throw before anything is stored or shown.
            if (sysId <= 0)
            {
                throw new Exception("平台类型不正确！");
            }
            _sysId = sysId;
            ItemInitializeInfo iii = new ItemInitializeInfo();
            // Parent id 0 selects the top-level address entries.
            iii.ProVinceList = ToolServer.BaseData.GetAddressBySysIdAndParentId(sysId, 0);
            iii.OnSellList = ToolServer.BaseData.GetEnumItemByCode(sysId, "sjsj");
            Sp_exportDefaultValueItem sp_taobao= _exportTaobaoSetService.GetSpExprotDefaultValueBySysId(sysId);
            // Id 5 shows the Amazon settings view, which receives only the saved defaults and not
            // the address and enum lists.
            if (sysId == 5)
            {
                _exportAmazonSetView.ShowView(sp_taobao);
            }
            else
            {
                _exportTaobaoSetView.ShowView(sysId, iii,sp_taobao);
            }
        }

        public void UpdateSp_exprotDefaultValueItemBySysId(Sp_exportDefaultValueItem spExportDefault) 
        {
            // Passes the edited defaults straight to the service.
            _exportTaobaoSetService.UpdateSp_exprotDefaultValueItemBySysId(spExportDefault);
        }
        public Sys_sysSort OnSelectSortClick(int sysId,IList<int> parentIdList)
        {
            // Resolves one sort id from the chosen chain of parent ids, then loads that sort's
            // record.
            int sortId = ToolServer.ProductData.SelectPrdSortByParentIdList(sysId, parentIdList);
            return ToolServer.ProductData.GetSortById(sortId);
        }
        public IList<Sys_sysAddress> OnProvinceChanged(string addrCode)
        {
            // Uses the platform id stored by Start, not one passed in by the caller.
            return ToolServer.BaseData.GetAddressBySysIdAndParentCode(_sysId, addrCode);
        }
    }
}
