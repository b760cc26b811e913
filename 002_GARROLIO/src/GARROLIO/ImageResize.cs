using System.Drawing;
using System.IO;

namespace GARROLIO
{
    /// <summary>Turns the image bytes that the database holds into an Image.</summary>
    class ImageResize
    {
        public Image BytesToImage(byte[] bytes)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                // A copy, so that the image does not need the stream after it is closed.
                return new Bitmap(Image.FromStream(stream));
            }
        }
    }
}
