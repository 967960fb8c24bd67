/*
 * Round-trip tests for the storage helpers: INI settings, channel-id strings, the channel list
 * file and channel tree files. Each test writes to a temporary file or folder, reads the data back
 * into a fresh object and compares it field by field. The file or folder is deleted in finally, so
 * a failed assertion leaves nothing behind.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using ChFormat;
using IniFiles;
using MinoBex;
using Xunit;

namespace ElmeVex.Tests
{
    public class MinoBexTests
    {
        [Fact]
        public void IniFile_WriteThenRead_FollowsWindowsRules()
        {
            string f = Path.GetTempFileName();
            try
            {
                // The starting file has a comment line and a Main section holding Name twice in
                // different case. Reading NAME later returns First, so the first entry wins.
                File.WriteAllText(f, "; settings\n[Main]\nName = \"First\"\nname=Second\n");
                CIniFile ini = new CIniFile(f);
                ini.WriteInt("MainTVWindow", "ShowToolBar", 0);
                ini.WriteString("main", "Skin", "Blue.skn");
                // A negative value checks that the sign survives.
                ini.WriteInt("MAINTVWINDOW", "WindowBoundsLeft", -8);
                // ShowToolBar is written twice with differently cased section and key names. The
                // read returns 1, so the second write replaced the first value.
                ini.WriteInt("maintvwindow", "showtoolbar", 1);
                CDeviceID dev = new CDeviceID { m_SubID = 2, m_Type = ETunerTypes.DVB_C, m_DllID = 0x1122334455UL };
                ini.WriteDeviceID("Tuner1", "DevID", dev);

                CIniFile back = new CIniFile(f);
                Assert.Equal(1, back.ReadInt("MainTVWindow", "ShowToolBar", 0));
                Assert.Equal(-8, back.ReadInt("MainTVWindow", "WindowBoundsLeft", 0));
                Assert.Equal("Blue.skn", back.ReadString("MAIN", "skin", ""));
                Assert.Equal("First", back.ReadString("Main", "NAME", ""));
                // A missing key returns the given default, and so does a missing section.
                Assert.Equal(7, back.ReadInt("MainTVWindow", "Missing", 7));
                Assert.Equal("def", back.ReadString("NoSection", "Skin", "def"));
                Assert.Equal(0, back.ReadDeviceID("tuner1", "devid").m_ID.Compare2(dev));
                // A device id that was never written reads back as empty.
                Assert.True(back.ReadDeviceID("Tuner2", "DevID").m_ID.IsEmpty());
                // Main, MainTVWindow and Tuner1: names in other case reuse their section.
                Assert.Equal(3, Array.FindAll(File.ReadAllLines(f), l => l.StartsWith("[")).Length);
            }
            finally
            {
                File.Delete(f);
            }
        }

        [Fact]
        public void ChannelID_StringRoundTrip()
        {
            CChannelID id = new CChannelID();
            id.m_DevID.m_Type = ETunerTypes.DVB_S;
            id.m_DevID.m_SubID = 3;
            id.m_DevID.m_DllID = 0x1234567890UL;
            // The position 192 and LNB 1 passed here must come back through GetPosition2 and
            // GetLnb2 after the string round trip.
            id.SetDvbChannelID2(11727000, true, 1, 192, 28006);

            CChannelID back = new CChannelID();
            Assert.True(back.PutFromString(id.GetAsString()));
            Assert.Equal(id.GetAsString(), back.GetAsString());
            Assert.Equal(0, back.m_DevID.Compare2(id.m_DevID));
            Assert.Equal(192, back.GetPosition2());
            Assert.Equal(1, back.GetLnb2());
            // A string in another layout is rejected with false.
            Assert.False(new CChannelID().PutFromString("28006,1,0 dev 2,3"));
        }

        [Fact]
        public void ChannelBase_SaveThenLoad_KeepsEveryField()
        {
            CChannel ch = new CChannel();
            ch.m_ID.m_DevID = new CDeviceID { m_SubID = 1, m_Type = ETunerTypes.DVB_S, m_DllID = 77 };
            ch.m_ID.SetDvbChannelID2(11836500, false, 1, 192, 28106);
            // The caption holds a backslash and a newline and the label a semicolon. The field
            // comparison below requires them back unchanged.
            ch.m_Caption = "Das Erste\\HD\n";
            ch.m_ServiceLabel = "ARD;HD";
            ch.m_ProviderName = "ARD";
            ch.m_Frequency = 11836500;
            ch.m_Modulation = EModulationValues.mNBC_8PSK;
            ch.m_Flags = EChFlags.Scrambled | EChFlags.CaptionFromEPG;
            ch.m_VideoPID = 5101;
            ch.m_CurrentAudio = -1;
            ch.m_Zoom = 3;
            ch.m_ScannerTag = CChannel.EScannerTag.Lost;
            CLanguageID deu = new CLanguageID();
            deu.SetByLanguage("German");
            ch.m_LngStreams = new CChannelLngStream[] {
                new CChannelLngStream { m_StreamType = EStreamTypes.Audio, m_SubType = 1, m_LanguageID = deu, m_Pid = 5102 },
                new CChannelLngStream { m_StreamType = EStreamTypes.Subtitle, m_Pid = 5105, m_composition_page_id_PageNumber = 0x50 },
            };
            // The second channel sets only a caption, so default field values must round-trip too.
            CChannel radio = new CChannel();
            radio.m_Caption = "Radio";

            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            try
            {
                // An empty folder holds no list, so loading gives null.
                Assert.Null(List.LoadChannelList(dir));
                List.SaveChannelList(dir, new ArrayList { ch, radio });
                ArrayList back = List.LoadChannelList(dir);

                Assert.Equal(2, back.Count);
                // Every public instance field of CChannel is compared, so any field the list file
                // drops makes this fail.
                foreach (FieldInfo f in typeof(CChannel).GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    Assert.Equal(f.GetValue(ch), f.GetValue(back[0]));
                    Assert.Equal(f.GetValue(radio), f.GetValue(back[1]));
                }
                Assert.Equal("German", ((CChannel)back[0]).m_LngStreams[0].m_LanguageID.GetLanguage("?"));
                // The reloaded non-zero video PID makes the channel a TV channel.
                Assert.Equal(EChannelType.Tv, ((CChannel)back[0]).GetChannelType());
                Assert.Equal(0, ((CChannel)back[0]).m_ID.CompareID(ch.m_ID));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ChannelTree_SaveThenLoad_KeepsFoldersAndChannels()
        {
            CChannelID a = new CChannelID { m_SID = 10 };
            CChannelID b = new CChannelID { m_SID = 20 };
            CTreeParams tree = new CTreeParams();
            tree.m_Tree.m_FileName = "fav.chl";
            tree.m_Tree.m_Caption = "Favourites";
            tree.m_Tree.m_TreeType2 = ETreeType.Channels;
            tree.m_Tree.m_GroupType = EGroupType.ProviderName;
            tree.m_Tree.m_SortType = ESortType.Unsort;
            tree.m_Tree.m_bRadio = true;
            tree.m_Tree.m_MaxBitrate = 9000;
            // A filter item with a nested device id checks that nested values round-trip.
            tree.m_Tree.m_DynamicListFilterItems = new CDynamicListFilterItem[] {
                new CDynamicListFilterItem { m_Position = 192, m_Lnb = 1, m_DeviceID = new CDeviceID { m_SubID = 2, m_Type = ETunerTypes.DVB_S, m_DllID = 9 } },
            };
            tree.m_Nodes = new CTreeNode[] {
                new CTreeNode { m_Caption = "News", m_IDs = new CChannelID[] { a, b } },
                new CTreeNode { m_Caption = "Empty" },
            };
            string f = Path.GetTempFileName();
            try
            {
                List.SaveTree(f, tree);
                CTreeParams back = List.LoadTree(f);

                foreach (FieldInfo fi in typeof(CTree).GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    Assert.Equal(fi.GetValue(tree.m_Tree), fi.GetValue(back.m_Tree));
                }
                Assert.True(back.m_Tree.IsChannels());
                Assert.Equal(2, back.m_Nodes.Length);
                Assert.Equal("News", back.m_Nodes[0].m_Caption);
                Assert.Equal(new[] { a, b }, back.m_Nodes[0].m_IDs);
                Assert.Equal("Empty", back.m_Nodes[1].m_Caption);
                Assert.Null(back.m_Nodes[1].m_IDs);
                // A missing tree file loads as null.
                Assert.Null(List.LoadTree(f + ".missing"));
            }
            finally
            {
                File.Delete(f);
            }
        }
    }
}
