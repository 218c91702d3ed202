using UnityEngine;
using System.Collections;

/// <summary>
/// Runs one Sungka board: houses 0–6 are the player's side, 7–13 the opponent's, and heads[0] and
/// heads[1] are the player's and opponent's stores. Pebble counts live as text in each Pebbles
/// component and are parsed with int.Parse on every read.
/// </summary>
public class SungkaBoard : MonoBehaviour {

	public GameObject[] heads;
	public GameObject[] houses;
	public GameObject[] pebbles;
	public GameObject[] headPebbles;
	public GameObject sungkaBoard;
	public GameObject backMenu;
	public GameObject LoseBox;
	public float gameSpeed = 0.5f;
	public tk2dCamera sceneCamera;
	public GameObject opponentTxt;
	public GameObject playerTxt;
	public GameObject winnerTxt;
	public GameObject compAvatar;
	public GameObject playerAvatar;
	public GameObject nxtGameTxt;
	public GameObject nxtGameCounter;
	public GameObject playButton;
	public GameObject[] BGM;
	public GameObject[] EndingBGM;
	public GameObject enterName;
	public GameObject gameHolder;


	public bool debugMode = false;


	Camera main;
	Color red, blue, white;
	string whosTurn;
	string ourWinner = string.Empty;
	bool placingFinish = true, playerFinish = true;
	bool startTurn = true, startGame = false;
	bool canClick = true, simultaneous = false, compFinish = false;
	string holeColor = string.Empty, holeColor2 = string.Empty;
	bool cantProceed = true;
	GameObject currentBGM;
	int positionClicked;
	int positionClicked2;
	bool toggleBackMenu = false;
	float delay = 5f;
	bool startDelay = false;


	// Use this for initialization
	void Start ()
	{

		// Sowing is kept paused until gameStart: timeScale 0 freezes every WaitForSeconds in the
		// sowing coroutines.
		main = sceneCamera.camera;
		
		//initialize declared variables
		blue = new Color (0.404f, 0.433f, 1f, 1f);
		red = new Color (1f, 0.478f, 0.478f, 1f);
		white = new Color (1f, 1f, 1f, 1f);
		
		GameProgress.restartProgress ();
		
		GameProgress.NextStage ();
		if (debugMode) {


			// Debug mode jumps the stage three ahead. Stage is used 1-based everywhere as an index
			// stage - 1, so it must stay within the length of BGM and the AI sprite-name arrays.
			GameProgress.stage = GameProgress.stage + 3;
			GameProgress.playerWin = 1;
			ResetGame();
		}

		GameProgress.currentStage = GameProgress.stage;
		// initialize houses
		foreach (GameObject house in houses) {
			// Seven pebbles per house, 98 on the board. The count is passed as text ("7").
			house.GetComponentInChildren<Pebbles> ().setPebbles (7 + "");
		}
		
		currentBGM = BGM[GameProgress.stage - 1];
		
		headPebbles [0].SetActive (false);
		headPebbles [1].SetActive (false);

		playerAvatar.GetComponent<tk2dSprite> ().spriteId = PassingValues.AvatarId;

		if(debugMode)
		{
			ResetGame();
	

		}

		

		Time.timeScale = 0;
		
	}//start

