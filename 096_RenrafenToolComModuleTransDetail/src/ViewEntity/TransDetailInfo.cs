/*
 * Bundles a batch's transfer records with two lookup tables keyed by int IDs. It is a passive
 * container, so each of its three collections is null until a caller fills it.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections;

namespace Renrafen.Tool.ComModule.TransDetail.ViewEntity
{
    public class TransDetailInfo
    {
        /// <summary>
        /// 批次转出结果
        /// </summary>
        public IList<Sp_transferRecord> TransferRecordList { get; set; }

        /// <summary>
        /// 已经转换过的宝贝ID
        /// </summary>
        public Dictionary<int, int> DicAutoMatchIds { get; set; }

        /// <summary>
        /// 目标系统分类ID，分类名
        /// </summary>
        public Dictionary<int, string> DicTargetIdAndName { get; set; }
    }
}
