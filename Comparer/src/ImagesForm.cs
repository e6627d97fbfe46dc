/*
 * Shows a preview dialog that renders the one-file and two-file header templates as bitmaps, using
 * fixed sample paths, so the chosen font, colour and size can be checked. The constructor stores
 * the settings, and the Load handler sizes the controls from them. Load then draws one image per
 * mode through GetFirstImage and GetSecondImage and applies localized captions. The static
 * CheckVariables overloads, with ShortFile, FullFile, FullPath and FormattedDate, expand the %
 * tokens and the escape sequences.
 */
#define DEBUG

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace Comparer
{
    public partial class ImagesForm : Form
    {
        /// <summary>
        /// These are fixed sample paths, with this system's separator, that only feed the preview captions.
        /// </summary>
        private string _firstfile = @"d:\picture.jpg".Replace('\\', System.IO.Path.DirectorySeparatorChar);
        private string _secondfile = @"c:\test\text.txt".Replace('\\', System.IO.Path.DirectorySeparatorChar);
        /// <summary>
        /// The one-file and two-file templates plus the image size; the defaults here are always
        /// overwritten by the constructor.
        /// </summary>
        private string _imgsname="";
        private string _imgdname = "";
        private int _imgheight = 100;
        private int _imgwidth = 100;
        /// <summary>
        /// Font and colour apply only to the drawn text; the background is always filled white.
        /// </summary>
        private Font _imgfont;
        private Color _imgcolour;
        private SettingsClass _sc;

        public ImagesForm(String imgsname, string imgdname, int imgwidth, int imgheight, Font imgfont, Color imgcolour, SettingsClass sc)
        {
            // InitializeComponent runs first so the controls exist, but nothing is sized until
            // Load, which reads the fields stored below.
            InitializeComponent();
            _imgsname = imgsname;
            _imgdname = imgdname;
            _imgheight = imgheight;
            _imgwidth = imgwidth;
            _imgfont = imgfont;
            _imgcolour = imgcolour;
            _sc = sc;
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ImagesForm_Load(object sender, EventArgs e)
        {
            // Each picture box gets the configured size and each group box wraps it with 20 px
            // width and 30 px height of margin. With 100x100 images the boxes are 120x130, the
            // second box starts at 10+130+10=150, and the form is 353 high and 150 wide.
            singlePB.Width = _imgwidth;
            singlePB.Height = _imgheight;
            singleGB.Width = singlePB.Width + 20;
            singleGB.Height = singlePB.Height + 30;
            doublePB.Width = _imgwidth;
            doublePB.Height = _imgheight;
            doubleGB.Top = singleGB.Top + singleGB.Height + 10;
            doubleGB.Width = doublePB.Width + 20;
            doubleGB.Height = doublePB.Height + 30;
            // The 30 + button height + 20 leaves room below the second box for the close button,
            // which is anchored bottom-right and so follows the resized form.
            this.Height = doubleGB.Top + doubleGB.Height + 30 + closeBtn.Height + 20;
            this.Width = singleGB.Width + 30;
            singlePB.Image = GetFirstImage();
            doublePB.Image = GetSecondImage();

            // These localized texts replace the captions set in the designer.
            Text = _sc.GetLangText("ImgShowDlgTitle");
            singleGB.Text = _sc.GetLangText("ImgShowDlgSFile");
            doubleGB.Text = _sc.GetLangText("ImgShowDlgDFile");
            closeBtn.Text = _sc.GetLangText("ImgShowCloseBtn");
        }

        private Image GetFirstImage()
        {
            // The bitmap matches the picture box size, so text longer than the box is clipped at
            // the bitmap edge.
            Bitmap img=new Bitmap(_imgwidth, _imgheight);
            Graphics gr=Graphics.FromImage(img);
            SolidBrush sb=new SolidBrush(_imgcolour);
            gr.FillRectangle(Brushes.White,new Rectangle(0,0,img.Width,img.Height));
            string text=CheckVariables(_firstfile,_imgsname);
            // Text is drawn from the top-left corner, and newline sequences in the template give
            // extra lines.
            gr.DrawString(text, _imgfont, sb, new Point(0, 0));
            // The brush and Graphics are released here, but the bitmap is returned for the picture
            // box to display.
            sb.Dispose();
            gr.Dispose();
            return img;
        }

        private Image GetSecondImage()
        {
            Bitmap img = new Bitmap(_imgwidth, _imgheight);
            Graphics gr = Graphics.FromImage(img);
            SolidBrush sb = new SolidBrush(_imgcolour);
            gr.FillRectangle(Brushes.White, new Rectangle(0, 0, img.Width, img.Height));
            // The two-file preview expands the template with both sample paths.
            string text = CheckVariables(_firstfile, _secondfile, _imgdname);
            gr.DrawString(text, _imgfont, sb, new Point(0, 0));
            sb.Dispose();
            gr.Dispose();
            return img;
        }

        /// <summary>
        /// Check variables from string for one file and substitute it by value.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="vars"></param>
        /// <returns></returns>
        public static string CheckVariables(string filename, string vars)
        {
            // Each token test checks the original template, and replacement happens in a fixed
            // order. The result for "%fs\t%ff" with /d/picture.jpg is "picture", a tab, then
            // "picture.jpg".
            string result = vars;
            if (vars.Contains("%fs"))
            {
                result = result.Replace("%fs", ShortFile(filename));
            }
            if (vars.Contains("%ff"))
            {
                result = result.Replace("%ff", FullFile(filename));
            }
            if (vars.Contains("%df"))
            {
                // FormattedDate receives the partly substituted string and expands only the first
                // %df(...) in it.
                result = FormattedDate(result);
            }
            if (vars.Contains(@"\n"))
            {
                // Matches the two characters backslash and n typed in a template, not an actual
                // newline.
                result = result.Replace(@"\n", Environment.NewLine);
            }
            if (vars.Contains(@"\t"))
            {
                result = result.Replace(@"\t", "\t");
            }
            if (vars.Contains("%fp"))
            {
                result = result.Replace("%fp", FullPath(filename));
            }
            return result;
        }

        /// <summary>
        /// Check variables from string for two files and substitute it by value.
        /// </summary>
        /// <param name="firstfile"></param>
        /// <param name="secondfile"></param>
        /// <param name="vars"></param>
        /// <returns></returns>
        public static string CheckVariables(string firstfile, string secondfile, string vars)
        {
            // Works like the one-file overload, with tokens numbered 1 and 2 picking which file
            // supplies the name, full name or folder.
            string result = vars;
            if (vars.Contains("%f1s"))
            {
                result = result.Replace("%f1s", ShortFile(firstfile));
            }
            if (vars.Contains("%f2s"))
            {
                result = result.Replace("%f2s", ShortFile(secondfile));
            }
            if (vars.Contains("%f1f"))
            {
                result = result.Replace("%f1f", FullFile(firstfile));
            }
            if (vars.Contains("%f2f"))
            {
                result = result.Replace("%f2f", FullFile(secondfile));
            }
            if (vars.Contains("%df"))
            {
                result = FormattedDate(result);
            }
            if (vars.Contains(@"\n"))
            {
                result = result.Replace(@"\n", Environment.NewLine);
            }
            if (vars.Contains(@"\t"))
            {
                result = result.Replace(@"\t", "\t");
            }
            if (vars.Contains("%f1p"))
            {
                result = result.Replace("%f1p", FullPath(firstfile));
            }
            if (vars.Contains("%f2p"))
            {
                result = result.Replace("%f2p", FullPath(secondfile));
            }
            return result;
        }

        public static string ShortFile(string filename)
        {
            // With no separator, LastIndexOf gives -1, so the whole name is kept.
            filename = filename.Substring(filename.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
            // Only the last extension is removed: "a.tar.gz" gives "a.tar", and "/d/picture.jpg"
            // gives "picture".
            if (filename.LastIndexOf('.') >= 0)
            {
                filename = filename.Substring(0, filename.LastIndexOf('.'));
            }
            return filename;
        }

        public static string FullFile(string filename)
        {
            // Unlike ShortFile, the extension is kept: "/test/text.txt" gives "text.txt".
            return filename.Substring(filename.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
        }

        public static string FullPath(string filename)
        {
            // Keeps the folder with its trailing separator: "/test/text.txt" gives "/test/".
            // With no separator, LastIndexOf gives -1 and the result is empty.
            return filename.Substring(0, filename.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1);
        }

        /// <summary>
        /// Check for defined format of date %df(format) and return current date in format find
        /// in %df variable. Return a changed string.
        /// </summary>
        /// <param name="vars">a string contains for check %df variable</param>
        /// <returns>a string with date</returns>
        public static string FormattedDate(string vars)
        {
            // Takes the text after the first "%df". For "x %df(dd.MM) y", rest is "(dd.MM) y", the
            // closing bracket is at 6, and the format becomes "dd.MM".
            string rest = vars.Substring(vars.IndexOf("%df") + 3, vars.Length - vars.IndexOf("%df") - 3);
            string format;
            string date;

            if (!rest.Equals("") && rest[0].Equals('('))
            {
                if (rest.Contains(")"))
                {
                    format = rest.Substring(1, rest.IndexOf(')') -1);
                    try
                    {
                        // Date is today at midnight, so time specifiers such as HH:mm print 00:00.
                        date = DateTime.Now.Date.ToString(format);
                    }
                    catch (Exception)
                    {
                        // A format that DateTime.ToString rejects yields this marker in place of a
                        // date.
                        date = "<ERRDATE>";
                    }
                    // Replace swaps every occurrence of this exact "%df(format)" text, but a %df
                    // with a different format is left as typed.
                    return vars.Replace("%df(" + format + ")", date);
                }
                // Without a closing bracket, the string comes back unchanged.
                return vars;
            }
            // A bare %df with no opening bracket right after it is left as typed.
            return vars;
        }
    }
}
