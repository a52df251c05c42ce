/*
 * Common service for the tool. It only keeps the ICommonDao handed to its constructor, and
 * ICommonService declares no members of its own.
 */
using Renrafen.Tool.SupplyOfGoods.IDao;
using Renrafen.Tool.SupplyOfGoods.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SupplyOfGoods.Service
{
    /// <summary>
    /// 工具的公共服务
    /// </summary>
    public class CommonService : ICommonService, IServiceBase
    {
        private ICommonDao _commonDao;

        public CommonService(ICommonDao commonDao)
        {
            _commonDao = commonDao;
        }
    }
}
