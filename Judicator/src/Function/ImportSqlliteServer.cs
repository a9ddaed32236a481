namespace Judicator.Function
{
    /// <summary>
    /// 从Sqllite服务器导入
    /// </summary>
    public class ImportSqlliteServer:ImportBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ImportSqlliteServer()
            : base()
        {

        }
    }
}
