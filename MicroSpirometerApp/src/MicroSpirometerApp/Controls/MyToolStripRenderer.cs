/*
 * Renders tool strips with the system look but draws no border around them.
 */
using System.Windows.Forms;

namespace MicroSpirometerApp.Controls
{
    public class MyToolStripRenderer : ToolStripSystemRenderer
    {
        /// <summary>
        /// Left empty so that no border is painted.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }

    }
}
