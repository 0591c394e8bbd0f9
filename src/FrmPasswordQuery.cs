using System.Windows.Forms;

namespace LifeSaverApp
{
    /// <summary>
    /// Asks for the password of a diary. An empty password stands for none.
    /// </summary>
    public partial class FrmPasswordQuery : Form
    {
        public FrmPasswordQuery()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The password as typed.
        /// </summary>
        public string Password
        {
            get { return txtPassword.Text; }
        }
    }
}
