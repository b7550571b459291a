// Stand-in for the Composite UI Application Block (Microsoft.Practices.CompositeUI): a WorkItem that builds
// what is added to it, setting its services and joining its commands and event topics by attribute.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace Microsoft.Practices.CompositeUI
{
    public class WorkItem
    {
        public ServiceCollection Services { get; } = new ServiceCollection();
        public Hashtable State { get; } = new Hashtable();
        public Dictionary<string, Workspace> Workspaces { get; } = new Dictionary<string, Workspace>();
        public NamedCollection<Command> Commands { get; } = new NamedCollection<Command>();
        public NamedCollection<EventTopic> EventTopics { get; } = new NamedCollection<EventTopic>();

        public T AddNew<T>() => (T)AddNew(typeof(T));

        private object AddNew(Type type)
        {
            object item = Activator.CreateInstance(type);
            foreach (PropertyInfo p in type.GetProperties())
            {
                // A missing service is injected as null here; the Composite UI Application Block
                // throws instead.
                if (p.IsDefined(typeof(ServiceDependencyAttribute), true))
                    p.SetValue(item, p.PropertyType == typeof(WorkItem) ? this : Services.Get(p.PropertyType), null);
                else if (p.IsDefined(typeof(CreateNewAttribute), true))
                    p.SetValue(item, AddNew(p.PropertyType), null);
            }
            foreach (MethodInfo m in type.GetMethods())
            {
                foreach (CommandHandlerAttribute a in m.GetCustomAttributes(typeof(CommandHandlerAttribute), true))
                    Commands[a.Name].ExecuteAction += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), item, m);
                // The thread option is ignored, so a subscriber runs on the publisher's thread;
                // the Composite UI Application Block marshals UserInterface subscriptions onto the
                // UI thread.
                foreach (EventSubscriptionAttribute a in m.GetCustomAttributes(typeof(EventSubscriptionAttribute), true))
                    EventTopics[a.Topic].Fired += (sender, e) => m.Invoke(item, new[] { sender, e });
            }
            foreach (EventInfo e in type.GetEvents())
            {
                foreach (EventPublicationAttribute a in e.GetCustomAttributes(typeof(EventPublicationAttribute), true))
                    e.AddEventHandler(item, Delegate.CreateDelegate(e.EventHandlerType, EventTopics[a.Topic], typeof(EventTopic).GetMethod("Fire")));
            }
            return item;
        }
    }

    public class ServiceCollection
    {
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public void Add<T>(T service) => _services[typeof(T)] = service;

        public T Get<T>() => (T)Get(typeof(T));

        public object Get(Type type) => _services.TryGetValue(type, out object service) ? service : null;
    }

    public class NamedCollection<T> where T : new()
    {
        private readonly Dictionary<string, T> _items = new Dictionary<string, T>();

        public T this[string name]
        {
            get
            {
                if (!_items.TryGetValue(name, out T item))
                    _items[name] = item = new T();
                return item;
            }
        }
    }

    public class Workspace : Panel
    {
        public void Show(Control smartPart)
        {
            smartPart.Dock = DockStyle.Fill;
            Controls.Add(smartPart);
        }

        public void Close(object smartPart) => Controls.Remove(smartPart as Control);
    }

    public class ModuleInit
    {
        public virtual void Load() { }
    }

    public class ServiceDependencyAttribute : Attribute { }

    public class CreateNewAttribute : Attribute { }
}

namespace Microsoft.Practices.CompositeUI.Commands
{
    public enum CommandStatus { Enabled, Disabled }

    public class Command
    {
        private readonly List<Control> _invokers = new List<Control>();
        private CommandStatus _status;

        public event EventHandler ExecuteAction;

        public CommandStatus Status
        {
            set
            {
                _status = value;
                _invokers.ForEach(invoker => invoker.Enabled = value == CommandStatus.Enabled);
            }
        }

        public void AddInvoker(Control invoker)
        {
            _invokers.Add(invoker);
            invoker.Enabled = _status == CommandStatus.Enabled;
            invoker.Click += (sender, e) => ExecuteAction?.Invoke(this, e);
        }
    }

    public class CommandHandlerAttribute : Attribute
    {
        public CommandHandlerAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    public enum PublicationScope { WorkItem }

    public enum ThreadOption { UserInterface }

    public class EventTopic
    {
        public event EventHandler Fired;

        public void Fire(object sender, EventArgs e) => Fired?.Invoke(sender, e);
    }

    public class EventPublicationAttribute : Attribute
    {
        public EventPublicationAttribute(string topic, PublicationScope scope) { Topic = topic; }
        public string Topic { get; }
    }

    public class EventSubscriptionAttribute : Attribute
    {
        public EventSubscriptionAttribute(string topic, ThreadOption option) { Topic = topic; }
        public string Topic { get; }
    }
}
