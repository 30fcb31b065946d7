/*
 * Holds the ordered chapters of level ids and answers position queries about them. The current
 * level id and the opened-level flags are stored in GD through MainDirector, and OpenLevel saves
 * them. Lookups scan the chapters linearly; unknown ids give -1 indexes or 0 order numbers.
 */
using UnityEngine;

[System.Serializable]
public class Chapter
{
	public string[] levels;
}

public class LevelContainer : MonoBehaviour  {

	public Chapter[] chapters;	

	public struct LevelInfo
	{
		public int index_level;
		public int index_chapter;
		public string id_level;
	}

	public string id_currentLevel{
		get {
			return MainDirector.Instance().GameData().id_current_level;
		}
		set {		
			var levelInfo = _GetLevelInfo (value);		
			// Ids not found in any chapter are ignored, so the stored current level is left
			// unchanged.
			if(levelInfo.id_level != string.Empty){			
				MainDirector.Instance().GameData().id_current_level = value;
			}
		}
	}

	// Use this for initialization
	public void Start () {
		if (!IsLevelOpened (id_currentLevel)) {
			OpenLevel (id_currentLevel);
		}
	}

	public int numChapters {
		get {
			return chapters.Length;
		}
	}

	public Chapter GetChapter(int ind_chapter){
		return chapters [ind_chapter];
	}

	public int NumLevels(int ind_chapter){
		// Returns -1 for an index past the end.
		if (ind_chapter >= numChapters)
			return -1;
		return chapters [ind_chapter].levels.Length;
	}		

	public bool IsLevelOpened(string id_level){
		var dic_levelsOpened = MainDirector.Instance ().GameData ().levelsOpened;
		if (dic_levelsOpened.ContainsKey (id_level)) {
			return dic_levelsOpened [id_level];
		} else {
			return false;
		}
	}

	public void OpenLevel(string id_level){
		MainDirector.Instance ().GameData ().levelsOpened [id_level] = true;
		MainDirector.Instance ().GameData ().Save ();

		int opened_level_num = GetOrderNumberLevel (id_level);
		MainDirector.Instance().SDKs().u_analytics.Log("open_level_" + opened_level_num, "{\"time\":\"112222\",\"name\":\"demouser\"}");
	}		

	public string GetNameSceneOfCurrentLevel(){
		return MainDirector.Instance().GameData().id_current_level;
	}		

	public string GetLevelID(int index_chapter, int index_level){
		return chapters [index_chapter].levels [index_level];
	}

	LevelInfo _GetLevelInfo(string id_level){
		LevelInfo ret;
		ret = new LevelInfo ();

		for (int i = 0; i < chapters.Length; i++) {			
			Chapter curChapters = chapters [i];
			for (int j = 0; j < curChapters.levels.Length; j++) {
				if (curChapters.levels [j] == id_level) {				
					ret.id_level = id_level;
					ret.index_chapter = i;
					ret.index_level = j;
					return ret;
				}
			}
		}

		// Not found: an empty id and -1 indexes, which GetNumberLevel turns into 0.
		ret.id_level = string.Empty;
		ret.index_chapter = -1;
		ret.index_level = -1;

		return ret;
	}

	public int GetNumberLevel(string id_level){				
		// A 1-based position within the chapter.
		return _GetLevelInfo(id_level).index_level + 1;
	}

	public int GetIndexOfChapterOfCurrentLevel(){
		return GetIndexOfChapteryLevelID (id_currentLevel);
	}

	public int GetIndexOfChapteryLevelID(string id_level){
		return _GetLevelInfo(id_level).index_chapter;
	}

	public void SetNextLevel(){		
		string id_current_level = MainDirector.Instance ().GameData ().id_current_level;
		LevelInfo levelInfo = _GetLevelInfo (id_current_level);

		int ind_chapter 	= levelInfo.index_chapter; 
		int ind_level 		= levelInfo.index_level;

		// The last level of a chapter moves to level 0 of the next chapter. On the last level of
		// the last chapter the indexes stay the same, so that level repeats.
		if ( (levelInfo.index_level + 1) >= NumLevels(levelInfo.index_chapter) ) {
			if( (levelInfo.index_chapter + 1) < numChapters ){
				ind_chapter ++;
				ind_level = 0;
			}
		} else {
			ind_level ++;
		}			

		string id_next_level = chapters [ind_chapter].levels [ind_level];

		if(!IsLevelOpened(id_next_level)){
			OpenLevel (id_next_level);
		}

		MainDirector.Instance ().GameData ().id_current_level = id_next_level;
	}		

	/// <summary>
	/// Counts across all chapters: with chapters of 3 and 4 levels, the second level of the second
	/// chapter is 5.
	/// </summary>
	public int GetOrderNumberLevel(string id_level){		
		int ret = 0;
		foreach (var chapters_i in chapters) {
			foreach (var level_i in chapters_i.levels) {
				ret++;
				if ( level_i == id_level) {
					return ret;
				}
			}
		}
		return 0;
	}

	public int GetOrderNumberLevelCurrent(){
		return GetOrderNumberLevel (id_currentLevel);
	}
}
