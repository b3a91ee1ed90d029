/*
 * Defines a report page layout that is serialized with its settings, while the print, preview and
 * progress objects used at run time are left out. It renders the same header, footer, page number
 * and title settings in two ways: into a Word document through the DocX library, and onto a print
 * Graphics surface. The export and preview entry points are virtual and empty here, with derived
 * layouts supplying them. InitFieldValue fills the layout's table cells from a CAntxData's
 * properties. CurPageIndex is shared between the mouse-wheel handler and PrintPageNum.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;
using Novacode;
using NPOI.HSSF.UserModel;

namespace IxteRel
{
    [Serializable]
    public class CAntLayout : CLayout
    {
        /// <summary>
        /// Fields marked NonSerialized are excluded when the layout is serialized, so they must be
        /// set again after it is loaded.
        /// </summary>
        [NonSerialized]
        public PrintDocument PrintDoc;
        [NonSerialized]
        public PrintPreviewDlg PrintPrevDlg;
        [NonSerialized]
        public PrintDialog PrintDlg;
        [NonSerialized]
        public int CurPageIndex;

        [NonSerialized]
        public AltaLinFrmProgress FrmProgress;
        [NonSerialized]
        public List<CAntxData> Datalist;
 
        public bool ShowSimple = true;
        public bool IsFitLength = true;//控制数据段的显示长度与正文一致.

        // 显隐错误光标 
        public bool ShowAnchorTop = false;
        public bool ShowAnchorExp = false;
        public bool ShowAnchorBtm = false;

        /// <summary>
        /// 导出Word
        /// </summary>
        /// <param name="fileName"></param>
        public virtual void ExportToWord(string fileName) { }
        //页眉、页脚和页码的插入  docX的
        #region 插入页眉页脚
        public  void insertHeaderFooter(DocX document)
        {

            // Margins are applied first, then the header, the footer and the page number, all in
            // the same font family. The page number is added as a further paragraph in the odd
            // footer, so when the footer is also shown the number appears below the footer text.
            FontFamily fontFamily = new FontFamily("宋体");

            setPageMargin(document);

            if (PageHeader.ShowOrNot)
            {
                Novacode.Header headerOdd;
                document.AddHeaders();
                headerOdd = document.Headers.odd;

                // Text goes into the first paragraph, so an empty header gets one inserted first.
                // Because text is appended, any text already in that paragraph stays in front of
                // it.
                if (headerOdd.Paragraphs.Count == 0)
                { 
                    headerOdd.InsertParagraph(); 
                }

                Paragraph head = headerOdd.Paragraphs[0];
                head.Append(PageHeader.Text);
                head.Font(fontFamily); //宋体
                head.FontSize(PageHeader.FontSize);

                // Align is cast straight to the DocX Alignment enum, so the two enums must share
                // numeric values.
                head.Alignment = (Alignment)PageHeader.Align;
            }

            if (PageFooter.ShowOrNot)
            {
                Novacode.Footer footerOdd;
                document.AddFooters();
                footerOdd = document.Footers.odd;

                if (footerOdd.Paragraphs.Count == 0)
                {
                    footerOdd.InsertParagraph(); 

                }
                
                Paragraph footer = footerOdd.Paragraphs[0];
                footer.Append(PageFooter.Text); 
                footer.Font(fontFamily);         //宋体
                footer.FontSize(PageFooter.FontSize);      //EE 字体尺寸
                footer.Alignment = (Alignment)PageFooter.Align;
         
            }

            if (PageNum.Show)
            {
                // A footer is created here only when the footer block above did not already add
                // one.
                if (document.Footers.odd == null)
                    document.AddFooters();

                Paragraph footPage = document.Footers.odd.InsertParagraph();

                // Styles 1 to 4 give "1", "-1-" and two localized forms, the last of which also
                // shows the page count. Any other style leaves the paragraph without a number,
                // though it is still aligned and styled.
                if (PageNum.Style == 1)                       //第一种
                {
                    footPage.AppendPageNumber(PageNumberFormat.normal);
                }
                else if (PageNum.Style == 2)
                {
                    footPage.Append("-");
                    footPage.AppendPageNumber(PageNumberFormat.normal);
                    footPage.Append("-");

                }
                else if (PageNum.Style == 3)
                {
                    footPage.Append(Properties.Resources.String72); //第
                    footPage.AppendPageNumber(PageNumberFormat.normal);
                    footPage.Append(Properties.Resources.String73);     //页
                }
                else if (PageNum.Style == 4)
                {
                    footPage.Append(Properties.Resources.String72); //第
                    footPage.AppendPageNumber(PageNumberFormat.normal);
                    footPage.Append(Properties.Resources.String73 + " ");     //页
                    footPage.Append(Properties.Resources.String149);     //共
                    footPage.AppendPageCount(PageNumberFormat.normal);
                    footPage.Append(Properties.Resources.String73 + " ");
                }

                footPage.Alignment = (Alignment)PageNum.Align;
                footPage.Font(fontFamily);
                // The page number always uses 11 pt, whatever the footer's font size.
                footPage.FontSize(11.0d);
            }
        }

        //页边距
        public void setPageMargin(DocX document)
        {
            // Margins are multiplied by Factor4, about 2.835, so a margin of 20 becomes about
            // 56.7. With no Margin, the document keeps its default margins.
            if (this.Margin != null)
            {
                document.MarginTop = this.Margin.Top * CAntGlobal.Factor4;
                document.MarginBottom = this.Margin.Bottom * CAntGlobal.Factor4;
                document.MarginLeft = this.Margin.Left * CAntGlobal.Factor4;
                document.MarginRight = this.Margin.Right * CAntGlobal.Factor4;
            }
        }

        //标题的插入
        public void insertTitle(DocX document,string title)
        {
            Novacode.Formatting formate = new Novacode.Formatting();
            formate.FontFamily = new FontFamily("宋体");//设置字体

            // Falls back to size 20 when there are no title settings; the title is always bold and
            // centred.
            if (this.Titile != null)
                formate.Size = this.Titile.FontSize;
            else
                formate.Size = 20;

            formate.Bold = true;

            Paragraph p1 = document.InsertParagraph(title, false, formate);//插入

            p1.Alignment = Alignment.center;
        }

        /// <summary>
        /// 插入换行
        /// </summary>
        /// <param name="document"></param>
        public void insertBreak(DocX document, string filename)
        {
            // A new document carrying the layout's margins is inserted, followed by a section page
            // break.
            DocX documentTemp = DocX.Create(filename);
            setPageMargin(documentTemp);
            document.InsertDocument(documentTemp, true);
            document.InsertSectionPageBreak(true);
        }
        #endregion

        public void InitFieldValue(CAntxData data)
        {
            // A cell is filled only if its CellName is non-empty, its FieldName is neither empty
            // nor "Custom", and the data has a property of that name. Other cells keep whatever
            // FieldValue they already had, including one left over from earlier data.
            if (Tables.Count > 0)
            {
                for (int i = 0; i < Tables.Count; i++)
                {
                    CHeaderLayout layout = Tables[i];
                    for (int j = 0; j < layout.Rows.Count; j++)
                    {
                        for (int k = 0; k < layout.Rows[j].Cells.Count; k++)
                        {
                            CRowCell cell = layout.Rows[j].Cells[k];
                            if (cell.CellName != "" && cell.FieldName != "" && cell.FieldName !=  "Custom")
                            {
                                if (data.Properties.ContainsKey(cell.FieldName))
                                    cell.FieldValue = data.Properties[cell.FieldName];
                            }
                        }
                    }
                }
            }
        }


        // 导出到Excel p中
        public virtual void ExportToExcel(string fileName) { }

        public virtual void ExportToEmf(string fileName) { }

        //打印预览
        public virtual void PrintPreview(bool print) { }

        public void PrintPreview_Zoom(object sender, EventArgs e)
        {
            // Each call adds 0.5 and wraps from 2.5 back to 1, giving 1, 1.5, 2, 1. The exact
            // comparison works because halves are exact in a double, but a starting zoom that is
            // not a multiple of 0.5 never reaches 2.5 and keeps growing.
            PrintPrevDlg.PrintPreviewControl.Zoom += 0.5;
            if (PrintPrevDlg.PrintPreviewControl.Zoom == 2.5)
                PrintPrevDlg.PrintPreviewControl.Zoom = 1;
        }

        public void PrintPreview_MouseWheel(object sender, MouseEventArgs e)
        {
            if (!SystemInformation.MouseWheelPresent)
                return;
            // Wheel up (positive Delta) goes back a page, clamped at 0. Wheel down goes forward
            // one page, but if CurPageIndex ends up more than one page past the shown start page,
            // it snaps back to that page. No upper limit is applied here.
            if (e.Delta > 0)
            {
                CurPageIndex--;
                CurPageIndex = CurPageIndex < 0 ? 0 : CurPageIndex;
            }
            else
            {
                CurPageIndex++;
                if (CurPageIndex - PrintPrevDlg.PrintPreviewControl.StartPage > 1)
                    CurPageIndex = PrintPrevDlg.PrintPreviewControl.StartPage;
            }
            PrintPrevDlg.PrintPreviewControl.StartPage = CurPageIndex;
        }

        //页眉
        public void PrintHeader(ref Graphics graph)
        {
            if (!PageHeader.ShowOrNot)
                return;
          
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = (StringAlignment)PageHeader.Align;
            // Header height and font size are scaled by Factor, so a 12 pt font becomes about 4.23
            // and is drawn in millimetres. The box sits just above the top margin, and a thin grey
            // rule is drawn along the margin line.
            float height = PageHeader.Height * CAntGlobal.Factor;
            // EA4Paper's members are cast to int and used as the page width and height, in the
            // same units as Margin.
            RectangleF rect = new RectangleF(Margin.Left, Margin.Top - height, (int)EA4Paper.Width - Margin.Left - Margin.Right, height);

            graph.DrawString(PageHeader.Text, new Font("Times New Roman", PageHeader.FontSize * CAntGlobal.Factor, FontStyle.Regular, GraphicsUnit.Millimeter), Brushes.Black, rect, format);

            Pen pen = new Pen(Color.Gray, 0.01f);
            graph.DrawLine(pen, Margin.Left, Margin.Top, (int)EA4Paper.Width - Margin.Right, Margin.Top);
        }

        //页脚
        public void PrintFooter(ref Graphics graph)
        {
            if (!PageFooter.ShowOrNot)
                return;
           
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = (StringAlignment)PageFooter.Align;
            float height = PageFooter.Height * CAntGlobal.Factor;
            // The footer box starts on the bottom margin line and extends down by the footer
            // height; unlike the header, its scaled font size is interpreted as pixels.
            RectangleF rect = new RectangleF(Margin.Left, (int)EA4Paper.Height - Margin.Bottom, (int)EA4Paper.Width - Margin.Left - Margin.Right, height);
            graph.DrawString(PageFooter.Text, new Font("Times New Roman", PageFooter.FontSize * CAntGlobal.Factor, FontStyle.Regular, GraphicsUnit.Pixel), Brushes.Black, rect, format);

            Pen pen = new Pen(Color.Gray, 0.01f);
            graph.DrawLine(pen, Margin.Left, (int)EA4Paper.Height - Margin.Bottom, (int)EA4Paper.Width - Margin.Right, (int)EA4Paper.Height - Margin.Bottom);     
        }

        //页码
        public  void PrintPageNum(ref Graphics graph)
        {   //如果显示
            if (!PageNum.Show)
                return;
            // CurPageIndex is zero-based, so the first page prints as 1.
            string pageNumStr = PageNum.GetPageNumString(CurPageIndex + 1);
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = (StringAlignment)PageNum.Align;
            float height = PageFooter.Height * CAntGlobal.Factor;
            RectangleF rect = new RectangleF(Margin.Left, (int)EA4Paper.Height - Margin.Bottom, (int)EA4Paper.Width - Margin.Left - Margin.Right, height);
            // The box is shifted down by one footer height so the number sits below the footer
            // text. It uses PageFooter.Height even when the footer itself is hidden.
            rect.Y += rect.Height;
            // Fixed size 8 scaled by Factor, about 2.82, drawn in pixels.
            graph.DrawString(pageNumStr, new Font("Times New Roman", 8 * CAntGlobal.Factor, FontStyle.Regular, GraphicsUnit.Pixel), Brushes.Black, rect, format);
          
        }

        //标题
        public void PrintTitle(ref Graphics graph)
        {
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Center;
            float height = Titile.Height * CAntGlobal.Factor;

            // The title box starts at the top margin, directly under the header rule, and is one
            // title height tall.
            RectangleF rect = new RectangleF(Margin.Left, Margin.Top, (int)EA4Paper.Width - Margin.Left - Margin.Right, height);
            graph.DrawString(Titile.Text, new Font("Times New Roman", Titile.FontSize * CAntGlobal.Factor, FontStyle.Bold, GraphicsUnit.Millimeter), Brushes.Black, rect, format);
        }
    }

}
