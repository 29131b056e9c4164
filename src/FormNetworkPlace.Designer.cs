using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace Network_Place_Manager
{
    partial class FormNetworkPlace
    {
        private IContainer components;
        private Button btnCancel;
        private Button btnOk;
        private ComboBox cmbUser;
        private Label lblAlias;
        private Label lblPassword;
        private Label lblShareName;
        private Label lblUser;
        private Label lblUsername;
        private TextBox txtAlias;
        private TextBox txtPassword;
        private TextBox txtShareName;
        private TextBox txtUsername;
 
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
            this.cmbUser = new System.Windows.Forms.ComboBox();
            this.lblAlias = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblShareName = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.txtAlias = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtShareName = new System.Windows.Forms.TextBox();
            this.txtUsername = new System.Windows.Forms.TextBox();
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
            // cmbUser
            // 
            this.cmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUser.Location = new System.Drawing.Point(112, 60);
            this.cmbUser.Name = "cmbUser";
            this.cmbUser.Size = new System.Drawing.Size(210, 21);
            this.cmbUser.TabIndex = 2;
            this.cmbUser.SelectedIndexChanged += new System.EventHandler(this.cmbUser_SelectedIndexChanged);
            // 
            // lblAlias
            // 
            this.lblAlias.Location = new System.Drawing.Point(9, 36);
            this.lblAlias.Name = "lblAlias";
            this.lblAlias.Size = new System.Drawing.Size(97, 19);
            this.lblAlias.Text = "Alias:";
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(9, 117);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(97, 19);
            this.lblPassword.Text = "Password:";
            // 
            // lblShareName
            // 
            this.lblShareName.Location = new System.Drawing.Point(9, 9);
            this.lblShareName.Name = "lblShareName";
            this.lblShareName.Size = new System.Drawing.Size(97, 19);
            this.lblShareName.Text = "Share name:";
            // 
            // lblUser
            // 
            this.lblUser.Location = new System.Drawing.Point(9, 63);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(97, 19);
            this.lblUser.Text = "Saved user:";
            // 
            // lblUsername
            // 
            this.lblUsername.Location = new System.Drawing.Point(9, 90);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(97, 19);
            this.lblUsername.Text = "Username:";
            // 
            // txtAlias
            // 
            this.txtAlias.Location = new System.Drawing.Point(112, 33);
            this.txtAlias.Name = "txtAlias";
            this.txtAlias.Size = new System.Drawing.Size(210, 21);
            this.txtAlias.TabIndex = 1;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(112, 114);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(210, 21);
            this.txtPassword.TabIndex = 4;
            // 
            // txtShareName
            // 
            this.txtShareName.Location = new System.Drawing.Point(112, 6);
            this.txtShareName.Name = "txtShareName";
            this.txtShareName.Size = new System.Drawing.Size(210, 21);
            this.txtShareName.TabIndex = 0;
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(112, 87);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(210, 21);
            this.txtUsername.TabIndex = 3;
            // 
            // FormNetworkPlace
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(330, 172);
            this.Controls.Add(this.txtShareName);
            this.Controls.Add(this.txtAlias);
            this.Controls.Add(this.cmbUser);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblShareName);
            this.Controls.Add(this.lblAlias);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.lblPassword);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNetworkPlace";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add network place";
            this.Load += new System.EventHandler(this.FormNetworkPlace_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
 
        }
 
    }
}
