// Stand-in for DevExpress.XtraTab (DevExpress WinForms): a tab control whose pages can be hidden, written on
// System.Windows.Forms.TabControl.
namespace DevExpress.XtraTab
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;

    public enum TabHeaderLocation
    {
        Top,
        Bottom,
        Left,
        Right
    }

    public enum TabOrientation
    {
        Default,
        Horizontal
    }

    public class PageAppearance
    {
        private readonly AppearanceObject header = new AppearanceObject();

        public AppearanceObject Header { get { return this.header; } }
    }

    public class TabPageChangingEventArgs : EventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage page)
        {
            this.Page = page;
        }

        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    /// <summary>A tab page; PageVisible = false takes it out of its tab control, true puts it back where it was.</summary>
    public class XtraTabPage : TabPage
    {
        private TabControl hiddenFrom;
        private int hiddenAt;

        /// <summary>
        /// The image is stored but never drawn on the tab header.
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// Hiding removes the page from TabPages, so indexes and Count change until the page is
        /// shown again. The library keeps hidden pages in the collection and only hides their
        /// headers.
        /// </summary>
        public bool PageVisible
        {
            get { return this.hiddenFrom == null; }
            set
            {
                TabControl control = this.Parent as TabControl;
                if (!value && control != null)
                {
                    this.hiddenFrom = control;
                    this.hiddenAt = control.TabPages.IndexOf(this);
                    control.TabPages.Remove(this);
                }
                else if (value && this.hiddenFrom != null)
                {
                    this.hiddenFrom.TabPages.Insert(Math.Min(this.hiddenAt, this.hiddenFrom.TabPages.Count), this);
                    this.hiddenFrom = null;
                }
            }
        }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly PageAppearance appearancePage = new PageAppearance();
        private XtraTabPage wantedPage;
        private TabOrientation headerOrientation;

        public XtraTabControl()
        {
            this.DrawItem += delegate(object sender, DrawItemEventArgs e)
            {
                e.DrawBackground();
                TextRenderer.DrawText(e.Graphics, this.TabPages[e.Index].Text, this.Font, e.Bounds, this.ForeColor);
            };
        }

        public event TabPageChangingEventHandler SelectedPageChanging;

        public PageAppearance AppearancePage { get { return this.appearancePage; } }

        public TabHeaderLocation HeaderLocation
        {
            get { return (TabHeaderLocation)this.Alignment; }
            set { this.Alignment = (TabAlignment)value; }
        }

        /// <summary>Horizontal headers on a left or right side are drawn by the control itself.</summary>
        public TabOrientation HeaderOrientation
        {
            get { return this.headerOrientation; }
            set
            {
                this.headerOrientation = value;
                if (value == TabOrientation.Horizontal)
                {
                    this.SizeMode = TabSizeMode.Fixed;
                    this.ItemSize = new Size(25, 120);
                    this.DrawMode = TabDrawMode.OwnerDrawFixed;
                }
            }
        }

        /// <summary>The page shown; a page set before it is added is shown at EndInit or when the control is made.</summary>
        public XtraTabPage SelectedTabPage
        {
            get { return this.SelectedTab as XtraTabPage; }
            set
            {
                this.wantedPage = value;
                if (value != null && this.TabPages.Contains(value))
                {
                    this.SelectedTab = value;
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            this.SelectedTabPage = this.wantedPage;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.SelectedTabPage = this.wantedPage;
        }

        /// <summary>
        /// The raised event cannot cancel the change and gives no previous page, unlike the
        /// library's arguments, which carry both.
        /// </summary>
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            XtraTabPage page = e.TabPage as XtraTabPage;
            if (page != null && this.SelectedPageChanging != null)
            {
                this.SelectedPageChanging(this, new TabPageChangingEventArgs(page));
            }
            base.OnSelecting(e);
        }
    }
}
