using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DBLogonDialod
{
	public partial class fDBLogonDialod
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(fDBLogonDialod));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.te_Database = new DevExpress.XtraEditors.TextEdit();
			this.te_UserName = new DevExpress.XtraEditors.TextEdit();
			this.te_Password = new DevExpress.XtraEditors.TextEdit();
			this.sb_Connect = new DevExpress.XtraEditors.SimpleButton();
			this.sb_Cancel = new DevExpress.XtraEditors.SimpleButton();
			this.pictureBox1 = new PictureBox();
			this.tableLayoutPanel1.SuspendLayout();
			((ISupportInitialize)this.te_Database.Properties).BeginInit();
			((ISupportInitialize)this.te_UserName.Properties).BeginInit();
			((ISupportInitialize)this.te_Password.Properties).BeginInit();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
			this.tableLayoutPanel1.Controls.Add(this.labelControl1, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelControl2, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelControl3, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.te_Database, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.te_UserName, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.te_Password, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.sb_Connect, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.sb_Cancel, 3, 3);
			this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
			this.tableLayoutPanel1.Location = new Point(4, 5);
			this.tableLayoutPanel1.Margin = new Padding(4, 5, 4, 5);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.Size = new Size(417, 153);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// labelControl1
			// 
			this.labelControl1.Dock = DockStyle.Top;
			this.labelControl1.Location = new Point(84, 5);
			this.labelControl1.Margin = new Padding(4, 5, 4, 5);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new Size(75, 19);
			this.labelControl1.TabIndex = 2;
			this.labelControl1.Text = "Database :";
			// 
			// labelControl2
			// 
			this.labelControl2.Dock = DockStyle.Top;
			this.labelControl2.Location = new Point(84, 41);
			this.labelControl2.Margin = new Padding(4, 5, 4, 5);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new Size(87, 19);
			this.labelControl2.TabIndex = 3;
			this.labelControl2.Text = "User name :";
			// 
			// labelControl3
			// 
			this.labelControl3.Dock = DockStyle.Top;
			this.labelControl3.Location = new Point(84, 77);
			this.labelControl3.Margin = new Padding(4, 5, 4, 5);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new Size(78, 19);
			this.labelControl3.TabIndex = 4;
			this.labelControl3.Text = "Password :";
			// 
			// te_Database
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.te_Database, 2);
			this.te_Database.Dock = DockStyle.Left;
			this.te_Database.EditValue = "";
			this.te_Database.Location = new Point(179, 5);
			this.te_Database.Margin = new Padding(4, 5, 4, 5);
			this.te_Database.Name = "te_Database";
			this.te_Database.Size = new Size(234, 26);
			this.te_Database.TabIndex = 5;
			this.te_Database.KeyDown += new KeyEventHandler(this.Enter_KeyDown);
			// 
			// te_UserName
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.te_UserName, 2);
			this.te_UserName.Dock = DockStyle.Left;
			this.te_UserName.EditValue = "";
			this.te_UserName.Location = new Point(179, 41);
			this.te_UserName.Margin = new Padding(4, 5, 4, 5);
			this.te_UserName.Name = "te_UserName";
			this.te_UserName.Size = new Size(234, 26);
			this.te_UserName.TabIndex = 6;
			this.te_UserName.KeyDown += new KeyEventHandler(this.Enter_KeyDown);
			// 
			// te_Password
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.te_Password, 2);
			this.te_Password.Dock = DockStyle.Left;
			this.te_Password.EditValue = "";
			this.te_Password.Location = new Point(179, 77);
			this.te_Password.Margin = new Padding(4, 5, 4, 5);
			this.te_Password.Name = "te_Password";
			this.te_Password.Properties.PasswordChar = '*';
			this.te_Password.Size = new Size(234, 26);
			this.te_Password.TabIndex = 7;
			this.te_Password.KeyDown += new KeyEventHandler(this.Enter_KeyDown);
			// 
			// sb_Connect
			// 
			this.sb_Connect.Location = new Point(179, 113);
			this.sb_Connect.Margin = new Padding(4, 5, 4, 5);
			this.sb_Connect.Name = "sb_Connect";
			this.sb_Connect.Size = new Size(112, 35);
			this.sb_Connect.TabIndex = 8;
			this.sb_Connect.Text = "Connect";
			this.sb_Connect.Click += new EventHandler(this.sb_Connect_Click);
			// 
			// sb_Cancel
			// 
			this.sb_Cancel.Location = new Point(299, 113);
			this.sb_Cancel.Margin = new Padding(4, 5, 4, 5);
			this.sb_Cancel.Name = "sb_Cancel";
			this.sb_Cancel.Size = new Size(112, 35);
			this.sb_Cancel.TabIndex = 9;
			this.sb_Cancel.Text = "Cancel";
			this.sb_Cancel.Click += new EventHandler(this.sb_Cancel_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
			this.pictureBox1.Location = new Point(4, 5);
			this.pictureBox1.Margin = new Padding(4, 5, 4, 5);
			this.pictureBox1.Name = "pictureBox1";
			this.tableLayoutPanel1.SetRowSpan(this.pictureBox1, 3);
			this.pictureBox1.Size = new Size(72, 72);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 10;
			this.pictureBox1.TabStop = false;
			// 
			// fDBLogonDialod
			// 
			this.AutoScaleDimensions = new SizeF(9F, 20F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.BackColor = SystemColors.Control;
			this.ClientSize = new Size(626, 226);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Margin = new Padding(4, 5, 4, 5);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fDBLogonDialod";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Connect to database";
			this.FormClosed += new FormClosedEventHandler(this.fDBLogonDialod_FormClosed);
			this.Load += new EventHandler(this.fDBLogonDialod_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((ISupportInitialize)this.te_Database.Properties).EndInit();
			((ISupportInitialize)this.te_UserName.Properties).EndInit();
			((ISupportInitialize)this.te_Password.Properties).EndInit();
			((ISupportInitialize)this.pictureBox1).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.TextEdit te_Database;
		private DevExpress.XtraEditors.TextEdit te_UserName;
		private DevExpress.XtraEditors.TextEdit te_Password;
		private DevExpress.XtraEditors.SimpleButton sb_Connect;
		private DevExpress.XtraEditors.SimpleButton sb_Cancel;
		private PictureBox pictureBox1;
	}
}
