// Stand-in for the shell's interface assembly MamClient2.Infrastructure.Interface: the presenter base,
// the shell's service interfaces and the event arguments that modules share.
using System;
using System.Collections.Generic;
using Mam.Entity;
using Microsoft.Practices.CompositeUI;

namespace MamClient2.Infrastructure.Interface
{
    public abstract class Presenter<TView>
    {
        public TView View { get; set; }

        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        public virtual void OnViewReady() { }

        public void CloseView()
        {
            foreach (Workspace workspace in WorkItem.Workspaces.Values)
                workspace.Close(View);
        }
    }

    public interface IMessageBoxService
    {
        void ShowError(string message);
    }

    public interface IPatternLocator
    {
        IEnumerable<MamPattern> Patterns { get; }
        MamPattern GetPattern(int id);
    }

    public class MamEventArgs<T> : EventArgs
    {
        public MamEventArgs(T data) { Data = data; }
        public T Data { get; set; }
        public bool IsSetting { get; set; }
    }

    public interface ITagHolder
    {
        string StringTag { get; }
    }
}

namespace MamClient2.Infrastructure.Interface.Constants
{
    public class WorkspaceNames { }
}
