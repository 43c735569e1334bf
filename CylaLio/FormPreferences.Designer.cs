namespace CylaLio
{
    partial class FormPreferences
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
            this.labelDeleteLogsOlderThan = new System.Windows.Forms.Label();
            this.numericUpDownDeleteLogsOlderThan = new System.Windows.Forms.NumericUpDown();
            this.labelDays = new System.Windows.Forms.Label();
            this.checkBoxVerboseLogging = new System.Windows.Forms.CheckBox();
            this.checkBoxUpdateExistingPrograms = new System.Windows.Forms.CheckBox();
            this.radButtonOK = new Telerik.WinControls.UI.RadButton();
            this.radButtonCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDeleteLogsOlderThan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // labelDeleteLogsOlderThan
            // 
            this.labelDeleteLogsOlderThan.AutoSize = true;
            this.labelDeleteLogsOlderThan.Location = new System.Drawing.Point(12, 16);
            this.labelDeleteLogsOlderThan.Name = "labelDeleteLogsOlderThan";
            this.labelDeleteLogsOlderThan.Size = new System.Drawing.Size(122, 13);
            this.labelDeleteLogsOlderThan.TabIndex = 0;
            this.labelDeleteLogsOlderThan.Text = "Delete logs older than";
            // 
            // numericUpDownDeleteLogsOlderThan
            // 
            this.numericUpDownDeleteLogsOlderThan.Location = new System.Drawing.Point(150, 14);
            this.numericUpDownDeleteLogsOlderThan.Maximum = new decimal(new int[] {
            3650,
            0,
            0,
            0});
            this.numericUpDownDeleteLogsOlderThan.Name = "numericUpDownDeleteLogsOlderThan";
            this.numericUpDownDeleteLogsOlderThan.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownDeleteLogsOlderThan.TabIndex = 1;
            // 
            // labelDays
            // 
            this.labelDays.AutoSize = true;
            this.labelDays.Location = new System.Drawing.Point(216, 16);
            this.labelDays.Name = "labelDays";
            this.labelDays.Size = new System.Drawing.Size(29, 13);
            this.labelDays.TabIndex = 2;
            this.labelDays.Text = "days";
            // 
            // checkBoxVerboseLogging
            // 
            this.checkBoxVerboseLogging.AutoSize = true;
            this.checkBoxVerboseLogging.Location = new System.Drawing.Point(15, 46);
            this.checkBoxVerboseLogging.Name = "checkBoxVerboseLogging";
            this.checkBoxVerboseLogging.Size = new System.Drawing.Size(104, 17);
            this.checkBoxVerboseLogging.TabIndex = 3;
            this.checkBoxVerboseLogging.Text = "Verbose Logging";
            this.checkBoxVerboseLogging.UseVisualStyleBackColor = true;
            // 
            // checkBoxUpdateExistingPrograms
            // 
            this.checkBoxUpdateExistingPrograms.AutoSize = true;
            this.checkBoxUpdateExistingPrograms.Location = new System.Drawing.Point(15, 72);
            this.checkBoxUpdateExistingPrograms.Name = "checkBoxUpdateExistingPrograms";
            this.checkBoxUpdateExistingPrograms.Size = new System.Drawing.Size(146, 17);
            this.checkBoxUpdateExistingPrograms.TabIndex = 4;
            this.checkBoxUpdateExistingPrograms.Text = "Update Existing Programs";
            this.checkBoxUpdateExistingPrograms.UseVisualStyleBackColor = true;
            // 
            // radButtonOK
            // 
            this.radButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.radButtonOK.Location = new System.Drawing.Point(96, 108);
            this.radButtonOK.Name = "radButtonOK";
            this.radButtonOK.Size = new System.Drawing.Size(75, 24);
            this.radButtonOK.TabIndex = 5;
            this.radButtonOK.Text = "OK";
            this.radButtonOK.Click += new System.EventHandler(this.radButtonOK_Click);
            // 
            // radButtonCancel
            // 
            this.radButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.radButtonCancel.Location = new System.Drawing.Point(177, 108);
            this.radButtonCancel.Name = "radButtonCancel";
            this.radButtonCancel.Size = new System.Drawing.Size(75, 24);
            this.radButtonCancel.TabIndex = 6;
            this.radButtonCancel.Text = "Cancel";
            // 
            // FormPreferences
            // 
            this.AcceptButton = this.radButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.radButtonCancel;
            this.ClientSize = new System.Drawing.Size(264, 144);
            this.Controls.Add(this.radButtonCancel);
            this.Controls.Add(this.radButtonOK);
            this.Controls.Add(this.checkBoxUpdateExistingPrograms);
            this.Controls.Add(this.checkBoxVerboseLogging);
            this.Controls.Add(this.labelDays);
            this.Controls.Add(this.numericUpDownDeleteLogsOlderThan);
            this.Controls.Add(this.labelDeleteLogsOlderThan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPreferences";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preferences";
            this.Load += new System.EventHandler(this.FormPreferences_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDeleteLogsOlderThan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelDeleteLogsOlderThan;
        private System.Windows.Forms.NumericUpDown numericUpDownDeleteLogsOlderThan;
        private System.Windows.Forms.Label labelDays;
        private System.Windows.Forms.CheckBox checkBoxVerboseLogging;
        private System.Windows.Forms.CheckBox checkBoxUpdateExistingPrograms;
        private Telerik.WinControls.UI.RadButton radButtonOK;
        private Telerik.WinControls.UI.RadButton radButtonCancel;
    }
}
