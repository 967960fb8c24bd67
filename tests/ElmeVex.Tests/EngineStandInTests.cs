using System;
using System.Collections;
using System.IO;
using System.Threading;
using MinoBex;
using Xunit;

namespace ElmeVex.Tests
{
    /// <summary>
    /// The engine calls of MinoBex as ElmeVex makes them, served by the engine's stand-in (its air
    /// file carries services on 11836 MHz H at 19.2E and on 346 MHz cable, none on 386 MHz cable).
    /// </summary>
    public class EngineStandInTests
    {
        private static CDiseqTreeItem Item(ETunerTypes type, int position)
        {
            CDiseqTreeItem item = new CDiseqTreeItem();
            item.m_DeviceID = Viewer.Tuner(type);
            item.m_AngularPositionX10 = position;
            return item;
        }

        private static ArrayList Scan(CDiseqTreeItem item, int frequency, bool vertical)
        {
            CTransponderInfo tp = new CTransponderInfo();
            tp.m_DeviceID = item.m_DeviceID;
            tp.m_Frequency = frequency;
            tp.m_IsVertPol = vertical;
            tp.m_SymbolRate = 27500000;
            ArrayList found = new ArrayList();
            CScanner scanner = new CScanner(true, false, false);
            Assert.True(scanner.CreateEnvironment(item));
            bool any = scanner.ScanTrasponder(tp, found);
            Assert.Equal(any, found.Count > 0);
            scanner.DestroyEnvironment();
            return found;
        }

        [Fact]
        public void ScanTrasponder_GivesTheServicesOnAir_AndNoneWhereNothingIs()
        {
            ArrayList sat = Scan(Item(ETunerTypes.DVB_S, 192), 11836000, false);
            Assert.Equal(new[] { "Northlight", "Northlight Two", "Northlight Info" }, Array.ConvertAll(sat.ToArray(), c => ((CChannel)c).m_Caption));
            CChannel ch = (CChannel)sat[0];
            Assert.Equal(6401, ch.m_ID.m_SID);
            Assert.Equal(192, ch.m_ID.GetPosition2());
            Assert.Equal(11836000 / 500, (int)(ch.m_ID.m_TransponderIDLow & 0x7fff));
            Assert.Equal(EChannelType.Tv, ch.GetChannelType());

            Assert.Equal(3, Scan(Item(ETunerTypes.DVB_C, 0), 346000, false).Count);
            Assert.Empty(Scan(Item(ETunerTypes.DVB_C, 0), 386000, false));
            Assert.Empty(Scan(Item(ETunerTypes.DVB_S, 130), 11836000, false));
        }

        [Fact]
        public void SetChannel_LocksOnlyOnATransponderOnAir()
        {
            CDiseqTreeItem item = Item(ETunerTypes.DVB_S, 192);
            CChannel ch = (CChannel)Scan(item, 11838000, false)[1];
            Assert.True(Engine.SetChannel(ch, item));
            CSignalInfo si = Device.GetSignalState();
            Assert.True(si.m_bSignalLocked);
            Assert.InRange(si.m_Quality, 1, si.m_LevelPercent - 1);
            Assert.Equal("Northlight Two", Engine.GetCurrentChannel().m_Caption);
            Assert.False(AV.GetChannelStatus().m_bCrypted);

            ch.m_Frequency = 11900000;
            Assert.True(Engine.SetChannel(ch, item));
            si = Device.GetSignalState();
            Assert.False(si.m_bSignalLocked);
            Assert.Equal(0, si.m_Quality);
            Assert.False(AV.GetChannelStatus().m_bTrafficPressent);
            Engine.SetChannel(null, null);
            Assert.Null(Engine.GetCurrentChannel());
        }

        [Fact]
        public void Record_WritesAGrowingFileUntilStopped()
        {
            CDiseqTreeItem item = Item(ETunerTypes.DVB_C, 0);
            Assert.True(Engine.SetChannel((CChannel)Scan(item, 346000, false)[0], item));
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ts");
            CRecord rec = CGraph.GetCurrentValue().Record;
            Engine.CRecordStatusUpdate old = Engine.OnRecordStatusUpdate;
            Engine.OnRecordStatusUpdate = r => { };
            try
            {
                Assert.True(rec.Start(file));
                Assert.True(rec.IsRecording());
                Thread.Sleep(700);
                CRecord.CRecordStatus first = rec.GetStatus();
                Thread.Sleep(700);
                CRecord.CRecordStatus second = rec.GetStatus();
                Assert.Equal(file, second.m_FileName);
                Assert.True(second.m_FileSize > first.m_FileSize);
                Assert.True(second.m_Elapsed > first.m_Elapsed);
                Assert.True(second.m_FreeOnDisk > 0);
                Assert.True(rec.Stop());
                Assert.False(rec.IsRecording());
                Assert.Equal(0, new FileInfo(file).Length % 188);
                Assert.True(new FileInfo(file).Length >= second.m_FileSize);
            }
            finally
            {
                Engine.OnRecordStatusUpdate = old;
                Engine.SetChannel(null, null);
                File.Delete(file);
            }
        }
    }
}
