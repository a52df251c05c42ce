/*
 * Runs the Print tool's data, print and import paths against a temporary SQLite database whose
 * five dy_ tables the constructor creates directly. Settings come from a fake IConfigData that
 * returns the caller's default argument. The container is built from the tool's four registers,
 * and the data presenter is kept in a field. Modal dialogs are driven by a WinForms Timer whose
 * Tick runs inside each dialog's message loop: it finds forms by type and controls by name,
 * presses buttons and closes message boxes. The import tests swap ConfigData for one that reads
 * column names from the settings JSON, and Dispose resets ConfigData and removes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Windows.Forms;
using CaiNiaoPrint;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.Print.Common;
using Renrafen.Tool.Print.DbEntity;
using Renrafen.Tool.Print.IPresenter;
using Renrafen.Tool.Print.Register;
using Renrafen.Tool.Print.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// The Print tool (052, 074, 113–116) through its own Register classes, presenters and views on
    /// a temporary tool database; the CaiNiao print control is stubs/CaiNiaoPrint, which writes what
    /// it prints to CaiNiaoPrint/print-*.txt beside the program.
    /// </summary>
    public class PrintTests : IDisposable
    {
        private const string ToolCode = "PRINTTEST";
        /// <summary>
        /// One folder and database per test instance, so orders inserted by one test never appear
        /// in another.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "print-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Resolved once in the constructor; every test stores and reads its orders, senders and
        /// templates through it.
        /// </summary>
        private readonly IDataOperatePresenter data;

        public PrintTests()
        {
            Directory.CreateDirectory(folder);
            string db = Path.Combine(folder, "tool.db");
            ToolServer.SetDdConnString(ToolCode, db);
            CommonData.Initial(ToolCode);
            // The tool's tables (not in the base schema yet: /tmp/notes/needs-from-entities.md).
            new Session(DbTypeEnum.Sqlite, db).ExecuteNonQuery(
                "CREATE TABLE IF NOT EXISTS [dy_order] ([id] int NOT NULL PRIMARY KEY, [sendername] nvarchar(255), [sendertel] nvarchar(255), [sendercompanyname] nvarchar(255), [senderaddress] nvarchar(255), [senderpostcode] nvarchar(255), [receivername] nvarchar(255), [receivertel] nvarchar(255), [receiverarea] nvarchar(255), [receiveraddress] nvarchar(255), [receiverpostcode] nvarchar(255), [productname] ntext, [orderprice] decimal(18,2), [productcount] int, [abbreviation] ntext, [sellpro] ntext, [ordercode] nvarchar(255), [collectmoney] decimal(18,2), [codcode] nvarchar(255), [userdefine] ntext, [state] int, [expresstemplateid] int, [waybillid] nvarchar(255), [modifytime] datetime, [printtime] datetime, [AddState] bit);" +
                "CREATE TABLE IF NOT EXISTS [dy_receiver] ([id] int NOT NULL PRIMARY KEY, [isdefalut] bit, [province] nvarchar(255), [city] nvarchar(255), [area] nvarchar(255), [sendername] nvarchar(255), [sendertel] nvarchar(255), [senderTel2] nvarchar(255), [sendercompanyname] nvarchar(255), [senderaddress] nvarchar(255), [senderpostcode] nvarchar(255), [userdefine] ntext);" +
                "CREATE TABLE IF NOT EXISTS [dy_Template] ([id] int NOT NULL PRIMARY KEY, [templatename] nvarchar(255), [shipcompanyid] int, [shipcompanycode] nvarchar(255), [width] int, [height] int, [horizontaloff] int, [verticaloff] int, [isformula] bit, [imagepath] nvarchar(255), [cnprintencryptionstring] ntext, [moditytime] datetime, [isSystemTemplate] bit);" +
                "CREATE TABLE IF NOT EXISTS [dy_PrintItem] ([id] int NOT NULL PRIMARY KEY, [itemname] nvarchar(255), [itemcode] nvarchar(255));" +
                "CREATE TABLE IF NOT EXISTS [dy_dataItem] ([id] int NOT NULL PRIMARY KEY, [templateid] int, [dataitemid] int, [itemcode] nvarchar(255));");
            // Settings answer their defaults; nothing is stored.
            ToolServer.ConfigData = Fake<IConfigData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetUserConfig", args => args[3] },
                { "GetSysConfig", args => args[3] },
                { "SetUserConfig", args => null }
            });
            // All four registers are needed, because the print and import paths resolve presenters
            // that open views.
            ObjectGetter.Initial(new IRegisterBase[] { new DaoRegister(), new ServiceRegister(), new PresenterRegister(), new ViewRegister() });
            data = ObjectGetter.GetPresenter<IDataOperatePresenter>();
        }

        public void Dispose()
        {
            // ConfigData is static, and the import tests replace it, so it is cleared to keep any
            // fake out of later tests.
            ToolServer.ConfigData = null;
            try
            {
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
        }

        [Fact]
        public void PrintingAnOrderWritesItsWaybillAndMarksItPrinted()
        {
            // The default sender. Its province, city, area and address are printed as one string,
            // 浙江省杭州市西湖区文三路1号, which an assertion below checks.
            data.InsertDySender(new Dy_receiver { Isdefalut = true, Sendername = "王店主", Sendertel = "13900000000", Sendertel2 = "", Province = "浙江省", City = "杭州市", Area = "西湖区", Senderaddress = "文三路1号", Senderpostcode = "310000", Sendercompanyname = "小店" });
            CaiNiaoPrintX design = new CaiNiaoPrintX();
            // The design page is 230mm by 127mm, the same size the template below stores as Width
            // and Height.
            design.PRINT_INITA("0mm", "0mm", "230mm", "127mm", "快递单打印");
            // One text item per field name, so the print can fill each one from the order and
            // sender.
            foreach (string item in new[] { "dy_senderName", "dy_senderAddress", "dy_receiverName", "dy_receiverTel", "dy_receiverAddress", "dy_destinat", "dy_oderDetail" })
            {
                design.ADD_PRINT_TEXTA(item, 10, 10, 100, 20, item);
            }
            // The design string returned by GET_VALUE is stored as the template's
            // Cnprintencryptionstring. InsertTemplate returns the new id, which the data items and
            // the order refer to.
            int templateId = data.InsertTemplate(new Dy_Template { Templatename = "EMS快递单", Width = 230, Height = 127, Imagepath = "", Cnprintencryptionstring = design.GET_VALUE("CustomProgramData", 0).ToString(), Moditytime = DateTime.Now });
            // The order number and the product name are mapped into the template; in the printout
            // they appear together as T20150813001/纯棉T恤.
            data.InsertDataItemList(new List<Dy_dataItem>
            {
                new Dy_dataItem { Templateid = templateId, Itemcode = "dy_orderId", Dataitemid = (int)PrintDataItemEnum.订单编号 },
                new Dy_dataItem { Templateid = templateId, Itemcode = "dy_productName", Dataitemid = (int)PrintDataItemEnum.商品名称 }
            });
            // State 0 and an empty Waybillid mark an unprinted order; both change once it is
            // printed.
            Dy_order order = new Dy_order { Receivername = "李买家", Receivertel = "13800000000", Receiverarea = "上海市浦东新区", Receiveraddress = "世纪大道100号", Ordercode = "T20150813001", Productname = "纯棉T恤", Productcount = 1, Expresstemplateid = templateId, State = 0, Waybillid = "", Modifytime = DateTime.Now };
            data.InsertDyorder(order);
            // The id is read back from the only order stored.
            int orderId = data.GetDyOrderList().Single().Id;
            // One second earlier, so a print file written within the same second still passes the
            // write-time filter below.
            DateTime start = DateTime.Now.AddSeconds(-1);

            // The print dialog is modal: a timer fills in the waybill numbering and presses 打印,
            // closes message boxes ("打印完成！"), and closes the dialog if printing left it open.
            bool pressed = false;
            // A WinForms timer ticks on the UI thread, including while a modal dialog pumps its
            // messages, so it can act inside the dialog opened below.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // OpenForms is copied first because closing a form changes the collection while it
                // is being walked.
                List<Form> forms = Application.OpenForms.Cast<Form>().ToList();
                foreach (Form form in forms)
                {
                    if (!(form is PrintView))
                    {
                        // Any other form here is a message box, such as the completion notice, and
                        // is closed so printing goes on.
                        form.Close();
                    }
                    else if (!pressed)
                    {
                        pressed = true;
                        ((CheckBox)form.Controls.Find("chkAutoFillShipId", true)[0]).Checked = true;
                        form.Controls.Find("txtStartShipNum", true)[0].Text = "EA123456785CN";
                        // Clicked after this tick returns, so the timer keeps ticking in the
                        // message box's loop.
                        Button print = (Button)form.Controls.Find("butPrint", true)[0];
                        form.BeginInvoke((MethodInvoker)print.PerformClick);
                    }
                    else if (forms.Count == 1)
                    {
                        // Once the print dialog is the only form left after pressing print, it is
                        // closed so that StartSetAndPrintOrder can return.
                        form.Close();
                    }
                }
            };
            timer.Start();
            // Blocks in the modal dialog until the timer closes it, then returns the ids of orders
            // that need editing; an empty list means every order could be printed.
            IList<int> needEdit = ObjectGetter.GetPresenter<IPrintPresenter>().StartSetAndPrintOrder(new List<int> { orderId });
            // Stopped once the dialog has returned, so the timer cannot close forms opened by
            // later tests.
            timer.Stop();

            Assert.Empty(needEdit);
            // The print control writes print-*.txt files beside the program. Only files written
            // since start are kept, and Single fails if this run wrote none or several.
            string printed = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CaiNiaoPrint"), "print-*.txt")
                .Where(f => File.GetLastWriteTime(f) >= start).Select(File.ReadAllText).Single();
            // Each printed field appears as ": " followed by its value.
            Assert.Contains(": 李买家", printed);
            Assert.Contains(": 世纪大道100号", printed);
            Assert.Contains(": 上海市浦东新区", printed);
            Assert.Contains(": T20150813001/纯棉T恤", printed);
            Assert.Contains(": 王店主", printed);
            Assert.Contains(": 浙江省杭州市西湖区文三路1号", printed);
            Dy_order saved = data.GetDyorder(orderId);
            // Printing sets State to 1, stores the waybill number and copies the default sender's
            // name into the order.
            Assert.Equal(1, saved.State);
            Assert.Equal("EA123456785CN", saved.Waybillid);
            Assert.Equal("王店主", saved.Sendername);
        }

        [Fact]
        public void OrdersForTheSameReceiverAreGroupedForOneWaybill()
        {
            // A1 and A3 share name, phone and address. A2 differs only in the name, so the name
            // must be part of the match for A2 to stay out of the group.
            data.InsertDyorder(new Dy_order { Receivername = "张三", Receivertel = "13700000000", Receiverarea = "北京市朝阳区", Receiveraddress = "建国路1号", Ordercode = "A1", State = 0, Modifytime = DateTime.Now });
            data.InsertDyorder(new Dy_order { Receivername = "李四", Receivertel = "13600000000", Receiverarea = "北京市朝阳区", Receiveraddress = "建国路1号", Ordercode = "A2", State = 0, Modifytime = DateTime.Now });
            data.InsertDyorder(new Dy_order { Receivername = "张三", Receivertel = "13700000000", Receiverarea = "北京市朝阳区", Receiveraddress = "建国路1号", Ordercode = "A3", State = 0, Modifytime = DateTime.Now });
            IList<Dy_order> all = data.GetDyOrderList();
            int zhang1 = all.Single(o => o.Ordercode == "A1").Id;
            int zhang2 = all.Single(o => o.Ordercode == "A3").Id;

            IList<Dy_order> same = null;
            IList<string> sameIds = null;
            // Every order is still returned; same receives the orders that share a receiver, and
            // sameIds one comma-joined id string per group.
            IList<Dy_order> orders = ObjectGetter.GetPresenter<IPrintPresenter>().GetDyOrderList(all.Select(o => o.Id).ToList(), ref same, ref sameIds);

            Assert.Equal(3, orders.Count);
            // One group, the ids of A1 and A3 joined by a comma.
            Assert.Equal(new[] { zhang1 + "," + zhang2 }, sameIds);
            Assert.Equal(new[] { "A1", "A3" }, same.Select(o => o.Ordercode));
        }

        /// <summary>
        /// 时间 lists the orders by the whole days since their time: 最近一周 leaves out an order of ten
        /// days ago, which 1个月 lists.
        /// </summary>
        [Fact]
        public void TheTimeChoiceListsTheOrdersOfItsDays()
        {
            // Three orders, modified 0, 2 and 10 days ago.
            foreach (int days in new[] { 0, 2, 10 })
            {
                data.InsertDyorder(new Dy_order { Ordercode = "D" + days, State = 0, Modifytime = DateTime.Now.AddDays(-days) });
            }

            // 1天 keeps only D0, 最近一周 adds D2, and 1个月 includes D10 as well.
            Assert.Equal(new[] { "D0" }, data.SelectDyorderList("", 0, "1天").Select(o => o.Ordercode));
            Assert.Equal(new[] { "D0", "D2" }, data.SelectDyorderList("", 0, "最近一周").Select(o => o.Ordercode));
            Assert.Equal(new[] { "D0", "D2", "D10" }, data.SelectDyorderList("", 0, "1个月").Select(o => o.Ordercode));
        }

        /// <summary>
        /// 导入快递单 with the stand-in's system settings (AppConfig/Print/*: the column names of the
        /// order file, stubs/VendorServer/data/basedata/Config.SysConfig.json): each row of the CSV
        /// becomes an order through the import and progress dialogs and the registered data presenter.
        /// </summary>
        [Fact]
        public void ACsvOfOrdersIsImportedByTheColumnNamesOfTheSettings()
        {
            // Climbs five folders from the output directory to the stubs settings file, so this
            // path depends on the depth of the build output.
            JArray settings = JArray.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "VendorServer", "data", "basedata", "Config.SysConfig.json")));
            // GetSysConfig looks up a row by group, section name and key (args 0 to 2) and falls
            // back to the default in args[3] when none matches. This fake has only that handler
            // and replaces the one from the constructor.
            ToolServer.ConfigData = Fake<IConfigData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetSysConfig", args => settings.Where(r => (string)r["Sectiongroup"] == (string)args[0] && (string)r["Sectionname"] == (string)args[1] && (string)r["Configkey"] == (string)args[2]).Select(r => (string)r["Configvalue"]).FirstOrDefault() ?? args[3] }
            });
            string csv = Path.Combine(folder, "orders.csv");
            // UTF8Encoding(true) writes a byte-order mark; the header names are the ones the
            // settings map to order fields.
            File.WriteAllLines(csv, new[] { "订单编号,收货人姓名,联系电话,收货地址,商品名称,数量", "T001,张三,13800000001,文三路1号,纯棉T恤,1", "T002,李四,13900000002,科技园2号,连衣裙,2" }, new UTF8Encoding(true));
            ImportDataView view = new ImportDataView();
            // The private filePath field is set by reflection so the dialog works on this file.
            typeof(ImportDataView).GetField("filePath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, csv);

            // A timer presses 确定, then 稍后打印 once every row is imported, and closes any message box.
            bool pressed = false;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Copied to a list, because clicks and closes change OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Both dialogs name their button simpleButton2. Forms without one give null,
                    // but those forms only reach the branch that closes them.
                    Button button = (Button)form.Controls.Find("simpleButton2", true).FirstOrDefault();
                    if (form is ImportDataView && !pressed)
                    {
                        pressed = true;
                        // BeginInvoke lets the tick return first. The click then opens the
                        // progress dialog modally, and the timer keeps ticking inside that
                        // dialog's loop.
                        form.BeginInvoke((MethodInvoker)button.PerformClick);
                    }
                    else if (form is ImportProgressView && button.Enabled)
                    {
                        // The button is enabled only once every row has been imported, so pressing
                        // it ends the import.
                        button.PerformClick();
                    }
                    else if (!(form is ImportDataView) && !(form is ImportProgressView))
                    {
                        form.Close();
                    }
                }
            };
            timer.Start();
            // Blocks until the timer's clicks have run the whole import.
            view.ShowDialog();
            timer.Stop();

            // _dr records how the dialog ended; OK means the import went through.
            Assert.Equal(DialogResult.OK, view._dr);
            // Each CSV column lands in the order field its header names; the quantities 1 and 2
            // become Productcount.
            Assert.Equal(new[] { "T001|张三|13800000001|文三路1号|纯棉T恤|1", "T002|李四|13900000002|科技园2号|连衣裙|2" },
                data.GetDyOrderList().OrderBy(o => o.Ordercode).Select(o => o.Ordercode + "|" + o.Receivername + "|" + o.Receivertel + "|" + o.Receiveraddress + "|" + o.Productname + "|" + o.Productcount));
        }

        /// <summary>
        /// A receiver pasted from the clipboard whose phone number is written with a dash and a
        /// space keeps all its digits.
        /// </summary>
        [Fact]
        public void APastedPhoneNumberWithDashesKeepsAllItsDigits()
        {
            Clipboard.SetText("张三,138-0000 0001,文三路1号");

            Dy_order order = Assert.Single(ObjectGetter.GetPresenter<IEntryPrintDataPresenter>().GetCopyContent());

            Assert.Equal("13800000001", order.Receivertel);
        }

        /// <summary>
        /// The last row of the order file leaves its order code empty: once every row is imported,
        /// 稍后打印 is enabled.
        /// </summary>
        [Fact]
        public void ARowWithoutAnOrderCodeStillLetsTheImportedOrdersBePrinted()
        {
            JArray settings = JArray.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "VendorServer", "data", "basedata", "Config.SysConfig.json")));
            ToolServer.ConfigData = Fake<IConfigData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetSysConfig", args => settings.Where(r => (string)r["Sectiongroup"] == (string)args[0] && (string)r["Sectionname"] == (string)args[1] && (string)r["Configkey"] == (string)args[2]).Select(r => (string)r["Configvalue"]).FirstOrDefault() ?? args[3] }
            });
            string csv = Path.Combine(folder, "orders.csv");
            // The third data row starts with an empty field, so its order code is empty.
            File.WriteAllLines(csv, new[] { "订单编号,收货人姓名,联系电话,收货地址,商品名称,数量", "T001,张三,13800000001,文三路1号,纯棉T恤,1", "T002,李四,13900000002,科技园2号,连衣裙,2", ",王五,13700000003,建国路3号,帽子,1" }, new UTF8Encoding(true));
            ImportDataView view = new ImportDataView();
            typeof(ImportDataView).GetField("filePath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, csv);

            // As above; after 10 s without 稍后打印 enabled the progress dialog is closed.
            bool pressed = false;
            bool printable = false;
            // Counts the ticks the progress dialog spends with its button disabled; 50 ticks of
            // 200 ms give the 10 s limit.
            int ticks = 0;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    Button button = (Button)form.Controls.Find("simpleButton2", true).FirstOrDefault();
                    if (form is ImportDataView && !pressed)
                    {
                        pressed = true;
                        form.BeginInvoke((MethodInvoker)button.PerformClick);
                    }
                    else if (form is ImportProgressView && (button.Enabled || ++ticks > 50))
                    {
                        // The button's state is recorded at the moment of closing: true if it
                        // became enabled, false if the 10 s ran out.
                        printable = button.Enabled;
                        form.Close();
                    }
                    else if (!(form is ImportDataView) && !(form is ImportProgressView))
                    {
                        form.Close();
                    }
                }
            };
            timer.Start();
            view.ShowDialog();
            timer.Stop();

            Assert.True(printable);
            // All three rows are stored, including the one without an order code.
            Assert.Equal(3, data.GetDyOrderList().Count);
        }

        /// <summary>
        /// 导入快递单 of an .xls whose orders have numeric codes, each with a row below that leaves the
        /// code out (a further item of the same order), the first after an empty row: each further
        /// item joins its own order.
        /// </summary>
        [Fact]
        public void AnXlsOfOrdersWithNumericCodesKeepsEachFurtherRowWithItsOwnOrder()
        {
            JArray settings = JArray.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "VendorServer", "data", "basedata", "Config.SysConfig.json")));
            ToolServer.ConfigData = Fake<IConfigData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetSysConfig", args => settings.Where(r => (string)r["Sectiongroup"] == (string)args[0] && (string)r["Sectionname"] == (string)args[1] && (string)r["Configkey"] == (string)args[2]).Select(r => (string)r["Configvalue"]).FirstOrDefault() ?? args[3] }
            });
            string xls = Path.Combine(folder, "orders.xls");
            // HSSFWorkbook writes the older binary .xls format.
            NPOI.HSSF.UserModel.HSSFWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet("Sheet1");
            // The rows are a header, order 1001, an empty row, a further item with only a product,
            // order 1002, its further item, and order 1003. The codes are ints so that they become
            // numeric cells.
            object[][] rows = { new object[] { "订单编号", "收货人姓名", "联系电话", "收货地址", "商品名称" }, new object[] { 1001, "张三", "13800000001", "文三路1号", "纯棉T恤" }, null, new object[] { null, null, null, null, "袜子" }, new object[] { 1002, "李四", "13900000002", "科技园2号", "连衣裙" }, new object[] { null, null, null, null, "帽子" }, new object[] { 1003, "王五", "13700000003", "建国路3号", "围巾" } };
            for (int r = 0; r < rows.Length; r++)
            {
                // A null row creates nothing, so sheet row 2 stays absent rather than empty.
                for (int c = 0; rows[r] != null && c < rows[r].Length; c++)
                {
                    // The row is created on its first cell and reused for the others.
                    NPOI.SS.UserModel.IRow row = sheet.GetRow(r) ?? sheet.CreateRow(r);
                    // Ints become numeric cells and strings text cells; null values create no
                    // cell, so the code column of a further item is missing.
                    if (rows[r][c] is int)
                    {
                        row.CreateCell(c).SetCellValue((int)rows[r][c]);
                    }
                    else if (rows[r][c] != null)
                    {
                        row.CreateCell(c).SetCellValue((string)rows[r][c]);
                    }
                }
            }
            // The using block closes the file before the dialog reads it.
            using (FileStream stream = File.Create(xls))
            {
                workbook.Write(stream);
            }
            ImportDataView view = new ImportDataView();
            typeof(ImportDataView).GetField("filePath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, xls);

            // As above; a failed import leaves the import dialog open alone, and it is closed.
            bool pressed = false;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                List<Form> forms = Application.OpenForms.Cast<Form>().ToList();
                foreach (Form form in forms)
                {
                    Button button = (Button)form.Controls.Find("simpleButton2", true).FirstOrDefault();
                    if (form is ImportDataView && !pressed)
                    {
                        pressed = true;
                        form.BeginInvoke((MethodInvoker)button.PerformClick);
                    }
                    else if (form is ImportProgressView && button.Enabled)
                    {
                        button.PerformClick();
                    }
                    else if (!(form is ImportProgressView) && (!(form is ImportDataView) || forms.Count == 1))
                    {
                        // Closes any other form, and also the import dialog once it is the only
                        // form left.
                        form.Close();
                    }
                }
            };
            timer.Start();
            view.ShowDialog();
            timer.Stop();

            Assert.Equal(DialogResult.OK, view._dr);
            // The product of each further row is added to the order above it, joined with "，".
            // Order 1001 gets 袜子 even though an empty row lies between them.
            Assert.Equal(new[] { "1001|张三|纯棉T恤，袜子", "1002|李四|连衣裙，帽子", "1003|王五|围巾" },
                data.GetDyOrderList().OrderBy(o => o.Ordercode).Select(o => o.Ordercode + "|" + o.Receivername + "|" + o.Productname));
        }
    }
}
