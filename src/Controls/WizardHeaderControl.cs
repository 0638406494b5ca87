/*
 * Shows an icon, a caption and a path label above a divider line; SetCreatePath replaces the shown
 * path.
 */
using LordeTo.UI;
using System.Windows.Forms;

namespace LordeTo.Controls
{
    public partial class WizardHeaderControl : ControlBase
    {
        public WizardHeaderControl()
        {
            InitializeComponent();
        }

        public void SetCreatePath(string path)
        {
            labelCreateInValue.Text = path;
        }
    }
}
