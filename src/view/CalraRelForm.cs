/*
 * Gives each derived window a position centered on the screen and no icon in its title bar.
 */
using System.Windows.Forms;

namespace BrariNor.view
{
    /// <summary>Basis aller BrariNor-Fenster.</summary>
    public class CalraRelForm : Form
    {
        public CalraRelForm()
        {
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowIcon = false;
        }
    }
}
