/*
 * Three-value tag for expression kinds: Property, Function or Unknown.
 */
namespace MyOrm.Common
{
    public enum ExpressionType
    {
        Property,
        Function,
        Unknown
    }
}
