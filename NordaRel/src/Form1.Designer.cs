namespace NordaRel
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.label1 = new System.Windows.Forms.Label();
            this._tbInputFileName = new System.Windows.Forms.TextBox();
            this._btnInputFile = new System.Windows.Forms.Button();
            this._btnOutputDirectory = new System.Windows.Forms.Button();
            this._tbOutputDirectory = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._cbSeparator = new System.Windows.Forms.ComboBox();
            this._cbTransform = new System.Windows.Forms.ComboBox();
            this._btnStart = new System.Windows.Forms.Button();
            this._pnlContent = new System.Windows.Forms.Panel();
            this._cbIsNumberFirst = new System.Windows.Forms.CheckBox();
            this._cbXySwapped = new System.Windows.Forms.CheckBox();
            this._cbWriteType = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this._btnHelp = new System.Windows.Forms.Button();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this._pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Dane wejściowe:";
            // 
            // _tbInputFileName
            // 
            this._tbInputFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tbInputFileName.Location = new System.Drawing.Point(114, 10);
            this._tbInputFileName.Name = "_tbInputFileName";
            this._tbInputFileName.ReadOnly = true;
            this._tbInputFileName.Size = new System.Drawing.Size(322, 20);
            this._tbInputFileName.TabIndex = 1;
            // 
            // _btnInputFile
            // 
            this._btnInputFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnInputFile.Location = new System.Drawing.Point(442, 8);
            this._btnInputFile.Name = "_btnInputFile";
            this._btnInputFile.Size = new System.Drawing.Size(30, 23);
            this._btnInputFile.TabIndex = 2;
            this._btnInputFile.Text = "...";
            this._btnInputFile.UseVisualStyleBackColor = true;
            this._btnInputFile.Click += new System.EventHandler(this._btnInputFile_Click);
            // 
            // _btnOutputDirectory
            // 
            this._btnOutputDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnOutputDirectory.Location = new System.Drawing.Point(442, 34);
            this._btnOutputDirectory.Name = "_btnOutputDirectory";
            this._btnOutputDirectory.Size = new System.Drawing.Size(30, 23);
            this._btnOutputDirectory.TabIndex = 5;
            this._btnOutputDirectory.Text = "...";
            this._btnOutputDirectory.UseVisualStyleBackColor = true;
            this._btnOutputDirectory.Click += new System.EventHandler(this._btnOutputDirectory_Click);
            // 
            // _tbOutputDirectory
            // 
            this._tbOutputDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tbOutputDirectory.Location = new System.Drawing.Point(114, 36);
            this._tbOutputDirectory.Name = "_tbOutputDirectory";
            this._tbOutputDirectory.ReadOnly = true;
            this._tbOutputDirectory.Size = new System.Drawing.Size(322, 20);
            this._tbOutputDirectory.TabIndex = 4;
            this._tbOutputDirectory.Text = "C:\\";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Katalog wyjściowy:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 138);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Transformacja:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 111);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Separator:";
            // 
            // _cbSeparator
            // 
            this._cbSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cbSeparator.FormattingEnabled = true;
            this._cbSeparator.Location = new System.Drawing.Point(114, 108);
            this._cbSeparator.Name = "_cbSeparator";
            this._cbSeparator.Size = new System.Drawing.Size(322, 21);
            this._cbSeparator.TabIndex = 10;
            // 
            // _cbTransform
            // 
            this._cbTransform.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cbTransform.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbTransform.FormattingEnabled = true;
            this._cbTransform.Location = new System.Drawing.Point(114, 135);
            this._cbTransform.Name = "_cbTransform";
            this._cbTransform.Size = new System.Drawing.Size(322, 21);
            this._cbTransform.TabIndex = 11;
            // 
            // _btnStart
            // 
            this._btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._btnStart.Location = new System.Drawing.Point(114, 206);
            this._btnStart.Name = "_btnStart";
            this._btnStart.Size = new System.Drawing.Size(270, 43);
            this._btnStart.TabIndex = 13;
            this._btnStart.Text = "Rozpocznij transformację";
            this._btnStart.UseVisualStyleBackColor = true;
            this._btnStart.Click += new System.EventHandler(this._btnStart_Click);
            // 
            // _pnlContent
            // 
            this._pnlContent.Controls.Add(this._cbIsNumberFirst);
            this._pnlContent.Controls.Add(this._cbXySwapped);
            this._pnlContent.Controls.Add(this._cbWriteType);
            this._pnlContent.Controls.Add(this.label6);
            this._pnlContent.Controls.Add(this._btnHelp);
            this._pnlContent.Controls.Add(this.label1);
            this._pnlContent.Controls.Add(this._tbInputFileName);
            this._pnlContent.Controls.Add(this._btnStart);
            this._pnlContent.Controls.Add(this._btnInputFile);
            this._pnlContent.Controls.Add(this._cbTransform);
            this._pnlContent.Controls.Add(this.label2);
            this._pnlContent.Controls.Add(this._cbSeparator);
            this._pnlContent.Controls.Add(this._tbOutputDirectory);
            this._pnlContent.Controls.Add(this._btnOutputDirectory);
            this._pnlContent.Controls.Add(this.label5);
            this._pnlContent.Controls.Add(this.label3);
            this._pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlContent.Location = new System.Drawing.Point(0, 0);
            this._pnlContent.Name = "_pnlContent";
            this.helpProvider1.SetShowHelp(this._pnlContent, false);
            this._pnlContent.Size = new System.Drawing.Size(477, 261);
            this._pnlContent.TabIndex = 15;
            // 
            // _cbWriteType
            // 
            this._cbWriteType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cbWriteType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbWriteType.FormattingEnabled = true;
            this._cbWriteType.Location = new System.Drawing.Point(114, 162);
            this._cbWriteType.Name = "_cbWriteType";
            this._cbWriteType.Size = new System.Drawing.Size(322, 21);
            this._cbWriteType.TabIndex = 16;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 165);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Zapis wyników:";
            // 
            // _btnHelp
            // 
            this._btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("_btnHelp.Image")));
            this._btnHelp.Location = new System.Drawing.Point(435, 223);
            this._btnHelp.Name = "_btnHelp";
            this._btnHelp.Size = new System.Drawing.Size(30, 26);
            this._btnHelp.TabIndex = 14;
            this._btnHelp.UseVisualStyleBackColor = true;
            this._btnHelp.Click += new System.EventHandler(this._btnHelp_Click);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "";
            // 
            // _cbXySwapped
            // 
            this._cbXySwapped.AutoSize = true;
            this._cbXySwapped.Location = new System.Drawing.Point(114, 62);
            this._cbXySwapped.Name = "_cbXySwapped";
            this._cbXySwapped.Size = new System.Drawing.Size(134, 17);
            this._cbXySwapped.TabIndex = 17;
            this._cbXySwapped.Text = "Zamień miejscami X i Y";
            this._cbXySwapped.UseVisualStyleBackColor = true;
            // 
            // _cbIsNumberFirst
            // 
            this._cbIsNumberFirst.AutoSize = true;
            this._cbIsNumberFirst.Checked = true;
            this._cbIsNumberFirst.CheckState = System.Windows.Forms.CheckState.Checked;
            this._cbIsNumberFirst.Location = new System.Drawing.Point(114, 85);
            this._cbIsNumberFirst.Name = "_cbIsNumberFirst";
            this._cbIsNumberFirst.Size = new System.Drawing.Size(150, 17);
            this._cbIsNumberFirst.TabIndex = 18;
            this._cbIsNumberFirst.Text = "Plik zawiera numer punktu";
            this._cbIsNumberFirst.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(477, 261);
            this.Controls.Add(this._pnlContent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "NordaRelformacja";
            this.Load += new System.EventHandler(this.Form1_Load);
            this._pnlContent.ResumeLayout(false);
            this._pnlContent.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _tbInputFileName;
        private System.Windows.Forms.Button _btnInputFile;
        private System.Windows.Forms.Button _btnOutputDirectory;
        private System.Windows.Forms.TextBox _tbOutputDirectory;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox _cbSeparator;
        private System.Windows.Forms.ComboBox _cbTransform;
        private System.Windows.Forms.Button _btnStart;
        private System.Windows.Forms.Panel _pnlContent;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Button _btnHelp;
        private System.Windows.Forms.ComboBox _cbWriteType;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox _cbIsNumberFirst;
        private System.Windows.Forms.CheckBox _cbXySwapped;
    }
}
