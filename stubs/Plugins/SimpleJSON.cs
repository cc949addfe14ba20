// Stand-in for the SimpleJSON package: a read-only JSON tree over System.Text.Json. A node is read by index
// or key (a missing one reads as null) and converts to its value: a string node to its text.
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly JsonElement element;
        readonly bool exists;

        JSONNode(JsonElement element, bool exists) { this.element = element; this.exists = exists; }
        static readonly JSONNode missing = new JSONNode(default(JsonElement), false);

        /// <summary>Parses a JSON text; a malformed one throws.</summary>
        public static JSONNode Parse(string aJSON)
        {
            using (JsonDocument doc = JsonDocument.Parse(aJSON)) return new JSONNode(doc.RootElement.Clone(), true);
        }

        JsonValueKind Kind { get { return exists ? element.ValueKind : JsonValueKind.Undefined; } }
        public bool IsArray { get { return Kind == JsonValueKind.Array; } }
        public bool IsObject { get { return Kind == JsonValueKind.Object; } }
        public bool IsString { get { return Kind == JsonValueKind.String; } }
        public bool IsNull { get { return Kind == JsonValueKind.Null || Kind == JsonValueKind.Undefined; } }

        public JSONNode this[int aIndex]
        {
            get { return IsArray && aIndex >= 0 && aIndex < element.GetArrayLength() ? new JSONNode(element[aIndex], true) : missing; }
        }
        public JSONNode this[string aKey]
        {
            get { JsonElement e; return IsObject && aKey != null && element.TryGetProperty(aKey, out e) ? new JSONNode(e, true) : missing; }
        }
        public int Count
        {
            get { return IsArray ? element.GetArrayLength() : IsObject ? new List<JsonProperty>(element.EnumerateObject()).Count : 0; }
        }
        public IEnumerable<JSONNode> Children
        {
            get
            {
                if (IsArray) foreach (JsonElement e in element.EnumerateArray()) yield return new JSONNode(e, true);
                if (IsObject) foreach (JsonProperty p in element.EnumerateObject()) yield return new JSONNode(p.Value, true);
            }
        }
        public IEnumerable<string> Keys
        {
            get { if (IsObject) foreach (JsonProperty p in element.EnumerateObject()) yield return p.Name; }
        }

        /// <summary>A string's text, a number's or a boolean's JSON text, null for null or missing, else the JSON.</summary>
        public string Value
        {
            get { return IsString ? element.GetString() : IsNull ? null : element.GetRawText(); }
        }
        public double AsDouble
        {
            get
            {
                double d;
                if (Kind == JsonValueKind.Number) return element.GetDouble();
                return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
            }
        }
        public float AsFloat { get { return (float)AsDouble; } }
        public int AsInt { get { return (int)AsDouble; } }
        public bool AsBool
        {
            get { bool b; return Kind == JsonValueKind.True || (IsString && bool.TryParse(element.GetString(), out b) && b); }
        }

        public static implicit operator string(JSONNode d) { return ReferenceEquals(d, null) ? null : d.Value; }
        public static implicit operator int(JSONNode d) { return ReferenceEquals(d, null) ? 0 : d.AsInt; }
        public static implicit operator float(JSONNode d) { return ReferenceEquals(d, null) ? 0 : d.AsFloat; }
        public static implicit operator bool(JSONNode d) { return !ReferenceEquals(d, null) && d.AsBool; }

        public override string ToString() { return exists ? element.GetRawText() : "null"; }
    }
}
