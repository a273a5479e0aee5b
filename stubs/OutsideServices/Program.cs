// Stand-in for the outside HTTP services the programs call, one path prefix per service (the
// prefixed address is the service's base URL):
//   /docgen    document generator (020 DocumentGeneratorApiCaller): report lookup, PDF generation
//   /gateway   gateway (020 GatewayApiCaller): optical sort portal arming
//   /p2w       Process2Wine (020 Process2WineApiCaller): fields, intake tickets, ...
//   /viniteca  Viniteca (020 VinitecaApiCaller): login, context, parcels, entities, tickets, ...
//   /docadmin  DOCADMIN (032 DocadminApiCaller): document find, patch, bulk delete
//   /maps      Google Maps distance matrix (032 GoogleMapsTimeTravelProvider)
// Everything is held in memory. Records the callers only read (fields, parcels, entities,
// documents...) can be loaded at start from a JSON file given with --data:
//   { "p2w/fields": { "<id>": { ... } }, "viniteca/HarvestParcel": { ... }, "docadmin/documents": { "<cle>": { ... } } }
// Usage: OutsideServices [--urls http://127.0.0.1:5080] [--data seed.json]
using System.Collections.Concurrent;
using System.Globalization;
using System.Text;
using System.Text.Json.Nodes;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseUrls(builder.Configuration["urls"] ?? "http://127.0.0.1:5080");
// The Viniteca caller sends its headers as Latin-1.
builder.WebHost.ConfigureKestrel(o => o.RequestHeaderEncodingSelector = _ => Encoding.Latin1);
var app = builder.Build();
var store = new Store();
if (app.Configuration["data"] is { } seed) store.Load(seed);

IResult Get(string name, string id) => store[name].TryGetValue(id, out var item) ? Results.Json(item) : Results.NotFound();
IResult Delete(string name, string id) => store[name].TryRemove(id, out _) ? Results.Ok() : Results.NotFound();

// Document generator: a report name gets an id on first lookup; generation lays the posted data
// out as "path: value" lines in a PDF titled with the report name.
var reports = new ConcurrentDictionary<string, int>();
app.MapGet("/docgen/report", (string? applicationName, string? externalReportTypeID) =>
    string.IsNullOrEmpty(externalReportTypeID) ? Results.Json(Array.Empty<object>()) : Results.Json(new[]
    {
        new { reportId = reports.GetOrAdd(externalReportTypeID, _ => store.NextId()), name = externalReportTypeID, reportTypeVersionId = 1 }
    }));
app.MapPost("/docgen/Report/generate", async (int reportID, HttpRequest request) =>
{
    var name = reports.FirstOrDefault(r => r.Value == reportID).Key;
    if (name == null) return Results.NotFound($"Unknown report {reportID}");
    var lines = new List<string> { name, "" };
    Flatten(await JsonNode.ParseAsync(request.Body), "", lines);
    return Results.File(Pdf(lines), "application/pdf");
});

// Gateway: a portal holds one arming; arming it again for the pallet it already waits for is a conflict.
var armings = new ConcurrentDictionary<string, JsonObject>();
app.MapPost("/gateway/tri_optique_portique/portiques/{portalId}/armements", async (string portalId, HttpRequest request) =>
{
    var arming = await Body(request);
    if (string.IsNullOrEmpty(Str(arming["paletteCode"]))) return Results.Text("paletteCode manquant", statusCode: 400);
    if (armings.TryGetValue(portalId, out var current) && Str(current["paletteCode"]) == Str(arming["paletteCode"]))
        return Results.Text($"Le portique {portalId} est déjà armé pour la palette {Str(arming["paletteCode"])}", statusCode: 409);
    armings[portalId] = arming;
    return Results.Json(arming, statusCode: 201);
});

