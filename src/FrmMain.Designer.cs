namespace SpreadsheetManner
{
    partial class FrmMain
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button BtnInputFile;
        private System.Windows.Forms.OpenFileDialog DlgInputFile;
        private System.Windows.Forms.Button BtnExec;
        private System.Windows.Forms.Label LblInputFile;
        private System.Windows.Forms.DataGridView DgvProperty;
        private System.Windows.Forms.ListBox LsbOptions;
        private System.Windows.Forms.Label LblProperty;
        private System.Windows.Forms.Label LblTranslatorOption;
        private DataGridViewTextBoxColumn Value;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            BtnInputFile = new Button();
            DlgInputFile = new OpenFileDialog();
            BtnExec = new Button();
            LblInputFile = new Label();
            DgvProperty = new DataGridView();
            Value = new DataGridViewTextBoxColumn();
            LsbOptions = new ListBox();
            LblProperty = new Label();
            LblTranslatorOption = new Label();
            ((System.ComponentModel.ISupportInitialize)DgvProperty).BeginInit();
            SuspendLayout();
            // 
            // BtnInputFile
            // 
            BtnInputFile.Location = new Point(12, 12);
            BtnInputFile.Name = "BtnInputFile";
            BtnInputFile.Size = new Size(110, 32);
            BtnInputFile.TabIndex = 0;
            BtnInputFile.Text = "対象ファイル";
            BtnInputFile.UseVisualStyleBackColor = true;
            BtnInputFile.Click += BtnInputFile_Click;
            // 
            // DlgInputFile
            // 
            DlgInputFile.DefaultExt = "xlsx";
            DlgInputFile.Filter = "Excelブック|*.xlsx";
            // 
            // BtnExec
            // 
            BtnExec.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            BtnExec.Location = new Point(12, 406);
            BtnExec.Name = "BtnExec";
            BtnExec.Size = new Size(110, 32);
            BtnExec.TabIndex = 2;
            BtnExec.Text = "実行";
            BtnExec.UseVisualStyleBackColor = true;
            BtnExec.Click += BtnExec_Click;
            // 
            // LblInputFile
            // 
            LblInputFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LblInputFile.Location = new Point(12, 47);
            LblInputFile.Name = "LblInputFile";
            LblInputFile.Size = new Size(776, 24);
            LblInputFile.TabIndex = 3;
            LblInputFile.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // DgvProperty
            // 
            DgvProperty.AllowUserToAddRows = false;
            DgvProperty.AllowUserToDeleteRows = false;
            DgvProperty.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            DgvProperty.ColumnHeadersHeight = 29;
            DgvProperty.Columns.AddRange(new DataGridViewColumn[] { Value });
            DgvProperty.EditMode = DataGridViewEditMode.EditOnEnter;
            DgvProperty.Location = new Point(12, 109);
            DgvProperty.Name = "DgvProperty";
            DgvProperty.ReadOnly = true;
            DgvProperty.RowHeadersWidth = 160;
            DgvProperty.RowTemplate.Height = 25;
            DgvProperty.RowTemplate.ReadOnly = true;
            DgvProperty.Size = new Size(776, 150);
            DgvProperty.TabIndex = 4;
            // 
            // Value
            // 
            Value.HeaderText = "値";
            Value.MinimumWidth = 160;
            Value.Name = "Value";
            Value.ReadOnly = true;
            Value.SortMode = DataGridViewColumnSortMode.NotSortable;
            Value.Width = 240;
            // 
            // LsbOptions
            // 
            LsbOptions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            LsbOptions.FormattingEnabled = true;
            LsbOptions.ItemHeight = 15;
            LsbOptions.Location = new Point(12, 297);
            LsbOptions.Name = "LsbOptions";
            LsbOptions.SelectionMode = SelectionMode.MultiSimple;
            LsbOptions.Size = new Size(776, 94);
            LsbOptions.TabIndex = 5;
            LsbOptions.Format += LsbOptions_Format;
            // 
            // LblProperty
            // 
            LblProperty.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LblProperty.Location = new Point(12, 82);
            LblProperty.Name = "LblProperty";
            LblProperty.Size = new Size(776, 24);
            LblProperty.TabIndex = 6;
            LblProperty.Text = "スプレッドシート情報";
            LblProperty.TextAlign = ContentAlignment.BottomLeft;
            // 
            // LblTranslatorOption
            // 
            LblTranslatorOption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LblTranslatorOption.Location = new Point(12, 270);
            LblTranslatorOption.Name = "LblTranslatorOption";
            LblTranslatorOption.Size = new Size(776, 24);
            LblTranslatorOption.TabIndex = 7;
            LblTranslatorOption.Text = "変換処理";
            LblTranslatorOption.TextAlign = ContentAlignment.BottomLeft;
            // 
            // FrmMain
            // 
            AllowDrop = true;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 450);
            Controls.Add(LblTranslatorOption);
            Controls.Add(LblProperty);
            Controls.Add(LsbOptions);
            Controls.Add(DgvProperty);
            Controls.Add(LblInputFile);
            Controls.Add(BtnExec);
            Controls.Add(BtnInputFile);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "FrmMain";
            Text = "スプレッドシートマナー";
            FormClosing += FrmMain_FormClosing;
            Load += FrmMain_Load;
            DragDrop += FrmMain_DragDrop;
            DragEnter += FrmMain_DragEnter;
            ((System.ComponentModel.ISupportInitialize)DgvProperty).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
