using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace Network_Place_Manager
{
    partial class FormMapManager
    {
        private IContainer components;
        private Button btnCancel;
        private Button btnOk;
        private Label lblName;
        private Label lblNetworkPlaces;
        private CheckedListBox lstNetworkPlaces;
        private TextBox txtName;
 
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
            this.lblName = new System.Windows.Forms.Label();
            this.lblNetworkPlaces = new System.Windows.Forms.Label();
            this.lstNetworkPlaces = new System.Windows.Forms.CheckedListBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(242, 219);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(156, 219);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 24);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(9, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(97, 19);
            this.lblName.Text = "Group name:";
            // 
            // lblNetworkPlaces
            // 
            this.lblNetworkPlaces.Location = new System.Drawing.Point(9, 36);
            this.lblNetworkPlaces.Name = "lblNetworkPlaces";
            this.lblNetworkPlaces.Size = new System.Drawing.Size(97, 19);
            this.lblNetworkPlaces.Text = "Network places:";
            // 
            // lstNetworkPlaces
            // 
            this.lstNetworkPlaces.CheckOnClick = true;
            this.lstNetworkPlaces.Location = new System.Drawing.Point(112, 33);
            this.lstNetworkPlaces.Name = "lstNetworkPlaces";
            this.lstNetworkPlaces.Size = new System.Drawing.Size(210, 180);
            this.lstNetworkPlaces.TabIndex = 1;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(112, 6);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(210, 21);
            this.txtName.TabIndex = 0;
            // 
            // FormMapManager
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(330, 250);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lstNetworkPlaces);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblNetworkPlaces);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMapManager";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add group";
            this.Load += new System.EventHandler(this.FormMapManager_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
 
        }
 
    }
}
