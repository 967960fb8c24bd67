/*
 * Shows a modal dialog describing an exception. The static Show builds the form and returns the
 * result of ShowDialog. The constructor puts the optional caller message in the top box and a text
 * dump of the whole exception chain in the details box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
    public class ExceptionForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Label sendLabel;
        private TextBox detailsTextBox;
        private Button button;
        private TextBox msgTextBox;
        private Label msgLabel;
        private Label detailsLabel;

        private static string STR_LINE = "--------------------------------------------\r\n";

        private ExceptionForm(Exception ex, string message, bool pleaseSend)
        {
            InitializeComponent();
            // The window title is the exception's full type name, so ex must not be null.
            Text = ex.GetType().FullName;
            if (!string.IsNullOrEmpty(message))
                msgTextBox.Text = message;

            string msg = "";
            if (!string.IsNullOrEmpty(message))
                msg = message + "\r\n" + STR_LINE + "\r\n";

            // Walks from the outer exception through each InnerException, appending type, message
            // and stack trace, with STR_LINE after each. An exception wrapping one inner exception
            // gives two blocks.
            for (Exception tmpEx = ex; tmpEx != null; tmpEx = tmpEx.InnerException)
            {
                msg += tmpEx.GetType().FullName + "\r\n";
                msg += tmpEx.Message + "\r\n\r\n";
                msg += tmpEx.StackTrace + "\r\n\r\n" + STR_LINE + "\r\n";
            }

            detailsTextBox.Text = msg;

            // When pleaseSend is set, the send hint is shown and the details text is preselected
            // so it can be copied at once.
            if (pleaseSend)
            {
                sendLabel.Visible = true;
                detailsTextBox.SelectAll();
            }
            else
                msgTextBox.Select(0, 0);
        }

        static public DialogResult Show(Exception ex, string message, bool pleaseSend)
        {
            ExceptionForm frm = new ExceptionForm(ex, message, pleaseSend);
            return frm.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
    this.sendLabel = new System.Windows.Forms.Label();
    this.detailsTextBox = new System.Windows.Forms.TextBox();
    this.button = new System.Windows.Forms.Button();
    this.msgTextBox = new System.Windows.Forms.TextBox();
    this.msgLabel = new System.Windows.Forms.Label();
    this.detailsLabel = new System.Windows.Forms.Label();
    this.SuspendLayout();
    // 
    // sendLabel
    // 
    this.sendLabel.AutoSize = true;
    this.sendLabel.Location = new System.Drawing.Point(60, 139);
    this.sendLabel.Name = "sendLabel";
    this.sendLabel.Size = new System.Drawing.Size(212, 13);
    this.sendLabel.TabIndex = 3;
    this.sendLabel.Text = "(please send this text to support@mailhost.example)";
    this.sendLabel.Visible = false;
    // 
    // detailsTextBox
    // 
    this.detailsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
    this.detailsTextBox.Location = new System.Drawing.Point(12, 155);
    this.detailsTextBox.Multiline = true;
    this.detailsTextBox.Name = "detailsTextBox";
    this.detailsTextBox.ReadOnly = true;
    this.detailsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
    this.detailsTextBox.Size = new System.Drawing.Size(488, 148);
    this.detailsTextBox.TabIndex = 4;
    // 
    // button
    // 
    this.button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
    this.button.DialogResult = System.Windows.Forms.DialogResult.OK;
    this.button.Location = new System.Drawing.Point(400, 309);
    this.button.Name = "button";
    this.button.Size = new System.Drawing.Size(100, 30);
    this.button.TabIndex = 5;
    this.button.Text = "OK";
    this.button.UseVisualStyleBackColor = true;
    // 
    // msgTextBox
    // 
    this.msgTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
    this.msgTextBox.Location = new System.Drawing.Point(12, 25);
    this.msgTextBox.Multiline = true;
    this.msgTextBox.Name = "msgTextBox";
    this.msgTextBox.ReadOnly = true;
    this.msgTextBox.Size = new System.Drawing.Size(488, 93);
    this.msgTextBox.TabIndex = 1;
    // 
    // msgLabel
    // 
    this.msgLabel.AutoSize = true;
    this.msgLabel.Location = new System.Drawing.Point(12, 9);
    this.msgLabel.Name = "msgLabel";
    this.msgLabel.Size = new System.Drawing.Size(53, 13);
    this.msgLabel.TabIndex = 0;
    this.msgLabel.Text = "Message:";
    // 
    // detailsLabel
    // 
    this.detailsLabel.AutoSize = true;
    this.detailsLabel.Location = new System.Drawing.Point(12, 139);
    this.detailsLabel.Name = "detailsLabel";
    this.detailsLabel.Size = new System.Drawing.Size(42, 13);
    this.detailsLabel.TabIndex = 2;
    this.detailsLabel.Text = "Details:";
    // 
    // ExceptionForm
    // 
    this.AcceptButton = this.button;
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.ClientSize = new System.Drawing.Size(512, 351);
    this.Controls.Add(this.detailsLabel);
    this.Controls.Add(this.msgLabel);
    this.Controls.Add(this.msgTextBox);
    this.Controls.Add(this.button);
    this.Controls.Add(this.detailsTextBox);
    this.Controls.Add(this.sendLabel);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "ExceptionForm";
    this.ShowIcon = false;
    this.Text = "ExceptionForm";
    this.ResumeLayout(false);
    this.PerformLayout();
        }
    }
}
