/*
 * Drives the training tool through its registered presenters, with a minimal host view in place of
 * the shell's tab. Both tests register the same three modules and initialise the tool presenter
 * with the host. They then check which views the presenters added to the host's Controls.
 */
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.Training.Common;
using Renrafen.Tool.Training.IPresenter;
using Renrafen.Tool.Training.IView;
using Renrafen.Tool.Training.Register;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// Training (046, 063, 133, 193, 194): the tool that opens the training page.
    /// </summary>
    public class TrainingTests
    {
        /// <summary>
        /// Does no work of its own: the presenters only use it to receive their views and to supply
        /// Code and Caption.
        /// </summary>
        private class TrainingHost : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
            {
                // The host asks for no base data, so the list the test checks comes from the
                // presenter's OnInitialTool.
                needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            }

            public override void OpenTool()
            {
            }

            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
            {
                cancelClose = false;
            }
        }

        /// <summary>
        /// The job: the shell initialises and opens the tool through its registered IToolPresenter,
        /// which puts the training page into the tool's tab.
        /// </summary>
        [Fact]
        public void OpeningTheToolShowsTheTrainingPageInItsTab()
        {
            ObjectGetter.Initial(new IRegisterBase[] { new PresenterRegister(), new ServiceRegister(), new ViewRegister() });
            using (TrainingHost host = new TrainingHost())
            {
                host.Code = "Tool_TrainingTest";
                host.Caption = "视频教程";
                IToolPresenter tool = ObjectGetter.GetPresenter<IToolPresenter>();

                IList<ToolBaseDataTypeEnum> baseData;
                // Must come before OnOpenTool, because it hands the host to the presenter and sets
                // the static CommonData.ToolCode from host.Code.
                tool.OnInitialTool(out baseData, host);
                tool.OnOpenTool();

                // CommonData.ToolCode is static, so this value outlives the test.
                Assert.Equal("Tool_TrainingTest", CommonData.ToolCode);
                Assert.Equal(new[] { ToolBaseDataTypeEnum.BaseTrans }, baseData.ToArray());
                Assert.Single(host.Controls.OfType<IChooseItemView>());
            }
        }

        /// <summary>
        /// The rule of the steps: "下一步" on the warning page always leads to the training page.
        /// </summary>
        [Fact]
        public void NextOnTheWarningPageLeadsToTheTrainingPage()
        {
            ObjectGetter.Initial(new IRegisterBase[] { new PresenterRegister(), new ServiceRegister(), new ViewRegister() });
            using (TrainingHost host = new TrainingHost())
            {
                host.Code = "Tool_TrainingTest";
                IList<ToolBaseDataTypeEnum> baseData;
                ObjectGetter.GetPresenter<IToolPresenter>().OnInitialTool(out baseData, host);
                IWarningInfoPresenter warning = ObjectGetter.GetPresenter<IWarningInfoPresenter>();
                // Start puts exactly one warning page into the host.
                warning.Start();
                Assert.Single(host.Controls.OfType<IWarningInfoView>());

                // The check after this only shows that a choose page was added, not whether the
                // warning page was removed.
                warning.OnNext();

                Assert.Single(host.Controls.OfType<IChooseItemView>());
            }
        }
    }
}
