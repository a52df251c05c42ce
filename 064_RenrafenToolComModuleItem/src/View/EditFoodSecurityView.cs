/*
 * Food-safety edit panel that copies one Sp_foodSecurity entity into text boxes and date pickers,
 * and builds a new entity back from them. ShowView fills the controls, using an empty entity when
 * given null. GetViewEntity returns null when every text box is blank. Otherwise it returns a
 * fresh entity with trimmed text, the shelf-life period rounded up, and each date pair put in
 * order. Nothing in the shown code keeps the entity passed to ShowView, so a round trip always
 * yields a new object.
 */
using Renrafen.Tool.ComModule.DbEntity;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Item.View
{
    /// <summary>
    /// Passive view: the shown code never calls the presenter, and the presenter never reaches the
    /// controls except through ShowView and GetViewEntity.
    /// </summary>
    public class EditFoodSecurityView : XtraUserControl, IEditFoodSecurityView
    {
        private Renrafen.ToolBox.Controls.RenrafenLabel sszglable;
        private DevExpress.XtraEditors.TextEdit txtprdlicenseno;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
        private DevExpress.XtraEditors.TextEdit txtdesigncode;
        private DevExpress.XtraEditors.TextEdit txtfactorysite;
        private DevExpress.XtraEditors.TextEdit txtfactory;
        private DevExpress.XtraEditors.TextEdit txtcontact;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel5;
        private DevExpress.XtraEditors.TextEdit txtmix;
        private DevExpress.XtraEditors.TextEdit txtperiod;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel8;
        private DevExpress.XtraEditors.TextEdit txtsupplier;
        private DevExpress.XtraEditors.TextEdit txtfoodadditive;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel12;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel13;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel15;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel17;
        private DevExpress.XtraEditors.TextEdit txtplanstorage;
        /// <summary>
        /// The four pickers form two ranges, production dates and stock dates, each with a left and
        /// a right bound that GetViewEntity puts in order.
        /// </summary>
        private System.Windows.Forms.DateTimePicker txtproductdateleft;
        private System.Windows.Forms.DateTimePicker txtproductdateright;
        private System.Windows.Forms.DateTimePicker txtstockdateleft;
        private System.Windows.Forms.DateTimePicker txtstockdateright;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblPrice;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel16;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel18;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel19;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel20;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel21;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel22;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel23;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel24;
        private Renrafen.ToolBox.Controls.RenrafenLabel sszglbhealthProductNo;
        private DevExpress.XtraEditors.TextEdit txthealthProductNo;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;

        public EditFoodSecurityView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 食品安全Presenter
        /// </summary>
        public IEditFoodSecurityPresenter EditFoodSecurityPresenter
        {
            get;
            set;
        }

        /// <summary>
        /// 加载食品安全视图
        /// </summary>
        /// <param name="foodSecurityView">食品安全视图</param>
        public void LoadView(System.Windows.Forms.UserControl foodSecurityView)
        {
            // Only docking is applied, so the control stretches to fill whatever container hosts
            // it.
            this.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        /// <summary>
        /// 表单展现食品安全
        /// </summary>
        /// <param name="foodSecurity">食品安全实体</param>
        public void ShowView(Sp_foodSecurity foodSecurity)
        {
            // With a null entity, every text box gets an empty entity's default property values,
            // and each picker falls back to the current time.
            if (foodSecurity == null)
            {
                foodSecurity = new Sp_foodSecurity();
            }
            txtcontact.Text = foodSecurity.Contact;
            txtdesigncode.Text = foodSecurity.Designcode;
            txtfactory.Text = foodSecurity.Factory;
            txtfactorysite.Text = foodSecurity.Factorysite;
            txtfoodadditive.Text = foodSecurity.Foodadditive;
            txtmix.Text = foodSecurity.Mix;
            txtplanstorage.Text = foodSecurity.Planstorage;
            txtsupplier.Text = foodSecurity.Supplier;
            txthealthProductNo.Text = foodSecurity.HealthProductNo;

            // The stored period may carry the 天 unit, which a label beside the box already shows,
            // so the suffix is removed for editing; for example, "15天" becomes "15".
            if (string.IsNullOrEmpty(foodSecurity.Period))
            {
                txtperiod.Text = string.Empty;
            }
            else
            {
                txtperiod.Text = foodSecurity.Period.Replace("天", string.Empty);
            }

            if (string.IsNullOrEmpty(foodSecurity.Prdlicenseno))
            {
                txtprdlicenseno.Text = string.Empty;
            }
            else
            {
                txtprdlicenseno.Text = foodSecurity.Prdlicenseno;
            }
            // The value DataConvert.ToDateTime returns for null marks an unset date; an unset date
            // shows the current time, and other values are shown as stored. The same rule applies
            // to all four dates.
            if (foodSecurity.Stockdatestart.Equals(DataConvert.ToDateTime(null)))
            {
                txtstockdateleft.Value = System.DateTime.Now;
            }
            else
            {
                txtstockdateleft.Value = foodSecurity.Stockdatestart;
            }
            if (foodSecurity.Stockdateend.Equals(DataConvert.ToDateTime(null)))
            {
                txtstockdateright.Value = System.DateTime.Now;
            }
            else
            {
                txtstockdateright.Value = foodSecurity.Stockdateend;
            }
            if (foodSecurity.Productdatestart.Equals(DataConvert.ToDateTime(null)))
            {
                txtproductdateleft.Value = System.DateTime.Now;
            }
            else
            {
                txtproductdateleft.Value = foodSecurity.Productdatestart;
            }
            if (foodSecurity.Productdateend.Equals(DataConvert.ToDateTime(null)))
            {
                txtproductdateright.Value = System.DateTime.Now;
            }
            else
            {
                txtproductdateright.Value = foodSecurity.Productdateend;
            }
        }

        /// <summary>
        ///  检查是否有食品安全数据
        /// </summary>
        /// <returns>true:有食品安全数据 false:无食品安全数据</returns>
        private bool HasFoodSecurityInfo()
        {
            // True as soon as any one of the eleven text boxes holds non-whitespace text. The date
            // pickers are ignored because they always hold a value, so they cannot show whether
            // the user entered anything.
            if (!string.IsNullOrEmpty(txtprdlicenseno.Text.Trim()) || 
                !string.IsNullOrEmpty(txtcontact.Text.Trim()) || 
                !string.IsNullOrEmpty(txtdesigncode.Text.Trim()) ||
                !string.IsNullOrEmpty(txtfactory.Text.Trim()) || 
                !string.IsNullOrEmpty(txtfactorysite.Text.Trim()) ||
                !string.IsNullOrEmpty(txtfoodadditive.Text.Trim()) || 
                !string.IsNullOrEmpty(txtmix.Text.Trim()) ||
                !string.IsNullOrEmpty(txtperiod.Text.Trim()) || 
                !string.IsNullOrEmpty(txtplanstorage.Text.Trim()) ||
                !string.IsNullOrEmpty(txtsupplier.Text.Trim()) || 
                !string.IsNullOrEmpty(txthealthProductNo.Text.Trim()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 从食品安全视图读取食品安全实体
        /// </summary>       
        /// <returns>食品安全实体</returns>
        public Sp_foodSecurity GetViewEntity()
        {
            // Starts as null so that an all-blank form yields null and not an entity full of empty
            // strings; callers must handle that null.
            Sp_foodSecurity foodSecurity = null;
            if (HasFoodSecurityInfo())
            {
                foodSecurity = new Sp_foodSecurity();
                foodSecurity.Contact = txtcontact.Text.Trim();
                foodSecurity.Designcode = txtdesigncode.Text.Trim();
                foodSecurity.Factory = txtfactory.Text.Trim();
                foodSecurity.Factorysite = txtfactorysite.Text.Trim();
                foodSecurity.Foodadditive = txtfoodadditive.Text.Trim();
                foodSecurity.Mix = txtmix.Text.Trim();
                foodSecurity.Period = System.Math.Ceiling(DataConvert.ToDouble(txtperiod.Text)).ToString();
                foodSecurity.Planstorage = txtplanstorage.Text.Trim();
                foodSecurity.Supplier = txtsupplier.Text.Trim();
                foodSecurity.HealthProductNo = txthealthProductNo.Text.Trim();
                // When the licence number has content, the untrimmed text is stored, so any
                // leading or trailing spaces are kept. Blank text is stored as an empty string.
                foodSecurity.Prdlicenseno = string.IsNullOrEmpty(txtprdlicenseno.Text.Trim()) ? string.Empty : txtprdlicenseno.Text;

                System.DateTime pds
                   = this.txtproductdateleft.Value;
                System.DateTime pde
                    = this.txtproductdateright.Value;
                System.DateTime ssd
                    = this.txtstockdateleft.Value;
                System.DateTime sse
                    = this.txtstockdateright.Value;

                // The user may pick the two bounds in either order; the smaller value always
                // becomes the start. For example, left on the 10th and right on the 3rd gives
                // start = 3rd and end = 10th. Equal values keep their positions.
                if (System.DateTime.Compare(pds, pde) <= 0)
                {
                    foodSecurity.Productdatestart = pds;
                    foodSecurity.Productdateend = pde;
                }
                else
                {
                    foodSecurity.Productdatestart = pde;
                    foodSecurity.Productdateend = pds;
                }

                // Same ordering rule for the stock range, so Stockdatestart is never later than
                // Stockdateend.
                if (System.DateTime.Compare(ssd, sse) <= 0)
                {
                    foodSecurity.Stockdatestart = ssd;
                    foodSecurity.Stockdateend = sse;
                }
                else
                {
                    foodSecurity.Stockdatestart = sse;
                    foodSecurity.Stockdateend = ssd;
                }
            }
            return foodSecurity;
        }

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Components held in the designer container are disposed only on an explicit dispose,
            // not during finalization. The base call then releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.sszglable = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtprdlicenseno = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtdesigncode = new DevExpress.XtraEditors.TextEdit();
            this.txtfactorysite = new DevExpress.XtraEditors.TextEdit();
            this.txtfactory = new DevExpress.XtraEditors.TextEdit();
            this.txtcontact = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel5 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtmix = new DevExpress.XtraEditors.TextEdit();
            this.txtperiod = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel8 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtsupplier = new DevExpress.XtraEditors.TextEdit();
            this.txtfoodadditive = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel12 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel13 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel15 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel17 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtplanstorage = new DevExpress.XtraEditors.TextEdit();
            this.txtproductdateleft = new System.Windows.Forms.DateTimePicker();
            this.txtproductdateright = new System.Windows.Forms.DateTimePicker();
            this.txtstockdateleft = new System.Windows.Forms.DateTimePicker();
            this.txtstockdateright = new System.Windows.Forms.DateTimePicker();
            this.lblPrice = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel16 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel18 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel19 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel20 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel21 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel22 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel23 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel24 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.sszglbhealthProductNo = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txthealthProductNo = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            ((System.ComponentModel.ISupportInitialize)(this.txtprdlicenseno.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtdesigncode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtfactorysite.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtfactory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtcontact.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtmix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtperiod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtsupplier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtfoodadditive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtplanstorage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txthealthProductNo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sszglable
            // 
            this.sszglable.AutoSize = true;
            this.sszglable.Location = new System.Drawing.Point(172, 58);
            this.sszglable.Name = "sszglable";
            this.sszglable.ShowSuffix = false;
            this.sszglable.Size = new System.Drawing.Size(79, 14);
            this.sszglable.SuffixColor = System.Drawing.Color.Red;
            this.sszglable.SuffixText = "";
            this.sszglable.TabIndex = 96;
            this.sszglable.Text = "生产许可证号";
            // 
            // txtprdlicenseno
            // 
            this.txtprdlicenseno.Location = new System.Drawing.Point(295, 55);
            this.txtprdlicenseno.Name = "txtprdlicenseno";
            this.txtprdlicenseno.Properties.MaxLength = 30;
            this.txtprdlicenseno.Size = new System.Drawing.Size(156, 21);
            this.txtprdlicenseno.TabIndex = 95;
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.AutoSize = true;
            this.renrafenLabel1.Location = new System.Drawing.Point(184, 85);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = false;
            this.renrafenLabel1.Size = new System.Drawing.Size(67, 14);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "";
            this.renrafenLabel1.TabIndex = 98;
            this.renrafenLabel1.Text = "产品标准号";
            // 
            // txtdesigncode
            // 
            this.txtdesigncode.Location = new System.Drawing.Point(295, 82);
            this.txtdesigncode.Name = "txtdesigncode";
            this.txtdesigncode.Properties.MaxLength = 30;
            this.txtdesigncode.Size = new System.Drawing.Size(156, 21);
            this.txtdesigncode.TabIndex = 97;
            // 
            // txtfactorysite
            // 
            this.txtfactorysite.Location = new System.Drawing.Point(295, 136);
            this.txtfactorysite.Name = "txtfactorysite";
            this.txtfactorysite.Properties.MaxLength = 30;
            this.txtfactorysite.Size = new System.Drawing.Size(156, 21);
            this.txtfactorysite.TabIndex = 101;
            // 
            // txtfactory
            // 
            this.txtfactory.Location = new System.Drawing.Point(295, 109);
            this.txtfactory.Name = "txtfactory";
            this.txtfactory.Properties.MaxLength = 30;
            this.txtfactory.Size = new System.Drawing.Size(156, 21);
            this.txtfactory.TabIndex = 99;
            // 
            // txtcontact
            // 
            this.txtcontact.Location = new System.Drawing.Point(295, 163);
            this.txtcontact.Name = "txtcontact";
            this.txtcontact.Properties.MaxLength = 30;
            this.txtcontact.Size = new System.Drawing.Size(156, 21);
            this.txtcontact.TabIndex = 103;
            // 
            // renrafenLabel5
            // 
            this.renrafenLabel5.AutoSize = true;
            this.renrafenLabel5.Location = new System.Drawing.Point(268, 58);
            this.renrafenLabel5.Name = "renrafenLabel5";
            this.renrafenLabel5.ShowSuffix = false;
            this.renrafenLabel5.Size = new System.Drawing.Size(23, 14);
            this.renrafenLabel5.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel5.SuffixText = "";
            this.renrafenLabel5.TabIndex = 105;
            this.renrafenLabel5.Text = "QS";
            this.renrafenLabel5.Visible = false;
            // 
            // txtmix
            // 
            this.txtmix.Location = new System.Drawing.Point(295, 190);
            this.txtmix.Name = "txtmix";
            this.txtmix.Properties.MaxLength = 30;
            this.txtmix.Size = new System.Drawing.Size(333, 21);
            this.txtmix.TabIndex = 106;
            // 
            // txtperiod
            // 
            this.txtperiod.Location = new System.Drawing.Point(295, 244);
            this.txtperiod.Name = "txtperiod";
            this.txtperiod.Properties.MaxLength = 30;
            this.txtperiod.Size = new System.Drawing.Size(156, 21);
            this.txtperiod.TabIndex = 108;
            // 
            // renrafenLabel8
            // 
            this.renrafenLabel8.AutoSize = true;
            this.renrafenLabel8.Location = new System.Drawing.Point(459, 247);
            this.renrafenLabel8.Name = "renrafenLabel8";
            this.renrafenLabel8.ShowSuffix = false;
            this.renrafenLabel8.Size = new System.Drawing.Size(19, 14);
            this.renrafenLabel8.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel8.SuffixText = "";
            this.renrafenLabel8.TabIndex = 110;
            this.renrafenLabel8.Text = "天";
            // 
            // txtsupplier
            // 
            this.txtsupplier.Location = new System.Drawing.Point(295, 298);
            this.txtsupplier.Name = "txtsupplier";
            this.txtsupplier.Properties.MaxLength = 30;
            this.txtsupplier.Size = new System.Drawing.Size(156, 21);
            this.txtsupplier.TabIndex = 113;
            // 
            // txtfoodadditive
            // 
            this.txtfoodadditive.Location = new System.Drawing.Point(295, 271);
            this.txtfoodadditive.Name = "txtfoodadditive";
            this.txtfoodadditive.Properties.MaxLength = 30;
            this.txtfoodadditive.Size = new System.Drawing.Size(156, 21);
            this.txtfoodadditive.TabIndex = 111;
            // 
            // renrafenLabel12
            // 
            this.renrafenLabel12.AutoSize = true;
            this.renrafenLabel12.Location = new System.Drawing.Point(392, 351);
            this.renrafenLabel12.Name = "renrafenLabel12";
            this.renrafenLabel12.ShowSuffix = false;
            this.renrafenLabel12.Size = new System.Drawing.Size(11, 14);
            this.renrafenLabel12.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel12.SuffixText = "";
            this.renrafenLabel12.TabIndex = 117;
            this.renrafenLabel12.Text = "-";
            // 
            // renrafenLabel13
            // 
            this.renrafenLabel13.AutoSize = true;
            this.renrafenLabel13.Location = new System.Drawing.Point(392, 378);
            this.renrafenLabel13.Name = "renrafenLabel13";
            this.renrafenLabel13.ShowSuffix = false;
            this.renrafenLabel13.Size = new System.Drawing.Size(11, 14);
            this.renrafenLabel13.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel13.SuffixText = "";
            this.renrafenLabel13.TabIndex = 121;
            this.renrafenLabel13.Text = "-";
            // 
            // renrafenLabel15
            // 
            this.renrafenLabel15.Location = new System.Drawing.Point(475, 50);
            this.renrafenLabel15.Name = "renrafenLabel15";
            this.renrafenLabel15.ShowSuffix = false;
            this.renrafenLabel15.Size = new System.Drawing.Size(153, 31);
            this.renrafenLabel15.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel15.SuffixText = "";
            this.renrafenLabel15.TabIndex = 123;
            this.renrafenLabel15.Text = "淘宝网将提醒消费者购买带有生产许可证编号的商品。";
            // 
            // renrafenLabel17
            // 
            this.renrafenLabel17.AutoSize = true;
            this.renrafenLabel17.Location = new System.Drawing.Point(196, 220);
            this.renrafenLabel17.Name = "renrafenLabel17";
            this.renrafenLabel17.ShowSuffix = false;
            this.renrafenLabel17.Size = new System.Drawing.Size(55, 14);
            this.renrafenLabel17.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel17.SuffixText = "";
            this.renrafenLabel17.TabIndex = 125;
            this.renrafenLabel17.Text = "贮藏方法";
            // 
            // txtplanstorage
            // 
            this.txtplanstorage.Location = new System.Drawing.Point(295, 217);
            this.txtplanstorage.Name = "txtplanstorage";
            this.txtplanstorage.Properties.MaxLength = 30;
            this.txtplanstorage.Size = new System.Drawing.Size(156, 21);
            this.txtplanstorage.TabIndex = 107;
            // 
            // txtproductdateleft
            // 
            this.txtproductdateleft.CustomFormat = "yyyy-MM-dd";
            this.txtproductdateleft.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtproductdateleft.Location = new System.Drawing.Point(295, 348);
            this.txtproductdateleft.Name = "txtproductdateleft";
            this.txtproductdateleft.Size = new System.Drawing.Size(86, 21);
            this.txtproductdateleft.TabIndex = 127;
            this.txtproductdateleft.Value = new System.DateTime(2012, 8, 8, 0, 0, 0, 0);
            // 
            // txtproductdateright
            // 
            this.txtproductdateright.CustomFormat = "yyyy-MM-dd";
            this.txtproductdateright.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtproductdateright.Location = new System.Drawing.Point(414, 348);
            this.txtproductdateright.Name = "txtproductdateright";
            this.txtproductdateright.Size = new System.Drawing.Size(86, 21);
            this.txtproductdateright.TabIndex = 131;
            this.txtproductdateright.Value = new System.DateTime(2012, 8, 8, 0, 0, 0, 0);
            // 
            // txtstockdateleft
            // 
            this.txtstockdateleft.CustomFormat = "yyyy-MM-dd";
            this.txtstockdateleft.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtstockdateleft.Location = new System.Drawing.Point(295, 375);
            this.txtstockdateleft.Name = "txtstockdateleft";
            this.txtstockdateleft.Size = new System.Drawing.Size(86, 21);
            this.txtstockdateleft.TabIndex = 132;
            this.txtstockdateleft.Value = new System.DateTime(2012, 8, 8, 0, 0, 0, 0);
            // 
            // txtstockdateright
            // 
            this.txtstockdateright.CustomFormat = "yyyy-MM-dd";
            this.txtstockdateright.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtstockdateright.Location = new System.Drawing.Point(414, 375);
            this.txtstockdateright.Name = "txtstockdateright";
            this.txtstockdateright.Size = new System.Drawing.Size(86, 21);
            this.txtstockdateright.TabIndex = 133;
            this.txtstockdateright.Value = new System.DateTime(2012, 8, 8, 0, 0, 0, 0);
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(213, 112);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.ShowSuffix = true;
            this.lblPrice.Size = new System.Drawing.Size(38, 14);
            this.lblPrice.SuffixColor = System.Drawing.Color.Red;
            this.lblPrice.SuffixText = "*";
            this.lblPrice.TabIndex = 134;
            this.lblPrice.Text = "厂名*";
            // 
            // renrafenLabel16
            // 
            this.renrafenLabel16.AutoSize = true;
            this.renrafenLabel16.Location = new System.Drawing.Point(213, 139);
            this.renrafenLabel16.Name = "renrafenLabel16";
            this.renrafenLabel16.ShowSuffix = true;
            this.renrafenLabel16.Size = new System.Drawing.Size(38, 14);
            this.renrafenLabel16.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel16.SuffixText = "*";
            this.renrafenLabel16.TabIndex = 135;
            this.renrafenLabel16.Text = "厂址*";
            // 
            // renrafenLabel18
            // 
            this.renrafenLabel18.AutoSize = true;
            this.renrafenLabel18.Location = new System.Drawing.Point(201, 301);
            this.renrafenLabel18.Name = "renrafenLabel18";
            this.renrafenLabel18.ShowSuffix = true;
            this.renrafenLabel18.Size = new System.Drawing.Size(50, 14);
            this.renrafenLabel18.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel18.SuffixText = "*";
            this.renrafenLabel18.TabIndex = 136;
            this.renrafenLabel18.Text = "供应商*";
            // 
            // renrafenLabel19
            // 
            this.renrafenLabel19.AutoSize = true;
            this.renrafenLabel19.Location = new System.Drawing.Point(201, 193);
            this.renrafenLabel19.Name = "renrafenLabel19";
            this.renrafenLabel19.ShowSuffix = true;
            this.renrafenLabel19.Size = new System.Drawing.Size(50, 14);
            this.renrafenLabel19.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel19.SuffixText = "*";
            this.renrafenLabel19.TabIndex = 137;
            this.renrafenLabel19.Text = "配料表*";
            // 
            // renrafenLabel20
            // 
            this.renrafenLabel20.AutoSize = true;
            this.renrafenLabel20.Location = new System.Drawing.Point(177, 274);
            this.renrafenLabel20.Name = "renrafenLabel20";
            this.renrafenLabel20.ShowSuffix = true;
            this.renrafenLabel20.Size = new System.Drawing.Size(74, 14);
            this.renrafenLabel20.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel20.SuffixText = "*";
            this.renrafenLabel20.TabIndex = 138;
            this.renrafenLabel20.Text = "食品添加剂*";
            // 
            // renrafenLabel21
            // 
            this.renrafenLabel21.AutoSize = true;
            this.renrafenLabel21.Location = new System.Drawing.Point(201, 247);
            this.renrafenLabel21.Name = "renrafenLabel21";
            this.renrafenLabel21.ShowSuffix = true;
            this.renrafenLabel21.Size = new System.Drawing.Size(50, 14);
            this.renrafenLabel21.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel21.SuffixText = "*";
            this.renrafenLabel21.TabIndex = 139;
            this.renrafenLabel21.Text = "保质期*";
            // 
            // renrafenLabel22
            // 
            this.renrafenLabel22.AutoSize = true;
            this.renrafenLabel22.Location = new System.Drawing.Point(165, 166);
            this.renrafenLabel22.Name = "renrafenLabel22";
            this.renrafenLabel22.ShowSuffix = true;
            this.renrafenLabel22.Size = new System.Drawing.Size(86, 14);
            this.renrafenLabel22.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel22.SuffixText = "*";
            this.renrafenLabel22.TabIndex = 140;
            this.renrafenLabel22.Text = "厂家联系方式*";
            // 
            // renrafenLabel23
            // 
            this.renrafenLabel23.AutoSize = true;
            this.renrafenLabel23.Location = new System.Drawing.Point(189, 353);
            this.renrafenLabel23.Name = "renrafenLabel23";
            this.renrafenLabel23.ShowSuffix = true;
            this.renrafenLabel23.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel23.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel23.SuffixText = "*";
            this.renrafenLabel23.TabIndex = 141;
            this.renrafenLabel23.Text = "生产日期*";
            // 
            // renrafenLabel24
            // 
            this.renrafenLabel24.AutoSize = true;
            this.renrafenLabel24.Location = new System.Drawing.Point(189, 378);
            this.renrafenLabel24.Name = "renrafenLabel24";
            this.renrafenLabel24.ShowSuffix = true;
            this.renrafenLabel24.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel24.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel24.SuffixText = "*";
            this.renrafenLabel24.TabIndex = 142;
            this.renrafenLabel24.Text = "进货日期*";
            // 
            // sszglbhealthProductNo
            // 
            this.sszglbhealthProductNo.AutoSize = true;
            this.sszglbhealthProductNo.Location = new System.Drawing.Point(201, 328);
            this.sszglbhealthProductNo.Name = "sszglbhealthProductNo";
            this.sszglbhealthProductNo.ShowSuffix = true;
            this.sszglbhealthProductNo.Size = new System.Drawing.Size(43, 14);
            this.sszglbhealthProductNo.SuffixColor = System.Drawing.Color.Red;
            this.sszglbhealthProductNo.SuffixText = "";
            this.sszglbhealthProductNo.TabIndex = 144;
            this.sszglbhealthProductNo.Text = "健字号";
            // 
            // txthealthProductNo
            // 
            this.txthealthProductNo.Location = new System.Drawing.Point(295, 325);
            this.txthealthProductNo.Name = "txthealthProductNo";
            this.txthealthProductNo.Properties.MaxLength = 30;
            this.txthealthProductNo.Size = new System.Drawing.Size(156, 21);
            this.txthealthProductNo.TabIndex = 143;
            // 
            // renrafenLabel2
            // 
            this.renrafenLabel2.Location = new System.Drawing.Point(459, 314);
            this.renrafenLabel2.Name = "renrafenLabel2";
            this.renrafenLabel2.ShowSuffix = false;
            this.renrafenLabel2.Size = new System.Drawing.Size(243, 31);
            this.renrafenLabel2.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel2.SuffixText = "";
            this.renrafenLabel2.TabIndex = 145;
            this.renrafenLabel2.Text = "保健品类目下，是否为保健食品属性，选择保健食品（健字号）时必填";
            // 
            // EditFoodSecurityView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.renrafenLabel2);
            this.Controls.Add(this.sszglbhealthProductNo);
            this.Controls.Add(this.txthealthProductNo);
            this.Controls.Add(this.renrafenLabel24);
            this.Controls.Add(this.renrafenLabel23);
            this.Controls.Add(this.renrafenLabel22);
            this.Controls.Add(this.renrafenLabel21);
            this.Controls.Add(this.renrafenLabel20);
            this.Controls.Add(this.renrafenLabel19);
            this.Controls.Add(this.renrafenLabel18);
            this.Controls.Add(this.renrafenLabel16);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.txtstockdateright);
            this.Controls.Add(this.txtstockdateleft);
            this.Controls.Add(this.txtproductdateright);
            this.Controls.Add(this.txtproductdateleft);
            this.Controls.Add(this.renrafenLabel17);
            this.Controls.Add(this.txtplanstorage);
            this.Controls.Add(this.renrafenLabel15);
            this.Controls.Add(this.renrafenLabel13);
            this.Controls.Add(this.renrafenLabel12);
            this.Controls.Add(this.txtsupplier);
            this.Controls.Add(this.txtfoodadditive);
            this.Controls.Add(this.renrafenLabel8);
            this.Controls.Add(this.txtperiod);
            this.Controls.Add(this.txtmix);
            this.Controls.Add(this.renrafenLabel5);
            this.Controls.Add(this.txtcontact);
            this.Controls.Add(this.txtfactorysite);
            this.Controls.Add(this.txtfactory);
            this.Controls.Add(this.renrafenLabel1);
            this.Controls.Add(this.txtdesigncode);
            this.Controls.Add(this.sszglable);
            this.Controls.Add(this.txtprdlicenseno);
            this.Name = "EditFoodSecurityView";
            this.Size = new System.Drawing.Size(870, 460);
            ((System.ComponentModel.ISupportInitialize)(this.txtprdlicenseno.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtdesigncode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtfactorysite.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtfactory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtcontact.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtmix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtperiod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtsupplier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtfoodadditive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtplanstorage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txthealthProductNo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
