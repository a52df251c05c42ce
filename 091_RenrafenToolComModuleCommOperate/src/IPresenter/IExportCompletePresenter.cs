/*
 * Declares the export-complete step presenter with these members: step navigation, opening a
 * folder, reading LinkInfo entries and writing them to a file, two zip variants, and a media-file
 * cleanup member.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    ///　导出APP完成 Presenter接口
    /// </summary>
    public interface IExportCompletePresenter : ICommonPresenterBase
    {
        void Start();

        void OnReStart();

        void OnOpenFolder();

        void OnBeforeStep();

        List<LinkInfo> GetLinkInfos();
        /// <summary>
        /// Takes a target file path and a LinkInfo list, such as the one GetLinkInfos returns.
        /// </summary>
        void ExportDetailUrl(string filePathAndName, List<LinkInfo> listLinkInfo);

        void Zip(string folderName, string fileSourcePath, string fileDestPath, string directorySourcePath, string directoryDestPath, string strFile, string strZip);

        /// <summary>
        /// Takes the same arguments as Zip, in the same order, plus a trailing exeName.
        /// </summary>
        void NewZip(string folderName, string fileSourcePath, string fileDestPath, string directorySourcePath, string directoryDestPath, string strFile, string strZip, string exeName);

        void ClearMediaFileUselessPic();
    }
}
