namespace Judicator.Data
{
    /// <summary>
    /// 法规总库视图TabLawlibView的行
    /// </summary>
    public class TabLawlibView : TabLawlib
    {
    }
}
