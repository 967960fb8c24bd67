/*
 * Shows a small modal dialog that waits for one input and records it on the CAction it was given.
 * The mode picks which event may finish the wait and which field it writes: the KeyDown handlers
 * write m_Key, the remote-control event writes m_RcKey, and the mouse-click and wheel handlers
 * write m_MouseKey.m_Key. Each accepted input sets DialogResult to OK and closes the form. The OK
 * button instead resets the field for the current mode. Mouse single clicks are held back by a
 * timer, so that a double click arriving in time can replace them.
 */
using System;
using System.Windows.Forms;
using ElmeVex.Actions;

namespace ElmeVex
{
    public partial class ControlWaitKeyForm : Form
    {
        /// <summary>
        /// Selects which of the three CAction fields this dialog fills; handlers for the other
        /// kinds of input check the mode and do nothing.
        /// </summary>
        public enum EWaitMode
        {
            WaitKeyboardKey,
            WaitRemoteKey,
            WaitMouseKey
        }
        CAction m_Action;
        EWaitMode m_Mode;
        /// <summary>
        /// This is the Windows Forms timer, so Tick runs on the UI thread and may set DialogResult
        /// and close the form directly.
        /// </summary>
        Timer m_ClickTimer = new Timer();

        /// <summary>
        /// act must be a CAction, or the cast throws. MouseWheel is not wired in the designer, so
        /// it is hooked here; the remote codes are listened to while the form is open.
        /// </summary>
        public ControlWaitKeyForm(object act,EWaitMode mode)
        {
            InitializeComponent();
            m_Action = (CAction)act;
            m_Mode = mode;
            CActionList.list.OnSendRemoteControlKey += new CActionList.COnRemoteControlKey(OnSendRemoteControlKeyProc);
            // A new delegate built from the same instance and method compares equal to the one
            // added, so this removes the earlier subscription and the manager stops calling a
            // closed form.
            FormClosed += delegate { CActionList.list.OnSendRemoteControlKey -= new CActionList.COnRemoteControlKey(OnSendRemoteControlKeyProc); };
            FormClosed += delegate { m_ClickTimer.Stop(); };
            // The delay matches the system double-click time, so a pending single click waits
            // exactly as long as a double click may take.
            m_ClickTimer.Interval = SystemInformation.DoubleClickTime;
            // Runs only when a single click was not followed by a double click; the key already
            // stored on the action stays as the result.
            m_ClickTimer.Tick += delegate { m_ClickTimer.Stop(); DialogResult = DialogResult.OK; Close(); };
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.ControlWaitKeyForm_MouseWheel);
            
        }

        /// <summary>
        /// Sets the field for the current mode to its none value (Keys.None, CMouseKey.EKeys.None,
        /// or an empty string for the remote code), then closes with OK.
        /// </summary>
        private void Okbutton1_Click(object sender, EventArgs e)
        {
            switch (m_Mode)
            {
                case EWaitMode.WaitKeyboardKey:
                    m_Action.m_Key = Keys.None;
                    break;
                case EWaitMode.WaitRemoteKey:
                    m_Action.m_RcKey = "";
                    break;
               
                case EWaitMode.WaitMouseKey:
                    m_Action.m_MouseKey.m_Key = CMouseKey.EKeys.None;
                    break;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Called by CActionList while the form is subscribed; the code string is stored unchanged,
        /// and in other modes it is ignored and the form stays open.
        /// </summary>
        void OnSendRemoteControlKeyProc(string s)
        {
            if(m_Mode == EWaitMode.WaitRemoteKey)
            {
                m_Action.m_RcKey = s;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Both MouseClick and MouseDoubleClick are routed here, so e.Clicks tells single from
        /// double. Example: a middle click stores Middle and starts the timer; if a second click
        /// arrives with Clicks 2, it overwrites the key with MiddleDbl, stops the timer and closes
        /// at once.
        /// </summary>
        private void ControlWaitKeyForm_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_Mode == EWaitMode.WaitMouseKey)
            {
                CMouseKey.EKeys key = CMouseKey.EKeys.None;
                switch(e.Button)
                {
                    // A single left click leaves key at None, so it neither binds nor touches the
                    // timer; only a left double click is recorded. Right and other buttons have no
                    // case and also stay None.
                    case MouseButtons.Left:
                        if (e.Clicks == 2)
                            key = CMouseKey.EKeys.LeftDbl;                  
                        break;
                    case MouseButtons.Middle:
                        if (e.Clicks == 1)
                            key = CMouseKey.EKeys.Middle;
                        if (e.Clicks == 2)
                            key = CMouseKey.EKeys.MiddleDbl;
                        break;
                    case MouseButtons.XButton1:
                        if (e.Clicks == 1)
                            key = CMouseKey.EKeys.XButton1;
                        if (e.Clicks == 2)
                            key = CMouseKey.EKeys.XButton1Dbl;
                        break;
                    case MouseButtons.XButton2:
                        if (e.Clicks == 1)
                            key = CMouseKey.EKeys.XButton2;
                        if (e.Clicks == 2)
                            key = CMouseKey.EKeys.XButton2Dbl;
                        break;
                }
                if (key != CMouseKey.EKeys.None)
                {
                    m_Action.m_MouseKey.m_Key = key;
                    // Stopping first restarts the wait on each new single click and cancels it
                    // when a double click arrives.
                    m_ClickTimer.Stop();
                    // A single click closes the dialog only when no second click follows within
                    // the double-click time, so that a double click can still be bound.
                    if (e.Clicks == 1)
                    {
                        m_ClickTimer.Start();
                        return;
                    }
                    DialogResult = DialogResult.OK;
                    Close();
                
                }
                
                    
                
            }

        }

        private void ControlWaitKeyForm_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// The two buttons forward their KeyDown here too, because the focused button, not the
        /// form, receives the key; the raw KeyCode is stored with no filtering.
        /// </summary>
        private void ControlWaitKeyForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_Mode == EWaitMode.WaitKeyboardKey)
            {
                m_Action.m_Key = e.KeyCode;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Wired in the constructor. The sign of Delta picks the direction, e.g. -120 gives
        /// WheelDown and 120 gives WheelUp; a zero delta returns without closing.
        /// </summary>
        private void ControlWaitKeyForm_MouseWheel(object sender, MouseEventArgs e)
        {
            if(m_Mode == EWaitMode.WaitMouseKey)
            {
                if (e.Delta < 0)
                    m_Action.m_MouseKey.m_Key = CMouseKey.EKeys.WheelDown;
                else if (e.Delta > 0)
                    m_Action.m_MouseKey.m_Key = CMouseKey.EKeys.WheelUp;
                else
                    return;
                DialogResult = DialogResult.OK;
                Close();

            }
        }
    }
}
