/*
 * Lets the user pick a start and end moment. A multi-month calendar selects the date span, date
 * pickers mirror its selection start and end, and separate time pickers give each end's time of
 * day. The calendar and the date pickers keep each other in step through their change handlers,
 * and Domain bounds all three date controls. Value joins each date with its time of day into a
 * TimeRange, and OK closes the dialog only if building that range does not throw.
 */
namespace CALLEMEX.Common.UI.Forms
{
    using CALLEMEX.Common.Data;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class TimeRangeForm : Form
    {
        private IContainer components;
        protected Button btnCancel;
        protected Button btnOk;
        protected DateTimePicker dtpFromDate;
        protected DateTimePicker dtpFromTime;
        protected DateTimePicker dtpToDate;
        protected DateTimePicker dtpToTime;
        /// <summary>
        /// Replaced in the constructor by the calendar's own date limits.
        /// </summary>
        private TimeRange domain = new TimeRange(DateTimeOffset.MinValue, DateTimeOffset.MaxValue);
        protected Label lblFrom;
        protected Label lblTo;
        protected MonthCalendar monthCalendar;

        public TimeRangeForm()
        {
            this.InitializeComponent();
            this.Domain = new TimeRange(this.monthCalendar.MinDate, this.monthCalendar.MaxDate);
        }

        /// <summary>
        /// Reads Value only to build the TimeRange. If that throws an ArgumentException, the
        /// message is shown and the dialog stays open; otherwise it closes with OK. Cancel needs no
        /// handler because its button carries DialogResult.Cancel.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                TimeRange range = this.Value;
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
            catch (ArgumentException exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Each date picker pushes its date into the calendar selection, and DateChanged then
        /// writes both ends back, keeping the three controls in step.
        /// </summary>
        private void dtpFromDate_ValueChanged(object sender, EventArgs e)
        {
            this.monthCalendar.SelectionStart = this.dtpFromDate.Value;
        }

        private void dtpToDate_ValueChanged(object sender, EventArgs e)
        {
            this.monthCalendar.SelectionEnd = this.dtpToDate.Value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.monthCalendar = new MonthCalendar();
            this.dtpFromDate = new DateTimePicker();
            this.dtpToDate = new DateTimePicker();
            this.dtpFromTime = new DateTimePicker();
            this.dtpToTime = new DateTimePicker();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.lblFrom = new Label();
            this.lblTo = new Label();
            base.SuspendLayout();
            this.monthCalendar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.monthCalendar.CalendarDimensions = new System.Drawing.Size(4, 2);
            this.monthCalendar.Location = new System.Drawing.Point(0x12, 0x12);
            this.monthCalendar.MaxSelectionCount = 0xf423f;
            this.monthCalendar.Name = "monthCalendar";
            this.monthCalendar.ScrollChange = 1;
            this.monthCalendar.TabIndex = 0;
            this.monthCalendar.TitleBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.monthCalendar.TitleForeColor = System.Drawing.SystemColors.ControlText;
            this.monthCalendar.DateChanged += new DateRangeEventHandler(this.monthCalendar_DateChanged);
            this.dtpFromDate.Format = DateTimePickerFormat.Short;
            this.dtpFromDate.Location = new System.Drawing.Point(0x36, 0x147);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Size = new System.Drawing.Size(90, 20);
            this.dtpFromDate.TabIndex = 1;
            this.dtpFromDate.ValueChanged += new EventHandler(this.dtpFromDate_ValueChanged);
            this.dtpToDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.dtpToDate.Format = DateTimePickerFormat.Short;
            this.dtpToDate.Location = new System.Drawing.Point(0x229, 0x147);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Size = new System.Drawing.Size(90, 20);
            this.dtpToDate.TabIndex = 2;
            this.dtpToDate.ValueChanged += new EventHandler(this.dtpToDate_ValueChanged);
            this.dtpFromTime.Format = DateTimePickerFormat.Time;
            this.dtpFromTime.Location = new System.Drawing.Point(150, 0x147);
            this.dtpFromTime.Name = "dtpFromTime";
            this.dtpFromTime.ShowUpDown = true;
            this.dtpFromTime.Size = new System.Drawing.Size(0x5d, 20);
            this.dtpFromTime.TabIndex = 3;
            this.dtpFromTime.Value = new DateTime(0x7d8, 4, 4, 0, 0, 0, 0);
            this.dtpToTime.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.dtpToTime.Format = DateTimePickerFormat.Time;
            this.dtpToTime.Location = new System.Drawing.Point(0x289, 0x147);
            this.dtpToTime.Name = "dtpToTime";
            this.dtpToTime.ShowUpDown = true;
            this.dtpToTime.Size = new System.Drawing.Size(0x5d, 20);
            this.dtpToTime.TabIndex = 4;
            this.dtpToTime.Value = new DateTime(0x7d8, 4, 4, 0, 0, 0, 0);
            this.btnOk.Location = new System.Drawing.Point(530, 0x179);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(0x67, 0x21);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(0x27f, 0x179);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(0x67, 0x21);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(15, 0x14b);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(0x21, 13);
            this.lblFrom.TabIndex = 7;
            this.lblFrom.Text = "From:";
            this.lblTo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(0x20c, 0x14b);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(0x17, 13);
            this.lblTo.TabIndex = 8;
            this.lblTo.Text = "To:";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x2f6, 0x1a6);
            base.Controls.Add(this.lblTo);
            base.Controls.Add(this.lblFrom);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOk);
            base.Controls.Add(this.dtpToTime);
            base.Controls.Add(this.dtpFromTime);
            base.Controls.Add(this.dtpToDate);
            base.Controls.Add(this.dtpFromDate);
            base.Controls.Add(this.monthCalendar);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "TimeRangeForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Pick a Time Range...";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Copies the calendar selection back to both date pickers after the user picks dates on
        /// the calendar.
        /// </summary>
        private void monthCalendar_DateChanged(object sender, DateRangeEventArgs e)
        {
            this.dtpFromDate.Value = this.monthCalendar.SelectionStart;
            this.dtpToDate.Value = this.monthCalendar.SelectionEnd;
        }

        /// <summary>
        /// Applies the range's start and end, as local times, as the allowed bounds of the calendar
        /// and both date pickers.
        /// </summary>
        public TimeRange Domain
        {
            get
            {
                return this.domain;
            }
            set
            {
                this.domain = value;
                this.monthCalendar.MinDate = value.Start.LocalDateTime;
                this.monthCalendar.MaxDate = value.End.LocalDateTime;
                this.dtpToDate.MinDate = this.dtpFromDate.MinDate = value.Start.LocalDateTime;
                this.dtpToDate.MaxDate = this.dtpFromDate.MaxDate = value.End.LocalDateTime;
            }
        }

        /// <summary>
        /// Combines the date part of each date picker with the time of day of its time picker. A
        /// date of 5 March and a time picker reading 14:30 on any day give 5 March 14:30.
        /// </summary>
        public TimeRange Value
        {
            get
            {
                DateTimeOffset start = this.dtpFromDate.Value.Date + this.dtpFromTime.Value.Subtract(this.dtpFromTime.Value.Date);
                DateTimeOffset end = this.dtpToDate.Value.Date + this.dtpToTime.Value.Subtract(this.dtpToTime.Value.Date);
                return new TimeRange(start, end);
            }
            set
            {
                DateTime local;
                // When the new start lies after the current selection end, the end is moved first
                // so the start is never placed beyond the existing end; otherwise the start goes
                // first. The time pickers receive the full value, but only their time of day is
                // read back.
                if (value.Start.LocalDateTime > this.monthCalendar.SelectionEnd)
                {
                    this.monthCalendar.SelectionEnd = local = this.dtpToTime.Value = value.End.LocalDateTime;
                    this.dtpToDate.Value = local;
                    this.monthCalendar.SelectionStart = local = this.dtpFromTime.Value = value.Start.LocalDateTime;
                    this.dtpFromDate.Value = local;
                }
                else
                {
                    this.monthCalendar.SelectionStart = local = this.dtpFromTime.Value = value.Start.LocalDateTime;
                    this.dtpFromDate.Value = local;
                    this.monthCalendar.SelectionEnd = local = this.dtpToTime.Value = value.End.LocalDateTime;
                    this.dtpToDate.Value = local;
                }
            }
        }
    }
}
