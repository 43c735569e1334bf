/*
 * On Load the dialog copies Globals' log retention days and verbose flag into its controls. Only
 * the OK click writes them back and then calls WriteInitPreferences, so Cancel leaves Globals as
 * they were.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace BelmeVex
{
    /// <summary>
    /// Edits the preferences that Globals.WriteInitPreferences saves to settings.ini.
    /// </summary>
    public partial class FormPreferences : RadForm
    {
        public FormPreferences()
        {
            this.InitializeComponent();
        }

        private void FormPreferences_Load(object sender, EventArgs e)
        {
            this.numericUpDownDeleteLogsOlderThan.Value = Globals.DeleteLogsOlderThan;
            this.checkBoxVerboseLogging.Checked = Globals.VerboseLogging;
        }

        private void radButtonOK_Click(object sender, EventArgs e)
        {
            // The cast to int drops any fraction of the decimal Value.
            Globals.DeleteLogsOlderThan = (int)this.numericUpDownDeleteLogsOlderThan.Value;
            Globals.VerboseLogging = this.checkBoxVerboseLogging.Checked;
            Globals.WriteInitPreferences();
        }
    }
}