	void gameStart()
	{
		playButton.SetActive (false);
		startGame = true;
		simultaneous = true;
		opponentTxt.SetActive (true);
		playerTxt.SetActive (true);
		Time.timeScale = 1;
	}//GameStart

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			toggleBackMenu = true;
		}

		if (toggleBackMenu) {
			backMenu.SetActive (true);
			Time.timeScale = 0;
		} else if (!toggleBackMenu) {
			backMenu.SetActive (false);
			Time.timeScale = 1;
		}


		if (isGameOver () && startTurn) {
			Debug.Log ("GAME OVER!");
			ourWinner = whoWins ();
			startTurn = false;
				


		}

		//player's turn and isn't game over to proceed:
				//detect the button usage, so to initialize which house was clicked

		if (canClick && !isGameOver () && startTurn && startGame || simultaneous) {

			// placingFinish is false while a sowing runs, so a second click cannot start another
			// coroutine mid-move.
			if (placingFinish && Input.GetButtonDown ("Fire1")) {

				RaycastHit2D hit2D = Physics2D.Raycast (main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
				
				if (hit2D.collider != null) {
					GameObject thisHouse = hit2D.collider.gameObject;
					// During the simultaneous opening, the player may click whenever whosTurn is
					// anything but "player", including the empty value left by ResetGame.
					if (thisHouse.tag == "dhouse" && whosTurn == "player" || thisHouse.tag == "dhouse" && simultaneous && whosTurn != "player") {
						bool isPlay = false;
						holeColor = "blue";
						
						for (int i = 0; i < houses.GetLength (0); i++) {
							if (houses [i] == thisHouse) {
								
								//find which house was clicked
								
								
								positionClicked = i;
								
							}
						}
						


						int countPebbles = 0;
				// If every house 0–6 is empty, the player cannot move and the turn passes to the
				// opponent.
				for (int i = 0; i <= 6; i++) {
								if (int.Parse (houses [i].GetComponentInChildren<Pebbles> ().getPebbles ()) > 0) {
										countPebbles = countPebbles + 1;
								}
						}
						if (countPebbles > 0) {
								isPlay = true;
						}

						if (isPlay) {
							//see if it has a pebble and if didn't had, player can't proceed
							//this will let him finish:
							if (int.Parse (houses [positionClicked].GetComponentInChildren<Pebbles> ().getPebbles ()) > 0) {
                                // Started by name, so renaming addPebbles silently breaks this
                                // call.
                                StartCoroutine("addPebbles");
													
							}

						} else {
							whosTurn = "opponent";
							playerTxt.SetActive (false);
							opponentTxt.SetActive (true);
							startTurn = true;
						}
					}
				}
			}
		}
		
		// Opponent's Turn
		if (whosTurn == "opponent" && cantProceed && !isGameOver () && compFinish || cantProceed && simultaneous && whosTurn != "opponent") {
			Debug.Log ("opponent");
			canClick = false;
			holeColor2 = "red";
			bool isPlay = false;
			int countPebbles = 0;
			for (int i = 7; i <= 13; i++) {
				if (int.Parse (houses [i].GetComponentInChildren<Pebbles> ().getPebbles ()) > 0) {
					countPebbles = countPebbles + 1;
				}
			}

			if (countPebbles > 0) {
				isPlay = true;
			}


			// isPlay guards this retry loop. With houses 7–13 all empty, no pick could ever hold
			// pebbles and the loop would never end.
			while (cantProceed && isPlay && !simultaneous) {
				positionClicked2 = AI.computerMove ();
				if (int.Parse (houses [positionClicked2].GetComponentInChildren<Pebbles> ().getPebbles ()) > 0) {
					cantProceed = false;
				}

				Debug.Log ("position CLicked: " + positionClicked2);
			}

			// In the opening all houses still hold 7, so the computer's pick is taken without the
			// empty-house check.
			if (simultaneous) {
				positionClicked2 = AI.computerMove();
                cantProceed = false;	
			}
			if (!cantProceed && isPlay || simultaneous) {
				StartCoroutine("simultaneousPlaying");
			} else {
				whosTurn = "player";
				cantProceed = true;
				startTurn = true;
                opponentTxt.SetActive(false);
                playerTxt.SetActive(true);
				canClick = true;
			}
			
		}
	}	//update

	//backmenu buttons
	public void resumeGame(){
		toggleBackMenu = false;
	}
	public void endButton(){
		GameProgress.restartProgress ();
		Application.LoadLevel ("MainMenu");
	}
	public void restartStages(){
		GameProgress.restartProgress ();
		ResetGame ();
		LoseBox.SetActive (false);
	}
	void FixedUpdate()
	{
		// ourWinner is cleared right after handling and startDelay blocks re-entry, so each round
		// result is recorded once.
		if (isGameOver () && ourWinner != string.Empty && !startDelay)
				{
						GameProgress.roundWinner (ourWinner);
						Debug.Log ("winner: " + ourWinner);
						Debug.Log ("stage: " + GameProgress.stage);
						Debug.Log ("isGameOver: " + isGameOver ());
						if (ourWinner == "player") {
								int addToScore = int.Parse (heads [0].GetComponentInChildren<Pebbles> ().getPebbles ());
								addScore (addToScore);

						}
						ourWinner = string.Empty;
			
						// Finishing all stages is checked before losing, so a final-stage result
						// goes to name entry.
						if (GameProgress.isFinished()) {
								enterName.SetActive (true);
								gameHolder.SetActive(false);
					
						} else if (GameProgress.isLose ()) {
								LoseBox.SetActive (true);
						} 
						else if (GameProgress.stage > GameProgress.currentStage) {
								startDelay = true;
								nxtGameTxt.GetComponent<tk2dTextMesh> ().text = "Next Stage:";
								nxtGameTxt.GetComponent<tk2dTextMesh> ().Commit ();
								nxtGameTxt.SetActive (true);
								nxtGameCounter.GetComponent<tk2dTextMesh> ().text = (int)delay + "";
								nxtGameCounter.GetComponent<tk2dTextMesh> ().Commit ();
								nxtGameCounter.SetActive (true);
								GameProgress.currentStage = GameProgress.stage;
						}
			

			
						
				
						else {
								startDelay = true;
								nxtGameTxt.GetComponent<tk2dTextMesh> ().text = "Next Game:";
								nxtGameTxt.GetComponent<tk2dTextMesh> ().Commit ();
								nxtGameTxt.SetActive (true);
								nxtGameCounter.GetComponent<tk2dTextMesh> ().text = (int)delay + "";
								nxtGameCounter.GetComponent<tk2dTextMesh> ().Commit ();
								nxtGameCounter.SetActive (true);
						}
			
						
				}
		
		if (startDelay) {
						delay -= Time.deltaTime;
						// delay starts at 5 and the counter shows (int)delay: 5, 4, 3, 2, 1. The
						// reset fires once delay drops to 1 or below, about 4 seconds after the
						// result.
						if (delay <= 1) {
								ResetGame ();
				Debug.Log ("next Round");
						} 
			
						nxtGameCounter.GetComponent<tk2dTextMesh> ().text = (int)delay + "";
						nxtGameCounter.GetComponent<tk2dTextMesh> ().Commit ();
			
		}
	}


	public void ResetGame()
	{
		// Each reset pauses again and shows the play button, so the next round waits for
		// gameStart.
		Time.timeScale = 0;
		whosTurn = string.Empty;
		ourWinner = string.Empty;
		delay = 5f;
		startDelay = false;
		nxtGameTxt.SetActive (false);
		nxtGameCounter.SetActive (false);
		startGame = false;
		simultaneous = false;
		compFinish = false;
		placingFinish = true;
		startTurn = true;
		canClick = true;
		positionClicked = 0;
		positionClicked2 = 0;
		holeColor = string.Empty;
		cantProceed = true;
		winnerTxt.SetActive (false);
		foreach (GameObject thisHouse in houses) {
						thisHouse.GetComponentInChildren<Pebbles> ().setPebbles (7 + "");
						// Sprites are looked up by name per stage, e.g. stage 2 uses AI.houses[1].
						int sprite = thisHouse.GetComponent<tk2dSprite> ().GetSpriteIdByName (AI.houses [GameProgress.stage - 1]);
			thisHouse.GetComponent<tk2dSprite> ().spriteId = sprite;
				}

		int spritePlayer = compAvatar.GetComponent<tk2dSprite> ().GetSpriteIdByName (AI.opponents [GameProgress.stage - 1]);
		compAvatar.GetComponent<tk2dSprite> ().spriteId = spritePlayer;
		Debug.Log (AI.opponents [GameProgress.stage-1]);
		int spriteBoard =sungkaBoard.GetComponent<tk2dSprite> ().GetSpriteIdByName (AI.boards[GameProgress.stage - 1]);
		sungkaBoard.GetComponent<tk2dSprite> ().spriteId = spriteBoard;
		Debug.Log (GameProgress.stage -1);
		Debug.Log (AI.boards [GameProgress.stage - 1]);
		foreach (GameObject thisHead in heads) {
						thisHead.GetComponentInChildren<Pebbles> ().setPebbles (0 + "");
						int sprite = thisHead.GetComponent<tk2dSprite> ().GetSpriteIdByName (AI.heads [GameProgress.stage - 1]);
			thisHead.GetComponent<tk2dSprite> ().spriteId = sprite;
				}
		
		foreach (GameObject head in  headPebbles) {
						int sprite = head.GetComponent<tk2dSprite> ().GetSpriteIdByName (AI.pebbles [GameProgress.stage - 1]);
			head.GetComponent<tk2dSprite> ().spriteId = sprite;
						head.SetActive (true);
				}
		
		foreach(GameObject eachPebble in pebbles){
						int sprite = eachPebble.GetComponent<tk2dSprite> ().GetSpriteIdByName (AI.pebbles [GameProgress.stage - 1]);
						eachPebble.GetComponent<tk2dSprite> ().spriteId = sprite;
						eachPebble.SetActive (true);
				}

		// In debug mode, Start already calls ResetGame before currentBGM was set from BGM, so the
		// deactivation is skipped there.
		if (!debugMode) {
						currentBGM.SetActive (false);
				}
		Debug.Log (BGM.GetLength (0));
		currentBGM = BGM [GameProgress.stage - 1];

		currentBGM.SetActive (true);
		currentBGM.GetComponent<AudioSource> ().Play ();
				
		playButton.SetActive (true);
	}
	
	//coroutine for caculating
	IEnumerator simultaneousPlaying(){

				// Sows the computer's move from positionClicked2 anticlockwise into houses 7–13,
				// then its store (position 14), then wraps to house 0. The player's store is never
				// reached: position 7 is house 7 here.
				startTurn = false;
				compFinish = false;
				int position = positionClicked2;		//since it has value here,assigned it 
										//to the variable for it will change value
				int pebblesNum = int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ());		//getting pebbles in house
				
				// In the simultaneous opening both sides sow at once, so only the player's sowing
				// drives Hand.
				if (!simultaneous) {
						Hand.Pebbles = pebblesNum;
				}	//Hand.pebble

				
						
				
				Color mColor = red;
				
				if (holeColor2 == "red") {
						mColor = red;
				}
				Debug.Log ("position: " + position + " pebblesNum: " + pebblesNum);
				houses [position].GetComponent<tk2dSprite> ().color = mColor; //highligh column, to inform player him turn
				
				// The start house is emptied before sowing. With 14 or more pebbles, the loop
				// comes round and drops into it again.
				houses [position].GetComponentInChildren<Pebbles> ().setPebbles (0 + "");	//remove pebbles in house
				pebbles [position].SetActive (false);										//hide pebble
				
				yield return new WaitForSeconds (gameSpeed);
				
				houses [position].GetComponent<tk2dSprite> ().color = white;		//restore color
				
														
			while (pebblesNum > 0) {
					position++;
					if (!simultaneous) {
						Hand.Pebbles = pebblesNum;
					}//add position
					
					//if it = 14(oppnent's head) and it is OPPONENT's	TURN
				if (position == 14 && whosTurn == "opponent" || position == 14 && simultaneous) {
							heads [1].GetComponent<tk2dSprite> ().color = mColor;		//this column will be highlighted
							
							int newPebbles = int.Parse (heads [1].GetComponentInChildren<Pebbles> ().getPebbles ()) + 1;
							//get current pebbles + 1 will place pebble
							
							heads [1].GetComponentInChildren<Pebbles> ().setPebbles (newPebbles + "");
							//sets the new pebble count

							headPebbles [1].SetActive (true);
							pebblesNum--;
						if(!simultaneous)
						{
							Hand.Pebbles = Hand.Pebbles - 1;
						}
							
						yield return new WaitForSeconds (gameSpeed);				//wait for time
							heads [1].GetComponent<tk2dSprite> ().color = white;		//restore color

						// Last pebble in the opponent's store: whosTurn is left unchanged, so the
						// opponent moves again.
						if(pebblesNum <= 0)
						{
							positionClicked2 = 0;
							holeColor2 = string.Empty;
							cantProceed = true;
							startTurn = true;
							compFinish = true;
							
							yield break;
						}

						

						
					}//head head

					//reset to position O if > than 13
					if (position > 13) {
							position = 0;
					}//reset position
					
					houses [position].GetComponent<tk2dSprite> ().color = mColor;					//then this		column	will	be	highlighted
					
					int nePebbles = int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ()) + 1;
					//get current pebbles + 1 will place pebble
					
					houses [position].GetComponentInChildren<Pebbles> ().setPebbles (nePebbles + "");
					//sets the new pebble count
					
					pebbles [position].SetActive (true);
					pebblesNum--;
				if(!simultaneous)
				{
					Hand.Pebbles = Hand.Pebbles - 1;
				}

					yield return new WaitForSeconds (gameSpeed);				//wait for time
					
					houses [position].GetComponent<tk2dSprite> ().color = white;		//restore color
					
					
					
					if (pebblesNum <= 0) {
						//is it opponenet's turn and is position house is 0

						if (whosTurn == "opponent" || simultaneous) {

							// Landing in a house that now holds more than one pebble picks them
							// all up and sowing continues from there.
							if (int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ()) > 1) {
								pebblesNum = int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ());

								houses [position].GetComponentInChildren<Pebbles> ().setPebbles (0 + "");	//remove pebbles in house
								pebbles [position].SetActive (false);										//hide pebble
								if (!simultaneous) {
										Hand.Pebbles = pebblesNum;
								}//recalculate the hand

							} else if (position >= 7 && position <= 13) {

								if (int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ()) <= 1) {

									// Houses face each other across the board: 7↔6, 10↔3, 13↔0.
									int oppositePos = 13 - position;

									if (int.Parse (houses [oppositePos].GetComponentInChildren<Pebbles> ().getPebbles ()) > 0) {
										houses [oppositePos].GetComponent<tk2dSprite> ().color = mColor;

										// Capture: the store gets the opposite house plus the
										// landing pebble. E.g. 4 opposite gives the store +5.
										int oppositePebbles = int.Parse (houses [oppositePos].GetComponentInChildren<Pebbles> ().getPebbles ()) + 1;
										houses [position].GetComponentInChildren<Pebbles> ().setPebbles (0 + "");	//remove 
										pebbles [position].SetActive (false);

										houses [oppositePos].GetComponentInChildren<Pebbles> ().setPebbles (0 + "");	//pebbles;
										pebbles [oppositePos].SetActive (false);										//hide pebble

										yield return new WaitForSeconds (gameSpeed);

										houses [oppositePos].GetComponent<tk2dSprite> ().color = white;
										heads [1].GetComponent<tk2dSprite> ().color = mColor;
				
										int newPebbles = int.Parse (heads [1].GetComponentInChildren<Pebbles> ().getPebbles ()) + oppositePebbles;

										heads [1].GetComponentInChildren<Pebbles> ().setPebbles (newPebbles + "");
				
										yield return new WaitForSeconds (gameSpeed);
										heads [1].GetComponent<tk2dSprite> ().color = white;

										//check if opposite position has pebble,
										//if has, place position's pebble and opposite position's in opponent's head

										break;

									}
								}

							} else {
								//freemove and has no pebble, end coroutine and finish calculation
								

								break;
							}

						}
					}//not empty end of computation
				
			}//end of while
				
			//finish calculation and give 
			//the game to player and let him start,
			
			
			positionClicked2 = 0;
			holeColor = string.Empty;
			
						
			// The turn goes to the player. placingFinish is restored only if the player's own
			// sowing is done, so in the opening both moves must end before the next click.
			if (whosTurn == "opponent" || simultaneous) {
					whosTurn = "player";
					if(playerFinish) placingFinish = true;
					playerTxt.SetActive (true);
					opponentTxt.SetActive (false);
				} else {
					whosTurn = "opponent";
					playerTxt.SetActive (false);
					opponentTxt.SetActive (true);
				}//own your turn
				simultaneous = false;
				canClick = true;
				cantProceed = true;
				startTurn = true;
				compFinish = true;
	}
	
	/// <summary>
	/// Sows the player's move from positionClicked into houses 0–6, then the player's store
	/// (virtual position 7, before house 7), then round to house 0. The opponent's store is
	/// skipped: position 14 wraps straight to 0.
	/// </summary>
	IEnumerator addPebbles(){

				playerFinish = false;
				placingFinish = false;
				startTurn = false;
				int position = positionClicked;		//since it has value here,assigned it 
			//to the variable for it will change value
			int pebblesNum = int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ());		
			//getting pebbles in house
			
			//set hand's value
			Hand.Pebbles = pebblesNum;

			Color mColor = red;

			// The player's click always sets holeColor to "blue", so the player's sowing is
			// highlighted blue.
			if (holeColor == "red") {
					mColor = red;
			} else if (holeColor == "blue") {
					mColor = blue;
	    	} 

			houses [position].GetComponent<tk2dSprite> ().color = mColor; //highligh column, to inform player him turn

			houses [position].GetComponentInChildren<Pebbles> ().setPebbles (0 + "");	//remove pebbles in house
			pebbles [position].SetActive (false);										//hide pebble

			yield return new WaitForSeconds (gameSpeed);
			
			houses [position].GetComponent<tk2dSprite> ().color = white;		//restore color


			
				while (pebblesNum > 0) {
				
					position++;
					//if it = 7(player's head) and it is PLAYER's	TURN
				if (position == 7 && whosTurn == "player" || position == 7 && simultaneous) {
							heads [0].GetComponent<tk2dSprite> ().color = mColor;		//this column will be highlighted
							
							int newPebbles = int.Parse (heads [0].GetComponentInChildren<Pebbles> ().getPebbles ()) + 1;
							//get current pebbles + 1 will place pebble

							heads [0].GetComponentInChildren<Pebbles> ().setPebbles (newPebbles + "");
							//sets the new pebble count


							headPebbles [0].SetActive (true);
							pebblesNum--;
							Hand.Pebbles = Hand.Pebbles - 1;
						
							yield return new WaitForSeconds (gameSpeed);				//wait for time
							heads [0].GetComponent<tk2dSprite> ().color = white;		//restore color

						// Last pebble in the player's store: whosTurn stays "player" and clicks
						// reopen, giving another turn.
						if(pebblesNum <= 0)
						{
							positionClicked = 0;
							holeColor = string.Empty;
							startTurn = true;


							placingFinish = true;

							canClick = true;
							
							yield break;
						}

						
					
						
				}//head head
					
					//reset to position O if > than 13
					if (position > 13) {
						position = 0;
					}//reset position
					
					houses [position].GetComponent<tk2dSprite> ().color = mColor;					//then this		column	will	be	highlighted
					
					int nePebbles = int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ()) + 1;
					//get current pebbles + 1 will place pebble
					
					houses [position].GetComponentInChildren<Pebbles> ().setPebbles (nePebbles + "");
					//sets the new pebble count
					
					pebbles [position].SetActive (true);
					pebblesNum--;
					Hand.Pebbles = Hand.Pebbles - 1;
					
					yield return new WaitForSeconds (gameSpeed);				//wait for time
					
					houses [position].GetComponent<tk2dSprite> ().color = white;		//restore color
					
				
					
						if (pebblesNum <= 0) {
								
						//is it player's turn and is position house is 0
						if (whosTurn == "player" || simultaneous) {

								// More than one pebble after the drop means the house was not
								// empty: relay sowing from it.
								if (int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ()) > 1) {
										pebblesNum = int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ());
										
										houses [position].GetComponentInChildren<Pebbles> ().setPebbles (0 + "");	//remove pebbles in house
										pebbles [position].SetActive (false);										//hide pebble
										Hand.Pebbles = pebblesNum;	//recalculate the hand


								}	else if (position >= 0 && position <= 6) {
										
										if (int.Parse (houses [position].GetComponentInChildren<Pebbles> ().getPebbles ()) <= 1) {
												
												// Same pairing as the computer: house 2 faces house
												// 11.
												int oppositePos = 13 - position;
												
												if (int.Parse (houses [oppositePos].GetComponentInChildren<Pebbles> ().getPebbles ()) > 0) {
														houses [oppositePos].GetComponent<tk2dSprite> ().color = mColor;
														
														// The +1 is the landing pebble, moved to the store
														// along with the captured ones.
														int oppositePebbles = int.Parse (houses [oppositePos].GetComponentInChildren<Pebbles> ().getPebbles ()) + 1;
														houses [position].GetComponentInChildren<Pebbles> ().setPebbles (0 + "");	//remove 
														pebbles [position].SetActive (false);
														
														houses [oppositePos].GetComponentInChildren<Pebbles> ().setPebbles (0 + "");	//pebbles;
														pebbles [oppositePos].SetActive (false);										//hide pebble
														
														yield return new WaitForSeconds (gameSpeed);
														
														houses [oppositePos].GetComponent<tk2dSprite> ().color = white;
														heads [0].GetComponent<tk2dSprite> ().color = mColor;
														
														int newPebbles = int.Parse (heads [0].GetComponentInChildren<Pebbles> ().getPebbles ()) + oppositePebbles;
														
														heads [0].GetComponentInChildren<Pebbles> ().setPebbles (newPebbles + "");
														
														yield return new WaitForSeconds (gameSpeed);
														heads [0].GetComponent<tk2dSprite> ().color = white;	


														//check if opposite position has pebble,
														//if has, place position's pebble and opposite position's in player's head

														break;
												
												}
										}
								}else {
										//freemove and has no pebble, end coroutine and finish calculation
					
									
										break;
								}

						}
					}//not empty end of computation

			}//end of while

		
		//finish calculation and give 
		//the game to player and let him start,

		
		positionClicked = 0;
		holeColor = string.Empty;
		
				
		if (whosTurn == "player" || simultaneous) {
						whosTurn = "opponent";
						playerTxt.SetActive (false);
						opponentTxt.SetActive (true);
				} else {
						whosTurn = "player";
						playerTxt.SetActive (true);
						opponentTxt.SetActive (false);
				}//own your turn
				simultaneous = false;
				canClick = true;
				cantProceed = true;
				startTurn = true;
				playerFinish = true;
		// placingFinish is restored only when the computer's sowing is also done.
		if(compFinish) placingFinish = true;
	}
	

