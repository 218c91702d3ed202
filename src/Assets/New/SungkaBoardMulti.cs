/*
 * Runs a networked two-player sowing game in which each client treats houses 0–6 and heads[0] as
 * its own side, and houses 7–13 with heads[1] as the opponent's. A local click goes from Update to
 * myClicked. That sends the house index to the other client through the myMoved RPC and starts
 * addPebbles. The receiver shifts the index by 7 and replays the same sowing in opponentAdding.
 * Turn, start and result travel through the setWhosTurn, gameStart and theWinner RPCs, and the
 * view owner broadcasts ResetGame, which redeals each store into its own row.
 */
using UnityEngine;
using System.Collections;

public class SungkaBoardMulti : MonoBehaviour {
	/* Arrays */
	public GameObject[] heads;
	/// <summary>
	/// houses is indexed 0–13 by the sowing code. pebbles holds the matching visual at the same
	/// index, shown when a house gains pebbles and hidden when it is emptied.
	/// </summary>
	public GameObject[] houses;
	public GameObject[] pebbles;
	/// <summary>
	/// Store visuals, matching heads by index; each is switched on when its store receives a
	/// pebble.
	/// </summary>
	public GameObject[] headPebbles;
	
	/* Gameobjects */
	public GameObject sungkaBoard;
	public GameObject backMenu;
	public GameObject winBox;
	public GameObject LoseBox;
	
	/* tk2dCamera */
	public tk2dCamera sceneCamera;
	
	/* text */
	public GameObject opponentTxt;
	public GameObject playerTxt;
	public GameObject winnerTxt;

	/* opponent */
	public GameObject compAvatar;
	public GameObject compName;

	/* player */
	public GameObject playerAvatar;
	public GameObject playerName;

	/* other */
	public GameObject playButton;
	public GameObject resetButton;
	
	/// <summary>
	/// Seconds waited between animated sowing steps. WaitForSeconds uses scaled time, so the pause
	/// menu's timeScale of 0 also freezes a move in progress.
	/// </summary>
	public float gameSpeed = 0.5f;
	/// <summary>
	/// Filled by the theWinner RPC. Update compares it with both names to choose the win, lose or
	/// draw text, and ResetGame uses it to choose who starts.
	/// </summary>
	private string ourWinner = string.Empty;
	
	/* winners */
	public bool winnerHost = false;
	public bool winnerClient = false;
	
	/* camera */
	private Camera main;
	
	/** -- PART OF PLAYER-- **/
	private string myName = string.Empty;
	private string opponentName = string.Empty;
	
	/* for the animating 0-0-0-0*/
	private bool opponentFinish = true;
	/// <summary>
	/// placingFinish gates clicks in Update. addPebbles clears it while sowing, and it is set again
	/// when the local or the replayed move finishes.
	/// </summary>
	private bool placingFinish = true;
	/// <summary>
	/// Cleared while a sowing coroutine runs. Update checks for game over only while it is set, and
	/// clears it after sending the winner so the result is not resent every frame.
	/// </summary>
	private bool startTurn = true;
	private bool canClick = true;
	/// <summary>
	/// holeColor and holeColor2 are "blue"/"red" tags that pick the highlight tint for the local
	/// and the replayed move. During simultaneous play they also decide which store a move feeds.
	/// </summary>
	private string holeColor = string.Empty;
	private string holeColor2 = string.Empty;
	private bool cantProceed = true;
	
	/* color changing */
	private Color red;
	private Color blue;
	private Color white;
	private Color burned;
	
	/* whos turn */
	private string whosTurn = string.Empty;
	private string tempTurn = string.Empty;
	
	/* status */
	private bool startGame = false;
	/// <summary>
	/// Set by gameStart on a game that has not been reset, this lets both players move at once
	/// until a move finishes. It also bypasses the turn and burned checks in myClicked.
	/// </summary>
	private bool simultaneous = false;
	private bool opponentMoved = false;
	
	/* how many pebbles */
	private int positionClicked = 0;
	private int positionClicked2 = 0;
	
	/* pause menu */
	private bool toggleBackMenu = false;
	
	/// <summary>
	/// Set by ResetGame, so later games start turn-based rather than simultaneous.
	/// </summary>
	private bool gameOver = false;
	private bool burnedGame = false;

