/*
 * Main window: the user picks an Excel workbook by dialog or drag and drop, sees its document
 * properties in a grid, and applies the selected view changes to it. FrmMain_Load builds the grid
 * rows and option list from two enums, then restores window bounds and selections from
 * Settings.Instance, which FrmMain_FormClosing writes back. InputFilepath is the shared state:
 * ShowProperties sets or clears it, and BtnExec_Click reads it, backs the file up and hands it to
 * a new SpreadsheetTranslator.
 */
using SpreadsheetManner.lib;

namespace SpreadsheetManner
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Empty means no workbook is loaded; BtnExec_Click refuses to run on empty, and
        /// ShowProperties resets it to empty when reading fails.
        /// </summary>
        public string InputFilepath { get; set; } = string.Empty;

        public FrmMain()
        {
            InitializeComponent();
        }

        private void BtnInputFile_Click(object sender, EventArgs e)
        {
            if (DlgInputFile.ShowDialog() != DialogResult.OK) return; // 未選択

            // Stored before reading, so ShowProperties can clear it again if the workbook cannot
            // be opened.
            InputFilepath = DlgInputFile.FileName;
            ShowProperties();
        }

        /// <summary>
        /// Fills the grid's single column, one row per GridPropertyRowIndex value, so it depends on
        /// the rows FrmMain_Load creates. On any exception the message is shown and the path, label
        /// and cells are cleared; the finally block restores the cursor either way.
        /// </summary>
        private void ShowProperties()
        {
            try
            {
                LblInputFile.Text = InputFilepath;

                // マウスカーソルを待機に変更
                Cursor.Current = Cursors.WaitCursor;

                // 登録一覧取得
                lib.SpreadsheetTranslator service = new();
                // Any failure to read the workbook goes to the catch below.
                service.ReadProperty(InputFilepath);

                // 画面に反映
                DgvProperty.Rows[(int)GridPropertyRowIndex.Title].Cells[0].Value = service.Title;
                DgvProperty.Rows[(int)GridPropertyRowIndex.Subject].Cells[0].Value = service.Subject;
                DgvProperty.Rows[(int)GridPropertyRowIndex.Author].Cells[0].Value = service.Author;
                DgvProperty.Rows[(int)GridPropertyRowIndex.LastModifiedBy].Cells[0].Value = service.LastModifiedBy;
                DgvProperty.Rows[(int)GridPropertyRowIndex.Modified].Cells[0].Value = service.Modified;
                DgvProperty.Rows[(int)GridPropertyRowIndex.Company].Cells[0].Value = service.Company;
            }
            catch (Exception ex)
            {
                var message = "ファイルが開けません。" + Environment.NewLine + ex.Message;

                ShowMessage(message);

                // 失敗したら削除する
                InputFilepath = string.Empty;
                LblInputFile.Text = string.Empty;
                ClearProperties();
            }
            finally
            {
                // マウスカーソルを元に戻す
                Cursor.Current = Cursors.Default;
            }
        }

        private void ClearProperties()
        {
            DgvProperty.Rows[(int)GridPropertyRowIndex.Title].Cells[0].Value = string.Empty;
            DgvProperty.Rows[(int)GridPropertyRowIndex.Subject].Cells[0].Value = string.Empty;
            DgvProperty.Rows[(int)GridPropertyRowIndex.Author].Cells[0].Value = string.Empty;
            DgvProperty.Rows[(int)GridPropertyRowIndex.LastModifiedBy].Cells[0].Value = string.Empty;
            DgvProperty.Rows[(int)GridPropertyRowIndex.Modified].Cells[0].Value = string.Empty;
            DgvProperty.Rows[(int)GridPropertyRowIndex.Company].Cells[0].Value = string.Empty;
        }

        /// <summary>
        /// The three checks each show a message and return before anything is touched. The workbook
        /// is then copied beside itself with a .bak extension, overwriting any earlier backup,
        /// before Execute saves over the original; for example Report.xlsx is copied to Report.bak.
        /// </summary>
        private void BtnExec_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(InputFilepath))
            {
                ShowMessage("対象ファイルを選択してください。");
                return;
            }
            if (File.Exists(InputFilepath) == false)
            {
                ShowMessage("対象ファイルが見つかりません。\n[" + InputFilepath + "]");
                return;
            }
            if (LsbOptions.SelectedItems.Count == 0)
            {
                ShowMessage("変換処理を選択してください。");
                return;
            }
            try
            {
                // 対象ファイルをコピーしてバックアップを作る
                var backupPath = Path.ChangeExtension(InputFilepath, ".bak");
                File.Copy(InputFilepath, backupPath, true);

                // 実行
                var service = new lib.SpreadsheetTranslator();
                // Each list item is a boxed TranslatorOptions value, so casting it to int gives
                // its index into Options; unselected options stay false.
                foreach (var selected in LsbOptions.SelectedItems)
                    service.Options[(int)selected] = true;
                service.Execute(InputFilepath);

                ShowMessage("完了しました。");
            }
            catch (Exception ex)
            {
                var message = "処理できませんでした。" + Environment.NewLine + ex.Message;

                ShowMessage(message);
            }
        }

        /// <summary>
        /// Shows a modal FrmMessage owned by this form and disposes it after it closes, so callers
        /// wait until the message is dismissed.
        /// </summary>
        private void ShowMessage(string message)
        {
            FrmMessage frm = new FrmMessage();
            frm.LblMessage.Text = message;
            frm.ShowDialog(this);
            frm.Dispose();
        }

        /// <summary>
        /// Settings are applied only after the option list is filled, because SetSelected needs the
        /// items to exist. If anything in the settings step throws, the message is shown and the
        /// exception is rethrown.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            // プロパティの行数設定
            DgvProperty.RowCount = Enum.GetValues(typeof(GridPropertyRowIndex)).Length;
            DgvProperty.Rows[(int)GridPropertyRowIndex.Title].HeaderCell.Value = "タイトル";
            DgvProperty.Rows[(int)GridPropertyRowIndex.Subject].HeaderCell.Value = "件名";
            DgvProperty.Rows[(int)GridPropertyRowIndex.Author].HeaderCell.Value = "作成者";
            DgvProperty.Rows[(int)GridPropertyRowIndex.LastModifiedBy].HeaderCell.Value = "前回保存者";
            DgvProperty.Rows[(int)GridPropertyRowIndex.Modified].HeaderCell.Value = "前回保存日時";
            DgvProperty.Rows[(int)GridPropertyRowIndex.Company].HeaderCell.Value = "会社";
            DgvProperty.ClearSelection();

            // 変換処理一覧を構築
            LsbOptions.Items.Clear();
            foreach (var item in Enum.GetValues(typeof(lib.TranslatorOptions)))
                LsbOptions.Items.Add(item);

            // 設定を読み込む
            try
            {
                Settings.Load();
                // With no settings file, Instance is a fresh Settings whose getters turn the zero
                // position and size into 0,0 and 900 by 700.
                Left = Settings.Instance.FormPosition.X;
                Top = Settings.Instance.FormPosition.Y;
                Width = Settings.Instance.FormSize.Width;
                Height = Settings.Instance.FormSize.Height;
                // The list holds TranslatorOptions in declaration order, so each value is its index.
                // FrmMain_FormClosing uses the same pairing.
                LsbOptions.SetSelected((int)lib.TranslatorOptions.MoveCursorToCellA1, Settings.Instance.MoveCursorToCellA1);
                LsbOptions.SetSelected((int)lib.TranslatorOptions.ShowTopSheet, Settings.Instance.ShowTopSheet);
                LsbOptions.SetSelected((int)lib.TranslatorOptions.SetZoomTo100, Settings.Instance.SetZoomTo100);
                LsbOptions.SetSelected((int)lib.TranslatorOptions.SetDisplayToNormal, Settings.Instance.SetDisplayToNormal);
                LsbOptions.SetSelected((int)lib.TranslatorOptions.HideGridlines, Settings.Instance.HideGridlines);
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// The list holds the enum values themselves; this changes only the shown text, to the
        /// Caption attribute, so SelectedItems still yields enum values.
        /// </summary>
        private void LsbOptions_Format(object sender, ListControlConvertEventArgs e)
        {
            if (e.ListItem == null) return;

            var selected = (lib.TranslatorOptions)e.ListItem;
            e.Value = selected.GetCaption();
        }

        /// <summary>
        /// Offers a copy effect for any drag over the form; FrmMain_DragDrop then ignores drops
        /// that carry no file list.
        /// </summary>
        private void FrmMain_DragEnter(object sender, DragEventArgs e)
        {
            // マウスドラッグによる入力を許可
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Only the first dropped path is taken, and it goes through the same ShowProperties path
        /// as the dialog.
        /// </summary>
        private void FrmMain_DragDrop(object? sender, DragEventArgs e)
        {
            if (e.Data == null) return;
            if (e.Data.GetDataPresent(DataFormats.FileDrop) == false) return;

            // ドラッグ＆ドロップ元のファイルパスを取得
            var filepaths = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            InputFilepath = filepaths[0];
            ShowProperties();
        }

        /// <summary>
        /// Reads the selections back with the same enum-to-index pairing as FrmMain_Load. A save
        /// failure is shown but closing continues, since e.Cancel is left unset.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Settings.Instance.FormPosition = new(Left, Top);
                Settings.Instance.FormSize = new(Width, Height);
                Settings.Instance.MoveCursorToCellA1 = LsbOptions.GetSelected((int)lib.TranslatorOptions.MoveCursorToCellA1);
                Settings.Instance.ShowTopSheet = LsbOptions.GetSelected((int)lib.TranslatorOptions.ShowTopSheet);
                Settings.Instance.SetZoomTo100 = LsbOptions.GetSelected((int)lib.TranslatorOptions.SetZoomTo100);
                Settings.Instance.SetDisplayToNormal = LsbOptions.GetSelected((int)lib.TranslatorOptions.SetDisplayToNormal);
                Settings.Instance.HideGridlines = LsbOptions.GetSelected((int)lib.TranslatorOptions.HideGridlines);
                Settings.Save();
            }
            catch (Exception ex)
            {
                var message = "設定を保存できませんでした。" + Environment.NewLine + ex.Message;
                ShowMessage(message);
            }
        }
    }
}
