/*
 * Serves the text editor's syntax modes from resources embedded in this assembly: the constructor
 * reads the SyntaxModes.xml index once, and each mode's definition is opened by its FileName under
 * the same resource prefix.
 */
using System;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Collections;
using ICSharpCode.TextEditor.Document;

namespace Garrevex.Windows.UI.SQLEditor
{
	public class SQLResourceSyntaxModeProvider : ISyntaxModeFileProvider 
	{
		ArrayList syntaxModes = null;
		public ArrayList SyntaxModes
		{
			get {
				return syntaxModes;
			}
		}

		public SQLResourceSyntaxModeProvider()
		{
			Assembly asm = Assembly.GetExecutingAssembly();
			Stream stream = asm.GetManifestResourceStream("Garrevex.Windows.UI.SQLEditor.SyntaxModes.SyntaxModes.xml");
			
			// Without the index resource, construction fails with ApplicationException.
			if(stream == null) {
				throw new ApplicationException();
			}

			syntaxModes = SyntaxMode.GetSyntaxModes(stream);
		}

		public XmlTextReader GetSyntaxModeFile(SyntaxMode syntaxMode)
		{
			Assembly asm = Assembly.GetExecutingAssembly();
			// Each call builds a new reader over a fresh resource stream.
			return new XmlTextReader(asm.GetManifestResourceStream("Garrevex.Windows.UI.SQLEditor.SyntaxModes." + syntaxMode.FileName));
		}
	}
}
