using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comparer
{
    /// <summary>
    /// Output names preview: the export name patterns applied to fixed sample files.
    /// </summary>
    public partial class NamesForm : Form
    {
        /// <summary>
        /// These are fixed sample paths, with this system's separator, that only feed the preview.
        /// </summary>
        private string _firstfile = @"d:\picture.jpg".Replace('\\', System.IO.Path.DirectorySeparatorChar);
        private string _secondfile = @"c:\test\text.txt".Replace('\\', System.IO.Path.DirectorySeparatorChar);
        private string _singlename;
        private string _doublename;
        private SettingsClass _sc;
        private static readonly char[] _invalidchars = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

        public NamesForm(string singlename, string doublename, SettingsClass sc)
        {
            InitializeComponent();
            _singlename = singlename;
            _doublename = doublename;
            _sc = sc;
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void NamesForm_Load(object sender, EventArgs e)
        {
            Text = _sc.GetLangText("ShowDlgTitle");
            singleGB.Text = _sc.GetLangText("ShowDlgSFile");
            fileLabel.Text = _sc.GetLangText("ShowDlgFile");
            singleOutLabel.Text = _sc.GetLangText("ShowDlgFirstOut");
            doubleGB.Text = _sc.GetLangText("ShowDlgDFile");
            firstLabel.Text = _sc.GetLangText("ShowDlgFirst");
            secondLabel.Text = _sc.GetLangText("ShowDlgSecond");
            doubleOutLabel.Text = _sc.GetLangText("ShowDlgDoubleOut");
            closeBtn.Text = _sc.GetLangText("ShowDlgCloseBtn");

            fileValue.Text = _firstfile;
            firstValue.Text = _firstfile;
            secondValue.Text = _secondfile;
            ShowName(singleOutValue, CheckVariables(_firstfile, _singlename));
            ShowName(doubleOutValue, CheckVariables(_firstfile, _secondfile, _doublename));
        }

        /// <summary>
        /// An empty name, or one with characters a file name can't hold, shows the error text.
        /// </summary>
        private void ShowName(Label label, string name)
        {
            if (name.Equals("") || name.IndexOfAny(_invalidchars) >= 0)
            {
                label.Text = _sc.GetLangText("ShowDlgError");
                label.ForeColor = Color.Red;
            }
            else
                label.Text = name;
        }

        /// <summary>
        /// The output name for one file: the tokens %fs, %ff and %df(...) of the pattern filled in.
        /// </summary>
        public static string CheckVariables(string filename, string pattern)
        {
            return ImagesForm.CheckVariables(filename, pattern);
        }

        /// <summary>
        /// The output name for two files: the tokens %f1s, %f1f, %f2s, %f2f and %df(...) filled in.
        /// </summary>
        public static string CheckVariables(string firstfile, string secondfile, string pattern)
        {
            return ImagesForm.CheckVariables(firstfile, secondfile, pattern);
        }

        /// <summary>
        /// Drops the characters that Windows forbids in file names.
        /// </summary>
        public static string ReplaceInvalidChars(string text)
        {
            return string.Join("", text.Split(_invalidchars));
        }
    }
}
