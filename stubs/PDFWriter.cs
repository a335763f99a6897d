// Stand-in for the dbAutoTrack PDF writer library (dbAutoTrack.PDFWriter), which no package registry serves.
// It offers only the types and members this program calls, and hands the real work on to PDFsharp 6.2.4 (MIT;
// keep that version, a later one changes licence). Units are points, origin top-left, y downwards; DrawString's y
// is the text baseline. Fonts: Helvetica/Arial, Courier and Times are mapped to the metric-compatible Liberation
// fonts of the Debian package fonts-liberation2.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace dbAutoTrack.PDFWriter
{
    public enum PageSize { A4 }

    public enum StandardFonts { Helvetica, Arial, Courier, TIMES_ROMAN }

    public class Document
    {
        public string Title { get; set; }
        public string Author { get; set; }
        public string Creator { get; set; }
        public bool Compress { get; set; } = true;
        public List<Page> Pages { get; } = new List<Page>();

        // Writes the PDF into the stream and leaves it open: the callers flush and close it.
        public void Generate(Stream stream)
        {
            PDFFont.SetUpFonts();
            using (PdfDocument pdf = new PdfDocument())
            {
                pdf.Info.Title = Title ?? "";
                pdf.Info.Author = Author ?? "";
                pdf.Info.Creator = Creator ?? "";
                pdf.Options.CompressContentStreams = Compress;
                pdf.Options.NoCompression = !Compress;
                foreach (Page page in Pages)
                {
                    PdfPage pdfPage = pdf.AddPage();
                    pdfPage.Size = global::PdfSharp.PageSize.A4;
                    using (XGraphics gfx = XGraphics.FromPdfPage(pdfPage))
                    {
                        page.Graphics.Replay(gfx);
                    }
                }
                pdf.Save(stream, false);
            }
        }
    }

    // A page can be drawn on before it is added to a document, so its drawing is recorded and replayed in Generate.
    public class Page
    {
        public Page(PageSize size)
        {
            Graphics = new Graphics.PDFGraphics();
        }

        public Graphics.PDFGraphics Graphics { get; }
    }

    public class PDFFont
    {
        private static readonly object fontLock = new object();
        private static bool fontsSet;
        private static XGraphics measure;
        private readonly string family;
        private readonly XFontStyleEx style;

        public PDFFont(StandardFonts font, System.Drawing.FontStyle style)
        {
            family = font == StandardFonts.Courier ? "Courier" : font == StandardFonts.TIMES_ROMAN ? "Times" : "Helvetica";
            this.style = (XFontStyleEx)(int)style;    // same bit values: Bold 1, Italic 2, Underline 4, Strikeout 8
        }

        // Advance width in points of text set at the given size.
        public float GetTextWidth(string text, double size)
        {
            lock (fontLock)
            {
                if (measure == null)
                {
                    measure = XGraphics.CreateMeasureContext(new XSize(595, 842), XGraphicsUnit.Point, XPageDirection.Downwards, null);
                }
                return (float)measure.MeasureString(text ?? "", ToXFont(size)).Width;
            }
        }

        // Line height in points at the given size.
        public float Height(double size)
        {
            return (float)ToXFont(size).GetHeight();
        }

        internal XFont ToXFont(double size)
        {
            SetUpFonts();
            return new XFont(family, size, style);
        }

        internal static void SetUpFonts()
        {
            lock (fontLock)
            {
                if (!fontsSet && GlobalFontSettings.FontResolver == null)
                {
                    GlobalFontSettings.FontResolver = new LiberationFontResolver();
                }
                fontsSet = true;
            }
        }
    }

    internal class LiberationFontResolver : IFontResolver
    {
        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            string name = (familyName ?? "").ToLowerInvariant();
            string face = name.Contains("courier") || name.Contains("mono") ? "LiberationMono"
                : name.Contains("times") || name.Contains("serif") ? "LiberationSerif" : "LiberationSans";
            return new FontResolverInfo(face + "-" + (bold ? (italic ? "BoldItalic" : "Bold") : (italic ? "Italic" : "Regular")));
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(Path.Combine("/usr/share/fonts/truetype/liberation2", faceName + ".ttf"));
        }
    }
}

namespace dbAutoTrack.PDFWriter.Graphics
{
    public enum LineStyle { Solid, Continuous, None }                // all drawn as solid lines

    public enum GraphicsMode { FillStroke, Stroke, FILL_STROKE = FillStroke, STROKE = Stroke }

    public enum TextAlignment { Left, Center, Justify }

    public enum PictureAlignment { Left, Center }

    public enum SizeMode { Normal, AutoSize, Zoom }

    public class PDFColor
    {
        public static readonly PDFColor Black = new PDFColor(System.Drawing.Color.Black);
        public static readonly PDFColor White = new PDFColor(System.Drawing.Color.White);
        public static readonly PDFColor Gray = new PDFColor(System.Drawing.Color.Gray);
        public static readonly PDFColor LightGray = new PDFColor(System.Drawing.Color.LightGray);
        public static readonly PDFColor Red = new PDFColor(System.Drawing.Color.Red);
        public static readonly PDFColor DarkRed = new PDFColor(System.Drawing.Color.DarkRed);
        public static readonly PDFColor Maroon = new PDFColor(System.Drawing.Color.Maroon);
        public static readonly PDFColor Blue = new PDFColor(System.Drawing.Color.Blue);
        public static readonly PDFColor Green = new PDFColor(System.Drawing.Color.Green);
        public static readonly PDFColor Coral = new PDFColor(System.Drawing.Color.Coral);
        public static readonly PDFColor Cyan = new PDFColor(System.Drawing.Color.Cyan);
        public static readonly PDFColor Gold = new PDFColor(System.Drawing.Color.Gold);
        public static readonly PDFColor PeachPuff = new PDFColor(System.Drawing.Color.PeachPuff);
        public static readonly PDFColor LightYellow = new PDFColor(System.Drawing.Color.LightYellow);

