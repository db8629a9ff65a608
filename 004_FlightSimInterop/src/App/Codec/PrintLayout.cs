/*
 * For one print page, finds where the printer's printable area starts and shifts the page margins
 * by that amount plus the user offsets from AppSettings.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using App.Codec;

namespace App.Codec
{
    class PrintLayout
    {
        private const int PhysicalOffsetX = 112;
        private const int PhysicalOffsetY = 113;
        public readonly Rectangle Margins;    
        public readonly int PageWidth;
        public readonly int PageHeight;

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int capindex);

        public PrintLayout(PrintPageEventArgs e)
        {
            // GDI returns these values in device pixels. The HDC is released before Graphics is
            // used again to read DpiX and DpiY.
            var hdc = e.Graphics.GetHdc();
            PageWidth = GetDeviceCaps(hdc, PhysicalOffsetX);
            PageHeight = GetDeviceCaps(hdc, PhysicalOffsetY);
            e.Graphics.ReleaseHdc(hdc);
            // Despite their names, these fields hold the physical offsets. Device pixels become
            // hundredths of an inch, for example 50 px at 600 dpi gives 50*100/600 = 8.
            PageWidth = (int)(PageWidth * 100.0 / e.Graphics.DpiX);
            PageHeight = (int)(PageHeight * 100.0 / e.Graphics.DpiY);
            Margins = e.MarginBounds;
            Margins.Offset(-PageWidth + AppSettings.Current.PrintOptions.OffsetX, -PageHeight + AppSettings.Current.PrintOptions.OffsetY);
        }
    }
}
