/*
 * Holds thread settings: a maximum thread count and two boolean flags as properties, plus a ready
 * flag, all kept in private fields.
 */
using Newtonsoft.Json;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using RenrafenDataUtil.DBEntity;

namespace App.Settings
{
    internal class ThreadSettings : ViewEntityBase
    {
        private int maxThreadNum;
        private bool snatch;
        private bool ready;
        private bool snatchJd;

        /// <summary>
        /// 执行线程
        /// </summary>
        public int MaxThreadNum { get => maxThreadNum; set => maxThreadNum = value; }
        public bool SNATCH { get => snatch; set => snatch = value; }

        /// <summary>
        /// The ready flag has methods instead of a property and stays false until SetReady changes
        /// it.
        /// </summary>
        public bool IsReady() => ready;

        public void SetReady(bool value) => ready = value;

        public bool SNATCHJD { get => snatchJd; set => snatchJd = value; }
    }
}
