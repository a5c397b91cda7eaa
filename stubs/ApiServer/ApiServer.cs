// Stand-in for the courier company's API server (and the client-list file it is found by): a small HTTP
// server on loopback that answers every call that TelriNor.Shared.Main makes. Each answer is computed
// from the data file (clients, users, shipments, notifications) and from what was posted; dates in the
// data are day offsets from today. Answers use the app's models' property names (Newtonsoft, PascalCase).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TelriNor.ApiServer
{
    public sealed record StoredPickup(int PickupID, int? UserID, JObject Pickup);

    public sealed class ApiServer : IDisposable
    {
        static readonly (int, object) NotFound = (404, null), Unauthorized = (401, null);
        static readonly string[] ShipmentLists = { "All", "Delivered", "Returned", "Processing" };

        readonly JObject data;
        readonly HttpListener listener = new HttpListener();
        readonly object gate = new object();
        readonly Dictionary<string, JObject> sessions = new Dictionary<string, JObject>();
        readonly List<StoredPickup> pickups = new List<StoredPickup>();
        readonly List<JObject> customers = new List<JObject>();
        readonly Dictionary<int, string> fcmTokens = new Dictionary<int, string>();
        readonly HashSet<int> dismissedSerials = new HashSet<int>();
        readonly string stateFile;
        int nextSessionId = 1, nextPickupId = 1, nextCustomerId = 1;

        /// <summary>stateFile, when given, keeps what was stored (sessions, pickups, customers, tokens,
        /// dismissals) across restarts, as the real server's database does.</summary>
        public ApiServer(string dataFile, int port, string stateFile = null)
        {
            data = JObject.Parse(File.ReadAllText(dataFile));
            this.stateFile = stateFile;
            if (stateFile != null && File.Exists(stateFile))
                JsonConvert.PopulateObject(File.ReadAllText(stateFile), new State(this));
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            BaseAddress = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(BaseAddress);
        }

        public string BaseAddress { get; }
        public string ClientListUrl => BaseAddress + "ClientsJSON/";

        public IReadOnlyList<StoredPickup> Pickups { get { lock (gate) return pickups.ToList(); } }
        public IReadOnlyList<JObject> Customers { get { lock (gate) return customers.ToList(); } }
        public IReadOnlyDictionary<int, string> FcmTokens { get { lock (gate) return new Dictionary<int, string>(fcmTokens); } }
        public IReadOnlyCollection<int> DismissedSerials { get { lock (gate) return dismissedSerials.ToList(); } }
        public IReadOnlyCollection<string> ActiveSessionTokens { get { lock (gate) return sessions.Keys.ToList(); } }

        /// <summary>The stored part of the server, as written to the state file.</summary>
        sealed class State
        {
            readonly ApiServer server;
            public State(ApiServer server) => this.server = server;
            public Dictionary<string, JObject> Sessions => server.sessions;
            public List<StoredPickup> Pickups => server.pickups;
            public List<JObject> Customers => server.customers;
            public Dictionary<int, string> FcmTokens => server.fcmTokens;
            public HashSet<int> DismissedSerials => server.dismissedSerials;
            public int[] NextIds
            {
                get => new[] { server.nextSessionId, server.nextPickupId, server.nextCustomerId };
                set => (server.nextSessionId, server.nextPickupId, server.nextCustomerId) = (value[0], value[1], value[2]);
            }
        }

        public void Start()
        {
            listener.Start();
            Task.Run(Serve);
        }

        public void Dispose() => listener.Close();

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }

                (int status, object body) answer;
                try
                {
                    lock (gate)
                    {
                        answer = Route(context.Request);
                        if (stateFile != null && context.Request.HttpMethod != "GET")
                            File.WriteAllText(stateFile, JsonConvert.SerializeObject(new State(this)));
                    }
                }
                catch (Exception) { answer = (500, null); }

                var response = context.Response;
                response.StatusCode = answer.status;
                if (answer.body != null)
                {
                    response.ContentType = "application/json; charset=utf-8";
                    response.OutputStream.Write(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer.body)));
                }
                response.Close();
            }
        }

        (int, object) Route(HttpListenerRequest request)
        {
            string path = Uri.UnescapeDataString(request.Url.AbsolutePath);
            if (request.HttpMethod == "GET" && path == "/ClientsJSON/TelriNor.json")
                return Ok(new JObject { ["ClientsList"] = new JArray(data["Clients"].Select(c => ClientJson(c["Client"]))) });

            var client = data["Clients"].FirstOrDefault(c => (string)c["Client"]["ClientID"] == request.Headers["ApplicationID"]);
            string apiPath = "/" + (string)client?["Client"]["APIPath"];
            if (client == null || !path.StartsWith(apiPath))
                return NotFound;

            string route = request.HttpMethod + " " + path.Substring(apiPath.Length);
            var body = ReadBody(request);
            int clientId = (int)client["Client"]["ClientID"];

            switch (route)
            {
                case "GET Free/V4/GetFreeInfo": return Ok(client["FreeInfo"]);
                case "POST Free/V5/SavePickup": return SavePickup(body, null);
                case "POST Free/V2/SaveCustomer": return SaveCustomer(body);
                case "POST ClientUsers/V4/Login": return Login(body, clientId);
            }

            if (!route.Contains(" ClientUsers/"))
                return NotFound;
            string token = request.Headers["AccessToken"];
            if (token == null || !sessions.TryGetValue(token, out var session))
                return Unauthorized;
            int user = (int)session["UserID"];

            switch (route)
            {
                case "PUT ClientUsers/Logout":
                    sessions.Remove(token);
                    return Ok(true);
                case "POST ClientUsers/V5/SavePickup": return SavePickup(body, user);
                case "GET ClientUsers/V5/GetShipmentsSummary": return Ok(Summary(user));
                case "POST ClientUsers/V4/UpdateTokenFCM":
                    fcmTokens[user] = (string)body["TokenFCM"];
                    return Ok(true);
                case "POST ClientUsers/V5/GetActiveNotifications":
                    return Ok(new JObject { ["Notifications"] = new JArray(ActiveNotifications(user).Select(n => n["Notification"])) });
            }

            if (TryArgument(route, "GET ClientUsers/V4/GetShipmentDetails/", out string awb))
            {
                var shipment = UserShipments(user).FirstOrDefault(s => (string)s["Shipment"]["AWB"] == awb);
                return shipment == null ? NotFound : Ok(ShipmentJson(shipment));
            }
            if (TryArgument(route, "POST ClientUsers/V4/GetShipments", out string list) && ShipmentLists.Contains(list))
                return Ok(new JObject { ["Shipments"] = new JArray(Inquire(user, list, body).Select(ShipmentJson)) });
            if (TryArgument(route, "POST ClientUsers/V5/DismissNotification/", out string serial))
            {
                var notification = ActiveNotifications(user).FirstOrDefault(n => (string)n["Notification"]["Serial"] == serial);
                if (notification == null)
                    return NotFound;
                dismissedSerials.Add((int)notification["Notification"]["Serial"]);
                return Ok(true);
            }
            return NotFound;
        }

        static (int, object) Ok(object body) => (200, body);

        static bool TryArgument(string route, string prefix, out string argument)
        {
            argument = route.StartsWith(prefix) ? route.Substring(prefix.Length) : null;
            return argument != null;
        }

        static JObject ReadBody(HttpListenerRequest request)
        {
            using var reader = new StreamReader(request.InputStream, Encoding.UTF8);
            string text = reader.ReadToEnd();
            return text.Trim().Length == 0 ? new JObject() : JToken.Parse(text) as JObject ?? new JObject();
        }

        static DateTime Day(JToken record) => DateTime.Today.AddDays((int)record["DayOffset"]);

        JObject ClientJson(JToken client)
        {
            var answer = (JObject)client.DeepClone();
            answer["APIHost"] = BaseAddress;
            return answer;
        }

        (int, object) Login(JObject body, int clientId)
        {
            var user = data["Users"].FirstOrDefault(u => string.Equals((string)u["Username"], (string)body["Username"], StringComparison.OrdinalIgnoreCase));
            if (user == null || (string)user["Password"] != (string)body["Password"] || (int)user["UserInfo"]["ClientID"] != clientId)
                return Unauthorized;

            var session = new JObject
            {
                ["SessionID"] = nextSessionId++,
                ["UserID"] = user["UserID"],
                ["ClientID"] = clientId,
                ["LoginTime"] = DateTime.Now,
                ["IsActive"] = true,
                ["AccessToken"] = Guid.NewGuid().ToString("N"),
            };
            sessions[(string)session["AccessToken"]] = session;
            return Ok(new JObject { ["Session"] = session, ["UserInfo"] = user["UserInfo"], ["ShimpmentsSummary"] = Summary((int)user["UserID"]) });
        }

        IEnumerable<JToken> UserShipments(int user) => data["Shipments"].Where(s => (int)s["UserID"] == user);

        IEnumerable<JToken> ActiveNotifications(int user) =>
            data["Notifications"].Where(n => (int)n["UserID"] == user && !dismissedSerials.Contains((int)n["Notification"]["Serial"]));

        IEnumerable<JToken> Inquire(int user, string list, JObject inquiry)
        {
            var from = ((DateTime?)inquiry["FromDate"])?.Date ?? DateTime.MinValue;
            var to = ((DateTime?)inquiry["ToDate"])?.Date ?? DateTime.MaxValue;
            var awbs = ((string)inquiry["AWBs"] ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            return UserShipments(user).Where(s =>
                (list == "All" || (string)s["Status"] == list)
                && Day(s) >= from && Day(s) <= to
                && (awbs.Length == 0 || awbs.Contains((string)s["Shipment"]["AWB"])));
        }

        static JObject ShipmentJson(JToken shipment)
        {
            var answer = (JObject)shipment["Shipment"].DeepClone();
            answer["Tracking"] = new JArray(shipment["Tracking"].Select(step => new JObject
            {
                ["AWB"] = answer["AWB"],
                ["AuditDate"] = Day(step).Add(TimeSpan.Parse((string)step["Time"])).ToString("s"),
                ["StatusName"] = step["StatusName"],
                ["ReasonName"] = step["ReasonName"],
                ["Recipient"] = step["Recipient"],
                ["RecipientName"] = step["RecipientName"],
                ["ProgressStatus"] = step["ProgressStatus"],
            }));
            return answer;
        }

        JObject Summary(int user)
        {
            var shipments = UserShipments(user).ToList();
            List<JToken> Of(string status) => shipments.Where(s => (string)s["Status"] == status).ToList();
            var delivered = Of("Delivered");
            var paid = delivered.Where(s => (bool)s["Shipment"]["IsPaid"]).ToList();
            double total = delivered.Sum(s => (double)s["COD"]), paidValue = paid.Sum(s => (double)s["COD"]);

            return new JObject
            {
                ["MainSummary"] = new JObject
                {
                    ["AllShimpments"] = shipments.Count,
                    ["Delivered"] = delivered.Count,
                    ["Returned"] = Of("Returned").Count,
                    ["Processing"] = Of("Processing").Count,
                },
                ["ReturnedReasons"] = new JArray(Of("Returned").GroupBy(s => (string)s["Shipment"]["ReasonName"])
                    .Select(g => new JObject { ["ReasonName"] = g.Key, ["ReasonValue"] = g.Count() })),
                ["Payments"] = new JObject
                {
                    ["TotalValue"] = total,
                    ["PaidValue"] = paidValue,
                    ["Balance"] = total - paidValue,
                    ["PaidShipments"] = paid.Count,
                    ["UnPaidShipments"] = delivered.Count - paid.Count,
                },
            };
        }

        (int, object) SavePickup(JObject pickup, int? user)
        {
            if (((int?)pickup["NumberOfAWBs"] ?? 0) < 1)
                return Ok(new JObject { ["HasError"] = true, ["ErrorMsg"] = "The number of AWBs must be at least 1." });

            var stored = new StoredPickup(nextPickupId++, user, pickup);
            pickups.Add(stored);
            return Ok(new JObject { ["HasError"] = false, ["ErrorMsg"] = null, ["PickupID"] = stored.PickupID, ["Pickup"] = pickup.DeepClone() });
        }

        (int, object) SaveCustomer(JObject customer)
        {
            string userName = (string)customer["UserName"];
            bool taken = customers.Any(c => string.Equals((string)c["UserName"], userName, StringComparison.OrdinalIgnoreCase))
                || data["Users"].Any(u => string.Equals((string)u["Username"], userName, StringComparison.OrdinalIgnoreCase));
            if (taken)
                return Ok(new JObject { ["HasError"] = true, ["ErrorMsg"] = $"The user name '{userName}' is already taken." });

            customer["CustomerID"] = nextCustomerId++;
            customers.Add(customer);
            return Ok(new JObject { ["HasError"] = false, ["ErrorMsg"] = null, ["Customer"] = customer.DeepClone() });
        }
    }
}
