/*
 * Builds throwaway folders and a sample workbook whose properties and sheet views the tests check
 * against. Each call to Create uses a new folder, so tests never share a workbook file.
 */
using ClosedXML.Excel;

namespace SpreadsheetManner.Tests
{
    internal static class Workbooks
    {
        public static string NewFolder()
        {
            // The GUID in N format gives a fresh 32-digit folder name on each call; the folders
            // are left in the temp directory.
            var folder = Path.Combine(Path.GetTempPath(), "SpreadsheetManner.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Two sheets, the second active and selected, each zoomed to 150% in page layout view
        /// (normal-view zoom 120%), with B2:C3 selected, C3 active, D4 top left and gridlines shown.
        /// </summary>
        public static string Create()
        {
            var path = Path.Combine(NewFolder(), "book.xlsx");
            using var book = new XLWorkbook();
            book.Properties.Title = "題名";
            book.Properties.Subject = "主題";
            book.Properties.Author = "作者";
            book.Properties.LastModifiedBy = "保存者";
            book.Properties.Company = "会社名";
            // These six property values are what the drop test expects in the grid rows.
            book.Properties.Modified = new DateTime(2026, 1, 2, 3, 4, 5);
            foreach (var name in new[] { "first", "second" })
            {
                var sheet = book.AddWorksheet(name);
                // Each sheet gets a value in E6 so neither is empty.
                sheet.Cell("E6").Value = name;
                sheet.Range("B2:C3").Select();
                sheet.Cell("C3").SetActive();
                sheet.SheetView.TopLeftCellAddress = sheet.Cell("D4").Address;
                sheet.SheetView.View = XLSheetViewOptions.PageLayout;
                sheet.SheetView.ZoomScale = 150;
                // ZoomScaleNormal is the zoom a sheet takes when switched to normal view, which
                // RuleTests checks as 120.
                sheet.SheetView.ZoomScaleNormal = 120;
            }
            // The first sheet's tab selection is cleared so only the second sheet is active and
            // selected, the state the top-sheet option must undo.
            book.Worksheet(1).SetTabSelected(false);
            book.Worksheet(2).SetTabActive().SetTabSelected();
            book.SaveAs(path);
            return path;
        }
    }
}
