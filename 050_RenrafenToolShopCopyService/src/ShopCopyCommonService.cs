/*
 * Tracks progress through the shop-copy steps by saving, updating, clearing and reading step
 * records through the injected DAO. Only GetLastStep adds logic, turning the stored integer option
 * back into a StepEnum.
 */
namespace Renrafen.Tool.ShopCopy.Service
{
    using Renrafen.Tool.ComModule.CommOperate.DbEntity;
    using Renrafen.Tool.ShopCopy.IDao;
    using Renrafen.Tool.ShopCopy.IService;
    using Renrafen.ToolBox.Common;
    using System;

    public class ShopCopyCommonService : IShopCopyCommonService, IServiceBase
    {
        private IShopCopyCommonDao _dao;

        public ShopCopyCommonService(IShopCopyCommonDao dao)
        {
            this._dao = dao;
        }

        public StepEnum GetLastStep()
        {
            // A missing record gives StepEnum.None. So does an Option equal to no StepEnum
            // member's value. Otherwise the scan returns the first member whose integer value
            // matches.
            OperationData lastStep = this._dao.GetLastStep();
            if (lastStep == null)
            {
                return StepEnum.None;
            }
            foreach (StepEnum step in Enum.GetValues(typeof(StepEnum)))
            {
                if (lastStep.Option == (int) step)
                {
                    return step;
                }
            }
            return StepEnum.None;
        }

        public void DeleteOperateData()
        {
            this._dao.ClearAllStep();
        }

        public void SaveOperateData(OperationData data)
        {
            this._dao.AddStep(data);
        }

        public void UpdateOperation(StepEnum stepEnum)
        {
            this._dao.UpdateOperation(stepEnum);
        }
    }
}
