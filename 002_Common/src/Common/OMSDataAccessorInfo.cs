/*
 * Carries a database connection string and an XML file path, both fixed at construction and
 * exposed read-only.
 */
namespace Common
{
	public class OMSDataAccessorInfo
	{
		string _xmlFilePath;
		string _connectionString;

		public OMSDataAccessorInfo(string connectionString, string xmlFilePath)
		{
			_connectionString = connectionString;
			_xmlFilePath = xmlFilePath;
		}

		public OMSDataAccessorInfo(string servername, string databaseName, string userId, string password, string xmlFilePath)
		{
			_xmlFilePath = xmlFilePath;
			// Joins the parts into semicolon-separated pairs, e.g. server s and database d give
			// Data Source=s;User ID=…;Password=…;Initial Catalog=d.
			_connectionString = ("Data Source=" + servername + ";User ID=" + userId + ";Password=" + password + ";Initial Catalog=" + databaseName);
		}

		public string ConnectionString
		{
			get
			{
				return _connectionString;
			}
		}

		public string XMLFilePath
		{
			get
			{
				return _xmlFilePath;
			}
		}
	}
}
