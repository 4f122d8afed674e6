// Stand-in for the host tool's standard library (Mileria.GXW3.Standard.Managed): number formats and fonts.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Mileria.GXW3.Standard.Managed.Globalization
{
    public static class NumberFormat
    {
        /// <summary>
        /// The format provider for texts the tool builds: the invariant culture.
        /// </summary>
        public static IFormatProvider DefaultInfo
        {
            get { return CultureInfo.InvariantCulture; }
        }
    }
}

namespace Mileria.GXW3.Standard.Managed
{
    public static class FontSizeAdjustment
    {
        /// <summary>
        /// Gives the control a font of that name, keeping its size and style.
        /// </summary>
        public static void ChangeFontName(Control control, string fontName)
        {
            control.Font = new Font(fontName, control.Font.Size, control.Font.Style, control.Font.Unit);
        }
    }
}
