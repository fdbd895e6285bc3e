using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Coordinates used throughout: codeItem.stX and stY are a tile's 1-based column and row, and its
/// stItem index is (stY-1)*col + stX-1.
/// </summary>
public class codeOnetPikachu : MonoBehaviour  {
    public static codeOnetPikachu instance;
    /// <summary>
    /// Corner marker prefab; drawLine sets its sprite to the matched tile's name before cloning it
    /// at each bend point.
    /// </summary>
    public GameObject Xline;
    private int row;
    private int col;
    /// <summary>
    /// row*col, recomputed by gendatas, drowItem, DestroyItem and help before they use it; the
    /// shift modes read the value left by the last of these.
    /// </summary>
    private int totalItem;
    /// <summary>
    /// Board values in row-major order: a tile's value is the number in its sprite name, and -1
    /// marks an empty cell. Start allocates 300 entries, more than the largest level's 16 × 17 =
    /// 272 cells.
    /// </summary>
    public int[] stItem;
    public GameObject bgItem;
    /// <summary>
    /// Prefab chosen per cell in drowItem: itemPrefeb1 for a tile, itemPrefeb2 for an empty cell.
    /// </summary>
    private GameObject itemPrefeb;
    public GameObject itemPrefeb1;
	public GameObject itemPrefeb2;
    /// <summary>
    /// listItemprefeb is the fixed parent; listItemprefebb is the live container with one codeItem
    /// child per cell, destroyed and re-instantiated from listItemprefebbb whenever the board is
    /// rebuilt. Code that indexes GetComponentsInChildren&lt;codeItem&gt;() by stItem index depends
    /// on drowItem adding the children in row-major order.
    /// </summary>
    public GameObject listItemprefeb;
    public GameObject listItemprefebb;
    public GameObject  listItemprefebbb;
    /// <summary>
    /// The two selected tiles. The route tests swap them so firstItem is the left or the
    /// smaller-stY tile, depending on the test; DestroyItem, UnDestroyitem and help set both back
    /// to null.
    /// </summary>
    public GameObject firstItem ;
    public GameObject lastItem  ;
    /// <summary>
    /// Bounding box of the pair in 1-based stX and stY, rewritten by each route test after it
    /// reorders the pair.
    /// </summary>
    public int Xmin;
    public int Xmax;
    public int Ymin;
    public int Ymax;
    /// <summary>
    /// Number of distinct tile values on a new board; gendatas cycles values from 0 to
    /// unlockItem-1.
    /// </summary>
    private int unlockItem = 5;
    /// <summary>
    /// stItem indices of the pair, recomputed by each route test and read by DestroyItem and the
    /// shift modes, several of which reorder the two entries.
    /// </summary>
    public int[] currentItem ;
    public GameObject Line;
    /// <summary>
    /// Up to four route points in the container's local space: the two tile centers and up to two
    /// bends. drawLine uses the first segmentCount+1 entries.
    /// </summary>
    public Vector2[] posLine ;
    /// <summary>
    /// Midpoints of the route segments, where drawLine centers each Line sprite.
    /// </summary>
    public Vector2[] pointDraw;
    /// <summary>
    /// Number of straight segments, 1 to 3, in the route found last; drawLine draws that many
    /// pieces.
    /// </summary>
    private int segmentCount;
    /// <summary>
    /// Set to true by checkUdown when it gives up while desTroy is false, which tells help() the
    /// probed pair has no route; help() and the successful branches of checkXZ clear it.
    /// </summary>
    public bool goon = false;
    /// <summary>
    /// While true, help() pulses the first connectable pair it finds instead of only locating it;
    /// BScale2icon sets it around its help() call.
    /// </summary>
    public bool find2icon = false;
    public UILabel gold;
    private int score ;
    public UISlider timeline;
    /// <summary>
    /// Stops the timer in Update; set on game over, on a cleared board and by BPause, cleared by
    /// BContiniu.
    /// </summary>
    bool pause=false;
    /// <summary>
    /// Elapsed play time in seconds, added from Time.deltaTime while not paused, and restored from
    /// the timing key when a saved board is reloaded.
    /// </summary>
    public float t;
    /// <summary>
    /// Seconds allowed for the level; Update ends the game once t reaches it.
    /// </summary>
    public int totaltime;
    public GameObject WindowPause;
    public GameObject WindowGameover;
    public GameObject WindowGameWin;
    public GameObject RandomGiveaway;
    public GameObject addHeartSwap;
    /// <summary>
    /// Remaining reshuffles for BSwapMap, also required to be above 0 by Replay; level 1 starts
    /// with 5 and later levels load it from PlayerPrefs.
    /// </summary>
    private int swapTurn = 4;
    /// <summary>
    /// Remaining hints spent by BScale2icon.
    /// </summary>
    private  int find=0 ;
    public UILabel SwapTurn;
    public UILabel findd;
   
    /// <summary>
    /// Seconds since the last match, used by DestroyItem to pick the score bonus; Update adds to it
    /// every frame, paused or not.
    /// </summary>
    float timeaddScore;
    public GameObject showaddScore;
    public UILabel showaddScoree;
    /// <summary>
    /// Selects how DestroyItem shifts the remaining tiles after a match: 0 to 14 each call one
    /// shift method, and 100 skips shifting and rebuilding.
    /// </summary>
    public int modegame = 0;
    public GameObject[] patical;

	 public bool scaleItemfirstgame = false;
	
	/// <summary>
	/// desTroy and newmap gate every route test: a found route calls DestroyItem only when desTroy
	/// is true and newmap is false. help() sets desTroy false so it can probe without removing
	/// tiles.
	/// </summary>
	public bool desTroy = true;
	public bool newmap = true;
	public UILabel showLVL;
    /// <summary>
    /// Board indices of the hinted pair, kept so endScale can stop the same two tiles' TweenScale.
    /// </summary>
    public int[] pointscale = new int[2];
    /// <summary>
    /// Scratch for the next level number in DestroyItem's cleared-board branch.
    /// </summary>
    public int lvlCur = 1;

    public AudioSource audioBg;
    public AudioSource audioClip1;
    public AudioSource audioClip2;
    public AudioSource audioClip3;
    public AudioClip[] musicall;
	
	public UISprite Pause;
    public UISprite Swap;
    public UISprite Find;
    public  UISprite Point;
    public UISprite Timeline;
    bool isShowAds = false;
    public UILabel adddFind;
    public UILabel adddSwap;
    int o;

    private int[]  mapOld = new int[200];

    /// <summary>
    /// Sets up audio and a background effect, reads the level settings from PlayerPrefs, then
    /// builds or restores stItem and draws the board. Level 1 starts fresh, levels 2 to 40 carry
    /// score, hints and swaps over from keys written when the previous board was cleared, and level
    /// 100 restores a board saved by BPause.
    /// </summary>
    void Start()
    {
        // An offmusic value of 1 silences all four sources.
        if(PlayerPrefs.GetInt("offmusic") == 1 )
        {
            audioBg.volume = 0;
            audioClip1.volume = 0;
            audioClip2.volume = 0;
            audioClip3.volume = 0;
        }
        // audioClip2 starts muted in every case; checkGame raises it to 1 only when offmusic is
        // -1.
        audioClip2.volume = 0;

        // Picks one of the background tracks in musicall from index 9 to 11 and starts it.
        int randomm = NGUITools.RandomRange(9, 11);
        musicbg(musicall[randomm]);

        musicclip1(musicall[1]);
        stItem = new int[300];
		scaleItemfirstgame = true;

        // UnityEngine.Random.Range with int arguments excludes its upper bound, so this picks
        // patical[0], [1] or [2].
        int randomParticalprefeb = UnityEngine.Random.Range(0, 3);
        Instantiate(patical[randomParticalprefeb], new Vector2(0, 1), Quaternion.identity);
        instance = this;

        // modegame defaults to the level number itself. Levels 7, 23, 24, 37 and 39 assign no
        // modegame below and keep it, so level 7 uses outCol while the other four match no shift
        // case in DestroyItem, which then only rebuilds the board.
        modegame = PlayerPrefs.GetInt("lvlCur");
        // Level 1 starts from zero: modegame 100 makes DestroyItem neither shift tiles nor rebuild
        // the board, and the saved timing is reset.
        if (PlayerPrefs.GetInt("lvlCur") == 1)
        {
            modegame = 100;
            unlockItem = 10;
            row = 6;
            col = 10;
            score = 0;
            swapTurn = 5;
            find = 3;
            totaltime =160;
            PlayerPrefs.SetFloat("timing", 0);


        }
        // From level 2 on, score, find and swapTurn come from intOld[0], intOld[5] and intOld[6],
        // which DestroyItem writes when a board is cleared. Each level sets row, col, unlockItem
        // and totaltime in seconds, and most set modegame; every row*col in this table is even, so
        // gendatas fills the board with whole pairs.
        if (PlayerPrefs.GetInt("lvlCur") == 2)
        {
            modegame = 0;
            unlockItem = 10;
            row = 6;
            col = 10;
            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 180; //180
        }
        if (PlayerPrefs.GetInt("lvlCur") == 3)
        {
            modegame = 1;
            unlockItem = 10;
            row = 6;
            col = 10;
            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 160; //160
        }
        if (PlayerPrefs.GetInt("lvlCur") == 4)
        {
            modegame = 2;
            unlockItem = 11;
            row = 6;
            col = 10;
            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 160; //160
        }
        if (PlayerPrefs.GetInt("lvlCur") == 5)
        {
            modegame = 3;
            unlockItem = 11;
            row = 6;
            col = 10;
            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 170; //170
        }
        // With row 7 and col 12 there are 84 cells, that is 42 pairs over 11 values, so values 0
        // to 8 get four pairs and values 9 and 10 get three.
        if (PlayerPrefs.GetInt("lvlCur") == 6)
        {
            modegame = 2;
            unlockItem = 11;
            row = 7;
            col = 12;
            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 190; //190
        }
        if (PlayerPrefs.GetInt("lvlCur") == 7)
        {
            unlockItem = 12;
            row = 7;
            col = 12;
            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 190; //190
        }
        if (PlayerPrefs.GetInt("lvlCur") == 8)
        {
            modegame = 0;
            unlockItem = 13;
            row = 8;
            col = 12;
            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 200; //200
        }
        if (PlayerPrefs.GetInt("lvlCur") == 9)
        {
            modegame = 1;
            unlockItem = 13;
            row = 8;
            col = 12;
            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 200; //200
        }
        if (PlayerPrefs.GetInt("lvlCur") == 10)
        {
            modegame = 4;
            unlockItem = 15;
            row = 8;
            col = 12;
            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 200; //200
        }
        if (PlayerPrefs.GetInt("lvlCur") == 11)
        {
            modegame = 5;
            unlockItem = 14;
            row = 8;
            col = 12;
            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 200; //200
        }


        if (PlayerPrefs.GetInt("lvlCur") == 12)
        {
            modegame = 6;
            unlockItem = 15;
            row = 8;
            col = 13;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 210; //210
        }
        if (PlayerPrefs.GetInt("lvlCur") == 13)
        {
            modegame = 7;
            unlockItem = 16;
            row = 9;
            col = 14;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 210; //210
        }
        if (PlayerPrefs.GetInt("lvlCur") == 14)
        {
            modegame = 8;
            unlockItem = 15;
            row = 9;
            col = 14;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 220; //220
        }

        if (PlayerPrefs.GetInt("lvlCur") == 15)
        {
            modegame = 10;
            unlockItem = 14;
            row = 10;
            col = 14;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 220; //220

        }
        if (PlayerPrefs.GetInt("lvlCur") == 16)
        {
            modegame = 11;
            unlockItem = 15;
            row = 10;
            col = 14;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 240; //240

        }
        if (PlayerPrefs.GetInt("lvlCur") == 17)
        {
            modegame = 12;
            unlockItem = 16;
            row = 10;
            col = 14;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 240; //240

        }
        if (PlayerPrefs.GetInt("lvlCur") == 18)
        {
            modegame = 13;
            unlockItem = 16;
            row = 10;
            col = 14;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 230; //230
        }
        if (PlayerPrefs.GetInt("lvlCur") == 19)
        {
            modegame = 14;
            unlockItem = 16;
            row = 10;
            col = 16;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 260; //260
        }
        // Levels 20 to 22 pick a random shift mode each time the scene starts.
        if (PlayerPrefs.GetInt("lvlCur") == 20)
        {
            modegame = NGUITools.RandomRange(1, 14);
            unlockItem = 16;
            row = 10;
            col = 14;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 240; //240
        }
        if (PlayerPrefs.GetInt("lvlCur") == 21)
        {
            modegame = NGUITools.RandomRange(1, 14);
            unlockItem = 17;
            row = 12;
            col = 16;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 280;
        }
        if (PlayerPrefs.GetInt("lvlCur") == 22)
        {
            modegame = NGUITools.RandomRange(1, 14);
            unlockItem = 16;
            row = 12;
            col = 16;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 200;
        }
        if (PlayerPrefs.GetInt("lvlCur") == 23)
        {
            unlockItem = 17;
            row = 13;
            col = 16;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 300; //300
        }
        if (PlayerPrefs.GetInt("lvlCur") == 24)
        {
            unlockItem = 17;
            row = 13;
            col = 16;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 280; //280
        }
        if (PlayerPrefs.GetInt("lvlCur") == 25)
        {
            modegame = 1;
            unlockItem = 17;
            row = 13;
            col = 16;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 280; //280

        }
        if (PlayerPrefs.GetInt("lvlCur") == 26)
        {
            modegame = 2;
            unlockItem = 18;
            row = 14;
            col = 16;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 280; //280

        }
        if (PlayerPrefs.GetInt("lvlCur") == 27)
        {
            modegame = 10;
            unlockItem = 18;
            row = 13;
            col = 16;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 180;
        }
        if (PlayerPrefs.GetInt("lvlCur") == 28)
        {
            modegame = 11;
            unlockItem = 15;
            row = 13;
            col = 14;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 150; //150
        }
        if (PlayerPrefs.GetInt("lvlCur") == 29)
        {
            modegame = 12;
            unlockItem = 15;
            row = 13;
            col = 14;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 200; //200
        }
        if (PlayerPrefs.GetInt("lvlCur") == 30)
        {
            modegame = 14;
            unlockItem = 15;
            row = 14;
            col = 15;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 200; //200
        }
        if (PlayerPrefs.GetInt("lvlCur") == 31)
        {
            modegame = 7;
            unlockItem = 15;
            row = 14;
            col = 15;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 200; //200
        }
        if (PlayerPrefs.GetInt("lvlCur") == 32)
        {
            modegame = 3;
            unlockItem = 16;
            row = 14;
            col = 15;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 220; //220
        }
        if (PlayerPrefs.GetInt("lvlCur") == 33)
        {
            unlockItem = 15;
            row = 14;
            col = 15;
            modegame = 4;
            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 230; //230
        }
        if (PlayerPrefs.GetInt("lvlCur") == 34)
        {
            unlockItem = 16;
            row = 14;
            col = 15;
            modegame = 10;
            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 230; //230
        }
        if (PlayerPrefs.GetInt("lvlCur") == 35)
        {
            unlockItem = 17;
            row = 15;
            col = 16;
            modegame = 10;
            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 230; //230
        }
        if (PlayerPrefs.GetInt("lvlCur") == 36)
        {
            unlockItem = 17;
            row = 15;
            col = 16;
            modegame = 13;
            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 230; //230
        }
        if (PlayerPrefs.GetInt("lvlCur") == 37)
        {
            unlockItem = 18;
            row = 14;
            col = 15;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 250; //250
        }
        if (PlayerPrefs.GetInt("lvlCur") == 38)
        {
            unlockItem = 17;
            row = 14;
            col = 15;
            modegame = 13;
            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 250; //250
        }
        if (PlayerPrefs.GetInt("lvlCur") == 39)
        {
            unlockItem = 17;
            row = 14;
            col = 15;

            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 250; //250
        }
        if (PlayerPrefs.GetInt("lvlCur") == 40)
        {
            unlockItem = 19;
            row = 16;
            col = 17;
            modegame = 8;
            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            score = PlayerPrefs.GetInt("intOld[0]");
            find = PlayerPrefs.GetInt("intOld[5]");
            score = PlayerPrefs.GetInt("intOld[0]");
            gold.text = "" + score;
            totaltime = 300; //300
        }

        // Level 100 restores a board paused with BPause: mode, elapsed time, score, size, hints,
        // swaps and time limit come from the keys BPause writes, and DataMapOld holds the board as
        // space-separated values. lvlCur is then set back to the level saved in lvlcurr, so the
        // label below and the next level use that number.
        if (PlayerPrefs.GetInt("lvlCur") == 100)
        {
            print("ve");
            modegame = PlayerPrefs.GetInt("intOld[9]");
            t = PlayerPrefs.GetFloat("timing");
            score = PlayerPrefs.GetInt("intOld[0]");
            row = PlayerPrefs.GetInt("intOld[1]");
            col=  PlayerPrefs.GetInt("intOld[2]");
            gold.text =""+ score;
            find = PlayerPrefs.GetInt("intOld[5]");
            swapTurn = PlayerPrefs.GetInt("intOld[6]");
            totaltime= PlayerPrefs.GetInt("intOld[8]");
            string st =PlayerPrefs.GetString("DataMapOld");
            string[] temp=  st.Split(new char[]{' '} );
            // Only the first row*col entries are parsed, so the empty entry left by the saved
            // string's trailing space is never read.
            for(int index=0;index<= row*col-1;index++){
                stItem[index] = int.Parse(temp[index]);
                
            }
            PlayerPrefs.SetInt("lvlCur",PlayerPrefs.GetInt("lvlcurr"));
        }
        showLVL.text = ""+ PlayerPrefs.GetInt("lvlCur") +"/50";
        findd.text = ""+find;
        WindowPause.SetActive(false);
        WindowGameover.SetActive(false);
        WindowGameWin.SetActive(false);
        SwapTurn.text = "" + swapTurn;
        instance = this;
        // A new board is generated only when gocontiniu is 1. BPause sets it to -1 so that a
        // reload keeps the board restored from DataMapOld; BContiniu and the end of Start set it
        // back to 1.
        if (PlayerPrefs.GetInt("gocontiniu") == 1)
        {
            gendatas();
            randomdatas();
        }
       
		// Sized for a pair of indices, up to four route points and up to three segment midpoints,
		// matching the three-segment limit of the route tests.
		currentItem = new int[2];
		posLine = new Vector2[4];
		pointDraw = new Vector2[3];
		// drowItem ends with help(), so the new board is checked for at least one connectable pair
		// and reshuffled if it has none.
		drowItem();
        PlayerPrefs.SetInt("gocontiniu", 1);
		desTroy = false;
		newmap = true; // not action destroy when start map
		// Start ends with desTroy true and newmap false, so routes found from checkGame remove
		// tiles.
		desTroy = true;
		newmap = false;
	}
	
	
	
