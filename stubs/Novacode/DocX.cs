// Stand-in for the Novacode (DocX) API: a Word document built in memory with DocumentFormat.OpenXml
// and written to its file by Save. Sizes and margins are in points, as the layouts use them.
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Novacode
{
    public class DocX
    {
        private readonly string _fileName;
        private readonly MemoryStream _stream = new MemoryStream();
        internal readonly WordprocessingDocument Package;
        internal readonly W.Body Body;
        private readonly W.SectionProperties _section;

        private DocX(string fileName)
        {
            _fileName = fileName;
            Package = WordprocessingDocument.Create(_stream, WordprocessingDocumentType.Document);
            Body = new W.Body();
            // A4, 11906 x 16838 twips, with 72 pt margins
            _section = new W.SectionProperties(
                new W.PageSize { Width = 11906U, Height = 16838U },
                new W.PageMargin { Top = 1440, Bottom = 1440, Left = 1440U, Right = 1440U, Header = 720U, Footer = 720U, Gutter = 0U });
            Body.Append(_section);
            Package.AddMainDocumentPart().Document = new W.Document(Body);
            Headers = new Headers();
            Footers = new Footers();
        }

        public static DocX Create(string filename)
        {
            return new DocX(filename);
        }

        /// <summary>
        /// The document type is ignored, and a .docx document is always built; DocX's overload can
        /// create a template instead.
        /// </summary>
        public static DocX Create(string filename, DocumentTypes type)
        {
            return new DocX(filename);
        }

        public float PageWidth { get { return _section.GetFirstChild<W.PageSize>().Width.Value / 20f; } }

        public float PageHeight { get { return _section.GetFirstChild<W.PageSize>().Height.Value / 20f; } }

        private W.PageMargin margin { get { return _section.GetFirstChild<W.PageMargin>(); } }

        public float MarginTop { get { return margin.Top.Value / 20f; } set { margin.Top = (int)(value * 20); } }

        public float MarginBottom { get { return margin.Bottom.Value / 20f; } set { margin.Bottom = (int)(value * 20); } }

        public float MarginLeft { get { return margin.Left.Value / 20f; } set { margin.Left = (uint)(value * 20); } }

        public float MarginRight { get { return margin.Right.Value / 20f; } set { margin.Right = (uint)(value * 20); } }

        public Headers Headers { get; private set; }

        public Footers Footers { get; private set; }

        /// <summary>
        /// Only one default header is added here, whereas DocX's AddHeaders adds odd, even and
        /// first-page headers.
        /// </summary>
        public void AddHeaders()
        {
            HeaderPart part = Package.MainDocumentPart.AddNewPart<HeaderPart>();
            part.Header = new W.Header(new W.Paragraph());
            _section.PrependChild(new W.HeaderReference { Type = W.HeaderFooterValues.Default, Id = Package.MainDocumentPart.GetIdOfPart(part) });
            Headers.odd = new Header(this, part.Header);
        }

        public void AddFooters()
        {
            FooterPart part = Package.MainDocumentPart.AddNewPart<FooterPart>();
            part.Footer = new W.Footer(new W.Paragraph());
            W.HeaderReference header = _section.GetFirstChild<W.HeaderReference>();
            var reference = new W.FooterReference { Type = W.HeaderFooterValues.Default, Id = Package.MainDocumentPart.GetIdOfPart(part) };
            if (header != null) header.InsertAfterSelf(reference); else _section.PrependChild(reference);
            Footers.odd = new Footer(this, part.Footer);
        }

        public Paragraph InsertParagraph()
        {
            return new Paragraph(this, append(new W.Paragraph()));
        }

        /// <summary>
        /// trackChanges is ignored here; when it is true, DocX records the insertion as a tracked
        /// change.
        /// </summary>
        public Paragraph InsertParagraph(string text, bool trackChanges, Formatting formatting)
        {
            Paragraph paragraph = InsertParagraph();
            paragraph.Append(text);
            formatting.ApplyTo(paragraph.LastRun);
            return paragraph;
        }

        public Table InsertTable(int rows, int cols)
        {
            return new Table(this, append(Table.Create(rows, cols)));
        }

        public Image AddImage(string filename)
        {
            return new Image(this, filename);
        }

        // Appends the other document's body, then a section break that starts a new page.
        public void InsertDocument(DocX other, bool append)
        {
            // append is ignored here, and the body is always added at the end; DocX inserts at the
            // start when append is false.
            foreach (OpenXmlElement element in other.Body.Elements().Where(e => !(e is W.SectionProperties)))
            {
                this.append(element.CloneNode(true));
            }
        }

        public void InsertSectionPageBreak(bool trackChanges)
        {
            var section = (W.SectionProperties)_section.CloneNode(true);
            section.RemoveAllChildren<W.HeaderReference>();
            section.RemoveAllChildren<W.FooterReference>();
            section.PrependChild(new W.SectionType { Val = W.SectionMarkValues.NextPage });
            append(new W.Paragraph(new W.ParagraphProperties(section)));
        }

        /// <summary>
        /// Save disposes the package, so a DocX can be saved only once here, whereas DocX can save
        /// again.
        /// </summary>
        public void Save()
        {
            // Word wants every table cell to end with a paragraph, also after paragraphs were removed.
            foreach (W.TableCell cell in Body.Descendants<W.TableCell>().Where(c => !(c.LastChild is W.Paragraph)))
            {
                cell.Append(new W.Paragraph());
            }
            Package.Save();
            Package.Dispose();
            File.WriteAllBytes(_fileName, _stream.ToArray());
        }

        private T append<T>(T element) where T : OpenXmlElement
        {
            return _section.InsertBeforeSelf(element);
        }
    }
}
