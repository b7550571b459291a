// Stand-in for the MAM base library (namespace Mam): singletons, the log's operation codes and their converter.
using System;

namespace Mam
{
    public static class Singleton<T> where T : new()
    {
        public static T Instance { get; } = new T();
    }

    public enum MaterialManagerOp { Import = 1 }

    public enum FileStoreOp { UploadMaterial = 1 }

    public enum CatalogManagerOp { Catalog = 1 }

    public enum AuditManagerOp { MediaInterpret = 1, CatalogInterpret }

    public class LogConverter
    {
        private static readonly Type[] OpTypes =
            { typeof(MaterialManagerOp), typeof(FileStoreOp), typeof(CatalogManagerOp), typeof(AuditManagerOp) };

        public static LogConverter Instance { get; } = new LogConverter();

        public int GetOpTypeInteger(object opCode) => Array.IndexOf(OpTypes, opCode.GetType()) + 1;
    }
}
