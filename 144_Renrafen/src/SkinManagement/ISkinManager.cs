/*
 * Declares a skin contract over IPresenterBase with Start and Stop, a skin change by name, and a
 * SkinChanged event.
 */
using Renrafen.ToolBox.Common;
using System;
                                                
namespace SkinManagement {
    internal interface ISkinManager : Renrafen.ToolBox.Common.IPresenterBase {
        void Start();
        void OnChangeSkin(string skinName);
        void StartChangeSkin();
        void Stop();
        event System.EventHandler SkinChanged;
        /// <summary>
        /// Returns a string for the current skin and takes no arguments.
        /// </summary>
        string GetCurSkinBackFile();
    }
}
