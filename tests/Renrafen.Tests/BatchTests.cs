/*
 * Tests the batch editor's rules through its own services and dialogs. The preview tests build a
 * view entity over a few source items, call GetPreviewResult or the description helpers, and check
 * each edited value, each edit state and the error text. The database tests point ToolCode at a
 * new SQLite file from NewToolDb, insert rows with Session, run a service that is given the same
 * ToolCode, and read the rows back. The dialog tests register the editor's parts with ObjectGetter
 * and run through Answering, whose timer answers message boxes and drives the target dialog once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.Batch.Dao;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.Register;
using Renrafen.Tool.ComModule.Batch.Service;
using Renrafen.Tool.ComModule.Batch.View;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// The edit rules of the batch editor (089 ComModule.Batch), through its own services: each
    /// batch holds one item whose new value the service must refuse.
    /// </summary>
    public class BatchTests
    {
        private static BatchItemViewEntity Item(int id, string currentValue)
        {
            // A source row named after its id, e.g. Item(2, "25.50") gives ItemName "item2" with
            // current value "25.50".
            return new BatchItemViewEntity { ItemId = id, ItemName = "item" + id, CurrentValue = currentValue };
        }

        private static IList<BatchItemViewEntity> PricePreview(PriceTaobaoViewEntity.OperationTypeEnum operation, string operand)
        {
            // A formula preview rounded to the fen over the prices 10, 25.50 and 99999999. Plus 5
            // gives 15, 30.5 and 100000004, and ×1.1 gives 11, 28.05 and 109999998.9, so the third
            // is always past the limit.
            PriceTaobaoViewEntity viewEntity = new PriceTaobaoViewEntity
            {
                ChangeType = PriceTaobaoViewEntity.ChangeTypeEnum.Formula,
                OperationType = operation,
                OperationNum = operand,
                RoundType = PriceTaobaoViewEntity.RoundTypeEnum.Fen,
                SourceViewEntityList = new List<BatchItemViewEntity> { Item(1, "10"), Item(2, "25.50"), Item(3, "99999999") }
            };
            IList<BatchItemViewEntity> result;
            string error;
            new PriceTaobaoService(null).GetPreviewResult(viewEntity, out result, out error);
            // Asserted here so both price tests check the range message that the third item
            // raises.
            Assert.Equal("输入价格错误，价格必须是0.01至100,000,000.00元", error);
            return result;
        }

        [Fact]
        public void PriceRiseByAmount_AddsToEachPrice_AndRefusesOneOverTheLimit()
        {
            IList<BatchItemViewEntity> result = PricePreview(PriceTaobaoViewEntity.OperationTypeEnum.Plus, "5");

            // Only the first two values are compared, parsed as decimals so that "15" and "15.00"
            // both match.
            Assert.Equal(new[] { 15m, 30.5m }, result.Take(2).Select(r => decimal.Parse(r.EditedValue)).ToArray());
            Assert.Equal(new[] { EditStateEnum.Success, EditStateEnum.Success, EditStateEnum.Fail }, result.Select(r => r.EditState).ToArray());
        }

        [Fact]
        public void PriceRiseByPercent_MultipliesEachPrice_AndRefusesOneOverTheLimit()
        {
            IList<BatchItemViewEntity> result = PricePreview(PriceTaobaoViewEntity.OperationTypeEnum.Multiple, "1.1");

            Assert.Equal(new[] { 11m, 28.05m }, result.Take(2).Select(r => decimal.Parse(r.EditedValue)).ToArray());
            Assert.Equal(new[] { EditStateEnum.Success, EditStateEnum.Success, EditStateEnum.Fail }, result.Select(r => r.EditState).ToArray());
        }

        [Fact]
        public void NameFindReplace_ReplacesInEachName_AndRefusesOneOver60Bytes()
        {
            // The third name is "old " plus 55 x's, 59 bytes; replacing "old" with "vintage" adds
            // 4, giving 63 bytes, over the 60-byte limit. "Plain cap" has no "old" and stays
            // unchanged.
            NameTaobaoViewEntity viewEntity = new NameTaobaoViewEntity
            {
                ChangeType = NameTaobaoViewEntity.ChangeTypeEnum.FindAndReplace,
                FindText = "old",
                ReplaceText = "vintage",
                SourceViewEntityList = new List<BatchItemViewEntity>
                {
                    Item(1, "Red old shirt"), Item(2, "Plain cap"), Item(3, "old " + new string('x', 55))
                }
            };
            IList<BatchItemViewEntity> result;
            string error;
            new NameTaobaoService(null).GetPreviewResult(viewEntity, out result, out error);

            Assert.Equal("Red vintage shirt", result[0].EditedValue);
            Assert.Equal("Plain cap", result[1].EditedValue);
            Assert.Equal(new[] { EditStateEnum.Success, EditStateEnum.Success, EditStateEnum.Fail }, result.Select(r => r.EditState).ToArray());
            Assert.Equal("淘宝商品名称不能大于60个字节，一个汉字为两个字节", error);
        }

        [Fact]
        public void DescriptionHeadAndFoot_AreAddedToEach_AndTheCheckRefusesOneTooLong()
        {
            DescriptionTaobaoService service = new DescriptionTaobaoService(null);
            IList<DescriptionViewEntity> list = new List<DescriptionViewEntity>
            {
                new DescriptionViewEntity { ItemId = 1, CurrentContent = "<p>cotton</p>" },
                new DescriptionViewEntity { ItemId = 2, CurrentContent = "<p>" + new string('a', 50000) + "</p>" }
            };

            list = service.ExeAddHeadFood(list, "<p>NEW</p>", "<p>Free shipping</p>");

            // The head goes before the current content and the foot after it.
            Assert.Equal("<p>NEW</p><p>cotton</p><p>Free shipping</p>", list[0].EditedContent);
            // An empty string is the check's answer for content it accepts.
            Assert.Equal(string.Empty, service.CheckSpContent(list[0].EditedContent));
            Assert.Equal("商品描述最多50000个字节", service.CheckSpContent(list[1].EditedContent));
        }

        private const string ToolCode = "BATCHTEST";

        /// <summary>A new tool database (the Session gives a new file the base schema).</summary>
        private static string NewToolDb()
        {
            // A new file name for each call, so tests share no rows; SetDdConnString maps ToolCode
            // to it for the services given that code.
            string db = Path.Combine(Path.GetTempPath(), "batch-" + Guid.NewGuid().ToString("N") + ".db");
            ToolServer.SetDdConnString(ToolCode, db);
            return db;
        }

        [Fact]
        public void PaipaiCodeReplaceAll_IsSavedForGood()
        {
            string db = NewToolDb();
            // Insert hands back the row with its Id set, which the service then looks up.
            Sp_item item = new Session(DbTypeEnum.Sqlite, db).Insert(new Sp_item { Name = "cap", Code = "A-01" });
            CodePaipaiService service = new CodePaipaiService(new CodePaipaiDao()) { ToolCode = ToolCode };

            service.SaveChange(new CodePaipaiViewEntity
            {
                ChangeType = CodePaipaiViewEntity.CodeChangeTypeEnum.ReplaceAll,
                NewCode = "B-01",
                SourceViewEntityList = service.GetSourceViewEntityList(new List<int> { item.Id })
            });

            // Read through a connection of another thread: it sees only committed rows.
            Assert.Equal("B-01", Task.Run(() => new Session(DbTypeEnum.Sqlite, db).GetEntityByKey<Sp_item>(item.Id).Code).Result);
        }

        [Fact]
        public void AlibabaTierPrices_KeepTheirQuantities_AndMoveSkuPricesByTheFirstTier()
        {
            Session session = new Session(DbTypeEnum.Sqlite, NewToolDb());
            Sp_item item = session.Insert(new Sp_item { Name = "cap", Price = 5m });
            // Tier prices are quantity:price pairs joined by a backquote; each SKU carries its own
            // price and retail price.
            session.Insert(new Sp_alibabaItem
            {
                Itemid = item.Id,
                Priceranges = "10:5`50:4",
                Skuarray = "[{\"price\":\"5\",\"retailPrice\":\"8\"},{\"price\":\"6\",\"retailPrice\":\"9\"}]"
            });
            IsAlibabaService service = new IsAlibabaService(new IsAlibabaDao()) { ToolCode = ToolCode };
            IList<AlibabaViewEntity> list = service.GetAlibabaPriceViewEntityList(new List<int> { item.Id });
            // The first tier moves from 5 to 4.5, a step of -0.5, so the SKU prices 5 and 6 are
            // expected to become 4.5 and 5.5 while the retail prices and tier quantities stay.
            list[0].NeedEditEntityList[0].EditedValue = "4.5";
            list[0].NeedEditEntityList[1].EditedValue = "3.5";

            string error;
            service.SavePriceResult(list, out error);

            // Read back by item id; the item has exactly one alibaba row.
            Sp_alibabaItem saved = session.GetEntityListByWhere<Sp_alibabaItem>("itemId={0}", item.Id)[0];
            Assert.Equal("10:4.5`50:3.5", saved.Priceranges);
            Assert.Equal("[{\"price\":\"4.5\",\"retailPrice\":\"8\"},{\"price\":\"5.5\",\"retailPrice\":\"9\"}]", saved.Skuarray);
        }

        [Fact]
        public void NameOptimisation_OfATitleThatIsItsOnlyCategoryTerm_Finishes()
        {
            Session session = new Session(DbTypeEnum.Sqlite, NewToolDb());
            Sp_item item = session.Insert(new Sp_item { Name = "连衣裙" });
            session.Insert(new Sp_sysSort { Itemid = item.Id, Syssortname = "连衣裙" });
            TheNameTaobaoService service = new TheNameTaobaoService(new TheNameTaobaoDao()) { ToolCode = ToolCode };

            // Run on another task and awaited for at most 30 seconds, so an optimisation that
            // never ends fails the test instead of hanging it.
            Task<IList<BatchItemViewEntity>> run = Task.Run(() => service.OptimizationName(new List<int> { item.Id }));

            Assert.True(run.Wait(TimeSpan.FromSeconds(30)), "the name optimisation did not finish");
            // One id in gives one row out, and a title that is only its category term keeps its
            // value.
            Assert.Equal("连衣裙", run.Result.Single().EditedValue);
        }

        /// <summary>
        /// With the batch editor's parts registered, runs open while a timer answers every message box
        /// with answer, and acts once on the dialog T.
        /// </summary>
        private static void Answering<T>(DialogResult answer, Action<T> act, Action open) where T : Form
        {
            // Keeps act to a single run even though the dialog stays open across later ticks.
            bool acted = false;
            // Registers the daos, services, presenters and views, so ObjectGetter can build the
            // presenter and view that open asks for.
            ObjectGetter.Initial(new IRegisterBase[] { new DaoRegister(), new ServiceRegister(), new PrenterRegister(), new ViewRegister() });
            // A WinForms timer ticks through the message loop, which keeps running inside the
            // modal dialogs that open shows; it is disposed once open returns.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Copied to a list first, because answering a box closes it and so changes
                    // OpenForms.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!(form is T))
                        {
                            if (form.Modal)
                            {
                                // Setting DialogResult on a modal form closes it with that answer,
                                // such as the confirmation shown after saving.
                                form.DialogResult = answer;
                            }
                        }
                        else if (!acted)
                        {
                            acted = true;
                            // after this tick: the timer does not tick again inside its own tick
                            form.BeginInvoke(new Action(() => act((T)form)));
                        }
                    }
                };
                timer.Start();
                // Runs on the test's thread and returns only when the modal dialogs have closed.
                open();
            }
        }

        [Fact]
        public void SellPointBatchSave_FromTheTaobaoMenu_EndsWithTheSellPointEditType()
        {
            Session session = new Session(DbTypeEnum.Sqlite, NewToolDb());
            Sp_item item = session.Insert(new Sp_item { Name = "cap", SellPoint = "soft" });
            List<BatchEditTypeEnum> ended = new List<BatchEditTypeEnum>();

            // 批量修改 → 卖点 → 全部更换为 "cotton" → 保存 → OK
            using (Form page = new Form())
            {
                // Picks "replace all" with "cotton" and saves; the OK answer to the message boxes
                // lets the save finish.
                Answering<SellPointTaobaoView>(DialogResult.OK, view =>
                {
                    ((RadioButton)view.Controls.Find("rdoReplaceAll", true)[0]).Checked = true;
                    view.Controls.Find("txtReplaceAll", true)[0].Text = "cotton";
                    ((Button)view.Controls.Find("btnSave", true)[0]).PerformClick();
                }, () =>
                {
                    // as the upload result page wires it
                    IBatchEditPresenter batchEdit = ObjectGetter.GetPresenter<IBatchEditPresenter>();
                    // Points the presenter's database at the file made above.
                    batchEdit.ToolCode = ToolCode;
                    batchEdit.InitializeView((int)SysEnum.Batch_Taobao, new List<int> { (int)BatchEditTypeEnum.BatchSellEdit_SellPoint_Taobao });
                    // The presenter asks this handler for the selected items when the edit starts.
                    batchEdit.GetSelectedItemIdList += () => new List<int> { item.Id };
                    // Each finished save reports its edit type here; exactly one is expected.
                    batchEdit.SaveEnd += ended.Add;
                    // The drop-down is put on a shown form so its menu items can be clicked.
                    page.Controls.Add(new ToolStrip(new ToolStripItem[] { batchEdit.BatchEditView }));
                    page.Show();
                    batchEdit.BatchEditView.PerformClick();
                    // Opens the sell-point dialog, which is modal, so this call returns only after
                    // the dialog has closed.
                    batchEdit.BatchEditView.DropDownItems["tsMentEditSellPoint"].PerformClick();
                });
            }

            // Read after the dialog has closed, so the saved value is in the file.
            Assert.Equal("cotton", session.GetEntityByKey<Sp_item>(item.Id).SellPoint);
            Assert.Equal(BatchEditTypeEnum.BatchSellEdit_SellPoint_Taobao, Assert.Single(ended));
        }

        [Fact]
        public void RenameDialog_WhoseConfirmationIsCancelled_StaysOpenAndSavesNothing()
        {
            Session session = new Session(DbTypeEnum.Sqlite, NewToolDb());
            Sp_item item = session.Insert(new Sp_item { Name = "cap" });
            session.Insert(new Sp_sysSort { Itemid = item.Id, Syssortname = "连衣裙" });
            // Starts as Abort, so a None at the end shows it was read from the dialog.
            DialogResult afterSave = DialogResult.Abort;

            // 保存 → the confirmation answered Cancel; then 取消
            Answering<TheNameTaobaoView>(DialogResult.Cancel, view =>
            {
                ((Button)view.Controls.Find("btnSave", true)[0]).PerformClick();
                // Still None after saving: the cancelled confirmation left the dialog open.
                afterSave = view.DialogResult;
                ((Button)view.Controls.Find("btnCancel", true)[0]).PerformClick();
            }, () =>
            {
                ITheNameTaobaoPresenter presenter = ObjectGetter.GetPresenter<ITheNameTaobaoPresenter>();
                presenter.ToolCode = ToolCode;
                // Opens the rename dialog for the one item; Start returns after the dialog closes
                // through 取消.
                presenter.Start(new List<int> { item.Id }, (int)SysEnum.Batch_Taobao);
            });

            Assert.Equal(DialogResult.None, afterSave);
            // The name is unchanged because the save was never confirmed.
            Assert.Equal("cap", session.GetEntityByKey<Sp_item>(item.Id).Name);
        }
    }
}
