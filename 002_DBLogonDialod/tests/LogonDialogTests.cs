/*
 * Tests the database logon dialog end to end by calling fDBLogonDialod.Execute and playing the
 * user from a WinForms timer, so assertions run while the modal dialog is up. Controls are found
 * by their design names, fields are filled by setting Text, buttons are pressed with PerformClick,
 * and Enter is sent through the protected OnKeyDown. The tests share the open-forms list and the
 * saved user settings. That is why parallel runs are disabled and why each test restores the
 * database and user name and closes any connection it opened.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Kernel.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DBLogonDialod.Tests
{
	/// <summary>
	/// Drives the real dialog through Execute. Every test leaves the settings at XE and demo_user,
	/// the password of demo_user being demo_password (stubs/OracleDS/setup-db.sh).
	/// </summary>
	public class LogonDialogTests
	{
		/// <summary>
		/// Returns null while no form has that exact title, which the timer reads as the dialog not
		/// being shown yet.
		/// </summary>
		private static Form OpenForm(string title)
		{
			return Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Text == title);
		}

		private static T Find<T>(Form dialog, string name) where T : Control
		{
			// Searches all nested controls; Single throws if the name is missing or used twice, so
			// a renamed control fails the test at once.
			return (T)dialog.Controls.Find(name, true).Single();
		}

		private static void Fill(Form dialog, string database, string userName, string password)
		{
			Find<TextBox>(dialog, "te_Database").Text = database;
			Find<TextBox>(dialog, "te_UserName").Text = userName;
			Find<TextBox>(dialog, "te_Password").Text = password;
		}

		/// <summary>
		/// PerformClick runs the click handler synchronously, so a handler that shows a message box
		/// blocks this step until the box closes.
		/// </summary>
		private static void Click(Form dialog, string button)
		{
			Find<Button>(dialog, button).PerformClick();
		}

		/// <summary>
		/// Calls Execute while a timer plays the user: each tick posts the next step to the open
		/// dialog, so a step may block in a message box while the next one runs. A failed step,
		/// or a dialog still open after 30 seconds, closes every form and fails the test.
		/// </summary>
		private static bool Execute(DataManager dm, params Action<Form>[] steps)
		{
			// Written by the posted steps and read by the tick; both run on the UI thread, and
			// only the first failure is kept.
			Exception failure = null;
			// next is the index of the step to post; ticks counts 100 ms ticks, so 300 of them is
			// the 30-second limit.
			int next = 0, ticks = 0;
			using (Timer timer = new Timer { Interval = 100 })
			{
				timer.Tick += (sender, e) =>
				{
					Form dialog = OpenForm("Connect to database");
					if (failure != null || ++ticks > 300)
					{
						// Closing every form ends the modal Execute below so the failure can be
						// rethrown; ToList copies the list because each close removes a form from
						// OpenForms.
						Application.OpenForms.Cast<Form>().ToList().ForEach(form => form.Close());
					}
					else if (dialog != null && next < steps.Length)
					{
						Action<Form> step = steps[next++];
						// BeginInvoke only queues the step, so the tick returns at once and keeps
						// firing even while a step is blocked.
						dialog.BeginInvoke((MethodInvoker)(() =>
						{
							try
							{
								step(dialog);
							}
							catch (Exception exc)
							{
								failure = failure ?? exc;
							}
						}));
					}
				};
				timer.Start();
				// Runs the dialog modally; its message loop is what lets the timer tick, and it
				// returns once the dialog is closed.
				bool result = fDBLogonDialod.Execute(dm, null);
				if (failure != null)
				{
					// Rethrows the step's exception with its original stack trace.
					ExceptionDispatchInfo.Capture(failure).Throw();
				}
				// Fails if the dialog closed before every step was posted.
				Assert.Equal(steps.Length, next);
				return result;
			}
		}

		[Fact]
		public void Opens_WithLabelsFieldsButtonsAndPicture()
		{
			bool result = Execute(new DataManager(), dialog =>
			{
				Assert.Equal(new[] { "Database :", "User name :", "Password :" }, new[] { "labelControl1", "labelControl2", "labelControl3" }.Select(name => Find<Label>(dialog, name).Text));
				Assert.Equal('*', Find<TextBox>(dialog, "te_Password").PasswordChar);
				Assert.Equal('\0', Find<TextBox>(dialog, "te_UserName").PasswordChar);
				Assert.Equal("Connect", Find<Button>(dialog, "sb_Connect").Text);
				Assert.Equal("Cancel", Find<Button>(dialog, "sb_Cancel").Text);
				Assert.Equal(new Size(72, 72), Find<PictureBox>(dialog, "pictureBox1").Image.Size);
				Click(dialog, "sb_Cancel");
			});
			Assert.False(result);
		}

		[Fact]
		public void Opens_WithNamesFromSettings_AndFocusOnThePassword()
		{
			Execute(new DataManager(), dialog =>
			{
				Assert.Equal("XE", Find<TextBox>(dialog, "te_Database").Text);
				Assert.Equal("demo_user", Find<TextBox>(dialog, "te_UserName").Text);
				Assert.Equal("", Find<TextBox>(dialog, "te_Password").Text);
				Assert.Equal("te_Password", dialog.ActiveControl.Name);
				Click(dialog, "sb_Cancel");
			});
		}

		[Fact]
		public void Connect_IsEnabledOnlyWithAllFields_AndEnterDoesWhatConnectDoes()
		{
			DataManager dm = new DataManager();
			// OnKeyDown is protected on Control, so reflection is used to raise a key press
			// without a real keyboard.
			MethodInfo onKeyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
			Action<Form, string> pressEnter = (dialog, field) => onKeyDown.Invoke(Find<TextBox>(dialog, field), new object[] { new KeyEventArgs(Keys.Return) });
			bool result = Execute(dm,
				dialog => Fill(dialog, "XE", "demo_user", ""),
				dialog =>
				{
					Assert.False(Find<Button>(dialog, "sb_Connect").Enabled);
					// Enter with an empty password must not try to connect, which the next step
					// checks through the still-null DataSource.
					pressEnter(dialog, "te_Password");
				},
				dialog =>
				{
					Assert.Null(dm.DataSource);
					Fill(dialog, "XE", "", "demo_password");
				},
				dialog =>
				{
					Assert.False(Find<Button>(dialog, "sb_Connect").Enabled);
					Fill(dialog, "XE", "demo_user", "demo_password");
				},
				dialog =>
				{
					Assert.True(Find<Button>(dialog, "sb_Connect").Enabled);
					// Enter in any field acts like Connect; with the right password the dialog
					// closes, so Execute returns true after this last step.
					pressEnter(dialog, "te_UserName");
				});
			Assert.True(result);
			// Closes the connection so later tests start without one.
			dm.DataSource.Connected = false;
		}

		[Fact]
		public void EveryClose_SavesDatabaseAndUserName_NeverThePassword()
		{
			DataManager dm = new DataManager();
			Assert.False(Execute(dm, dialog => Fill(dialog, "ORCL", "scott", "tiger"), dialog => Click(dialog, "sb_Cancel")));
			// Single assumes exactly one user.config under the local application data folder.
			string saved = File.ReadAllText(Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "user.config", SearchOption.AllDirectories).Single());
			Assert.Contains("ORCL", saved);
			Assert.Contains("scott", saved);
			Assert.DoesNotContain("tiger", saved);

			Execute(dm, dialog =>
			{
				Assert.Equal("ORCL", Find<TextBox>(dialog, "te_Database").Text);
				Assert.Equal("scott", Find<TextBox>(dialog, "te_UserName").Text);
				Assert.Equal("", Find<TextBox>(dialog, "te_Password").Text);
				Fill(dialog, "", "demo_user", "");
				Click(dialog, "sb_Cancel");
			});
			// An empty database name is saved too, and focus then goes to that first empty field.
			Execute(dm, dialog =>
			{
				Assert.Equal("te_Database", dialog.ActiveControl.Name);
				// Restores XE and demo_user, the settings every test must leave behind.
				Fill(dialog, "XE", "demo_user", "");
				Click(dialog, "sb_Cancel");
			});
		}

		[Fact]
		public void RightPassword_Connects()
		{
			DataManager dm = new DataManager();
			bool result = Execute(dm, dialog => Fill(dialog, "XE", "demo_user", "demo_password"), dialog => Click(dialog, "sb_Connect"));
			Assert.True(result);
			Assert.True(dm.DataSource.Connected);
			dm.DataSource.Connected = false;
			Assert.False(dm.DataSource.Connected);
		}

		[Fact]
		public void WrongPassword_ShowsTheError_AndTheDialogStaysOpen()
		{
			DataManager dm = new DataManager();
			bool result = Execute(dm,
				dialog => Fill(dialog, "XE", "demo_user", "wrong;pass=word"),
				dialog => Click(dialog, "sb_Connect"),
				dialog =>
				{
					// The error box opens over the dialog while the Connect step is still blocked
					// in it.
					Form box = OpenForm("Connection error");
					// Mono's message box keeps its text in this field.
					string message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
					Assert.Contains("password authentication failed", message);
					// Closing the box lets the blocked Connect step finish and the dialog take
					// input again.
					box.Close();
				},
				dialog =>
				{
					Assert.True(dialog.Visible);
					Assert.Equal("XE", Find<TextBox>(dialog, "te_Database").Text);
					Assert.Equal("demo_user", Find<TextBox>(dialog, "te_UserName").Text);
					Assert.Equal("wrong;pass=word", Find<TextBox>(dialog, "te_Password").Text);
					Click(dialog, "sb_Cancel");
				});
			Assert.False(result);
			Assert.False(dm.DataSource.Connected);
			// A ';' or '=' in a field reaches the provider as part of that field's value.
			DbConnectionStringBuilder given = new DbConnectionStringBuilder { ConnectionString = dm.DataSource.ConnectionString };
			Assert.Equal("wrong;pass=word", given["Password"]);
		}
	}
}
