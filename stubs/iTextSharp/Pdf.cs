// Stand-in for iTextSharp: holds only what EldeDex's ConvertPDF calls, handing on to PdfPig.
using System;
using System.Collections.Generic;
using System.IO;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace iTextSharp.text.pdf
{
    public class PdfReader : IDisposable
    {
        internal readonly PdfDocument Document;

        public PdfReader(string filename)
        {
            Document = PdfDocument.Open(filename);
        }

        public int NumberOfPages
        {
            get { return Document.NumberOfPages; }
        }

        public void Dispose()
        {
            Document.Dispose();
        }
    }

    /// <summary>
    /// Copies every page of the reader's document. Text drawn through GetOverContent goes over the
    /// page's own content, and Dispose writes the whole document to the stream and closes it.
    /// </summary>
    public class PdfStamper : IDisposable
    {
        readonly PdfDocumentBuilder Builder = new PdfDocumentBuilder();
        readonly List<PdfPageBuilder> Pages = new List<PdfPageBuilder>();
        readonly Stream Output;

        public PdfStamper(PdfReader reader, Stream os)
        {
            Output = os;
            for (int page = 1; page <= reader.NumberOfPages; page++)
            {
                Pages.Add(Builder.AddPage(reader.Document, page));
            }
        }

        public PdfContentByte GetOverContent(int pageNum)
        {
            return new PdfContentByte(Builder, Pages[pageNum - 1]);
        }

        public void Dispose()
        {
            byte[] document = Builder.Build();
            Output.Write(document, 0, document.Length);
            Output.Close();
            Builder.Dispose();
        }
    }

    /// <summary>
    /// Coordinates are PDF points from the page's bottom-left corner.
    /// </summary>
    public class PdfContentByte
    {
        readonly PdfDocumentBuilder Builder;
        readonly PdfPageBuilder Page;
        PdfDocumentBuilder.AddedFont Font;
        double FontSize;
        PdfPoint Baseline; //where the next text starts

        internal PdfContentByte(PdfDocumentBuilder builder, PdfPageBuilder page)
        {
            Builder = builder;
            Page = page;
        }

        public void SetColorFill(BaseColor color)
        {
            Page.SetTextAndFillColor(color.Red, color.Green, color.Blue);
        }

        public void SetFontAndSize(BaseFont bf, float size)
        {
            Font = Builder.AddStandard14Font(bf.Font);
            FontSize = size;
        }

        // PdfPig opens and closes a text object for each AddText, so these have nothing to do.
        public void BeginText() { }

        public void EndText() { }

        public void SetTextMatrix(float x, float y)
        {
            Baseline = new PdfPoint(x, y);
        }

        public void ShowText(string text)
        {
            Page.AddText(text, FontSize, Baseline, Font);
        }
    }

    /// <summary>
    /// One of the standard PDF fonts, which are referenced and never embedded.
    /// </summary>
    public class BaseFont
    {
        public const string HELVETICA = "Helvetica";
        public const string CP1252 = "Cp1252";

        internal readonly Standard14Font Font;

        BaseFont(Standard14Font font)
        {
            Font = font;
        }

        public static BaseFont CreateFont(string name, string encoding, bool embedded)
        {
            return new BaseFont((Standard14Font)Enum.Parse(typeof(Standard14Font), name));
        }

        /// <summary>
        /// The text's width in points at this size, measured the way PdfPig draws it.
        /// </summary>
        public float GetWidthPoint(string text, float fontSize)
        {
            using (PdfDocumentBuilder builder = new PdfDocumentBuilder())
            {
                IReadOnlyList<Letter> letters = builder.AddPage(PageSize.A4).MeasureText(text, fontSize, new PdfPoint(0, 0), builder.AddStandard14Font(Font));
                return letters.Count == 0 ? 0 : (float)letters[letters.Count - 1].EndBaseLine.X;
            }
        }
    }
}
