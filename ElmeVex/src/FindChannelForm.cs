using System;
using System.Collections;
using System.Windows.Forms;
using ElmeVex.ChList;

namespace ElmeVex
{
	/// <summary>
	/// Asks for a part of a channel name and selects the next channel in the tree that contains it.
	/// The pattern is kept for "find next" (FindChannel).
	/// </summary>
	internal class FindChannelForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox PatternTextBox;
		private System.Windows.Forms.Button FindButton;
		private System.Windows.Forms.Button CanButton;
		private static string m_LastPattern = "";
		private ChTreeView m_Tree;

		public FindChannelForm(ChTreeView tree)
		{
			InitializeComponent();
			m_Tree = tree;
			PatternTextBox.Text = m_LastPattern;
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.PatternTextBox = new System.Windows.Forms.TextBox();
			this.FindButton = new System.Windows.Forms.Button();
			this.CanButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "Channel name:";
			// 
			// PatternTextBox
			// 
			this.PatternTextBox.Location = new System.Drawing.Point(100, 12);
			this.PatternTextBox.Name = "PatternTextBox";
			this.PatternTextBox.Size = new System.Drawing.Size(200, 20);
			// 
			// FindButton
			// 
			this.FindButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.FindButton.Location = new System.Drawing.Point(144, 48);
			this.FindButton.Name = "FindButton";
			this.FindButton.Size = new System.Drawing.Size(75, 23);
			this.FindButton.Text = "Find";
			this.FindButton.Click += new System.EventHandler(this.FindButton_Click);
			// 
			// CanButton
			// 
			this.CanButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CanButton.Location = new System.Drawing.Point(225, 48);
			this.CanButton.Name = "CanButton";
			this.CanButton.Size = new System.Drawing.Size(75, 23);
			this.CanButton.Text = "Cancel";
			// 
			// FindChannelForm
			// 
			this.AcceptButton = this.FindButton;
			this.CancelButton = this.CanButton;
			this.ClientSize = new System.Drawing.Size(312, 83);
			this.Controls.Add(this.CanButton);
			this.Controls.Add(this.FindButton);
			this.Controls.Add(this.PatternTextBox);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FindChannelForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Find channel";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void FindButton_Click(object sender, EventArgs e)
		{
			m_LastPattern = PatternTextBox.Text;
			FindChannel(m_Tree, m_Tree.SelectedNode);
		}

		/// <summary>
		/// Looks at the channel nodes after start in tree order, wrapping round to the top, for
		/// one whose text contains the last pattern, ignoring case; start itself is looked at last.
		/// The match is selected. With no start the search begins at the top. Beeps and returns
		/// false when nothing matches or no pattern was entered yet.
		/// </summary>
		public static bool FindChannel(ChTreeView tree, TreeNode start)
		{
			ArrayList nodes = new ArrayList();
			foreach (TreeNode group in tree.Nodes)
			{
				nodes.Add(group);
				foreach (TreeNode node in group.Nodes)
					nodes.Add(node);
			}
			string pattern = m_LastPattern.ToLower();
			int first = nodes.IndexOf(start);
			for (int i = 1; i <= nodes.Count && pattern.Length > 0; i++)
			{
				TreeNode node = (TreeNode)nodes[(first + i) % nodes.Count];
				// Group nodes have no Tag and are passed over.
				if (node.Tag != null && node.Text.ToLower().IndexOf(pattern) >= 0)
				{
					// SelNode makes the match the only selected node, so Copy or Delete act on it.
					tree.SelNode = node;
					node.EnsureVisible();
					return true;
				}
			}
			System.Media.SystemSounds.Beep.Play();
			return false;
		}
	}
}
