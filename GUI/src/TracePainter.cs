/*
 * Draws one trace as connected segments between its vertices on neighbouring axes, colored by the
 * given scheme at the given alpha.
 */
using System.Drawing;
using Representation;
using Logic;

namespace GUI {
    public class TracePainter {
        private Document doc;
        private ColoringScheme scheme;
    
        public TracePainter(Document doc, ColoringScheme scheme) {
            this.doc = doc;
            this.scheme = scheme;
        }
        
        public void Paint(Trace trace, int opacity, Graphics g) {
            // With n axes there are n-1 segments, so a single axis draws nothing.
            for(int i = 0; i < doc.Axes.Length - 1; i++) {
                g.DrawLine(
                    scheme.ColorOf(trace, opacity)
                ,   Vertex(trace, i)
                ,   Vertex(trace, i + 1));
            }
        }
        
        private Point Vertex(Trace trace, int i) {
            return doc.Vertex(trace, i);
        }
    }
}
