/*
 * Drives the live editor through its Windows Forms controls with FormDriver. Registering objects
 * and curves fills the lists, and selecting an item loads it into the property grid or curve
 * editor. Edits call the registration's change callback. Saving goes through a modal Save As
 * dialog that FormDriver answers. Closing the form clears manager.Form, and ShowForm rebuilds a
 * form from the registrations still held. The last test exercises LinearCurve on its own: sorted
 * points and linear interpolation with flat ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Shared.LiveParamsEditor;
using Shared.Utils;
using SyrovioSetupInfo;
using Xunit;

namespace Tests
{
    public class LiveEditorTests : IDisposable
    {
        /// <summary>
        /// Collects whatever the registration callbacks pass in, so the test can count edits.
        /// </summary>
        private readonly List<object> changed = new List<object>();
        private LiveEditorInGameManager manager;

        /// <summary>
        /// xUnit calls this after each test. It destroys the singleton so the next test gets a new
        /// manager and form.
        /// </summary>
        public void Dispose()
        {
            if (manager != null)
                LiveEditorInGameManager.Destroy();
        }

        [Fact]
        public void ObjectsAreListedShownEditedAndSaved()
        {
            manager = LiveEditorInGameManager.Instance;
            PlayerSetupInfo player = new PlayerSetupInfo();
            manager.RegisterObject("Player", player, o => changed.Add(o));
            manager.ShowForm();
            LiveEditorForm form = manager.Form;
            Assert.Equal("Live Editor", form.Text);
            Assert.True(form.Visible);

            ObjectEditView view = FormDriver.Find<ObjectEditView>(form, "objectEditView1");
            // Registering while the form is open adds the name to the list at once, in
            // registration order.
            manager.RegisterObject("Level", new LevelDesc(), null);
            Assert.Equal(new[] { "Player", "Level" }, view.ListBoxRegisteredObjects.Items.Cast<string>());
            // The selected object is unregistered, which empties the list's selection and the
            // grid.
            view.ListBoxRegisteredObjects.SelectedIndex = 1;
            manager.UnregisterObject("Level");
            Assert.Equal(new[] { "Player" }, view.ListBoxRegisteredObjects.Items.Cast<string>());
            Assert.Null(view.PropertyGridSelObj.SelectedObject);

            view.ListBoxRegisteredObjects.SelectedIndex = 0;
            // The grid shows the registered instance itself, not a copy, so edits land on player.
            Assert.Same(player, view.PropertyGridSelObj.SelectedObject);
            player.PlayerSpeed = 250;
            // Raises the grid's change handler directly, as a user edit would. The callback
            // receives the registered object rather than the event's values.
            FormDriver.Raise(view.PropertyGridSelObj, "OnPropertyValueChanged", new PropertyValueChangedEventArgs(null, 180f));
            Assert.Same(player, changed.Single());

            string file = Path.Combine(TestFiles.NewFolder(), "player.xml");
            // Must be armed before the click, because the Save As dialog is modal and PerformClick
            // does not return until the dialog closes.
            FormDriver.SaveAs(file);
            FormDriver.Find<Button>(view, "buttonSaveToFile").PerformClick();
            // Rethrows any failure from the dialog answer, now that the dialog has returned.
            FormDriver.Check();
            using (FileStream stream = File.OpenRead(file))
            {
                // The saved file must read back through XmlSerializer with the edited speed and
                // the nested values unchanged.
                PlayerSetupInfo loaded = (PlayerSetupInfo)new XmlSerializer(typeof(PlayerSetupInfo)).Deserialize(stream);
                Assert.Equal(250f, loaded.PlayerSpeed);
                Assert.Equal(player.KilledEventResponse.InitialForce, loaded.KilledEventResponse.InitialForce);
            }

            // Closing the window clears manager.Form, and ShowForm then builds a new form.
            form.Close();
            Assert.Null(manager.Form);
            manager.ShowForm();
            Assert.NotSame(form, manager.Form);
            // Only Player is listed, because Level was unregistered earlier.
            Assert.Single(FormDriver.Find<ObjectEditView>(manager.Form, "objectEditView1").ListBoxRegisteredObjects.Items);
        }

        [Fact]
        public void CurvesAreShownAndTheirPointsEdited()
        {
            manager = LiveEditorInGameManager.Instance;
            // Arguments give an X range of 0..10 and a Y range of 0..10, as the MinX and MaxX
            // asserts below confirm.
            LinearCurve curve = new LinearCurve(0, 10, 0, 10);
            curve.AddPoint(new Vector2(8, 8));
            // Points are added out of order; the list below shows them sorted by X.
            curve.AddPoint(new Vector2(2, 2));
            manager.RegisterCurve("speed", curve, c => changed.Add(c));
            manager.ShowForm();

            FormDriver.Find<TabControl>(manager.Form, "tabControlCurves").SelectedIndex = 1;
            CurveEditView view = FormDriver.Find<CurveEditView>(manager.Form, "curveEditView1");
            // The manager lists its own "sample curve" first, ahead of the registered one.
            Assert.Equal(new[] { "sample curve", "speed" }, view.ListBoxCurves.Items.Cast<string>());
            view.ListBoxCurves.SelectedIndex = 0;
            // Selecting index 0 and then 1 forces a change of selection onto "speed".
            view.ListBoxCurves.SelectedIndex = 1;
            CurveEditorControl editor = view.CurveEditorControl1;
            ListBox points = FormDriver.Find<ListBox>(editor, "listBoxPoints");
            Assert.Same(curve, editor.Curve);
            Assert.Equal(new[] { new Vector2(2, 2).ToString(), new Vector2(8, 8).ToString() }, points.Items.Cast<string>());
            Assert.Equal("10", FormDriver.Find<TextBox>(editor, "textBoxMaxX").Text);
            // Clears the list so only the edits below are counted.
            changed.Clear();

            FormDriver.WhenShown<AddPointForm>(dialog =>
            {
                FormDriver.Find<TextBox>(dialog, "textBoxX").Text = "5";
                // "five" does not parse, so the point is added with Y 0: (5, 0).
                FormDriver.Find<TextBox>(dialog, "textBoxY").Text = "five";
                FormDriver.Find<Button>(dialog, "buttonOK").PerformClick();
            });
            FormDriver.Find<Button>(editor, "buttonAddPoint").PerformClick();
            FormDriver.Check();
            // (5, 0) sorts between (2, 2) and (8, 8), so it lands at index 1 and calls the
            // callback once.
            Assert.Equal(new Vector2(5, 0), curve.GetPoint(1));
            Assert.Equal(new Vector2(5, 0).ToString(), points.Items[1]);
            Assert.Single(changed);

            points.SelectedIndex = 0;
            // Removing index 0, (2, 2), leaves (5, 0) and (8, 8) and calls the callback a second
            // time.
            FormDriver.Find<Button>(editor, "buttonRemovePoint").PerformClick();
            Assert.Equal(new[] { new Vector2(5, 0), new Vector2(8, 8) }, curve.Points);
            Assert.Equal(2, changed.Count);

            CurveViewControl curveView = FormDriver.Find<CurveViewControl>(editor, "curveViewControl1");
            // Screen position of (8, 8), the point at index 1.
            System.Drawing.Point at = curveView.ConvertCurvePointToScreen(curve.GetPoint(1));
            // A mouse-up over a point selects that point in the list.
            FormDriver.Mouse(curveView, "OnMouseUp", at);
            Assert.Equal(1, points.SelectedIndex);
            // Dragging 20 pixels down the screen lowers the point's Y below 8. The list text
            // follows the point and the selection stays on it.
            FormDriver.Mouse(curveView, "OnMouseDown", at);
            FormDriver.Mouse(curveView, "OnMouseMove", new System.Drawing.Point(at.X, at.Y + 20));
            FormDriver.Mouse(curveView, "OnMouseUp", new System.Drawing.Point(at.X, at.Y + 20));
            Assert.True(curve.GetPoint(1).Y < 8);
            Assert.Equal(curve.GetPoint(1).ToString(), points.Items[1]);
            Assert.Equal(1, points.SelectedIndex);

            FormDriver.Find<TextBox>(editor, "textBoxMaxY").Text = "high";
            // Text that is not a number leaves MaxY at 0.
            Assert.Equal(0f, curve.MaxY);

            // Clearing the selection empties the editor and leaves the curve's X range at 0..10.
            view.ListBoxCurves.SelectedIndex = -1;
            Assert.Null(editor.Curve);
            Assert.Equal(0, curve.MinX);
            Assert.Equal(10, curve.MaxX);
            view.ListBoxCurves.SelectedIndex = 1;
            // Unregistering the selected curve clears the editor and removes the curve from the
            // list.
            manager.UnregisterCurve("speed");
            Assert.Null(editor.Curve);
            Assert.Equal(new[] { "sample curve" }, view.ListBoxCurves.Items.Cast<string>());
        }

        [Fact]
        public void LinearCurveKeepsPointsInOrderAndInterpolates()
        {
            LinearCurve curve = new LinearCurve(0, 10, 0, 1);
            // A curve with no points gives 0.
            Assert.Equal(0f, curve.GetValue(3));
            curve.AddPoint(new Vector2(6, 1));
            curve.AddPoint(new Vector2(2, 0.5f));
            curve.AddPoint(new Vector2(4, 0.5f));
            // Points are kept sorted by X whatever order they are added in.
            Assert.Equal(new[] { 2f, 4f, 6f }, curve.Points.Select(p => p.X));
            // Left of the first point the value is that point's Y, 0.5.
            Assert.Equal(0.5f, curve.GetValue(0));
            // At 5, halfway between (4, 0.5) and (6, 1), the value is 0.75.
            Assert.Equal(0.75f, curve.GetValue(5));
            // Right of the last point the value stays at its Y, 1.
            Assert.Equal(1f, curve.GetValue(9));

            curve.ModifyPoint(0, new Vector2(3, 0));
            Assert.Equal(new Vector2(3, 0), curve.GetPoint(0));
            // After the change the points are (3, 0) and (4, 0.5); at 3.5 the value is 0.25.
            Assert.Equal(0.25f, curve.GetValue(3.5f));
        }
    }
}
