/*
 * Keeps a private copy of the main form's user table and rebuilds the list from that copy after
 * every change. Each list row carries the user's ID in its Name, so selecting, editing and
 * deleting all find the entry by that key. Ok replaces the main form's table, saves the settings
 * and refreshes its place list. Cancel only closes, so the copy and its changes are dropped.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Network_Place_Manager;
namespace Network_Place_Manager
{
    public partial class FormUserManager : Form
    {
        public FormUserManager()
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
        /// fNDM must be set before this runs. The users are edited in a copy that Ok hands to fNDM.
        /// </summary>
        private void FormUserManager_Load(object sender, EventArgs e)
        {
            // StoreUser always stores a new User instead of changing the one it finds. So the
            // entries shared with fNDM.Users are never altered, and Cancel leaves them as they
            // were.
            this.lf_Users = new Hashtable(this.fNDM.Users);
            this.RefreshUsersList();
        }
        private void RefreshUsersList()
        {
            // The list is cleared first so each rebuild does not append duplicates. Rows come in
            // Hashtable order, not in the order the users were added.
            this.lstUsers.Items.Clear();
            foreach (DictionaryEntry de in this.lf_Users)
            {
                User user = (User)de.Value;
                ListViewItem item = new ListViewItem(user.UserAlias);
                item.SubItems.Add(user.Username);
                item.Name = user.ID;
                this.lstUsers.Items.Add(item);
            }
        }
        private void lstUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With nothing selected, the text boxes keep their last values. Selecting a row and
            // pressing Add stores a second copy of that user under a new ID.
            if (this.lstUsers.SelectedItems.Count > 0)
            {
                User user = (User)this.lf_Users[this.lstUsers.SelectedItems[0].Name];
                this.txtAlias.Text = user.UserAlias;
                this.txtUsername.Text = user.Username;
                this.txtPassword.Text = user.Password;
            }
        }
        /// <summary>
        /// Stores the text boxes under the ID given; a blank username shows a message and stores nothing.
        /// </summary>
        private void StoreUser(string inID)
        {
            if (this.txtUsername.Text.Trim().Length == 0)
            {
                MessageBox.Show("Enter the username.", "Network Place Manager", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.txtUsername.Focus();
                return;
            }
            User user = new User();
            user.ID = inID;
            user.UserAlias = this.txtAlias.Text.Trim();
            user.Username = this.txtUsername.Text.Trim();
            // The password is kept exactly as typed, while the alias and username are trimmed.
            user.Password = this.txtPassword.Text;
            // The indexer adds or overwrites, so Edit replaces the entry under the same ID.
            this.lf_Users[inID] = user;
            this.RefreshUsersList();
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A fresh GUID means Add never overwrites an entry, even when the username is already
            // in use.
            this.StoreUser(Guid.NewGuid().ToString());
        }
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (this.lstUsers.SelectedItems.Count > 0)
            {
                this.StoreUser(this.lstUsers.SelectedItems[0].Name);
            }
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.lstUsers.SelectedItems.Count > 0)
            {
                this.lf_Users.Remove(this.lstUsers.SelectedItems[0].Name);
                this.RefreshUsersList();
            }
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The copy itself is handed over, so the main form now holds the very table this
            // dialog edited.
            this.fNDM.Users = this.lf_Users;
            this.fNDM.SaveGeneralSettingsToXml();
            this.fNDM.RefreshNetworkPlacesList();
            base.Close();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }
        private FormNetworkPlaceManager lf_fNDM;
        private Hashtable lf_Users;
    }
}
