// Stand-in for the Novacode (DocX) API: the page header and footer of a document.
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Novacode
{
    public class Headers
    {
        /// <summary>
        /// Only odd exists here; DocX's Headers also has even and first.
        /// </summary>
        public Header odd;
    }

    public class Footers
    {
        public Footer odd;
    }

    public class Header
    {
        private readonly DocX _document;
        private readonly OpenXmlCompositeElement _element;

        internal Header(DocX document, OpenXmlCompositeElement element)
        {
            _document = document;
            _element = element;
        }

        public List<Paragraph> Paragraphs
        {
            get { return _element.Elements<W.Paragraph>().Select(p => new Paragraph(_document, p)).ToList(); }
        }

        public Paragraph InsertParagraph()
        {
            return new Paragraph(_document, _element.AppendChild(new W.Paragraph()));
        }
    }

    public class Footer : Header
    {
        internal Footer(DocX document, OpenXmlCompositeElement element) : base(document, element) { }
    }
}
