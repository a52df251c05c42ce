using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.TransPackage.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.TransPackage.IPresenter
{
    /// <summary>
    /// 选择数据包控制层接口
    /// </summary>
    public interface ISelectPackagePresenter : IPresenterBase
    {
        /// <summary>
        /// 界面启动时，初始化数据
        /// </summary>
        void Start();

        /// <summary>
        /// 选择转包数据文件：检查格式，显示可转的系统和图片文件夹
        /// </summary>
        bool OnCheckFile(string fileName, out SysEnum sysEnum);

        /// <summary>
        /// 检查数据文件，不改图片路径
        /// </summary>
        bool OnCheckFileNoModifyPhotoPath(string fileName, out string msg);

        /// <summary>
        /// 进入下一步：导入数据包
        /// </summary>
        void OnNextStep(string fileName, string photoPath);

        /// <summary>
        /// 进入下一步并上传数据
        /// </summary>
        void OnNextStepAndUpLoad(Self_StepInfo fileInfo);

        /// <summary>
        /// 填写新客户
        /// </summary>
        void AddNewShop();

        /// <summary>
        /// 根据店铺ID获取系统ID和店铺名称
        /// </summary>
        int GetSysIdByShopId(int shopId, out string shopName);

        /// <summary>
        /// 支付成功后刷新账户信息
        /// </summary>
        void RefGetPayMessage();

        /// <summary>
        /// 进行支付
        /// </summary>
        void OnPayByLklb();
    }
}
