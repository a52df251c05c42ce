/*
 * Checks how ObjectGetter resolves what Register classes add to its Autofac container. It covers
 * per-resolve instances versus SingletonScoped, constructor injection of a view into a presenter,
 * lambda and Type registrations, and named registrations from the ItemCheck registers. The
 * constructor rebuilds the static container from ToolRegister before every test, and one test
 * replaces it with the ItemCheck registers. Two further tests cover ViewEntityBase's error lookup
 * and ExcuteUseProgessBar.
 */
using System;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// ObjectGetter builds its container from Register classes written against Autofac 1.x.
    /// The named registrations are tested through 094's own ServiceRegister; the register below uses
    /// the other calls the Register files use (a lifetime, a lambda, a type).
    /// </summary>
    public class ObjectGetterTests
    {
        public interface IListView { }
        public interface IListPresenter { IListView View { get; } }
        public interface IMainPresenter { }
        public interface IPlainService { }
        public interface ITypedView { }

        public class ListView : IListView { }
        /// <summary>
        /// Takes its view through the constructor, so resolving the presenter also resolves an
        /// IListView.
        /// </summary>
        public class ListPresenter : IListPresenter
        {
            public ListPresenter(IListView view) { View = view; }
            public IListView View { get; private set; }
        }
        public class MainPresenter : IMainPresenter { }
        public class PlainService : IPlainService { }
        public class TypedView : ITypedView { }

        /// <summary>
        /// Uses one registration of each shape: generic type, generic type with a lifetime, lambda,
        /// and System.Type.
        /// </summary>
        private class ToolRegister : IRegisterBase
        {
            public void AddRegister(ContainerBuilder builder)
            {
                builder.Register<ListView>().As<IListView>();
                // The IListView parameter of ListPresenter's constructor is filled from the
                // registration above.
                builder.Register<ListPresenter>().As<IListPresenter>();
                // SingletonScoped keeps one instance for the life of the container.
                builder.Register<MainPresenter>().As<IMainPresenter>().SingletonScoped();
                // The lambda runs on every resolve.
                builder.Register(c => new PlainService()).As<IPlainService>();
                builder.Register(typeof(TypedView)).As(typeof(ITypedView));
            }
        }

        public ObjectGetterTests()
        {
            // Every test instance calls Initial, so each test starts from a container built from
            // this register alone.
            ObjectGetter.Initial(new IRegisterBase[] { new ToolRegister() });
        }

        [Fact]
        public void GetPresenter_WithoutLifetime_BuildsANewOneEachTime_WithItsViewInjected()
        {
            IListPresenter first = ObjectGetter.GetPresenter<IListPresenter>();
            IListPresenter second = ObjectGetter.GetPresenter<IListPresenter>();

            Assert.IsType<ListPresenter>(first);
            Assert.IsType<ListView>(first.View);
            // With no lifetime set, each resolve builds a new presenter and also a new injected
            // view.
            Assert.NotSame(first, second);
            Assert.NotSame(first.View, second.View);
        }

        [Fact]
        public void SingletonScoped_GivesOneInstance_ToEveryGetter()
        {
            // GetPresenter returns the same instance as a direct Container.Resolve, so both go
            // through the one container.
            Assert.Same(ObjectGetter.GetPresenter<IMainPresenter>(), ObjectGetter.Container.Resolve<IMainPresenter>());
        }

        [Fact]
        public void Named_ItemCheckRegister_ResolvesEachCheckerByPlatform_UnknownNameIsNull()
        {
            // Replaces the container for this test only; the names "2" and "7" come from the
            // ItemCheck ServiceRegister.
            ObjectGetter.Initial(new IRegisterBase[] { new Renrafen.Tool.ComModule.ItemCheck.Register.DaoRegister(), new Renrafen.Tool.ComModule.ItemCheck.Register.ServiceRegister() });
            Assert.IsType<Renrafen.Tool.ComModule.ItemCheck.Service.CheckPaipaiService>(
                ObjectGetter.GetServiceByName<Renrafen.Tool.ComModule.ItemCheck.IService.IItemCheckService>("2"));
            Assert.IsType<Renrafen.Tool.ComModule.ItemCheck.Service.CheckAlibabaService>(
                ObjectGetter.Container.Resolve("7"));
            // An unknown name gives null instead of throwing.
            Assert.Null(ObjectGetter.GetServiceByName<Renrafen.Tool.ComModule.ItemCheck.IService.IItemCheckService>("99"));
            // The last registration of the shared interface is its default; without a lifetime each call builds anew.
            Assert.IsType<Renrafen.Tool.ComModule.ItemCheck.Service.CheckAlibabaService>(
                ObjectGetter.GetService<Renrafen.Tool.ComModule.ItemCheck.IService.IItemCheckService>());
            Assert.NotSame(ObjectGetter.GetService<Renrafen.Tool.ComModule.ItemCheck.IService.ICheckPaipaiService>(),
                ObjectGetter.GetService<Renrafen.Tool.ComModule.ItemCheck.IService.ICheckPaipaiService>());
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
            // The property name links the control to the error set on the next line.
            entity.RelativePropertyToControl("ShopName", control);
            entity.SetErrInfo("店铺名称不能为空", "ShopName");

            object errControl;
            Assert.Equal("店铺名称不能为空", entity.GetError(out errControl));
            Assert.Same(control, errControl);
        }

        [Fact]
        public void ExcuteUseProgessBar_RunsTheDelegateOnItsForm_AndReturnsItsResult()
        {
            // The extra arguments 2 and 3 reach the delegate as the object array p; the sum 5 is
            // returned boxed, which Assert.Equal compares by value.
            object result = ExcuteUseProgessBar.Excute("测试", new ExcuteDelegate(p => (int)p[0] + (int)p[1]), 2, 3);

            Assert.Equal(5, result);
        }
    }
}
