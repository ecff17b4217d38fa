// Stand-in for iTextSharp: holds only what EldeDex's ConvertPDF calls.
namespace iTextSharp.text
{
    public class BaseColor
    {
        public static readonly BaseColor BLACK = new BaseColor(0, 0, 0);

        internal readonly byte Red, Green, Blue;

        BaseColor(byte red, byte green, byte blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }
    }
}
