/*
 * Checks that PDF takes as its FileName the last path segment ending in .pdf, in any letter case.
 */
using Xunit;

namespace EldeDex.Tests
{
    public class PDFTests
    {
        [Theory]
        [InlineData(@"C:\Tickets\a.pdf\b.pdf", "b.pdf")]
        [InlineData(@"C:\Tickets\a.pdf\notes.txt", "a.pdf")]
        [InlineData(@"C:\Tickets\a.PDF", "a.PDF")]
        public void FileNameIsTheLastSegmentEndingInPdf(string path, string fileName)
        {
            Assert.Equal(fileName, new PDF(path).FileName);
        }
    }
}
