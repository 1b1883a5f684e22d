using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace SimpleJSON
{
    // Tags that start each node in the binary form
    public enum JSONBinaryTag
    {
        Array = 1,
        Class = 2,
        Value = 3
    }

    // Base node: every member is a no-op or empty, subclasses override what they support
    public class JSONNode
    {
        public virtual JSONNode this[int aIndex]
        {
            get { return null; }
            set { }
        }

        public virtual JSONNode this[string aKey]
        {
            get { return null; }
            set { }
        }

        public virtual string Value
        {
            get { return ""; }
            set { }
        }

        public virtual int Count
        {
            get { return 0; }
        }

        public virtual void Add(string aKey, JSONNode aItem)
        {
        }

        public virtual JSONNode Remove(string aKey)
        {
            return null;
        }

        public virtual JSONNode Remove(int aIndex)
        {
            return null;
        }

        public virtual JSONNode Remove(JSONNode aNode)
        {
            return null;
        }

        public virtual IEnumerable<JSONNode> Children
        {
            get { yield break; }
        }

        public override string ToString()
        {
            return "";
        }

        public virtual string ToString(string aPrefix)
        {
            return "";
        }

        public virtual string ToJSON(int prefix)
        {
            return "";
        }

        public virtual void Serialize(BinaryWriter aWriter)
        {
        }

        public static string Escape(string aText)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in aText)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        // Other control characters are not allowed raw in a JSON string
                        if (c < ' ')
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        // true, false, null or a JSON number: the texts written without quotes
        private static readonly Regex m_Literal =
            new Regex(@"^(true|false|null|-?(0|[1-9][0-9]*)(\.[0-9]+)?([eE][+-]?[0-9]+)?)$");

        internal static bool IsLiteral(string aText)
        {
            return aText != null && m_Literal.IsMatch(aText);
        }

        /// <summary>
        /// Parses one JSON value. Malformed text, including an unclosed bracket, brace or string,
        /// throws a FormatException.
        /// </summary>
        public static JSONNode Parse(string aJSON)
        {
            if (aJSON == null)
                throw new ArgumentNullException("aJSON");
            int pos = 0;
            JSONNode node = ParseValue(aJSON, ref pos);
            SkipSpace(aJSON, ref pos);
            if (pos < aJSON.Length)
                throw Error("unexpected text after the value", pos);
            return node;
        }

        private static JSONNode ParseValue(string aJSON, ref int aPos)
        {
            SkipSpace(aJSON, ref aPos);
            if (aPos >= aJSON.Length)
                throw Error("unexpected end of text", aPos);
            char c = aJSON[aPos];
            if (c == '{' || c == '[')
            {
                // Objects and arrays share the loop; only objects read a key and a colon
                bool isClass = c == '{';
                char close = isClass ? '}' : ']';
                JSONNode node = isClass ? (JSONNode)new JSONClass() : new JSONArray();
                aPos++;
                SkipSpace(aJSON, ref aPos);
                if (aPos < aJSON.Length && aJSON[aPos] == close)
                {
                    aPos++;
                    return node;
                }
                while (true)
                {
                    if (isClass)
                    {
                        SkipSpace(aJSON, ref aPos);
                        if (aPos >= aJSON.Length || aJSON[aPos] != '"')
                            throw Error("expected a quoted key", aPos);
                        string key = ParseString(aJSON, ref aPos);
                        SkipSpace(aJSON, ref aPos);
                        if (aPos >= aJSON.Length || aJSON[aPos] != ':')
                            throw Error("expected ':'", aPos);
                        aPos++;
                        // The indexer keeps an empty key as is (Add would swap it for a GUID)
                        node[key] = ParseValue(aJSON, ref aPos);
                    }
                    else
                        node.Add(null, ParseValue(aJSON, ref aPos));
                    SkipSpace(aJSON, ref aPos);
                    if (aPos >= aJSON.Length)
                        throw Error("unclosed '" + c + "'", aPos);
                    char next = aJSON[aPos++];
                    if (next == close)
                        return node;
                    if (next != ',')
                        throw Error("expected ',' or '" + close + "'", aPos - 1);
                }
            }
            if (c == '"')
                return new JSONData(ParseString(aJSON, ref aPos), true);

            // Anything else must be a bare literal
            int start = aPos;
            while (aPos < aJSON.Length && (char.IsLetterOrDigit(aJSON[aPos]) || "+-.".IndexOf(aJSON[aPos]) >= 0))
                aPos++;
            string word = aJSON.Substring(start, aPos - start);
            if (word.Length == 0)
                throw Error("expected a value", start);
            if (!IsLiteral(word))
                throw Error("invalid value '" + word + "'", start);
            return new JSONData(word, false);
        }

        // Reads a quoted string starting at the opening quote and leaves aPos after the closing one
        private static string ParseString(string aJSON, ref int aPos)
        {
            StringBuilder sb = new StringBuilder();
            int start = aPos++;
            while (aPos < aJSON.Length)
            {
                char c = aJSON[aPos++];
                if (c == '"')
                    return sb.ToString();
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                if (aPos >= aJSON.Length)
                    break;
                char e = aJSON[aPos++];
                switch (e)
                {
                    case '"':
                    case '\\':
                    case '/': sb.Append(e); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'u':
                        int code;
                        if (aPos + 4 > aJSON.Length || !int.TryParse(aJSON.Substring(aPos, 4),
                                NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code))
                            throw Error("invalid \\u escape", aPos - 2);
                        sb.Append((char)code);
                        aPos += 4;
                        break;
                    default:
                        throw Error("invalid escape '\\" + e + "'", aPos - 2);
                }
            }
            throw Error("unclosed string", start);
        }

        private static void SkipSpace(string aJSON, ref int aPos)
        {
            while (aPos < aJSON.Length && char.IsWhiteSpace(aJSON[aPos]))
                aPos++;
        }

        private static Exception Error(string aMessage, int aPos)
        {
            return new FormatException("JSON parse error: " + aMessage + " at position " + aPos);
        }
    } // End of JSONNode

    // A single value: the text of a string, or of a literal (number, true, false, null)
    public class JSONData : JSONNode
    {
        private string m_Data;
        private bool m_IsString;

        public JSONData(string aData, bool aIsString = true)
        {
            m_Data = aData ?? "";
            // A literal must be valid JSON as written, otherwise it is kept as a string
            m_IsString = aIsString || !IsLiteral(m_Data);
        }

        /// <summary>
        /// Setting keeps a literal a literal only while the new text is still a valid literal;
        /// anything else turns it into a string.
        /// </summary>
        public override string Value
        {
            get { return m_Data; }
            set
            {
                m_Data = value ?? "";
                if (!IsLiteral(m_Data))
                    m_IsString = true;
            }
        }

        public override string ToString()
        {
            return m_IsString ? "\"" + Escape(m_Data) + "\"" : m_Data;
        }

        public override string ToString(string aPrefix)
        {
            return ToString();
        }

        public override string ToJSON(int prefix)
        {
            return ToString();
        }

        public override void Serialize(BinaryWriter aWriter)
        {
            // Tag, the text, then whether it was a string
            aWriter.Write((byte)JSONBinaryTag.Value);
            aWriter.Write(m_Data);
            aWriter.Write(m_IsString);
        }
    } // End of JSONData

    // Placeholder for a missing key or index; the first write creates the node in its parent
    public class JSONLazyCreator : JSONNode
    {
        private JSONNode m_Node;
        private string m_Key;
        private JSONNode m_Made;

        // Missing array index: the created node is appended
        public JSONLazyCreator(JSONNode aNode)
        {
            m_Node = aNode;
            m_Key = null;
        }

        // Missing object key
        public JSONLazyCreator(JSONNode aNode, string aKey)
        {
            m_Node = aNode;
            m_Key = aKey;
        }

        // Hooks aNode into the parent on the first write; later writes go to that same node
        private JSONNode Make(JSONNode aNode)
        {
            if (m_Made == null)
            {
                m_Made = aNode;
                if (m_Key == null)
                    m_Node.Add(null, aNode);
                else
                    m_Node[m_Key] = aNode;
            }
            return m_Made;
        }

        public override JSONNode this[int aIndex]
        {
            get { return m_Made != null ? m_Made[aIndex] : new JSONLazyCreator(this); }
            set { Make(new JSONArray())[aIndex] = value; }
        }

        public override JSONNode this[string aKey]
        {
            get { return m_Made != null ? m_Made[aKey] : new JSONLazyCreator(this, aKey); }
            set { Make(new JSONClass())[aKey] = value; }
        }

        public override string Value
        {
            get { return m_Made != null ? m_Made.Value : ""; }
            set { Make(new JSONData(value, true)).Value = value; }
        }

        // Reached when a child lazy creator for an index is written: this becomes an array
        public override void Add(string aKey, JSONNode aItem)
        {
            Make(aKey == null ? (JSONNode)new JSONArray() : new JSONClass()).Add(aKey, aItem);
        }
    } // End of JSONLazyCreator
}
