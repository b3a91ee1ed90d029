// Stand-in for the Novacode (DocX) API: text formatting for an inserted paragraph.
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Novacode
{
    public class Formatting
    {
        public System.Drawing.FontFamily FontFamily { get; set; }

        public double? Size { get; set; }

        public bool? Bold { get; set; }

        internal void ApplyTo(W.Run run)
        {
            if (run == null) return;
            W.RunProperties properties = Paragraph.PropertiesOf(run);
            if (FontFamily != null) properties.RunFonts = Paragraph.Fonts(FontFamily);
            // Sizes are truncated to half points here, whereas DocX rejects a size that is not a
            // whole or half point.
            if (Size.HasValue) properties.FontSize = Paragraph.Size(Size.Value);
            if (Bold == true) properties.Bold = new W.Bold();
        }
    }
}
