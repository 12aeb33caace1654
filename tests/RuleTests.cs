/*
 * Tests the conversion service, workbook reading, option captions and settings limits without any
 * form. Each conversion test makes a fresh workbook with Workbooks.Create, switches on the chosen
 * options, runs the service on the file in place and reopens it with ClosedXML to read the result.
 */
using ClosedXML.Excel;
using SpreadsheetManner.lib;
using Xunit;

namespace SpreadsheetManner.Tests
{
    /// <summary>
    /// The rules under the jobs: the conversions, reading a workbook, captions and settings.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Options is indexed by each enum value's integer, so every value passed must be a valid
        /// index; the caller disposes the reopened workbook.
        /// </summary>
        static XLWorkbook Execute(params TranslatorOptions[] options)
        {
            var path = Workbooks.Create();
            var service = new SpreadsheetTranslator();
            foreach (var option in options)
                service.Options[(int)option] = true;
            service.Execute(path);
            return new XLWorkbook(path);
        }

        [Fact]
        public void Execute_AppliesEveryConversionToEverySheet()
        {
            // Passing every enum value at once covers how the zoom and normal-view options
            // interact.
            using var book = Execute((TranslatorOptions[])Enum.GetValues(typeof(TranslatorOptions)));

            // Showing the top sheet moves both the active and the selected tab from the second
            // sheet to the first.
            Assert.Equal(new[] { true, false }, book.Worksheets.Select(sheet => sheet.TabActive));
            Assert.Equal(new[] { true, false }, book.Worksheets.Select(sheet => sheet.TabSelected));
            foreach (var sheet in book.Worksheets)
            {
                Assert.Equal("A1", sheet.ActiveCell?.Address.ToString());
                // Moving the cursor to A1 also drops the B2:C3 selection made by Workbooks.Create.
                Assert.DoesNotContain(sheet.SelectedRanges, range => range.RangeAddress.ToString() == "B2:C3");
                // A1 is the default, which ClosedXML does not write back.
                Assert.NotEqual("D4", sheet.SheetView.TopLeftCellAddress.ToString());
                Assert.Equal(XLSheetViewOptions.Normal, sheet.SheetView.View);
                // Zoom 100% wins over the normal view's zoom of 120%.
                Assert.Equal(100, sheet.SheetView.ZoomScale);
                Assert.False(sheet.ShowGridLines);
            }
        }

        [Fact]
        public void Execute_NormalViewAloneTakesTheNormalZoomAndLeavesTheRest()
        {
            using var book = Execute(TranslatorOptions.SetDisplayToNormal);

            // The second sheet stays active, since the top-sheet option was off.
            Assert.True(book.Worksheet(2).TabActive);
            foreach (var sheet in book.Worksheets)
            {
                Assert.Equal(XLSheetViewOptions.Normal, sheet.SheetView.View);
                // 120 is the normal-view zoom Workbooks.Create stored; the page layout zoom of 150
                // is not kept.
                Assert.Equal(120, sheet.SheetView.ZoomScale);
                Assert.Equal("C3", sheet.ActiveCell?.Address.ToString());
                Assert.Equal("D4", sheet.SheetView.TopLeftCellAddress.ToString());
                Assert.True(sheet.ShowGridLines);
            }
        }

        [Fact]
        public void ReadProperty_RefusesAnEmptyOrMissingPath()
        {
            var service = new SpreadsheetTranslator();

            // An empty path and a missing file both throw the same exception type.
            Assert.Throws<InvalidOperationException>(() => service.ReadProperty(string.Empty));
            Assert.Throws<InvalidOperationException>(() => service.ReadProperty(Path.Combine(Workbooks.NewFolder(), "gone.xlsx")));
        }

        [Fact]
        public void GetCaption_IsEmptyWithoutACaption()
        {
            // 99 is no defined option and DayOfWeek has no caption, so both give an empty string;
            // the extension accepts any enum.
            Assert.Equal(string.Empty, ((TranslatorOptions)99).GetCaption());
            Assert.Equal(string.Empty, DayOfWeek.Monday.GetCaption());
        }

        [Fact]
        public void Settings_ClampsANegativePlaceAndAMissingSize()
        {
            var settings = new Settings { FormPosition = new Point(-8, 20), FormSize = new Size(0, 300) };

            // A negative X of -8 is raised to 0 while Y of 20 is kept; a width of 0 becomes 900
            // while the height of 300 stays.
            Assert.Equal(new Point(0, 20), settings.FormPosition);
            Assert.Equal(new Size(900, 300), settings.FormSize);
        }
    }
}
