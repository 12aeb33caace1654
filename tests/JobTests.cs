/*
 * Drives the main and message forms through protected hooks exposed by two probe subclasses, using
 * workbooks from Workbooks and catching each message form with a timer that records and closes it.
 * Each test builds its own form, shows it, acts on it and then reads back control state, files on
 * disk or the captured message texts. The settings folder is redirected in the static constructor
 * before any test in this class runs. The assembly-wide attribute stops tests from running in
 * parallel; these tests share that folder, the clipboard and Settings.Instance.
 */
using ClosedXML.Excel;
using SpreadsheetManner.lib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SpreadsheetManner.Tests
{
    /// <summary>
    /// One test for each job of FrmMain and FrmMessage, as Program.Main shows them.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Mono puts the application data folder under XDG_CONFIG_HOME: the user's settings file
        /// stays out of reach.
        /// </summary>
        static readonly string ApplicationData = Workbooks.NewFolder();

        /// <summary>
        /// Static field initializers run before this body, so the variable is set to the fresh
        /// folder already held in ApplicationData; the Close test later looks for settings.config
        /// beneath it.
        /// </summary>
        static JobTests() => Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ApplicationData);

        class MainProbe : FrmMain
        {
            /// <summary>
            /// Looks up a direct child of the form by its Name through the string indexer; an
            /// absent name yields null, which fails at the test's first member access.
            /// </summary>
            public T Get<T>(string name) where T : Control => (T)Controls[name];

            /// <summary>
            /// Takes the first-column cell value of each grid row in row order, so index 0 lines up
            /// with the first row header checked in the Start test.
            /// </summary>
            public List<object?> Values => Get<DataGridView>("DgvProperty").Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value).ToList<object?>();

            /// <summary>
            /// Calls the protected drop handler directly with a file-drop data object holding one
            /// path, so no real drag operation or mouse position is involved.
            /// </summary>
            public void Drop(string path) => OnDragDrop(new DragEventArgs(
                new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        class MessageProbe : FrmMessage
        {
            /// <summary>
            /// Raises the key handler directly, so the test does not depend on which control holds
            /// focus.
            /// </summary>
            public void Press(Keys keys) => OnKeyDown(new KeyEventArgs(keys));

            /// <summary>
            /// ProcessDialogKey returns true when the form handled the key; the Message test
            /// asserts that for both Enter and Escape.
            /// </summary>
            public bool DialogKey(Keys keys) => ProcessDialogKey(keys);
        }

        /// <summary>
        /// Runs the action and returns the texts of the messages it showed, closing each one.
        /// </summary>
        static List<string> Messages(Action action)
        {
            var messages = new List<string>();
            // A Windows Forms timer ticks on this thread's message loop, so ticks only arrive
            // while the action is pumping messages, as a modal message form does; closing that
            // form is what lets the action return.
            using var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // ToList copies the open forms first, because closing a form removes it from
                // Application.OpenForms during the loop.
                foreach (var frm in Application.OpenForms.OfType<FrmMessage>().ToList())
                {
                    messages.Add(frm.LblMessage.Text);
                    frm.Close();
                }
            };
            timer.Start();
            action();
            timer.Stop();
            // Texts come back in the order the forms were found; an action that shows no message
            // returns an empty list.
            return messages;
        }

        [Fact]
        public void Start_ShowsRowHeadersAndCaptions()
        {
            using var frm = new MainProbe();
            frm.Show();

            var rows = frm.Get<DataGridView>("DgvProperty").Rows.Cast<DataGridViewRow>();
            Assert.Equal(new[] { "タイトル", "件名", "作成者", "前回保存者", "前回保存日時", "会社" }, rows.Select(row => row.HeaderCell.Value));
            var list = frm.Get<ListBox>("LsbOptions");
            // GetItemText compares the text the list box displays for each item, not the item
            // objects themselves.
            Assert.Equal(new[] { "カーソルをA1セルに移動する", "先頭シートを表示する", "ズームを100%にする", "表示を「標準」にする", "目盛線を非表示にする" },
                list.Items.Cast<object>().Select(list.GetItemText));
        }

        [Fact]
        public void Drop_ShowsPropertiesOrClearsWhatCannotBeRead()
        {
            using var frm = new MainProbe();
            frm.Show();
            var path = Workbooks.Create();

            // The valid workbook raises no message; the six values below are the properties
            // Workbooks.Create writes, in row order.
            Assert.Empty(Messages(() => frm.Drop(path)));
            Assert.Equal(new object?[] { "題名", "主題", "作者", "保存者", new DateTime(2026, 1, 2, 3, 4, 5), "会社名" }, frm.Values);
            Assert.Equal(path, frm.Get<Label>("LblInputFile").Text);

            // This file keeps the .xlsx extension but holds no workbook, so reading it fails.
            var text = Path.Combine(Workbooks.NewFolder(), "text.xlsx");
            File.WriteAllText(text, "not a workbook");
            var messages = Messages(() => frm.Drop(text));

            // Only the first line of the failure message is fixed; whatever follows the line break
            // is not checked.
            Assert.StartsWith("ファイルが開けません。" + Environment.NewLine, Assert.Single(messages));
            // A failed read clears the path, its label and every grid value back to empty strings.
            Assert.Equal(string.Empty, frm.InputFilepath);
            Assert.Equal(string.Empty, frm.Get<Label>("LblInputFile").Text);
            Assert.All(frm.Values, value => Assert.Equal(string.Empty, value));
        }

        [Fact]
        public void Exec_BacksUpAndAppliesTheSelectedConversions()
        {
            using var frm = new MainProbe();
            frm.Show();
            var path = Workbooks.Create();
            var original = File.ReadAllBytes(path);
            Messages(() => frm.Drop(path));
            var list = frm.Get<ListBox>("LsbOptions");
            // All options are cleared so only the two chosen below run; the indices come from enum
            // values, so the list order must match the enum order.
            list.ClearSelected();
            list.SetSelected((int)TranslatorOptions.ShowTopSheet, true);
            list.SetSelected((int)TranslatorOptions.HideGridlines, true);

            var messages = Messages(() => frm.Get<Button>("BtnExec").PerformClick());

            Assert.Equal(new[] { "完了しました。" }, messages);
            // The .bak file beside the workbook must hold the bytes from before the change, so the
            // backup is written before any conversion.
            Assert.Equal(original, File.ReadAllBytes(Path.ChangeExtension(path, ".bak")));
            using var book = new XLWorkbook(path);
            Assert.True(book.Worksheet(1).TabActive);
            Assert.All(book.Worksheets, sheet => Assert.False(sheet.ShowGridLines));
            // Zoom stays at the 150% from Workbooks.Create because the zoom option was not
            // selected.
            Assert.All(book.Worksheets, sheet => Assert.Equal(150, sheet.SheetView.ZoomScale));
        }

        [Fact]
        public void Exec_RefusesOrReportsEachFailure()
        {
            using var frm = new MainProbe();
            frm.Show();
            var list = frm.Get<ListBox>("LsbOptions");
            var exec = frm.Get<Button>("BtnExec");
            // One option is selected so the first click fails on the missing file rather than on
            // the option check.
            list.SetSelected(0, true);

            Assert.Equal(new[] { "対象ファイルを選択してください。" }, Messages(exec.PerformClick));

            // The folder exists but the file does not; the expected text puts the path in brackets
            // after a line feed, not Environment.NewLine.
            frm.InputFilepath = Path.Combine(Workbooks.NewFolder(), "gone.xlsx");
            Assert.Equal(new[] { "対象ファイルが見つかりません。\n[" + frm.InputFilepath + "]" }, Messages(exec.PerformClick));

            var path = Workbooks.Create();
            var original = File.ReadAllBytes(path);
            frm.InputFilepath = path;
            list.ClearSelected();
            Assert.Equal(new[] { "変換処理を選択してください。" }, Messages(exec.PerformClick));
            // With no option selected the click leaves the workbook's bytes unchanged and writes
            // no .bak file.
            Assert.Equal(original, File.ReadAllBytes(path));
            Assert.False(File.Exists(Path.ChangeExtension(path, ".bak")));

            // The workbook is replaced by plain text, so with an option selected again the
            // conversion itself fails.
            File.WriteAllText(path, "not a workbook");
            list.SetSelected(0, true);
            Assert.StartsWith("処理できませんでした。" + Environment.NewLine, Assert.Single(Messages(exec.PerformClick)));
        }

        [Fact]
        public void Close_RemembersTheWindowForTheNextStart()
        {
            // The block ends with the form closed and disposed before the settings file is read.
            using (var frm = new MainProbe())
            {
                frm.Show();
                // Position 30,40 and size 640x480 are the bounds the next form must come back
                // with.
                frm.SetBounds(30, 40, 640, 480);
                var list = frm.Get<ListBox>("LsbOptions");
                list.ClearSelected();
                list.SetSelected(1, true);
                list.SetSelected(4, true);
                frm.Close();
            }
            // The settings file sits two SpreadsheetManner folders below the redirected
            // application data folder.
            var file = Path.Combine(ApplicationData, "SpreadsheetManner", "SpreadsheetManner", "settings.config");
            Assert.Contains("<FormSize>", File.ReadAllText(file));
            // A fresh Settings instance replaces the shared one, so the checks below do not rest
            // on the object the first form changed.
            Settings.Instance = new();

            using var next = new MainProbe();
            next.Show();

            Assert.Equal(new Rectangle(30, 40, 640, 480), next.Bounds);
            Assert.Equal(new[] { 1, 4 }, next.Get<ListBox>("LsbOptions").SelectedIndices.Cast<int>());
        }

        [Fact]
        public void Message_CopiesWithCtrlCAndClosesWithEnterOrEsc()
        {
            // Each key gets a fresh form, since Enter or Escape hides the one before.
            foreach (var key in new[] { Keys.Enter, Keys.Escape })
            {
                using var frm = new MessageProbe();
                // The key name is appended to the text, so the two passes copy different strings.
                frm.LblMessage.Text = "処理できませんでした。" + Environment.NewLine + key;
                frm.Show();

                frm.Press(Keys.Control | Keys.C);
                // Ctrl+C puts the whole label text on the clipboard.
                Assert.Equal(frm.LblMessage.Text, Clipboard.GetText());

                Assert.True(frm.DialogKey(key));
                Assert.False(frm.Visible);
            }
        }
    }
}
