/*
 * Shows story lines one at a time with a typewriter effect. Lines are stored in MissionText by
 * language, text set and line. SetStart clears the text, waits half a second, shows GuiManager's
 * text panel, loads the first line and turns on isUpdateStart. Update then reveals characters in
 * proportion to the time elapsed and plays sound 3 whenever the visible count changes. A click
 * while a line is still revealing completes it, and a click after that advances to the next line.
 * A click after the last line hands control back to GuiManager. ChangeStart picks an ending text
 * set from PlayerPrefs and restarts the same sequence.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class TextController : MonoBehaviour
{
	[SerializeField]
	private Text                uiText ;
	/// <summary>
	/// Seconds per character. For example, a 20-character line at 0.05 takes 1 second to reveal.
	/// </summary>
	[SerializeField, Range(0.001f, 0.3f)]
	private float               intervalForCharacterDisplay = 0.05f;
	private string              currentText = string.Empty;
	/// <summary>
	/// The Time.time at which the current line began. Together with timeUntilDisplay it decides how
	/// much of the line is visible.
	/// </summary>
	private float               timeElapsed = 1.0f;
	private float               timeUntilDisplay=0;
	/// <summary>
	/// The index of the next line to load. Once a line is on screen, this is one past it.
	/// </summary>
	private int                 currentLine=0;
	/// <summary>
	/// Starts at -1 so the first frame of each line always writes the text, even when zero
	/// characters are visible.
	/// </summary>
	private int                 lastUpdateCharacter = -1;
	public GuiManager                LinkGuiManager;
	public SoundScript			LinkSoundScript;
	public ChangeRoom LinkChangeRoom;
	public HintScript			LinkHintScript;


	public  bool				isUpdateStart;
	/// <summary>
	/// The text set to show. It is 0 by default, 2 when ResetData is 1, and 1 or 3 after
	/// ChangeStart.
	/// </summary>
	int							TextNum;
	string[][][]			    MissionText;

	/// <summary>
	/// Read from the Language preference. Start fills only rows 0 (Japanese) and 1 (English).
	/// </summary>
	public int					LanguageMode;
	public Sprite[]				EndSprite;
	public Image					EndImageObj;

	void Start(){

		int ResetData = PlayerPrefs.GetInt ("ResetData", 0);

		if(ResetData ==1){
			TextNum = 2;

		}

		LanguageMode = PlayerPrefs.GetInt("Language" , 0);



		// Both language rows keep the same set order, so one TextNum picks the matching scene in
		// either language.
		MissionText = new string[2][][];
		
		MissionText [0] = new string[8][];
		MissionText [1] = new string[8][];

		MissionText[0][0]=new string[]{"教室に閉じ込められた!\n脱出しよう。","さあ、スタート！！！"};
		MissionText[0][1]=new string[]{"私：\n閉じ込めるなんて\nひどいじゃない！","友達：\nごめんごめん！！"
			,"友達：\n喜んでもらおうと、サプライズゲームだ！","先生：\n事情は聴きました。"
			,"先生：\n友達にからかわれたから\n大声を出したのですね。"
			,"先生：\n悪いのは自分たちだから\nあなたを教壇の横から\n戻してほしいと\nたのまれたんです。","友達：\n夏休みの自由研究を\n先生に手伝って\nもらって","友達：\nみんなでリアル脱出ゲームを\n作ったんだ。","友達：\nどうだった？"
			,"私：\nまあまあってところね。",
				"先生：\n何かおわびしたいと\nいうので、私も\n少し協力しました。","私：\nはあ・・・。","私：\nそうだったんですか・・・。","私：\nじゃあ、明日から\n元の席にもどります。"
			,"先生：\nはい。\nそうしてください。"
			,"私：\nひとつ気になることが\nあるんですけど、","私：\n違う扉から出たら\nマルチエンディングとか\nあったんですか？","友達：\nあ・・・。\nあったよ、なあ。"
			,"私：\nふーん、それはちょっと\n気になるな・・・。"};
		MissionText[0][2]=new string[]{"私は、脱出ゲームが\n大好きな小学生。",
			"いつも\n脱出ゲームについて\n熱く語ってしまって、\n先生に注意されて\nしまいます。","脱出ゲームの\n面白さをわかって\nもらいたくて、",
			"授業中でも、\nつい大声になって\nしまって・・・",
			"とうとう教壇の横に\n移動されて\nしまいました。"
			,"最悪です。","でも脱出ゲーム好きな\n私をからかってくる\n友達が悪いと思います。"
			,"そんなことより・・・",
			"トイレから戻ってみると\n教室には誰も\nいなくなっていて、"
			,"気がついたら、\n扉にも鍵が\nかかっているみたい…","閉じ込められた！！！",
			"でも大丈夫！\n脱出ゲーム好きの\n私としては\nこんなの楽勝です！"};
		MissionText[0][3]=new string[]{"友達：\nなんで、またやってるの？",
			"私：\nだってマルチエンディング\nなんでしょ？","友達：\n・・・からかったりしてごめんな。",
			"友達：\n実は俺も脱出ゲーム好きなんだ。"
			,"友達：\nおまえがいろいろ自慢するからつい・・・","私：\nわ、私もむきになって\n大声出してごめん。","私：\n・・・また明日から\n隣の席ね。","友達：\nうん・・・","友達：\n・・・じゃあな！"};
		MissionText[0][4]=new string[]{"LEVELー5\n”炎のダンジョン”","ヒント\n３っつの鍵と人間砲弾","さあ、スタート！！！"};
		MissionText[0][5]=new string[]{"LEVELー6\n”炭鉱”","ヒント\n5匹以上連続でつぶすと、\nダンジョンのどこかに\n鍵が出現するよ。","連続でつぶしたコンボ数は、左上に表示されるよ。","５コンボ以上でコインが手に入るよ！！","さあ、スタート！！！"};
		MissionText[0][6]=new string[]{"LEVELー7\n”三途の川”","ヒント\nくもの糸とタイミング","さあ、スタート！！！"};
		MissionText[0][7]=new string[]{"LEVELー8\n”最後のダンジョン”","8っつの鍵を集めろ！！","さあ、スタート！！！"};
		
		MissionText[1][0]=new string[]{"Somebody locked you\nin the classroom."
			,"Can you Escape?"};
		MissionText[1][1]=new string[]{"I:\nWhat are you doing?","Friends:\nSorry,sorry!"
			,"Friends:\nAre you surprised? Do you like that? ","Teacher:\nNow I understand\nwhy you were\naloud so much."
			,"Teacher:\nBecause everybody\nmade fun of you.","Teacher:\nThey asked me to change your seat to previous place."
			,"Friends:\nWe made this real escape game with theacher. ",
			"Friends:\nThis is our summer camp activity.","Friends:\nHow was it?\nDo you like it?"
			,"I:\nwell,not bad.",
			"Teacher:\nThey said they want to\napologize so\nI help a little.","I:\nOh well…","I:\nI see.","I:\nThen I return to\nprevious place\ntomorrow."
			,"Teacher:\nThat would be nice."
			,"I:\nI want to know\njust one thing, ","I:\nIs there another\nending if I get out\nthe other door?","Friends:\nOh yes.","I:\nHumm, I wonder how it is."};
		MissionText[1][2]=new string[]{"I'm an E.S.girl and\ncrazy about escape\ngames.",
			"I always talk about\nescape games.","Even though\nI was in class.",
			"So I was scolded\nby my teacher."
			,"And I have to change\nmy seat besides\nteacher's desk."
			,"It sucks!","By the way...","When I returned\nto my classroom,"
			,"No one is here.","And it's locked!","But no problem!\nIt's easy for me.\nI can escape!"};
		MissionText[1][3]=new string[]{"Friend:\nWhat?\nDo you try it\nagain?"
			,"I:\nBecause I want to\nknow another ending."
			,"Friend:\n・・・I'm sorry,\nI made fun of you."
			,"Friend:\nActually,I like escape game."
			,"Friend:\nYou always talk\nwhat you did so..."
			,"I:\nI'm sorry,\nI may have said\ntoo much","I:\nI'll be back\n next to your seat."
			,"Friend:\nOkay.","Friend:\nSee you then!"};
		MissionText[1][4]=new string[]{"LEVELー5\n”Dungeon”","START!!!"};
		MissionText[1][5]=new string[]{"LEVELー6\n”Dungeon”","START!!!"};
		MissionText[1][6]=new string[]{"LEVELー7\n”Dungeon”","START!!!"};
		MissionText[1][7]=new string[]{"LEVELー8\n”Dungeon”","START!!!"};


		// Runs after the table is filled, because SetStart reads MissionText through SetNextLine.
		StartCoroutine (SetStart ());

		LinkHintScript.SetHintText ();
	}

	void    Update()
	{    

		if(isUpdateStart ){
			
			// 文字がすべて表示されている場合
			if (IsCompleteDisplayText )
			{
				// currentLine equals Length only after the last line has been loaded and fully
				// shown. A click then ends the text: sets 0 and 2 call TextControllEnd, 1 and 3
				// call TextControllGameEnd, and any other set just stops updating.
				if( currentLine  == MissionText[LanguageMode][TextNum].Length 
				   && (Input.GetMouseButtonDown(0)))
				{     
					if(TextNum ==0 ||TextNum ==2){
					LinkGuiManager.TextControllEnd();
					}else if(TextNum ==1 ||TextNum ==3){
						LinkGuiManager.TextControllGameEnd();
					}

					isUpdateStart =false;
				}
				
				
				// すべて表示されていた場合は次の行を表示する
				if( currentLine  < MissionText[LanguageMode][TextNum].Length 
				   && (Input.GetMouseButtonDown(0)))
				{     
					
					// At most one click branch runs per frame, because the first needs currentLine
					// equal to Length and this one needs it below Length.
					SetNextLine();
					
				}
			}else{
				// クリックしたら、全部の文字を表示する
				if (Input.GetMouseButtonDown(0))
				{
					// With zero duration, IsCompleteDisplayText becomes true, and the reveal ratio
					// below exceeds 1, so the whole line shows.
					timeUntilDisplay = 0;
				}
			}
			
			// 文字の表示数を経過時間から割り出す
			int displayCharacterCount = (int)(Mathf.Clamp01((Time.time - timeElapsed) / timeUntilDisplay) * currentText.Length);
			
			// 文字の表示数が前回の表示数と異なればテキストを更新
			if (displayCharacterCount != lastUpdateCharacter){
				// For a 20-character line lasting 1 second, 0.5 seconds in gives a ratio of 0.5,
				// so 10 characters show. Clamp01 caps the ratio at the full length.
				uiText.text = currentText.Substring(0, displayCharacterCount);
				// Plays once per frame in which the visible count changes, so a fast reveal can
				// add several characters for a single sound.
				LinkSoundScript.PlaySound(3,0.5f);
				lastUpdateCharacter = displayCharacterCount;
			}
		}
	}
	
	
	/// <summary>
	/// 次の行を表示する
	/// </summary>
	private void SetNextLine()
	{      
		// Expects currentLine to be below the set's length. Update checks this before calling.
		currentText = MissionText[LanguageMode][TextNum][currentLine];
		// The duration grows with the line's length, so every character appears at the same pace.
		timeUntilDisplay = currentText.Length * intervalForCharacterDisplay;
		timeElapsed = Time.time;
		currentLine++;
		// Resetting to -1 makes the new line redraw on its first frame.
		lastUpdateCharacter = -1;
	}
	
	public bool     IsCompleteDisplayText
	{
		// Strictly greater, so a line with zero duration counts as complete once Time.time moves
		// past its start.
		get { return Time.time > timeElapsed + timeUntilDisplay; }
	}


	/// <summary>
	/// When EndPos is 1, EndM decides the set; otherwise EndU does. A value of 1 gives set 1, and
	/// anything else gives set 3. For example, EndPos 0 and EndU 1 give set 1.
	/// </summary>
	public void ChangeStart(){
		currentLine = 0;
		int endU= PlayerPrefs.GetInt ("EndU", 0);
		int endM= PlayerPrefs.GetInt ("EndM", 0);
		int endPos= PlayerPrefs.GetInt ("EndPos", 0);


		if(endPos==1){
		if(endM==1){
			TextNum=1;
		}else{
			TextNum=3;
			
		}
	}else if(endU==1){
			TextNum=1;
		}else{
			TextNum=3;
			
		}


		StartCoroutine (SetStart ());
		
	}
	
	IEnumerator  SetStart(){
		// Clears the old text so nothing stale shows during the half-second wait.
		uiText.text = string.Empty ;

		yield return new WaitForSeconds(0.5f);
		// The panel is shown before the first line loads, and isUpdateStart is set last, so Update
		// starts revealing only once a line is ready.
		LinkGuiManager.TextUiObj.SetActive(true);
		SetNextLine ();
		isUpdateStart =true;
	}
}
