using System;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// ObjectGetter builds its container from Register classes written against Autofac 1.x.
    /// No part in the build has a Register class yet, so the register below uses the same calls
    /// the tools' Register files use.
    /// </summary>
    public class ObjectGetterTests
    {
        public interface IDetailService { }
        public interface IListView { }
        public interface IListPresenter { IListView View { get; } }
        public interface IMainPresenter { }
        public interface IPlainService { }
        public interface ITypedView { }

        public class TaobaoDetailService : IDetailService { }
        public class PaipaiDetailService : IDetailService { }
        public class ListView : IListView { }
        public class ListPresenter : IListPresenter
        {
            public ListPresenter(IListView view) { View = view; }
            public IListView View { get; private set; }
        }
        public class MainPresenter : IMainPresenter { }
        public class PlainService : IPlainService { }
        public class TypedView : ITypedView { }

        private class ToolRegister : IRegisterBase
        {
            public void AddRegister(ContainerBuilder builder)
            {
                builder.Register<ListView>().As<IListView>();
                builder.Register<ListPresenter>().As<IListPresenter>();
                builder.Register<MainPresenter>().As<IMainPresenter>().SingletonScoped();
                builder.Register<TaobaoDetailService>().As<IDetailService>().Named("Taobao");
                builder.Register<PaipaiDetailService>().As<IDetailService>().Named("Paipai");
                builder.Register(c => new PlainService()).As<IPlainService>();
                builder.Register(typeof(TypedView)).As(typeof(ITypedView));
            }
        }

        public ObjectGetterTests()
        {
            ObjectGetter.Initial(new IRegisterBase[] { new ToolRegister() });
        }

        [Fact]
        public void GetPresenter_WithoutLifetime_BuildsANewOneEachTime_WithItsViewInjected()
        {
            IListPresenter first = ObjectGetter.GetPresenter<IListPresenter>();
            IListPresenter second = ObjectGetter.GetPresenter<IListPresenter>();

            Assert.IsType<ListPresenter>(first);
            Assert.IsType<ListView>(first.View);
            Assert.NotSame(first, second);
            Assert.NotSame(first.View, second.View);
        }

        [Fact]
        public void SingletonScoped_GivesOneInstance_ToEveryGetter()
        {
            Assert.Same(ObjectGetter.GetPresenter<IMainPresenter>(), ObjectGetter.Container.Resolve<IMainPresenter>());
        }

        [Fact]
        public void Named_ResolvesByName_UnknownNameIsNull_LastRegisteredIsTheDefault()
        {
            Assert.IsType<PaipaiDetailService>(ObjectGetter.GetServiceByName<IDetailService>("Paipai"));
            Assert.IsType<TaobaoDetailService>(ObjectGetter.Container.Resolve("Taobao"));
            Assert.Null(ObjectGetter.GetServiceByName<IDetailService>("Alibaba"));
            Assert.IsType<PaipaiDetailService>(ObjectGetter.GetService<IDetailService>());
        }

        [Fact]
        public void LambdaAndTypeRegistrations_Resolve()
        {
            Assert.IsType<PlainService>(ObjectGetter.GetService<IPlainService>());
            Assert.IsType<TypedView>(ObjectGetter.GetView<ITypedView>());
        }

        [Fact]
        public void ViewEntityBase_GetError_ReturnsTheControlOfTheFailedProperty()
        {
            ViewEntityBase entity = new ViewEntityBase();
            object control = new object();
            entity.RelativePropertyToControl("ShopName", control);
            entity.SetErrInfo("店铺名称不能为空", "ShopName");

            object errControl;
            Assert.Equal("店铺名称不能为空", entity.GetError(out errControl));
            Assert.Same(control, errControl);
        }

        [Fact]
        public void ExcuteUseProgessBar_RunsTheDelegateOnItsForm_AndReturnsItsResult()
        {
            object result = ExcuteUseProgessBar.Excute("测试", new ExcuteDelegate(p => (int)p[0] + (int)p[1]), 2, 3);

            Assert.Equal(5, result);
        }
    }
}
