// Stand-in for the MAM entity transfer library (Mam.EntityTransfer, .Desc, .ValueType): entity and column
// descriptions, search layouts and value display.
using System;
using System.Collections.Generic;

namespace Mam.EntityTransfer
{
    public interface IEntityDesc
    {
        string Name { get; }
    }

    public class ColumnDesc
    {
        public ColumnDesc(string name, Type type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }
        public Type Type { get; }
    }

    public interface IEntitySearchLayout
    {
        IList<ColumnDesc> Columns { get; }
    }

    public class SlotValue
    {
        private readonly string _text;

        public SlotValue(string text) { _text = text; }

        public override string ToString() => _text;
    }
}

namespace Mam.EntityTransfer.Desc
{
    public class EntityDescFactory
    {
        public IEntityDesc Create(Type type) => Create(type.FullName);

        public IEntityDesc Create(string entityName) => new EntityDesc { Name = entityName };

        private class EntityDesc : IEntityDesc
        {
            public string Name { get; set; }
        }
    }
}

namespace Mam.EntityTransfer.ValueType
{
    public class EnumValueType<T>
    {
        public string ToString(T value) => value.ToString();
    }
}
