/*
 * Builds a nested help menu under a supplied menu item and opens a stored target when one of its
 * entries is clicked. Initialize fills three string lists from StringTable, then walks them
 * together. Each title in topicTitles becomes a submenu, and it takes the next run of topicLinks
 * entries up to a sentinel entry. Each link item carries, in its Tag, the linkTargets entry at the
 * same running position. HelpLink_Click later reads that Tag back and passes it to Process.Start.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace Licensing {
	class HelpMenuManager {
		/// <summary>
		/// Parent menu received in Initialize; the topic submenus are added to its DropDownItems.
		/// </summary>
		private ToolStripMenuItem helpMenuItem = null;

		/// <summary>
		/// Submenu captions, one per topic and in display order; the loop in Initialize makes one
		/// submenu for each entry.
		/// </summary>
		private System.Collections.Generic.List <string> topicTitles = new System.Collections.Generic.List < string >();
		/// <summary>
		/// Flat list of link captions for all topics, with the StringTable.Get(745) entry marking
		/// where one topic's run ends and the next begins.
		/// </summary>
		private System.Collections.Generic.List <string> topicLinks = new System.Collections.Generic.List < string >();
		/// <summary>
		/// Link targets read by position: linkTargets[c] is taken with the same running index c
		/// that walks topicLinks, sentinel slots included, so both lists must stay aligned entry
		/// for entry.
		/// </summary>
		private System.Collections.Generic.List <string> linkTargets = new System.Collections.Generic.List < string >();
		
	public HelpMenuManager () {
			
		}
		
	/// <summary>
	/// Appends to the three lists and to menuItem without clearing them first, so a second call
	/// would add a second copy of every topic; it is meant to run once per manager. Only the titles
	/// go through StringDecoder.Decode; link captions and targets are used as StringTable returns
	/// them.
	/// </summary>
	public void Initialize (ToolStripMenuItem menuItem) {
			helpMenuItem = menuItem;
			
			topicTitles.Add (StringDecoder.Decode (StringTable.Get (1626)));
			topicTitles.Add (StringDecoder.Decode (StringTable.Get (1663)));
			topicTitles.Add (StringDecoder.Decode (StringTable.Get (1700)));
			topicTitles.Add (StringDecoder.Decode (StringTable.Get (1739)));
			topicTitles.Add (StringDecoder.Decode (StringTable.Get (1772)));
			topicTitles.Add (StringDecoder.Decode (StringTable.Get (1829)));
			topicTitles.Add (StringDecoder.Decode (StringTable.Get (1862)));
			topicTitles.Add (StringDecoder.Decode (StringTable.Get (1897)));
			topicTitles.Add (StringDecoder.Decode (StringTable.Get (1942)));
			topicTitles.Add (StringDecoder.Decode (StringTable.Get (1985)));
			topicTitles.Add (StringDecoder.Decode (StringTable.Get (2026)));
			
			linkTargets.Add (StringTable.Get (2063));
			linkTargets.Add (StringTable.Get (2168));
			linkTargets.Add (StringTable.Get (2289));
			linkTargets.Add (StringTable.Get (2410));
			linkTargets.Add (StringTable.Get (2505));
			linkTargets.Add (StringTable.Get (2612));
			linkTargets.Add (StringTable.Get (2717));
			linkTargets.Add (StringTable.Get (2822));
			linkTargets.Add (StringTable.Get (2927));
			linkTargets.Add (StringTable.Get (3032));
			linkTargets.Add (StringTable.Get (3141));
			
			linkTargets.Add (StringTable.Get (3258));
			linkTargets.Add (StringTable.Get (3377));
			linkTargets.Add (StringTable.Get (3486));
			linkTargets.Add (StringTable.Get (3591));
			linkTargets.Add (StringTable.Get (3700));
			linkTargets.Add (StringTable.Get (3809));
			linkTargets.Add (StringTable.Get (3918));
			linkTargets.Add (StringTable.Get (4027));
			linkTargets.Add (StringTable.Get (4136));
			linkTargets.Add (StringTable.Get (4247));
			
			linkTargets.Add (StringTable.Get (4356));
			linkTargets.Add (StringTable.Get (4465));
			linkTargets.Add (StringTable.Get (745));
			linkTargets.Add (StringTable.Get (4574));
			linkTargets.Add (StringTable.Get (4683));
			linkTargets.Add (StringTable.Get (4790));
			linkTargets.Add (StringTable.Get (4891));
			linkTargets.Add (StringTable.Get (5000));
			linkTargets.Add (StringTable.Get (5105));
			linkTargets.Add (StringTable.Get (5216));
			
			linkTargets.Add (StringTable.Get (745));
			linkTargets.Add (StringTable.Get (5325));
			linkTargets.Add (StringTable.Get (5440));
			linkTargets.Add (StringTable.Get (5543));
			linkTargets.Add (StringTable.Get (5662));
			linkTargets.Add (StringTable.Get (5779));
			linkTargets.Add (StringTable.Get (5892));
			linkTargets.Add (StringTable.Get (6001));
			linkTargets.Add (StringTable.Get (6122));
			linkTargets.Add (StringTable.Get (745));
			linkTargets.Add (StringTable.Get (6233));
			
			linkTargets.Add (StringTable.Get (6344));
			linkTargets.Add (StringTable.Get (6451));
			linkTargets.Add (StringTable.Get (6546));
			linkTargets.Add (StringTable.Get (6655));
			linkTargets.Add (StringTable.Get (6764));
			linkTargets.Add (StringTable.Get (6873));
			linkTargets.Add (StringTable.Get (6964));
			
			linkTargets.Add (StringTable.Get (745));
			linkTargets.Add (StringTable.Get (7075));
			linkTargets.Add (StringTable.Get (7174));
			linkTargets.Add (StringTable.Get (7283));
			
			linkTargets.Add (StringTable.Get (7386));
			linkTargets.Add (StringTable.Get (7483));
			linkTargets.Add (StringTable.Get (7568));
			linkTargets.Add (StringTable.Get (7659));
			linkTargets.Add (StringTable.Get (7764));
			linkTargets.Add (StringTable.Get (745));
			linkTargets.Add (StringTable.Get (7863));
			linkTargets.Add (StringTable.Get (7962));
			linkTargets.Add (StringTable.Get (8051));
			linkTargets.Add (StringTable.Get (8160));
			
			linkTargets.Add (StringTable.Get (745));
			linkTargets.Add (StringTable.Get (8261));
			linkTargets.Add (StringTable.Get (8376));
			linkTargets.Add (StringTable.Get (8491));
			
			linkTargets.Add (StringTable.Get (745));
			linkTargets.Add (StringTable.Get (8606));
			linkTargets.Add (StringTable.Get (8709));
			linkTargets.Add (StringTable.Get (8806));
			linkTargets.Add (StringTable.Get (8911));
			linkTargets.Add (StringTable.Get (9004));
			linkTargets.Add (StringTable.Get (745));
			linkTargets.Add (StringTable.Get (9107));
			linkTargets.Add (StringTable.Get (9216));
			linkTargets.Add (StringTable.Get (9313));
			linkTargets.Add (StringTable.Get (9408));
			
			linkTargets.Add (StringTable.Get (745));
			linkTargets.Add (StringTable.Get (9503));
			linkTargets.Add (StringTable.Get (9592));
			
			linkTargets.Add (StringTable.Get (745));
			linkTargets.Add (StringTable.Get (9695));
			
			topicLinks.Add (StringTable.Get (9788));
			topicLinks.Add (StringTable.Get (9831));
			topicLinks.Add (StringTable.Get (9894));
			topicLinks.Add (StringTable.Get (9929));
			topicLinks.Add (StringTable.Get (9964));
			topicLinks.Add (StringTable.Get (10003));
			topicLinks.Add (StringTable.Get (10040));
			topicLinks.Add (StringTable.Get (10077));
			topicLinks.Add (StringTable.Get (10114));
			topicLinks.Add (StringTable.Get (10151));
			topicLinks.Add (StringTable.Get (10192));
			topicLinks.Add (StringTable.Get (10241));
			topicLinks.Add (StringTable.Get (10292));
			topicLinks.Add (StringTable.Get (10333));
			topicLinks.Add (StringTable.Get (10370));
			
			topicLinks.Add (StringTable.Get (10411));
			topicLinks.Add (StringTable.Get (10452));
			topicLinks.Add (StringTable.Get (10493));
			topicLinks.Add (StringTable.Get (10534));
			topicLinks.Add (StringTable.Get (10575));
			topicLinks.Add (StringTable.Get (10618));
			topicLinks.Add (StringTable.Get (10659));
			topicLinks.Add (StringTable.Get (10700));
			
			topicLinks.Add (StringTable.Get (745));
			topicLinks.Add (StringTable.Get (10741));
			topicLinks.Add (StringTable.Get (10790));
			topicLinks.Add (StringTable.Get (10835));
			topicLinks.Add (StringTable.Get (10874));
			
			topicLinks.Add (StringTable.Get (10921));
			topicLinks.Add (StringTable.Get (10964));
			topicLinks.Add (StringTable.Get (11015));
			topicLinks.Add (StringTable.Get (745));
			
			topicLinks.Add (StringTable.Get (11062));
			topicLinks.Add (StringTable.Get (11117));
			topicLinks.Add (StringTable.Get (11160));
			topicLinks.Add (StringTable.Get (11219));
			topicLinks.Add (StringTable.Get (11276));
			topicLinks.Add (StringTable.Get (11341));
			topicLinks.Add (StringTable.Get (11402));
			topicLinks.Add (StringTable.Get (11475));
			
			topicLinks.Add (StringTable.Get (745));
			topicLinks.Add (StringTable.Get (11538));
			topicLinks.Add (StringTable.Get (11589));
			topicLinks.Add (StringTable.Get (11636));
			topicLinks.Add (StringTable.Get (11671));
			topicLinks.Add (StringTable.Get (11720));
			topicLinks.Add (StringTable.Get (11769));
			topicLinks.Add (StringTable.Get (11818));
			topicLinks.Add (StringTable.Get (11867));
			
			topicLinks.Add (StringTable.Get (745));
			topicLinks.Add (StringTable.Get (11920));
			topicLinks.Add (StringTable.Get (11957));
			topicLinks.Add (StringTable.Get (12004));
			topicLinks.Add (StringTable.Get (12045));
			topicLinks.Add (StringTable.Get (12080));
			topicLinks.Add (StringTable.Get (12099));
			topicLinks.Add (StringTable.Get (12128));
			topicLinks.Add (StringTable.Get (12173));
			
			topicLinks.Add (StringTable.Get (745));
			topicLinks.Add (StringTable.Get (12210));
			topicLinks.Add (StringTable.Get (12247));
			topicLinks.Add (StringTable.Get (12272));
			topicLinks.Add (StringTable.Get (12321));
			
			topicLinks.Add (StringTable.Get (745));
			topicLinks.Add (StringTable.Get (12360));
			topicLinks.Add (StringTable.Get (12415));
			topicLinks.Add (StringTable.Get (12470));
			
			topicLinks.Add (StringTable.Get (745));
			topicLinks.Add (StringTable.Get (12525));
			topicLinks.Add (StringTable.Get (12566));
			topicLinks.Add (StringTable.Get (12599));
			topicLinks.Add (StringTable.Get (12642));
			topicLinks.Add (StringTable.Get (12671));
			
			topicLinks.Add (StringTable.Get (745));
			topicLinks.Add (StringTable.Get (12712));
			topicLinks.Add (StringTable.Get (12771));
			topicLinks.Add (StringTable.Get (12808));
			topicLinks.Add (StringTable.Get (12837));
			topicLinks.Add (StringTable.Get (745));
			
			topicLinks.Add (StringTable.Get (12868));
			topicLinks.Add (StringTable.Get (12893));
			topicLinks.Add (StringTable.Get (745));
			topicLinks.Add (StringTable.Get (12936));

			// Running position shared by topicLinks and linkTargets; it carries over from one
			// topic to the next, so each submenu resumes right after the sentinel that ended the
			// previous one.
			int c = 0;
			// With 11 titles and 10 sentinels in topicLinks, the 11 runs pair up one-to-one with
			// the titles, and the last run ends at the end of the list rather than at a sentinel.
			for (int b = 0;  b < topicTitles.Count;  b++) {
				ToolStripMenuItem topicItem = new ToolStripMenuItem (topicTitles [b]);
				helpMenuItem.DropDownItems.Add (topicItem);

				// Starts at c, not 0, so it continues where the previous topic stopped. If the
				// list runs out before a sentinel, the loop simply ends, and any later titles get
				// empty submenus.
				for (int a = c;  a < topicLinks.Count;  a++) {
					// Compares by string value against the same table entry used as a separator
					// when the lists were filled.
					if (topicLinks [a] != StringTable.Get (745)) {
						ToolStripMenuItem linkItem = new ToolStripMenuItem (topicLinks [a]);
						topicItem.DropDownItems.Add (linkItem);
						// Indexes by c rather than a; the two are equal inside this loop because
						// both advance together from the same start. Example: with links [X, Y, S,
						// Z] where S is the sentinel, X gets target 0, Y gets target 1, S ends the
						// first topic with c = 3, and Z in the second topic gets target 3.
						linkItem.Tag = linkTargets [c];
						linkItem.Click += HelpLink_Click;
						c = c + 1;
					} else {
						// Steps past the sentinel before breaking, so the next topic's run does
						// not begin on the separator itself.
						c = c + 1;
						break;
					}
				}
			}

		}

	/// <summary>
	/// Attached only to the link items built in Initialize, which is why the cast to
	/// ToolStripMenuItem and the non-null Tag can be relied on here.
	/// </summary>
	private void HelpLink_Click (object source, EventArgs e) {
			ToolStripMenuItem sender = (ToolStripMenuItem)source;
			// Hands the stored target string to Process.Start; any exception it raises, such as
			// for a target that cannot be opened, is not caught here and reaches the menu's click
			// dispatch.
			Process.Start (sender.Tag.ToString ());
		}
	}
}
