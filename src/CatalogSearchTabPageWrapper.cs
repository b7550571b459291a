/*
 * Puts an entity search panel for one catalog entity on a tab page and keeps the wrapper in the
 * page's Tag. Callers read the wrapper from there to check the panel's input and to get its search
 * condition, whose key is always set to MatId.
 */
using DevExpress.XtraTab;
using Mam;
using Mam.EntityTransfer;
using Mam.EntityTransfer.Desc;
using Mam.EntityTransfer.Layout.Windows;
using Mam.EntityTransfer.Search;

namespace MamClient2.ConditionPart
{
    class CatalogSearchTabPageWrapper
    {
        private IEntitySearchPanel _searchPanel;

        /// <summary>
        /// Builds the entity description from its name and draws the panel's fields onto the given
        /// tab page.
        /// </summary>
        private CatalogSearchTabPageWrapper(string entityName, IEntitySearchLayout layout, XtraTabPage tabPage)
        {
            IEntityDesc desc = Singleton<EntityDescFactory>.Instance.Create(entityName);
            _searchPanel = new WinEntitySearchPanel(tabPage);
            _searchPanel.Draw(desc, layout);
        }

        public static void Attach(string entityName, IEntitySearchLayout layout, int level, XtraTabPage tabPage)
        {
            // The title is the 1-based level plus the text after the last dot, so level 0 with
            // "Mam.Entity.VSNetCatalog" gives "1. VSNetCatalog". A name without a dot gives -1 + 1
            // = 0 and keeps the whole name.
            tabPage.Text = string.Format("{0}. {1}", level + 1, entityName.Substring(entityName.LastIndexOf('.') + 1));
            tabPage.Tag = new CatalogSearchTabPageWrapper(entityName, layout, tabPage);
        }

        public bool IsConditionValid(out string msg)
        {
            return _searchPanel.IsConditionValid(out msg);
        }

        public EntitySearchCondition Condition
        {
            get
            {
                EntitySearchCondition cond = _searchPanel.SearchCondition;
                // Sets the key to MatId on each read, which is the key ConditionGroupUtility
                // matches on.
                cond.PrimaryKey = "MatId";
                return cond;
            }
        }
    }
}