	// Use this for initialization
	void Start () {
		main = sceneCamera.camera;
		// Blue and red tint local and opponent moves, white restores a house after its highlight,
		// and burned marks houses that ResetGame could not refill.
		blue = new Color (103.0f / 255.0f, 0.433f, 1.0f, 1.0f);
		red = new Color (1.0f, 122.0f / 255.0f, 122.0f / 255.0f, 1.0f);
		white = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		burned = new Color (90.0f / 255.0f, 28.0f / 255.0f, 28.0f / 255.0f);
		this.compName.GetComponent<tk2dTextMesh>().text = PassingValues.OpponentNaming;
		this.compName.GetComponent<tk2dTextMesh>().Commit();
		this.playerName.GetComponent<tk2dTextMesh>().text = PassingValues.MyNaming;
		this.playerName.GetComponent<tk2dTextMesh>().Commit();
		this.playerTxt.SetActive(true);
		this.opponentTxt.SetActive(true);
		/* Winner part */
		if (winnerHost || winnerClient) {
			foreach (GameObject house in houses) {
				house.GetComponentInChildren<Pebbles>().setPebbles(0 + string.Empty);
			}

			if(winnerHost) {
				if(networkView.isMine) {
					this.heads[0].GetComponentInChildren<Pebbles>().setPebbles(55 + string.Empty);
					this.heads[1].GetComponentInChildren<Pebbles>().setPebbles(43 + string.Empty);
				} else {
					this.heads[1].GetComponentInChildren<Pebbles>().setPebbles(55 + string.Empty);
					this.heads[0].GetComponentInChildren<Pebbles>().setPebbles(43 + string.Empty);
				}
				
			} else if(winnerClient) {
				if(networkView.isMine) {
					this.heads[1].GetComponentInChildren<Pebbles>().setPebbles(55 + string.Empty);
					this.heads[0].GetComponentInChildren<Pebbles>().setPebbles(43 + string.Empty);
				} else {
					this.heads[0].GetComponentInChildren<Pebbles>().setPebbles(55 + string.Empty);
					this.heads[1].GetComponentInChildren<Pebbles>().setPebbles(43 + string.Empty);
				}
			
			}
			headPebbles[0].SetActive(true);
			headPebbles[1].SetActive(true);
			playButton.SetActive(false);
			
		} else {
			/* Normal part */
			foreach (GameObject house in houses) {
				house.GetComponentInChildren<Pebbles>().setPebbles(7 + string.Empty);
			}
			headPebbles[0].SetActive(false);
			headPebbles[1].SetActive(false);
		}
	}
	
	void starting() {
		// Only the view owner sends gameStart, and RPCMode.All also runs it locally, so both
		// clients start together.
		if(networkView.isMine) {
			networkView.RPC ("gameStart", RPCMode.All, null);
		}
	}
	
	[RPC]
	void gameStart() {
		// Does nothing until PassingValues.Canstart is set. After a reset, burnedGame keeps
		// simultaneous off, so the redealt game is turn-based.
		if(PassingValues.Canstart) {
			playButton.SetActive(false);
			startGame = true;
			this.opponentTxt.SetActive(true);
			this.playerTxt.SetActive(true);
			if(!burnedGame){
				simultaneous = true;
			}
		}
	}
	
	[RPC]
	void setWhosTurn(int turn) {
		// Any value other than 1 selects "2 Player", and tempTurn takes the other label.
		if(turn == 1) {
			whosTurn ="1 Player";
			tempTurn = "2 Player";
		}
		else {
			whosTurn = "2 Player";
			tempTurn = "1 Player";
		}
	}
	
	[RPC]
	void myMoved(int movePos) {
		// The sender's index must lie on its own row, 0–6 on a 14-house board; anything else is
		// dropped before any state changes.
		if (movePos < 0 || movePos >= houses.Length - 7 || movePos >= pebbles.Length - 7) {
			return;
		}
		opponentMoved = true;
		// Each client sees its own row as 0–6, so the sender's house i is house i+7 here. For
		// example, house 2 becomes 9, whose opposite for captures is 13-9=4.
		positionClicked2 = movePos + 7;
		holeColor2 = "red";
		StartCoroutine("opponentAdding");
	}
	
	[RPC]
	void theWinner(string winner) {
		ourWinner = winner;
		// Runs on both clients; Update then shows the result text on every frame while gameOver
		// stays set.
		gameOver = true;
	}
	
