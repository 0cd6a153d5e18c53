/*
 * Lets the user pick a registered curve by name and edit it in the embedded curve editor; the
 * owning form fills the list box and sets Manager. After each edit, the selected name is looked up
 * again in Manager.RegisteredCurves and that entry's changed callback, if any, receives the curve.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Shared.LiveParamsEditor
{
    public partial class CurveEditView : UserControl
    {
        public CurveEditView()
        {
            InitializeComponent();
        }

        public CurveEditorControl CurveEditorControl1 { get { return curveEditorControl1; } }
        public ListBox ListBoxCurves { get { return listBoxCurves; } }

        public LiveEditorInGameManager Manager { get; internal set; }

        public void ResetCurveView()
        {
            // The list selection is left as it is; only the editor is emptied.
            curveEditorControl1.Curve = null;
        }


        private void listBoxCurves_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxCurves.SelectedIndex < 0)
            {
                curveEditorControl1.Curve = null;
                return;
            }

            string selectedName = listBoxCurves.SelectedItem as string;
            // The list box holds names only, so the entry is found again by name; SingleOrDefault
            // throws if two registered curves share that name.
            var sel = Manager.RegisteredCurves.SingleOrDefault(obj => obj.name == selectedName);

            curveEditorControl1.Curve = sel.curve;
        }

        private void curveEditorControl1_CurveModified(object sender)
        {
            if (listBoxCurves.SelectedIndex >= 0)
            {
                string selectedName = listBoxCurves.SelectedItem as string;
                var sel = Manager.RegisteredCurves.SingleOrDefault(obj => obj.name == selectedName);
                if (sel.changedCallback != null)
                    sel.changedCallback(sel.curve);
            }
            else
            {
                // An edit with nothing selected in the list empties the editor instead of
                // reporting to any callback.
                curveEditorControl1.Curve = null;
            }
        }

    }
}
