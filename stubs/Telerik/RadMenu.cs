// Stand-in for Telerik's menu (RadMenu, RadMenuItem, RadMenuSeparatorItem, RadItem, RadShortcut,
// ToggleState): a Windows Forms MenuStrip and its menu items.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState
    {
        Off,
        On
    }
}

namespace Telerik.WinControls
{
    /// <summary>
    /// A menu entry; Items holds its sub-entries.
    /// </summary>
    public class RadItem : ToolStripMenuItem
    {
        public ToolStripItemCollection Items
        {
            get { return this.DropDownItems; }
        }

        public ContentAlignment TextAlignment
        {
            get { return this.TextAlign; }
            set { this.TextAlign = value; }
        }
    }

    /// <summary>
    /// A key combination, e.g. new RadShortcut(Keys.Control, Keys.N) for Ctrl+N.
    /// </summary>
    public class RadShortcut
    {
        public RadShortcut(Keys modifiers, params Keys[] keyMappings)
        {
            this.Modifiers = modifiers;
            this.KeyMappings = keyMappings;
        }

        public Keys Modifiers { get; private set; }

        public Keys[] KeyMappings { get; private set; }
    }
}

namespace Telerik.WinControls.UI
{
    public class RadMenu : MenuStrip, ISupportInitialize
    {
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class RadMenuItem : Telerik.WinControls.RadItem
    {
        public RadMenuItem()
        {
            this.Shortcuts = new ShortcutCollection(this);
        }

        /// <summary>
        /// Text shown at the right of the item, e.g. "Ctrl+N".
        /// </summary>
        public string HintText
        {
            get { return this.ShortcutKeyDisplayString; }
            set { this.ShortcutKeyDisplayString = value; }
        }

        public bool IsChecked
        {
            get { return this.Checked; }
            set { this.Checked = value; }
        }

        public Telerik.WinControls.Enumerations.ToggleState ToggleState
        {
            get { return (Telerik.WinControls.Enumerations.ToggleState)this.CheckState; }
            set { this.CheckState = (CheckState)value; }
        }

        public ShortcutCollection Shortcuts { get; private set; }

        /// <summary>
        /// The item's key combinations; an added one becomes the item's shortcut key, so pressing
        /// it clicks the item.
        /// </summary>
        public class ShortcutCollection : List<Telerik.WinControls.RadShortcut>
        {
            private readonly RadMenuItem owner;

            internal ShortcutCollection(RadMenuItem owner)
            {
                this.owner = owner;
            }

            public new void Add(Telerik.WinControls.RadShortcut shortcut)
            {
                base.Add(shortcut);
                Keys keys = shortcut.Modifiers;
                foreach (Keys key in shortcut.KeyMappings)
                {
                    keys |= key;
                }

                this.owner.ShortcutKeys = keys;
            }
        }
    }

    /// <summary>
    /// A separator line between menu items; its text is not shown and it cannot be clicked.
    /// </summary>
    public class RadMenuSeparatorItem : Telerik.WinControls.RadItem
    {
        public RadMenuSeparatorItem()
        {
            this.Enabled = false;
        }

        public override string Text
        {
            get { return string.Empty; }
            set { }
        }

        public override Size GetPreferredSize(Size constrainingSize)
        {
            return new Size(base.GetPreferredSize(constrainingSize).Width, 6);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int y = this.Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, 30, y, this.Width - 2, y);
        }
    }
}
