/*
 * A BaseGather collector bound to the Alibaba engine command; its timer tick runs the base tick
 * only while its inOperate flag is false.
 */
using System;
using Renrafen.ToolBox.Tool.Engine.Operater;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Engine.Command;
using Renrafen.DataUtil;

namespace Renrafen.Tool.ComModule.CommOperate
{
    /// <summary>
    /// 数据采集线程
    /// </summary>
    class GatherAlibaba : BaseGather
    {
        bool inOperate = false;
        Exception exInOtherThread = null;

        public GatherAlibaba():base((int)EnumEngineCommand.Alibaba)
        {
        }
        #region 开始采集时间间隔

        /// <summary>
        /// 开始采集时间间隔
        /// </summary>
        protected override void VtTimerTick()
        {
            // While inOperate is true the tick returns early and base.VtTimerTick is skipped for
            // that interval.
            if (inOperate)
                return;

            base.VtTimerTick();
        }
        #endregion 开始采集时间间隔
    }
}