	/// <summary>
	/// Advances the level timer and ends the game when it runs out, then files the score into a
	/// three-entry high score table in PlayerPrefs.
	/// </summary>
	void Update(){
         timeaddScore+= Time.deltaTime;
		if(pause == false){
			t+= Time.deltaTime;
			// The bar drains from 1 to 0: with totaltime 160 and t 40, value is 1 - 40/160 = 0.75.
			timeline.value = 1-t/totaltime;
		}
		if(t >= totaltime)
        {
            musicclip3(musicall[16]);
			pause = true;
            // Writes 0 to intOld[1], the key BPause uses for the saved row count.
            PlayerPrefs.SetInt("intOld[1]", 0);
            WindowGameover.SetActive(true);
			// ====================> calculate score
				if(score > PlayerPrefs.GetInt("maxScore1")){
					PlayerPrefs.SetInt("maxScore3",PlayerPrefs.GetInt("maxScore2"));
					PlayerPrefs.SetInt("maxScore2",PlayerPrefs.GetInt("maxScore1"));
					PlayerPrefs.SetInt("maxScore1",score);
					// Every branch sets t just below zero; with pause now true t stops advancing,
					// so the game-over block does not run again on later frames.
					t=0;
						t-= Time.deltaTime;
				}else if(score > PlayerPrefs.GetInt("maxScore2")){
					PlayerPrefs.SetInt("maxScore3",PlayerPrefs.GetInt("maxScore2"));
					PlayerPrefs.SetInt("maxScore2",score);
					t=0;
					t-= Time.deltaTime;
				}
				else if(score > PlayerPrefs.GetInt("maxScore3"))
				{
					PlayerPrefs.SetInt("maxScore3",score);
					t=0;
					t-= Time.deltaTime;
				}else{
						t=0;
						t-= Time.deltaTime;
				}
		}
		
	}

	
	/// <summary>
	/// Fills the first row*col cells of stItem with adjacent equal pairs, cycling the value from 0
	/// to unlockItem-1; randomdatas shuffles them afterwards. A 6 × 10 board with unlockItem 10
	/// gets 30 pairs, three of each value.
	/// </summary>
	void gendatas(){
		totalItem = row*col;

        int iter = 0;
		int iterIndex = 0;
		for(int i = 0 ; i < row; i++){                                    
			for(int j = 0; j < col ; j++){         
				stItem[iter] = iterIndex;
				iter++;
				stItem[iter] = iterIndex;
				iter++;
				iterIndex ++;
				// Each inner step writes two cells, so the board is full after half of the row*col
				// steps; pushing i and j past their limits and breaking ends both loops.
				if(iter >= totalItem){ i=j=totalItem;break;}
				if(iterIndex >= unlockItem){ iterIndex = 0; }

			}
		}
		
	}
	
	/// <summary>
	/// Builds one child of listItemprefebb per cell in row-major order, sizes tiles to the screen,
	/// lays out the side buttons, timer bar and labels, and finishes with help(). Callers that
	/// rebuild the board destroy and recreate the container first, as this method only adds
	/// children.
	/// </summary>
	void drowItem(){
		totalItem = row * col;
        // Cells leave room for two extra columns and rows, and the division is done in integers
        // before the float assignment: a 720-high screen with row 6 gives 720/8 = 90.
        float width = Screen.width/(col+2);
		float height = Screen.height/(row+2);
		// Grid origin in the container's local space: with width 106 and col 10, posx is -(106 ×
		// 8.5 / 2) = -450.5 truncated to -450; with height 90 and row 6, posy is -270. Row y = 0
		// sits at posy, so stY 1 is the lowest row locally and larger stY lies higher.
		float   posx = (int)(-(width*(col-1.5f)/2)-0);
		float	posy = (int)(-(height*row/2)) ;
		// Buttons, timer bar and labels are sized and placed as fractions of the screen; on a
		// 1280-wide screen the buttons are 1280/8/1.5, truncated to 106, wide.
		Pause.width = (int)(Screen.width/8/1.5);
        Swap.width = (int)(Screen.width / 8 / 1.5);
        Find.width = (int)(Screen.width / 8 / 1.5);
        Pause.height = (int)(Screen.height / 7 / 1.5);
        Swap.height = (int)(Screen.height / 7 / 1.5);
        Find.height = (int)(Screen.height / 7 / 1.5);

        Swap.transform.localPosition = new Vector2(-Screen.width/2 + (Screen.width/19),Screen.height/4-(Screen.height/7));
        Find.transform.localPosition = new Vector2(-Screen.width / 2 + (Screen.width / 19), Screen.height / 4 );
		Pause.transform.localPosition = new Vector2(-Screen.width/2 + (Screen.width/19),((Screen.height/4) - (Screen.height/3.5f)));

        Point.transform.localPosition = new Vector2(-Screen.width / 2 + (Screen.width / 15), Screen.height / 4 + (Screen.height / 6));
        Timeline.transform.localPosition = new Vector2((Screen.width / 20), Screen.height / 4 + (Screen.height / 5.5f));
        Timeline.height = (int)(Screen.height / 20);
        Timeline.width = (int)(Screen.width * 0.84f);
        Point.width = Screen.width / 10;
        Point.height = Screen.height / 12;
        showLVL.transform.localPosition = new Vector2(-Screen.width / 2 + (Screen.width / 19), ((Screen.height / 4) - (Screen.height / 2.5f)));

       
		
		
		int iterItem=0;
		for(int y = 0;y < row; y++){
			for(int x = 0;x<col;x++){
				// Empty cells still get an object, built from itemPrefeb2, so every cell has a
				// child and the child order matches stItem order.
				if(stItem[iterItem] != -1 ){ 
					itemPrefeb = itemPrefeb1;
				}
				if(stItem[iterItem] == -1 ){ 
						itemPrefeb = itemPrefeb2;
					}
				GameObject  item = NGUITools.AddChild(listItemprefebb, itemPrefeb);
				
				
				codeItem citem = item.GetComponent<codeItem>();
				UISprite uiItem= item.GetComponent<UISprite>();
				item.transform.localPosition = new Vector2(posx+(width*x), posy+ (height*y));
				uiItem.MakePixelPerfect();
				uiItem.width = (int)(width);
                uiItem.height = (int)(height);
				uiItem.CalculateBounds();
				// Sprite and object name are item plus the value, so an empty cell is named
				// item-1, which checkGame ignores, and two tiles have the same name exactly when
				// their values match.
				uiItem.spriteName = ("item"+stItem[iterItem]);
				
				item.name = uiItem.spriteName;
				
				iterItem++;
				// stX and stY are 1-based; the route tests convert back with (stY-1)*col + stX-1.
				citem.stX = x+1;
				citem.stY = y+1 ;
				if(iterItem >= totalItem){
					iterItem = totalItem;
				}
			}
		}
		
		help();
	}
	
	/// <summary>
	/// Shuffles the freshly generated board by swapping each cell with a random cell;
	/// Random.Range(0, itemMax - 1) with ints returns 0 to itemMax-2. Only swaps are made, so the
	/// count of each value is kept and the pairs stay complete.
	/// </summary>
	void randomdatas(){
		 int tempp;
		int iterItem=0;
		int itemMax = row*col;

		for(int y = 0;y < row; y++){
			for(int x = 0 ;x < col ;x++){       //  random itemindex
				int randomm = UnityEngine.Random.Range(0,itemMax - 1);
				tempp = stItem[iterItem];
				stItem[iterItem] = stItem[randomm];
				stItem[randomm] = tempp;
				iterItem++;
			}
		}
	}
	
	/// <summary>
	/// Takes one tile per call. The first is greyed and kept in firstItem; a second with the same
	/// name at another position becomes lastItem and starts the route search; a second with a
	/// different name plays a sound and clears the selection. Passing the selected tile again
	/// changes nothing, and empty cells are ignored.
	/// </summary>
	public void checkGame (GameObject Item1){
        if (PlayerPrefs.GetInt("offmusic") == -1)
        {
            audioClip2.volume = 1;
        }
        
        // Restores desTroy, which help() leaves false, so a route found from here removes the
        // pair.
        desTroy = true;
		if(Item1.name != "item-1" )
        {
            if(firstItem == null)
            {
                musicclip1(musicall[12]);
                
            Item1.GetComponent<codeItem>().bg.color = Color.grey;
			firstItem = Item1;
			return;
			}
			// On the paths that end in DestroyItem or UnDestroyitem, firstItem is null again when
			// checkXZ returns, so the mismatch test below does not also fire for this call.
			if(firstItem != null && Item1.name == firstItem.name&& firstItem.transform.localPosition != Item1.transform.localPosition)
            {

                Item1.GetComponent<codeItem>().bg.color = Color.grey;
				lastItem = Item1;
					
				checkXZ();
			}
			if(firstItem != null && Item1.name != firstItem.name){

                    musicclip1(musicall[14]);
                    firstItem.GetComponent<codeItem>().bg.color = Color.white;
				firstItem = null; lastItem = null ;
				
			}
		}
	}
	
