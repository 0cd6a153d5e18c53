/*
 * Draws an IPointsCurve inside a PictureBox and lets the user select and drag its control points
 * with the left mouse button. Painting, hit testing and dragging all map between curve space and a
 * plot rectangle inset by a tenth of the client size on each side, with MinX..MaxX running left to
 * right and MinY..MaxY bottom to top. A press near the already selected point starts a drag,
 * during which mouse moves rewrite that point through ModifyPoint and raise PointModified. A
 * release that ends no drag reselects whichever point is under the cursor and raises PointSelected
 * if the selection changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Shared.LiveParamsEditor
{
    public class CurveViewControl : PictureBox
    {
        private Shared.Utils.IPointsCurve curve;
        /// <summary>
        /// A new curve drops the selection, because an index into the old curve's points has no
        /// meaning for the new one, and repaints.
        /// </summary>
        public Shared.Utils.IPointsCurve Curve { get { return curve; } set { curve = value; selectedPointIndex = -1; this.Invalidate(); } }


        /// <summary>
        /// -1 means no point is selected; DrawCurvePoints paints the point at this index green and
        /// OnMouseDown only starts a drag from this point.
        /// </summary>
        private int selectedPointIndex = -1;
        /// <summary>
        /// Setting this repaints but neither raises PointSelected nor checks the index against
        /// NumPoints.
        /// </summary>
        public int SelectedPointIndex { get { return selectedPointIndex; } set { selectedPointIndex = value; this.Invalidate(); } }

        /// <summary>
        /// True from a left press that lands on the selected point until the next left release;
        /// while set, OnMouseMove moves that point.
        /// </summary>
        private bool draggingPoint = false;

        public CurveViewControl()
        {

            Curve = null;
        }

        public event OnCurveEvent PointSelected;
        public event OnCurveEvent PointModified;

        /// <summary>
        /// Builds the same inset plot rectangle as OnPaint, so the mouse handlers hit-test against
        /// where points are actually drawn. A 300x200 client area gives X 30, Y 20, width 240,
        /// height 160.
        /// </summary>
        public System.Drawing.Point ConvertCurvePointToScreen(Microsoft.Xna.Framework.Vector2 pt)
        {
            Rectangle r = this.ClientRectangle;
            r.X += r.Width / 10;
            r.Y += r.Height / 10;
            r.Width -= r.Width / 5;
            r.Height -= r.Height / 5;
            return ConvertCurvePointToScreen(pt, r);
        }

        /// <summary>
        /// Normalises pt to 0..1 along each axis and scales that across gridRect; the Y term runs
        /// from Bottom toward Top so larger values appear higher. With an X range of 0..1 and
        /// gridRect Left 30, Right 270, pt.X 0.5 gives 30 + 0.5 * 240 = 150.
        /// </summary>
        private Point ConvertCurvePointToScreen(Microsoft.Xna.Framework.Vector2 pt, Rectangle gridRect)
        {
            int rightScreen = gridRect.Right;
            int leftScreen = gridRect.Left;
            int topScreen = gridRect.Top;
            int bottomScreen = gridRect.Bottom;

            float leftVal = curve.MinX;
            float rightVal = curve.MaxX;
            float bottomVal = curve.MinY;
            float topVal = curve.MaxY;

            float ux = (pt.X - leftVal)/(rightVal - leftVal);
            float uy = (pt.Y - bottomVal)/(topVal - bottomVal);

            int x = leftScreen + (int)(ux * (rightScreen - leftScreen));
            int y = bottomScreen + (int)(uy * (topScreen - bottomScreen));

            return new Point(x, y);
        }

        /// <summary>
        /// Inverse of ConvertCurvePointToScreen over the same inset rectangle; a cursor outside the
        /// plot yields values outside MinX..MaxX or MinY..MaxY, which are returned unchanged. With
        /// Top 20, Bottom 180 and a Y range of 0..1, screen y 100 gives uy = (100 - 180) / (20 -
        /// 180) = 0.5.
        /// </summary>
        private Microsoft.Xna.Framework.Vector2 ConvertScreenToCurvePoint(Point pt)
        {
            Rectangle r = this.ClientRectangle;
            r.X += r.Width / 10;
            r.Y += r.Height / 10;
            r.Width -= r.Width / 5;
            r.Height -= r.Height / 5;

            int rightScreen = r.Right;
            int leftScreen = r.Left;
            int topScreen = r.Top;
            int bottomScreen = r.Bottom;

            float leftVal = curve.MinX;
            float rightVal = curve.MaxX;
            float bottomVal = curve.MinY;
            float topVal = curve.MaxY;

            // The cast makes this a float division, so the ratio is not truncated to 0 or 1 as
            // integer division would.
            float ux = (float)(pt.X - leftScreen) / (rightScreen - leftScreen);
            float uy = (float)(pt.Y - bottomScreen) / (topScreen - bottomScreen);

            float x = leftVal + ux * (rightVal - leftVal);
            float y = bottomVal + uy * (topVal - bottomVal);

            return new Microsoft.Xna.Framework.Vector2(x, y);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            // With no curve, only what the base PictureBox paints is shown.
            if (curve == null)
                return;

            Rectangle r = this.ClientRectangle;
            using (SolidBrush background = new SolidBrush(Color.LightGray))
                pe.Graphics.FillRectangle(background, r);

            Rectangle graphRect = r;
            graphRect.X += graphRect.Width / 10;
            graphRect.Y += graphRect.Height / 10;
            graphRect.Width -= graphRect.Width / 5;
            graphRect.Height -= graphRect.Height / 5;

            // The grid is drawn for any curve, before the limit check below.
            DrawGrid(pe, graphRect);

            // Equal limits, as while a limit box is being retyped, leave no range to scale the
            // curve by, so only the grid is drawn.
            if (curve.MaxX == curve.MinX || curve.MaxY == curve.MinY)
                return;

            // The curve line goes down before the markers so the point squares stay on top of it.
            DrawCurve(pe, graphRect, Color.DarkRed);
            DrawCurvePoints(pe, graphRect, Color.Purple);

        }

        /// <summary>
        /// Draws the axes along the left and bottom edges of gridRect, labels the min and max
        /// values, then adds gray gridlines roughly every 50 pixels labelled with interpolated
        /// values; Y labels sit at x 5 in the left margin.
        /// </summary>
        private void DrawGrid(PaintEventArgs pe, Rectangle gridRect)
        {

            Pen pen = new Pen(Color.Black);

            // draw "x" and "y" axis
            pe.Graphics.DrawLine(pen, new Point(gridRect.Left, gridRect.Bottom + 2), new Point(gridRect.Left, gridRect.Top));
            pe.Graphics.DrawLine(pen, new Point(gridRect.Left - 2, gridRect.Bottom), new Point(gridRect.Right, gridRect.Bottom));

            // draw  notches for max and min val
            pe.Graphics.DrawLine(pen, new Point(gridRect.Left - 2, gridRect.Top), new Point(gridRect.Left + 2, gridRect.Top));
            pe.Graphics.DrawLine(pen, new Point(gridRect.Right, gridRect.Bottom - 2), new Point(gridRect.Right, gridRect.Bottom + 2));

            SolidBrush darkBrush = new SolidBrush(Color.Black);
            Font font = new Font("Times New Roman", 10);

            pe.Graphics.DrawString(curve.MaxY.ToString(), font, darkBrush, new PointF(5, gridRect.Top - 6));
            pe.Graphics.DrawString(curve.MinY.ToString(), font, darkBrush, new PointF(5, gridRect.Bottom - 6));

            pe.Graphics.DrawString(curve.MinX.ToString(), font, darkBrush, new PointF(gridRect.Left - 15, gridRect.Bottom + 3));
            pe.Graphics.DrawString(curve.MaxX.ToString(), font, darkBrush, new PointF(gridRect.Right - 15, gridRect.Bottom + 3));


            // draw the gridlines and values on the axes
            Pen gridPen = new Pen(Color.Gray);

            int w = gridRect.Width;
            // Width 240 gives xLines 4, wSep 60 and a step of a quarter of the range; the loop
            // runs xLines - 1 = 3 times, drawing interior lines at Left + 60, 120 and 180, since
            // the right edge already carries the MaxX notch. Widths under 100 give xLines of 0 or
            // 1, so no gridlines are drawn.
            int xLines = w / 50;
            int wSep = 0;
            float xVal = curve.MaxX - curve.MinX;
            float diffxVal = 0;
            if (xLines > 1)
            {
                wSep = w / xLines;
                diffxVal = xVal / xLines;
            }

            float currXVal = curve.MinX;
            int currXLine = gridRect.Left;
            for (int i = 0; i < xLines - 1; i++)
            {
                currXVal += diffxVal;
                currXLine += wSep;

                pe.Graphics.DrawLine(gridPen, new Point(currXLine, gridRect.Bottom), new Point(currXLine, gridRect.Top));

                // The "0.##" format shows at most two decimal places.
                string s = string.Format("{0:0.##}", currXVal);
                pe.Graphics.DrawString(s, font, darkBrush, new PointF(currXLine - 15, gridRect.Bottom + 3));
            }


            int h = gridRect.Height;
            // Mirrors the X gridlines, but steps upward from Bottom because screen Y grows
            // downward.
            int yLines = h / 50;
            int hSep = 0;
            float yVal = curve.MaxY - curve.MinY;
            float diffyVal = 0;
            if (yLines > 1)
            {
                hSep = h / yLines;
                diffyVal = yVal / yLines;
            }

            float currYVal = curve.MinY;
            int currYLine = gridRect.Bottom;
            for (int i = 0; i < yLines - 1; i++)
            {
                currYVal += diffyVal;
                currYLine -= hSep;

                pe.Graphics.DrawLine(gridPen, new Point(gridRect.Left, currYLine), new Point(gridRect.Right, currYLine));

                string s = string.Format("{0:0.##}", currYVal);
                pe.Graphics.DrawString(s, font, darkBrush, new PointF(5, currYLine - 6));
            }

            pen.Dispose();
            darkBrush.Dispose();
            font.Dispose();
            gridPen.Dispose();
        }

        /// <summary>
        /// Samples the curve once per pixel column from Left up to but excluding Right: each column
        /// is mapped back to an x value, evaluated with GetValue, scaled into the rectangle, and
        /// joined to the previous sample with a line segment. Values outside MinY..MaxY land
        /// outside the plot area.
        /// </summary>
        private void DrawCurve(PaintEventArgs pe, Rectangle gridRect, Color col)
        {
            Pen pen = new Pen(col);

            int rightScreen = gridRect.Right;
            int leftScreen = gridRect.Left;
            int topScreen = gridRect.Top;
            int bottomScreen = gridRect.Bottom;

            float leftVal = curve.MinX;
            float rightVal = curve.MaxX;
            float bottomVal = curve.MinY;
            float topVal = curve.MaxY;

            Point prevPt = new Point(-1,-1);
            for (int x = leftScreen; x < rightScreen; x++)
            {
                float ux = (float)(x - leftScreen) / (rightScreen - leftScreen);
                float val = ux * (rightVal - leftVal) + leftVal;
                float y = curve.GetValue(val);
                float uy = (y - bottomVal)/(topVal - bottomVal);
                int screeny = (int)(uy * (topScreen - bottomScreen)) + bottomScreen;


                // The first column only records a starting point, so the (-1, -1) placeholder in
                // prevPt is never drawn.
                if (x > leftScreen)
                {
                    pe.Graphics.DrawLine(pen, prevPt, new Point(x,screeny));
                }


                prevPt = new Point(x, screeny);
            }
            pen.Dispose();
        }

        /// <summary>
        /// Draws a 4x4 square centred on each control point using the same mapping as
        /// ConvertCurvePointToScreen; the point at selectedPointIndex uses the green pen and all
        /// others use col.
        /// </summary>
        private void DrawCurvePoints(PaintEventArgs pe, Rectangle gridRect, Color col)
        {
            Pen penUnselected = new Pen(col);

            Pen penSelected = new Pen(Color.Green);

            int rightScreen = gridRect.Right;
            int leftScreen = gridRect.Left;
            int topScreen = gridRect.Top;
            int bottomScreen = gridRect.Bottom;

            float leftVal = curve.MinX;
            float rightVal = curve.MaxX;
            float bottomVal = curve.MinY;
            float topVal = curve.MaxY;

            for (int i = 0; i < curve.NumPoints; i++)
            {
                Microsoft.Xna.Framework.Vector2 pt = curve.GetPoint(i);
                float uX = (pt.X - leftVal) / (rightVal - leftVal);
                float uY = (pt.Y - bottomVal) / (topVal - bottomVal);

                int screenX = leftScreen + (int)(uX * (rightScreen - leftScreen));
                int screenY = bottomScreen + (int)(uY * (topScreen - bottomScreen));


                if (i != selectedPointIndex)
                    pe.Graphics.DrawRectangle(penUnselected, screenX - 2, screenY - 2, 4, 4);
                else
                    pe.Graphics.DrawRectangle(penSelected, screenX - 2, screenY - 2, 4, 4);
                    
            }
            penUnselected.Dispose();
            penSelected.Dispose();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (e.Button == MouseButtons.Left)
            {
                // A release that ends a drag keeps the dragged point selected rather than
                // hit-testing again.
                if (!draggingPoint) //don't process if were dragging a point
                {
                    int prevPoint = selectedPointIndex;
                    selectedPointIndex = -1;

                    // Points are scanned in order and the scan stops at the first one within a
                    // Manhattan distance under 4 pixels, so the lowest index wins where points
                    // overlap; a click on empty space leaves the selection at -1, and with no
                    // curve the loop never runs.
                    for (int i = 0; curve != null && selectedPointIndex < 0 && i < curve.NumPoints; i++)
                    {
                        Point curvePtInScreen = ConvertCurvePointToScreen(curve.GetPoint(i));
                        int distx = Math.Abs(curvePtInScreen.X - e.X);
                        int disty = Math.Abs(curvePtInScreen.Y - e.Y);
                        int dist = distx + disty;
                        if (dist < 4)
                            selectedPointIndex = i;
                    }


                    // Fires only when the index actually changed, including a change to -1 caused
                    // by clicking away from every point.
                    if (prevPoint != selectedPointIndex)
                    {
                        this.Invalidate();
                        if (PointSelected != null)
                            PointSelected(this);
                    }


                }
                // Cleared after the click check, so the release that ends a drag is never also
                // treated as a selection click.
                draggingPoint = false;
            }
        }

        /// <summary>
        /// A drag starts only when a point is already selected and the press lands within the same
        /// 4-pixel Manhattan distance of it, so selecting a point and dragging it take two separate
        /// presses.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == MouseButtons.Left)
            {
                draggingPoint = false;
                if(selectedPointIndex >= 0)
                {
                    Point curvePtInScreen = ConvertCurvePointToScreen(curve.GetPoint(selectedPointIndex));
                    int distx = Math.Abs(curvePtInScreen.X - e.X);
                    int disty = Math.Abs(curvePtInScreen.Y - e.Y);
                    int dist = distx + disty;
                    draggingPoint = dist < 4;
                }

            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (draggingPoint)
            {
                Microsoft.Xna.Framework.Vector2 newPos = ConvertScreenToCurvePoint(new Point(e.X, e.Y));



                // The curve decides how the new position is stored; this control only repaints and
                // notifies afterwards.
                curve.ModifyPoint(selectedPointIndex, newPos);
                this.Invalidate();
				if(PointModified != null)
					PointModified(this);
            }
        }
    }
}
