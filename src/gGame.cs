using UnityEngine;
using System.Collections;
using UnityEngine.UI;

//Main class, that works with game data
public class gGame : MonoBehaviour
{
    // Tutorial system
    //  -> vars
    public GameObject tutorialPanel_1;
    public Text step_text_1;

    public GameObject tutorialPanel_2;
    public Text step_text_2;
    public GameObject tutorialPanel_3;
    public Text step_text_3;
    private int tutorialStep;
    private bool isTutorial;

    //  <- vars
	// Points system
	// -> vars
	public RectTransform cartar, car;
    public GameObject[] sto;

    public bool canMove = false;
    int startTimer = 0;

    private int _tmrId;
    public GameObject tmr;
    public string[] tutStr;

    int p_endedLevel;   //How player plays on levels
    public int p_Score,p_Cash, p_Time;
    int p_ScoreNeed, p_Money, p_TimeNeed, p_levelStars;
    float myTimer;
    bool pause;

    public GameObject[] level;  //Levels objects
    public GameObject player;   //Player prefab
    int frame, playerPos = 4;  //Frame count, Position of car

    public float moveUp, moveDown, moveRot;
    
    //Screens
    public GameObject screenGame, screenPause, screenWin, screenLose, screenTut;
    //Texts
    public GameObject textScore, textTime, textPos, textLaps, textCash;

    //Car control vars
    public float m_lpedal, m_rpedal, m_wheel, m_r, m_l;

    private PedalLeft pedalLeft;
    private PedalRight pedalRight;
    private Transmission transmission;
    private WheelControl wheelControl;

    private PRight steerRight;
    private PLeft steerLeft;

    //Call cars
    CarController car1, car2, car3, car4;
    public GameObject[] _bot;
    public bool deathCam;
    
    public GameObject peoples,peoplesStay;
    public int curPP;

    public bool moveTrans = true;

    public bool m_moveUp = true;

    // level settings

    int p_currentLevel = 1; //PLayer's current level
    int p_maxLevel = 6; //Max levels
    private bool lvlEnder;
    Transform targetStop;

    void Start()
    {
        tutorialStep = 1;
        isTutorial = true;

        LoadPlayerData();
        LoadLevel(p_currentLevel);
        Tutorial();

        p_Score = 0;
        p_Cash = 0;
        p_TimeNeed = 10;
        myTimer = p_TimeNeed;

        if (p_currentLevel == 1) {
            p_ScoreNeed = 1;
        }

        if (p_currentLevel == 2) {
            p_ScoreNeed = 2;
        }

        if (p_currentLevel == 3) {
            p_ScoreNeed = 2;
        }

        //get control scripts
        pedalLeft = GetComponent<PedalLeft>();
        pedalRight = GetComponent<PedalRight>();
        transmission = GetComponent<Transmission>();

        wheelControl = GetComponent<WheelControl>();

        Debug.Log("p_currentLevel@" + p_currentLevel);

        //find player car

        car1 = GameObject.Find("car4").GetComponent<CarController>();

        StopsSetup();
        GenerateMission();
        AddCash(0);

        // Get the lastest act
        GameObject last = GameObject.Find("arrow").GetComponent<Arrow>().tar.gameObject;

        int sLen = sto.Length;
        int rn = UnityEngine.Random.Range(0, sLen);
        while (last == sto[rn]) {
            rn = UnityEngine.Random.Range(0, sLen);
        }

        GameObject.Find("car4").transform.position = sto[rn].transform.position + new Vector3(0,1,0);
        GameObject.Find("car4").transform.rotation = Quaternion.Euler(sto[rn].transform.rotation.eulerAngles + new Vector3(0
                                                                                , 180, 0));
    }
	// This function is dedicated to disabling all objects
	// at the start of the game. Because it can be active
	// by default in inspector.
	private void StopsSetup () {
        foreach (var item in sto) {
            item.GetComponent<Sto>().SetAct(false);
        }
    }
    
