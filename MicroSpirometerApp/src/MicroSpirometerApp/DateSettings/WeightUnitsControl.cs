/*
 * An empty user control whose constructor only runs the designer initialization.
 */
using System.Windows.Forms;

namespace MicroSpirometerApp.DateSettings
{
    public partial class WeightUnitsControl : UserControl
    {
        public WeightUnitsControl()
        {
            InitializeComponent();
        }
    }
}
