/*
 * Drives report generation from the main window from start to finish. Each test starts the form
 * over numbered test recordings and builds a single or project layout through the form's
 * non-public createReport. It then checks the results of Word export, print preview, printing, EMF
 * export, and saving and reloading a layout. Word output is read back with the Open XML SDK by
 * joining its text runs, and preview pages are turned into bitmaps whose dark pixels are counted.
 * Exports that raise a dialog run inside TestFiles.AnswerDialog, which answers that dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using Xunit;
using static IxteRel.Tests.MainWindowTests;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace IxteRel.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Opens one recording per record, named "A-0" plus a number counted from 1, so two records
        /// give A-01 and A-02.
        /// </summary>
        static AltaLinFrmMain StartWith(int records)
        {
            return Start(Enumerable.Range(1, records).Select(i => TestFiles.Recording("A-0" + i)).ToArray());
        }

        static CAntLayout Report(AltaLinFrmMain form, EReportType type)
        {
            // createReport is non-public, so it is reached by reflection. Each call returns the
            // layout for the form's current records, and the layout test below shows that a later
            // call picks up a layout saved in between.
            return (CAntLayout)typeof(AltaLinFrmMain).GetMethod("createReport", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { type });
        }

        // Runs the export; under Mono opening the finished document afterwards throws Win32Exception.
        static WordprocessingDocument ExportWord(CAntLayout layout)
        {
            // The document is written next to the test recordings, so every export overwrites the
            // same report.docx.
            string path = Path.Combine(Path.GetDirectoryName(TestFiles.Recording()), "report.docx");
            Exception opening = null;
            // The export runs inside AnswerDialog, which answers OK, and the test requires the
            // returned message to be null. Any exception from the export is caught with
            // Record.Exception, so only the Win32Exception allowed below gets past.
            string message = TestFiles.AnswerDialog(null, DialogResult.OK, () => opening = Record.Exception(() => layout.ExportToWord(path)));
            Assert.Null(message);
            Assert.True(opening == null || opening is System.ComponentModel.Win32Exception);
            // The document is opened read-only, and the caller disposes of it.
            return WordprocessingDocument.Open(path, false);
        }

        static string TextOf(DocumentFormat.OpenXml.OpenXmlElement element)
        {
            // Joins all text runs in document order with no separator. This is why later checks
            // compare strings that run together, such as 10.000.509.50100.0.
            return string.Concat(element.Descendants<W.Text>().Select(t => t.Text));
        }

        // a layout row without a field gets no row in the Word table
        static CAntLayout WithARowWithoutAField(CAntLayout layout)
        {
            // Inserting at index 0 puts the row without a field first. The single-report test
            // still expects its first Word row to start with the project-name label, which shows
            // the row was left out.
            layout.Tables.ForEach(table => table.Rows.Insert(0, new CHeaderRow { CellCount = 1, Cells = { new CRowCell("说明", "") } }));
            return layout;
        }

        [Fact]
        public void SingleReportOfTwoRecordsInWord()
        {
            using (var form = StartWith(2))
            {
                var layout = WithARowWithoutAField(Report(form, EReportType.Single));
                // Compactness is set to 90 on each record's current wave, so the measured block
                // must end in the formatted value 90.0.
                layout.Datalist.ForEach(data => data.GetCurWaveData().Compactness = 90);
                using (var document = ExportWord(layout))
                {
                    var body = document.MainDocumentPart.Document.Body;
                    var tables = body.Elements<W.Table>().ToList();
                    // Two records give two tables and two title paragraphs, one of each per
                    // record.
                    Assert.Equal(2, tables.Count);
                    Assert.Equal(2, body.Elements<W.Paragraph>().Count(p => TextOf(p) == "锚杆检测报告"));
                    for (int i = 0; i < 2; i++)
                    {
                        string text = TextOf(tables[i]);
                        Assert.Contains("工程名称", text);
                        Assert.Contains("测试工程", text);
                        Assert.Contains("A-0" + (i + 1), text);
                        Assert.Contains(Properties.Resources.String80, text);
                        Assert.Contains(Properties.Resources.String83, text);
                        Assert.Contains(Properties.Resources.String84, text);
                        // The measured length is printed with two decimals, 10.00m, directly after
                        // the String137 text.
                        Assert.Contains(Properties.Resources.String137 + "10.00m", text);
                        Assert.Contains(CAntGlobal.AnchorTypeDesc[1], text);
                        // Each record's table holds exactly one drawing, the wave picture.
                        Assert.Single(tables[i].Descendants<W.Drawing>());
                        var rows = tables[i].Elements<W.TableRow>().ToList();
                        Assert.StartsWith("工程名称", TextOf(rows[0]));
                        // the design values, with their compactness of 100.0, come before the measured ones
                        Assert.EndsWith("10.000.509.50100.0", TextOf(rows[rows.Count - 5]));
                        Assert.EndsWith("90.0", TextOf(rows[rows.Count - 3]));
                        // Counting rows from the end keeps these checks independent of how many
                        // header rows come first. Row Count-6 starts with String80, and row
                        // Count-4 starts with String83.
                        Assert.StartsWith(Properties.Resources.String80, TextOf(rows[rows.Count - 6]));
                        Assert.StartsWith(Properties.Resources.String83, TextOf(rows[rows.Count - 4]));
                    }
                    Assert.Equal("锚杆无损检测", TextOf(document.MainDocumentPart.HeaderParts.Single().Header));
                    var footer = document.MainDocumentPart.FooterParts.Single().Footer;
                    // The footer holds a PAGE field, so the page number is a Word field rather
                    // than fixed text.
                    Assert.Contains(footer.Descendants<W.SimpleField>(), f => f.Instruction.Value.Trim() == "PAGE");
                    Assert.StartsWith(Properties.Resources.String72, TextOf(footer));
                }
            }
        }

        [Fact]
        public void ProjectReportOfSevenRecordsInWord()
        {
            using (var form = StartWith(7))
            using (var document = ExportWord(Report(form, EReportType.Project)))
            {
                // Seven records come out as two page tables. Every record sits in its own cell,
                // and that cell contains a nested table.
                var pages = document.MainDocumentPart.Document.Body.Elements<W.Table>().ToList();
                Assert.Equal(2, pages.Count);
                // The first page table has three rows and the second has one. Only cells that
                // contain a nested table are counted as records.
                Assert.Equal(new[] { 3, 1 }, pages.Select(p => p.Elements<W.TableRow>().Count()));
                var cells = pages.SelectMany(p => p.Elements<W.TableRow>()).SelectMany(r => r.Elements<W.TableCell>())
                    .Where(c => c.Descendants<W.Table>().Any()).ToList();
                Assert.Equal(7, cells.Count);
                for (int i = 0; i < 7; i++)
                {
                    string text = TextOf(cells[i]);
                    Assert.Contains("锚杆编号：A-0" + (i + 1), text);
                    Assert.Contains(Properties.Resources.String137, text);
                    Assert.Single(cells[i].Descendants<W.Drawing>());
                }
            }
        }

        static List<Bitmap> Preview(CAntLayout layout)
        {
            // PrintPreview(false) opens the preview dialog, which is cancelled. PrintDoc is then
            // printed again through a PreviewPrintController so that each page comes back as an
            // image.
            TestFiles.AnswerDialog(null, DialogResult.Cancel, () => layout.PrintPreview(false));
            var controller = new PreviewPrintController();
            layout.PrintDoc.PrintController = controller;
            layout.PrintDoc.Print();
            // Each page image is copied into a new Bitmap so its pixels can be read with GetPixel.
            return controller.GetPreviewPageInfo().Select(p => new Bitmap(p.Image)).ToList();
        }

        // the wave is drawn in black in the curve block below the header rows
        static int InkIn(Bitmap page, float top, float bottom)
        {
            // Counts pixels with a brightness below 0.3 between top and bottom, which are
            // fractions of the page height. Only the middle three fifths of the width are scanned.
            // On a page 1000 pixels high, top 0.2 and bottom 0.3 scan rows 200 to 299.
            int ink = 0;
            for (int y = (int)(page.Height * top); y < page.Height * bottom; y++)
                for (int x = page.Width / 5; x < page.Width * 4 / 5; x++)
                    if (page.GetPixel(x, y).GetBrightness() < 0.3f) ink++;
            return ink;
        }

        [Fact]
        public void PrintPreviewHasAPageARecordOrSixRecordsWithTheWave()
        {
            using (var form = StartWith(7))
            {
                var single = Preview(Report(form, EReportType.Single));
                Assert.Equal(7, single.Count);
                // Every single-record page must have more than 100 dark pixels in the band from 20
                // to 30 percent of its height.
                Assert.All(single, page => Assert.True(InkIn(page, 0.2f, 0.3f) > 100));
                var project = Preview(Report(form, EReportType.Project));
                Assert.Equal(2, project.Count);
                // The seven records fill two pages. The first page must carry more than three
                // times the ink of the second.
                Assert.True(InkIn(project[0], 0.15f, 0.85f) > InkIn(project[1], 0.15f, 0.85f) * 3);
            }
        }
    

        [Fact]
        public void PrintGoesToThePrinterAndEmfGivesAFileARecordOrPage()
        {
            // the printer is cups-pdf, which writes each job as a PDF under ~/PDF
            string pdfs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // Counts the files already present, so the new print job shows up as exactly one more
            // file.
            int before = Directory.Exists(pdfs) ? Directory.GetFiles(pdfs).Length : 0;
            using (var form = StartWith(2))
            {
                // PrintPreview(true) raises a print dialog, which is answered with OK. Its text
                // must contain "PDF".
                string dialog = TestFiles.AnswerDialog(null, DialogResult.OK, () => Report(form, EReportType.Single).PrintPreview(true));
                Assert.Contains("PDF", dialog);
                // Polls up to 100 times at 100 ms intervals, about ten seconds, for the job file
                // to appear.
                for (int i = 0; i < 100 && (!Directory.Exists(pdfs) || Directory.GetFiles(pdfs).Length == before); i++)
                    System.Threading.Thread.Sleep(100);
                Assert.Equal(before + 1, Directory.GetFiles(pdfs).Length);

                string folder = Path.GetDirectoryName(TestFiles.Recording());
                var single = Report(form, EReportType.Single);
                // The single layout writes one file per record, named after the record. Exporting
                // it twice still yields only A-01 and A-02.
                single.ExportToEmf(Path.Combine(folder, "single.emf"));
                // a second export starts again at the first record and page
                single.ExportToEmf(Path.Combine(folder, "single.emf"));
                var project = Report(form, EReportType.Project);
                project.ExportToEmf(Path.Combine(folder, "project.emf"));
                // The project layout numbers its files by page from 1. Exporting to again.emf
                // after project.emf starts again at _1.
                project.ExportToEmf(Path.Combine(folder, "again.emf"));
                // libgdiplus takes the code's backslash as part of the file name
                var names = Directory.GetFiles(folder).Concat(Directory.GetFiles(Path.GetDirectoryName(folder), Path.GetFileName(folder) + "*"))
                    .Select(f => f.Substring(f.LastIndexOfAny(new[] { '/', '\\' }) + 1)).Where(n => n.EndsWith(".emf")).OrderBy(n => n);
                // Names are gathered from both places, the folder and the sibling paths that begin
                // with the folder's name, then sorted. This makes the comparison independent of
                // order.
                Assert.Equal(new[] { "again_1.emf", "project_1.emf", "single_A-01.emf", "single_A-02.emf" }, names);
            }
        }

        [Fact]
        public void ProgressCountsFromItsMinimum()
        {
            // Built with a minimum of 2 and a maximum of 5. After one Run the label shows 3 of 5,
            // so counting starts one above the minimum.
            using (var progress = new AltaLinFrmProgress(2, 5))
            {
                progress.Run();
                Assert.Equal(string.Format(Properties.Resources.String67, 3, 5), Field<Label>(progress, "lblName").Text);
            }
        }

        [Fact]
        public void ALayoutIsSavedAndReadBack()
        {
            // With no saved layout, createReport starts from a default and writes Default.lyt,
            // which the read below depends on.
            File.Delete(CAntGlobal.AnchorLayoutPath + "Default.lyt");
            using (var form = StartWith(1))
            {
                var made = Report(form, EReportType.Single);
                CANTSingleLayout read;
                Assert.True(CSingleLayoutSerialize.ReadLayout(out read, "Default.lyt"));
                // Rows are compared by their comma-joined field names. The layout read back has no
                // Datalist, so records are not stored in the file.
                Assert.Equal(made.Tables[0].Rows.Select(r => string.Join(",", r.Cells.Select(c => c.FieldName))),
                    read.Tables[0].Rows.Select(r => string.Join(",", r.Cells.Select(c => c.FieldName))));
                Assert.Null(read.Datalist);

                read.Titile.Text = "另一个标题";
                read.PageNum.Style = 4;
                // The changed title and page-number style are saved, and the next report built by
                // the form uses them.
                Assert.True(CSingleLayoutSerialize.SaveLayout(read, "Default.lyt"));
                var again = Report(form, EReportType.Single);
                Assert.Equal("另一个标题", again.Titile.Text);
                Assert.Equal(4, again.PageNum.Style);
                using (var document = ExportWord(again))
                {
                    string footer = TextOf(document.MainDocumentPart.FooterParts.Single().Footer);
                    // With page-number style 4, the footer ends with String73 followed by a space
                    // and contains String149.
                    Assert.EndsWith(Properties.Resources.String73 + " ", footer);
                    Assert.Contains(Properties.Resources.String149, footer);
                }
                File.Delete(CAntGlobal.AnchorLayoutPath + "Default.lyt");
                CANTProjectLayout none;
                // When the layout file is missing, ReadLayout returns false.
                Assert.False(CProjectLayoutSerialize.ReadLayout(out none, "missing.lyt"));
            }
        }
    }
}
