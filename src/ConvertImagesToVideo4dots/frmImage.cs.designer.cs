namespace ConvertImagesToVideo4dots
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class frmImage : CustomForm
    {
        private void InitializeFontOptions(object sender, EventArgs args)
        {
            string menuDefinition = "Basic|New ... | ---|  Close ||Tools|HTML/Xml Editor ||Formatting|Bold\nItalic\nUnderline|Alignment|Left\nCenter\nRight|---|OrderedList~1\nOrderedList~2\nOrderedList~3\nUnorderedList~1\nUnorderedList~2\nUnorderedList~3|---|Indent|Outdent||Special Formatting|Highlight~Yellow\nHighlight~LightBlue\nHighlight~LightGreen|InlineCode~VB\nInlineCode~CS|Heading~Heading1|Heading~Heading2|Heading~Heading3|Heading~MiddleHeading|---|Divider|Blockquote|Blockquote&Cite|HyperLink~Link to Page ...|Reference~Insert Reference||Images & Media~Flash ...\nRealMedia ...\nWindows Media ...|";
            string[] topEntries = menuDefinition.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);

            for (int topIndex = 0; topIndex < topEntries.Length; topIndex++)
            {
                ToolStripMenuItem topItem = new ToolStripMenuItem();
                if (topEntries[topIndex] == "---")
                {
                    this.fontMenu.DropDownItems.Add(new ToolStripSeparator());
                }
                else if (topEntries[topIndex].IndexOf("|") < 0)
                {
                    int topTilde = topEntries[topIndex].IndexOf("~");
                    topItem.Text = topTilde < 0 ? topEntries[topIndex] : topEntries[topIndex].Substring(0, topTilde);
                    topItem.Name = topEntries[topIndex].Substring(topTilde + 1);
                    this.fontMenu.DropDownItems.Add(topItem);
                }
                else
                {
                    int topPipe = topEntries[topIndex].IndexOf("|");
                    string topHeader = topEntries[topIndex].Substring(0, topPipe);
                    int topTilde = topHeader.IndexOf("~");
                    topItem.Text = topTilde < 0 ? topHeader : topHeader.Substring(0, topTilde);
                    topItem.Name = topHeader.Substring(topTilde + 1);
                    this.fontMenu.DropDownItems.Add(topItem);

                    string subDefinition = topEntries[topIndex].Substring(topPipe);
                    string[] subEntries = subDefinition.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

                    for (int subIndex = 0; subIndex < subEntries.Length; subIndex++)
                    {
                        ToolStripMenuItem subItem = new ToolStripMenuItem();
                        if (subEntries[subIndex].IndexOf("~") < 0)
                        {
                            int subTilde = subEntries[subIndex].IndexOf("~");
                            subItem.Text = subTilde < 0 ? subEntries[subIndex] : subEntries[subIndex].Substring(0, subTilde);
                            subItem.Name = subEntries[subIndex].Substring(subTilde + 1);
                            topItem.DropDownItems.Add(subItem);
                        }
                        else
                        {
                            int subSeparator = subEntries[subIndex].IndexOf("~");
                            string subHeader = subEntries[subIndex].Substring(0, subSeparator);
                            int subTilde = subHeader.IndexOf("~");
                            subItem.Text = subTilde < 0 ? subHeader : subHeader.Substring(0, subTilde);
                            subItem.Name = subHeader.Substring(subTilde + 1);
                            topItem.DropDownItems.Add(subItem);

                            string leafDefinition = subEntries[subIndex].Substring(subSeparator);
                            string[] leafEntries = leafDefinition.Split(new string[] { "~" }, StringSplitOptions.RemoveEmptyEntries);

                            for (int leafIndex = 0; leafIndex < leafEntries.Length; leafIndex++)
                            {
                                ToolStripMenuItem leafItem = new ToolStripMenuItem();
                                int leafTilde = leafEntries[leafIndex].IndexOf("~");
                                leafItem.Text = leafTilde < 0 ? leafEntries[leafIndex] : leafEntries[leafIndex].Substring(0, leafTilde);
                                leafItem.Name = leafEntries[leafIndex].Substring(leafTilde + 1);
                                subItem.DropDownItems.Add(leafItem);
                            }
                        }
                    }
                }
            }

            for (int topIndex = 0; topIndex < this.fontMenu.DropDownItems.Count; topIndex++)
            {
                ToolStripMenuItem topItem = this.fontMenu.DropDownItems[topIndex] as ToolStripMenuItem;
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

            this.cmbFontFamily.Text = ConvertImagesToVideo4dots.Properties.Settings.Default.TextFont;
            this.boldButton.BackColor = ConvertImagesToVideo4dots.Properties.Settings.Default.TextBold ? this.activeColor : SystemColors.Control;
            this.btnItalics.BackColor = ConvertImagesToVideo4dots.Properties.Settings.Default.TextItalics ? this.activeColor : SystemColors.Control;
            this.btnUnderline.BackColor = ConvertImagesToVideo4dots.Properties.Settings.Default.TextUnderline ? this.activeColor : SystemColors.Control;
            this.applyButton.BackColor = ConvertImagesToVideo4dots.Properties.Settings.Default.TextStrikethrough ? this.activeColor : SystemColors.Control;
            this.btnVertical.BackColor = ConvertImagesToVideo4dots.Properties.Settings.Default.TextVertical ? this.activeColor : SystemColors.Control;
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
