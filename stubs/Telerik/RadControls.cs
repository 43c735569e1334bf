// Stand-in for Telerik's plain controls (RadButton, RadTextBox, RadLabel, RadGroupBox, RadPageView,
// RadPageViewPage, RadDropDownList, RadDateTimePicker, RadBrowseEditor, RadMessageBox): each is
// the matching Windows Forms control.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public static class RadMessageBox
    {
        public static DialogResult Show(IWin32Window parent, string text)
        {
            // Shows the plain Windows Forms message box, whereas the real RadMessageBox shows its
            // own themed dialog.
            return MessageBox.Show(parent, text);
        }

        public static DialogResult Show(IWin32Window parent, string text, string caption)
        {
            return MessageBox.Show(parent, text, caption);
        }
    }
}

namespace Telerik.WinControls.UI
{
    public class RadButton : Button, ISupportInitialize
    {
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class RadTextBox : TextBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class RadLabel : Label, ISupportInitialize
    {
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class RadGroupBox : GroupBox, ISupportInitialize
    {
        public string HeaderText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// A tab control; its pages are RadPageViewPage tabs.
    /// </summary>
    public class RadPageView : TabControl, ISupportInitialize
    {
        public RadPageViewPage SelectedPage
        {
            get { return this.SelectedTab as RadPageViewPage; }
            set { this.SelectedTab = value; }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class RadPageViewPage : TabPage
    {
    }

    /// <summary>
    /// A drop-down list the user picks from (no free text).
    /// </summary>
    public class RadDropDownList : ComboBox, ISupportInitialize
    {
        public RadDropDownList()
        {
            // Forces a pick-only list. The real RadDropDownList starts editable, in DropDown
            // style, and lets the user type until DropDownStyle is set to DropDownList.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class RadDateTimePicker : DateTimePicker, ISupportInitialize
    {
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public enum BrowseEditorDialogType
    {
        FolderBrowseDialog
    }

    /// <summary>
    /// The browse editor's element: holds the chosen path and raises ValueChanged, with itself as
    /// sender, when it changes.
    /// </summary>
    public class RadBrowseEditorElement
    {
        private string value = string.Empty;

        public event EventHandler ValueChanged;

        public string Value
        {
            get
            {
                return this.value;
            }

            set
            {
                value = value ?? string.Empty;
                if (value != this.value)
                {
                    this.value = value;
                    this.ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }

    /// <summary>
    /// A path text box with a "..." button that opens a folder dialog.
    /// </summary>
    public class RadBrowseEditor : UserControl, ISupportInitialize
    {
        private readonly RadBrowseEditorElement element = new RadBrowseEditorElement();
        private readonly TextBox textBox = new TextBox();
        private readonly Button button = new Button();

        public RadBrowseEditor()
        {
            this.button.Text = "...";
            this.button.Width = 28;
            this.button.Dock = DockStyle.Right;
            this.button.Click += (sender, e) => this.Browse();
            this.textBox.Dock = DockStyle.Fill;
            this.textBox.TextChanged += (sender, e) => this.element.Value = this.textBox.Text;
            this.element.ValueChanged += (sender, e) => this.textBox.Text = this.element.Value;
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.button);
            this.Height = this.textBox.PreferredHeight;
        }

        public RadBrowseEditorElement BrowseEditorElement
        {
            get { return this.element; }
        }

        public BrowseEditorDialogType DialogType { get; set; }

        public string Value
        {
            get { return this.element.Value; }
            set { this.element.Value = value; }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        /// <summary>
        /// Always opens a folder dialog and ignores DialogType. The real RadBrowseEditor uses
        /// DialogType to choose between an open-file, save-file or folder dialog.
        /// </summary>
        private void Browse()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = this.Value })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.Value = dialog.SelectedPath;
                }
            }
        }
    }
}
