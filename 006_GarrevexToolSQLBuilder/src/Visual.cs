using System;

namespace Garrevex.Tool.SQLBuilder
{
	/// <summary>
	/// Image indexes in the Menu.bmp strip used by the object tree and the menus.
	/// </summary>
	internal sealed class Visual
	{
		private Visual()
		{
		}

		/// <summary>
		/// Folder must stay 0 and FolderOpen 1: ObjectList_AfterExpand swaps these two on
		/// expand and collapse. 10 and 11 are the database/schema nodes.
		/// </summary>
		internal enum Image
		{
			Folder = 0,
			FolderOpen = 1,
			Table = 2,
			View = 3,
			Synonyms = 4,
			Functions = 5,
			BasicTable = 6
		}
	}
}
