/*
 * Fills the About dialog from the running assembly when the form loads: its product attribute
 * becomes the title and its version the second line. Ok closes the dialog.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
namespace Network_Place_Manager
{
    public partial class FormAboutBox : Form
    {
        public FormAboutBox()
        {
            this.InitializeComponent();
        }
        private void FormAboutBox_Load(object sender, EventArgs e)
        {
            Assembly assembly = typeof(FormAboutBox).Assembly;
            this.lblProductName.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            this.lblVersion.Text = "Version " + assembly.GetName().Version.ToString();
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            base.Close();
        }
    }
}
