/*
 * Uses ClosedXML to read a workbook's document properties and to rewrite its sheet view settings
 * in place. Options holds one flag per TranslatorOptions member, all false after construction,
 * which callers set by index before Execute. ReadProperty opens the file for reading with write
 * sharing allowed and copies the properties, turning missing strings into empty ones; Execute
 * loads the workbook, applies each enabled change to its worksheets and saves over the same file.
 */
using ClosedXML.Excel;

namespace SpreadsheetManner.lib
{
    /// <summary>
    /// 変換処理一覧
    /// </summary>
    public enum TranslatorOptions
    {
        /// <summary>
        /// Declaration order gives the index into Options and the list box position in FrmMain.
        /// </summary>
        [Caption("カーソルをA1セルに移動する")]
        MoveCursorToCellA1,
        /// <summary>
        /// Each Caption is the text FrmMain's option list shows for that member, through
        /// GetCaption.
        /// </summary>
        [Caption("先頭シートを表示する")]
        ShowTopSheet,
        [Caption("ズームを100%にする")]
        SetZoomTo100,
        [Caption("表示を「標準」にする")]
        SetDisplayToNormal,
        [Caption("目盛線を非表示にする")]
        HideGridlines
    }

    /// <summary>
    /// スプレッドシートマナー
    /// </summary>
    internal class SpreadsheetTranslator
    {
        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; set; } = string.Empty;

        /// <summary>
        /// 件名
        /// </summary>
        public string Subject { get; set; } = string.Empty;

        /// <summary>
        /// 作成者
        /// </summary>
        public string Author { get; set; } = string.Empty;

        /// <summary>
        /// 前回保存者
        /// </summary>
        public string LastModifiedBy { get; set; } = string.Empty;

        /// <summary>
        /// 前回保存日時
        /// </summary>
        public DateTime? Modified { get; set; }

        /// <summary>
        /// 会社
        /// </summary>
        public string Company { get; set; } = string.Empty;

        /// <summary>
        /// 変換処理一覧
        /// </summary> 
        public List<bool> Options => _options;
        /// <summary>
        /// Filled in the constructor with one false per TranslatorOptions member, so a member cast
        /// to int indexes its own flag; for example SetZoomTo100 is entry 2.
        /// </summary>
        readonly List<bool> _options = new();

        #region Methods

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SpreadsheetTranslator()
        {
            for (int index = 0; index < Enum.GetValues(typeof(TranslatorOptions)).Length; index++)
                _options.Add(false);
        }

        /// <summary>
        /// ファイルのプロパティを読み込む
        /// </summary>
        /// <param name="filepath">ファイルパス</param>
        public void ReadProperty(string filepath)
        {
            // Throws InvalidOperationException for an empty or missing path before any stream is
            // opened; ShowProperties shows that message.
            CheckFileExistence(filepath);

            using FileStream stream = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            using IXLWorkbook book = new XLWorkbook(stream);

            // プロパティを取得
            Author = book.Properties.Author ?? string.Empty;
            Company = book.Properties.Company ?? string.Empty;
            LastModifiedBy = book.Properties.LastModifiedBy ?? string.Empty;
            // Assigned as is, without an empty fallback, since the field is a nullable DateTime.
            Modified = book.Properties.Modified;
            Subject = book.Properties.Subject ?? string.Empty;
            Title = book.Properties.Title ?? string.Empty;
        }

        /// <summary>
        /// スプレッドシートを変換する
        /// </summary>
        /// <param name="filepath">スプレッドシートのファイルパス</param>
        public void Execute(string filepath)
        {
            // The workbook is loaded by path, so the final book.Save overwrites that file. Enabled
            // options are applied in this fixed order, not the order of selection: with both
            // SetDisplayToNormal and SetZoomTo100 on, a sheet first takes its normal-view zoom and
            // then ends at 100. ShowTopSheet deselects every tab before making the first sheet
            // active and selected, so it ends as the only selected tab.
            CheckFileExistence(filepath);

            // ファイルを読み込む
            using IXLWorkbook book = new XLWorkbook(filepath);

            // 「カーソルをA1セルに移動する」が選択されていたら
            if (_options[(int)TranslatorOptions.MoveCursorToCellA1])
            {
                // すべてのシートで、選択されている領域を削除し、カーソル位置をA1に移動
                foreach (var sheet in book.Worksheets)
                {
                    // 領域を削除
                    sheet.SelectedRanges.RemoveAll();
                    // A1をカーソルのアクティブセルに
                    sheet.Cell("A1").SetActive();
                    // シートの画面の左上のセルをA1に移動
                    // これをやらないとA1にカーソルをしても、画面は移動しない
                    sheet.SheetView.TopLeftCellAddress = sheet.Cell("A1").Address;
                }
            }
            // 「先頭シートを表示する」が選択されていたら
            if (_options[(int)TranslatorOptions.ShowTopSheet])
            {
                // すべてのシートのタブにアクティブを解除
                foreach (var sheet in book.Worksheets)
                    sheet.SetTabSelected(false);

                // 先頭に移動
                book.Worksheet(position: 1).SetTabActive();
                // 先頭にグループ化
                book.Worksheet(position: 1).SetTabSelected();
            }
            // 「表示を「標準」にする」が選択されていたら
            if (_options[(int)TranslatorOptions.SetDisplayToNormal])
            {
                // すべてのシートを標準表示に
                foreach (var sheet in book.Worksheets)
                {
                    // 標準表示を設定
                    sheet.SheetView.SetView(XLSheetViewOptions.Normal);
                    // 表示倍率を標準表示の倍率に
                    sheet.SheetView.ZoomScale = sheet.SheetView.ZoomScaleNormal;
                }
            }
            // 「ズームを100%にする」が選択されていたら
            if (_options[(int)TranslatorOptions.SetZoomTo100])
            {
                // すべてのシートにズーム倍率を100％に設定 (1～400%)
                foreach (var sheet in book.Worksheets)
                    sheet.SheetView.ZoomScale = 100;
            }
            // 「目盛線を非表示にする」が選択されていたら
            if (_options[(int)TranslatorOptions.HideGridlines])
            {
                // すべてのシートの目盛線を非表示 (シート毎に設定)
                foreach (var sheet in book.Worksheets)
                    sheet.SetShowGridLines(false);
            }

            // 上書きして保存
            book.Save();
        }

        /// <summary>
        /// ファイル存在チェック
        /// </summary>
        /// <param name="filepath">チェックするファイルのパス</param>
        /// <exception cref="InvalidOperationException">ファイルが存在しない場合</exception>
        private static void CheckFileExistence(string filepath)
        {
            // Empty and missing paths get separate messages; a null path is not equal to the empty
            // string and goes on to File.Exists, which returns false for null.
            if (filepath == string.Empty)
                throw new InvalidOperationException("input filepath empty.");
            if (!File.Exists(filepath))
                throw new InvalidOperationException(filepath + " does not exist.");
        }

        #endregion
    }
}
