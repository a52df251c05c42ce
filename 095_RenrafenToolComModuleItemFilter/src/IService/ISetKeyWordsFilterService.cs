/*
 * Service contract for reading, selecting, deleting and seeding user keywords, and for filtering
 * items against chosen keywords.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
namespace Renrafen.Tool.ComModule.ItemFilter.IService
{
    public interface ISetKeyWordsFilterService : ICommonServiceBase
    {
     IList<User_keyWord> GetUserKeyWordList(int sysId);

     void SetUserKeyWordsSelected(int sysId,IList<string> keyWords);
     /// <summary>
     /// Overload taking no sysId, unlike the one above.
     /// </summary>
     void SetUserKeyWordsSelected(IList<string> keyWords);

     /// <summary>
     /// Both the input items and the result are string-to-string dictionaries.
     /// </summary>
     IDictionary<string, string> CapacityFilterItem(IList<string> userCheckedkeyWords, IDictionary<string, string> needFilterItem, bool onlyFilterByTitle);
     void DeleteUserKeywords(IList<string> keyWords);
     IList<string> GetUserSelectedKeyWordList(int sysId);
     void InsertDefaultKeyWords(int sysId);
    }
}
