/*
 * Manages the current user's list of frequently used tools through IOftenToolsDao: adding one,
 * removing one by tool code, and moving one a place left or right. Order is held in Indexnum. A
 * move swaps Indexnum with the neighbouring record the DAO returns and hands both records back for
 * storing. Every operation returns silently when the tool, or the neighbour for a move, is
 * missing.
 */
using System;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Common;
namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 常用工具服务
    /// </summary>
    class OftenToolsService : IOftenToolsService, IServiceBase
    {
        public OftenToolsService(IOftenToolsDao oftenToolsDao)
        {
            _oftenToolsDao = oftenToolsDao;
        }

        /// <summary>
        /// 保存常用工具
        /// </summary>
        /// <param name="tool">工具</param>
        public void SaveOftenTools(ToolViewEntity tool)
        {
            // A null tool is ignored.
            if (tool == null)
                return;
            Tool_Often oftenTool = new Tool_Often();
            // The position is taken from the view entity as given; nothing here checks it against
            // existing entries.
            oftenTool.Indexnum = tool.IndexNum;
            oftenTool.Modifytime = DateTime.Now;
            // Marks the entry as set by the user and owned by the current login user's name.
            oftenTool.Setbyuser = true;
            oftenTool.Sszgusername = CurrentLoginUser.UserName;
            oftenTool.Toolcode = tool.Code;
            _oftenToolsDao.SaveOftenTools(oftenTool);
        }

        public void DeleteOftenTools(string toolCode)
        {
            // Lookup is by tool code; an unknown code makes the delete a no-op.
            var toolDb = _oftenToolsDao.GetOftenTool(toolCode);
            if (toolDb == null)
                return;
            _oftenToolsDao.DeleteOftenTools(toolDb);
        }


        /// <summary>
        /// 上移常用工具
        /// </summary>
        public void MoveLeftOftenTool(string toolCode)
        {
            var toolDb = _oftenToolsDao.GetOftenTool(toolCode);
            if (toolDb == null)
                return;
            // The DAO finds the neighbour from the current Indexnum. A null result, when the tool
            // is already first, ends the move with nothing changed.
            var leftToolDb = _oftenToolsDao.GetLeftOftenTool(toolDb.Indexnum);
            if (leftToolDb == null)
                return;
            // Swap example: tool at 3 and left neighbour at 2 become 2 and 3, and both records go
            // to the DAO together.
            int indexNum = toolDb.Indexnum;
            toolDb.Indexnum = leftToolDb.Indexnum;
            leftToolDb.Indexnum = indexNum;
            _oftenToolsDao.MoveLeftOftenTool(toolDb, leftToolDb);
        }
        /// <summary>
        /// 下移常用工具
        /// </summary>
        public void MoveRightOftenTool(string toolCode)
        {
            var toolDb = _oftenToolsDao.GetOftenTool(toolCode);
            if (toolDb == null)
                return;
            // A null neighbour, when the tool is already last, leaves the order unchanged.
            var rightToolDb = _oftenToolsDao.GetRightOftenTool(toolDb.Indexnum);
            if (rightToolDb == null)
                return;
            int indexNum = toolDb.Indexnum;
            toolDb.Indexnum = rightToolDb.Indexnum;
            rightToolDb.Indexnum = indexNum;
            _oftenToolsDao.MoveRightOftenTool(toolDb, rightToolDb);
        }

        private IOftenToolsDao _oftenToolsDao = null;
    }
}
