using System;
using System.Drawing;

namespace Comparer
{
    /// <summary>
    /// A file's thumbnail: its picture scaled to fit the asked size, when System.Drawing can read
    /// the file.
    /// </summary>
    public class ShellThumbnail
    {
        /// <summary>
        /// Returns null for a file that is not a picture System.Drawing can read.
        /// </summary>
        public Bitmap GetThumbnail(string file, int width, int height)
        {
            try
            {
                using (Image picture = Image.FromFile(file))
                {
                    float scale = Math.Min((float)width / picture.Width, (float)height / picture.Height);
                    Bitmap thumb = new Bitmap(Math.Max(1, (int)(picture.Width * scale)), Math.Max(1, (int)(picture.Height * scale)));
                    using (Graphics g = Graphics.FromImage(thumb))
                        g.DrawImage(picture, 0, 0, thumb.Width, thumb.Height);
                    return thumb;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
