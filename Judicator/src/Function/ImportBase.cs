/*
 * Base of the importers: subclasses add law records to Source, a list created once and never
 * replaced, and may override Remark and ImportSelection, which otherwise give empty text and
 * ImportType.None.
 */
using System.Collections.Generic;
using Judicator.Data;

namespace Judicator.Function
{
    /// <summary>
    /// 导入的基类:导入的法规源放在Source中
    /// </summary>
    public abstract class ImportBase
    {
        List<TabLawlib> _Source = new List<TabLawlib>();

        public List<TabLawlib> Source
        {
            get { return _Source; }
        }

        public virtual string Remark
        {
            get { return string.Empty; }
        }

        public virtual ImportType ImportSelection
        {
            get { return ImportType.None; }
        }
    }
}
