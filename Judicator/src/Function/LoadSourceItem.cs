/*
 * Work item whose Perform has an empty body.
 */
using BlackHen.Threading;
using Slf;
using HtmlHelp;
using Judicator.Data;
namespace Judicator.Function
{
    public class LoadSourceItem:WorkItem
    {
        public override void Perform()
        {
        }
    }
}
