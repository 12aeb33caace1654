/*
 * Window bounds and the five option flags, persisted through XmlSerializer in settings.config
 * under the user's application-data folder, in a subfolder named from the company and product
 * names. Instance holds the live values: Load replaces it only when the file exists, and Save
 * writes it out whole.
 */
using System.Xml.Serialization;

namespace SpreadsheetManner
{
    public class Settings
    {
        /// <summary>
        /// 画面の位置
        /// </summary>
        private Point _formPosition;
        public Point FormPosition
        {
            // Clamps each coordinate to at least 0 and writes the result back into the field, so a
            // stored (-8, 120) is read, and later saved, as (0, 120).
            get
            {
                // 負数の場合は画面の原点に移動
                _formPosition.X = _formPosition.X > 0 ? _formPosition.X : 0;
                _formPosition.Y = _formPosition.Y > 0 ? _formPosition.Y : 0;
                return _formPosition;

            }
            set
            {
                _formPosition = value;
            }
        }

        /// <summary>
        /// 画面のサイズ
        /// </summary>
        private Size _formSize;
        public Size FormSize
        {
            // Non-positive width or height becomes 900 or 700 and is stored back; a fresh (0, 0)
            // reads as (900, 700).
            get
            {
                // 未設定時はデフォルトサイズ
                _formSize.Width = _formSize.Width > 0 ? _formSize.Width : 900;
                _formSize.Height = _formSize.Height > 0 ? _formSize.Height : 700;
                return _formSize;
            }
            set
            {
                _formSize = value;
            }
        }

        /// <summary>
        /// 目盛線を非表示にする
        /// </summary>
        public bool HideGridlines { get; set; }

        /// <summary>
        /// カーソルをA1セルに移動する
        /// </summary>
        public bool MoveCursorToCellA1 { get; set; }

        /// <summary>
        /// 先頭シートを表示する
        /// </summary>
        public bool ShowTopSheet { get; set; }

        /// <summary>
        /// 表示を「標準」にする
        /// </summary>
        public bool SetDisplayToNormal { get; set; }

        /// <summary>
        /// ズームを100%にする
        /// </summary>
        public bool SetZoomTo100 { get; set; }

        /// <summary>
        /// シリアライズ用のインスタンス
        /// </summary>
        [XmlIgnore]
        public static Settings Instance { get; set; } = new();

        /// <summary>
        /// A missing file is not an error and keeps the current Instance; a root that does not
        /// deserialize to Settings raises FileLoadException, and XmlSerializer errors reach the
        /// caller.
        /// </summary>
        public static void Load()
        {
            // ファイル存在チェック
            var filepath = GetSettingPath();
            if (File.Exists(filepath) == false) return;

            // XMLから読み込む
            using FileStream stream = new(filepath, FileMode.Open, FileAccess.Read);
            XmlSerializer serializer = new(typeof(Settings));
            if (serializer.Deserialize(stream) is not Settings settings)
                throw new FileLoadException("設定ファイル読み込みエラー。");

            Instance = settings;
        }

        /// <summary>
        /// FileMode.Create truncates any existing file, so the previous contents are fully
        /// replaced.
        /// </summary>
        public static void Save()
        {
            // XMLで書き込む
            using FileStream stream = new(GetSettingPath(), FileMode.Create, FileAccess.Write);
            XmlSerializer serializer = new(typeof(Settings));
            serializer.Serialize(stream, Instance);
        }

        /// <summary>
        /// Creates the folder on demand, so Load may create it even though it only reads.
        /// </summary>
        private static string GetSettingPath()
        {
            var parent = Path.Combine(Environment.GetFolderPath(
                Environment.SpecialFolder.ApplicationData),
                Application.CompanyName,
                Application.ProductName);

            // ディレクトリ存在チェック
            if (Directory.Exists(parent) == false) Directory.CreateDirectory(parent);

            return Path.Combine(parent, "settings.config");
        }
    }
}
