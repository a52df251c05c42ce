/*
 * Serializable response that extends BaseResponse with one waiting snatch item's task and item
 * ids, sysid, online key, snatch type, shop details and integer flags.
 */
#pragma warning disable
using System;

namespace Renrafen.ToolBox.Business.Service.CloudSnatch
{
    [Serializable]
    public class WaitSnatchItemGetResponse : BaseResponse
    {
        public int TaskId
        {
            get;
            set;
        }

        public int ItemId
        {
            get;
            set;
        }

        public int SysID
        {
            get;
            set;
        }

        public String ItemOnlineKey
        {
            get;
            set;
        }

        /// <summary>
        /// Plain int; the worker branches on the same-named local item field with 0, 1 and 2.
        /// </summary>
        public int SnatchType
        {
            get;
            set;
        }

        public string ShopNick
        {
            get;
            set;
        }

        public string ShopId
        {
            get;
            set;
        }

        /// <summary>
        /// An int, not a bool.
        /// </summary>
        public int IsTmall
        {
            get;
            set;
        }

        public int InitialStatus
        {
            get;
            set;
        }
    }

#pragma warning restore
}
