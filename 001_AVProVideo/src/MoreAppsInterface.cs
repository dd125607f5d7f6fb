/*
 * Builds and shows the panel of other apps. TryToOpen refreshes the language and asks the native
 * layer whether the internet is reachable; on "1" it downloads appData.txt and splits it into
 * lines. Open turns each line starting with '*' into a group and every other non-empty line into
 * an entry of the latest group. It pauses at each group after the first and records the resume
 * point in startFrom. Update waits five frames, lays the groups out with MoveBundles and resumes
 * Open. After the last line, the move flag triggers a final layout and the show animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MoreAppsInterface : MonoBehaviour
{
    #region Variables

    public GameObject mainCanvas;

    public GameObject mainPanel;
    public ExpandPanel mainEPanel;
    public string[] appDatas;

    public GameObject bundleListPanel;
    public GameObject appInfoPrefab;
    public GameObject appBundlePrefab;
    List<GameObject> infos;

    public Text debugText;

    MoreAppsData moreAppData{
        get { return MoreAppsOverall.moreAppData; }
    }

    string loadedFile;

    public float bundleWidth = 0.31f;
    public float spacing = 20f;

    List<GameObject> bundles;

    int startFrom = 0;

    public string languageIndicator;

    public float bundleWithPixel;

    int counter;

    bool move;

    public GameObject[] objectsToHideWhenOpen;

    public ScrollRect scrollRect;

    public GameObject moreAppsButton;

    public bool mainOrientationVertical;
    #endregion Variables

    #region Methods

    public void GetLanguage()
    {
    }

    public void SetLanguage(string lang)
    {
        languageIndicator = lang;
    }

    void Awake(){
        // Publishes this panel, the objects to hide and the open button to MoreAppsOverall, which
        // OpenPanel, ClosePanel and UpdateLanguage rely on.
        MoreAppsOverall.panelInterface = this;
        MoreAppsOverall.objectsToHideWhenOpen = objectsToHideWhenOpen;
        MoreAppsOverall.openPanelButton = moreAppsButton;
		MoreAppsOverall.Initialize();
        mainEPanel.SwitchToHard("away");
        // The prefabs stay inactive as templates; Open and MoreAppsInformation.Set activate the
        // clones explicitly.
        appInfoPrefab.SetActive(false);
        appBundlePrefab.SetActive(false);
        bundleWithPixel = Screen.height * bundleWidth;
    }

    public void TryToOpen()
    {
        MoreAppsOverall.UpdateLanguage();
        NativeFunctionsManager.CheckInternetConnectivity(InternetReachable);
    }

    public void InternetReachable(string data)
    {
        // The connectivity callback reports reachability as a string. Only "1" counts as online;
        // anything else shows the alert.
        if (data == "1")
        {
            debugText.text = data;
			// DeleteInfos also creates the bundles and infos lists, which must exist before Open
			// runs.
			DeleteInfos();
            mainPanel.SetActive(true);
            StartCoroutine(LoadMainFile("appData"));
        }else{
			NoConnection();
		}

	}

    IEnumerator LoadMainFile(string file)
    {
        WWW w = new WWW(GetRandomFileExtension(moreAppData.url + file.Trim() + ".txt"));
        yield return w;
        if (w == null || !string.IsNullOrEmpty(w.error))
        {
            w.Dispose();
            Close();
            NoConnection();
            yield break;
        }
        loadedFile = w.text;
        w.Dispose();
        appDatas = loadedFile.Split('\n');
        startFrom = 0;
        Open(0);
    }

    public void Open(int start){
		MoreAppsOverall.OpenPanel();
        if (start == 0)
        {
            // Only a fresh build clears old objects; resumed calls from Update append to the
            // current groups.
            DeleteInfos();
        }
        int eIndex = 0;
        for (int i = start; i < appDatas.Length; i++)
        {
            if (string.IsNullOrEmpty(appDatas[i]))
            {
                continue;
            }
            // The first non-empty line has to start with '*'. Entry lines and the final
            // CalcBackground both index the last group, and they fail when there is none.
            if (appDatas[i][0]== '*')
            { // check Bundle
                // Once two groups exist, the second-to-last one gets its background refreshed
                // before a new group is added.
                if (bundles.Count > 1)
                {
                    bundles[bundles.Count - 2].GetComponent<MoreAppsBundle>().CalcBackground(mainOrientationVertical);
                }
                eIndex = 0;
                GameObject newBundle = GameObject.Instantiate<GameObject>(appBundlePrefab);
                newBundle.transform.parent = bundleListPanel.transform;
                int pos = bundles.Count;
                if (!mainOrientationVertical)
                {
                    newBundle.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
                    newBundle.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 0f);
                    newBundle.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
                    // The provisional top offset of 10000 is replaced when MoveBundles sets this
                    // group's offsets.
                    newBundle.GetComponent<RectTransform>().offsetMax = new Vector2(0f, 10000f);
                }
                else
                {
                    newBundle.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
                    newBundle.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 0f);
                    newBundle.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
                    newBundle.GetComponent<RectTransform>().offsetMax = new Vector2(0f, 10000f);
                }
                bundles.Add(newBundle);
                newBundle.SetActive(true);
                newBundle.GetComponent<MoreAppsBundle>().Set(moreAppData.url, appDatas[i].Substring(1));
                // Every group after the first pauses the build. startFrom points past the header
                // line, so the next resumed Open fills this group. It is never 0 because it is at
                // least 1.
                if (bundles.Count > 1)
                {
                    startFrom = i + 1;
                    return;
                }
            }
            else
            { // declare Line
                eIndex++;
                GameObject newInfo = GameObject.Instantiate<GameObject>(appInfoPrefab);
                MoreAppsInformation info = newInfo.GetComponent<MoreAppsInformation>();
                newInfo.transform.parent = bundles[bundles.Count - 1].GetComponent<MoreAppsBundle>().list.transform;
                infos.Add(newInfo);
                info.Set(moreAppData.url, appDatas[i]);
            }
        }
        // Setting move here makes Update perform one last layout and then show the panel.
        bundles[bundles.Count - 1].GetComponent<MoreAppsBundle>().CalcBackground(mainOrientationVertical);
        startFrom = 0;
        move = true;
    }
	
    public float CanvasScaleFactor
    {
        get { return mainCanvas.transform.localScale.x; }
    }

    public void MoveBundles()
    {
        // Horizontally, each group is Screen.width * bundleWidth wide and follows the previous
        // one, with spacing added once at the left. For example, 1000 px, 0.31, spacing 20 and
        // scale 1 give 20..330 and 330..640, and the scroll width is 2 * 310 + 20 = 640.
        float step = 0;
        for (int i = 0; i < bundles.Count; i++)
        {
            bundles[i].GetComponent<MoreAppsBundle>().CalcBackground(mainOrientationVertical);
            if (!mainOrientationVertical)
            {
                bundles[i].GetComponent<RectTransform>().offsetMin = new Vector2((spacing + step) / CanvasScaleFactor, 0f);
                bundles[i].GetComponent<RectTransform>().offsetMax = new Vector2((spacing + step + Screen.width * bundleWidth) / CanvasScaleFactor, 0f);
                step += Screen.width * bundleWidth;
            }
            else
            {
                // Vertically, groups stack downward from the top, each Screen.height * bundleWidth
                // tall with spacing between them. For example, 1920 px, 0.31, spacing 20 and scale
                // 1 give 0..-595.2 and -615.2..-1210.4, and the scroll height is 2 * 595.2 + 20 =
                // 1210.4.
                bundles[i].GetComponent<RectTransform>().offsetMin = new Vector2(0f, -(spacing * i + (step + Screen.height * bundleWidth) / CanvasScaleFactor));
                bundles[i].GetComponent<RectTransform>().offsetMax = new Vector2(0f, -(spacing * i + (step) / CanvasScaleFactor));
                step += Screen.height * bundleWidth;
            }
        }
        if (!mainOrientationVertical)
        {
            float scrollWidth = ((float)bundles.Count) * (Screen.width * bundleWidth) / CanvasScaleFactor;
            bundleListPanel.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, scrollWidth + 20);
            // The scroll resets to its start: the left end horizontally, the top vertically.
            scrollRect.horizontalNormalizedPosition = 0f;
        }
        else
        {
            float scrollHeight = ((float)bundles.Count * (Screen.height * bundleWidth) + ((float)bundles.Count - 1f) * spacing) / CanvasScaleFactor;
            bundleListPanel.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, scrollHeight);
            scrollRect.verticalNormalizedPosition = 1f;
        }
    }

    public void Update()
    {
        // Both branches share counter, so each layout pass runs on every fifth Update. When a
        // build finishes inside the first branch, the five-frame wait for the final layout starts
        // on that same frame.
        if (startFrom != 0)
        {
            counter++;
            if (counter == 5)
            {
                counter = 0;
            }
            else
            {
                return;
            }
            MoveBundles();
            Open(startFrom);
        }
        if (move)
        {
            counter++;
            if (counter == 5)
            {
                counter = 0;
            }
            else
            {
                return;
            }
            move = false;
            MoveBundles();
            mainEPanel.SwitchTo("show");
        }
    }

    public void Close()
    {
		// ClosePanel restores the hidden objects and the open button before the groups are
		// destroyed.
		MoreAppsOverall.ClosePanel();
        DeleteInfos();
        mainEPanel.SwitchTo("away");
    }

    public void DeleteInfos()
    {
        // Destroy takes effect at the end of the frame. The lists are replaced afterwards, so the
        // method also works before any build.
        if (infos != null && infos.Count > 0)
        {
            for (int i = infos.Count - 1; i >= 0; i--)
            {
                Destroy(infos[i]);
            }
        }

        if (bundles != null && bundles.Count > 0)
        {
            for (int i = bundles.Count - 1; i >= 0; i--)
            {
                Destroy(bundles[i]);
            }
        }

        infos = new List<GameObject>();
        bundles = new List<GameObject>();
    }

    public string GetRandomFileExtension(string file)
    {
        return file + "?p=" + UnityEngine.Random.Range(0, 1000);
    }

    public void NoConnection(){
		// The alert text is picked by languageIndicator; any code other than the six listed gets
		// the English text.
		switch(languageIndicator){
		case "ge" :
			NativeFunctionsManager.ShowAlert("Verbindungsproblem","Es konnte keine Verbindung hergestellt werden.");
			break;
		case "ru" :
			NativeFunctionsManager.ShowAlert("соединение","Нeвоэможно установитв соединение.");
			break;
		case "fr" :
			NativeFunctionsManager.ShowAlert("Connexion","Aucune connexion n'a pu être établie.");
			break;
		case "es" :
			NativeFunctionsManager.ShowAlert("Conexión","No ha sido posible establecer la conexión.");
			break;
		case "it" :
			NativeFunctionsManager.ShowAlert("Connessione","Impossibile instaurare una connessione.");
			break;
		case "pl" :
			NativeFunctionsManager.ShowAlert("Połaczenia","Nie można było utworzyć połaczenia.");
			break;
		default :
			NativeFunctionsManager.ShowAlert("Connection","The connection could not be established.");
			break;
		}
	}
    #endregion Methods
}
