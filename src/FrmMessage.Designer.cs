namespace SpreadsheetManner
{
    partial class FrmMessage
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button BtnClose;
        public System.Windows.Forms.Label LblMessage;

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
            LblMessage = new Label();
            BtnClose = new Button();
            SuspendLayout();
            // 
            // LblMessage
            // 
            LblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            LblMessage.Location = new Point(12, 9);
            LblMessage.Name = "LblMessage";
            LblMessage.Size = new Size(434, 77);
            LblMessage.TabIndex = 0;
            LblMessage.Text = "label1";
            // 
            // BtnClose
            // 
            BtnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            BtnClose.Location = new Point(371, 96);
            BtnClose.Name = "BtnClose";
            BtnClose.Size = new Size(75, 23);
            BtnClose.TabIndex = 1;
            BtnClose.Text = "OK";
            BtnClose.UseVisualStyleBackColor = true;
            BtnClose.Click += BtnClose_Click;
            // 
            // FrmMessage
            // 
            AcceptButton = BtnClose;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = BtnClose;
            ClientSize = new Size(458, 131);
            Controls.Add(BtnClose);
            Controls.Add(LblMessage);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmMessage";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "メッセージ";
            Load += FrmMessage_Load;
            KeyDown += FrmMessage_KeyDown;
            ResumeLayout(false);
        }

        #endregion
    }
}
