namespace Comparer
{
    partial class NamesForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label NewLabel(string name, int x, int y, int width)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Location = new System.Drawing.Point(x, y);
            label.Name = name;
            label.Size = new System.Drawing.Size(width, 18);
            label.AutoEllipsis = true;
            return label;
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.closeBtn = new System.Windows.Forms.Button();
            this.singleGB = new System.Windows.Forms.GroupBox();
            this.doubleGB = new System.Windows.Forms.GroupBox();
            this.fileLabel = NewLabel("fileLabel", 10, 22, 80);
            this.fileValue = NewLabel("fileValue", 95, 22, 250);
            this.singleOutLabel = NewLabel("singleOutLabel", 10, 44, 80);
            this.singleOutValue = NewLabel("singleOutValue", 95, 44, 250);
            this.firstLabel = NewLabel("firstLabel", 10, 22, 80);
            this.firstValue = NewLabel("firstValue", 95, 22, 250);
            this.secondLabel = NewLabel("secondLabel", 10, 44, 80);
            this.secondValue = NewLabel("secondValue", 95, 44, 250);
            this.doubleOutLabel = NewLabel("doubleOutLabel", 10, 66, 80);
            this.doubleOutValue = NewLabel("doubleOutValue", 95, 66, 250);
            this.singleGB.SuspendLayout();
            this.doubleGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeBtn
            // 
            this.closeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeBtn.Location = new System.Drawing.Point(285, 190);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(75, 23);
            this.closeBtn.TabIndex = 0;
            this.closeBtn.Text = "Close";
            this.closeBtn.UseVisualStyleBackColor = true;
            this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
            // 
            // singleGB
            // 
            this.singleGB.Controls.Add(this.fileLabel);
            this.singleGB.Controls.Add(this.fileValue);
            this.singleGB.Controls.Add(this.singleOutLabel);
            this.singleGB.Controls.Add(this.singleOutValue);
            this.singleGB.Location = new System.Drawing.Point(10, 10);
            this.singleGB.Name = "singleGB";
            this.singleGB.Size = new System.Drawing.Size(350, 70);
            this.singleGB.TabIndex = 1;
            this.singleGB.TabStop = false;
            this.singleGB.Text = "Single file mode";
            // 
            // doubleGB
            // 
            this.doubleGB.Controls.Add(this.firstLabel);
            this.doubleGB.Controls.Add(this.firstValue);
            this.doubleGB.Controls.Add(this.secondLabel);
            this.doubleGB.Controls.Add(this.secondValue);
            this.doubleGB.Controls.Add(this.doubleOutLabel);
            this.doubleGB.Controls.Add(this.doubleOutValue);
            this.doubleGB.Location = new System.Drawing.Point(10, 88);
            this.doubleGB.Name = "doubleGB";
            this.doubleGB.Size = new System.Drawing.Size(350, 94);
            this.doubleGB.TabIndex = 2;
            this.doubleGB.TabStop = false;
            this.doubleGB.Text = "Double files mode";
            // 
            // NamesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 223);
            this.Controls.Add(this.doubleGB);
            this.Controls.Add(this.singleGB);
            this.Controls.Add(this.closeBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NamesForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Output names preview";
            this.Load += new System.EventHandler(this.NamesForm_Load);
            this.singleGB.ResumeLayout(false);
            this.doubleGB.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.GroupBox singleGB;
        private System.Windows.Forms.GroupBox doubleGB;
        private System.Windows.Forms.Label fileLabel;
        private System.Windows.Forms.Label fileValue;
        private System.Windows.Forms.Label singleOutLabel;
        private System.Windows.Forms.Label singleOutValue;
        private System.Windows.Forms.Label firstLabel;
        private System.Windows.Forms.Label firstValue;
        private System.Windows.Forms.Label secondLabel;
        private System.Windows.Forms.Label secondValue;
        private System.Windows.Forms.Label doubleOutLabel;
        private System.Windows.Forms.Label doubleOutValue;
    }
}
