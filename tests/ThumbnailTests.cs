/*
 * Checks the thumbnails that ThumbStarter.StartProcedure makes for a picture, for a text file
 * handed to the preview.wlx lister plugin, and for a file of neither kind. It then checks the
 * window's thumbnail row, which is filled in the background. MakePicture writes a 60 by 40 all-red
 * PNG, so a red pixel anywhere in the result comes from the scaled picture.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Xunit;

namespace Comparer.Tests
{
    /// <summary>
    /// The thumbnail row: lister plugin preview, picture thumbnail and file icon, through
    /// ThumbStarter and ThumbGenerator as the window runs them.
    /// </summary>
    public class ThumbnailTests
    {
        /// <summary>
        /// Returns the path of picture.png in the test folder, a solid red 60 by 40 image that the
        /// window test also shows.
        /// </summary>
        private static string MakePicture(ProgramFolder bin)
        {
            string path = bin.PathOf("picture.png");
            using (Bitmap picture = new Bitmap(60, 40))
            {
                using (Graphics g = Graphics.FromImage(picture))
                    g.Clear(Color.Red);
                picture.Save(path, ImageFormat.Png);
            }
            return path;
        }

        [Fact]
        public void PictureTextAndOtherFilesGiveTheirThumbnails()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                ThumbStarter starter = new ThumbStarter();
                // Asked for a 120 by 80 thumbnail, the result is exactly that size and icon1 stays
                // false. The source has the same 3:2 ratio, so the centre pixel (60,40) is red.
                starter.StartProcedure(MakePicture(bin), 120, 80, new List<string>());
                Assert.Equal(new Size(120, 80), starter.pict1.Size);
                Assert.False(starter.icon1);
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)starter.pict1).GetPixel(60, 40).ToArgb());

                // The lister plugin draws one grey bar per line of the text it is handed.
                starter = new ThumbStarter();
                string text = bin.Write("notes.txt", "a first line\nsecond\n");
                // The text has two lines, so bars are drawn only near the top. Pixel (6,5) must be
                // coloured while (6,70) near the bottom stays white.
                starter.StartProcedure(text, 120, 80, new List<string> { bin.PathOf("plugins/preview.wlx") });
                Assert.Equal(new Size(120, 80), starter.pict1.Size);
                Assert.False(starter.icon1);
                Assert.NotEqual(Color.White.ToArgb(), ((Bitmap)starter.pict1).GetPixel(6, 5).ToArgb());
                Assert.Equal(Color.White.ToArgb(), ((Bitmap)starter.pict1).GetPixel(6, 70).ToArgb());

                starter = new ThumbStarter();
                // With no plugin and two control bytes as content, the result is a 120 by 32 image
                // with icon1 set. Only the height differs from the requested box.
                starter.StartProcedure(bin.Write("data.bin", "\u0001\u0002"), 120, 80, new List<string>());
                Assert.Equal(new Size(120, 32), starter.pict1.Size);
                Assert.True(starter.icon1);
            }
        }

        [Fact]
        public void WindowPutsThumbnailIntoRowOne()
        {
            using (ProgramFolder bin = new ProgramFolder())
            {
                // ShowThumbs=1 adds row 1 for the thumbnail, and ThumbsHeight=90 sets that row's
                // height.
                string ini = bin.Write("thumbs.ini", "[General]\nShowThumbs=1\nThumbsHeight=90\n");
                using (Form2 form = WindowTests.Show(Form2.StartMode.SINGLE, ini, MakePicture(bin)))
                {
                    SourceGrid.Grid grid = WindowTests.GridOf(form);
                    Assert.Equal(90, grid.Rows[1].Height);
                    // The placeholder stays until the thumbnail, made in the background, arrives.
                    for (int i = 0; i < 100 && ((Image)grid[1, 1].Value).Height != 90; i++)
                    {
                        // Polls up to 100 times at 50 ms, about 5 seconds, processing pending
                        // window messages each time so the grid can take the finished thumbnail.
                        System.Threading.Thread.Sleep(50);
                        Application.DoEvents();
                    }
                    Bitmap thumbnail = (Bitmap)grid[1, 1].Value;
                    // The finished thumbnail fills the file column's width and the row's 90
                    // pixels, and its middle pixel is the picture's red.
                    Assert.Equal(new Size(grid.Columns[1].Width, 90), thumbnail.Size);
                    Assert.Equal(Color.Red.ToArgb(), thumbnail.GetPixel(thumbnail.Width / 2, 45).ToArgb());
                    form.Close();
                }
            }
        }
    }
}
