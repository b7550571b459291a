/*
 * Integration tests that load the whole condition module through Shell and drive its LayoutView as
 * a user would. They set editors, click buttons and fire event topics on the root work item. They
 * then check the material ids a search publishes, the recorded errors and topics, and the state of
 * the editors. xUnit creates a new instance for each test, so each test gets its own Shell, which
 * Dispose releases afterwards. The ids 10 to 13 in the assertions are the materials the loaded
 * module finds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Mam.Entity;
using MamClient2.Infrastructure.Interface;
using Xunit;

namespace MamClient2.ConditionPart.Tests
{
    public sealed class JobTests : IDisposable
    {
        private readonly Shell _shell = new Shell();

        /// <summary>
        /// Every test starts with subfolder search on; SelectedFolderSubfoldersAndRecycleBin turns
        /// it off through the check box.
        /// </summary>
        public JobTests()
        {
            View.SearchSubfolder = true;
        }

        private LayoutView View => _shell.View;

        /// <summary>
        /// Looks up the editor that follows the label with this text on the material tab.
        /// </summary>
        private Control Material(string column) => Shell.Field(View.tabPageMaterial, column);

        /// <summary>
        /// Publishes a topic the way the shell would, with this test class as the sender.
        /// </summary>
        private void Fire(string topic, EventArgs args) => _shell.Root.EventTopics[topic].Fire(this, args);

        public void Dispose() => _shell.Dispose();

        [Fact]
        public void LoadShowsTheViewJoinedToItsPresenterAndCommands()
        {
            Assert.Same(View, View.Presenter.View);
            Assert.False(View.btnSave.Enabled);
            Assert.False(View.btnDelete.Enabled);
            // The material tab holds its labels in this order, and Shell.Field relies on each
            // editor sitting right after its label.
            Assert.Equal(new[] { "Name", "State", "PatternId", "AttachmentCount" }, View.tabPageMaterial.Controls.OfType<Label>().Select(label => label.Text));
        }

        [Fact]
        public void SearchPublishesTheConditionsThenTheMatchingMaterials()
        {
            // With no conditions the search returns 10, 11 and 12 but not 13, which only turns up
            // in the recycle-bin case below.
            Assert.Equal(new[] { 10, 11, 12 }, _shell.Search());
            Material("Name").Text = "report";
            Assert.Equal(new[] { 10 }, _shell.Search());
            // Each search publishes two topics, so skipping the first search's pair leaves the
            // second search's pair, with the conditions sent before the materials arrive.
            Assert.Equal(new[] { "BeforeSendSearchCondition", "GottenMaterials" }, _shell.Topics.Skip(2));
        }

        [Fact]
        public void FullTextMatchesAnyWordByChineseOrPinyin()
        {
            // Two words in the default Chinese mode match 10 and 12, so a material needs only one
            // of the words.
            View.mruFullText.Text = "洪水 决赛";
            Assert.Equal(new[] { 10, 12 }, _shell.Search());
            // Index 1 selects pinyin and index 2 accented pinyin, the same order as in
            // ContainerTests.
            View.comboPinyin.SelectedIndex = 1;
            View.mruFullText.Text = "XuanJu";
            Assert.Equal(new[] { 11 }, _shell.Search());
            View.comboPinyin.SelectedIndex = 2;
            View.mruFullText.Text = "jué";
            Assert.Equal(new[] { 12 }, _shell.Search());
        }

        [Fact]
        public void AttachmentConditionWithAndWithoutName()
        {
            // Checking the box alone keeps the materials with attachments, 10 and 12; a name
            // narrows the result to 10.
            View.checkAttachment.Checked = true;
            Assert.Equal(new[] { 10, 12 }, _shell.Search());
            View.textAttachment.Text = "script";
            Assert.Equal(new[] { 10 }, _shell.Search());
        }

        [Fact]
        public void MaterialPanelSearchesByPatternName()
        {
            // Both combos begin with (All); choosing Sports as the pattern keeps 11 and 12.
            Assert.Equal(new[] { "(All)", "Online", "Nearline", "Offline" }, Shell.Items(View.tabPageMaterial, "State"));
            Assert.Equal(new[] { "(All)", "News", "Sports" }, Shell.Items(View.tabPageMaterial, "PatternId"));
            Shell.Select((ComboBox)Material("PatternId"), "Sports");
            Assert.Equal(new[] { 11, 12 }, _shell.Search());
        }

        [Fact]
        public void OperationTypeFromTheLog()
        {
            // The operation type filters through the log: Import matches 10 and 12, Media audit
            // only 12.
            Shell.Select(View.comboOpType, "Import");
            Assert.Equal(new[] { 10, 12 }, _shell.Search());
            Shell.Select(View.comboOpType, "Media audit");
            Assert.Equal(new[] { 12 }, _shell.Search());
        }

        [Fact]
        public void StateComboOnlyWhereEnabled()
        {
            Shell.Select(View.comboState, "Offline");
            Assert.Equal(new[] { 11 }, _shell.Search());
            // A shell built without EnableMatStateCondition in its state hides both the state
            // combo and its label.
            using (Shell plain = new Shell(false))
            {
                Assert.False(plain.View.comboState.Visible);
                Assert.False(plain.View.labelState.Visible);
            }
        }

        [Fact]
        public void PatternTabsJoinTheSearch()
        {
            // Choosing a pattern adds its tabs after the material tab, two for Sports here, and a
            // field on those tabs takes part in the search.
            Shell.Select(View.comboPattern, "Sports");
            Assert.Equal(3, View.tabControl.TabPages.Count);
            Shell.Field(View.tabControl.TabPages[1], "Content").Text = "flood";
            Assert.Equal(new[] { 10 }, _shell.Search());
        }

        [Fact]
        public void VSNetItemAndContent()
        {
            // The VSNet condition uses the check box, an item and content: foot is found under
            // Keyword for 12 but under Title for nothing.
            View.checkVSNet.Checked = true;
            View.comboVSNetItem.Text = "Keyword";
            View.textVSNetContent.Text = "foot";
            Assert.Equal(new[] { 12 }, _shell.Search());
            View.comboVSNetItem.Text = "Title";
            Assert.Empty(_shell.Search());
        }

        [Fact]
        public void SelectedFolderSubfoldersAndRecycleBin()
        {
            // With subfolders off and no folder selected, nothing is found; folder 3 gives 12, and
            // folder 2 in recycle mode gives 13.
            View.checkSubfolder.Checked = false;
            Assert.Empty(_shell.Search());
            Fire("FolderSelected", new MamEventArgs<MamFolder>(new MamFolder { Id = 3 }));
            Assert.Equal(new[] { 12 }, _shell.Search());
            Fire("FolderSelected", new MamEventArgs<MamFolder>(new MamFolder { Id = 2 }));
            View.RecycleMode = true;
            Assert.Equal(new[] { 13 }, _shell.Search());
        }

        [Fact]
        public void InvalidConditionShowsAnErrorAndStopsSearchSaveAndBackup()
        {
            // The text many is rejected for AttachmentCount, so save, search and backup each
            // report one error naming the field, three in all.
            Material("AttachmentCount").Text = "many";
            View.comboSettingName.Text = "broken";
            View.btnSave.PerformClick();
            Assert.Null(_shell.Search());
            MamEventArgs<MamBackupJob> backup = new MamEventArgs<MamBackupJob>(new MamBackupJob());
            Fire("FillBackupJob", backup);

            // No topic was fired, no preset was stored and the backup handler set the job's data
            // to null; Search returned null because GottenMaterials never fired.
            Assert.Equal(3, _shell.Errors.Count(error => error.Contains("AttachmentCount")));
            Assert.Empty(_shell.Topics);
            Assert.Empty(View.comboSettingName.Items);
            Assert.Null(backup.Data);
        }

        [Fact]
        public void PresetsSaveRestoreAndDelete()
        {
            // Save needs a name, and Delete is enabled only after a preset has been saved;
            // selecting the saved entry after Clear restores its conditions.
            View.comboSettingName.Text = "floods";
            Assert.True(View.btnSave.Enabled);
            Assert.False(View.btnDelete.Enabled);
            View.mruFullText.Text = "洪水";
            View.btnSave.PerformClick();
            Assert.True(View.btnDelete.Enabled);

            View.btnClear.PerformClick();
            View.comboSettingName.Text = "";
            Assert.False(View.btnSave.Enabled);
            View.comboSettingName.SelectedIndex = 0;
            Assert.Equal("洪水", View.mruFullText.Text);

            View.btnDelete.PerformClick();
            Assert.Empty(View.comboSettingName.Items);
            Assert.False(View.btnDelete.Enabled);
        }

        [Fact]
        public void ClearResetsEveryCondition()
        {
            View.mruFullText.Text = "洪水";
            View.checkAttachment.Checked = true;
            Shell.Select(View.comboOpType, "Import");
            Shell.Select(View.comboPattern, "News");
            Material("Name").Text = "report";
            // Clear empties the text editors, unchecks the boxes, resets combos to index 0 and
            // removes the pattern tabs, leaving only the material tab.
            View.btnClear.PerformClick();

            Assert.Equal("", View.mruFullText.Text + Material("Name").Text);
            Assert.False(View.checkAttachment.Checked);
            Assert.Equal(0, View.comboOpType.SelectedIndex);
            Assert.Equal(1, View.tabControl.TabPages.Count);
        }

        [Fact]
        public void BackupJobLoadsIntoTheViewAndIsWrittenFromIt()
        {
            // With IsSetting false the topic writes the view into the job; with IsSetting true it
            // loads the job back into the view.
            View.mruFullText.Text = "洪水";
            MamBackupJob written = new MamBackupJob();
            Fire("FillBackupJob", new MamEventArgs<MamBackupJob>(written));
            View.btnClear.PerformClick();

            // Unchecking the box here shows that the restored check comes from the job, which was
            // written while subfolder search was on.
            View.checkSubfolder.Checked = false;
            written.FolderId = 2;
            Fire("FillBackupJob", new MamEventArgs<MamBackupJob>(written) { IsSetting = true });
            Assert.True(View.checkSubfolder.Checked);
            Assert.Equal("洪水", View.mruFullText.Text);
        }

        [Fact]
        public void ReloadAsksThePanelsForTheirListsAgain()
        {
            Material("Name").Text = "report";
            // The stale locator lists one pattern but GetPattern returns null for every id. After
            // the reload, the PatternId list shows (Unknown pattern) rather than Drama, while the
            // text already in Name is kept.
            View.Presenter.PatternLocator = new StaleLocator();
            Fire("ReloadAllUserAndRoles", EventArgs.Empty);
            Assert.Equal(new[] { "(All)", "(Unknown pattern)" }, Shell.Items(View.tabPageMaterial, "PatternId"));
            Assert.Equal("report", Material("Name").Text);
        }

        [Fact]
        public void CloseViewTakesItOutOfItsWorkspace()
        {
            // Closing takes the view out of its workspace, which leaves it with no parent.
            View.Presenter.OnCloseView();
            Assert.Null(View.Parent);
        }

        /// <summary>
        /// Stub for the reload test: it lists one pattern but finds no pattern by id.
        /// </summary>
        private class StaleLocator : IPatternLocator
        {
            public IEnumerable<MamPattern> Patterns => new[] { new MamPattern { Id = 3, Name = "Drama" } };

            public MamPattern GetPattern(int id) => null;
        }
    }
}
