/*
 * A row of table TabLawlib; ObjectDAO maps each property to the column of its name, and null IDs
 * become NULL.
 */
namespace Judicator.Data
{
    /// <summary>
    /// 法规总库记录(表TabLawlib)
    /// </summary>
    public class TabLawlib
    {
        public int? ID { get; set; }
        public string Name { get; set; }
        public string LawSource { get; set; }
        public int SourceType { get; set; }
        public int? Department_ID { get; set; }
    }
}
