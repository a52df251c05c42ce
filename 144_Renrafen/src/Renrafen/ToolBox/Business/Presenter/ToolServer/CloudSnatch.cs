/*
 * Forwards snatch-task operations to an injected ICloudSnatchService. Only task submission adds
 * logic of its own, deriving a shop-category flag from the snatch type. The rest cancel a task,
 * poll its progress, list items not yet operated on and mark an item operated.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using System.Collections;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Business.IService.ToolServer;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    class CloudSnatch : ICloudSnatch
    {
        ICloudSnatchService _service = null;
        public CloudSnatch(ICloudSnatchService service)
        {
            _service = service;
        }


        public int SubmitSnatchTask(int sysId, string toolCode, string[] itemOnlineKeys, int snatchType, string shopNick, int isTmall)
        {
            // The flag is 0 only when snatchType is 1 and 1 for any other value: snatchType 1
            // gives 0, while 2 or 0 gives 1. It goes to the service as the last argument.
            int finalIsShopCat = 0;
            if (snatchType != 1)
            {
                finalIsShopCat = 1;
            }
            return _service.SubmitSnatchTask(sysId, toolCode, itemOnlineKeys, snatchType, shopNick, isTmall, finalIsShopCat);
        }

        public void CancelSnatchTask(int taskId)
        {
            _service.CancelSnatchTask(taskId);
        }

        public bool SnatchTaskIsFinish(int taskId, out int totalCount, out int finishCount, out int remainCount, out int failCount)
        {
            return _service.SnatchTaskIsFinish(taskId, out totalCount, out finishCount, out remainCount, out failCount);
        }
        public IList<Snatch_item> GetItemNoOperate(int taskId)
        {
            return _service.GetItemNoOperate(taskId);
        }

        public void SetItemHasOperate(int itemId)
        {
            _service.SetItemHasOperate(itemId);
        }
    }
}
