/*
 * Lets a property grid edit a SoundFXFilename through a modal dialog: EditValue opens
 * SoundFXSelectionForm on the current name and, only when the dialog returns OK, writes the chosen
 * name back into the same object, so every path returns the original reference.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Windows.Forms;

namespace Shared.ResourceManagement.Editor
{
    public class SoundFXFilenameUIEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SoundFXFilename filename = value as SoundFXFilename;

            if (filename == null)
                return value;

            // Without a sound manager there is nothing to choose from, so the value is returned
            // untouched.
            if (SoundFXManager.Instance == null)
                return value;

            if (provider != null)
            {
                
                IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService))
                   as IWindowsFormsEditorService;

                if (edSvc != null)
                {

                    

                    SoundFXSelectionForm f = new SoundFXSelectionForm(filename);
                    
                    if (edSvc.ShowDialog(f) == System.Windows.Forms.DialogResult.OK)
                        filename.Filename = f.Filename.Filename;

                }
            }

            // Return the (new generated) value
            return value;
        }
    }

  

}
