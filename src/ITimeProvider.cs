/*
 * Supplies a DateTime through a property, so callers get the time indirectly.
 */
using System;

namespace MamClient2.ConditionPart
{
    interface ITimeProvider
    {
        DateTime DateTime { get; }
    }
}
