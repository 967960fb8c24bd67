/*
 * The constructor snapshots the action's bindings before anything can change them. Each Assign
 * button edits the live action through a modal wait dialog and then refreshes the three labels.
 * FormClosed checks DialogResult, keeping the edits on OK and copying the snapshot back for any
 * other result.
 */
using System;
using System.Windows.Forms;
using ElmeVex.Actions;

namespace ElmeVex
{
	/// <summary>
	/// Shows the keyboard, remote control and mouse bindings of one action. Each Assign button
	/// waits for a new key in ControlWaitKeyForm, which writes it to the action at once. OK saves
	/// all bindings to Controls.ini; Any other close puts back the bindings the action had before.
	/// </summary>
	internal class ControlPropertiesForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label CaptionLabel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label KeyLabel;
		private System.Windows.Forms.Label RcKeyLabel;
		private System.Windows.Forms.Label MouseKeyLabel;
		private System.Windows.Forms.Button KeyButton;
		private System.Windows.Forms.Button RcKeyButton;
		private System.Windows.Forms.Button MouseKeyButton;
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.Button CanButton;
		private CAction m_Action;
		private Keys m_OldKey;
		private string m_OldRcKey;
		/// <summary>
		/// Only m_Key of the mouse binding is kept and restored; m_Flag is not.
		/// </summary>
		private CMouseKey.EKeys m_OldMouseKey;

		public ControlPropertiesForm(CAction act)
		{
			InitializeComponent();
			m_Action = act;
			m_OldKey = act.m_Key;
			m_OldRcKey = act.m_RcKey;
			m_OldMouseKey = act.m_MouseKey.m_Key;
			CaptionLabel.Text = act.GetCaption();
			UpdateLabels();
		}

		private void InitializeComponent()
		{
			this.CaptionLabel = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.KeyLabel = new System.Windows.Forms.Label();
			this.RcKeyLabel = new System.Windows.Forms.Label();
			this.MouseKeyLabel = new System.Windows.Forms.Label();
			this.KeyButton = new System.Windows.Forms.Button();
			this.RcKeyButton = new System.Windows.Forms.Button();
			this.MouseKeyButton = new System.Windows.Forms.Button();
			this.OkButton = new System.Windows.Forms.Button();
			this.CanButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// CaptionLabel
			// 
			this.CaptionLabel.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
			this.CaptionLabel.Location = new System.Drawing.Point(12, 12);
			this.CaptionLabel.Name = "CaptionLabel";
			this.CaptionLabel.Size = new System.Drawing.Size(318, 20);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 45);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 20);
			this.label1.Text = "Keyboard:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 75);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 20);
			this.label2.Text = "Remote control:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 105);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(90, 20);
			this.label3.Text = "Mouse:";
			// 
			// KeyLabel
			// 
			this.KeyLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.KeyLabel.Location = new System.Drawing.Point(105, 42);
			this.KeyLabel.Name = "KeyLabel";
			this.KeyLabel.Size = new System.Drawing.Size(144, 20);
			// 
			// RcKeyLabel
			// 
			this.RcKeyLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.RcKeyLabel.Location = new System.Drawing.Point(105, 72);
			this.RcKeyLabel.Name = "RcKeyLabel";
			this.RcKeyLabel.Size = new System.Drawing.Size(144, 20);
			// 
			// MouseKeyLabel
			// 
			this.MouseKeyLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.MouseKeyLabel.Location = new System.Drawing.Point(105, 102);
			this.MouseKeyLabel.Name = "MouseKeyLabel";
			this.MouseKeyLabel.Size = new System.Drawing.Size(144, 20);
			// 
			// KeyButton
			// 
			this.KeyButton.Location = new System.Drawing.Point(255, 40);
			this.KeyButton.Name = "KeyButton";
			this.KeyButton.Size = new System.Drawing.Size(75, 23);
			this.KeyButton.Text = "Assign...";
			this.KeyButton.Click += new System.EventHandler(this.KeyButton_Click);
			// 
			// RcKeyButton
			// 
			this.RcKeyButton.Location = new System.Drawing.Point(255, 70);
			this.RcKeyButton.Name = "RcKeyButton";
			this.RcKeyButton.Size = new System.Drawing.Size(75, 23);
			this.RcKeyButton.Text = "Assign...";
			this.RcKeyButton.Click += new System.EventHandler(this.RcKeyButton_Click);
			// 
			// MouseKeyButton
			// 
			this.MouseKeyButton.Location = new System.Drawing.Point(255, 100);
			this.MouseKeyButton.Name = "MouseKeyButton";
			this.MouseKeyButton.Size = new System.Drawing.Size(75, 23);
			this.MouseKeyButton.Text = "Assign...";
			this.MouseKeyButton.Click += new System.EventHandler(this.MouseKeyButton_Click);
			// 
			// OkButton
			// 
			this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkButton.Location = new System.Drawing.Point(174, 140);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.Text = "OK";
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// CanButton
			// 
			this.CanButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CanButton.Location = new System.Drawing.Point(255, 140);
			this.CanButton.Name = "CanButton";
			this.CanButton.Size = new System.Drawing.Size(75, 23);
			this.CanButton.Text = "Cancel";
			// 
			// ControlPropertiesForm
			// 
			this.CancelButton = this.CanButton;
			this.ClientSize = new System.Drawing.Size(342, 175);
			this.Controls.Add(this.CanButton);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.MouseKeyButton);
			this.Controls.Add(this.RcKeyButton);
			this.Controls.Add(this.KeyButton);
			this.Controls.Add(this.MouseKeyLabel);
			this.Controls.Add(this.RcKeyLabel);
			this.Controls.Add(this.KeyLabel);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.CaptionLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ControlPropertiesForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Control properties";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ControlPropertiesForm_FormClosed);
			this.ResumeLayout(false);
		}

		private void UpdateLabels()
		{
			KeyLabel.Text = m_Action.m_Key.ToString();
			RcKeyLabel.Text = m_Action.m_RcKey;
			MouseKeyLabel.Text = m_Action.m_MouseKey.ToString();
		}

		private void WaitKey(ControlWaitKeyForm.EWaitMode mode)
		{
			ControlWaitKeyForm dlg = new ControlWaitKeyForm(m_Action, mode);
			dlg.ShowDialog();
			// The labels are refreshed whatever the wait dialog returned, since it may already
			// have changed the action.
			UpdateLabels();
		}

		private void KeyButton_Click(object sender, EventArgs e)
		{
			WaitKey(ControlWaitKeyForm.EWaitMode.WaitKeyboardKey);
		}

		private void RcKeyButton_Click(object sender, EventArgs e)
		{
			WaitKey(ControlWaitKeyForm.EWaitMode.WaitRemoteKey);
		}

		private void MouseKeyButton_Click(object sender, EventArgs e)
		{
			WaitKey(ControlWaitKeyForm.EWaitMode.WaitMouseKey);
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// Runs in Click, before FormClosed, and saves the whole action list rather than only
			// this action.
			CActionList.list.Save();
		}

		private void ControlPropertiesForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The form has no AcceptButton, so Enter does not close it as OK. Closing from the
			// title bar gives Cancel, and the old bindings are restored.
			if (DialogResult == DialogResult.OK)
				return;
			m_Action.m_Key = m_OldKey;
			m_Action.m_RcKey = m_OldRcKey;
			m_Action.m_MouseKey.m_Key = m_OldMouseKey;
		}
	}
}
