// Stand-in for the SimpleJSON package: a read-only JSON tree over System.Text.Json. A node is read by index
// (a missing one reads as null) and converts to its value: a string node to its text.
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly JsonElement element;

        JSONNode(JsonElement element) { this.element = element; }

        /// <summary>Parses a JSON text; a malformed one throws.</summary>
        public static JSONNode Parse(string aJSON)
        {
            using (JsonDocument doc = JsonDocument.Parse(aJSON)) return new JSONNode(doc.RootElement.Clone());
        }

        public JSONNode this[int aIndex]
        {
            get
            {
                bool inside = element.ValueKind == JsonValueKind.Array && aIndex >= 0 && aIndex < element.GetArrayLength();
                return inside ? new JSONNode(element[aIndex]) : null;
            }
        }

        /// <summary>A string's text, null for null or a missing node, else the JSON text.</summary>
        public static implicit operator string(JSONNode d)
        {
            if (ReferenceEquals(d, null) || d.element.ValueKind == JsonValueKind.Null) return null;
            return d.element.ValueKind == JsonValueKind.String ? d.element.GetString() : d.element.GetRawText();
        }
    }
}
