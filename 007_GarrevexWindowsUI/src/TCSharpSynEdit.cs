using System.ComponentModel;
using System.Drawing;

namespace Garrevex.Windows.UI
{
    /// <summary>
    /// CSharpä»£ç ç¼è¾å¨
    /// </summary>
    public class TCSharpSynEdit : TSynEdit
    {
        /// <summary>
        /// The base constructor has already created the empty highlighters and the quote
        /// collection, so this constructor only fills them in.
        /// </summary>
        [ToolboxItem(true)]
        public TCSharpSynEdit()
        {
            //
            // C#è¯­æ³
            //
            string[] keys ={ 
                            "abstract",   "event",      "new",        "struct",
"as",         "explicit",   "null",       "switch",
"base",       "extern",     "object",     "this",
"bool",       "false",      "operator",   "throw",
"break",      "finally",    "out",        "true",
"byte",       "fixed",      "override",   "try",
"case",       "float",      "params",     "typeof",
"catch",      "for",        "private",    "uint",
"char",       "foreach",    "protected",  "ulong",
"checked",    "goto",       "public",     "unchecked",
"class",      "if",         "readonly",   "unsafe",
"const",      "implicit",	"ref",        "ushort",
"continue",   "in",         "return",     "using",
"decimal",    "int",        "sbyte",      "virtual",
"default",    "interface",  "sealed",     "volatile",
"delegate",   "internal",   "short",      "void",
"do",         "is",         "sizeof",     "while",
"double",     "lock",       "stackalloc",
"else",       "long",       "static",
"enum",       "namespace",  "string"};
            string[] funs ={"ToString"};
            string[] comments ={};
            SingleRowRemark = "//";
            MultiRowRemHead = "/*";
            MultiRowRemTail = "*/";


            // A string opens and closes on '"'. The escape string backslash-quote lets ParseLine
            // step past an escaped quote, so the string stays open.
            this.Quota.Add(new TSynQuota('\"', '\"', "\\\""));

            // Matching is case-sensitive, so "If" or "NULL" stays uncoloured.
            this.KeyWordHighlighter.IsIgnoreCase = false;
            this.KeyWordHighlighter.AddMultiWords(keys);
            this.KeyWordHighlighter.ForeColor = Color.Blue;

            this.FunctionHighlighter.IsIgnoreCase = false;
            this.FunctionHighlighter.AddMultiWords(funs);
            this.FunctionHighlighter.ForeColor = Color.Blue;

            this.CommentHighlighter.AddMultiWords(comments);
            this.CommentHighlighter.ForeColor = Color.Green;
        }
    }
}
