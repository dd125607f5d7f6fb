/*
 * Shows a timed message downloaded for the running platform. Start arms delayTimer from the
 * settings, and when it runs out LoadData fetches the message file. SetMessage then opens either
 * the small indicator panel or the message panel with headline, icon and optional text. Update
 * chains the timers: textDisplayTimer waits for the panel's expand time, then reveals the texts
 * and starts timer, whose end calls Close. The id of the last message shown is kept in PlayerPrefs
 * so it is not shown twice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MoreAppsMessage : MonoBehaviour
{
    MoreAppsData moreAppData{
        get { return MoreAppsOverall.moreAppData; }
    }

    public Text headline;
    public Text message;
    public Image icon;
    public float timer;
    public float delayTimer;
    string lastMessage;

    public bool indicatorPanelOpen;
    bool messageDisplayed;

    public ExpandPanel messagePanel;
    public ExpandPanel indicatorPanel;
    
    public MoreAppsInterface mainInterface;

    public delegate void NeededLanguage();

    public event NeededLanguage OnLanguageNeeded;

    public MoreGamesConnector connector;

    public Sprite fallbackIcon;

    void Awake()
    {
        headline.gameObject.SetActive(false);
        message.gameObject.SetActive(false);
        message.text = string.Empty;
        messagePanel.SwitchToHard("away");
        indicatorPanel.SwitchToHard("away");
        // The stored id survives restarts; DeleteSavedMessage clears it so that the next message
        // is shown again.
        lastMessage = PlayerPrefs.GetString("MA_LastMessage", string.Empty);
		// Initialize loads the settings here so that Start can read messageDelayTime.
		MoreAppsOverall.Initialize();
	}

    void Start()
    {
        delayTimer = MoreAppsOverall.moreAppData.messageDelayTime;
    }

    public string GetRandomFileExtension(string file)
    {
        return file + "?p=" + UnityEngine.Random.Range(0, 1000);
    }

    IEnumerator LoadData(string url, string dataName)
    {
        // The event is raised before each fetch and skipped when nothing subscribes.
        if (OnLanguageNeeded != null)
        {
            OnLanguageNeeded();
        }

        string file = GetRandomFileExtension(url.Trim() + dataName.Trim() + ".txt");
        Debug.Log(file);
        WWW w = new WWW(file);
        yield return w;
        if (!string.IsNullOrEmpty(w.error))
        {
            w.Dispose();
            yield break;
        }
        // Trim drops surrounding blank lines, so a trailing newline does not add an empty line and
        // change the line count SetMessage checks.
        string[] datas = w.text.Trim().Split('\n');
        w.Dispose();
        SetMessage(datas);
    }

    public void SetMessage(string[] datas)
    {
        // The file lines are the message id, the identifier of the app it concerns, then the
        // headline, the icon name and an optional body. A message matching the stored id or naming
        // this app is skipped. Two lines make an indicator; a full message needs at least four and
        // shows its body only with exactly five.
        if (lastMessage != string.Empty && datas[0].Trim() == lastMessage)
        {
			Debug.Log("Message: " + lastMessage + " wurde bereits angezeigt");
            return;
        }
        if (datas.Length < 2)
        {
            return;
        }
        if (datas[1].Trim() == moreAppData.identifier.Trim())
        {
			Debug.Log("Message " + datas[0] + " bezieht sich auf diese App und wurde daher nicht eingeblendet");
            return;
        }
        if (datas.Length == 2)
        { // Indicator Message
            // The indicator has no expand wait, so timer starts right away.
            indicatorPanelOpen = true;
            lastMessage = datas[0].Trim();
            PlayerPrefs.SetString("MA_LastMessage", lastMessage);
            indicatorPanel.gameObject.SetActive(true);
            indicatorPanel.SwitchTo("show");
            timer = moreAppData.displayTime;
        }
        else
        { // Message
            indicatorPanelOpen = false;
            lastMessage = datas[0].Trim();
            PlayerPrefs.SetString("MA_LastMessage", lastMessage);
            headline.text = GetLocalizedString(datas[2]);
            StartCoroutine(LoadIcon(moreAppData.url, datas[3]));
            if (datas.Length == 5)
            {
                messageDisplayed = true;
                message.text = GetLocalizedString(datas[4]);
                messagePanel.gameObject.SetActive(true);
                messagePanel.SwitchTo("showLarge");
                textDisplayTimer = messagePanel.expandTime;
            }
            else
            {
                messageDisplayed = false;
                message.text = string.Empty;
                messagePanel.gameObject.SetActive(true);
                messagePanel.SwitchTo("show");
                textDisplayTimer = messagePanel.expandTime;
            }
        }
    }

    private float textDisplayTimer;

    private IEnumerator LoadIcon(string url, string dataName)
    {
        Debug.Log(url + dataName.Trim() + ".png");
        WWW w = new WWW(url + dataName.Trim() + ".png");
        yield return w;
        Texture2D texture = w.texture;
        // The sprite is built before the error check. The fallback icon is used when creation
        // yields nothing or the download reported an error.
        Sprite loaded = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0f, 0f));
        if (loaded && string.IsNullOrEmpty(w.error))
                icon.sprite = loaded;
            else
                icon.sprite = fallbackIcon;
        icon.color = new Color(1f, 1f, 1f, 1f);
        w.Dispose();
    }

    void Update()
    {
        // The load fires once, on the frame delayTimer drops below zero; a delay of zero or less
        // never fires.
        if (delayTimer > 0f)
        {
            delayTimer -= Time.deltaTime;
            if (delayTimer < 0f)
            {
                StartCoroutine(LoadData(moreAppData.url, GetDataName()));
            }
        }
        if (textDisplayTimer > 0f)
        {
            textDisplayTimer -= Time.deltaTime;
            // When the expand wait is over, the headline, the body if one was given, and the
            // display countdown all start.
            if (textDisplayTimer < 0f)
            {
                headline.gameObject.SetActive(true);
                if (messageDisplayed)
                {
                    message.gameObject.SetActive(true);
                }
                timer = moreAppData.displayTime;
            }
        }
        if (timer > 0f)
        {
            timer -= Time.deltaTime;
            if (timer < 0f)
            {
                Close();
            }
        }
    }

    public string GetDataName()
    {
        // Each platform has its own message file name; other platforms get an empty name.
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                return "message_ios";
            case RuntimePlatform.Android:
                return "message_android";
            case RuntimePlatform.WindowsPlayer:
                return "message_pc";
            case RuntimePlatform.WindowsEditor:
                return "message_pc";
            case RuntimePlatform.OSXEditor:
                return "message_pc";
        }
        return string.Empty;
    }

    public void Close()
    {
        headline.gameObject.SetActive(false);
        message.gameObject.SetActive(false);
        // indicatorPanelOpen picks the panel that SetMessage opened.
        if (indicatorPanelOpen)
        {
            indicatorPanel.SwitchTo("away");
        }
        else
        {
            messagePanel.SwitchTo("away");
        }
    }

    public void DeleteSavedMessage()
    {
        PlayerPrefs.SetString("MA_LastMessage", string.Empty);
    }

    public string GetLocalizedString(string data)
    {
		// The language is refreshed through MoreAppsOverall before the lookup.
		MoreAppsOverall.UpdateLanguage();
        if (!data.Contains("|"))
        {
            return data;
        }
        Dictionary<string, string> localizedNames = new Dictionary<string, string>();
        localizedNames = new Dictionary<string, string>();
        // Entries are separated by '*' and keys by '|', both trimmed. "def" is used when the
        // language is empty or missing, and a missing "def" throws.
        string[] namesRaw = data.Split('*');
        for (int i = 0; i < namesRaw.Length; i++)
        {
            string[] name = namesRaw[i].Split('|');
            localizedNames.Add(name[0].Trim(), name[1].Trim());
        }
        Debug.Log(mainInterface.languageIndicator);
        if (mainInterface.languageIndicator == string.Empty || !localizedNames.ContainsKey(mainInterface.languageIndicator))
        {
            return localizedNames["def"];
        }
        return localizedNames[mainInterface.languageIndicator];
    }
}
