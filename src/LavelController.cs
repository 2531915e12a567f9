/*
 * Runs a level-select screen. On start it seeds and reads a comma-separated unlock string from
 * PlayerPrefs, tints five level cards by whether their entry is "1", and picks the sound button
 * texture from the stored music flag. Each frame tapManager waits for a finished touch or a left
 * mouse release, raycasts from the main camera, and acts on the name of the object hit. Level
 * cards save a zero-based level_no and load the scene of the same name, arrow buttons shift all
 * cards through LevelMove, and other buttons quit, open help or toggle music. Unlock flags are
 * read once in Start, so taps are checked against those values.
 */
using System;
using UnityEngine;

[Serializable]
public class LavelController : MonoBehaviour
{
	/// <summary>
	/// Filled by Physics.Raycast in tapManager, and only its hit transform is used.
	/// </summary>
	private RaycastHit hitInfo;
	private Ray ray;
	private  int musicFlag;
	private  string gameLevelFlag;
	private string[] gameLevelStarFlag;
	GameObject levelCard;
	//変数の宣言
    public Texture sound_on;
	public Texture sound_off;
    /// <summary>
    /// Signed step that LevelMove subtracts from every card's x, set just before each call.
    /// </summary>
    public float moveX;
    /// <summary>
    /// Counts scroll steps, and tapManager keeps it between 0 and 2.
    /// </summary>
    public  int moveCount;

    // Update is called once per frame
    public virtual void Update()
    {
        tapManager();

    }

    //初期化
    public virtual void Start()
	{
       	moveX = 0;
		moveCount = 0;
		//最初のレベルを開けるように初期設定
		gameLevelFlag = PlayerPrefs.GetString("game_level_star");
		if (gameLevelFlag == string.Empty)  {
			PlayerPrefs.SetString("game_level_star", "1,0,0,0,0,0,0,0,0,0");
		}
		
		// Entry i is "1" when card Lavel-(i+1) is unlocked, so "1,1,0,..." opens Lavel-1 and
		// Lavel-2.
		gameLevelStarFlag = PlayerPrefs.GetString("game_level_star").Split(',');  
        
		levelCard = GameObject.Find("Lavel-1");
		if (gameLevelStarFlag[0] == "1") {
			levelCard.renderer.material.color = Color.magenta;
		}
		else{
			levelCard.renderer.material.color = Color.gray;
		}

		levelCard = GameObject.Find("Lavel-2");
		if (gameLevelStarFlag[1] == "1") {
			levelCard.renderer.material.color = Color.green;
		}
		else{
			levelCard.renderer.material.color = Color.gray;
		}

		levelCard = GameObject.Find("Lavel-3");
		if (gameLevelStarFlag[2] == "1") {
			levelCard.renderer.material.color = Color.blue;
		}
		else{
			levelCard.renderer.material.color = Color.gray;
		}

		levelCard = GameObject.Find("Lavel-4");
		if (gameLevelStarFlag[3] == "1") {
			levelCard.renderer.material.color = Color.cyan;
		}
		else{
			levelCard.renderer.material.color = Color.gray;
		}

		levelCard = GameObject.Find("Lavel-5");
		if (gameLevelStarFlag[4] == "1") {
			levelCard.renderer.material.color = Color.red;
		}
		else{
			levelCard.renderer.material.color = Color.gray;
		}

		// A missing key reads as 0, which shows sound_on.
		musicFlag = PlayerPrefs.GetInt("music");
		levelCard = GameObject.Find("Sound");
		if (musicFlag == 0) {
			levelCard.renderer.material.SetTexture("_MainTex",sound_on);
		}
		else {
			levelCard.renderer.material.SetTexture("_MainTex",sound_off);
		}
	}
	
