// Stand-in for the Crownwood.Magic library (not served by any package registry): only the members this program calls.
namespace Crownwood.Magic.Common
{
	/// <summary>Drawing style of menus, tabs and docking windows.</summary>
	public enum VisualStyle
	{
		IDE
	}

	/// <summary>Direction in which a menu bar lays out its items.</summary>
	public enum Direction
	{
		Horizontal
	}
}
