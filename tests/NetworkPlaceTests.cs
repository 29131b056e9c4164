/*
 * Drives the network place dialog and toolbar: adding, refusing a share name already kept, editing
 * a share name, cloning, deleting, connecting and browsing. A fresh start under the master
 * password "dummy" checks what was saved. The failing place \\srv checks that an error is shown
 * while the status still names it, and that Connect All goes on past it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Network_Place_Manager.Tests
{
    public class NetworkPlaceTests : AppTest
    {
        [Fact]
        public void AddAndEditANetworkPlaceAndReloadIt()
        {
            Ui.Run(() =>
            {
                FormNetworkPlaceManager form = Start(null);
                Ui.Answer<FormNetworkPlace>(f =>
                {
                    Text(f, "txtShareName", Docs);
                    Text(f, "txtAlias", "Docs");
                    Text(f, "txtUsername", "bob");
                    Text(f, "txtPassword", "secret");
                    Ui.Click(f, "btnOk");
                });
                Ui.Click(form, "toolStripBtnAdd");
                // a share name already kept is refused, and the dialog stays open, then is disposed once closed
                FormNetworkPlace shown = null;
                Ui.Answer<FormNetworkPlace>(f =>
                {
                    shown = f;
                    Text(f, "txtShareName", Docs);
                    Ui.Click(f, "btnOk");
                    Assert.True(f.Visible);
                    Ui.Click(f, "btnCancel");
                });
                Ui.AnswerMessage("The network place " + Docs + " already exists.");
                Ui.Click(form, "toolStripBtnAdd");
                Assert.True(shown.IsDisposed);
                Group team = new Group { Name = "Team" };
                team.AddShareName(Docs);
                // Added by hand so that the edit below can show a renamed share is renamed inside
                // groups too.
                form.Groups.Add(team.Name, team);
                Select(form, "lvNetworkPlaces", Docs);
                Ui.Answer<FormNetworkPlace>(f =>
                {
                    Assert.Equal("bob", Ui.Field<TextBox>(f, "txtUsername").Text);
                    Text(f, "txtShareName", Team);
                    Ui.Click(f, "btnOk");
                });
                Ui.Click(form, "toolStripBtnEdit");
                // The place is now listed only under its new share name, not under both.
                Assert.Equal(new[] { Team }, Ui.Field<ListView>(form, "lvNetworkPlaces").Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(new[] { Team }, team.ShareName);
            });
            // The password that was typed never appears as plain text in settings.xml.
            Assert.DoesNotContain("secret", File.ReadAllText(SettingsPath));
            Ui.Run(() =>
            {
                FormNetworkPlaceManager form = Start("dummy");
                NetworkPlace np = (NetworkPlace)form.NetworkPlaces[Team];
                // Alias and credentials carry over the rename, and IDSecurity stays empty.
                Assert.Equal(new[] { "Docs", "", "bob", "secret" }, new[] { np.Alias, np.IDSecurity, np.Username, np.Password });
                Assert.Equal(new[] { Team }, ((Group)form.Groups["Team"]).ShareName);
            });
        }

        [Fact]
        public void CloneAndDeleteANetworkPlace()
        {
            Ui.Run(() =>
            {
                FormNetworkPlaceManager form = Seed(Start(null));
                Select(form, "lvNetworkPlaces", Docs);
                Ui.Click(form, "toolStripBtnClone");
                // The clone is keyed by the share name plus "_1" and copies the alias, username
                // and password.
                NetworkPlace clone = (NetworkPlace)form.NetworkPlaces[Docs + "_1"];
                Assert.Equal(new[] { "Docs", "bob", "pw-b" }, new[] { clone.Alias, clone.Username, clone.Password });
                Select(form, "lvNetworkPlaces", Docs);
                Ui.Click(form, "toolStripBtnDelete");
                // Deleting Docs also takes it out of the Team group.
                Assert.Equal(new[] { Team }, ((Group)form.Groups["Team"]).ShareName);
            });
            // After the reload the clone remains while Docs is gone; keys are sorted because
            // Hashtable order is not fixed.
            Ui.Run(() => Assert.Equal(new[] { Bad, Docs + "_1", Team }, Start("dummy").NetworkPlaces.Keys.Cast<string>().OrderBy(k => k)));
        }

        [Fact]
        public void ConnectAndBrowseANetworkPlace()
        {
            Ui.Run(() =>
            {
                FormNetworkPlaceManager form = Seed(Start(null));
                Select(form, "lvNetworkPlaces", Docs);
                Ui.Click(form, "toolStripBtnConnect");
                Ui.WaitFor(() => Connected(Docs, "bob") && Status(form) == "Ready");
                Assert.False(Browsed("docs"));
                // Kept to compare after the next connect.
                IntPtr icon = form.notifyIconNetworkPlace.Icon.Handle;
                Select(form, "lvNetworkPlaces", Team);
                Ui.Click(form, "toolStripBtnBrowse");
                // Browse alone also connects Team, as alice through user "1".
                Ui.WaitFor(() => Connected(Team, "alice") && Browsed("team") && Status(form) == "Ready");
                // each connect shows the same tray icon again, not a new native one
                Assert.Equal(icon, form.notifyIconNetworkPlace.Icon.Handle);
                Ui.Answer<Form>(f =>
                {
                    // While the failure message is open, the status still names the place being
                    // connected.
                    Assert.Equal("Connecting... " + Bad, Status(form));
                    // the failure is shown on the window's own thread
                    Assert.False(form.InvokeRequired);
                    Assert.Equal("Cannot connect network place!\nError: The network path was not found.", Ui.MessageText(f));
                    f.Close();
                });
                Select(form, "lvNetworkPlaces", Bad);
                Ui.Click(form, "toolStripBtnConnect");
                Ui.Settle();
                // Once the message is closed, the status returns to Ready.
                Ui.WaitFor(() => Status(form) == "Ready");
            });
        }

        [Fact]
        public void ConnectAllNetworkPlaces()
        {
            Ui.Run(() =>
            {
                FormNetworkPlaceManager form = Seed(Start(null));
                // Only Bad fails; its error shows as a bare message while Docs and Team still
                // connect.
                Ui.AnswerMessage("The network path was not found.");
                Ui.Click(form, "toolStripBtnConnectAll");
                Ui.Settle();
                Ui.WaitFor(() => Connected(Docs, "bob") && Connected(Team, "alice") && Status(form) == "Ready");
            });
        }
    }
}
