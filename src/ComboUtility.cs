/*
 * Moves search conditions between an EntitySearchCondition and a DevExpress ComboBoxEdit whose
 * items implement ISearchComboItem. It can add the selected item's condition list to a search,
 * select the item that matches a stored condition list, or select an item whose text starts with a
 * given name.
 */
using System;
using DevExpress.XtraEditors;
using Mam.EntityTransfer.Search;

namespace MamClient2.ConditionPart
{
    class ComboUtility
    {
        public static void AddComboItemCondition(EntitySearchCondition entityCond, ComboBoxEdit combo)
        {
            Mam.EntityTransfer.Search.ConditionList list = (combo.SelectedItem as ISearchComboItem).ConditionList;
            if (list != null)
            {
                entityCond.Add(list);
            }
        }

        public static Mam.EntityTransfer.Search.ConditionList PickComboItemFromCondition(EntitySearchCondition entityCond, ComboBoxEdit combo)
        {
            
            // The outer loop runs over conditions, so the first stored list that any item matches
            // wins; that list is returned so the caller knows which condition the combo now stands
            // for.
            foreach (Mam.EntityTransfer.Search.ConditionList cond in entityCond.Items)
            {
                foreach (ISearchComboItem item in combo.Properties.Items)
                {
                    if (item.IsMatch(cond))
                    {
                        combo.SelectedItem = item;

                        return cond;
                    }
                }

            }
            return null;
        }

        public static void SelectComboItem(ComboBoxEdit combo, string name)
        {
            for (int i = 0; i < combo.Properties.Items.Count; i++)
            {
                if (name != null && combo.Properties.Items[i].ToString().StartsWith(name))
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }

            // Falls back to the first item when name is null or no item text starts with it; for
            // example, "Vid" would select an item shown as "Video".
            combo.SelectedIndex = 0;
        }
    }
}
