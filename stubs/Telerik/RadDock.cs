// Stand-in for Telerik's RadDock (Telerik.WinControls.UI.Docking: RadDock, DockWindow,
// DocumentContainer, DocumentManager): it follows the MDI children of the form it sits on, each
// child being one dock window.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI.Docking
{
    public enum DockWindowInsertOrder
    {
        ToBack,
        Next
    }

    public enum SplitPanelSizeMode
    {
        Fill
    }

    /// <summary>
    /// One document of the dock: an MDI child form of the dock's form.
    /// </summary>
    public class DockWindow
    {
        internal DockWindow(Form form)
        {
            this.Form = form;
            this.Name = form.Name;
        }

        public string Name { get; set; }

        internal Form Form { get; private set; }
    }

    public class DocumentManager
    {
        public DockWindowInsertOrder DocumentInsertOrder { get; set; }
    }

    public class SplitPanelSizeInfo
    {
        public SplitPanelSizeMode SizeMode { get; set; }
    }

    public class DocumentContainer : Panel, ISupportInitialize
    {
        private readonly Telerik.WinControls.RootRadElement rootElement = new Telerik.WinControls.RootRadElement();
        private readonly SplitPanelSizeInfo sizeInfo = new SplitPanelSizeInfo();

        public Telerik.WinControls.RootRadElement RootElement
        {
            get { return this.rootElement; }
        }

        public SplitPanelSizeInfo SizeInfo
        {
            get { return this.sizeInfo; }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// Keeps no controls of its own on screen: the MDI children show in the form's MDI area, and
    /// the dock lists them in the order they were opened. A child that is a RadForm closes only
    /// through the dock, not along with its MDI parent (see RadForm).
    /// </summary>
    public class RadDock : Control, ISupportInitialize
    {
        private readonly Telerik.WinControls.RootRadElement rootElement = new Telerik.WinControls.RootRadElement();
        private readonly DocumentManager documentManager = new DocumentManager();
        private readonly List<DockWindow> windows = new List<DockWindow>();
        private Form form;
        private MdiClient mdiClient;

        public RadDock()
        {
            this.Visible = false;
        }

        public bool AutoDetectMdiChildren { get; set; }

        public bool IsCleanUpTarget { get; set; }

        public bool ShowItemToolTips { get; set; }

        public DocumentContainer MainDocumentContainer { get; set; }

        public Telerik.WinControls.RootRadElement RootElement
        {
            get { return this.rootElement; }
        }

        public DocumentManager DocumentManager
        {
            get { return this.documentManager; }
        }

        public ReadOnlyCollection<DockWindow> DockWindows
        {
            get
            {
                this.Track();
                return this.windows.AsReadOnly();
            }
        }

        /// <summary>
        /// The window of the active MDI child; setting it activates that child.
        /// </summary>
        public DockWindow ActiveWindow
        {
            get
            {
                this.Track();
                Form active = this.form == null ? null : this.form.ActiveMdiChild;
                DockWindow window = this.windows.FirstOrDefault(w => w.Form == active);
                return window ?? this.windows.LastOrDefault();
            }
            set
            {
                if (value != null)
                {
                    value.Form.Activate();
                }
            }
        }

        /// <summary>
        /// Closes the window's form; its FormClosing handlers may cancel that.
        /// </summary>
        public void CloseWindow(DockWindow window)
        {
            if (window != null)
            {
                RadForm document = window.Form as RadForm;
                if (document != null)
                {
                    document.ClosingByDock = true;
                }

                window.Form.Close();
                if (document != null)
                {
                    document.ClosingByDock = false;
                }

                this.Track();
            }
        }

        public void CloseAllWindows()
        {
            foreach (DockWindow window in this.DockWindows.ToList())
            {
                this.CloseWindow(window);
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            this.form = this.Parent as Form;
            if (this.form != null)
            {
                this.form.ControlAdded += (sender, args) => this.Track();
            }
        }

        // Adds the MDI children not yet listed, in the order they are opened, and drops the closed
        // ones.
        private void Track()
        {
            if (this.form == null || !this.AutoDetectMdiChildren)
            {
                return;
            }

            if (this.mdiClient == null)
            {
                this.mdiClient = this.form.Controls.OfType<MdiClient>().FirstOrDefault();
                if (this.mdiClient == null)
                {
                    return;
                }

                this.mdiClient.ControlAdded += (sender, args) => this.Track();
                this.mdiClient.ControlRemoved += (sender, args) => this.Track();
            }

            Form[] children = this.mdiClient.Controls.OfType<Form>().Where(f => !f.IsDisposed).ToArray();
            this.windows.RemoveAll(w => !children.Contains(w.Form));
            foreach (Form child in Enumerable.Reverse(children))
            {
                if (!this.windows.Any(w => w.Form == child))
                {
                    this.windows.Add(new DockWindow(child));
                }
            }
        }
    }
}
