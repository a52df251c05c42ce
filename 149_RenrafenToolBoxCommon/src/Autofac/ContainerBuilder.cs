// Autofac 1.x surface over the served Autofac 4.9.4: the builder that IRegisterBase.AddRegister
// receives (1.x Autofac.Builder.ContainerBuilder), with the Register overloads the Register classes call.
using System;
using System.Collections.Generic;
using Autofac.Registrars;

namespace Autofac.Builder
{
    /// <summary>
    /// 收集注册关系，由 ObjectGetter 生成容器
    /// </summary>
    public class ContainerBuilder
    {
        private readonly List<ComponentRegistrar> _registrars = new List<ComponentRegistrar>();

        /// <summary>
        /// 注册类 T，由容器调用其构造函数（参数从容器取）
        /// </summary>
        public ComponentRegistrar Register<T>()
        {
            return Register(typeof(T));
        }

        /// <summary>
        /// 注册类 implementationType，由容器调用其构造函数（参数从容器取）
        /// </summary>
        public ComponentRegistrar Register(Type implementationType)
        {
            ComponentRegistrar registrar = new ComponentRegistrar(implementationType, null);
            _registrars.Add(registrar);
            return registrar;
        }

        /// <summary>
        /// 注册类 T，由 creator 创建
        /// </summary>
        public ComponentRegistrar Register<T>(Func<IContext, T> creator)
        {
            ComponentRegistrar registrar = new ComponentRegistrar(typeof(T), c => creator(c));
            _registrars.Add(registrar);
            return registrar;
        }

        /// <summary>
        /// 按登记的顺序生成 Autofac 4 的容器（同一服务后注册的优先）
        /// </summary>
        internal IContainer Build()
        {
            return ToAutofacBuilder().Build();
        }

        /// <summary>
        /// 把登记的注册关系加入已生成的容器（其中已有的对象不变）
        /// </summary>
        internal void Update(IContainer container)
        {
            ToAutofacBuilder().Update(container);
        }

        private global::Autofac.ContainerBuilder ToAutofacBuilder()
        {
            global::Autofac.ContainerBuilder builder = new global::Autofac.ContainerBuilder();
            foreach (ComponentRegistrar registrar in _registrars)
            {
                registrar.RegisterTo(builder);
            }
            return builder;
        }
    }
}
