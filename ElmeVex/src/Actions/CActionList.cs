/*
 * Holds the one list of actions and routes input to them. Key presses and wheel messages from the
 * message filter, mouse clicks, remote-control codes and command lines are each matched against
 * the actions' bindings or save names, and the first match is executed. The host form supplies
 * callbacks that actions use to read and change the window mode, refresh controls, and learn
 * whether a control owns the keyboard. All actions read and write settings through one shared ini
 * file, which the first Load or Save creates. The order CreateList gives the list decides which
 * action wins on a shared binding, and the order GetItems reports.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ElmeVex;
using IniFiles;
using MinoBex;

namespace ElmeVex.Actions
{
    class CActionList : IActionListInfo, IMessageFilter
    {        
        public delegate void COnRemoteControlKey(string s);
        /// <summary>
        /// The host form must assign these callbacks before input arrives, because they are invoked
        /// without a null check. The remote-code one starts empty: only a form waiting for a code
        /// adds itself to it.
        /// </summary>
        public COnRemoteControlKey OnSendRemoteControlKey = delegate { };

        /// <summary>
        /// Raised by the recording and playback actions, with the action as sender and null
        /// arguments, after they change state so the form can refresh its controls; it must be
        /// assigned before they run.
        /// </summary>
        public EventHandler OnUpdateControlsState;


        public delegate bool COnChannelChangeByID( CChannelID/*!*/ id);
        public COnChannelChangeByID OnChannelChangeByID;

        /// <summary>
        /// The window-mode actions read the current mode through OnGetMainWindowModeChange and set
        /// the new one through OnMainWindowModeChange, so both must be assigned before any of those
        /// actions runs.
        /// </summary>
        public delegate void COnMainWindowModeChange(EMainFormMode mode);
        public COnMainWindowModeChange OnMainWindowModeChange;

        public delegate EMainFormMode COnGetMainWindowModeChange();
        public COnGetMainWindowModeChange OnGetMainWindowModeChange;
        
        public delegate void COnSelectChannelInTree(TreeNode/*!*/ node);
        public COnSelectChannelInTree OnSelectChannelInTree;

        /// <summary>
        /// Asked on every WM_KEYDOWN the filter sees; true leaves the key to the focused control
        /// instead of the action bindings.
        /// </summary>
        public delegate bool COnIsKeyboardUsedByGUI();
        public COnIsKeyboardUsedByGUI OnIsKeyboardUsedByGUI;
        

        /// <summary>
        /// CAction objects in the order CreateList adds them; every lookup walks it from the start
        /// and stops at the first hit.
        /// </summary>
        private ArrayList m_Actions = new ArrayList();

       
        /// <summary>
        /// The single instance, made when the class is first used; its constructor builds the list,
        /// so the actions exist before Load reads their settings.
        /// </summary>
        public static CActionList list=new CActionList();

        private CActionList()
        {
            CreateList();
        }

        private string/*!*/ GetFileName()
        {
            return COptionsClass.GetMyPath() + "Controls.ini";
           
        }
        public void Save()
        {
            // The ini file is a static on CAction that all actions share; whichever of Save or
            // Load runs first creates it at the program folder plus Controls.ini.
            if (CAction.m_IniFile == null )
            {
                CAction.m_IniFile = new CIniFile(GetFileName());
                
            }
            
            foreach (CAction Action in m_Actions)
            {
                Action.Save();            
            }
        }
        public void Load()
        {
            if (CAction.m_IniFile == null)
            {
                CAction.m_IniFile = new CIniFile(GetFileName());
            }
            
            foreach (CAction Action in m_Actions)
            {
                Action.Load();
            }
        }
        /// <summary>
        /// Replaces every action with a new object from its constructor, so constructor defaults
        /// come back; Load must run afterwards to read saved settings into the new objects.
        /// </summary>
        public void CreateList()
        {
            m_Actions.Clear();
            
            m_Actions.Add(new CMuteAction());
            m_Actions.Add(new CRecordAction());
            m_Actions.Add(new CStartRecordAction());
            m_Actions.Add(new CStopRecordAction());
            m_Actions.Add(new CCancelRecordAction());
            m_Actions.Add(new CExitAction());
            m_Actions.Add(new CVolumeUpAction()); 
            m_Actions.Add(new CVolumeDownAction());
            m_Actions.Add(new CHistoryBackAction());
            m_Actions.Add(new CHistoryForwardAction());
            m_Actions.Add(new CHistoryLastChannelAction());
            m_Actions.Add( new CmfFullScreenAction());
            m_Actions.Add( new CmfTvWindowAction());
            m_Actions.Add(new CmfNormalAction());
            m_Actions.Add(new CmfTvWindowFullScreenNormalAction());
            m_Actions.Add(new CnavPlayAction());
            m_Actions.Add(new CnavPauseAction());
            m_Actions.Add(new CnavStopAction());
            m_Actions.Add(new CnavFirstAction());
            m_Actions.Add(new CnavPrevAction());
            m_Actions.Add(new CnavNextAction());
            m_Actions.Add(new CnavLastAction());
            m_Actions.Add(new CSnapshotAction());
        }

        
        public bool SendNumber/*!*/  (byte n)
        {
            
            return false;
        }

        public bool SendKey(Keys/*!*/ key)
        {
            if (key == Keys.None) return false;

            // NumPad keys become digits before the bindings are checked: NumPad7 minus NumPad0
            // gives 7, which goes to SendNumber.
            if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
                return SendNumber((byte)(key-Keys.NumPad0));

            foreach(CAction Action in m_Actions)
            {
                // The key must equal the whole value, modifiers included: Ctrl+R arrives as Keys.R
                // | Keys.Control and does not match an action bound to plain Keys.R.
                if (Action.m_Key == key)
                {
                    return Action.Execute();
                }
            }
            return false;
        }

        
        public int SendRemoteControlKey/*!*/ (string/*!*/cmd)
        {
            // Listeners hear every code first, whether or not an action handles it.
            OnSendRemoteControlKey(cmd);

            // A single digit such as "5" goes to SendNumber as 5 and never reaches the bindings.
            if (cmd.Length == 1 && cmd[0]>='0' && cmd[0]<='9')
            {
                if (!SendNumber((byte)(cmd[0] - '0'))) return 0;
                return 1;
            }


            foreach( CAction Action in m_Actions)
            {
                // Codes compare without case, so "record" matches the code "Record"; the result is
                // 1 when Execute succeeds, else 0.
                if (Action.m_RcKey.ToLower() == cmd.ToLower())
                {
                    return Action.Execute()?1:0;
                }
            }
            // команда не распознана
            return 0;
        }


        public CAction FindByAlias(string/*!*/ alias)
        {
            foreach (CAction Action in m_Actions)
            {
                // Case-insensitive match on the save name, the same name ExecCmdLine looks up; the
                // first hit is returned, null if none.
                if (Action.GetSaveName().ToLower() == alias.ToLower())
                {
                    return Action;
                }
            }
            return null;
        }
        public CAction FindByCaption(string/*!*/ caption)
        {
            foreach (CAction Action in m_Actions)
            {
                // Same lookup by display caption: "fullscreen" finds the action captioned
                // "Fullscreen".
                if (Action.GetCaption().ToLower() == caption.ToLower())
                {
                    return Action;
                }
            }
            return null;
        }


        public virtual int ExecCmdLine(string/*!*/ line)
        {
            string commandName = line;
            string param = "";

            
            // Splits at the first '@': "StartRecord@D:\rec.ts" gives name StartRecord and
            // parameter D:\rec.ts. Without '@' the parameter stays empty, and any later '@' stays
            // in the parameter.
            int posParam = line.IndexOf('@');
            if (posParam >= 0)
            {
                commandName = line.Substring(0, posParam);
                param = line.Substring(posParam + 1);
            }

            // A name from the command line keeps the blank before the next switch.
            CAction Action =  FindByAlias(commandName.Trim());
            
            if (Action == null)
            {
                
                return -1; // команда не распознана
            }

            if (!Action.Execute(param))
            {
                
                return 0; // команда распознана, но не выполнена
            }
            return 1;
        }

        public virtual int GetItemCount()
        {
            return m_Actions.Count;
        }

        public virtual CActionListInfoItem GetItems(int index)
        {
            // Out-of-range indexes give null; otherwise a new item is filled from the action's
            // caption, save name, parameter hint and parameter type.
            if (index < 0 || index >= m_Actions.Count)
                return null;

            CActionListInfoItem item = new CActionListInfoItem();
            CAction Action = (CAction)m_Actions[index];
            item.m_Caption = Action.GetCaption();
            item.m_Command = Action.GetSaveName();
            item.m_ParamHint = Action.GetParamHint();
            item.m_ParamType = Action.GetParamType();
            return item;
        }

        public CAction GetActionItem(int index)
        {
            if (index < 0 || index >= m_Actions.Count)
                return null;
            return (CAction)m_Actions[index];
        }

        /// <summary>
        /// реакци¤ на мышь
        /// </summary>
        /// <param name="doubleClick">двойной клик</param>
        /// <param name="btn">левый - правый, средний дополнительные кнопки (боковые)</param>
        /// <param name="delta">прокрутка</param>
        /// <returns>обработано</returns>
        public bool SendMouseEvent(bool doubleClick, MouseButtons btn, int delta)
        {
            CMouseKey mk = new CMouseKey();

            // Direction is set first. A positive delta skips the button switch, while zero or a
            // negative delta still runs it, so a delta of -120 with no button gives WheelDown.
            if (delta<0)
            {
                mk.m_Key = CMouseKey.EKeys.WheelDown; 
            }
            if (delta>0)
                mk.m_Key = CMouseKey.EKeys.WheelUp; 
            else 
            
            switch(btn)
	{
		// A single left click sets no key, so it stays unbound; only a double-click yields
		// LeftDbl. The right button has no case.
		case MouseButtons.Left:	if (doubleClick) mk.m_Key = CMouseKey.EKeys.LeftDbl;
            break;
        case MouseButtons.Middle: mk.m_Key = doubleClick ? CMouseKey.EKeys.MiddleDbl : CMouseKey.EKeys.Middle;
            break;
        case MouseButtons.XButton1: mk.m_Key = doubleClick ? CMouseKey.EKeys.XButton1Dbl : CMouseKey.EKeys.XButton1;
            break;
        case MouseButtons.XButton2: mk.m_Key = doubleClick ? CMouseKey.EKeys.XButton2Dbl : CMouseKey.EKeys.XButton2;
            break;
    }

            if (mk.m_Key == CMouseKey.EKeys.None) return false;


            foreach (CAction Action in m_Actions)
            {
                // Both key and flag must equal those of the freshly built mk. The first such
                // action runs, and true is returned whatever Execute reports.
                if (Action.m_MouseKey.m_Key == mk.m_Key && Action.m_MouseKey.m_Flag==mk.m_Flag)
                {
                    Action.Execute();
                    return true;
                }
            }

            return false;
        }

      


        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            // Wheel messages are taken only when exactly one form is open and it owns no forms;
            // otherwise the message passes on to the windows.
            if (m.Msg == (int)Native.WIN32_API.Message.WM_MOUSEWHEEL && Application.OpenForms.Count == 1 &&
         Application.OpenForms[0].OwnedForms.Length == 0)
            {
                // The wheel delta is the signed high word of WParam: a high word of 0xFF88 casts
                // to -120, which becomes WheelDown. The message is consumed even when no action
                // matches.
                SendMouseEvent(false, MouseButtons.None, (short)(m.WParam.ToInt64() >> 16));
                return true;
            }


            if (m.Msg == (int)Native.WIN32_API.Message.WM_KEYDOWN)
            {
                if (OnIsKeyboardUsedByGUI())
                    return false;

                // The low word of WParam is the virtual key code; OR-ing in the current modifier
                // state builds the Keys value that the bindings are compared against.
                Keys keyChar = (Keys)((int)m.WParam & 0xFFFF) | Control.ModifierKeys;

                // The message is swallowed only when SendKey reports success.
                return SendKey(keyChar);
            }
            return false;
        }        
    }
}
