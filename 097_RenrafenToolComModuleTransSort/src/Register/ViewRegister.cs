/*
 * Registers each concrete view with the Autofac container builder under its view interface. Code
 * that resolves IProgressBarView, ITransSortResultView, ITransSortView, ISetSortView or
 * ISetQQSortView then gets the matching control.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransSort.Register
{
    public class ViewRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        public void AddRegister(Autofac.Builder.ContainerBuilder builder)
        {
            //进度条View
            builder.Register<View.ProgressBarView>().As<IView.IProgressBarView>();

            //转化结果View
            builder.Register<View.TransSortResultView>().As<IView.ITransSortResultView>();

            //商品归类主界面View
            builder.Register<View.TransSortView>().As<IView.ITransSortView>();

            //类目对应べ
            builder.Register<View.SetSortView>().As<IView.ISetSortView>();

            //设置qq分类
            builder.Register<View.SetQQSortView>().As<IView.ISetQQSortView>();
        }

        #endregion
    }
}
