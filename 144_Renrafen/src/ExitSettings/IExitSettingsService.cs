/*
 * Declares a service contract over IServiceBase that exposes exit settings as read-write
 * properties.
 */
using Renrafen.ToolBox.Common;
                                                
namespace ExitSettings {
    internal interface IExitSettingsService : Renrafen.ToolBox.Common.IServiceBase {
        bool AlertBackWhenExit { get; set; }
        int AlertBackWhenExitInterval { get; set; }
        int SelectOpeWhenExit { get; set; }
        bool NoRemindNextTimeWhenExit { get; set; }
        /// <summary>
        /// Reads and writes the settings as one MainViewModel entity through a get and save pair.
        /// </summary>
        Navigation.MainViewModel GetSetViewEntity();
        void SaveSetViewEntity(Navigation.MainViewModel entity);
    }
}
