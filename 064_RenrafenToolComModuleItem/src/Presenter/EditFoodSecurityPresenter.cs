/*
 * Presents the food safety editor. It fills its view from an Sp_foodSecurity entity, reads an
 * edited entity back, and registers its service with the base class so ToolCode reaches it.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.IView;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    class EditFoodSecurityPresenter : CommonBasePresenter, IEditFoodSecurityPresenter
    {
        private IEditFoodSecurityView _editFoodSecurityView;
        IEditFoodSecurityService _foodService;

        public EditFoodSecurityPresenter(IEditFoodSecurityView editFoodSecurityView, IEditFoodSecurityService foodService)
        {
            this._editFoodSecurityView = editFoodSecurityView;
            this._foodService = foodService;
            _editFoodSecurityView.EditFoodSecurityPresenter = this;
            RegisterService(this._foodService);
        }

        /// <summary>
        /// Null when the view is not a UserControl, because it is cast with as.
        /// </summary>
        public UserControl FoodSecurityControl
        {
            get { return _editFoodSecurityView as UserControl; }
        }

        public void ShowView(Sp_foodSecurity foodSecurity)
        {
            _editFoodSecurityView.ShowView(foodSecurity);
        }

        public Sp_foodSecurity GetFoodSecurityViewEntity()
        {
            return _editFoodSecurityView.GetViewEntity();
        }

        public void LoadView()
        {
            // Hands the view itself, cast to UserControl, to the view's own LoadView.
            _editFoodSecurityView.LoadView(this.FoodSecurityControl);
        }
    }
}
