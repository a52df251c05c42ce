/*
 * Authorization dialog contract that returns a user secret through its out parameter.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
   public interface ISSFXAuthorizationView: IViewBase
   {
       void SSFXAuthViewShow(string authUrl, string aliUser, string ifErrorMsg, out string userSecret);
   }
}
