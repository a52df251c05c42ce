using Autofac;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.Presenter;
using Renrafen.Tool.ComModule.Item.View;
using Renrafen.Tool.ComModule.Item.Service;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Commom;

namespace Renrafen.Tool.ComModule.Item.Register
{
    /// <summary>
    /// 宝贝模块注册器枚举类型
    /// </summary>
    /// <remarks>增加一种宝贝类型需同步增加一个枚举值、IView/IPresenter中增加一个类和Service中增加一个接口</remarks>
    public enum ItemEnum:int
    {
        /// <summary>
        /// 淘宝网宝贝
        /// </summary>
        Item_Taobao,

        /// <summary>
        /// 拍拍网宝贝
        /// </summary>
        Item_Paipai,

        /// <summary>
        /// 阿里巴巴宝贝
        /// </summary>
        Item_Alibaba,
    }
}
