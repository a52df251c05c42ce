/*
 * Binds each data-access class to its IDao interface on an Autofac ContainerBuilder, so resolving
 * the interface yields the matching Dao class.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.Register
{
  public class DaoRegister:IRegisterBase
  {
    #region Implementation of IRegisterBase
    /// <summary>
    /// 批量加载dao层
    /// </summary>
    /// <param name="builder"></param>
    public void AddRegister(ContainerBuilder builder)
    {
      // Each line pairs one class with one interface, so a new Dao needs its own line here before
      // the container is built.
      builder.Register<Dao.TransOtherToQuaveZaDao>().As<IDao.ITransOtherToQuaveZaDao>();
      builder.Register<Dao.QuaveZaTransDetailResultDao>().As<IDao.IQuaveZaTransDetailResultDao>();
      builder.Register<Dao.QuaveZaPicMoveDao>().As<IDao.IQuaveZaPicMoveDao>();
      builder.Register<Dao.QuaveZaUploadResultDao>().As<IDao.IQuaveZaUploadResultDao>();
      builder.Register<Dao.ItemQuaveZaDao>().As<IDao.IItemQuaveZaDao>();
      builder.Register<Dao.CommonCheckDao>().As<IDao.ICommonCheckDao>();
    }
    #endregion
  }
}
