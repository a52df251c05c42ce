/*
 * Sets up DevExpress skinning and Chinese localizers, keeps a table that maps each supported skin
 * name to its background resources, and switches skins when asked. The constructor fills the table
 * and installs the localizers. Start registers the bonus and office skin sets and applies "Blue".
 * OnChangeSkin only applies names found in the table, then raises SkinChanged and saves the name
 * to user config. GetCurSkinBackFile and StartChangeSkin read the same table, and Stop turns form
 * skinning off again.
 */
#region 系统引用
using System;
using System.Collections.Generic;
#endregion

#region 框架引用
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

using DevExpress.XtraEditors;
using DevExpress.Utils;

using DevExpress.UserSkins;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

using DevExpress.XtraEditors.Controls;
using DevExpress.LocalizationCHS;


#endregion

namespace App.Skins.Presenters
{
    #region 皮肤初始化器 SkinPresenter
    /// <summary>
    /// 定义视图皮肤初始化槽
    /// </summary>
    class SkinPresenter : SkinManagement.ISkinManager,IPresenterBase
    {
        #region 私有变量

        /// <summary>
        /// 视图对象
        /// </summary>
        private IToolUseDialogView lFormView = null;


        /// <summary>
        /// 皮肤背景地址相关信息
        /// </summary>
        private Dictionary<String, ConnectionModels.ConnectionInfo> skinBackFiles = null;        

        /// <summary>
        /// 皮肤文件路径
        /// </summary>
        private readonly String configDirectory = AppConfig.CurrentDomainDirectory + @"Config\";

        /// <summary>
        /// 皮肤改变事件
        /// </summary>
        private event EventHandler skinChanged;
        #endregion

        #region 构造方法

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="view"></param>
        public SkinPresenter(IToolUseDialogView view)
        {
            // The view gets its back-reference to this presenter before the table is filled and
            // the localizers are set.
            this.lFormView = view;
            this.lFormView.Presenter = this;

            // Built with the default comparer, so lookups by skin name are case-sensitive, while
            // OnChangeSkin compares against the current skin ignoring case.
            this.skinBackFiles = new Dictionary<string, ConnectionModels.ConnectionInfo>();

            //加载皮肤背景地址
            this.LoadSkinBackFiles();

            //初始化一次
            this.InitializeLocalizers();
        }

        #endregion

        #region 方法 获取当前皮肤的背景文件 GetCurSkinBackFile
        /// <summary>
        /// 获取当前皮肤的背景文件
        /// </summary>
        public String GetCurSkinBackFile()
        {
            String sSkinName = UserLookAndFeel.Default.SkinName;
            // Looks up the live DevExpress skin name, so a table key must match the name exactly
            // as the skin reports it.
            if(this.skinBackFiles.ContainsKey(sSkinName))
            {
                // Returns the value AddSkinBackFile stored through SetPassword, which is the Html
                // path; for "Black" that is configDirectory + "SkinBack\DXBlack.Html".
                return this.skinBackFiles[sSkinName].GetPassword();
            }

            // Any skin name not among the ten added in LoadSkinBackFiles yields null, so callers
            // must handle a missing background.
            return null;
        }
        #endregion

        #region 方法 加载皮肤背景地址 LoadSkinBackFiles
        /// <summary>
        /// 加载皮肤背景地址
        /// </summary>
        private void LoadSkinBackFiles()
        {
            // Each key is a DevExpress skin name, and only these ten can be applied through
            // OnChangeSkin. Paths are joined onto configDirectory and are not checked for
            // existence here.
            this.AddSkinBackFile(
                "Black",
                "XtraEditors.Draw.Arrows.XtraEditors.Images.DXBlack.xml",
                this.configDirectory + @"SkinBack\DXBlack.Html",
                this.configDirectory + @"SkinBack\DXBlack.jpg"
            );

            this.AddSkinBackFile(
                "DevExpress Style",
                "XtraEditors.Draw.Arrows.XtraEditors.Images.DXStyle.xml",
                this.configDirectory + @"SkinBack\DXStyle.Html",
                this.configDirectory + @"SkinBack\DXStyle.jpg"
            );

            this.AddSkinBackFile(
                "Money Twins",
                "XtraEditors.Draw.Arrows.XtraEditors.Images.MoneyTwins.xml",
                this.configDirectory + @"SkinBack\MoneyTwins.Html",
                this.configDirectory + @"SkinBack\MoneyTwins.jpg"
            );

            this.AddSkinBackFile(
                "Blue",
                "XtraEditors.Draw.Arrows.XtraEditors.Images.EBlue.xml",
                this.configDirectory + @"SkinBack\EBlue.Html",
                this.configDirectory + @"SkinBack\EBlue.jpg"
            );

            this.AddSkinBackFile(
                "Caramel",
                "XtraEditors.Draw.Arrows.XtraEditors.Images.Caramel.xml",
                this.configDirectory + @"SkinBack\Caramel.Html",
                this.configDirectory + @"SkinBack\Caramel.jpg"
            );

            this.AddSkinBackFile(
                "Darkroom",
                "XtraEditors.Draw.Arrows.XtraEditors.Images.Darkroom.xml",
                this.configDirectory + @"SkinBack\Darkroom.Html",
                this.configDirectory + @"SkinBack\Darkroom.jpg"
            );


            this.AddSkinBackFile(
                "Liquid Sky",
                "XtraEditors.Draw.Arrows.XtraEditors.Images.LiquidSky.xml",
                this.configDirectory + @"SkinBack\LiquidSky.Html",
                this.configDirectory + @"SkinBack\LiquidSky.jpg"
            );

            this.AddSkinBackFile(
                "Seven Classic",
                "XtraEditors.Draw.Arrows.XtraEditors.Images.SevenClassic.xml",
                this.configDirectory + @"SkinBack\SevenClassic.Html",
                this.configDirectory + @"SkinBack\SevenClassic.jpg"
            );

            this.AddSkinBackFile(
                "Foggy",
                "XtraEditors.Draw.Arrows.XtraEditors.Images.EBlue.xml",
                this.configDirectory + @"SkinBack\Foggy.Html",
                this.configDirectory + @"SkinBack\Foggy.jpg"
            );


            this.AddSkinBackFile(
                "Orange",
                "XtraEditors.Draw.Arrows.XtraEditors.Images.COrange.xml",
                this.configDirectory + @"SkinBack\COrange.Html",
                this.configDirectory + @"SkinBack\COrange.jpg"
            );
        }
        #endregion

