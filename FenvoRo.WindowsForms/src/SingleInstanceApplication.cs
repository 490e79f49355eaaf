/*
 * Runs a given form under the Visual Basic application framework so only one instance of the
 * application runs, visual styles are enabled, and the application exits when that form closes.
 * OnCreateMainForm hands the stored form to the framework when it starts.
 */
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;

namespace FenvoRo.WindowsForms
{
    public class SingleInstanceApplication : WindowsFormsApplicationBase
    {
        #region Private Fields
        private Form theMainForm;
        #endregion

        #region Constructor & Methods

        public SingleInstanceApplication(Form mainForm)
        {
            theMainForm = mainForm;
            this.IsSingleInstance = true;
            this.EnableVisualStyles = true;
            this.ShutdownStyle = ShutdownMode.AfterMainFormCloses;
        }

        protected override void OnCreateMainForm()
        {
            this.MainForm = theMainForm;
        }
        #endregion
    }
}
