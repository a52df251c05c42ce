/*
 * Maps the QR code service classes to their interfaces on the container builder passed to
 * AddRegister; the spelling Servcie must match the declared type names exactly.
 */
using Autofac.Builder;
using Renrafen.Tool.QrCode.IService;
using Renrafen.Tool.QrCode.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<QrCodeItemServcie>().As<IQrCodeItemServcie>();
            builder.Register<QrCodeProgressService>().As<IQrCodeProgressService>();
        }
    }
}
