/*
 * Chooses whether a ConditionSet combines its sub-conditions with And or with Or.
 */
namespace MyOrm.Common
{
    public enum ConditionJoinType
    {
        And,
        Or
    }
}
