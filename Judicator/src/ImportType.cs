namespace Judicator
{
    /// <summary>
    /// 导入方式
    /// </summary>
    public enum ImportType
    {
        None,
        Chm
    }
}
