/*
 * Shows a dialog in which the user picks which fields of one plugin are shown. On load it opens a
 * PluginProxy, asks it for the field names of plugin 0, and checks each entry whose index appears
 * in the plug's stored selection. It then releases the proxy and applies translated captions. OK
 * encodes the checked indices into a string and raises UpdateFields with that string, the index
 * given to the constructor and the current window size, then closes. Cancel and Escape close
 * without raising the event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comparer
{
    /// <summary>
    /// Klasa zawierająca dane i zdarzenia checkboxa
    /// </summary>
    public class FieldsForm : Form
    {
        private Plug _plug;
        /// <summary>
        /// Backing delegate for the public UpdateFields event; OnUpdateFields invokes it only when
        /// it has subscribers.
        /// </summary>
        private event MyFieldsEventHandler updateFields;
        private PluginProxy _pluginproxy;
        private int _index;
        private SettingsClass _sc;

        protected override void Dispose(bool disposing)//usuwanie komponentów
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.fieldsCLB = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(172, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Choose plugin\'s fields to be shown.";
            // 
            // okBtn
            // 
            this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okBtn.Location = new System.Drawing.Point(124, 243);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 1;
            this.okBtn.Text = "&OK";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            this.okBtn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.General_KeyPress);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.Location = new System.Drawing.Point(205, 244);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 2;
            this.cancelBtn.Text = "&Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            this.cancelBtn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.General_KeyPress);
            // 
            // fieldsCLB
            // 
            this.fieldsCLB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fieldsCLB.CheckOnClick = true;
            this.fieldsCLB.FormattingEnabled = true;
            this.fieldsCLB.Location = new System.Drawing.Point(13, 26);
            this.fieldsCLB.Name = "fieldsCLB";
            this.fieldsCLB.Size = new System.Drawing.Size(267, 214);
            this.fieldsCLB.TabIndex = 4;
            this.fieldsCLB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.General_KeyPress);
            // 
            // FieldsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.fieldsCLB);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FieldsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choose fields";
            this.Load += new System.EventHandler(this.FieldsForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.General_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.CheckedListBox fieldsCLB;
        private System.ComponentModel.IContainer components = null;

        public FieldsForm(Plug plugf, int index, Size size, SettingsClass sc)
        {
            InitializeComponent();

            _plug = plugf;
            _index = index;
            this.Width = size.Width;
            this.Height = size.Height;
            _sc = sc;
        }//Konstr

        private void FieldsForm_Load(object sender, EventArgs e)//Przy załadowaniu okna
        {
            _pluginproxy = new PluginProxy();
            _pluginproxy.Load();
            // The plug path goes through two SettingsClass conversions before the proxy splits it
            // on '?'; GetFields(0) reads only the first entry of that list.
            _pluginproxy.InitializePlugins(_sc.AppPathToExe(_sc.PlugPathToPlugins(_plug._path)));
            string fields = _pluginproxy.GetFields(0);
            string[] _fields = fields.Split(';');//Nazwy pól WDX


            bool CheckState;
            for (int i = 0; i < _fields.Length; i++)
            {
                CheckState = false;
                // The stored selection is either "*" for all fields or indices wrapped in
                // semicolons. For example ";0;2;" checks items 0 and 2. The surrounding semicolons
                // keep ";1;" from matching inside ";11;".
                if (_plug._fields.Contains("*") || _plug._fields.Contains(";" + i.ToString() + ";"))
                    CheckState = true;
                fieldsCLB.Items.Add(_fields[i], CheckState);
            }

            // The native library is released as soon as the names are read, so the open dialog
            // holds no loaded plugin.
            _pluginproxy.Free();

            this.Text = _sc.GetLangText("FieldsFormTitle");
            label1.Text = _sc.GetLangText("FieldsFormDesc");
            okBtn.Text = _sc.GetLangText("FieldsFormOK");
            cancelBtn.Text = _sc.GetLangText("FieldsFormCancel");
        }

        public event MyFieldsEventHandler UpdateFields
        {
            // The subscriber itself is stored, so removing an equal handler detaches it.
            add{
                this.updateFields += value;
            }
            remove{
                this.updateFields -= value;
            }
        }

        protected void OnUpdateFields(string fstr, int index, Size size)
        {
            if (!(this.updateFields == null))
            {
                // The size passed to subscribers is always the current window size; the size
                // argument is ignored. The caller can then reopen the dialog at the size the user
                // left it.
                this.updateFields(this, fstr, index, new Size(this.Width, this.Height));
            }
        }


        private void cancelBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }//cancelBtn_Click

        private void okBtn_Click(object sender, EventArgs e)
        {
            int count = 0;
            // The result uses the same format that FieldsForm_Load reads. With three items and 0
            // and 2 checked it becomes ";0;2;", and with none checked it stays ";". When every
            // item is checked it becomes "*", which also happens for an empty list because 0
            // equals 0.
            string result = ";";
            for (int i = 0; i < fieldsCLB.Items.Count; i++)
            {
                if (fieldsCLB.GetItemChecked(i))
                {
                    result += i.ToString() + ";";
                    count++;
                }
            }
            if (count == fieldsCLB.Items.Count)
                result = "*";

            Size size = new Size(this.Width, this.Height);

            OnUpdateFields(result, _index, size);
            this.Close();
        }//okBtn_Click

        private void General_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The OK button, the Cancel button, the list and the form all route KeyPress here, so
            // Escape closes the dialog wherever the focus is.
            if (e.KeyChar == (char)27)//escape
                this.Close();
        }
    }
}
