/*
 * Turns the pattern chosen in a combo into catalog search tabs, one for each level for which the
 * pattern names an entity, and gathers their conditions into a search group. Changing the
 * selection rebuilds these tabs and keeps the first tab page. Validation and FillIn walk every tab
 * page, read a CatalogSearchTabPageWrapper from its Tag, and skip pages whose Tag is null. BuiltBy
 * and Reload do nothing, so a stored group is not restored into these tabs.
 */
using System;
using Mam.EntityTransfer;
using Mam.EntityTransfer.Layout.Windows;
using Mam.EntityTransfer.Search;
using Mam.EntityTransfer.ValueType;
using Mam.Entity;
using MamClient2.ConditionPart.Properties;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;

namespace MamClient2.ConditionPart.ConditionContainers
{
    class PatternConditionContainer : ISearchConditionContainer
    {
        private LayoutViewPresenter _presenter;
        private ComboBoxEdit _patternCombo;
        private XtraTabControl _tabCtrl;

        public PatternConditionContainer(LayoutViewPresenter presenter,
            ComboBoxEdit patternCombo, XtraTabControl tabCtrl)
        {
            _presenter = presenter;
            _patternCombo = patternCombo;
            _tabCtrl = tabCtrl;

            // Tabs are built only when the selection changes; the constructor itself adds none.
            _patternCombo.SelectedIndexChanged += new EventHandler(patternCombo_SelectedIndexChanged);
        }

        private void patternCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitCatalogSearchPanels();
        }

        /// <summary>
        /// Compares pattern names with the selected item's text and returns null when none is
        /// equal.
        /// </summary>
        private MamPattern GetCurrentPattern()
        {
            foreach (MamPattern pattern in _presenter.PatternLocator.Patterns)
            {
                if (pattern.Name == _patternCombo.SelectedItem.ToString())
                    return pattern;
            }

            return null;
        }

        private void InitCatalogSearchPanels()
        {
            MamPattern pattern = GetCurrentPattern();

            // Removes every page from index 1 onward. This runs before the null check, so a
            // selection that is not a pattern still clears the old catalog tabs.
            while (_tabCtrl.TabPages.Count > 1)
            {
                _tabCtrl.TabPages.RemoveAt(1);
            }

            if (pattern == null)
                return;

            // Covers levels 0 to 3 inclusive and skips any level with no entity name. For example,
            // a pattern that names entities only at levels 0 and 2 yields two new tabs after the
            // first one.
            for (int level = 0; level <= 3; level++)
            {
                string entityName = pattern.GetEntityNameOfLevel(level);
                if (string.IsNullOrEmpty(entityName))
                    continue;

                XtraTabPage tabPage = new XtraTabPage();

                IEntitySearchLayout layout = _presenter.ServerProxy.EntityManager.GetDefaultEntitySearchLayout(entityName);

                // The other members expect each added page's Tag to hold a
                // CatalogSearchTabPageWrapper.
                CatalogSearchTabPageWrapper.Attach(entityName, layout, level, tabPage);
                _tabCtrl.TabPages.Add(tabPage);
            }
        }

        #region ISearchConditionContainer Members

        bool ISearchConditionContainer.IsDefault
        {
            get
            {
                // Index 0 is treated as the default selection.
                return _patternCombo.SelectedIndex == 0;
            }
        }

        bool ISearchConditionContainer.IsConditionValid(out string msg)
        {
            // Stops at the first invalid tab and returns that tab's message.
            foreach (XtraTabPage tabPage in _tabCtrl.TabPages)
            {
                // A direct cast, so a non-null Tag of another type would throw.
                CatalogSearchTabPageWrapper wrapper = (CatalogSearchTabPageWrapper)tabPage.Tag;
                if (wrapper != null && !wrapper.IsConditionValid(out msg))
                    return false;
            }

            msg = string.Empty;
            return true;
        }

        void ISearchConditionContainer.Clear()
        {
            // Changing the index raises SelectedIndexChanged, which rebuilds the tabs for the new
            // selection.
            _patternCombo.SelectedIndex = 0;
        }

        void ISearchConditionContainer.FillIn(SearchConditionGroup group)
        {
            MamPattern pattern = GetCurrentPattern();
            // When no pattern matches the selection, the group is left unchanged.
            if (pattern != null)
            {
                foreach (XtraTabPage tabPage in _tabCtrl.TabPages)
                {
                    CatalogSearchTabPageWrapper wrapper = (CatalogSearchTabPageWrapper)tabPage.Tag;
                    if (wrapper != null)
                    {
                        // Each tab's condition is wrapped in its own EntitySearchConditionList and
                        // added as a separate sub-condition.
                        group.AddSubCondition(new EntitySearchConditionList(wrapper.Condition));
                    }
                }

            }
        }

        void ISearchConditionContainer.BuiltBy(SearchConditionGroup group)
        {
        }

        void ISearchConditionContainer.Reload()
        {
        }

        #endregion
    }
}
