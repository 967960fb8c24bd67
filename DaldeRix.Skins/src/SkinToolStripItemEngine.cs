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
		/// A strip's skin: its properties, with the skins of its skinnable items under "Items".
		/// </summary>
		public static SkinControlObject GetSkinObjectWithItems(Control owner, ToolStripItemCollection items)
		{
			SkinControlObject skin = new SkinControlObject(owner.Name, owner.GetType(), owner);
			SkinArrayObject itemSkins = new SkinArrayObject("Items", typeof(ToolStripItem[]));
			foreach (ToolStripItem item in items)
			{
				if (item is ISkinObject)
					itemSkins.Items.Add(((ISkinObject)item).GetSkinObject());
			}
			skin.Items.Add(itemSkins);
			return skin;
		}

		/// <summary>
		/// Applies a skin written by GetSkinObjectWithItems: the strip's properties, then its items.
		/// </summary>
		public static void SetSkinObjectWithItems(Control owner, ToolStripItemCollection items, SkinControlObject skin)
		{
			SkinControlObject.SetSkinObject(owner, skin);
			if (skin != null && skin.Items["Items"] is SkinArrayObject)
				SetSkinObjectForItems(owner, items, (SkinArrayObject)skin.Items["Items"]);
		}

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
