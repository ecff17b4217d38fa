// Stand-in for iTextSharp: holds only what EldeDex's ConvertPDF calls, handing on to PdfPig.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UglyToad.PdfPig.Content;

namespace iTextSharp.text.pdf.parser
{
    public static class PdfTextExtractor
    {
        /// <summary>
        /// The page's lines from top to bottom, joined by "\n". A line holds the letters that share
        /// a baseline, from left to right, with one space where two pieces stand apart and none
        /// where they touch.
        /// </summary>
        public static string GetTextFromPage(PdfReader reader, int pageNumber)
        {
            List<List<Letter>> lines = new List<List<Letter>>();
            foreach (Letter letter in reader.Document.GetPage(pageNumber).Letters.Where(l => !string.IsNullOrWhiteSpace(l.Value)).OrderByDescending(l => l.StartBaseLine.Y))
            {
                List<Letter> line = lines.LastOrDefault();
                if (line == null || line[0].StartBaseLine.Y - letter.StartBaseLine.Y > letter.PointSize / 2) //a lower baseline starts a new line
                {
                    line = new List<Letter>();
                    lines.Add(line);
                }
                line.Add(letter);
            }
            return string.Join("\n", lines.Select(ReadLine));
        }

        static string ReadLine(List<Letter> line)
        {
            StringBuilder text = new StringBuilder();
            Letter previous = null;
            foreach (Letter letter in line.OrderBy(l => l.StartBaseLine.X))
            {
                // Drawn spaces are left out above, so any gap wider than a tenth of the size is one space.
                if (previous != null && letter.StartBaseLine.X - previous.EndBaseLine.X > letter.PointSize / 10)
                {
                    text.Append(' ');
                }
                text.Append(letter.Value);
                previous = letter;
            }
            return text.ToString();
        }
    }
}
