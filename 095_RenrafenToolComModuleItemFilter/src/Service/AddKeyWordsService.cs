/*
 * Service for the add-keywords dialog, calling ToolServer.RenrafenData. It fetches one page of
 * shared keywords sorted by name. It uploads new user keywords one call at a time. It sets the
 * selected state for a list of keywords and returns false, without calling the server, when the
 * filter id or list is unusable.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ItemFilter.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.ItemFilter.Service
{
    class AddKeyWordsService : CommonBaseService, IAddKeyWordsService
    {
        /// <summary>
        /// 通过指定的sysId获得对应词库
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public IList<Gather_keyWord> GetGatherKeyWord(int sysId, string keyName, int pageIndex, int pageSize, out int totalPage)
        {
            // The page is fetched first and then sorted, so ordering applies only within the
            // returned page. totalPage comes straight from the data call.
            IList<Gather_keyWord> gatherKeyWord = ToolServer.RenrafenData.GetGatherKeyWordList(sysId, keyName, pageIndex, pageSize, out totalPage);
            IList<Gather_keyWord> thisCommentList = new List<Gather_keyWord>();
            List<string> nameList = new List<string>();

            foreach (Gather_keyWord str in gatherKeyWord)
            {
                nameList.Add(str.Name);
            }
            //按名称排序
            nameList.Sort();
            // Rebuilds the list in sorted-name order by taking, for each name, the first item with
            // that name. If two items share a name, that first item is added twice and the other
            // is left out.
            foreach (string name in nameList)
            {
                foreach (Gather_keyWord item in gatherKeyWord)
                {
                    if (item.Name == name)
                    {
                        thisCommentList.Add(item);
                        break;
                    }
                }
            }
            return thisCommentList;
        }

        public void AddUserKeyWord(int sysId, IList<string> keyName)
        {
            // A non-positive filter id or an empty list uploads nothing and returns silently.
            if (sysId <= 0 || keyName.Count <= 0)
            {
                return;
            }
            foreach (string keyword in keyName)
            {
                //上传新增数据
                ToolServer.RenrafenData.SaveAndUploadKeyWord(sysId, keyword);
            }
        }

        /// <summary>
        /// 更新用户关键字列表选中状态
        /// </summary>
        /// <param name="sysId">过滤器Id</param>
        /// <param name="keyName"></param>
        public bool UpdateUserKeyWordSelected(int sysId, IList<string> keyName)
        {
            // The view closes the dialog only when this returns true, so a non-positive sysId or
            // an empty list leaves the dialog open.
            if (sysId <= 0 || keyName.Count <= 0)
            {
                return false;
            }
            //修改更新服务器上当前用户所有的关键字选中状态
            ToolServer.RenrafenData.SetUserKeyWordSelected(sysId, keyName);
            return true;
        }
    }
}
