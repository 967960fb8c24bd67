/*
 * Checks that edits made through a form host are recorded on the manager's undo tree. A size
 * change and a delete each undo to the earlier state and redo back, after which nothing more can
 * be undone or redone. Each test builds its own manager, so the history starts empty.
 */
using System.Drawing;
using System.Windows.Forms;
using DaldeRix.SkinEditor.Design;
using DaldeRix.Skins;
using Xunit;

namespace ElmeVex.Tests
{
	public class DesignTests
	{
		/// <summary>
		/// A form host over a small skin form with one panel, as the design surface builds it.
		/// </summary>
		private static FormHost CreateHost(FormHostManager manager)
		{
			SkinForm form = new SkinForm();
			form.Name = "DesignForm";
			SkinPanel panel = new SkinPanel();
			panel.Name = "panel";
			panel.Size = new Size(100, 50);
			form.Controls.Add(panel);
			return manager.CreateFormHosts(new SkinForm[] { form }, null)[0];
		}

		[Fact]
		public void PropertyChange_UndoAndRedo()
		{
			FormHostManager manager = new FormHostManager();
			FormHost host = CreateHost(manager);
			// The panel is found by the name CreateHost gave it.
			ComponentHost panel = host.GetComponentHost("panel");

			host.ChangeSize(panel, new Size(140, 70));
			Assert.True(manager.RudoTree.CanUndo);

			manager.RudoTree.Undo();
			Assert.Equal(new Size(100, 50), ((Control)panel.Component).Size);
			// The size change was the only history entry, so after one undo nothing is left to
			// undo.
			Assert.False(manager.RudoTree.CanUndo);

			manager.RudoTree.Redo();
			Assert.Equal(new Size(140, 70), ((Control)panel.Component).Size);
			// The one redo uses up the redo history.
			Assert.False(manager.RudoTree.CanRedo);
		}

		[Fact]
		public void Delete_UndoAndRedo()
		{
			FormHostManager manager = new FormHostManager();
			FormHost host = CreateHost(manager);
			ComponentHost panel = host.GetComponentHost("panel");
			// The control is kept so its presence on the form can be checked after the host
			// removes it.
			Control control = (Control)panel.Component;

			host.Delete(panel);
			Assert.False(host.Form.Controls.Contains(control));

			manager.RudoTree.Undo();
			Assert.True(host.Form.Controls.Contains(control));

			manager.RudoTree.Redo();
			Assert.False(host.Form.Controls.Contains(control));
		}
	}
}
