/*
 * Maps an integer to the ChooseActionEnum member with that numeric value by scanning every defined
 * member, falling back to None when none matches.
 */
using System;

namespace Renrafen.Tool.ComModule.CommOperate.ViewEntity
{
    public class ChooseActionEnumGetter
    {
        public static ChooseActionEnum GetChooseActionEnum(int chooseAction)
        {
            Array arr = Enum.GetValues(typeof(ChooseActionEnum));
            foreach (ChooseActionEnum ca in arr)
            {
                if (chooseAction == (Int32)ca)
                {
                    return ca;
                }
            }
            return ChooseActionEnum.None;
        }
    }
}
