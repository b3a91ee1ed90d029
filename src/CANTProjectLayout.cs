/*
 * Lays out report pages as a grid of _rowCount by _colCount cells, each holding one entry of
 * Tables with its matching Datalist and LogList entries, and renders them three ways: as Word
 * tables, as one EMF file per page, and through the print framework. All three walk the entries a
 * page at a time with the same index formula, page * rows * cols + row * cols + col. The Word path
 * nests a black-bordered table for each entry inside an outer table whose borders are white. The
 * EMF and print paths share printReportCells and printPileTable, which draw in millimetres and
 * take the page from CurPageIndex.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxteRel
{
    /// <summary>
    /// Serializable so CProjectLayoutSerialize can write the whole layout, including the public
    /// margin fields below, with BinaryFormatter.
    /// </summary>
    [Serializable]
    public class CANTProjectLayout : CAntLayout
    {

        /// <summary>
        /// Grid shape per page: 3 rows by 2 columns gives 6 entries per page. Every page count,
        /// entry index and last-page trim in this class derives from these two values.
        /// </summary>
        private int _rowCount = 3; private int _colCount = 2;

        /// <summary>
        /// Gap between neighbouring grid cells. The print paths use it directly in millimetres. The
        /// Word path multiplies it by 20 and subtracts it from both sides of a cell.
        /// </summary>
        public float HorizontalMargin = 1f;
        /// <summary>
        /// Vertical counterpart of HorizontalMargin. In Word it is applied as VerticalMargin + 1 on
        /// each side, scaled by CAntGlobal.Factor7, plus one more Factor7.
        /// </summary>
        public float VerticalMargin = 1f;

        /// <summary>
        /// 导出Word Cell横向合并
        /// </summary>
        private void insertWrapTable_Do(Novacode.DocX document, int pageNum, bool isLastPage)
        {
            int row = _rowCount;
            int col = _colCount;
            // The outer table only positions the entries. Every border is set to white below, so
            // only the nested tables' black borders show.
            Novacode.Table tab = document.InsertTable(row, col);
            tab.AutoFit = Novacode.AutoFit.Window;
            Novacode.Border b = new Novacode.Border(Novacode.BorderStyle.Tcbs_single, Novacode.BorderSize.one, 0, Color.White);
            tab.SetBorder(Novacode.TableBorderType.Bottom, b);
            tab.SetBorder(Novacode.TableBorderType.InsideH, b);
            tab.SetBorder(Novacode.TableBorderType.InsideV, b);
            tab.SetBorder(Novacode.TableBorderType.Left, b);
            tab.SetBorder(Novacode.TableBorderType.Right, b);
            tab.SetBorder(Novacode.TableBorderType.Top, b);
            tab.SetTableCellMargin(Novacode.TableCellMarginType.left, 25);
            tab.SetTableCellMargin(Novacode.TableCellMarginType.top, 50);

            var fontfamily = new FontFamily("宋体");

            // totwidth is built from the page height and feeds the row height, while totheight is
            // built from the page width and feeds the column width. Room for the title is taken as
            // two title font sizes.
            double totwidth = document.PageHeight - document.MarginTop - document.MarginBottom - Titile.FontSize * 2;
            double totheight = document.PageWidth - document.MarginLeft - document.MarginRight + 4;

            // Each row gets an equal share of the vertical space scaled by Factor7. Each column
            // gets an equal share of the horizontal space times 20, the unit
            // insertSinglePileTable_Do takes for colWidth.
            double rheight = totwidth / row * CAntGlobal.Factor7;
            double cwidth = totheight / col * 20;

            for (int i = 0; i < row; i++)
            {
                tab.Rows[i].Height = rheight;
            }
            for (int j = 0; j < col; j++)
            {
                tab.SetColumnWidth(j, cwidth);
            }

            // Index of the first entry on this page. With 3 rows and 2 columns, page 1 starts at
            // entry 6, and the cell in row 1, column 0 shows entry 6 + 2 + 0 = 8.
            int curpage = row * col * pageNum;
            for (int i = 0; i < row; i++)
            {
                for (int j = 0; j < col; j++)
                {
                    int datanum = curpage + col * i + j;
                    // Cells past the last entry stay empty, and only filled cells call
                    // FrmProgress.Run.
                    if (datanum < Tables.Count)
                    {
                        tab.Rows[i].Cells[j].VerticalAlignment = Novacode.VerticalAlignment.Center;
                        // The nested table's size is the cell less the margins on both sides, in
                        // the same units as cwidth and rheight.
                        double w = cwidth - HorizontalMargin * 20 * 2;
                        double h = rheight - (VerticalMargin + 1) * CAntGlobal.Factor7 * 2 - CAntGlobal.Factor7;
                        insertSinglePileTable_Do(document, tab.Rows[i].Cells[j], w, h, pageNum, i, j, datanum);
                        FrmProgress.Run();
                    }
                }
            }

            // On the final page, rows with no entries at all are removed so the document does not
            // end in blank rows.
            if (isLastPage)
            {
                // From here curpage holds the number of cells per page, not an entry index.
                curpage = row * col;
                if (Tables.Count % curpage != 0)
                {
                    // Unused cells divided by the column count, rounded down, so a partly filled
                    // row stays. With 6 cells per page, 7 entries leave 5 unused cells and remove
                    // 2 rows. 9 entries leave 3 and remove 1 row, keeping the row with entry 8 and
                    // one blank cell.
                    int delrows = ((Tables.Count / curpage + 1) * curpage - Tables.Count) / _colCount;
                    int trowcount = tab.RowCount;
                    // Rows are removed from the bottom up so the indices still to be removed stay
                    // valid.
                    for (int i = trowcount - 1; i >= trowcount - delrows; i--)
                        tab.RemoveRow(i);
                }
            }
        }

        //导出Word
        /// <param name="colWidth">单位 20twip</param>
        /// <param name="rowHeight">单位 twip</param>
        private void insertSinglePileTable_Do(Novacode.DocX document, Novacode.Cell cell, double colWidth, double rowHeight, int wordTableNum, int i, int j, int cTableNum)
        {
            //Word表头格式
            FontFamily fontFamily = new FontFamily("宋体");

            //计算表头行数, 默认列数为3
            int rows = Tables[0].Rows.Count;

            int cols = 3;
            // Builds one entry's table inside the given outer cell. Rows 0 to rows-3 hold
            // "name：value" fields, row rows-2 holds the curve picture, and row rows-1 holds the
            // last field value across the full width. The row count comes from Tables[0], so
            // Tables[cTableNum] must have at least that many rows.
            Novacode.Table tab = cell.Paragraphs[0].InsertTableBeforeSelf(rows, cols);
            Novacode.Border b = new Novacode.Border(Novacode.BorderStyle.Tcbs_single, Novacode.BorderSize.one, 0, Color.Black);
            tab.SetBorder(Novacode.TableBorderType.Bottom, b);
            tab.SetBorder(Novacode.TableBorderType.Left, b);
            tab.SetBorder(Novacode.TableBorderType.Right, b);
            tab.SetBorder(Novacode.TableBorderType.Top, b);
            tab.SetBorder(Novacode.TableBorderType.InsideH, b);
            tab.SetBorder(Novacode.TableBorderType.InsideV, b);

            tab.SetTableCellMargin(Novacode.TableCellMarginType.right, 1);
            tab.SetTableCellMargin(Novacode.TableCellMarginType.left, 1);
            tab.SetTableCellMargin(Novacode.TableCellMarginType.top, 1);
            tab.SetTableCellMargin(Novacode.TableCellMarginType.bottom, 1);

            // Height of one text line: the SignatureTop font size scaled by Factor7, plus 1.5.
            // Every field row starts at this height.
            double npheight = SignatureTop.FontSize * CAntGlobal.Factor7 + 1.50;
            // Each of the three columns gets a third of colWidth, less 10.
            double headerWidth = colWidth / cols - 10, headerHeight = npheight;

            //Merge Cells
            int curRow = rows - 2;
            // Sum of the field rows' final heights. It is later subtracted from rowHeight to size
            // the curve row.
            double realRowHeight = 0;

            for (int c = 0; c < cols; c++)
            {
                tab.SetColumnWidth(c, headerWidth);
                for (int r = 0; r < rows; r++)
                    tab.Rows[r].Cells[c].VerticalAlignment = Novacode.VerticalAlignment.Center;
            }
            // The loop stops before the last row. The curve row gets headerHeight here but is
            // resized further down.
            for (int r = 0; r < rows - 1; r++)
            {
                tab.Rows[r].Height = headerHeight;
            }
            for (int r = 0; r < curRow; r++)
            {
                // The entry's cell count in this row picks the merge. 0 or 1 cell spans all three
                // columns, 2 cells keep the first column and merge the other two, and 3 or more
                // keep the grid as is.
                switch (Tables[cTableNum].Rows[r].Cells.Count)
                {
                    case 0:
                    case 1:
                        tab.Rows[r].MergeCells(0, cols - 1);
                        tab.Rows[r].Cells[0].RemoveParagraphAt(1);
                        tab.Rows[r].Cells[0].RemoveParagraphAt(1);
                        break;

                    case 2:
                        tab.Rows[r].MergeCells(1, cols - 1);
                        tab.Rows[r].Cells[1].RemoveParagraphAt(1);
                        tab.Rows[r].Cells[1].RemoveParagraphAt(1);
                        break;

                    case 3:
                        break;

                    default:
                        break;
                }
            }

            // Both calls run before every FieldValue read below, and the loops depend on that
            // order.
            Datalist[cTableNum].GetProperties();
            InitFieldValue(Datalist[cTableNum]);
            //有几行
            double h = headerHeight;
            // h is set outside the loop and never reset. So a single field too wide for its column
            // makes every field row 2.5 lines tall.
            for (int ii = 0; ii < curRow; ii++)        //一行一行
            {
                var rowCell = Tables[cTableNum].Rows[ii].Cells;
                for (int jj = 0; jj < rowCell.Count; jj++)  //一列一列
                {
                    // A cell with an empty CellName gets no text at all, even if it has a value.
                    string fieldValue = rowCell[jj].CellName != "" ? string.Format("{0}：{1}", rowCell[jj].CellName, rowCell[jj].FieldValue) : "";

                    Novacode.Paragraph tabPara = tab.Rows[ii].Cells[jj].Paragraphs[0];
                    // Factor7 is on both sides, so for a positive Factor7 this compares FontSize
                    // times the character count with headerWidth / 20. For example, font size 9
                    // with 20 characters gives 180, which exceeds 3000 / 20 = 150.
                    if (SignatureTop.FontSize * fieldValue.Length * CAntGlobal.Factor7 > headerWidth / 20 * CAntGlobal.Factor7)
                        h = SignatureTop.FontSize * CAntGlobal.Factor7 * 2.5;
                    tabPara.Append(fieldValue);
                    tabPara.Font(fontFamily);
                    tabPara.FontSize(SignatureTop.FontSize);
                }
            }

            for (int ii = 0; ii < curRow; ii++)
            {
                tab.Rows[ii].Height = h;
                // Empty paragraphs are dropped. jj-- steps back so the paragraph that slides into
                // the removed slot is also checked.
                for (int jj = 0; jj < tab.Rows[ii].Paragraphs.Count; jj++)
                {
                    if (string.IsNullOrEmpty(tab.Rows[ii].Paragraphs[jj].Text))
                        tab.Rows[ii].RemoveParagraphAt(jj--);
                }
                realRowHeight += tab.Rows[ii].Height;
            }
            //Last Line, 2nd and Last
            var lastrow = Tables[cTableNum].Rows[rows - 1].Cells;
            string fieldValue1 = lastrow[0].CellName != "" ? string.Format("{0}：{1}", lastrow[0].CellName, lastrow[0].FieldValue) : "";
            // Estimated height of the last row: roughly the wrapped line count, FontSize * length
            // * 20 / colWidth, plus 2, times one line's height.
            double remneedheight = (SignatureTop.FontSize * fieldValue1.Length / colWidth * 20 + 2) * SignatureTop.FontSize * CAntGlobal.Factor7;
            remneedheight = remneedheight <= 0 ? 0 : remneedheight;
            // The curve row takes whatever is left of rowHeight after the field rows and the last
            // row.
            double remHeight = rowHeight - realRowHeight - remneedheight;
            tab.Rows[curRow].Height = remHeight;
            tab.Rows[curRow + 1].Height = remneedheight;
            // The curve row and the last row are each merged across all three columns, so the
            // picture and the final value use the full entry width.
            for (int rr = rows - 1; rr >= curRow; rr--)
            {
                tab.Rows[rr].MergeCells(0, cols - 1);
                for (int cc = 0; cc < cols - 1; cc++)
                    tab.Rows[rr].Cells[0].RemoveParagraphAt(1);
            }


            //Insert Curve
            float imgh = (float)tab.Rows[curRow].Height * CAntGlobal.Factor8;
            // The picture size comes from the curve row: the height is scaled through Factor8, and
            // the width is colWidth / 20.
            float imgw = (float)colWidth / 20;
            // ExportEmf returns an image file path. The file is added to the document and appended
            // to the first paragraph of the curve row.
            string imgsrc = LogList[cTableNum].ExportEmf(imgw, imgh, ShowSimple, IsFitLength, ShowAnchorTop, ShowAnchorExp, ShowAnchorBtm);
            cell = tab.Rows[curRow].Cells[0];
            Novacode.Paragraph p = cell.Paragraphs[0];
            p.Font(fontFamily);
            p.FontSize(SignatureTop.FontSize);
            var tmpimg = document.AddImage(imgsrc);
            Novacode.Picture cpicture = tmpimg.CreatePicture();
            p.AppendPicture(cpicture);

            // Only FieldValue goes into the last row, without the CellName prefix that the height
            // estimate above counted.
            Novacode.Paragraph lastpara = tab.Rows[rows - 1].Cells[0].Paragraphs[0];
            //Last Cells Added
            lastpara.Append(Tables[cTableNum].Rows[rows - 1].Cells[0].FieldValue);
            lastpara.Font(fontFamily);
            lastpara.FontSize(SignatureTop.FontSize);
        }

        public override void ExportToWord(string filename)
        {
            bool isSuccess = true;
            // Created before the try so the finally block can always close it. It is constructed
            // with 0 and the Datalist count.
            FrmProgress = new AltaLinFrmProgress(0, Datalist.Count);
            try
            {
                Novacode.DocX document = Novacode.DocX.Create(filename, Novacode.DocumentTypes.Document);
                // The header and footer are inserted once. Each page then adds a title followed by
                // its grid table.
                insertHeaderFooter(document);
                FrmProgress.Show();
                int t = _rowCount * _colCount;
                // Pages are rounded up: 7 entries at 6 per page give 2 pages. With no entries the
                // loop is skipped, and an empty document is saved and opened.
                int totalpage = Datalist.Count % t == 0 ? Datalist.Count / t : Datalist.Count / t + 1;
                for (int i = 0; i < totalpage; i++)
                {
                    insertTitle(document, Titile.Text);
                    // Only the final page passes true, so only that page has its empty rows
                    // trimmed.
                    insertWrapTable_Do(document, i, i == totalpage - 1);
                }
                document.Save();
            }
            catch (ArgumentException)
            {
                isSuccess = false;
                // Argument and IO errors get fixed resource messages. Any other exception shows
                // its own message.
                MessageBox.Show(Properties.Resources.String147, Properties.Resources.String76,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.IO.IOException)
            {
                isSuccess = false;
                MessageBox.Show(Properties.Resources.String148, Properties.Resources.String76,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                isSuccess = false;
                MessageBox.Show(ex.Message, Properties.Resources.String76,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                FrmProgress.Close();
            }
            // The saved file is opened with its associated application only when no exception was
            // caught.
            if (isSuccess)
            {
                System.Diagnostics.Process.Start(filename);
            }

        }

        public override void ExportToExcel(string fileName)
        {
        }

        public override void ExportToEmf(string filename)
        {
            float dy;
            // A temporary panel supplies a screen device context, used only to read the vertical
            // DPI.
            using (Panel panel = new Panel())
            {
                Graphics disGraph = Graphics.FromHwnd(panel.Handle);
                dy = disGraph.DpiY;
                disGraph.Dispose();
            }

            int t = _colCount * _rowCount;
            int totalpage = Datalist.Count % t == 0 ? Datalist.Count / t : Datalist.Count / t + 1;
            for (int pnum = 0; pnum < totalpage; pnum++)
            {
                // Each page goes to its own file beside filename, named from the base name plus
                // CurPageIndex + 1. For example, report.emf gives report_1.emf, report_2.emf, and
                // so on.
                string emfname = string.Format("{0}\\{1}_{2}.emf", System.IO.Path.GetDirectoryName(filename), System.IO.Path.GetFileNameWithoutExtension(filename), CurPageIndex + 1);
                // Page size is converted from millimetres to pixels at the screen DPI. For
                // example, 210 mm at 96 DPI gives 793 pixels.
                int pgw = (int)((int)EA4Paper.Width * dy / 25.4), pgh = (int)((int)EA4Paper.Height * dy / 25.4);
                // The bitmap only provides a reference device context for the metafile and is
                // never drawn on.
                Bitmap bitmap = new Bitmap(pgw, pgh, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                Graphics printPageGraph = Graphics.FromImage(bitmap);
                IntPtr printPageDc = printPageGraph.GetHdc();
                System.Drawing.Imaging.Metafile mf = new System.Drawing.Imaging.Metafile(emfname, printPageDc);
                printPageGraph.ReleaseHdc(printPageDc);
                Graphics mfGraphics = Graphics.FromImage(mf);
                mfGraphics.Clear(Color.White);
                mfGraphics.DrawRectangle(Pens.White, 0, 0, pgw, pgh);
                // Switching to millimetres lets the shared print routines draw with the same
                // coordinates as on paper.
                mfGraphics.PageUnit = GraphicsUnit.Millimeter;

                // This is the same drawing sequence as PrintDocument_PrintPage. printReportCells
                // reads CurPageIndex, so the index must advance after each page.
                PrintHeader(ref mfGraphics);        //Print Header
                PrintTitle(ref mfGraphics);         //Print Title
                printReportCells(ref mfGraphics);   //Print Main
                PrintFooter(ref mfGraphics);        //Print Footer
                PrintPageNum(ref mfGraphics);       //Print PageNum
                CurPageIndex++;

                mfGraphics.Save();
                // The metafile's Graphics is disposed before the metafile itself, so recording has
                // ended when the file is closed.
                mfGraphics.Dispose();
                mf.Dispose();
                printPageGraph.Dispose();
                bitmap.Dispose();
            }
            // Reset so a later print or export starts again from the first page.
            CurPageIndex = 0;
        }

        //print preview
        public override void PrintPreview(bool print)
        {
            try
            {
                // The document and dialogs are rebuilt on every call, so each call attaches the
                // page, zoom and wheel handlers to fresh objects.
                PrintDoc = new System.Drawing.Printing.PrintDocument();
                PrintPrevDlg = new PrintPreviewDlg();
                PrintDlg = new PrintDialog();

                // PaperSize dimensions are in hundredths of an inch.
                PrintDoc.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("PaperA4", 827, 1169);
                PrintDoc.DefaultPageSettings.PaperSize.RawKind = 9;
                PrintDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintDocument_PrintPage);
                PrintPrevDlg.Document = PrintDoc;
                PrintPrevDlg.PrintPreviewControl.DoubleClick += new EventHandler(PrintPreview_Zoom);
                PrintPrevDlg.PrintPreviewControl.MouseWheel += new MouseEventHandler(PrintPreview_MouseWheel);
                // print chooses between the printer dialog, which prints only on OK, and a
                // maximized preview at zoom 1.
                if (print)
                {
                    PrintDlg.Document = PrintDoc;
                    if (PrintDlg.ShowDialog() == DialogResult.OK) PrintDoc.Print();
                }
                else
                {
                    PrintPrevDlg.WindowState = FormWindowState.Maximized;
                    PrintPrevDlg.PrintPreviewControl.Zoom = 1;
                    PrintPrevDlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.String77 + ex.Message, Properties.Resources.String78,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //打印预览
        private void PrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Runs once per page. The print framework keeps calling it while HasMorePages is true.
            Graphics g = e.Graphics;

            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            g.Clear(Color.White);
            g.PageUnit = GraphicsUnit.Millimeter;
            PrintHeader(ref g);        //Print Header
            PrintTitle(ref g);         //Print Title
            printReportCells(ref g);   //Print Main
            PrintFooter(ref g);        //Print Footer
            PrintPageNum(ref g);       //Print PageNum

            // Advancing here makes printReportCells draw the next page's entries on the following
            // call.
            CurPageIndex++;

            int t = _rowCount * _colCount;
            int totalpage = Datalist.Count % t == 0 ? Datalist.Count / t : Datalist.Count / t + 1;
            // After the last page the index returns to 0, so printing from the preview renders
            // from the first page again.
            if (CurPageIndex == totalpage)
            {
                CurPageIndex = 0;
                e.HasMorePages = false;
            }
            else e.HasMorePages = true;
        }

        private void printReportCells(ref Graphics graph)
        {
            Pen blackPen = new Pen(Color.Black, 0.01f);
            //单个桩数据的打印区域
            float w = 210f - Margin.Left - Margin.Right;
            // The 210 and 297 figures are the page extent in millimetres, matching the Millimeter
            // unit set by callers. The grid starts below the title.
            float y = Margin.Top + Titile.Height * CAntGlobal.Factor;
            // x is the width of one grid cell, not a position: the printable width less the gaps
            // between columns, split evenly. For example, 190 with a gap of 1 and 2 columns gives
            // 94.5.
            float x = (w - HorizontalMargin * (_colCount - 1)) / _colCount;
            // contenth is each cell's height, found the same way from the space between y and the
            // bottom margin.
            float contenth = (297f - Margin.Bottom - y - VerticalMargin * (_rowCount - 1)) / _rowCount;

            RectangleF pagerect = new RectangleF(Margin.Left, y, x, contenth);
            // Height of one text line, shared by every field row in printPileTable.
            float rheight = SignatureTop.FontSize * 1.2f * CAntGlobal.Factor;
            for (int i = 0; i < _rowCount; i++)
            {
                for (int j = 0; j < _colCount; j++)
                {
                    // Same index formula as the Word export, driven by CurPageIndex.
                    int datanum = CurPageIndex * (_rowCount * _colCount) + i * _colCount + j;
                    if (datanum < Tables.Count)
                    {
                        graph.DrawRectangle(blackPen, pagerect.X, pagerect.Y, pagerect.Width, pagerect.Height);
                        printPileTable(ref graph, datanum, pagerect, rheight);
                    }
                    // The position advances even past empty slots, so filled cells keep their grid
                    // places.
                    pagerect.X += x + HorizontalMargin;
                }
                pagerect.X = Margin.Left;
                pagerect.Y += contenth + VerticalMargin;
            }
            blackPen.Dispose();
        }

        private void printPileTable(ref Graphics graph, int tableNum, RectangleF rect, float rheight)
        {
            float h = rheight;
            Font contFont = new Font("宋体",
                                        SignatureTop.FontSize * CAntGlobal.Factor, FontStyle.Regular, GraphicsUnit.Millimeter);
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Near;
            Pen pen = new Pen(Color.Black, 0.01f);
            RectangleF pagerect = new RectangleF(rect.X, rect.Y, 0, h);
            int i = 0;
            float height = 0;
            CHeaderLayout pileTable = Tables[tableNum];
            int rows = pileTable.Rows.Count;
            // Without a HeaderLayout, the last two rows are left out of the field loop; below them
            // come the curve area and the bottom text box.
            if (HeaderLayout == null)
                rows -= 2;
            while (i < rows)
            {

                CHeaderRow r = pileTable.Rows[i];
                // The cells share the row width equally.
                float unitWid = rect.Width / r.CellCount;
                pagerect.Width = unitWid;
                int colLineNum = 1;
                for (int j = 0; j < r.CellCount; j++)
                {
                    string fieldValue = string.Format("{0}：{1}", r.Cells[j].CellName, r.Cells[j].FieldValue);
                    SizeF size = graph.MeasureString(fieldValue, contFont);
                    float width = size.Width;
                    int tmpNum = 1;
                    // Wrapped line count estimate: halve the measured width until it fits,
                    // counting one line per halving. Text 3 times the cell width goes 3, 1.5,
                    // 0.75, giving 3 lines.
                    while (width > pagerect.Width)
                    {
                        width /= 2;
                        tmpNum++;
                    }
                    // The cell needing the most lines sets the line count for the whole row.
                    if (tmpNum > colLineNum) colLineNum = tmpNum;
                    // Drawing waits until the last cell is measured, so every cell in the row is
                    // drawn with the same height.
                    if (j == r.CellCount - 1)
                    {
                        for (int k = 0; k < r.CellCount; k++)
                        {
                            pagerect.Height = rheight * colLineNum;
                            fieldValue = string.Format("{0}：{1}", r.Cells[k].CellName, r.Cells[k].FieldValue);
                            // The text rectangle is shifted down by half the gap between one
                            // line's height and the font size.
                            RectangleF contRect = new RectangleF(pagerect.X, pagerect.Y + (pagerect.Height / colLineNum - contFont.Size) / 2, pagerect.Width, pagerect.Height);
                            graph.DrawRectangle(pen, pagerect.X, pagerect.Y, pagerect.Width, pagerect.Height);
                            graph.DrawString(fieldValue, contFont, Brushes.Black, contRect, format);
                            pagerect.X += unitWid;
                        }
                    }
                }
                pagerect.X = rect.X;
                // Rows advance by h times their line count, and height accumulates the same amount
                // for sizing the curve area.
                pagerect.Y += h * colLineNum;
                height += h * colLineNum;
                i++;
            }
            // The curve takes what is left of the cell after the field rows and 2 * h for each row
            // between i and the last. Without a HeaderLayout, i ends at Count - 2, which reserves
            // 2 * h for the bottom box.
            float imgh = rect.Height - height - 2 * h * (Tables[tableNum].Rows.Count - 1 - i);
            pagerect = new RectangleF(rect.X, pagerect.Y, rect.Width, imgh);
            graph.DrawRectangle(pen, pagerect.X, pagerect.Y, pagerect.Width, pagerect.Height);
            // The curve is drawn straight into this rectangle through Datalist, rather than
            // through an image file from LogList as in the Word path.
            Datalist[tableNum].ExportImage(graph, pagerect, ShowSimple, IsFitLength, ShowAnchorTop, ShowAnchorExp, ShowAnchorBtm);
            pagerect.Y += pagerect.Height;
            pagerect.Height = h * 2;
            graph.DrawRectangle(pen, pagerect.X, pagerect.Y, pagerect.Width, pagerect.Height);
            // The bottom box shows only the first FieldValue of the last row, centred vertically.
            graph.DrawString(Tables[tableNum].Rows[Tables[tableNum].Rows.Count - 1].Cells[0].FieldValue, contFont, Brushes.Black, pagerect, format);
            pen.Dispose();
            contFont.Dispose();
        }
    }
}
