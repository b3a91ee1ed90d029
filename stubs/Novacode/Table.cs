// Stand-in for the Novacode (DocX) API: tables, their rows and cells. Widths are in twips and row
// heights in pixels at 96 dpi, as the report layouts give them.
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Novacode
{
    public class Border
    {
        internal readonly uint Size;
        internal readonly uint Space;
        internal readonly string Color;

        /// <summary>
        /// The style argument is ignored and every border is written as single, and every size but
        /// one gives 4 eighths of a point; DocX applies the style passed in and a distinct width
        /// for each size.
        /// </summary>
        public Border(BorderStyle style, BorderSize size, int space, System.Drawing.Color color)
        {
            // eighths of a point: one is 1/4 pt, two is 1/2 pt
            Size = size == BorderSize.one ? 2U : 4U;
            Space = (uint)space;
            Color = string.Format("{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }

        internal T Create<T>() where T : W.BorderType, new()
        {
            return new T { Val = W.BorderValues.Single, Size = Size, Space = Space, Color = Color };
        }
    }

    public class Table
    {
        private readonly DocX _document;
        private readonly W.Table _element;

        internal Table(DocX document, W.Table element)
        {
            _document = document;
            _element = element;
        }

        internal static W.Table Create(int rowCount, int columnCount)
        {
            var table = new W.Table(new W.TableProperties(new W.TableBorders()),
                new W.TableGrid(Enumerable.Range(0, columnCount).Select(c => new W.GridColumn { Width = "1000" })));
            for (int r = 0; r < rowCount; r++)
            {
                table.Append(new W.TableRow(Enumerable.Range(0, columnCount).Select(c => new W.TableCell(new W.TableCellProperties(), new W.Paragraph()))));
            }
            return table;
        }

        public List<Row> Rows
        {
            get { return _element.Elements<W.TableRow>().Select(r => new Row(_document, r)).ToList(); }
        }

        public int RowCount
        {
            get { return _element.Elements<W.TableRow>().Count(); }
        }

        public AutoFit AutoFit
        {
            // The value set is ignored: every AutoFit setting gives a full-width autofit table
            // here, whereas DocX handles Contents, Window, ColumnWidth and Fixed each in its own
            // way.
            set
            {
                properties.TableWidth = new W.TableWidth { Width = "5000", Type = W.TableWidthUnitValues.Pct };
                properties.TableLayout = new W.TableLayout { Type = W.TableLayoutValues.Autofit };
            }
        }

        private W.TableProperties properties { get { return _element.GetFirstChild<W.TableProperties>(); } }

        public void SetBorder(TableBorderType borderType, Border border)
        {
            W.TableBorders borders = properties.TableBorders;
            switch (borderType)
            {
                case TableBorderType.Top: borders.TopBorder = border.Create<W.TopBorder>(); break;
                case TableBorderType.Bottom: borders.BottomBorder = border.Create<W.BottomBorder>(); break;
                case TableBorderType.Left: borders.LeftBorder = border.Create<W.LeftBorder>(); break;
                case TableBorderType.Right: borders.RightBorder = border.Create<W.RightBorder>(); break;
                case TableBorderType.InsideH: borders.InsideHorizontalBorder = border.Create<W.InsideHorizontalBorder>(); break;
                case TableBorderType.InsideV: borders.InsideVerticalBorder = border.Create<W.InsideVerticalBorder>(); break;
            }
        }

        // in twips
        public void SetTableCellMargin(TableCellMarginType type, double margin)
        {
            W.TableCellMarginDefault margins = properties.TableCellMarginDefault ?? (properties.TableCellMarginDefault = new W.TableCellMarginDefault());
            switch (type)
            {
                case TableCellMarginType.left: margins.TableCellLeftMargin = new W.TableCellLeftMargin { Width = (short)margin, Type = W.TableWidthValues.Dxa }; break;
                case TableCellMarginType.right: margins.TableCellRightMargin = new W.TableCellRightMargin { Width = (short)margin, Type = W.TableWidthValues.Dxa }; break;
                case TableCellMarginType.top: margins.TopMargin = new W.TopMargin { Width = ((int)margin).ToString(), Type = W.TableWidthUnitValues.Dxa }; break;
                case TableCellMarginType.bottom: margins.BottomMargin = new W.BottomMargin { Width = ((int)margin).ToString(), Type = W.TableWidthUnitValues.Dxa }; break;
            }
        }

        // in twips
        public void SetColumnWidth(int index, double width)
        {
            _element.GetFirstChild<W.TableGrid>().Elements<W.GridColumn>().ElementAt(index).Width = ((int)width).ToString();
            foreach (Row row in Rows)
            {
                if (index < row.Cells.Count) row.Cells[index].Width = width;
            }
        }

        public void RemoveRow(int index)
        {
            _element.Elements<W.TableRow>().ElementAt(index).Remove();
        }

        public void MergeCellsInColumn(int columnIndex, int startRow, int endRow)
        {
            List<Row> rows = Rows;
            for (int r = startRow; r <= endRow; r++)
            {
                rows[r].Cells[columnIndex].Properties.VerticalMerge = new W.VerticalMerge { Val = r == startRow ? W.MergedCellValues.Restart : W.MergedCellValues.Continue };
            }
        }
    }

    public class Row
    {
        private readonly DocX _document;
        private readonly W.TableRow _element;

        internal Row(DocX document, W.TableRow element)
        {
            _document = document;
            _element = element;
        }

        public List<Cell> Cells
        {
            get { return _element.Elements<W.TableCell>().Select(c => new Cell(_document, c)).ToList(); }
        }

        public List<Paragraph> Paragraphs
        {
            get { return Cells.SelectMany(c => c.Paragraphs).ToList(); }
        }

        // in pixels at 96 dpi, kept as twips (15 a pixel)
        public double Height
        {
            get
            {
                W.TableRowHeight height = _element.TableRowProperties?.GetFirstChild<W.TableRowHeight>();
                return height == null ? 0 : height.Val.Value / 15.0;
            }
            set
            {
                W.TableRowProperties properties = _element.TableRowProperties ?? (_element.TableRowProperties = new W.TableRowProperties());
                properties.RemoveAllChildren<W.TableRowHeight>();
                properties.Append(new W.TableRowHeight { Val = (uint)System.Math.Max(0, value * 15), HeightType = W.HeightRuleValues.AtLeast });
            }
        }

        // The merged cell keeps the paragraphs of all the cells it takes in, in order.
        public void MergeCells(int startIndex, int endIndex)
        {
            List<Cell> cells = Cells;
            Cell first = cells[startIndex];
            int span = 0;
            for (int i = startIndex; i <= endIndex; i++)
            {
                span += cells[i].Properties.GridSpan?.Val ?? 1;
                if (i == startIndex) continue;
                foreach (W.Paragraph paragraph in cells[i].Element.Elements<W.Paragraph>().ToList())
                {
                    paragraph.Remove();
                    first.Element.Append(paragraph);
                }
                cells[i].Element.Remove();
            }
            first.Properties.GridSpan = new W.GridSpan { Val = span };
        }

        // false when there is no paragraph at that index
        public bool RemoveParagraphAt(int index)
        {
            List<Paragraph> paragraphs = Paragraphs;
            if (index >= paragraphs.Count) return false;
            paragraphs[index].Element.Remove();
            return true;
        }
    }

    public class Cell
    {
        private readonly DocX _document;
        internal readonly W.TableCell Element;

        internal Cell(DocX document, W.TableCell element)
        {
            _document = document;
            Element = element;
        }

        internal W.TableCellProperties Properties
        {
            get { return Element.TableCellProperties ?? (Element.TableCellProperties = new W.TableCellProperties()); }
        }

        public List<Paragraph> Paragraphs
        {
            get { return Element.Elements<W.Paragraph>().Select(p => new Paragraph(_document, p)).ToList(); }
        }

        public VerticalAlignment VerticalAlignment
        {
            // The value set is ignored and every cell is centred vertically, whereas DocX writes
            // the alignment passed in.
            set { Properties.TableCellVerticalAlignment = new W.TableCellVerticalAlignment { Val = W.TableVerticalAlignmentValues.Center }; }
        }

        // in twips
        public double Width
        {
            set { Properties.TableCellWidth = new W.TableCellWidth { Width = ((int)value).ToString(), Type = W.TableWidthUnitValues.Dxa }; }
        }

        // false when there is no paragraph at that index
        public bool RemoveParagraphAt(int index)
        {
            W.Paragraph paragraph = Element.Elements<W.Paragraph>().ElementAtOrDefault(index);
            paragraph?.Remove();
            return paragraph != null;
        }
    }
}
