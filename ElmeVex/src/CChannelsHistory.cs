/*
 * Keeps a back and forward history of channel changes, plus the previously watched channel, shared
 * through the static history instance. OnChannelChange records each switch on the back stack,
 * whose top entry is the current channel. Back and Forward move entries between the two stacks so
 * the chosen channel ends on top of both, then ask CActionList to switch to it. UpdatePopupMenu
 * lists the entries below a stack's top and tags each item with a signed step count, which
 * OnClickProc passes back to Back or Forward.
 */
using System;
using System.Windows.Forms;
using DaldeRix.Skins;
using MinoBex;
using ElmeVex;
using ElmeVex.ChList;
using ElmeVex.Actions;

namespace ElmeVex
{
    internal class CChannelsHistory
    {
        /// <summary>
        /// Each stack holds at most 19 entries, because the push methods drop the oldest entry once
        /// the count reaches 19.
        /// </summary>
        const int MaxHistorySize = 20;

        private int m_BackCount, m_ForwardCount;
        private CChannelID[] m_BackArray = new CChannelID[CChannelsHistory.MaxHistorySize];
        private CChannelID[] m_ForwardArray = new CChannelID[CChannelsHistory.MaxHistorySize];
        /// <summary>
        /// An m_SID of 0 means no channel has been recorded yet.
        /// </summary>
        private CChannelID m_LastChannelID, m_CurrentChannelID;


        private CChannelsHistory()
        {
            m_LastChannelID.m_SID = m_CurrentChannelID.m_SID = 0;
        }

        private void PushToBack(CChannelID id)
        {
            // A repeat of the top entry is ignored, so recording the current channel a second time
            // adds nothing.
            if (m_BackCount > 0 && m_BackArray[m_BackCount - 1].CompareID(id) == 0) return;

            // At 19 entries the array shifts left, discarding index 0, and the new id takes the
            // freed top slot.
            if (m_BackCount + 1 >= MaxHistorySize)
            {
                for (int i = 1; i < MaxHistorySize; i++)
                    m_BackArray[i - 1] = m_BackArray[i];
                m_BackCount--;
            }

            m_BackArray[m_BackCount++] = id;
        }

        private void PushToForward(CChannelID id)
        {
            if (m_ForwardCount > 0 && m_ForwardArray[m_ForwardCount - 1].CompareID(id) == 0) return;

            if (m_ForwardCount + 1 >= MaxHistorySize)
            {
                for (int i = 1; i < MaxHistorySize; i++)
                    m_ForwardArray[i - 1] = m_ForwardArray[i];
                m_ForwardCount--;
            }

            m_ForwardArray[m_ForwardCount++] = id;
        }

        private void UpdateLastChannel(CChannelID id)
        {
            // The previous current channel becomes the last channel only when a different, real
            // channel replaces it.
            if (m_CurrentChannelID.m_SID == 0 || id.CompareID(m_CurrentChannelID) != 0)
            {
                if (m_CurrentChannelID.m_SID != 0) m_LastChannelID = m_CurrentChannelID;
                m_CurrentChannelID = id;
            }
        }

        public void OnChannelChange(CChannelID id)
        {
            UpdateLastChannel(id);
            PushToBack(id);
        }

        /// <summary>
        /// More than one entry is needed because the top entry is the channel now showing.
        /// </summary>
        public bool IsPossibleBack() { return m_BackCount > 1; }

        public bool IsPossibleForward() { return m_ForwardCount > 1; }

        public bool Forward(int idx)
        {
            idx = m_ForwardCount - idx - 1;
            if (idx <= 0) idx = 0;

            for (int i = m_ForwardCount - 1; i >= idx; i--)
                PushToBack(m_ForwardArray[i]);

            m_ForwardCount = idx + 1;

            return CActionList.list.OnChannelChangeByID(m_ForwardArray[idx]);
        }

        public bool Back(int idx)
        {
            // Turns the step count into an array index. With 5 entries, Back(1) gives index 3:
            // entries 4 and 3 move to the forward stack, the back stack shrinks to 4 entries, and
            // index 3 is selected. Larger steps clamp to 0.
            idx = m_BackCount - idx - 1;
            if (idx <= 0) idx = 0;

            for (int i = m_BackCount - 1; i >= idx; i--)
                PushToForward(m_BackArray[i]);

            m_BackCount = idx + 1;

            return CActionList.list.OnChannelChangeByID(m_BackArray[idx]);
        }

        public bool LastChannel()
        {
            if (m_LastChannelID.m_SID == 0) return false;
            return CActionList.list.OnChannelChangeByID(m_LastChannelID);
        }

        private void OnClickProc(object sender, EventArgs e)
        {
            // Negative tags come from back-menu items.
            int idx = (int)((ToolStripItem)sender).Tag;

            if (idx < 0)
                Back(-idx);
            else
                Forward(idx);
        }

        public void UpdatePopupMenu(SkinToolStripSplitButton btn, bool isback)
        {
            btn.DropDownItems.Clear();

            int i, count = (isback ? m_BackCount : m_ForwardCount) - 1;
            CChannelID[] ids = (isback ? m_BackArray : m_ForwardArray);

            for (i = 0; i < count; i++)
            {
                CChannel ch = ChannelList.List.FindChannel(ids[count - i - 1]);

                if (ch != null)
                {
                    int addidx = btn.DropDownItems.Add(new SkinToolStripMenuItem());
                    SkinToolStripMenuItem item = (SkinToolStripMenuItem)btn.DropDownItems[addidx];
                    item.Text = ch.m_Caption;
                    item.ImageScaling = ToolStripItemImageScaling.None;
                    item.Image = GlobalResources.m_ChannelTreeImageList.Images[(int)ch.GetImageIndex()];
                    // Item i shows ids[count-i-1], and its tag of i+1 leads Back or Forward to
                    // that same index. Skipped unknown channels do not shift the tags.
                    item.Tag = isback ? -(i + 1) : (i + 1);
                    item.Click += new EventHandler(OnClickProc);
                }
            }
        }

        public static CChannelsHistory history = new CChannelsHistory();
    }
}
