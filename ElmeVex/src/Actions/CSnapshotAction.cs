using MinoBex;
using System;
#pragma warning disable 0169
namespace ElmeVex.Actions
{
    /// <summary>
    /// Has no default key, remote code or mouse binding, so it runs only through a user binding or
    /// a command line.
    /// </summary>
    class CSnapshotAction : CAction
    {
        public CSnapshotAction()
        {

        }
        public override string GetSaveName()
        {
            return "ScreenShot";
        }
        public override string GetCaption()
        {
            return "Screen shot";
        }

        public override EActionItemParamType GetParamType()
        {
            return EActionItemParamType.FileName;
        }

        /// <summary>
        /// Saves the picture of the current video window to the file given as the parameter, or
        /// to a file named after the date and time in the program's folder.
        /// </summary>
        public override bool Execute(string/*!*/ cmd)
        {
            string file = ParseStrParam(cmd);
            if (file.Length == 0)
                file = COptionsClass.GetMyPath() + "Snapshot " + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".bmp";
            return new CVideoWindow(CGraph.GetCurrentValue()).CreateScreenShot(file);
        }

    }
}
