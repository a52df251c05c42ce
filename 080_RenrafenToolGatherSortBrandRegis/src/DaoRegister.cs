/*
 * Maps the data-access class to its interface on an Autofac builder, so requests for that
 * interface get this class.
 */
using Autofac.Builder;
using Renrafen.Tool.GatherSortBrand.IDao;
using Renrafen.Tool.GatherSortBrand.Dao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.GatherSortBrand.Register {
    public class DaoRegister : IRegisterBase {
        public void AddRegister(ContainerBuilder builder) {
            builder.Register<GSBDao>().As<IGSBDao>();
        }
    }
}
