// Stand-in for the QR image service (/qr/v1/create-qr-code/?data=TEXT&size=WxH): a real QR code of the text
// (error correction level L) drawn as a PNG by the QRCoder package. The advert images the booking API stand-in
// serves are a blank PNG, the same as the app's placeholder drawables.
using QRCoder;

namespace BookingApi;

public static class Qr
{
    /// <summary>A blank 1x1 PNG.</summary>
    public static readonly byte[] Blank = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");

    /// <summary>The QR code of the text, its modules (with the quiet zone) scaled to about width pixels.</summary>
    public static byte[] Image(string text, int width)
    {
        using var generator = new QRCodeGenerator();
        using var data = generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.L);
        using var png = new PngByteQRCode(data);
        return png.GetGraphic(Math.Clamp(width / data.ModuleMatrix.Count, 1, 20));
    }
}
