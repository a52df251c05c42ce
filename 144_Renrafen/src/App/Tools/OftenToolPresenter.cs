/*
 * Manages the user's often-used tools for the sort editor view. Adding and editing both load the
 * tool library, with no filters and sorted by name, and the recently used tools. Each then shows a
 * dialog and saves the tool through the often-tool service only when the view returns one. Before
 * the add dialog, tools already marked as often-used are removed from both lists. Delete and
 * left/right moves go straight to the service.
 */
using App.OftenTools;
using Entities.Filters;
using Entities.Tools;
using Services.OftenTools;
using Services.ToolSearch;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Collections.Generic;
using Views.SortEditor;

namespace App.Tools
{
    class OftenToolPresenter : ISortEditorPresenter, IPresenterBase
    {
        private OftenToolsService.IOftenToolService _shortcutModel;
        private IToolListService _userZyShortcutModel;
        private IToolSearchService _sysToolModel;
        private ISortEditorView _view;

        public OftenToolPresenter(OftenToolsService.IOftenToolService shortcutModel,
            IToolListService userZyShortcutModel,
            IToolSearchService sysToolModel,
            ISortEditorView view)
        {
            _view = view;
            _view.Presenter = this;
            _shortcutModel = shortcutModel;
            _userZyShortcutModel = userZyShortcutModel;
            _sysToolModel = sysToolModel;
        }
        /// <summary>
        /// 添加常用工具
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public ToolItem AddOftenTool(int userId)
        {
            // 工具库工具列表；
            IList<ToolFilter> cditems = new List<ToolFilter>();
            IList<ToolItem> tools = _sysToolModel.FindToolNoPage(cditems, ToolSortTypeEnum.ByName);
            // 最近使用工具列表  展示时需要去掉常用工具；
            IList<ToolItem> lastUseTools = _userZyShortcutModel.GetLastestUseTools();
            // 获取常用工具；
            IList<ToolItem> oftenTools = _userZyShortcutModel.GetOftenTools();
            //去掉工具库列表已添加的常用工具；
            for (int i = 0; i < tools.Count; i++)
            {
                // Each library tool is compared against every often-used tool by Id, so the work
                // grows with the product of the two list sizes.
                foreach (ToolItem ot in oftenTools)
                {
                    ToolItem toolItem = ot;
                    if (tools[i].Id == toolItem.Id)
                    {
                        tools.RemoveAt(i);
                        // RemoveAt shifts later items down one place, so i is stepped back to
                        // check the item now at i; e.g. in [A,B,C] with A and B often-used, i=0
                        // removes A, i goes to -1 then 0, and B is then found and removed too.
                        i--;
                        // The current item is gone, so scanning further often-used tools against
                        // index i would compare a different item.
                        break;
                    }
                }
            }
            //去掉最近使用工具列表已添加的常用工具；
            for (int i = 0; i < lastUseTools.Count; i++)
            {
                foreach (ToolItem ot in oftenTools)
                {
                    ToolItem toolItem = ot;
                    if (lastUseTools[i].Id == toolItem.Id)
                    {
                        // The same removal is applied to the recent list, so the add dialog never
                        // offers a tool whose Id is already often-used.
                        lastUseTools.RemoveAt(i);
                        i--;
                        break;
                    }
                }
            }
            // A null result from the view ends the add without saving anything.
            ToolItem addedTool = _view.ShowAddView(userId, lastUseTools, tools);
            if (addedTool == null)
            {
                return null;
            }
            _shortcutModel.SaveOftenTools(addedTool);
            return addedTool;
        }
        /// <summary>
        /// 编辑常用工具
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="toolId"></param>
        /// <returns></returns>
        public ToolItem EditOftenTool(int userId, string toolId)
        {
            // 工具库工具列表
            IList<ToolFilter> cditems = new List<ToolFilter>();
            // Unlike the add path, neither list is filtered here, so already often-used tools
            // remain selectable.
            IList<ToolItem> tools = _sysToolModel.FindToolNoPage(cditems, ToolSortTypeEnum.ByName);
            // 最近使用工具列表
            IList<ToolItem> lastUseTools = _userZyShortcutModel.GetLastestUseTools();
            ToolItem editedTool = _view.ShowEditView(userId, lastUseTools, tools, toolId);
            if (editedTool == null)
            {
                return null;
            }
            _shortcutModel.SaveOftenTools(editedTool);
            return editedTool;
        }
        /// <summary>
        /// 删除常用工具
        /// </summary>
        /// <param name="toolId"></param>
        public void DelOftenTool(string toolId)
        {
            _shortcutModel.DeleteOftenTools(toolId);
        }
        /// <summary>
        /// 常用工具左移
        /// </summary>
        /// <param name="toolId"></param>
        public void MoveLeftOftenTool(string toolId)
        {
            _shortcutModel.MoveLeftOftenTool(toolId);
        }
        /// <summary>
        /// 常用工具右移
        /// </summary>
        /// <param name="toolId"></param>
        public void MoveRightOftenTool(string toolId)
        {
            _shortcutModel.MoveRightOftenTool(toolId);
        }

        /// <summary>
        /// 搜索工具列表；
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public IList<ToolItem> SearchToolsByKeys(string key)
        {
            IList<ToolFilter> cditems = new List<ToolFilter>();
            ToolFilter keyItem = new ToolFilter();
            // This search uses a single keyword condition, and its results are ordered by match
            // rather than by name.
            keyItem.Type = ConditionTypeEnum.Keys;
            keyItem.Value = key;
            cditems.Add(keyItem);
            return _sysToolModel.FindToolNoPage(cditems,ToolSortTypeEnum.ByMatching);
        }
    }
}
