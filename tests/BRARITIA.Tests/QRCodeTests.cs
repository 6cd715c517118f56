/*
 * Checks MyFindClass.QRCodeDecode against a QR image made by ZXing. The encoded text must come
 * back, and a blank 50×50 bitmap holding no code must give an empty string.
 */
using System.Drawing;
using BRARITIA.bll;
using Xunit;

namespace BRARITIA.Tests
{
    public class QRCodeTests
    {
        [Fact]
        public void QRCodeDecode_ReadsTheTextOfAPostedQRImage()
        {
            var writer = new ZXing.BarcodeWriter { Format = ZXing.BarcodeFormat.QR_CODE, Options = { Width = 200, Height = 200 } };
            Image img = writer.Write("http://example.invalid/join");

            Assert.Equal("http://example.invalid/join", MyFindClass.QRCodeDecode(img));
            Assert.Equal(string.Empty, MyFindClass.QRCodeDecode(new Bitmap(50, 50)));
        }
    }
}
