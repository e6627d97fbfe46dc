/*
 * Maps string keys to display texts for one language at a time, held in a single private
 * dictionary. LoadLanguage must run first: it replaces the dictionary and fills it in one of two
 * ways. If File.Exists finds the named file, ReadLangFile reads the texts through IniFile.
 * Otherwise InitDefault fills it with the built-in English texts. GetLangString then answers
 * lookups against whatever was loaded last, giving "" before any load and "TransErr" for unknown
 * keys. Both fill paths use the same key names, and the fallbacks passed to IniFile mostly repeat
 * the built-in texts, with LanguageName the key whose two English values differ.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Comparer
{
	/// <summary>
	/// Each instance owns its own dictionary and nothing here is static, so two instances can hold
	/// different languages. A screen sees the texts of whichever instance it reads from.
	/// GetLangString never loads anything itself, so the caller decides when LoadLanguage runs and
	/// which file it names.
	/// </summary>
	class LangEngine
	{
		/// <summary>
		/// Does no work and leaves _langdict null. A new instance therefore answers every
		/// GetLangString call with an empty string until LoadLanguage runs, even for a null key,
		/// because the null check comes before ContainsKey.
		/// </summary>
		public LangEngine()
		{
			
		}
		
		/// <summary>
		/// Starts with a fresh dictionary on every call, so loading a second language drops every
		/// text from the first one. It also keeps the Add calls below from throwing on keys left
		/// over from an earlier load.
		/// </summary>
		public void LoadLanguage(string filename)
		{
			// Assigning before the branch gives ReadLangFile and InitDefault an empty, non-null
			// target, since both only call Add on it. If the chosen fill method throws, this new
			// dictionary stays in place holding only the keys added before the failure. The
			// exception then passes out of LoadLanguage uncaught.
			_langdict = new Dictionary<string, string>();
			// File.Exists returns false for a missing file, and also for an empty path, an invalid
			// path or one the process cannot read. Each of those cases falls back to the built-in
			// English texts.
			if(File.Exists(filename)) ReadLangFile(filename);
			else InitDefault();
		}
		
		/// <summary>
		/// Returns "" when no language has been loaded yet, so screens built before LoadLanguage
		/// show blank labels. Returns "TransErr" for any key this object did not add. A null key
		/// makes ContainsKey throw ArgumentNullException.
		/// </summary>
		public string GetLangString(string key)
		{
			// The dictionary is only created by LoadLanguage, so null here means nothing has been
			// loaded yet.
			if(_langdict == null) return "";
			// Keys are compared with the default ordinal comparer, so "okbtn" does not find
			// "OKBtn".
			if(_langdict.ContainsKey(key)) return _langdict[key];
			// Unknown keys get a visible marker instead of an exception, so a missing entry shows
			// up on screen rather than crashing a form.
			return "TransErr";
		}
		
		/// <summary>
		/// Fills the built-in English texts that are used when no language file exists.
		/// Dictionary.Add throws ArgumentException on a duplicate key, so each key must appear only
		/// once in this method.
		/// </summary>
		private void InitDefault()
		{
			// A key resolves only in the mode where it is added. Any key a screen asks for must be
			// added both here and in ReadLangFile to be found with and without a language file.
			_langdict.Add("AppWinAlwaysTop", "Always on top");
			// In each entry the first argument is the lookup key and the second the displayed
			// text. Insertion order has no effect on dictionary lookups, so a new entry can go
			// anywhere in this list as long as its key is new.
			_langdict.Add("AppWinCloseCompare", "Close application after starting compare tool");
			_langdict.Add("AppWinResetBtn", "Reset to default");
			_langdict.Add("AppWinSize", "Remember size");
			_langdict.Add("AppWinGr", "Main window");
			_langdict.Add("AppWinStickMode", "Stick mode by default");
			// When a file is loaded, "Author" and "Version" are read from the "Language" section
			// together with LanguageName. With no file they report the values written here.
			_langdict.Add("Author", "Sample Author");
			// The leading space is part of the stored value and GetLangString returns it
			// unchanged. TBConfigCBStart further down also begins with a space.
			_langdict.Add("ByteSuffix", " b");
			_langdict.Add("CSVExportError", "CSV Export Error!");
			_langdict.Add("CSVGr", "CSV");
			_langdict.Add("CSVSaveAs", "CSV files (*.cvs)");
			_langdict.Add("CSVSeparator", "Separator:");
			// The escaped quote stores one double-quote character, so the label reads: Surround
			// text with quotes (").
			_langdict.Add("CSVSurround", "Surround text with quotes (\")");
			// "…" is a single ellipsis character, not three periods. HTMLTitle and ImageTitle
			// store the same text under their own keys, so a translation can word each dialog
			// title differently.
			_langdict.Add("CSVTitle", "Choose file to export to…");
			_langdict.Add("CancelBtn", "Cancel");
			_langdict.Add("CmpDownBtn", "Down");
			// The same English text is stored under CmpExtensionsGr, WDXExtensionsGr and
			// WLXExtensionsGr. Changing one of these entries does not change the other two.
			_langdict.Add("CmpExtensionsGr", "Extensions (ex. *.bmp *.jpg)");
			_langdict.Add("CmpTitle", "Comparers");
			_langdict.Add("CmpUpBtn", "Up");
			_langdict.Add("DefaultName", "default");
			// In Windows Forms labels and menus a single "&" marks the mnemonic letter. The
			// doubled "&&" displays one literal ampersand.
			_langdict.Add("DFileMenuDate", "date && time (formatted)");
			// These filename labels have "Img" counterparts further down that add path, new line
			// and tab entries. The two sets are separate keys and must be edited separately.
			_langdict.Add("DFileMenuFirstFull", "full first filename");
			_langdict.Add("DFileMenuFirstShort", "short first filename");
			_langdict.Add("DFileMenuSecondFull", "full second filename");
			_langdict.Add("DFileMenuSecondShort", "short second filename");
			_langdict.Add("DateFormatInfo", "Date formatting info");
			_langdict.Add("DoubleFile", "Double files mode:");
			// The angle brackets here and in IniNameUnknown and NoPlugins are plain characters of
			// the text, not markup.
			_langdict.Add("EmptyError", "<EMPTY / ERROR>");
			_langdict.Add("ExecutableDlgTitle", "Choose comparer tool EXE file");
			_langdict.Add("ExecutableDlgType", "Executable files (*.exe)");
			_langdict.Add("ExecutableGr", "Executable");
			_langdict.Add("ExportErrorPerm", "You don't have permission to write to this file!");
			_langdict.Add("ExportTitle", "Export");
			// FieldsFormCancel and FieldsFormOK repeat the texts of CancelBtn and OKBtn but are
			// looked up under their own keys.
			_langdict.Add("FieldsFormCancel", "Cancel");
			_langdict.Add("FieldsFormDesc", "Choose plugin's fields to be shown");
			_langdict.Add("FieldsFormOK", "OK");
			_langdict.Add("FieldsFormTitle", "Choose fields");
			_langdict.Add("FilenamesGr", "Default filenames (without extensions)");
			_langdict.Add("GenTitle", "General");
			_langdict.Add("HTMLExportError", "HTML Export Error");
			_langdict.Add("HTMLSaveAs", "HTML files (*.html)");
			_langdict.Add("HTMLTitle", "Choose file to export to…");
			// The column header keys are read from the "Table" section when a language file is
			// loaded.
			_langdict.Add("HeadFile", "File");
			_langdict.Add("HeadFirstFile", "First file");
			_langdict.Add("HeadProperty", "Property");
			_langdict.Add("HeadSecondFile", "Second file");
			_langdict.Add("ImageExportError", "Image Export Error");
			_langdict.Add("ImageGr", "Image");
			_langdict.Add("ImageSaveAsBMP", "Bitmap image (*.bmp)");
			_langdict.Add("ImageSaveAsJPG", "JPG image (*.jpg)");
			_langdict.Add("ImageSaveAsPNG", "PNG image (*.png)");
			_langdict.Add("ImageTitle", "Choose file to export to…");
			// Same text as DoubleFile, but stored under its own key so the image header menu can
			// be translated apart from the filename menu.
			_langdict.Add("ImgDFile", "Double files mode:");
			_langdict.Add("ImgDFileMenuDate", "date && time (formatted)");
			_langdict.Add("ImgDFileMenuFirstFull", "full first filename");
			_langdict.Add("ImgDFileMenuFirstPath", "first file path");
			_langdict.Add("ImgDFileMenuFirstShort", "short first filename");
			// Both "new line" and "tabulation" are menu wording only. The stored values contain no
			// line break or tab character.
			_langdict.Add("ImgDFileMenuLine", "new line");
			_langdict.Add("ImgDFileMenuSecondFull", "full second filename");
			_langdict.Add("ImgDFileMenuSecondPath", "second file path");
			_langdict.Add("ImgDFileMenuSecondShort", "short second filename");
			_langdict.Add("ImgDFileMenuTab", "tabulation");
			_langdict.Add("ImgDrawHead", "Draw additional header");
			_langdict.Add("ImgGrColour", "Colour:");
			_langdict.Add("ImgGrColourChangeBtn", "Change");
			_langdict.Add("ImgGrFont", "Font:");
			_langdict.Add("ImgGrFontChangeBtn", "Change");
			_langdict.Add("ImgGrHeight", "Height:");
			_langdict.Add("ImgGrWidth", "Width:");
			_langdict.Add("ImgSFile", "Single file mode:");
			_langdict.Add("ImgSFileMenuDate", "date && time (formatted)");
			_langdict.Add("ImgSFileMenuFull", "full filename");
			_langdict.Add("ImgSFileMenuLine", "new line");
			_langdict.Add("ImgSFileMenuPath", "file path");
			_langdict.Add("ImgSFileMenuShort", "short filename");
			_langdict.Add("ImgSFileMenuTab", "tabulation");
			_langdict.Add("ImgShowBtn", "Show");
			_langdict.Add("ImgShowCloseBtn", "Close");
			// ImgShowDlgDFile and ImgShowDlgSFile lack the trailing colon that ImgDFile and
			// ImgSFile carry. Each key returns exactly its own text.
			_langdict.Add("ImgShowDlgDFile", "Double files mode");
			_langdict.Add("ImgShowDlgSFile", "Single file mode");
			_langdict.Add("ImgShowDlgTitle", "Image header preview");
			_langdict.Add("InfoTitle", "Info");
			// This text holds real newline characters ("\n" in C#), unlike the MsgBox texts, which
			// store a backslash followed by n.
			_langdict.Add("InfoContent", "----------------------------------------------\nGeneral\n----------------------------------------------\n\nComparer application is distributed under The Code Project Open Licence 1.02 (http://www.codeproject.com/info/cpol10.aspx).\n\nThe author holds no responsibility for any kind of data loss made by his applications.\n\nFeel free to provide any comments and suggestions sending them via e-mail to:\nmailto:author@mail.example\n\nPlease remember to add \"(Comparer)\" prefix (without quotes) to Subject field.\n\n----------------------------------------------\nSpecial thanks\n----------------------------------------------\n\nFor writing wdx_proxy.dll and agreement for using it, special thanks goes to:\n\nProxyHelper\n\n----------------------------------------------\nCode snippets\n----------------------------------------------\n\nComplete Win32 INI File Utility Class\nhttp://www.codeproject.com/KB/files/win32fileutilityclass.aspx\n\nPlugins management class built thanks to Sam Sample\nhttp://blog.example/2006/10/dynamically-calling-unmanaged-dll-from.html\n\nSourceGrid\nhttp://www.codeproject.com/KB/grid/csharpgridcontrol.aspx\n\nThe source code of Comparer tool is available on:\nhttp://downloads.example/files/author.html");
			// When a file is loaded, this key and DefaultName are read from the "MainForm"
			// section.
			_langdict.Add("IniNameUnknown", "<UNKNOWN>");
			_langdict.Add("LangAuthor", "Author:");
			_langdict.Add("LangFile", "File:");
			_langdict.Add("LangTitle", "Language");
			_langdict.Add("LangVersion", "Version:");
			// With no file the language shows as "English". A language file that lacks
			// LanguageName gives "default (English)" instead, because ReadLangFile passes a
			// different fallback for this one key.
			_langdict.Add("LanguageName", "English");
			_langdict.Add("MsgBoxIniCantDelete", "Startup configuration file cannot be deleted!");
			// The "\\n" here is stored as the two characters backslash and n, not as a line break.
			// The "%s" is kept verbatim as a placeholder.
			_langdict.Add("MsgBoxIniCreated", "Configuration file\\n%s\\nhas been created");
			_langdict.Add("MsgBoxIniDeleted", "Configuration file:\\n\\n%s\\n\\nhas been deleted");
			_langdict.Add("MsgBoxIniNotExist",  "Specified configuration file does not exist!");
			// Both the "\\n" sequences and "%s" are kept as literal text in the stored value.
			_langdict.Add("MsgBoxIniTrimInfo", "Configuration file already exist in \"configs\" folder!\\n\\nPlease remember that provided name has to be stripped from forbidden characters:\\n\\nspace %s\\n\\nMake sure it will be unique after that!");
			// The three MsgBoxTitle keys hold only dialog captions. The message bodies are the
			// MsgBoxIni keys above.
			_langdict.Add("MsgBoxTitleError", "Error");
			_langdict.Add("MsgBoxTitleInfo", "Info");
			_langdict.Add("MsgBoxTitleWarning", "Warning");
			_langdict.Add("NoPlugins", "<NO PLUGINS>");
			// When a file is loaded, OKBtn and CancelBtn come from the "OptionsForm" section.
			_langdict.Add("OKBtn", "OK");
			_langdict.Add("OpenAfterExp", "Open output file after Export");
			_langdict.Add("OptTitle", "Options");
			_langdict.Add("Parameters", "Parameters:");
			// The %f1 and %f2 in this hint are literal text, and nothing in this class replaces
			// them.
			_langdict.Add("ParametersHint", "(use %f1 as first filename and %f2 as second filename)");
			_langdict.Add("PlugsDefGr", "Plugins");
			_langdict.Add("PlugsDefPath", "Default plugins path:");
			_langdict.Add("PlugsPathDlg", "Choose default plugins path");
			_langdict.Add("PlugsScanBtn", "Scan for plugins");
			// InitDefault and ReadLangFile each add the same nine Row keys, and the file path
			// reads all of them from the "Table" section.
			_langdict.Add("RowAccess", "Access");
			_langdict.Add("RowAttributes", "Attributes");
			_langdict.Add("RowCreated", "Created");
			_langdict.Add("RowGeneral", "General");
			_langdict.Add("RowName", "Name");
			_langdict.Add("RowPath", "Path");
			_langdict.Add("RowSize", "Size");
			_langdict.Add("RowThumbnail", "Thumbnail");
			_langdict.Add("RowWrite", "Write");
			_langdict.Add("SFileMenuDate", "date && time (formatted)");
			_langdict.Add("SFileMenuFull", "full filename");
			_langdict.Add("SFileMenuShort", "short filename");
			// SetFieldsBtn is read from the "WDXPlugsTab" section when a file is loaded. There is
			// no WLX counterpart to it.
			_langdict.Add("SetFieldsBtn", "Set fields");
			_langdict.Add("ShowBtn", "Show");
			_langdict.Add("ShowDlgCloseBtn", "Close");
			_langdict.Add("ShowDlgDFile", "Double files mode");
			_langdict.Add("ShowDlgDoubleOut", "Output:");
			_langdict.Add("ShowDlgError", "Filename empty or contains invalid characters!");
			_langdict.Add("ShowDlgFile", "File:");
			_langdict.Add("ShowDlgFirst", "First file:");
			_langdict.Add("ShowDlgFirstOut", "Output:");
			_langdict.Add("ShowDlgSFile", "Single file mode");
			_langdict.Add("ShowDlgSecond", "Second file:");
			_langdict.Add("ShowDlgTitle", "Output names preview");
			_langdict.Add("SingleFile", "Single file mode:");
			// The "&" before the first letter makes it the access key for this toolbar button.
			_langdict.Add("TBCompare", "&Compare");
			_langdict.Add("TBCompareTip", "External tool compare");
			_langdict.Add("TBConfigLabel", "Config:");
			_langdict.Add("TBConfigCBStart", " (startup)");
			_langdict.Add("TBExport", "&Export");
			_langdict.Add("TBExportMenuCSV", "CSV");
			_langdict.Add("TBExportMenuHTML", "HTML");
			_langdict.Add("TBExportMenuImage", "Image");
			_langdict.Add("TBExportTip", "Export details");
			_langdict.Add("TBOptions", "&Options");
			_langdict.Add("TBOptionsTip", "Configure application");
			_langdict.Add("TBStickMode", "&Stick mode");
			_langdict.Add("TBStickModeTip", "Stick mode");
			// When a file is loaded, the ThView keys come from the "GeneralTab" section, along
			// with the AppWin, Lang, Vis and Plugs keys.
			_langdict.Add("ThViewGr", "Thumbnails view");
			_langdict.Add("ThViewHeight", "Height:");
			_langdict.Add("ThViewIcons", "Show icons for empty thumbnails");
			_langdict.Add("ThViewShow", "Show thumbnails");
			// The stored value is a plain text, not a parsed version number.
			_langdict.Add("Version", "1.0.6.0");
			_langdict.Add("VisEmpty", "Show empty / error nodes");
			_langdict.Add("VisGr", "Visibility");
			_langdict.Add("VisOnlyDiff", "Show only different");
			_langdict.Add("VisWrap", "Wrap text in cells");
			// The WDX and WLX tabs and the comparer tab each get their own Up and Down texts. They
			// share the same English words but are independent keys.
			_langdict.Add("WDXDownBtn", "Down");
			_langdict.Add("WDXExtensionsGr", "Extensions (ex. *.bmp *.jpg)");
			// The file pattern in parentheses is part of the stored text. This class keeps it as
			// written and does not build it from anything.
			_langdict.Add("WDXPluginDlgTitle", "Choose WDX content plugin");
			_langdict.Add("WDXPluginDlgType", "Content plugins (*.wdx)");
			_langdict.Add("WDXPluginGr", "Plugin");
			_langdict.Add("WDXTitle", "Plugins (WDX)");
			_langdict.Add("WDXUpBtn", "Up");
			_langdict.Add("WLXDownBtn", "Down");
			_langdict.Add("WLXExtensionsGr", "Extensions (ex. *.bmp *.jpg)");
			_langdict.Add("WLXPluginDlgTitle", "Choose WLX lister plugin");
			_langdict.Add("WLXPluginDlgType", "Lister plugins (*.wlx)");
			_langdict.Add("WLXPluginGr", "Plugin");
			_langdict.Add("WLXTitle", "Plugins (WLX)");
			// This is the last entry. After this method the dictionary holds only the keys added
			// above, so in default mode any key missing from this list yields "TransErr".
			_langdict.Add("WLXUpBtn", "Up");
		}

		/// <summary>
		/// Builds the dictionary from a language file in INI form. Each call gives the section, the
		/// key and an English text that matches the built-in one. The comments in this method name
		/// the INI sections they read. Add throws on a duplicate key, so every dictionary key in
		/// this method must be unique.
		/// </summary>
		private void ReadLangFile(string langfile)
		{
			// The IniFile object lives only for this call and is not kept. Every value below is
			// read through it at load time, so later edits to the file take effect only when
			// LoadLanguage runs again.
			IniFile ini = new IniFile(langfile);
			//Language
			_langdict.Add("LanguageName", ini.GetString("Language", "LanguageName", "default (English)"));
			_langdict.Add("Author", ini.GetString("Language", "Author", "Sample Author"));
			// Stored under "Version", the key of the built-in texts.
			_langdict.Add("Version", ini.GetString("Language", "Version", "1.0.6.0"));		
			//MainForm
			_langdict.Add("TBCompare", ini.GetString("MainForm", "TBCompare", "&Compare"));
			_langdict.Add("TBCompareTip", ini.GetString("MainForm", "TBCompareTip", "External tool compare"));
			_langdict.Add("TBExport", ini.GetString("MainForm", "TBExport", "&Export"));
			_langdict.Add("TBExportTip", ini.GetString("MainForm", "TBExportTip", "Export details"));
			_langdict.Add("TBExportMenuCSV", ini.GetString("MainForm", "TBExportMenuCSV", "CSV"));
			_langdict.Add("TBExportMenuHTML", ini.GetString("MainForm", "TBExportMenuHTML", "HTML"));
			_langdict.Add("TBExportMenuImage", ini.GetString("MainForm", "TBExportMenuImage", "Image"));
			_langdict.Add("TBStickMode", ini.GetString("MainForm", "TBStickMode", "&Stick mode"));
			_langdict.Add("TBStickModeTip", ini.GetString("MainForm", "TBStickModeTip", "Stick mode"));
			_langdict.Add("TBOptions", ini.GetString("MainForm", "TBOptions", "&Options"));
			_langdict.Add("TBOptionsTip", ini.GetString("MainForm", "TBOptionsTip", "Configure application"));
			_langdict.Add("TBConfigLabel", ini.GetString("MainForm", "TBConfigLabel", "Config:"));
			_langdict.Add("TBConfigCBStart", ini.GetString("MainForm", "TBConfigCBStart", " (startup)"));
			// IniNameUnknown and DefaultName sit in the "MainForm" section of the file even though
			// they are not toolbar texts.
			_langdict.Add("IniNameUnknown", ini.GetString("MainForm", "IniNameUnknown", "<UNKNOWN>"));
			_langdict.Add("DefaultName", ini.GetString("MainForm", "DefaultName", "default"));
			//MsgBox
			_langdict.Add("MsgBoxTitleError", ini.GetString("MsgBoxes", "MsgBoxTitleError", "Error"));
			_langdict.Add("MsgBoxTitleInfo", ini.GetString("MsgBoxes", "MsgBoxTitleInfo", "Info"));
			_langdict.Add("MsgBoxTitleWarning", ini.GetString("MsgBoxes", "MsgBoxTitleWarning", "Warning"));
			_langdict.Add("MsgBoxIniNotExist", ini.GetString("MsgBoxes", "MsgBoxIniNotExist", "Specified configuration file does not exist!"));
			_langdict.Add("MsgBoxIniCantDelete", ini.GetString("MsgBoxes", "MsgBoxIniCantDelete", "Startup configuration file cannot be deleted!"));
			// The fallback keeps "\\n" and "%s" as literal characters, the same as the built-in
			// text. Whatever a translated file supplies is stored as given.
			_langdict.Add("MsgBoxIniDeleted", ini.GetString("MsgBoxes", "MsgBoxIniDeleted", "Configuration file:\\n\\n%s\\n\\nhas been deleted"));
			_langdict.Add("MsgBoxIniCreated", ini.GetString("MsgBoxes", "MsgBoxIniCreated", "Configuration file\\n%s\\nhas been created"));
			_langdict.Add("MsgBoxIniTrimInfo", ini.GetString("MsgBoxes", "MsgBoxIniTrimInfo", "Configuration file already exist in \"configs\" folder!\\n\\nPlease remember that provided name has to be stripped from forbidden characters:\\n\\nspace %s\\n\\nMake sure it will be unique after that!"));
			//Table
			_langdict.Add("HeadProperty", ini.GetString("Table", "HeadProperty", "Property"));
			_langdict.Add("HeadFile", ini.GetString("Table", "HeadFile", "File"));
			_langdict.Add("HeadFirstFile", ini.GetString("Table", "HeadFirstFile", "First file"));
			_langdict.Add("HeadSecondFile", ini.GetString("Table", "HeadSecondFile", "Second file"));
			_langdict.Add("RowGeneral", ini.GetString("Table", "RowGeneral", "General"));
			_langdict.Add("RowThumbnail", ini.GetString("Table", "RowThumbnail", "Thumbnail"));
			_langdict.Add("RowName", ini.GetString("Table", "RowName", "Name"));
			_langdict.Add("RowPath", ini.GetString("Table", "RowPath", "Path"));
			_langdict.Add("RowSize", ini.GetString("Table", "RowSize", "Size"));
			_langdict.Add("RowAttributes", ini.GetString("Table", "RowAttributes", "Attributes"));
			_langdict.Add("RowCreated", ini.GetString("Table", "RowCreated", "Created"));
			_langdict.Add("RowAccess", ini.GetString("Table", "RowAccess", "Access"));
			_langdict.Add("RowWrite", ini.GetString("Table", "RowWrite", "Write"));
			_langdict.Add("NoPlugins", ini.GetString("Table", "NoPlugins", "<NO PLUGINS>"));
			_langdict.Add("EmptyError", ini.GetString("Table", "EmptyError", "<EMPTY / ERROR>"));
			_langdict.Add("ByteSuffix", ini.GetString("Table", "ByteSuffix", " b"));
			//ExportDialog
			_langdict.Add("CSVTitle", ini.GetString("ExportDialog", "CSVTitle", "Choose file to export to…"));
			// Dialog titles, filter texts and error messages for all three export formats come
			// from "ExportDialog". The export settings labels come from "ExportTab" further down.
			_langdict.Add("CSVSaveAs", ini.GetString("ExportDialog", "CSVSaveAs", "CSV files (*.cvs)"));
			_langdict.Add("CSVExportError", ini.GetString("ExportDialog", "CSVExportError", "CSV Export Error!"));
			// ExportErrorPerm is a single key with no CSV, HTML or Image variant.
			_langdict.Add("ExportErrorPerm", ini.GetString("ExportDialog", "ExportErrorPerm", "You don't have permission to write to this file!"));
			_langdict.Add("HTMLTitle", ini.GetString("ExportDialog", "HTMLTitle", "Choose file to export to…"));
			_langdict.Add("HTMLSaveAs", ini.GetString("ExportDialog", "HTMLSaveAs", "HTML files (*.html)"));
			_langdict.Add("HTMLExportError", ini.GetString("ExportDialog", "HTMLExportError", "HTML Export Error"));
			_langdict.Add("ImageTitle", ini.GetString("ExportDialog", "ImageTitle", "Choose file to export to…"));
			_langdict.Add("ImageSaveAsBMP", ini.GetString("ExportDialog", "ImageSaveAsBMP", "Bitmap image (*.bmp)"));
			_langdict.Add("ImageSaveAsJPG", ini.GetString("ExportDialog", "ImageSaveAsJPG", "JPG image (*.jpg)"));
			_langdict.Add("ImageSaveAsPNG", ini.GetString("ExportDialog", "ImageSaveAsPNG", "PNG image (*.png)"));
			_langdict.Add("ImageExportError", ini.GetString("ExportDialog", "ImageExportError", "Image Export Error"));
			//OptionsForm
			_langdict.Add("OptTitle", ini.GetString("OptionsForm", "OptTitle", "Options"));
			// OKBtn and CancelBtn are read from "OptionsForm". The plugin field chooser reads its
			// own OK and Cancel from "WDXPlugsTab".
			_langdict.Add("OKBtn", ini.GetString("OptionsForm", "OKBtn", "OK"));
			_langdict.Add("CancelBtn", ini.GetString("OptionsForm", "CancelBtn", "Cancel"));
			//GeneralTab
			_langdict.Add("GenTitle", ini.GetString("GeneralTab", "GenTitle", "General"));
			_langdict.Add("AppWinGr", ini.GetString("GeneralTab", "AppWinGr", "Main window"));
			_langdict.Add("AppWinSize", ini.GetString("GeneralTab", "AppWinSize", "Remember size"));
			_langdict.Add("AppWinResetBtn", ini.GetString("GeneralTab", "AppWinResetBtn", "Reset to default"));
			_langdict.Add("AppWinAlwaysTop", ini.GetString("GeneralTab", "AppWinAlwaysTop", "Always on top"));
			_langdict.Add("AppWinCloseCompare", ini.GetString("GeneralTab", "AppWinCloseCompare", "Close application after starting compare tool"));
			_langdict.Add("AppWinStickMode", ini.GetString("GeneralTab", "AppWinStickMode", "Stick mode by default"));
			// The language information labels live in "GeneralTab". The values they label
			// (LanguageName, Author and Version) come from the "Language" section.
			_langdict.Add("LangTitle", ini.GetString("GeneralTab", "LangTitle", "Language"));
			_langdict.Add("LangAuthor", ini.GetString("GeneralTab", "LangAuthor", "Author:"));
			_langdict.Add("LangVersion", ini.GetString("GeneralTab", "LangVersion", "Version:"));
			_langdict.Add("LangFile", ini.GetString("GeneralTab", "LangFile", "File:"));
			_langdict.Add("ThViewGr", ini.GetString("GeneralTab", "ThViewGr", "Thumbnails view"));
			_langdict.Add("ThViewShow", ini.GetString("GeneralTab", "ThViewShow", "Show thumbnails"));
			_langdict.Add("ThViewHeight", ini.GetString("GeneralTab", "ThViewHeight", "Height:"));
			_langdict.Add("ThViewIcons", ini.GetString("GeneralTab", "ThViewIcons", "Show icons for empty thumbnails"));
			_langdict.Add("VisGr", ini.GetString("GeneralTab", "VisGr", "Visibility"));
			_langdict.Add("VisOnlyDiff", ini.GetString("GeneralTab", "VisOnlyDiff", "Show only different"));
			_langdict.Add("VisEmpty", ini.GetString("GeneralTab", "VisEmpty", "Show empty / error nodes"));
			_langdict.Add("VisWrap", ini.GetString("GeneralTab", "VisWrap", "Wrap text in cells"));
			_langdict.Add("PlugsDefGr", ini.GetString("GeneralTab", "PlugsDefGr", "Plugins"));
			_langdict.Add("PlugsDefPath", ini.GetString("GeneralTab", "PlugsDefPath", "Default plugins path:"));
			_langdict.Add("PlugsScanBtn", ini.GetString("GeneralTab", "PlugsScanBtn", "Scan for plugins"));
			_langdict.Add("PlugsPathDlg", ini.GetString("GeneralTab", "PlugsPathDlg", "Choose default plugins path"));
			//WDXPlugsTab
			_langdict.Add("WDXTitle", ini.GetString("WDXPlugsTab", "WDXTitle", "Plugins (WDX)"));
			_langdict.Add("WDXUpBtn", ini.GetString("WDXPlugsTab", "WDXUpBtn", "Up"));
			_langdict.Add("WDXDownBtn", ini.GetString("WDXPlugsTab", "WDXDownBtn", "Down"));
			_langdict.Add("WDXPluginGr", ini.GetString("WDXPlugsTab", "WDXPluginGr", "Plugin"));
			_langdict.Add("WDXPluginDlgTitle", ini.GetString("WDXPlugsTab", "WDXPluginDlgTitle", "Choose WDX content plugin"));
			_langdict.Add("WDXPluginDlgType", ini.GetString("WDXPlugsTab", "WDXPluginDlgType", "Content plugins (*.wdx)"));
			_langdict.Add("WDXExtensionsGr", ini.GetString("WDXPlugsTab", "WDXExtensionsGr", "Extensions (ex. *.bmp *.jpg)"));
			_langdict.Add("SetFieldsBtn", ini.GetString("WDXPlugsTab", "SetFieldsBtn", "Set fields"));
			_langdict.Add("FieldsFormTitle", ini.GetString("WDXPlugsTab", "FieldsFormTitle", "Choose fields"));
			_langdict.Add("FieldsFormDesc", ini.GetString("WDXPlugsTab", "FieldsFormDesc", "Choose plugin's fields to be shown"));
			_langdict.Add("FieldsFormOK", ini.GetString("WDXPlugsTab", "FieldsFormOK", "OK"));
			_langdict.Add("FieldsFormCancel", ini.GetString("WDXPlugsTab", "FieldsFormCancel", "Cancel"));
			//WLXPlugsTab
			_langdict.Add("WLXTitle", ini.GetString("WLXPlugsTab", "WLXTitle", "Plugins (WLX)"));
			_langdict.Add("WLXUpBtn", ini.GetString("WLXPlugsTab", "WLXUpBtn", "Up"));
			_langdict.Add("WLXDownBtn", ini.GetString("WLXPlugsTab", "WLXDownBtn", "Down"));
			_langdict.Add("WLXPluginGr", ini.GetString("WLXPlugsTab", "WLXPluginGr", "Plugin"));
			_langdict.Add("WLXPluginDlgTitle", ini.GetString("WLXPlugsTab", "WLXPluginDlgTitle", "Choose WLX lister plugin"));
			_langdict.Add("WLXPluginDlgType", ini.GetString("WLXPlugsTab", "WLXPluginDlgType", "Lister plugins (*.wlx)"));
			_langdict.Add("WLXExtensionsGr", ini.GetString("WLXPlugsTab", "WLXExtensionsGr", "Extensions (ex. *.bmp *.jpg)"));
			//ComparersTab
			_langdict.Add("CmpTitle", ini.GetString("ComparersTab", "CmpTitle", "Comparers"));
			_langdict.Add("CmpUpBtn", ini.GetString("ComparersTab", "CmpUpBtn", "Up"));
			_langdict.Add("CmpDownBtn", ini.GetString("ComparersTab", "CmpDownBtn", "Down"));
			_langdict.Add("ExecutableGr", ini.GetString("ComparersTab", "ExecutableGr", "Executable"));
			_langdict.Add("ExecutableDlgTitle", ini.GetString("ComparersTab", "ExecutableDlgTitle", "Choose comparer tool EXE file"));
			_langdict.Add("ExecutableDlgType", ini.GetString("ComparersTab", "ExecutableDlgType", "Executable files (*.exe)"));
			_langdict.Add("Parameters", ini.GetString("ComparersTab", "Parameters", "Parameters:"));
			_langdict.Add("ParametersHint", ini.GetString("ComparersTab", "ParametersHint", "(use %f1 as first filename and %f2 as second filename)"));
			_langdict.Add("CmpExtensionsGr", ini.GetString("ComparersTab", "CmpExtensionsGr", "Extensions (ex. *.bmp *.jpg)"));
			//ExportTab
			_langdict.Add("ExportTitle", ini.GetString("ExportTab", "ExportTitle", "Export"));
			_langdict.Add("FilenamesGr", ini.GetString("ExportTab", "FilenamesGr", "Default filenames (without extensions)"));
			// The export filename pattern labels under "ExportTab" are read in the same order as
			// they appear on the tab. The key set must still match what the screens request.
			_langdict.Add("SingleFile", ini.GetString("ExportTab", "SingleFile", "Single file mode:"));
			_langdict.Add("DoubleFile", ini.GetString("ExportTab", "DoubleFile", "Double files mode:"));
			_langdict.Add("SFileMenuShort", ini.GetString("ExportTab", "SFileMenuShort", "short filename"));
			_langdict.Add("SFileMenuFull", ini.GetString("ExportTab", "SFileMenuFull", "full filename"));
			// The "&&" in this fallback shows one visible ampersand on a Windows Forms label or
			// menu. A translated value with a single "&" would instead mark the following letter
			// as an access key.
			_langdict.Add("SFileMenuDate", ini.GetString("ExportTab", "SFileMenuDate", "date && time (formatted)"));
			_langdict.Add("DFileMenuFirstShort", ini.GetString("ExportTab", "DFileMenuFirstShort", "short first filename"));
			_langdict.Add("DFileMenuFirstFull", ini.GetString("ExportTab", "DFileMenuFirstFull", "full first filename"));
			_langdict.Add("DFileMenuSecondShort", ini.GetString("ExportTab", "DFileMenuSecondShort", "short second filename"));
			_langdict.Add("DFileMenuSecondFull", ini.GetString("ExportTab", "DFileMenuSecondFull", "full second filename"));
			_langdict.Add("DFileMenuDate", ini.GetString("ExportTab", "DFileMenuDate", "date && time (formatted)"));
			_langdict.Add("ShowBtn", ini.GetString("ExportTab", "ShowBtn", "Show"));
			_langdict.Add("ShowDlgTitle", ini.GetString("ExportTab", "ShowDlgTitle", "Output names preview"));
			_langdict.Add("ShowDlgSFile", ini.GetString("ExportTab", "ShowDlgSFile", "Single file mode"));
			_langdict.Add("ShowDlgFile", ini.GetString("ExportTab", "ShowDlgFile", "File:"));
			_langdict.Add("ShowDlgFirstOut", ini.GetString("ExportTab", "ShowDlgFirstOut", "Output:"));
			_langdict.Add("ShowDlgDFile", ini.GetString("ExportTab", "ShowDlgDFile", "Double files mode"));
			_langdict.Add("ShowDlgFirst", ini.GetString("ExportTab", "ShowDlgFirst", "First file:"));
			_langdict.Add("ShowDlgSecond", ini.GetString("ExportTab", "ShowDlgSecond", "Second file:"));
			_langdict.Add("ShowDlgDoubleOut", ini.GetString("ExportTab", "ShowDlgDoubleOut", "Output:"));
			_langdict.Add("ShowDlgCloseBtn", ini.GetString("ExportTab", "ShowDlgCloseBtn", "Close"));
			_langdict.Add("ShowDlgError", ini.GetString("ExportTab", "ShowDlgError", "Filename empty or contains invalid characters!"));
			// CSVGr and ImageGr come from "ExportTab", unlike CSVTitle and ImageTitle, which come
			// from "ExportDialog".
			_langdict.Add("CSVGr", ini.GetString("ExportTab", "CSVGr", "CSV"));
			_langdict.Add("CSVSeparator", ini.GetString("ExportTab", "CSVSeparator", "Separator:"));
			// The escaped quote keeps one double-quote character inside the fallback text,
			// matching the built-in CSVSurround value.
			_langdict.Add("CSVSurround", ini.GetString("ExportTab", "CSVSurround", "Surround text with quotes (\")"));
			_langdict.Add("ImageGr", ini.GetString("ExportTab", "ImageGr", "Image"));
			_langdict.Add("ImgDrawHead", ini.GetString("ExportTab", "ImgDrawHead", "Draw additional header"));
			_langdict.Add("ImgSFile", ini.GetString("ExportTab", "ImgSFile", "Single file mode:"));
			// The Img menu keys mirror the SFileMenu and DFileMenu keys above and add path, new
			// line and tab entries. Both sets are read separately and can be worded differently.
			_langdict.Add("ImgSFileMenuShort", ini.GetString("ExportTab", "ImgSFileMenuShort", "short filename"));
			_langdict.Add("ImgSFileMenuFull", ini.GetString("ExportTab", "ImgSFileMenuFull", "full filename"));
			_langdict.Add("ImgSFileMenuPath", ini.GetString("ExportTab", "ImgSFileMenuPath", "file path"));
			_langdict.Add("ImgSFileMenuDate", ini.GetString("ExportTab", "ImgSFileMenuDate", "date && time (formatted)"));
			_langdict.Add("ImgSFileMenuLine", ini.GetString("ExportTab", "ImgSFileMenuLine", "new line"));
			_langdict.Add("ImgSFileMenuTab", ini.GetString("ExportTab", "ImgSFileMenuTab", "tabulation"));
			_langdict.Add("ImgDFile", ini.GetString("ExportTab", "ImgDFile", "Double files mode:"));
			_langdict.Add("ImgDFileMenuFirstShort", ini.GetString("ExportTab", "ImgDFileMenuFirstShort", "short first filename"));
			_langdict.Add("ImgDFileMenuFirstFull", ini.GetString("ExportTab", "ImgDFileMenuFirstFull", "full first filename"));
			_langdict.Add("ImgDFileMenuFirstPath", ini.GetString("ExportTab", "ImgDFileMenuFirstPath", "first file path"));
			_langdict.Add("ImgDFileMenuSecondShort", ini.GetString("ExportTab", "ImgDFileMenuSecondShort", "short second filename"));
			_langdict.Add("ImgDFileMenuSecondFull", ini.GetString("ExportTab", "ImgDFileMenuSecondFull", "full second filename"));
			_langdict.Add("ImgDFileMenuSecondPath", ini.GetString("ExportTab", "ImgDFileMenuSecondPath", "second file path"));
			_langdict.Add("ImgDFileMenuDate", ini.GetString("ExportTab", "ImgDFileMenuDate", "date && time (formatted)"));
			_langdict.Add("ImgDFileMenuLine", ini.GetString("ExportTab", "ImgDFileMenuLine", "new line"));
			_langdict.Add("ImgDFileMenuTab", ini.GetString("ExportTab", "ImgDFileMenuTab", "tabulation"));
			// ImgShowBtn and ImgShowCloseBtn are separate from ShowBtn and ShowDlgCloseBtn, even
			// though their English texts match.
			_langdict.Add("ImgShowBtn", ini.GetString("ExportTab", "ImgShowBtn", "Show"));
			_langdict.Add("ImgShowDlgTitle", ini.GetString("ExportTab", "ImgShowDlgTitle", "Image header preview"));
			_langdict.Add("ImgShowDlgSFile", ini.GetString("ExportTab", "ImgShowDlgSFile", "Single file mode"));
			_langdict.Add("ImgShowDlgDFile", ini.GetString("ExportTab", "ImgShowDlgDFile", "Double files mode"));
			_langdict.Add("ImgShowCloseBtn", ini.GetString("ExportTab", "ImgShowCloseBtn", "Close"));
			_langdict.Add("ImgGrWidth", ini.GetString("ExportTab", "ImgGrWidth", "Width:"));
			// ImgGrHeight and ThViewHeight share the English text "Height:" but are read from
			// different sections, "ExportTab" and "GeneralTab".
			_langdict.Add("ImgGrHeight", ini.GetString("ExportTab", "ImgGrHeight", "Height:"));
			_langdict.Add("ImgGrFont", ini.GetString("ExportTab", "ImgGrFont", "Font:"));
			_langdict.Add("ImgGrFontChangeBtn", ini.GetString("ExportTab", "ImgGrFontChangeBtn", "Change"));
			_langdict.Add("ImgGrColour", ini.GetString("ExportTab", "ImgGrColour", "Colour:"));
			_langdict.Add("ImgGrColourChangeBtn", ini.GetString("ExportTab", "ImgGrColourChangeBtn", "Change"));
			_langdict.Add("OpenAfterExp", ini.GetString("ExportTab", "OpenAfterExp", "Open output file after Export"));
			// DateFormatInfo is the last "ExportTab" entry. The "InfoTab" section follows with the
			// title and the long info text.
			_langdict.Add("DateFormatInfo", ini.GetString("ExportTab", "DateFormatInfo", "Date formatting info"));
			//InfoTab
			_langdict.Add("InfoTitle", ini.GetString("InfoTab", "InfoTitle", "Info"));
			// The fallback repeats the built-in Info text exactly, so a language file without this
			// entry shows the same content as running without a file.
			_langdict.Add("InfoContent", ini.GetString("InfoTab", "InfoContent", "----------------------------------------------\nGeneral\n----------------------------------------------\n\nComparer application is distributed under The Code Project Open Licence 1.02 (http://www.codeproject.com/info/cpol10.aspx).\n\nThe author holds no responsibility for any kind of data loss made by his applications.\n\nFeel free to provide any comments and suggestions sending them via e-mail to:\nmailto:author@mail.example\n\nPlease remember to add \"(Comparer)\" prefix (without quotes) to Subject field.\n\n----------------------------------------------\nSpecial thanks\n----------------------------------------------\n\nFor writing wdx_proxy.dll and agreement for using it, special thanks goes to:\n\nProxyHelper\n\n----------------------------------------------\nCode snippets\n----------------------------------------------\n\nComplete Win32 INI File Utility Class\nhttp://www.codeproject.com/KB/files/win32fileutilityclass.aspx\n\nPlugins management class built thanks to Sam Sample\nhttp://blog.example/2006/10/dynamically-calling-unmanaged-dll-from.html\n\nSourceGrid\nhttp://www.codeproject.com/KB/grid/csharpgridcontrol.aspx\n\nThe source code of Comparer tool is available on:\nhttp://downloads.example/files/author.html"));
		}
		
		/// <summary>
		/// Null until LoadLanguage runs. After that it always holds the full key set of whichever
		/// source was loaded last.
		/// </summary>
		private Dictionary<string, string> _langdict;
	}
}
