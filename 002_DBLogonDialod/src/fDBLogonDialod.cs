/*
 * Shows a modal logon form that builds a connection string from the database, user name and
 * password fields, hands it to the given DataManager and sets its data source to connected.
 * Execute creates the form and hooks UpdateControls onto Application.Idle for as long as the
 * dialog is shown. On load, the form fills the database and user name fields from user settings,
 * and it saves them back on close.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;

namespace DBLogonDialod
{
	public partial class fDBLogonDialod : Form
	{
		protected Kernel.Data.DataManager DM;
		private string oraConnectionString = "Assembly=OracleDS.dll;Provider=OracleDS.OracleProvider;Data Source={0};User ID={1};Password={2}";
		protected fDBLogonDialod()
		{
			this.InitializeComponent();
		}

		public static bool Execute(Kernel.Data.DataManager dm, IWin32Window owner)
		{
			try
			{
				using (fDBLogonDialod logonDialog = new fDBLogonDialod())
				{
					// Application.Idle is static, so the handler is removed in the finally block
					// to release the form even if ShowDialog throws.
					Application.Idle += logonDialog.UpdateControls;
					try
					{
						logonDialog.DM = dm;
						logonDialog.ShowDialog(owner);
					}
					finally
					{
						Application.Idle -= logonDialog.UpdateControls;
					}
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			// The result comes from the DataManager, not the dialog result, so Cancel on an
			// already connected source still returns true.
			return dm.DataSource != null && dm.DataSource.Connected;
		}

		private void LoadSettings()
		{
			try
			{
				this.te_Database.Text = Properties.Settings.Default.ss_DB_Name;
				this.te_UserName.Text = Properties.Settings.Default.ss_User_Name;
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void SaveSettings()
		{
			try
			{
				Properties.Settings.Default.ss_DB_Name = this.te_Database.Text;
				Properties.Settings.Default.ss_User_Name = this.te_UserName.Text;
				Properties.Settings.Default.Save();
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void UpdateControls(object sender, EventArgs e)
		{
			// Runs on every idle tick, and Enter_KeyDown relies on it to ignore Enter until all
			// three fields hold text.
			this.sb_Connect.Enabled = this.te_Database.Text.Length > 0 & this.te_UserName.Text.Length > 0 & this.te_Password.Text.Length > 0;
		}

		private void sb_Cancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void sb_Connect_Click(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			try
			{
				// The fields go in through the builder, which quotes a value that holds ';' or '='; the
				// format's empty values drop out when it is parsed.
				DbConnectionStringBuilder connectionString = new DbConnectionStringBuilder();
				connectionString.ConnectionString = string.Format(this.oraConnectionString, string.Empty, string.Empty, string.Empty);
				connectionString["Data Source"] = this.te_Database.Text;
				connectionString["User ID"] = this.te_UserName.Text;
				connectionString["Password"] = this.te_Password.Text;
				this.DM.SetDataSource(connectionString.ConnectionString);
				this.DM.DataSource.Connected = true;
				// Closing only after Connected succeeds keeps the dialog open for a retry when
				// connecting throws.
				this.Close();
			}
			catch (Exception exc)
			{
				MessageBox.Show(this, exc.Message, "Connection error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void Enter_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return && this.sb_Connect.Enabled)
			{
				this.ActiveControl = this.sb_Connect;
				// Passing null is harmless because the handler never reads its arguments.
				this.sb_Connect_Click(this.sb_Connect, null);
			}
		}

		private void fDBLogonDialod_Load(object sender, EventArgs e)
		{
			this.LoadSettings();
			// Trim makes whitespace-only count as empty here, although UpdateControls counts raw
			// length.
			if (this.te_Database.Text.Trim().Length == 0)
			{
				this.ActiveControl = this.te_Database;
			}
			else if (this.te_UserName.Text.Trim().Length == 0)
			{
				this.ActiveControl = this.te_UserName;
			}
			else
			{
				this.ActiveControl = this.te_Password;
			}
		}

		private void fDBLogonDialod_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Runs on every close path, including Cancel, and the password is never stored.
			this.SaveSettings();
		}
	}
}
