// Stand-in for DevExpress.XtraGrid.Views.BandedGrid (DevExpress WinForms): a grid view whose columns are grouped
// under bands, written on System.Windows.Forms. The columns show in band order; a band's caption heads each of its
// columns' headers. Also the namespaces of the other views that the code only imports.
namespace DevExpress.XtraGrid.Views.BandedGrid
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using DevExpress.Utils;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;

    public class BandedGridView : GridView
    {
        private readonly List<GridBand> bands = new List<GridBand>();

        public List<GridBand> Bands { get { return this.bands; } }

        internal override List<GridColumn> VisibleColumns
        {
            get { return this.bands.SelectMany(b => b.Columns).Where(c => this.Shown.Contains(c)).Cast<GridColumn>().ToList(); }
        }

        internal override string HeaderText(GridColumn column)
        {
            GridBand band = this.bands.FirstOrDefault(b => b.Columns.Contains(column));
            return band == null || string.IsNullOrEmpty(band.Caption) ? column.Caption : band.Caption + "\n" + column.Caption;
        }
    }

    public class BandedGridColumn : GridColumn
    {
    }

    public class GridBand : Component
    {
        private readonly AppearanceObjectEx appearanceHeader = new AppearanceObjectEx();
        private readonly List<BandedGridColumn> columns = new List<BandedGridColumn>();

        public string Name { get; set; }

        public string Caption { get; set; }

        public int Width { get; set; }

        public int RowCount { get; set; }

        public AppearanceObjectEx AppearanceHeader { get { return this.appearanceHeader; } }

        public List<BandedGridColumn> Columns { get { return this.columns; } }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.XtraGrid.Views.Card.ViewInfo
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.XtraGrid.Views.Layout.Handler
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    internal class Placeholder
    {
    }
}