    /* This function can generate new locations for
     * player to get passenger to its destination.
     * It's the main function for the game to operate.
     * If tutorial is active, then it will show the
     * tutorial step, that explains the first pickup */
    public void GenerateMission () {
        int sLen = sto.Length;
        int rn = UnityEngine.Random.Range(0,sLen);

        int t = 60 + (int)((car1.transform.position - sto[rn].transform.position).magnitude / 25);
        myTimer += t;

        // Point the arrow to the new act
        GameObject.Find("arrow").GetComponent<Arrow>().tar = sto[rn].transform;
        sto[rn].GetComponent<Sto>().SetAct(true);
        sto[rn].GetComponent<Sto>().isStart = true;

        Vector3 pos = sto[rn].transform.position;

        Instantiate(this.peoples, pos, sto[rn].transform.rotation);

        targetStop = sto[rn].transform;

        /* Tutorial part regarding to current step
         * It speaks for itself */
        if (isTutorial && tutorialStep == 1) {
            tutorialPanel_1.SetActive(true);

            p_Time = (int)myTimer;

            string st="";
            int mss = (int)((myTimer % 1) * 100);

            st = p_Time + ":" + mss.ToString("00");
            step_text_1.text = "Pick up your first passenger. You have " + st + 
                                " to get this mission done. The pickup point is " +
                                "marked red on the map, the yellow arrow shows you " +
                                "the directon.";
            tutorialStep++;

            SetPause(true);
        }
    }
    public void StartMission () {
        // Get the lastest act
        GameObject last = GameObject.Find("arrow").GetComponent<Arrow>().tar.gameObject;

        /* Disable latest mission and pick one new
         * Also we need to be sure that we won't
         * pick latest mission again  */
        int sLen = sto.Length;
        int rn = UnityEngine.Random.Range(0,sLen);
        while (last == sto[rn]) {
            rn = UnityEngine.Random.Range(0,sLen);
        }

        int t = 40 + (int)((car1.transform.position - sto[rn].transform.position).magnitude / 20);
        myTimer += t;


        last.GetComponent<Sto>().SetAct(false);
        sto[rn].GetComponent<Sto>().SetAct(true);
        sto[rn].GetComponent<Sto>().isEnd = true;
        GameObject.Find("arrow").GetComponent<Arrow>().tar = sto[rn].transform;

        targetStop = sto[rn].transform;

        /* Tutorial part regarding to current step
         * It speaks for itself */
        if (isTutorial && tutorialStep == 2) {
            tutorialPanel_2.SetActive(true);
            
            p_Time = (int)myTimer;
            string st="";
            int mss = (int)((myTimer % 1) * 100);

            st = p_Time + ":" + mss.ToString("00");

            step_text_2.text = "You need to get your passenger to destination point. "+
                                "You have " + st + " to complete this mission. Go!";
            tutorialStep++;

            SetPause(true);
        }
    }
    public void CloseMission () {
        AddCash (10);
        curPP = 0;

        Instantiate(peoplesStay, targetStop.position + new Vector3(0,-1.5f,0), targetStop.rotation);
        
        foreach (var item in sto) {
            item.GetComponent<Sto>().SetAct(false);
        }

        /* Tutorial part regarding to current step
         * It speaks for itself */
        if (isTutorial && tutorialStep == 3) {
            tutorialPanel_3.SetActive(true);

            p_Time = (int)myTimer;
            string st="";
            int mss = (int)((myTimer % 1) * 100);

            st = p_Time + ":" + mss.ToString("00");
            step_text_3.text = "Good job! You got $10. Move to the next pickup point.";

            tutorialStep++;

            SetPause(true);
        }

        myTimer = 0;
        GenerateMission();

        Debug.Log("mission closed");
    }
    void Tutorial()
    {
        screenTut.transform.FindChild("Panel/Title").GetComponent<Text>().text = "LEVEL " + p_currentLevel.ToString();
        screenTut.transform.FindChild("Panel/TitleSh").GetComponent<Text>().text = "LEVEL " + p_currentLevel.ToString();
        screenTut.transform.FindChild("Panel/Txt").GetComponent<Text>().text = tutStr[p_currentLevel - 1];
        screenTut.transform.FindChild("Panel/TxtSh").GetComponent<Text>().text = tutStr[p_currentLevel - 1];
    }

