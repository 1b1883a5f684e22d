/*
 * Tests parse JSON text into a node tree, read and change values through indexers, and check that
 * text and binary output match expected forms. Each test builds its own tree, so the order the
 * tests run in does not matter.
 */
using System;
using System.IO;
using SimpleJSON;
using Xunit;

namespace Tests
{
    public class SimpleJsonTests
    {
        [Fact]
        public void ParseChangeAndWriteOut()
        {
            JSONNode root = JSON.Parse(
                "{ \"name\": \"a\\\"b\", \"list\": [1, -2.5e3, [true, false, null]], \"n\": 7 }");
            Assert.Equal("a\"b", root["name"].Value);
            Assert.Equal("-2.5e3", root["list"][1].Value);
            Assert.Equal("null", root["list"][2][2].Value);
            Assert.Equal(3, root["list"].Count);

            // The second argument false gives an unquoted number, as the expected 5 in the output
            // shows.
            root["new"]["x"] = new JSONData("5", false);
            // Index 9 lies past the three items, yet the test expects the value to be appended at
            // index 3.
            root["list"][9] = new JSONData("end");
            Assert.Equal("5", root["new"]["x"].Value);
            Assert.Equal("end", root["list"][3].Value);

            string flat = root.ToString();
            Assert.Equal("{\"name\":\"a\\\"b\", \"list\":[ 1, -2.5e3, [ true, false, null ], \"end\" ], "
                + "\"n\":7, \"new\":{\"x\":5}}", flat);
            // Reparsing either output must give back the same compact text.
            Assert.Equal(flat, JSON.Parse(root.ToJSON(0)).ToString());
            Assert.Equal(flat, JSON.Parse(flat).ToString());

            MemoryStream stream = new MemoryStream();
            root.Serialize(new BinaryWriter(stream));
            // An object root is expected to start its binary form with the Class tag byte.
            Assert.Equal((byte)JSONBinaryTag.Class, stream.ToArray()[0]);
        }

        [Fact]
        public void UnclosedBracketOrBraceThrows()
        {
            Assert.ThrowsAny<Exception>(() => JSON.Parse("{\"a\":[1,2}"));
            Assert.ThrowsAny<Exception>(() => JSON.Parse("[1,2"));
        }

        [Fact]
        public void EscapesRoundTrip()
        {
            JSONNode node = JSON.Parse("[\"q\\\" s\\\\ \\/ \\b\\f\\n\\r\\t \\u00e9\"]");
            Assert.Equal("q\" s\\ / \b\f\n\r\t \u00e9", node[0].Value);
            Assert.Equal(node[0].Value, JSON.Parse(node.ToString())[0].Value);
        }

        [Fact]
        public void LazyCreatorKeepsEarlierWritesAndChangedLiteralStaysValid()
        {
            JSONNode root = JSON.Parse("{\"n\": 1}");
            // Both later writes through this one handle must land in a single inner object.
            JSONNode fresh = root["deep"]["inner"];
            fresh["a"] = new JSONData("1", false);
            fresh["b"] = new JSONData("2", false);
            // A number literal replaced by text must come back quoted.
            root["n"].Value = "not a number";
            Assert.Equal("{\"n\":\"not a number\", \"deep\":{\"inner\":{\"a\":1, \"b\":2}}}", root.ToString());
        }
    }
}
