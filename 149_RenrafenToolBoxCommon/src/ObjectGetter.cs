/*
 * Keeps one Autofac container for the whole process behind static methods, so any layer can fetch
 * objects without passing a container around. Initial builds the root container from every
 * register and records each register's type. It then wraps the root in an ObjectContext, and every
 * Get method resolves through that wrapper. AddRegisters later updates the same root in place,
 * skipping register types already recorded, so it depends on the fields Initial sets and must run
 * after it.
 */
using System.Collections.Generic;
using Autofac.Builder;

namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 从容器取各层对象。容器由程序启动时用全部注册器生成（Initial）。
    /// </summary>
    /// <remarks>
    /// 没有 SingletonScoped 的注册每次取都新建一个对象；SingletonScoped 的注册整个容器只有一个。
    /// </remarks>
    public static class ObjectGetter
    {
        /// <summary>
        /// Built over _root by Initial. Every Get method resolves through this object, and the
        /// Container property hands it out.
        /// </summary>
        private static ObjectContext _container;

        private static Autofac.IContainer _root;

        /// <summary>
        /// Types of the registers already applied. It is keyed by class, so two instances of one
        /// register class count once.
        /// </summary>
        private static HashSet<System.Type> _registerTypes;

        /// <summary>
        /// 容器
        /// </summary>
        public static Autofac.IContext Container
        {
            get { return _container; }
        }

        /// <summary>
        /// 用这些注册器的注册关系生成容器，替换原来的容器
        /// </summary>
        public static void Initial(IEnumerable<IRegisterBase> registers)
        {
            // A fresh set means a second Initial forgets earlier registers and rebuilds everything
            // from this list alone.
            _registerTypes = new HashSet<System.Type>();
            ContainerBuilder builder = new ContainerBuilder();
            foreach (IRegisterBase register in registers)
            {
                _registerTypes.Add(register.GetType());
                register.AddRegister(builder);
            }
            _root = builder.Build();
            _container = new ObjectContext(_root);
        }

        /// <summary>
        /// 把这些注册器中还没有用过的注册关系加入容器（运行中下载的工具加载时）
        /// </summary>
        public static void AddRegisters(IEnumerable<IRegisterBase> registers)
        {
            ContainerBuilder builder = new ContainerBuilder();
            foreach (IRegisterBase register in registers)
            {
                // HashSet.Add returns false for a type already present, so that register's
                // AddRegister is not run again.
                if (_registerTypes.Add(register.GetType()))
                {
                    register.AddRegister(builder);
                }
            }
            // Update writes the new registrations into the existing root, so _container, which
            // wraps _root, needs no rebuilding.
            builder.Update(_root);
        }

        /// <summary>
        /// 取展示器
        /// </summary>
        public static T GetPresenter<T>()
        {
            return _container.Resolve<T>();
        }

        /// <summary>
        /// 取视图
        /// </summary>
        public static T GetView<T>()
        {
            return _container.Resolve<T>();
        }

        /// <summary>
        /// 取服务
        /// </summary>
        public static T GetService<T>()
        {
            return _container.Resolve<T>();
        }

        /// <summary>
        /// 取数据访问对象
        /// </summary>
        public static T GetDao<T>()
        {
            return _container.Resolve<T>();
        }

        /// <summary>
        /// 取以名称 name 注册的服务，没有时为 null
        /// </summary>
        public static T GetServiceByName<T>(string name)
        {
            return _container.ResolveNamed<T>(name);
        }

        /// <summary>
        /// 取以名称 name 注册的展示器，没有时为 null
        /// </summary>
        public static T GetPresenterByName<T>(string name)
        {
            return _container.ResolveNamed<T>(name);
        }
    }
}
