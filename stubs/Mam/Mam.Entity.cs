// Stand-in for the MAM entity library (Mam.Entity): the entities whose columns the search conditions name.
using Mam.EntityTransfer.Search;

namespace Mam.Entity
{
    public enum MaterialState { Unknown, Online, Nearline, Offline }

    public class Material
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int FolderId { get; set; }
        public int ParentMatId { get; set; }
        public MaterialState State { get; set; }
        public int PatternId { get; set; }
        public int AttachmentCount { get; set; }
        public bool InRecycleBin { get; set; }
    }

    public class MamFolder
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
    }

    public class MamFullTextItem
    {
        public int MatId { get; set; }
        public string Chinese { get; set; }
        public string Pinyin { get; set; }
        public string AccentPinyin { get; set; }
    }

    public class LogItem
    {
        public int MatId { get; set; }
        public int OpType { get; set; }
        public int OpCode { get; set; }
    }

    public class VSNetCatalog
    {
        public int MatId { get; set; }
        public string Item { get; set; }
        public string Content { get; set; }
    }

    public class MamPattern
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string[] LevelEntityNames { get; set; }

        public string GetEntityNameOfLevel(int level) => level < LevelEntityNames.Length ? LevelEntityNames[level] : null;
    }

    public class MamBackupJob
    {
        public int FolderId { get; set; }
        public bool IncludeSubFolder { get; set; }
        public SearchConditionGroup SearchCond { get; set; }
    }
}
