namespace Judicator.Data
{
    /// <summary>
    /// 数据访问工厂
    /// </summary>
    public class DAOFactory
    {
    }
}
