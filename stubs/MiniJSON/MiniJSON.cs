// Stand-in for the two MiniJSON copies the project imports (the global MiniJSON and Facebook.MiniJSON), not
// the real library: Json.Serialize writes JSON with Newtonsoft.Json.
namespace MiniJSON
{
    public static class Json
    {
        public static string Serialize(object obj)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
        }
    }
}

namespace Facebook.MiniJSON
{
}
