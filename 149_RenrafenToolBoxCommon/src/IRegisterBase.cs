using Autofac.Builder;

namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 注册器：每个模块的 Dao、Service、Presenter、View 各有一个，把本模块的类注册到容器。
    /// </summary>
    public interface IRegisterBase
    {
        /// <summary>
        /// 添加注册关系
        /// </summary>
        void AddRegister(ContainerBuilder builder);
    }
}
