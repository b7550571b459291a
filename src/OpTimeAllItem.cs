/*
 * Combo item for "any time". Activating it hides the time panel. It yields a null condition list
 * and never matches an existing list, so restoring from a condition through IsMatch never selects
 * it.
 */
using DevExpress.XtraEditors;
using Mam.EntityTransfer.Search;
using Mam.EntityTransfer;
using Mam.EntityTransfer.Search.Operators;
using Mam.Entity;

namespace MamClient2.ConditionPart
{
    class OpTimeAllItem : ISearchComboItem
    {
        private string _name;
        private PanelControl _timePanel;

        public OpTimeAllItem(string name, PanelControl timePanel)
        {
            _name = name;
            _timePanel = timePanel;
        }

        public override string ToString()
        {
            // Goes through the explicit interface Name, which returns the same _name.
            return ((ISearchComboItem)this).Name;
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
            _timePanel.Visible = false;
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
