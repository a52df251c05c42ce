using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    /// <summary>
    /// View for the category step of the conversion wizard; it hosts a child control for editing
    /// category properties.
    /// </summary>
    public interface ISetTransSortView
    {
        ISetTransSortPresenter Presenter { get; set; }

        /// <summary>
        /// 加载修改分类属性的视图
        /// </summary>
        /// <param name="refTransSortView"></param>
        void LoadRefView(UserControl refTransSortView);

        /// <summary>
        /// 设置下一步可用状态
        /// </summary>
        /// <param name="enabled"></param>
        void SetNextStepEnabled(bool enabled);

        /// <summary>
        /// 展现设置分类页
        /// </summary>
        void ShowView();

        /// <summary>
        /// 转换不成功时，弹出不成功信息
        /// </summary>
        /// <param name="message">信息内容</param>
        void ShowErrMsg(string message);

        /// <summary>
        /// 按商品搜索数量限制展示设置分类页提示信息
        /// </summary>
        /// <param name="viewItemCount">转换的商品数量</param>
        void ShowMessageByLimitNum(int viewItemCount);

        /// <summary>
        /// Changes the shown text to suit the source system given by sysId.
        /// </summary>
        void ChangeMessage(int sysId);
    }
}
