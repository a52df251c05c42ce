using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.Register
{
  /// <summary>
  /// Registers the services, including one detail-transfer service per source marketplace that
  /// shares a single interface.
  /// </summary>
  public class ServiceRegister:IRegisterBase
  {
    #region Implementation of IRegisterBase
    /// <summary>
    /// 批量加载服务
    /// </summary>
    /// <param name="builder"></param>
    public void AddRegister(ContainerBuilder builder)
    {
      builder.Register<Service.TransOtherToQuaveZaServer>().As<IService.ITransOtherToQuaveZaServer>();
      builder.Register<Service.QuaveZaTransDetailResultService>().As<IService.IQuaveZaTransDetailResultService>();
      builder.Register<Service.QuaveZaPicMoveService>().As<IService.IQuaveZaPicMoveService>();
      builder.Register<Service.QuaveZaUploadResultService>().As<IService.IQuaveZaUploadResultService>();
      builder.Register<Service.ItemQuaveZaService>().As<IService.IItemQuaveZaService>();
      builder.Register<Service.CommonCheckService>().As<IService.ICommonCheckService>();

      // The three detail-transfer services share IQuaveZaTransDetailService and differ only by name.
      // The key is the enum member's name, so callers resolve by the same ToString() value, and
      // renaming an enum member changes the key. A marketplace with no line here has nothing to
      // resolve by name.
      builder.Register<Service.TransDetailAlibabaToQuaveZaService>().As<IService.IQuaveZaTransDetailService>().Named(ViewEntity.QuaveZaTransDetailTypeEnum.Alibaba.ToString());
      builder.Register<Service.TransDetailTaobaoToQuaveZaService>().As<IService.IQuaveZaTransDetailService>().Named(ViewEntity.QuaveZaTransDetailTypeEnum.Taobao.ToString());
      builder.Register<Service.TransDetailOtherToQuaveZaService>().As<IService.IQuaveZaTransDetailService>().Named(ViewEntity.QuaveZaTransDetailTypeEnum.Other.ToString());

      builder.Register<Service.DescService>().As<IService.IDescService>();
    }
    #endregion
  }
}
