/*
 * Lets the user pick an output profile from an XML profiles file and set video and audio options,
 * then turns the saved choices into encoder argument strings. On load the form fills a category
 * list and a profile list from that file, fills the option combo boxes from a separate data file,
 * and restores the last option values from application settings. Pressing OK reads the chosen
 * profile's extension and parameters and moves the profile to the front of a recently used list in
 * the profiles file. It also copies the options back into settings. The static helpers later read
 * those settings and the profiles file, with no form open, to build arguments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Licensing;

namespace ConvertImagesToVideo4dots
{
	/// <summary>
	/// Modal dialog whose results are returned through the public Extension and FFMpegParameters
	/// fields and through application settings, once DialogResult is OK.
	/// </summary>
	public class frmOutputFormat : CustomForm
	{
		private ListView lvCategories;
		private ListView lvProfiles;
		private TabControl tabOptions;
		private TabPage tabVideo;
		private ComboBox cmbAspectRatio;
		private Label lblAspectRatio;
		private ComboBox cmbVideoSize;
		private Label lblVideoSize;
		private ComboBox cmbFrameRate;
		private Label lblFrameRate;
		private ComboBox cmbVideoBitrate;
		private Label lblVideoBitrate;
		private TabPage tabAudio;
		private ComboBox cmbVolume;
		private Label lblVolume;
		private ComboBox cmbAudioChannels;
		private Label lblAudioChannels;
		private ComboBox cmbSampleRate;
		private Label lblSampleRate;
		private ComboBox cmbAudioBitrate;
		private Label lblAudioBitrate;
		private TabPage tabAdditional;
		private RichTextBox rtbAdditionalParameters;
		private Label lblAdditionalParameters;
		private Button btnEditProfile;
		private Button btnNewProfile;
		private Label lblProfile;
		private Button btnCancel;
		private Button btnOK;
		private ColumnHeader colCategory;
		private ColumnHeader colProfile;
		private CheckBox chkDeinterlace;
		private Button btnDeleteProfile;
		private OpenFileDialog openFileDialog1;
		private ColorDialog colorDialog1;
		/// <summary>
		/// Kept in the same order as the rows of lvProfiles, so a selected row index in lvProfiles
		/// is also an index into this list; rebuilt on every ShowCategoryProfiles call.
		/// </summary>
		private List<SelectedCategoryProfile> categoryProfiles = new List<SelectedCategoryProfile>();
		/// <summary>
		/// Filled only by btnOK_Click, always starting with the StringTable 54351 prefix.
		/// </summary>
		public string Extension = "";
		public string FFMpegParameters = "";
		/// <summary>
		/// When set, supplies the category and profile to preselect on load instead of the saved
		/// settings.
		/// </summary>
		public OutputFormatResult OutputFormatResult = null;
		private bool forBatchJoin = false;
		private System.ComponentModel.IContainer components = null;
		#region Constructor
		/// <summary>
		/// The flag only changes the window title here; InitializeComponent must run first so the
		/// title set afterwards is not overwritten by the resources.
		/// </summary>
		public frmOutputFormat(bool for_batch_join)
		{
			InitializeComponent();
			forBatchJoin = for_batch_join;
			if (forBatchJoin)
			{
				Text = StringDecoder.Decode(StringTable.Get(57552));
			}
		}
		public frmOutputFormat()
			: this(false)
		{
		}
		/// <summary>
		/// Passing a previous result always opens in batch-join mode and preselects that result's
		/// profile.
		/// </summary>
		public frmOutputFormat(OutputFormatResult res)
			: this(true)
		{
			OutputFormatResult = res;
		}
		#endregion Constructor
		#region NewFunction
		/// <summary>
		/// A new profile is saved by frmProfile itself; on OK the lists are reloaded with the new
		/// profile and its category selected.
		/// </summary>
		private void btnNewProfile_Click(object sender, EventArgs e)
		{
			frmProfile profileForm = new frmProfile(true);
			if (profileForm.ShowDialog() == DialogResult.OK)
			{
				LoadProfiles(profileForm.txtProfileName.Text.Trim(), profileForm.cmbCategory.Text.Trim());
			}
		}

		/// <summary>
		/// Rebuilds both lists from the profiles file. Categories are collected without duplicates
		/// and sorted, and a fixed first item is added. Four named categories are then moved to
		/// positions 1 to 4. The row whose text equals category is selected. Any load failure shows
		/// an error and leaves the lists as they were.
		/// </summary>
		private void LoadProfiles(string profile_name, string category)
		{
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.Load(AppState.ProfilesPath);
			}
			catch
			{
				AppState.ShowError(StringTable.Get(55934));
				return;
			}

			XmlNodeList categoryNodes = doc.SelectNodes(StringTable.Get(56021));
			List<string> categories = new List<string>();
			for (int i = 0; i < categoryNodes.Count; i++)
			{
				string nodeCategory = categoryNodes[i].InnerText;
				// Several profiles share a category, so each category text is added only once.
				if (categories.IndexOf(nodeCategory) < 0)
				{
					categories.Add(nodeCategory);
				}
			}
			categories.Sort();
			
			lvCategories.Items.Clear();
			lvProfiles.Items.Clear();
			ListViewItem itemAll = lvCategories.Items.Add(StringDecoder.Decode(StringTable.Get(56032)));
			for (int i = 0; i < categories.Count; i++)
			{
				ListViewItem item = lvCategories.Items.Add(categories[i]);
				// An empty category selects nothing here; the fallback below then picks the first
				// row.
				if ((category != String.Empty) && (categories[i] == category))
				{
					lvCategories.Items[lvCategories.Items.Count - 1].Selected = true;
				}
			}

			// Each pinned category is removed and reinserted at its fixed slot. If it already sits
			// there, the row is rebuilt in place. Its selection is set again because the
			// reinserted item is a new row.
			for (int i = 0; i < lvCategories.Items.Count; i++)
			{
				if (lvCategories.Items[i].Text == StringDecoder.Decode(StringTable.Get(56063)))
				{
					int iPos = 1;
					string str = StringDecoder.Decode(StringTable.Get(56063));
					lvCategories.Items.RemoveAt(i);
					ListViewItem movedItem = lvCategories.Items.Insert(iPos, str);
					if ((category != String.Empty) && (str == category))
					{
						lvCategories.Items[iPos].Selected = true;
					}
				}
			}			
			// Runs after the first pinning loop so that slot 1 is already filled when this entry
			// goes into slot 2; the same holds for slots 3 and 4 below.
			for (int i = 0; i < lvCategories.Items.Count; i++)
			{
				if (lvCategories.Items[i].Text == StringDecoder.Decode(StringTable.Get(56088)))
				{
					int iPos = 2;
					string str = StringDecoder.Decode(StringTable.Get(56088));
					lvCategories.Items.RemoveAt(i);
					ListViewItem movedItem = lvCategories.Items.Insert(iPos, str);
					if ((category != String.Empty) && (str == category))
					{
						lvCategories.Items[iPos].Selected = true;
					}
				}
			}			

			for (int i = 0; i < lvCategories.Items.Count; i++)
			{
				if (lvCategories.Items[i].Text == StringDecoder.Decode(StringTable.Get(56107)))
				{
					int iPos = 3;
					string str = StringDecoder.Decode(StringTable.Get(56107));
					lvCategories.Items.RemoveAt(i);
					ListViewItem movedItem = lvCategories.Items.Insert(iPos, str);
					if ((category != String.Empty) && (str == category))
					{
						lvCategories.Items[iPos].Selected = true;
					}
				}
			}
			for (int i = 0; i < lvCategories.Items.Count; i++)
			{
				if (lvCategories.Items[i].Text == StringDecoder.Decode(StringTable.Get(56126)))
				{
					int iPos = 4;
					string str = StringDecoder.Decode(StringTable.Get(56126));
					lvCategories.Items.RemoveAt(i);
					ListViewItem movedItem = lvCategories.Items.Insert(iPos, str);
					if ((category != String.Empty) && (str == category))
					{
						lvCategories.Items[iPos].Selected = true;
					}
				}
			}			


			//select first node
			// Nothing is selected when the category is empty, is the fixed first item or is no
			// longer in the file.
			if ((lvCategories.Items.Count > 0) && (lvCategories.SelectedIndices.Count == 0))
			{
				lvCategories.Items[0].Selected = true;
				category = lvCategories.Items[0].Text;
			}

			// This explicit call is what applies profile_name, because the category handler always
			// lists profiles with no preselection.
			ShowCategoryProfiles(category, profile_name);

			// Shrinks the single column by a few pixels so it fits inside the list border without
			// a horizontal scroll bar.
			lvCategories.Columns[0].Width = lvCategories.Width - 7;
			lvProfiles.Columns[0].Width = lvProfiles.Width - 7;
		}

		/// <summary>
		/// Collects every profile's label between a fixed header and footer, with a prefix and
		/// suffix around each label, and puts the result on the clipboard.
		/// </summary>
		public static void ProfilesToText()
		{
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.Load(AppState.ProfilesPath);
			}
			catch
			{
				AppState.ShowError(StringTable.Get(55934));
				return;
			}
			XmlNodeList profileNodes = doc.SelectNodes(StringTable.Get(56143));
			string text = StringTable.Get(56162);
			for (int i = 0; i < profileNodes.Count; i++)
			{
				string label = profileNodes[i].SelectSingleNode(StringTable.Get(56175)).InnerText;
				text = text + StringTable.Get(56186) + label + StringTable.Get(56195);
			}
			text = text + StringTable.Get(56210);
			Clipboard.Clear();
			Clipboard.SetText(text);
		}

		/// <summary>
		/// Needs a selected category row, which LoadProfiles and the selection handler provide
		/// before calling.
		/// </summary>
		private void ShowCategoryProfiles(string category, string selected_profile)
		{
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			try
			{
				doc.Load(AppState.ProfilesPath);
			}
			catch
			{
				AppState.ShowError(StringTable.Get(55934));
				return;
			}

			categoryProfiles = new List<SelectedCategoryProfile>();
			// The fixed first row shows the recently used list that SetLastUsedProfile maintains,
			// in place of a real category.
			if (lvCategories.SelectedIndices[0] == 0)
			{
				XmlNodeList nameNodes = doc.SelectNodes(StringTable.Get(56221));
				for (int i = 0; i < nameNodes.Count; i++)
				{
					// Each entry name is looked up as a profile by building the XPath from prefix,
					// name and suffix. A deleted profile stays in the list and is not shown.
					XmlNode profileNode = doc.SelectSingleNode(StringTable.Get(56252) + nameNodes[i].InnerText + StringTable.Get(56287));
					if (profileNode == null) continue;
					string label = profileNode.SelectSingleNode(StringTable.Get(56175)).InnerText;
					SelectedCategoryProfile selCatPr = new SelectedCategoryProfile();
					selCatPr.Name = nameNodes[i].InnerText;
					selCatPr.Label = label;
					categoryProfiles.Add(selCatPr);
				}
			}
			else
			{
				XmlNodeList categoryNodes = doc.SelectNodes(StringTable.Get(56021));
				for (int i = 0; i < categoryNodes.Count; i++)
				{
					string nodeCategory = categoryNodes[i].InnerText;
					// Profiles are matched through their category child; the label and the name
					// attribute are read from the parent profile element.
					if (nodeCategory == category)
					{
						string label = categoryNodes[i].ParentNode.SelectSingleNode(StringTable.Get(56175)).InnerText;
						string name = categoryNodes[i].ParentNode.Attributes.GetNamedItem(StringTable.Get(56292)).Value;
						bool found = false;
						// Skips a name already added, so a profile listed twice under the same
						// category appears once.
						for (int j = 0; j < categoryProfiles.Count; j++)
						{
							if (categoryProfiles[j].Name == name)
							{
								found = true;
							}
						}
						if (!found)
						{
							SelectedCategoryProfile selCatPr = new SelectedCategoryProfile();
							selCatPr.Name = categoryNodes[i].ParentNode.Attributes.GetNamedItem(StringTable.Get(56292)).Value;
							selCatPr.Label = label;
							categoryProfiles.Add(selCatPr);
						}
					}
				}
			}


			// Sorting here keeps categoryProfiles and the rows added below in the same order.
			categoryProfiles.Sort(new SelectedCategoryComparer());

			lvProfiles.Items.Clear();
			for (int i = 0; i < categoryProfiles.Count; i++)
			{
				ListViewItem item = lvProfiles.Items.Add(categoryProfiles[i].Label);
				// A name that matches no row leaves nothing selected. Only an empty name selects
				// the first row.
				if (selected_profile != String.Empty)
				{
					if (categoryProfiles[i].Name == selected_profile)
					{
						lvProfiles.Items[lvProfiles.Items.Count - 1].Selected = true;
					}
				}
			}

			if ((selected_profile == String.Empty) && (lvProfiles.Items.Count > 0))
			{
				lvProfiles.Items[0].Selected = true;
			}
		}

		/// <summary>
		/// Profiles are loaded before the combo boxes, and the combo boxes are filled before
		/// LoadSettings so saved texts are set on populated lists.
		/// </summary>
		private void frmOutputFormat_Load(object sender, EventArgs e)
		{
			if (OutputFormatResult != null)
			{
				LoadProfiles(OutputFormatResult.selectedProfile, OutputFormatResult.selectedProfileCategory);
			}
			else
			{
				LoadProfiles(Properties.Settings.Default.SelectedProfile, Properties.Settings.Default.SelectedProfileCategory);
			}
			FillComboBoxes();
			LoadSettings();
			// With both set to null, Enter and Escape do not trigger OK or Cancel; only the button
			// clicks close the dialog.
			this.CancelButton = null;
			this.AcceptButton = null;
		}

		/// <summary>
		/// Changing the category always clears any profile preselection. Edit is disabled when no
		/// category is selected.
		/// </summary>
		private void lvCategories_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lvCategories.SelectedIndices.Count > 0)
			{
				ShowCategoryProfiles(lvCategories.SelectedItems[0].Text, "");
				btnEditProfile.Enabled = true;
			}
			else
			{
				btnEditProfile.Enabled = false;
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		/// <summary>
		/// Checks in order: a video size must be entered, then a profile must be selected. Only
		/// then is the file read. The dialog stays open after either error.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (cmbVideoSize.Text.Trim() == String.Empty)
			{
				AppState.ShowError(StringTable.Get(56301));
			}
			else
			{
				if (lvProfiles.SelectedIndices.Count == 0)
				{
					AppState.ShowError(StringTable.Get(56360));
				}
				else
				{
					XmlDocument doc = new XmlDocument();
					try
					{
						doc.Load(AppState.ProfilesPath);
					}
					catch
					{
						AppState.ShowError(StringTable.Get(55934));
						return;
					}

					// The selected row index is valid in categoryProfiles because both were filled
					// in the same order.
					XmlNode profileNode = doc.SelectSingleNode(StringTable.Get(56252) + categoryProfiles[lvProfiles.SelectedIndices[0]].Name + StringTable.Get(56287));
					Extension = profileNode.SelectSingleNode(StringTable.Get(56423)).InnerText;

					if (!Extension.StartsWith(StringTable.Get(54351)))
					{
						Extension = StringTable.Get(54351) + Extension;
					}

					FFMpegParameters = profileNode.SelectSingleNode(StringTable.Get(56430)).InnerText;

					// The category is taken from the selected category row, which may be the fixed
					// first row rather than the profile's own category.
					Properties.Settings.Default.SelectedProfile = categoryProfiles[lvProfiles.SelectedIndices[0]].Name;
					Properties.Settings.Default.SelectedProfileCategory = lvCategories.Items[lvCategories.SelectedIndices[0]].Text;
					// Saves the profiles file before the options are copied into settings;
					// SaveSettings does not itself write settings to disk.
					SetLastUsedProfile(categoryProfiles[lvProfiles.SelectedIndices[0]].Name);

					SaveSettings();
					
					DialogResult = System.Windows.Forms.DialogResult.OK;
				}
			}
		}

		/// <summary>
		/// Static counterpart of the extension step in btnOK_Click, resolved from the profile name
		/// saved in settings, so it works with no form open. It returns an empty string after
		/// showing an error.
		/// </summary>
		public static string GetExtension()
		{
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.Load(AppState.ProfilesPath);
			}
			catch
			{
				AppState.ShowError(StringTable.Get(55934));
				return "";
			}
			XmlNode profileNode = doc.SelectSingleNode(StringTable.Get(56252) + Properties.Settings.Default.SelectedProfile + StringTable.Get(56287));
			// The saved profile may have been deleted since it was chosen.
			if (profileNode == null)
			{
				AppState.ShowError(StringTable.Get(56360));
				return "";
			}
			string extension = profileNode.SelectSingleNode(StringTable.Get(56423)).InnerText;
			if (!extension.StartsWith(StringTable.Get(54351)))
			{
				extension = StringTable.Get(54351) + extension;
			}
			return extension;
		}

		/// <summary>
		/// Returns the parameter text of the profile named in settings, or an empty string after an
		/// error message.
		/// </summary>
		public static string GetEncoderParameters()
		{
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.Load(AppState.ProfilesPath);
			}
			catch
			{
				AppState.ShowError(StringTable.Get(55934));
				return "";
			}
			XmlNode profileNode = doc.SelectSingleNode(StringTable.Get(56252) + Properties.Settings.Default.SelectedProfile + StringTable.Get(56287));
			if (profileNode == null)
			{
				AppState.ShowError(StringTable.Get(56360));
				return "";
			}
			string encoderParameters = profileNode.SelectSingleNode(StringTable.Get(56430)).InnerText;
			return encoderParameters;
		}

		/// <summary>
		/// Moves profile_name to the front of the recently used list and saves the file. An
		/// existing entry is replaced by a new first entry. A name not in the list is prepended
		/// after older entries beyond the first eleven are dropped. For example, a list of twelve
		/// names without this one loses its twelfth entry and then gains the new name at the front.
		/// </summary>
		private void SetLastUsedProfile(string profile_name)
		{
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.Load(AppState.ProfilesPath);
			}
			catch
			{
				AppState.ShowError(StringTable.Get(55934));
				return;
			}
			XmlNodeList nameNodes = doc.SelectNodes(StringTable.Get(56221));

			bool found;

			found = false;
			for (int i = 0; i < nameNodes.Count; i++)
			{
				if (nameNodes[i].InnerText == profile_name)
				{
					found = true;
					XmlNode lastUsedNode = doc.CreateElement(StringTable.Get(56465));
					lastUsedNode.InnerText = profile_name;
					XmlNode prependedNode = nameNodes[i].ParentNode.PrependChild(lastUsedNode);
					XmlNode removedNode = nameNodes[i].ParentNode.RemoveChild(nameNodes[i]);
				}
				// When the name was found, entries from index 12 on are removed. When it was not
				// found, index 11 is removed as well, which leaves room for the new entry.
				if ((i == 11) && !found || i > 11)
				{
					//keep only 12(0-11) latest used presets
					nameNodes[i].ParentNode.RemoveChild(nameNodes[i]);
				}
			}

			if (!found)
			{
				XmlNode lastUsedNode = doc.CreateElement(StringTable.Get(56465));
				lastUsedNode.InnerText = profile_name;
				XmlNode parentNode = doc.SelectSingleNode(StringTable.Get(56492));
				parentNode.PrependChild(lastUsedNode);
			}
			doc.Save(AppState.ProfilesPath);
		}

		/// <summary>
		/// Each combo box starts with an empty item so the user can clear an option. The Get*Args
		/// helpers skip empty settings, so clearing one leaves that option out of the arguments.
		/// </summary>
		private void FillComboBoxes()
		{
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.Load(AppState.DataPath);
			}
			catch
			{
				// On failure no combo box gets any items, though the user can still type values.
				AppState.ShowError(StringTable.Get(49359));
				return;
			}
			XmlNodeList volumeNodes = doc.SelectNodes(StringTable.Get(49462));

			cmbVolume.Items.Add("");
			for (int i = 0; i < volumeNodes.Count; i++)
			{
				cmbVolume.Items.Add(volumeNodes[i].InnerText);
			}

			XmlNodeList audioChannelNodes = doc.SelectNodes(StringTable.Get(56525));

			cmbAudioChannels.Items.Add("");
			for (int i = 0; i < audioChannelNodes.Count; i++)
			{
				cmbAudioChannels.Items.Add(audioChannelNodes[i].InnerText);
			}

			XmlNodeList videoSizeNodes = doc.SelectNodes(StringTable.Get(56554));

			cmbVideoSize.Items.Add("");
			for (int i = 0; i < videoSizeNodes.Count; i++)
			{
				cmbVideoSize.Items.Add(videoSizeNodes[i].InnerText);
			}

			XmlNodeList aspectRatioNodes = doc.SelectNodes(StringTable.Get(56577));

			cmbAspectRatio.Items.Add("");
			for (int i = 0; i < aspectRatioNodes.Count; i++)
			{
				cmbAspectRatio.Items.Add(aspectRatioNodes[i].InnerText);
			}

			XmlNodeList videoBitrateNodes = doc.SelectNodes(StringTable.Get(56604));

			cmbVideoBitrate.Items.Add("");
			for (int i = 0; i < videoBitrateNodes.Count; i++)
			{
				cmbVideoBitrate.Items.Add(videoBitrateNodes[i].InnerText);
			}

			XmlNodeList audioBitrateNodes = doc.SelectNodes(StringTable.Get(56633));

			cmbAudioBitrate.Items.Add("");
			for (int i = 0; i < audioBitrateNodes.Count; i++)
			{
				cmbAudioBitrate.Items.Add(audioBitrateNodes[i].InnerText);
			}

			XmlNodeList sampleRateNodes = doc.SelectNodes(StringTable.Get(56662));

			cmbSampleRate.Items.Add("");
			for (int i = 0; i < sampleRateNodes.Count; i++)
			{
				cmbSampleRate.Items.Add(sampleRateNodes[i].InnerText);
			}

			XmlNodeList frameRateNodes = doc.SelectNodes(StringTable.Get(56697));

			cmbFrameRate.Items.Add("");
			for (int i = 0; i < frameRateNodes.Count; i++)
			{
				cmbFrameRate.Items.Add(frameRateNodes[i].InnerText);
			}
		}

		/// <summary>
		/// Mirror of SaveSettings; both must list the same ten settings.
		/// </summary>
		private void LoadSettings()
		{
			cmbVideoBitrate.Text = Properties.Settings.Default.OFVideoBitrate;
			cmbFrameRate.Text = Properties.Settings.Default.OFFrameRate;
			cmbVideoSize.Text = Properties.Settings.Default.OFVideoSize;
			cmbVolume.Text = Properties.Settings.Default.OFVolume;
			cmbAudioBitrate.Text = Properties.Settings.Default.OFAudioBitrate;
			cmbAudioChannels.Text = Properties.Settings.Default.OFAudioChannels;
			cmbSampleRate.Text = Properties.Settings.Default.OFSampleRate;
			cmbAspectRatio.Text = Properties.Settings.Default.OFAspectRatio;
			chkDeinterlace.Checked = Properties.Settings.Default.OFDeinterlace;
			rtbAdditionalParameters.Text = Properties.Settings.Default.OFAdditionalParameters;
		}

		private void SaveSettings()
		{
			Properties.Settings.Default.OFVideoBitrate = cmbVideoBitrate.Text;
			Properties.Settings.Default.OFFrameRate = cmbFrameRate.Text;
			Properties.Settings.Default.OFVideoSize = cmbVideoSize.Text;
			Properties.Settings.Default.OFVolume = cmbVolume.Text;
			Properties.Settings.Default.OFAudioBitrate = cmbAudioBitrate.Text;
			Properties.Settings.Default.OFAudioChannels = cmbAudioChannels.Text;
			Properties.Settings.Default.OFSampleRate = cmbSampleRate.Text;
			Properties.Settings.Default.OFAspectRatio = cmbAspectRatio.Text;
			Properties.Settings.Default.OFDeinterlace = chkDeinterlace.Checked;
			Properties.Settings.Default.OFAdditionalParameters = rtbAdditionalParameters.Text;
		}

		/// <summary>
		/// The reload strips one StringTable string from the edited name and category, so the
		/// lookup matches the values frmProfile stored.
		/// </summary>
		private void btnEditProfile_Click(object sender, EventArgs e)
		{
			if (lvProfiles.SelectedIndices.Count == 0)
			{
				AppState.ShowError(StringTable.Get(56360));
			}
			else
			{
				frmProfile profileForm = new frmProfile(categoryProfiles[lvProfiles.SelectedIndices[0]].Name);
				if (profileForm.ShowDialog() == DialogResult.OK)
				{
					LoadProfiles(profileForm.txtProfileName.Text.Trim().Replace(StringTable.Get(48169), ""), profileForm.cmbCategory.Text.Trim().Replace(StringTable.Get(48169), ""));
				}
			}
		}

		/// <summary>
		/// After the user confirms, the profile element is removed and the file is saved. The
		/// handler is then called directly to rebuild the profile list for the current category.
		/// The recently used list keeps the name.
		/// </summary>
		private void btnDeleteProfile_Click(object sender, EventArgs e)
		{
			if (lvProfiles.SelectedIndices.Count == 0)
			{
				AppState.ShowError(StringTable.Get(56360));
			}
			else
			{
				if (AppState.AskQuestion(StringTable.Get(56720), StringDecoder.Decode(StringTable.Get(56823))) == DialogResult.Yes)
				{
					XmlDocument doc = new XmlDocument();
					try
					{
						doc.Load(AppState.ProfilesPath);
					}
					catch
					{
						AppState.ShowError(StringTable.Get(55934));
						return;
					}
					XmlNode profileNode = doc.SelectSingleNode(StringTable.Get(56252) + categoryProfiles[lvProfiles.SelectedIndices[0]].Name + StringTable.Get(56287));

					XmlNode removedNode = profileNode.ParentNode.RemoveChild(profileNode);
					doc.Save(AppState.ProfilesPath);

					lvCategories_SelectedIndexChanged(null, null);
				}
			}
		}

		/// <summary>
		/// Lower-cases the text and removes two StringTable strings. A null input throws inside the
		/// try and yields an empty string.
		/// </summary>
		public static string GetSampleRate(string sample_rate)
		{
			try
			{
				return sample_rate.ToLower().Replace(StringTable.Get(56856), "").Replace(StringTable.Get(56863), "");
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Cuts out the part from the opening marker to the closing marker, both included, then
		/// removes one more string and trims. For X, then the opening marker, then Y, then the
		/// closing marker, then Z, this gives XZ before the final removal.
		/// </summary>
		public static string GetFrameRate(string frame_rate)
		{
			try
			{
				int pos = frame_rate.IndexOf(StringTable.Get(56868));
				if (pos >= 0)
				{
					int pos2 = frame_rate.IndexOf(StringTable.Get(56871), pos);
					frame_rate = frame_rate.Substring(0, pos) + frame_rate.Substring(pos2 + 1);
				}
				frame_rate = frame_rate.Replace(StringTable.Get(56874), "").Trim();
				return frame_rate;
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Keeps only the text between the opening and closing markers, then swaps one separator
		/// for another. If the closing marker is missing, Substring gets a negative length and
		/// throws, and the catch returns an empty string.
		/// </summary>
		public static string GetVideoSize(string video_size)
		{
			try
			{
				if (video_size.IndexOf(StringTable.Get(56868)) >= 0)
				{
					int pos = video_size.IndexOf(StringTable.Get(56868));
					int pos2 = video_size.IndexOf(StringTable.Get(56871), pos);
					video_size = video_size.Substring(pos + 1, pos2 - pos - 1);
				}

				return video_size.Replace(StringTable.Get(48500), StringTable.Get(50469));
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Each non-empty audio setting adds its option text. The volume becomes filter text. A
		/// value holding the marker after its first character is read as a percentage: 150 followed
		/// by the marker gives 150 / 100 = 1.5. The number is parsed with a fixed culture after a
		/// separator swap, and its string form is swapped back.
		/// </summary>
		public static OutputFormatArgs GetAudioArgs()
		{
			OutputFormatArgs ret = new OutputFormatArgs();
			string args = "";
			if (Properties.Settings.Default.OFAudioBitrate != String.Empty) args = args + StringTable.Get(56881) + Properties.Settings.Default.OFAudioBitrate;
			if (Properties.Settings.Default.OFSampleRate != String.Empty) args = args + StringTable.Get(56894) + GetSampleRate(Properties.Settings.Default.OFSampleRate);
			if (Properties.Settings.Default.OFAudioChannels != String.Empty) args = args + StringTable.Get(56905) + Properties.Settings.Default.OFAudioChannels;
			string filter_args = "";

			if (Properties.Settings.Default.OFVolume != String.Empty)
			{
				if (Properties.Settings.Default.OFVolume.IndexOf(StringTable.Get(15337)) > 0)
				{
					string volume = Properties.Settings.Default.OFVolume.Replace(StringTable.Get(15337), "");
					decimal volumePercent = decimal.Parse(volume.Replace(StringTable.Get(48172), StringTable.Get(54351)), new System.Globalization.CultureInfo(StringTable.Get(46365)));
					decimal hundred = new Decimal(100);
					decimal volumeFactor = volumePercent / hundred;
					filter_args += StringTable.Get(56916) + volumeFactor.ToString().Replace(StringTable.Get(48172), StringTable.Get(54351));
				}
				else
				{
					filter_args += StringTable.Get(56916) + Properties.Settings.Default.OFVolume;
				}
			}
			ret.MainArgs = args;
			ret.FilterArgs = filter_args;

			return ret;
		}
		/// <summary>
		/// The main arguments are the profile's encoder parameters, the options built here and the
		/// additional parameters, joined by a separator. GetEncoderParameters may show an error and
		/// contribute an empty string. FilterArgs is set only when deinterlacing is on.
		/// </summary>
		public static OutputFormatArgs GetVideoArgs()
		{
			OutputFormatArgs ret = new OutputFormatArgs();
			string args = "";
			if (Properties.Settings.Default.OFVideoBitrate != String.Empty) args = args + StringTable.Get(56931) + Properties.Settings.Default.OFVideoBitrate;
			if (Properties.Settings.Default.OFFrameRate != String.Empty) args = args + StringTable.Get(56944) + GetFrameRate(Properties.Settings.Default.OFFrameRate);
			if (Properties.Settings.Default.OFVideoSize != String.Empty) args = args + StringTable.Get(56953) + GetVideoSize(Properties.Settings.Default.OFVideoSize);
			if (Properties.Settings.Default.OFAspectRatio != String.Empty) args = args + StringTable.Get(56962) + Properties.Settings.Default.OFAspectRatio;

			ret.MainArgs = GetEncoderParameters() + StringTable.Get(47999) + args + StringTable.Get(47999) + Properties.Settings.Default.OFAdditionalParameters;
			if (Properties.Settings.Default.OFDeinterlace)
			{
				ret.FilterArgs = StringTable.Get(56981);
			}
			return ret;
		}
		#endregion NewFunction

		/// <summary>
		/// Designer pattern: the component container is disposed only on explicit disposal, before
		/// the base form releases its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the controls, applies localized layout from resources and wires the click,
		/// selection and Load handlers; frmOutputFormat_Load only runs because of the handler
		/// attached here.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOutputFormat));
			openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			colorDialog1 = new System.Windows.Forms.ColorDialog();
			btnDeleteProfile = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			btnOK = new System.Windows.Forms.Button();
			lblProfile = new System.Windows.Forms.Label();
			btnNewProfile = new System.Windows.Forms.Button();
			btnEditProfile = new System.Windows.Forms.Button();
			tabOptions = new System.Windows.Forms.TabControl();
			tabVideo = new System.Windows.Forms.TabPage();
			chkDeinterlace = new System.Windows.Forms.CheckBox();
			cmbAspectRatio = new System.Windows.Forms.ComboBox();
			lblAspectRatio = new System.Windows.Forms.Label();
			cmbVideoSize = new System.Windows.Forms.ComboBox();
			lblVideoSize = new System.Windows.Forms.Label();
			cmbFrameRate = new System.Windows.Forms.ComboBox();
			lblFrameRate = new System.Windows.Forms.Label();
			cmbVideoBitrate = new System.Windows.Forms.ComboBox();
			lblVideoBitrate = new System.Windows.Forms.Label();
			tabAudio = new System.Windows.Forms.TabPage();
			cmbVolume = new System.Windows.Forms.ComboBox();
			lblVolume = new System.Windows.Forms.Label();
			cmbAudioChannels = new System.Windows.Forms.ComboBox();
			lblAudioChannels = new System.Windows.Forms.Label();
			cmbSampleRate = new System.Windows.Forms.ComboBox();
			lblSampleRate = new System.Windows.Forms.Label();
			cmbAudioBitrate = new System.Windows.Forms.ComboBox();
			lblAudioBitrate = new System.Windows.Forms.Label();
			tabAdditional = new System.Windows.Forms.TabPage();
			rtbAdditionalParameters = new System.Windows.Forms.RichTextBox();
			lblAdditionalParameters = new System.Windows.Forms.Label();
			lvProfiles = new System.Windows.Forms.ListView();
			colProfile = new System.Windows.Forms.ColumnHeader();
			lvCategories = new System.Windows.Forms.ListView();
			colCategory = new System.Windows.Forms.ColumnHeader();
			tabOptions.SuspendLayout();
			tabVideo.SuspendLayout();
			tabAudio.SuspendLayout();
			tabAdditional.SuspendLayout();
			this.SuspendLayout();
			// 
			// openFileDialog1
			// 
			openFileDialog1.FileName = StringTable.Get(51386);
			// 
			// btnDeleteProfile
			// 
			resources.ApplyResources(btnDeleteProfile, StringTable.Get(56992));
			btnDeleteProfile.Image = ImageResources.delete;
			btnDeleteProfile.Name = StringTable.Get(56992);
			btnDeleteProfile.UseVisualStyleBackColor = true;
			btnDeleteProfile.Click += new System.EventHandler(btnDeleteProfile_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(btnCancel, StringTable.Get(57025));
			btnCancel.Image = ImageResources.exit;
			btnCancel.Name = StringTable.Get(57025);
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			// 
			// btnOK
			// 
			resources.ApplyResources(btnOK, StringTable.Get(57046));
			btnOK.Image = ImageResources.check;
			btnOK.Name = StringTable.Get(57046);
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new System.EventHandler(btnOK_Click);
			// 
			// lblProfile
			// 
			resources.ApplyResources(lblProfile, StringTable.Get(53569));
			lblProfile.BackColor = System.Drawing.Color.Transparent;
			lblProfile.ForeColor = System.Drawing.Color.DarkBlue;
			lblProfile.Name = StringTable.Get(53569);
			// 
			// btnNewProfile
			// 
			resources.ApplyResources(btnNewProfile, StringTable.Get(57059));
			btnNewProfile.Image = ImageResources.document_new;
			btnNewProfile.Name = StringTable.Get(57059);
			btnNewProfile.UseVisualStyleBackColor = true;
			btnNewProfile.Click += new System.EventHandler(btnNewProfile_Click);
			// 
			// btnEditProfile
			// 
			resources.ApplyResources(btnEditProfile, StringTable.Get(57086));
			btnEditProfile.Image = ImageResources.edit;
			btnEditProfile.Name = StringTable.Get(57086);
			btnEditProfile.UseVisualStyleBackColor = true;
			btnEditProfile.Click += new System.EventHandler(btnEditProfile_Click);
			// 
			// tabOptions
			// 
			resources.ApplyResources(tabOptions, StringTable.Get(53483));
			tabOptions.Controls.Add(tabVideo);
			tabOptions.Controls.Add(tabAudio);
			tabOptions.Controls.Add(tabAdditional);
			tabOptions.Name = StringTable.Get(53483);
			tabOptions.SelectedIndex = 0;
			// 
			// tabVideo
			// 
			tabVideo.Controls.Add(chkDeinterlace);
			tabVideo.Controls.Add(cmbAspectRatio);
			tabVideo.Controls.Add(lblAspectRatio);
			tabVideo.Controls.Add(cmbVideoSize);
			tabVideo.Controls.Add(lblVideoSize);
			tabVideo.Controls.Add(cmbFrameRate);
			tabVideo.Controls.Add(lblFrameRate);
			tabVideo.Controls.Add(cmbVideoBitrate);
			tabVideo.Controls.Add(lblVideoBitrate);
			resources.ApplyResources(tabVideo, StringTable.Get(53506));
			tabVideo.Name = StringTable.Get(53506);
			tabVideo.UseVisualStyleBackColor = true;
			// 
			// chkDeinterlace
			// 
			resources.ApplyResources(chkDeinterlace, StringTable.Get(57115));
			chkDeinterlace.ForeColor = System.Drawing.Color.DarkBlue;
			chkDeinterlace.Name = StringTable.Get(57115);
			chkDeinterlace.UseVisualStyleBackColor = true;
			// 
			// cmbAspectRatio
			// 
			cmbAspectRatio.FormattingEnabled = true;
			resources.ApplyResources(cmbAspectRatio, StringTable.Get(57144));
			cmbAspectRatio.Name = StringTable.Get(57144);
			// 
			// lblAspectRatio
			// 
			resources.ApplyResources(lblAspectRatio, StringTable.Get(14502));
			lblAspectRatio.ForeColor = System.Drawing.Color.DarkBlue;
			lblAspectRatio.Name = StringTable.Get(14502);
			// 
			// cmbVideoSize
			// 
			cmbVideoSize.FormattingEnabled = true;
			resources.ApplyResources(cmbVideoSize, StringTable.Get(57183));
			cmbVideoSize.Name = StringTable.Get(57183);
			// 
			// lblVideoSize
			// 
			resources.ApplyResources(lblVideoSize, StringTable.Get(14372));
			lblVideoSize.ForeColor = System.Drawing.Color.DarkBlue;
			lblVideoSize.Name = StringTable.Get(14372);
			// 
			// cmbFrameRate
			// 
			cmbFrameRate.FormattingEnabled = true;
			resources.ApplyResources(cmbFrameRate, StringTable.Get(57208));
			cmbFrameRate.Name = StringTable.Get(57208);
			// 
			// lblFrameRate
			// 
			resources.ApplyResources(lblFrameRate, StringTable.Get(14247));
			lblFrameRate.ForeColor = System.Drawing.Color.DarkBlue;
			lblFrameRate.Name = StringTable.Get(14247);
			// 
			// cmbVideoBitrate
			// 
			cmbVideoBitrate.FormattingEnabled = true;
			resources.ApplyResources(cmbVideoBitrate, StringTable.Get(57243));
			cmbVideoBitrate.Name = StringTable.Get(57243);
			// 
			// lblVideoBitrate
			// 
			resources.ApplyResources(lblVideoBitrate, StringTable.Get(14281));
			lblVideoBitrate.ForeColor = System.Drawing.Color.DarkBlue;
			lblVideoBitrate.Name = StringTable.Get(14281);
			// 
			// tabAudio
			// 
			tabAudio.Controls.Add(cmbVolume);
			tabAudio.Controls.Add(lblVolume);
			tabAudio.Controls.Add(cmbAudioChannels);
			tabAudio.Controls.Add(lblAudioChannels);
			tabAudio.Controls.Add(cmbSampleRate);
			tabAudio.Controls.Add(lblSampleRate);
			tabAudio.Controls.Add(cmbAudioBitrate);
			tabAudio.Controls.Add(lblAudioBitrate);
			resources.ApplyResources(tabAudio, StringTable.Get(53552));
			tabAudio.Name = StringTable.Get(53552);
			tabAudio.UseVisualStyleBackColor = true;
			// 
			// cmbVolume
			// 
			cmbVolume.FormattingEnabled = true;
			resources.ApplyResources(cmbVolume, StringTable.Get(53653));
			cmbVolume.Name = StringTable.Get(53653);
			// 
			// lblVolume
			// 
			resources.ApplyResources(lblVolume, StringTable.Get(53761));
			lblVolume.ForeColor = System.Drawing.Color.DarkBlue;
			lblVolume.Name = StringTable.Get(53761);
			// 
			// cmbAudioChannels
			// 
			cmbAudioChannels.FormattingEnabled = true;
			resources.ApplyResources(cmbAudioChannels, StringTable.Get(57274));
			cmbAudioChannels.Name = StringTable.Get(57274);
			// 
			// lblAudioChannels
			// 
			resources.ApplyResources(lblAudioChannels, StringTable.Get(15093));
			lblAudioChannels.ForeColor = System.Drawing.Color.DarkBlue;
			lblAudioChannels.Name = StringTable.Get(15093);
			// 
			// cmbSampleRate
			// 
			cmbSampleRate.FormattingEnabled = true;
			resources.ApplyResources(cmbSampleRate, StringTable.Get(57307));
			cmbSampleRate.Name = StringTable.Get(57307);
			// 
			// lblSampleRate
			// 
			resources.ApplyResources(lblSampleRate, StringTable.Get(17887));
			lblSampleRate.ForeColor = System.Drawing.Color.DarkBlue;
			lblSampleRate.Name = StringTable.Get(17887);
			// 
			// cmbAudioBitrate
			// 
			cmbAudioBitrate.FormattingEnabled = true;
			resources.ApplyResources(cmbAudioBitrate, StringTable.Get(57334));
			cmbAudioBitrate.Name = StringTable.Get(57334);
			// 
			// lblAudioBitrate
			// 
			resources.ApplyResources(lblAudioBitrate, StringTable.Get(14580));
			lblAudioBitrate.ForeColor = System.Drawing.Color.DarkBlue;
			lblAudioBitrate.Name = StringTable.Get(14580);
			// 
			// tabAdditional
			// 
			tabAdditional.Controls.Add(rtbAdditionalParameters);
			tabAdditional.Controls.Add(lblAdditionalParameters);
			resources.ApplyResources(tabAdditional, StringTable.Get(57365));
			tabAdditional.Name = StringTable.Get(57365);
			tabAdditional.UseVisualStyleBackColor = true;
			// 
			// rtbAdditionalParameters
			// 
			resources.ApplyResources(rtbAdditionalParameters, StringTable.Get(57382));
			rtbAdditionalParameters.Name = StringTable.Get(57382);
			// 
			// lblAdditionalParameters
			// 
			resources.ApplyResources(lblAdditionalParameters, StringTable.Get(53774));
			lblAdditionalParameters.ForeColor = System.Drawing.Color.DarkBlue;
			lblAdditionalParameters.Name = StringTable.Get(53774);
			// 
			// lvProfiles
			// 
			resources.ApplyResources(lvProfiles, StringTable.Get(57427));
			lvProfiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
colProfile});
			lvProfiles.FullRowSelect = true;
			lvProfiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			lvProfiles.HideSelection = false;
			lvProfiles.MultiSelect = false;
			lvProfiles.Name = StringTable.Get(57427);
			lvProfiles.ShowGroups = false;
			lvProfiles.UseCompatibleStateImageBehavior = false;
			lvProfiles.View = System.Windows.Forms.View.Details;
			// 
			// colProfile
			// 
			resources.ApplyResources(colProfile, StringTable.Get(57446));
			// 
			// lvCategories
			// 
			resources.ApplyResources(lvCategories, StringTable.Get(57473));
			lvCategories.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
colCategory});
			lvCategories.FullRowSelect = true;
			lvCategories.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			lvCategories.HideSelection = false;
			lvCategories.MultiSelect = false;
			lvCategories.Name = StringTable.Get(57473);
			lvCategories.ShowGroups = false;
			lvCategories.UseCompatibleStateImageBehavior = false;
			lvCategories.View = System.Windows.Forms.View.Details;
			lvCategories.SelectedIndexChanged += new System.EventHandler(lvCategories_SelectedIndexChanged);
			// 
			// colCategory
			// 
			resources.ApplyResources(colCategory, StringTable.Get(57494));
			// 
			// frmOutputFormat
			// 
			resources.ApplyResources(this, StringTable.Get(14593));
			this.Controls.Add(btnDeleteProfile);
			this.Controls.Add(btnCancel);
			this.Controls.Add(btnOK);
			this.Controls.Add(lblProfile);
			this.Controls.Add(btnNewProfile);
			this.Controls.Add(btnEditProfile);
			this.Controls.Add(tabOptions);
			this.Controls.Add(lvProfiles);
			this.Controls.Add(lvCategories);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = StringTable.Get(57521);
			Load += new System.EventHandler(frmOutputFormat_Load);
			tabOptions.ResumeLayout(false);
			tabVideo.ResumeLayout(false);
			tabVideo.PerformLayout();
			tabAudio.ResumeLayout(false);
			tabAudio.PerformLayout();
			tabAdditional.ResumeLayout(false);
			tabAdditional.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
