/*
 * Covers starting the program: the first run and what Exit writes, and the master password prompt
 * with its blank, wrong and cancelled answers. It also covers loading settings of the older kind
 * and saving them in the new one, plus the About box. Later blocks in a test load the settings.xml
 * written by earlier ones.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Network_Place_Manager.Tests
{
    public class StartTests : AppTest
    {
        [Fact]
        public void FirstStartTellsTheMasterPasswordAndExitWritesTheSettings()
        {
            Ui.Run(() =>
            {
                FormNetworkPlaceManager form = Start(null);
                // A first run sets the master password to "dummy", the key the later tests start
                // with.
                Assert.Equal("dummy", form.MyCryptKey);
                form.Users.Add("1", new User { ID = "1", Username = "alice", Password = "pw-a" });
                Ui.Click(form, "exitToolStripMenuItem");
                // Exit disposes the form and writes settings.xml, which is read below after the
                // run ends.
                Assert.True(form.IsDisposed);
            });
            XmlDocument settings = new XmlDocument();
            settings.Load(SettingsPath);
            // The new kind is marked by NewSecurityMode True, and user passwords decrypt with the
            // master password itself.
            Assert.Equal("True", settings.SelectSingleNode("/Settings/General/NewSecurityMode/@Value").Value);
            Assert.Equal(TestMasterPassword, Decrypt(settings.SelectSingleNode("/Settings/General/MT/@Value").Value, "dummy"));
            Assert.Equal("pw-a", Decrypt(settings.SelectSingleNode("/Settings/Users/User/@Password").Value, "dummy"));
        }

        [Fact]
        public void TheMasterPasswordOpensTheSettingsAndAWrongOrNoneEndsTheProgram()
        {
            Ui.Run(() => Seed(Start(null)));
            Ui.Run(() =>
            {
                // a blank key keeps the prompt open; spaces around the key are dropped
                Ui.Answer<FormEnterKey>(f =>
                {
                    // A blank key shows "Enter the key." and the prompt stays open for the second
                    // try.
                    Text(f, "txtKey1", "  ");
                    Ui.Click(f, "btnOk");
                    Text(f, "txtKey1", " dummy ");
                    Ui.Click(f, "btnOk");
                });
                Ui.AnswerMessage("Enter the key.");
                FormNetworkPlaceManager form = Open();
                // The trimmed key opens the settings: passwords, group order and the place list
                // all come back.
                Assert.Equal("dummy", form.MyCryptKey);
                Assert.Equal("pw-b", ((NetworkPlace)form.NetworkPlaces[Docs]).Password);
                Assert.Equal("pw-a", ((User)form.Users["1"]).Password);
                Assert.Equal(new[] { Docs, Team }, ((Group)form.Groups["Team"]).ShareName);
                Assert.Equal(new[] { Bad, Docs, Team }, Ui.Field<ListView>(form, "lvNetworkPlaces").Items.Cast<ListViewItem>().Select(i => i.Text));
            });
            Ui.Run(() =>
            {
                AnswerKey("wrong");
                Ui.AnswerMessage("The master password is not valid.");
                FormNetworkPlaceManager form = Open();
                // A wrong key loads no places, and the form is disposed, ending the program.
                Assert.Empty(form.NetworkPlaces);
                Assert.True(form.IsDisposed);
            });
            Ui.Run(() =>
            {
                Ui.Answer<FormEnterKey>(f => Ui.Click(f, "btnCancel"));
                FormNetworkPlaceManager form = Open();
                // Cancel ends it the same way.
                Assert.Empty(form.NetworkPlaces);
                Assert.True(form.IsDisposed);
            });
        }

        [Fact]
        public void SettingsOfTheOlderKindLoadAndAreSavedInTheNewKind()
        {
            // The older kind has NewSecurityMode False, and its passwords are encrypted with
            // "dummy" followed by OldPassPhrase.
            File.WriteAllText(SettingsPath, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Settings><NetworkPlaces>" +
                "<NetworkPlace ShareName=\"" + Docs + "\" Alias=\"\" IDSecurity=\"\" UserName=\"bob\" Password=\"" + Encrypt("pw-b", "dummy" + OldPassPhrase) + "\" />" +
                "</NetworkPlaces><Users /><Groups /><General><NewSecurityMode Value=\"False\" /></General></Settings>");
            Ui.Run(() =>
            {
                // The older kind shows its own first-run message instead of asking for a key.
                Ui.AnswerMessage("This is the first time you run the new 'Network Place Manager'.");
                FormNetworkPlaceManager form = Open();
                Assert.Equal("pw-b", ((NetworkPlace)form.NetworkPlaces[Docs]).Password);
                // Exit saves in the new kind, so the next start opens with "dummy" alone and reads
                // the same password.
                Ui.Click(form, "exitToolStripMenuItem");
            });
            Ui.Run(() => Assert.Equal("pw-b", ((NetworkPlace)Start("dummy").NetworkPlaces[Docs]).Password));
        }

        [Fact]
        public void AboutShowsTheProductAndItsVersion()
        {
            Ui.Run(() =>
            {
                FormNetworkPlaceManager form = Start(null);
                Ui.Answer<FormAboutBox>(f =>
                {
                    Assert.Equal("Network Place Manager", Ui.Field<Label>(f, "lblProductName").Text);
                    Assert.Equal("Version 1.0.0.0", Ui.Field<Label>(f, "lblVersion").Text);
                    Ui.Click(f, "btnOk");
                });
                Ui.Click(form, "aboutToolStripMenuItem");
            });
        }
    }
}
