/*
 * Scans every SysEnum value for one whose integer equals sysId and returns it, or SysEnum.None
 * when no value matches.
 */
namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    public class SysEnumGetter
    {
        public static SysEnum GetSysEnum(int sysId)
        {
            var arrSysEnum = System.Enum.GetValues(typeof(SysEnum));
            foreach (SysEnum sysEnum in arrSysEnum)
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
