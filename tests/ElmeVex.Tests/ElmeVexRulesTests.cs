/*
 * Runs window-mode actions through the shared action list's command-line parser, with the mode get
 * and set hooks pointed at a local variable.
 */
using ElmeVex.Actions;
using Xunit;

namespace ElmeVex.Tests
{
    public class ElmeVexRulesTests
    {
        [Fact]
        public void ActionList_CommandLine_RunsActionNamedBeforeAt()
        {
            EMainFormMode mode = EMainFormMode.Normal;
            CActionList.list.OnGetMainWindowModeChange = () => mode;
            CActionList.list.OnMainWindowModeChange = m => mode = m;

            // Only the text before @ names the action, and the name matches in any case.
            Assert.Equal(1, CActionList.list.ExecCmdLine("WindowMode@ignored"));
            Assert.Equal(EMainFormMode.TvWindow, mode);
            Assert.Equal(1, CActionList.list.ExecCmdLine("fullscreen"));
            Assert.Equal(EMainFormMode.Fullscreen, mode);
            // Full screen run again from Fullscreen returns to Normal; an empty part after @ is
            // accepted.
            Assert.Equal(1, CActionList.list.ExecCmdLine("FullScreen@"));
            Assert.Equal(EMainFormMode.Normal, mode);
            // An unknown name gives -1 and leaves the mode unchanged.
            Assert.Equal(-1, CActionList.list.ExecCmdLine("Window@Mode"));
            Assert.Equal(EMainFormMode.Normal, mode);
        }
    }
}
