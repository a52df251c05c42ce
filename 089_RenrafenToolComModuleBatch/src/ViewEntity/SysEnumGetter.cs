/*
 * Maps an integer to the SysEnum member with that underlying value by scanning every member, and
 * returns SysEnum.None when none matches.
 */
using System;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    public class SysEnumGetter
    {
        public static SysEnum GetSysEnum(int sysId)
        {
            Array array = Enum.GetValues(typeof(SysEnum));
            foreach (SysEnum sysEnum in array)
            {
                if (sysId == (int)sysEnum)
                {
                    return sysEnum;
                }
            }
            return SysEnum.None;
        }
    }
}
