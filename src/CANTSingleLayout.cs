/*
 * Produces one report per data record in three forms: a Word document built with the DocX library,
 * one EMF file per record, and printed or previewed pages drawn with System.Drawing. The Word path
 * runs ExportToWord, which calls insertContent_Do once per layout table. The EMF and print paths
 * both call the inherited header, title, footer and page-number helpers and then printReportCells,
 * which draws the record selected by the shared CurPageIndex. Each form has the same shape: header
 * fields taken from layout cells that name a field, a curve image, two seven-column parameter
 * blocks (preset values from ProjInf, then measured values from the current wave data), an
 * integrity-detail row and a closing row. Both the EMF and print paths step CurPageIndex through
 * Datalist and set it back to 0 at the end, so the next run starts from the first record.
 */
using System;
using Novacode;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace IxteRel
{
    // 功能描述：导出到文档
    [Serializable]
    public class CANTSingleLayout : CAntLayout
    {
        // 功能描述：导出为Word
        public override void ExportToWord(string filename)
        {
            // Stays true only if every section is inserted and the document is saved. The catch
            // clears it, so a failed export is never opened at the end.
            bool exportSucc = true;
            // The progress window counts from 0 to the number of layout tables. Each table
            // produces one report section, and Run is called once after each section is written.
            FrmProgress = new AltaLinFrmProgress(0, this.Tables.Count);
            try
            {
                // The document is built in memory and written to filename by the single Save call
                // after all sections are inserted.
                Novacode.DocX document = Novacode.DocX.Create(filename, DocumentTypes.Document);//创建文档
                // Header and footer are added once for the whole document, before any section.
                // Each section then appends its own title, signature paragraph and table to the
                // body, in table order.
                insertHeaderFooter(document);//插入页眉
                FrmProgress.Show();
                for (int i = 0; i < this.Tables.Count; i++)
                {
                    // Section i uses layout table i and record Datalist[i] together, so both lists
                    // are read with the same index.
                    insertContent_Do(document, i);//插入内容
                    FrmProgress.Run();
                }
                document.Save();
            }
            catch (Exception ex)
            {
                exportSucc = false;
                // An exception from any step, including the image export, ends the whole export
                // here and shows its message in an error box.
                MessageBox.Show(ex.Message, Properties.Resources.String78, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The progress window is closed on success and on failure alike.
                FrmProgress.Close();
            }
            if (exportSucc)
            {
                // Opens the saved file with the application the system associates with its
                // extension.
                System.Diagnostics.Process.Start(filename);
            }
        }

        // 功能描述：插入内容
        private void insertContent_Do(Novacode.DocX document, int index)
        {
            // Page size minus margins gives the usable body. The steps below take space off it for
            // the title and the signature paragraph before the table is sized.
            double availHeight = document.PageHeight - document.MarginTop - document.MarginBottom;
            double availWidth = document.PageWidth - document.MarginLeft - document.MarginRight;
            //标题
            this.insertTitle(document, this.Titile.Text);
            // The title is given twice its font size of height.
            availHeight -= this.Titile.FontSize * 2;
            //落款上方
            System.Drawing.FontFamily font = new System.Drawing.FontFamily("宋体");
            Novacode.Paragraph paragraph = document.InsertParagraph();
            // The SignatureTop text sits right-aligned between the title and the table. Its font
            // size also sets every row height and text size in this section.
            paragraph.Append(this.SignatureTop.Text);
            paragraph.Font(font);
            paragraph.FontSize(this.SignatureTop.FontSize);
            paragraph.Alignment = Alignment.right;
            paragraph.SetLineSpacing(Novacode.LineSpacingTypeAuto.AutoAfter);
            // Three times the signature font size is reserved for this paragraph, and the next
            // line keeps back 2% of what remains, e.g. 700 - 2*16 - 3*10 = 638, which becomes
            // 625.24.
            availHeight -= this.SignatureTop.FontSize * 3;
            availHeight *= 0.98;
            //------------------------------------------------------------------
            //只记录输出项 项目文字 和 测试值
            int showrowcount = 0;
            // Counts the layout rows that hold at least one cell with a FieldName. A row with
            // three such cells still counts once, because setting j to the cell count ends the
            // inner loop after the first hit.
            for (int i = 0; i < this.Tables[index].Rows.Count; i++)
            {
                for (int j = 0; j < this.Tables[index].Rows[i].Cells.Count; j++)
                {
                    if (string.IsNullOrEmpty(this.Tables[index].Rows[i].Cells[j].FieldName) == false)
                    {
                        showrowcount++;
                        j = this.Tables[index].Rows[i].Cells.Count;
                    }
                }
            }
            // Five fixed rows are added to the counted rows, and the fixed tail is seven rows
            // long, so showrowcount - 2 header rows come first. With showrowcount 6: rows 0-3 are
            // header, 4 is the image, 5-8 are parameters, 9 is integrity and 10 is the closing
            // row.
            int totalrow = showrowcount + 5;
            int totalcol = 8;//总列数

            //----------------------------------------------------------------------
            Border bolder = new Border(Novacode.BorderStyle.Tcbs_single, BorderSize.two, 0, System.Drawing.Color.Black);
            // The table is inserted as a full eight-column grid and rows are shaped afterwards by
            // merging. Cell indexes below refer to that unmerged grid until the row in question
            // has been merged.
            Novacode.Table table = document.InsertTable(totalrow, totalcol);
            table.SetBorder(TableBorderType.InsideH, bolder);
            table.SetBorder(TableBorderType.InsideV, bolder);
            table.SetBorder(TableBorderType.Top, bolder);
            table.SetBorder(TableBorderType.Bottom, bolder);
            table.SetBorder(TableBorderType.Left, bolder);
            table.SetBorder(TableBorderType.Right, bolder);
            table.SetTableCellMargin(TableCellMarginType.left, 2);
            table.SetTableCellMargin(TableCellMarginType.right, 2);
            // All row heights in this method derive from rowheight, which is the signature font
            // size times 2.5, scaled by CAntGlobal.Factor7.
            double rowheight = this.SignatureTop.FontSize * 2.5 * CAntGlobal.Factor7;
            // picheight is the total for the header rows. Divided over totalrow - 7 = showrowcount
            // - 2 rows below, it gives each header row exactly rowheight.
            double picheight = rowheight * (showrowcount - 2);
            double firheight = rowheight * 3;
            double secheight = rowheight * 3;
            double scinheight = rowheight * 5;
            double lasheight = rowheight;
            // otheight is what is left for the image row after the header rows, both parameter
            // blocks, the integrity row and the closing row. availHeight is first scaled by the
            // same Factor7 so its units match rowheight.
            double otheight = availHeight * CAntGlobal.Factor7 - picheight - firheight - secheight - scinheight - rowheight;
            // Widths are availWidth times 20. The label column takes 8% and the rest takes 92%,
            // and each of the seven parameter columns gets one seventh of that 92%.
            double col0 = availWidth * 20 * 0.08f;
            double col1 = availWidth * 20 * 0.92f;
            double col27 = (availWidth * 20 * 0.92f) / 7;
            //======================parameter data=================================
            CAntWaveData wavedata = Datalist[index].GetCurWaveData();
            // The seven column headings shared by both parameter blocks; entry k fills table cell
            // k + 1 of a heading row.
            string[] strArrFir = new string[] { Properties.Resources.String81, "φ(mm)", "L(m)", "L0(m)", "Lr(m)", "D(%)", Properties.Resources.String82 };
            // Preset values from ProjInf. Lr is L minus L0, e.g. 3.50 - 0.20 prints as 3.30; D is
            // fixed at 100.0 and the last column stays empty.
            string[] strArrSec = new string[] { CAntGlobal.AnchorTypeDesc[wavedata.AnchorType], Datalist[index].ProjInf.AnchorDiameter , Datalist[index].ProjInf.PreAnchorLength.ToString("F2"), Datalist[index].ProjInf.PreExposedLength.ToString("F2"), (Datalist[index].ProjInf.PreAnchorLength - Datalist[index].ProjInf.PreExposedLength).ToString("F2"), "100.0", "" };
            // Measured values from the wave data, in the same column order. Lr is again length
            // minus exposed length, and D comes from Compactness to one decimal.
            string[] strArrTre = new string[] { CAntGlobal.AnchorTypeDesc[wavedata.AnchorType],Datalist[index].ProjInf.AnchorDiameter, wavedata.AnchorLength.ToString("F2"), wavedata.ExposedLength.ToString("F2"), (wavedata.AnchorLength - wavedata.ExposedLength).ToString("F2"), wavedata.Compactness.ToString("F1"), "" };
            // cunit and fcount step through the four parameter rows, while layoutrow walks the
            // layout rows in step with the header rows.
            int cunit = 0; int fcount = 0; int layoutrow = 0;
            for (int index_row = 0; index_row < totalrow; index_row++)
            {
                // Rows above the fixed seven are header fields. Layout rows without a field get
                // no table row, as with the values filled in later, so table row index_row lines
                // up with the index_row-th layout row that has a field.
                if (index_row < totalrow - 7)//数据项
                {
                    // Each layout row's cell list is tested until one cell names a field. That
                    // row's cell count then decides how this table row is merged.
                    while (!this.Tables[index].Rows[layoutrow].Cells.Exists(cell => !string.IsNullOrEmpty(cell.FieldName)))
                    {
                        layoutrow++;
                    }
                    // The post-increment leaves layoutrow on the next row to test for the
                    // following header row.
                    int thecol = this.Tables[index].Rows[layoutrow++].Cells.Count;
                    // One layout cell becomes a label plus one value cell spanning the rest (cells
                    // 1-7 merged). Two cells become two pairs (cells 3-7 merged) and three cells
                    // become three pairs (cells 5-7 merged). Any other count keeps all eight
                    // cells.
                    switch (thecol)
                    {
                        case 0:
                        case 1:
                            // Empty first paragraphs are removed from the cells about to be
                            // merged, so the merged cell is not padded with them.
                            for (int index_paragraph = 2; index_paragraph < 8; index_paragraph++)
                            {
                                if (string.IsNullOrEmpty(table.Rows[index_row].Cells[index_paragraph].Paragraphs[0].Text))
                                {
                                    table.Rows[index_row].Cells[index_paragraph].RemoveParagraphAt(0);
                                }
                            }
                            table.Rows[index_row].MergeCells(1, totalcol - 1);
                            break;
                        case 2:
                            for (int index_paragraph = 4; index_paragraph < 8; index_paragraph++)
                            {
                                if (string.IsNullOrEmpty(table.Rows[index_row].Cells[index_paragraph].Paragraphs[0].Text))
                                {
                                    table.Rows[index_row].Cells[index_paragraph].RemoveParagraphAt(0);
                                }
                            }
                            table.Rows[index_row].MergeCells(3, totalcol - 1);
                            break;
                        case 3:
                            for (int index_paragraph = 6; index_paragraph < 8; index_paragraph++)
                            {
                                if (string.IsNullOrEmpty(table.Rows[index_row].Cells[index_paragraph].Paragraphs[0].Text))
                                {
                                    table.Rows[index_row].Cells[index_paragraph].RemoveParagraphAt(0);
                                }
                            }
                            table.Rows[index_row].MergeCells(5, totalcol - 1);
                            break;
                    }
                    // This equals rowheight, since picheight was rowheight times this row count.
                    table.Rows[index_row].Height = picheight / (totalrow - 7);
                    // After merging, the row has thecol * 2 cells, each with an equal share of the
                    // width, e.g. thecol 3 gives six cells of availWidth*20/6.
                    for (int index_col = 0; index_col < thecol * 2; index_col++)
                    {
                        table.Rows[index_row].Cells[index_col].VerticalAlignment = Novacode.VerticalAlignment.Center;
                        table.Rows[index_row].Cells[index_col].Width = availWidth / thecol * 20 / 2;
                    }
                }
                else if (index_row == totalrow - 7)//图片
                {
                    // The image row merges all eight cells into one, after clearing the empty
                    // paragraphs of cells 1-7.
                    for (int index_paragraph = 1; index_paragraph < 8; index_paragraph++)
                    {
                        if (string.IsNullOrEmpty(table.Rows[index_row].Cells[index_paragraph].Paragraphs[0].Text))
                        {
                            table.Rows[index_row].Cells[index_paragraph].RemoveParagraphAt(0);
                        }
                    }
                    table.Rows[index_row].MergeCells(0, 7);
                    //绘制图像
                    Novacode.Cell temp = table.Rows[index_row].Cells[0];
                    float width = (float)availWidth;
                    // The image height is the left-over otheight, scaled by Factor8, less one
                    // signature font size for the caption line above the picture.
                    float height = (float)otheight * CAntGlobal.Factor8 - this.SignatureTop.FontSize;
                    //---------------------------------------------------------------
                    LogList[index].EMFPath = Datalist[index].ExportEmf(width, height, this.ShowSimple, this.IsFitLength,
                        this.ShowAnchorTop, this.ShowAnchorExp, this.ShowAnchorBtm);
                    //---------------------------------------------------------------
                    paragraph = temp.Paragraphs[0];
                    // The caption and the picture share the cell's first paragraph: the caption
                    // ends with a newline and the picture is appended after it.
                    paragraph.Append(Properties.Resources.String79 + ": \n");
                    paragraph.Font(font);
                    paragraph.FontSize(this.SignatureTop.FontSize);
                    // The EMF that ExportEmf wrote for this record, whose path is kept in
                    // LogList[index].EMFPath, is added to the document. It is sized from the same
                    // width and height scaled by Factor7, with the width reduced by 2;
                    // CreatePicture takes height first, then width.
                    Novacode.Image img = document.AddImage(LogList[index].EMFPath);
                    int drawWidth = (int)(width * CAntGlobal.Factor7) - 2;
                    int drawHeight = (int)(height * CAntGlobal.Factor7);
                    Novacode.Picture pic = img.CreatePicture(drawHeight, drawWidth);
                    paragraph.AppendPicture(pic);

                    // Only cell 0 remains after the full merge, so it gets the whole
                    // availWidth*20.
                    table.Rows[index_row].Cells[0].VerticalAlignment = Novacode.VerticalAlignment.Center;
                    table.Rows[index_row].Cells[0].Width = availWidth * 20;
                }
                else if (index_row == totalrow - 2)//整体完整性
                {
                    // The integrity row merges cells 1-7. That leaves a label in column 0 and the
                    // detail text in a cell as wide as the 92% column.
                    for (int index_paragraph = 2; index_paragraph < 8; index_paragraph++)
                    {
                        if (string.IsNullOrEmpty(table.Rows[index_row].Cells[index_paragraph].Paragraphs[0].Text))
                        {
                            table.Rows[index_row].Cells[index_paragraph].RemoveParagraphAt(0);
                        }
                    }
                    table.Rows[index_row].MergeCells(1, 7);
                    // scinheight is five row heights, the same amount that was subtracted when
                    // otheight was computed.
                    table.Rows[index_row].Height = scinheight;

                    table.Rows[index_row].Cells[0].VerticalAlignment = Novacode.VerticalAlignment.Center;
                    table.Rows[index_row].Cells[0].Width = col0;

                    table.Rows[index_row].Cells[1].VerticalAlignment = Novacode.VerticalAlignment.Center;
                    table.Rows[index_row].Cells[1].Width = col1;

                    paragraph = table.Rows[index_row].Cells[0].Paragraphs[0];
                    paragraph.Append(Properties.Resources.String84);
                    paragraph.Font(font);
                    paragraph.FontSize(this.SignatureTop.FontSize);
                    paragraph.Alignment = Alignment.center;

                    paragraph = table.Rows[index_row].Cells[1].Paragraphs[0];
                    paragraph.Append(wavedata.IntegrityDetail);
                    paragraph.Font(font);
                    paragraph.FontSize(this.SignatureTop.FontSize);
                    paragraph.Alignment = Alignment.left;
                }
                else if (index_row == totalrow - 1)//备注
                {
                    for (int index_paragraph = 1; index_paragraph < 8; index_paragraph++)
                    {
                        if (string.IsNullOrEmpty(table.Rows[index_row].Cells[index_paragraph].Paragraphs[0].Text))
                        {
                            table.Rows[index_row].Cells[index_paragraph].RemoveParagraphAt(0);
                        }
                    }
                    // The closing row is one merged, full-width cell, a single rowheight tall,
                    // holding the String85 text left-aligned.
                    table.Rows[index_row].MergeCells(0, 7);
                    table.Rows[index_row].Cells[0].VerticalAlignment = Novacode.VerticalAlignment.Center;
                    table.Rows[index_row].Cells[0].Width = availWidth * 20;
                    table.Rows[index_row].Height = lasheight;

                    paragraph = table.Rows[index_row].Cells[0].Paragraphs[0];
                    paragraph.Append(Properties.Resources.String85);
                    paragraph.Font(font);
                    paragraph.FontSize(this.SignatureTop.FontSize);
                    paragraph.Alignment = Alignment.left;
                }
                else//参数
                {
                    // Rows totalrow-6 to totalrow-3 form two blocks, each made of a heading row
                    // and a value row. Cell 0 gets no text here; it is merged vertically after the
                    // loop.
                    table.Rows[index_row].Cells[0].VerticalAlignment = Novacode.VerticalAlignment.Center;
                    table.Rows[index_row].Cells[0].Width = col0;
                    for (int index_paragraph = 1; index_paragraph < 8; index_paragraph++)
                    {
                        paragraph = table.Rows[index_row].Cells[index_paragraph].Paragraphs[0];
                        // cunit picks the block and fcount picks the row within it: fcount 0,1,2,3
                        // gives cunit 0,0,1,1, so the rows get headings, preset values, headings,
                        // measured values.
                        if (cunit % 2 == 0)
                        {
                            if (fcount % 2 == 0)
                            {
                                paragraph.Append(strArrFir[index_paragraph - 1]);
                                // Heading rows take 30% and value rows 70% of their block's three
                                // row heights. The same height is set again for each cell of the
                                // row.
                                table.Rows[index_row].Height = firheight * 0.3f;
                            }
                            else
                            {
                                table.Rows[index_row].Height = firheight * 0.7f;
                                paragraph.Append(strArrSec[index_paragraph - 1]);
                            }
                        }
                        else
                        {
                            if (fcount % 2 == 0)
                            {
                                paragraph.Append(strArrFir[index_paragraph - 1]);
                                table.Rows[index_row].Height = secheight * 0.3f;
                            }
                            else
                            {
                                paragraph.Append(strArrTre[index_paragraph - 1]);
                                table.Rows[index_row].Height = secheight * 0.7f;
                            }
                        }
                        paragraph.Font(font);
                        paragraph.FontSize(this.SignatureTop.FontSize);
                        paragraph.Alignment = Alignment.center;

                        table.Rows[index_row].Cells[index_paragraph].VerticalAlignment = Novacode.VerticalAlignment.Center;
                        table.Rows[index_row].Cells[index_paragraph].Width = col27;
                    }
                    // Advanced once per parameter row, after all seven cells are filled.
                    fcount++;
                    cunit = fcount / 2;
                }
            }
            // Column 0 of each block is merged across its heading and value rows so that one label
            // spans both. The label is then written into the upper row's cell 0.
            table.MergeCellsInColumn(0, totalrow - 4, totalrow - 3);
            table.MergeCellsInColumn(0, totalrow - 6, totalrow - 5);
            paragraph = table.Rows[totalrow - 4].Cells[0].Paragraphs[0];
            paragraph.Append(Properties.Resources.String83);
            paragraph.Font(font);
            paragraph.FontSize(this.SignatureTop.FontSize);
            paragraph.Alignment = Alignment.center;

            paragraph = table.Rows[totalrow - 6].Cells[0].Paragraphs[0];
            paragraph.Append(Properties.Resources.String80);
            paragraph.Font(font);
            paragraph.FontSize(this.SignatureTop.FontSize);
            paragraph.Alignment = Alignment.center;
            // GetProperties and InitFieldValue run before the loop below, which reads each layout
            // cell's FieldValue.
            Datalist[index].GetProperties();
            InitFieldValue(Datalist[index]);
            //---抽取数据属性（字段）值-----------
            int tempindex = 0;
            // The last two layout rows are not read here.
            for (int i = 0; i < this.Tables[index].Rows.Count - 2; i++)
            {
                int thecolindex = table.Rows[tempindex].Cells.Count;
                bool show = false;
                // Rows with a single cell, such as the fully merged image row, are never written
                // to; header rows always have at least two cells after merging.
                if (thecolindex > 1)
                {
                    int thecol = 0;
                    for (int j = 0; j < this.Tables[index].Rows[i].Cells.Count; j++)
                    {
                        if (string.IsNullOrEmpty(this.Tables[index].Rows[i].Cells[j].FieldName) == false)//仅导出标记了字段的元素
                        {
                            show = true;
                            // The n-th field cell of a layout row goes to table cells 2n (its
                            // trimmed CellName) and 2n + 1 (its trimmed FieldValue), e.g. the
                            // second field lands in cells 2 and 3.
                            paragraph = table.Rows[tempindex].Cells[2 * thecol].Paragraphs[0];
                            paragraph.Append(this.Tables[index].Rows[i].Cells[j].CellName.Trim());
                            paragraph.Font(font);
                            paragraph.FontSize(this.SignatureTop.FontSize);
                            paragraph.Alignment = Alignment.center;
                            paragraph = table.Rows[tempindex].Cells[2 * thecol + 1].Paragraphs[0];
                            paragraph.Append(this.Tables[index].Rows[i].Cells[j].FieldValue.Trim());
                            paragraph.Font(font);
                            paragraph.FontSize(this.SignatureTop.FontSize);
                            paragraph.Alignment = Alignment.center;
                            thecol++;
                        }
                    }
                }
                if (show)
                {
                    tempindex++;
                }
            }
        }

        // 功能描述：导出为Excel
        public override void ExportToExcel(string filename)
        {
        }

        // 功能描述：导出为电子档案
        public override void ExportToEmf(string filename)
        {
            // The screen's vertical DPI, read from a temporary panel's Graphics, converts the page
            // size in millimetres to pixels for the reference bitmap.
            float dpiY = 0;
            using (Panel pnl = new Panel())
            {
                Graphics oGraph = Graphics.FromHwnd(pnl.Handle);
                dpiY = oGraph.DpiY;
                oGraph.Dispose();
            }
            // One EMF is written per record. The drawing helpers read CurPageIndex, not i, to pick
            // the record.
            for (int i = 0; i < this.Datalist.Count; i++)
            {
                // Output names join the chosen file's directory and stem with the record file's
                // stem, e.g. reports\rep.emf with record a1.dat gives reports\rep_a1.emf.
                string destPath = string.Format("{0}\\{1}_{2}.emf", Path.GetDirectoryName(filename), Path.GetFileNameWithoutExtension(filename), Path.GetFileNameWithoutExtension(this.Datalist[i].FileName));
                // Millimetres times dpi over 25.4 gives pixels, truncated, e.g. 210 mm at 96 dpi
                // gives 793 pixels.
                int width = (int)((int)EA4Paper.Width * dpiY / 25.4);
                int height = (int)((int)EA4Paper.Height * dpiY / 25.4);
                Bitmap baseBitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
                System.Drawing.Graphics baseGraphics = Graphics.FromImage(baseBitmap);
                // The bitmap's device context serves only as the reference device for the
                // metafile. It is released once the metafile and its Graphics exist, and all
                // drawing goes to the metafile's Graphics.
                Metafile metafile = new Metafile(destPath, baseGraphics.GetHdc());
                System.Drawing.Graphics newGraphics = Graphics.FromImage(metafile);
                baseGraphics.ReleaseHdc();
                newGraphics.Clear(Color.White);
                newGraphics.DrawRectangle(Pens.White, 0, 0, width, height);
                // Millimetre page units match the printing path, so the same helpers draw the same
                // layout on paper and in the EMF.
                newGraphics.PageUnit = System.Drawing.GraphicsUnit.Millimeter;
                this.PrintHeader(ref newGraphics);
                this.PrintTitle(ref newGraphics);
                this.printReportCells(ref newGraphics);
                this.PrintFooter(ref newGraphics);
                this.PrintPageNum(ref newGraphics);
                // The helpers draw the record at CurPageIndex, so it is advanced after each file
                // to reach the next record, and goes back to 0 after the last one, as in printing.
                this.CurPageIndex++;
                newGraphics.Save();
                // Disposing the metafile Graphics and then the metafile finishes the file at
                // destPath before the next record starts.
                newGraphics.Dispose();
                metafile.Dispose();
                baseGraphics.Dispose();
                baseBitmap.Dispose();
            }
            this.CurPageIndex = 0;
        }

        // 功能描述：打印预览
        public override void PrintPreview(bool print)
        {
            try
            {
                //初始化相关类
                this.PrintDoc = new PrintDocument();
                // A new document and new dialogs are created on each call, so handlers attached
                // during earlier calls are not on this run's objects.
                this.PrintPrevDlg = new PrintPreviewDlg();
                this.PrintDlg = new PrintDialog();

                //页面设置
                PrintDoc.DefaultPageSettings.PaperSize = new PaperSize("PaperA4", 827, 1169); //指定纸张为A4
                // PaperSize dimensions are in hundredths of an inch, so 827 x 1169 is 8.27 x 11.69
                // inches, the A4 size; RawKind also marks it as the A4 kind.
                PrintDoc.DefaultPageSettings.PaperSize.RawKind = (int)System.Drawing.Printing.PaperKind.A4;

                //绑定打印事件
                PrintDoc.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);
                // Preview and printing both render through the PrintPage handler, one record per
                // page.
                PrintPrevDlg.Document = PrintDoc;
                PrintPrevDlg.PrintPreviewControl.DoubleClick += new EventHandler(PrintPreview_Zoom);
                PrintPrevDlg.PrintPreviewControl.MouseWheel += new MouseEventHandler(PrintPreview_MouseWheel);
                if (print)
                {
                    //打印过滤处理
                    PrintDlg.Document = PrintDoc;
                    // Printing happens only when the user confirms the print dialog; cancelling
                    // prints nothing.
                    if (PrintDlg.ShowDialog() == DialogResult.OK)
                    {
                        PrintDoc.Print();
                    }
                }
                else
                {
                    // The preview opens maximized at 100% zoom and blocks until it is closed.
                    PrintPrevDlg.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                    PrintPrevDlg.PrintPreviewControl.Zoom = 1.0;
                    PrintPrevDlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Any failure while setting up or running print or preview is shown with the
                // String77 text as a prefix and is not rethrown.
                MessageBox.Show(Properties.Resources.String77 + ex.Message, Properties.Resources.String78, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // 功能描述：打印事件：将内容绘制到指定页面
        private void PrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Graphics graph = e.Graphics;
            // Text and image interpolation use high-quality modes, while smoothing stays off so
            // lines are drawn without anti-aliasing.
            graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            graph.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            graph.Clear(Color.White);
            // Drawing happens in millimetres, the unit of the EA4Paper sizes used below.
            graph.PageUnit = System.Drawing.GraphicsUnit.Millimeter;

            // Same drawing sequence as for each EMF file, so printed pages and EMF files show the
            // same layout.
            this.PrintHeader(ref graph);
            this.PrintTitle(ref graph);
            this.printReportCells(ref graph);
            this.PrintFooter(ref graph);
            this.PrintPageNum(ref graph);
            // Pages are counted through CurPageIndex. With three records, pages draw records 0, 1
            // and 2, and the third sets it back to 0 with HasMorePages false, so a later print
            // from the preview starts again at record 0.
            CurPageIndex++;
            //--------------------------------------------------------------
            if (CurPageIndex == this.Datalist.Count)
            {
                this.CurPageIndex = 0;
                e.HasMorePages = false;
            }
            else { e.HasMorePages = true; }
        }

        private void printReportCells(ref Graphics graph)
        {
            // The font size and all lengths in this method are in millimetres, scaled from the
            // layout sizes by CAntGlobal.Factor.
            System.Drawing.Font font = new System.Drawing.Font("Times New Roman", this.SignatureTop.FontSize * CAntGlobal.Factor, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter);
            // A 0.01 mm pen renders as the thinnest line the device draws.
            System.Drawing.Pen pen = new Pen(System.Drawing.Color.Black, 0.01F);
            System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
            sf.LineAlignment = System.Drawing.StringAlignment.Center;
            // Usable width is the EA4Paper width minus the left and right margins. printtop starts
            // below the title block and moves down as each band is drawn.
            float printwidht = (int)EA4Paper.Width - this.Margin.Left - this.Margin.Right;
            float printtop = this.Margin.Top + (float)(this.Titile.Height * CAntGlobal.Factor);
            float rowheight = (float)(this.SignatureTop.Height * 1.2) * CAntGlobal.Factor;
            sf.Alignment = System.Drawing.StringAlignment.Far;
            sf.Alignment = System.Drawing.StringAlignment.Center;
            RectangleF rect = new System.Drawing.RectangleF(this.Margin.Left, printtop, printwidht, rowheight);
            // Loads the fields of the record being drawn before the header cells read their
            // FieldValue.
            this.Datalist[CurPageIndex].GetProperties();
            this.InitFieldValue(this.Datalist[CurPageIndex]);
            //---抽取数据属性（字段）值-----------
            CHeaderLayout cHeaderLayout = this.Tables[0];
            int theCountRow = cHeaderLayout.Rows.Count;
            // Without a HeaderLayout, the last two layout rows are left out.
            if (this.HeaderLayout == null)
            {
                theCountRow -= 2;
            }
            for (int i = 0; i < theCountRow; i++)
            {
                CHeaderRow cHeaderRow = cHeaderLayout.Rows[i];
                // Header rows are split into six equal columns of printwidht / 6.
                float colwidth = printwidht / 6;
                rect.X = this.Margin.Left;
                rect.Width = colwidth;
                int thecol = cHeaderRow.CellCount;
                switch (thecol)
                {
                    // An empty layout row draws one blank box across all six columns.
                    case 0:
                        graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width * 6, rect.Height);
                        break;
                    // One cell: its name goes in the first column and its value in a box five
                    // columns wide. A cell with an empty CellName draws nothing.
                    case 1:
                        for (int j = 0; j < cHeaderRow.Cells.Count; j++)
                        {
                            if (cHeaderRow.Cells[j].CellName != "")
                            {
                                graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                                graph.DrawString(cHeaderRow.Cells[j].CellName, font, Brushes.Black, rect, sf);
                                rect.X += colwidth;
                                rect.Width = colwidth * 5;
                                graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                                graph.DrawString(cHeaderRow.Cells[j].FieldValue, font, Brushes.Black, rect, sf);
                            }
                        }
                        break;
                    // Two cells: even j draws cell j/2's name one column wide and odd j draws its
                    // value two columns wide, so each pair fills three columns. A pair whose
                    // CellName is empty draws nothing and does not move rect.X.
                    case 2:
                        for (int j = 0; j < 6; j++)
                        {
                            if (cHeaderRow.Cells[j / 2].CellName != "")
                            {
                                if (j % 2 == 0)
                                {
                                    rect.Width = colwidth;
                                    graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                                    graph.DrawString(cHeaderRow.Cells[j / 2].CellName, font, Brushes.Black, rect, sf);
                                    rect.X += colwidth;
                                }
                                else
                                {
                                    rect.Width = 2 * colwidth;
                                    graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                                    graph.DrawString(cHeaderRow.Cells[j / 2].FieldValue, font, Brushes.Black, rect, sf);
                                    rect.X += 2 * colwidth;
                                }
                            }
                        }
                        break;
                    // Three cells: six one-column boxes alternating name and value. rect.Width is
                    // still colwidth from the start of the row.
                    case 3:
                        for (int j = 0; j < 6; j++)
                        {
                            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                            string temptext = cHeaderRow.Cells[j / 2].CellName;
                            if (j % 2 != 0) { temptext = cHeaderRow.Cells[j / 2].FieldValue; }
                            graph.DrawString(temptext, font, Brushes.Black, rect, sf);

                            rect.X += colwidth;
                        }
                        break;
                }
                // printtop and rect.Y move down together by one row height after every header row,
                // including the blank case.
                rect.Y = printtop += rowheight;
            }

            sf.LineAlignment = System.Drawing.StringAlignment.Center;
            sf.Alignment = System.Drawing.StringAlignment.Center;
            // The image band has a label column one sixteenth of the width and, beside it, a box
            // of the other fifteen sixteenths and ten row heights, into which ExportImage draws
            // the record's curve.
            rect = new RectangleF(this.Margin.Left, printtop, printwidht / 16, rowheight * 10);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Properties.Resources.String79, font, Brushes.Black, rect, sf);
            rect = new RectangleF(this.Margin.Left + printwidht / 16, printtop, printwidht * 15 / 16, rowheight * 10);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            //----绘制曲线图--------------------------------
            Datalist[CurPageIndex].ExportImage(graph, rect, ShowSimple, IsFitLength, ShowAnchorTop, ShowAnchorExp, ShowAnchorBtm);
            //---------------------------------------------
            printtop += rect.Height;
            //获取参数
            CAntWaveData wavedata = Datalist[CurPageIndex].GetCurWaveData();
            // Each of the seven parameter columns is one seventh of the 15/16 band, e.g. 180 mm of
            // width gives columns of 24.11 mm.
            float tempwidht = printwidht * 15 / 16 / 7;
            //锚杆长度 (m)
            rect = new RectangleF(this.Margin.Left, printtop, printwidht / 16, rowheight * 3);
            // The label cell spans the whole block, three row heights tall. Each column then draws
            // a heading one row high and, beneath it at the same X, a value box two rows high.
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Properties.Resources.String80, font, Brushes.Black, rect, sf);
            rect = new RectangleF(rect.X + rect.Width, printtop, tempwidht, rowheight);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Properties.Resources.String81, font, Brushes.Black, rect, sf);

            // The value row starts one rowheight lower. Each later heading moves right by one
            // column from the previous value box.
            rect = new RectangleF(this.Margin.Left + printwidht / 16, printtop + rowheight, tempwidht, rowheight * 2);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(CAntGlobal.AnchorTypeDesc[wavedata.AnchorType], font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X + rect.Width, printtop, tempwidht, rowheight);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString("φ(mm)", font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X, printtop + rowheight, tempwidht, rowheight * 2);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Datalist[CurPageIndex].ProjInf.AnchorDiameter, font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X + rect.Width, printtop, tempwidht, rowheight);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString("L(m)", font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X, printtop + rowheight, tempwidht, rowheight * 2);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Datalist[CurPageIndex].ProjInf.PreAnchorLength.ToString("F2"), font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X + rect.Width, printtop, tempwidht, rowheight);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString("L0(m)", font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X, printtop + rowheight, tempwidht, rowheight * 2);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Datalist[CurPageIndex].ProjInf.PreExposedLength.ToString("F2"), font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X + rect.Width, printtop, tempwidht, rowheight);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString("Lr(m)", font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X, printtop + rowheight, tempwidht, rowheight * 2);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            // Lr is printed as the preset length minus the exposed length.
            graph.DrawString((Datalist[CurPageIndex].ProjInf.PreAnchorLength - Datalist[CurPageIndex].ProjInf.PreExposedLength).ToString("F2"), font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X + rect.Width, printtop, tempwidht, rowheight);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString("D(%)", font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X, printtop + rowheight, tempwidht, rowheight * 2);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            // D is fixed at 100.0 in the preset block.
            graph.DrawString("100.0", font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X + rect.Width, printtop, tempwidht, rowheight);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Properties.Resources.String82, font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X, printtop + rowheight, tempwidht, rowheight * 2);
            // The last column's value box is drawn empty in both blocks.
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);

            // Each parameter block is three row heights tall.
            printtop += rowheight * 3;

            //动参锚杆长度 (m)
            rect = new RectangleF(this.Margin.Left, printtop, printwidht / 16, rowheight * 3);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            // The second block repeats the first block's geometry, filled with the measured values
            // from the wave data.
            graph.DrawString(Properties.Resources.String83, font, Brushes.Black, rect, sf);
            rect = new RectangleF(rect.X + rect.Width, printtop, tempwidht, rowheight);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Properties.Resources.String81, font, Brushes.Black, rect, sf);

            rect = new RectangleF(this.Margin.Left + printwidht / 16, printtop + rowheight, tempwidht, rowheight * 2);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(CAntGlobal.AnchorTypeDesc[wavedata.AnchorType], font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X + rect.Width, printtop, tempwidht, rowheight);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString("φ(mm)", font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X, printtop + rowheight, tempwidht, rowheight * 2);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Datalist[CurPageIndex].ProjInf.AnchorDiameter, font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X + rect.Width, printtop, tempwidht, rowheight);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString("L(m)", font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X, printtop + rowheight, tempwidht, rowheight * 2);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(wavedata.AnchorLength.ToString("F2"), font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X + rect.Width, printtop, tempwidht, rowheight);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString("L0(m)", font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X, printtop + rowheight, tempwidht, rowheight * 2);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(wavedata.ExposedLength.ToString("F2"), font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X + rect.Width, printtop, tempwidht, rowheight);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString("Lr(m)", font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X, printtop + rowheight, tempwidht, rowheight * 2);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            // Measured Lr is AnchorLength minus ExposedLength, e.g. 3.42 - 0.18 prints as 3.24.
            graph.DrawString((wavedata.AnchorLength - wavedata.ExposedLength).ToString("F2"), font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X + rect.Width, printtop, tempwidht, rowheight);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString("D(%)", font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X, printtop + rowheight, tempwidht, rowheight * 2);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(wavedata.Compactness.ToString("F1"), font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X + rect.Width, printtop, tempwidht, rowheight);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Properties.Resources.String82, font, Brushes.Black, rect, sf);

            rect = new RectangleF(rect.X, printtop + rowheight, tempwidht, rowheight * 2);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);

            printtop += rowheight * 3;

            // The integrity band draws its label and its detail text left-aligned, in boxes four
            // row heights tall.
            sf.Alignment = System.Drawing.StringAlignment.Near;
            rect.Height = rowheight * 4;

            rect = new RectangleF(this.Margin.Left, printtop, printwidht / 16, rowheight * 4);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(Properties.Resources.String84, font, Brushes.Black, rect, sf);
            rect = new RectangleF(this.Margin.Left + printwidht / 16, printtop, printwidht * 15 / 16, rowheight * 4);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            graph.DrawString(wavedata.IntegrityDetail, font, Brushes.Black, rect, sf);
            sf.LineAlignment = System.Drawing.StringAlignment.Center;

            printtop += rowheight * 4;
            // The closing band is one full-width box holding three texts in equal thirds, with no
            // dividing lines between them.
            rect = new RectangleF(this.Margin.Left, printtop, printwidht, rowheight);
            graph.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            rect = new RectangleF(this.Margin.Left, printtop, printwidht / 3, rowheight);
            graph.DrawString(Properties.Resources.String86, font, Brushes.Black, rect, sf);
            rect = new RectangleF(rect.X + rect.Width, printtop, printwidht / 3, rowheight);
            graph.DrawString(Properties.Resources.String87, font, Brushes.Black, rect, sf);
            rect = new RectangleF(rect.X + rect.Width, printtop, printwidht / 3, rowheight);
            graph.DrawString(Properties.Resources.String88, font, Brushes.Black, rect, sf);

            // The pen and font are created on each call and disposed here.
            pen.Dispose();
            font.Dispose();
        }
    }
}