	//ゲームスタートを判定
	public virtual void tapManager()
	{
		// A finished touch takes priority over a mouse release in the same frame, and with neither
		// no ray is cast.
		if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Ended) {
			ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
		}
		else if (Input.GetMouseButtonUp(0)) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);  
		}
		else {
			return;
		}
		
		if( Physics.Raycast( ray, out hitInfo )) {
			GameObject hitObject = hitInfo.transform.gameObject;
			string hitName = hitObject.name;
			if( hitName == "Lavel-1")	{     
				//ゲームレベルを設定
				PlayerPrefs.SetInt("level_no", 0);
				Application.LoadLevel("Lavel-1");
			}
			else if( hitName == "Lavel-11")	{     
				PlayerPrefs.SetInt("level_no", 0);
				Application.LoadLevel("Lavel-1");
			}
			else if( hitName == "Lavel-2")	{
				if (gameLevelStarFlag[1] == "1") {
					//ゲームレベルを設定
					PlayerPrefs.SetInt("level_no", 1);
					Application.LoadLevel("Lavel-2");
				}
			}
			else if( hitName == "Lavel-22")	{
				if (gameLevelStarFlag[1] == "1") {
					//ゲームレベルを設定
					PlayerPrefs.SetInt("level_no", 1);
					Application.LoadLevel("Lavel-2");
				}
			}
			else if( hitName == "Lavel-3")	{
				if (gameLevelStarFlag[2] == "1") {
					//ゲームレベルを設定
					PlayerPrefs.SetInt("level_no", 2);
					Application.LoadLevel("Lavel-3");
				}
			}
			else if( hitName == "Lavel-33")	{
				if (gameLevelStarFlag[2] == "1") {
					//ゲームレベルを設定
					PlayerPrefs.SetInt("level_no", 2);
					Application.LoadLevel("Lavel-3");
				}
			}
			else if( hitName == "Lavel-4")	{
				if (gameLevelStarFlag[3] == "1") {
					//ゲームレベルを設定
					PlayerPrefs.SetInt("level_no", 3);
					Application.LoadLevel("Lavel-4");
				}
			}
			else if( hitName == "Lavel-44")	{
				if (gameLevelStarFlag[3] == "1") {
					//ゲームレベルを設定
					PlayerPrefs.SetInt("level_no", 3);
					Application.LoadLevel("Lavel-4");
				}
			}
			else if( hitName == "Lavel-5")	{
				if (gameLevelStarFlag[4] == "1") {
					//ゲームレベルを設定
					PlayerPrefs.SetInt("level_no", 4);
					Application.LoadLevel("Lavel-5");
				}
			}
			else if( hitName == "Lavel-55")	{
				if (gameLevelStarFlag[4] == "1") {
					//ゲームレベルを設定
					PlayerPrefs.SetInt("level_no", 4);
					Application.LoadLevel("Lavel-5");
				}
			}
			else if( hitName == "Left")	{
				//左に移動
				if (moveCount > 0) {
					moveCount -= 1;
					// LevelMove subtracts this negative step, so every card moves 5.5 units right,
					// for example x 0 becomes 5.5.
					moveX = -5.5f;
					LevelMove();
				}
			}
			else if( hitName  == "Right")	{
				//右に移動
				if (moveCount < 2) {
					moveCount += 1;
					moveX = 5.5f;
					LevelMove();
				}
			}
			else if( hitName == "Exit")	{
				//ゲームを終了
				Application.Quit();
			}
			else if( hitName  == "Help")	{
				//ヘルプ画面を起動
				Application.LoadLevel("Help");
			}
			else if( hitName  == "Sound")	{
				// The stored value, not the field, decides the toggle: 0 becomes 1 with sound_off
				// shown, and any other value becomes 0 with sound_on.
				musicFlag = PlayerPrefs.GetInt("music");
				if (musicFlag == 0) {
					PlayerPrefs.SetInt("music", 1);
					hitObject.renderer.material.SetTexture("_MainTex",sound_off);
				}
				else {
					PlayerPrefs.SetInt("music", 0);
					hitObject.renderer.material.SetTexture("_MainTex",sound_on);
				}
			}
		}
	}
	
	//リストを左右に移動
	public virtual void LevelMove() 
	{ 
		// Each card is found by name on every call, so all five must exist in the scene.
		levelCard = GameObject.Find("Lavel-1");
		levelCard.transform.position =  levelCard.transform.position - new Vector3(moveX,0,0);
		
		levelCard = GameObject.Find("Lavel-2");
		levelCard.transform.position =  levelCard.transform.position - new Vector3(moveX,0,0);
		
		levelCard = GameObject.Find("Lavel-3");
		levelCard.transform.position =  levelCard.transform.position - new Vector3(moveX,0,0);
		
		levelCard = GameObject.Find("Lavel-4");
		levelCard.transform.position =  levelCard.transform.position - new Vector3(moveX,0,0);
		
		levelCard = GameObject.Find("Lavel-5");
		levelCard.transform.position =  levelCard.transform.position - new Vector3(moveX,0,0);
	}
}
