// Stand-in for the Novacode (DocX) API: a picture file added to the document, and a sized picture
// of it that a paragraph shows.
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Novacode
{
    public class Image
    {
        private const long EmuPerPixel = 9525;
        private readonly string _id;
        private readonly string _name;
        private readonly System.Drawing.Size _size = new System.Drawing.Size(1, 1);

        /// <summary>
        /// For a missing file DocX's AddImage throws, but this one adds an empty picture part. A
        /// picture that cannot be decoded keeps the size of 1 x 1 pixel.
        /// </summary>
        internal Image(DocX document, string filename)
        {
            // Under Mono, libgdiplus records no metafile and stores it where the managed path
            // mapping does not look, so a missing file is taken as an empty picture.
            byte[] data = File.Exists(filename) ? File.ReadAllBytes(filename) : new byte[0];
            string extension = Path.GetExtension(filename).ToLowerInvariant();
            // Any extension other than .png and .jpg, including .jpeg and .gif, is stored as EMF
            // here, whereas DocX picks the picture type from the extension.
            PartTypeInfo type = extension == ".png" ? ImagePartType.Png : extension == ".jpg" ? ImagePartType.Jpeg : ImagePartType.Emf;
            MainDocumentPart main = document.Package.MainDocumentPart;
            ImagePart part = main.AddImagePart(type);
            using (var stream = new MemoryStream(data))
            {
                part.FeedData(stream);
            }
            _id = main.GetIdOfPart(part);
            _name = Path.GetFileName(filename);
            try
            {
                using (var stream = new MemoryStream(data))
                using (var picture = System.Drawing.Image.FromStream(stream))
                {
                    _size = picture.Size;
                }
            }
            catch (System.ArgumentException)
            {
            }
        }

        public Picture CreatePicture()
        {
            return CreatePicture(_size.Height, _size.Width);
        }

        public Picture CreatePicture(int height, int width)
        {
            return new Picture(_id, _name, width * EmuPerPixel, height * EmuPerPixel);
        }
    }

    public class Picture
    {
        private static uint _count;
        private readonly string _id;
        private readonly string _name;
        private readonly long _width;
        private readonly long _height;

        internal Picture(string id, string name, long width, long height)
        {
            _id = id;
            _name = name;
            _width = width;
            _height = height;
        }

        internal W.Drawing CreateDrawing()
        {
            uint number = ++_count;
            return new W.Drawing(new DW.Inline(
                new DW.Extent { Cx = _width, Cy = _height },
                new DW.DocProperties { Id = number, Name = _name },
                new A.Graphic(new A.GraphicData(
                    new PIC.Picture(
                        new PIC.NonVisualPictureProperties(new PIC.NonVisualDrawingProperties { Id = 0U, Name = _name }, new PIC.NonVisualPictureDrawingProperties()),
                        new PIC.BlipFill(new A.Blip { Embed = _id }, new A.Stretch(new A.FillRectangle())),
                        new PIC.ShapeProperties(new A.Transform2D(new A.Offset { X = 0L, Y = 0L }, new A.Extents { Cx = _width, Cy = _height }),
                            new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle })))
                { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))
            { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U });
        }
    }
}
