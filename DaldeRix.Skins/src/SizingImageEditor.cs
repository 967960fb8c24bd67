/*
 * Dialog that edits a SizingImage in a property grid and shows the composed image beside it.
 * Setting Object points the grid at that same instance and redraws the preview, and every value
 * changed in the grid redraws it again through GetImage. OK and Cancel only set DialogResult, and
 * the grid edits the instance directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
    /// <summary>
    /// Modal editor of a SizingImage: its pieces and size in a property grid, the composed image
    /// beside it. Object holds the value going in and the result coming out.
    /// </summary>
    public class SizingImageEditor : Form
    {
        private SizingImage _object;
        private PropertyGrid propertyGrid;
        private PictureBox pictureBox;
        private Button okButton;
        private Button cancelButton;

        public SizingImageEditor()
        {
            InitializeComponent();
        }

        public SizingImage Object
        {
            get { return _object; }
            set
            {
                _object = value;
                propertyGrid.SelectedObject = value;
                RefreshPreview();
            }
        }

        private void RefreshPreview()
        {
            // A null Object empties the picture box; otherwise the image is composed anew from the
            // current settings.
            pictureBox.Image = _object != null ? _object.GetImage() : null;
        }

        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            RefreshPreview();
        }

        private void InitializeComponent()
        {
            propertyGrid = new PropertyGrid();
            pictureBox = new PictureBox();
            okButton = new Button();
            cancelButton = new Button();
            SuspendLayout();

            propertyGrid.Location = new Point(8, 8);
            propertyGrid.Size = new Size(260, 320);
            propertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid_PropertyValueChanged);

            pictureBox.Location = new Point(276, 8);
            pictureBox.Size = new Size(300, 320);
            pictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pictureBox.BorderStyle = BorderStyle.FixedSingle;
            pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;

            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(420, 336);
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(501, 336);
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(584, 368);
            Controls.Add(propertyGrid);
            Controls.Add(pictureBox);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "SizingImage";
            ResumeLayout(false);
        }
    }
}
