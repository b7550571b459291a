/*
 * Adds a VSNetCatalog condition keyed by MatId to the search when its check box is ticked. The
 * text box and item combo are enabled only while the box is checked, kept in step by a
 * CheckStateChanged handler. FillIn wraps their text in a VSNetCatalogItem and adds that item's
 * condition list to the group.
 */
using System;
using DevExpress.XtraEditors;
using Mam.Entity;
using Mam.EntityTransfer.Search;

namespace MamClient2.ConditionPart.ConditionContainers
{
    class VSNetCatalogConditionContainer : ISearchConditionContainer
    {
        private CheckEdit _checkBox;
        private TextEdit _textEditContent;
        private ComboBoxEdit _comboItem;

        public VSNetCatalogConditionContainer(CheckEdit checkBox, TextEdit textEditContent, ComboBoxEdit comboItem)
        {
            _checkBox = checkBox;
            _textEditContent = textEditContent;
            _comboItem = comboItem;


            // Once subscribed, each later check change toggles the inputs. The lines after this
            // set the unchecked starting state.
            _checkBox.CheckStateChanged += new EventHandler(checkBox_CheckStateChanged);
            _textEditContent.Enabled = false;
            _textEditContent.Text = "";
            _comboItem.Enabled = false;
            _comboItem.Text = "";
        }

        private void checkBox_CheckStateChanged(object sender, EventArgs e)
        {
            _textEditContent.Enabled = _checkBox.Checked;
            _comboItem.Enabled = _checkBox.Checked;
        }

        #region ISearchConditionContainer Members

        bool ISearchConditionContainer.IsConditionValid(out string msg)
        {
            msg = "";
            return true;
        }

        bool ISearchConditionContainer.IsDefault
        {
            // Unchecked means FillIn adds nothing, whatever the inputs hold.
            get { return !_checkBox.Checked; }
        }

        void ISearchConditionContainer.Clear()
        {
            // Returns the controls to the same state the constructor sets.
            _checkBox.Checked = false;
            _textEditContent.Enabled = false;
            _textEditContent.Text = "";
            _comboItem.Enabled = false;
            _comboItem.Text = "";
        }

        void ISearchConditionContainer.FillIn(SearchConditionGroup group)
        {
            if (_checkBox.Checked)
            {
                // Gets the group's entity condition for VSNetCatalog keyed by MatId through
                // ConditionGroupUtility. The item's list is then added to that condition.
                EntitySearchCondition entityCond = ConditionGroupUtility.PickOrAddEntityCondition(
                    group, typeof(VSNetCatalog).FullName, "MatId");

                VSNetCatalogItem item = new VSNetCatalogItem(_textEditContent.Text, _comboItem.Text);
                // The condition list is reached through the ISearchComboItem interface by an
                // explicit cast.
                ConditionList list = (item as ISearchComboItem).ConditionList;
                entityCond.Add(list);
            }
        }

        void ISearchConditionContainer.BuiltBy(SearchConditionGroup group)
        {

        }

        void ISearchConditionContainer.Reload()
        {
        }

        #endregion
    }
}
