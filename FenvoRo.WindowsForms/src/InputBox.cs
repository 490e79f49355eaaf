/*
 * Builds a one-line text prompt in code. OK and Cancel close it through their DialogResult. Value
 * presets or reads the text box, so the typed text can still be read after ShowDialog returns, up
 * to disposal.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FenvoRo.WindowsForms
{
    /// <summary>
    /// Asks for one line of text; Value holds what was typed when the dialog closes with OK.
    /// </summary>
    public class InputBox : Form
    {
        private readonly TextBox valueTextBox = new TextBox { Location = new Point(12, 12), Width = 276 };

        public InputBox()
        {
            Text = "Enter a value";
            ClientSize = new Size(300, 76);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(132, 42) };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(213, 42) };
            Controls.AddRange(new Control[] { valueTextBox, okButton, cancelButton });
            // Enter acts as OK and Escape as Cancel.
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public string Value
        {
            get { return valueTextBox.Text; }
            set { valueTextBox.Text = value; }
        }
    }
}
