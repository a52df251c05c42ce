/*
 * Extends the common DAO base with a lookup of an item's picture rows by item id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    interface ISpPicturesDao : ICommonDaoBase
    {
        IList<Sp_pictures> GetList(int itemId);
    }
}
