// Stand-in for DevExpress.XtraGrid.Columns (DevExpress WinForms): grid columns, written on System.Windows.Forms.
namespace DevExpress.XtraGrid.Columns
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>A column of a view: the field it shows, where and how. VisibleIndex is the place among the
    /// visible columns, -1 when hidden.</summary>
    public class GridColumn : Component
    {
        private readonly OptionsColumn optionsColumn = new OptionsColumn();
        private readonly AppearanceObjectEx appearanceHeader = new AppearanceObjectEx();
        private readonly AppearanceObjectEx appearanceCell = new AppearanceObjectEx();
        private readonly FormatInfo displayFormat = new FormatInfo();
        private readonly GridColumnSummaryItemCollection summary;
        private string fieldName = "";
        private string caption;
        private int width = 75;
        private int visibleIndex = -1;
        private RepositoryItem columnEdit;

        public GridColumn()
        {
            this.summary = new GridColumnSummaryItemCollection(this);
        }

        public string Name { get; set; }

        public string FieldName
        {
            get { return this.fieldName; }
            set { this.fieldName = value ?? ""; this.Changed(); }
        }

        public string Caption
        {
            get { return this.caption ?? this.fieldName; }
            set { this.caption = value; this.Changed(); }
        }

        public int Width
        {
            get { return this.width; }
            set { this.width = value; this.Changed(); }
        }

        public bool Visible
        {
            get { return this.VisibleIndex >= 0; }
            set
            {
                if (value != this.Visible)
                {
                    this.VisibleIndex = value ? int.MaxValue : -1;
                }
            }
        }

        public int VisibleIndex
        {
            get { return this.View == null ? this.visibleIndex : this.View.VisibleColumns.IndexOf(this); }
            set
            {
                this.visibleIndex = value;
                if (this.View != null)
                {
                    this.View.SetVisibleIndex(this, value);
                }
            }
        }

        public RepositoryItem ColumnEdit
        {
            get { return this.columnEdit; }
            set { this.columnEdit = value; this.Changed(); }
        }

        public OptionsColumn OptionsColumn { get { return this.optionsColumn; } }

        public AppearanceObjectEx AppearanceHeader { get { return this.appearanceHeader; } }

        public AppearanceObjectEx AppearanceCell { get { return this.appearanceCell; } }

        public FormatInfo DisplayFormat { get { return this.displayFormat; } }

        public GridColumnSummaryItemCollection Summary { get { return this.summary; } }

        /// <summary>The first footer summary, made (empty) when there is none.</summary>
        public GridColumnSummaryItem SummaryItem
        {
            get
            {
                if (this.summary.Count == 0)
                {
                    this.summary.Add(new GridColumnSummaryItem(SummaryItemType.None));
                }
                return (GridColumnSummaryItem)this.summary[0];
            }
        }

        /// <summary>The footer text: the first summary's value in its DisplayFormat.</summary>
        public string SummaryText
        {
            get { return this.summary.Count == 0 ? "" : this.summary[0].Text; }
        }

        internal GridView View { get; set; }

        /// <summary>The (pending) VisibleIndex given before the column joined a view.</summary>
        internal int PendingVisibleIndex { get { return this.visibleIndex; } }

        internal void Changed()
        {
            if (this.View != null)
            {
                this.View.LayoutChanged();
            }
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView view;

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        /// <summary>The column with that FieldName, or null.</summary>
        internal GridColumn ByField(string fieldName)
        {
            foreach (GridColumn column in this)
            {
                if (string.Equals(column.FieldName, fieldName, StringComparison.OrdinalIgnoreCase))
                {
                    return column;
                }
            }
            return null;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
            {
                this.Add(column);
            }
        }

        protected override void InsertItem(int index, GridColumn column)
        {
            base.InsertItem(index, column);
            column.View = this.view;
            if (column.PendingVisibleIndex >= 0)
            {
                this.view.SetVisibleIndex(column, column.PendingVisibleIndex);
            }
        }
    }

    public class OptionsColumn
    {
        public OptionsColumn()
        {
            this.AllowEdit = true;
            this.AllowFocus = true;
            this.AllowMove = true;
        }

        public bool AllowEdit { get; set; }

        public bool AllowFocus { get; set; }

        public bool ReadOnly { get; set; }

        public bool AllowMove { get; set; }
    }
}
