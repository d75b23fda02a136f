/*
 * SignalR hub where each connection joins or leaves a group named by a journal id, so messages
 * sent to that group reach its members.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR;

namespace PelveTix.Base.Server.Hubs;

public class JournalHub : Hub
{
    public async Task JoinJournal(string journalId)
    {
        await Groups.AddToGroupAsync(Context.ConnectionId, journalId);
    }

    public async Task LeaveJournal(string journalId)
    {
        await Groups.RemoveFromGroupAsync(Context.ConnectionId, journalId);
    }
}
