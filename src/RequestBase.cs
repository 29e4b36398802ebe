using SimpleJSON;

namespace Photon.LoadBalancing.ObneLio.Games
{
    /// <summary>A request to the Up/Down game: its fields ("codeRun", ...) as a JSON object.</summary>
    public class RequestBase
    {
        public JSONClass Data { get; } = new JSONClass();
    }
}
