/*
 * Turns a press on the chart into one of two gestures built on Dragger. The shared base keeps the
 * press point and the latest point, and redraws reversible feedback around each move. The two
 * subclasses choose what feedback to draw and which chart method to call at release.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GUI {
    public abstract class ParallelCoordinatesDragger: Dragger {
        protected Point clickTip;
        protected Point lastTip;
        
        protected abstract void ShowFeedback();
        protected abstract void Finish();
        
        protected ParallelCoordinates chart {
            get {
                return caller as ParallelCoordinates;
            }
        }
        
        public ParallelCoordinatesDragger(ParallelCoordinates sender, MouseEventArgs e): base(sender, e) {
        }
    
        protected static Point Tip(MouseEventArgs e) {
            return new Point(e.X, e.Y);
        }
        
        protected override void Click(MouseEventArgs e) {
            clickTip = Tip(e);
            lastTip = Tip(e);
            ShowFeedback();
        }
    
        protected override void Drag(MouseEventArgs e) {
            // The feedback is drawn at the old tip to erase it, and then drawn again at the new
            // tip.
            ShowFeedback();
            lastTip = Tip(e);
            ShowFeedback();
        }
        
        /// <summary>
        /// The final drawing at the last tip removes the last Drag's feedback, then the action runs
        /// at the release point.
        /// </summary>
        protected override void Release(MouseEventArgs e) {
            ShowFeedback();
            lastTip = Tip(e);
            Finish();
        }
    }

    public class TraceSelector: ParallelCoordinatesDragger {
        public TraceSelector(ParallelCoordinates sender, MouseEventArgs e): base(sender, e) {
        }
        
        protected override void ShowFeedback() {
            chart.ShowAnts(clickTip, lastTip);
        }
        
        private static int Distance(Point a, Point b) {
            return Math.Abs(a.X - b.X) + Math.Abs(a.Y - b.Y);
        }
        
        protected override void Finish() {
            // Manhattan distance below 4 pixels counts as a click: moving by (2,1) gives 3, so it
            // is a click.
            if(Distance(clickTip, lastTip) < 4)
                chart.Clicked(clickTip);
            else
                chart.Dragged(clickTip, lastTip);
        }
    }

    public class AxisDragger: ParallelCoordinatesDragger {
        public AxisDragger(ParallelCoordinates sender, MouseEventArgs e): base(sender, e) {
        }
        
        protected override void ShowFeedback() {
            chart.ShowDragAxis(lastTip.X);
        }
        
        protected override void Finish() {
            // Passes only the x positions, because an axis drag is horizontal.
            chart.AxisDragged(clickTip.X, lastTip.X);
        }
    }
}
