// Autofac 1.x surface over the served Autofac 4.9.4: what builder.Register returns, with the 1.x
// calls As, Named and SingletonScoped (namespace Autofac.Registrars as in 1.x).
using System;
using System.Collections.Generic;
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace Autofac.Registrars
{
    /// <summary>
    /// 一个类的注册关系：以哪些接口、哪些名称提供，是否单例
    /// </summary>
    public class ComponentRegistrar
    {
        private readonly Type _implementationType;
        private readonly Func<IContext, object> _creator;
        private readonly List<Type> _services = new List<Type>();
        private readonly List<string> _names = new List<string>();
        private bool _singleton;

        internal ComponentRegistrar(Type implementationType, Func<IContext, object> creator)
        {
            _implementationType = implementationType;
            _creator = creator;
        }

        /// <summary>
        /// 以接口 TService 提供；一次也没调用时以类本身提供
        /// </summary>
        public ComponentRegistrar As<TService>()
        {
            return As(typeof(TService));
        }

        /// <summary>
        /// 以这些接口提供；一次也没调用时以类本身提供
        /// </summary>
        public ComponentRegistrar As(params Type[] services)
        {
            _services.AddRange(services);
            return this;
        }

        /// <summary>
        /// 同时以名称 name 提供（ObjectGetter.GetServiceByName/GetPresenterByName、Container.Resolve(name)）
        /// </summary>
        public ComponentRegistrar Named(string name)
        {
            _names.Add(name);
            return this;
        }

        /// <summary>
        /// 整个容器只创建一个实例。不调用时每次取对象都新建一个
        /// </summary>
        public ComponentRegistrar SingletonScoped()
        {
            _singleton = true;
            return this;
        }

        internal void RegisterTo(global::Autofac.ContainerBuilder builder)
        {
            if (_creator == null)
            {
                RegisterTo(builder, RegistrationBuilder.ForType(_implementationType));
            }
            else
            {
                RegisterTo(builder, RegistrationBuilder.ForDelegate(_implementationType,
                    (c, p) => _creator(new ObjectContext(c.Resolve<IComponentContext>()))));
            }
        }

        private void RegisterTo<TActivatorData>(global::Autofac.ContainerBuilder builder,
            IRegistrationBuilder<object, TActivatorData, SingleRegistrationStyle> registration)
            where TActivatorData : IConcreteActivatorData
        {
            IList<Type> services = _services.Count > 0 ? _services : new List<Type> { _implementationType };
            foreach (Type service in services)
            {
                registration.As(service);
                foreach (string name in _names)
                {
                    registration.Named(name, service);
                }
            }
            foreach (string name in _names)
            {
                // Container.Resolve(name) asks by name alone.
                registration.Named(name, typeof(object));
            }
            if (_singleton)
            {
                registration.SingleInstance();
            }
            else
            {
                registration.InstancePerDependency();
            }
            // The callers own what they get (views are closed and disposed by the forms that show
            // them), so the container keeps no reference to it.
            registration.ExternallyOwned();
            builder.RegisterComponent(RegistrationBuilder.CreateRegistration(registration));
        }
    }
}
