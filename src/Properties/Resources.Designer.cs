// Resources of the skinned window frame. The images are blank placeholders of the sizes the
// forms lay them out at; the original artwork is not part of this repository.
using System.Drawing;

namespace BRARITIA.Properties
{
    internal class Resources
    {
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        internal static Icon logo => Icon.FromHandle(Blank(32, 32).GetHicon());

        internal static Bitmap wechat_logo => Blank(24, 24);

        internal static Bitmap login_close => Blank(28, 24);

        internal static Bitmap login_shrink => Blank(28, 24);

        internal static Bitmap wechat_setout => Blank(80, 28);

        internal static Bitmap wechat_setoutps => Blank(80, 28);

        internal static Bitmap wechat_whitesearch => Blank(60, 24);

        internal static Bitmap wechat_whitesearchps => Blank(60, 24);

        internal static Bitmap wechat_whitedel => Blank(60, 24);

        internal static Bitmap wechat_whitedelps => Blank(60, 24);

        internal static Bitmap wechat_frame => Blank(200, 100);
    }
}
