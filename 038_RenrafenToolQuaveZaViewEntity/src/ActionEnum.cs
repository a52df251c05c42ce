/*
 * Navigation actions; None is the zero value, so default instances hold it.
 */
namespace Renrafen.Tool.QuaveZa.ViewEntity
{
    public enum ActionEnum
    {
        None,

        Next,

        Previous,

        Restart

    }



}
