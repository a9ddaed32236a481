namespace Judicator.Function
{
    /// <summary>
    /// 从Sqlserver导入
    /// </summary>
    public class ImportSqlserver:ImportBase
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public ImportSqlserver()
            : base()
        {

        }
    }
}
