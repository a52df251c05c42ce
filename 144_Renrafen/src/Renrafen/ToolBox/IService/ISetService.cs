/*
 * Declares settings access in two forms: four read-write properties named for behaviour on exit,
 * and a SetViewEntity that is read whole and saved back whole.
 */
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService
{
    interface ISetService : IServiceBase
    {
        bool AlertBackWhenExit { get; set; }

        int AlertBackWhenExitInterval { get; set; }

        int SelectOpeWhenExit { get; set; }

        bool NoRemindNextTimeWhenExit { get; set; }

        SetViewEntity GetSetViewEntity();

        void SaveSetViewEntity(SetViewEntity setViewEntity);
    }
}
