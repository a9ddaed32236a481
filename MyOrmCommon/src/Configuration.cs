/*
 * Creates, once when the class is first used, the single connection every DAO shares, from the
 * named config entry's provider and string; a missing entry fails that initialization, which then
 * surfaces as TypeInitializationException.
 */
using System.Configuration;
using System.Data.Common;

namespace MyOrm
{
    /// <summary>
    /// ORM配置:默认连接由配置文件的连接串DefaultConnection及其提供程序建立,由调用者打开和关闭
    /// </summary>
    public static class Configuration
    {
        public static readonly DbConnection DefaultConnection = CreateConnection("DefaultConnection");

        private static DbConnection CreateConnection(string name)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            return connection;
        }
    }
}
