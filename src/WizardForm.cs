using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Wizard.Common;
using Wizard.Frames;
using Wizard.Models;
using System.Xml.Xsl;

namespace Wizard
{
    /// <summary>
    /// 事件代理
    /// </summary>
    /// <param name="proxyType">类型</param>
    public delegate void DeliverHandler(ProxyType proxyType);

    /// <summary>
    /// The new-project wizard. Page one takes the project, code type, device, chip and program
    /// mode; page two takes the template and its options. Finish writes the project files.
    /// </summary>
    public partial class WizardForm : Form
    {
        /// <summary>
        /// Raised by Back and Cancel; the form answers it in WizardForm_Deliver.
        /// </summary>
        public event DeliverHandler Deliver;

        /// <summary>
        /// The options collected for the project.
        /// </summary>
        private Argument args = new Argument();

        /// <summary>
        /// The device and chip catalogue.
        /// </summary>
        private XmlHelper xmlHelper = new XmlHelper();

        public WizardForm()
        {
            InitializeComponent();
            this.Deliver += new DeliverHandler(this.WizardForm_Deliver);

            Fill(this.comboBoxDevice, xmlHelper.GetDevices());
            this.listBoxFrame.SelectedIndex = 0;
            ShowPage(true);
        }

        /// <summary>
        /// Creates the folder Location\Project, which the generators require, and runs the
        /// template whose class name is in Frame.
        /// </summary>
        /// <param name="args">the options collected for the project</param>
        public static void GeneratorProject(Argument args)
        {
            Directory.CreateDirectory(args.Location + "\\" + args.Project);

            switch (args.Frame)
            {
                case "Frame0":
                    new Frame0(args).GeneratorCode();
                    break;
                case "Frame1":
                    new Frame1(args).GeneratorCode();
                    break;
                case "Frame2":
                    new Frame2(args).GeneratorCode();
                    break;
                case "Frame3":
                    new Frame3(args).GeneratorCode();
                    break;
                case "Frame4":
                    new Frame4(args).GeneratorCode();
                    break;
                case "Frame5":
                    new Frame5(args).GeneratorCode();
                    break;
                case "Frame6":
                    new Frame6(args).GeneratorCode();
                    break;
                case "Frame7":
                    new Frame7(args).GeneratorCode();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shows page one or page two and enables the buttons that fit it.
        /// </summary>
        /// <param name="first">true for page one</param>
        private void ShowPage(bool first)
        {
            this.panelPage1.Visible = first;
            this.panelPage2.Visible = !first;
            this.buttonBack.Enabled = !first;
            this.buttonNext.Enabled = first;
            this.buttonFinish.Enabled = !first;
        }

        /// <summary>
        /// Replaces the combo's items and selects the first one, if any.
        /// </summary>
        /// <param name="comboBox">the combo to fill</param>
        /// <param name="items">its new items</param>
        private static void Fill(ComboBox comboBox, List<string> items)
        {
            comboBox.Items.Clear();
            comboBox.Items.AddRange(items.ToArray());
            if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Back shows the previous page, Close closes the window, Null does nothing.
        /// </summary>
        /// <param name="proxyType">类型</param>
        private void WizardForm_Deliver(ProxyType proxyType)
        {
            switch (proxyType)
            {
                case ProxyType.Back:
                    ShowPage(true);
                    break;
                case ProxyType.Close:
                    this.Close();
                    break;
                default:
                    break;
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.textBoxLocation.Text = this.folderBrowserDialog.SelectedPath;
            }
        }

        private void comboBoxDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill(this.comboBoxChip, xmlHelper.GetChips(this.comboBoxDevice.Text));
        }

        /// <summary>
        /// Reads the chip's FPPA count and offers its program modes, which apply only above two
        /// FPPAs.
        /// </summary>
        private void comboBoxChip_SelectedIndexChanged(object sender, EventArgs e)
        {
            args.FppaCount = xmlHelper.GetPMode(this.comboBoxDevice.Text, this.comboBoxChip.Text);
            this.labelFppaCount.Text = args.FppaCount.ToString();

            Fill(this.comboBoxPMode, PMode.GetPMode(args.FppaCount));
            this.comboBoxPMode.Enabled = args.FppaCount > 2;
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            ShowPage(false);
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            this.Deliver(ProxyType.Back);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Deliver(ProxyType.Close);
        }

        /// <summary>
        /// Fills the Argument from both pages, refuses an empty project name or location, else
        /// writes the project and closes the window.
        /// </summary>
        private void buttonFinish_Click(object sender, EventArgs e)
        {
            args.Project = this.textBoxProject.Text;
            args.Location = this.textBoxLocation.Text;
            args.CodeType = this.radioButtonMiniC.Checked ? CodeType.MiniC : CodeType.Asm;
            args.Device = this.comboBoxDevice.Text;
            args.Chip = this.comboBoxChip.Text;
            args.FppaIndex = this.comboBoxPMode.SelectedIndex;
            args.Frame = "Frame" + this.listBoxFrame.SelectedIndex;
            args.SysClock = this.textBoxSysClock.Text;
            args.WatchDog = this.checkBoxWatchDog.Checked;
            args.Pa5Reset = this.checkBoxPa5Reset.Checked;

            if (String.IsNullOrEmpty(args.Project) || String.IsNullOrEmpty(args.Location))
            {
                this.labelMessage.Text = "Please enter the project name and its location.";
                return;
            }

            GeneratorProject(args);
            this.Close();
        }
    }
}
