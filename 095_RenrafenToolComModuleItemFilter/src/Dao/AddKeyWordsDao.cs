/*
 * Data-access class for adding keywords; it adds no members of its own.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ItemFilter.IDao;

namespace Renrafen.Tool.ComModule.ItemFilter.Dao
{
    class AddKeyWordsDao : CommonBaseDao, IAddKeyWordsDao
    {
    }
}
