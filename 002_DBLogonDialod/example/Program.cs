using System;

namespace DBLogonDialod.Example
{
	/// <summary>
	/// Plays the host program: hands its data manager to the logon dialog and reports the result.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Kernel.Data.DataManager dataManager = new Kernel.Data.DataManager();
			Console.WriteLine(fDBLogonDialod.Execute(dataManager, null) ? "connected" : "not connected");
		}
	}
}
