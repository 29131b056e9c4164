/*
 * Lets the user add or edit one network place: its share name, its alias, and either a saved user
 * or its own username and password. On load, the saved-user combo and lf_UserIDs are filled in
 * step, so a combo index picks the matching user ID. Ok checks the share name and, on UPDATE,
 * removes the old entry and renames the place inside every group. It then writes the fields into
 * the NetworkPlace, adds it again under its share name, has the owner save and redraw, and closes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Network_Place_Manager;
namespace Network_Place_Manager
{
    public partial class FormNetworkPlace : Form
    {
        public enum OperationType
        {
            ADD,
            UPDATE
        }
        public FormNetworkPlace()
        {
            this.InitializeComponent();
        }
        public OperationType Operation
        {
            get
            {
                return this.lf_Operation;
            }
            set
            {
                this.lf_Operation = value;
            }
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
        public NetworkPlace NetPlaceToUpdate
        {
            get
            {
                return this.lf_NetPlaceToUpdate;
            }
            set
            {
                this.lf_NetPlaceToUpdate = value;
            }
        }
        /// <summary>
        /// fNDM must be set before this runs, and NetPlaceToUpdate on UPDATE.
        /// </summary>
        private void FormNetworkPlace_Load(object sender, EventArgs e)
        {
            // Index 0 is a blank entry in both lists, which keeps them aligned: with two saved
            // users the combo has three items and lf_UserIDs holds "", id1, id2.
            this.cmbUser.Items.Add("");
            this.lf_UserIDs.Add("");
            foreach (DictionaryEntry de in this.fNDM.Users)
            {
                User user = (User)de.Value;
                this.cmbUser.Items.Add(user.UserAlias + " (" + user.Username + ")");
                this.lf_UserIDs.Add(user.ID);
            }
            this.cmbUser.SelectedIndex = 0;
            if (this.Operation == OperationType.UPDATE)
            {
                this.Text = "Edit network place";
                this.txtShareName.Text = this.NetPlaceToUpdate.ShareName;
                this.txtAlias.Text = this.NetPlaceToUpdate.Alias;
                this.txtUsername.Text = this.NetPlaceToUpdate.Username;
                this.txtPassword.Text = this.NetPlaceToUpdate.Password;
                // IndexOf gives -1 when the stored ID matches no saved user, and Math.Max turns
                // that into 0, the blank entry. Setting the index also raises
                // SelectedIndexChanged.
                this.cmbUser.SelectedIndex = Math.Max(0, this.lf_UserIDs.IndexOf(this.NetPlaceToUpdate.IDSecurity));
            }
            this.txtShareName.Focus();
        }
        private void cmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A saved user's credentials replace the place's own.
            this.txtUsername.Enabled = this.cmbUser.SelectedIndex == 0;
            // The fields keep their text while disabled, and btnOk_Click still saves that text.
            this.txtPassword.Enabled = this.cmbUser.SelectedIndex == 0;
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            string shareName = this.txtShareName.Text.Trim();
            if (shareName.Length == 0)
            {
                MessageBox.Show("Enter the share name.", "Network Place Manager", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.txtShareName.Focus();
                return;
            }
            // This is the same duplicate rule as for groups: on UPDATE, keeping the current share
            // name passes.
            if (this.fNDM.NetworkPlaces.Contains(shareName) && (this.Operation == OperationType.ADD || shareName != this.NetPlaceToUpdate.ShareName))
            {
                MessageBox.Show("The network place " + shareName + " already exists.", "Network Place Manager", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.txtShareName.Focus();
                return;
            }
            NetworkPlace np = new NetworkPlace();
            if (this.Operation == OperationType.UPDATE)
            {
                np = this.NetPlaceToUpdate;
                // The entry must be removed under the old ShareName before it is overwritten
                // below, or the old key would stay in the collection.
                this.fNDM.NetworkPlaces.Remove(np.ShareName);
                foreach (DictionaryEntry de in this.fNDM.Groups)
                {
                    Group grp = (Group)de.Value;
                    // Only the first match in each group is replaced. Renaming B to C turns a
                    // group holding A, B into A, C.
                    int index = Array.IndexOf(grp.ShareName, np.ShareName);
                    if (index >= 0)
                    {
                        grp.ShareName[index] = shareName;
                    }
                }
            }
            np.ShareName = shareName;
            np.Alias = this.txtAlias.Text.Trim();
            np.IDSecurity = (string)this.lf_UserIDs[this.cmbUser.SelectedIndex];
            np.Username = this.txtUsername.Text.Trim();
            // Unlike the other fields, the password is not trimmed, so leading and trailing spaces
            // are kept.
            np.Password = this.txtPassword.Text;
            this.fNDM.NetworkPlaces.Add(np.ShareName, np);
            this.fNDM.SaveGeneralSettingsToXml();
            this.fNDM.RefreshNetworkPlacesList();
            base.Close();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }
        private FormNetworkPlaceManager lf_fNDM;
        private OperationType lf_Operation;
        private NetworkPlace lf_NetPlaceToUpdate;
        // The IDs of the users in cmbUser, "" for none.
        private ArrayList lf_UserIDs = new ArrayList();
    }
}
