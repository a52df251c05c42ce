/*
 * Saves, reads and clears the current user's last operation step through the DAO, turning the
 * stored record into a StepEnum value.
 */
using Renrafen.Tool.BookGather.IDao;
using Renrafen.Tool.BookGather.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.Service
{
    /// <summary>
    /// 操作步骤：当前用户最后一步操作的记录
    /// </summary>
    public class ShopCopyCommonService : IShopCopyCommonService, IServiceBase
    {
        private IShopCopyCommonDao _shopCopyCommonDao;

        public ShopCopyCommonService(IShopCopyCommonDao shopCopyCommonDao)
        {
            _shopCopyCommonDao = shopCopyCommonDao;
        }

        /// <summary>
        /// 清除当前用户的操作步骤
        /// </summary>
        public void DeleteOperateData()
        {
            _shopCopyCommonDao.ClearAllStep();
        }

        /// <summary>
        /// 当前用户最后一步操作；没有记录时为 None
        /// </summary>
        public StepEnum GetLastStep()
        {
            // Having no stored record maps to StepEnum.None, so a fresh user and a cleared one
            // look the same to callers.
            OperationData data = _shopCopyCommonDao.GetLastStep();
            if (data == null)
            {
                return StepEnum.None;
            }
            // The stored Option number is cast straight to StepEnum. A number with no matching
            // member comes back as that raw enum value.
            return (StepEnum)data.Option;
        }

        /// <summary>
        /// 记下当前的步骤
        /// </summary>
        public void UpdateOperation(StepEnum stepEnum)
        {
            _shopCopyCommonDao.UpdateOperation(stepEnum);
        }
    }
}
