/*
 * Builds a password dialog. The caller sets Prompt and the expected Password before showing it.
 * The OK button has no DialogResult of its own, so a click runs the comparison first. Only a match
 * closes the form with OK; a mismatch shows a warning and keeps the form open. Cancel and Escape
 * close it with Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FenvoRo.WindowsForms.Security
{
    /// <summary>
    /// Shows Prompt and asks for a password; closes with OK only when the typed text equals
    /// Password.
    /// </summary>
    public class PasswordForm : Form
    {
        private readonly Label promptLabel = new Label { Location = new Point(12, 9), Size = new Size(316, 42) };
        private readonly TextBox passwordTextBox = new TextBox { Location = new Point(12, 56), Width = 316, PasswordChar = '*' };

        /// <summary>
        /// Compared with the typed text by string equality when OK is clicked or Enter is pressed.
        /// </summary>
        public string Password;

        public PasswordForm()
        {
            Text = "Password";
            ClientSize = new Size(340, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Button okButton = new Button { Text = "OK", Location = new Point(172, 86) };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(253, 86) };
            okButton.Click += delegate
            {
                if (passwordTextBox.Text == Password)
                {
                    DialogResult = DialogResult.OK;
                    return;
                }
                // After the warning, SelectAll lets the next keystrokes replace the wrong entry.
                MessageBox.Show(this, "The password is not correct.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                passwordTextBox.SelectAll();
            };
            Controls.AddRange(new Control[] { promptLabel, passwordTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public string Prompt
        {
            get { return promptLabel.Text; }
            set { promptLabel.Text = value; }
        }
    }
}