	void FixedUpdate() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Network.Disconnect();
			Application.LoadLevel ("MainMenu");
		}
	}
	
	void Update () {
		// Only the view owner decides the end, which happens once no house holds pebbles.
		// startTurn is set again by a sowing coroutine or by myClicked.
		if (networkView.isMine && startTurn) {
			if(isGameOver() && startTurn) {
				Debug.Log("GAME OVER!");
				string winner = whoWins();
				networkView.RPC("theWinner", RPCMode.All, winner);
				startTurn = false;
			} 
		}
		
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Network.Disconnect();
			Application.LoadLevel ("MainMenu");
		}
		
		// If whosTurn matches neither name, both turn texts keep their current state.
		if (whosTurn == PassingValues.MyNaming) {
			this.playerTxt.SetActive(true);
			this.opponentTxt.SetActive(false);
		}else if (whosTurn == PassingValues.OpponentNaming) {
			this.opponentTxt.SetActive(true);
			this.playerTxt.SetActive(false);
		}
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Network.Disconnect();
			Application.LoadLevel ("MainMenu");
		}
	
		if (networkView.isMine) {
			// A click is accepted once gameStart has run and the board is not empty, or at any
			// time during simultaneous play. In both cases the previous local sowing must have
			// finished.
			if ((!isGameOver () && startGame) || simultaneous) {
				if (Input.GetButtonDown ("Fire1") && placingFinish) {
					// A zero-length 2D raycast at the pointer's world position returns the
					// collider under the cursor, if any.
					RaycastHit2D hitinfo = Physics2D.Raycast (main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
					if ((hitinfo.collider != null)) {
						GameObject obj = hitinfo.collider.gameObject;
						myClicked(obj, PassingValues.MyNaming);
					}
				}
			}
			// Only the owner gets the reset button, because reset() sends ResetGame only from the
			// owner. A "draw" result matches neither name and shows "DRAW!".
			if (gameOver) {
				if (ourWinner == PassingValues.MyNaming) {
					winnerTxt.GetComponent<tk2dTextMesh> ().text = "You win!";
				} else if (ourWinner == PassingValues.OpponentNaming) {
					winnerTxt.GetComponent<tk2dTextMesh> ().text = "You lose!";
				} else {
					winnerTxt.GetComponent<tk2dTextMesh> ().text = "DRAW!";
				}
				winnerTxt.GetComponent<tk2dTextMesh> ().Commit ();
				winnerTxt.SetActive (true);
				resetButton.SetActive (true);
				
			}
		} else {
			// Same click and result handling as the owner branch, but without the reset button.
			if ((!isGameOver () && startGame) || simultaneous) {
				if (Input.GetButtonDown ("Fire1") && placingFinish) {
					RaycastHit2D hitinfo = Physics2D.Raycast (main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
					if ((hitinfo.collider != null)) {
						GameObject obj = hitinfo.collider.gameObject;
						myClicked (obj, PassingValues.MyNaming);
					}
				}
			}
			if (gameOver) {
				if (ourWinner == PassingValues.MyNaming) {
					winnerTxt.GetComponent<tk2dTextMesh> ().text = "You win!";
				} else if (ourWinner == PassingValues.OpponentNaming) {
					winnerTxt.GetComponent<tk2dTextMesh> ().text = "You lose!";
				} else {
					winnerTxt.GetComponent<tk2dTextMesh> ().text = "DRAW!";
				}
				winnerTxt.GetComponent<tk2dTextMesh> ().Commit ();
				winnerTxt.SetActive (true);
				
			}
		}
		

		if (Input.GetKeyDown (KeyCode.Escape)) {
			toggleBackMenu = true;
		}
		// The menu and timeScale follow the flag on every frame; timeScale 0 holds the sowing
		// coroutines until resumeGame clears it.
		if (toggleBackMenu) {
			backMenu.SetActive(true);
			Time.timeScale = 0;
		}else if (!toggleBackMenu) {
			backMenu.SetActive(false);
			Time.timeScale = 1;
		}
	}
	#region Pebble Private Functions
	public void myClicked(GameObject clicked, string turn) {
		// && binds tighter than ||. A "dhouse" is therefore accepted on your own turn if it is not
		// burned, or at any time during simultaneous play even when burned.
		if (clicked.tag == "dhouse" && whosTurn == turn && clicked.GetComponentInChildren<Pebbles>().getBurned() == false || clicked.tag == "dhouse" && simultaneous){
			bool canProceed = false;
			holeColor = "blue";
			// If the clicked object matches no house, positionClicked keeps its previous value.
			for(int i = 0; i < houses.GetLength(0); i++) {
				if (houses[i] == clicked){
					positionClicked = i;
				}
			}
			int countPebbles = 0;
			
			// Counts non-empty houses on the local row 0–6. If all are empty the player cannot
			// move, and the turn goes straight to the opponent.
			for(int i = 0; i <= 6; i++ ) {
				if(int.Parse (houses[i].GetComponentInChildren<Pebbles>().getPebbles()) > 0){
					countPebbles+=1;
				}
			}
			
			
			if (countPebbles > 0) {
				canProceed = true;
			}
			
			if (canProceed) {
				// Clicking an empty house does nothing. Otherwise the index is sent to the other
				// client before local sowing begins, so both boards animate the same move.
				if (int.Parse (houses[positionClicked].GetComponentInChildren<Pebbles>().getPebbles()) > 0) {
					networkView.RPC ("myMoved", RPCMode.Others, positionClicked);
					StartCoroutine("addPebbles");
				}
			} else {
				// An opponent named "1 Player" gets turn 1; any other name gets turn 2.
				if(PassingValues.OpponentNaming == "1 Player") {
					networkView.RPC("setWhosTurn", RPCMode.All, 1);
				} else {
					networkView.RPC("setWhosTurn", RPCMode.All, 2);
				}
				this.playerTxt.SetActive(false);
				this.opponentTxt.SetActive(true);
				startTurn = true;
			}
		}
	}
	#endregion
	/* pause menu - continue button */
	public void resumeGame() {
		// Update hides the menu and restores timeScale 1 on the next frame.
		toggleBackMenu = false;
	}
	
	/* pause menu - quit button */
	public void endButton() {
		Network.Disconnect();
		Application.LoadLevel("MainMenu");
	}
	
	/* play again - resets the game */
	public void reset() {
		resetButton.SetActive(false);
		if (networkView.isMine) {
			networkView.RPC("ResetGame", RPCMode.All, null);
		}
	}
	
	#region Reset Game

	[RPC]
	public void ResetGame() {
		// The previous winner starts: turn 1 if ourWinner is "1 Player", otherwise turn 2, which
		// includes a draw.
		if (ourWinner == "1 Player") {
			networkView.RPC("setWhosTurn", RPCMode.All, 1);
		}else {
			networkView.RPC("setWhosTurn", RPCMode.All, 2);
		}
		this.ourWinner = string.Empty;
		
		this.startTurn = true;
		this.canClick = true;
		this.positionClicked = 0;
		this.positionClicked2 = 0;
		this.placingFinish = true;
		this.startGame = false;
		this.holeColor = string.Empty;
		this.holeColor2 = string.Empty;
		this.cantProceed = true;
		this.gameOver = false;
		// Stays set for the rest of the session, so gameStart no longer enables simultaneous play.
		this.burnedGame = true;

		
		winnerTxt.SetActive(false);
		playerTxt.SetActive(false);
		opponentTxt.SetActive(false);
		
		// Redeals each store into its own row, heads[0] from house 6 down to 0 and then heads[1]
		// from 13 down to 7. Each house gets seven pebbles while at least seven remain. Unfilled
		// houses are burned and the remainder stays in the store. For example, 43 fills six houses
		// and burns house 0, leaving 1; 55 fills all seven, leaving 6.
		int position = 6;
		int number = 0;
		foreach(GameObject head in heads) {
			int tempNum = int.Parse(head.GetComponentInChildren<Pebbles>().getPebbles());
			while(tempNum >= 7 && position >= number){
				houses[position].GetComponentInChildren<Pebbles>().setPebbles(7 + string.Empty);
				pebbles[position].SetActive(true);
				tempNum -= 7;
				position -= 1;
			}
			while(position >= number){
				houses[position].GetComponentInChildren<Pebbles>().setBurned();
				houses[position].GetComponent<tk2dSprite>().color = burned;
				position-=1;
			}
			// The second store fills the opponent's row, 13 down to 7.
			position = 13;
			number = 7;
			head.GetComponentInChildren<Pebbles>().setPebbles(tempNum + string.Empty);
		}
		
		resetButton.SetActive(false);
		playButton.SetActive(true);
	}
	#endregion
	#region Pebble Private Functions

	IEnumerator opponentAdding () {
		// Replays the opponent's move. It empties house positionClicked2 and drops one pebble per
		// step into rising indices, wrapping after 13. Hand.Pebbles is left alone during
		// simultaneous play, so the count used by a concurrent local move is not overwritten.
		startTurn = false;
		opponentFinish = false;
		int position = positionClicked2;
		int pebblesNum = int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ());
		if (!simultaneous) {
			Hand.Pebbles = pebblesNum;
		}
		Color mColor = red;
		
		if (holeColor2 == "red") {
			mColor = red;
		} 
		
		houses [position].GetComponent<tk2dSprite> ().color = mColor;
		houses [position].GetComponentInChildren<Pebbles> ().setPebbles (0 + string.Empty);
		pebbles [position].SetActive (false);
		
		yield return new WaitForSeconds (gameSpeed);
		houses [position].GetComponent<tk2dSprite> ().color = white;
		
		while (pebblesNum > 0) {
			position += 1;
			// The opponent's store sits between houses 13 and 0 and is reached as position 14. It
			// counts only on the opponent's turn or for a simultaneous red move.
			if ((position == 14 && whosTurn == PassingValues.OpponentNaming) || 
				(position == 14 && simultaneous && holeColor2 == "red")) {
				heads [1].GetComponent<tk2dSprite> ().color = mColor;
				int newPebbles = int.Parse (heads [1].GetComponentInChildren<Pebbles> ().getPebbles ()) + 1;
				heads [1].GetComponentInChildren<Pebbles> ().setPebbles (newPebbles + string.Empty);
				headPebbles [1].SetActive (true);
				pebblesNum -= 1;
				if (!simultaneous) {
					Hand.Pebbles -= 1;
				}
				
				yield return new WaitForSeconds (gameSpeed);
				heads [1].GetComponent<tk2dSprite> ().color = white;
				
				// A last pebble in the store ends the replay early and skips the flag reset at the
				// end, so simultaneous and opponentMoved keep their values.
				if (pebblesNum <= 0) {
					this.positionClicked2 = 0;
					this.holeColor2 = string.Empty;
					opponentMoved = true;
					startTurn = true;
					opponentFinish = true;
					yield break;
				}
			}
			if (position > 13) {
				position = 0;
			}
			
			// Burned houses take no pebble, so the loop moves on without using one.
			if (houses [position].GetComponentInChildren<Pebbles> ().getBurned () == false) {
				
				houses [position].GetComponent<tk2dSprite> ().color = mColor;
				int nePebbles = int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ()) + 1;
				houses [position].GetComponentInChildren<Pebbles> ().setPebbles (nePebbles + string.Empty);
				pebbles [position].SetActive (true);
				pebblesNum -= 1;
				if (!simultaneous) {
					Hand.Pebbles -= 1;
				}
				
				yield return new WaitForSeconds (gameSpeed);
				houses [position].GetComponent<tk2dSprite> ().color = white;
			}
			
			
			
			// If the last pebble leaves a house holding more than one, all are picked up and sown
			// again. If it lands in an empty house on the opponent's row, it and the opposite
			// house go to heads[1]. Otherwise the move ends. Example: ending in empty house 10
			// with 3 in house 3 adds 4 to heads[1].
			if (pebblesNum <= 0 && houses [position].GetComponentInChildren<Pebbles> ().getBurned () == false) {
				if (int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ()) > 1 && houses [position].GetComponentInChildren<Pebbles> ().getBurned () == false) {
					
					pebblesNum = int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ());
					houses [position].GetComponentInChildren<Pebbles> ().setPebbles (0 + string.Empty);
					pebbles [position].SetActive (false);
					if (!simultaneous) {
						Hand.Pebbles = pebblesNum;
					} 
					
					
				} else if (position >= 7 && position <= 13) {
					if (int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ()) <= 1) {
						int oppositePos = 13 - position;
						if (int.Parse (houses [oppositePos].GetComponentInChildren<Pebbles> ().getPebbles ()) > 0 && houses [oppositePos].GetComponentInChildren<Pebbles> ().getBurned () == false) {
							houses [oppositePos].GetComponent<tk2dSprite> ().color = mColor;
							int oppositePebbles = int.Parse (houses [oppositePos].GetComponentInChildren<Pebbles> ().getPebbles ()) + 1;
							houses [position].GetComponentInChildren<Pebbles> ().setPebbles (0 + string.Empty);
							pebbles [position].SetActive (false);
							houses [oppositePos].GetComponentInChildren<Pebbles> ().setPebbles (0 + string.Empty);
							pebbles [oppositePos].SetActive (false);
							
							yield return new WaitForSeconds (gameSpeed);
							
							houses [oppositePos].GetComponent<tk2dSprite> ().color = white;
							heads [1].GetComponent<tk2dSprite> ().color = mColor;
							int newPebbles = int.Parse (heads [1].GetComponentInChildren<Pebbles> ().getPebbles ()) + oppositePebbles;
							heads [1].GetComponentInChildren<Pebbles> ().setPebbles (newPebbles + string.Empty);
							
							yield return new WaitForSeconds (gameSpeed);
							heads [1].GetComponent<tk2dSprite> ().color = white;
							break;
						}
					}
				} else {
					break;
				}
				
			}
		}
		// Restoring placingFinish here allows a local click again once the replay has finished.
		this.canClick = true;
		this.cantProceed = true;
		this.startTurn = true;
		this.simultaneous = false;
		this.opponentMoved = false;
		this.opponentFinish = true;
		this.placingFinish = true;
	}
	
	IEnumerator addPebbles() {
		// Sows the local move. It empties house positionClicked and drops one pebble per step into
		// rising indices, wrapping 13 to 0, with heads[0] between houses 6 and 7. placingFinish
		// stays false meanwhile, which blocks further clicks.
		startTurn = false;
		int position = positionClicked;
		int pebblesNum = int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ());
		Hand.Pebbles = pebblesNum;
		Color mColor = red;
		
		if (holeColor == "red") {
			mColor = red;
		} else if (holeColor == "blue") {
			mColor = blue;
		}
		
		houses [position].GetComponent<tk2dSprite> ().color = mColor;
		houses [position].GetComponentInChildren<Pebbles> ().setPebbles (0 + string.Empty);
		pebbles [position].SetActive (false);
		
		yield return new WaitForSeconds (gameSpeed);
		houses [position].GetComponent<tk2dSprite> ().color = white;
		
		while (pebblesNum > 0) {
			position += 1;
			placingFinish = false;
			// The local store counts only on the local turn or for a blue simultaneous move;
			// otherwise position 7 is simply the opponent's first house.
			if ((position == 7 && whosTurn == PassingValues.MyNaming) || 
				(position == 7 && simultaneous && holeColor == "blue")) {
				heads [0].GetComponent<tk2dSprite> ().color = mColor;
				int newPebbles = int.Parse (heads [0].GetComponentInChildren<Pebbles> ().getPebbles ()) + 1;
				heads [0].GetComponentInChildren<Pebbles> ().setPebbles (newPebbles + string.Empty);
				headPebbles [0].SetActive (true);
				pebblesNum -= 1;
				Hand.Pebbles -= 1;
				
				yield return new WaitForSeconds (gameSpeed);
				heads [0].GetComponent<tk2dSprite> ().color = white;
				
				// Ending in the store keeps the turn, because yield break skips the turn change
				// and flag reset at the end.
				if (pebblesNum <= 0) {
					this.positionClicked = 0;
					this.holeColor = string.Empty;
					startTurn = true;
					placingFinish = true;
					yield break;
				}
			}
			if (position > 13) {
				position = 0;
			}
			
			
			if (houses [position].GetComponentInChildren<Pebbles> ().getBurned () == false) {
				houses [position].GetComponent<tk2dSprite> ().color = mColor;
				int nePebbles = int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ()) + 1;
				houses [position].GetComponentInChildren<Pebbles> ().setPebbles (nePebbles + string.Empty);
				pebbles [position].SetActive (true);
				pebblesNum -= 1;
				Hand.Pebbles -= 1;
				
				yield return new WaitForSeconds (gameSpeed);
				houses [position].GetComponent<tk2dSprite> ().color = white;
			}
			
			
			// This rule applies only on this player's turn or during simultaneous play. A house
			// holding more than one is picked up and sown again. An empty house on row 0–6 sends
			// the opposite house plus the landing pebble to heads[0]. Example: ending in empty
			// house 2 with 5 in house 11 adds 6 to heads[0]. Any other landing ends the move.
			if (pebblesNum <= 0) {
				if (whosTurn == PassingValues.MyNaming || simultaneous) {
					if (houses [position].GetComponentInChildren<Pebbles> ().getBurned () == false) {
						if (int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ()) > 1 && houses [position].GetComponentInChildren<Pebbles> ().getBurned () == false) {
							
							pebblesNum = int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ());
							houses [position].GetComponentInChildren<Pebbles> ().setPebbles (0 + string.Empty);
							pebbles [position].SetActive (false);
							Hand.Pebbles = pebblesNum;
							
							
						} else if (position >= 0 && position <= 6) {
							if (int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ()) <= 1) {
								int oppositePos = 13 - position;
								if (int.Parse (houses [oppositePos].GetComponentInChildren<Pebbles> ().getPebbles ()) > 0 && houses [oppositePos].GetComponentInChildren<Pebbles> ().getBurned () == false) {
									houses [oppositePos].GetComponent<tk2dSprite> ().color = mColor;
									int oppositePebbles = int.Parse (houses [oppositePos].GetComponentInChildren<Pebbles> ().getPebbles ()) + 1;
									houses [position].GetComponentInChildren<Pebbles> ().setPebbles (0 + string.Empty);
									pebbles [position].SetActive (false);
									houses [oppositePos].GetComponentInChildren<Pebbles> ().setPebbles (0 + string.Empty);
									pebbles [oppositePos].SetActive (false);
									
									yield return new WaitForSeconds (gameSpeed);
									
									houses [oppositePos].GetComponent<tk2dSprite> ().color = white;
									heads [0].GetComponent<tk2dSprite> ().color = mColor;
									int newPebbles = int.Parse (heads [0].GetComponentInChildren<Pebbles> ().getPebbles ()) + oppositePebbles;
									heads [0].GetComponentInChildren<Pebbles> ().setPebbles (newPebbles + string.Empty);
									
									yield return new WaitForSeconds (gameSpeed);
									heads [0].GetComponent<tk2dSprite> ().color = white;
									break;
								}
							}
						} else {
							break;
						}
					}
				}
			}
		}
		this.positionClicked = 0;
		this.holeColor = string.Empty;
		// After this player's move, or any simultaneous move, whosTurn becomes the opponent's
		// label; otherwise it becomes this player's.
		if (whosTurn == PassingValues.MyNaming || simultaneous) {
			if(PassingValues.OpponentNaming == "1 Player") {
				networkView.RPC("setWhosTurn", RPCMode.All, 1);
			} else {
				networkView.RPC("setWhosTurn", RPCMode.All, 2);
			}
			this.playerTxt.SetActive(false);
			this.opponentTxt.SetActive(true);
		} else if (whosTurn == PassingValues.OpponentNaming || simultaneous) {
			if(PassingValues.MyNaming == "1 Player") {
				networkView.RPC("setWhosTurn", RPCMode.All, 1);
			} else {
				networkView.RPC("setWhosTurn", RPCMode.All, 2);
			}
			this.playerTxt.SetActive(true);
			this.opponentTxt.SetActive(false);
		}
		this.canClick = true;
		this.cantProceed = true;
		this.startTurn = true;
		this.simultaneous = false;
		this.opponentMoved = false;
		// If an opponent replay is still running, placingFinish is left for opponentAdding to
		// restore.
		if (opponentFinish) {
			this.placingFinish = true;
		}
	}
	#endregion
	
	public bool isGameOver() {
		// Returns true only when every house on both rows holds zero pebbles, and also for an
		// empty houses array.
		bool isOver = true;
		int count = 0;
		foreach (GameObject house in houses) {
			if(int.Parse (house.GetComponentInChildren<Pebbles>().getPebbles()) > 0){
				count+=1;
			}
		}
		if (count > 0) {
			isOver = false;
		}
		return isOver;
	}

	public string whoWins() {
		// Compares the local store heads[0] with heads[1]. Equal counts give "draw".
		string whoIsWinner = string.Empty;
		int playerHead = int.Parse(heads[0].GetComponentInChildren<Pebbles>().getPebbles());
		int oppoHead = int.Parse(heads[1].GetComponentInChildren<Pebbles>().getPebbles()); 
		if (playerHead > oppoHead) {
			whoIsWinner = PassingValues.MyNaming;
		} else if (playerHead < oppoHead) {
			whoIsWinner = PassingValues.OpponentNaming;
		} else {
			whoIsWinner = "draw";
		}
		return whoIsWinner;
	}
	
	public void addScore(int pScore) {
		// Adds to the shared static ScoreScript.Score.
		ScoreScript.Score +=pScore;
	}
}