	/// <summary>
	/// First route test. With the left tile in firstItem, it tries columns between the two tiles: a
	/// straight row, an L, or a Z that leaves the first tile along its row, runs along a free
	/// column and reaches the second tile along its row. Blocked cases hand the pair to checkYZ.
	/// </summary>
	public void checkXZ(){
		// ------------------- sap xep lai item -----------------//
		int firststX = firstItem.GetComponent<codeItem>().stX;
		int laststX = lastItem.GetComponent<codeItem>().stX;
		int firststY = firstItem.GetComponent<codeItem>().stY;
		int laststY = lastItem.GetComponent<codeItem>().stY;
		if(firststX > laststX)
        {
			GameObject Itemtemp = firstItem;
			firstItem = lastItem;
			lastItem = Itemtemp;
		}
		firststX = firstItem.GetComponent<codeItem>().stX;
		laststX = lastItem.GetComponent<codeItem>().stX;
		firststY = firstItem.GetComponent<codeItem>().stY;
		laststY = lastItem.GetComponent<codeItem>().stY;
		// With col 10, a tile at stX 4 and stY 3 has index (3-1)*10 + 4 - 1 = 23.
		currentItem[0] = ((firststY-1)*col) + firststX - 1;
		currentItem[1] = ((laststY-1)*col) + laststX - 1;
		//----------------------------- Ket thuc -----------------// 

		//--------------------------- gan gia tri  Xmin,Xmax,Ymin,Ymax -------------//
		Xmax = Math.Max(firststX,laststX);
		Xmin = Math.Min(firststX,laststX);
		Ymax = Math.Max(firststY,laststY);
		Ymin = Math.Min(firststY,laststY);
		//----------------------- ket thuc ------------------//
		
		// ------------------------------------------calculate -------------------------//

		int offset = Xmin + 1;
		// offset is the candidate column for the vertical part, starting one column right of the
		// first tile.
		while(offset <= Xmax)
        {
			// goto Loop jumps back here after offset is advanced, without re-testing the while
			// condition. The straight case needs a shared row; the first-row checks on earlier
			// passes have then found every cell between the tiles empty.
			Loop: // vong lap chinh
			if(offset == Xmax && Ymin == Ymax)
            {
				segmentCount = 1;
                // A matching path only removes the tiles when desTroy is set and no new map is
                // being built. When help() probes for a possible pair, desTroy is false, so the
                // search only records segmentCount and returns.
                if (!newmap && desTroy)
                {
                    posLine[0] = firstItem.transform.localPosition;
                    posLine[1] = lastItem.transform.localPosition;
                    DestroyItem();
                }
		
			return ;
			}
			// A route along the first tile's row cannot pass a filled cell here, so the search
			// moves to checkYZ.
			if( stItem[((firststY-1)*col+offset-1)] != -1){ checkYZ(); return ;}
			
			//--------------------- offset-- -------------------//
			for(int offset2 = Ymin+1 ; offset2 <= Ymax ;offset2++){
				// Reaching the last tile's row in its column gives an L with the bend at the last
				// tile's x and the first tile's y.
				if(offset2 == Ymax && offset ==Xmax){
					segmentCount= 2;
                            if (!newmap && desTroy)
                            {
                                posLine[0] = firstItem.transform.localPosition;
                                posLine[1] = new Vector2(lastItem.transform.localPosition.x, firstItem.transform.localPosition.y);
                                posLine[2] = lastItem.transform.localPosition;
                                DestroyItem();
                            }
						goon = false;
					return ; // done
				}
				
				// A filled cell in the candidate column moves the search to the next column while
				// offset is below col; otherwise checkYZ takes over.
				if( stItem[((offset2 - 1)*col+offset-1)] != -1){
					if(offset< col){
						offset++; 
						goto Loop ; } 
						checkYZ(); // co chuong ngai vat xoay qua YZ
						return ;
				}
				
				// With the column clear to Ymax, the last tile's row is scanned from this column
				// to Xmax for the third segment; a filled cell there tries the next column in the
				// same way.
				if(offset2 == Ymax){
					for(int offset3 = offset ; offset3<= Xmax; offset3++){
						if(offset3 == Xmax && offset2 == Ymax){
							segmentCount=3;
                                if (!newmap && desTroy)
                                {
                                    posLine[0] = firstItem.transform.localPosition;
                                    // The horizontal screen distance per column is drowItem's
                                    // Screen.width/(col+2) in integer division. For example, 1280
                                    // wide with col 10 gives 106 per column.
                                    posLine[1] = new Vector2(firstItem.transform.localPosition.x + (offset - Xmin) * (Screen.width / (col + 2)), firstItem.transform.localPosition.y);
                                    posLine[2] = new Vector2(firstItem.transform.localPosition.x + (offset - Xmin) * (Screen.width / (col + 2)), lastItem.transform.localPosition.y);
                                    posLine[3] = lastItem.transform.localPosition;
                                    print("pos0" + posLine[0] + "pos1" + posLine[1] + "pos2" + posLine[2] + "pos3" + posLine[3]);
                                    DestroyItem();
                                }
							goon = false;
							return ;
						}  

						if(stItem[((laststY-1)*col)+(offset3-1)] != -1)
						{ 
							if(offset<col)
							{ 
								offset++;
								goto Loop; 
							}
							checkYZ(); 
							return ; 
						}
					}
				}
			}
			// This column decided nothing: try the next one.
			offset++;
			}
		checkYZ();	
		
		
	}
	//-------------------------------------checkYZ-------------------------//
	
	public void checkYZ(){
		// Second route test, on rows instead of columns. The smaller-stY tile goes into firstItem,
		// and a pair in one row goes straight to checkXUright. Otherwise each row between the
		// tiles is tried as the horizontal part: the first tile's column must be clear to that
		// row, the row clear from Xmin to Xmax, and the last tile's column clear from there to the
		// last tile.
		int firststy = firstItem.GetComponent<codeItem>().stY;
		int laststy = lastItem.GetComponent<codeItem>().stY;
		
		
		//------------------------------------- thay doi vi tri origin ---------------------------------//
		if(firststy > laststy){
			GameObject ItemTemp = firstItem;
			firstItem = lastItem;
			lastItem = ItemTemp;	
		}
		
		// ------------------------------calculate -------------------------/	
		int firstStX = firstItem.GetComponent<codeItem>().stX;
		int laststx = lastItem.GetComponent<codeItem>().stX;
		int firstStY = firstItem.GetComponent<codeItem>().stY;
		int lastStY = lastItem.GetComponent<codeItem>().stY;
		currentItem[0] = ((firstStY-1) * col) + firstStX - 1;
		currentItem[1] = ((lastStY-1) * col) + laststx - 1;
		Xmax = Math.Max(firstStX,laststx); 
		Xmin = Math.Min(firstStX,laststx); 
		Ymax = Math.Max(firstStY,lastStY);
		Ymin = Math.Min(firstStY,lastStY);
		// Chuong ngai vat nam tren mot hang
		
		if(firstStY == lastStY)
        {
			// checkXZ already tried the straight route within one row, so only routes around the
			// outside remain.
			checkXUright();
			return;
		}
		else if(firstStY != lastStY)
        {
			int offset = Ymin + 1;
			while(offset <= Ymax){
			// goto Loop re-enters here with the next row. A shared column whose cells between the
			// tiles were all found empty gives a straight vertical route.
			Loop:
			if(offset == Ymax && firstStX == laststx)
            {
				segmentCount= 1;
                if (!newmap && desTroy)
                {
                    posLine[0] = firstItem.transform.localPosition;
                    posLine[1] = lastItem.transform.localPosition;
                    DestroyItem();
                }
				return;
			}
				// A route along the first tile's column cannot pass a filled cell here, so the
				// search moves to checkYL.
				if(stItem[((offset-1)*col+firstStX-1)] != -1)
                { 
					checkYL();
					return ;
				}
			
				//---------------------------------------offset2---------------//
				for(int offset2 = Xmin ; offset2<= Xmax; offset2++) 
                {
					// At the last tile's row, a clear run to Xmax gives an L with the bend at the
					// first tile's x and the last tile's y.
					if(offset == Ymax && offset2 == Xmax)
                    {
						segmentCount = 2;
                            if (!newmap && desTroy)
                            {
                                posLine[0] = firstItem.transform.localPosition;
                                posLine[1] = new Vector2(firstItem.transform.localPosition.x, lastItem.transform.localPosition.y);
                                posLine[2] = lastItem.transform.localPosition;
                                DestroyItem();
                            }
							return ;
					}
					
					// A filled cell in the candidate row moves on to the next row; once past the
					// last board row the search goes to checkYL.
					if( stItem[((offset-1)*col+offset2-1)] != -1 )
					{		
						offset++;
                            if (offset > row)
                            {
                                print("a3");
                                checkYL();
                                return;
                            }
						goto Loop;
					}
					
					// The row is clear across, so the last tile's column is scanned from this row
					// to the last tile for the third segment.
					if(offset2 == Xmax)
					  {
						for(int offset3 = offset;offset3<= Ymax ;offset3++)
						 {
							
						    if(offset2 == Xmax && offset3 == Ymax)
							{
								segmentCount = 3;
                                    if (!newmap && desTroy)
                                    {
                                        posLine[0] = firstItem.transform.localPosition;
                                        // The bend point is placed (offset - Ymin) row heights
                                        // away, with drowItem's row height of Screen.height/(row+2).
                                        posLine[1] = new Vector2(firstItem.transform.localPosition.x, firstItem.transform.localPosition.y + (offset - Ymin) * (Screen.height / (row + 2)));
                                        posLine[2] = new Vector2(lastItem.transform.localPosition.x, firstItem.transform.localPosition.y + (offset - Ymin) * (Screen.height / (row + 2)));
                                        posLine[3] = lastItem.transform.localPosition;
                                        DestroyItem();
                                    }
								return ;
							}  
							if( stItem[((offset3-1)*col+laststx-1)] != -1){ 
							  offset++; 
							
								goto Loop; }
							
						}
				  }
				}
				offset++;
			}
		}
		// Reached once the rows between the tiles are used up.
		checkYL();
	}
	

	// duong ngang y tren A don
	public void checkYL(){
		// Third route test. With the left tile in firstItem it tests one L that climbs the first
		// tile's column from Ymax-1 to Ymin and then runs along row Ymin to the other tile. This
		// fits when the left tile has the larger stY; if it is at Ymin, the scan reaches its own
		// filled cell and moves on to checkXUright like any other blocked case.
		int firstStX = firstItem.GetComponent<codeItem>().stX;
		int lastStX= lastItem.GetComponent<codeItem>().stX;
		int firstStY = firstItem.GetComponent<codeItem>().stY;
		int lastStY = lastItem.GetComponent<codeItem>().stY;
		
		if(firstStX > lastStX)
        {
			GameObject ItemTemp = firstItem;
			firstItem = lastItem;
			lastItem = ItemTemp;	
		}
		
		firstStX = firstItem.GetComponent<codeItem>().stX;
		lastStX= lastItem.GetComponent<codeItem>().stX;
		firstStY = firstItem.GetComponent<codeItem>().stY;
		lastStY = lastItem.GetComponent<codeItem>().stY;
		
		currentItem[0] = ((firstStY-1) * col) + firstStX - 1;
		currentItem[1] = ((lastStY-1) * col) + lastStX - 1;
		
		Xmax = Math.Max(firstStX,lastStX); 
		Xmin = Math.Min(firstStX,lastStX); 
		Ymax = Math.Max(firstStY,lastStY);
		Ymin = Math.Min(firstStY,lastStY);
		
			
			for(int offset = Ymax - 1 ; offset >= Ymin ; offset-- ){
				if( stItem[((offset-1)*col+firstStX-1)] != -1){
					checkXUright();
					return;
				}
				if(offset == Ymin){
					for(int offset2 = Xmin;offset2<= Xmax;offset2++){
						// Reaching column Xmax in row Ymin completes the L; the cell there belongs
						// to the other tile and is not checked.
						if(offset2==Xmax)
                        {
							segmentCount = 2;
                                if (!newmap && desTroy)
                                {
                                    posLine[0] = firstItem.transform.localPosition;
                                    posLine[1] = new Vector2(firstItem.transform.localPosition.x, lastItem.transform.localPosition.y);
                                    posLine[2] = lastItem.transform.localPosition;
                                    DestroyItem();
                                }
							return ;
						}
						// Any filled cell along row Ymin ends this test.
						if(stItem[((offset-1)*col+offset2-1)] != -1){checkXUright(); return;}
					}
				}
			}
			
	    checkXUright();  // chuong ngai vat nam tren ttrong ngang mot hxewm
		
		
	}
	
	
	// Moti chuong ngai vat 
	
	public void checkXUright(){
		// Fourth route test: a U that leaves the left tile along its row to a column right of both
		// tiles, possibly the virtual column col+1 just outside the board, runs along that column
		// and returns along the last tile's row. A blocked first-tile or last-tile row hands the
		// pair to checkXUleft.
		int firstStX;
		int lastStX;
		int firstStY;
		int lastStY;
		float margin;
		// Pulls the drawn outer bend back toward the tiles by 50 local units.
		margin=50;
		
		
		firstStX = firstItem.GetComponent<codeItem>().stX;
		lastStX= lastItem.GetComponent<codeItem>().stX;
		firstStY = firstItem.GetComponent<codeItem>().stY;
		lastStY = lastItem.GetComponent<codeItem>().stY;
		
		if(firstStX > lastStX)
        { 
			GameObject ItemTemp = firstItem;
			firstItem = lastItem;
			lastItem = ItemTemp;	
		}
		
		firstStX = firstItem.GetComponent<codeItem>().stX;
		lastStX= lastItem.GetComponent<codeItem>().stX;
		firstStY = firstItem.GetComponent<codeItem>().stY;
		lastStY = lastItem.GetComponent<codeItem>().stY;
		currentItem[0] = ((firstStY-1) * col) + firstStX - 1;
		currentItem[1] = ((lastStY-1) * col) + lastStX - 1;
		
		// Two tiles in the last column always connect around the right edge. With Screen.width
		// 1280 and col 10 the step is 1280/11 = 116, so the bend is drawn 116 - 50 = 66 units
		// right of the tiles.
		if(firstStX == lastStX && firstStX == col )
        {
			segmentCount=3;
                if (!newmap && desTroy)
                {
                    posLine[0] = firstItem.transform.localPosition;
                    posLine[1] = new Vector2(firstItem.transform.localPosition.x + Screen.width / (col + 1) - margin, firstItem.transform.localPosition.y);
                    posLine[2] = new Vector2(firstItem.transform.localPosition.x + Screen.width / (col + 1) - margin, lastItem.transform.localPosition.y);
                    posLine[3] = lastItem.transform.localPosition;
                    DestroyItem();
                }
			 return;
		}  
		
		Xmax = Math.Max(firstStX,lastStX); 
		Xmin = Math.Min(firstStX,lastStX); 
		Ymax = Math.Max(firstStY,lastStY);
		Ymin = Math.Min(firstStY,lastStY);
		
		// Columns are tried from just right of the left tile up to col+1. Reaching col+1 means
		// every first-row cell from Xmin+1 to col was found empty on earlier passes.
		int offset = Xmin+1;
		while(offset <= col+1){
			// goto Loop re-enters here with the next column. At col+1 the vertical part lies
			// outside the board, so only the last tile's row from col back to Xmax must be clear.
			Loop:
			if(offset == col+1 )
            {
				for(int offset2 = col;offset2 >= Xmax  ;offset2--)
                {
					if(offset2 == Xmax){ 
						segmentCount = 3;
                            if (!newmap && desTroy)
                            {
                                posLine[0] = firstItem.transform.localPosition;
                                posLine[1] = new Vector2(firstItem.transform.localPosition.x + (offset - Xmin) * (Screen.width / (col + 1)) - margin, firstItem.transform.localPosition.y);
                                posLine[2] = new Vector2(firstItem.transform.localPosition.x + (offset - Xmin) * (Screen.width / (col + 1)) - margin, lastItem.transform.localPosition.y);
                                posLine[3] = lastItem.transform.localPosition;
                                DestroyItem();
                            }
						return ;
					} 
					
					// A filled cell on the way back to the last tile ends the right-side search.
					if(stItem[((lastStY-1)*col)+offset2-1] != -1){ checkXUleft(); return;}
				}
			}
        
			// The first tile's row must be clear at this column; a filled cell here also blocks
			// every column further right.
			if(stItem[((firstStY-1)*col)+offset-1] != -1){checkXUleft() ;return ;}
			// The candidate column must be clear from Ymin to Ymax; a filled cell moves the search
			// one column right.
			for(int offset2 = Ymin;offset2 <=Ymax;offset2 ++ ){
				if(stItem[((offset2-1)*col)+offset-1] != -1){
					offset++;
					goto Loop;
				}
				if(offset2==Ymax){
					// For a column at or past Xmax, the last tile's row is scanned back to Xmax;
					// for a column left of Xmax this loop does not run and the next column is
					// tried.
					for(int offset3 = offset;offset3 >= Xmax; offset3-- ){
						if(offset3 == Xmax){
							segmentCount=3;
                                if (!newmap && desTroy)
                                {
                                    posLine[0] = firstItem.transform.localPosition;
                                    // The bend is (offset - Xmin) steps of Screen.width/(col+1)
                                    // right of the first tile, less the margin: two steps on a
                                    // 1280-wide screen with col 10 give 2 × 116 - 50 = 182.
                                    posLine[1] = new Vector2(firstItem.transform.localPosition.x + (offset - Xmin) * (Screen.width / (col + 1)) - margin, firstItem.transform.localPosition.y);
                                    posLine[2] = new Vector2(firstItem.transform.localPosition.x + (offset - Xmin) * (Screen.width / (col + 1)) - margin, lastItem.transform.localPosition.y);
                                    posLine[3] = lastItem.transform.localPosition;
                                    DestroyItem();
                                }
							
							return;
							}
						if(stItem[((lastStY-1)*col)+offset3-1] != -1){ checkXUleft(); return;}
					}
				}
			}	  
				offset++;
			}
			checkXUleft();
		}
		
		
		//--chuong ngai vat nam giua limit --- dkienck > 1
		
