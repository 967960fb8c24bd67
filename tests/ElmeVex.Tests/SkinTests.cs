/*
 * Checks that a skin taken from one form can be saved, loaded and applied to another form of the
 * same type: as XML, as a JSON folder and as a packed archive. CreateSkin moves properties away
 * from a new form's values, and AssertSkinned checks that a target shows them. Controls and forms
 * are matched by Name. Applying a skin also adds named controls and dock forms the skin holds, and
 * removes controls it lacks. Temporary files and folders are deleted in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DaldeRix.Skins;
using Xunit;

namespace ElmeVex.Tests
{
	public class SkinTests
	{
		private class SkinTestForm : SkinForm
		{
			public SkinPanel panel = new SkinPanel();
			public SkinLabel label = new SkinLabel();
			public SkinButton button = new SkinButton();
			/// <summary>
			/// The menu is never added to Controls, yet its ShowImageMargin is still expected to
			/// follow the skin.
			/// </summary>
			public SkinContextMenuStrip menu = new SkinContextMenuStrip();

			public SkinTestForm()
			{
				// The form's Name is its key in a loaded skin, as in
				// LoadFrom(file)["SkinTestForm"].
				Name = "SkinTestForm";
				panel.Name = "panel";
				label.Name = "label";
				button.Name = "button";
				menu.Name = "menu";
				panel.Controls.Add(label);
				Controls.Add(panel);
				Controls.Add(button);
			}
		}

		// A skin of a form whose controls differ from a new form's.
		private static SkinObjectCollection CreateSkin(SkinTestForm source)
		{
			source.panel.BackColor = Color.Red;
			source.panel.Bounds = new Rectangle(5, 6, 70, 80);
			source.label.ForeColor = Color.Blue;
			source.button.Location = new Point(30, 40);
			source.menu.ShowImageMargin = false;
			// Maps the form to SkinForm as the type it is skinned as.
			return SkinObjectCollection.Create(new Dictionary<SkinForm, Type> { { source, typeof(SkinForm) } });
		}

		private static void AssertSkinned(SkinTestForm target)
		{
			// ToArgb compares only the colour value, since Color equality also compares the
			// colour's name.
			Assert.Equal(Color.Red.ToArgb(), target.panel.BackColor.ToArgb());
			Assert.Equal(new Rectangle(5, 6, 70, 80), target.panel.Bounds);
			Assert.Equal(Color.Blue.ToArgb(), target.label.ForeColor.ToArgb());
			Assert.Equal(new Point(30, 40), target.button.Location);
			Assert.False(target.menu.ShowImageMargin);
		}

		private static string TempPath(string ext)
		{
			// The GUID in "N" format gives a unique file name without hyphens.
			return Path.Combine(Path.GetTempPath(), "skin-" + Guid.NewGuid().ToString("N") + ext);
		}

		[Fact]
		public void XmlSkin_SavedLoadedAndSet_ChangesSkinnedProperties()
		{
			string file = TempPath(".xml");
			try
			{
				using (SkinTestForm source = new SkinTestForm())
					CreateSkin(source).Save(file);

				Assert.NotNull(SkinObjectCollection.LoadFrom(file)["SkinTestForm"]);

				using (SkinTestForm target = new SkinTestForm())
				{
					target.SetSkins(file);
					AssertSkinned(target);
				}
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void JsonSkin_SavedPackedAndSet_ChangesSkinnedProperties()
		{
			string dir = TempPath("");
			string archive = TempPath(".xskinz");
			try
			{
				using (SkinTestForm source = new SkinTestForm())
					SkinJsonFormat.Save(CreateSkin(source), new SkinInfo { Name = "json" }, dir);
				// Packs the saved folder into one archive, which SetSkins then reads like a file.
				SkinJsonFormat.Pack(dir, archive);

				using (SkinTestForm fromFolder = new SkinTestForm())
				using (SkinTestForm fromArchive = new SkinTestForm())
				{
					SkinInfo info;
					fromFolder.SetSkinObject(SkinJsonFormat.Load(dir, out info)["SkinTestForm"]);
					fromArchive.SetSkins(archive);
					AssertSkinned(fromFolder);
					AssertSkinned(fromArchive);
					Assert.Equal("json", info.Name);
				}
			}
			finally
			{
				Directory.Delete(dir, true);
				File.Delete(archive);
			}
		}

		[Fact]
		public void SetSkinObject_CreatesNamedControlsAndDockForms_DropsUnnamed_KeepsSizeWhenAsked()
		{
			using (SkinTestForm source = new SkinTestForm())
			using (SkinTestForm dock = new SkinTestForm())
			using (SkinTestForm target = new SkinTestForm())
			{
				// extra exists only in the skin, so it must be created on the target.
				source.panel.Controls.Add(new SkinLabel { Name = "extra", Text = "x" });
				dock.Name = "dock";
				dock.label.ForeColor = Color.Olive;
				source.DockForms.Add(dock);
				// With ChangeSkinSize off, the target keeps its own 500 by 400 instead of 300 by
				// 200.
				source.ChangeSkinSize = false;
				source.Size = new Size(300, 200);
				SkinObject skin = source.GetSkinObject(typeof(SkinForm));

				SkinButton unnamed = new SkinButton { Name = "unnamed" };
				target.Controls.Add(unnamed);
				target.Size = new Size(500, 400);
				target.SetSkinObject(typeof(SkinForm), typeof(SkinTestForm), skin);

				Assert.IsType<SkinLabel>(target.panel.Controls["extra"]);
				// A control the skin does not hold is taken off the target, leaving its Parent
				// null.
				Assert.Null(unnamed.Parent);
				Assert.Equal(new Size(500, 400), target.Size);
				SkinTestForm created = Assert.IsType<SkinTestForm>(Assert.Single(target.DockForms));
				Assert.Equal("dock", created.Name);
				Assert.Equal(Color.Olive.ToArgb(), created.label.ForeColor.ToArgb());
				// The created dock form is not covered by the using blocks, so it is disposed
				// here.
				created.Dispose();
			}
		}

		[Fact]
		public void SkinTypeDescriptor_OffersSkinProperties_HidesNotSkinOnes()
		{
			using (SkinPanel panel = new SkinPanel())
			{
				PropertyDescriptorCollection props = new SkinTypeDescriptor(panel).GetProperties();

				Assert.NotNull(props["BackColor"]);
				Assert.NotNull(props["HideParentPanel"]);
				// AutoScroll and Tag are not skin properties, so the descriptor leaves them out.
				Assert.Null(props["AutoScroll"]);
				Assert.Null(props["Tag"]);
			}
		}
	}
}
