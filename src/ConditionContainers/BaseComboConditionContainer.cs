/*
 * A base for condition containers backed by one combo box, whose index 0 is the default choice.
 * Subclasses fill the items. Only an enabled combo writes its selection into the group's primary
 * condition. Reading a group back picks the matching item, or falls back to index 0.
 */
using DevExpress.XtraEditors;
using Mam.EntityTransfer.Search;

namespace MamClient2.ConditionPart.ConditionContainers
{
    abstract class BaseComboConditionContainer : ISearchConditionContainer
    {
        protected ComboBoxEdit _combo;
        private bool _enable;

        /// <summary>
        /// InitComboItems runs from this base constructor before a subclass constructor body runs,
        /// so an override can only rely on _combo and not on fields that the subclass sets in its
        /// own constructor.
        /// </summary>
        protected BaseComboConditionContainer(bool enable, ComboBoxEdit combo)
        {
            _enable = enable;
            _combo = combo;
            _combo.Visible = enable;

            InitComboItems();
            // The subclass must add at least one item; on an empty combo, setting index 0 throws
            // ArgumentOutOfRangeException.
            _combo.SelectedIndex = 0;
        }

        protected abstract void InitComboItems();

        #region ISearchConditionContainer Members

        bool ISearchConditionContainer.IsDefault
        {
            get { return _combo.SelectedIndex == 0; }
        }

        bool ISearchConditionContainer.IsConditionValid(out string msg)
        {
            msg = string.Empty;
            return true;
        }

        void ISearchConditionContainer.Clear()
        {
            _combo.SelectedIndex = 0;
        }

        void ISearchConditionContainer.FillIn(SearchConditionGroup group)
        {
            // A disabled combo is hidden and adds nothing, so it never narrows the search.
            if (_enable)
            {
                ComboUtility.AddComboItemCondition(group.PrimaryCondition, _combo);
            }
        }

        void ISearchConditionContainer.BuiltBy(SearchConditionGroup group)
        {
            // No item matched the stored condition, so the combo goes back to the default rather
            // than keeping the previous choice.
            if (ComboUtility.PickComboItemFromCondition(group.PrimaryCondition, _combo) == null)
            {
                _combo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Nothing to reload: the items are fixed once InitComboItems has run.
        /// </summary>
        void ISearchConditionContainer.Reload()
        {
        }

        #endregion
    }
}
