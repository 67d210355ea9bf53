// Stand-in for SendGrid's mail API, for local runs and tests only: it serves POST /v3/mail/send
// and nothing else, and keeps each accepted message as one JSON file in its outbox folder
// instead of delivering it. Start it with
//   dotnet run --project stubs/SendGrid --urls http://127.0.0.1:5081 --Key <SendGridKey> --Outbox <folder>
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;

namespace SendGridStub {
    public static class MailApi {
        public static void Main (string[] args) {
            Build (args).Run ();
        }

        /// <summary>
        /// Key: the API key that requests must carry as "Authorization: Bearer"; Outbox: the folder
        /// that received messages are written to.
        /// </summary>
        public static WebApplication Build (string[] args) {
            var app = WebApplication.CreateBuilder (args).Build ();
            var key = app.Configuration["Key"];
            var outbox = app.Configuration["Outbox"] ?? "outbox";

            app.MapPost ("/v3/mail/send", async (HttpRequest request) => {
                if (key == null || request.Headers.Authorization != "Bearer " + key) {
                    return Results.Unauthorized ();
                }

                var mail = await JsonNode.ParseAsync (request.Body);
                var message = new JsonObject {
                    ["from"] = mail["from"]?["email"]?.GetValue<string> (),
                    ["to"] = new JsonArray (mail["personalizations"].AsArray ()
                        .SelectMany (personalization => personalization["to"].AsArray ())
                        .Select (to => JsonValue.Create (to["email"].GetValue<string> ())).ToArray<JsonNode> ()),
                    ["subject"] = mail["subject"]?.GetValue<string> (),
                    ["html"] = mail["content"]?.AsArray ()
                        .FirstOrDefault (content => content["type"].GetValue<string> () == "text/html")?["value"]?.GetValue<string> (),
                };
                Directory.CreateDirectory (outbox);
                await File.WriteAllTextAsync (Path.Combine (outbox, $"{DateTime.UtcNow:yyyyMMddHHmmssfff}-{Guid.NewGuid ():N}.json"), message.ToJsonString ());
                return Results.Accepted ();
            });
            return app;
        }
    }
}
