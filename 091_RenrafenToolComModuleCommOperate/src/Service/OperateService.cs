/*
 * Records operation steps by forwarding each call unchanged to the injected operate DAO: it
 * fetches the latest step, adds a step, or clears them all. The constructor also passes the DAO to
 * RegisterDao.
 */
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.IService;

namespace Renrafen.Tool.ComModule.CommOperate.Service
{
    public class OperateService : BaseService, IOperateService
    {
        private readonly IOperateDao _operateDao;

        public OperateService(IOperateDao operateDao)
        {
            _operateDao = operateDao;
            RegisterDao(_operateDao);
        }

        public OperationData GetLastStep()
        {
            return _operateDao.GetLastStep();
        }

        public void AddStep(OperationData oparate)
        {
            _operateDao.AddStep(oparate);
        }

        public void ClearAllStep()
        {
            _operateDao.ClearAllStep();
        }
    }
}