		public void checkXUleft(){
			// Fifth route test, the mirror of checkXUright: a U through a column left of both
			// tiles, down to the virtual column 0 just outside the board. Blocked cases hand the
			// pair to checkYUup.
			int firstStX;
			int lastStX;
			int firstStY;
			int lastStY;
			float margin ;
			margin=50;
			firstStX = firstItem.GetComponent<codeItem>().stX;
			lastStX= lastItem.GetComponent<codeItem>().stX;
			firstStY = firstItem.GetComponent<codeItem>().stY;
			lastStY = lastItem.GetComponent<codeItem>().stY;
			
			if(firstStX > lastStX)
            {
				GameObject ItemTemp = firstItem;
				firstItem = lastItem;
				lastItem = ItemTemp;
			}
			
			firstStX = firstItem.GetComponent<codeItem>().stX;
			lastStX= lastItem.GetComponent<codeItem>().stX;
			firstStY = firstItem.GetComponent<codeItem>().stY;
			lastStY = lastItem.GetComponent<codeItem>().stY;
			
			currentItem[0] = ((firstStY-1)*col) + firstStX-1;
			currentItem[1] = ((lastStY-1)*col) + lastStX-1;
			
			// Two tiles in column 1 always connect around the left edge; the bend is drawn one
			// Screen.width/(col+1) step left of them, pulled in by margin.
			if(firstStX == lastStX && firstStX== 1)
            {
				segmentCount= 3;
					
                    if (!newmap && desTroy)
                    {
                        posLine[0] = firstItem.transform.localPosition;
                        posLine[1] = new Vector2(firstItem.transform.localPosition.x - Screen.width / (col + 1) + margin, firstItem.transform.localPosition.y);
                        posLine[2] = new Vector2(firstItem.transform.localPosition.x - Screen.width / (col + 1) + margin, lastItem.transform.localPosition.y);
                        posLine[3] = lastItem.transform.localPosition;
                        DestroyItem();
                    }
				return;
			}   
			
			Xmax = Math.Max(firstStX,lastStX); 
			Xmin = Math.Min(firstStX,lastStX); 
			Ymax = Math.Max(firstStY,lastStY);
			Ymin = Math.Min(firstStY,lastStY);
			
			// Columns are tried from just left of the left tile down to 0.
			int offset = Xmin - 1;
			while(offset >= 0)
            {
				// goto Loop re-enters here with the next column. At column 0 the vertical part
				// lies outside the board, so only the last tile's row from column 1 up to Xmax
				// must be clear.
				Loop:
				if(offset == 0 )
                {
					for(int offset2 = 1;offset2 <= Xmax;offset2 ++)
                    {
						if(offset2 == Xmax){ 
							segmentCount = 3;
                            if (!newmap && desTroy)
                            {
                                posLine[0] = firstItem.transform.localPosition;
                                posLine[1] = new Vector2(firstItem.transform.localPosition.x - Screen.width / (col + 1) + margin, firstItem.transform.localPosition.y);
                                posLine[2] = new Vector2(firstItem.transform.localPosition.x - Screen.width / (col + 1) + margin, lastItem.transform.localPosition.y);
                                posLine[3] = lastItem.transform.localPosition;
                                DestroyItem();
                            }
						return ;
					}
					if(stItem[((lastStY-1)*col)+offset2-1] != -1){ checkYUup(); return;}
				}  
			}
			// The first tile's row must be clear at this column, or every column further left is
			// blocked too.
			if(stItem[((firstStY-1)*col)+offset-1] != -1){checkYUup() ;return ;}
			for(int offset2 = Ymin;offset2 <= Ymax;offset2 ++ )
            {
				// A filled cell in the candidate column moves the search one column left.
				if(stItem[((offset2-1)*col)+offset-1] != -1){
					offset--;
					goto Loop;
				}
				if(offset2 == Ymax)
                {
					// The last tile's row is scanned from this column to Xmax. offset is below
					// Xmin here, so (offset - Xmin) is negative and the bend is drawn left of the
					// first tile.
					for(int offset3 = offset;offset3 <= Xmax; offset3++ ){
						if(offset3 == Xmax){
							segmentCount=3;
                                if (!newmap && desTroy)
                                {
                                    posLine[0] = firstItem.transform.localPosition;
                                    posLine[1] = new Vector2(firstItem.transform.localPosition.x + (offset - Xmin) * (Screen.width / (col + 1)) + margin, firstItem.transform.localPosition.y);
                                    posLine[2] = new Vector2(firstItem.transform.localPosition.x + (offset - Xmin) * (Screen.width / (col + 1)) + margin, lastItem.transform.localPosition.y);
                                    posLine[3] = lastItem.transform.localPosition;
                                    DestroyItem();
                                }
							
							return;
							}
						if(stItem[((lastStY-1)*col)+offset3-1] != -1){ checkYUup(); return;}
					}
				}
			}	  
			offset--;
		}
		checkYUup();
	}
	
	
	/// <summary>
	/// Sixth route test: a U through a row on the larger-stY side of both tiles, up to the virtual
	/// row row+1 outside the board. With the smaller-stY tile in firstItem, its column must be
	/// clear from Ymin+1 to the candidate row, that row clear from Xmin to Xmax, and the last
	/// tile's column clear back to Ymax. Blocked cases hand the pair to checkUdown.
	/// </summary>
	public void checkYUup(){
		int firstStX = firstItem.GetComponent<codeItem>().stX;
		int lastStX= lastItem.GetComponent<codeItem>().stX;
		int firstStY = firstItem.GetComponent<codeItem>().stY;
		int lastStY = lastItem.GetComponent<codeItem>().stY;
		
		if(firstStY > lastStY)
        {
			GameObject ItemTemp = firstItem;
			firstItem = lastItem;
			lastItem = ItemTemp;	
		}
		
		firstStX = firstItem.GetComponent<codeItem>().stX;
		lastStX= lastItem.GetComponent<codeItem>().stX;
		firstStY = firstItem.GetComponent<codeItem>().stY;
		lastStY = lastItem.GetComponent<codeItem>().stY;
		
		currentItem[0] = ((firstStY-1)*col) + firstStX-1;
		currentItem[1] = ((lastStY-1)*col) + lastStX-1;
		
		Xmax = Math.Max(firstStX,lastStX); 
		Xmin = Math.Min(firstStX,lastStX); 
		Ymax = Math.Max(firstStY,lastStY);// lastStY 
		Ymin = Math.Min(firstStY,lastStY);// firstStY
		
			
			int offset = Ymin + 1;
			while(offset<= row+1)
            {
				// goto Loop re-enters here with the next row. At row+1 the horizontal part lies
				// outside the board, so only the last tile's column from row back to Ymax must be
				// clear.
				Loop:
				if(offset == row+1)
                {
					for(int offset2= row;offset2 >= Ymax ;offset2 --)
                    {
						if(offset2 == Ymax)
                        {
							segmentCount = 3;
                                posLine[0] = firstItem.transform.localPosition;
                                if (!newmap && desTroy)
                                {
                                    // The bend offset added to the first tile's y is computed left
                                    // to right in integers: offset - Ymin = 3 on a 720-high screen
                                    // with row 6 gives 3 × 720 / 7 = 308.
                                    posLine[1] = new Vector2(firstItem.transform.localPosition.x, firstItem.transform.localPosition.y + (offset - Ymin) * Screen.height / (row + 1));
                                    posLine[2] = new Vector2(lastItem.transform.localPosition.x, firstItem.transform.localPosition.y + (offset - Ymin) * Screen.height / (row + 1));
                                    posLine[3] = lastItem.transform.localPosition;
                                    DestroyItem();
                                }
							
							return;
							}
						if(stItem[((offset2-1)*col)+lastStX-1] != -1){ checkUdown(); return;}
					}
				}
        
				// The first tile's column must be clear at this row, or no further row can be
				// reached.
				if(stItem[((offset-1)*col)+firstStX-1] != -1){checkUdown() ;return ;}
				// A filled cell in the candidate row moves the search one row further.
				for(int offset2 = Xmin;offset2 <= Xmax;offset2 ++ ){
					if(stItem[((offset-1)*col)+offset2-1] != -1){
						offset++;
						goto Loop;
					}
					if(offset2==Xmax)
                    {
						// For a row at or past Ymax the last tile's column is scanned back to
						// Ymax; for a row short of Ymax this loop does not run and the next row is
						// tried.
						for(int offset3 = offset;offset3>=Ymax;offset3--)
                        {
							if(offset3 == Ymax)
                            {
								segmentCount=3;
                                    if (!newmap && desTroy)
                                    {
                                        posLine[0] = firstItem.transform.localPosition;
                                        posLine[1] = new Vector2(firstItem.transform.localPosition.x, firstItem.transform.localPosition.y + (offset - Ymin) * Screen.height / (row + 1));
                                        posLine[2] = new Vector2(lastItem.transform.localPosition.x, firstItem.transform.localPosition.y + (offset - Ymin) * Screen.height / (row + 1));
                                        posLine[3] = lastItem.transform.localPosition;
                                        DestroyItem();
                                    }
								return;
							}
							if(stItem[((offset3-1)*col)+lastStX-1] != -1){ checkUdown(); return;}
						}
					}
				}	  
					offset++;
			 }
			 checkUdown();
	}
	
	
	/// <summary>
	/// Last route test, the mirror of checkYUup toward the virtual row 0 before the first row. When
	/// blocked it calls UnDestroyitem to clear the selection, and while help() is probing with
	/// desTroy false it also sets goon so help() knows this pair has no route.
	/// </summary>
	public void checkUdown(){
	int firstStX = firstItem.GetComponent<codeItem>().stX;
		int lastStX= lastItem.GetComponent<codeItem>().stX;
		int firstStY = firstItem.GetComponent<codeItem>().stY;
		int lastStY = lastItem.GetComponent<codeItem>().stY;
		
		if(firstStY > lastStY)
        {
			GameObject ItemTemp = firstItem;
			firstItem = lastItem;
			lastItem = ItemTemp;	
		}
		
		firstStX = firstItem.GetComponent<codeItem>().stX;
		lastStX= lastItem.GetComponent<codeItem>().stX;
		firstStY = firstItem.GetComponent<codeItem>().stY;
		lastStY = lastItem.GetComponent<codeItem>().stY;
		
		currentItem[0] = ((firstStY-1)*col) + firstStX-1;
		currentItem[1] = ((lastStY-1)*col) + lastStX-1;
		
		Xmax = Math.Max(firstStX,lastStX); 
		Xmin = Math.Min(firstStX,lastStX); 
		Ymax = Math.Max(firstStY,lastStY);// lastStY 
		Ymin = Math.Min(firstStY,lastStY);// firstStY
		
			
			// Rows are tried from just before the smaller-stY tile down to 0.
			int offset = Ymin - 1;
			while(offset >= 0)
            {
				// goto Loop re-enters here with the next row. At row 0 only the last tile's column
				// from row 1 to Ymax must be clear, and the bend is drawn Ymin row steps of
				// Screen.height/(row+1) below the first tile's y.
				Loop:
				if(offset == 0)
                {
					for(int offset2= 1;offset2 <= Ymax;offset2 ++)
                    {
						if(offset2 == Ymax)
                        {
							segmentCount = 3;
                                if (!newmap && desTroy)
                                {
                                    posLine[0] = firstItem.transform.localPosition;
                                    posLine[1] = new Vector2(firstItem.transform.localPosition.x, firstItem.transform.localPosition.y - Ymin * Screen.height / (row + 1));
                                    posLine[2] = new Vector2(lastItem.transform.localPosition.x, firstItem.transform.localPosition.y - Ymin * Screen.height / (row + 1));
                                    posLine[3] = lastItem.transform.localPosition;
                                    DestroyItem();
                                }
							return;
							}
						if(stItem[((offset2-1)*col)+lastStX-1] != -1){ UnDestroyitem(); if(desTroy==false){goon = true;} return;}
					}
				}
        
				// A filled cell in the first tile's column ends the whole search for this pair.
				if(stItem[((offset-1)*col)+firstStX-1] != -1){ UnDestroyitem(); if(desTroy==false){goon = true;} return ;}
				for(int offset2 = Xmin;offset2 <= Xmax;offset2 ++ ){
					// A filled cell in the candidate row moves the search to the next smaller row.
					if(stItem[((offset-1)*col)+offset2-1] != -1){
						offset--;
						goto Loop;
					}
					  
					if(offset2 == Xmax)
                    {
						// The last tile's column is scanned from the candidate row to Ymax to
						// close the U.
						for(int offset3 = offset;offset3 <= Ymax; offset3++ )
                        {
							if(offset3 == Ymax)
                            {
								segmentCount=3;
                                    if (!newmap && desTroy)
                                    {
                                        posLine[0] = firstItem.transform.localPosition;
                                        posLine[1] = new Vector2(firstItem.transform.localPosition.x, firstItem.transform.localPosition.y + (offset - Ymin) * Screen.height / (row + 1));
                                        posLine[2] = new Vector2(lastItem.transform.localPosition.x, firstItem.transform.localPosition.y + (offset - Ymin) * Screen.height / (row + 1));
                                        posLine[3] = lastItem.transform.localPosition;
                                        DestroyItem();
                                    }
								return;
							}
							if(stItem[((offset3-1)*col)+lastStX-1] != -1){ UnDestroyitem(); if(desTroy==false){goon = true;}  return ;}
						}
					}
				}	  
				offset--;
			}
	}
	//-----------------------------------------destroy------------------------------//
	
	
	public void DestroyItem(){
		
		// Removes the matched pair: awards points, empties both cells, flags their tiles and shows
		// a floating bonus label. If no tile remains the level is won and the next level's
		// carry-over values are saved; otherwise the remaining tiles are shifted by modegame, the
		// board is rebuilt and the route is drawn.
		musicclip1(musicall[13]);
		totalItem = row*col;
		
		
		 // The bonus depends on the seconds since the previous match: under 4 gives 10, 4 to under
		 // 7 gives 8, over 7 up to 10 gives 6, and over 10 gives 5.
		 int scoreAdd = 0;
		if(timeaddScore < 4){
			scoreAdd = 10;
		}
		if(timeaddScore >= 4 && timeaddScore < 7){
			scoreAdd = 8;
		}
		if(timeaddScore > 7 && timeaddScore <= 10){
			scoreAdd = 6;
		}
		if(timeaddScore > 10){
			scoreAdd = 5;
		}
		
		
		// currentItem was set by the route test that found the path, so these are the pair's
		// cells.
		stItem[currentItem[0]] = -1;
		stItem[currentItem[1]] = -1;
		// Children are indexed by board index, which relies on drowItem's row-major order.
		codeItem[] listItems = listItemprefebb.GetComponentsInChildren<codeItem>();
		listItems[currentItem[0]].end = true;
		listItems[currentItem[1]].end = true;

         score += scoreAdd;
		gold.text = ""+score;
		
		showaddScoree.text= "+"+scoreAdd;
        // The text is set on the template before cloning; the clone goes under the timer bar's
        // parent and is removed after 1.3 seconds.
        GameObject addScorePlus = Instantiate(showaddScore, new Vector2(0, 0.4f), Quaternion.identity) as GameObject;

        addScorePlus.transform.parent = timeline.transform.parent;
        addScorePlus.transform.localScale = new Vector2(1, 1);
        Destroy(addScorePlus, 1.3f);
        // Restarts the bonus clock for the next match.
        timeaddScore = 0;


		// Stops at the first filled cell; reaching the last index means every cell is -1 and the
		// board is cleared.
		for(int i=0;i<=totalItem -1;i++){                           
			if(stItem[i]!= -1){break;}
			if(i==totalItem-1){
				
                // The reward splits one extra between find and swapTurn: a roll of 0 adds a swap,
                // a roll of 1 adds a hint, and adddFind and adddSwap show which.
                int randommHeart = NGUITools.RandomRange(0,1);
                musicclip2(musicall[7]);
                print("win r ");
                pause = true;
                WindowGameWin.SetActive(true);
                lvlCur = PlayerPrefs.GetInt("lvlCur");
                lvlCur = lvlCur + 1;
                // Start's table ends at level 40, so clearing it plays level 40 again.
                if (lvlCur > 40) { lvlCur = 40; }
                // Start reads these keys back as the next level's find, score and swapTurn.
                PlayerPrefs.SetInt("intOld[5]", find+randommHeart);
                PlayerPrefs.SetInt("intOld[0]", score);
                PlayerPrefs.SetInt("intOld[6]", swapTurn + 1 - randommHeart);
                adddFind.text ="+"+ randommHeart;
                adddSwap.text ="+"+ (1 - randommHeart);
                PlayerPrefs.SetInt("lvlCur", lvlCur);

				// Returns before the shift and rebuild, so the cleared board stays as it is behind
				// the win window.
				lastItem = firstItem = null ;
				return;
			}
		}
		
        // The shift modes run while firstItem, lastItem and currentItem still describe the matched
        // pair, which several of them read; they change only stItem and currentItem.
        if (modegame != 100)
        {
            scaleItemfirstgame = false;
            if (modegame == 0)
            {
                allBot();
            }
            if (modegame == 1)
            {
                allTop();
            }
            if (modegame == 2)
            {
                allRight();
            }
            if (modegame == 3)
            {
                allLeft();
            }
            if (modegame == 4)
            {
                betweenCol();
            }
            if (modegame == 5)
            {
                betweenRow();
            }
            if (modegame == 6)
            {
                outRow();
            }
            if (modegame == 7)
            {
                outCol();
            }
            if (modegame == 8)
            {
                allBetween();
            }
            if (modegame == 9)
            {
                allOutbetween();
            }
            if (modegame == 10)
            {
                halfUpgoRightDowngoLeft();
            }
            if (modegame == 11)
            {
                halfUpgoLeftDowngoRight();
            }
            if (modegame == 12)
            {
                halfRightUPLeftDown();
            }
            if (modegame == 13)
            {
                halfRightDownLeftUp();
            }
            if (modegame == 14)
            {
                randomAgain();
            }

            // The container is replaced rather than edited, since drowItem only adds children; the
            // new one takes listItemprefeb's position and parent at scale 1.
            Destroy(listItemprefebb);
            listItemprefebb = Instantiate(listItemprefebbb, listItemprefeb.transform.position, Quaternion.identity) as GameObject;
            listItemprefebb.transform.parent = listItemprefeb.transform;
            listItemprefebb.transform.localScale = new Vector2(1, 1);

            // drawLine runs after the new container exists, so the route sprites are parented to
            // it.
            drawLine();

            drowItem();
        }
        // With modegame 100 the tile objects stay in place; the removed pair is marked only
        // through the end flags set above, and the route is drawn into the existing container.
        if(modegame == 100)
        {
            drawLine();
        }
		 // Checks that a connectable pair remains, reshuffling if not; help() leaves desTroy false
		 // until checkGame sets it again.
		 help();

		lastItem = firstItem = null ;
		
	}
	
	
	/// <summary>
	/// Ends a failed route search: plays the miss sound, turns both tiles back to white and clears
	/// the selection.
	/// </summary>
	public void UnDestroyitem(){
        musicclip2(musicall[14]);
        // During a help() probe the sound has just been started on audioClip2; zeroing the volume
        // keeps those probes silent until checkGame raises it again, which it does only when
        // offmusic is -1.
        if (desTroy == false)
        {
            audioClip2.volume =0;
        }
		firstItem.GetComponent<codeItem>().bg.color = Color.white;
		lastItem.GetComponent<codeItem>().bg.color = Color.white;
		firstItem = null;
		lastItem = null;
	}
	//---------------------------draw Line------------------//

