/*
 * The only member is ShopData = 2, so the default value 0 names none.
 */
namespace Renrafen.ToolBox.IDao
{
    public enum UserBaseDataTypeEnum
    {
        ShopData = 2
    }
}
