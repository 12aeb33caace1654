/*
 * Modal message box that plays the asterisk sound on load, closes on OK, Enter or Escape, and
 * copies its text to the clipboard on Ctrl+C.
 */
namespace SpreadsheetManner
{
    public partial class FrmMessage : Form
    {
        public FrmMessage()
        {
            InitializeComponent();
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmMessage_Load(object sender, EventArgs e)
        {
            // 音を鳴らす
            System.Media.SystemSounds.Asterisk.Play();
        }
        private void FrmMessage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.Control | Keys.C))
            {
                Clipboard.SetText(LblMessage.Text);
            }
        }
    }
}
