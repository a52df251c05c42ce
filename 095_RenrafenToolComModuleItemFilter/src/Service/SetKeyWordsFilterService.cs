/*
 * Implements the keyword-filter logic on top of the DAO: it loads a user's keywords and orders
 * them for display, stores which ones are checked, and matches keywords against item text without
 * regard to case. GetUserSelectedKeyWordList and CapacityFilterItem together produce the items to
 * remove: the first yields the checked names, and the second keeps every item whose text contains
 * any of them. InsertDefaultKeyWords seeds a fixed list of brand keywords through ToolServer when
 * too few of them are already present. Apart from the DAO, which is registered with the base class
 * on construction, the service holds no state.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.ItemFilter.IDao;
using Renrafen.Tool.ComModule.ItemFilter.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.ItemFilter.Service
{
    /// <summary>
    /// 设置关键字并过滤商品
    /// </summary>
    class SetKeyWordsFilterService : CommonBaseService, ISetKeyWordsFilterService
    {
        private ISetKeyWordsFilterDao _dao;

        public SetKeyWordsFilterService(ISetKeyWordsFilterDao dao)
        {
            this._dao = dao;
            base.RegisterDao(_dao);
        }

        /// <summary>
        /// 查询商品关键词用户预设表
        /// </summary>
        /// <param name="sysId">用户ID</param>
        public IList<User_keyWord> GetUserKeyWordList(int sysId)
        {
            IList<User_keyWord> user_KeyWordList = this._dao.GetUserKeyWordList(sysId);

            //长关键字先过滤 20150120
            IList<User_keyWord> user_KeyWordListSort = new List<User_keyWord>();
            List<string> strAdd = new List<string>();
            List<string> strSort = new List<string>();
            foreach (User_keyWord item in user_KeyWordList)
            {
                strSort.Add(item.Name);
            }
            // The names are sorted with the default string comparer. Then, for each name in that
            // order, the first item in DAO order whose Name contains it is taken, and strAdd stops
            // a repeated name from adding a second entry. For example, names [Nike, Adidas, Nike]
            // give Adidas then Nike, each once.
            strSort.Sort();
            foreach (var strSortItem in strSort)
            {
                foreach (User_keyWord userKeyWordItem in user_KeyWordList)
                {
                    if (strAdd.Contains(strSortItem))
                        break;
                    if (userKeyWordItem.Name.Contains(strSortItem))
                    {
                        strAdd.Add(strSortItem);
                        user_KeyWordListSort.Add(userKeyWordItem);
                        break;
                    }
                }
            }

            //排序 selected==1 排在list列表的前边
            IList<User_keyWord> selectedkeyWordList = new List<User_keyWord>();
            // Selected keywords are moved ahead of unselected ones, and the sorted order is kept
            // inside each group, so the view shows checked boxes first.
            foreach (User_keyWord item in user_KeyWordListSort)
            {
                if (item.Selected)
                    selectedkeyWordList.Add(item);
            }
            foreach (User_keyWord item in user_KeyWordListSort)
            {
                if (!item.Selected)
                    selectedkeyWordList.Add(item);
            }
            return selectedkeyWordList;
        }


        /// <summary>
        /// 设置用户勾选的预设关键字
        /// </summary>
        /// <param name="sysId">平台ID</param>
        /// <param name="userKeyWord">用户已勾选过滤的关键词集合</param>
        public void SetUserKeyWordsSelected(int sysId, IList<String> userKeyWord)
        {
            this._dao.SetUserKeyWordsSelected(sysId, userKeyWord);
        }

        /// <summary>
        /// 设置用户勾选的预设关键字
        /// </summary>
        /// <param name="userKeyWord">用户已勾选过滤的关键词集合</param>
        public void SetUserKeyWordsSelected(IList<String> userKeyWord)
        {

            // The same checked list is written once for each of these ids in turn, nine DAO calls
            // per save, whatever platform the filter was opened for.
            int[] allSysids = { 1, 2, 7, 9, 10, 12, 13, 14, 15 };
            foreach (int sysid in allSysids)
            {
                this._dao.SetUserKeyWordsSelected(sysid, userKeyWord);
            }
        }

        /// <summary>
        /// 计算弹出框中符合关键词集合的商品 
        /// </summary>
        /// <param name="userCheckedkeyWords">用户已勾选的关键词集合</param>
        /// <param name="needFilterItems">等待过滤的商品列表 key：商品id    value：商品过滤检查的内容(商品标题或品牌ENG）</param>
        /// <param name="onlyFilterByTitle">是否只过滤商品标题</param>
        /// <returns>符合关键词集合的商品列表 key：商品id    value：商品过滤检查的内容(商品标题或品牌ENG）</returns>
        public IDictionary<string, string> CapacityFilterItem(IList<String> userCheckedkeyWords, IDictionary<string, string> needFilterItems, bool onlyFilterByTitle)
        {
            // Each item is added at most once: the break stops at the first matching keyword, and
            // item keys are unique because they come from a dictionary.
            IDictionary<string, string> capacityFilterList = new Dictionary<string, string>();
            foreach (var needFilterItem in needFilterItems)
            {
                foreach (var keyWord in userCheckedkeyWords)
                {
                    // Null or empty keywords are skipped, because every string contains the empty
                    // string and would match all items. Both sides are lowercased, so item text
                    // "NIKE Air Max" matches the keyword "nike".
                    if (!string.IsNullOrEmpty(keyWord))
                        if (needFilterItem.Value.ToLower().Contains(keyWord.ToLower()))
                        {
                            capacityFilterList.Add(needFilterItem.Key, needFilterItem.Value);
                            break;
                        }
                }
            }
            return capacityFilterList;
        }

        /// <summary>
        /// 删除用户的关键字信息
        /// </summary>
        /// <param name="keyWords">需要删除的关键字列表</param>
        public void DeleteUserKeywords(IList<string> keyWords)
        {
            this._dao.DeleteUserKeywords(keyWords);
        }


        /// <summary>
        /// 获取用户选中过滤关键词 或 标题  为自动过滤功能提供（所有用户本地设独有的）
        /// </summary>
        /// <param name="sysId">平台系统ID</param>
        /// <returns>用户选中过滤关键词 或 标题集合</returns>
        public IList<string> GetUserSelectedKeyWordList(int sysId)
        {
            // Returns null when the DAO returns null. Otherwise it returns the distinct names
            // flagged Selected, in DAO order, and that list may be empty.
            List<string> userKeyWordList = null;

            IList<User_keyWord> user_KeyWordList = this._dao.GetUserKeyWordList(sysId);

            if (user_KeyWordList != null)
            {
                userKeyWordList = new List<string>();

                foreach (var item in user_KeyWordList)
                {
                    if (item.Selected && !userKeyWordList.Contains(item.Name))
                    {
                        userKeyWordList.Add(item.Name);
                    }
                }
            }
            return userKeyWordList;
        }

        /// <summary>
        /// 插入默认的过滤关键字
        /// </summary>
        public void InsertDefaultKeyWords(int sysId)
        {
            // Some names appear twice in this list, so each occurrence is counted and uploaded
            // separately below.
            string[] defaultkeys = new string[] { "Nike","耐克","Adidas","阿迪达斯","Uniqlo","优衣库","Lee","Converse","匡威",
                "VANS","Dickies","Forever 21","永远21","Gap","Sony","索尼","Vero Moda",
                "浪莎 ","Levi’s","李维斯","美特斯邦威","Jack Jones","ONLY","O.SA",
                "Septwolves","七匹狼","Jeanswest","真维斯","INMAN茵曼","Camel","骆驼","百丽","达芙妮",
                "Aokang","奥康","Septwolves","七匹狼","FION","红蜻蜓","七一二","人本","Mr.ing","周生生",
                "OLAY","美宝莲","周大福","Casio","卡西欧","SK-II",
                "暴龙","飞亚达","妮维雅","丸美","Puma","彪马","Kappa",
                "Lining","李宁","速比涛","安踏","红双喜","匹克","KingSton","金士顿","尼康","Tenda","腾达","Samsung","三星",
                "Logitech","罗技","philips","飞利浦","海尔","Edifier","漫步者","美的","博朗"
                ,"罗莱家纺","膳魔师","全友家居","水星家纺","雷士照明","Lock","乐扣乐扣","华日家居","立邦漆","九牧","雪弗莱","惠氏奶粉","Pigeon","贝亲","多美滋","Disney","迪士尼","雀巢","巴拉巴拉","帮宝适",
                "周黑鸭","拉菲","艺福堂"
                };

            //获取用户表里已有的关键字
            List<String> userKeyWordList = new List<string>();
            // An id of 0 does nothing, so callers that pass 0 never get the defaults.
            if (sysId != 0)
            {
                IList<User_keyWord> user_KeyWordList = this._dao.GetUserKeyWordList(sysId);
                foreach (User_keyWord item in user_KeyWordList)
                {
                    userKeyWordList.Add(item.Name);
                }

                List<string> sameStr = new List<string>();
                foreach (string defaultkey in defaultkeys)
                {
                    if (userKeyWordList.Contains(defaultkey))
                    {
                        sameStr.Add(defaultkey);
                    }
                }
                // Seeding happens only when fewer than 10 default entries are already among the
                // user's keywords. In that case every default is saved and all of them are marked
                // selected, including those already present.
                if (sameStr.Count < 10)
                {
                    foreach (var str in defaultkeys)
                    {
                        ToolServer.RenrafenData.SaveAndUploadKeyWord(sysId, str);
                    }
                    ToolServer.RenrafenData.SetUserKeyWordSelected(sysId, defaultkeys);
                }

            }
        }
    }
}
