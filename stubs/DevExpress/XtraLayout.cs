// Stand-in for DevExpress.XtraLayout (DevExpress WinForms): a layout control that stacks its groups and items
// top to bottom and sizes their controls; a group with borders has a caption bar that collapses and expands it.
namespace DevExpress.XtraLayout
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;

    public enum SizeConstraintsType
    {
        Default,
        Custom
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class LayoutControl : Panel, ISupportInitialize
    {
        private readonly OptionsCustomizationForm optionsCustomizationForm = new OptionsCustomizationForm();
        private LayoutControlGroup root;

        public OptionsCustomizationForm OptionsCustomizationForm { get { return this.optionsCustomizationForm; } }

        public LayoutControlGroup Root
        {
            get { return this.root; }
            set
            {
                this.root = value;
                value.IsRoot = true;
                this.PerformLayout();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            this.PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (this.root != null)
            {
                this.root.Arrange(this, this.ClientRectangle);
            }
        }
    }

    /// <summary>An item of a layout: its design-time place and size tell the order and the width shares.</summary>
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public BaseLayoutItem()
        {
            this.TextVisible = true;
        }

        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public string Name { get; set; }
        public Size Size { get; set; }
        public string Text { get; set; }
        public bool TextVisible { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The height the item must have, or null when it takes a share of the free height.</summary>
        internal virtual int? FixedHeight
        {
            get { return null; }
        }

        internal virtual void Arrange(LayoutControl owner, Rectangle bounds)
        {
        }

        internal virtual void Hide()
        {
        }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Size TextSize { get; set; }
        public int TextToControlDistance { get; set; }

        /// <summary>
        /// Only a Custom constraint with a MaxSize height fixes the height; MinSize and the
        /// design-time Size height are never read, though DevExpress sizes items by them.
        /// </summary>
        internal override int? FixedHeight
        {
            get
            {
                if (this.SizeConstraintsType == SizeConstraintsType.Custom && this.MaxSize.Height > 0)
                {
                    return this.MaxSize.Height;
                }
                return null;
            }
        }

        /// <summary>
        /// Only the control is placed, and no caption label appears beside it as in DevExpress,
        /// because Text, TextVisible, TextSize and TextToControlDistance are ignored.
        /// </summary>
        internal override void Arrange(LayoutControl owner, Rectangle bounds)
        {
            if (this.Control != null)
            {
                bounds.Inflate(-2, -2);
                this.Control.Bounds = bounds;
                this.Control.Visible = true;
            }
        }

        internal override void Hide()
        {
            if (this.Control != null)
            {
                this.Control.Visible = false;
            }
        }
    }

    public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
    {
        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items)
            {
                this.Add(item);
            }
        }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        private const int CaptionHeight = 20;
        private readonly LayoutGroupItemCollection items = new LayoutGroupItemCollection();
        private readonly AppearanceObject appearanceGroup = new AppearanceObject();
        private readonly AppearanceObject appearanceItemCaption = new AppearanceObject();
        private bool expanded = true;
        private Label caption;
        private LayoutControl owner;

        public LayoutControlGroup()
        {
            this.GroupBordersVisible = true;
        }

        public LayoutGroupItemCollection Items { get { return this.items; } }
        public AppearanceObject AppearanceGroup { get { return this.appearanceGroup; } }
        public AppearanceObject AppearanceItemCaption { get { return this.appearanceItemCaption; } }
        /// <summary>
        /// Nothing in this stub reads EnableIndentsWithoutBorders, ExpandButtonLocation or
        /// AppearanceItemCaption, which DevExpress uses for indents, button placement and item
        /// caption style.
        /// </summary>
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public GroupElementLocation ExpandButtonLocation { get; set; }
        public bool ExpandButtonVisible { get; set; }
        public bool ExpandOnDoubleClick { get; set; }
        public bool GroupBordersVisible { get; set; }
        public Utils.Padding Padding { get; set; }

        public bool Expanded
        {
            get { return this.expanded; }
            set
            {
                this.expanded = value;
                if (this.owner != null)
                {
                    this.owner.PerformLayout();
                }
            }
        }

        internal bool IsRoot { get; set; }

        private bool HasCaption
        {
            get { return this.GroupBordersVisible && !this.IsRoot; }
        }

        internal override int? FixedHeight
        {
            get
            {
                int height = (this.HasCaption ? CaptionHeight : 0) + this.Padding.Top + this.Padding.Bottom;
                if (!this.expanded)
                {
                    return height;
                }
                foreach (List<BaseLayoutItem> row in this.Rows())
                {
                    int? rowHeight = RowHeight(row);
                    if (rowHeight == null)
                    {
                        return null;
                    }
                    height += rowHeight.Value;
                }
                return height;
            }
        }

        internal override void Arrange(LayoutControl owner, Rectangle bounds)
        {
            this.owner = owner;
            Rectangle content = bounds;
            if (this.HasCaption)
            {
                this.ShowCaption(owner, new Rectangle(bounds.X, bounds.Y, bounds.Width, CaptionHeight));
                content = new Rectangle(bounds.X, bounds.Y + CaptionHeight, bounds.Width, bounds.Height - CaptionHeight);
            }
            content = new Rectangle(content.X + this.Padding.Left, content.Y + this.Padding.Top,
                content.Width - this.Padding.Left - this.Padding.Right, content.Height - this.Padding.Top - this.Padding.Bottom);
            if (!this.expanded)
            {
                foreach (BaseLayoutItem item in this.items)
                {
                    item.Hide();
                }
                return;
            }
            List<List<BaseLayoutItem>> rows = this.Rows();
            int free = content.Height;
            int shares = 0;
            foreach (List<BaseLayoutItem> row in rows)
            {
                int? height = RowHeight(row);
                free -= height ?? 0;
                shares += height == null ? 1 : 0;
            }
            int y = content.Y;
            foreach (List<BaseLayoutItem> row in rows)
            {
                // Unlike DevExpress, free rows split the leftover height equally whatever their
                // design-time heights: 300 pixels with one fixed row of 40 and two free rows gives
                // each free row 130.
                int height = RowHeight(row) ?? Math.Max(0, free / shares);
                int total = row.Sum(item => Math.Max(1, item.Size.Width));
                int x = content.X;
                for (int i = 0; i < row.Count; i++)
                {
                    int width = i == row.Count - 1 ? content.Right - x : content.Width * Math.Max(1, row[i].Size.Width) / total;
                    row[i].Arrange(owner, new Rectangle(x, y, width, height));
                    x += width;
                }
                y += height;
            }
        }

        internal override void Hide()
        {
            if (this.caption != null)
            {
                this.caption.Visible = false;
            }
            foreach (BaseLayoutItem item in this.items)
            {
                item.Hide();
            }
        }

        private static int? RowHeight(List<BaseLayoutItem> row)
        {
            int height = 0;
            foreach (BaseLayoutItem item in row)
            {
                int? fixedHeight = item.FixedHeight;
                if (fixedHeight == null)
                {
                    return null;
                }
                height = Math.Max(height, fixedHeight.Value);
            }
            return height;
        }

        /// <summary>The items in rows: those of one design-time top edge side by side, left to right.</summary>
        private List<List<BaseLayoutItem>> Rows()
        {
            // Items get no row span, so an item whose top edge matches no other item's takes a row
            // of its own, where DevExpress can place it beside a taller item spanning several
            // rows.
            List<List<BaseLayoutItem>> rows = new List<List<BaseLayoutItem>>();
            foreach (IGrouping<int, BaseLayoutItem> row in this.items.OrderBy(item => item.Location.X).GroupBy(item => item.Location.Y).OrderBy(row => row.Key))
            {
                rows.Add(row.ToList());
            }
            return rows;
        }

        private void ShowCaption(LayoutControl owner, Rectangle bounds)
        {
            if (this.caption == null)
            {
                this.caption = new Label();
                this.caption.BorderStyle = BorderStyle.FixedSingle;
                this.caption.TextAlign = ContentAlignment.MiddleLeft;
                // The expand button is only a [-] or [+] prefix on a Label, so a click anywhere on
                // the caption toggles the group, where DevExpress reacts to the button alone.
                this.caption.Click += delegate
                {
                    if (this.ExpandButtonVisible)
                    {
                        this.Expanded = !this.expanded;
                    }
                };
                this.caption.DoubleClick += delegate
                {
                    if (this.ExpandOnDoubleClick && !this.ExpandButtonVisible)
                    {
                        this.Expanded = !this.expanded;
                    }
                };
                owner.Controls.Add(this.caption);
            }
            this.caption.Text = (this.ExpandButtonVisible ? (this.expanded ? "[-] " : "[+] ") : "") + this.Text;
            this.caption.Bounds = bounds;
            this.caption.Visible = true;
            this.appearanceGroup.ApplyTo(this.caption);
        }
    }
}

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) : this()
        {
            this.Left = left;
            this.Right = right;
            this.Top = top;
            this.Bottom = bottom;
        }

        public int Left { get; private set; }
        public int Right { get; private set; }
        public int Top { get; private set; }
        public int Bottom { get; private set; }
    }
}
