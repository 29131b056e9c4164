/*
 * Shared base for the UI tests. Its static constructor puts a fake explorer.exe first on PATH once
 * per process. Each test's constructor clears settings.xml, the explorer log and the recorded
 * connections, so no test sees another's state. The helpers start the program with or without a
 * master password and seed a fixed set of users, places and a group. They also reach private
 * controls by name, and read back connections, the explorer log and the program's encryption
 * constants by reflection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using aejw;

namespace Network_Place_Manager.Tests
{
    /// <summary>
    /// Starts the program as its Main does, on the settings.xml it keeps beside itself, and removes that file
    /// before and after each test. Browsing reaches a recording explorer.exe put first on PATH.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        protected const string Docs = @"\\srv\docs";
        protected const string Team = @"\\srv\team";
        /// <summary>
        /// A bare server name with no share; the tests expect connecting to it to fail with "The
        /// network path was not found."
        /// </summary>
        protected const string Bad = @"\\srv";
        protected static readonly string SettingsPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "settings.xml";
        static readonly string ExplorerLog = Path.Combine(Path.GetTempPath(), "npm-explorer.log");

        static AppTest()
        {
            string folder = Path.Combine(Path.GetTempPath(), "npm-explorer");
            string explorer = Path.Combine(folder, "explorer.exe");
            Directory.CreateDirectory(folder);
            // A shell script that appends its arguments as one line to the log each time it runs,
            // which Browsed then searches.
            File.WriteAllText(explorer, "#!/bin/sh\necho \"$*\" >> " + ExplorerLog + "\n");
            // Waited on so the script is executable before any test browses.
            Process.Start("chmod", "+x " + explorer).WaitForExit();
            // Uses the Unix ':' separator and prepends the folder, so this explorer.exe is found
            // before any other.
            Environment.SetEnvironmentVariable("PATH", folder + ":" + Environment.GetEnvironmentVariable("PATH"));
        }
        protected AppTest()
        {
            File.Delete(SettingsPath);
            File.Delete(ExplorerLog);
            // Cleared under the same lock that Connected uses, so a test only finds the connects
            // made during it.
            lock (cNetworkDrive.Connections)
                cNetworkDrive.Connections.Clear();
        }
        public void Dispose()
        {
            File.Delete(SettingsPath);
        }

        protected static void AnswerKey(string key)
        {
            Ui.Answer<FormEnterKey>(f =>
            {
                Text(f, "txtKey1", key);
                Ui.Click(f, "btnOk");
            });
        }
        protected static FormNetworkPlaceManager Open()
        {
            FormNetworkPlaceManager form = new FormNetworkPlaceManager();
            form.Show();
            return form;
        }
        /// <summary>Starts with the master password given, or with none on the first run.</summary>
        protected static FormNetworkPlaceManager Start(string key)
        {
            // A null key means a first run, which shows a first-run message instead of asking for
            // a key; StartTests then finds MyCryptKey set to "dummy".
            if (key == null)
                Ui.AnswerMessage("This is the first time you run 'Network Place Manager'.");
            else
                AnswerKey(key);
            return Open();
        }
        /// <summary>A saved user, a place with its own credentials, one with the user's, one that can't connect, a group of two.</summary>
        protected static FormNetworkPlaceManager Seed(FormNetworkPlaceManager form)
        {
            // Docs carries its own credentials (bob) and Team borrows user "1" through IDSecurity,
            // so it connects as alice. Bad has no credentials at all.
            form.Users.Add("1", new User { ID = "1", UserAlias = "Alice", Username = "alice", Password = "pw-a" });
            form.NetworkPlaces.Add(Docs, new NetworkPlace { ShareName = Docs, Alias = "Docs", Username = "bob", Password = "pw-b" });
            form.NetworkPlaces.Add(Team, new NetworkPlace { ShareName = Team, IDSecurity = "1" });
            form.NetworkPlaces.Add(Bad, new NetworkPlace { ShareName = Bad });
            Group team = new Group { Name = "Team" };
            team.AddShareName(Docs);
            team.AddShareName(Team);
            form.Groups.Add(team.Name, team);
            // Saved so that a later Start("dummy") in the same test loads the same data.
            form.SaveGeneralSettingsToXml();
            form.RefreshNetworkPlacesList();
            return form;
        }

        protected static void Text(Form form, string name, string text)
        {
            Ui.Field<TextBox>(form, name).Text = text;
        }
        protected static void Select(FormNetworkPlaceManager form, string list, string text)
        {
            // First throws if no row has that text, so a misspelt name fails the test at once.
            Ui.Field<ListView>(form, list).Items.Cast<ListViewItem>().First(i => i.Text == text).Selected = true;
        }
        protected static void Tab(FormNetworkPlaceManager form, int index)
        {
            Ui.Field<TabControl>(form, "tabControl").SelectedIndex = index;
        }
        protected static string Status(FormNetworkPlaceManager form)
        {
            return form.statusStripMain.Items[0].Text;
        }
        protected static string[] TrayMenu(FormNetworkPlaceManager form)
        {
            return Ui.Field<ContextMenu>(form, "contextMenuNotify").MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray();
        }
        protected static MenuItem TrayItem(FormNetworkPlaceManager form, string text)
        {
            return Ui.Field<ContextMenu>(form, "contextMenuNotify").MenuItems.Cast<MenuItem>().First(m => m.Text == text);
        }
        protected static bool Connected(string shareName, string username)
        {
            // Each record holds the share name at index 0 and the username at index 1.
            lock (cNetworkDrive.Connections)
                return cNetworkDrive.Connections.Any(c => c[0] == shareName && c[1] == username);
        }
        /// <summary>Whether explorer.exe was asked for the folder; Mono drops the backslashes of its arguments.</summary>
        protected static bool Browsed(string folder)
        {
            // Callers therefore pass only the last part: \\srv\docs arrives as srvdocs, which
            // "docs" still matches.
            return File.Exists(ExplorerLog) && File.ReadAllText(ExplorerLog).Contains(folder);
        }
        static string Constant(string name)
        {
            // GetField returns null for a name that does not exist, so a wrong name ends in a
            // NullReferenceException here.
            return typeof(FormNetworkPlaceManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null).ToString();
        }
        /// <summary>Encrypts and decrypts as the program does for settings.xml, with the key given.</summary>
        protected static string Encrypt(string text, string key)
        {
            // Uses the program's own salt, hash, iteration count, init vector and key size, so
            // text encrypted here matches what settings.xml holds. The two numbers are parsed from
            // the fields' string form.
            return cEncryptDecrypt.Encrypt(text, key, Constant("saltValue"), Constant("hashAlgorithm"), int.Parse(Constant("passwordIterations")), Constant("initVector"), int.Parse(Constant("keySize")));
        }
        protected static string Decrypt(string text, string key)
        {
            return cEncryptDecrypt.Decrypt(text, key, Constant("saltValue"), Constant("hashAlgorithm"), int.Parse(Constant("passwordIterations")), Constant("initVector"), int.Parse(Constant("keySize")));
        }
        protected static string OldPassPhrase
        {
            get
            {
                // StartTests builds older settings with the key "dummy" followed by this value.
                return Constant("passPhrase");
            }
        }
        protected static string TestMasterPassword
        {
            get
            {
                return Constant("TestMasterPassword");
            }
        }
    }
}
