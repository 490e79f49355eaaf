/*
 * Builds a fixed-size About dialog in code. The product name, version and company come from
 * Application's properties, and the one OK button closes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FenvoRo.WindowsForms.Forms
{
    /// <summary>
    /// Shows the program's name, version and company.
    /// </summary>
    public class AboutForm : Form
    {
        public AboutForm()
        {
            Text = "About " + Application.ProductName;
            ClientSize = new Size(320, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            Label aboutLabel = new Label
            {
                Location = new Point(12, 12),
                Size = new Size(296, 56),
                Text = Application.ProductName + "\nVersion " + Application.ProductVersion + "\n" + Application.CompanyName
            };
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(233, 78) };
            Controls.AddRange(new Control[] { aboutLabel, okButton });
            // The same OK button answers Enter and Escape, so either key closes the dialog with
            // DialogResult.OK.
            AcceptButton = CancelButton = okButton;
        }
    }
}
