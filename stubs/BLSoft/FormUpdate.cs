// Stand-in for the maker's library BLSoft (also referenced as MineRia): replaces its FormUpdate
// dialog, which names the newer version listed by CheckForUpdates and opens its installer URL.
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace BLSoft
{
    public class FormUpdate : Form
    {
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Button buttonDownload;
        private System.Windows.Forms.Button buttonClose;

        public FormUpdate()
        {
            this.InitializeComponent();
            this.labelInfo.Text = string.Format("Version {0} of {1} is available (running {2}).", CheckForUpdates.GetCurrentVersion(Application.ProductName), Application.ProductName, Application.ProductVersion);
        }

        private void buttonDownload_Click(object sender, EventArgs e)
        {
            Process.Start(CheckForUpdates.GetInstallerURL(Application.ProductName));
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelInfo = new System.Windows.Forms.Label();
            this.buttonDownload = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(12, 12);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(360, 40);
            // 
            // buttonDownload
            // 
            this.buttonDownload.Location = new System.Drawing.Point(216, 60);
            this.buttonDownload.Name = "buttonDownload";
            this.buttonDownload.Size = new System.Drawing.Size(75, 23);
            this.buttonDownload.TabIndex = 0;
            this.buttonDownload.Text = "Download";
            this.buttonDownload.Click += new System.EventHandler(this.buttonDownload_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(297, 60);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            // 
            // FormUpdate
            // 
            this.AcceptButton = this.buttonDownload;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(384, 95);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.buttonDownload);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update Available";
            this.ResumeLayout(false);
        }
    }
}
