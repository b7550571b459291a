// Stand-in for the MAM search model (Mam.EntityTransfer.Search, .Operators): conditions, their lists and
// groups, and the compare operators, each of which compares a column's value with a condition's data.
using System;
using System.Collections.Generic;
using System.Linq;
using Mam.EntityTransfer.Search.Operators;

namespace Mam.EntityTransfer.Search
{
    public class Condition
    {
        public Condition(string name, bool useNot, ICompareOperator op, object data)
        {
            Name = name;
            UseNot = useNot;
            Op = op;
            Data = data;
        }

        public string Name { get; }
        public bool UseNot { get; }
        public ICompareOperator Op { get; }
        public object Data { get; }
    }

    public class ConditionList
    {
        public bool IsAnd { get; set; } = true;
        public List<Condition> Items { get; } = new List<Condition>();

        public void Add(Condition cond) => Items.Add(cond);
    }

    public class EntitySearchCondition
    {
        public string EntityName { get; set; }
        public string PrimaryKey { get; set; }
        public bool IsAnd { get; set; } = true;
        public List<ConditionList> Items { get; } = new List<ConditionList>();
        public bool IsEmpty => Items.Count == 0;

        public void Add(ConditionList list) => Items.Add(list);

        public void Add(Condition cond)
        {
            ConditionList list = new ConditionList();
            list.Add(cond);
            Add(list);
        }
    }

    public class EntitySearchConditionList
    {
        public EntitySearchConditionList(EntitySearchCondition cond) { List.Add(cond); }

        public List<EntitySearchCondition> List { get; } = new List<EntitySearchCondition>();
    }

    public class SearchConditionGroup
    {
        public EntitySearchCondition PrimaryCondition { get; set; } = new EntitySearchCondition();
        public List<EntitySearchConditionList> SubConditions { get; } = new List<EntitySearchConditionList>();

        public void AddSubCondition(EntitySearchConditionList list) => SubConditions.Add(list);
    }
}

namespace Mam.EntityTransfer.Search.Operators
{
    public interface ICompareOperator
    {
        bool Match(object value, object data);
    }

    public class CompareOperatorEqual : ICompareOperator
    {
        public bool Match(object value, object data) => Equals(Plain(value), Plain(data));

        private static object Plain(object value) => value is Enum ? Convert.ToInt32(value) : value;
    }

    public class CompareOperatorGreater : ICompareOperator
    {
        public bool Match(object value, object data) => Convert.ToDouble(value) > Convert.ToDouble(data);
    }

    public class CompareOperatorInclude : ICompareOperator
    {
        public bool Match(object value, object data) =>
            value != null && value.ToString().IndexOf(data.ToString(), StringComparison.OrdinalIgnoreCase) >= 0;
    }

    public class CompareOperatorIncludeFullTextPinyin : ICompareOperator
    {
        public bool Match(object value, object data) => value != null && Squeeze(value).Contains(Squeeze(data));

        private static string Squeeze(object text) =>
            new string(text.ToString().ToLowerInvariant().Where(c => !char.IsWhiteSpace(c)).ToArray());
    }

    public class CompareOperatorIncludeFullTextAccentPinyin : CompareOperatorIncludeFullTextPinyin { }
}
