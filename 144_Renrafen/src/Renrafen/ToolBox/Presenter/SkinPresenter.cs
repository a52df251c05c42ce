/*
 * Controls the DevExpress skin of the application: it registers skin libraries, applies a default
 * skin, lets the user pick from a fixed catalog and saves the pick. The constructor fills _dicSkin
 * with ten entries keyed by DevExpress skin name. It also switches the editors, bars, grid,
 * layout, nav bar and tree list localizers to Chinese ones. Start registers the bonus and Office
 * skins, sets the default skin and enables form skinning; Stop disables form skinning.
 * OnChangeSkin applies only catalog codes, raises SkinChanged and then writes the code to user
 * config.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraLayout.Localization;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Localization;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Collections.Generic;
namespace Renrafen.ToolBox.Presenter
{
    class SkinPresenter : ISkinPresenter
    {

        /// <summary>
        /// Raised only when a different catalog skin has been applied, and before the code is saved
        /// to user config.
        /// </summary>
        public event EventHandler SkinChanged;

        ISkinView _skinView = null;

        /// <summary>
        /// Keys are DevExpress skin names, the same strings UserLookAndFeel.SkinName holds, so the
        /// active skin can be looked up directly. Lookups use the default case-sensitive comparer.
        /// </summary>
        Dictionary<string, SkinViewEntity> _dicSkin = null;

        /// <summary>
        /// File names are appended directly to this path, e.g. Skins\Lilian_back.png, so
        /// CurrentDomainDirectory must end with a separator.
        /// </summary>
        readonly string _skinPath = AppConfig.CurrentDomainDirectory + @"Skins\";

        public SkinPresenter(ISkinView skinView)
        {
            this._skinView = skinView;
            this._skinView.Presenter = this;

            this._dicSkin = new Dictionary<string, SkinViewEntity>();

            this.InitalSkinData();
            this.Localization();
        }

        /// <summary>
        /// 得到当前皮肤背景图文件路径
        /// </summary>
        /// <returns></returns>
        public string GetCurSkinBackFile()
        {
            // Returns null when the active skin is not in the catalog or differs only in letter
            // case from a key.
            string skinName = UserLookAndFeel.Default.SkinName;
            if (this._dicSkin.ContainsKey(skinName))
            {
                return this._dicSkin[skinName].SkinFile;
            }

            return null;

        }

        #region 私有方法


        private void InitalSkinData()
        {
            // Each skin has a _back.png background, returned by GetCurSkinBackFile, and a plain
            // .png preview image for the picker.
            this.InitalSkinData("Glass Oceans", "海洋之心", this._skinPath + "Glass Oceans_back.png", this._skinPath + "Glass Oceans.png");
            this.InitalSkinData("Money Twins", "蓝色情怀", this._skinPath + "Money Twins_back.png", this._skinPath + "Money Twins.png");
            this.InitalSkinData("Liquid Sky", "明亮天空", this._skinPath + "Liquid Sky_back.png", this._skinPath + "Liquid Sky.png");
            this.InitalSkinData("Office 2007 Blue", "清新自然", this._skinPath + "Office 2007 Blue_back.png", this._skinPath + "Office 2007 Blue.png");
            this.InitalSkinData("iMaginary", "虚空遐想", this._skinPath + "iMaginary_back.png", this._skinPath + "iMaginary.png");
            this.InitalSkinData("Stardust", "星际幻觉", this._skinPath + "Stardust_back.png", this._skinPath + "Stardust.png");
            this.InitalSkinData("Lilian", "纯洁百合", this._skinPath + "Lilian_back.png", this._skinPath + "Lilian.png");
            this.InitalSkinData("Caramel", "糖果味道", this._skinPath + "Caramel_back.png", this._skinPath + "Caramel.png");
            this.InitalSkinData("Coffee", "咖啡情调", this._skinPath + "Coffee_back.png", this._skinPath + "Coffee.png");
            this.InitalSkinData("Black", "暗夜精灵", this._skinPath + "Black_back.png", this._skinPath + "Black.png");

        }

        /// <summary>
        /// The indexer assignment makes a repeated code replace the earlier entry instead of
        /// throwing.
        /// </summary>
        private void InitalSkinData(string code, string name, string file, string img)
        {
            SkinViewEntity sve = new SkinViewEntity();

            sve.SkinCode = code;
            sve.SkinFile = file;
            sve.SkinName = name;
            sve.SkinPreImg = img;
            this._dicSkin[code] = sve;
        }

        /// <summary>
        /// 本地化
        /// </summary>
        private void Localization()
        {
            //汉化dev

            DevExpress.XtraEditors.Controls.Localizer.Active = new DevExpress.LocalizationCHS.XtraEditorsLocalizer();
            // Each Active assignment replaces the UI strings of one DevExpress control family for
            // the whole process.
            BarLocalizer.Active = new DevExpress.LocalizationCHS.XtraBarsLocalizer();
            GridLocalizer.Active = new DevExpress.LocalizationCHS.XtraGridLocalizer();
            LayoutLocalizer.Active = new DevExpress.LocalizationCHS.XtraLayoutLocalizer();
            NavBarLocalizer.Active = new DevExpress.LocalizationCHS.XtraNavBarLocalizer();
            TreeListLocalizer.Active = new DevExpress.LocalizationCHS.XtraTreeListLocalizer();



        }

        #endregion

        #region ISkinPresenter 成员

        public void Start()
        {
            // Start always applies this skin. It is also one of the catalog entries, so
            // GetCurSkinBackFile finds it.
            string deaultSkinName = "Lilian";

            // Registration must come before SkinName is set, so the bonus and Office skin names
            // can be resolved.
            BonusSkins.Register();
            OfficeSkins.Register();
            UserLookAndFeel.Default.Style = LookAndFeelStyle.Skin;
            UserLookAndFeel.Default.SkinName = deaultSkinName;
            UserLookAndFeel.Default.UseDefaultLookAndFeel = false;
            UserLookAndFeel.Default.UseWindowsXPTheme = false;
            // Lets form title bars and borders use the skin; Stop reverses this.
            SkinManager.EnableFormSkins();

        }

        public void OnChangeSkin(string skinCode)
        {
            // The compare ignores case, so choosing the current skin does nothing: no event and no
            // config write. The catalog check below is case-sensitive, however, so a code like
            // "lilian" is ignored.
            if (string.Compare(UserLookAndFeel.Default.SkinName, skinCode, true) != 0)
            {

                if (this._dicSkin.ContainsKey(skinCode))
                {

                    UserLookAndFeel.Default.Style = LookAndFeelStyle.Skin;
                    UserLookAndFeel.Default.SkinName = skinCode;
                    UserLookAndFeel.Default.UseDefaultLookAndFeel = false;
                    UserLookAndFeel.Default.UseWindowsXPTheme = false;

                    // Pushes the change to controls that follow the default look and feel, so they
                    // repaint before SkinChanged is raised.
                    LookAndFeelHelper.ForceDefaultLookAndFeelChanged();


                    if (this.SkinChanged != null)
                    {
                        this.SkinChanged(this, new EventArgs());
                    }

                    //保存修改后的皮肤名到用户配置文件
                    Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "Basic", "Skin", skinCode);

                }
            }

        }


        /// <summary>
        /// The live dictionary is passed, so the dialog offers exactly the codes OnChangeSkin will
        /// accept.
        /// </summary>
        public void StartChangeSkin()
        {
            this._skinView.ShowUseDialog(this._dicSkin);

        }

        #endregion


        public void Stop()
        {
            SkinManager.DisableFormSkins();
        }
    }
}
