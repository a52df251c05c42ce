/*
 * Drives a batch dialog that removes outbound links from item descriptions. The constructor wires
 * the view back to this presenter and registers the service, so a ToolCode set later reaches it.
 * Start hands the entity list to the view, and selection changes go to the view's refresh. Saving
 * and the three link-clearing variants go straight to the service. The other helpers work only on
 * the in-memory list passed in: they check for unsaved rows, restore one item's description, and
 * look an item up by id.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using System;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.TransDetail.Presenter
{
    /// <summary>
    /// 批量移除外链Presenter
    /// </summary>
    public class BatchRemovePresenter : CommonBasePresenter, IBatchRemovePresenter
    {
        private IBatchRemoveView _batchRemoveView;
        private IService.IBatchRemoveService _batchRemoveService;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="batchRemoveView"></param>
        /// <param name="batchRemoveService"></param>
        public BatchRemovePresenter(IBatchRemoveView batchRemoveView, IService.IBatchRemoveService batchRemoveService)
        {
            _batchRemoveView = batchRemoveView;
            // The back-reference lets the view call into this presenter for its events.
            _batchRemoveView.Presenter = this;
            _batchRemoveService = batchRemoveService;
            // Registration is what makes the base ToolCode setter push the module code into this
            // service.
            this.RegisterService(_batchRemoveService);
        }

        /// <summary>
        /// 显示并加载相关数据
        /// </summary>
        public void Start(IList<Sp_itemContentDescViewEntity> spcontentdesc)
        {
            _batchRemoveView.ShowView(spcontentdesc);
        }

        #region IBatchRemovePresenter 成员

        public void OnItemSelectedChanged(Sp_itemContentDescViewEntity selectedViewEntity, int selectIndex)
        {
            _batchRemoveView.RefreshView(selectedViewEntity,selectIndex);
        }

        public void Update(int itemId, string content)
        {
            _batchRemoveService.Update(itemId, content);
        }

        public bool CheckItem(IList<Sp_itemContentDescViewEntity> _viewEntityList)
        {
            foreach (Sp_itemContentDescViewEntity item in _viewEntityList)
            {
                // The prefix "(已保存)" is five characters long, so the first five characters of the
                // name are compared with it. A name shorter than five characters counts as
                // unsaved. The method returns true at the first unsaved row, and an empty list
                // gives false.
                if (item.ItemName.Length < 5 || item.ItemName.Substring(0, 5).Trim() != "(已保存)")
                {
                    return true;
                }
            }
            return false;
        }

        public Dictionary<int, Sp_itemContentDescViewEntity> OnReturnProductDesc(int itemId, IList<Sp_itemContentDescViewEntity> viewEntityList)
        {
            Dictionary<int, Sp_itemContentDescViewEntity> dic = new Dictionary<int, Sp_itemContentDescViewEntity>();
            if (viewEntityList.Count > 0)
            {
               
                foreach (Sp_itemContentDescViewEntity item in viewEntityList)
                {
                    // Duplicate ItemIds overwrite each other, so the dictionary holds the last
                    // entity for each id: with ids 3, 5, 3, dic[3] is the third entry.
                    dic[item.ItemId]= item;
                }
                if (dic.ContainsKey(itemId))
                {
                    foreach (Sp_itemContentDescViewEntity item in viewEntityList)
                    {
                        // This is a reference comparison, so only the entity stored in the
                        // dictionary (the last one with that id) has NewItemDesc reset to
                        // OldItemDesc.
                        if (dic[itemId] == item)
                        {
                            item.NewItemDesc = item.OldItemDesc;
                        }
                    }
                }
            }
            return dic;
        }

        public Sp_itemContentDescViewEntity GetSp_itemContentDescViewEntity(int itemId, IList<Sp_itemContentDescViewEntity> _viewEntityList)
        {
            // Starts with a fresh entity, so a missing id returns an empty object rather than
            // null. The first match wins.
            Sp_itemContentDescViewEntity view = new Sp_itemContentDescViewEntity();
            foreach (Sp_itemContentDescViewEntity item in _viewEntityList)
            {
                if (item.ItemId == itemId)
                {
                    view = item;
                    break;
                }
            }
            return view;
        }

        public string ClearATagMethods1(string itemcontentDesc)
        {
            return _batchRemoveService.ClearATagMethods1(itemcontentDesc);
        }

        public string ClearATagMethods2(string itemcontentDesc)
        {
            return _batchRemoveService.ClearATagMethods2(itemcontentDesc);
        }

        public string ClearATagMethods3(string itemcontentDesc)
        {
            return _batchRemoveService.ClearATagMethods3(itemcontentDesc);
        }

        #endregion
    }
}
