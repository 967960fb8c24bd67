using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DaldeRix.Skins;
using XSkinEditor;
using Xunit;

namespace ElmeVex.Tests
{
	public class EditorRoundTripTests
	{
		/// <summary>The control of the node named name among the nodes the tree shows.</summary>
		private static Control GetControl(ComponentTree tree, string name)
		{
			return GetControl(tree.Nodes, name);
		}

		private static Control GetControl(ComponentTreeNodeCollection nodes, string name)
		{
			foreach (ComponentTreeNode node in nodes)
			{
				Control found = node.Name == name ? (Control)node.Component : GetControl(node.Nodes, name);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// File › Open application, a property changed in the grid, File › Save, File › Open skin.
		/// </summary>
		[Fact]
		public void OpenApplication_ChangeProperty_Save_OpenSkin()
		{
			ComponentTree tree = ComponentTree.CreateFromAssembly(typeof(ElmeVex.MainForm).Assembly);
			Control panel = GetControl(tree, "StatusBarPanel");
			PropertyDescriptor backColor = new SkinTypeDescriptor(panel, panel.GetType()).GetProperties()["BackColor"];
			backColor.SetValue(panel, Color.Blue);

			string file = Path.Combine(Path.GetTempPath(), "EditorRoundTrip.xskin");
			tree.GetSkins().Save(file, new SkinInfo());
			SkinInfo info;
			tree.SetSkins(SkinObjectCollection.LoadFrom(file, out info, false));

			Control loaded = GetControl(tree, "StatusBarPanel");
			Assert.NotSame(panel, loaded);
			Assert.Equal(Color.Blue, loaded.BackColor);
			// The images of the application's image lists and its context menus come back too.
			Assert.NotEmpty(((ButtonBase)GetControl(tree, "NavigationPlayButton")).ImageList.Images);
			foreach (string menu in new string[] { "VideoPanelPopupMenu", "ChannelListContextMenu", "TreeListContextMenuStrip", "TrayContextMenuStrip1" })
				Assert.NotNull(GetControl(tree, menu));
		}

		[Fact]
		public void OpenApplication_WithoutMainSkinForm_Fails()
		{
			Assert.Throws<SkinApplicationException>(() => ComponentTree.CreateFromAssembly(typeof(SkinForm).Assembly));
		}
	}
}