    // yeah, here we update!
    void Update()
    {
        if (!pause)
        {
            frame++;
            TimerUpd();

            //player control
            PlayerController();
        }
    }

	// Timer works here
    void TimerUpd()
    {
        myTimer -= Time.deltaTime;

        if (myTimer <= 0) {
            myTimer = 0;
            if (!lvlEnder) {
                Lose();
                lvlEnder = true;
            }
        }

        if (frame % 5 == 0)
        {
            MapUpdate();
            p_Time = (int)myTimer;

            string st="";
            int mss = (int)((myTimer % 1) * 100);

            st = p_Time + ":" + mss.ToString("00");

            textTime.GetComponent<Text>().text = "Time: "+st;
        }
    }

    // Does not work
    void CheckGameRules(int id)
    {
        if (frame % 30 == 0)
        {
        }
    }
    
    //Map control

    void MapUpdate()
    {
        car.anchoredPosition = new Vector2 (car1.transform.position.x/5.85f, car1.transform.position.z/6.87f + 8);
        cartar.anchoredPosition = new Vector2 (targetStop.position.x/5.85f, targetStop.position.z/6.87f + 8);
    }

    // Scoring thing ;)
    public int GetLevel()
    {
        return p_currentLevel;
    }
    public void AddScore(int score)
    {
        p_Score += score;
        Debug.Log(p_Score);
        textLaps.GetComponent<Text>().text = "Station: " +p_Score+"/"+ p_ScoreNeed;
        if (p_Score >= p_ScoreNeed)
            Win();
    }

    // The biggest thing about scoring - CASH

    public void AddCash (int cash) {
        p_Cash += cash;
        Debug.Log(p_Cash);
        textCash.GetComponent<Text>().text = "Your cash: " +p_Cash+ "$";
    }

    /* This is the start of player car
     * script. It's pretty fast */
    void PlayerController()
    {
        PlayerMove();
    }

    void PlayerMove()
    {
        m_moveUp = transmission.moveUp;

        if(pedalRight.buttonState == PedalRight.ButtonState.Stay)
            m_rpedal = 1;
        else
            m_rpedal = 0;

        if(pedalLeft.buttonState == PedalLeft.ButtonState.Stay)
            m_lpedal = 1;
        else
            m_lpedal = 0;

        m_wheel = Input.acceleration.x;

        if (m_wheel < -1)
            m_wheel = -1;

        if (m_wheel > 1)
            m_wheel = 1;
    }
    /* Its main feature - make camera to fly
     * to exact place and see the fail of player */
    public void DeathCam(Transform trans)
    {
        if(deathCam == false)
        {
            deathCam = true;

            GameObject[] objs = GameObject.FindGameObjectsWithTag("cam");
            float nearest = 99999f;
            Vector3 pos = Vector3.zero;

            /* Closest camera point
             * to the given object */

            foreach (var item in objs)
            {
                if((trans.position - item.transform.position).magnitude < nearest)
                {
                    nearest = (trans.position - item.transform.position).magnitude;
                    pos = item.transform.position;
                } 
            }

            gameObject.SendMessage("ChangeToDeathCam", pos);
            gameObject.SendMessage("AddDeathObj", trans);
            GameObject.Find("PanelGame").SetActive(false);
		    StartCoroutine("FailMenu");
        }
    }

    IEnumerator FailMenu()
    {
        yield return new WaitForSeconds(0.8f);
        Lose();
        Time.fixedDeltaTime = 0.02f;
    }

