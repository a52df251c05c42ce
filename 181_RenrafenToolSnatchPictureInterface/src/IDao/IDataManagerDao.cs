/*
 * Declares the removal operations: ClearAll with a flag, DeleteSpAlibabaItem, and
 * DeleteByOnlineKey, which takes its keys as one string.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IDao
{
    /// <summary>
    /// 数据管理
    /// </summary>
    public interface IDataManagerDao : IDaoBase
    {
        void ClearAll(bool isClearSpWaitDownload);

        void DeleteSpAlibabaItem();

        void DeleteByOnlineKey(string keys);
    }
}
