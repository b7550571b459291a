// Stand-in for the MAM server: an in-memory IMamServer. Its caller fills its rows (folders, materials and the
// rows of other entities); it answers the material searches by evaluating the condition group over them.
using System;
using System.Collections.Generic;
using System.Linq;
using Mam;
using Mam.Entity;
using Mam.EntityTransfer;
using Mam.EntityTransfer.Desc;
using Mam.EntityTransfer.Search;
using MamInterface;

namespace MamServer
{
    public class MemoryMamServer : IMamServer, IMaterialManager, IEntityManager, IUserManager
    {
        private static readonly string[] Keys = { "Id", "MatId", "FolderId", "ParentMatId" };

        public List<object> Rows { get; } = new List<object>();
        public List<string> CatalogEntityNames { get; } = new List<string>();

        public IMaterialManager MaterialManager => this;
        public IEntityManager EntityManager => this;
        public IUserManager UserManager => this;

        public IEnumerable<IEntityDesc> CatalogEntityList =>
            CatalogEntityNames.Select(name => Singleton<EntityDescFactory>.Instance.Create(name));

        public IEntitySearchLayout GetDefaultEntitySearchLayout(string entityName) =>
            new Layout
            {
                Columns = typeof(Material).Assembly.GetType(entityName).GetProperties()
                    .Where(p => !Keys.Contains(p.Name) && (p.PropertyType.IsEnum || p.PropertyType == typeof(string) || p.PropertyType == typeof(int)))
                    .Select(p => new ColumnDesc(p.Name, p.PropertyType)).ToList()
            };

        public ICollection<Material> GetMaterialListByConditionGroup(int folderId, bool includeSubFolder, SearchConditionGroup group) =>
            Search(folderId, includeSubFolder, group, false);

        public ICollection<Material> GetMaterialListInRecycleBinByConditionGroup(int folderId, bool includeSubFolder, SearchConditionGroup group) =>
            Search(folderId, includeSubFolder, group, true);

        private ICollection<Material> Search(int folderId, bool includeSubFolder, SearchConditionGroup group, bool inRecycleBin)
        {
            List<int> folders = new List<int> { folderId };
            for (int i = 0; includeSubFolder && i < folders.Count; i++)
                folders.AddRange(Rows.OfType<MamFolder>().Where(f => f.ParentId == folders[i]).Select(f => f.Id));
            List<Material> materials = Rows.OfType<Material>().ToList();
            materials.ForEach(m => m.AttachmentCount = materials.Count(a => a.ParentMatId == m.Id));
            return materials.Where(m => folders.Contains(m.FolderId) && m.InRecycleBin == inRecycleBin
                && Holds(m, group.PrimaryCondition)
                && group.SubConditions.All(list => list.List.All(cond => cond.IsEmpty
                    || Rows.Any(row => row.GetType().FullName == cond.EntityName && Equals(Value(row, cond.PrimaryKey), m.Id) && Holds(row, cond)))))
                .ToList();
        }

        private static object Value(object row, string column) => row.GetType().GetProperty(column).GetValue(row, null);

        private static bool Holds(object row, EntitySearchCondition cond) =>
            Combine(cond.IsAnd, cond.Items, list => Combine(list.IsAnd, list.Items, c => c.Op.Match(Value(row, c.Name), c.Data) != c.UseNot));

        private static bool Combine<T>(bool isAnd, List<T> items, Func<T, bool> holds) =>
            items.Count == 0 || (isAnd ? items.All(holds) : items.Any(holds));

        private class Layout : IEntitySearchLayout
        {
            public IList<ColumnDesc> Columns { get; set; }
        }
    }
}
