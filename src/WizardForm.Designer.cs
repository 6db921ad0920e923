namespace Wizard
{
    partial class WizardForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelPage1 = new System.Windows.Forms.Panel();
            this.labelProject = new System.Windows.Forms.Label();
            this.textBoxProject = new System.Windows.Forms.TextBox();
            this.labelLocation = new System.Windows.Forms.Label();
            this.textBoxLocation = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.labelCodeType = new System.Windows.Forms.Label();
            this.radioButtonMiniC = new System.Windows.Forms.RadioButton();
            this.radioButtonAsm = new System.Windows.Forms.RadioButton();
            this.labelDevice = new System.Windows.Forms.Label();
            this.comboBoxDevice = new System.Windows.Forms.ComboBox();
            this.labelChip = new System.Windows.Forms.Label();
            this.comboBoxChip = new System.Windows.Forms.ComboBox();
            this.labelFppa = new System.Windows.Forms.Label();
            this.labelFppaCount = new System.Windows.Forms.Label();
            this.labelPMode = new System.Windows.Forms.Label();
            this.comboBoxPMode = new System.Windows.Forms.ComboBox();
            this.pictureBoxQuestion = new System.Windows.Forms.PictureBox();
            this.labelHint = new System.Windows.Forms.Label();
            this.panelPage2 = new System.Windows.Forms.Panel();
            this.labelFrame = new System.Windows.Forms.Label();
            this.listBoxFrame = new System.Windows.Forms.ListBox();
            this.labelSysClock = new System.Windows.Forms.Label();
            this.textBoxSysClock = new System.Windows.Forms.TextBox();
            this.checkBoxWatchDog = new System.Windows.Forms.CheckBox();
            this.checkBoxPa5Reset = new System.Windows.Forms.CheckBox();
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonFinish = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.panelPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQuestion)).BeginInit();
            this.panelPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPage1
            // 
            this.panelPage1.Controls.Add(this.labelProject);
            this.panelPage1.Controls.Add(this.textBoxProject);
            this.panelPage1.Controls.Add(this.labelLocation);
            this.panelPage1.Controls.Add(this.textBoxLocation);
            this.panelPage1.Controls.Add(this.buttonBrowse);
            this.panelPage1.Controls.Add(this.labelCodeType);
            this.panelPage1.Controls.Add(this.radioButtonMiniC);
            this.panelPage1.Controls.Add(this.radioButtonAsm);
            this.panelPage1.Controls.Add(this.labelDevice);
            this.panelPage1.Controls.Add(this.comboBoxDevice);
            this.panelPage1.Controls.Add(this.labelChip);
            this.panelPage1.Controls.Add(this.comboBoxChip);
            this.panelPage1.Controls.Add(this.labelFppa);
            this.panelPage1.Controls.Add(this.labelFppaCount);
            this.panelPage1.Controls.Add(this.labelPMode);
            this.panelPage1.Controls.Add(this.comboBoxPMode);
            this.panelPage1.Controls.Add(this.pictureBoxQuestion);
            this.panelPage1.Controls.Add(this.labelHint);
            this.panelPage1.Location = new System.Drawing.Point(12, 12);
            this.panelPage1.Name = "panelPage1";
            this.panelPage1.Size = new System.Drawing.Size(480, 260);
            this.panelPage1.TabIndex = 0;
            // 
            // labelProject
            // 
            this.labelProject.AutoSize = true;
            this.labelProject.Location = new System.Drawing.Point(10, 15);
            this.labelProject.Name = "labelProject";
            this.labelProject.Size = new System.Drawing.Size(71, 13);
            this.labelProject.TabIndex = 0;
            this.labelProject.Text = "Project name:";
            // 
            // textBoxProject
            // 
            this.textBoxProject.Location = new System.Drawing.Point(130, 12);
            this.textBoxProject.Name = "textBoxProject";
            this.textBoxProject.Size = new System.Drawing.Size(330, 20);
            this.textBoxProject.TabIndex = 1;
            // 
            // labelLocation
            // 
            this.labelLocation.AutoSize = true;
            this.labelLocation.Location = new System.Drawing.Point(10, 45);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(51, 13);
            this.labelLocation.TabIndex = 2;
            this.labelLocation.Text = "Location:";
            // 
            // textBoxLocation
            // 
            this.textBoxLocation.Location = new System.Drawing.Point(130, 42);
            this.textBoxLocation.Name = "textBoxLocation";
            this.textBoxLocation.Size = new System.Drawing.Size(250, 20);
            this.textBoxLocation.TabIndex = 3;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(385, 40);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 4;
            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // labelCodeType
            // 
            this.labelCodeType.AutoSize = true;
            this.labelCodeType.Location = new System.Drawing.Point(10, 75);
            this.labelCodeType.Name = "labelCodeType";
            this.labelCodeType.Size = new System.Drawing.Size(59, 13);
            this.labelCodeType.TabIndex = 5;
            this.labelCodeType.Text = "Code type:";
            // 
            // radioButtonMiniC
            // 
            this.radioButtonMiniC.AutoSize = true;
            this.radioButtonMiniC.Checked = true;
            this.radioButtonMiniC.Location = new System.Drawing.Point(130, 73);
            this.radioButtonMiniC.Name = "radioButtonMiniC";
            this.radioButtonMiniC.Size = new System.Drawing.Size(57, 17);
            this.radioButtonMiniC.TabIndex = 6;
            this.radioButtonMiniC.TabStop = true;
            this.radioButtonMiniC.Text = "Mini-C";
            this.radioButtonMiniC.UseVisualStyleBackColor = true;
            // 
            // radioButtonAsm
            // 
            this.radioButtonAsm.AutoSize = true;
            this.radioButtonAsm.Location = new System.Drawing.Point(230, 73);
            this.radioButtonAsm.Name = "radioButtonAsm";
            this.radioButtonAsm.Size = new System.Drawing.Size(69, 17);
            this.radioButtonAsm.TabIndex = 7;
            this.radioButtonAsm.Text = "Assembly";
            this.radioButtonAsm.UseVisualStyleBackColor = true;
            // 
            // labelDevice
            // 
            this.labelDevice.AutoSize = true;
            this.labelDevice.Location = new System.Drawing.Point(10, 105);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.Size = new System.Drawing.Size(44, 13);
            this.labelDevice.TabIndex = 8;
            this.labelDevice.Text = "Device:";
            // 
            // comboBoxDevice
            // 
            this.comboBoxDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDevice.Location = new System.Drawing.Point(130, 102);
            this.comboBoxDevice.Name = "comboBoxDevice";
            this.comboBoxDevice.Size = new System.Drawing.Size(200, 21);
            this.comboBoxDevice.TabIndex = 9;
            this.comboBoxDevice.SelectedIndexChanged += new System.EventHandler(this.comboBoxDevice_SelectedIndexChanged);
            // 
            // labelChip
            // 
            this.labelChip.AutoSize = true;
            this.labelChip.Location = new System.Drawing.Point(10, 135);
            this.labelChip.Name = "labelChip";
            this.labelChip.Size = new System.Drawing.Size(31, 13);
            this.labelChip.TabIndex = 10;
            this.labelChip.Text = "Chip:";
            // 
            // comboBoxChip
            // 
            this.comboBoxChip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChip.Location = new System.Drawing.Point(130, 132);
            this.comboBoxChip.Name = "comboBoxChip";
            this.comboBoxChip.Size = new System.Drawing.Size(200, 21);
            this.comboBoxChip.TabIndex = 11;
            this.comboBoxChip.SelectedIndexChanged += new System.EventHandler(this.comboBoxChip_SelectedIndexChanged);
            // 
            // labelFppa
            // 
            this.labelFppa.AutoSize = true;
            this.labelFppa.Location = new System.Drawing.Point(10, 165);
            this.labelFppa.Name = "labelFppa";
            this.labelFppa.Size = new System.Drawing.Size(66, 13);
            this.labelFppa.TabIndex = 12;
            this.labelFppa.Text = "FPPA count:";
            // 
            // labelFppaCount
            // 
            this.labelFppaCount.AutoSize = true;
            this.labelFppaCount.Location = new System.Drawing.Point(130, 165);
            this.labelFppaCount.Name = "labelFppaCount";
            this.labelFppaCount.Size = new System.Drawing.Size(13, 13);
            this.labelFppaCount.TabIndex = 13;
            this.labelFppaCount.Text = "1";
            // 
            // labelPMode
            // 
            this.labelPMode.AutoSize = true;
            this.labelPMode.Location = new System.Drawing.Point(10, 195);
            this.labelPMode.Name = "labelPMode";
            this.labelPMode.Size = new System.Drawing.Size(79, 13);
            this.labelPMode.TabIndex = 14;
            this.labelPMode.Text = "Program mode:";
            // 
            // comboBoxPMode
            // 
            this.comboBoxPMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPMode.Location = new System.Drawing.Point(130, 192);
            this.comboBoxPMode.Name = "comboBoxPMode";
            this.comboBoxPMode.Size = new System.Drawing.Size(200, 21);
            this.comboBoxPMode.TabIndex = 15;
            // 
            // pictureBoxQuestion
            // 
            this.pictureBoxQuestion.Image = global::Wizard.Properties.Resources.question;
            this.pictureBoxQuestion.Location = new System.Drawing.Point(340, 194);
            this.pictureBoxQuestion.Name = "pictureBoxQuestion";
            this.pictureBoxQuestion.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxQuestion.TabIndex = 16;
            this.pictureBoxQuestion.TabStop = false;
            // 
            // labelHint
            // 
            this.labelHint.AutoSize = true;
            this.labelHint.Location = new System.Drawing.Point(130, 222);
            this.labelHint.Name = "labelHint";
            this.labelHint.Size = new System.Drawing.Size(300, 13);
            this.labelHint.TabIndex = 17;
            this.labelHint.Text = "The program mode applies only to chips with more than two FPPAs.";
            // 
            // panelPage2
            // 
            this.panelPage2.Controls.Add(this.labelFrame);
            this.panelPage2.Controls.Add(this.listBoxFrame);
            this.panelPage2.Controls.Add(this.labelSysClock);
            this.panelPage2.Controls.Add(this.textBoxSysClock);
            this.panelPage2.Controls.Add(this.checkBoxWatchDog);
            this.panelPage2.Controls.Add(this.checkBoxPa5Reset);
            this.panelPage2.Location = new System.Drawing.Point(12, 12);
            this.panelPage2.Name = "panelPage2";
            this.panelPage2.Size = new System.Drawing.Size(480, 260);
            this.panelPage2.TabIndex = 1;
            // 
            // labelFrame
            // 
            this.labelFrame.AutoSize = true;
            this.labelFrame.Location = new System.Drawing.Point(10, 15);
            this.labelFrame.Name = "labelFrame";
            this.labelFrame.Size = new System.Drawing.Size(54, 13);
            this.labelFrame.TabIndex = 0;
            this.labelFrame.Text = "Template:";
            // 
            // listBoxFrame
            // 
            this.listBoxFrame.Items.AddRange(new object[] {
            "Frame0 - General project, one routine per FPPA, Mini-C or assembly",
            "Frame1 - RTC on a 32 kHz crystal, 16 ticks a second",
            "Frame2 - IHRC 16 MHz / 2 for UART and IR",
            "Frame3 - 4 MHz crystal",
            "Frame4 - Calendar on a 16 MHz crystal",
            "Frame5 - Calendar on a 32 kHz crystal, one interrupt a second",
            "Frame6 - 32 kHz crystal, 16 events a second",
            "Frame7 - Key and LED with ILRC power saving"});
            this.listBoxFrame.Location = new System.Drawing.Point(10, 35);
            this.listBoxFrame.Name = "listBoxFrame";
            this.listBoxFrame.Size = new System.Drawing.Size(460, 134);
            this.listBoxFrame.TabIndex = 1;
            // 
            // labelSysClock
            // 
            this.labelSysClock.AutoSize = true;
            this.labelSysClock.Location = new System.Drawing.Point(10, 185);
            this.labelSysClock.Name = "labelSysClock";
            this.labelSysClock.Size = new System.Drawing.Size(74, 13);
            this.labelSysClock.TabIndex = 2;
            this.labelSysClock.Text = "System_Clock:";
            // 
            // textBoxSysClock
            // 
            this.textBoxSysClock.Location = new System.Drawing.Point(130, 182);
            this.textBoxSysClock.Name = "textBoxSysClock";
            this.textBoxSysClock.Size = new System.Drawing.Size(150, 20);
            this.textBoxSysClock.TabIndex = 3;
            this.textBoxSysClock.Text = "4000000";
            // 
            // checkBoxWatchDog
            // 
            this.checkBoxWatchDog.AutoSize = true;
            this.checkBoxWatchDog.Location = new System.Drawing.Point(10, 215);
            this.checkBoxWatchDog.Name = "checkBoxWatchDog";
            this.checkBoxWatchDog.Size = new System.Drawing.Size(78, 17);
            this.checkBoxWatchDog.TabIndex = 4;
            this.checkBoxWatchDog.Text = "WatchDog";
            this.checkBoxWatchDog.UseVisualStyleBackColor = true;
            // 
            // checkBoxPa5Reset
            // 
            this.checkBoxPa5Reset.AutoSize = true;
            this.checkBoxPa5Reset.Location = new System.Drawing.Point(130, 215);
            this.checkBoxPa5Reset.Name = "checkBoxPa5Reset";
            this.checkBoxPa5Reset.Size = new System.Drawing.Size(76, 17);
            this.checkBoxPa5Reset.TabIndex = 5;
            this.checkBoxPa5Reset.Text = "PA.5 reset";
            this.checkBoxPa5Reset.UseVisualStyleBackColor = true;
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.ForeColor = System.Drawing.Color.Red;
            this.labelMessage.Location = new System.Drawing.Point(22, 285);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(0, 13);
            this.labelMessage.TabIndex = 2;
            // 
            // buttonBack
            // 
            this.buttonBack.Location = new System.Drawing.Point(174, 315);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(75, 23);
            this.buttonBack.TabIndex = 3;
            this.buttonBack.Text = "< Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(255, 315);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 23);
            this.buttonNext.TabIndex = 4;
            this.buttonNext.Text = "Next >";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonFinish
            // 
            this.buttonFinish.Location = new System.Drawing.Point(336, 315);
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.Size = new System.Drawing.Size(75, 23);
            this.buttonFinish.TabIndex = 5;
            this.buttonFinish.Text = "Finish";
            this.buttonFinish.UseVisualStyleBackColor = true;
            this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(417, 315);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // WizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 350);
            this.Controls.Add(this.panelPage1);
            this.Controls.Add(this.panelPage2);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonFinish);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Project Wizard";
            this.panelPage1.ResumeLayout(false);
            this.panelPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQuestion)).EndInit();
            this.panelPage2.ResumeLayout(false);
            this.panelPage2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelPage1;
        private System.Windows.Forms.Label labelProject;
        private System.Windows.Forms.TextBox textBoxProject;
        private System.Windows.Forms.Label labelLocation;
        private System.Windows.Forms.TextBox textBoxLocation;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Label labelCodeType;
        private System.Windows.Forms.RadioButton radioButtonMiniC;
        private System.Windows.Forms.RadioButton radioButtonAsm;
        private System.Windows.Forms.Label labelDevice;
        private System.Windows.Forms.ComboBox comboBoxDevice;
        private System.Windows.Forms.Label labelChip;
        private System.Windows.Forms.ComboBox comboBoxChip;
        private System.Windows.Forms.Label labelFppa;
        private System.Windows.Forms.Label labelFppaCount;
        private System.Windows.Forms.Label labelPMode;
        private System.Windows.Forms.ComboBox comboBoxPMode;
        private System.Windows.Forms.PictureBox pictureBoxQuestion;
        private System.Windows.Forms.Label labelHint;
        private System.Windows.Forms.Panel panelPage2;
        private System.Windows.Forms.Label labelFrame;
        private System.Windows.Forms.ListBox listBoxFrame;
        private System.Windows.Forms.Label labelSysClock;
        private System.Windows.Forms.TextBox textBoxSysClock;
        private System.Windows.Forms.CheckBox checkBoxWatchDog;
        private System.Windows.Forms.CheckBox checkBoxPa5Reset;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonFinish;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    }
}
