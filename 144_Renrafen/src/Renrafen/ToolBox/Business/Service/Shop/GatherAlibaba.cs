/*
 * Alibaba gatherer that ShopAlibabaService hands to its download engine. It registers the Alibaba
 * content type with the base gatherer and overrides the timer tick so that the base tick runs only
 * while inOperate is false.
 */
using System;
using Renrafen.ToolBox.Engine;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Engine.Operater;
using ErikEJ;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business;
using Renrafen.ToolBox.Business.Service.Shop;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.Engine.Operater;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    /// <summary>
    ///1688采集
    /// </summary>
    internal class GatherAlibaba : Renrafen.ToolBox.Tool.Engine.Operater.BaseGather
    {
        /// <summary>
        /// 是否正在运行中
        /// </summary>
        private bool inOperate = false;
        /// <summary>
        /// Stores an exception caught during a tick so that it is kept. When the catch runs it also
        /// resets inOperate, so later ticks go back to the base timer handling.
        /// </summary>
        private Exception exInOtherThread = null;

        public GatherAlibaba()
            : base((int)ContentTypeEnum.Alibaba)
        {
        }

        protected override void VtTimerTick()
        {
            if (inOperate)
            {
                try
                {
                }
                catch (Exception ex)
                {
                    exInOtherThread = ex;
                    inOperate = false;
                }
            }
            else
            {
                base.VtTimerTick();
            }

        }

    }
}
