/*
 * Lets the user pick a registered object by name, edit its properties in a PropertyGrid and write
 * it to an XML file. After each property edit, the object's registered changed callback, if any,
 * receives the whole object. Like the curve view, this relies on Manager being set by the owning
 * form and looks entries up by name on every event.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

namespace Shared.LiveParamsEditor
{
    public partial class ObjectEditView : UserControl
    {
        public ObjectEditView()
        {
            InitializeComponent();
            
        }

        private void listBoxRegisteredObjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxRegisteredObjects.SelectedIndex < 0)
            {
                propertyGridSelObj.SelectedObject = null;
                return;
            }


            string selectedName = listBoxRegisteredObjects.SelectedItem as string;
            // The list box holds names only, so the entry is found again by name; SingleOrDefault
            // throws if two registered objects share that name.
            var sel = Manager.RegisteredObjects.SingleOrDefault(obj => obj.name == selectedName);

            propertyGridSelObj.SelectedObject = sel.obj;
        }

        public ListBox ListBoxRegisteredObjects { get { return listBoxRegisteredObjects; } }
        public PropertyGrid PropertyGridSelObj { get { return propertyGridSelObj; } }

        public LiveEditorInGameManager Manager { get; internal set; }

        /// <summary>
        /// Runs after the grid has written the new value; the callback gets the whole object, not
        /// which property changed.
        /// </summary>
        private void propertyGridSelObj_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (listBoxRegisteredObjects.SelectedIndex >= 0)
            {
                string selectedName = listBoxRegisteredObjects.SelectedItem as string;
                var sel = Manager.RegisteredObjects.SingleOrDefault(obj => obj.name == selectedName);
                if (sel.changedCallback != null)
                    sel.changedCallback(sel.obj);
            }
            else
            {
                // An edit with nothing selected in the list clears the grid instead of reporting
                // to any callback.
                propertyGridSelObj.SelectedObject = null;
            }
        }

        private void buttonSaveToFile_Click(object sender, EventArgs e)
        {
            // Saving needs both a selected name and an object shown in the grid.
            if (listBoxRegisteredObjects.SelectedIndex < 0 || propertyGridSelObj.SelectedObject == null)
                return;

            SaveFileDialog dlg = new SaveFileDialog();
            // The dialog opens in the process's current working directory and appends .xml when no
            // extension is typed.
            dlg.InitialDirectory = Directory.GetCurrentDirectory();
            dlg.DefaultExt = "xml";
            dlg.Filter = "xml files (*.xml)|*.xml|all files (*.*)|*.*";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                object o = propertyGridSelObj.SelectedObject;
                Type ty = o.GetType();
                string filename = dlg.FileName;

                try
                {
                    using (StreamWriter sw = new StreamWriter(filename))
                    {
                        // The serializer is built for the runtime type, so a derived object is
                        // written with its own members; construction failures, such as a type
                        // without a public parameterless constructor, and file write errors are
                        // all caught below and shown in a message box.
                        XmlSerializer xmlser = new XmlSerializer(ty);
                        xmlser.Serialize(sw, o);
                    }
                }
                catch (Exception mex)
                {
                    MessageBox.Show("Error: " + mex.Message + "\n saving object of type " + ty.ToString() + " to file: " + filename, "Error saving file", MessageBoxButtons.OK);
                }
            }
        }
    }
}
