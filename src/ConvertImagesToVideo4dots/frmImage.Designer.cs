using Licensing;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    public partial class frmImage : CustomForm
    {
        /// <summary>
        /// OnFormActivated is wired to Activated, so it reruns on every activation.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImage));
            this.chkApplyAll = new System.Windows.Forms.CheckBox();
            this.overlayPanel = new System.Windows.Forms.Panel();
            this.btnVertical = new System.Windows.Forms.Button();
            this.chooseFontButton = new System.Windows.Forms.Button();
            this.chooseColorButton = new System.Windows.Forms.Button();
            this.textLabel = new System.Windows.Forms.Label();
            this.hiddenFocusTextBox = new System.Windows.Forms.TextBox();
            this.btnFontColor = new System.Windows.Forms.Button();
            this.applyButton = new System.Windows.Forms.Button();
            this.btnUnderline = new System.Windows.Forms.Button();
            this.btnItalics = new System.Windows.Forms.Button();
            this.boldButton = new System.Windows.Forms.Button();
            this.cmbFontSize = new System.Windows.Forms.ComboBox();
            this.cmbFontFamily = new System.Windows.Forms.ComboBox();
            this.picMain = new System.Windows.Forms.PictureBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.imageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.effectsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flipMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.cropMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomInMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateLeftMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateRightMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.overlayPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMain)).BeginInit();
            this.mainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkApplyAll
            // 
            this.chkApplyAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkApplyAll.AutoSize = true;
            this.chkApplyAll.BackColor = System.Drawing.Color.Transparent;
            this.chkApplyAll.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.chkApplyAll.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkApplyAll.Location = new System.Drawing.Point(75, 626);
            this.chkApplyAll.Name = "chkApplyAll";
            this.chkApplyAll.Size = new System.Drawing.Size(154, 20);
            this.chkApplyAll.TabIndex = 1;
            this.chkApplyAll.Text = "Apply text to all images";
            this.chkApplyAll.UseVisualStyleBackColor = false;
            // 
            // overlayPanel
            // 
            this.overlayPanel.BackColor = System.Drawing.Color.LightGray;
            this.overlayPanel.Controls.Add(this.btnVertical);
            this.overlayPanel.Controls.Add(this.chooseFontButton);
            this.overlayPanel.Controls.Add(this.chooseColorButton);
            this.overlayPanel.Controls.Add(this.textLabel);
            this.overlayPanel.Controls.Add(this.hiddenFocusTextBox);
            this.overlayPanel.Controls.Add(this.btnFontColor);
            this.overlayPanel.Controls.Add(this.applyButton);
            this.overlayPanel.Controls.Add(this.btnUnderline);
            this.overlayPanel.Controls.Add(this.btnItalics);
            this.overlayPanel.Controls.Add(this.boldButton);
            this.overlayPanel.Controls.Add(this.cmbFontSize);
            this.overlayPanel.Controls.Add(this.cmbFontFamily);
            this.overlayPanel.Location = new System.Drawing.Point(54, 75);
            this.overlayPanel.Name = "overlayPanel";
            this.overlayPanel.Size = new System.Drawing.Size(776, 115);
            this.overlayPanel.TabIndex = 0;
            // 
            // btnVertical
            // 
            this.btnVertical.Location = new System.Drawing.Point(554, 3);
            this.btnVertical.Name = "btnVertical";
            this.btnVertical.Size = new System.Drawing.Size(80, 30);
            this.btnVertical.TabIndex = 7;
            this.btnVertical.Text = "Bullets";
            this.btnVertical.UseVisualStyleBackColor = true;
            this.btnVertical.Click += new System.EventHandler(this.OnVerticalClick);
            // 
            // chooseFontButton
            // 
            this.chooseFontButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chooseFontButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.chooseFontButton.Image = ((System.Drawing.Image)(Licensing.ImageResources.delete));
            this.chooseFontButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chooseFontButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chooseFontButton.Location = new System.Drawing.Point(607, 72);
            this.chooseFontButton.Name = "chooseFontButton";
            this.chooseFontButton.Size = new System.Drawing.Size(135, 29);
            this.chooseFontButton.TabIndex = 10;
            this.chooseFontButton.Text = "&Delete";
            this.chooseFontButton.UseVisualStyleBackColor = true;
            this.chooseFontButton.Click += new System.EventHandler(this.FinishTextEdit);
            // 
            // chooseColorButton
            // 
            this.chooseColorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chooseColorButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.chooseColorButton.Image = ((System.Drawing.Image)(Licensing.ImageResources.check));
            this.chooseColorButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chooseColorButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chooseColorButton.Location = new System.Drawing.Point(607, 37);
            this.chooseColorButton.Name = "chooseColorButton";
            this.chooseColorButton.Size = new System.Drawing.Size(135, 29);
            this.chooseColorButton.TabIndex = 9;
            this.chooseColorButton.Text = "Modify & Save";
            this.chooseColorButton.UseVisualStyleBackColor = true;
            this.chooseColorButton.Click += new System.EventHandler(this.OnApplyTextClick);
            // 
            // textLabel
            // 
            this.textLabel.AutoSize = true;
            this.textLabel.BackColor = System.Drawing.Color.Transparent;
            this.textLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.textLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.textLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textLabel.Location = new System.Drawing.Point(18, 37);
            this.textLabel.Name = "textLabel";
            this.textLabel.Size = new System.Drawing.Size(46, 16);
            this.textLabel.TabIndex = 80;
            this.textLabel.Text = "Text :";
            // 
            // hiddenFocusTextBox
            // 
            this.hiddenFocusTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.hiddenFocusTextBox.Location = new System.Drawing.Point(83, 34);
            this.hiddenFocusTextBox.Multiline = true;
            this.hiddenFocusTextBox.Name = "hiddenFocusTextBox";
            this.hiddenFocusTextBox.Size = new System.Drawing.Size(518, 72);
            this.hiddenFocusTextBox.TabIndex = 8;
            this.hiddenFocusTextBox.TextChanged += new System.EventHandler(this.OnFontSizeChanged);
            // 
            // btnFontColor
            // 
            this.btnFontColor.Location = new System.Drawing.Point(518, 3);
            this.btnFontColor.Name = "btnFontColor";
            this.btnFontColor.Size = new System.Drawing.Size(30, 30);
            this.btnFontColor.TabIndex = 6;
            this.btnFontColor.UseVisualStyleBackColor = true;
            this.btnFontColor.Click += new System.EventHandler(this.OnFontColorClick);
            // 
            // applyButton
            // 
            this.applyButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.applyButton.Image = ((System.Drawing.Image)(Licensing.ImageResources.strikethrough_transp_16));
            this.applyButton.Location = new System.Drawing.Point(482, 2);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(30, 30);
            this.applyButton.TabIndex = 5;
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.OnStrikethroughClick);
            // 
            // btnUnderline
            // 
            this.btnUnderline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUnderline.Image = ((System.Drawing.Image)(Licensing.ImageResources.Underline));
            this.btnUnderline.Location = new System.Drawing.Point(446, 3);
            this.btnUnderline.Name = "btnUnderline";
            this.btnUnderline.Size = new System.Drawing.Size(30, 30);
            this.btnUnderline.TabIndex = 4;
            this.btnUnderline.UseVisualStyleBackColor = true;
            this.btnUnderline.Click += new System.EventHandler(this.OnUnderlineClick);
            // 
            // btnItalics
            // 
            this.btnItalics.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnItalics.Image = ((System.Drawing.Image)(Licensing.ImageResources.ItalicHS));
            this.btnItalics.Location = new System.Drawing.Point(410, 3);
            this.btnItalics.Name = "btnItalics";
            this.btnItalics.Size = new System.Drawing.Size(30, 30);
            this.btnItalics.TabIndex = 3;
            this.btnItalics.UseVisualStyleBackColor = true;
            this.btnItalics.Click += new System.EventHandler(this.OnItalicsClick);
            // 
            // boldButton
            // 
            this.boldButton.BackColor = System.Drawing.Color.Transparent;
            this.boldButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.boldButton.Image = ((System.Drawing.Image)(Licensing.ImageResources.boldhs));
            this.boldButton.Location = new System.Drawing.Point(374, 3);
            this.boldButton.Name = "boldButton";
            this.boldButton.Size = new System.Drawing.Size(30, 30);
            this.boldButton.TabIndex = 2;
            this.boldButton.UseVisualStyleBackColor = false;
            this.boldButton.Click += new System.EventHandler(this.OnBoldClick);
            // 
            // cmbFontSize
            // 
            this.cmbFontSize.FormattingEnabled = true;
            this.cmbFontSize.Location = new System.Drawing.Point(255, 7);
            this.cmbFontSize.Name = "cmbFontSize";
            this.cmbFontSize.Size = new System.Drawing.Size(112, 21);
            this.cmbFontSize.TabIndex = 1;
            this.cmbFontSize.TextChanged += new System.EventHandler(this.OnFontSizeTextChanged);
            // 
            // cmbFontFamily
            // 
            this.cmbFontFamily.FormattingEnabled = true;
            this.cmbFontFamily.Location = new System.Drawing.Point(21, 7);
            this.cmbFontFamily.Name = "cmbFontFamily";
            this.cmbFontFamily.Size = new System.Drawing.Size(228, 21);
            this.cmbFontFamily.TabIndex = 0;
            this.cmbFontFamily.SelectedIndexChanged += new System.EventHandler(this.OnFontFamilyChanged);
            // 
            // picMain
            // 
            this.picMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.picMain.Location = new System.Drawing.Point(-12, 27);
            this.picMain.Name = "picMain";
            this.picMain.Size = new System.Drawing.Size(944, 587);
            this.picMain.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picMain.TabIndex = 17;
            this.picMain.TabStop = false;
            this.picMain.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPicMainPaint);
            this.picMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandlePictureMouseDown);
            this.picMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnPictureMouseMove);
            this.picMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HandlePictureMouseUp);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.okButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.okButton.Image = ((System.Drawing.Image)(Licensing.ImageResources.check));
            this.okButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.okButton.Location = new System.Drawing.Point(318, 620);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(135, 29);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "Config";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OnOkClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cancelButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cancelButton.Image = ((System.Drawing.Image)(Licensing.ImageResources.exit));
            this.cancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cancelButton.Location = new System.Drawing.Point(463, 620);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(135, 29);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "&Exit";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.imageMenuItem,
            this.fileMenuItem,
            this.filterMenu,
            this.rotateMenuItem,
            this.exitMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "menuStrip1";
            this.mainMenu.Size = new System.Drawing.Size(944, 24);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "menuStrip1";
            // 
            // imageMenuItem
            // 
            this.imageMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem});
            this.imageMenuItem.Name = "imageMenuItem";
            this.imageMenuItem.Size = new System.Drawing.Size(39, 20);
            this.imageMenuItem.Text = "Edit";
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Enabled = false;
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.undoToolStripMenuItem.Text = "Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.UndoAllImages);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Enabled = false;
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.redoToolStripMenuItem.Text = "Redo";
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.RedoAllImages);
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editMenuItem,
            this.viewMenuItem,
            this.effectsMenuItem,
            this.colorMenuItem,
            this.textMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Size = new System.Drawing.Size(86, 20);
            this.fileMenuItem.Text = "Format Text";
            // 
            // editMenuItem
            // 
            this.editMenuItem.Name = "editMenuItem";
            this.editMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.R)));
            this.editMenuItem.Size = new System.Drawing.Size(311, 22);
            this.editMenuItem.Text = "Select text/Remove all bold, italic, underline and strikethrough";
            this.editMenuItem.Click += new System.EventHandler(this.OnRedGreenBlueClick);
            // 
            // viewMenuItem
            // 
            this.viewMenuItem.Name = "viewMenuItem";
            this.viewMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.B)));
            this.viewMenuItem.Size = new System.Drawing.Size(311, 22);
            this.viewMenuItem.Text = "Select text/Bold the selected text or reverse";
            this.viewMenuItem.Click += new System.EventHandler(this.OnBrightnessContrastClick);
            // 
            // effectsMenuItem
            // 
            this.effectsMenuItem.Name = "effectsMenuItem";
            this.effectsMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.H)));
            this.effectsMenuItem.Size = new System.Drawing.Size(311, 22);
            this.effectsMenuItem.Text = "Select text/Underline the selected text or reverse";
            this.effectsMenuItem.Click += new System.EventHandler(this.OnHslClick);
            // 
            // colorMenuItem
            // 
            this.colorMenuItem.Name = "colorMenuItem";
            this.colorMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.E)));
            this.colorMenuItem.Size = new System.Drawing.Size(311, 22);
            this.colorMenuItem.Text = "Select text/Italic the selected text or reverse";
            this.colorMenuItem.Click += new System.EventHandler(this.OnReplaceColorClick);
            // 
            // textMenuItem
            // 
            this.textMenuItem.Name = "textMenuItem";
            this.textMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.M)));
            this.textMenuItem.Size = new System.Drawing.Size(311, 22);
            this.textMenuItem.Text = "Select text/Strikethrough the selected text or reverse";
            this.textMenuItem.Click += new System.EventHandler(this.OnSelectAreaClick);
            // 
            // filterMenu
            // 
            this.filterMenu.Name = "fontMenu";
            this.filterMenu.Size = new System.Drawing.Size(50, 20);
            this.filterMenu.Text = "Fonts";
            // 
            // rotateMenuItem
            // 
            this.rotateMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.flipMenuItem,
            this.resizeMenuItem,
            this.menuSeparator,
            this.cropMenuItem,
            this.saveMenuItem,
            this.openMenuItem});
            this.rotateMenuItem.Name = "rotateMenuItem";
            this.rotateMenuItem.Size = new System.Drawing.Size(98, 20);
            this.rotateMenuItem.Text = "Bullet / Dash";
            // 
            // flipMenuItem
            // 
            this.flipMenuItem.Name = "flipMenuItem";
            this.flipMenuItem.Size = new System.Drawing.Size(161, 22);
            this.flipMenuItem.Text = "1. 2. 3. 4.";
            this.flipMenuItem.Click += new System.EventHandler(this.FlipHorizontal);
            // 
            // resizeMenuItem
            // 
            this.resizeMenuItem.Name = "resizeMenuItem";
            this.resizeMenuItem.Size = new System.Drawing.Size(161, 22);
            this.resizeMenuItem.Text = "a) b) c) d)";
            this.resizeMenuItem.Click += new System.EventHandler(this.FlipVertical);
            // 
            // menuSeparator
            // 
            this.menuSeparator.Name = "menuSeparator";
            this.menuSeparator.Size = new System.Drawing.Size(158, 6);
            // 
            // cropMenuItem
            // 
            this.cropMenuItem.Name = "cropMenuItem";
            this.cropMenuItem.Size = new System.Drawing.Size(161, 22);
            this.cropMenuItem.Text = "• • • •";
            this.cropMenuItem.Click += new System.EventHandler(this.Rotate90Clockwise);
            // 
            // saveMenuItem
            // 
            this.saveMenuItem.Name = "saveMenuItem";
            this.saveMenuItem.Size = new System.Drawing.Size(161, 22);
            this.saveMenuItem.Text = "· · · ·";
            this.saveMenuItem.Click += new System.EventHandler(this.Rotate270Clockwise);
            // 
            // openMenuItem
            // 
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.Size = new System.Drawing.Size(161, 22);
            this.openMenuItem.Text = "- - - -";
            this.openMenuItem.Click += new System.EventHandler(this.Rotate180);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutMenuItem,
            this.languageMenuItem,
            this.helpMenuItem,
            this.zoomMenuItem,
            this.previewMenuItem,
            this.recentMenuItem,
            this.windowMenuItem});
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(52, 20);
            this.exitMenuItem.Text = "Colors";
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.O)));
            this.aboutMenuItem.Size = new System.Drawing.Size(234, 22);
            this.aboutMenuItem.Text = "Select text/Reset tag color";
            this.aboutMenuItem.Click += new System.EventHandler(this.OnCropClick);
            // 
            // languageMenuItem
            // 
            this.languageMenuItem.Name = "languageMenuItem";
            this.languageMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.A)));
            this.languageMenuItem.Size = new System.Drawing.Size(234, 22);
            this.languageMenuItem.Text = "Select text/Text color";
            this.languageMenuItem.Click += new System.EventHandler(this.OnCanvasClick);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.G)));
            this.helpMenuItem.Size = new System.Drawing.Size(234, 22);
            this.helpMenuItem.Text = "Select text/Background color";
            this.helpMenuItem.Click += new System.EventHandler(this.AddBorder);
            // 
            // zoomMenuItem
            // 
            this.zoomMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomInMenuItem,
            this.zoomOutMenuItem,
            this.rotateLeftMenuItem,
            this.rotateRightMenuItem,
            this.fitMenuItem});
            this.zoomMenuItem.Name = "zoomMenuItem";
            this.zoomMenuItem.Size = new System.Drawing.Size(234, 22);
            this.zoomMenuItem.Text = "Tag color";
            this.zoomMenuItem.Click += new System.EventHandler(this.OnNoOpClick);
            // 
            // zoomInMenuItem
            // 
            this.zoomInMenuItem.Name = "zoomInMenuItem";
            this.zoomInMenuItem.Size = new System.Drawing.Size(131, 22);
            this.zoomInMenuItem.Tag = "red";
            this.zoomInMenuItem.Text = "RED";
            this.zoomInMenuItem.Click += new System.EventHandler(this.OnSwapColorsClick);
            // 
            // zoomOutMenuItem
            // 
            this.zoomOutMenuItem.Name = "zoomOutMenuItem";
            this.zoomOutMenuItem.Size = new System.Drawing.Size(131, 22);
            this.zoomOutMenuItem.Tag = "blue";
            this.zoomOutMenuItem.Text = "BLUE";
            this.zoomOutMenuItem.Click += new System.EventHandler(this.OnSwapColorsClick);
            // 
            // rotateLeftMenuItem
            // 
            this.rotateLeftMenuItem.Name = "rotateLeftMenuItem";
            this.rotateLeftMenuItem.Size = new System.Drawing.Size(131, 22);
            this.rotateLeftMenuItem.Tag = "green";
            this.rotateLeftMenuItem.Text = "GREEN";
            this.rotateLeftMenuItem.Click += new System.EventHandler(this.OnSwapColorsClick);
            // 
            // rotateRightMenuItem
            // 
            this.rotateRightMenuItem.Name = "rotateRightMenuItem";
            this.rotateRightMenuItem.Size = new System.Drawing.Size(131, 22);
            this.rotateRightMenuItem.Tag = "darkgoldenrod";
            this.rotateRightMenuItem.Text = "DARK YELLOW";
            this.rotateRightMenuItem.Click += new System.EventHandler(this.OnSwapColorsClick);
            // 
            // fitMenuItem
            // 
            this.fitMenuItem.Name = "fitMenuItem";
            this.fitMenuItem.Size = new System.Drawing.Size(131, 22);
            this.fitMenuItem.Tag = "purple";
            this.fitMenuItem.Text = "PURPLE";
            this.fitMenuItem.Click += new System.EventHandler(this.OnSwapColorsClick);
            // 
            // previewMenuItem
            // 
            this.previewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsMenuItem,
            this.toolsMenuItem,
            this.settingsMenuItem});
            this.previewMenuItem.Name = "previewMenuItem";
            this.previewMenuItem.Size = new System.Drawing.Size(234, 22);
            this.previewMenuItem.Text = "Background color";
            // 
            // optionsMenuItem
            // 
            this.optionsMenuItem.Name = "optionsMenuItem";
            this.optionsMenuItem.Size = new System.Drawing.Size(105, 22);
            this.optionsMenuItem.Tag = "red";
            this.optionsMenuItem.Text = "RED";
            this.optionsMenuItem.Click += new System.EventHandler(this.OnGrayscaleClick);
            // 
            // toolsMenuItem
            // 
            this.toolsMenuItem.Name = "toolsMenuItem";
            this.toolsMenuItem.Size = new System.Drawing.Size(105, 22);
            this.toolsMenuItem.Tag = "blue";
            this.toolsMenuItem.Text = "BLUE";
            this.toolsMenuItem.Click += new System.EventHandler(this.OnGrayscaleClick);
            // 
            // settingsMenuItem
            // 
            this.settingsMenuItem.Name = "settingsMenuItem";
            this.settingsMenuItem.Size = new System.Drawing.Size(105, 22);
            this.settingsMenuItem.Tag = "green";
            this.settingsMenuItem.Text = "GREEN";
            this.settingsMenuItem.Click += new System.EventHandler(this.OnGrayscaleClick);
            // 
            // recentMenuItem
            // 
            this.recentMenuItem.Name = "recentMenuItem";
            this.recentMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.W)));
            this.recentMenuItem.Size = new System.Drawing.Size(234, 22);
            this.recentMenuItem.Text = "Select text/Reset text color ";
            this.recentMenuItem.Click += new System.EventHandler(this.OnWatermarkClick);
            // 
            // windowMenuItem
            // 
            this.windowMenuItem.Name = "windowMenuItem";
            this.windowMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.T)));
            this.windowMenuItem.Size = new System.Drawing.Size(234, 22);
            this.windowMenuItem.Text = "Select text/Reset background color";
            this.windowMenuItem.Click += new System.EventHandler(this.OnAddTextClick);
            // 
            // frmImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(944, 661);
            this.Controls.Add(this.chkApplyAll);
            this.Controls.Add(this.overlayPanel);
            this.Controls.Add(this.picMain);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.mainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.mainMenu;
            this.Name = "frmImage";
            this.Text = "Ralrivan.com Overlays and Text for belbeNex Slideshow Creator v2.7";
            this.Activated += new System.EventHandler(this.OnFormActivated);
            this.Load += new System.EventHandler(this.InitializeFontOptions);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnTextKeyPress);
            this.overlayPanel.ResumeLayout(false);
            this.overlayPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMain)).EndInit();
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
