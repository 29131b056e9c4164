/*
 * Lets the user create or edit a named group of network places, working on the owner form's Groups
 * and NetworkPlaces collections. On load it lists every network place name in sorted order. On
 * UPDATE it checks the names already in GroupActive and retitles the dialog. Ok trims and checks
 * the name, builds a new Group from the checked names and puts it in place of the old entry. It
 * then has the owner save its settings and redraw its list before closing.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Network_Place_Manager;
namespace Network_Place_Manager
{
    public partial class FormMapManager : Form
    {
        public enum OperationType
        {
            ADD,
            UPDATE
        }
        public FormMapManager()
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
        public Group GroupActive
        {
            get
            {
                return this.lf_GroupActive;
            }
            set
            {
                this.lf_GroupActive = value;
            }
        }
        /// <summary>
        /// fNDM must be set before this runs, and GroupActive on UPDATE.
        /// </summary>
        private void FormMapManager_Load(object sender, EventArgs e)
        {
            // The keys are copied into an ArrayList so they can be sorted, and the list shows them
            // in that order.
            ArrayList shareNames = new ArrayList(this.fNDM.NetworkPlaces.Keys);
            shareNames.Sort();
            foreach (string shareName in shareNames)
            {
                // GroupActive is read only on UPDATE, because && stops at the first test, so on
                // ADD it may be left unset.
                bool isInGroup = this.Operation == OperationType.UPDATE && Array.IndexOf(this.GroupActive.ShareName, shareName) >= 0;
                this.lstNetworkPlaces.Items.Add(shareName, isInGroup);
            }
            if (this.Operation == OperationType.UPDATE)
            {
                this.Text = "Edit group";
                this.txtName.Text = this.GroupActive.Name;
            }
            this.txtName.Focus();
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            string name = this.txtName.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show("Enter the group name.", "Network Place Manager", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.txtName.Focus();
                return;
            }
            // A taken name is always refused on ADD. On UPDATE it is refused only if it differs
            // from the group's current name: editing "Office" and keeping "Office" passes, while
            // renaming it to an existing "Home" is refused.
            if (this.fNDM.Groups.Contains(name) && (this.Operation == OperationType.ADD || name != this.GroupActive.Name))
            {
                MessageBox.Show("The group " + name + " already exists.", "Network Place Manager", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.txtName.Focus();
                return;
            }
            // A new Group is built instead of editing GroupActive, so places left unchecked drop
            // out, and the names keep the sorted list order.
            Group grp = new Group();
            grp.Name = name;
            foreach (string shareName in this.lstNetworkPlaces.CheckedItems)
            {
                grp.AddShareName(shareName);
            }
            if (this.Operation == OperationType.UPDATE)
            {
                // The old entry is removed under its old name before the Add, so a rename leaves
                // no stale key and an unchanged name does not collide with itself.
                this.fNDM.Groups.Remove(this.GroupActive.Name);
            }
            this.fNDM.Groups.Add(grp.Name, grp);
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
        private Group lf_GroupActive;
    }
}