// Process2Wine: plain REST collections; list filters are query parameters matched on the item's properties.
var p2w = app.MapGroup("/p2w");
p2w.MapGet("/{collection}", (string collection, HttpRequest request) => Results.Json(new
{
    hasMore = false,
    data = store["p2w/" + collection].Values.Where(i => request.Query.All(q => Str(i[q.Key]) == q.Value.ToString())).ToList()
}));
p2w.MapGet("/{collection}/{id}", (string collection, string id) => Get("p2w/" + collection, id));
p2w.MapPost("/{collection}", async (string collection, HttpRequest request) =>
{
    var item = await Body(request);
    store.Add("p2w/" + collection, item, "id");
    return Results.Json(item, statusCode: 201);
});
p2w.MapPut("/{collection}/{id}", async (string collection, string id, HttpRequest request) =>
{
    var items = store["p2w/" + collection];
    if (!items.ContainsKey(id)) return Results.NotFound();
    var item = items[id] = await Body(request);
    return Results.Json(item);
});
p2w.MapDelete("/{collection}/{id}", (string collection, string id) => Delete("p2w/" + collection, id));

// Viniteca: a login hands out a bearer token (401 without a known one); the context (campaign,
// entities) posted by a user is kept for that user.
var sessions = new ConcurrentDictionary<string, string>();
var contexts = new ConcurrentDictionary<string, JsonObject>();
IResult Login(string user)
{
    var token = Guid.NewGuid().ToString("N");
    sessions[token] = user;
    var year = DateTime.Today.Year;
    return Results.Json(new { jwtToken = token, groupGroup = user, groups = new[] { user }, campaign = $"{year - 1}/{year}" });
}
var viniteca = app.MapGroup("/viniteca");
viniteca.MapGet("/LoginViniteca/{user}", (string user) => Login(user));
viniteca.MapGet("/InternalLoginViniteca", (HttpRequest request) =>
    string.IsNullOrEmpty(request.Headers["x-ids-login-viniteca"]) ? Results.Unauthorized() : Login(request.Headers["x-ids-login-viniteca"]!));
var vtk = viniteca.MapGroup("").AddEndpointFilter(async (context, next) =>
    sessions.ContainsKey(context.HttpContext.Request.Headers.Authorization.ToString().Replace("Bearer ", "")) ? await next(context) : Results.Unauthorized());
string User(HttpRequest request) => sessions[request.Headers.Authorization.ToString().Replace("Bearer ", "")];
vtk.MapPost("/context/{kind}", async (string kind, HttpRequest request) =>
{
    contexts.GetOrAdd(User(request), _ => new JsonObject())[kind] = await JsonNode.ParseAsync(request.Body);
    return Results.Ok();
});
vtk.MapGet("/{collection}", (string collection, HttpRequest request) =>
{
    IEnumerable<JsonObject> items = store["viniteca/" + collection].Values;
    if (Header(request, "x-ids-query-filter") is { } filter)
    {
        foreach (var (field, condition) in JsonNode.Parse(filter)!.AsObject())
            items = items.Where(i => Matches(i, field, Str(condition?["operator"]) ?? "equals", condition?["value"]));
    }
    if (Header(request, "x-ids-query-with-archive") == "false") items = items.Where(i => Str(i["archived"]) != "true");
    // Entities below the context ones are not modelled: with descendants asked, no entity filter applies.
    var entities = Header(request, "x-ids-context-entity") ?? contexts.GetValueOrDefault(User(request))?["entities"]?.ToJsonString();
    var codeFilters = new Dictionary<string, string?>
    {
        ["entityCode"] = Header(request, "x-ids-query-with-descendant-entity") == "true" ? null : entities,
        ["areaCode"] = Header(request, "x-ids-query-area-codes"),
        ["grapeVarietyCode"] = Header(request, "x-ids-query-grape-variety-codes")
    };
    foreach (var (field, codes) in codeFilters.Where(f => f.Value != null))
    {
        var list = JsonNode.Parse(codes!)!.AsArray().Select(Str).ToList();
        items = items.Where(i => !i.ContainsKey(field) || list.Contains(Str(i[field])));
    }
    return Results.Json(items.ToList());
});
vtk.MapGet("/{collection}/{id}", (string collection, string id) => Get("viniteca/" + collection, id));
// Tickets: the id property is "<collection>Id"; a body carrying an id replaces that record.
vtk.MapPost("/{collection}", async (string collection, HttpRequest request) =>
{
    var item = await Body(request);
    var idProperty = char.ToLowerInvariant(collection[0]) + collection[1..] + "Id";
    if (Str(item[idProperty]) is { } id) store["viniteca/" + collection][id] = item;
    else store.Add("viniteca/" + collection, item, idProperty);
    return Results.Json(item);
});
vtk.MapDelete("/{collection}/{id}", (string collection, string id) => Delete("viniteca/" + collection, id));

