/*
 * Drives the texture and sound picker dialogs through the property-grid editor path, then checks
 * both what their lists show and what gets written back. The constructor writes a new content
 * folder with two textures at its root and two sound effects under Sfx. Each test creates the
 * singleton manager it needs over that folder, and Dispose destroys both managers so that tests
 * don't share them. Edit fetches the property's UITypeEditor, registers the answer callback with
 * FormDriver for modal forms, and calls EditValue with this class as service provider, so the
 * callback runs while the dialog is open.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Shared.ResourceManagement;
using Shared.ResourceManagement.Editor;
using SyrovioSetupInfo;
using Xunit;

namespace Tests
{
    public class PickerTests : IDisposable, IServiceProvider, IWindowsFormsEditorService
    {
        private readonly ContentManager content;

        public PickerTests()
        {
            string root = TestFiles.NewFolder();
            // Fish is 2x1 and its second pixel is given as bytes 0, 0, 255, 128. The texture test
            // expects that pixel in the preview as ARGB (128, 0, 0, 255), that is, blue at alpha
            // 128.
            TestFiles.WriteTexture(Path.Combine(root, "Fish.xnb"), 2, 1, new byte[] { 255, 0, 0, 255, 0, 0, 255, 128 });
            TestFiles.WriteTexture(Path.Combine(root, "Rock.xnb"), 1, 1, new byte[] { 9, 9, 9, 255 });
            TestFiles.WriteSoundEffect(Path.Combine(root, "Sfx", "Bubble.xnb"));
            TestFiles.WriteSoundEffect(Path.Combine(root, "Sfx", "Pop.xnb"));
            content = new ContentManager(null, root);
        }

        public void Dispose()
        {
            TexturesManager.Destroy();
            SoundFXManager.Destroy();
        }

        // The property grid's editor service, which shows the editor's dialog modally.
        object IServiceProvider.GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
        DialogResult IWindowsFormsEditorService.ShowDialog(Form dialog) { return dialog.ShowDialog(); }
        /// <summary>
        /// The drop-down members do nothing, because Edit asserts a modal edit style and so only
        /// ShowDialog is reached.
        /// </summary>
        void IWindowsFormsEditorService.DropDownControl(Control control) { }
        void IWindowsFormsEditorService.CloseDropDown() { }

        private object Edit(object owner, string property, Action<Form> answer)
        {
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(owner)[property];
            UITypeEditor editor = (UITypeEditor)descriptor.GetEditor(typeof(UITypeEditor));
            Assert.Equal(UITypeEditorEditStyle.Modal, editor.GetEditStyle(null));
            FormDriver.WhenShown(f => f.Modal, answer);
            object edited = editor.EditValue(null, this, descriptor.GetValue(owner));
            FormDriver.Check();
            return edited;
        }

        [Fact]
        public void TexturePickerListsPreviewsAndWritesTheChoiceBack()
        {
            TexturesManager.Create(content);
            // The empty folder argument loads the root, so the list holds a blank entry followed
            // by Fish and Rock.
            TexturesManager.Instance.LoadTextures("");
            CharacterRenderPartDesc part = new CharacterRenderPartDesc();
            part.TextureFilename.Filename = "Rock";

            object edited = Edit(part, "TextureFilename", form =>
            {
                ListBox list = FormDriver.Find<ListBox>(form, "listBoxTextures");
                Assert.Equal(new[] { "", "Fish", "Rock" }, list.Items.Cast<string>());
                // The entry matching the current Filename, Rock, is preselected. Choosing index 1
                // makes the preview show Fish.
                Assert.Equal(2, list.SelectedIndex);
                list.SelectedIndex = 1;
                System.Drawing.Bitmap preview = (System.Drawing.Bitmap)FormDriver.Find<PictureBox>(form, "pictureBox1").Image;
                Assert.Equal(System.Drawing.Color.FromArgb(128, 0, 0, 255), preview.GetPixel(1, 0));
                FormDriver.Find<Button>(form, "buttonOK").PerformClick();
            });
            // EditValue hands back the same object it was given, so the choice is written into
            // part.TextureFilename in place.
            Assert.Same(part.TextureFilename, edited);
            Assert.Equal("Fish", part.TextureFilename.Filename);

            // Selecting the blank entry and then cancelling must leave the earlier choice
            // unchanged.
            Edit(part, "TextureFilename", form =>
            {
                FormDriver.Find<ListBox>(form, "listBoxTextures").SelectedIndex = 0;
                FormDriver.Find<Button>(form, "buttonCancel").PerformClick();
            });
            Assert.Equal("Fish", part.TextureFilename.Filename);
        }

        [Fact]
        public void SoundPickerPlaysStopsAndWritesTheChoiceBack()
        {
            SoundFXManager.Create(content);
            SoundFXManager.Instance.LoadSounds("Sfx");
            SoundFXDesc sound = new SoundFXDesc();
            // Entries keep the Sfx prefix, so they are built with Path.Combine to match the
            // platform's separator.
            string bubble = Path.Combine("Sfx", "Bubble");
            string pop = Path.Combine("Sfx", "Pop");

            SoundEffectInstance played = null;
            Edit(sound, "SoundFilename", form =>
            {
                ListBox list = FormDriver.Find<ListBox>(form, "listBoxSounds");
                Assert.Equal(new[] { "", bubble, pop }, list.Items.Cast<string>());
                // A new SoundFXDesc starts on the blank entry.
                Assert.Equal(0, list.SelectedIndex);
                list.SelectedIndex = 2;
                FormDriver.Find<Button>(form, "buttonPlay").PerformClick();
                // effectPlaying holds the instance that Play started; Stop must both stop it and
                // clear the field.
                played = (SoundEffectInstance)FormDriver.Field(form, "effectPlaying");
                Assert.Equal(SoundState.Playing, played.State);
                FormDriver.Find<Button>(form, "buttonStop").PerformClick();
                Assert.Equal(SoundState.Stopped, played.State);
                Assert.Null(FormDriver.Field(form, "effectPlaying"));
                // Play is pressed again before OK so that the check after the dialog shows that
                // accepting stops a sound still playing.
                FormDriver.Find<Button>(form, "buttonPlay").PerformClick();
                played = (SoundEffectInstance)FormDriver.Field(form, "effectPlaying");
                FormDriver.Find<Button>(form, "buttonOK").PerformClick();
            });
            Assert.Equal(pop, sound.SoundFilename.Filename);
            Assert.Equal(SoundState.Stopped, played.State);

            Edit(sound, "SoundFilename", form =>
            {
                // Reopening the dialog preselects Pop, the value the first edit stored.
                Assert.Equal(2, FormDriver.Find<ListBox>(form, "listBoxSounds").SelectedIndex);
                FormDriver.Find<ListBox>(form, "listBoxSounds").SelectedIndex = 1;
                FormDriver.Find<Button>(form, "buttonCancel").PerformClick();
            });
            Assert.Equal(pop, sound.SoundFilename.Filename);

            // Without a sound manager the list holds only the blank entry, which Play and Accept take.
            SoundFXManager.Destroy();
            // The form is shown non-modally here, so no FormDriver callback answers it, and the
            // using block disposes it.
            using (SoundFXSelectionForm form = new SoundFXSelectionForm(sound.SoundFilename))
            {
                form.Show();
                FormDriver.Find<Button>(form, "buttonPlay").PerformClick();
                FormDriver.Find<Button>(form, "buttonOK").PerformClick();
                Assert.Equal("", form.Filename.Filename);
            }
        }
    }
}
