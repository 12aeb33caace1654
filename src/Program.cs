namespace SpreadsheetManner
{
    static class Program
    {
        /// <summary>
        /// Windows Forms dialogs, drag and drop and the clipboard need a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // To customize application configuration such as set high DPI settings or default font,
            // see https://aka.ms/applicationconfiguration.
            ApplicationConfiguration.Initialize();
            Application.Run(new FrmMain());
        }
    }
}
