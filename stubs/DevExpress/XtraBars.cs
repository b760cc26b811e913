// Stand-in for DevExpress.XtraBars (DevExpress WinForms): the bar manager with its bars, buttons, editors in bars,
// shortcuts and popup menus, written on System.Windows.Forms (ToolStrip, ContextMenuStrip).
namespace DevExpress.XtraBars
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;

    /// <summary>
    /// Only None and Top here, unlike DevExpress, which also has Bottom, Left, Right and
    /// Standalone; EndInit puts every bar on the top dock whatever its DockStyle.
    /// </summary>
    public enum BarDockStyle
    {
        None,
        Top
    }

    public enum BarItemPaintStyle
    {
        Standard,
        CaptionGlyph
    }

    /// <summary>
    /// Lacks OnlyInCustomizing and OnlyInRuntime in this stub, which DevExpress also has.
    /// </summary>
    public enum BarItemVisibility
    {
        Always,
        Never
    }

    [Flags]
    public enum BarLinkUserDefines
    {
        None = 0,
        PaintStyle = 1,
        KeyTip = 2
    }

    /// <summary>
    /// Empty in this stub, unlike DevExpress, whose args give the clicked Item and Link.
    /// </summary>
    public class ItemClickEventArgs : EventArgs
    {
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarShortcut
    {
        public BarShortcut(Keys key)
        {
            this.Key = key;
        }

        public Keys Key { get; private set; }
    }

    /// <summary>An item of a bar or menu; each link to it in a bar is a ToolStripItem.</summary>
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> shown = new List<ToolStripItem>();
        private bool enabled = true;

        public event ItemClickEventHandler ItemClick;

        public string Caption { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public string Hint { get; set; }
        public Image Glyph { get; set; }
        public int ImageIndex { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public BarItemVisibility Visibility { get; set; }

        public bool Enabled
        {
            get { return this.enabled; }
            set
            {
                this.enabled = value;
                foreach (ToolStripItem item in this.shown)
                {
                    item.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Caption, Glyph, Hint and Visibility are copied when the link is made, so later changes
        /// do not show, unlike DevExpress, whose links follow the item; only Enabled is passed on
        /// to made links.
        /// </summary>
        internal ToolStripItem CreateLink(BarManager manager)
        {
            ToolStripItem item = this.CreateToolStripItem();
            ImageCollection images = manager == null ? null : manager.Images as ImageCollection;
            item.Image = this.Glyph ?? (images != null && this.ImageIndex >= 0 && this.ImageIndex < images.Images.Count ? images.Images[this.ImageIndex] : null);
            item.ToolTipText = this.Hint;
            item.Enabled = this.enabled;
            this.shown.Add(item);
            return item;
        }

        internal virtual ToolStripItem CreateToolStripItem()
        {
            ToolStripItem item = new ToolStripButton(this.Caption);
            item.Click += delegate { this.PerformClick(); };
            return item;
        }

        internal void PerformClick()
        {
            if (this.enabled && this.ItemClick != null)
            {
                this.ItemClick(this, new ItemClickEventArgs());
            }
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    /// <summary>An editor (made from Edit) in a bar; EditValue and EditValueChanged follow it.</summary>
    public class BarEditItem : BarItem
    {
        private object editValue;

        public event EventHandler EditValueChanged;

        public RepositoryItem Edit { get; set; }
        public int Width { get; set; }

        public object EditValue
        {
            get { return this.editValue; }
            set
            {
                this.editValue = value;
                this.OnEditValueChanged();
            }
        }

        internal event EventHandler ValueSet;

        internal override ToolStripItem CreateToolStripItem()
        {
            BaseEdit editor = (this.Edit ?? new RepositoryItemTextEdit()).CreateEditor();
            editor.Width = this.Width > 0 ? this.Width : 100;
            editor.Height = 20;
            editor.EditValue = this.editValue;
            bool setting = false;
            editor.EditValueChanged += delegate
            {
                if (!setting)
                {
                    this.editValue = editor.EditValue;
                    if (this.EditValueChanged != null)
                    {
                        this.EditValueChanged(this, EventArgs.Empty);
                    }
                }
            };
            this.ValueSet += delegate
            {
                setting = true;
                editor.EditValue = this.editValue;
                setting = false;
            };
            ToolStripControlHost host = new ToolStripControlHost(editor);
            host.AutoSize = false;
            host.Size = editor.Size;
            return host;
        }

        private void OnEditValueChanged()
        {
            if (this.ValueSet != null)
            {
                this.ValueSet(this, EventArgs.Empty);
            }
            if (this.EditValueChanged != null)
            {
                this.EditValueChanged(this, EventArgs.Empty);
            }
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            this.Item = item;
            this.BeginGroup = beginGroup;
        }

        /// <summary>
        /// The user defines, paint style, caption, visibility, width, glyph and key tips passed to
        /// these constructors are ignored in this stub; DevExpress applies them to the link.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(item, false)
        {
        }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible,
            bool mostRecentlyUsed, int width, Image glyph, BarItemPaintStyle paintStyle) : this(item, beginGroup)
        {
        }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible,
            bool mostRecentlyUsed, int width, Image glyph, BarItemPaintStyle paintStyle, string keyTip, string dropDownKeyTip)
            : this(item, beginGroup)
        {
        }

        internal BarItem Item { get; private set; }

        internal bool BeginGroup { get; private set; }
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        public void AddRange(LinkPersistInfo[] links)
        {
            foreach (LinkPersistInfo link in links)
            {
                this.Add(link);
            }
        }

        internal void AddTo(ToolStripItemCollection items, BarManager manager)
        {
            foreach (LinkPersistInfo link in this)
            {
                if (link.Item.Visibility != BarItemVisibility.Never)
                {
                    if (link.BeginGroup && items.Count > 0)
                    {
                        items.Add(new ToolStripSeparator());
                    }
                    items.Add(link.Item.CreateLink(manager));
                }
            }
        }
    }

    public class BarOptionsBar
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        private readonly LinksInfo linksPersistInfo = new LinksInfo();
        private readonly BarOptionsBar optionsBar = new BarOptionsBar();

        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public string Text { get; set; }
        public LinksInfo LinksPersistInfo { get { return this.linksPersistInfo; } }
        public BarOptionsBar OptionsBar { get { return this.optionsBar; } }
    }

    public class Bars : Collection<Bar>
    {
        public void AddRange(Bar[] bars)
        {
            foreach (Bar bar in bars)
            {
                this.Add(bar);
            }
        }
    }

    public class BarItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
            {
                this.Add(item);
            }
        }
    }

    /// <summary>Where the bars of one side of the form go; it grows to hold them.</summary>
    public class BarDockControl : Control
    {
    }

    public class BarDockControls : Collection<BarDockControl>
    {
    }

    /// <summary>Puts its bars as ToolStrips into the dock controls (at EndInit) and runs the items' shortcuts
    /// on the form's KeyDown.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        private readonly Bars bars = new Bars();
        private readonly BarDockControls dockControls = new BarDockControls();
        private readonly BarItems items = new BarItems();
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private Control form;

        public BarManager(IContainer container)
        {
            container.Add(this);
        }

        public Bars Bars { get { return this.bars; } }
        public BarDockControls DockControls { get { return this.dockControls; } }
        public BarItems Items { get { return this.items; } }
        public RepositoryItemCollection RepositoryItems { get { return this.repositoryItems; } }
        public int MaxItemId { get; set; }
        public Bar MainMenu { get; set; }
        public object Images { get; set; }

        public Control Form
        {
            get { return this.form; }
            set
            {
                this.form = value;
                Form window = value as Form;
                if (window != null)
                {
                    window.KeyPreview = true;
                    window.KeyDown += this.OnFormKeyDown;
                }
            }
        }

        public void BeginInit()
        {
        }

        /// <summary>
        /// The bars' DockCol, DockRow and DockStyle, and MainMenu, are ignored here; bars are added
        /// last to first so that the first bar, added last, sits highest among the top-docked
        /// strips.
        /// </summary>
        public void EndInit()
        {
            Control top = this.form;
            foreach (BarDockControl dock in this.dockControls)
            {
                if (dock.Dock == DockStyle.Top)
                {
                    top = dock;
                }
            }
            if (top == null)
            {
                return;
            }
            int height = 0;
            for (int i = this.bars.Count - 1; i >= 0; i--)
            {
                ToolStrip strip = new ToolStrip();
                strip.GripStyle = ToolStripGripStyle.Hidden;
                strip.Dock = DockStyle.Top;
                strip.Text = this.bars[i].Text;
                this.bars[i].LinksPersistInfo.AddTo(strip.Items, this);
                top.Controls.Add(strip);
                height += strip.Height;
            }
            if (top != this.form && height > top.Height)
            {
                top.Height = height;
            }
        }

        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            foreach (BarItem item in this.items)
            {
                if (item.ItemShortcut != null && item.ItemShortcut.Key == e.KeyData && item.Enabled && item.Visibility != BarItemVisibility.Never)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    item.PerformClick();
                    return;
                }
            }
        }
    }

    /// <summary>A context menu of its links, opened by a DropDownButton.</summary>
    public class PopupMenu : Component
    {
        private readonly LinksInfo linksPersistInfo = new LinksInfo();
        private ContextMenuStrip menu;

        public PopupMenu(IContainer container)
        {
            container.Add(this);
        }

        public LinksInfo LinksPersistInfo { get { return this.linksPersistInfo; } }

        public BarManager Manager { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The menu is built from the links on the first show only, so links added afterwards never
        /// appear, unlike a DevExpress PopupMenu.
        /// </summary>
        internal void ShowAt(Control control, Point location)
        {
            if (this.menu == null)
            {
                this.menu = new ContextMenuStrip();
                this.linksPersistInfo.AddTo(this.menu.Items, this.Manager);
            }
            this.menu.Show(control, location);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.menu != null)
            {
                this.menu.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
