// Stand-in for the wrapper of Windows' network-connection API (mpr.dll), which this machine lacks.
// It reaches no network: it keeps this process's connections in a list, refuses a share name that
// is not of the form \\server\share, and its disconnect dialog lists the connections and ends one.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
namespace aejw
{
    public class cNetworkDrive
    {
        /// <summary>
        /// This process's connections: the share name and the username it was connected with.
        /// </summary>
        public static readonly List<string[]> Connections = new List<string[]>();
        public string ShareName
        {
            get
            {
                return this.lf_ShareName;
            }
            set
            {
                this.lf_ShareName = value;
            }
        }
        private string lf_ShareName = "";
        public void MapDrive(string username, string password)
        {
            if (!Regex.IsMatch(this.ShareName, @"^\\\\[^\\]+\\[^\\]+"))
            {
                throw new Exception("The network path was not found.");
            }
            lock (Connections)
            {
                if (!Connections.Exists(c => c[0] == this.ShareName))
                {
                    Connections.Add(new string[] { this.ShareName, username });
                }
            }
        }
        public void ShowDisconnectDialog()
        {
            Form dialog = new Form();
            dialog.Text = "Disconnect Network Drive";
            dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            dialog.StartPosition = FormStartPosition.CenterScreen;
            dialog.ClientSize = new System.Drawing.Size(300, 200);
            ListBox lstConnections = new ListBox();
            lstConnections.Name = "lstConnections";
            lstConnections.SetBounds(8, 8, 284, 150);
            lock (Connections)
            {
                foreach (string[] connection in Connections)
                {
                    lstConnections.Items.Add(connection[0] + " (" + connection[1] + ")");
                }
            }
            Button btnDisconnect = new Button();
            btnDisconnect.Name = "btnDisconnect";
            btnDisconnect.Text = "Disconnect";
            btnDisconnect.SetBounds(130, 166, 80, 24);
            btnDisconnect.Click += delegate
            {
                int index = lstConnections.SelectedIndex;
                if (index >= 0)
                {
                    lock (Connections)
                    {
                        Connections.RemoveAt(index);
                    }
                    lstConnections.Items.RemoveAt(index);
                }
            };
            Button btnClose = new Button();
            btnClose.Text = "Close";
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.SetBounds(212, 166, 80, 24);
            dialog.Controls.AddRange(new Control[] { lstConnections, btnDisconnect, btnClose });
            dialog.CancelButton = btnClose;
            dialog.ShowDialog();
        }
    }
}
