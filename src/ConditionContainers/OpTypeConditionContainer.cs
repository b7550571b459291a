/*
 * Fills a combo box with an "any operation" item and five operation-type items, and maps the
 * chosen item into a search group. The condition goes into the entity condition keyed by LogItem's
 * full type name and "MatId". ComboUtility does the selecting, writing and matching; the container
 * only picks the condition and falls back to the default item by name.
 */
using System;
using DevExpress.XtraEditors;
using Mam.EntityTransfer.Search;
using MamClient2.ConditionPart.Properties;
using Mam.EntityTransfer;
using Mam.Entity;
using Mam;

namespace MamClient2.ConditionPart.ConditionContainers
{
    class OpTypeConditionContainer : ISearchConditionContainer
    {
        private ComboBoxEdit _combo;
        private string _defaultName;

        public OpTypeConditionContainer(ComboBoxEdit combo, string defaultName)
        {
            _combo = combo;
            _defaultName = defaultName;

            // The "any" entry sits at index 0, which IsDefault relies on when no default name was
            // given.
            _combo.Properties.Items.Add(new ComboItemAny(Resources.AnyOperation));
            _combo.Properties.Items.Add(new OpTypeItem(Resources.Import, MaterialManagerOp.Import));
            _combo.Properties.Items.Add(new OpTypeItem(Resources.Upload, FileStoreOp.UploadMaterial));
            _combo.Properties.Items.Add(new OpTypeItem(Resources.Catalog, CatalogManagerOp.Catalog));
            _combo.Properties.Items.Add(new OpTypeItem(Resources.AuditMedia, AuditManagerOp.MediaInterpret));
            _combo.Properties.Items.Add(new OpTypeItem(Resources.AuditCatalog, AuditManagerOp.CatalogInterpret));

            ComboUtility.SelectComboItem(_combo, defaultName);
        }

        #region ISearchConditionContainer Members

        bool ISearchConditionContainer.IsConditionValid(out string msg)
        {
            msg = "";
            return true;
        }

        bool ISearchConditionContainer.IsDefault
        {
            get
            {
                // With a default name set, the check is a prefix match on the selected item's
                // text, so any item whose name starts with that text also counts as default.
                if (_defaultName == null)
                    return _combo.SelectedIndex == 0;
                else
                    return _combo.SelectedItem.ToString().StartsWith(_defaultName);
            }
        }

        void ISearchConditionContainer.Clear()
        {
            ComboUtility.SelectComboItem(_combo, _defaultName);
        }

        void ISearchConditionContainer.FillIn(SearchConditionGroup group)
        {
            // PickOrAdd creates the LogItem/MatId condition when the group has none, so FillIn
            // always has a condition to write into.
            EntitySearchCondition cond = ConditionGroupUtility.PickOrAddEntityCondition(group,
                typeof(LogItem).FullName, "MatId");
            ComboUtility.AddComboItemCondition(cond, _combo);
        }

        void ISearchConditionContainer.BuiltBy(SearchConditionGroup group)
        {
            EntitySearchCondition cond = ConditionGroupUtility.PickEntityCondition(group, typeof(LogItem).FullName,
                "MatId");

            // Falls back to the default item when the group has no such condition or when no combo
            // item matches it.
            if (cond == null || ComboUtility.PickComboItemFromCondition(cond, _combo) == null)
            {
                ComboUtility.SelectComboItem(_combo, _defaultName);
            }
        }

        /// <summary>
        /// There is nothing to reload, because the items are fixed in the constructor.
        /// </summary>
        void ISearchConditionContainer.Reload()
        {
        }

        #endregion
    }
}
