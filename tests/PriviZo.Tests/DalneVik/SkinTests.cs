using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DalneVik;
using DalneVik.Entities;
using DalneVik.PelriRix;
using DalneVik.Skins;
using Xunit;

namespace PriviZoTests.DalneVikTests
{
    public class SkinTests
    {
        /// <summary>A strip of frames 6x4 pixels, frame i filled with red value 10 * (i + 1).</summary>
        internal static Bitmap Strip(int frames)
        {
            Bitmap b = new Bitmap(6 * frames, 4);
            for (int x = 0; x < b.Width; x++)
                for (int y = 0; y < 4; y++)
                    b.SetPixel(x, y, Color.FromArgb(255, 10 * (x / 6 + 1), 0, 0));
            return b;
        }

        private static void AssertFrames(params Image[] frames)
        {
            for (int i = 0; i < frames.Length; i++)
            {
                Assert.Equal(new Size(6, 4), frames[i].Size);
                // (3, 2) is inside the frame, and its red value tells which strip frame landed in
                // which state, so a wrong order fails.
                Assert.Equal(10 * (i + 1), ((Bitmap)frames[i]).GetPixel(3, 2).R);
            }
        }

        [Fact]
        public void Skins_cut_their_strips_into_state_frames()
        {
            // Button frames run normal, mouseover, pressed, disabled, default.
            NdButtonSkin button = new NdButtonSkin(Strip(5), new Padding(1));
            AssertFrames(button.Normal, button.Mouseover, button.Pressed, button.Disabled, button.Default);

            NdCheckBoxSkin check = new NdCheckBoxSkin();
            // Twelve frames: four states each for unchecked, checked and mixed.
            check.SkinImage.Image = Strip(12);
            AssertFrames(check.UncheckedNormaImage, check.UncheckedHotImage, check.UncheckedPressImage, check.UncheckedDisImage,
                check.CheckedNormalImage, check.CheckedHotImage, check.CheckedPressImage, check.CheckedDisImage,
                check.MixedNormalImage, check.MixedHotImage, check.MixedPressImage, check.MixedDisImage);

            QuariNexFormSkin form = new QuariNexFormSkin();
            form.CloseBoxImage.Image = Strip(4);
            form.MinimizeBoxImage.Image = Strip(4);
            // Eight frames: four for maximize, then four for normalize. The box size is one frame:
            // 48 / 8 = 6 wide.
            form.MaximizeBoxImage.Image = Strip(8);
            AssertFrames(form.CloseNormal, form.CloseMouseover, form.ClosePressed, form.CloseDisabled);
            AssertFrames(form.MinimizeNormal, form.MinimizeMouseover, form.MinimizePressed, form.MinimizeDisabled);
            AssertFrames(form.MaximizeNormal, form.MaximizeMouseover, form.MaximizePressed, form.MaximizeDisabled,
                form.NormalizeNormal, form.NormalizeMouseover, form.NormalizePressed, form.NormalizeDisabled);
            Assert.Equal(new Size(6, 4), form.MaximizeBoxSize);

            NdMessageBoxSkin box = new NdMessageBoxSkin();
            // The message box skin has icons before any image is set.
            Assert.NotNull(box.IconQuestion);
            box.CloseBoxImage.Image = Strip(4);
            // Icon frames run information, error, warning, question.
            box.IconImage.Image = Strip(4);
            AssertFrames(box.CloseNormal, box.CloseMouseover, box.ClosePressed, box.CloseDisabled);
            AssertFrames(box.IconInformation, box.IconError, box.IconWarning, box.IconQuestion);
            Assert.Equal(new Size(6, 4), box.CloseBoxSize);
        }

