/*
 * Starts recording to the file named by the parameter. It refuses in hard mode, while already
 * recording, or while playback runs. Before starting it makes sure the recording folder exists,
 * asking the user for one, and it reports a failed start with a message box.
 */
using System.Windows.Forms;
using System.IO;
using MinoBex;

namespace ElmeVex.Actions
{
    class CStartRecordAction : CAction
    {

        public override string GetSaveName()
        {
            return "StartRecord";
        }        
        public override string GetCaption()
        {
            return "Start recording";
        }
        public override EActionItemParamType GetParamType()
        {
            return EActionItemParamType.FileName;
        }
        public override bool Execute(string/*!*/ cmd)
        {
            if (Device.IsHardMode())
                return false;

            if (CGraph.GetCurrentValue().Record.IsRecording())
                return false;
            if (CPlayback.IsRun())
                return false;

            // The folder is read again from CRecord after each dialog, so the loop ends only on an
            // existing folder; cancelling ends the action with false.
            for (string dir = CRecord.GetCurrentDirectory();!Directory.Exists(dir);dir = CRecord.GetCurrentDirectory() )
            {

                FolderBrowserDialog dlg = new FolderBrowserDialog();

                dlg.SelectedPath = dir;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    CRecord.SetCurrentDirectory(dlg.SelectedPath);
                }
                else return false;
            }


            Application.UseWaitCursor = true;
            
            if (!CGraph.GetCurrentValue().Record.Start(ParseStrParam(cmd)))
            {
                MessageBox.Show(Properties.Resources.RecordingError);
            }
            else
                CActionList.list.OnUpdateControlsState(this, null);

            Application.UseWaitCursor = false;

            // Returns true once a start was attempted, including when Start failed and the error
            // was shown.
            return true;
        }
    }    
}
