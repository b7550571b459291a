/*
 * Once the root WorkItem is injected, Load creates the condition layout view inside that WorkItem
 * and shows it in the workspace registered as ConditionPartLayout.
 */
using MamClient2.ConditionPart.Constants;
using Microsoft.Practices.CompositeUI;

namespace MamClient2.ConditionPart
{
    public class Module : ModuleInit
    {
        private WorkItem _rootWorkItem;

        [ServiceDependency]
        public WorkItem RootWorkItem
        {
            set { _rootWorkItem = value; }
        }

        public override void Load()
        {
            base.Load();

            LayoutView view = _rootWorkItem.AddNew<LayoutView>();
            // The workspace must already be registered under this name, as CreateRootWorkItem
            // does.
            _rootWorkItem.Workspaces[WorkspaceNames.ConditionPartLayout].Show(view);
        }
    }
}
