/*
 * Builds a skin form with a panel holding a label, hosts it in the design surface and runs it in a
 * window with a component tree, a property grid and a tool strip. The tree view and property grid
 * are registered as manager services before the host is created, and UpdateTreeView runs once the
 * host exists. Undo, Redo and Save buttons act on the manager. NeedSave adds an asterisk to the
 * title after an edit, and Save replaces the title with the saved path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DaldeRix.Skins;
using DaldeRix.SkinEditor.Design;

namespace DesignExample
{
	/// <summary>
	/// Builds the design surface of DaldeRix.SkinEditor.Design over a small skin form: a tree of its
	/// components, a property grid and the form host's page control, with undo, redo and save.
	/// Usage: DesignExample.exe [skin file to save, default example.xskin]
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			// Without an argument the skin is saved as example.xskin in the working directory.
			string fileName = args.Length > 0 ? args[0] : "example.xskin";

			SkinForm form = new SkinForm();
			form.Name = "ExampleForm";
			form.ClientSize = new Size(320, 220);
			SkinPanel panel = new SkinPanel();
			panel.Name = "panel";
			panel.Bounds = new Rectangle(20, 20, 200, 120);
			panel.BackColor = Color.SteelBlue;
			SkinLabel label = new SkinLabel();
			label.Name = "label";
			label.Text = "Label";
			label.Location = new Point(10, 10);
			panel.Controls.Add(label);
			form.Controls.Add(panel);

			Form window = new Form();
			window.Text = "DaldeRix.SkinEditor.Design example";
			window.ClientSize = new Size(960, 540);
			TreeView tree = new TreeView();
			tree.Dock = DockStyle.Left;
			tree.Width = 200;
			PropertyGrid grid = new PropertyGrid();
			grid.Dock = DockStyle.Right;
			grid.Width = 280;
			ToolStrip bar = new ToolStrip();

			FormHostManager manager = new FormHostManager();
			manager.AddService(typeof(TreeView), tree);
			manager.AddService(typeof(PropertyGrid), grid);
			FormHost host = manager.CreateFormHosts(new SkinForm[] { form }, null)[0];
			host.PageControl.Dock = DockStyle.Fill;
			manager.UpdateTreeView();

			// Each button checks CanUndo or CanRedo first, so a click with nothing to undo or redo
			// does nothing.
			bar.Items.Add("Undo", null, delegate { if (manager.RudoTree.CanUndo) manager.RudoTree.Undo(); });
			bar.Items.Add("Redo", null, delegate { if (manager.RudoTree.CanRedo) manager.RudoTree.Redo(); });
			bar.Items.Add("Save", null, delegate
			{
				SkinInfo info = new SkinInfo();
				// The saved skin info takes the form's name.
				info.Name = form.Name;
				manager.GetSkins().Save(fileName, info);
				window.Text = "Saved to " + fileName;
			});
			manager.NeedSave += delegate { window.Text = "DaldeRix.SkinEditor.Design example *"; };

			// The fill control is added first. WinForms lays out docked controls from the last
			// added to the first, so the page control gets the space that the tree, grid and tool
			// strip leave.
			window.Controls.Add(host.PageControl);
			window.Controls.Add(tree);
			window.Controls.Add(grid);
			window.Controls.Add(bar);
			Application.Run(window);
		}
	}
}
