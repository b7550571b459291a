/*
 * The search-condition form. When the presenter is injected, it builds a fixed array of condition
 * containers. Reading ConditionGroup lets each container in turn fill a new group; setting it
 * clears every container and then rebuilds each one from the group. Validation, clearing and
 * reloading also go through the array in the same order. The buttons and the saved-setting combo
 * forward to the presenter and to the WorkItem's commands.
 */
using System;
using System.Windows.Forms;
using Mam.Entity;
using Mam.EntityTransfer.Search;
using MamClient2.ConditionPart.ConditionContainers;
using MamClient2.ConditionPart.Properties;
using Microsoft.Practices.CompositeUI;

namespace MamClient2.ConditionPart
{
    public partial class LayoutView : UserControl, ILayoutView
    {
        private LayoutViewPresenter _presenter;
        /// <summary>
        /// Created only in InitContainers, so any member that loops over it before the presenter is
        /// set would throw NullReferenceException.
        /// </summary>
        private ISearchConditionContainer[] _containers;

        public LayoutView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// WorkItem.AddNew sets this right after the constructor, so InitializeComponent has
        /// already created the controls that InitContainers uses.
        /// </summary>
        [CreateNew]
        public LayoutViewPresenter Presenter
        {
            get
            {
                return _presenter;
            }
            set
            {
                _presenter = value;
                // The view is handed to the presenter before the containers are built, because
                // those containers receive the presenter.
                _presenter.View = this;
                InitContainers();
            }
        }

        public bool RecycleMode { get; set; }

        public string StringTag { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // OnViewReady runs only when the control is first loaded, after InitContainers.
            _presenter.OnViewReady();
        }

        private void InitContainers()
        {
            // The all-items entry takes index 0, so the name of Patterns[i] sits at index i + 1.
            comboPattern.Properties.Items.Add(Resources.AllItems);
            foreach (MamPattern pattern in _presenter.PatternLocator.Patterns)
            {
                comboPattern.Properties.Items.Add(pattern.Name);
            }

            // The order of this array is the order of FillIn, BuiltBy and validation, so the first
            // invalid container's message is the one reported.
            _containers = new ISearchConditionContainer[]
            {
                new MatPanelConditionContiner(_presenter, tabPageMaterial),
                new FullTextConditionContainer(mruFullText, comboPinyin, _presenter.FullTextEnableEntityNames),
                new MatAttachmentConditionContainer(checkAttachment, textAttachment),
                new OpTypeConditionContainer(comboOpType, null),
                new MatStateConditionContiner(_presenter.EnableMatState, labelState, comboState),
                new PatternConditionContainer(_presenter, comboPattern, tabControl),
                new VSNetCatalogConditionContainer(checkVSNet, textVSNetContent, comboVSNetItem)
            };
            // Resets every container to its default right after construction.
            Clear();

            foreach (string name in _presenter.PresetConditionNames)
            {
                comboSettingName.Properties.Items.Add(name);
            }
            // The event arguments are ignored; the presenter gets the combo's current text.
            comboSettingName.SelectedIndexChanged += delegate { _presenter.SettingNameSelected(comboSettingName.Text); };
            comboSettingName.TextChanged += delegate { _presenter.SettingNameChanged(); };

            // Search calls the presenter directly. Save, Delete and Clear go through named
            // commands, so those buttons are enabled or disabled with the command status.
            btnSearch.Click += _presenter.SearchMaterialCmd;
            _presenter.WorkItem.Commands["SaveSearchSettings"].AddInvoker(btnSave);
            _presenter.WorkItem.Commands["DelSearchSettings"].AddInvoker(btnDelete);
            _presenter.WorkItem.Commands["ClearSearchSettings"].AddInvoker(btnClear);
        }

        #region ILayoutView Members

        public bool SearchSubfolder
        {
            get { return checkSubfolder.Checked; }
            set { checkSubfolder.Checked = value; }
        }

        public SearchConditionGroup ConditionGroup
        {
            get
            {
                // Each read builds a new group, so changing the returned group does not change the
                // form.
                SearchConditionGroup group = new SearchConditionGroup();
                foreach (ISearchConditionContainer container in _containers)
                {
                    container.FillIn(group);
                }
                return group;
            }
            set
            {
                // Clearing first sends containers that find nothing in the group back to their
                // defaults.
                Clear();
                foreach (ISearchConditionContainer container in _containers)
                {
                    container.BuiltBy(value);
                }
            }
        }

        public bool IsConditionValid(out string msg)
        {
            foreach (ISearchConditionContainer container in _containers)
            {
                // Stops at the first failure, and msg carries that container's message.
                if (!container.IsConditionValid(out msg))
                    return false;
            }
            msg = string.Empty;
            return true;
        }

        public string SettingName
        {
            get { return comboSettingName.Text; }
        }

        public void SettingSaved(string settingName)
        {
            // Skips a name already in the list, so saving the same setting twice leaves one entry.
            if (!comboSettingName.Properties.Items.Contains(settingName))
            {
                comboSettingName.Properties.Items.Add(settingName);
            }
        }

        public void RemoveSetting(string settingName)
        {
            comboSettingName.Properties.Items.Remove(settingName);
        }

        public void Clear()
        {
            foreach (ISearchConditionContainer container in _containers)
            {
                container.Clear();
            }
        }

        public void Reload()
        {
            foreach (ISearchConditionContainer container in _containers)
            {
                container.Reload();
            }
        }

        #endregion
    }
}
