// The program's images are not part of the sources: each one here is a blank placeholder
// bitmap. The dialogs' header background is a plain dark fill, so their white titles stay readable.
// menu2, the context menus' background, is none: Mono paints a context menu with any background
// image black, hiding its items.
using System.Drawing;

namespace CONFIGURATOR.Properties
{
    internal static class Resources
    {
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        private static Bitmap Filled(int width, int height, Color color)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(color);
            }
            return bitmap;
        }

        internal static Bitmap add { get { return Blank(16, 16); } }
        internal static Bitmap adept_install1 { get { return Blank(16, 16); } }
        internal static Bitmap backline2 { get { return Blank(16, 16); } }
        internal static Bitmap configurator_mini { get { return Blank(16, 16); } }
        internal static Bitmap down2 { get { return Blank(16, 16); } }
        internal static Bitmap edit { get { return Blank(16, 16); } }
        internal static Bitmap edit1 { get { return Blank(16, 16); } }
        internal static Bitmap fileopen1 { get { return Blank(16, 16); } }
        internal static Bitmap filesave { get { return Blank(16, 16); } }
        internal static Bitmap filesaveas { get { return Blank(16, 16); } }
        internal static Bitmap help { get { return Blank(16, 16); } }
        internal static Bitmap history { get { return Blank(16, 16); } }
        internal static Bitmap history1 { get { return Blank(16, 16); } }
        internal static Bitmap irkick { get { return Blank(16, 16); } }
        internal static Bitmap kcmpci { get { return Blank(16, 16); } }
        internal static Bitmap kcmpci1 { get { return Blank(16, 16); } }
        internal static Bitmap key_icon { get { return Blank(16, 16); } }
        internal static Bitmap kfm3 { get { return Blank(16, 16); } }
        internal static Bitmap mail_generic { get { return Blank(16, 16); } }
        internal static Bitmap menu2 { get { return null; } }
        internal static Bitmap player_record { get { return Blank(16, 16); } }
        internal static Bitmap player_stop { get { return Blank(16, 16); } }
        internal static Bitmap remove { get { return Blank(16, 16); } }
        internal static Bitmap superblueback21 { get { return Filled(800, 80, Color.SteelBlue); } }
        internal static Bitmap up { get { return Blank(16, 16); } }
    }
}
