using SimpleJSON;

namespace Photon.LoadBalancing.ObneLio.Games
{
    /// <summary>A reply of the Up/Down game: its fields ("codeRun", "moneyType", "data", ...) as a JSON object.</summary>
    public class ResponseBase
    {
        public JSONClass Data { get; set; } = new JSONClass();
    }
}
