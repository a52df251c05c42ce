/*
 * Service contract for paging gathered keywords and adding or updating user keywords, each call
 * scoped by sysId.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
namespace Renrafen.Tool.ComModule.ItemFilter.IService
{
    public interface IAddKeyWordsService : ICommonServiceBase
    {
       /// <summary>
       /// Returns one page of results; the page count comes back through totalPage.
       /// </summary>
       IList<Gather_keyWord> GetGatherKeyWord(int sysId, string keyName, int pageIndex, int pageSize, out int totalPage);
       /// <param name="keyName">不能为空</param>
        void AddUserKeyWord(int sysId, IList<string> keyName);
        bool UpdateUserKeyWordSelected(int sysId, IList<string> keyName);
    }
}
