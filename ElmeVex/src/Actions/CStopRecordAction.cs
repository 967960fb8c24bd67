/*
 * Stops the current recording. It returns false in hard mode or when nothing is recording;
 * otherwise it stops under a wait cursor.
 */
using System.Windows.Forms;
using MinoBex;

namespace ElmeVex.Actions
{
    class CStopRecordAction : CAction
    {
        public override string GetSaveName()
        {
            return "StopRecord";
        }        
        public override string GetCaption()
        {
            return "Stop recording";
        }
        public override bool Execute(string/*!*/ cmd)
        {
            if (Device.IsHardMode())
                return false;

            if (!CGraph.GetCurrentValue().Record.IsRecording())
                return false;

            Application.UseWaitCursor = true;

            CGraph.GetCurrentValue().Record.Stop();
           
            // Raised after Stop so the form's controls show the new recording state; the handler
            // must be assigned.
            CActionList.list.OnUpdateControlsState(this, null);

            Application.UseWaitCursor = false;

            return true;
        }
    }    
}
