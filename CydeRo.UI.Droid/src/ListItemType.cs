namespace CydeRo.UI.Droid
{
	/// <summary>Defines the possible item fragment list item types.</summary>
	public enum ListItemType
	{
		/// <summary>Indicates, that the list item, which should be created, is an item of type recipe.</summary>
		Recipe,

		/// <summary>Indicates, that the list item, which should be created, is an item of type product.</summary>
		Product,

		/// <summary>Indicates, that the list item, which should be created, is an item of type video.</summary>
		Video
	}
}
