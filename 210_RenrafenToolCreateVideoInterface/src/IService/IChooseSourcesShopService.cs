/*
 * Service contract for choosing a source shop: three bool validators, one each for Taobao, Paipai
 * and Alibaba, take a shop name or URL, beside methods that clear data, operation records and
 * photos.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IService
{
    /// <summary>
    /// 选择来源店铺业务接口
    /// </summary>
    public interface IChooseSourcesShopService : IServiceBase
    {
        void ClearAllData();

        void ClearPhotoFolder(string toolCode);

        void ClearUserOpeData();

        bool TaobaoUserValidator(string shopNameOrUrl);

        bool PaipaiUserValidator(string shopNameOrUrl);

        bool AlibabaUserValidator(string shopNameOrUrl);
    }
}
