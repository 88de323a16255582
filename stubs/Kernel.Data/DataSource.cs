// Stand-in for the host program's data source base class (Kernel.Data): a provider made by
// DataManager.SetDataSource from the connection string it was given.
namespace Kernel.Data
{
	public abstract class DataSource
	{
		protected DataSource(string connectionString)
		{
			this.ConnectionString = connectionString;
		}

		public string ConnectionString { get; private set; }

		public abstract bool Connected { get; set; }
	}
}
