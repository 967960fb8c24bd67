using System.Collections.Generic;
using ElmeVex.Actions;
using MinoBex;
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

            Assert.Equal(1, CActionList.list.ExecCmdLine("WindowMode@ignored"));
            Assert.Equal(EMainFormMode.TvWindow, mode);
            Assert.Equal(1, CActionList.list.ExecCmdLine("fullscreen"));
            Assert.Equal(EMainFormMode.Fullscreen, mode);
            Assert.Equal(1, CActionList.list.ExecCmdLine("FullScreen@"));
            Assert.Equal(EMainFormMode.Normal, mode);
            Assert.Equal(-1, CActionList.list.ExecCmdLine("Window@Mode"));
            Assert.Equal(EMainFormMode.Normal, mode);
        }

        [Fact]
        public void ChannelHistory_BackForwardAndLast()
        {
            List<ushort> tuned = new List<ushort>();
            // Tuning reports the new channel back to the history, as the main form does.
            CActionList.list.OnChannelChangeByID = id =>
            {
                tuned.Add(id.m_SID);
                CChannelsHistory.history.OnChannelChange(id);
                return true;
            };
            foreach (ushort sid in new ushort[] { 501, 502, 503 })
                CChannelsHistory.history.OnChannelChange(new CChannelID { m_SID = sid });

            Assert.Equal(1, CActionList.list.ExecCmdLine("BackChannel"));
            Assert.True(CChannelsHistory.history.IsPossibleForward());
            Assert.Equal(1, CActionList.list.ExecCmdLine("ForwardChannel"));
            Assert.False(CChannelsHistory.history.IsPossibleForward());
            Assert.Equal(1, CActionList.list.ExecCmdLine("LastChannel"));
            Assert.Equal(new ushort[] { 502, 503, 502 }, tuned);
        }
    }
}
