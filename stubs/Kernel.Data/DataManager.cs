// Stand-in for the host program's data manager (Kernel.Data), which the host hands to the logon
// dialog: it loads the provider that a connection string names and keeps it as its DataSource.
using System;
using System.Data.Common;
using System.IO;
using System.Reflection;

namespace Kernel.Data
{
	public class DataManager
	{
		public DataSource DataSource { get; private set; }

		/// <summary>
		/// Loads the assembly named by "Assembly" from the program's folder, creates the DataSource
		/// type named by "Provider" and hands it the rest of the connection string.
		/// </summary>
		public void SetDataSource(string connectionString)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			string assemblyName = (string)builder["Assembly"];
			string providerName = (string)builder["Provider"];
			builder.Remove("Assembly");
			builder.Remove("Provider");
			string folder = Path.GetDirectoryName(typeof(DataManager).Assembly.Location);
			Type provider = Assembly.LoadFrom(Path.Combine(folder, assemblyName)).GetType(providerName, true);
			this.DataSource = (DataSource)Activator.CreateInstance(provider, builder.ConnectionString);
		}
	}
}