        #region 方法 AddSkinBackFile

        /// <summary>
        /// 添加皮肤背景地址
        /// </summary>
        /// <param name="skinName"></param>
        /// <param name="sName"></param>
        /// <param name="sHtml"></param>
        /// <param name="picFile"></param>
        private void AddSkinBackFile(String skinName, String sName, String sHtml, String picFile)
        {
            // ConnectionInfo is used as a four-field record: UserName holds the skin name,
            // Password the Html path, Host the resource name, and Token the picture path. Readers
            // must use the same mapping.
            ConnectionModels.ConnectionInfo lFile = new ConnectionModels.ConnectionInfo();
            lFile.SetUserName(skinName);
            lFile.SetPassword(sHtml);
            lFile.SetHost(sName);
            lFile.SetToken(picFile);
            // The indexer is used rather than Add, so a repeated skin name replaces the earlier
            // entry instead of throwing.
            this.skinBackFiles[skinName] = lFile;
        }
        #endregion

        #region 方法 初始化皮肤相关内容 InitializeLocalizers

        /// <summary>
        /// 初始化皮肤相关内容
        /// </summary>
        private void InitializeLocalizers()
        {
            //启用本地离线语言资源,使用简体中文语言资源。
            XtraEditorsLocalizer.Active = new XtraEditorsLocalizer();
            // Each Active assignment installs a localizer for one DevExpress control family. The
            // constructor runs this once per presenter.
            XtraBarsLocalizer.Active = new XtraBarsLocalizer();
            XtraGridLocalizer.Active = new XtraGridLocalizer();
            XtraLayoutLocalizer.Active = new XtraLayoutLocalizer();
            XtraNavBarLocalizer.Active = new XtraNavBarLocalizer();
            XtraTreeListLocalizer.Active = new XtraTreeListLocalizer();
        }
        #endregion

        #region 方法 Start

        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
            // Start itself reads no saved setting and always applies "Blue" first.
            String sSkinName = "Blue";

            // The extra skin sets are registered before SkinName is assigned, so names from those
            // libraries can resolve.
            BonusSkins.Register();
            OfficeSkins.Register();

            UserLookAndFeel.Default.Style = LookAndFeelStyle.Skin;
            UserLookAndFeel.Default.SkinName = sSkinName;
            // Turning this off makes the default look-and-feel use the Skin style and skin name
            // set just above.
            UserLookAndFeel.Default.UseDefaultLookAndFeel = false;

            //指示没有启用XPTeme
            UserLookAndFeel.Default.UseWindowsXPTheme = false;

            // Lets forms draw their frames with the active skin. Stop undoes this.
            SkinManager.EnableFormSkins();
        }
        #endregion

        #region 方法 OnChangeSkin

        /// <summary>
        /// 改变皮肤
        /// </summary>
        /// <param name="SSkinName"></param>
        public void OnChangeSkin(String SSkinName)
        {
            // No-op when the requested skin already matches, ignoring case, or has no table entry;
            // in that case no event fires and nothing is saved.
            if (String.Compare(UserLookAndFeel.Default.SkinName, SSkinName, true) != 0 &&
                this.skinBackFiles.ContainsKey(SSkinName))
            {
                UserLookAndFeel.Default.Style = LookAndFeelStyle.Skin;
                UserLookAndFeel.Default.SkinName = SSkinName;
                UserLookAndFeel.Default.UseDefaultLookAndFeel = false;

                //指示没有启用XPTeme
                UserLookAndFeel.Default.UseWindowsXPTheme = false;
                // Makes controls bound to the default look-and-feel pick up the new skin.
                LookAndFeelHelper.ForceDefaultLookAndFeelChanged();

                // The field is null while nobody has subscribed through SkinChanged.
                if (this.skinChanged != null)
                {
                    this.skinChanged(this, new EventArgs());
                }

                //将皮肤改变值写到配置文件
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("TOOLBOX_SYS_SERVER", "COMMON_CONFIG_GROUP", "Skins", SSkinName);
            }
        }
        #endregion

        #region 方法 StartChangeSkin

        /// <summary>
        /// 开始修改皮肤
        /// </summary>
        public void StartChangeSkin()
        {
            // The view receives the presenter's own dictionary instance, so any change it makes
            // affects later lookups.
            this.lFormView.ShowUseDialog(this.skinBackFiles);
        }
        #endregion

        #region 方法 Stop
        /// <summary>
        /// 关闭皮肤的使用
        /// </summary>
        public void Stop()
        {
            // Reverses EnableFormSkins from Start. The skin name and style stay as they are.
            SkinManager.DisableFormSkins();
        }
        #endregion

        
        #region 事件 SkinChanged

        /// <summary>
        /// 皮肤改变事件
        /// </summary>
        public event EventHandler SkinChanged
        {
            // The public event only forwards to the private field, so handlers added here are the
            // ones OnChangeSkin invokes.
            add { skinChanged += value; }
            remove { skinChanged -= value; }
        }
        #endregion

    }
    #endregion

}
