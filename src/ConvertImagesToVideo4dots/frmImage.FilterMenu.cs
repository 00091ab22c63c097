namespace ConvertImagesToVideo4dots
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class frmImage : CustomForm
    {
        private void InitializeFontOptions(object sender, EventArgs args)
        {
            // Grammar of the definition: "||" separates top-level entries, and "---" alone as an
            // entry becomes a separator. Inside an entry, the text before the first "|" is the
            // header and the rest are "|"-separated sub items. "~" in a top header splits Text
            // from Name. In a sub item, "~" splits a sub header from its leaves. Each name is
            // matched literally by OnFilterMenuItemClick, and the header text "Individual Options"
            // is compared there too.
            string menuDefinition = "Smoothing and Edges|smoothToolStripMenuItem|meanRemovalToolStripMenuItem|quickEdgeDetectionToolStripMenuItem|horizontalEdgeDetectionToolStripMenuItem|verticalEdgeDetectionToolStripMenuItem|homogenityEdgeDetectionToolStripMenuItem||Distortion|differenceEdgeDetectionToolStripMenuItem|smoothEdgesToolStripMenuItem|randomJitterToolStripMenuItem|swirlAntiClockwiseToolStripMenuItem|swirlClockwiseToolStripMenuItem|sphereCounterClockwiseToolStripMenuItem|sphereClockwiseToolStripMenuItem|timeWarpLeftToolStripMenuItem|timeWarpRightToolStripMenuItem|moireToolStripMenuItem|clockwiseToolStripMenuItem|counterClockwiseToolStripMenuItem|xToolStripMenuItem11|yToolStripMenuItem||Blur, Sharpen and Emboss|averageToolStripMenuItem|averageToolStripMenuItem1|gaussian13x3ToolStripMenuItem|gaussian5x5ToolStripMenuItem|softenToolStripMenuItem|motionBlurToolStripMenuItem|diagonalLeftToRightToolStripMenuItem|diagonalRightToLeftToolStripMenuItem|sharpenToolStripMenuItem|defaultToolStripMenuItem|factor3ToolStripMenuItem|sharpen5x5ToolStripMenuItem|intenseSharpenToolStripMenuItem|diagonalLeftToolStripMenuItem|default45ToolStripMenuItem|diagonalLeftToRight45ToolStripMenuItem|intenseToolStripMenuItem||Noise Removal|mean115x5ToolStripMenuItem|mean135x5ToolStripMenuItem|median33ToolStripMenuItem|median55ToolStripMenuItem|median77ToolStripMenuItem|median99ToolStripMenuItem|motionBlur5x5ToolStripMenuItem|at135DegreesToolStripMenuItem|at45DegreesToolStripMenuItem|motionBlur7x7ToolStripMenuItem|at45DegreesToolStripMenuItem1|motionBlur9x9ToolStripMenuItem|at135DegreesToolStripMenuItem2|at45DegreesToolStripMenuItem2|mean3x3ToolStripMenuItem|mean5x5ToolStripMenuItem|mean7x7ToolStripMenuItem|mean9x9ToolStripMenuItem|laplacian3x3ToolStripMenuItem|laplacian3x3ofGaussian3x3FilteredImageToolStripMenuItem|laplacian3x3ofGaussian5x5FilteredImageToolStripMenuItem|otherWayAroundToolStripMenuItem|laplacian3x3ToolStripMenuItem1|laplacian5x5ToolStripMenuItem|laplacian5x5OfGaussian3x3FilteredImageToolStripMenuItem|laplacian5x5OfGaussian5x5FilteredImageToolStripMenuItem|otherWayAroundToolStripMenuItem1|laplacian5x5ToolStripMenuItem1|laplacianOfGaussianToolStripMenuItem|omnidirectionToolStripMenuItem|directTransversalToolStripMenuItem|omnidirectionToolStripMenuItem1|directTransversalToolStripMenuItem1|omnidirectionToolStripMenuItem2|directTransversalToolStripMenuItem2|eDF145degreSymmetricalStandardDeviationSpatialFilterKernelToolStripMenuItem|eDFLeftToRightEmbossToolStripMenuItem||Image Colour Filtering|sepiaToolStripMenuItem|invertToolStripMenuItem|monochromeToolStripMenuItem||8 Bit Mask Based Filtering|prewitt3x3x4ToolStripMenuItem|prewitt3x3x8ToolStripMenuItem|prewitt5x5x4ToolStripMenuItem|sobel3x3x4ToolStripMenuItem|sobel3x3x8ToolStripMenuItem|sobel5x5x4ToolStripMenuItem|scharr3x3x4ToolStripMenuItem|scharr3x3x8ToolStripMenuItem|scharr5x5x4ToolStripMenuItem|kirsch3x3x4ToolStripMenuItem|kirsch3x3x8ToolStripMenuItem|isotropic3x3x4ToolStripMenuItem|isotropic3x3x8ToolStripMenuItem||Individual Options|biTonalBitmapToolStripMenuItem|booleanJITEdgeDetectionToolStripMenuItem|cartoonEffectToolStripMenuItem1|differenceOfGaussianToolStripMenuItem|gradientBasedEdgeDetectionToolStripMenuItem|morphologicalEdgeDetectionToolStripMenuItem|sharpenEdgeDetectionToolStripMenuItem|oilPaintingCartoonFilterToolStripMenuItem|weightedDifferenceOfGaussianEdgeDetectionToolStripMenuItem|solariseToolStripMenuItem|abstractColourFilterToolStripMenuItem|averageColourFilterToolStripMenuItem|aSCIIArtToolStripMenuItem|erorsionDilationMorphologyToolStripMenuItem|stainedGlassToolStripMenuItem";
            // RemoveEmptyEntries drops the empty piece a leading or trailing "||" would give, so
            // no blank top item appears.
            string[] topEntries = menuDefinition.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);

            for (int topIndex = 0; topIndex < topEntries.Length; topIndex++)
            {
                ToolStripMenuItem topItem = new ToolStripMenuItem();
                if (topEntries[topIndex] == "---")
                {
                    this.filterMenu.DropDownItems.Add(new ToolStripSeparator());
                }
                else if (topEntries[topIndex].IndexOf("|") < 0)
                {
                    // No "|" means a top-level item with no submenu. Example: "Sepia~sepiaItem"
                    // gives Text "Sepia" and Name "sepiaItem". Without a tilde, topTilde is -1 and
                    // Substring(0) makes Name the whole entry, the same as Text.
                    int topTilde = topEntries[topIndex].IndexOf("~");
                    topItem.Text = topTilde < 0 ? topEntries[topIndex] : topEntries[topIndex].Substring(0, topTilde);
                    topItem.Name = topEntries[topIndex].Substring(topTilde + 1);
                    this.filterMenu.DropDownItems.Add(topItem);
                }
                else
                {
                    int topPipe = topEntries[topIndex].IndexOf("|");
                    string topHeader = topEntries[topIndex].Substring(0, topPipe);
                    int topTilde = topHeader.IndexOf("~");
                    topItem.Text = topTilde < 0 ? topHeader : topHeader.Substring(0, topTilde);
                    topItem.Name = topHeader.Substring(topTilde + 1);
                    this.filterMenu.DropDownItems.Add(topItem);

                    // The substring keeps the leading "|", and the split with RemoveEmptyEntries
                    // then discards it. Example: "Image Colour
                    // Filtering|sepiaToolStripMenuItem|invertToolStripMenuItem" gives header
                    // "Image Colour Filtering" with two sub items.
                    string subDefinition = topEntries[topIndex].Substring(topPipe);
                    string[] subEntries = subDefinition.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

                    for (int subIndex = 0; subIndex < subEntries.Length; subIndex++)
                    {
                        ToolStripMenuItem subItem = new ToolStripMenuItem();
                        if (subEntries[subIndex].IndexOf("~") < 0)
                        {
                            // This branch runs only when the entry has no "~", so subTilde is
                            // always -1 and Text and Name are both the whole entry, e.g.
                            // "smoothToolStripMenuItem" for both.
                            int subTilde = subEntries[subIndex].IndexOf("~");
                            subItem.Text = subTilde < 0 ? subEntries[subIndex] : subEntries[subIndex].Substring(0, subTilde);
                            subItem.Name = subEntries[subIndex].Substring(subTilde + 1);
                            topItem.DropDownItems.Add(subItem);
                        }
                        else
                        {
                            int subSeparator = subEntries[subIndex].IndexOf("~");
                            string subHeader = subEntries[subIndex].Substring(0, subSeparator);
                            // The header ends at the first "~", so it holds no tilde: subTilde is
                            // always -1 and Text equals Name.
                            int subTilde = subHeader.IndexOf("~");
                            subItem.Text = subTilde < 0 ? subHeader : subHeader.Substring(0, subTilde);
                            subItem.Name = subHeader.Substring(subTilde + 1);
                            topItem.DropDownItems.Add(subItem);

                            // The leaf part keeps its leading "~", which the split removes.
                            // Example: "Blur~Box~Gauss" gives submenu "Blur" with leaves "Box" and
                            // "Gauss". Because every "~" is consumed by the split, a leaf cannot
                            // carry a separate Text and Name.
                            string leafDefinition = subEntries[subIndex].Substring(subSeparator);
                            string[] leafEntries = leafDefinition.Split(new string[] { "~" }, StringSplitOptions.RemoveEmptyEntries);

                            for (int leafIndex = 0; leafIndex < leafEntries.Length; leafIndex++)
                            {
                                ToolStripMenuItem leafItem = new ToolStripMenuItem();
                                // The split removed every "~", so leafTilde is always -1.
                                int leafTilde = leafEntries[leafIndex].IndexOf("~");
                                leafItem.Text = leafTilde < 0 ? leafEntries[leafIndex] : leafEntries[leafIndex].Substring(0, leafTilde);
                                leafItem.Name = leafEntries[leafIndex].Substring(leafTilde + 1);
                                subItem.DropDownItems.Add(leafItem);
                            }
                        }
                    }
                }
            }

            // Second pass: the click handler goes only on items with no children, so headers just
            // open their submenus. The handler reads only the clicked item's direct parent Text,
            // so a leaf nested under a sub header is not seen as an Individual Options dialog
            // effect.
            for (int topIndex = 0; topIndex < this.filterMenu.DropDownItems.Count; topIndex++)
            {
                ToolStripMenuItem topItem = this.filterMenu.DropDownItems[topIndex] as ToolStripMenuItem;
                // Separators fail the "as" cast and are skipped.
                if (topItem == null)
                {
                    continue;
                }

                if (topItem.DropDownItems.Count == 0)
                {
                    topItem.Click += new EventHandler(this.OnFilterMenuItemClick);
                }

                for (int subIndex = 0; subIndex < topItem.DropDownItems.Count; subIndex++)
                {
                    // A direct cast is enough, because the first pass adds only ToolStripMenuItem
                    // objects below the top level.
                    ToolStripMenuItem subItem = (ToolStripMenuItem)topItem.DropDownItems[subIndex];
                    if (subItem.DropDownItems.Count == 0)
                    {
                        subItem.Click += new EventHandler(this.OnFilterMenuItemClick);
                    }
                    else
                    {
                        for (int leafIndex = 0; leafIndex < subItem.DropDownItems.Count; leafIndex++)
                        {
                            ToolStripMenuItem leafItem = (ToolStripMenuItem)subItem.DropDownItems[leafIndex];
                            leafItem.Click += new EventHandler(this.OnFilterMenuItemClick);
                        }
                    }
                }
            }

            foreach (FontFamily family in FontFamily.Families)
            {
                this.cmbFontFamily.Items.Add(family.Name);
            }

            // This is set after the family list is filled, so the saved font name can match an
            // entry.
            this.cmbFontFamily.Text = ConvertImagesToVideo4dots.Properties.Settings.Default.TextFont;
            // Each toggle shows its saved state by colour: activeColor when on,
            // SystemColors.Control when off. applyButton reflects TextStrikethrough.
            this.boldButton.BackColor = ConvertImagesToVideo4dots.Properties.Settings.Default.TextBold ? this.activeColor : SystemColors.Control;
            this.btnItalics.BackColor = ConvertImagesToVideo4dots.Properties.Settings.Default.TextItalics ? this.activeColor : SystemColors.Control;
            this.btnUnderline.BackColor = ConvertImagesToVideo4dots.Properties.Settings.Default.TextUnderline ? this.activeColor : SystemColors.Control;
            this.applyButton.BackColor = ConvertImagesToVideo4dots.Properties.Settings.Default.TextStrikethrough ? this.activeColor : SystemColors.Control;
            this.btnVertical.BackColor = ConvertImagesToVideo4dots.Properties.Settings.Default.TextVertical ? this.activeColor : SystemColors.Control;
            // The sizes are strings. The saved TextFontSize is converted with ToString at the end
            // so that it compares against these entries.
            this.cmbFontSize.Items.Add("8");
            this.cmbFontSize.Items.Add("10");
            this.cmbFontSize.Items.Add("12");
            this.cmbFontSize.Items.Add("14");
            this.cmbFontSize.Items.Add("18");
            this.cmbFontSize.Items.Add("24");
            this.cmbFontSize.Items.Add("36");
            this.cmbFontSize.Items.Add("48");
            this.cmbFontSize.Items.Add("72");
            this.cmbFontSize.Items.Add("96");
            this.cmbFontSize.Items.Add("120");
            this.cmbFontSize.Items.Add("144");
            this.cmbFontSize.Items.Add("180");
            this.cmbFontSize.Items.Add("240");
            this.cmbFontSize.Items.Add("360");
            this.cmbFontSize.Items.Add("486");
            this.cmbFontSize.Items.Add("720");
            this.cmbFontSize.Items.Add("900");
            this.btnFontColor.BackColor = ConvertImagesToVideo4dots.Properties.Settings.Default.TextFontColor;
            this.cmbFontSize.Text = ConvertImagesToVideo4dots.Properties.Settings.Default.TextFontSize.ToString();
        }
    }
}
