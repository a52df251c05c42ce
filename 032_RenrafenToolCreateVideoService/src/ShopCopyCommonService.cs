/*
 * Records and reads the progress of the create steps through the shop-copy dao. Steps are added,
 * updated by enum value and cleared, and the last recorded step is read back as a CreateStepEnum.
 */
using System;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.Tool.CreateVideo.IDao;
using Renrafen.Tool.CreateVideo.IService;

namespace Renrafen.Tool.CreateVideo.Service
{
    public class ShopCopyCommonService : IShopCopyCommonService
    {
        private IShopCopyCommonDao _dao;

        public ShopCopyCommonService(IShopCopyCommonDao dao)
        {
            _dao = dao;
        }

        public CreateStepEnum GetLastStep()
        {
            OperationData data = _dao.GetLastStep();
            if (data == null)
            {
                return CreateStepEnum.None;
            }
            // The stored Option integer is matched against each enum value. No stored row, or a
            // number with no matching member, yields None; for example, Option 2 returns whichever
            // member has the value 2.
            foreach (CreateStepEnum step in Enum.GetValues(typeof(CreateStepEnum)))
            {
                if (data.Option == ((int)step))
                {
                    return step;
                }
            }
            return CreateStepEnum.None;
        }

        public void DeleteOperateData()
        {
            _dao.ClearAllStep();
        }

        public void SaveOperateData(OperationData data)
        {
            _dao.AddStep(data);
        }

        public void UpdateOperation(CreateStepEnum stepEnum)
        {
            _dao.UpdateOperation(stepEnum);
        }
    }

}
