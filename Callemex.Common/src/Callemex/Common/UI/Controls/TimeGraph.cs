/*
 * Plots time-stamped double readings as points joined by lines across a movable, zoomable time
 * viewport, with a time slider and a Play/Pause label in a bottom panel. Readings come from an
 * IRealtimeDataProvider in two ways: GetData is called for ranges the viewport enters outside the
 * loaded dataWindow, and RealtimeDataReceived pushes single points. While live, a WinForms timer
 * moves the viewport end to the current time on each tick and trims old points. The reading list,
 * band list, both windows and the viewport indices are shared state guarded by locking on the data
 * list. Painting fills the background, then draws bands, the time grid, and the points with their
 * labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using CALLEMEX.Common.Data;
using CALLEMEX.Common.Util;

namespace CALLEMEX.Common.UI.Controls
{
    public partial class TimeGraph : UserControl
    {
        /// <summary>
        /// A viewport whose end is within two seconds of now counts as live. Both the
        /// ViewportWindow setter and Translate compare against now minus this span.
        /// </summary>
        private static readonly TimeSpan SNAP_THRESHOLD = TimeSpan.FromMilliseconds(2000);
        /// <summary>
        /// Grid labels are measured and drawn rotated. DrawGrid reads the measured Height as the
        /// vertical space a label takes and Width as its horizontal extent.
        /// </summary>
        private static readonly StringFormat STRING_FORMAT = new StringFormat(StringFormatFlags.DirectionVertical);
        /// <summary>
        /// Candidate gridline spacings, coarsest first. DrawGrid takes the first one that fits at
        /// least two lines in the viewport. The year and month lengths come from the current
        /// culture's calendar once, when the type is initialized. Entries 0 to 3 are day-based, and
        /// DrawGrid shifts those ticks by the local UTC offset and labels them with dates.
        /// </summary>
        private static readonly TimeSpan[] TIME_AXIS_SCALES = new TimeSpan[]{ TimeSpan.FromDays(System.Globalization.CultureInfo.CurrentCulture.Calendar.GetDaysInYear(DateTimeOffset.Now.Year))
                                                                            , TimeSpan.FromDays(System.Globalization.CultureInfo.CurrentCulture.Calendar.GetDaysInMonth(DateTimeOffset.Now.Year, DateTime.Now.Month))
                                                                            , TimeSpan.FromDays(7)
                                                                            , TimeSpan.FromDays(1)
                                                                            , TimeSpan.FromHours(2)
                                                                            , TimeSpan.FromMinutes(15)
                                                                            , TimeSpan.FromMinutes(1)
                                                                            , TimeSpan.FromSeconds(15)
                                                                            , TimeSpan.FromSeconds(1)
                                                                            };
        /// <summary>
        /// Gridline pens: ordinary lines are green, date lines are orange and the line before a
        /// year change is magenta. DrawGrid chooses among them per tick.
        /// </summary>
        private static readonly Pen normalGridPen = new Pen(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DarkHorizontal, Color.DarkGreen));
        private static readonly Pen dayGridPen = new Pen(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DarkHorizontal, Color.Orange));
        private static readonly Pen yearGridPen = new Pen(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DarkHorizontal, Color.Magenta));

        /// <summary>
        /// A value label competing to be the highlighted one near the mouse while Ctrl is held.
        /// OnPaint keeps the candidate with the smallest distance and draws it last, on a filled
        /// box.
        /// </summary>
        private class LabelCandidate : IComparable<LabelCandidate>
        {
            public double dist;
            public string label;
            public RectangleF labelRegion;
            public Point vertex;

            public LabelCandidate(double dist, string label, RectangleF labelRegion, Point vertex)
            {
                this.dist = dist;
                this.label = label;
                this.labelRegion = labelRegion;
                this.vertex = vertex;
            }

            /// <summary>
            /// A smaller distance compares as less, so OnPaint replaces its current pick only when
            /// the new candidate is strictly closer.
            /// </summary>
            public int CompareTo(LabelCandidate other)
            {
                return dist.CompareTo(other.dist);
            }
        }

        /// <summary>
        /// Radius in pixels around the mouse. Points inside it get a full-precision highlighted
        /// label instead of the usual dot and rounded label.
        /// </summary>
        private const double MOUSE_DIST_HIGHLIGHT = 10;
        /// <summary>
        /// Indices into controlIcons, whose entries are 0 Pause, 1 Play, 2 PauseGrey and 3
        /// PlayGrey. Each hover (coloured) icon sits exactly 2 below its grey one, and the Live
        /// setter and the label mouse handlers rely on that offset.
        /// </summary>
        private const int ICON_IMAGE_INDEX_PAUSE_HOVER = 0;
        private const int ICON_IMAGE_INDEX_PAUSE = 2;
        private const int ICON_IMAGE_INDEX_PLAY = 3;
        
        /// <summary>
        /// viewportWindow is the span being drawn. dataWindow is the span already requested from
        /// the provider and held in data, and it can reach past the viewport because of
        /// neighbouring points and padding.
        /// </summary>
        private TimeRange viewportWindow;
        private TimeRange dataWindow;
        /// <summary>
        /// Cached viewport duration in ticks. DateToInt and the pixel-to-time conversions divide by
        /// it, so it must be updated whenever the viewport duration changes.
        /// </summary>
        private long domainTicks = TimeSpan.FromMinutes(10).Ticks;
        /// <summary>
        /// minValue, maxValue and range are recomputed by FindRange on each paint, from the points
        /// inside the viewport.
        /// </summary>
        private double minValue, maxValue;
        /// <summary>
        /// Set only while a change that came from the slider is being applied, so the
        /// ViewportWindow setter does not push the selection back to the slider.
        /// </summary>
        private bool dontUpdateSlider;
        /// <summary>
        /// Readings kept sorted by ascending time. The list itself is also the lock object for all
        /// state shared with provider callbacks and the timer.
        /// </summary>
        private List<KeyValuePair<DateTimeOffset, double>> data = new List<KeyValuePair<DateTimeOffset, double>>();
        /// <summary>
        /// Inclusive index bounds over data that FindRange and OnPaint walk. They may take in one
        /// point on each side of the viewport so the line can be drawn into the edges.
        /// </summary>
        private int firstViewportIndex, lastViewportIndex;
        private double range;
        private SolidBrush bgBrush = new SolidBrush(Color.Black);
        private Pen bgPen = new Pen(Color.Black);
        /// <summary>
        /// Timer interval in milliseconds, kept while paused so that going live again restarts the
        /// timer at the same rate.
        /// </summary>
        private int autoInc = 100;
        private IRealtimeDataProvider dataProvider;
        private List<TimeGraphBand> bands = new List<TimeGraphBand>();
        /// <summary>
        /// scaling tracks a left-button drag and translating tracks a right-button drag. scalingPt
        /// holds the last mouse X for both, and scalingDelta adds up scaling movement until it
        /// reaches SCALING_DATA_THRESHOLD pixels, which triggers a data fetch or clip.
        /// </summary>
        private bool scaling = false, translating = false;
        private int scalingPt;
        private int scalingDelta;
        private const int SCALING_DATA_THRESHOLD = 40;

        /// <summary>
        /// Raised by the ViewportWindow setter and by UpdateTimeSlider, so a single setter call can
        /// raise it twice. Exceptions from handlers are discarded.
        /// </summary>
        public event Action<TimeRange> ViewportChanged;

        /// <summary>
        /// Passed to GetData to also ask for the point just before and/or just after the requested
        /// range, so that lines can be drawn from outside into the viewport.
        /// </summary>
        [Flags]
        public enum DataProviderFlags : int { None = 0x0, IncludePreviousDataPoint = 0x1, IncludeNextDataPoint = 0x2 }

        // Once this struct is created, its field values must not be changed.
        private struct GridLine 
        {
            /// <summary>
            /// x is the pixel column of the tick, and dimensions is the rotated label size used to
            /// centre the label and to find the baseline.
            /// </summary>
            public int x;
            public string label;
            public Pen pen;
            public SizeF dimensions;
        }

        /// <summary>
        /// Side of the viewport whose data Clip discards. Callers in this class pass Past.
        /// </summary>
        private enum ClipDirection { Past, Future, Both}

        /// <summary>
        /// The SetStyle flags make the control paint every pixel itself into a buffer, with no
        /// background erase, so OnPaint must fill the graph area first. It starts with a one-minute
        /// viewport ending now, an equal loaded window and a two-day slider domain.
        /// </summary>
        public TimeGraph()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.OptimizedDoubleBuffer
                        | ControlStyles.AllPaintingInWmPaint
                        | ControlStyles.Opaque
                        | ControlStyles.UserPaint, true);

            // UtcNow is used here, so the first viewport ends at the current instant.
            var now = DateTime.UtcNow;
            var past = now.Subtract(TimeSpan.FromMinutes(1));
            dataWindow = viewportWindow = new TimeRange(past, now);
            // Kept in step with the viewport before anything maps times to pixels.
            domainTicks = viewportWindow.Duration.Ticks;
            UpdateTimeSlider();
            // The slider's full selectable span; the viewport is shown as the selection inside it.
            Domain = new TimeRange(now.Subtract(TimeSpan.FromDays(2)), now);
            components.Add(timer, "timer");
        }

        /// <summary>
        /// Assigning a viewport updates live mode, the slider and the loaded data, then notifies
        /// listeners. If the new span overlaps the loaded window, only the missing ranges are
        /// polled; otherwise the list is refetched for the whole viewport.
        /// </summary>
        public TimeRange ViewportWindow
        {
            get { return viewportWindow; }
            set
            {
                lock (data)
                {
                    // Both values are taken from the old dataWindow before any fetch changes it.
                    bool viewportContainedInData = value.Overlaps(dataWindow);
                    TimeRange[] missingRanges = TimeRange.FindDelta(value, dataWindow);
                    viewportWindow = value;
                    domainTicks = viewportWindow.Duration.Ticks;
                    // Example: if the new end is 3 s before now while live, live mode is dropped.
                    // If it is 1 s before now while paused, live mode resumes, except in the
                    // designer.
                    DateTimeOffset tsnap = DateTimeOffset.Now.Subtract(SNAP_THRESHOLD);
                    // Changing Live also starts or stops the timer through AutoIncrement.
                    if (Live)
                    {
                        if (viewportWindow.End < tsnap) {
                            Live = false;
                        }
                    }
                    else if (viewportWindow.End >= tsnap && !DesignMode)
                    {
                        Live = true;
                    }

                    // Skipped when the change came from the slider, which already shows this
                    // selection.
                    if (!dontUpdateSlider)
                    {
                        UpdateTimeSlider();
                    }
                    if (dataProvider != null)
                    {
                        if (viewportContainedInData)
                        {
                            PollData(missingRanges);
                            FindViewportIndices();
                        }
                        else
                        {
                            RefreshData();
                        }
                    }

                    // A throwing handler cannot stop the data update or the repaint.
                    if (ViewportChanged != null)
                    {
                        try
                        {
                            ViewportChanged(viewportWindow);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                // Called after the lock is released, so the repaint request does not hold the data
                // lock.
                Invalidate(GraphArea);
            }
        }

        /// <summary>
        /// While live, Clip has already removed older points, so the whole list is walked.
        /// Otherwise the bounds are the last point before the start and the first point after the
        /// end. Example: keys 1, 2, 5, 9 with viewport 3 to 6 give indices 1 to 3, which covers 2,
        /// 5 and 9. An empty list yields 0 and -1, so the loops do nothing.
        /// </summary>
        private void FindViewportIndices()
        {
            if (Live)
            {
                firstViewportIndex = 0;
                lock (data)
                {
                    lastViewportIndex = data.Count - 1;
                }
            }
            else
            {
                lock (data)
                {
                    firstViewportIndex = data.FindLastIndex(BeforeViewport);
                    lastViewportIndex = data.FindIndex(AfterViewport);
                    if (firstViewportIndex == -1)
                    {
                        firstViewportIndex = 0;
                    }
                    if (lastViewportIndex == -1)
                    {
                        lastViewportIndex = data.Count - 1;
                    }
                }
            }
        }

        /// <summary>
        /// The old brush and pen are disposed before they are replaced, and only the graph area is
        /// repainted.
        /// </summary>
        public Color GraphBackgroundColor
        {
            get { return bgBrush.Color; }
            set
            {
                bgBrush.Dispose();
                bgPen.Dispose();
                bgBrush = new SolidBrush(value);
                bgPen = new Pen(value);
                Invalidate(GraphArea);
            }
        }

        /// <summary>
        /// The plot area above the control panel when the panel is shown, otherwise the whole
        /// client area. Bands, background fill and most repaints use it.
        /// </summary>
        private Rectangle GraphArea
        {
            get { return pnlControl.Visible ? new Rectangle(new Point(), new Size(ClientSize.Width, pnlControl.Top)) : ClientRectangle; }
        }

        /// <summary>
        /// Live state is read from the label's icon, not from a field. Pause icons (0 or 2) are
        /// shown while running. The setter picks grey pause (2) or grey play (3) and subtracts 2
        /// for the coloured version when the mouse is over the label. It then sets AutoIncrement,
        /// which starts or stops the timer.
        /// </summary>
        private bool Live
        {
            get { 
                return lblLive.ImageIndex == ICON_IMAGE_INDEX_PAUSE_HOVER
                    || lblLive.ImageIndex == ICON_IMAGE_INDEX_PAUSE;
            }
            set
            {
                bool mouseOverLabel = lblLive.Bounds.Contains(PointToClient(Control.MousePosition));
                lblLive.ImageIndex = value ? ICON_IMAGE_INDEX_PAUSE : ICON_IMAGE_INDEX_PLAY;
                if (mouseOverLabel)
                {
                    lblLive.ImageIndex -= ICON_IMAGE_INDEX_PAUSE;
                }
                lblLive.Text = value ? "\r\nPause" : "\r\nPlay";
                // AutoIncrement's setter sets Live again when it starts the timer. That nested
                // call finds the timer already enabled and only updates the interval, so the
                // recursion ends there.
                AutoIncrement = value ? autoInc : 0;
            }
        }

        /// <summary>
        /// Handlers are removed from the old provider, the data and bands are reloaded from the new
        /// one (or emptied for null), and only then are handlers attached to the new provider.
        /// </summary>
        public IRealtimeDataProvider DataProvider
        {
            get { return dataProvider; }
            set
            {
                if (dataProvider != null)
                {
                    dataProvider.BandAdded -= dataProvider_BandAdded;
                    dataProvider.RealtimeDataReceived -= dataProvider_RealtimeDataReceived;
                    dataProvider.BandDeleted -= dataProvider_BandDeleted;
                }
                dataProvider = value;
                RefreshData();
                RefreshBands();
                if (dataProvider != null)
                {
                    dataProvider.RealtimeDataReceived += dataProvider_RealtimeDataReceived;
                    dataProvider.BandAdded += dataProvider_BandAdded;
                    dataProvider.BandDeleted += dataProvider_BandDeleted;
                }
            }
        }

        /// <summary>
        /// Band changes take the data lock because DrawBands walks the band list under that same
        /// lock.
        /// </summary>
        private void dataProvider_BandDeleted(TimeGraphBand band)
        {
            lock (data)
            {
                bands.Remove(band);
            }
            Invalidate(GraphArea);
        }

        private void dataProvider_BandAdded(TimeGraphBand newBand)
        {
            lock (data)
            {
                bands.Add(newBand);
            }
            Invalidate(GraphArea);
        }

        /// <summary>
        /// A null provider, or a provider that returns null, leaves an empty band list.
        /// </summary>
        public void RefreshBands()
        {
            lock (data)
            {
                bands = dataProvider == null ? new List<TimeGraphBand>() : dataProvider.GetBands();
                if (bands == null)
                {
                    bands = new List<TimeGraphBand>();
                }
            }
            Invalidate(GraphArea);
        }

        /// <summary>
        /// A pushed reading is kept if it falls inside the loaded window, or later than it while
        /// live. The parameter shadows the field, so this.data is the list.
        /// </summary>
        private void dataProvider_RealtimeDataReceived(KeyValuePair<DateTimeOffset, double> data)
        {
            lock (this.data)
            {
                if (dataWindow.Contains(data.Key) || (Live && data.Key > dataWindow.End))
                {
                    // Inserting before the first later key keeps the list sorted, and readings
                    // with equal keys go after the existing ones.
                    int insIndex = this.data.FindIndex(pt => pt.Key > data.Key);
                    if (insIndex < 0) {
                        insIndex = this.data.Count;
                    }
                    this.data.Insert(insIndex, data);
                    // The viewport bounds are shifted to match the insert. Example: bounds 3 to 7
                    // and a reading before the viewport inserted at index 2 give 4 to 8. A reading
                    // after the viewport leaves them as they are.
                    if (viewportWindow.Contains(data.Key))
                    {
                        if (insIndex < firstViewportIndex)
                        {
                            firstViewportIndex = insIndex;
                        }
                        lastViewportIndex++;
                    }
                    else
                    {
                        if (data.Key < viewportWindow.Start)
                        {
                            lastViewportIndex++;
                            firstViewportIndex++;
                        }
                    }
                    // A later reading widens the loaded window so it keeps covering the newest
                    // point.
                    if (data.Key > dataWindow.End)
                    {
                        dataWindow = new TimeRange(dataWindow.Start, data.Key);
                    }
                }
            }
            Invalidate(GraphArea);
        }

        /// <summary>
        /// Passes straight through to the slider's full range.
        /// </summary>
        public TimeRange Domain
        {
            get { return timeSlider.Domain; }
            set { timeSlider.Domain = value; }
        }

        /// <summary>
        /// Timer interval in milliseconds while running, 0 while stopped. In the designer the value
        /// is only stored. A positive value on a stopped timer starts it, moves the viewport end to
        /// now and marks the control live. Zero or a negative value stops a running timer and
        /// leaves live mode, without changing autoInc.
        /// </summary>
        public int AutoIncrement
        {
            get { 
                if (DesignMode) return autoInc;
                return timer.Enabled ? timer.Interval : 0; }
            set
            {
                if (DesignMode)
                {
                    autoInc = value;
                    return;
                }
                if (value > 0)
                {
                    timer.Interval = value;
                    autoInc = value;
                    if (!timer.Enabled)
                    {
                        timer.Enabled = true;
                        Translate(DateTimeOffset.UtcNow - viewportWindow.End);
                        Live = true;
                    }
                }
                else if (timer.Enabled)
                {
                    timer.Enabled = false;
                    Live = false;
                }
            }
        }

        /// <summary>
        /// While a right-drag pan is in progress, a tick leaves live mode, which stops the timer,
        /// instead of moving the view. Otherwise the viewport keeps its duration and moves so its
        /// end is now. The loaded window is stretched to that end, and old points are clipped.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (Control.MouseButtons == MouseButtons.Right && translating)
            {
                Cursor = Cursors.NoMoveHoriz;
                Live = false;
                return;
            }
            lock (data)
            {
                TimeRange window = viewportWindow.Offset(DateTimeOffset.Now - viewportWindow.End);
                viewportWindow = window;
                try
                {
                    // If the TimeRange constructor rejects this start and end, the loaded window
                    // falls back to the viewport itself.
                    dataWindow = new TimeRange(dataWindow.Start, viewportWindow.End);
                }
                catch (ArgumentException) {
                    dataWindow = viewportWindow;
                }
                UpdateTimeSlider();

                if (dataProvider != null)
                {
                    Clip(ClipDirection.Past);
                    FindViewportIndices();
                }
            }
            Invalidate(GraphArea);
            // Update paints at once, so the view keeps moving even when the message queue is busy.
            Update();
        }

        /// <summary>
        /// Requires a non-null dataProvider; every caller in this class checks it. For each missing
        /// range it requests the neighbour points on the sides that lie outside the loaded window.
        /// It inserts each batch and widens dataWindow to cover both the range and the returned
        /// keys.
        /// </summary>
        private void PollData(TimeRange[] ranges)
        {
            bool anyAdditions = false;
            lock (data)
            {
                var begMin = dataWindow.Start;
                var endMax = dataWindow.End;
                var actualWindow = dataWindow;
                foreach (var r in ranges)
                {
                    DataProviderFlags flags = DataProviderFlags.None;
                    if (r.Start.IsBefore(dataWindow))
                    {
                        flags |= DataProviderFlags.IncludePreviousDataPoint;
                    }
                    if (r.End.IsAfter(dataWindow))
                    {
                        flags |= DataProviderFlags.IncludeNextDataPoint;
                    }
                    var additions = dataProvider.GetData(r, flags);
                    if (additions.Count > 0)
                    {
                        int index = 0;
                        while (index < data.Count && additions[0].Key > data[index].Key) index++;
                        int beforeInsert = index;
                        int afterInsert = data.Count - 1;
                        data.InsertRange(index, additions);
                        if (r.Start < begMin) begMin = r.Start;
                        if (r.End > endMax) endMax = r.End;
                        // Neighbour points can lie outside the requested range. Example: loaded
                        // 10:00 to 10:05, range 9:55 to 10:00 and a previous point at 9:53 give a
                        // window of 9:53 to 10:05.
                        if (additions[0].Key < begMin) begMin = additions[0].Key;
                        if (additions[additions.Count - 1].Key > endMax) endMax = additions[additions.Count - 1].Key;
                        anyAdditions = true;
                        dataWindow = new TimeRange(begMin, endMax);
                    }
                }
            }
            if (anyAdditions)
            {
                Invalidate(GraphArea);
            }
        }

        /// <summary>
        /// Empties the readings; the bounds become 0 and -1, so nothing is drawn. dataWindow is
        /// left unchanged.
        /// </summary>
        public void ClearData()
        {
            lock (data)
            {
                data.Clear();
                FindViewportIndices();
            }
            Invalidate(GraphArea);
        }

        /// <summary>
        /// Reloads the readings for the current viewport, with both neighbour flags, and then
        /// widens the loaded window to cover the returned neighbours. Example: viewport 10:00 to
        /// 10:10 and keys 9:58, 10:03 and 10:12 give a window of 9:58 to 10:12.
        /// </summary>
        public void RefreshData()
        {
            lock (data)
            {
                data.Clear();
                dataWindow = viewportWindow;
                if (dataProvider != null)
                {
                    var items = dataProvider.GetData(viewportWindow, DataProviderFlags.IncludePreviousDataPoint | DataProviderFlags.IncludeNextDataPoint);
                    data.AddRange(items);
                    DateTimeOffset? begPad;
                    begPad = null;
                    DateTimeOffset? endPad;
                    endPad = null;
                    // If no reading is at or before the start, the start is padded to MinValue,
                    // marking everything earlier as already loaded.
                    if (data.Count == 0 || data[0].Key > viewportWindow.Start) {
                        begPad = DateTimeOffset.MinValue;
                    } else if(data[0].Key < viewportWindow.Start) {
                        begPad = data[0].Key;
                    }
                    if (data.Count > 0) {
                        if (data[data.Count - 1].Key > viewportWindow.End) {
                            endPad = data[data.Count - 1].Key;
                        }
                    }
                    if (begPad.HasValue || endPad.HasValue) {
                        dataWindow = new TimeRange(begPad.HasValue ? begPad.Value : dataWindow.Start,
                                                   endPad.HasValue ? endPad.Value : dataWindow.End);
                    }
                }
                FindViewportIndices();
            }
            Invalidate(GraphArea);
        }

        /// <summary>
        /// Appends a reading stamped now at the end of the list and moves the viewport so it ends
        /// at that moment. The list stays sorted only if each call's timestamp is later than the
        /// last. dataWindow is not changed.
        /// </summary>
        public void Increment(double value)
        {
            var tnow = DateTimeOffset.Now;
            var delta = tnow.Subtract(viewportWindow.End);
            lock (data)
            {
                viewportWindow = viewportWindow.Offset(delta);
                data.Add(new KeyValuePair<DateTimeOffset, double>(tnow, value));
                FindViewportIndices();
            }
            Invalidate(GraphArea);
        }

        private static int CompareReading(KeyValuePair<DateTime, double> a, KeyValuePair<DateTime, double> b)
        {
            return a.Key.CompareTo(b.Key);
        }

        /// <summary>
        /// Only points strictly inside the viewport count toward the vertical scale. Neighbour
        /// points beyond the edges are drawn scaled to it but do not stretch it. A single distinct
        /// value gives a range of 0, which OnPaint draws as a flat line.
        /// </summary>
        private void FindRange()
        {
            minValue = Double.MaxValue;
            maxValue = Double.MinValue;
            for (int i = firstViewportIndex; i <= lastViewportIndex; i++)
            {
                KeyValuePair<DateTimeOffset, double> pair = data[i];
                if (viewportWindow.Contains(pair.Key))
                {
                    if (pair.Value < minValue)
                    {
                        minValue = pair.Value;
                    }
                    if (pair.Value > maxValue)
                    {
                        maxValue = pair.Value;
                    }
                }
            }
            range = (maxValue - minValue);
        }

        /// <summary>
        /// Draws in this order: the background, the bands, the grid, a baseline at the height
        /// DrawGrid returns, then points, labels and lines. A value v maps to y = labelAt - (v -
        /// min) / range * labelAt. Example: min 10, max 30 and labelAt 100 put v = 20 at y = 50.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Point? lastPoint = null;
            KeyValuePair<DateTimeOffset, double>? lastGraphablePoint = null;

            g.FillRectangle(bgBrush, GraphArea);

            lock (data)
            {
                DrawBands(g);
            }

            int labelAt = DrawGrid(g);
            g.DrawLine(Pens.Gray, 0, labelAt, ClientSize.Width - 1, labelAt);
            // When all values are equal, points sit at half the plot height.
            int flatLineHeight = labelAt / 2;

            // An infinite region complemented against an infinite region leaves an empty one. It
            // collects the rectangles of labels already drawn, and any later label that would
            // overlap them is skipped.
            Region unavailable = new System.Drawing.Region();
            unavailable.Complement(new Region());

            Point mouse = PointToClient(Control.MousePosition);
            LabelCandidate labelToShow = null;
            bool ctrlDown = (Control.ModifierKeys & Keys.Control) == Keys.Control;
            lock (data)
            {
                if (data.Count > 0)
                {
                    FindRange();

                    bool flatLine = Math.Abs(range) < 0.0001;
                    
                    for (int i = firstViewportIndex; i <= lastViewportIndex; i++)
                    {
                        KeyValuePair<DateTimeOffset, double> pair = data[i];
                        if (viewportWindow.Contains(pair.Key))
                        {
                            int x = DateToInt(pair.Key);
                            int y = flatLine ? flatLineHeight : labelAt - (int)(((pair.Value - minValue) / range) * labelAt);
                            Point pt = new Point(x, y);

                            // With Ctrl held, points within MOUSE_DIST_HIGHLIGHT of the mouse skip
                            // the small dot and the normal label. Only the closest of them is
                            // drawn after the loop, with an enlarged dot and its full-precision
                            // value on a filled box.
                            if (ctrlDown)
                            {
                                int dx = mouse.X - x;
                                int dy = mouse.Y - y;
                                double dist = Math.Sqrt(dx * dx + dy * dy);
                                if (dist > MOUSE_DIST_HIGHLIGHT)
                                {
                                    g.FillEllipse(Brushes.Cyan, x - 2, y - 2, 5, 5);
                                }

                                string labelData = dist <= MOUSE_DIST_HIGHLIGHT ? pair.Value.ToString() : pair.Value.ToString("#,0.###");
                                RectangleF labelSize = new RectangleF(new PointF(), g.MeasureString(labelData, Font));
                                labelSize.X = x - labelSize.Width / 2;
                                // A label is centred 5 px below its point, and moved 5 px above it
                                // if it would cross the baseline.
                                labelSize.Y = y + 5;
                                if (labelSize.Bottom > labelAt)
                                {
                                    labelSize.Y = y - 5 - labelSize.Height;
                                }
                                if (dist <= MOUSE_DIST_HIGHLIGHT)
                                {
                                    LabelCandidate candidate = new LabelCandidate(dist, labelData, labelSize, pt);
                                    if (labelToShow == null || candidate.CompareTo(labelToShow) < 0)
                                    {
                                        labelToShow = candidate;
                                    }
                                }
                                else if (!unavailable.IsVisible(labelSize))
                                {
                                    g.DrawString(labelData, Font, Brushes.Cyan, labelSize);
                                    unavailable.Union(labelSize);
                                }
                            }
                            else
                            {
                                g.FillEllipse(Brushes.Cyan, x - 2, y - 2, 5, 5);
                                string labelData = pair.Value.ToString("#,0.###");
                                RectangleF labelSize = new RectangleF(new PointF(), g.MeasureString(labelData, Font));
                                labelSize.X = x - labelSize.Width / 2;
                                labelSize.Y = y + 5;
                                if (labelSize.Bottom > labelAt)
                                {
                                    labelSize.Y = y - 5 - labelSize.Height;
                                }
                                if (!unavailable.IsVisible(labelSize))
                                {
                                    g.DrawString(labelData, Font, Brushes.Cyan, labelSize);
                                    unavailable.Union(labelSize);
                                }
                            }

                            // Points inside the viewport are joined to the previous one. The first
                            // of them is joined from the point before the viewport, with that
                            // segment clipped to the client area.
                            if (lastPoint != null)
                            {
                                g.DrawLine(Pens.White, lastPoint.Value, pt);
                            }
                            else if (lastGraphablePoint != null)
                            {
                                int lastX = DateToInt(lastGraphablePoint.Value.Key);
                                int lastY = flatLine ? flatLineHeight : labelAt - (int)(((lastGraphablePoint.Value.Value - minValue) / range) * labelAt);
                                Point lastPt = new Point(lastX, lastY);
                                ClipLine(ref lastPt, ref pt);
                                g.DrawLine(Pens.White, lastPt, pt);
                            }

                            lastPoint = pt;
                        }
                        else if (lastGraphablePoint != null && lastGraphablePoint.Value.Key < viewportWindow.End && pair.Key > viewportWindow.End)
                        {
                            int lastX = DateToInt(lastGraphablePoint.Value.Key);
                            int lastY = flatLine ? flatLineHeight : labelAt - (int)(((lastGraphablePoint.Value.Value - minValue) / range) * labelAt);
                            Point lastPt = new Point(lastX, lastY);
                            int x = DateToInt(pair.Key);
                            int y = flatLine ? flatLineHeight : labelAt - (int)(((pair.Value - minValue) / range) * labelAt);
                            Point pt = new Point(x, y);
                            ClipLine(ref lastPt, ref pt);
                            try
                            {
                                g.DrawLine(Pens.White, lastPt, pt);
                            }
                            catch (OverflowException)
                            {
                            }
                        }

                        // Every walked point becomes the last one, including points outside the
                        // viewport, so the next point can draw the connecting segment.
                        lastGraphablePoint = pair;
                    }

                    if (labelToShow != null)
                    {
                        g.FillEllipse(Brushes.Cyan, labelToShow.vertex.X - 3, labelToShow.vertex.Y - 3, 7, 7);
                        g.FillRectangle(Brushes.LightGoldenrodYellow, labelToShow.labelRegion);
                        g.DrawString(labelToShow.label, Font, Brushes.Black, labelToShow.labelRegion);
                    }
                }
            }
            unavailable.Dispose();
        }

        /// <summary>
        /// Moves each endpoint that lies outside the client area onto its border along the segment.
        /// For an outside endpoint it computes the fraction along the segment where it crosses the
        /// vertical border (xParam) and the horizontal border (yParam), with 0 for an axis that is
        /// already inside. Example: p1 (-50, 40) and p2 (50, 60) give xParam = 50 / 100 = 0.5. The
        /// x crossing is used if it lands inside the area, otherwise the y crossing.
        /// </summary>
        private void ClipLine(ref Point p1, ref Point p2)
        {
            bool p1Contained = ClientRectangle.Contains(p1);
            bool p2Contained = ClientRectangle.Contains(p2);
            if (!p1Contained)
            {
                bool left = p1.X < 0;
                bool right = p1.X > ClientRectangle.Right;
                bool top = p1.Y < 0;
                bool bottom = p1.Y > ClientRectangle.Bottom;

                float xParam = left ? (float)(0 - p1.X) / (p2.X - p1.X)
                                : right ? (float)(p1.X - ClientRectangle.Right) / (p1.X - p2.X)
                                : 0;

                float yParam = top ? (float)(0 - p1.Y) / (p2.Y - p1.Y)
                                : bottom ? (float)(p1.Y - ClientRectangle.Bottom) / (p1.Y - p2.Y)
                                : 0;

                Point pt1 = Point.Round(Geometry.ParametricPoint(p1, p2, xParam));
                Point pt2 = Point.Round(Geometry.ParametricPoint(p1, p2, yParam));

                //Snap to the border if it is off by a pixel due to floating point error
                if (pt1.X < 0)
                {
                    pt1.X = 0;

                }
                else if (pt1.X > ClientRectangle.Right)
                {
                    pt1.X = ClientRectangle.Right;
                }
                if (pt2.Y < 0)
                {
                    pt2.Y = 0;
                }
                else if (pt2.Y > ClientRectangle.Bottom)
                {
                    pt2.Y = ClientRectangle.Bottom;
                }

                if (ClientRectangle.Contains(pt1))
                {
                    p1.X = pt1.X;
                    p1.Y = pt1.Y;
                }
                else
                {
                    p1.X = pt2.X;
                    p1.Y = pt2.Y;
                }
            }
            if (!p2Contained)
            {
                bool left = p2.X < 0;
                bool right = p2.X > ClientRectangle.Right;
                bool top = p2.Y < 0;
                bool bottom = p2.Y > ClientRectangle.Bottom;

                float xParam = left ? (float)(0 - p2.X) / (p1.X - p2.X)
                                : right ? (float)(p2.X - ClientRectangle.Right) / (p2.X - p1.X)
                                : 0;

                float yParam = top ? (float)(0 - p2.Y) / (p1.Y - p2.Y)
                                : bottom ? (float)(p2.Y - ClientRectangle.Bottom) / (p2.Y - p1.Y)
                                : 0;

                Point pt1 = Point.Round(Geometry.ParametricPoint(p2, p1, xParam));
                Point pt2 = Point.Round(Geometry.ParametricPoint(p2, p1, yParam));

                //Snap to the border if it is off by a pixel due to floating point error
                if (pt1.X < 0)
                {
                    pt1.X = 0;

                }
                else if (pt1.X > ClientRectangle.Right)
                {
                    pt1.X = ClientRectangle.Right;
                }
                if (pt2.Y < 0)
                {
                    pt2.Y = 0;
                }
                else if (pt2.Y > ClientRectangle.Bottom)
                {
                    pt2.Y = ClientRectangle.Bottom;
                }

                if (ClientRectangle.Contains(pt1))
                {
                    p2.X = pt1.X;
                    p2.Y = pt1.Y;
                }
                else
                {
                    p2.X = pt2.X;
                    p2.Y = pt2.Y;
                }
            }
        }

        /// <summary>
        /// Returns the y of the baseline, which sits above the rotated time labels, and draws the
        /// gridlines from the top down to it. Example: a 10-minute viewport gives 10 / 15 = 0 lines
        /// at 15-minute spacing, so one-minute lines (index 6) are used. A viewport under two
        /// seconds matches no scale, so no grid is drawn and the bottom row is returned.
        /// </summary>
        private int DrawGrid(Graphics g)
        {
            int labelAt = (pnlControl.Visible ? pnlControl.Top : ClientSize.Height) - 1;
            int outAt = labelAt;

            int scaleIndex;
            for (scaleIndex = 0; (scaleIndex < TIME_AXIS_SCALES.Length) && (domainTicks / TIME_AXIS_SCALES[scaleIndex].Ticks < 2); scaleIndex++)
            {
            } // keep going until we find a time scale that will fit at least 2 gridlines in our view
            if (scaleIndex >= TIME_AXIS_SCALES.Length)
            {
                // no scale fits, we're too zoomed in so just skip the grid entirely
                return outAt;
            }
            var period = TIME_AXIS_SCALES[scaleIndex];
            // The start is rounded down to a multiple of the period in UTC ticks, plus one period,
            // so the first line is strictly after the start. For day-based scales, the local UTC
            // offset is subtracted so lines fall on local midnight.
            var firstTick = new DateTimeOffset((viewportWindow.Start.UtcTicks / period.Ticks) * period.Ticks + period.Ticks, TimeSpan.Zero);
            if (scaleIndex <= 3)
            { // days and up
                firstTick = firstTick.Subtract(TimeZone.CurrentTimeZone.GetUtcOffset(firstTick.LocalDateTime));
            }

            LinkedList<GridLine> lines = new LinkedList<GridLine>();
            var lastTick = firstTick;
            var nextTick = firstTick.Add(period);
            while (lastTick < viewportWindow.End)
            {
                bool day = false, year = false;
                int x = DateToInt(lastTick);
                string label = null;
                // A tick whose next tick lies in another local year gets a label with the year and
                // the magenta pen. Day-based scales, or a tick sitting exactly on its Date, get a
                // date label. Scales down to one minute show short times, and finer scales show
                // long times.
                if (lastTick.LocalDateTime.Year != nextTick.LocalDateTime.Year)
                {
                    label = lastTick.LocalDateTime.ToString("MMM d yy");
                    year = true;
                }
                else if (scaleIndex <= 3 || lastTick.Subtract(lastTick.Date) == TimeSpan.Zero)
                {
                    label = lastTick.LocalDateTime.ToString("MMM d");
                    day = true;
                }
                else if (scaleIndex <= 6)
                {
                    label = lastTick.LocalDateTime.ToShortTimeString();
                }
                else
                {
                    label = lastTick.LocalDateTime.ToLongTimeString();
                }
                var rotatedDimensions = g.MeasureString(label, Font, 100, STRING_FORMAT);
                // outAt ends up as the top of the tallest rotated label. The lines are collected
                // first because the baseline is known only after every label has been measured.
                int possibleOut = labelAt - rotatedDimensions.ToSize().Height - 1;
                if (possibleOut < outAt)
                {
                    outAt = possibleOut;
                }

                GridLine gl;
                gl.x = x;
                gl.label = label;
                gl.pen = year ? yearGridPen : day ? dayGridPen : normalGridPen;
                gl.dimensions = rotatedDimensions;

                lines.AddLast(gl);

                lastTick = nextTick;
                nextTick = nextTick.Add(period);
            }
            outAt--;
            foreach (GridLine gl in lines)
            {
                g.DrawLine(gl.pen, gl.x, 0, gl.x, outAt);
                g.DrawString(gl.label, Font, Brushes.LightGray, new PointF(gl.x - gl.dimensions.Width / 2, outAt + 1), STRING_FORMAT);
            }
            return outAt;
        }

        /// <summary>
        /// The caller must hold the data lock. Each band that overlaps the viewport is filled from
        /// its start to its end, clamped to the graph area. Its side edges are drawn with each
        /// channel raised by 50 and capped at 255; for example (220, 100, 0) becomes (255, 150,
        /// 50). Labels are drawn after every fill, at the band's bottom-right corner, so no later
        /// band covers them.
        /// </summary>
        private void DrawBands(Graphics g)
        {
            var labels = new List<KeyValuePair<string, PointF>>();
            foreach (TimeGraphBand band in bands)
            {
                if (viewportWindow.Overlaps(band.TimeRange))
                {
                    int beg = Math.Max(DateToInt(band.TimeRange.Start), 0);
                    int end = Math.Min(DateToInt(band.TimeRange.End) , GraphArea.Width - 1);
                    Rectangle r = new Rectangle(beg, 0, end - beg, GraphArea.Height);
                    using (var brush = new SolidBrush(band.Color))
                    {
                        g.FillRectangle(brush, r);
                    }
                    using (var pen = new Pen(Color.FromArgb(Math.Min(255, band.Color.R + 50), Math.Min(255, band.Color.G + 50), Math.Min(255, band.Color.B + 50))))
                    {
                        g.DrawLine(pen, r.Location, Geometry.GetCorner(r, Geometry.Corner.BottomLeft));
                        g.DrawLine(pen, Geometry.GetCorner(r, Geometry.Corner.TopRight), Geometry.GetCorner(r, Geometry.Corner.BottomRight));
                    }
                    if (!string.IsNullOrEmpty(band.Label))
                    {
                        float y = g.MeasureString(band.Label, Font).Height;
                        labels.Add(new KeyValuePair<string, PointF>(band.Label, new PointF(r.Right, r.Bottom - y)));
                    }
                }
            }
            foreach (var kv in labels)
            {
                g.DrawString(kv.Key, Font, Brushes.White, kv.Value);
            }
        }

        /// <summary>
        /// Maps a time to a pixel column over the full client width. Example: width 200 and a 60 s
        /// viewport put a point 15 s after the start at x = 50. Times before the start give
        /// negative values and times after the end give values past the width.
        /// </summary>
        private int DateToInt(DateTimeOffset date)
        {
            return (int)Math.Round(ClientSize.Width * ((double)date.UtcTicks - viewportWindow.Start.UtcTicks) / domainTicks);
        }

        /// <summary>
        /// Comparisons are strict, so a point exactly on a viewport boundary counts as inside it.
        /// </summary>
        private bool BeforeViewport(KeyValuePair<DateTimeOffset, double> candidate)
        {
            return candidate.Key < viewportWindow.Start;
        }

        private bool AfterViewport(KeyValuePair<DateTimeOffset, double> candidate)
        {
            return candidate.Key > viewportWindow.End;
        }

        /// <summary>
        /// The caller must hold the data lock. Past keeps the last point before the viewport start,
        /// so the line into the view can still be drawn, and drops everything older. Example: keys
        /// 1, 2, 3 and 7 with the viewport starting at 5 leave 3 and 7, and the window starts at 3.
        /// Future keeps the first point after the end and drops the rest.
        /// </summary>
        private void Clip(ClipDirection dir)
        {
            bool past = false, future = false;
            switch (dir)
            {
                case ClipDirection.Past:
                    past = true;
                    break;
                case ClipDirection.Future:
                    future = true;
                    break;
                case ClipDirection.Both:
                    past = future = true;
                    break;
                default:
                    throw new InvalidOperationException("Not implemented");
            }
            var begMin = dataWindow.Start;
            var endMax = dataWindow.End;
            if (past)
            {
                int removeIndex = data.FindLastIndex(BeforeViewport);
                if (removeIndex > 0)
                {
                    data.RemoveRange(0, removeIndex);
                    begMin = (data[0].Key < viewportWindow.Start ? data[0].Key : viewportWindow.Start);
                }
                // After a past clip, the point kept before the start (if any) is at index 0.
                firstViewportIndex = 0;
            }

            if (future)
            {
                int removeBegin = data.FindIndex(AfterViewport);
                if (removeBegin > 0 && removeBegin < data.Count - 1)
                {
                    data.RemoveRange(removeBegin + 1, data.Count - removeBegin - 1);
                    endMax = (data[removeBegin].Key > viewportWindow.End ? data[removeBegin].Key : viewportWindow.End);
                    lastViewportIndex = data.Count - 1;
                }
            }
            dataWindow = new TimeRange(begMin, endMax);
        }

        /// <summary>
        /// The left button starts rescaling and the right button starts panning. Both record the
        /// press X, from which later moves are measured.
        /// </summary>
        private void TimeGraph_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                scaling = true;
                scalingPt = e.X;
                Cursor = Cursors.SizeWE;
            }
            else if(e.Button == MouseButtons.Right)
            {
                translating = true;
                scalingPt = e.X;
                Cursor = Cursors.NoMoveHoriz;
            }
            Focus();
        }

        private void TimeGraph_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                scaling = false;
                Cursor = Cursors.Default;
            }
            else if (e.Button == MouseButtons.Right)
            {
                translating = false;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// A double-click shows or hides the slider panel.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ShowControls = !ShowControls;
        }

        /// <summary>
        /// The whole control is repainted on a change, because GraphArea and the baseline move with
        /// the panel.
        /// </summary>
        public bool ShowControls
        {
            get { return pnlControl.Visible; }
            set 
            { 
                if (value != ShowControls)
                {
                    pnlControl.Visible = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Dragging right by one pixel lengthens the viewport by its current time per pixel, with
        /// the end fixed. Example: width 200 and 60 s give 0.3 s per pixel, so a 20 px drag makes
        /// 66 s. A result below zero is ignored.
        /// </summary>
        private void TimeGraph_MouseMove(object sender, MouseEventArgs e)
        {
            if (scaling)
            {
                int delta = e.X - scalingPt;
                var begin = viewportWindow.Start;
                TimeSpan newDomain = viewportWindow.Duration + new TimeSpan((long)(delta * ((double)domainTicks / (double)ClientSize.Width)));
                if (newDomain < TimeSpan.Zero)
                    return;
                domainTicks = newDomain.Ticks;
                TimeRange newWindow = new TimeRange(viewportWindow.End.Subtract(newDomain), viewportWindow.End);
                TimeRange[] missingRanges = TimeRange.FindDelta(newWindow, dataWindow);
                viewportWindow = newWindow;
                UpdateTimeSlider();
                scalingDelta += delta;
                // Data is fetched or clipped only after 40 px of accumulated drag, so small moves
                // only repaint. Shrinking while live clips the past; otherwise the ranges missing
                // from this step's window are polled.
                if (Math.Abs(scalingDelta) >= SCALING_DATA_THRESHOLD)
                {
                    lock (data)
                    {
                        if (scalingDelta < 0 && Live)
                        {
                            Clip(ClipDirection.Past);
                        }
                        else if (dataProvider != null)
                        {
                            PollData(missingRanges);
                        }
                        FindViewportIndices();
                    }
                    scalingDelta = 0;
                }
                Invalidate(GraphArea);
                Update();
                scalingPt = e.X;
            }
            else if (translating)
            {
                // Dragging left moves the view later and dragging right moves it into the past.
                int delta = scalingPt - e.X;
                Translate(delta);
                Update();
                scalingPt = e.X;
            }
            else
            {
                // When paused, or when the timer interval is over 2 s and Ctrl is held, the whole
                // control is repainted on each move so the Ctrl hover label follows the mouse.
                if(!timer.Enabled || timer.Interval > 2000 && ((Control.ModifierKeys & Keys.Control) == Keys.Control))
                {
                    Size cursor = Cursor.Current.Size;
                    var region = new Rectangle(e.X - cursor.Width, e.Y - cursor.Height, 2*cursor.Width, 2*cursor.Width);
                    Invalidate();
                    Update();
                }
            }
        }

        /// <summary>
        /// Converts pixels to time at the current scale. Example: 60 s over 200 px makes 20 px
        /// equal to 6 s.
        /// </summary>
        public void Translate(int pixels)
        {
            long delta = (long)Math.Round(domainTicks / (double)ClientSize.Width * pixels);
            Translate(new TimeSpan(delta));
        }

        /// <summary>
        /// Moves the viewport while keeping its duration. A forward move whose end would pass now
        /// minus two seconds snaps the end to now and makes the view live, and while dragging it
        /// shows the pan cursor. Any backward move, even a small one, leaves live mode, and through
        /// the Live setter that stops the timer. Data is polled or reloaded, and the past is
        /// clipped after a snap.
        /// </summary>
        public void Translate(TimeSpan delta)
        {
            var now = DateTimeOffset.UtcNow;
            var threshold = now.Subtract(SNAP_THRESHOLD);
            DateTimeOffset newEnd = viewportWindow.End.Add(delta);

            bool snap = newEnd > threshold && delta > TimeSpan.Zero;
            if (snap)
            {
                newEnd = now;
                if (GraphArea.Contains(PointToClient(Control.MousePosition)) && translating)
                {
                    Cursor = Cursors.PanWest;
                }
            }
            var newStart = newEnd.Subtract(viewportWindow.Duration);
            TimeRange newWindow = new TimeRange(newStart, newEnd);
            bool overlaps = newWindow.Overlaps(dataWindow);
            TimeRange[] missingRanges = TimeRange.FindDelta(newWindow, dataWindow);
            viewportWindow = newWindow;
            if (dataProvider != null)
            {
                if (overlaps)
                {
                    PollData(missingRanges);
                }
                else
                {
                    RefreshData();
                }
            }
            if (snap)
            {
                lock (data) Clip(ClipDirection.Past);
            }
            FindViewportIndices();
            UpdateTimeSlider();
            Invalidate(GraphArea);
            // Live is assigned only when it actually changes, because its setter starts or stops
            // the timer through AutoIncrement.
            if (snap != Live)
            {
                Live = snap;
            }
        }

        /// <summary>
        /// The slider handler is detached while Selection is set, so any TimeRangeChanged that the
        /// assignment raises does not call back into ViewportWindow. It then raises
        /// ViewportChanged, swallowing handler exceptions.
        /// </summary>
        private void UpdateTimeSlider()
        {
            timeSlider.TimeRangeChanged -= timeSlider_TimeRangeChanged;
            timeSlider.Selection = viewportWindow;
            if (ViewportChanged != null)
            {
                try
                {
                    ViewportChanged(viewportWindow);
                }
                catch (Exception)
                {
                }
            }
            timeSlider.TimeRangeChanged += timeSlider_TimeRangeChanged;
        }

        /// <summary>
        /// Applies a selection made on the slider. The flag makes the setter skip UpdateTimeSlider,
        /// and Update repaints at once.
        /// </summary>
        private void timeSlider_TimeRangeChanged(TimeRange arg)
        {
            dontUpdateSlider = true;
            ViewportWindow = arg;
            dontUpdateSlider = false;
            Update();
        }

        private void lblLive_Click(object sender, EventArgs e)
        {
            // Toggling Live starts or stops the timer.
            Live = !Live;
        }

        /// <summary>
        /// On hover the grey icon becomes the coloured one 2 below it; for example, grey play 3
        /// becomes play 1. MouseLeave reverses this.
        /// </summary>
        private void lblLive_MouseEnter(object sender, EventArgs e)
        {
            if (lblLive.ImageIndex >= ICON_IMAGE_INDEX_PAUSE)
            {
                lblLive.ImageIndex -= ICON_IMAGE_INDEX_PAUSE;
            }
        }

        private void lblLive_MouseLeave(object sender, EventArgs e)
        {
            if (lblLive.ImageIndex < ICON_IMAGE_INDEX_PAUSE)
            {
                lblLive.ImageIndex += ICON_IMAGE_INDEX_PAUSE;
            }
        }
    }
}