    // Loading action from parent class, main class
    void LoadLevel(int id)
    {
        id--;
        if (id < level.Length) {
            level[id].SetActive(true);
        }
    }

    // Load menu action
    public void LoadMenu()
    {
        SetPause(false);
        Application.LoadLevel(0);
    }
    public void LoadLevelsMenu()
    {
        SetPause(false);
        Application.LoadLevel(1);
    }
    // This one can retry the level
    public void ReloadLevel()
    {
        SetPause(false);
        Time.timeScale = 1;
        Application.LoadLevel(2);
    }

    /* This is a scenario for game action.
     * It handles the objective for the game
     * and proceeds like Win or Lose.*/
    public void Win()
    {
        GameObject.Find("AdsManager").SendMessage("ShowAds");

        Debug.Log("Finished level:");

        if (p_currentLevel > p_endedLevel)
            p_endedLevel = p_currentLevel;
        Debug.Log(p_currentLevel);

        if (p_Time > 100) {
            p_levelStars = 3;
        } else if (p_Time > 70) {
            p_levelStars = 2;
        } else if (p_Time > 50) {
            p_levelStars = 1;
        } else {
            p_levelStars = 0;
        }

        SetLevelStar(p_levelStars);
        SavePlayerData();

        screenWin.SetActive(true);
        screenPause.SetActive(false);
        screenGame.SetActive(false);

        SetPause(true);
    }
    public void Lose()
    {
        Debug.Log("losed level:");
        Debug.Log(p_currentLevel);

        screenWin.SetActive(false);
        screenPause.SetActive(false);
        screenGame.SetActive(false);
        screenLose.SetActive(true);

        SetPause(true);
    }

    // Pause the game to count for game loops
    public void SetPause(bool state)
    {
        pause = state;
        if (pause)
            Time.timeScale = 0f;
        else
            Time.timeScale = 1f;
    }
    public bool isPaused()
    {
        return pause;
    }
    
    /* The part of data saving and loading
     * Whith help of PlayerPrefs we can manage
     * data of the player in the game. Later
     * that part can be reviewd in future updates*/
    int GetLevelStar()
    {
        int stars = 0;
        string key = "lvl" + p_currentLevel;

        if (PlayerPrefs.HasKey(key))
        {
            stars = PlayerPrefs.GetInt(key);
        }

        return stars;
    }
    void SetLevelStar(int stars)
    {
        int savedStars = 0;

        string key = "lvl" + p_currentLevel;

        if (PlayerPrefs.HasKey(key))
        {
            savedStars = PlayerPrefs.GetInt(key);
            if (savedStars < stars)
            {
                PlayerPrefs.SetInt(key, stars);
                Debug.Log("saved stars: ");
                Debug.Log(stars);
            }
        }
        else
        {
            PlayerPrefs.SetInt(key, stars);
            Debug.Log("saved stars: ");
            Debug.Log(stars);
        }
    }
    void LoadPlayerData()
    {
        if (PlayerPrefs.HasKey("pclevel"))
        {
            p_currentLevel = PlayerPrefs.GetInt("pclevel");
        }
        if (PlayerPrefs.HasKey("pelevel"))
        {
            p_endedLevel = PlayerPrefs.GetInt("pelevel");
        }
        if (PlayerPrefs.HasKey("pscore"))
        {
            p_Score = PlayerPrefs.GetInt("pscore");
        }
        if (PlayerPrefs.HasKey("pmoney"))
        {
            p_Money = PlayerPrefs.GetInt("pmoney");
        }
    }

    void SavePlayerData()
    {
        PlayerPrefs.SetInt("pclevel", p_currentLevel);
        PlayerPrefs.SetInt("pelevel", p_endedLevel);
        PlayerPrefs.SetInt("pscore", p_Score);
        PlayerPrefs.SetInt("pmoney", p_Money);
        PlayerPrefs.Save();
    }
}
