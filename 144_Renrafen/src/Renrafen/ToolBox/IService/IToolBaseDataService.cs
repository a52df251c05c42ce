/*
 * Follows the same pattern as the system base data updater, with a start and stop pair, a
 * read-only InExc flag and progress and finish events, except that StartUpdate takes a list of
 * ToolBaseDataTypeEnum values.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.IService
{
    interface IToolBaseDataService : IServiceBase
    {
        void StartUpdate(IList<ToolBaseDataTypeEnum> listBaseDataType);

        bool InExc { get; }

        void Stop();

        event ToolBaseDataProgressChangedEventHanlder ToolBaseDataProgressChanged;

        event ToolBaseDataProgressFinishEventHanlder ToolBaseDataProgressFinish;
    }
}
