using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IDao
{
    /// <summary>
    /// 选择来源店铺数据访问接口
    /// </summary>
    public interface IChooseSourcesShopDao : IDaoBase
    {
        /// <summary>
        /// 清除工具库中上次操作的全部数据
        /// </summary>
        void ClearAllData();

        /// <summary>
        /// 清除用户相关的数据
        /// </summary>
        void ClearUserOpeData();
    }
}
