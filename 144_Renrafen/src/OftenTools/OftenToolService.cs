/*
 * Manages the current user's often-used tool list through IOftenToolDao. It saves a tool item as a
 * user-set entry, deletes an entry by tool code, and moves an entry one step left or right by
 * swapping index numbers with its neighbour.
 */
using System;
using OftenToolsService;
using OftenToolContracts;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.IService;
using ToolItems;

namespace OftenTools
{
    internal class OftenToolService : IOftenToolService, IServiceBase
    {
        private IOftenToolDao _logicEngine;

        public OftenToolService(IOftenToolDao logicEngine)
        {
            _logicEngine = logicEngine;
        }

        /// <summary>
        /// Takes the position and code from the ToolItem and stamps the current user and local
        /// time. A null item is ignored.
        /// </summary>
        public void SaveOftenTools(ToolItem tool)
        {
            if (tool == null) return;
            Tool_Often o = new Tool_Often();
            o.Indexnum = tool.GetIndexNum();
            o.Modifytime = DateTime.Now;
            o.Setbyuser = true;
            o.Sszgusername = CurrentLoginUser.UserName;
            o.Toolcode = tool.GetToolCode();
            _logicEngine.SaveOftenTools(o);
        }

        public void DeleteOftenTools(string toolCode)
        {
            var o = _logicEngine.GetOftenTool(toolCode);
            if (o == null) return;
            _logicEngine.DeleteOftenTools(o);
        }

        /// <summary>
        /// Finds the tool and its left neighbour by Indexnum and swaps their index numbers before
        /// passing both to the DAO. For example, a tool at 3 with a neighbour at 2 ends at 2, and
        /// the neighbour ends at 3. An unknown code or a missing neighbour changes nothing.
        /// </summary>
        public void MoveLeftOftenTool(string toolCode)
        {
            var o = _logicEngine.GetOftenTool(toolCode);
            if (o == null) return;
            var leftSib = _logicEngine.GetLeftOftenTool(o.Indexnum);
            if (leftSib == null)
            {
                return;
            }
            int num = o.Indexnum;
            o.Indexnum = leftSib.Indexnum;
            leftSib.Indexnum = num;
            _logicEngine.MoveLeftOftenTool(o, leftSib);
        }

        /// <summary>
        /// Same swap as the left move, using the right neighbour, and nothing happens when there is
        /// none.
        /// </summary>
        public void MoveRightOftenTool(string toolCode)
        {
            var o = _logicEngine.GetOftenTool(toolCode);
            if (o == null) return;
            var rightSib = _logicEngine.GetRightOftenTool(o.Indexnum);
            if (rightSib == null)
            {
                return;
            }
            int num = o.Indexnum;
            o.Indexnum = rightSib.Indexnum;
            rightSib.Indexnum = num;
            _logicEngine.MoveRightOftenTool(o, rightSib);
        }
    }
}
