/*
 * Item DAO contract that fetches an Sp_item by id and writes a changed one back.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    interface ISpItemDao : ICommonDaoBase
    {
        Sp_item Get(int id);
        void UpdateSpItem(Sp_item item);
    }
}
