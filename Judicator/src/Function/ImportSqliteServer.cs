namespace Judicator.Function
{
    /// <summary>
    /// 从Sqlite服务器导入
    /// </summary>
    public class ImportSqliteServer:ImportBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ImportSqliteServer()
            : base()
        {

        }
    }
}
