/*
 * Persists the three save slots and shared progress through PlayerPrefs and reads them back into
 * GameManager's static arrays. Per-slot scalars live at indices 1 to 3 of arrays such as GameTime
 * and playTime, with index 0 holding the game in play; per-slot arrays use separate fields
 * suffixed 1 to 3. Load runs at Start and fills every slot from stored keys, and Save writes them.
 * Saveui calls Save then Load, so the chosen slot's in-memory values match what was stored. Save
 * depends on GameManager.savePart being set beforehand to pick which slot receives index 0's data.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveOrLoad : MonoBehaviour
{
	void Start()
	{
		Load();
	}
	/// <summary>
	/// Keys are the field name followed directly by the slot and index digits, e.g. slot 2 entry 7
	/// of npcFavor reads "npcFavor27"; an int key never written reads as 0, so a fresh install
	/// leaves every slot at 0.
	/// </summary>
	public void Load()
	{
		// Starts at 1 so index 0, the running game, is never overwritten by a load.
		for (int i = 1; i < 4; i++)
		{
			GameManager.GameTime[i] = PlayerPrefs.GetInt("GameTime" + i.ToString());
			GameManager.playTime[i] = PlayerPrefs.GetInt("playTime" + i.ToString());
			GameManager.targetHouseSave[i] = PlayerPrefs.GetString("targetHouseSave" + i.ToString());
			GameManager.playPart[i] = PlayerPrefs.GetInt("playPart" + i.ToString());
			GameManager.weekDay[i] = PlayerPrefs.GetInt("weekDay" + i.ToString());
			GameManager.WorkTime[i] = PlayerPrefs.GetInt("WorkTime" + i.ToString());
			GameManager.moment[i] = PlayerPrefs.GetInt("moment" + i.ToString());
			GameManager.useKnightHouse[i] = PlayerPrefs.GetInt("useKnightHouse" + i.ToString());
		}
		// These keys match Save's "npcEnd" + a + i form, which yields the same strings as
		// "npcEnd1" + j here.
		for (int j = 0; j < 10; j++)
		{
			GameManager.npcEnd1[j] = PlayerPrefs.GetInt("npcEnd1" + j.ToString());
			GameManager.npcEnd2[j] = PlayerPrefs.GetInt("npcEnd2" + j.ToString());
			GameManager.npcEnd3[j] = PlayerPrefs.GetInt("npcEnd3" + j.ToString());

			GameManager.npcFavor1[j] = PlayerPrefs.GetInt("npcFavor1" + j.ToString());
			GameManager.npcFavor2[j] = PlayerPrefs.GetInt("npcFavor2" + j.ToString());
			GameManager.npcFavor3[j] = PlayerPrefs.GetInt("npcFavor3" + j.ToString());
			GameManager.npcFavorLevel1[j] = PlayerPrefs.GetInt("npcFavorLevel1" + j.ToString());
			GameManager.npcFavorLevel2[j] = PlayerPrefs.GetInt("npcFavorLevel2" + j.ToString());
			GameManager.npcFavorLevel3[j] = PlayerPrefs.GetInt("npcFavorLevel3" + j.ToString());

			GameManager.bossWork1[j] = PlayerPrefs.GetInt("bossWork1" + j.ToString());
			GameManager.bossWork2[j] = PlayerPrefs.GetInt("bossWork2" + j.ToString());
			GameManager.bossWork3[j] = PlayerPrefs.GetInt("bossWork3" + j.ToString());
			GameManager.knightWork1[j] = PlayerPrefs.GetInt("knightWork1" + j.ToString());
			GameManager.knightWork2[j] = PlayerPrefs.GetInt("knightWork2" + j.ToString());
			GameManager.knightWork3[j] = PlayerPrefs.GetInt("knightWork3" + j.ToString());
		}
		for (int j = 0; j < 6; j++)
		{
			GameManager.BossPower1[j] = PlayerPrefs.GetInt("BossPower1" + j.ToString());
			GameManager.BossPower2[j] = PlayerPrefs.GetInt("BossPower2" + j.ToString());
			GameManager.BossPower3[j] = PlayerPrefs.GetInt("BossPower3" + j.ToString());
			GameManager.KinghtPower1[j] = PlayerPrefs.GetInt("KinghtPower1" + j.ToString());
			GameManager.KinghtPower2[j] = PlayerPrefs.GetInt("KinghtPower2" + j.ToString());
			GameManager.KinghtPower3[j] = PlayerPrefs.GetInt("KinghtPower3" + j.ToString());
		}
		// Ending and trophy flags have one key per index with no slot digit, so they are shared by
		// all slots.
		for (int i = 0; i < 9; i++)
		{
			GameManager.bossEnd[i] = PlayerPrefs.GetInt("bossEnd" + i.ToString());
			GameManager.knightEnd[i] = PlayerPrefs.GetInt("knightEnd" + i.ToString());
		}
		for (int i = 0; i < 12; i++)
		{
			GameManager.unlockWork1[i] = PlayerPrefs.GetInt("unlockWork1" + i.ToString());
			GameManager.unlockWork2[i] = PlayerPrefs.GetInt("unlockWork2" + i.ToString());
			GameManager.unlockWork3[i] = PlayerPrefs.GetInt("unlockWork3" + i.ToString());
		}
		for (int i = 0; i < 16; i++)
		{
			GameManager.trophy[i] = PlayerPrefs.GetInt("trophy" + i.ToString());
		}
	}
	/// <summary>
	/// Writes all slots every time; only the slot matching savePart takes fresh data from index 0,
	/// and the others rewrite their own loaded values.
	/// </summary>
	public void Save()
	{
		int saveOrder = 0;
		for (int i = 1; i < 4; i++)
		{
			// Example with savePart 2: key 1 gets GameTime[1], key 2 gets GameTime[0], key 3 gets
			// GameTime[3]. With savePart 0 no slot matches, so each slot rewrites its own value.
			if (i == GameManager.savePart)
			{
				saveOrder = 0;
			}
			else
			{
				saveOrder = i;
			}
			PlayerPrefs.SetInt("useKnightHouse" + i.ToString(), GameManager.useKnightHouse[saveOrder]);
			PlayerPrefs.SetInt("GameTime" + i.ToString(), GameManager.GameTime[saveOrder]);
			PlayerPrefs.SetInt("playTime" + i.ToString(), GameManager.playTime[saveOrder]);
			PlayerPrefs.SetString("targetHouseSave" + i.ToString(), GameManager.targetHouseSave[saveOrder]);
			PlayerPrefs.SetInt("playPart" + i.ToString(), GameManager.playPart[saveOrder]);
			PlayerPrefs.SetInt("weekDay" + i.ToString(), GameManager.weekDay[saveOrder]);
			PlayerPrefs.SetInt("WorkTime" + i.ToString(), GameManager.WorkTime[saveOrder]);
			PlayerPrefs.SetInt("moment" + i.ToString(), GameManager.moment[saveOrder]);
		}

		// Saveui copies the working arrays into their suffixed fields before this runs, so this
		// loop only mirrors the fields for slot a into keys carrying digit a.
		for (int a = 1; a < 4; a++)
		{
			for (int i = 0; i < 10; i++)
			{
				if (a == 1)
				{
					PlayerPrefs.SetInt("npcFavorLevel" + a.ToString() + i.ToString(), GameManager.npcFavorLevel1[i]);
					PlayerPrefs.SetInt("npcEnd" + a.ToString() + i.ToString(), GameManager.npcEnd1[i]);
					PlayerPrefs.SetInt("npcFavor" + a.ToString() + i.ToString(), GameManager.npcFavor1[i]);
					PlayerPrefs.SetInt("bossWork" + a.ToString() + i.ToString(), GameManager.bossWork1[i]);
					PlayerPrefs.SetInt("knightWork" + a.ToString() + i.ToString(), GameManager.knightWork1[i]);
				}

				if (a == 2)
				{
					PlayerPrefs.SetInt("npcFavorLevel" + a.ToString() + i.ToString(), GameManager.npcFavorLevel2[i]);
					PlayerPrefs.SetInt("npcEnd" + a.ToString() + i.ToString(), GameManager.npcEnd2[i]);
					PlayerPrefs.SetInt("npcFavor" + a.ToString() + i.ToString(), GameManager.npcFavor2[i]);
					PlayerPrefs.SetInt("bossWork" + a.ToString() + i.ToString(), GameManager.bossWork2[i]);
					PlayerPrefs.SetInt("knightWork" + a.ToString() + i.ToString(), GameManager.knightWork2[i]);
				}
				if (a == 3)
				{
					PlayerPrefs.SetInt("npcFavorLevel" + a.ToString() + i.ToString(), GameManager.npcFavorLevel3[i]);
					PlayerPrefs.SetInt("npcEnd" + a.ToString() + i.ToString(), GameManager.npcEnd3[i]);
					PlayerPrefs.SetInt("npcFavor" + a.ToString() + i.ToString(), GameManager.npcFavor3[i]);
					PlayerPrefs.SetInt("bossWork" + a.ToString() + i.ToString(), GameManager.bossWork3[i]);
					PlayerPrefs.SetInt("knightWork" + a.ToString() + i.ToString(), GameManager.knightWork3[i]);
				}
			}
			for (int j = 0; j < 6; j++)
			{
				if (a == 1)
				{
					PlayerPrefs.SetInt("BossPower" + a.ToString() + j.ToString(), GameManager.BossPower1[j]);
					PlayerPrefs.SetInt("KinghtPower" + a.ToString() + j.ToString(), GameManager.KinghtPower1[j]);
				}
				if (a == 2)
				{
					PlayerPrefs.SetInt("BossPower" + a.ToString() + j.ToString(), GameManager.BossPower2[j]);
					PlayerPrefs.SetInt("KinghtPower" + a.ToString() + j.ToString(), GameManager.KinghtPower2[j]);
				}
				if (a == 3)
				{
					PlayerPrefs.SetInt("BossPower" + a.ToString() + j.ToString(), GameManager.BossPower3[j]);
					PlayerPrefs.SetInt("KinghtPower" + a.ToString() + j.ToString(), GameManager.KinghtPower3[j]);
				}
			}
			// Inside the slot loop, these shared keys are set once per pass, each time to the same
			// current values.
			for (int i = 0; i < 9; i++)
			{
				PlayerPrefs.SetInt("bossEnd" + i.ToString(), GameManager.bossEnd[i]);
				PlayerPrefs.SetInt("knightEnd" + i.ToString(), GameManager.knightEnd[i]);
			}
			for (int i = 0; i < 12; i++)
			{
				if (a == 1)
				{
					PlayerPrefs.SetInt("unlockWork" + a.ToString() + i.ToString(), GameManager.unlockWork1[i]);
				}
				if (a == 2)
				{
					PlayerPrefs.SetInt("unlockWork" + a.ToString() + i.ToString(), GameManager.unlockWork2[i]);
				}
				if (a == 3)
				{
					PlayerPrefs.SetInt("unlockWork" + a.ToString() + i.ToString(), GameManager.unlockWork3[i]);
				}
			}
			// Sixteen trophy flags, shared across slots like the ending flags above.
			for (int i = 0; i < 16; i++)
			{
				PlayerPrefs.SetInt("trophy" + i.ToString(), GameManager.trophy[i]);
			}
		}
	}
}
