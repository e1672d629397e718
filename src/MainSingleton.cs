/*
 * Holds one shared game state for the current attempt and keeps level and world progress in
 * PlayerPrefs. GetSingleton creates the instance on first use. SetCurrentWorld and SetCurrentLevel
 * choose the level, and ReInit clears the per-attempt counters before each play. During play,
 * elements register through AddBad and AddGood and leave through RemoveGameElement. HasWin, polled
 * each frame, turns a board that stays still into a saved level state (0 none, 1 silver, 2 gold, 3
 * credit), and CheckWorldComplete and UpdateWorldMedals fold those level states into per-world
 * states and report achievements.
 */
using UnityEngine;

public class MainSingleton {
	public const int mTotalLevel = 9;
	
	/// <summary>
	/// Count of bad elements still in play; HasWin only advances its timer once this reaches zero.
	/// </summary>
	private int 		m_iNbBad;
	/// <summary>
	/// Fixed 64-slot store filled in order by AddGood; a 65th AddGood before the next ReInit throws
	/// IndexOutOfRangeException.
	/// </summary>
	private GameElement[] m_GameElement;
	private int			m_iNbGameElementGood;
	/// <summary>
	/// Seconds the board has stayed still with no bad elements left; passing 3 marks the win.
	/// </summary>
	private float		m_fAccumulateWinningTime;
	private bool		m_bHasWin;
	private bool		m_bHasLose;
	private int			m_iNumLevel;
	private int			m_iNumWorld;
	
	private AudioSource	m_AudioSource;
	/// <summary>
	/// Reset to 0 by SetCurrentLevel and raised by each ReInit, so the first play of a level reads
	/// 1 when ReInit follows the level change.
	/// </summary>
	private int			m_nbRetry;

	private static MainSingleton m_Singleton = null;
	


	/// <summary>
	/// Starts at world 0 and level 0 and caps the frame rate at 60 before the first ReInit.
	/// </summary>
	private MainSingleton(){
		m_iNumWorld = 0;
		m_iNumLevel = 0;
		Application.targetFrameRate = 60;

			ReInit ();
	}
	
	/// <summary>
	/// Gold time limit in seconds for the current world and level; for example, world 3 level 7
	/// gives 30. World 1 falls back to 5 for an unknown level. Worlds 2 to 4 with an unlisted
	/// level, and any other world such as 0, fall through to 0.3.
	/// </summary>
	public float GetTimeToComplete()
	{
		if (m_iNumWorld == 1) {
			switch (m_iNumLevel) {
			case 1:
				return (5.0f);
			case 2:
				return (7.0f);
			case 3:
				return (8.0f);
			case 4:
				return (9.0f);
			case 5:
				return (13.0f);
			case 6:
				return (9.0f);
			case 7:
				return (9.0f);
			case 8:
				return (8.0f);
			case 9:
				return (15.0f);
			default:
				return (5.0f);

			}
		}
		
		if (m_iNumWorld == 2) {
			switch (m_iNumLevel) {
			case 1:
				return (8.0f);
			case 2:
				return (9.0f);
			case 3:
				return (20.0f);
			case 4:
				return (9.0f);
			case 5:
				return (5.0f);
			case 6:
				return (7.0f);
			case 7:
				return (8.0f);
			case 8:
				return (7.0f);
			case 9:
				return (8.0f);

			}
		}
		
		if (m_iNumWorld == 3) {
			switch (m_iNumLevel) {
			case 1:
				return (6.0f);
			case 2:
				return (15.0f);
			case 3:
				return (6.0f);
			case 4:
				return (14.0f);
			case 5:
				return (8.0f);
			case 6:
				return (12.0f);
			case 7:
				return (30.0f);
			case 8:
				return (17.0f);
			case 9:
				return (25.0f);
			}
		}


		
		if (m_iNumWorld == 4) {
			switch (m_iNumLevel) {
			case 1:
				return (24.0f);
			case 2:
				return (12.0f);
			case 3:
				return (15.0f);
			case 4:
				return (14.0f);
			case 5:
				return (17.0f);
			case 6:
				return (9.0f);
			case 7:
				return (13.0f);
			case 8:
				return (21.0f);
			case 9:
				return (24.0f);
				
			}
		}

		return 0.3f;
	}
	
