/*
 * Contract for writing a single edit string against a list of Paipai item ids.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    interface IPayTypePaipaiDao : ICommonDaoBase
    {
        void Save(IList<int> itemIds, string editValue);
    }
}
