/*
 * A condition node holding child conditions, which may be nested sets, joined by one And or Or
 * operator. Children come from the constructors or Add, and ToString renders them in insertion
 * order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MyOrm.Common
{
    [Serializable]
    public sealed class ConditionSet : Condition
    {
        /// <summary>
        /// Defaults to And when the constructor receives no join type.
        /// </summary>
        private ConditionJoinType joinType = ConditionJoinType.And;
        private System.Collections.Generic.List<Condition> subConditions
            = new System.Collections.Generic.List<Condition>();


        public ConditionSet()
        {
        }

        public ConditionSet(ConditionJoinType joinType)
        {
            this.joinType = joinType;
        }

        public ConditionSet(IEnumerable<Condition> subConditions)
        {
            // AddRange throws ArgumentNullException on a null sequence, and null elements are
            // kept.
            this.subConditions.AddRange(subConditions);
        }

        public ConditionSet(ConditionJoinType joinType,IEnumerable<Condition> subConditions)
        {
            this.joinType = joinType;
            this.subConditions.AddRange(subConditions);
        }

        public ConditionJoinType JoinType
        {
            get { return this.joinType; }
            set { this.joinType = value; }
        }

        public void Add(Condition condition)
        {
            this.subConditions.Add(condition);
        }

        /// <summary>
        /// Returns the live list, so callers' edits change this set directly.
        /// </summary>
        public List<Condition> SubConditions
        {
            get { return this.subConditions; }
        }


        /// <summary>
        /// Two children rendering as a=1 and b=2 with Or give "(a=1) Or (b=2)"; an empty set gives
        /// "".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            String join = " " + this.joinType.ToString() + " ";
            foreach (Condition cond in this.subConditions)
            {
                // The separator goes only between items, never before the first.
                if (sb.Length > 0)
                    sb.Append(join);
                sb.Append("(");
                // A null child still prints as "()", so its position stays visible.
                if (cond != null)
                    sb.Append(cond.ToString());
                sb.Append(")");
            }
            return sb.ToString();
        }
    }
}
