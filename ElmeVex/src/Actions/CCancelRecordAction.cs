/*
 * Cancels a running recording. It returns false in hard mode or when nothing is recording;
 * otherwise it takes the file name, stops through the StopRecord command, then deletes that file.
 */
using System.IO;
using MinoBex;
namespace ElmeVex.Actions
{
    class CCancelRecordAction : CAction
    {
        public override string GetSaveName()
        {
            return "CancelRecord";
        }        
        public override string GetCaption()
        {
            return "Cancel recording";
        }
        public override bool Execute(string/*!*/ cmd)
        {
            if (Device.IsHardMode())
                return false;


            if (!CGraph.GetCurrentValue().Record.IsRecording())
                return false;

            // Read while still recording; the file is deleted only after StopRecord has run.
            string Name = CGraph.GetCurrentValue().Record.GetStatus().m_FileName;

            CActionList.list.ExecCmdLine("StopRecord");
            File.Delete(Name);

            return true;
        }

    }
    
}
