using System.Windows.Forms;

namespace ClienteActualizaciones
{
    /// <summary>
    /// Shows the terms of use of the updates.
    /// </summary>
    public partial class FrmLicencia : Form
    {
        public FrmLicencia()
        {
            InitializeComponent();
        }
    }
}
