using System.Collections.Generic;
using Renrafen.Tool.ComModule.Commom;

namespace Renrafen.Tool.ComModule.CommOperate.ViewEntity
{
    /// <summary>
    /// Options for downloading pictures: the two protection flags, plus the settings for saving cut
    /// pictures one by one.
    /// </summary>
    public class DownContentPicViewEntity
    {
#region 防保护 begin
        /// <summary>
        /// 是否防图片盗链 如果为true 解析的图片地址要隐蔽
        /// </summary>
        public bool isFangBaohu { get; set; }

        /// <summary>
        /// 是否图片保护 如果为true 切割的图片，需要单张保存
        /// </summary>
        public bool isProtectPic { get; set; }
#endregion 防保护 end

#region 切割的图片需要单张保存
        /// <summary>
        /// 图片路径
        /// </summary>
        public string photoPath { get; set; }

        /// <summary>
        /// 商品的itemId列表
        /// </summary>
        public List<int> itemIdList { get; set; }

        /// <summary>
        /// 是否给切割的图片添加水印
        /// </summary>
        public bool isPicAddWater { get; set; }

        /// <summary>
        /// Watermark settings that go with isPicAddWater.
        /// </summary>
        public AddWaterMarkEntity addWaterMarkEntity { get; set; }
#endregion 切割的图片需要单张保存 end
    }
}
