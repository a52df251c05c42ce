/*
 * Maps the QR code data-access classes to their interfaces on the given container builder, so that
 * a request for IQrCodeItemDao or IQrCodeProgressDao gets these classes.
 */
using Autofac.Builder;
using Renrafen.Tool.QrCode.Dao;
using Renrafen.Tool.QrCode.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<QrCodeItemDao>().As<IQrCodeItemDao>();
            builder.Register<QrCodeProgressDao>().As<IQrCodeProgressDao>();
        }
    }
}
