/*
 * A combo entry that only shows its name. It adds no conditions (null list), and its IsMatch
 * always returns false, so a stored condition is never mapped back onto this item.
 */
using Mam.EntityTransfer.Search;

namespace MamClient2.ConditionPart
{
    class ComboItemAny : ISearchComboItem
    {
        private string _name;

        public ComboItemAny(string name)
        {
            _name = name;
        }

        public override string ToString()
        {
            return _name;
        }

        #region ISearchComboItem Members

        string ISearchComboItem.Name
        {
            get
            {
                return _name;
            }
        }

        void ISearchComboItem.Active()
        {
        }

        ConditionList ISearchComboItem.ConditionList
        {
            get
            {
                return null;
            }
        }

        bool ISearchComboItem.IsMatch(ConditionList condList)
        {
            return false;
        }

        #endregion
    }
}
