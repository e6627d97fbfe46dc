/*
 * Writes the comparison grid to a CSV file, to an HTML page with a stylesheet and optional
 * thumbnail images, or to a single picture. Row 0 of the grid is the header. When thumbnails are
 * shown, row 1 holds bitmaps, so the text exports start their data at row 2. A row whose first
 * cell spans several columns is written as one title line. The HTML steps share the writer field
 * tw and the stylesheet path set by GenerateCSS, and the image exports store the file names that
 * the header drawers read. Failures are reported in message boxes rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using SourceGrid;
using SourceGrid.Cells;
using SourceGrid.Cells.Editors;
using SourceGrid.Cells.Models;

namespace Comparer
{
    class Exporters
    {
        public enum Exporter { CSV = 0, HTML = 1, IMAGE = 2 };
        
        /// <summary>
        /// Target path of every export. The HTML export also derives its stylesheet and thumbnail
        /// names from it.
        /// </summary>
        private string _filename;
        private SourceGrid.Grid _tabela; //pointer to comparer table
        private Exporter _exp;
        private SettingsClass _setc;
        private string _localcss;       //css that exist in comparer folder
        private string _outputcss;      //name and path for new css (where save file)        

        /// <summary>
        /// Writer shared by the CSV export and all the HTML steps; each step writes to whatever it
        /// currently points at.
        /// </summary>
        System.IO.StreamWriter tw;

        private string _firstfile;
        private string _secondfile;
        
        #region constructors
        /// <summary>
        /// Only stores its arguments and computes _localcss as "output.css" in the folder of the
        /// running assembly, so "C:\app\Comparer.exe" gives "C:\app\output.css".
        /// </summary>
        public Exporters(string filename, SourceGrid.Grid tabela, SettingsClass setc)
        {
            this._filename = filename;
            this._tabela = tabela;            
            this._setc = setc;
            // get css file name.
            _localcss = System.Reflection.Assembly.GetExecutingAssembly().Location;
            _localcss = _localcss.Remove(_localcss.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            _localcss += "output.css";
        }
        #endregion
        #region exports
        /// <summary>
        /// Writes one line per grid row, with each value followed by the separator from settings,
        /// so every line ends with a separator. The file is overwritten and written in the system
        /// default encoding.
        /// </summary>
        public void ExportCSV()
        {
            int b = 0;
            string wrt = "";
            try
            {
                tw = new System.IO.StreamWriter(_filename, false, Encoding.Default);
                // With quoting on, each value is wrapped in double quotes and its inner quotes are
                // doubled: He said "hi" becomes "He said ""hi""".
                if (this._setc.surquotes)
                {
                    for (int i = 0; i < _tabela.ColumnsCount; i++)
                        wrt += "\"" + Convert.ToString(_tabela[0, i].Value).Replace("\"", "\"\"") + "\"" + this._setc.sepchar;
                    tw.WriteLine(wrt);                                                      // save first line (header)
                    // The thumbnail row holds pictures, not text, so it is skipped by starting at
                    // row 2.
                    if (_setc.showthumbs)
                        b = 2;
                    else
                        b = 1;
                    for (int j = b; j < _tabela.RowsCount; j++)
                    {
                        wrt = "";
                        // A title row writes its one value followed by ColumnsCount - 1
                        // separators; with three columns this gives "Title";; .
                        if (_tabela[j, 0].ColumnSpan > 1)
                        {
                            wrt = "\"" + Convert.ToString(_tabela[j, 0].Value).Replace("\"", "\"\"") + "\"";
                            for (int k = 1; k < _tabela.ColumnsCount; k++)
                                wrt += this._setc.sepchar;
                        }
                        else
                            for (int i = 0; i < _tabela.ColumnsCount; i++)
                                wrt += "\"" + Convert.ToString(_tabela[j, i].Value).Replace("\"", "\"\"") + "\"" + this._setc.sepchar;
                        tw.WriteLine(wrt);
                    }
                }
                else
                {
                    // Without quoting, values are written as they are, and string concatenation
                    // turns a null value into an empty field.
                    for (int i = 0; i < _tabela.ColumnsCount; i++)
                        wrt += _tabela[0, i].Value + this._setc.sepchar;
                    tw.WriteLine(wrt);
                    if (_setc.showthumbs)
                        b = 2;
                    else
                        b = 1;
                    for (int j = b; j < _tabela.RowsCount; j++)
                    {
                        wrt = "";
                        if (_tabela[j, 0].ColumnSpan > 1)
                        {
                            wrt = _tabela[j, 0].Value.ToString();
                            for (int k = 1; k < _tabela.ColumnsCount; k++)
                                wrt += this._setc.sepchar;
                        }
                        else
                            for (int i = 0; i < _tabela.ColumnsCount; i++)
                                wrt += _tabela[j, i].Value + this._setc.sepchar;
                        tw.WriteLine(wrt);
                    }
                }
                tw.Close();
            }
            catch (IOException)
            {
                // An IOException shows the translated "ExportErrorPerm" text; any other exception
                // shows its full text.
                MessageBox.Show(_setc.GetLangText("ExportErrorPerm"));
            }
            catch(Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// The order is fixed. GenerateCSS sets the stylesheet name that the head links to. The
        /// head opens the writer that the content and footer append to, and the footer closes it.
        /// When the head cannot open the page, it has shown why and nothing more is written.
        /// </summary>
        public void ExportHTML()
        {
            GenerateCSS();
            // GenerateCSS may leave tw pointing at its closed stylesheet writer. Clearing it here
            // makes the null test below mean that the head failed to open the page.
            tw = null;
            GenerateHTMLHead();
            if (tw == null)
                return;
            GenerateHTMLContent();
            GenerateHTMLFooter();
        }

        /// <summary>
        /// Writes the stylesheet beside the export. If output.css exists in the program folder it
        /// is copied; otherwise a built-in style is written. A failure is reported but does not
        /// stop the page export, which then links to a stylesheet that was not written.
        /// </summary>
        private void GenerateCSS()
        {
            // The stylesheet is named after the export file and placed beside it:
            // "/out/cmp.html" gives "/out/cmp.css". The file name must contain a dot, or
            // Remove throws.
            string tmpcss = this._filename;
            tmpcss = tmpcss.Remove(0, tmpcss.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            tmpcss = tmpcss.Remove(tmpcss.LastIndexOf("."));
            _outputcss = _filename;                                                 // Get directory
            _outputcss = _outputcss.Remove(_outputcss.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            _outputcss = _outputcss + tmpcss + ".css";
            try
            {                
                // The built-in style defines body, main, heading, table and cell rules. It reuses
                // tw, which is closed again before the head opens the page.
                if (!File.Exists(_localcss))
                {
                    tw = new System.IO.StreamWriter(_outputcss);
                    tw.WriteLine("body\r\n{\r\nbackground-color: White;\r\nmargin: 0;\r\npadding: 0;text-align: center;\r\n}");
                    tw.WriteLine("#main\r\n{\r\ntop: 0;\r\nright: 0;\r\nbottom: 0;\r\nleft: 0;\r\nwidth: 50%;\r\nmargin: auto;\r\n}");
                    tw.WriteLine("h1\r\n{\r\nfont-weight:bold;\r\nfont-size:x-large;\r\ncolor: rgb(62,196,228);\r\n}");
                    tw.WriteLine(".tablemain\r\n{\r\ntext-align:left;\r\nfont-size: small;\r\ncolor:Black;\r\nbackground:rgb(239,239,239);");
                    tw.WriteLine("border: solid 1px rgb(62,196,228);\r\nempty-cells:show;\r\nborder-spacing:0px;\r\nborder-collapse:collapse;\r\n}");
                    tw.WriteLine("th\r\n{\r\ntext-align:left;\r\nfont-weight:bold;\r\ncolor:Black;\r\nbackground: rgb(185,232,244);");
                    tw.WriteLine("border: solid 1px rgb(62,196,228);\r\npadding: 2px 2px 2px 2px;\r\n}");
                    tw.WriteLine("td\r\n{\r\nborder: solid 1px rgb(62, 196, 228);\r\npadding: 5px 5px 5px 5px;\r\n}");
                    tw.WriteLine(".nofile\r\n{\r\nborder: solid 1px rgb(255,0,0);\r\npadding: 5px 5px 5px 5px;");
                    tw.WriteLine("background:rgb(255,255,0);\r\ncolor:Black;\r\ntext-align:center;\r\n}");
                    tw.WriteLine(".nofields\r\n{\r\nborder: solid 1px rgb(62, 196, 228);\r\npadding: 5px 5px 5px 5px;\r\n}");
                    tw.Close();
                    
                }
                else
                {
                    // Overwrites any stylesheet of the same name already beside the export.
                    System.IO.File.Copy(_localcss, _outputcss, true);
                }
            }
            catch (IOException)
            {
                MessageBox.Show(_setc.GetLangText("ExportErrorPerm"));
            }
            catch (Exception e)
            {
               MessageBox.Show(e.ToString());
            }            
        }

        /// <summary>
        /// Opens the page and writes everything up to the opening table tag. A StreamWriter given
        /// no encoding writes UTF-8, which matches the charset declared in the meta tag.
        /// </summary>
        private void GenerateHTMLHead()
        {
            try
            {
                tw = new System.IO.StreamWriter(_filename);
                tw.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">");
                tw.WriteLine("<html xmlns=\"http://www.w3.org/1999/xhtml\" xml:lang=\"en\" lang=\"en\">");
                tw.WriteLine("<head>");
                tw.WriteLine("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />");
                tw.WriteLine("<meta name=\"keywords\" content=\"ComparerCmd,velvilia,\" />");
                tw.WriteLine("<meta name=\"description\" content=\"ComparerCmd - file's properties information.\" />");
                // Only the stylesheet's file name is linked, so the page finds it as long as both
                // stay in the same folder.
                tw.WriteLine("<link rel=\"stylesheet\" type=\"text/css\" href=\"" + GetOutputCSSName() + "\" />");
                tw.WriteLine("<title>ComparerCmd</title>");
                tw.WriteLine("</head>\r\n<body>\r\n<div id=\"main\">");

                // A header.html in the program folder replaces the default heading of file names.
                // A missing or empty file gives "", and then the default is used.
                string htmlheader = GetFromFile("header.html");
                if (htmlheader.Equals(""))
                    tw.WriteLine("<h1>" + GetFilesNames() + "</h1>");
                else
                    tw.WriteLine(htmlheader);
                
                tw.WriteLine("<table class=\"tablemain\" width=\"100%\">");
            }
            catch (IOException)
            {
                MessageBox.Show(_setc.GetLangText("ExportErrorPerm"));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }
        /// <summary>
        /// Writes the header row, an optional thumbnail row and the data rows as table rows. Values
        /// are inserted into the markup as they are.
        /// </summary>
        private void GenerateHTMLContent()
        {
            int b = 0;
            string wrt = "";
            try
            {
                /* head */
                wrt = "<tr>";
                for (int i = 0; i < _tabela.ColumnsCount; i++)
                    wrt += "<th>" + _tabela[0, i].Value + "</th>";
                wrt += "</tr>";
                tw.WriteLine(wrt);

                /* with thumbs? */
                b = 1;
                // Each thumbnail is saved as a PNG beside the page, named after the export with
                // the column number appended. For "/out/cmp.html", column 1 becomes
                // "/out/cmp1.png", and the img tag refers to it relatively. The cells of row 1
                // must hold Bitmaps, or the cast fails and the catch below reports it.
                if (_setc.showthumbs)
                {
                    string tmpname = _filename;                    
                    tmpname = tmpname.Remove(0, tmpname.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    tmpname = tmpname.Remove(tmpname.LastIndexOf('.'));
                    String dirs=_filename;
                    dirs=dirs.Remove(dirs.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    wrt = "<tr>";
                    // Column 0 of the thumbnail row is text and is written as an ordinary cell.
                    wrt += "<td>"+_tabela[b, 0].Value+"</td>";
                    for (int i = 1; i < _tabela.ColumnsCount; i++)
                    {
                        wrt += "<td>";
                        wrt += "<img class=\"thumb\" src=\""+tmpname + i.ToString() + ".png \"/ >";
                        wrt += "</td>";
                        System.Drawing.Image img = (Bitmap)_tabela[b, i].Value;
                        img.Save( dirs + tmpname + i.ToString() + ".png", ImageFormat.Png);
                    }
                    wrt += "</tr>";
                    tw.WriteLine(wrt);
                    b = 2;
                }
                /* content */
                for (int k = b; k < _tabela.RowsCount; k++)
                {
                    wrt = "<tr>";
                    // A title row becomes a single header cell whose colspan is the grid cell's
                    // own span, for example colspan="3" for a row spanning three columns.
                    if (_tabela[k, 0].ColumnSpan > 1)
                    {
                        wrt += "<th colspan=\"" + _tabela[k, 0].ColumnSpan + "\">" + _tabela[k, 0].Value + "</th>";
                    }
                    else
                        for (int i = 0; i < _tabela.ColumnsCount; i++)
                            wrt += "<td>" + _tabela[k, i].Value + "</td>";
                    wrt += "</tr>";
                    tw.WriteLine(wrt);
                }
            }
            catch (IOException)
            {
                MessageBox.Show(_setc.GetLangText("ExportErrorPerm"));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }
        /// <summary>
        /// Closes the table and the page, then the writer. It has no try block, so a write failure
        /// here leaves ExportHTML as an exception.
        /// </summary>
        private void GenerateHTMLFooter()
        {
            tw.WriteLine("</table>\r\n</div>\r\n");
            // A footer.html from the program folder is inserted before the closing body tag when
            // it has any content.
            string htmlfooter = GetFromFile("footer.html");
            if(!htmlfooter.Equals(""))
                tw.WriteLine(htmlfooter);

            tw.WriteLine("</body>\r\n</html>");
            tw.Close();
        }      

        /// <summary>
        /// Reads a file from the folder of the running assembly and returns its lines, each ended
        /// with \r\n. A missing file gives "", and so does an empty one, so callers treat both as
        /// absent.
        /// </summary>
        private string GetFromFile(string extfile)
        {
            string rtvl = "";
            string localfileext = System.Reflection.Assembly.GetExecutingAssembly().Location;
            localfileext = localfileext.Remove(localfileext.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            localfileext += extfile;
            if(File.Exists(localfileext))
            {
                System.IO.TextReader str = new System.IO.StreamReader(localfileext);
                string wrt = "";
                while ((wrt = str.ReadLine()) != null)
                    rtvl += wrt + "\r\n";
                str.Close();
            }
            return rtvl;
        }
        /// <summary>
        /// Strips the directory from the stylesheet path, so "/out/cmp.css" gives "cmp.css". It is
        /// valid only after GenerateCSS has set _outputcss.
        /// </summary>
        private string GetOutputCSSName()
        {
            string rtvl=_outputcss;
            rtvl=rtvl.Remove(0, rtvl.LastIndexOf(Path.DirectorySeparatorChar)+1);
            return rtvl;
        }
        /// <summary>
        /// Builds the default page heading from grid cells. With two columns it uses the value at
        /// column 1; with three it joins columns 1 and 2 with a bar between non-breaking spaces.
        /// The row is 2, or 3 when the thumbnail row shifts the grid down. Any other column count
        /// gives an empty heading.
        /// </summary>
        private string GetFilesNames()                              // for header with file names
        {
            string rtvl="";
            if (_setc.showthumbs)
            {
                switch (_tabela.ColumnsCount)
                {
                    case 2:
                        rtvl = _tabela[3, 1].Value.ToString();
                        break;
                    case 3:
                        rtvl =  _tabela[3, 1].Value.ToString(); 
                        rtvl += "&nbsp;|&nbsp;";
                        rtvl += _tabela[3, 2].Value.ToString();
                        break;
                    default:
                        rtvl = "";
                        break;
                }
            }
            else                
                switch (_tabela.ColumnsCount)
                {
                    case 2:
                        rtvl = _tabela[2, 1].Value.ToString();
                        break;
                    case 3:
                        rtvl = _tabela[2, 1].Value.ToString();
                        rtvl += "&nbsp;|&nbsp;";
                        rtvl += _tabela[2, 2].Value.ToString();
                        break;
                    default:
                        rtvl = "";
                        break;
                }
            return rtvl;
        }

        //IMAGE export
        public void ExportImage(int format, string firstfile)
        {
            // Renders the whole grid to a bitmap through SourceGrid's image exporter, optionally
            // stacks the header built from settings above it, and saves the result.
            try
            {
                SourceGrid.Exporter.Image img = new SourceGrid.Exporter.Image();
                Bitmap img1 = (Bitmap)img.Export(_tabela, _tabela.CompleteRange);
                _firstfile = firstfile;
                if (_setc.imgshowhead)
                {
                    Bitmap header = GenerateSingleHeader();
                    Bitmap newimg;
                    // The combined picture is as wide as the wider part and as tall as both
                    // together: a 400x300 grid and a 500x40 header give 500x340. The white fill
                    // covers the strip beside the narrower part.
                    if (img1.Width >= header.Width)
                         newimg = new Bitmap(img1.Width, img1.Height + header.Height);
                    else
                        newimg = new Bitmap(header.Width, img1.Height + header.Height);
                    Graphics grap1 = Graphics.FromImage(newimg);
                    grap1.FillRectangle(Brushes.White, new Rectangle(0, 0, newimg.Width, newimg.Height));
                    grap1.DrawImage(header, new Point(0, 0));
                    grap1.DrawImage(img1, new Point(0, header.Height));
                    grap1.Dispose();
                    header.Dispose();
                    img1.Dispose();
                    img1 = newimg;
                }
                // 1 is BMP, 2 is JPEG and 3 is PNG. Any other value saves nothing and returns
                // without a message.
                switch (format)
                {
                    case 1:
                        img1.Save(_filename, ImageFormat.Bmp);
                        break;
                    case 2:
                        img1.Save(_filename, ImageFormat.Jpeg);
                        break;
                    case 3:
                        img1.Save(_filename, ImageFormat.Png);
                        break;
                }
                img1.Dispose();
            }
            catch (IOException)
            {
                MessageBox.Show(_setc.GetLangText("ExportErrorPerm"));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }
        /// <summary>
        /// Same as the single-file overload, but it stores both names and draws the two-name
        /// header.
        /// </summary>
        public void ExportImage(int format, string firstfile, string secondfile)
        {
            try
            {
                SourceGrid.Exporter.Image img = new SourceGrid.Exporter.Image();
                Bitmap img1 = (Bitmap)img.Export(_tabela, _tabela.CompleteRange);
                _firstfile = firstfile;
                _secondfile= secondfile;
                if (_setc.imgshowhead)
                {
                    Bitmap header = GenerateDoubleHeader();
                    Bitmap newimg;
                    if (img1.Width >= header.Width)
                        newimg = new Bitmap(img1.Width, img1.Height + header.Height);
                    else
                        newimg = new Bitmap(header.Width, img1.Height + header.Height);
                    Graphics grap1 = Graphics.FromImage(newimg);
                    grap1.FillRectangle(Brushes.White, new Rectangle(0, 0, newimg.Width, newimg.Height));
                    grap1.DrawImage(header, new Point(0, 0));
                    grap1.DrawImage(img1, new Point(0, header.Height));
                    grap1.Dispose();
                    header.Dispose();
                    img1.Dispose();
                    img1 = newimg;
                }
                switch (format)
                {
                    case 1:
                        img1.Save(_filename, ImageFormat.Bmp);
                        break;
                    case 2:
                        img1.Save(_filename, ImageFormat.Jpeg);
                        break;
                    case 3:
                        img1.Save(_filename, ImageFormat.Png);
                        break;
                }
                img1.Dispose();
            }
            catch (IOException)
            {
                MessageBox.Show(_setc.GetLangText("ExportErrorPerm"));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }
        #endregion

        #region image exports help
        /// <summary>
        /// Draws the header text at the top left of a blank bitmap whose size comes from settings,
        /// and text running past the edge is cut off. The text comes from ImagesForm.CheckVariables
        /// with the first file name and the single-file template imgshead, so _firstfile must be
        /// set first.
        /// </summary>
        private Bitmap GenerateSingleHeader()
        {
            Bitmap img = new Bitmap(_setc.imgheadwidth, _setc.imgheadheight);
            Graphics grap = Graphics.FromImage(img);
            SolidBrush brush = new SolidBrush(_setc.imgcolour);
            grap.FillRectangle(Brushes.White, new Rectangle(0, 0, img.Width, img.Height));
            string text = ImagesForm.CheckVariables(_firstfile, _setc.imgshead);
            System.ComponentModel.TypeConverter tc = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.FontStyle));
            // The style is stored as text and parsed by the enum converter, so a value such as
            // "Bold, Italic" combines flags. An unknown name throws, and the calling export
            // reports it.
            FontStyle fs = (FontStyle)tc.ConvertFromString(_setc.imgfontstyle);
            Font font = new Font(new FontFamily(_setc.imgfontname), _setc.imgfontsize, fs);
            grap.DrawString(text, font, brush, new Point(0, 0));
            font.Dispose();
            brush.Dispose();
            grap.Dispose();
            return img;
        }
        /// <summary>
        /// Same drawing as GenerateSingleHeader, but it fills the two-file template imgdhead with
        /// both stored names.
        /// </summary>
        private Bitmap GenerateDoubleHeader()
        {
            Bitmap img = new Bitmap(_setc.imgheadwidth, _setc.imgheadheight);
            Graphics grap = Graphics.FromImage(img);
            SolidBrush brush = new SolidBrush(_setc.imgcolour);
            grap.FillRectangle(Brushes.White, new Rectangle(0, 0, img.Width, img.Height));
            string text = ImagesForm.CheckVariables(_firstfile, _secondfile, _setc.imgdhead);
            System.ComponentModel.TypeConverter tc = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.FontStyle));
            FontStyle fs = (FontStyle)tc.ConvertFromString(_setc.imgfontstyle);
            Font font = new Font(new FontFamily(_setc.imgfontname), _setc.imgfontsize, fs);
            grap.DrawString(text, font, brush, new Point(0, 0));
            font.Dispose();
            brush.Dispose();
            grap.Dispose();
            return img;
        }
        #endregion
    }
}
