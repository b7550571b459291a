/*
 * Wraps a search panel drawn for the Material entity so it can serve as one search condition
 * container. The constructor builds the Material description, creates the panel on the given
 * control, hooks two callbacks, and then draws the panel with the server's default search layout
 * for that entity. The container members move the panel's condition to and from the group's
 * PrimaryCondition. The callbacks reshape the State and PatternId value lists: each gets an "all
 * items" entry, the Unknown state is dropped, and pattern ids are filled from the presenter's
 * pattern locator and shown as pattern names.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Mam;
using Mam.EntityTransfer.Desc;
using Mam.EntityTransfer.Layout.Windows;
using Mam.EntityTransfer;
using DevExpress.XtraEditors;
using Mam.EntityTransfer.Search;
using Mam.Entity;
using MamClient2.ConditionPart.Properties;

namespace MamClient2.ConditionPart.ConditionContainers
{
    /// <summary>
    /// 对 素材的全部属性 容器的包装
    /// </summary>
    class MatPanelConditionContiner : ISearchConditionContainer
    {
        private LayoutViewPresenter _presenter;
        private IEntitySearchPanel _searchPanel;

        public MatPanelConditionContiner(LayoutViewPresenter presenter,
            Control panel)
        {
            _presenter = presenter;

            IEntityDesc matDesc = Singleton<EntityDescFactory>.Instance.Create(typeof(Material));

            _searchPanel = new WinEntitySearchPanel(panel);

            // Both handlers are wired before Draw is called, so they are already attached whenever
            // the panel raises these events.
            _searchPanel.ColumnDataCollectionReadyEvent += new ColumnDataCollectionReady(_searchPanel_ColumnDataCollectionReadyEvent);
            _searchPanel.ColumnDataStringTranslateEvent += new ColumnDataStringTranslate(_searchPanel_ColumnDataStringTranslateEvent);

            IEntitySearchLayout layout = _presenter.GetEntityDefaultSearchLayout(matDesc.Name);

            _searchPanel.Draw(matDesc, layout);
        }

        #region ISearchConditionContainer Members

        public bool IsConditionValid(out string msg)
        {
            return _searchPanel.IsConditionValid(out msg);
        }

        /// <summary>
        /// True only when the panel's condition is valid and empty; an invalid condition never
        /// counts as default.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                string s;
                bool ret = _searchPanel.IsConditionValid(out s);
                if (!ret)
                    return false;
                return _searchPanel.SearchCondition.IsEmpty;
            }
        }

        public void Clear()
        {
            // Clearing sets the panel's condition to null rather than to an empty condition
            // object.
            _searchPanel.SearchCondition = null;
        }

        public void FillIn(SearchConditionGroup group)
        {
            // Overwrites the group's PrimaryCondition and leaves its sub-conditions untouched.
            group.PrimaryCondition = _searchPanel.SearchCondition;
        }

        public void BuiltBy(SearchConditionGroup group)
        {
            _searchPanel.SearchCondition = group.PrimaryCondition;
        }

        public void Reload()
        {
            _searchPanel.Reload();
        }

        #endregion

        /// <summary>
        /// Gives the display text for a PatternId value by looking the id up in the pattern
        /// locator. An unknown id shows the UnknownPattern resource, and any other widget gets
        /// null. The cast requires the data to be a boxed int.
        /// </summary>
        private string _searchPanel_ColumnDataStringTranslateEvent(IWidget widget, object data)
        {
            if (widget.Desc.Name == "PatternId")
            {
                MamPattern pattern = _presenter.PatternLocator.GetPattern((int)data);
                if (pattern == null)
                    return Resources.UnknownPattern;
                else
                    return pattern.Name;
            }

            return null;
        }

        private void _searchPanel_ColumnDataCollectionReadyEvent(IWidget widget, List<object> dataList)
        {
            if (widget.Desc.Name == "State")
            {
                // The "all" entry goes in at index 0. Remove does nothing if MaterialState.Unknown
                // is not in the list.
                dataList.Insert(0, new SlotValue(Resources.AllItems));
                dataList.Remove(MaterialState.Unknown);
            }

            if (widget.Desc.Name == "PatternId")
            {
                // The incoming list is replaced outright: first an "all" entry, then each pattern
                // id, which the translate handler above turns into names. For example, patterns
                // with ids 3 and 7 give [All, 3, 7].
                dataList.Clear();
                dataList.Add(new SlotValue(Resources.AllItems));
                foreach (MamPattern pattern in _presenter.PatternLocator.Patterns)
                {
                    dataList.Add(pattern.Id);
                }
            }
        }



    }
}
