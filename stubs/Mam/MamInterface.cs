// Stand-in for the MAM server interfaces (MamInterface, Mam.Server) that the client reaches the server through.
using System.Collections.Generic;
using Mam.Entity;
using Mam.EntityTransfer;
using Mam.EntityTransfer.Search;
using MamInterface;

namespace MamInterface
{
    public interface IMamServer
    {
        IMaterialManager MaterialManager { get; }
        IEntityManager EntityManager { get; }
        IUserManager UserManager { get; }
    }

    public interface IMaterialManager
    {
        ICollection<Material> GetMaterialListByConditionGroup(int folderId, bool includeSubFolder, SearchConditionGroup group);
        ICollection<Material> GetMaterialListInRecycleBinByConditionGroup(int folderId, bool includeSubFolder, SearchConditionGroup group);
    }

    public interface IEntityManager
    {
        IEnumerable<IEntityDesc> CatalogEntityList { get; }
        IEntitySearchLayout GetDefaultEntitySearchLayout(string entityName);
    }

    public interface IUserManager { }
}

namespace Mam.Server
{
    public interface IClientEntrance
    {
        IMamServer ServerHandle { get; }
    }
}
