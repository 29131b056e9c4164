using System;
using System.Windows.Forms;
using Network_Place_Manager;
namespace Network_Place_Manager
{
    public partial class FormOptions : Form
    {
        public FormOptions()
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
        /// <summary>
        /// fNDM must be set before this runs. The menu types are listed in the order of their values.
        /// </summary>
        private void FormOptions_Load(object sender, EventArgs e)
        {
            this.chkShowUsername.Checked = this.fNDM.ShowUserPwd;
            this.chkStartInTray.Checked = this.fNDM.StartInTray;
            this.cmbMenuType.SelectedIndex = (int)this.fNDM.MenuType;
        }
        /// <summary>
        /// A new master password, trimmed as FormEnterKey trims it, must be typed twice; left blank, the current one stays.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string key = this.txtKey1.Text.Trim();
            if (key != this.txtKey2.Text.Trim())
            {
                MessageBox.Show("The two master passwords do not match.", "Network Place Manager", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.txtKey1.Focus();
                return;
            }
            if (key.Length > 0)
            {
                this.fNDM.MyCryptKey = key;
            }
            this.fNDM.ShowUserPwd = this.chkShowUsername.Checked;
            this.fNDM.ShowUserPwdColumn(this.fNDM.ShowUserPwd);
            this.fNDM.StartInTray = this.chkStartInTray.Checked;
            this.fNDM.MenuType = (FormNetworkPlaceManager.enMenuType)this.cmbMenuType.SelectedIndex;
            this.fNDM.SaveGeneralSettingsToXml();
            this.fNDM.RefreshNetworkPlacesList();
            base.Close();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }
        private FormNetworkPlaceManager lf_fNDM;
    }
}
