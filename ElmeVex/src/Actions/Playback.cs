/*
 * Wraps playback control as actions: play a file named by the parameter, pause, stop, jump to the
 * beginning or the end, and step back or forward. Each Execute calls the matching CPlayback
 * method, then raises OnUpdateControlsState with itself as sender so the host form can refresh its
 * controls, and returns true whatever the call did. The two step actions move the position only
 * while CPlayback.IsRun reports false.
 */
using System.Windows.Forms;
using MinoBex;

namespace ElmeVex.Actions
{
    class CnavPlayAction : CAction
    {
        public CnavPlayAction()
        {
        }
        public override string GetSaveName()
        {
            return "Play";
        }
        public override string GetCaption()
        {
            return "Play";
        }
        /// <summary>
        /// Marks the parameter as a file name, which GetItems reports as the item's parameter type.
        /// </summary>
        public override EActionItemParamType GetParamType()
        {
            return EActionItemParamType.FileName;
        }
        public override bool Execute(string/*!*/ cmd)
        {
            // The text split off after '@' by ExecCmdLine goes through ParseStrParam before
            // reaching CPlayback.Play.
            CPlayback.Play(ParseStrParam(cmd));
            // Invoked without a null check, so the handler must be assigned before any playback
            // action runs.
            CActionList.list.OnUpdateControlsState(this, null);
            return true;
        }
    }
    class CnavPauseAction
        : CAction
    {
        public CnavPauseAction()
        {
        }
        public override string GetSaveName()
        {
            return "Pause";
        }        
        public override string GetCaption()
        {
            return "Pause";
        }
        public override bool Execute(string/*!*/ cmd)
        {
            // Pause, Stop, First and Last ignore any parameter.
            CPlayback.Pause();
            CActionList.list.OnUpdateControlsState(this, null);
            return true;
        }        
    }
    class CnavStopAction : CAction
    {
        public CnavStopAction()
        {
        }
        public override string GetSaveName()
        {
            return "Stop";
        }        
        public override string GetCaption()
        {
            return "Stop";
        }
        public override bool Execute(string/*!*/ cmd)
        {
            CPlayback.Stop();
            CActionList.list.OnUpdateControlsState(this, null);
            return true;
        }        
    }

    class CnavFirstAction : CAction
    {
        public CnavFirstAction()
        {
        }
        public override string GetSaveName()
        {
            return "PlaybackFirst";
        }        
        public override string GetCaption()
        {
            return "First";
        }
        public override bool Execute(string/*!*/ cmd)
        {
            CPlayback.NavToBegin();
            CActionList.list.OnUpdateControlsState(this, null);
            return true;
        }        
    }

    class CnavLastAction : CAction
    {
        public CnavLastAction()
        {
        }
        public override string GetSaveName()
        {
            return "PlaybackLast";
        }        
        public override string GetCaption()
        {
            return "Last";
        }
        public override bool Execute(string/*!*/ cmd)
        {
            CPlayback.NavToEnd();
            CActionList.list.OnUpdateControlsState(this, null);
            return true;
        }        
    }

    class CnavPrevAction : CAction
    {
        public CnavPrevAction()
        {
        }
        public override string GetSaveName()
        {
            return "PlaybackPrev";
        }        
        public override string GetCaption()
        {
            return "Previous";
        }
        public override bool Execute(string/*!*/ cmd)
        {
            // While IsRun is true the step is skipped, but the controls are still refreshed and
            // true is returned.
            if (!CPlayback.IsRun())
            {
                // A negative offset steps back; CnavNextAction passes the same size with the
                // opposite sign.
                CPlayback.NavChangePosition(-60);
            }
            CActionList.list.OnUpdateControlsState(this, null);
            return true;
        }        
    }
    class CnavNextAction : CAction
    {
        public CnavNextAction()
        {
        }
        public override string GetSaveName()
        {
            return "PlaybackNext";
        }        
        public override string GetCaption()
        {
            return "Next";
        }
        public override bool Execute(string/*!*/ cmd)
        {
            if (!CPlayback.IsRun())
            {
                // Same check as CnavPrevAction, stepping forward by +60.
                CPlayback.NavChangePosition(60);
            }
            CActionList.list.OnUpdateControlsState(this, null);
            return true;
        }        
    }
   
}
