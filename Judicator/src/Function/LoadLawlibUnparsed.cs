using System.Collections.Generic;
using Judicator.Data;
using MyOrm.Common;

namespace Judicator.Function
{
    /// <summary>
    /// 从总库读取
    /// </summary>
    public class LoadLawlibUnparsed
    {
        public List<TabLawlibView> All()
        {
            // The default connection is opened and closed around a single search, also when Search
            // throws.
            MyOrm.Configuration.DefaultConnection.Open();
            List<TabLawlibView> laws;
            DAOFactory _daoFactory = new DAOFactory();
            TabLawlibViewDAO tlDao = new TabLawlibViewDAO();
            // Selects only entries whose Department_ID is null, meaning ones not yet assigned to a
            // department.
            SimpleCondition con = new SimpleCondition("Department_ID",null);
            try {
                laws = tlDao.Search(con);
            } finally {
                MyOrm.Configuration.DefaultConnection.Close();
            }
            return laws;
        }
    }
}
