/*
 * A combo entry for one catalog item name together with a content text. Its condition list
 * requires Item to equal the name and Content to include the text. IsMatch accepts only a list
 * shaped exactly that way, so a stored condition can be mapped back onto this entry.
 */
using Mam.EntityTransfer.Search;
using Mam.EntityTransfer.Search.Operators;

namespace MamClient2.ConditionPart
{
    class VSNetCatalogItem : ISearchComboItem
    {
        private string _content;
        private string _item;

        public VSNetCatalogItem(string content, string item)
        {
            _content = content;
            _item = item;
        }

        public override string ToString()
        {
            return _item;
        }

        #region ISearchComboItem Members

        string ISearchComboItem.Name
        {
            get
            {
                return _item;
            }
        }

        void ISearchComboItem.Active()
        {
        }

        ConditionList ISearchComboItem.ConditionList
        {
            get
            {
                ConditionList ret = new ConditionList();
                // For example, new VSNetCatalogItem("flood", "Title") gives Item = "Title" and
                // Content includes "flood", with neither condition negated.
                ret.Add(new Condition("Item", false, new CompareOperatorEqual(), _item));
                ret.Add(new Condition("Content", false, new CompareOperatorInclude(), _content));
                return ret;
            }
        }

        bool ISearchComboItem.IsMatch(ConditionList condList)
        {
            // A list that is not an AND, or that has any other count than two, is never matched.
            if (condList.IsAnd && condList.Items.Count == 2)
            {
                Condition cond1 = condList.Items[0];
                Condition cond2 = condList.Items[1];

                // The order matters: the Item condition must come first and the Content condition
                // second. Data is compared with string.Equals, so case must match exactly, and the
                // value must be a string.
                return cond1.Name == "Item"
                    && (!cond1.UseNot)
                    && cond1.Op is CompareOperatorEqual
                    && _item.Equals(cond1.Data)
                    && cond2.Name == "Content"
                    && (!cond2.UseNot)
                    && cond2.Op is CompareOperatorInclude
                    && _content.Equals(cond2.Data);
            }
            return false;
        }

        #endregion
    }
}
