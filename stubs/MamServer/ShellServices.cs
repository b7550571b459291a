// Stand-ins for the shell's services that the module takes from its WorkItem: the client entrance that hands
// out the server, the pattern locator and the message box service.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Mam.Entity;
using Mam.Server;
using MamClient2.Infrastructure.Interface;
using MamInterface;

namespace MamServer
{
    public class ClientEntrance : IClientEntrance
    {
        public ClientEntrance(IMamServer server) { ServerHandle = server; }

        public IMamServer ServerHandle { get; }
    }

    public class PatternLocator : IPatternLocator
    {
        public PatternLocator(IEnumerable<MamPattern> patterns) { Patterns = patterns; }

        public IEnumerable<MamPattern> Patterns { get; }

        public MamPattern GetPattern(int id) => Patterns.FirstOrDefault(pattern => pattern.Id == id);
    }

    public class MessageBoxService : IMessageBoxService
    {
        public void ShowError(string message) => MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
}
