/*
 * Modal picker that lists every sound known to SoundFXManager after a leading blank entry meaning
 * no sound, with Play and Stop buttons to audition the selection. The constructor copies the
 * caller's name, so the editor's object changes only after Accept; Accept then writes the selected
 * entry into that copy. Every button handler first stops and disposes any instance still playing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;


using Shared.ResourceManagement;

using Microsoft.Xna.Framework.Audio;

namespace Shared.ResourceManagement.Editor
{
    public partial class SoundFXSelectionForm : Form
    {

        public SoundFXFilename Filename
        {
            get;
            private set;
        }

        public SoundFXSelectionForm(SoundFXFilename filename)
        {
            this.Filename = new SoundFXFilename(filename.Filename);

            InitializeComponent();

            FillListBox();

        }

        public void FillListBox()
        {
            listBoxSounds.Items.Clear();

            listBoxSounds.Items.Add("");
            listBoxSounds.SelectedIndex = 0;

            if (SoundFXManager.Instance == null)
                return;



            IList<string> soundNames = SoundFXManager.Instance.SoundFXNames;

            int selectedIndex = 0;
            for (int i = 0; i < soundNames.Count; i++)
            {
                listBoxSounds.Items.Add(soundNames[i]);

                // The index is offset by one for the blank entry at 0: with names ["a", "b"] and
                // current name "b", selectedIndex becomes 2, and an unmatched name leaves the
                // blank selected.
                if (soundNames[i] == Filename.Filename)
                    selectedIndex = i + 1;
            }

            listBoxSounds.SelectedIndex = selectedIndex;

        }

        /// <summary>
        /// The one instance being auditioned; Stop disposes and clears it, so at most one sound
        /// plays at a time.
        /// </summary>
        private SoundEffectInstance effectPlaying = null;

        private void Stop()
        {
            if (effectPlaying != null)
            {
                effectPlaying.Stop();
                effectPlaying.Dispose();

                effectPlaying = null;
            }
        }

        private void buttonPlay_Click(object sender, EventArgs e)
        {
            Stop();

            if (SoundFXManager.Instance == null)
                return;

            string name = listBoxSounds.Items[listBoxSounds.SelectedIndex] as string;

            // The blank entry matches no loaded sound, so the lookup returns null and nothing
            // plays.
            SoundEffect sfx = SoundFXManager.Instance[name];

            if (sfx != null)
            {
                effectPlaying = sfx.CreateInstance();

                effectPlaying.Play();
            }
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            Stop();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Stop();

            string name = listBoxSounds.Items[listBoxSounds.SelectedIndex] as string;

            Filename.SetFilename(name);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Stop();
        }

    }

}
