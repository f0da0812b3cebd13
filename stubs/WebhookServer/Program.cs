// Stand-in for Discord's webhook endpoint, for trying the webhook tool on this machine.
// POST /api/webhooks/{id}/{token} takes a JSON message, prints it and answers 204 No Content;
// a body that is not JSON, or has neither content nor embeds, gets 400; anything else gets 404.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;

// Accepts any webhook id and token, unlike Discord, which answers 404 for an unknown webhook;
// embeds are printed without Discord's checks on their values and lengths.
string port = args.Length > 0 ? args[0] : "5080";
var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine($"Webhook endpoint on http://127.0.0.1:{port}/api/webhooks/1/token");

while (true)
{
    var context = listener.GetContext();
    var request = context.Request;
    string[] path = request.Url!.AbsolutePath.Trim('/').Split('/');
    if (request.HttpMethod != "POST" || path.Length != 4 || path[0] != "api" || path[1] != "webhooks")
    {
        Answer(context, 404, "404: Not Found");
        continue;
    }

    string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
    JsonElement message;
    try
    {
        message = JsonDocument.Parse(body).RootElement;
    }
    catch (JsonException)
    {
        Answer(context, 400, "The request body contains invalid JSON.");
        continue;
    }

    bool hasContent = message.TryGetProperty("content", out var content) && content.ValueKind == JsonValueKind.String && content.GetString() != "";
    bool hasEmbeds = message.TryGetProperty("embeds", out var embeds) && embeds.ValueKind == JsonValueKind.Array && embeds.GetArrayLength() > 0;
    if (!hasContent && !hasEmbeds)
    {
        Answer(context, 400, "Cannot send an empty message");
        continue;
    }

    Console.WriteLine($"webhook {path[2]}:");
    if (hasContent)
        Console.WriteLine($"  {content.GetString()}");
    if (hasEmbeds)
    {
        foreach (var embed in embeds.EnumerateArray())
        {
            Console.WriteLine($"  embed: {Text(embed, "title")}");
            Console.WriteLine($"    {Text(embed, "description")}");
            Console.WriteLine($"    color {Text(embed, "color")}");
            if (embed.TryGetProperty("image", out var image))
                Console.WriteLine($"    image {Text(image, "url")}");
            if (embed.TryGetProperty("fields", out var fields) && fields.ValueKind == JsonValueKind.Array)
                foreach (var field in fields.EnumerateArray())
                    Console.WriteLine($"    {Text(field, "name")}: {Text(field, "value")}");
        }
    }
    context.Response.StatusCode = 204;
    context.Response.Close();
}

static string Text(JsonElement element, string name) =>
    element.ValueKind == JsonValueKind.Object && element.TryGetProperty(name, out var value) ? value.ToString() : "";

static void Answer(HttpListenerContext context, int status, string message)
{
    // Error bodies here hold only a message, while Discord's also carry a numeric error code.
    byte[] json = JsonSerializer.SerializeToUtf8Bytes(new { message });
    context.Response.StatusCode = status;
    context.Response.ContentType = "application/json";
    context.Response.OutputStream.Write(json);
    context.Response.Close();
}
