/*
 * Dialog that edits a SkinRegionCollection in place. The list box mirrors the region names in
 * collection order, and the property grid edits the selected region directly. Every change (a new
 * Object, add, remove, up, down or an edit in the grid) goes through RefreshList, which rebuilds
 * the names, clamps and restores the selection and enables the buttons. OK and Cancel only set
 * DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
    /// <summary>
    /// Modal editor of a SkinRegionCollection: the regions in painting order, the selected one in a
    /// property grid, and buttons to add, remove and reorder them. Object holds the value going in
    /// and the result coming out.
    /// </summary>
    public class SkinRegionCollectionEditor : Form
    {
        private SkinRegionCollection _object;
        private ListBox listBox;
        private PropertyGrid propertyGrid;
        private Button addButton;
        private Button removeButton;
        private Button upButton;
        private Button downButton;
        private Button okButton;
        private Button cancelButton;

        public SkinRegionCollectionEditor()
        {
            InitializeComponent();
        }

        public SkinRegionCollection Object
        {
            get { return _object; }
            set
            {
                _object = value;
                RefreshList(0);
            }
        }

        private void RefreshList(int selectedIndex)
        {
            listBox.Items.Clear();
            if (_object != null)
            {
                foreach (SkinRegion region in _object)
                    listBox.Items.Add(region.Name ?? "");
            }
            // Example: after removing the last of three regions at index 2, Count is 2 and the
            // selection becomes 1. An empty list gives -1, which clears the selection.
            if (selectedIndex >= listBox.Items.Count)
                selectedIndex = listBox.Items.Count - 1;
            // Setting SelectedIndex can raise listBox_SelectedIndexChanged, which sets the grid
            // and buttons the same way.
            listBox.SelectedIndex = selectedIndex;
            propertyGrid.SelectedObject = selectedIndex >= 0 ? _object[selectedIndex] : null;

            // Add needs a collection; Remove, Up and Down need a selected row.
            bool hasObject = _object != null;
            addButton.Enabled = hasObject;
            removeButton.Enabled = upButton.Enabled = downButton.Enabled = selectedIndex >= 0;
        }

        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = listBox.SelectedIndex;
            // With a null Object the list is empty, so i is -1 and _object is not indexed.
            propertyGrid.SelectedObject = i >= 0 ? _object[i] : null;
            removeButton.Enabled = upButton.Enabled = downButton.Enabled = i >= 0;
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            _object.Add(new SkinRegion());
            // The new region goes to the end and is selected.
            RefreshList(_object.Count - 1);
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            int i = listBox.SelectedIndex;
            _object.RemoveAt(i);
            // Keeps the same index, which now selects the next region, or the previous one once
            // RefreshList clamps it.
            RefreshList(i);
        }

        private void upButton_Click(object sender, EventArgs e)
        {
            int i = listBox.SelectedIndex;
            _object.UpItem(i);
            // The selection follows the moved region; Max keeps it at 0 for the top row.
            RefreshList(Math.Max(i - 1, 0));
        }

        private void downButton_Click(object sender, EventArgs e)
        {
            int i = listBox.SelectedIndex;
            _object.DownItem(i);
            // Min keeps the selection on the last row when the region is already at the bottom.
            RefreshList(Math.Min(i + 1, _object.Count - 1));
        }

        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // A region's Name may have changed in the grid, so the rows are rebuilt and the
            // current selection is kept.
            RefreshList(listBox.SelectedIndex);
        }

        private static Button CreateButton(string text, int x, int y, AnchorStyles anchor)
        {
            Button button = new Button();
            button.Text = text;
            button.Location = new Point(x, y);
            button.Anchor = anchor;
            return button;
        }

        private void InitializeComponent()
        {
            listBox = new ListBox();
            propertyGrid = new PropertyGrid();
            addButton = CreateButton("Add", 8, 296, AnchorStyles.Bottom | AnchorStyles.Left);
            removeButton = CreateButton("Remove", 88, 296, AnchorStyles.Bottom | AnchorStyles.Left);
            upButton = CreateButton("Up", 8, 326, AnchorStyles.Bottom | AnchorStyles.Left);
            downButton = CreateButton("Down", 88, 326, AnchorStyles.Bottom | AnchorStyles.Left);
            okButton = CreateButton("OK", 420, 326, AnchorStyles.Bottom | AnchorStyles.Right);
            cancelButton = CreateButton("Cancel", 501, 326, AnchorStyles.Bottom | AnchorStyles.Right);
            SuspendLayout();

            listBox.Location = new Point(8, 8);
            listBox.Size = new Size(160, 280);
            listBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            listBox.SelectedIndexChanged += new EventHandler(listBox_SelectedIndexChanged);

            propertyGrid.Location = new Point(176, 8);
            propertyGrid.Size = new Size(400, 310);
            propertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid_PropertyValueChanged);

            addButton.Click += new EventHandler(addButton_Click);
            removeButton.Click += new EventHandler(removeButton_Click);
            upButton.Click += new EventHandler(upButton_Click);
            downButton.Click += new EventHandler(downButton_Click);
            okButton.DialogResult = DialogResult.OK;
            cancelButton.DialogResult = DialogResult.Cancel;

            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(584, 358);
            Controls.AddRange(new Control[] { listBox, propertyGrid, addButton, removeButton, upButton, downButton, okButton, cancelButton });
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "SkinRegionCollection";
            ResumeLayout(false);
        }
    }
}
