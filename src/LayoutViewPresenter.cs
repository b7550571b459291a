/*
 * Presenter for the condition layout view. It runs material searches, keeps named preset
 * conditions and moves conditions between the view and backup jobs. For a search, the view
 * validates, and its ConditionGroup is published through BeforeSendSearchCondition. It is then
 * queried against the selected folder, normally or in the recycle bin, and the results are
 * published as GottenMaterials. Presets live in a dictionary inside WorkItem.State rather than in
 * a presenter field. The save and delete command states follow the view's setting name. The file
 * also defines combo items that map a material state or a boolean property to a single equality
 * condition, plus a material-state combo container.
 */
using System;
using System.Collections.Generic;
using MamClient2.Infrastructure.Interface;
using Mam.EntityTransfer.Search;
using DevExpress.XtraEditors;
using MamClient2.ConditionPart.Properties;
using Mam.EntityTransfer.Layout.Windows;
using MamClient2.ConditionPart.Constants;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Mam.EntityTransfer;
using Mam.Entity;
using Microsoft.Practices.CompositeUI;
using Mam.EntityTransfer.ValueType;
using Mam.Server;
using System.Windows.Forms;
using MamClient2.ConditionPart.ConditionContainers;
using MamClient2.Infrastructure.Interface.Constants;
using MamInterface;
using Mam;

namespace MamClient2.ConditionPart
{
    #region ComboItems
    /// <summary>
    /// Combo item for one MaterialState; its name is the display text that EnumValueType gives for
    /// the value.
    /// </summary>
    class ComboItemMaterialState : ISearchComboItem
    {
        MaterialState _state;
        string _name;

        public ComboItemMaterialState(MaterialState state)
        {
            _state = state;
            EnumValueType<MaterialState> type = new EnumValueType<MaterialState>();
            _name = type.ToString(state);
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
                ConditionList ret = new ConditionList();
                // Builds one non-negated condition, State == (int)state, which is the exact shape
                // IsMatch below recognises.
                ret.Add(new Condition("State", false,
                            new Mam.EntityTransfer.Search.Operators.CompareOperatorEqual(),
                            (int)_state));
                return ret;
            }
        }

        bool ISearchComboItem.IsMatch(ConditionList condList)
        {
            // Matches only an AND list holding exactly one condition of the form State == int that
            // equals this state. An extra condition, a Not flag or a non-int value gives false.
            // For example, State == 2 without Not matches the item whose state casts to 2.
            if (condList.IsAnd && condList.Items.Count == 1)
            {
                Condition cond = condList.Items[0];
                return cond.Name == "State"
                    && (!cond.UseNot)
                    && cond.Op is Mam.EntityTransfer.Search.Operators.CompareOperatorEqual
                    && cond.Data is int
                    && (int)cond.Data == (int)_state;
            }
            return false;
        }

