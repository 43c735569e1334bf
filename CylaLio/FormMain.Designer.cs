namespace CylaLio
{
    partial class FormMain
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
            this.propertyGridInstance = new System.Windows.Forms.PropertyGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // propertyGridInstance
            // 
            this.propertyGridInstance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGridInstance.Location = new System.Drawing.Point(0, 0);
            this.propertyGridInstance.Name = "propertyGridInstance";
            this.propertyGridInstance.Size = new System.Drawing.Size(534, 521);
            this.propertyGridInstance.TabIndex = 0;
            this.propertyGridInstance.ToolbarVisible = false;
            this.propertyGridInstance.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridInstance_PropertyValueChanged);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 521);
            this.Controls.Add(this.propertyGridInstance);
            this.Name = "FormMain";
            this.Text = "FormMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PropertyGrid propertyGridInstance;
    }
}
