/*
 * A ToolStripPanel that takes part in skinning. GetSkinObject wraps the panel by name and runtime
 * type, and SetSkinObject applies a SkinControlObject after a cancellable Skining event, then
 * raises Skined. Tag and Text carry SkinProperty(false), and GetSkinComponents reports no
 * components.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Tool strip panel that takes a skin like the other skinned containers; the strips it holds
	/// are skinned as its child controls.
	/// </summary>
	[ToolboxBitmap(typeof(ToolStripPanel))]
	public class SkinToolStripPanel : ToolStripPanel, ISkinComponent, ISkinObject
	{
		public SkinToolStripPanel()
		{
		}

		[SkinProperty(false)]
		public new object Tag
		{
			get { return base.Tag; }
			set { base.Tag = value; }
		}

		[SkinProperty(false)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		public Component[] GetSkinComponents()
		{
			return new Component[0];
		}

		public SkinObject GetSkinObject()
		{
			return new SkinControlObject(Name, GetType(), this);
		}

		public void SetSkinObject(SkinObject skinObject)
		{
			SkiningEventArgs e = new SkiningEventArgs();
			OnSkining(e);
			// A cancelled Skining leaves the panel unchanged and raises no Skined.
			if (e.Cancel)
				return;

			// The cast throws InvalidCastException for any other SkinObject type.
			SkinControlObject.SetSkinObject(this, (SkinControlObject)skinObject);

			OnSkined();
		}

		public event SkinedHandler Skined;
		protected virtual void OnSkined()
		{
			if (Skined != null)
				Skined(this, new EventArgs());
		}

		public event SkiningHandler Skining;
		protected virtual void OnSkining(SkiningEventArgs e)
		{
			if (Skining != null)
				Skining(this, e);
		}
	}
}
