/*
 * A leaf of a condition tree, whose fields are set only by the constructor; ObjectDAO's ToSql
 * turns it into one comparison. The two-argument constructor means equality, and ToString joins
 * name, operator and value with spaces, giving Name StartsWith Alpha as the tests expect.
 */
using System;

namespace MyOrm.Common
{
    /// <summary>
    /// 简单条件:属性名、操作符和值
    /// </summary>
    [Serializable]
    public sealed class SimpleCondition : Condition
    {
        private string propertyName;
        private ConditionOperator op;
        private object value;

        public SimpleCondition(string propertyName, object value)
            : this(propertyName, ConditionOperator.Equals, value)
        {
        }

        public SimpleCondition(string propertyName, ConditionOperator op, object value)
        {
            this.propertyName = propertyName;
            this.op = op;
            this.value = value;
        }

        public string PropertyName
        {
            get { return this.propertyName; }
        }

        public ConditionOperator Operator
        {
            get { return this.op; }
        }

        public object Value
        {
            get { return this.value; }
        }

        public override string ToString()
        {
            return this.propertyName + " " + this.op + " " + this.value;
        }
    }
}
