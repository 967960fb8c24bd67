using System.ComponentModel;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Applies an array of item skins to a tool strip item collection.
	/// </summary>
	public static class SkinToolStripItemEngine
	{
		/// <summary>
		/// Each skin goes to the item of its name, else to the item at its index. An item missing
		/// from the collection is taken from the owner's form by name or created from the skin's
		/// type, and added. Items end up in the skin's order.
		/// </summary>
		public static void SetSkinObjectForItems(Component owner, ToolStripItemCollection items, SkinArrayObject skins)
		{
			if (skins == null)
				return;

			SkinForm form = SkinComponentEngine.GetParentForm(owner) as SkinForm;

			for (int i = 0; i < skins.Length; i++)
			{
				SkinObject skin = skins[i];
				if (skin == null)
					continue;

				ToolStripItem item = null;

				if (!string.IsNullOrEmpty(skin.Name))
				{
					item = items[skin.Name];

					if (item == null && form != null)
						item = form.GetComponentByName(skin.Name) as ToolStripItem;

					if (item == null && skin.ValueType != null && typeof(ToolStripItem).IsAssignableFrom(skin.ValueType))
					{
						item = (ToolStripItem)skin.ValueType.Assembly.CreateInstance(skin.ValueType.FullName);
						item.Name = skin.Name;
					}
				}
				else if (i < items.Count)
					item = items[i];

				if (item == null)
					continue;

				int at = items.IndexOf(item);
				if (at != i)
				{
					if (at >= 0)
						items.Remove(item);
					items.Insert(i < items.Count ? i : items.Count, item);
				}

				if (item is ISkinObject)
					((ISkinObject)item).SetSkinObject(skin);
			}
		}
	}
}
