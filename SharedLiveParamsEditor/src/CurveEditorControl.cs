/*
 * Lets the user edit a curve's points and X/Y bounds by keeping a curve view, a list of point
 * strings and four bound text boxes in step with the same IPointsCurve. Assigning Curve hands it
 * to the view, then rebuilds the list and the text boxes from it. After that, each edit is written
 * straight into the curve, the view is repainted and CurveModified is raised; an edit can be a
 * point added through the dialog, a removal, a point the view reports as moved, or a typed bound.
 * Selection is mirrored both ways between the list and the view by index, so list position i
 * stands for curve point i.
 */
using System;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Shared.Utils;

namespace Shared.LiveParamsEditor
{
    /// <summary>
    /// Only the sender is passed, so handlers read the curve themselves.
    /// </summary>
    public delegate void OnCurveEvent(object sender);

    /// <summary>
    /// Control used in the live editor form to modify a IPointsCurve.
    /// </summary>
    public partial class CurveEditorControl : UserControl
    {
        private IPointsCurve curve;

        /// <summary>
        /// Curve being modified
        /// </summary>
        public IPointsCurve Curve
        {
            get { return curve; }
            set
            {
                // The field is set before the fills below because both of them read the field, not
                // the argument.
                curve = value;
                curveViewControl1.Curve = value;
                // With a null curve every input stays disabled, and the text-box handlers below
                // write nothing back.
                EnableControls(value != null);

                FillPointsList();
                // With a non-null curve, setting the text boxes raises their TextChanged handlers
                // wherever the text differs. Those handlers write the parsed bounds back into the
                // curve, so this assignment can raise CurveModified up to four times.
                FillMinAndMaxTextboxes();
            }
        }

        public event OnCurveEvent CurveModified;

        public CurveEditorControl()
        {
            InitializeComponent();

            // Replaces the LinearCurve the designer gave the view, and leaves every input disabled
            // until a curve is assigned.
            Curve = null;
        }

        private void EnableControls(bool enable)
        {
            // Remove is disabled whatever enable is; only a valid list selection turns it back on.
            buttonRemovePoint.Enabled = false;

            buttonAddPoint.Enabled = enable;
            listBoxPoints.Enabled = enable;
            textBoxMinX.Enabled = enable;
            textBoxMaxX.Enabled = enable;
            textBoxMinY.Enabled = enable;
            textBoxMaxY.Enabled = enable;
        }

        private void FillPointsList()
        {
            // When a point was selected, clearing the selection first sends -1 to the view through
            // SelectedIndexChanged, so the view does not keep pointing at a point that is about to
            // be relisted.
            listBoxPoints.SelectedIndex = -1;
            listBoxPoints.Items.Clear();
            if (curve != null)
            {
                for (int i = 0; i < curve.NumPoints; i++)
                {
                    // Entries are the points' Vector2 text in curve order, so an item's index
                    // matches its curve index.
                    string s = curve.GetPoint(i).ToString();
                    listBoxPoints.Items.Add(s);
                }
            } 

        }

        private void FillMinAndMaxTextboxes()
        {
            if (curve == null)
            {
                textBoxMinX.Text = "0";
                textBoxMaxX.Text = "1";
                textBoxMinY.Text = "0";
                textBoxMaxY.Text = "1";
                return;
            }
            textBoxMinX.Text = curve.MinX.ToString();
            textBoxMaxX.Text = curve.MaxX.ToString();
            textBoxMinY.Text = curve.MinY.ToString();
            textBoxMaxY.Text = curve.MaxY.ToString();
        }

        private void buttonAddPoint_Click(object sender, EventArgs e)
        {
            AddPointForm form = new AddPointForm();
            
            // Nothing changes when the dialog is cancelled; the dialog is disposed in both cases.
            if (form.ShowDialog() == DialogResult.OK)
            {
                Vector2 point = new Vector2(form.XValue, form.YValue);
                
                curve.AddPoint(point);
                // The whole list is rebuilt rather than appended to, so it follows whatever
                // position the curve gives the new point.
                FillPointsList();
                curveViewControl1.Invalidate();

                if (CurveModified != null)
                    CurveModified(this);
            }
            form.Dispose();
        }

