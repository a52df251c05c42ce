using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IView
{
    /// <summary>
    /// 宝贝编辑主界面接口
    /// </summary>
    public interface IItemFormView : IViewBase
    {
        /// <summary>
        /// 宝贝编辑主界面PresenterI接口
        /// </summary>
        IPresenter.IItemFormPresenter ItemFormPresenter
        {
            get;
            set;
        }

        /// <summary>
        /// 加载宝贝编辑界面
        /// </summary>
        /// <param name="itemView">宝贝编辑界面</param>
        /// <param name="sysShopList">系统店铺列表</param>
        /// <param name="shopId">当前宝贝的店铺ID</param>
        ///  <param name="errMsg">错误提示信息</param>
        void LoadView(UserControl itemView, IList<Sys_shop> sysShopList, int shopId, string errMsg);

        /// <summary>
         /// 显示带上一条和下一条按钮的编辑界面
         /// </summary>
         /// <param name="enableNext">是否启用下一步按钮</param>
         /// <param name="enableLast">是否启用返回上一步按钮</param>
        void ShowView(bool enableNext, bool enableLast);

        /// <summary>
        /// 关闭界面
        /// </summary>
        void CloseView();
    }
}
