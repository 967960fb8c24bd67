/*
 * Lets the user pick one entry for tuner type m_TunerType, starting from the entry whose id the
 * caller put in m_TransponderList, and on OK writes the chosen entry's id back into
 * m_TransponderList for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElmeVex
{
    public partial class CableTrListForm : Form
    {
        public CableTrListForm()
        {
            InitializeComponent();
        }

        public MinoBex.ETunerTypes m_TunerType;
        public string m_TransponderList;

        private void CableTrListForm_Shown(object sender, EventArgs e)
        {
            ComboBox.Items.AddRange(ElmeVex.Diseq.CManager.Manager.GetSatNames(m_TunerType));
            ComboBox.SelectedIndex = ElmeVex.Diseq.CManager.Manager.GetIndexById(m_TunerType, m_TransponderList);

            // When the id is not found, the first entry is preselected, so OK returns an id
            // whenever the list has entries.
            if (ComboBox.SelectedIndex < 0 && ComboBox.Items.Count > 0)
            {
                ComboBox.SelectedIndex = 0;
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (ComboBox.SelectedIndex > -1)
            {
                m_TransponderList = ElmeVex.Diseq.CManager.Manager.GetIdByIndex(m_TunerType, ComboBox.SelectedIndex);
            }
            else
                m_TransponderList = "";

        }
    }
}
