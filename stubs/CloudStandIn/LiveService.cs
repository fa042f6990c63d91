// Stand-in for the cloud services: the live sharing service (sessions, projects, messages,
// thumbnails), its state kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using BriviVel.Cloud;
using Google.Protobuf;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.SignalR;

namespace CloudStandIn
{
    public class LiveService
    {
        private const uint c_sessionQuotaLimit = 100;

        /// <summary>
        /// A 1x1 transparent PNG, the placeholder for every thumbnail.
        /// </summary>
        private static readonly byte[] s_placeholderPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

        private readonly IHubContext<PushHub> m_hub;
        private readonly List<CloudSession> m_sessions = new List<CloudSession>();
        private readonly Dictionary<string, List<Message>> m_messages = new Dictionary<string, List<Message>>();
        private readonly List<CloudProject> m_projects = new List<CloudProject>();
        private readonly object m_lock = new object();

        public LiveService(IHubContext<PushHub> argHub)
        {
            m_hub = argHub;
        }

        public void Map(WebApplication argApp)
        {
            ProtoJson.MapPost<CreateRequest>(argApp, "/api/v1/session/create/", m_lock, Create);
            ProtoJson.MapPost<ResumeRequest>(argApp, "/api/v1/session/resume/", m_lock, Resume);
            ProtoJson.MapPost<ResumeRequest>(argApp, "/api/v1/session/hydrate/", m_lock, Resume);
            ProtoJson.MapPost<UpdateRequest>(argApp, "/api/v1/session/update/", m_lock, Update);
            ProtoJson.MapPost<DeleteRequest>(argApp, "/api/v1/session/delete/", m_lock, Delete);
            ProtoJson.MapPost<CloudSessionListRequest>(argApp, "/api/v1/sessions/list/", m_lock, List);
            ProtoJson.MapPost<EmitRequest>(argApp, "/api/v1/emit/", m_lock, Emit);
            ProtoJson.MapPost<MessagesRequest>(argApp, "/api/v1/session/messages/", m_lock, Messages);
            ProtoJson.MapPost<StateRequest>(argApp, "/api/v1/session/state/", m_lock, State);
            ProtoJson.MapPost<CollectionStatusRequest>(argApp, "/api/v1/collection/status/", m_lock, CollectionStatus);
            ProtoJson.MapPost<BulkSessionCreateRequest>(argApp, "/api/v1/bulk/session/create/", m_lock, BulkCreate);
            ProtoJson.MapPost<ProjectCreateRequest>(argApp, "/api/v1/project/create/", m_lock, ProjectCreate);
            ProtoJson.MapPost<ProjectListRequest>(argApp, "/api/v1/projects/list/", m_lock, ProjectList);
            ProtoJson.MapPost<ProjectStatusRequest>(argApp, "/api/v1/project/status/", m_lock, ProjectStatus);
            ProtoJson.MapPost<ProjectDeleteRequest>(argApp, "/api/v1/project/delete/", m_lock, ProjectDelete);
            Thumbnail(argApp, "/api/v1/session/{uuid}/thumbnail/", argUuid => m_sessions.Any(s => s.Uuid == argUuid));
            Thumbnail(argApp, "/api/v1/project/{uuid}/thumbnail/", argUuid => m_projects.Any(p => p.Uuid == argUuid));
        }

        private void Thumbnail(WebApplication argApp, string argPath, Func<string, bool> argExists)
        {
            argApp.MapGet(argPath, (HttpRequest request, string uuid) =>
            {
                if (ProtoJson.BearerToken(request) == null)
                {
                    return Results.Unauthorized();
                }
                lock (m_lock)
                {
                    return argExists(uuid) ? Results.Bytes(s_placeholderPng, "image/png") : Results.NotFound();
                }
            });
        }

        private IResult Create(CreateRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            if (m_sessions.Any(s => s.CollectionUuid == argRequest.CollectionUuid))
            {
                return Results.Conflict();
            }
            CloudSession session = NewSession(argCaller, argRequest.ResourceUuid, argRequest.CollectionUuid, argRequest.DisplayName,
                argRequest.DocumentName, argRequest.ExpirationInDays, argRequest.ProcessRecipeName, argRequest.ParentUuid);
            session.IsPasswordProtected = !string.IsNullOrEmpty(argRequest.PasswordDigest);
            return ProtoJson.Ok(new CreateResponse
            {
                CloudSession = session,
                Signalr = SignalRFor(argCaller, argHttp),
                AccessToken = SessionToken(argCaller, session),
                CurrentQuota = QuotaOf(argCaller)
            });
        }

