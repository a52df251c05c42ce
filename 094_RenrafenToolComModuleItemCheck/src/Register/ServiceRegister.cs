/*
 * Registers each platform's check service twice with Autofac: once under its own interface, and
 * once as IItemCheckService named by the EPlatForm member's ToString text, such as "Alibaba". Code
 * that knows only the platform can then obtain the matching checker by that name.
 */
using Autofac.Builder;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.ItemCheck.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ItemCheck.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<CheckPaipaiService>().As<ICheckPaipaiService>();
            builder.Register<CheckTaobaoService>().As<ICheckTaobaoService>();
            builder.Register<CheckPaipaiService>().As<IItemCheckService>().Named(EPlatForm.Paipai.ToString());
            builder.Register<CheckTaobaoService>().As<IItemCheckService>().Named(EPlatForm.Taobao.ToString());

            builder.Register<CheckAlibabaService>().As<ICheckAlibabaService>();
            builder.Register<CheckAlibabaService>().As<IItemCheckService>().Named(EPlatForm.Alibaba.ToString());
        }
    }
}
