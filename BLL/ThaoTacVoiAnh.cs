using System.Drawing;
using System.IO;

public static class ThaoTacVoiAnh
{
    /// <summary>
    /// Writes the picture read from the start of stream to path, scaled to width with its
    /// proportions kept, in the picture's own format.
    /// </summary>
    public static void ResizeFromStream(string path, int width, Stream stream)
    {
        stream.Position = 0;
        using (Image anh = Image.FromStream(stream))
        using (Bitmap anhMoi = new Bitmap(width, System.Math.Max(1, anh.Height * width / anh.Width)))
        {
            using (Graphics g = Graphics.FromImage(anhMoi))
            {
                g.DrawImage(anh, 0, 0, anhMoi.Width, anhMoi.Height);
            }
            anhMoi.Save(path, anh.RawFormat);
        }
    }
}
