// Stand-in for the ICSharpCode.TextEditor library (not served by any package registry): only the members this program calls.
using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace ICSharpCode.TextEditor.Document
{
	/// <summary>A syntax mode, as the callers see it: an opaque value to pass on.</summary>
	public interface IHighlightingStrategy
	{
	}

	/// <summary>
	/// A loaded syntax mode. Colouring is plain apart from the words of its KeyWords lists, which
	/// are drawn in the keyword colour, and "--" comments.
	/// </summary>
	internal class DefaultHighlightingStrategy : IHighlightingStrategy
	{
		private string name;
		private string[] extensions;
		private Hashtable keywords = new Hashtable(StringComparer.OrdinalIgnoreCase);
		private bool ignoreCase = true;

		public DefaultHighlightingStrategy(string name, string[] extensions)
		{
			this.name = name;
			this.extensions = extensions ?? new string[0];
		}

		public string Name { get { return name; } }
		internal string[] Extensions { get { return extensions; } }

		/// <summary>Reads the words of every KeyWords list of an .xshd definition.</summary>
		internal void Load(XmlReader reader)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(reader);
			XmlNodeList sets = doc.SelectNodes("SyntaxDefinition/RuleSets/RuleSet");
			foreach (XmlElement set in sets)
				if (set.GetAttribute("ignorecase") == "false") ignoreCase = false;
			foreach (XmlElement key in doc.SelectNodes("SyntaxDefinition/RuleSets/RuleSet/KeyWords/Key"))
			{
				string word = key.GetAttribute("word");
				if (word != "") keywords[word] = word;
			}
		}

		internal bool IsKeyword(string word)
		{
			object k = keywords[word];
			return k != null && (ignoreCase || (string) k == word);
		}
	}

	public class SyntaxMode
	{
		private string fileName;
		private string name;
		private string[] extensions;

		internal SyntaxMode(string fileName, string name, string[] extensions)
		{
			this.fileName = fileName;
			this.name = name;
			this.extensions = extensions;
		}

		public string FileName { get { return fileName; } }
		internal string Name { get { return name; } }
		internal string[] Extensions { get { return extensions; } }

		/// <summary>Reads an index of the form &lt;SyntaxModes&gt;&lt;Mode file name extensions/&gt;...</summary>
		public static ArrayList GetSyntaxModes(Stream xmlSyntaxModeStream)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(xmlSyntaxModeStream);
			ArrayList modes = new ArrayList();
			foreach (XmlElement e in doc.SelectNodes("SyntaxModes/Mode"))
			{
				modes.Add(new SyntaxMode(e.GetAttribute("file"), e.GetAttribute("name"),
				                         e.GetAttribute("extensions").Split(new char[] {';', '|'}, StringSplitOptions.RemoveEmptyEntries)));
			}
			return modes;
		}
	}

	public interface ISyntaxModeFileProvider
	{
		ArrayList SyntaxModes { get; }
		XmlTextReader GetSyntaxModeFile(SyntaxMode syntaxMode);
	}

	public class HighlightingManager
	{
		private static HighlightingManager manager = new HighlightingManager();
		private Hashtable highlightingDefinitions = new Hashtable();

		private HighlightingManager()
		{
			highlightingDefinitions["Default"] = new DefaultHighlightingStrategy("Default", new string[0]);
		}

		public static HighlightingManager Manager { get { return manager; } }

		public Hashtable HighlightingDefinitions { get { return highlightingDefinitions; } }

		/// <summary>Loads every mode the provider lists; a mode of the same name is replaced.</summary>
		public void AddSyntaxModeFileProvider(ISyntaxModeFileProvider syntaxModeFileProvider)
		{
			foreach (SyntaxMode mode in syntaxModeFileProvider.SyntaxModes)
			{
				DefaultHighlightingStrategy strategy = new DefaultHighlightingStrategy(mode.Name, mode.Extensions);
				XmlTextReader reader = syntaxModeFileProvider.GetSyntaxModeFile(mode);
				try
				{
					strategy.Load(reader);
				}
				finally
				{
					reader.Close();
				}
				highlightingDefinitions[mode.Name] = strategy;
			}
		}

		/// <summary>Unknown names give the "Default" definition.</summary>
		public IHighlightingStrategy FindHighlighter(string name)
		{
			object strategy = name == null ? null : highlightingDefinitions[name];
			return (IHighlightingStrategy) (strategy ?? highlightingDefinitions["Default"]);
		}

		internal IHighlightingStrategy FindHighlighterForFile(string fileName)
		{
			string ext = Path.GetExtension(fileName);
			foreach (DictionaryEntry e in highlightingDefinitions)
				foreach (string x in ((DefaultHighlightingStrategy) e.Value).Extensions)
					if (string.Equals(x, ext, StringComparison.OrdinalIgnoreCase))
						return (IHighlightingStrategy) e.Value;
			return FindHighlighter("Default");
		}
	}
}
