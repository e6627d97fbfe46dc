/*
 * Produces a thumbnail bitmap for one file and delivers it through the UpdateLabel event, tagged
 * with the control id given to the constructor. GiveThumb tries each plugin path in list order and
 * passes on the first non-null preview unchanged. If every plugin fails, it falls back to a shell
 * thumbnail, which is then fitted to the requested size. If the shell also fails, it uses the
 * file's icon centred on a strip 32 pixels high. Subscribers must be attached before GiveThumb
 * runs, because the result is only raised as an event and never returned.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;

namespace Comparer
{

    class ThumbGenerator
    {
        /// <summary>
        /// Path of the file whose thumbnail is produced; plugins, the shell and the icon lookup all
        /// receive it.
        /// </summary>
        private string _name;
        private int _wid;
        private int _hei;

        /// <summary>
        /// Backing delegate that the UpdateLabel accessors add to and remove from.
        /// </summary>
        private event MyUpdaterEventHandler updateLabel;
        List<string> _wlxplugs;
        private int _contid;
        public ThumbGenerator(string name, int wid, int hei, List<string> wlxplugs, int contid)
        {
            _name = name;
            _wid = wid;
            _hei = hei;
            _wlxplugs = wlxplugs;
            _contid = contid;
        }

        public void Test()
        {
            if (MessageBox.Show(_name) == DialogResult.OK) { }
        }
        public void GiveThumb()
        {
            Bitmap thumb = null;

            // Each plugin is loaded, asked for a preview and freed before the next one is tried,
            // so only one is loaded at a time. An exception here is not caught by the handlers
            // further down.
            if(_wlxplugs.Count > 0)
            {
                for(int i=0;i<_wlxplugs.Count;i++)
                {
                    WLXPlugin plugin=new WLXPlugin();
                    plugin.Load(_wlxplugs[i]);
                    thumb = plugin.GetPreview(_name, _wid, _hei);
                    plugin.Free();
                    if (thumb != null) break;
                }
            }

            if(thumb==null){
                //If default thumbnail wasn't found, get an icon.
                try
                {
                    ShellThumbnail shell = new ShellThumbnail();

                    //the shell thumbnail is requested at the smaller dimension,
                    //limited to 200
		    var somewidth  = _wid;
                    if (_hei < somewidth)
                        somewidth = _hei;

                    int wanted = somewidth; 
                    if (somewidth > 200)
                        somewidth = 200; /* set maximum size*/

                    thumb = shell.GetThumbnail(_name, somewidth, somewidth);
                    
                    if (thumb != null)
                    {
                        Image newImage;
                        // A request that was not capped is centred without scaling. A capped one
                        // is scaled up to fit. In the example above, FixedSize uses a ratio of
                        // 1.25, draws the image at 250x250 and places it at x 25.
                        if (wanted <= 200)
                        {
                            newImage = FixedSizeMin(thumb, _wid, _hei);
                        }
                        else
                        {
                            newImage = FixedSize(thumb, _wid, _hei);
                        }
                        // The source bitmap is disposed only after it has been drawn onto the new
                        // canvas.
                        thumb.Dispose();
                        
                        //dispatched
                        OnUpdateLabel(_contid, (Bitmap)newImage, false);
                    }
                    else
                    {
                        // The true flag marks the result as an icon. The canvas is wid wide and
                        // fixed at 32 high.
                        thumb = Iconizer.ReturnIcon(_name);

                        Bitmap origbmp=(Bitmap)(FixedSizeMin(thumb, _wid, 32));
                        thumb.Dispose();

                        if (origbmp != null)
                        {
                            OnUpdateLabel(_contid, origbmp, true);

                        }
                        else
                        {
                            OnUpdateLabel(_contid, null, false);
                        }
                    }
                }
                catch (ThreadAbortException)
                {
                    // Cancels the abort so the thread keeps running. No update is raised in this
                    // case.
                    Thread.ResetAbort();
                }
                catch (Exception ex)
                {
                    // A failure here raises an update with no picture, so subscribers get a
                    // result for this file.
                    MessageBox.Show(ex.ToString());
                    OnUpdateLabel(_contid, null, false);
                }
                
                
            }
            else
            {                

                //dispatched
                OnUpdateLabel(_contid, thumb, false);
                
            }
            
        }





        public event MyUpdaterEventHandler UpdateLabel
        {
            // Each handler is wrapped in a new delegate whose target is the handler passed in.
            add { updateLabel += new MyUpdaterEventHandler(value.Invoke); }
            remove { updateLabel -= new MyUpdaterEventHandler(value.Invoke); }
        }
        
        protected void OnUpdateLabel( int controlId, Bitmap obrazek, bool ikona) {
            if (updateLabel != null) {
                updateLabel(this, controlId, obrazek, ikona);
            }
            
        }

        /// <summary>
        ///   将图片不缩放地居中绘制到指定尺寸的白色画布上
        /// </summary>
        /// <param name="imgPhoto">源图片</param>
        /// <param name="wid">画布的宽度</param>
        /// <param name="hei">画布的高度</param>
        public static System.Drawing.Image FixedSizeMin(System.Drawing.Image imgPhoto, int wid, int hei)
        {
            // Offsets use integer division, so a 16x16 icon on a 100x32 canvas lands at (42, 8). A
            // source larger than the canvas gets negative offsets, and its edges are cut off.
            int sourceWidth = imgPhoto.Width;
            int sourceHeight = imgPhoto.Height;
            int sourceX = 0;
            int sourceY = 0;

            sourceX = (wid - sourceWidth) / 2;
            sourceY = (hei - sourceHeight) / 2;


            System.Drawing.Bitmap bmPhoto = new System.Drawing.Bitmap(wid, hei, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Graphics grPhoto = System.Drawing.Graphics.FromImage(bmPhoto);
            grPhoto.Clear(Color.White);
            grPhoto.DrawImage(imgPhoto, sourceX, sourceY, sourceWidth, sourceHeight);
            grPhoto.Dispose();
            return bmPhoto;
        }

        

        /// <summary>
        /// Scales the image to fit the canvas by the smaller of the two ratios and centres it on
        /// white along the other axis. Example: a 200x100 source on a 300x300 canvas gives ratios
        /// 1.5 and 3. The width ratio is used, so the image is drawn at 300x150 with destY 75.
        /// </summary>
        private System.Drawing.Image FixedSize(System.Drawing.Image imgPhoto, int Width, int Height)
        {
            int sourceWidth = imgPhoto.Width;
            int sourceHeight = imgPhoto.Height;
            int sourceX = 0;
            int sourceY = 0;
            int destX = 0;
            int destY = 0;

            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            nPercentW = ((float)Width / (float)sourceWidth);
            nPercentH = ((float)Height / (float)sourceHeight);
            if (nPercentH < nPercentW)
            {
                nPercent = nPercentH;
                // Convert.ToInt16 rounds a float that falls exactly halfway to the nearest even
                // integer.
                destX = System.Convert.ToInt16((Width - (sourceWidth * nPercent)) / 2);
            }
            else
            {
                nPercent = nPercentW;
                destY = System.Convert.ToInt16((Height - (sourceHeight * nPercent)) / 2);
            }

            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            System.Drawing.Bitmap bmPhoto = new System.Drawing.Bitmap(Width, Height,
            System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            // The canvas takes the source's DPI, so the drawn size in pixels stays the same.
            bmPhoto.SetResolution(imgPhoto.HorizontalResolution,
            imgPhoto.VerticalResolution);

            System.Drawing.Graphics grPhoto = System.Drawing.Graphics.FromImage(bmPhoto);
            grPhoto.Clear(Color.White);
            grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            grPhoto.DrawImage(imgPhoto,
            new Rectangle(destX, destY, destWidth, destHeight),
            new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
            GraphicsUnit.Pixel);

            grPhoto.Dispose();
            return bmPhoto;
        }






    }
}
