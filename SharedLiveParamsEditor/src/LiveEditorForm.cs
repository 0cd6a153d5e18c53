/*
 * Top-level editor window whose Objects and Curves tabs mirror the manager's registered objects
 * and curves as lists of names. The constructor hands the manager to both views and fills both
 * lists from it, and the Add and Remove methods keep them in step afterwards. Closing the window
 * is reported back to the manager.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Shared.LiveParamsEditor
{
    public partial class LiveEditorForm : Form
    {
        LiveEditorInGameManager manager;

        public LiveEditorForm(LiveEditorInGameManager manager)
        {
            this.manager = manager;

            InitializeComponent();

            objectEditView1.Manager = manager;
            curveEditView1.Manager = manager;

            // Lists are filled only after both views have Manager, because their selection
            // handlers read it.
            RegenerateRegisteredObjectsList();
            RegenerateRegisteredCurvesList();
        }


        public void AddRegisteredObject(string name)
        {
            objectEditView1.ListBoxRegisteredObjects.Items.Add(name);
        }

        public void RemoveRegisteredObject(string name)
        {
            // If the removed name is the selected one, the grid is cleared first so it stops
            // showing an object that is no longer registered.
            if ((string)objectEditView1.ListBoxRegisteredObjects.SelectedItem == name)
                objectEditView1.PropertyGridSelObj.SelectedObject = null;

            objectEditView1.ListBoxRegisteredObjects.Items.Remove(name);
        }

        /// <summary>
        /// Clears the grid and the selection before the items, then adds one name per registered
        /// object in the manager's order.
        /// </summary>
        private void RegenerateRegisteredObjectsList()
        {
            objectEditView1.PropertyGridSelObj.SelectedObject = null;
            objectEditView1.ListBoxRegisteredObjects.SelectedIndex = -1;
            objectEditView1.ListBoxRegisteredObjects.Items.Clear();
            foreach (var obj in manager.RegisteredObjects)
            {
                objectEditView1.ListBoxRegisteredObjects.Items.Add(obj.name);
            }
        }

        public void AddRegisteredCurve(string name)
        {
            curveEditView1.ListBoxCurves.Items.Add(name);
        }

        public void RemoveRegisteredCurve(string name)
        {
            // Same pattern as RemoveRegisteredObject: the curve editor is emptied when the
            // selected curve is removed.
            if ((string)curveEditView1.ListBoxCurves.SelectedItem == name)
                curveEditView1.ResetCurveView();

            curveEditView1.ListBoxCurves.Items.Remove(name);
        }

        private void RegenerateRegisteredCurvesList()
        {
            curveEditView1.ResetCurveView();
            curveEditView1.ListBoxCurves.SelectedIndex = -1;
            curveEditView1.ListBoxCurves.Items.Clear();
            foreach (var curve in manager.RegisteredCurves)
            {
                curveEditView1.ListBoxCurves.Items.Add(curve.name);
            }
        }

        private void LiveEditorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            manager.FormClosed();
        }
    }
}
