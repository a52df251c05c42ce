/*
 * Keeps the signed-in user's list of frequently used tools, each row tied to a tool code and a
 * position in Indexnum. Saving inserts or repositions a tool and then removes one other tool found
 * at that same position. The left and right lookups find a neighbour by the nearest lower or
 * higher Indexnum. The move methods only persist two entities that the caller has already changed.
 * Every query filters on the current user's name.
 */
using App.Dao.Base;
using OftenToolContracts;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System;

namespace OftenToolData
{
    internal class OftenToolDao : DataAccessBase, IOftenToolDao, Renrafen.ToolBox.Common.IDaoBase
    {

        /// <summary>
        /// 保存常用工具
        /// </summary>
        /// <param name="tool"></param>
        public void SaveOftenTools(Tool_Often tool)
        {
            if (tool == null)
            {
                return;
            }
            // Looks up the tool by code for the current user; a null or empty code yields null and
            // so leads to the insert branch.
            Tool_Often exitTool=GetOftenTool(tool.Toolcode);
            //未存在 那么添加
            if (exitTool == null)
            {
                // Only new rows get the owner and timestamp here, and the incoming Indexnum is
                // kept as given.
                tool.Sszgusername = CurrentLoginUser.UserName;
                tool.Modifytime = DateTime.Now;
                CreateSession().Insert<Tool_Often>(tool);
            }
            //存在的条件下 更新
            else
            {
                // For an existing row only the position and the time change, and other fields of
                // the passed tool are not written.
                exitTool.Indexnum = tool.Indexnum;
                exitTool.Modifytime = DateTime.Now;
                CreateSession().UpdateByKey<Tool_Often>(exitTool);
            }
            //删除所有之前的覆盖数据
            string sql="Indexnum=@0 and Sszgusername=@1 and Toolcode<>@2";
            // Finds the first other tool of this user already sitting at the new position; only
            // that one row is removed.
            Tool_Often dupli = CreateSession().GetFristEntityByWhere<Tool_Often>(sql, tool.Indexnum, CurrentLoginUser.UserName, tool.Toolcode);
            //删除重复的 与当前操作添加的 新的
            if (dupli != null)
            {
                CreateSession().DeleteByKey<Tool_Often>(dupli);
            }

        }

        /// <summary>
        /// 获取常用工具
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public Tool_Often GetOftenTool(string toolCode)
        {
            if (string.IsNullOrEmpty(toolCode))
            {
                return null;
            }
            string sql="Toolcode=@0 and Sszgusername=@1";
            return CreateSession().GetFristEntityByWhere<Tool_Often>(sql, toolCode, CurrentLoginUser.UserName);
        }

        public void DeleteOftenTools(Tool_Often tool)
        {
            if (tool == null)
            {
                return;
            }
            string sql = "Toolcode=@0 and Sszgusername=@1";
            // Deletes by code and user rather than by key, so the id on the passed entity is not
            // used.
            CreateSession().DeleteByWhere<Tool_Often>(sql, tool.Toolcode, CurrentLoginUser.UserName);
        }

        /// <summary>
        /// 左移
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        public void MoveLeftOftenTool(Tool_Often left, Tool_Often right)
        {
            if (left == null || right == null)
            {
                return;
            }
            // Both entities are written by key exactly as passed, so any exchange of Indexnum
            // values must already be done by the caller. A null on either side skips both writes.
            CreateSession().UpdateByKey<Tool_Often>(left);
            CreateSession().UpdateByKey<Tool_Often>(right);
        }
        /// <summary>
        /// 右移
        /// </summary>
        /// <param name="right"></param>
        /// <param name="left"></param>
        public void MoveRightOftenTool(Tool_Often right, Tool_Often left)
        {
            if (left == null || right == null)
            {
                return;
            }
            // Same as MoveLeftOftenTool, but with the write order reversed so the right tool is
            // written first.
            CreateSession().UpdateByKey<Tool_Often>(right);
            CreateSession().UpdateByKey<Tool_Often>(left);
        }
        /// <summary>
        /// 获取 右侧元素
        /// </summary>
        /// <param name="indexNum"></param>
        /// <returns></returns>
        public Tool_Often GetRightOftenTool(int indexNum)
        {
            // The caller passes the moving tool's own index; the nearest tool after it is returned.
            string sql = "Indexnum>@0 and Sszgusername=@1 order by Indexnum asc";
            return CreateSession().GetFristEntityByWhere<Tool_Often>(sql, indexNum, CurrentLoginUser.UserName);
        }

        /// <summary>
        /// 获取左侧元素
        /// </summary>
        /// <param name="indexNum"></param>
        /// <returns></returns>
        public Tool_Often GetLeftOftenTool(int indexNum)
        {
            // Returns the nearest lower position. With tools at 1, 3 and 5, passing 3 returns the
            // tool at 1, and passing 1 returns null.
            string sql = "Indexnum<@0 and Sszgusername=@1 order by Indexnum desc";
            return CreateSession().GetFristEntityByWhere<Tool_Often>(sql, indexNum, CurrentLoginUser.UserName);
        }
    }
}
