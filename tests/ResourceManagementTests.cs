/*
 * Checks that the texture and sound managers load every XNB under a folder by its path relative to
 * the content root and without extension, log the files they cannot read and go on. It also checks
 * that the filename wrappers refuse names the managers don't know. The constructor builds a fresh
 * content folder and starts capturing the log before each test; Dispose stops the capture and
 * destroys both manager singletons.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Content;
using Shared.ResourceManagement;
using Xunit;

namespace Tests
{
    public class ResourceManagementTests : IDisposable
    {
        private readonly LogCapture log;
        private readonly ContentManager content;

        public ResourceManagementTests()
        {
            string root = TestFiles.NewFolder();
            TestFiles.WriteTexture(Path.Combine(root, "Sprites", "hero.xnb"), 2, 1, new byte[] { 255, 0, 0, 255, 0, 0, 255, 128 });
            TestFiles.WriteTexture(Path.Combine(root, "logo.xnb"), 1, 1, new byte[] { 1, 2, 3, 4 });
            TestFiles.WriteSoundEffect(Path.Combine(root, "Sfx", "boom.xnb"));
            // A file with the XNB extension but no valid content, so each loader must log it and
            // continue.
            File.WriteAllText(Path.Combine(root, "Sfx", "broken.xnb"), "not an xnb");
            content = new ContentManager(null, root);
            log = new LogCapture();
        }

        public void Dispose()
        {
            log.Dispose();
            TexturesManager.Destroy();
            SoundFXManager.Destroy();
        }

        [Fact]
        public void TexturesLoadUnderRelativeNamesAndNamesAreChecked()
        {
            TexturesManager.Create(content);
            // An empty folder name loads the whole root, so the Sfx files are tried as textures
            // too. That is why both broken.xnb and the sound boom.xnb show in the log.
            TexturesManager.Instance.LoadTextures("");

            string hero = Path.Combine("Sprites", "hero");
            // Nested names keep the platform's separator, as Path.Combine builds it, and logo
            // comes first.
            Assert.Equal(new[] { "logo", hero }, TexturesManager.Instance.TextureNames);
            Assert.Equal(2, TexturesManager.Instance[hero].Width);
            Assert.Null(TexturesManager.Instance["missing"]);
            Assert.False(TexturesManager.Instance.TextureAvailable(null));
            Assert.Contains("broken.xnb", log.Text);
            Assert.Contains("boom.xnb", log.Text);

            TextureFilename name = new TextureFilename(hero);
            // An unknown name is logged and the old value kept. The empty string is accepted, and
            // converting an unknown string yields an empty name.
            name.Filename = "Sprites/missing";
            Assert.Equal(hero, name.Filename);
            Assert.Contains("Trying to set an invalid texture name: Sprites/missing", log.Text);
            name.Filename = "";
            Assert.Equal("", name.Filename);
            Assert.Equal("", ((TextureFilename)"nothing").Filename);
        }

        [Fact]
        public void SoundsLoadAndMatchWithEitherSlash()
        {
            SoundFXManager.Create(content);
            SoundFXManager.Instance.LoadSounds("Sfx");

            Assert.Single(SoundFXManager.Instance.SoundFXNames);
            Assert.NotNull(SoundFXManager.Instance["Sfx/boom"]);
            // Either separator finds the very same sound object.
            Assert.Same(SoundFXManager.Instance["Sfx/boom"], SoundFXManager.Instance["Sfx\\boom"]);
            Assert.True(SoundFXManager.Instance.SoundAvailable("Sfx\\boom"));
            Assert.False(SoundFXManager.Instance.SoundAvailable(null));
            Assert.Contains("broken.xnb", log.Text);

            SoundFXFilename name = new SoundFXFilename("Sfx\\boom");
            // As with textures, a name that isn't loaded is logged and the wrapper keeps its
            // previous value.
            name.Filename = "Sfx/none";
            Assert.Equal("Sfx\\boom", name.Filename);
            Assert.Contains("Sfx/none", log.Text);
            name.Filename = "";
            Assert.Equal("", (string)name);
        }
    }
}
