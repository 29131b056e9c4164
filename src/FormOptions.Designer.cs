using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace Network_Place_Manager
{
    partial class FormOptions
    {
        private IContainer components;
        private Button btnCancel;
        private Button btnOk;
        private CheckBox chkShowUsername;
        private CheckBox chkStartInTray;
        private ComboBox cmbMenuType;
        private Label lblKey1;
        private Label lblKey2;
        private Label lblMenuType;
        private TextBox txtKey1;
        private TextBox txtKey2;
 
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.chkShowUsername = new System.Windows.Forms.CheckBox();
            this.chkStartInTray = new System.Windows.Forms.CheckBox();
            this.cmbMenuType = new System.Windows.Forms.ComboBox();
            this.lblKey1 = new System.Windows.Forms.Label();
            this.lblKey2 = new System.Windows.Forms.Label();
            this.lblMenuType = new System.Windows.Forms.Label();
            this.txtKey1 = new System.Windows.Forms.TextBox();
            this.txtKey2 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(242, 141);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(156, 141);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 24);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // chkShowUsername
            // 
            this.chkShowUsername.Location = new System.Drawing.Point(12, 6);
            this.chkShowUsername.Name = "chkShowUsername";
            this.chkShowUsername.Size = new System.Drawing.Size(310, 21);
            this.chkShowUsername.TabIndex = 0;
            this.chkShowUsername.Text = "Show the username column";
            // 
            // chkStartInTray
            // 
            this.chkStartInTray.Location = new System.Drawing.Point(12, 33);
            this.chkStartInTray.Name = "chkStartInTray";
            this.chkStartInTray.Size = new System.Drawing.Size(310, 21);
            this.chkStartInTray.TabIndex = 1;
            this.chkStartInTray.Text = "Start in the tray area";
            // 
            // cmbMenuType
            // 
            this.cmbMenuType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMenuType.Items.AddRange(new object[] {
            "All",
            "Network places only",
            "Groups only",
            "Groups and not grouped network places"});
            this.cmbMenuType.Location = new System.Drawing.Point(112, 60);
            this.cmbMenuType.Name = "cmbMenuType";
            this.cmbMenuType.Size = new System.Drawing.Size(210, 21);
            this.cmbMenuType.TabIndex = 2;
            // 
            // lblKey1
            // 
            this.lblKey1.Location = new System.Drawing.Point(9, 90);
            this.lblKey1.Name = "lblKey1";
            this.lblKey1.Size = new System.Drawing.Size(97, 19);
            this.lblKey1.Text = "Master password:";
            // 
            // lblKey2
            // 
            this.lblKey2.Location = new System.Drawing.Point(9, 117);
            this.lblKey2.Name = "lblKey2";
            this.lblKey2.Size = new System.Drawing.Size(97, 19);
            this.lblKey2.Text = "Once more:";
            // 
            // lblMenuType
            // 
            this.lblMenuType.Location = new System.Drawing.Point(9, 63);
            this.lblMenuType.Name = "lblMenuType";
            this.lblMenuType.Size = new System.Drawing.Size(97, 19);
            this.lblMenuType.Text = "Tray menu:";
            // 
            // txtKey1
            // 
            this.txtKey1.Location = new System.Drawing.Point(112, 87);
            this.txtKey1.MaxLength = 50;
            this.txtKey1.Name = "txtKey1";
            this.txtKey1.PasswordChar = '*';
            this.txtKey1.Size = new System.Drawing.Size(210, 21);
            this.txtKey1.TabIndex = 3;
            // 
            // txtKey2
            // 
            this.txtKey2.Location = new System.Drawing.Point(112, 114);
            this.txtKey2.MaxLength = 50;
            this.txtKey2.Name = "txtKey2";
            this.txtKey2.PasswordChar = '*';
            this.txtKey2.Size = new System.Drawing.Size(210, 21);
            this.txtKey2.TabIndex = 4;
            // 
            // FormOptions
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(330, 172);
            this.Controls.Add(this.chkShowUsername);
            this.Controls.Add(this.chkStartInTray);
            this.Controls.Add(this.cmbMenuType);
            this.Controls.Add(this.txtKey1);
            this.Controls.Add(this.txtKey2);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblMenuType);
            this.Controls.Add(this.lblKey1);
            this.Controls.Add(this.lblKey2);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.FormOptions_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
 
        }
 
    }
}
