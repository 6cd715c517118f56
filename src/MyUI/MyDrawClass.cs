/*
 * Produces a copy of an image in which only the pixels inside the ellipse inscribed in its bounds
 * are kept, and everything outside stays transparent.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BRARITIA.MyUI
{
    public  class MyDrawClass
    {
        public static Bitmap CropToCircle(Image i) {   //把图片裁减为圆形并使其背景透明
            Bitmap myBmp = new System.Drawing.Bitmap(i.Width, i.Height);       //实例一个和源图片尺寸相同的位图
            using (Graphics g = Graphics.FromImage(myBmp))
            {
                g.SmoothingMode = SmoothingMode.HighQuality;  //尝试去掉锯齿
                using (GraphicsPath gp = new GraphicsPath(FillMode.Alternate))
                {
                    // The ellipse fills the whole image, so the result is a circle only for square
                    // input; a 100x60 image gives a 100x60 oval.
                    gp.AddEllipse(0, 0, i.Width, i.Height);             //添加一个椭圆然后填充
                    using (TextureBrush brush = new TextureBrush(i))
                    {
                        // The texture brush tiles from the origin, so each pixel inside the path
                        // comes from the same position in the source image.
                        g.FillPath(brush, gp);                //填充图片尺寸大小的椭圆
                    }
                }
            }
            // The caller owns the returned bitmap and must dispose it.
            return myBmp;
        }
    }
}
