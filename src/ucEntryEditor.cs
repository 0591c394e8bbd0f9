using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LifeSaverApp
{
    /// <summary>
    /// User control for editing one diary entry: its date/time and its body.
    /// Every change the user makes is written to the entry and advertised to clients,
    /// who save it.
    /// </summary>
    public class ucEntryEditor : UserControl
    {
        #region Event Management
        /// <summary>
        /// Event arguments telling that the user changed the body of the entry.
        /// </summary>
        public class ValueChangedEventArgs : EventArgs
        {
            public readonly Entry TheEntry;
            public ValueChangedEventArgs(Entry theEntry) { TheEntry = theEntry; }
        }
        /// <summary>
        /// Event arguments telling that the user changed the date or time of the entry.
        /// </summary>
        public class DateChangedEventArgs : EventArgs
        {
            public readonly Entry TheEntry;
            public DateChangedEventArgs(Entry theEntry) { TheEntry = theEntry; }
        }
        /// <summary>
        /// Event arguments asking the client to delete the entry being edited.
        /// </summary>
        public class DeleteRequestedEventArgs : EventArgs
        {
        }
        public event EventHandler<ValueChangedEventArgs> OnValueChanged;
        public event EventHandler<DateChangedEventArgs> OnDateChanged;
        public event EventHandler<DeleteRequestedEventArgs> OnDeleteRequested;
        #endregion

        #region Interface
        public ucEntryEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the given entry in the editor; null empties it.
        /// </summary>
        /// <param name="TheEntry">The entry to edit, or null.</param>
        public void SetValue(Entry TheEntry)
        {
            try
            {
                // Filling the controls is no change by the user, so it raises no event.
                mSuppressChangeEvents = true;
                mEntry = TheEntry;
                if (mEntry != null)
                {
                    dtpTimestamp.CustomFormat = cTimestampFormat;
                    dtpTimestamp.Value = mEntry.Timestamp;
                    txtBody.Text = mEntry.Body;
                }
                else
                {
                    dtpTimestamp.CustomFormat = " ";
                    txtBody.Text = "";
                }
            }
            finally
            {
                mSuppressChangeEvents = false;
            }
        }
        #endregion

        #region Inner implementation
        private void txtBody_TextChanged(object sender, EventArgs e)
        {
            if ((mEntry != null) && !mSuppressChangeEvents)
            {
                mEntry.Body = txtBody.Text;
                if (OnValueChanged != null)
                    OnValueChanged(this, new ValueChangedEventArgs(mEntry));
            }
        }

        private void dtpTimestamp_ValueChanged(object sender, EventArgs e)
        {
            if ((mEntry != null) && !mSuppressChangeEvents)
            {
                mEntry.Timestamp = dtpTimestamp.Value;
                if (OnDateChanged != null)
                    OnDateChanged(this, new DateChangedEventArgs(mEntry));
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (OnDeleteRequested != null)
                OnDeleteRequested(this, new DeleteRequestedEventArgs());
        }
        #endregion
        #region Member variables
        /// <summary>
        /// Shows both the date and the time of the entry.
        /// </summary>
        private const string cTimestampFormat = "dddd, MMMM dd, yyyy  HH:mm:ss";

        private System.Windows.Forms.DateTimePicker dtpTimestamp;
        private System.Windows.Forms.TextBox txtBody;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// The entry being edited, or null.
        /// </summary>
        private Entry mEntry;

        /// <summary>
        /// Internal flag to keep the controls' change events from reaching clients
        /// while the controls are being filled.
        /// </summary>
        private bool mSuppressChangeEvents = false;

        /// <summary>
        /// Standard WinForms cleanup.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Standard WinForms/designer init code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dtpTimestamp = new System.Windows.Forms.DateTimePicker();
            this.txtBody = new System.Windows.Forms.TextBox();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // dtpTimestamp
            // 
            this.dtpTimestamp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpTimestamp.CustomFormat = " ";
            this.dtpTimestamp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTimestamp.Location = new System.Drawing.Point(0, 5);
            this.dtpTimestamp.Name = "dtpTimestamp";
            this.dtpTimestamp.Size = new System.Drawing.Size(490, 20);
            this.dtpTimestamp.TabIndex = 1;
            this.toolTip1.SetToolTip(this.dtpTimestamp, "Date and time of the entry");
            this.dtpTimestamp.ValueChanged += new System.EventHandler(this.dtpTimestamp_ValueChanged);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdDelete.Image = global::LifeSaverApp.Properties.Resources.DeleteHS;
            this.cmdDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDelete.Location = new System.Drawing.Point(498, 0);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(87, 31);
            this.cmdDelete.TabIndex = 3;
            this.cmdDelete.Text = "&Delete";
            this.cmdDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.cmdDelete, "Delete this entry from the diary");
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // txtBody
            // 
            this.txtBody.AcceptsReturn = true;
            this.txtBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBody.Location = new System.Drawing.Point(0, 36);
            this.txtBody.Multiline = true;
            this.txtBody.Name = "txtBody";
            this.txtBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBody.Size = new System.Drawing.Size(585, 465);
            this.txtBody.TabIndex = 2;
            this.txtBody.TextChanged += new System.EventHandler(this.txtBody_TextChanged);
            // 
            // ucEntryEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dtpTimestamp);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.txtBody);
            this.Name = "ucEntryEditor";
            this.Size = new System.Drawing.Size(585, 501);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
