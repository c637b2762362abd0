/*
 * Shows a leaderboard screen. If a score-submission response is waiting, it is shown at once;
 * otherwise the table is requested after a short delay. Each response builds a LeaderBoardGUI,
 * whose rows slide into place one after another. While nothing is loading, the screen moves to
 * another table in the configured ring every seven seconds. After half a second, OK or a mouse
 * click goes back. FORCETABLENAME carries the chosen ring entry only during a request. Destroy
 * slides the background away and tears down the current table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using z4g0Lib.Accessibiliy;

namespace SyderRetro
{

	public class SyderRetroViewState_LeaderBoard : SyderRetroViewState
	{
		/// <summary>
		/// Builds one table's panel, title and rows from a response. A null or failed response
		/// shows an error label and no rows. Destroy fades the title, slides the panel left, then
		/// destroys the GUI and raises onGuiDestroy.
		/// </summary>
		public class LeaderBoardGUI
		{
			protected LeaderBoardResponse _lbr;
			public EvilGuiPanel mainPanel;
			private int pnWidth;
			private int ypos;
			private string leaderBoardTitle;
			public EvilGuiLabel title;

			public LeaderBoardGUI (LeaderBoardResponse lbr, string title)
			{
				_lbr = lbr;
				leaderBoardTitle = title;
				Initialize();
			}
			/// <summary>
			/// LeaderBoardRowGUI uses the same prefix, so destroying GUINAME removes the rows
			/// together with the panel.
			/// </summary>
			public static string GUINAME = "LeaderBoard";
		
			public delegate void onGuiDestroyedDelegate();
			
			public event onGuiDestroyedDelegate onGuiDestroy = null;
			
			public void Initialize()
			{
				ypos = Screen.height;
				pnWidth = 900;
				mainPanel = EvilGuiPanel.create(GUINAME + ".MainPanel",0, 0, pnWidth, Screen.height,null,EvilGuiComponent.Align.Top,EvilGuiComponent.Align.Middle);
				mainPanel.setSkin("Empty");
				mainPanel.setClipArea(0,0,pnWidth, Screen.height);
				mainPanel.zorder+=8;
				
				if (_lbr == null)
				{
					_lbr = new LeaderBoardResponse();
					_lbr.success = false;
				}
				
				// The empty list makes the row loop below run zero times, leaving only the error
				// label and the title.
				if (!_lbr.success || _lbr.scores == null)
				{
					_lbr.scores = new List<LeaderBoardScore>();
					EvilGuiLabel errorLabel = EvilGuiLabel.create(GUINAME+".Error", Localization.Self.Get("LEADERBOARD NOT AVAILABLE"), 0, 128, mainPanel, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Middle);
					errorLabel.setSkin("MiddleTitle");
				}
				
				title = EvilGuiLabel.create(GUINAME+".Title", leaderBoardTitle, 0, 48 , mainPanel, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Middle);
				title.setSkin("MiddleTitle");
				title.zorder += 10;
				
				Easing.easeFloat(0.0f, 1.0f, 1f, EasingType.Linear).setOnEasingProgressFloat((es, val) => {
					if (title != null){
						title.setColor(new Color(0.015f, 0.655f, 0.913f, val));
					}
				});
				
				int rowIndex = 0;
				
				foreach (LeaderBoardScore score in _lbr.scores)
				{
					new LeaderBoardRowGUI(this, score, rowIndex);
					
					rowIndex++;
				}	
			}
			
			public void Destroy()
			{
				SyderRetroViewState.DestroyConnectingFeedback();
				LeaderBoardManager.Self.dataProvider.ClearObsevers();
				// Removing the "LBGUI" group stops the endless highlight pulses started by slampa
				// before the panel goes away.
				EasingManager.removeEasingGroup("LBGUI");
				
				Easing.easeFloat(1, 0.0f, 0.1f, EasingType.Linear).setOnEasingProgressFloat((es, val) => {
					if (title != null){
						title.setColor(new Color(1f, 1f, 1f, val));
					}
				}).setOnEasingComplete(()=>{
					// The panel's x moves from -32 to -pnWidth (-900), so it slides off to the
					// left.
					Easing.easeFloat(32, pnWidth, 0.2f, EasingType.InOutCubic).setOnEasingProgressFloat((es, val) => {
						mainPanel.x = -Mathf.RoundToInt(val);
					}).setOnEasingComplete(()=>{
						EvilGui.instance().destroyGui(GUINAME);
						// Listeners are told only after the slide ends and the GUI is gone.
						if (onGuiDestroy != null) onGuiDestroy();
					});
				});
			}
		}
		
		/// <summary>
		/// One score row. It starts at y = Screen.height and waits index/leaderBoardNRows seconds.
		/// It then slides to index*65+128; for example, row 3 ends at y 323.
		/// </summary>
		public class LeaderBoardRowGUI
		{
			protected static int ROWH = 65;
			protected static int ROWW = 900;
			
			
			protected LeaderBoardScore _lbrs;
			protected SyderRetroViewState_LeaderBoard.LeaderBoardGUI _parentGUI;
			protected int _index;
			public static string GUINAME = "LeaderBoard";
			
			public LeaderBoardScore selectedLB;


			public LeaderBoardRowGUI (SyderRetroViewState_LeaderBoard.LeaderBoardGUI parentGUI, LeaderBoardScore lbrs, int index)
			{
				_lbrs = lbrs;
				_parentGUI = parentGUI;
				_index = index;
				Initialize();
			}
			
			/// <summary>
			/// Pulses a row's colour from (1,0.7,0) to the title blue over 0.5s. After a 0.5s delay
			/// it repeats, then calls itself again. It loops until the "LBGUI" easing group is
			/// removed.
			/// </summary>
			public void slampa(EvilGuiPanel _panel, float colorDecrement){
				Easing.easeVector3(new Vector3(1f,0.7f,0f), new Vector3(0.015f, 0.655f, 0.913f), 0.5f, EasingType.InOutCubic,"LBGUI").setOnEasingProgressVector3((ease, val) => {
					_panel.setColor(new Color(val.x,val.y,val.z));
				}).setOnEasingComplete(()=>{
					Easing.easeVector3(new Vector3(1f,0.7f,0f), new Vector3(0.015f, 0.655f, 0.913f), 0.5f, EasingType.InOutCubic,"LBGUI").setOnEasingProgressVector3((es, val) => {
						_panel.setColor(new Color(val.x,val.y,val.z));
					}).setOnEasingComplete(()=>{
						slampa(_panel, colorDecrement);
					}).setDelay(0.5f);
				});
				
			}
			
			public void Initialize()
			{
				EvilGuiPanel rowPanel = EvilGuiPanel.create(GUINAME+".rowBG"+_index, 0, Screen.height, _parentGUI.mainPanel.w - 64, ROWH, _parentGUI.mainPanel, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Middle);
				rowPanel.setSkin("LeaderBoardRow");
				int nameOffset = 0;
				int numOffset = -4;
				// Later rows get darker. Index 6 gives 0.4, a grey background of 0.6, and index 15
				// reaches black. gradientDown changes half as fast.
				float colorDecrement = _index/15f;
				float gradientDown = _index/30f;
				
				Debug.Log (_lbrs.Selected);
				 
				// Only a score flagged "Selected" pulses; every other row gets a fixed grey.
				if (_lbrs.Selected == "Selected")
				{
					slampa(rowPanel, colorDecrement);
				}
				else
				{
					rowPanel.setColor(new Color(1f - colorDecrement,1f - colorDecrement,1f - colorDecrement));	
				}
				
				
				EvilGuiLabel rankLabel = EvilGuiLabel.create(GUINAME+".rank"+_index, ""+_lbrs.rank, 30, numOffset, rowPanel);
				rankLabel.setSkin("LeaderBoardTextMed");
				
				rankLabel.setColor(new Color(1f - gradientDown,1f - gradientDown,1f - gradientDown));
				
				EvilGuiLabel nameLabel = EvilGuiLabel.create(GUINAME+".name"+_index, _lbrs.playerName, 150, nameOffset, rowPanel);
				nameLabel.setSkin("LeaderBoardTextMed");
				
				nameLabel.setColor(new Color(1f, 0.9f - colorDecrement ,gradientDown));
				
				// The "##,#" format adds group separators. A score of zero formats as an empty
				// string.
				EvilGuiLabel scoreLabel = EvilGuiLabel.create(GUINAME+".score"+_index, string.Format("{0:##,#}", _lbrs.points), 200, numOffset, rowPanel);
				scoreLabel.setSkin("LeaderBoardTextBig");
				
				scoreLabel.setColor(new Color(1f - gradientDown,1f - gradientDown,1f - gradientDown));
				
				EvilGuiLabel shipModelLabel = EvilGuiLabel.create(GUINAME+".ship"+_index, Localization.Self.Get(_lbrs.shipName), 700, nameOffset, rowPanel);
				shipModelLabel.setSkin("LeaderBoardText");
				
				shipModelLabel.setColor(new Color(1f, 0.9f - colorDecrement ,gradientDown));
				
				// This ease serves only as a delay. The float cast keeps fractional waits, so row
				// 0 moves at once and later rows follow in order.
				Easing.easeFloat(0.0f, 1.0f, ((float)_index/LeaderBoardManager.Self.leaderBoardNRows), EasingType.Linear).setOnEasingComplete(()=>{
					// The slide starts from the row's current y, which is Screen.height as set at
					// creation.
					Easing.easeFloat(rowPanel.y, ((float)_index*ROWH)+128, 1.0f, EasingType.InOutQuintic).setOnEasingProgressFloat((es, val) => {
						if (rowPanel != null)
						{
							rowPanel.y = (int) val;
						}
					});

				});
			}
			
		}


	
		/// <summary>
		/// Used by GetLeaderBoardName to look up the level's table when no name is cached or
		/// forced.
		/// </summary>
		public static string LEVELNAME;

		private string _guiName = "LeaderBoardMain";
		
		protected string _leaderBoardName = string.Empty;

		protected EvilGuiLabel btNext;
		protected EvilGuiLabel btPrev;
		
		protected SyderRetroViewState_LeaderBoard.LeaderBoardGUI gui;
		
		public EvilGuiPanel mainPanel;
		public EvilGuiPanel pnBg;
		private int pnWidth;
		private int ypos;
		
		public bool leaderboardLoading = false;
		
		protected float _time = 0f;
		protected float _switchPageElapsed = 0f;
		protected LeaderBoardList lbrList;
		

		public SyderRetroViewState_LeaderBoard(SyderRetroView parentGameView):base(parentGameView)
		{
		}
		
		/// <summary>
		/// OnLeft and OnRight set this only around RequestLeaderBoardList, which reads it through
		/// GetLeaderBoardName. It is reset right after.
		/// </summary>
		protected static string FORCETABLENAME = string.Empty;
		
		/// <summary>
		/// An existing MainMenu clone is reused. The prefab is loaded only when none is found.
		/// </summary>
		protected override void SetUpViewContainer()
		{
			GameObject main = GameObject.Find ("MainMenu(Clone)");
			
			if (main == null){
				_viewContainer = ResourcesManager.Self.LoadViewStatePrefab("MainMenu");
			}
			
		}
		
		public override void Initialize()
		{
			SyderRetroAudio.Self.PlayMusic("08-So Is Man's Heart");
			
			AccessibilityManager.Self.Clear();
			
			base.Initialize();
			
			drawBackground();
			
			// A response carried over from score submission is shown directly and then cleared, so
			// it is displayed only once.
			if (SyderRetroLogicState_LeaderBoard.LastScoreSubmissionResponse == null){
				SyderRetroViewState.CreateConnectingFeedback();
				RequestLeaderBoardList();
			}else{
				gui = new LeaderBoardGUI(SyderRetroLogicState_LeaderBoard.LastScoreSubmissionResponse, GetLeaderBoardName());
				SyderRetroLogicState_LeaderBoard.LastScoreSubmissionResponse = null;
			}
		}
		
		public void drawBackground()
		{
			ypos = Screen.height;
			pnWidth = 900;
			pnBg = EvilGuiPanel.create(_guiName + ".Background", 0, Screen.height, 128, Screen.height,null,EvilGuiComponent.Align.Top,EvilGuiComponent.Align.Middle);
			pnBg.setSkin("PanelCredits");
			
			// At the same time, the background widens from 32 to 900 and slides up from the bottom
			// to y 0, both over one second.
			Easing.easeFloat(32, pnWidth, 1f, EasingType.InOutCubic).onEasingProgressFloat += (es, val) => {
				pnBg.w = Mathf.RoundToInt(val);
			};
			
			Easing.easeFloat(Screen.height, 0, 1f, EasingType.InOutCubic).onEasingProgressFloat += (es, val) => {
				pnBg.y = Mathf.RoundToInt(val);
			};
		}
		
		public override void Update()
		{			
			_time += Time.deltaTime;
			
			// The page timer stands still while a request is loading. After seven seconds it
			// advances with OnRight and restarts.
			if(!leaderboardLoading) _switchPageElapsed+= Time.deltaTime;
			if (_switchPageElapsed > 7f){
				OnRight();
				_switchPageElapsed = 0f;
			}
			
			// Input is ignored for the first half second after the screen opens.
			if (_time > 0.5f){
				if (AccessibilityManager.currentKeyb.OnOk() || Input.GetMouseButtonDown(0)){
					logic.Back();
				}
			}
			
			base.Update();
		}
		
		public void OnLeft(Vector3 _pos, EvilGuiComponent _sender)
		{
			OnLeft();
		}
		
		public void OnRight(Vector3 _pos, EvilGuiComponent _sender)
		{
			OnRight();
		}
		
		protected void OnLeft()
		{
			if(leaderboardLoading) return;
			// OnLeft steps +1 through the ring and OnRight steps -1.
			FORCETABLENAME = GetNextRingLeaderBoardName(1);
			
			DestroyResponseGUI();
			RequestLeaderBoardList();
			FORCETABLENAME = string.Empty;
		}
		
		protected void OnRight()
		{
			if(leaderboardLoading) return;
			FORCETABLENAME = GetNextRingLeaderBoardName(-1);
			
			DestroyResponseGUI();
			RequestLeaderBoardList();
			FORCETABLENAME = string.Empty;
		}
		
		/// <summary>
		/// Finds the current table in the ring, ignoring case, and steps by delta with wrap-around.
		/// With a ring of 4, index 0 and delta -1 sets i to 4, giving (4-1)%4 = 3; index 3 and
		/// delta +1 gives 4%4 = 0. It returns the first entry when no list exists yet or the table
		/// is not found.
		/// </summary>
		protected string GetNextRingLeaderBoardName(int delta )
		{
			string[] leaderBoardRing = SyderRetroDef.Self.Config.LeaderBoardsRing;
			
			if (lbrList == null)
			{
				return leaderBoardRing[0];
			}
			
			for(int i=0; i<leaderBoardRing.Length; i++)
			{
				if (leaderBoardRing[i].ToLower () == lbrList.table.ToLower ())
				{
					if (i + delta < 0)
					{
						i = leaderBoardRing.Length;
					}
					
					return leaderBoardRing[(i+delta)%leaderBoardRing.Length] ;
				}
			}
			
			return leaderBoardRing[0];
		}
		
		protected void RequestLeaderBoardList()
		{
			// Set here and cleared in ResponseLeaderBoardList. While it is set, OnLeft, OnRight
			// and the page timer do nothing.
			leaderboardLoading = true;
			
			lbrList = new LeaderBoardList();
			// The name is taken now, while FORCETABLENAME is still set by the caller. Later code
			// reads lbrList.table instead.
			lbrList.table = GetLeaderBoardName();
			
			Debug.Log("LIST REQUEST " + lbrList.table);
			
			LeaderBoardManager.Self.dataProvider.ObserveOnListScoreResponse(delegate (LeaderBoardResponse lbr) {
				if (lbr.success && btNext == null) {
					Easing.easeFloat(-300, 50f, 0.5f, EasingType.InOutCubic).setOnEasingProgressFloat((es, val) => {
					}).setDelay(1.5f);
				}
			});
			// This zero-range ease works as a 0.5s timer. The connecting feedback appears only if
			// this state is still current.
			Easing.easeFloat(0f, 0f, 0.5f, EasingType.Linear).setOnEasingComplete(()=>{
				if (_stateManager.Current is SyderRetroViewState_LeaderBoard) SyderRetroViewState.CreateConnectingFeedback();
			});
			// The actual load starts after two seconds and is skipped if the screen has been left
			// by then.
			Easing.easeFloat(-300f, 0f, 2.0f, EasingType.Linear).setOnEasingComplete(()=>{
				if (_stateManager.Current is SyderRetroViewState_LeaderBoard) LeaderBoardManager.Self.dataProvider.Load(lbrList, ResponseLeaderBoardList);
			});
		}
		
		public void ResponseLeaderBoardList(LeaderBoardResponse lbr)
		{
			SyderRetroViewState.DestroyConnectingFeedback();
			
			Debug.Log ("LIST RESPONSE " + lbr.success);
			
			// The title comes from the requested table name, not from anything in the response.
			gui = new LeaderBoardGUI(lbr, lbrList.table);
			leaderboardLoading = false;
		}
		
		protected string GetLeaderBoardName()
		{
			if(FORCETABLENAME != string.Empty) return FORCETABLENAME;
			
			// The level's table is looked up once and then cached for later calls.
			if (_leaderBoardName == string.Empty)
			{
				_leaderBoardName = SyderRetroDef.Self.GetLevelDef(LEVELNAME).LeaderBoardTable;
			}
			
			return _leaderBoardName;
		}
		
		public override void Destroy()
		{
			// The background slides left after a 0.6s delay and is destroyed when the slide ends.
			Easing.easeFloat(32, pnWidth, 0.3f, EasingType.InOutCubic).setOnEasingProgressFloat((es, val) => {
				pnBg.x = -Mathf.RoundToInt(val);
			}).setOnEasingComplete(()=>{
				EvilGui.instance().destroyGui(_guiName);
			}).setDelay(0.6f);
			
			DestroyResponseGUI();
			
			base.Destroy();
		}
		
		/// <summary>
		/// Used both when switching pages and on Destroy. It also removes the connecting feedback
		/// left by a request still in progress.
		/// </summary>
		protected void DestroyResponseGUI()
		{
			LeaderBoardManager.Self.dataProvider.ClearObsevers();
			SyderRetroViewState.DestroyConnectingFeedback();
			if (gui != null) gui.Destroy();
		}
		
		public void hTestCallBack(Vector3 coords, EvilGuiComponent cmp)
		{
			Debug.Log("TEST");
		}
	}
}
