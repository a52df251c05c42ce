/*
 * Maps raw ids to BatchEditTypeEnum members and builds per-system names from them.
 */
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    internal class BatchEditTypeGetter
    {
        /// <summary>
        /// 根据下拉框stateId 得枚举类型
        /// </summary>
        /// <param name="stateId"></param>
        /// <returns></returns>
        public static BatchEditTypeEnum GetBatchEditType(int stateId)
        {
            // Returns the first member whose integer value equals stateId; an id matching none
            // gives BatchEdit_None.
            Array values = Enum.GetValues(typeof(BatchEditTypeEnum));
            foreach (BatchEditTypeEnum item in values)
            {
                if (stateId == (int)item)
                {
                    return item;
                }
            }
            return BatchEditTypeEnum.BatchEdit_None;
        }

        public static BatchEditTypeEnum GetBatchEditType(object stateId)
        {
            // Null or empty input gives BatchEdit_None; other values go through DataConvert.ToInt
            // first.
            if (stateId == null || stateId.ToString() == "") { return BatchEditTypeEnum.BatchEdit_None; }
            return GetBatchEditType(DataConvert.ToInt(stateId));
        }

        public static string GetEnumName(BatchEditTypeEnum batchEditType, int sysId)
        {
            // No separator: sysId 3 with BatchEdit_None gives "3BatchEdit_None".
            return sysId.ToString() + batchEditType.ToString();
        }
    }
}
