/*
 * A Windows Forms control that draws a loaded Document as parallel coordinates, where each trace
 * is a polyline across the axes painted translucently, and selected traces are painted again
 * opaquely in a highlight color. A press in the title strip starts an axis drag, or edits the axis
 * on a double click. A press below it starts a trace selection; both gestures are run by dragger
 * objects that call back into Clicked, Dragged, AxisDragged and the feedback methods. The
 * document, selection, coloring schemes and pointed-at axis are shared state, and most public
 * methods dereference the document without a check, so SetDocument must come first. Changes are
 * announced through three events so other views can refresh text from SelectionDescription and
 * PointedAtAxis.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Representation;
using Logic;

namespace GUI {
    public class ParallelCoordinates: Control {
        Document doc = null;
        /// <summary>
        /// Base coloring for every trace, rebuilt in black for each new document and replaced when
        /// EditColoringScheme is confirmed.
        /// </summary>
        BlendColoringScheme scheme = null;
        Selection selection = new Selection();
        /// <summary>
        /// Passed by reference to the scheme dialog, so it may change there; MakeHilite turns it
        /// into the hilite scheme.
        /// </summary>
        Color hiliteColor = Color.Red;
        ColoringScheme hilite = null;
        /// <summary>
        /// -1 means the pointer is over no axis, and then PointedAtAxis and SelectionOnAxis return
        /// empty text.
        /// </summary>
        int pointedAtAxis = -1;
        /// <summary>
        /// Alpha, from 0 to 255, for unselected traces, moved in steps of 5 by Darken and Lighten.
        /// </summary>
        int opacity = 20;
        
        /// <summary>
        /// Pixels reserved at the top for axis titles; a press above this line works on axes, and
        /// one below it works on traces.
        /// </summary>
        internal const int titleHeight = 30;
        private Container components = null;
        
        public ParallelCoordinates() {
            InitializeComponent();
            BeDoubleBuffered();
        }
        
        protected override void Dispose(bool disposing) {
            try {
                if( disposing ) {
                    if(components != null) 
                        components.Dispose();
                }
            } finally {
                base.Dispose(disposing);
            }
        }
        
        public string DocumentName {
            get {
                return doc == null ? "" : doc.Name;
            }
        }
        
        public int RecordCount {
            get {
                return doc == null ? 0 : doc.RecordCount;
            }
        }
        
        /// <summary>
        /// Raises the alpha by 5, for example from 20 to 25; the Opacity setter clamps the result.
        /// </summary>
        public void Darken() {
            ChangeOpacity(5);
        }
        
        public void Lighten() {
            ChangeOpacity(-5);
        }
        
        /// <summary>
        /// The schemes and the highlight need the new document, so they are built before fitting.
        /// Listeners are told only once the layout is fitted. The selection and the pointed-at axis
        /// held indices into the old document, so they start empty.
        /// </summary>
        public void SetDocument(string path) {
            doc = new Document(path);
            selection.Clear();
            pointedAtAxis = -1;
            scheme = BlendColoringScheme.Simple(Color.Black, doc);
            MakeHilite();
            FitDocumentToMe();
            DocumentChanged();
        }
        
        public void Clicked(Point p) {
            if(doc == null)
                return;
            int i = doc.TraceAt(p);
            // The selection mode comes from the modifier keys held at the moment of release.
            Select(i, Selection.FromModifiers(Shift, Control));
        }
        
        public void Dragged(Point a, Point b) {
            // FromPoints normalises the corners, so a drag in any direction yields the same
            // rectangle.
            Rectangle rectangle = FromPoints(a, b);
            int[] traces = doc.TracesIn(rectangle);
            Select(traces, Selection.FromModifiers(Shift, Control));
        }
        
        public void ShowAnts(Point a, Point b) {
            Rectangle r = RectangleToScreen(FromPoints(a, b));
            // A reversible frame drawn twice in the same place erases itself, and the dragger
            // relies on this to remove old feedback.
            ControlPaint.DrawReversibleFrame(r, BackColor, FrameStyle.Dashed);
        }
        
        public void Select(int i, Selection.Mode mode) {
            selection.Select(i, mode);
            SelectionChanged();
            Refresh();
        }
        
        public string SelectionDescription() {
            switch(selection.Count) {
            case 0:
                return "";
            case 1:
                return FirstTrace().Name + " " + SelectionOnAxis(); 
            default:
                // For example, 3 of 200 traces gives "3 (1%) selected" followed by the value range
                // on the pointed-at axis.
                return selection.Count.ToString() + " (" + PercentSelectedString() + ") "
                    + "selected " + SelectionOnAxis();
            }
        }
        
        public string PointedAtAxis() {
            if(pointedAtAxis < 0)
            	return "";
            Axis axis = doc.Axes[pointedAtAxis];
            return axis.Name + " (" + axis.Low + " : " + axis.High + ")";
        }	
        
        public void Print(System.Drawing.Printing.PrintPageEventArgs e) {
            // Fits the layout to the print margins at the control's aspect ratio, paints without
            // highlights, then refits to the control so the screen layout comes back.
            doc.FitTo(AspectRatioPreservingTransform(DisplayRectangle, e.MarginBounds));
            Paint_(e.Graphics, true);
            FitDocumentToMe();
        }
        
        public void Find(string s) {
            selection.Clear();
            // A case-insensitive substring match that replaces the current selection; an empty
            // string matches every trace, because IndexOf of an empty string is 0.
            for(int i = 0; i < doc.Traces.Length; i++) {
                Trace trace = doc.Traces[i];
                if(trace.Name.ToUpper().IndexOf(s.ToUpper()) >= 0)
                    selection.Select(i, Selection.Mode.Extend);
            }
            SelectionChanged();
            Refresh();
        }

        public void EditColoringScheme() {
            // Works on a copy so that a cancelled dialog leaves the scheme alone; after OK, the
            // range is reset to the chosen axis's low and high, and the highlight is rebuilt for a
            // possibly new color.
            BlendColoringScheme scheme_ = new BlendColoringScheme(scheme);
            if(AskColoringScheme.Ask(ref scheme_, ref hiliteColor, doc)) {
                scheme = scheme_;
                scheme.Min = Min(scheme.Axis);
                scheme.Max = Max(scheme.Axis);
                MakeHilite();
            }
            Refresh();
        }
        
        public void AxisDragged(int start, int end) {
            // Start and end are x positions: the axis under start moves to the slot after the axis
            // at end.
            int from = doc.AxisAt(start);
            int to = doc.AxisAfter(end);
            doc.MoveAxis(from, to);
            Refresh();
        }
        
        public void ShowDragAxis(int h) {
            // The line spans the vertical range of the first axis, so at least one axis must
            // exist.
            LinearIntegerRange range = doc.Axes[0].Range;
            Point p1 = PointToScreen(new Point(h, range.Low));
            Point p2 = PointToScreen(new Point(h, range.High));
            ControlPaint.DrawReversibleLine(p1, p2, Color.SteelBlue);
        }
    
        protected override void OnPaint(PaintEventArgs pe) {
            if(doc == null)
                return;
            Paint_(pe.Graphics, false);
        }
        
        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            if(doc == null)
                return;
            // Refits the layout so traces follow the new size.
            FitDocumentToMe();
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            // Each dragger is built from the press event and kept by no field here.
            if(InTitle(e.Y) && e.Clicks == 2)
                EditAxis(e.X);
            else if(InTitle(e.Y))
                new AxisDragger(this, e);
            else
                new TraceSelector(this, e);
        }

        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            SetAppropriateCursor(e.Y);
            if(doc == null)
                return;
            int i = doc.PointedAtAxis(new Point(e.X, e.Y));
            // The event fires only when the pointer moves onto a different axis, or off all axes,
            // not on every move.
            if(i != pointedAtAxis) {
                pointedAtAxis = i;
                AxisChanged();
            }
        }
        
        private int Opacity {
            set {
                // Clamps to 0..255: for example, 253+5 gives 255 and 3-5 gives 0.
                opacity = Math.Min(255, Math.Max(0, value));
            }
            get {
                return opacity;
            }
        }
        
        private Rectangle DocumentRect {
            get {
                // Leaves the title strip at the top and a 5-pixel margin at the bottom.
                return new Rectangle(0, titleHeight, Width, Height - titleHeight - 5);
            }
        }

        private bool Shift {
            get {
                return Modifier(Keys.Shift);
            }
        }
        
        private bool Control {
            get {
                return Modifier(Keys.Control);
            }
        }
        
        private void ChangeOpacity(int amount) {
            Opacity += amount;
            Refresh();
        }
        
        private void MakeHilite() {
            hilite = BlendColoringScheme.Simple(hiliteColor, doc);
        }
        
        private bool Modifier(Keys modifier) {
            // Reads the global modifier state at call time, not from a mouse event.
            return (System.Windows.Forms.Control.ModifierKeys & modifier) != 0;
        }

        private int PercentSelected() {
            // Integer division truncates: 1 of 300 gives 0, which PercentSelectedString shows as
            // "< 1%".
            return 100 * selection.Count / doc.Traces.Length;
        }
        
        private bool InTitle(int v) {
            return v < titleHeight;
        }
        
        private void SetAppropriateCursor(int v) {
            this.Cursor = InTitle(v) ? Cursors.Arrow : Cursors.Cross;
        }

        private static double AspectRatio(Rectangle r) {
            return (double)r.Width / r.Height;            
        }
        
        private void EditAxis(int h) {
            int i = doc.AxisAt(h);
            Column c = doc.Axes[i].Column;
            double[] values = doc.TraceValues(i);
            // The lowest and highest values on this axis are passed to the dialog as bounds; this
            // needs at least one value.
            double smallest = values[0];
            double largest = values[0];
            foreach(double d in values) {
                if(d < smallest)
                    smallest = d;
                if(d > largest)
                    largest = d;
            }
            if(AskAxis.Ask(ref c, smallest, largest))
                doc.Axes[i].Column = c;
            Refresh();
        }
        
        private static Rectangle AspectRatioPreservingTransform(Rectangle source, Rectangle dest) {
            double a1 = AspectRatio(source);
            double a2 = AspectRatio(dest);
            // For example, a 400x200 source (ratio 2) into a 600x600 destination (ratio 1) gives
            // 600x300 at the destination's top-left.
            return a2 < a1 
              ? new Rectangle(dest.Left, dest.Top, dest.Width, Convert.ToInt32(dest.Width / a1))
              : new Rectangle(dest.Left, dest.Top, Convert.ToInt32(dest.Height * a1), dest.Height);
        }

        private static Rectangle FromPoints(Point a, Point b) {
            int left = Math.Min(a.X, b.X);
            int right = Math.Max(a.X, b.X);
            int top = Math.Min(a.Y, b.Y);
            int bottom = Math.Max(a.Y, b.Y);
            return Rectangle.FromLTRB(left, top, right, bottom);
        }
        
        private void BeDoubleBuffered() {
            // These three styles together make all painting go through OnPaint into an off-screen
            // buffer, which avoids flicker.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);            
        }
        
        private void FitDocumentToMe() {
            // The layout must be refitted whenever the available rectangle changes, since vertices
            // come from it.
            doc.FitTo(DocumentRect);
            Refresh();
        }

        private void PaintAxes(Graphics g) {
            AxisPainter axisPainter = new AxisPainter();
            foreach(Axis axis in doc.Axes)
                axisPainter.Paint(axis, g, doc.AxisGap(DocumentRect));
        }
        
        private void PaintTraces(Graphics g) {
            TracePainter tracePainter = new TracePainter(doc, scheme);
            foreach(Trace trace in doc.Traces)
                tracePainter.Paint(trace, opacity, g);
        }
        
        private void HiliteTraces(Graphics g) {
            TracePainter tracePainter = new TracePainter(doc, hilite);
            Trace[] traces = doc.Traces;
            foreach(int i in selection.Items)
                tracePainter.Paint(traces[i], 255, g);
        }

        private void Select(int[] traces, Selection.Mode mode) {
            selection.Select(traces, mode);
            SelectionChanged();
            Refresh();
        }
        
        private String PercentSelectedString() {
            int percent = PercentSelected();
            return percent < 1 ? "< 1%" : percent.ToString() + "%";
        }

        private double TraceValue(Trace trace, int index) {
            return doc.TraceValue(trace, index);
        }
        
        private string SelectionOnAxis() {
            if(pointedAtAxis < 0)
                return "";            
            switch(selection.Count) {
            case 0:
                return "";
            case 1:
                return "(" + TraceValue(FirstTrace(), pointedAtAxis).ToString() + ")";
            default:
                return "(" + RangeOfSelectedValues() + ")";
            }
        }

        private string RangeOfSelectedValues() {
            // Both bounds start from the first selected trace; the loop then scans every selected
            // trace, the first one included.
            double smallest = TraceValue(FirstTrace(), pointedAtAxis);
            double largest = TraceValue(FirstTrace(), pointedAtAxis);
            foreach(int i in selection.Items) {
                Trace trace = doc.Traces[i];                
                double value = TraceValue(trace, pointedAtAxis);
                if(value < smallest)
                    smallest = value;
                if(value > largest)
                    largest = value;
            }
            // A single number is shown when every selected value is equal.
            return smallest == largest
                ? smallest.ToString()
                : smallest.ToString() + " : " + largest.ToString();
        }
        
        private Trace FirstTrace() {
            return doc.Traces[selection.Items[0]];
        }
        
        private void Paint_(Graphics g, bool printing) {
            // Traces are painted before the axes so the axes stay visible; highlights come last
            // and are left out when printing.
            PaintTraces(g);
            PaintAxes(g);
            if(!printing)
                HiliteTraces(g);
        }
        
        /// <summary>
        /// 0 when no document is loaded. The argument is a column's Index, wherever its axis now
        /// stands.
        /// </summary>
        private double Min(int axis) {
            return doc == null ? 0 : Array.Find(doc.Axes, a => a.Index == axis).Low;
        }

        /// <summary>
        /// Mirrors Min, returning the High of the axis whose Index equals the argument.
        /// </summary>
        private double Max(int axis) {
            return doc == null ? 0 : Array.Find(doc.Axes, a => a.Index == axis).High;
        }
        
        #region Events
        
        // ParallelCoordinates.DocumentChanged
        
        public event EventHandler DocumentChangedEvent;
        
        private void DocumentChanged() { 
            Raise(DocumentChangedEvent);
        }
        
        // ParallelCoordinates.SelectionChanged
        
        public event EventHandler SelectionChangedEvent;
        
        private void SelectionChanged() { 
            Raise(SelectionChangedEvent);
        }

        // ParallelCoordinates.AxisChanged
        
        public event EventHandler AxisChangedEvent;
        
        private void AxisChanged() {
            Raise(AxisChangedEvent);
        }

        private void Raise(EventHandler eh) {
            // Listeners receive this control as sender and null event args.
            if(eh == null)
                return;
            eh(this, null);
        }
        
        #endregion
        
        #region Windows Form Designer generated code
        
        private void InitializeComponent() {
            this.Cursor = Cursors.Cross;
        }
        #endregion
    }
}
