// Autofac 1.x surface over the served Autofac 4.9.4: IContext answered by an Autofac 4 context.
using Autofac;

namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 用 Autofac 4 的容器实现 IContext
    /// </summary>
    internal class ObjectContext : IContext
    {
        private readonly IComponentContext _context;

        public ObjectContext(IComponentContext context)
        {
            _context = context;
        }

        public TService Resolve<TService>()
        {
            return _context.Resolve<TService>();
        }

        public object Resolve(string componentName)
        {
            return ResolveNamed<object>(componentName);
        }

        /// <summary>
        /// 取以名称 name、接口 TService 注册的对象，没有注册时为 default(TService)
        /// </summary>
        public TService ResolveNamed<TService>(string name)
        {
            object instance;
            if (_context.TryResolveNamed(name, typeof(TService), out instance))
            {
                return (TService)instance;
            }
            return default(TService);
        }
    }
}
