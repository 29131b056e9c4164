/*
 * Main window of a tray-resident tool that keeps a catalogue of network shares, stored user
 * credentials and groups of shares, and starts connections to them. The Load handler reads layout
 * and mode flags from the General part of a settings file beside the executable. The Shown handler
 * then asks for the master key when needed, decrypts users and places into the Users,
 * NetworkPlaces and Groups tables, and builds the two list views and the tray menu. Those three
 * Hashtables are the shared state: dialogs get this form through fNDM, and changes made here are
 * followed by SaveGeneralSettingsToXml, which rewrites the whole file, and by
 * RefreshNetworkPlacesList. Connections run on worker threads through Connector, so the UI thread
 * only dispatches them.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Threading;
using System.Diagnostics;

namespace Network_Place_Manager
{
    /// <summary>
    /// Closing the window only hides it. The process ends through the File Exit item or the tray
    /// Exit entry, and both save settings before calling Application.Exit.
    /// </summary>
    public class FormNetworkPlaceManager : Form
    {
        #region private vars
        /// <summary>
        /// Appended to MyCryptKey only when decrypting data written in the older security mode.
        /// ExeEncrypt never uses it, so any save moves the file to key-only encryption.
        /// </summary>
        private const string passPhrase = "PASSPHRASE_PLACEHOLDER";
        /// <summary>
        /// Known text whose encrypted form is saved as the MT setting. On load it is decrypted with
        /// the entered key and compared with this constant, to tell whether the key is right before
        /// any stored password is decrypted.
        /// </summary>
        private const string TestMasterPassword = "This_Is#The]String[To!Crypt(Only)For=Test*Purpose";
        /// <summary>
        /// The salt, hash name, iteration count, IV and key size are passed unchanged to
        /// cEncryptDecrypt for both encryption and decryption, so encrypt and decrypt must keep
        /// using the same values. Values already in the settings file were written with the current
        /// ones.
        /// </summary>
        private const string saltValue = "SALT_PLACEHOLDER"; // Can be any string
        private const string hashAlgorithm = "SHA1";
        private const int passwordIterations = 2;            // can be any number
        /// <summary>
        /// Filled from the MT element by LoadGeneralSettingsFromXml and checked in
        /// LoadLockedSettingsFromXml. It stays empty when the file has no MT element.
        /// </summary>
        private string CryptedTestMasterPassword = string.Empty;

        private const string initVector = "IV_PLACEHOLDER16"; // must be 16 bytes
        private const int keySize = 256;                // can be 192 or 128

        /// <summary>
        /// Prefix of the first entry in every group submenu. ItemNetworkPlace_Click removes it
        /// again to recover the group name, so both uses must keep the same text.
        /// </summary>
        private const string browseAll = "Browse all: ";
        /// <summary>
        /// Tag values placed on tray menu items and switched on in ItemNetworkPlace_Click.
        /// Separators and disabled placeholder entries carry no Tag.
        /// </summary>
        private const int TAG_PLACE = 0;
        private const int TAG_GROUP = 1;
        private const int TAG_CONN = 2;
        private const int TAG_SHOW = 3;
        private const int TAG_EXIT = 4;

        /// <summary>
        /// Key for all password encryption. LoadMyCryptKey clears it and reads it back after the
        /// key dialog closes, and the first-run messages show its current value to the user.
        /// </summary>
        public string MyCryptKey = "dummy";

        /// <summary>
        /// Chooses which sections RefreshNetworkPlacesList puts in the tray menu. It is saved as
        /// its integer value in the MenuType element, so the numbers must not change.
        /// </summary>
        public enum enMenuType
        {
            All = 0,
            NetPlacesOnly = 1,
            GroupsOnly = 2,
            GroupsAndNotGroupedNetPlaces = 3
        }

        #endregion

        #region public vars
            /// <summary>
            /// Read from the General block. It selects whether stored passwords are decrypted with
            /// the key alone or with the key plus passPhrase. The Shown handler sets it true after
            /// a successful load, so the next save writes the newer format.
            /// </summary>
            public bool NewSecurityMode = false;
            /// <summary>
            /// When false, the Username column is removed from the place list after loading, and
            /// its width is then left out of the saved file.
            /// </summary>
            public bool ShowUserPwd = false;
            /// <summary>
            /// When true, the window is parked off-screen in Load and hidden by timerHideOnStart
            /// once the encrypted settings are in.
            /// </summary>
            public bool StartInTray = false;
            public enMenuType MenuType = enMenuType.GroupsAndNotGroupedNetPlaces;
            /// <summary>
            /// Keyed by ShareName. The list views, tray menu, clone naming and delete code all look
            /// places up by that string.
            /// </summary>
            public Hashtable NetworkPlaces = new Hashtable();
            /// <summary>
            /// Keyed by the user's ID, which places reference through their IDSecurity value.
            /// </summary>
            public Hashtable Users = new Hashtable();
            /// <summary>
            /// Keyed by group name. Each group holds share names, not NetworkPlace objects, so its
            /// members are matched to places by string.
            /// </summary>
            public Hashtable Groups = new Hashtable();
            /// <summary>
            /// Messages posted through AddMessage and withdrawn through RemoveMessage; the status
            /// label reads Ready only while this list is empty.
            /// </summary>
            public ArrayList StatusMessages = new ArrayList();
        #endregion

        #region private variables
            /// <summary>
            /// Window position to restore. LoadGeneralSettingsFromXml first resets these to 40 and
            /// 100, then the Position element may override them. They are applied in Load, before
            /// the key dialog, and after hiding at start.
            /// </summary>
            private int formLeft = 10;
            private int formTop = 10;
            /// <summary>
            /// Joined with the application base folder in Load to form SavedNetworkPlacesPath.
            /// Every read and write of settings goes through that path.
            /// </summary>
            private string SavedNetworkPlacesFile = "settings.xml";
            private string SavedNetworkPlacesPath = "";
        #endregion

        /// <summary>
        /// Only builds the controls. Settings are read later: the General values in the Load
        /// handler and the encrypted tables in the Shown handler.
        /// </summary>
        public FormNetworkPlaceManager()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the tray icon, timer, image list, tooltip and context menu strips
            // that were created with it. Disposing it therefore disposes the tray icon too.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNetworkPlaceManager));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageNetPlaces = new System.Windows.Forms.TabPage();
            this.lvNetworkPlaces = new System.Windows.Forms.ListView();
            this.colHeaderNetworkAddress = new System.Windows.Forms.ColumnHeader();
            this.colHeaderAlias = new System.Windows.Forms.ColumnHeader();
            this.colHeaderUsername = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tabPageMapGroups = new System.Windows.Forms.TabPage();
            this.lvGroups = new System.Windows.Forms.ListView();
            this.columnHeaderGroupName = new System.Windows.Forms.ColumnHeader();
            this.notifyIconNetworkPlace = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuNotify = new System.Windows.Forms.ContextMenu();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.timerHideOnStart = new System.Windows.Forms.Timer(this.components);
            this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripToolBar = new System.Windows.Forms.ToolStrip();
            this.toolStripBtnAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnClone = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnConnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnConnectAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnBrowse = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtnConnections = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnUserManager = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnOptions = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtnMinimize = new System.Windows.Forms.ToolStripButton();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cloneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.browseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.minimizeInTrayAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelMain = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControl.SuspendLayout();
            this.tabPageNetPlaces.SuspendLayout();
            this.tabPageMapGroups.SuspendLayout();
            this.toolStripToolBar.SuspendLayout();
            this.menuStripMain.SuspendLayout();
            this.statusStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabPageNetPlaces);
            this.tabControl.Controls.Add(this.tabPageMapGroups);
            this.tabControl.Location = new System.Drawing.Point(0, 55);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(305, 304);
            this.tabControl.TabIndex = 7;
            this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
            // 
            // tabPageNetPlaces
            // 
            this.tabPageNetPlaces.Controls.Add(this.lvNetworkPlaces);
            this.tabPageNetPlaces.Location = new System.Drawing.Point(4, 22);
            this.tabPageNetPlaces.Name = "tabPageNetPlaces";
            this.tabPageNetPlaces.Size = new System.Drawing.Size(297, 278);
            this.tabPageNetPlaces.TabIndex = 0;
            this.tabPageNetPlaces.Text = "Network Places";
            this.tabPageNetPlaces.UseVisualStyleBackColor = true;
            // 
            // lvNetworkPlaces
            // 
            this.lvNetworkPlaces.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvNetworkPlaces.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHeaderNetworkAddress,
            this.colHeaderAlias,
            this.colHeaderUsername});
            this.lvNetworkPlaces.ContextMenuStrip = this.contextMenuStripMain;
            this.lvNetworkPlaces.FullRowSelect = true;
            this.lvNetworkPlaces.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvNetworkPlaces.Location = new System.Drawing.Point(0, 8);
            this.lvNetworkPlaces.MultiSelect = false;
            this.lvNetworkPlaces.Name = "lvNetworkPlaces";
            this.lvNetworkPlaces.Size = new System.Drawing.Size(294, 267);
            this.lvNetworkPlaces.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvNetworkPlaces.TabIndex = 8;
            this.lvNetworkPlaces.UseCompatibleStateImageBehavior = false;
            this.lvNetworkPlaces.View = System.Windows.Forms.View.Details;
            this.lvNetworkPlaces.SelectedIndexChanged += new System.EventHandler(this.lvNetworkPlaces_SelectedIndexChanged);
            this.lvNetworkPlaces.DoubleClick += new System.EventHandler(this.lvNetworkPlaces_DoubleClick);
            // 
            // colHeaderNetworkAddress
            // 
            this.colHeaderNetworkAddress.Text = "Network Address";
            this.colHeaderNetworkAddress.Width = 189;
            // 
            // colHeaderAlias
            // 
            this.colHeaderAlias.Text = "Alias";
            this.colHeaderAlias.Width = 40;
            // 
            // colHeaderUsername
            // 
            this.colHeaderUsername.Text = "Username";
            this.colHeaderUsername.Width = 280;
            // 
            // contextMenuStripMain
            // 
            this.contextMenuStripMain.Name = "contextMenuStrip";
            this.contextMenuStripMain.Size = new System.Drawing.Size(61, 4);
            // 
            // tabPageMapGroups
            // 
            this.tabPageMapGroups.Controls.Add(this.lvGroups);
            this.tabPageMapGroups.Location = new System.Drawing.Point(4, 22);
            this.tabPageMapGroups.Name = "tabPageMapGroups";
            this.tabPageMapGroups.Size = new System.Drawing.Size(297, 278);
            this.tabPageMapGroups.TabIndex = 1;
            this.tabPageMapGroups.Text = "Groups";
            this.tabPageMapGroups.UseVisualStyleBackColor = true;
            // 
            // lvGroups
            // 
            this.lvGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvGroups.BackColor = System.Drawing.SystemColors.Window;
            this.lvGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderGroupName});
            this.lvGroups.ContextMenuStrip = this.contextMenuStripMain;
            this.lvGroups.FullRowSelect = true;
            this.lvGroups.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvGroups.Location = new System.Drawing.Point(0, 8);
            this.lvGroups.MultiSelect = false;
            this.lvGroups.Name = "lvGroups";
            this.lvGroups.Size = new System.Drawing.Size(294, 267);
            this.lvGroups.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvGroups.TabIndex = 10;
            this.lvGroups.UseCompatibleStateImageBehavior = false;
            this.lvGroups.View = System.Windows.Forms.View.Details;
            this.lvGroups.SelectedIndexChanged += new System.EventHandler(this.lvGroups_SelectedIndexChanged);
            this.lvGroups.DoubleClick += new System.EventHandler(this.lvGroups_DoubleClick);
            // 
            // columnHeaderGroupName
            // 
            this.columnHeaderGroupName.Text = "Group Name";
            this.columnHeaderGroupName.Width = 212;
            // 
            // notifyIconNetworkPlace
            // 
            this.notifyIconNetworkPlace.Text = "notifyIcon";
            this.notifyIconNetworkPlace.DoubleClick += new System.EventHandler(this.notifyIconNetworkPlace_DoubleClick);
            this.notifyIconNetworkPlace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIconNetworkPlace_MouseDown);
            // 
            // imageListIcons
            // 
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcons.Images.SetKeyName(0, "");
            this.imageListIcons.Images.SetKeyName(1, "");
            // 
            // timerHideOnStart
            // 
            this.timerHideOnStart.Interval = 50;
            this.timerHideOnStart.Tick += new System.EventHandler(this.timerHideOnStart_Tick);
            // 
            // toolStripToolBar
            // 
            this.toolStripToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnAdd,
            this.toolStripBtnEdit,
            this.toolStripBtnClone,
            this.toolStripBtnDelete,
            this.toolStripBtnConnect,
            this.toolStripBtnConnectAll,
            this.toolStripBtnBrowse,
            this.toolStripSeparator1,
            this.toolStripBtnConnections,
            this.toolStripBtnUserManager,
            this.toolStripBtnOptions,
            this.toolStripSeparator2,
            this.toolStripBtnMinimize});
            this.toolStripToolBar.Location = new System.Drawing.Point(0, 24);
            this.toolStripToolBar.Name = "toolStripToolBar";
            this.toolStripToolBar.Size = new System.Drawing.Size(305, 25);
            this.toolStripToolBar.TabIndex = 8;
            this.toolStripToolBar.Text = "toolStrip1";
            // 
            // toolStripBtnAdd
            // 
            this.toolStripBtnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnAdd.Image = global::Network_Place_Manager.Properties.Resources.iconNew;
            this.toolStripBtnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnAdd.Name = "toolStripBtnAdd";
            this.toolStripBtnAdd.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtnAdd.ToolTipText = "Add";
            this.toolStripBtnAdd.Click += new System.EventHandler(this.toolStripBtnAdd_Click);
            // 
            // toolStripBtnEdit
            // 
            this.toolStripBtnEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnEdit.Image = global::Network_Place_Manager.Properties.Resources.iconEdit;
            this.toolStripBtnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnEdit.Name = "toolStripBtnEdit";
            this.toolStripBtnEdit.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtnEdit.ToolTipText = "Edit";
            this.toolStripBtnEdit.Click += new System.EventHandler(this.toolStripBtnDetail_Click);
            // 
            // toolStripBtnClone
            // 
            this.toolStripBtnClone.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnClone.Image = global::Network_Place_Manager.Properties.Resources.iconClone;
            this.toolStripBtnClone.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnClone.Name = "toolStripBtnClone";
            this.toolStripBtnClone.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtnClone.ToolTipText = "Clone";
            this.toolStripBtnClone.Click += new System.EventHandler(this.toolStripBtnClone_Click);
            // 
            // toolStripBtnDelete
            // 
            this.toolStripBtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnDelete.Image = global::Network_Place_Manager.Properties.Resources.iconDelete;
            this.toolStripBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnDelete.Name = "toolStripBtnDelete";
            this.toolStripBtnDelete.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtnDelete.ToolTipText = "Delete";
            this.toolStripBtnDelete.Click += new System.EventHandler(this.toolStripBtnDelete_Click);
            // 
            // toolStripBtnConnect
            // 
            this.toolStripBtnConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnConnect.Image = global::Network_Place_Manager.Properties.Resources.iconConnect;
            this.toolStripBtnConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnConnect.Name = "toolStripBtnConnect";
            this.toolStripBtnConnect.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtnConnect.ToolTipText = "Connect";
            this.toolStripBtnConnect.Click += new System.EventHandler(this.toolStripBtnConnect_Click);
            // 
            // toolStripBtnConnectAll
            // 
            this.toolStripBtnConnectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnConnectAll.Image = global::Network_Place_Manager.Properties.Resources.iconConnectAll;
            this.toolStripBtnConnectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnConnectAll.Name = "toolStripBtnConnectAll";
            this.toolStripBtnConnectAll.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtnConnectAll.ToolTipText = "Connect All";
            this.toolStripBtnConnectAll.Click += new System.EventHandler(this.toolStripBtnConnectAll_Click);
            // 
            // toolStripBtnBrowse
            // 
            this.toolStripBtnBrowse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnBrowse.Image = global::Network_Place_Manager.Properties.Resources.iconBrowse;
            this.toolStripBtnBrowse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnBrowse.Name = "toolStripBtnBrowse";
            this.toolStripBtnBrowse.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtnBrowse.ToolTipText = "Browse";
            this.toolStripBtnBrowse.Click += new System.EventHandler(this.toolStripBtnBrowse_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripBtnConnections
            // 
            this.toolStripBtnConnections.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnConnections.Image = global::Network_Place_Manager.Properties.Resources.iconConnections;
            this.toolStripBtnConnections.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnConnections.Name = "toolStripBtnConnections";
            this.toolStripBtnConnections.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtnConnections.ToolTipText = "Connections";
            this.toolStripBtnConnections.Click += new System.EventHandler(this.toolStripBtnConnections_Click);
            // 
            // toolStripBtnUserManager
            // 
            this.toolStripBtnUserManager.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnUserManager.Image = global::Network_Place_Manager.Properties.Resources.iconUser;
            this.toolStripBtnUserManager.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnUserManager.Name = "toolStripBtnUserManager";
            this.toolStripBtnUserManager.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtnUserManager.ToolTipText = "User Manager";
            this.toolStripBtnUserManager.Click += new System.EventHandler(this.toolStripBtnUserManager_Click);
            // 
            // toolStripBtnOptions
            // 
            this.toolStripBtnOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnOptions.Image = global::Network_Place_Manager.Properties.Resources.iconOptions;
            this.toolStripBtnOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnOptions.Name = "toolStripBtnOptions";
            this.toolStripBtnOptions.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtnOptions.ToolTipText = "Options";
            this.toolStripBtnOptions.Click += new System.EventHandler(this.toolStripBtnOptions_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripBtnMinimize
            // 
            this.toolStripBtnMinimize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnMinimize.Image = global::Network_Place_Manager.Properties.Resources.iconHideToSystemTray;
            this.toolStripBtnMinimize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnMinimize.Name = "toolStripBtnMinimize";
            this.toolStripBtnMinimize.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtnMinimize.ToolTipText = "Minimize in Tray Area";
            this.toolStripBtnMinimize.Click += new System.EventHandler(this.toolStripBtnMinimize_Click);
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.toolStripMenuItem4});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(305, 24);
            this.menuStripMain.TabIndex = 10;
            this.menuStripMain.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.editToolStripMenuItem,
            this.cloneToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.connectToolStripMenuItem,
            this.connectAllToolStripMenuItem,
            this.browseToolStripMenuItem,
            this.toolStripMenuItem2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Image = global::Network_Place_Manager.Properties.Resources.iconNew;
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.addToolStripMenuItem.Text = "&Add...";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.toolStripBtnAdd_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Image = global::Network_Place_Manager.Properties.Resources.iconEdit;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.editToolStripMenuItem.Text = "E&dit...";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.toolStripBtnDetail_Click);
            // 
            // cloneToolStripMenuItem
            // 
            this.cloneToolStripMenuItem.Image = global::Network_Place_Manager.Properties.Resources.iconClone;
            this.cloneToolStripMenuItem.Name = "cloneToolStripMenuItem";
            this.cloneToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.cloneToolStripMenuItem.Text = "Clo&ne";
            this.cloneToolStripMenuItem.Click += new System.EventHandler(this.cloneToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::Network_Place_Manager.Properties.Resources.iconDelete;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.deleteToolStripMenuItem.Text = "D&elete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.toolStripBtnDelete_Click);
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Image = global::Network_Place_Manager.Properties.Resources.iconConnect;
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.connectToolStripMenuItem.Text = "&Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.toolStripBtnConnect_Click);
            // 
            // connectAllToolStripMenuItem
            // 
            this.connectAllToolStripMenuItem.Image = global::Network_Place_Manager.Properties.Resources.iconConnectAll;
            this.connectAllToolStripMenuItem.Name = "connectAllToolStripMenuItem";
            this.connectAllToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.connectAllToolStripMenuItem.Text = "C&onnect All";
            this.connectAllToolStripMenuItem.Click += new System.EventHandler(this.toolStripBtnConnectAll_Click);
            // 
            // browseToolStripMenuItem
            // 
            this.browseToolStripMenuItem.Image = global::Network_Place_Manager.Properties.Resources.iconBrowse;
            this.browseToolStripMenuItem.Name = "browseToolStripMenuItem";
            this.browseToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.browseToolStripMenuItem.Text = "&Browse";
            this.browseToolStripMenuItem.Click += new System.EventHandler(this.toolStripBtnBrowse_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(133, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectionsToolStripMenuItem,
            this.userManagerToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.toolStripMenuItem3,
            this.minimizeInTrayAreaToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // connectionsToolStripMenuItem
            // 
            this.connectionsToolStripMenuItem.Image = global::Network_Place_Manager.Properties.Resources.iconConnections;
            this.connectionsToolStripMenuItem.Name = "connectionsToolStripMenuItem";
            this.connectionsToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.connectionsToolStripMenuItem.Text = "&Connections...";
            this.connectionsToolStripMenuItem.Click += new System.EventHandler(this.connectionsToolStripMenuItem_Click);
            // 
            // userManagerToolStripMenuItem
            // 
            this.userManagerToolStripMenuItem.Image = global::Network_Place_Manager.Properties.Resources.iconUser;
            this.userManagerToolStripMenuItem.Name = "userManagerToolStripMenuItem";
            this.userManagerToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.userManagerToolStripMenuItem.Text = "&User Manager...";
            this.userManagerToolStripMenuItem.Click += new System.EventHandler(this.userManagerToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Image = global::Network_Place_Manager.Properties.Resources.iconOptions;
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.optionsToolStripMenuItem.Text = "&Options...";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(186, 6);
            // 
            // minimizeInTrayAreaToolStripMenuItem
            // 
            this.minimizeInTrayAreaToolStripMenuItem.Image = global::Network_Place_Manager.Properties.Resources.iconHideToSystemTray;
            this.minimizeInTrayAreaToolStripMenuItem.Name = "minimizeInTrayAreaToolStripMenuItem";
            this.minimizeInTrayAreaToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.minimizeInTrayAreaToolStripMenuItem.Text = "&Minimize in Tray Area";
            this.minimizeInTrayAreaToolStripMenuItem.Click += new System.EventHandler(this.minimizeInTrayAreaToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onlineHelpToolStripMenuItem,
            this.checkForUpdatesToolStripMenuItem,
            this.toolStripSeparator3,
            this.aboutToolStripMenuItem});
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(44, 20);
            this.toolStripMenuItem4.Text = "&Help";
            // 
            // onlineHelpToolStripMenuItem
            // 
            this.onlineHelpToolStripMenuItem.Name = "onlineHelpToolStripMenuItem";
            this.onlineHelpToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.onlineHelpToolStripMenuItem.Text = "&Online Help";
            this.onlineHelpToolStripMenuItem.Click += new System.EventHandler(this.onlineHelpToolStripMenuItem_Click);
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.checkForUpdatesToolStripMenuItem.Text = "&Check For Updates";
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(170, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // contextMenuStripNotify
            // 
            this.contextMenuStripNotify.Name = "contextMenuStripNotify";
            this.contextMenuStripNotify.Size = new System.Drawing.Size(61, 4);
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelMain});
            this.statusStripMain.Location = new System.Drawing.Point(0, 360);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(305, 22);
            this.statusStripMain.TabIndex = 12;
            // 
            // toolStripStatusLabelMain
            // 
            this.toolStripStatusLabelMain.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelMain.Name = "toolStripStatusLabelMain";
            this.toolStripStatusLabelMain.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripStatusLabelMain.Size = new System.Drawing.Size(290, 17);
            this.toolStripStatusLabelMain.Spring = true;
            this.toolStripStatusLabelMain.Text = "Ready";
            this.toolStripStatusLabelMain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FormNetworkPlaceManager
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(305, 382);
            this.Controls.Add(this.toolStripToolBar);
            this.Controls.Add(this.menuStripMain);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.statusStripMain);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripMain;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(512, 1024);
            this.MinimumSize = new System.Drawing.Size(280, 300);
            this.Name = "FormNetworkPlaceManager";
            this.Text = "Network Place Manager";
            this.Activated += new System.EventHandler(this.FormNetworkPlaceManager_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormNetworkPlaceManager_FormClosing);
            this.Load += new System.EventHandler(this.FormNetworkPlaceManager_Load);
            this.Shown += new System.EventHandler(this.FormNetworkPlaceManager_Shown);
            this.tabControl.ResumeLayout(false);
            this.tabPageNetPlaces.ResumeLayout(false);
            this.tabPageMapGroups.ResumeLayout(false);
            this.toolStripToolBar.ResumeLayout(false);
            this.toolStripToolBar.PerformLayout();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Controls
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onlineHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem cloneToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripBtnClone;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageNetPlaces;
        private System.Windows.Forms.TabPage tabPageMapGroups;
        internal System.Windows.Forms.ListView lvNetworkPlaces;
        private System.Windows.Forms.ColumnHeader colHeaderNetworkAddress;
        private System.Windows.Forms.ColumnHeader colHeaderUsername;
        private System.Windows.Forms.ColumnHeader columnHeaderGroupName;
        /// <summary>
        /// Its ContextMenu is set to contextMenuNotify in Load, and RefreshNetworkPlacesList fills
        /// that menu.
        /// </summary>
        public System.Windows.Forms.NotifyIcon notifyIconNetworkPlace;
        /// <summary>
        /// Old-style menu for the tray icon. RefreshNetworkPlacesList clears it and rebuilds it
        /// completely on every call.
        /// </summary>
        private System.Windows.Forms.ContextMenu contextMenuNotify;
        public System.Windows.Forms.ImageList imageListIcons;
        /// <summary>
        /// Interval 50 ms. The Shown handler starts it only when StartInTray is set, and it
        /// disables itself on the first tick.
        /// </summary>
        private System.Windows.Forms.Timer timerHideOnStart;
        private System.Windows.Forms.ToolTip toolTipMain;
        private System.Windows.Forms.ListView lvGroups;
        private System.Windows.Forms.ColumnHeader colHeaderAlias;
        private System.Windows.Forms.ToolStrip toolStripToolBar;
        private System.Windows.Forms.ToolStripButton toolStripBtnAdd;
        private System.Windows.Forms.ToolStripButton toolStripBtnEdit;
        private System.Windows.Forms.ToolStripButton toolStripBtnDelete;
        private System.Windows.Forms.ToolStripButton toolStripBtnConnect;
        private System.Windows.Forms.ToolStripButton toolStripBtnConnectAll;
        private System.Windows.Forms.ToolStripButton toolStripBtnBrowse;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripBtnConnections;
        private System.Windows.Forms.ToolStripButton toolStripBtnUserManager;
        private System.Windows.Forms.ToolStripButton toolStripBtnOptions;
        private System.Windows.Forms.ToolStripButton toolStripBtnMinimize;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem browseToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem minimizeInTrayAreaToolStripMenuItem;
        /// <summary>
        /// Shared by both list views. Its items are added in Load under the names of the matching
        /// menu bar items, and EnableItems looks them up by those names.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMain;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripNotify;
        public System.Windows.Forms.StatusStrip statusStripMain;
        /// <summary>
        /// Its text is switched by AddMessage and RemoveMessage, which reach it through
        /// statusStripMain by name.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMain;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.ComponentModel.IContainer components;
        #endregion

        #region STAThread
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() 
        {
            // Counts running processes with this executable's process name. More than one means
            // another copy with that name is already running, so this copy shows an error and
            // never creates the form.
            Process currentProc = Process.GetCurrentProcess();
            string procName = currentProc.ProcessName;

            if (Process.GetProcessesByName(procName).Length > 1)
            {
                MessageBox.Show("The application is already running!", "Network Place Manager", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.ExitThread();
            }
            else 
            {
                Application.EnableVisualStyles();
                Application.Run(new FormNetworkPlaceManager());
            }
        }
        #endregion

        #region Open/Close
        //Form Open
        private void FormNetworkPlaceManager_Load(object sender, EventArgs e)
        {
            // The settings file always lives in the application base folder, whatever the current
            // working directory is.
            SavedNetworkPlacesPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + SavedNetworkPlacesFile;

            // Must run before positioning, because it sets StartInTray, formTop, formLeft and the
            // window size.
            LoadGeneralSettingsFromXml();            

            // show form [Network Place ...] on visible area of desktop
            if (StartInTray)
            {               
                // Parks the window off-screen so it is not seen between showing and the timer
                // tick. That tick hides it and only then moves it back to formTop and formLeft.
                this.Left = -1000;
                this.Top = -1000;
            }
            else
            {
                this.Top = formTop;
                this.Left = formLeft;
            }
            #region Contect Menu for NetworkPlace
                // The list context menu is built from the menu bar items, reusing their Text,
                // Image, handler and Name. EnableItems can then address each entry by the same
                // Name as its menu bar counterpart.
                ToolStripMenuItem cMenu;
                cMenu = new ToolStripMenuItem(addToolStripMenuItem.Text, addToolStripMenuItem.Image, new EventHandler(toolStripBtnAdd_Click), addToolStripMenuItem.Name);
                contextMenuStripMain.Items.Add(cMenu);
                cMenu = new ToolStripMenuItem(editToolStripMenuItem.Text, editToolStripMenuItem.Image, new EventHandler(toolStripBtnDetail_Click), editToolStripMenuItem.Name);
                contextMenuStripMain.Items.Add(cMenu);
                cMenu = new ToolStripMenuItem(cloneToolStripMenuItem.Text, cloneToolStripMenuItem.Image, new EventHandler(toolStripBtnClone_Click), cloneToolStripMenuItem.Name);
                contextMenuStripMain.Items.Add(cMenu);
                cMenu = new ToolStripMenuItem(deleteToolStripMenuItem.Text, deleteToolStripMenuItem.Image, new EventHandler(toolStripBtnDelete_Click), deleteToolStripMenuItem.Name);
                contextMenuStripMain.Items.Add(cMenu);
                cMenu = new ToolStripMenuItem(connectToolStripMenuItem.Text, connectToolStripMenuItem.Image, new EventHandler(toolStripBtnConnect_Click), connectToolStripMenuItem.Name);
                contextMenuStripMain.Items.Add(cMenu);
                cMenu = new ToolStripMenuItem(connectAllToolStripMenuItem.Text, connectAllToolStripMenuItem.Image, new EventHandler(toolStripBtnConnectAll_Click), connectAllToolStripMenuItem.Name);
                contextMenuStripMain.Items.Add(cMenu);
                cMenu = new ToolStripMenuItem(browseToolStripMenuItem.Text, browseToolStripMenuItem.Image, new EventHandler(toolStripBtnBrowse_Click), browseToolStripMenuItem.Name);
                contextMenuStripMain.Items.Add(cMenu);
            #endregion

            // Both lists are still empty here, so these calls disable the selection-dependent
            // commands until the user selects a row.
            CheckSelectedNetPlace();
            CheckSelectedGroup();

            // Create the Notifications
            notifyIconNetworkPlace.Icon = System.Drawing.Icon.FromHandle(((Bitmap)imageListIcons.Images[0]).GetHicon());
            notifyIconNetworkPlace.Text = this.Text;
            notifyIconNetworkPlace.Visible = true;
            // The tray icon uses the first image of imageListIcons and the window title as its
            // tooltip. The attached menu stays empty until RefreshNetworkPlacesList runs from the
            // Shown handler.
            notifyIconNetworkPlace.ContextMenu = contextMenuNotify;
        }//LOADED

        #endregion

        #region NetworkPlace

        // REFRESH NetWorkPlace and Groups DataGrid
        public void RefreshNetworkPlacesList()
        {
            // Rebuilds both list views and the tray menu entirely from the three Hashtables, so
            // callers run it after each change to those tables. The catch only rethrows, so any
            // error reaches the caller.
            try
            {
                // NetworkPlaces
                lvNetworkPlaces.Items.Clear();
                NetworkPlace NetPlace;
                ListViewItem item;
                foreach (DictionaryEntry de in NetworkPlaces)
                {
                    NetPlace = (NetworkPlace)de.Value;

                    item = new ListViewItem();
                    item.Text = NetPlace.ShareName;
                    item.SubItems.Add(NetPlace.Alias);
                    // A place tied to a stored user shows that user's name, otherwise its own
                    // Username. GetUser returns a fresh User rather than null when the ID is
                    // unknown.
                    if (NetPlace.IDSecurity.Length == 0)
                    {
                        string username = NetPlace.Username;
                        if (username.Length > 0)
                            item.SubItems.Add(NetPlace.Username);
                        else
                            item.SubItems.Add("");
                    }
                    else
                    {
                        User u = GetUser(NetPlace.IDSecurity);
                        item.SubItems.Add(u.Username);
                    }

                    // Add data to gridview
                    lvNetworkPlaces.Items.Add(item);
                }

                // Sorting by share name matters beyond display. The tray sections below read
                // lvNetworkPlaces.Items, so the tray lists places in this sorted order.
                lvNetworkPlaces.Sorting = SortOrder.Ascending;
                lvNetworkPlaces.Sort();

                // Map Groups
                lvGroups.Items.Clear();
                Group grp;
                // Group names are collected and sorted separately so the group submenus appear
                // alphabetically. Enumerating the Hashtable gives no sorted order.
                ArrayList alGrps = new ArrayList();
                foreach (DictionaryEntry de in Groups)
                {
                    grp = (Group)de.Value;

                    item = new ListViewItem();
                    item.Text = grp.Name;

                    // Add data to gridview
                    lvGroups.Items.Add(item);

                    // Add to array
                    alGrps.Add(grp.Name);
                }

                lvGroups.Sorting = SortOrder.Ascending;
                lvGroups.Sort();

                // sort ArrayList
                alGrps.Sort();

                //------------------------------------------------------
                //---------- build popup window of NotifyIcon ----------

                // reset popUp menu
                contextMenuNotify.MenuItems.Clear();
                // All and NetPlacesOnly list every place at top level. Each entry shows the share
                // name, plus a tab and the alias when there is one: \\srv\docs with alias Docs
                // becomes \\srv\docs, tab, Docs. RemoveAlias later cuts at that tab to get the key
                // back.
                if ((MenuType == enMenuType.All) || (MenuType == enMenuType.NetPlacesOnly))
                {
                    // Menu of Network Places
                    if (lvNetworkPlaces.Items.Count > 0)
                    {
                        foreach (ListViewItem iNPlace in lvNetworkPlaces.Items)
                        {
                            MenuItem mnpNetPlaces = new MenuItem();
                            mnpNetPlaces.Text = iNPlace.SubItems[0].Text;

                            if (iNPlace.SubItems[1].Text.Length > 0)
                            {
                                mnpNetPlaces.Text = mnpNetPlaces.Text + "\t" + iNPlace.SubItems[1].Text;
                            }

                            mnpNetPlaces.Tag = TAG_PLACE;
                            mnpNetPlaces.Click += new EventHandler(ItemNetworkPlace_Click);

                            // add to NotifyIcon.ContextMenu
                            contextMenuNotify.MenuItems.Add(mnpNetPlaces);
                        }
                    }
                    else
                    {
                        // No network places available
                        MenuItem mnpNoGroups = new MenuItem();
                        // Disabled entry with no Tag. Because it cannot be clicked, its handler
                        // never has to cast a missing Tag.
                        mnpNoGroups.Text = "No Network Places available";
                        mnpNoGroups.Enabled = false;
                        mnpNoGroups.Click += new EventHandler(ItemNetworkPlace_Click);
                        contextMenuNotify.MenuItems.Add(mnpNoGroups);
                    }

                    MenuItem mnpSep1 = new MenuItem();
                    // A MenuItem whose text is a single hyphen is drawn as a separator line.
                    mnpSep1.Text = "-";
                    contextMenuNotify.MenuItems.Add(mnpSep1);
                }
//------------------------------------------
                // Add Network Places not Group
                if (MenuType == enMenuType.GroupsAndNotGroupedNetPlaces)
                {
                    // In the default mode, only places that belong to no group are listed at top
                    // level, because grouped ones are reached through their group submenu. The
                    // separator is added only if at least one such place was listed.
                    bool notInGroup;
                    if (lvNetworkPlaces.Items.Count > 0)
                    {
                        // find not grouped
                        notInGroup = false;
                        foreach (ListViewItem iNPlace in lvNetworkPlaces.Items)
                        {
                            if (!NetPlaceIsInGroup(iNPlace.SubItems[0].Text))
                            {
                                notInGroup = true;
                                MenuItem mnpNetPlaces = new MenuItem();
                                mnpNetPlaces.Text = iNPlace.SubItems[0].Text;

                                if (iNPlace.SubItems[1].Text.Length > 0)
                                {
                                    mnpNetPlaces.Text = mnpNetPlaces.Text + "\t" + iNPlace.SubItems[1].Text;
                                }

                                mnpNetPlaces.Tag = TAG_PLACE;
                                mnpNetPlaces.Click += new EventHandler(ItemNetworkPlace_Click);

                                // add to NotifyIcon.ContextMenu
                                contextMenuNotify.MenuItems.Add(mnpNetPlaces);
                            }
                        }

                        if (notInGroup)
                        {
                            MenuItem mnpSep1 = new MenuItem();
                            mnpSep1.Text = "-";
                            contextMenuNotify.MenuItems.Add(mnpSep1);
                        }
                    }
                }

                //------------------------------------------
                if ((MenuType == enMenuType.All) || (MenuType == enMenuType.GroupsOnly) || (MenuType == enMenuType.GroupsAndNotGroupedNetPlaces))
                {
                    // add map groups
                    if (alGrps.Count > 0)
                    {
                        // Each group gets a submenu. Index 0 is the Browse all entry tagged
                        // TAG_GROUP, followed by one TAG_PLACE entry per member share, so the
                        // array has ShareName.Length + 1 slots. For example, a group with two
                        // shares gets three child items.
                        for (int i = 0; i < alGrps.Count; i++)
                        {
                            // add Group
                            string iGrp = (string)alGrps[i];
                            MenuItem mnpGrp = new MenuItem();
                            mnpGrp.Text = iGrp;
                            contextMenuNotify.MenuItems.Add(mnpGrp);

                            // get menu index
                            int mnpIndex = 0;

                            // build nested menu items
                            Group mg = (Group)Groups[iGrp];
                            MenuItem[] mnpMG = new MenuItem[mg.ShareName.Length + 1];


                            // "Browse all" link
                            MenuItem mnpBrowseAll = new MenuItem();
                            mnpBrowseAll.Index = mnpIndex;
                            mnpBrowseAll.Text = browseAll + iGrp;
                            mnpBrowseAll.Tag = TAG_GROUP;
                            mnpBrowseAll.Click += new EventHandler(ItemNetworkPlace_Click);
                            mnpMG[mnpIndex] = mnpBrowseAll;
                            mnpIndex++;

                            // other child Network Places
                            foreach (string iGrpNetPlace in mg.ShareName)
                            {
                                MenuItem mnpGrpNetPlace = new MenuItem();
                                mnpGrpNetPlace.Index = mnpIndex;
                                mnpGrpNetPlace.Text = iGrpNetPlace;

                                // Uses the same share, tab, alias text as the top-level entries. A
                                // member share that is not in NetworkPlaces gets an empty alias
                                // and shows the bare share name.
                                string alias = GetAliasByShareName(iGrpNetPlace);
                                if (alias.Length > 0)
                                {
                                    mnpGrpNetPlace.Text = mnpGrpNetPlace.Text + "\t" + alias;
                                }

                                mnpGrpNetPlace.Tag = TAG_PLACE; // connect item, not group
                                mnpGrpNetPlace.Click += new EventHandler(ItemNetworkPlace_Click);
                                mnpMG[mnpIndex] = mnpGrpNetPlace;
                                mnpIndex++;
                            }

                            // add child menu items to Group item
                            mnpGrp.MenuItems.AddRange(mnpMG);
                        }
                    }
                    else
                    {
                        // No map groups available
                        MenuItem mnpNoGroups = new MenuItem();
                        // Same kind of disabled, untagged placeholder as for places, shown when no
                        // group exists.
                        mnpNoGroups.Text = "No Groups available";
                        mnpNoGroups.Enabled = false;
                        mnpNoGroups.Click += new EventHandler(ItemNetworkPlace_Click);
                        contextMenuNotify.MenuItems.Add(mnpNoGroups);
                    }

                    // Separator
                    MenuItem mnpSep2 = new MenuItem();
                    mnpSep2.Text = "-";
                    contextMenuNotify.MenuItems.Add(mnpSep2);
                }


                // Open Network Places Credential List Window
                MenuItem mnpShowConnections = new MenuItem();
                // These fixed entries close every variant of the menu: Connections, a separator,
                // Show and Exit. A MenuType value outside 0 to 3 produces only these entries.
                mnpShowConnections.Text = "Connections";
                mnpShowConnections.Tag = TAG_CONN; // for "connections" menu
                mnpShowConnections.Click += new EventHandler(ItemNetworkPlace_Click);
                contextMenuNotify.MenuItems.Add(mnpShowConnections);

                // Separator
                MenuItem mnpSep3 = new MenuItem();
                mnpSep3.Text = "-";
                contextMenuNotify.MenuItems.Add(mnpSep3);

                // Show Network Place Manager Window
                MenuItem mnpShowExit = new MenuItem();
                mnpShowExit.Text = "Show";
                mnpShowExit.Tag = TAG_SHOW; // for "show" menu                
                // DefaultItem makes Show the bold default entry of the tray menu.
                mnpShowExit.DefaultItem = true;
                mnpShowExit.Click += new System.EventHandler(this.ItemNetworkPlace_Click);
                contextMenuNotify.MenuItems.Add(mnpShowExit);

                // Exit
                MenuItem mnpExit = new MenuItem();
                mnpExit.Text = "Exit";
                mnpExit.Tag = TAG_EXIT; // exit
                mnpExit.Click += new EventHandler(ItemNetworkPlace_Click);
                contextMenuNotify.MenuItems.Add(mnpExit);
            }
            catch (Exception)
            {
                throw;
            }
        }//RefreshNetworkPlacesList

        //check if a network place is in a group
        private bool NetPlaceIsInGroup(string inNetPlace)
        {
            // Exact, case-sensitive match against every group's share list. The break only leaves
            // the inner loop, so later groups are still scanned; this costs time but does not
            // change the result.
            bool exists = false;
            Group mg;
            foreach (DictionaryEntry de in Groups)
            {
                mg = (Group)de.Value;
                for (int i = 0; i < mg.ShareName.Length; i++)
                {
                    if (inNetPlace == mg.ShareName[i])
                    {
                        exists = true;
                        break;
                    }
                }
            }

            return exists;
        }

        //EVENT: activated by click of the items of NotifyIcon
        private void ItemNetworkPlace_Click(object sender, System.EventArgs e)
        {
            // get sender
            MenuItem mi = (MenuItem)sender;

            // get tag
            switch ((int)mi.Tag)
            {
                // Tray entries carry the share name with an optional tab and alias.
                // ExecuteConnectionFromMenu strips the alias before the lookup, and true is passed
                // as the browse flag.
                case TAG_PLACE: // connect network place
                    ExecuteConnectionFromMenu(mi.Text, true);
                    break;

                case TAG_GROUP: // browse network places in the group
                    // Recovers the group name: Browse all: Office becomes Office. Replace removes
                    // every occurrence of the prefix, not only the leading one.
                    ExecuteGroupFromMenu(mi.Text.Replace(browseAll, ""), true);
                    break;

                case TAG_CONN: // show open connections
                    OpenConnectionsWindow();
                    break;
                    
                case TAG_SHOW: // show window
                    // Only shows the window. It was made invisible through HideWindow, not
                    // minimized.
                    this.Show();
                    break;
                    
                case TAG_EXIT: // exit application
                    // Settings are saved here because the FormClosing handler never saves.
                    SaveGeneralSettingsToXml();                    
                    Application.Exit();
                    break;
            }            
        }//ItemNetworkPlace_Click        
        
        /// <summary>
        /// Masks the second half of a password for display. It keeps the first Length - Length/2
        /// characters and pads with asterisks back to the original length. For example, secret
        /// keeps sec and gives sec***, and abcde keeps abc and gives abc**. A single character is
        /// shown unmasked, and an empty string is returned as it is.
        /// </summary>
        public string CryptPwd2(string inPwd)
        {
            string cryptPwd = inPwd;

            // Search the number of chars to hide
            if (inPwd.Length > 0)
            {
                int endPwd = inPwd.Length / 2;

                cryptPwd = cryptPwd.Substring(0, inPwd.Length - endPwd);
                cryptPwd = cryptPwd.PadRight(inPwd.Length, '*');
            }
            return cryptPwd;
        }
        /// <summary>
        /// Finds a user by scanning the table for a matching ID rather than by key lookup. When
        /// nothing matches, the freshly built User is returned, so callers never receive null.
        /// </summary>
        public User GetUser(string idSec)
        {
            User user = new User();
            User mu;

            try
            {
                foreach (DictionaryEntry de in Users)
                {
                    mu = (User)de.Value;
                    if (mu.ID == idSec)
                    {
                        user = mu;
                        break;
                    }
                }
                return user;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Reads only the General block: flags, the encrypted MT value, window geometry and column
        /// widths. It runs from Load, before LoadLockedSettingsFromXml needs NewSecurityMode and
        /// the MT value.
        /// </summary>
        public void LoadGeneralSettingsFromXml()
        {
            try
            {
                // Defaults are set first, so that a missing file or a missing element leaves these
                // values in place.
                ShowUserPwd = false;
                StartInTray = false;
                MenuType = enMenuType.GroupsAndNotGroupedNetPlaces;
                formTop = 100;
                formLeft = 40;
                this.Height = 592;
                this.Width = 270;

                lvNetworkPlaces.Columns[0].Width = 185;
                lvNetworkPlaces.Columns[1].Width = 62;
                lvGroups.Columns[0].Width = 247;

                // Load from File
                XmlDocument xmlNet = new XmlDocument();
                // With no XmlResolver, the loader does not fetch external entities or DTDs that
                // the file refers to.
                xmlNet.XmlResolver = null;


                // Check for saved NetworkPlaces
                if (System.IO.File.Exists(@SavedNetworkPlacesPath))
                {
                    xmlNet.Load(SavedNetworkPlacesPath);
                                       
                    // Presence tests here are substring searches on the raw XML text, not element
                    // lookups. In files written by SaveGeneralSettingsToXml each searched word
                    // comes after the opening markup, so its index is above zero.
                    if (xmlNet.InnerXml.IndexOf("Settings") > 0)
                    {
                        XmlNode xmlRootNode = xmlNet["Settings"];
                        // General Settings
                        if (xmlRootNode.InnerXml.IndexOf("General") > 0)
                        {
                            XmlNode xmlGenSetNode = xmlRootNode["General"];
                            XmlNode xmlGenSetNodeItem;

                            // NewSecurityMode and MT use Contains, while the other keys use
                            // IndexOf > 0. Both are substring tests on the inner XML of General.
                            if (xmlGenSetNode.InnerXml.Contains("NewSecurityMode"))
                            {
                                xmlGenSetNodeItem = xmlGenSetNode["NewSecurityMode"];
                                NewSecurityMode = Convert.ToBoolean(xmlGenSetNodeItem.Attributes["Value"].Value);
                            }

                            if (xmlGenSetNode.InnerXml.Contains("MT"))
                            {
                                xmlGenSetNodeItem = xmlGenSetNode["MT"];
                                // Kept encrypted here. It is decrypted only in
                                // LoadLockedSettingsFromXml, once a key is known.
                                CryptedTestMasterPassword = xmlGenSetNodeItem.Attributes["Value"].Value;
                            }

                            if (xmlGenSetNode.InnerXml.IndexOf("ShowUsernamePassword") > 0)
                            {
                                xmlGenSetNodeItem = xmlGenSetNode["ShowUsernamePassword"];
                                ShowUserPwd = Convert.ToBoolean(xmlGenSetNodeItem.Attributes["Value"].Value);
                            }

                            if (xmlGenSetNode.InnerXml.IndexOf("StartInTray") > 0)
                            {
                                xmlGenSetNodeItem = xmlGenSetNode["StartInTray"];
                                StartInTray = Convert.ToBoolean(xmlGenSetNodeItem.Attributes["Value"].Value);
                            }

                            if (xmlGenSetNode.InnerXml.IndexOf("MenuType") > 0)
                            {
                                xmlGenSetNodeItem = xmlGenSetNode["MenuType"];
                                // The stored integer is cast straight to enMenuType. A number
                                // outside 0 to 3 matches none of the menu-building branches in
                                // RefreshNetworkPlacesList.
                                MenuType = (enMenuType)Convert.ToInt32(xmlGenSetNodeItem.Attributes["Value"].Value);
                            }

                            if (xmlGenSetNode.InnerXml.IndexOf("Position") > 0)
                            {
                                xmlGenSetNodeItem = xmlGenSetNode["Position"];
                                int top = Convert.ToInt32(xmlGenSetNodeItem.Attributes["Top"].Value);
                                int left = Convert.ToInt32(xmlGenSetNodeItem.Attributes["Left"].Value);
                                // Negative coordinates are ignored and the defaults kept:
                                // Top=-1000 leaves formTop at 100. Height and width are applied
                                // without such a check.
                                if (top >= 0)
                                {
                                    formTop = top;
                                }
                                if (left >= 0)
                                {
                                    formLeft = left;
                                }
                                this.Height = Convert.ToInt32(xmlGenSetNodeItem.Attributes["Height"].Value);
                                this.Width = Convert.ToInt32(xmlGenSetNodeItem.Attributes["Width"].Value);
                            }

                            if (xmlGenSetNode.InnerXml.IndexOf("NetworkPlace") > 0)
                            {
                                xmlGenSetNodeItem = xmlGenSetNode["NetworkPlace"];
                                // ColumnWidthC is written only while the Username column is shown,
                                // hence its own check. The column still exists at this point,
                                // because ShowUserPwdColumn removes it later in the Shown handler.
                                if (xmlGenSetNodeItem.OuterXml.IndexOf("ColumnWidthA") > 0)
                                {
                                    lvNetworkPlaces.Columns[0].Width = Convert.ToInt32(xmlGenSetNodeItem.Attributes["ColumnWidthA"].Value);
                                    lvNetworkPlaces.Columns[1].Width = Convert.ToInt32(xmlGenSetNodeItem.Attributes["ColumnWidthB"].Value);
                                    if (xmlGenSetNodeItem.OuterXml.IndexOf("ColumnWidthC") > 0)
                                    {
                                        lvNetworkPlaces.Columns[2].Width = Convert.ToInt32(xmlGenSetNodeItem.Attributes["ColumnWidthC"].Value);
                                    }
                                }
                            }

                            if (xmlGenSetNode.InnerXml.IndexOf("MapGroup") > 0)
                            {
                                xmlGenSetNodeItem = xmlGenSetNode["MapGroup"];
                                lvGroups.Columns[0].Width = Convert.ToInt32(xmlGenSetNodeItem.Attributes["ColumnWidth"].Value);
                            }
                        }
                    }                    
                }
            }
            catch (Exception xeg)
            {
                // A malformed file only produces a message. Values already read, and the defaults
                // for everything after the failure, stay in effect.
                ShowGenericMessageError(xeg.Message);
            }
        }
        /// <summary>
        /// Fills Users, NetworkPlaces and Groups from the file. It returns false only when loading
        /// was abandoned and Application.Exit was requested; the Shown handler then skips building
        /// the lists. A missing file counts as success and leaves the tables empty.
        /// </summary>
        public bool LoadLockedSettingsFromXml()
        {
            bool retValue = true;
            try
            {
                if (System.IO.File.Exists(@SavedNetworkPlacesPath))
                {
                    // Load from File
                    bool loaded = true;
                    XmlDocument xmlNet = new XmlDocument();
                    xmlNet.XmlResolver = null;
                    xmlNet.Load(SavedNetworkPlacesPath);
                    
                    if (xmlNet.InnerXml.IndexOf("Settings") > 0)
                    {
                        XmlNode xmlRootNode = xmlNet["Settings"];

                        // Key entry and the MT check both happen before any password is decrypted.
                        // In the older mode no key is asked for, and MyCryptKey keeps its current
                        // value.
                        if (NewSecurityMode)
                        {
                            if (!LoadMyCryptKey())
                            {
                                loaded = false;
                            }
                            else
                            {
                                // Decrypting the stored MT value with the entered key must give
                                // back TestMasterPassword exactly. A wrong key either yields
                                // different text, handled here, or throws CryptographicException,
                                // handled by the catch below.
                                if (ExeDecrypt(this.CryptedTestMasterPassword, false) != TestMasterPassword)
                                {
                                    loaded = false; // master password not valid
                                }
                            }
                        }

                        if (loaded)
                        {
                            #region Users
                            if (xmlRootNode.InnerXml.IndexOf("Users") > 0)
                            {
                                XmlNode xmlUsers = xmlRootNode["Users"];

                                // Each User is keyed by its IDSecurity attribute. A duplicate ID
                                // makes Hashtable.Add throw; the generic catch then shows the
                                // error and exits.
                                foreach (XmlNode user in xmlUsers)
                                {
                                    User usr = new User();
                                    usr.ID = user.Attributes["IDSecurity"].Value;
                                    if (user.OuterXml.IndexOf("UserAlias") > 0)
                                    {
                                        usr.UserAlias = user.Attributes["UserAlias"].Value;
                                    }

                                    usr.Username = user.Attributes["Username"].Value;

                                    // The addOldPassPhrase flag is the only difference between the
                                    // two modes: data from the older mode was encrypted with the
                                    // key plus passPhrase.
                                    if (this.NewSecurityMode)
                                    {
                                        usr.Password = ExeDecrypt(user.Attributes["Password"].Value, false);
                                    }
                                    else
                                    {
                                        usr.Password = ExeDecrypt(user.Attributes["Password"].Value, true);
                                    }
                                    Users.Add(user.Attributes["IDSecurity"].Value, usr);
                                }
                            }
                            #endregion

                            #region NetworkPlaces
                            if (xmlRootNode.InnerXml.IndexOf("NetworkPlaces") > 0)
                            {
                                XmlNode xmlNetworkPlaces = xmlRootNode["NetworkPlaces"];
                                foreach (XmlNode item in xmlNetworkPlaces)
                                {
                                    NetworkPlace np = new NetworkPlace();
                                    np.ShareName = item.Attributes["ShareName"].Value;
                                    // Alias is optional when reading, though
                                    // SaveGeneralSettingsToXml always writes it. The test searches
                                    // the element's whole text for the word.
                                    if (item.OuterXml.IndexOf("Alias") > 0)
                                    {
                                        np.Alias = item.Attributes["Alias"].Value;
                                    }
                                    np.IDSecurity = item.Attributes["IDSecurity"].Value;
                                    np.Username = item.Attributes["UserName"].Value;

                                    // Only places without a linked user keep a password of their
                                    // own. For linked places the password is blanked, because the
                                    // credentials belong to the User with that ID.
                                    if (np.IDSecurity.Length == 0)
                                    {
                                        // a specific user nust be selected
                                        if (this.NewSecurityMode)
                                        {
                                            np.Password = ExeDecrypt(item.Attributes["Password"].Value, false);
                                        }
                                        else
                                        {
                                            np.Password = ExeDecrypt(item.Attributes["Password"].Value, true);
                                        }
                                    }
                                    else
                                    {
                                        // an existing user nust be selected
                                        np.Password = "";
                                    }
                                    // Keyed by ShareName, so two places with the same share name
                                    // make Add throw and end the load through the generic catch.
                                    NetworkPlaces.Add(np.ShareName, np);
                                }
                            }
                            #endregion

                            #region Groups
                            if (xmlRootNode.InnerXml.IndexOf("Groups") > 0)
                            {
                                XmlNode xmlMapGroups = xmlRootNode["Groups"];
                                foreach (XmlNode mgp in xmlMapGroups)
                                {
                                    Group mGroup = new Group();
                                    mGroup.Name = mgp.Attributes["Name"].Value;

                                    // Every Group element must contain a ShareNames child, and
                                    // each entry's Value attribute becomes one member share name.
                                    XmlNode xmlShareNames = mgp["ShareNames"];
                                    foreach (XmlNode shp in xmlShareNames)
                                    {
                                        mGroup.AddShareName(shp.Attributes["Value"].Value);
                                    }
                                    Groups.Add(mGroup.Name, mGroup);
                                }
                            }
                            #endregion
                            retValue = true;
                        }
                        else
                        {
                            // Loading was refused because no key was entered or the MT check
                            // failed. Exit is requested and none of the tables are filled.
                            Application.Exit();
                            retValue = false;
                        }
                    }
                }
                else
                {
                    // Network Places File doesn't exist
                    NewSecurityMode = true;
                    // First run: there is no file yet, so the new mode is switched on at once and
                    // the user is told the current MyCryptKey. The first save then writes the MT
                    // check value with that key.
                    string message = "This is the first time you run 'Network Place Manager'.\n\n" +
                                     "Your master password is set to '" + MyCryptKey + "'. Please goto 'Tools -> Options' to set a new master password.";
                    MessageBox.Show(message, "Network Place Manager",
                                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                // Any decryption failure is treated as a wrong master password, whether it came
                // from the MT check or from a stored password.
                MessageBox.Show(this, "The master password is not valid.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                retValue = false;
            }
            catch (Exception xee)
            {
                // Other failures, such as missing attributes or duplicate keys, also stop the
                // application after the message.
                ShowGenericMessageError(xee.Message);
                Application.Exit();
                retValue = false;
            }
            return retValue;
        }
        public void SaveLockedSettingsFromXml()
        {
        }
        /// <summary>
        /// Despite its name, it writes the whole settings file each time: places, users, groups and
        /// the General block. The file at SavedNetworkPlacesPath is replaced, which is why every
        /// edit in this form calls it right after changing a table.
        /// </summary>
        public void SaveGeneralSettingsToXml()
        {
            XmlTextWriter textWriter;
            try
            {
                textWriter = new XmlTextWriter(SavedNetworkPlacesPath, System.Text.Encoding.UTF8);

                textWriter.Formatting = Formatting.Indented;
                textWriter.Indentation = 2;
                textWriter.WriteStartDocument(true);
                textWriter.WriteComment("Settings used by 'NetPlace'");
                textWriter.WriteStartElement("Settings");
                #region Network Places
                textWriter.WriteStartElement("NetworkPlaces");
                foreach (DictionaryEntry de in NetworkPlaces)
                {
                    NetworkPlace np = (NetworkPlace)de.Value;
                    textWriter.WriteStartElement("NetworkPlace");
                    textWriter.WriteAttributeString("ShareName", np.ShareName);
                    textWriter.WriteAttributeString("Alias", np.Alias);
                    textWriter.WriteAttributeString("IDSecurity", np.IDSecurity);
                    // Places linked to a user store blank UserName and Password. Those credentials
                    // are saved once, under Users.
                    if (np.IDSecurity.Length == 0)
                    {
                        textWriter.WriteAttributeString("UserName", np.Username);
                        textWriter.WriteAttributeString("Password", ExeEncrypt(np.Password));
                    }
                    else
                    {
                        textWriter.WriteAttributeString("UserName", "");
                        textWriter.WriteAttributeString("Password", "");
                    }
                    textWriter.WriteEndElement();
                }
                textWriter.WriteEndElement();
                #endregion
                #region Users
                textWriter.WriteStartElement("Users");
                foreach (DictionaryEntry de in Users)
                {
                    User us = (User)de.Value;
                    textWriter.WriteStartElement("User");
                    textWriter.WriteAttributeString("IDSecurity", us.ID);
                    textWriter.WriteAttributeString("UserAlias", us.UserAlias);
                    textWriter.WriteAttributeString("Username", us.Username);
                    // Every password is encrypted with MyCryptKey alone. After any save the file
                    // is in the newer format, however it was read.
                    textWriter.WriteAttributeString("Password", ExeEncrypt(us.Password));
                    textWriter.WriteEndElement();
                }
                textWriter.WriteEndElement();
                #endregion
                #region Groups
                textWriter.WriteStartElement("Groups");
                foreach (DictionaryEntry de in Groups)
                {
                    Group mg = (Group)de.Value;
                    textWriter.WriteStartElement("Group");
                    textWriter.WriteAttributeString("Name", mg.Name);
                    textWriter.WriteStartElement("ShareNames");
                    for (int i = 0; i < mg.ShareName.Length; i++)
                    {
                        textWriter.WriteStartElement("ShareName");
                        textWriter.WriteAttributeString("Value", mg.ShareName[i]);
                        textWriter.WriteEndElement();
                    }
                    textWriter.WriteEndElement();
                    textWriter.WriteEndElement();
                }
                textWriter.WriteEndElement();
                #endregion

                #region General
                textWriter.WriteStartElement("General");

                textWriter.WriteStartElement("NewSecurityMode");
                textWriter.WriteAttributeString("Value", NewSecurityMode.ToString());
                textWriter.WriteEndElement();

                textWriter.WriteStartElement("MT");
                // The check value is re-encrypted with the current key on every save. The next
                // start then verifies against whatever key was in use when the file was written.
                textWriter.WriteAttributeString("Value", ExeEncrypt(TestMasterPassword));
                textWriter.WriteEndElement();

                textWriter.WriteStartElement("ShowUsernamePassword");
                textWriter.WriteAttributeString("Value", ShowUserPwd.ToString());
                textWriter.WriteEndElement();

                textWriter.WriteStartElement("StartInTray");
                textWriter.WriteAttributeString("Value", StartInTray.ToString());
                textWriter.WriteEndElement();

                textWriter.WriteStartElement("MenuType");
                // Saved as the integer value that LoadGeneralSettingsFromXml casts back to
                // enMenuType.
                textWriter.WriteAttributeString("Value", ((int)MenuType).ToString());
                textWriter.WriteEndElement();

                textWriter.WriteStartElement("Position");
                // The window's current position and size are written, including negative
                // coordinates, which the loader ignores.
                textWriter.WriteAttributeString("Top", this.Top.ToString());
                textWriter.WriteAttributeString("Left", this.Left.ToString());
                textWriter.WriteAttributeString("Height", this.Height.ToString());
                textWriter.WriteAttributeString("Width", this.Width.ToString());
                textWriter.WriteEndElement();

                textWriter.WriteStartElement("NetworkPlace");
                textWriter.WriteAttributeString("ColumnWidthA", this.lvNetworkPlaces.Columns[0].Width.ToString());
                textWriter.WriteAttributeString("ColumnWidthB", this.lvNetworkPlaces.Columns[1].Width.ToString());
                // ColumnWidthC is written only while the Username column is part of the list. The
                // loader checks for it separately.
                if (lvNetworkPlaces.Columns.Contains(colHeaderUsername))
                {
                    textWriter.WriteAttributeString("ColumnWidthC", this.lvNetworkPlaces.Columns[2].Width.ToString());
                }
                textWriter.WriteEndElement();

                textWriter.WriteStartElement("MapGroup");
                textWriter.WriteAttributeString("ColumnWidth", this.lvGroups.Columns[0].Width.ToString());
                textWriter.WriteEndElement();

                textWriter.WriteEndElement();
                #endregion

                textWriter.WriteEndElement();
                textWriter.WriteEndDocument();
                textWriter.Close();                
            }
            catch (Exception xes)
            {
                ShowGenericMessageError(xes.Message);
            }
        }

        #endregion

        #region Stored Procedures
        // Called by ExecuteConnectionFromMenu
        private string RemoveAlias(string inValue)
        {
            // Tray entry texts have the form share, tab, alias, and everything from the tab on is
            // dropped. Text without a tab is returned unchanged, and so is text whose tab is at
            // position 0, because of the > 0 test.
            int sep = inValue.IndexOf("\t");
            if (sep > 0)
            {
                inValue = inValue.Substring(0, sep);
            }
            return inValue;
        }

        // Called by toolStripBtnAdd_Click and toolStripBtnDetail_Click
        private void OpenFormNetworkPlace(FormNetworkPlace.OperationType opType)
        {
            // The dialog gets this form through fNDM. For UPDATE it also gets the NetworkPlace
            // object from the table for the first selected row; with no selection, UPDATE opens
            // nothing. The dialog is modal and is disposed once it closes.
            FormNetworkPlace fNP = new FormNetworkPlace();
            fNP.Operation = opType;
            fNP.fNDM = this;
            if (opType == FormNetworkPlace.OperationType.UPDATE)
            {
                if (this.lvNetworkPlaces.SelectedItems.Count > 0)
                {
                    NetworkPlace np = new NetworkPlace();
                    foreach (ListViewItem item in this.lvNetworkPlaces.SelectedItems)
                    {
                        np = (NetworkPlace)NetworkPlaces[item.SubItems[0].Text];
                        break;
                    }
                    fNP.NetPlaceToUpdate = np;
                    fNP.ShowDialog();
                    fNP.Dispose();
                }
            }
            else
            {
                fNP.ShowDialog();
                fNP.Dispose();
            }
        }

        #region Listview events
        private void lvNetworkPlaces_DoubleClick(object sender, EventArgs e)
        {
            // A double-click connects the selected place with the browse flag set to true.
            ExecuteConnection(true);
        }
        #endregion

        /// <summary>
        /// Returns the index of the last selected row, which is the only one since MultiSelect is
        /// off. It returns 0 when nothing is selected, so callers then act on the first row.
        /// </summary>
        private int GetSelectedItem()
        {
            int index = 0;
            try
            {
                foreach (ListViewItem item in lvNetworkPlaces.SelectedItems)
                {
                    index = item.Index;
                }
                return index;
            }
            catch (Exception e)
            {
                ShowGenericMessageError(e.Message);
                return index;
            }
        }
        /// <summary>
        /// Copies the linked user's name and password onto the place when IDSecurity is set. If the
        /// ID is not in Users, the lookup gives null, reading it throws, the error is shown and the
        /// place is returned unchanged.
        /// </summary>
        private NetworkPlace SetSecurity(NetworkPlace NetPlace)
        {
            try
            {
                if (NetPlace.IDSecurity.Length > 0)
                {
                    User user = (User)Users[NetPlace.IDSecurity];
                    NetPlace.Username = user.Username;
                    NetPlace.Password = user.Password;
                }
                return NetPlace;
            }
            catch (Exception e)
            {
                ShowGenericMessageError(e.Message);
                return NetPlace;
            }
        }
        /// <summary>
        /// Passes the share path as the only argument to explorer.exe, which opens a window on it.
        /// Nothing waits for the started process.
        /// </summary>
        public void OpenItemInExplorer(NetworkPlace NetPlace)
        {
            try
            {
                // Execute explorer.exe
                System.Diagnostics.Process exp = new System.Diagnostics.Process();
                exp.EnableRaisingEvents = true;
                exp.StartInfo.FileName = "explorer.exe";
                exp.StartInfo.Arguments = NetPlace.ShareName;
                exp.Start();
            }
            catch (Exception e)
            {
                ShowGenericMessageError(e.Message);
            }
        }

        // Called by toolStripBtnConnect_Click and lvNetworkPlaces_DoubleClick
        private int ExecuteConnection(bool inBrowse)
        {
            // get item index
            int index = this.GetSelectedItem();

            // get share name
            String shareName = this.lvNetworkPlaces.Items[index].SubItems[0].Text;
            // Execute connection
            Console.WriteLine("shareName: " + shareName);
            // Returns the index used, so callers can select that row again; on failure it shows
            // the error and returns 0. The worker thread is only started here, so errors inside
            // the connection itself do not reach this catch.
            try
            {
                this.ExecConnectionByShareName(shareName, inBrowse);
                return index;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, "Cannot connect network place!\n" +
                                      "Error: " + e.Message,
                                      this.Text + " [" + shareName + "]", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            finally
            {
                // Restores the cursor that ExecConnectionByShareName set, whatever the outcome.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        // Called by ExecuteConnection, ExecuteGroupFromMenu and MapGroup
        private void ExecConnectionByShareName(string inShareName, bool inBrowse)
        {
            // Looks up the place by exact share name. An unknown name falls back to the empty
            // NetworkPlace created here, which is still dispatched.
            NetworkPlace np = new NetworkPlace();
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.AppStarting;
                np = (NetworkPlace)NetworkPlaces[inShareName] ?? np;

                // multithreading
                Connector cn = new Connector();
                cn.NetPlace = np;
                cn.fNDM = this;
                cn.Browse = inBrowse;
                // The connection runs on its own thread so the window stays responsive. The
                // finally block resets the cursor right after the thread starts, not when the
                // connection finishes.
                Thread workerThread = new Thread(cn.ExecuteConnect);
                workerThread.Start();
            }
            catch (Exception e)
            {
                MessageBox.Show(this, "Cannot connect network place!\n" +
                    "Error: " + e.Message,
                    this.Text + " [" + np.ShareName + "]", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Used only by tray entries. It strips the alias, finds the place by scanning for a
        /// matching ShareName, and dispatches it on a new thread. If nothing matches, the empty
        /// NetworkPlace is dispatched instead.
        /// </summary>
        private void ExecuteConnectionFromMenu(string inNetworkPlace, bool inBrowse)
        {
            NetworkPlace np = new NetworkPlace();
            try
            {
                inNetworkPlace = RemoveAlias(inNetworkPlace);
  
                // Execute connection
                foreach (DictionaryEntry de in NetworkPlaces)
                {
                    if (((NetworkPlace)de.Value).ShareName == inNetworkPlace)
                    {
                        np = (NetworkPlace)de.Value;
                        break;
                    }
                }

                // Unlike the list-driven paths, this one hands the whole Users table to the place
                // before dispatch.
                np.Users = this.Users;
                Connector cn = new Connector();
                cn.NetPlace = np;
                cn.fNDM = this;
                cn.Browse = inBrowse;
                Thread workerThread = new Thread(cn.ExecuteConnect);
                workerThread.Start();
            }
            catch (Exception e)
            {
                MessageBox.Show(this, "Cannot connect network place!\n" +
                    "Error: " + e.Message,
                    this.Text + " [" + np.ShareName + "]", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Finds the group by exact name and starts one worker thread per member share through
        /// ExecConnectionByShareName. An unknown name does nothing.
        /// </summary>
        private void ExecuteGroupFromMenu(string inGroup, bool inBrowse)
        {
            try
            {
                // Execute connections
                Group mGroup;
                foreach (DictionaryEntry de in Groups)
                {
                    mGroup = (Group)de.Value;
                    if (mGroup.Name == inGroup)
                    {
                        foreach (string sName in mGroup.ShareName)
                        {
                            this.ExecConnectionByShareName(sName, inBrowse);
                        }
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(this, "Cannot connect group!\n" +
                    "Error: " + e.Message,
                    this.Text + " [" + inGroup + "]", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Runs before a place is deleted so that no group keeps a share name whose place no longer
        /// exists.
        /// </summary>
        private void RemoveNetPlaceFromGroups(string inNetPlace)
        {
            Group mGroup;
            foreach (DictionaryEntry de in Groups)
            {
                mGroup = (Group)de.Value;
                for (int i = 0; i < mGroup.ShareName.Length; i++)
                {
                    if (mGroup.ShareName[i] == inNetPlace)
                    {
                        mGroup.RemoveShareName(inNetPlace);
                    }
                }
            }
        }

        private void btnUserManager_Click(object sender, EventArgs e)
        {
            FormUserManager uMng = new FormUserManager();
            uMng.fNDM = this;
            uMng.ShowDialog();
            uMng.Dispose();
        }
        /// <summary>
        /// Every row is selected in turn while its place is dispatched, one thread per place.
        /// Afterwards the row that was selected before, or row 0, is selected again. The browse
        /// flag is not assigned on these connectors.
        /// </summary>
        private void ExecConnectAll()
        {
            NetworkPlace np = new NetworkPlace();
            try
            {
                // get item index
                int index = this.GetSelectedItem();

                lvNetworkPlaces.Focus();

                // multithreading
                foreach (ListViewItem item in lvNetworkPlaces.Items)
                {
                    item.Selected = true;
                    item.Focused = true;
                    np = (NetworkPlace)NetworkPlaces[item.SubItems[0].Text];

                    Connector cn = new Connector();
                    cn.NetPlace = np;
                    cn.fNDM = this;
                    Thread workerThread = new Thread(cn.ExecuteConnect);
                    workerThread.Start();
                }

                //makeSelection
                lvNetworkPlaces.Items[index].Selected = true;
                lvNetworkPlaces.Items[index].Focused = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, "Cannot connect network place!\n" +
                    "Error: " + e.Message,
                    np.ShareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Called by: toolStripBtnAdd_Click toolStripBtnDetail_Click
        private void ShowMapManager(FormMapManager.OperationType opType)
        {
            // Passes the first selected group as GroupActive when a group with that name is found.
            // With no selection, as usually happens for ADD, GroupActive is left unset.
            string sGroup = "";

            FormMapManager fMM = new FormMapManager();
            fMM.Operation = opType;

            foreach (ListViewItem item in lvGroups.SelectedItems)
            {
                sGroup = item.SubItems[0].Text;
                break;
            }


            // get active values
            Group mg;
            foreach (DictionaryEntry de in Groups)
            {
                mg = (Group)de.Value;
                if (mg.Name == sGroup)
                {
                    fMM.GroupActive = mg;
                    break;
                }
            }

            fMM.fNDM = this;
            fMM.ShowDialog();
            fMM.Dispose();
        }
        #endregion

        private void menuItemConnections_Click(object sender, EventArgs e)
        {
            this.OpenConnectionsWindow();
        }
        /// <summary>
        /// Calls ShowDisconnectDialog on a new aejw.cNetworkDrive instance, then drops the
        /// instance.
        /// </summary>
        private void OpenConnectionsWindow()
        {
            aejw.cNetworkDrive myDevice = new aejw.cNetworkDrive();
            myDevice.ShowDisconnectDialog();
            myDevice = null;
        }
        private void OpenUserManagerWindow()
        {
            FormUserManager uMng = new FormUserManager();
            uMng.fNDM = this;
            uMng.ShowDialog();
            uMng.Dispose();
        }
        private void OpenOptionsWindow()
        {
            FormOptions fOpt = new FormOptions();
            fOpt.fNDM = this;
            fOpt.ShowDialog();
            fOpt.Dispose();
        }
        private void menuItemTools_Click(object sender, EventArgs e)
        {
            FormUserManager uMng = new FormUserManager();
            uMng.fNDM = this;
            uMng.ShowDialog();
            uMng.Dispose();
        }
        private void menuItemExit_Click(object sender, EventArgs e)
        {
            // save 
            SaveGeneralSettingsToXml();
            // Settings are saved before exit, as in the other exit paths.
            Application.Exit();
        }
        /// <summary>
        /// Adding the column back appends it at the end, which is position 2 while the other two
        /// columns stay put. Settings code addresses it as Columns[2].
        /// </summary>
        public void ShowUserPwdColumn(bool show)
        {
            if (show)
            {
                if (!lvNetworkPlaces.Columns.Contains(colHeaderUsername))
                {
                    this.lvNetworkPlaces.Columns.Add(colHeaderUsername);
                }
            }
            else
            {
                lvNetworkPlaces.Columns.Remove(colHeaderUsername);
            }
        }

        public void ShowGenericMessageError(string ExcMessage)
        {
            this.ShowGenericMessageError(ExcMessage, "");
        }

        private void menuItem8_Click(object sender, EventArgs e)
        {
            FormOptions fOpt = new FormOptions();
            fOpt.fNDM = this;
            fOpt.ShowDialog();
            fOpt.Dispose();
        }

        /// <summary>
        /// Acts on the first selected group only, with one ExecConnectionByShareName call, and so
        /// one worker thread, per member share. With no selection it does nothing.
        /// </summary>
        private void MapGroup(bool inBrowse)
        {
            // get active item in map list
            string sGroup = "";
            if (this.lvGroups.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in lvGroups.SelectedItems)
                {
                    sGroup = item.SubItems[0].Text;
                    break;
                }

                // get active values
                Group mg;
                foreach (DictionaryEntry de in Groups)
                {
                    mg = (Group)de.Value;
                    if (mg.Name == sGroup)
                    {
                        foreach (string networkplace in mg.ShareName)
                        {
                            this.ExecConnectionByShareName(networkplace, inBrowse);
                        }
                        break;
                    }
                }
            }
        }

        #region Generic Message Error
        /// <summary>
        /// Builds an optional detail line, then Error: followed by the message. Any exception
        /// thrown while showing the box is swallowed, so reporting an error never raises a new one.
        /// </summary>
        public void ShowGenericMessageError(string ExcMessage, string DetMessage)
        {
            try
            {
                string strMessage = "";
                if (DetMessage.Length > 0)
                {
                    strMessage = DetMessage + "\n";
                }
                strMessage = strMessage + "Error: " + ExcMessage;

                MessageBox.Show(this, strMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region NotifyIcon

        private void notifyIconNetworkPlace_DoubleClick(object sender, EventArgs e)
        {
            // Shows the window again after HideWindow and gives it focus.
            this.Visible = true;
            this.Focus();
        }

        private void notifyIconNetworkPlace_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Disables itself first so it acts only once. Hiding happens before moving the window back
        /// from the off-screen spot set in Load, so it is never seen at its restored place until
        /// the user shows it.
        /// </summary>
        private void timerHideOnStart_Tick(object sender, EventArgs e)
        {
            timerHideOnStart.Enabled = false;
            if (StartInTray)
            {
                this.HideWindow();                
                
                // put form in exact TOP LEFT corner
                this.Top = formTop;
                this.Left = formLeft;
            }
        }
        /// <summary>
        /// Hiding, rather than minimizing, removes the window from the taskbar while the tray icon
        /// stays.
        /// </summary>
        private void HideWindow()
        {
            this.Visible = false;
        }
        private void menuItemMinimizeInTray_Click(object sender, EventArgs e)
        {
            this.HideWindow();
        }

        #endregion

        private void lvGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckSelectedGroup();
        }

        private void lvGroups_DoubleClick(object sender, EventArgs e)
        {
            if (
                MessageBox.Show(this, "Do you want to browse all the network places of the group?",
                            this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                )
            {
                this.MapGroup(true);
            }
        }

        private void lvNetworkPlaces_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckSelectedNetPlace();
        }
        /// <summary>
        /// Tints selected rows with InactiveBorder and resets the others to Window, then enables or
        /// disables the commands according to whether any group is selected.
        /// </summary>
        private void CheckSelectedGroup()
        {
            foreach (ListViewItem item in this.lvGroups.Items)
            {
                if (item.Selected)
                {
                    item.BackColor = System.Drawing.SystemColors.InactiveBorder;
                }
                else
                {
                    item.BackColor = System.Drawing.SystemColors.Window;
                }
            }

            bool enableMenu;
            if (this.lvGroups.SelectedItems.Count > 0)
            {
                enableMenu = true;
            }
            else
            {
                enableMenu = false;
            }
            // EnableItems is shared with the place list, so whichever list changed selection last
            // decides the command state.
            this.EnableItems(enableMenu);
        }
        /// <summary>
        /// Same tinting and command switching as CheckSelectedGroup, driven by the place list.
        /// </summary>
        private void CheckSelectedNetPlace()
        {
            foreach (ListViewItem item in this.lvNetworkPlaces.Items)
            {
                if (item.Selected)
                {
                    item.BackColor = System.Drawing.SystemColors.InactiveBorder;
                }
                else
                {
                    item.BackColor = System.Drawing.SystemColors.Window;
                }
            }

            bool enableMenu;
            if (this.lvNetworkPlaces.SelectedItems.Count > 0)
            {
                enableMenu = true;
            }
            else
            {
                enableMenu = false;
            }
            this.EnableItems(enableMenu);
        }
        /// <summary>
        /// Toolbar and context entries are looked up by the Name of the matching button or menu bar
        /// item. Renaming one of those controls makes the lookup return null.
        /// </summary>
        private void EnableItems(bool inEnable)
        {
            // Toolbox
            toolStripToolBar.Items[toolStripBtnEdit.Name].Enabled = inEnable;            
            toolStripToolBar.Items[toolStripBtnClone.Name].Enabled = inEnable;
            toolStripToolBar.Items[toolStripBtnDelete.Name].Enabled = inEnable;
            toolStripToolBar.Items[toolStripBtnConnect.Name].Enabled = inEnable;
            toolStripToolBar.Items[toolStripBtnBrowse.Name].Enabled = inEnable;

            // Menu
            editToolStripMenuItem.Enabled = inEnable;
            deleteToolStripMenuItem.Enabled = inEnable;
            connectToolStripMenuItem.Enabled = inEnable;
            browseToolStripMenuItem.Enabled = inEnable;

            // Menu for NetPlace - Context Menu
            contextMenuStripMain.Items[editToolStripMenuItem.Name].Enabled = inEnable;
            contextMenuStripMain.Items[cloneToolStripMenuItem.Name].Enabled = inEnable;
            contextMenuStripMain.Items[deleteToolStripMenuItem.Name].Enabled = inEnable;
            contextMenuStripMain.Items[connectToolStripMenuItem.Name].Enabled = inEnable;
            contextMenuStripMain.Items[browseToolStripMenuItem.Name].Enabled = inEnable;
        }
                
        /// <summary>
        /// Always encrypts with MyCryptKey alone and the fixed salt, hash name, iteration count, IV
        /// and key size.
        /// </summary>
        private string ExeEncrypt(string inValue)
        {
            return cEncryptDecrypt.Encrypt(inValue, this.MyCryptKey, saltValue, hashAlgorithm, passwordIterations, initVector, keySize);
        }
        /// <summary>
        /// With addOldPassPhrase, the key becomes MyCryptKey followed by passPhrase, which matches
        /// data written in the older mode. Exceptions, including CryptographicException for a wrong
        /// key, pass straight to the caller.
        /// </summary>
        private string ExeDecrypt(string inValue, bool addOldPassPhrase)
        {
            string globalCryptKey = this.MyCryptKey;
            if (addOldPassPhrase)
            {
                globalCryptKey = globalCryptKey + passPhrase;
            }
            try
            {
                return cEncryptDecrypt.Decrypt(inValue, globalCryptKey, saltValue, hashAlgorithm, passwordIterations, initVector, keySize);
            }
            catch
            {
                throw;
            }            
            
        }

        private void FormNetworkPlaceManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            Console.WriteLine(e.CloseReason.ToString());
            // A user close, from the title bar or Alt+F4, is cancelled and the window hidden, so
            // the program keeps running in the tray. Other close reasons, such as
            // Application.Exit, go through and hide the tray icon first.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.HideWindow();
            }
            else
            {
                this.notifyIconNetworkPlace.Visible = false;
            }
        }

        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenOptionsWindow();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // save 
            SaveGeneralSettingsToXml();
            Application.Exit();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAboutBox fAbout = new FormAboutBox();
            fAbout.ShowDialog();
            fAbout.Dispose();
        }

        private void connectionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenConnectionsWindow();
        }

        private void userManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenUserManagerWindow();
        }

        private void minimizeInTrayAreaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.HideWindow();
        }

        /// <summary>
        /// Connect All applies only to the place tab. It is enabled there when places exist and
        /// disabled on the group tab. The other commands follow the selection in the list of the
        /// tab just shown.
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPageIndex == 0) // Tab 1
            {
                if (this.lvNetworkPlaces.Items.Count > 0)
                {
                    toolStripToolBar.Items[toolStripBtnConnectAll.Name].Enabled = true;
                    this.contextMenuStripMain.Items[connectAllToolStripMenuItem.Name].Enabled = true;
                    connectAllToolStripMenuItem.Enabled = true;
                }
                if (this.lvNetworkPlaces.SelectedItems.Count > 0)
                {
                    this.EnableItems(true);
                }
                else
                {
                    this.EnableItems(false);
                }
            }
            else // Tab 2
            {
                toolStripToolBar.Items[toolStripBtnConnectAll.Name].Enabled = false;
                this.contextMenuStripMain.Items[connectAllToolStripMenuItem.Name].Enabled = false;
                connectAllToolStripMenuItem.Enabled = false;
                if (this.lvGroups.SelectedItems.Count > 0)
                {
                    this.EnableItems(true);
                }
                else
                {
                    this.EnableItems(false);
                }
            }
        }

        /// <summary>
        /// The shared commands compare the active tab with the page key tabPageNetPlaces to decide
        /// whether they act on places or on groups.
        /// </summary>
        private void toolStripBtnAdd_Click(object sender, EventArgs e)
        {
            if (this.tabControl.SelectedTab == this.tabControl.TabPages["tabPageNetPlaces"])
            {
                this.OpenFormNetworkPlace(FormNetworkPlace.OperationType.ADD);
            }
            else
            {
                this.ShowMapManager(FormMapManager.OperationType.ADD);
            }
        }

        private void toolStripBtnDetail_Click(object sender, EventArgs e)
        {
            if (this.tabControl.SelectedTab == this.tabControl.TabPages["tabPageNetPlaces"])
            {
                this.OpenFormNetworkPlace(FormNetworkPlace.OperationType.UPDATE);
            }
            else
            {
                // Editing a group needs a selected group. Otherwise nothing opens.
                if (lvGroups.SelectedItems.Count > 0)
                {
                    this.ShowMapManager(FormMapManager.OperationType.UPDATE);
                }
            }
        }

        private void toolStripBtnDelete_Click(object sender, EventArgs e)
        {
            // index remembers the row being removed, so that a neighbouring row can be selected
            // afterwards.
            int index = 0;
            if (this.tabControl.SelectedTab == this.tabControl.TabPages["tabPageNetPlaces"])
            {
                try
                {
                    foreach (ListViewItem item in this.lvNetworkPlaces.SelectedItems)
                    {
                        NetworkPlace np = (NetworkPlace)this.NetworkPlaces[item.SubItems[0].Text];
                        index = item.Index;

                        // Group references are removed first, then the place. The file is saved
                        // and the lists rebuilt immediately after the removal.
                        RemoveNetPlaceFromGroups(np.ShareName);

                        if (NetworkPlaces.Contains(np.ShareName))
                        {
                            NetworkPlaces.Remove(np.ShareName);
                            RefreshNetworkPlacesList();
                            SaveGeneralSettingsToXml();
                        }
                        else
                        {
                            MessageBox.Show("Impossible to delete the specified network address.",
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    if (this.lvNetworkPlaces.Items.Count > 0)
                    {
                        // Keeps the same position if rows remain at that index, otherwise moves up
                        // one. With three rows and the last one (index 2) deleted, two rows remain
                        // and row 1 is selected.
                        if (this.lvNetworkPlaces.Items.Count > index)
                        {
                            this.lvNetworkPlaces.Focus();
                            this.lvNetworkPlaces.Items[index].Selected = true;
                            this.lvNetworkPlaces.Items[index].Focused = true;
                        }
                        else
                        {
                            this.lvNetworkPlaces.Focus();
                            this.lvNetworkPlaces.Items[index-1].Selected = true;
                            this.lvNetworkPlaces.Items[index-1].Focused = true;
                        }
                        this.EnableItems(true);
                    }
                    else
                    {
                        this.EnableItems(false);
                    }
                }
                catch (Exception ex)
                {
                    this.ShowGenericMessageError(ex.Message);
                }
            }
            else
            {
                string sGroupToDelete = "";
                if (this.lvGroups.SelectedItems.Count > 0)
                {
                    foreach (ListViewItem item in this.lvGroups.SelectedItems)
                    {
                        index = item.Index;
                        sGroupToDelete = item.SubItems[0].Text;
                        break;
                    }
                }

                // With no selection the key is empty. Removing a missing key from a Hashtable does
                // nothing, yet the file is still rewritten and the lists rebuilt.
                Groups.Remove(sGroupToDelete);

                SaveGeneralSettingsToXml();
                RefreshNetworkPlacesList();
                if (lvGroups.Items.Count > 0)
                {
                    if (lvGroups.Items.Count > index)
                    {
                        lvGroups.Focus();
                        lvGroups.Items[index].Selected = true;
                        lvGroups.Items[index].Focused = true;
                    }
                    else
                    {
                        lvGroups.Focus();
                        lvGroups.Items[index-1].Selected = true;
                        lvGroups.Items[index-1].Focused = true;
                    }
                    this.EnableItems(true);
                }
                else
                {
                    this.EnableItems(false);
                }
            }
        }

        /// <summary>
        /// On the place tab, the count check keeps an empty list from being indexed. The returned
        /// index, which is 0 after a failure, is selected again and the list refocused.
        /// </summary>
        private void toolStripBtnConnect_Click(object sender, EventArgs e)
        {
            if (this.tabControl.SelectedTab == this.tabControl.TabPages["tabPageNetPlaces"])
            {
                if (NetworkPlaces.Count > 0)
                {
                    // false is passed as the browse flag here, while the Browse button and
                    // double-click pass true.
                    int index = this.ExecuteConnection(false);
                    this.lvNetworkPlaces.Focus();
                    this.lvNetworkPlaces.Items[index].Selected = true;
                    this.lvNetworkPlaces.Items[index].Focused = true;
                }
            }
            else
            {
                this.MapGroup(false);
            }
        }

        private void toolStripBtnBrowse_Click(object sender, EventArgs e)
        {
            if (this.tabControl.SelectedTab == this.tabControl.TabPages["tabPageNetPlaces"])
            {
                if (NetworkPlaces.Count > 0)
                {
                    int index = this.ExecuteConnection(true);
                    this.lvNetworkPlaces.Focus();
                    this.lvNetworkPlaces.Items[index].Selected = true;
                    this.lvNetworkPlaces.Items[index].Focused = true;
                }
            }
            else
            {
                this.MapGroup(true);
            }
        }

        /// <summary>
        /// Acts only on the place tab. The AppStarting cursor shows while the threads are
        /// dispatched and is reset in finally.
        /// </summary>
        private void toolStripBtnConnectAll_Click(object sender, EventArgs e)
        {
            if (this.tabControl.SelectedTab == this.tabControl.TabPages["tabPageNetPlaces"])
            {
                try
                {
                    if (NetworkPlaces.Count > 0)
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.AppStarting;
                        this.ExecConnectAll();
                    }
                }
                catch (Exception ee)
                {
                    MessageBox.Show(this, "Cannot connect network place!\n" +
                                          "Error: " + ee.Message,
                                          this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
            }
        }

        private void toolStripBtnConnections_Click(object sender, EventArgs e)
        {
            this.OpenConnectionsWindow();
        }

        private void toolStripBtnUserManager_Click(object sender, EventArgs e)
        {
            this.OpenUserManagerWindow();
        }

        private void toolStripBtnOptions_Click(object sender, EventArgs e)
        {
            this.OpenOptionsWindow();
        }

        private void toolStripBtnMinimize_Click(object sender, EventArgs e)
        {
            this.HideWindow();
        }

        /// <summary>
        /// Adds the message and shows it in the status label. With several posted, the label shows
        /// the newest: add A, add B, remove B leaves Connecting... B until A is removed as well.
        /// ArrayList.Remove drops only one matching entry, so a message posted twice must be
        /// removed twice.
        /// </summary>
        public void AddMessage(string inMessage)
        {
            this.StatusMessages.Add(inMessage);
            this.statusStripMain.Items[this.toolStripStatusLabelMain.Name].Text = "Connecting... " + inMessage;                       
        }
        /// <summary>
        /// Removes the message and shows Ready only when no messages remain.
        /// </summary>
        public void RemoveMessage(string inMessage)
        {
            this.StatusMessages.Remove(inMessage);
            if (this.StatusMessages.Count == 0)
            {
                this.statusStripMain.Items[this.toolStripStatusLabelMain.Name].Text = "Ready";                        
            }
        }

        /// <summary>
        /// Scans the places for an exact ShareName match and returns its alias, or an empty string
        /// when none matches.
        /// </summary>
        private string GetAliasByShareName(string inShareName)
        {
            string alias = "";
            NetworkPlace np;
            foreach (DictionaryEntry de in NetworkPlaces)
            {
                np = (NetworkPlace)de.Value;
                if (np.ShareName == inShareName)
                {
                    alias = np.Alias;
                    break;
                }
            }
            return alias;
        }

        /// <summary>
        /// Moves the window to its saved place before the modal key dialog appears. MyCryptKey is
        /// cleared first, so a dialog closed without setting a key counts as failure instead of
        /// keeping an older key.
        /// </summary>
        private bool LoadMyCryptKey()
        {
            bool retValue = false;
            this.Top = formTop;
            this.Left = formLeft;
            this.MyCryptKey = string.Empty;

            FormEnterKey fEnterKey = new FormEnterKey();
            fEnterKey.fNDM = this;
            fEnterKey.ShowDialog();
            fEnterKey.Dispose();

            if (String.IsNullOrEmpty(this.MyCryptKey))
            {
                retValue = false;
            }
            else
            {
                retValue = true;
            }
            return retValue;
        }

        private void FormNetworkPlaceManager_Activated(object sender, EventArgs e)
        {
        }

        private void onlineHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the project home page with the default browser.
            Process.Start("http://project-home.example/");
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sends the running assembly version as a query value on the update page.
            Process.Start("http://project-home.example/versions.php?this=" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
        }

        /// <summary>
        /// Same dispatch as toolStripBtnClone_Click: clones a place or a group according to the
        /// active tab.
        /// </summary>
        private void cloneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.tabControl.SelectedTab == this.tabControl.TabPages["tabPageNetPlaces"])
            {
                this.CloneNetWorkPlace();
            }
            else
            { 
                this.CloneGroup();
            }
        }
        /// <summary>
        /// Copies every field of the first selected place, including its linked user ID and stored
        /// password, under a new share name. Then it saves, rebuilds and selects the copy.
        /// </summary>
        private void CloneNetWorkPlace() {
            if (lvNetworkPlaces.SelectedItems.Count > 0)
            {
                    NetworkPlace np = new NetworkPlace();
                    NetworkPlace npclone = new NetworkPlace();

                    foreach (ListViewItem item in lvNetworkPlaces.SelectedItems)
                    {
                        np = (NetworkPlace)NetworkPlaces[item.SubItems[0].Text];
                        break;
                    }

                    npclone.Alias = np.Alias;
                    npclone.IDSecurity = np.IDSecurity;
                    npclone.Password = np.Password;
                    npclone.ShareName = np.ShareName;
                    npclone.Username = np.Username;
                    npclone.Users = np.Users;

                    string sNewItemName;
                    string sCloneItemName = npclone.ShareName;
                    // Picks the first free suffix from _1 to _9998: cloning \\srv\docs when
                    // \\srv\docs_1 exists gives \\srv\docs_2. If every suffix is taken, the name
                    // stays unchanged and Hashtable.Add throws for the duplicate key.
                    for (int i = 1; i < 9999; i ++)
                    {
                        sNewItemName = sCloneItemName + "_" + i.ToString();
                        if (!NetworkPlaces.Contains(sNewItemName))
                        {
                            sCloneItemName = sNewItemName;
                            break;
                        }
                    }
                    npclone.ShareName = sCloneItemName;

                    NetworkPlaces.Add(npclone.ShareName, npclone);
                    // Saved and rebuilt before selecting, because the new row exists only after
                    // RefreshNetworkPlacesList recreates the list.
                    SaveGeneralSettingsToXml();
                    RefreshNetworkPlacesList();
                    // select the new item
                    foreach (ListViewItem item in lvNetworkPlaces.Items)
                    {
                        if (item.SubItems[0].Text == sCloneItemName)
                        {
                            item.Selected = true;
                            break;
                        }
                    }
            }
        }
        /// <summary>
        /// Copies the first selected group under a new name, adding each member share name in turn,
        /// then saves and rebuilds.
        /// </summary>
        private void CloneGroup()
        {
            if (this.lvGroups.SelectedItems.Count > 0)
            {
                Group grpGroup = new Group();
                Group grpGroupClone= new Group();

                // get selected item
                string grpName = "";

                foreach (ListViewItem item in lvGroups.SelectedItems)
                {
                    grpName = item.SubItems[0].Text;
                    break;
                }

                Group mg;
                foreach (DictionaryEntry de in Groups)
                {
                    mg = (Group)de.Value;
                    if (mg.Name == grpName)
                    {
                        grpGroup = mg;
                        break;
                    }
                }

                grpName = grpGroup.Name;

                string sNewItemName;
                string sCloneItemName = grpGroup.Name;
                // Same naming rule as for places: Office becomes Office_1, or Office_2 if Office_1
                // already exists.
                for (int i = 1; i < 9999; i++)
                {
                    sNewItemName = sCloneItemName + "_" + i.ToString();
                    if (!this.Groups.Contains(sNewItemName))
                    {
                        sCloneItemName = sNewItemName;
                        break;
                    }
                }
                grpGroupClone.Name = sCloneItemName;

                foreach (string sNetplace in grpGroup.ShareName)
                {
                    grpGroupClone.AddShareName(sNetplace);
                }

                Groups.Add(grpGroupClone.Name, grpGroupClone);
                SaveGeneralSettingsToXml();
                RefreshNetworkPlacesList();
            }

        }

        private void toolStripBtnClone_Click(object sender, EventArgs e)
        {
            if (this.tabControl.SelectedTab == this.tabControl.TabPages["tabPageNetPlaces"])
            {
                this.CloneNetWorkPlace();
            }
            else
            {
                this.CloneGroup();
            }
        }

        /// <summary>
        /// Encrypted settings are loaded here rather than in Load, after the General values they
        /// depend on (NewSecurityMode and the MT value) have been read. If loading fails, nothing
        /// else here runs.
        /// </summary>
        private void FormNetworkPlaceManager_Shown(object sender, EventArgs e)
        {
            if (LoadLockedSettingsFromXml())
            {
                this.RefreshNetworkPlacesList();
                
                // must be fired after LoadLockedSettingsFromXml to set new encrypted master password
                if (this.ShowUserPwd == false)
                {                                        
                    // Only removes the column. The column exists from the start, so nothing needs
                    // adding when ShowUserPwd is true.
                    ShowUserPwdColumn(ShowUserPwd);                    
                }

                // NewSecurityMode still false means the file came from the older mode, so the user
                // is told the current key. Setting the flag true below makes the next save write
                // key-only encryption and the MT check value.
                if (!this.NewSecurityMode)
                {
                    string message = "This is the first time you run the new 'Network Place Manager'.\n\n" +
                                     "Your master password is now set to '" + MyCryptKey + "'. The master password is required to open 'Network Place Manager'.\n\n" +
                                     "Set a new master password using 'Tools -> Options'.\n";
                    MessageBox.Show(message, "Network Place Manager",
                                  MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
                NewSecurityMode = true;

                if (StartInTray)
                {
                    // Hiding is left to the timer tick, which comes after this handler has
                    // finished.
                    timerHideOnStart.Start();
                }
            }
        }

    }//formNetworkPlaceManager class
}//namespace
