/*
 * Keeps one process-wide registry of named objects and named curves for live editing, each with an
 * optional change callback, and mirrors the names into a LiveEditorForm while one is open.
 * Instance creates the registry on first use. Register and unregister calls update the lists first
 * and then the form. The editor reports edits back by name through OnObjectHasBeenModified or
 * OnCurveHasBeenModified, which pass the stored object or curve to its callback. Destroy closes
 * the form and empties the lists before dropping the instance, so a later Instance call builds a
 * fresh registry holding only the sample curve.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Shared.Utils;
using Microsoft.Xna.Framework;

namespace Shared.LiveParamsEditor
{
    /// <summary>
    /// Receives the registered object or curve after the editor has changed it.
    /// </summary>
    public delegate void OnLiveEditorParamChanged(object changedObject);

    public class LiveEditorInGameManager
    {
        #region singleton
        private static LiveEditorInGameManager instance;

        public static LiveEditorInGameManager Instance
        {
            get 
            {
                // Creates the registry lazily, so calling Create before first use is optional.
                if (instance == null)
                    LiveEditorInGameManager.Create();

                return instance;
            }
        }
        public static void Create()
        {
            // A second Create keeps the existing registry and its registrations.
            if (instance != null)
                return;

            instance = new LiveEditorInGameManager();
        }
        public static void Destroy()
        {
            if (instance != null)
                instance.DisposeMemory();
            instance = null;
        }
        #endregion

        /// <summary>
        /// Being a value type, a lookup that finds nothing yields a default entry with null name,
        /// obj and callback.
        /// </summary>
        public struct RegisteredObject
        {
            public RegisteredObject(string name, object obj, OnLiveEditorParamChanged changedCallback)
            {
                this.name = name;
                this.obj = obj;
                this.changedCallback = changedCallback;
            }
            public string name;
            public object obj;
            public OnLiveEditorParamChanged changedCallback;
        }

        public struct RegisteredCurve
        {
            public RegisteredCurve(string name, IPointsCurve curve, OnLiveEditorParamChanged changedCallback)
            {
                this.name = name;
                this.curve = curve;
                this.changedCallback = changedCallback;
            }
            public string name;
            public IPointsCurve curve;
            public OnLiveEditorParamChanged changedCallback;
        }


        private List<RegisteredObject> registeredObjects = new List<RegisteredObject>();
        public int NumRegisteredObjects
        {
            get { return registeredObjects.Count; }
        }
        public ReadOnlyCollection<RegisteredObject> RegisteredObjects
        {
            // Each call wraps the live list in a new read-only view, so callers see later
            // registrations but cannot add or remove entries themselves.
            get { return new ReadOnlyCollection<RegisteredObject>(registeredObjects); }
        }

        private List<RegisteredCurve> registeredCurves = new List<RegisteredCurve>();
        public ReadOnlyCollection<RegisteredCurve> RegisteredCurves
        {
            get { return new ReadOnlyCollection<RegisteredCurve>(registeredCurves); }
        }

        /// <summary>
        /// Null whenever no editor window is open; register and unregister calls check it before
        /// touching the form.
        /// </summary>
        private LiveEditorForm form = null;
        public LiveEditorForm Form
        {
            get { return form; }
        }

        public LiveEditorInGameManager()
        {
            // Default curve
            LinearCurve curve = new LinearCurve(0, 5000, 0, 500);
            curve.AddPoint(new Vector2(1000, 200));
            curve.AddPoint(new Vector2(2000, 320));
            curve.AddPoint(new Vector2(3000, 400));
            curve.AddPoint(new Vector2(4000, 280));
            // Registered with no callback, so edits to this sample curve notify nobody. The form
            // is still null here, so only the list changes.
            RegisterCurve("sample curve", curve, null);
        }
        /// <summary>
        /// Runs the same cleanup as Destroy if the instance is collected without it.
        /// </summary>
        ~LiveEditorInGameManager()
        {
            DisposeMemory();
        }

        public void ShowForm()
        {
            // At most one editor window exists at a time; calling ShowForm while it is open does
            // nothing.
            if (form == null)
            {
                form = new LiveEditorForm(this);
                form.Show();
            }
        }
        internal void FormClosed()
        {
            // Don't dispose the form here because we are
            // currently inside its event handler and if we
            // dispose it now, the user will get and exception message box
            form = null;
        }

        public void RegisterObject(string name, object obj, OnLiveEditorParamChanged changedCallback)
        {
            // The lists are null only after DisposeMemory, which turns registration into a no-op
            // on a destroyed instance.
            if (registeredObjects == null)
                return;

            // If an object is already registered with that name, remove it...
            int indx = registeredObjects.FindIndex(delegate(RegisteredObject other) { return other.name == name; });
            // Replacing goes through UnregisterObject, so the old name also leaves the form before
            // the new entry is added. For example, registering "speed" twice leaves one list entry
            // and one form entry.
            if (indx >= 0)
                UnregisterObject(name);

            // Register the object:
            RegisteredObject ro = new RegisteredObject(name, obj, changedCallback);
            registeredObjects.Add(ro);

            if (form != null)
                form.AddRegisteredObject(ro.name);            
        }

        public void UnregisterObject(string name)
        {
            if (registeredObjects == null)
                return;

            int indx = registeredObjects.FindIndex(delegate(RegisteredObject other) { return other.name == name; });
            if (indx >= 0)
                registeredObjects.RemoveAt(indx);

            // The form is told to remove the name even when no entry matched.
            if (form != null)
                form.RemoveRegisteredObject(name);
        }
        public void UnregisterObject(object obj)
        {
            if (registeredObjects == null)
                return;

            // Matches by reference and removes only the first entry holding obj; the form is told
            // only when a match was found.
            int indx = registeredObjects.FindIndex(delegate(RegisteredObject other) { return other.obj == obj; });
            if (indx >= 0)
            {
                string objName = registeredObjects[indx].name;
                registeredObjects.RemoveAt(indx);

                if (form != null)
                    form.RemoveRegisteredObject(objName);
            }
        }

        public void OnObjectHasBeenModified(string name)
        {
            RegisteredObject ro = registeredObjects.Find(
                delegate(RegisteredObject other) { return other.name == name; });

            // An unknown name returns the default entry, whose null callback makes this call do
            // nothing; the same happens for an entry registered without a callback.
            if (ro.changedCallback != null)
                ro.changedCallback(ro.obj);
        }

        public void RegisterCurve(string name, IPointsCurve curve, OnLiveEditorParamChanged changedCallback)
        {
            if (registeredCurves == null)
                return;

            // If an object is already registered with that name, remove it...
            int indx = registeredCurves.FindIndex(delegate(RegisteredCurve other) { return other.name == name; });
            // Follows the same replace-by-name rule as RegisterObject.
            if (indx >= 0)
                UnregisterCurve(name);

            // Register the object:
            RegisteredCurve ro = new RegisteredCurve(name, curve, changedCallback);
            registeredCurves.Add(ro);

            if (form != null)
                form.AddRegisteredCurve(ro.name);
        }

        public void UnregisterCurve(string name)
        {
            if (registeredCurves == null)
                return;

            int indx = registeredCurves.FindIndex(delegate(RegisteredCurve other) { return other.name == name; });
            if (indx >= 0)
                registeredCurves.RemoveAt(indx);

            if (form != null)
                form.RemoveRegisteredCurve(name);
        }
        public void UnregisterCurve(IPointsCurve curve)
        {
            if (registeredCurves == null)
                return;

            // == on the interface compares references, so a different curve with equal points does
            // not match.
            int indx = registeredCurves.FindIndex(delegate(RegisteredCurve other) { return other.curve == curve; });
            if (indx >= 0)
            {
                string curveName = registeredCurves[indx].name;
                registeredCurves.RemoveAt(indx);

                if (form != null)
                    form.RemoveRegisteredCurve(curveName);
            }
        }

        public void OnCurveHasBeenModified(string name)
        {
            RegisteredCurve ro = registeredCurves.Find(
                delegate(RegisteredCurve other) { return other.name == name; });

            // The callback receives the curve itself, so it sees the edits the control has written
            // into it.
            if (ro.changedCallback != null)
                ro.changedCallback(ro.curve);
        }

        private void DisposeMemory()
        {
            // The form is closed before the field is dropped. The lists are then cleared and
            // nulled, so the guards in the register methods turn later calls into no-ops.
            if (form != null)
                form.Close();
            form = null;

            if (registeredObjects != null)
                registeredObjects.Clear();
            registeredObjects = null;

            if (registeredCurves != null)
                registeredCurves.Clear();
            registeredCurves = null;
        }
    }
}
