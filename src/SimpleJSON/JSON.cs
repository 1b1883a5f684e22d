/*
 * Holds the two container node types of a JSON tree: JSONArray keeps children in a list by
 * position, and JSONClass keeps them in a dictionary by key. Both override the JSONNode indexers,
 * Add, Remove and Children so callers can treat any node alike. Both turn themselves back into
 * text or binary by calling the same method on each child in turn, so output recurses down the
 * tree. Reads of a missing slot return a JSONLazyCreator bound to the container instead of
 * failing. JSON.Parse only hands the text on to JSONNode.Parse.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SimpleJSON
{
    // JSON array class
    public class JSONArray : JSONNode, IEnumerable
    {
        /// <summary>
        /// Children in insertion order; these positions are the indexes used by the int indexer and
        /// Remove(int).
        /// </summary>
        private List<JSONNode> m_List = new List<JSONNode>();

        public JSONArray()
        {
        }

        public override JSONNode this[int aIndex]
        {
            get
            {
                // An out-of-range index, including any negative one, yields a new JSONLazyCreator
                // tied to this array rather than throwing.
                if (aIndex < 0 || aIndex >= m_List.Count)
                    return new JSONLazyCreator(this);
                return m_List[aIndex];
            }
            set
            {
                // Any index outside 0..Count-1 appends instead of throwing, so arr[-1] = x and
                // arr[arr.Count] = x both add x at the end.
                if (aIndex < 0 || aIndex >= m_List.Count)
                    m_List.Add(value);
                else
                    m_List[aIndex] = value;
            }
        }

        /// <summary>
        /// Arrays have no keys: reading by key always returns a lazy creator, and writing by key
        /// appends the value and drops the key.
        /// </summary>
        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(this); }
            set { m_List.Add(value); }
        }

        public override int Count
        {
            get { return m_List.Count; }
        }

        public override void Add(string aKey, JSONNode aItem)
        {
            // As with the string indexer, the key is ignored and the item goes to the end of the
            // list.
            m_List.Add(aItem);
        }

        public override JSONNode Remove(int aIndex)
        {
            // Out-of-range positions return null and leave the list unchanged.
            if (aIndex < 0 || aIndex >= m_List.Count)
                return null;
            JSONNode tmp = m_List[aIndex];
            m_List.RemoveAt(aIndex);
            return tmp;
        }

        public override JSONNode Remove(JSONNode aNode)
        {
            // Returns aNode whether or not it was in the list; List.Remove drops only the first
            // match.
            m_List.Remove(aNode);
            return aNode;
        }

        public override IEnumerable<JSONNode> Children
        {
            get
            {
                foreach (JSONNode N in m_List)
                    yield return N;
            }
        }

        public IEnumerator GetEnumerator()
        {
            foreach (JSONNode N in m_List)
                yield return N;
        }


        public override string ToString()
        {
            string tmp = "[ ";
            foreach (JSONNode N in m_List)
            {
                // "[ " is two characters long, so the first child is written without a leading
                // comma and every later one gets ", ".
                if (tmp.Length > 2)
                    tmp += ", ";
                tmp += N.ToString();
            }
            tmp += " ]";
            return tmp;
        }

        public override string ToString(string aPrefix)
        {
            string tmp = "[ ";
            foreach (JSONNode N in m_List)
            {
                // Each child is preceded by a newline and indent, so the length passes 3 only
                // after the first child and the comma starts from the second.
                if (tmp.Length > 3)
                    tmp += ", ";
                tmp += "\n" + aPrefix + "   ";
                tmp += N.ToString(aPrefix + "   ");
            }
            tmp += "\n" + aPrefix + "]";
            return tmp;
        }

        public override string ToJSON(int prefix)
        {
            // Each nesting level adds two spaces: at prefix 0 the children and the closing bracket
            // are indented by 2, and children receive prefix 1, giving 4 for their own contents.
            string s = new string(' ', (prefix + 1) * 2);
            string ret = "[ ";
            foreach (JSONNode n in m_List)
            {
                if (ret.Length > 3) ret += ", ";
                ret += "\n" + s;
                ret += n.ToJSON(prefix + 1);
            }
            ret += "\n" + s + "]";
            return ret;
        }

        public override void Serialize(BinaryWriter aWriter)
        {
            // Layout is a tag byte, the child count as a 4-byte int, then each child's own
            // serialized form in list order.
            aWriter.Write((byte)JSONBinaryTag.Array);
            aWriter.Write(m_List.Count);
            for (int i = 0; i < m_List.Count; i++)
            {
                m_List[i].Serialize(aWriter);
            }
        }
    } // End of JSONArray

    // JSON class
    public class JSONClass : JSONNode, IEnumerable
    {
        /// <summary>
        /// Children by key; positional access in this class walks the dictionary's enumeration
        /// order.
        /// </summary>
        private Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

        public JSONClass()
        {
        }

        public override JSONNode this[string aKey]
        {
            get
            {
                // A missing key yields a JSONLazyCreator that remembers both this object and the
                // key.
                if (m_Dict.ContainsKey(aKey))
                    return m_Dict[aKey];
                else
                    return new JSONLazyCreator(this, aKey);
            }
            set
            {
                // Assigning replaces an existing value or adds a new entry, so a repeated key
                // never throws.
                if (m_Dict.ContainsKey(aKey))
                    m_Dict[aKey] = value;
                else
                    m_Dict.Add(aKey, value);
            }
        }

        public override JSONNode this[int aIndex]
        {
            get
            {
                // ElementAt enumerates the dictionary on each call, so cost grows with Count; an
                // out-of-range index gives null, not a lazy creator.
                if (aIndex < 0 || aIndex >= m_Dict.Count)
                    return null;
                return m_Dict.ElementAt(aIndex).Value;
            }
            set
            {
                // An out-of-range position is silently ignored; otherwise the value is replaced
                // under the key already at that position.
                if (aIndex < 0 || aIndex >= m_Dict.Count)
                    return;
                string key = m_Dict.ElementAt(aIndex).Key;
                m_Dict[key] = value;
            }
        }

        public override int Count
        {
            get { return m_Dict.Count; }
        }

        public override void Add(string aKey, JSONNode aItem)
        {
            // A null or empty key stores the item under a freshly generated GUID string, so
            // keyless items do not overwrite each other.
            if (!string.IsNullOrEmpty(aKey))
            {
                if (m_Dict.ContainsKey(aKey))
                    m_Dict[aKey] = aItem;
                else
                    m_Dict.Add(aKey, aItem);
            }
            else
                m_Dict.Add(System.Guid.NewGuid().ToString(), aItem);
        }

        public override JSONNode Remove(string aKey)
        {
            if (!m_Dict.ContainsKey(aKey))
                return null;
            JSONNode tmp = m_Dict[aKey];
            m_Dict.Remove(aKey);
            return tmp;
        }

        public override JSONNode Remove(int aIndex)
        {
            if (aIndex < 0 || aIndex >= m_Dict.Count)
                return null;
            var item = m_Dict.ElementAt(aIndex);
            m_Dict.Remove(item.Key);
            return item.Value;
        }

        public override JSONNode Remove(JSONNode aNode)
        {
            try
            {
                // Takes the first entry whose value equals aNode by ==; First throws when nothing
                // matches, and the catch turns that into a null result.
                var item = m_Dict.Where(k => k.Value == aNode).First();
                m_Dict.Remove(item.Key);
                return aNode;
            }
            catch
            {
                return null;
            }
        }

        public override IEnumerable<JSONNode> Children
        {
            get
            {
                foreach (KeyValuePair<string, JSONNode> N in m_Dict)
                    yield return N.Value;
            }
        }

        public IEnumerator GetEnumerator()
        {
            // Unlike JSONArray, this enumerates key/value pairs, while Children yields only the
            // values.
            foreach (KeyValuePair<string, JSONNode> N in m_Dict)
                yield return N;
        }


        public override string ToString()
        {
            string tmp = "{";
            foreach (KeyValuePair<string, JSONNode> N in m_Dict)
            {
                // "{" is one character and the first entry pushes the length past 2, so every
                // entry after the first is preceded by ", ".
                if (tmp.Length > 2)
                    tmp += ", ";
                tmp += "\"" + Escape(N.Key) + "\":" + N.Value.ToString();
            }
            tmp += "}";
            return tmp;
        }

        public override string ToString(string aPrefix)
        {
            string tmp = "{ ";
            foreach (KeyValuePair<string, JSONNode> N in m_Dict)
            {
                if (tmp.Length > 3)
                    tmp += ", ";
                tmp += "\n" + aPrefix + "   ";
                tmp += "\"" + Escape(N.Key) + "\" : " + N.Value.ToString(aPrefix + "   ");
            }
            tmp += "\n" + aPrefix + "}";
            return tmp;
        }

        public override string ToJSON(int prefix)
        {
            string s = new string(' ', (prefix + 1) * 2);
            string ret = "{ ";
            foreach (KeyValuePair<string, JSONNode> n in m_Dict)
            {
                if (ret.Length > 3) ret += ", ";
                ret += "\n" + s;
                // Keys pass through Escape before being quoted; values render themselves one
                // indent level deeper, as in JSONArray.ToJSON.
                ret += string.Format("\"{0}\": {1}", Escape(n.Key), n.Value.ToJSON(prefix + 1));
            }
            ret += "\n" + s + "}";
            return ret;
        }

        public override void Serialize(System.IO.BinaryWriter aWriter)
        {
            aWriter.Write((byte)JSONBinaryTag.Class);
            aWriter.Write(m_Dict.Count);
            // Each entry is written as the key string followed by the value's serialized form; the
            // count written before tells a reader how many pairs follow.
            foreach (string K in m_Dict.Keys)
            {
                aWriter.Write(K);
                m_Dict[K].Serialize(aWriter);
            }
        }
    } // End of JSONClass

    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            return JSONNode.Parse(aJSON);
        }
    }
}
