/*
 * Contract for a UI part that writes its controls into a SearchConditionGroup through FillIn and
 * restores them through BuiltBy.
 */
using Mam.EntityTransfer.Search;

namespace MamClient2.ConditionPart
{
    public interface ISearchConditionContainer
    {
        bool IsDefault { get; }
        bool IsConditionValid(out string msg);
        void Clear();
        void FillIn(SearchConditionGroup group);
        void BuiltBy(SearchConditionGroup group);
        void Reload();
    }
}
