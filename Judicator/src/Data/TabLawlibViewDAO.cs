using MyOrm;

namespace Judicator.Data
{
    /// <summary>
    /// 法规总库视图的数据访问
    /// </summary>
    public class TabLawlibViewDAO : ObjectDAO<TabLawlibView>
    {
    }
}
