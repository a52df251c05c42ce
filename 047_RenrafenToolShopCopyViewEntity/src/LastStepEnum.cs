/*
 * Names four steps, and None is the enum's zero default when no step is set.
 */
namespace Renrafen.Tool.ShopCopy.ViewEntity
{
    public enum LastStepEnum
    {
       None,
       TransDetail,
       UploadItems,
       TransSort
    }
}
