using System.Windows.Forms;

namespace LifeSaverApp
{
    /// <summary>
    /// Help > About: the program's name and version, and a link to the object database that
    /// keeps the diaries.
    /// </summary>
    public partial class FrmAbout : Form
    {
        public FrmAbout()
        {
            InitializeComponent();
            lblVersion.Text = "Version " + typeof(FrmAbout).Assembly.GetName().Version.ToString();
        }
    }
}
