/*
 * Maintains the current user's ordered list of frequently used tools, each Tool_Often row tied to
 * the user name and holding a position in Indexnum. SaveOftenTools inserts or repositions one
 * tool, then evicts another tool at that position. GetLeftOftenTool and GetRightOftenTool find the
 * nearest neighbour by Indexnum. MoveLeftOftenTool and MoveRightOftenTool save a pair of rows by
 * key as the caller passes them.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Dao
{
    class OftenToolsDao : BaseDao, IOftenToolsDao, global::OftenToolContracts.IOftenToolDao
    {
        #region IOftenToolsDao成员

        /// <summary>
        /// Null input is ignored. A tool not yet saved is inserted with the current user name and
        /// time; an existing one only takes the new Indexnum and time.
        /// </summary>
        public void SaveOftenTools(Tool_Often toolOften)
        {
            if (toolOften == null)
            {
                return;
            }
            Tool_Often temp = GetOftenTool(toolOften.Toolcode);
            if (temp == null)
            {
                toolOften.Sszgusername = CurrentLoginUser.UserName;
                toolOften.Modifytime = DateTime.Now;
                Session.Insert<Tool_Often>(toolOften);
            }
            else
            {
                temp.Indexnum = toolOften.Indexnum;
                temp.Modifytime = DateTime.Now;
                Session.UpdateByKey<Tool_Often>(temp);
            }

            //同时删除原有相同排序的常用工具
            string strWhere = "indexNum={0} and renrafenUserName={1} and toolCode<>{2}";
            object[] param = new object[] { toolOften.Indexnum, CurrentLoginUser.UserName, toolOften.Toolcode };
            Tool_Often oldToolOften = Session.GetFristEntityByWhere<Tool_Often>(strWhere, param);
            if (oldToolOften != null)
            {
                Session.DeleteByKey<Tool_Often>(oldToolOften);
            }
        }

        /// <summary>
        /// 排序重复时解决的策略，后面排序向后递增，直到无重复排序为止
        /// </summary>
        /// <param name="startIndeNum">起始序号</param>
        /// <param name="noChangeToolCode">不更改的工具类型编码</param>
        private void ChangeIndexNum(int startIndeNum,string noChangeToolCode)
        {
            string strWhere = "indexNum>={0} and renrafenUserName={1} and toolCode<>{2} order by indexNum asc";
            object[] param = new object[] { startIndeNum, CurrentLoginUser.UserName, noChangeToolCode };
            IList<Tool_Often> toolOftens = Session.GetEntityListByWhere<Tool_Often>(strWhere, param);
            IList<Tool_Often> changeToolOftens = new List<Tool_Often>();
            for (int i = 0; i < toolOftens.Count; i++)
            {
                if (toolOftens[i].Indexnum > startIndeNum+1)
                {
                    break;
                }
                toolOftens[i].Indexnum = startIndeNum + 1;
                toolOftens[i].Modifytime = DateTime.Now;
                startIndeNum = toolOftens[i].Indexnum;
                changeToolOftens.Add(toolOftens[i]);
            }
            for (int i = 0; i < changeToolOftens.Count; i++)
            {
                Session.UpdateByKey<Tool_Often>(changeToolOftens[i]);
            }
        }

        /// <summary>
        /// 获取了常用的实体
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public Tool_Often GetOftenTool(string toolCode)
        {
            // An empty code returns null without querying; otherwise the first row for this code
            // and the current user is returned.
            if (string.IsNullOrEmpty(toolCode))
            {
                return null;
            }
            string strWhere = "toolCode={0} and renrafenUserName={1}";
            object[] param = new object[] { toolCode, CurrentLoginUser.UserName };
            return Session.GetFristEntityByWhere<Tool_Often>(strWhere, param);
        }

        /// <summary>
        /// 删除常用工具
        /// </summary>
        /// <param name="toolOften"></param>
        public void DeleteOftenTools(Tool_Often toolOften)
        {
            // Deletes by tool code and current user rather than by key, so every row for that code
            // and user is removed.
            if (toolOften == null)
            {
                return;
            }
            string strWhere = "toolCode={0} and renrafenUserName={1}";
            object[] param = new object[] { toolOften.Toolcode, CurrentLoginUser.UserName};
            Session.DeleteByWhere<Tool_Often>(strWhere, param);
        }

        /// <summary>
        /// 向左移动
        /// </summary>
        /// <param name="thisToolOften">移动后的工具类型</param>
        /// <param name="oldLeftToolOften">原先左边的工具类型</param>
        public void MoveLeftOftenTool(Tool_Often thisToolOften, Tool_Often oldLeftToolOften)
        {
            // Does nothing unless both rows are given, then saves each by key with whatever
            // Indexnum the caller set; nothing here changes positions.
            if (thisToolOften == null || oldLeftToolOften == null)
            {
                return;
            }
            Session.UpdateByKey<Tool_Often>(thisToolOften);
            Session.UpdateByKey<Tool_Often>(oldLeftToolOften);
        }

        /// <summary>
        /// Same as MoveLeftOftenTool: both rows must be non-null, then each is saved by key as
        /// given.
        /// </summary>
        public void MoveRightOftenTool(Tool_Often thisToolOften, Tool_Often oldRightToolOften)
        {
            if (thisToolOften == null || oldRightToolOften == null)
            {
                return;
            }
            Session.UpdateByKey<Tool_Often>(thisToolOften);
            Session.UpdateByKey<Tool_Often>(oldRightToolOften);
        }

        /// <summary>
        /// Returns the user's tool with the smallest Indexnum above indexNum. With positions 1, 4
        /// and 7 and indexNum 4, it returns the tool at 7.
        /// </summary>
        public Tool_Often GetRightOftenTool(int indexNum)
        {
            string strWhere = "Indexnum>{0} and renrafenUserName={1} order by Indexnum asc";
            object[] param = new object[] { indexNum, CurrentLoginUser.UserName };
            return Session.GetFristEntityByWhere<Tool_Often>(strWhere, param);
        }

        /// <summary>
        /// Returns the user's tool with the largest Indexnum below indexNum. With positions 1, 4
        /// and 7 and indexNum 4, it returns the tool at 1.
        /// </summary>
        public Tool_Often GetLeftOftenTool(int indexNum)
        {
            string strWhere = "Indexnum<{0} and renrafenUserName={1} order by Indexnum desc";
            object[] param = new object[] { indexNum, CurrentLoginUser.UserName };
            return Session.GetFristEntityByWhere<Tool_Often>(strWhere, param);
        }

        #endregion IOftenToolsDao成员
    }
}
