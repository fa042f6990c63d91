// Stand-in for the cloud services: the SignalR hub that pushes a user's session messages.
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR;

namespace CloudStandIn
{
    /// <summary>
    /// A connection joins the group of the user named by its access token; messages emitted to
    /// that user's sessions are sent to the group with the method "onMessage".
    /// </summary>
    public class PushHub : Hub
    {
        public const string c_onMessage = "onMessage";

        public override async Task OnConnectedAsync()
        {
            var request = Context.GetHttpContext().Request;
            string token = request.Query["access_token"].ToString();
            if (string.IsNullOrEmpty(token))
            {
                token = ProtoJson.BearerToken(request);
            }
            string email = string.IsNullOrEmpty(token) ? string.Empty : ProtoJson.EmailOf(token);
            if (email.Length == 0)
            {
                Context.Abort();
                return;
            }
            await Groups.AddToGroupAsync(Context.ConnectionId, email);
            await base.OnConnectedAsync();
        }
    }
}