        private IResult Resume(ResumeRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            CloudSession session = FindSession(argRequest.CloudSessionUuid);
            if (session == null)
            {
                return Results.NotFound();
            }
            return ProtoJson.Ok(new ResumeResponse
            {
                CloudSession = session,
                Signalr = SignalRFor(argCaller, argHttp),
                LastMessageReceived = m_messages[session.Uuid].LastOrDefault()?.Uuid ?? string.Empty,
                AccessToken = SessionToken(argCaller, session)
            });
        }

        private IResult Update(UpdateRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            CloudSession session = FindSession(argRequest.CloudSessionUuid);
            if (session == null)
            {
                return Results.NotFound();
            }
            session.DisplayName = argRequest.DisplayName;
            return ProtoJson.Ok(new UpdateResponse { CloudSession = session });
        }

        private IResult Delete(DeleteRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            CloudSession session = FindSession(argRequest.CloudSessionUuid);
            if (session == null)
            {
                return Results.NotFound();
            }
            m_sessions.Remove(session);
            m_messages.Remove(session.Uuid);
            return ProtoJson.Ok(new DeleteResponse());
        }

        private IResult List(CloudSessionListRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            IEnumerable<CloudSession> sessions = m_sessions;
            if (argRequest.ResourceUuid.Length > 0)
            {
                sessions = sessions.Where(s => s.ResourceUuid == argRequest.ResourceUuid);
            }
            if (argRequest.ProjectUuid.Length > 0)
            {
                sessions = sessions.Where(s => s.ParentUuid == argRequest.ProjectUuid);
            }
            if (argRequest.ExcludeProjectSessions == CloudSessionListRequest.Types.ExcludesProjectSessions.Exclude)
            {
                sessions = sessions.Where(s => s.ParentUuid.Length == 0);
            }
            var response = new CloudSessionListResponse
            {
                AccessToken = UserToken(argCaller),
                CurrentQuota = QuotaOf(argCaller)
            };
            response.CloudSessions.AddRange(sessions);
            return ProtoJson.Ok(response);
        }

        /// <summary>
        /// Stores the message for its session and pushes it to the session owner's connections.
        /// </summary>
        private IResult Emit(EmitRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            CloudSession session = FindSession(argRequest.CloudSessionUuid);
            if (session == null)
            {
                return Results.NotFound();
            }
            Message message = argRequest.Message?.Clone() ?? new Message();
            if (message.Uuid.Length == 0)
            {
                message.Uuid = Guid.NewGuid().ToString();
            }
            message.CreatedAt = DateTime.UtcNow.ToString("o");
            message.CloudSessionUuid = session.Uuid;
            message.CreatedBy = new User { Email = argCaller };
            m_messages[session.Uuid].Add(message);

            JsonElement pushed = JsonDocument.Parse(ProtoJson.Format(message)).RootElement;
            _ = m_hub.Clients.Group(session.CreatedBy.Email).SendAsync(PushHub.c_onMessage, pushed);
            return ProtoJson.Ok(new EmitResponse());
        }

        private IResult Messages(MessagesRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            if (!m_messages.TryGetValue(argRequest.CloudSessionUuid, out List<Message> messages))
            {
                return Results.NotFound();
            }
            int since = messages.FindIndex(m => m.Uuid == argRequest.Since);
            var response = new MessagesResponse();
            response.Messages.AddRange(messages.Skip(since + 1));
            return ProtoJson.Ok(response);
        }

        /// <summary>
        /// The session's variants as its messages left them, in the order they were added.
        /// </summary>
        private IResult State(StateRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            if (!m_messages.TryGetValue(argRequest.CloudSessionUuid, out List<Message> messages))
            {
                return Results.NotFound();
            }
            var variants = new List<Variant>();
            foreach (Message message in messages)
            {
                switch (message.PayloadCase)
                {
                    case Message.PayloadOneofCase.VariantAdded:
                        variants.Add(message.VariantAdded);
                        break;
                    case Message.PayloadOneofCase.VariantUpdated:
                        int index = variants.FindIndex(v => v.Uuid == message.VariantUpdated.Uuid);
                        if (index >= 0)
                        {
                            variants[index] = message.VariantUpdated;
                        }
                        break;
                    case Message.PayloadOneofCase.VariantDeleted:
                        variants.RemoveAll(v => v.Uuid == message.VariantDeleted.VariantUuid);
                        break;
                }
            }
            var response = new StateResponse();
            response.Variants.AddRange(variants);
            return ProtoJson.Ok(response);
        }

        private IResult CollectionStatus(CollectionStatusRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            CloudSession session = m_sessions.FirstOrDefault(s => s.CollectionUuid == argRequest.CollectionUuid);
            if (session == null)
            {
                return Results.NotFound();
            }
            return ProtoJson.Ok(new CollectionStatusResponse { CloudSession = session, CurrentQuota = QuotaOf(argCaller) });
        }

