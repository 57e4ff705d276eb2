// Stand-in names, not iTextSharp itself: the PDF code calls iTextSharp 5's BaseColor.WHITE, GRAY
// and LIGHT_GRAY, and the served LGPL port (iTextSharp.LGPLv2.Core) calls the same colours White,
// Gray and LightGray. These static extension properties hand on to the port's colours.
using iTextSharp.text;

public static class BaseColorNames
{
    extension(BaseColor)
    {
        public static BaseColor WHITE => BaseColor.White;
        public static BaseColor GRAY => BaseColor.Gray;
        public static BaseColor LIGHT_GRAY => BaseColor.LightGray;
    }
}
