/*
 * Links a check box and a text box to an "has attachments" search filter. The check box enables
 * the text box, and FillIn turns the two controls into conditions on a SearchConditionGroup.
 * BuiltBy reads a group back into the controls and only recognises conditions in the exact shape
 * FillIn writes. When the box is checked, FillIn adds AttachmentCount > 0. When the text box also
 * holds text, it adds a Material sub-search by Name as well.
 */
using System;
using System.Collections.Generic;
using Mam.EntityTransfer.Search;
using DevExpress.XtraEditors;
using Mam.EntityTransfer.Search.Operators;
using Mam.Entity;

namespace MamClient2.ConditionPart.ConditionContainers
{
    class MatAttachmentConditionContainer : ISearchConditionContainer
    {
        private CheckEdit _checkBox;
        private TextEdit _textEdit;

        public MatAttachmentConditionContainer(CheckEdit checkBox, TextEdit textEdit)
        {
            _checkBox = checkBox;
            _textEdit = textEdit;

            // The text box stays editable only while the check box is checked; Clear and the
            // constructor set the same disabled state directly.
            _checkBox.CheckStateChanged += new EventHandler(checkBox_CheckStateChanged);
            _textEdit.Enabled = false;
            _textEdit.Text = "";
        }

        void checkBox_CheckStateChanged(object sender, EventArgs e)
        {
            _textEdit.Enabled = _checkBox.Checked;
        }

        #region ISearchConditionContainer 成员

        bool ISearchConditionContainer.IsConditionValid(out string msg)
        {
            msg = string.Empty;
            return true;
        }

        /// <summary>
        /// Only the check box counts; text typed into the text box does not make the container
        /// non-default while the box is unchecked.
        /// </summary>
        bool ISearchConditionContainer.IsDefault
        {
            get
            {
                return !_checkBox.Checked;
            }
        }

        void ISearchConditionContainer.Clear()
        {
            _checkBox.Checked = false;
            _textEdit.Enabled = false;
            _textEdit.Text = "";
        }

        void ISearchConditionContainer.FillIn(SearchConditionGroup group)
        {
            if (_checkBox.Checked)
            {
                group.PrimaryCondition.Add(
                    new Condition("AttachmentCount", false, new CompareOperatorGreater(), 0)
                    );

                // Whitespace-only input is treated as empty, so only the AttachmentCount condition
                // is added.
                string text = _textEdit.Text.Trim();
                if(!string.IsNullOrEmpty(text))
                {
                    // The sub-search targets Material entities through the ParentMatId key and
                    // requires their Name to include the trimmed text.
                    EntitySearchCondition subCond = new EntitySearchCondition();
                    subCond.EntityName = typeof(Material).FullName;
                    subCond.PrimaryKey = "ParentMatId";

                    subCond.Add(
                        new Condition("Name", false, new CompareOperatorInclude(), text)
                    );

                    group.AddSubCondition(new EntitySearchConditionList(subCond));
                }
            }
        }

        void ISearchConditionContainer.BuiltBy(SearchConditionGroup group)
        {
            foreach (ConditionList list in group.PrimaryCondition.Items)
            {
                // Only a list holding a single condition can match, mirroring the single Condition
                // that FillIn adds for the attachment count.
                if (list.Items.Count == 1)
                {
                    Condition cond = list.Items[0];
                    if (cond.Name == "AttachmentCount" &&
                        cond.Op is CompareOperatorGreater &&
                        !cond.UseNot &&
                        cond.Data is int && (int)cond.Data == 0)
                    {
                        _checkBox.Checked = true;
                        InitAttachmentText(group);
                        return;
                    }
                }
            }

            // No matching condition resets the controls; the check-state handler updates the text
            // box's Enabled state whenever Checked actually changes.
            _checkBox.Checked = false;
            _textEdit.Text = string.Empty;
        }

        /// <summary>
        /// Does nothing: the container holds only the two controls, and their contents come from
        /// BuiltBy.
        /// </summary>
        void ISearchConditionContainer.Reload()
        {
        }

        /// <summary>
        /// Restores the text box from the first sub-condition shaped like FillIn's Material Name
        /// search; if none matches, the text is left as it was.
        /// </summary>
        private void InitAttachmentText(SearchConditionGroup group)
        {
            foreach (EntitySearchConditionList list in group.SubConditions)
            {
                if (list.List.Count == 1)
                {
                    EntitySearchCondition cond = list.List[0];
                    if (cond.EntityName == typeof(Material).FullName &&
                        cond.IsAnd &&
                        cond.PrimaryKey == "ParentMatId" &&
                        cond.Items.Count == 1 &&
                        cond.Items[0].Items.Count == 1)
                    {
                        Condition subCond = cond.Items[0].Items[0];
                        if (subCond.Name == "Name" &&
                            !subCond.UseNot &&
                            subCond.Op is CompareOperatorInclude &&
                            subCond.Data is string
                            )
                        {
                            _textEdit.Text = subCond.Data as string;
                            return;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