        private void buttonRemovePoint_Click(object sender, EventArgs e)
        {
            int indx = listBoxPoints.SelectedIndex;

            if (indx >= 0 && indx < curve.NumPoints)
            {
                curve.RemovePoint(indx);
                // Both selections are reset before rebuilding because the points after indx shift
                // down by one; for example, removing point 1 of 3 would otherwise leave index 1
                // naming the old third point.
                curveViewControl1.SelectedPointIndex = -1;
                listBoxPoints.SelectedIndex = -1;
                FillPointsList();
                curveViewControl1.Invalidate();

                if (CurveModified != null)
                    CurveModified(this);
            }
        }

        private void listBoxPoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxPoints.SelectedIndex >= 0 && listBoxPoints.SelectedIndex < curve.NumPoints)
                buttonRemovePoint.Enabled = true;
            else
                buttonRemovePoint.Enabled = false;

            // A -1 (no selection) clears the view's selection too.
            curveViewControl1.SelectedPointIndex = listBoxPoints.SelectedIndex;            
        }


        private void curveViewControl1_PointSelected(object sender)
        {
            // This raises SelectedIndexChanged, which writes the same index back to the view and
            // updates the Remove button.
            listBoxPoints.SelectedIndex = curveViewControl1.SelectedPointIndex;
        }

        private void curveViewControl1_PointModified(object sender)
        {
            int indx = curveViewControl1.SelectedPointIndex;
            // Only the moved point's list entry is rewritten; an index outside either the list or
            // the curve is ignored and raises no event.
            if (indx >= 0 && indx < listBoxPoints.Items.Count && indx < curve.NumPoints)
            {
                string s = curve.GetPoint(indx).ToString();
                listBoxPoints.Items[indx] = s;

                if (CurveModified != null)
                    CurveModified(this);
            }
        }

        private void textBoxMinX_TextChanged(object sender, EventArgs e)
        {
            if (curve == null)
                return;

            float result;
            string s = textBoxMinX.Text;
            // Text that does not parse in the current culture, such as an empty box or a lone
            // minus sign while typing, sets the bound to 0. Every keystroke writes straight into
            // the curve, and the other three bound handlers do the same.
            if (!float.TryParse(s, out result))
                result = 0;

            curve.MinX = result;          
            curveViewControl1.Invalidate();

            if (CurveModified != null)
                CurveModified(this);
        }

        private void textBoxMaxX_TextChanged(object sender, EventArgs e)
        {
            if (curve == null)
                return;

            float result;
            string s = textBoxMaxX.Text;
            if (!float.TryParse(s, out result))
                result = 0;

            // MinX and MaxX are written independently, so nothing here keeps MinX below MaxX.
            curve.MaxX = result;            
            curveViewControl1.Invalidate();

            if (CurveModified != null)
                CurveModified(this);
        }

        private void textBoxMinY_TextChanged(object sender, EventArgs e)
        {
            if (curve == null)
                return;

            float result;
            string s = textBoxMinY.Text;
            if (!float.TryParse(s, out result))
                result = 0;

            curve.MinY = result;
            curveViewControl1.Invalidate();

            if (CurveModified != null)
                CurveModified(this);
        }

        private void textBoxMaxY_TextChanged(object sender, EventArgs e)
        {
            if (curve == null)
                return;

            float result;
            string s = textBoxMaxY.Text;
            if (!float.TryParse(s, out result))
                result = 0;

            // The same holds for Y: nothing here keeps MinY below MaxY.
            curve.MaxY = result;
            curveViewControl1.Invalidate();

            if (CurveModified != null)
                CurveModified(this);
        }
    }
}
