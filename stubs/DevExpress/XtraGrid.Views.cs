// Stand-in for DevExpress.XtraGrid.Views.Base and .Views.Grid (DevExpress WinForms): the grid view, its options,
// events and hit/view info, written on System.Windows.Forms. The view reads and writes the rows of its GridControl's
// data source (a DataTable or a list) and drives the control's DataGridView; a row handle is the index of a row as
// shown. Cells are edited with the editor that the column's repository item makes, laid over the cell.
namespace DevExpress.XtraGrid.Views.Base
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base.ViewInfo;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public abstract class BaseView : Component, ISupportInitialize
    {
        private bool initializing;

        public string Name { get; set; }

        public GridControl GridControl { get; set; }

        internal bool Initializing
        {
            get { return this.initializing || (this.GridControl != null && this.GridControl.Initializing); }
        }

        public void BeginInit()
        {
            this.initializing = true;
        }

        public void EndInit()
        {
            this.initializing = false;
            this.Bind();
        }

        public BaseViewInfo GetViewInfo()
        {
            GridView view = this as GridView;
            return new GridViewInfo(view == null ? 0 : view.VisibleColumns.Count);
        }

        /// <summary>Reads the rows again from the data source.</summary>
        public abstract void RefreshData();

        /// <summary>Closes the open cell editor without keeping its value.</summary>
        public abstract void HideEditor();

        internal abstract void Bind();
    }

    public abstract class ColumnView : BaseView
    {
        public abstract int FocusedRowHandle { get; set; }

        public abstract DataRow GetDataRow(int rowHandle);
    }

    /// <summary>
    /// Offers only Auto and Never; DevExpress's ScrollVisibility also has Always. In LayoutChanged
    /// anything but Never shows the scroll bar.
    /// </summary>
    public enum ScrollVisibility
    {
        Auto,
        Never
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            this.RowHandle = rowHandle;
            this.Column = column;
            this.Value = value;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object Value { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>
    /// Has no members in this stub. DevExpress's FocusedRowChangedEventArgs gives the previous and
    /// the new focused row handles, so a handler here has to read FocusedRowHandle from the view.
    /// </summary>
    public class FocusedRowChangedEventArgs : EventArgs
    {
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>
    /// Has no members in this stub. DevExpress's RowCellCustomDrawEventArgs gives the Graphics,
    /// bounds, column, row handle, cell value, display text, appearance and Handled. OnCellPainting
    /// raises it with none of these, so a handler cannot draw or change the cell.
    /// </summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    public class BaseViewInfo
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public class GridView : ColumnView
    {
        private readonly GridColumnCollection columns;
        private readonly List<GridColumn> shown = new List<GridColumn>();
        private readonly GridOptionsBehavior optionsBehavior = new GridOptionsBehavior();
        private readonly GridOptionsView optionsView = new GridOptionsView();
        private readonly GridOptionsSelection optionsSelection = new GridOptionsSelection();
        private readonly GridOptionsCustomization optionsCustomization = new GridOptionsCustomization();
        private readonly GridOptionsMenu optionsMenu = new GridOptionsMenu();
        private readonly GridOptionsNavigation optionsNavigation = new GridOptionsNavigation();
        private readonly GridViewAppearances appearance = new GridViewAppearances();
        private readonly GridViewPrintAppearances appearancePrint = new GridViewPrintAppearances();
        private BaseEdit editor;
        private GridColumn editorColumn;
        private int editorRow;
        private BindingSource countedSource;
        private int countedRows;

        public GridView()
        {
            this.columns = new GridColumnCollection(this);
        }

        public event CellValueChangedEventHandler CellValueChanged;

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public event RowCellClickEventHandler RowCellClick;

        public event RowClickEventHandler RowClick;

        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public event EventHandler EndSorting;

        /// <summary>Raised when the number of rows in the view changes.</summary>
        public event EventHandler RowCountChanged;

        public GridColumnCollection Columns { get { return this.columns; } }

        public GridOptionsBehavior OptionsBehavior { get { return this.optionsBehavior; } }

        public GridOptionsView OptionsView { get { return this.optionsView; } }

        public GridOptionsSelection OptionsSelection { get { return this.optionsSelection; } }

        public GridOptionsCustomization OptionsCustomization { get { return this.optionsCustomization; } }

        public GridOptionsMenu OptionsMenu { get { return this.optionsMenu; } }

        public GridOptionsNavigation OptionsNavigation { get { return this.optionsNavigation; } }

        public GridViewAppearances Appearance { get { return this.appearance; } }

        public GridViewPrintAppearances AppearancePrint { get { return this.appearancePrint; } }

        public int RowHeight { get; set; }

        public int ColumnPanelRowHeight { get; set; }

        public int FooterPanelHeight { get; set; }

        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public ScrollVisibility HorzScrollVisibility { get; set; }

        public ScrollVisibility VertScrollVisibility { get; set; }

        public ScrollStyleFlags ScrollStyle { get; set; }

        /// <summary>
        /// RowCount and DataRowCount both give the source's row count here, because this stub has
        /// no grouping and no new item row. In DevExpress, RowCount also counts group rows.
        /// </summary>
        public int RowCount { get { return this.Rows.Count; } }

        public int DataRowCount { get { return this.Rows.Count; } }

        /// <summary>The focused row's handle, GridControl.InvalidRowHandle when there are no rows.</summary>
        public override int FocusedRowHandle
        {
            get { return this.RowCount == 0 ? GridControl.InvalidRowHandle : this.GridControl.Source.Position; }
            set
            {
                if (value >= 0 && value < this.RowCount)
                {
                    this.PostEditor();
                    this.GridControl.Source.Position = value;
                }
            }
        }

        /// <summary>
        /// Has only a getter in this stub, while DevExpress's FocusedColumn can also be set. With
        /// no current DataGridView cell it falls back to the first visible column, or null when
        /// there are none.
        /// </summary>
        public GridColumn FocusedColumn
        {
            get
            {
                DataGridViewCell cell = this.IsMain ? this.GridControl.Grid.CurrentCell : null;
                if (cell != null)
                {
                    return this.ColumnAt(cell.ColumnIndex);
                }
                return this.VisibleColumns.Count > 0 ? this.VisibleColumns[0] : null;
            }
        }

        public int TopRowIndex
        {
            get { return this.IsMain ? Math.Max(0, this.GridControl.Grid.FirstDisplayedScrollingRowIndex) : 0; }
            set
            {
                if (this.RowCount > 0 && this.GridControl.Grid.Rows.Count == this.RowCount)
                {
                    this.GridControl.Grid.FirstDisplayedScrollingRowIndex = Math.Max(0, Math.Min(value, this.RowCount - 1));
                }
            }
        }

        /// <summary>The visible columns in their order.</summary>
        internal virtual List<GridColumn> VisibleColumns { get { return this.shown; } }

        /// <summary>The visible columns in the order of their VisibleIndex.</summary>
        internal List<GridColumn> Shown { get { return this.shown; } }

        private bool IsMain { get { return this.GridControl != null && this.GridControl.MainView == this; } }

        private IList Rows { get { return this.IsMain ? (IList)this.GridControl.Source : new object[0]; } }

        public new GridViewInfo GetViewInfo()
        {
            return (GridViewInfo)base.GetViewInfo();
        }

        public GridHitInfo CalcHitInfo(Point point)
        {
            if (this.GridControl == null)
            {
                return new GridHitInfo(false);
            }
            DataGridView.HitTestInfo hit = this.GridControl.Grid.HitTest(point.X, point.Y);
            return new GridHitInfo(hit.RowIndex >= 0 &&
                (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader));
        }

        public override DataRow GetDataRow(int rowHandle)
        {
            DataRowView row = this.Row(rowHandle) as DataRowView;
            return row == null ? null : row.Row;
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            object row = this.Row(rowHandle);
            PropertyDescriptor property = this.Property(fieldName);
            return row == null || property == null ? null : property.GetValue(row);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return this.GetRowCellValue(rowHandle, column.FieldName);
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            GridColumn column = this.columns.ByField(fieldName);
            return column != null ? this.GetRowCellDisplayText(rowHandle, column) : Convert.ToString(this.GetRowCellValue(rowHandle, fieldName));
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return this.DisplayText(column, this.GetRowCellValue(rowHandle, column.FieldName));
        }

        /// <summary>Writes the value into the row and raises CellValueChanged for the field's column.</summary>
        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            GridColumn column = this.columns.ByField(fieldName);
            if (this.SetValue(rowHandle, fieldName, value) && column != null)
            {
                this.OnCellValueChanged(rowHandle, column, value);
            }
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (this.SetValue(rowHandle, column.FieldName, value))
            {
                this.OnCellValueChanged(rowHandle, column, value);
            }
        }

        public void SetFocusedRowCellValue(string fieldName, object value)
        {
            this.SetRowCellValue(this.FocusedRowHandle, fieldName, value);
        }

        /// <summary>The row's index in the DataTable (or list) itself, which sorting does not change.</summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            object row = this.Row(rowHandle);
            DataRowView view = row as DataRowView;
            if (row == null)
            {
                return -1;
            }
            return view != null ? view.Row.Table.Rows.IndexOf(view.Row) : rowHandle;
        }

        /// <summary>The handle of the first row whose field holds the value, GridControl.InvalidRowHandle if none.</summary>
        public int LocateByValue(string fieldName, object value)
        {
            PropertyDescriptor property = this.Property(fieldName);
            for (int i = 0; property != null && i < this.RowCount; i++)
            {
                object cell = property.GetValue(this.Rows[i]);
                if (object.Equals(cell, value) || (cell != null && value != null && Convert.ToString(cell) == Convert.ToString(value)))
                {
                    return i;
                }
            }
            return GridControl.InvalidRowHandle;
        }

        /// <summary>Deletes the row from the data source; the focus stays on the same place.</summary>
        public void DeleteRow(int rowHandle)
        {
            if (this.Row(rowHandle) != null)
            {
                int focused = this.FocusedRowHandle;
                this.HideEditor();
                // Mono's DataGridView can fail moving its current cell as a bound row goes, so it reloads instead.
                this.GridControl.Source.RaiseListChangedEvents = false;
                this.GridControl.Source.RemoveAt(rowHandle);
                this.GridControl.Source.RaiseListChangedEvents = true;
                this.GridControl.Source.ResetBindings(false);
                this.FocusedRowHandle = Math.Min(focused > rowHandle ? focused - 1 : focused, this.RowCount - 1);
            }
        }

        public void DeleteSelectedRows()
        {
            foreach (int rowHandle in this.GetSelectedRows().OrderByDescending(h => h))
            {
                this.DeleteRow(rowHandle);
            }
        }

        /// <summary>The selected rows; without MultiSelect, the focused row.</summary>
        public int[] GetSelectedRows()
        {
            if (!this.optionsSelection.MultiSelect)
            {
                return this.FocusedRowHandle >= 0 ? new[] { this.FocusedRowHandle } : new int[0];
            }
            return this.IsMain ? this.GridControl.Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray() : new int[0];
        }

        public void SelectRow(int rowHandle)
        {
            if (this.IsMain && rowHandle >= 0 && rowHandle < this.GridControl.Grid.Rows.Count)
            {
                this.GridControl.Grid.Rows[rowHandle].Selected = true;
            }
        }

        public void ClearSelection()
        {
            if (this.IsMain)
            {
                this.GridControl.Grid.ClearSelection();
            }
        }

        public void MoveLast()
        {
            this.FocusedRowHandle = this.RowCount - 1;
        }

        public override void RefreshData()
        {
            if (this.IsMain)
            {
                int position = this.GridControl.Source.Position;
                this.HideEditor();
                this.GridControl.Source.ResetBindings(false);
                this.FocusedRowHandle = position;
                this.GridControl.Grid.Invalidate();
            }
        }

        public override void HideEditor()
        {
            BaseEdit edit = this.editor;
            this.editor = null;
            if (edit != null)
            {
                bool focused = edit.ContainsFocus;
                edit.Parent.Controls.Remove(edit);
                this.GridControl.Grid.BeginInvoke((MethodInvoker)edit.Dispose);
                if (focused)
                {
                    this.GridControl.Grid.Focus();
                }
            }
        }

        internal override void Bind()
        {
            if (!this.IsMain || this.Initializing)
            {
                return;
            }
            if (this.countedSource != this.GridControl.Source)
            {
                this.countedSource = this.GridControl.Source;
                this.countedSource.ListChanged += delegate { this.OnRowCountChanged(); };
            }
            this.OnRowCountChanged();
            if (this.columns.Count == 0)
            {
                foreach (PropertyDescriptor property in this.GridControl.Source.GetItemProperties(null))
                {
                    this.columns.Add(new GridColumn { FieldName = property.Name, Visible = true });
                }
            }
            this.LayoutChanged();
        }

        internal void SetVisibleIndex(GridColumn column, int index)
        {
            this.shown.Remove(column);
            if (index >= 0)
            {
                this.shown.Insert(Math.Min(index, this.shown.Count), column);
            }
            this.LayoutChanged();
        }

        /// <summary>Builds the DataGridView's columns and look from the view's columns and options.</summary>
        internal void LayoutChanged()
        {
            if (!this.IsMain || this.Initializing)
            {
                return;
            }
            this.HideEditor();
            DataGridView grid = this.GridControl.Grid;
            int position = this.GridControl.Source.Position;
            grid.Columns.Clear();
            foreach (GridColumn column in this.VisibleColumns)
            {
                PropertyDescriptor property = this.Property(column.FieldName);
                DataGridViewColumn gridColumn = this.IsCheck(column) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                gridColumn.DataPropertyName = property == null ? column.FieldName : property.Name;
                gridColumn.HeaderText = this.HeaderText(column);
                gridColumn.Width = Math.Max(column.Width, 5);
                gridColumn.Tag = column;
                gridColumn.SortMode = this.optionsCustomization.AllowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                Style(gridColumn.DefaultCellStyle, column.AppearanceCell,
                    property != null && IsNumeric(property.PropertyType) && !(column.ColumnEdit is RepositoryItemLookUpEditBase));
                Style(gridColumn.HeaderCell.Style, column.AppearanceHeader, false);
                if (gridColumn.HeaderText.Contains("\n"))
                {
                    gridColumn.HeaderCell.Style.WrapMode = DataGridViewTriState.True;
                    grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                }
                grid.Columns.Add(gridColumn);
            }
            grid.MultiSelect = this.optionsSelection.MultiSelect;
            grid.RowHeadersVisible = this.optionsView.ShowIndicator;
            grid.AllowUserToResizeColumns = this.optionsCustomization.AllowColumnResizing;
            // Uses one fixed colour. DevExpress takes the even rows' look from Appearance.EvenRow,
            // which this stub's GridViewAppearances does not have.
            grid.AlternatingRowsDefaultCellStyle.BackColor = this.optionsView.EnableAppearanceEvenRow ? Color.FromArgb(242, 245, 250) : Color.Empty;
            grid.ScrollBars = (this.HorzScrollVisibility == ScrollVisibility.Never ? ScrollBars.None : ScrollBars.Horizontal) |
                (this.VertScrollVisibility == ScrollVisibility.Never ? ScrollBars.None : ScrollBars.Vertical);
            if (this.RowHeight > 0)
            {
                grid.RowTemplate.Height = this.RowHeight;
            }
            if (this.ColumnPanelRowHeight > 0)
            {
                grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                grid.ColumnHeadersHeight = this.ColumnPanelRowHeight;
            }
            Style(grid.DefaultCellStyle, this.appearance.Row, false);
            Style(grid.ColumnHeadersDefaultCellStyle, this.appearance.HeaderPanel, false);
            this.GridControl.Footer.Visible = this.optionsView.ShowFooter;
            if (this.FooterPanelHeight > 0)
            {
                this.GridControl.Footer.Height = this.FooterPanelHeight;
            }
            this.FocusedRowHandle = position;
            this.GridControl.Footer.Invalidate();
        }

        internal virtual string HeaderText(GridColumn column)
        {
            return column.Caption;
        }

        /// <summary>A cell's text: the column's DisplayFormat, else its editor's display text.</summary>
        internal string DisplayText(GridColumn column, object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return "";
            }
            RepositoryItem item = column.ColumnEdit;
            string format = column.DisplayFormat.FormatString;
            if (!string.IsNullOrEmpty(format) && column.DisplayFormat.FormatType != FormatType.None && value is IFormattable &&
                !(item is RepositoryItemLookUpEditBase))
            {
                return format.Contains("{") ? string.Format(format, value) : ((IFormattable)value).ToString(format, null);
            }
            if (item != null)
            {
                return item.GetDisplayText(value);
            }
            return value is DateTime ? ((DateTime)value).ToString("d") : Convert.ToString(value);
        }

        internal void FormatCell(DataGridViewCellFormattingEventArgs e)
        {
            GridColumn column = this.ColumnAt(e.ColumnIndex);
            if (e.RowIndex >= 0 && column != null && !this.IsCheck(column))
            {
                e.Value = this.DisplayText(column, e.Value);
                e.FormattingApplied = true;
            }
        }

        internal void OnCellClick(int rowIndex)
        {
            if (rowIndex < 0)
            {
                return;
            }
            if (this.RowClick != null)
            {
                this.RowClick(this, new RowClickEventArgs(rowIndex));
            }
            if (this.RowCellClick != null)
            {
                this.RowCellClick(this, new RowCellClickEventArgs(rowIndex));
            }
            this.ShowEditor(null);
        }

        internal void OnGridKeyDown(KeyEventArgs e)
        {
            if (!e.Handled && (e.KeyCode == Keys.Enter || e.KeyCode == Keys.F2))
            {
                this.ShowEditor(null);
                e.Handled = true;
            }
        }

        internal void OnGridKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && this.editor == null && this.CanEdit(this.FocusedColumn))
            {
                this.ShowEditor(e.KeyChar.ToString());
                e.Handled = true;
            }
        }

        internal void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex >= 0 && this.CustomDrawCell != null)
            {
                this.CustomDrawCell(this, new RowCellCustomDrawEventArgs());
            }
        }

        internal void OnEndSorting()
        {
            if (this.EndSorting != null)
            {
                this.EndSorting(this, EventArgs.Empty);
            }
        }

        private void OnRowCountChanged()
        {
            int count = this.RowCount;
            if (count != this.countedRows)
            {
                this.countedRows = count;
                if (this.RowCountChanged != null)
                {
                    this.RowCountChanged(this, EventArgs.Empty);
                }
            }
        }

        internal void OnFocusedRowChanged()
        {
            if (this.FocusedRowChanged != null)
            {
                this.FocusedRowChanged(this, new FocusedRowChangedEventArgs());
            }
        }

        internal void PaintFooter(Graphics graphics)
        {
            DataGridView grid = this.GridControl.Grid;
            Font font = this.appearance.FooterPanel.Font ?? grid.Font;
            Color color = this.appearance.FooterPanel.ForeColor.IsEmpty ? grid.ForeColor : this.appearance.FooterPanel.ForeColor;
            foreach (DataGridViewColumn gridColumn in grid.Columns)
            {
                string text = ((GridColumn)gridColumn.Tag).SummaryText;
                Rectangle bounds = grid.GetColumnDisplayRectangle(gridColumn.Index, false);
                if (text.Length > 0 && bounds.Width > 0)
                {
                    TextRenderer.DrawText(graphics, text, font, new Rectangle(bounds.X, 0, bounds.Width - 3, this.GridControl.Footer.Height),
                        color, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                }
            }
        }

        /// <summary>Runs a navigator button's action: add a row and focus it, delete the focused row, post or drop
        /// the open editor, or move the focus.</summary>
        internal void DoAction(NavigatorButtonType type)
        {
            if (!this.IsMain)
            {
                return;
            }
            BindingSource source = this.GridControl.Source;
            int page = Math.Max(1, this.GridControl.Grid.DisplayedRowCount(false));
            switch (type)
            {
                case NavigatorButtonType.Append:
                    this.PostEditor();
                    DataView view = source.List as DataView;
                    if (view != null)
                    {
                        DataRow row = view.Table.NewRow();
                        view.Table.Rows.Add(row);
                        this.FocusedRowHandle = Enumerable.Range(0, this.RowCount).FirstOrDefault(i => this.GetDataRow(i) == row);
                    }
                    else
                    {
                        object item = source.AddNew();
                        source.EndEdit();
                        this.FocusedRowHandle = source.IndexOf(item);
                    }
                    break;
                case NavigatorButtonType.Remove:
                    this.DeleteRow(this.FocusedRowHandle);
                    break;
                case NavigatorButtonType.Edit:
                    this.ShowEditor(null);
                    break;
                case NavigatorButtonType.EndEdit:
                    this.PostEditor();
                    source.EndEdit();
                    break;
                case NavigatorButtonType.CancelEdit:
                    this.HideEditor();
                    source.CancelEdit();
                    break;
                case NavigatorButtonType.First:
                    this.FocusedRowHandle = 0;
                    break;
                case NavigatorButtonType.PrevPage:
                    this.FocusedRowHandle = Math.Max(0, this.FocusedRowHandle - page);
                    break;
                case NavigatorButtonType.Prev:
                    this.FocusedRowHandle--;
                    break;
                case NavigatorButtonType.Next:
                    this.FocusedRowHandle++;
                    break;
                case NavigatorButtonType.NextPage:
                    this.FocusedRowHandle = Math.Min(this.RowCount - 1, this.FocusedRowHandle + page);
                    break;
                case NavigatorButtonType.Last:
                    this.MoveLast();
                    break;
            }
        }

        /// <summary>Opens the focused cell's editor (typed: the key that opened it), or flips a check cell.</summary>
        internal void ShowEditor(string typed)
        {
            // Internal here and takes the typed character, while DevExpress's ShowEditor is public
            // with no argument. OptionsBehavior.EditorShowMode is not read: a cell click, Enter,
            // F2 or a printable key always tries to open the editor.
            GridColumn column = this.FocusedColumn;
            int rowHandle = this.FocusedRowHandle;
            DataGridView grid = this.IsMain ? this.GridControl.Grid : null;
            if (grid == null || grid.CurrentCell == null || rowHandle < 0 || !this.CanEdit(column))
            {
                return;
            }
            object value = this.GetRowCellValue(rowHandle, column.FieldName);
            if (this.IsCheck(column))
            {
                this.SetRowCellValue(rowHandle, column, !(value is bool && (bool)value));
                return;
            }
            this.HideEditor();
            BaseEdit edit = (column.ColumnEdit ?? new RepositoryItemTextEdit()).CreateEditor();
            edit.EditValue = value;
            TextEdit text = edit as TextEdit;
            if (typed != null && text != null)
            {
                text.EditValue = typed;
                text.SelectionStart = typed.Length;
            }
            edit.Bounds = grid.GetCellDisplayRectangle(grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex, false);
            edit.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.HideEditor();
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    this.PostEditor();
                    e.Handled = true;
                }
            };
            this.editor = edit;
            this.editorColumn = column;
            this.editorRow = rowHandle;
            grid.Controls.Add(edit);
            edit.Focus();
        }

        /// <summary>Closes the open editor and writes its value into the cell when it differs.</summary>
        internal void PostEditor()
        {
            // Internal and void here, while DevExpress's PostEditor is public and returns whether
            // the value was posted. Here a value that fails to convert to the field's type is
            // dropped with no error and no event.
            BaseEdit edit = this.editor;
            if (edit == null)
            {
                return;
            }
            object value = edit.EditValue;
            this.HideEditor();
            object old = this.GetRowCellValue(this.editorRow, this.editorColumn.FieldName);
            PropertyDescriptor property = this.Property(this.editorColumn.FieldName);
            try
            {
                if (object.Equals(old, ConvertTo(value, property.PropertyType, this.Row(this.editorRow) is DataRowView)))
                {
                    return;
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return;
            }
            this.SetRowCellValue(this.editorRow, this.editorColumn, value);
        }

        private static bool IsNumeric(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive && type != typeof(bool) && type != typeof(char) || type == typeof(decimal);
        }

        private static void Style(DataGridViewCellStyle style, AppearanceObject appearance, bool numeric)
        {
            if (appearance.Font != null)
            {
                style.Font = appearance.Font;
            }
            if (!appearance.ForeColor.IsEmpty)
            {
                style.ForeColor = appearance.ForeColor;
            }
            if (!appearance.BackColor.IsEmpty)
            {
                style.BackColor = appearance.BackColor;
            }
            HorzAlignment h = appearance.TextOptions.HAlignment;
            VertAlignment v = appearance.TextOptions.VAlignment;
            int x = h == HorzAlignment.Center ? 2 : h == HorzAlignment.Far || (h == HorzAlignment.Default && numeric) ? 4 : 1;
            style.Alignment = (DataGridViewContentAlignment)(x << (v == VertAlignment.Top ? 0 : v == VertAlignment.Bottom ? 8 : 4));
            if (appearance.TextOptions.WordWrap == WordWrap.Wrap)
            {
                style.WrapMode = DataGridViewTriState.True;
            }
        }

        /// <summary>The value as the field's type wants it; an empty value is DBNull for a DataTable.</summary>
        private static object ConvertTo(object value, Type type, bool dbNull)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value == DBNull.Value || ("".Equals(value) && t != typeof(string)))
            {
                return dbNull ? DBNull.Value : t.IsValueType && t == type ? Activator.CreateInstance(t) : null;
            }
            return t.IsInstanceOfType(value) || t == typeof(object) ? value : Convert.ChangeType(value, t);
        }

        private bool SetValue(int rowHandle, string fieldName, object value)
        {
            object row = this.Row(rowHandle);
            PropertyDescriptor property = this.Property(fieldName);
            if (row == null || property == null)
            {
                return false;
            }
            property.SetValue(row, ConvertTo(value, property.PropertyType, row is DataRowView));
            if (!(row is DataRowView))
            {
                this.GridControl.Source.ResetItem(rowHandle);
            }
            return true;
        }

        private void OnCellValueChanged(int rowHandle, GridColumn column, object value)
        {
            this.GridControl.Footer.Invalidate();
            if (this.CellValueChanged != null)
            {
                this.CellValueChanged(this, new CellValueChangedEventArgs(rowHandle, column, value));
            }
        }

        private bool CanEdit(GridColumn column)
        {
            PropertyDescriptor property = column == null ? null : this.Property(column.FieldName);
            return property != null && !property.IsReadOnly && this.optionsBehavior.Editable && !this.optionsBehavior.ReadOnly &&
                column.OptionsColumn.AllowEdit && column.OptionsColumn.AllowFocus && !column.OptionsColumn.ReadOnly &&
                (column.ColumnEdit == null || !column.ColumnEdit.ReadOnly);
        }

        private bool IsCheck(GridColumn column)
        {
            PropertyDescriptor property = this.Property(column.FieldName);
            return column.ColumnEdit is RepositoryItemCheckEdit || (column.ColumnEdit == null && property != null && property.PropertyType == typeof(bool));
        }

        private GridColumn ColumnAt(int index)
        {
            DataGridView grid = this.GridControl.Grid;
            return index >= 0 && index < grid.Columns.Count ? grid.Columns[index].Tag as GridColumn : null;
        }

        private object Row(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < this.RowCount ? this.Rows[rowHandle] : null;
        }

        private PropertyDescriptor Property(string fieldName)
        {
            return this.IsMain && !string.IsNullOrEmpty(fieldName) ? this.GridControl.Source.GetItemProperties(null).Find(fieldName, true) : null;
        }
    }

    public class GridOptionsBehavior
    {
        public GridOptionsBehavior()
        {
            this.Editable = true;
        }

        public bool Editable { get; set; }

        public bool ReadOnly { get; set; }

        /// <summary>
        /// Stored only; nothing in this view reads it.
        /// </summary>
        public EditorShowMode EditorShowMode { get; set; }
    }

    public class GridOptionsView
    {
        public GridOptionsView()
        {
            this.ShowGroupPanel = true;
            this.ShowIndicator = true;
        }

        /// <summary>
        /// ShowGroupPanel, ShowAutoFilterRow, RowAutoHeight, ColumnHeaderAutoHeight,
        /// ShowHorizontalLines, ShowVerticalLines and NewItemRowPosition are stored but never read
        /// by this view, which has no group panel, filter row or new item row.
        /// </summary>
        public bool ShowGroupPanel { get; set; }

        public bool ShowIndicator { get; set; }

        public bool ShowFooter { get; set; }

        public bool ShowAutoFilterRow { get; set; }

        public bool EnableAppearanceEvenRow { get; set; }

        public bool RowAutoHeight { get; set; }

        public DefaultBoolean ColumnHeaderAutoHeight { get; set; }

        public DefaultBoolean ShowHorizontalLines { get; set; }

        public DefaultBoolean ShowVerticalLines { get; set; }

        public NewItemRowPosition NewItemRowPosition { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }

        /// <summary>
        /// The three EnableAppearance options below default to false here, while DevExpress
        /// defaults them to true; this view reads none of them.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; }

        public bool EnableAppearanceFocusedRow { get; set; }

        public bool EnableAppearanceHideSelection { get; set; }
    }

    public class GridOptionsCustomization
    {
        public GridOptionsCustomization()
        {
            this.AllowSort = true;
            this.AllowColumnResizing = true;
        }

        /// <summary>
        /// AllowGroup and AllowFilter default to false here, while DevExpress defaults them to
        /// true; this view reads neither, so there is no grouping or filtering.
        /// </summary>
        public bool AllowGroup { get; set; }

        public bool AllowFilter { get; set; }

        public bool AllowSort { get; set; }

        public bool AllowColumnResizing { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool ShowGroupSummaryEditorItem { get; set; }
    }

    public class GridOptionsNavigation
    {
        /// <summary>
        /// Stored only; the Append navigator action focuses the new row whatever this holds.
        /// </summary>
        public bool AutoFocusNewRow { get; set; }
    }

    public class GridViewAppearances
    {
        private readonly AppearanceObject footerPanel = new AppearanceObject();
        private readonly AppearanceObject headerPanel = new AppearanceObject();
        private readonly AppearanceObject row = new AppearanceObject();

        public AppearanceObject FooterPanel { get { return this.footerPanel; } }

        public AppearanceObject HeaderPanel { get { return this.headerPanel; } }

        public AppearanceObject Row { get { return this.row; } }
    }

    public class GridViewPrintAppearances
    {
        private readonly AppearanceObject footerPanel = new AppearanceObject();
        private readonly AppearanceObject groupFooter = new AppearanceObject();

        public AppearanceObject FooterPanel { get { return this.footerPanel; } }

        public AppearanceObject GroupFooter { get { return this.groupFooter; } }
    }

    public enum DrawFocusRectStyle
    {
        None,
        /// <summary>
        /// GridView.FocusRectStyle is stored but never read; the DataGridView draws its own focus.
        /// </summary>
        RowFocus
    }

    public enum NewItemRowPosition
    {
        None,
        Bottom
    }

    public enum ScrollStyleFlags
    {
        None
    }

    /// <summary>
    /// Carries only the row handle. DevExpress's RowCellClickEventArgs also gives the column, the
    /// cell value and the mouse button, clicks and location.
    /// </summary>
    public class RowCellClickEventArgs : EventArgs
    {
        public RowCellClickEventArgs(int rowHandle)
        {
            this.RowHandle = rowHandle;
        }

        public int RowHandle { get; private set; }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    /// <summary>
    /// Carries only the row handle. DevExpress's RowClickEventArgs is a MouseEventArgs that also
    /// gives the hit info.
    /// </summary>
    public class RowClickEventArgs : EventArgs
    {
        public RowClickEventArgs(int rowHandle)
        {
            this.RowHandle = rowHandle;
        }

        public int RowHandle { get; private set; }
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    using DevExpress.XtraGrid.Drawing;
    using DevExpress.XtraGrid.Views.Base.ViewInfo;

    public class GridViewInfo : BaseViewInfo
    {
        private readonly GridColumnsInfo columnsInfo;

        internal GridViewInfo(int visibleColumns)
        {
            this.columnsInfo = new GridColumnsInfo(visibleColumns);
        }

        public GridColumnsInfo ColumnsInfo { get { return this.columnsInfo; } }
    }

    /// <summary>
    /// Carries only InRow, which CalcHitInfo sets when the point falls on a cell or row header of a
    /// row. DevExpress's GridHitInfo also gives the row handle, the column and the hit-test kind.
    /// </summary>
    public class GridHitInfo
    {
        internal GridHitInfo(bool inRow)
        {
            this.InRow = inRow;
        }

        public bool InRow { get; private set; }
    }
}
