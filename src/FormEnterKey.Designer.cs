using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace Network_Place_Manager
{
    partial class FormEnterKey
    {
        private IContainer components;
        private Button btnCancel;
        private Button btnOk;
        private CheckBox chkMask;
        private Label lblKey1;
        private TextBox txtKey1;
 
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
            this.chkMask = new System.Windows.Forms.CheckBox();
            this.lblKey1 = new System.Windows.Forms.Label();
            this.txtKey1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(198, 33);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(112, 33);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 24);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // chkMask
            // 
            this.chkMask.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkMask.AutoSize = true;
            this.chkMask.Checked = true;
            this.chkMask.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMask.Location = new System.Drawing.Point(243, 6);
            this.chkMask.Name = "chkMask";
            this.chkMask.Size = new System.Drawing.Size(35, 23);
            this.chkMask.TabIndex = 1;
            this.chkMask.Text = "***";
            this.chkMask.UseVisualStyleBackColor = true;
            this.chkMask.CheckedChanged += new System.EventHandler(this.chkMask_CheckedChanged);
            // 
            // lblKey1
            // 
            this.lblKey1.Location = new System.Drawing.Point(9, 9);
            this.lblKey1.Name = "lblKey1";
            this.lblKey1.Size = new System.Drawing.Size(97, 19);
            this.lblKey1.TabIndex = 24;
            this.lblKey1.Text = "Master password:";
            // 
            // txtKey1
            // 
            this.txtKey1.Location = new System.Drawing.Point(112, 6);
            this.txtKey1.MaxLength = 50;
            this.txtKey1.Name = "txtKey1";
            this.txtKey1.PasswordChar = '*';
            this.txtKey1.Size = new System.Drawing.Size(125, 21);
            this.txtKey1.TabIndex = 0;
            // 
            // FormEnterKey
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(285, 64);
            this.Controls.Add(this.chkMask);
            this.Controls.Add(this.txtKey1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblKey1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEnterKey";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Master password";
            this.Load += new System.EventHandler(this.FormEnterKey_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
 
        }
 
    }
}
