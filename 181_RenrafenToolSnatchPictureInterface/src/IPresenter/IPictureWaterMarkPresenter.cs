using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IPresenter
{
    /// <summary>
    /// 图片水印
    /// </summary>
    public interface IPictureWaterMarkPresenter : IPresenterBase
    {
        /// <summary>
        /// 水印页面
        /// </summary>
        UserControl PictureWaterMarkView { get; }

        /// <summary>
        /// 启动水印设置
        /// </summary>
        void Start(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList, IPictureHandlePresenter pictureHandlePresenter);

        /// <summary>
        /// 加文字水印
        /// </summary>
        void AddTextWaterMark(List<int> itemIdlist, string waterText, Font textFont, Color textColor, float transparence, MarkLocation markLocation, bool isAddWaterToo, CompressSize compressSize);

        /// <summary>
        /// 加图片水印
        /// </summary>
        void AddPicWaterMark(List<int> itemIdlist, Image waterImg, float transparence, MarkLocation markLocation, bool isAddWaterToo, CompressSize compressSize);

        /// <summary>
        /// 还原图片（去除水印）
        /// </summary>
        void RevertPic(List<int> itemIdlist);

        /// <summary>
        /// 刷新视图里对应的宝贝展示
        /// </summary>
        void RefreshViewByWaterMarkByRowIndex(List<int> rowIndexList);
    }
}
