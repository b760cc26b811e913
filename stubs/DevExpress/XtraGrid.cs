// Stand-in for DevExpress.XtraGrid (DevExpress WinForms): the grid control, its footer summaries and level tree,
// written on System.Windows.Forms. The control shows its main view's rows in a DataGridView, with a footer for the
// summaries and the embedded navigator below it.
namespace DevExpress.XtraGrid
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.LookAndFeel;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    public class GridControl : Control, ISupportInitialize, INavigatableControl
    {
        internal const int InvalidRowHandle = int.MinValue;
        internal readonly DataGridView Grid = new DataGridView();
        internal readonly BindingSource Source = new BindingSource();
        internal readonly Panel Footer = new Panel();
        private readonly ControlNavigator navigator = new ControlNavigator();
        private readonly List<BaseView> viewCollection = new List<BaseView>();
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private readonly GridLevelTree levelTree = new GridLevelTree();
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private BaseView mainView;
        private object dataSource;
        private bool useEmbeddedNavigator;
        private int focusedPosition = -1;

        public GridControl()
        {
            this.Grid.Dock = DockStyle.Fill;
            this.Grid.ReadOnly = true;
            this.Grid.AllowUserToAddRows = false;
            this.Grid.AllowUserToDeleteRows = false;
            this.Grid.AutoGenerateColumns = false;
            this.Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.Grid.BackgroundColor = SystemColors.Window;
            this.Grid.EnableHeadersVisualStyles = false;
            this.Grid.DataSource = this.Source;
            this.Footer.Dock = DockStyle.Bottom;
            this.Footer.Height = 22;
            this.Footer.Visible = false;
            this.navigator.Dock = DockStyle.Bottom;
            this.navigator.Visible = false;
            this.navigator.NavigatableControl = this;
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.Footer);
            this.Controls.Add(this.navigator);

            // The grid sits at (0, 0), so its mouse positions are the control's own.
            this.Grid.MouseDown += delegate(object s, MouseEventArgs e)
            {
                this.View(v => v.PostEditor());
                this.OnMouseDown(e);
            };
            this.Grid.DoubleClick += delegate(object s, EventArgs e) { this.OnDoubleClick(e); };
            this.Grid.KeyDown += delegate(object s, KeyEventArgs e)
            {
                this.OnKeyDown(e);
                this.View(v => v.OnGridKeyDown(e));
            };
            this.Grid.KeyPress += delegate(object s, KeyPressEventArgs e) { this.View(v => v.OnGridKeyPress(e)); };
            this.Grid.CellFormatting += delegate(object s, DataGridViewCellFormattingEventArgs e) { this.View(v => v.FormatCell(e)); };
            this.Grid.CellClick += delegate(object s, DataGridViewCellEventArgs e) { this.View(v => v.OnCellClick(e.RowIndex)); };
            this.Grid.CellPainting += delegate(object s, DataGridViewCellPaintingEventArgs e) { this.View(v => v.OnCellPainting(e)); };
            this.Grid.CellLeave += delegate { this.View(v => v.PostEditor()); };
            this.Grid.Scroll += delegate
            {
                this.View(v => v.PostEditor());
                this.Footer.Invalidate();
            };
            this.Grid.ColumnWidthChanged += delegate { this.Footer.Invalidate(); };
            this.Grid.Sorted += delegate { this.View(v => v.OnEndSorting()); };
            this.Grid.DataError += delegate(object s, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };
            this.Leave += delegate { this.View(v => v.PostEditor()); };
            this.Footer.Paint += delegate(object s, PaintEventArgs e) { this.View(v => v.PaintFooter(e.Graphics)); };
            this.Source.ListChanged += delegate { this.DataChanged(); };
            this.Source.PositionChanged += delegate
            {
                this.DataChanged();
                // Rebinding (RefreshData) raises PositionChanged without a move; only a move of the focus is a change.
                if (this.Source.Position != this.focusedPosition)
                {
                    this.focusedPosition = this.Source.Position;
                    this.View(v => v.OnFocusedRowChanged());
                }
            };
        }

        public object DataSource
        {
            get { return this.dataSource; }
            set
            {
                this.View(v => v.HideEditor());
                this.dataSource = value;
                this.Source.DataSource = value;
                this.Source.ResetBindings(true);
                this.View(v => v.Bind());
            }
        }

        public BaseView MainView
        {
            get { return this.mainView; }
            set
            {
                this.mainView = value;
                if (value != null && value.GridControl == null)
                {
                    value.GridControl = this;
                }
                this.View(v => v.Bind());
            }
        }

        /// <summary>
        /// Always the main view, since no detail view ever opens; in DevExpress this returns
        /// whichever view has the focus, which can be a detail view.
        /// </summary>
        public BaseView FocusedView { get { return this.mainView; } }

        public ControlNavigator EmbeddedNavigator { get { return this.navigator; } }

        public bool UseEmbeddedNavigator
        {
            get { return this.useEmbeddedNavigator; }
            set { this.useEmbeddedNavigator = value; this.navigator.Visible = value; }
        }

        public List<BaseView> ViewCollection { get { return this.viewCollection; } }

        public RepositoryItemCollection RepositoryItems { get { return this.repositoryItems; } }

        public GridLevelTree LevelTree { get { return this.levelTree; } }

        public UserLookAndFeel LookAndFeel { get { return this.lookAndFeel; } }

        /// <summary>True while the grid or the editor open in it has the focus.</summary>
        public new bool Focused { get { return this.ContainsFocus; } }

        internal bool Initializing { get; private set; }

        public new bool Focus()
        {
            return this.Grid.Focus();
        }

        public void RefreshDataSource()
        {
            this.View(v => v.RefreshData());
        }

        public void BeginInit()
        {
            this.Initializing = true;
        }

        public void EndInit()
        {
            this.Initializing = false;
            this.View(v => v.Bind());
        }

        void INavigatableControl.DoAction(NavigatorButtonType type)
        {
            this.View(v => v.DoAction(type));
        }

        private void DataChanged()
        {
            this.Footer.Invalidate();
            this.navigator.ShowPosition(this.Source.Count == 0 ? 0 : this.Source.Position + 1, this.Source.Count);
        }

        /// <summary>
        /// Only a GridView main view is ever called, so any other BaseView set as MainView stays
        /// unbound and blank here, though DevExpress would bind and draw it.
        /// </summary>
        private void View(Action<GridView> action)
        {
            GridView view = this.mainView as GridView;
            if (view != null)
            {
                action(view);
            }
        }
    }

    public class GridLevelNode
    {
        public string RelationName { get; set; }
    }

    /// <summary>Master-detail levels; no detail view is shown.</summary>
    public class GridLevelTree
    {
        private readonly List<GridLevelNode> nodes = new List<GridLevelNode>();

        public List<GridLevelNode> Nodes { get { return this.nodes; } }
    }

    /// <summary>A footer total over the view's rows, worked out each time it is read.</summary>
    public class GridSummaryItem
    {
        internal GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            this.SummaryType = summaryType;
            this.FieldName = fieldName;
            this.DisplayFormat = displayFormat;
        }

        internal SummaryItemType SummaryType { get; private set; }

        internal string FieldName { get; private set; }

        public string DisplayFormat { get; set; }

        public object SummaryValue
        {
            get
            {
                GridView view = this.Column == null ? null : this.Column.View;
                if (view == null || this.SummaryType == SummaryItemType.None)
                {
                    return null;
                }
                string field = string.IsNullOrEmpty(this.FieldName) ? this.Column.FieldName : this.FieldName;
                decimal sum = 0, min = decimal.MaxValue, max = decimal.MinValue;
                int count = 0;
                for (int i = 0; i < view.RowCount; i++)
                {
                    object value = view.GetRowCellValue(i, field);
                    if (value == null || value == DBNull.Value)
                    {
                        continue;
                    }
                    count++;
                    if (this.SummaryType != SummaryItemType.Count)
                    {
                        // Each counted value must convert to decimal, so Min or Max over dates or
                        // text throws here, while DevExpress compares such values directly.
                        decimal d = Convert.ToDecimal(value);
                        sum += d;
                        min = Math.Min(min, d);
                        max = Math.Max(max, d);
                    }
                }
                switch (this.SummaryType)
                {
                    case SummaryItemType.Count:
                        return count;
                    case SummaryItemType.Min:
                        return count == 0 ? null : (object)min;
                    case SummaryItemType.Max:
                        return count == 0 ? null : (object)max;
                    case SummaryItemType.Average:
                        return count == 0 ? null : (object)(sum / count);
                    // SummaryItemType.Custom also lands here and gives the plain sum, where
                    // DevExpress takes the value from the view's CustomSummaryCalculate event.
                    default:
                        return sum;
                }
            }
        }

        internal GridColumn Column { get; set; }

        internal string Text
        {
            get
            {
                object value = this.SummaryValue;
                if (value == null)
                {
                    return "";
                }
                return string.IsNullOrEmpty(this.DisplayFormat) ? Convert.ToString(value) : string.Format(this.DisplayFormat, value);
            }
        }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem(SummaryItemType summaryType) : this(summaryType, "", "")
        {
        }

        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
            : base(summaryType, fieldName, displayFormat)
        {
        }
    }

    public class GridColumnSummaryItemCollection : Collection<GridSummaryItem>
    {
        private readonly GridColumn column;

        internal GridColumnSummaryItemCollection(GridColumn column)
        {
            this.column = column;
        }

        public void AddRange(GridSummaryItem[] items)
        {
            foreach (GridSummaryItem item in items)
            {
                this.Add(item);
            }
        }

        protected override void InsertItem(int index, GridSummaryItem item)
        {
            item.Column = this.column;
            base.InsertItem(index, item);
            this.column.Changed();
        }
    }
}

namespace DevExpress.XtraGrid.Drawing
{
    public class GridColumnsInfo
    {
        internal GridColumnsInfo(int count)
        {
            this.ColumnsCount = count;
        }

        /// <summary>The number of visible columns.</summary>
        public int ColumnsCount { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Blending
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.XtraGrid.Events
{
    internal class Placeholder
    {
    }
}