//booleans
	public bool isGameOver()
	{
		bool isOver = true;
		
		int count = 0;
		//count all the pebbles of the board, if 0, then game is over
		foreach (GameObject thisHouse in houses) {
			if (int.Parse (thisHouse.GetComponentInChildren<Pebbles> ().getPebbles ()) > 0) {
				
				count = count + 1;
			}
		}
		if (count > 0) {
			isOver = false;
		}
		return isOver;
	}
	public string whoWins()
	{
		// On a draw, currentBGM stays the stage track, so it is stopped here and restarted below.
		currentBGM.SetActive(false);

		string winner = string.Empty;
		//get the head pebbles and compare them
		int playerHead = int.Parse (heads [0].GetComponentInChildren<Pebbles> ().getPebbles ());
		int oppoHead = int.Parse (heads [1].GetComponentInChildren<Pebbles> ().getPebbles ());
		
		//sets the values
		if (playerHead > oppoHead) {
			winnerTxt.GetComponent<tk2dTextMesh>().text = "You WIN!";
			winner = "player";
			currentBGM = EndingBGM[0];

		} else if (playerHead < oppoHead) {
			winnerTxt.GetComponent<tk2dTextMesh>().text = "Opponent WIN!";
			winner = "opponent";
			currentBGM = EndingBGM[1];
		} else {
			winnerTxt.GetComponent<tk2dTextMesh>().text = "DRAW!";
			winner = "draw";
		}//who wins?

		winnerTxt.GetComponent<tk2dTextMesh>().Commit();

		winnerTxt.SetActive (true);
		currentBGM.SetActive (true);
		currentBGM.GetComponent<AudioSource> ().Play ();

		return winner;
		
		
	}//end games
	public void addScore(int pScore)
	{

		// Called with the count in the player's store when the player wins, and mirrored into
		// PassingValues.MyTotalScore.
		ScoreScript.Score = ScoreScript.Score + pScore;
		PassingValues.MyTotalScore = ScoreScript.Score;
	}//add score
}//class
