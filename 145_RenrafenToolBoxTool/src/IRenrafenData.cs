/*
 * Declares server calls grouped by area: picture directories and upload, ordering and use checks
 * for services and tools, usage and fault reports, user and gathered keywords, and saved
 * picture-upload jobs. Reads return entities, lists, a DataTable or ApiClient response objects;
 * reports return nothing.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Services of the maker's server: picture space, ordered services and tools, usage reports and keywords.
    /// </summary>
    public interface IRenrafenData
    {
        Pic_directory GetPicDirectoryById(int directoryId);

        System.Collections.Generic.IList<Pic_directory> GetPicDirectoryByParentId(int parentDirectoryId);

        System.Data.DataTable GetAllPicDirectoryDt();

        System.Collections.Generic.IList<Pic_directory> GetAllPicDirectory();

        /// <summary>
        /// Two ways to add a picture to a directory: from a URL here, or from raw bytes with a name
        /// and extension below; both return the same response type.
        /// </summary>
        Renrafen.ApiClient.Photo.AddPictureResponse AddNetPicture(int picDirectoryId, string picUrl, string picName);

        Renrafen.ApiClient.Photo.AddPictureResponse AddUserLocalPicture(int picDirectoryId, byte[] img, string picName, string extension);

        Renrafen.ApiClient.Photo.GetRemainPicSpaceResponse GetRemainPicSpace();

        void UpdatePicDirectoryToLocal();

        /// <summary>
        /// OpenOrderServicePage returns nothing, while GetOrderServicePage returns a string for the
        /// same tool code.
        /// </summary>
        void OpenOrderServicePage(string toolCode);

        string GetOrderServicePage(string toolCode);

        bool AllowUse(string toolCode, string toolName);

        Renrafen.ApiClient.Service.GetUserServiceResponse GetUserService(string serviceCode, bool needTodayUseCount);

        Renrafen.ApiClient.Service.UpdateServiceUseRecordResponse UpdateServiceUseRecord(string serviceCode, string serviceName, int useNum);

        void OpenOrderServiceWindow(string serviceCode, string serviceName);

        void OpenLinkToRenrafen();

        Renrafen.ApiClient.Response.SortMapping.UserSortRelUploadResponse UploadUserSortRel(int ordinarySortId, int destinationSortId);

        /// <summary>
        /// The out startupFile has the same name and type as OpenTool's second parameter; SetupTool
        /// takes only the tool code.
        /// </summary>
        bool NeedSetupTool(string toolCode, out string startupFile);

        void SetupTool(string toolCode);

        void OpenTool(string toolCode, string startupFile);

        bool IsShowTryUse(string serviceCode, string serviceName, string defaultTitle, out PayInfo payInfo);

        bool ServiceIsOrder(string serviceCode);

        bool NeedOrderHighVer(string serviceCode, string funName, int needVer, string needVerName, bool showOrderWindow);

        void UploadFunUse(string funCode, string funName, int useType, bool isOk, DateTime useTime);

        void UploadFunDataNum(string funCode, string funName, int totalCount, int sucCount, int failCount, DateTime useTime);

        void UploadFaultReason(string funCode, string funName, string shopAccount, string shopName, string webCode, string webName, string faultReason);

        /// <summary>
        /// Three overloads: all keywords of a platform, one page of them with the page count
        /// through totalPage, or one page filtered by keyName.
        /// </summary>
        IList<User_keyWord> GetUserKeyWordList(int sysId);

        IList<User_keyWord> GetUserKeyWordList(int sysId, int pageIndex, int pageSize, out int totalPage);

        IList<User_keyWord> GetUserKeyWordList(int sysId, string keyName, int pageIndex, int pageSize, out int totalPage);

        IList<Gather_keyWord> GetGatherKeyWordList(int sysId, string keys, int pageIndex, int pageSize, out int totalPage);

        void SaveAndUploadKeyWord(int sysId, string keyWord);

        /// <summary>
        /// This overload takes only the words to select; the one below also takes words to cancel.
        /// </summary>
        void SetUserKeyWordSelected(int sysId, IList<string> keyWordList);

        void DeleteUserKeyWord(IList<string> keyWordList);

        void SetUserKeyWordSelected(int sysId,IList<string> selectWordList,IList<string> cancelWordList);

        /// <summary>
        /// GetPicUploadInfo below takes an int picUploadId and returns the matching
        /// GetPicUploadInfoResponse.
        /// </summary>
        Renrafen.ApiClient.TopPicMove.SavePicUploadInfoResponse SavePicUploadInfo(int shopId, string oldDesc, long picCategoryId, bool autoClearFailPic, bool isMoveweiboPicStr);

        Renrafen.ApiClient.TopPicMove.GetPicUploadInfoResponse GetPicUploadInfo(int picUploadId);
    }
}
