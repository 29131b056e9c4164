/*
 * Drives the Groups tab through the FormMapManager dialog: adding a group, refusing a name in use,
 * renaming it with one more place, cloning and deleting. A fresh start with the master password
 * then checks what was saved. It also checks that connecting and browsing a group reach every
 * place in it, each with its own credentials.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Network_Place_Manager.Tests
{
    public class GroupTests : AppTest
    {
        static void Check(FormMapManager form, string shareName)
        {
            CheckedListBox list = Ui.Field<CheckedListBox>(form, "lstNetworkPlaces");
            // IndexOf gives -1 for a share name that is not in the list, and SetItemChecked then
            // throws, failing the test.
            list.SetItemChecked(list.Items.IndexOf(shareName), true);
        }

        [Fact]
        public void AddEditCloneAndDeleteAGroup()
        {
            Ui.Run(() =>
            {
                FormNetworkPlaceManager form = Seed(Start(null));
                Tab(form, 1);
                Ui.Answer<FormMapManager>(f =>
                {
                    Text(f, "txtName", "Docs");
                    Check(f, Docs);
                    Ui.Click(f, "btnOk");
                });
                Ui.Click(form, "toolStripBtnAdd");
                Assert.Equal(new[] { Docs }, ((Group)form.Groups["Docs"]).ShareName);
                // a group name in use is refused, and the dialog stays open
                Ui.Answer<FormMapManager>(f =>
                {
                    Text(f, "txtName", "Team");
                    Ui.Click(f, "btnOk");
                    Assert.True(f.Visible);
                    Ui.Click(f, "btnCancel");
                });
                Ui.AnswerMessage("The group Team already exists.");
                Ui.Click(form, "toolStripBtnAdd");
                Select(form, "lvGroups", "Team");
                Ui.Answer<FormMapManager>(f =>
                {
                    Assert.Equal(new[] { Docs, Team }, Ui.Field<CheckedListBox>(f, "lstNetworkPlaces").CheckedItems.Cast<string>());
                    Text(f, "txtName", "Everyone");
                    Check(f, Bad);
                    Ui.Click(f, "btnOk");
                });
                Ui.Click(form, "toolStripBtnEdit");
                // Renaming replaces the old key rather than keeping both names.
                Assert.False(form.Groups.Contains("Team"));
                Select(form, "lvGroups", "Everyone");
                Ui.Click(form, "toolStripBtnClone");
                // Bad was checked last yet comes first, so the saved order follows the list, not
                // the order of checking. The clone takes the group's name plus "_1".
                Assert.Equal(new[] { Bad, Docs, Team }, ((Group)form.Groups["Everyone_1"]).ShareName);
                Select(form, "lvGroups", "Docs");
                Ui.Click(form, "toolStripBtnDelete");
            });
            Ui.Run(() =>
            {
                FormNetworkPlaceManager form = Start("dummy");
                // Sorted because Hashtable keys come in no fixed order; Docs was deleted, leaving
                // the renamed group and its clone.
                Assert.Equal(new[] { "Everyone", "Everyone_1" }, form.Groups.Keys.Cast<string>().OrderBy(k => k));
                Assert.Equal(new[] { Bad, Docs, Team }, ((Group)form.Groups["Everyone"]).ShareName);
            });
        }

        [Fact]
        public void ConnectAndBrowseAGroup()
        {
            Ui.Run(() =>
            {
                FormNetworkPlaceManager form = Seed(Start(null));
                Tab(form, 1);
                Select(form, "lvGroups", "Team");
                Ui.Click(form, "toolStripBtnConnect");
                // Docs connects as bob with its own credentials, and Team connects as alice
                // through user "1".
                Ui.WaitFor(() => Connected(Docs, "bob") && Connected(Team, "alice") && Status(form) == "Ready");
                // Connecting alone opens no folder.
                Assert.False(Browsed("docs"));
                Ui.Click(form, "toolStripBtnBrowse");
                Ui.WaitFor(() => Browsed("docs") && Browsed("team") && Status(form) == "Ready");
            });
        }
    }
}