// DOCADMIN: documents keyed by "cle"; an identifier names them by key, DCA number or invoice number.
var documents = store["docadmin/documents"];
string[] identifierKinds = ["UniqueKey", "DocumentNumber", "InvoiceNumber"], identifierFields = ["cle", "numDca", "numFacture"];
IEnumerable<KeyValuePair<string, JsonObject>> Identified(JsonNode? identifier)
{
    var kind = Str(identifier?["identKind"]);
    var field = identifierFields[int.TryParse(kind, out var k) ? k : Array.IndexOf(identifierKinds, kind)];
    return documents.Where(d => Str(d.Value[field]) == Str(identifier?["identifier"])).ToList();
}
app.MapMethods("/docadmin/DocumentServices/find", ["PATCH"], async (HttpRequest request) =>
{
    var filter = (await Body(request))["filter"]?.AsObject() ?? new JsonObject();
    return Results.Json(documents.Values.Where(d => filter.Where(f => f.Value is JsonValue).All(f => Str(d[f.Key]) == Str(f.Value))).ToList());
});
app.MapMethods("/docadmin/DocumentServices/document", ["PATCH"], async (HttpRequest request) =>
{
    var patch = await Body(request);
    var targets = Identified(patch["identifier"]).Select(d => d.Value).ToList();
    if (targets.Count == 0) return Results.NotFound("Aucun document");
    foreach (var document in targets)
        foreach (var (key, value) in patch["values"]?.AsObject() ?? new JsonObject()) document[key] = value?.DeepClone();
    return Results.Json(targets);
});
app.MapPost("/docadmin/DocumentServices/bulk_delete", async (HttpRequest request) =>
{
    var deleted = 0;
    foreach (var identifier in (await Body(request))["idents"]?.AsArray() ?? [])
        foreach (var document in Identified(identifier)) deleted += documents.TryRemove(document.Key, out _) ? 1 : 0;
    return Results.Json(new { deleted });
});

// Google Maps distance matrix: great-circle distance, driven at 50 km/h on average.
app.MapGet("/maps/json", (string origins, string destinations) =>
{
    var from = origins.Split('|').Select(Point).ToList();
    var to = destinations.Split('|').Select(Point).ToList();
    if (from.Concat(to).Any(p => p == null)) return Results.Json(new { status = "INVALID_REQUEST" });
    return Results.Json(new
    {
        status = "OK",
        origin_addresses = origins.Split('|'),
        destination_addresses = destinations.Split('|'),
        rows = from.Select(o => new { elements = to.Select(d => Travel(o!.Value, d!.Value)).ToList() }).ToList()
    });
});

app.Run();

static async Task<JsonObject> Body(HttpRequest request) => (await JsonNode.ParseAsync(request.Body))?.AsObject() ?? new JsonObject();

static string? Str(JsonNode? node) => node is JsonValue v && v.TryGetValue<string>(out var s) ? s : node?.ToJsonString();

static string? Header(HttpRequest request, string name) => request.Headers[name];

// The callers filter with "equals" and "in" only.
static bool Matches(JsonObject item, string field, string op, JsonNode? value) => op switch
{
    "in" => value is JsonArray values && values.Any(v => Str(v) == Str(item[field])),
    "equals" => Str(value) == Str(item[field]),
    _ => false
};