	/// <summary>
	/// Creates the instance on the first call and sets the NotFirstLaunch flag to 1 if it was still
	/// 0.
	/// </summary>
	public static MainSingleton GetSingleton() {
		if (m_Singleton == null) {
			m_Singleton = new MainSingleton();
			if(PlayerPrefs.GetInt("NotFirstLaunch")==0){
				PlayerPrefs.SetInt("NotFirstLaunch",1);
			}
		}
		return (m_Singleton);
	}
	
	/// <summary>
	/// Clears the per-attempt state, counts a retry and refreshes the stored world states. It must
	/// run before elements register for a new attempt, because it drops every earlier registration.
	/// </summary>
	public void ReInit() {
		Debug.Log("Main Singleton Reinit");
		
		m_iNbBad = 0;
		m_GameElement = new GameElement[64];
		m_iNbGameElementGood = 0;
		
		m_fAccumulateWinningTime = 0.0f;
		m_bHasWin = false;
		m_bHasLose = false;
		m_nbRetry++;

		UpdateWorldMedals ();
	}
	
	public void SetCurrentLevel(int level){
		m_nbRetry = 0;
		m_iNumLevel = level;
	}
	
	public int GetCurrentLevel(){
		return(m_iNumLevel);
	}
	
	public void SetCurrentWorld(int world){
		m_iNumWorld = world;
	}
	
	public int GetCurrentWorld(){
		return(m_iNumWorld);
	}
	
	public int GetNbRetry(){
		return m_nbRetry;
	}

	
	public void AddBad() {
		m_iNbBad++;
	}
	/// <summary>
	/// Stores the element so that HasWin can check its rigidbody speed.
	/// </summary>
	public void AddGood(GameElement gameElement) {
		m_GameElement[m_iNbGameElementGood++] = gameElement;
	}
	
	public void RemoveBad() {
		m_iNbBad--;
	}	
	/// <summary>
	/// Losing a good element ends the attempt: HasLose turns true and the win timer goes back to
	/// zero.
	/// </summary>
	public void RemoveGood() {
		Debug.Log ("You lose");
		m_bHasLose = true;
		m_fAccumulateWinningTime = 0.0f;
	}
	
	/// <summary>
	/// Type 0 is a bad element and 1 a good one; other values are ignored.
	/// </summary>
	public void RemoveGameElement(int elementType) {
		switch (elementType)
		{
		case (0):
			RemoveBad();
			break;
			
		case (1):
			RemoveGood();
			break;	
		}
	}
	
	public bool HasLose() {
		return (m_bHasLose);
	}
	
	/// <summary>
	/// Adds Time.deltaTime on each call, so the 3 second hold assumes one call per frame. The timer
	/// runs only while no bad elements remain and every good one moves at 0.1 or less; any faster
	/// one restarts it. While bad elements remain, the timer is neither advanced nor reset.
	/// </summary>
	public bool HasWin(GameMgr gameMgr) {
		if (m_bHasLose) {
			return (false);
		}
		
		if (m_iNbBad == 0) {
			bool bGoodAreSlow = true;
			for (int i = 0; i < m_iNbGameElementGood; i++) {
				if (m_GameElement[i].GetRigidBody().velocity.magnitude > 0.1f) {
					bGoodAreSlow = false;
					break;
				}
			}
			
			if (bGoodAreSlow) {
				m_fAccumulateWinningTime += Time.deltaTime;	
			}
			else {
				m_fAccumulateWinningTime = 0.0f;	
			}
		}
			
		// m_bHasWin stays true once set, so the saves and achievement reports below happen once
		// per attempt.
		if (m_fAccumulateWinningTime > 3.0f && !m_bHasWin)
		{
			if(gameMgr.isGold()){
				PlayerPrefs.SetInt("IsLevelAchieved"+ GetCurrentWorld() + "_" + GetCurrentLevel(),2);
				GameCenterELTANIX.ReportAchievement ("first_gold_star",100.0f);
			}
			else if(PlayerPrefs.GetInt("IsLevelAchieved"+ GetCurrentWorld() + "_" + GetCurrentLevel()) != 2){
				PlayerPrefs.SetInt("IsLevelAchieved"+ GetCurrentWorld() + "_" + GetCurrentLevel(),1);
			}
			PlayerPrefs.SetInt("IsWorldAchieved"+ GetCurrentWorld() ,CheckWorldComplete(GetCurrentWorld()));

			float time = gameMgr.GetCurrentTime();
			// A game manager time between 99 and 100 seconds inclusive earns a separate
			// achievement.
			if(time >= 99.0f && time <=100.0f){
				GameCenterELTANIX.ReportAchievement ("precise_time",100.0f);
			}

			m_bHasWin = true;
		}
		
		return (m_bHasWin);
	}
	public void SetCurrentLevelComplete(int type){
		PlayerPrefs.SetInt("IsLevelAchieved"+ GetCurrentWorld() + "_" + GetCurrentLevel(),type);
	}

