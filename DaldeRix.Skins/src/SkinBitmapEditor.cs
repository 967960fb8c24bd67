/*
 * A modal form for picking one image or clearing it. The caller sets Image before showing the
 * form, and Load copies it into the picture box and the path label. Browse replaces the image with
 * a Bitmap loaded from a file, and Null clears it. After each change, RefreshPictureBox resizes
 * the picture box inside the scrolling panel. OK and Cancel only set the form's DialogResult, so
 * the caller reads Image afterwards and decides from that result whether to keep it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
    public class SkinBitmapEditor : Form
    {
        /// <summary>
        /// The working image. Browse and Null change it even if the user later cancels, so Image
        /// alone does not say whether the edit was accepted.
        /// </summary>
        private Image _image;
        private IContainer components = null;
        private PictureBox pictureBox;
        private RadioButton truesizeRadioButton;
        private RadioButton fullsizeRadioButton;
        private Button browseButton;
        private Button nullButton;
        private Label pathLabel;
        private Button cancelButton;
        private Button okButton;
        private OpenFileDialog openFileDialog;
        private Panel panel;

        public SkinBitmapEditor()
        {
            InitializeComponent();
        }

        #region プロパティ

        public Image Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// Chooses between filling the panel and a fixed size larger than the panel. The fixed size
        /// lets the panel's AutoScroll show scroll bars for an image that does not fit.
        /// </summary>
        private void RefreshPictureBox()
        {
            if ( pictureBox.Image == null )
            {
                pictureBox.Dock = DockStyle.Fill;
                return;
            }

            if ( pictureBox.SizeMode == PictureBoxSizeMode.Zoom )
            {
                pictureBox.Dock = DockStyle.Fill;
                return;
            }

            // The comparison uses the picture box's current size, not the panel's. When the image
            // is larger in both directions, the centered image is simply cropped by a filling box.
            if ( ( pictureBox.Width < pictureBox.Image.Width ) && ( pictureBox.Height < pictureBox.Image.Height ) )
            {
                pictureBox.Dock = DockStyle.Fill;
                return;
            }


            // Keeps the fixed-size box 30 pixels smaller than the panel, so that scroll bars are
            // only needed along the direction where the image is bigger.
            int gap = 30;

            Image image = pictureBox.Image;

            pictureBox.Dock = DockStyle.None;
            pictureBox.Location = new Point ( 0 , 0 );
            // Each side is the larger of panel minus gap and image size. For example, a 524x202
            // panel and an 800x100 image give 800x172, which scrolls horizontally only.
            int width = ( ( panel.Width - gap ) > image.Width ) ? ( panel.Width - gap ) : ( image.Width );
            int height =  ( ( panel.Height - gap ) > image.Height )? ( panel.Height - gap ) : ( image.Height );
            pictureBox.Size = new Size ( width , height );
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// Runs once the caller has had a chance to set Image. The label shows "Null" for no image
        /// and is left blank for a supplied one, since no path is known.
        /// </summary>
        private void SkinBitmapEditor_Load(object sender, EventArgs e)
        {
            if ( _image == null )
            {
              pathLabel.Text = "Null";
            }
            else
            {
              pathLabel.Text = "";
            }
            pictureBox.Image = _image;
            // The designer already checks this button, so CheckedChanged may not fire here. The
            // explicit RefreshPictureBox call below makes sure the layout is done anyway.
            truesizeRadioButton.Checked = true;

            RefreshPictureBox();
        }

        private void truesizeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            RefreshPictureBox();
        }

        private void fullsizeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            RefreshPictureBox();
        }

        /// <summary>
        /// Clears both the stored image and the displayed one. The label reads "Null", matching
        /// what Load shows for a missing image.
        /// </summary>
        private void nullButton_Click(object sender, EventArgs e)
        {
            _image = null;
            pictureBox.Image = _image;
            pathLabel.Text = "Null";
            RefreshPictureBox();
        }

        /// <summary>
        /// Nothing changes unless the dialog returns OK and the file loads as a Bitmap.
        /// </summary>
        private void browseButton_Click(object sender, EventArgs e)
        {
            if ( openFileDialog.ShowDialog () == DialogResult.OK )
            {
                string filename = openFileDialog.FileName;

                try
                {
                    _image = new Bitmap ( filename );
                    pictureBox.Image = _image;
                    pathLabel.Text = filename;
                }
                catch ( Exception ex )
                {
                    // When loading fails, the previous image, picture and label stay as they were,
                    // and only the exception message is shown.
                    MessageBox.Show ( ex.Message , "Error" , MessageBoxButtons.OK , MessageBoxIcon.Hand );
                }
            }
        }

        /// <summary>
        /// Relayout on every panel resize, because the fixed size computed above depends on the
        /// panel's dimensions.
        /// </summary>
        private void panel_Resize(object sender, EventArgs e)
        {
            RefreshPictureBox();
        }

        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout. It wires the handlers above, gives OK and Cancel their DialogResult
        /// values, and turns on AutoScroll for the panel that hosts the picture box.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.truesizeRadioButton = new System.Windows.Forms.RadioButton();
            this.fullsizeRadioButton = new System.Windows.Forms.RadioButton();
            this.browseButton = new System.Windows.Forms.Button();
            this.nullButton = new System.Windows.Forms.Button();
            this.pathLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panel = new System.Windows.Forms.Panel();
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureBox ) ).BeginInit();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(0, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(520, 198);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            // 
            // truesizeRadioButton
            // 
            this.truesizeRadioButton.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.truesizeRadioButton.Checked = true;
            this.truesizeRadioButton.Image = global::DaldeRix.Skins.Properties.Resources.trueSize1;
            this.truesizeRadioButton.Location = new System.Drawing.Point(97, 237);
            this.truesizeRadioButton.Name = "truesizeRadioButton";
            this.truesizeRadioButton.Size = new System.Drawing.Size(40, 24);
            this.truesizeRadioButton.TabIndex = 3;
            this.truesizeRadioButton.TabStop = true;
            this.truesizeRadioButton.UseVisualStyleBackColor = true;
            this.truesizeRadioButton.CheckedChanged += new System.EventHandler(this.truesizeRadioButton_CheckedChanged);
            // 
            // fullsizeRadioButton
            // 
            this.fullsizeRadioButton.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.fullsizeRadioButton.Image = global::DaldeRix.Skins.Properties.Resources.fullscreen;
            this.fullsizeRadioButton.Location = new System.Drawing.Point(143, 237);
            this.fullsizeRadioButton.Name = "fullsizeRadioButton";
            this.fullsizeRadioButton.Size = new System.Drawing.Size(40, 24);
            this.fullsizeRadioButton.TabIndex = 3;
            this.fullsizeRadioButton.UseVisualStyleBackColor = true;
            this.fullsizeRadioButton.CheckedChanged += new System.EventHandler(this.fullsizeRadioButton_CheckedChanged);
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(12, 12);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(75, 23);
            this.browseButton.TabIndex = 0;
            this.browseButton.Text = "Browse";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // nullButton
            // 
            this.nullButton.Location = new System.Drawing.Point(12, 41);
            this.nullButton.Name = "nullButton";
            this.nullButton.Size = new System.Drawing.Size(75, 23);
            this.nullButton.TabIndex = 1;
            this.nullButton.Text = "Null";
            this.nullButton.UseVisualStyleBackColor = true;
            this.nullButton.Click += new System.EventHandler(this.nullButton_Click);
            // 
            // pathLabel
            // 
            this.pathLabel.AutoSize = true;
            this.pathLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.pathLabel.ForeColor = System.Drawing.Color.Black;
            this.pathLabel.Location = new System.Drawing.Point(93, 9);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Size = new System.Drawing.Size(52, 17);
            this.pathLabel.TabIndex = 2;
            this.pathLabel.Text = "label1";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(545, 238);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(464, 238);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Image (*.bmp; *.jpg; *.png; *.gif) |*.bmp;*.jpg;*.png;*.gif";
            this.openFileDialog.RestoreDirectory = true;
            // 
            // panel
            // 
            this.panel.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.panel.AutoScroll = true;
            this.panel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel.Controls.Add(this.pictureBox);
            this.panel.Location = new System.Drawing.Point(96, 29);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(524, 202);
            this.panel.TabIndex = 6;
            this.panel.Resize += new System.EventHandler(this.panel_Resize);
            // 
            // SkinBitmapEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(632, 273);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.pathLabel);
            this.Controls.Add(this.nullButton);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.fullsizeRadioButton);
            this.Controls.Add(this.truesizeRadioButton);
            this.MinimumSize = new System.Drawing.Size(450, 250);
            this.Name = "SkinBitmapEditor";
            this.Text = "SkinBitmapEditor";
            this.Load += new System.EventHandler(this.SkinBitmapEditor_Load);
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureBox ) ).EndInit();
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion        
    }
}
