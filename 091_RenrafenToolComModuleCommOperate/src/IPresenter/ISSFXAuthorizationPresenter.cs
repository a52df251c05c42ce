using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
	/// <summary>
	/// 阿里巴巴授权页Presenter接口
	/// </summary>
    public interface ISSFXAuthorizationPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 开始授权
        /// </summary>
        void StartSSFXAuth(string onlinekey, out string userSecret);
    }
}
