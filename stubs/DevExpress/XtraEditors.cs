// Stand-in for the DevExpress editors that the logon dialog uses (a commercial library that no
// package registry here serves): the called members only, on top of WinForms' own controls.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public class LabelControl : Label
	{
		public LabelControl()
		{
			// Sized to its text, so that a font taller than the designer's never clips it.
			this.AutoSize = true;
		}
	}

	public class SimpleButton : Button
	{
	}

	public class TextEdit : TextBox
	{
		public TextEdit()
		{
			this.Properties = new TextEditProperties(this);
		}

		public TextEditProperties Properties { get; private set; }

		public object EditValue
		{
			get { return this.Text; }
			set { this.Text = value == null ? string.Empty : value.ToString(); }
		}
	}

	/// <summary>
	/// The editor settings of a TextEdit.
	/// </summary>
	public class TextEditProperties : ISupportInitialize
	{
		private readonly TextEdit owner;

		public TextEditProperties(TextEdit owner)
		{
			this.owner = owner;
		}

		public char PasswordChar
		{
			get { return this.owner.PasswordChar; }
			set { this.owner.PasswordChar = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
