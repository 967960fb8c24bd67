/*
 * Provides an in-place text editor that reports when editing ends through EndEdit: losing focus or
 * pressing Return raises it with acceptance true, while Escape raises it with false.
 */
using System;
using System.Windows.Forms;

namespace DaldeRix.Skins.HelpControls {
    internal class NodeTextEditor : TextBox {
        public NodeTextEditor() {
            Multiline = true;
            BorderStyle = BorderStyle.FixedSingle;
            WordWrap = false;
        }

        public event AcceptEventHandler EndEdit;


        protected override void OnLeave(EventArgs e) {
            OnEndEdit(new AcceptEventArgs(true));
            base.OnLeave(e);
        }

        protected virtual void OnEndEdit(AcceptEventArgs e) {
            if (EndEdit != null) EndEdit(this, e);
        }

        public override bool PreProcessMessage(ref Message msg) {
            // 0x100 and 0x101 are WM_KEYDOWN and WM_KEYUP; returning false for the editing keys
            // and for Ctrl+C, Ctrl+V and Ctrl+X skips the form's shortcut handling, so the text
            // box itself receives them.
            if (msg.Msg == 0x100 || msg.Msg == 0x101) {
                // WParam holds the virtual-key code, and masking it with KeyCode drops any
                // modifier bits.
                Keys keyData = ((Keys)(int)(long)msg.WParam) & Keys.KeyCode;
                if (keyData == Keys.Delete || keyData == Keys.Back || keyData == Keys.Home || keyData == Keys.End)
                    return false;
                if ((ModifierKeys & Keys.Control) == Keys.Control) {
                    switch (keyData) {
                        case Keys.C:
                        case Keys.V:
                        case Keys.X:
                            return false;
                        default:
                            return base.PreProcessMessage(ref msg);
                    }
                }
                else
                    return base.PreProcessMessage(ref msg);
            }
            else
                return base.PreProcessMessage(ref msg);
        }

        protected override bool ProcessDialogKey(Keys keyData) {
            switch (keyData) {
                // keyData includes modifiers, so only an unmodified Return or Escape matches here;
                // returning true marks the key as handled.
                case Keys.Return:
                    OnEndEdit(new AcceptEventArgs(true));
                    return true;
                case Keys.Escape:
                    OnEndEdit(new AcceptEventArgs(false));
                    return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
