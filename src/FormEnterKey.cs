/*
 * Dialog that asks for the master password and stores it in the manager form's MyCryptKey. fNDM
 * must be set before Ok is clicked. Cancel closes without touching the key.
 */
using System;
using System.Windows.Forms;
using Network_Place_Manager;
namespace Network_Place_Manager
{
    public partial class FormEnterKey : Form
    {
        public FormEnterKey()
        {
            this.InitializeComponent();
        }
        public FormNetworkPlaceManager fNDM
        {
            get
            {
                return this.lf_fNDM;
            }
            set
            {
                this.lf_fNDM = value;
            }
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Trimming makes an all-space entry count as empty and drops outer spaces from the
            // stored key.
            string text = this.txtKey1.Text.Trim();
            if (text.Length > 0)
            {
                this.fNDM.MyCryptKey = text;
                base.Close();
                return;
            }
            // On an empty entry the dialog stays open and focus returns to the box for another
            // try.
            MessageBox.Show("Enter the key.", "Network Place Manager", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            this.txtKey1.Focus();
        }
        private void FormEnterKey_Load(object sender, EventArgs e)
        {
            this.txtKey1.Focus();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }
        private void chkMask_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkMask.Checked)
            {
                this.txtKey1.PasswordChar = '*';
                return;
            }
            // '\0' turns masking off, so the typed text shows in plain form.
            this.txtKey1.PasswordChar = '\0';
        }
        private FormNetworkPlaceManager lf_fNDM;
    }
}