        private PDFColor(System.Drawing.Color color)
        {
            XColor = XColor.FromArgb(color.R, color.G, color.B);
        }

        internal XColor XColor { get; }
    }

    public class TextStyle
    {
        public TextStyle(PDFFont font, double size, PDFColor color)
        {
            Font = font;
            Size = size;
            Color = color;
        }

        internal PDFFont Font { get; }
        internal double Size { get; }
        internal PDFColor Color { get; }
    }

    public class Border
    {
        public Border(double width, PDFColor color, LineStyle style)
        {
            Width = width;
            Color = color;
        }

        internal double Width { get; }
        internal PDFColor Color { get; }
    }

    // Records the drawing calls of one page; Document.Generate replays them onto a PDFsharp page.
    public class PDFGraphics
    {
        private readonly List<Action<XGraphics>> calls = new List<Action<XGraphics>>();

        internal PDFGraphics()
        {
        }

        internal void Replay(XGraphics gfx)
        {
            foreach (Action<XGraphics> call in calls)
            {
                call(gfx);
            }
        }

        // y is the baseline of the text.
        public void DrawString(double x, double y, string text, PDFColor color, PDFFont font, double size)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            XFont xfont = font.ToXFont(size);
            calls.Add(g => g.DrawString(text, xfont, new XSolidBrush(color.XColor), x, y, XStringFormats.BaseLineLeft));
        }

        public void DrawLine(double x1, double y1, double x2, double y2, PDFColor color)
        {
            DrawLine(x1, y1, x2, y2, 1, LineStyle.Solid, color);
        }

        public void DrawLine(double x1, double y1, double x2, double y2, double width, LineStyle style, PDFColor color)
        {
            calls.Add(g => g.DrawLine(new XPen(color.XColor, width), x1, y1, x2, y2));
        }

        public void DrawRectangle(double x, double y, double width, double height, double lineWidth, LineStyle style,
            PDFColor stroke, PDFColor fill, GraphicsMode mode)
        {
            XRect rect = Box(x, y, width, height);
            XPen pen = new XPen(stroke.XColor, lineWidth);
            if (mode == GraphicsMode.Stroke)
            {
                calls.Add(g => g.DrawRectangle(pen, rect));
            }
            else
            {
                calls.Add(g => g.DrawRectangle(pen, new XSolidBrush(fill.XColor), rect));
            }
        }

        // (x, y) is the top-left corner of the box; the text wraps inside it and "\n" starts a new line.
        public void DrawTextBox(double x, double y, double width, double height, string text, TextStyle style)
        {
            DrawTextBox(x, y, width, height, text, style, TextAlignment.Left, null);
        }

        public void DrawTextBox(double x, double y, double width, double height, string text, TextStyle style,
            TextAlignment align, Border border)
        {
            XRect rect = Box(x, y, width, height);
            if (border != null && border.Width > 0)
            {
                XPen pen = new XPen(border.Color.XColor, border.Width);
                calls.Add(g => g.DrawRectangle(pen, rect));
            }
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            XFont xfont = style.Font.ToXFont(style.Size);
            XSolidBrush brush = new XSolidBrush(style.Color.XColor);
            XParagraphAlignment alignment = align == TextAlignment.Center ? XParagraphAlignment.Center
                : align == TextAlignment.Justify ? XParagraphAlignment.Justify : XParagraphAlignment.Left;
            string lines = text.Replace("\r\n", "\n");
            calls.Add(g => new XTextFormatter(g) { Alignment = alignment }.DrawString(lines, xfont, brush, rect, XStringFormats.TopLeft));
        }

        // Zoom fits the image into the box keeping its proportions; Normal draws it at its natural size clipped to
        // the box; AutoSize draws it at its natural size. Center centres it in the box; Left puts it at the left
        // edge, centred vertically.
        public void DrawImage(System.Drawing.Image image, double x, double y, double width, double height,
            PictureAlignment align, SizeMode mode)
        {
            if (image == null)
            {
                return;
            }
            byte[] png;
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                png = ms.ToArray();
            }
            XRect box = Box(x, y, width, height);
            calls.Add(g =>
            {
                XImage img = XImage.FromStream(new MemoryStream(png));
                double w = img.PointWidth, h = img.PointHeight;
                if (mode == SizeMode.Zoom && w > 0 && h > 0)
                {
                    double scale = Math.Min(box.Width / w, box.Height / h);
                    w *= scale;
                    h *= scale;
                }
                double left = align == PictureAlignment.Center ? box.X + (box.Width - w) / 2 : box.X;
                double top = box.Y + (box.Height - h) / 2;
                g.Save();
                if (mode == SizeMode.Normal)
                {
                    g.IntersectClip(box);
                }
                g.DrawImage(img, left, top, w, h);
                g.Restore();
            });
        }

        private static XRect Box(double x, double y, double width, double height)
        {
            return new XRect(Math.Min(x, x + width), Math.Min(y, y + height), Math.Abs(width), Math.Abs(height));
        }
    }
}

namespace dbAutoTrack.PDFWriter.Text
{
}

namespace dbAutoTrack.PDFWriter.IO
{
}
