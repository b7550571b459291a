// The shell's part: a root WorkItem with an in-memory MAM server and the shell's services, a form with the
// ConditionPartLayout workspace, the condition module loaded into it, and each search result written out.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Mam;
using Mam.Entity;
using Mam.Server;
using MamClient2.ConditionPart;
using MamClient2.ConditionPart.Constants;
using MamClient2.Infrastructure.Interface;
using MamServer;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace MamClient2.Example
{
    public static class Program
    {
        /// <summary>
        /// WinForms needs the UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // The client size equals the 470 by 460 that LayoutView sets for itself, and the
            // workspace docked inside fills it.
            Form form = new Form { Text = "MamClient2", ClientSize = new Size(470, 460) };
            WorkItem root = CreateRootWorkItem(form);
            // AddNew creates the writer inside the WorkItem so the event broker registers its
            // subscription; doing it before Load has it subscribed before the module runs.
            root.AddNew<ResultWriter>();
            root.AddNew<Module>().Load();
            // Blocks until the form closes; search results reach the console meanwhile through
            // ResultWriter.
            Application.Run(form);
        }

        public static WorkItem CreateRootWorkItem(Form form)
        {
            MemoryMamServer server = new MemoryMamServer();
            // Folders 2 and 3 sit under 1, so a subfolder search of folder 1 covers all three
            // folders. Materials 20 and 21 have FolderId 0, so no folder search returns them, but
            // they raise AttachmentCount of 10 and 12 to 1. Material 13 appears only in
            // recycle-bin searches. With no conditions, that search yields 10, 11 and 12.
            server.Rows.AddRange(new object[]
            {
                new MamFolder { Id = 1 }, new MamFolder { Id = 2, ParentId = 1 }, new MamFolder { Id = 3, ParentId = 1 },
                new Material { Id = 10, Name = "Flood report", FolderId = 2, State = MaterialState.Online, PatternId = 1 },
                new Material { Id = 11, Name = "Election night", FolderId = 2, State = MaterialState.Offline, PatternId = 2 },
                new Material { Id = 12, Name = "Cup final", FolderId = 3, State = MaterialState.Online, PatternId = 2 },
                new Material { Id = 13, Name = "Old flood report", FolderId = 2, InRecycleBin = true },
                new Material { Id = 20, Name = "flood-script.doc", ParentMatId = 10 },
                new Material { Id = 21, Name = "final-score.xls", ParentMatId = 12 },
                new MamFullTextItem { MatId = 10, Chinese = "洪水 报道", Pinyin = "hong shui bao dao", AccentPinyin = "hóng shuǐ bào dào" },
                new MamFullTextItem { MatId = 11, Chinese = "选举 之夜", Pinyin = "xuan ju zhi ye", AccentPinyin = "xuǎn jǔ zhī yè" },
                new MamFullTextItem { MatId = 12, Chinese = "决赛 足球", Pinyin = "jue sai zu qiu", AccentPinyin = "jué sài zú qiú" },
                Log(10, MaterialManagerOp.Import), Log(11, FileStoreOp.UploadMaterial), Log(12, MaterialManagerOp.Import),
                Log(12, CatalogManagerOp.Catalog), Log(12, AuditManagerOp.MediaInterpret),
                new VSNetCatalog { MatId = 10, Item = "Title", Content = "Flood in the south" },
                new VSNetCatalog { MatId = 12, Item = "Keyword", Content = "football" }
            });
            // Full names are required: the server resolves a layout with Assembly.GetType on the
            // name and matches sub-condition rows by their type's FullName.
            server.CatalogEntityNames.Add(typeof(VSNetCatalog).FullName);

            WorkItem root = new WorkItem();
            root.Services.Add<IClientEntrance>(new ClientEntrance(server));
            // GetEntityNameOfLevel(1) gives the MamFullTextItem name for Sports, which materials
            // 11 and 12 use, but null for News, which has one level.
            root.Services.Add<IPatternLocator>(new PatternLocator(new[]
            {
                new MamPattern { Id = 1, Name = "News", LevelEntityNames = new[] { typeof(VSNetCatalog).FullName } },
                new MamPattern { Id = 2, Name = "Sports", LevelEntityNames = new[] { typeof(VSNetCatalog).FullName, typeof(MamFullTextItem).FullName } }
            }));
            root.Services.Add<IMessageBoxService>(new MessageBoxService());
            root.State["EnableMatStateCondition"] = true;

            // Registered by name before Load, with Dock fill so it follows the form's client area.
            Workspace workspace = new Workspace { Dock = DockStyle.Fill };
            form.Controls.Add(workspace);
            root.Workspaces.Add(WorkspaceNames.ConditionPartLayout, workspace);
            return root;
        }

        /// <summary>
        /// OpType is the 1-based index of op's enum type in LogConverter and OpCode is its value,
        /// so FileStoreOp.UploadMaterial gives 2 and 1. The cast throws unless op is an int or an
        /// int-based enum.
        /// </summary>
        private static LogItem Log(int matId, object op) =>
            new LogItem { MatId = matId, OpType = LogConverter.Instance.GetOpTypeInteger(op), OpCode = (int)op };
    }

    public class ResultWriter
    {
        /// <summary>
        /// UserInterface makes the broker call this on the UI thread.
        /// </summary>
        [EventSubscription("GottenMaterials", ThreadOption.UserInterface)]
        public void OnGottenMaterials(object sender, MamEventArgs<ICollection<Material>> e)
        {
            Console.WriteLine("{0} material(s):", e.Data.Count);
            foreach (Material material in e.Data)
                Console.WriteLine("  {0} {1}", material.Id, material.Name);
        }
    }
}