static void Flatten(JsonNode? node, string path, List<string> lines)
{
    switch (node)
    {
        case JsonObject o:
            foreach (var (key, value) in o) Flatten(value, path == "" ? key : $"{path}.{key}", lines);
            break;
        case JsonArray a:
            for (var i = 0; i < a.Count; i++) Flatten(a[i], $"{path}[{i}]", lines);
            break;
        default:
            lines.Add($"{path}: {Str(node)}");
            break;
    }
}

// One Helvetica text line per entry, 60 lines a page.
static byte[] Pdf(List<string> lines)
{
    var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", "", "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>" };
    var kids = new List<string>();
    foreach (var page in lines.Chunk(60))
    {
        var text = new StringBuilder("BT /F1 10 Tf 12 TL 40 810 Td\n");
        foreach (var line in page) text.Append('(').Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
        text.Append("ET");
        objects.Add($"<< /Length {Encoding.Latin1.GetByteCount(text.ToString())} >>\nstream\n{text}\nendstream");
        objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {objects.Count} 0 R >>");
        kids.Add($"{objects.Count} 0 R");
    }
    objects[1] = $"<< /Type /Pages /Kids [{string.Join(" ", kids)}] /Count {kids.Count} >>";
    var pdf = new StringBuilder("%PDF-1.4\n");
    var offsets = new List<int>();
    for (var i = 0; i < objects.Count; i++)
    {
        offsets.Add(Encoding.Latin1.GetByteCount(pdf.ToString()));
        pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
    }
    var xref = Encoding.Latin1.GetByteCount(pdf.ToString());
    pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
    foreach (var offset in offsets) pdf.Append($"{offset:D10} 00000 n \n");
    pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
    return Encoding.Latin1.GetBytes(pdf.ToString());
}

static (double Lat, double Lng)? Point(string text) =>
    text.Split(',') is [var lat, var lng]
    && double.TryParse(lat, NumberStyles.Float, CultureInfo.InvariantCulture, out var la)
    && double.TryParse(lng, NumberStyles.Float, CultureInfo.InvariantCulture, out var ln) ? (la, ln) : null;

static object Travel((double Lat, double Lng) a, (double Lat, double Lng) b)
{
    var rad = Math.PI / 180;
    var h = Math.Pow(Math.Sin((b.Lat - a.Lat) * rad / 2), 2)
        + Math.Cos(a.Lat * rad) * Math.Cos(b.Lat * rad) * Math.Pow(Math.Sin((b.Lng - a.Lng) * rad / 2), 2);
    var meters = (int)Math.Round(2 * 6371000 * Math.Asin(Math.Sqrt(h)));
    var seconds = (int)Math.Round(meters / (50 / 3.6));
    return new
    {
        status = "OK",
        distance = new { value = meters, text = $"{meters / 1000.0:0.#} km" },
        duration = new { value = seconds, text = $"{seconds / 60} min" }
    };
}

/// <summary>Named collections of JSON records, keyed by id.</summary>
class Store
{
    private readonly ConcurrentDictionary<string, ConcurrentDictionary<string, JsonObject>> collections = new(StringComparer.OrdinalIgnoreCase);
    private int lastId;

    public ConcurrentDictionary<string, JsonObject> this[string name] => collections.GetOrAdd(name, _ => new());

    public int NextId() => Interlocked.Increment(ref lastId);

    /// <summary>Stores the item under a new numeric id, also written to its id property.</summary>
    public void Add(string name, JsonObject item, string idProperty)
    {
        int id;
        do id = NextId(); while (!this[name].TryAdd(id.ToString(), item));
        item[idProperty] = id;
    }

    public void Load(string file)
    {
        foreach (var (name, items) in JsonNode.Parse(File.ReadAllText(file))!.AsObject())
            foreach (var (id, item) in items!.AsObject()) this[name][id] = item!.DeepClone().AsObject();
    }
}