	public bool isCurrentLevelComplete(){
		if(PlayerPrefs.GetInt("IsLevelAchieved"+ GetCurrentWorld() + "_" + GetCurrentLevel()) > 0){
			return true;
		}

		return false;
	}

	/// <summary>
	/// Reads the states of levels 1 to 9 of the world. It returns 2 when all nine are gold, 1 when
	/// all are gold or silver, 3 when all are in states 1 to 3 with at least one credit, and 0
	/// otherwise. For example, 7 gold and 2 silver give 1, 8 gold and 1 credit give 3, and any
	/// unplayed level gives 0. Every call that returns 2 or 1 reports the matching world
	/// achievement.
	/// </summary>
	private int CheckWorldComplete(int world)
	{
		int nbLevelSilver = 0;
		int nbLevelGold = 0;
		int nbLevelCredit = 0;
		for (int i = 1; i < mTotalLevel+1; i++) {
			int stateLevel = PlayerPrefs.GetInt ("IsLevelAchieved"+ world + "_" + i);
			if(stateLevel ==1){
				nbLevelSilver++;
			}
			else if(stateLevel ==2){
				nbLevelGold++;
			}
			else if(stateLevel ==3){
				nbLevelCredit++;
			}
		}
		
		if (nbLevelGold == mTotalLevel)
		{
			if(world ==1){
				GameCenterELTANIX.ReportAchievement("world1_gold",100.0f);
			}
			else if(world ==2){
				GameCenterELTANIX.ReportAchievement("world2_gold",100.0f);
			}
			else if(world ==3){
				GameCenterELTANIX.ReportAchievement("world3_gold",100.0f);
			}
			else if(world ==4){
				GameCenterELTANIX.ReportAchievement("world4_gold",100.0f);
			}
			return(2);
		}

		if  (nbLevelGold + nbLevelSilver == mTotalLevel){

			if(world ==1){
				GameCenterELTANIX.ReportAchievement("world1_silver",100.0f);
			}
			else if(world ==2){
				GameCenterELTANIX.ReportAchievement("world2_silver",100.0f);
			}
			else if(world ==3){
				GameCenterELTANIX.ReportAchievement("world3_silver",100.0f);
			}
			else if(world ==4){
				GameCenterELTANIX.ReportAchievement("world4_silver",100.0f);
			}
			
			return(1);
		}

		if  (nbLevelGold + nbLevelSilver + nbLevelCredit == mTotalLevel){
			return(3);
		}
		return 0;
	}

	/// <summary>
	/// Stores the state of worlds 1-4. gold_king is reported when no world is at state 0, 1 or 3.
	/// silver_king is reported when no world is at state 0 or 3.
	/// </summary>
	public void UpdateWorldMedals()
	{
		bool havegold = true;
		bool havesilver = true;
		// Runs for worlds 1 to 4 on every ReInit, rewriting each stored world state and sending
		// any earned achievements again.
		for (int i = 1; i < 5; i++) {
			int state = CheckWorldComplete(i);
			if(state ==1 || state ==3){
				havegold = false;
			}
			if(state ==3){
				havesilver = false;
			}
			if(state ==0){
				havegold = false;
				havesilver = false;
			}
			PlayerPrefs.SetInt("IsWorldAchieved"+ i , state);
		}

		if(havegold){
			GameCenterELTANIX.ReportAchievement("gold_king",100.0f);
		}

		if(havesilver){
			GameCenterELTANIX.ReportAchievement("silver_king",100.0f);
		}
	}
}
