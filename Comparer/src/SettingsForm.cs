/*
 * Lets the user edit the program's settings in a tabbed form. The tabs cover main-window,
 * thumbnail and visibility options, three ordered lists (WDX plugins, WLX plugins and external
 * comparers), export naming and image-header options, and the interface language. On load the form
 * copies the ini file to a ".bak" backup, reads every section through the SettingsClass held in
 * sc, and fills the controls. Cancel or Escape moves the backup back over the file. OK copies the
 * controls and list boxes into sc, saves each section, deletes the backup and raises RefreshForm.
 * Each list keeps a remembered index (wdxind, wlxind, compind) naming the item its shared edit
 * boxes belong to, and the edmode flag lets add, remove and move handlers skip one write-back.
 * Plugin files are loaded briefly through PluginProxy or WLXPlugin to read their detect strings,
 * which are turned into wildcard extension lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Comparer
{
    /// <summary>
    /// The form owns one SettingsClass for its lifetime, created in SettingsForm_Load, so every
    /// handler that touches sc relies on Load having run first. The only outside input is the
    /// settings file path given to the constructor.
    /// </summary>
    public class SettingsForm : Form
    {
        #region Componenty
        /// <summary>
        /// Controls created by the designer. InitializeComponent builds each one, sets its layout
        /// and wires its events. The handlers below read and write their values, and SetFormLang
        /// replaces their captions with language texts.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private ListBox pluginsLB;
        private Panel panel1;
        private Button cancelBtn;
        private Button okBtn;
        private Button pluginBtn;
        private TextBox pluginTB;
        private TextBox extensionsTB;
        private GroupBox wdxextsGB;
        private Panel panel2;
        private Button defaultBtn;
        private CheckBox sizeCB;
        private GroupBox appGB;
        private GroupBox wdxplugGB;
        private Button downBtn;
        private Button upBtn;
        private Button removeBtn;
        private Button addBtn;
        private OpenFileDialog openFD;
        /// <summary>
        /// Container for the non-visual components created with it. iconsIL and errorProvider1 are
        /// registered here, so Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CheckBox closecmpCB;
        private TabPage tabPage3;
        private RichTextBox infoRTB;
        private CheckBox ontopCB;
        private GroupBox thumbGB;
        private CheckBox showthumbsCB;
        private TabPage tabPage4;
        private Button downwlxBtn;
        private Button upwlxBtn;
        private Button removewlxBtn;
        private Button addwlxBtn;
        private GroupBox wlxextsGB;
        private TextBox wlxextensionsTB;
        private GroupBox wlxplugGB;
        private TextBox wlxpluginTB;
        private Button wlxpluginBtn;
        private ListBox wlxpluginsLB;
        private TabPage tabPage6;
        private Button downcmpBtn;
        private Button upcmpBtn;
        private Button removecompBtn;
        private Button addcompBtn;
        private ListBox comparersLB;
        private GroupBox cmpextsGB;
        private TextBox compextensionsTB;
        private GroupBox cmpexeGB;
        private TextBox paramTB;
        private Label cmpparamsLabel;
        private TextBox executableTB;
        private Button executableBtn;
        private TextBox textBox1;
        private Label label5;
        private TextBox textBox2;
        private Button button1;
        private Label label6;
        private Label cmpparinfoLabel;
        private ErrorProvider errorProvider1;
        private NumericUpDown heightNUD;
        private Button fieldsBtn;
        private GroupBox genplugGB;
        private Label defplugpathLabel;
        private TextBox defplugpathTB;
        private Button defplugpathBtn;
        private FolderBrowserDialog openFB;
        private Button scanBtn;
        private GroupBox visibilityGB;
        private CheckBox showdifferentCB;
        private CheckBox showemptyCB;
        private ImageList iconsIL;
        private Label heightLabel;
        private CheckBox stickmodeCB;
        private CheckBox wordwrapCB;
        private CheckBox showiconsCB;
        private TabPage tabPage5;
        private GroupBox filesnamesGB;
        private Label doubleLabel;
        private Label singleLabel;
        private TextBox doublenameTB;
        private TextBox singlenameTB;
        private Button singlenameBtn;
        private Button doublenameBtn;
        private Button shownameBtn;
        private GroupBox csvGB;
        private TextBox separatorTB;
        private CheckBox quotesCB;
        private Label separatorLabel;
        private GroupBox imageGB;
        private TextBox singleimageTB;
        private Label singleimageLabel;
        private CheckBox showimgheadCB;
        private Button showimageBtn;
        private Button doubleimageBtn;
        private TextBox doubleimageTB;
        private Label doubleimageLabel;
        private Button singleimageBtn;
        private Label heightimageLabel;
        private Label imgfontLabel;
        private NumericUpDown imgheightNUD;
        private FontDialog imagefontFontD;
        private Label imagefontLabel;
        private Button imagefontBtn;
        private NumericUpDown imgwidthNUD;
        private Label widthimageLabel;
        private Label imgcolourLabel;
        private Button imagecolourBtn;
        private Label imagecolourLabel;
        private ColorDialog imgcolourCD;
        private CheckBox runappCB;
        private LinkLabel datefrmtLLabel;
        private GroupBox langGB;
        private ComboBox langCB;
        private Label versionLabel;
        private Label authorLabel;
        private Label langversionlabel;
        private Label langautorLabel;
        private Label fileLabel;
        private Label langfileLabel;

        #endregion

        /// <summary>
        /// Created fresh on each Load from _inifile. Every list edit and option ends up in this
        /// object, and its Save methods write the file on OK. It is internal, so other code in the
        /// assembly can read it after the form closes.
        /// </summary>
        internal SettingsClass sc;
        /// <summary>
        /// Path of the ini file being edited. The backup sits next to it under the same name with
        /// ".bak" appended, so "settings.ini" is backed up as "settings.ini.bak".
        /// </summary>
        private string _inifile;

        /// <summary>
        /// Odświeżanie głównego formularza
        /// </summary>
        private event RefreshFormEventHandler refreshForm;

        /// <summary>
        /// Sprawdzanie wciśnięcia przycisków w trakcie edycji (aby po usunięciu sprawdzić czy
        /// nie wciśnięto "undo" lub "redo"
        /// </summary>
        private int wdxind;
        /// <summary>
        /// Index of the WLX item whose values the WLX text boxes show, or -1 when none does. Only
        /// wlxpluginsLB_SelectedIndexChanged reads and updates it.
        /// </summary>
        private int wlxind;
        /// <summary>
        /// Same role for the comparers list and its three boxes: executable, parameters and
        /// extensions.
        /// </summary>
        private int compind;
        /// <summary>
        /// One-shot flag shared by all three lists. Remove and move handlers set it, and the next
        /// SelectedIndexChanged of any list clears it and skips its write-back. Because it is
        /// shared, it has to be consumed by the list that set it before another list changes
        /// selection.
        /// </summary>
        private bool edmode;
        private Color _imgcolour;

        /// <summary>
        /// Language entries found by CheckLangs. The first entry is always the built-in "$" one.
        /// FillLangsCombo copies them into langCB.
        /// </summary>
        private List<LangElem> _langs;

        /// <summary>
        /// Zwalniamy wszystkie uzyte zasoby
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the component container is disposed here. The child controls are disposed by
            // the base Form when base.Dispose runs.
            if ( ( disposing ) && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Składniki formy - generowane automagicznie
        /// </summary>
        private void InitializeComponent()
        {
        	this.components = new System.ComponentModel.Container();
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
        	this.tabControl1 = new System.Windows.Forms.TabControl();
        	this.tabPage1 = new System.Windows.Forms.TabPage();
        	this.langGB = new System.Windows.Forms.GroupBox();
        	this.fileLabel = new System.Windows.Forms.Label();
        	this.langfileLabel = new System.Windows.Forms.Label();
        	this.versionLabel = new System.Windows.Forms.Label();
        	this.authorLabel = new System.Windows.Forms.Label();
        	this.langversionlabel = new System.Windows.Forms.Label();
        	this.langautorLabel = new System.Windows.Forms.Label();
        	this.langCB = new System.Windows.Forms.ComboBox();
        	this.visibilityGB = new System.Windows.Forms.GroupBox();
        	this.wordwrapCB = new System.Windows.Forms.CheckBox();
        	this.showemptyCB = new System.Windows.Forms.CheckBox();
        	this.showdifferentCB = new System.Windows.Forms.CheckBox();
        	this.genplugGB = new System.Windows.Forms.GroupBox();
        	this.scanBtn = new System.Windows.Forms.Button();
        	this.defplugpathBtn = new System.Windows.Forms.Button();
        	this.defplugpathLabel = new System.Windows.Forms.Label();
        	this.defplugpathTB = new System.Windows.Forms.TextBox();
        	this.thumbGB = new System.Windows.Forms.GroupBox();
        	this.showiconsCB = new System.Windows.Forms.CheckBox();
        	this.heightLabel = new System.Windows.Forms.Label();
        	this.heightNUD = new System.Windows.Forms.NumericUpDown();
        	this.showthumbsCB = new System.Windows.Forms.CheckBox();
        	this.appGB = new System.Windows.Forms.GroupBox();
        	this.stickmodeCB = new System.Windows.Forms.CheckBox();
        	this.ontopCB = new System.Windows.Forms.CheckBox();
        	this.closecmpCB = new System.Windows.Forms.CheckBox();
        	this.sizeCB = new System.Windows.Forms.CheckBox();
        	this.defaultBtn = new System.Windows.Forms.Button();
        	this.tabPage2 = new System.Windows.Forms.TabPage();
        	this.fieldsBtn = new System.Windows.Forms.Button();
        	this.wdxplugGB = new System.Windows.Forms.GroupBox();
        	this.pluginTB = new System.Windows.Forms.TextBox();
        	this.pluginBtn = new System.Windows.Forms.Button();
        	this.downBtn = new System.Windows.Forms.Button();
        	this.upBtn = new System.Windows.Forms.Button();
        	this.removeBtn = new System.Windows.Forms.Button();
        	this.addBtn = new System.Windows.Forms.Button();
        	this.wdxextsGB = new System.Windows.Forms.GroupBox();
        	this.extensionsTB = new System.Windows.Forms.TextBox();
        	this.pluginsLB = new System.Windows.Forms.ListBox();
        	this.tabPage4 = new System.Windows.Forms.TabPage();
        	this.downwlxBtn = new System.Windows.Forms.Button();
        	this.upwlxBtn = new System.Windows.Forms.Button();
        	this.removewlxBtn = new System.Windows.Forms.Button();
        	this.addwlxBtn = new System.Windows.Forms.Button();
        	this.wlxextsGB = new System.Windows.Forms.GroupBox();
        	this.wlxextensionsTB = new System.Windows.Forms.TextBox();
        	this.wlxplugGB = new System.Windows.Forms.GroupBox();
        	this.wlxpluginTB = new System.Windows.Forms.TextBox();
        	this.wlxpluginBtn = new System.Windows.Forms.Button();
        	this.wlxpluginsLB = new System.Windows.Forms.ListBox();
        	this.tabPage6 = new System.Windows.Forms.TabPage();
        	this.downcmpBtn = new System.Windows.Forms.Button();
        	this.upcmpBtn = new System.Windows.Forms.Button();
        	this.removecompBtn = new System.Windows.Forms.Button();
        	this.addcompBtn = new System.Windows.Forms.Button();
        	this.comparersLB = new System.Windows.Forms.ListBox();
        	this.cmpextsGB = new System.Windows.Forms.GroupBox();
        	this.compextensionsTB = new System.Windows.Forms.TextBox();
        	this.cmpexeGB = new System.Windows.Forms.GroupBox();
        	this.cmpparinfoLabel = new System.Windows.Forms.Label();
        	this.paramTB = new System.Windows.Forms.TextBox();
        	this.cmpparamsLabel = new System.Windows.Forms.Label();
        	this.executableTB = new System.Windows.Forms.TextBox();
        	this.executableBtn = new System.Windows.Forms.Button();
        	this.tabPage5 = new System.Windows.Forms.TabPage();
        	this.datefrmtLLabel = new System.Windows.Forms.LinkLabel();
        	this.runappCB = new System.Windows.Forms.CheckBox();
        	this.imageGB = new System.Windows.Forms.GroupBox();
        	this.imagecolourBtn = new System.Windows.Forms.Button();
        	this.imagecolourLabel = new System.Windows.Forms.Label();
        	this.imgcolourLabel = new System.Windows.Forms.Label();
        	this.imgwidthNUD = new System.Windows.Forms.NumericUpDown();
        	this.widthimageLabel = new System.Windows.Forms.Label();
        	this.imagefontBtn = new System.Windows.Forms.Button();
        	this.imagefontLabel = new System.Windows.Forms.Label();
        	this.imgfontLabel = new System.Windows.Forms.Label();
        	this.imgheightNUD = new System.Windows.Forms.NumericUpDown();
        	this.heightimageLabel = new System.Windows.Forms.Label();
        	this.showimageBtn = new System.Windows.Forms.Button();
        	this.doubleimageBtn = new System.Windows.Forms.Button();
        	this.doubleimageTB = new System.Windows.Forms.TextBox();
        	this.doubleimageLabel = new System.Windows.Forms.Label();
        	this.singleimageBtn = new System.Windows.Forms.Button();
        	this.singleimageTB = new System.Windows.Forms.TextBox();
        	this.singleimageLabel = new System.Windows.Forms.Label();
        	this.showimgheadCB = new System.Windows.Forms.CheckBox();
        	this.csvGB = new System.Windows.Forms.GroupBox();
        	this.separatorTB = new System.Windows.Forms.TextBox();
        	this.quotesCB = new System.Windows.Forms.CheckBox();
        	this.separatorLabel = new System.Windows.Forms.Label();
        	this.filesnamesGB = new System.Windows.Forms.GroupBox();
        	this.shownameBtn = new System.Windows.Forms.Button();
        	this.singlenameBtn = new System.Windows.Forms.Button();
        	this.doublenameBtn = new System.Windows.Forms.Button();
        	this.doublenameTB = new System.Windows.Forms.TextBox();
        	this.singlenameTB = new System.Windows.Forms.TextBox();
        	this.doubleLabel = new System.Windows.Forms.Label();
        	this.singleLabel = new System.Windows.Forms.Label();
        	this.tabPage3 = new System.Windows.Forms.TabPage();
        	this.infoRTB = new System.Windows.Forms.RichTextBox();
        	this.iconsIL = new System.Windows.Forms.ImageList(this.components);
        	this.panel1 = new System.Windows.Forms.Panel();
        	this.cancelBtn = new System.Windows.Forms.Button();
        	this.okBtn = new System.Windows.Forms.Button();
        	this.panel2 = new System.Windows.Forms.Panel();
        	this.openFD = new System.Windows.Forms.OpenFileDialog();
        	this.textBox1 = new System.Windows.Forms.TextBox();
        	this.label5 = new System.Windows.Forms.Label();
        	this.textBox2 = new System.Windows.Forms.TextBox();
        	this.button1 = new System.Windows.Forms.Button();
        	this.label6 = new System.Windows.Forms.Label();
        	this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
        	this.openFB = new System.Windows.Forms.FolderBrowserDialog();
        	this.imagefontFontD = new System.Windows.Forms.FontDialog();
        	this.imgcolourCD = new System.Windows.Forms.ColorDialog();
        	this.tabControl1.SuspendLayout();
        	this.tabPage1.SuspendLayout();
        	this.langGB.SuspendLayout();
        	this.visibilityGB.SuspendLayout();
        	this.genplugGB.SuspendLayout();
        	this.thumbGB.SuspendLayout();
        	((System.ComponentModel.ISupportInitialize)(this.heightNUD)).BeginInit();
        	this.appGB.SuspendLayout();
        	this.tabPage2.SuspendLayout();
        	this.wdxplugGB.SuspendLayout();
        	this.wdxextsGB.SuspendLayout();
        	this.tabPage4.SuspendLayout();
        	this.wlxextsGB.SuspendLayout();
        	this.wlxplugGB.SuspendLayout();
        	this.tabPage6.SuspendLayout();
        	this.cmpextsGB.SuspendLayout();
        	this.cmpexeGB.SuspendLayout();
        	this.tabPage5.SuspendLayout();
        	this.imageGB.SuspendLayout();
        	((System.ComponentModel.ISupportInitialize)(this.imgwidthNUD)).BeginInit();
        	((System.ComponentModel.ISupportInitialize)(this.imgheightNUD)).BeginInit();
        	this.csvGB.SuspendLayout();
        	this.filesnamesGB.SuspendLayout();
        	this.tabPage3.SuspendLayout();
        	this.panel1.SuspendLayout();
        	this.panel2.SuspendLayout();
        	((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
        	this.SuspendLayout();
        	// 
        	// tabControl1
        	// 
        	this.tabControl1.AllowDrop = true;
        	this.tabControl1.Controls.Add(this.tabPage1);
        	this.tabControl1.Controls.Add(this.tabPage2);
        	this.tabControl1.Controls.Add(this.tabPage4);
        	this.tabControl1.Controls.Add(this.tabPage6);
        	this.tabControl1.Controls.Add(this.tabPage5);
        	this.tabControl1.Controls.Add(this.tabPage3);
        	this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.tabControl1.ImageList = this.iconsIL;
        	this.tabControl1.Location = new System.Drawing.Point(0, 0);
        	this.tabControl1.Name = "tabControl1";
        	this.tabControl1.SelectedIndex = 0;
        	this.tabControl1.Size = new System.Drawing.Size(554, 325);
        	this.tabControl1.TabIndex = 0;
        	this.tabControl1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.General_KeyPress);
        	// 
        	// tabPage1
        	// 
        	this.tabPage1.Controls.Add(this.langGB);
        	this.tabPage1.Controls.Add(this.visibilityGB);
        	this.tabPage1.Controls.Add(this.genplugGB);
        	this.tabPage1.Controls.Add(this.thumbGB);
        	this.tabPage1.Controls.Add(this.appGB);
        	this.tabPage1.ImageIndex = 5;
        	this.tabPage1.Location = new System.Drawing.Point(4, 23);
        	this.tabPage1.Name = "tabPage1";
        	this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
        	this.tabPage1.Size = new System.Drawing.Size(546, 298);
        	this.tabPage1.TabIndex = 0;
        	this.tabPage1.Text = "General";
        	this.tabPage1.UseVisualStyleBackColor = true;
        	// 
        	// langGB
        	// 
        	this.langGB.Controls.Add(this.fileLabel);
        	this.langGB.Controls.Add(this.langfileLabel);
        	this.langGB.Controls.Add(this.versionLabel);
        	this.langGB.Controls.Add(this.authorLabel);
        	this.langGB.Controls.Add(this.langversionlabel);
        	this.langGB.Controls.Add(this.langautorLabel);
        	this.langGB.Controls.Add(this.langCB);
        	this.langGB.Location = new System.Drawing.Point(308, 8);
        	this.langGB.Name = "langGB";
        	this.langGB.Size = new System.Drawing.Size(230, 118);
        	this.langGB.TabIndex = 12;
        	this.langGB.TabStop = false;
        	this.langGB.Text = "Language";
        	// 
        	// fileLabel
        	// 
        	this.fileLabel.AutoSize = true;
        	this.fileLabel.Location = new System.Drawing.Point(75, 90);
        	this.fileLabel.Name = "fileLabel";
        	this.fileLabel.Size = new System.Drawing.Size(40, 13);
        	this.fileLabel.TabIndex = 6;
        	this.fileLabel.Text = "1.0.6.0";
        	// 
        	// langfileLabel
        	// 
        	this.langfileLabel.AutoSize = true;
        	this.langfileLabel.Location = new System.Drawing.Point(6, 90);
        	this.langfileLabel.Name = "langfileLabel";
        	this.langfileLabel.Size = new System.Drawing.Size(26, 13);
        	this.langfileLabel.TabIndex = 5;
        	this.langfileLabel.Text = "File:";
        	// 
        	// versionLabel
        	// 
        	this.versionLabel.AutoSize = true;
        	this.versionLabel.Location = new System.Drawing.Point(75, 68);
        	this.versionLabel.Name = "versionLabel";
        	this.versionLabel.Size = new System.Drawing.Size(40, 13);
        	this.versionLabel.TabIndex = 4;
        	this.versionLabel.Text = "1.0.6.0";
        	// 
        	// authorLabel
        	// 
        	this.authorLabel.AutoSize = true;
        	this.authorLabel.Location = new System.Drawing.Point(75, 47);
        	this.authorLabel.Name = "authorLabel";
        	this.authorLabel.Size = new System.Drawing.Size(84, 13);
        	this.authorLabel.TabIndex = 3;
        	this.authorLabel.Text = "sampleauthor";
        	// 
        	// langversionlabel
        	// 
        	this.langversionlabel.AutoSize = true;
        	this.langversionlabel.Location = new System.Drawing.Point(6, 68);
        	this.langversionlabel.Name = "langversionlabel";
        	this.langversionlabel.Size = new System.Drawing.Size(45, 13);
        	this.langversionlabel.TabIndex = 2;
        	this.langversionlabel.Text = "Version:";
        	// 
        	// langautorLabel
        	// 
        	this.langautorLabel.AutoSize = true;
        	this.langautorLabel.Location = new System.Drawing.Point(6, 47);
        	this.langautorLabel.Name = "langautorLabel";
        	this.langautorLabel.Size = new System.Drawing.Size(41, 13);
        	this.langautorLabel.TabIndex = 1;
        	this.langautorLabel.Text = "Author:";
        	// 
        	// langCB
        	// 
        	this.langCB.FormattingEnabled = true;
        	this.langCB.Location = new System.Drawing.Point(6, 17);
        	this.langCB.Name = "langCB";
        	this.langCB.Size = new System.Drawing.Size(218, 21);
        	this.langCB.TabIndex = 0;
        	this.langCB.Text = "default";
        	this.langCB.SelectedIndexChanged += new System.EventHandler(this.langCB_SelectedIndexChanged);
        	// 
        	// visibilityGB
        	// 
        	this.visibilityGB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.visibilityGB.Controls.Add(this.wordwrapCB);
        	this.visibilityGB.Controls.Add(this.showemptyCB);
        	this.visibilityGB.Controls.Add(this.showdifferentCB);
        	this.visibilityGB.Location = new System.Drawing.Point(308, 132);
        	this.visibilityGB.Name = "visibilityGB";
        	this.visibilityGB.Size = new System.Drawing.Size(230, 84);
        	this.visibilityGB.TabIndex = 11;
        	this.visibilityGB.TabStop = false;
        	this.visibilityGB.Text = "Visibility";
        	// 
        	// wordwrapCB
        	// 
        	this.wordwrapCB.AutoSize = true;
        	this.wordwrapCB.Location = new System.Drawing.Point(6, 61);
        	this.wordwrapCB.Name = "wordwrapCB";
        	this.wordwrapCB.Size = new System.Drawing.Size(107, 17);
        	this.wordwrapCB.TabIndex = 2;
        	this.wordwrapCB.Text = "Wrap text in cells";
        	this.wordwrapCB.UseVisualStyleBackColor = true;
        	// 
        	// showemptyCB
        	// 
        	this.showemptyCB.AutoSize = true;
        	this.showemptyCB.Location = new System.Drawing.Point(6, 40);
        	this.showemptyCB.Name = "showemptyCB";
        	this.showemptyCB.Size = new System.Drawing.Size(148, 17);
        	this.showemptyCB.TabIndex = 0;
        	this.showemptyCB.Text = "Show empty / error nodes";
        	this.showemptyCB.UseVisualStyleBackColor = true;
        	// 
        	// showdifferentCB
        	// 
        	this.showdifferentCB.AutoSize = true;
        	this.showdifferentCB.Location = new System.Drawing.Point(6, 19);
        	this.showdifferentCB.Name = "showdifferentCB";
        	this.showdifferentCB.Size = new System.Drawing.Size(116, 17);
        	this.showdifferentCB.TabIndex = 1;
        	this.showdifferentCB.Text = "Show only different";
        	this.showdifferentCB.UseVisualStyleBackColor = true;
        	// 
        	// genplugGB
        	// 
        	this.genplugGB.Controls.Add(this.scanBtn);
        	this.genplugGB.Controls.Add(this.defplugpathBtn);
        	this.genplugGB.Controls.Add(this.defplugpathLabel);
        	this.genplugGB.Controls.Add(this.defplugpathTB);
        	this.genplugGB.Location = new System.Drawing.Point(10, 222);
        	this.genplugGB.Name = "genplugGB";
        	this.genplugGB.Size = new System.Drawing.Size(528, 71);
        	this.genplugGB.TabIndex = 10;
        	this.genplugGB.TabStop = false;
        	this.genplugGB.Text = "Plugins";
        	// 
        	// scanBtn
        	// 
        	this.scanBtn.Location = new System.Drawing.Point(395, 15);
        	this.scanBtn.Name = "scanBtn";
        	this.scanBtn.Size = new System.Drawing.Size(127, 23);
        	this.scanBtn.TabIndex = 8;
        	this.scanBtn.Text = "Scan for plugins";
        	this.scanBtn.UseVisualStyleBackColor = true;
        	this.scanBtn.Click += new System.EventHandler(this.scanBtn_Click);
        	// 
        	// defplugpathBtn
        	// 
        	this.defplugpathBtn.Location = new System.Drawing.Point(497, 42);
        	this.defplugpathBtn.Name = "defplugpathBtn";
        	this.defplugpathBtn.Size = new System.Drawing.Size(25, 23);
        	this.defplugpathBtn.TabIndex = 7;
        	this.defplugpathBtn.Text = "...";
        	this.defplugpathBtn.UseVisualStyleBackColor = true;
        	this.defplugpathBtn.Click += new System.EventHandler(this.defplugpathBtn_Click);
        	// 
        	// defplugpathLabel
        	// 
        	this.defplugpathLabel.AutoSize = true;
        	this.defplugpathLabel.Location = new System.Drawing.Point(10, 20);
        	this.defplugpathLabel.Margin = new System.Windows.Forms.Padding(0);
        	this.defplugpathLabel.Name = "defplugpathLabel";
        	this.defplugpathLabel.Size = new System.Drawing.Size(104, 13);
        	this.defplugpathLabel.TabIndex = 6;
        	this.defplugpathLabel.Text = "Default plugins path:";
        	// 
        	// defplugpathTB
        	// 
        	this.defplugpathTB.Location = new System.Drawing.Point(10, 43);
        	this.defplugpathTB.Name = "defplugpathTB";
        	this.defplugpathTB.Size = new System.Drawing.Size(485, 20);
        	this.defplugpathTB.TabIndex = 0;
        	// 
        	// thumbGB
        	// 
        	this.thumbGB.Controls.Add(this.showiconsCB);
        	this.thumbGB.Controls.Add(this.heightLabel);
        	this.thumbGB.Controls.Add(this.heightNUD);
        	this.thumbGB.Controls.Add(this.showthumbsCB);
        	this.thumbGB.Location = new System.Drawing.Point(10, 132);
        	this.thumbGB.Name = "thumbGB";
        	this.thumbGB.Size = new System.Drawing.Size(292, 84);
        	this.thumbGB.TabIndex = 9;
        	this.thumbGB.TabStop = false;
        	this.thumbGB.Text = "Thumbnails view";
        	// 
        	// showiconsCB
        	// 
        	this.showiconsCB.AutoSize = true;
        	this.showiconsCB.Location = new System.Drawing.Point(31, 63);
        	this.showiconsCB.Name = "showiconsCB";
        	this.showiconsCB.Size = new System.Drawing.Size(180, 17);
        	this.showiconsCB.TabIndex = 8;
        	this.showiconsCB.Text = "Show icons for empty thumbnails";
        	this.showiconsCB.UseVisualStyleBackColor = true;
        	// 
        	// heightLabel
        	// 
        	this.heightLabel.AutoSize = true;
        	this.heightLabel.Location = new System.Drawing.Point(28, 39);
        	this.heightLabel.Margin = new System.Windows.Forms.Padding(0);
        	this.heightLabel.Name = "heightLabel";
        	this.heightLabel.Size = new System.Drawing.Size(41, 13);
        	this.heightLabel.TabIndex = 7;
        	this.heightLabel.Text = "Height:";
        	// 
        	// heightNUD
        	// 
        	this.heightNUD.Location = new System.Drawing.Point(104, 37);
        	this.heightNUD.Maximum = new decimal(new int[] {
        	        1000,
        	        0,
        	        0,
        	        0});
        	this.heightNUD.Name = "heightNUD";
        	this.heightNUD.Size = new System.Drawing.Size(46, 20);
        	this.heightNUD.TabIndex = 6;
        	// 
        	// showthumbsCB
        	// 
        	this.showthumbsCB.AutoSize = true;
        	this.showthumbsCB.Location = new System.Drawing.Point(10, 19);
        	this.showthumbsCB.Name = "showthumbsCB";
        	this.showthumbsCB.Size = new System.Drawing.Size(106, 17);
        	this.showthumbsCB.TabIndex = 4;
        	this.showthumbsCB.Text = "Show thumbnails";
        	this.showthumbsCB.UseVisualStyleBackColor = true;
        	this.showthumbsCB.Click += new System.EventHandler(this.showthumbsCB_Click);
        	// 
        	// appGB
        	// 
        	this.appGB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.appGB.Controls.Add(this.stickmodeCB);
        	this.appGB.Controls.Add(this.ontopCB);
        	this.appGB.Controls.Add(this.closecmpCB);
        	this.appGB.Controls.Add(this.sizeCB);
        	this.appGB.Controls.Add(this.defaultBtn);
        	this.appGB.Location = new System.Drawing.Point(10, 8);
        	this.appGB.Name = "appGB";
        	this.appGB.Size = new System.Drawing.Size(292, 118);
        	this.appGB.TabIndex = 7;
        	this.appGB.TabStop = false;
        	this.appGB.Text = "Main window";
        	// 
        	// stickmodeCB
        	// 
        	this.stickmodeCB.AutoSize = true;
        	this.stickmodeCB.Location = new System.Drawing.Point(10, 89);
        	this.stickmodeCB.Name = "stickmodeCB";
        	this.stickmodeCB.Size = new System.Drawing.Size(128, 17);
        	this.stickmodeCB.TabIndex = 4;
        	this.stickmodeCB.Text = "Stick mode by default";
        	this.stickmodeCB.UseVisualStyleBackColor = true;
        	// 
        	// ontopCB
        	// 
        	this.ontopCB.AutoSize = true;
        	this.ontopCB.Location = new System.Drawing.Point(10, 43);
        	this.ontopCB.Name = "ontopCB";
        	this.ontopCB.Size = new System.Drawing.Size(92, 17);
        	this.ontopCB.TabIndex = 3;
        	this.ontopCB.Text = "Always on top";
        	this.ontopCB.UseVisualStyleBackColor = true;
        	this.ontopCB.CheckStateChanged += new System.EventHandler(this.ontopCB_CheckStateChanged);
        	// 
        	// closecmpCB
        	// 
        	this.closecmpCB.AutoSize = true;
        	this.closecmpCB.Location = new System.Drawing.Point(10, 66);
        	this.closecmpCB.Name = "closecmpCB";
        	this.closecmpCB.Size = new System.Drawing.Size(231, 17);
        	this.closecmpCB.TabIndex = 2;
        	this.closecmpCB.Text = "Close application after starting compare tool";
        	this.closecmpCB.UseVisualStyleBackColor = true;
        	this.closecmpCB.CheckStateChanged += new System.EventHandler(this.closecmpCB_CheckStateChanged);
        	// 
        	// sizeCB
        	// 
        	this.sizeCB.AutoSize = true;
        	this.sizeCB.Location = new System.Drawing.Point(10, 20);
        	this.sizeCB.Name = "sizeCB";
        	this.sizeCB.Size = new System.Drawing.Size(98, 17);
        	this.sizeCB.TabIndex = 0;
        	this.sizeCB.Text = "Remember size";
        	this.sizeCB.UseVisualStyleBackColor = true;
        	// 
        	// defaultBtn
        	// 
        	this.defaultBtn.Location = new System.Drawing.Point(166, 16);
        	this.defaultBtn.Name = "defaultBtn";
        	this.defaultBtn.Size = new System.Drawing.Size(120, 23);
        	this.defaultBtn.TabIndex = 1;
        	this.defaultBtn.Text = "Reset to default";
        	this.defaultBtn.UseVisualStyleBackColor = true;
        	this.defaultBtn.Click += new System.EventHandler(this.defaultBtn_Click);
        	// 
        	// tabPage2
        	// 
        	this.tabPage2.Controls.Add(this.fieldsBtn);
        	this.tabPage2.Controls.Add(this.wdxplugGB);
        	this.tabPage2.Controls.Add(this.downBtn);
        	this.tabPage2.Controls.Add(this.upBtn);
        	this.tabPage2.Controls.Add(this.removeBtn);
        	this.tabPage2.Controls.Add(this.addBtn);
        	this.tabPage2.Controls.Add(this.wdxextsGB);
        	this.tabPage2.Controls.Add(this.pluginsLB);
        	this.tabPage2.ImageIndex = 4;
        	this.tabPage2.Location = new System.Drawing.Point(4, 23);
        	this.tabPage2.Name = "tabPage2";
        	this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
        	this.tabPage2.Size = new System.Drawing.Size(546, 298);
        	this.tabPage2.TabIndex = 1;
        	this.tabPage2.Text = "Plugins (WDX)";
        	this.tabPage2.UseVisualStyleBackColor = true;
        	// 
        	// fieldsBtn
        	// 
        	this.fieldsBtn.Location = new System.Drawing.Point(183, 269);
        	this.fieldsBtn.Name = "fieldsBtn";
        	this.fieldsBtn.Size = new System.Drawing.Size(125, 23);
        	this.fieldsBtn.TabIndex = 12;
        	this.fieldsBtn.Text = "Set fields";
        	this.fieldsBtn.UseVisualStyleBackColor = true;
        	this.fieldsBtn.Click += new System.EventHandler(this.fieldsBtn_Click);
        	// 
        	// wdxplugGB
        	// 
        	this.wdxplugGB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.wdxplugGB.Controls.Add(this.pluginTB);
        	this.wdxplugGB.Controls.Add(this.pluginBtn);
        	this.wdxplugGB.Location = new System.Drawing.Point(183, 3);
        	this.wdxplugGB.Name = "wdxplugGB";
        	this.wdxplugGB.Size = new System.Drawing.Size(355, 48);
        	this.wdxplugGB.TabIndex = 9;
        	this.wdxplugGB.TabStop = false;
        	this.wdxplugGB.Text = "Plugin";
        	// 
        	// pluginTB
        	// 
        	this.pluginTB.AllowDrop = true;
        	this.pluginTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.pluginTB.Location = new System.Drawing.Point(6, 20);
        	this.pluginTB.Name = "pluginTB";
        	this.pluginTB.Size = new System.Drawing.Size(314, 20);
        	this.pluginTB.TabIndex = 2;
        	this.pluginTB.DragDrop += new System.Windows.Forms.DragEventHandler(this.Plugin_DragDrop);
        	this.pluginTB.DragEnter += new System.Windows.Forms.DragEventHandler(this.Comparer_DragEnter);
        	// 
        	// pluginBtn
        	// 
        	this.pluginBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        	this.pluginBtn.Location = new System.Drawing.Point(324, 18);
        	this.pluginBtn.Name = "pluginBtn";
        	this.pluginBtn.Size = new System.Drawing.Size(25, 23);
        	this.pluginBtn.TabIndex = 4;
        	this.pluginBtn.Text = "...";
        	this.pluginBtn.UseVisualStyleBackColor = true;
        	this.pluginBtn.Click += new System.EventHandler(this.pluginBtn_Click);
        	// 
        	// downBtn
        	// 
        	this.downBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        	this.downBtn.Location = new System.Drawing.Point(115, 269);
        	this.downBtn.Name = "downBtn";
        	this.downBtn.Size = new System.Drawing.Size(62, 23);
        	this.downBtn.TabIndex = 10;
        	this.downBtn.Text = "Down";
        	this.downBtn.UseVisualStyleBackColor = true;
        	this.downBtn.Click += new System.EventHandler(this.downBtn_Click);
        	// 
        	// upBtn
        	// 
        	this.upBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        	this.upBtn.Location = new System.Drawing.Point(53, 269);
        	this.upBtn.Name = "upBtn";
        	this.upBtn.Size = new System.Drawing.Size(62, 23);
        	this.upBtn.TabIndex = 9;
        	this.upBtn.Text = "Up";
        	this.upBtn.UseVisualStyleBackColor = true;
        	this.upBtn.Click += new System.EventHandler(this.upBtn_Click);
        	// 
        	// removeBtn
        	// 
        	this.removeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        	this.removeBtn.Location = new System.Drawing.Point(28, 269);
        	this.removeBtn.Name = "removeBtn";
        	this.removeBtn.Size = new System.Drawing.Size(25, 23);
        	this.removeBtn.TabIndex = 8;
        	this.removeBtn.Text = "-";
        	this.removeBtn.UseVisualStyleBackColor = true;
        	this.removeBtn.Click += new System.EventHandler(this.removeBtn_Click);
        	// 
        	// addBtn
        	// 
        	this.addBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        	this.addBtn.Location = new System.Drawing.Point(3, 269);
        	this.addBtn.Name = "addBtn";
        	this.addBtn.Size = new System.Drawing.Size(25, 23);
        	this.addBtn.TabIndex = 4;
        	this.addBtn.Text = "+";
        	this.addBtn.UseVisualStyleBackColor = true;
        	this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
        	// 
        	// wdxextsGB
        	// 
        	this.wdxextsGB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        	            | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.wdxextsGB.Controls.Add(this.extensionsTB);
        	this.wdxextsGB.Location = new System.Drawing.Point(183, 57);
        	this.wdxextsGB.Name = "wdxextsGB";
        	this.wdxextsGB.Size = new System.Drawing.Size(355, 209);
        	this.wdxextsGB.TabIndex = 7;
        	this.wdxextsGB.TabStop = false;
        	this.wdxextsGB.Text = "Extensions (i.e. *.bmp *.jpg)";
        	// 
        	// extensionsTB
        	// 
        	this.extensionsTB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        	            | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.extensionsTB.Location = new System.Drawing.Point(6, 19);
        	this.extensionsTB.Multiline = true;
        	this.extensionsTB.Name = "extensionsTB";
        	this.extensionsTB.Size = new System.Drawing.Size(343, 184);
        	this.extensionsTB.TabIndex = 6;
        	// 
        	// pluginsLB
        	// 
        	this.pluginsLB.AllowDrop = true;
        	this.pluginsLB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        	            | System.Windows.Forms.AnchorStyles.Left)));
        	this.pluginsLB.FormattingEnabled = true;
        	this.pluginsLB.Location = new System.Drawing.Point(3, 3);
        	this.pluginsLB.Name = "pluginsLB";
        	this.pluginsLB.Size = new System.Drawing.Size(174, 264);
        	this.pluginsLB.TabIndex = 0;
        	this.pluginsLB.SelectedIndexChanged += new System.EventHandler(this.pluginsLB_SelectedIndexChanged);
        	this.pluginsLB.DragDrop += new System.Windows.Forms.DragEventHandler(this.pluginsLB_DragDrop);
        	this.pluginsLB.DragEnter += new System.Windows.Forms.DragEventHandler(this.Comparer_DragEnter);
        	// 
        	// tabPage4
        	// 
        	this.tabPage4.Controls.Add(this.downwlxBtn);
        	this.tabPage4.Controls.Add(this.upwlxBtn);
        	this.tabPage4.Controls.Add(this.removewlxBtn);
        	this.tabPage4.Controls.Add(this.addwlxBtn);
        	this.tabPage4.Controls.Add(this.wlxextsGB);
        	this.tabPage4.Controls.Add(this.wlxplugGB);
        	this.tabPage4.Controls.Add(this.wlxpluginsLB);
        	this.tabPage4.ImageIndex = 3;
        	this.tabPage4.Location = new System.Drawing.Point(4, 23);
        	this.tabPage4.Name = "tabPage4";
        	this.tabPage4.Size = new System.Drawing.Size(546, 298);
        	this.tabPage4.TabIndex = 5;
        	this.tabPage4.Text = "Plugins (WLX)";
        	this.tabPage4.UseVisualStyleBackColor = true;
        	// 
        	// downwlxBtn
        	// 
        	this.downwlxBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        	this.downwlxBtn.Location = new System.Drawing.Point(115, 269);
        	this.downwlxBtn.Name = "downwlxBtn";
        	this.downwlxBtn.Size = new System.Drawing.Size(62, 23);
        	this.downwlxBtn.TabIndex = 16;
        	this.downwlxBtn.Text = "Down";
        	this.downwlxBtn.UseVisualStyleBackColor = true;
        	this.downwlxBtn.Click += new System.EventHandler(this.downwlxBtn_Click);
        	// 
        	// upwlxBtn
        	// 
        	this.upwlxBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        	this.upwlxBtn.Location = new System.Drawing.Point(53, 269);
        	this.upwlxBtn.Name = "upwlxBtn";
        	this.upwlxBtn.Size = new System.Drawing.Size(62, 23);
        	this.upwlxBtn.TabIndex = 15;
        	this.upwlxBtn.Text = "Up";
        	this.upwlxBtn.UseVisualStyleBackColor = true;
        	this.upwlxBtn.Click += new System.EventHandler(this.upwlxBtn_Click);
        	// 
        	// removewlxBtn
        	// 
        	this.removewlxBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        	this.removewlxBtn.Location = new System.Drawing.Point(28, 269);
        	this.removewlxBtn.Name = "removewlxBtn";
        	this.removewlxBtn.Size = new System.Drawing.Size(25, 23);
        	this.removewlxBtn.TabIndex = 14;
        	this.removewlxBtn.Text = "-";
        	this.removewlxBtn.UseVisualStyleBackColor = true;
        	this.removewlxBtn.Click += new System.EventHandler(this.removewlxBtn_Click);
        	// 
        	// addwlxBtn
        	// 
        	this.addwlxBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        	this.addwlxBtn.Location = new System.Drawing.Point(3, 269);
        	this.addwlxBtn.Name = "addwlxBtn";
        	this.addwlxBtn.Size = new System.Drawing.Size(25, 23);
        	this.addwlxBtn.TabIndex = 13;
        	this.addwlxBtn.Text = "+";
        	this.addwlxBtn.UseVisualStyleBackColor = true;
        	this.addwlxBtn.Click += new System.EventHandler(this.addwlxBtn_Click);
        	// 
        	// wlxextsGB
        	// 
        	this.wlxextsGB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        	            | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.wlxextsGB.Controls.Add(this.wlxextensionsTB);
        	this.wlxextsGB.Location = new System.Drawing.Point(183, 57);
        	this.wlxextsGB.Name = "wlxextsGB";
        	this.wlxextsGB.Size = new System.Drawing.Size(355, 209);
        	this.wlxextsGB.TabIndex = 11;
        	this.wlxextsGB.TabStop = false;
        	this.wlxextsGB.Text = "Extensions (i.e. *.bmp *.jpg)";
        	// 
        	// wlxextensionsTB
        	// 
        	this.wlxextensionsTB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        	            | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.wlxextensionsTB.Location = new System.Drawing.Point(6, 19);
        	this.wlxextensionsTB.Multiline = true;
        	this.wlxextensionsTB.Name = "wlxextensionsTB";
        	this.wlxextensionsTB.Size = new System.Drawing.Size(343, 184);
        	this.wlxextensionsTB.TabIndex = 6;
        	// 
        	// wlxplugGB
        	// 
        	this.wlxplugGB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.wlxplugGB.Controls.Add(this.wlxpluginTB);
        	this.wlxplugGB.Controls.Add(this.wlxpluginBtn);
        	this.wlxplugGB.Location = new System.Drawing.Point(183, 3);
        	this.wlxplugGB.Name = "wlxplugGB";
        	this.wlxplugGB.Size = new System.Drawing.Size(355, 48);
        	this.wlxplugGB.TabIndex = 10;
        	this.wlxplugGB.TabStop = false;
        	this.wlxplugGB.Text = "Plugin";
        	// 
        	// wlxpluginTB
        	// 
        	this.wlxpluginTB.AllowDrop = true;
        	this.wlxpluginTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.wlxpluginTB.Location = new System.Drawing.Point(6, 20);
        	this.wlxpluginTB.Name = "wlxpluginTB";
        	this.wlxpluginTB.Size = new System.Drawing.Size(314, 20);
        	this.wlxpluginTB.TabIndex = 2;
        	this.wlxpluginTB.DragDrop += new System.Windows.Forms.DragEventHandler(this.wlxpluginTB_DragDrop);
        	this.wlxpluginTB.DragEnter += new System.Windows.Forms.DragEventHandler(this.Comparer_DragEnter);
        	// 
        	// wlxpluginBtn
        	// 
        	this.wlxpluginBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        	this.wlxpluginBtn.Location = new System.Drawing.Point(324, 18);
        	this.wlxpluginBtn.Name = "wlxpluginBtn";
        	this.wlxpluginBtn.Size = new System.Drawing.Size(25, 23);
        	this.wlxpluginBtn.TabIndex = 4;
        	this.wlxpluginBtn.Text = "...";
        	this.wlxpluginBtn.UseVisualStyleBackColor = true;
        	this.wlxpluginBtn.Click += new System.EventHandler(this.wlxpluginBtn_Click);
        	// 
        	// wlxpluginsLB
        	// 
        	this.wlxpluginsLB.AllowDrop = true;
        	this.wlxpluginsLB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        	            | System.Windows.Forms.AnchorStyles.Left)));
        	this.wlxpluginsLB.FormattingEnabled = true;
        	this.wlxpluginsLB.Location = new System.Drawing.Point(3, 3);
        	this.wlxpluginsLB.Name = "wlxpluginsLB";
        	this.wlxpluginsLB.Size = new System.Drawing.Size(174, 264);
        	this.wlxpluginsLB.TabIndex = 0;
        	this.wlxpluginsLB.SelectedIndexChanged += new System.EventHandler(this.wlxpluginsLB_SelectedIndexChanged);
        	this.wlxpluginsLB.DragDrop += new System.Windows.Forms.DragEventHandler(this.wlxpluginsLB_DragDrop);
        	this.wlxpluginsLB.DragEnter += new System.Windows.Forms.DragEventHandler(this.Comparer_DragEnter);
        	// 
        	// tabPage6
        	// 
        	this.tabPage6.Controls.Add(this.downcmpBtn);
        	this.tabPage6.Controls.Add(this.upcmpBtn);
        	this.tabPage6.Controls.Add(this.removecompBtn);
        	this.tabPage6.Controls.Add(this.addcompBtn);
        	this.tabPage6.Controls.Add(this.comparersLB);
        	this.tabPage6.Controls.Add(this.cmpextsGB);
        	this.tabPage6.Controls.Add(this.cmpexeGB);
        	this.tabPage6.ImageIndex = 1;
        	this.tabPage6.Location = new System.Drawing.Point(4, 23);
        	this.tabPage6.Name = "tabPage6";
        	this.tabPage6.Size = new System.Drawing.Size(546, 298);
        	this.tabPage6.TabIndex = 6;
        	this.tabPage6.Text = "Comparers";
        	this.tabPage6.UseVisualStyleBackColor = true;
        	// 
        	// downcmpBtn
        	// 
        	this.downcmpBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        	this.downcmpBtn.Location = new System.Drawing.Point(115, 269);
        	this.downcmpBtn.Name = "downcmpBtn";
        	this.downcmpBtn.Size = new System.Drawing.Size(62, 23);
        	this.downcmpBtn.TabIndex = 15;
        	this.downcmpBtn.Text = "Down";
        	this.downcmpBtn.UseVisualStyleBackColor = true;
        	this.downcmpBtn.Click += new System.EventHandler(this.downcompBtn_Click);
        	// 
        	// upcmpBtn
        	// 
        	this.upcmpBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        	this.upcmpBtn.Location = new System.Drawing.Point(53, 269);
        	this.upcmpBtn.Name = "upcmpBtn";
        	this.upcmpBtn.Size = new System.Drawing.Size(62, 23);
        	this.upcmpBtn.TabIndex = 14;
        	this.upcmpBtn.Text = "Up";
        	this.upcmpBtn.UseVisualStyleBackColor = true;
        	this.upcmpBtn.Click += new System.EventHandler(this.upcompBtn_Click);
        	// 
        	// removecompBtn
        	// 
        	this.removecompBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        	this.removecompBtn.Location = new System.Drawing.Point(28, 269);
        	this.removecompBtn.Name = "removecompBtn";
        	this.removecompBtn.Size = new System.Drawing.Size(25, 23);
        	this.removecompBtn.TabIndex = 13;
        	this.removecompBtn.Text = "-";
        	this.removecompBtn.UseVisualStyleBackColor = true;
        	this.removecompBtn.Click += new System.EventHandler(this.removecompBtn_Click);
        	// 
        	// addcompBtn
        	// 
        	this.addcompBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        	this.addcompBtn.Location = new System.Drawing.Point(3, 269);
        	this.addcompBtn.Name = "addcompBtn";
        	this.addcompBtn.Size = new System.Drawing.Size(25, 23);
        	this.addcompBtn.TabIndex = 12;
        	this.addcompBtn.Text = "+";
        	this.addcompBtn.UseVisualStyleBackColor = true;
        	this.addcompBtn.Click += new System.EventHandler(this.addcompBtn_Click);
        	// 
        	// comparersLB
        	// 
        	this.comparersLB.AllowDrop = true;
        	this.comparersLB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        	            | System.Windows.Forms.AnchorStyles.Left)));
        	this.comparersLB.FormattingEnabled = true;
        	this.comparersLB.Location = new System.Drawing.Point(3, 3);
        	this.comparersLB.Name = "comparersLB";
        	this.comparersLB.Size = new System.Drawing.Size(174, 264);
        	this.comparersLB.TabIndex = 11;
        	this.comparersLB.SelectedIndexChanged += new System.EventHandler(this.comparersLB_SelectedIndexChanged);
        	this.comparersLB.DragDrop += new System.Windows.Forms.DragEventHandler(this.comparersLB_DragDrop);
        	this.comparersLB.DragEnter += new System.Windows.Forms.DragEventHandler(this.Comparer_DragEnter);
        	// 
        	// cmpextsGB
        	// 
        	this.cmpextsGB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        	            | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.cmpextsGB.Controls.Add(this.compextensionsTB);
        	this.cmpextsGB.Location = new System.Drawing.Point(183, 117);
        	this.cmpextsGB.Name = "cmpextsGB";
        	this.cmpextsGB.Size = new System.Drawing.Size(355, 149);
        	this.cmpextsGB.TabIndex = 10;
        	this.cmpextsGB.TabStop = false;
        	this.cmpextsGB.Text = "Extensions (i.e. *.bmp *.jpg)";
        	// 
        	// compextensionsTB
        	// 
        	this.compextensionsTB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        	            | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.compextensionsTB.Location = new System.Drawing.Point(6, 19);
        	this.compextensionsTB.Multiline = true;
        	this.compextensionsTB.Name = "compextensionsTB";
        	this.compextensionsTB.Size = new System.Drawing.Size(343, 124);
        	this.compextensionsTB.TabIndex = 6;
        	// 
        	// cmpexeGB
        	// 
        	this.cmpexeGB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.cmpexeGB.Controls.Add(this.cmpparinfoLabel);
        	this.cmpexeGB.Controls.Add(this.paramTB);
        	this.cmpexeGB.Controls.Add(this.cmpparamsLabel);
        	this.cmpexeGB.Controls.Add(this.executableTB);
        	this.cmpexeGB.Controls.Add(this.executableBtn);
        	this.cmpexeGB.Location = new System.Drawing.Point(183, 3);
        	this.cmpexeGB.Name = "cmpexeGB";
        	this.cmpexeGB.Size = new System.Drawing.Size(355, 108);
        	this.cmpexeGB.TabIndex = 9;
        	this.cmpexeGB.TabStop = false;
        	this.cmpexeGB.Text = "Executable";
        	// 
        	// cmpparinfoLabel
        	// 
        	this.cmpparinfoLabel.AutoSize = true;
        	this.cmpparinfoLabel.Location = new System.Drawing.Point(10, 86);
        	this.cmpparinfoLabel.Name = "cmpparinfoLabel";
        	this.cmpparinfoLabel.Size = new System.Drawing.Size(266, 13);
        	this.cmpparinfoLabel.TabIndex = 11;
        	this.cmpparinfoLabel.Text = "(use %f1 as first file name and %f2 as second file name)";
        	// 
        	// paramTB
        	// 
        	this.paramTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.paramTB.Location = new System.Drawing.Point(6, 62);
        	this.paramTB.Name = "paramTB";
        	this.paramTB.Size = new System.Drawing.Size(343, 20);
        	this.paramTB.TabIndex = 10;
        	// 
        	// cmpparamsLabel
        	// 
        	this.cmpparamsLabel.AutoSize = true;
        	this.cmpparamsLabel.Location = new System.Drawing.Point(6, 45);
        	this.cmpparamsLabel.Name = "cmpparamsLabel";
        	this.cmpparamsLabel.Size = new System.Drawing.Size(63, 13);
        	this.cmpparamsLabel.TabIndex = 9;
        	this.cmpparamsLabel.Text = "Parameters:";
        	// 
        	// executableTB
        	// 
        	this.executableTB.AllowDrop = true;
        	this.executableTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.executableTB.Location = new System.Drawing.Point(6, 20);
        	this.executableTB.Name = "executableTB";
        	this.executableTB.Size = new System.Drawing.Size(314, 20);
        	this.executableTB.TabIndex = 5;
        	this.executableTB.DragDrop += new System.Windows.Forms.DragEventHandler(this.Comparer_DragDrop);
        	this.executableTB.DragEnter += new System.Windows.Forms.DragEventHandler(this.Comparer_DragEnter);
        	// 
        	// executableBtn
        	// 
        	this.executableBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        	this.executableBtn.Location = new System.Drawing.Point(324, 19);
        	this.executableBtn.Name = "executableBtn";
        	this.executableBtn.Size = new System.Drawing.Size(25, 23);
        	this.executableBtn.TabIndex = 6;
        	this.executableBtn.Text = "...";
        	this.executableBtn.UseVisualStyleBackColor = true;
        	this.executableBtn.Click += new System.EventHandler(this.executableBtn_Click);
        	// 
        	// tabPage5
        	// 
        	this.tabPage5.Controls.Add(this.datefrmtLLabel);
        	this.tabPage5.Controls.Add(this.runappCB);
        	this.tabPage5.Controls.Add(this.imageGB);
        	this.tabPage5.Controls.Add(this.csvGB);
        	this.tabPage5.Controls.Add(this.filesnamesGB);
        	this.tabPage5.ImageIndex = 7;
        	this.tabPage5.Location = new System.Drawing.Point(4, 23);
        	this.tabPage5.Name = "tabPage5";
        	this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
        	this.tabPage5.Size = new System.Drawing.Size(546, 298);
        	this.tabPage5.TabIndex = 7;
        	this.tabPage5.Text = "Export";
        	this.tabPage5.UseVisualStyleBackColor = true;
        	// 
        	// datefrmtLLabel
        	// 
        	this.datefrmtLLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        	this.datefrmtLLabel.AutoSize = true;
        	this.datefrmtLLabel.Location = new System.Drawing.Point(439, 279);
        	this.datefrmtLLabel.Name = "datefrmtLLabel";
        	this.datefrmtLLabel.Size = new System.Drawing.Size(99, 13);
        	this.datefrmtLLabel.TabIndex = 4;
        	this.datefrmtLLabel.TabStop = true;
        	this.datefrmtLLabel.Text = "Date formatting info";
        	this.datefrmtLLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        	this.datefrmtLLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.datefrmtLLabel_LinkClicked);
        	// 
        	// runappCB
        	// 
        	this.runappCB.AutoSize = true;
        	this.runappCB.Location = new System.Drawing.Point(10, 277);
        	this.runappCB.Name = "runappCB";
        	this.runappCB.Size = new System.Drawing.Size(158, 17);
        	this.runappCB.TabIndex = 3;
        	this.runappCB.Text = "Open output file after Export";
        	this.runappCB.UseVisualStyleBackColor = true;
        	// 
        	// imageGB
        	// 
        	this.imageGB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.imageGB.Controls.Add(this.imagecolourBtn);
        	this.imageGB.Controls.Add(this.imagecolourLabel);
        	this.imageGB.Controls.Add(this.imgcolourLabel);
        	this.imageGB.Controls.Add(this.imgwidthNUD);
        	this.imageGB.Controls.Add(this.widthimageLabel);
        	this.imageGB.Controls.Add(this.imagefontBtn);
        	this.imageGB.Controls.Add(this.imagefontLabel);
        	this.imageGB.Controls.Add(this.imgfontLabel);
        	this.imageGB.Controls.Add(this.imgheightNUD);
        	this.imageGB.Controls.Add(this.heightimageLabel);
        	this.imageGB.Controls.Add(this.showimageBtn);
        	this.imageGB.Controls.Add(this.doubleimageBtn);
        	this.imageGB.Controls.Add(this.doubleimageTB);
        	this.imageGB.Controls.Add(this.doubleimageLabel);
        	this.imageGB.Controls.Add(this.singleimageBtn);
        	this.imageGB.Controls.Add(this.singleimageTB);
        	this.imageGB.Controls.Add(this.singleimageLabel);
        	this.imageGB.Controls.Add(this.showimgheadCB);
        	this.imageGB.Location = new System.Drawing.Point(10, 134);
        	this.imageGB.Name = "imageGB";
        	this.imageGB.Size = new System.Drawing.Size(528, 138);
        	this.imageGB.TabIndex = 2;
        	this.imageGB.TabStop = false;
        	this.imageGB.Text = "Image";
        	// 
        	// imagecolourBtn
        	// 
        	this.imagecolourBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        	this.imagecolourBtn.Location = new System.Drawing.Point(447, 108);
        	this.imagecolourBtn.Name = "imagecolourBtn";
        	this.imagecolourBtn.Size = new System.Drawing.Size(79, 23);
        	this.imagecolourBtn.TabIndex = 19;
        	this.imagecolourBtn.Text = "Change";
        	this.imagecolourBtn.UseVisualStyleBackColor = true;
        	this.imagecolourBtn.Click += new System.EventHandler(this.imagecolourBtn_Click);
        	// 
        	// imagecolourLabel
        	// 
        	this.imagecolourLabel.Location = new System.Drawing.Point(247, 113);
        	this.imagecolourLabel.Name = "imagecolourLabel";
        	this.imagecolourLabel.Size = new System.Drawing.Size(195, 13);
        	this.imagecolourLabel.TabIndex = 18;
        	this.imagecolourLabel.Text = "colour";
        	// 
        	// imgcolourLabel
        	// 
        	this.imgcolourLabel.AutoSize = true;
        	this.imgcolourLabel.Location = new System.Drawing.Point(192, 113);
        	this.imgcolourLabel.Name = "imgcolourLabel";
        	this.imgcolourLabel.Size = new System.Drawing.Size(40, 13);
        	this.imgcolourLabel.TabIndex = 17;
        	this.imgcolourLabel.Text = "Colour:";
        	// 
        	// imgwidthNUD
        	// 
        	this.imgwidthNUD.Location = new System.Drawing.Point(124, 85);
        	this.imgwidthNUD.Maximum = new decimal(new int[] {
        	        2000,
        	        0,
        	        0,
        	        0});
        	this.imgwidthNUD.Name = "imgwidthNUD";
        	this.imgwidthNUD.Size = new System.Drawing.Size(62, 20);
        	this.imgwidthNUD.TabIndex = 16;
        	// 
        	// widthimageLabel
        	// 
        	this.widthimageLabel.AutoSize = true;
        	this.widthimageLabel.Location = new System.Drawing.Point(10, 89);
        	this.widthimageLabel.Name = "widthimageLabel";
        	this.widthimageLabel.Size = new System.Drawing.Size(38, 13);
        	this.widthimageLabel.TabIndex = 15;
        	this.widthimageLabel.Text = "Width:";
        	// 
        	// imagefontBtn
        	// 
        	this.imagefontBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        	this.imagefontBtn.Location = new System.Drawing.Point(447, 84);
        	this.imagefontBtn.Name = "imagefontBtn";
        	this.imagefontBtn.Size = new System.Drawing.Size(79, 23);
        	this.imagefontBtn.TabIndex = 14;
        	this.imagefontBtn.Text = "Change";
        	this.imagefontBtn.UseVisualStyleBackColor = true;
        	this.imagefontBtn.Click += new System.EventHandler(this.fontBtn_Click);
        	// 
        	// imagefontLabel
        	// 
        	this.imagefontLabel.Location = new System.Drawing.Point(247, 89);
        	this.imagefontLabel.Name = "imagefontLabel";
        	this.imagefontLabel.Size = new System.Drawing.Size(195, 13);
        	this.imagefontLabel.TabIndex = 13;
        	this.imagefontLabel.Text = "font";
        	// 
        	// imgfontLabel
        	// 
        	this.imgfontLabel.AutoSize = true;
        	this.imgfontLabel.Location = new System.Drawing.Point(192, 89);
        	this.imgfontLabel.Name = "imgfontLabel";
        	this.imgfontLabel.Size = new System.Drawing.Size(31, 13);
        	this.imgfontLabel.TabIndex = 12;
        	this.imgfontLabel.Text = "Font:";
        	// 
        	// imgheightNUD
        	// 
        	this.imgheightNUD.Location = new System.Drawing.Point(124, 109);
        	this.imgheightNUD.Maximum = new decimal(new int[] {
        	        500,
        	        0,
        	        0,
        	        0});
        	this.imgheightNUD.Name = "imgheightNUD";
        	this.imgheightNUD.Size = new System.Drawing.Size(62, 20);
        	this.imgheightNUD.TabIndex = 11;
        	// 
        	// heightimageLabel
        	// 
        	this.heightimageLabel.AutoSize = true;
        	this.heightimageLabel.Location = new System.Drawing.Point(10, 113);
        	this.heightimageLabel.Name = "heightimageLabel";
        	this.heightimageLabel.Size = new System.Drawing.Size(41, 13);
        	this.heightimageLabel.TabIndex = 10;
        	this.heightimageLabel.Text = "Height:";
        	// 
        	// showimageBtn
        	// 
        	this.showimageBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        	this.showimageBtn.Location = new System.Drawing.Point(447, 35);
        	this.showimageBtn.Name = "showimageBtn";
        	this.showimageBtn.Size = new System.Drawing.Size(79, 47);
        	this.showimageBtn.TabIndex = 7;
        	this.showimageBtn.Text = "Show";
        	this.showimageBtn.UseVisualStyleBackColor = true;
        	this.showimageBtn.Click += new System.EventHandler(this.showimageBtn_Click);
        	// 
        	// doubleimageBtn
        	// 
        	this.doubleimageBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        	this.doubleimageBtn.Location = new System.Drawing.Point(425, 59);
        	this.doubleimageBtn.Name = "doubleimageBtn";
        	this.doubleimageBtn.Size = new System.Drawing.Size(23, 23);
        	this.doubleimageBtn.TabIndex = 9;
        	this.doubleimageBtn.Text = "%";
        	this.doubleimageBtn.UseVisualStyleBackColor = true;
        	this.doubleimageBtn.Click += new System.EventHandler(this.nameBtn_Click);
        	// 
        	// doubleimageTB
        	// 
        	this.doubleimageTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.doubleimageTB.Location = new System.Drawing.Point(124, 60);
        	this.doubleimageTB.Name = "doubleimageTB";
        	this.doubleimageTB.Size = new System.Drawing.Size(300, 20);
        	this.doubleimageTB.TabIndex = 8;
        	this.doubleimageTB.Text = "output";
        	// 
        	// doubleimageLabel
        	// 
        	this.doubleimageLabel.AutoSize = true;
        	this.doubleimageLabel.Location = new System.Drawing.Point(10, 64);
        	this.doubleimageLabel.Name = "doubleimageLabel";
        	this.doubleimageLabel.Size = new System.Drawing.Size(94, 13);
        	this.doubleimageLabel.TabIndex = 7;
        	this.doubleimageLabel.Text = "Double files mode:";
        	// 
        	// singleimageBtn
        	// 
        	this.singleimageBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        	this.singleimageBtn.Location = new System.Drawing.Point(425, 35);
        	this.singleimageBtn.Name = "singleimageBtn";
        	this.singleimageBtn.Size = new System.Drawing.Size(23, 23);
        	this.singleimageBtn.TabIndex = 6;
        	this.singleimageBtn.Text = "%";
        	this.singleimageBtn.UseVisualStyleBackColor = true;
        	this.singleimageBtn.Click += new System.EventHandler(this.nameBtn_Click);
        	// 
        	// singleimageTB
        	// 
        	this.singleimageTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.singleimageTB.Location = new System.Drawing.Point(124, 36);
        	this.singleimageTB.Name = "singleimageTB";
        	this.singleimageTB.Size = new System.Drawing.Size(300, 20);
        	this.singleimageTB.TabIndex = 4;
        	this.singleimageTB.Text = "output";
        	// 
        	// singleimageLabel
        	// 
        	this.singleimageLabel.AutoSize = true;
        	this.singleimageLabel.Location = new System.Drawing.Point(10, 40);
        	this.singleimageLabel.Name = "singleimageLabel";
        	this.singleimageLabel.Size = new System.Drawing.Size(84, 13);
        	this.singleimageLabel.TabIndex = 3;
        	this.singleimageLabel.Text = "Single file mode:";
        	// 
        	// showimgheadCB
        	// 
        	this.showimgheadCB.AutoSize = true;
        	this.showimgheadCB.Location = new System.Drawing.Point(10, 20);
        	this.showimgheadCB.Name = "showimgheadCB";
        	this.showimgheadCB.Size = new System.Drawing.Size(135, 17);
        	this.showimgheadCB.TabIndex = 0;
        	this.showimgheadCB.Text = "Draw additional header";
        	this.showimgheadCB.UseVisualStyleBackColor = true;
        	this.showimgheadCB.Click += new System.EventHandler(this.showimgheadCB_Click);
        	// 
        	// csvGB
        	// 
        	this.csvGB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.csvGB.Controls.Add(this.separatorTB);
        	this.csvGB.Controls.Add(this.quotesCB);
        	this.csvGB.Controls.Add(this.separatorLabel);
        	this.csvGB.Location = new System.Drawing.Point(10, 87);
        	this.csvGB.Name = "csvGB";
        	this.csvGB.Size = new System.Drawing.Size(528, 43);
        	this.csvGB.TabIndex = 1;
        	this.csvGB.TabStop = false;
        	this.csvGB.Text = "CSV";
        	// 
        	// separatorTB
        	// 
        	this.separatorTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.separatorTB.Location = new System.Drawing.Point(124, 12);
        	this.separatorTB.Name = "separatorTB";
        	this.separatorTB.Size = new System.Drawing.Size(74, 20);
        	this.separatorTB.TabIndex = 4;
        	this.separatorTB.Text = ";";
        	// 
        	// quotesCB
        	// 
        	this.quotesCB.AutoSize = true;
        	this.quotesCB.Checked = true;
        	this.quotesCB.CheckState = System.Windows.Forms.CheckState.Checked;
        	this.quotesCB.Location = new System.Drawing.Point(273, 14);
        	this.quotesCB.Name = "quotesCB";
        	this.quotesCB.Size = new System.Drawing.Size(160, 17);
        	this.quotesCB.TabIndex = 2;
        	this.quotesCB.Text = "Surround text with quotes (\")";
        	this.quotesCB.UseVisualStyleBackColor = true;
        	// 
        	// separatorLabel
        	// 
        	this.separatorLabel.AutoSize = true;
        	this.separatorLabel.Location = new System.Drawing.Point(10, 16);
        	this.separatorLabel.Name = "separatorLabel";
        	this.separatorLabel.Size = new System.Drawing.Size(56, 13);
        	this.separatorLabel.TabIndex = 1;
        	this.separatorLabel.Text = "Separator:";
        	// 
        	// filesnamesGB
        	// 
        	this.filesnamesGB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.filesnamesGB.Controls.Add(this.shownameBtn);
        	this.filesnamesGB.Controls.Add(this.singlenameBtn);
        	this.filesnamesGB.Controls.Add(this.doublenameBtn);
        	this.filesnamesGB.Controls.Add(this.doublenameTB);
        	this.filesnamesGB.Controls.Add(this.singlenameTB);
        	this.filesnamesGB.Controls.Add(this.doubleLabel);
        	this.filesnamesGB.Controls.Add(this.singleLabel);
        	this.filesnamesGB.Location = new System.Drawing.Point(10, 8);
        	this.filesnamesGB.Name = "filesnamesGB";
        	this.filesnamesGB.Size = new System.Drawing.Size(528, 73);
        	this.filesnamesGB.TabIndex = 0;
        	this.filesnamesGB.TabStop = false;
        	this.filesnamesGB.Text = "Default files names (without extensions)";
        	// 
        	// shownameBtn
        	// 
        	this.shownameBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        	this.shownameBtn.Location = new System.Drawing.Point(447, 15);
        	this.shownameBtn.Name = "shownameBtn";
        	this.shownameBtn.Size = new System.Drawing.Size(79, 46);
        	this.shownameBtn.TabIndex = 6;
        	this.shownameBtn.Text = "Show";
        	this.shownameBtn.UseVisualStyleBackColor = true;
        	this.shownameBtn.Click += new System.EventHandler(this.shownameBtn_Click);
        	// 
        	// singlenameBtn
        	// 
        	this.singlenameBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        	this.singlenameBtn.Location = new System.Drawing.Point(425, 15);
        	this.singlenameBtn.Name = "singlenameBtn";
        	this.singlenameBtn.Size = new System.Drawing.Size(23, 23);
        	this.singlenameBtn.TabIndex = 5;
        	this.singlenameBtn.Text = "%";
        	this.singlenameBtn.UseVisualStyleBackColor = true;
        	this.singlenameBtn.Click += new System.EventHandler(this.nameBtn_Click);
        	// 
        	// doublenameBtn
        	// 
        	this.doublenameBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        	this.doublenameBtn.Location = new System.Drawing.Point(425, 38);
        	this.doublenameBtn.Name = "doublenameBtn";
        	this.doublenameBtn.Size = new System.Drawing.Size(23, 23);
        	this.doublenameBtn.TabIndex = 4;
        	this.doublenameBtn.Text = "%";
        	this.doublenameBtn.UseVisualStyleBackColor = true;
        	this.doublenameBtn.Click += new System.EventHandler(this.nameBtn_Click);
        	// 
        	// doublenameTB
        	// 
        	this.doublenameTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.doublenameTB.Location = new System.Drawing.Point(124, 39);
        	this.doublenameTB.Name = "doublenameTB";
        	this.doublenameTB.Size = new System.Drawing.Size(300, 20);
        	this.doublenameTB.TabIndex = 3;
        	this.doublenameTB.Text = "output";
        	// 
        	// singlenameTB
        	// 
        	this.singlenameTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.singlenameTB.Location = new System.Drawing.Point(124, 16);
        	this.singlenameTB.Name = "singlenameTB";
        	this.singlenameTB.Size = new System.Drawing.Size(300, 20);
        	this.singlenameTB.TabIndex = 2;
        	this.singlenameTB.Text = "output";
        	// 
        	// doubleLabel
        	// 
        	this.doubleLabel.AutoSize = true;
        	this.doubleLabel.Location = new System.Drawing.Point(10, 43);
        	this.doubleLabel.Name = "doubleLabel";
        	this.doubleLabel.Size = new System.Drawing.Size(94, 13);
        	this.doubleLabel.TabIndex = 1;
        	this.doubleLabel.Text = "Double files mode:";
        	// 
        	// singleLabel
        	// 
        	this.singleLabel.AutoSize = true;
        	this.singleLabel.Location = new System.Drawing.Point(10, 20);
        	this.singleLabel.Name = "singleLabel";
        	this.singleLabel.Size = new System.Drawing.Size(84, 13);
        	this.singleLabel.TabIndex = 0;
        	this.singleLabel.Text = "Single file mode:";
        	// 
        	// tabPage3
        	// 
        	this.tabPage3.Controls.Add(this.infoRTB);
        	this.tabPage3.ImageIndex = 6;
        	this.tabPage3.Location = new System.Drawing.Point(4, 23);
        	this.tabPage3.Name = "tabPage3";
        	this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
        	this.tabPage3.Size = new System.Drawing.Size(546, 298);
        	this.tabPage3.TabIndex = 2;
        	this.tabPage3.Text = "Info";
        	this.tabPage3.UseVisualStyleBackColor = true;
        	// 
        	// infoRTB
        	// 
        	this.infoRTB.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.infoRTB.Location = new System.Drawing.Point(3, 3);
        	this.infoRTB.Name = "infoRTB";
        	this.infoRTB.Size = new System.Drawing.Size(540, 292);
        	this.infoRTB.TabIndex = 0;
        	this.infoRTB.Text = resources.GetString("infoRTB.Text");
        	// 
        	// iconsIL
        	// 
        	this.iconsIL.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconsIL.ImageStream")));
        	this.iconsIL.TransparentColor = System.Drawing.Color.Transparent;
        	this.iconsIL.Images.SetKeyName(0, "comparer.ico");
        	this.iconsIL.Images.SetKeyName(1, "comparers.ico");
        	this.iconsIL.Images.SetKeyName(2, "options.ico");
        	this.iconsIL.Images.SetKeyName(3, "thumbs.ico");
        	this.iconsIL.Images.SetKeyName(4, "content.ico");
        	this.iconsIL.Images.SetKeyName(5, "general.ico");
        	this.iconsIL.Images.SetKeyName(6, "info.ico");
        	this.iconsIL.Images.SetKeyName(7, "export.ico");
        	// 
        	// panel1
        	// 
        	this.panel1.Controls.Add(this.tabControl1);
        	this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
        	this.panel1.Location = new System.Drawing.Point(0, 0);
        	this.panel1.Name = "panel1";
        	this.panel1.Size = new System.Drawing.Size(554, 325);
        	this.panel1.TabIndex = 1;
        	// 
        	// cancelBtn
        	// 
        	this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        	this.cancelBtn.Location = new System.Drawing.Point(467, 7);
        	this.cancelBtn.Name = "cancelBtn";
        	this.cancelBtn.Size = new System.Drawing.Size(75, 23);
        	this.cancelBtn.TabIndex = 2;
        	this.cancelBtn.Text = "Cancel";
        	this.cancelBtn.UseVisualStyleBackColor = true;
        	this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
        	// 
        	// okBtn
        	// 
        	this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        	this.okBtn.Location = new System.Drawing.Point(385, 7);
        	this.okBtn.Name = "okBtn";
        	this.okBtn.Size = new System.Drawing.Size(75, 23);
        	this.okBtn.TabIndex = 3;
        	this.okBtn.Text = "OK";
        	this.okBtn.UseVisualStyleBackColor = true;
        	this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
        	// 
        	// panel2
        	// 
        	this.panel2.Controls.Add(this.cancelBtn);
        	this.panel2.Controls.Add(this.okBtn);
        	this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
        	this.panel2.Location = new System.Drawing.Point(0, 331);
        	this.panel2.Name = "panel2";
        	this.panel2.Size = new System.Drawing.Size(554, 42);
        	this.panel2.TabIndex = 5;
        	// 
        	// openFD
        	// 
        	this.openFD.AddExtension = false;
        	this.openFD.FileName = "*.exe";
        	this.openFD.Filter = "Executables|*.exe";
        	// 
        	// textBox1
        	// 
        	this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.textBox1.Location = new System.Drawing.Point(75, 61);
        	this.textBox1.Name = "textBox1";
        	this.textBox1.Size = new System.Drawing.Size(232, 20);
        	this.textBox1.TabIndex = 10;
        	// 
        	// label5
        	// 
        	this.label5.AutoSize = true;
        	this.label5.Location = new System.Drawing.Point(6, 64);
        	this.label5.Name = "label5";
        	this.label5.Size = new System.Drawing.Size(63, 13);
        	this.label5.TabIndex = 9;
        	this.label5.Text = "Parameters:";
        	// 
        	// textBox2
        	// 
        	this.textBox2.AllowDrop = true;
        	this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.textBox2.Location = new System.Drawing.Point(6, 32);
        	this.textBox2.Name = "textBox2";
        	this.textBox2.Size = new System.Drawing.Size(272, 20);
        	this.textBox2.TabIndex = 5;
        	// 
        	// button1
        	// 
        	this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        	this.button1.Location = new System.Drawing.Point(282, 30);
        	this.button1.Name = "button1";
        	this.button1.Size = new System.Drawing.Size(25, 23);
        	this.button1.TabIndex = 6;
        	this.button1.Text = "...";
        	this.button1.UseVisualStyleBackColor = true;
        	// 
        	// label6
        	// 
        	this.label6.AutoSize = true;
        	this.label6.Location = new System.Drawing.Point(3, 16);
        	this.label6.Name = "label6";
        	this.label6.Size = new System.Drawing.Size(63, 13);
        	this.label6.TabIndex = 8;
        	this.label6.Text = "Executable:";
        	// 
        	// errorProvider1
        	// 
        	this.errorProvider1.ContainerControl = this;
        	// 
        	// openFB
        	// 
        	this.openFB.Description = "Choose default plugins folder";
        	// 
        	// SettingsForm
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.ClientSize = new System.Drawing.Size(554, 373);
        	this.Controls.Add(this.panel2);
        	this.Controls.Add(this.panel1);
        	this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        	this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        	this.MaximizeBox = false;
        	this.MinimizeBox = false;
        	this.Name = "SettingsForm";
        	this.ShowInTaskbar = false;
        	this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        	this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        	this.Text = "Options";
        	this.Load += new System.EventHandler(this.SettingsForm_Load);
        	this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.General_KeyPress);
        	this.Resize += new System.EventHandler(this.SettingsForm_Resize);
        	this.tabControl1.ResumeLayout(false);
        	this.tabPage1.ResumeLayout(false);
        	this.langGB.ResumeLayout(false);
        	this.langGB.PerformLayout();
        	this.visibilityGB.ResumeLayout(false);
        	this.visibilityGB.PerformLayout();
        	this.genplugGB.ResumeLayout(false);
        	this.genplugGB.PerformLayout();
        	this.thumbGB.ResumeLayout(false);
        	this.thumbGB.PerformLayout();
        	((System.ComponentModel.ISupportInitialize)(this.heightNUD)).EndInit();
        	this.appGB.ResumeLayout(false);
        	this.appGB.PerformLayout();
        	this.tabPage2.ResumeLayout(false);
        	this.wdxplugGB.ResumeLayout(false);
        	this.wdxplugGB.PerformLayout();
        	this.wdxextsGB.ResumeLayout(false);
        	this.wdxextsGB.PerformLayout();
        	this.tabPage4.ResumeLayout(false);
        	this.wlxextsGB.ResumeLayout(false);
        	this.wlxextsGB.PerformLayout();
        	this.wlxplugGB.ResumeLayout(false);
        	this.wlxplugGB.PerformLayout();
        	this.tabPage6.ResumeLayout(false);
        	this.cmpextsGB.ResumeLayout(false);
        	this.cmpextsGB.PerformLayout();
        	this.cmpexeGB.ResumeLayout(false);
        	this.cmpexeGB.PerformLayout();
        	this.tabPage5.ResumeLayout(false);
        	this.tabPage5.PerformLayout();
        	this.imageGB.ResumeLayout(false);
        	this.imageGB.PerformLayout();
        	((System.ComponentModel.ISupportInitialize)(this.imgwidthNUD)).EndInit();
        	((System.ComponentModel.ISupportInitialize)(this.imgheightNUD)).EndInit();
        	this.csvGB.ResumeLayout(false);
        	this.csvGB.PerformLayout();
        	this.filesnamesGB.ResumeLayout(false);
        	this.filesnamesGB.PerformLayout();
        	this.tabPage3.ResumeLayout(false);
        	this.panel1.ResumeLayout(false);
        	this.panel2.ResumeLayout(false);
        	((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
        	this.ResumeLayout(false);
        }

        /// <summary>
        /// Konstruktor. Inicjalizuje wszystko co trzeba.
        /// </summary>
        public SettingsForm(string inifile)
        {
            // Must run first, because every following line and every event handler assumes the
            // designer controls exist.
            InitializeComponent();
            // The path is only stored here. The backup copy is made later, in SettingsForm_Load.
            _inifile = inifile;
            // -1 is the "no owner" value. The range test in each SelectedIndexChanged handler
            // rejects it, so nothing is written back until an item has been shown.
            wdxind = -1;
            wlxind = -1;
            compind = -1;
            // Starts cleared, so the first selection change on any list is handled normally.
            edmode = false;
        }

        /// <summary>
        /// Zmiana wielkopci formularza
        /// </summary>
        private void SettingsForm_Resize(object sender, EventArgs e)
        {
            // The top panel gets what the bottom button panel leaves, minus a fixed 20 pixels.
            // Height is the outer window height, so Height 400 with a 42-pixel panel2 gives panel1
            // 400 - 42 - 20 = 338.
            panel1.Height = this.Height - panel2.Height - 20;
        }

        /// <summary>
        /// Po otwarciu formularza pobieramy ustawienia
        /// </summary>
        private void SettingsForm_Load(object sender, EventArgs e)
        {
            // Working values: str for path conversion, and tc and fs for parsing the stored font
            // style near the end of the method.
            string str;
            TypeConverter tc;
            FontStyle fs;

            // Back up the settings file before anything is edited. Cancel moves this copy back
            // over the file, and OK deletes it, so the file on disk only changes for good when OK
            // is pressed.
            if ( File.Exists( _inifile ) == true )
            {
                // File.Copy without an overwrite flag throws if the target exists, so an old
                // backup has to be deleted first.
                if ( File.Exists( _inifile + ".bak" ) == true )
                {
                    File.Delete( _inifile + ".bak" );
                }
                File.Copy( _inifile, _inifile + ".bak" );
            }

            //Inicjalizacja obiektu obslugującego plik ini
            sc = new SettingsClass(_inifile);

            // Start with empty plugin lists so the Read calls below fill fresh collections. The
            // lists are not appended to anything a caller passed in.
            sc.plugins = new List<Plug>();
            sc.wlxplugins = new List<WLXPlug>();

            //Wczytanie ustawien
            sc.ReadGeneral();

            //Rozmiar okna
            sizeCB.Checked = sc.remembersize;
            //Zamykanie aplikacji po odpaleniu porownania
            closecmpCB.Checked = sc.closecmp;
            //Odpalanie w trybie always-on-top
            ontopCB.Checked = sc.alwaystop;
            //Widocznosc pustych nodow
            showemptyCB.Checked = sc.showempty;
            showdifferentCB.Checked = sc.showdifferent;
            //Podglądy obrazków
            showthumbsCB.Checked = sc.showthumbs;
            // The thumbnail sub-options follow the "show thumbnails" box. The same rule is kept in
            // showthumbsCB_Click.
            heightLabel.Enabled = showthumbsCB.Checked;
            showiconsCB.Enabled = showthumbsCB.Checked;
            showiconsCB.Checked = sc.showicons;
            heightNUD.Enabled = showthumbsCB.Checked;
            // NumericUpDown throws if the stored height is outside 0..1000, the range set in the
            // designer.
            heightNUD.Value = sc.thumbsheight;
            //Stick mode
            stickmodeCB.Checked = sc.stickmode;
            //Wordwrap
            wordwrapCB.Checked = sc.wordwrap;

            //Domyslny katalog dla wtyczek
            str = sc.plugsdir;
            // The stored folder is shown in display form through ExePathToAppPath. okBtn_Click and
            // defplugpathBtn_Click turn it back with AppPathToExe before using it.
            str = sc.ExePathToAppPath( str );
            defplugpathTB.Text = str;

            //Export
            singlenameTB.Text = sc.outsname;
            // The file-name patterns are shown as stored. OK passes them through
            // NamesForm.ReplaceInvalidChars before saving them again.
            doublenameTB.Text = sc.outdname;
            quotesCB.Checked = sc.surquotes;
            // The separator may be any text. An empty box becomes ";" only when OK is pressed.
            separatorTB.Text = sc.sepchar;

            //Export->obrazek
            showimgheadCB.Checked = sc.imgshowhead;
            // Every header control is enabled only while the header box is checked.
            // showimgheadCB_Click repeats this list, so the two must stay in step.
            singleimageLabel.Enabled = showimgheadCB.Checked;
            doubleimageLabel.Enabled = showimgheadCB.Checked;
            singleimageTB.Enabled = showimgheadCB.Checked;
            doubleimageTB.Enabled = showimgheadCB.Checked;
            singleimageBtn.Enabled = showimgheadCB.Checked;
            doubleimageBtn.Enabled = showimgheadCB.Checked;
            showimageBtn.Enabled = showimgheadCB.Checked;
            heightimageLabel.Enabled = showimgheadCB.Checked;
            imgheightNUD.Enabled = showimgheadCB.Checked;
            widthimageLabel.Enabled = showimgheadCB.Checked;
            imgwidthNUD.Enabled = showimgheadCB.Checked;
            imgfontLabel.Enabled = showimgheadCB.Checked;
            imagefontLabel.Enabled = showimgheadCB.Checked;
            imagefontBtn.Enabled = showimgheadCB.Checked;
            imgcolourLabel.Enabled = showimgheadCB.Checked;
            imagecolourLabel.Enabled = showimgheadCB.Checked;
            imagecolourBtn.Enabled = showimgheadCB.Checked;

            // The header templates may hold tokens that mi_Click appends, such as %fs or
            // %df(yyyMMdd), and they are shown exactly as stored.
            singleimageTB.Text = sc.imgshead;
            doubleimageTB.Text = sc.imgdhead;
            // The stored values must fit the designer ranges: height 0..500 and width 0..2000. A
            // value outside them throws here.
            imgheightNUD.Value = sc.imgheadheight;
            imgwidthNUD.Value = sc.imgheadwidth;
            // This label only shows the stored values joined by commas, for example a font name,
            // "Bold" and 10. The Font object itself is built near the end of this method.
            imagefontLabel.Text = sc.imgfontname + ", " +
                sc.imgfontstyle + ", " + sc.imgfontsize;
            // The colour dialog also holds the current header colour. The label below,
            // showimageBtn_Click and okBtn_Click all read imgcolourCD.Color.
            imgcolourCD.Color = sc.imgcolour;
            // Example: a stored colour with red 255, green 128 and blue 0 shows "RGB ( 255, 128, 0
            // )".
            imagecolourLabel.Text = "RGB ( " + imgcolourCD.Color.R.ToString() +
                ", " + imgcolourCD.Color.G.ToString() + ", " + imgcolourCD.Color.B.ToString() + " )";
            // The text is drawn in the colour itself as a sample. imagecolourBtn_Click repeats
            // these two lines after a new pick.
            imagecolourLabel.ForeColor = imgcolourCD.Color;

            //Otwieranie wyeksportowanego pliku po zapisie
            runappCB.Checked = sc.runassapp;

            // The lists are read only after the general section, and the list boxes are filled
            // from sc right after.
            sc.ReadAllPlugins();
            // WLX entries go into the list created above. RefreshWLXList then copies them into
            // wlxpluginsLB.
            sc.ReadAllWLXPlugins();
            // The comparers are read into sc.comparers, which RefreshCompList copies into
            // comparersLB.
            sc.ReadAllComparers();

            // RefreshList and the others select item 0, which fires SelectedIndexChanged. The
            // stored indexes are still -1 then, so nothing gets written back into an item.
            RefreshList(0);
            RefreshWLXList(0);
            RefreshCompList(0);
            // These run after the lists are filled, so each tab's edit controls are enabled only
            // when its list has items.
            RefreshWDXTab();
            RefreshWLXTab();
            RefreshCompTab();

            //Zamiana tekstu stylu czcionki na FontStyle przez TypeConverter
            tc = System.ComponentModel.TypeDescriptor.GetConverter( typeof( FontStyle ) );
            // The style is stored as text, for example "Bold, Italic", and parsed back into flags
            // here. An unknown word throws and aborts the load.
            fs = (FontStyle)tc.ConvertFromString( sc.imgfontstyle );
            // The font dialog starts with this font, and both the image preview and OK read it
            // back. FontFamily throws for a family name that is not installed, which also aborts
            // the load.
            imagefontFontD.Font = new Font( new FontFamily( sc.imgfontname ), sc.imgfontsize, fs );

            // Translate the captions before the language list is built. FillLangsCombo then only
            // sets the combo selection.
            SetFormLang();

            // Must run before FillLangsCombo, which walks _langs.
            CheckLangs();
            FillLangsCombo( sc.langfile );
        }

        /// <summary>
        /// Przywracanie ustawień z backu
        /// </summary>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            // Put the backup made on load back in place, so nothing changed since then survives.
            // With no backup, the current file is left as is.
            if ( File.Exists( _inifile + ".bak" ) == true )
            {
                // File.Move does not overwrite an existing target, so the current file is deleted
                // first.
                File.Delete( _inifile );
                File.Move( _inifile + ".bak", _inifile );
            }

            // Nothing in sc is saved here. The form closes with whatever the restored file holds.
            this.Close();
        }

        /// <summary>
        /// Przywracanie domyślnych wartości wysokości i szerokości obowiązujące przy następnym uruchomieniu
        /// </summary>
        private void defaultBtn_Click(object sender, EventArgs e)
        {
            // This only raises a flag. After OK the main window takes it over, and it takes effect
            // when the window saves its size on closing.
            sc.resetsize = true;
        }

        /// <summary>
        /// Zmiana indeksu na liscie - WDX
        /// </summary>
        private void pluginsLB_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str;

            // When the selection moves, the text boxes still hold the edits for the item selected
            // before (wdxind), so they are written back into it. Remove and move operations set
            // edmode so this write-back is skipped once. Without that, the boxes would overwrite
            // whatever item now sits at the old index.
            if ( edmode == false )
            {
                // The range test also covers a remembered item that is gone. For example, wdxind 3
                // in a list now holding 3 items fails the test.
                if ( ( wdxind >= 0 ) && ( wdxind < pluginsLB.Items.Count ) )
                {
                    ((Plug)pluginsLB.Items[ wdxind ])._path = pluginTB.Text;
                    ((Plug)pluginsLB.Items[ wdxind ])._exts = extensionsTB.Text;
                }
            }
            else
            {
                // The skipped write-back is used up here, so the next selection change writes back
                // normally.
                edmode = false;
            }

            // The index is -1 after the list is cleared or emptied. The boxes then keep their
            // text.
            if ( pluginsLB.SelectedIndex >= 0 )
            {
                // An item whose path is the placeholder "\<TEMPORARY>" shows empty boxes instead
                // of its path.
                if ( ((Plug)pluginsLB.Items[ pluginsLB.SelectedIndex ])._path.Equals( "\\<TEMPORARY>") == false )
                {
                    str = ((Plug)pluginsLB.Items[ pluginsLB.SelectedIndex ])._path;
                    // The stored path is turned into its display form for the text box.
                    // pluginBtn_Click does the reverse before using it as a folder.
                    str = sc.PluginsToPlugPath( str );
                    // Every place that shows a plugin or comparer path uses this pair in this
                    // order: PluginsToPlugPath, then ExePathToAppPath.
                    str = sc.ExePathToAppPath( str );
                    pluginTB.Text = str;
                    // Extensions are shown as stored, with no conversion.
                    extensionsTB.Text = ((Plug)pluginsLB.Items[ pluginsLB.SelectedIndex ])._exts;
                }
                else
                {
                    pluginTB.Text = "";
                    extensionsTB.Text = "";
                }
            }
            // Remember the selection so the next change knows which item the boxes belong to.
            wdxind = pluginsLB.SelectedIndex;
        }

        /// <summary>
        /// Okno wyboru kolejnej wtyczki
        /// </summary>
        private void pluginBtn_Click(object sender, EventArgs e)
        {
            string path;
            FileInfo fi;
            string ex, pth, tempf;

            // The title and filter label come from the language file, while the pattern stays
            // "*.wdx". A label "WDX plugins" gives the filter "WDX plugins|*.wdx".
            openFD.Title = sc.GetLangText("WDXPluginDlgTitle");
            openFD.Filter = sc.GetLangText("WDXPluginDlgType") + "|*.wdx";
            openFD.FileName = "*.wdx";
            // Fixed start location, replaced just below when the current plugin has a path.
            openFD.InitialDirectory = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
            // Start the dialog in the current plugin's folder only if the box and the selection
            // both hold something.
            if ( pluginTB.Text.Equals("") == false && pluginsLB.SelectedIndex >= 0 )
            {
                // The stored path goes back through PlugPathToPlugins and AppPathToExe, the
                // reverse of the display pair, to get a real file path whose folder the dialog can
                // open.
                path = ((Plug)pluginsLB.Items[pluginsLB.SelectedIndex])._path;
                path = sc.PlugPathToPlugins( path );
                path = sc.AppPathToExe( path );
                openFD.InitialDirectory = Path.GetDirectoryName( path );
            }

            // Cancelling the dialog leaves the item and the boxes unchanged.
            if ( openFD.ShowDialog() == DialogResult.OK )
            {
                try
                {
                    fi = new FileInfo( openFD.FileName );
                    // Case-insensitive test, so ".wdx", ".WDX" and ".Wdx" all pass. Any other
                    // extension is ignored without a message.
                    if ( fi.Extension.ToUpper().Equals(".WDX") == true )
                    {
                        // A selected item is needed from here on. With none, SelectedIndex is -1,
                        // the indexer throws, and the catch below drops the pick without notice.
                        ex = ((Plug)pluginsLB.Items[ pluginsLB.SelectedIndex ])._exts;
                        // The picked file is stored in display form, the same form the selection
                        // handler would produce.
                        pth = fi.FullName;
                        pth = sc.PluginsToPlugPath( pth );
                        pth = sc.ExePathToAppPath( pth );
                        tempf = ((Plug)pluginsLB.Items[ pluginsLB.SelectedIndex ])._fields;

                        ((Plug)pluginsLB.Items[ pluginsLB.SelectedIndex ])._path = pth;
                        ((Plug)pluginsLB.Items[ pluginsLB.SelectedIndex ]).ValName();
                        // The extensions stay those of the item. Picking a new file does not
                        // re-read them from the plugin.
                        pluginTB.Text = pth;
                        extensionsTB.Text = ex;
                        // Rebuild the list so the ListBox shows the item's new text.
                        ReloadWDXList();
                    }
                }
                catch ( Exception )
                {
                }
            }
        }

        /// <summary>
        /// Odswiezenie listy wtyczek WDX
        /// </summary>
        private void ReloadWDXList()
        {
            // Snapshot of the current items, taken before Clear empties the control.
            List<Plug> p = new List<Plug>();
            // Saved before Clear so the same position can be selected again. The item count does
            // not change, so the index stays valid.
            int ind = pluginsLB.SelectedIndex;

            for ( int i = 0; i < pluginsLB.Items.Count; i++ )
            {
                p.Add( (Plug)pluginsLB.Items[ i ] );
            }

            pluginsLB.Items.Clear();

            for ( int i = 0; i < p.Count; i++ )
            {
                // Each item is re-added as a new Plug copy. Changing an object in place does not
                // redraw its entry, but adding a new one does.
                pluginsLB.Items.Add( new Plug( p[ i ]._path, p[ i ]._exts, p[ i ]._fields ) );
            }

            // Restore the selection. This fires SelectedIndexChanged, which writes the boxes just
            // filled back into the same item.
            pluginsLB.SelectedIndex = ind;
        }

        /// <summary>
        /// Okno wyboru nowej aplikacji porównującej
        /// </summary>
        private void executableBtn_Click(object sender, EventArgs e)
        {
            string path;
            FileInfo fi;
            string ex, p, pth;

            // The same dialog object serves every picker. Title, filter, file name and start
            // folder are reset on each use, so nothing from the previous pick carries over.
            openFD.Title = sc.GetLangText("ExecutableDlgTitle");
            openFD.Filter = sc.GetLangText("ExecutableDlgType") + "|*.exe";
            openFD.FileName = "*.exe";
            openFD.InitialDirectory = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
            // The folder of the current executable is used only when the box is not empty and a
            // comparer is selected.
            if ( executableTB.Text.Equals("") == false && comparersLB.SelectedIndex >= 0 )
            {
                // The comparer path goes through the same plugin-path conversions as a plugin
                // path.
                path = ((Comparer)comparersLB.Items[comparersLB.SelectedIndex])._path;
                path = sc.PlugPathToPlugins( path );
                path = sc.AppPathToExe( path );
                openFD.InitialDirectory = Path.GetDirectoryName( path );
            }

            if ( openFD.ShowDialog() == DialogResult.OK )
            {
                fi = new FileInfo( openFD.FileName );
                try
                {
                    // Any other extension is ignored without a message. An empty list makes the
                    // indexer below throw, and the catch swallows it.
                    if ( fi.Extension.ToUpper().Equals(".EXE") == true ) 
                    {
                        ex = ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ])._exts;
                        // Parameters and extensions are kept from the item, and only the path
                        // changes.
                        p = ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ])._param;
                        pth = fi.FullName;
                        pth = sc.PluginsToPlugPath( pth );
                        pth = sc.ExePathToAppPath( pth );
                        ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ])._path = pth;
                        ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ]).ValName();
                        executableTB.Text = pth;
                        compextensionsTB.Text = ex;
                        paramTB.Text = p;
                        // Rebuilds the list so the ListBox redraws the renamed entry in the same
                        // position.
                        ReloadCompList();
                    }
                }
                catch ( Exception )
                {
                }
            }
        }
        
        /// <summary>
        /// Odswiezenie listy komparatorow
        /// </summary>
        private void ReloadCompList()
        {
            // Mirror of ReloadWDXList for comparers: snapshot, clear, re-add new Comparer copies,
            // then restore the selection.
            List<Comparer> p = new List<Comparer>();
            int ind = comparersLB.SelectedIndex;

            for ( int i = 0; i < comparersLB.Items.Count; i++ )
            {
                p.Add( (Comparer)comparersLB.Items[ i ] );
            }

            comparersLB.Items.Clear();

            for ( int i = 0; i < p.Count; i++ )
            {
                // Path, extensions and parameters are carried over. The new object is what makes
                // the ListBox draw the changed text.
                comparersLB.Items.Add( new Comparer( p[ i ]._path, p[ i ]._exts, p[ i ]._param ) );
            }

            // Setting the index from -1 fires comparersLB_SelectedIndexChanged, which reloads the
            // boxes from the restored item.
            comparersLB.SelectedIndex = ind;
        }

        /// <summary>
        /// Dodaje nową wtyczkę WDX
        /// </summary>
        private void addBtn_Click(object sender, EventArgs e)
        {
            FileInfo fi;
            string ext, f = null;
            // Same dialog setup as in pluginBtn_Click. Here the picked file becomes a new item
            // instead of replacing the selected one.
            openFD.Title = sc.GetLangText("WDXPluginDlgTitle");
            openFD.Filter = sc.GetLangText("WDXPluginDlgType") + "|*.wdx";
            openFD.FileName = "*.wdx";
            openFD.InitialDirectory = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";

            if ( openFD.ShowDialog() == DialogResult.OK )
            {
                try
                {
                    fi = new FileInfo( openFD.FileName );
                    if ( fi.Extension.ToUpper().Equals(".WDX") == true )
                    {
                        // The plugin is loaded here to ask which extensions it supports.
                        // GetWDXExtensions returns "???" if that fails.
                        ext = GetWDXExtensions( openFD.FileName );
                        f = fi.FullName;

                        // A plugin that reports nothing gets "*.*", so it applies to every file.
                        if ( (ext.Equals("") == true) || (ext.Length == 0) )
                        {
                            ext = "*.*";
                        }
                        // The item keeps the full path as picked. Converting it to the display
                        // form happens later, when the item is shown. "*" as the field list means
                        // all fields.
                        pluginsLB.Items.Add( new Plug( fi.FullName, ext, "*" ) );
                        // Selecting the new last item fires pluginsLB_SelectedIndexChanged. It
                        // first writes the boxes into the item selected before, then shows the new
                        // one in display form.
                        pluginsLB.SelectedIndex = pluginsLB.Items.Count - 1;
                    }
                }
                catch ( Exception )
                {
                }
                // Runs even when the add failed, so the tab's enabled state always matches the
                // list count.
                RefreshWDXTab();
            }
        }

        /// <summary>
        /// Usuwa wtyczkę
        /// </summary>
        private void removeBtn_Click(object sender, EventArgs e)
        {
            // Captured before RemoveAt, since removing the selected item can change SelectedIndex.
            int ind = pluginsLB.SelectedIndex;
            // Suppress the write-back in SelectedIndexChanged, because the index it remembers no
            // longer points to the same item.
            edmode = true;

            if ( pluginsLB.SelectedIndex >= 0 )
            {
                pluginsLB.Items.RemoveAt( pluginsLB.SelectedIndex );
            }

            if ( pluginsLB.Items.Count > 0 )
            {
                // Removing the first item keeps the selection on the new first item.
                if ( ind == 0 )
                {
                    pluginsLB.SelectedIndex = 0;
                }
                else
                {
                    // Keep the selection at the same position, or on the new last item. Example:
                    // with 3 items, removing index 2 leaves 2 items, so index 1 is selected.
                    if (ind >= pluginsLB.Items.Count)
                    {
                        pluginsLB.SelectedIndex = pluginsLB.Items.Count - 1;
                    }
                    else
                    {
                        // Otherwise the item that slid into the removed slot is selected. Removing
                        // index 1 of 4 selects the former index 2, which is now at 1.
                        pluginsLB.SelectedIndex = ind;
                    }
                }
            }
            else
            {
                // Clear the boxes when the list is empty, so OK has no stale text to assign.
                pluginTB.Text = "";
                extensionsTB.Text = "";
            }
            // Disables the edit controls once the list becomes empty.
            RefreshWDXTab();
        }

        /// <summary>
        /// Przesuwanie pluginu w górę na liście
        /// </summary>
        private void upBtn_Click(object sender, EventArgs e)
        {
            Plug p;
            // The swap replaces list entries and changes the selection. edmode stops the boxes
            // from being written into the item that moved into the old slot.
            int ind = pluginsLB.SelectedIndex;

            // Index 0 cannot move up. -1 (no selection) also fails this test.
            if ( ind > 0 )
            {
                edmode = true;
                // Swap through a temporary. With A, B, C and C (index 2) selected: p = B, slot 1
                // gets C, slot 2 gets B, and index 1 is selected, so C stays selected.
                p = (Plug)pluginsLB.Items[ pluginsLB.SelectedIndex - 1 ];
                pluginsLB.Items[ pluginsLB.SelectedIndex - 1 ] = pluginsLB.Items[ pluginsLB.SelectedIndex ];
                pluginsLB.Items[ pluginsLB.SelectedIndex ] = p;
                pluginsLB.SelectedIndex = ind - 1;
            }
        }

        /// <summary>
        /// Poristracaj plugin blizej konca listy
        /// </summary>
        private void downBtn_Click(object sender, EventArgs e)
        {
            Plug p;
            int ind = pluginsLB.SelectedIndex;
            
            // The last item cannot move down. With no selection, -1 passes this test, so moving
            // needs a selection.
            if ( ind < pluginsLB.Items.Count - 1 )
            {
                edmode = true;
                // With A, B, C and A selected: p = B, slot 1 gets A, slot 0 gets B, and index 1 is
                // selected, so A stays selected.
                p = (Plug)pluginsLB.Items[ pluginsLB.SelectedIndex + 1 ];
                pluginsLB.Items[ pluginsLB.SelectedIndex + 1 ] = pluginsLB.Items[ pluginsLB.SelectedIndex ];
                pluginsLB.Items[ pluginsLB.SelectedIndex ] = p;
                pluginsLB.SelectedIndex = ind + 1;
            }
        }

        /// <summary>
        /// Odswiezanie listy WDX
        /// </summary>
        private void RefreshList( int sel )
        {
            pluginsLB.Items.Clear();

            // An empty list leaves the controls as they are. RefreshWDXTab disables them
            // separately.
            if ( sc.plugins.Count > 0 )
            {
                for ( int i = 0; i < sc.plugins.Count; i++ )
                {
                    // The same objects are added, not copies, so edits made through the ListBox
                    // also change the entries of sc.plugins.
                    pluginsLB.Items.Add( (Plug)sc.plugins[ i ] );
                }
                // sel must be a valid index, otherwise the ListBox throws. Callers pass 0 only
                // when the list has items.
                pluginsLB.SelectedIndex = sel;
                // The edit controls are switched on here but never off. Only RefreshWDXTab
                // disables them for an empty list.
                pluginBtn.Enabled = true;
                pluginTB.Enabled = true;
                extensionsTB.Enabled = true;
            }
        }

        /// <summary>
        /// Odswiezanie listy WLX
        /// </summary>
        private void RefreshWLXList( int sel )
        {
            // Same as RefreshList, for the WLX list and its controls.
            wlxpluginsLB.Items.Clear();

            if ( sc.wlxplugins.Count > 0 )
            {
                for ( int i = 0; i < sc.wlxplugins.Count; i++ )
                {
                    wlxpluginsLB.Items.Add( (WLXPlug)sc.wlxplugins[ i ] );
                }
                wlxpluginsLB.SelectedIndex = sel;
                wlxpluginBtn.Enabled = true;
                wlxpluginTB.Enabled = true;
                wlxextensionsTB.Enabled = true;
            }
        }

        /// <summary>
        /// Odswiezanie listy Comparerow
        /// </summary>
        private void RefreshCompList( int sel )
        {
            comparersLB.Items.Clear();

            if ( sc.comparers.Count > 0 )
            {
                for ( int i = 0; i < sc.comparers.Count; i++ )
                {
                    comparersLB.Items.Add( (Comparer)sc.comparers[ i ] );
                }
                // Unlike the two plugin lists, the comparer edit controls are not enabled here.
                // RefreshCompTab handles them.
                comparersLB.SelectedIndex = sel;
            }
        }

        /// <summary>
        /// Sprawdzanie czy jest możliwość drag & drop
        /// </summary>
        private void Comparer_DragEnter(object sender, DragEventArgs e)
        {
            // Only accept drags that carry files. Everything else keeps the default "none" effect,
            // so the drop is refused.
            if ( e.Data.GetDataPresent( DataFormats.FileDrop, false ) == true )
            {
                // All effects are offered because the drop handlers only read the file names.
                e.Effect = DragDropEffects.All;
            }
        }

        /// <summary>
        /// Drag & drop dla listy Comparerów
        /// </summary>
        private void Comparer_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is used to replace the selected comparer's executable.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            FileInfo fi = new FileInfo( files[0] );
            string ex, p, pth;

            try
            {
                // Case-insensitive test. A dropped file that is not an .exe changes nothing.
                if ( fi.Extension.ToUpper().Equals( ".EXE" ) == true ) 
                {
                    // Needs a selected comparer. Without one, the indexer throws and the catch
                    // drops the file without notice.
                    ex = ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ])._exts;
                    p = ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ])._param;
                    pth = fi.FullName;
                    // Stored in display form, matching what the selection handler shows.
                    pth = sc.PluginsToPlugPath( pth );
                    pth = sc.ExePathToAppPath( pth );
                    ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ])._path = pth;
                    ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ]).ValName();
                    executableTB.Text = pth;
                    compextensionsTB.Text = ex;
                    paramTB.Text = p;
                    // Rebuild the list so the new name is shown, keeping the selection.
                    ReloadCompList();
                }
            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// Drag & drop dla listy wtyczek WDX
        /// </summary>
        private void Plugin_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file replaces the selected plugin's path. Any others are
            // ignored.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

            try 
            {
                // Built inside the try, so any failure from here on, including having no plugin
                // selected, ends the drop without a message.
                FileInfo fi = new FileInfo( files[0] );

                if ( fi.Extension.ToUpper().Equals( ".WDX" ) == true )
                {
                    string ex, pth, tempf;
                    ex = ((Plug)pluginsLB.Items[ pluginsLB.SelectedIndex ])._exts;
                    pth = fi.FullName;
                    pth = sc.PluginsToPlugPath( pth );
                    pth = sc.ExePathToAppPath( pth );
                    tempf = ((Plug)pluginsLB.Items[ pluginsLB.SelectedIndex ])._fields;
                    ((Plug)pluginsLB.Items[ pluginsLB.SelectedIndex ])._path = pth;
                    ((Plug)pluginsLB.Items[ pluginsLB.SelectedIndex ]).ValName();
                    pluginTB.Text = pth;
                    extensionsTB.Text = ex;
                    // The item keeps its extensions and field list. Only its path and shown name
                    // change.
                    ReloadWDXList();
                }
            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// Zapis ustawień
        /// </summary>
        private void okBtn_Click(object sender, EventArgs e)
        {
            // Debug.WriteLine calls are compiled only when DEBUG is defined, so release builds
            // leave out these trace lines.
            Debug.WriteLine( "Settings - OK click" );
            
            Debug.WriteLine( "Assigning currently selected WDX" );
            //Odpalanie funkcji: dodanie aktualnego i przepisanie na sc.plugins
            if ( pluginsLB.SelectedIndex >= 0 )
            {
                ((Plug)pluginsLB.Items[ pluginsLB.SelectedIndex ])._path = pluginTB.Text;
                ((Plug)pluginsLB.Items[ pluginsLB.SelectedIndex ]).ValName();
                ((Plug)pluginsLB.Items[ pluginsLB.SelectedIndex ])._exts = extensionsTB.Text;
            }

            // Build a fresh list of copies from the ListBox, so its order and contents become the
            // saved order.
            sc.plugins = new List<Plug>();
            Debug.WriteLine( "Start iterating list control - WDX" );
            // Each item is copied with its path, extensions and field list. The copies, not the
            // ListBox objects, become sc.plugins, in list order.
            for ( int i = 0; i < pluginsLB.Items.Count; i++ )
            {
                string path = ((Plug)pluginsLB.Items[ i ])._path;
                string exts = ((Plug)pluginsLB.Items[ i ])._exts;
                string fields = ((Plug)pluginsLB.Items[ i ])._fields;
                sc.plugins.Add( new Plug( path, exts, fields ) );
            }
            Debug.WriteLine( "End iterating list control - WDX" );

            Debug.WriteLine( "Assigning currently selected WLX" );
            // Same update for the WLX item currently selected.
            if ( wlxpluginsLB.SelectedIndex >= 0 )
            {
                ((WLXPlug)wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex ])._path = wlxpluginTB.Text;
                ((WLXPlug)wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex ]).ValName();
                ((WLXPlug)wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex ])._exts = wlxextensionsTB.Text;
            }

            // WLX items carry only a path and extensions, and are copied in list order.
            sc.wlxplugins = new List<WLXPlug>();
            Debug.WriteLine( "Start iterating list control - WLX" );
            for ( int i = 0; i < wlxpluginsLB.Items.Count; i++ )
            {
                string path = ((WLXPlug)wlxpluginsLB.Items[ i ])._path;
                string exts = ((WLXPlug)wlxpluginsLB.Items[ i ])._exts;
                sc.wlxplugins.Add( new WLXPlug( path, exts ) );
            }
            Debug.WriteLine( "End iterating list control - WLX" );

            Debug.WriteLine( "Assigning currently selected - Comparers" );
            //Odpalanie funkcji: dodanie aktualnego i przepisanie na sc.comparers
            if ( comparersLB.SelectedIndex >= 0 )
            {
                ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ])._path = executableTB.Text;
                ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ]).ValName();
                ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ])._param = paramTB.Text;
                ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ])._exts = compextensionsTB.Text;
            }

            // Comparers are copied with path, extensions and parameters, in the order the list
            // shows.
            sc.comparers = new List<Comparer>();
            Debug.WriteLine( "Start iterating list control - Comparers" );
            for ( int i = 0; i < comparersLB.Items.Count; i++ )
            {
                string path = ((Comparer)comparersLB.Items[ i ])._path;
                string exts = ((Comparer)comparersLB.Items[ i ])._exts;
                string prm = ((Comparer)comparersLB.Items[ i ])._param;
                sc.comparers.Add( new Comparer( path, exts, prm ) );
            }
            Debug.WriteLine( "End iterating list control - Comparers" );

            Debug.WriteLine( "Start saving general options" );
            //Czas na pozostałe ustawianai 
            sc.showempty = showemptyCB.Checked;
            sc.showdifferent = showdifferentCB.Checked;
            sc.remembersize = sizeCB.Checked;
            //Podglądy obrazków
            sc.showthumbs = showthumbsCB.Checked;
            // NumericUpDown.Value is a decimal. The cast loses nothing because the control has no
            // decimal places.
            sc.thumbsheight = (int)heightNUD.Value;
            sc.showicons = showiconsCB.Checked;

            //Customowy katalog dla wtyczek
            string str = defplugpathTB.Text;
            // The box shows the path in display form. It is turned back into an executable-based
            // path before it is stored.
            str = sc.AppPathToExe( str );
            sc.plugsdir = str;

            //Stick mode
            sc.stickmode = stickmodeCB.Checked;
            //wordwrap
            sc.wordwrap = wordwrapCB.Checked;

            //Export
            //Nazwy wyjsciowych plików - (filtr na nazwy plików)
            sc.outsname = NamesForm.ReplaceInvalidChars( singlenameTB.Text );
            // Both patterns pass through NamesForm.ReplaceInvalidChars before being stored, so the
            // saved text can differ from what the boxes showed.
            sc.outdname = NamesForm.ReplaceInvalidChars( doublenameTB.Text );
            sc.surquotes = quotesCB.Checked;

            // An empty separator would run the CSV columns together, so ";" is used instead.
            if ( separatorTB.Text.Equals("") )
            {
                sc.sepchar = ";";
            }
            else
            {
                sc.sepchar = separatorTB.Text;
            }
            Debug.WriteLine( "End saving general options" );

            Debug.WriteLine( "Start saving image options" );
            //export->obrazek
            sc.imgshowhead = showimgheadCB.Checked;
            // When the header is off, the stored header settings are left unchanged, so they come
            // back when it is turned on again.
            if ( showimgheadCB.Checked == true )
            {
                // Exact casts within the designer ranges: height 0..500 and width 0..2000.
                sc.imgheadheight = (int)imgheightNUD.Value;
                sc.imgheadwidth = (int)imgwidthNUD.Value;
                
                sc.imgfontname = imagefontFontD.Font.Name;
                // The size is cut down to a whole number. For example, 9.75 pt is saved as 9.
                sc.imgfontsize = (int)imagefontFontD.Font.Size;
                // Stored as the enum's text, for example "Bold, Italic". SettingsForm_Load parses
                // that back with a TypeConverter.
                sc.imgfontstyle = imagefontFontD.Font.Style.ToString();

                sc.imgshead = singleimageTB.Text;
                sc.imgdhead = doubleimageTB.Text;
                // The dialog holds either the last accepted pick or the value loaded at start.
                sc.imgcolour = imgcolourCD.Color;
            }

            //Po wyeksportowaniu otwieranie pliku
            sc.runassapp = runappCB.Checked;
            Debug.WriteLine( "End saving general options" );

            Debug.WriteLine( "Start saving language options" );
            // With no LangElem selected, the language file stays as it was.
            if ( langCB.SelectedItem is LangElem )
            {
                sc.langfile = ((LangElem)langCB.SelectedItem)._file;
            }

            //Saving
            sc.SaveGeneral();
            Debug.WriteLine( "All general options - SAVED to ini" );

            Debug.WriteLine( "Start saving plugins" );
            // General options are saved first, then the WDX and WLX plugin lists and the
            // comparers, each from the lists built above.
            sc.SavePlugins();
            sc.SaveWLXPlugins();
            Debug.WriteLine( "End saving plugins" );

            Debug.WriteLine( "Start saving comparers" );
            sc.SaveComparers();
            Debug.WriteLine( "End saving plugins" );

            // The changes are now saved, so the backup is dropped and a later Cancel has nothing
            // to restore.
            if ( File.Exists( _inifile + ".bak" ) == true )
            {
                File.Delete( _inifile + ".bak" );
            }

            // Subscribers are notified only after everything has been written and the backup
            // removed.
            Debug.WriteLine( "Start refreshing Form2" );
            //Odswiezenie Form2
            OnRefreshForm();
            Debug.WriteLine( "End refreshing Form2" );

            Debug.WriteLine( "End of OK click - closing now" );

            // Closing here leaves the ini file as just saved. Only Cancel and Escape restore a
            // backup.
            Close();
        }

        /// <summary>
        /// Zmiana ustawienia 'Zamykaj aplikację po odpaleniu porównania'
        /// </summary>
        private void closecmpCB_CheckStateChanged(object sender, EventArgs e)
        {
            // Written to sc at once, not on OK. It reaches the file only if OK later calls
            // SaveGeneral.
            if ( closecmpCB.Checked == true )
            {
                sc.closecmp = true;
            }
            else
            {
                sc.closecmp = false;
            }
        }

        /// <summary>
        /// Zmiana ustawienia 'Okno zawsze na wierzchu'
        /// </summary>
        private void ontopCB_CheckStateChanged(object sender, EventArgs e)
        {
            // Written to sc at once, like the close-after-compare option.
            if ( ontopCB.Checked == true )
            {
                sc.alwaystop = true;
            }
            else
            {
                sc.alwaystop = false;
            }
        }

        /// <summary>
        /// Drag & drop dla listy wtyczek
        /// </summary>
        private void pluginsLB_DragDrop(object sender, DragEventArgs e)
        {
            // All dropped paths are walked, and files without a .wdx extension are skipped.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            FileInfo fi;
            string ext;
            // Each dropped file with a .wdx extension is added and selected in turn, so the last
            // one added ends up selected.
            foreach ( string file in files )
            {
                fi = new FileInfo( file );
                if ( fi.Extension.ToUpper().Equals( ".WDX" ) == true )
                {
                    ext = GetWDXExtensions( file );
                    // The dropped path is stored as given, with "*" as the field list. A plugin
                    // that fails to load is still added, with "???" as its extensions.
                    pluginsLB.Items.Add( new Plug( file, ext, "*" ) );
                    pluginsLB.SelectedIndex = pluginsLB.Items.Count - 1;
                    // The plugin's own extension string goes into the box without the "*.*"
                    // fallback that addBtn applies.
                    extensionsTB.Text = ext;
                }
            }
            // Enables the edit controls once at least one plugin is listed.
            RefreshWDXTab();
        }

        /// <summary>
        /// Wyrzucenie rozszerzen z pluginu
        /// </summary>
        public string GetWDXExtensions( string filename )
        {
            // Starts as "*", so a plugin that gives no detect string still matches everything.
            string ext = "*";
            // Declared outside the try so the catch can free a proxy created before the failure.
            PluginProxy pp = null;
            char nul;

            try 
            {
                //Okreslanie dopuszczalnych rozszerzeń - tworzenie tymczasowej listy wtyczki
                pp = new PluginProxy();
                // On a new proxy given only this file name, the calls run in this order: Load,
                // InitializePlugins, GetFields(0) and GetDetect(0). Index 0 is used for both
                // queries.
                pp.Load();
                pp.InitializePlugins( filename );
                pp.GetFields( 0 );

                //Ustawianie rozszerzeń
                ext = pp.GetDetect( 0 );
                // Turn the detect string into a wildcard list. Example: (EXT="BMP")|(EXT="JPG")
                // becomes (*.BMP)|(*.JPG), then *.BMP|*.JPG, then "*.BMP *.JPG". Extensions of 2
                // to 6 characters are matched, and brackets holding 4 to 8 characters are removed.
                ext = Regex.Replace( ext, "EXT=\"(.{2,6})\"", "*.$1", RegexOptions.IgnoreCase );
                // Other text stays. A detect string holding EXT="ABCDEFG" in brackets keeps it:
                // the 7-character extension fails the first pattern, and the 13 characters inside
                // the brackets exceed 8.
                ext = Regex.Replace( ext, "[(](.{4,8})[)]", "$1", RegexOptions.IgnoreCase );
                ext = ext.Replace( "|", " " );
                // Collapses runs of spaces left where | stood next to spaces.
                ext = Regex.Replace( ext, "([ ]{2,})", " ", RegexOptions.IgnoreCase );

                // Freed right after the detect string is read. The string checks below need no
                // plugin.
                pp.Free();

                nul = '\0';
                if ( ext.Contains( nul.ToString() ) )
                {
                    // A string that starts with NUL counts as empty and becomes a single space. A
                    // NUL found later in the string is left in place.
                    if ( ext[ 0 ] == '\0' )
                    {
                        ext = " ";
                    }
                }
            }
            catch ( Exception )
            {
                // "???" marks a plugin that could not be loaded. scanBtn_Click skips plugins with
                // this marker.
                ext = "???";
                if ( pp != null )
                {
                    pp.Free();
                }
            }

            // Fall back to "*" if the cleaned string ended up empty.
            if ( ext.Length == 0 )
            {
                // A detect string that reduces to nothing returns "*". "???" and " " are returned
                // as they are.
                ext = "*";
            }

            return ext;
        }

        /// <summary>
        /// Zmiana indeksu na liscie - WLX
        /// </summary>
        private void wlxpluginsLB_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str;
            // Same write-back rule as the WDX list. The edits in the boxes belong to the item at
            // wlxind.
            if ( edmode == false )
            {
                // The range test rejects -1 and indexes past the end after a removal.
                if ( ( wlxind >= 0 ) && ( wlxind < wlxpluginsLB.Items.Count ) )
                {
                    ((WLXPlug)wlxpluginsLB.Items[ wlxind ])._path = wlxpluginTB.Text;
                    ((WLXPlug)wlxpluginsLB.Items[ wlxind ])._exts = wlxextensionsTB.Text;
                }
            }
            else
            {
                edmode = false;
            }

            // With no selection, the boxes keep their text.
            if ( wlxpluginsLB.SelectedIndex >= 0 )
            {
                // The "\<TEMPORARY>" placeholder shows empty boxes, as in the WDX list.
                if ( ((WLXPlug)wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex ])._path.Equals( "\\<TEMPORARY>" ) == false )
                {
                    str = ((WLXPlug)wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex ])._path;
                    str = sc.PluginsToPlugPath( str );
                    // Same display conversion pair as for WDX paths. Extensions are shown as
                    // stored.
                    str = sc.ExePathToAppPath( str );
                    wlxpluginTB.Text = str;
                    wlxextensionsTB.Text = ((WLXPlug)wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex ])._exts;
                }
                else
                {
                    wlxpluginTB.Text = "";
                    wlxextensionsTB.Text = "";
                }
            }

            // Records the item the boxes now belong to, for the next write-back.
            wlxind = wlxpluginsLB.SelectedIndex;
        }

        /// <summary>
        /// Drag & drop dla listy wtyczek - WLX
        /// </summary>
        private void wlxpluginsLB_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            FileInfo fi;
            string ext;
            foreach ( string file in files )
            {
                fi = new FileInfo( file );
                if ( fi.Extension.ToUpper().Equals( ".WLX" ) == true )
                {
                    // The dropped path and the returned string are stored without the "*.*"
                    // fallback, so "" or "???" can end up as the extensions.
                    ext = GetWLXExtensions( file );
                    wlxpluginsLB.Items.Add( new WLXPlug( file, ext ) );
                    wlxpluginsLB.SelectedIndex = wlxpluginsLB.Items.Count - 1;
                    wlxextensionsTB.Text = ext;
                }
            }
            // Enables the WLX edit controls once the list has items.
            RefreshWLXTab();
        }

        /// <summary>
        /// Wyrzucenie rozszerzen z pluginu WLX
        /// </summary>
        public string GetWLXExtensions( string filename )
        {
            // Unlike GetWDXExtensions, this starts empty and has no "*" fallback. Callers turn ""
            // into "*.*" themselves.
            string ext = "";
            WLXPlugin wp = null;
            char nul;
            try 
            {
                // Created inside the try. The catch frees it only if construction got this far.
                wp = new WLXPlugin();
                // The plugin is loaded by path only to read its detect string, then freed.
                wp.Load( filename );
                // GetDetect takes no index here, unlike the WDX proxy.
                ext = wp.GetDetect();
                // Same clean-up as for WDX. Example: (EXT="TXT")|(EXT="LOG") becomes "*.TXT
                // *.LOG".
                ext = Regex.Replace( ext, "EXT=\"(.{2,6})\"", "*.$1", RegexOptions.IgnoreCase );
                ext = Regex.Replace( ext, "[(](.{4,8})[)]", "$1", RegexOptions.IgnoreCase );
                ext = ext.Replace( "|", " " );
                ext = Regex.Replace( ext, "([ ]{2,})", " ", RegexOptions.IgnoreCase );

                // Freed before the string checks, which need no plugin.
                wp.Free();

                nul = '\0';
                if ( ext.Contains( nul.ToString() ) )
                {
                    if ( ext[ 0 ] == '\0' )
                    {
                        // A string that starts with NUL counts as empty, so the caller's "*.*"
                        // fallback applies.
                        ext = "";
                    }
                }
            }
            catch ( Exception )
            {
                // "???" marks a load failure. Scanning skips plugins that return it.
                ext = "???";
                if ( wp != null )
                {
                    wp.Free();
                }
            }

            // Callers treat "" as "all files" and "???" as a plugin that failed to load.
            return ext;
        }

        /// <summary>
        /// Drag & drop dla listy wtyczek WLX
        /// </summary>
        private void wlxpluginTB_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

            try 
            {
                // Only the first dropped file is looked at.
                FileInfo fi = new FileInfo( files[0] );

                if ( fi.Extension.ToUpper().Equals( ".WLX" ) == true )
                {
                    string ex, pth;
                    // Needs a selected WLX item. Without one, the indexer throws and the catch
                    // ignores the drop.
                    ex = ((WLXPlug)wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex ])._exts;
                    pth = fi.FullName;
                    pth = sc.PluginsToPlugPath( pth );
                    pth = sc.ExePathToAppPath( pth );
                    ((WLXPlug)wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex ])._path = pth;
                    ((WLXPlug)wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex ]).ValName();
                    wlxpluginTB.Text = pth;
                    wlxextensionsTB.Text = ex;
                    // The rebuild redraws the new name, and the item keeps its extensions.
                    ReloadWLXList();
                }
            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// Okno wyboru kolejnej wtyczki - WLX
        /// </summary>
        private void wlxpluginBtn_Click(object sender, EventArgs e)
        {
            string path;
            FileInfo fi;
            string ex, pth;

            // Dialog reset for WLX plugins. The flow matches pluginBtn_Click.
            openFD.Title = sc.GetLangText("WLXPluginDlgTitle");
            openFD.Filter = sc.GetLangText("WLXPluginDlgType") + "|*.wlx";
            openFD.FileName = "*.wlx";
            openFD.InitialDirectory = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
            // Start the dialog in the current plugin's folder only when there is a path and a
            // selection.
            if ( wlxpluginTB.Text.Equals( "" ) == false && wlxpluginsLB.SelectedIndex >= 0 )
            {
                path = ((WLXPlug)wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex ])._path;
                // The stored path is turned back into a real file path, whose folder becomes the
                // start folder.
                path = sc.PlugPathToPlugins( path );
                path = sc.AppPathToExe( path );
                openFD.InitialDirectory = Path.GetDirectoryName( path );
            }

            if ( openFD.ShowDialog() == DialogResult.OK )
            {
                fi = new FileInfo( openFD.FileName );
                try
                {
                    if ( fi.Extension.ToUpper().Equals( ".WLX" ) == true )
                    {
                        // As in pluginBtn_Click, this needs a selection, and errors are swallowed.
                        ex = ((WLXPlug)wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex ])._exts;
                        pth = fi.FullName;
                        pth = sc.PluginsToPlugPath( pth );
                        pth = sc.ExePathToAppPath( pth );

                        ((WLXPlug)wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex ])._path = pth;
                        ((WLXPlug)wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex ]).ValName();
                        // The extension box keeps the item's value. The new file's detect string
                        // is not read.
                        wlxpluginTB.Text = pth;
                        wlxextensionsTB.Text = ex;
                        ReloadWLXList();
                    }
                }
                catch ( Exception )
                {
                }
            }
        }

        /// <summary>
        /// Odswiezenie listy wtyczek WLX
        /// </summary>
        private void ReloadWLXList()
        {
            List<WLXPlug> p = new List<WLXPlug>();
            // Mirror of ReloadWDXList for WLX items: position saved, items copied, control cleared
            // and refilled.
            int ind = wlxpluginsLB.SelectedIndex;

            for ( int i = 0; i < wlxpluginsLB.Items.Count; i++ )
            {
                p.Add( (WLXPlug)wlxpluginsLB.Items[ i ] );
            }

            wlxpluginsLB.Items.Clear();

            for ( int i = 0; i < p.Count; i++ )
            {
                // Re-added as new copies, so the ListBox redraws the changed name.
                wlxpluginsLB.Items.Add( new WLXPlug( p[ i ]._path, p[ i ]._exts ) );
            }

            // Restoring the selection writes the freshly set boxes back into the same item.
            wlxpluginsLB.SelectedIndex = ind;
        }

        /// <summary>
        /// Dodaje nową wtyczkę WLX
        /// </summary>
        private void addwlxBtn_Click(object sender, EventArgs e)
        {
            FileInfo fi;
            string ext, f;
            openFD.Title = sc.GetLangText("WLXPluginDlgTitle");
            openFD.Filter = sc.GetLangText("WLXPluginDlgType") + "|*.wlx";
            openFD.FileName = "*.wlx";
            openFD.InitialDirectory = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";

            if ( openFD.ShowDialog() == DialogResult.OK )
            {
                try
                {
                    fi = new FileInfo( openFD.FileName );
                    if ( fi.Extension.ToUpper().Equals( ".WLX" ) == true )
                    {
                        // An empty result becomes "*.*" below. "???" from a failed load is kept,
                        // and the plugin is still added.
                        ext = GetWLXExtensions( openFD.FileName );
                        f = fi.FullName;
                        // The converted path in f is not used. The item stores fi.FullName.
                        f = sc.PluginsToPlugPath( f );
                        f = sc.ExePathToAppPath( f );

                        // A plugin with no detect string, or one starting with NUL, applies to all
                        // files.
                        if ( ( ext.Equals("") == true ) || ( ext.Length == 0 ) )
                        {
                            ext = "*.*";
                        }
                        // Stores the full path as picked. The selection handler shows it in
                        // display form.
                        wlxpluginsLB.Items.Add( new WLXPlug( fi.FullName, ext ) );
                        wlxpluginsLB.SelectedIndex = wlxpluginsLB.Items.Count - 1;
                    }
                }
                catch ( Exception )
                {
                }
                // Runs whether or not an item was added, keeping the edit controls in step with
                // the list count.
                RefreshWLXTab();
            }
        }

        /// <summary>
        /// Usuwa wtyczkę - WLX
        /// </summary>
        private void removewlxBtn_Click(object sender, EventArgs e)
        {
            // Captured before RemoveAt, which can change the selection.
            int ind = wlxpluginsLB.SelectedIndex;
            // Skip the write-back, because the remembered index points at a removed or shifted
            // item.
            edmode = true;

            if ( wlxpluginsLB.SelectedIndex >= 0 )
            {
                wlxpluginsLB.Items.RemoveAt( wlxpluginsLB.SelectedIndex );
            }

            if ( wlxpluginsLB.Items.Count > 0 )
            {
                if ( ind == 0 )
                {
                    wlxpluginsLB.SelectedIndex = 0;
                }
                else
                {
                    // Keep the same position, or move to the new last item. Example: with 4 items,
                    // removing index 3 selects index 2.
                    if ( ind >= wlxpluginsLB.Items.Count )
                    {
                        wlxpluginsLB.SelectedIndex = wlxpluginsLB.Items.Count - 1;
                    }
                    else
                    {
                        wlxpluginsLB.SelectedIndex = ind;
                    }
                }
            }
            else
            {
                wlxpluginTB.Text = "";
                // With the list empty, the boxes are cleared so OK has nothing stale to assign.
                wlxextensionsTB.Text = "";
            }
            // Disables the WLX edit controls when the last item is gone.
            RefreshWLXTab();
        }

        /// <summary>
        /// Przesuwanie pluginu w górę na liście - WLX
        /// </summary>
        private void upwlxBtn_Click(object sender, EventArgs e)
        {
            WLXPlug p;
            // Stops the swap's selection change from writing the boxes into the item that moved.
            int ind = wlxpluginsLB.SelectedIndex;

            if ( ind > 0 )
            {
                edmode = true;
                // With X, Y and Y (index 1) selected: p = X, slot 0 gets Y, slot 1 gets X, and
                // index 0 is selected.
                p = (WLXPlug)wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex - 1 ];
                wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex - 1 ] = wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex ];
                wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex ] = p;
                wlxpluginsLB.SelectedIndex = ind - 1;
            }
        }

        /// <summary>
        /// Poristracaj plugin blizej konca listy - WLX
        /// </summary>
        private void downwlxBtn_Click(object sender, EventArgs e)
        {
            WLXPlug p;
            int ind = wlxpluginsLB.SelectedIndex;

            // With no selection, -1 passes this test, so moving down needs an item selected.
            if ( ind < wlxpluginsLB.Items.Count - 1 )
            {
                edmode = true;
                // With X, Y and X selected: p = Y, slot 1 gets X, slot 0 gets Y, and index 1 is
                // selected.
                p = (WLXPlug)wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex + 1 ];
                wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex + 1 ] = wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex ];
                wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex ] = p;
                wlxpluginsLB.SelectedIndex = ind + 1;
            }
        }

        /// <summary>
        /// Dodaje nowy komparator - wybór pliku wykonywalnego
        /// </summary>
        private void addcompBtn_Click(object sender, EventArgs e)
        {
            FileInfo fi;
            string pth;

            // Same executable dialog setup as in executableBtn_Click, but the pick becomes a new
            // comparer.
            openFD.Title = sc.GetLangText("ExecutableDlgTitle");
            openFD.Filter = sc.GetLangText("ExecutableDlgType") + "|*.exe";
            openFD.FileName = "*.exe";
            openFD.InitialDirectory = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";

            if ( openFD.ShowDialog() == DialogResult.OK )
            {
                try
                {
                    fi = new FileInfo( openFD.FileName );
                    if ( fi.Extension.ToUpper().Equals( ".EXE" ) == true )
                    {
                        pth = fi.FullName;
                        // The converted path is not used. The new comparer stores the full path,
                        // matches "*.*" and has no parameters.
                        pth = sc.PluginsToPlugPath( pth );
                        pth = sc.ExePathToAppPath( pth );
                        comparersLB.Items.Add( new Comparer( fi.FullName, "*.*", "" ) );
                        // Selecting the new item fires comparersLB_SelectedIndexChanged. It saves
                        // the boxes into the previously selected comparer, then loads the new one.
                        comparersLB.SelectedIndex = comparersLB.Items.Count - 1;
                    }
                }
                catch ( Exception )
                {
                }
                // Runs after every confirmed pick, so the edit controls match the list count.
                RefreshCompTab();
            }
        }

        /// <summary>
        /// Usuwa komparator
        /// </summary>
        private void removecompBtn_Click(object sender, EventArgs e)
        {
            // Captured first, because removal changes the selection.
            int ind = comparersLB.SelectedIndex;
            // Skip the write-back in comparersLB_SelectedIndexChanged while the list shifts.
            edmode = true;
            if ( comparersLB.SelectedIndex >= 0 )
            {
                comparersLB.Items.RemoveAt( comparersLB.SelectedIndex );
            }

            if ( comparersLB.Items.Count > 0 )
            {
                if ( ind == 0 )
                {
                    // Removing index 0 keeps the selection at the top.
                    comparersLB.SelectedIndex = 0;
                }
                else
                {
                    // Keep the same position, or move to the new last item after removing the last
                    // one.
                    if ( ind >= comparersLB.Items.Count )
                    {
                        comparersLB.SelectedIndex = comparersLB.Items.Count - 1;
                    }
                    else
                    {
                        // The comparer that slid into the removed slot is selected.
                        comparersLB.SelectedIndex = ind;
                    }
                }
            }
            else
            {
                // The list is empty, so all three boxes are cleared to leave nothing for OK to
                // assign.
                executableTB.Text = "";
                paramTB.Text = "";
                compextensionsTB.Text = "";
            }
            // Disables the comparer edit controls once the list is empty.
            RefreshCompTab();
        }

        /// <summary>
        /// Przesuwanie komparatora w górę na liście
        /// </summary>
        private void upcompBtn_Click(object sender, EventArgs e)
        {
            Comparer p;
            // Stops the swap from writing the boxes into the wrong comparer.
            int ind = comparersLB.SelectedIndex;

            if ( ind > 0 )
            {
                edmode = true;
                // With P, Q, R and Q selected: p = P, slot 0 gets Q, slot 1 gets P, and index 0 is
                // selected.
                p = (Comparer)comparersLB.Items[ comparersLB.SelectedIndex - 1 ];
                comparersLB.Items[ comparersLB.SelectedIndex - 1 ] = comparersLB.Items[ comparersLB.SelectedIndex ];
                comparersLB.Items[ comparersLB.SelectedIndex ] = p;
                comparersLB.SelectedIndex = ind - 1;
            }
        }

        /// <summary>
        /// Poristracaj comparer blizej konca listy
        /// </summary>
        private void downcompBtn_Click(object sender, EventArgs e)
        {
            Comparer p;
            int ind = comparersLB.SelectedIndex;

            // With no selection, -1 passes this test, so a selection is needed.
            if ( ind < comparersLB.Items.Count - 1 )
            {
                edmode = true;
                // With P, Q, R and Q selected: p = R, slot 2 gets Q, slot 1 gets R, and index 2 is
                // selected.
                p = (Comparer)comparersLB.Items[ comparersLB.SelectedIndex + 1 ];
                comparersLB.Items[ comparersLB.SelectedIndex + 1 ] = comparersLB.Items[ comparersLB.SelectedIndex ];
                comparersLB.Items[ comparersLB.SelectedIndex ] = p;
                comparersLB.SelectedIndex = ind + 1;
            }
        }

        /// <summary>
        /// Odswiezenie listy komparatorow
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds sc.comparers from the ListBox, taking the current box contents into the
                // selected item first.
                sc.comparers = new List<Comparer>();
                if ( comparersLB.SelectedIndex >= 0 )
                {
                    ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ])._path = executableTB.Text;
                    ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ])._exts = compextensionsTB.Text;
                    ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ])._param = paramTB.Text;
                }

                for ( int i = 0; i < comparersLB.Items.Count; i++ )
                {
                    string path = ((Comparer)comparersLB.Items[i])._path;
                    string exts = ((Comparer)comparersLB.Items[i])._exts;
                    string prm = ((Comparer)comparersLB.Items[i])._param;

                    sc.comparers.Add( new Comparer( path, exts, prm ) );
                }

                // Refill the ListBox from the rebuilt sc.comparers and keep the selection.
                RefreshCompList( comparersLB.SelectedIndex );
            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// Zmiana indeksu na liscie komparatorow
        /// </summary>
        private void comparersLB_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str;

            // Edits in the boxes belong to the comparer at compind, so they are saved into it
            // before the boxes are reloaded.
            if ( edmode == false )
            {
                // The range test rejects -1 and indexes past the end after a removal.
                if ( ( compind >= 0 ) && ( compind < comparersLB.Items.Count ) )
                {
                    ((Comparer)comparersLB.Items[ compind ])._path = executableTB.Text;
                    ((Comparer)comparersLB.Items[ compind ])._exts = compextensionsTB.Text;
                    ((Comparer)comparersLB.Items[ compind ])._param = paramTB.Text;
                }
            }
            else
            {
                // Uses up the one-shot skip set by a remove or move.
                edmode = false;
            }

            if ( comparersLB.SelectedIndex >= 0 )
            {
                // A placeholder comparer shows empty boxes.
                if ( ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ])._path.Equals( "\\<TEMPORARY>") == false )
                {
                    str = ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ])._path;
                    // Same display conversion pair as for plugin paths. Extensions and parameters
                    // are shown as stored.
                    str = sc.PluginsToPlugPath( str );
                    str = sc.ExePathToAppPath( str );
                    executableTB.Text = str;
                    compextensionsTB.Text = ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ])._exts;
                    paramTB.Text = ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ])._param;
                }
                else
                {
                    executableTB.Text = "";
                    compextensionsTB.Text = "";
                    paramTB.Text = "";
                }
            }
            // Remember which comparer the boxes now belong to.
            compind = comparersLB.SelectedIndex;
        }

        /// <summary>
        /// Drag & drop dla listy komparatorow
        /// </summary>
        private void comparersLB_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            FileInfo fi;
            foreach ( string file in files )
            {
                fi = new FileInfo( file );
                // Each dropped .exe is added with no extensions and no parameters. The last one
                // added ends up selected.
                if ( fi.Extension.ToUpper().Equals( ".EXE" ) == true )
                {
                    // Unlike addcompBtn_Click, which uses "*.*", dropped executables start with an
                    // empty extension string.
                    comparersLB.Items.Add( new Comparer( fi.FullName, "", "" ) );
                    comparersLB.SelectedIndex = comparersLB.Items.Count - 1;
                }
            }
            // Enables the comparer edit controls once the list has items.
            RefreshCompTab();
        }

        /// <summary>
        /// Pokazanie odpowiednich opcji przy checkbox
        /// </summary>
        private void showthumbsCB_Click(object sender, EventArgs e)
        {
            // Same enabling rule as on load. Every thumbnail sub-option follows the checkbox.
            heightLabel.Enabled = showthumbsCB.Checked;
            // A CheckBox raises Click after its state has toggled, so Checked already holds the
            // new value here.
            heightNUD.Enabled = showthumbsCB.Checked;
            showiconsCB.Enabled = showthumbsCB.Checked;
        }

        /// <summary>
        /// Pokazanie formy ustawień dla pól wtyczki WDX
        /// </summary>
        private void fieldsBtn_Click(object sender, EventArgs e)
        {
            if ( pluginsLB.Items.Count > 0 )
            {
                // Plugins shown as "<TEMPORARY>" have no fields to set. This check uses the item's
                // text, while the other handlers check _path.
                if ( pluginsLB.Items[ pluginsLB.SelectedIndex ].ToString().Equals("<TEMPORARY>") == false )
                {
                    // The last size FieldsForm reported through UpdateFields, kept in sc between
                    // openings.
                    Size size = new Size( sc.fieldsW, sc.fieldsH );
                    // The form gets the selected plugin object itself, its index, the start size
                    // and sc.
                    FieldsForm pfrm = new FieldsForm( (Plug)pluginsLB.Items[ pluginsLB.SelectedIndex ], pluginsLB.SelectedIndex, size, sc );
                    // FieldsForm reports the chosen fields and its own window size back through
                    // UpdateFields.
                    pfrm.UpdateFields += new MyFieldsEventHandler( UpdateFields );
                    pfrm.ShowDialog( this );
                }
            }
        }

        /// <summary>
        /// Zapisanie wybranych pól wtyczki i rozmiaru okna pól
        /// </summary>
        public void UpdateFields( object sender, string fstr, int index, Size size )
        {
            ((Plug)pluginsLB.Items[ pluginsLB.SelectedIndex ])._fields = fstr;
            // The size of the fields window is kept in sc, so the next FieldsForm opens at the
            // same size. It is written to the file only on OK.
            sc.fieldsW = size.Width;
            sc.fieldsH = size.Height;
        }

        /// <summary>
        /// Opcja dla domyślnej ścieżki pod wtyczki
        /// </summary>
        private void defplugpathBtn_Click(object sender, EventArgs e)
        {
            string str, npath;

            openFB.Description = sc.GetLangText("PlugsPathDlg");
            // Used as the starting folder when the box is empty.
            openFB.SelectedPath = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
            if ( defplugpathTB.Text.Equals( "" ) == false )
            {
                str = defplugpathTB.Text;
                // The box holds the display form, so it is expanded before being offered as the
                // dialog's start folder.
                str = sc.AppPathToExe( str );
                openFB.SelectedPath = str;
            }

            if ( openFB.ShowDialog() == DialogResult.OK )
            {
                // Full folder path exactly as the dialog returns it.
                npath = openFB.SelectedPath;
                // The lists are reloaded with the full folder path. Only the text box gets the
                // display form.
                ReloadLists( npath );

                // sc.plugsdir already holds the full path set by ReloadLists. Only the box gets
                // the display form.
                npath = sc.ExePathToAppPath( npath );
                defplugpathTB.Text = npath;
            }
        }

        /// <summary>
        /// Odswiezanie list wtyczek/komparatorow
        /// </summary>
        private void ReloadLists( string newpath )
        {
            // The new folder is set on sc before the lists are rebuilt, which clears and refills
            // them from sc; sc first takes the lists as they stand, unsaved edits included.
            ListsToSettings();
            sc.plugsdir = newpath;
            pluginsLB.Items.Clear();
            wlxpluginsLB.Items.Clear();
            comparersLB.Items.Clear();
            // Each list is refilled from sc with its first item selected. A list that is empty in
            // sc stays empty.
            RefreshList( 0 );
            RefreshWLXList( 0 );
            RefreshCompList( 0 );
        }

        /// <summary>
        /// Puts the lists as they stand in the dialog into sc, with the boxes' edits of the
        /// selected items and with full paths as sc holds them, so that lists rebuilt from sc keep
        /// what the user has not saved yet.
        /// </summary>
        private void ListsToSettings()
        {
            // The boxes hold the display form of each selected item. They are put back into that
            // item first, so the loops below pick up unsaved edits.
            if ( pluginsLB.SelectedIndex >= 0 )
            {
                ((Plug)pluginsLB.Items[ pluginsLB.SelectedIndex ])._path = pluginTB.Text;
                ((Plug)pluginsLB.Items[ pluginsLB.SelectedIndex ])._exts = extensionsTB.Text;
            }
            if ( wlxpluginsLB.SelectedIndex >= 0 )
            {
                ((WLXPlug)wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex ])._path = wlxpluginTB.Text;
                ((WLXPlug)wlxpluginsLB.Items[ wlxpluginsLB.SelectedIndex ])._exts = wlxextensionsTB.Text;
            }
            if ( comparersLB.SelectedIndex >= 0 )
            {
                ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ])._path = executableTB.Text;
                ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ])._param = paramTB.Text;
                ((Comparer)comparersLB.Items[ comparersLB.SelectedIndex ])._exts = compextensionsTB.Text;
            }
            // Each path is expanded with PlugPathToPlugins and then AppPathToExe, the reverse of
            // the display pair, so a path beginning with %APP_PATH% gets the program folder in its
            // place. Extensions and fields are copied unchanged.
            sc.plugins = new List<Plug>();
            foreach ( Plug p in pluginsLB.Items )
            {
                sc.plugins.Add( new Plug( sc.AppPathToExe( sc.PlugPathToPlugins( p._path ) ), p._exts, p._fields ) );
            }
            // Same conversion for WLX items, which carry only a path and extensions.
            sc.wlxplugins = new List<WLXPlug>();
            foreach ( WLXPlug p in wlxpluginsLB.Items )
            {
                sc.wlxplugins.Add( new WLXPlug( sc.AppPathToExe( sc.PlugPathToPlugins( p._path ) ), p._exts ) );
            }
            // Same conversion for comparers, which also keep their parameters.
            sc.comparers = new List<Comparer>();
            foreach ( Comparer p in comparersLB.Items )
            {
                sc.comparers.Add( new Comparer( sc.AppPathToExe( sc.PlugPathToPlugins( p._path ) ), p._exts, p._param ) );
            }
        }

        /// <summary>
        /// Skanuje wszystkie pluginy w domyślnym katalogu i dodaje do listy z wtyczkami
        /// </summary>
        private void scanBtn_Click(object sender, EventArgs e)
        {
            // OK and Cancel stay off while plugins are loaded one by one, so neither can run
            // halfway through the scan.
            okBtn.Enabled = false;
            cancelBtn.Enabled = false;

            Debug.WriteLine( "Start scan for plugins" );

            // Filled by SearchPlugins in folder-walk order, the files of a folder before those of
            // its subfolders.
            List<string> wdxlist = new List<string>();
            List<string> wlxlist = new List<string>();
            // The lists are refilled from sc below, so sc first takes them as they stand.
            ListsToSettings();

            // Searches sc.plugsdir and all its subfolders.
            SearchPlugins( sc.plugsdir, ref wdxlist, ref wlxlist );

            Debug.WriteLine( "scan WDX" );
            for ( int i = 0; i < wdxlist.Count; i ++ )
            {
                // Files already listed are skipped. Paths are compared ignoring case.
                if ( WDXExist( wdxlist[ i ], sc.plugins ) == false )
                {
                    // Each new plugin is loaded once to read its extensions, so the scan takes
                    // longer the more new plugins it finds.
                    string ext = GetWDXExtensions( wdxlist[ i ] );
                    // Plugins that failed to load ("???") are left out. Plugins with an empty
                    // string apply to all files.
                    if ( ext.Equals("???") == false )
                    {
                        if ( ext.Equals( "" ) == true )
                        {
                            ext = "*.*";
                        }
                        // "*;" is the field list given to scanned plugins. Manual adds use "*".
                        sc.plugins.Add( new Plug( wdxlist[ i ], ext, "*;" ) );
                    }
                }
            }

            Debug.WriteLine( "scan WLX" );
            for ( int i = 0; i < wlxlist.Count; i++ )
            {
                if ( WLXExist( wlxlist[ i ], sc.wlxplugins ) == false )
                {
                    String ext = GetWLXExtensions( wlxlist[ i ] );
                    if ( ext.Equals("???") == false )
                    {
                        if ( ext.Equals( "" ) == true )
                        {
                            ext = "*.*";
                        }
                        // Found WLX plugins get the same handling as WDX ones, minus the field
                        // list.
                        sc.wlxplugins.Add( new WLXPlug( wlxlist[ i ], ext ) );
                    }
                }
            }

            Debug.WriteLine( "Refresh list - WDX" );
            // The lists are refilled from sc, which sets the selection back to the first item.
            RefreshList( 0 );
            Debug.WriteLine( "Refresh list - WLX" );
            RefreshWLXList( 0 );

            Debug.WriteLine( "End scan for plugins" );

            // Turned back on once both lists have been refilled.
            okBtn.Enabled = true;
            cancelBtn.Enabled = true;
        }


        /// <summary>
        /// Skanowanie wtyczek rekurencyjnie
        /// </summary>
        private void SearchPlugins( string sciezka, ref List<string> listwdx, ref List<string> listwlx )
        {
            // A missing folder adds nothing and raises no error.
            if ( Directory.Exists( sciezka ) )
            {
                DirectoryInfo DirFileInfo = new DirectoryInfo( sciezka );
                // Only files in this folder are listed here. Subfolders are handled by the
                // recursion below.
                foreach ( FileInfo file in DirFileInfo.GetFiles( "*.wdx" ) )
                {
                    // FILEDESC.WDX is never collected by the scan.
                    if ( file.Name.ToUpper().Equals( "FILEDESC.WDX") == false )
                    {
                        listwdx.Add( file.FullName );
                    }
                }
                foreach ( FileInfo file in DirFileInfo.GetFiles( "*.wlx" ) )
                {
                    // Every .wlx file is collected, with no name excluded.
                    listwlx.Add( file.FullName );
                }

                foreach ( DirectoryInfo dir in DirFileInfo.GetDirectories() )
                {
                    // Recurses into every subfolder with no depth limit. A subfolder that cannot
                    // be read is passed over.
                    try
                    {
                        // The same two lists are passed down, so results from every level collect
                        // in them.
                        SearchPlugins( dir.FullName, ref listwdx, ref listwlx );
                    }
                    catch ( UnauthorizedAccessException )
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Sprawdza czy plugin nie został już dodany na liste - WDX
        /// </summary>
        private bool WDXExist( string elem, List<Plug> lista )
        {
            // Linear scan. After ListsToSettings the stored paths are full paths, so they compare
            // directly with the FileInfo.FullName values from the scan. "C:\P\A.WDX" and
            // "c:\p\a.wdx" count as a match.
            for ( int i = 0; i < lista.Count; i ++ )
            {
                // Case-insensitive comparison, so paths that differ only in letter case count as
                // the same plugin.
                if ( lista[ i ]._path.ToUpper().Equals( elem.ToUpper() ) )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sprawdza czy plugin nie został już dodany na liste - WLX
        /// </summary>
        private bool WLXExist( string elem, List<WLXPlug> lista )
        {
            // Same case-insensitive full-path comparison as WDXExist.
            for ( int i = 0; i < lista.Count; i++ )
            {
                if ( lista[ i ]._path.ToUpper().Equals( elem.ToUpper() ) )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Delegowanie konstruktora odświeżania formularza
        /// </summary>
        public event RefreshFormEventHandler RefreshForm
        {
            add
            {
                // Subscribers are forwarded to the private event, and OnRefreshForm raises it.
                refreshForm += new RefreshFormEventHandler(value);
            }
            remove
            {
                refreshForm -= new RefreshFormEventHandler(value);
            }
        }

        protected void OnRefreshForm()
        {
            // Does nothing when no one has subscribed.
            if ( refreshForm != null )
            {
                // Raised with this form as the argument. Handlers run synchronously, before Close
                // in okBtn_Click.
                refreshForm( this );
            }
        }

        private void General_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape acts like Cancel: the backup is restored and the dialog closes.
            if ( e.KeyChar == (char)Keys.Escape )
            {
                // Keys.Escape cast to char is 27, the code the Esc key produces in KeyPress. This
                // handler is wired to both the tab control and the form.
                this.cancelBtn_Click( this, new EventArgs() );
            }
        }

        /// <summary>
        /// Odswiezanie tabu WDX
        /// </summary>
        private void RefreshWDXTab()
        {
            bool act = false;

            // The edit controls are enabled only while the list has at least one item.
            if ( pluginsLB.Items.Count > 0 )
            {
                act = true;
            }

            // These four controls follow the list count. The add, remove and move buttons stay
            // enabled at all times.
            pluginTB.Enabled = act;
            pluginBtn.Enabled = act;
            extensionsTB.Enabled = act;
            fieldsBtn.Enabled = act;
        }

        /// <summary>
        /// Odswiezanie tabu WLX
        /// </summary>
        private void RefreshWLXTab()
        {
            bool act = false;

            if ( wlxpluginsLB.Items.Count > 0 )
            {
                act = true;
            }

            // WLX edit controls follow the list count. The WLX tab has no fields button.
            wlxpluginTB.Enabled = act;
            wlxpluginBtn.Enabled = act;
            wlxextensionsTB.Enabled = act;
        }

        /// <summary>
        /// Odswiezanie tabu komparatorow
        /// </summary>
        private void RefreshCompTab()
        {
            bool act = false;

            if ( comparersLB.Items.Count > 0 )
            {
                act = true;
            }

            // All four comparer edit controls follow the list count.
            executableTB.Enabled = act;
            executableBtn.Enabled = act;
            paramTB.Enabled = act;
            compextensionsTB.Enabled = act;
        }

        /// <summary>
        /// Menu dla przyciskow do opcji eksportu
        /// </summary>
        private void nameBtn_Click(object sender, EventArgs e)
        {
            // Placeholders, since each branch below replaces them with a fresh menu.
            ContextMenu cm = new ContextMenu();
            MenuItem mi = new MenuItem();

            // The menu depends on which "%" button was clicked, and that is told apart by the
            // control's Name. Each item's Tag is the number mi_Click switches on.
            if ( ((Button)sender).Name.Equals("singlenameBtn") == true )
            {
                // Single file-name menu: tags 1 to 3.
                cm = new ContextMenu();

                mi = new MenuItem();
                // The "\t\t" after the token separates it from the language text in the menu
                // entry.
                mi.Text = "%fs\t\t" + sc.GetLangText("SFileMenuShort");
                mi.Tag = 1;
                mi.Click += new EventHandler( mi_Click );

                cm.MenuItems.Add( mi );

                mi = new MenuItem();
                mi.Text = "%ff\t\t" + sc.GetLangText("SFileMenuFull");
                mi.Tag = 2;
                mi.Click += new EventHandler( mi_Click );

                cm.MenuItems.Add( mi );

                mi = new MenuItem();
                mi.Text = "-";
                // Separator items get a text tag and no click handler, so mi_Click never has to
                // parse them.
                mi.Tag = "separator";

                cm.MenuItems.Add( mi );

                mi = new MenuItem();
                mi.Text = "%df\t\t" + sc.GetLangText("SFileMenuDate");
                mi.Tag = 3;
                mi.Click += new EventHandler( mi_Click );

                cm.MenuItems.Add( mi );
            }
            else
            {
                if ( ((Button)sender).Name.Equals("doublenameBtn") == true )
                {
                    // Double file-name menu: tags 4 to 8.
                    cm = new ContextMenu();

                    mi = new MenuItem();
                    mi.Text = "%f1s\t\t" + sc.GetLangText("DFileMenuFirstShort");
                    mi.Tag = 4;
                    mi.Click += new EventHandler( mi_Click );

                    cm.MenuItems.Add( mi );

                    mi = new MenuItem();
                    mi.Text = "%f1f\t\t" + sc.GetLangText("DFileMenuFirstFull");
                    mi.Tag = 5;
                    mi.Click += new EventHandler( mi_Click );

                    cm.MenuItems.Add( mi );

                    mi = new MenuItem();
                    mi.Text = "-";
                    mi.Tag = "separator";

                    cm.MenuItems.Add( mi );

                    mi = new MenuItem();
                    mi.Text = "%f2s\t\t" + sc.GetLangText("DFileMenuSecondShort");
                    mi.Tag = 6;
                    mi.Click += new EventHandler( mi_Click );

                    cm.MenuItems.Add( mi );

                    mi = new MenuItem();
                    mi.Text = "%f2f\t\t" + sc.GetLangText("DFileMenuSecondFull");
                    mi.Tag = 7;
                    mi.Click += new EventHandler( mi_Click );

                    cm.MenuItems.Add( mi );

                    mi = new MenuItem();
                    mi.Text = "-";
                    mi.Tag = "separator";

                    cm.MenuItems.Add( mi );

                    mi = new MenuItem();
                    mi.Text = "%df\t\t" + sc.GetLangText("DFileMenuDate");
                    mi.Tag = 8;
                    mi.Click += new EventHandler( mi_Click );

                    cm.MenuItems.Add( mi );
                }
                else //obrazki
                {
                    if ( ((Button)sender).Name.Equals("singleimageBtn") == true )
                    {
                        // Single image-header menu, with tags 9, 10, 21, 11, 17 and 18 in that
                        // order.
                        cm = new ContextMenu();

                        mi = new MenuItem();
                        mi.Text = "%fs\t\t" + sc.GetLangText("ImgSFileMenuShort");
                        mi.Tag = 9;
                        mi.Click += new EventHandler( mi_Click );

                        cm.MenuItems.Add( mi );

                        mi = new MenuItem();
                        mi.Text = "%ff\t\t" + sc.GetLangText("ImgSFileMenuFull");
                        mi.Tag = 10;
                        mi.Click += new EventHandler( mi_Click );

                        cm.MenuItems.Add( mi );

                        // Tags 21 to 23 are the path tokens and are handled like the others in
                        // mi_Click.
                        mi = new MenuItem();
                        mi.Text = "%fp\t\t" + sc.GetLangText("ImgSFileMenuPath");
                        mi.Tag = 21;
                        mi.Click += new EventHandler( mi_Click );

                        cm.MenuItems.Add( mi );

                        mi = new MenuItem();
                        mi.Text = "-";
                        mi.Tag = "separator";

                        cm.MenuItems.Add( mi );

                        mi = new MenuItem();
                        mi.Text = "%df\t\t" + sc.GetLangText("ImgSFileMenuDate");
                        mi.Tag = 11;
                        mi.Click += new EventHandler( mi_Click );

                        cm.MenuItems.Add( mi );

                        mi = new MenuItem();
                        mi.Text = "-";
                        mi.Tag = "separator";

                        cm.MenuItems.Add( mi );

                        mi = new MenuItem();
                        // "\\n" and "\\t" insert the two-character text \n and \t, not real
                        // control characters.
                        mi.Text = "\\n\t" + sc.GetLangText("ImgSFileMenuLine");
                        mi.Tag = 17;
                        mi.Click += new EventHandler( mi_Click );

                        cm.MenuItems.Add( mi );

                        mi = new MenuItem();
                        mi.Text = "\\t\t" + sc.GetLangText("ImgSFileMenuTab");
                        mi.Tag = 18;
                        mi.Click += new EventHandler( mi_Click );

                        cm.MenuItems.Add( mi );
                    }
                    else
                    {
                        // Among the four buttons wired to this handler, only doubleimageBtn
                        // reaches this branch. Its tags are 12, 13, 22, 14, 15, 16, 19 and 20.
                        cm = new ContextMenu();

                        mi = new MenuItem();
                        mi.Text = "%f1s\t\t" + sc.GetLangText("ImgDFileMenuFirstShort");
                        mi.Tag = 12;
                        mi.Click += new EventHandler( mi_Click );

                        cm.MenuItems.Add( mi );

                        mi = new MenuItem();
                        mi.Text = "%f1f\t\t" + sc.GetLangText("ImgDFileMenuFirstFull");
                        mi.Tag = 13;
                        mi.Click += new EventHandler( mi_Click );

                        cm.MenuItems.Add( mi );

                        mi = new MenuItem();
                        mi.Text = "%f1p\t\t" + sc.GetLangText("ImgDFileMenuFirstPath");
                        mi.Tag = 22;
                        mi.Click += new EventHandler( mi_Click );

                        cm.MenuItems.Add( mi );

                        mi = new MenuItem();
                        mi.Text = "-";
                        mi.Tag = "separator";

                        cm.MenuItems.Add( mi );

                        mi = new MenuItem();
                        mi.Text = "%f2s\t\t" + sc.GetLangText("ImgDFileMenuSecondShort");
                        mi.Tag = 14;
                        mi.Click += new EventHandler( mi_Click );

                        cm.MenuItems.Add( mi );

                        mi = new MenuItem();
                        mi.Text = "%f2f\t\t" + sc.GetLangText("ImgDFileMenuSecondFull");
                        mi.Tag = 15;
                        mi.Click += new EventHandler( mi_Click );

                        cm.MenuItems.Add( mi );

                        mi = new MenuItem();
                        mi.Text = "%f2p\t\t" + sc.GetLangText("ImgDFileMenuSecondPath");
                        mi.Tag = 23;
                        mi.Click += new EventHandler( mi_Click );

                        cm.MenuItems.Add( mi );

                        mi = new MenuItem();
                        mi.Text = "-";
                        mi.Tag = "separator";

                        cm.MenuItems.Add( mi );

                        mi = new MenuItem();
                        mi.Text = "%df\t\t" + sc.GetLangText("ImgDFileMenuDate");
                        mi.Tag = 16;
                        mi.Click += new EventHandler( mi_Click );

                        cm.MenuItems.Add( mi );

                        mi = new MenuItem();
                        mi.Text = "-";
                        mi.Tag = "separator";

                        cm.MenuItems.Add( mi );

                        mi = new MenuItem();
                        mi.Text = "\\n\t" + sc.GetLangText("ImgDFileMenuLine");
                        mi.Tag = 19;
                        mi.Click += new EventHandler( mi_Click );

                        cm.MenuItems.Add( mi );

                        mi = new MenuItem();
                        mi.Text = "\\t\t" + sc.GetLangText("ImgDFileMenuTab");
                        mi.Tag = 20;
                        mi.Click += new EventHandler( mi_Click );

                        cm.MenuItems.Add( mi );
                    }
                }
            }
            ((Button)sender).ContextMenu = cm;
            // Opens at the button's bottom-left corner, 23 pixels below its top for these 23-pixel
            // buttons.
            cm.Show( ((Button)sender), new Point( 0, ((Button)sender).Height ) );
        }

        /// <summary>
        /// Dodawanie tekstu
        /// </summary>
        private void mi_Click(object sender, EventArgs e)
        {
            // Separators have no Click handler, so only numeric tags arrive here. A tag that is
            // not a number would make Int32.Parse throw, and the message below would show it.
            try
            {
                // Tag numbers 1 to 23 pick which box gets which token. A tag added in
                // nameBtn_Click needs a matching case here.
                switch ( Int32.Parse( ((MenuItem)sender).Tag.ToString() ) )
                {
                    // Each case appends its token to the end of the box, not at the caret.
                    // "output" with tag 1 becomes "output%fs".
                    case 1:
                        singlenameTB.Text = singlenameTB.Text + "%fs";
                        break;
                    case 2:
                        singlenameTB.Text = singlenameTB.Text + "%ff";
                        break;
                    case 3:
                        // Inserts the date token with the format "yyyMMdd" as written.
                        singlenameTB.Text = singlenameTB.Text + "%df(yyyMMdd)";
                        break;
                    // Tags 4 to 8 go to the double file-name box.
                    case 4:
                        doublenameTB.Text = doublenameTB.Text + "%f1s";
                        break;
                    case 5:
                        doublenameTB.Text = doublenameTB.Text + "%f1f";
                        break;
                    case 6:
                        doublenameTB.Text = doublenameTB.Text + "%f2s";
                        break;
                    case 7:
                        doublenameTB.Text = doublenameTB.Text + "%f2f";
                        break;
                    case 8:
                        doublenameTB.Text = doublenameTB.Text + "%df(yyyMMdd)";
                        break;
                    // Tags 9 to 11, 17, 18 and 21 go to the single image-header box.
                    case 9:
                        singleimageTB.Text = singleimageTB.Text + "%fs";
                        break;
                    case 10:
                        singleimageTB.Text = singleimageTB.Text + "%ff";
                        break;
                    case 11:
                        singleimageTB.Text = singleimageTB.Text + "%df(yyyMMdd)";
                        break;
                    // Tags 12 to 16, 19, 20, 22 and 23 go to the double image-header box.
                    case 12:
                        doubleimageTB.Text = doubleimageTB.Text + "%f1s";
                        break;
                    case 13:
                        doubleimageTB.Text = doubleimageTB.Text + "%f1f";
                        break;
                    case 14:
                        doubleimageTB.Text = doubleimageTB.Text + "%f2s";
                        break;
                    case 15:
                        doubleimageTB.Text = doubleimageTB.Text + "%f2f";
                        break;
                    case 16:
                        doubleimageTB.Text = doubleimageTB.Text + "%df(yyyMMdd)";
                        break;
                    case 17:
                        // Appends the two characters backslash and n, not a line break.
                        singleimageTB.Text = singleimageTB.Text + "\\n";
                        break;
                    case 18:
                        singleimageTB.Text = singleimageTB.Text + "\\t";
                        break;
                    case 19:
                        doubleimageTB.Text = doubleimageTB.Text + "\\n";
                        break;
                    case 20:
                        doubleimageTB.Text = doubleimageTB.Text + "\\t";
                        break;
                    case 21:
                        singleimageTB.Text = singleimageTB.Text + "%fp";
                        break;
                    case 22:
                        doubleimageTB.Text = doubleimageTB.Text + "%f1p";
                        break;
                    case 23:
                        doubleimageTB.Text = doubleimageTB.Text + "%f2p";
                        break;
                }
            }
            catch(Exception ee)
            {
                // Shows the full exception text, stack trace included.
                MessageBox.Show( ee.ToString() );
            }
        }

        /// <summary>
        /// Przycisk podglądu nazw plików wyjściowych
        /// </summary>
        private void shownameBtn_Click(object sender, EventArgs e)
        {
            // Shows a preview of the file names typed so far, before they are saved.
            NamesForm nf = new NamesForm( singlenameTB.Text, doublenameTB.Text, sc );
            // Shown with this form as owner. Only the two pattern texts and sc are passed.
            nf.ShowDialog( this );
        }

        /// <summary>
        /// Przycisk podglądu nazw plików wyjściowych DLA OBRAZKOW
        /// </summary>
        private void showimageBtn_Click(object sender, EventArgs e)
        {
            // Preview built from the current, unsaved header settings.
            ImagesForm nf = new ImagesForm( singleimageTB.Text, doubleimageTB.Text, (int)imgwidthNUD.Value, (int)imgheightNUD.Value,
                imagefontFontD.Font, imgcolourCD.Color, sc );
            // The width and height casts are exact. The font and colour are the dialogs' current
            // values.
            nf.ShowDialog( this );
        }

        /// <summary>
        /// Wybór czcionki nagłówka obrazka
        /// </summary>
        private void fontBtn_Click(object sender, EventArgs e)
        {
            // Cancel leaves the font and the label unchanged. The label shows the size as a float,
            // so it may read 9.75 where OK saves 9.
            if ( imagefontFontD.ShowDialog() == DialogResult.OK )
            {
                // Only the label is updated. The font itself is saved on OK, and only when the
                // header is on.
                imagefontLabel.Text = imagefontFontD.Font.Name + ", " +
                imagefontFontD.Font.Style.ToString() + ", " + imagefontFontD.Font.Size.ToString();
            }
        }

        /// <summary>
        /// Blokowanie - obrazki
        /// </summary>
        private void showimgheadCB_Click(object sender, EventArgs e)
        {
            // Same control list as in SettingsForm_Load. Click fires after the toggle, so Checked
            // is the new state.
            singleimageLabel.Enabled = showimgheadCB.Checked;
            doubleimageLabel.Enabled = showimgheadCB.Checked;
            singleimageTB.Enabled = showimgheadCB.Checked;
            doubleimageTB.Enabled = showimgheadCB.Checked;
            singleimageBtn.Enabled = showimgheadCB.Checked;
            doubleimageBtn.Enabled = showimgheadCB.Checked;
            showimageBtn.Enabled = showimgheadCB.Checked;
            heightimageLabel.Enabled = showimgheadCB.Checked;
            imgheightNUD.Enabled = showimgheadCB.Checked;
            widthimageLabel.Enabled = showimgheadCB.Checked;
            imgwidthNUD.Enabled = showimgheadCB.Checked;
            imgfontLabel.Enabled = showimgheadCB.Checked;
            imagefontLabel.Enabled = showimgheadCB.Checked;
            imagefontBtn.Enabled = showimgheadCB.Checked;
            imgcolourLabel.Enabled = showimgheadCB.Checked;
            imagecolourLabel.Enabled = showimgheadCB.Checked;
            imagecolourBtn.Enabled = showimgheadCB.Checked;
        }

        private void imagecolourBtn_Click(object sender, EventArgs e)
        {
            // Cancel keeps the previous colour. An accepted pick updates the dialog's Color, which
            // okBtn_Click and the preview read.
            if ( imgcolourCD.ShowDialog() == DialogResult.OK )
            {
                imagecolourLabel.Text = "RGB ( " + imgcolourCD.Color.R.ToString() +
                ", " + imgcolourCD.Color.G.ToString() + ", " + imgcolourCD.Color.B.ToString() + " )";
                // The label is drawn in the chosen colour as a sample.
                imagecolourLabel.ForeColor = imgcolourCD.Color;
            }
        }

        /// <summary>
        /// Otwieranie pliku z informacją jak formatować datę
        /// </summary>
        private void datefrmtLLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Full path of the running executable.
            string strpath = Application.ExecutablePath;
            // Cut the path after the last backslash to get the folder of the executable, then
            // append the help file name.
            strpath = strpath.Substring( 0, strpath.LastIndexOf( Path.DirectorySeparatorChar ) + 1 );
            // "C:\App\comparer.exe" is cut to "C:\App\" and becomes "C:\App\datafrmt.rtf".
            strpath += "datafrmt.rtf";

            if ( File.Exists( strpath ) )
            {
                Process p = new Process();
                // Shell execute opens the .rtf in whatever program is registered for that type.
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.FileName = strpath;
                // The form does not wait for the started program.
                p.Start();    
            }
            else
            {
                // The message shows the full expected path so the user can see where the file
                // should be.
                string strmsg = "Help file cannot be opened!";
                strmsg += Environment.NewLine + Environment.NewLine;
                strmsg += "File:" + Environment.NewLine + Environment.NewLine;
                strmsg += strpath + Environment.NewLine + Environment.NewLine + "is missing.";
                MessageBox.Show( this, strmsg, "Help file error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        /// <summary>
        /// Pobiera listę języków
        /// </summary>
        private void CheckLangs()
        {
            // Rebuilt from scratch on each call.
            _langs = new List<LangElem>();

            //domyślny język
            string path = @"%APP_PATH%\langs\";
            // %APP_PATH% is expanded to the program folder by sc.
            path = sc.AppPathToExe( path );

            // "$" stands for the built-in default language. It is always the first entry.
            _langs.Add( new LangElem( @"$" ) );

            //katalog z resztą języków
            if ( Directory.Exists( path ) )
            {
                DirectoryInfo DirFileInfo = new DirectoryInfo( path );
                // Only the top level of the langs folder is searched.
                foreach ( FileInfo file in DirFileInfo.GetFiles( "*.ini" ) )
                {
                    // Each .ini file in the langs folder is one language. The full path is built
                    // from the folder and the file name.
                    _langs.Add( new LangElem( path + file.Name ) );
                }
            }
        }

        /// <summary>
        /// Zmienia tekst na formularzu do ustawien
        /// </summary>
        private void SetFormLang()
        {
            //----------------Form
            this.Text = sc.GetLangText( "OptTitle" );
            // Each caption is read by key through sc.GetLangText, using the language sc loaded.
            // This replaces the designer texts of these controls.
            okBtn.Text = sc.GetLangText( "OKBtn" );
            cancelBtn.Text = sc.GetLangText( "CancelBtn" );

            //----------------Główna
            //--Tab
            tabPage1.Text = sc.GetLangText( "GenTitle" );

            appGB.Text = sc.GetLangText( "AppWinGr" );
            sizeCB.Text = sc.GetLangText( "AppWinSize" );
            defaultBtn.Text = sc.GetLangText( "AppWinResetBtn" );
            ontopCB.Text = sc.GetLangText( "AppWinAlwaysTop" );
            closecmpCB.Text = sc.GetLangText( "AppWinCloseCompare" );
            stickmodeCB.Text = sc.GetLangText( "AppWinStickMode" );

            //--Język
            langGB.Text = sc.GetLangText( "LangTitle" );
            langautorLabel.Text = sc.GetLangText( "LangAuthor" );
            langversionlabel.Text = sc.GetLangText( "LangVersion" );
            langfileLabel.Text = sc.GetLangText( "LangFile" );

            thumbGB.Text = sc.GetLangText( "ThViewGr" );
            showthumbsCB.Text = sc.GetLangText( "ThViewShow" );
            heightLabel.Text = sc.GetLangText( "ThViewHeight" );
            showiconsCB.Text = sc.GetLangText( "ThViewIcons" );

            visibilityGB.Text = sc.GetLangText( "VisGr" );
            showdifferentCB.Text = sc.GetLangText( "VisOnlyDiff" );
            showemptyCB.Text = sc.GetLangText( "VisEmpty" );
            wordwrapCB.Text = sc.GetLangText( "VisWrap" );

            genplugGB.Text = sc.GetLangText( "PlugsDefGr" );
            defplugpathLabel.Text = sc.GetLangText( "PlugsDefPath" );
            scanBtn.Text = sc.GetLangText( "PlugsScanBtn" );

            //----------------WDX
            //--Tab
            tabPage2.Text = sc.GetLangText( "WDXTitle" );
            upBtn.Text = sc.GetLangText( "WDXUpBtn" );
            downBtn.Text = sc.GetLangText( "WDXDownBtn" );
            fieldsBtn.Text = sc.GetLangText( "SetFieldsBtn" );

            wdxplugGB.Text = sc.GetLangText( "WDXPluginGr" );

            wdxextsGB.Text = sc.GetLangText( "WDXExtensionsGr" );

            //----------------WLX
            //--Tab
            tabPage4.Text = sc.GetLangText( "WLXTitle" );
            upwlxBtn.Text = sc.GetLangText( "WLXUpBtn" );
            downwlxBtn.Text = sc.GetLangText( "WLXDownBtn" );

            wlxplugGB.Text = sc.GetLangText( "WLXPluginGr" );

            wlxextsGB.Text = sc.GetLangText( "WLXExtensionsGr" );

            //----------------CMP
            //--Tab
            tabPage6.Text = sc.GetLangText( "CmpTitle" );
            upcmpBtn.Text = sc.GetLangText( "CmpUpBtn" );
            downcmpBtn.Text = sc.GetLangText( "CmpDownBtn" );

            cmpexeGB.Text = sc.GetLangText( "ExecutableGr" );
            cmpparamsLabel.Text = sc.GetLangText( "Parameters" );
            cmpparinfoLabel.Text = sc.GetLangText( "ParametersHint" );

            cmpextsGB.Text = sc.GetLangText( "CmpExtensionsGr" );

            //----------------Export
            //--Tab
            tabPage5.Text = sc.GetLangText( "ExportTitle" );

            filesnamesGB.Text = sc.GetLangText( "FilenamesGr" );
            singleLabel.Text = sc.GetLangText( "SingleFile" );
            doubleLabel.Text = sc.GetLangText( "DoubleFile" );
            shownameBtn.Text = sc.GetLangText( "ShowBtn" );

            csvGB.Text = sc.GetLangText( "CSVGr" );
            separatorLabel.Text = sc.GetLangText( "CSVSeparator" );
            quotesCB.Text = sc.GetLangText( "CSVSurround" );

            imageGB.Text = sc.GetLangText( "ImageGr" );
            showimgheadCB.Text = sc.GetLangText( "ImgDrawHead" );
            singleimageLabel.Text = sc.GetLangText( "ImgSFile" );
            doubleimageLabel.Text = sc.GetLangText( "ImgDFile" );
            showimageBtn.Text = sc.GetLangText( "ImgShowBtn" );
            widthimageLabel.Text = sc.GetLangText( "ImgGrWidth" );
            heightimageLabel.Text = sc.GetLangText( "ImgGrHeight" );
            imgfontLabel.Text = sc.GetLangText( "ImgGrFont" );
            imgcolourLabel.Text = sc.GetLangText( "ImgGrColour" );
            imagefontBtn.Text = sc.GetLangText( "ImgGrFontChangeBtn" );
            imagecolourBtn.Text = sc.GetLangText( "ImgGrColourChangeBtn" );

            runappCB.Text = sc.GetLangText( "OpenAfterExp" );
            datefrmtLLabel.Text = sc.GetLangText( "DateFormatInfo" );

            //----------------Info
            //--Tab
            tabPage3.Text = sc.GetLangText( "InfoTitle" );
            string str = sc.GetLangText( "InfoContent" );
            // Language files hold a literal \n, which is turned into a real line break here.
            str = str.Replace( @"\n", "\r\n" );
            // Replaces the text that InitializeComponent loaded from resources.
            infoRTB.Text = str;
        }

        /// <summary>
        /// Wypelnia combobox
        /// </summary>
        private void FillLangsCombo( string langfile )
        {
            // Every entry is added, so the combo order matches _langs: "$" first, then the .ini
            // files in the order GetFiles returned them.
            foreach ( LangElem le in _langs )
            {
                langCB.Items.Add( le );
                // Setting Text to the stored file's name selects that language in the combo.
                if ( le._file.Equals( langfile ) == true )
                {
                    // Entries are matched by file path. If none matches, the combo keeps its
                    // earlier text.
                    langCB.Text = le._name;
                }
            }
        }

        /// <summary>
        /// Zmiana języka - wyswietlenie informacji na temat języka
        /// </summary>
        private void langCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected entry's author and version fill the labels as they are.
            LangElem le = (LangElem)langCB.SelectedItem;
            authorLabel.Text = le._author;
            versionLabel.Text = le._version;
            // The built-in "$" entry has no file to show.
            if ( !le._file.Equals("$") )
            {
                // Shows the language file's full path.
                fileLabel.Text = le._file;
            }
            else
            {
                fileLabel.Text = "";
            }
        }
    }
}
