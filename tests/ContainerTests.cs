/*
 * Unit tests for the condition containers, each driven through ISearchConditionContainer. FillIn
 * writes the editor values into a SearchConditionGroup. BuiltBy on a fresh container with new
 * editors then reads them back, so each test checks a round trip. Some tests also call BuiltBy
 * with an empty group to check that the editors reset. The last test checks the
 * ConditionGroupUtility lookup that finds or creates an entity condition.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors;
using Mam.Entity;
using Mam.EntityTransfer.Search;
using Mam.EntityTransfer.Search.Operators;
using MamClient2.ConditionPart.ConditionContainers;
using Xunit;

namespace MamClient2.ConditionPart.Tests
{
    public class ContainerTests
    {
        /// <summary>
        /// Builds the match-mode combo with three items, in the order the tests map to index 0, 1
        /// and 2, then selects one of them.
        /// </summary>
        private static ComboBoxEdit PinyinCombo(int index)
        {
            ComboBoxEdit combo = new ComboBoxEdit();
            combo.Properties.Items.AddRange(new object[] { "Chinese", "Pinyin", "Accented pinyin" });
            combo.SelectedIndex = index;
            return combo;
        }

        /// <summary>
        /// Each row pairs a combo index with the column name and operator type the container must
        /// emit for it; index 2, for example, must give column AccentPinyin with
        /// CompareOperatorIncludeFullTextAccentPinyin.
        /// </summary>
        [Theory]
        [InlineData(0, "Chinese", typeof(CompareOperatorInclude))]
        [InlineData(1, "Pinyin", typeof(CompareOperatorIncludeFullTextPinyin))]
        [InlineData(2, "AccentPinyin", typeof(CompareOperatorIncludeFullTextAccentPinyin))]
        public void FullTextRoundTripKeepsEachWordAndTheMatch(int match, string column, Type op)
        {
            SearchConditionGroup group = new SearchConditionGroup();
            ((ISearchConditionContainer)new FullTextConditionContainer(new MRUEdit { Text = " jue \u3000sai " }, PinyinCombo(match), new string[0])).FillIn(group);
            // The input has padding at both ends and an ASCII space plus an ideographic space
            // (U+3000) between two words. The test expects one entity condition, with IsAnd false
            // so that any word can match, and one item in each word's list.
            EntitySearchCondition cond = group.SubConditions.Single().List.Single();
            Assert.False(cond.IsAnd);
            Assert.All(cond.Items, list => Assert.Equal(column, list.Items.Single().Name));
            Assert.All(cond.Items, list => Assert.IsType(op, list.Items.Single().Op));

            MRUEdit text = new MRUEdit();
            ComboBoxEdit combo = PinyinCombo(0);
            ISearchConditionContainer container = new FullTextConditionContainer(text, combo, new string[0]);
            container.BuiltBy(group);
            // Restoring joins the words with one ASCII space and drops the padding, so the text
            // comes back as jue sai, and the combo returns to the filled-in match index.
            Assert.Equal("jue sai", text.Text);
            Assert.Equal(match, combo.SelectedIndex);

            // An empty group has no full-text condition, so BuiltBy must clear the text and reset
            // the combo to index 0.
            container.BuiltBy(new SearchConditionGroup());
            Assert.Equal("", text.Text);
            Assert.Equal(0, combo.SelectedIndex);
        }

        /// <summary>
        /// An empty name gives no sub-condition, while a name adds exactly one.
        /// </summary>
        [Theory]
        [InlineData("", 0)]
        [InlineData("script", 1)]
        public void AttachmentRoundTripWithAndWithoutName(string name, int subConditions)
        {
            SearchConditionGroup group = new SearchConditionGroup();
            CheckEdit check = new CheckEdit();
            TextEdit text = new TextEdit();
            ISearchConditionContainer container = new MatAttachmentConditionContainer(check, text);
            check.Checked = true;
            text.Text = name;
            container.FillIn(group);
            Assert.Equal(subConditions, group.SubConditions.Count);

            check = new CheckEdit();
            text = new TextEdit();
            ((ISearchConditionContainer)new MatAttachmentConditionContainer(check, text)).BuiltBy(group);
            // Fresh editors show that BuiltBy restores the checked state even for the empty name,
            // where SubConditions is empty, so the check is recorded elsewhere in the group.
            Assert.True(check.Checked);
            Assert.Equal(name, text.Text);
        }

        [Fact]
        public void OpTypeRoundTripPicksTheChosenOperationOrAny()
        {
            ComboBoxEdit combo = new ComboBoxEdit();
            // Nothing here adds items to the combo, so index 4 can only be restored if the
            // constructor fills the list.
            ISearchConditionContainer container = new OpTypeConditionContainer(combo, null);
            combo.SelectedIndex = 4;
            SearchConditionGroup group = new SearchConditionGroup();
            container.FillIn(group);
            EntitySearchCondition log = ConditionGroupUtility.PickEntityCondition(group, typeof(LogItem).FullName, "MatId");
            // The chosen index lands in the LogItem condition keyed by MatId, whose single item
            // list holds the data 4 and then 1.
            Assert.Equal(new object[] { 4, 1 }, log.Items.Single().Items.Select(cond => cond.Data));

            ComboBoxEdit restored = new ComboBoxEdit();
            container = new OpTypeConditionContainer(restored, null);
            container.BuiltBy(group);
            Assert.Equal(4, restored.SelectedIndex);
            // An empty group has no log condition, so the combo falls back to index 0.
            container.BuiltBy(new SearchConditionGroup());
            Assert.Equal(0, restored.SelectedIndex);
        }

        [Fact]
        public void MatStateRoundTripAndNoConditionWhenDisabled()
        {
            ComboBoxEdit combo = new ComboBoxEdit();
            // With the flag true, the constructor fills the combo with (All) and three states, so
            // index 3 maps to MaterialState.Offline in the primary condition.
            ISearchConditionContainer container = new MatStateConditionContiner(true, new LabelControl(), combo);
            Assert.Equal(new[] { "(All)", "Online", "Nearline", "Offline" }, combo.Items.Cast<object>().Select(item => item.ToString()));
            combo.SelectedIndex = 3;
            SearchConditionGroup group = new SearchConditionGroup();
            container.FillIn(group);
            Assert.Equal((int)MaterialState.Offline, group.PrimaryCondition.Items.Single().Items.Single().Data);

            ComboBoxEdit disabled = new ComboBoxEdit();
            // A container built with the flag false still restores the index from the group, but
            // its FillIn adds nothing, which leaves the primary condition empty.
            container = new MatStateConditionContiner(false, new LabelControl(), disabled);
            container.BuiltBy(group);
            Assert.Equal(3, disabled.SelectedIndex);
            SearchConditionGroup empty = new SearchConditionGroup();
            container.FillIn(empty);
            Assert.True(empty.PrimaryCondition.IsEmpty);
        }

        [Fact]
        public void PickOrAddFindsTheEntityConditionOrAddsOne()
        {
            // PickEntityCondition only looks up and returns null when nothing matches.
            // PickOrAddEntityCondition returns the existing condition for the same entity and key,
            // or adds a sub-condition. A different key adds a second one, for a count of 2.
            SearchConditionGroup group = new SearchConditionGroup();
            Assert.Null(ConditionGroupUtility.PickEntityCondition(group, "Log", "MatId"));
            EntitySearchCondition added = ConditionGroupUtility.PickOrAddEntityCondition(group, "Log", "MatId");
            Assert.Equal("Log", added.EntityName);
            Assert.Same(added, ConditionGroupUtility.PickOrAddEntityCondition(group, "Log", "MatId"));
            Assert.NotSame(added, ConditionGroupUtility.PickOrAddEntityCondition(group, "Log", "ParentMatId"));
            Assert.Equal(2, group.SubConditions.Count);
        }
    }
}
