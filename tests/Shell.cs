/*
 * Loads the condition module through Program.CreateRootWorkItem on a real form and records what
 * the tests check. It acts as the message box service, so errors land in Errors, and it listens to
 * the two search topics. Search clears Found, clicks the search button and returns the ids that
 * GottenMaterials delivered, or null if that topic never fired. The assembly attribute makes xUnit
 * run the test collections one after another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Mam.Entity;
using Mam.EntityTransfer.Search;
using MamClient2.Example;
using MamClient2.Infrastructure.Interface;
using Microsoft.Practices.CompositeUI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MamClient2.ConditionPart.Tests
{
    // The module loaded as the example shell loads it, with its messages and published topics recorded.
    public sealed class Shell : IMessageBoxService, IDisposable
    {
        public readonly Form Form = new Form();
        public readonly WorkItem Root;
        public readonly LayoutView View;
        public readonly List<string> Errors = new List<string>();
        public readonly List<string> Topics = new List<string>();
        /// <summary>
        /// Sorted in ascending order so that assertions do not depend on result order; null until
        /// GottenMaterials fires.
        /// </summary>
        public List<int> Found;

        public Shell(bool enableMatState = true)
        {
            Root = Program.CreateRootWorkItem(Form);
            // Registered before the module loads, so the module's error messages are collected in
            // Errors.
            Root.Services.Add<IMessageBoxService>(this);
            // Removing the state key turns the material-state condition off, as the test that
            // builds a shell with false shows.
            if (!enableMatState)
                Root.State.Remove("EnableMatStateCondition");
            Root.EventTopics["BeforeSendSearchCondition"].Fired += (s, e) => Topics.Add("BeforeSendSearchCondition");
            Root.EventTopics["GottenMaterials"].Fired += (s, e) =>
            {
                Topics.Add("GottenMaterials");
                Found = ((MamEventArgs<ICollection<Material>>)e).Data.Select(m => m.Id).OrderBy(id => id).ToList();
            };
            Root.AddNew<Module>().Load();
            // The view is taken as the first control of the layout workspace.
            View = (LayoutView)Root.Workspaces["ConditionPartLayout"].Controls[0];
            // Showing the form makes Visible report each control's real visibility, which the
            // state-combo test relies on.
            Form.Show();
        }

        public void ShowError(string message) => Errors.Add(message);

        public static Control Field(Control page, string column)
        {
            for (int i = 0; i < page.Controls.Count; i++)
            {
                // Returns the control right after the matching label, so each field must follow
                // its label in the page's Controls; returns null if no label has that text.
                if (page.Controls[i] is Label && page.Controls[i].Text == column)
                    return page.Controls[i + 1];
            }
            return null;
        }

        public static string[] Items(Control page, string column) =>
            ((ComboBox)Field(page, column)).Items.Cast<object>().Select(item => item.ToString()).ToArray();

        /// <summary>
        /// FindStringExact gives -1 for text that is not in the list, which clears the selection.
        /// </summary>
        public static void Select(ComboBox combo, string text) => combo.SelectedIndex = combo.FindStringExact(text);

        public List<int> Search()
        {
            // Reset so that a search which publishes no materials returns null instead of the
            // previous result.
            Found = null;
            View.btnSearch.PerformClick();
            return Found;
        }

        public void Dispose() => Form.Dispose();
    }
}
