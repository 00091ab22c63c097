/*
 * Drives the picture editor end to end without a user. Each test gets a fresh temporary folder
 * holding a white a.png (40x30) and a white b.png (20x10), loaded as the main form's two tiles.
 * Private handlers are called by name through Invoke, private controls are reached through Field,
 * and modal dialogs are answered by the action handed to OnDialog. Results are read from
 * f.MainImageArgs (Bmp, UndoBmp, WorkBmp), from each tile's TempEditImage and from the files that
 * OK writes. Several tests overwrite a.png before Edit so the editor opens their own picture.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ConvertImagesToVideo4dots;
using ConvertImagesToVideo4dots.Properties;
using Licensing;
using Xunit;
using static ConvertImagesToVideo4dots.Tests.TestSupport;

namespace ConvertImagesToVideo4dots.Tests
{
    public class EditorTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the GUID gives every test its own folder,
        /// and Dispose can delete it without touching another test's files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "editor-" + Guid.NewGuid().ToString("N"));
        private readonly frmMain f;

        public EditorTests()
        {
            Directory.CreateDirectory(dir);
            // The two sizes differ in both sides, so a 90° turn shows up as 30x40 and 10x20 and
            // the tests can tell which tile was edited.
            Picture(40, 30, Color.White).Save(P("a.png"), ImageFormat.Png);
            Picture(20, 10, Color.White).Save(P("b.png"), ImageFormat.Png);
            f = new frmMain();
            // The tests treat Tile(0) as a.png and Tile(1) as b.png, so these two calls must keep
            // this order.
            f.AddFile(P("a.png"));
            f.AddFile(P("b.png"));
        }

        public void Dispose()
        {
            f.Dispose();
            // Resetting the saved settings stops values written by one test from becoming the
            // starting values of the next.
            Settings.Default.Reset();
            Directory.Delete(dir, true);
        }

        private string P(string name) { return Path.Combine(dir, name); }

        private ucVideoImage Tile(int i) { return (ucVideoImage)f.fplVideoImages.Controls[i]; }

        private static Bitmap Picture(int w, int h, Color c)
        {
            Bitmap b = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(b)) g.Clear(c);
            return b;
        }

        // The editor as the tile's Edit button sets it up, without its modal loop.
        private frmImage Edit(int tile)
        {
            // Both statics point at the chosen tile before the constructor runs, so the editor is
            // built with them already set.
            ucVideoImage.EditingImageFilepath = Tile(tile).ImageFilepath;
            ucVideoImage.EditingVideoImage = Tile(tile);
            return new frmImage(Tile(tile).ImageFilepath);
        }

        // An item of the effects menu the editor builds when it loads.
        private static ToolStripMenuItem EffectItem(frmImage ed, string name)
        {
            // Effects sit two levels deep, in groups under filterMenu. Single fails the test if
            // the name is missing or appears twice, rather than clicking some other item.
            return Field<ToolStripMenuItem>(ed, "filterMenu").DropDownItems.OfType<ToolStripMenuItem>()
                .SelectMany(group => group.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Name == name);
        }

        private static Size SizeOf(string file)
        {
            // Image.FromFile keeps the file open until the image is disposed, so the using lets
            // Dispose delete the folder afterwards.
            using (Image i = Image.FromFile(file)) return i.Size;
        }

        // A drag on the picture from one screen point to another.
        private static void Drag(frmImage ed, int x1, int y1, int x2, int y2)
        {
            // One move between press and release is enough to make a rectangle; all three events
            // use the left button.
            Invoke(ed, "HandlePictureMouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
            Invoke(ed, "OnPictureMouseMove", null, new MouseEventArgs(MouseButtons.Left, 1, x2, y2, 0));
            Invoke(ed, "HandlePictureMouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, x2, y2, 0));
        }

        // A key pressed in the shown editor, as its menu's shortcut keys receive it.
        private static void Press(frmImage ed, Keys keys)
        {
            // 0x100 is the Windows key-down message. The message carries only the key code, while
            // the modifiers travel in keys. ed.Handle needs a created window, so the editor is
            // shown before any press.
            Invoke(ed, "ProcessCmdKey", Message.Create(ed.Handle, 0x100, (IntPtr)(int)(keys & Keys.KeyCode), IntPtr.Zero), keys);
        }

        [Fact]
        public void EditButtonOpensTheEditorAndOkWritesTheRotatedPictureToTheTile()
        {
            // OnDialog is set up first because the Edit click does not return until the editor it
            // opens has been closed; the action turns the picture and presses OK.
            OnDialog(d =>
            {
                Invoke(d, "Rotate90Clockwise", null, EventArgs.Empty);
                Invoke(d, "OnOkClick", null, EventArgs.Empty);
            });
            Invoke(Tile(0), "btnEdit_Click", Tile(0), EventArgs.Empty);

            // OK writes the edit to a new .png file and points the tile at it; 40x30 turned by 90°
            // is 30x40 both in the file and on the tile.
            Assert.NotEqual(P("a.png"), Tile(0).ImageFilepath);
            Assert.EndsWith(".png", Tile(0).ImageFilepath);
            Assert.Equal(new Size(30, 40), SizeOf(Tile(0).ImageFilepath));
            Assert.Equal(new Size(30, 40), Tile(0).picSlide.Image.Size);
        }

        [Fact]
        public void EffectsAreClickedInTheGeneratedMenuAndTheWatermarkDialogDrawsOnItsDefaults()
        {
            Bitmap halves = Picture(40, 30, Color.White);
            // Left half red (x 0..19), right half white, so the effects below can be told apart
            // column by column.
            using (Graphics g = Graphics.FromImage(halves)) g.FillRectangle(Brushes.Red, 0, 0, 20, 30);
            halves.Save(P("a.png"), ImageFormat.Png);
            frmImage ed = Edit(0);
            ed.Show();
            EffectItem(ed, "monochromeToolStripMenuItem").PerformClick();
            // Monochrome turns the red half into a grey strictly between black and white, while
            // the white half stays white.
            Color red = f.MainImageArgs.Bmp.GetPixel(5, 5);
            Assert.True(red.R == red.G && red.G == red.B && red.R > 0 && red.R < 255);
            Assert.Equal(Color.White.ToArgb(), f.MainImageArgs.Bmp.GetPixel(30, 5).ToArgb());

            // The edge filter leaves flat areas black and lights the brighter side of the edge.
            EffectItem(ed, "laplacian3x3ToolStripMenuItem").PerformClick();
            Assert.Equal(Color.Black.ToArgb(), f.MainImageArgs.Bmp.GetPixel(5, 5).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), f.MainImageArgs.Bmp.GetPixel(30, 5).ToArgb());
            // Column 20 is the first white column next to the red half, the brighter side of the
            // edge.
            Assert.True(f.MainImageArgs.Bmp.GetPixel(20, 5).R > 100);

            // Bottom right, 25 % of the width (10x5), 10 px from the edges, half opaque.
            OnDialog(d =>
            {
                ((frmWatermark)d).WaterMarkImage = Picture(20, 10, Color.Blue);
                Field<Button>(d, "btnOK").PerformClick();
            });
            Invoke(ed, "OnWatermarkClick", null, EventArgs.Empty);
            // 25 % of 40 is 10 wide, and the 20x10 mark gives 5 high. Placing it 10 px from the
            // right and bottom puts it at x 20..29, y 15..19. Half-opaque blue over black gives a
            // blue near 127 at (25, 17), and (25, 13) lies above the mark.
            Assert.InRange(f.MainImageArgs.Bmp.GetPixel(25, 17).B, 120, 135);
            Assert.Equal(Color.Black.ToArgb(), f.MainImageArgs.Bmp.GetPixel(25, 13).ToArgb());
            ed.Dispose();
        }

        [Fact]
        public void SolariseDialogInvertsTheChannelsAboveItsThresholdOnOK()
        {
            Picture(40, 30, Color.FromArgb(200, 140, 50)).Save(P("a.png"), ImageFormat.Png);
            frmImage ed = Edit(0);
            ed.Show();
            OnDialog(d =>
            {
                // The dialog must have exactly one track bar and one OK button, or Single fails.
                d.Controls.OfType<TrackBar>().Single().Value = 150;
                d.Controls.OfType<Button>().Single(btn => btn.Text == "OK").PerformClick();
            });
            EffectItem(ed, "solariseToolStripMenuItem").PerformClick();

            // Red 200 is above 150 and is inverted; green 140 (above the default 128) and blue 50 stay.
            Assert.Equal(Color.FromArgb(55, 140, 50), f.MainImageArgs.Bmp.GetPixel(20, 15));
            Assert.Equal(Color.FromArgb(200, 140, 50), f.MainImageArgs.UndoBmp.GetPixel(20, 15));
            ed.Dispose();
        }

        [Fact]
        public void ApplyToAllEditsEveryTileWithOneStepOfUndoAndRedoAndOkWritesThemAll()
        {
            frmImage ed = Edit(0);
            ed.chkApplyAll.Checked = true;
            Invoke(ed, "Rotate90Clockwise", null, EventArgs.Empty);
            Assert.Equal(new Size(30, 40), f.MainImageArgs.Bmp.Size);
            Assert.Equal(new Size(10, 20), Tile(1).TempEditImage.Size);
            Assert.True(ed.undoToolStripMenuItem.Enabled);

            Invoke(ed, "UndoAllImages", null, EventArgs.Empty);
            Assert.Equal(new Size(40, 30), f.MainImageArgs.Bmp.Size);
            Assert.Equal(new Size(20, 10), Tile(1).TempEditImage.Size);
            Assert.False(ed.undoToolStripMenuItem.Enabled);     // one step only
            Assert.True(ed.redoToolStripMenuItem.Enabled);

            Invoke(ed, "RedoAllImages", null, EventArgs.Empty);
            Assert.Equal(new Size(30, 40), f.MainImageArgs.Bmp.Size);
            Assert.Equal(new Size(10, 20), Tile(1).TempEditImage.Size);
            Assert.False(ed.redoToolStripMenuItem.Enabled);

            // An edit without apply-to-all leaves the other tile, and so does its undo.
            ed.chkApplyAll.Checked = false;
            // Rotate180 and its undo touch this picture alone, so tile 1 must keep the 10x20 it
            // had after the redo.
            Invoke(ed, "Rotate180", null, EventArgs.Empty);
            Invoke(ed, "UndoAllImages", null, EventArgs.Empty);
            Assert.Equal(new Size(10, 20), Tile(1).TempEditImage.Size);

            // OK writes the current state of both tiles: a.png as 30x40 and b.png as 10x20.
            Invoke(ed, "OnOkClick", null, EventArgs.Empty);
            Assert.Equal(new Size(30, 40), SizeOf(Tile(0).ImageFilepath));
            Assert.Equal(new Size(10, 20), SizeOf(Tile(1).ImageFilepath));
        }

        [Fact]
        public void ApplyToAllFilterStartsFromThisPictureAsEditedSoFar()
        {
            frmImage ed = Edit(0);
            ed.Show();
            // The invert with apply-to-all starts from the turned 30x40 picture here, not from the
            // file; white inverts to black in both tiles.
            Invoke(ed, "Rotate90Clockwise", null, EventArgs.Empty);      // this picture alone
            ed.chkApplyAll.Checked = true;
            EffectItem(ed, "invertToolStripMenuItem").PerformClick();
            Assert.Equal(new Size(30, 40), f.MainImageArgs.Bmp.Size);
            Assert.Equal(Color.Black.ToArgb(), f.MainImageArgs.Bmp.GetPixel(5, 5).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), Tile(1).TempEditImage.GetPixel(5, 5).ToArgb());
            ed.Dispose();
        }

        [Fact]
        public void DialogEffectWithApplyToAllLeavesTheOtherTilesTheirUndoAndTheirFiles()
        {
            // cancel answers the next dialog with its Cancel button and returns what OnDialog
            // returns.
            Func<Timer> cancel = () => OnDialog(d => d.Controls.OfType<Button>().Single(btn => btn.Text == "Cancel").PerformClick());
            frmImage ed = Edit(0);
            ed.Show();
            ed.chkApplyAll.Checked = true;
            Invoke(ed, "Rotate90Clockwise", null, EventArgs.Empty);
            cancel();
            EffectItem(ed, "solariseToolStripMenuItem").PerformClick();
            // A cancelled dialog adds no undo step, so this single undo takes back the turn and
            // brings both tiles back to their first sizes.
            Invoke(ed, "UndoAllImages", null, EventArgs.Empty);
            Assert.Equal(new Size(40, 30), f.MainImageArgs.Bmp.Size);
            Assert.Equal(new Size(20, 10), Tile(1).TempEditImage.Size);
            ed.Dispose();

            ed = Edit(0);
            ed.Show();
            ed.chkApplyAll.Checked = true;
            cancel();
            EffectItem(ed, "solariseToolStripMenuItem").PerformClick();
            Invoke(ed, "OnOkClick", null, EventArgs.Empty);
            // A cancelled effect leaves tile 1 pointing at b.png, so OK wrote no new file for it.
            Assert.Equal(P("b.png"), Tile(1).ImageFilepath);
            ed.Dispose();
        }

        [Fact]
        public void UndoOfAnEditOfThisPictureAloneAfterAnUndoneApplyToAllKeepsTheOtherTiles()
        {
            frmImage ed = Edit(0);
            // The painted area equals the picture, so screen and picture points coincide, and the
            // drag below covers picture x 5..25 and y 5..20.
            f.MainImageArgs.PaintedLeft = 0; f.MainImageArgs.PaintedTop = 0;
            f.MainImageArgs.PaintedWidth = 40; f.MainImageArgs.PaintedHeight = 30;
            ed.chkApplyAll.Checked = true;
            Invoke(ed, "Rotate90Clockwise", null, EventArgs.Empty);
            Invoke(ed, "UndoAllImages", null, EventArgs.Empty);
            Invoke(ed, "OnCropClick", null, EventArgs.Empty);      // crop, this picture alone
            Drag(ed, 5, 5, 25, 20);
            // This undo must take back only the crop; the apply-to-all turn was already undone and
            // must not return on tile 1.
            Invoke(ed, "UndoAllImages", null, EventArgs.Empty);

            Assert.Equal(new Size(40, 30), f.MainImageArgs.Bmp.Size);
            Assert.Equal(new Size(20, 10), Tile(1).TempEditImage.Size);
            Invoke(ed, "OnOkClick", null, EventArgs.Empty);
            Assert.Equal(new Size(20, 10), SizeOf(Tile(1).ImageFilepath));
        }

        [Fact]
        public void CropMapsTheDraggedRectangleFromTheScreenOntoThePictureInAnyDirection()
        {
            Bitmap bmp = Picture(40, 30, Color.White);
            bmp.SetPixel(10, 5, Color.Red);
            bmp.Save(P("a.png"), ImageFormat.Png);
            frmImage ed = Edit(0);
            // Painted at half size with its top left corner at (50, 10).
            f.MainImageArgs.PaintedLeft = 50; f.MainImageArgs.PaintedTop = 10;
            f.MainImageArgs.PaintedWidth = 20; f.MainImageArgs.PaintedHeight = 15;

            Invoke(ed, "OnCropClick", null, EventArgs.Empty);      // the crop menu item
            // The drag runs from the lower right (65, 20) to the upper left (55, 12), so the crop
            // has to order the corners itself. The scale is 40 / 20 = 2 picture pixels per screen
            // pixel.
            Invoke(ed, "HandlePictureMouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 65, 20, 0));
            Invoke(ed, "OnPictureMouseMove", null, new MouseEventArgs(MouseButtons.Left, 1, 55, 12, 0));
            Invoke(ed, "HandlePictureMouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 55, 12, 0));

            // Screen x 55..65, y 12..20 is picture x 10..30, y 4..20.
            Assert.Equal(new Size(20, 16), f.MainImageArgs.Bmp.Size);
            // The red pixel at (10, 5) minus the crop's corner (10, 4) gives (0, 1).
            Assert.Equal(Color.Red.ToArgb(), f.MainImageArgs.Bmp.GetPixel(0, 1).ToArgb());
        }

        [Fact]
        public void CropOrRedEyeOfAClickOrOfLessThanAPixelLeavesThePicture()
        {
            Picture(40, 30, Color.Red).Save(P("a.png"), ImageFormat.Png);
            frmImage ed = Edit(0);
            f.MainImageArgs.PaintedLeft = 50; f.MainImageArgs.PaintedTop = 10;
            // At twice the size, one picture pixel covers two screen pixels, so the one-pixel drag
            // from x 70 to 71 is half a picture pixel wide.
            f.MainImageArgs.PaintedWidth = 80; f.MainImageArgs.PaintedHeight = 60;     // twice the size
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 70, 30, 0);

            Invoke(ed, "OnCropClick", null, EventArgs.Empty);      // crop
            Invoke(ed, "HandlePictureMouseDown", null, click);
            Invoke(ed, "HandlePictureMouseUp", null, click);
            Invoke(ed, "OnCropClick", null, EventArgs.Empty);
            Drag(ed, 70, 30, 71, 50);                                     // half a picture pixel wide
            Invoke(ed, "OnSelectAreaClick", null, EventArgs.Empty);       // red eye
            Invoke(ed, "HandlePictureMouseDown", null, click);
            Invoke(ed, "HandlePictureMouseUp", null, click);

            // The crop click, the half-pixel crop and the red-eye click must all leave the red
            // 40x30 picture as it was.
            Assert.Equal(new Size(40, 30), f.MainImageArgs.Bmp.Size);
            Assert.Equal(Color.Red.ToArgb(), f.MainImageArgs.Bmp.GetPixel(5, 5).ToArgb());
        }

        [Fact]
        public void CanvasSizeIsReadInTheChosenUnitAndKeepsThePictureInTheMiddle()
        {
            Bitmap bmp = Picture(100, 50, Color.Red);          // no resolution: counts as 96 dpi
            Func<decimal, decimal, bool, int, Size> canvas = (w, h, keep, unit) =>
                Canvas.CreateCanvas(bmp, w, h, Color.Blue, keep, unit == 0, unit == 1, unit == 2, unit == 3, unit == 4).Size;

            // At 96 dpi: 2 in is 192 and 0.5 in is 48; 2.54 cm is 2.54 * 96 / 2.54 = 96; 72 pt is
            // 72 * 96 / 72 = 96 and 36 pt is 48. 200 % of 100 is 200, and keeping the ratio gives
            // 200 * 50 / 100 = 100, so the height 7 is not used.
            Assert.Equal(new Size(120, 80), canvas(120, 80, false, 0));
            Assert.Equal(new Size(200, 100), canvas(200, 7, true, 1));       // 200 %, height kept in ratio
            Assert.Equal(new Size(192, 48), canvas(2, 0.5m, false, 2));      // inches
            Assert.Equal(new Size(96, 96), canvas(2.54m, 2.54m, false, 3));  // cm
            Assert.Equal(new Size(96, 48), canvas(72, 36, false, 4));        // points

            Bitmap c = Canvas.CreateCanvas(bmp, 120, 80, Color.Blue, false, true, false, false, false, false);
            // The 100x50 picture sits at ((120 - 100) / 2, (80 - 50) / 2) = (10, 15), so red spans
            // x 10..109 and y 15..64, and the pixels just outside are blue.
            Assert.Equal(Color.Blue.ToArgb(), c.GetPixel(9, 14).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), c.GetPixel(10, 15).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), c.GetPixel(109, 64).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), c.GetPixel(110, 65).ToArgb());
        }

        [Fact]
        public void BordersAreAddedOutsideInWithTheirWidths()
        {
            Bitmap b = BitmapBorderRenderer.RenderBorder(Picture(10, 10, Color.White), true, true, false,
                Color.Red, Color.Blue, Color.Green, 3, 2, 0, false, Color.Empty, Color.Empty, false);

            // The asserts expect a red band 3 wide, then a blue band 2 wide, on each side: 10 + 2
            // * (3 + 2) = 20, with the white picture at 5..14.
            Assert.Equal(new Size(20, 20), b.Size);
            Assert.Equal(Color.Red.ToArgb(), b.GetPixel(2, 10).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), b.GetPixel(3, 10).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), b.GetPixel(4, 4).ToArgb());
            Assert.Equal(Color.White.ToArgb(), b.GetPixel(5, 5).ToArgb());
            Assert.Equal(Color.White.ToArgb(), b.GetPixel(14, 14).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), b.GetPixel(15, 15).ToArgb());
        }

        [Fact]
        public void WatermarkIsSizedByPercentAndPlacedFromTheChosenCorner()
        {
            Bitmap mark = Picture(20, 10, Color.Blue);
            // 25 % of 200 is 50 wide, so 25 high.
            Bitmap br = Watermark.CreateWatermark(Picture(200, 100, Color.Red), 8, 25, 100, 10, 5, mark);
            // Position 8 is column 2, row 2: left is 200 - 50 - 10 = 140 and top is 100 - 25 - 5 =
            // 70, so the mark covers x 140..189 and y 70..94. (138, 80) lies left of it and (160,
            // 96) lies below it.
            Assert.Equal(Color.Blue.ToArgb(), br.GetPixel(142, 72).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), br.GetPixel(187, 92).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), br.GetPixel(138, 80).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), br.GetPixel(160, 96).ToArgb());

            Bitmap tl = Watermark.CreateWatermark(Picture(200, 100, Color.Red), 0, 25, 50, 10, 5, mark);
            // Position 0 puts the mark at (10, 5). At 50 % opacity, blue over red gives about half
            // of each channel, and (8, 7) lies left of the mark.
            Color half = tl.GetPixel(15, 10);
            Assert.InRange(half.R, 120, 135);
            Assert.InRange(half.B, 120, 135);
            Assert.Equal(Color.Red.ToArgb(), tl.GetPixel(8, 7).ToArgb());
        }

        [Fact]
        public void ColourMenusAndOperationsChangeKnownPixels()
        {
            Bitmap bmp = Picture(40, 30, Color.FromArgb(200, 100, 50));
            bmp.SetPixel(0, 0, Color.Blue);
            bmp.Save(P("a.png"), ImageFormat.Png);
            frmImage ed = Edit(0);

            // The handlers read their colour from the sender, so existing menu items are passed in
            // for the Tag noted beside each call.
            Invoke(ed, "OnSwapColorsClick", Field<ToolStripMenuItem>(ed, "zoomInMenuItem"), EventArgs.Empty);   // Tag "red"
            Assert.Equal(Color.FromArgb(0, 100, 50).ToArgb(), f.MainImageArgs.Bmp.GetPixel(5, 5).ToArgb());
            // Each undo brings back the original before the next call, so every operation starts
            // from 200, 100, 50.
            Invoke(ed, "UndoAllImages", null, EventArgs.Empty);
            Invoke(ed, "OnSwapColorsClick", Field<ToolStripMenuItem>(ed, "fitMenuItem"), EventArgs.Empty);      // "purple" 128,0,128
            Assert.Equal(Color.FromArgb(99, 100, 24).ToArgb(), f.MainImageArgs.Bmp.GetPixel(5, 5).ToArgb());
            Invoke(ed, "UndoAllImages", null, EventArgs.Empty);

            Invoke(ed, "OnGrayscaleClick", Field<ToolStripMenuItem>(ed, "optionsMenuItem"), EventArgs.Empty);   // keeps "red"
            Assert.Equal(Color.FromArgb(200, 100, 50).ToArgb(), f.MainImageArgs.Bmp.GetPixel(5, 5).ToArgb());
            // Only the blue corner pixel turns grey; the red-dominated pixels keep their colour.
            Assert.Equal(Color.FromArgb(29, 29, 29).ToArgb(), f.MainImageArgs.Bmp.GetPixel(0, 0).ToArgb());

            Bitmap replaced = ColorManager.ReplaceColor(Picture(2, 1, Color.FromArgb(10, 20, 30)), Color.FromArgb(15, 25, 35), Color.Lime, 5);
            // Each channel of 10, 20, 30 is 5 away from 15, 25, 35, within the tolerance of 5, so
            // the pixel is replaced. With 16 the red channel is 6 away, and the pixel stays.
            Assert.Equal(Color.Lime.ToArgb(), replaced.GetPixel(1, 0).ToArgb());
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), ColorManager.ReplaceColor(Picture(1, 1, Color.FromArgb(10, 20, 30)), Color.FromArgb(16, 20, 30), Color.Lime, 5).GetPixel(0, 0).ToArgb());

            // Red eye: the ellipse is given in screen points, painted here at half size from (50, 10).
            Bitmap eye = Picture(40, 30, Color.FromArgb(220, 40, 60));
            f.MainImageArgs.PaintedLeft = 50; f.MainImageArgs.PaintedTop = 10;
            f.MainImageArgs.PaintedWidth = 20; f.MainImageArgs.PaintedHeight = 15;
            Bitmap fixedEye = ColorManager.RedEyeRemoval(eye, new PointF(55, 15), new PointF(65, 25));   // picture 10..30, 10..30
            // The centre (20, 20) is inside the ellipse: its red drops to 50 while green and blue
            // stay. (11, 11) is inside the rectangle 10..30 but outside the ellipse, and (5, 20)
            // lies left of the rectangle.
            Assert.Equal(Color.FromArgb(50, 40, 60).ToArgb(), fixedEye.GetPixel(20, 20).ToArgb());
            Assert.Equal(Color.FromArgb(220, 40, 60).ToArgb(), fixedEye.GetPixel(11, 11).ToArgb()); // outside the ellipse
            Assert.Equal(Color.FromArgb(220, 40, 60).ToArgb(), fixedEye.GetPixel(5, 20).ToArgb());
        }

        [Fact]
        public void ModelessColourDialogPreviewsOnTheEditorAndAppliesOnlyOnOk()
        {
            Picture(4, 4, Color.FromArgb(100, 100, 100)).Save(P("a.png"), ImageFormat.Png);
            frmImage ed = Edit(0);
            ed.Show();
            Invoke(ed, "OnRedGreenBlueClick", null, EventArgs.Empty);
            // The colour dialog is modeless and owned by the editor, so it is found among
            // OwnedForms rather than through OnDialog.
            Form rgb = ed.OwnedForms.Single();
            Field<TrackBar>(rgb, "trcRed").Value = 51;

            // Moving the red bar to 51 previews 100 + 51 = 151 into WorkBmp, while Bmp keeps 100
            // until OK.
            Assert.Equal(Color.FromArgb(151, 100, 100).ToArgb(), f.MainImageArgs.WorkBmp.GetPixel(1, 1).ToArgb());
            Assert.Equal(Color.FromArgb(100, 100, 100).ToArgb(), f.MainImageArgs.Bmp.GetPixel(1, 1).ToArgb());

            Field<Button>(rgb, "btnOK").PerformClick();
            Assert.Null(f.MainImageArgs.WorkBmp);
            Assert.Equal(Color.FromArgb(151, 100, 100).ToArgb(), f.MainImageArgs.Bmp.GetPixel(1, 1).ToArgb());

            Invoke(ed, "OnBrightnessContrastClick", null, EventArgs.Empty);
            Form bc = ed.OwnedForms.Single(o => o is frmBrightnessContrast);
            Field<TrackBar>(bc, "trcBrightness").Value = 100;
            Field<Button>(bc, "btnCancel").PerformClick();
            // Cancel drops the brightness preview and leaves Bmp as the colour dialog's OK left
            // it.
            Assert.Null(f.MainImageArgs.WorkBmp);
            Assert.Equal(Color.FromArgb(151, 100, 100).ToArgb(), f.MainImageArgs.Bmp.GetPixel(1, 1).ToArgb());
            ed.Dispose();
        }

        [Fact]
        public void ShortcutKeysOpenTheBorderDialogAndTheBrightnessDialogEach()
        {
            frmImage ed = Edit(0);
            ed.Show();
            Form opened = null;
            // Ctrl+Shift+G opens a modal dialog, so OnDialog records it and closes it; the using
            // disposes the returned timer once the press returns.
            using (OnDialog(d => { opened = d; d.Close(); }))
                Press(ed, Keys.Control | Keys.Shift | Keys.G);
            Assert.IsType<frmBorder>(opened);

            Press(ed, Keys.Control | Keys.Shift | Keys.B);
            // Ctrl+Shift+B opens a modeless dialog instead, so it is found among the editor's
            // owned forms.
            Form bc = ed.OwnedForms.Single();
            Assert.IsType<frmBrightnessContrast>(bc);
            Field<Button>(bc, "btnCancel").PerformClick();
            ed.Dispose();
        }
    }
}
