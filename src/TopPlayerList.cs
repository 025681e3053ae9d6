/*
 * Keeps a static list of players sorted by rank and draws it as a paged Unity IMGUI leaderboard
 * with star icons for each rank. Add replaces any entry with the same name and re-sorts the list.
 * RenderTopPlayers reads the list and the shared topId page offset, which its previous and next
 * buttons change, so it runs inside an immediate-mode GUI pass. Rows marked isMe are highlighted;
 * if none is drawn, a grey row with a percentage is added at the end.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TopPlayer {
	public bool isMe;
	public int rank;
	public String name;
}

public class TopPlayerList {
	static List<TopPlayer> topPlayers = null;
	
	static int topId = 0;
	

	public static void Add(bool isMe, int rank, String name) {
		if (topPlayers == null) {
			topPlayers = new List<TopPlayer>();	
		}
		
		TopPlayer tp = new TopPlayer();
		tp.isMe = isMe;
		tp.rank = rank;
		tp.name = name;
		
		TopPlayer found = null;
		// If several entries share the name, only the last match is removed.
		foreach (TopPlayer player in topPlayers) {
			if (player.name == name) {
				found = player;
			}
		}
		if (found != null) {
			topPlayers.Remove(found);
		}

		
		topPlayers.Add(tp);
		topPlayers.Sort(Compare);
	}
	
	/// <summary>
	/// Sorts by descending rank, so a rank 20 entry comes before a rank 5 entry.
	/// </summary>
	private static int Compare(TopPlayer a, TopPlayer b) {
		return b.rank.CompareTo(a.rank);
	}
	
	
	public static bool CanViewTopPlayers() {
		if (topPlayers == null) {
			return false;	
		}
		// Needs more than 50 entries; exactly 50 returns false.
		return topPlayers.Count > 50;
	}
	
	public static void RenderTopPlayers(float availaibleWidth, float availiableHeight) {
		
		TopPlayer me = new TopPlayer();
		me.name = UserPlayer.NAME;
		me.isMe = true;
		me.rank = UserPlayer.SkillLevel;
		
		int currentTop = topId;
		float y = 0;
		bool foundMe = false;
	
		int currentRank = 0;
		// Counts the 32 px rows that fit above the 64 px button bar and a 20 px margin, e.g.
		// height 404 gives (404-84)/32 = 10.
		int pageSize = (int)((availiableHeight - 64 - 20) / 32);
		
		
		int maxRank = Int32.MinValue;
		int minRank = Int32.MaxValue;
		
		if (topPlayers != null) {
			
			foreach (TopPlayer player in topPlayers) {
				if (player.rank < minRank) {
					minRank = player.rank;
				}
				if (player.rank > maxRank) {
					maxRank = player.rank;
				}
				currentRank ++;
				
				// Skips the first topId entries, but isMe rows are drawn even when skipped or when
				// they overflow the height.
				if (currentTop > 0) {
					currentTop --;
					if (!player.isMe) {
						continue;
					}
				}
				
				bool okToRenderPlayer = y + 32 < availiableHeight - 64 - 20;
				if (player.isMe) {
					okToRenderPlayer = true;
				}
	
				
				if (okToRenderPlayer) {
					if (player.isMe) {
						foundMe = true;
					}
					
					int rank = player.rank;
					int rankClass = 0;
					// Stars cycle from 1 to 5 within each block of five ranks, and rankClass picks
					// one fifth of the rankImages texture, e.g. rank 12 gives class 2 with 3
					// stars.
					int stars = rank % 5 + 1;
					int starSpace = 32;
					if (rank >= 5) {
						rankClass = 1;
					}
					if (rank >= 10) {
						rankClass = 2;
					}
					if (rank >= 15) {
						rankClass = 3;
					}
					if (rank >= 20) {
						rankClass = 4;
					}
					if (rank == 25) {
						stars = 6;
						starSpace = 30;	
					}
					if (rank == 27) {
						stars = 7;
						starSpace = 28;	
					}
					
					if (player.isMe) {
						// The 52 px box leaves 10 px of padding above and below the 32 px row.
						GUI.Box(new Rect(0, y, availaibleWidth, 52), "", GUI.skin.customStyles[3]);
						y += 10;
					}
	
				
					GUI.Label(new Rect(0, y, 64, 32), currentRank.ToString());
					GUI.Label(new Rect(64, y, 320, 32), player.name);
					
					
	
						
					float leftStars = availaibleWidth - 320;
					for (int i = 0; i < stars; i ++) {
							// Centres the stars in the rightmost 320 px, and -16 offsets by half
							// an icon; width 800 with 3 stars puts the first star at x = 640-48-16
							// = 576.
							float x = leftStars + ((availaibleWidth - leftStars) / 2) - (stars * starSpace / 2) + i * starSpace - 16;
							
							GUI.DrawTextureWithTexCoords(new Rect(x, y, 32, 32), Gfx.inst.rankImages, new Rect(rankClass * .2f, 0, .2f, 1));
					}
	
					y += 32;
					if (player.isMe) {
						y += 10;
					}
				}
			}
		} else {
			GUI.Label(new Rect(0, y, 64, 32), "-");
			GUI.Label(new Rect(64, y, 320, 32), "-");
			y += 32;
		}
		
		if (!foundMe) {
			GUI.color = Color.gray;
			GUI.Box(new Rect(0, y, availaibleWidth, 52), "", GUI.skin.customStyles[3]);
			GUI.color = Color.white;
			
			y += 10;
			int skillDiff = minRank - UserPlayer.SkillLevel;
			int skillWindow = (maxRank - minRank + 1);
			// With min 10, max 29 and skill 5: 100 + (5*100)/20 = 125.
			int percentage = 100 + ((skillDiff * 100) / skillWindow);
			GUI.Label(new Rect(0, y, 64, 32), percentage.ToString());
			GUI.Label(new Rect(64, y, 320, 32), UserPlayer.NAME);
		}


		if (topId > 0 && GUI.Button(new Rect(0, availiableHeight - 64, 128, 64), Text.buttonText[17])) {
			topId -= pageSize;
			if (topId < 0) {
				topId = 0;
			}
		}
		// The next step is clamped so the last page stays full, e.g. Count 25, pageSize 10, topId
		// 10 moves to 20, which is clamped to 15.
		if (topPlayers != null && topId + pageSize < topPlayers.Count && GUI.Button(new Rect(availaibleWidth - 128, availiableHeight - 64, 128, 64), Text.buttonText[18])) {
			topId += pageSize;
			if (topId > topPlayers.Count - pageSize) {
				topId = topPlayers.Count - pageSize;
			}
		}
		
	}
	
}
