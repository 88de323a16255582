// Stand-in for the host's Oracle data provider (OracleDS.dll). No Oracle server can run here, so
// the database named by "Data Source" is opened on the local PostgreSQL server through Npgsql.
using System.Data;
using System.Data.Common;
using Npgsql;

namespace OracleDS
{
	public class OracleProvider : Kernel.Data.DataSource
	{
		private NpgsqlConnection connection;

		public OracleProvider(string connectionString) : base(connectionString)
		{
		}

		/// <summary>
		/// Setting true opens the connection, and a failure throws; false closes it.
		/// </summary>
		public override bool Connected
		{
			get
			{
				return this.connection != null && this.connection.State == ConnectionState.Open;
			}
			set
			{
				if (value == this.Connected)
				{
					return;
				}
				if (!value)
				{
					this.connection.Dispose();
					this.connection = null;
					return;
				}
				DbConnectionStringBuilder given = new DbConnectionStringBuilder();
				given.ConnectionString = this.ConnectionString;
				NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder();
				builder.Host = "localhost";
				builder.Database = (string)given["Data Source"];
				builder.Username = (string)given["User ID"];
				builder.Password = (string)given["Password"];
				NpgsqlConnection opening = new NpgsqlConnection(builder.ConnectionString);
				try
				{
					opening.Open();
				}
				catch
				{
					opening.Dispose();
					throw;
				}
				this.connection = opening;
			}
		}
	}
}
