/*
 * Drives the user manager and options dialogs end to end through the main window's toolbar. Each
 * dialog handler is registered with Ui.Answer, and any expected message box with Ui.AnswerMessage,
 * before the toolbar click that opens it. Results are then checked on the main form's collections,
 * list view and status. The options test runs the application three times in a row, so the
 * settings saved by the first run are read back by the second run and the third run.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Network_Place_Manager.Tests
{
    public class ToolsTests : AppTest
    {
        [Fact]
        public void TheUserManagerKeepsUsersThatPlacesConnectWith()
        {
            Ui.Run(() =>
            {
                FormNetworkPlaceManager form = Start(null);
                // An alias alone is refused, so the list stays empty. Alice is then added with a
                // password and Carol without one. Alice's username is edited and Carol is deleted,
                // which should leave one user.
                Ui.Answer<FormUserManager>(f =>
                {
                    ListView users = Ui.Field<ListView>(f, "lstUsers");
                    Text(f, "txtAlias", "Alice");
                    Ui.Click(f, "btnAdd");
                    Assert.Empty(users.Items);
                    Text(f, "txtUsername", "alice");
                    Text(f, "txtPassword", "pw-a");
                    Ui.Click(f, "btnAdd");
                    Text(f, "txtAlias", "Carol");
                    Text(f, "txtUsername", "carol");
                    Ui.Click(f, "btnAdd");
                    users.Items[0].Selected = true;
                    Text(f, "txtUsername", "alice2");
                    Ui.Click(f, "btnEdit");
                    users.Items[1].Selected = true;
                    Ui.Click(f, "btnDelete");
                    Ui.Click(f, "btnOk");
                });
                // This answers the refusal of the first add, which had no username.
                Ui.AnswerMessage("Enter the username.");
                Ui.Click(form, "toolStripBtnUserManager");
                User alice = form.Users.Values.Cast<User>().Single();
                // The edit changed only the username, so the alias and the password pw-a are kept.
                Assert.Equal(new[] { "Alice", "alice2", "pw-a" }, new[] { alice.UserAlias, alice.Username, alice.Password });
                Ui.Answer<FormNetworkPlace>(f =>
                {
                    Text(f, "txtShareName", Team);
                    // Index 1 should be the remaining user, and the IDSecurity check below depends
                    // on that.
                    Ui.Field<ComboBox>(f, "cmbUser").SelectedIndex = 1;
                    Ui.Click(f, "btnOk");
                });
                Ui.Click(form, "toolStripBtnAdd");
                Assert.Equal(alice.ID, ((NetworkPlace)form.NetworkPlaces[Team]).IDSecurity);
                // The third column of the places list shows the username that the place connects
                // with.
                Assert.Equal("alice2", Ui.Field<ListView>(form, "lvNetworkPlaces").Items[0].SubItems[2].Text);
                Select(form, "lvNetworkPlaces", Team);
                Ui.Click(form, "toolStripBtnConnect");
                // The connection finishes asynchronously, so the test polls until the place is
                // connected as alice2 and the status reads Ready again.
                Ui.WaitFor(() => Connected(Team, "alice2") && Status(form) == "Ready");
            });
        }

        [Fact]
        public void OptionsSetTheColumnTheTrayTheMenuAndANewMasterPassword()
        {
            Ui.Run(() =>
            {
                FormNetworkPlaceManager form = Seed(Start(null));
                ListView places = Ui.Field<ListView>(form, "lvNetworkPlaces");
                // The seeded list starts with two columns; turning on chkShowUsername should add a
                // third.
                Assert.Equal(2, places.Columns.Count);
                Ui.Answer<FormOptions>(f =>
                {
                    Ui.Field<CheckBox>(f, "chkShowUsername").Checked = true;
                    Ui.Field<CheckBox>(f, "chkStartInTray").Checked = true;
                    // Index 2 is expected to become GroupsOnly, which the second run asserts.
                    Ui.Field<ComboBox>(f, "cmbMenuType").SelectedIndex = 2;
                    // the two entries of the new master password must match
                    Text(f, "txtKey1", "newkey");
                    Text(f, "txtKey2", "other");
                    Ui.Click(f, "btnOk");
                    // A mismatch is refused, so the old key is kept.
                    Assert.Equal("dummy", form.MyCryptKey);
                    // The surrounding spaces are ignored, because the second run opens the data
                    // with "newkey" alone.
                    Text(f, "txtKey2", " newkey ");
                    Ui.Click(f, "btnOk");
                });
                Ui.AnswerMessage("The two master passwords do not match.");
                Ui.Click(form, "toolStripBtnOptions");
                Assert.Equal(3, places.Columns.Count);
                // In GroupsOnly mode the tray menu shows only the group, followed by the fixed
                // items.
                Assert.Equal("Team|-|Connections|-|Show|Exit", string.Join("|", TrayMenu(form)));
            });
            Ui.Run(() =>
            {
                FormNetworkPlaceManager form = Start("newkey");
                Assert.Equal("pw-b", ((NetworkPlace)form.NetworkPlaces[Docs]).Password);
                Assert.Equal(FormNetworkPlaceManager.enMenuType.GroupsOnly, form.MenuType);
                Assert.Equal(3, Ui.Field<ListView>(form, "lvNetworkPlaces").Columns.Count);
                // chkStartInTray hides the window soon after startup, so the test waits for it.
                Ui.WaitFor(() => !form.Visible);
            });
            Ui.Run(() =>
            {
                // The previous key no longer opens the data re-encrypted with the new one.
                AnswerKey("dummy");
                Ui.AnswerMessage("The master password is not valid.");
                Open();
            });
        }
    }
}
