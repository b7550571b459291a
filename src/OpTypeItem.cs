/*
 * Combo item for one operation code. Its condition list pairs an OpType equality, whose integer
 * LogConverter derives from the code, with an OpCode equality on the code itself. IsMatch accepts
 * only that exact two-item AND list in the same order. The code is stored as object and unboxed
 * with an int cast, so it must be a boxed int or an enum whose underlying type is int.
 */
using Mam.EntityTransfer.Search;
using DevExpress.XtraEditors;
using Mam.EntityTransfer;
using MamClient2.ConditionPart.Properties;
using Mam;
using Mam.EntityTransfer.Search.Operators;
using Mam.Entity;

namespace MamClient2.ConditionPart
{
    class OpTypeItem : ISearchComboItem
    {
        private string _name;
        private object _opCode;

        public OpTypeItem(string name, object opCode)
        {
            _name = name;
            _opCode = opCode;
        }

        public override string ToString()
        {
            return _name;
        }

        #region ISearchComboItem Members

        string ISearchComboItem.Name
        {
            get
            {
                return _name;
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
                // OpType comes first and OpCode second, and IsMatch depends on this order.
                ret.Add(new Condition("OpType",
                    false,
                    new CompareOperatorEqual(),
                    LogConverter.Instance.GetOpTypeInteger(_opCode)));

                ret.Add(new Condition("OpCode",
                    false,
                    new CompareOperatorEqual(),
                    (int)_opCode));

                return ret;
            }
        }

        bool ISearchComboItem.IsMatch(ConditionList condList)
        {
            if (condList.IsAnd && condList.Items.Count == 2)
            {
                Condition cond1 = condList.Items[0];
                Condition cond2 = condList.Items[1];

                // Both conditions must be non-negated int equalities. A list with the two swapped,
                // or with any other item count, gives false.
                return cond1.Name == "OpType"
                    && (!cond1.UseNot)
                    && cond1.Op is CompareOperatorEqual
                    && cond1.Data is int
                    && (int)cond1.Data == LogConverter.Instance.GetOpTypeInteger(_opCode)
                    && cond2.Name == "OpCode"
                    && (!cond2.UseNot)
                    && cond2.Op is CompareOperatorEqual
                    && cond2.Data is int
                    && (int)cond2.Data == (int)_opCode;
            }
            return false;
        }

        #endregion
    }
}