	public void drawLine()
    {
		// Shows the route of the last match for 0.6 seconds. Three segments get corner sprites at
		// posLine[1] and posLine[2], two segments get one at posLine[1], and each segment gets a
		// Line sprite stretched between its two posLine points.
		if (segmentCount == 3)
        {
			UISprite UIXline = Xline.GetComponent<UISprite>();
			// Setting spriteName on the Xline prefab itself makes the clones show the matched
			// tile's picture at the bends.
			UIXline.spriteName= firstItem.name;
			GameObject Xline1 = Instantiate(Xline,transform.localPosition,Quaternion.identity) as GameObject;
			GameObject Xline2 = Instantiate(Xline,transform.localPosition,Quaternion.identity) as GameObject;
			
            Xline1.transform.parent = listItemprefebb.transform;
            Xline2.transform.parent = listItemprefebb.transform;
			Xline1.transform.localScale = new Vector2(1,1);
			Xline2.transform.localScale = new Vector2(1,1);
			Xline1.transform.localPosition = posLine[1];
			Xline2.transform.localPosition = posLine[2];
			Xline1.GetComponent<UISprite>().width =50;
			Xline1.GetComponent<UISprite>().height =50; 
			Xline2.GetComponent<UISprite>().width =50;
			Xline2.GetComponent<UISprite>().height =50; 
			Destroy(Xline1,0.6f);
			Destroy(Xline2,0.6f);
			
		}
		if( segmentCount== 2)
        {
			UISprite UIXline = Xline.GetComponent<UISprite>();
			UIXline.spriteName= firstItem.name;
			GameObject Xline1 = Instantiate(Xline,transform.localPosition,Quaternion.identity) as GameObject;
			
			Xline1.transform.parent = listItemprefebb.transform;
			Xline1.transform.localScale = new Vector2(1,1);
			Xline1.transform.localPosition = posLine[1];
			Xline1.GetComponent<UISprite>().width =50;
			Xline1.GetComponent<UISprite>().height =50; 
			Destroy(Xline1,0.6f);
				
		}
		for(int i = 0; i <=segmentCount-1;i++)
        {
			// Each Line is centered between its end points: from (-200, 50) to (-200, 230) it sits
			// at (-200, 140).
			pointDraw[i] = new Vector2((posLine[i].x + posLine[i+1].x)/2,(posLine[i].y + posLine[i+1].y)/2);
				
			GameObject Line1 = Instantiate(Line,new Vector2(0,0),Quaternion.identity) as GameObject;
			Line1.transform.parent = listItemprefebb.transform;
			
			Line1.transform.localPosition = pointDraw[i];
			UISprite UILine1 = Line1.GetComponent<UISprite>();
			UILine1.MakePixelPerfect();
			UILine1.CalculateBounds();
			// A segment whose x values differ by more than 4 is sized by its x length, one under 4
			// by its y length, so the example above gets width 180. Exactly equal x values also
			// rotate the sprite 90 degrees so it stands vertical.
			if(Mathf.Abs(posLine[i].x - posLine[i+1].x) > 4){
				UILine1.width = (int)Mathf.Abs(posLine[i+1].x - posLine[i].x);
			}
			
			if(Mathf.Abs(posLine[i].x - posLine[i+1].x) < 4){
				UILine1.width = (int)Mathf.Abs(posLine[i+1].y - posLine[i].y);
			}
			
			UILine1.height = 10;
			if(posLine[i].x == posLine[i+1].x){
				Line1.transform.eulerAngles = new Vector3(0,0,90);
			}
			if(posLine[i].y == posLine[i+1].y){
				Line1.transform.eulerAngles = new Vector3(0,0,0);
			}
			Destroy(Line1,0.6f);
		}
		
	}
	//------------------------------ mode ------------------------------------
	
	public void allBot(){
		// Closes each gap by moving the filled cells with larger stY in its column one row toward
		// smaller stY. With col 10 and 60 cells, a gap at 23 pulls 33 into 23, 43 into 33 and 53
		// into 43, stopping at the last row.
		int max = col;
		// The larger index goes first. A column holding gap, A, gap, B in order of stY then
		// becomes A, B, gap, gap; the other order would leave A, gap, B, gap, because the second
		// gap's index would by then hold B.
		if(currentItem[1] > currentItem[0]){
			max = currentItem[1];
			currentItem[1] = currentItem[0];
			currentItem[0] = max;
		}
		for(int offset = 0;offset<=1;offset++){
			// A gap in the last row has nothing beyond it to move.
			if(currentItem[offset] >= totalItem - col  )
            { 
				if(offset == 0){ continue; }
				if(offset == 1){ return; }
			}else
            {
				for(int i = currentItem[offset] + col;i<= totalItem;i+= col){
					if(stItem[i] != -1){
						stItem[i-col] = stItem[i];
						stItem[i] = -1;
					}
					if(i >= totalItem - col){ break; }
				}
			}
		}
	}
	
	/// <summary>
	/// Mirror of allBot: the filled cells with smaller stY in the gap's column move one row toward
	/// larger stY, with the smaller index first for the same reason. With col 10, a gap at 23 pulls
	/// 13 into 23 and 3 into 13.
	/// </summary>
	public void allTop(){
		int max = col;
		if(currentItem[0] > currentItem[1])
        {
			max = currentItem[0];
			currentItem[0] = currentItem[1];
			currentItem[1] = max;
		}
		for(int offset = 0;offset<=1;offset++)
        {
			// A gap in the first row has nothing before it to move.
			if(currentItem[offset] < col)
            {
				if(offset == 0){ continue; }
				if(offset == 1){ return; }
            }
            for (int i = currentItem[offset] - col; i >= 0; i -= col)
            {
                if (stItem[i] != -1)
                {
                    stItem[i + col] = stItem[i];
                    stItem[i] = -1;
                }

                if (i <= col - 1)
                {
                    if (offset == 0) { 
                        break; }
                    if (offset == 1) { return; }
                }
            }
        }
	}
	
	/// <summary>
	/// Tiles to the left of each gap within its row shift one cell right. rowEdge holds the
	/// index of each row's first cell, which is where the scan stops.
	/// </summary>
	public void allRight(){
		int firstStY = firstItem.GetComponent<codeItem>().stY;
		int lastStY = lastItem.GetComponent<codeItem>().stY;
		
		int[] rowEdge = new int[2];
		int firstRowEdge = (firstStY-1)*col;
		int lastRowEdge = (lastStY-1)*col;
		
		// Row starts and gap indices are both sorted ascending, so each gap stays paired with its
		// own row start and the smaller gap goes first: a row A, gap, B, gap becomes gap, gap, A,
		// B.
		rowEdge[1] = Math.Max(firstRowEdge,lastRowEdge);
		rowEdge[0] = Math.Min(firstRowEdge,lastRowEdge);
		int max = col;
		if(currentItem[0] > currentItem[1]){
			max = currentItem[0];
			currentItem[0] = currentItem[1];
			currentItem[1] = max;
		}
		for(int offset = 0;offset<=1;offset++){
		  // A gap already at its row start has nothing to its left. With col 10, a gap at 27 moves
		  // cells 26 down to 20 one place right.
		  if(currentItem[offset] != rowEdge[offset])
          {
			for(int i = currentItem[offset] -1 ;i >= rowEdge[offset] ;i--)
			{
				print("i="+i);
				 if(stItem[i] != -1)
                {	 
					stItem[i+1] = stItem[i];
					stItem[i] =-1;
			   }
				
					if(offset == 0 && i == rowEdge[0]){break;}
					if(offset == 1 && i == rowEdge[1]){ return ; }
			}
		  }
		}
		
	}
	
	/// <summary>
	/// Tiles to the right of each gap within its row shift one cell left. rowEdge holds the
	/// index of each row's last cell, (stY*col)-1.
	/// </summary>
	public void allLeft(){
		int firstStY = firstItem.GetComponent<codeItem>().stY;
		int lastStY = lastItem.GetComponent<codeItem>().stY;
		
		int[] rowEdge = new int[2];
		int firstRowEdge = (firstStY*col)-1;
		int lastRowEdge = (lastStY*col)-1;
		
		// Here both are sorted descending, pairing each gap with its own row end and handling the
		// larger index first; with col 10, a gap at 22 moves cells 23 to 29 one place left.
		rowEdge[0] = Math.Max(firstRowEdge,lastRowEdge);
		rowEdge[1] = Math.Min(firstRowEdge,lastRowEdge);
		int max = col;
		if(currentItem[1] > currentItem[0]){
			max = currentItem[1];
			currentItem[1] = currentItem[0];
			currentItem[0] = max;
		}
		for(int offset = 0;offset<=1;offset++){
		  if(currentItem[offset] != rowEdge[offset])
          {
			for(int i = currentItem[offset] +1 ;i <= rowEdge[offset] ;i++)
			{
				if(stItem[i] != -1)
                {	 
					stItem[i-1] = stItem[i];
					stItem[i] =-1;
			   } 
				
					if(offset == 0 && i == rowEdge[0]){break;}
					if(offset == 1 && i == rowEdge[1]){ return ; }
			}
		  }
		}
	}
	
	
	
	/// <summary>
	/// Closes gaps toward the horizontal middle, each within its own column: with row 8, stY 1 to 4
	/// form one half and 5 to 8 the other. Gaps on the smaller-stY side are filled from smaller
	/// stY, and gaps on the larger-stY side from larger stY.
	/// </summary>
	public void betweenCol(){
		int Item1StX = firstItem.GetComponent<codeItem>().stX;
		int Item2StX = lastItem.GetComponent<codeItem>().stX;
		int Item1StY = firstItem.GetComponent<codeItem>().stY;
		int Item2StY = lastItem.GetComponent<codeItem>().stY;
		
		// Item1 is made the tile with the smaller stY.
		if(Item1StY > Item2StY){
			Item2StX = firstItem.GetComponent<codeItem>().stX;
			Item1StX = lastItem.GetComponent<codeItem>().stX;
			Item2StY = firstItem.GetComponent<codeItem>().stY;
			Item1StY = lastItem.GetComponent<codeItem>().stY;
		}
		
		currentItem[0] = ((Item1StY-1)*col) + Item1StX-1;
		currentItem[1] = ((Item2StY-1)*col) + Item2StX-1;
		
		// Both tiles on the larger-stY side: allBot closes both gaps; both on the smaller-stY
		// side: allTop does. Each reads and reorders currentItem itself.
		if(Item1StY > row/2 ){ allBot(); }
		if(Item2StY <= row/2  ){ allTop() ;}
		// Tiles on opposite sides: Item1's gap is filled from smaller stY and Item2's from larger
		// stY, each skipped when the gap sits on the board's first or last row.
		if( Item1StY <= row/2 && Item2StY >row/2 ){
			if(Item1StY != 1 ){
				 for(int i = currentItem[0] - col;i >= 0;i -=col)
				 {
					if(stItem[i] != -1)
                    {
						stItem[i + col] = stItem[i];
						stItem[i] =-1;
					}
					
					if(i <= col -1 ){ break;}
				}
			}
			if(Item2StY != row ){
				for(int i = currentItem[1] + col;i<= totalItem ;i+=col){
					if(stItem[i] != -1){
						stItem[i - col] = stItem[i];
						stItem[i] =-1;
					}
					if(i >= totalItem - col ){ return ;}
				}
			}
		}
	}
	