        private IResult BulkCreate(BulkSessionCreateRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            var response = new BulkSessionCreateResponse
            {
                Signalr = SignalRFor(argCaller, argHttp),
                AccessToken = UserToken(argCaller)
            };
            foreach (var collection in argRequest.CollectionList)
            {
                var entry = new BulkSessionCreateResponse.Types.CloudSessionAndResponse { CollectionUuid = collection.CollectionUuid };
                if (m_sessions.Any(s => s.CollectionUuid == collection.CollectionUuid))
                {
                    entry.StatusCode = StatusCodes.Status409Conflict;
                }
                else
                {
                    entry.StatusCode = StatusCodes.Status200OK;
                    entry.CloudSession = NewSession(argCaller, argRequest.ResourceUuid, collection.CollectionUuid, collection.DisplayName,
                        argRequest.DocumentName, argRequest.ExpirationInDays, argRequest.ProcessRecipeName, argRequest.ParentUuid);
                }
                response.CloudSessionList.Add(entry);
            }
            return ProtoJson.Ok(response);
        }

        private IResult ProjectCreate(ProjectCreateRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            var project = new CloudProject
            {
                Uuid = Guid.NewGuid().ToString(),
                ResourceUuid = argRequest.ResourceUuid,
                DocumentName = argRequest.DocumentName,
                DisplayName = argRequest.DisplayName,
                ProjectType = argRequest.ProjectType
            };
            m_projects.Add(project);
            return ProtoJson.Ok(new ProjectCreateResponse { CloudProject = project });
        }

        private IResult ProjectList(ProjectListRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            var response = new ProjectListResponse { AccessToken = UserToken(argCaller), CurrentQuota = QuotaOf(argCaller) };
            response.Projects.AddRange(m_projects);
            return ProtoJson.Ok(response);
        }

        private IResult ProjectStatus(ProjectStatusRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            CloudProject project = m_projects.FirstOrDefault(p => p.ResourceUuid == argRequest.ResourceUuid && p.ProjectType == argRequest.ProjectType);
            if (project == null)
            {
                return Results.NotFound();
            }
            return ProtoJson.Ok(new ProjectStatusResponse { CloudProject = project, CurrentQuota = QuotaOf(argCaller) });
        }

        private IResult ProjectDelete(ProjectDeleteRequest argRequest, string argCaller, HttpRequest argHttp)
        {
            int removed = m_projects.RemoveAll(p => p.Uuid == argRequest.ProjectUuid);
            return removed == 0 ? Results.NotFound() : ProtoJson.Ok(new ProjectDeleteResponse());
        }

        private CloudSession NewSession(string argCaller, string argResourceUuid, string argCollectionUuid, string argDisplayName,
            string argDocumentName, uint argExpirationInDays, string argRecipe, string argParentUuid)
        {
            DateTime now = DateTime.UtcNow;
            var session = new CloudSession
            {
                Uuid = Guid.NewGuid().ToString(),
                ResourceUuid = argResourceUuid,
                CollectionUuid = argCollectionUuid,
                DisplayName = argDisplayName,
                DocumentName = argDocumentName,
                ProcessRecipeName = argRecipe,
                ParentUuid = argParentUuid,
                CreatedAt = now.ToString("o"),
                ExpiresAt = now.AddDays(argExpirationInDays).ToString("o"),
                CreatedBy = new User { Email = argCaller }
            };
            m_sessions.Add(session);
            m_messages.Add(session.Uuid, new List<Message>());
            return session;
        }

        private CloudSession FindSession(string argUuid)
        {
            return m_sessions.FirstOrDefault(s => s.Uuid == argUuid);
        }

        private CurrentQuota QuotaOf(string argCaller)
        {
            uint used = (uint)m_sessions.Count(s => s.CreatedBy.Email == argCaller);
            return new CurrentQuota
            {
                Quota = new Quota { Type = "sessions", Used = used, Limit = c_sessionQuotaLimit },
                State = used < c_sessionQuotaLimit
                    ? CurrentQuota.Types.QuotaStatus.HasRemainingQuota
                    : CurrentQuota.Types.QuotaStatus.PromptToUpgrade
            };
        }

        /// <summary>
        /// The hub's URL and the caller's push token: the push connection belongs to the user.
        /// </summary>
        private static SignalR SignalRFor(string argCaller, HttpRequest argHttp)
        {
            return new SignalR { Url = StandInServer.UrlFor(argHttp, StandInServer.c_hubPath), AccessToken = UserToken(argCaller) };
        }

        private static string UserToken(string argCaller)
        {
            return ProtoJson.UnsignedToken(new Dictionary<string, string> { { ProtoJson.c_emailClaim, argCaller } });
        }

        private static string SessionToken(string argCaller, CloudSession argSession)
        {
            return ProtoJson.UnsignedToken(new Dictionary<string, string>
            {
                { ProtoJson.c_emailClaim, argCaller },
                { "cloud_session_uuid", argSession.Uuid }
            });
        }
    }
}
