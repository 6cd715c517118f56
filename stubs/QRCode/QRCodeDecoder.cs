// Stand-in for the ThoughtWorks.QRCode library (not served by any registry): the two members that
// MyFindClass.QRCodeDecode calls, handing the decoding on to ZXing.Net.
using System;
using System.Drawing;
using ThoughtWorks.QRCode.Codec.Data;

namespace ThoughtWorks.QRCode.Codec.Data
{
    public class QRCodeBitmapImage
    {
        public QRCodeBitmapImage(Bitmap image)
        {
            Image = image;
        }

        public Bitmap Image { get; }
    }
}

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeDecoder
    {
        public virtual string decode(QRCodeBitmapImage image)
        {
            var reader = new ZXing.BarcodeReader();
            reader.Options.PossibleFormats = new[] { ZXing.BarcodeFormat.QR_CODE };
            reader.Options.TryHarder = true;
            var result = reader.Decode(image.Image);
            if (result == null)
            {
                throw new ArgumentException("no QR code found in the image");
            }
            return result.Text;
        }
    }
}
