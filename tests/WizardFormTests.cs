/*
 * Drives WizardForm in two ways and checks the project files it writes under location/Demo. Some
 * tests click through its controls, which are looked up by name. Others call the static
 * GeneratorProject with a hand-built Argument. xUnit builds a new instance for each test, so each
 * test gets its own empty temp folder, created in the constructor and removed with its contents in
 * Dispose.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Wizard.Common;
using Wizard.Models;
using Xunit;

// The external catalogue test adds a file that every XmlHelper call sees, and the forms share
// one display, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Wizard.Tests
{
    public class WizardFormTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, which keeps the folder name unique
        /// for each test.
        /// </summary>
        private readonly string location = Path.Combine(Path.GetTempPath(), "wizard-" + Guid.NewGuid().ToString("N"));

        public WizardFormTests()
        {
            Directory.CreateDirectory(location);
        }

        public void Dispose()
        {
            Directory.Delete(location, true);
        }

        /// <summary>
        /// Passing true searches nested panels too. A wrong name fails with an index error and a
        /// wrong control type fails with a cast error.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Every generated file lands in a subfolder named after the project, so Read is fixed to
        /// "Demo".
        /// </summary>
        private static string Read(string location, string file)
        {
            return File.ReadAllText(Path.Combine(location, "Demo", file));
        }

        /// <summary>
        /// A baseline single-FPPA Mini-C project with both options on; individual tests overwrite
        /// the fields they vary.
        /// </summary>
        private Argument NewArgument(string frame, CodeType codeType)
        {
            return new Argument
            {
                Project = "Demo",
                Location = location,
                CodeType = codeType,
                Device = "DeviceB",
                Chip = "ChipB4",
                FppaCount = 1,
                Frame = frame,
                SysClock = "4000000",
                WatchDog = true,
                Pa5Reset = true,
            };
        }

        /// <summary>
        /// Picking ChipB8, which the catalogue lists with 8 FPPAs, enables the mode list with 32
        /// entries. Mode index 5 then shows up as Program_Mode EQU 5. The C file gains routines up
        /// to FPPA7, and the typed clock replaces the 4000000 default.
        /// </summary>
        [Fact]
        public void BothPagesAndFinishWriteTheProject()
        {
            WizardForm form = new WizardForm();
            form.Show();
            Find<TextBox>(form, "textBoxProject").Text = "Demo";
            Find<TextBox>(form, "textBoxLocation").Text = location;
            Find<RadioButton>(form, "radioButtonMiniC").Checked = true;
            Find<ComboBox>(form, "comboBoxDevice").SelectedItem = "DeviceB";
            Find<ComboBox>(form, "comboBoxChip").SelectedItem = "ChipB8";
            ComboBox pmode = Find<ComboBox>(form, "comboBoxPMode");
            Assert.True(pmode.Enabled);
            Assert.Equal(32, pmode.Items.Count);
            pmode.SelectedIndex = 5;
            Find<Button>(form, "buttonNext").PerformClick();
            Find<ListBox>(form, "listBoxFrame").SelectedIndex = 0;
            Find<TextBox>(form, "textBoxSysClock").Text = "8000000";
            Find<Button>(form, "buttonFinish").PerformClick();

            // A successful Finish closes and disposes the form.
            Assert.True(form.IsDisposed);
            Assert.Contains("void\tFPPA7 (void)", Read(location, "Demo.C"));
            Assert.Contains(".CHIP\tChipB8", Read(location, "Demo.PRE"));
            Assert.Contains("~Demo.C", Read(location, "Demo.PRJ"));
            string externH = Read(location, "extern.h");
            Assert.Contains("System_Clock\tEQU\t8000000", externH);
            Assert.Contains("Program_Mode\tEQU\t5", externH);
        }

        [Fact]
        public void FinishRefusesAnEmptyProjectName()
        {
            WizardForm form = new WizardForm();
            form.Show();
            Find<TextBox>(form, "textBoxLocation").Text = location;
            Find<Button>(form, "buttonNext").PerformClick();
            Find<Button>(form, "buttonFinish").PerformClick();

            Assert.False(form.IsDisposed);
            Assert.NotEqual("", Find<Label>(form, "labelMessage").Text);
            // An empty folder proves that validation runs before anything is created, not even the
            // Demo subfolder.
            Assert.Empty(Directory.GetFileSystemEntries(location));
            // Closing a form opened with Show disposes it, so it does not outlive the test.
            form.Close();
        }

        [Fact]
        public void BackShowsPageOneAndCancelCloses()
        {
            WizardForm form = new WizardForm();
            form.Show();
            Find<Button>(form, "buttonNext").PerformClick();
            Assert.False(Find<Panel>(form, "panelPage1").Visible);
            Find<Button>(form, "buttonBack").PerformClick();
            Assert.True(Find<Panel>(form, "panelPage1").Visible);
            Assert.False(Find<Panel>(form, "panelPage2").Visible);
            Find<Button>(form, "buttonCancel").PerformClick();
            Assert.True(form.IsDisposed);
        }

        /// <summary>
        /// Each template is checked by a line that only it should produce. Frame0 in assembly
        /// writes a .ASM file instead of .C, and every case still gets extern.h.
        /// </summary>
        [Theory]
        [InlineData("Frame0", CodeType.Asm, "Demo.ASM", "FPPA0:")]
        [InlineData("Frame1", CodeType.MiniC, "Demo.C", "#elseif\tHz_1S == 1")]
        [InlineData("Frame2", CodeType.MiniC, "Demo.C", "\t.ADJUST_IC\tSYSCLK=IHRC/2, IHRC=16MHz")]
        [InlineData("Frame3", CodeType.MiniC, "Demo.C", "\t$ EOSCR\tEnable, 4MHz;")]
        [InlineData("Frame4", CodeType.MiniC, "Demo.C", "\t$ eoscr\tEnable, 16MHz;")]
        [InlineData("Frame5", CodeType.MiniC, "Demo.C", "2^14 / 32768 = 0.5S")]
        [InlineData("Frame6", CodeType.MiniC, "Demo.C", "\nBYTE\tAdj_32K_Flag;")]
        [InlineData("Frame7", CodeType.MiniC, "Demo.C", "\tBIT\tp_Key_In\t:\tPA.0;")]
        public void EachTemplateWritesItsOwnCode(string frame, CodeType codeType, string file, string line)
        {
            WizardForm.GeneratorProject(NewArgument(frame, codeType));

            Assert.Contains(line, Read(location, file));
            Assert.True(File.Exists(Path.Combine(location, "Demo", "extern.h")));
        }

        [Fact]
        public void Frame6InterruptAdvancesSecondSoTheStartupWaitEnds()
        {
            WizardForm.GeneratorProject(NewArgument("Frame6", CodeType.MiniC));

            string code = Read(location, "Demo.C");
            // Searching from the interrupt routine onward means the increment must sit inside the
            // interrupt. If that routine is missing, IndexOf returns -1 and Substring throws,
            // failing the test.
            Assert.Contains("\t\tif (ZF)\tSecond++;", code.Substring(code.IndexOf("void\tInterrupt")));
        }

        /// <summary>
        /// The last two bits of clkmd follow WatchDog and then Pa5Reset. For example, true and
        /// false give _1_1_0, false and true give _1_0_1, and both give _1_1_1 in Frame3 as in
        /// Frame5.
        /// </summary>
        [Theory]
        [InlineData("Frame5", true, false, "    clkmd   =   0B101_00_1_1_0;")]
        [InlineData("Frame5", false, true, "    clkmd   =   0B101_00_1_0_1;")]
        [InlineData("Frame3", true, true, "    clkmd   =   0B101_00_1_1_1;")]
        public void WatchDogAndResetSetTheirClkmdBits(string frame, bool watchDog, bool pa5Reset, string line)
        {
            Argument args = NewArgument(frame, CodeType.MiniC);
            args.WatchDog = watchDog;
            args.Pa5Reset = pa5Reset;
            WizardForm.GeneratorProject(args);

            Assert.Contains(line, Read(location, "Demo.C"));
        }

        /// <summary>
        /// Two FPPAs offer just one mode, so neither extern.h nor the C file should mention program
        /// mode. This matches the page-one hint that it applies only above two FPPAs.
        /// </summary>
        [Fact]
        public void ProgramModeIsWrittenOnlyAboveTwoFppas()
        {
            Argument args = NewArgument("Frame0", CodeType.MiniC);
            args.FppaCount = 2;
            args.FppaIndex = 0;
            WizardForm.GeneratorProject(args);

            Assert.DoesNotContain("Program_Mode", Read(location, "extern.h"));
            Assert.DoesNotContain("pmode", Read(location, "Demo.C"));
        }
    }
}
