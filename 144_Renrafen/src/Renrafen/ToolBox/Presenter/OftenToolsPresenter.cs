/*
 * Lets the user fill, change and remove the often-used tool slots. Adding or editing a slot
 * collects the tools sorted by name and the recently used tools, lets the view pick one for the
 * slot at indexNum, and saves the pick through the often-tools service. Adding first strips tools
 * that already sit in a slot from both lists, so the view does not offer them again. A null from
 * the view means the user cancelled, and nothing is saved. Deleting and moving left or right go
 * straight to the service by tool code, and keyword search asks the find service for results
 * sorted by matching.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Business.Constants;
using Renrafen.ToolBox.Business.Helper;
using Renrafen.CommonUtil;

//***
//常用工具视图控制器处理类
//***
namespace Renrafen.ToolBox.Presenter
{
    internal class OftenToolsPresenter : IOftenToolsPresenter
    {
        #region 私有成员变量

        /// <summary>
		/// 常用工具相关操作
		/// </summary>
        private IOftenToolsService _oftenToolsService = null;
		/// <summary>
		/// 首页相关数据操作
		/// </summary>
        private IStartPageService _startPageService = null;
		/// <summary>
		/// 查找工具相关操作
		/// </summary>
        private IFindToolService _findToolService = null;
		/// <summary>
		/// 常用工具视图
		/// </summary>
        private IOftenToolsView _oftenToolsView = null;
        #endregion

        #region 构造函数
        
        /// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="oftenToolsService">常用工具相关操作</param>
		/// <param name="startPageService">首页相关数据操作</param>
		/// <param name="findToolService">工具查找相关操作</param>
		/// <param name="oftenToolsView">常用工具视图</param>
        public OftenToolsPresenter(
            IOftenToolsService oftenToolsService,
            IStartPageService startPageService,
            IFindToolService findToolService,
            IOftenToolsView oftenToolsView
            )
        {
            this._oftenToolsView = oftenToolsView;
            // Registers with the view so its actions call back into this presenter.
            this._oftenToolsView.Presenter = this;
            this._oftenToolsService = oftenToolsService;
            this._startPageService = startPageService;
            this._findToolService = findToolService;
        }

        #endregion

        #region 公共方法
        
        /// <summary>
        /// 添加常用工具
        /// </summary>
        public ToolViewEntity AddOftenTool(int indexNum)
        {
            //获取所有启用的工具
            IList<ConditionViewEntity> conditionList = new List<ConditionViewEntity>();
            // No condition is added, so the find service is asked for the unfiltered tool list,
            // sorted by name.
            IList<ToolViewEntity> allToolList = this._findToolService.FindToolNoPage(conditionList, ToolSortTypeEnum.ByName);

            //获取最近使用的工具
            IList<ToolViewEntity> lastestUseList = this._startPageService.GetLastestUseTools();

            //获取已设置的常用工具
            IList<ToolViewEntity> oftenToolsList = this._startPageService.GetOftenTools();

            //移除已设置的工具
            for (int index = 0; index < allToolList.Count; index++)
            {
                // Tools are matched by Code only: for the current entry of the full list, the
                // inner loop looks for the same code among the saved slots.
                foreach (ToolViewEntity tool in oftenToolsList)
                {
                    if (allToolList[index].Code == tool.Code)
                    {
                        allToolList.RemoveAt(index);
                        // Stepping the index back after RemoveAt keeps the element that slid into
                        // this position from being skipped. For example, removing index 2 of
                        // [A,B,C,D] drops C and moves D to 2, and the loop's index++ brings it
                        // back to 2 to test D.
                        index--;
                        // One match is enough to drop the tool, and breaking stops the foreach
                        // from comparing the element that has just moved into this index.
                        break;
                    }
                }
            }

            //移除已设置的工具
            for (int index = 0; index < lastestUseList.Count; index++)
            {
                // The same removal is applied to the recent list, so neither list passed to
                // ShowAddView holds a tool already placed in a slot.
                foreach (ToolViewEntity tool in oftenToolsList)
                {
                    if (lastestUseList[index].Code == tool.Code)
                    {
                        lastestUseList.RemoveAt(index);
                        index--;
                        break;
                    }
                }
            }

            //展示视图
            ToolViewEntity viewEntity=this._oftenToolsView.ShowAddView(indexNum, lastestUseList, allToolList);
            // A null from ShowAddView is treated as a cancel: nothing is saved and the caller gets
            // null.
            if (viewEntity == null)
            {
                return null;
            }
            else
            {
                //保存常用工具
                this._oftenToolsService.SaveOftenTools(viewEntity);
                // The same entity that was just saved is handed back to the caller.
                return viewEntity;
            }
        }

        /// <summary>
        /// 编辑常用工具
        /// </summary>
        public ToolViewEntity EditOftenTool(int indexNum, string toolCode)
        {
            //获取所有启用的工具
            IList<ConditionViewEntity> conditionList = new List<ConditionViewEntity>();
            // Unlike AddOftenTool, these lists are not filtered against the saved slots; toolCode
            // goes to the view together with the slot index.
            IList<ToolViewEntity> allToolList = this._findToolService.FindToolNoPage(conditionList, ToolSortTypeEnum.ByName);

            //获取最近使用的工具
            IList<ToolViewEntity> lastestUseList = this._startPageService.GetLastestUseTools();

            //展示视图
            ToolViewEntity viewEntity = this._oftenToolsView.ShowEditView(indexNum, lastestUseList, allToolList, toolCode);
            // Null again means cancel; otherwise the chosen tool is saved through the same
            // SaveOftenTools call as an added one.
            if (viewEntity == null)
            {
                return null;
            }
            else
            {
                //保存常用工具
                this._oftenToolsService.SaveOftenTools(viewEntity);
                return viewEntity;
            }
        }

        /// <summary>
        /// 删除常用工具
        /// </summary>
        public void DelOftenTool(string toolCode)
        {
            // The slot is identified by the tool code alone; the service does the removal.
            this._oftenToolsService.DeleteOftenTools(toolCode);
        }

        /// <summary>
        /// 左移常用工具
        /// </summary>
        public void MoveLeftOftenTool(string toolCode)
        {
            this._oftenToolsService.MoveLeftOftenTool(toolCode);
        }

        /// <summary>
        /// 右移常用工具
        /// </summary>
        public void MoveRightOftenTool(string toolCode)
        {
            this._oftenToolsService.MoveRightOftenTool(toolCode);
        }

        /// <summary>
        /// 根据关键字查找工具
        /// </summary>
        /// <param name="keys">关键字</param>
        /// <returns></returns>
        public IList<ToolViewEntity> SearchToolsByKeys(string keys)
        {
            IList<ConditionViewEntity> conditionList = new List<ConditionViewEntity>();
            ConditionViewEntity condition = new ConditionViewEntity();
            condition.ConditionType = ConditionTypeEnum.Keys;
            condition.ConditionValue = keys;
            conditionList.Add(condition);
            // The single Keys condition carries the keyword text as given, including an empty or
            // null string, and results are sorted by matching rather than by name.
            return this._findToolService.FindToolNoPage(conditionList,ToolSortTypeEnum.ByMatching);
        }
        #endregion
    }
}
