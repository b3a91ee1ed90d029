// Stand-in for the Novacode (DocX) API: a paragraph. Font and FontSize apply to the text appended
// through the same Paragraph object, or to the whole paragraph when nothing was appended through it.
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Novacode
{
    public class Paragraph
    {
        private readonly DocX _document;
        internal readonly W.Paragraph Element;
        private readonly List<W.Run> _runs = new List<W.Run>();

        internal Paragraph(DocX document, W.Paragraph element)
        {
            _document = document;
            Element = element;
        }

        internal W.Run LastRun { get { return _runs.LastOrDefault(); } }

        public string Text
        {
            get { return string.Concat(Element.Descendants<W.Text>().Select(t => t.Text)); }
        }

        public Alignment Alignment
        {
            set
            {
                var values = new[] { W.JustificationValues.Left, W.JustificationValues.Center, W.JustificationValues.Right };
                properties().Justification = new W.Justification { Val = values[(int)value] };
            }
        }

        public Paragraph Append(string text)
        {
            W.Run run = addRun(new W.Run());
            string[] lines = text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0) run.Append(new W.Break());
                run.Append(new W.Text(lines[i]) { Space = SpaceProcessingModeValues.Preserve });
            }
            return this;
        }

        public Paragraph Font(System.Drawing.FontFamily fontFamily)
        {
            foreach (W.Run run in formatted()) PropertiesOf(run).RunFonts = Fonts(fontFamily);
            return this;
        }

        public Paragraph FontSize(double fontSize)
        {
            foreach (W.Run run in formatted()) PropertiesOf(run).FontSize = Size(fontSize);
            return this;
        }

        /// <summary>
        /// format is ignored, so the number always takes the PAGE field's default arabic form,
        /// whereas DocX honours the format.
        /// </summary>
        public Paragraph AppendPageNumber(PageNumberFormat format)
        {
            return appendField(" PAGE ");
        }

        public Paragraph AppendPageCount(PageNumberFormat format)
        {
            return appendField(" NUMPAGES ");
        }

        /// <summary>
        /// spacingType is ignored, and automatic spacing after the paragraph is always set,
        /// whatever DocX would select for that type.
        /// </summary>
        public Paragraph SetLineSpacing(LineSpacingTypeAuto spacingType)
        {
            properties().SpacingBetweenLines = new W.SpacingBetweenLines { AfterAutoSpacing = true };
            return this;
        }

        public Paragraph AppendPicture(Picture picture)
        {
            addRun(new W.Run(picture.CreateDrawing()));
            return this;
        }

        public Table InsertTableBeforeSelf(int rowCount, int columnCount)
        {
            return new Table(_document, Element.InsertBeforeSelf(Table.Create(rowCount, columnCount)));
        }

        internal static W.RunProperties PropertiesOf(W.Run run)
        {
            return run.RunProperties ?? (run.RunProperties = new W.RunProperties());
        }

        // Word counts font sizes in half points
        internal static W.FontSize Size(double points)
        {
            // The cast truncates, so 10.3 pt becomes 20 half points, which is 10 pt. DocX's
            // FontSize throws for a size that is not a whole or half point.
            return new W.FontSize { Val = ((int)(points * 2)).ToString() };
        }

        internal static W.RunFonts Fonts(System.Drawing.FontFamily fontFamily)
        {
            return new W.RunFonts { Ascii = fontFamily.Name, HighAnsi = fontFamily.Name, EastAsia = fontFamily.Name };
        }

        private Paragraph appendField(string instruction)
        {
            var field = new W.SimpleField { Instruction = instruction };
            Element.Append(field);
            _runs.Add(field.AppendChild(new W.Run(new W.Text("1"))));
            return this;
        }

        private W.Run addRun(W.Run run)
        {
            _runs.Add(Element.AppendChild(run));
            return run;
        }

        private IEnumerable<W.Run> formatted()
        {
            return _runs.Count > 0 ? _runs : Element.Descendants<W.Run>().ToList();
        }

        private W.ParagraphProperties properties()
        {
            return Element.ParagraphProperties ?? (Element.ParagraphProperties = new W.ParagraphProperties());
        }
    }
}