	/// <summary>
	/// Column version of betweenCol around col/2: with col 10, stX 1 to 5 and 6 to 10 are the
	/// halves. Gaps in the larger-stX half are closed by allLeft, gaps in the smaller half by
	/// allRight, and a split pair shifts each tile's row toward the middle, stopping at the row
	/// ends.
	/// </summary>
	public void betweenRow(){
		
		int Item1StX = firstItem.GetComponent<codeItem>().stX;
		int Item2StX = lastItem.GetComponent<codeItem>().stX;
		int Item1StY = firstItem.GetComponent<codeItem>().stY;
		int Item2StY = lastItem.GetComponent<codeItem>().stY;
		
		if(Item1StX > Item2StX){
			Item2StX = firstItem.GetComponent<codeItem>().stX;
			Item1StX = lastItem.GetComponent<codeItem>().stX;
			Item2StY = firstItem.GetComponent<codeItem>().stY;
			Item1StY = lastItem.GetComponent<codeItem>().stY;
		}
		
		currentItem[0] = ((Item1StY-1)*col) + Item1StX-1;
		currentItem[1] = ((Item2StY-1)*col) + Item2StX-1;
		
		if(Item1StX > col/2 ){ allLeft(); }
		if(Item2StX <= col/2  ){ allRight() ;}
		if( Item1StX <= col/2 && Item2StX >col/2 ){
			if(Item1StX != 1 ){
				 for(int i = currentItem[0] - 1;i >= 0;i -=1)
				 {
					if(stItem[i] != -1){
						stItem[i+1] = stItem[i];
						stItem[i] =-1;
					}
					
					if(i <= col*(Item1StY-1) ){ break;}
				}
			}
			if(Item2StX != col ){
				for(int i = currentItem[1] + 1;i<= totalItem ;i+=1){
						  Debug.Log("da vao");
					if(stItem[i] != -1){
						stItem[i - 1] = stItem[i];
						stItem[i] =-1;
					}
					if(i >= col*Item2StY - 1 ){ return ;}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Moves tiles away from the vertical middle within each gap's row, so gaps collect at the
	/// middle columns. With col 10, a gap at stX 8 shifts the tiles at stX 7 and 6 one place right,
	/// leaving the gap at stX 6, the first column of the larger half.
	/// </summary>
	public void outRow(){
			int Item1StX = firstItem.GetComponent<codeItem>().stX;
		int Item2StX = lastItem.GetComponent<codeItem>().stX;
		int Item1StY = firstItem.GetComponent<codeItem>().stY;
		int Item2StY = lastItem.GetComponent<codeItem>().stY;
		
		if(Item1StX > Item2StX){
			Item2StX = firstItem.GetComponent<codeItem>().stX;
			Item1StX = lastItem.GetComponent<codeItem>().stX;
			Item2StY = firstItem.GetComponent<codeItem>().stY;
			Item1StY = lastItem.GetComponent<codeItem>().stY;
		}
		
		currentItem[0] = ((Item1StY-1)*col) + Item1StX-1;
		currentItem[1] = ((Item2StY-1)*col) + Item2StX-1;
		
		
		// Both tiles in the larger-stX half: the smaller stX is handled first, and a gap already
		// at col/2+1 needs no move.
		if(Item1StX > col/2 ){
			int tileStX = 0;
			int tileStY = 0;
			for(int offset = 1 ; offset<= 2; offset ++){ 
				if(offset == 1){ tileStX = Item1StX;	tileStY = Item1StY; if(Item1StX == col/2+1){continue;} }
				if(offset == 2){ tileStX = Item2StX;	tileStY = Item2StY; if(Item2StX == col/2+1){return;} }
				for(int i = (tileStX - 1) ; i >= (col/2+1) ; i--){
					if(stItem[((tileStY-1)*col) + i-1] != -1){
						stItem[((tileStY-1)*col) + i] = stItem[((tileStY-1)*col) + i-1];
						stItem[((tileStY-1)*col) + i-1] =-1;
					}
				}
			}
		}
			
		// Both in the smaller half: the larger stX goes first, and each gap ends at column col/2
		// as the tiles between it and col/2 shift one place toward stX 1.
		if(Item2StX <= col/2  )
        {
		   for(int offset =  2 ; offset >= 1; offset --)
           {
				int tileStX = 0;
				int tileStY = 0;
				if(offset == 1){ if(Item1StX == col/2){ return ; } tileStX = Item1StX; tileStY = Item1StY; }
				if(offset == 2){ tileStX = Item2StX; tileStY = Item2StY;  if(Item2StX == col/2){continue;} }
				for(int i = tileStX + 1;i <= (col/2) ;i++){
					if(stItem[((tileStY-1)*col) + i - 1] != -1)
                    {
						stItem[((tileStY-1)*col) + i-2] = stItem[((tileStY-1)*col) + i - 1];
						stItem[((tileStY-1)*col) + i-1]=-1;
					}
				}
			}
		}
		
		// Split pair: the smaller-half gap pulls tiles from its right up to col/2, and the
		// larger-half gap pulls tiles from its left down to col/2+1.
		if( Item1StX <= col/2 && Item2StX >col/2 ){
			if(Item1StX != col/2 ){
				 for(int i = currentItem[0] + 1 ; i <= currentItem[0] + (col/2-Item1StX) ;i+=1)
				 {
					if(stItem[i] != -1){
						stItem[i-1] = stItem[i];
						stItem[i] =-1;
					}
				}
			}
			if( Item2StX != col/2+1 ){
				for(int i = currentItem[1] -1 ;i > currentItem[1] - ( Item2StX - col/2) ;i--){
						 Debug.Log("da vao");
					if(stItem[i] != -1){
						stItem[i + 1] = stItem[i];
						stItem[i] =-1;
					}
				}
			}
		}
		
		
		
	}
	
	/// <summary>
	/// Row version of outRow around row/2: tiles move away from the horizontal middle inside each
	/// gap's column, so gaps collect at stY row/2 and row/2+1, that is 4 and 5 with row 8.
	/// </summary>
	public void outCol(){
			int Item1StX = firstItem.GetComponent<codeItem>().stX;
		int Item2StX = lastItem.GetComponent<codeItem>().stX;
		int Item1StY = firstItem.GetComponent<codeItem>().stY;
		int Item2StY = lastItem.GetComponent<codeItem>().stY;
		
		if(Item1StY > Item2StY){
			Item2StX = firstItem.GetComponent<codeItem>().stX;
			Item1StX = lastItem.GetComponent<codeItem>().stX;
			Item2StY = firstItem.GetComponent<codeItem>().stY;
			Item1StY = lastItem.GetComponent<codeItem>().stY;
		}
		
		currentItem[0] = ((Item1StY-1)*col) + Item1StX-1;
		currentItem[1] = ((Item2StY-1)*col) + Item2StX-1;
		
		
		if(Item1StY > row/2 )
        {
            int tileStX = 0;
			int tileStY = 0;
			for(int offset = 1 ; offset<= 2; offset ++)
            { 
				if(offset == 1)
                { 
                    tileStX = Item1StX;	
                    tileStY = Item1StY;
                    if(Item1StY == row / 2 + 1)
                    {
                        continue;
                    } 
                }
				if(offset == 2)
                { 
                    tileStX = Item2StX;	
                    tileStY = Item2StY; 
                    if(Item2StY == row / 2 + 1)
                    {
                        return;
                    } 
                }
                // i counts 0-based rows, so the walk runs from the gap's own row back to 0-based
                // row/2 (stY row/2+1), and each filled cell moves one row toward larger stY.
                for(int i = (tileStY - 1) ; i >= (row / 2) ; i--)
                {
				    if(stItem[(i*col) + tileStX-1] != -1)
                    {
					    stItem[((i+1)*col) + tileStX - 1] = stItem[(i*col) + tileStX - 1];
					    stItem[(i*col) + tileStX - 1] =-1;
				    }
			    }
			}
		}
		
		if(Item2StY <= row/2)
        {
            print("vaoavo");
            for (int offset = 2; offset >= 1; offset--)
            {
                int tileStX = 0;
                int tileStY = 0;
                if (offset == 1)
                { 
                    if (Item1StY == row / 2)
                    {
                        return;
                    }
                    tileStX = Item1StX;
                    tileStY = Item1StY;
                }
                if (offset == 2)
                {
                    tileStX = Item2StX; tileStY = Item2StY;
                    if (Item2StY == row / 2)
                    {
                        continue;
                    }
                }
                // From the row after the gap (0-based tileStY) to 0-based row/2-1 (stY row/2),
                // each filled cell moves one row toward stY 1.
                for (int i = tileStY; i < (row / 2); i++)
                {
                    if (stItem[i * col + tileStX - 1] != -1)
                    {
                        stItem[((i - 1) * col) + tileStX - 1] = stItem[(i * col) + tileStX - 1];
                        stItem[(i * col) + tileStX - 1] = -1;
                    }
                }
            }
        }

		
		// Split pair: the smaller-stY gap pulls its column's cells up to stY row/2 toward stY 1,
		// and the larger-stY gap pulls cells from stY row/2+1 toward larger stY.
		if(Item1StY <= row/2 && Item2StY >row/2 ){
			if(Item1StY != row/2 ){
				 for(int i = currentItem[0] + col ; i <= (row/2-1)*col + Item1StX-1 ;i+=col)
				 {
					if(stItem[i] != -1){
						stItem[i-col] = stItem[i];
						stItem[i] = -1;
					}
				}
			}
			if( Item2StY != row/2+1 )
            {
				for(int i = currentItem[1] - col ;i >= (row/2)*col ;i-=col)
                {
						 Debug.Log("da vao");
					if(stItem[i] != -1){
                        stItem[i + col] = stItem[i];
                        stItem[i] =-1;
					}
				}
			}
		}
		
	}
	
	
	
	/// <summary>
	/// Two-step close toward the board's center. Each gap is first closed along its row toward the
	/// vertical middle, stopping at the first empty cell or the row end, and between records where
	/// the gap ends up. Each between cell is then closed along its column toward limit, the first
	/// index of the larger-stY part.
	/// </summary>
	public void allBetween(){
		
		int[] between = new int[2];
		int[] itemStX = new int[2];
		int[] itemStY = new int[2];
		
		int limit = 0;
		
		
		itemStX[0] = firstItem.GetComponent<codeItem>().stX;
		itemStX[1] = lastItem.GetComponent<codeItem>().stX;
		itemStY[0] = firstItem.GetComponent<codeItem>().stY;
		
		itemStY[1] = lastItem.GetComponent<codeItem>().stY;
		//itemStY[0] bang itemStY[1] tru truong hop co hang
		currentItem[0] = ((itemStY[0]-1)*col) + itemStX[0]-1;
		currentItem[1] = ((itemStY[1]-1)*col) + itemStX[1]-1;
		//----------------------------------------------------------//
		if((itemStX[0] > col/2 && itemStX[1] > col/2 && itemStY[0] > row/2 && itemStY[1] > row/2)||(itemStX[0] > col/2 && itemStX[1] > col/2 && itemStY[0]<=row/2 && itemStY[1] <= row/2)){
			if(itemStX[0] < itemStX[1]){
			int tempX = itemStX[0];
			int tempY = itemStY[0];
			
			itemStX[0] = itemStX[1];
			itemStY[0] = itemStY[1];
			
			itemStX[1] = tempX;
			itemStY[1] = tempY;	
			currentItem[0] = ((itemStY[0]-1)*col) + itemStX[0]-1;
		    currentItem[1] = ((itemStY[1]-1)*col) + itemStX[1]-1;
			}
		}
		// Both in the smaller half: the smaller stX goes first, for the mirrored reason.
		if((itemStX[0] <= col/2 && itemStX[1] <= col/2 && itemStY[0] > row/2 && itemStY[1] > row/2 )|| (itemStX[0] <= col/2 && itemStX[1] <= col/2 && itemStY[0] <= row/2 && itemStY[1] <= row/2)){
			if(itemStX[0] > itemStX[1]){
			int tempX = itemStX[0];
			int tempY = itemStY[0];
			
			itemStX[0] = itemStX[1];
			itemStY[0] = itemStY[1];
			
			itemStX[1] = tempX;
			itemStY[1] = tempY;
			currentItem[0] = ((itemStY[0]-1)*col) + itemStX[0]-1;
		    currentItem[1] = ((itemStY[1]-1)*col) + itemStX[1]-1;	
			}
			
		}
		//----------------------- end of change ----------------------//
		for(int offset = 0;offset <= 1 ; offset ++){
			if((itemStX[offset] > col/2 && itemStY[offset] > row/2)|| (itemStX[offset] > col/2  && itemStY[offset] <= row/2)){
				// A gap already at the row end stays where it is and becomes its own between.
				if(itemStX[offset] == col){ between[offset] = currentItem[offset]; print("a=  "+between[offset]);  if(offset == 1){goto Loop;} if(offset == 0){continue;}  }

				// Cells right of the gap move one place left until an empty cell is met; between
				// then records the gap's new position, or the row end if no empty cell was met.
				for(int index = currentItem[offset] + 1;index <= (itemStY[offset]*col)-1;index ++){
					if(stItem[index] != -1){
						stItem[index-1] = stItem[index];
						stItem[index] = -1;
					}else if(stItem[index] == -1){ print("i="+index); between[offset] = index-1; print("b=  "+between[offset]);  if(offset == 0){break;} if(offset == 1){goto Loop;} }
					if(index == (itemStY[offset]*col)-1){ between[offset] = (itemStY[offset]*col) - 1; print("c=  "+between[offset]);  if(offset == 0){break;} if(offset == 1){goto Loop;} }
				}
				continue;
			}else if( (itemStX[offset] <= col/2 && itemStY[offset] > row/2) || (itemStX[offset] <= col/2 && itemStY[offset] <= row/2)){
				// Smaller half, mirrored: a gap at stX 1 stays, otherwise cells to its left move
				// one place right until an empty cell or the row start.
				if(itemStX[offset] == 1){ between[offset] = currentItem[offset]; print("d=  "+between[offset]); if(offset == 0){continue;}  if(offset == 1){goto Loop;} }
				for(int index = currentItem[offset] - 1;index >= (( itemStY[offset] - 1)*col);index --){
					if(stItem[index] != -1){
						stItem[index+1] = stItem[index];
						stItem[index] = -1;
					}else if(stItem[index] == -1){ print("lol"+index); between[offset] = index+1; print("e=  "+between[offset]);  if(offset == 0){break;} if(offset == 1){goto Loop;} }
					if(index == (( itemStY[offset] - 1)*col)){ between[offset] = (( itemStY[offset] - 1)*col); print("f=  "+between[offset]);  if(offset == 0){break;} if(offset == 1){goto Loop;} }
				}
				continue;
			}
				// Reached on the second pass, once both between values are known. With row 9 and
				// col 14 (126 cells) limit is 63 + 7 = 70, the first cell of stY 6; with row 8 and
				// col 12 it is 48, the first cell of stY 5.
				Loop:
				 print("st 1 "+between[0] + "st2"+between[1]);
				 if(row %2 == 0){
				 limit = totalItem/2;
				 }
				 if(row % 2 !=0){
					limit = totalItem/2 + (col/2); 
				 }   
				 
				 for(int offset2 = 0 ; offset2<=1 ; offset2++){
				 // A between cell before limit is filled by moving the cells with smaller stY in
				 // its column one row toward larger stY; one at or after limit is filled from
				 // larger stY. The swaps put the cell nearer the board edge first when both are on
				 // the same side, as in allTop and allBot.
				 if(between[offset2] < limit){
					 if(between[0] < limit && between[1] < limit && between[1] < between[0]){
					 int tempp = between[1];
					 between[1] = between[0];
					 between[0] = tempp;
					 }
					 
					for(int i = between[offset2]-col ; i>= 0 ; i-=col){
						if(stItem[i] != -1){
							stItem[i+col] = stItem[i];
							stItem[i] = -1;
						}
						if(i < col ){ break ;} 
					}
				}else{
					if(between[0] >= limit && between[1] >= limit && between[0] < between[1]){
					 int tempp = between[0];
					 between[0] = between[1];
					 between[1] = tempp;
					 }
					  for(int i = between[offset2] + col ; i<= totalItem -1 ; i+=col){
						if(stItem[i] != -1){
							stItem[i-col] = stItem[i];
							stItem[i] = -1;
						}
						if(i >= col * (row-1) ){ break ;} 
					}  
					continue;
				}
			} 
		}
	}
	
	
	/// <summary>
	/// Opposite of allBetween: each gap is pushed along its row toward the vertical middle by
	/// moving the cells between it and the middle outward, then along its column toward limit, so
	/// gaps gather at the center and tiles at the edges.
	/// </summary>
	public void allOutbetween(){
		
		int[] between = new int[2];
		int[] itemStX = new int[2];
		int[] itemStY = new int[2];
		
		int limit = 0;
		
		
		itemStX[0] = firstItem.GetComponent<codeItem>().stX;
		itemStX[1] = lastItem.GetComponent<codeItem>().stX;
		itemStY[0] = firstItem.GetComponent<codeItem>().stY;
		
		itemStY[1] = lastItem.GetComponent<codeItem>().stY;
		//itemStY[0] bang itemStY[1] tru truong hop co hang
		currentItem[0] = ((itemStY[0]-1)*col) + itemStX[0]-1;
		currentItem[1] = ((itemStY[1]-1)*col) + itemStX[1]-1;
		//----------------------------------------------------------//
		if((itemStX[0] > col/2 && itemStX[1] > col/2 && itemStY[0] > row/2 && itemStY[1] > row/2)||(itemStX[0] > col/2 && itemStX[1] > col/2 && itemStY[0]<=row/2 && itemStY[1] <= row/2)){
			if(itemStX[0] > itemStX[1]){
			int tempX = itemStX[0];
			int tempY = itemStY[0];
			
			itemStX[0] = itemStX[1];
			itemStY[0] = itemStY[1];
			
			itemStX[1] = tempX;
			itemStY[1] = tempY;	
			currentItem[0] = ((itemStY[0]-1)*col) + itemStX[0]-1;
		    currentItem[1] = ((itemStY[1]-1)*col) + itemStX[1]-1;
			}
		}
		if((itemStX[0] <= col/2 && itemStX[1] <= col/2 && itemStY[0] > row/2 && itemStY[1] > row/2 )|| (itemStX[0] <= col/2 && itemStX[1] <= col/2 && itemStY[0] <= row/2 && itemStY[1] <= row/2)){
			if(itemStX[0] <  itemStX[1]){
			int tempX = itemStX[0];
			int tempY = itemStY[0];
			
			itemStX[0] = itemStX[1];
			itemStY[0] = itemStY[1];
			
			itemStX[1] = tempX;
			itemStY[1] = tempY;
			currentItem[0] = ((itemStY[0]-1)*col) + itemStX[0]-1;
		    currentItem[1] = ((itemStY[1]-1)*col) + itemStX[1]-1;	
			}
			
		}
		//----------------------- end of change ----------------------//
		for(int offset = 0;offset <= 1 ; offset ++){
			if((itemStX[offset] > col/2 && itemStY[offset] > row/2)|| (itemStX[offset] > col/2  && itemStY[offset] <= row/2)){
				// A gap already at stX col/2+1 is its own between.
				if(itemStX[offset] == col/2+1){ between[offset] = currentItem[offset]; print("a=  "+between[offset]);  if(offset == 1){goto Loop;} if(offset == 0){continue;}  }

				// Cells from the gap back to stX col/2+1 move one place right until an empty cell
				// is met; between records the gap's new position.
				for(int index = currentItem[offset] - 1;index >= ((itemStY[offset]-1)*col) + col/2;index --){
					if(stItem[index] != -1){
						stItem[index+1] = stItem[index];
						stItem[index] = -1;
					}else if(stItem[index] == -1){ print("i="+index); between[offset] = index+1; print("b=  "+between[offset]);  if(offset == 0){break;} if(offset == 1){goto Loop;} }
					if(index == ((itemStY[offset]-1)*col) + col/2){ between[offset] = ((itemStY[offset]-1)*col) + col/2; print("c=  "+between[offset]);  if(offset == 0){break;} if(offset == 1){goto Loop;} }
				}
				continue;
			}else if( (itemStX[offset] <= col/2 && itemStY[offset] > row/2) || (itemStX[offset] <= col/2 && itemStY[offset] <= row/2)){
				// A gap already at stX col/2 stays; otherwise cells from the gap to stX col/2 move
				// one place left until an empty cell is met.
				if(itemStX[offset] == col/2){ between[offset] = currentItem[offset]; print("d=  "+between[offset]); if(offset == 0){continue;}  if(offset == 1){goto Loop;} }
				
				for(int index = currentItem[offset] + 1;index <= ((itemStY[offset]-1)*col)+col/2-1 ;index ++){
					if(stItem[index] != -1){
						stItem[index-1] = stItem[index];
						stItem[index] = -1;
					}else if(stItem[index] == -1){ print("lol"+index); between[offset] = index-1; print("e=  "+between[offset]);  if(offset == 0){break;} if(offset == 1){goto Loop;} }
					if(index == ((itemStY[offset]-1)*col)+col/2-1){ between[offset] = ((itemStY[offset]-1)*col)+col/2-1; print("f=  "+between[offset]);  if(offset == 0){break;} if(offset == 1){goto Loop;} }
				}
				continue;
			}
				Loop:
				 print("st 1 "+between[0] + "st2     "+between[1]);
				 if(row %2 == 0){
				 limit = totalItem/2;
				 }
				 if(row % 2 !=0){
					limit = totalItem/2 + (col/2); 
				 }   
				 
				 for(int offset2 = 0 ; offset2<=1 ; offset2++){
				 // Before limit, the cells after between in its column, up to the last row before
				 // limit, move one row toward stY 1; from limit on, the cells before between, down
				 // to limit, move one row toward larger stY.
				 if(between[offset2] < limit){
					 if(between[0] < limit && between[1] < limit && between[1] > between[0]){
					 int tempp = between[1];
					 between[1] = between[0];
					 between[0] = tempp;
					 }
					 
					for(int i = between[offset2] + col ; i<= limit - 1 ; i+=col){
						if(stItem[i] != -1){
							stItem[i-col] = stItem[i];
							stItem[i] = -1;
						}
						if(i >= limit - col ){ break ;} 
					}
				}else{
					if( between[0] > between[1]  && between[0] >= limit && between[1] >= limit){
					 int tempp = between[0];
					 between[0] = between[1];
					 between[1] = tempp;
					 }
					  for(int i = between[offset2] -col; i>= limit ; i-=col){
						if(stItem[i] != -1){
							stItem[i+col] = stItem[i];
							stItem[i] = -1;
						}
						if(i <= limit + col -1 ){ break ;} 
					}  
					continue;
				}
			} 
		}
	}
	
	
	/// <summary>
	/// Shifts along the gap's row depending on its side of limit: at or after limit the run of
	/// tiles to the gap's left moves one place toward larger stX; before limit the run to its right
	/// moves one place toward smaller stX. Each run stops at the first empty cell or the row end.
	/// </summary>
	public void halfUpgoRightDowngoLeft(){
		int limit = 0 ;
		
		int[] itemStX = new int[2];
		int[] itemStY = new int[2];
		
		itemStX[0] = firstItem.GetComponent<codeItem>().stX;
		itemStX[1] = lastItem.GetComponent<codeItem>().stX;
		itemStY[0] = firstItem.GetComponent<codeItem>().stY;
		itemStY[1] = lastItem.GetComponent<codeItem>().stY;
		
		currentItem[0] = ((itemStY[0]-1)*col) + itemStX[0] - 1;
		currentItem[1] = ((itemStY[1]-1)*col) + itemStX[1] - 1;
		
		// limit is the first index of the larger-stY part, e.g. 48 for row 8 and col 12, or 70 for
		// row 9 and col 14.
		if(row%2 == 0){
		    limit = totalItem/2;
		}
		if(row %2 != 0){
			limit = totalItem/2 + col/2;
		}
        for (int offset = 0; offset <= 1; offset++)
        {
			if(currentItem[offset] >= limit ){ 
				// When both gaps are on this side, the pair is reordered so the smaller stX is
				// handled first: a row A, gap, B, gap then becomes gap, gap, A, B.
				if((currentItem[0] >= limit) == (currentItem[1] >= limit) && itemStX[0] > itemStX[1]){
				itemStX[1] = firstItem.GetComponent<codeItem>().stX;
				itemStX[0] = lastItem.GetComponent<codeItem>().stX;
				itemStY[1] = firstItem.GetComponent<codeItem>().stY;
				itemStY[0] = lastItem.GetComponent<codeItem>().stY;
					 
				currentItem[0] = ((itemStY[0]-1)*col) + itemStX[0] - 1;
				currentItem[1] = ((itemStY[1]-1)*col) + itemStX[1] - 1;
				}
				
				// Stops at the first empty cell, so only the run of tiles touching the gap moves.
				for(int i = currentItem[offset] - 1 ; i>= ((itemStY[offset]-1)*col)+0 ; i--){
					if(stItem[i] == -1){ break; }
					if(stItem[i] != -1){
						stItem[i+1] = stItem[i];
						stItem[i] = -1;
					}
					if(i == ((itemStY[offset]-1)*col) + 0){ break; }
				}
			}else {
				if((currentItem[0] >= limit) == (currentItem[1] >= limit) && itemStX[1] > itemStX[0]){
				itemStX[0] = firstItem.GetComponent<codeItem>().stX;
				itemStX[1] = lastItem.GetComponent<codeItem>().stX;
				itemStY[0] = firstItem.GetComponent<codeItem>().stY;
				itemStY[1] = lastItem.GetComponent<codeItem>().stY;
					 
				currentItem[0] = ((itemStY[0]-1)*col) + itemStX[0] - 1;
				currentItem[1] = ((itemStY[1]-1)*col) + itemStX[1] - 1;
				}
				for(int i = currentItem[offset] + 1 ; i<= ((itemStY[offset])*col)-1 ; i++){
					if(stItem[i] == -1){ break; }
					if(stItem[i] != -1){
						stItem[i-1] = stItem[i];
						 stItem[i] = -1;
					}
					if(i == ((itemStY[offset])*col)-1){ break; }
				}
			}
		}
	}
	
	/// <summary>
	/// Mirror of halfUpgoRightDowngoLeft: at or after limit the run to the gap's right moves one
	/// place toward smaller stX, before limit the run to its left moves one place toward larger
	/// stX; runs stop at an empty cell or the row end, and limit is computed the same way.
	/// </summary>
	public void halfUpgoLeftDowngoRight(){
	int limit = 0 ;
		
		int[] itemStX = new int[2];
		int[] itemStY = new int[2];
		
		itemStX[0] = firstItem.GetComponent<codeItem>().stX;
		itemStX[1] = lastItem.GetComponent<codeItem>().stX;
		itemStY[0] = firstItem.GetComponent<codeItem>().stY;
		itemStY[1] = lastItem.GetComponent<codeItem>().stY;
		
		currentItem[0] = ((itemStY[0]-1)*col) + itemStX[0] - 1;
		currentItem[1] = ((itemStY[1]-1)*col) + itemStX[1] - 1;
		
		if(row%2 == 0){
		    limit = totalItem/2;
		}
		if(row %2 != 0){
			limit = totalItem/2 + col/2;
		}
        for (int offset = 0; offset <= 1; offset++)
        {
			if(currentItem[offset] >= limit ){ 
				// Two gaps on the larger-stY side are reordered so the larger stX goes first,
				// since here the run to the right is the one that moves.
				if((currentItem[0] >= limit) == (currentItem[1] >= limit) && itemStX[0] < itemStX[1]){
				itemStX[1] = firstItem.GetComponent<codeItem>().stX;
				itemStX[0] = lastItem.GetComponent<codeItem>().stX;
				itemStY[1] = firstItem.GetComponent<codeItem>().stY;
				itemStY[0] = lastItem.GetComponent<codeItem>().stY;
					 
				currentItem[0] = ((itemStY[0]-1)*col) + itemStX[0] - 1;
				currentItem[1] = ((itemStY[1]-1)*col) + itemStX[1] - 1;
				}
				
				for(int i = currentItem[offset] + 1 ; i < ((itemStY[offset])*col) ; i++){
					if(stItem[i] == -1){ break; }
					if(stItem[i] != -1){
						stItem[i-1] = stItem[i];
						stItem[i] = -1;
					}
					if(i == ((itemStY[offset])*col) - 1){ break; }
				}
			}else {
				if((currentItem[0] >= limit) == (currentItem[1] >= limit) && itemStX[1] < itemStX[0]){
				itemStX[0] = firstItem.GetComponent<codeItem>().stX;
				itemStX[1] = lastItem.GetComponent<codeItem>().stX;
				itemStY[0] = firstItem.GetComponent<codeItem>().stY;
				itemStY[1] = lastItem.GetComponent<codeItem>().stY;
					 
				currentItem[0] = ((itemStY[0]-1)*col) + itemStX[0] - 1;
				currentItem[1] = ((itemStY[1]-1)*col) + itemStX[1] - 1;
				}
				for(int i = currentItem[offset] - 1 ; i >= ((itemStY[offset]-1)*col) ; i--){
					if(stItem[i] == -1){ break; }
					if(stItem[i] != -1){
						stItem[i+1] = stItem[i];
						 stItem[i] = -1;
					}
					if(i == ((itemStY[offset]-1)*col) - 1){ break; }
				}
			}
		}
		
	}
	
	/// <summary>
	/// Column shifts chosen by stX: a gap with stX above col/2 is filled by the run of tiles with
	/// smaller stY in its column, each moving one row toward larger stY; a gap with stX up to col/2
	/// is filled by the run with larger stY moving toward smaller stY. Runs stop at the first empty
	/// cell or the board edge.
	/// </summary>
	public void halfRightUPLeftDown(){
		int[] itemStX = new int[2];
		int[] itemStY = new int[2];
		
		itemStX[0] = firstItem.GetComponent<codeItem>().stX;
		itemStX[1] = lastItem.GetComponent<codeItem>().stX;
		itemStY[0] = firstItem.GetComponent<codeItem>().stY;
		itemStY[1] = lastItem.GetComponent<codeItem>().stY;
		
		currentItem[0] = ((itemStY[0]-1)*col) + itemStX[0] - 1;
		currentItem[1] = ((itemStY[1]-1)*col) + itemStX[1] - 1;
        for (int offset = 0; offset <= 1; offset++)
        {
			// Both gaps in the larger-stX half and on the same side of row/2: the smaller index
			// goes first, as in allTop; both in the smaller half: the larger index goes first, as
			// in allBot.
			if((itemStX[0] > col/2 && itemStX[1] > col/2 && itemStY[0] > row/2 && itemStY[1] > row/2)||(itemStX[0] > col/2 && itemStX[1] > col/2 && itemStY[0]<=row/2 && itemStY[1] <= row/2)){
				if(currentItem[0] > currentItem[1]){
				int tempp  = currentItem[0];
				currentItem[0] = currentItem[1];
				currentItem[1] = tempp;
				}
			}
			
			if(itemStX[0] <= col/2 && itemStX[1] <= col/2 && currentItem[0] < currentItem[1])
            {
				int tempp  = currentItem[0];
				currentItem[0] = currentItem[1];
				currentItem[1] = tempp;
			}
			
			if(itemStX[offset] > col/2){
				for(int i = currentItem[offset] - col; i>=0 ; i-=col  ){
					if(stItem[i] == -1){ break;}
					if(stItem[i] != -1){
						stItem[i+col] = stItem[i];
						stItem[i] = -1;
					}
					if(i <= col -1 ){ break ;}
				}
			}
			if(itemStX[offset] <= col/2){
				for(int i = currentItem[offset] + col; i<= totalItem-1 ; i+=col){
					if(stItem[i] == -1){ break;}
					if(stItem[i] != -1){
						stItem[i-col] = stItem[i];
						stItem[i] = -1;
					}
					if(i >= totalItem - col){ break ;}
				}
			}
		}
	}
	
	/// <summary>
	/// Mirror of halfRightUPLeftDown: in the larger-stX half the run with larger stY moves toward
	/// smaller stY, in the smaller half the run with smaller stY moves toward larger stY, and the
	/// processing order is reversed to match.
	/// </summary>
	public void halfRightDownLeftUp(){
		int[] itemStX = new int[2];
		int[] itemStY = new int[2];
		
		itemStX[0] = firstItem.GetComponent<codeItem>().stX;
		itemStX[1] = lastItem.GetComponent<codeItem>().stX;
		itemStY[0] = firstItem.GetComponent<codeItem>().stY;
		itemStY[1] = lastItem.GetComponent<codeItem>().stY;
		
		currentItem[0] = ((itemStY[0]-1)*col) + itemStX[0] - 1;
		currentItem[1] = ((itemStY[1]-1)*col) + itemStX[1] - 1;
        for (int offset = 0; offset <= 1; offset++)
        {
			if(itemStX[0] > col/2 && itemStX[1] > col/2 && currentItem[0] < currentItem[1])
            {
				int tempp  = currentItem[0];
				currentItem[0] = currentItem[1];
				currentItem[1] = tempp;
			}
			if((itemStX[0] <= col/2 && itemStX[1] <= col/2 && itemStY[0] > row/2 && itemStY[1] > row/2)||(itemStX[0] <= col/2 && itemStX[1] <= col/2 && itemStY[0]<=row/2 && itemStY[1] <= row/2)){
				if(currentItem[0] > currentItem[1]){
				int tempp  = currentItem[0];
				currentItem[0] = currentItem[1];
				currentItem[1] = tempp;
				}
			}
			
			if(itemStX[offset] > col/2){
				for(int i = currentItem[offset] + col; i<= totalItem-1 ; i+=col){
					if(stItem[i] == -1){ break;}
					if(stItem[i] != -1){
						stItem[i-col] = stItem[i];
						stItem[i] = -1;
					}
					if(i >= totalItem - col){ break ;}
				}
			}
			if(itemStX[offset] <= col/2){
				for(int i = currentItem[offset] - col; i >=0 ; i-=col  ){
					if(stItem[i] == -1){ break;}
					if(stItem[i] != -1){
						stItem[i+col] = stItem[i];
						stItem[i] = -1;
					}
					if(i <= col -1 ){ break ;}
				}
			}
		}
	}
	
	/// <summary>
	/// Reshuffles the tiles still on the board while every empty cell keeps its place: each filled
	/// cell swaps with a filled cell picked at random from 0 to totalItem-2. Only swaps are made,
	/// so the count of each value, and with it the pairs, is kept.
	/// </summary>
	public void randomAgain(){
		int tempp;
		int iter = 0;
		for(int i = 0; i < row ; i++){
			 for(int j = 0; j < col ; j++){  
				if(stItem[iter] != -1){
				// startAgain repeats the pick until it lands on a filled cell.
				startAgain:
				 int randomm = UnityEngine.Random.Range(0,totalItem-1);
				 if(stItem[randomm] == -1)
                {
				 randomm = UnityEngine.Random.Range(0,totalItem-1);
				 goto startAgain ;
				}
				tempp = stItem[iter];
				stItem[iter] = stItem[randomm];
				stItem[randomm] = tempp;
				}	
				iter++;
			}
		}
		
	}
	//----------- check Item Again -----------------------//
	
	public void help(){
		
		
		// Looks for any pair of equal values with a route by running the full route search with
		// desTroy false, so nothing is removed. It returns at the first pair whose search ends
		// without goon, pulsing it when find2icon is set. If the scan runs out the board is
		// reshuffled and redrawn, and drowItem calls help() again, repeating until a pair exists.
		firstItem = null;
		lastItem = null;
		goon= false;
		desTroy = false;
		totalItem = row*col;
		
		
		// listItems[k] is the tile for stItem[k], given drowItem's row-major child order.
		codeItem[] listItems = listItemprefebb.GetComponentsInChildren<codeItem>();
		// Every cell is compared with every other; a 16 × 17 board gives up to 272 × 272 = 73,984
		// comparisons per call, and each equal pair runs the route search.
		for(int offset= 0;offset <= totalItem -1;offset++)
        {
			for(int index = 0; index <= totalItem -1 ; index ++)
            {
				// Reaching the last index of the last cell means no earlier pair returned, so the
				// board has no connectable pair.
				if(offset == totalItem -1 && index == totalItem -1){print("davelai"); randomAgain();
				
				Destroy(listItemprefebb);
				listItemprefebb = Instantiate(listItemprefebbb ,listItemprefeb.transform.position ,Quaternion.identity)as GameObject;
				listItemprefebb.transform.parent = listItemprefeb.transform;
				listItemprefebb.transform.localScale = new Vector2(1,1);
				drowItem();
				lastItem = firstItem = null;
				break;
				}
				if(stItem[offset] != -1){
					if(index == offset){ continue;}
					if(index != offset){
					// Equal values: probe this pair.
					if(stItem[offset] == stItem[index]){
						firstItem = listItems[offset].gameObject;
						lastItem = listItems[index].gameObject;
						checkXZ();
						// goon means checkUdown rejected the pair; clear it and go on to the next
						// index.
						if(goon){
							goon = false;
							if(index != totalItem-1){ continue;}
							else if(index == totalItem-1){ break; }
						}
						// Without goon the search stopped on a found route.
						if(goon == false){ 
                            // For a hint, both tiles pulse with TweenScale, and endScale switches
                            // it off later.
                            if(find2icon == true)
                            {
                                pointscale[0] = index;
                                pointscale[1] = offset;
                                listItems[pointscale[0]].gameObject.GetComponent<TweenScale>().enabled = true;
                                listItems[pointscale[1]].gameObject.GetComponent<TweenScale>().enabled = true;
                                StartCoroutine(endScale());
                                
                            }
                            lastItem = firstItem = null;
                            return; }
					}
					// Different values: next index, or the next offset once the last index is
					// passed.
					if(stItem[offset] != stItem[index]){
						if(index != totalItem - 1)
                        {
                          
                            continue;
                        }
                        else if(index == totalItem - 1)
                        {
                            break;
                        }
                    }
					
			}
				}
				// An empty cell has no partner to test; if it is the last cell the scan ends
				// without a pair, so the board is reshuffled and redrawn.
				if(stItem[offset] == -1){
					if(offset == totalItem-1){print("davelai"); randomAgain();
				
				Destroy(listItemprefebb);
				listItemprefebb = Instantiate(listItemprefebbb ,listItemprefeb.transform.position ,Quaternion.identity)as GameObject;
				listItemprefebb.transform.parent = listItemprefeb.transform;
				listItemprefebb.transform.localScale = new Vector2(1,1);
				drowItem();
				
				lastItem = firstItem = null;
				break;
				}else{
						break;
					  }
				}
				
			}
		}
	}
	
	
	/// <summary>
	/// Spends one hint to pulse a connectable pair. desTroy false makes help() only probe;
	/// afterwards desTroy is set back to true and find2icon cleared, so later matches remove tiles
	/// again and help() calls from DestroyItem do not pulse.
	/// </summary>
	public void BScale2icon(){
		musicclip1(musicall[0]);
		scaleItemfirstgame = true;
		if(find >= 1){
			find2icon=true;
			
			find--;
			findd.text = ""+find;
			desTroy = false;
			newmap = false;
			help();
			desTroy =true;
			find2icon=false;
		}	
	}
	
	/// <summary>
	/// Spends one swap to reshuffle the remaining tiles: the container is replaced, randomAgain
	/// permutes stItem with empty cells fixed, and drowItem redraws it, which also runs help().
	/// </summary>
	public void BSwapMap(){
		musicclip1(musicall[6]);
		scaleItemfirstgame = true;
		if(swapTurn > 0)
        {
			Destroy(listItemprefebb);
			listItemprefebb = Instantiate(listItemprefebbb ,listItemprefeb.transform.position ,Quaternion.identity)as GameObject;
			listItemprefebb.transform.parent = listItemprefeb.transform;
			listItemprefebb.transform.localScale = new Vector2(1,1);
			swapTurn -=1;
			SwapTurn.text = ""+swapTurn; 
			randomAgain();
			drowItem();
		}	
	}
	
	/// <summary>
	/// Pauses and saves the level to the PlayerPrefs keys that Start's level-100 branch reads, and
	/// sets gocontiniu to -1 so a reload keeps this board instead of generating a new one.
	/// </summary>
	public void BPause(){
        musicclip1(musicall[0]);
        PlayerPrefs.SetInt("gocontiniu", -1);
        totalItem = row * col;
        string st = string.Empty;
		
		PlayerPrefs.SetInt("intOld[0]",score);// score
		PlayerPrefs.SetInt("intOld[1]",row);// row
		PlayerPrefs.SetInt("intOld[2]",col);// col
		PlayerPrefs.SetInt("intOld[5]",find);
		PlayerPrefs.SetInt("intOld[6]",swapTurn);
		PlayerPrefs.SetInt("intOld[8]",totaltime);
		PlayerPrefs.SetInt("intOld[9]",modegame);
		PlayerPrefs.SetInt("lvlcurr",PlayerPrefs.GetInt("lvlCur"));
		// Each value is written followed by a space, so values 3, -1 and 5 become the text 3 -1 5
		// with a trailing space; the loop bound reads back the col and row just saved.
		for(int i = 0;i <= PlayerPrefs.GetInt("intOld[2]")*PlayerPrefs.GetInt("intOld[1]") - 1;i++){
			st += stItem[i] +" ";
			
		}
		st.Trim();
		PlayerPrefs.SetString("DataMapOld",st);
		
		// Saving t lets the timer resume from the same point after a restore.
		PlayerPrefs.SetFloat("timing",t);
		pause = true;
        WindowPause.SetActive(true);
	}
	
	/// <summary>
	/// Resumes from the pause window and sets gocontiniu back to 1, so the next scene start
	/// generates a fresh board.
	/// </summary>
	public void BContiniu(){
        PlayerPrefs.SetInt("gocontiniu", 1);
		musicclip1(musicall[0]);
		pause = false;
        WindowPause.SetActive(false);
	}
	
	/// <summary>
	/// Restarts the level through the loading scene only while swapTurn is above 0, counting the
	/// restart in killHeart; with no swaps left it shows the game-over window instead.
	/// </summary>
	public void Replay(){
        musicclip1(musicall[0]);
		if(swapTurn > 0)
        {
			PlayerPrefs.SetInt("gocontiniu",1);
			int heartSaver = PlayerPrefs.GetInt("killHeart");
			heartSaver++;
			PlayerPrefs.SetInt("killHeart",heartSaver);
			Application.LoadLevel("loading");
			WindowPause.SetActive(false);
		}
		if(swapTurn <= 0)
        {
			WindowGameover.SetActive(true);
		}
	}
	
	
	/// <summary>
	/// Loads the next level through the loading scene; DestroyItem already advanced lvlCur when the
	/// board was cleared, and killHeart is reset to 0.
	/// </summary>
	public void Nextlvl(){
        musicclip1(musicall[0]);
        PlayerPrefs.SetInt("killHeart",0);
		Application.LoadLevel("loading");
	}

	/// <summary>
	/// Hides all three windows and returns to the startGame scene.
	/// </summary>
	public void BHome(){
        musicclip1(musicall[0]);
        WindowGameover.SetActive(false);
        WindowGameWin.SetActive(false);
        WindowPause.SetActive(false);
		Application.LoadLevel("startGame");
	}


    /// <summary>
    /// Each source plays one clip at a time: audioBg the background track, audioClip1 the
    /// selection, match and button sounds, audioClip2 the miss and win sounds, and audioClip3 the
    /// game-over sound, as the calls in this class use them.
    /// </summary>
    public void musicbg(AudioClip clip)
    {
        audioBg.clip = clip;
        audioBg.Play();
    }
    public void musicclip1(AudioClip clip)
    {
        audioClip1.clip = clip;
        audioClip1.Play();
    }
    public void musicclip2(AudioClip clip)
    {
        audioClip2.clip = clip;
        audioClip2.Play();
    }
    public void musicclip3(AudioClip clip)
    {
        audioClip3.clip = clip;
        audioClip3.Play();
    }
    IEnumerator waitt()
    {
        yield return new WaitForSeconds(1.5f);
        musicclip1(musicall[4]);
    }
    /// <summary>
    /// Stops the hint pulse after 5.1 seconds. The children are fetched again at that time, since
    /// DestroyItem or BSwapMap may have replaced the container during the wait; pointscale still
    /// holds the two board indices.
    /// </summary>
    IEnumerator  endScale(){
        yield return new WaitForSeconds(5.1f);
        codeItem[] listItems = listItemprefebb.GetComponentsInChildren<codeItem>();
        listItems[pointscale[0]].gameObject.GetComponent<TweenScale>().enabled=false;
        listItems[pointscale[1]].gameObject.GetComponent<TweenScale>().enabled=false;
    }




  
}
