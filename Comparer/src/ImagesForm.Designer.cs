namespace Comparer
{
    partial class ImagesForm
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.closeBtn = new System.Windows.Forms.Button();
            this.singleGB = new System.Windows.Forms.GroupBox();
            this.singlePB = new System.Windows.Forms.PictureBox();
            this.doubleGB = new System.Windows.Forms.GroupBox();
            this.doublePB = new System.Windows.Forms.PictureBox();
            this.singleGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.singlePB)).BeginInit();
            this.doubleGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doublePB)).BeginInit();
            this.SuspendLayout();
            // 
            // closeBtn
            // 
            this.closeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeBtn.Location = new System.Drawing.Point(205, 223);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(75, 23);
            this.closeBtn.TabIndex = 0;
            this.closeBtn.Text = "Close";
            this.closeBtn.UseVisualStyleBackColor = true;
            this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
            // 
            // singleGB
            // 
            this.singleGB.Controls.Add(this.singlePB);
            this.singleGB.Location = new System.Drawing.Point(10, 10);
            this.singleGB.Name = "singleGB";
            this.singleGB.Size = new System.Drawing.Size(270, 100);
            this.singleGB.TabIndex = 1;
            this.singleGB.TabStop = false;
            this.singleGB.Text = "Single file mode";
            // 
            // singlePB
            // 
            this.singlePB.BackColor = System.Drawing.Color.White;
            this.singlePB.Location = new System.Drawing.Point(10, 20);
            this.singlePB.Name = "singlePB";
            this.singlePB.Size = new System.Drawing.Size(100, 50);
            this.singlePB.TabIndex = 0;
            this.singlePB.TabStop = false;
            // 
            // doubleGB
            // 
            this.doubleGB.Controls.Add(this.doublePB);
            this.doubleGB.Location = new System.Drawing.Point(10, 116);
            this.doubleGB.Name = "doubleGB";
            this.doubleGB.Size = new System.Drawing.Size(270, 100);
            this.doubleGB.TabIndex = 2;
            this.doubleGB.TabStop = false;
            this.doubleGB.Text = "Double files mode";
            // 
            // doublePB
            // 
            this.doublePB.BackColor = System.Drawing.Color.White;
            this.doublePB.Location = new System.Drawing.Point(10, 20);
            this.doublePB.Name = "doublePB";
            this.doublePB.Size = new System.Drawing.Size(100, 50);
            this.doublePB.TabIndex = 0;
            this.doublePB.TabStop = false;
            // 
            // ImagesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 258);
            this.Controls.Add(this.doubleGB);
            this.Controls.Add(this.singleGB);
            this.Controls.Add(this.closeBtn);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImagesForm";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Image header preview";
            this.Load += new System.EventHandler(this.ImagesForm_Load);
            this.singleGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.singlePB)).EndInit();
            this.doubleGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.doublePB)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.GroupBox singleGB;
        private System.Windows.Forms.GroupBox doubleGB;
        private System.Windows.Forms.PictureBox singlePB;
        private System.Windows.Forms.PictureBox doublePB;

    }
}
