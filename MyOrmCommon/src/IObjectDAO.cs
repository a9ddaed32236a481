/*
 * Persistence contract: insert, update, upsert or delete an object, each returning bool.
 */
namespace MyOrm.Common
{
    public interface IObjectDAO
    {
        bool Insert(object o);
        bool Update(object o);
        bool UpdateOrInsert(object o);
        bool Delete(object o);
        /// <summary>
        /// Deletes by key values passed as a params array.
        /// </summary>
        bool DeleteByKeys(params object[] keys);
    }
}
