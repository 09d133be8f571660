/*
 * A small input dialog whose box shows '*' for each character; Enter or OK closes it with
 * DialogResult.OK, and GetInput then returns the typed text.
 */
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class PasswdDlg : Form
    {
        public PasswdDlg()
        {
            InitializeComponent();
        }

        public string GetInput()
        {
            return inputName.Text;
        }

        private void inputName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
