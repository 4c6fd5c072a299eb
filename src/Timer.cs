/*
 * Runs one duel per round, counted in frames. While Attack is false, StartTimer waits a random 60
 * to 179 frames before spawning the fight text, and a touch during that wait is a false start and
 * a loss. AttackCount then gives the player AttackTimerReq frames, set by SetDifficulty, to touch
 * and win; if the window closes first the enemy wins, and Ad.ShowAd is called 60 frames later.
 * When Game turns false, Update resets the round counters, and the static fields outlive scene
 * loads so the menu and button scripts can read and steer the round.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

    public GameObject FightText;
    public GameObject TieText;
    public GameObject YouLoseText;
    public GameObject YouLose;
    public GameObject YouWinText;
    public GameObject YouWin;
    public GameObject YouTied;
    public GameObject FalseStartText;
    public GameObject Map;
    /// <summary>
    /// Counts the frames elapsed in the attack window, and the button handlers reset it to 0.
    /// WriteTime shows it as seconds via AttackTimer*5/3/100, so 30 frames reads 0.5.
    /// </summary>
    public static int AttackTimer = 0;
    /// <summary>
    /// Raised by one per win, and reset to 1 on a loss or a difficulty change.
    /// </summary>
    public static int Level=1;
    public static int AttackTimerReq = 60;
    public static int BeginTimerReq;
    public static int BeginTimer=0;
    public int MenuTimer = 0;
    public static bool Hard = false;
    public static bool Impossible = false;
    public static bool PlayerLoses;
    public static bool PlayerWins;
    public static bool FalseStart;
    public static bool PlayPressed;
    public static bool Attack;
    public static bool Easy=true;
    public static bool HasLost;
    public static bool Game = true;
    public bool Tie;
    public static bool FirstTime = true;
    public GameObject Player;
    public GameObject GameObjects;
    public Sprite Enemysprite1;
    public Sprite Enemysprite2;
    public Sprite Enemysprite3;
    public Sprite Playersprite1;
    public Sprite Playersprite2;
    public Sprite Playersprite3;
    SpriteRenderer EnemyspriteRenderer;
    public SpriteRenderer PlayerspriteRenderer;

    // Use this for initialization
    void Start () {
        EnemyspriteRenderer = GetComponent<SpriteRenderer>();
        if (EnemyspriteRenderer.sprite == null) {
            EnemyspriteRenderer.sprite = Enemysprite1;
        }
        if (PlayerspriteRenderer.sprite == null)
        {
            PlayerspriteRenderer.sprite = Playersprite1;
        }
        // Random.Range with ints excludes the upper bound, so the wait is 60 to 179 frames.
        BeginTimerReq = Random.Range(60, 180);
        SetDifficulty();
    
	}
	
	// Update is called once per frame
	void Update () {
        Save.LoadHighScore();
        if (Game) {

            // Re-enabled every frame of a live duel so the next round's button can shift the
            // sprites again.
            DuelSceneButtonTouch.HasMoved = false;
            StartTimer();
            if (Attack == true) {
                AttackCount();
            }
        }
        if (Game == false) {

            // The win reset clears every outcome flag but keeps Level, which AttackCount has
            // already raised.
            if (PlayerWins == true) {
                PlayerLoses = false;
                PlayerWins = false;
                Tie = false;
                FalseStart = false;
                BeginTimerReq = Random.Range(60, 180);
                BeginTimer = 0;
                MenuTimer = 0;

                SetDifficulty();
                Attack = false;
            }

            if (PlayerLoses == true) {
                // Moves the lose banner down 8 into view; DuelSceneButtonTouch's PlayAgain moves
                // it back up.
                YouLose.transform.Translate(new Vector3(0, -8, 0));
                Instantiate(YouLoseText);
                Level = 1;
                BeginTimerReq = Random.Range(60, 180);
                BeginTimer = 0;
                MenuTimer = 0;


                SetDifficulty();
                PlayerLoses = false;
                PlayerWins = false;
                Tie = false;
                Attack = false;
                FalseStart = false;
            }
            if (Tie == true) {
                BeginTimerReq = Random.Range(60, 180);
                BeginTimer = 0;
                MenuTimer = 0;

                SetDifficulty();
                transform.Translate(new Vector3(3, 0, 0));
                Attack = false;
            }
        }
	}

    void StartTimer() {
        if (Attack == false) {
            if (BeginTimer < BeginTimerReq) {
                // Only a touch that begins during the wait counts as a false start; touches
                // already being held do not.
                if (PlayPressed == true)
                {
                    foreach (Touch touch in Input.touches)
                    {
                        if (touch.phase == TouchPhase.Began)
                        {
                            Instantiate(FalseStartText);
                            transform.Translate(new Vector3(-7, 0, 0));
                            EnemyspriteRenderer.sprite = Enemysprite2;
                            PlayerspriteRenderer.sprite = Playersprite3;

                            FalseStart = true;

                            PlayPressed = false;
                            PlayerLoses = true;
                            Game = false;

                        }
                    }


                }

                BeginTimer += 1;
            }

            // For example, with BeginTimerReq 90, the 90th call raises BeginTimer to 90 and this
            // block spawns the fight text in that same call.
            if (BeginTimer >= BeginTimerReq) {
                Instantiate(FightText);
                BeginTimer = 0;
                Attack = true;
                BeginTimerReq = Random.Range(60, 180);

            }
        }
    }

    void AttackCount() {
        // Touches are read only while the window is open; once AttackTimer reaches AttackTimerReq
        // it stops advancing, and no later tap can win.
        if (AttackTimer < AttackTimerReq) {
            
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {

                    PlayerWins =true;

               
                        if (PlayerWins == true &&
                            PlayerLoses == false)
                        {
                            Player.transform.Translate(new Vector3(7, 0, 0));
                            EnemyspriteRenderer.sprite = Enemysprite3;
                            PlayerspriteRenderer.sprite = Playersprite2;
                        Instantiate(YouWinText);
                        YouWin.transform.Translate(new Vector3(0, -8, 0));
                        Level+=1;
                        // Game false stops AttackCount, and AttackTimer keeps the reaction frame
                        // count for WriteTime until a button resets it.
                        Game = false;

                        }
                   
                   
                }


            }

            AttackTimer += 1;

                
        }


        if (AttackTimer >= AttackTimerReq)
        {


            // The window closed with no tap, so the enemy slides 7 left and HasLost stops
            // WriteTime from recording a best time.
            if (PlayerLoses == false && PlayerWins == false)
            {
                transform.Translate(new Vector3(-7, 0, 0));
                EnemyspriteRenderer.sprite = Enemysprite2;
                PlayerspriteRenderer.sprite = Playersprite3;
                PlayerLoses = true;
                HasLost = true;

            }
            if (PlayerLoses == true && PlayerWins == false)
            {
                // MenuTimer starts counting on the timeout frame itself, so the ad and the end of
                // the round come exactly 60 frames later.
                if (MenuTimer >= 60) {
                    Level = 1;
                    Ad.ShowAd();
                    Game = false;
                }
                MenuTimer += 1;
            }
           
        }

        if(PlayerWins == true && PlayerLoses == true)
        {
            Tie = true;
            Instantiate(TieText);
            YouTied.transform.Translate(new Vector3(0, -8, 0));
            Player.transform.Translate(new Vector3(3, 0, 0));
            transform.Translate(new Vector3(-3, 0, 0));
            EnemyspriteRenderer.sprite = Enemysprite2;
            PlayerspriteRenderer.sprite = Playersprite2;
            Game = false;
        }


    }

 



    void SetDifficulty() {
        // The frame windows are Easy 40-59, Hard 20-39 and Impossible 5-19. If not exactly one
        // flag is set, AttackTimerReq keeps its last value, which starts at 60.
        if (Easy == true && Hard == false && Impossible == false)
        {
            AttackTimerReq = Random.Range(40, 60);
        }
        if (Easy == false && Hard == true && Impossible == false)
        {
            AttackTimerReq = Random.Range(20, 40);
        }
        if (Easy == false && Hard == false && Impossible == true)
        {
            AttackTimerReq = Random.Range(5, 20);
        }


    }
}
