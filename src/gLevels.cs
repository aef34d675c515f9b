/*
 * Level-select screen: it reads saved progress from PlayerPrefs, sets the sprite of each of six
 * level buttons from it, and on a press saves the chosen level under "pclevel" and loads scene 2,
 * where gGame reads that key back. "lvl" plus a level number holds that level's best star count.
 */
using UnityEngine;
using UnityEngine.UI;

public class gLevels : MonoBehaviour {

    /// <summary>
    /// p_endedLevel is the highest level finished, 0 when nothing is saved; p_maxLevel caps which
    /// levels open whatever the progress.
    /// </summary>
    int p_currentLevel = 1, p_maxLevel = 3, p_endedLevel, p_Score, p_Money;

    public Sprite blocked;
    public Sprite[] star;
	public GameObject[] btn;
    public GameObject load;

    void Start()
    {
        LoadPlayerData();
        Debug.Log("Ended levels: ");
        Debug.Log(p_endedLevel);

        UpdateStars(6);
    }

    void UpdateStars (int n)
    {
        for (int i = 0; i < n; i++)
        {
            //Blocked Ones
            if (i > p_endedLevel || i + 1 >  p_maxLevel)
            {
                btn[i].transform.FindChild("Image").GetComponent<Image>().sprite = star[4];
                btn[i].transform.FindChild("Text").gameObject.SetActive(false);
                btn[i].GetComponent<Image>().sprite = blocked;
            }
            //Actual ones
            else if (i == p_endedLevel)
            {
                btn[i].transform.FindChild("Image").GetComponent<Image>().sprite = star[0];
            }
            //Already played ones
            else
            {
                int stars = 0;
                string key = "lvl" + (i + 1);

                if (PlayerPrefs.HasKey(key))
                {
                    stars = PlayerPrefs.GetInt(key);
                }
                
                if (stars >= 0 && stars < 4)
                {
                    btn[i].transform.FindChild("Image").GetComponent<Image>().sprite = star[stars];
                }
            }
        }
    }
    public void LoadGame(int id)
    {
        // id is 1-based: with p_endedLevel 1 only ids 1 and 2 load, and the other loaded values
        // are written back as read.
        if (id <= p_endedLevel + 1 && id <= p_maxLevel)
        {
            p_currentLevel = id;
            SavePlayerData();
            load.SetActive(true);
            Application.LoadLevel(2);
        }
    }
    public void LoadMenu()
    {
        Application.LoadLevel(0);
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
