namespace SpreadsheetManner
{
    /// <summary>
    /// net48 の SDK はこのクラスを生成しないため、起動時の設定をここで行う
    /// </summary>
    internal static class ApplicationConfiguration
    {
        /// <summary>
        /// Windows Forms の起動に必要な設定
        /// </summary>
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
