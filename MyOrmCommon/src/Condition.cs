/*
 * Abstract, serializable base type that condition nodes such as ConditionSet derive from.
 */
using System;

namespace MyOrm.Common
{
    [Serializable]
    public abstract class Condition
    {
        protected Condition()
        {

        }
    }
}
