/*
 * Comparison operators where the low 15 bits pick the base comparison and the remaining bits flag
 * negation.
 */
namespace MyOrm.Common
{
    public enum ConditionOperator
    {
        /// <summary>
        /// All 15 low bits set (32767), so masking with it strips the Not flag.
        /// </summary>
        Positive = (1 << 15) - 1,

        Equals = 0,
        LargerThan = 1,
        SmallerThan = 2,
        StartsWith = 3,
        EndsWith = 4,
        Contains = 5,

        /// <summary>
        /// Every bit outside Positive; for example NotLargerThan is Not|1 and masks back to
        /// LargerThan (1).
        /// </summary>
        Not = ~Positive,
        NotEquals = Not | Equals,
        NotLargerThan = Not | LargerThan,
        NotSmallerThan = Not | SmallerThan,
        NotStartsWith = Not | StartsWith,
        NotEndsWith = Not | EndsWith,
        NotContains = Not | Contains
    }

}
