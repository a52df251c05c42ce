using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IService
{
    /// <summary>
    /// 制作主图视频业务接口
    /// </summary>
    public interface ICreateVideoDetailsService : ICommonServiceBase
    {
        /// <summary>
        /// 每制作完一个商品的视频触发
        /// </summary>
        event CreateProgressChangedHandler CreateVideoItemInfoProgressChanged;

        /// <summary>
        /// 全部商品制作完成时触发
        /// </summary>
        event CreateVideoEndHandler CreateVideoEnd;

        /// <summary>
        /// 在工作线程上为每个商品制作视频
        /// </summary>
        /// <param name="itemList">要制作视频的商品</param>
        void StartCreate(IList<Sp_item> itemList);
    }
}
