// Stand-in for the cloud services: reads and writes the protobuf-JSON bodies and the bearer
// tokens of the stand-in's endpoints.
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using GARTARO.C1.IdentityManagement;
using Google.Protobuf;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace CloudStandIn
{
    public static class ProtoJson
    {
        public const string c_emailClaim = "email";

        private static readonly JsonParser s_parser = JsonParser.Default;
        private static readonly JsonFormatter s_formatter = JsonFormatter.Default;

        public static async Task<T> Read<T>(HttpRequest argRequest) where T : IMessage<T>, new()
        {
            using (var reader = new StreamReader(argRequest.Body))
            {
                return s_parser.Parse<T>(await reader.ReadToEndAsync());
            }
        }

        /// <summary>
        /// Maps a POST whose body is TRequest: 401 without a bearer token, otherwise the handler
        /// gets the request, the caller's email and the HTTP request, one call at a time under the
        /// lock.
        /// </summary>
        public static void MapPost<TRequest>(WebApplication argApp, string argPath, object argLock,
            Func<TRequest, string, HttpRequest, IResult> argHandler) where TRequest : IMessage<TRequest>, new()
        {
            argApp.MapPost(argPath, async (HttpRequest request) =>
            {
                string token = BearerToken(request);
                if (token == null)
                {
                    return Results.Unauthorized();
                }
                TRequest message = await Read<TRequest>(request);
                lock (argLock)
                {
                    return argHandler(message, EmailOf(token), request);
                }
            });
        }

        public static IResult Ok(IMessage argMessage)
        {
            return Results.Content(s_formatter.Format(argMessage), "application/json");
        }

        public static string Format(IMessage argMessage)
        {
            return s_formatter.Format(argMessage);
        }

        /// <summary>
        /// The bearer token of the request, or null without one.
        /// </summary>
        public static string BearerToken(HttpRequest argRequest)
        {
            string header = argRequest.Headers.Authorization.ToString();
            const string prefix = "Bearer ";
            if (!header.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            string token = header.Substring(prefix.Length).Trim();
            return token.Length == 0 ? null : token;
        }

        /// <summary>
        /// The email of the token's user, empty when the token names none.
        /// </summary>
        public static string EmailOf(string argToken)
        {
            return new TokenParser().GetEmailFromToken(argToken) ?? string.Empty;
        }

        /// <summary>
        /// An unsigned JWT carrying the claims, each with a new id.
        /// </summary>
        public static string UnsignedToken(IEnumerable<KeyValuePair<string, string>> argClaims)
        {
            var claims = argClaims.Select(c => new Claim(c.Key, c.Value)).ToList();
            claims.Add(new Claim(JwtRegisteredClaimNames.Jti, Guid.NewGuid().ToString()));
            return new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(claims: claims));
        }
    }
}