        #endregion
    }

    /// <summary>
    /// Combo item for a boolean property: its condition is propName == val, and its display text is
    /// valName.
    /// </summary>
    class ComboItemMaterialBoolProp : ISearchComboItem
    {
        string _propName;
        string _valName;
        bool _val;

        public ComboItemMaterialBoolProp(string propName, string valName, bool val)
        {
            _propName = propName;
            _valName = valName;
            _val = val;
        }

        public override string ToString()
        {
            return _valName;
        }

        #region ISearchComboItem Members

        string ISearchComboItem.Name
        {
            get
            {
                return _valName;
            }
        }

        void ISearchComboItem.Active()
        {
        }

        ConditionList ISearchComboItem.ConditionList
        {
            get
            {
                ConditionList ret = new ConditionList();
                ret.Add(new Condition(_propName, false,
                        new Mam.EntityTransfer.Search.Operators.CompareOperatorEqual(), _val));
                return ret;
            }
        }

        bool ISearchComboItem.IsMatch(ConditionList condList)
        {
            // Same shape test as the state item, but the value must be a boxed bool that equals
            // _val.
            if (condList.IsAnd && condList.Items.Count == 1)
            {
                Condition cond = condList.Items[0];
                return cond.Name == _propName
                    && (!cond.UseNot)
                    && cond.Op is Mam.EntityTransfer.Search.Operators.CompareOperatorEqual
                    && cond.Data is bool
                    && (bool)cond.Data == _val;
            }
            return false;
        }

        #endregion
    }
    #endregion

    #region Containers
    namespace ConditionContainers
    {
        class MatStateConditionContiner : BaseComboConditionContainer
        {
            public MatStateConditionContiner(bool enable, LabelControl label, ComboBoxEdit combo)
                : base(enable, combo)
            {
                // The label's visibility follows the enable flag, and the combo and flag go to the
                // base.
                label.Visible = enable;
            }

            protected override void InitComboItems()
            {
                _combo.Properties.Items.Add(new ComboItemAny(Resources.AllItems));
                // After the "all" entry at index 0, every enum value except Unknown is added in
                // declaration order.
                foreach (MaterialState state in Enum.GetValues(typeof(MaterialState)))
                {
                    if (state != MaterialState.Unknown)
                        _combo.Properties.Items.Add(new ComboItemMaterialState(state));
                }
            }
        }
    }
    #endregion

    public class LayoutViewPresenter : Presenter<ILayoutView>, ITagHolder
    {

        #region Field
        [EventPublication("BeforeSendSearchCondition", PublicationScope.WorkItem)]
        public event EventHandler<MamEventArgs<SearchConditionGroup>> BeforeSendSearchCondition;

        [EventPublication("GottenMaterials", PublicationScope.WorkItem)]
        public event EventHandler<MamEventArgs<ICollection<Material>>> GottenMaterials;

        private IMessageBoxService _msgBoxSvc = null;
        private IPatternLocator _patternLocator;

        private IUserManager _userMgr = null;

        private IClientEntrance _clientEntranceService;

        /// <summary>
        /// Starts at 1 until a FolderSelected event supplies an id; every search queries this
        /// folder.
        /// </summary>
        private int _folderId = 1;

        #endregion

        #region Properties

        [ServiceDependency]
        public IMessageBoxService MsgBoxSvc
        {
            set
            {
                _msgBoxSvc = value;
            }
        }

        [ServiceDependency]
        public IPatternLocator PatternLocator
        {
            get { return _patternLocator; }
            set { _patternLocator = value; }
        }

        public IMamServer ServerProxy
        {
            get
            {
                // Resolved from the work item's services on each access instead of from a cached
                // field.
                return WorkItem.Services.Get<IClientEntrance>().ServerHandle;
            }
        }

        public ICollection<string> FullTextEnableEntityNames
        {
            get
            {
                List<string> ret = new List<string>();
                // Rebuilt from the catalog entity list's names on every call.
                foreach (IEntityDesc desc in ServerProxy.EntityManager.CatalogEntityList)
                {
                    ret.Add(desc.Name);
                }

                return ret;
            }
        }

        public bool EnableMatState
        {
            // Enabled whenever the state key holds any non-null value; the value itself is not
            // read.
            get { return WorkItem.State["EnableMatStateCondition"] != null; }
        }

        [ServiceDependency]
        public IClientEntrance ClientEntrance
        {
            // The setter only caches the user manager from the server handle.
            // ClientEntranceService keeps the entrance itself.
            set
            {
                _userMgr = value.ServerHandle.UserManager;
            }
        }

        public IUserManager UserMgr
        {
            get
            {
                return _userMgr;
            }
        }

        [ServiceDependency]
        public IClientEntrance ClientEntranceService
        {
            get
            {
                return _clientEntranceService;
            }
            set
            {
                _clientEntranceService = value;
            }
        }

        #endregion

        #region Public Methods
        public override void OnViewReady()
        {
            base.OnViewReady();

            SetCommandStatus();
        }

        public void OnCloseView()
        {
            CloseView();
        }

        public IEntitySearchLayout GetEntityDefaultSearchLayout(string entityName)
        {
            return ServerProxy.EntityManager.GetDefaultEntitySearchLayout(entityName);
        }
        #endregion

        private Dictionary<string, SearchConditionGroup> PresetConditions
        {
            get
            {
                // Created lazily under a fixed key, so every access in the same work item sees the
                // same dictionary.
                if (WorkItem.State["PresetConditions-V2"] == null)
                {
                    WorkItem.State["PresetConditions-V2"] = new Dictionary<string, SearchConditionGroup>();
                }
                return WorkItem.State["PresetConditions-V2"] as Dictionary<string, SearchConditionGroup>;
            }
        }

        /// <summary>
        /// 搜索设置的名称
        /// </summary>
        public IEnumerable<string> PresetConditionNames { get { return PresetConditions.Keys; } }

        public void SettingNameChanged()
        {
            SetCommandStatus();
        }

        public void SettingNameSelected(string name)
        {
            if (PresetConditions.ContainsKey(name))
            {
                // Unknown names are ignored and the view keeps its current conditions.
                View.ConditionGroup = PresetConditions[name];
            }
        }

        private void SetCommandStatus()
        {
            // Save is enabled when the setting name is non-empty; Delete is enabled only when a
            // preset with that name exists.
            WorkItem.Commands["SaveSearchSettings"].Status =
                string.IsNullOrEmpty(View.SettingName) ? CommandStatus.Disabled : CommandStatus.Enabled;
            WorkItem.Commands["DelSearchSettings"].Status =
                PresetConditions.ContainsKey(View.SettingName) ? CommandStatus.Enabled : CommandStatus.Disabled;
        }

        private void SaveFullSearchCondition(string name, SearchConditionGroup fullCond)
        {
            // The indexer overwrites an existing preset with the same name instead of throwing.
            PresetConditions[name] = fullCond;
        }

        protected virtual void FireGottenMaterials(MamEventArgs<ICollection<Material>> eventArgs)
        {
            if (GottenMaterials != null)
            {
                try
                {
                    GottenMaterials(this, eventArgs);
                }
                catch (Exception ex)
                {
                    ex.GetHashCode();
                    throw;
                }
            }
        }

        #region Command & Event Handlers

        [EventSubscription("FolderSelected", ThreadOption.UserInterface)]
        public void OnFolderSelected(object sender, MamEventArgs<Mam.Entity.MamFolder> e)
        {
            // Only remembers the folder id for later searches.
            _folderId = e.Data.Id;
        }

        public void SearchMaterialCmd(object sender, EventArgs args)
        {
            string msg;
            // An invalid condition shows the error and returns before the wait cursor is set.
            if (!View.IsConditionValid(out msg))
            {
                _msgBoxSvc.ShowError(msg);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            SearchConditionGroup cond = View.ConditionGroup;

            // Subscribers receive the same group object that is then sent to the server.
            FireBeforeSendSearchCondition(cond);

            ICollection<Material> materials;

            // Recycle mode picks the recycle-bin query. Both queries use _folderId and the
            // subfolder flag.
            if (View.RecycleMode)
            {
                materials = ServerProxy.MaterialManager.GetMaterialListInRecycleBinByConditionGroup(
                    _folderId, View.SearchSubfolder, cond);
            }
            else
            {
                materials = ServerProxy.MaterialManager.GetMaterialListByConditionGroup(
                    _folderId, View.SearchSubfolder, cond);
            }

            FireGottenMaterials(new MamEventArgs<ICollection<Material>>(materials));

            Cursor.Current = Cursors.Default;
        }

        [CommandHandler("SaveSearchSettings")]
        public void SaveSearchSettingsCmd(object sender, EventArgs args)
        {
            string msg;
            if (!View.IsConditionValid(out msg))
            {
                _msgBoxSvc.ShowError(msg);
                return;
            }
            
            Cursor.Current = Cursors.WaitCursor;

            // Saves under the view's current name, tells the view, and then refreshes the commands
            // so Delete becomes enabled for that name.
            SaveFullSearchCondition(View.SettingName, View.ConditionGroup);

            View.SettingSaved(View.SettingName);

            SetCommandStatus();

            Cursor.Current = Cursors.Default;
        }

        [CommandHandler("ClearSearchSettings")]
        public void ClearSearchSettingsCmd(object sender, EventArgs args)
        {
            View.Clear();
        }

        [CommandHandler("DelSearchSettings")]
        public void DelSearchSettingsCmd(object sender, EventArgs args)
        {
            string settingName = View.SettingName;
            // Removing a name that is not stored does nothing and does not throw.
            PresetConditions.Remove(settingName);

            View.RemoveSetting(settingName);

            SetCommandStatus();
        }

        [EventSubscription("FillBackupJob", ThreadOption.UserInterface)]
        public void OnFillBackupJob(object sender, MamEventArgs<MamBackupJob> eventArgs)
        {
            MamBackupJob job = eventArgs.Data;
            if (job == null)
                return;

            // IsSetting means the job is loaded into the view; otherwise the view is written into
            // the job. A job with FolderId 0 leaves the view untouched.
            if (eventArgs.IsSetting)
            {
                if (job.FolderId == 0)
                    return;

                View.SearchSubfolder = job.IncludeSubFolder;

                // A job with no condition clears the view instead of assigning null.
                if (job.SearchCond == null)
                {
                    View.Clear();
                }
                else
                {
                    View.ConditionGroup = job.SearchCond;
                }
                
            }
            else
            {
                string msg;
                if (!View.IsConditionValid(out msg))
                {
                    _msgBoxSvc.ShowError(msg);
                    // On an invalid condition, the event args carry null instead of the job.
                    eventArgs.Data = null;
                    return;
                }

                job.SearchCond = View.ConditionGroup;
                job.IncludeSubFolder = View.SearchSubfolder;
            }
        }

        [EventSubscription("ReloadAllUserAndRoles", ThreadOption.UserInterface)]
        public void OnReloadAllUserAndRoles(object sender, EventArgs eventArgs)
        {
            // Passes the reload on to the view whenever this event arrives.
            View.Reload();
        }
        #endregion

        #region ITagHolder

        public string StringTag
        {
            get { return View.StringTag; }
        }

        #endregion

        protected virtual void FireBeforeSendSearchCondition(SearchConditionGroup cond)
        {
            // Raised only when there is at least one subscriber.
            if (BeforeSendSearchCondition != null)
            {
                BeforeSendSearchCondition(this, new MamEventArgs<SearchConditionGroup>(cond));
            }
        }

    }
}
