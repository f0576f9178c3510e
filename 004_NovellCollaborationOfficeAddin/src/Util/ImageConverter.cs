/*
 * Converts managed images and icon handles into OLE IPictureDisp objects through AxHost's
 * protected static conversion helper, which this class reaches by deriving from AxHost.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Novell.Collaboration.OfficeAddin.Util
{
    public sealed class ImageConverter : AxHost
    {

        private ImageConverter() : base(null) { }

        public static stdole.IPictureDisp Convert(Image image)
        {
            return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
        }

        public static stdole.IPictureDisp ConvertIcon(IntPtr hIcon)
        {
            Icon icon = Icon.FromHandle(hIcon);
            return Convert(icon.ToBitmap());
        }
    }
}
