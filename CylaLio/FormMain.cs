using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace CylaLio
{
    /// <summary>
    /// The window of one instance, docked in FormMDI. Its MultiInstance is edited in the property
    /// grid, and the window adds a copy of it to Globals.instances when the application exits.
    /// </summary>
    public partial class FormMain : RadForm
    {
        private MultiInstance MyInstance = new MultiInstance();

        public FormMain(string name)
        {
            this.InitializeComponent();
            // Every setting other than the name keeps the MultiInstance default.
            this.MyInstance.InstanceName = name;
            this.Text = name;
            this.propertyGridInstance.SelectedObject = this.MyInstance;
        }

        public FormMain(MultiInstance instance)
        {
            this.MyInstance = instance;
            this.InitializeComponent();
            this.Text = instance.InstanceName;
            this.propertyGridInstance.SelectedObject = this.MyInstance;
        }

        public int DefaultTab { get; set; }

        public MultiInstance GetInstance()
        {
            return this.MyInstance;
        }

        private void propertyGridInstance_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            this.Text = this.MyInstance.InstanceName;
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing one window outside an application exit deletes its instance, so the user
            // must confirm. No keeps the window open.
            if (!Globals.exit)
            {
                if (MessageBox.Show("Are you sure you want to delete this instance?", "Delete Instance", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// At exit FormMDI has emptied Globals.instances, so each window adds a copy of its
        /// instance. A deleted instance leaves the list, so the file FormMDI writes next omits it.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Globals.exit)
            {
                Globals.instances.Add(new MultiInstance(this.MyInstance));
            }
            else
            {
                Globals.instances.Remove(this.MyInstance);
            }
        }
    }
}
