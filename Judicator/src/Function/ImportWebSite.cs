namespace Judicator.Function
{
    /// <summary>
    /// 从WebSite导入
    /// </summary>
    public class ImportWebSite:ImportBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ImportWebSite()
            : base()
        {
        }
    }
}
