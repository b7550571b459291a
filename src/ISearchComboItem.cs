/*
 * A named search choice that supplies a ConditionList and tests whether a given list matches it.
 */
using Mam.EntityTransfer.Search;

namespace MamClient2.ConditionPart
{
    interface ISearchComboItem
    {
        string Name { get; }
        void Active();
        ConditionList ConditionList { get; }
        bool IsMatch(ConditionList condList);
    }
}
