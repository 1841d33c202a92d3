// Stand-in for the game's ranking server (a game's server is not rebuilt): an HTTP server on this
// machine that keeps the registered rankings in memory and answers each request by its protocol
// (1 regist, 2 ranking, 3 reward, 4 exist reward, 5 current fish size), as the client's messages
// in src/RankingServer name them. Start: dotnet run --project stubs/RankingServer [prefix], the
// prefix by default http://127.0.0.1:18181/ (src/Resources/AppSettings.json points the game there).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

public class RankingServerStandIn : IDisposable
{
    class Entry
    {
        public string socialId, userName, countryCode;
        public int fishId, fishSize, rankingWorldId, captureMapId;
        public DateTime registered;
    }

    readonly HttpListener m_listener = new HttpListener();
    readonly List<Entry> m_entries = new List<Entry>();
    readonly HashSet<string> m_rewarded = new HashSet<string>();

    public static void Main(string[] args)
    {
        using (var server = new RankingServerStandIn(args.Length > 0 ? args[0] : "http://127.0.0.1:18181/"))
        {
            Console.WriteLine("Ranking server stand-in listening; Enter stops it.");
            Console.ReadLine();
        }
    }

    public RankingServerStandIn(string prefix)
    {
        m_listener.Prefixes.Add(prefix);
        m_listener.Start();
        Task.Run(Serve);
    }

    public void Dispose() => m_listener.Close();

    async Task Serve()
    {
        while (m_listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await m_listener.GetContextAsync();
            }
            catch (Exception)
            {
                return;
            }
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            JObject reply;
            lock (m_entries)
                reply = Answer(JObject.Parse(body));
            byte[] bytes = Encoding.UTF8.GetBytes(reply.ToString(Newtonsoft.Json.Formatting.None));
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    JObject Answer(JObject request)
    {
        string socialId = (string)request["socialId"];
        int world = (int?)request["rankingWorldId"] ?? 0;
        bool isDaily = (bool?)request["isDaily"] ?? true;
        List<Entry> board = Board(world, isDaily);
        int myRank = board.FindIndex(e => e.socialId == socialId) + 1;
        switch ((int)request["protocol"])
        {
            case 1:
                var entry = request.ToObject<Entry>();
                entry.registered = DateTime.Now;
                Entry old = m_entries.Find(e => e.socialId == entry.socialId && e.rankingWorldId == entry.rankingWorldId && e.registered.Date == DateTime.Today);
                if (old == null || old.fishSize < entry.fishSize)
                {
                    m_entries.Remove(old);
                    m_entries.Add(entry);
                }
                return new JObject { ["error"] = 0 };
            case 2:
                return new JObject
                {
                    ["error"] = 0,
                    ["myRanking"] = myRank,
                    ["rankings"] = new JArray(board.Select((e, i) => new JObject
                    {
                        ["rank"] = i + 1, ["socialId"] = e.socialId, ["userName"] = e.userName,
                        ["fishId"] = e.fishId, ["fishSize"] = e.fishSize, ["countryCode"] = e.countryCode,
                    })),
                };
            case 3:
                bool paid = myRank > 0 && myRank <= 3 && m_rewarded.Add(RewardKey(socialId, world, isDaily));
                return new JObject
                {
                    ["error"] = 0,
                    ["ranking"] = myRank,
                    ["items"] = paid ? new JArray(new JObject { ["itemType"] = "c", ["itemCount"] = 40 - 10 * myRank }) : new JArray(),
                };
            case 4:
                return new JObject { ["error"] = 0, ["isExist"] = myRank > 0 && myRank <= 3 && !m_rewarded.Contains(RewardKey(socialId, world, isDaily)) };
            case 5:
                return new JObject { ["error"] = 0, ["fishSize"] = myRank > 0 ? board[myRank - 1].fishSize : 0 };
            default:
                return new JObject { ["error"] = 1 };
        }
    }

    // Today's entries of the world (daily) or this week's, biggest fish first.
    List<Entry> Board(int world, bool isDaily)
    {
        DateTime from = isDaily ? DateTime.Today : DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
        return m_entries.Where(e => e.rankingWorldId == world && e.registered >= from)
            .GroupBy(e => e.socialId).Select(g => g.OrderByDescending(e => e.fishSize).First())
            .OrderByDescending(e => e.fishSize).ToList();
    }

    static string RewardKey(string socialId, int world, bool isDaily) => socialId + "/" + world + "/" + isDaily + "/" + DateTime.Today.ToShortDateString();
}
