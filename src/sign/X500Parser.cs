/*
 * Splits an X500Principal's text form into an ordered list of key/value pairs in the constructor;
 * getCN and toString then read that list. A comma inside double quotes or after a backslash stays
 * part of the value. Quote and backslash characters are kept in the stored values.
 */
using IKVM.Attributes;
using java.lang;
using java.security.cert;
using java.security.interfaces;
using java.security.spec;
using java.util;
using javax.security.auth;
using javax.security.auth.x500;

namespace dalvilin.sign
{
    public class X500Parser : Object
    {
        /// <summary>
        /// Kept so getCN can return the whole name when no CN entry exists.
        /// </summary>
        internal X500Principal principal;
        /// <summary>
        /// Entries in the order they appear in the name.
        /// </summary>
        [Signature("Ljava/util/List<Lemas/sign/X500Parser$X500Element;>;")]
        internal List x500elements;

        [LineNumberTable(new byte[] {
            159, 189, 104, 103, 167, 139, 98, 110, 109, 100,
            135, 111, 110, 101, 143, 130, 113, 114, 118, 100,
            133
        })]
        public X500Parser(X500Principal principal) {
            this.principal = principal;
            string name = principal.toString();
            this.x500elements = new ArrayList();
            int startPos = 0;
            // Entries are split at the commas in the name's text form. For "CN=Ann, O=Org" the
            // result is CN with value Ann, then O with value Org, with spaces trimmed. A comma
            // inside quotes or after a backslash belongs to the value.
            while (startPos < String.instancehelper_length(name) - 1) {
                // The inner scan runs until the first comma outside quotes, or until the end of
                // the string.
                int endPos = startPos;
                bool quoted = false;
                while (endPos < String.instancehelper_length(name) && (quoted || String.instancehelper_charAt(name, endPos) != ',')) {
                    if (String.instancehelper_charAt(name, endPos) == '"') {
                        quoted = !quoted;
                    } else if (String.instancehelper_charAt(name, endPos) == '\\') {
                        // Skips the escaped character, so "\," does not end the entry and "\""
                        // does not toggle quoting.
                        endPos++;
                    }
                    endPos++;
                }
                // A backslash as the last character pushes endPos one past the end; clamping keeps
                // substring in range.
                if (endPos > String.instancehelper_length(name)) {
                    endPos = String.instancehelper_length(name);
                }
                string x500entry = String.instancehelper_trim(String.instancehelper_substring(name, startPos, endPos));
                int i = String.instancehelper_indexOf(x500entry, "=");
                // An entry without '=' stops parsing. Earlier entries are kept and later ones are
                // dropped.
                if (i < 0) {
                    java.lang.System.err.println("Warning : X500Principal Parsing : no equal found in X500 entry");
                    break;
                }
                string x500entryKey = String.instancehelper_trim(String.instancehelper_substring(x500entry, 0, i));
                string x500entryValue = String.instancehelper_trim(String.instancehelper_substring(x500entry, i + 1));
                this.x500elements.add(new X500Parser.X500Element(this, x500entryKey, x500entryValue));
                // Adding one steps over the comma. The outer loop ends once fewer than two
                // characters remain, so in "CN=A,B" the trailing "B" is never parsed.
                startPos = endPos + 1;
            }
        }

        [LineNumberTable(new byte[] {
            27, 116, 108, 119, 135, 130
        })]
        public virtual string getCN() {
            Iterator iterator = this.x500elements.iterator();
            while (iterator.hasNext()) {
                X500Parser.X500Element element = (X500Parser.X500Element)iterator.next();
                // Keys are compared case-insensitively and the first match wins, so "cn=Bob"
                // yields "Bob".
                if (String.instancehelper_equals(String.instancehelper_toUpperCase(element.key), "CN")) {
                    return element.value;
                }
            }
            return this.principal.toString();
        }

        [LineNumberTable(new byte[] {
            38, 102, 116, 108, 103, 104, 127, 19, 98
        })]
        public override string toString() {
            // Each element adds one "key=value" line ending in a newline, so "CN=Ann, O=Org" gives
            // "CN=Ann\nO=Org\n"; with no elements the result is an empty string.
            string result = String.newhelper();
            Iterator iterator = this.x500elements.iterator();
            while (iterator.hasNext()) {
                X500Parser.X500Element element = (X500Parser.X500Element)iterator.next();
                string key = element.key;
                string value = element.value;
                result = new StringBuilder().append(result).append(key).append("=").append(value).append("\n").toString();
            }
            return result;
        }

        [InnerClass(null, 0)]
        [SourceFile("X500Parser.java")]
        [Modifiers(Modifiers.Super)]
        internal sealed class X500Element : Object
        {
            /// <summary>
            /// Key and value are stored already trimmed of surrounding spaces.
            /// </summary>
            public string key;
            public string value;
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal X500Parser parser;

            [LineNumberTable(new byte[] {
                52, 111, 103, 103
            })]
            public X500Element(X500Parser parser, string x500entryKey, string x500entryValue) {
                this.parser = parser;
                this.key = x500entryKey;
                this.value = x500entryValue;
            }
        }
    }
}
