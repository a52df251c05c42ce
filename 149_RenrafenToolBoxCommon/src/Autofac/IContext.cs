// Autofac 1.x surface over the served Autofac 4.9.4: the context that ObjectGetter.Container and the
// creation lambdas of builder.Register(c => new X()) hand out (1.x Autofac.IContext).
namespace Autofac
{
    /// <summary>
    /// 从容器取对象
    /// </summary>
    public interface IContext
    {
        /// <summary>
        /// 取按类型（接口）注册的对象，没有注册时抛出 Autofac 的 ComponentNotRegisteredException
        /// </summary>
        TService Resolve<TService>();

        /// <summary>
        /// 取按名称注册的对象，没有注册时为 null
        /// </summary>
        object Resolve(string componentName);
    }
}