        [Fact]
        public void Skin_pack_reads_back_what_it_wrote_and_names_many_skins_apart()
        {
            SkinPack pack = new SkinPack();
            pack.Attribute.Name = "蓝色";
            NdButtonSkin button = new NdButtonSkin(Strip(5), new Padding(1, 2, 3, 4));
            button.Name = "NdButton";
            pack.Skins.Add(button.Name, button);
            QuariNexFormSkin formSkin = new QuariNexFormSkin();
            formSkin.Name = "QuariNexForm";
            formSkin.CloseBoxImage.Image = Strip(4);
            formSkin.LogoList.Add(new NdLogo());
            // After the item is replaced, a change to its Source must still raise the list's
            // PropertyChanged.
            formSkin.LogoList[0] = new NdLogo { AnchorTo = AnchorToStyles.BottomRight, RelativeLocation = new Point(5, 7) };
            string logoChanged = null;
            formSkin.LogoList.PropertyChanged += (s, e) => logoChanged = e.PropertyName;
            formSkin.LogoList[0].Source.Image = Strip(1);
            Assert.NotNull(logoChanged);
            pack.Skins.Add(formSkin.Name, formSkin);
            NdFormLayout layout = new NdFormLayout("MainForm");
            string layoutChanged = null;
            layout.PropertyChanged += (s, e) => layoutChanged = e.PropertyName;
            layout.Size = new Size(640, 480);
            Assert.Equal("Size", layoutChanged);
            layout.Padding = new Padding(2);
            layout.TopMost = true;
            layout.Resizeable = false;
            layout.CaptionButtonsAnchorTo = QuariNexForm.CaptionButtonAnchorTo.Left;
            pack.Layouts.Add(layout.Name, layout);
            pack.Layouts.Add("btnOk", new CommLayout("btnOk") { Location = new Point(3, 9), Visialbe = false });

            // Writing leaves the stream at its end, so Position is reset before reading.
            MemoryStream stream = new MemoryStream();
            pack.WriteStream(stream);
            stream.Position = 0;
            SkinPack read = new SkinPack();
            read.ReadStream(stream);

            Assert.Equal("蓝色", read.Attribute.Name);
            NdButtonSkin button2 = (NdButtonSkin)read.Skins["NdButton"];
            Assert.Equal("NdButton", button2.Name);
            Assert.Equal(new Padding(1, 2, 3, 4), button2.SkinImage.Padding);
            AssertFrames(button2.Normal, button2.Mouseover, button2.Pressed, button2.Disabled, button2.Default);
            QuariNexFormSkin formSkin2 = (QuariNexFormSkin)read.Skins["QuariNexForm"];
            AssertFrames(formSkin2.CloseNormal, formSkin2.CloseMouseover, formSkin2.ClosePressed, formSkin2.CloseDisabled);
            Assert.Equal(AnchorToStyles.BottomRight, formSkin2.LogoList[0].AnchorTo);
            Assert.Equal(new Point(5, 7), formSkin2.LogoList[0].RelativeLocation);
            NdFormLayout layout2 = (NdFormLayout)read.Layouts["MainForm"];
            Assert.Equal(new Size(640, 480), layout2.Size);
            Assert.Equal(new Padding(2), layout2.Padding);
            Assert.True(layout2.TopMost);
            Assert.False(layout2.Resizeable);
            Assert.Equal(QuariNexForm.CaptionButtonAnchorTo.Left, layout2.CaptionButtonsAnchorTo);
            Assert.Equal(new Point(3, 9), read.Layouts["btnOk"].Location);
            Assert.False(read.Layouts["btnOk"].Visialbe);

            SkinCollection<NdPanelSkin> panels = new SkinCollection<NdPanelSkin>();
            // Skins added without a name get the type name plus a running number: the eleventh is
            // "NdPanelSkin11".
            for (int i = 0; i < 11; i++)
                panels.Add(new NdPanelSkin());
            Assert.Equal(11, panels.Count);
            Assert.True(panels.ContainsKey("NdPanelSkin11"));
            NdPanelSkin second = panels["NdPanelSkin2"];
            // A rename to a taken name throws and leaves the entry and the count unchanged.
            Assert.Throws<System.ArgumentException>(() => second.Name = "NdPanelSkin3");
            Assert.Same(second, panels["NdPanelSkin2"]);
            Assert.Equal(11, panels.Count);
        }
    }
}
