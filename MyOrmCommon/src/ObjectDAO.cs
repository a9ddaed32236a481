/*
 * Each call builds one SQL command on the shared connection, binds its values through AddParameter
 * and executes it at once. Reflection data is read once per T into static fields, and Search
 * builds its WHERE clause by walking a Condition tree in ToSql.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using MyOrm.Common;

namespace MyOrm
{
    /// <summary>
    /// 对象的数据访问:表或视图名为类名,列为公共属性,主键为ID;在调用者打开的默认连接上执行,值均作参数
    /// </summary>
    public class ObjectDAO<T> : IObjectDAO where T : new()
    {
        private static readonly string table = typeof(T).Name;
        private static readonly PropertyInfo[] properties = typeof(T).GetProperties();
        private static readonly PropertyInfo key = typeof(T).GetProperty("ID");
        // 按ConditionOperator的基本操作符(Equals至Contains)排列
        private static readonly string[] comparisons = { " = ", " > ", " < ", " LIKE ", " LIKE ", " LIKE " };
        /// <summary>
        /// Wildcards go into the bound value, not the SQL text: StartsWith Alpha binds Alpha%,
        /// EndsWith rule binds %rule, Contains law binds %law%; a null pattern binds the value as
        /// is.
        /// </summary>
        private static readonly string[] patterns = { null, null, null, "{0}%", "%{0}", "%{0}%" };

        public List<T> Search(Condition condition)
        {
            DbCommand command = CreateCommand();
            command.CommandText = "SELECT * FROM " + table;
            if (condition != null)
                command.CommandText += " WHERE " + ToSql(command, condition);
            List<T> list = new List<T>();
            using (DbDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    T o = new T();
                    foreach (PropertyInfo property in properties)
                    {
                        object value = reader[property.Name];
                        Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                        // Nullable properties convert to their underlying type, because
                        // Convert.ChangeType cannot target Nullable; an Int64 value 2 read for
                        // Department_ID thus becomes the int 2 before it is set.
                        property.SetValue(o, value is DBNull ? null : Convert.ChangeType(value, type), null);
                    }
                    list.Add(o);
                }
            }
            return list;
        }

        public bool Insert(object o)
        {
            DbCommand command = CreateCommand();
            // ID is written like any column; a null ID is bound as NULL, which leaves the
            // numbering of the new row to the database.
            command.CommandText = "INSERT INTO " + table + " (" + string.Join(", ", properties.Select(p => p.Name))
                + ") VALUES (" + string.Join(", ", properties.Select(p => AddParameter(command, p.GetValue(o, null)))) + ")";
            return command.ExecuteNonQuery() > 0;
        }

        public bool Update(object o)
        {
            DbCommand command = CreateCommand();
            // Every non-key column is written, so a property left null clears its column; for
            // TabLawlib the four columns bind @p0 to @p3 and the key @p4.
            command.CommandText = "UPDATE " + table + " SET " + string.Join(", ", properties.Where(p => p != key)
                .Select(p => p.Name + " = " + AddParameter(command, p.GetValue(o, null))))
                + " WHERE ID = " + AddParameter(command, key.GetValue(o, null));
            return command.ExecuteNonQuery() > 0;
        }

        public bool UpdateOrInsert(object o)
        {
            return Update(o) || Insert(o);
        }

        public bool Delete(object o)
        {
            return DeleteByKeys(key.GetValue(o, null));
        }

        public bool DeleteByKeys(params object[] keys)
        {
            DbCommand command = CreateCommand();
            command.CommandText = "DELETE FROM " + table + " WHERE ID = " + AddParameter(command, keys[0]);
            return command.ExecuteNonQuery() > 0;
        }

        private static DbCommand CreateCommand()
        {
            return Configuration.DefaultConnection.CreateCommand();
        }

        private static string AddParameter(DbCommand command, object value)
        {
            DbParameter parameter = command.CreateParameter();
            // The name follows the current parameter count, so successive calls on one command get
            // @p0, @p1 and so on, never repeating.
            parameter.ParameterName = "@p" + command.Parameters.Count;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
            return parameter.ParameterName;
        }

        private static string ToSql(DbCommand command, Condition condition)
        {
            ConditionSet set = condition as ConditionSet;
            if (set != null)
                return "(" + string.Join(" " + set.JoinType + " ", set.SubConditions.Select(c => ToSql(command, c))) + ")";
            SimpleCondition simple = (SimpleCondition)condition;
            // Masking with Positive drops the Not flag and leaves the base operator's array index;
            // Not then wraps the result, so NotSmallerThan 2 gives NOT (Department_ID < @p0).
            int op = (int)(simple.Operator & ConditionOperator.Positive);
            string sql;
            // An equality with a null value becomes IS NULL, because = NULL matches no row.
            if (op == (int)ConditionOperator.Equals && simple.Value == null)
                sql = simple.PropertyName + " IS NULL";
            else
                sql = simple.PropertyName + comparisons[op] + AddParameter(command,
                    patterns[op] == null ? simple.Value : string.Format(patterns[op], simple.Value));
            return (simple.Operator & ConditionOperator.Not) != 0 ? "NOT (" + sql + ")" : sql;
        }
    }
}
