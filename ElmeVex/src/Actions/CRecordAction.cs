/*
 * Toggles recording outside hard mode by running StartRecord when idle and StopRecord otherwise
 * through the shared action list, so those actions' checks and control updates apply.
 */
using MinoBex;
using System.Windows.Forms;

namespace ElmeVex.Actions
{
    class CRecordAction : CAction
    {
        public CRecordAction() 
        {
            m_RcKey = "Record";
            m_Key = Keys.R;

        }
        public override string GetSaveName()
        {
            return "Record";
        }  
        public override string GetCaption()
        {
            return "Start/Stop recording";
        }
        public override bool Execute(string/*!*/ cmd)
        {
            if (Device.IsHardMode())
                return false;

            if (!CGraph.GetCurrentValue().Record.IsRecording())
            {
                if (cmd.Length > 0)
                    return CActionList.list.ExecCmdLine("StartRecord@" + cmd) > 0;
                else
                    return CActionList.list.ExecCmdLine("StartRecord") > 0;
 
            }
            else return CActionList.list.ExecCmdLine("StopRecord") > 0;
        }
 
    }
}
