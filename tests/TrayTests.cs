/*
 * Checks the tray menu that the main form builds for each menu type, and what its items do. After
 * MenuType changes, RefreshNetworkPlacesList must run before the menu is read. The seeded data has
 * Bad outside any group and Docs and Team inside the Team group. The menu's items connect places,
 * open the connections window, show the hidden form and exit, and the chosen menu type is saved
 * when the application exits.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Network_Place_Manager.Tests
{
    public class TrayTests : AppTest
    {
        [Fact]
        public void EachMenuTypeBuildsItsTrayMenu()
        {
            Ui.Run(() =>
            {
                FormNetworkPlaceManager form = Seed(Start(null));
                // These are the place items shared by All and NetPlacesOnly. Docs carries its
                // tab-separated label, and a separator follows the places.
                string places = Bad + "|" + Docs + "\tDocs|" + Team + "|-|";
                string rest = "-|Connections|-|Show|Exit";
                Dictionary<FormNetworkPlaceManager.enMenuType, string> menus = new Dictionary<FormNetworkPlaceManager.enMenuType, string>
                {
                    { FormNetworkPlaceManager.enMenuType.All, places + "Team|" + rest },
                    { FormNetworkPlaceManager.enMenuType.NetPlacesOnly, places + "Connections|-|Show|Exit" },
                    { FormNetworkPlaceManager.enMenuType.GroupsOnly, "Team|" + rest },
                    { FormNetworkPlaceManager.enMenuType.GroupsAndNotGroupedNetPlaces, Bad + "|-|Team|" + rest },
                };
                foreach (KeyValuePair<FormNetworkPlaceManager.enMenuType, string> menu in menus)
                {
                    form.MenuType = menu.Key;
                    form.RefreshNetworkPlacesList();
                    Assert.Equal(menu.Value, string.Join("|", TrayMenu(form)));
                }
                // A group submenu begins with a "Browse all" item, followed by its member places.
                Assert.Equal(new[] { "Browse all: Team", Docs + "\tDocs", Team }, TrayItem(form, "Team").MenuItems.Cast<MenuItem>().Select(m => m.Text));
            });
        }

        [Fact]
        public void TheTrayMenuConnectsShowsAndExits()
        {
            Ui.Run(() =>
            {
                FormNetworkPlaceManager form = Seed(Start(null));
                form.MenuType = FormNetworkPlaceManager.enMenuType.All;
                form.RefreshNetworkPlacesList();
                Ui.Click(form, "toolStripBtnMinimize");
                Assert.False(form.Visible);
                TrayItem(form, Docs + "\tDocs").PerformClick();
                // Connecting through the tray completes asynchronously, so the test polls until
                // the place is connected with its user and its folder has been browsed.
                Ui.WaitFor(() => Connected(Docs, "bob") && Browsed("docs"));
                TrayItem(form, "Team").MenuItems[0].PerformClick();
                Ui.WaitFor(() => Connected(Team, "alice") && Browsed("team"));
                Ui.Answer<Form>(f =>
                {
                    // The connections window lists each connected place as "path (user)".
                    Assert.Contains(Docs + " (bob)", ((ListBox)f.Controls["lstConnections"]).Items.Cast<string>());
                    f.Close();
                });
                TrayItem(form, "Connections").PerformClick();
                TrayItem(form, "Show").PerformClick();
                Assert.True(form.Visible);
                // closing the window only hides it
                form.Close();
                Assert.False(form.Visible);
                // The menu is not refreshed here, yet the new type is still saved on exit, as the
                // final assert on value 1 shows.
                form.MenuType = FormNetworkPlaceManager.enMenuType.NetPlacesOnly;
                TrayItem(form, "Exit").PerformClick();
                Assert.True(form.IsDisposed);
                Assert.False(form.notifyIconNetworkPlace.Visible);
            });
            // The settings file is read after Ui.Run returns, once Exit has written it.
            Assert.Contains("<MenuType Value=\"1\" />", File.ReadAllText(SettingsPath));
        }
    }
}
