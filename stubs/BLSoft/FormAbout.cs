// Stand-in for the maker's library BLSoft (also referenced as MineRia): replaces its FormAbout
// dialog, which names the running product, its version and its company.
using System.Windows.Forms;

namespace BLSoft
{
    public class FormAbout : Form
    {
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Button buttonOK;

        public FormAbout()
        {
            this.InitializeComponent();
            this.labelInfo.Text = string.Format("{0}\r\nVersion {1}\r\n{2}", Application.ProductName, Application.ProductVersion, Application.CompanyName);
        }

        private void InitializeComponent()
        {
            this.labelInfo = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(12, 12);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(300, 60);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(237, 80);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            // 
            // FormAbout
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(324, 115);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
        }
    }
}
