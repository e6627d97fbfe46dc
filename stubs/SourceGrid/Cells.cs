// Stand-in for the SourceGrid library's cells: a value, a column span, a view (colour, font,
// word wrap) and an editor; only what the Comparer window and its exporters call.
namespace SourceGrid.Cells
{
    /// <summary>
    /// A cell that shows its value's text, or the picture when the value is an Image.
    /// </summary>
    public class Cell
    {
        public Cell()
        {
            ColumnSpan = 1;
            View = new Views.Cell();
        }

        public Cell(object value) : this()
        {
            Value = value;
        }

        public object Value { get; set; }
        public int ColumnSpan { get; set; }
        public Views.Cell View { get; set; }
        public Editors.EditorBase Editor { get; set; }
    }

    /// <summary>
    /// A header cell, drawn in the header style.
    /// </summary>
    public class ColumnHeader : Cell
    {
        public ColumnHeader(object value) : base(value)
        {
            AutomaticSortEnabled = true;
        }

        public System.Collections.IComparer SortComparer { get; set; }
        public bool AutomaticSortEnabled { get; set; }
    }

    /// <summary>
    /// A cell that draws a picture.
    /// </summary>
    public class Image : Cell
    {
        public Image(System.Drawing.Image image) : base(image)
        {
            Editor = new Editors.EditorBase();
        }
    }
}

namespace SourceGrid.Cells.Views
{
    /// <summary>
    /// How a cell is drawn; a null Font means the grid's font.
    /// </summary>
    public class Cell
    {
        public Cell()
        {
            ForeColor = System.Drawing.Color.Black;
        }

        public System.Drawing.Color ForeColor { get; set; }
        public System.Drawing.Font Font { get; set; }
        public bool WordWrap { get; set; }
    }
}

namespace SourceGrid.Cells.Editors
{
    public class EditorBase
    {
        public EditorBase()
        {
            EnableEdit = true;
        }

        public bool EnableEdit { get; set; }
    }
}

namespace SourceGrid.Cells.Models
{
    // The window's exporters import this namespace; nothing in it is called.
    internal class ModelBase
    {
    }
}
