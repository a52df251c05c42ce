using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.ItemFilter.IDao;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.ItemFilter.Dao
{
    /// <summary>
    /// Passes calls straight to ToolServer.RenrafenData for the filter's user keywords. It makes no
    /// checks and caches nothing.
    /// </summary>
    class SetKeyWordsFilterDao : CommonBaseDao,ISetKeyWordsFilterDao
    {
        /// <summary>
        /// 获取用户所定义的所有关键字
        /// </summary>
        /// <param name="sysId">过滤器Id</param>
        /// <returns></returns>
        public IList<User_keyWord> GetUserKeyWordList(int sysId)
        {
            return ToolServer.RenrafenData.GetUserKeyWordList(sysId);
        }

        /// <summary>
        /// 更新用户关键字列表选中状态
        /// </summary>
        /// <param name="sysId">过滤器Id</param>
        /// <param name="userKeyWord"></param>
        public void SetUserKeyWordsSelected(int sysId, IList<string> userKeyWord)
        {
            //修改更新服务器上当前用户所有的关键字选中状态
            ToolServer.RenrafenData.SetUserKeyWordSelected(sysId , userKeyWord);
        }

        /// <summary>
        /// 删除用户词库中关键词
        /// </summary>
        /// <param name="keyWords">关键词数组</param>
        public void DeleteUserKeywords(IList<string> keyWords)
        {
            // There is no filter id here, so keywords are deleted by text alone.
            ToolServer.RenrafenData.DeleteUserKeyWord(keyWords);
        }
    }
}
