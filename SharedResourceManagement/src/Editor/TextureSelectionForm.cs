/*
 * Modal picker that lists every texture known to TexturesManager after a leading blank entry, with
 * a live preview. The copied name is updated on every selection change, not on Accept. Each change
 * redraws the preview by copying the texture's pixels into a new Bitmap shown in the picture box,
 * which the editor reads back only when the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using Shared.ResourceManagement;

namespace Shared.ResourceManagement.Editor
{
    public partial class TextureSelectionForm : Form
    {

        public TextureFilename Filename
        {
            get;
            private set;
        }

        public TextureSelectionForm(TextureFilename filename)
        {
            this.Filename = new TextureFilename(filename.Filename);

            InitializeComponent();

            FillListBox();

        }

        public void FillListBox()
        {
            listBoxTextures.Items.Clear();
            
            listBoxTextures.Items.Add("");

            if (TexturesManager.Instance == null)
                return;

            

            IList<string> textureNames = TexturesManager.Instance.TextureNames;

            int selectedIndex = 0;
            for (int i = 0; i < textureNames.Count; i++)
            {
                listBoxTextures.Items.Add(textureNames[i]);

                if (textureNames[i] == Filename.Filename)
                    selectedIndex = i + 1;
            }

            // Setting the index raises SelectedIndexChanged, which stores that name and draws its
            // preview. The index is offset by one for the blank entry, and an unmatched name
            // selects the blank.
            listBoxTextures.SelectedIndex = selectedIndex; 
            
        }

        private void UpdateTexturePicture()
        {
            if (TexturesManager.Instance == null)
                return;

            Microsoft.Xna.Framework.Graphics.Texture2D texture = TexturesManager.Instance[Filename];
            

            Bitmap bmp = null;
            if (texture != null)
            {
                bmp = new Bitmap(texture.Width, texture.Height);

                Microsoft.Xna.Framework.Color[] colorData = new Microsoft.Xna.Framework.Color[texture.Width * texture.Height];
                texture.GetData<Microsoft.Xna.Framework.Color>(colorData);

                for (int y = 0; y < texture.Height; y++)
                {
                    for (int x = 0; x < texture.Width; x++)
                    {
                        // Texture data is row-major: for a width of 4, pixel (1, 2) is at 2 * 4 +
                        // 1 = 9.
                        int i = y * texture.Width + x;
                        System.Drawing.Color c = System.Drawing.Color.FromArgb(colorData[i].A, colorData[i].R, colorData[i].G, colorData[i].B);

                        bmp.SetPixel(x, y, c);

                        
                    }
                }
            }

            // The new image is assigned before the old one is disposed, so the picture box never
            // holds a disposed image; a null bitmap clears the preview.
            Image previous = pictureBox1.Image;
            pictureBox1.Image = bmp;
            if (previous != null)
                previous.Dispose();
            
        }

        private void listBoxTextures_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selectedString = listBoxTextures.SelectedItem as string;

            if (selectedString == null)
                Filename.Filename = "";
            else
                Filename.Filename = selectedString;

            UpdateTexturePicture();
        }
    }
}
