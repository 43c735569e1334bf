// Stand-in for Telerik's RadForm and its RootElement (Telerik.WinControls): a Windows Forms Form
// that, as a document of RadDock, closes through the dock rather than with its MDI parent.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    /// <summary>
    /// The root element of a Telerik control; the designers set these two values.
    /// </summary>
    public class RootRadElement
    {
        public bool ApplyShapeToControl { get; set; }

        public Size MinSize { get; set; }
    }
}

namespace Telerik.WinControls.UI
{
    public class RadForm : Form, ISupportInitialize
    {
        private const int WM_CLOSE = 0x0010;
        private readonly Telerik.WinControls.RootRadElement rootElement = new Telerik.WinControls.RootRadElement();
        private bool closing;

        public Telerik.WinControls.RootRadElement RootElement
        {
            get { return this.rootElement; }
        }

        /// <summary>
        /// Set while RadDock closes this form as one of its documents.
        /// </summary>
        internal bool ClosingByDock { get; set; }

        // A document of RadDock does not close along with its MDI parent: the parent closes its
        // documents itself (RadDock.CloseAllWindows), so while the parent is closing, the
        // closing and closed events do not reach a document unless RadDock closes it.
        private bool ClosingWithParent
        {
            get
            {
                RadForm parent = this.MdiParent as RadForm;
                return parent != null && parent.closing && !this.ClosingByDock;
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg != WM_CLOSE)
            {
                base.WndProc(ref m);
                return;
            }

            this.closing = true;
            try
            {
                base.WndProc(ref m);
            }
            finally
            {
                this.closing = false;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!this.ClosingWithParent)
            {
                base.OnFormClosing(e);
            }
        }

        protected override void OnClosed(System.EventArgs e)
        {
            if (!this.ClosingWithParent)
            {
                base.OnClosed(e);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (!this.ClosingWithParent)
            {
                base.OnFormClosed(e);
            }
        }
    }
}
