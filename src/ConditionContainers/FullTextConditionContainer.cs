/*
 * Turns the words typed in an MRU box into a full-text search on MamFullTextItem keyed by MatId,
 * and can read such a search back into the box. The text is split into words. The pinyin combo's
 * selected index picks both the column (Chinese, Pinyin or AccentPinyin) and the compare operator
 * for every word. BuiltBy clears the controls and then restores them from a matching
 * sub-condition, so FillIn and BuiltBy must agree on the entity name, the key and the IsAnd flag.
 */
using System;
using System.Collections.Generic;

using DevExpress.XtraEditors;
using Mam.Entity;
using Mam.EntityTransfer;
using Mam.EntityTransfer.Search;
using Mam.EntityTransfer.Search.Operators;

namespace MamClient2.ConditionPart.ConditionContainers
{
    class FullTextConditionContainer : ISearchConditionContainer
    {
        private MRUEdit _textEdit;
        private ComboBoxEdit _comboPinyin;

        private List<string> _fullTextEntityNames;
        public FullTextConditionContainer(MRUEdit textEdit, ComboBoxEdit comboPinyin ,IEnumerable<string> fullTextEntityNames)
        {
            _textEdit = textEdit;
            _comboPinyin = comboPinyin;
            _fullTextEntityNames = new List<string>(fullTextEntityNames);
        }
        bool ISearchConditionContainer.IsDefault
        {
            get { return String.IsNullOrEmpty(_textEdit.Text); }
        }
        bool ISearchConditionContainer.IsConditionValid(out string msg)
        {
            msg = string.Empty;
            return true;
        }
        void ISearchConditionContainer.Clear()
        {
            _textEdit.Text = String.Empty;
            // Index 0 is the Chinese column with CompareOperatorInclude, the first case in both
            // PickColumnName and CreateOperator.
            _comboPinyin.SelectedIndex = 0;
        }
        void ISearchConditionContainer.FillIn(SearchConditionGroup group)
        {
            // Trimming first means text of only whitespace adds nothing to the group.
            string text = _textEdit.Text.Trim();
            if(text.Length > 0)
            {
                EntitySearchCondition fullText = new EntitySearchCondition();
                fullText.EntityName = typeof(MamFullTextItem).FullName;
                fullText.PrimaryKey = "MatId";
                // BuiltBy only recognizes a sub-condition whose IsAnd is false, so this flag is
                // part of the round trip.
                fullText.IsAnd = false;
                // Splits on space, tab and the ideographic space U+3000. Consecutive separators
                // give empty pieces, which the check below drops: "red  car" splits into "red", ""
                // and "car", which gives two conditions.
                foreach(String key in text.Split(" \t\u3000".ToCharArray()))
                {
                    if (!String.IsNullOrEmpty(key))
                    {
                        // The same index feeds both helpers. An index outside 0 to 2, including -1
                        // for no selection, makes them throw ArgumentOutOfRangeException.
                        fullText.Add(new Condition(PickColumnName(_comboPinyin.SelectedIndex), false,
                            CreateOperator(_comboPinyin.SelectedIndex), key));
                    }
                }

                if(!fullText.IsEmpty)
                {
                    group.AddSubCondition(new EntitySearchConditionList(fullText));
                }
            }
        }
        void ISearchConditionContainer.BuiltBy(SearchConditionGroup group)
        {
            ((ISearchConditionContainer)this).Clear();
            foreach(EntitySearchConditionList cl in group.SubConditions)
            {
                // Only sub-condition lists holding exactly one entity condition are candidates.
                if(cl.List.Count == 1)
                {
                    EntitySearchCondition entityCond = cl.List[0];
                    // These three checks mirror what FillIn sets. If several lists match, the last
                    // one processed decides the controls.
                    if (entityCond.EntityName == typeof(MamFullTextItem).FullName &&
                        entityCond.PrimaryKey == "MatId" &&
                        entityCond.IsAnd == false)
                    {
                        SetFullText(entityCond);
                        SetPinyinCombo(entityCond);
                    }
                }
            }
        }
        void ISearchConditionContainer.Reload()
        {
        }
        private void SetPinyinCombo(EntitySearchCondition entityCond)
        {
            // The operator is read from the first condition of the first list, and the combo is
            // set from it. This needs at least one list holding one condition, as FillIn produces.
            Condition cond = entityCond.Items[0].Items[0];
            if(cond.Op is CompareOperatorInclude)
            {
                _comboPinyin.SelectedIndex = 0;
            }
            else if(cond.Op is CompareOperatorIncludeFullTextPinyin)
            {
                _comboPinyin.SelectedIndex = 1;
            }
            // Index 2 selects accent pinyin. An operator matching none of these leaves the index
            // at the 0 that Clear set.
            if(cond.Op is CompareOperatorIncludeFullTextAccentPinyin)
            {
                _comboPinyin.SelectedIndex = 2;
            }
        }

        private void SetFullText(EntitySearchCondition entityCond)
        {
            String text = String.Empty;
            foreach(ConditionList cl in entityCond.Items)
            {
                // Joins the data of the first condition in each list with spaces. For example,
                // lists holding "red" and "car" build "red car ", and the trim below turns that
                // into "red car".
                text = text + cl.Items[0].Data.ToString() + " ";
            }

            _textEdit.Text = text.Trim();
        }

        /// <summary>
        /// Maps the combo index to a compare operator. It must stay in step with PickColumnName and
        /// SetPinyinCombo.
        /// </summary>
        static private ICompareOperator CreateOperator(int option)
        {
            switch(option)
            {
            case 0:
                return new CompareOperatorInclude();
            case 1:
                return new CompareOperatorIncludeFullTextPinyin();
            case 2:
                return new CompareOperatorIncludeFullTextAccentPinyin();
            default:
                throw new ArgumentOutOfRangeException();
            }
        }
        /// <summary>
        /// Maps the combo index to the column searched. The order matches CreateOperator.
        /// </summary>
        static private string PickColumnName(int option)
        {
            switch (option)
            {
                case 0:
                    return "Chinese";
                case 1:
                    return "Pinyin";
                case 2:
                    return "AccentPinyin";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
